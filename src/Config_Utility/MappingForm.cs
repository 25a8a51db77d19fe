/*
 * Lists the Modbus registers a point can still be mapped to, lets the user pick one, and records
 * the choice in a register-use table shared with the caller. The constructor picks one register
 * class (DO, DI, AO or AI) from the object type and subtype. It then fills a grid with each
 * device's addresses of that class that are not yet in use, filtered by unit. Clicking a row
 * checks that a multi-register unit has enough following rows from the same command and stores the
 * device index and address. The mapping button then marks those registers used, frees the point's
 * previous mapping and closes with OK. On load the first row is tried at once.
 */
using Config_Utility.Page;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Config_Utility
{
    public partial class MappingForm : Form
    {
        /// <summary>
        /// Shared by the constructor, the cell click handler and the mapping button. In the
        /// constructor they are loop counters; afterwards device_index and k describe the selected
        /// point, and cmd_index the register class.
        /// </summary>
        private int device_index, cmd_index, k, l;

        /// <summary>
        /// Index of the command table row that covers the current address; it is appended to the
        /// class tag in each row's text.
        /// </summary>
        private ushort CmdRow;
        /// <summary>
        /// Full "name/tag/address" text of the clicked row; Load sets it to "" so the button can
        /// tell that nothing is picked.
        /// </summary>
        public string SelectedValue { get; private set; }
        public string SelectedUnit { get; private set; }
 
        public string AutoSelectedValue { get; private set; }

        /// <summary>
        /// Devices to list; ReCmd[device, class] holds the register addresses already in use for
        /// that device and class.
        /// </summary>
        List<Modbus_Page> MBList;
        DataGridView dataGridViewM = new DataGridView();
        public List<UInt16>[,] ReCmd;

        /// <summary>
        /// Name plus tag of the clicked row, compared with the following rows to keep a
        /// multi-register value inside one command.
        /// </summary>
        string SameCmd = "";
        string OBtype = "";
        /// <summary>
        /// The point's previous mapping in "name/tag/address" form, or "" when there is none.
        /// </summary>
        string MBAddress = "";
        string Unit = "";
        string subtype = "";

        public MappingForm( List<Modbus_Page> tmplist ,string objecttype ,List<UInt16>[,] RepeatCmd,string Ads,string sub)
        {
            InitializeComponent();

            // The grid is built in code rather than in the designer, and sits above BTN_Mapping,
            // which is at y 379.
            dataGridViewM.Location = new System.Drawing.Point(23, 12);
            dataGridViewM.Size = new System.Drawing.Size(240, 352);

            //設定資料內容的字型
            dataGridViewM.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            //欄位數
            dataGridViewM.ColumnCount = 2;
            //欄位名稱
            dataGridViewM.Columns[0].Name = "Modbus Address";
            dataGridViewM.Columns[1].Name = "Unit";
            //欄位寬度
            dataGridViewM.Columns[0].MinimumWidth = 160;
            dataGridViewM.Columns[1].MinimumWidth = 75;
            //將欄位設為唯讀，這樣才不能隨意更改收尋出來的結果
            dataGridViewM.Columns["Modbus Address"].ReadOnly = true;
            dataGridViewM.Columns["Unit"].ReadOnly = true;

            //不顯示空白列 
            dataGridViewM.AllowUserToAddRows = false;

            //自動填滿
            dataGridViewM.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            //設定欄位字型
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));//設定給定儲存格的預設字型
            dataGridViewM.ColumnHeadersDefaultCellStyle = style;

            // Row clicks validate and store the selection; Load also calls this handler directly
            // for the first row.
            dataGridViewM.CellClick += new DataGridViewCellEventHandler(dataGridViewM_CellClick);

            dataGridViewM.RowHeadersVisible = false;
            this.Controls.Add(dataGridViewM);



            MBList = tmplist;
            OBtype = objecttype;
 
            // ReCmd now refers to the caller's array, so every Add and Remove in BTN_Mapping_Click
            // changes the caller's lists.
            ReCmd = RepeatCmd;
            MBAddress = Ads;
            subtype = sub;

            // cmd_index is recomputed for each device, but it depends only on OBtype and sub, so
            // every device uses the same class.
            for (device_index = 0; device_index < MBList.Count; device_index++) //此裝置的索引
            {
                //find mapping column index
                if ( OBtype == "SPCSO" || (OBtype  == "Pos" && sub == "ctlVal") || (OBtype == "DPCSO" && sub == "ctlVal") || OBtype == "BlkOpn" || OBtype == "BlkCls")//DO
                {
                    cmd_index = 0;
                }
                else if (OBtype == "Ind" || OBtype == "Loc") //DI
                {
                    cmd_index =1;
                }
                else if (OBtype == "AnOut" || OBtype  == "ISCSO" ) //AO
                {
                    cmd_index = 2;
                }
                else//AI
                {
                    cmd_index =3;
                }

                // CmdCount[cmd_index] holds the device's register addresses of this class. Here k
                // indexes that list, while after a click it holds the address itself.
                for (k = 0; k < MBList[device_index].CmdCount[cmd_index].Count; k++) //此 command 的長度
                {
                    string subaddresstype = "";

                    switch (cmd_index)
                    {
                        case 0:
                            {
                                subaddresstype = "DO";
                                break;
                            } 
                        case 1:
                            {
                                subaddresstype = "DI";
                                break;
                            } 
                        case 2:
                            {
                                subaddresstype = "AO";
                                break;
                            } 
                        case 3:
                            {
                                subaddresstype = "AI";
                                break;
                            } 
                    }

                    // An address already in RepeatCmd for this device and class is skipped, so the
                    // grid only shows free registers.
                    if ((RepeatCmd[device_index, cmd_index].Count <= 0  || !(RepeatCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == MBList[device_index].CmdCount[cmd_index][k]; }))))//RepeatCmd init  
                    {
                        // Scans for the table row whose Function matches the class and whose range
                        // [Start Address, Start Address + Length) holds the address, e.g. start
                        // 100 with length 10 covers 100..109. If several rows match, the last one
                        // wins.
                        for (l = 0; l < MBList[device_index].Modbus_Cmd_table.Rows.Count; l++)
                        {
                            // Function 1..4 in the table matches cmd_index 0..3 (DO, DI, AO, AI).
                            if (int.Parse(MBList[device_index].Modbus_Cmd_table.Rows[l]["Function"].ToString()) == cmd_index + 1)
                            {
                                if (MBList[device_index].CmdCount[cmd_index][k] >= ushort.Parse(MBList[device_index].Modbus_Cmd_table.Rows[l]["Start Address"].ToString()) && MBList[device_index].CmdCount[cmd_index][k] < ushort.Parse(MBList[device_index].Modbus_Cmd_table.Rows[l]["Start Address"].ToString()) + ushort.Parse(MBList[device_index].Modbus_Cmd_table.Rows[l]["Length"].ToString()))
                                {
                                    CmdRow = (ushort)l;
                                    Unit = MBList[device_index].Modbus_Cmd_table.Rows[l]["Unit"].ToString();
                                }
                            }
                        }

                        // Only AI and AO rows are filtered by unit; DO and DI addresses are all
                        // listed.
                        if ( cmd_index == 2 || cmd_index ==3) //point append AI & AO
                        {
                            // For these energy types, Float rows are left out when the subtype is
                            // actVal, and integer rows are left out when it is pulsQty.
                            if (OBtype == "SupWh" || OBtype == "DmdWh" || OBtype == "TotVAh" || OBtype == "TotWh" || OBtype == "TotVArh" || OBtype == "SupVArh" || OBtype == "DmdVArh")
                            {
                                if (!((Unit == "Float" && subtype == "actVal") ||(Unit == "Int64" &&subtype == "pulsQty") || (Unit == "Int32" && subtype == "pulsQty") || (Unit == "Int16" && subtype == "pulsQty") || (Unit == "UInt16" && subtype == "pulsQty")))
                                {
                                    string[] tmp = { MBList[device_index].Name + "/" + subaddresstype + CmdRow.ToString() + "/" + MBList[device_index].CmdCount[cmd_index][k].ToString(), Unit };
                                    dataGridViewM.Rows.Add(tmp);
                                }
                            }
                            else if (OBtype == "SeqA" || OBtype == "SeqV")
                            {
                                // For SeqA and SeqV, Float and Int64 rows are left out when the
                                // subtype is seqT.
                                if (!((Unit == "Float" && subtype == "seqT") || (Unit == "Int64" && subtype == "seqT")))
                                {
                                    string[] tmp = { MBList[device_index].Name + "/" + subaddresstype + CmdRow.ToString() + "/" + MBList[device_index].CmdCount[cmd_index][k].ToString(), Unit };
                                    dataGridViewM.Rows.Add(tmp);
                                }
                            }
                            else
                            {
                                // For every other type Int64 is never listed, and the six types
                                // below also drop Float.
                                if (Unit != "Int64")
                                {
                                    if (OBtype == "IntIn" || OBtype == "Pos" || OBtype == "DPCSO" || OBtype == "ISCSO" || OBtype == "OpCnt" || OBtype == "SwTyp")
                                    {
                                        if (Unit != "Float" )
                                        {
                                            string[] tmp = { MBList[device_index].Name + "/" + subaddresstype + CmdRow.ToString() + "/" + MBList[device_index].CmdCount[cmd_index][k].ToString(), Unit };
                                            dataGridViewM.Rows.Add(tmp);
                                        }
                                    }
                                    else
                                    {
                                        string[] tmp = { MBList[device_index].Name + "/" + subaddresstype + CmdRow.ToString() + "/" + MBList[device_index].CmdCount[cmd_index][k].ToString(), Unit };
                                        dataGridViewM.Rows.Add(tmp);
                                    }
                                }
                            }
                            
                        }
                        else
                        {
                             // Example row: device "Meter_1", command row 3, address 105, unit
                             // Float gives "Meter_1/AI3/105" and "Float".
                             string[] tmp = {MBList[device_index].Name +"/" + subaddresstype+ CmdRow.ToString()+ "/" + MBList[device_index].CmdCount[cmd_index][k].ToString() ,Unit };
                            dataGridViewM.Rows.Add(tmp);
                        }
                    }
                }
            }

            // Only device_index and k are reset here. cmd_index keeps the column chosen for OBtype,
            // and BTN_Mapping_Click indexes CmdCount and ReCmd with it, because the click handler
            // never sets cmd_index.
            device_index = 0;
            k = 0;
        }

        /// <summary>
        /// Runs once the dialog is shown. It resets the selection so the only row chosen is the one
        /// tried automatically below.
        /// </summary>
        private void MappingForm_Load(object sender, EventArgs e)
        {
            dataGridViewM.ClearSelection();
            dataGridViewM.CurrentCell = null;
            // With SelectedValue set to "", a later button press with nothing picked shows a
            // warning instead of mapping.
            SelectedValue = "";

            // The first listed row is mapped at once when it passes the click check. With no row
            // listed, or a row that fails the check, the dialog stays open for the user.
            if (dataGridViewM.Rows.Count > 0)
            {
                dataGridViewM.Rows[0].Selected = true;
                dataGridViewM_CellClick(dataGridViewM, new DataGridViewCellEventArgs(0, 0));
                // The click check disables BTN_Mapping when it fails, so this test stops the
                // automatic mapping of an invalid first row.
                if (BTN_Mapping.Enabled)
                    BTN_Mapping_Click(sender, e);
            }
        }

        /// <summary>
        /// Frees the registers of the point's previous mapping (MBAddress) on the device it names,
        /// as many as the unit of that device's command holding the address takes.
        /// </summary>
        private void FreePreviousMapping()
        {
            // A point with no previous mapping has nothing to free.
            if (MBAddress == "")
                return;
            // tmp[0] is the device name and tmp[2] the register address; the middle tag is not
            // used.
            string[] tmp = MBAddress.Split('/');
            ushort address = ushort.Parse(tmp[2]);
            // Two registers are freed when no command row on that device covers the old address.
            int size = 2;
            // Only command tables of devices with the old name are searched, and with the current
            // cmd_index, so the old mapping is looked up in the same register class.
            foreach (DataRow row in MBList.Where(x => x.Name == tmp[0]).SelectMany(x => x.Modbus_Cmd_table.Rows.Cast<DataRow>()))
            {
                if (int.Parse(row["Function"].ToString()) == cmd_index + 1 && address >= ushort.Parse(row["Start Address"].ToString()) && address < ushort.Parse(row["Start Address"].ToString()) + ushort.Parse(row["Length"].ToString()))
                {
                    string unit = row["Unit"].ToString();
                    // Example: an old Float at 200 gives size 2, so 200 and 201 are removed; an
                    // old Int64 at 200 would free 200..203.
                    size = unit == "Int64" ? 4 : (unit == "bit" || unit == "Int16" || unit == "UInt16") ? 1 : 2;
                }
            }
            for (int n = 0; n < size; n++)
            {
                // The device index is the number after '_' in the name, minus one, as in the click
                // handler. List.Remove drops only the first equal entry and ignores absent ones.
                // The new registers are added before this call, so re-adding a single register
                // that was also the old one leaves one copy in place.
                ReCmd[int.Parse(tmp[0].Split('_')[1]) - 1, cmd_index].Remove((ushort)(address + n));
            }
        }

        /// <summary>
        /// Header clicks arrive with index -1 and only show a warning. Data rows set SelectedValue
        /// and SelectedUnit first, then enable or disable BTN_Mapping by whether the value fits.
        /// </summary>
        void dataGridViewM_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {


                SelectedValue = dataGridViewM.Rows[e.RowIndex].Cells["Modbus Address"].Value.ToString();
                SelectedUnit = dataGridViewM.Rows[e.RowIndex].Cells["Unit"].Value.ToString();
                
                string[] tmp = SelectedValue.Split('/');
                string[] tmp0 = tmp[0].Split('_');

                // bit, Int16 and UInt16 take one register and need no look-ahead.
                if (SelectedUnit != "bit" && SelectedUnit !="UInt16"  && SelectedUnit !="Int16")
                {
                    //檢查下一筆資料是否為CMD點
                    if (dataGridViewM.Rows.Count <= e.RowIndex + 1)
                    {
                        BTN_Mapping.Enabled = false;
                        MessageBox.Show("Address error ,Please select again", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // Example: "Meter_1/AI3/105" gives "Meter_1AI3". The next row must come
                        // from the same device and command row. Listed rows may skip used
                        // addresses, so the button checks again for consecutive registers.
                        SameCmd = tmp[0] + tmp[1];
                        string[] tmp1 = dataGridViewM.Rows[e.RowIndex + 1].Cells["Modbus Address"].Value.ToString().Split('/');

                        if (SameCmd != tmp1[0] + tmp1[1])
                        {
                            BTN_Mapping.Enabled = false;
                            MessageBox.Show("Address error ,Please select again", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            if (SelectedUnit == "Int64")
                            {
                                // Int64 needs rows +1 to +3 to exist and to share the same name
                                // and tag.
                                if (dataGridViewM.Rows.Count <= (e.RowIndex + 3))
                                {
                                    BTN_Mapping.Enabled = false;
                                    MessageBox.Show("Address error ,Please select again", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else
                                {
                                    string[] tmp2 = dataGridViewM.Rows[e.RowIndex + 2].Cells["Modbus Address"].Value.ToString().Split('/');
                                    string[] tmp3 = dataGridViewM.Rows[e.RowIndex + 3].Cells["Modbus Address"].Value.ToString().Split('/');

                                    if (SameCmd != tmp2[0] + tmp2[1])
                                    {
                                        BTN_Mapping.Enabled = false;
                                        MessageBox.Show("Address error ,Please select again", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    else if (SameCmd != tmp3[0] + tmp3[1])
                                    {
                                        BTN_Mapping.Enabled = false;
                                        MessageBox.Show("Address error ,Please select again", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached only when the checks pass, so the button is enabled only for a usable
                // selection.
                BTN_Mapping.Enabled = true;

                //determine current point
                device_index = int.Parse(tmp0[1]) - 1;
                k = int.Parse(tmp[2]);

            }
            else
            {
                // Shown for a click on a header cell.
                MessageBox.Show("Repeated CAN ID.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


        }
        /// <summary>
        /// Adds the selected point's registers to ReCmd, frees the previous mapping and closes with
        /// OK. A failed check shows a warning and leaves the dialog open. SelectedValue and
        /// SelectedUnit keep the chosen row.
        /// </summary>
        private void BTN_Mapping_Click(object sender, EventArgs e)
        {

            if (SelectedValue == "")
            {
                MessageBox.Show("Please Select Data", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Example: k = 105 needs 105..108 all in the device's CmdCount and none of them in
                // ReCmd; then 105..108 are added.
                if (SelectedUnit == "Int64")//int64 add 4 cmd
                {
                    ushort tmpcmd = (ushort)k;
                    // True only when all four consecutive addresses exist on the device for this
                    // class.
                    bool cmdinmblist = MBList[device_index].CmdCount[cmd_index].Exists(delegate(ushort x) { return x == tmpcmd; }) && MBList[device_index].CmdCount[cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 1; }) && MBList[device_index].CmdCount[cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 2; }) && MBList[device_index].CmdCount[cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 3; });
                    // True when any of the four is already in use, which blocks the mapping.
                    bool cmdinrelist = ReCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == tmpcmd; }) || ReCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 1; }) || ReCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 2; }) || ReCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 3; });

                    if (cmdinmblist)
                    {
                        if (!cmdinrelist)
                        {
                            // MBAddress is the point's previous mapping, in the same
                            // "name/tag/address" form. Its registers are freed on its own device,
                            // as many as its old unit took. With an old Float at 200 and an Int64
                            // at 105, registers 105..108 are added and 200..201 removed.
                            for (int n = 0; n < 4; n++)
                            {
                                ReCmd[device_index, cmd_index].Add(tmpcmd);
                                tmpcmd++;
                            }
                            FreePreviousMapping();

                            // Closing with OK only after the registers are recorded means ReCmd is
                            // already updated whenever the dialog reports success.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show("Address error", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Address error", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (SelectedUnit == "bit" || SelectedUnit == "Int16" || SelectedUnit == "UInt16")
                {
                    // A single register is added without a range or in-use check. The previous
                    // mapping, if any, is freed.
                    ReCmd[device_index, cmd_index].Add((ushort)k);
                    FreePreviousMapping();

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else//float、int32 add 2 cmd
                {
                    // Covers Float, Int32 and any other unit that takes two registers. Example: k
                    // = 105 needs 105 and 106 in CmdCount and neither in ReCmd; then both are
                    // added.
                    ushort tmpcmd = (ushort)k;
                    bool cmdinmblist = MBList[device_index].CmdCount[cmd_index].Exists(delegate(ushort x) { return x == tmpcmd; }) && MBList[device_index].CmdCount[cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 1; });
                    // True when either register is already taken, which blocks the mapping.
                    bool cmdinrelist = ReCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == tmpcmd; }) || ReCmd[device_index, cmd_index].Exists(delegate(ushort x) { return x == tmpcmd + 1; });

                    if (cmdinmblist)
                    {
                        if (!cmdinrelist)
                        {
                            for (int n = 0; n < 2; n++)
                            {
                                ReCmd[device_index, cmd_index].Add(tmpcmd); 
                                tmpcmd++;
                            }
                            FreePreviousMapping();

                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show("Address error", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Address error", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                
            } 
        }
    }
}

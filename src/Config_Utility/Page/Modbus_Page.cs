/*
 * Holds one Modbus slave's settings as a tab page: the slave ID, IP address and port, plus a table
 * of read commands for that slave. Apply (or UpdateNetConf via CheckNetwork) parses the connection
 * fields and locks them, which unlocks the command panel, and Cancel reverses that. Add and Delete
 * keep two records in step: the rows of Modbus_Cmd_table and the per-function address lists in
 * CmdCount, and after each change they copy the list sizes into Form1.count for this tab's index.
 * Delete, Clear and Delete Page each first scan the object-mapping grids in ObjectControl and stop
 * if a mapping still points at this slave.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Config_Utility.Page
{
    public partial class Modbus_Page : UserControl
    {
        /// <summary>
        /// Command rows behind dataGridView1; its columns are created in Load, so rows can only be
        /// added after the page has loaded.
        /// </summary>
        public DataTable Modbus_Cmd_table = new DataTable();
        /// <summary>
        /// One list per function code, index 0 to 3 for FC1 to FC4, holding every address already
        /// taken by a command of that function; the lists are created in Load.
        /// </summary>
        public List<ushort>[] CmdCount = new List<ushort>[4];

        public byte MBSlave_ID;
        public string MBSlave_IP = "";
        public int MBSlave_Port;
        /// <summary>
        /// Incremented once per command added; nothing in this class lowers it when commands are
        /// deleted or cleared.
        /// </summary>
        public byte CmdNo;
        /// <summary>
        /// Set true once the table holds a row; nothing in this class sets it back to false.
        /// </summary>
        public bool ConfigOK;
        public bool Clear0; //disconnect clear to zero.

        /// <summary>
        /// Code in this class treats MainControl's selected tab as the tab holding this page and
        /// uses its SelectedIndex as the slot in Form1's arrays.
        /// </summary>
        public TabControl MainControl; //Main Tab Opened
        public TabControl ObjectControl; //Object Control
        /// <summary>
        /// The shared list of all slave pages; BTN_Close_Click removes this page from it and
        /// renames the rest.
        /// </summary>
        public List<Modbus_Page> MainList;

        /// <summary>
        /// Only stores the three shared references; the command table and the CmdCount lists are
        /// built later, in the Load handler.
        /// </summary>
        public Modbus_Page(TabControl tmpTabControl, List<Modbus_Page> tmplist, TabControl tmpTabControl2)
        {
            InitializeComponent();
            MainControl = tmpTabControl;
            ObjectControl = tmpTabControl2;
            MainList = tmplist;
        }

        private void Modbus_Page_Load(object sender, EventArgs e)
        {
            // Setting index 0 fires CB_Function_SelectedIndexChanged, which presets Unit and
            // Format for FC1 and disables both before the table exists.
            this.CB_Function.SelectedIndex = 0;
            Modbus_Cmd_table.Columns.Add("Function", typeof(ushort));
            Modbus_Cmd_table.Columns.Add("Start Address", typeof(ushort));
            Modbus_Cmd_table.Columns.Add("Length", typeof(ushort));
            Modbus_Cmd_table.Columns.Add("Polling time (ms)", typeof(ushort));
            Modbus_Cmd_table.Columns.Add("Unit", typeof(string));
            Modbus_Cmd_table.Columns.Add("Format", typeof(string));
            // The grid shows rows sorted by function and then start address, not in insertion
            // order, so handlers read values from the selected grid row instead of indexing the
            // table.
            Modbus_Cmd_table.DefaultView.Sort = "Function ASC, Start Address ASC";

            dataGridView1.DataSource = Modbus_Cmd_table;
            dataGridView1.Columns[0].Width = 60;
            for (int i = 0; i < 4; i++)
            {
                CmdCount[i] = new List<ushort>();
            }
            BTN_6s_Cancel.Enabled = false;
            CB_Unit.Enabled = false;
        }

        /// <summary>
        /// Runs all three parses even after an earlier one fails, so the user sees one message per
        /// bad field; each failed field is emptied, and only when all three parse are the
        /// connection fields locked and the command panel enabled.
        /// </summary>
        public void BTN_6s_Apply_Click(object sender, EventArgs e)
        {
            bool OP = true;
            byte[] IP = new byte[4];
            try
            {
                // byte.Parse accepts 0 to 255 only, so an octet such as "256" or "-1" throws and
                // lands in the catch that clears all four boxes.
                IP[0] = byte.Parse(TB_MB_IP1.Text);
                IP[1] = byte.Parse(TB_MB_IP2.Text);
                IP[2] = byte.Parse(TB_MB_IP3.Text);
                IP[3] = byte.Parse(TB_MB_IP4.Text);
                MBSlave_IP = String.Format("{0}.{1}.{2}.{3}", IP[0], IP[1], IP[2], IP[3]);
            }
            catch
            {
                MessageBox.Show("Error IP!!");
                TB_MB_IP1.Text = "";
                TB_MB_IP2.Text = "";
                TB_MB_IP3.Text = "";
                TB_MB_IP4.Text = "";
                OP = false;
            }
            try
            {
                // Parsed as UInt16, so the port must be 0 to 65535 even though it is stored in an
                // int.
                MBSlave_Port = UInt16.Parse(TB_MB_Port.Text);
            }
            catch
            {
                MessageBox.Show("Error Port!!");
                TB_MB_Port.Text = "";
                OP = false;
            }
            try
            {
                MBSlave_ID = byte.Parse(TB_MB_NodeID.Text);
            }
            catch
            {
                MessageBox.Show("Error Node ID!!");
                TB_MB_NodeID.Text = "";
                OP = false;
            }
            if (OP)
            {
                panel2.Enabled = true;
                TB_MB_NodeID.Enabled = false;
                TB_MB_IP1.Enabled = false;
                TB_MB_IP2.Enabled = false;
                TB_MB_IP3.Enabled = false;
                TB_MB_IP4.Enabled = false;
                TB_MB_Port.Enabled = false;
                BTN_6s_Apply.Enabled = false;
                BTN_6s_Cancel.Enabled = true;
                CBK_to0.Enabled = false;
            }
            
        }

        /// <summary>
        /// Undoes the locking done by Apply without touching the command table, so commands already
        /// added remain in place.
        /// </summary>
        private void BTN_6s_Cancel_Click(object sender, EventArgs e)
        {
            panel2.Enabled = false;
            TB_MB_NodeID.Enabled = true;
            TB_MB_IP1.Enabled = true;
            TB_MB_IP2.Enabled = true;
            TB_MB_IP3.Enabled = true;
            TB_MB_IP4.Enabled = true;
            TB_MB_Port.Enabled = true;
            BTN_6s_Apply.Enabled = true;
            BTN_6s_Cancel.Enabled = false;
            CBK_to0.Enabled = true;
        }

        /// <summary>
        /// Validates every input, checks the new address range against CmdCount for the chosen
        /// function, and only if all checks pass records the addresses, appends a table row and
        /// refreshes Form1.count; Form1.TableChange for this tab is set false whether or not the
        /// command was added.
        /// </summary>
        public void BTN_AddCmd_Click(object sender, EventArgs e)
        {
            bool OPP = true;
            ushort SA = 0, N = 0, PollingTime = 0;
            // An int, so the range checks below end even where SA + N passes 65535.
            int address = 0;
            string Unit = "", Format = "";

            try
            {
                // If this parse fails SA stays 0; if Length fails N stays 0, which makes both
                // address loops below run zero times.
                SA = UInt16.Parse(TB_StartAddr.Text);
            }
            catch
            {
                MessageBox.Show("Error Start Address!!");
                TB_StartAddr.Text = "";
                OPP = false;
            }
            try
            {
                N = UInt16.Parse(TB_Length.Text);
                // Lengths above 100 are rejected; the else-if only runs for lengths that passed
                // this limit.
                if (N > 100) { OPP = false; MessageBox.Show("Length should < 100"); }
                // The last address must still be a register address, at most 65535.
                else if (SA + N > 65536) { OPP = false; MessageBox.Show("Error Length!!"); }
            }
            catch
            {
                MessageBox.Show("Error Length!!");
                TB_Length.Text = "";
                OPP = false;
            }
            try
            {
                PollingTime = UInt16.Parse(TB_PollingTime.Text);
            }
            catch
            {
                MessageBox.Show("Error Polling Time!!");
                TB_PollingTime.Text = "";
                OPP = false;
            }

            try
            {
                Unit = CB_Unit.Text;
            }
            catch
            {
                MessageBox.Show("Error Unit !!");
                OPP = false;
            }
            try
            {
                Format = CB_Format.Text;
            }
            catch
            {
                MessageBox.Show("Error Format !!");
                OPP = false;
            }

            // Unit indexes are 0 Int16, 1 UInt16, 2 Int32, 3 Float, 4 Int64; Int32, Float and no
            // selection (-1) require an even length, Int64 a multiple of 4. For example Int32 with
            // length 3 is rejected, Int64 with length 8 is accepted.
            if ((CB_Unit.SelectedIndex != 0) & (CB_Unit.SelectedIndex != 1) & (CB_Unit.SelectedIndex != 4))
            {
                if (N % 2 != 0)
                {
                    MessageBox.Show("Error Length!!");
                    OPP = false;
                }
            }
            else if (CB_Unit.SelectedIndex == 4)
            {
                if (N % 4 != 0)
                {
                    MessageBox.Show("Error Length!!");
                    OPP = false;
                }
            }


            // Example: an FC3 command at 10 with length 4 has put 10 to 13 in CmdCount[2]; a new
            // FC3 command at 12 with length 2 stops at address 12 and is rejected, while the same
            // range under FC4 is checked against a different list and passes.
            for (address = SA; address < SA + N; address++)
            {
                if (CmdCount[CB_Function.SelectedIndex].Count > 0 && CmdCount[CB_Function.SelectedIndex].Exists(x => x == address))
                {

                    MessageBox.Show("[Address : " + address.ToString() + "] has already existed!!");
                    OPP = false;
                    break;
                }
            }

            if (OPP)
            {
                // Addresses are recorded only after the whole range proved free, so a rejected
                // command leaves CmdCount unchanged.
                for (address = SA; address < SA + N; address++)
                {
                    CmdCount[CB_Function.SelectedIndex].Add((ushort)address);
                }

                CmdNo++;
                DataRow row = Modbus_Cmd_table.NewRow();
                // The table stores the function as 1 to 4, one more than the combo index; Delete
                // subtracts 1 again to find the CmdCount list.
                row["Function"] = CB_Function.SelectedIndex + 1;
                row["Start Address"] = SA;
                row["Length"] = N;
                row["Polling time (ms)"] = PollingTime;
                // A disabled Unit box means a bit function (FC1 or FC2), stored as "bit"; a
                // disabled Format box, for bit functions or 16-bit units, is stored as "X".
                if (CB_Unit.Enabled == true)
                {
                    row["Unit"] = Unit;
                }
                else
                {
                    row["Unit"] = "bit";
                }
                if (CB_Format.Enabled == true)
                {
                    row["Format"] = Format;
                }
                else
                {
                    row["Format"] = "X";
                }
                Modbus_Cmd_table.Rows.Add(row);
                if (Modbus_Cmd_table.Rows.Count > 0) { ConfigOK = true; }
                for (int i = 0; i < 4; i++)
                {
                    // Form1.count holds, for this tab's index and each function, the number of
                    // addresses currently taken.
                    Form1.count[MainControl.SelectedIndex, i] = CmdCount[i].Count;
                }
            }
            Form1.TableChange[MainControl.SelectedIndex] = false;
        }

        /// <summary>
        /// Before removing the selected command, scans each object tab's grid (taken as that tab's
        /// first control) for MappingModbus values; a value is split on '/' into slave name, a type
        /// whose first two letters are DO, DI, AO or AI, and an address. If the slave matches this
        /// tab and the address falls inside the selected command's range for the matching function,
        /// it warns and removes nothing.
        /// </summary>
        private void BTN_DelCmd_Click(object sender, EventArgs e)
        {

            if (ObjectControl.TabPages.Count > 0)
            {
                for (int i = 0; i < ObjectControl.TabPages.Count; i++)
                {

                    DataGridView Object_Cmd_table = (DataGridView)ObjectControl.TabPages[i].Controls[0];
                    for (int j = 0; j < Object_Cmd_table.RowCount; j++)
                    {

                        if ((Object_Cmd_table.Rows[j].Cells["MappingModbus"].Value ?? "").ToString() != "")
                        {
                            string[] Command = Object_Cmd_table.Rows[j].Cells["MappingModbus"].Value.ToString().Split('/');
                            string Slave = Command[0];
                            string DataType = Command[1].Substring(0, 2);
                            ushort Address = UInt16.Parse(Command[2]);

                            if (Slave == MainControl.TabPages[MainControl.SelectedIndex].Text)
                            {
                                DataGridViewRow R = this.dataGridView1.SelectedRows[0];
                                ushort Object_Fun = (ushort)R.Cells["Function"].Value;
                                ushort Object_SA = (ushort)R.Cells["Start Address"].Value;
                                ushort Object_LEN = (ushort)R.Cells["Length"].Value;

                                // Each type pairs with one function: DO with 1, DI with 2, AO with
                                // 3, AI with 4; a mapping of another type at the same address does
                                // not block the delete.
                                if ((DataType == "DO") && ((Object_Fun == 1) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                {
                                    MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else if ((DataType == "DI") && ((Object_Fun == 2) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                {
                                    MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else if ((DataType == "AO") && ((Object_Fun == 3) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                {
                                    MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else if ((DataType == "AI") && ((Object_Fun == 4) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                {
                                    MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                            }
                        }
                        
                    }
                }
            }
            
            ushort address;
            if (dataGridView1.Rows.Count != 0)
            {
                DataGridViewRow DelRow = dataGridView1.SelectedRows[0];
                ushort FUN = (ushort)DelRow.Cells["Function"].Value;
                ushort SA = (ushort)DelRow.Cells["Start Address"].Value;
                ushort LEN = (ushort)DelRow.Cells["Length"].Value;
                // Frees each address of the deleted command so a later Add can reuse it; for
                // example FUN 3, SA 10, LEN 4 removes 10, 11, 12 and 13 from CmdCount[2].
                for (address = SA; address < SA + LEN; address++)
                {
                    CmdCount[FUN - 1].Remove(address);
                }
                // The grid is bound to Modbus_Cmd_table, so deleting the row's view removes the
                // command from the table and from the grid.
                ((DataRowView)DelRow.DataBoundItem).Delete();
                for (int i = 0; i < 4; i++)
                {
                    Form1.count[MainControl.SelectedIndex, i] = CmdCount[i].Count;
                }
                Form1.TableChange[MainControl.SelectedIndex] = false;
            }
        }

        /// <summary>
        /// Stricter than Delete: any mapping naming this slave blocks the clear, whatever its type
        /// or address, because every command would be removed.
        /// </summary>
        private void BTN_ClearCmd_Click(object sender, EventArgs e)
        {

            if (ObjectControl.TabPages.Count > 0)
            {
                for (int i = 0; i < ObjectControl.TabPages.Count; i++)
                {

                    DataGridView Object_Cmd_table = (DataGridView)ObjectControl.TabPages[i].Controls[0];
                    for (int j = 0; j < Object_Cmd_table.RowCount; j++)
                    {

                        if ((Object_Cmd_table.Rows[j].Cells["MappingModbus"].Value ?? "").ToString() != "")
                        {

                            string[] Command = Object_Cmd_table.Rows[j].Cells["MappingModbus"].Value.ToString().Split('/');
                            string Slave = Command[0];
                            if (Slave == MainControl.TabPages[MainControl.SelectedIndex].Text)
                            {
                                MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                    }
                }
            }



            // Empties the address lists, this page's table and Form1.Table for this tab, then
            // writes zero counts for all four functions into Form1.count.
            for (int i = 0; i < 4; i++)
            {
                CmdCount[i].Clear();
            }
            Modbus_Cmd_table.Clear();
            Form1.Table[MainControl.SelectedIndex].Clear();
            Form1.TableChange[MainControl.SelectedIndex] = false;
            for (int i = 0; i < 4; i++)
            {
                Form1.count[MainControl.SelectedIndex, i] = CmdCount[i].Count;
            }
        }

        /// <summary>
        /// Looks up this page in MainList by Name before the mapping check, and after a passed
        /// check disposes it, drops it from the list and removes the selected tab, then renumbers
        /// the remaining slave tabs and pages.
        /// </summary>
        private void BTN_Close_Click(object sender, EventArgs e)
        {
            int SlaveNo = MainList.FindIndex(x => x.Name == this.Name);

            if (ObjectControl.TabPages.Count > 0)
            {
                for (int i = 0; i < ObjectControl.TabPages.Count; i++)
                {
                    DataGridView Object_Cmd_table = (DataGridView)ObjectControl.TabPages[i].Controls[0];
                    for (int j = 0; j < Object_Cmd_table.RowCount; j++)
                    {
                        if ((Object_Cmd_table.Rows[j].Cells["MappingModbus"].Value ?? "").ToString() != "")
                        {
                            string[] Command = Object_Cmd_table.Rows[j].Cells["MappingModbus"].Value.ToString().Split('/');
                            string Slave = Command[0];
                            string DataType = Command[1].Substring(0, 2);
                            ushort Address = UInt16.Parse(Command[2]);

                            // This is Delete's check made for every command of the page: a mapping
                            // inside any command's range blocks removing the whole page.
                            if (Slave == MainControl.TabPages[MainControl.SelectedIndex].Text)
                            {
                                // Unlike Delete, which checks only the selected row, every command
                                // row of this page is tested against each mapping.
                                foreach (DataGridViewRow R in this.dataGridView1.Rows)
                                {
                                    ushort Object_Fun = (ushort)R.Cells["Function"].Value;
                                    ushort Object_SA = (ushort)R.Cells["Start Address"].Value;
                                    ushort Object_LEN = (ushort)R.Cells["Length"].Value;

                                    if ((DataType == "DO") && ((Object_Fun == 1) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                    {
                                        MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    else if ((DataType == "DI") && ((Object_Fun == 2) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                    {
                                        MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    else if ((DataType == "AO") && ((Object_Fun == 3) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                    {
                                        MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    else if ((DataType == "AI") && ((Object_Fun == 4) && (Address >= Object_SA && Address < Object_SA + Object_LEN)))
                                    {
                                        MessageBox.Show("Address has been selected in the Object Mapping. Please delete the object first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                        
                    }
                }
            }
            
            
                if (SlaveNo >= 0)
                {
                    // MainList[SlaveNo] is found by this page's Name, so this disposes the page
                    // whose handler is running; the statements after it only use MainControl and
                    // MainList.
                    MainList[SlaveNo].Dispose();
                    MainList.RemoveAt(SlaveNo);
                }
                MainControl.TabPages.Remove(MainControl.SelectedTab);
                //Ensure Slave Device Name in order
                for (int i = 0; i < MainControl.TabPages.Count-1; i++)
                {
                    // The loop bound skips the last tab, the "New" tab. A tab and its page carry the
                    // same name, as AddNewPage gives them.
                    SlaveNo = MainList.FindIndex(x => x.Name == MainControl.TabPages[i].Text);
                    // Example: tabs MBSlave_1, MBSlave_2, MBSlave_3 and the last tab; deleting
                    // MBSlave_2 leaves MBSlave_3 at index 1, which is renamed MBSlave_2 together
                    // with its page's Name so later lookups by name still match.
                    if (SlaveNo >= 0)
                    {
                        MainControl.TabPages[i].Text = "MBSlave_" + (i + 1).ToString();
                        MainList[SlaveNo].Name = "MBSlave_" + (i + 1).ToString();
                    }
                }
            
           
        }

        /// <summary>
        /// Fills the connection boxes from supplied strings, with IP needing at least four
        /// elements, and locks them as Apply does when CheckNetwork succeeds; unlike Apply it shows
        /// no messages and leaves CBK_to0 enabled.
        /// </summary>
        public void UpdateNetConf(string ID, string[] IP, string Port)
        {
            TB_MB_NodeID.Text = ID;
            TB_MB_IP1.Text = IP[0];
            TB_MB_IP2.Text = IP[1];
            TB_MB_IP3.Text = IP[2];
            TB_MB_IP4.Text = IP[3];
            TB_MB_Port.Text = Port;

            if (CheckNetwork())
            {
                panel2.Enabled = true;
                TB_MB_NodeID.Enabled = false;
                TB_MB_IP1.Enabled = false;
                TB_MB_IP2.Enabled = false;
                TB_MB_IP3.Enabled = false;
                TB_MB_IP4.Enabled = false;
                TB_MB_Port.Enabled = false;
                BTN_6s_Apply.Enabled = false;
                BTN_6s_Cancel.Enabled = true;
            }
        }

        /// <summary>
        /// Same parsing and field clearing as Apply but silent; on success it has also set
        /// MBSlave_IP, MBSlave_Port and MBSlave_ID, and fields parsed before a failing one keep
        /// their new values.
        /// </summary>
        public bool CheckNetwork()
        {
            bool OP = true;
            byte[] IP = new byte[4];

            try
            {
                IP[0] = byte.Parse(TB_MB_IP1.Text);
                IP[1] = byte.Parse(TB_MB_IP2.Text);
                IP[2] = byte.Parse(TB_MB_IP3.Text);
                IP[3] = byte.Parse(TB_MB_IP4.Text);
                MBSlave_IP = String.Format("{0}.{1}.{2}.{3}", IP[0], IP[1], IP[2], IP[3]);
            }
            catch
            {
                TB_MB_IP1.Text = "";
                TB_MB_IP2.Text = "";
                TB_MB_IP3.Text = "";
                TB_MB_IP4.Text = "";
                OP = false;
            }
            try
            {
                MBSlave_Port = UInt16.Parse(TB_MB_Port.Text);
            }
            catch
            {
                TB_MB_Port.Text = "";
                OP = false;
            }
            try
            {
                MBSlave_ID = byte.Parse(TB_MB_NodeID.Text);
            }
            catch
            {
                TB_MB_NodeID.Text = "";
                OP = false;
            }
            return OP;
             
        }

        /// <summary>
        /// Bit functions (FC1, FC2) force Unit to Int16 and Format to "AB CD" and disable both, so
        /// Add stores "bit" and "X"; register functions re-enable them.
        /// </summary>
        private void CB_Function_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_Function.SelectedIndex == 0 || CB_Function.SelectedIndex == 1)
            {
                CB_Format.SelectedIndex = 0;
                CB_Format.Enabled = false;
                // Setting this index also fires CB_Unit_SelectedIndexChanged, which again sets
                // Format to index 0 and disables it.
                CB_Unit.SelectedIndex = 0;
                CB_Unit.Enabled = false;
            }
            else
            {
                CB_Format.Enabled = true;
                CB_Unit.Enabled = true;
            }

            // For a register function with Int16 or UInt16 selected, Format stays fixed at "AB
            // CD"; only Int32, Float and Int64 leave a word order to choose.
            if (CB_Unit.SelectedIndex == 0 || CB_Unit.SelectedIndex == 1)
            {
                CB_Format.SelectedIndex = 0;
                CB_Format.Enabled = false;
            }

        }

        /// <summary>
        /// Mirrors the check box into Clear0; Apply disables the box, so the value can only change
        /// while the connection fields are unlocked.
        /// </summary>
        private void CBK_to0_CheckedChanged(object sender, EventArgs e)
        {
            if (CBK_to0.Checked)
            {
                Clear0 = true;
            }
            else
            {
                Clear0 = false;
            }
        }

        private void CB_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as at the end of CB_Function_SelectedIndexChanged, applied when only the
            // unit changes: 16-bit units fix Format at index 0, other units enable it.
            if (CB_Unit.SelectedIndex == 0 || CB_Unit.SelectedIndex == 1)
            {
                CB_Format.SelectedIndex = 0;
                CB_Format.Enabled = false;
            }
            else
            {
                CB_Format.Enabled = true;
            }
        }
    }
}

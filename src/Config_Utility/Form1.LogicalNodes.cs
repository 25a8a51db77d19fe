/*
 * Builds and tears down the logical node tabs. Each tab holds a grid of data object attribute rows
 * and is keyed by its text, Prefix + node class + Instance. That same key ties the tab to its row
 * in LN_table and to rows in the DataSet grids, which match it against Prefix + lnClass + lnInst.
 * Adding a node creates the tab and its grid and records the node in LN_table. Adding an object
 * appends attribute rows to the selected tab's grid. Delete and Clear first refuse if a DataSet
 * row still refers to one of the node's objects. Delete then frees the Modbus addresses recorded
 * in RepeatCmd, and Clear resets RepeatCmd and LN_table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renci.SshNet;
using Tomlet;
using Tomlet.Attributes;
using Tomlet.Exceptions;
using Tomlet.Models;

namespace Config_Utility
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates a tab for the node named by TB_Prefix, CB_LN and TB_Instance, holding a
        /// five-column grid. The grid is built before any check, so a failed check drops the tab
        /// and the unadded LN_table row. On success the node is recorded in LN_table and the tab is
        /// appended last, after the CB_DataObject choices have been filled, because those choices
        /// are keyed on TabCount still being 0.
        /// </summary>
        private void BTN_LNAdd_Click(object sender, EventArgs e)
        {
            String Tabtext = "";
            TabPage tp = new TabPage();
            DataGridView dgv = new DataGridView();
            // NewRow only creates a row with LN_table's schema; it is not part of the table until
            // Rows.Add further down.
            DataRow LNdr = LN_table.NewRow();
            dgv.Dock = DockStyle.Fill;
            // The column order matters: ObjectAdd fills rows positionally as DOType, DOName, sub,
            // and later code reads cells by the names set here ("DOName", "MappingModbus",
            // "DOUnit").
            dgv.ColumnCount = 5;
            dgv.Columns[0].Name = "DOType";
            dgv.Columns[1].Name = "DOName";
            dgv.Columns[2].Name = "sub";
            dgv.Columns[3].Name = "MappingModbus";
            dgv.Columns[4].Name = "DOUnit";
            // Only DOName and MappingModbus stay editable, and DOName is capped at 12 characters
            // just below. DOType, sub and DOUnit are written by code.
            dgv.Columns["DOType"].ReadOnly = true;
            dgv.Columns["DOUnit"].ReadOnly = true;
            dgv.Columns["sub"].ReadOnly = true;
            dgv.Columns[3].MinimumWidth = 160;
            // The columns fill the grid width.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ((DataGridViewTextBoxColumn)dgv.Columns["DOName"]).MaxInputLength = 12;
            // Every node grid shares these two handlers, so they must find the node from the
            // sender grid rather than from a fixed control.
            dgv.CellClick += dataGridView_CellClick;
            dgv.CellValueChanged += dataGridView_CellValueChanged;
            // Rows are added only through BTN_ObjectAdd_Click, never by the user, so the grid has
            // no blank new-row line. That keeps RowCount equal to the number of real attribute
            // rows, which the loops in Delete and Clear rely on.
            dgv.AllowUserToAddRows = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.RowHeadersVisible = false;
            tp.Controls.Add(dgv);

            // An empty instance is refused before anything is recorded, so no node key can end in
            // an empty instance.
            if(TB_Instance.Text == "")
            {
                MessageBox.Show("Please enter Instance", "warn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
                
            if (tabControl2.TabPages.Count > 0)
            {
                // 在Tabcontrol中包含要创建的Tab
                Tabtext = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                foreach (TabPage page in tabControl2.TabPages)
                {
                    // Only the same name counts as a duplicate, so an existing "GGIO12" still
                    // allows a new "GGIO1".
                    if(page.Text == Tabtext)
                    {
                        MessageBox.Show("Logic Node NameDuplicate", "warn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            // The three parts are stored separately. Delete rebuilds the key by joining them in
            // the same order as the tab text.
            LNdr["Prefix"] = TB_Prefix.Text;
            LNdr["LN_Name"] = CB_LN.SelectedItem.ToString();
            LNdr["Instance"] = TB_Instance.Text;

            // The row is added before the class branches below, so a node class matching none of
            // them is still recorded and gets a tab.
            LN_table.Rows.Add(LNdr);
            // The first node fills the object list afresh, so objects of cleared or deleted nodes
            // are not kept.
            if (tabControl2.TabCount == 0)
                CB_DataObject.Items.Clear();
            
            // Each branch sets the same tab text. It fills the object choices only for the first
            // node, so with mixed node classes CB_DataObject keeps the list of the class added
            // first. For example, adding MMXU first and then GGIO leaves the MMXU objects in the
            // list.
            if (CB_LN.SelectedItem.ToString() == "CSWI")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if(tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("Pos");
                }

            }else if (CB_LN.SelectedItem.ToString() == "GGIO")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("Ind");
                    CB_DataObject.Items.Add("IntIn");
                    CB_DataObject.Items.Add("AnIn");
                    CB_DataObject.Items.Add("AnOut");
                    CB_DataObject.Items.Add("SPCSO");
                    CB_DataObject.Items.Add("DPCSO");
                    CB_DataObject.Items.Add("ISCSO");
                }

            }
            else if (CB_LN.SelectedItem.ToString() == "GAPC")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("SPCSO");
                }
            }
            else if (CB_LN.SelectedItem.ToString() == "MHAI")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("Hz");
                    CB_DataObject.Items.Add("HKf");
                    CB_DataObject.Items.Add("ThdA");
                    CB_DataObject.Items.Add("ThdOddA");
                    CB_DataObject.Items.Add("ThdEvnA");
                    CB_DataObject.Items.Add("ThdPhV");
                    CB_DataObject.Items.Add("ThdOddPhV");
                    CB_DataObject.Items.Add("ThdPPV");
                    CB_DataObject.Items.Add("ThdOddPPV");
                    CB_DataObject.Items.Add("ThdEvnPPV");
                    CB_DataObject.Items.Add("HCfA");
                }
            }
            else if (CB_LN.SelectedItem.ToString() == "MMTR")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("TotVAh");
                    CB_DataObject.Items.Add("TotWh");
                    CB_DataObject.Items.Add("TotVArh");
                    CB_DataObject.Items.Add("SupWh");
                    CB_DataObject.Items.Add("SupVArh");
                    CB_DataObject.Items.Add("DmdWh");
                    CB_DataObject.Items.Add("DmdVArh");
                }
            }
            else if (CB_LN.SelectedItem.ToString() == "MMXU")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("TotW");
                    CB_DataObject.Items.Add("TotVAr");
                    CB_DataObject.Items.Add("TotVA");
                    CB_DataObject.Items.Add("TotPF");
                    CB_DataObject.Items.Add("Hz");
                    CB_DataObject.Items.Add("PPV");
                    CB_DataObject.Items.Add("PhV");
                    CB_DataObject.Items.Add("A");
                    CB_DataObject.Items.Add("W");
                    CB_DataObject.Items.Add("Var");
                    CB_DataObject.Items.Add("VA");
                    CB_DataObject.Items.Add("PF");
                }
            }
            else if (CB_LN.SelectedItem.ToString() == "MSQI")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("SeqA");
                    CB_DataObject.Items.Add("SeqV");
                }
            }
            else if (CB_LN.SelectedItem.ToString() == "XCBR")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("Loc");
                    CB_DataObject.Items.Add("OpCnt");
                    CB_DataObject.Items.Add("Pos");
                    CB_DataObject.Items.Add("BlkOpn");
                    CB_DataObject.Items.Add("BlkCls");
                }
            }
            else if (CB_LN.SelectedItem.ToString() == "XSWI")
            {
                tp.Text = TB_Prefix.Text + CB_LN.SelectedItem.ToString() + TB_Instance.Text;
                if (tabControl2.TabCount == 0)
                {
                    CB_DataObject.Items.Add("Loc");
                    CB_DataObject.Items.Add("OpCnt");
                    CB_DataObject.Items.Add("SwTyp");
                    CB_DataObject.Items.Add("Pos");
                    CB_DataObject.Items.Add("BlkOpn");
                    CB_DataObject.Items.Add("BlkCls");
                }
            }
            // The tab is added only after the TabCount == 0 tests above. Adding it earlier would
            // make the first node skip filling the object list.
            tabControl2.TabPages.Add(tp);
        }
        /// <summary>
        /// Removes every node tab and resets the shared state, unless a DataSet row still refers to
        /// an object of some node. The check is complete before anything is removed, so a refusal
        /// changes nothing.
        /// </summary>
        private void BTN_LNClear_Click(object sender, EventArgs e)
        {
            // The loop compares each DataSet row with every row of every node grid. The cost grows
            // as DataSet rows × tabs × grid rows.
            foreach (DataGridView dgv in DataSet)
            {
                foreach (DataGridViewRow dr in dgv.Rows)
                {
                    for (int i = 0; i < tabControl2.TabPages.Count; i++)
                    {
                        DataGridView LN_data = (DataGridView)tabControl2.TabPages[i].Controls[0];
                        for (int j = 0; j < LN_data.RowCount; j++)
                        {
                            // A match needs both the node key (Prefix + lnClass + lnInst equal to
                            // the tab text) and the DOName. An object with the same name under
                            // another node does not block the clear.
                            if (tabControl2.TabPages[i].Text == dr.Cells["Prefix"].Value.ToString() + dr.Cells["lnClass"].Value.ToString() + dr.Cells["lnInst"].Value.ToString()
                                && LN_data.Rows[j].Cells["DOName"].Value.ToString() == dr.Cells["doName"].Value.ToString())
                            {
                                MessageBox.Show("An object has been selected in the dataset. Please delete the dataset first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
            }
            // CB_DataObject is not emptied here. The next Add sees TabCount 0 and refills it.
            tabControl2.TabPages.Clear();
            // RepeatCmd is replaced rather than cleared entry by entry. Every [device, kind] list,
            // for devices 0–31 and kinds 0–3 (DO, DI, AO, AI as mapped in Delete), becomes empty,
            // so every address is free again.
            for (int i = 0; i < 32; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    RepeatCmd[i, j] = new List<UInt16>();
                }

            }
            // LN_table.Clear removes all rows but keeps the table's columns, so later NewRow calls
            // still work.
            LN_table.Clear();
        }
        /// <summary>
        /// Removes the selected node tab after the same DataSet reference check as Clear, limited
        /// to this node. It then frees the Modbus addresses mapped by the node's rows in RepeatCmd
        /// and removes the node's LN_table row and tab.
        /// </summary>
        private void BTN_LNDelete_Click(object sender, EventArgs e)
        {
            String Tabtext = "";
            int device_index = 0;
            int cmd_index = 0;
            //Tabcontrol中有標籤頁就執行刪除
            if (tabControl2.TabPages.Count > 0)
            {
                // The tab is captured before anything is removed, so the later Remove takes this
                // exact page even though the selection can change as pages go.
                TabPage delete_tab = tabControl2.SelectedTab;
                int delete_id = 0;
                Tabtext = tabControl2.SelectedTab.Text;

                // The loop does not stop at a match, so with duplicate keys the last matching
                // row's index is kept. delete_id starts at 0 when no row matches.
                foreach (DataRow LNdr in LN_table.Rows)
                {
                    if (LNdr["Prefix"].ToString() + LNdr["LN_Name"].ToString() + LNdr["Instance"].ToString() == Tabtext)
                    {
                        delete_id = LN_table.Rows.IndexOf(LNdr);
                    }
                }
                // The grid is taken as the first control of the tab, as BTN_LNAdd_Click placed it.
                DataGridView LN_data = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];

                // This check runs before any address is freed, so a refused delete leaves
                // RepeatCmd untouched.
                foreach (DataGridView dgv in DataSet)
                {
                    foreach (DataGridViewRow dr in dgv.Rows)
                    {
                        for (int i = 0; i < LN_data.RowCount; i++)
                        {
                            if (tabControl2.TabPages[tabControl2.SelectedIndex].Text == dr.Cells["Prefix"].Value.ToString() + dr.Cells["lnClass"].Value.ToString() + dr.Cells["lnInst"].Value.ToString()
                                && LN_data.Rows[i].Cells["DOName"].Value.ToString() == dr.Cells["doName"].Value.ToString())
                            {
                                MessageBox.Show("An object has been selected in the dataset. Please delete the dataset first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                //清除在收尋表格的寫入位置
                for (int i = 0; i < LN_data.RowCount; i++)
                {
                    // Rows with no mapping are skipped. A null cell is treated like an empty
                    // string, so unmapped rows hold no addresses to free.
                    if ((LN_data.Rows[i].Cells["MappingModbus"].Value ?? "").ToString() != "")
                    {
                        String Type = LN_data.Rows[i].Cells["DOUnit"].Value.ToString();
                        // MappingModbus is read as three '/'-separated parts: a device part whose
                        // text after the first '_' is a 1-based number, a kind part whose first
                        // two letters pick the command list, and a decimal register address. For
                        // example, "D_2/DI/15" gives device_index 1, cmd_index 1 and address 15.
                        String[] MappingModbus_split = LN_data.Rows[i].Cells["MappingModbus"].Value.ToString().Split('/');
                        // The device number is made 0-based to index RepeatCmd's first dimension,
                        // which Clear sizes to 32 devices.
                        device_index = int.Parse(MappingModbus_split[0].Split('_')[1]) - 1;
                        // A kind other than DO/DI/AO/AI leaves cmd_index at the value from the
                        // previous row, or 0 for the first row.
                        switch (MappingModbus_split[1].Substring(0, 2))
                        {
                            case "DO":
                                cmd_index = 0;
                                break;
                            case "DI":
                                cmd_index = 1;
                                break;
                            case "AO":
                                cmd_index = 2;
                                break;
                            case "AI":
                                cmd_index = 3;
                                break;
                        }
                        // The unit decides how many consecutive registers the mapping held. bit,
                        // Int16 and UInt16 take one, Int64 takes four, and any other unit takes
                        // two. Each must be freed so that later mappings can reuse them.
                        if (Type == "bit" || Type == "Int16" || Type == "UInt16")
                        {
                            UInt16 address = UInt16.Parse(MappingModbus_split[2]);
                            RepeatCmd[device_index, cmd_index].Remove(address);
                        }
                        else if (Type == "Int64")
                        {
                            // For example, an Int64 at address 100 frees 100, 101, 102 and 103.
                            // List.Remove drops only the first equal entry and does nothing if the
                            // address is absent.
                            UInt16 address = UInt16.Parse(MappingModbus_split[2]);
                            RepeatCmd[device_index, cmd_index].Remove(address);
                            RepeatCmd[device_index, cmd_index].Remove((UInt16)(address + 1));
                            RepeatCmd[device_index, cmd_index].Remove((UInt16)(address + 2));
                            RepeatCmd[device_index, cmd_index].Remove((UInt16)(address + 3));
                        }
                        else
                        {
                            // For example, a two-register unit at address 40 frees 40 and 41.
                            UInt16 address = UInt16.Parse(MappingModbus_split[2]);
                            RepeatCmd[device_index, cmd_index].Remove(address);
                            RepeatCmd[device_index, cmd_index].Remove((UInt16)(address + 1));
                        }
                    }
                }

                // The LN_table row goes first and the tab second. Both use values captured before
                // either removal, so the order between them does not affect which entries go.
                LN_table.Rows.RemoveAt(delete_id);
                tabControl2.TabPages.Remove(delete_tab);

                return;
            }
            MessageBox.Show("There are no tabs to delete.", "Warn", MessageBoxButtons.OK, MessageBoxIcon.Information);
           
        }

        /// <summary>
        /// Appends the attribute rows for the object chosen in CB_DataObject to the selected node's
        /// grid. The object gets a numbered name, and the row layout comes from the object's type.
        /// Each row's DOName cell Tag is set to the name it was created with.
        /// </summary>
        private void BTN_ObjectAdd_Click(object sender, EventArgs e)
        {
            // A tab must be selected. The grid is taken as its first control. With no node there is
            // nothing to add to.
            if (tabControl2.SelectedIndex < 0)
                return;
            DataGridView DO_grid = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];
            String find_object = "";
            String Object_type = "";
            int count = 1;
            int row = 0;

            //抓出目前節點中的這種物件的目前數量
            if(DO_grid.RowCount > 0)
            {
                // Finds the next free number for the chosen object. The scan runs through every
                // cell in row order, and count only rises when a cell contains the name with the
                // current count. For example, with rows named Hz1 and then Hz2, it matches Hz1
                // (count 2) and then Hz2 (count 3), so the new object is Hz3. Rows of one
                // multi-row object all share a name, so they raise count only once.
                foreach(DataGridViewRow gridRow in DO_grid.Rows)
                {
                    foreach(DataGridViewCell cell in gridRow.Cells)
                    {
                        // Contains is a substring test, so any cell text that includes, say, "Hz1"
                        // (such as "Hz12") also counts as a match.
                        find_object = CB_DataObject.Text + count.ToString();
                        if (cell.Value != null && cell.Value.ToString().Contains(find_object))
                            count++;
                    }
                }
            }
            //找出物件名稱所對應的類型
            Object_type = Get_ObjectType(CB_DataObject.Text);
            //依類型新增到dgv中
            if (Object_type == "WYE")
            {
                // The first row of the group keeps DOName editable. The following rows are made
                // read-only and shaded grey, so each group shows a single editable name. Rows.Add
                // copies the array values into new cells, so reusing Row_data for the next row
                // with a new sub value leaves the earlier rows unchanged.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "phsA.mag" };
                row = DO_grid.Rows.Add(Row_data);
                Row_data[2] = "phsB.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsC.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "neut.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "net.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "res.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;

                Row_data[2] = "phsA.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsB.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsC.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "neut.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "net.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "res.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;

                // These twelve lines cover the twelve rows just added, counted back from the end,
                // since they are the last rows of the grid.
                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 3].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 3].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 4].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 4].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 5].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 5].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 7].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 7].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 8].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 8].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 9].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 9].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 10].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 10].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 11].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 11].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 12].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 12].Cells["DOName"].Value;
            }
            else if (Object_type == "DEL")
            {
                // This type gets six rows: magnitude then angle for the three phase-to-phase
                // pairs. The naming and read-only pattern is the same as in the branch above.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "phsAB.mag" };
                row = DO_grid.Rows.Add(Row_data);
                Row_data[2] = "phsBC.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsCA.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsAB.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsBC.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "phsCA.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 3].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 3].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 4].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 4].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 5].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 5].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Value;

            }
            else if (Object_type == "SEQ")
            {
                // This type gets seven rows: seqT first, then the three c-components' magnitudes
                // and angles.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "seqT" };
                row = DO_grid.Rows.Add(Row_data);
                Row_data[2] = "c1.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "c2.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "c3.mag";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "c1.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "c2.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                Row_data[2] = "c3.ang";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 3].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 3].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 4].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 4].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 5].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 5].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Value;
                // All seven rows share one DOName, so this row's Tag receives the same name
                // whichever of these rows it is copied from.
                DO_grid.Rows[DO_grid.RowCount - 7].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 6].Cells["DOName"].Value;
            }

            else if (Object_type == "BCR")
            {
                // This type gets two rows, actVal and pulsQty, under one name.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "actVal" };
                row = DO_grid.Rows.Add(Row_data);
                Row_data[2] = "pulsQty";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
                // The two rows share a name, so both Tags hold it.
                DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
            }
            else if (Object_type == "APC")
            {
                // A single mxVal row. Because it is the group's only row, its name stays editable.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "mxVal" };
                row = DO_grid.Rows.Add(Row_data);

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;

            }
            else if(Object_type == "SPS" || Object_type == "INS" || Object_type == "SPC" || Object_type == "INC" || Object_type == "ENS")
            {
                // These five types share one layout: a single editable stVal row.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "stVal" };
                row = DO_grid.Rows.Add(Row_data);

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
            }
            else if(Object_type == "DPC")
            {
                // This type gets two rows: stVal, which is editable, then ctlVal, which is
                // read-only and shaded.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "stVal" };
                row = DO_grid.Rows.Add(Row_data);
                Row_data[2] = "ctlVal";
                row = DO_grid.Rows.Add(Row_data);
                DO_grid.Rows[row].Cells[1].ReadOnly = true;
                DO_grid.Rows[row].Cells[1].Style.BackColor = Color.LightGray;

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
                DO_grid.Rows[DO_grid.RowCount - 2].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
            }
            else
            {
                // Any type not matched above, including an empty result from Get_ObjectType, gets
                // a single "mag" row.
                String[] Row_data = { CB_DataObject.Text, CB_DataObject.Text + count.ToString(), "mag" };
                row = DO_grid.Rows.Add(Row_data);

                DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Tag = DO_grid.Rows[DO_grid.RowCount - 1].Cells["DOName"].Value;
            }
        }

    }
}

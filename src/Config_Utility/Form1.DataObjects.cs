/*
 * Builds the gateway configuration from the object grids and edits those grids. On finish it
 * writes an ICD file and a TOML file from the server fields, the logical-node rows, the dataset
 * and report tables and the Modbus slave list. Each logical-node tab in tabControl2 holds a
 * DataGridView at Controls[0], and one data object may span several consecutive rows. Deleting or
 * clearing objects first checks that no DataSet grid refers to them, then returns their Modbus
 * addresses to RepeatCmd, indexed by device and data type, before removing the rows. The mapping
 * dialogs take RepeatCmd in and hand back an updated copy, and DOName edits are spread to every
 * row sharing the old name kept in the cell Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tomlet;
using Tomlet.Models;
using Config_Utility.Page;
using Tomlet.Exceptions;
using Renci.SshNet;
using static Config_Utility.DBMaker;

namespace Config_Utility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes Gateway_Configuration/Gateway.icd (CreateICD) and
        /// Gateway_Configuration/GatewayConfig.toml in the layout ParseTomlFile reads.
        /// </summary>
        private void BTN_Finish_Click(object sender, EventArgs e)
        {
            // CreateICD's Save throws when the folder is missing.
            System.IO.Directory.CreateDirectory("Gateway_Configuration");
            // The ICD is written before the TOML is built, so an exception from CreateICD leaves
            // no new TOML file.
            CreateICD();

            TomlDocument document = TomlDocument.CreateEmpty();
            // The server table takes the gateway address, port, IED name and the logical-device
            // text box.
            document.PutValue("IEC61850_server", ServerTable(Gateway_IP, Gateway_Port, IEDname, TB_LD.Text));

            TomlArray logicNodes = new TomlArray();
            // Each LN_table row is paired with the tab page at the same index, so tabControl2 must
            // have at least as many pages as LN_table has rows.
            for (int i = 0; i < LN_table.Rows.Count; i++)
            {
                logicNodes.Add(LogicNodeTable(LN_table.Rows[i], (DataGridView)tabControl2.TabPages[i].Controls[0]));
            }
            document.PutValue("IEC61850_LogicNode", logicNodes);

            TomlArray dataSets = new TomlArray();
            // All dataset grids and the report table go into one table, so this array always holds
            // exactly one element.
            dataSets.Add(DataSetTable(DataSet, Report_Table));
            document.PutValue("IEC61850_DataSet", dataSets);

            TomlArray connections = new TomlArray();
            // One connection per Modbus slave, named by the tabControl1 page at the same index, so
            // that control needs as many pages as MB_Slave has entries.
            for (int i = 0; i < MB_Slave.Count; i++)
            {
                connections.Add(ConnectionTable(tabControl1.TabPages[i].Text, MB_Slave[i]));
            }
            document.PutValue("IEC61850_server_connection", connections);

            // WriteAllText replaces any existing file, and the relative path resolves against the
            // current working directory.
            System.IO.File.WriteAllText("Gateway_Configuration/GatewayConfig.toml", document.SerializedValue);
        }

        /// <summary>
        /// Removes the selected data object from the current logical-node grid. It moves from the
        /// selected row back to the first row of the object's group, refuses if a dataset uses the
        /// object, frees the addresses of the mapped rows in RepeatCmd, then removes the whole
        /// group.
        /// </summary>
        private void BTN_ObjectDelete_Click(object sender, EventArgs e)
        {
            // Second index of RepeatCmd: DO is 0, DI is 1, AO is 2 and AI is 3.
            int DataType_Value = 0;
            // Filled from the selected row's DOType and also used by the removal step after the
            // freeing loop.
            string classType = "";

            if (tabControl2.TabPages.Count <= 0)
            {
                MessageBox.Show("There are no object to delete.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                DataGridView tb = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];

                if (tb.Rows.Count <= 0)
                {
                    MessageBox.Show("There are no object to delete.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // When several rows are selected, only the first selected row is handled.
                    if (tb.SelectedRows.Count > 0)
                    {
                        DataGridViewRow selectedRow = tb.SelectedRows[0];
                        int rowIndex = tb.SelectedRows[0].Index;

                        #region Get selected row table index
                        // Each sub name has a fixed offset inside its group, and subtracting it
                        // gives the group's first row. For example, a selected row 17 whose sub is
                        // phsC.mag (offset 2) gives rowIndex 15. A sub not listed counts as offset
                        // 0.
                        if (selectedRow.Cells["sub"].Value.ToString() == "phsB.mag" || selectedRow.Cells["sub"].Value.ToString() == "pulsQty" || selectedRow.Cells["sub"].Value.ToString() == "ctlVal" || selectedRow.Cells["sub"].Value.ToString() == "phsBC.mag" || selectedRow.Cells["sub"].Value.ToString() == "c1.mag")
                        {
                            rowIndex = rowIndex - 1;
                        }

                        else if (selectedRow.Cells["sub"].Value.ToString() == "phsC.mag" || selectedRow.Cells["sub"].Value.ToString() == "phsCA.mag" || selectedRow.Cells["sub"].Value.ToString() == "c2.mag")
                        {
                            rowIndex = rowIndex - 2;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "neut.mag" || selectedRow.Cells["sub"].Value.ToString() == "phsAB.ang" || selectedRow.Cells["sub"].Value.ToString() == "c3.mag")
                        {
                            rowIndex = rowIndex - 3;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "net.mag" || selectedRow.Cells["sub"].Value.ToString() == "phsBC.ang" || selectedRow.Cells["sub"].Value.ToString() == "c1.ang")
                        {
                            rowIndex = rowIndex - 4;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "res.mag" || selectedRow.Cells["sub"].Value.ToString() == "phsCA.ang" || selectedRow.Cells["sub"].Value.ToString() == "c2.ang")
                        {
                            rowIndex = rowIndex - 5;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "phsA.ang" || selectedRow.Cells["sub"].Value.ToString() == "c3.ang")
                        {
                            rowIndex = rowIndex - 6;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "phsB.ang")
                        {
                            rowIndex = rowIndex - 7;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "phsC.ang")
                        {
                            rowIndex = rowIndex - 8;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "neut.ang")
                        {
                            rowIndex = rowIndex - 9;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "net.ang")
                        {
                            rowIndex = rowIndex - 10;
                        }
                        else if (selectedRow.Cells["sub"].Value.ToString() == "res.ang")
                        {
                            rowIndex = rowIndex - 11;
                        }
                        #endregion

                        #region   //Existing selected rows in DataSet Panel
                        // A dataset row refers to this object when its Prefix, lnClass and lnInst
                        // joined equal the tab title and its doName equals the DOName. In that
                        // case the method returns before any address is freed or any row is
                        // removed.
                        foreach (DataGridView tbDataset in DataSet)
                        {

                            foreach (DataGridViewRow element in tbDataset.Rows)
                            {
                                string pLN = element.Cells["Prefix"].Value.ToString();
                                string lnC = element.Cells["lnClass"].Value.ToString();
                                string lnT = element.Cells["lnInst"].Value.ToString();

                                // For example, an empty Prefix, lnClass MMXU and lnInst 1 match a
                                // tab titled MMXU1.
                                if (tabControl2.TabPages[tabControl2.SelectedIndex].Text == pLN + lnC + lnT
                                    && selectedRow.Cells["DOName"].Value.ToString() == element.Cells["doName"].Value.ToString())
                                {
                                    MessageBox.Show("The selected object has been selected in the dataset, please delete the dataset first", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                        #endregion  

                        // The rows of one object share its DOName, so any mapped row of the group
                        // counts, not only the selected one.
                        if (tb.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["DOName"].Value.ToString() == selectedRow.Cells["DOName"].Value.ToString() && r.Cells["MappingModbus"].Value != null))
                        {
                            #region RepeatCmd recycle
                            // Number of rows in the object's group: 12 for WYE, 7 for SEQ, 6 for
                            // DEL, 2 for DPC and BCR, and 1 for anything else.
                            int groupRows = 1;

                            classType = Get_ObjectType(selectedRow.Cells["DOType"].Value.ToString());

                            if (classType == "WYE")
                            {
                                groupRows = 12;
                            }
                            if (classType == "SEQ")
                            {
                                groupRows = 7;
                            }
                            if (classType == "DEL")
                            {
                                groupRows = 6;
                            }
                            if (classType == "DPC" || classType == "BCR")
                            {
                                groupRows = 2;
                            }


                            // Walks the group forward from its first row. Only rows with a unit
                            // are freed, so MappingModbus must be set whenever DOUnit is, as both
                            // mapping handlers write them together.
                            while (groupRows > 0)
                            {
                                if ((tb.Rows[rowIndex].Cells["DOUnit"].Value ?? "").ToString() != "")
                                {
                                    string strUnit = tb.Rows[rowIndex].Cells["DOUnit"].Value.ToString();  //DO、DI、AO、AI
                                    // The mapping has three parts split by '/': a part with a
                                    // 1-based device number after '_', a part starting with the
                                    // two-letter data type, and the start address. A first part
                                    // ending in _3 with an AI type gives RepeatCmd[2, 3].
                                    string[] strAddress = tb.Rows[rowIndex].Cells["MappingModbus"].Value.ToString().Split('/');

                                    int dID = (int.Parse(strAddress[0].Split('_')[1]) - 1);         //Devise ID(net number)
                                    switch (strAddress[1].Substring(0, 2))                          //DataType
                                    {
                                        case "DO":
                                            DataType_Value = 0;
                                            break;
                                        case "DI":
                                            DataType_Value = 1;
                                            break;
                                        case "AO":
                                            DataType_Value = 2;
                                            break;
                                        case "AI":
                                            DataType_Value = 3;
                                            break;
                                    }

                                    // Register count by unit: bit, Int16 and UInt16 use one
                                    // address, Int64 uses four in a row, and any other unit uses
                                    // two. An Int64 at address 100 frees 100 to 103.
                                    if (strUnit == "bit" || strUnit == "Int16" || strUnit == "UInt16")
                                    {
                                        UInt16 AddressVal = UInt16.Parse(strAddress[2]);
                                        this.RepeatCmd[dID, DataType_Value].Remove(AddressVal);
                                    }
                                    else if (strUnit == "Int64")
                                    {
                                        UInt16 AddressVal = UInt16.Parse(strAddress[2]);
                                        this.RepeatCmd[dID, DataType_Value].Remove(AddressVal);
                                        this.RepeatCmd[dID, DataType_Value].Remove((UInt16)(AddressVal + 1));
                                        this.RepeatCmd[dID, DataType_Value].Remove((UInt16)(AddressVal + 2));
                                        this.RepeatCmd[dID, DataType_Value].Remove((UInt16)(AddressVal + 3));
                                    }
                                    else
                                    {
                                        UInt16 AddressVal = UInt16.Parse(strAddress[2]);
                                        this.RepeatCmd[dID, DataType_Value].Remove(AddressVal);
                                        this.RepeatCmd[dID, DataType_Value].Remove((UInt16)(AddressVal + 1));
                                    }
                                }
                                // After the loop rowIndex is one past the group's last row, which
                                // the removal step undoes by subtracting the group size.
                                groupRows--;
                                rowIndex++;
                            }
                            #endregion
                        }
                        else
                        {
                            #region RepeatCmd recycle
                            int groupRows = 1;

                            classType = Get_ObjectType(selectedRow.Cells["DOType"].Value.ToString());

                            if (classType == "WYE")
                            {
                                groupRows = 12;
                            }
                            if (classType == "DEL")
                            {
                                groupRows = 6;
                            }
                            if (classType == "SEQ")
                            {
                                groupRows = 7;
                            }
                            if (classType == "DPC" || classType == "BCR")
                            {
                                groupRows = 2;
                            }

                            // When no row of the group has a mapping, nothing is freed. rowIndex is
                            // still moved to the group end, so the removal block can subtract the
                            // same count in both branches.
                            while (groupRows > 0)
                            {
                                groupRows--;
                                rowIndex++;
                            }
                            #endregion
                        }
                        // rowIndex goes back to the group's first row. The same index is removed
                        // repeatedly because the rows below move up after each removal. For a WYE
                        // group starting at 15, rowIndex is 27 after the loop and 15 again here,
                        // and rows 15 to 26 go.
                        if (classType == "WYE")
                        {
                            rowIndex = rowIndex - 12;
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                        }
                        else if (classType == "DEL")
                        {
                            rowIndex = rowIndex - 6;
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                        }
                        else if (classType == "SEQ")
                        {
                            rowIndex = rowIndex - 7;
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                        }
                        else if (classType == "DPC" || classType == "BCR")
                        {
                            rowIndex = rowIndex - 2;
                            tb.Rows.RemoveAt(rowIndex);
                            tb.Rows.RemoveAt(rowIndex);
                        }
                        else
                        {
                            // A single-row object is removed by reference, so the index arithmetic
                            // is not used here.
                            tb.Rows.Remove(selectedRow);
                        }
                        return;
                    }
                    else
                    {
                        // Reached when the grid has rows but none is selected.
                        MessageBox.Show("Please select Data");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every object from the current logical-node grid, but only after checking that no
        /// dataset row refers to any of them. The first match stops the method before anything is
        /// removed or freed.
        /// </summary>
        private void BTN_ObjectClear_Click(object sender, EventArgs e)
        {
            if (tabControl2.TabPages.Count <= 0)
            {
                MessageBox.Show("There are no object to delete.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                DataGridView tb = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];

                #region   //Existing selected rows in DataSet Panel
                foreach (DataGridView tbDataset in DataSet)
                {

                    foreach (DataGridViewRow element in tbDataset.Rows)
                    {
                        // Every pair of a dataset row and a grid row is compared, using the same
                        // tab-title and DOName test as a single delete.
                        for (int j = 0; j < tb.RowCount; j++)
                        {
                            string pLN = element.Cells["Prefix"].Value.ToString();
                            string lnC = element.Cells["lnClass"].Value.ToString();
                            string lnT = element.Cells["lnInst"].Value.ToString();

                            if (tabControl2.TabPages[tabControl2.SelectedIndex].Text == pLN + lnC + lnT
                                && tb.Rows[j].Cells["DOName"].Value.ToString() == element.Cells["doName"].Value.ToString())
                            {
                                MessageBox.Show("An object has been selected in the dataset. Please delete the dataset first.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                #endregion 

                #region RepeatCmd recycle
                // Each object is deleted as Delete does it, so only the addresses this node holds
                // are freed and those of other nodes stay in use.
                while (tb.Rows.Count > 0)
                {
                    // Row 0 is always the first row of a remaining group because Delete removes
                    // whole groups. Selecting it alone makes Delete act on that group, and the
                    // loop ends when the grid is empty.
                    tb.ClearSelection();
                    tb.Rows[0].Selected = true;
                    BTN_ObjectDelete_Click(sender, e);
                }
                #endregion

            }
        }

        /// <summary>
        /// Fills the data-object list with the names allowed for the logical-node class found in
        /// the selected tab title.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl2.TabPages.Count > 0)
            {
                CB_DataObject.Items.Clear();
                // The test is Contains, so prefix and instance digits in the title do not matter.
                // The classes are tried in this order, and the first match wins.
                if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("CSWI"))
                {
                    CB_DataObject.Items.Add("Pos");
                }
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("GGIO"))
                {
                    CB_DataObject.Items.Add("Ind");
                    CB_DataObject.Items.Add("IntIn");
                    CB_DataObject.Items.Add("AnIn");
                    CB_DataObject.Items.Add("AnOut");
                    CB_DataObject.Items.Add("SPCSO");
                    CB_DataObject.Items.Add("DPCSO");
                    CB_DataObject.Items.Add("ISCSO");
                }
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("GAPC"))
                {
                    CB_DataObject.Items.Add("SPCSO");
                }
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("MHAI"))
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
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("MMTR"))
                {
                    CB_DataObject.Items.Add("TotVAh");
                    CB_DataObject.Items.Add("TotWh");
                    CB_DataObject.Items.Add("TotVArh");
                    CB_DataObject.Items.Add("SupWh");
                    CB_DataObject.Items.Add("SupVArh");
                    CB_DataObject.Items.Add("DmdWh");
                    CB_DataObject.Items.Add("DmdVArh");
                }
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("MMXU"))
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
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("MSQI"))
                {
                    CB_DataObject.Items.Add("SeqA");
                    CB_DataObject.Items.Add("SeqV");
                }
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("XCBR"))
                {
                    // A tab whose title contains XCBR gets these five entries.
                    CB_DataObject.Items.Add("Loc");
                    CB_DataObject.Items.Add("OpCnt");
                    CB_DataObject.Items.Add("Pos");
                    CB_DataObject.Items.Add("BlkOpn");
                    CB_DataObject.Items.Add("BlkCls");
                }
                else if (tabControl2.TabPages[tabControl2.SelectedIndex].Text.Contains("XSWI"))
                {
                    CB_DataObject.Items.Add("Loc");
                    CB_DataObject.Items.Add("OpCnt");
                    CB_DataObject.Items.Add("SwTyp");
                    CB_DataObject.Items.Add("Pos");
                    CB_DataObject.Items.Add("BlkOpn");
                    CB_DataObject.Items.Add("BlkCls");
                }
            }
            // The first entry is preselected after every refill.
            CB_DataObject.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the dataset editor as a modal dialog, handing it the logical-node tabs, LN_table,
        /// the DataSet grids and Report_Table.
        /// </summary>
        private void BTN_Dataset_Click(object sender, EventArgs e)
        {
            DataSet_Form dataset_Form = new DataSet_Form(tabControl2, LN_table, DataSet, Report_Table);
            dataset_Form.ShowDialog();
        }
        /// <summary>
        /// Builds the same dataset editor without showing it and keeps it in _DataSetForm.
        /// </summary>
        public void BTN_DataSet_Click_Without_ShowDialog()
        {
            _DataSetForm = new DataSet_Form(tabControl2, LN_table, DataSet, Report_Table);
        }
        /// <summary>
        /// Collects the names of the dataset grids for the report editor.
        /// </summary>
        private void BTN_Report_Click(object sender, EventArgs e)
        {
            List<string> DataSetlist = new List<string>();
            foreach (DataGridView tbDataset in DataSet)
            {
                DataSetlist.Add(tbDataset.Name);
            }

            // Report_Table is passed by ref, so the dialog's constructor can replace the field
            // itself, not only change its contents.
            _ReportForm = new Report_Form(DataSetlist, ref Report_Table);
            _ReportForm.ShowDialog();
        }
        /// <summary>
        /// Builds the report editor the same way but only stores it in _ReportForm without showing
        /// it.
        /// </summary>
        public void BTN_Report_Click_Without_ShowDialog()
        {
            List<string> DataSetlist = new List<string>();
            foreach (DataGridView tbDataset in DataSet)
            {
                DataSetlist.Add(tbDataset.Name);
            }

            _ReportForm = new Report_Form(DataSetlist, ref Report_Table);
        }

        /// <summary>
        /// Allows only digits and backspace (char 8) in the instance box. Any other key is marked
        /// handled, so it is not entered.
        /// </summary>
        private void TB_Instance_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8)
                return;

            if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the Modbus mapping dialog when a MappingModbus cell is clicked. The dialog gets
        /// the slave list, DOType, the current RepeatCmd, the existing mapping and the sub name.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is taken from the selected tab, not from sender.
            DataGridView Object_table = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];

            string doType = "";
            string preAdd = "";
            string sub = "";

            // A header click comes with RowIndex -1 and has no row to map.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == Object_table.Columns["MappingModbus"].Index)
            {
                doType = Object_table.Rows[e.RowIndex].Cells["DOType"].Value.ToString();
                sub = Object_table.Rows[e.RowIndex].Cells["sub"].Value.ToString();
                // An unmapped cell passes an empty previous mapping.
                if (Object_table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    preAdd = Object_table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }

                using (MappingForm addElementWindow = new MappingForm(this.MB_Slave, doType, RepeatCmd, preAdd, sub))
                {
                    if (addElementWindow.ShowDialog() == DialogResult.OK)
                    {
                        Object_table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = addElementWindow.SelectedValue;
                        // The unit goes into the column to the right of MappingModbus, so DOUnit
                        // must directly follow it in the column order.
                        Object_table.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = addElementWindow.SelectedUnit;
                        // The address table is replaced only on OK. On cancel RepeatCmd stays as
                        // it was.
                        this.RepeatCmd = addElementWindow.ReCmd;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Opens the clock-setting dialog modally. A form shown with ShowDialog is not disposed on
        /// close, so it is disposed here.
        /// </summary>
        private void setTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTime setTime = new SetTime();
            setTime.ShowDialog();
            setTime.Dispose();
        }

        /// <summary>
        /// Runs the mapping dialog for each row of the current grid in turn. Cancelling a dialog
        /// skips that row.
        /// </summary>
        private void BTN_AutoMapping_Click(object sender, EventArgs e)
        {
            DataGridView Object_table = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];

            string doType = "";
            string preAdd = "";
            string sub = "";

            for (int i = 0; i < Object_table.RowCount; i++)
            {
                doType = Object_table.Rows[i].Cells["DOType"].Value.ToString();
                sub = Object_table.Rows[i].Cells["sub"].Value.ToString();
                // Each row hands the dialog only its own mapping, which the dialog frees.
                preAdd = "";
                if (Object_table.Rows[i].Cells["MappingModbus"].Value != null)
                {
                    preAdd = Object_table.Rows[i].Cells["MappingModbus"].Value.ToString();
                }

                // RepeatCmd is reassigned after each OK, so the next row's dialog sees the
                // addresses just taken.
                using (MappingForm addElementWindow = new MappingForm(this.MB_Slave, doType, RepeatCmd, preAdd, sub))
                {
                    if (addElementWindow.ShowDialog() == DialogResult.OK)
                    {
                        Object_table.Rows[i].Cells["MappingModbus"].Value = addElementWindow.SelectedValue;
                        Object_table.Rows[i].Cells["DOUnit"].Value = addElementWindow.SelectedUnit;
                        this.RepeatCmd = addElementWindow.ReCmd;
                    }
                }
                // Processes pending messages so the grid can repaint between dialogs.
                Application.DoEvents();

            }
        }

        /// <summary>
        /// Runs the add-object handler 100 times in a row, using the same sender and event
        /// arguments.
        /// </summary>
        private void BTN_Add100_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 100; i++)
            {
                BTN_ObjectAdd_Click(sender, e);
            }
        }
        /// <summary>
        /// Keeps DOName consistent when a name is edited. Tag holds the last accepted name shared
        /// by all rows of a group. A new name is checked for duplicates and then written to every
        /// row carrying the old name.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView table= (DataGridView)sender;

            if (e.ColumnIndex == table.Columns["DOName"].Index)
            {
                var tag = table.Rows[e.RowIndex].Cells["DOName"].Tag?.ToString();
                var val = table.Rows[e.RowIndex].Cells["DOName"].Value?.ToString();

                // An emptied name is neither checked for duplicates nor passed on to the other
                // rows. Neither is a row whose Tag is not set yet: it is still being added, and
                // the grid raises this event for the values of a row being added.
                if (string.IsNullOrEmpty(val) || tag == null) return;

                // Uniqueness is checked only when the edited cell is editable, and only against
                // other editable cells, so the read-only rows of the same group never count as
                // duplicates.
                if (!table.Rows[e.RowIndex].Cells["DOName"].ReadOnly)
                {
                    foreach (DataGridViewRow row in table.Rows)
                    {
                        if (row.Index == e.RowIndex) continue;
                        if (row.Cells["DOName"].ReadOnly) continue;

                        var v = row.Cells["DOName"].Value?.ToString();
                        // The comparison ignores case, so Ind1 and IND1 conflict.
                        if (v != null && v.Equals(val, StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show($"The name \"{val}\" already existing，Please enter a different name.",
                                            "Duplicate Names", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // On a conflict the previous accepted name is put back from Tag.
                            table.Rows[e.RowIndex].Cells["DOName"].Value = tag;
                            return;
                        }
                    }
                }

                // Every row whose Tag equals the old name is renamed and re-tagged, so the whole
                // group moves to the new name. Each row's Tag must be set here for the comparison.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    if (table.Rows[i].Cells["DOName"].Tag.ToString() == tag)
                    {
                        table.Rows[i].Cells["DOName"].Value = val;
                        table.Rows[i].Cells["DOName"].Tag = table.Rows[i].Cells["DOName"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

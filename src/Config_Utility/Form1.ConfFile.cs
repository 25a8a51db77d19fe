/*
 * Loads and saves the gateway configuration as an XML .conf file, and opens two tool windows from
 * the menu. Opening a file resets the form, then reads the Network, Modbus_Slave, LN, DataSet and
 * Report sections in that order. It fills the text boxes, one Modbus_Page per slave, the
 * logical-node grids, a list of data set grids and Report_Table. It also rebuilds the CmdCount and
 * RepeatCmd address lists of polled and mapped registers. Saving walks the same controls and
 * tables and writes those sections with the element and attribute names the loader reads. Slave
 * tabs in tabControl1 and LN tabs in tabControl2 are matched to slaves and LN rows by position.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml;
using Config_Utility.Page;
using Tomlet;
using IEC61850_Utility;
using System.Linq;

namespace Config_Utility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Turns the trailing "New" tab of tabControl1 into a Modbus slave page and appends a fresh
        /// "New" tab, which keeps the placeholder last. The page is also added to MB_Slave, so list
        /// index k and tab index k refer to the same slave as long as pages are only added here.
        /// </summary>
        private void AddNewPage()
        {
            Modbus_Page myTabUserControl = new Modbus_Page(tabControl1, MB_Slave, tabControl2);
            myTabUserControl.Name = "MBSlave_" + tabControl1.TabPages.Count;
            myTabUserControl.Dock = DockStyle.Fill;

            MB_Slave.Add(myTabUserControl);

            // Count - 1 addresses the "New" tab here, because the fresh placeholder is appended
            // only at the end. The name and text both use the count before that append. After a
            // reset that leaves only "New", the count is 1, so the first page becomes MBSlave_1,
            // then MBSlave_2, and so on.
            tabControl1.TabPages[tabControl1.TabPages.Count - 1].Controls.Add(myTabUserControl);
            tabControl1.TabPages[tabControl1.TabPages.Count - 1].Text = "MBSlave_" + tabControl1.TabPages.Count;
            tabControl1.TabPages[tabControl1.TabPages.Count - 1].BackColor = System.Drawing.Color.White;

            tabControl1.TabPages.Add(new TabPage("New"));
        }

        /// <summary>
        /// Replaces the whole configuration with the contents of a chosen .conf file. The form is
        /// reset before parsing, and nothing here catches exceptions. So a malformed number or a
        /// missing required section leaves the form holding only what was read up to that point.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "config files (*.conf)|*.conf";
            openFileDialog1.InitialDirectory = Environment.CurrentDirectory;
            string filename = "";

            // Scratch buffer for the gateway address octets. Parsing each octet into a byte
            // rejects values above 255 with an OverflowException.
            byte[] addr = new byte[4];

            // Cancelling the dialog returns before anything is reset, so the current configuration
            // is kept.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.FileName != null)
                {
                    filename = openFileDialog1.FileName;
                }
            }
            else
            {
                return;
            }

            // The reset removes every tab, clears the slave list and recreates the lone "New"
            // placeholder, so AddNewPage can build the first slave page. The file's first slave is
            // then loaded into that page.
            tabControl1.TabPages.Clear();
            MB_Slave.Clear();
            tabControl1.TabPages.Add(new TabPage("New"));

            AddNewPage();

            // The gateway address and port start empty and zero. A file whose Network section
            // lacks a valid IP or Port leaves them that way rather than keeping the previous
            // file's values.
            Gateway_IP = "";
            Gateway_Port = 0;
            // The gateway fields, buttons and panels are enabled so the loaded configuration can
            // be edited at once.
            TB_IP1.Enabled = true;
            TB_IP2.Enabled = true;
            TB_IP3.Enabled = true;
            TB_IP4.Enabled = true;
            TB_Port.Enabled = true;
            TB_GatewayName.Enabled = true;
            TB_LD.Enabled = true;

            BTN_Apply.Enabled = true;
            BTN_Cancel.Enabled = true;
            BTN_Finish.Enabled = true;

            panel1.Enabled = true;
            panel2.Enabled = true;

            Report_Table.Clear();

            DataSet.Clear();

            // The object and LN clear-button handlers are called directly, so the same clearing as
            // pressing those buttons runs before LN rows are added back.
            BTN_ObjectClear_Click(this, EventArgs.Empty);
            BTN_LNClear_Click(this, EventArgs.Empty);

            // Gives each of 32 devices and 4 register classes a new empty list. The LN section
            // below adds mapped addresses to these lists, so a device number above 32 in a mapping
            // falls outside the array.
            for (int k = 0; k < 32; k++)
            {
                for (int j = 0; j < 4; j++)
                {
                    RepeatCmd[k, j] = new List<UInt16>();
                }
            }
            // Load parses the whole file. An ill-formed document throws XmlException after the
            // form has already been reset.
            XmlDocument xml = new XmlDocument();
            xml.Load(filename);

            XmlNode xn;
            // Network, Modbus_Slave, LN and Report are fetched with no null check, so each must
            // exist under the Gateway root. Only DataSet is optional.
            xn = xml.SelectSingleNode("Gateway/Network");
            //// Network
            foreach (XmlNode xn1 in xn.ChildNodes)
            {
                if (xn1.Name == "IP")
                {
                    // Only an address with exactly four dot-separated parts is taken. Anything
                    // else leaves the boxes unchanged and Gateway_IP empty.
                    string[] ip = xn1.InnerText.Split('.');
                    if (ip.Length == 4)
                    {
                        TB_IP1.Text = ip[0];
                        TB_IP2.Text = ip[1];
                        TB_IP3.Text = ip[2];
                        TB_IP4.Text = ip[3];

                        addr[0] = Byte.Parse(TB_IP1.Text);
                        addr[1] = Byte.Parse(TB_IP2.Text);
                        addr[2] = Byte.Parse(TB_IP3.Text);
                        addr[3] = Byte.Parse(TB_IP4.Text);
                        Gateway_IP = string.Format("{0}.{1}.{2}.{3}", addr[0], addr[1], addr[2], addr[3]);
                    }
                }
                else if (xn1.Name == "Port")
                {
                    TB_Port.Text = xn1.InnerText;
                    // Parsed as UInt16, so the port text must be a whole number from 0 to 65535 or
                    // the parse throws.
                    Gateway_Port = UInt16.Parse(TB_Port.Text);
                }
                else if (xn1.Name == "IEDName")
                {
                    TB_GatewayName.Text = xn1.InnerText;
                    // IEDname keeps the gateway name alongside the text box.
                    IEDname = xn1.InnerText;
                }
            }

            ///Modbus slave
            UInt16 i, m = 0;
            // Children of Modbus_Slave are taken by position, not by name: the m-th child fills
            // slave page m whatever its element is called.
            xn = xml.SelectSingleNode("Gateway/Modbus_Slave");
            for (m = 0; m < xn.ChildNodes.Count; m++)   //Modbus tag slave no.
            {
                XmlNode xn1 = xn.ChildNodes[m];
                string tempID = "";
                string[] tempIP = new string[4];
                string tempPort = "";


                // The counters in row m of count are zeroed before this slave's commands are read.
                count[m, 0] = 0;
                count[m, 1] = 0;
                count[m, 2] = 0;
                count[m, 3] = 0;
                UInt16 cmd_start_addr = 0, cmd_function, cmd_length = 0;

                // The reset left one slave page, so the first child reuses it and each further
                // child adds a page. This keeps MB_Slave.Count at m + 1.
                if (m + 1 > MB_Slave.Count)
                {
                    AddNewPage();
                }

                // Table is indexed by the selected tab, which is m here, so slave m's table is the
                // one cleared.
                tabControl1.SelectedIndex = m;
                Table[tabControl1.SelectedIndex].Clear();

                // The slave's network settings are gathered into locals and applied once after all
                // children are read. So IP, Port and Node_ID can appear in any order.
                foreach (XmlNode xn2 in xn1.ChildNodes)
                {
                    if (xn2.Name == "IP")
                    {
                        string[] ip = xn2.InnerText.Split('.');
                        // An IP without four parts is ignored, leaving tempIP as four null
                        // entries.
                        if (ip.Length == 4)
                        {
                            tempIP = ip;
                        }
                    }
                    else if (xn2.Name == "Port")
                    {
                        tempPort = xn2.InnerText;
                    }
                    else if (xn2.Name == "Node_ID")
                    {
                        tempID = xn2.InnerText;
                    }
                    else if (xn2.Name == "Clear0")
                    {
                        // Only the exact text True checks the box. Any other text, including
                        // lower-case true, unchecks it. A missing Clear0 element leaves the page's
                        // own default.
                        if(xn2.InnerText=="True")
                        {
                            MB_Slave[m].CBK_to0.Checked = true;
                        }
                        else
                        {
                            MB_Slave[m].CBK_to0.Checked = false;
                        }
                    }
                    else if (xn2.Name == "Command")
                    {
                        // A Command element must carry Function, StartAddr, Length, PollTime, Unit
                        // and Format. If one is missing, the attribute indexer returns null and
                        // the .Value access throws.
                        DataRow dr_Temp = MB_Slave[m].Modbus_Cmd_table.NewRow();
                        dr_Temp["Function"] = xn2.Attributes["Function"].Value;
                        dr_Temp["Start Address"] = xn2.Attributes["StartAddr"].Value;
                        dr_Temp["Length"] = xn2.Attributes["Length"].Value;
                        dr_Temp["Polling time (ms)"] = xn2.Attributes["PollTime"].Value;

                        
                        dr_Temp["Unit"] = xn2.Attributes["Unit"].Value;
                        dr_Temp["Format"] = xn2.Attributes["Format"].Value;

                        MB_Slave[m].Modbus_Cmd_table.Rows.Add(dr_Temp);

                        // The same three attributes are parsed again as numbers for the address
                        // bookkeeping. They must therefore be whole numbers from 0 to 65535, even
                        // though the table row took them as given.
                        cmd_function = UInt16.Parse(xn2.Attributes["Function"].Value);
                        cmd_start_addr = UInt16.Parse(xn2.Attributes["StartAddr"].Value);
                        cmd_length = UInt16.Parse(xn2.Attributes["Length"].Value);
                        // Every address the command polls is recorded in the list for its function
                        // code. Function 3, start 10, length 4 adds 10, 11, 12 and 13 to
                        // CmdCount[2]. The function code must be at least 1, or the index becomes
                        // -1 and throws. The loop counts the length, so it ends even where the
                        // range passes 65535 and the address wraps to 0.
                        for (i = cmd_start_addr; (UInt16)(i - cmd_start_addr) < cmd_length; i++)
                        {
                            MB_Slave[m].CmdCount[cmd_function - 1].Add(i);
                        }
                    }
                }

                // Applies the collected node ID, IP parts and port to the page once all its
                // children have been read.
                MB_Slave[m].UpdateNetConf(tempID, tempIP, tempPort);

            }
            // Returns the view to the first slave, since the loop left the last one selected.
            tabControl1.SelectedIndex = 0;
            /// LN
            xn = xml.SelectSingleNode("Gateway/LN");
            // The m-th child of LN corresponds to tab m of tabControl2. The DO branch reads that
            // tab's first control as a DataGridView, so the tab must exist by the time a DO is
            // read.
            for (m = 0; m < xn.ChildNodes.Count; m++)
            {
                foreach (XmlNode xn1 in xn.ChildNodes[m].ChildNodes)
                {
                    // Fills the prefix, LN class and instance inputs and calls the LN add handler,
                    // so the node is added the same way as from the form. The save writes LN_NAME
                    // first in each element, so for saved files this runs before that element's DO
                    // rows are read.
                    if (xn1.Name == "LN_NAME")
                    {
                        TB_Prefix.Text = xn1.Attributes["Prefix"].Value;
                        CB_LN.SelectedItem = xn1.Attributes["LN_Name"].Value;
                        TB_Instance.Text = xn1.Attributes["Instance"].Value;
                        BTN_LNAdd_Click(this, EventArgs.Empty);
                    }
                    else if (xn1.Name == "DO")
                    {
                        // The cast assumes the DataGridView is the first control on tab m.
                        DataGridView DO_Data = (DataGridView)tabControl2.TabPages[m].Controls[0];
                        string DOType = xn1.Attributes["DOType"].Value;
                        string DOName = xn1.Attributes["DOName"].Value;
                        string DOsub = xn1.Attributes["subDO"].Value;
                        string DOmb = xn1.Attributes["MappingModbus"].Value;
                        string DOUnit = xn1.Attributes["DOUnit"].Value;
                        // The values fill the grid's columns in order. The grid must therefore
                        // list type, name, sub DO, mapping and unit in that order for the save to
                        // read them back by cell name.
                        string[] DOReplace = { DOType, DOName, DOsub, DOmb, DOUnit };

                        DO_Data.Rows.Add(DOReplace);

                        // Keeps a copy of the loaded name in the DOName cell's Tag, apart from its
                        // Value.
                        DO_Data.Rows[DO_Data.RowCount - 1].Cells["DOName"].Tag = DO_Data.Rows[DO_Data.RowCount - 1].Cells["DOName"].Value;


                        // Add track point.
                        if (DOmb != "")
                        {
                            // A mapping is split on '/' into the device part, the register class
                            // and the start address. For "MBSlave_2/AI/100", the device index is 2
                            // - 1 = 1, the class index is 3 and the start is 100. An empty
                            // mapping, as the save writes for unmapped rows, skips this block.
                            string[] DOmb_split = DOmb.Split('/');

                            // Takes the text after the first underscore of the device part as a
                            // 1-based device number. It needs an underscore and a number from 1 to
                            // 32 to index RepeatCmd.
                            int device_index = Int32.Parse(DOmb_split[0].Split('_')[1]) - 1;
                            int cmd_index = 0;
                            // The first two characters of the class part pick the list: DO 0, DI
                            // 1, AO 2, AI 3. Any other prefix keeps 0, the DO list, and a part
                            // shorter than two characters makes Substring throw.
                            switch (DOmb_split[1].Substring(0, 2))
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

                            // The unit decides how many consecutive registers the point occupies:
                            // one for bit, Int16 and UInt16, four for Int64, and two for any other
                            // unit. With Int64 and start 100, the list gets 100, 101, 102 and 103.
                            if (DOUnit == "bit" || DOUnit == "Int16" || DOUnit == "UInt16")
                            {
                                UInt16 cmd_start = UInt16.Parse(DOmb_split[2]);
                                RepeatCmd[device_index, cmd_index].Add(cmd_start);
                            }
                            else if (DOUnit == "Int64")
                            {
                                UInt16 cmd_start = UInt16.Parse(DOmb_split[2]);
                                RepeatCmd[device_index, cmd_index].Add(cmd_start);
                                // The casts wrap past 65535, so an Int64 starting at 65534 records
                                // 65534, 65535, 0 and 1.
                                RepeatCmd[device_index, cmd_index].Add((UInt16)(cmd_start+1));
                                RepeatCmd[device_index, cmd_index].Add((UInt16)(cmd_start+2));
                                RepeatCmd[device_index, cmd_index].Add((UInt16)(cmd_start+3));
                            }
                            else
                            {
                                UInt16 cmd_start = UInt16.Parse(DOmb_split[2]);
                                RepeatCmd[device_index, cmd_index].Add(cmd_start);
                                RepeatCmd[device_index, cmd_index].Add((UInt16)(cmd_start + 1));
                            }
                        }
                    }
                }
            }

            ///DataSet
            xn = xml.SelectSingleNode("Gateway/DataSet");
            // index counts the data set grids created so far. Each FCDA row goes into
            // DataSet[index - 1], the grid of the most recent name element, and grids keep file
            // order across data set elements.
            Int32 index = 0;
            // Without a DataSet section, no data set grid is created and the list stays empty from
            // the reset.
            if (xn != null)
            {
                for (m = 0; m < xn.ChildNodes.Count; m++)
                {
                    XmlNode xn1 = xn.ChildNodes[m];
                    string dataSetName = "";
                    // Within a data set, the name must come before its FCDAs. An FCDA read while
                    // index is still 0 asks for DataSet[-1] and throws.
                    foreach (XmlNode xn2 in xn1.ChildNodes)
                    {
                        if (xn2.Name == "name")
                        {
                            dataSetName = xn2.InnerText;

                            // A fresh grid is built for each named data set, with BeginInit and
                            // EndInit bracketing the setup. It allows no blank entry row, so the
                            // save can read the cells of every row it holds.
                            DataGridView dataGridView2 = new DataGridView();
                            ((ISupportInitialize)dataGridView2).BeginInit();

                            // dataGridView2
                            dataGridView2.AllowUserToAddRows = false;
                            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                            dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                            dataGridView2.Location = new System.Drawing.Point(539, 12);
                            dataGridView2.Name = dataSetName;
                            dataGridView2.RowTemplate.Height = 24;
                            dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                            dataGridView2.Size = new System.Drawing.Size(375, 384);
                            dataGridView2.TabIndex = 0;
                            dataGridView2.EditMode = DataGridViewEditMode.EditOnEnter;
                            dataGridView2.Visible = true;
                            /// add columns
                            DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
                            // Columns 0 to 6 are read-only text, so only the daName choice can be
                            // changed in the grid.
                            col0.HeaderText = "lnClass";
                            col0.Name = "lnClass";
                            col0.ReadOnly = true;
                            dataGridView2.Columns.Add(col0);

                            DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
                            col1.HeaderText = "Prefix";
                            col1.Name = "Prefix";
                            col1.ReadOnly = true;
                            dataGridView2.Columns.Add(col1);

                            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                            col2.HeaderText = "lnInst";
                            col2.Name = "lnInst";
                            col2.ReadOnly = true;
                            dataGridView2.Columns.Add(col2);

                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "fc";
                            col3.Name = "fc";
                            col3.ReadOnly = true;
                            dataGridView2.Columns.Add(col3);

                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "doType";
                            col4.Name = "doType";
                            col4.ReadOnly = true;
                            dataGridView2.Columns.Add(col4);

                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "doName";
                            col5.Name = "doName";
                            col5.ReadOnly = true;
                            dataGridView2.Columns.Add(col5);

                            DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
                            col6.HeaderText = "Unit";
                            col6.Name = "Unit";
                            col6.ReadOnly = true;
                            dataGridView2.Columns.Add(col6);

                            // The column template offers only ALL. Each loaded row later gets its
                            // own combo cell with the items that suit its type.
                            DataGridViewComboBoxColumn col7 = new DataGridViewComboBoxColumn();
                            col7.HeaderText = "daName";
                            col7.Name = "daName";
                            col7.Items.Add("ALL");
                            col7.FlatStyle = FlatStyle.Flat;
                            dataGridView2.Columns.Add(col7);

                            // doType and Unit sit in hidden columns, yet they are still read and
                            // written with each row by the save.
                            dataGridView2.Columns[0].Width = 40;
                            dataGridView2.Columns[1].Width = 40;
                            dataGridView2.Columns[2].Width = 40;
                            dataGridView2.Columns[3].Width = 30;
                            dataGridView2.Columns[4].Visible = false;
                            dataGridView2.Columns[5].Width = 70;
                            dataGridView2.Columns[6].Visible = false;
                            dataGridView2.Columns[7].Width = 70;
                            ((ISupportInitialize)dataGridView2).EndInit();
                            index++;
                            DataSet.Add(dataGridView2);
                        }
                        else if (xn2.Name == "FCDA")
                        {
                            // lnClass, Prefix, lnInst, fc, doType, doName and Unit are required on
                            // every FCDA; daName alone is optional.
                            string lnClass = xn2.Attributes["lnClass"].Value;
                            string LD_prefix = xn2.Attributes["Prefix"].Value;
                            string lnInst = xn2.Attributes["lnInst"].Value;
                            string fc = xn2.Attributes["fc"].Value;
                            string doType = xn2.Attributes["doType"].Value;
                            string doName = xn2.Attributes["doName"].Value;
                            string Unit = xn2.Attributes["Unit"].Value;
                            string daName = "";

                            // A missing daName means ALL. This matches the save, which omits
                            // daName when the choice is ALL.
                            if (xn2.Attributes["daName"] != null)
                            {
                                daName = xn2.Attributes["daName"].Value;
                            }
                            else
                            {
                                daName = "ALL";
                            }

                            // The daName items depend on the class Get_ObjectType returns for
                            // doType, with some tests on the raw doType instead. SPS, INS, SPC and
                            // DPC, or doType BatSt, INC or ENS, get stVal, q and t. BCR gets
                            // actVal, pulsQty, q and t. WYE and DEL get per-phase entries, doType
                            // APC gets mxVal, and anything else gets mag.
                            string classType = Get_ObjectType(doType);
                            if (classType == "SPS" || classType == "INS" || classType == "SPC" || doType == "BatSt" || classType == "DPC" || doType == "INC" || doType == "ENS")
                            {
                                // Every branch first adds the row with ALL in daName. It then
                                // replaces that cell with a combo cell carrying the branch's items
                                // and the loaded daName.
                                string[] Replace = { lnClass, LD_prefix, lnInst, fc, doType, doName, Unit, "ALL" };

                                DataSet[index - 1].Rows.Add(Replace);

                                DataGridViewComboBoxCell Cell2 = new DataGridViewComboBoxCell();
                                Cell2.Items.Add("ALL");
                                Cell2.Items.Add("stVal");
                                Cell2.Items.Add("q");
                                Cell2.Items.Add("t");
                                Cell2.Value = daName;
                                Cell2.FlatStyle = FlatStyle.Flat;
                                // Assigning a new cell object replaces that row's daName cell. The
                                // white back colour is set after the swap, so it lands on the new
                                // cell.
                                DataSet[index - 1].Rows[DataSet[index - 1].RowCount - 1].Cells["daName"] = Cell2;
                                DataSet[index - 1].Rows[DataSet[index - 1].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
                            }
                            else if (classType == "BCR")
                            {
                                string[] Replace = { lnClass, LD_prefix, lnInst, fc, doType, doName, Unit, "ALL" };

                                DataSet[index - 1].Rows.Add(Replace);

                                DataGridViewComboBoxCell Cell2 = new DataGridViewComboBoxCell();
                                Cell2.Items.Add("ALL");
                                Cell2.Items.Add("actVal");
                                Cell2.Items.Add("pulsQty");
                                Cell2.Items.Add("q");
                                Cell2.Items.Add("t");
                                Cell2.Value = daName;
                                Cell2.FlatStyle = FlatStyle.Flat;
                                DataSet[index - 1].Rows[DataSet[index - 1].RowCount - 1].Cells["daName"] = Cell2;
                                DataSet[index - 1].Rows[DataSet[index - 1].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                string[] Replace = { lnClass, LD_prefix, lnInst, fc, doType, doName, Unit, "ALL" };

                                DataSet[index - 1].Rows.Add(Replace);

                                DataGridViewComboBoxCell Cell2 = new DataGridViewComboBoxCell();
                                Cell2.Items.Add("ALL");
                                // WYE lists 24 entries: magnitude, angle, quality and time for
                                // phsA, phsB, phsC, neut, net and res. DEL lists 12 of the same
                                // kinds for phsAB, phsBC and phsCA.
                                if (classType == "WYE")
                                {
                                    Cell2.Items.Add("phsA.cVal.mag");
                                    Cell2.Items.Add("phsB.cVal.mag");
                                    Cell2.Items.Add("phsC.cVal.mag");
                                    Cell2.Items.Add("neut.cVal.mag");
                                    Cell2.Items.Add("net.cVal.mag");
                                    Cell2.Items.Add("res.cVal.mag");
                                    Cell2.Items.Add("phsA.cVal.ang");
                                    Cell2.Items.Add("phsB.cVal.ang");
                                    Cell2.Items.Add("phsC.cVal.ang");
                                    Cell2.Items.Add("neut.cVal.ang");
                                    Cell2.Items.Add("net.cVal.ang");
                                    Cell2.Items.Add("res.cVal.ang");
                                    Cell2.Items.Add("phsA.q");
                                    Cell2.Items.Add("phsB.q");
                                    Cell2.Items.Add("phsC.q");
                                    Cell2.Items.Add("neut.q");
                                    Cell2.Items.Add("net.q");
                                    Cell2.Items.Add("res.q");
                                    Cell2.Items.Add("phsA.t");
                                    Cell2.Items.Add("phsB.t");
                                    Cell2.Items.Add("phsC.t");
                                    Cell2.Items.Add("neut.t");
                                    Cell2.Items.Add("net.t");
                                    Cell2.Items.Add("res.t");

                                }
                                else if (classType == "DEL")
                                {
                                    Cell2.Items.Add("phsAB.cVal.mag");
                                    Cell2.Items.Add("phsBC.cVal.mag");
                                    Cell2.Items.Add("phsCA.cVal.mag");
                                    Cell2.Items.Add("phsAB.cVal.ang");
                                    Cell2.Items.Add("phsBC.cVal.ang");
                                    Cell2.Items.Add("phsCA.cVal.ang");
                                    Cell2.Items.Add("phsAB.q");
                                    Cell2.Items.Add("phsBC.q");
                                    Cell2.Items.Add("phsCA.q");
                                    Cell2.Items.Add("phsAB.t");
                                    Cell2.Items.Add("phsBC.t");
                                    Cell2.Items.Add("phsCA.t");
                                }
                                else if (doType == "APC")
                                {
                                    Cell2.Items.Add("mxVal");
                                    Cell2.Items.Add("q");
                                    Cell2.Items.Add("t");
                                }
                                else
                                {
                                    Cell2.Items.Add("mag");
                                    Cell2.Items.Add("q");
                                    Cell2.Items.Add("t");
                                }
                                Cell2.Value = daName;

                                Cell2.FlatStyle = FlatStyle.Flat;
                                DataSet[index - 1].Rows[DataSet[index - 1].RowCount - 1].Cells["daName"] = Cell2;
                                DataSet[index - 1].Rows[DataSet[index - 1].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
                            }
                        }
                    }
                }
            }
            ///Report
            xn = xml.SelectSingleNode("Gateway/Report");
            // Each child of Report wraps ReportControl elements. Only name, datSet, rptID, intgPd,
            // TrgOps and OptFields are read, and each must be present.
            for (m = 0; m < xn.ChildNodes.Count; m++)
            {
                foreach (XmlNode xn1 in xn.ChildNodes[m].ChildNodes)
                {
                    if (xn1.Name == "ReportControl")
                    {
                        DataRow dr = Report_Table.NewRow();
                        dr["name"] = xn1.Attributes["name"].Value;
                        dr["datSet"] = xn1.Attributes["datSet"].Value;
                        dr["rptID"] = xn1.Attributes["rptID"].Value;
                        dr["intgPd"] = xn1.Attributes["intgPd"].Value;
                        dr["TrgOps"] = xn1.Attributes["TrgOps"].Value;
                        dr["OptFields"] = xn1.Attributes["OptFields"].Value;
                        Report_Table.Rows.Add(dr);
                    }
                }

            }
        }

        /// <summary>
        /// Builds the whole document in memory before asking for a file name, so cancelling the
        /// save dialog writes nothing.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "UTF-8", null));

            XmlElement root = xml.CreateElement("Gateway");
            xml.AppendChild(root);
            XmlElement Network = xml.CreateElement("Network");
            root.AppendChild(Network);

            XmlElement IP = xml.CreateElement("IP");
            // The address is joined from the four boxes as typed, without the byte parsing done on
            // load.
            IP.InnerText = TB_IP1.Text + "." + TB_IP2.Text + "." + TB_IP3.Text + "." + TB_IP4.Text;
            Network.AppendChild(IP);

            XmlElement Port = xml.CreateElement("Port");
            Port.InnerText = TB_Port.Text;
            Network.AppendChild(Port);

            XmlElement IEDName = xml.CreateElement("IEDName");
            IEDName.InnerText = TB_GatewayName.Text;
            Network.AppendChild(IEDName);


            XmlElement Modbus_Slave = xml.CreateElement("Modbus_Slave");
            root.AppendChild(Modbus_Slave);

            // Slave i1 is written under an element named after tab i1's text, which relies on tab
            // order matching MB_Slave. That text must be a valid XML name, as MBSlave_1 is, or
            // CreateElement throws. The loader ignores the name and goes by position.
            for (Int32 i1 = 0; i1 < MB_Slave.Count; i1++)
            {
                XmlElement slaveElement = xml.CreateElement(tabControl1.TabPages[i1].Text);
                Modbus_Slave.AppendChild(slaveElement);


                XmlElement ID = xml.CreateElement("Node_ID");
                ID.InnerText = MB_Slave[i1].MBSlave_ID.ToString();
                slaveElement.AppendChild(ID);

                IP = xml.CreateElement("IP");
                IP.InnerText = MB_Slave[i1].MBSlave_IP;
                slaveElement.AppendChild(IP);

                Port = xml.CreateElement("Port");
                Port.InnerText = MB_Slave[i1].MBSlave_Port.ToString();
                slaveElement.AppendChild(Port);

                XmlElement Clear0 = xml.CreateElement("Clear0");
                // The loader checks this text against True, which is what a bool true becomes
                // through ToString.
                Clear0.InnerText = MB_Slave[i1].Clear0.ToString();
                slaveElement.AppendChild(Clear0);

                // Each command row is written with the six attributes the loader requires.
                for (Int32 i = 0; i < MB_Slave[i1].Modbus_Cmd_table.Rows.Count; i++)
                {
                    DataRow tempCmd = MB_Slave[i1].Modbus_Cmd_table.Rows[i];
                    XmlElement Command = xml.CreateElement("Command");
                    Command.SetAttribute("Function", tempCmd["Function"].ToString());
                    Command.SetAttribute("StartAddr", tempCmd["Start Address"].ToString());
                    Command.SetAttribute("Length", tempCmd["Length"].ToString());
                    Command.SetAttribute("PollTime", tempCmd["Polling time (ms)"].ToString());

                    Command.SetAttribute("Unit", tempCmd["Unit"].ToString());
                    Command.SetAttribute("Format", tempCmd["Format"].ToString());

                    slaveElement.AppendChild(Command);

                }
            }

            XmlElement LN = xml.CreateElement("LN");
            root.AppendChild(LN);

            // LN_table rows and tabControl2 pages are paired by index. Row m takes its element
            // name from tab m and its DO rows from that tab's grid.
            for (Int32 m = 0; m < LN_table.Rows.Count; m++)
            {
                XmlElement lnElement = xml.CreateElement(tabControl2.TabPages[m].Text);
                LN.AppendChild(lnElement);

                XmlElement ln = xml.CreateElement("LN_NAME");
                ln.SetAttribute("Prefix", LN_table.Rows[m]["Prefix"].ToString());
                ln.SetAttribute("LN_Name", LN_table.Rows[m]["LN_Name"].ToString());
                ln.SetAttribute("Instance", LN_table.Rows[m]["Instance"].ToString());
                lnElement.AppendChild(ln);

                DataGridView tempDataGridView = (DataGridView)tabControl2.TabPages[m].Controls[0];
                for (Int32 n = 0; n < tempDataGridView.Rows.Count; n++)
                {
                    XmlElement DO = xml.CreateElement("DO");
                    DO.SetAttribute("DOType", tempDataGridView.Rows[n].Cells["DOType"].Value.ToString());
                    DO.SetAttribute("DOName", tempDataGridView.Rows[n].Cells["DOName"].Value.ToString());
                    DO.SetAttribute("subDO", tempDataGridView.Rows[n].Cells["sub"].Value.ToString());
                    // An unmapped DO writes empty MappingModbus and DOUnit, which the loader
                    // treats as no mapping. Both attributes are written in every case because the
                    // loader reads them without a check.
                    if (tempDataGridView.Rows[n].Cells["MappingModbus"].Value == null)
                    {
                        DO.SetAttribute("MappingModbus", "");
                        DO.SetAttribute("DOUnit", "");
                    }
                    else
                    {
                        DO.SetAttribute("MappingModbus", tempDataGridView.Rows[n].Cells["MappingModbus"].Value.ToString());
                        DO.SetAttribute("DOUnit", tempDataGridView.Rows[n].Cells["DOUnit"].Value.ToString());
                    }

                    lnElement.AppendChild(DO);
                }
            }

            /// DataSet
            XmlElement DataSet = xml.CreateElement("DataSet");
            root.AppendChild(DataSet);


            // Form1.DataSet is spelled out because the local XmlElement named DataSet hides the
            // shared grid list in this method.
            foreach (DataGridView dataSetGrid in Form1.DataSet)
            {
                XmlElement dataSetElement = xml.CreateElement(dataSetGrid.Name);
                DataSet.AppendChild(dataSetElement);

                XmlElement name = xml.CreateElement("name");
                name.InnerText = dataSetGrid.Name;
                dataSetElement.AppendChild(name);

                for (Int32 i = 0; i < dataSetGrid.Rows.Count; i++)
                {
                    XmlElement FCDA = xml.CreateElement("FCDA");
                    // ldInst is written as MYLD for every FCDA, and the loader does not read it
                    // back.
                    FCDA.SetAttribute("ldInst", "MYLD");
                    FCDA.SetAttribute("lnClass", dataSetGrid.Rows[i].Cells["lnClass"].Value.ToString());
                    FCDA.SetAttribute("Prefix", dataSetGrid.Rows[i].Cells["Prefix"].Value.ToString());
                    FCDA.SetAttribute("lnInst", dataSetGrid.Rows[i].Cells["lnInst"].Value.ToString());
                    FCDA.SetAttribute("fc", dataSetGrid.Rows[i].Cells["fc"].Value.ToString());
                    FCDA.SetAttribute("doType", dataSetGrid.Rows[i].Cells["doType"].Value.ToString());
                    FCDA.SetAttribute("doName", dataSetGrid.Rows[i].Cells["doName"].Value.ToString());
                    FCDA.SetAttribute("Unit", dataSetGrid.Rows[i].Cells["Unit"].Value.ToString());
                    // ALL is the default, so daName is written only for a specific attribute. On
                    // load, a missing daName becomes ALL again.
                    if (dataSetGrid.Rows[i].Cells["daName"].Value.ToString() != "ALL")
                    {
                        FCDA.SetAttribute("daName", dataSetGrid.Rows[i].Cells["daName"].Value.ToString());
                    }
                    dataSetElement.AppendChild(FCDA);
                }
            }

            XmlElement Report = xml.CreateElement("Report");
            root.AppendChild(Report);
            for (Int32 i = 0; i < Report_Table.Rows.Count; i++)
            {
                DataRow dataRow_Temp = Report_Table.Rows[i];
                XmlElement ReportControl = xml.CreateElement("ReportControl");

                // Each report is wrapped in an element named after the report, so report names
                // must be valid XML names or CreateElement throws.
                XmlElement reportElement = xml.CreateElement(dataRow_Temp["name"].ToString());
                Report.AppendChild(reportElement);

                ReportControl.SetAttribute("name", dataRow_Temp["name"].ToString());
                // confRev, buffered, bufTime and indexed get fixed values here, and the loader
                // reads none of them back.
                ReportControl.SetAttribute("confRev", "1");
                ReportControl.SetAttribute("datSet", dataRow_Temp["datSet"].ToString());
                ReportControl.SetAttribute("rptID", dataRow_Temp["rptID"].ToString());
                ReportControl.SetAttribute("buffered", "false");
                ReportControl.SetAttribute("intgPd", dataRow_Temp["intgPd"].ToString());
                ReportControl.SetAttribute("bufTime", "0");
                ReportControl.SetAttribute("indexed", "false");
                ReportControl.SetAttribute("TrgOps", dataRow_Temp["TrgOps"].ToString());
                ReportControl.SetAttribute("OptFields", dataRow_Temp["OptFields"].ToString());
                reportElement.AppendChild(ReportControl);
            }

            // The dialog suggests Gateway in the current directory. AddExtension with DefaultExt
            // appends .conf when the typed name has no extension.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "config files (*.conf)|*.conf";
            saveFileDialog1.FileName = "Gateway";
            saveFileDialog1.DefaultExt = "conf";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.InitialDirectory = Environment.CurrentDirectory;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // 保存
                xml.Save(saveFileDialog1.FileName);
            }

        }

        /// <summary>
        /// Shows the upload window modally and disposes it once it closes.
        /// </summary>
        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Upload_Form uploadForm = new Upload_Form();
            uploadForm.ShowDialog();
            uploadForm.Dispose();
        }

        /// <summary>
        /// Hides this form while the IEC 61850 client window runs modally, then disposes the client
        /// and shows this form again.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IEC61850_Utility.ClientForm test = new IEC61850_Utility.ClientForm();
            Visible = false;
            test.ShowDialog();
            test.Dispose();
            Visible = true;
        }
    }
}

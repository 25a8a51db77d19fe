/*
 * Main window of the gateway configuration tool. It holds the gateway identity (IP, port, IED and
 * LD names), the logical-node and report tables, one Modbus page per slave tab, and the Modbus
 * register addresses already mapped per slave and function. Apply checks the identity fields and
 * unlocks the LN panel, Cancel and Finish, and Cancel locks them again. Getting a config from a
 * module downloads a TOML file over SFTP into ModuleConfig and resets the UI and tables.
 * ParseTomlFile then rebuilds the state by driving the same handlers a user would, in a fixed
 * order: server identity, logical nodes and their objects, data sets and reports, then Modbus
 * connections and polling commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;

using System.Windows.Forms;
using System.IO;


using Tomlet;
using Tomlet.Models;
using Config_Utility.Page;

namespace Config_Utility
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Variable     
        /// <summary>
        /// One page per slave tab. ParseTomlFile uses the same index for MB_Slave and
        /// tabControl1.TabPages, so the two lists must stay in step.
        /// </summary>
        List<Modbus_Page> MB_Slave = new List<Modbus_Page>();
        /// <summary>
        /// Columns are Prefix, LN_Name and Instance, added in the constructor. Row order must match
        /// the page order of tabControl2, which CreateICD and ParseTomlFile both rely on.
        /// </summary>
        System.Data.DataTable LN_table = new System.Data.DataTable();
        /// <summary>
        /// One row per user report. TrgOps and OptFields hold decimal bit masks that CreateICD
        /// parses as bytes.
        /// </summary>
        System.Data.DataTable Report_Table = new System.Data.DataTable();
        /// <summary>
        /// The Modbus addresses already mapped to objects, by slave (0..31) and register table
        /// (DO, DI, AO, AI).
        /// </summary>
        List<UInt16>[,] RepeatCmd = new List<UInt16>[32, 4];
        /// <summary>
        /// Gateway_IP stays empty and Gateway_Port stays 0 until Apply succeeds, and loading a
        /// module config resets both.
        /// </summary>
        string Gateway_IP = "";
        UInt16 Gateway_Port;
        string IEDname = "";
        DataSet_Form _DataSetForm;
        Report_Form _ReportForm;
        // ParseTomlFile stages the unit and format of each holding or input register command here.
        int u;
        /// <summary>
        /// Filled by position from the Unit_ and Format_ arrays of one register block, then read at
        /// the same position by that block's polling loop. More than 256 entries throw. An
        /// unrecognised string leaves whatever an earlier block or connection stored in that slot.
        /// </summary>
        int[] UnitType = new int[256];
        int[] FormatType = new int[256];

        // Each new window makes these afresh in its constructor.
        public static List<DataGridView> DataSet;
        /// <summary>
        /// Sized 32 by 4 like RepeatCmd: slave, then function.
        /// </summary>
        public static int[,] count;
        public static bool[] TableChange;
        /// <summary>
        /// One DataTable per slave, 32 in all. The constructor fills each slot.
        /// </summary>
        public static System.Data.DataTable[] Table = new System.Data.DataTable[32];
        #endregion

        /// <summary>
        /// Column names set here must match the names used elsewhere, such as row["TrgOps"] in
        /// CreateICD and LN_table.Rows[xx]["Prefix"]. The loop gives every slave a fresh Table and
        /// an empty RepeatCmd list for each of its four functions.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            LN_table.Columns.Add("Prefix");
            LN_table.Columns.Add("LN_Name");
            LN_table.Columns.Add("Instance");
            Report_Table.Columns.Add("name");
            Report_Table.Columns.Add("datSet");
            Report_Table.Columns.Add("rptID");
            Report_Table.Columns.Add("intgPd");
            Report_Table.Columns.Add("TrgOps");
            Report_Table.Columns.Add("OptFields");

            DataSet = new List<DataGridView>();
            count = new int[32, 4];
            TableChange = new bool[32];
            for (int i = 0; i < 32; i++)
            {
                Table[i] = new System.Data.DataTable();
                for (int j = 0; j < 4; j++)
                {
                    RepeatCmd[i, j] = new List<UInt16>();
                }
            }

            // Setting index 0 needs CB_LN to hold at least one item, or it throws.
            CB_LN.SelectedIndex = 0;
            // The LN and object controls stay locked until the gateway identity is applied.
            BTN_Cancel.Enabled = false;
            BTN_Finish.Enabled = false;
            panel2.Enabled = false;

            // As in the open handler: a single "New" tab, which AddNewPage turns into the first
            // slave page.
            tabControl1.TabPages.Add(new TabPage("New"));
            AddNewPage();
        }
   
        #region Button Handler
        /// <summary>
        /// Checks the IP octets, the port, the IED name and the LD name in turn, reports every
        /// failure and clears the failing fields. Only when all pass are the values stored, the
        /// identity fields locked and the LN panel, Cancel and Finish unlocked.
        /// </summary>
        private void BTN_Apply_Click(object sender, EventArgs e)
        {
            // OP stays true only if every check passes. All four checks always run, so each
            // failing field gets its own message box.
            bool OP = true;
            byte[] IP = new byte[4];
            UInt16 Port = 0;
            try
            {
                // byte.Parse allows each octet only from 0 to 255 and rejects empty or non-numeric
                // text. For example, "256" fails, and any one failure clears all four boxes.
                IP[0] = byte.Parse(TB_IP1.Text);
                IP[1] = byte.Parse(TB_IP2.Text);
                IP[2] = byte.Parse(TB_IP3.Text);
                IP[3] = byte.Parse(TB_IP4.Text);
            }
            catch
            {
                MessageBox.Show("Error IP!!");
                TB_IP1.Text = "";
                TB_IP2.Text = "";
                TB_IP3.Text = "";
                TB_IP4.Text = "";
                OP = false;
            }
            try
            {
                // UInt16.Parse accepts 0 to 65535, so 0 passes. Empty text, a sign or a larger
                // value such as 70000 fail.
                Port = UInt16.Parse(TB_Port.Text);
            }
            catch
            {
                MessageBox.Show("Error Port!!");
                TB_Port.Text = "";
                OP = false;
            }
            if (TB_GatewayName.Text == "")
            {
                MessageBox.Show("Error IED Name!!");
                OP = false;
            }
            if (TB_LD.Text == "")
            {
                MessageBox.Show("Error LD Name!!");
                OP = false;
            }
            if (OP)
            {
                Gateway_IP = string.Format("{0}.{1}.{2}.{3}", IP[0], IP[1], IP[2], IP[3]);
                Gateway_Port = Port;
                IEDname = TB_GatewayName.Text;
                // CreateICD reads TB_GatewayName directly rather than IEDname. Locking the box
                // keeps the two equal until Cancel.
                LockGatewayFields(true);
            }
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            // The stored Gateway_IP and Gateway_Port are kept. Only the controls are unlocked.
            LockGatewayFields(false);
        }

        /// <summary>
        /// true disables the identity inputs and Apply and enables Cancel, Finish and panel2. false
        /// reverses every one of these.
        /// </summary>
        private void LockGatewayFields(bool locked)
        {
            TB_IP1.Enabled = !locked;
            TB_IP2.Enabled = !locked;
            TB_IP3.Enabled = !locked;
            TB_IP4.Enabled = !locked;
            TB_Port.Enabled = !locked;
            TB_GatewayName.Enabled = !locked;
            TB_LD.Enabled = !locked;
            BTN_Apply.Enabled = !locked;
            BTN_Cancel.Enabled = locked;
            BTN_Finish.Enabled = locked;
            panel2.Enabled = locked;
        }

        /// <summary>
        /// Selecting the trailing "New" tab adds the next slave page in it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only selecting the last tab adds a page, and not while it is the only tab.
            // ParseTomlFile also selects the last tab on purpose, to create the page for the next
            // connection.
            if (tabControl1.TabPages.Count > 1 && tabControl1.SelectedIndex == tabControl1.TabPages.Count - 1)
            {
                AddNewPage();
            }
        }

        private void Btn_GetConfigFromModule_Click(object sender, EventArgs e)
        {
            //==============================================================
            //Product IP Address
            //==============================================================
            string ipaddr;
            IPAddress ipv4;
            string HostIP = string.Empty;
            // Empty boxes are caught first. The joined text is then checked with
            // IPAddress.TryParse, which rejects octets above 255 such as 300.
            if (TB_IP1.TextLength < 1 || TB_IP2.TextLength < 1 || TB_IP3.TextLength < 1 || TB_IP4.TextLength < 1)
            {
                MessageBox.Show("Not a valid IP address!!");
                return;
            }
            ipaddr = TB_IP1.Text + "." + TB_IP2.Text + "." + TB_IP3.Text + "." + TB_IP4.Text;

            if (IPAddress.TryParse(ipaddr, out ipv4))
            {
                HostIP = ipaddr;
            }
            else
            {
                MessageBox.Show("Not a valid IP address!!");
                return;
            }

            //Prepare Save File Name and Path
            string ModulePath;
            // The file name comes from the box texts. For example, 192, 168, 1 and 10 give
            // ModuleConfig/192_168_1_10.toml.
            ModulePath = string.Format(@"ModuleConfig/{0}_{1}_{2}_{3}.toml", TB_IP1.Text, TB_IP2.Text, TB_IP3.Text, TB_IP4.Text);

            //Setup local folder
            try
            {
                // A failure to create the folder is only reported, and the method goes on.
                // Creating the FileStream later then fails, and that is shown in the SFTP status
                // box.
                if (!Directory.Exists(@"ModuleConfig/"))
                {
                    Directory.CreateDirectory(@"ModuleConfig/");
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("Can NOT create \"ModuleConfig\" directory.\r\n" + e1.ToString());
            }

            var client = new Renci.SshNet.SftpClient(HostIP, 22, "root", "PASSWORD_PLACEHOLDER");
            System.IO.FileStream DownloadFile = null;
            // The 3-second timeout keeps an unreachable module from blocking the window for long,
            // because Connect runs on the UI thread.
            client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(3);
            try
            {
                textBox_SFTPStatus.Text = "Connecting... ";
                // DoEvents lets the "Connecting..." text paint before Connect blocks.
                Application.DoEvents();
                client.Connect();

                // An earlier download for the same address is deleted and replaced by the new
                // file.
                if (File.Exists(ModulePath)){File.Delete(ModulePath);}
                DownloadFile = new FileStream(ModulePath, FileMode.Create);

                // Fixed remote path. The whole file is streamed into the local FileStream, which
                // is closed before parsing so ParseTomlFile can open it.
                client.DownloadFile("/upload/GatewayConfig.toml", DownloadFile, null);

                client.Disconnect();
                DownloadFile.Close();

                textBox_SFTPStatus.Text += "OK!\r\n";
            }
            catch (Exception e1)
            {
                // On any connect, file or download error, the message is appended and the method
                // returns before anything is reset, so the current configuration in the window is
                // kept.
                textBox_SFTPStatus.Text += "Fail!\r\n";
                textBox_SFTPStatus.Text += e1.Message + "\r\n";

                if (client != null) { client.Disconnect(); }
                if (DownloadFile != null) { DownloadFile.Close(); }

                return;
            }

            //================================================
            //Parse downloaded toml file
            //================================================          

            #region Add connection tab
            tabControl1.TabPages.Clear();
            MB_Slave.Clear();
            tabControl1.TabPages.Add(new TabPage("New"));
            AddNewPage();
            #endregion

            #region UI setting
            // Puts the identity controls back in their unlocked state, as at startup, and clears
            // the stored address. The clear handlers empty the object and LN grids so parsing
            // starts from nothing.
            Gateway_IP = "";
            Gateway_Port = 0;

            TB_IP1.Enabled = true;
            TB_IP2.Enabled = true;
            TB_IP3.Enabled = true;
            TB_IP4.Enabled = true;
            TB_Port.Enabled = true;
            TB_GatewayName.Enabled = true;
            TB_LD.Enabled = true;

            BTN_Apply.Enabled    = true;
            BTN_Cancel.Enabled   = false;
            BTN_Finish.Enabled   = false;
            panel2.Enabled       = false;
            Report_Table.Clear();
            DataSet.Clear();
            BTN_ObjectClear_Click(this, EventArgs.Empty);
            BTN_LNClear_Click(this, EventArgs.Empty);
            #endregion

            for (int i = 0; i < 32; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    RepeatCmd[i, j] = new List<ushort>();
                }
            }

            // ParseTomlFile calls Apply after filling the identity fields, so a valid file ends
            // with those fields locked again.
            ParseTomlFile(ModulePath);
        }

        /// <summary>
        /// The stages depend on one another in order. Objects need the LN tab made by BTN_LNAdd,
        /// data set entries are checked against LN_table, and reports look up data sets by name.
        /// Any exception, such as a missing key, a wrong cast or an index past a list end, ends the
        /// load with a message box and keeps whatever was added up to that point.
        /// </summary>
        private void ParseTomlFile(string FilePathStr)
        {
            StreamReader reader = new StreamReader(FilePathStr);
            reader.Close();
            ushort gatewayReport_trgOps;
            ushort gatewayReport_optFields;

            TomlArray Polling_Array, Unit_Array, Format_Array;

            int cmd_index = 0;//Modbus function type index
            int n = 0;//Page Index           
            int o = 0;//lengh of objectdata
            int row_index = 0;//row of the node's object grid

            // StrDOUnit and StrMapping gather values across every logical node in file order. The
            // offset o locates each node's part of them.
            List<string> StrDOUnit = new List<string>();
            List<string> StrMapping = new List<string>();

            #region Reset R/W/C number

            // The same resets that the download handler does, repeated so that this method also
            // starts clean when it is called on its own.
            BTN_ObjectClear_Click(this, EventArgs.Empty);
            BTN_LNClear_Click(this, EventArgs.Empty);

            for (int i = 0; i < 32; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    RepeatCmd[i, j] = new List<ushort>();
                }
            }

            DataSet.Clear();

            Report_Table.Clear();

            #endregion

            try
            {
                TomlDocument document = Tomlet.TomlParser.ParseFile(FilePathStr);

                #region IEC61850_server 

                TomlTable IEC61850_server = document.GetSubTable("IEC61850_server");
                
                byte[] ipv4Bytes = IPAddress.Parse(IEC61850_server.GetString("IEC61850_address")).GetAddressBytes();
                TB_IP1.Text = ipv4Bytes[0].ToString();
                TB_IP2.Text = ipv4Bytes[1].ToString();
                TB_IP3.Text = ipv4Bytes[2].ToString();
                TB_IP4.Text = ipv4Bytes[3].ToString();

                TB_Port.Text = IEC61850_server.GetInteger("IEC61850_port").ToString();
                TB_GatewayName.Text = IEC61850_server.GetString("IEDName");
                TB_LD.Text = IEC61850_server.GetString("LDName");

                #endregion

                #region IEC61850_LogicNode 
                // Called with null arguments to check and store the identity. If a check fails,
                // for example an empty LDName, its message boxes show and loading goes on with
                // panel2 still disabled.
                BTN_Apply_Click(null, null);

                // Each LogicNode table writes Prefix, LN and Instance into the LN controls and
                // clicks Add. n counts nodes, and the code expects the grid for node n on page n
                // of tabControl2.
                foreach (Tomlet.Models.TomlValue logicNodeValue in document.GetArray("IEC61850_LogicNode"))
                {
                    Tomlet.Models.TomlTable logicNode = (Tomlet.Models.TomlTable)logicNodeValue;
                    TB_Prefix.Text = logicNode.GetString("Prefix");

                    CB_LN.SelectedItem = logicNode.GetString("LN");
                    TB_Instance.Text = logicNode.GetString("Instance");

                    BTN_LNAdd_Click(this, EventArgs.Empty);

                    #region Data Object

                    row_index = 0;
                    tabControl2.SelectedIndex = n;
                    DataGridView data_table = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];
                    foreach (Tomlet.Models.TomlValue value in logicNode.GetArray("DataObject"))
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        // A dotted entry splits on '.'. Only phsA.mag, phsAB.mag and c1.mag, or
                        // any second part equal to actVal or stVal, add a row. For example,
                        // "PhV.phsA.mag" adds one row and "PhV.phsB.mag" adds none. A plain name
                        // always adds one row.
                        if (TomlArray[0].StringValue.Contains("."))
                        {
                            string[] Instance = TomlArray[0].StringValue.Split('.');
                            CB_DataObject.SelectedItem = Instance[0];
                            if (Instance[1] == "phsA" && Instance[2] == "mag") { BTN_ObjectAdd_Click(this, EventArgs.Empty); }
                            if (Instance[1] == "phsAB" && Instance[2] == "mag") { BTN_ObjectAdd_Click(this, EventArgs.Empty); }
                            if (Instance[1] == "c1" && Instance[2] == "mag") { BTN_ObjectAdd_Click(this, EventArgs.Empty); }
                            if (Instance[1] == "actVal"){ BTN_ObjectAdd_Click(this, EventArgs.Empty); }
                            if (Instance[1] == "stVal"){ BTN_ObjectAdd_Click(this, EventArgs.Empty); }
                        }
                        else
                        {
                            CB_DataObject.SelectedItem = TomlArray[0].StringValue;
                            BTN_ObjectAdd_Click(this, EventArgs.Empty);
                        }
                    }
                    // DOName is filled in row order. A dotted name keeps only its first part, for
                    // example "PhV.phsA.mag" becomes "PhV". More names than grid rows throw.
                    foreach (Tomlet.Models.TomlValue value in logicNode.GetArray("DataObjectName"))
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        if (TomlArray[0].StringValue.Contains('.'))
                        {
                            string[] Instance = TomlArray[0].StringValue.Split('.');
                            data_table.Rows[row_index].Cells["DOName"].Value = Instance[0];
                        }
                        else
                        {
                            data_table.Rows[row_index].Cells["DOName"].Value = TomlArray[0].StringValue;
                        }
                        row_index++;
                    }
                    row_index = 0;
                    foreach (Tomlet.Models.TomlValue value in logicNode.GetArray("MappingModbus"))
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        // Fills the grid cell and also records the raw text for the register
                        // bookkeeping below. DOUnit is handled the same way.
                        data_table.Rows[row_index].Cells["MappingModbus"].Value = TomlArray[0].StringValue;
                        StrMapping.Add(TomlArray[0].StringValue);
                        row_index++;
                    }

                    row_index = 0;

                    foreach (Tomlet.Models.TomlValue value in logicNode.GetArray("DOUnit"))
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        data_table.Rows[row_index].Cells["DOUnit"].Value = TomlArray[0].StringValue;
                        StrDOUnit.Add(TomlArray[0].StringValue);
                        row_index++;
                    }
                    // StrMapping and StrDOUnit accumulate across all logical nodes, so row
                    // row_index of this node's table sits at position row_index + o in those lists.
                    // Both lists must hold at least as many entries as the grid has rows, or the
                    // index throws and the whole load stops in the outer catch.
                    for (row_index = 0; row_index < data_table.RowCount; row_index++)
                    {
                        // Rows with no mapping reserve no register.
                        if (StrMapping[row_index + o] == "") { continue; }
                        // Mapping text has three '/' parts. The part after '_' in the first is a
                        // 1-based slave number, the first two letters of the second pick the
                        // function, and the third is the register address. For example,
                        // "N_2/AI/100" gives device_index 1, cmd_index 3 and address 100.
                        string[] Split_StrMapping = StrMapping[row_index + o].Split('/');
                        int device_index = Int32.Parse(Split_StrMapping[0].Split('_')[1]) - 1;

                        // Only the first two characters choose the function column: DO=0, DI=1,
                        // AO=2, AI=3. Any other prefix leaves cmd_index as it was for the previous
                        // row, so that row is added under the previous function.
                        switch (Split_StrMapping[1].Substring(0, 2))
                        {
                            case "DO": cmd_index = 0; break;
                            case "DI": cmd_index = 1; break;
                            case "AO": cmd_index = 2; break;
                            case "AI": cmd_index = 3; break;
                        }
                        // DOUnit sets how many consecutive addresses are recorded. bit, Int16 and
                        // UInt16 take one, Int64 takes four, and any other unit takes two. For
                        // example, Int64 at 100 records 100 to 103, and the ushort cast wraps
                        // 65535 + 1 to 0.
                        if (StrDOUnit[row_index + o] == "bit" || StrDOUnit[row_index + o] == "Int16" || StrDOUnit[row_index + o] == "UInt16")
                        {
                            ushort RepeatData = ushort.Parse(Split_StrMapping[2]);
                            RepeatCmd[device_index, cmd_index].Add(RepeatData);
                        }
                        else if (StrDOUnit[row_index + o] == "Int64")
                        {
                            ushort RepeatData = ushort.Parse(Split_StrMapping[2]);
                            RepeatCmd[device_index, cmd_index].Add(RepeatData);
                            RepeatCmd[device_index, cmd_index].Add((ushort)(RepeatData + 1));
                            RepeatCmd[device_index, cmd_index].Add((ushort)(RepeatData + 2));
                            RepeatCmd[device_index, cmd_index].Add((ushort)(RepeatData + 3));
                        }
                        else
                        {
                            ushort RepeatData = ushort.Parse(Split_StrMapping[2]);
                            RepeatCmd[device_index, cmd_index].Add(RepeatData);
                            RepeatCmd[device_index, cmd_index].Add((ushort)(RepeatData + 1));
                        }
                    }
                    // After the loop row_index equals this node's row count, so o moves to the
                    // first list entry of the next node. For example, nodes with 3 and 5 rows give
                    // offsets 0 and 3.
                    o += row_index;
                    n++;
                    #endregion
                }
                #endregion

                #region IEC61850_DataSet 
                // Each IEC61850_DataSet table holds "datasets" arrays and "ubReports" arrays. i
                // counts the data sets added from this table, starts again at 0 for each table,
                // and is the index passed to BTN_AddData_By_TomlFile.
                foreach (Tomlet.Models.TomlValue value in document.GetArray("IEC61850_DataSet"))
                {
                    Tomlet.Models.TomlTable dataSetTable = (Tomlet.Models.TomlTable)value;
                    TomlArray datasets = dataSetTable.GetArray("datasets");


                    int i = 0;
                    foreach (Tomlet.Models.TomlValue datasetValue in datasets)
                    {
                        TomlArray dataset = (TomlArray)datasetValue;
                        // Prepares _DataSetForm without showing it. The first array element names
                        // the set, and BTN_NewDataSet creates the set before its entries are
                        // added.
                        BTN_DataSet_Click_Without_ShowDialog();
                        _DataSetForm.TB_DataSetName.Text = dataset[0].StringValue;
                        _DataSetForm.BTN_NewDataSet_Click(null, null);
                        foreach (Tomlet.Models.TomlValue DataValue in dataset)
                        {
                            /* datasets[0].StringValue =>  CXCBR_1$$ST$Loc$stVal*/
                            if (DataValue.StringValue.Contains('$'))
                            {
                                // Dataset entries are "LN$FC$DO[$component[$attr[$sub]]]". Entries
                                // without '$' are skipped, which includes the dataset name at
                                // index 0 of dataset.
                                string[] objectLength = DataValue.StringValue.Split('$');
                                /*FC = "$ST$Loc$stVal"  (objectLength = 3)   就可寫成(objectLength.Length == 3)*/
                                if (objectLength.Length == 3)
                                {
                                    // Three parts (LN, FC, DO) pass "ALL". CreateICD later writes
                                    // this as an FCDA without daName, covering the whole object.
                                    _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "ALL", LN_table);
                                }
                                /*FC = "$MX$PhV$net$mag"  (objectLength = 5)   就可寫成(objectLength.Length > 4)*/
                                else if (objectLength.Length > 4)
                                {
                                    // With five or more parts, the component and the attribute are
                                    // turned into a short code. A q attribute gives component plus
                                    // q, for example phsA becomes "Aq" and c1 becomes "c1q". Any
                                    // other attribute except cVal gives the t form, such as "Bt".
                                    // A component outside the twelve listed adds nothing.
                                    if (objectLength[4] != "cVal")
                                    {
                                        if (objectLength[4] == "q")
                                        {
                                            if (objectLength[3] == "phsA")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "Aq", LN_table);
                                            }
                                            else if (objectLength[3] == "phsB")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "Bq", LN_table);
                                            }
                                            else if (objectLength[3] == "phsC")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "Cq", LN_table);
                                            }
                                            else if (objectLength[3] == "neut")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "neutq", LN_table);
                                            }
                                            else if (objectLength[3] == "net")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "netq", LN_table);
                                            }
                                            else if (objectLength[3] == "res")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "resq", LN_table);
                                            }
                                            else if (objectLength[3] == "phsAB")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "ABq", LN_table);
                                            }
                                            else if (objectLength[3] == "phsBC")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "BCq", LN_table);
                                            }
                                            else if (objectLength[3] == "phsCA")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "CAq", LN_table);
                                            }
                                            else if (objectLength[3] == "c1")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "c1q", LN_table);
                                            }
                                            else if (objectLength[3] == "c2")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "c2q", LN_table);
                                            }
                                            else if (objectLength[3] == "c3")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "c3q", LN_table);
                                            }
                                        }
                                        else
                                        {
                                            if (objectLength[3] == "phsA")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "At", LN_table);
                                            }
                                            else if (objectLength[3] == "phsB")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "Bt", LN_table);
                                            }
                                            else if (objectLength[3] == "phsC")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "Ct", LN_table);
                                            }
                                            else if (objectLength[3] == "neut")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "neutt", LN_table);
                                            }
                                            else if (objectLength[3] == "net")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "nett", LN_table);
                                            }
                                            else if (objectLength[3] == "res")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "rest", LN_table);
                                            }
                                            else if (objectLength[3] == "phsAB")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "ABt", LN_table);
                                            }
                                            else if (objectLength[3] == "phsBC")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "BCt", LN_table);
                                            }
                                            else if (objectLength[3] == "phsCA")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "CAt", LN_table);
                                            }
                                            else if (objectLength[3] == "c1")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "c1t", LN_table);
                                            }
                                            else if (objectLength[3] == "c2")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "c2t", LN_table);
                                            }
                                            else if (objectLength[3] == "c3")
                                            {
                                                _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], "c3t", LN_table);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // cVal entries read a sixth part. mag passes the component
                                        // as it is, such as "phsA", and anything else appends
                                        // "ang", giving "phsAang".
                                        if (objectLength[5] == "mag")
                                        {
                                            _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], (objectLength[3]), LN_table);
                                        }
                                        else
                                        {
                                            _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], (objectLength[3] + "ang"), LN_table);
                                        }
                                    }
                                }
                                else
                                {
                                    // Four parts pass the fourth as it is. For example, an entry
                                    // ending in $Pos$stVal passes "stVal".
                                    _DataSetForm.BTN_AddData_By_TomlFile(i, objectLength[0], objectLength[1], objectLength[2], (objectLength[3]), LN_table);
                                }
                            }
                        }
                        i++;
                    }

                    #region Create Report
                    // Each ubReports array prepares _ReportForm without showing it, fills its
                    // fields and then runs Create as the button would.
                    foreach (Tomlet.Models.TomlValue ReportValue in dataSetTable.GetArray("ubReports"))
                    {
                        TomlArray report = (TomlArray)ReportValue;
                        BTN_Report_Click_Without_ShowDialog();

                        _ReportForm.TB_Name.Text    = report[0].StringValue;
                        _ReportForm.TB_rptID.Text   = report[1].StringValue;
                        // Report arrays are read by fixed position: 0 name, 1 rptID, 3 dataset
                        // name, 4 trigger bits, 5 optional-field bits, 7 integrity period.
                        _ReportForm.TB_intgPd.Text  = report[7].StringValue;

                        // FindStringExact returns -1 when no data set has exactly that name, which
                        // leaves the combo with no selection.
                        _ReportForm.CB_DataSet.SelectedIndex = _ReportForm.CB_DataSet.FindStringExact(report[3].StringValue);
                        #region trgOps flag
                        try
                        {
                            // Missing or non-numeric trigger text falls back to 0, which leaves
                            // every trigger box unchecked.
                            gatewayReport_trgOps = (ushort)int.Parse(report[4].StringValue);
                        }
                        catch
                        {
                            gatewayReport_trgOps = 0;
                        }
                        // Trigger bits: 1 dchg, 2 qchg, 4 dupd, 8 integrity, 16 GI. For example, 25
                        // sets dchg, integrity and GI.
                        _ReportForm.Check_dchg.Checked = (gatewayReport_trgOps & 1) == 1;
                        _ReportForm.Check_qchg.Checked = (gatewayReport_trgOps & 2) == 2;
                        _ReportForm.Check_dupd.Checked = (gatewayReport_trgOps & 4) == 4;

                        _ReportForm.Check_Integrity.Checked = (gatewayReport_trgOps & 8) == 8;
                        _ReportForm.Check_GI.Checked = (gatewayReport_trgOps & 16) == 16;
                        #endregion
                        #region optFields flag
                        try
                        {
                            // The same fallback applies here: unparseable text leaves every
                            // optional-field box unchecked.
                            gatewayReport_optFields = (ushort)int.Parse(report[5].StringValue);
                        }
                        catch
                        {
                            gatewayReport_optFields = 0;
                        }

                        // Optional-field bits: 1 SN, 2 RTS, 4 RFI, 8 DSN, 16 DR, 32 BO, 64 EID, 128
                        // CR. For example, 3 sets SN and RTS.
                        _ReportForm.Check_SN.Checked = (gatewayReport_optFields & 1) != 0;
                        _ReportForm.Check_RTS.Checked = (gatewayReport_optFields & 2) != 0;
                        _ReportForm.Check_RFI.Checked = (gatewayReport_optFields & 4) != 0;
                        _ReportForm.Check_DSN.Checked = (gatewayReport_optFields & 8) != 0;
                        _ReportForm.Check_DR.Checked = (gatewayReport_optFields & 16) != 0;
                        _ReportForm.Check_BO.Checked = (gatewayReport_optFields & 32) != 0;
                        _ReportForm.Check_EID.Checked = (gatewayReport_optFields & 64) != 0;
                        _ReportForm.Check_CR.Checked = (gatewayReport_optFields & 128) != 0;
                        #endregion

                        _ReportForm.BTN_Create_Click(null, null);
                    }
                    #endregion
                }
                #endregion

                #region IEC61850_server_connection  
                // The n-th connection fills tab n and MB_Slave[n]. From the second one on,
                // selecting the last "New" tab fires tabControl1_SelectedIndexChanged, which adds
                // the page that this connection then fills.
                int Index_Table = 0;
                foreach (Tomlet.Models.TomlValue connectionValue in document.GetArray("IEC61850_server_connection"))
                {
                    Tomlet.Models.TomlTable connection = (Tomlet.Models.TomlTable)connectionValue;
                    if (Index_Table != 0)
                    {
                        tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1;    //Add page
                    }
                    tabControl1.TabPages[Index_Table].Text= connection.GetString("name");

                    MB_Slave[Index_Table].Focus();                    

                    MB_Slave[Index_Table].TB_MB_NodeID.Text = connection.GetInteger("Modbus_slave_address").ToString();
                    
                    ipv4Bytes = IPAddress.Parse(connection.GetString("Modbus_address")).GetAddressBytes();
                    MB_Slave[Index_Table].TB_MB_IP1.Text = ipv4Bytes[0].ToString();
                    MB_Slave[Index_Table].TB_MB_IP2.Text = ipv4Bytes[1].ToString();
                    MB_Slave[Index_Table].TB_MB_IP3.Text = ipv4Bytes[2].ToString();
                    MB_Slave[Index_Table].TB_MB_IP4.Text = ipv4Bytes[3].ToString();

                    MB_Slave[Index_Table].TB_MB_Port.Text = connection.GetInteger("Modbus_port").ToString();
                    // Only the exact text "True" checks the box. "true", "1" or anything else
                    // leaves it unchecked.
                    if (connection.GetString("Clear0") == "True")
                    {
                        MB_Slave[Index_Table].CBK_to0.Checked = true;
                    }
                    else
                    {
                        MB_Slave[Index_Table].CBK_to0.Checked = false;
                    }

                    // The slave settings are applied before any polling command is added for this
                    // slave.
                    MB_Slave[Index_Table].BTN_6s_Apply_Click(null, null);

                    #region Add data from .toml file
                    #region polling_coils
                    // Each polling entry is [start address, length, polling time] as strings. The
                    // function index is 0 for coils, 1 for discrete inputs, 2 for holding
                    // registers and 3 for input registers, and each entry is committed through
                    // AddCmd.
                    foreach (Tomlet.Models.TomlValue value in connection.GetArray("polling_coils"))
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        MB_Slave[Index_Table].CB_Function.SelectedIndex = 0;
                        MB_Slave[Index_Table].TB_StartAddr.Text         = TomlArray[0].StringValue;
                        MB_Slave[Index_Table].TB_Length.Text            = TomlArray[1].StringValue;
                        MB_Slave[Index_Table].TB_PollingTime.Text       = TomlArray[2].StringValue;

                        MB_Slave[Index_Table].BTN_AddCmd_Click(null, null);
                    }
                    #endregion
                    #region polling_discreteInputs
                    foreach (Tomlet.Models.TomlValue value in connection.GetArray("polling_discreteInputs"))
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        MB_Slave[Index_Table].CB_Function.SelectedIndex = 1;
                        MB_Slave[Index_Table].TB_StartAddr.Text         = TomlArray[0].StringValue;
                        MB_Slave[Index_Table].TB_Length.Text            = TomlArray[1].StringValue;
                        MB_Slave[Index_Table].TB_PollingTime.Text       = TomlArray[2].StringValue;

                        MB_Slave[Index_Table].BTN_AddCmd_Click(null, null);
                    }
                    #endregion
                    #region polling_holdingRegisters
                    u = 0;
                    Polling_Array = connection.GetArray("polling_holdingRegisters");
                    Unit_Array    = connection.GetArray("Unit_holdingRegisters");
                    Format_Array  = connection.GetArray("Format_holdingRegisters");

                    // Holding units map Int16 to 0, UInt16 to 1, Int32 to 2 and Float to 3. Int64
                    // is not mapped here and keeps the slot's earlier value. For example,
                    // ["UInt16"] as the second entry sets UnitType[1] to 1.
                    foreach (Tomlet.Models.TomlValue value in Unit_Array)
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        if (TomlArray[0].StringValue == "Int16")
                            UnitType[u] = 0;
                        else if (TomlArray[0].StringValue == "UInt16")
                            UnitType[u] = 1;
                        else if (TomlArray[0].StringValue == "Int32")
                            UnitType[u] = 2;
                        else if (TomlArray[0].StringValue == "Float")
                            UnitType[u] = 3;

                        u++;
                    }
                    u = 0;
                    foreach (Tomlet.Models.TomlValue value in Format_Array)
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        // Formats map AB CD to 0, CD AB to 1, BA DC to 2 and DC BA to 3, by
                        // position like the units.
                        if (TomlArray[0].StringValue == "AB CD")
                            FormatType[u] = 0;
                        else if (TomlArray[0].StringValue == "CD AB")
                            FormatType[u] = 1;
                        else if (TomlArray[0].StringValue == "BA DC")
                            FormatType[u] = 2;
                        else if (TomlArray[0].StringValue == "DC BA")
                            FormatType[u] = 3;

                        u++;
                    }

                    u = 0;
                    foreach (Tomlet.Models.TomlValue value in Polling_Array)
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        MB_Slave[Index_Table].CB_Function.SelectedIndex = 2;
                        MB_Slave[Index_Table].TB_StartAddr.Text         = TomlArray[0].StringValue;
                        MB_Slave[Index_Table].TB_Length.Text            = TomlArray[1].StringValue;
                        MB_Slave[Index_Table].TB_PollingTime.Text       = TomlArray[2].StringValue;
                        // The u-th polling entry takes the u-th unit and format. The Unit and
                        // Format arrays therefore need at least as many entries as
                        // polling_holdingRegisters, or the extra commands reuse stale slots.
                        MB_Slave[Index_Table].CB_Unit.SelectedIndex     =UnitType[u];
                        MB_Slave[Index_Table].CB_Format.SelectedIndex   = FormatType[u];

                        MB_Slave[Index_Table].BTN_AddCmd_Click(null, null);
                        u++;
                    }
                    u = 0;
                    #endregion
                    #region polling_inputRegisters
                    Polling_Array = connection.GetArray("polling_inputRegisters");  //get data from toml file
                    Unit_Array = connection.GetArray("Unit_inputRegisters");
                    Format_Array = connection.GetArray("Format_inputRegisters");

                    // Input registers also accept Int64, which maps to index 4.
                    foreach (Tomlet.Models.TomlValue value in Unit_Array)
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        if (TomlArray[0].StringValue == "Int16")
                        {
                            UnitType[u] = 0;
                        }
                        else if (TomlArray[0].StringValue == "UInt16")
                        {
                            UnitType[u] = 1;
                        }
                        else if (TomlArray[0].StringValue == "Int32")
                        {
                            UnitType[u] = 2;
                        }
                        else if (TomlArray[0].StringValue == "Float")
                        {
                            UnitType[u] = 3;
                        }
                        else if (TomlArray[0].StringValue == "Int64")
                        {
                            UnitType[u] = 4;
                        }
                        u++;
                    }
                    u = 0;
                    foreach (Tomlet.Models.TomlValue value in Format_Array)
                    {
                        TomlArray TomlArray = (TomlArray)value;
                        if (TomlArray[0].StringValue == "AB CD")
                            FormatType[u] = 0;
                        else if (TomlArray[0].StringValue == "CD AB")
                            FormatType[u] = 1;
                        else if (TomlArray[0].StringValue == "BA DC")
                            FormatType[u] = 2;
                        else if (TomlArray[0].StringValue == "DC BA")
                            FormatType[u] = 3;
                        u++;
                    }

                    u = 0;
                    foreach (Tomlet.Models.TomlValue value in Polling_Array)
                    {
                        TomlArray TomlArray = (TomlArray)value;

                        MB_Slave[Index_Table].CB_Function.SelectedIndex = 3;
                        MB_Slave[Index_Table].TB_StartAddr.Text         = TomlArray[0].StringValue;
                        MB_Slave[Index_Table].TB_Length.Text            = TomlArray[1].StringValue;
                        MB_Slave[Index_Table].TB_PollingTime.Text       = TomlArray[2].StringValue;

                        MB_Slave[Index_Table].CB_Unit.SelectedIndex = UnitType[u];
                        MB_Slave[Index_Table].CB_Format.SelectedIndex = FormatType[u];

                        MB_Slave[Index_Table].BTN_AddCmd_Click(null, null);
                        u++;
                    }
                    u = 0;
                    #endregion
                    // Marks this slave's table as changed after its commands are loaded.
                    TableChange[Index_Table] = true;
                    Index_Table++;  //如果使用多個connection,Index_Table須做增減。     
                    #endregion
                }
                #endregion
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void networkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed once it closes.
            Network_Form networkForm = new Network_Form();
            networkForm.ShowDialog();
            networkForm.Dispose();
        }
        #endregion

        private void TB_IP1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A dot moves focus to the next octet box instead of being typed, so an address can be
            // entered straight through.
            if (e.KeyChar == '.')
            {
                e.KeyChar = (char)0;//this is for stop shift to next textbox
                TB_IP2.Focus();
            }
        }
        private void TB_IP2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                e.KeyChar = (char)0;//this is for stop shift to next textbox
                TB_IP3.Focus();
            }
        }

        private void TB_IP3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                e.KeyChar = (char)0;//this is for stop shift to next textbox
                TB_IP4.Focus();
            }
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Maps a data object name to its class name, and returns "ERR" for any name not listed.
        /// CreateICD uses the result to choose DOIs and builds DO types as "my" plus the class. For
        /// example, "PhV" gives "WYE" and then myWYE.
        /// </summary>
        private string Get_ObjectType(string ObjectName)
        {
            switch (ObjectName)
            {
                case "PhV": //Phase-to-ground voltage' 'DC'
                case "A": //Phase current
                case "W": //Active power
                case "Var": //Reactive power
                case "VA": //Apparent power
                case "PF": //Power factor
                case "HKf":
                case "ThdA":
                case "ThdOddA":
                case "ThdEvnA":
                case "ThdPhV":
                case "ThdOddPhV":
                case "HCfA":
                    return "WYE";

                case "AnIn":
                case "Hz":
                case "TotW":
                case "TotVAr":
                case "TotVA":
                case "TotPF":
                    return "MV";

                case "Pos": //Switch position
                case "DPCSO":
                    return "DPC"; // Switch position                

                case "Ind":
                case "Loc":
                    return "SPS"; // Switch status
                case "IntIn":
                case "OpCnt":
                    return "INS";
                case "AnOut":
                    return "APC";
                case "SPCSO":
                case "BlkOpn":  //Switch blocked opening
                case "BlkCls":  //Switch blocked Closing
                    return "SPC";

                case "ISCSO":
                    return "INC";

                case "PPV":
                case "ThdPPV":
                case "ThdOddPPV":
                case "ThdEvnPPV":
                    return "DEL";

                case "SeqA":
                case "SeqV":
                    return "SEQ";

                case "SwTyp":
                    return "ENS";
                case "TotVAh":
                case "TotWh":
                case "TotVArh":
                case "SupWh":
                case "SupVArh":
                case "DmdWh":
                case "DmdVArh":
                    return "BCR";
                default:
                    return "ERR";
            }
        }
    }
}

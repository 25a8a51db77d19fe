/*
 * Covers the first jobs in the main window: the starting layout, the gateway identity block,
 * Modbus slave pages with their command lists, logical node tabs and data object rows. The
 * internal static helpers at the top type values and press buttons in the order the form expects.
 * GatewayTests and Scenario import them through using static, so they are the shared steps for
 * building any configuration. Checks look at enabled states, fields read by name, tab texts,
 * messages and grid row counts after each step.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Config_Utility.Page;
using Xunit;

namespace Config_Utility.Tests
{
    /// <summary>Jobs 1 to 5: start, gateway identity, Modbus slaves, logical nodes, data objects.</summary>
    public class MainWindowTests
    {
        internal static void ApplyGateway(Form1 form, string ip1 = "127")
        {
            Ui.Type(form, "TB_IP1", ip1);
            Ui.Type(form, "TB_IP2", "0");
            Ui.Type(form, "TB_IP3", "0");
            Ui.Type(form, "TB_IP4", "1");
            Ui.Type(form, "TB_Port", "102");
            Ui.Type(form, "TB_GatewayName", "GW");
            Ui.Type(form, "TB_LD", "MYLD");
            Ui.Click(form, "BTN_Apply");
        }

        /// <summary>
        /// Returns the Modbus_Page hosted as the first control of the slave tab at the given index
        /// in tabControl1.
        /// </summary>
        internal static Modbus_Page Slave(Form1 form, int index)
        {
            return (Modbus_Page)Ui.Find<TabControl>(form, "tabControl1").TabPages[index].Controls[0];
        }

        internal static void ApplySlave(Modbus_Page page, string id)
        {
            Ui.Type(page, "TB_MB_NodeID", id);
            Ui.Type(page, "TB_MB_IP1", "127");
            Ui.Type(page, "TB_MB_IP2", "0");
            Ui.Type(page, "TB_MB_IP3", "0");
            Ui.Type(page, "TB_MB_IP4", "1");
            Ui.Type(page, "TB_MB_Port", "502");
            Ui.Click(page, "BTN_6s_Apply");
        }

        /// <summary>
        /// Picks the function by combo index, sets start and length as typed and a polling time of
        /// 1000, then adds the command.
        /// </summary>
        internal static void AddCommand(Modbus_Page page, int function, string start, string length, int unit = 0)
        {
            Ui.Find<ComboBox>(page, "CB_Function").SelectedIndex = function;
            // A unit is chosen only for function indexes 2 and up; for 0 and 1 the unit combo is
            // left untouched.
            if (function > 1)
            {
                Ui.Find<ComboBox>(page, "CB_Unit").SelectedIndex = unit;
            }
            Ui.Type(page, "TB_StartAddr", start);
            Ui.Type(page, "TB_Length", length);
            Ui.Type(page, "TB_PollingTime", "1000");
            Ui.Click(page, "BTN_AddCmd");
        }

        /// <summary>
        /// Adds a node from prefix, class and instance, then returns the grid of the last tab in
        /// tabControl2, where the new node's tab is appended.
        /// </summary>
        internal static DataGridView AddLogicNode(Form1 form, string ln, string instance, string prefix = "")
        {
            Ui.Type(form, "TB_Prefix", prefix);
            Ui.Find<ComboBox>(form, "CB_LN").SelectedItem = ln;
            Ui.Type(form, "TB_Instance", instance);
            Ui.Click(form, "BTN_LNAdd");
            TabControl tabs = Ui.Find<TabControl>(form, "tabControl2");
            // Selecting the new tab matters, because AddObject works on the selected node.
            tabs.SelectedIndex = tabs.TabPages.Count - 1;
            return (DataGridView)tabs.SelectedTab.Controls[0];
        }

        /// <summary>
        /// Adds the named data object to whichever node tab is selected.
        /// </summary>
        internal static void AddObject(Form1 form, string name)
        {
            Ui.Find<ComboBox>(form, "CB_DataObject").SelectedItem = name;
            Ui.Click(form, "BTN_ObjectAdd");
        }

        [Fact]
        public void Start_OpensFirstSlavePageWithLogicalNodesLocked()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                TabControl slaves = Ui.Find<TabControl>(form, "tabControl1");
                // A fresh window has one slave page plus the New tab. The node panel and Finish
                // stay disabled until the identity is applied.
                Assert.Equal(new[] { "MBSlave_1", "New" }, slaves.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.IsType<Modbus_Page>(slaves.TabPages[0].Controls[0]);
                Assert.False(Ui.Find<Panel>(form, "panel2").Enabled);
                Assert.False(Ui.Find<Button>(form, "BTN_Finish").Enabled);
            });
        }

        [Fact]
        public void Apply_StoresAndLocksIdentity_CancelUnlocks()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                ApplyGateway(form);
                Assert.Equal("127.0.0.1", Ui.Field(form, "Gateway_IP"));
                // The port is stored as a ushort, so the expected value is cast for Equal to
                // match.
                Assert.Equal((ushort)102, Ui.Field(form, "Gateway_Port"));
                Assert.Equal("GW", Ui.Field(form, "IEDname"));
                Assert.False(Ui.Find<TextBox>(form, "TB_IP1").Enabled);
                Assert.False(Ui.Find<Button>(form, "BTN_Apply").Enabled);
                Assert.True(Ui.Find<Panel>(form, "panel2").Enabled);
                Assert.True(Ui.Find<Button>(form, "BTN_Finish").Enabled);

                // Cancel undoes the lock: the identity boxes and Apply come back, and the node
                // panel is disabled again.
                Ui.Click(form, "BTN_Cancel");
                Assert.True(Ui.Find<TextBox>(form, "TB_IP1").Enabled);
                Assert.True(Ui.Find<Button>(form, "BTN_Apply").Enabled);
                Assert.False(Ui.Find<Panel>(form, "panel2").Enabled);
            });
        }

        [Fact]
        public void Apply_RefusesBadOctetAndLocksNothing()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                // An octet of 300 is out of range, so Apply shows Error IP!!, stores an empty
                // address and locks nothing.
                ApplyGateway(form, "300");
                Assert.Contains("Error IP!!", Ui.Messages);
                Assert.True(Ui.Find<TextBox>(form, "TB_IP1").Enabled);
                Assert.False(Ui.Find<Panel>(form, "panel2").Enabled);
                Assert.Equal("", Ui.Field(form, "Gateway_IP"));
            });
        }

        [Fact]
        public void ModbusSlaves_NewTabAddsPage_CommandsAreCheckedListedAndDeleted()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                TabControl slaves = Ui.Find<TabControl>(form, "tabControl1");
                // Selecting the New tab inserts MBSlave_2 before it, so New stays last.
                slaves.SelectedIndex = 1;
                Assert.Equal(new[] { "MBSlave_1", "MBSlave_2", "New" }, slaves.TabPages.Cast<TabPage>().Select(p => p.Text));

                slaves.SelectedIndex = 0;
                Modbus_Page page = Slave(form, 0);
                ApplySlave(page, "1");
                Assert.False(Ui.Find<TextBox>(page, "TB_MB_NodeID").Enabled);
                // Cancel unlocks the slave's fields; Apply is pressed again so that commands can
                // be added.
                Ui.Click(page, "BTN_6s_Cancel");
                Assert.True(Ui.Find<TextBox>(page, "TB_MB_NodeID").Enabled);
                Ui.Click(page, "BTN_6s_Apply");
                // The first command takes addresses 0 to 9, so the next one, starting at 5,
                // overlaps it.
                AddCommand(page, 2, "0", "10");
                AddCommand(page, 2, "5", "4");
                AddCommand(page, 3, "0", "3", 2);
                AddCommand(page, 0, "0", "200");
                AddCommand(page, 2, "65530", "10");
                // Each refused add gives one message in order: the overlap at address 5, Error
                // Length!! for start 0 length 3 with unit 2, the limit for length 200, and Error
                // Length!! for start 65530 length 10. Only the first command survives.
                Assert.Equal(new[] { "[Address : 5] has already existed!!", "Error Length!!", "Length should < 100", "Error Length!!" }, Ui.Messages);
                Assert.Single(page.Modbus_Cmd_table.Rows.Cast<DataRow>());
                // CmdCount[2] holds one entry per address used with function index 2, so start 0
                // with length 10 gives ten.
                Assert.Equal(10, page.CmdCount[2].Count);

                // Deleting the only command row empties both the table and the address list for
                // that function.
                Ui.Find<DataGridView>(page, "dataGridView1").Rows[0].Selected = true;
                Ui.Click(page, "BTN_DelCmd");
                Assert.Empty(page.Modbus_Cmd_table.Rows);
                Assert.Empty(page.CmdCount[2]);

                // The pages after a closed one are numbered again, tab and page alike.
                Ui.Click(page, "BTN_Close");
                Assert.Equal(new[] { "MBSlave_1", "New" }, slaves.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("MBSlave_1", Slave(form, 0).Name);
            });
        }

        [Fact]
        public void LogicalNodes_TabPerNode_EmptyInstanceAndDuplicateRefused()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                ApplyGateway(form);
                TabControl nodes = Ui.Find<TabControl>(form, "tabControl2");
                ComboBox objects = Ui.Find<ComboBox>(form, "CB_DataObject");
                // Prefix Q, class MMXU and instance 1 make the tab text QMMXU1. GGIO12 and GGIO2
                // are distinct names although both use class GGIO.
                AddLogicNode(form, "MMXU", "1", "Q");
                AddLogicNode(form, "GGIO", "12");
                AddLogicNode(form, "GGIO", "2");
                // A node added beside the selected one leaves the selected node's object list as it is.
                Ui.Find<ComboBox>(form, "CB_LN").SelectedItem = "MHAI";
                Ui.Type(form, "TB_Instance", "1");
                Ui.Click(form, "BTN_LNAdd");
                // The object list still holds the seven entries of the selected GGIO2 node.
                Assert.Equal(7, objects.Items.Count);
                AddLogicNode(form, "GGIO", "1");
                Assert.Equal(new[] { "QMMXU1", "GGIO12", "GGIO2", "MHAI1", "GGIO1" }, nodes.TabPages.Cast<TabPage>().Select(p => p.Text));

                // An empty instance is refused first and GGIO2 is refused as a duplicate, so the
                // tab count stays five.
                AddLogicNode(form, "GGIO", "");
                AddLogicNode(form, "GGIO", "2");
                Assert.Equal(new[] { "Please enter Instance", "Logic Node NameDuplicate" }, Ui.Messages);
                Assert.Equal(5, nodes.TabPages.Count);

                // Deleting the selected first tab removes QMMXU1 both from the tabs and from
                // LN_table, whose first row becomes a GGIO node.
                nodes.SelectedIndex = 0;
                Ui.Click(form, "BTN_LNDelete");
                Assert.Equal(new[] { "GGIO12", "GGIO2", "MHAI1", "GGIO1" }, nodes.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("GGIO", ((DataTable)Ui.Field(form, "LN_table")).Rows[0]["LN_Name"]);

                // Clear removes every tab and every LN_table row.
                Ui.Click(form, "BTN_LNClear");
                Assert.Empty(nodes.TabPages);
                Assert.Empty(((DataTable)Ui.Field(form, "LN_table")).Rows);
                // With no node, adding an object does nothing.
                Ui.Click(form, "BTN_ObjectAdd");
            });
        }

        [Fact]
        public void DataObjects_RowsPerClass_RenameReachesGroup_DuplicatePutBack()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                ApplyGateway(form);
                DataGridView grid = AddLogicNode(form, "MMXU", "1");
                AddObject(form, "PhV");
                AddObject(form, "Hz");
                AddObject(form, "PPV");
                // Counted per object in the order added: PhV adds 12 rows, Hz 1 and PPV 6.
                Assert.Equal(12 + 1 + 6, grid.RowCount);
                // Add100 appends 600 rows, written in the assertion as 100 groups of 6.
                Ui.Click(form, "BTN_Add100");
                Assert.Equal(12 + 1 + 6 + 6 * 100, grid.RowCount);
                Ui.Click(form, "BTN_ObjectClear");
                Assert.Equal(0, grid.RowCount);

                // MSQI1 becomes tab 1 after the first node; its grid is checked at the end to show
                // that deleting in XCBR1 leaves it alone.
                AddLogicNode(form, "MSQI", "1");
                AddObject(form, "SeqA");
                grid = AddLogicNode(form, "XCBR", "1");
                AddObject(form, "Pos");
                AddObject(form, "Loc");
                AddObject(form, "Pos");
                // Instances are numbered per class, so the second Pos is Pos2. Pos takes two rows
                // and Loc one.
                Assert.Equal(new[] { "Pos1", "Pos1", "Loc1", "Pos2", "Pos2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DOName"].Value));

                // Renaming one row of Pos1 renames both rows of that object.
                grid.Rows[0].Cells["DOName"].Value = "Breaker";
                Assert.Equal(new[] { "Breaker", "Breaker", "Loc1", "Pos2", "Pos2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DOName"].Value));
                // breaker differs from Breaker only in case, yet counts as a duplicate: the cell
                // reverts to Loc1, and this is the only message shown.
                grid.Rows[2].Cells["DOName"].Value = "breaker";
                Assert.Equal("Loc1", grid.Rows[2].Cells["DOName"].Value);
                Assert.Single(Ui.Messages);

                // Deleting one row of Pos2 removes both its rows, leaving 3, while the MSQI1 grid
                // on tab 1 keeps its 7 rows.
                grid.Rows[3].Selected = true;
                Ui.Click(form, "BTN_ObjectDelete");
                Assert.Equal(3, grid.RowCount);
                TabControl nodes = Ui.Find<TabControl>(form, "tabControl2");
                Assert.Equal(7, ((DataGridView)nodes.TabPages[1].Controls[0]).RowCount);
            });
        }
    }
}

/*
 * Drives the configuration window through Modbus mapping, data sets, reports, command clearing,
 * and save and open, then checks what each step leaves behind. Each test builds a fresh main
 * window inside Ui.Run and sets it up with the MainWindowTests helpers or Scenario.Build. It then
 * clicks buttons, cells and menus and compares grid cells, the window's RepeatCmd address lists,
 * the Report_Table rows, Form1.DataSet and the messages collected in Ui.Messages. A dialog handler
 * is always queued with Ui.OnDialog before the click or menu item that opens that dialog, so the
 * modal dialog is answered from inside the test. Used and Column turn window state into plain
 * lists that assertions can compare.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Config_Utility.Page;
using Xunit;
using static Config_Utility.Tests.MainWindowTests;

namespace Config_Utility.Tests
{
    /// <summary>Jobs 6 to 9: Modbus mapping, data sets, reports, save and open.</summary>
    public class DialogTests
    {
        /// <summary>Every address the window marks as mapped, over all slaves and tables.</summary>
        internal static List<int> Used(Form1 form)
        {
            List<ushort>[,] used = (List<ushort>[,])Ui.Field(form, "RepeatCmd");
            // Cast over the rectangular array visits every cell in row-major order, so all lists
            // are flattened into one and duplicate addresses are kept, which lets a leaked address
            // show up in the comparisons.
            return used.Cast<List<ushort>>().SelectMany(addresses => addresses.Select(a => (int)a)).ToList();
        }

        private static string[] Column(DataGridView grid, string column)
        {
            // A null cell reads as an empty string, so a row never mapped and a row mapped to an
            // empty string compare the same.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[column].Value ?? "").ToString()).ToArray();
        }

        [Fact]
        public void Mapping_CellClickMapsFreeAddress_AutoMappingMapsEveryRow()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                ApplyGateway(form);
                Modbus_Page slave = Slave(form, 0);
                ApplySlave(slave, "1");
                AddCommand(slave, 3, "10", "20");
                AddCommand(slave, 2, "0", "4");
                DataGridView grid = AddLogicNode(form, "MMXU", "1");
                AddObject(form, "Hz");
                // The first click takes address 10, the start of the command added with 3, "10",
                // "20", and that address becomes the only one recorded in RepeatCmd.
                Ui.ClickCell(grid, "MappingModbus", 0);
                Assert.Equal("MBSlave_1/AI0/10", grid.Rows[0].Cells["MappingModbus"].Value);
                Assert.Equal("Int16", grid.Rows[0].Cells["DOUnit"].Value);
                Assert.Equal(new[] { 10 }, Used(form));

                // Deleting a group from an unmapped row frees the addresses of its mapped rows.
                AddObject(form, "PhV");
                Ui.ClickCell(grid, "MappingModbus", 1);
                grid.ClearSelection();
                // Row 2 is the unmapped row of the PhV group, while row 1 was mapped just above;
                // only 10 may remain afterwards.
                grid.Rows[2].Selected = true;
                Ui.Click(form, "BTN_ObjectDelete");
                Assert.Equal(new[] { 10 }, Used(form));

                // A mapping in a command other than the selected one still keeps the page.
                DataGridView commands = Ui.Find<DataGridView>(slave, "dataGridView1");
                commands.ClearSelection();
                commands.Rows[0].Selected = true;
                Ui.Click(slave, "BTN_Close");
                Assert.Equal("Address has been selected in the Object Mapping. Please delete the object first.", Ui.Messages.Last());
                // Assert.Same shows the refused close neither removed nor replaced the first slave
                // page.
                Assert.Same(slave, Slave(form, 0));

                AddObject(form, "PhV");
                Ui.Click(form, "BTN_AutoMapping");
                string[] mapped = Column(grid, "MappingModbus");
                // Every row gets its own address on the AI0 table of slave 1, and the sorted
                // addresses must match RepeatCmd exactly, so no address is recorded twice or
                // dropped.
                Assert.Equal(13, mapped.Distinct().Count());
                Assert.All(mapped, m => Assert.StartsWith("MBSlave_1/AI0/", m));
                List<int> addresses = mapped.Select(m => int.Parse(m.Split('/')[2])).OrderBy(a => a).ToList();
                Assert.Equal(addresses, Used(form).OrderBy(a => a));

                // Clearing one node frees its own addresses only.
                DataGridView other = AddLogicNode(form, "MMXU", "2");
                AddObject(form, "Hz");
                Ui.ClickCell(other, "MappingModbus", 0);
                Ui.Click(form, "BTN_ObjectClear");
                // The list still equals the earlier one, so the Hz address taken on node 2 was
                // released and node 1's addresses were untouched.
                Assert.Equal(addresses, Used(form).OrderBy(a => a));

                // A point moved to another slave and unit frees its old registers on the old slave.
                Ui.Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Modbus_Page second = Slave(form, 1);
                ApplySlave(second, "2");
                // This command on slave 2 starts at 0, which is where the overflow row is expected
                // below.
                AddCommand(second, 3, "0", "2", 3);
                for (int i = 0; i < 8; i++)
                {
                    AddObject(form, "Hz");
                }
                Ui.Click(form, "BTN_AutoMapping");
                // The eighth new Hz row is the one placed on slave 2, at the first address of the
                // command added above.
                Assert.Equal("MBSlave_2/AI0/0", other.Rows[7].Cells["MappingModbus"].Value);
                other.ClearSelection();
                other.Rows[0].Selected = true;
                Ui.Click(form, "BTN_ObjectDelete");
                // Deleting row 0 shifts the slave-2 row to index 6. Clicking its cell remaps it to
                // slave 1, address 23.
                Ui.ClickCell(other, "MappingModbus", 6);
                Assert.Equal("MBSlave_1/AI0/23", other.Rows[6].Cells["MappingModbus"].Value);
                // RepeatCmd at [1, 3] held the old slave-2 register, so it must now be empty.
                Assert.Empty(((List<ushort>[,])Ui.Field(form, "RepeatCmd"))[1, 3]);

                // With every address in use the dialog lists nothing and maps nothing.
                AddObject(form, "Hz");
                Ui.ClickCell(other, "MappingModbus", 7);
                AddObject(form, "Hz");
                // The dialog is closed without a choice, so row 8 keeps a null mapping.
                Ui.OnDialog<MappingForm>(dialog => dialog.Close());
                Ui.ClickCell(other, "MappingModbus", 8);
                Assert.Null(other.Rows[8].Cells["MappingModbus"].Value);
            });
        }

        [Fact]
        public void DataSets_NewAddDeleteDataAndDeleteSet_WithTheirChecks()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                ApplyGateway(form);
                AddLogicNode(form, "GGIO", "1");
                AddObject(form, "Ind");
                AddObject(form, "IntIn");
                int rowsAfterDelete = -1;
                // The handler runs when the BTN_DataSet click opens the dialog, so the assertions
                // on its outcome come after that click.
                Ui.OnDialog<DataSet_Form>(dialog =>
                {
                    // A name with a space yields "Invalid name!!", and the second DS1 yields the
                    // already-existed message; only the first DS1 is created.
                    Ui.Type(dialog, "TB_DataSetName", "bad name");
                    Ui.Click(dialog, "BTN_NewDataSet");
                    Ui.Type(dialog, "TB_DataSetName", "DS1");
                    Ui.Click(dialog, "BTN_NewDataSet");
                    Ui.Type(dialog, "TB_DataSetName", "DS1");
                    Ui.Click(dialog, "BTN_NewDataSet");
                    DataGridView source = Ui.Find<DataGridView>(dialog, "dataGridView1");
                    DataGridView set = Ui.Find<DataGridView>(dialog, "DS1");
                    source.Rows[0].Selected = true;
                    Ui.Click(dialog, "BTN_AddData");
                    // Adding row 0 a second time raises the duplicate message, so DS1 holds rows 0
                    // and 1 only.
                    Ui.Click(dialog, "BTN_AddData");
                    source.ClearSelection();
                    source.Rows[1].Selected = true;
                    Ui.Click(dialog, "BTN_AddData");
                    set.ClearSelection();
                    set.Rows[0].Selected = true;
                    Ui.Click(dialog, "BTN_DeleteData");
                    // The row count is captured inside the handler and checked once the dialog has
                    // finished.
                    rowsAfterDelete = set.RowCount;
                    Ui.Type(dialog, "TB_DataSetName", "Empty");
                    // The set named Empty gets no rows, and the check after the click expects only
                    // DS1 to remain.
                    Ui.Click(dialog, "BTN_NewDataSet");
                    Ui.Click(dialog, "BTN_Finish");
                });
                Ui.Click(form, "BTN_DataSet");
                Assert.Equal(new[] { "Invalid name!!", "The data set has already existed!!", "This object is duplicated" }, Ui.Messages);
                Assert.Equal(1, rowsAfterDelete);
                List<DataGridView> sets = Form1.DataSet;
                Assert.Equal(new[] { "DS1" }, sets.Select(s => s.Name));
                Assert.Equal(new[] { "IntIn1" }, Column(sets[0], "doName"));

                ((DataTable)Ui.Field(form, "Report_Table")).Rows.Add("RP1", "DS1", "R1", "0", "1", "1");
                Ui.OnDialog<DataSet_Form>(dialog =>
                {
                    Ui.Click(dialog, "BTN_DelDataSet");
                    Ui.Click(dialog, "BTN_Finish");
                });
                Ui.Click(form, "BTN_DataSet");
                Assert.Equal("The selected dataset has been selected in the report, please delete the report first", Ui.Messages.Last());
                Assert.Single(Form1.DataSet);
            });
        }

        [Fact]
        public void Reports_CreateModifyDelete_AndWithoutDataSetTheDialogCloses()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                ApplyGateway(form);
                Ui.Click(form, "BTN_Report");
                // With no data set the dialog does not open, and this message is the only one
                // recorded.
                Assert.Equal(new[] { "There isn't any data set to report!!" }, Ui.Messages);

                Scenario.Build(form);
                DataTable reports = (DataTable)Ui.Field(form, "Report_Table");
                Assert.Equal(new object[] { "RP1", "DS1", "RPT1", "1000", "9", "133" }, reports.Rows[0].ItemArray);

                Ui.OnDialog<Report_Form>(dialog =>
                {
                    Ui.Type(dialog, "TB_Name", "RP2");
                    Ui.Find<ComboBox>(dialog, "CB_DataSet").SelectedItem = "DS1";
                    // RPT1 repeats the rptID of RP1, so this first create is refused and only the
                    // retry with RPT2 creates RP2.
                    Ui.Type(dialog, "TB_rptID", "RPT1");
                    Ui.Type(dialog, "TB_intgPd", "500");
                    Ui.Click(dialog, "BTN_Create");
                    Ui.Type(dialog, "TB_rptID", "RPT2");
                    Ui.Click(dialog, "BTN_Create");
                    // Sorted as a header click sorts it, the grid shows RP2 above RP1.
                    DataGridView grid = Ui.Find<DataGridView>(dialog, "DGV_RCB");
                    grid.Sort(grid.Columns["name"], System.ComponentModel.ListSortDirection.Descending);
                    grid.ClearSelection();
                    // After the descending sort, row 1 is RP1, so RP1 is the report modified. The
                    // table keeps its own order, RP1 then RP2.
                    grid.Rows[1].Selected = true;
                    Ui.Type(dialog, "TB_intgPd", "2000");
                    // Checking GI changes the fifth value of RP1 from 9 to 25, that is, it adds
                    // 16, as the final assertion shows.
                    dialog.Check_GI.Checked = true;
                    Ui.Click(dialog, "BTN_Modify");
                    Assert.Equal(new object[] { "RP1", "RP2" }, reports.Rows.Cast<DataRow>().Select(r => r["name"]));
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    // Row 0 is RP2 in the sorted grid, so deleting it leaves RP1 alone in the
                    // table.
                    Ui.Click(dialog, "BTN_Delete");
                    Ui.Click(dialog, "BTN_Finish");
                });
                Ui.Click(form, "BTN_Report");
                Assert.Equal("The rptID RPT1 has already existed!!", Ui.Messages.Last());
                Assert.Single(reports.Rows.Cast<DataRow>());
                Assert.Equal(new object[] { "RP1", "DS1", "RPT1", "2000", "25", "133" }, reports.Rows[0].ItemArray);
            });
        }

        [Fact]
        public void Commands_ClearRefusedWhileMapped_DeleteAndClearSkipUnmappedObjects()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                Scenario.Build(form);
                Modbus_Page first = Slave(form, 0);
                Modbus_Page second = Slave(form, 1);
                // The private handler is invoked by reflection with a null sender. Scenario.Build
                // has mapped objects to this slave's commands, so the clear is refused and both
                // rows stay.
                first.GetType().GetMethod("BTN_ClearCmd_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(first, new object[] { null, System.EventArgs.Empty });
                Assert.Equal("Address has been selected in the Object Mapping. Please delete the object first.", Ui.Messages.Last());
                Assert.Equal(2, first.Modbus_Cmd_table.Rows.Count);
                TabControl slaves = Ui.Find<TabControl>(form, "tabControl1");
                // The second slave's tab is selected first. Its commands hold no mapped objects,
                // so the clear removes them all.
                slaves.SelectedIndex = 1;
                second.GetType().GetMethod("BTN_ClearCmd_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(second, new object[] { null, System.EventArgs.Empty });
                Assert.Empty(second.Modbus_Cmd_table.Rows);
                AddCommand(second, 0, "0", "4");
                AddCommand(second, 1, "0", "4");

                // Opened from a file, unmapped objects hold an empty mapping instead of none.
                string path = Path.GetFullPath("saved.conf");
                Ui.OnDialog<Form>(dialog => Ui.AnswerFileDialog(dialog, path));
                Ui.Menu(form, "saveToolStripMenuItem");
                Ui.OnDialog<Form>(dialog => Ui.AnswerFileDialog(dialog, path));
                Ui.Menu(form, "openToolStripMenuItem");
                slaves.SelectedIndex = 1;
                // The page is looked up again after opening, because the earlier reference may no
                // longer be the one shown.
                second = Slave(form, 1);
                DataGridView commands = Ui.Find<DataGridView>(second, "dataGridView1");
                commands.ClearSelection();
                commands.Rows[0].Selected = true;
                Ui.Click(second, "BTN_DelCmd");
                // Deleting a command works although objects loaded from the file carry an empty
                // mapping instead of none.
                Assert.Equal(1, second.Modbus_Cmd_table.Rows.Count);
                second.GetType().GetMethod("BTN_ClearCmd_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(second, new object[] { null, System.EventArgs.Empty });
                Assert.Empty(second.Modbus_Cmd_table.Rows);
            });
        }

        [Fact]
        public void SaveThenOpen_BringsBackTheSameConfiguration()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                Scenario.Build(form);
                // Both this test and the commands test write this same file in the working
                // directory.
                string path = Path.GetFullPath("saved.conf");
                // The snapshot is taken before saving and compared with a new window that has
                // opened the file, so every value must survive the round trip.
                Snapshot before = Snapshot.Of(form);
                Ui.OnDialog<Form>(dialog => Ui.AnswerFileDialog(dialog, path));
                Ui.Menu(form, "saveToolStripMenuItem");
                Assert.True(File.Exists(path));
                form.Close();

                Form1 opened = Ui.MainWindow();
                Ui.OnDialog<Form>(dialog => Ui.AnswerFileDialog(dialog, path));
                Ui.Menu(opened, "openToolStripMenuItem");
                before.AssertSame(Snapshot.Of(opened));
                // Loading rows into nodes other than the selected one raises no duplicate-name warning.
                Assert.DoesNotContain(Ui.Messages, m => m.Contains("already existing"));
            });
        }
    }
}

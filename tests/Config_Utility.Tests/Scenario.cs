/*
 * Builds one complete configuration in the order the main window requires. The gateway identity
 * comes first, then two Modbus slaves with commands, then logical nodes whose objects are partly
 * mapped to Modbus, and last a data set and a report built through their dialogs. GatewayTests
 * relies on the exact names and counts produced here, such as GW, QMMXU1, six DS1 entries and RP1
 * with rptID RPT1, so changing a step here moves those assertions.
 */
using System.Windows.Forms;
using Config_Utility.Page;
using static Config_Utility.Tests.MainWindowTests;

namespace Config_Utility.Tests
{
    /// <summary>
    /// A whole configuration typed into the main window: two slaves, nodes of several classes,
    /// mapped and unmapped objects, a data set and a report.
    /// </summary>
    internal static class Scenario
    {
        internal static void Build(Form1 form)
        {
            // Identity must be applied first, because the node panel stays disabled until then.
            ApplyGateway(form);
            TabControl slaves = Ui.Find<TabControl>(form, "tabControl1");
            Modbus_Page first = Slave(form, 0);
            ApplySlave(first, "1");
            AddCommand(first, 3, "0", "40");
            AddCommand(first, 1, "0", "8");
            // Selecting the New tab creates the second slave page, which is fetched only after
            // that.
            slaves.SelectedIndex = 1;
            Modbus_Page second = Slave(form, 1);
            second.CBK_to0.Checked = true;
            ApplySlave(second, "2");
            AddCommand(second, 2, "100", "4", 2);
            AddCommand(second, 0, "0", "4");
            slaves.SelectedIndex = 0;

            DataGridView mmxu = AddLogicNode(form, "MMXU", "1", "Q");
            AddObject(form, "Hz");
            AddObject(form, "PhV");
            AddObject(form, "PPV");
            // AutoMapping maps the three MMXU objects in one step, while GGIO below gets one
            // mapping by clicking a cell.
            Ui.Click(form, "BTN_AutoMapping");
            DataGridView ggio = AddLogicNode(form, "GGIO", "1");
            AddObject(form, "Ind");
            AddObject(form, "AnOut");
            // Only row 0 of the GGIO grid gets a Modbus mapping; its other rows stay unmapped.
            Ui.ClickCell(ggio, "MappingModbus", 0);
            AddLogicNode(form, "XCBR", "1");
            AddObject(form, "Pos");
            AddLogicNode(form, "MMTR", "1");
            AddObject(form, "TotWh");
            AddLogicNode(form, "MSQI", "1");
            AddObject(form, "SeqA");

            Ui.OnDialog<DataSet_Form>(dialog =>
            {
                Ui.Type(dialog, "TB_DataSetName", "DS1");
                Ui.Click(dialog, "BTN_NewDataSet");
                DataGridView source = Ui.Find<DataGridView>(dialog, "dataGridView1");
                DataGridView set = Ui.Find<DataGridView>(dialog, "DS1");
                // Source rows 0, 1, 2, 3, 5 and 7 are added one at a time, each selected alone,
                // giving the six DS1 entries.
                foreach (int row in new[] { 0, 1, 2, 3, 5, 7 })
                {
                    source.ClearSelection();
                    source.Rows[row].Selected = true;
                    Ui.Click(dialog, "BTN_AddData");
                }
                // daName is set for four entries, while rows 0 and 4 keep whatever the dialog
                // filled in.
                set.Rows[1].Cells["daName"].Value = "phsA.cVal.mag";
                set.Rows[2].Cells["daName"].Value = "phsAB.q";
                set.Rows[3].Cells["daName"].Value = "stVal";
                set.Rows[5].Cells["daName"].Value = "c1.cVal.ang";
                Ui.Click(dialog, "BTN_Finish");
            });
            Ui.Click(form, "BTN_DataSet");

            Ui.OnDialog<Report_Form>(dialog =>
            {
                Ui.Type(dialog, "TB_Name", "RP1");
                Ui.Find<ComboBox>(dialog, "CB_DataSet").SelectedItem = "DS1";
                Ui.Type(dialog, "TB_rptID", "RPT1");
                Ui.Type(dialog, "TB_intgPd", "1000");
                // Trigger and option boxes are set through the dialog's fields. The Test dialog
                // later reads back RPT1 and the reason-for-inclusion and sequence-number boxes.
                dialog.Check_dchg.Checked = true;
                dialog.Check_Integrity.Checked = true;
                dialog.Check_SN.Checked = true;
                dialog.Check_RFI.Checked = true;
                dialog.Check_CR.Checked = true;
                Ui.Click(dialog, "BTN_Create");
                // Create adds RP1 before Finish closes the dialog.
                Ui.Click(dialog, "BTN_Finish");
            });
            Ui.Click(form, "BTN_Report");
        }
    }
}

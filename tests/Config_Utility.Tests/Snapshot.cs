/*
 * Flattens a main window's configuration into ordered text lines: slaves with their commands,
 * logical nodes with their grid rows, used command slots, data sets and reports. AssertSame then
 * compares two windows as one string.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Config_Utility.Page;
using Xunit;

namespace Config_Utility.Tests
{
    /// <summary>What a configuration holds, read off the main window, to compare two windows.</summary>
    internal class Snapshot
    {
        private readonly List<string> lines = new List<string>();

        internal static Snapshot Of(Form1 form)
        {
            Snapshot s = new Snapshot();
            foreach (Modbus_Page slave in (List<Modbus_Page>)Ui.Field(form, "MB_Slave"))
            {
                s.lines.Add("slave " + slave.MBSlave_ID + " " + slave.MBSlave_IP + ":" + slave.MBSlave_Port + " clear0=" + slave.Clear0);
                // Commands are sorted, so two slaves with the same commands in a different row
                // order still match; the slaves themselves keep list order.
                s.lines.AddRange(slave.Modbus_Cmd_table.Rows.Cast<DataRow>().Select(r => "  cmd " + string.Join(",", r.ItemArray)).OrderBy(l => l));
            }
            TabControl nodes = Ui.Find<TabControl>(form, "tabControl2");
            foreach (TabPage node in nodes.TabPages)
            {
                s.lines.Add("ln " + node.Text);
                // This assumes each node page's grid is its first control.
                foreach (DataGridViewRow row in ((DataGridView)node.Controls[0]).Rows)
                {
                    // Null cells become empty strings, so null and "" compare as equal.
                    s.lines.Add("  " + string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(c => (c.Value ?? "").ToString())));
                }
            }
            // Only non-empty slots of the 32 by 4 grid are recorded, with values sorted: a slot
            // [3,1] holding 7 and 2 gives "used 3,1: 2,7".
            List<ushort>[,] used = (List<ushort>[,])Ui.Field(form, "RepeatCmd");
            for (int i = 0; i < 32; i++)
                for (int j = 0; j < 4; j++)
                    if (used[i, j].Count > 0)
                        s.lines.Add("used " + i + "," + j + ": " + string.Join(",", used[i, j].OrderBy(a => a)));
            // DataSet is static and is read from Form1 itself, not from form.
            foreach (DataGridView set in Form1.DataSet)
            {
                s.lines.Add("dataset " + set.Name);
                foreach (DataGridViewRow row in set.Rows)
                {
                    s.lines.Add("  " + string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(c => (c.Value ?? "").ToString())));
                }
            }
            foreach (DataRow report in ((DataTable)Ui.Field(form, "Report_Table")).Rows)
            {
                s.lines.Add("report " + string.Join(",", report.ItemArray));
            }
            return s;
        }

        internal void AssertSame(Snapshot other)
        {
            Assert.Equal(string.Join("\n", lines), string.Join("\n", other.lines));
        }
    }
}

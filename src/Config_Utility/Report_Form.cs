/*
 * Lets the user edit a caller-supplied DataTable of report control block entries. The grid is
 * bound to that same table object, so rows added, changed or deleted here are already in the
 * caller's table when the form closes. Create checks the form fields and rejects a repeated name
 * or rptID. It then packs the trigger checkboxes into the TrgOps byte and the optional-field
 * checkboxes into the OptFields byte before adding a row. Selecting a grid row unpacks those bytes
 * back into the controls, Modify writes the controls back to that row, and Delete removes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Config_Utility
{
    public partial class Report_Form : Form
    {
        /// <summary>
        /// Holds the same DataTable reference the constructor receives, not a copy. The code
        /// expects it to already have the columns name, datSet, rptID, intgPd, TrgOps and
        /// OptFields.
        /// </summary>
        private DataTable Report_Table;

        /// <summary>
        /// Fills the data set combo box in list order; a name that appears twice in the list is
        /// added twice.
        /// </summary>
        public Report_Form(List<string> tmpDataset, ref DataTable tmpTable)
        {
            InitializeComponent();

            Report_Table = tmpTable;

            foreach (string tmp in tmpDataset)
            {
                CB_DataSet.Items.Add(tmp);
            }
        }

        private void Report_Form_Load(object sender, EventArgs e)
        {
            // With no data set to choose from, no report row can pass Create's checks, so the form
            // tells the user and closes.
            if (CB_DataSet.Items.Count <= 0)
            {
                MessageBox.Show("There isn't any data set to report!!");
                Close();
            }

            // Binding here makes every later change to Report_Table appear in the grid without any
            // manual refresh.
            DGV_RCB.DataSource = this.Report_Table;
        }

        /// <summary>
        /// Returns silently on an empty name, no selected data set, an empty rptID, or an intgPd
        /// that UInt32.Parse rejects, such as "-1", "abc" or "4294967296". Only a repeated name or
        /// rptID gets a message.
        /// </summary>
        public void BTN_Create_Click(object sender, EventArgs e)
        {
            UInt32 intgPd = 0;
            byte Opt = 0;
            byte Trg = 0;

            if (TB_Name.Text == "") return;
            if (CB_DataSet.SelectedItem == null || CB_DataSet.SelectedItem.ToString() == "") return;
            if (TB_rptID.Text == "") return;

            try
            {
                intgPd = UInt32.Parse(TB_intgPd.Text);
            }
            catch 
            {
                return;
            }

            // Single quotes are doubled for the DataTable filter syntax, so a name a'b becomes the
            // literal 'a''b' instead of ending the string early.
            if (Report_Table.Select("name = '" + TB_Name.Text.Replace("'", "''") + "'").Count() != 0)
            {
                MessageBox.Show("The report name " + TB_Name.Text + " has already existed!!");
                return;
            }

            if (Report_Table.Select("rptID = '" + TB_rptID.Text.Replace("'", "''") + "'").Count() != 0)
            {
                MessageBox.Show("The rptID " + TB_rptID.Text + " has already existed!!");
                return;
            }

            // Trigger Options
            if (Check_dchg.Checked)
                Trg |= (1 << 0);

            // Trigger bits are dchg 1, qchg 2, dupd 4, Integrity 8 and GI 16. For example, dchg
            // plus GI gives 17, and bits 5 to 7 stay zero.
            if (Check_qchg.Checked)
                Trg |= (1 << 1);

            if (Check_dupd.Checked)
                Trg |= (1 << 2);

            if (Check_Integrity.Checked)
                Trg |= (1 << 3);

            if (Check_GI.Checked)
                Trg |= (1 << 4);

            // Optional Fields
            if (Check_SN.Checked)
                Opt |= (1 << 0);

            // Optional-field bits run from SN as 1 up to CR as 128. All eight checked gives 255,
            // which still fits the byte.
            if (Check_RTS.Checked)
                Opt |= (1 << 1);

            if (Check_RFI.Checked)
                Opt |= (1 << 2);

            if (Check_DSN.Checked)
                Opt |= (1 << 3);

            if (Check_DR.Checked)
                Opt |= (1 << 4);

            if (Check_BO.Checked)
                Opt |= (1 << 5);

            if (Check_EID.Checked)
                Opt |= (1 << 6);

            if (Check_CR.Checked)
                Opt |= (1 << 7);

            // NewRow only gives the row the table's columns; the row joins the table and the grid
            // at Rows.Add.
            DataRow row = Report_Table.NewRow();
            row["name"] = TB_Name.Text;
            row["datSet"] = CB_DataSet.SelectedItem.ToString();
            row["rptID"] = TB_rptID.Text;
            row["intgPd"] = intgPd;
            row["TrgOps"] = Trg;
            row["OptFields"] = Opt;

            Report_Table.Rows.Add(row);
        }

        /// <summary>
        /// Edits the first selected grid row in place. Unlike Create, it shows a message for each
        /// invalid field, and it does not compare the new name or rptID against other rows.
        /// </summary>
        private void BTN_Modify_Click(object sender, EventArgs e)
        {

            if (DGV_RCB.SelectedRows.Count == 0) return;

            byte Opt = 0;
            byte Trg = 0;
            UInt32 intgPd = 0;

            if (TB_Name.Text == "")
            {
                MessageBox.Show("Error name!!");
                return;
            }

            if (CB_DataSet.SelectedItem == null || CB_DataSet.SelectedItem.ToString() == "")
            {
                MessageBox.Show("Error data set!!");
                return;
            }

            if (TB_rptID.Text == "")
            {
                MessageBox.Show("Error rptID!!");
                return;
            }

            try
            {
                intgPd = UInt32.Parse(TB_intgPd.Text);
            }
            catch
            {
                MessageBox.Show("Error intgPd!!");
                return;
            }

            // Trigger Options
            if (Check_dchg.Checked)
                Trg |= (1 << 0);

            // Uses the same bit layout as Create, so the selection handler decodes both kinds of
            // rows the same way.
            if (Check_qchg.Checked)
                Trg |= (1 << 1);

            if (Check_dupd.Checked)
                Trg |= (1 << 2);

            if (Check_Integrity.Checked)
                Trg |= (1 << 3);

            if (Check_GI.Checked)
                Trg |= (1 << 4);

            // Optional Fields
            if (Check_SN.Checked)
                Opt |= (1 << 0);

            if (Check_RTS.Checked)
                Opt |= (1 << 1);

            if (Check_RFI.Checked)
                Opt |= (1 << 2);

            if (Check_DSN.Checked)
                Opt |= (1 << 3);

            if (Check_DR.Checked)
                Opt |= (1 << 4);

            if (Check_BO.Checked)
                Opt |= (1 << 5);

            if (Check_EID.Checked)
                Opt |= (1 << 6);

            if (Check_CR.Checked)
                Opt |= (1 << 7);

            // The table row is the one bound to the selected grid row, whatever order the grid
            // shows the rows in.
            DataRow row = ((DataRowView)DGV_RCB.SelectedRows[0].DataBoundItem).Row;
            row["name"] = TB_Name.Text;
            row["datSet"] = CB_DataSet.SelectedItem.ToString();
            row["rptID"] = TB_rptID.Text;
            row["intgPd"] = intgPd;
            row["TrgOps"] = Trg;
            row["OptFields"] = Opt;
        }

        /// <summary>
        /// Only the first selected row is deleted; with no selection nothing happens.
        /// </summary>
        private void BTN_Delete_Click(object sender, EventArgs e)
        {
            if (DGV_RCB.SelectedRows.Count == 0) return;

            DataGridViewRow row = DGV_RCB.SelectedRows[0];
            // Deleting the bound row's view deletes the matching row from Report_Table, and the
            // binding takes it out of the grid.
            ((DataRowView)row.DataBoundItem).Delete();
        }

        /// <summary>
        /// Copies the selected row into the editing controls, so the user can change it and press
        /// Modify.
        /// </summary>
        private void DGV_RCB_SelectionChanged(object sender, EventArgs e)
        {
            // Under Mono, deleting a row selects the next one while its values are still being
            // moved, so a row that shows no name yet is skipped.
            if (DGV_RCB.SelectedRows.Count <= 0 || DGV_RCB.SelectedRows[0].Cells["name"].Value == null) return;

            byte Opt = 0;
            UInt32 intgPd = 0;

            DataGridViewRow tmpRow = DGV_RCB.SelectedRows[0];
            TB_Name.Text = tmpRow.Cells["name"].Value.ToString();
            CB_DataSet.SelectedItem = tmpRow.Cells["datSet"].Value.ToString();
            TB_rptID.Text = tmpRow.Cells["rptID"].Value.ToString();

            // The cell values come back as boxed objects, so they go through ToString and Parse to
            // get the stored numbers.
            intgPd = UInt32.Parse(tmpRow.Cells["intgPd"].Value.ToString());
            TB_intgPd.Text = intgPd.ToString();

            // For example, TrgOps 17 sets dchg and GI checked and the other three unchecked.
            byte Trg = byte.Parse(tmpRow.Cells["TrgOps"].Value.ToString());
            Opt = byte.Parse(tmpRow.Cells["OptFields"].Value.ToString());

            // Trigger Options
            if ((Trg & (1 << 0)) == (1 << 0))
                Check_dchg.Checked = true;
            else
                Check_dchg.Checked = false;

            // Each checkbox is set both ways so that ticks from the previously selected row do not
            // carry over.
            if ((Trg & (1 << 1)) == (1 << 1))
                Check_qchg.Checked = true;
            else
                Check_qchg.Checked = false;

            if ((Trg & (1 << 2)) == (1 << 2))
                Check_dupd.Checked = true;
            else
                Check_dupd.Checked = false;

            if ((Trg & (1 << 3)) == (1 << 3))
                Check_Integrity.Checked = true;
            else
                Check_Integrity.Checked = false;

            if ((Trg & (1 << 4)) == (1 << 4))
                Check_GI.Checked = true;
            else
                Check_GI.Checked = false;

            // Optional Fields
            if ((Opt & (1 << 0)) == (1 << 0))
                Check_SN.Checked = true;
            else
                Check_SN.Checked = false;

            if ((Opt & (1 << 1)) == (1 << 1))
                Check_RTS.Checked = true;
            else
                Check_RTS.Checked = false;

            if ((Opt & (1 << 2)) == (1 << 2))
                Check_RFI.Checked = true;
            else
                Check_RFI.Checked = false;

            if ((Opt & (1 << 3)) == (1 << 3))
                Check_DSN.Checked = true;
            else
                Check_DSN.Checked = false;

            if ((Opt & (1 << 4)) == (1 << 4))
                Check_DR.Checked = true;
            else
                Check_DR.Checked = false;

            if ((Opt & (1 << 5)) == (1 << 5))
                Check_BO.Checked = true;
            else
                Check_BO.Checked = false;

            if ((Opt & (1 << 6)) == (1 << 6))
                Check_EID.Checked = true;
            else
                Check_EID.Checked = false;

            if ((Opt & (1 << 7)) == (1 << 7))
                Check_CR.Checked = true;
            else
                Check_CR.Checked = false;
            
        }

        /// <summary>
        /// There is no separate save step, because every change was made directly in the shared
        /// table.
        /// </summary>
        private void BTN_Finish_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

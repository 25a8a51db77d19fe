/*
 * Shows a report control block's settings in a modal dialog and collects the user's edits. On load
 * it reads the trigger options, optional fields, reference, report ID and integrity period from
 * RCB into the check boxes and text boxes. Each check box click rebuilds trgOp or opfld as a bit
 * mask from every box in its group. Enable parses the period into intgPd, copies the text fields
 * and closes with OK. The shown code only reads from RCB, so the caller reads the public fields
 * afterwards.
 */
using System;
using System.Windows.Forms;
using IEC61850.Client;
using IEC61850.Common;

namespace IEC61850_Utility
{
    public partial class RCBForm : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because RCBForm_Load dereferences it without a
        /// null check.
        /// </summary>
        public ReportControlBlock RCB;
        /// <summary>
        /// Bit mask that starts as the value read from RCB and is rebuilt from the check boxes
        /// after any trigger box click.
        /// </summary>
        public TriggerOptions trgOp;
        public ReportOptions opfld;
        public uint intgPd;

        public string str_intgPd = "";
        public string str_rptID = "";

        public RCBForm()
        {
            InitializeComponent();
        }

        private void updateTrgOp(object sender, EventArgs e)
        {
            // Rebuilds from zero and ORs in every ticked box, so the mask matches all five boxes,
            // not only the one clicked; for example, dchg and GI ticked gives DATA_CHANGED | GI.
            trgOp = 0;
            if (Check_dchg.Checked)
                trgOp = trgOp | TriggerOptions.DATA_CHANGED;
            if (Check_qchg.Checked)
                trgOp = trgOp | TriggerOptions.QUALITY_CHANGED;
            if (Check_dupd.Checked)
                trgOp = trgOp | TriggerOptions.DATA_UPDATE;
            if (Check_Integrity.Checked)
                trgOp = trgOp | TriggerOptions.INTEGRITY;
            if (Check_GI.Checked)
                trgOp = trgOp | TriggerOptions.GI;

        }

        private void updateOpfld(object sender, EventArgs e)
        {
            // Uses the same rebuild-from-zero pattern over the eight optional-field boxes.
            opfld = 0;
            if (Check_SN.Checked)
                opfld = opfld | ReportOptions.SEQ_NUM;
            if (Check_RTS.Checked)
                opfld = opfld | ReportOptions.TIME_STAMP;
            if (Check_RFI.Checked)
                opfld = opfld | ReportOptions.REASON_FOR_INCLUSION;
            if (Check_DSN.Checked)
                opfld = opfld | ReportOptions.DATA_SET;
            if (Check_DR.Checked)
                opfld = opfld | ReportOptions.DATA_REFERENCE;
            if (Check_BO.Checked)
                opfld = opfld | ReportOptions.BUFFER_OVERFLOW;
            if (Check_EID.Checked)
                opfld = opfld | ReportOptions.ENTRY_ID;
            if (Check_CR.Checked)
                opfld = opfld | ReportOptions.CONF_REV;

        }

        private void RCBForm_Load(object sender, EventArgs e)
        {
            // Boxes start unchecked, so only set bits need handling; setting Checked in code
            // raises no Click, so trgOp keeps the value read here until the user clicks.
            trgOp = RCB.GetTrgOps();
            if ((trgOp & TriggerOptions.DATA_CHANGED) != 0)
                Check_dchg.Checked = true;
            if ((trgOp & TriggerOptions.QUALITY_CHANGED) != 0)
                Check_qchg.Checked = true;
            if ((trgOp & TriggerOptions.DATA_UPDATE) != 0)
                Check_dupd.Checked = true;
            if ((trgOp & TriggerOptions.INTEGRITY) != 0)
                Check_Integrity.Checked = true;
            if ((trgOp & TriggerOptions.GI) != 0)
                Check_GI.Checked = true;

            opfld = RCB.GetOptFlds();
            if ((opfld & ReportOptions.SEQ_NUM) != 0)
                Check_SN.Checked = true;
            if ((opfld & ReportOptions.TIME_STAMP) != 0)
                Check_RTS.Checked = true;
            if ((opfld & ReportOptions.REASON_FOR_INCLUSION) != 0)
                Check_RFI.Checked = true;
            if ((opfld & ReportOptions.DATA_SET) != 0)
                Check_DSN.Checked = true;
            if ((opfld & ReportOptions.DATA_REFERENCE) != 0)
                Check_DR.Checked = true;
            if ((opfld & ReportOptions.BUFFER_OVERFLOW) != 0)
                Check_BO.Checked = true;
            if ((opfld & ReportOptions.ENTRY_ID) != 0)
                Check_EID.Checked = true;
            if ((opfld & ReportOptions.CONF_REV) != 0)
                Check_CR.Checked = true;

            // The name and report ID boxes are read-only, so the integrity period is the only
            // editable text.
            TB_Name.Text = RCB.GetObjectReference();
            TB_rptID.Text = RCB.GetRptId();
            TB_intgPd.Text = RCB.GetIntgPd().ToString();


        }

        private void BTN_Enable_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty, negative or non-numeric text, or values above 4294967295, fail to parse.
                // The dialog then stays open, so no wrong period is applied.
                intgPd = UInt32.Parse(TB_intgPd.Text);
            }
            catch
            {
                MessageBox.Show("Integrity Period Error");
                return;
            }

            try
            {
                // Keeps the period as typed, alongside the parsed intgPd.
                str_intgPd = TB_intgPd.Text;
                str_rptID = TB_rptID.Text;
            }
            catch (Exception)
            {
                MessageBox.Show("Parameter Error");
            }
            // Setting DialogResult on a modal form closes it and returns this value from
            // ShowDialog.
            this.DialogResult = DialogResult.OK;

        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

    }
}

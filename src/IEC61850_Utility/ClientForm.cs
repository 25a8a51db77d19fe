/*
 * Lets the user connect to an IEC 61850 server, list its report control blocks, and change and
 * enable one. The connection field is shared by all handlers: it is set on Connect and closed on
 * Disconnect, on a failed connect and at disposal. ControlUI keeps Disconnect and Open RCB enabled
 * only while it is open. Each change is written to the server, and the grid is then refilled from
 * values read back.
 */
using System;
using System.Windows.Forms;
using IEC61850.Client;

namespace IEC61850_Utility
{
    /// <summary>
    /// Tests the gateway's IEC 61850 server: lists its report control blocks with their current
    /// values, and edits and enables one through RCBForm.
    /// </summary>
    public class ClientForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Null whenever no server is connected; the handlers other than Connect rely on ControlUI
        /// to be reachable only while it is set.
        /// </summary>
        private IedConnection connection;

        private Label label1;
        private Label label2;
        private TextBox TB_Host;
        private TextBox TB_Port;
        private Button BTN_Connect;
        private Button BTN_Disconnect;
        private Button BTN_Edit;
        private DataGridView DGV_RCB;
        private TextBox TB_Status;

        public ClientForm()
        {
            InitializeComponent();
            ControlUI(false);
        }

        private void BTN_Connect_Click(object sender, EventArgs e)
        {
            try
            {
                connection = new IedConnection();
                // A non-numeric port makes int.Parse throw here, and that reaches the same catch
                // as a network failure.
                connection.Connect(TB_Host.Text, int.Parse(TB_Port.Text));
                // Listing comes before ControlUI(true), so if reading any block fails, the buttons
                // stay in the disconnected state and the catch closes the connection.
                ShowBlocks();
                TB_Status.Text = "Connected to " + TB_Host.Text + ":" + TB_Port.Text;
                ControlUI(true);
            }
            catch (Exception ex)
            {
                // A failed connection is shown, not thrown.
                TB_Status.Text = "Connect failed: " + ex.Message;
                if (connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
        }

        private void BTN_Disconnect_Click(object sender, EventArgs e)
        {
            connection.Close();
            connection = null;
            DGV_RCB.Rows.Clear();
            TB_Status.Text = "Disconnected";
            ControlUI(false);
        }

        /// <summary>
        /// Opens the selected block in RCBForm. Enable writes rptID, intgPd, trigger options and
        /// optional fields and enables the block; Cancel writes nothing.
        /// </summary>
        private void BTN_Edit_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected.
            if (DGV_RCB.SelectedRows.Count == 0) return;

            try
            {
                ReportControlBlock rcb = connection.GetReportControlBlock(DGV_RCB.SelectedRows[0].Cells["Reference"].Value.ToString());
                // Values are read before the dialog opens, so the block handed to RCBForm holds
                // the server's values rather than empty defaults.
                rcb.GetRCBValues();
                using (RCBForm rcbForm = new RCBForm())
                {
                    rcbForm.RCB = rcb;
                    if (rcbForm.ShowDialog() == DialogResult.OK)
                    {
                        rcb.SetRptId(rcbForm.str_rptID);
                        rcb.SetIntgPd(rcbForm.intgPd);
                        rcb.SetTrgOps(rcbForm.trgOp);
                        rcb.SetOptFlds(rcbForm.opfld);
                        rcb.SetRptEna(true);
                        // The setters above change only the local copy, and this one call sends
                        // them to the server together.
                        rcb.SetRCBValues();
                        // Refilling reads every block again, so the grid shows what the server
                        // stored.
                        ShowBlocks();
                        TB_Status.Text = rcb.GetObjectReference() + " enabled";
                    }
                }
            }
            catch (Exception ex)
            {
                TB_Status.Text = "Failed: " + ex.Message;
            }
        }

        /// <summary>Lists every block with the values read back from the server.</summary>
        private void ShowBlocks()
        {
            DGV_RCB.Rows.Clear();
            // This costs one LIST request plus one GET per block.
            foreach (string reference in connection.GetReportControlBlockReferences())
            {
                ReportControlBlock rcb = connection.GetReportControlBlock(reference);
                rcb.GetRCBValues();
                // Values go in the grid's column order, and flag enums show as names: a trgOps of
                // 17 appears as "DATA_CHANGED, GI".
                DGV_RCB.Rows.Add(reference, rcb.GetRptId(), rcb.GetDataSetReference(), rcb.GetIntgPd(),
                    rcb.GetTrgOps(), rcb.GetOptFlds(), rcb.GetRptEna());
            }
        }

        private void ControlUI(bool connected)
        {
            BTN_Connect.Enabled = !connected;
            BTN_Disconnect.Enabled = connected;
            BTN_Edit.Enabled = connected;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.TB_Host = new TextBox();
            this.TB_Port = new TextBox();
            this.BTN_Connect = new Button();
            this.BTN_Disconnect = new Button();
            this.BTN_Edit = new Button();
            this.DGV_RCB = new DataGridView();
            this.TB_Status = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_RCB)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "Host";
            // 
            // TB_Host
            // 
            this.TB_Host.Location = new System.Drawing.Point(55, 12);
            this.TB_Host.Name = "TB_Host";
            this.TB_Host.Size = new System.Drawing.Size(140, 22);
            this.TB_Host.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(205, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 20);
            this.label2.Text = "Port";
            // 
            // TB_Port
            // 
            this.TB_Port.Location = new System.Drawing.Point(240, 12);
            this.TB_Port.Name = "TB_Port";
            this.TB_Port.Size = new System.Drawing.Size(60, 22);
            this.TB_Port.TabIndex = 1;
            this.TB_Port.Text = "102";
            // 
            // BTN_Connect
            // 
            this.BTN_Connect.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Connect.Location = new System.Drawing.Point(310, 10);
            this.BTN_Connect.Name = "BTN_Connect";
            this.BTN_Connect.Size = new System.Drawing.Size(90, 26);
            this.BTN_Connect.TabIndex = 2;
            this.BTN_Connect.Text = "Connect";
            this.BTN_Connect.UseVisualStyleBackColor = true;
            this.BTN_Connect.Click += new EventHandler(this.BTN_Connect_Click);
            // 
            // BTN_Disconnect
            // 
            this.BTN_Disconnect.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Disconnect.Location = new System.Drawing.Point(405, 10);
            this.BTN_Disconnect.Name = "BTN_Disconnect";
            this.BTN_Disconnect.Size = new System.Drawing.Size(90, 26);
            this.BTN_Disconnect.TabIndex = 3;
            this.BTN_Disconnect.Text = "Disconnect";
            this.BTN_Disconnect.UseVisualStyleBackColor = true;
            this.BTN_Disconnect.Click += new EventHandler(this.BTN_Disconnect_Click);
            // 
            // BTN_Edit
            // 
            this.BTN_Edit.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Edit.Location = new System.Drawing.Point(500, 10);
            this.BTN_Edit.Name = "BTN_Edit";
            this.BTN_Edit.Size = new System.Drawing.Size(90, 26);
            this.BTN_Edit.TabIndex = 4;
            this.BTN_Edit.Text = "Open RCB";
            this.BTN_Edit.UseVisualStyleBackColor = true;
            this.BTN_Edit.Click += new EventHandler(this.BTN_Edit_Click);
            // 
            // DGV_RCB
            // 
            this.DGV_RCB.AllowUserToAddRows = false;
            this.DGV_RCB.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DGV_RCB.ColumnCount = 7;
            this.DGV_RCB.Columns[0].Name = "Reference";
            this.DGV_RCB.Columns[1].Name = "rptID";
            this.DGV_RCB.Columns[2].Name = "datSet";
            this.DGV_RCB.Columns[3].Name = "intgPd";
            this.DGV_RCB.Columns[4].Name = "TrgOps";
            this.DGV_RCB.Columns[5].Name = "OptFields";
            this.DGV_RCB.Columns[6].Name = "Enabled";
            this.DGV_RCB.Location = new System.Drawing.Point(12, 45);
            this.DGV_RCB.MultiSelect = false;
            this.DGV_RCB.Name = "DGV_RCB";
            this.DGV_RCB.ReadOnly = true;
            this.DGV_RCB.RowHeadersVisible = false;
            this.DGV_RCB.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DGV_RCB.Size = new System.Drawing.Size(860, 300);
            this.DGV_RCB.TabIndex = 5;
            // 
            // TB_Status
            // 
            this.TB_Status.Location = new System.Drawing.Point(12, 352);
            this.TB_Status.Name = "TB_Status";
            this.TB_Status.ReadOnly = true;
            this.TB_Status.Size = new System.Drawing.Size(860, 22);
            this.TB_Status.TabIndex = 6;
            // 
            // ClientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(884, 386);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TB_Host);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TB_Port);
            this.Controls.Add(this.BTN_Connect);
            this.Controls.Add(this.BTN_Disconnect);
            this.Controls.Add(this.BTN_Edit);
            this.Controls.Add(this.DGV_RCB);
            this.Controls.Add(this.TB_Status);
            this.Name = "ClientForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IEC 61850 Test";
            ((System.ComponentModel.ISupportInitialize)(this.DGV_RCB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

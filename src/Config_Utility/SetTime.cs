/*
 * Sets a remote device's clock: Set checks the typed IP, opens an SSH session on port 22, runs
 * date -s with the picker's time and shows the reply, all on the UI thread.
 */
using System;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

namespace Config_Utility
{
    /// <summary>
    /// Sets the gateway's clock over SSH with date -s and shows the gateway's answer.
    /// </summary>
    public class SetTime : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox TB_IP;
        private DateTimePicker DTP_Time;
        private Button BTN_Set;
        private TextBox TB_Answer;

        public SetTime()
        {
            InitializeComponent();
            // The picker starts at the PC's time.
            DTP_Time.Value = DateTime.Now;
        }

        private void BTN_Set_Click(object sender, EventArgs e)
        {
            IPAddress ipv4;
            // Only the format is checked, so an empty or malformed entry stops at the message
            // before any connection is tried.
            if (!IPAddress.TryParse(TB_IP.Text, out ipv4))
            {
                MessageBox.Show("Not a valid IP address!!");
                return;
            }

            var client = new Renci.SshNet.SshClient(TB_IP.Text, 22, "root", "PASSWORD_PLACEHOLDER");
            // The 3 second limit bounds how long an unreachable address freezes the window, since
            // Connect runs on the UI thread.
            client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(3);
            try
            {
                TB_Answer.Text = "Connecting... ";
                // Lets the text paint before Connect blocks the UI thread.
                Application.DoEvents();
                client.Connect();
                // The pattern matches the picker's CustomFormat, and the invariant culture keeps
                // the dash and colon separators whatever the PC's regional settings, so the
                // command gets exactly the value shown.
                var command = client.RunCommand("date -s \"" + DTP_Time.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\"");
                // Standard error is appended so that a time the device rejects still shows up.
                TB_Answer.Text = command.Result + command.Error;
                client.Disconnect();
            }
            catch (Exception e1)
            {
                // Appending keeps the prefix, so the box reads "Connecting... Fail!" followed by
                // the message.
                TB_Answer.Text += "Fail!\r\n" + e1.Message;
                client.Disconnect();
            }
            finally
            {
                client.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.TB_IP = new TextBox();
            this.DTP_Time = new DateTimePicker();
            this.BTN_Set = new Button();
            this.TB_Answer = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "Gateway IP";
            // 
            // TB_IP
            // 
            this.TB_IP.Location = new System.Drawing.Point(85, 12);
            this.TB_IP.Name = "TB_IP";
            this.TB_IP.Size = new System.Drawing.Size(140, 22);
            this.TB_IP.TabIndex = 0;
            // 
            // DTP_Time
            // 
            this.DTP_Time.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.DTP_Time.Format = DateTimePickerFormat.Custom;
            this.DTP_Time.Location = new System.Drawing.Point(12, 45);
            this.DTP_Time.Name = "DTP_Time";
            this.DTP_Time.Size = new System.Drawing.Size(213, 22);
            this.DTP_Time.TabIndex = 1;
            // 
            // BTN_Set
            // 
            this.BTN_Set.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Set.Location = new System.Drawing.Point(235, 43);
            this.BTN_Set.Name = "BTN_Set";
            this.BTN_Set.Size = new System.Drawing.Size(90, 26);
            this.BTN_Set.TabIndex = 2;
            this.BTN_Set.Text = "Set";
            this.BTN_Set.UseVisualStyleBackColor = true;
            this.BTN_Set.Click += new EventHandler(this.BTN_Set_Click);
            // 
            // TB_Answer
            // 
            this.TB_Answer.Location = new System.Drawing.Point(12, 78);
            this.TB_Answer.Multiline = true;
            this.TB_Answer.Name = "TB_Answer";
            this.TB_Answer.ReadOnly = true;
            this.TB_Answer.Size = new System.Drawing.Size(313, 70);
            this.TB_Answer.TabIndex = 3;
            // 
            // SetTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(337, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TB_IP);
            this.Controls.Add(this.DTP_Time);
            this.Controls.Add(this.BTN_Set);
            this.Controls.Add(this.TB_Answer);
            this.Name = "SetTime";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Set Time";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

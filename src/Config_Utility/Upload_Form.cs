/*
 * Copies two local configuration files to a device's /upload/ folder over SFTP: Upload checks the
 * typed IP, confirms both files exist, then connects on port 22 and sends each in turn, appending
 * progress and errors to a running log box.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Config_Utility
{
    /// <summary>
    /// Sends the files that Finish generates, Gateway_Configuration/Gateway.icd and
    /// Gateway_Configuration/GatewayConfig.toml, to the gateway's /upload/ folder over SFTP.
    /// </summary>
    public class Upload_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox TB_IP;
        private Button BTN_Upload;
        private TextBox TB_Status;

        /// <summary>
        /// Paths are relative to the working directory, array order is upload order, and the remote
        /// name keeps only the file name.
        /// </summary>
        private static readonly string[] GeneratedFiles = { "Gateway_Configuration/Gateway.icd", "Gateway_Configuration/GatewayConfig.toml" };

        public Upload_Form()
        {
            InitializeComponent();
        }

        private void BTN_Upload_Click(object sender, EventArgs e)
        {
            IPAddress ipv4;
            if (!IPAddress.TryParse(TB_IP.Text, out ipv4))
            {
                MessageBox.Show("Not a valid IP address!!");
                return;
            }
            // Every file is checked before connecting, so a missing one ends the click without
            // sending anything.
            foreach (string file in GeneratedFiles)
            {
                if (!File.Exists(file))
                {
                    TB_Status.Text += file + " is missing, press Finish first.\r\n";
                    return;
                }
            }

            var client = new Renci.SshNet.SftpClient(TB_IP.Text, 22, "root", "PASSWORD_PLACEHOLDER");
            client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(3);
            try
            {
                TB_Status.Text += "Connecting... ";
                // Lets the status text paint before Connect blocks the UI thread.
                Application.DoEvents();
                client.Connect();
                foreach (string file in GeneratedFiles)
                {
                    // The using block closes each local file even when its upload throws, and a
                    // failure on the second file leaves the first already on the device.
                    using (FileStream stream = File.OpenRead(file))
                    {
                        // For example, Gateway_Configuration/Gateway.icd is written as
                        // /upload/Gateway.icd.
                        client.UploadFile(stream, "/upload/" + Path.GetFileName(file));
                    }
                }
                client.Disconnect();
                // OK is written only after every file has been sent.
                TB_Status.Text += "OK!\r\n";
            }
            catch (Exception e1)
            {
                TB_Status.Text += "Fail!\r\n";
                TB_Status.Text += e1.Message + "\r\n";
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
            this.BTN_Upload = new Button();
            this.TB_Status = new TextBox();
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
            // BTN_Upload
            // 
            this.BTN_Upload.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Upload.Location = new System.Drawing.Point(235, 10);
            this.BTN_Upload.Name = "BTN_Upload";
            this.BTN_Upload.Size = new System.Drawing.Size(90, 26);
            this.BTN_Upload.TabIndex = 1;
            this.BTN_Upload.Text = "Upload";
            this.BTN_Upload.UseVisualStyleBackColor = true;
            this.BTN_Upload.Click += new EventHandler(this.BTN_Upload_Click);
            // 
            // TB_Status
            // 
            this.TB_Status.Location = new System.Drawing.Point(12, 45);
            this.TB_Status.Multiline = true;
            this.TB_Status.Name = "TB_Status";
            this.TB_Status.ReadOnly = true;
            this.TB_Status.ScrollBars = ScrollBars.Vertical;
            this.TB_Status.Size = new System.Drawing.Size(313, 120);
            this.TB_Status.TabIndex = 2;
            // 
            // Upload_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(337, 177);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TB_IP);
            this.Controls.Add(this.BTN_Upload);
            this.Controls.Add(this.TB_Status);
            this.Name = "Upload_Form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Upload";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Reads and writes the network settings of two LAN interfaces on a remote device through a
 * line-of-text command protocol over TCP. Connect opens a TcpClient to the typed host on a fixed
 * port and fills the text boxes from a series of Get queries. Set all checks every field locally,
 * then sends Set commands one at a time and stops at the first reply that is not exactly
 * "success". Save, Restart, Reboot and Disconnect each send one command. Every handler shares the
 * single client field through SendData, and ControlUI keeps the command buttons disabled until
 * Connect has succeeded.
 */
namespace Config_Utility
{
    public class Network_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Network_Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
        private void InitializeComponent()
        {
            this.TB_IP1 = new System.Windows.Forms.TextBox();
            this.TB_MK1 = new System.Windows.Forms.TextBox();
            this.TB_GW1 = new System.Windows.Forms.TextBox();
            this.TB_MC1 = new System.Windows.Forms.TextBox();
            this.TB_MC2 = new System.Windows.Forms.TextBox();
            this.TB_MK2 = new System.Windows.Forms.TextBox();
            this.TB_IP2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.GB_LAN1 = new System.Windows.Forms.GroupBox();
            this.GB_LAN2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TB_HostIP = new System.Windows.Forms.TextBox();
            this.BTN_Connect = new System.Windows.Forms.Button();
            this.BTN_Disconnect = new System.Windows.Forms.Button();
            this.BTN_SetAll = new System.Windows.Forms.Button();
            this.BTN_Save = new System.Windows.Forms.Button();
            this.BTN_Restart = new System.Windows.Forms.Button();
            this.BTN_Reboot = new System.Windows.Forms.Button();
            this.GB_LAN1.SuspendLayout();
            this.GB_LAN2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TB_IP1
            // 
            this.TB_IP1.Location = new System.Drawing.Point(92, 29);
            this.TB_IP1.Name = "TB_IP1";
            this.TB_IP1.Size = new System.Drawing.Size(180, 26);
            this.TB_IP1.TabIndex = 0;
            // 
            // TB_MK1
            // 
            this.TB_MK1.Location = new System.Drawing.Point(92, 57);
            this.TB_MK1.Name = "TB_MK1";
            this.TB_MK1.Size = new System.Drawing.Size(180, 26);
            this.TB_MK1.TabIndex = 1;
            // 
            // TB_GW1
            // 
            this.TB_GW1.Location = new System.Drawing.Point(92, 85);
            this.TB_GW1.Name = "TB_GW1";
            this.TB_GW1.Size = new System.Drawing.Size(180, 26);
            this.TB_GW1.TabIndex = 2;
            // 
            // TB_MC1
            // 
            this.TB_MC1.Location = new System.Drawing.Point(92, 113);
            this.TB_MC1.Name = "TB_MC1";
            this.TB_MC1.Size = new System.Drawing.Size(180, 26);
            this.TB_MC1.TabIndex = 3;
            // 
            // TB_MC2
            // 
            this.TB_MC2.Location = new System.Drawing.Point(92, 86);
            this.TB_MC2.Name = "TB_MC2";
            this.TB_MC2.Size = new System.Drawing.Size(180, 26);
            this.TB_MC2.TabIndex = 7;
            // 
            // TB_MK2
            // 
            this.TB_MK2.Location = new System.Drawing.Point(92, 58);
            this.TB_MK2.Name = "TB_MK2";
            this.TB_MK2.Size = new System.Drawing.Size(180, 26);
            this.TB_MK2.TabIndex = 5;
            // 
            // TB_IP2
            // 
            this.TB_IP2.Location = new System.Drawing.Point(92, 30);
            this.TB_IP2.Name = "TB_IP2";
            this.TB_IP2.Size = new System.Drawing.Size(180, 26);
            this.TB_IP2.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "IP";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "IP";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 18);
            this.label3.TabIndex = 10;
            this.label3.Text = "Mask";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 18);
            this.label4.TabIndex = 11;
            this.label4.Text = "Mask";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 18);
            this.label5.TabIndex = 12;
            this.label5.Text = "Gateway";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 18);
            this.label7.TabIndex = 14;
            this.label7.Text = "MAC";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 18);
            this.label8.TabIndex = 15;
            this.label8.Text = "MAC";
            // 
            // GB_LAN1
            // 
            this.GB_LAN1.Controls.Add(this.TB_MK1);
            this.GB_LAN1.Controls.Add(this.TB_IP1);
            this.GB_LAN1.Controls.Add(this.label7);
            this.GB_LAN1.Controls.Add(this.TB_GW1);
            this.GB_LAN1.Controls.Add(this.TB_MC1);
            this.GB_LAN1.Controls.Add(this.label5);
            this.GB_LAN1.Controls.Add(this.label1);
            this.GB_LAN1.Controls.Add(this.label3);
            this.GB_LAN1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.GB_LAN1.Location = new System.Drawing.Point(12, 84);
            this.GB_LAN1.Name = "GB_LAN1";
            this.GB_LAN1.Size = new System.Drawing.Size(298, 161);
            this.GB_LAN1.TabIndex = 16;
            this.GB_LAN1.TabStop = false;
            this.GB_LAN1.Text = "LAN1";
            // 
            // GB_LAN2
            // 
            this.GB_LAN2.Controls.Add(this.TB_MK2);
            this.GB_LAN2.Controls.Add(this.TB_IP2);
            this.GB_LAN2.Controls.Add(this.label8);
            this.GB_LAN2.Controls.Add(this.TB_MC2);
            this.GB_LAN2.Controls.Add(this.label4);
            this.GB_LAN2.Controls.Add(this.label2);
            this.GB_LAN2.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.GB_LAN2.Location = new System.Drawing.Point(12, 251);
            this.GB_LAN2.Name = "GB_LAN2";
            this.GB_LAN2.Size = new System.Drawing.Size(298, 137);
            this.GB_LAN2.TabIndex = 17;
            this.GB_LAN2.TabStop = false;
            this.GB_LAN2.Text = "LAN2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.TB_HostIP);
            this.groupBox1.Controls.Add(this.BTN_Connect);
            this.groupBox1.Controls.Add(this.BTN_Disconnect);
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 66);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(22, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(27, 18);
            this.label9.TabIndex = 8;
            this.label9.Text = "IP: ";
            // 
            // TB_HostIP
            // 
            this.TB_HostIP.Location = new System.Drawing.Point(49, 26);
            this.TB_HostIP.Name = "TB_HostIP";
            this.TB_HostIP.Size = new System.Drawing.Size(122, 26);
            this.TB_HostIP.TabIndex = 0;
            this.TB_HostIP.Text = "192.168.0.1";
            // 
            // BTN_Connect
            // 
            this.BTN_Connect.Location = new System.Drawing.Point(187, 25);
            this.BTN_Connect.Name = "BTN_Connect";
            this.BTN_Connect.Size = new System.Drawing.Size(75, 27);
            this.BTN_Connect.TabIndex = 1;
            this.BTN_Connect.Text = "Connect";
            this.BTN_Connect.UseVisualStyleBackColor = true;
            this.BTN_Connect.Click += new System.EventHandler(this.BTN_Connect_Click);
            // 
            // BTN_Disconnect
            // 
            this.BTN_Disconnect.Location = new System.Drawing.Point(268, 25);
            this.BTN_Disconnect.Name = "BTN_Disconnect";
            this.BTN_Disconnect.Size = new System.Drawing.Size(75, 27);
            this.BTN_Disconnect.TabIndex = 4;
            this.BTN_Disconnect.Text = "Disconnect";
            this.BTN_Disconnect.UseVisualStyleBackColor = true;
            this.BTN_Disconnect.Click += new System.EventHandler(this.BTN_Disconnect_Click);
            // 
            // BTN_SetAll
            // 
            this.BTN_SetAll.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.BTN_SetAll.Location = new System.Drawing.Point(325, 102);
            this.BTN_SetAll.Name = "BTN_SetAll";
            this.BTN_SetAll.Size = new System.Drawing.Size(75, 27);
            this.BTN_SetAll.TabIndex = 19;
            this.BTN_SetAll.Text = "Set all";
            this.BTN_SetAll.UseVisualStyleBackColor = true;
            this.BTN_SetAll.Click += new System.EventHandler(this.BTN_SetAll_Click);
            // 
            // BTN_Save
            // 
            this.BTN_Save.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.BTN_Save.Location = new System.Drawing.Point(325, 136);
            this.BTN_Save.Name = "BTN_Save";
            this.BTN_Save.Size = new System.Drawing.Size(75, 23);
            this.BTN_Save.TabIndex = 20;
            this.BTN_Save.Text = "Save";
            this.BTN_Save.UseVisualStyleBackColor = true;
            this.BTN_Save.Click += new System.EventHandler(this.BTN_Save_Click);
            // 
            // BTN_Restart
            // 
            this.BTN_Restart.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.BTN_Restart.Location = new System.Drawing.Point(325, 165);
            this.BTN_Restart.Name = "BTN_Restart";
            this.BTN_Restart.Size = new System.Drawing.Size(75, 23);
            this.BTN_Restart.TabIndex = 21;
            this.BTN_Restart.Text = "Restart";
            this.BTN_Restart.UseVisualStyleBackColor = true;
            this.BTN_Restart.Visible = false;
            this.BTN_Restart.Click += new System.EventHandler(this.BTN_Restart_Click);
            // 
            // BTN_Reboot
            // 
            this.BTN_Reboot.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.BTN_Reboot.Location = new System.Drawing.Point(325, 365);
            this.BTN_Reboot.Name = "BTN_Reboot";
            this.BTN_Reboot.Size = new System.Drawing.Size(75, 23);
            this.BTN_Reboot.TabIndex = 22;
            this.BTN_Reboot.Text = "Reboot";
            this.BTN_Reboot.UseVisualStyleBackColor = true;
            this.BTN_Reboot.Click += new System.EventHandler(this.BTN_Reboot_Click);
            // 
            // Network_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(417, 403);
            this.Controls.Add(this.BTN_Reboot);
            this.Controls.Add(this.BTN_Restart);
            this.Controls.Add(this.BTN_Save);
            this.Controls.Add(this.BTN_SetAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.GB_LAN2);
            this.Controls.Add(this.GB_LAN1);
            this.Name = "Network_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Network Configuration";
            this.Load += new System.EventHandler(this.Network_Form_Load);
            this.GB_LAN1.ResumeLayout(false);
            this.GB_LAN1.PerformLayout();
            this.GB_LAN2.ResumeLayout(false);
            this.GB_LAN2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Port used by every Connect; no control on the form changes it, so only the host address
        /// varies.
        /// </summary>
        private int port = 12345;

        /// <summary>
        /// Starts unconnected and is replaced by a new connected instance on each Connect.
        /// ControlUI keeps the buttons that call SendData disabled until then.
        /// </summary>
        private System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient();

        private System.Windows.Forms.TextBox TB_IP1;
        private System.Windows.Forms.TextBox TB_MK1;
        private System.Windows.Forms.TextBox TB_GW1;
        private System.Windows.Forms.TextBox TB_MC1;
        private System.Windows.Forms.TextBox TB_MC2;
        private System.Windows.Forms.TextBox TB_MK2;
        private System.Windows.Forms.TextBox TB_IP2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox GB_LAN1;
        private System.Windows.Forms.GroupBox GB_LAN2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TB_HostIP;
        private System.Windows.Forms.Button BTN_Connect;
        private System.Windows.Forms.Button BTN_Disconnect;
        private System.Windows.Forms.Button BTN_SetAll;
        private System.Windows.Forms.Button BTN_Save;
        private System.Windows.Forms.Button BTN_Restart;
        private System.Windows.Forms.Button BTN_Reboot;

        /// <summary>
        /// Sends one ASCII command and returns the reply from a single read. The reply holds at
        /// most 256 bytes. Any remainder stays in the stream and is returned by the next call. The
        /// reply is empty when Read returns 0, which means the peer closed the connection.
        /// </summary>
        private void SendData(out string response,string message)
        {
            byte[] data;
            byte[] input = new byte[256];
            int count = 0;
            response = "";

            System.Net.Sockets.NetworkStream stream = client.GetStream();

            data = System.Text.Encoding.ASCII.GetBytes(message);
            stream.Write(data, 0, data.Length);

            System.Threading.Thread.Sleep(10); //Wait for the response(important )

            // Read blocks until at least one byte arrives or the connection closes, so the calling
            // UI thread waits as long as the device is silent.
            count = stream.Read(input, 0, input.Length);

            if (count > 0)
            {
                // The reply is used verbatim with no trimming, so callers comparing it to
                // "success" need the device to send exactly those bytes.
                response = System.Text.Encoding.ASCII.GetString(input, 0, count);
            }
        }

        /// <summary>
        /// Queries LAN1 IP, mask, gateway and MAC, then LAN2 IP, mask and MAC, in that order over
        /// one connection. No gateway is read for LAN2. A refused connection or a failed read jumps
        /// to the catch, so the buttons stay in the disconnected state.
        /// </summary>
        private void BTN_Connect_Click(object sender, System.EventArgs e)
        {
            string message = "";

            try
            {
                // This constructor resolves the host and connects synchronously, blocking the form
                // until it succeeds or throws.
                client = new System.Net.Sockets.TcpClient(TB_HostIP.Text, port);

                SendData(out message, "GetIP[1]");
                TB_IP1.Text = message;

                SendData(out message, "GetMK[1]");
                TB_MK1.Text = message;

                SendData(out message, "GetGW[1]");
                TB_GW1.Text = message;

                SendData(out message, "GetMC[1]");
                TB_MC1.Text = message;

                SendData(out message, "GetIP[2]");
                TB_IP2.Text = message;

                SendData(out message, "GetMK[2]");
                TB_MK2.Text = message;

                SendData(out message, "GetMC[2]");
                TB_MC2.Text = message;

                // The buttons switch to the connected state only after all seven replies have been
                // read.
                ControlUI(true);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends "exit" and ignores the reply. If SendData throws, Close and ControlUI are skipped
        /// and the form stays in the connected state.
        /// </summary>
        private void BTN_Disconnect_Click(object sender, System.EventArgs e)
        {
            string message = "";

            try
            {
                SendData(out message,"exit");

                client.Close();
                ControlUI(false);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void BTN_SetAll_Click(object sender, System.EventArgs e)
        {
            string response = "";

            int i = 0;
            string[] commandLine;
            commandLine = TB_IP1.Text.Split('.');

            if (commandLine.Length == 4)
            {
                for (i = 0; i <= 3; i++)
                {
                    if (!byte.TryParse(commandLine[i], out _))
                    {
                        System.Windows.Forms.MessageBox.Show("LAN1: Wrong IP");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN1: Wrong IP");
                return;
            }

            commandLine = TB_MK1.Text.Split('.');
            if (commandLine.Length == 4)
            {
                for (i = 0; i <= 3; i++)
                {
                    if (!byte.TryParse(commandLine[i], out _))
                    {
                        System.Windows.Forms.MessageBox.Show("LAN1: Wrong Mask");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN1: Wrong Mask");
                return;
            }

            commandLine = TB_GW1.Text.Split('.');
            if (commandLine.Length == 4)
            {
                for (i = 0; i <= 3; i++)
                {
                    if (!byte.TryParse(commandLine[i], out _))
                    {
                        System.Windows.Forms.MessageBox.Show("LAN1: Wrong Gateway");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN1: Wrong Gateway");
                return;
            }

            // A MAC must split on ':' into six hex bytes. "00:1A:2B:3C:4D:5E" passes, while
            // "00-1A-2B-3C-4D-5E" gives one part and is rejected.
            commandLine = TB_MC1.Text.Split(':');
            if (commandLine.Length == 6)
            {
                for (i = 0; i <= 5; i++)
                {
                    try
                    {
                        byte.Parse(commandLine[i], System.Globalization.NumberStyles.HexNumber);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("LAN1: Wrong MAC");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN1: Wrong MAC");
                return;
            }

            commandLine = TB_IP2.Text.Split('.');
            if (commandLine.Length == 4)
            {
                for (i = 0; i <= 3; i++)
                {
                    if (!byte.TryParse(commandLine[i], out _))
                    {
                        System.Windows.Forms.MessageBox.Show("LAN2: Wrong IP");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN2: Wrong IP");
                return;
            }

            commandLine = TB_MK2.Text.Split('.');
            if (commandLine.Length == 4)
            {
                for (i = 0; i <= 3; i++)
                {
                    if (!byte.TryParse(commandLine[i], out _))
                    {
                        System.Windows.Forms.MessageBox.Show("LAN2: Wrong Mask");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN2: Wrong Mask");
                return;
            }

            commandLine = TB_MC2.Text.Split(':');
            if (commandLine.Length == 6)
            {
                for (i = 0; i <= 5; i++)
                {
                    try
                    {
                        byte.Parse(commandLine[i], System.Globalization.NumberStyles.HexNumber);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("LAN2: Wrong MAC");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("LAN2: Wrong MAC");
                return;
            }

            string[] Address_LAN1 = TB_IP1.Text.Split('.');
            string[] Address_LAN2 = TB_IP2.Text.Split('.');

            if ((Address_LAN1[0] == Address_LAN2[0] & Address_LAN1[1] == Address_LAN2[1] & Address_LAN1[2] == Address_LAN2[2]))
            {
                System.Windows.Forms.MessageBox.Show("Wrong : LAN1&LAN2 is in the same network domain");
                return;
            }

            // Commands go out in the same order as the Connect queries, without a LAN2 gateway. A
            // failure midway leaves the earlier commands already sent, and this method does not
            // send them again or undo them.
            try
            {
                SendData(out response, "SetIP[1] " + TB_IP1.Text);
                // string.Compare returns 0 only for an exact, case-sensitive match, so "Success"
                // or a reply with a trailing newline counts as an error.
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                        return;
                }

                SendData(out response, "SetMK[1] " + TB_MK1.Text);
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                    return;
                }

                SendData(out response, "SetGW[1] " + TB_GW1.Text);
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                    return;
                }

                SendData(out response, "SetMC[1] " + TB_MC1.Text);
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                    return;
                }

                SendData(out response, "SetIP[2] " + TB_IP2.Text);
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                    return;
                }

                SendData(out response, "SetMK[2] " + TB_MK2.Text);
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                    return;
                }

                SendData(out response, "SetMC[2] " + TB_MC2.Text);
                // The last check needs no return because nothing follows it.
                if (string.Compare(response, "success") != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Setting error");
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The reply to "ConfigAll" is not checked, so only an exception from SendData is reported.
        /// </summary>
        private void BTN_Save_Click(object sender, System.EventArgs e)
        {
            string response = "";

            try
            {
                SendData(out response, "ConfigAll");
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void BTN_Restart_Click(object sender, System.EventArgs e)
        {
            string response = "";
            try
            {
                // The connection is closed only when the device echoes "reset". Any other reply
                // leaves the form connected. The designer hides this button, although ControlUI
                // still enables it.
                SendData(out response, "reset");
                if ((string.Compare(response, "reset") == 0))
                {
                    client.Close();

                    ControlUI(false);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        
        /// <summary>
        /// Connect is always enabled in the opposite state from the command buttons, so exactly one
        /// of connecting or sending commands is possible at a time.
        /// </summary>
        void ControlUI(bool status)
        {
            if (status == true)
            {
                BTN_Connect.Enabled = false;
            }
            else
            {
                BTN_Connect.Enabled = true;
            }
            BTN_Disconnect.Enabled = status;
            BTN_Restart.Enabled = status;
            BTN_Save.Enabled = status;
            BTN_SetAll.Enabled = status;
            BTN_Reboot.Enabled = status;
        }

        private void Network_Form_Load(object sender, System.EventArgs e)
        {
            // Starts the form in the disconnected state so no command can be sent before Connect
            // creates a live client.
            ControlUI(false);
        }

        private void BTN_Reboot_Click(object sender, System.EventArgs e)
        {
            string response = "";
            try
            {
                // The reply is ignored, and the client is closed whenever SendData returns without
                // throwing.
                SendData(out response, "reboot");
                client.Close();
                ControlUI(false);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
    }
}

namespace Config_Utility.Page
{
    partial class Modbus_Page
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label5 = new System.Windows.Forms.Label();
            this.TB_MB_NodeID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_MB_IP1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TB_MB_IP2 = new System.Windows.Forms.TextBox();
            this.TB_MB_IP3 = new System.Windows.Forms.TextBox();
            this.TB_MB_Port = new System.Windows.Forms.TextBox();
            this.TB_MB_IP4 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CBK_to0 = new System.Windows.Forms.CheckBox();
            this.BTN_6s_Cancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.BTN_6s_Apply = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CB_Unit = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CB_Format = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.BTN_ClearCmd = new System.Windows.Forms.Button();
            this.BTN_DelCmd = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.TB_PollingTime = new System.Windows.Forms.TextBox();
            this.BTN_AddCmd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_Length = new System.Windows.Forms.TextBox();
            this.TB_StartAddr = new System.Windows.Forms.TextBox();
            this.CB_Function = new System.Windows.Forms.ComboBox();
            this.BTN_Close = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGridView1.Location = new System.Drawing.Point(294, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(470, 352);
            this.dataGridView1.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(7, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 15);
            this.label5.TabIndex = 26;
            this.label5.Text = "Slave ID";
            // 
            // TB_MB_NodeID
            // 
            this.TB_MB_NodeID.Location = new System.Drawing.Point(75, 34);
            this.TB_MB_NodeID.Name = "TB_MB_NodeID";
            this.TB_MB_NodeID.Size = new System.Drawing.Size(76, 22);
            this.TB_MB_NodeID.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(7, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 15);
            this.label3.TabIndex = 23;
            this.label3.Text = "IP Address";
            // 
            // TB_MB_IP1
            // 
            this.TB_MB_IP1.Location = new System.Drawing.Point(75, 66);
            this.TB_MB_IP1.Name = "TB_MB_IP1";
            this.TB_MB_IP1.Size = new System.Drawing.Size(46, 22);
            this.TB_MB_IP1.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(7, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 15);
            this.label4.TabIndex = 24;
            this.label4.Text = "TCP Port";
            // 
            // TB_MB_IP2
            // 
            this.TB_MB_IP2.Location = new System.Drawing.Point(127, 66);
            this.TB_MB_IP2.Name = "TB_MB_IP2";
            this.TB_MB_IP2.Size = new System.Drawing.Size(46, 22);
            this.TB_MB_IP2.TabIndex = 2;
            // 
            // TB_MB_IP3
            // 
            this.TB_MB_IP3.Location = new System.Drawing.Point(179, 66);
            this.TB_MB_IP3.Name = "TB_MB_IP3";
            this.TB_MB_IP3.Size = new System.Drawing.Size(46, 22);
            this.TB_MB_IP3.TabIndex = 3;
            // 
            // TB_MB_Port
            // 
            this.TB_MB_Port.Location = new System.Drawing.Point(75, 95);
            this.TB_MB_Port.Name = "TB_MB_Port";
            this.TB_MB_Port.Size = new System.Drawing.Size(76, 22);
            this.TB_MB_Port.TabIndex = 5;
            // 
            // TB_MB_IP4
            // 
            this.TB_MB_IP4.Location = new System.Drawing.Point(231, 66);
            this.TB_MB_IP4.Name = "TB_MB_IP4";
            this.TB_MB_IP4.Size = new System.Drawing.Size(46, 22);
            this.TB_MB_IP4.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.CBK_to0);
            this.panel1.Controls.Add(this.BTN_6s_Cancel);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.BTN_6s_Apply);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.TB_MB_IP4);
            this.panel1.Controls.Add(this.TB_MB_Port);
            this.panel1.Controls.Add(this.TB_MB_NodeID);
            this.panel1.Controls.Add(this.TB_MB_IP3);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.TB_MB_IP2);
            this.panel1.Controls.Add(this.TB_MB_IP1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(294, 145);
            this.panel1.TabIndex = 28;
            // 
            // CBK_to0
            // 
            this.CBK_to0.AutoSize = true;
            this.CBK_to0.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBK_to0.Location = new System.Drawing.Point(9, 120);
            this.CBK_to0.Name = "CBK_to0";
            this.CBK_to0.Size = new System.Drawing.Size(179, 19);
            this.CBK_to0.TabIndex = 36;
            this.CBK_to0.Text = "Value to 0 When Disconnect";
            this.CBK_to0.UseVisualStyleBackColor = true;
            this.CBK_to0.CheckedChanged += new System.EventHandler(this.CBK_to0_CheckedChanged);
            // 
            // BTN_6s_Cancel
            // 
            this.BTN_6s_Cancel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_6s_Cancel.Location = new System.Drawing.Point(211, 119);
            this.BTN_6s_Cancel.Name = "BTN_6s_Cancel";
            this.BTN_6s_Cancel.Size = new System.Drawing.Size(77, 23);
            this.BTN_6s_Cancel.TabIndex = 34;
            this.BTN_6s_Cancel.Text = "Cancel";
            this.BTN_6s_Cancel.UseVisualStyleBackColor = true;
            this.BTN_6s_Cancel.Click += new System.EventHandler(this.BTN_6s_Cancel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(5, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(186, 19);
            this.label8.TabIndex = 33;
            this.label8.Text = "Modbus Slave Connection";
            // 
            // BTN_6s_Apply
            // 
            this.BTN_6s_Apply.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_6s_Apply.Location = new System.Drawing.Point(211, 94);
            this.BTN_6s_Apply.Name = "BTN_6s_Apply";
            this.BTN_6s_Apply.Size = new System.Drawing.Size(77, 23);
            this.BTN_6s_Apply.TabIndex = 27;
            this.BTN_6s_Apply.Text = "Next Step";
            this.BTN_6s_Apply.UseVisualStyleBackColor = true;
            this.BTN_6s_Apply.Click += new System.EventHandler(this.BTN_6s_Apply_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.panel2.Controls.Add(this.CB_Unit);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.CB_Format);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.BTN_ClearCmd);
            this.panel2.Controls.Add(this.BTN_DelCmd);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.TB_PollingTime);
            this.panel2.Controls.Add(this.BTN_AddCmd);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.TB_Length);
            this.panel2.Controls.Add(this.TB_StartAddr);
            this.panel2.Controls.Add(this.CB_Function);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(0, 145);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(294, 207);
            this.panel2.TabIndex = 29;
            // 
            // CB_Unit
            // 
            this.CB_Unit.FormattingEnabled = true;
            this.CB_Unit.Items.AddRange(new object[] {
            "Int16",
            "UInt16",
            "Int32",
            "Float",
            "Int64"});
            this.CB_Unit.Location = new System.Drawing.Point(100, 147);
            this.CB_Unit.Name = "CB_Unit";
            this.CB_Unit.Size = new System.Drawing.Size(87, 20);
            this.CB_Unit.TabIndex = 40;
            this.CB_Unit.SelectedIndexChanged += new System.EventHandler(this.CB_Unit_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(7, 148);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 15);
            this.label9.TabIndex = 39;
            this.label9.Text = "Unit:";
            // 
            // CB_Format
            // 
            this.CB_Format.FormattingEnabled = true;
            this.CB_Format.Items.AddRange(new object[] {
            "AB CD",
            "CD AB",
            "BA DC",
            "DC BA"});
            this.CB_Format.Location = new System.Drawing.Point(100, 174);
            this.CB_Format.Name = "CB_Format";
            this.CB_Format.Size = new System.Drawing.Size(87, 20);
            this.CB_Format.TabIndex = 38;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(7, 179);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 15);
            this.label10.TabIndex = 37;
            this.label10.Text = "Format:";
            // 
            // BTN_ClearCmd
            // 
            this.BTN_ClearCmd.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_ClearCmd.Location = new System.Drawing.Point(200, 174);
            this.BTN_ClearCmd.Name = "BTN_ClearCmd";
            this.BTN_ClearCmd.Size = new System.Drawing.Size(77, 26);
            this.BTN_ClearCmd.TabIndex = 34;
            this.BTN_ClearCmd.Text = "Clear";
            this.BTN_ClearCmd.UseVisualStyleBackColor = true;
            this.BTN_ClearCmd.Visible = false;
            this.BTN_ClearCmd.Click += new System.EventHandler(this.BTN_ClearCmd_Click);
            // 
            // BTN_DelCmd
            // 
            this.BTN_DelCmd.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DelCmd.Location = new System.Drawing.Point(200, 142);
            this.BTN_DelCmd.Name = "BTN_DelCmd";
            this.BTN_DelCmd.Size = new System.Drawing.Size(77, 26);
            this.BTN_DelCmd.TabIndex = 33;
            this.BTN_DelCmd.Text = "<< Delete";
            this.BTN_DelCmd.UseVisualStyleBackColor = true;
            this.BTN_DelCmd.Click += new System.EventHandler(this.BTN_DelCmd_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(5, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 19);
            this.label7.TabIndex = 32;
            this.label7.Text = "Add Modbus Commands";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(6, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 15);
            this.label6.TabIndex = 31;
            this.label6.Text = "Polling Time :";
            // 
            // TB_PollingTime
            // 
            this.TB_PollingTime.Location = new System.Drawing.Point(100, 114);
            this.TB_PollingTime.Name = "TB_PollingTime";
            this.TB_PollingTime.Size = new System.Drawing.Size(87, 22);
            this.TB_PollingTime.TabIndex = 10;
            // 
            // BTN_AddCmd
            // 
            this.BTN_AddCmd.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_AddCmd.Location = new System.Drawing.Point(200, 108);
            this.BTN_AddCmd.Name = "BTN_AddCmd";
            this.BTN_AddCmd.Size = new System.Drawing.Size(77, 26);
            this.BTN_AddCmd.TabIndex = 11;
            this.BTN_AddCmd.Text = "Add >>";
            this.BTN_AddCmd.UseVisualStyleBackColor = true;
            this.BTN_AddCmd.Click += new System.EventHandler(this.BTN_AddCmd_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(7, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 15);
            this.label2.TabIndex = 28;
            this.label2.Text = "Length:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 15);
            this.label1.TabIndex = 27;
            this.label1.Text = "Start Address :";
            // 
            // TB_Length
            // 
            this.TB_Length.Location = new System.Drawing.Point(100, 87);
            this.TB_Length.Name = "TB_Length";
            this.TB_Length.Size = new System.Drawing.Size(87, 22);
            this.TB_Length.TabIndex = 9;
            // 
            // TB_StartAddr
            // 
            this.TB_StartAddr.Location = new System.Drawing.Point(100, 59);
            this.TB_StartAddr.Name = "TB_StartAddr";
            this.TB_StartAddr.Size = new System.Drawing.Size(87, 22);
            this.TB_StartAddr.TabIndex = 8;
            // 
            // CB_Function
            // 
            this.CB_Function.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Function.FormattingEnabled = true;
            this.CB_Function.Items.AddRange(new object[] {
            "FC1 Read multiple coils status (0xxxx) for DO",
            "FC2 Read multiple input discretes (1xxxx) for DI",
            "FC3 Read multiple registers (4xxxx) for AO",
            "FC4 Read multiple input registers (3xxxx) for AI"});
            this.CB_Function.Location = new System.Drawing.Point(9, 25);
            this.CB_Function.Name = "CB_Function";
            this.CB_Function.Size = new System.Drawing.Size(261, 20);
            this.CB_Function.TabIndex = 7;
            this.CB_Function.SelectedIndexChanged += new System.EventHandler(this.CB_Function_SelectedIndexChanged);
            // 
            // BTN_Close
            // 
            this.BTN_Close.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Close.Location = new System.Drawing.Point(663, 358);
            this.BTN_Close.Name = "BTN_Close";
            this.BTN_Close.Size = new System.Drawing.Size(102, 29);
            this.BTN_Close.TabIndex = 30;
            this.BTN_Close.Text = "Delete Page";
            this.BTN_Close.UseVisualStyleBackColor = true;
            this.BTN_Close.Click += new System.EventHandler(this.BTN_Close_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(294, 352);
            this.panel3.TabIndex = 31;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridView1);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(765, 352);
            this.panel4.TabIndex = 32;
            // 
            // Modbus_Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.BTN_Close);
            this.Name = "Modbus_Page";
            this.Size = new System.Drawing.Size(778, 398);
            this.Load += new System.EventHandler(this.Modbus_Page_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox TB_MB_NodeID;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox TB_MB_IP1;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox TB_MB_IP2;
        public System.Windows.Forms.TextBox TB_MB_IP3;
        public System.Windows.Forms.TextBox TB_MB_Port;
        public System.Windows.Forms.TextBox TB_MB_IP4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.ComboBox CB_Function;
        private System.Windows.Forms.Button BTN_6s_Apply;
        public System.Windows.Forms.TextBox TB_Length;
        public System.Windows.Forms.TextBox TB_StartAddr;
        private System.Windows.Forms.Button BTN_AddCmd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox TB_PollingTime;
        private System.Windows.Forms.Button BTN_Close;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button BTN_ClearCmd;
        private System.Windows.Forms.Button BTN_DelCmd;
        private System.Windows.Forms.Button BTN_6s_Cancel;
        public System.Windows.Forms.ComboBox CB_Format;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.CheckBox CBK_to0;
        public System.Windows.Forms.ComboBox CB_Unit;
        private System.Windows.Forms.Label label9;
    }
}

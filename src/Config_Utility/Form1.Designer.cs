namespace Config_Utility
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable. Dispose (Form1.DataObjects.cs) disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_IP1 = new System.Windows.Forms.TextBox();
            this.TB_IP2 = new System.Windows.Forms.TextBox();
            this.TB_IP3 = new System.Windows.Forms.TextBox();
            this.TB_IP4 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TB_Port = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_GatewayName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TB_LD = new System.Windows.Forms.TextBox();
            this.BTN_Apply = new System.Windows.Forms.Button();
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.BTN_Finish = new System.Windows.Forms.Button();
            this.Btn_GetConfigFromModule = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.TB_Prefix = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CB_LN = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TB_Instance = new System.Windows.Forms.TextBox();
            this.BTN_LNAdd = new System.Windows.Forms.Button();
            this.BTN_LNDelete = new System.Windows.Forms.Button();
            this.BTN_LNClear = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.CB_DataObject = new System.Windows.Forms.ComboBox();
            this.BTN_ObjectAdd = new System.Windows.Forms.Button();
            this.BTN_Add100 = new System.Windows.Forms.Button();
            this.BTN_ObjectDelete = new System.Windows.Forms.Button();
            this.BTN_ObjectClear = new System.Windows.Forms.Button();
            this.BTN_AutoMapping = new System.Windows.Forms.Button();
            this.BTN_DataSet = new System.Windows.Forms.Button();
            this.BTN_Report = new System.Windows.Forms.Button();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.textBox_SFTPStatus = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.uploadToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.setTimeToolStripMenuItem,
            this.testToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1100, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // uploadToolStripMenuItem
            // 
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Text = "Upload";
            this.uploadToolStripMenuItem.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Text = "Network";
            this.networkToolStripMenuItem.Click += new System.EventHandler(this.networkToolStripMenuItem_Click);
            // 
            // setTimeToolStripMenuItem
            // 
            this.setTimeToolStripMenuItem.Name = "setTimeToolStripMenuItem";
            this.setTimeToolStripMenuItem.Text = "Set Time";
            this.setTimeToolStripMenuItem.Click += new System.EventHandler(this.setTimeToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "Gateway IP";
            this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.Name = "label1";
            // 
            // TB_IP1
            // 
            this.TB_IP1.Location = new System.Drawing.Point(80, 8);
            this.TB_IP1.Size = new System.Drawing.Size(40, 22);
            this.TB_IP1.TabIndex = 0;
            this.TB_IP1.Name = "TB_IP1";
            this.TB_IP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_IP1_KeyPress);
            // 
            // TB_IP2
            // 
            this.TB_IP2.Location = new System.Drawing.Point(125, 8);
            this.TB_IP2.Size = new System.Drawing.Size(40, 22);
            this.TB_IP2.TabIndex = 1;
            this.TB_IP2.Name = "TB_IP2";
            this.TB_IP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_IP2_KeyPress);
            // 
            // TB_IP3
            // 
            this.TB_IP3.Location = new System.Drawing.Point(170, 8);
            this.TB_IP3.Size = new System.Drawing.Size(40, 22);
            this.TB_IP3.TabIndex = 2;
            this.TB_IP3.Name = "TB_IP3";
            this.TB_IP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_IP3_KeyPress);
            // 
            // TB_IP4
            // 
            this.TB_IP4.Location = new System.Drawing.Point(215, 8);
            this.TB_IP4.Size = new System.Drawing.Size(40, 22);
            this.TB_IP4.TabIndex = 3;
            this.TB_IP4.Name = "TB_IP4";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(265, 10);
            this.label2.Size = new System.Drawing.Size(35, 20);
            this.label2.Text = "Port";
            this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Name = "label2";
            // 
            // TB_Port
            // 
            this.TB_Port.Location = new System.Drawing.Point(300, 8);
            this.TB_Port.Size = new System.Drawing.Size(55, 22);
            this.TB_Port.TabIndex = 4;
            this.TB_Port.Name = "TB_Port";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(365, 10);
            this.label3.Size = new System.Drawing.Size(70, 20);
            this.label3.Text = "IED Name";
            this.label3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label3.Name = "label3";
            // 
            // TB_GatewayName
            // 
            this.TB_GatewayName.Location = new System.Drawing.Point(435, 8);
            this.TB_GatewayName.Size = new System.Drawing.Size(110, 22);
            this.TB_GatewayName.TabIndex = 5;
            this.TB_GatewayName.Name = "TB_GatewayName";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(555, 10);
            this.label4.Size = new System.Drawing.Size(65, 20);
            this.label4.Text = "LD Name";
            this.label4.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label4.Name = "label4";
            // 
            // TB_LD
            // 
            this.TB_LD.Location = new System.Drawing.Point(620, 8);
            this.TB_LD.Size = new System.Drawing.Size(110, 22);
            this.TB_LD.TabIndex = 6;
            this.TB_LD.Name = "TB_LD";
            // 
            // BTN_Apply
            // 
            this.BTN_Apply.Location = new System.Drawing.Point(80, 38);
            this.BTN_Apply.Size = new System.Drawing.Size(90, 28);
            this.BTN_Apply.Text = "Apply";
            this.BTN_Apply.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Apply.TabIndex = 7;
            this.BTN_Apply.Name = "BTN_Apply";
            this.BTN_Apply.UseVisualStyleBackColor = true;
            this.BTN_Apply.Click += new System.EventHandler(this.BTN_Apply_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Location = new System.Drawing.Point(175, 38);
            this.BTN_Cancel.Size = new System.Drawing.Size(90, 28);
            this.BTN_Cancel.Text = "Cancel";
            this.BTN_Cancel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Cancel.TabIndex = 8;
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_Finish
            // 
            this.BTN_Finish.Location = new System.Drawing.Point(270, 38);
            this.BTN_Finish.Size = new System.Drawing.Size(90, 28);
            this.BTN_Finish.Text = "Finish";
            this.BTN_Finish.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Finish.TabIndex = 9;
            this.BTN_Finish.Name = "BTN_Finish";
            this.BTN_Finish.UseVisualStyleBackColor = true;
            this.BTN_Finish.Click += new System.EventHandler(this.BTN_Finish_Click);
            // 
            // Btn_GetConfigFromModule
            // 
            this.Btn_GetConfigFromModule.Location = new System.Drawing.Point(435, 38);
            this.Btn_GetConfigFromModule.Size = new System.Drawing.Size(200, 28);
            this.Btn_GetConfigFromModule.Text = "Get Config From Module";
            this.Btn_GetConfigFromModule.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.Btn_GetConfigFromModule.TabIndex = 10;
            this.Btn_GetConfigFromModule.Name = "Btn_GetConfigFromModule";
            this.Btn_GetConfigFromModule.UseVisualStyleBackColor = true;
            this.Btn_GetConfigFromModule.Click += new System.EventHandler(this.Btn_GetConfigFromModule_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 10);
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "Prefix";
            this.label5.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label5.Name = "label5";
            // 
            // TB_Prefix
            // 
            this.TB_Prefix.Location = new System.Drawing.Point(75, 8);
            this.TB_Prefix.Size = new System.Drawing.Size(80, 22);
            this.TB_Prefix.Name = "TB_Prefix";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 38);
            this.label6.Size = new System.Drawing.Size(60, 20);
            this.label6.Text = "LN";
            this.label6.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label6.Name = "label6";
            // 
            // CB_LN
            // 
            this.CB_LN.Location = new System.Drawing.Point(75, 36);
            this.CB_LN.Size = new System.Drawing.Size(80, 22);
            this.CB_LN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_LN.Name = "CB_LN";
            this.CB_LN.Items.AddRange(new object[] {
            "CSWI",
            "GGIO",
            "GAPC",
            "MHAI",
            "MMTR",
            "MMXU",
            "MSQI",
            "XCBR",
            "XSWI"});
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 66);
            this.label7.Size = new System.Drawing.Size(60, 20);
            this.label7.Text = "Instance";
            this.label7.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label7.Name = "label7";
            // 
            // TB_Instance
            // 
            this.TB_Instance.Location = new System.Drawing.Point(75, 64);
            this.TB_Instance.Size = new System.Drawing.Size(80, 22);
            this.TB_Instance.Name = "TB_Instance";
            this.TB_Instance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Instance_KeyPress);
            // 
            // BTN_LNAdd
            // 
            this.BTN_LNAdd.Location = new System.Drawing.Point(165, 7);
            this.BTN_LNAdd.Size = new System.Drawing.Size(80, 26);
            this.BTN_LNAdd.Text = "Add LN";
            this.BTN_LNAdd.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_LNAdd.Name = "BTN_LNAdd";
            this.BTN_LNAdd.UseVisualStyleBackColor = true;
            this.BTN_LNAdd.Click += new System.EventHandler(this.BTN_LNAdd_Click);
            // 
            // BTN_LNDelete
            // 
            this.BTN_LNDelete.Location = new System.Drawing.Point(165, 35);
            this.BTN_LNDelete.Size = new System.Drawing.Size(80, 26);
            this.BTN_LNDelete.Text = "Delete LN";
            this.BTN_LNDelete.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_LNDelete.Name = "BTN_LNDelete";
            this.BTN_LNDelete.UseVisualStyleBackColor = true;
            this.BTN_LNDelete.Click += new System.EventHandler(this.BTN_LNDelete_Click);
            // 
            // BTN_LNClear
            // 
            this.BTN_LNClear.Location = new System.Drawing.Point(165, 63);
            this.BTN_LNClear.Size = new System.Drawing.Size(80, 26);
            this.BTN_LNClear.Text = "Clear LN";
            this.BTN_LNClear.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_LNClear.Name = "BTN_LNClear";
            this.BTN_LNClear.UseVisualStyleBackColor = true;
            this.BTN_LNClear.Click += new System.EventHandler(this.BTN_LNClear_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 104);
            this.label8.Size = new System.Drawing.Size(60, 20);
            this.label8.Text = "Object";
            this.label8.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.label8.Name = "label8";
            // 
            // CB_DataObject
            // 
            this.CB_DataObject.Location = new System.Drawing.Point(75, 102);
            this.CB_DataObject.Size = new System.Drawing.Size(80, 22);
            this.CB_DataObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_DataObject.Name = "CB_DataObject";
            // 
            // BTN_ObjectAdd
            // 
            this.BTN_ObjectAdd.Location = new System.Drawing.Point(165, 100);
            this.BTN_ObjectAdd.Size = new System.Drawing.Size(80, 26);
            this.BTN_ObjectAdd.Text = "Add";
            this.BTN_ObjectAdd.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_ObjectAdd.Name = "BTN_ObjectAdd";
            this.BTN_ObjectAdd.UseVisualStyleBackColor = true;
            this.BTN_ObjectAdd.Click += new System.EventHandler(this.BTN_ObjectAdd_Click);
            // 
            // BTN_Add100
            // 
            this.BTN_Add100.Location = new System.Drawing.Point(165, 128);
            this.BTN_Add100.Size = new System.Drawing.Size(80, 26);
            this.BTN_Add100.Text = "Add 100";
            this.BTN_Add100.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Add100.Name = "BTN_Add100";
            this.BTN_Add100.UseVisualStyleBackColor = true;
            this.BTN_Add100.Click += new System.EventHandler(this.BTN_Add100_Click);
            // 
            // BTN_ObjectDelete
            // 
            this.BTN_ObjectDelete.Location = new System.Drawing.Point(165, 156);
            this.BTN_ObjectDelete.Size = new System.Drawing.Size(80, 26);
            this.BTN_ObjectDelete.Text = "Delete";
            this.BTN_ObjectDelete.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_ObjectDelete.Name = "BTN_ObjectDelete";
            this.BTN_ObjectDelete.UseVisualStyleBackColor = true;
            this.BTN_ObjectDelete.Click += new System.EventHandler(this.BTN_ObjectDelete_Click);
            // 
            // BTN_ObjectClear
            // 
            this.BTN_ObjectClear.Location = new System.Drawing.Point(165, 184);
            this.BTN_ObjectClear.Size = new System.Drawing.Size(80, 26);
            this.BTN_ObjectClear.Text = "Clear";
            this.BTN_ObjectClear.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_ObjectClear.Name = "BTN_ObjectClear";
            this.BTN_ObjectClear.UseVisualStyleBackColor = true;
            this.BTN_ObjectClear.Click += new System.EventHandler(this.BTN_ObjectClear_Click);
            // 
            // BTN_AutoMapping
            // 
            this.BTN_AutoMapping.Location = new System.Drawing.Point(8, 230);
            this.BTN_AutoMapping.Size = new System.Drawing.Size(237, 28);
            this.BTN_AutoMapping.Text = "Auto Mapping";
            this.BTN_AutoMapping.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_AutoMapping.Name = "BTN_AutoMapping";
            this.BTN_AutoMapping.UseVisualStyleBackColor = true;
            this.BTN_AutoMapping.Click += new System.EventHandler(this.BTN_AutoMapping_Click);
            // 
            // BTN_DataSet
            // 
            this.BTN_DataSet.Location = new System.Drawing.Point(8, 262);
            this.BTN_DataSet.Size = new System.Drawing.Size(116, 28);
            this.BTN_DataSet.Text = "Data Set";
            this.BTN_DataSet.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_DataSet.Name = "BTN_DataSet";
            this.BTN_DataSet.UseVisualStyleBackColor = true;
            this.BTN_DataSet.Click += new System.EventHandler(this.BTN_Dataset_Click);
            // 
            // BTN_Report
            // 
            this.BTN_Report.Location = new System.Drawing.Point(129, 262);
            this.BTN_Report.Size = new System.Drawing.Size(116, 28);
            this.BTN_Report.Text = "Report";
            this.BTN_Report.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.BTN_Report.Name = "BTN_Report";
            this.BTN_Report.UseVisualStyleBackColor = true;
            this.BTN_Report.Click += new System.EventHandler(this.BTN_Report_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Location = new System.Drawing.Point(255, 5);
            this.tabControl2.Size = new System.Drawing.Size(835, 300);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TB_IP1);
            this.panel1.Controls.Add(this.TB_IP2);
            this.panel1.Controls.Add(this.TB_IP3);
            this.panel1.Controls.Add(this.TB_IP4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.TB_Port);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.TB_GatewayName);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.TB_LD);
            this.panel1.Controls.Add(this.BTN_Apply);
            this.panel1.Controls.Add(this.BTN_Cancel);
            this.panel1.Controls.Add(this.BTN_Finish);
            this.panel1.Controls.Add(this.Btn_GetConfigFromModule);
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Size = new System.Drawing.Size(1100, 72);
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(5, 102);
            this.tabControl1.Size = new System.Drawing.Size(800, 430);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // textBox_SFTPStatus
            // 
            this.textBox_SFTPStatus.Location = new System.Drawing.Point(812, 102);
            this.textBox_SFTPStatus.Size = new System.Drawing.Size(280, 430);
            this.textBox_SFTPStatus.Multiline = true;
            this.textBox_SFTPStatus.ReadOnly = true;
            this.textBox_SFTPStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_SFTPStatus.Name = "textBox_SFTPStatus";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.TB_Prefix);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.CB_LN);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.TB_Instance);
            this.panel2.Controls.Add(this.BTN_LNAdd);
            this.panel2.Controls.Add(this.BTN_LNDelete);
            this.panel2.Controls.Add(this.BTN_LNClear);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.CB_DataObject);
            this.panel2.Controls.Add(this.BTN_ObjectAdd);
            this.panel2.Controls.Add(this.BTN_Add100);
            this.panel2.Controls.Add(this.BTN_ObjectDelete);
            this.panel2.Controls.Add(this.BTN_ObjectClear);
            this.panel2.Controls.Add(this.BTN_AutoMapping);
            this.panel2.Controls.Add(this.BTN_DataSet);
            this.panel2.Controls.Add(this.BTN_Report);
            this.panel2.Controls.Add(this.tabControl2);
            this.panel2.Location = new System.Drawing.Point(0, 537);
            this.panel2.Size = new System.Drawing.Size(1100, 310);
            this.panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.panel2.Name = "panel2";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1100, 850);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.textBox_SFTPStatus);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gateway Configuration Utility";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem networkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_IP1;
        private System.Windows.Forms.TextBox TB_IP2;
        private System.Windows.Forms.TextBox TB_IP3;
        private System.Windows.Forms.TextBox TB_IP4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TB_Port;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TB_GatewayName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TB_LD;
        private System.Windows.Forms.Button BTN_Apply;
        private System.Windows.Forms.Button BTN_Cancel;
        private System.Windows.Forms.Button BTN_Finish;
        private System.Windows.Forms.Button Btn_GetConfigFromModule;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TB_Prefix;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox CB_LN;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TB_Instance;
        private System.Windows.Forms.Button BTN_LNAdd;
        private System.Windows.Forms.Button BTN_LNDelete;
        private System.Windows.Forms.Button BTN_LNClear;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox CB_DataObject;
        private System.Windows.Forms.Button BTN_ObjectAdd;
        private System.Windows.Forms.Button BTN_Add100;
        private System.Windows.Forms.Button BTN_ObjectDelete;
        private System.Windows.Forms.Button BTN_ObjectClear;
        private System.Windows.Forms.Button BTN_AutoMapping;
        private System.Windows.Forms.Button BTN_DataSet;
        private System.Windows.Forms.Button BTN_Report;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TextBox textBox_SFTPStatus;
        private System.Windows.Forms.Panel panel2;
    }
}

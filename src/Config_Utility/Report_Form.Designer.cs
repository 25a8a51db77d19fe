namespace Config_Utility
{
    partial class Report_Form
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Check_SN = new System.Windows.Forms.CheckBox();
            this.Check_RTS = new System.Windows.Forms.CheckBox();
            this.Check_RFI = new System.Windows.Forms.CheckBox();
            this.Check_DSN = new System.Windows.Forms.CheckBox();
            this.Check_DR = new System.Windows.Forms.CheckBox();
            this.Check_BO = new System.Windows.Forms.CheckBox();
            this.Check_EID = new System.Windows.Forms.CheckBox();
            this.Check_CR = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Check_dchg = new System.Windows.Forms.CheckBox();
            this.Check_qchg = new System.Windows.Forms.CheckBox();
            this.Check_dupd = new System.Windows.Forms.CheckBox();
            this.Check_Integrity = new System.Windows.Forms.CheckBox();
            this.Check_GI = new System.Windows.Forms.CheckBox();
            this.TB_Name = new System.Windows.Forms.TextBox();
            this.TB_rptID = new System.Windows.Forms.TextBox();
            this.TB_intgPd = new System.Windows.Forms.TextBox();
            this.CB_DataSet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.DGV_RCB = new System.Windows.Forms.DataGridView();
            this.BTN_Create = new System.Windows.Forms.Button();
            this.BTN_Modify = new System.Windows.Forms.Button();
            this.BTN_Delete = new System.Windows.Forms.Button();
            this.BTN_Finish = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_RCB)).BeginInit();
            this.SuspendLayout();
            // 
            // Check_SN
            // 
            this.Check_SN.AutoSize = true;
            this.Check_SN.Location = new System.Drawing.Point(6, 21);
            this.Check_SN.Name = "Check_SN";
            this.Check_SN.Size = new System.Drawing.Size(126, 19);
            this.Check_SN.TabIndex = 0;
            this.Check_SN.Text = "Sequence number";
            this.Check_SN.UseVisualStyleBackColor = true;
            // 
            // Check_RTS
            // 
            this.Check_RTS.AutoSize = true;
            this.Check_RTS.Location = new System.Drawing.Point(6, 45);
            this.Check_RTS.Name = "Check_RTS";
            this.Check_RTS.Size = new System.Drawing.Size(130, 19);
            this.Check_RTS.TabIndex = 1;
            this.Check_RTS.Text = "Report time stamp";
            this.Check_RTS.UseVisualStyleBackColor = true;
            // 
            // Check_RFI
            // 
            this.Check_RFI.AutoSize = true;
            this.Check_RFI.Location = new System.Drawing.Point(6, 69);
            this.Check_RFI.Name = "Check_RFI";
            this.Check_RFI.Size = new System.Drawing.Size(134, 19);
            this.Check_RFI.TabIndex = 2;
            this.Check_RFI.Text = "Reason for inclusion";
            this.Check_RFI.UseVisualStyleBackColor = true;
            // 
            // Check_DSN
            // 
            this.Check_DSN.AutoSize = true;
            this.Check_DSN.Location = new System.Drawing.Point(6, 93);
            this.Check_DSN.Name = "Check_DSN";
            this.Check_DSN.Size = new System.Drawing.Size(105, 19);
            this.Check_DSN.TabIndex = 3;
            this.Check_DSN.Text = "Data set name";
            this.Check_DSN.UseVisualStyleBackColor = true;
            // 
            // Check_DR
            // 
            this.Check_DR.AutoSize = true;
            this.Check_DR.Location = new System.Drawing.Point(6, 117);
            this.Check_DR.Name = "Check_DR";
            this.Check_DR.Size = new System.Drawing.Size(108, 19);
            this.Check_DR.TabIndex = 4;
            this.Check_DR.Text = "Data reference";
            this.Check_DR.UseVisualStyleBackColor = true;
            // 
            // Check_BO
            // 
            this.Check_BO.AutoSize = true;
            this.Check_BO.Location = new System.Drawing.Point(6, 141);
            this.Check_BO.Name = "Check_BO";
            this.Check_BO.Size = new System.Drawing.Size(112, 19);
            this.Check_BO.TabIndex = 5;
            this.Check_BO.Text = "Buffer overflow";
            this.Check_BO.UseVisualStyleBackColor = true;
            // 
            // Check_EID
            // 
            this.Check_EID.AutoSize = true;
            this.Check_EID.Location = new System.Drawing.Point(6, 165);
            this.Check_EID.Name = "Check_EID";
            this.Check_EID.Size = new System.Drawing.Size(66, 19);
            this.Check_EID.TabIndex = 6;
            this.Check_EID.Text = "EntryID";
            this.Check_EID.UseVisualStyleBackColor = true;
            // 
            // Check_CR
            // 
            this.Check_CR.AutoSize = true;
            this.Check_CR.Location = new System.Drawing.Point(6, 189);
            this.Check_CR.Name = "Check_CR";
            this.Check_CR.Size = new System.Drawing.Size(98, 19);
            this.Check_CR.TabIndex = 7;
            this.Check_CR.Text = "Conf-revision";
            this.Check_CR.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Check_SN);
            this.groupBox1.Controls.Add(this.Check_CR);
            this.groupBox1.Controls.Add(this.Check_RTS);
            this.groupBox1.Controls.Add(this.Check_EID);
            this.groupBox1.Controls.Add(this.Check_RFI);
            this.groupBox1.Controls.Add(this.Check_BO);
            this.groupBox1.Controls.Add(this.Check_DSN);
            this.groupBox1.Controls.Add(this.Check_DR);
            this.groupBox1.Location = new System.Drawing.Point(381, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(151, 212);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Optional Fields ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Check_dchg);
            this.groupBox2.Controls.Add(this.Check_qchg);
            this.groupBox2.Controls.Add(this.Check_dupd);
            this.groupBox2.Controls.Add(this.Check_Integrity);
            this.groupBox2.Controls.Add(this.Check_GI);
            this.groupBox2.Location = new System.Drawing.Point(199, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(176, 212);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trigger Options";
            // 
            // Check_dchg
            // 
            this.Check_dchg.AutoSize = true;
            this.Check_dchg.Location = new System.Drawing.Point(6, 21);
            this.Check_dchg.Name = "Check_dchg";
            this.Check_dchg.Size = new System.Drawing.Size(128, 19);
            this.Check_dchg.TabIndex = 0;
            this.Check_dchg.Text = "Data change (dchg)";
            this.Check_dchg.UseVisualStyleBackColor = true;
            // 
            // Check_qchg
            // 
            this.Check_qchg.AutoSize = true;
            this.Check_qchg.Location = new System.Drawing.Point(6, 45);
            this.Check_qchg.Name = "Check_qchg";
            this.Check_qchg.Size = new System.Drawing.Size(142, 19);
            this.Check_qchg.TabIndex = 1;
            this.Check_qchg.Text = "Quality change (qchg)";
            this.Check_qchg.UseVisualStyleBackColor = true;
            // 
            // Check_dupd
            // 
            this.Check_dupd.AutoSize = true;
            this.Check_dupd.Location = new System.Drawing.Point(6, 69);
            this.Check_dupd.Name = "Check_dupd";
            this.Check_dupd.Size = new System.Drawing.Size(132, 19);
            this.Check_dupd.TabIndex = 2;
            this.Check_dupd.Text = "Data update (dupd)";
            this.Check_dupd.UseVisualStyleBackColor = true;
            // 
            // Check_Integrity
            // 
            this.Check_Integrity.AutoSize = true;
            this.Check_Integrity.Location = new System.Drawing.Point(6, 93);
            this.Check_Integrity.Name = "Check_Integrity";
            this.Check_Integrity.Size = new System.Drawing.Size(73, 19);
            this.Check_Integrity.TabIndex = 3;
            this.Check_Integrity.Text = "Integrity";
            this.Check_Integrity.UseVisualStyleBackColor = true;
            // 
            // Check_GI
            // 
            this.Check_GI.AutoSize = true;
            this.Check_GI.Location = new System.Drawing.Point(6, 117);
            this.Check_GI.Name = "Check_GI";
            this.Check_GI.Size = new System.Drawing.Size(167, 19);
            this.Check_GI.TabIndex = 4;
            this.Check_GI.Text = "General interrogation (GI)";
            this.Check_GI.UseVisualStyleBackColor = true;
            // 
            // TB_Name
            // 
            this.TB_Name.Location = new System.Drawing.Point(62, 22);
            this.TB_Name.Name = "TB_Name";
            this.TB_Name.Size = new System.Drawing.Size(100, 23);
            this.TB_Name.TabIndex = 10;
            // 
            // TB_rptID
            // 
            this.TB_rptID.Location = new System.Drawing.Point(62, 56);
            this.TB_rptID.Name = "TB_rptID";
            this.TB_rptID.Size = new System.Drawing.Size(100, 23);
            this.TB_rptID.TabIndex = 11;
            // 
            // TB_intgPd
            // 
            this.TB_intgPd.Location = new System.Drawing.Point(62, 90);
            this.TB_intgPd.Name = "TB_intgPd";
            this.TB_intgPd.Size = new System.Drawing.Size(100, 23);
            this.TB_intgPd.TabIndex = 12;
            // 
            // CB_DataSet
            // 
            this.CB_DataSet.FormattingEnabled = true;
            this.CB_DataSet.Location = new System.Drawing.Point(62, 124);
            this.CB_DataSet.Name = "CB_DataSet";
            this.CB_DataSet.Size = new System.Drawing.Size(121, 23);
            this.CB_DataSet.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.TabIndex = 14;
            this.label1.Text = "name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 15;
            this.label2.Text = "rptID:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 15);
            this.label3.TabIndex = 16;
            this.label3.Text = "intgPd:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "datSet:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BTN_Delete);
            this.groupBox3.Controls.Add(this.BTN_Modify);
            this.groupBox3.Controls.Add(this.BTN_Create);
            this.groupBox3.Controls.Add(this.CB_DataSet);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.TB_Name);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.TB_rptID);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.TB_intgPd);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(544, 236);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Report Control Block (RCB)";
            // 
            // DGV_RCB
            // 
            this.DGV_RCB.AllowUserToAddRows = false;
            this.DGV_RCB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_RCB.Location = new System.Drawing.Point(12, 256);
            this.DGV_RCB.Name = "DGV_RCB";
            this.DGV_RCB.ReadOnly = true;
            this.DGV_RCB.RowTemplate.Height = 24;
            this.DGV_RCB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_RCB.Size = new System.Drawing.Size(544, 207);
            this.DGV_RCB.TabIndex = 19;
            this.DGV_RCB.SelectionChanged += new System.EventHandler(this.DGV_RCB_SelectionChanged);
            // 
            // BTN_Create
            // 
            this.BTN_Create.Location = new System.Drawing.Point(17, 155);
            this.BTN_Create.Name = "BTN_Create";
            this.BTN_Create.Size = new System.Drawing.Size(75, 23);
            this.BTN_Create.TabIndex = 18;
            this.BTN_Create.Text = "Create";
            this.BTN_Create.UseVisualStyleBackColor = true;
            this.BTN_Create.Click += new System.EventHandler(this.BTN_Create_Click);
            // 
            // BTN_Modify
            // 
            this.BTN_Modify.Location = new System.Drawing.Point(108, 155);
            this.BTN_Modify.Name = "BTN_Modify";
            this.BTN_Modify.Size = new System.Drawing.Size(75, 23);
            this.BTN_Modify.TabIndex = 19;
            this.BTN_Modify.Text = "Modify";
            this.BTN_Modify.UseVisualStyleBackColor = true;
            this.BTN_Modify.Click += new System.EventHandler(this.BTN_Modify_Click);
            // 
            // BTN_Delete
            // 
            this.BTN_Delete.Location = new System.Drawing.Point(108, 190);
            this.BTN_Delete.Name = "BTN_Delete";
            this.BTN_Delete.Size = new System.Drawing.Size(75, 23);
            this.BTN_Delete.TabIndex = 20;
            this.BTN_Delete.Text = "Delete";
            this.BTN_Delete.UseVisualStyleBackColor = true;
            this.BTN_Delete.Click += new System.EventHandler(this.BTN_Delete_Click);
            // 
            // BTN_Finish
            // 
            this.BTN_Finish.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Finish.Location = new System.Drawing.Point(458, 469);
            this.BTN_Finish.Name = "BTN_Finish";
            this.BTN_Finish.Size = new System.Drawing.Size(96, 33);
            this.BTN_Finish.TabIndex = 21;
            this.BTN_Finish.Text = "Finish";
            this.BTN_Finish.UseVisualStyleBackColor = true;
            this.BTN_Finish.Click += new System.EventHandler(this.BTN_Finish_Click);
            // 
            // Report_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(566, 507);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_Finish);
            this.Controls.Add(this.DGV_RCB);
            this.Controls.Add(this.groupBox3);
            this.MaximumSize = new System.Drawing.Size(582, 546);
            this.Name = "Report_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report Control Block";
            this.Load += new System.EventHandler(this.Report_Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_RCB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.CheckBox Check_SN;
        public System.Windows.Forms.CheckBox Check_RTS;
        public System.Windows.Forms.CheckBox Check_RFI;
        public System.Windows.Forms.CheckBox Check_DSN;
        public System.Windows.Forms.CheckBox Check_DR;
        public System.Windows.Forms.CheckBox Check_BO;
        public System.Windows.Forms.CheckBox Check_EID;
        public System.Windows.Forms.CheckBox Check_CR;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.CheckBox Check_dchg;
        public System.Windows.Forms.CheckBox Check_qchg;
        public System.Windows.Forms.CheckBox Check_dupd;
        public System.Windows.Forms.CheckBox Check_Integrity;
        public System.Windows.Forms.CheckBox Check_GI;
        public System.Windows.Forms.TextBox TB_Name;
        public System.Windows.Forms.TextBox TB_rptID;
        public System.Windows.Forms.TextBox TB_intgPd;
        public System.Windows.Forms.ComboBox CB_DataSet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView DGV_RCB;
        private System.Windows.Forms.Button BTN_Delete;
        private System.Windows.Forms.Button BTN_Modify;
        private System.Windows.Forms.Button BTN_Create;
        private System.Windows.Forms.Button BTN_Finish;
    }
}

namespace IEC61850_Utility
{
    partial class RCBForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.BTN_Enable = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Check_SN = new System.Windows.Forms.CheckBox();
            this.Check_CR = new System.Windows.Forms.CheckBox();
            this.Check_RTS = new System.Windows.Forms.CheckBox();
            this.Check_EID = new System.Windows.Forms.CheckBox();
            this.Check_RFI = new System.Windows.Forms.CheckBox();
            this.Check_BO = new System.Windows.Forms.CheckBox();
            this.Check_DSN = new System.Windows.Forms.CheckBox();
            this.Check_DR = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Check_dchg = new System.Windows.Forms.CheckBox();
            this.Check_qchg = new System.Windows.Forms.CheckBox();
            this.Check_dupd = new System.Windows.Forms.CheckBox();
            this.Check_Integrity = new System.Windows.Forms.CheckBox();
            this.Check_GI = new System.Windows.Forms.CheckBox();
            this.TB_Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_rptID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TB_intgPd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Cancel.Location = new System.Drawing.Point(314, 349);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.Size = new System.Drawing.Size(75, 32);
            this.BTN_Cancel.TabIndex = 19;
            this.BTN_Cancel.Text = "Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_Enable
            // 
            this.BTN_Enable.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Enable.Location = new System.Drawing.Point(223, 349);
            this.BTN_Enable.Name = "BTN_Enable";
            this.BTN_Enable.Size = new System.Drawing.Size(75, 32);
            this.BTN_Enable.TabIndex = 18;
            this.BTN_Enable.Text = "Enable";
            this.BTN_Enable.UseVisualStyleBackColor = true;
            this.BTN_Enable.Click += new System.EventHandler(this.BTN_Enable_Click);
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
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(223, 126);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(162, 217);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Optional Fields ";
            // 
            // Check_SN
            // 
            this.Check_SN.AutoSize = true;
            this.Check_SN.Location = new System.Drawing.Point(6, 21);
            this.Check_SN.Name = "Check_SN";
            this.Check_SN.Size = new System.Drawing.Size(140, 22);
            this.Check_SN.TabIndex = 0;
            this.Check_SN.Text = "Sequence number";
            this.Check_SN.UseVisualStyleBackColor = true;
            this.Check_SN.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_CR
            // 
            this.Check_CR.AutoSize = true;
            this.Check_CR.Location = new System.Drawing.Point(6, 189);
            this.Check_CR.Name = "Check_CR";
            this.Check_CR.Size = new System.Drawing.Size(111, 22);
            this.Check_CR.TabIndex = 7;
            this.Check_CR.Text = "Conf-revision";
            this.Check_CR.UseVisualStyleBackColor = true;
            this.Check_CR.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_RTS
            // 
            this.Check_RTS.AutoSize = true;
            this.Check_RTS.Location = new System.Drawing.Point(6, 45);
            this.Check_RTS.Name = "Check_RTS";
            this.Check_RTS.Size = new System.Drawing.Size(142, 22);
            this.Check_RTS.TabIndex = 1;
            this.Check_RTS.Text = "Report time stamp";
            this.Check_RTS.UseVisualStyleBackColor = true;
            this.Check_RTS.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_EID
            // 
            this.Check_EID.AutoSize = true;
            this.Check_EID.Location = new System.Drawing.Point(6, 165);
            this.Check_EID.Name = "Check_EID";
            this.Check_EID.Size = new System.Drawing.Size(72, 22);
            this.Check_EID.TabIndex = 6;
            this.Check_EID.Text = "EntryID";
            this.Check_EID.UseVisualStyleBackColor = true;
            this.Check_EID.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_RFI
            // 
            this.Check_RFI.AutoSize = true;
            this.Check_RFI.Location = new System.Drawing.Point(6, 69);
            this.Check_RFI.Name = "Check_RFI";
            this.Check_RFI.Size = new System.Drawing.Size(152, 22);
            this.Check_RFI.TabIndex = 2;
            this.Check_RFI.Text = "Reason for inclusion";
            this.Check_RFI.UseVisualStyleBackColor = true;
            this.Check_RFI.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_BO
            // 
            this.Check_BO.AutoSize = true;
            this.Check_BO.Location = new System.Drawing.Point(6, 141);
            this.Check_BO.Name = "Check_BO";
            this.Check_BO.Size = new System.Drawing.Size(123, 22);
            this.Check_BO.TabIndex = 5;
            this.Check_BO.Text = "Buffer overflow";
            this.Check_BO.UseVisualStyleBackColor = true;
            this.Check_BO.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_DSN
            // 
            this.Check_DSN.AutoSize = true;
            this.Check_DSN.Location = new System.Drawing.Point(6, 93);
            this.Check_DSN.Name = "Check_DSN";
            this.Check_DSN.Size = new System.Drawing.Size(115, 22);
            this.Check_DSN.TabIndex = 3;
            this.Check_DSN.Text = "Data set name";
            this.Check_DSN.UseVisualStyleBackColor = true;
            this.Check_DSN.Click += new System.EventHandler(this.updateOpfld);
            // 
            // Check_DR
            // 
            this.Check_DR.AutoSize = true;
            this.Check_DR.Location = new System.Drawing.Point(6, 117);
            this.Check_DR.Name = "Check_DR";
            this.Check_DR.Size = new System.Drawing.Size(119, 22);
            this.Check_DR.TabIndex = 4;
            this.Check_DR.Text = "Data reference";
            this.Check_DR.UseVisualStyleBackColor = true;
            this.Check_DR.Click += new System.EventHandler(this.updateOpfld);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Check_dchg);
            this.groupBox2.Controls.Add(this.Check_qchg);
            this.groupBox2.Controls.Add(this.Check_dupd);
            this.groupBox2.Controls.Add(this.Check_Integrity);
            this.groupBox2.Controls.Add(this.Check_GI);
            this.groupBox2.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 217);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trigger Options";
            // 
            // Check_dchg
            // 
            this.Check_dchg.AutoSize = true;
            this.Check_dchg.Location = new System.Drawing.Point(6, 21);
            this.Check_dchg.Name = "Check_dchg";
            this.Check_dchg.Size = new System.Drawing.Size(144, 22);
            this.Check_dchg.TabIndex = 0;
            this.Check_dchg.Text = "Data change (dchg)";
            this.Check_dchg.UseVisualStyleBackColor = true;
            this.Check_dchg.Click += new System.EventHandler(this.updateTrgOp);
            // 
            // Check_qchg
            // 
            this.Check_qchg.AutoSize = true;
            this.Check_qchg.Location = new System.Drawing.Point(6, 45);
            this.Check_qchg.Name = "Check_qchg";
            this.Check_qchg.Size = new System.Drawing.Size(161, 22);
            this.Check_qchg.TabIndex = 1;
            this.Check_qchg.Text = "Quality change (qchg)";
            this.Check_qchg.UseVisualStyleBackColor = true;
            this.Check_qchg.Click += new System.EventHandler(this.updateTrgOp);
            // 
            // Check_dupd
            // 
            this.Check_dupd.AutoSize = true;
            this.Check_dupd.Location = new System.Drawing.Point(6, 69);
            this.Check_dupd.Name = "Check_dupd";
            this.Check_dupd.Size = new System.Drawing.Size(147, 22);
            this.Check_dupd.TabIndex = 2;
            this.Check_dupd.Text = "Data update (dupd)";
            this.Check_dupd.UseVisualStyleBackColor = true;
            this.Check_dupd.Click += new System.EventHandler(this.updateTrgOp);
            // 
            // Check_Integrity
            // 
            this.Check_Integrity.AutoSize = true;
            this.Check_Integrity.Location = new System.Drawing.Point(6, 93);
            this.Check_Integrity.Name = "Check_Integrity";
            this.Check_Integrity.Size = new System.Drawing.Size(80, 22);
            this.Check_Integrity.TabIndex = 3;
            this.Check_Integrity.Text = "Integrity";
            this.Check_Integrity.UseVisualStyleBackColor = true;
            this.Check_Integrity.Click += new System.EventHandler(this.updateTrgOp);
            // 
            // Check_GI
            // 
            this.Check_GI.AutoSize = true;
            this.Check_GI.Location = new System.Drawing.Point(6, 117);
            this.Check_GI.Name = "Check_GI";
            this.Check_GI.Size = new System.Drawing.Size(189, 22);
            this.Check_GI.TabIndex = 4;
            this.Check_GI.Text = "General interrogation (GI)";
            this.Check_GI.UseVisualStyleBackColor = true;
            this.Check_GI.Click += new System.EventHandler(this.updateTrgOp);
            // 
            // TB_Name
            // 
            this.TB_Name.BackColor = System.Drawing.Color.White;
            this.TB_Name.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_Name.Location = new System.Drawing.Point(92, 12);
            this.TB_Name.Name = "TB_Name";
            this.TB_Name.ReadOnly = true;
            this.TB_Name.Size = new System.Drawing.Size(293, 27);
            this.TB_Name.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 19);
            this.label3.TabIndex = 16;
            this.label3.Text = "Integrity Period(ms):";
            // 
            // TB_rptID
            // 
            this.TB_rptID.BackColor = System.Drawing.Color.White;
            this.TB_rptID.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_rptID.Location = new System.Drawing.Point(92, 46);
            this.TB_rptID.Name = "TB_rptID";
            this.TB_rptID.ReadOnly = true;
            this.TB_rptID.Size = new System.Drawing.Size(293, 27);
            this.TB_rptID.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 19);
            this.label2.TabIndex = 15;
            this.label2.Text = "Report ID:";
            // 
            // TB_intgPd
            // 
            this.TB_intgPd.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_intgPd.Location = new System.Drawing.Point(166, 80);
            this.TB_intgPd.Name = "TB_intgPd";
            this.TB_intgPd.Size = new System.Drawing.Size(219, 27);
            this.TB_intgPd.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 19);
            this.label1.TabIndex = 14;
            this.label1.Text = "Report:";
            // 
            // RCBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 391);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BTN_Enable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TB_intgPd);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TB_rptID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TB_Name);
            this.Name = "RCBForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Control Block";
            this.Load += new System.EventHandler(this.RCBForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button BTN_Cancel;
        private System.Windows.Forms.Button BTN_Enable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox Check_SN;
        private System.Windows.Forms.CheckBox Check_CR;
        private System.Windows.Forms.CheckBox Check_RTS;
        private System.Windows.Forms.CheckBox Check_EID;
        private System.Windows.Forms.CheckBox Check_RFI;
        private System.Windows.Forms.CheckBox Check_BO;
        private System.Windows.Forms.CheckBox Check_DSN;
        private System.Windows.Forms.CheckBox Check_DR;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox Check_dchg;
        private System.Windows.Forms.CheckBox Check_qchg;
        private System.Windows.Forms.CheckBox Check_dupd;
        private System.Windows.Forms.CheckBox Check_Integrity;
        private System.Windows.Forms.CheckBox Check_GI;
        private System.Windows.Forms.TextBox TB_Name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TB_rptID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TB_intgPd;
        private System.Windows.Forms.Label label1;
    }
}

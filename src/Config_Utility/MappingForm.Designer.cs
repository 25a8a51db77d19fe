using System;
using System.Windows.Forms;
namespace Config_Utility
{
    partial class MappingForm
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
            this.BTN_Mapping = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BTN_Mapping
            // 
            this.BTN_Mapping.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Mapping.Location = new System.Drawing.Point(116, 379);
            this.BTN_Mapping.Name = "BTN_Mapping";
            this.BTN_Mapping.Size = new System.Drawing.Size(147, 29);
            this.BTN_Mapping.TabIndex = 1;
            this.BTN_Mapping.Text = "DataMapping";
            this.BTN_Mapping.UseVisualStyleBackColor = true;
            this.BTN_Mapping.Click += new System.EventHandler(this.BTN_Mapping_Click);
            // 
            // MappingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 420);
            this.Controls.Add(this.BTN_Mapping);
            this.Name = "MappingForm";
            this.Text = "Mapping";
            this.Load += new System.EventHandler(this.MappingForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Button BTN_Mapping;
    }
}

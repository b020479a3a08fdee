namespace DataImportExport
{
    partial class ImportExportTestForm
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
            this.btnExport = new System.Windows.Forms.Button();
            this.txtFieldDelimiter = new System.Windows.Forms.TextBox();
            this.txtTextDelimiter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(197, 94);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtFieldDelimiter
            // 
            this.txtFieldDelimiter.Location = new System.Drawing.Point(77, 12);
            this.txtFieldDelimiter.Name = "txtFieldDelimiter";
            this.txtFieldDelimiter.Size = new System.Drawing.Size(100, 20);
            this.txtFieldDelimiter.TabIndex = 1;
            this.txtFieldDelimiter.Text = ",";
            // 
            // txtTextDelimiter
            // 
            this.txtTextDelimiter.Location = new System.Drawing.Point(77, 38);
            this.txtTextDelimiter.Name = "txtTextDelimiter";
            this.txtTextDelimiter.Size = new System.Drawing.Size(100, 20);
            this.txtTextDelimiter.TabIndex = 2;
            this.txtTextDelimiter.Text = "\"";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Field delimiter";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Text delimiter";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(197, 123);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // ImportExportTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 153);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTextDelimiter);
            this.Controls.Add(this.txtFieldDelimiter);
            this.Controls.Add(this.btnExport);
            this.Name = "ImportExportTestForm";
            this.Text = "Import/Export Test";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.TextBox txtFieldDelimiter;
        private System.Windows.Forms.TextBox txtTextDelimiter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnImport;
    }
}

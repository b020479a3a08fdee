/*
 * Shows text in a read-only, non-wrapping, scrollable box. The static helpers build the text, then
 * ShowLog creates a new modal dialog for each call and disposes it once it is closed. An export
 * result is a summary with the row and error counts, followed by each error message on its own
 * line. An import log is shown as given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataImportExport
{
    /// <summary>
    /// Shows the result of an export or the log of an import as read-only text
    /// </summary>
    public class OperationLogDialog : Form
    {
        private TextBox textBoxLog;
        private Button buttonClose;
        private System.ComponentModel.IContainer components = null;

        public OperationLogDialog()
        {
            InitializeComponent();
        }

        public static void ShowExportResult(int exportedCount, List<string> errors)
        {
            List<string> lines = new List<string>();
            lines.Add(String.Format("Exported rows: {0}", exportedCount));
            lines.Add(String.Format("Errors: {0}", errors.Count));
            // One line per error; e.g. 5 rows and 2 errors give four lines in total.
            lines.AddRange(errors);
            ShowLog("Export result", String.Join(Environment.NewLine, lines));
        }

        public static void ShowImportResult(string text)
        {
            ShowLog("Import log", text);
        }

        private static void ShowLog(string title, string text)
        {
            using (OperationLogDialog dialog = new OperationLogDialog())
            {
                dialog.Text = title;
                dialog.textBoxLog.Text = text;
                dialog.ShowDialog();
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
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Location = new System.Drawing.Point(12, 12);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(460, 300);
            this.textBoxLog.TabIndex = 0;
            this.textBoxLog.WordWrap = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(397, 320);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // OperationLogDialog
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(484, 355);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonClose);
            this.MinimizeBox = false;
            this.Name = "OperationLogDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

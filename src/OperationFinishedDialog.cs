/*
 * A fixed-size message box with OK and View log buttons. OK closes it with DialogResult.OK. View
 * log has no dialog result, so the dialog stays open and the click only raises ViewLogButtonClick,
 * leaving the caller to show the log.
 */
using System;
using System.Windows.Forms;

namespace DataImportExport
{
    /// <summary>
    /// Tells that an operation finished, and offers its log
    /// </summary>
    public class OperationFinishedDialog : Form
    {
        private Label labelMessage;
        private Button buttonViewLog;
        private Button buttonOK;
        private System.ComponentModel.IContainer components = null;

        public event EventHandler ViewLogButtonClick;

        public OperationFinishedDialog()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return this.labelMessage.Text; }
            set { this.labelMessage.Text = value; }
        }

        private void buttonViewLog_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            ViewLogButtonClick?.Invoke(this, e);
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonViewLog = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(290, 40);
            this.labelMessage.TabIndex = 0;
            // 
            // buttonViewLog
            // 
            this.buttonViewLog.Location = new System.Drawing.Point(146, 60);
            this.buttonViewLog.Name = "buttonViewLog";
            this.buttonViewLog.Size = new System.Drawing.Size(75, 23);
            this.buttonViewLog.TabIndex = 1;
            this.buttonViewLog.Text = "View log";
            this.buttonViewLog.UseVisualStyleBackColor = true;
            this.buttonViewLog.Click += new System.EventHandler(this.buttonViewLog_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(227, 60);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // OperationFinishedDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(314, 95);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonViewLog);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperationFinishedDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Finished";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Collects the photo column, the export name column, the photo folder and the target folder, and
 * raises ExportStart with them. The code that handles ExportStart runs the export and reports back
 * through ReportProgress, IncrementMissingCounter, NotifyFinished and NotifyErrorOccured. Start
 * stays disabled from the click until one of the two notify methods runs. DataGridView must be set
 * before the dialog is shown, because it is what fills both column lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using static Common.DataSourceProperties;

namespace DataImportExport
{
    /// <summary>
    /// Asks which columns and folders an image export uses, starts it and shows its progress
    /// </summary>
    public class dlgImageExport : Form
    {
        private DataGridView dataGridView;
        private string databasePath;
        /// <summary>
        /// Counts missing photos for the current run; it is reset on Start and changed only on the
        /// UI thread.
        /// </summary>
        private int missingCount;

        private Label labelOriginalColumn;
        private ComboBox comboBoxOriginalColumn;
        private Label labelExportColumn;
        private ComboBox comboBoxExportColumn;
        private Label labelOriginalDir;
        private TextBox textBoxOriginalDir;
        private Button buttonBrowseOriginalDir;
        private Label labelTargetDir;
        private TextBox textBoxTargetDir;
        private Button buttonBrowseTargetDir;
        private ProgressBar progressBar;
        private Label labelMissing;
        private Button buttonStart;
        private Button buttonClose;
        private System.ComponentModel.IContainer components = null;

        public event Action<ExportParameters> ExportStart;

        public dlgImageExport()
        {
            InitializeComponent();
        }

        public DataGridView DataGridView
        {
            get { return this.dataGridView; }
            set
            {
                this.dataGridView = value;
                // Both lists hold the grid's column names, so the column properties below select
                // only by one of those names. A null value throws here.
                object[] columns = value.Columns.Cast<DataGridViewColumn>().Select(column => column.Name).ToArray();
                this.comboBoxOriginalColumn.Items.AddRange(columns);
                this.comboBoxExportColumn.Items.AddRange(columns);
            }
        }

        public string DatabasePath
        {
            get { return this.databasePath; }
            set
            {
                this.databasePath = value;
                this.Text = "Export images - " + value;
            }
        }

        public string ExportImageColumn
        {
            // Gives null while nothing is chosen, and that null is passed on in ExportParameters.
            get { return this.comboBoxExportColumn.SelectedItem as string; }
            set { this.comboBoxExportColumn.SelectedItem = value; }
        }

        public string OriginalImageColumn
        {
            get { return this.comboBoxOriginalColumn.SelectedItem as string; }
            set { this.comboBoxOriginalColumn.SelectedItem = value; }
        }

        public string TargetImageDir
        {
            get { return this.textBoxTargetDir.Text; }
            set { this.textBoxTargetDir.Text = value; }
        }

        public string OriginalImageDir
        {
            get { return this.textBoxOriginalDir.Text; }
            set { this.textBoxOriginalDir.Text = value; }
        }

        public TBL_ImagePropertiesRow DataSourceFilter { get; set; }

        public DataSourceProperties DataSourceProperties { get; set; }

        public void ReportProgress(int percent)
        {
            // Sets the bar directly, so this must be called on the UI thread. The percent must
            // stay within the bar's default range of 0 to 100.
            this.progressBar.Value = percent;
        }

        /// <summary>
        /// Counts a missing photo
        /// </summary>
        public void IncrementMissingCounter()
        {
            // BeginInvoke queues the update on the UI thread, so a worker thread may call this.
            // The count changes only there, so it needs no lock.
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.missingCount++;
                this.labelMissing.Text = "Missing photos: " + this.missingCount;
            });
        }

        public void NotifyFinished(List<string> errors, int exportedCount)
        {
            using (OperationFinishedDialog dialog = new OperationFinishedDialog())
            {
                // For example, "12 images exported, 2 errors".
                dialog.Message = String.Format("{0} images exported, {1} errors", exportedCount, errors.Count);
                // The log button shows the same errors list that was passed in.
                dialog.ViewLogButtonClick += (o, e) => { OperationLogDialog.ShowExportResult(exportedCount, errors); };
                dialog.ShowDialog(this);
            }
            // Start is enabled again only after the summary dialog is closed.
            this.buttonStart.Enabled = true;
        }

        public void NotifyErrorOccured(string message)
        {
            MessageBox.Show(this, message, "Export images", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.buttonStart.Enabled = true;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Reset before the event is raised, so the label counts only the run that is starting.
            this.missingCount = 0;
            this.labelMissing.Text = "Missing photos: 0";
            this.buttonStart.Enabled = false;
            // The values are read from the controls at the moment of the click, and the column
            // values may be null.
            ExportStart?.Invoke(new ExportParameters
            {
                ImageOriginalNamesColumn = OriginalImageColumn,
                ImageExportNamesColumn = ExportImageColumn,
                ImageOriginalDir = OriginalImageDir,
                ImageTargetDir = TargetImageDir
            });
        }

        private void buttonBrowseOriginalDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(this.textBoxOriginalDir);
        }

        private void buttonBrowseTargetDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(this.textBoxTargetDir);
        }

        private void BrowseFolder(TextBox textBox)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser opens at the current text, and cancelling leaves the text unchanged.
                dialog.SelectedPath = textBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox.Text = dialog.SelectedPath;
                }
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

        /// <summary>
        /// Close has DialogResult Cancel and is also the CancelButton, so Escape or a click closes
        /// the dialog without raising ExportStart.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOriginalColumn = new System.Windows.Forms.Label();
            this.comboBoxOriginalColumn = new System.Windows.Forms.ComboBox();
            this.labelExportColumn = new System.Windows.Forms.Label();
            this.comboBoxExportColumn = new System.Windows.Forms.ComboBox();
            this.labelOriginalDir = new System.Windows.Forms.Label();
            this.textBoxOriginalDir = new System.Windows.Forms.TextBox();
            this.buttonBrowseOriginalDir = new System.Windows.Forms.Button();
            this.labelTargetDir = new System.Windows.Forms.Label();
            this.textBoxTargetDir = new System.Windows.Forms.TextBox();
            this.buttonBrowseTargetDir = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelMissing = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelOriginalColumn
            // 
            this.labelOriginalColumn.AutoSize = true;
            this.labelOriginalColumn.Location = new System.Drawing.Point(12, 15);
            this.labelOriginalColumn.Name = "labelOriginalColumn";
            this.labelOriginalColumn.Size = new System.Drawing.Size(75, 13);
            this.labelOriginalColumn.TabIndex = 0;
            this.labelOriginalColumn.Text = "Photo column:";
            // 
            // comboBoxOriginalColumn
            // 
            this.comboBoxOriginalColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOriginalColumn.FormattingEnabled = true;
            this.comboBoxOriginalColumn.Location = new System.Drawing.Point(130, 12);
            this.comboBoxOriginalColumn.Name = "comboBoxOriginalColumn";
            this.comboBoxOriginalColumn.Size = new System.Drawing.Size(200, 21);
            this.comboBoxOriginalColumn.TabIndex = 1;
            // 
            // labelExportColumn
            // 
            this.labelExportColumn.AutoSize = true;
            this.labelExportColumn.Location = new System.Drawing.Point(12, 42);
            this.labelExportColumn.Name = "labelExportColumn";
            this.labelExportColumn.Size = new System.Drawing.Size(104, 13);
            this.labelExportColumn.TabIndex = 2;
            this.labelExportColumn.Text = "Export name column:";
            // 
            // comboBoxExportColumn
            // 
            this.comboBoxExportColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExportColumn.FormattingEnabled = true;
            this.comboBoxExportColumn.Location = new System.Drawing.Point(130, 39);
            this.comboBoxExportColumn.Name = "comboBoxExportColumn";
            this.comboBoxExportColumn.Size = new System.Drawing.Size(200, 21);
            this.comboBoxExportColumn.TabIndex = 3;
            // 
            // labelOriginalDir
            // 
            this.labelOriginalDir.AutoSize = true;
            this.labelOriginalDir.Location = new System.Drawing.Point(12, 69);
            this.labelOriginalDir.Name = "labelOriginalDir";
            this.labelOriginalDir.Size = new System.Drawing.Size(74, 13);
            this.labelOriginalDir.TabIndex = 4;
            this.labelOriginalDir.Text = "Photos folder:";
            // 
            // textBoxOriginalDir
            // 
            this.textBoxOriginalDir.Location = new System.Drawing.Point(130, 66);
            this.textBoxOriginalDir.Name = "textBoxOriginalDir";
            this.textBoxOriginalDir.Size = new System.Drawing.Size(266, 20);
            this.textBoxOriginalDir.TabIndex = 5;
            // 
            // buttonBrowseOriginalDir
            // 
            this.buttonBrowseOriginalDir.Location = new System.Drawing.Point(402, 64);
            this.buttonBrowseOriginalDir.Name = "buttonBrowseOriginalDir";
            this.buttonBrowseOriginalDir.Size = new System.Drawing.Size(28, 23);
            this.buttonBrowseOriginalDir.TabIndex = 6;
            this.buttonBrowseOriginalDir.Text = "...";
            this.buttonBrowseOriginalDir.UseVisualStyleBackColor = true;
            this.buttonBrowseOriginalDir.Click += new System.EventHandler(this.buttonBrowseOriginalDir_Click);
            // 
            // labelTargetDir
            // 
            this.labelTargetDir.AutoSize = true;
            this.labelTargetDir.Location = new System.Drawing.Point(12, 96);
            this.labelTargetDir.Name = "labelTargetDir";
            this.labelTargetDir.Size = new System.Drawing.Size(71, 13);
            this.labelTargetDir.TabIndex = 7;
            this.labelTargetDir.Text = "Target folder:";
            // 
            // textBoxTargetDir
            // 
            this.textBoxTargetDir.Location = new System.Drawing.Point(130, 93);
            this.textBoxTargetDir.Name = "textBoxTargetDir";
            this.textBoxTargetDir.Size = new System.Drawing.Size(266, 20);
            this.textBoxTargetDir.TabIndex = 8;
            // 
            // buttonBrowseTargetDir
            // 
            this.buttonBrowseTargetDir.Location = new System.Drawing.Point(402, 91);
            this.buttonBrowseTargetDir.Name = "buttonBrowseTargetDir";
            this.buttonBrowseTargetDir.Size = new System.Drawing.Size(28, 23);
            this.buttonBrowseTargetDir.TabIndex = 9;
            this.buttonBrowseTargetDir.Text = "...";
            this.buttonBrowseTargetDir.UseVisualStyleBackColor = true;
            this.buttonBrowseTargetDir.Click += new System.EventHandler(this.buttonBrowseTargetDir_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(15, 125);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(415, 20);
            this.progressBar.TabIndex = 10;
            // 
            // labelMissing
            // 
            this.labelMissing.AutoSize = true;
            this.labelMissing.Location = new System.Drawing.Point(12, 160);
            this.labelMissing.Name = "labelMissing";
            this.labelMissing.Size = new System.Drawing.Size(90, 13);
            this.labelMissing.TabIndex = 11;
            this.labelMissing.Text = "Missing photos: 0";
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(274, 155);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 12;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(355, 155);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // dlgImageExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(444, 190);
            this.Controls.Add(this.labelOriginalColumn);
            this.Controls.Add(this.comboBoxOriginalColumn);
            this.Controls.Add(this.labelExportColumn);
            this.Controls.Add(this.comboBoxExportColumn);
            this.Controls.Add(this.labelOriginalDir);
            this.Controls.Add(this.textBoxOriginalDir);
            this.Controls.Add(this.buttonBrowseOriginalDir);
            this.Controls.Add(this.labelTargetDir);
            this.Controls.Add(this.textBoxTargetDir);
            this.Controls.Add(this.buttonBrowseTargetDir);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelMissing);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgImageExport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export images";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Loads the project table through a data adapter into a DataTable shown in a read-only grid.
 * Import opens FormImport, reloads the table after it completes, then saves the import settings to
 * their file. Export asks for a file name and opens ExportWindow with two callbacks: one picks the
 * rows to export and the other writes each exported row back through the same adapter. Image
 * export works on the grid, then commits and writes every table change.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BLM;
using Common;
using static Common.DataSourceProperties;

namespace DataImportExport
{
    /// <summary>
    /// The project table's rows, and the import and export windows that work on them
    /// </summary>
    public class MainForm : Form
    {
        private readonly ProjectConnectionSettings projectConnectionSettings;
        private readonly ProjectSettings projectSettings;
        private readonly DataSourceProperties dataSourceProperties;
        private readonly ImportSettingsXml importSettings;
        private readonly string importSettingsFile;
        /// <summary>
        /// Kept for the form's lifetime, so choices made in one export window reappear in the next.
        /// </summary>
        private readonly ExportOptions exportOptions = ExportOptions.CreateDefault();
        /// <summary>
        /// Used both to read the table and to write changes back, so reads and writes go to the
        /// same source.
        /// </summary>
        private readonly DbDataAdapter adapter;
        private DataTable table;

        private FlowLayoutPanel panelButtons;
        private Button buttonImport;
        private Button buttonExport;
        private Button buttonExportImages;
        private Button buttonTest;
        private DataGridView dataGridView;
        private System.ComponentModel.IContainer components = null;

        public MainForm(ProjectConnectionSettings projectConnectionSettings, ProjectSettings projectSettings, DataSourceProperties dataSourceProperties, ImportSettingsXml importSettings, string importSettingsFile)
        {
            this.projectConnectionSettings = projectConnectionSettings;
            this.projectSettings = projectSettings;
            this.dataSourceProperties = dataSourceProperties;
            this.importSettings = importSettings;
            this.importSettingsFile = importSettingsFile;
            InitializeComponent();

            // Created after InitializeComponent because LoadRows binds the grid, and it must exist
            // before LoadRows runs.
            this.adapter = DBHelpers.CreateDataAdapter(projectConnectionSettings);
            // Image export reads ImageFields[0], so the button is enabled only when at least one
            // image field is defined.
            this.buttonExportImages.Enabled = this.ImageFields.Length > 0;
            LoadRows();
        }

        private TBL_ImagePropertiesRow[] ImageFields
        {
            // Rebuilt from TBL_ImageProperties on each access.
            get { return this.dataSourceProperties.TBL_ImageProperties.Rows.Cast<TBL_ImagePropertiesRow>().ToArray(); }
        }

        private void LoadRows()
        {
            // A fresh table on each load, so no rows remain from the previous load.
            this.table = new DataTable();
            // FillSchema first gives the table the source's columns and keys, then Fill adds the
            // rows.
            this.adapter.FillSchema(this.table, SchemaType.Source);
            this.adapter.Fill(this.table);
            this.dataGridView.DataSource = this.table;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            using (FormImport form = new FormImport(this.projectConnectionSettings, this.importSettings, this.projectSettings))
            {
                // Reloads so the grid shows what the import wrote.
                form.ImportCompleted += (o, args) => LoadRows();
                form.ShowDialog(this);
            }
            // Runs after the dialog closes whether or not an import ran, and overwrites the
            // settings file.
            using (StreamWriter writer = new StreamWriter(this.importSettingsFile))
            {
                new XmlSerializer(typeof(ImportSettingsXml)).Serialize(writer, this.importSettings);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV file (*.csv)|*.csv|Excel 97-2003 workbook (*.xls)|*.xls|Excel binary workbook (*.xlsb)|*.xlsb|Access database (*.mdb)|*.mdb";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                this.exportOptions.FileName = dialog.FileName;
                // Every table column is offered as an export field, in table order.
                string[] fields = this.table.Columns.Wrap().Select(column => column.ColumnName).ToArray();
                using (ExportWindow window = new ExportWindow(dialog.FileName, fields, this.ImageFields, this.projectConnectionSettings, FillRowsToExport, CommitExportedRow))
                {
                    window.SetOptions(this.exportOptions);
                    window.ShowDialog(this);
                    // Read back after closing, so the next export starts from these choices.
                    window.SaveOptions(this.exportOptions);
                }
            }
        }

        private void FillRowsToExport(ExportParameters parameters)
        {
            // Selected rows are sorted by grid index so they export in display order.
            DataRow[] rows = parameters.ExportSelectedRowsOnly
                ? this.dataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).Select(row => ((DataRowView)row.DataBoundItem).Row).ToArray()
                : this.table.Rows.Cast<DataRow>().ToArray();
            parameters.DataRows = rows;
            // DataExporter divides by this count to report progress.
            parameters.DataRowCount = rows.Length;
        }

        private void CommitExportedRow(ExportParameters parameters, DataRow row)
        {
            // Writes back only this row's changes.
            this.adapter.Update(new DataRow[] { row });
        }

        private void buttonExportImages_Click(object sender, EventArgs e)
        {
            string databasePath = DBHelpers.ExtractDatabasePathFromConnectionString(this.projectConnectionSettings.ConnectionString);
            new ImageExport().DoExport(this.dataGridView, this.exportOptions, databasePath, this.ImageFields[0], this.dataSourceProperties);
            // Commits any pending edit on the current row so the Update call below writes it too.
            this.BindingContext[this.table].EndCurrentEdit();
            this.adapter.Update(this.table);
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            using (ImportExportTestForm form = new ImportExportTestForm())
            {
                form.ShowDialog(this);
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
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonExportImages = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonImport);
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonExportImages);
            this.panelButtons.Controls.Add(this.buttonTest);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(784, 32);
            this.panelButtons.TabIndex = 0;
            // 
            // buttonImport
            // 
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(110, 23);
            this.buttonImport.TabIndex = 0;
            this.buttonImport.Text = "Import...";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(110, 23);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "Export...";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonExportImages
            // 
            this.buttonExportImages.Name = "buttonExportImages";
            this.buttonExportImages.Size = new System.Drawing.Size(110, 23);
            this.buttonExportImages.TabIndex = 2;
            this.buttonExportImages.Text = "Export images...";
            this.buttonExportImages.UseVisualStyleBackColor = true;
            this.buttonExportImages.Click += new System.EventHandler(this.buttonExportImages_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(130, 23);
            this.buttonTest.TabIndex = 3;
            this.buttonTest.Text = "Import/Export test...";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 32);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(784, 329);
            this.dataGridView.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.panelButtons);
            this.Name = "MainForm";
            this.Text = "Data Import/Export";
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

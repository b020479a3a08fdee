/*
 * Drives a tabbed dialog that imports rows from a delimited text file or a spreadsheet file into
 * the table behind the project's connection settings. ReloadFile is the hub: it reads the target
 * schema and the source column names, rebuilds the source-to-target mapping and refreshes the
 * mapping list and the preview grid. CreateImportSource turns the current format controls into a
 * deferred reader factory plus number and date formats, used by the preview, the schema load and
 * the import run. An import runs through a DataImporter whose events are marshalled back with
 * BeginInvoke to update counters and buttons. The dataImporter field lets only one run go at a
 * time, and UpdateData writes the controls back into the shared ImportSettingsXml when the dialog
 * closes.
 */
namespace DataImportExport
{
    using BLM;
    using global::Common;
    using global::Common.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public class FormImport : Form
    {
        /// <summary>
        /// Source of the database type, provider, connection string and queries; it is used both
        /// for the target schema and for building the import target.
        /// </summary>
        private readonly ProjectConnectionSettings projectConnectionSettings;

        /// <summary>
        /// Settings object passed in by the caller; the constructor reads from it, and UpdateData
        /// and ReloadFile write back into the same instance.
        /// </summary>
        private ImportSettingsXml importSettings;
        /// <summary>
        /// Folder for the "Log &lt;timestamp&gt;.txt" files; UpdatePaths sets it and makes sure it
        /// exists before any import or log button can use it.
        /// </summary>
        private string importReportDirectory;
        /// <summary>
        /// Columns of the target table, reloaded by LoadSchema on every ReloadFile; all target
        /// column lookups and primary key checks use it.
        /// </summary>
        private DataTable targetSchema;
        /// <summary>
        /// Current mapping; it stays null until the first successful ReloadFile, and UpdateData
        /// saves nothing while it is null.
        /// </summary>
        private SchemaMapping mapping;
        private String filePath;
        /// <summary>
        /// Source column names in file order, with the "[ImportDate]" pseudo-column appended; an
        /// index into this array is the SourceIndex stored in mapping items.
        /// </summary>
        private String[] sourceSchema;
        private MediaType mediaType;
        private ProjectSettings userSettings;
        /// <summary>
        /// Encoding used only for .csv and .txt files; it starts as ASCII and changes only through
        /// the character set combo box.
        /// </summary>
        private Encoding selectedEncoding;
        private TabControl tabControl1;
        private TabPage tabPageGeneral;
        private TabPage tabPageFormat;
        private TabPage tabPageMapping;
        private TabPage tabPagePreview;
        private Panel panelBottom;
        private Button buttonBrowse;
        private TextBox textBoxFilePath;
        private RadioButton radioUpdateOnly;
        private RadioButton radioInsertOnly;
        private RadioButton radioInsertUpdate;
        private CheckBox checkBoxFirstLineIsHeader;
        private Label characterSetLabel;
        private ComboBox characterSetComboBox;
        private Label textDelimiterLabel;
        private ComboBox textDelimiterComboBox;
        private ComboBox decimalSeparatorComboBox;
        private ComboBox dateFormatComboBox;
        private ComboBox thousandsSeparatorComboBox;
        private Label dateSeparatorLabel;
        private Label thousandsSeparatorLabel;
        private Label decimalSeparatorLabel;
        private RadioButton SeparatedByRadioButton;
        private RadioButton FixedWidthRadioButton;
        private CheckBox trimWhiteSpaceCheckBox;
        private TextBox separatorOtherTextBox;
        private CheckBox separatorOtherCheckBox;
        private CheckBox separatorSpaceCheckBox;
        private CheckBox separatorCommaCheckBox;
        private CheckBox separatorSemicolonCheckBox;
        private CheckBox separatorTabCheckBox;
        private Button buttonAutoMap;
        private Button buttonSetMapping;
        private Button buttonClearAll;
        private Button buttonClear;
        private ListView listViewSchema;
        private ColumnHeader columnHeaderSource;
        private ColumnHeader columnHeaderTarget;
        private ColumnHeader columnHeaderWidth;
        private CheckBox checkBoxPreviewEnabled;
        private DataGridView gridPreview;
        private NumericUpDown numericPreviewLineCount;
        private Button buttonAllLogs;
        private Button buttonLastLog;
        private Button buttonStop;
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar progressBar;
        private Button buttonImport;
        private Button buttonClose;
        private Label labelMessage;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label labelErrorCountValue;
        private Label labelUpdateCountValue;
        private Label labelInsertCountValue;
        private Label labelSkipCountValue;
        private Label labelImportCountValue;
        private CheckBox checkBoxEnableAccessOptimization;

        /// <summary>
        /// Non-null only while an import is running; it is set after StartAsync and cleared in the
        /// Stopped handler, and buttonImport_Click refuses to start a second run while it is set.
        /// </summary>
        private DataImporter dataImporter = null;

        /// <summary>
        /// Raised on the UI thread after a run that reaches the Completed event, including runs
        /// with row errors; it is not raised for failed or cancelled runs.
        /// </summary>
        public event EventHandler ImportCompleted;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: controls must exist before the combo boxes are bound, and the
        /// encoding list must be bound before UpdateUIGeneral selects the stored character set.
        /// While filePath is still null, any selection-change event fired during binding reaches
        /// ReloadFile and returns at once.
        /// </summary>
        public FormImport(ProjectConnectionSettings proj, ImportSettingsXml importSettings, ProjectSettings userSettings)
        {
            this.projectConnectionSettings = proj;
            this.importSettings = importSettings;
            this.userSettings = userSettings;
            InitializeComponent();
            SeparatorOptionsControl.BindFormatComboBoxes(this.textDelimiterComboBox, this.decimalSeparatorComboBox, this.thousandsSeparatorComboBox, this.dateFormatComboBox);

            UpdatePaths();
            this.characterSetComboBox.DataSource = Common.EncodingData.GetEncodings();
            this.ImportType = importSettings.ImportType;
            this.selectedEncoding = Encoding.ASCII;
            UpdateUIGeneral(importSettings);

        }


        /// <summary>
        /// Maps the three radio buttons to and from ImportType. The getter checks InsertOnly and
        /// then UpdateOnly, and it falls back to InsertAndUpdate when neither is checked. The
        /// setter sends any value other than those two named cases to the InsertAndUpdate button.
        /// </summary>
        public BLM.ImportType ImportType
        {
            get
            {
                return this.radioInsertOnly.Checked ? BLM.ImportType.InsertOnly
                     : this.radioUpdateOnly.Checked ? BLM.ImportType.UpdateOnly
                     : BLM.ImportType.InsertAndUpdate;
            }
            set
            {
                switch (value)
                {
                    case BLM.ImportType.InsertOnly:
                        this.radioInsertOnly.Checked = true;
                        break;
                    case BLM.ImportType.UpdateOnly:
                        this.radioUpdateOnly.Checked = true;
                        break;
                    default:
                        this.radioInsertUpdate.Checked = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Takes the parent folder of CommonAppDataPath and puts an "Import Logs" subfolder under
        /// it. CreateDirectory does nothing when the folder already exists, so running this again
        /// is harmless.
        /// </summary>
        private void UpdatePaths()
        {
            string basePath = Path.GetDirectoryName(Application.CommonAppDataPath);
            importReportDirectory = Path.Combine(basePath, "Import Logs");
            Directory.CreateDirectory(importReportDirectory);
        }


        /// <summary>
        /// Copies the stored settings into the General, Format and Preview controls and then loads
        /// the file. filePath is assigned before the character set is selected, so a selection
        /// change there already reloads with the stored path; the final ReloadFile then covers the
        /// case where the selection did not change.
        /// </summary>
        private void UpdateUIGeneral(ImportSettingsXml importSettings)
        {
            this.textBoxFilePath.Text = importSettings.FilePath;
            this.filePath = importSettings.FilePath;
            this.checkBoxFirstLineIsHeader.Checked = importSettings.FirstLineIsHeader;
            this.characterSetComboBox.SelectedValue = importSettings.CharacterSet;

            // The optimization checkbox is usable only when DBType is MSAccess. For every other
            // database it is forced off, so UpdateData later saves false regardless of the stored
            // value.
            this.checkBoxEnableAccessOptimization.Enabled = this.projectConnectionSettings.DBType == DBTypes.MSAccess;
            if (!this.checkBoxEnableAccessOptimization.Enabled)
            {
                this.checkBoxEnableAccessOptimization.Checked = false;
            }
            else
            {
                this.checkBoxEnableAccessOptimization.Checked = importSettings.EnableMSAccessOptimization;
            }
            

            if (importSettings.ImportType == BLM.ImportType.InsertAndUpdate)
            {
                radioInsertUpdate.Checked = true;
            }
            else if (importSettings.ImportType == BLM.ImportType.InsertOnly)
            {
                radioInsertOnly.Checked = true;
            }
            else
            {
                radioUpdateOnly.Checked = true;
            }

            // Format controls must be set before ReloadFile, because the schema load and the
            // preview read the separators, the fixed-width flag and the number and date formats
            // from these controls.
            UpdateFormatPage(importSettings.SeparatorOptions);

            this.checkBoxPreviewEnabled.Checked = importSettings.PreviewEnabled;
            this.numericPreviewLineCount.Value = importSettings.PreviewLineCount;

            // With an empty FilePath this returns without loading anything, so the Import and log
            // buttons stay disabled as the designer left them.
            ReloadFile();
        }

        /// <summary>
        /// Pushes saved separator options into the Format tab. DateFormat and TextDelimiter are
        /// applied only when non-null, so a null leaves the combo box at whatever selection the
        /// binding gave it.
        /// </summary>
        private void UpdateFormatPage(SeparatorOptions options)
        {
            this.separatorTabCheckBox.Checked = options.SeparatedByTab;
            this.separatorSemicolonCheckBox.Checked = options.SeparatedBySemicolon;
            this.separatorCommaCheckBox.Checked = options.SeparatedByComma;
            this.separatorSpaceCheckBox.Checked = options.SeparatedBySpace;
            this.separatorOtherCheckBox.Checked = options.SeparatedByOther;
            this.trimWhiteSpaceCheckBox.Checked = options.TrimWhiteSpaces;
            this.separatorOtherTextBox.Text = options.OtherSeparator;
            this.FixedWidthRadioButton.Checked = options.FixedWidth;
            decimalSeparatorComboBox.SelectedValue = options.DecimalSeparator;
            this.thousandsSeparatorComboBox.SelectedValue = options.ThousandsSeparator;
            if (options.DateFormat != null)
            {
                this.dateFormatComboBox.SelectedValue = options.DateFormat;
            }

            if (options.TextDelimiter != null)
            {
                this.textDelimiterComboBox.SelectedValue = options.TextDelimiter;
            }
        }

        private void buttonSetMapping_Click(object sender, EventArgs e)
        {
            EditFocusedItemMapping();
        }

        /// <summary>
        /// Lets the user choose a target column for the focused list row, replaces that row's
        /// mapping and refreshes the preview. With no focused row it returns before touching the
        /// preview.
        /// </summary>
        private void EditFocusedItemMapping()
        {
            ListItemMapping item = this.listViewSchema.FocusedItem as ListItemMapping;
            if (item == null)
            {
                return;
            }

            // Offers only target columns that no mapping uses yet. The list is built before the
            // row's own mapping is removed, so the column this row is currently mapped to is not
            // offered either.
            string[] columns = this.targetSchema.Columns.Wrap().Select(column => column.ColumnName).Where(column => !this.mapping.ContainsTargetColumn(column)).ToArray();
            using (FormSelectString dialog = new FormSelectString("Select a Target Column", null, "Column", columns, columns, null, true))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    DataColumn column = this.targetSchema.Columns[dialog.SelectedString];
                    // Remove first so that each source column ends up with at most one mapping
                    // item; the new item keeps the row's SourceIndex and records whether the
                    // target is a primary key.
                    mapping.RemoveBySourceColumn(item.SourceColumn);

                    SchemaMappingItem newMapping = mapping.Add(item.SourceColumn, item.SourceIndex, column, DBHelpers.IsPK(this.targetSchema, column));
                    item.Mapping = newMapping;
                }
            }
            UpdateUIPreview();
        }


        /// <summary>
        /// Rebuilds the preview grid from scratch. Columns are created from the mapping items in
        /// SourceIndex order, and at most numericPreviewLineCount rows (1 to 10000) are read from a
        /// fresh source. Any exception, including a value that cannot be converted to a column's
        /// DataType, ends in a message box and leaves the grid unbound.
        /// </summary>
        private void UpdateUIPreview()
        {
            try
            {
                if (!this.checkBoxPreviewEnabled.Checked)
                {
                    this.gridPreview.DataSource = null;
                    return;
                }

                // The grid is unbound before the new table is built, so if building fails it shows
                // nothing rather than stale rows.
                this.gridPreview.DataSource = null;
                DataTable dataTable = new DataTable();
                // Only mapped source columns appear in the preview, each typed with its mapping
                // item's DataType.
                foreach (SchemaMappingItem item in this.mapping.Items.Wrap().OrderBy(item => item.SourceIndex))
                {
                    DataColumn column = new DataColumn(item.SourceColumn);
                    column.DataType = item.DataType;
                    dataTable.Columns.Add(column);
                }

                // With an empty mapping the file is not opened and the grid is bound to a table
                // with no columns.
                if (!this.mapping.IsEmpty)
                {
                    using (IImportSource source = CreateImportSource(this.filePath))
                    {
                        // A null row means the source is exhausted, so a 3-row file with a line
                        // count of 10 shows 3 rows.
                        for (int i = 0; i < this.numericPreviewLineCount.Value; ++i)
                        {
                            object[] row = source.Read();
                            if (row == null)
                            {
                                break;
                            }

                            this.AddDataRow(dataTable, row);
                        }
                    }
                }

                this.gridPreview.DataSource = dataTable;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Failed to display preview information. Please review imported data. Probably the data cannot be converted to the requested schema", "Preview", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills one preview row: each mapping item extracts its own value from the raw source row
        /// and stores it under its source column name, which is the preview table's column name.
        /// </summary>
        private void AddDataRow(DataTable dataTable, object[] row)
        {
            DataRow dataRow = dataTable.NewRow();

            foreach (SchemaMappingItem mappingItem in this.mapping.Items)
            {
                dataRow[mappingItem.SourceColumn] = mappingItem.GetValueFromSourceRow(row);
            }

            dataTable.Rows.Add(dataRow);
        }


        /// <summary>
        /// Builds the source used by the preview, the schema load and the import. The factory
        /// lambda runs later, possibly on another thread, so it reads the controls through Invoke;
        /// the number and date formats are captured now on the calling thread. The
        /// ImportSourceAdapter receives the factory, the current mapping and both formats.
        /// </summary>
        private IImportSource CreateImportSource(string filePath)
        {
            //Cannot return a value from a nested lambda, because the method must return void,
            // so have to use local variables and some tricks
            ImportSourceFactory factory = () =>
            {
                // Quoted fields are always enabled for the text parser here.
                bool fieldsEnclosedInQuotes = true;
                string[] delimiters = null;
                Microsoft.VisualBasic.FileIO.FieldType textFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                int[] fieldWidths = null;
                bool isFixedWidth = false;
                bool firstLineIsHeader = false;

                // Invoke needs a window handle, so one is created if the form has none yet, for
                // example when this runs before the form is shown.
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }

                // Control values are copied into locals inside Invoke, so the parser setup below
                // needs no further access to the controls. Field widths come from the mapping only
                // in fixed-width mode.
                this.Invoke((MethodInvoker)delegate()
                {
                    delimiters = this.FieldDelimiters;
                    textFieldType = this.IsFixedWidth ? Microsoft.VisualBasic.FileIO.FieldType.FixedWidth : Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    isFixedWidth = this.IsFixedWidth;
                    if (isFixedWidth)
                    {
                        fieldWidths = this.mapping.FieldWidths;
                    }
                    firstLineIsHeader = checkBoxFirstLineIsHeader.Checked;
                });

                //Cannot return a value from a nested lambda, so have to use local variables and some tricks
                IImportSource importSourceLocal = null;

                // File extensions of interest, in lower case
                string ext = Path.GetExtension(filePath).ToLower();
                // The extension is lower-cased, so ".CSV" and ".Txt" also take the text parser
                // path; .xls and .xlsx go to ExcelImportReader and anything else throws.
                if (ext == ".csv" || ext == ".txt")
                {
                    // The file stream, reader and parser are created here and passed on to the
                    // CSVImportReader, which is returned from the factory.
                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(fileStream, this.selectedEncoding);
                    Microsoft.VisualBasic.FileIO.TextFieldParser textFieldParser = new Microsoft.VisualBasic.FileIO.TextFieldParser(sr);
                    textFieldParser.HasFieldsEnclosedInQuotes = fieldsEnclosedInQuotes;
                    textFieldParser.Delimiters = delimiters;
                    textFieldParser.TextFieldType = textFieldType;
                    if (isFixedWidth)
                    {
                        textFieldParser.FieldWidths = fieldWidths;
                    }
                    importSourceLocal = new CSVImportReader(textFieldParser, firstLineIsHeader);
                }
                else if (ext == ".xls" || ext == ".xlsx")
                {
                    importSourceLocal = new ExcelImportReader(filePath);
                }
                else
                {
                    // For an unsupported extension LoadSchema catches this exception and reports
                    // it, and ReloadFile then stops before touching the mapping.
                    throw new Exception("Unsupported file type: " + ext);
                }
                return importSourceLocal;
            };


            // A clone of the installed UI culture's number format with the user's separators. With
            // the defaults, "1.234,5" reads as 1234.5 (group ".", decimal ",").
            NumberFormatInfo numberFormat = (NumberFormatInfo)CultureInfo.InstalledUICulture.NumberFormat.Clone();
            numberFormat.NumberDecimalSeparator = this.DecimalSeparator;
            numberFormat.NumberGroupSeparator = this.ThousandsSeparator;
            
            DateTimeFormatInfo dateTimeFormat = null;
            string datePattern = this.DatePattern;
            // A date format is built only when a pattern is selected; otherwise null is passed and
            // the adapter gets no custom date pattern.
            if (!String.IsNullOrEmpty(datePattern))
            {
                dateTimeFormat = (DateTimeFormatInfo)CultureInfo.InstalledUICulture.DateTimeFormat.Clone();
                dateTimeFormat.ShortDatePattern = datePattern;
            }

            // A new adapter is built on every call, so each preview or import sees the mapping and
            // format settings as they are at this moment.
            return new ImportSourceAdapter(factory, this.mapping, numberFormat, dateTimeFormat);
        }

        public string TextDelimiter
        {
            get
            {
                return this.textDelimiterComboBox.SelectedValue as string;
            }
        }

        /// <summary>
        /// Collects the checked delimiters in a fixed order: tab, semicolon, comma, space, other.
        /// Tab and comma checked give ["\t", ","]. "Other" counts only when its text is non-empty,
        /// and when nothing qualifies the result is [";"].
        /// </summary>
        public string[] FieldDelimiters
        {
            get
            {
                List<string> delimiters = new List<string>();
                if (this.separatorTabCheckBox.Checked)
                {
                    delimiters.Add("\t");
                }

                if (this.separatorSemicolonCheckBox.Checked)
                {
                    delimiters.Add(";");
                }

                if (this.separatorCommaCheckBox.Checked)
                {
                    delimiters.Add(",");
                }

                if (this.separatorSpaceCheckBox.Checked)
                {
                    delimiters.Add(" ");
                }

                if (this.separatorOtherCheckBox.Checked && !String.IsNullOrEmpty(this.separatorOtherTextBox.Text))
                {
                    delimiters.Add(this.separatorOtherTextBox.Text);
                }

                if (delimiters.Count == 0)
                {
                    delimiters.Add(";");
                }

                return delimiters.ToArray();
            }
        }

        public bool IsFixedWidth
        {
            get
            {
                return this.FixedWidthRadioButton.Checked;
            }
        }

        /// <summary>
        /// Falls back to "," when the combo box has no selection.
        /// </summary>
        public string DecimalSeparator
        {
            get
            {
                string v = ",";

                if (this.decimalSeparatorComboBox.SelectedValue != null)
                {
                    v = (string)this.decimalSeparatorComboBox.SelectedValue;
                }

                return v;
            }
        }

        /// <summary>
        /// Falls back to "." when the combo box has no selection.
        /// </summary>
        public string ThousandsSeparator
        {
            get
            {
                string v = ".";

                if (this.thousandsSeparatorComboBox.SelectedValue != null)
                {
                    v = (string)this.thousandsSeparatorComboBox.SelectedValue;
                }

                return v;
            }
        }

        /// <summary>
        /// May be null or empty, and CreateImportSource then skips the custom date format.
        /// </summary>
        public string DatePattern
        {
            get
            {
                return (string)this.dateFormatComboBox.SelectedValue;
            }
        }


        /// <summary>
        /// Clears the mapping of every selected row, both in the SchemaMapping and on the list
        /// item, and then refreshes the preview.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            foreach (ListItemMapping item in this.listViewSchema.SelectedItems)
            {
                this.mapping.RemoveBySourceColumn(item.SourceColumn);
                item.Mapping = null;
            }
            UpdateUIPreview();
        }

        /// <summary>
        /// Replaces the mapping with an empty one and redraws the list; the preview then shows an
        /// empty table.
        /// </summary>
        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            ResetSchemaMapping();
            UpdateUIMapping();
            UpdateUIPreview();
        }

        /// <summary>
        /// Starts from an empty mapping and maps each source column, "[ImportDate]" included, to
        /// the first target found by FindMatchingTargetColumn. Source columns with no match stay
        /// unmapped, and each mapped item keeps the source column's index in sourceSchema.
        /// </summary>
        private void buttonAutoMap_Click(object sender, EventArgs e)
        {
            ResetSchemaMapping();

            // Two source columns can resolve to the same target here, because no check against
            // already used targets is made.
            for (int i = 0; i < this.sourceSchema.Length; i++)
            {
                string sourceColumn = this.sourceSchema[i];
                DataColumn targetColumn = this.FindMatchingTargetColumn(sourceColumn);
                if (targetColumn != null)
                {
                    mapping.Add(sourceColumn, i, targetColumn, DBHelpers.IsPK(targetSchema, targetColumn));
                }
            }

            UpdateUIMapping();
            UpdateUIPreview();
        }

        /// <summary>
        /// Tries several tiers and returns the first hit, scanning target columns in schema order
        /// within each tier. An exact case-insensitive name wins over every looser rule: source
        /// "Name" picks target "Name" even if "FirstName" comes earlier. Returns null when no tier
        /// matches.
        /// </summary>
        private DataColumn FindMatchingTargetColumn(string columnName)
        {
            // First perform naive search
            foreach (DataColumn column in this.targetSchema.Columns)
            {
                // Tier one: equal names, ignoring case.
                if (String.Compare(column.ColumnName, columnName, true) == 0)
                {
                    return column;
                }
            }

            // Perform a less naive search, searching whether the target column name is supper-string of the source column name
            foreach (DataColumn column in this.targetSchema.Columns)
            {
                // Tier two, case-sensitive: the target name contains the source name, so source
                // "Id" matches target "ClientId". An empty source name matches the first target
                // column here.
                if (column.ColumnName.Contains(columnName))
                {
                    return column;
                }
            }

            // Perform even a less naive search, searching whether the target column name is sub-string of the source column name
            foreach (DataColumn column in this.targetSchema.Columns)
            {
                // Tier three, case-sensitive: the source name contains the target name, so source
                // "ClientIdNumber" matches target "ClientId" when no earlier tier hit.
                if (columnName.Contains(column.ColumnName))
                {
                    return column;
                }
            }

            // Special hacks
            if (IsIdentificationNumber(columnName))
            {
                // Tier four applies only when the source name is one of the fixed spellings known
                // to IsIdentificationNumber, and it then takes the first target column whose name
                // is also one of them.
                foreach (DataColumn column in this.targetSchema.Columns)
                {
                    if (IsIdentificationNumber(column.ColumnName))
                    {
                        return column;
                    }
                }
            }

            // Hebrew-English hack
            foreach (DataColumn column in this.targetSchema.Columns)
            {
                // Last tier: the single literal name pair accepted by HebrewEnglishEqual.
                if (HebrewEnglishEqual(columnName, column.ColumnName))
                {
                    return column;
                }
            }

            return null;
        }

        /// <summary>
        /// Special hack. Many times in the Excel the Hebrew captions are in hebrew and the collumns headers in DB are in english and not identifying any way
        /// </summary>
        private bool HebrewEnglishEqual(string hebrewWord, string englishWord)
        {
            // Only this exact pair of strings matches, compared case-sensitively; the target must
            // be spelled in lower case.
            if (hebrewWord == "תמונה" && englishWord == "photo") { return true; }

            return false;
        }

        /// <summary>
        /// True only for the four literal spellings below, compared exactly, with no trimming or
        /// case folding.
        /// </summary>
        private bool IsIdentificationNumber(string columnName)
        {
            if (columnName == "תז")
            {
                return true;
            }
            else if (columnName == "ת\"ז")
            {
                return true;
            }
            else if (columnName == "ת.ז.")
            {
                return true;
            }
            else if (columnName == "ת.ז")
            {
                return true;
            }

            return false;
        }

        private void ResetSchemaMapping()
        {
            this.mapping = new SchemaMapping();
        }

        /// <summary>
        /// Rebuilds the list with one row for every entry of sourceSchema, "[ImportDate]" included.
        /// Each row carries its index and its current mapping item, or null when the column is
        /// unmapped.
        /// </summary>
        private void UpdateUIMapping()
        {
            this.listViewSchema.Items.Clear();

            for (int i = 0; i < this.sourceSchema.Length; i++)
            {
                string sourceColumn = this.sourceSchema[i];
                SchemaMappingItem mapping = this.mapping.FindMappingBySourceColumn(sourceColumn);
                ListItemMapping listItem = new ListItemMapping(sourceColumn, i, mapping);
                this.listViewSchema.Items.Add(listItem);
            }
        }


        /// <summary>
        /// Opens the file dialog in the remembered import folder and reloads the form from the
        /// chosen file; cancelling leaves everything unchanged.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = ProjectSettings.GetImportDirectory(this.userSettings);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.filePath = dialog.FileName;
                    ReloadFile();
                }
            }
        }

        /// <summary>
        /// Reload the file specified in this.filePath
        /// </summary>
        private void ReloadFile()
        {
            // With no path nothing is enabled or loaded, which keeps the form inert until a file
            // is chosen.
            if (String.IsNullOrEmpty(this.filePath))
            {
                return;
            }

            this.gridPreview.Enabled = true;
            // Tabs are re-enabled only for users allowed to change import settings; the preview
            // grid and the bottom buttons are enabled for everyone.
            if (Permission.ChangeImportSettings.Allow)
            {
                this.tabPageMapping.Enabled = true;
                this.tabPageFormat.Enabled = true;
                this.tabPageGeneral.Enabled = true;
            }
            this.buttonAllLogs.Enabled = true;
            this.buttonImport.Enabled = true;
            this.buttonLastLog.Enabled = true;
            MediaType type = MediaTypeHelpers.GetMediaType(this.filePath);
            SetMediaTypeDefaults(type);

            // For spreadsheet or other non-CSV types the stored settings lose the fixed-width
            // flag; the radio button itself is not changed here.
            if (type != MediaType.CSV)
            {
                this.importSettings.SeparatorOptions.FixedWidth = false;
            }

            // If the schema cannot be read (bad path, unsupported type, parse error), the previous
            // mapping, list and preview are left as they were.
            if (!LoadSchema())
            {
                return;
            }

            this.textBoxFilePath.Text = this.filePath;
            // On the first load, mapping is null and the saved XML is used. Afterwards the current
            // mapping is round-tripped through XML so that its entries are re-resolved against the
            // schema just loaded, and entries whose columns no longer exist are dropped.
            LoadMappings(this.mapping == null ? importSettings.Mapping : this.mapping.ToXML()); // must be done AFTER calling LoadSchema
            UpdateUIMapping();
            UpdateUIPreview();

            // The folder of the loaded file is remembered only when no import folder is stored
            // yet, so a later file elsewhere does not overwrite it.
            if (String.IsNullOrEmpty(userSettings.ImportDirectory.Get()))
            {
                userSettings.ImportDirectory.Set(Path.GetDirectoryName(this.filePath));
            }
        }

        /// <summary>
        /// Rebuilds the mapping from saved entries, matching names exactly. An entry is skipped
        /// when its source column is not in sourceSchema or its target column is not in
        /// targetSchema, so a saved mapping for another file loads partly or not at all.
        /// </summary>
        private void LoadMappings(SchemaMappingXml mappingSettings)
        {
            this.mapping = new SchemaMapping();

            foreach (SchemaMappingItemXml item in mappingSettings.Entries)
            {
                // The index is taken from the current source schema and not from the saved entry,
                // so a column that moved in the file still maps correctly.
                int index = this.FindSourceIndex(item.SourceColumn);
                if (index == -1)
                {
                    continue;
                }

                DataColumn column = this.FindTargetColumn(item.TargetColumn);
                if (column == null)
                {
                    continue;
                }

                this.mapping.Add(item.SourceColumn, index, column, DBHelpers.IsPK(this.targetSchema, column));
            }
        }

        /// <summary>
        /// Exact, case-sensitive lookup; returns the first position, or -1 when the name is absent.
        /// </summary>
        private int FindSourceIndex(string columnName)
        {
            for (int i = 0; i < this.sourceSchema.Length; i++)
            {
                if (this.sourceSchema[i] == columnName)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Exact, case-sensitive lookup by column name; returns null when absent.
        /// </summary>
        private DataColumn FindTargetColumn(string columnName)
        {
            foreach (DataColumn column in this.targetSchema.Columns)
            {
                if (column.ColumnName == columnName)
                {
                    return column;
                }
            }

            return null;
        }

        /// <summary>
        /// Reloads the target schema and the source column names, and shows the Width column only
        /// in fixed-width mode. Errors are shown to the user and logged, and false tells ReloadFile
        /// to stop.
        /// </summary>
        private bool LoadSchema()
        {
            try
            {
                this.targetSchema = DBHelpers.GetSchema(this.projectConnectionSettings);

                // Contains guards against adding the header twice when the file is reloaded in
                // fixed-width mode.
                if (this.IsFixedWidth)
                {
                    if (!this.listViewSchema.Columns.Contains(this.columnHeaderWidth))
                    {
                        this.listViewSchema.Columns.Add(this.columnHeaderWidth);
                    }
                }
                else
                {
                    this.listViewSchema.Columns.Remove(this.columnHeaderWidth);
                }

                using (IImportSource source = CreateImportSource(this.filePath))
                {
                    List<string> sourceColumns = new List<string>();
                    sourceColumns.AddRange(source.GetColumns());
                    // The pseudo-column is appended after the file's own columns, so for file
                    // columns A, B and C it gets index 3 and can be mapped like any other source
                    // column.
                    sourceColumns.Add("[ImportDate]");
                    this.sourceSchema = sourceColumns.ToArray();
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Failed to read schema information from file. Probably the current import configuration does not match the selected data\n\nError is: " + ex.Message, "Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Adjust layout for a particular type of file
        /// </summary>
        /// <param name="type">Media type of which defaults to setup</param>
        public void SetMediaTypeDefaults(MediaType type)
        {
            // Types other than the two spreadsheet kinds and CSV only record the type and leave
            // the controls as they are.
            this.mediaType = type;

            switch (type)
            {
                case MediaType.Excel2003:
                case MediaType.Excel2007:
                    SetExcelDefaults();
                    break;

                case MediaType.CSV:
                    SetCsvDefaults();
                    break;
            }
        }

        /// <summary>
        /// The Format tab is re-enabled only for users allowed to change import settings, while the
        /// character set controls are enabled for every CSV file.
        /// </summary>
        private void SetCsvDefaults()
        {
            if (Permission.ChangeImportSettings.Allow)
            {
                this.tabPageFormat.Enabled = true;
            }

            this.characterSetComboBox.Enabled = true;
            this.characterSetLabel.Enabled = true;
        }

        /// <summary>
        /// Spreadsheet files ignore delimiters and encoding, so the Format tab and the character
        /// set box are disabled regardless of permission.
        /// </summary>
        private void SetExcelDefaults()
        {
            this.tabPageFormat.Enabled = false;
            this.characterSetComboBox.Enabled = false;
        }


        /// <summary>
        /// Opens the log folder through the shell.
        /// </summary>
        private void buttonAllLogs_Click(object sender, EventArgs e)
        {
            Process.Start(this.importReportDirectory);
        }

        /// <summary>
        /// Shows the newest log. Names carry a yyyyMMddHHmmss timestamp, whose fixed-width digits
        /// make ascending string order the same as time order, so the last entry after Sort is the
        /// most recent. An empty folder raises an exception whose message is shown to the user.
        /// </summary>
        private void buttonLastLog_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> files = new List<string>(Directory.GetFiles(this.importReportDirectory, "Log*.txt"));
                if (files.Count < 1)
                {
                    throw new Exception("There are no logs in directory");
                }

                files.Sort();
                string lastFile = files[files.Count - 1];
                string fileContent = File.ReadAllText(lastFile);
                OperationLogDialog.ShowImportResult(fileContent);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks a running importer to cancel; the buttons are reset later in the Stopped handler,
        /// not here.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            this.dataImporter?.Cancel();
        }

        /// <summary>
        /// Builds a logger, source, target and importer from the current UI state, checks the
        /// schema, wires the importer's events and starts it in the background. Any exception
        /// during setup is shown and the Close button is re-enabled.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one import may run at a time; the field is cleared by dataImporter_Stopped.
                if (this.dataImporter != null)
                {
                    MessageBox.Show(this, "There is already running import operation", "Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // One log file per run, named "Log " plus a 14-digit timestamp with one-second
                // resolution.
                string logFileName = Path.Combine(this.importReportDirectory, String.Format("Log {0}.txt", DateTime.Now.ToString("yyyyMMddHHmmss")));
                ILogger logger = new SimpleFileLogger(logFileName);

                DataImporterActions importType;
                if (this.radioInsertUpdate.Checked)
                {
                    importType = DataImporterActions.InsertAndUpdate;
                }
                else if (this.radioInsertOnly.Checked)
                {
                    importType = DataImporterActions.InsertOnly;
                }
                else
                {
                    importType = DataImporterActions.UpdateOnly;
                }

                IImportSource importSource = this.CreateImportSource(this.filePath);
                // The target table name is taken from the first query string of the connection
                // settings.
                IImportTarget importTarget = ImportTargetFactory.Create(this.projectConnectionSettings.DBType, this.projectConnectionSettings.ProviderName,this.projectConnectionSettings.ConnectionString, DBHelpers.ExtractTableNameFromQuery(this.projectConnectionSettings.QueryStrings[0]), this.mapping, importType, this.checkBoxEnableAccessOptimization.Checked, logger);
                DataImporter importer = new DataImporter(this.mapping, importSource, importTarget, importType);

                // Validation runs before any event is wired, so a run rejected here raises no
                // Starting or Stopped events and leaves dataImporter null.
                string[] validationErrors = importer.ValidateSchema().Wrap().ToArray();
                if (validationErrors.Length > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("The following schema validation errors encountered\n");
                    foreach (string validationError in validationErrors)
                    {
                        sb.Append("\n" + validationError);
                    }

                    MessageBox.Show(this, sb.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Failed and InternalError share one handler, so both show the same failure
                // message.
                importer.Logger = logger;
                importer.Starting += dataImporter_Starting;
                importer.Cancelled += dataImporter_Cancelled;
                importer.Stopped += dataImporter_Stopped;
                importer.Completed += dataImporter_Completed;
                importer.Failed += dataImporter_Failed;
                importer.InternalError += dataImporter_Failed;
                importer.ImportRowCompleted += dataImporter_ImportRowCompleted;
                importer.ImportStart += dataImporter_ImportStart;
                importer.ImportCompleted += dataImporter_ImportCompleted;
                importer.UserMessage += dataImporter_UserMessage;
                importer.StartAsync();
                // Assigned after StartAsync. The handlers post their work with BeginInvoke, which
                // runs only after this click handler returns, so the posted work already sees the
                // field set.
                this.dataImporter = importer;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.buttonClose.Enabled = true;
            }
        }

        /// <summary>
        /// Events may arrive off the UI thread, so each handler posts its control updates with
        /// BeginInvoke; the raising thread does not wait for them.
        /// </summary>
        private void dataImporter_UserMessage(object sender, ComponentOperationEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.labelMessage.Text = e.Message;
            });
        }

        /// <summary>
        /// Forces a final counter refresh so that totals not on a multiple of 100 are shown.
        /// </summary>
        private void dataImporter_ImportCompleted(object sender, EventArgs e)
        {
            DataImporter importer = (DataImporter)sender;
            this.BeginInvoke((MethodInvoker)delegate()
            {
                UpdateProgress(importer, true);
            });
        }

        private void dataImporter_ImportStart(object sender, EventArgs e)
        {
            DataImporter importer = (DataImporter)sender;
            this.BeginInvoke((MethodInvoker)delegate()
            {
                UpdateProgress(importer, true);
            });
        }


        /// <summary>
        /// While an import is running it only shows a warning. Otherwise, for users allowed to
        /// change import settings, it writes the controls back into importSettings.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Copied to a local because the Stopped handler can clear the field at any moment.
            DataImporter importer = this.dataImporter;
            if (importer != null && importer.IsRunning)
            {
                MessageBox.Show(this, "Import operation is in progress. You should stop the import operation before closing this window", "Close", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (Permission.ChangeImportSettings.Allow)
                {
                    UpdateData(this.importSettings);
                }
            }
        }


        /// <summary>
        /// Per-row progress; UpdateProgress throttles it to every 100th row.
        /// </summary>
        private void dataImporter_ImportRowCompleted(object sender, ImportEventArgs e)
        {
            DataImporter importer = (DataImporter)sender;
            this.BeginInvoke((MethodInvoker)delegate()
            {
                UpdateProgress(importer, false);
            });
        }

        /// <summary>
        /// Switches to marquee mode and locks every button except Stop for the duration of the run.
        /// </summary>
        private void dataImporter_Starting(object sender, ComponentOperationEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.progressBar.Style = ProgressBarStyle.Marquee;
                this.buttonImport.Enabled = false;
                this.buttonStop.Enabled = true;
                this.buttonClose.Enabled = false;
                this.buttonAllLogs.Enabled = false;
                this.buttonLastLog.Enabled = false;
            });
        }

        /// <summary>
        /// Fills the bar, reports success or the presence of row errors, and then raises
        /// ImportCompleted for the form's owner.
        /// </summary>
        private void dataImporter_Completed(object sender, ComponentOperationEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.progressBar.Value = this.progressBar.Maximum;
                // Reads the field, not the sender; this posted delegate runs before the one posted
                // by Stopped clears the field, when Completed is raised ahead of Stopped.
                if (dataImporter.ErrorCount > 0)
                {
                    MessageBox.Show(this, "Some rows were not imported. See log file for more information", "Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Import completed successfully", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (ImportCompleted != null)
                {
                    ImportCompleted(this, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Resets the bar and points the user to the log file; the buttons are restored by the
        /// Stopped handler.
        /// </summary>
        private void dataImporter_Failed(object sender, ComponentOperationEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.progressBar.Value = this.progressBar.Minimum;
                MessageBox.Show(this, "Import operation failed. See log file for more information", "Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        /// <summary>
        /// Resets the bar after a cancel requested through Stop.
        /// </summary>
        private void dataImporter_Cancelled(object sender, ComponentOperationEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.progressBar.Value = this.progressBar.Minimum;
                MessageBox.Show(this, "Import operation cancelled", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        /// <summary>
        /// Disposes the run's file logger on the raising thread, then posts the UI reset. Clearing
        /// dataImporter at the end allows a new run.
        /// </summary>
        private void dataImporter_Stopped(object sender, ComponentOperationEventArgs e)
        {
            ((IDisposable)((DataImporter)sender).Logger).Dispose();
            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.progressBar.Style = ProgressBarStyle.Blocks;
                this.buttonImport.Enabled = true;
                this.buttonStop.Enabled = false;
                this.buttonClose.Enabled = true;
                this.buttonAllLogs.Enabled = true;
                this.buttonLastLog.Enabled = true;
                this.dataImporter = null;
            });
        }


        /// <summary>
        /// Writes the controls back into the given settings. Nothing is written until a mapping
        /// exists, that is before any file has loaded, so settings stay as they were when no file
        /// was ever opened.
        /// </summary>
        private void UpdateData(ImportSettingsXml importSettings)
        {
            if (this.mapping == null)
            {
                return;
            }

            importSettings.FilePath = this.textBoxFilePath.Text;
            importSettings.FirstLineIsHeader = this.checkBoxFirstLineIsHeader.Checked;
            importSettings.CharacterSet = (string)this.characterSetComboBox.SelectedValue;
            if (this.radioInsertUpdate.Checked)
            {
                importSettings.ImportType = BLM.ImportType.InsertAndUpdate;
            }
            else if (this.radioInsertOnly.Checked)
            {
                importSettings.ImportType = BLM.ImportType.InsertOnly;
            }
            else
            {
                importSettings.ImportType = BLM.ImportType.UpdateOnly;
            }

            // Copies a snapshot of the Format tab into the existing SeparatorOptions instance
            // through Set rather than replacing the object.
            importSettings.SeparatorOptions.Set(GetSeparatorOptions());

            importSettings.PreviewEnabled = this.checkBoxPreviewEnabled.Checked;
            importSettings.PreviewLineCount = (int)this.numericPreviewLineCount.Value;
            importSettings.Mapping = this.mapping.ToXML();
            importSettings.EnableMSAccessOptimization = this.checkBoxEnableAccessOptimization.Checked;
        }

        /// <summary>
        /// Reads the Format tab into a new SeparatorOptions. The decimal and thousands separators
        /// pass through their properties and carry the same "," and "." defaults; a missing date or
        /// text delimiter selection gives null.
        /// </summary>
        public SeparatorOptions GetSeparatorOptions()
        {
            return new SeparatorOptions()
            {
                SeparatedByTab = this.separatorTabCheckBox.Checked,
                SeparatedBySemicolon = this.separatorSemicolonCheckBox.Checked,
                SeparatedByComma = this.separatorCommaCheckBox.Checked,
                SeparatedBySpace = this.separatorSpaceCheckBox.Checked,
                SeparatedByOther = this.separatorOtherCheckBox.Checked,
                TrimWhiteSpaces = this.trimWhiteSpaceCheckBox.Checked,
                OtherSeparator = this.separatorOtherTextBox.Text,
                FixedWidth = this.FixedWidthRadioButton.Checked,
                DecimalSeparator = this.DecimalSeparator,
                ThousandsSeparator = this.ThousandsSeparator,
                DateFormat = this.dateFormatComboBox.SelectedValue == null ? null : this.dateFormatComboBox.SelectedValue.ToString(),
                TextDelimiter = this.textDelimiterComboBox.SelectedValue == null ? null : this.textDelimiterComboBox.SelectedValue.ToString()
            };
        }

        /// <summary>
        /// Refreshes the five counters when ImportCount is a multiple of 100 or when forced. At 250
        /// nothing changes and at 300 the labels update; start and completion force a refresh.
        /// </summary>
        private void UpdateProgress(DataImporter importer, bool force)
        {
            // ImportCount 0 also passes the modulo test, so the first call before any row is
            // imported refreshes as well.
            if (importer.ImportCount % 100 == 0 || force)
            {
                this.labelErrorCountValue.Text = importer.ErrorCount.ToString();
                this.labelImportCountValue.Text = importer.ImportCount.ToString();
                this.labelUpdateCountValue.Text = importer.UpdateCount.ToString();
                this.labelInsertCountValue.Text = importer.InsertCount.ToString();
                this.labelSkipCountValue.Text = importer.SkipCount.ToString();
            }
        }

        /// <summary>
        /// Double-click or Enter on a list row opens the same target chooser as the Set button.
        /// </summary>
        private void listViewSchema_ItemActivate(object sender, EventArgs e)
        {
            EditFocusedItemMapping();
        }

        /// <summary>
        /// Enter in the path box takes the typed path and reloads; other keys only edit the text.
        /// </summary>
        private void textBoxFilePath_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.filePath = this.textBoxFilePath.Text;
                this.textBoxFilePath.SelectAll();
                ReloadFile();
            }
        }

        /// <summary>
        /// Switches the text file encoding and reloads. A missing selection or a null encoding
        /// falls back to ASCII. Selecting a character set programmatically also reloads the file
        /// whenever filePath is already set.
        /// </summary>
        private void characterSetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Encoding encoding = null;

            EncodingInfo encodingInfo = (EncodingInfo)this.characterSetComboBox.SelectedItem;
            if (encodingInfo != null)
            {
                encoding = encodingInfo.GetEncoding();
            }

            if (encoding == null)
            {
                encoding = Encoding.ASCII;
            }

            this.selectedEncoding = encoding;
            ReloadFile();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless designer-created components were added to it, so the null
            // check is required.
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.checkBoxEnableAccessOptimization = new System.Windows.Forms.CheckBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.radioUpdateOnly = new System.Windows.Forms.RadioButton();
            this.radioInsertOnly = new System.Windows.Forms.RadioButton();
            this.radioInsertUpdate = new System.Windows.Forms.RadioButton();
            this.checkBoxFirstLineIsHeader = new System.Windows.Forms.CheckBox();
            this.characterSetLabel = new System.Windows.Forms.Label();
            this.characterSetComboBox = new System.Windows.Forms.ComboBox();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.textDelimiterLabel = new System.Windows.Forms.Label();
            this.textDelimiterComboBox = new System.Windows.Forms.ComboBox();
            this.decimalSeparatorComboBox = new System.Windows.Forms.ComboBox();
            this.dateFormatComboBox = new System.Windows.Forms.ComboBox();
            this.thousandsSeparatorComboBox = new System.Windows.Forms.ComboBox();
            this.dateSeparatorLabel = new System.Windows.Forms.Label();
            this.thousandsSeparatorLabel = new System.Windows.Forms.Label();
            this.decimalSeparatorLabel = new System.Windows.Forms.Label();
            this.SeparatedByRadioButton = new System.Windows.Forms.RadioButton();
            this.FixedWidthRadioButton = new System.Windows.Forms.RadioButton();
            this.trimWhiteSpaceCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorOtherTextBox = new System.Windows.Forms.TextBox();
            this.separatorOtherCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorSpaceCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorCommaCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorSemicolonCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorTabCheckBox = new System.Windows.Forms.CheckBox();
            this.tabPageMapping = new System.Windows.Forms.TabPage();
            this.buttonAutoMap = new System.Windows.Forms.Button();
            this.buttonSetMapping = new System.Windows.Forms.Button();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.listViewSchema = new System.Windows.Forms.ListView();
            this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTarget = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWidth = new System.Windows.Forms.ColumnHeader();
            this.tabPagePreview = new System.Windows.Forms.TabPage();
            this.checkBoxPreviewEnabled = new System.Windows.Forms.CheckBox();
            this.gridPreview = new System.Windows.Forms.DataGridView();
            this.numericPreviewLineCount = new System.Windows.Forms.NumericUpDown();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonAllLogs = new System.Windows.Forms.Button();
            this.buttonLastLog = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelErrorCountValue = new System.Windows.Forms.Label();
            this.labelUpdateCountValue = new System.Windows.Forms.Label();
            this.labelInsertCountValue = new System.Windows.Forms.Label();
            this.labelSkipCountValue = new System.Windows.Forms.Label();
            this.labelImportCountValue = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageFormat.SuspendLayout();
            this.tabPageMapping.SuspendLayout();
            this.tabPagePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPreviewLineCount)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageFormat);
            this.tabControl1.Controls.Add(this.tabPageMapping);
            this.tabControl1.Controls.Add(this.tabPagePreview);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(530, 275);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkBoxEnableAccessOptimization);
            this.tabPageGeneral.Controls.Add(this.buttonBrowse);
            this.tabPageGeneral.Controls.Add(this.textBoxFilePath);
            this.tabPageGeneral.Controls.Add(this.radioUpdateOnly);
            this.tabPageGeneral.Controls.Add(this.radioInsertOnly);
            this.tabPageGeneral.Controls.Add(this.radioInsertUpdate);
            this.tabPageGeneral.Controls.Add(this.checkBoxFirstLineIsHeader);
            this.tabPageGeneral.Controls.Add(this.characterSetLabel);
            this.tabPageGeneral.Controls.Add(this.characterSetComboBox);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(522, 249);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAccessOptimization
            // 
            this.checkBoxEnableAccessOptimization.AutoSize = true;
            this.checkBoxEnableAccessOptimization.Location = new System.Drawing.Point(11, 72);
            this.checkBoxEnableAccessOptimization.Name = "checkBoxEnableAccessOptimization";
            this.checkBoxEnableAccessOptimization.Size = new System.Drawing.Size(194, 17);
            this.checkBoxEnableAccessOptimization.TabIndex = 32;
            this.checkBoxEnableAccessOptimization.Text = "Enable MS-Access optimized import";
            this.checkBoxEnableAccessOptimization.UseVisualStyleBackColor = true;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.Location = new System.Drawing.Point(482, 18);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(28, 23);
            this.buttonBrowse.TabIndex = 31;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilePath.Location = new System.Drawing.Point(11, 20);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.Size = new System.Drawing.Size(460, 20);
            this.textBoxFilePath.TabIndex = 30;
            this.textBoxFilePath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilePath_KeyPress);
            // 
            // radioUpdateOnly
            // 
            this.radioUpdateOnly.AutoSize = true;
            this.radioUpdateOnly.Location = new System.Drawing.Point(316, 149);
            this.radioUpdateOnly.Name = "radioUpdateOnly";
            this.radioUpdateOnly.Size = new System.Drawing.Size(84, 17);
            this.radioUpdateOnly.TabIndex = 29;
            this.radioUpdateOnly.Tag = "ImportRadioGroup";
            this.radioUpdateOnly.Text = "Update Only";
            this.radioUpdateOnly.UseVisualStyleBackColor = true;
            // 
            // radioInsertOnly
            // 
            this.radioInsertOnly.AutoSize = true;
            this.radioInsertOnly.Location = new System.Drawing.Point(316, 126);
            this.radioInsertOnly.Name = "radioInsertOnly";
            this.radioInsertOnly.Size = new System.Drawing.Size(75, 17);
            this.radioInsertOnly.TabIndex = 28;
            this.radioInsertOnly.Tag = "ImportRadioGroup";
            this.radioInsertOnly.Text = "Insert Only";
            this.radioInsertOnly.UseVisualStyleBackColor = true;
            // 
            // radioInsertUpdate
            // 
            this.radioInsertUpdate.AutoSize = true;
            this.radioInsertUpdate.Checked = true;
            this.radioInsertUpdate.Location = new System.Drawing.Point(316, 103);
            this.radioInsertUpdate.Name = "radioInsertUpdate";
            this.radioInsertUpdate.Size = new System.Drawing.Size(98, 17);
            this.radioInsertUpdate.TabIndex = 27;
            this.radioInsertUpdate.TabStop = true;
            this.radioInsertUpdate.Tag = "ImportRadioGroup";
            this.radioInsertUpdate.Text = "Insert && Update";
            this.radioInsertUpdate.UseVisualStyleBackColor = true;
            // 
            // checkBoxFirstLineIsHeader
            // 
            this.checkBoxFirstLineIsHeader.AutoSize = true;
            this.checkBoxFirstLineIsHeader.Enabled = false;
            this.checkBoxFirstLineIsHeader.Location = new System.Drawing.Point(11, 49);
            this.checkBoxFirstLineIsHeader.Name = "checkBoxFirstLineIsHeader";
            this.checkBoxFirstLineIsHeader.Size = new System.Drawing.Size(125, 17);
            this.checkBoxFirstLineIsHeader.TabIndex = 26;
            this.checkBoxFirstLineIsHeader.Text = "First Line is a Header";
            this.checkBoxFirstLineIsHeader.UseVisualStyleBackColor = true;
            // 
            // characterSetLabel
            // 
            this.characterSetLabel.AutoSize = true;
            this.characterSetLabel.Enabled = false;
            this.characterSetLabel.Location = new System.Drawing.Point(11, 107);
            this.characterSetLabel.Name = "characterSetLabel";
            this.characterSetLabel.Size = new System.Drawing.Size(70, 13);
            this.characterSetLabel.TabIndex = 25;
            this.characterSetLabel.Text = "Character set";
            // 
            // characterSetComboBox
            // 
            this.characterSetComboBox.DisplayMember = "DisplayName";
            this.characterSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.characterSetComboBox.Enabled = false;
            this.characterSetComboBox.FormattingEnabled = true;
            this.characterSetComboBox.Location = new System.Drawing.Point(90, 104);
            this.characterSetComboBox.Name = "characterSetComboBox";
            this.characterSetComboBox.Size = new System.Drawing.Size(202, 21);
            this.characterSetComboBox.TabIndex = 24;
            this.characterSetComboBox.ValueMember = "DisplayName";
            this.characterSetComboBox.SelectedIndexChanged += new System.EventHandler(this.characterSetComboBox_SelectedIndexChanged);
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Controls.Add(this.textDelimiterLabel);
            this.tabPageFormat.Controls.Add(this.textDelimiterComboBox);
            this.tabPageFormat.Controls.Add(this.decimalSeparatorComboBox);
            this.tabPageFormat.Controls.Add(this.dateFormatComboBox);
            this.tabPageFormat.Controls.Add(this.thousandsSeparatorComboBox);
            this.tabPageFormat.Controls.Add(this.dateSeparatorLabel);
            this.tabPageFormat.Controls.Add(this.thousandsSeparatorLabel);
            this.tabPageFormat.Controls.Add(this.decimalSeparatorLabel);
            this.tabPageFormat.Controls.Add(this.SeparatedByRadioButton);
            this.tabPageFormat.Controls.Add(this.FixedWidthRadioButton);
            this.tabPageFormat.Controls.Add(this.trimWhiteSpaceCheckBox);
            this.tabPageFormat.Controls.Add(this.separatorOtherTextBox);
            this.tabPageFormat.Controls.Add(this.separatorOtherCheckBox);
            this.tabPageFormat.Controls.Add(this.separatorSpaceCheckBox);
            this.tabPageFormat.Controls.Add(this.separatorCommaCheckBox);
            this.tabPageFormat.Controls.Add(this.separatorSemicolonCheckBox);
            this.tabPageFormat.Controls.Add(this.separatorTabCheckBox);
            this.tabPageFormat.Location = new System.Drawing.Point(4, 22);
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFormat.Size = new System.Drawing.Size(522, 249);
            this.tabPageFormat.TabIndex = 1;
            this.tabPageFormat.Text = "Format";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // textDelimiterLabel
            // 
            this.textDelimiterLabel.AutoSize = true;
            this.textDelimiterLabel.Location = new System.Drawing.Point(17, 135);
            this.textDelimiterLabel.Name = "textDelimiterLabel";
            this.textDelimiterLabel.Size = new System.Drawing.Size(72, 13);
            this.textDelimiterLabel.TabIndex = 36;
            this.textDelimiterLabel.Text = "Text delimiter:";
            // 
            // textDelimiterComboBox
            // 
            this.textDelimiterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textDelimiterComboBox.FormattingEnabled = true;
            this.textDelimiterComboBox.Location = new System.Drawing.Point(133, 132);
            this.textDelimiterComboBox.Name = "textDelimiterComboBox";
            this.textDelimiterComboBox.Size = new System.Drawing.Size(125, 21);
            this.textDelimiterComboBox.TabIndex = 35;
            // 
            // decimalSeparatorComboBox
            // 
            this.decimalSeparatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.decimalSeparatorComboBox.FormattingEnabled = true;
            this.decimalSeparatorComboBox.Location = new System.Drawing.Point(133, 159);
            this.decimalSeparatorComboBox.Name = "decimalSeparatorComboBox";
            this.decimalSeparatorComboBox.Size = new System.Drawing.Size(125, 21);
            this.decimalSeparatorComboBox.TabIndex = 34;
            // 
            // dateFormatComboBox
            // 
            this.dateFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateFormatComboBox.FormattingEnabled = true;
            this.dateFormatComboBox.Location = new System.Drawing.Point(133, 213);
            this.dateFormatComboBox.Name = "dateFormatComboBox";
            this.dateFormatComboBox.Size = new System.Drawing.Size(125, 21);
            this.dateFormatComboBox.TabIndex = 33;
            // 
            // thousandsSeparatorComboBox
            // 
            this.thousandsSeparatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.thousandsSeparatorComboBox.FormattingEnabled = true;
            this.thousandsSeparatorComboBox.Location = new System.Drawing.Point(133, 186);
            this.thousandsSeparatorComboBox.Name = "thousandsSeparatorComboBox";
            this.thousandsSeparatorComboBox.Size = new System.Drawing.Size(125, 21);
            this.thousandsSeparatorComboBox.TabIndex = 32;
            // 
            // dateSeparatorLabel
            // 
            this.dateSeparatorLabel.AutoSize = true;
            this.dateSeparatorLabel.Location = new System.Drawing.Point(17, 216);
            this.dateSeparatorLabel.Name = "dateSeparatorLabel";
            this.dateSeparatorLabel.Size = new System.Drawing.Size(33, 13);
            this.dateSeparatorLabel.TabIndex = 31;
            this.dateSeparatorLabel.Text = "Date:";
            // 
            // thousandsSeparatorLabel
            // 
            this.thousandsSeparatorLabel.AutoSize = true;
            this.thousandsSeparatorLabel.Location = new System.Drawing.Point(17, 189);
            this.thousandsSeparatorLabel.Name = "thousandsSeparatorLabel";
            this.thousandsSeparatorLabel.Size = new System.Drawing.Size(110, 13);
            this.thousandsSeparatorLabel.TabIndex = 30;
            this.thousandsSeparatorLabel.Text = "Thousands separator:";
            // 
            // decimalSeparatorLabel
            // 
            this.decimalSeparatorLabel.AutoSize = true;
            this.decimalSeparatorLabel.Location = new System.Drawing.Point(17, 162);
            this.decimalSeparatorLabel.Name = "decimalSeparatorLabel";
            this.decimalSeparatorLabel.Size = new System.Drawing.Size(95, 13);
            this.decimalSeparatorLabel.TabIndex = 29;
            this.decimalSeparatorLabel.Text = "Decimal separator:";
            // 
            // SeparatedByRadioButton
            // 
            this.SeparatedByRadioButton.AutoSize = true;
            this.SeparatedByRadioButton.Checked = true;
            this.SeparatedByRadioButton.Location = new System.Drawing.Point(19, 44);
            this.SeparatedByRadioButton.Name = "SeparatedByRadioButton";
            this.SeparatedByRadioButton.Size = new System.Drawing.Size(88, 17);
            this.SeparatedByRadioButton.TabIndex = 28;
            this.SeparatedByRadioButton.TabStop = true;
            this.SeparatedByRadioButton.Text = "Separated by";
            this.SeparatedByRadioButton.UseVisualStyleBackColor = true;
            // 
            // FixedWidthRadioButton
            // 
            this.FixedWidthRadioButton.AutoSize = true;
            this.FixedWidthRadioButton.Enabled = false;
            this.FixedWidthRadioButton.Location = new System.Drawing.Point(19, 21);
            this.FixedWidthRadioButton.Name = "FixedWidthRadioButton";
            this.FixedWidthRadioButton.Size = new System.Drawing.Size(78, 17);
            this.FixedWidthRadioButton.TabIndex = 27;
            this.FixedWidthRadioButton.Text = "Fixed width";
            this.FixedWidthRadioButton.UseVisualStyleBackColor = true;
            // 
            // trimWhiteSpaceCheckBox
            // 
            this.trimWhiteSpaceCheckBox.AutoSize = true;
            this.trimWhiteSpaceCheckBox.Location = new System.Drawing.Point(182, 90);
            this.trimWhiteSpaceCheckBox.Name = "trimWhiteSpaceCheckBox";
            this.trimWhiteSpaceCheckBox.Size = new System.Drawing.Size(106, 17);
            this.trimWhiteSpaceCheckBox.TabIndex = 26;
            this.trimWhiteSpaceCheckBox.Text = "Trim white space";
            this.trimWhiteSpaceCheckBox.UseVisualStyleBackColor = true;
            // 
            // separatorOtherTextBox
            // 
            this.separatorOtherTextBox.Location = new System.Drawing.Point(240, 65);
            this.separatorOtherTextBox.MaxLength = 8;
            this.separatorOtherTextBox.Name = "separatorOtherTextBox";
            this.separatorOtherTextBox.Size = new System.Drawing.Size(48, 20);
            this.separatorOtherTextBox.TabIndex = 25;
            // 
            // separatorOtherCheckBox
            // 
            this.separatorOtherCheckBox.AutoSize = true;
            this.separatorOtherCheckBox.Location = new System.Drawing.Point(182, 67);
            this.separatorOtherCheckBox.Name = "separatorOtherCheckBox";
            this.separatorOtherCheckBox.Size = new System.Drawing.Size(52, 17);
            this.separatorOtherCheckBox.TabIndex = 24;
            this.separatorOtherCheckBox.Text = "Other";
            this.separatorOtherCheckBox.UseVisualStyleBackColor = true;
            // 
            // separatorSpaceCheckBox
            // 
            this.separatorSpaceCheckBox.AutoSize = true;
            this.separatorSpaceCheckBox.Location = new System.Drawing.Point(115, 90);
            this.separatorSpaceCheckBox.Name = "separatorSpaceCheckBox";
            this.separatorSpaceCheckBox.Size = new System.Drawing.Size(57, 17);
            this.separatorSpaceCheckBox.TabIndex = 23;
            this.separatorSpaceCheckBox.Text = "Space";
            this.separatorSpaceCheckBox.UseVisualStyleBackColor = true;
            // 
            // separatorCommaCheckBox
            // 
            this.separatorCommaCheckBox.AutoSize = true;
            this.separatorCommaCheckBox.Location = new System.Drawing.Point(115, 67);
            this.separatorCommaCheckBox.Name = "separatorCommaCheckBox";
            this.separatorCommaCheckBox.Size = new System.Drawing.Size(61, 17);
            this.separatorCommaCheckBox.TabIndex = 22;
            this.separatorCommaCheckBox.Text = "Comma";
            this.separatorCommaCheckBox.UseVisualStyleBackColor = true;
            // 
            // separatorSemicolonCheckBox
            // 
            this.separatorSemicolonCheckBox.AutoSize = true;
            this.separatorSemicolonCheckBox.Location = new System.Drawing.Point(34, 90);
            this.separatorSemicolonCheckBox.Name = "separatorSemicolonCheckBox";
            this.separatorSemicolonCheckBox.Size = new System.Drawing.Size(75, 17);
            this.separatorSemicolonCheckBox.TabIndex = 21;
            this.separatorSemicolonCheckBox.Text = "Semicolon";
            this.separatorSemicolonCheckBox.UseVisualStyleBackColor = true;
            // 
            // separatorTabCheckBox
            // 
            this.separatorTabCheckBox.AutoSize = true;
            this.separatorTabCheckBox.Location = new System.Drawing.Point(34, 67);
            this.separatorTabCheckBox.Name = "separatorTabCheckBox";
            this.separatorTabCheckBox.Size = new System.Drawing.Size(45, 17);
            this.separatorTabCheckBox.TabIndex = 20;
            this.separatorTabCheckBox.Text = "Tab";
            this.separatorTabCheckBox.UseVisualStyleBackColor = true;
            // 
            // tabPageMapping
            // 
            this.tabPageMapping.Controls.Add(this.buttonAutoMap);
            this.tabPageMapping.Controls.Add(this.buttonSetMapping);
            this.tabPageMapping.Controls.Add(this.buttonClearAll);
            this.tabPageMapping.Controls.Add(this.buttonClear);
            this.tabPageMapping.Controls.Add(this.listViewSchema);
            this.tabPageMapping.Location = new System.Drawing.Point(4, 22);
            this.tabPageMapping.Name = "tabPageMapping";
            this.tabPageMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMapping.Size = new System.Drawing.Size(522, 249);
            this.tabPageMapping.TabIndex = 2;
            this.tabPageMapping.Text = "Mapping";
            this.tabPageMapping.UseVisualStyleBackColor = true;
            // 
            // buttonAutoMap
            // 
            this.buttonAutoMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAutoMap.Location = new System.Drawing.Point(438, 93);
            this.buttonAutoMap.Name = "buttonAutoMap";
            this.buttonAutoMap.Size = new System.Drawing.Size(75, 23);
            this.buttonAutoMap.TabIndex = 9;
            this.buttonAutoMap.Text = "Auto Map";
            this.buttonAutoMap.UseVisualStyleBackColor = true;
            this.buttonAutoMap.Click += new System.EventHandler(this.buttonAutoMap_Click);
            // 
            // buttonSetMapping
            // 
            this.buttonSetMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetMapping.Location = new System.Drawing.Point(438, 6);
            this.buttonSetMapping.Name = "buttonSetMapping";
            this.buttonSetMapping.Size = new System.Drawing.Size(75, 23);
            this.buttonSetMapping.TabIndex = 8;
            this.buttonSetMapping.Text = "Set";
            this.buttonSetMapping.UseVisualStyleBackColor = true;
            this.buttonSetMapping.Click += new System.EventHandler(this.buttonSetMapping_Click);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearAll.Location = new System.Drawing.Point(438, 64);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 7;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(438, 35);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // listViewSchema
            // 
            this.listViewSchema.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSchema.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSource,
            this.columnHeaderTarget,
            this.columnHeaderWidth});
            this.listViewSchema.FullRowSelect = true;
            this.listViewSchema.HideSelection = false;
            this.listViewSchema.Location = new System.Drawing.Point(8, 6);
            this.listViewSchema.Name = "listViewSchema";
            this.listViewSchema.Size = new System.Drawing.Size(420, 232);
            this.listViewSchema.TabIndex = 5;
            this.listViewSchema.UseCompatibleStateImageBehavior = false;
            this.listViewSchema.View = System.Windows.Forms.View.Details;
            this.listViewSchema.ItemActivate += new System.EventHandler(this.listViewSchema_ItemActivate);
            // 
            // columnHeaderSource
            // 
            this.columnHeaderSource.Text = "Source";
            this.columnHeaderSource.Width = 150;
            // 
            // columnHeaderTarget
            // 
            this.columnHeaderTarget.Text = "Database";
            this.columnHeaderTarget.Width = 150;
            // 
            // columnHeaderWidth
            // 
            this.columnHeaderWidth.Text = "Width";
            // 
            // tabPagePreview
            // 
            this.tabPagePreview.Controls.Add(this.checkBoxPreviewEnabled);
            this.tabPagePreview.Controls.Add(this.gridPreview);
            this.tabPagePreview.Controls.Add(this.numericPreviewLineCount);
            this.tabPagePreview.Location = new System.Drawing.Point(4, 22);
            this.tabPagePreview.Name = "tabPagePreview";
            this.tabPagePreview.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePreview.Size = new System.Drawing.Size(522, 249);
            this.tabPagePreview.TabIndex = 3;
            this.tabPagePreview.Text = "Preview";
            this.tabPagePreview.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreviewEnabled
            // 
            this.checkBoxPreviewEnabled.AutoSize = true;
            this.checkBoxPreviewEnabled.Location = new System.Drawing.Point(16, 10);
            this.checkBoxPreviewEnabled.Name = "checkBoxPreviewEnabled";
            this.checkBoxPreviewEnabled.Size = new System.Drawing.Size(151, 17);
            this.checkBoxPreviewEnabled.TabIndex = 15;
            this.checkBoxPreviewEnabled.Text = "Number of lines to preview";
            this.checkBoxPreviewEnabled.UseVisualStyleBackColor = true;
            // 
            // gridPreview
            // 
            this.gridPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreview.Location = new System.Drawing.Point(13, 33);
            this.gridPreview.Name = "gridPreview";
            this.gridPreview.Size = new System.Drawing.Size(462, 204);
            this.gridPreview.TabIndex = 14;
            // 
            // numericPreviewLineCount
            // 
            this.numericPreviewLineCount.Location = new System.Drawing.Point(173, 9);
            this.numericPreviewLineCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericPreviewLineCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPreviewLineCount.Name = "numericPreviewLineCount";
            this.numericPreviewLineCount.Size = new System.Drawing.Size(63, 20);
            this.numericPreviewLineCount.TabIndex = 13;
            this.numericPreviewLineCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.labelMessage);
            this.panelBottom.Controls.Add(this.buttonAllLogs);
            this.panelBottom.Controls.Add(this.buttonLastLog);
            this.panelBottom.Controls.Add(this.buttonStop);
            this.panelBottom.Controls.Add(this.tableLayoutPanel1);
            this.panelBottom.Controls.Add(this.progressBar);
            this.panelBottom.Controls.Add(this.buttonImport);
            this.panelBottom.Controls.Add(this.buttonClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 275);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(530, 152);
            this.panelBottom.TabIndex = 1;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(11, 10);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(177, 13);
            this.labelMessage.TabIndex = 26;
            this.labelMessage.Text = "Click Import button to start operation";
            // 
            // buttonAllLogs
            // 
            this.buttonAllLogs.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAllLogs.Enabled = false;
            this.buttonAllLogs.Location = new System.Drawing.Point(23, 116);
            this.buttonAllLogs.Name = "buttonAllLogs";
            this.buttonAllLogs.Size = new System.Drawing.Size(95, 25);
            this.buttonAllLogs.TabIndex = 25;
            this.buttonAllLogs.Text = "All logs";
            this.buttonAllLogs.UseVisualStyleBackColor = true;
            this.buttonAllLogs.Click += new System.EventHandler(this.buttonAllLogs_Click);
            // 
            // buttonLastLog
            // 
            this.buttonLastLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonLastLog.Enabled = false;
            this.buttonLastLog.Location = new System.Drawing.Point(124, 115);
            this.buttonLastLog.Name = "buttonLastLog";
            this.buttonLastLog.Size = new System.Drawing.Size(93, 25);
            this.buttonLastLog.TabIndex = 24;
            this.buttonLastLog.Text = "View last log";
            this.buttonLastLog.UseVisualStyleBackColor = true;
            this.buttonLastLog.Click += new System.EventHandler(this.buttonLastLog_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonStop.Enabled = false;
            this.buttonStop.Location = new System.Drawing.Point(223, 115);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(93, 25);
            this.buttonStop.TabIndex = 23;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.label5, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelErrorCountValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelUpdateCountValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelInsertCountValue, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelSkipCountValue, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelImportCountValue, 4, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(14, 65);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(499, 38);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(426, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Import";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(330, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Skip";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(228, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Insert";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(124, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Update";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(32, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Error";
            // 
            // labelErrorCountValue
            // 
            this.labelErrorCountValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelErrorCountValue.AutoSize = true;
            this.labelErrorCountValue.Location = new System.Drawing.Point(43, 23);
            this.labelErrorCountValue.Name = "labelErrorCountValue";
            this.labelErrorCountValue.Size = new System.Drawing.Size(13, 13);
            this.labelErrorCountValue.TabIndex = 0;
            this.labelErrorCountValue.Text = "0";
            // 
            // labelUpdateCountValue
            // 
            this.labelUpdateCountValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelUpdateCountValue.AutoSize = true;
            this.labelUpdateCountValue.Location = new System.Drawing.Point(142, 23);
            this.labelUpdateCountValue.Name = "labelUpdateCountValue";
            this.labelUpdateCountValue.Size = new System.Drawing.Size(13, 13);
            this.labelUpdateCountValue.TabIndex = 1;
            this.labelUpdateCountValue.Text = "0";
            // 
            // labelInsertCountValue
            // 
            this.labelInsertCountValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelInsertCountValue.AutoSize = true;
            this.labelInsertCountValue.Location = new System.Drawing.Point(241, 23);
            this.labelInsertCountValue.Name = "labelInsertCountValue";
            this.labelInsertCountValue.Size = new System.Drawing.Size(13, 13);
            this.labelInsertCountValue.TabIndex = 2;
            this.labelInsertCountValue.Text = "0";
            // 
            // labelSkipCountValue
            // 
            this.labelSkipCountValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSkipCountValue.AutoSize = true;
            this.labelSkipCountValue.Location = new System.Drawing.Point(340, 23);
            this.labelSkipCountValue.Name = "labelSkipCountValue";
            this.labelSkipCountValue.Size = new System.Drawing.Size(13, 13);
            this.labelSkipCountValue.TabIndex = 3;
            this.labelSkipCountValue.Text = "0";
            // 
            // labelImportCountValue
            // 
            this.labelImportCountValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelImportCountValue.AutoSize = true;
            this.labelImportCountValue.Location = new System.Drawing.Point(441, 23);
            this.labelImportCountValue.Name = "labelImportCountValue";
            this.labelImportCountValue.Size = new System.Drawing.Size(13, 13);
            this.labelImportCountValue.TabIndex = 4;
            this.labelImportCountValue.Text = "0";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 26);
            this.progressBar.MarqueeAnimationSpeed = 10;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(502, 24);
            this.progressBar.TabIndex = 21;
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonImport.Enabled = false;
            this.buttonImport.Location = new System.Drawing.Point(322, 116);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(90, 25);
            this.buttonImport.TabIndex = 19;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(418, 116);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(530, 427);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelBottom);
            this.MinimizeBox = false;
            this.Name = "FormImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import";
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageFormat.ResumeLayout(false);
            this.tabPageFormat.PerformLayout();
            this.tabPageMapping.ResumeLayout(false);
            this.tabPagePreview.ResumeLayout(false);
            this.tabPagePreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPreviewLineCount)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// A list row tied to one source column: Text shows the source name, and a single subitem
        /// shows the mapped target column when there is one. Assigning Mapping redraws the row at
        /// once.
        /// </summary>
        private class ListItemMapping : ListViewItem
        {
            private String sourceColumn;

            private int sourceIndex;

            private SchemaMappingItem mapping;

            /// <summary>
            /// sourceIndex is the column's position in the form's sourceSchema; mapping may be null
            /// for an unmapped column.
            /// </summary>
            public ListItemMapping(String sourceColumn, int sourceIndex, SchemaMappingItem mapping)
            {
                this.sourceColumn = sourceColumn;
                this.sourceIndex = sourceIndex;
                this.mapping = mapping;
                UpdateUI();
            }

            public String SourceColumn
            {
                get
                {
                    return sourceColumn;
                }
            }

            public int SourceIndex
            {
                get
                {
                    return sourceIndex;
                }
            }

            /// <summary>
            /// Reads straight through to the mapping item, which must be non-null here.
            /// </summary>
            public String TargetColumn
            {
                get
                {
                    return mapping.TargetColumn;
                }
            }

            /// <summary>
            /// Clears and rebuilds the subitems so that a removed mapping leaves no stale target
            /// name in the row.
            /// </summary>
            public void UpdateUI()
            {
                SubItems.Clear();
                this.Text = sourceColumn;

                if (mapping != null)
                {
                    SubItems.Add(mapping.TargetColumn);
                }
            }

            public SchemaMappingItem Mapping
            {
                get
                {
                    return mapping;
                }
                set
                {
                    mapping = value;
                    UpdateUI();
                }
            }

            /// <summary>
            /// Reads and writes the mapping item's FieldWidth directly; the row's display is not
            /// refreshed by a change.
            /// </summary>
            public int FieldWidth
            {
                get
                {
                    return mapping.FieldWidth;
                }
                set
                {
                    mapping.FieldWidth = value;
                }
            }
        }

    }
}

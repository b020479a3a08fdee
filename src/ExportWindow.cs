/*
 * Lets the user choose which fields of data rows go into an export file, along with delimiters,
 * character set, fixed width, header row and picture options, and then runs the export on a
 * background worker. The constructor binds two BindingLists, one of available field names and one
 * of chosen field names, to the two list boxes, and the move buttons shift names between them.
 * Pressing OK, or showing the form while IgnoreConfiguration is set, calls StartExportAsync. That
 * method builds ExportParameters, hands them to the caller's fillRowsToExport delegate, validates
 * them, locks the input controls and starts the worker. On the worker thread, DoExport turns each
 * DataRow into a string array for a DataExporter; progress reaches the progress bar through the
 * worker. Each exported row can have its export date written back and committed through commitRow.
 * Completion shows either the error or a finished dialog, then closes the form.
 */
#region using statements
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Common;
using System.Linq;
using System.Data;
using static Common.DataSourceProperties;
#endregion


namespace DataImportExport
{
    /// <summary>
    /// Modal dialog that both collects export settings and performs the export itself.
    /// </summary>
    public class ExportWindow : Form
    {
        readonly string fileName;
        /// <summary>
        /// Starts empty and is handed on as ExportParameters.FieldsToExport; the chosen names
        /// travel separately as SelectedFields.
        /// </summary>
        readonly List<string> fieldsToExport;
        /// <summary>
        /// Field names not yet chosen for export. The list is bound to availableFieldsListBox, so
        /// every Add or Remove here shows at once.
        /// </summary>
        readonly BindingList<string> availableFields;
        /// <summary>
        /// Every encoding the platform reports, sorted by display name and shown in
        /// characterSetComboBox.
        /// </summary>
        readonly List<EncodingInfo> encodings = new List<EncodingInfo>();
        /// <summary>
        /// Chosen field names in export order, bound to exportedFieldsListBox. The move handlers
        /// keep a name in only one of the two lists.
        /// </summary>
        readonly BindingList<string> exportFields = new BindingList<string>();
        MediaType mediaType;
        /// <summary>
        /// Picture field descriptions passed to each DataExporter; an empty array disables the
        /// pictures check box.
        /// </summary>
        TBL_ImagePropertiesRow[] imageFields;
        private ProjectConnectionSettings projectConnSettings;
        /// <summary>
        /// Runs DoExport off the UI thread and marshals progress and completion back to the form.
        /// </summary>
        private readonly BackgroundWorker exportWorker;
        /// <summary>
        /// Called once per export with the freshly built parameters; DoExport later reads
        /// parameters.DataRows.
        /// </summary>
        private FillRowsToExportEventHandler fillRowsToExport;
        /// <summary>
        /// Persists a DataRow after its export date field has been written; used only when
        /// UpdateExportField is set.
        /// </summary>
        private CommitExportedRowEventHandler commitRow;

        private CheckBox exportHeaderRowCheckBox;
        private GroupBox fieldOptionsGroupBox;
        private Label textDelimiterLabel;
        private Label fieldDelimiterLabel;
        private ComboBox textDelimiterComboBox;
        private ComboBox fieldDelimiterComboBox;
        private GroupBox dataOptionsGroupBox;
        private Label exportedFieldsLabel;
        private Label availableFieldsLabel;
        private Button removeAllFieldsButton;
        private Button removeFieldButton;
        private Button addFieldButton;
        private Button addAllFieldsButton;
        private ListBox exportedFieldsListBox;
        private ListBox availableFieldsListBox;
        private Button cancelButton;
        private Button okButton;
        private Label characterSetLabel;
        private ComboBox characterSetComboBox;
        private CheckBox FixedWidthCheckBox;
        private ProgressBar progressBar1;
        private TextBox fieldDelimiterTextBox;
        private Panel basePanel;
        private CheckBox exportSelectedRowsCheckBox;
        private CheckBox checkBoxExportPictures;
        private CheckBox checkBoxUpdateExportField;
        private IContainer components = null;

        #region public methods and properties
        public ExportWindow(string fileName, string[] availableFields, TBL_ImagePropertiesRow[] availableImageFields, ProjectConnectionSettings projectConnSettings,
                            FillRowsToExportEventHandler rowsToExport, CommitExportedRowEventHandler commitRow)
        {
            this.fileName = fileName;
            fieldsToExport = new List<string>();
            // The array is copied into a List first. A BindingList wrapping the array directly
            // would be fixed-size, and the Add and Remove calls made by the move buttons would
            // fail.
            this.availableFields = new BindingList<string>(new List<string>(availableFields));
            imageFields = availableImageFields;
            this.projectConnSettings = projectConnSettings;
            fillRowsToExport = rowsToExport;
            this.commitRow = commitRow;

            InitializeComponent();

            // Key is what SelectedValue returns. The empty Key of "(Custom)" makes
            // CreateExportParameters read fieldDelimiterTextBox instead, and
            // fieldDelimiterComboBox_SelectedValueChanged enables that text box.
            List<object> fieldDelimiters = new List<object>
                                               {
                                                   new {Key = ",", Value = ", (Comma)"},
                                                   new {Key = ";", Value = "; (Semicolon)"},
                                                   new {Key = ":", Value = ": (Colon)"},
                                                   new {Key = "\t", Value = "(Tab)"},
                                                   new {Key = " ", Value = "(Space)"},
                                                   new {Key = "", Value = "(Custom)"}
                                               };

            // The empty Key of "(None)" is passed on unchanged as an empty TextDelimiter.
            List<object> textDelimiters = new List<object>
                                              {
                                                  new {Key = "\"", Value = "\" (Double quote)"},
                                                  new {Key = "'", Value = "' (Single quote)"},
                                                  new {Key = "", Value = "(None)"}
                                              };

            // DisplayMember and ValueMember are set before DataSource, so SelectedValue yields the
            // Key string from the first selection the binding makes.
            fieldDelimiterComboBox.DisplayMember = "Value";
            fieldDelimiterComboBox.ValueMember = "Key";
            fieldDelimiterComboBox.DataSource = fieldDelimiters;

            textDelimiterComboBox.DisplayMember = "Value";
            textDelimiterComboBox.ValueMember = "Key";
            textDelimiterComboBox.DataSource = textDelimiters;

            encodings.AddRange(Encoding.GetEncodings());

            // Sorts case-insensitively by DisplayName, so the drop-down lists encodings
            // alphabetically.
            encodings.Sort(new EncodingComparer());

            BindingSource encodingsBindingSource = new BindingSource();
            encodingsBindingSource.DataSource = encodings;

            characterSetComboBox.DisplayMember = "DisplayName";
            // The value member is the display name, so SelectedValue is a string. SetOptions binds
            // that string to options.CharacterSet.
            characterSetComboBox.ValueMember = "DisplayName";
            characterSetComboBox.DataSource = encodingsBindingSource;

            BindingSource exportFieldsBindingSource = new BindingSource();
            exportFieldsBindingSource.DataSource = exportFields;
            exportedFieldsListBox.DataSource = exportFieldsBindingSource;

            BindingSource availableFieldsBindingSource = new BindingSource();
            availableFieldsBindingSource.DataSource = this.availableFields;
            availableFieldsListBox.DataSource = availableFieldsBindingSource;

            // Pictures can only be requested when at least one image field exists.
            checkBoxExportPictures.Enabled = imageFields.Length != 0;

            // Because the worker is started from the UI thread, its ProgressChanged and
            // RunWorkerCompleted handlers run back on that thread and may touch controls.
            exportWorker = new BackgroundWorker();
            exportWorker.WorkerReportsProgress = true;
            exportWorker.ProgressChanged += exportWorker_ProgressChanged;
            exportWorker.DoWork += exportWorker_DoWork;
            exportWorker.RunWorkerCompleted += exportWorker_RunWorkerCompleted;

            // Media type is derived from the file name; only CSV unlocks the field options and
            // header row, which start disabled.
            SetMediaType(MediaTypeHelpers.GetMediaType(fileName));
        }

        public MediaType MediaType
        {
            get { return mediaType; }
        }

        /// <summary>
        /// When IgnoreConfiguration has been set before showing, the export starts immediately with
        /// whatever SetOptions loaded, without waiting for OK.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (IgnoreConfiguration)
            {
                StartExportAsync();
            }
        }

        /// <summary>
        /// Rebuilds the available list but skips names already chosen. Example: with {A} chosen,
        /// passing {A, B} leaves only B available.
        /// </summary>
        public void SetAvailableFields(string[] availableFields)
        {
            this.availableFields.Clear();
            foreach (string availableField in availableFields)
            {
                if(!exportFields.Contains(availableField))
                    this.availableFields.Add(availableField);
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the bound list behind the list box.
        /// </summary>
        public List<string> GetSelectedFields()
        {
            return new List<string>(exportFields);
        }

        /// <summary>
        /// Null when no character set is selected.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                EncodingInfo encodingInfo = (EncodingInfo)characterSetComboBox.SelectedItem;
                Encoding result = null;
                if (encodingInfo != null)
                {
                    result = encodingInfo.GetEncoding();
                }
                return result;
            }
        }

        public bool ExportHeaders
        {
            get { return exportHeaderRowCheckBox.Checked; }
        }

        /// <summary>
        /// The comma fallback applies only when nothing is selected. "(Custom)" yields an empty
        /// string, which CreateExportParameters replaces with the text box contents.
        /// </summary>
        public string FieldDelimiter
        {
            get
            {
                string fieldDelim = ",";
                if (fieldDelimiterComboBox.SelectedValue != null)
                {
                    fieldDelim = fieldDelimiterComboBox.SelectedValue as string;
                }
                return fieldDelim;
            }
        }

        /// <summary>
        /// Returns "" when "(None)" is chosen, and a double quote when nothing is selected.
        /// </summary>
        public string TextDelimiter
        {
            get
            {
                string textDelim = "\"";
                if (textDelimiterComboBox.SelectedValue != null)
                {
                    textDelim = (string)textDelimiterComboBox.SelectedValue;
                }
                return textDelim;
            }
        }

        public bool FixedWidth
        {
            get { return FixedWidthCheckBox.Checked; }
        }

        public bool IgnoreConfiguration { get; set; }
        #endregion

        #region private methods
        /// <summary>
        /// Appends every available name after any already chosen, then empties the available list.
        /// </summary>
        private void addAllFieldsButton_Click(object sender, EventArgs e)
        {
            foreach (var availableField in availableFields)
            {
                exportFields.Add(availableField);
            }
            availableFields.Clear();
        }

        /// <summary>
        /// Returned names go to the end of the available list, so its earlier order is not
        /// restored.
        /// </summary>
        private void removeAllFieldsButton_Click(object sender, EventArgs e)
        {
            foreach (var exportField in exportFields)
            {
                availableFields.Add(exportField);
            }
            exportFields.Clear();
        }

        /// <summary>
        /// The selected name is captured before the selection moves. The selection then steps up
        /// one so a neighbour stays selected after the removal. Example: in A, B, C with B
        /// selected, the selection moves to A, B is moved across, and A stays selected. At index 0
        /// the selection clears instead.
        /// </summary>
        private void addFieldButton_Click(object sender, EventArgs e)
        {
            if(availableFieldsListBox.SelectedItem != null)
            {
                string s = (string)availableFieldsListBox.SelectedItem;
                availableFieldsListBox.SelectedIndex -= 1;
                availableFields.Remove(s);
                exportFields.Add(s);
                exportedFieldsListBox.SelectedItem = s;
            }
        }

        /// <summary>
        /// Mirror of addFieldButton_Click for the chosen list.
        /// </summary>
        private void removeFieldButton_Click(object sender, EventArgs e)
        {
            if(exportedFieldsListBox.SelectedItem != null)
            {
                string s = (string) exportedFieldsListBox.SelectedItem;
                exportedFieldsListBox.SelectedIndex -= 1;
                exportFields.Remove(s);
                availableFields.Add(s);
                availableFieldsListBox.SelectedItem = s;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            StartExportAsync();
        }

        /// <summary>
        /// Updating the export date needs both a target field and a format from the project
        /// settings, and at least one field must be chosen. Returning false leaves the form open
        /// and editable.
        /// </summary>
        private bool ValidateExportParameters(ExportParameters parameters)
        {
            if (parameters.UpdateExportField &&
                (string.IsNullOrEmpty(parameters.ExportDateField) || string.IsNullOrEmpty(parameters.ExportDateFormat)))
            {
                MessageBox.Show(this,
                                "You selected to update each record with the export date. However, current configuration does not specify which field to update. Please check your configuration.",
                                "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (parameters.SelectedFields.Length == 0)
            {
                MessageBox.Show("No fields selected to export");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Locks the settings, and Cancel, while the worker runs. The form has no control box, so
        /// it cannot be closed mid-export.
        /// </summary>
        private void DisableInput()
        {
            okButton.Enabled = false;
            cancelButton.Enabled = false;
            exportHeaderRowCheckBox.Enabled = false;
            fieldOptionsGroupBox.Enabled = false;
            dataOptionsGroupBox.Enabled = false;
            exportSelectedRowsCheckBox.Enabled = false;
        }

        /// <summary>
        /// In fixed-width mode both delimiters are left unset. Otherwise an empty combo value means
        /// "(Custom)": choosing it and typing "|" gives a field delimiter of "|". The parameters
        /// are completed before fillRowsToExport sees them, so the delegate can read every option.
        /// </summary>
        private ExportParameters CreateExportParameters()
        {
            var exportParameters = new ExportParameters { FileName = fileName, Encoding = Encoding, FixedWidth = FixedWidth };
            if (!FixedWidth)
            {
                exportParameters.FieldDelimiter = string.IsNullOrEmpty(FieldDelimiter) ? fieldDelimiterTextBox.Text : FieldDelimiter;
                exportParameters.TextDelimiter = TextDelimiter;
            }
            exportParameters.ExportHeaderRow = ExportHeaders;
            exportParameters.SelectedFields = GetSelectedFields().ToArray();
            exportParameters.FieldsToExport = fieldsToExport;
            exportParameters.MediaType = mediaType;
            exportParameters.ExportSelectedRowsOnly = exportSelectedRowsCheckBox.Checked;
            exportParameters.ExportPictures = checkBoxExportPictures.Checked;
            exportParameters.UpdateExportField = checkBoxUpdateExportField.Checked;
            exportParameters.ExportDateField = projectConnSettings.ReservedFieldsMappingConfiguration.ExportDateField;
            exportParameters.ExportDateFormat = projectConnSettings.ReservedFieldsMappingConfiguration.ExportDateFormat;

            fillRowsToExport(exportParameters);

            return exportParameters;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Only CSV changes control state. Other types leave the field options and header row as
        /// they are, disabled unless an earlier call enabled them.
        /// </summary>
        public void SetMediaType(MediaType type)
        {
            mediaType = type;

            switch (type)
            {
                case MediaType.CSV:
                    fieldOptionsGroupBox.Enabled = true;
                    exportHeaderRowCheckBox.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// A null FieldsToExport is replaced on the options object itself. Each saved name moves
        /// from available to chosen. A null delimiter becomes "", which selects "(Custom)" or
        /// "(None)".
        /// </summary>
        public void SetOptions(ExportOptions options)
        {
            if (options.FieldsToExport == null) options.FieldsToExport = new List<string>();

            foreach (string fieldToExport in options.FieldsToExport)
            {
                availableFields.Remove(fieldToExport);
                exportFields.Add(fieldToExport);
            }

            textDelimiterComboBox.SelectedValue = options.TextDelimiter ?? "";
            fieldDelimiterComboBox.SelectedValue = options.FieldDelimiter ?? "";
            fieldDelimiterTextBox.Text = options.CustomFieldDelimiter;
            // These four controls are two-way data bound, so later changes flow back into options;
            // SaveOptions therefore copies only the unbound values.
            exportHeaderRowCheckBox.DataBindings.Add("Checked", options, "ExportHeaderRow");
            characterSetComboBox.DataBindings.Add("SelectedValue", options, "CharacterSet");
            FixedWidthCheckBox.DataBindings.Add("Checked", options, "FixedWidth");
            exportSelectedRowsCheckBox.DataBindings.Add("Checked", options, "ExportSelectedRowsOnly");
            checkBoxExportPictures.Checked = options.ExportPictures;
            checkBoxUpdateExportField.Checked = options.UpdateExportField;
        }

        /// <summary>
        /// Fixed-width output uses no delimiters, so their controls are greyed out while it is
        /// checked.
        /// </summary>
        private void FixedWidthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            fieldDelimiterLabel.Enabled = !FixedWidthCheckBox.Checked;
            fieldDelimiterComboBox.Enabled = !FixedWidthCheckBox.Checked;
            textDelimiterLabel.Enabled = !FixedWidthCheckBox.Checked;
            textDelimiterComboBox.Enabled = !FixedWidthCheckBox.Checked;
        }

        /// <summary>
        /// Acts only when the double-click lands on an item; it moves the currently selected item,
        /// which the click has just selected.
        /// </summary>
        private void availableFieldsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = availableFieldsListBox.IndexFromPoint(e.Location);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                this.addFieldButton_Click(this, EventArgs.Empty);
            }
        }

        private void exportedFieldsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = exportedFieldsListBox.IndexFromPoint(e.Location);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                this.removeFieldButton_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Value must lie within the progress bar's range, 0 to 100 by default, or the setter
        /// throws.
        /// </summary>
        public void ReportProgress(int percentage)
        {
            progressBar1.Value = percentage;
        }

        public void NotifyFinished(List<string> errors, int exportedCount)
        {
            using (var dialog = new OperationFinishedDialog())
            {
                // Any collected error switches the message; the log button shows the count and the
                // full error list.
                dialog.Message = errors.Count < 1 ? "Export finished" : "Errors encountered during export";
                dialog.ViewLogButtonClick +=
                    (o, e) => { OperationLogDialog.ShowExportResult(exportedCount, errors); };
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Orders encodings by DisplayName with a case-insensitive comparison.
        /// </summary>
        public class EncodingComparer : IComparer<EncodingInfo>
        {
            public int Compare(EncodingInfo x, EncodingInfo y)
            {
                return string.Compare(x.DisplayName, y.DisplayName, true);
            }
        }

        /// <summary>
        /// Writes back the settings that SetOptions did not data bind; the rest are already kept
        /// current by their bindings.
        /// </summary>
        public void SaveOptions(ExportOptions options)
        {
            options.FieldsToExport = GetSelectedFields();
            options.TextDelimiter = textDelimiterComboBox.SelectedValue as string ?? "";
            options.FieldDelimiter = fieldDelimiterComboBox.SelectedValue as string ?? "";
            options.CustomFieldDelimiter = fieldDelimiterTextBox.Text;
            options.ExportPictures = checkBoxExportPictures.Checked;
            options.UpdateExportField = checkBoxUpdateExportField.Checked;
        }

        private void fieldDelimiterComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            string v = fieldDelimiterComboBox.SelectedValue as string;
            // The custom text box is editable only for "(Custom)", whose key is empty, or when
            // nothing is selected.
            fieldDelimiterTextBox.Enabled = String.IsNullOrEmpty(v);
        }

        private void exportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ReportProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// Runs on the worker thread. Success packs [errors, exportedCount] into Result. Failure
        /// stores the exception in Result instead of rethrowing, because reading Result after an
        /// escaped exception would itself throw in the completion handler.
        /// </summary>
        private void exportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var parameters = (ExportParameters)e.Argument;
            try
            {
                List<string> errors;
                int exportedCount;
                DoExport(parameters, out errors, out exportedCount);
                var result = new List<object> { errors, exportedCount };
                e.Result = result;
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// The type of Result tells failure from success. The form closes in both cases.
        /// </summary>
        private void exportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var exportException = e.Result as Exception;
            if (exportException != null)
            {
                MessageBox.Show(this, exportException.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                var result = (List<object>)e.Result;
                var errors = (List<string>)result[0];
                var exportedCount = (int)result[1];
                NotifyFinished(errors, exportedCount);
            }
            Close();
        }

        /// <summary>
        /// Order matters: the parameters are built, and the rows filled, before validation. Input
        /// is locked only after validation passes, so a rejected export leaves the dialog usable.
        /// </summary>
        private void StartExportAsync()
        {
            var parameters = CreateExportParameters();
            if (!ValidateExportParameters(parameters))
            {
                return;
            }
            DisableInput();
            exportWorker.RunWorkerAsync(parameters);
        }

        /// <summary>
        /// Rows are converted lazily while the exporter enumerates them, on the worker thread. If
        /// Export throws, the exception reaches exportWorker_DoWork. The finally block detaches the
        /// handlers either way.
        /// </summary>
        private void DoExport(ExportParameters parameters, out List<string> errors, out int exportedCount)
        {
            var rows = DataRowsToExportRows(parameters.DataRows, parameters.SelectedFields);
            errors = new List<string>();
            exportedCount = 0;
            var exporter = new DataExporter(parameters, imageFields, rows);
            try
            {
                exporter.ProgressChanged += exporter_ProgressChanged;
                exporter.RowExported += exporter_RowExported;
                exporter.Export();
                errors = exporter.Errors;
                exportedCount = exporter.ExportedCount;
            }
            finally
            {
                exporter.ProgressChanged -= exporter_ProgressChanged;
                exporter.RowExported -= exporter_RowExported;
            }
        }

        /// <summary>
        /// Raised by the exporter during Export inside DoWork. Every row gets the same StartTime
        /// formatted with the configured format; the row is committed right after its field is
        /// written.
        /// </summary>
        private void exporter_RowExported(DataExporter exporter, DataExporterRow row)
        {
            if (exporter.Parameters.UpdateExportField)
            {
                var dataRow = (DataRow) row.UserData;
                dataRow[exporter.Parameters.ExportDateField] = exporter.StartTime.ToString(exporter.Parameters.ExportDateFormat);
                commitRow(exporter.Parameters, dataRow);
            }
        }

        /// <summary>
        /// Iterator: nothing is read from a DataRow until the exporter asks for that row.
        /// </summary>
        static IEnumerable<DataExporterRow> DataRowsToExportRows(IEnumerable<DataRow> rows, string[] fields)
        {
            foreach (var row in rows)
            {
                yield return new DataExporterRow
                                 {
                                     Fields = GetSelectedDataFields(row, fields),
                                     UserData = row
                                 };
            }
        }

        /// <summary>
        /// Output values line up with fields by index. An unknown column name makes the row indexer
        /// throw.
        /// </summary>
        static string[] GetSelectedDataFields(DataRow row, string[] fields)
        {
            var result = new string[fields.Length];
            for (var i = 0; i < fields.Length; i++)
            {
                var columnName = fields[i];
                var value = row[columnName];
                // A DBNull value falls through to ToString below, which also gives "".
                if (value == null)
                {
                    result[i] = "";
                }
                else if (value is DateTime)
                {
                    var dateTime = (DateTime)value;
                    // Dates are written as the current culture's short date, so any time of day is
                    // dropped.
                    result[i] = dateTime.ToShortDateString();
                }
                else
                {
                    result[i] = value.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Forwards exporter progress through the worker so it reaches the progress bar on the UI
        /// thread.
        /// </summary>
        private void exporter_ProgressChanged(int progress)
        {
            exportWorker.ReportProgress(progress);
        }
        #endregion private methods

        #region form layout
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The field options group and header row check box start disabled until SetMediaType
        /// enables them. AcceptButton makes Enter start the export, and cancelButton carries
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.exportHeaderRowCheckBox = new System.Windows.Forms.CheckBox();
            this.fieldOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.fieldDelimiterTextBox = new System.Windows.Forms.TextBox();
            this.FixedWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.characterSetLabel = new System.Windows.Forms.Label();
            this.characterSetComboBox = new System.Windows.Forms.ComboBox();
            this.textDelimiterLabel = new System.Windows.Forms.Label();
            this.fieldDelimiterLabel = new System.Windows.Forms.Label();
            this.textDelimiterComboBox = new System.Windows.Forms.ComboBox();
            this.fieldDelimiterComboBox = new System.Windows.Forms.ComboBox();
            this.dataOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.exportedFieldsLabel = new System.Windows.Forms.Label();
            this.availableFieldsLabel = new System.Windows.Forms.Label();
            this.removeAllFieldsButton = new System.Windows.Forms.Button();
            this.removeFieldButton = new System.Windows.Forms.Button();
            this.addFieldButton = new System.Windows.Forms.Button();
            this.addAllFieldsButton = new System.Windows.Forms.Button();
            this.exportedFieldsListBox = new System.Windows.Forms.ListBox();
            this.availableFieldsListBox = new System.Windows.Forms.ListBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.basePanel = new System.Windows.Forms.Panel();
            this.checkBoxUpdateExportField = new System.Windows.Forms.CheckBox();
            this.checkBoxExportPictures = new System.Windows.Forms.CheckBox();
            this.exportSelectedRowsCheckBox = new System.Windows.Forms.CheckBox();
            this.fieldOptionsGroupBox.SuspendLayout();
            this.dataOptionsGroupBox.SuspendLayout();
            this.basePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportHeaderRowCheckBox
            // 
            this.exportHeaderRowCheckBox.AutoSize = true;
            this.exportHeaderRowCheckBox.Enabled = false;
            this.exportHeaderRowCheckBox.Location = new System.Drawing.Point(6, 30);
            this.exportHeaderRowCheckBox.Name = "exportHeaderRowCheckBox";
            this.exportHeaderRowCheckBox.Size = new System.Drawing.Size(112, 17);
            this.exportHeaderRowCheckBox.TabIndex = 13;
            this.exportHeaderRowCheckBox.Text = "Export header row";
            this.exportHeaderRowCheckBox.UseVisualStyleBackColor = true;
            // 
            // fieldOptionsGroupBox
            // 
            this.fieldOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldOptionsGroupBox.Controls.Add(this.fieldDelimiterTextBox);
            this.fieldOptionsGroupBox.Controls.Add(this.FixedWidthCheckBox);
            this.fieldOptionsGroupBox.Controls.Add(this.characterSetLabel);
            this.fieldOptionsGroupBox.Controls.Add(this.characterSetComboBox);
            this.fieldOptionsGroupBox.Controls.Add(this.textDelimiterLabel);
            this.fieldOptionsGroupBox.Controls.Add(this.fieldDelimiterLabel);
            this.fieldOptionsGroupBox.Controls.Add(this.textDelimiterComboBox);
            this.fieldOptionsGroupBox.Controls.Add(this.fieldDelimiterComboBox);
            this.fieldOptionsGroupBox.Enabled = false;
            this.fieldOptionsGroupBox.Location = new System.Drawing.Point(3, 76);
            this.fieldOptionsGroupBox.Name = "fieldOptionsGroupBox";
            this.fieldOptionsGroupBox.Size = new System.Drawing.Size(513, 93);
            this.fieldOptionsGroupBox.TabIndex = 14;
            this.fieldOptionsGroupBox.TabStop = false;
            this.fieldOptionsGroupBox.Text = "Field options";
            // 
            // fieldDelimiterTextBox
            // 
            this.fieldDelimiterTextBox.Location = new System.Drawing.Point(337, 40);
            this.fieldDelimiterTextBox.Name = "fieldDelimiterTextBox";
            this.fieldDelimiterTextBox.Size = new System.Drawing.Size(100, 20);
            this.fieldDelimiterTextBox.TabIndex = 17;
            // 
            // FixedWidthCheckBox
            // 
            this.FixedWidthCheckBox.AutoSize = true;
            this.FixedWidthCheckBox.Location = new System.Drawing.Point(337, 15);
            this.FixedWidthCheckBox.Name = "FixedWidthCheckBox";
            this.FixedWidthCheckBox.Size = new System.Drawing.Size(79, 17);
            this.FixedWidthCheckBox.TabIndex = 16;
            this.FixedWidthCheckBox.Text = "Fixed width";
            this.FixedWidthCheckBox.UseVisualStyleBackColor = true;
            this.FixedWidthCheckBox.CheckedChanged += new System.EventHandler(this.FixedWidthCheckBox_CheckedChanged);
            // 
            // characterSetLabel
            // 
            this.characterSetLabel.AutoSize = true;
            this.characterSetLabel.Location = new System.Drawing.Point(6, 16);
            this.characterSetLabel.Name = "characterSetLabel";
            this.characterSetLabel.Size = new System.Drawing.Size(70, 13);
            this.characterSetLabel.TabIndex = 15;
            this.characterSetLabel.Text = "Character set";
            // 
            // characterSetComboBox
            // 
            this.characterSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.characterSetComboBox.FormattingEnabled = true;
            this.characterSetComboBox.Location = new System.Drawing.Point(81, 13);
            this.characterSetComboBox.Name = "characterSetComboBox";
            this.characterSetComboBox.Size = new System.Drawing.Size(241, 21);
            this.characterSetComboBox.TabIndex = 14;
            // 
            // textDelimiterLabel
            // 
            this.textDelimiterLabel.AutoSize = true;
            this.textDelimiterLabel.Location = new System.Drawing.Point(5, 70);
            this.textDelimiterLabel.Name = "textDelimiterLabel";
            this.textDelimiterLabel.Size = new System.Drawing.Size(69, 13);
            this.textDelimiterLabel.TabIndex = 13;
            this.textDelimiterLabel.Text = "Text delimiter";
            // 
            // fieldDelimiterLabel
            // 
            this.fieldDelimiterLabel.AutoSize = true;
            this.fieldDelimiterLabel.Location = new System.Drawing.Point(5, 43);
            this.fieldDelimiterLabel.Name = "fieldDelimiterLabel";
            this.fieldDelimiterLabel.Size = new System.Drawing.Size(70, 13);
            this.fieldDelimiterLabel.TabIndex = 12;
            this.fieldDelimiterLabel.Text = "Field delimiter";
            // 
            // textDelimiterComboBox
            // 
            this.textDelimiterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textDelimiterComboBox.Location = new System.Drawing.Point(80, 67);
            this.textDelimiterComboBox.Name = "textDelimiterComboBox";
            this.textDelimiterComboBox.Size = new System.Drawing.Size(241, 21);
            this.textDelimiterComboBox.TabIndex = 11;
            // 
            // fieldDelimiterComboBox
            // 
            this.fieldDelimiterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldDelimiterComboBox.FormattingEnabled = true;
            this.fieldDelimiterComboBox.Location = new System.Drawing.Point(80, 40);
            this.fieldDelimiterComboBox.Name = "fieldDelimiterComboBox";
            this.fieldDelimiterComboBox.Size = new System.Drawing.Size(241, 21);
            this.fieldDelimiterComboBox.TabIndex = 10;
            this.fieldDelimiterComboBox.SelectedValueChanged += new System.EventHandler(this.fieldDelimiterComboBox_SelectedValueChanged);
            // 
            // dataOptionsGroupBox
            // 
            this.dataOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataOptionsGroupBox.Controls.Add(this.exportedFieldsLabel);
            this.dataOptionsGroupBox.Controls.Add(this.availableFieldsLabel);
            this.dataOptionsGroupBox.Controls.Add(this.removeAllFieldsButton);
            this.dataOptionsGroupBox.Controls.Add(this.removeFieldButton);
            this.dataOptionsGroupBox.Controls.Add(this.addFieldButton);
            this.dataOptionsGroupBox.Controls.Add(this.addAllFieldsButton);
            this.dataOptionsGroupBox.Controls.Add(this.exportedFieldsListBox);
            this.dataOptionsGroupBox.Controls.Add(this.availableFieldsListBox);
            this.dataOptionsGroupBox.Location = new System.Drawing.Point(3, 175);
            this.dataOptionsGroupBox.Name = "dataOptionsGroupBox";
            this.dataOptionsGroupBox.Size = new System.Drawing.Size(513, 290);
            this.dataOptionsGroupBox.TabIndex = 15;
            this.dataOptionsGroupBox.TabStop = false;
            this.dataOptionsGroupBox.Text = "Data options";
            // 
            // exportedFieldsLabel
            // 
            this.exportedFieldsLabel.AutoSize = true;
            this.exportedFieldsLabel.Location = new System.Drawing.Point(315, 18);
            this.exportedFieldsLabel.Name = "exportedFieldsLabel";
            this.exportedFieldsLabel.Size = new System.Drawing.Size(76, 13);
            this.exportedFieldsLabel.TabIndex = 19;
            this.exportedFieldsLabel.Text = "Exported fields";
            // 
            // availableFieldsLabel
            // 
            this.availableFieldsLabel.AutoSize = true;
            this.availableFieldsLabel.Location = new System.Drawing.Point(27, 18);
            this.availableFieldsLabel.Name = "availableFieldsLabel";
            this.availableFieldsLabel.Size = new System.Drawing.Size(77, 13);
            this.availableFieldsLabel.TabIndex = 18;
            this.availableFieldsLabel.Text = "Available fields";
            // 
            // removeAllFieldsButton
            // 
            this.removeAllFieldsButton.Location = new System.Drawing.Point(220, 135);
            this.removeAllFieldsButton.Name = "removeAllFieldsButton";
            this.removeAllFieldsButton.Size = new System.Drawing.Size(75, 23);
            this.removeAllFieldsButton.TabIndex = 17;
            this.removeAllFieldsButton.Text = "<<";
            this.removeAllFieldsButton.UseVisualStyleBackColor = true;
            this.removeAllFieldsButton.Click += new System.EventHandler(this.removeAllFieldsButton_Click);
            // 
            // removeFieldButton
            // 
            this.removeFieldButton.Location = new System.Drawing.Point(220, 106);
            this.removeFieldButton.Name = "removeFieldButton";
            this.removeFieldButton.Size = new System.Drawing.Size(75, 23);
            this.removeFieldButton.TabIndex = 16;
            this.removeFieldButton.Text = "<";
            this.removeFieldButton.UseVisualStyleBackColor = true;
            this.removeFieldButton.Click += new System.EventHandler(this.removeFieldButton_Click);
            // 
            // addFieldButton
            // 
            this.addFieldButton.Location = new System.Drawing.Point(220, 77);
            this.addFieldButton.Name = "addFieldButton";
            this.addFieldButton.Size = new System.Drawing.Size(75, 23);
            this.addFieldButton.TabIndex = 15;
            this.addFieldButton.Text = ">";
            this.addFieldButton.UseVisualStyleBackColor = true;
            this.addFieldButton.Click += new System.EventHandler(this.addFieldButton_Click);
            // 
            // addAllFieldsButton
            // 
            this.addAllFieldsButton.Location = new System.Drawing.Point(220, 48);
            this.addAllFieldsButton.Name = "addAllFieldsButton";
            this.addAllFieldsButton.Size = new System.Drawing.Size(75, 23);
            this.addAllFieldsButton.TabIndex = 14;
            this.addAllFieldsButton.Text = ">>";
            this.addAllFieldsButton.UseVisualStyleBackColor = true;
            this.addAllFieldsButton.Click += new System.EventHandler(this.addAllFieldsButton_Click);
            // 
            // exportedFieldsListBox
            // 
            this.exportedFieldsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.exportedFieldsListBox.FormattingEnabled = true;
            this.exportedFieldsListBox.Location = new System.Drawing.Point(318, 35);
            this.exportedFieldsListBox.Name = "exportedFieldsListBox";
            this.exportedFieldsListBox.Size = new System.Drawing.Size(158, 238);
            this.exportedFieldsListBox.TabIndex = 13;
            this.exportedFieldsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.exportedFieldsListBox_MouseDoubleClick);
            // 
            // availableFieldsListBox
            // 
            this.availableFieldsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.availableFieldsListBox.FormattingEnabled = true;
            this.availableFieldsListBox.Location = new System.Drawing.Point(30, 35);
            this.availableFieldsListBox.Name = "availableFieldsListBox";
            this.availableFieldsListBox.Size = new System.Drawing.Size(165, 238);
            this.availableFieldsListBox.TabIndex = 12;
            this.availableFieldsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.availableFieldsListBox_MouseDoubleClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(432, 35);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 21);
            this.cancelButton.TabIndex = 21;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(432, 8);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(84, 21);
            this.okButton.TabIndex = 20;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(3, 471);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(513, 21);
            this.progressBar1.TabIndex = 22;
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.checkBoxUpdateExportField);
            this.basePanel.Controls.Add(this.checkBoxExportPictures);
            this.basePanel.Controls.Add(this.exportSelectedRowsCheckBox);
            this.basePanel.Controls.Add(this.progressBar1);
            this.basePanel.Controls.Add(this.okButton);
            this.basePanel.Controls.Add(this.cancelButton);
            this.basePanel.Controls.Add(this.dataOptionsGroupBox);
            this.basePanel.Controls.Add(this.fieldOptionsGroupBox);
            this.basePanel.Controls.Add(this.exportHeaderRowCheckBox);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(519, 497);
            this.basePanel.TabIndex = 23;
            // 
            // checkBoxUpdateExportField
            // 
            this.checkBoxUpdateExportField.AutoSize = true;
            this.checkBoxUpdateExportField.Location = new System.Drawing.Point(187, 11);
            this.checkBoxUpdateExportField.Name = "checkBoxUpdateExportField";
            this.checkBoxUpdateExportField.Size = new System.Drawing.Size(119, 17);
            this.checkBoxUpdateExportField.TabIndex = 25;
            this.checkBoxUpdateExportField.Text = "Update Export Field";
            this.checkBoxUpdateExportField.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportPictures
            // 
            this.checkBoxExportPictures.AutoSize = true;
            this.checkBoxExportPictures.Location = new System.Drawing.Point(6, 11);
            this.checkBoxExportPictures.Name = "checkBoxExportPictures";
            this.checkBoxExportPictures.Size = new System.Drawing.Size(96, 17);
            this.checkBoxExportPictures.TabIndex = 24;
            this.checkBoxExportPictures.Text = "Export pictures";
            this.checkBoxExportPictures.UseVisualStyleBackColor = true;
            // 
            // exportSelectedRowsCheckBox
            // 
            this.exportSelectedRowsCheckBox.AutoSize = true;
            this.exportSelectedRowsCheckBox.Location = new System.Drawing.Point(6, 48);
            this.exportSelectedRowsCheckBox.Name = "exportSelectedRowsCheckBox";
            this.exportSelectedRowsCheckBox.Size = new System.Drawing.Size(146, 17);
            this.exportSelectedRowsCheckBox.TabIndex = 23;
            this.exportSelectedRowsCheckBox.Text = "Export only selected rows";
            this.exportSelectedRowsCheckBox.UseVisualStyleBackColor = true;
            // 
            // ExportWindow
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(519, 497);
            this.ControlBox = false;
            this.Controls.Add(this.basePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export";
            this.fieldOptionsGroupBox.ResumeLayout(false);
            this.fieldOptionsGroupBox.PerformLayout();
            this.dataOptionsGroupBox.ResumeLayout(false);
            this.dataOptionsGroupBox.PerformLayout();
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

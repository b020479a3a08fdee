/*
 * Copies the image files named in a grid's rows into a target directory under generated names, on
 * a BackgroundWorker, while a modal dlgImageExport dialog shows progress. DoExport stores the
 * filter and properties that the row loop needs, then ShowExportUI builds the dialog and blocks in
 * ShowDialog. The dialog's ExportStart event starts the worker. ExportImages runs each row's work
 * on the UI thread through Invoke and reports progress. Completion sends either the error list and
 * count or an exception message back to the dialog. When the dialog closes, its final directories
 * and column names are written back into the ExportOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Common;
using static Common.DataSourceProperties;

namespace DataImportExport
{
    public class ImageExport
    {
        /// <summary>
        /// Created once per ImageExport instance and reused for every export started from the
        /// dialog.
        /// </summary>
        private readonly BackgroundWorker exportWorker;
        private dlgImageExport exportWindow;
        private DataSourceProperties dataSourceProperties;
        private TBL_ImagePropertiesRow dataSourceFilter;

        public ImageExport()
        {
            exportWorker = new BackgroundWorker();
            exportWorker.WorkerReportsProgress = true;

            exportWorker.ProgressChanged += exportWorker_ProgressChanged;
            exportWorker.DoWork += exportWorker_DoWork;
            exportWorker.RunWorkerCompleted += exportWorker_RunWorkerCompleted;
        }

        private void exportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is either the caught Exception or the two-item list built in
            // exportWorker_DoWork; anything else would fail the cast.
            Exception ex = e.Result as Exception;
            if (ex != null)
            {
                exportWindow.NotifyErrorOccured(ex.Message);
            }
            else
            {
                var result = (List<object>)e.Result;
                var errors = (List<string>)result[0];
                var exportedCount = (int)result[1];
                exportWindow.NotifyFinished(errors, exportedCount);
            }

            // Clearing and then restoring CurrentCell makes the grid leave and re-enter the
            // current cell, without changing which cell is current.
            var oldValue = exportWindow.DataGridView.CurrentCell;
            exportWindow.DataGridView.CurrentCell = null;
            exportWindow.DataGridView.CurrentCell = oldValue;
        }

        private void exportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var parameters = (ExportParameters) e.Argument;
            try
            {
                int exportedCount;
                List<string> errors;
                // Exceptions are stored in e.Result instead of being rethrown, so
                // RunWorkerCompleted reads failures from Result, not from e.Error.
                ExportImages(parameters, out errors, out exportedCount);
                // The order is fixed: index 0 holds the error list and index 1 the exported count,
                // matching the casts in RunWorkerCompleted.
                var result = new List<object>();
                result.Add(errors);
                result.Add(exportedCount);
                e.Result = result;
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        private void ExportImages(ExportParameters parameters, out List<string> errors, out int exportedCount)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            errors = new List<string>();
            exportedCount = 0;
            // rowErrors is the same list as errors, so messages added inside the row delegate
            // reach the caller.
            List<string> rowErrors = errors;
            int rowsExported = 0;

            int totalRows = exportWindow.DataGridView.Rows.Count;
            double progress = 0;
            // With 4 rows the step is 25, so the loop reports 25, 50, 75 and 100. With 0 rows the
            // loop does not run and only 0 and 100 are reported.
            double percentStep = (double)100 / totalRows;

            NotifyExportProgressChanged(0);
            for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
            {
                // Invoke runs the delegate on the grid's UI thread and blocks the worker until it
                // finishes. This makes the row access safe and makes rowsExported current before
                // progress is reported.
                exportWindow.DataGridView.Invoke((MethodInvoker)delegate()
                {
                    DataGridViewRow row = exportWindow.DataGridView.Rows[rowIndex];
                    // A row whose original-name cell is empty is skipped with no error, no error
                    // text and no count.
                    if (row.Cells[parameters.ImageOriginalNamesColumn] != null && row.Cells[parameters.ImageOriginalNamesColumn].FormattedValue != null && !string.IsNullOrEmpty(row.Cells[parameters.ImageOriginalNamesColumn].FormattedValue.ToString()))
                    {
                        string originalImageFileName = row.Cells[parameters.ImageOriginalNamesColumn].FormattedValue.ToString();
                        // Relative names are resolved against ImageOriginalDir; rooted paths are
                        // used as they are.
                        if (!IsFullName(originalImageFileName))
                            originalImageFileName = Path.Combine(parameters.ImageOriginalDir, originalImageFileName);

                        if (File.Exists(originalImageFileName))
                        {
                            string exportImageName;
                            string GUID;

                            // The generated name comes from the row's values together with
                            // dataSourceProperties and dataSourceFilter, which DoExport set before
                            // the dialog opened. A false result means those values were missing.
                            if (ImageNameCombiner.CreateAutoImageName(out exportImageName, row, dataSourceProperties, dataSourceFilter, out GUID))
                            {
                                try
                                {
                                    exportImageName = Path.Combine(parameters.ImageTargetDir, exportImageName);
                                    // An existing target file is overwritten. Any copy failure is
                                    // recorded on the row and in errors, and the loop moves on to
                                    // the next row.
                                    File.Copy(originalImageFileName, exportImageName, true);
                                    row.Cells[parameters.ImageExportNamesColumn].Value = Path.GetFileName(exportImageName);
                                    rowsExported++;
                                }
                                catch (Exception ex)
                                {
                                    rowErrors.Add(ex.Message);
                                    row.Cells[parameters.ImageExportNamesColumn].Value = string.Empty;
                                    row.ErrorText = string.Format("Failed to export Image. Exception: {0}", ex.Message);
                                }
                            }
                            else
                            {
                                rowErrors.Add("Failed to export Image. Values for file name are missing");
                                row.Cells[parameters.ImageExportNamesColumn].Value = string.Empty;
                                row.ErrorText = "Failed to export Image. Values for file name are missing";
                            }
                        }
                        else
                        {
                            // Missing source files are also counted separately by the dialog, in
                            // addition to the shared error list.
                            exportWindow.IncrementMissingCounter();
                            rowErrors.Add("Failed to export Image. File could not be found");
                            row.Cells[parameters.ImageExportNamesColumn].Value = string.Empty;
                            row.ErrorText = "Failed to export Image. File could not be found";
                        }
                    }
                });

                progress += percentStep;
                NotifyExportProgressChanged((int)progress);
            }

            exportedCount = rowsExported;
            NotifyExportProgressChanged(100);
        }

        private bool IsFullName(string fileName)
        {
            return Path.IsPathRooted(fileName);
        }

        private void NotifyExportProgressChanged(int percent)
        {
            // Always true for this worker, which is configured in the constructor. The check
            // avoids the exception ReportProgress throws when reporting is off.
            if (exportWorker.WorkerReportsProgress)
                exportWorker.ReportProgress(percent);
        }

        private void exportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the thread that started the worker, so the dialog is
            // updated from the UI thread.
            if (exportWindow != null)
                exportWindow.ReportProgress(e.ProgressPercentage);
        }

        public void DoExport(DataGridView dataGridView, ExportOptions options, string databasePath, TBL_ImagePropertiesRow dataSourceFilter, DataSourceProperties dataSourceProperties)
        {
            this.dataSourceProperties = dataSourceProperties;
            this.dataSourceFilter = dataSourceFilter;
            ShowExportUI(dataGridView, options, databasePath);
        }

        private void ShowExportUI(DataGridView dataGridView, ExportOptions options, string databasePath)
        {
            exportWindow = new dlgImageExport();
            exportWindow.DataGridView = dataGridView;
            exportWindow.DatabasePath = databasePath;
            exportWindow.ExportImageColumn = options.ImageExportColumnName;
            exportWindow.OriginalImageColumn = string.IsNullOrEmpty(options.ImageOriginalColumnName) ? dataSourceFilter.DS_COLUMN_NAME : options.ImageOriginalColumnName;
            exportWindow.TargetImageDir = options.TargetImgDir;
            exportWindow.OriginalImageDir = string.IsNullOrEmpty(options.OriginalImgDir) ? dataSourceFilter.DS_INIT_PATH : options.OriginalImgDir;
            exportWindow.DataSourceFilter = dataSourceFilter;
            exportWindow.DataSourceProperties = dataSourceProperties;
            // Each call subscribes to a new dialog, so each handler is attached to one window
            // only.
            exportWindow.ExportStart += OnExportStart;

            // Blocks until the dialog closes. The options are copied back afterwards, so the next
            // export starts from the last values chosen.
            exportWindow.ShowDialog();
            options.OriginalImgDir = exportWindow.OriginalImageDir;
            options.TargetImgDir = exportWindow.TargetImageDir;
            options.ImageExportColumnName = exportWindow.ExportImageColumn;
            options.ImageOriginalColumnName = exportWindow.OriginalImageColumn;
        }

        private void OnExportStart(ExportParameters exportParameters)
        {
            // Starting an export while the previous one is still running makes RunWorkerAsync
            // throw an InvalidOperationException.
            exportWorker.RunWorkerAsync(exportParameters);
        }
    }
}

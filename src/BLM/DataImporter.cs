/*
 * Runs an import from a source to a target on a background thread that StartAsync starts. Run
 * raises the start events and calls the target's PreImport. ImportRows then reads each row,
 * through a sorted adapter when the target asks for sorted input, hands it to the target and
 * retries delayed rows, and PostImport follows. Exceptions from the source or target are wrapped
 * by CallComponent and reported as Failed, and anything else as InternalError. Cancel only sets a
 * flag the loops poll, and all events are raised on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using DataImportExport;

namespace BLM
{
    public class ComponentOperationEventArgs : EventArgs
    {
        public ComponentOperationEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }

    public class ImportEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Reads the rows of a source and hands each one to a target, on a worker thread
    /// </summary>
    public class DataImporter
    {
        private readonly SchemaMapping mapping;
        private readonly IImportSource source;
        private readonly IImportTarget target;
        private readonly DataImporterActions actions;
        /// <summary>
        /// Written and read on different threads (StartAsync, Cancel and the worker), so volatile
        /// makes each write visible to the worker loop and to IsRunning callers.
        /// </summary>
        private volatile bool isRunning;
        private volatile bool cancelRequested;

        public event EventHandler<ComponentOperationEventArgs> Starting;
        public event EventHandler<ComponentOperationEventArgs> Completed;
        public event EventHandler<ComponentOperationEventArgs> Cancelled;
        public event EventHandler<ComponentOperationEventArgs> Failed;
        public event EventHandler<ComponentOperationEventArgs> InternalError;
        public event EventHandler<ComponentOperationEventArgs> Stopped;
        public event EventHandler<ComponentOperationEventArgs> UserMessage;
        public event EventHandler ImportStart;
        public event EventHandler ImportCompleted;
        public event EventHandler<ImportEventArgs> ImportRowCompleted;

        public DataImporter(SchemaMapping mapping, IImportSource source, IImportTarget target, DataImporterActions actions)
        {
            this.mapping = mapping;
            this.source = source;
            this.target = target;
            this.actions = actions;
        }

        public ILogger Logger { get; set; }
        public bool IsRunning => this.isRunning;
        /// <summary>
        /// Counts every row read, including rows that fail; ImportRow updates the other counters on
        /// the worker thread.
        /// </summary>
        public int ImportCount { get; private set; }
        public int InsertCount { get; private set; }
        public int UpdateCount { get; private set; }
        public int SkipCount { get; private set; }
        public int ErrorCount { get; private set; }

        public IEnumerable<string> ValidateSchema()
        {
            this.target.LoadSchema();
            return this.target.ValidateSchema();
        }

        public void StartAsync()
        {
            this.isRunning = true;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Cancel()
        {
            // Only sets the flag: the row loops check it before each row and the sort callback
            // throws on it. PostImport, the log line and the Cancelled notification still run.
            this.cancelRequested = true;
        }

        private void Run()
        {
            try
            {
                Notify(this.Starting, "Import started");
                this.ImportStart?.Invoke(this, EventArgs.Empty);
                // If PreImport throws, control goes straight to the ComponentException handler and
                // PostImport is not called.
                CallComponent(this.target.PreImport);
                try
                {
                    // A cancellation thrown from the sort callback ends here and is swallowed;
                    // cancelRequested, now true, selects the Cancelled report below.
                    ImportRows();
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    // Runs whether rows finished, were cancelled or failed; an exception from
                    // PostImport replaces one already thrown by ImportRows.
                    CallComponent(this.target.PostImport);
                }
                this.ImportCompleted?.Invoke(this, EventArgs.Empty);
                string counts = String.Format("{0} rows read, {1} inserted, {2} updated, {3} skipped, {4} errors", this.ImportCount, this.InsertCount, this.UpdateCount, this.SkipCount, this.ErrorCount);
                this.Logger?.LogMessage(String.Format("Import ({0}) {1}: {2}", this.actions, this.cancelRequested ? "cancelled" : "finished", counts));
                // A Cancel that arrives after the last row is read still reports the import as
                // cancelled.
                Notify(this.cancelRequested ? this.Cancelled : this.Completed, this.cancelRequested ? "Import cancelled" : "Import completed: " + counts);
            }
            catch (ComponentException ex)
            {
                this.Logger?.LogMessage("Import failed: " + ex.InnerException);
                Notify(this.Failed, "Import failed: " + ex.InnerException.Message);
            }
            catch (Exception ex)
            {
                this.Logger?.LogMessage("Import failed with an internal error: " + ex);
                Notify(this.InternalError, "Import failed: " + ex.Message);
            }
            finally
            {
                // Runs on every outcome: the source is disposed, and isRunning is cleared before
                // Stopped is raised, so its handlers see IsRunning as false.
                this.source.Dispose();
                this.isRunning = false;
                this.Stopped?.Invoke(this, new ComponentOperationEventArgs("Import stopped"));
            }
        }

        private void ImportRows()
        {
            IImportSource rows = this.source;
            if (this.target.RequiresSourceToBeSorted)
            {
                // The target's first primary key column must be mapped; the sort key is that
                // item's position in the converted row, not its source column index.
                int keyIndex = this.mapping.GetMappingByTargetColumn(this.target.GetPKColumns()[0]).Index;
                ImportSourceSortedAdapter sortedSource = new ImportSourceSortedAdapter(this.mapping, this.source, keyIndex);
                this.UserMessage?.Invoke(this, new ComponentOperationEventArgs("Sorting the source rows"));
                // The callback is how cancellation reaches the sort: CallComponent lets
                // OperationCanceledException through unwrapped to Run.
                CallComponent(() => sortedSource.Prepare(request =>
                {
                    if (this.cancelRequested)
                    {
                        throw new OperationCanceledException();
                    }
                }));
                rows = sortedSource;
            }

            this.UserMessage?.Invoke(this, new ComponentOperationEventArgs("Importing rows"));
            List<KeyValuePair<int, object[]>> delayedRows = new List<KeyValuePair<int, object[]>>();
            object[] row = null;
            while (!this.cancelRequested)
            {
                // The read goes through CallComponent so source errors fail the import; a null row
                // marks the end.
                CallComponent(() => row = rows.Read());
                if (row == null)
                {
                    break;
                }
                // Incremented before the call, so it doubles as the 1-based row number in log
                // messages.
                this.ImportCount++;
                if (ImportRow(this.ImportCount, row, this.target.ImportRow) == ImportRowAction.Delay)
                {
                    // Delayed rows keep their original row number and are retried in read order
                    // after every row has been read.
                    delayedRows.Add(new KeyValuePair<int, object[]>(this.ImportCount, row));
                }
            }
            foreach (KeyValuePair<int, object[]> delayedRow in delayedRows)
            {
                if (this.cancelRequested)
                {
                    break;
                }
                // The result is not used: a second Delay is not queued again and adds to no
                // counter.
                ImportRow(delayedRow.Key, delayedRow.Value, this.target.ImportDelayedRow);
            }
        }

        /// <summary>
        /// Any result but Insert, Update or Delay, Unknown included, counts as skipped. An
        /// exception counts as an error and is logged but not rethrown, so the import goes on and
        /// Unknown is returned. ImportRowCompleted fires for every attempt, delayed retries
        /// included.
        /// </summary>
        private ImportRowAction ImportRow(int rowNumber, object[] row, Func<object[], ImportRowAction> import)
        {
            ImportRowAction action = ImportRowAction.Unknown;
            try
            {
                action = import(row);
                if (action == ImportRowAction.Insert)
                {
                    this.InsertCount++;
                }
                else if (action == ImportRowAction.Update)
                {
                    this.UpdateCount++;
                }
                else if (action != ImportRowAction.Delay)
                {
                    this.SkipCount++;
                }
            }
            catch (Exception ex)
            {
                this.ErrorCount++;
                this.Logger?.LogMessage(String.Format("Row {0} ({1}): {2}", rowNumber, String.Join(", ", row), ex.Message));
            }
            this.ImportRowCompleted?.Invoke(this, new ImportEventArgs());
            return action;
        }

        private void Notify(EventHandler<ComponentOperationEventArgs> handler, string message)
        {
            handler?.Invoke(this, new ComponentOperationEventArgs(message));
            this.UserMessage?.Invoke(this, new ComponentOperationEventArgs(message));
        }

        /// <summary>
        /// Calls the source or the target; what they throw (but a cancellation) fails the import
        /// </summary>
        private static void CallComponent(Action call)
        {
            try
            {
                call();
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                // Keeps the original message and the exception as InnerException; Run reports this
                // type as Failed and its inner message to the user.
                throw new ComponentException(ex);
            }
        }

        private class ComponentException : Exception
        {
            public ComponentException(Exception inner)
                : base(inner.Message, inner)
            {
            }
        }
    }
}

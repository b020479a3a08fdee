/*
 * Declares the shared contracts for importing and exporting. An import source reports its column
 * names and returns rows as object arrays. An import target validates and loads its schema, has
 * pre- and post-import steps, and answers each row with an ImportRowAction. A target also states
 * whether it needs sorted input and which columns form its primary key. The delegates type the
 * factories and the export event handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DataImportExport
{
  

    public enum ImportRowAction
    {
        Unknown,
        Skip,
        Update,
        Insert,
        Delay
    }

    #region IImportSource
    public interface IImportSource : IDisposable
    {
        string[] GetColumns();
        object[] Read();
    }    

    /// <summary>
    /// Every source the factory returns is IDisposable, so whoever calls the factory must dispose
    /// what it gets.
    /// </summary>
    public delegate IImportSource ImportSourceFactory();

    public delegate void RowExportedEventHandler(DataExporter sender, DataExporterRow row);
    public delegate void FillRowsToExportEventHandler(ExportParameters parameters);
    public delegate void CommitExportedRowEventHandler(ExportParameters parameters, DataRow row);
   
   

    #endregion IImportSource

    #region IImportTarget
    public interface IImportTarget
    {
        IEnumerable<string> ValidateSchema();
        void LoadSchema();
        void PreImport();
        /// <summary>
        /// The returned ImportRowAction tells the caller whether the row was skipped, updated,
        /// inserted or delayed; Unknown is the enum's zero value.
        /// </summary>
        ImportRowAction ImportRow(object[] row);
        ImportRowAction ImportDelayedRow(object[] row);
        void PostImport();
        bool RequiresSourceToBeSorted { get; }
        string[] GetPKColumns();
    }

   

    #endregion IImportTarget

    #region Import Importer
    public delegate ImportSourceAdapter ImportReaderAdapterFactory();

  
    #endregion Import Importer

    #region Import
    public enum DataImporterActions
    {
        InsertOnly, // ExclusiveInsert
        UpdateOnly, // ExclusiveUpdate
        InsertAndUpdate
    }

   
    #endregion Import

    #region Export
    public enum MediaType
    {
        CSV,
        Access,
        Excel2003,
        Excel2007
    }

   

    #endregion Export
}

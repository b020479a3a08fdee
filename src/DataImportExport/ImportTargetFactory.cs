/*
 * Chooses how imported rows are written: the DAO-based target only when the database is MS Access
 * and the optimization flag is set, and the ADO.NET target in every other case, with the remaining
 * arguments passed through unchanged.
 */
using BLM;
using Common;
using Common.Enums;
using Microsoft.VisualBasic.FileIO;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DataImportExport
{
    public class ImportTargetFactory
    {
        public static IImportTarget Create(DBTypes dbType, string providerName, string connStr, string tableName, SchemaMapping mapping, DataImporterActions actions, bool enableMSAccessOptimization, ILogger logger)
        {
            if (dbType == DBTypes.MSAccess && enableMSAccessOptimization)
            {
                return new ImportTargetDAO(providerName, connStr, tableName, mapping, actions, logger);
            }
            return new ImportTargetADONET(providerName, connStr, tableName, mapping, actions, logger);
        }
    }
}

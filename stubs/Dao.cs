// Stand-in for the DAO interop types (Microsoft.Office.Interop.Access.Dao) that ImportTargetDAO uses beside
// src/BLM/_designer/mdb.cs, declared the same way as embedded interop types: declarations only. The Access
// database engine is a COM server that cannot run here; on Windows these interfaces are answered by it.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Access.Dao
{
    [ComImport]
    [Guid("0000000A-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface _DAO
    {
    }

    [ComImport]
    [Guid("00000021-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface _DBEngine : _DAO
    {
        /// <summary>
        /// Only Name is declared here, while the DAO method also takes optional Options, ReadOnly
        /// and Connect arguments.
        /// </summary>
        Database OpenDatabase(string Name);
    }

    [ComImport]
    [Guid("00000021-0000-0010-8000-00AA006D2EA4")]
    [CoClass(typeof(DBEngineClass))]
    [TypeIdentifier]
    public interface DBEngine : _DBEngine
    {
    }

    [ComImport]
    [Guid("CD7791B9-43FD-42C5-AE42-8DD2811F0419")]
    public class DBEngineClass
    {
    }

    [ComImport]
    [Guid("0000004B-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface TableDefs : IEnumerable
    {
        TableDef this[object Item] { get; }
    }

    [ComImport]
    [Guid("00000049-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface TableDef : _DAO
    {
        Fields Fields { get; }

        Indexes Indexes { get; }
    }

    [ComImport]
    [Guid("0000005B-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Indexes : IEnumerable
    {
    }

    [ComImport]
    [Guid("00000059-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Index : _DAO
    {
        bool Primary { get; }

        dynamic Fields { get; }
    }

    [ComImport]
    [Guid("0000005D-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface IndexFields : IEnumerable
    {
        short Count { get; }
    }

    [ComImport]
    [Guid("00000053-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Fields : IEnumerable
    {
        Field this[object Item] { get; }
    }

    [ComImport]
    [Guid("00000051-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Field : _DAO
    {
        string Name { get; }

        short OrdinalPosition { get; }

        int Attributes { get; }

        object Value { get; set; }
    }

    [ComImport]
    [Guid("00000031-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Recordset : _DAO
    {
        bool EOF { get; }

        Fields Fields { get; }

        void AddNew();

        void Edit();

        void Update();

        void MoveNext();
    }

    /// <summary>
    /// Only dbOpenDynaset is declared here, while the DAO enum also has table, snapshot,
    /// forward-only and dynamic recordset types.
    /// </summary>
    public enum RecordsetTypeEnum
    {
        dbOpenDynaset = 2
    }
}

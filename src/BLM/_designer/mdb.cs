/*
 * Declares a COM interop view of the DAO Database interface, limited to its TableDefs property and
 * OpenRecordset. The ComImport, Guid and TypeIdentifier attributes let the runtime treat this
 * declaration as equivalent to the COM type with that GUID.
 */
namespace Microsoft.Office.Interop.Access.Dao
{
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Reflection.DefaultMemberAttribute("TableDefs")]
    [global::System.Runtime.InteropServices.GuidAttribute("00000071-0000-0010-8000-00AA006D2EA4")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute]
    public interface Database : _DAO
    {
        /// <summary>
        /// Dispatch ID 0 makes TableDefs the default member, in line with the DefaultMember
        /// attribute on the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        TableDefs TableDefs
        {
            // InternalCall means there is no managed body, so the getter is dispatched to the COM
            // object, and the result is marshalled as an interface pointer.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Name is passed as a BSTR. Type, Options and LockEdit are optional VARIANT arguments, so
        /// C# callers may leave them out and Type.Missing is sent in their place.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809383)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Recordset OpenRecordset([global::System.Runtime.InteropServices.InAttribute] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [global::System.Runtime.InteropServices.OptionalAttribute]  [global::System.Runtime.InteropServices.InAttribute] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type, [global::System.Runtime.InteropServices.OptionalAttribute]  [global::System.Runtime.InteropServices.InAttribute] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Options, [global::System.Runtime.InteropServices.OptionalAttribute]  [global::System.Runtime.InteropServices.InAttribute] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object LockEdit);
    }
}

/*
 * Declares COM interop views of the ADOX catalog model: a Catalog exposes Tables, a Table exposes
 * Columns, Keys and its ParentCatalog, and a Column exposes Properties whose items carry a Value.
 * Each interface is matched to its COM counterpart by GUID and by vtable position, so declaration
 * order is binding. The gap methods move the slot count past entries these interfaces leave
 * unnamed. The two enums supply the numeric codes that Append calls and Column.Type pass across.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ADOX
{
    /// <summary>
    /// Deriving from IEnumerable lets foreach run over Tables, Columns, Keys and Properties.
    /// </summary>
    [ComImport]
    [Guid("00000512-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface _Collection : IEnumerable
    {
    }
    /// <summary>
    /// Catalog reuses this GUID and adds nothing, so callers use the name Catalog while the slots
    /// live here.
    /// </summary>
    [ComImport]
    [Guid("00000603-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface _Catalog
    {
        /// <summary>
        /// Tables is declared first so that it binds to the first slot; reordering members here
        /// would call a different COM method.
        /// </summary>
        Tables Tables { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ActiveConnection (get, put, putref), Procedures, Views, Groups and Users.
        /// </summary>
        [SpecialName]
        void _VtblGap1_7();

        /// <summary>
        /// The connection string goes over as a BSTR, and the VARIANT result comes back boxed as
        /// object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        object Create([In] [MarshalAs(UnmanagedType.BStr)] string ConnectString);
    }
    [ComImport]
    [Guid("00000603-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Catalog : _Catalog
    {
    }
    [ComImport]
    [Guid("00000610-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface _Table
    {
        Columns Columns { [return: MarshalAs(UnmanagedType.Interface)] get; }

        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Type and Indexes.
        /// </summary>
        [SpecialName]
        void _VtblGap1_2();

        Keys Keys { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Properties, DateCreated and DateModified.
        /// </summary>
        [SpecialName]
        void _VtblGap2_3();

        /// <summary>
        /// A table can carry a catalog reference through this property before it is appended
        /// anywhere.
        /// </summary>
        Catalog ParentCatalog { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }
    [ComImport]
    [Guid("00000610-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Table : _Table
    {
    }
    [ComImport]
    [Guid("0000061C-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface _Column
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Get and put of Attributes, DefinedSize, NumericScale, Precision, RelatedColumn and
        /// SortOrder.
        /// </summary>
        [SpecialName]
        void _VtblGap1_12();

        /// <summary>
        /// Only three DataTypeEnum members are named, so other ADO type codes read back here as
        /// bare numbers.
        /// </summary>
        DataTypeEnum Type { get; [param: In] set; }

        Properties Properties { [return: MarshalAs(UnmanagedType.Interface)] get; }

        Catalog ParentCatalog { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }
    [ComImport]
    [Guid("0000061C-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Column : _Column
    {
    }
    [ComImport]
    [Guid("00000611-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface Tables : _Collection, IEnumerable
    {
        /// <summary>
        /// Four slots are skipped ahead of Append so the call lands on its own vtable entry.
        /// </summary>
        [SpecialName]
        void _VtblGap1_4();

        [DispId(1610809345)]
        void Append([In] [MarshalAs(UnmanagedType.Struct)] object Item);
    }
    [ComImport]
    [Guid("0000061D-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface Columns : _Collection, IEnumerable
    {
        [SpecialName]
        void _VtblGap1_4();

        /// <summary>
        /// With the defaults, Append("Note") adds an adVarWChar column (code 202) with DefinedSize
        /// 0.
        /// </summary>
        [DispId(1610809345)]
        void Append([In] [MarshalAs(UnmanagedType.Struct)] object Item, [In] DataTypeEnum Type = DataTypeEnum.adVarWChar, [In] int DefinedSize = 0);
    }
    [ComImport]
    [Guid("00000623-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface Keys : _Collection, IEnumerable
    {
        [SpecialName]
        void _VtblGap1_4();

        /// <summary>
        /// Type picks primary, foreign or unique; RelatedTable and RelatedColumn name the
        /// referenced side of a foreign key.
        /// </summary>
        void Append([In] [MarshalAs(UnmanagedType.Struct)] object Item, [In] KeyTypeEnum Type, [In] [MarshalAs(UnmanagedType.Struct)] object Column, [In] [MarshalAs(UnmanagedType.BStr)] string RelatedTable = "", [In] [MarshalAs(UnmanagedType.BStr)] string RelatedColumn = "");
    }
    [ComImport]
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    public interface Properties : _Collection, IEnumerable
    {
        [SpecialName]
        void _VtblGap1_3();

        /// <summary>
        /// Item is marshalled as a VARIANT, so the indexer accepts either a property name or a
        /// position.
        /// </summary>
        Property this[[In] [MarshalAs(UnmanagedType.Struct)] object Item] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    [ComImport]
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [DefaultMember("Value")]
    public interface Property
    {
        /// <summary>
        /// Value is the default member at dispatch id 0, which lets late-bound callers read a
        /// property without naming Value.
        /// </summary>
        object Value { [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }
    /// <summary>
    /// Only adKeyPrimary is set explicitly; adKeyForeign follows as 2 and adKeyUnique as 3,
    /// matching the COM library's codes.
    /// </summary>
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.KeyTypeEnum")]
    public enum KeyTypeEnum
    {
        adKeyPrimary = 1,
        adKeyForeign,
        adKeyUnique
    }
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.DataTypeEnum")]
    public enum DataTypeEnum
    {
        /// <summary>
        /// These values are fixed by the type library named above and are sparse, so renumbering
        /// them would send wrong types to ADOX.
        /// </summary>
        adInteger = 3,
        adDate = 7,
        adVarWChar = 202
    }
}

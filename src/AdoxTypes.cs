using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIButtonDemo
{
    [ComImport]
    [Guid("00000611-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface Tables : _Collection, IEnumerable
    {
        /// <summary>
        /// Placeholder for the vtable slots before Append, so Append lands on the slot the COM
        /// object expects; removing or reordering it breaks the call.
        /// </summary>
        [SpecialName]
        void _VtblGap1_4();

        /// <summary>
        /// Must stay directly after the gap entry, since the slot position, not the name, selects
        /// the method.
        /// </summary>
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
        /// The type defaults to adVarWChar and the size to 0 when the caller passes neither.
        /// </summary>
        [DispId(1610809345)]
        void Append([In] [MarshalAs(UnmanagedType.Struct)] object Item, [In] DataTypeEnum Type = DataTypeEnum.adVarWChar, [In] int DefinedSize = 0);
    }
    [ComImport]
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [DefaultMember("Value")]
    public interface Property
    {
        object Value { [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.KeyTypeEnum")]
    public enum KeyTypeEnum
    {
        /// <summary>
        /// Values must match the COM enum, because they are passed to the catalog as plain numbers.
        /// </summary>
        adKeyPrimary = 1,
        adKeyForeign,
        adKeyUnique
    }
}

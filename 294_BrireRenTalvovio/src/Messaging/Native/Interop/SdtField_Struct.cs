/*
 * Managed mirror of a native SDT field: SDTField_Struct pairs an SDTFieldType tag and a length
 * with a value union whose members all start at offset 0.
 */
namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using BrireRen.Talvovio.Messaging.SDT;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 43.1.1.32 talvoVio_field
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SDTField_Struct
    {
        public SDTFieldType type;
        public uint length;
        public SDTField_Union_Value value;
    }

    /// <summary>
    /// 43.1.1.33 talvoVio_fieldValue
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct SDTField_Union_Value
    {
        /// <summary>
        /// Every member overlaps the others, so only the one matching the type tag holds meaningful
        /// data, and writing one changes what the others read; for example _int32 = -1 reads back
        /// through _uint32 as 4294967295.
        /// </summary>
        [FieldOffset(0)]
        public byte _boolean;
        [FieldOffset(0)]
        public byte _uint8;
        [FieldOffset(0)]
        public sbyte _int8;
        [FieldOffset(0)]
        public ushort _uint16;
        [FieldOffset(0)]
        public Int16 _int16;
        [FieldOffset(0)]
        public uint _uint32;
        [FieldOffset(0)]
        public Int32 _int32;
        [FieldOffset(0)]
        public UInt64 _uint64;
        [FieldOffset(0)]
        public Int64 _int64;
        /// <summary>
        /// _wchar is a 16-bit ushort rather than a .NET char.
        /// </summary>
        [FieldOffset(0)]
        public ushort _wchar;
        [FieldOffset(0)]
        public float _float32;
        [FieldOffset(0)]
        public double _float64;
        [FieldOffset(0)]
        public IntPtr _string;
        [FieldOffset(0)]
        public IntPtr _bytearray;
        [FieldOffset(0)]
        public IntPtr _map;
        [FieldOffset(0)]
        public IntPtr _stream;
        [FieldOffset(0)]
        public DestinationStruct _dest;
        [FieldOffset(0)]
        public IntPtr _smf;
     }
}

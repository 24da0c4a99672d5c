namespace BrireRen.Talvovio.Messaging.SDT
{
    /// <summary>
    /// Defines data types for SDT fields.
    /// </summary>
    /// 43.48.4.1.1 talvoVio_fieldType
    public enum SDTFieldType : int
    {
        /// <summary>
        /// Values are explicit because they must match the native field type codes; do not renumber
        /// them.
        /// </summary>
        BOOL = 0,//!< Specifies that it is a bool value.
        UINT8 = 1,//!< Specifies that it is a uint8 value.
        INT8 = 2,//!< Specifies that it is a int8 value.
        UINT16 = 3,//!< Specifies that it is a uint16 value.
        INT16 = 4,//!< Specifies that it is a int16 value.
        UINT32 = 5,//!< Specifies that it is a uint32 value.
        INT32 = 6,//!< Specifies that it is a int32 value.
        UINT64 = 7,//!< Specifies that it is a uint64 value.
        INT64 = 8,//!< Specifies that it is a int64 value.
        WCHAR = 9,//!< Specifies that it is a wchar value.
        STRING = 10,//!< Specifies that it is a string value.
        BYTEARRAY = 11,//!< Specifies that it is a byte array value.
        FLOAT = 12,//!< Specifies that it is a float value.
        DOUBLE = 13,//!< Specifies that it is a double value.
        /// <summary>
        /// MAP and STREAM fields hold nested containers.
        /// </summary>
        MAP = 14,//!< Specifies that it is a Map container value.
        STREAM = 15,//!< Specifies that it is a Stream container value.
        NULL = 16,//!< Specifies that it is a null value.
        DESTINATION = 17,//!< Specifies that it is a destination value.
        SMF_MESSAGE = 18,//!< Specifies that it is an SMF message.
        /// <summary>
        /// UNKNOWN is -1, outside the 0 to 18 range of the known types.
        /// </summary>
        UNKNOWN = -1//!< Specifies that it is an unknown value.
    };

}

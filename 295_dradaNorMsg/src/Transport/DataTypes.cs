namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// The type codes a struct's fields are set with: the basic ones are MessageType's field codes,
	/// a sequence and a struct are TransportMessage's 129 and 130.
	/// </summary>
	internal class DataTypes
	{
		public const short NULL = MessageType.FT_NULL;
		public const short BYTE = MessageType.FT_BYTE;
		public const short SHORT = MessageType.FT_SHORT;
		public const short INT = MessageType.FT_INT;
		public const short LONG = MessageType.FT_LONG;
		public const short FLOAT = MessageType.FT_FLOAT;
		public const short DOUBLE = MessageType.FT_DOUBLE;
		public const short BOOLEAN = MessageType.FT_BOOLEAN;
		public const short CHAR = MessageType.FT_CHAR;
		public const short STRING_CHAR = MessageType.FT_BYTE8;
		public const short STRING_UNICODE = MessageType.FT_BYTE16;
		// Text set by setStringField: stored in the 16-bit form.
		public const short RAWDATA8 = 67;
		public const short REF = 68;
		public const short UNKNOWN = 127;
		public const short SEQUENCE = TransportType.TYPE_SEQUENCE;
		public const short STRUCT = 130;
		public const short VIRTUAL_STRUCT = 131;
	}
}

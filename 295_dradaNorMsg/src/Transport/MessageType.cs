namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// The field type codes of a message's fields. The element codes of TransportSequenceField's
	/// ELEMENT_SIZES (byte 1, short 2, int 4, long 8, float 20, double 24, boolean 33, date-time 40,
	/// 8-bit char 49, char 50) and TransportMessage's string 66 are the codes of the basic fields.
	/// </summary>
	internal class MessageType
	{
		public const short FT_NULL = 0;
		public const short FT_BYTE = 1;
		public const short FT_SHORT = 2;
		public const short FT_INT = 4;
		public const short FT_LONG = 8;
		public const short FT_FLOAT = 20;
		public const short FT_DOUBLE = 24;
		public const short FT_BOOLEAN = 33;
		public const short FT_DATETIME = 40;
		public const short FT_CHAR = 50;
		public const short FT_BYTE8 = 65;
		public const short FT_BYTE16 = 66;
		public const short FT_RECORD = 128;
	}
}

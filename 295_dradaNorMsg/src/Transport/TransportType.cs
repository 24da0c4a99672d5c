namespace dradaNor.Msg.Transport
{
	/// <summary>A sequence field's type code and the codes of its elements.</summary>
	internal class TransportType
	{
		public const short TYPE_BYTE = MessageType.FT_BYTE;
		public const short TYPE_CHAR = MessageType.FT_CHAR;
		public const short TYPE_SEQUENCE = 129;
	}
}

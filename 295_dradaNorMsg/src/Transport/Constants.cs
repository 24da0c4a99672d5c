/*
 * Names the byte size of an int for the transport's layout: four.
 */
namespace dradaNor.Msg.Transport
{
	internal class Constants
	{
		public const int SIZE_OF_INT = 4;
	}
}

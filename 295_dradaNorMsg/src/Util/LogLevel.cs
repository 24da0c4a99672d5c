/*
 * Log verbosity levels, ordered from None (0) up to Debug (4).
 */
namespace dradaNor.Msg.Util
{
	internal enum LogLevel
	{
		None = 0,
		Error   = 1,
		Warning = 2,
		Info    = 3,
		Debug   = 4
	}
}

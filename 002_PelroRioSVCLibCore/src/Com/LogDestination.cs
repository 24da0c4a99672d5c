/*
 * Flag values for log targets; DISKFILE|EVENTLOG gives 0x03.
 */
namespace PelroRio.SVCLib.Core.Com
{
    [global::System.Flags()]
    public enum LogDestination
    {

        DISKFILE = 0x01,
        EVENTLOG = 0x02
    }
}

/*
 * Reads one string by section and key, with a caller-supplied Default.
 */
namespace PelroRio.SVCLib.Core.Util
{
    interface IRWINIFile
    {
        string GetString(string Section, string Key, string Default);
    }
}

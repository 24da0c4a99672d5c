/*
 * Holds internal string constants for the interface: status tokens for file export outcomes and
 * the names of two file columns.
 */
namespace PelroRio.Services.Interface.Common
{
    internal class Constants
    {
        //File Export
        internal const string CONST_FILEGENERATED = "FILEGENERATED";
        internal const string CONST_FILEEXPORT = "FILEEXPORT";
        internal const string CONST_FILEEXPORTFAILED = "FILEEXPORTFAILED";

        //File column names
        internal const string CONST_TRI_STATE = "TRI-STATE";
        internal const string CONST_DELETE = "DELETE";
    }
}

/*
 * Holds four process-wide static strings, a file name and an offset each for deadlocks and slow
 * queries; they start out null.
 */
using System.Security.Cryptography;


using System.Data.SqlClient;

using PelroRio.Services.MDI_EmailAlerts.DataContract;


namespace PelroRio.Services.MDI_EmailAlerts.DB_Provider

{
    public static class Global_Variables
    {
        public static string fileNameDeadlock;
        public static string offsetDeadlock;
        public static string fileNameSlowQueries;
        public static string offsetSlowQueries;

    }
}

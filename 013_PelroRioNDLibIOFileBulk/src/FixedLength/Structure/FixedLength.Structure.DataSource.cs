/*
 * Holds a database source kind, a database name and an operation source name; it has no logic.
 */
namespace PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure
{
    public class DataSource
    {
        public DbSource dbSourceType { get; set; }
        public string dbName { get; set; }
        public string dbOperationSourceName {get; set;}
    }

}

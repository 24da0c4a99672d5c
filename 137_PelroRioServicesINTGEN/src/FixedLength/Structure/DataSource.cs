/*
 * Plain holder of database source settings for a section; the FixedLengthFile reading methods do
 * not read any of these values.
 */
namespace PelroRio.Services.INTGEN.FixedLength.Structure
{
	public class DataSource
	{
        public DbSource dbSourceType { get; set; }

        public string dbName { get; set; }

        public string dbOperationSourceName { get; set; }

        public string udtName { get; set; }

        public string TableName { get; set; }

		public string SnapshotTableName { get; set; }
	}

}

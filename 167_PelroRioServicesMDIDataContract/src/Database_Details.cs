/*
 * Holds one table and column entry with two integer counts for serialization.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class Database_Details
    {
        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public string ColumnName { get; set; }

        /// <summary>
        /// An int gets 0 when absent from incoming data, so zero doesn't separate missing from
        /// empty.
        /// </summary>
        [DataMember]
        public int ColumnCnt { get; set; }

        [DataMember]
        public int RowCnt { get; set; }
    }
}

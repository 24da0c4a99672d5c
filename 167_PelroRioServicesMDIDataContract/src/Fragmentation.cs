/*
 * Describes one index by database, table, index name and type, with an integer fragmentation
 * value, and travels inside GetData_Fragmentation arrays.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class Fragmentation
    {
        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public string IndexName { get; set; }

        [DataMember]
        public string Index_Type_Desc { get; set; }

        /// <summary>
        /// Declared int, so this member can carry no fractional part.
        /// </summary>
        [DataMember]
        public int Avg_Fragmentation_in_Percentage{ get; set; }


    }
}

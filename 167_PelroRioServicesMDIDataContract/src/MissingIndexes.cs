/*
 * Describes one missing-index entry: usage counts, cost and impact figures, the database, schema
 * and table names, column lists as text and a Create_TSQL string.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class MissingIndexes
    {
        [DataMember]
        public int User_Seeks { get; set; }

        [DataMember]
        public int User_Scans { get; set; }

        [DataMember]
        public double Avg_User_Impact { get; set; }

        [DataMember]
        public double Avg_Total_User_cost { get; set; }

        [DataMember]
        public string Database_Name { get; set; }

        [DataMember]
        public string Schema_Name { get; set; }

        [DataMember]
        public string Table_Name { get; set; }

         /// <summary>
         /// Held as plain text, and this contract neither builds nor validates the statement.
         /// </summary>
         [DataMember]
        public string Create_TSQL { get; set; }

        /// <summary>
        /// Column lists are single strings, not arrays, so any separators come from whatever code
        /// fills them.
        /// </summary>
        [DataMember]
        public string Equality_Columns{ get; set; }

        [DataMember]
        public string Inequality_Columns { get; set; }

        [DataMember]
        public string Included_Columns { get; set; }

        [DataMember]
        public int Unique_Compiles { get; set; }

        [DataMember]
        public string Last_User_Seek { get; set; }

        [DataMember]
        public double Calculated_Impact_Value { get; set; }




    }
}

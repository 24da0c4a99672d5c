/*
 * Describes one custom tab through captions, Tab_Sequence, a clone field, the DB_Name, Stored_Proc
 * and Primary_Key it names, Inter_Outward and Max_Row_Count, as ten strings serialized in Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{    
    [DataContract]
    public class ucp_Get_CustomArray_Fields
    {
        [DataMember(Order = 1)]
        public string Tab_Name{get; set; }

        [DataMember(Order = 2)]
        public string Main_Caption_Name { get; set; }

        /// <summary>
        /// Tab_Sequence and Max_Row_Count are strings, so as text "10" sorts before "9"; parse them
        /// before comparing as numbers.
        /// </summary>
        [DataMember(Order = 3)]
        public string Tab_Sequence { get; set; }

        [DataMember(Order = 4)]
        public string UCP_Clone_XML_Field { get; set; }

        [DataMember(Order = 5)]
        public string DB_Name { get; set; }

        [DataMember(Order = 6)]
        public string Stored_Proc { get; set; }

        [DataMember(Order = 7)]
        public string Primary_Key { get; set; }

        [DataMember(Order = 8)]
        public string Inter_Outward { get; set; }

        [DataMember(Order = 9)]
        public string Max_Row_Count { get; set; }

        [DataMember(Order = 10)]
        public string Active_YN { get; set; }
    }
}

/*
 * Holds a saved filter's values as a WCF data contract in which every member is a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A saved filter's values (Get_Filters_MPG), as DB_Get_Filters_Value selects them.
    /// </summary>
    [DataContract]
    public class GetFiltersValue
    {
        [DataMember]
        public string GF_Entity_ID { get; set; }

        [DataMember]
        public string GF_Login_ID { get; set; }

        [DataMember]
        public string GF_BlotterCode { get; set; }

        /// <summary>
        /// The range bounds are strings, so any date parsing is left to the receiver.
        /// </summary>
        [DataMember]
        public string GF_From { get; set; }

        [DataMember]
        public string GF_To { get; set; }

        [DataMember]
        public string GF_DealFacing { get; set; }

        [DataMember]
        public string GF_WhereClause { get; set; }

        /// <summary>
        /// The page size is text rather than an int, so the receiver must convert it.
        /// </summary>
        [DataMember]
        public string GF_RowsPerPage { get; set; }

        [DataMember]
        public string GF_Filter_Name { get; set; }

        [DataMember]
        public string GF_JsonStr { get; set; }
    }
}

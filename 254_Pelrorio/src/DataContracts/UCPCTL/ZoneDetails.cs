/*
 * Contract of eight required members describing one zone. ULZM_ID is an int, and the layout
 * mapping ID, template ID, zone code and title, start and end indexes and expanded state are all
 * strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ZoneDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int ULZM_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string ULZM_Layout_Mapping_ID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string ULZM_Template_Id { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string ULZM_Zone_Code { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string ULZM_Zone_Title { get; set; }
        /// <summary>
        /// ULZM_Start_Index and ULZM_End_Index are strings, so they must be parsed before any
        /// numeric use, and nothing here checks that start does not exceed end.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string ULZM_Start_Index { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string ULZM_End_Index { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string ULZM_ExpandedState { get; set; }
    }
}

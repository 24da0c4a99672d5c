/*
 * Holds one country's reference data for serialization: numeric id, code, names, currency,
 * capital, region, block, type, short and long term ratings, an active flag and three Misc text
 * slots.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.Country_Setup
{
    [DataContract]
    public class PelroRio_Country_Details
    {
        /// <summary>
        /// Country_ID is a long and every other member is a string, so ratings and the active flag
        /// are free text with no range checked here.
        /// </summary>
        [DataMember]
        public long Country_ID { get; set; }
        [DataMember]
        public String Country_Code { get; set; }
        [DataMember]
        public String Country_Name { get; set; }
        [DataMember]
        public String Country_FullName { get; set; }
        [DataMember]
        public String Country_Currency { get; set; }
        [DataMember]
        public String Country_Capital { get; set; }
        [DataMember]
        public String Country_Region { get; set; }
        [DataMember]
        public String Country_Block { get; set; }
        [DataMember]
        public String Country_Type { get; set; }
        [DataMember]
        public String Rating_Short_Term { get; set; }
        [DataMember]
        public String Rating_Long_Term { get; set; }
        [DataMember]
        public String Active_YN_Flag { get; set; }
        [DataMember]
        public String Misc1 { get; set; }
        [DataMember]
        public String Misc2 { get; set; }
        [DataMember]
        public String Misc3 { get; set; }
    }
}

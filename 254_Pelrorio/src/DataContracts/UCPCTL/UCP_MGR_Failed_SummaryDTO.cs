/*
 * Records one failed item under a header id: five generic key strings, an active flag, creation
 * time and user, and five spare strings, with explicit names in Order 1 to 15.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCP_MGR_Failed_SummaryDTO
    {
        #region UCP_MGR_Failed_SummaryDTO
        [DataMember(Order = 1, Name = "UMFC_ID")]
        public long UMFC_ID { get; set; }

        /// <summary>
        /// As a long, an unset value is 0 rather than null; nothing here checks that a matching
        /// header exists.
        /// </summary>
        [DataMember(Order = 2, Name = "UMFC_Header_ID")]
        public long UMFC_Header_ID { get; set; }

        /// <summary>
        /// The keys carry no fixed meaning in this class; all five are optional strings and may
        /// stay null.
        /// </summary>
        [DataMember(Order = 3, Name = "UMFC_Key1")]
        public string UMFC_Key1 { get; set; }

        [DataMember(Order = 4, Name = "UMFC_Key2")]
        public string UMFC_Key2 { get; set; }

        [DataMember(Order = 5, Name = "UMFC_Key3")]
        public string UMFC_Key3 { get; set; }

        [DataMember(Order = 6, Name = "UMFC_Key4")]
        public string UMFC_Key4 { get; set; }

        [DataMember(Order = 7, Name = "UMFC_Key5")]
        public string UMFC_Key5 { get; set; }

        /// <summary>
        /// DataContractSerializer writes this as a number: 'N' goes out as 78, and the unset '\0'
        /// as 0.
        /// </summary>
        [DataMember(Order = 8, Name = "UMFC_Active_YN")]
        public char UMFC_Active_YN { get; set; }

        [DataMember(Order = 9, Name = "UMFC_Created_At")]
        public DateTime UMFC_Created_At { get; set; }

        [DataMember(Order = 10, Name = "UMFC_Created_by")]
        public string UMFC_Created_by { get; set; }

        [DataMember(Order = 11, Name = "UMFC_Misc1")]
        public string UMFC_Misc1 { get; set; }

        [DataMember(Order = 12, Name = "UMFC_Misc2")]
        public string UMFC_Misc2 { get; set; }

        [DataMember(Order = 13, Name = "UMFC_Misc3")]
        public string UMFC_Misc3 { get; set; }

        [DataMember(Order = 14, Name = "UMFC_Misc4")]
        public string UMFC_Misc4 { get; set; }

        [DataMember(Order = 15, Name = "UMFC_Misc5")]
        public string UMFC_Misc5 { get; set; }

        #endregion
    }
}

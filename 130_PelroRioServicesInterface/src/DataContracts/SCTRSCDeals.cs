/*
 * Public data contract mirroring one row of an inbound deals table: deal and reference numbers,
 * retry count and flags, and who requested or imported the row and when.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    #region SCTRSC Inbound Table Deals Class

    [DataContract]
    public class SCTRSCDeals
    {
        #region Properties as per the column present in SCT RSC Deals Inbound Table

        [DataMember(Order = 0)]
        public string STP_DEAL_NO { get; set; }

        [DataMember(Order = 1)]
        public string OPOD_Ref_No { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset timestamp reads as DateTime.MinValue, not null;
        /// the same holds for the other timestamps.
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime OPOD_Imported_At { get; set; }

        [DataMember(Order = 3)]
        public string SCTRSC_Ref_No { get; set; }

        /// <summary>
        /// An unset retry count reads as 0.
        /// </summary>
        [DataMember(Order = 4)]
        public int SCTRSC_Retry { get; set; }

        /// <summary>
        /// Flags are strings, not booleans, so whatever text the source holds passes through
        /// unchanged.
        /// </summary>
        [DataMember(Order = 5)]
        public string SCTRSC_Retry_Exceeded { get; set; }

        [DataMember(Order = 6)]
        public string SCTRSC_Manual_Retry { get; set; }

        [DataMember(Order = 7)]
        public DateTime SCTRSC_Reuqested_At { get; set; }

        [DataMember(Order = 8)]
        public string SCTRSC_Reuqested_By { get; set; }

        [DataMember(Order = 9)]
        public DateTime SCTRSC_Imported_At { get; set; }

        [DataMember(Order = 8)]
        public string SCTRSC_Imported_By { get; set; }

        #endregion Properties as per the column present in SCT RSC Deals Inbound Table
    }

    #endregion SCTRSC Inbound Table Deals Class
}

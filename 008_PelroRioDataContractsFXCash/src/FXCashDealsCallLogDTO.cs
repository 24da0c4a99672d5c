/*
 * Records one call log entry: an optional deal link, whether contact was made and whether
 * verification passed, call date and time, telephone number and staff extension, and the created
 * and updated stamps.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/19/JUL/2018/FXCashDealsCallLogDTO")]
    public class FXCashDealsCallLogDTO
    {
        [DataMember(Order = 1)]
        public long CallLogId { get; set; }
        /// <summary>
        /// Deal_No and both flags are nullable, so an entry can exist without a deal, and a null
        /// flag stays distinct from false.
        /// </summary>
        [DataMember(Order = 2)]
        public long? Deal_No { get; set; }
        [DataMember(Order = 3)]
        public bool? AbleToContact { get; set; }
        [DataMember(Order = 4)]
        public bool? Verification { get; set; }
        [DataMember(Order = 5)]
        public DateTime? CallDate { get; set; }
        /// <summary>
        /// The call's date and time are held separately as DateTime? and TimeSpan?, so they must be
        /// combined to get a full timestamp.
        /// </summary>
        [DataMember(Order = 6)]
        public TimeSpan? CallTime { get; set; }
        [DataMember(Order = 7)]
        public string TelNumber { get; set; }
        [DataMember(Order = 8)]
        public string StaffExtension { get; set; }
        [DataMember(Order = 9)]
        public DateTime? CreatedAt { get; set; }
        [DataMember(Order = 10)]
        public string CreatedBy { get; set; }
        [DataMember(Order = 11)]
        public DateTime? UpdatedAt { get; set; }
        [DataMember(Order = 12)]
        public string UpdatedBy { get; set; }
    }
}

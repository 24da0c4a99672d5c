/*
 * Holds one quote validity setting for an entity, deal type and channel: the RFQ time and the spot
 * rate and swap points validity times as ints, plus entity name and audit stamps.
 */
namespace PelroRio.DataContracts.QuoteValidityTimer
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class QuoteValidityTimerData
    {
        [DataMember]
        public Int64 QuoteValidityID { get; set; }
        [DataMember]
        public Int64 EntityID { get; set; }
        [DataMember]
        public string DealType { get; set; }
        /// <summary>
        /// The three times are plain ints, and this type records no unit for them.
        /// </summary>
        [DataMember]
        public int RFQ_Time { get; set; }
        [DataMember]
        public int SpotRate_ValidityTime { get; set; }
        [DataMember]
        public int SwapPoints_ValidityTime { get; set; }
        [DataMember]
        public string Channel { get; set; }
        [DataMember]
        public String CreatedBy { get; set; }
        /// <summary>
        /// CreatedAt and UpdatedAt are non-nullable, so absent values become DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreatedAt { get; set; }
        [DataMember]
        public String UpdatedBy { get; set; }
        [DataMember]
        public DateTime UpdatedAt { get; set; }
        [DataMember]
        public string EntityName { get; set; }
    }
}

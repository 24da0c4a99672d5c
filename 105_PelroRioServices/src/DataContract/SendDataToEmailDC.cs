/*
 * Defines the WCF data contract that clients pass as an array to the pool insert, update and
 * open/close operations of IELNPoolOrderFilling. It bundles pool terms such as strike, tenor,
 * knock-in and knock-out levels and coupon with addressing fields such as TO_GroupMailID,
 * CC_MailID and the subject lines, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class SendDataToEmailDC
    {
        [DataMember]
        public string EOP_Entity_ID { get; set; }

        [DataMember]
        public string EOP_Created_By { get; set; }

        [DataMember]
        public string PoolName { get; set; }

        [DataMember]
        public string Underlying { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string Strike { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string KOLevel { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        /// <summary>
        /// Issure, leverage, PoolExpairyDate and frequency keep their spelling and casing in the
        /// serialized names, so correcting them would change the contract seen by clients.
        /// </summary>
        [DataMember]
        public string Issure { get; set; }

        [DataMember]
        public string Guarantee { get; set; }

        [DataMember]
        public string leverage { get; set; }

        [DataMember]
        public string PoolActivationDate { get; set; }

        [DataMember]
        public string PoolExpairyDate { get; set; }

        [DataMember]
        public string IncrementSize { get; set; }

        [DataMember]
        public string OrderSize { get; set; }

        [DataMember]
        public string PoolMin { get; set; }

        [DataMember]
        public string PoolMax { get; set; }

        [DataMember]
        public string OrderType { get; set; }

        /// <summary>
        /// Recipients and subjects travel on each element of the array, so elements may carry
        /// different addressing; nothing in this class holds one set for the whole call.
        /// </summary>
        [DataMember]
        public string TO_GroupMailID { get; set; }

        [DataMember]
        public string StrNotifySubject { get; set; }

        [DataMember]
        public string aboutToExpireSubject { get; set; }

        [DataMember]
        public string CC_MailID { get; set; }

        [DataMember]
        public string BookingBranch { get; set; }

        [DataMember]
        public string IBPrice { get; set; }

        [DataMember]
        public string ClientPrice { get; set; }

        [DataMember]
        public string ClientYield { get; set; }

        [DataMember]
        public string NoteCcy { get; set; }

        [DataMember]
        public string KOType { get; set; }

        [DataMember]
        public string KIType { get; set; }

        [DataMember]
        public string PoolID { get; set; }

        [DataMember]
        public string frequency { get; set; }

        [DataMember]
        public string aboutToExpireTime { get; set; }

        [DataMember]
        public string KILevel { get; set; }

        [DataMember]
        public string Coupon { get; set; }

    }
}

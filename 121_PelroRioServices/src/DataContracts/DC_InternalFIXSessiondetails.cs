/*
 * Carries one internal session record for a buy-side and sell-side pairing as a data contract:
 * codes, entity and provider ids, sender, target and routing ids, status, settings and an active
 * flag. Every member is a string, so timestamps and flags travel as text that readers must parse.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
    [DataContract]
    public class DC_InternalFIXSessiondetails
    {
        /// <summary>
        /// No member sets Name or Order, so each property name is its serialized element name, and
        /// renaming one changes the wire format.
        /// </summary>
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string BuySideCode { get; set; }

        [DataMember]
        public string BuySideEntityID { get; set; }

        [DataMember]
        public string SellSideCode { get; set; }

        [DataMember]
        public string PPID { get; set; }

        [DataMember]
        public string AssetClass { get; set; }

        [DataMember]
        public string SenderComPID { get; set; }

        [DataMember]
        public string TargetComPID { get; set; }

        [DataMember]
        public string SessionID { get; set; }

        [DataMember]
        public string SessionStatus { get; set; }

        [DataMember]
        public string SessionUpdatedAt { get; set; }

        [DataMember]
        public string OnBehalfOfCompID { get; set; }

        [DataMember]
        public string DeliverTOCompID { get; set; }

        [DataMember]
        public string PriceOrder { get; set; }

        [DataMember]
        public string PayOffCode { get; set; }

        [DataMember]
        public string FIXIntegrationMode { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }



    }
}

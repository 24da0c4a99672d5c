/*
 * Describes one standing settlement instruction line. It holds product, direction, default marker,
 * account type and number, currency, SWIFT code, validity dates and instruction text, all as
 * strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class SSIDetails
    {
        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string SIDefault { get; set; }

        [DataMember]
        public string AccountType { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string SICurrency { get; set; }

        [DataMember]
        public string SwiftCode { get; set; }

        /// <summary>
        /// StartDate and EndDate are plain strings. This type does no date parsing and no check
        /// that the start falls before the end.
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string EndDate { get; set; }

        /// <summary>
        /// The property name is the serialized name, so keep it exactly as spelled to stay
        /// compatible with existing payloads.
        /// </summary>
        [DataMember]
        public string SettlementInstrunction { get; set; }
    }
}

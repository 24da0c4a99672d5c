using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// To pass Asset Class Details to FIXRFQ Services to Process the RFQ that been raised 
    /// </summary>
    [DataContract]
    public class RFQRequestDetails
    {
        /// <summary>
        /// Every member is a plain string, so callers must send IDs already formatted; nothing here
        /// checks that they parse.
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        /// <summary>
        /// May be null or empty after deserialization, since the member is not marked IsRequired;
        /// callers should check before iterating.
        /// </summary>
        [DataMember]
        public List<PriceProviderDetails> PriceProviderDetails { get; set; }

        [DataMember]
        public string TemplateID { get; set; }

        [DataMember]
        public string NoteMasterID { get; set; }

        [DataMember]
        public string Payoff { get; set; }

        [DataMember]
        public string AssetClass { get; set; }

        /// <summary>
        /// The RFQ body travels as one opaque string; its layout is agreed between caller and
        /// service, not enforced here.
        /// </summary>
        [DataMember]
        public string RFQDetails { get; set; }

        [DataMember]
        public string UserID { get; set; }
    }

    /// <summary>
    /// Provider details which have been selected in the Template to process the quote
    /// </summary>
    [DataContract]
    public class PriceProviderDetails
    {
        [DataMember]
        public string PPID { get; set; }

        [DataMember]
        public string PPCode { get; set; }

        [DataMember]
        public string RFQID { get; set; }

        /// <summary>
        /// Per-provider payload kept as text; the name suggests XML, but nothing here validates it.
        /// </summary>
        [DataMember]
        public string PPXML { get; set; }

        [DataMember]
        public string SubtemplateCode { get; set; }
    }

    /// <summary>
    /// To pass Order Details to FIXRFQ Services to Process the order that been raised 
    /// </summary>
    [DataContract]
    public class OrderRequestDetails
    {
        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string PPID { get; set; }

        [DataMember]
        public string PPCode { get; set; }

        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string TemplateID { get; set; }

        [DataMember]
        public string NoteMasterID { get; set; }

        [DataMember]
        public string Payoff { get; set; }

        [DataMember]
        public string AssetClass { get; set; }

        /// <summary>
        /// Like RFQDetails, the order body is opaque text whose shape the receiving service
        /// defines.
        /// </summary>
        [DataMember]
        public string OrderDetails { get; set; }

        [DataMember]
        public string UserID { get; set; }

        /// <summary>
        /// Spelled SubTemplateCode here but SubtemplateCode on PriceProviderDetails; the data
        /// member names differ, so the two do not map onto each other by name.
        /// </summary>
        [DataMember]
        public string SubTemplateCode { get; set; }
    }
}

/*
 * Describes one audit row for an off-market control rule as 19 string members in fixed Order 1 to
 * 19. The rule's own fields, ID through Warning_Message, come first, followed by Audit_IP,
 * IUD_Type and the creation and audit-action by/at members.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCAudit_Trail_ExceptionRuleOffMktControl
    {

        /// <summary>
        /// Audit_ID and ID are separate members serialized first and second. Timestamps such as
        /// created_at and Audit_Action_At are plain strings, so their format is whatever the
        /// producer wrote and is not checked on deserialization.
        /// </summary>
        [DataMember(Order = 1)]
        public string Audit_ID{ get; set; }
        [DataMember(Order = 2)]
        public string ID{ get; set; }
        [DataMember(Order = 3)]
        public string Pricing_component{ get; set; }
        [DataMember(Order = 4)]
        public string Customer_Cover{ get; set; }
        [DataMember(Order = 5)]
        public string Currency_pair{ get; set; }
        [DataMember(Order = 6)]
        public string Off_market_basis{ get; set; }
        [DataMember(Order = 7)]
        public string Priority{ get; set; }
        [DataMember(Order = 8)]
        public string Off_market_boundary{ get; set; }
        [DataMember(Order = 9)]
        public string Unit{ get; set; }
        [DataMember(Order = 10)]
        public string Control_level{ get; set; }
        [DataMember(Order = 11)]
        public string Active{ get; set; }
        [DataMember(Order = 12)]
        public string Remarks{ get; set; }
        [DataMember(Order = 13)]
        public string Warning_Message{ get; set; }
        [DataMember(Order = 14)]
        public string  Audit_IP{ get; set; }
        [DataMember(Order = 15)]
        public string IUD_Type{ get; set; }
        [DataMember(Order = 16)]
        public string Created_by{ get; set; }
        [DataMember(Order = 17)]
        public string created_at{ get; set; }
        [DataMember(Order = 18)]
        public string  Audit_Action_By{ get; set; }
        [DataMember(Order = 19)]
        public string  Audit_Action_At{ get; set; }


    }
}

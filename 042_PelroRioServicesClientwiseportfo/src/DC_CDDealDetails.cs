/*
 * Carries one CD deal as flat text fields for data-contract serialization: the product terms, the
 * customer and account it is booked against, amounts, contact details, audit stamps and order
 * metadata. Every value, numeric or date, travels as a string, so nothing here parses or
 * range-checks it and callers must convert and validate.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_CDDealDetails
    {
        /// <summary>
        /// The first eleven members, ProductCode through RedemptionDate, match DC_CDProdDetails
        /// name for name, so product terms can be copied across by name.
        /// </summary>
        [DataMember]
        public string ProductCode { get; set; }
        [DataMember]
        public string CDType { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string RiskRating { get; set; }
        [DataMember]
        public string Nominal { get; set; }
        [DataMember]
        public string CpnRate { get; set; }
        [DataMember]
        public string CpnFreq { get; set; }
        [DataMember]
        public string StartDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string RedemptionDate { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string Portfolio { get; set; }
        [DataMember]
        public string SettleAmt { get; set; }
        [DataMember]
        public string FreezeAmt { get; set; }
        [DataMember]
        public string OrderType { get; set; }
        [DataMember]
        public string ContactNo { get; set; }
        [DataMember]
        public string ExtensionNo { get; set; }
        [DataMember]
        public string Last_Updated_At { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string MI_No { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string ExitFee { get; set; }
        [DataMember]
        public string OrderPlacementMode { get; set; }
        [DataMember]
        public string UnRegisteredYN { get; set; }
        /// <summary>
        /// With no Order set, members are emitted in ordinal name order, where uppercase sorts
        /// before lowercase, so ordTime is written after Upfront and every other capitalised name.
        /// </summary>
        [DataMember]
        public string ordTime { get; set; }
        [DataMember]
        public string Remarks { get; set; }
    }
}

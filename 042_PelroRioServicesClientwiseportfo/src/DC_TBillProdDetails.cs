/*
 * Holds eleven string product-term members with exactly the names of DC_CDProdDetails, CDType
 * included, so a product record can be mapped between the two types by name; nothing here parses
 * or validates the values.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_TBillProdDetails
    {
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
    }
}

/*
 * Holds the product terms of a CD as eleven string data members whose names match the leading
 * members of DC_CDDealDetails and all of DC_TBillProdDetails, so records can be mapped between
 * these types by name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{	
    [DataContract]
    public class DC_CDProdDetails
    {        
        /// <summary>
        /// Rates, dates and amounts stay as text; no parsing happens here.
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
    }
}

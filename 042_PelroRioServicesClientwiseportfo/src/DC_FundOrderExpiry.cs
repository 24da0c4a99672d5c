/*
 * Carries five string fields for a fund order expiry record through data-contract serialization;
 * amounts and identifiers are text, and members absent from input stay null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundOrderExpiry
    {
        [DataMember]
        public string BS_Direction { get; set; }
        [DataMember]
        public string Freeze_amount { get; set; }
        [DataMember]
        public string NA_Acc_No { get; set; }
        [DataMember]
        public string RO_ID { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
    }
}

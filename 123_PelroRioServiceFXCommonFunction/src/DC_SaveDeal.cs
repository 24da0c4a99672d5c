/*
 * Reports a save: the deal number, the FX deal number, error text and a boolean retVal that is
 * false unless set.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_SaveDeal
    {
        [DataMember]
        public string DealNo { get; set; }
        [DataMember]
        public string FXDealNo { get; set; }
        [DataMember]
        public string ErrorMsg { get; set; }
        [DataMember]
        public bool retVal { get; set; }
    }
}

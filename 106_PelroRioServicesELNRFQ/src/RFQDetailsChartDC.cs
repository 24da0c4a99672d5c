/*
 * Carries a set of string minimum and maximum values plus EP_ and PP_ identifiers through
 * DataContractSerializer. No Order is set, so members are written alphabetically: EP_ER_PP_ID
 * comes first and PP_CODE comes last, whatever the declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract()]
    public class RFQDetailsChartDC
    {        
        [DataMember()]       
        public string MaxStrikePercentage { get; set; }        
        [DataMember()]        
        public string MinStrike { get; set; }        
        [DataMember()]       
        public string MaxUpfront { get; set; }        
        [DataMember()]      
        public string MinPrice { get; set; }       
        [DataMember()]        
        public string EP_Remark2 { get; set; }        
        [DataMember()]       
        public string MinStrikePercentage { get; set; }        
        [DataMember()]        
        public string PP_CODE { get; set; }        
        [DataMember()]       
        public string EP_ER_PP_ID { get; set; }        
        [DataMember()]       

        public string MaxCount { get; set; }       
        [DataMember()]       
        public string MinCoupon { get; set; }
    }
}

/*
 * Holds a settlement date, a currency and a priority, each as text, in Order 1 to 3.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    public class DC_NonSettlementDatesForLP
    {
        [DataMember(Order = 1)]
        public string Settlement_Date { get; set; }
        [DataMember(Order = 2)]
        public string Currency { get; set; }
        [DataMember(Order = 3)]
        public string Priority { get; set; }
    }
}

/*
 * Carries the execution figures of one deal as text: notional, pair, strike, spot, currencies,
 * premium amount, vol, dates, cut, and the buy/sell and call/put sides. No member sets Order, so
 * DataContractSerializer writes them in ordinal alphabetical order. For example, Prem_Ccy comes
 * before Premium_Amt because '_' sorts below 'i'. Senders must keep that sequence.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_ExecutionDetails
    {
        [DataMember]
        public string Notional { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string Spot { get; set; }
        [DataMember]
        public string Depo_Ccy { get; set; }
        [DataMember]
        public string Prem_Ccy { get; set; }
        [DataMember]
        public string Premium_Amt { get; set; }
        [DataMember]
        public string Vol { get; set; }
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Value_Date { get; set; }
        [DataMember]
        public string Fixing_Date { get; set; }
        [DataMember]
        public string Maturity_date { get; set; }
        [DataMember]
        public string Option_Cut { get; set; }
        [DataMember]
        public string BuySell { get; set; }
        [DataMember]
        public string CallPut { get; set; }
        [DataMember]
        public string Display_ExecutionReport_YN { get; set; }
    }
}

using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract of the rates service: the bid/ask rates of a pair, their USD legs and the rate feed's staleness, as Rates fills them.
    /// </summary>
    [DataContract]
    public class PelroRioRatesInfo
    {
        [DataMember] public double BidRate { get; set; }
        [DataMember] public double AskRate { get; set; }
        [DataMember] public double BidSpot { get; set; }
        [DataMember] public double AskSpot { get; set; }
        [DataMember] public string RESULT_BID_ASK { get; set; }
        [DataMember] public string IsFXRateStaleYN { get; set; }
        [DataMember] public string FXRateDowntimeReason { get; set; }
        [DataMember] public string LCY_To_RCY_Divide_Multiply { get; set; }
        [DataMember] public double LCY_USD_Rate { get; set; }
        [DataMember] public double RCY_USD_Rate { get; set; }
        [DataMember] public string LCY_USD_Pair { get; set; }
        [DataMember] public string RCY_USD_Pair { get; set; }
        [DataMember] public string LCY_USD_Position { get; set; }
        [DataMember] public string RCY_USD_Position { get; set; }
        [DataMember] public double Return_Yield { get; set; }
        [DataMember] public double GLSpotRate { get; set; }
    }
}

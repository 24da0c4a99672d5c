/*
 * Defines a three-point equity volatility record, with three float values Strike90pc, StrikeATM
 * and Strike110pc for each asset symbol and maturity, plus a ShareData record that carries only an
 * asset symbol.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.Equity_Volatility_ThreePoint
{
    [DataContract]
    public class EquityVolData
    {
        [DataMember(Order = 1)]
        public string ID { get; set; }

        [DataMember(Order = 2)]
        public string AssetSymbol { get; set; }

        /// <summary>
        /// Float members are always written, so an unset one goes out as 0, the same as a real
        /// zero.
        /// </summary>
        [DataMember(Order = 3)]
        public float MaturityDays { get; set; }

        [DataMember(Order = 4)]
        public string SoftMaturity { get; set; }

        [DataMember(Order = 5)]
        public float Strike90pc { get; set; }

        [DataMember(Order = 6)]
        public float StrikeATM { get; set; }

        [DataMember(Order = 7)]
        public float Strike110pc { get; set; }
    }
    [DataContract]
    public class ShareData
    {
        [DataMember(Order = 1)]
        public string AssetSymbol { get; set; }
    }
}

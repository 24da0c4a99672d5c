/*
 * Declares the wire shapes for an equity volatility surface exchange: an exchange name, a share's
 * ID and code, and grid rows whose strike, expiry and volatility values all travel as strings. The
 * Order values fix the element sequence, so EqVolGridData is written as EVS_ID, Ticker,
 * Soft_Maturity, Expiry_Days, Strike, then the mid, bid and ask volatilities.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.Equity_VolatilitySurface
{
    [DataContract]
    public class Exchange
    {
        [DataMember(Order = 1)]
        public string Exchange_Name { get; set; }
    }

    [DataContract]
    public class Share
    {
        [DataMember(Order = 1)]
        public string ID { get; set; }

        [DataMember(Order = 2)]
        public string Code { get; set; }
    }

    [DataContract]
    public class EqVolGridData
    {
        [DataMember(Order = 1)]
        public string EVS_ID { get; set; }

        [DataMember(Order = 2)]
        public string Ticker { get; set; }

        [DataMember(Order = 3)]
        public string Soft_Maturity { get; set; }

        [DataMember(Order = 4)]
        public string Expiry_Days { get; set; }

        [DataMember(Order = 5)]
        public string Strike { get; set; }

        [DataMember(Order = 6)]
        public string Volatility_Mid { get; set; }

        [DataMember(Order = 7)]
        public string Volatility_Bid { get; set; }

        [DataMember(Order = 8)]
        public string EVS_Volatility_Ask { get; set; }
    }
}

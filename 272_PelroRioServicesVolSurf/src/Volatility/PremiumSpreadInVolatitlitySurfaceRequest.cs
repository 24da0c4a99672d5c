using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// One surface row's bid and ask premium spreads to save, by pair and soft maturity.
    /// </summary>
    [DataContract]
    public class PremiumSpreadInVolatitlitySurfaceRequest
    {
        [DataMember] public string Pair { get; set; }

        [DataMember] public string SoftMaturity { get; set; }

        [DataMember] public double Premium_Spread_PC_Bid { get; set; }

        [DataMember] public double Premium_Spread_PC_Ask { get; set; }
    }
}

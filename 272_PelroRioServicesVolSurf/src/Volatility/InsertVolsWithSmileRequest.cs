/*
 * Carries one maturity of a smile. SaveVolatilitySurfaceData finds the surface row by SoftMaturity
 * and writes Maturity, the five smile points and Misc1 into it.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// One maturity of the smile to save into the volatility surface.
    /// </summary>
    [DataContract]
    public class InsertVolsWithSmileRequest
    {
        [DataMember] public string SoftMaturity { get; set; }

        /// <summary>
        /// Stored as the text of this number; surface reads sort maturities by it.
        /// </summary>
        [DataMember] public long Maturity { get; set; }

        [DataMember] public double s10DPut { get; set; }

        [DataMember] public double s25DPut { get; set; }

        [DataMember] public double ATM { get; set; }

        [DataMember] public double s25DCall { get; set; }

        [DataMember] public double s10DCall { get; set; }

        [DataMember] public string Misc1 { get; set; }
    }
}

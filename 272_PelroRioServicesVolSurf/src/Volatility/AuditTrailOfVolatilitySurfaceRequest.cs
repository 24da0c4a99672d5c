using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// The filter of the surface audit trail: the pair and the date range of the changes.
    /// </summary>
    [DataContract]
    public class AuditTrailOfVolatilitySurfaceRequest
    {
        [DataMember] public string Pair { get; set; }

        [DataMember] public string FromDate { get; set; }

        [DataMember] public string ToDate { get; set; }
    }
}

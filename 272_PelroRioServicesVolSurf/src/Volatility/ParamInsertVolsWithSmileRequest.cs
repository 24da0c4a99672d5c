using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// What a whole surface save shares: the pair and the user saving it.
    /// </summary>
    [DataContract]
    public class ParamInsertVolsWithSmileRequest
    {
        [DataMember] public string Pair { get; set; }

        [DataMember] public string UserID { get; set; }
    }
}

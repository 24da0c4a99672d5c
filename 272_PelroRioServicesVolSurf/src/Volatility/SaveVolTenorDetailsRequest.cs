/*
 * Request pairing a tenor code with its day count; both members are required, so input lacking
 * either fails deserialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    [DataContract]
    
    public class SaveVolTenorDetailsRequest
    {
        [DataMember(Name = "TenorCode", IsRequired = true)]
        public string TenorCode { get; set; }

        [DataMember(Name = "TenorDays", IsRequired = true)]
        public int TenorDays { get; set; }

    }
}

using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// One tenor code to delete from the vol tenor codes.
    /// </summary>
    [DataContract]
    public class DeleteTenorCodeDataRequest
    {
        [DataMember(Name = "TenorCode", IsRequired = true)]
        public string TenorCode { get; set; }
    }
}

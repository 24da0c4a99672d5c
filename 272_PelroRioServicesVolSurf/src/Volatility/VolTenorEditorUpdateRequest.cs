/*
 * Request for editing a tenor entry, keyed by integer ID and SrNo alongside TenorCode; all three
 * members must be present to deserialize.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    [DataContract]
    public class VolTenorEditorUpdateRequest
    {
        [DataMember(Name = "TenorCode", IsRequired = true)]
        public string TenorCode { get; set; }

        [DataMember(Name = "ID", IsRequired = true)]
        public int ID { get; set; }

        [DataMember(Name = "SrNo", IsRequired = true)]
        public int SrNo { get; set; }

    }
}

/*
 * Holds one notional band code string for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class NotionalBands
    {
        [DataMember]
        public string BandCode { get; set; }
    }
}

/*
 * Wraps a single required string, the settle type, as a data contract so that it serializes as one
 * named XML element.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXSettleTypeOnDate/")]
    public class PelroRioGetTSOXSettleTypeOnDate
    {
        [DataMember(Name = "Settle_Type", IsRequired = true, Order = 1)]
        public string Settle_Type { get; set; }
    }
}

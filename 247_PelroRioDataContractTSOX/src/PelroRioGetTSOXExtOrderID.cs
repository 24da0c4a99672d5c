/*
 * Wraps a single required string ExtOrderId so it can be returned as its own data contract.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXExtOrderID/")]
    public class PelroRioGetTSOXExtOrderID
    {
        [DataMember(Name = "ExtOrderId", IsRequired = true, Order = 1)]
        public string ExtOrderId { get; set; }
    }

}

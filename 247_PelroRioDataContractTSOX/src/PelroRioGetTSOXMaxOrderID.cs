/*
 * Wraps a single required Id, sent as a string rather than as a number.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXMaxOrderID/")]
    public class PelroRioGetTSOXMaxOrderID
    {
        [DataMember(Name = "Id", IsRequired = true, Order = 1)]
        public string Id { get; set; }
    }

}

/*
 * An id and display text pair for order types, with both strings required and the id written
 * first.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXOrderType/")]
    public class PelroRioGetTSOXOrderType
    {
        /// <summary>
        /// The id is a string, so any numeric value travels as text.
        /// </summary>
        [DataMember(Name = "orderTypeID", IsRequired = true, Order = 1)]
        public string orderTypeID { get; set; }


        [DataMember(Name = "OrderType", IsRequired = true, Order = 2)]
        public string OrderType { get; set; }

    }

}

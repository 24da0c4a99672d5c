/*
 * An id and display text pair for quantity types, with both strings required and the id written
 * first.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXQuantityType/")]
    public class PelroRioGetTSOXQuantityType
    {
        /// <summary>
        /// QtyTypeID is a string, so a numeric id travels as text.
        /// </summary>
        [DataMember(Name = "QtyTypeID", IsRequired = true, Order = 1)]
        public string QtyTypeID { get; set; }


        [DataMember(Name = "OrderQtyType", IsRequired = true, Order = 2)]
        public string OrderQtyType { get; set; }

    }

}

/*
 * An id and display text pair for price types, with both strings required and the id written
 * first.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXPriceType/")]
    public class PelroRioGetTSOXPriceType
    {
        /// <summary>
        /// PricetypeID is a string, so a numeric id travels as text.
        /// </summary>
        [DataMember(Name = "PricetypeID", IsRequired = true, Order = 1)]
        public string PricetypeID { get; set; }


        [DataMember(Name = "PriceType", IsRequired = true, Order = 2)]
        public string PriceType { get; set; }

    }

}

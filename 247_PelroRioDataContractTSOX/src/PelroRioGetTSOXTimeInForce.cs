/*
 * An id and display text pair for time-in-force values, with both strings required and the id
 * written first.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXTimeInForce/")]
    public class PelroRioGetTSOXTimeInForce
    {
        /// <summary>
        /// TimeInForceID is a string, so a numeric id travels as text.
        /// </summary>
        [DataMember(Name = "TimeInForceID", IsRequired = true, Order = 1)]
        public string TimeInForceID { get; set; }


        [DataMember(Name = "TimeInForce", IsRequired = true, Order = 2)]
        public string TimeInForce { get; set; }

    }

}

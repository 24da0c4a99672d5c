/*
 * One filter entry pairing a 32-bit bond id with its description, both required and in that order.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXProductFilter/")]
    public class PelroRioGetTSOXProductFilter
    {
        /// <summary>
        /// FBM_Id is an int here, so values above 2147483647 do not fit.
        /// </summary>
        [DataMember(Name = "FBM_Id", IsRequired = true, Order = 1)]
        public int FBM_Id { get; set; }

        [DataMember(Name = "Bond_Description", IsRequired = true, Order = 2)]
        public string Bond_Description { get; set; }
    }

}

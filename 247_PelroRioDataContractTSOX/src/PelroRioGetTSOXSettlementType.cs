/*
 * An id and display text pair for settlement types, with both strings required and the id written
 * first.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXSettlementType/")]
    public class PelroRioGetTSOXSettlementType
    {
        /// <summary>
        /// SettleID is a string, so a numeric id travels as text.
        /// </summary>
        [DataMember(Name = "SettleID", IsRequired = true, Order = 1)]
        public string SettleID { get; set; }

        [DataMember(Name = "SettlType", IsRequired = true, Order = 2)]
        public string SettlType { get; set; }

    }
}

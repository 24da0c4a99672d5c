using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    /// <summary>
    /// Returns an order id with its exec type, leaves quantity and cash order quantity. All four
    /// members are required.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXResponse/")]
    public class PelroRioGetTSOXResponse
    {
        [DataMember(Name = "OrderId", IsRequired = true, Order =1)]
        public long OrderId { get; set; }

        [DataMember(Name = "ExecType", IsRequired = true, Order = 2)]
        public string ExecType { get; set; }

        [DataMember(Name = "LeavesQty", IsRequired = true, Order = 3)]
        public float LeavesQty { get; set; }


        /// <summary>
        /// Members that share an Order value are sorted alphabetically, so CashOrderQty is written
        /// before LeavesQty.
        /// </summary>
        [DataMember(Name = "CashOrderQty", IsRequired = true, Order = 3)]
        public float CashOrderQty { get; set; }

    }

}

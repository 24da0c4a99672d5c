/*
 * Pairs a customer code with a long CustomerID, which serializes as 0 when unset; the Order values
 * put the code first.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillCustomerControl")]
    public class DC_FillCustomerControl
    {
        [DataMember(Name = "CustomerCode", Order = 1)]
        public string CustomerCode { get; set; }
        [DataMember(Name = "CustomerID", Order = 2)]
        public long CustomerID { get; set; }
    }
}

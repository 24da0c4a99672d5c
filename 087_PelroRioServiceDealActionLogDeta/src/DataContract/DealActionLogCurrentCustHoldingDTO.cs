/*
 * Carries one net holding amount, as text, in the arrays returned by the current customer holding
 * lookup.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.DealActionLogDetails.DataContract
{
    public class DealActionLogCurrentCustHoldingDTO
    {
      
        [DataMember(IsRequired = true, Order = 1)]
        public string CHD_Net_Amount { get; set; }
    }
}

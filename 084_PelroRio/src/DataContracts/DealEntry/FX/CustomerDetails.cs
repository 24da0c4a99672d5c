/*
 * Data contract pairing a customer name with a CustomerPan string; both are null when absent.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CustomerDetails
    {
        [System.Runtime.Serialization.DataMember]
        public String CustomerName { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String CustomerPan { set; get; }
    }
}

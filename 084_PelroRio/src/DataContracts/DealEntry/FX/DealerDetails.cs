/*
 * Data contract pairing an Int64 RM_ID with a DealerName string; RM_ID reads 0 when absent.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DealerDetails
    {
        [System.Runtime.Serialization.DataMember]
        public Int64 RM_ID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String DealerName { set; get; }
    }
}

/*
 * Data contract holding LeftPair and RightPair strings plus a FailedReason text; all three are
 * null when absent from the message.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class USDPairsInfo
    {
        [System.Runtime.Serialization.DataMember]
        public String LeftPair { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String RightPair { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FailedReason { set; get; }
    }
}

/*
 * Data contract returning one RFQID, held as a string, unlike the long in PushTokenResponseForRFQ.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class RFQInsertResponse
    {
        [System.Runtime.Serialization.DataMember]
        public String RFQID { set; get; }
        
}
}

/*
 * Data contract answering a promo code request: a double Spread, a single-char SuccessfulYN, a
 * FailedReason text, and the code with its Int64 ID. Spread reads 0 when absent.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PromoCodeResp
    {
        [System.Runtime.Serialization.DataMember]
        public double Spread { set; get; }
        [System.Runtime.Serialization.DataMember]
        public char SuccessfulYN { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FailedReason { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Code { set; get; }
        [System.Runtime.Serialization.DataMember]
        public Int64 ID { set; get; }
     }
}

/*
 * Data contract holding a deal number, a parent reference, an external reference, the entering
 * user, a GUAction string, an entry timestamp and a forward contract number.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DealInsertResponse
    {
        [System.Runtime.Serialization.DataMember]
        public Int64 DealNo { set; get; }
        /// <summary>
        /// Both deal numbers are Int64, and an absent one deserializes as 0, which a reader cannot
        /// tell apart from a real zero.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Int64 ParentRefDealsFx { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String ExternalReferenceNumber { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String EnteredBy { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String GUAction { set; get; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Entered_At { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FWD_Contract_No { set; get; }
    }
}

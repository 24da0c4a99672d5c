/*
 * Data contract for one RFQ row: its Int64 ID, Approve, Amend and Reject strings, the request
 * text, the customer name, the quoted and requested rates, who arrived, replied or rejected it and
 * when, the bank direction and a reply remark.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DealerInterventionRFQData
    {
        [System.Runtime.Serialization.DataMember]
        public Int64 FX_RFQ_ID { set; get; }
        /// <summary>
        /// Approve, Amend and Reject are separate strings rather than one status, so several can be
        /// set at once, and nothing here limits that to one.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public String Approve { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Amend { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Reject { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FX_RFQ_Request { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String CustomerName { set; get; }
        [System.Runtime.Serialization.DataMember]
        public double FX_Dealers_Quote { set; get; }
        [System.Runtime.Serialization.DataMember]
        public double FX_RFQ_Requested_Rate { set; get; }
        [System.Runtime.Serialization.DataMember]
        public DateTime FX_RFQ_Arrived_At { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FX_RFQ_Arrived_By { set; get; }
        /// <summary>
        /// The replied and rejected times are non-nullable DateTime, so an RFQ not yet replied to
        /// or rejected carries DateTime.MinValue rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime FX_RFQ_Replied_At { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FX_RFQ_Replied_By { set; get; }
        [System.Runtime.Serialization.DataMember]
        public DateTime FX_RFQ_Rejected_At { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FX_RFQ_Rejected_By { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FX_RFQ_Bank_Deal_Dir { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String FX_RFQ_Reply_Remark { set; get; }
    }
}

/*
 * Holds one audit trail entry for a deal: type, forward days, pair, direction, amounts, status,
 * transaction type, customer, cover and counter rates, the time and actor of the action,
 * references, and any reverse deal number.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/18/Sep/2018/DealAuditTrailDTO")]
	public class DealAuditTrailDTO
	{
        /// <summary>
        /// No Order is set on any member, so the serializer writes them alphabetically by name
        /// rather than in declaration order. Adding a member can shift where existing ones appear.
        /// </summary>
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string FXType { get; set; }
        [DataMember]
        public string Fwd_Days { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Deal_Dir { get; set; }
        /// <summary>
        /// Amounts and status are strings, while the three rates are non-nullable double, so a
        /// missing rate reads as 0.
        /// </summary>
        [DataMember]
        public string Amount1  { get; set; }
        [DataMember]
        public string Amount2  { get; set; }
        [DataMember]
        public string Status  { get; set; }
        [DataMember]
        public string Transaction_Type { get; set; }
        [DataMember]
        public double Cust_Rate { get; set; }
        [DataMember]
        public double Cover_Rate { get; set; }
        [DataMember]
        public double Counter_Rate { get; set; }
        [DataMember]
        public DateTime ActionAt  { get; set; }
        [DataMember]
        public string Ref_ID  { get; set; }
        [DataMember]
        public string SequenceId { get; set; }
        [DataMember]
        public string Dealer_Entered_With { get; set; }
        [DataMember]
        public string Deal_Entered_By { get; set; }
        [DataMember]
        public string ActionBy  { get; set; }
        [DataMember]
        public string ReverseDealNo { get; set; }

	}
}

/*
 * Flat data contract holding one audit-trail row: a long ID, string fields for the deal, its
 * amounts and its status, three double rates and an ActionAt timestamp. No member sets an Order,
 * so DataContractSerializer writes the members in ordinal name order, with ActionAt first and
 * Transaction_Type last. Renaming any property changes its name on the wire.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class AuditTrailData
    {
        [System.Runtime.Serialization.DataMember]
        public long ID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FXType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Fwd_Days { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string  Deal_Pair { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Deal_Dir { get; set; }

        /// <summary>
        /// Both amounts travel as strings, so formatting and parsing belong to whoever fills or
        /// reads this object; a value such as 1,000.50 arrives exactly as it was sent.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Amount1 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Amount2 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Status { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Transaction_Type { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Cust_Rate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Cover_Rate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Counter_Rate { get; set; }

        /// <summary>
        /// The serializer does not run constructors, so a DateTime member missing from an incoming
        /// message stays at DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime ActionAt { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Ref_ID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SequenceId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Dealer_Entered_With { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Deal_Entered_By { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ActionBy { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ReverseDealNo { get; set; }

    }
}

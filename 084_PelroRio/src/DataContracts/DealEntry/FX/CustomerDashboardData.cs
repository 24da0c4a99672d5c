/*
 * Data contract holding one row keyed by a long ID and a long CustId, with Currency, Field,
 * Condition and Value strings, a double Matching, a Match_Leg string and an Int32 Priority.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CustomerDashboardData
    {
        [System.Runtime.Serialization.DataMember]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Currency { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Field { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Condition { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMember]
        public double Matching { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long CustId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Match_Leg { get; set; }
        /// <summary>
        /// Priority is an Int32, unlike the long IDs, so it holds at most 2,147,483,647.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Int32 Priority { get; set; }
    }
}

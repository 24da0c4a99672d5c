/*
 * Describes one row of counterparty limit monitoring as a WCF data contract, combining a
 * settlement limit percentage and amount with a settlement date and amount, a used percentage,
 * available and excess figures, an exceeded flag and the entity the row belongs to. All fifteen
 * members are required and serialized in Order 0 through 14.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.CounterpartyLimit.Data_Contract
{
    [DataContract]
    public class CounterpartyMonitor
    {
        [DataMember(IsRequired = true, Name = "CustomerID", Order = 0)]
        public Int32 CustomerID { get; set; }

        [DataMember(IsRequired = true, Name = "CustomerName", Order = 1)]
        public String CustomerName { get; set; }

        [DataMember(IsRequired = true, Name = "FCS_Settlement_Limit_Percentage", Order = 2)]
        public float FCS_Settlement_Limit_Percentage { get; set; }

        [DataMember(IsRequired = true, Name = "FCS_Settlement_Limit_Amount", Order = 3)]
        public float FCS_Settlement_Limit_Amount { get; set; }

        [DataMember(IsRequired = true, Name = "UsedLimitPercent", Order = 4)]
        public float UsedLimitPercent { get; set; }
        /// <summary>
        /// Typed as a string with no constraint here, so any text or null passes through
        /// serialization.
        /// </summary>
        [DataMember(IsRequired = true, Name = "FCS_MISC1", Order = 5)]
        public String FCS_MISC1 { get; set; }
        [DataMember(IsRequired = true, Name = "CSL_Settlement_Date", Order = 6)]
        public DateTime CSL_Settlement_Date { get; set; }
        [DataMember(IsRequired = true, Name = "CSL_Settlement_Amount", Order = 7)]
        public float CSL_Settlement_Amount { get; set; }
        /// <summary>
        /// LimitExceeded is carried as a string, not a bool, so this contract places no limit on
        /// its values.
        /// </summary>
        [DataMember(IsRequired = true, Name = "LimitExceeded", Order = 8)]
        public String LimitExceeded { get; set; }
        [DataMember(IsRequired = true, Name = "CSL_Updated_At", Order = 9)]
        public DateTime CSL_Updated_At { get; set; }
        [DataMember(IsRequired = true, Name = "CSL_Updated_By", Order = 10)]
        public String CSL_Updated_By { get; set; }

        [DataMember(IsRequired = true, Name = "LimitCcyDecimal", Order = 11)]
        public float LimitCcyDecimal { get; set; }

        [DataMember(IsRequired = true, Name = "Availiable_Limit", Order = 12)]
        public float Availiable_Limit { get; set; }

        [DataMember(IsRequired = true, Name = "Excess_Amount", Order = 13)]
        public float Excess_Amount { get; set; }
        /// <summary>
        /// Entity_id closes the order at 14; adding a member at 15 keeps every existing element
        /// position.
        /// </summary>
        [DataMember(IsRequired = true, Name = "Entity_id", Order = 14)]
        public Int32 Entity_id { get; set; }
    }
}

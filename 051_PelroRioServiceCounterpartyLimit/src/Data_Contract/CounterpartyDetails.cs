/*
 * Describes one counterparty's limit record as a WCF data contract: customer identity, currency,
 * percentage and amount pairs for trading, derivative, FX exposure and settlement limits,
 * collateral figures, and audit fields for creation, update and verification. Every member is
 * required and has a fixed wire name and position, so the serialized element order follows Order 0
 * through 30 rather than declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.CounterpartyLimit.Data_Contract
{
    [DataContract]
    public class CounterpartyDetails
    {
        /// <summary>
        /// IsRequired makes deserialization throw a SerializationException when the element is
        /// absent from the incoming message, so for value-typed members such as this Int32 a
        /// missing element is an error rather than a default of zero.
        /// </summary>
        [DataMember(IsRequired = true, Name = "CustomerID", Order = 0)]
        public Int32 CustomerID { get; set; }

        [DataMember(IsRequired = true, Name = "CustomerName", Order = 1)]
        public String CustomerName { get; set; }

        [DataMember(IsRequired = true, Name = "FCSCustomerID", Order = 2)]
        public Int32 FCSCustomerID { get; set; }

        [DataMember(IsRequired = true, Name = "CustomerAIONo", Order = 3)]
        public String CustomerAIONo { get; set; }

        [DataMember(IsRequired = true, Name = "LimitCurrency", Order = 4)]
        public String LimitCurrency { get; set; }

        /// <summary>
        /// Percentages and amounts are single-precision float, so an amount beyond about seven
        /// significant digits loses precision when stored or serialized; for example, 123456789.12
        /// comes back as 123456792.
        /// </summary>
        [DataMember(IsRequired = true, Name = "TradingLimitperc", Order = 5)]
        public float TradingLimitperc { get; set; }

        [DataMember(IsRequired = true, Name = "TradingLimitAmount", Order = 6)]
        public float TradingLimitAmount { get; set; }
        [DataMember(IsRequired = true, Name = "CollateralCcy", Order = 7)]
        public String CollateralCcy { get; set; }
        [DataMember(IsRequired = true, Name = "CollateralAmount", Order = 8)]
        public float CollateralAmount { get; set; }
        [DataMember(IsRequired = true, Name = "CLDCollateral", Order = 9)]
        public float CLDCollateral { get; set; }
        [DataMember(IsRequired = true, Name = "SDCollateral", Order = 10)]
        public float SDCollateral { get; set; }
        [DataMember(IsRequired = true, Name = "OCollateral", Order = 11)]
        public float OCollateral { get; set; }
        [DataMember(IsRequired = true, Name = "ShortFallAmount", Order = 12)]
        public float ShortFallAmount { get; set; }
        [DataMember(IsRequired = true, Name = "Percentage", Order = 13)]
        public float Percentage { get; set; }
        [DataMember(IsRequired = true, Name = "CollThresholdPercentage", Order = 14)]
        public float CollThresholdPercentage { get; set; }
        [DataMember(IsRequired = true, Name = "DerivativeCcy", Order = 15)]
        public String DerivativeCcy { get; set; }
        [DataMember(IsRequired = true, Name = "DerivativeLimitperc", Order = 16)]
        public float DerivativeLimitperc { get; set; }
        [DataMember(IsRequired = true, Name = "DerivativeLimitAmount", Order = 17)]
        public float DerivativeLimitAmount { get; set; }
        /// <summary>
        /// The wire name repeats the property name exactly, so renaming either side changes the
        /// contract that existing clients expect.
        /// </summary>
        [DataMember(IsRequired = true, Name = "Fx_Exposore_Limit_per", Order = 18)]
        public float Fx_Exposore_Limit_per { get; set; }
        [DataMember(IsRequired = true, Name = "Fx_Exposore_Limit_Amount", Order = 19)]
        public float Fx_Exposore_Limit_Amount { get; set; }
        [DataMember(IsRequired = true, Name = "SettlementCcy", Order = 20)]
        public String SettlementCcy { get; set; }
        [DataMember(IsRequired = true, Name = "SettlementLimitperc", Order = 21)]
        public float SettlementLimitperc { get; set; }
        [DataMember(IsRequired = true, Name = "SettlementLimitAmount", Order = 22)]
        public float SettlementLimitAmount { get; set; }
        /// <summary>
        /// DateTime members are always present when serialized; an unset one goes out as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = true, Name = "UpdatedAt", Order = 23)]
        public DateTime UpdatedAt { get; set; }
        [DataMember(IsRequired = true, Name = "UpdatedBy", Order = 24)]
        public String UpdatedBy { get; set; }
        [DataMember(IsRequired = true, Name = "VerifiedYN", Order = 25)]
        public String VerifiedYN { get; set; }
        [DataMember(IsRequired = true, Name = "CreatedBy", Order = 26)]
        public String CreatedBy { get; set; }
        [DataMember(IsRequired = true, Name = "CreatedAt", Order = 27)]
        public DateTime CreatedAt { get; set; }
        [DataMember(IsRequired = true, Name = "VerifiedBy", Order = 28)]
        public String VerifiedBy { get; set; }
        [DataMember(IsRequired = true, Name = "VerifiedAt", Order = 29)]
        public DateTime VerifiedAt { get; set; }
        /// <summary>
        /// Order 30 is the last position; a new member given Order 31 keeps every existing element
        /// in place, while a reused number sorts the tied members alphabetically.
        /// </summary>
        [DataMember(IsRequired = true, Name = "CustomerType", Order = 30)]
        public String CustomerType { get; set; }
    }
}

/*
 * Holds the result of a trading-limit check and update as a serializable data contract. Each
 * property is a [DataMember], so it is written under its own name, and an absent element
 * deserializes to null for strings and zero for doubles.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// Description of CheckUpdateTradingLimitDataContract class --Contain Data of Trading Limit.
    /// </summary>
    [DataContract]
    public class CheckUpdateTradingLimitDataContract
    {
        [DataMember]
        public string SuccessfulYN { get; set; }

        /// <summary>
        /// The limit amounts are doubles, so they carry binary floating-point rounding rather than
        /// exact decimal values.
        /// </summary>
        [DataMember]
        public double DealUtilizedTradingLimit { get; set; }

        [DataMember]
        public double TotalUtilizedTradingLimit { get; set; }

        [DataMember]
        public string LimitCcy { get; set; }

        [DataMember]
        public double ApprovedTradingLimit { get; set; }

        [DataMember]
        public string ExceptionApproval { get; set; }

        [DataMember]
        public string FailedReason { get; set; }

        [DataMember]
        public string Limit_Type { get; set; }

        [DataMember]
        public string Error_Out { get; set; }
    }
}

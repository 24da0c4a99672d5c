/*
 * Carries the inputs for computing a premium from a customer yield. These are the deposit amount
 * and days, year basis, board rate, money-market and option spreads, and margin and yield, with
 * entity and product ids.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCILibrary.DataContract
{
    [DataContract]
    public class DC_DCIPricing_CalcPremiumUsingCustomerYield_Request
    {
        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string ProductID { get; set; }

        [DataMember]
        public double DepoAmount { get; set; }

        /// <summary>
        /// DepositDays and DepoYearBasis are doubles, so fractional values are accepted. Nothing
        /// here rejects zero or negative inputs.
        /// </summary>
        [DataMember]
        public double DepositDays { get; set; }

        [DataMember]
        public double DepoYearBasis { get; set; }

        [DataMember]
        public double BoardRate { get; set; }

        [DataMember]
        public double MMSpread { get; set; }

        [DataMember]
        public double OptionSpread { get; set; }

        [DataMember]
        public double InputtedMargin { get; set; }

        /// <summary>
        /// InputtedMargin and InputtedCustomerYield are doubles here, unlike the yield-from-premium
        /// request, which takes them as strings.
        /// </summary>
        [DataMember]
        public double InputtedCustomerYield { get; set; }
    }
}

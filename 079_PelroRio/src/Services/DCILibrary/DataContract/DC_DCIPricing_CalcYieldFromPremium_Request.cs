/*
 * Carries the inputs for deriving yield figures from a known premium. It holds deposit days, year
 * basis, board rate and spreads, keyed by entity and product.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCILibrary.DataContract
{
    [DataContract]
    public class DC_DCIPricing_CalcYieldFromPremium_Request
    {
        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string ProductID { get; set; }

        /// <summary>
        /// SolveFor is an enum from the same namespace and is serialized as its member value.
        /// </summary>
        [DataMember]
        public SolveFor SolveFor { get; set; }

        [DataMember]
        public double Premium { get; set; }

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

        /// <summary>
        /// InputtedMargin and InputtedCustomerYield are strings here, whereas the
        /// premium-from-yield request uses doubles. Mapping between the two needs explicit
        /// conversion.
        /// </summary>
        [DataMember]
        public string InputtedMargin { get; set; }

        [DataMember]
        public string InputtedCustomerYield { get; set; }
    }
}

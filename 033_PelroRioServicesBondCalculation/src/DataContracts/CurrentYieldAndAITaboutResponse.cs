/*
 * Returns the figures paired by name with CurrentYieldAndAITaboutRequest, all as strings. It has
 * the same pricing, cost, margin, yield, days-accrued, AIFactor, duration and convexity members as
 * CurrentYieldAndAIResponse. It lacks that type's interbankPrice, warningMsg and successFlag, so
 * no failure or warning can be reported through this type.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class CurrentYieldAndAITaboutResponse
    {
        [DataMember]
        public string accruedInterest { get; set; }

        [DataMember]
        public string currentYield { get; set; }

        [DataMember]
        public string dirtyPrice { get; set; }

        [DataMember]
        public string customerCleanPrice { get; set; }

        [DataMember]
        public string targetCoverPrice { get; set; }

        [DataMember]
        public string CustomerCost { get; set; }

        [DataMember]
        public string CustomerCostQuanto { get; set; }

        [DataMember]
        public string MarginSpread { get; set; }

        [DataMember]
        public string MarginAmount { get; set; }

        [DataMember]
        public string YTM { get; set; }
        [DataMember]
        public string YTC { get; set; }
        [DataMember]
        public string YTP { get; set; }
        [DataMember]
        public string YTConv { get; set; }

        /// <summary>
        /// Nominal is returned as its own text value. The contract does not tie it to the
        /// nominalAmount string sent in the request.
        /// </summary>
        [DataMember]
        public string Nominal { get; set; }
        [DataMember]
        public string daysAccrued { get; set; }
        [DataMember]
        public string AIFactor { get; set; }
        [DataMember]
        public string modifiedDuration { get; set; }
        [DataMember]
        public string convexity { get; set; }
    }
}

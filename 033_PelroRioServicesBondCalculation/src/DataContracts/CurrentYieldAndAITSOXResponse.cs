/*
 * Returns the outputs paired by name with CurrentYieldAndAITSOXRequest as strings: accrued
 * interest, current yield, prices, customer cost with and without the quanto field, margin
 * figures, AIFactor and days accrued. Unlike CurrentYieldAndAIResponse, it has no yield-to-X,
 * duration, convexity or success members.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class CurrentYieldAndAITSOXResponse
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
        public string AIFactor { get; set; }
        [DataMember]
        public string daysAccrued { get; set; }
    }
}

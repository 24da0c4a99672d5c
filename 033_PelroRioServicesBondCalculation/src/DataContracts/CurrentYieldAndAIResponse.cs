/*
 * Returns the results of a current-yield and accrued-interest calculation: prices, customer costs
 * with and without the quanto field, margin figures, several yields, days accrued, AIFactor,
 * duration and convexity. Each figure is carried as a preformatted string. successFlag is the only
 * non-string member and, together with warningMsg, is where a caller reads the outcome apart from
 * the figures.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class CurrentYieldAndAIResponse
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
        [DataMember]
        public string interbankPrice { get; set; }
        [DataMember]
        public string Nominal { get; set; }
        [DataMember]
        public string daysAccrued { get; set; }
        [DataMember]
        public string AIFactor { get; set; }
        [DataMember]
        public string warningMsg { get; set; }
        /// <summary>
        /// A bool member cannot be null, so if a sender omits successFlag the receiver reads false.
        /// </summary>
        [DataMember]
        public bool successFlag { get; set; }
        [DataMember]
        public String modifiedDuration { get; set; }
        [DataMember]
        public String convexity { get; set; }
    }
}

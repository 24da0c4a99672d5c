/*
 * Returns the complete result of a DCI pricing call. It covers yield and margin, premium figures,
 * product identity, the echoed spot, strike and call/put inputs, year bases, a derived date
 * schedule with day counts, and market parameters such as board rate, spreads, volatility, IR1,
 * IR2 and Delta. Most computed figures are strings, while rates and market parameters are doubles.
 * isSolvedSuccessfully and returnMessage report the outcome.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCILibrary.DataContract
{
    [DataContract]
    public class DC_DCIPricing_Response
    {
        [DataMember]
        public string CustomerYield { get; set; }

        [DataMember]
        public string Margin { get; set; }

        /// <summary>
        /// Several figures come in rounded and non-rounded pairs, such as CustomerYield,
        /// PremiumAnnualised and OptionPremiumNR. Use the non-rounded values for any further
        /// calculation to avoid compounding rounding.
        /// </summary>
        [DataMember]
        public string CustomerYield_NonRounded { get; set; }

        [DataMember]
        public string TotalYield_NR { get; set; }

        [DataMember]
        public string InternalCost { get; set; }

        [DataMember]
        public string TotalPremium { get; set; }

        [DataMember]
        public string OptionPremiumNR { get; set; }
        
        [DataMember]
        public string MarketPremium { get; set; }

        [DataMember]
        public string PremiumAnnualised { get; set; }

        [DataMember]
        public string PremiumAnnualised_Nonrounded { get; set; }

        [DataMember]
        public string ProductID { get; set; }

        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string TenorDays { get; set; }

        /// <summary>
        /// SpotRate, StrikeRate and CallPutFlag repeat the request's members, so a client can match
        /// a response to its request.
        /// </summary>
        [DataMember]
        public double SpotRate { get; set; }

        [DataMember]
        public double StrikeRate { get; set; }

        [DataMember]
        public string CallPutFlag { get; set; }

        [DataMember]
        public double DepoYearBasis { get; set; }

        [DataMember]
        public double AltYearBasis { get; set; }

        [DataMember]
        public string NotionalAmount { get; set; }

        /// <summary>
        /// The spot, value, maturity, fixing and expiry dates, and the ForwardDays, ExpiryDays and
        /// MaturityDays counts, are strings. Parse them before comparing.
        /// </summary>
        [DataMember]
        public string SpotDate { get; set; }

        [DataMember]
        public string ValueDate { get; set; }

        [DataMember]
        public string MaturityDate { get; set; }

        [DataMember]
        public string FixingDate { get; set; }

        [DataMember]
        public string ExpiryDate { get; set; }   

        [DataMember]
        public string ForwardDays { get; set; }

        [DataMember]
        public string ExpiryDays { get; set; }

        [DataMember]
        public string MaturityDays { get; set; }

        [DataMember]
        public double BoardRate { get; set; }

        [DataMember]
        public double MMSpread { get; set; }

        [DataMember]
        public double OptionSpread { get; set; }

        /// <summary>
        /// Volatility, IR1, IR2 and Delta are doubles and default to 0 when unset, so 0 cannot be
        /// told apart from a missing value.
        /// </summary>
        [DataMember]
        public double Volatility { get; set; }

        [DataMember]
        public double IR1 { get; set; }

        [DataMember]
        public double IR2 { get; set; }

        [DataMember]
        public double Delta { get; set; }

        /// <summary>
        /// Read returnMessage when isSolvedSuccessfully is false. The other members may then be
        /// unset, meaning null for strings and 0 for doubles.
        /// </summary>
        [DataMember]
        public bool isSolvedSuccessfully { get; set; }

        [DataMember]
        public string returnMessage { get; set; }
    }
}

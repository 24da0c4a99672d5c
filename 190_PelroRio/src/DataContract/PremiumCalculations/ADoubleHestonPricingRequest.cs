/*
 * Holds the inputs of one pricing call as plain properties with no logic. Apart from the
 * ConnectionTest flag every value is a string, including spot, rate, dividend yield, volatility,
 * tenor, underlying count, correlation and simulation count, so any numeric meaning comes from
 * whoever parses them.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class ADoubleHestonPricingRequest 
    {
        [DataMember(Order = 1)]
        public string Seeded { get; set; }

        [DataMember(Order = 2)]
        public string CalibrateY_N { get; set; }

        public string AP_User { get; set; }

        [DataMember(Order = 3)]
        public bool ConnectionTest { get; set; }

        [DataMember(Order = 4)]
        public string InitialSpot { get; set; }

        [DataMember(Order = 5)]
        public string StartDay { get; set; }

        [DataMember(Order = 6)]
        public string Rate { get; set; }

        [DataMember(Order = 7)]
        public string DividendYield { get; set; }

        [DataMember(Order = 8)]
        public string Volatility { get; set; }

        [DataMember(Order = 9)]
        public string TotalTenor { get; set; }

        [DataMember(Order = 10)]
        public string NumberOfUnderlyings { get; set; }

        [DataMember(Order = 11)]
        public string Correlation { get; set; }

        [DataMember(Order = 12)]
        public string Simulations { get; set; }

        /// <summary>
        /// The init, path and payoff expressions are passed through as text; nothing here checks or
        /// evaluates them.
        /// </summary>
        [DataMember(Order = 13)]
        public string InitExpression { get; set; }

        [DataMember(Order = 14)]
        public string PathExpression { get; set; }

        [DataMember(Order = 15)]
        public string PayoffExpression { get; set; }

        [DataMember(Order = 16)]
        public string CurrencyStr { get; set; }

        [DataMember(Order = 17)]
        public string GreekListcsv { get; set; }

        /// <summary>
        /// AssetList, like CurrencyStr and GreekListcsv, is free text whose format this class does
        /// not enforce.
        /// </summary>
        [DataMember(Order = 18)]
        public string AssetList { get; set; }

        [DataMember(Order = 19)]
        public string Method { get; set; }
        [DataMember(Order = 20)]
        public string assetClass { get; set; }

    }
}

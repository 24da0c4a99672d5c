/*
 * Holds the inputs of one pricing call as plain properties with no logic. Besides the market and
 * simulation inputs, all strings except the ConnectionTest flag, it carries five further strings:
 * solveFor, targetPremium, varName, solveForRoot and iterations.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class SLVPricingRequest
    {
        [DataMember(Order = 1)]
        public string Seeded { get; set; }

        [DataMember(Order = 2)]
        public string CalibrateY_N { get; set; }

        public string AP_User { get; set; }

        [DataMember(Order = 3)]
        public bool ConnectionTest { get; set; }

        /// <summary>
        /// Spot, rate, dividend yield, volatility, tenor, correlation and simulation count are
        /// strings, so their numeric parsing happens wherever they are read.
        /// </summary>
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
        /// The init, path and payoff expressions travel as plain text; nothing here validates them.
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

        [DataMember(Order = 18)]
        public string AssetList { get; set; }

        [DataMember(Order = 19)]
        public string Method { get; set; }

        [DataMember(Order = 20)]
        public string solveFor { get; set; }

        /// <summary>
        /// targetPremium and iterations are strings too, so a non-numeric value is not rejected by
        /// this class.
        /// </summary>
        [DataMember(Order = 21)]
        public string targetPremium { get; set; }

        [DataMember(Order = 22)]
        public string varName { get; set; }

        [DataMember(Order = 22)]
        public string solveForRoot { get; set; }

        [DataMember(Order = 23)]
        public string iterations { get; set; }

        [DataMember(Order = 24)]
        public string assetClass { get; set; }

    }
}

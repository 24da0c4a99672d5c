/*
 * Declares data shapes for customer portfolio P&L views: per-security and per-asset-class P&L with
 * percentages, bar-chart pairs, holding concentration, capital growth over dates, and an asset
 * class to currency lookup. The types hold no logic, and most values travel as strings; only
 * PnLGrowthOfCapital carries floats.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MISInsights
{
    [DataContract]
    public class PnLSecuritiesForCustomerPortfolio
    {
        [DataMember(Order = 1)]
        public string Record_Date { get; set; }

        [DataMember(Order = 2)]
        public string CustomerID { get; set; }

        [DataMember(Order = 3)]
        public string Asset_Code { get; set; }


        [DataMember(Order = 4)]
        public string Asset_Name { get; set; }

        [DataMember(Order = 5)]
        public string PnL { get; set; }


        [DataMember(Order = 6)]
        public string PnL_Perc { get; set; }
    }

    [DataContract]
    public class PnLAssetClassForCustomerPortfolio
    {
        [DataMember(Order = 1)]
        public string Record_Date { get; set; }

        [DataMember(Order = 2)]
        public string CustomerID { get; set; }

        /// <summary>
        /// Order jumps from 2 to 4. Only relative Order matters to the serializer, so the gap
        /// changes no position.
        /// </summary>
        [DataMember(Order = 4)]
        public string Asset_Class { get; set; }

        [DataMember(Order = 5)]
        public string PnL { get; set; }


        [DataMember(Order = 6)]
        public string PnL_Perc { get; set; }
    }

    /// <summary>
    /// Label and percentage pair for one bar, both held as text.
    /// </summary>
    [DataContract]
    public class PnLBarChart
    {
        [DataMember(Order = 1)]
        public string FacDesc { get; set; }

        [DataMember(Order = 2)]
        public string perc { get; set; }

       
    }
    [DataContract]
    public class PnLHoldingConcentration
    {
        [DataMember(Order = 1)]
        public string CEHD_Stock_Code { get; set; }

        [DataMember(Order = 2)]
        public string Holdings { get; set; }


        [DataMember(Order = 3)]
        public string Market_Price { get; set; }
    }


    public class PnLGrowthOfCapital
    {
        [DataMember(Order = 1)]
        public string Date { get; set; }


        /// <summary>
        /// These floats keep about seven significant digits, so a value such as 12345678.9 is held
        /// as 12345679. They serialize as numbers rather than text.
        /// </summary>
        [DataMember(Order = 2)]
        public float Capital_Change { get; set; }

        [DataMember(Order = 3)]
        public float Total_Invested { get; set; }

        [DataMember(Order = 4)]
        public float AUM { get; set; }

        [DataMember(Order = 5)]
        public float PnlC { get; set; }

        [DataMember(Order = 6)]
        public float PnLM { get; set; }

        [DataMember(Order = 7)]
        public float Perc_ReturnM { get; set; }

        [DataMember(Order = 8)]
        public float Perc_ReturnC { get; set; }

        [DataMember(Order = 9)]
        public string Facility_Code { get; set; }

        [DataMember(Order = 10)]
        public string Asset_Code { get; set; }

		
    }
    /// <summary>
    /// Each row ties an asset class to a currency and a currency pair.
    /// </summary>
    [DataContract]
    public class DC_Currencies_CurrencyPairs
    {

        [DataMember(Order = 1)]
        public string AssetClass { get; set; }
        [DataMember(Order = 2)]
        public string Currency { get; set; }

        [DataMember(Order = 3)]
        public string CurrencyPair { get; set; }
    }
}

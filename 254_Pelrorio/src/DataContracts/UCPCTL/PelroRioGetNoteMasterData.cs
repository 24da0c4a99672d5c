/*
 * Flat record of a note's master terms: identifiers, asset, strike, currency, tenor, three dates,
 * customer yield and price, issuer, issue-size limits and type fields. The dates and the strike
 * percentage are kept as strings, so no format or range is checked here; the yield, price and
 * sizes are single-precision floats.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    public class PelroRioGetNoteMasterData
    {
        [DataMember(Name = "Note_Master_Id", IsRequired = true, Order = 0)]
        public string Note_Master_Id { get; set; }

        [DataMember(Name = "Template_Sr_No", IsRequired = true, Order = 1)]
        public string Template_Sr_No { get; set; }

        [DataMember(Name = "Asset", IsRequired = true, Order = 2)]
        public string Asset { get; set; }

        [DataMember(Name = "Strike_Price_Percentage", IsRequired = true, Order = 3)]
        public string Strike_Price_Percentage { get; set; }

        [DataMember(Name = "Denomination_Ccy", IsRequired = true, Order = 4)]
        public string Denomination_Ccy { get; set; }

        [DataMember(Name = "Soft_Tenor", IsRequired = true, Order = 5)]
        public string Soft_Tenor { get; set; }

        [DataMember(Name = "Trade_Date", IsRequired = true, Order = 6)]
        public string Trade_Date { get; set; }

        [DataMember(Name = "Valuation_Date", IsRequired = true, Order = 7)]
        public string Valuation_Date { get; set; }

        [DataMember(Name = "Maturity_Date", IsRequired = true, Order = 8)]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits, so 100.1 is stored as roughly 100.09999847
        /// and may not round-trip exactly as typed text.
        /// </summary>
        [DataMember(Name = "Customer_Yield", IsRequired = true, Order = 9)]
        public float Customer_Yield { get; set; }

        [DataMember(Name = "Customer_Price", IsRequired = true, Order = 10)]
        public float Customer_Price { get; set; }

        [DataMember(Name = "Issuer", IsRequired = true, Order = 11)]
        public string Issuer { get; set; }

        /// <summary>
        /// Above 16,777,216 (2^24), a float cannot hold every whole number; for example, 16,777,217
        /// is stored as 16,777,216.
        /// </summary>
        [DataMember(Name = "Maximum_Issue_Size", IsRequired = true, Order = 12)]
        public float Maximum_Issue_Size { get; set; }

        [DataMember(Name = "Minimum_Issue_Size", IsRequired = true, Order = 13)]
        public float Minimum_Issue_Size { get; set; }

        [DataMember(Name = "Type", IsRequired = true, Order = 14)]
        public string Type { get; set; }

        [DataMember(Name = "CustomTypeTradability", IsRequired = true, Order = 15)]
        public string CustomTypeTradability { get; set; }

    }
}

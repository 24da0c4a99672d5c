/*
 * Carries one bond's identity and pricing: id, ISIN, coupon, currency, issuer, bid and offer
 * prices, issue date, country, maturity and redemption. All eleven members are required and
 * ordered 1 to 11.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXISINDetails/")]
    public class PelroRioGetTSOXISINDetails
    {

        /// <summary>
        /// FBM_Id is a long here, so it accepts ids beyond the 32-bit range.
        /// </summary>
        [DataMember(Name = "FBM_Id", IsRequired = true, Order = 1)]
        public long FBM_Id { get; set; }

        [DataMember(Name = "ISIN", IsRequired = true, Order = 2)]
        public string ISIN { get; set; }

        [DataMember(Name = "Coupon", IsRequired = true, Order = 3)]
        public float Coupon { get; set; }

        [DataMember(Name = "Currency", IsRequired = true, Order = 4)]
        public string Currency { get; set; }

        [DataMember(Name = "Issuer", IsRequired = true, Order = 5)]
        public string Issuer { get; set; }

        
        /// <summary>
        /// Bid_Price and Offer_Price are float values holding about seven significant digits, so a
        /// price of 100.123456 keeps its fractional digits only approximately.
        /// </summary>
        [DataMember(Name = "Bid_Price", IsRequired = true, Order = 6)]
        public float Bid_Price { get; set; }

        
        [DataMember(Name = "Offer_Price", IsRequired = true, Order = 7)]
        public float Offer_Price { get; set; }

        [DataMember(Name = "Issue_Date", IsRequired = true, Order = 8)]
        public DateTime Issue_Date { get; set; }

        [DataMember(Name = "Issuer_Country", IsRequired = true, Order = 9)]
        public string Issuer_Country { get; set; }

        [DataMember(Name = "Maturity_Date", IsRequired = true, Order = 10)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(Name = "Redemption", IsRequired = true, Order = 11)]
        public string Redemption { get; set; }
    }

}

/*
 * Flattens one exception rule into a single WCF row: a long EXID followed by 31 string members
 * covering rate set, priorities, product, party keys and codes, bands, rule text, dates and
 * routing. Explicit Order values 1 to 32 fix the wire sequence. A new member given Order 33 lands
 * last, while reusing an existing number sorts the tied members alphabetically.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_Select_Exception")]
    public class DC_Select_Exception
    {
        /// <summary>
        /// EXID is the only non-string member; as a long, it serializes as 0 when unset.
        /// </summary>
        [DataMember(Name = "EXID", Order = 1)]
        public long EXID { get; set; }
        [DataMember(Name = "RateSet", Order = 2)]
        public string RateSet { get; set; }
        [DataMember(Name = "SysPrty", Order = 3)]
        public string SysPrty { get; set; }
        [DataMember(Name = "ManualPriority", Order = 4)]
        public string ManualPriority { get; set; }

        [DataMember(Name = "Product", Order = 5)]
        public string Product { get; set; }
        /// <summary>
        /// Keys and codes come in pairs (CKey/CustomerCode, UKey/UserCode, DKey/DealerCode,
        /// BKey/BookCode), and each key sits immediately before its code in Order.
        /// </summary>
        [DataMember(Name = "CKey", Order = 6)]
        public string CKey { get; set; }
        [DataMember(Name = "CustomerCode", Order = 7)]
        public string CustomerCode { get; set; }
        [DataMember(Name = "UKey", Order = 8)]
        public string UKey { get; set; }
        [DataMember(Name = "UserCode", Order = 9)]
        public string UserCode { get; set; }


        [DataMember(Name = "DKey", Order = 10)]
        public string DKey { get; set; }
        [DataMember(Name = "DealerCode", Order = 11)]
        public string DealerCode { get; set; }
        [DataMember(Name = "BKey", Order = 12)]
        public string BKey { get; set; }
        [DataMember(Name = "BookCode", Order = 13)]
        public string BookCode { get; set; }
        [DataMember(Name = "LocationName", Order = 14)]
        public string LocationName { get; set; }


        [DataMember(Name = "Currency", Order = 15)]
        public string Currency { get; set; }
        [DataMember(Name = "CurrencyPair", Order = 16)]
        public string CurrencyPair { get; set; }
        [DataMember(Name = "MaturityBand", Order = 17)]
        public string MaturityBand { get; set; }
        [DataMember(Name = "NotionalBand", Order = 18)]
        public string NotionalBand { get; set; }
        [DataMember(Name = "DeltaBand", Order = 19)]
        public string DeltaBand { get; set; }

        /// <summary>
        /// CurrencyKey sits at Order 20, after the band members, rather than beside Currency at 15.
        /// </summary>
        [DataMember(Name = "CurrencyKey", Order = 20)]
        public string CurrencyKey { get; set; }
        [DataMember(Name = "TimeBand", Order = 21)]
        public string TimeBand { get; set; }
        [DataMember(Name = "ExceptionType", Order = 22)]
        public string ExceptionType { get; set; }
        [DataMember(Name = "Rule", Order = 23)]
        public string Rule { get; set; }
        [DataMember(Name = "Password", Order = 24)]
        public string Password { get; set; }

        [DataMember(Name = "AccreditedInvestorYN", Order = 25)]
        public string AccreditedInvestorYN { get; set; }
        [DataMember(Name = "CustomerType", Order = 26)]
        public string CustomerType { get; set; }
        /// <summary>
        /// The dates are strings, so their format is whatever the producer writes; nothing here
        /// parses or validates them.
        /// </summary>
        [DataMember(Name = "StartDate", Order = 27)]
        public string StartDate { get; set; }
        [DataMember(Name = "EndDate", Order = 28)]
        public string EndDate { get; set; }
        [DataMember(Name = "RootToDealer", Order = 29)]
        public string RootToDealer { get; set; }


        [DataMember(Name = "CounterParty", Order = 30)]
        public string CounterParty { get; set; }
        /// <summary>
        /// LoginKey and LoginCode follow the same key-then-code pairing and come last, at Orders 31
        /// and 32.
        /// </summary>
        [DataMember(Name = "LoginKey", Order = 31)]
        public string LoginKey { get; set; }
        [DataMember(Name = "LoginCode", Order = 32)]
        public string LoginCode { get; set; }
    }
}

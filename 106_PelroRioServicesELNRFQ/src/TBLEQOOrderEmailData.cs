/*
 * Holds the string fields for one order email as a flat data contract: identifiers, issue,
 * valuation and maturity dates, tenor, a single underlying, option type, settlement currency and
 * type, strike, barrier, premium, issuer, OrderEmailClick and Upfront. Unlike several sibling
 * email classes, it has one Underlying member instead of four numbered slots, and it has no
 * IBPrice. Nothing is parsed or checked here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class TBLEQOOrderEmailData
    {
        [DataMember]
        public String RFQID { get; set; }
        [DataMember]
        public String Product { get; set; }
        [DataMember]
        public String IssueDate { get; set; }
        [DataMember]
        public String ValuationDate { get; set; }
        [DataMember]
        public String MaturityDate { get; set; }
        [DataMember]
        public String Tenor { get; set; }
        [DataMember]
        public String Underlying { get; set; }
        [DataMember]
        public String OptionType { get; set; }
        [DataMember]
        public String SettlCcy { get; set; }
        [DataMember]
        public String Strike { get; set; }
        [DataMember]
        public String Barrier { get; set; }
        [DataMember]
        public String Premium { get; set; }        
        [DataMember]
        public String Issuer { get; set; }
        [DataMember]
        public String SettlType { get; set; }
        [DataMember]
        public String OrderEmailClick { get; set; }
        [DataMember]
        public String Upfront { get; set; }
    }
}

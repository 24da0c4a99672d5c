/*
 * Holds the string fields for one quote email as a flat data contract, covering identifiers,
 * issue, valuation and maturity dates, tenor, underlying, strike, KO, price, yield, issuer and
 * EP_ValidUntilTime. The dates are strings, so whoever fills the object chooses their format, and
 * this class never parses them.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class TBLELNQuoteEmailData
    {
        [DataMember]
        public String RFQID { get; set; }
        [DataMember]
        public String PDDRfq { get; set; }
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
        public String Currency { get; set; }
        [DataMember]
        public String Strike { get; set; }
        [DataMember]
        public String KO { get; set; }
        [DataMember]
        public String Price { get; set; }
        [DataMember]
        public String Yield { get; set; }
        [DataMember]
        public String Issuer { get; set; }
        [DataMember]
        public String CreditRating { get; set; }
        [DataMember]
        public String EP_ValidUntilTime { get; set; }
        [DataMember]
        public String OrderEmailClick { get; set; }
        [DataMember]
        public String Upfront { get; set; }
        /// <summary>
        /// The blank line after this attribute does not detach it, so IBPrice is still a serialized
        /// [DataMember].
        /// </summary>
        [DataMember]

        public String IBPrice { get; set; }
    }

}

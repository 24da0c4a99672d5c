/*
 * Holds two shapes of per-currency tenor rows for data contract serialization. The first pairs a
 * float day count with string fields for the verified day count, money market rate, update audit
 * values and active flag. The second carries bid, ask and mid rates together with a second,
 * Chk-suffixed set of the same three for one tenor. Neither type computes anything: Mid is stored
 * as sent, not derived from bid and ask.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCGetYieldCurveCcyPairSpreadsDetails
    {
        [DataMember]
        public long ID
        {
            get;
            set;
        }
        [DataMember]
        public string Currency
        {
            get;
            set;
        }
        [DataMember]
        public string YCTenorCode
        {
            get;
            set;
        }
        [DataMember]
        public float TenorDays
        {
            get;
            set;
        }
        /// <summary>
        /// A string while TenorDays is a float, so comparing the two requires a parse.
        /// </summary>
        [DataMember]
        public string TenorDays_Verified
        {
            get;
            set;
        }
        [DataMember]
        public string Interbank_MMRate
        {
            get;
            set;
        }
        [DataMember]
        public string UpdatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// A string, not a DateTime, so its format is whatever the sender wrote.
        /// </summary>
        [DataMember]
        public string UpdatedAt
        {
            get;
            set;
        }
        [DataMember]
        public string ActiveYN
        {
            get;
            set;
        }
    }

    [DataContract]
    public class DCGetYieldCurveCcyPairSpreadsDetails2
    {
        [DataMember]
        public string YCCurrency
        {
            get;
            set;
        }
        [DataMember]
        public float RateBid
        {
            get;
            set;
        }
        [DataMember]
        public float RateAsk
        {
            get;
            set;
        }
        [DataMember]
        public float Mid
        {
            get;
            set;
        }
        [DataMember]
        public float RateBidChk
        {
            get;
            set;
        }
        [DataMember]
        public float RateAskChk
        {
            get;
            set;
        }
        [DataMember]
        public float MidChk
        {
            get;
            set;
        }
        [DataMember]
        public string YCTenorCode
        {
            get;
            set;
        }
        [DataMember]
        public float YCTenorDays
        {
            get;
            set;
        }
    }
}

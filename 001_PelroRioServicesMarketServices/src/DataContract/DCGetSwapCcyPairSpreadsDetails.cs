/*
 * Carries a bid and ask rate pair for one currency and tenor through data contract serialization;
 * nothing is computed or validated here.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCGetSwapCcyPairSpreadsDetails
    {
        [DataMember]
        public string YCCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// Single-precision floats keep roughly seven significant digits, so a rate of 1.23456789
        /// is stored as about 1.2345679.
        /// </summary>
        [DataMember]
        public float Rate_Bid
        {
            get;
            set;
        }
        [DataMember]
        public float Rate_Ask
        {
            get;
            set;
        }
        [DataMember]
        public string RSP_TenorCode
        {
            get;
            set;
        }
        [DataMember]
        public float RSP_TenorDays
        {
            get;
            set;
        }
    }
}

/*
 * Data contract for the allocation figures and dates of a fund subscription, with every member
 * held as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundAllocSubdetails
    {
        /// <summary>
        /// Amounts, prices and dates all travel as text, so any parsing, formatting or culture
        /// handling happens wherever they are read or written.
        /// </summary>
        [DataMember]
        public string Nominal_Amt { get; set; }

        [DataMember]
        public string Reoffer_Price { get; set; }

        [DataMember]
        public string Rebate { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Start_Date { get; set; }

        [DataMember]
        public string Interest_Amount { get; set; }

        [DataMember]
        public string Filled_By { get; set; }

        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public string Settlement_Date { get; set; }

        [DataMember]
        public string NAV { get; set; }

        [DataMember]
        public string Dealer_Yield_PA { get; set; }
    }
}

/*
 * Request and response pair for fetching execution details. The request carries one EnternalRFQID
 * string. The response returns a ResponseStatus flag plus the trade's terms as strings: notional,
 * pair, call or put, buy or sell, strike, spot, currencies, premium, volatility, the trade, value,
 * fixing and maturity dates, and the option cut.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class Request_DCI_ExecutionDetails
    {
        [DataMember()]
        public string EnternalRFQID { get; set; }

    }

    [DataContract()]
    public class Response_DCI_ExecutionDetails
    {
        [DataMember()]
        public Boolean ResponseStatus { get; set; }

        [DataMember()]
        public string Notional { get; set; }

        [DataMember()]
        public string Deal_Pair { get; set; }

        [DataMember()]
        public string CallPut { get; set; }

        [DataMember()]
        public string BuySell { get; set; }

        [DataMember()]
        public string Strike { get; set; }

        [DataMember()]
        public string Spot { get; set; }

        [DataMember()]
        public string Depo_Ccy { get; set; }

        [DataMember()]
        public string Prem_Ccy { get; set; }

        [DataMember()]
        public string Premium_Amt { get; set; }

        [DataMember()]
        public string Vol { get; set; }

        [DataMember()]
        public string Trade_Date { get; set; }

        [DataMember()]
        public string Value_Date { get; set; }

        [DataMember()]
        public string Fixing_Date { get; set; }

        [DataMember()]
        public string Maturity_date { get; set; }

        [DataMember()]
        public string Option_Cut { get; set; }
        
        /// <summary>
        /// Display_ExecutionReport_YN is a string, so any value may arrive, and when it is absent
        /// it deserializes as null rather than as a no.
        /// </summary>
        [DataMember()]
        public string Display_ExecutionReport_YN { get; set; }

    }

}

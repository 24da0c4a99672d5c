/*
 * Carries a request shaped like CurrentYieldAndAIRequest, extended with customerPrice,
 * priceTaboutValue, solveUsing and interbankPrice, and without ManualFlag. Most members are
 * strings and are not parsed or checked here. customerLimitPrice and interbankPrice are doubles.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using PelroRio.Services.BondCalculation.DataContracts;
using Microsoft.SqlServer.Server;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class CurrentYieldAndAITaboutRequest
    {
        [DataMember]
        public String productID { get; set; }

        [DataMember]
        public String customerPrice { get; set; }

        [DataMember]
        public String templateID { get; set; }

        [DataMember]
        public String settlementDate { get; set; }

        [DataMember]
        public string nominalAmount { get; set; }

        [DataMember]
        public string customerBuySell { get; set; }

        [DataMember]
        public string priceTaboutValue { get; set; }

        [DataMember]
        public string orderType { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string spreadBPS { get; set; }

        [DataMember]
        public string quantoFXRate { get; set; }

        /// <summary>
        /// solveUsing is an unconstrained string, and nothing in the contract restricts which
        /// values a client may send.
        /// </summary>
        [DataMember]
        public string solveUsing { get; set; }

        [DataMember]
        public double customerLimitPrice { get; set; }

        /// <summary>
        /// As doubles, customerLimitPrice and interbankPrice default to 0 when absent. The string
        /// members default to null instead.
        /// </summary>
        [DataMember]
        public double interbankPrice { get; set; }

        [DataMember]
        public string baseCurrency { get; set; }
    }
}

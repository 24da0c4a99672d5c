/*
 * Carries a request that supplies an execution clean price, accrued interest, bank cost and a
 * multiplyDivide choice. These sit alongside the product, nominal, side, entity, spread and quanto
 * fields it shares with CurrentYieldAndAIRequest. Every member is a string, so the contract itself
 * parses and range-checks nothing.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using PelroRio.Services.BondCalculation.DataContracts;
using Microsoft.SqlServer.Server;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class CurrentYieldAndAITSOXRequest
    {
        [DataMember]
        public String productID { get; set; }

        [DataMember]
        public String templateID { get; set; }

        [DataMember]
        public String settlementDate { get; set; }

        [DataMember]
        public string nominalAmount { get; set; }

        [DataMember]
        public string customerBuySell { get; set; }

        [DataMember]
        public string orderType { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string spreadBPS { get; set; }

        [DataMember]
        public string quantoFXRate { get; set; }

        /// <summary>
        /// multiplyDivide is free text. The contract accepts any value, including null or an empty
        /// string.
        /// </summary>
        [DataMember]
        public string multiplyDivide { get; set; }

        [DataMember]
        public string executionCleanPrice { get; set; }

        [DataMember]
        public string accruedInterest { get; set; }

        [DataMember]
        public string bankCost { get; set; }
    }
}

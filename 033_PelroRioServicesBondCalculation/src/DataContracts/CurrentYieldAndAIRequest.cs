/*
 * Carries the inputs of a current-yield and accrued-interest request as a WCF data contract. Every
 * member except customerLimitPrice is text, so the class itself parses and checks no date, amount
 * or rate. Members are not marked IsRequired, so any that a client omits arrive as null.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using PelroRio.Services.BondCalculation.DataContracts;
using Microsoft.SqlServer.Server;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class CurrentYieldAndAIRequest
    {
        [DataMember]
        public String productID { get; set; }

        [DataMember]
        public String templateID { get; set; }

        [DataMember]
        public String settlementDate { get; set; }

        [DataMember]
        public string ManualFlag { get; set; }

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
        /// Because this member is a double, an omitted customerLimitPrice deserializes as 0 rather
        /// than null, so zero cannot be told apart from a value that was never sent.
        /// </summary>
        [DataMember]
        public double customerLimitPrice { get; set; }

        [DataMember]
        public string baseCurrency { get; set; }
    }
}

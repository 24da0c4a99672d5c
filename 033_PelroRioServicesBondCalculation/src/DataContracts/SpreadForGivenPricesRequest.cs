/*
 * Carries the inputs for a margin spread calculation: a client price and an execution price plus
 * product, template, side and entity identifiers. Every member is a string.
 */
using System;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class SpreadForGivenPricesRequest
    {
        [DataMember]
        public String productID { get; set; }

        [DataMember]
        public String templateID { get; set; }

        [DataMember]
        public String customerBuySell { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string clientPrice { get; set; }

        [DataMember]
        public string executionPrice { get; set; }
    }
}

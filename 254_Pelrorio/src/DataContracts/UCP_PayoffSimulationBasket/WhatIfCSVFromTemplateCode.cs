/*
 * Wraps a single what-if prefix string in its own contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class WhatIfCSVFromTemplateCode
    {
        [DataMember(Order = 1)]
        public string What_If_Prefix { get; set; }
    }
}

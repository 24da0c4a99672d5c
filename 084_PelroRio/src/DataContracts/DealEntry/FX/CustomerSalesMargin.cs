/*
 * Data contract with two margin values and a Type string; the margins are strings, so numeric
 * parsing is left to the caller.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CustomerSalesMargin
    {
        [System.Runtime.Serialization.DataMember]
        public string Spot_Margin { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SB_Margin { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Type { get; set; }
    }
}

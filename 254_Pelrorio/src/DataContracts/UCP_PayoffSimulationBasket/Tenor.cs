/*
 * Pairs a tenor string with a trade date; an absent date stays at DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]

    public class Tenor
    {
        [DataMember(Order = 1)]
        public string tenor { get; set; }

        [DataMember(Order = 2)]
        public DateTime Trade_Date { get; set; }
    }
}

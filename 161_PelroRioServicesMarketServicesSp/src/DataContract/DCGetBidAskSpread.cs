using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// A bid and ask spread of a spread group for a pair; the procedures that give them are not in the code, so the members are named after the contract.
    /// </summary>
    [DataContract]
    public class DCGetBidAskSpread
    {
        [DataMember]
        public string Bid_Spread { get; set; }
        [DataMember]
        public string Ask_Spread { get; set; }
    }
}

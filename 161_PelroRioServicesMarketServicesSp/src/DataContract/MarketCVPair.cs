using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketData.SpreadEngine.DataContract
{
    /// <summary>
    /// A cross code and its decimal rate places (LimitSetUp_DB.DB_GetDacimalRatePlacesSwap's columns).
    /// </summary>
    [DataContract]
    public class MarketCVPair
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string DecimalRate { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// A currency pair mapped to a customer segment (DB_SpotRates.DB_GetCcyPairsMappedToSegment's column).
    /// </summary>
    [DataContract]
    public class DCGetCcyPairsMappedToSegments
    {
        [DataMember]
        public string CCy_pair { get; set; }
    }
}

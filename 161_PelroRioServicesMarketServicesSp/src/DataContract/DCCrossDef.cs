using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// An active FX cross definition and its point shift (DB_SpecialSwapSetup.GetCurrenciesPair's columns).
    /// </summary>
    [DataContract]
    public class DCCrossDef
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string PointShift { get; set; }
    }
}

/*
 * Pairs a settlement date with a trade date; both members are required, and Order places the
 * settlement date first in the serialized form.
 */
using System;
using System.Runtime.Serialization;


namespace Pelrorio.Services.DealsLog.DataContract
{
    [DataContract()]
    public class DC_Get_Trade_Date
    {        
        [DataMember(Name = "SETTLEMENT_DATE", IsRequired = true, Order = 0)]
        public DateTime SETTLEMENT_DATE { get; set; }
        [DataMember(Name = "TRADE_DATE", IsRequired = true, Order = 1)]
        public DateTime TRADE_DATE { get; set; }
    }
}

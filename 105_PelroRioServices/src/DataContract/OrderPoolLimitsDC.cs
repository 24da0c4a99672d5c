/*
 * Carries numeric pool limits and totals as Double and int, so an unset member serializes as 0
 * rather than being absent, and a reader cannot tell a zero limit from one that was never
 * assigned.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class OrderPoolLimitsDC
    {
        [DataMember]
        public Double minLength { get; set; }

        [DataMember]
        public Double maxLength { get; set; }

        [DataMember]
        public Double incrementAmt { get; set; }

        [DataMember]
        public Double orderPoolSize { get; set; }

        [DataMember]
        public int orderCount { get; set; }

        [DataMember]
        public double totalOrderAmount { get; set; }
    }
}

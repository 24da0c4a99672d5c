/*
 * Pairs an adjusted date with a holiday type label. Order 1 and 2 fix AdjustedDate ahead of
 * HolidayType on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateDetails
    {
        [DataMember(Order = 1)]
        public DateTime AdjustedDate { get; set; }

        [DataMember(Order = 2)]
        public string HolidayType { get; set; }
    }
}

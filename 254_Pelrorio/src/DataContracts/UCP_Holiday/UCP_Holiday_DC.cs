/*
 * Defines three contracts. The first is a holiday list row whose six members are all strings. The
 * second is a calendar row with a long ID and a DateTime date. The third is a currency with a long
 * ID and a string code. The two holiday shapes overlap in content but not in types, so code that
 * moves data between them must parse ID and HolidayDate one way and format them the other.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCP_Holiday
{
    [DataContract]
    public class HolidaysList
    {
        [DataMember(Order = 1)]
        public string ID { get; set; }
        [DataMember(Order = 2)]
        public string HolidayCcy { get; set; }
        [DataMember(Order = 3)]
        public string HolidayDate { get; set; }
        [DataMember(Order = 4)]
        public string HolidayName { get; set; }
        [DataMember(Order = 5)]
        public string HolidayType { get; set; }
        [DataMember(Order = 6)]
        public string IUFlag { get; set; }
    }
    [DataContract]
    public class HolidayCalendar
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public string HolidayCurrency { get; set; }
        [DataMember(Order = 3)]
        public DateTime HolidayDate { get; set; }
        [DataMember(Order = 4)]
        public string HolidayName { get; set; }
        [DataMember(Order = 5)]
        public string Misc { get; set; }
        [DataMember(Order = 6)]
        public string HolidayType { get; set; }
    }
    [DataContract]
    public class Currency
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public string Code { get; set; }
    }
}

/*
 * Declares two data contracts for holiday rows. The first has a string ID, and the second has an
 * integer ID plus an update timestamp. Both carry the currency, holiday date, name, type, a misc
 * field and the updating user.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class HolidayCalendarImport
    {
        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Because DateTime is a value type, this member reads as DateTime.MinValue rather than
        /// null when the incoming data omits it.
        /// </summary>
        [DataMember]
        public DateTime HolidayDate { get; set; }

        [DataMember]
        public string HolidayName { get; set; }
        
        [DataMember]
        public string HolidayType { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Misc { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
    }

    [DataContract]
    public class HolidayCalendarImport_All
    {
        /// <summary>
        /// Unlike in HolidayCalendarImport, this ID is an int, so an omitted value deserializes to
        /// 0 rather than null.
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public DateTime HolidayDate { get; set; }

        [DataMember]
        public string HolidayName { get; set; }

        [DataMember]
        public string Misc { get; set; }

        [DataMember]
        public string HolidayType { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }
    }
}

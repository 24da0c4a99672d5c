/*
 * Carries the identifying fields of a holiday row (ID, currency, date, name, misc and type), with
 * no update user or update time.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class DeleteRecords_DTO
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Defaults to DateTime.MinValue if the sender omits it.
        /// </summary>
        [DataMember]
        public DateTime HolidayDate { get; set; }

        [DataMember]
        public string HolidayName { get; set; }

        [DataMember]
        public string Misc { get; set; }

        [DataMember]
        public string HolidayType { get; set; }
    }
}

/*
 * Holds the same five holiday fields as UDTSchema_DTO, but names the currency HolidayCcy and the
 * remaining string field Misc instead of Currency and Event.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class UDTSchema_WebDTO
    {
        [DataMember]
        public string HolidayCcy { get; set; }

        /// <summary>
        /// Defaults to DateTime.MinValue when the incoming data omits it.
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

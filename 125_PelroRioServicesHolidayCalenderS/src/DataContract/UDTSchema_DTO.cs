/*
 * Holds one holiday row with a currency, a DateTime holiday date, a name, an Event string and a
 * type, and has no ID or audit fields.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class UDTSchema_DTO
    {
        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public DateTime HolidayDate { get; set; }
        
        [DataMember]
        public string HolidayName { get; set; }

        /// <summary>
        /// This contract has Event in the place where UDTSchema_WebDTO has Misc.
        /// </summary>
        [DataMember]
        public string Event { get; set; }

        [DataMember]
        public string HolidayType { get; set; }

    }
}

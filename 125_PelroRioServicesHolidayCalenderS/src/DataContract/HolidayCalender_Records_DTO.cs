/*
 * Holds a holiday record with the same members as HolidayCalender_Records_API_DTO, except that
 * HolidayDate and Updated_At are typed as DateTime instead of string.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class HolidayCalender_Records_DTO
    {
        [DataMember]
        public string ID { get; set; }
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
        
        /// <summary>
        /// Absent values deserialize to DateTime.MinValue, because a DateTime cannot be null.
        /// </summary>
        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
    }
}

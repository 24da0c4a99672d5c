/*
 * Mirrors a holiday record in which every member, including the holiday date and the update time,
 * is typed as string, so values pass through serialization without any date parsing.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class HolidayCalender_Records_API_DTO
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Kept as a string, so no date format is enforced here and the value is whatever text the
        /// sender supplies.
        /// </summary>
        [DataMember]
        public string HolidayDate { get; set; }

        [DataMember]
        public string HolidayName { get; set; }

        [DataMember]
        public string Misc { get; set; }

        [DataMember]
        public string HolidayType { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
    }
}

/*
 * Carries a holiday record keyed by ID, with the currency named HolidayCcy rather than Currency,
 * DateTime values for the holiday date and the update time, and the updating user.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class SaveHolidayCalender_DTO
    {
        [DataMember]
        public string ID { get; set; }

        /// <summary>
        /// Serialized under the name HolidayCcy, so a sender that supplies the key Currency leaves
        /// this member null.
        /// </summary>
        [DataMember]
        public string HolidayCcy { get; set; }

        [DataMember]
        public string HolidayType { get; set; }

        [DataMember]
        public DateTime HolidayDate { get; set; }

        [DataMember]
        public string HolidayName { get; set; }

        [DataMember]
        public string Misc { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
    }

}

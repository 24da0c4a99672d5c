/*
 * Declares two data contracts that keep every value as a string: one pairs a currency with a
 * holiday date, and the other carries a currency, a type and a from and to date range.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class DC_HolidayCalendarCurrency
    {
        /// <summary>
        /// Order fixes the serialized position, so the currency always comes before the date.
        /// </summary>
        [DataMember(Order = 1)]
        public string HolidayCcy { get; set; }

        [DataMember(Order = 2)]
        public string HolidayDate { get; set; }
    }

    [DataContract]
    public class DC_GetCurrencyHolidayDetails
    {
        [DataMember]
        public string strCCY { get; set; }

        [DataMember]
        public string strType { get; set; }

        [DataMember]
        public string strFromDate { get; set; }

        [DataMember]
        public string strToDate { get; set; }

    }
}

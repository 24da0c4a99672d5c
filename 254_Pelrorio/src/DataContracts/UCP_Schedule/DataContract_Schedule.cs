/*
 * Defines the data shapes used for schedules: holiday dates by currency and exchange, a weekday
 * definition with one string per day plus a fixed-holiday value and a day name, yield curve points
 * with mid, bid and ask rates per tenor in days and curve name, and fetched schedule rows with
 * event, previous, accrual and rule fields.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCP_Schedule
{
    [DataContract]
    public class HolidayCalendar
    {
        [DataMember(Order = 1)]
        public string HolidayCcy { get; set; }
        /// <summary>
        /// HolidayDate is the only typed date here, while the currency and exchange are free text.
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime HolidayDate { get; set; }
        [DataMember(Order = 3)]        
        public string HolidayExchange { get; set; }
    }

    [DataContract]
    public class AssetDef
    {
        [DataMember(Order = 1)]
        public string MON { get; set; }

        [DataMember(Order = 2)]
        public string TUE { get; set; }

        [DataMember(Order = 3)]
        public string WED { get; set; }

        [DataMember(Order = 4)]
        public string THU { get; set; }

        [DataMember(Order = 5)]
        public string FRI { get; set; }

        [DataMember(Order = 6)]
        public string SAT { get; set; }

        [DataMember(Order = 7)]
        public string SUN { get; set; }

        [DataMember(Order = 8)]
        public string FixedHoliday { get; set; }

        [DataMember(Order = 9)]
        public string DayName { get; set; }
    }

    [DataContract]
    public class RatesMultiYieldCurve
    {
        /// <summary>
        /// YCTenorDays is a long while the three rates are float, so each rate keeps only about
        /// seven significant digits.
        /// </summary>
        [DataMember(Order = 1)]
        public long YCTenorDays { get; set; }

        [DataMember(Order = 2)]
        public float YCRateMid { get; set; }

        [DataMember(Order = 3)]
        public float YCRateBid { get; set; }

        [DataMember(Order = 4)]
        public float YCRateAsk { get; set; }

        [DataMember(Order = 5)]
        public string YCCurveName { get; set; }

        [DataMember(Order = 6)]
        public string YCRateCurveType { get; set; }
    }
    /// <summary>
    /// Fetch_Schedules holds its event and accrual dates as strings, unlike HolidayDate, so whoever
    /// fills the row sets their format.
    /// </summary>
    public class Fetch_Schedules
    {
        [DataMember(Order = 1)]
        public string Event_Schedule_Date { get; set; }
                
        [DataMember(Order = 2)]
        public string Event_SchedulePre_Date { get; set; }

        [DataMember(Order = 3)]
        public string RM_Description { get; set; }

        /// <summary>
        /// Rule_Id matches the string Rule_Id in Rule_Shedule, which holds the same kind of value.
        /// </summary>
        [DataMember(Order = 4)]
        public string Rule_Id { get; set; }

        /// <summary>
        /// Sr_No and RS_ID are strings, so ordering rows by them gives text order unless they are
        /// parsed first.
        /// </summary>
        [DataMember(Order = 5)]
        public string Sr_No { get; set; }

        [DataMember(Order = 6)]
        public string Accrual_Start_Date { get; set; }

        [DataMember(Order = 7)]
        public string Accrual_End_Date { get; set; }

        [DataMember(Order = 8)]
        public string RM_Frequency { get; set; }


        /// <summary>
        /// Orders 8 and 9 keep RM_Frequency directly before RM_Action_Class, and the blank lines
        /// between members do not affect that order.
        /// </summary>
        [DataMember(Order = 9)]
        public string RM_Action_Class { get; set; }

        [DataMember(Order = 10)]
        public string RM_User_Facing_Event { get; set; }

        [DataMember(Order = 11)]
        public string RS_ID { get; set; }

        /// <summary>
        /// RM_Misc2 is last at Order 12, so a member added after it would take Order 13.
        /// </summary>
        [DataMember(Order = 12)]
        public string RM_Misc2 { get; set; }


    }
}

/*
 * Holds the parameters that shape a schedule: currency, issue and maturity dates, first and last
 * period boundaries, coupon frequency, holiday currencies, lags, and the options that control
 * stubs and date handling.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Schedule
{
    [DataContract]
    public class ScheduleCSVGen
    {
        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Dates are strings, so their format is whatever producer and consumer agree on, and
        /// nothing here parses or validates them.
        /// </summary>
        [DataMember]
        public string IssueDate { get; set; }

        [DataMember]
        public string MaturityDate_Adjusted { get; set; }

        [DataMember]
        public string MaturityDate_UnAdjusted { get; set; }

        [DataMember]
        public string First_Period_End_Date { get; set; }

        [DataMember]
        public string Last_Period_Start_Date { get; set; }

        [DataMember]
        public string Coupon_Frequency { get; set; }

        /// <summary>
        /// Coupon_Frequency_UserDefined, Payment_Lag and Reset_Lag are plain ints, so when left
        /// unset they serialize as 0 rather than being absent.
        /// </summary>
        [DataMember]
        public int Coupon_Frequency_UserDefined { get; set; }

        [DataMember]
        public string Settlement_HolidayCcy { get; set; }

        [DataMember]
        public string Fixing_HolidayCcy { get; set; }

        [DataMember]
        public string Intermediate_HolidayCcy { get; set; }

        [DataMember]
        public int Payment_Lag { get; set; }

        [DataMember]
        public int Reset_Lag { get; set; }

        /// <summary>
        /// The options from Schedule_From_End to Business_Day_Convention are strings rather than
        /// bools or enums, so any text passes through unchecked.
        /// </summary>
        [DataMember]
        public string Schedule_From_End { get; set; }

        [DataMember]
        public string Maturity_Adjusted { get; set; }

        [DataMember]
        public string Concatenate_Stub { get; set; }

        [DataMember]
        public string Check_End_of_month { get; set; }

        [DataMember]
        public string Schedule_On_IMM_Dates { get; set; }

        [DataMember]
        public string Payment_At_End { get; set; }

        [DataMember]
        public string Fixing_In_Advance { get; set; }


        [DataMember]
        public string Concatenate_Near_Stub { get; set; }

        [DataMember]
        public string Concatenate_Far_Stub { get; set; }

        [DataMember]
        public string Business_Day_Convention { get; set; }


    }
}

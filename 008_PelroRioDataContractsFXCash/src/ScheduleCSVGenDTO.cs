/*
 * Holds the settings for building a schedule: currency, issue and maturity dates, period
 * boundaries, frequency, holiday currencies, lags and a set of switches. All of these are strings
 * except three ints.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/ScheduleCSVGenDTO")]
    public class ScheduleCSVGenDTO
    {

        /// <summary>
        /// No member sets Order, so the wire order is alphabetical by ordinal comparison, not the
        /// declared order. Business_Day_Convention goes first, and Currency follows the Check_,
        /// Concatenate_ and Coupon_ members.
        /// </summary>
        [DataMember]
        public string Currency { get; set; }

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
        /// The three int members cannot be null, so an unset one is sent as 0.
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
        /// The switches from here on are strings, so the contract accepts any text and the reader
        /// decides how to interpret it.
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

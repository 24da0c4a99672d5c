/*
 * Carries one holiday and date calculation result as a data contract: trade, value, spot and other
 * dates, several day counts, and the holiday currency and name. It has no logic of its own.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealEntry.FX
{
    /// <summary>
    /// Every property has DataMember with no Name, so its serialized member name is the property
    /// name exactly as written, including the lower-case isHoliday; renaming a property changes the
    /// wire contract.
    /// </summary>
    [DataContract]
    public class HolidayInfo
    {
        [DataMember]
        public DateTime TradeDate
        {
            get;
            set;
        }
        [DataMember]
        public DateTime ValueDate
        {
            get;
            set;
        }
        [DataMember]
        public DateTime MaturityDate
        {
            get;
            set;
        }
        [DataMember]
        public DateTime FixingDate
        {
            get;
            set;
        }
        [DataMember]
        public DateTime SettlementDate
        {
            get;
            set;
        }
        /// <summary>
        /// ExpiryDays, ForwardDays and DepositDays are long, while the day counts from TOMdays
        /// onward are int, so clients built against this contract must keep the two widths apart.
        /// </summary>
        [DataMember]
        public long ExpiryDays
        {
            get;
            set;
        }
        [DataMember]
        public long ForwardDays
        {
            get;
            set;
        }
        [DataMember]
        public long DepositDays
        {
            get;
            set;
        }
        [DataMember]
        public DateTime SpotDate
        {
            get;
            set;
        }
        /// <summary>
        /// An unset instance reads false here, DateTime.MinValue for every date and zero for every
        /// count, so a default object cannot be told apart from a result that really holds those
        /// values.
        /// </summary>
        [DataMember]
        public bool isHoliday
        {
            get;
            set;
        }
        [DataMember]
        public string HolidayCcy
        {
            get;
            set;
        }
        [DataMember]
        public string HolidayName
        {
            get;
            set;
        }
        [DataMember]
        public DateTime TOMDate
        {
            get;
            set;
        }
        [DataMember]
        public int TOMdays
        {
            get;
            set;
        }
        [DataMember]
        public int SPOTdays
        {
            get;
            set;
        }
        [DataMember]
        public int ONDays
        {
            get;
            set;
        }
        [DataMember]
        public int ONDays_Pair1
        {
            get;
            set;
        }
        [DataMember]
        public int ONDays_Pair2
        {
            get;
            set;
        }
        [DataMember]
        public int TNDays_Pair1
        {
            get;
            set;
        }
        [DataMember]
        public int TNDays_Pair2
        {
            get;
            set;
        }
        [DataMember]
        public int USDTHB_ONDays
        {
            get;
            set;
        }
        [DataMember]
        public int USDTHB_TNDays
        {
            get;
            set;
        }
    }
}

/*
 * Describes one row of a reset-date schedule: observation, payment and accrual dates, a Cashflow
 * DateTime and an integer DayCount, all required on the wire.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCPResetDatesSchedule
{
    [DataContract()]
    public class ResetDatesSchedule
    {
        [DataMember(Order = 1, IsRequired = true)]
        public DateTime ObservationDates { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public DateTime PaymentDate { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime AccrualStartDate { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public DateTime AccrualEndDate { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public DateTime Cashflow { get; set; }
        /// <summary>
        /// DayCount is an int, so an unset value is written as 0 and still satisfies IsRequired.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public int DayCount { get; set; }
    }
}

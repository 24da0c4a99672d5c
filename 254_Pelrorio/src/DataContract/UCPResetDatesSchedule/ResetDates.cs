/*
 * Groups the key dates of one reset calculation into a single serialized record, with FXObsDate
 * held as a string and the other five held as DateTime values.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCPResetDatesSchedule
{
    [DataContract()]
    public class ResetDates
    {
        /// <summary>
        /// IsRequired makes deserialization fail if any of these elements is missing from the
        /// incoming data.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public DateTime TrdDate { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public DateTime EffDate { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime MatDate { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string FXObsDate { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public DateTime FinalPeriodicPaymentDate { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public DateTime SettlementDate { get; set; }
    }
}

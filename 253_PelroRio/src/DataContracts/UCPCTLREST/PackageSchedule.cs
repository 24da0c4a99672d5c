/*
 * Describes one period of a schedule with integer counters and three dates, all optional and
 * written in the order declared.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class PackageSchedule
    {
        [DataMember(Order = 1)]
        public int UPS_RM_ID { get; set; }

        [DataMember(Order = 2)]
        public int UPS_Period { get; set; }

        [DataMember(Order = 3)]
        public DateTime UPS_Period_Start_Date { get; set; }

        [DataMember(Order = 4)]
        public DateTime UPS_Period_End_Date { get; set; }

        [DataMember(Order = 5)]
        public DateTime UPS_Settlement_Date { get; set; }

        /// <summary>
        /// An int, so an absent value deserializes as 0; nothing here checks it against the span
        /// between the start and end dates.
        /// </summary>
        [DataMember(Order = 6)]
        public int UPS_No_business_Days { get; set; }

       
    }
}

/*
 * Carries one schedule period as a WCF data contract: an id, a period number, start, end and
 * settlement dates, and a business-day count. Every member is IsRequired, so deserializing fails
 * when any element is absent.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Package_Schedule
{
    [DataContract]
    public class PackageSchedule
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UPS_RM_ID { set; get; }

        [DataMember(Order = 2, IsRequired = true)]
        public long UPS_Period { set; get; }

        [DataMember(Order = 3, IsRequired = true)]
        public DateTime UPS_Period_Start_Date { set; get; }

        [DataMember(Order = 4, IsRequired = true)]
        public DateTime UPS_Period_End_Date { set; get; }

        [DataMember(Order = 5, IsRequired = true)]
        public DateTime UPS_Settlement_Date { set; get; }

        /// <summary>
        /// Kept as text, so the count is passed on without being parsed or range-checked.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string UPS_No_business_Days { set; get; }
    }
}

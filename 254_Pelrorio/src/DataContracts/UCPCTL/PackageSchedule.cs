/*
 * Holds one schedule period as two ints, three dates and a business-day count, all required and
 * written in Order 1 to 6. The type computes nothing from the dates, and any unset DateTime member
 * goes out as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class PackageSchedule
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int UPS_RM_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public int UPS_Period { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public DateTime UPS_Period_Start_Date { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public DateTime UPS_Period_End_Date { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public DateTime UPS_Settlement_Date { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public int UPS_No_business_Days { get; set; }

    }
}

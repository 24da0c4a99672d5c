/*
 * One schedule row with a DateTime fixing date, an int PS_NM_Id and string code and status. The
 * DateTime and int members are value types, so they are never null and hold DateTime.MinValue and
 * 0 when unset.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ProductScheduleDetails_for_Wiki
    {
        [DataMember(Order = 1, IsRequired = true)]
        public DateTime PS_Fixing_Date{get; set;}
        [DataMember(Order = 2, IsRequired = true)]
        public int PS_NM_Id{get; set;}
        [DataMember(Order = 3, IsRequired = true)]
        public string PS_TSM_Code{get; set;}
        [DataMember(Order = 4, IsRequired = true)]
        public string PS_Status { get; set; }
       
    }
}

/*
 * Carries one product schedule row as a WCF data contract, with ids, fixing and settlement dates,
 * status and active flags, an accrual window, a message format, audit stamps, free-text extras and
 * codes. Every member is IsRequired and their Order values run 1 to 19 in declared order, so the
 * wire sequence matches the source.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Package_Schedule
{
    [DataContract]
    public class ProductScheduleDetails
    {
        /// <summary>
        /// The two integer ids come first, while PS_Id itself travels last as a string, so readers
        /// must not assume every id here is numeric.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int PS_TSM_Id { set; get; }
        [DataMember(Order = 2, IsRequired = true)]
        public int PS_NM_Id { set; get; }
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime PS_Fixing_Date { set; get; }
        /// <summary>
        /// Non-nullable DateTime, so a row with no settlement date still has to send some value,
        /// because the member is required.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public DateTime PS_Settlement_Date { set; get; }
        [DataMember(Order = 5, IsRequired = true)]
        public string PS_Status { set; get; }
        /// <summary>
        /// Yes/no flag kept as a string, so checks compare text rather than a bool.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string PS_Active_YN { set; get; }
        /// <summary>
        /// The accrual start and end dates form a window apart from the fixing and settlement dates
        /// above.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public DateTime PS_Accrual_StartDate { set; get; }
        [DataMember(Order = 8, IsRequired = true)]
        public DateTime PS_Accrual_EndDate { set; get; }
        [DataMember(Order = 9, IsRequired = true)]
        public string PS_Message_Format { set; get; }
        /// <summary>
        /// The created and updated stamps pair a time with a user string for auditing the row.
        /// </summary>
        [DataMember(Order = 10, IsRequired = true)]
        public DateTime PS_Created_AT { set; get; }
        [DataMember(Order = 11, IsRequired = true)]
        public string PS_Created_By { set; get; }
        [DataMember(Order = 12, IsRequired = true)]
        public DateTime PS_Updated_AT { set; get; }
        [DataMember(Order = 13, IsRequired = true)]
        public string PS_Updated_By { set; get; }
        [DataMember(Order = 14, IsRequired = true)]
        public string PS_Remark { set; get; }
        /// <summary>
        /// The three misc strings carry free text with no type or format set here.
        /// </summary>
        [DataMember(Order = 15, IsRequired = true)]
        public string PS_Misc1 { set; get; }
        [DataMember(Order = 16, IsRequired = true)]
        public string PS_Misc2 { set; get; }
        [DataMember(Order = 17, IsRequired = true)]
        public string PS_Misc3 { set; get; }
        [DataMember(Order = 18, IsRequired = true)]
        public string PS_TSM_Code { set; get; }
        [DataMember(Order = 19, IsRequired = true)]
        public string PS_Id { set; get; }
    }
}

/*
 * Data contract for one monitored email entry with 21 required members. Unlike
 * InsertIntoMonitorDOCGENDTO, it keys product, template and entity by Int64 and adds an attachment
 * path and a mode.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SendEmailSettings
{
    [DataContract]
    public class MonitorDOCGENDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string ED_EmailSettingName { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Ed_DealType { get; set; }
        /// <summary>
        /// The three Int64 IDs default to 0 when never assigned, and 0 is sent as a real value, so
        /// a receiver cannot tell an unset ID from an ID of 0.
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public Int64 Ed_Product_ID { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public Int64 Ed_Template_ID { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public Int64 Ed_Entity_ID { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string Ed_Ref_No { get; set; }
        /// <summary>
        /// Ed_Email_Setting_ID stays a string even though the other IDs in this record are Int64.
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public string Ed_Email_Setting_ID { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string EmailTemplatePath { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public string EmailAttachmentPath { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public string ED_EmailSubject { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string EmailAlertName { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public string EmailGroupTo { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string EmailGroupCC { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string EmailGroupBCC { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public string EmailIDTO { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public string EmailIDCC { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public string EmailIDBCC { get; set; }
        /// <summary>
        /// Like the IDs, ED_Date goes out as DateTime.MinValue when it was never set.
        /// </summary>
        [DataMember(IsRequired = true, Order = 18)]
        public DateTime ED_Date { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string ED_EmailStatus { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public string ED_FailureReasons { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string ED_Mode { get; set; }
    }
}

/*
 * Data contract describing one email row to record in the monitor: the setting, deal and product
 * it belongs to, SMTP and sender settings, template, recipient groups and addresses, send date,
 * status, failure reasons and five misc fields. Members 1 to 33 are all required on the wire,
 * while Entity_ID has no DataMember and so exists only in process.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SendEmailSettings
{
    [DataContract]
    public class InsertIntoMonitorDOCGENDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string ED_EmailSettingName { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Ed_DealType { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Ed_Subtype { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Ed_ProductCode { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string Ed_Ref_No { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string Ed_data_type { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public string Ed_Email_Setting_ID { get; set; }
        /// <summary>
        /// The SMTP port and the SSL and authentication switches are strings here, unlike the int
        /// and bool members of the credential DTOs, so any conversion happens in the code that
        /// reads them.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public string SMTPSeverName { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public string SMTPPortNo { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public string SenderName { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string SenderEmail { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public string UserAuthentication { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string IsSSL { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string EmailTemplatePath { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public string ED_EmailSubject { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public string EmailAlertName { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public string ED_TS_ID { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public string ED_Template_ID { get; set; }
        /// <summary>
        /// Group and individual recipients are kept apart for To, CC and BCC, and these strings are
        /// neither split nor merged here.
        /// </summary>
        [DataMember(IsRequired = true, Order = 19)]
        public string EmailGroupTo { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public string EmailGroupCC { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string EmailGroupBCC { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public string EmailIDTO { get; set; }
        [DataMember(IsRequired = true, Order = 23)]
        public string EmailIDCC { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public string EmailIDBCC { get; set; }
        /// <summary>
        /// ED_Date is a value type, so an instance whose date was never set still sends
        /// DateTime.MinValue rather than an empty element.
        /// </summary>
        [DataMember(IsRequired = true, Order = 25)]
        public DateTime ED_Date { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public string ED_EmailStatus { get; set; }
        [DataMember(IsRequired = true, Order = 27)]
        public string ED_FailureReasons { get; set; }
        [DataMember(IsRequired = true, Order = 28)]
        public string ED_RestrictedEmail { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public string misc1 { get; set; }
        [DataMember(IsRequired = true, Order = 30)]
        public string misc2 { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public string misc3 { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public string misc4 { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public string misc5 { get; set; }
        /// <summary>
        /// Without a DataMember attribute this property is skipped by the data contract serializer,
        /// so its value is lost across a service call and arrives as null on the receiving side.
        /// </summary>
        public string Entity_ID { get; set; }
    }
}

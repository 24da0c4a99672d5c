/*
 * Data contract carrying SMTP connection settings together with one message's recipients, subject,
 * body and optional attachment path, in 13 required members.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SendEmailSettings
{
    [DataContract]
    public class GenericEmailCredentialDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string SmtpServer_Host { get; set; }

        /// <summary>
        /// The port is an int, unlike the string port fields of the monitor DTOs, so a non-numeric
        /// value fails at deserialization rather than later.
        /// </summary>
        [DataMember(IsRequired = true, Order = 2)]
        public int SmtpServer_PortNo { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public bool UseDefaultCredential { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public bool Enable_SSL { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string Email_To { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string Email_CC { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string Email_From { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string EmailSender_Password { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string Email_Subject { get; set; }

        /// <summary>
        /// Email_IsAttachment and Email_Attachment_Path are separate members, and nothing here ties
        /// the path to the flag, so the consumer decides which one to follow.
        /// </summary>
        [DataMember(IsRequired = true, Order = 10)]
        public bool Email_IsAttachment { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string Email_Attachment_Path { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public string EmailBody { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string UserName { get; set; }
    }
}

/*
 * Data contract with SMTP connection settings and message details for a verification email, close
 * to GenericEmailCredentialDTO but built around a template path and reply-to address rather than
 * an inline body.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.SendEmailSettings
{
    [DataContract]
    public class VerificationEmailCredentialDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string SmtpServer_Host { get; set; }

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

        /// <summary>
        /// Because Email_ReplyTo sits at Order 7, the following members are numbered differently
        /// from their counterparts in GenericEmailCredentialDTO; for example, Email_From is 8 here
        /// and 7 there.
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public string Email_ReplyTo { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string Email_From { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string EmailSender_Password { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string Email_Attachment_Path { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string UserName { get; set; }

        /// <summary>
        /// No member carries body text; only this template path is sent.
        /// </summary>
        [DataMember(IsRequired = true, Order = 12)]
        public string FullTemplatePath { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string Email_Subject { get; set; }

        /// <summary>
        /// EntityID is an Int64 and is sent as 0 when never assigned.
        /// </summary>
        [DataMember(IsRequired = true, Order = 14)]
        public Int64 EntityID { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string FIXTAG { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string DisplayName { get; set; }
    }
}

/*
 * Holds data for outgoing email. MonitorTableParameter is a settable property bag for deal
 * references, SMTP settings, recipients, message content, status and entity fields.
 * SendEmailParams bundles the recipient strings, subject, body, sender, attachment path and the
 * SmtpClient and MailMessage objects for one send. Neither type validates or sends anything; each
 * property keeps whatever a caller assigns.
 */
using System;
using System.Net.Mail;

namespace PelroRio.Services.SendEmailSettings
{
    /// <summary>
    /// Unassigned value-type properties keep their type defaults: ED_SMTPPortNo and
    /// Email_Limit_Counter are 0, ED_UserAuthentication and ED_IsSSL are false, ED_Date is
    /// DateTime.MinValue and ED_EmailStatus is the null character. Strings and Ed_data start as
    /// null.
    /// </summary>
    public class MonitorTableParameter
    {
        public string Ed_DealType { get; set; }
        public string Ed_DealSubtype { get; set; }
        public string Ed_ProductCode { get; set; }
        public string Ed_Ref_No { get; set; }
        public byte[] Ed_data { get; set; }
        public string Ed_data_type { get; set; }
        public string Ed_Email_Setting_ID { get; set; }
        public string ED_DealNo { get; set; }
        public string ED_EmailSettingName { get; set; }
        public string ED_DataType { get; set; }
        public string ED_SMTPSeverName { get; set; }
        public int ED_SMTPPortNo { get; set; }
        public string ED_UserPAssword { get; set; }

        public string ED_UserPAsswordNonPublic { get; set; }
        public string ED_SenderName { get; set; }
        public string ED_SenderEmail { get; set; }
        public bool ED_UserAuthentication { get; set; }
        public bool ED_IsSSL { get; set; }
        public string ED_EmailTemplatePath { get; set; }
        public string ED_EmailSubject { get; set; }
        public string ED_EmailBody { get; set; }
        public string ED_EmailFileAttachment { get; set; }
        public DateTime ED_Date { get; set; }
        public char ED_EmailStatus { get; set; }
        public string ED_FailureReasons { get; set; }
        public string ED_EmailAlertName { get; set; }
        public string ED_EmailGroupTo { get; set; }
        public string ED_EmailGroupCC { get; set; }
        public string ED_EmailGroupBCC { get; set; }
        public string ED_EmailIDTO { get; set; }
        public string ED_EmailIDCC { get; set; }
        public string ED_EmailIDBCC { get; set; }
        public string ED_TS_ID { get; set; }
        public string ED_Template_ID { get; set; }
        public string ED_AppUserID { get; set; }
        public string ED_Subject { get; set; }
        public string Ens_ID { get; set; }
        public long Entity_ID { get; set; }
        public string Ens_misc4 { get; set; }
        public string Ens_misc5 { get; set; }
        public string Ens_misc6 { get; set; }
        public string AttachmentFullPath { get; set; }
        public string ExecutionMode { get; set; }

        public long Product_ID { get; set; }
        public string RestrictedEmail { get; set; }
        public string misc1 { get; set; }
        public string misc2 { get; set; }
        public string misc3 { get; set; }
        public string misc4 { get; set; }
        public string misc5 { get; set; }
        public string ED_Customer_id { get; set; }
        public string ED_UserName { get; set; }
        public string APIFilePath { get; set; }
        public string cfg_APIFilePath { get; set; }
        public int Email_Limit_Counter { get; set; }
        /// <summary>
        /// C# names are case-sensitive, so Entity_id is a separate property from Entity_ID, and
        /// Ens_Misc4 is separate from Ens_misc4. Assigning one of a pair leaves the other
        /// unchanged.
        /// </summary>
        public long Entity_id { get; set; }
        public string Ens_Misc1 { get; set; }
        public string Ens_Misc2 { get; set; }
        public string Ens_Misc3 { get; set; }
        public string Ens_Misc4 { get; set; }
        public string Entity_Code { get; set; }
        public string Entity_Name { get; set; }
        public string BodyHtmlFileName { get; set; }
        public string Ens_Misc7 { get; set; }
        public string Ens_Misc8 { get; set; }
        public string Ens_Misc9 { get; set; }
        public string Ens_Misc10 { get; set; }
    }

    /// <summary>
    /// It has no access modifier, so it is internal and visible only within its own assembly.
    /// </summary>
    class SendEmailParams
    {
        /// <summary>
        /// The argument order does not match the assignment order below. The sender comes fifth,
        /// before the body, so a call such as (to, cc, bcc, subject, from, body, client, message,
        /// path) maps "from" to MailFrom and "body" to EmailBody.
        /// </summary>
        public SendEmailParams(string _MailTo, string _MailCc, string _MailBCC, string _EmailSubject, string _MailFrom, string _EmailBody, SmtpClient SmtpServer, MailMessage mail, string _FilePath1)
        {
            this.MailTo = _MailTo;
            this.MailCc = _MailCc;
            this.MailBCC = _MailBCC;
            this.EmailSubject = _EmailSubject;
            this.EmailBody = _EmailBody;
            // SmtpClient and MailMessage are reference types, so this object holds the same
            // instances the caller passed, not copies. Changes made through either reference are
            // seen by both.
            this.SmtpServer = SmtpServer;
            this.mail = mail;
            this.FilePath = _FilePath1;
            this.MailFrom = _MailFrom;
        }

        public string MailTo { get; set; }
        public string MailCc { get; set; }
        public string MailBCC { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
        public SmtpClient SmtpServer { get; set; }
        public MailMessage mail { get; set; }

        public string FilePath { get; set; }
        public string MailFrom { get; set; }
    }
}

/*
 * Wrapped message contract named EmailCredential that bundles an SMTP host, port and login with a
 * list of InsertIntoMonitorDTO rows in one message body.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.MessageContracts.SendEmailSettings
{
    [MessageContract(IsWrapped = true, WrapperName = "EmailCredential")]
    public class EmailCredential
    {
        [MessageBodyMember(Order = 0)]
        public string SmtpHost { get; set; }

        /// <summary>
        /// Each list entry carries its own SMTP and recipient fields, separate from the top-level
        /// ones here.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public List<InsertIntoMonitorDTO> oInsertIntoMonitorDTO { get; set; }

        [MessageBodyMember(Order = 2)]
        public string PortNumber { get; set; }

        [MessageBodyMember(Order = 3)]
        public string UserName { get; set; }

        [MessageBodyMember(Order = 4)]
        public string password { get; set; }

        /// <summary>
        /// Members from Order 5 onward are private: WCF message contracts serialize body members
        /// regardless of access, but only code inside this class can set or read them.
        /// </summary>
        [MessageBodyMember(Order = 5)]
        private bool UserAuthentication { get; set; }

        [MessageBodyMember(Order = 6)]
        private bool EnableSsl { get; set; }

        [MessageBodyMember(Order = 7)]
        private string MailFrom { get; set; }

        [MessageBodyMember(Order = 8)]
        private string[] MailTo { get; set; }

        [MessageBodyMember(Order = 9)]
        private string[] MailBCC { get; set; }

        [MessageBodyMember(Order = 10)]
        private string[] MailCC { get; set; }

        [MessageBodyMember(Order = 11)]
        private string Subject { get; set; }

        [MessageBodyMember(Order = 12)]
        private string Body { get; set; }

        [MessageBodyMember(Order = 13)]
        private string AttachmentPath { get; set; }
    }
}

/*
 * Holds outgoing mail server, sender, recipient and subject settings as a WCF data contract, with
 * three bool switches for SSL, attachments and an HTML body.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_Email_Settings")]
    public class PelroRio_Email_Settings
    {
        [DataMember]
        public String Outgoing_Mail_Server_Name { get; set; }
        /// <summary>
        /// The port is a string, so callers must parse it before opening a connection.
        /// </summary>
        [DataMember]
        public String Outgoing_Mail_Server_Port { get; set; }
        [DataMember]
        public String Default_Mail_Sender_Address { get; set; }

        [DataMember]
        public String Display_Name { get; set; }
        [DataMember]
        public String Default_Mail_Sender_Password { get; set; }
        [DataMember]
        public String Default_Mail_To_Address { get; set; }
        [DataMember]
        public String Default_Mail_Cc_Address { get; set; }

        [DataMember]
        public Boolean SSL_Enabled { get; set; }
        [DataMember]
        public String Email_Subject { get; set; }
        [DataMember]
        public Boolean IsAttachement { get; set; }
        [DataMember]
        public Boolean IsHTMLBody { get; set; }
        /// <summary>
        /// The three assignments repeat the bool default of false. On deserialization the
        /// constructor is skipped, and a missing element leaves the same false value.
        /// </summary>
        public PelroRio_Email_Settings()
        {
            this.IsHTMLBody = false;
            this.SSL_Enabled = false;
            this.IsAttachement = false;
        }
    }
}

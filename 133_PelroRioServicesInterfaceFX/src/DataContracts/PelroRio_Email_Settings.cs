/*
 * Holds outgoing mail settings for one delivery channel: server and port, sender identity and
 * credentials, default recipients, subject text, and flags for SSL and attachments.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_Email_Settings")]
    public class PelroRio_Email_Settings
    {
        [DataMember]
        public String Outgoing_Mail_Server_Name { get; set; }

        /// <summary>
        /// The port is a string while SSL_Enabled and IsAttachement are bools; the bools
        /// deserialize to false when absent.
        /// </summary>
        [DataMember]
        public String Outgoing_Mail_Server_Port { get; set; }

        [DataMember]
        public String Default_Mail_Sender_Address { get; set; }

        [DataMember]
        public String Display_Name { get; set; }

        [DataMember]
        public String Default_Mail_Sender_Password { get; set; }

        /// <summary>
        /// To and Cc addresses are each a single string, so how several recipients would be written
        /// into one is left to the reader.
        /// </summary>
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
    }
}

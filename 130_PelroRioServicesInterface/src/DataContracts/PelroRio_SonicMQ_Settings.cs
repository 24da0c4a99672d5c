/*
 * Holds the connection URL, sender and receiver queue names, credentials, communication mode,
 * timeout and correlation method for a messaging link. Every member is a string with no default.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_SonicMQ_Settings")]
    public class PelroRio_SonicMQ_Settings
    {
        [DataMember]
        public String URL { get; set; }
        [DataMember]
        public String Sender_Queue { get; set; }
        [DataMember]
        public String User_Name { get; set; }
        [DataMember]
        public String Password { get; set; }
        [DataMember]
        public String Communication_Mode { get; set; }
        [DataMember]
        public String Receiver_Queue { get; set; }
        /// <summary>
        /// TimeOut is text, so its unit and parsing are left to the code that reads it.
        /// </summary>
        [DataMember]
        public String TimeOut { get; set; }

        [DataMember]
        public String Correlating_Method { get; set; }
    }
}

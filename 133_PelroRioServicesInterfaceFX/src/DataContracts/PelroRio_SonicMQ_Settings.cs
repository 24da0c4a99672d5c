/*
 * Configures a queue-based request channel: broker URL, sender and receiver queues, credentials,
 * communication mode, timeout and correlation method.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_SonicMQ_Settings")]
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
        /// TimeOut is a string, so its unit and numeric parsing are left to the reader, and it is
        /// null when absent.
        /// </summary>
        [DataMember]
        public String TimeOut { get; set; }

        [DataMember]
        public String Correlating_Method { get; set; }
    }
}

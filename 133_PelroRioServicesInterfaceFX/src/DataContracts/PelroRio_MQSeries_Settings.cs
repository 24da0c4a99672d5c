/*
 * Holds separate export and import queue settings, each with manager, queue, channel and port,
 * plus a shared server name and SSL flag for a message-queue channel.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_MQSeries_Settings")]
    public class PelroRio_MQSeries_Settings
    {
        [DataMember]
        public String Export_Queue_Manager { get; set; }

        [DataMember]
        public String Export_Queue_Name { get; set; }

        [DataMember]
        public String Export_Queue_Channel_Name { get; set; }

        /// <summary>
        /// Export_Port_Number is an Int32 that deserializes to 0 when absent, while
        /// Import_Port_Number is a string that deserializes to null, so the two ports are read
        /// differently.
        /// </summary>
        [DataMember]
        public Int32 Export_Port_Number { get; set; }

        [DataMember]
        public String Import_Queue_Manager { get; set; }

        [DataMember]
        public String Import_Queue_Name { get; set; }

        [DataMember]
        public String Import_Queue_Channel_Name { get; set; }

        [DataMember]
        public String Import_Port_Number { get; set; }
        
        /// <summary>
        /// SSL_Enabled and ServerName are single members covering both the export and import sides.
        /// </summary>
        [DataMember]
        public Boolean SSL_Enabled { get; set; }

        [DataMember]
        public String ServerName { get; set; } 
    }
}

/*
 * Groups connection settings for one messaging endpoint: server, credentials, port, delivery mode,
 * destination, topic or queue, VPN and SSL options, serialized alphabetically as a nested contract
 * of INTMAP_Settings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_BrarariaAPI_Settings")]
    public class PelroRio_BrarariaAPI_Settings
    {
        [DataMember]
        public String ServerName { get; set; }

        [DataMember]
        public String UserName { get; set; }

        [DataMember]
        public String Password { get; set; }

        /// <summary>
        /// Port_No is a string, so its numeric form and range are not checked here and it has to be
        /// parsed by the reader.
        /// </summary>
        [DataMember]
        public String Port_No { get; set; }

        [DataMember]
        public String Delivery_Mode { get; set; }

        [DataMember]
        public String Destination { get; set; }

        [DataMember]
        public String Topic_Name { get; set; }

        [DataMember]
        public String Queue_Name { get; set; }

        [DataMember]
        public String VPN_Name { get; set; }

        [DataMember]
        public String SSL_Protocal { get; set; }

        [DataMember]
        public String SSL_Trust_Store_Directory { get; set; }
    }
}

/*
 * Holds HTTP POST delivery settings: the target URL, credentials, and three names for the request
 * variables carrying the message, user name and password.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_HTTPPOST_Settings")]
    public class PelroRio_HTTPPOST_Settings
    {
        [DataMember]
        public String URL { get; set; }

        [DataMember]
        public String UserName { get; set; }

        [DataMember]
        public String Password { get; set; }

        /// <summary>
        /// The three _Variable members are separate strings from URL, UserName and Password, and
        /// this class pairs none of them.
        /// </summary>
        [DataMember]
        public String Message_Variable { get; set; }

        [DataMember]
        public String UserName_Variable { get; set; }

        [DataMember]
        public String Password_Variable { get; set; }
    }
}

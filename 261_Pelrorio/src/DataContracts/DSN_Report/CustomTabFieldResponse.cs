/*
 * Holds one custom tab field row as seven string data members that the data contract serializer
 * writes and reads by their Order values, from Type through Web_Service_Path.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{    
    [DataContract]
    public class CustomTabFieldResponse
    {
        [DataMember(Order = 1)]
        public string Type { get; set; }

        [DataMember(Order = 2)]
        public string Tab_Name { get; set; }

        [DataMember(Order = 3)]
        public string Intersection_Field { get; set; }

        [DataMember(Order = 4)]
        public string UCP_Clone_Inward { get; set; }

        [DataMember(Order = 5)]
        public string UCP_Clone_Outward { get; set; }

        /// <summary>
        /// Active_YN is plain text rather than a bool, so nothing here checks or converts the value
        /// the sender supplies.
        /// </summary>
        [DataMember(Order = 6)]
        public string Active_YN { get; set; }

        [DataMember(Order = 7)]
        public string Web_Service_Path{get; set; }
    }
}

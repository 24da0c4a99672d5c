/*
 * Holds one entity's output folder and link prefix, filled by the response service from entity
 * configuration and marked for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ClientReportingResAPI
{
    [DataContract]
    public class Config_Data
    {
        [DataMember]
        public String CONFIG_ClientReporting_Response_Link { get; set; }
        [DataMember]
        public String CONFIG_ClientReporting_Response { get; set; }

    }
}

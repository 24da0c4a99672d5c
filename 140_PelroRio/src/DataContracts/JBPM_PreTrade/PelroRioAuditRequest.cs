/*
 * Client and session details sent with every request. The shown service reads only two of them.
 * AuditActionBy becomes the logger's user id, or "NOUSR" when empty. LogFilePath becomes the log
 * directory; it is replaced from the INI ServiceLogPath key, or the temp folder, when empty or not
 * an existing directory.
 */
using System.Runtime.Serialization;
using System;

namespace PelroRio.DataContracts.JBPM_PreTrade
{
    [DataContract]
    public class PelroRioAuditRequest
    {
        [DataMember]
        public string ClientIP { get; set; }
        [DataMember]
        public string ClientMachineName { get; set; }
        [DataMember]
        public string ClientOperatingSystem { get; set; }
        [DataMember]
        public string ApplicationStartupPath { get; set; }
        [DataMember]
        public string ApplicationMode { get; set; }
        [DataMember]
        public string AuditActionBy { get; set; }
        [DataMember]
        public int AuditUserHomeEntityID { get; set; }
        [DataMember]
        public string AuditUserRole { get; set; }
        [DataMember]
        public DateTime AuditUserSessionStartedAt { get; set; }
        [DataMember]
        public string LogFilePath { get; set; }
    }
}

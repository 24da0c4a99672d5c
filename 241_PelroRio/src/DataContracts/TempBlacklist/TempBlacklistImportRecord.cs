/*
 * Data contracts for the temp blacklist import service: the request a client sends, the audit
 * details nested in it, the one-code record that the parser hands to the save step, and a snapshot
 * of the INI Log section that the service returns on request. Only members marked DataMember go
 * over the wire, and the record type has none, so its code is never serialized as a data member.
 */
using PelroRio.SVCLib.Core.Util;
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.TempBlacklist
{
    [DataContract]
    public class TempBlacklist_Request : TempBlacklistInterfaceRequest
    {
        // Any additional parameters related to another export interface. Currently there are none
    }

    [DataContract]
    public class TempBlacklistInterfaceRequest
    {
        /// <summary>
        /// AuditInfo starts non-null so the service can read its fields without a check, while
        /// ProductCode is left null. The data contract serializer does not run constructors when it
        /// deserializes, so these defaults hold only for instances built in code.
        /// </summary>
        public TempBlacklistInterfaceRequest()
        {
            AuditInfo = new PelroRioAuditRequest();
            TemplateCode = string.Empty;
            EventCode = string.Empty;
        }

        [DataMember]
        public string ProductCode { get; set; }
        [DataMember]
        public string TemplateCode { get; set; }
        [DataMember]
        public string EventCode { get; set; }
        [DataMember]
        public PelroRioAuditRequest AuditInfo { get; set; }
    }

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
    }


    [DataContract]
    public class TempBlacklistImportRecord
    {
        public string MurexCode { get; set; }
    }

    [DataContract]
    public class INIParameters
    {
        /// <summary>
        /// Internal, so only this assembly can create one; each value is read from the INI reader
        /// when the object is built, with a default used when the key is absent.
        /// </summary>
        internal INIParameters()
        {
            LogLevel = INI_LogLevel();
            LogFormat = INI_LogFormat();
            LogGrowthIsControlled = INI_LogGrowthIsControlled();
            FileSizeLimitInKBs = INI_MaximumSizeAllowedForLogFileInKBs();
        }
        [DataMember]
        public string LogLevel { get; set; }
        [DataMember]
        public string LogFormat { get; set; }
        [DataMember]
        public bool LogGrowthIsControlled { get; set; }
        [DataMember]
        public int FileSizeLimitInKBs { get; set; }

        private string INI_LogLevel()
        {
            return PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "DEBUG");
        }
        private string INI_LogFormat()
        {
            return PELRORIO_INI_READER.Instance().Read("Log", "LogFormat", "INTERNAL");
        }
        private bool INI_LogGrowthIsControlled()
        {
            // The test is case-sensitive: YES or Y gives true, while yes or NO gives false.
            return PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").StartsWith("Y");
        }
        private int INI_MaximumSizeAllowedForLogFileInKBs()
        {
            int value;
            string sValue = PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024");
            // A value such as 2MB fails to parse and falls back to the same 1024 KB used as the
            // read default.
            if (!int.TryParse(sValue, out value)) 
            {
                value = 1024; // 1MB as default / ini file is simple lacking required tag or value data
            }
            return value;
        }
    }
}

/*
 * Declares the serializable request types the profiling service receives, and a settings object
 * filled from the INI reader. PelroRioAuditRequest carries client and session details.
 * CESPROFILERequest adds product, template and event codes plus an embedded audit request, and the
 * three import and export request types inherit it unchanged. INIParameters reads four values from
 * the Log section when constructed, turning the growth flag into a bool and the size limit into an
 * int.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Profiling
{
    /// <summary>
    /// ProfilingDataProvider copies only ClientIP, ClientMachineName, ClientOperatingSystem,
    /// ApplicationStartupPath, ApplicationMode and AuditActionBy into the audit XML. The other
    /// three members travel with the request but are not read there.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/09/MAR/2022/PelroRioAuditRequest/")]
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

    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/")]
    public class CESPROFILERequest
    {
        /// <summary>
        /// Gives new instances a non-null AuditInfo and empty codes, leaving ProductCode null.
        /// DataContractSerializer does not run constructors, so deserialized requests keep whatever
        /// the message supplied.
        /// </summary>
        public CESPROFILERequest()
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

    /// <summary>
    /// Adds no members; its own contract namespace lets this request type be told apart from the
    /// others when serialized.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/10/MAR/2022/MDADataImportRequest/")]
    public class MDADataImportRequest : CESPROFILERequest
    {
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/10/MAR/2022/MDCDataImportRequest/")]
    public class MDCDataImportRequest : CESPROFILERequest
    {
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/15/MAR/2022/POSDataExportRequest/")]
    public class POSDataExportRequest : CESPROFILERequest
    {
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/TEBADI/18/AUG/2017/INIParameters/")]
    public class INIParameters
    {
        /// <summary>
        /// Each setting is read once here, so an existing instance does not pick up later changes
        /// to the INI file.
        /// </summary>
        internal INIParameters()
        {
            this.LogLevel = INI_LogLevel();
            this.LogFormat = INI_LogFormat();
            this.LogGrowthIsControlled = INI_LogGrowthIsControlled();
            this.FileSizeLimitInKiloBytes = INI_MaximumSizeAllowedForLogFileInKiloBytes();
        }

        [DataMember]
        public string LogLevel { get; set; }
        [DataMember]
        public string LogFormat { get; set; }
        [DataMember]
        public bool LogGrowthIsControlled { get; set; }
        [DataMember]
        public int FileSizeLimitInKiloBytes { get; set; }

        private string INI_LogLevel()
        {
            return PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "DEBUG");
        }

        private string INI_LogFormat()
        {
            return PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogFormat", "INTERNAL");
        }

        private bool INI_LogGrowthIsControlled()
        {
            string YesNo = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES");
            // The test is case-sensitive: "YES" or "Y" gives true, while "yes" or "No" gives
            // false.
            return (YesNo.StartsWith("Y"));
        }

        private int INI_MaximumSizeAllowedForLogFileInKiloBytes()
        {
            int size = 0;
            // Text that is not an integer falls back to 1024, while any parsed integer is kept,
            // including 0 or a negative value.
            if (!int.TryParse(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out size))
            {
                size = 1024;
            }
            return size;
        }
    }
}

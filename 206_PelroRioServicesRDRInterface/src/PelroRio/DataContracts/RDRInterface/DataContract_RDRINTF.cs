/*
 * Data contracts for the RDR interface: a request base carrying audit details, a counterparty
 * import record whose serialized field names differ from its property names, an action response,
 * and log settings read from the INI file when the object is constructed. The basket and
 * counterparty requests add nothing to the base request.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.RDRInterface
{
    [DataContract]
    public class RDR_BasketRequest : RDRInterfaceRequest { }

    [DataContract]
    public class CPTYDataImportRecord
    {
        /// <summary>
        /// The Name value sets the serialized key, so incoming data must use "Legal_Name" while
        /// code reads CounterpartName; the same holds for the next four members.
        /// </summary>
        [DataMember(Name = "Legal_Name")]
        public string CounterpartName { get; set; }
        [DataMember(Name = "LEI")]
        public string LEID { get; set; }
        [DataMember(Name = "Role_Identifier")]
        public string MurexCode { get; set; }
        [DataMember(Name = "Fiscal_Country_of_Residence")]
        public string FiscalCountry { get; set; }
        [DataMember(Name = "Legal_Entity_Field")]
        public string EntityField { get; set; }
        /// <summary>
        /// Audit fields are plain strings, so no date format is checked on import.
        /// </summary>
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
    }

    [DataContract]
    public class RDR_CPTYRequest : RDRInterfaceRequest { }

    [DataContract]
    public class RDRInterfaceRequest
    {
        /// <summary>
        /// These defaults apply only when the object is built in code; DataContractSerializer does
        /// not run constructors when deserializing. ProductCode is left null.
        /// </summary>
        public RDRInterfaceRequest()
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
    public class PelroRioActionResponse
    {
        /// <summary>
        /// Starts as unsuccessful with an empty message, so a caller must set Status explicitly to
        /// report success.
        /// </summary>
        internal PelroRioActionResponse()
        {
            ResponseMessage = string.Empty;
            Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
        }

        [DataMember]
        public string ResponseMessage { get; set; }

        [DataMember]
        public NDLib.Core.Com.Core_Const.ProcessStatus Status { get; set; }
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
    public class INIParameters
    {
        /// <summary>
        /// Each property is filled once from the INI file at construction; later changes to the
        /// file do not reach an existing instance.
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


        #region "Private Methods"

        private string INI_LogLevel()
        {
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "DEBUG");
        }

        private string INI_LogFormat()
        {
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogFormat", "INTERNAL");
        }

        private bool INI_LogGrowthIsControlled()
        {
            // The match is case-sensitive: "YES" or "Y" gives true, while "yes" or "NO" gives
            // false.
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").StartsWith("Y");
        }

        private int INI_MaximumSizeAllowedForLogFileInKBs()
        {
            int nKBs;
            // A value that does not parse as an int falls back to 1024; for example, "2MB" gives
            // 1024.
            if (!int.TryParse(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out nKBs))
            {
                nKBs = 1024;
            }
            return nKBs;
        }

        #endregion

    }

}

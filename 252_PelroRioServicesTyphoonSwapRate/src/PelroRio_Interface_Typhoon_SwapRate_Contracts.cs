using System;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.Util;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Typhoon_SwapRate
{
    [ServiceContract()]
    public interface ITyphoon_SwapRate
    {
        /// <summary>  
        /// Saves the counterparty details.  
        /// </summary>  
        /// <param name="SwapRateRequest">The swap rate request.</param>  
        /// <param name="swapRateResponses">The swap rate responses.</param> 
        /// <returns>true when the swap rates were saved</returns>
        [OperationContract()]
        bool SaveCounterpartyDetails(DataContracts.Typhoon_SwapRate.Typhoon_SwapRateReq SwapRateRequest, DataContracts.Typhoon_SwapRate.SwapRateResponse[] swapRateResponses);

        /// <summary>
        /// Get_TyphoonSwapRate_TemplateMapping
        /// </summary>
        [OperationContract()]
        DataContracts.Typhoon_SwapRate.DC_INTMAPDetails[] Get_TyphoonSwapRate_TemplateMapping(DataContracts.Typhoon_SwapRate.Typhoon_SwapRateReq SwapRateRequest, string TemplateCode, string EventCode, string ProductCode, long EntityID);

        /// <summary>
        /// Get Swaprate Generator List
        /// </summary>
        /// <param name="SwapRateRequest"></param>
        /// <returns>string array</returns>
        [OperationContract()]
        string[] GetSwapRateGeneratorList(DataContracts.Typhoon_SwapRate.Typhoon_SwapRateReq SwapRateRequest);

        [OperationContract()]
        DataContracts.Typhoon_SwapRate.INIParameters GetINIParams();

        /// <summary>
        /// Get Typhoon SwapRate ApiKey
        /// </summary>
        /// <param name="SwapRateRequest"></param>
        /// <returns>string</returns>
        [OperationContract()]        
        string GetTyphoon_SwapRate_ApiKey(DataContracts.Typhoon_SwapRate.Typhoon_SwapRateReq SwapRateRequest);
    }
}

namespace PelroRio.DataContracts.Typhoon_SwapRate
{
    #region "DataContracts"

    [DataContract()]
    public class SwapRateResponse
    {
        [DataMember()]
        public string instrumentName { set; get; }

        [DataMember()]
        public string currency { set; get; }

        [DataMember()]
        public string generator { set; get; }

        [DataMember()]
        public decimal maturity { set; get; }

        [DataMember()]
        public decimal mid { set; get; }
    }

    [DataContract()]
    public class DC_INTMAPDetails
    {
        [DataMember()]
        public string HTTPMethod { set; get; }

        [DataMember()]
        public string URLPATH { set; get; }

        [DataMember()]
        public string CertificatePath { set; get; }

        [DataMember()]
        public string CertPassword { set; get; }

        [DataMember()]
        public string ProductName { set; get; }

        [DataMember()]
        public string EventName { set; get; }

        [DataMember()]
        public string LogFilePath { set; get; }

    }

    [DataContract()]
    public class Typhoon_SwapRateReq : Typhoon_SwapRateRequest
    {
    }

    /// <summary>
    /// SwapRate Request
    /// </summary>
    [DataContract()]
    public class Typhoon_SwapRateRequest
    {
        public Typhoon_SwapRateRequest() 
        {
            this.AuditInfo = new PelroRioAuditRequest();
            this.TemplateCode = string.Empty;
            this.EventCode = string.Empty;
        }

        [DataMember()]
        public string ProductCode { set; get; }          
        
        [DataMember()]
        public string TemplateCode { set; get; } 

        [DataMember()]
        public string EventCode { set; get; }

        [DataMember()]
        public PelroRioAuditRequest AuditInfo { set; get; }
    }

    [DataContract()]
    public class PelroRioAuditRequest
    {
        /// <summary>
        /// "Client IP Address"
        /// </summary>
        [DataMember()]
        public string ClientIP { set; get; }

        /// <summary>
        /// "Machine Name"
        /// </summary>
        [DataMember()]
        public string ClientMachineName { set; get; }
        /// <summary>
        /// "Operating System of the Machine from which the service is being called"
        /// </summary>
        [DataMember()]
        public string ClientOperatingSystem { set; get; }
        /// <summary>
        /// "Calling Application's Path, if deployed desktop. If running on Web, then this will be WebServicePath"
        /// </summary>
        [DataMember()]
        public string ApplicationStartupPath { set; get; }
        /// <summary>
        /// The application mode, whether web based or desktop
        /// </summary>
        [DataMember()]
        public string ApplicationMode { set; get; }
        /// <summary>
        /// Logged in user trying to perform the service call
        /// </summary>
        [DataMember()]
        public string AuditActionBy { set; get; }
        /// <summary>
        /// "User's Entity ID"
        /// </summary>
        [DataMember()]
        public int AuditUserHomeEntityID { set; get; }
        /// <summary>
        /// "User Role"
        /// </summary>
        [DataMember()]
        public string AuditUserRole { set; get; }
        /// <summary>
        /// "Start time of the application"
        /// </summary>
        [DataMember()]
        public DateTime AuditUserSessionStartedAt { set; get; }

        [DataMember()]
        public string LogFilePath { set; get; }
    }

    [DataContract()]
    public class INIParameters
    {
        internal INIParameters()
        {
            this.LogLevel = INI_LogLevel();
            this.LogFormat = INI_LogFormat();
            this.LogGrowthIsControlled = INI_LogGrowthIsControlled();
            this.FileSizeLimitInKBs = INI_MaximumSizeAllowedForLogFileInKBs();
        }

        [DataMember()]
        public string LogLevel { set; get; }

        [DataMember()]
        public string LogFormat { set; get; }

        [DataMember()]
        public bool LogGrowthIsControlled { set; get; }

        [DataMember()]
        public int FileSizeLimitInKBs { set; get; }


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
            return PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").StartsWith("Y");
        }

        private int INI_MaximumSizeAllowedForLogFileInKBs()
        {
            int MaxFileSizeInKB;

            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out MaxFileSizeInKB))
                MaxFileSizeInKB = 1024;

            return MaxFileSizeInKB;
        }
    }

    #endregion
}

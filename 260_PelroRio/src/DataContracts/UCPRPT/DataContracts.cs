using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.UCPRPT
{
    [DataContract]
    public class UCPReportChartInfo
    {
        [DataMember]
        public string ChartType { get; set; }
        [DataMember]
        public string XAxisFieldName { get; set; }
        [DataMember]
        public string YAxisFieldName { get; set; }
    }
    /// <summary>
    /// The constructor is internal, so only the service builds these. DataContractSerializer does
    /// not run constructors, so clients see just the values that were sent.
    /// </summary>
    [DataContract]
    public class UCPReportLogSettings
    {
        /// <summary>
        /// Default Constructor is used by Service API's. Hence it is made internal.
        /// </summary>
        internal UCPReportLogSettings()
        {
            // Each setting comes from the Log section of the INI file, and the given default is
            // used when the key is absent.
            this.LogPath = SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogPath", @"\..\Dat\");
            this.LogLevel = SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "DEBUG");
            this.LogFormat = SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "INTERNAL");
            // Any value whose trimmed, upper-cased form starts with Y turns control on, for
            // example " yes" or "y". "NO" or an empty value turns it off.
            this.LogGrowthIsControlled = SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");

            int fileSizeLimitInKB;
            // A non-integer value falls back to 1024 KB. Zero and negative numbers are passed
            // through unchanged.
            if (!int.TryParse(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024").Trim().ToUpper(), out fileSizeLimitInKB))
            {
                fileSizeLimitInKB = 1024;
            }
            this.FileSizeLimitInKiloBytes = fileSizeLimitInKB;
        }

        /// <summary>
        /// This path is given by APP to the API, so that API should write the log to that location (S/W logging)
        /// </summary>
        [DataMember]
        public string LogPath { get; set; }

        /// <summary>
        /// Based on the log level set by now, debug log would be written into log file (S/W logging)
        /// </summary>
        [DataMember]
        public string LogLevel { get; set; }

        /// <summary>
        /// Based on the log format debug log should be written into log file (INTERNAL | XML) (S/W logging)
        /// </summary>
        [DataMember]
        public string LogFormat { get; set; }

        /// <summary>
        /// If log growth need to be controlled when its size reaches certain level based on set parameter (S/W logging)
        /// </summary>
        [DataMember]
        public bool LogGrowthIsControlled { get; set; }

        /// <summary>
        /// API has to write log to the set file until it reached a certain size (Logging S/W)
        /// On reaching the size, a new file with incremented number would be taken up, to write the log.
        /// </summary>
        [DataMember]
        public int FileSizeLimitInKiloBytes { get; set; }
    }
    [DataContract]
    public class UCPReportFilterFields
    {
        #region Backward Compatibility
        [DataMember]
        public string DateFilterKey { get; set; }
        [DataMember]
        public string SchemeFilterKey { get; set; }
        [DataMember]
        public string TemplateFilterKey { get; set; }
        #endregion
        [DataMember]
        public string[] FilterKeys { get; set; }
    }
    [DataContract]
    public class UCPReportProductLaunchParameters
    {
        //This parameter is used to set the Token Id's
        [DataMember]
        public string Param11 { get; set; }

        //This parameter is used to set the Query Id's
        [DataMember]
        public string Param12 { get; set; }

        //This parameter is used to set the Note details.
        [DataMember]
        public string Param13 { get; set; }

        /// <summary>
        /// The service never fills this member when building launch parameters.
        /// </summary>
        [DataMember]
        public string ProductLaunchFieldName { get; set; }
    }

    [DataContract]
    public class UCPReportInfo
    {
        /// <summary>
        /// Nested objects are created up front so the service can assign KeyFields members
        /// directly. ProductLaunchFieldName is left null until the service sets it.
        /// </summary>
        public UCPReportInfo()
        {
            this.KeyFields = new UCPReportFilterFields();
            this.ChartInfo = new UCPReportChartInfo();
            this.ReportData = new byte[] { };
            this.HasProductLaunchKey = false;
            this.ErrorMessage = string.Empty;
            this.ReportGenerationSucceeded = false;
        }
        [DataMember]
        public UCPReportFilterFields KeyFields { get; set; }
        [DataMember]
        public UCPReportChartInfo ChartInfo { get; set; }
        [DataMember]
        public byte[] ReportData { get; set; }
        [DataMember]
        public bool HasProductLaunchKey { get; set; }
        [DataMember]
        public string ProductLaunchFieldName { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public bool ReportGenerationSucceeded { get; set; }
    }
}

/*
 * Gathers a job's logging settings from two sources when constructed. Level, format and
 * file-growth limits come from the Log section of the INI reader. The log file path and debug flag
 * come from a template-details object built from the entity, product, template and event codes.
 * The serializer does not run this constructor when reading an instance back, so a received object
 * carries the sender's values rather than re-reading local settings.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.INTMap;

namespace PelroRio.DataContracts.LSSJob
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSSJob/23/AUG/2016/LSSJobLogConfiguration/")]
    public class LSSJobLogConfiguration
    {
        #region Class Variables as Backing variables

        // Log Storage Location
        private string _LogFilePath;
        private string _LogLevel;
        private string _LogFormat;
        private bool _ControlLogFileGrowth;
        private int _MaximumSizeAllowedForLogFileInKiloBytes;
        private bool _EnableDebugFlag;

        #endregion Class Variables as Backing variables

        #region Constructor
        public LSSJobLogConfiguration(int EntityID, string ProductCode, string TemplateCode, string EventCode)
        {
            // Any value whose trimmed, upper-cased text starts with Y counts as true, so "yes", "
            // y" and "Yes please" all enable it. The empty default, or "N", leaves it false.
            ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y");
            MaximumSizeAllowedForLogFileInKiloBytes = GetMaximumSizeAllowedForLogFileInKiloBytes();
            LogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "DEBUG");
            LogFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "INTERNAL");

            // TemplateCode is passed first here, ahead of EntityID, unlike this constructor's own
            // parameter order.
            PelroRio_Communication_Details objServerLogDetails = new PelroRioHardDriveTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
            LogFilePath = objServerLogDetails.LogFilePath;
            EnableDebugFlag = objServerLogDetails.EnableDebugLog;
            objServerLogDetails = null;
        }
        #endregion Constructor

        #region Public Properties
        [DataMember()]
        public string LogFilePath
        {
            get { return _LogFilePath; }
            set { _LogFilePath = value; }
        }

        [DataMember()]
        public string LogLevel
        {
            get { return _LogLevel; }
            set { _LogLevel = value; }
        }

        [DataMember()]
        public string LogFormat
        {
            get { return _LogFormat; }
            set { _LogFormat = value; }
        }

        [DataMember()]
        public bool ControlLogFileGrowth
        {
            get { return _ControlLogFileGrowth; }
            set { _ControlLogFileGrowth = value; }
        }

        [DataMember()]
        public int MaximumSizeAllowedForLogFileInKiloBytes
        {
            get { return _MaximumSizeAllowedForLogFileInKiloBytes; }
            set { _MaximumSizeAllowedForLogFileInKiloBytes = value; }
        }
        [DataMember()]
        public bool EnableDebugFlag
        {
            get { return _EnableDebugFlag; }
            set { _EnableDebugFlag = value; }
        }
        #endregion Public Properties

        #region Private Methods
        private int GetMaximumSizeAllowedForLogFileInKiloBytes()
        {
            int nReturnValue = 0;
            // TryParse resets nReturnValue to 0 on failure, so the 1024 fallback has to be
            // assigned afterwards. "2048" gives 2048, while "" or "2 MB" gives 1024; a parsable
            // "0" or "-5" is returned as is.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out nReturnValue))
            {
                nReturnValue = 1024;
            }
            return (nReturnValue);
        }
        #endregion Private Methods
    }
}

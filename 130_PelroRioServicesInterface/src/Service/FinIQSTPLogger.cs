/*
 * Builds Logger instances from the LOG section of the INI settings and reads the calling client's
 * address from the current WCF operation. Each logger factory first tries the configured level and
 * file format. If construction or a setting conversion throws, it falls back to DEBUG level with
 * INTERNAL format. ServiceLogPath is passed through Path.GetDirectoryName, so for example
 * C:\Logs\svc.log yields the folder C:\Logs.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PelroRio.Services.Interface.Service
{
    internal class FinIQSTPLogger
    {
        // Creates a generic logger
        internal Logger GetDefaultLogger(string SystemName, string LoginID = "SYSTEM")
        {
            Logger logger = null;
            try
            {

                logger = new Logger(LoginID,
                    SystemName,
                    "",
                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                    false,
                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                    PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                    );

                // Growth control is enabled only when the setting is exactly YES or Y, compared
                // case-sensitively. A non-numeric size makes Convert.ToInt32 throw here, which
                // sends control to the fallback logger below.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    logger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return logger;
            }
            catch (Exception)
            {
                //When there is exception in creating proper logger, Just log it with minimum Configuration
                logger = new Logger(LoginID,
                    SystemName,
                    "",
                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                    false,
                    "DEBUG",
                    "INTERNAL"
                    );

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // In the fallback, an unparsable size becomes 1024 KB instead of throwing.
                    logger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return logger;
            }
        }

        // Creates a Deal specific logger
        internal Logger GetEventDrivenLogger(string ProductCode, string InterfaceType, string TemplateCode, string LoginID, string DealNo, string InterfaceMethod = "DEFAULT", string LogFilePath = "", string DebugFlagYN = "N", string jobType = "EXP")
        {
            string systemName = string.Empty;
            Logger svLogger = null;

            try
            {
                // A caller-supplied path is used as given; otherwise the directory of
                // ServiceLogPath is used.
                if (string.IsNullOrWhiteSpace(LogFilePath))
                {
                    LogFilePath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                }

                //Forming System Name for Event Log
                systemName = "STP";

                // The name records product, template, job type and deal; for example, EQ, T1, EXP
                // and D1 give STP_EQ_T1_EXP_D1. A colon-separated ProductCode such as EQ:FX
                // appends InterfaceType with no underscore instead, for example STPSWIFT. A null
                // ProductCode or TemplateCode throws and ends in the generic STP logger below.
                if (ProductCode.Split(Convert.ToChar(":")).Length > 1)
                {
                    systemName = systemName + InterfaceType;
                }
                else
                {
                    systemName = systemName + "_" + ProductCode.Trim();
                }
                // Any colon-separated list of templates collapses to the single suffix
                // _MultiTemplate.
                if (TemplateCode.Split(Convert.ToChar(":")).Length > 1)
                {
                    systemName = systemName + "_MultiTemplate";
                }
                else
                {
                    systemName = systemName + "_" + TemplateCode.Trim();
                }

                if (!string.IsNullOrWhiteSpace(jobType))
                {
                    systemName = systemName + "_" + jobType.Trim();
                }

                if (!string.IsNullOrWhiteSpace(DealNo))
                {
                    systemName = systemName + "_" + DealNo;
                }

                try
                {
                    svLogger = new Logger(LoginID,
                        systemName,
                        "",
                        LogFilePath,
                        false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                        );
                }
                catch (Exception)
                {
                    //When there is exception in creating proper logger, Just log it with minimum Configuration
                    svLogger = new Logger(LoginID,
                        systemName,
                        "",
                        LogFilePath,
                        false,
                        "DEBUG",
                        "INTERNAL"
                        );
                }


                // Unlike GetDefaultLogger, size control is switched on here without checking
                // ControlLogFileGrowth. A non-numeric maximum throws and drops to the outer catch.
                svLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return svLogger;
            }
            catch (Exception)
            {

                // The outer fallback uses the plain name STP and the default ServiceLogPath
                // directory, so LogFilePath and the deal-specific name are not used.
                svLogger = new Logger(LoginID,
                    "STP",
                    "",
                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                    false,
                    "DEBUG",
                    "INTERNAL"
                    );

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    svLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return svLogger;
            }
        }

        internal string getClientIPAddress()
        {
            try
            {
                return ((RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name]).Address.Replace(":", "").Replace("%", "");
            }
            catch (Exception)
            {

                return string.Empty;
            }
            finally
            {
            }
        }
    }

}

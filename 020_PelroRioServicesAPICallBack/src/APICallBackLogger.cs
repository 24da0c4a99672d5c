/*
 * Builds Logger instances from the LOG section of the service INI file and reads the caller's
 * address. Each factory method first tries the configured level and format. When that throws, it
 * rebuilds the logger with "DEBUG" and "INTERNAL" and a TryParse-guarded size limit that defaults
 * to 1024 KB. GetDefaultLogger serves the service itself, while GetEventDrivenLogger names its log
 * after product, template and deal.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PelroRio.Services.APICallBack
{
    internal class APICallBackLogger
    {
        internal Logger GetDefaultLogger(string SystemName, string LoginID = "SYSTEM")
        {
            Logger _Obj;
            try
            {
                _Obj = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                                                                                                        true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                                                                                             PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""),
                                                                                                                                                            true);

                // Only the exact values "YES" or "Y" turn on the size cap; "yes" or "Yes" leave it
                // off. A non-numeric size makes Convert.ToInt32 throw, which sends control to the
                // fallback below.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    _Obj.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return _Obj;
            }
            catch (Exception)
            {
                _Obj = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL", true);

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    _Obj.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return _Obj;
            }
        }

        internal Logger GetEventDrivenLogger(string ProductCode, string TemplateCode, string LoginID, string DealNo, string LogFilePath = "")
        {
            Logger _Obj;

            try
            {
                if (string.IsNullOrWhiteSpace(LogFilePath))
                {
                    LogFilePath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                }

                // Example: ProductCode "EQ", TemplateCode "T1:T2" and DealNo "123" give
                // "APICallBack_EQ_MultiTemplate_123"; any ':' in a code marks it as several codes.
                var SysytemName = "APICallBack";

                if (ProductCode.Split(Convert.ToChar(":")).Length > 1)
                {
                    SysytemName += "_MultiProduct";
                }
                else
                {
                    SysytemName += "_" + ProductCode.Trim();
                }

                if (TemplateCode.Split(Convert.ToChar(":")).Length > 1)
                {
                    SysytemName += "_MultiTemplate";
                }
                else
                {
                    SysytemName += "_" + TemplateCode.Trim();
                }

                if (!string.IsNullOrWhiteSpace(DealNo))
                {
                    SysytemName += "_" + DealNo;
                }

                // Only logger construction is retried with defaults here; the size cap below is
                // applied whether or not ControlLogFileGrowth is set.
                try
                {
                    _Obj = new Logger(LoginID, SysytemName, "", LogFilePath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                                                              PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception)
                {
                    _Obj = new Logger(LoginID, SysytemName, "", LogFilePath, false, "DEBUG", "INTERNAL");
                }

                _Obj.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return _Obj;
            }
            catch (Exception)
            {
                // Reached when a code is null or the size value is not a number, among other
                // failures; it falls back to a log named "STP" at the service log path.
                _Obj = new Logger(LoginID, "STP", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    _Obj.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return _Obj;
            }
        }
    
        internal string GetClientIPAddress()
        {
            try
            {
                // Colons and percent signs are removed from the address, so "fe80::1%12" becomes
                // "fe80112"; any failure, such as having no current operation context, returns an
                // empty string.
                return ((RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name]).Address.Replace(":", "").Replace("%", "");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

}
}

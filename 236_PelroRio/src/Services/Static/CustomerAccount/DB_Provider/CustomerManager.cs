/*
 * Part of CustomerManager that holds SQL builders, a database access handle, a customer detail
 * object and a logger. The constructor builds the logger from the INI file's LOG section. If that
 * fails, it falls back to fixed settings. A helper tests values for null or DBNull.
 */
using System;
using System.Text;

using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    partial class CustomerManager
    {
        private StringBuilder SQL;
        private StringBuilder SQL1;
        private StringBuilder SQL2;
        private StringBuilder SQL3;
        private StringBuilder SQL4;
        private IFINIQDBAccess oConn;
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        private CustomerDetails CustomerInfo = new CustomerDetails();
        /// <summary>
        /// Returns true only for a null reference or DBNull.Value; any other value, including 0,
        /// gives false.
        /// </summary>
        public bool IsNullEmptyNothing(object o)
        {
            try
            {
                if (o == null)
                    return true;
                // DBNull.Value is a single shared instance, so a reference comparison is enough.
                if (o == DBNull.Value)
                    return true;
                return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public CustomerManager()
        {
            InitializeLogger("AUTO"); 
        }
        private void InitializeLogger(string LoginId = "AUTO")
        {
            // Guard so a later call keeps the logger already built.
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(LoginId, "OnlineCIFLog",
                                                  "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                                  false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                  PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control turns on only for exactly "YES" or "Y"; the default "NO" leaves
                    // it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                        PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size throws in Convert.ToInt32, which lands in the catch
                        // and replaces the logger.
                        oLogger.SetLogSizeControlParams(true,
                            Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    // The fallback uses an empty login id, DEBUG level and INTERNAL format, but
                    // still reads ServiceLogPath.
                    oLogger = new Logger("", "OnlineCIFLog",
                                                  "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                                  false, "DEBUG",
                                                  "INTERNAL");
                }
            }
        }
    }
}

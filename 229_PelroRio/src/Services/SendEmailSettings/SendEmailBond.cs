/*
 * Holds per-send email settings and lazily creates loggers for the email service. Each initializer
 * builds a Logger only when the passed reference is still null, taking the log folder, level and
 * file format from the LOG section of the INI reader. If that construction throws, it retries with
 * an empty login, DEBUG level and INTERNAL format.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mail;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Drawing.Drawing2D;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {
        DataTable tag_info = new DataTable("tag_info");
        string systemTempPAth = string.Empty;
        string sFilePath = string.Empty;
        public string ReportName = string.Empty;
        /// <summary>
        /// Same "AUTO" default that InitializeLogger uses for its own LoginId parameter.
        /// </summary>
        public string LoginId = "AUTO";
        /// <summary>
        /// Yes/no switches are kept as "Y"/"N" strings, defaulting to "N".
        /// </summary>
        public string Email_Show_Limited_Log = "N";
        public string Use_Email_Limit_Counter = "N";
        public DataTable dtTagValue = new DataTable("dtTagValue");
        public string UseEmailDefaultCredential = "";
        public string EmailHeaderStyle = "";
        public string EmailBodyStyle = "";
        private string TempEmailAlterName = "";
        private string strUseTestedLogic = "";
        private string strUseAnonyMouseAuthenticationForEmail = "";
        private string strUseCRDForEmail = "";

        public DataTable dtReferance_Number;
        public bool blnCondition;
		public DataTable CcyInfoFunctionName;

        #region -- Initialize Logger --

        /// <summary>
        /// The log name joins Event and _DealNo, so Event "Send" with deal "123" gives
        /// "PelroRioEmail_Send_123". The fallback name keeps Event but drops the deal number. Only
        /// the folder part of ServiceLogPath is used, through Path.GetDirectoryName.
        /// </summary>
        private void InitializeLogger(string Event, string _DealNo, ref Logger Logit, string LoginId = "AUTO")
        {
            // logging variables
            if (Logit == null)
            {
                try
                {
                    Logit = new Logger(LoginId, "PelroRioEmail_" + Event + "_" + _DealNo, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    Logit.SetLogSizeControlParams(true, 5000);
                }
                catch (Exception)
                {
                    // Any failure in the first attempt, including reading the level or format,
                    // falls back to this fixed DEBUG/INTERNAL logger.
                    Logit = new Logger("", "PelroRioEmail_" + Event + "_", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG",
                                            "INTERNAL");
                }
            }
        }

        /// <summary>
        /// Works like InitializeLogger but uses the fixed name "PelroRioEmail", so it does not
        /// depend on an event or deal.
        /// </summary>
        private void InitializeLoggerException(ref Logger Logit, string LoginId)
        {
            // logging variables
            if (Logit == null)
            {
                try
                {
                    Logit = new Logger(LoginId, "PelroRioEmail", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));                    
                    Logit.SetLogSizeControlParams(true, 5000);
                }
                catch (Exception)
                {
                    Logit = new Logger("", "PelroRioEmail", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        #endregion
    }
}

/*
 * Serves two read-only operations over email-sending data. Each builds its own DB_SendEmailParams,
 * converts the returned rows into a typed array and wraps any failure in PelroRioServiceException.
 * Construction must come first because it sets up the shared Logger from the LOG section of the
 * INI settings. If that setup throws, a fallback logger with fixed level and format is used. Only
 * the notification-status lookup writes errors to that logger before rethrowing.
 */
namespace PelroRio.Services.EmailSendingParams
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.EmailSendingParams.DataContract;
    using PelroRio.Services.EmailSendingParams.DB_Provider;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.Util;
    using System;
    using System.IO;

    /// <summary>
    /// Module:           SendEmailParams.cs for WCF
    /// Description:      Email Sending Params functions
    /// </summary>
    public class SendEmailParams : ISendEmailParams
    {
        /// <summary>
        /// Shared by both operations and set only through SendEmailSetting_DB; the error path of
        /// GetEmalNotificationStatus calls it.
        /// </summary>
        Logger Logit;
        #region Constructors

        /// <summary>
        /// SendEmailParams Constructor
        /// </summary>
        public SendEmailParams()
        {
            // The field is still null here, so this always builds a new logger under the login id
            // "AUTO".
            this.SendEmailSetting_DB(Logit, "AUTO");
        }
       
        /// <summary>
        /// A caller-supplied logger is reused as is; only a null one causes a new logger to be
        /// built for LoginId.
        /// </summary>
        public void SendEmailSetting_DB(Logger _Logit, string LoginId)
        {
            if (_Logit == null)
            {
                try
                {
                    // Only the directory part of ServiceLogPath is used as the log location; the
                    // level and file format come from the same section.
                    Logit = new Logger(
                        LoginId,
                        "PelroRioEmailSendingParams",
                        "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                        );
                }
                catch (Exception)
                {
                    // The login id is dropped and the level and format are fixed, but the
                    // directory lookup is repeated, and an exception here is not caught.
                    Logit = new Logger(
                        "",
                        "PelroRioEmailSendingParams",
                        "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false,
                        "DEBUG",
                        "INTERNAL"
                        );
                }
            }
            else
            {
                Logit = _Logit;
            }

        }
        #endregion

        #region Public Method

        /// <summary>
        /// Email read configuration
        /// </summary>
        /// <returns>returns GetEmailReadConfigAlways[]</returns>
        public GetEmailReadConfigAlways[] GetEmailReadConfigAlways()
        {
            DB_SendEmailParams obj = new DB_SendEmailParams();
            try
            {
                // Rows from the data provider are converted to typed records; a failure is wrapped
                // in PelroRioServiceException without being logged.
                var emailReadConfigAlways = obj.DB_EmailReadConfigAlway().ToList<GetEmailReadConfigAlways>().ToArray();
                return emailReadConfigAlways;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj = null;
            }
        }
        /// <summary>
        /// Email notification status
        /// </summary>
        /// <returns>returns GetEmalNotificationStatus[]</returns>
        public GetEmalNotificationStatus[] GetEmalNotificationStatus(string Email_Limit_Counter)
        {
            DB_SendEmailParams obj = new DB_SendEmailParams();
            try
            {
                // Email_Limit_Counter is passed to the provider unchanged.
                var emalNotificationStatus = obj.DB_GetEmalNotificationStatus(Email_Limit_Counter).ToList<GetEmalNotificationStatus>().ToArray();
                return emalNotificationStatus;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is logged before wrapping.
                Logit.LogErrorMessage("GetEmalNotificationStatus : " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj = null;
            }
        }

        #endregion
    }
}

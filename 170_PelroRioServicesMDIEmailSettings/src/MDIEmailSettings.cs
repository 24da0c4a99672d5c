/*
 * Exposes the email settings operations of IMDIEmailSettings by forwarding each call to one
 * DB_MDIEmailSettings instance created in the constructor. The two read operations turn the
 * returned DataTable into an array of MDI_EmailSettings_Data through the ToList extension. They
 * return null rather than an empty array when the table is null or has no rows. Exceptions from
 * the database layer are rethrown as FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.Services.MDIEmailSettings.DataContract;
using PelroRio.Services.MDIEmailSettings.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.MDIEmailSettings
{
    public class MDIEmailSettings : IMDIEmailSettings
    {
        private DB_MDIEmailSettings ODB;

        public MDIEmailSettings()
        {
            ODB = new DB_MDIEmailSettings();
        }

        /// <summary>
        /// Callers must treat null as "no matches", because an empty result is never sent as an
        /// empty array.
        /// </summary>
        public MDI_EmailSettings_Data[] Search_EmailSettings(string I_Criteria)
        {
            DataTable I_recECData = null;
            try
            {
                I_recECData = ODB.Search_EmailSettings(I_Criteria);
                if (I_recECData != null)
                {
                    if (I_recECData.Rows.Count > 0)
                    {
                        return I_recECData.ToList<MDI_EmailSettings_Data>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps to the innermost exception. Since the database layer
                // rethrows with only the message, the fault usually carries that original message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the database layer's result as it is. That method turns its own exceptions into
        /// false, so callers must check the boolean as well as handle faults.
        /// </summary>
        public bool USP_UpdateEmailSettings(string EmailAlertName, string SMTPServerName, string SMTPPortNo, string SenderName, string SenderEmail, string IsSSL, string EmailGroupTO, string EmailGroupCC, string EmailGroupBCC, string email_subject, string UserPassword)
        {
            try
            {
                return ODB.USP_UpdateEmailSettings(EmailAlertName, SMTPServerName, SMTPPortNo, SenderName, SenderEmail, IsSSL, EmailGroupTO, EmailGroupCC, EmailGroupBCC, email_subject, UserPassword);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public MDI_EmailSettings_Data[] Get_EmailSettingsData()
        {
            DataTable I_recECData = null;
            try
            {
                I_recECData = ODB.Get_EmailSettingsData();
                if (I_recECData != null)
                {
                    if (I_recECData.Rows.Count > 0)
                    {
                        return I_recECData.ToList<MDI_EmailSettings_Data>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}

/*
 * Exposes email alert settings work as service operations: reading settings, templates,
 * recipients, groups, products, entities and event codes, and inserting, updating, copying,
 * deleting and duplicate-checking settings. The constructor creates one logger that every later
 * call reuses. The database provider field is replaced on each call, so no provider state carries
 * from one operation to the next. Each operation writes numbered markers to the log as it moves
 * from the logger check to the database step. The operations do not depend on each other and can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.EmailSettings
{
    /// <summary>
    /// WCF service facade over the email alert settings store. Every operation follows one shape:
    /// make sure a logger exists, build a fresh database provider bound to that logger, delegate,
    /// log, and on any exception log the full text and rethrow it wrapped as a
    /// PelroRioServiceException so callers see a single fault type.
    /// </summary>
    public class PelroRioEmailSettings : IPelroRioEmailSettings
    {
        /// <summary>
        /// Every operation assigns this before using it, with a provider bound to the current
        /// logger. No operation reads a provider left from an earlier call, so the field holds
        /// nothing that matters between calls.
        /// </summary>
        private DB_Provider.PelroRioEmailSettings_DB objDB;
        /// <summary>
        /// Set only by InitializeLogger, which leaves an existing instance untouched. Every
        /// operation, including its error path, writes through this one logger.
        /// </summary>
        private Logger Logit;
        public PelroRioEmailSettings()
        {
            // The event name "EmailSettings" produces the logger name "PelroRio_EmailSettings".
            // Operations that later find the logger missing pass "AUTO" instead and log under
            // "PelroRio_AUTO".
            this.InitializeLogger("EmailSettings");
        }
        /// <summary>
        /// Creates a logger only when none exists, so calling it again does nothing. Event becomes
        /// the suffix of the logger name and LoginId the first constructor argument. The log
        /// destination comes from the entity config key Email_Logs, and the level and file format
        /// come from the LOG section of the INI reader.
        /// </summary>
        private void InitializeLogger(string Event, string LoginId = "AUTO")
        {
            if (this.Logit == null)
            {
                try
                {
                    // Settings are read while the logger is being built, so any exception from
                    // reading configuration or from the Logger constructor falls to the catch
                    // below.
                    this.Logit = new Logger(LoginId, "PelroRio_" + Event, "PB", SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Email_Logs", 0L, ""), false, SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control applies only to this primary logger. The fallback logger below
                    // is not given these parameters.
                    this.Logit.SetLogSizeControlParams(true, 2000);
                }
                catch (Exception)
                {
                    Console.Error.WriteLine("");
                    // The fallback logger has an empty login id, a fixed name, DEBUG level and
                    // INTERNAL format. It writes to the directory part of the ServiceLogPath INI
                    // value, so a value of C:\Logs\svc.log yields C:\Logs. The caught exception is
                    // discarded and not recorded in either logger. This line sits outside any try:
                    // if it throws, the exception propagates, and in the constructor that means no
                    // instance is created.
                    this.Logit = new Logger("", "PelroRioEmail", "", Path.GetDirectoryName(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through
        /// IPelroRioEmailSettings. The three filter strings go to the provider unchanged, and an
        /// empty provider result comes back as an empty array.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.ShowPelroRioEmailSettingsDTO[] IPelroRioEmailSettings.GetEmailSettings(string EmailSetting, string EntityId, string EmailAlertSearch)
        {
            try
            {
                // Log markers across all operations: 1 means the logger already existed, 2 means
                // it had to be rebuilt, and 3 marks the database step.
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEmailSettings1");
                }
                else
                {
                    // Passes "AUTO" as the event, so a rebuilt logger writes under "PelroRio_AUTO"
                    // instead of "PelroRio_EmailSettings".
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEmailSettings2");
                }
                // The provider is built after the logger check because it takes the logger as its
                // constructor argument, so its own messages go to the same log.
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                // The provider result is turned into a list inside the try. An error raised while
                // enumerating it is therefore logged and wrapped like any other failure.
                List<PelroRio.DataContracts.EmailSettings.ShowPelroRioEmailSettingsDTO> list = this.objDB.GetEmailSettings(EmailSetting, EntityId, EmailAlertSearch).ToList<PelroRio.DataContracts.EmailSettings.ShowPelroRioEmailSettingsDTO>();
                this.Logit.LogInformationMessage("GetEmailSettings3");
                return list.ToArray();
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message, stack trace and inner exceptions
                // into the log text, so the full detail is kept here even though the caller
                // receives a wrapper.
                this.Logit.LogErrorMessage("GetEmailSettings:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Forwards three string identifiers in a fixed order: template, alert name, product.
        /// Swapping two at a call site still compiles, because all three are strings.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.PelroRioEmailExistingToCCBCC[] IPelroRioEmailSettings.GetExistingToCccBcc(string template_id, string emailalertname, string product_id)
        {
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetExistingToCccBcc1");
                }
                else
                {
                    // Reached only when Logit is null. The logger built here is then shared by all
                    // later calls on this instance, because InitializeLogger skips creation once
                    // the field is set.
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetExistingToCccBcc2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.PelroRioEmailExistingToCCBCC> list = this.objDB.GetExistingToCccBcc(template_id, emailalertname, product_id).ToList<PelroRio.DataContracts.EmailSettings.PelroRioEmailExistingToCCBCC>();
                // For read operations, marker 3 is logged after retrieval and conversion, so
                // seeing it means both succeeded.
                this.Logit.LogInformationMessage("GetExistingToCccBcc3");
                return list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetExistingToCccBcc:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes no input. The interface member is spelled GetTemplteCode while the provider method
        /// is GetTemplateCode, so renaming one does not rename the other, and changing the
        /// interface name changes the service contract.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.GetEmailTemplate_CodeDTO[] IPelroRioEmailSettings.GetTemplteCode()
        {
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetTemplteCode1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetTemplteCode2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.GetEmailTemplate_CodeDTO> list = this.objDB.GetTemplateCode().ToList<PelroRio.DataContracts.EmailSettings.GetEmailTemplate_CodeDTO>();
                this.Logit.LogInformationMessage("GetTemplteCode3");
                return list.ToArray();
            }
            catch (Exception ex)
            {
                // Each error line starts with the operation's interface member name, which lets a
                // failure in the log be traced back to its operation.
                this.Logit.LogErrorMessage("GetTemplteCode:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Forwards the whole DTO array and DBFlag in one provider call and returns the provider's
        /// string unchanged. No checks are made here, so an empty or null array reaches the
        /// provider as it is.
        /// </summary>
        string IPelroRioEmailSettings.InsertEmailSetting(PelroRio.DataContracts.EmailSettings.PelroRioEmailSettingsSavetDTO[] arrayobj, string DBFlag)
        {
            // Declared outside the try so that it can be returned after it. The catch always
            // throws, so result is definitely assigned at the return.
            string result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("InsertEmailSetting1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("InsertEmailSetting2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                // For this write, marker 3 is logged before the provider call. Its presence does
                // not show that the insert finished; an error line after it shows that it failed.
                this.Logit.LogInformationMessage("InsertEmailSetting3");
                result = this.objDB.InsertEmailSetting(arrayobj, DBFlag);
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("InsertEmailSetting:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Returns the provider's bool directly. A false result reaches the caller as a normal
        /// value, while only exceptions become logged faults.
        /// </summary>
        bool IPelroRioEmailSettings.DeleteEmailSetting(string SettingID)
        {
            bool result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("DeleteEmailSetting1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("DeleteEmailSetting2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                this.Logit.LogInformationMessage("DeleteEmailSetting3");
                result = this.objDB.DeleteEmailSetting(SettingID);
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("DeleteEmailSetting:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Both strings go to the provider in the order given. As with delete, marker 3 is logged
        /// before the provider call rather than after it.
        /// </summary>
        bool IPelroRioEmailSettings.CopyEmailSetting(string SettingID, string EmailSettings)
        {
            bool result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("CopyEmailSetting1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("CopyEmailSetting2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                this.Logit.LogInformationMessage("CopyEmailSetting3");
                result = this.objDB.CopyEmailSetting(SettingID, EmailSettings);
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("CopyEmailSetting:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Takes four strings. lblRowID is the extra input compared with the insert check below,
        /// which takes only the alert and template identifiers. Whatever the provider treats as a
        /// duplicate is returned unchanged.
        /// </summary>
        bool IPelroRioEmailSettings.CheckDuplicateEmailSetting_Update(string EmailSetting, string EmailAlertQID, string TemplateID, string lblRowID)
        {
            bool result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("CheckDuplicateEmailSetting_Update1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("CheckDuplicateEmailSetting_Update2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                this.Logit.LogInformationMessage("CheckDuplicateEmailSetting_Update3");
                result = this.objDB.CheckDuplicateEmailSetting_Update(EmailSetting, EmailAlertQID, TemplateID, lblRowID);
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("CheckDuplicateEmailSetting_Update:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Counterpart of the update check, taking two identifiers. Its provider result is passed
        /// straight back as the answer.
        /// </summary>
        bool IPelroRioEmailSettings.CheckDuplicateEmailSetting_Insert(string EmailAlertQID, string TemplateID)
        {
            bool result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("CheckDuplicateEmailSetting_Insert1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("CheckDuplicateEmailSetting_Insert2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                this.Logit.LogInformationMessage("CheckDuplicateEmailSetting_Insert3");
                result = this.objDB.CheckDuplicateEmailSetting_Insert(EmailAlertQID, TemplateID);
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("CheckDuplicateEmailSetting_Insert:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// The array is stored in result and returned after the try, unlike GetEmailSettings, which
        /// returns inside it. The outcome is the same, because the catch always rethrows.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO[] IPelroRioEmailSettings.GetEmailPopupSelectionForPopup(string SelectionString)
        {
            PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEmailPopupSelectionForPopup1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEmailPopupSelectionForPopup2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO> list = this.objDB.GetEmailPopupSelectionForPopup(SelectionString).ToList<PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO>();
                this.Logit.LogInformationMessage("GetEmailPopupSelectionForPopup3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetEmailPopupSelectionForPopup:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Returns the same DTO type as the selection lookup above, so callers can handle both
        /// results alike. Only the provider method and its single argument differ.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO[] IPelroRioEmailSettings.GetEmailPopupForLogin_Group(string Login_Group)
        {
            PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEmailPopupForLogin_Group1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEmailPopupForLogin_Group2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO> list = this.objDB.GetEmailPopupForLogin_Group(Login_Group).ToList<PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForPopupSelectionDTO>();
                this.Logit.LogInformationMessage("GetEmailPopupForLogin_Group3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetEmailPopupForLogin_Group:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Takes no input and returns every row the provider yields, as an array.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForReceiverInfo[] IPelroRioEmailSettings.ReceiverInfo()
        {
            PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForReceiverInfo[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("ReceiverInfo1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("ReceiverInfo2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForReceiverInfo> list = this.objDB.ReceiverInfo().ToList<PelroRio.DataContracts.EmailSettings.PelroRioEmailIDForReceiverInfo>();
                this.Logit.LogInformationMessage("ReceiverInfo3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("ReceiverInfo:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Same read shape as ReceiverInfo, with no input. An empty provider result gives an empty
        /// array.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.PelroRioEmail_Group[] IPelroRioEmailSettings.GetEmail_Group()
        {
            PelroRio.DataContracts.EmailSettings.PelroRioEmail_Group[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEmail_Group1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEmail_Group2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.PelroRioEmail_Group> list = this.objDB.GetEmail_Group().ToList<PelroRio.DataContracts.EmailSettings.PelroRioEmail_Group>();
                this.Logit.LogInformationMessage("GetEmail_Group3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetEmail_Group:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Returns the provider's int unchanged. lblHideID and IsTemplateEmpty are not checked
        /// here, so any meaning they carry lives in the provider.
        /// </summary>
        int IPelroRioEmailSettings.UpdateEmailSetting(PelroRio.DataContracts.EmailSettings.PelroRioEmailSettingsSavetDTO[] arrayobj1, string lblHideID, bool IsTemplateEmpty)
        {
            int result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("UpdateEmailSetting1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("UpdateEmailSetting2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                this.Logit.LogInformationMessage("UpdateEmailSetting3");
                result = this.objDB.UpdateEmailSetting(arrayobj1, lblHideID, IsTemplateEmpty);
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("UpdateEmailSetting:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// template_code is forwarded as given. The result is copied from the intermediate list
        /// into an array before being returned.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.GetProductForReceiverInfo[] IPelroRioEmailSettings.GetProductCode(string template_code)
        {
            PelroRio.DataContracts.EmailSettings.GetProductForReceiverInfo[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetProductCode1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetProductCode2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.GetProductForReceiverInfo> list = this.objDB.GetProductCode(template_code).ToList<PelroRio.DataContracts.EmailSettings.GetProductForReceiverInfo>();
                this.Logit.LogInformationMessage("GetProductCode3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetProductCode:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Forwards id unchanged. The interface and provider share the name GetMappedEmailGrops, so
        /// both must be renamed together.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.GetMappedEmailGroupDTO[] IPelroRioEmailSettings.GetMappedEmailGrops(string id)
        {
            PelroRio.DataContracts.EmailSettings.GetMappedEmailGroupDTO[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetMappedEmailGrops1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetMappedEmailGrops2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.GetMappedEmailGroupDTO> list = this.objDB.GetMappedEmailGrops(id).ToList<PelroRio.DataContracts.EmailSettings.GetMappedEmailGroupDTO>();
                this.Logit.LogInformationMessage("GetMappedEmailGrops3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetMappedEmailGrops:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// The username goes to the provider exactly as received, including null or empty values,
        /// with no trimming or case change here.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.GetEntityDTO[] IPelroRioEmailSettings.GetEntity(string username)
        {
            PelroRio.DataContracts.EmailSettings.GetEntityDTO[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEntity1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEntity2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.GetEntityDTO> list = this.objDB.GetEntity(username).ToList<PelroRio.DataContracts.EmailSettings.GetEntityDTO>();
                this.Logit.LogInformationMessage("GetEntity3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetEntity:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Takes no input and passes the provider's rows back as an array.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.EmailAlertNameDTO[] IPelroRioEmailSettings.GetEmailAlert()
        {
            PelroRio.DataContracts.EmailSettings.EmailAlertNameDTO[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEmailAlert1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEmailAlert2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.EmailAlertNameDTO> list = this.objDB.GetEmailAlert().ToList<PelroRio.DataContracts.EmailSettings.EmailAlertNameDTO>();
                this.Logit.LogInformationMessage("GetEmailAlert3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetEmailAlert:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// The interface name get_ProductDetails maps to the provider's DB_GetProductDetails, so a
        /// search for one name does not find the other.
        /// </summary>
        PelroRio.DataContracts.EmailSettings.GetProductDetails[] IPelroRioEmailSettings.get_ProductDetails()
        {
            PelroRio.DataContracts.EmailSettings.GetProductDetails[] result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("get_ProductDetails1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("get_ProductDetails2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                List<PelroRio.DataContracts.EmailSettings.GetProductDetails> list = this.objDB.DB_GetProductDetails().ToList<PelroRio.DataContracts.EmailSettings.GetProductDetails>();
                this.Logit.LogInformationMessage("get_ProductDetails3");
                result = list.ToArray();
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("get_ProductDetails:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// Here marker 3 is logged after the provider call, unlike the other boolean operations, so
        /// in this case it does mean the check completed.
        /// </summary>
        bool IPelroRioEmailSettings.CheckIfAlertNameExists(string emailAlertName)
        {
            bool result;
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("CheckIfAlertNameExists1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("CheckIfAlertNameExists2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                bool flag2 = this.objDB.CheckIfAlertNameExists(emailAlertName);
                this.Logit.LogInformationMessage("CheckIfAlertNameExists3");
                result = flag2;
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("CheckIfAlertNameExists:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return result;
        }
        /// <summary>
        /// A public class method rather than an explicit interface implementation, so it can be
        /// called on the class type directly. The provider returns a DataTable, which is turned
        /// into DC_EventCode objects by an extension method from the imported libraries, not by
        /// System.Data.
        /// </summary>
        public PelroRio.DataContracts.EmailSettings.DC_EventCode[] GetEventCode(string eventName)
        {
            // Starts as an empty table so the variable is assigned before the try. On success it
            // is replaced by the provider's table.
            DataTable dataTable = new DataTable();
            try
            {
                if (this.Logit != null)
                {
                    this.Logit.LogInformationMessage("GetEventCode1");
                }
                else
                {
                    this.InitializeLogger("AUTO", "AUTO");
                    this.Logit.LogInformationMessage("GetEventCode2");
                }
                this.objDB = new DB_Provider.PelroRioEmailSettings_DB(this.Logit);
                dataTable = this.objDB.DB_GetEventCode(eventName);
                this.Logit.LogInformationMessage("GetEventCode3");
            }
            catch (Exception ex)
            {
                this.Logit.LogErrorMessage("GetEventCode:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            // This conversion runs after the try. An error while mapping rows to DC_EventCode is
            // not logged here and is not wrapped in PelroRioServiceException; the caller receives
            // the original exception.
            return dataTable.ToList<PelroRio.DataContracts.EmailSettings.DC_EventCode>().ToArray();
        }
    }
}

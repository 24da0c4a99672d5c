/*
 * Defines the WCF service contract for reading, checking, saving, copying and deleting email
 * settings, plus lookups for templates, recipients, groups, entities, alerts, products and event
 * codes; results come back as flags, counts, strings or arrays of data-contract types.
 */
#region Using Directives

using PelroRio.DataContracts.EmailSettings;
using System.ServiceModel;

#endregion

namespace PelroRio.Services.EmailSettings
{
    /// <summary>
    /// Without [ServiceContract], WCF would not expose this interface; with no access modifier, it
    /// is internal to its assembly.
    /// </summary>
    [ServiceContract]
    interface IPelroRioEmailSettings
    {
        /// <summary>
        /// All three filters travel as plain strings, so the contract itself does no parsing.
        /// </summary>
        [OperationContract]
        ShowPelroRioEmailSettingsDTO[] GetEmailSettings(string EmailSetting, string EntityId, string EmailAlertSearch);

        [OperationContract]
        GetEmailTemplate_CodeDTO[] GetTemplteCode();

        [OperationContract]
        PelroRioEmailExistingToCCBCC[] GetExistingToCccBcc(string template_id, string emailalertname, string product_id);

        [OperationContract]
        string InsertEmailSetting(PelroRioEmailSettingsSavetDTO[] arrayobj, string DBFlag);

        [OperationContract]
        bool DeleteEmailSetting(string SettingID);

        [OperationContract]
        bool CopyEmailSetting(string SettingID, string EmailSettings);

        /// <summary>
        /// Unlike the insert check below, this one also receives a setting name and a row
        /// identifier.
        /// </summary>
        [OperationContract]
        bool CheckDuplicateEmailSetting_Update(string EmailSetting, string EmailAlertQID, string TemplateID, string lblRowID);

        [OperationContract]
        bool CheckDuplicateEmailSetting_Insert(string EmailAlertQID, string TemplateID);

        [OperationContract]
        PelroRioEmailIDForPopupSelectionDTO[] GetEmailPopupSelectionForPopup(string SelectionString);

        [OperationContract]
        PelroRioEmailIDForPopupSelectionDTO[] GetEmailPopupForLogin_Group(string Login_Group);

        [OperationContract]
        PelroRioEmailIDForReceiverInfo[] ReceiverInfo();

        [OperationContract]
        PelroRioEmail_Group[] GetEmail_Group();

        /// <summary>
        /// Returns an int, unlike the bool results of delete and copy.
        /// </summary>
        [OperationContract]
        int UpdateEmailSetting(PelroRioEmailSettingsSavetDTO[] arrayobj1, string lblHideID, bool IsTemplateEmpty);

        [OperationContract]
        GetProductForReceiverInfo[] GetProductCode(string template_code);

        [OperationContract]
        GetMappedEmailGroupDTO[] GetMappedEmailGrops(string id);

        [OperationContract]
        GetEntityDTO[] GetEntity(string username);

        [OperationContract]
        EmailAlertNameDTO[] GetEmailAlert();

        [OperationContract]
        bool CheckIfAlertNameExists(string emailAlertName);

        [OperationContract]
        GetProductDetails[] get_ProductDetails();

        [OperationContract]
        DC_EventCode[] GetEventCode(string eventName);
    }
}

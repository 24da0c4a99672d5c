using System.ServiceModel;
using PelroRio.Services.MDIEmailSettings.DataContract;

namespace PelroRio.Services.MDIEmailSettings
{
    /// <summary>
    /// The contract of the MDI e-mail settings service (MDIEmailSettings): its operations as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IMDIEmailSettings
    {
        [OperationContract]
        MDI_EmailSettings_Data[] Search_EmailSettings(string I_Criteria);

        [OperationContract]
        bool USP_UpdateEmailSettings(string EmailAlertName, string SMTPServerName, string SMTPPortNo, string SenderName, string SenderEmail, string IsSSL, string EmailGroupTO, string EmailGroupCC, string EmailGroupBCC, string email_subject, string UserPassword);

        [OperationContract]
        MDI_EmailSettings_Data[] Get_EmailSettingsData();
    }
}

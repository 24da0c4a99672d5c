/*
 * Declares the WCF contract for the reports service. Its operations return audit, login-profile
 * and application-profile lists, and a few configuration paths and dates as plain strings. Every
 * method carries OperationContract, so each one is exposed to clients.
 */
using System.ServiceModel;
using PelroRio.DataContract.LSS.Reports;

namespace PelroRio.Services.LSS.Reports
{
    /// <summary>
    /// The Namespace value becomes the contract's XML namespace, so clients must be built against
    /// this exact string to match messages.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/Reports/21/SEP/2016/ILSSReportsService/")]
    public interface ILSSReportsService
    {
        [OperationContract]
        bool ShowWatermarkOnPDFReport();

        [OperationContract]
        ApplicationProfileByGroupResponse GetApplicationProfileData(ApplicationProfileRequest ApplicationProfileRequest);

        [OperationContract]
        ApplicationProfileByLoginResponse GetApplicationProfileName(ApplicationProfileRequest AppProfileName);

        [OperationContract]
        AuditReportResponse GetAuditReportData(AuditReportRequest AuditReport);

        [OperationContract]
        LoginProfileResponse GetLoginProfileData(AuditReportRequest LoginProfile);

        /// <summary>
        /// The entity ID travels as a double, and the business date comes back as text rather than
        /// a DateTime, in whatever form the server produces.
        /// </summary>
        [OperationContract]
        string GetBusinessDate(double EntityID);

        [OperationContract]
        string GetLogFilePath();

        [OperationContract]
        string GetGlobalServerDate();

        [OperationContract]
        string FINIQINIPATH();

        [OperationContract]
        string LSSReportExportToExcelPath();

        [OperationContract]
        AuditStatsReportDataResponse GetAuditStatsReportData(LSSReportReq AuditStatsData);

        /// <summary>
        /// These last two operations take LSSReportReq, as GetAuditStatsReportData does, while the
        /// earlier profile operations take ApplicationProfileRequest.
        /// </summary>
        [OperationContract]
        AuditStatsReportDataResponse Get_ApplicationProfileUser(LSSReportReq lssReportReq);

        [OperationContract]
        ApplicationProfileByGroupResponse Get_ApplicationProfileGroup(LSSReportReq lssReportReq);
    }
}

/*
 * Declares the WCF contract for take-ups against deals. It reads schedules, deal details and
 * history for a take-up, saves a take-up, and releases credit and regulatory limits. It also lists
 * outstanding forward contracts and purpose codes, and looks up sub-deal numbers, schema ids, book
 * details, and UDF schemes and templates. Reads return arrays of data contracts, while the save
 * and both release operations report success as a bool.
 */
using System.ServiceModel;
using System.Data.SqlClient;
using PelroRio.Services.TakeUp.DataContract;

namespace PelroRio.Services.Takeup
{
    [ServiceContract()]
    public interface IFXTakeup
    {
        [OperationContract()]
        SingleTakeupSchedule[] GetSingleTakeupSchedule(string DealNo);
        [OperationContract()]
        TakeupDealDetails[] GetDealDetailsForTakeup(string DealNo);
        [OperationContract()]
        bool Save_FXFlexiFWDTakeup(UpdateTakeUpReq TakeupDetailsReq);
        [OperationContract()]
        TakeupHistoryDetails[] GetSingleTakeupHistory(string DealNo);
        /// <summary>
        /// The take-up amount arrives as a string. The Mode default applies only to direct C#
        /// callers, because WCF metadata does not carry parameter defaults.
        /// </summary>
        [OperationContract()]
        bool Release_Credit_Limit(string Deal_no, string TakeupAmt, string L_ID,string Mode = "");
        [OperationContract()]
        TakeupPurpose[] GetTkupPurposeBy_DealDirOrPurposeCode(string Purpose_Code, string Deal_Dir);
        [OperationContract()]
        OutstandingForwardContractsResp_ForSingleTakeup[] GetOutstandingForwardContracts_ForSingleTakeup(OutstandingForwardContractsReq OutstandingForwardContractsReq);
        [OperationContract()]
        TakeupPurpose[] GetTkupPurposeByDealDirAndLogin(string DealDir, string LoginID, string UserGroup);
        [OperationContract()]
        string Get_SubDealNo(string TkupDate, string DFD_DealNo);
        [OperationContract()]
        OutstandingForwardContractsResp[] GetOutstandingForwardContracts(OutstandingForwardContractsReq OutstandingForwardContractsReq);
        /// <summary>
        /// Takes the same request type as GetOutstandingForwardContracts, plus an int page size and
        /// page number for paged viewing.
        /// </summary>
        [OperationContract()]
        OutstandingForwardContractsResp[] GetOutstandingForwardContracts_Viewer(OutstandingForwardContractsReq OutstandingForwardContractsReq, int PageSize, int PageNumber);
        [OperationContract()]

        int Get_TakeupCountForParentDeal(string dealno);
        [OperationContract()]
        string Get_SchemaID(string TemplateID);
        [OperationContract()]
        SrNoForWorkflow[] GenerateSrNoForWorkflow(string TemplateID, string sr_no);
        [OperationContract()]
        BookDetail[] GetBookDetailsfromEntityID(long EntityID);
        [OperationContract()]
        UDFScheme[] Get_UDFSchemeName(string ProductCode);
        [OperationContract()]
        UDFTemplates[] Get_UDFTemplates(string SchemeCode);
        [OperationContract()]
        UDFTemplates[] Get_UDFTemplatesForWorkFlow(string SchemeCode, string LoginID);
        [OperationContract()]
        bool Release_Regulatory_Limit(ReleaseRegulatoryLimit_Req ReleaseRegulatoryLimit_Req);

        /// <summary>
        /// Request and response are each wrapped in their own types rather than passed as loose
        /// parameters.
        /// </summary>
        [OperationContract()]
        UpdateSwapFlagResp USP_Update_SwapFlag(UpdateSwapFlagReq UpdateSwapFlagReq);
    }
}

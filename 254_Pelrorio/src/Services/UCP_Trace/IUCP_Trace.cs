/*
 * Declares a WCF service contract for trace operations keyed by note master, template id and
 * template serial number. The same note master id reaches different operations as a string, int or
 * long, so callers convert it to each signature's type.
 */
using System;
using System.ServiceModel;
using PelroRio.DataContract.UCP_Trace;

namespace PelroRio.Services.UCP_Trace
{
    /// <summary>
    /// The contract of UCP_Trace: its operations, as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IUCP_Trace
    {
        [OperationContract]
        TemplateDetail[] Get_Template_By_NmID(string sNoteMasterID);

        [OperationContract]
        DateValue[] Get_Trade_Maturity_Date_Trace(int NoteMasterID, int TemplateSrNo, int TemplateId);

        /// <summary>
        /// Takes the note master id as a string, while Get_RUH_Data takes it as an int. Both take
        /// the date range as strings plus an isReducedRecords flag.
        /// </summary>
        [OperationContract]
        RUHDate[] Get_RUHDates(string sNMId, int sTemplateID, int sTemplateSrNo, string sFromDate, string sToDate, bool isReducedRecords);

        [OperationContract]
        UDFMetaData[] Get_MetaDataDetails(int sTemplateID);

        [OperationContract]
        HeaderText[] Get_HeaderText(int iTemplateID);

        [OperationContract]
        string Get_UDFData(string sTemplateCode, int iTemplateSrNo, string UserName);

        [OperationContract]
        RUHData[] Get_RUH_Data(int iNoteMasterID, int iTemplateID, int itemplateSrNo, string sFromDate, string sToDate, bool isReducedRecords);

        /// <summary>
        /// Takes the same inputs as Get_RUH_Data except isReducedRecords.
        /// </summary>
        [OperationContract]
        RUHHistoryData[] Get_RUH_History_Data(int iNoteMasterID, int iTemplateNo, int itemplateSrNo, string sFromDate, string sToDate);

        /// <summary>
        /// Takes an array of InsertUpdateRUHData rows together with AmendSrNo, template id and note
        /// master id, and returns one bool for the whole call.
        /// </summary>
        [OperationContract]
        bool UpdateRUHRecord(InsertUpdateRUHData[] SaveRUH, int AmendSrNo, int templateid, string notemasterid);

        [OperationContract]
        TraceFieldDetails[] Get_LayoutSequence(string templateID, string sVerifyYN, string sApplicationType, string layoutStyle);

        [OperationContract]
        TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(Int64 iTemplateID, string sApplicationType);

        [OperationContract]
        string GetProductNamebyNMID(string NMID);

        [OperationContract]
        ProductScheduleDetails_for_Wiki[] GetProductSchedulefromDB_for_wiki(long note_master_id);

        [OperationContract]
        StaticData[] GetStaticData(long NotMasterId);
    }
}

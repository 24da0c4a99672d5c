/*
 * Declares the WCF contract for amendment audit data: field-tab mappings, audit serials,
 * changed-field details and column visibility. Template ids travel as strings except in
 * GetAuditSerials, which takes an int.
 */
namespace PelroRio.Services.UCP_Amend
{
    using PelroRio.DataContracts.UCP_Amend;
    using System.ServiceModel;

    [ServiceContract]
    public interface IUCP_Amend
    {
        [OperationContract]
        GetFieldTabMapping[] GetFieldTabMappingDetails(string i_templateId);

        [OperationContract]
        GetAuditSerials[] GetAuditSerials(string i_NoteMasterId, int templateID, string LoginId, string EntityID, string sUserGroup);

        /// <summary>
        /// The detail lookups take request objects instead of flat ids; this one returns typed
        /// rows, while the deal and unwind variants return a single string.
        /// </summary>
        [OperationContract]
        SetAuditForChangedFields[] DB_GetAuditDetails(SetAuditDetails oReq);

        [OperationContract]
        GetAuditSerials_DealAmend[] DB_GetAuditSerials_DealAmend(string i_templateId);

        [OperationContract]
        string DB_GetAuditDetails_DealAmend(SetAuditDetails_DealAmend oReq);

        [OperationContract]
        DC_GetColumnName_DealAmend[] DB_GetColumnName_DealAmend(string TemplateId);


        [OperationContract]
        GetAuditSerials_UnwindAmend[] DB_GetAuditSerials_UnwindAmend(string i_templateId);

        [OperationContract]
        string DB_GetAuditUnwindDetails(SetAuditUnwindDetails oReq);

        [OperationContract]
        DC_VisibilityColumns[] DB_VisibilityColumns(string strTemplateId);
    }
}

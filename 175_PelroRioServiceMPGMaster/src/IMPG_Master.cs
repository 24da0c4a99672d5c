using PelroRio.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Public WCF contract. Operations marked WebInvoke are also reachable as JSON POST calls
    /// through WebHttpBinding, so renaming any of them or their parameters breaks both SOAP and
    /// REST clients.
    /// </summary>
    [ServiceContract]
    public interface IMPG_Master
    {
        /// <summary>
        /// Gets blotter code.
        /// </summary>
        /// <param name="BCMLevelSpec">The bcm level spec.</param>
        /// <param name="User_ID">The user_ id.</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/GetBlotterCode")]
        DC_get_blottercode[] Get_blottercode(string BCMLevelSpec, string User_ID);

        /// <summary>
        /// Fill grid for MPG Default Template#1
        /// </summary>
        [OperationContract]
        string fillGrid_AllTemplate_UsingSP_Gen(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag);

        /// <summary>
        /// Fill grid for MPG Default Template#2
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/FillGridAllTemplateUsingSPGen")]
        string fillGrid_AllTemplate_UsingSP_Gen_v2(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag);

        /// <summary>
        /// To fill MPG meta data
        /// </summary>
        /// <param name="Blottercode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/FillGridMetaData")]
        DC_Fill_Grid_Meta_Data[] Fill_Grid_Meta_Data(string Blottercode);

        /// <summary>
        ///Here, the page is initializing for the ZoomButton and the data will be retrieved depends on the input string
        /// </summary>
        /// <param name="Blottercode"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [OperationContract]
        DC_ZoomButtonDetails[] ZoomButtonDetails(string Blottercode, string UserId);

        /// <summary>
        ///Here, the page is initializing for the ZoomButton View and the data will be retrieved depends on the input string
        /// </summary>
        /// <param name="Blottercode"></param>
        /// <param name="zoomBtnID"></param>
        /// <returns></returns>
        [OperationContract]
        DC_ZoomViewDetails[] ZoomViewDetails(string Blottercode, string zoomBtnID);

        /// <summary>
        /// Gets the query string for the given function parameter
        /// </summary>
        /// <param name="FunctionParam"></param>
        /// <param name="BCMID"></param>
        /// <param name="SessionVarID"></param>
        /// <returns></returns>
        [OperationContract]
        string Get_MPGPAG_QueryString(string FunctionParam, string BCMID, string SessionVarID);

        /// <summary>
        /// Takes several column ids packed into one string. The caller and the implementation must
        /// agree on the separator.
        /// </summary>
        [OperationContract]
        DC_CombineColumns[] Get_CombineColumns_For_ColumnID(string columnIdList);

        /// <summary>
        /// To get all sort key details
        /// </summary>
        /// <param name="BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/getSortKeys")]
        DC_SortKeys[] Get_SortKeys(string BlotterCode);

        /// <summary>
        /// Gets bCMLevelSpec from _BWCM using blotter code
        /// </summary>
        /// <param name="BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        string Get_BCMLevelSpec(string BlotterCode);

        /// <summary>
        /// To get date filter on column name of particular blotter code
        /// </summary>
        /// <param name="BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/getDateFilterOnColumnName")]
        string Get_DateFilterOn_ColumnName(string BlotterCode);

        /// <summary>
        /// getBCM
        /// </summary>
        /// <param name="BCMLevelSpec"></param>
        /// <param name="User_ID"></param>
        /// <param name="BCM_Code"></param>
        /// <returns></returns>
        [OperationContract]
        string Get_BCM_ID(string BCMLevelSpec, string User_ID, string BCM_Code);

        /// <summary>
        /// Get Graph Details
        /// </summary>
        /// <param name="BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        DC_MPGGraphDetails_BWCM[] Get_GraphDetails(string BlotterCode);

        /// <summary>
        /// updates toggle row
        /// </summary>
        /// <param name="ToggleKey"></param>
        /// <param name="ToggleSP"></param>
        /// <param name="RowIndex"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateToggleRow(string ToggleKey, string ToggleSP, string RowIndex);

        /// <summary>
        /// Get ProductSearchEngine Metadata
        /// </summary>
        /// <param name="strBlotterCode"></param>
        /// <param name="blotterHeader"></param>
        /// <returns></returns>
        [OperationContract]
        DC_GetProductSearchEngineMetaData[] Get_ProductSearchEngine_Meta_Data(string strBlotterCode, string blotterHeader);

        /// <summary>
        /// Update ProductSearchEngine Metadata
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        bool Update_ProductSearchEngine_Meta_Data(DC_GetProductSearchEngineMetaData[] obj);

        /// <summary>
        /// Insert Update Combine Column Details
        /// </summary>       
        /// <param name="ColumnID"></param>
        /// <param name="CombineColumn"></param>
        /// <returns></returns>
        [OperationContract]
        bool DB_Insert_Update_MPG_Combine_ColumnDetails(string ColumnID, DC_InsertCombineColumn[] CombineColumn);

        /// <summary>
        /// To get all combine columns
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DC_InsertCombineColumn[] Get_CombineColumn();

        /// <summary>
        /// check activate and deactivate isProductYN
        /// </summary>
        /// <param name="activate"></param>
        /// <returns></returns>
        [OperationContract]
        bool ActivateDeactivateMPGMetadataRecords(DC_MPGMetadataActiveYN[] activate);

        /// <summary>
        /// To check activate and deactivate RepeatableYN
        /// </summary>
        /// <param name="activate"></param>
        /// <returns></returns>
        [OperationContract]
        bool ActivateDeactivate_RepeatableYN_MPGMetadataRecords(DC_MPGMetadataRepeatableYN[] activate);

        /// <summary>
        /// To get filter value for MPG
        /// </summary>
        /// <param name="BlotterCode"></param>
        /// <param name="BlotterColumn"></param>
        /// <returns></returns>
        [OperationContract]
        DC_FilterMetadata[] Get_FilterMetadata(string BlotterCode, string BlotterColumn);

        /// <summary>
        /// To update filter metadata
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        bool Update_FilterMetadata(DC_FilterMetadata[] obj);

        /// <summary>
        ///To execute function-get its drop down value
        /// </summary>
        /// <param name="FunctionName"></param>
        /// <returns></returns>
        [OperationContract]
        string ExecuteFunction_Get_DropDownData(string FunctionName);

        /// <summary>
        /// Set MPG Custom Settings
        /// </summary>
        /// <param name="arr">._BUGM_MPG_CUSTOM_SETTINGS list</param>
        /// <returns>true</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/SetMPGCustomSettings")]
        bool SetMPGCustomSettings(DCMPG_Custom_Settings arr);

        /// <summary>
        /// Get MPG Custom Settings
        /// </summary>
        /// <param name="Login_Id">Authenticated user</param>
        /// <returns>Non null values</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/GetMPGCustomSettings")]
        DCMPG_Custom_Settings[] GetMPGCustomSettings(string Login_Id);

        /// <summary>
        /// Set scripts for export while sending email
        /// </summary>
        /// <param name="BPLMCode">BPLMCode for which data has to be exported</param>
        /// <param name="spName">Query associated with this BPLMCode</param>
        /// <param name="viewName">View name as queried from DB</param>
        /// <returns></returns>
        [OperationContract]
        Dictionary<int, Dictionary<string, string>> MPGExportScripts(string BPLMCode, string spName, string viewName);
        /// <summary>
        /// Takes the same ten string parameters as fillGrid_AllTemplate_UsingSP_Gen, but returns
        /// typed rows instead of one string. Keep the two parameter lists in step so callers can
        /// share filter state. Every paging and date value arrives as a string, so parsing and
        /// range checks fall to the implementation.
        /// </summary>
        [OperationContract]
        DC_Partner_MPG[] Get_PartnerMPG_Data(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag);

        /// <summary>
        /// Link click action
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="linkText"></param>
        /// <param name="blotterCode"></param>
        /// <param name="entityid"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        [OperationContract]
        DC_ExeParam[] LinkClickAction(string functionName, string linkText, string blotterCode, string entityid, string UserID = "");

        /// <summary>
        /// Check whether function exists in the database
        /// </summary>
        /// <param name="strFunction"></param>
        /// <returns></returns>
        [OperationContract]
        bool Check_Function_Exists(string strFunction);

        /// <summary>
        /// Get Export channel of IEM mapping.
        /// </summary>
        /// <param name="template_code"></param>
        /// <param name="entity_id"></param>
        /// <param name="product_code"></param>
        /// <param name="event_code"></param>
        /// <returns>Export channel</returns>
        [OperationContract]
        string ReadINTMAPExportChannel(string template_code, int entity_id, string product_code, string event_code);

        /// <summary>
        /// Get Template content of IEM mapping.
        /// </summary>
        /// <param name="template_code"></param>
        /// <param name="entity_id"></param>
        /// <param name="product_code"></param>
        /// <param name="event_code"></param>
        /// <returns>Template Content</returns>
        [OperationContract]
        string ReadINTMAPTemplateContent(string template_code, int entity_id, string product_code, string event_code);
        /// <summary>
        /// Upload Mpg report to SFTP
        /// </summary>
        /// <param name="FTPServerName"></param>
        /// <param name="PortNum"></param>
        /// <param name="FTPUserName"></param>
        /// <param name="FTPUserPasswordCipher"></param>
        /// <param name="HostKey"></param>
        /// <param name="PrivateKeyFilePath"></param>
        /// <param name="FQPathOfRemoteFile"></param>
        /// <param name="FQPathOfLocalFile"></param>
        /// <returns></returns>
        [OperationContract]
        bool UploadMPGReportToSFTP(string FTPServerName,int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile);

        /// <summary>
        /// To get saved filter details
        /// </summary>
        /// <param name="I_strLoginID"></param>
        /// <param name="I_strFileName"></param>
        /// <param name="I_BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        GetSavedFilters[] Get_Saved_Filters(String I_strLoginID, String I_strFileName, String I_BlotterCode);

        /// <summary>
        /// For duplicate filters
        /// </summary>
        /// <param name="I_strFileName"></param>
        /// <param name="I_BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        bool Check_Duplicate_Filters(String I_strFileName, String I_BlotterCode);

        /// <summary>
        /// Save where clause details
        /// </summary>
        /// <param name="I_EntityID"></param>
        /// <param name="I_LoginID"></param>
        /// <param name="I_BlotterCode"></param>
        /// <param name="I_From"></param>
        /// <param name="I_To"></param>
        /// <param name="I_DealFacing"></param>
        /// <param name="I_WhereClause"></param>
        /// <param name="I_RowsPerPage"></param>
        /// <param name="I_strFilterName"></param>
        /// <param name="I_JsonStr"></param>
        /// <returns></returns>
        [OperationContract]
        bool Save_Where_Clause(String I_EntityID, String I_LoginID, String I_BlotterCode, String I_From, String I_To, String I_DealFacing, String I_WhereClause, string I_RowsPerPage, String I_strFilterName, String I_JsonStr);

        /// <summary>
        /// To Get the value of Saved Filters
        /// </summary>
        /// <param name="I_strLoginID"></param>
        /// <param name="I_strFileName"></param>
        /// <param name="I_BlotterCode"></param>
        /// <returns></returns>
        [OperationContract]
        GetFiltersValue[] Get_Filters_Value(String I_strLoginID, String I_strFileName, String I_BlotterCode);

        /// <summary>
        /// To delete saved filters
        /// </summary>
        /// <param name="I_strFileName"></param>
        /// <param name="I_strLoginID"></param>
        /// <returns></returns>
        [OperationContract]
        bool Delete_Saved_Filters(String I_strFileName, String I_strLoginID);
        /// <summary>
        /// Insert or Update into Email notification table
        /// </summary>
        /// <param name="ENS_Action_Name"></param>
        /// <param name="ENS_Deal_Ref"></param>
        /// <param name="ENS_DealType"></param>
        /// <param name="ENS_Action_Done_by"></param>
        /// <param name="ENS_Action_Done_At"></param>
        /// <param name="ENS_Email_Status"></param>
        /// <param name="ENS_Active_YN"></param>
        /// <param name="tokenid"></param>
        /// <param name="ens_subject"></param>
        /// <param name="ens_email_body"></param>
        /// <param name="attachmentfullpath"></param>
        /// <param name="htmlRptAsEmailbodyPath"></param>
        /// <param name="ENS_Body_Flag"></param>
        /// <returns></returns>
        [OperationContract]
        bool SetMPGEmailNotification(string ENS_Action_Name, long ENS_Deal_Ref, string ENS_DealType, string ENS_Action_Done_by, string ENS_Action_Done_At, string ENS_Email_Status, string ENS_Active_YN, int tokenid, string ens_subject, string ens_email_body, string attachmentfullpath, string htmlRptAsEmailbodyPath, string ENS_Body_Flag);

        /// <summary>
        /// To get report priview details for the HTML template. This is used at the time of approval(Orgation_Approval user type) 
        /// </summary>
        /// <param name="responseJSON"></param>
        /// <param name="DealRef"></param>
        /// <param name="Product_Code"></param>
        /// <param name="Template_Code"></param>
        /// <param name="Event_Code"></param>
        /// <param name="UCP_Template_Id"></param>
        /// <param name="App_UID"></param>
        /// <param name="Entity_Id"></param>
        /// <param name="UCPTokenId"></param>
        /// <param name="UCPButtonId"></param>
        /// <param name="responseTemplateContent"></param>
        /// <returns></returns>
        [OperationContract]
        string getReportsData(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent);

    }



}

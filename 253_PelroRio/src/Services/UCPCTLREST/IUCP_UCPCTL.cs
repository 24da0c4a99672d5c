/*
 * Declares two WCF service contracts. IUCP_UCPCTL carries no web attributes; its operations pass
 * data contract arrays, strings and numbers by value. IUCP_UCPCTLREST exposes HTTP POST
 * operations: a wrapped JSON order submission, bare JSON reconciliation and UT import, and an XML
 * insurance import that uses XmlSerializer. Get_UCPReconsileData appears in both contracts with
 * one signature. UCP_UCPCTLREST is the partial class declared to implement the REST contract.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.ServiceModel.Web;
using PelroRio.DataContracts.UCPCTLREST;

namespace PelroRio.Services.UCPCTLREST
{
    #region Updated on 01-DEC-2016
    /// <summary>
    /// The Namespace value becomes the XML namespace of this contract's messages and actions, so
    /// clients built against it stop matching if it is edited.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/UCPCTL/12/JUL/2016/IUCP_UCPCTL/")]
	public interface IUCP_UCPCTL
    {
        #region Common
        /// <summary>
        /// Operations are identified by name, so an overload of any method here needs a distinct
        /// Name on its OperationContract, or the service fails to open.
        /// </summary>
        [OperationContract]
        EntityData[] GetEntity(string StrUserID);
        [OperationContract]
        string GetUserGroup(string sLogin);
        [OperationContract]
        ProductClassData[] GetProductClass(string sUserGroup, string sUCPMode);
        [OperationContract]
        SchemeData[] GetScheme(string getLoginFvtsTemplates, string StrMode, string StrUserID, string sModuleId, string sUserGroup);
        /// <summary>
        /// GetScheme above takes every argument as a string, while this operation takes its scheme
        /// key as a long. Callers must send each id in the type that the operation declares.
        /// </summary>
        [OperationContract]
        TemplateData[] GetTemplate(string getLogInFvtsTemplate, long I_lngScheme_ID, string StrMode, string StrUserID, string sUserGroup);
        [OperationContract]
        MappedTabsDetails[] GetMappedTabsDetails(string sTemplateId, string sQueueId, string sMode, string sUserGroup);
        /// <summary>
        /// Template and queue ids are longs here, whereas GetMappedTabsDetails just above takes
        /// them as strings.
        /// </summary>
        [OperationContract]
        EditRights[] GetEditRightsInfo(long iTemplateId, long iQueueId, string sEditGroups, string sUserGroupName, string g_strMode);
        /// <summary>
        /// Takes one request data contract instead of loose parameters, so fields can be added to
        /// ReadDataRequest without changing this signature. DataContractSerializer leaves any
        /// member a client omits at its default.
        /// </summary>
        [OperationContract]
        FieldDetails[] ReadFieldDetails(ReadDataRequest iDataRequest);
        [OperationContract]
        FunctionData[] GetFunctionDetails(long iTemplateId);
        [OperationContract]
        InterSectionMapping[] GetIntersectionMappingDetails(long iTemplateId);
        [OperationContract]
        CustGridDynamicColumnDetails[] GetCustomerGridDynamicColumnDetails(long iTemplateId);
        [OperationContract]
        UDFData[] GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId);
        /// <summary>
        /// Same inputs as GetUDFFieldDropdownValues but a separate return type, so the two results
        /// can change shape independently.
        /// </summary>
        [OperationContract]
        UDFDataForUNWIND[] GetUDFFieldDropdownValuesForUNWIND(long iEntityId, long iNoteMasterId);
        [OperationContract]
        UDFData[] GetCommonDataDropdownValues();
        /// <summary>
        /// The DataTable travels with its schema inside the message, and DataContractSerializer
        /// refuses a DataTable with no TableName, so callers must name the table. oEditedSchedule
        /// is passed by value, so the service's changes to it reach the caller only through the
        /// returned array.
        /// </summary>
        [OperationContract]
        RuleScheduleDetails[] GetRuleSchedule(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId);
        [OperationContract]
        StaticData[] GetStaticData(long NotMasterId);
        [OperationContract]
        PushTokenResponse PushToken(PushTokenRequest iPushTokenRequest);
        /// <summary>
        /// Uses the same request and response types as PushToken, so a client can send one
        /// PushTokenRequest to either.
        /// </summary>
        [OperationContract]
        PushTokenResponse WFLButtonSPAction(PushTokenRequest iPushTokenRequest);
        /// <summary>
        /// The note master id is an int here, so values above 2,147,483,647 cannot be sent,
        /// although InsertMutationSchedule just below accepts a long.
        /// </summary>
        [OperationContract]
        bool InsertToken(int iNoteMasterID, string sUserID);
        [OperationContract]
        bool InsertMutationSchedule(long iNoteMasterId, MutatingSchedule[] oMutation, string sUserName);
        [OperationContract]
        StaticData[] GetSchemeCodeFromTemplateCode(string sTemplateCode);
        [OperationContract]
        string GetLatestTokenId(string NoteMasterID, string UserID);
        /// <summary>
        /// TokenID is a string, the type GetLatestTokenId returns, so that result can be passed
        /// straight in without conversion.
        /// </summary>
        [OperationContract]
        string GetLatestQueueId(string NoteMasterID, string UserID, string TokenID);
        /// <summary>
        /// The two mapping switches arrive as strings rather than bool, so any text passes the
        /// contract unchanged.
        /// </summary>
        [OperationContract]
        RMDetails[] GetRMListFromLogin(int iEntityID, int iCustId, string strUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID);
        [OperationContract]
        BookData[] GetBooks(int iEntityId, int iRMId, string sUCPAllowCrossEntityLRMapping);
        [OperationContract]
        SubTemplateData[] GetSubTemplate(string strTemplateId);
        [OperationContract]
        string GetMappedGroup(string strQueueId, string strTemplateId);
        [OperationContract]
        DealDetails[] GetDealDetails(string NoteMasterId, string NoteDealId);
        /// <summary>
        /// Takes the entity id as an int, while GetUDFFieldDropdownValues and GetAppTableDetails
        /// take it as a long.
        /// </summary>
        [OperationContract]
        ConfigDataMember[] ReadConfigs(int iEntityId);
        [OperationContract]
        bool InsertRuleSchedule(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule, string sUserName);
        [OperationContract]
        string GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId);
        /// <summary>
        /// Eight arrays and two mode strings travel in one message, so the binding's message size
        /// limit bounds their total. An array the client leaves out arrives as null, and the
        /// outcome comes back as one ProductDetailsResponse array.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] InsertALL(ProductDetailsRequest[] oProductData, UCPAppTablesData[] oAppTableData, DynamicCustGridData[] odynamicCustGridData, LegDetails[] oLegDetails, SubscriptionData[] oSubScription, MutatingSchedule[] oMutatingSchedule, RuleScheduleDetails[] oRuleSchedule, PackageSchedule[] oPackageSchedule, string sEntryMode, string sInsertUpdate);
        /// <summary>
        /// The database is named by a free string rather than the DB_Name enum, so any value passes
        /// the contract; the parameters also travel as a single string.
        /// </summary>
        [OperationContract]
        string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);
        /// <summary>
        /// QueueName is ref, so WCF sends it in the request and returns the service's final value
        /// in the reply, where the client proxy writes it back into the caller's variable.
        /// </summary>
        [OperationContract]
        WFLDynamicButtons[] GetQueueButtonDetails(string QueueId, ref string QueueName, string UserGroup);
        [OperationContract]
        CustomerGridProperties[] GetCustGridDetails(int itemplateID, string strMode);
        [OperationContract]
        InterSectionFieldsStaticData[] GetInterSectionStaticData(string sMode);
        [OperationContract]
        MutatingSchedule[] GetMutationHistory(int iNoteMasterId);
        [OperationContract]
        FieldTabMapping[] GetFieldTabMapping(int iTemplateID);
        [OperationContract]
        DSNFunctionExecution[] FunctionExecution();
        [OperationContract]
        FieldDetails[] ReadCustomTabDetails(long iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId);
        [OperationContract]
        CustomTabCount[] GetCustomTabCount(long iTemplateId);
        /// <summary>
        /// Both the input id and the result are strings, so any numeric use needs parsing on the
        /// client.
        /// </summary>
        [OperationContract]
        string GetMaxCountForLegCount(string iNoteMasterId);
        [OperationContract]
        string GetRFQDetails(long iRFQID);
        [OperationContract]
        StaticData[] GetStaticDetailsFromTemplate(string TemplateCode);
        /// <summary>
        /// Takes a template serial number, a template code and a template id together, and nothing
        /// in the contract requires them to agree.
        /// </summary>
        [OperationContract]
        UCPAppTablesData[] GetAppTableDetails(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID);
        [OperationContract]
        InterSectionMapping[] GetUCPToOtherControlIntersectionMapping(int TemplateId, string ApplicationControlType);
        [OperationContract]
        string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters);
        [OperationContract]
        ProductRecipeDetails[] GetRecipeMapping(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType);
        [OperationContract]
        string GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID);
        [OperationContract]
        string GetRecipeFlag(int iNoteMasterId);
        [OperationContract]
        bool UpdateRecipeFlagAfterChildCreation(int iNoteMasterId);
        [OperationContract]
        bool UpdatePricingFlag();
        /// <summary>
        /// The whole file travels as one byte array in a single message, base64-encoded under a
        /// text encoding, so the binding's maximum received message size bounds the file.
        /// </summary>
        [OperationContract]
        string GenerateFilesFromByte(byte[] FileData, long ientity, string name);
        [OperationContract]
        StaticAccessMatrix[] GetStaticAccessMatrixData(string UserGroup);
        [OperationContract]
        StaticAccessMatrix[] GetTemplateStaticAccessMatrixData(string TemplateID);
        [OperationContract]
        ProductRecipeInstance[] GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode);
        [OperationContract]
        PayoffData[] getPayoffData(int itemplateID);
        [OperationContract]
        PayOfDataContract[] GetPayOfPdf(int TemplateId, int iEntityID);
        [OperationContract]
        FunctionNameProtoType[] GetFunctionNameProtoType(string sFunctionName, string sDBName);
        [OperationContract]
        string GetELNOrderDetails(long iQuoteRequestId);
        [OperationContract]
        int GetRecipeMappingForOrderMode(int parentTemplateID);
        [OperationContract]
        InterfaceLinkData[] GetInterfaceLinkFieldName(int Template_ID);
        /// <summary>
        /// FieldName and Values are separate arrays, and nothing in the contract ties their lengths
        /// together.
        /// </summary>
        [OperationContract]
        long IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID);
        [OperationContract]
        string GetSimulationData(int iNoteMasterId);
        /// <summary>
        /// Returns ProductDetailsResponse like InsertALL, and takes the same UCPImportData type
        /// that Get_UCPReconsileData returns.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] ImportUCPDealData(UCPImportData[] UDFImportData);
        [OperationContract]
        bool Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO);
        [OperationContract]
        bool Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency);
        /// <summary>
        /// Takes the same three trailing strings as Insert_MGR_Failed_Summary, passed alongside the
        /// DTO rather than inside it.
        /// </summary>
        [OperationContract]
        bool Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency);
        [OperationContract]
        Common_Data[] Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID);
        [OperationContract]
        UCPImportData[] Get_UCPReconsileData(UCPReconDataDC ReconRequest);
        /// <summary>
        /// Takes no argument and returns only a bool, so a caller learns success or failure but no
        /// counts.
        /// </summary>
        [OperationContract]
        bool TruncateDealData();
        [OperationContract]
        bool Clear_ProductWise_Data(string TemplateID);
        [OperationContract]
        ProductDetailsResponse[] UCP_BULKProductCreation(int SnapshotChunkNumber, string TemplateCode, int EntityID, string LoginID);
        [OperationContract]
        string GetAmendedUnverifiedRecords(int iNoteMasterId);
        [OperationContract]
        TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(long iTemplateID, string sApplicationType);
        [OperationContract]
        FunctionData[] GetBasketArrayFunctionDetails(long iTemplateId);
        [OperationContract]
        string GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId, string ButtonId);
        /// <summary>
        /// All three lock operations key on the token id as a string. The insert also takes a host
        /// name, but the delete takes only the user.
        /// </summary>
        [OperationContract]
        LockStatus[] DB_Check_Lock_Status(string inttokenID);
        [OperationContract]
        bool DB_Insert_Lock_Status(string inttokenID, string sUserId, string sHostName);
        [OperationContract]
        bool DB_Delete_Lock_Status(string inttokenID, string sUserID);
        #endregion Common
    }

    /// <summary>
    /// Has its own namespace, separate from IUCP_UCPCTL. Get_UCPReconsileData is declared in both
    /// with one signature, so a class implementing both can serve them with a single method.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/UCPCTLREST/IUCP_UCPCTLREST/")]
    public interface IUCP_UCPCTLREST
    {
        #region to be ignored for 12621. 

        /// <summary>
        /// Wrapped style is required because there are many body parameters, and Bare allows only
        /// one. The JSON request is one object whose member names match the parameter names
        /// exactly, e.g. {"TemplateID":"12","Currency":"USD",...}, so renaming a parameter breaks
        /// callers, and omitted members arrive as null. The reply is wrapped as
        /// {"SaveUCPOrderResult":[...]}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveUCPOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProductDetailsResponse[] SaveUCPOrder(
            string TemplateID,
            string PelroRioUserID,
            string NominalAmount,
            string CustName,
            string Underlying,
            string SpotRate,
            string DomicileBranch,
            string Disc_Amt,
            string Purchase_Amt,
            string Transaction_Type,
            string Submitted_Date,
            string Currency,
            string Product_Code,
            string Investment_Type,
            string Pay_Method,
            string Settlement_Mode,
            string Fund_Code,
            string To_Fund_Code,
            string Switch_Units,
            string Realised_Amount,
            string Cust_Id_No,
            string Cust_Id_Type,
            string Cust_Id_Country,
            string Cust_Id_Name1,
            string Cust_CIF_No,
            string Cust_Address_Seq_No,
            string Risk_Review_Date,
            string Cust_Risk_Code,
            string ID_Type,
            string Acc_No,
            string Acc_Status,
            string Product_Risk_Code,
            string Record_Type,
            string Application_Id,
            string Application_Type,
            string Source_of_Origin,
            string Domicile_Branch_Code,
            string Domicile_Bank_Code,
            string Effecting_Branch_Code,
            string Effecting_Bank_Code,
            string Bank,
            string Salesperson_Officer_Code_Team,
            string UT_Salesperson_Code,
            string Salesperson_Employee_ID,
            string Salesperson_Name1_Last_Name,
            string Salesperson_Name2_Mid_Name,
            string Referror_Flag,
            string Referror_Employee_Name,
            string Referror_Employee_ID,
            string External_Referror_Name,
            string External_Referror_ID,
            string External_Referror_ID_Type,
            string External_Referror_ID_Country,
            string Submitted_Date_Time,
            string Rc_Rp_Indicator,
            string CIF_Number,
            string Applicant_Type,
            string Salutation,
            string Applicant_Name_1,
            string Applicant_Name_2,
            string ID_Information,
            string ID_Type_Code,
            string ID_Country_Code,
            string Phone_Work,
            string Phone_Home,
            string Phone_Mobile,
            string Email,
            string Date_of_Birth,
            string Age,
            string Gender,
            string Race,
            string Marital_Status,
            string Country_of_Citizenship_Code,
            string Country_of_Residenship_Code,
            string Permanent_Resident_Flg,
            string CDP_No,
            string CPF_No,
            string Tax_Status,
            string Other_Identification,
            string Employer_Name,
            string Type_of_Business,
            string Job_Designation,
            string Position,
            string Employee_Flag,
            string C_O_Name,
            string Address_Seq_Num,
            string Address_Type,
            string Address_Format,
            string Block,
            string Street,
            string Storey,
            string Unit,
            string Building_Name,
            string PO_Box,
            string Postal_Code,
            string City,
            string Country,
            string Address_Line_1,
            string Address_Line_2,
            string Address_Line_3,
            string Address_Line_4,
            string Segment,
            string Customer_Risk_Score_Rc,
            string Risk_Source,
            string Rc_Id,
            string Rc_Id_Type,
            string Rc_Id_Country,
            string ID_Expiry_Date,
            string Country_of_Birth_Code,
            string TIN1,
            string Country_1_Code,
            string TIN2,
            string Country_2_Code,
            string Reason1,
            string Reason2,
            string TIN3,
            string Country_3_code,
            string Reason3,
            string TIN4,
            string Country4,
            string Reason4,
            string Product_Risk_Score_Rp,
            string Currency_Denominated,
            string Trade_Date,
            string FIN_WP_No,
            string Discount,
            string Existing_Subscriber_of_Fund,
            string Existing_Subscriber_A_C_No,
            string Signing_Condition,
            string Mode_of_Payment,
            string Purchase_Amount,
            string Dividend_Instruction,
            string Regular_Savings_Mode,
            string Number_of_Mths_Qtrs_UI_known_as_Frequency,
            string Regular_Investment,
            string Deposit_Amount,
            string Switch_From,
            string Switch_To,
            string Mode_of_Settlement,
            string Realized_Amount_Units,
            string Account_Payment_Type,
            string MIDENO_Credit_Card_Number,
            string MIDENO_Credit_Card_Expiry,
            string Approval_Code,
            string Cheque_Number,
            string MIDENO_Debiting_A_C_No,
            string Telegraphic_Transfer_to_Fund_Manager_A_C_No,
            string CPF_Approved_Bank,
            string CPF_A_C_No,
            string CPF_Investment_A_C_No,
            string Completed_Standing_Instruction_Form_Previously,
            string SRS_Operator,
            string SRS_A_C_No,
            string Crediting_A_C_No,
            string Crediting_A_C_No_For_Dividend,
            string Crediting_A_C_Name_1_For_Dividend,
            string Crediting_A_C_Name_2_For_Dividend,
            string Crediting_A_C_Currency_For_Dividend,
            string Campaign_Code,
            string System_Campaign_Code,
            string Early_Maturity_Proceeds_Instruction,
            string Crediting_AC_No_Maturity,
            string Crediting_AC_Currency_Maturity,
            string Hedging_Type);

        /// <summary>
        /// With Bare style, the request body is the UCPReconDataDC JSON object itself, and the
        /// reply is the bare JSON array with no wrapper named after the operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/Get_UCPReconsileData", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        UCPImportData[] Get_UCPReconsileData(UCPReconDataDC ReconRequest);
        /// <summary>
        /// This function will be used for importing UT data from down stream system
        /// </summary>
        /// <param name="UTRequest"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ImportUTAPI", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        UCPServiceResponse ImportUTAPI(UCPServiceRequest_UT UTRequest);

        /// <summary>
        /// XmlSerializerFormat hands this operation to XmlSerializer, so the Request and Response
        /// types' public members and Xml attributes shape the XML rather than DataContract
        /// attributes. With Bare style, the body is that serialized Request element itself.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat]
        [WebInvoke(Method = "POST", UriTemplate = "/ImportInsuranceProduct", BodyStyle = WebMessageBodyStyle.Bare,
         RequestFormat = WebMessageFormat.Xml, ResponseFormat = WebMessageFormat.Xml)]
        PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.Response ImportInsuranceProduct(PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.Request strxmlreq);

        #endregion to be ignored for 12621. 
    }
		#endregion

	

}

/*
 * Declares the WCF service contract for the UCP control. Each member of IUCP_UCPCTL is exposed as
 * a service operation, so its signature is the wire contract that clients bind to. Data moves as
 * arrays of data-contract types, as whole DataTable objects or as plain strings. Several Wrapper
 * operations repeat another operation's parameter list but swap a DataTable for a typed array. The
 * interface holds no state and imposes no call order, so any sequencing between lookups, saves and
 * lock calls depends on the implementation and its callers.
 */
namespace PelroRio.Services.UCPCTL
{
    using PelroRio.DataContracts.UCPCTL;
    using System;
    using System.Data;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Web;

    /// <summary>
    /// Renaming an operation, or changing a parameter's name, type or order, changes the wire
    /// contract, so clients built against the old shape have to be regenerated.
    /// </summary>
    [ServiceContract]
    public interface IUCP_UCPCTL
    {
        /// <summary>
        /// The user id arrives as a string, while several later operations take entity and note ids
        /// as int or long, so callers often convert between forms.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.EntityData[] GetEntity(string StrUserID);

        [OperationContract]
        string GetUserGroup(string sLogin);

        /// <summary>
        /// Despite its prefix, iEntityId is a string here, whereas GetUDFFieldDropdownValues and
        /// GetUCPCustomers take the entity id as long, so callers holding a number must format it
        /// as text.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.ProductClassData[] GetProductClass(string sUserGroup, string sUCPMode, string LoginID, string iEntityId);

        /// <summary>
        /// The first parameter is a string even though a similar first parameter appears in
        /// GetTemplate, and the entity id is a string here too.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.SchemeData[] GetScheme(string getLoginFvtsTemplates, string StrMode, string StrUserID, string sModuleId, string sUserGroup, string iEntityId);

        /// <summary>
        /// The scheme id is the only numeric filter among strings, so a caller holding it as text
        /// must parse it to a long before calling.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.TemplateData[] GetTemplate(string getLogInFvtsTemplate, long I_lngScheme_ID, string StrMode, string StrUserID, string sUserGroup, string sControlType, string iEntityId);

        /// <summary>
        /// Template and queue ids are strings here, although GetEditRightsInfo takes the same two
        /// ids as long.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.MappedTabsDetails[] GetMappedTabsDetails(string sTemplateId, string sQueueId, string sMode, string sUserGroup, string User_ID);

        /// <summary>
        /// Template and queue ids are long while entity and sub-template ids are strings; this mix
        /// has to be kept when building calls.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.EditRights[] GetEditRightsInfo(long iTemplateId, long iQueueId, string sEditGroups, string sUserGroupName, string g_strMode, string Type, string LoginID, string iEntityId, string iSubTemplateId);

        /// <summary>
        /// Takes one request object that bundles its filters instead of a flat parameter list;
        /// ReadFieldDetails_Wrapper_Angular takes the same request type plus two extra strings.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.FieldDetails[] ReadFieldDetails(PelroRio.DataContracts.UCPCTL.ReadDataRequest iDataRequest);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.FunctionData[] GetFunctionDetails(long iTemplateId);

        /// <summary>
        /// GetUCPToOtherControlIntersectionMapping returns the same element type but takes an int
        /// template id and a control type string.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.InterSectionMapping[] GetIntersectionMappingDetails(long iTemplateId);

        /// <summary>
        /// This operation and GetCustomerGridColumnDetails share the same template-id parameter and
        /// element type, so only the operation name separates the two results.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.CustGridDynamicColumnDetails[] GetCustomerGridDynamicColumnDetails(long iTemplateId);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.CustGridDynamicColumnDetails[] GetCustomerGridColumnDetails(long iTemplateId);

        /// <summary>
        /// Entity and login ids are strings here, although the next two UDF operations take the
        /// entity id as long.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.UDFData[] GetCustomerNames(string iEntityId, string QueryString, string LoginID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.UDFData[] GetUDFFieldDropdownValues(long iEntityId);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.UDFData[] GetUCPCustomers(long iEntityId, string sLoginID);

        /// <summary>
        /// Returns a separate UDFDataForUNWIND type instead of UDFData, and filters by note master
        /// id as well as entity.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.UDFDataForUNWIND[] GetUDFFieldDropdownValuesForUNWIND(long iEntityId, long iNoteMasterId);

        /// <summary>
        /// Takes no parameters, so its result cannot vary by caller, entity or note.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.UDFData[] GetCommonDataDropdownValues();

        /// <summary>
        /// Each DataTable argument is serialized whole across the service boundary, schema
        /// included, so large app tables make the request grow. oEditedSchedule has the same
        /// element type as the result, so a schedule returned earlier can be sent back in edited
        /// form.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] GetRuleSchedule(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID);

        /// <summary>
        /// Has the same parameter list as GetRuleSchedule, except that app-table data arrives as a
        /// UCPAppTablesData array instead of a DataTable.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] GetRuleScheduleWrapper(long iTemplateId, string sActionType, PelroRio.DataContracts.UCPCTL.UCPAppTablesData[] dtAppTableData, bool IsUserFacing, PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID);

        /// <summary>
        /// Is the product-schedule counterpart of GetRuleScheduleWrapper: the parameters match,
        /// except that both the edited input and the result use ProductScheduleDetails.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.ProductScheduleDetails[] GetProductScheduleWrapper(long iTemplateId, string sActionType, PelroRio.DataContracts.UCPCTL.UCPAppTablesData[] dtAppTableData, bool IsUserFacing, PelroRio.DataContracts.UCPCTL.ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID);

        /// <summary>
        /// Takes the same parameters as GetRuleSchedule but returns an untyped DataTable, so
        /// callers depend on column names that the contract does not describe.
        /// </summary>
        [OperationContract]
        DataTable GetRevisedRuleMasterDetails(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID);

        /// <summary>
        /// Takes the typed-array parameters of GetRuleScheduleWrapper and returns
        /// RevisedRuleMasterDetails elements instead of the DataTable of the operation above.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.RevisedRuleMasterDetails[] GetRevisedRuleMasterDetailsWrapper(long iTemplateId, string sActionType, PelroRio.DataContracts.UCPCTL.UCPAppTablesData[] dtAppTableData, bool IsUserFacing, PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.StaticData[] GetStaticData(long NotMasterId);

        /// <summary>
        /// PushToken, PushToken_Schedule and WFLButtonSPAction all take a PushTokenRequest and
        /// return a PushTokenResponse.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.PushTokenResponse PushToken(PelroRio.DataContracts.UCPCTL.PushTokenRequest iPushTokenRequest);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.PushTokenResponse PushToken_Schedule(PelroRio.DataContracts.UCPCTL.PushTokenRequest iPushTokenRequest);
        
        /// <summary>
        /// Takes the button id as a separate argument alongside the request, and returns only a
        /// bool instead of a PushTokenResponse.
        /// </summary>
        [OperationContract]
        bool PushTokenInterface(PushTokenRequest iPushTokenRequest, string iButtonID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.PushTokenResponse WFLButtonSPAction(PelroRio.DataContracts.UCPCTL.PushTokenRequest iPushTokenRequest);

        /// <summary>
        /// The note master id is an int here, while InsertMutationSchedule and InsertRuleSchedule
        /// take it as long, so ids above Int32.MaxValue cannot be passed to this operation.
        /// </summary>
        [OperationContract]
        bool InsertToken(int iNoteMasterID, string sUserID);

        [OperationContract]
        bool InsertMutationSchedule(long iNoteMasterId, PelroRio.DataContracts.UCPCTL.MutatingSchedule[] oMutation, string sUserName);
       
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.StaticData[] GetSchemeCodeFromTemplateCode(string sTemplateCode);

        /// <summary>
        /// Note master and user ids are strings, and the result is a string that fits the TokenID
        /// parameter of GetLatestQueueId.
        /// </summary>
        [OperationContract]
        string GetLatestTokenId(string NoteMasterID, string UserID);

        [OperationContract]
        string GetLatestQueueId(string NoteMasterID, string UserID, string TokenID);

        /// <summary>
        /// Entity and customer ids are ints, and the two mapping switches travel as strings rather
        /// than bool, so callers have to send whatever text the implementation expects.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.RMDetails[] GetRMListFromLogin(int iEntityID, int iCustId, string strUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID);

        /// <summary>
        /// The cross-entity mapping switch is the same string that GetRMListFromLogin takes, and
        /// the int RM id matches the id type of that operation's inputs.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.BookData[] GetBooks(int iEntityId, int iRMId, string sUCPAllowCrossEntityLRMapping);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.SubTemplateData[] GetSubTemplate(string strTemplateId);

        [OperationContract]
        string GetMappedGroup(string strQueueId, string strTemplateId);

        /// <summary>
        /// The page number is passed as a string, so paging values must be formatted as text.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.DealDetails[] GetDealDetails(string NoteMasterId, string NoteDealId, string strPageNo);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.ConfigDataMember[] ReadConfigs(int iEntityId);

        /// <summary>
        /// Uses the same RuleScheduleDetails type that GetRuleSchedule returns, so a fetched
        /// schedule can be saved without conversion; the mode string is passed through as given.
        /// </summary>
        [OperationContract]
        bool InsertRuleSchedule(long iNoteMasterId, PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oRuleSchedule, string sUserName, string sInsertUpdateMode);

        [OperationContract]
        string GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId);

        /// <summary>
        /// Carries a whole product save in one request: product rows, app tables, grid rows, legs,
        /// subscriptions, mutating, rule and package schedules, product schedule, push-token
        /// requests and an Excel schedule DataTable. The subscription type comes from the separate
        /// Pelrorio.DataContract.UCP_Subscription namespace, and both change flags are strings
        /// rather than bool.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.ProductDetailsResponse[] InsertALL(PelroRio.DataContracts.UCPCTL.ProductDetailsRequest[] oProductData,
                                                                        PelroRio.DataContracts.UCPCTL.UCPAppTablesData[] oAppTableData,
                                                                        PelroRio.DataContracts.UCPCTL.DynamicCustGridData[] odynamicCustGridData,
                                                                         PelroRio.DataContracts.UCPCTL.LegDetails[] oLegDetails,
                                                                         Pelrorio.DataContract.UCP_Subscription.SubscriptionData[] oSubScription,
                                                                         PelroRio.DataContracts.UCPCTL.MutatingSchedule[] oMutatingSchedule,
                                                                         PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oRuleSchedule,
                                                                         PelroRio.DataContracts.UCPCTL.PackageSchedule[] oPackageSchedule,
                                                                         string sEntryMode,
                                                                         string sInsertUpdate,
                                                                         string isScheduleChanged,
                                                                         string sUserID,
                                                                         PelroRio.DataContracts.UCPCTL.ProductScheduleDetails[] oProductSchedule,
                                                                         PelroRio.DataContracts.UCPCTL.PushTokenRequest[] oPushTokenRequest, DataTable dtScheduleExcel, string isMutationChanged);

        /// <summary>
        /// Has the same signature as ExecuteFunction on IUCPExecuteFunction; all four arguments and
        /// the result are plain strings.
        /// </summary>
        [OperationContract]
        string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);

        /// <summary>
        /// Has the same parameters and result type as GetUCPWFLDynamicButtons further down.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.WFLDynamicButtons[] GetQueueButtonDetails(string QueueId, string QueueName, string UserGroup);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.CustomerGridProperties[] GetCustGridDetails(int itemplateID, string strMode);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.InterSectionFieldsStaticData[] GetInterSectionStaticData(string sMode);

        /// <summary>
        /// The note master id is an int here, while the mutation insert operations take it as long.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.MutatingSchedule[] GetMutationHistory(int iNoteMasterId);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.FieldTabMapping[] GetFieldTabMapping(int iTemplateID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.DSNFunctionExecution[] FunctionExecution();

        /// <summary>
        /// Mixes long ids (template, queue) with string ids (entity, sub-template), and adds a
        /// layout code that GetTemplateapplicationLayoutMapping also takes.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.FieldDetails[] ReadCustomTabDetails(long iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId, string LoginID, string iEntityId, string iSubTemplateId, string LayoutCode);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.CustomTabCount[] GetCustomTabCount(long iTemplateId);

        [OperationContract]
        string GetMaxCountForLegCount(string iNoteMasterId);

        [OperationContract]
        string GetRFQDetails(long iRFQID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.StaticData[] GetStaticDetailsFromTemplate(string TemplateCode);

        /// <summary>
        /// Takes three differently typed ids (long serial, int template id, long entity named with
        /// an s prefix), so argument order and types need care.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.UCPAppTablesData[] GetAppTableDetails(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.InterSectionMapping[] GetUCPToOtherControlIntersectionMapping(int TemplateId, string ApplicationControlType);

        /// <summary>
        /// Has the same signature as ExecuteStoredProc on IUCPExecuteFunction; the parameters go
        /// over as one string, not a typed list.
        /// </summary>
        [OperationContract]
        string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.ProductRecipeDetails[] GetRecipeMapping(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType);

        /// <summary>
        /// Uses the same template serial, code and entity inputs as GetAppTableDetails, but the
        /// serial is an int here and the result is one XML string instead of typed rows.
        /// </summary>
        [OperationContract]
        string GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID);

        [OperationContract]
        string GetRecipeFlag(int iNoteMasterId);

        /// <summary>
        /// UpdateRecipeFlagAfterChildCreation and UpdatePricingFlag report only a bool, and
        /// UpdatePricingFlag takes no arguments.
        /// </summary>
        [OperationContract]
        bool UpdateRecipeFlagAfterChildCreation(int iNoteMasterId);

        [OperationContract]
        bool UpdatePricingFlag();

        /// <summary>
        /// Sends the whole file content as a byte array inside one message, so file size is bounded
        /// by the binding's message size quotas.
        /// </summary>
        [OperationContract]
        string GenerateFilesFromByte(byte[] FileData, long ientity, string name, string strTemplateCode);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.StaticAccessMatrix[] GetStaticAccessMatrixData(string UserGroup, string LoginID, string EntityID);

        /// <summary>
        /// Every filter except the template id is a string, including the workflow button.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.ProductRecipeInstance[] GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode, string sRecipeType, string sDealSavingMode, string sWFButton);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.PayoffData[] getPayoffData(int itemplateID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.PayOfDataContract[] GetPayOfPdf(int TemplateId,int iEntityID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.FunctionNameProtoType[] GetFunctionNameProtoType(string sFunctionName, string sDBName);

        [OperationContract]
        string GetELNOrderDetails(long iQuoteRequestId);

        [OperationContract]
        string GetELNOrderDetailsPool(long iQuoteRequestId);

        [OperationContract]
        int GetRecipeMappingForOrderMode(int parentTemplateID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.InterfaceLinkData[] GetInterfaceLinkFieldName(int Template_ID);

        /// <summary>
        /// Field names and values are two separate arrays, so the contract itself does not pair
        /// each name with its value.
        /// </summary>
        [OperationContract]
        long IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID);

        [OperationContract]
        string GetSimulationData(int iNoteMasterId);

        #region UFT2_Driven
        /// <summary>
        /// The three inserts below return bool; the failed-summary and breakdown inserts take the
        /// creator, report type and frequency as separate strings beside their DTO.
        /// </summary>
        [OperationContract]
        bool Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO);

        [OperationContract]
        bool Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency);

        [OperationContract]
        bool Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency);

        [OperationContract]
        Common_Data[] Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID);

        /// <summary>
        /// Takes no arguments and returns only a bool.
        /// </summary>
        [OperationContract]
        bool TruncateDealData();
        #endregion

        [OperationContract]
        string GetAmendedUnverifiedRecords(int iNoteMasterId);

        /// <summary>
        /// The empty-string defaults for migrationMode and entryType are C# optional parameters;
        /// they help only callers that compile against this interface and are not part of the wire
        /// contract.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] SaveUCP(string sXMLExcel, string sUserID, string sTemplateCode, string sMode, string sNoteMasterId, string migrationMode = "", string entryType = "");

        /// <summary>
        /// Batch form of a save: it takes an array of SaveUCPRequest objects instead of the flat
        /// strings of SaveUCP.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] SaveUCP_Migration(SaveUCPRequest[] orequest);

        /// <summary>
        /// Entity id is an int here, while SaveGenericUCP takes it as a string.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] UCP_BULKProductCreation(int iChunkCount,  string sTemplateCode, string sHedging_Type, int sEntityID, string sUserID, string sIUMode,string sEntryMode);

        [OperationContract]
        ProductDetailsResponse[] SaveGenericUCP(string sXMLExcel, string sTemplateCode, string sSubTemplateCode, string hedgingType, string sUserID, string entityID);
        /// <summary>
        /// Takes only an RFQ id and login, unlike the other save operations that carry XML or
        /// request objects.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] SaveGenericUCPFromRFQ(int iRFQid, string loginId);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.TemplateData[] GetTemplateAll(string getLogInFvtsTemplate, string StrMode, string StrUserID, string sUserGroup);

        /// <summary>
        /// Returns an untyped DataTable, so callers read columns by name without a contract type.
        /// </summary>
        [OperationContract]
        DataTable GetTemplatenameData(string Template_Code);

        [OperationContract]
        TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(long TemplateId, string sApplicationType, string LayoutCode);

        [OperationContract]
        int GetCustomerGridRowCount(int iNoteMasterID);


        #region WFlCCTL  NetDepComplete
        /// <summary>
        /// Both lookups return strings, and GetLastModifiedAt takes only the token id.
        /// </summary>
        [OperationContract]
        string GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId, string ButtonId);

        [OperationContract]
        string GetLastModifiedAt(string TokenId);

        #endregion
        
        [OperationContract]
        UCPConditionData[] GetUCPConditionData(string sNoteMasterID);

        [OperationContract]
        string GetDealEntryControlSequence(int TemplateId);

        [OperationContract]
        ProductData[] GetSchemeAndTemplateIdForProduct(string sProductID);

        /// <summary>
        /// The check, insert and delete lock operations share the token id and user id as strings;
        /// nothing in the contract enforces calling them in order.
        /// </summary>
        [OperationContract]
        LockStatus[] DB_Check_Lock_Status(string inttokenID, string sUserId);

        /// <summary>
        /// Also records a host name with the lock, and reports the outcome only as a bool.
        /// </summary>
        [OperationContract]
        bool DB_Insert_Lock_Status(string inttokenID, string sUserId, string sHostName);

        [OperationContract]
        bool DB_Delete_Lock_Status(string inttokenID, string userID);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.AllProducts[] GetAllTemplates(string usergroup, string loginId,  string entityId, bool StaticList, string Application);

        /// <summary>
        /// Takes SQL text as one string and returns its result as a string.
        /// </summary>
        [OperationContract]
        string ExecuteScalarSQL(string sSql);
        [OperationContract]
        string getRMIDfromRMName(string sRMName);
        [OperationContract]
        string getBookIDfromBookName(string sCustID);
        [OperationContract]
        ScheduleCSV[] GetScheduleCSVS(string sTemplateID);

        /// <summary>
        /// One-way operation: the caller continues as soon as the message is sent, gets no result
        /// and does not see exceptions raised by the implementation, so success has to be confirmed
        /// by a later read. Its schedule arrays match those of InsertALL, with the ids passed as
        /// ints.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SaveSchedule(PelroRio.DataContracts.UCPCTL.MutatingSchedule[] oMutatingSchedule,
            PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[] oRuleSchedule,
            PelroRio.DataContracts.UCPCTL.PackageSchedule[] oPackageSchedule,
            PelroRio.DataContracts.UCPCTL.UCPAppTablesData[] oAppTableData,
            int iNoteMasterId,
            int iTemplateID,
            int iEntityId,
            string sUCPMode,
            string sIUMode,
            string sUserID,
            PelroRio.DataContracts.UCPCTL.ProductScheduleDetails[] oProductSchedule,
            DataTable dtScheduleExcel,
            string isScheduleChanged,
            string isMutationChanged);

        /// <summary>
        /// Shares the template-id parameter and FunctionData element type with GetFunctionDetails.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.UCPCTL.FunctionData[] GetBasketArrayFunctionDetails(long iTemplateId);

        [OperationContract]
        PelroRio.DataContracts.UCPCTL.CustomTabDetails[] GetCustomTabDetails(int intTemplateId);

        /// <summary>
        /// The three rounding lookups return an int count of decimal places for a currency pair or
        /// currency string.
        /// </summary>
        [OperationContract]
        int GetCurrencyPairRounding_RateDecimalPlaces(string CurrencyPair);

        [OperationContract]
        int GetCurrencyRounding_RateDecimalPlaces(string Currency);

        [OperationContract]
        int GetCurrencyRounding_AmountDecimalPlaces(string Currency);

        [OperationContract]
        string GetNoteMasterIDFromRFQID(string sRFQID);

        [OperationContract]
        string GetWorkFlowID(string sWorkFlowName);

        [OperationContract]
        string GetTemplateSequence(string templateName);
        
        /// <summary>
        /// fetchLatest is a bool, while most other switches in this contract travel as strings.
        /// </summary>
        [OperationContract]
        int TokenIDForDirectWFL(int noteMasterID, bool fetchLatest);
        
        [OperationContract]
        string GetCustomerCountFromROH(int iNoteMasterId, string sRuleLevel, string sActionClass);

        /// <summary>
        /// Mixes int ids with string rule-level and action-class filters, and adds the RSId int
        /// that GetCustomerCountFromROH lacks.
        /// </summary>
        [OperationContract]
        string GetParentValuesFromROH(int iNoteMasterId, int iCustId, string RuleLevel, string ActionClass, int RSId);

        /// <summary>
        /// Has the same parameters as GetRuleSchedule with the product schedule types, plus an
        /// extra Excel schedule DataTable at the end.
        /// </summary>
        [OperationContract]
        ProductScheduleDetails[] GetProductSchedule(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID, DataTable dtScheduleExcel);

        /// <summary>
        /// The mode here is a string, while the note master id is a long.
        /// </summary>
        [OperationContract]
        ProductScheduleDetails[] GetProductSchedulefromDB(long note_master_id, string UCPMODE);

        /// <summary>
        /// Saves product schedule and mutations together; the trade-confirmation and change flags
        /// are strings rather than bool.
        /// </summary>
        [OperationContract]
        bool InsertProdSchedule(long iNoteMasterId, ProductScheduleDetails[] oProdSchedule, string sUserName, string sInsertUpdateMode, string sGenerateAmendedTradeConfo, MutatingSchedule[] oMutation, string isScheduleChanged, string isMutationChanged);
        [OperationContract]
        string GetProductNamebyNMID(string NotemasterID);

        /// <summary>
        /// Takes only the note master id and returns a separate _for_Wiki element type.
        /// </summary>
        [OperationContract]
        ProductScheduleDetails_for_Wiki[] GetProductSchedulefromDB_for_wiki(long note_master_id);
        /// <summary>
        /// The result and parameters are typed as object, so the serializer can carry the concrete
        /// runtime types only if they are declared as known types.
        /// </summary>
        [OperationContract]
        Object InvokeWCFServiceMigration(string wcfServiceUrl,
                                   string contractName,
                                    string operationName,
                                    object[] operationParameters);

        /// <summary>
        /// Takes an array of inputs and returns an array of responses.
        /// </summary>
        [OperationContract]
        Note_Master_MultiUCP_Response[] UpdateMiscDataFromMultiUCP(Note_Master_MultiUCP[] note_master_csv);

        [OperationContract]
        long GetNMIDforRecipeAmendMode(string UpdateModeCheckSQL,string Template_Code, string TM_AppUserName);

        /// <summary>
        /// One-way like SaveSchedule: no result or exception comes back to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SaveOrderMigration(string sXMLExcel, string sUserID);

        /// <summary>
        /// One-way and takes only the XML string, without a user id.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SaveScheduleMigration(string sXMLExcel);

        /// <summary>
        /// Takes no filters, so each call returns the full set of successful order migrations.
        /// </summary>
        [OperationContract]
        UCPOrderMigration[] GetSuccessfullOrderMigrations();

        [OperationContract]
        UCPScheduleMigration[] GetSuccessfullScheduleMigrations();

        /// <summary>
        /// Every id, including the template and note master ids, is passed as a string.
        /// </summary>
        [OperationContract]
        bool Check_DCDDealSaveYN(string ProductID,string EntityID,string ProductCode,string TemplateID,string TemplateCode,string NoteMaster);

        [OperationContract]
        string GetScheduleLogicFlag(long iTemplateId);
        
        #region ST1_Change

        /// <summary>
        /// Note master and button ids are strings here, and the result is a single bool.
        /// </summary>
        [OperationContract]
        bool VerifyWorkflowButtonPreCheck(string NoteMasterId, string iButtonID);

        #endregion

        /// <summary>
        /// The URL, JSON body and token are all plain strings, and the response also comes back as
        /// a string.
        /// </summary>
        [OperationContract]
        string InvokeRestJSON(string restjsonUrl,
                                   string jsonObjString,
                                   string token);
        #region Angular Service list

        /// <summary>
        /// Takes the same ReadDataRequest as ReadFieldDetails, but returns a single
        /// ReadFieldDetails object instead of an array.
        /// </summary>
        [OperationContract]
        ReadFieldDetails ReadFieldDetails_Wrapper_Angular(ReadDataRequest iDataRequest, string sHedging_Type, string NoteMasterId);

        /// <summary>
        /// Takes no arguments and returns a Dropdowns array.
        /// </summary>
        [OperationContract]
        Dropdowns[] NullFunction();
        /// <summary>
        /// Entity id, user group, login, application and mode all travel as strings.
        /// </summary>
        [OperationContract]
        Mod_Schem_Template_StaticData[] GetStaticData_dropdown(string EntityID, string UserGroup, string LoginId, string Application, string UCPMode);

        [OperationContract]
        string GetTotalNominalAmount(string notemasterid);

        [OperationContract]
        ZoneDetails[] GetUCPZoneDetails(string templateid, string strTempAppID);

        [OperationContract]
        string GetQueueName(long iQueueId,long iNoteMasterId ,long iTokenId);

        [OperationContract]
        WFLDynamicButtons[] GetUCPWFLDynamicButtons(string QueueId, string QueueName, string UserGroup);
        
        /// <summary>
        /// Takes a DateTime alongside long ids, so the time value goes over the wire as a
        /// serialized DateTime.
        /// </summary>
        [OperationContract]
        string CheckAmendStatus(long iNoteMasterId,string Type, long TokenId, DateTime TranchOpenTime, long iQueueID);

        #endregion

        [OperationContract]
        string ConvertJSONToXML(string inputJSONStr, string templateCode, string loginId);

        /// <summary>
        /// Returns one merged response object for a template id, not an array.
        /// </summary>
        [OperationContract]
        DCMergedTemplateRelatedMappingResponse GetTemplateRelatedMappingMergedDataContract(int iTemplateID);

        [OperationContract]
        string GetUCPLayoutStyle(long iTemplateId, string sApplicationType, string LoginId, string sUserGroup, long EntityID, string UCPMODE);

        /// <summary>
        /// Extends GetUDFFieldDropdownValues with a note master id and a login id, while keeping
        /// the long entity id.
        /// </summary>
        [OperationContract]
        UDFData[] GetUDFFieldDropdownValues_V1(long iEntityId, long iNoteMasterId, string sLoginID);
    }
}

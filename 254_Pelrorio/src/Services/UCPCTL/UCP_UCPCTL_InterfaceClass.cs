/*
 * Serves the UCPCTL lookup operations. Each method sends its arguments to the DB_UCPCTL provider
 * created in the constructor, then turns the returned DataTable into a typed data-contract array
 * with the ToList extension. Most methods return null when the table has no rows, but some convert
 * without a row check. Every method catches any exception, including failures in the conversion
 * step, and rethrows it wrapped in PelroRioServiceException. The schedule wrappers work the other
 * way round: they turn incoming UCPAppTablesData arrays into a DataTable with ToDataTable and pass
 * it to the class's own schedule methods.
 */
using PelroRio.Services.UCP.DB_Provider.UCP_Tabs;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.ExtendedMethods;
using Pelrorio.DataContract.UCP_Subscription;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region Private Members

        /// <summary>
        /// Database provider behind every lookup in this part of the class. It is null until the
        /// constructor assigns it, so no method here can run before construction.
        /// </summary>
        private DB_UCPCTL oDB = null;
        /// <summary>
        /// Mutation-schedule provider, created together with oDB in the constructor.
        /// </summary>
        private DB_UCP_MutationSchedule oDBMutation = null;

        private DataTable dtCustomDetails = null;
        private bool IsRecipeSavingMode = false;
        private int iRecipeParentNoteMasterId = -1;
        private int iPreviousNoteMasterId = -1;

        /// <summary>
        /// A schedule generator is built with every instance, whether or not a schedule operation
        /// is ever called.
        /// </summary>
        private Services.ScheduleGeneration.ScheduleGeneration oSchedule = new Services.ScheduleGeneration.ScheduleGeneration();
        DataTable dtUDFDropDown = new DataTable();
        DataTable dtCustomers = new DataTable();
        private MyLog logobj;
        /// <summary>
        /// Of these loggers, only LogExecution is used here: it is checked for null and closed in
        /// the finally block of GetTemplateRelatedMappingMergedDataContract, so it may be left
        /// unassigned.
        /// </summary>
        private New_Log LogFunction, LogIntersection, LogExecution, Log_Bridge, LogFormula, LogSchedule;

        private UCPAppTablesData[] oUCPAppTablesData = null;
        private ProductDetailsResponse[] oProductDetailsResponse = null;
        private SubscriptionData[] oSubScriptionData = null;
        private DynamicCustGridData[] oDynamicCustGridData = null;
        private LegDetails[] oLegDetails = null;
        private MutatingSchedule[] oMutatingSchedule = null;
        private RuleScheduleDetails[] oRuleSchedule = null;
        private PackageSchedule[] oPackageSchedule = null;
        private ProductDetailsRequest[] oProductDetailsRequest = null;

        private string sWarningText = "";

        private FunctionExecutionResults[] arrFunctionExecutionResults;

        private DataTable dtFunctionDefinition = new DataTable();
        private DataTable dtFunctionUnload = new DataTable();
        private DataTable dtTransitiveFunctionDefinition = new DataTable();

        private string iFunctionNoteMasterId;
        private string iTemplateID;
        private string iSubTemplateID;
        private string globalUserId;
        private string sHedgingType1;
        private int iEntityId;
        private string rnd;

        private DataTable dtCGColumnDetails = new DataTable();

        private string sEntityCode;
        private string sTemplateCode;
        private string sTemplateName;
        /// <summary>
        /// Instance-level field details array. ReadFieldDetails declares a local variable with the
        /// same name, so that method never reads or writes this field.
        /// </summary>
        private PelroRio.DataContracts.UCPCTL.FieldDetails[] oFieldDetails;
        private PelroRio.DataContracts.UCPCTL.FieldDetails[] oCustomTabDetailsNBR;
        private Service.BasketEntry.DataContracts.BasketEntryUIColumns[] oCustomTabDetails;
        private System.CodeDom.Compiler.CompilerResults formulaAssembly;
        /// <summary>
        /// Stored as the text "No", not as a bool, so any code that reads it must compare strings.
        /// </summary>
        private string sConfgReplaceBlankDates = "No";
        private DataTable dtCustCpty = new DataTable();
        DataTable dtcustom = new DataTable();
        private DataTable dtGlobalCustomerDetails = new DataTable();
        private DataTable dtFunctionDeals = new DataTable();
        private string sBasketSize = "7";
        Dictionary<string, string> dcGlobalCustomerData = new Dictionary<string, string>();
        private DataTable dtCustomerGridDynamicColumnDetails = new DataTable();
        private DataTable dtIntersectionMapping = new DataTable();
        private DataTable dtCustomTabFunction = new DataTable();
        private DataTable dtCustomTabUnloadFunction = new DataTable();
        private Dictionary<string, IEnumerable<System.ServiceModel.Description.ServiceEndpoint>>[] arrWCFObjectEndpoint;
        private DataTable dtProductScheduleExcel = new DataTable();
        private DataTable dtcommon_data = new DataTable();
        private LegDetails[] oStructCustomerInfo;
        private bool blnHardBlockError = false;
        private bool blnTransitiveError = false;
        Dictionary<string, DataTable> dropdowns = null;
        Dictionary<string, DataTable> dropdowns_custgrid = null;
        private string RuleSchedule_xml;
        private string ProductSchedule_xml;
        private string sUCPMode = "";
        private CustGridDynamicColumnDetails[][] oCustgrid;
        
        #endregion

        #region Constructor         
        /// <summary>
        /// Creates both database providers at once, so every instance opens its data access the
        /// same way and no lookup method needs its own setup.
        /// </summary>
        public UCP_UCPCTL()
        {
            oDB = new PelroRio.Services.UCPCTL.DB_Provider.DB_UCPCTL();
            oDBMutation = new DB_UCP_MutationSchedule();
        }

        #endregion Constructor
        #region Implementation of PelroRio_DataService where clause


        #region Web Operation Contracts Implementation

        //Get UCPCTL INfo based on login
        public EntityData[] GetEntity(string StrUserID)
        {
            // The new table is replaced at once by the provider's result. If the provider returned
            // null, reading Rows would throw NullReferenceException, and that would reach the
            // caller wrapped like any other failure.
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = oDB.DB_GetEntity(StrUserID);
                // A table with zero rows gives null, not an empty array, so callers must check for
                // null before enumerating.
                if (dt.Rows.Count > 0)
                    return dt.ToList<EntityData>().ToArray();
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                // The original exception is passed to the service exception, so every failure
                // leaves this method as that one type.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        public string GetUserGroup(string sLogin)
        {
            try
            {
                // The provider's string is returned as it is, with no empty or null check.
                return oDB.DB_GetUserGroup(sLogin);
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get UCPCTL Product Class
        public ProductClassData[] GetProductClass(string sUserGroup, string sUCPMode, string LoginID, string iEntityId)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = oDB.DB_GetProductClass(sUserGroup, sUCPMode, LoginID, iEntityId);
                // This method checks only for a null table, not for zero rows. An empty table
                // still goes through the conversion and is not turned into null, unlike GetEntity
                // or GetScheme.
                if (dt == null)
                    return null;
                return dt.ToList<ProductClassData>().ToArray();
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get UCPCTL Scheme based on Productclass
        public SchemeData[] GetScheme(string getLoginFvtsTemplates, string StrMode, string StrUserID, string sModuleId, string sUserGroup, string iEntityId)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Arguments are forwarded in the same order as this method's own parameters.
                dt = oDB.DB_GetScheme(getLoginFvtsTemplates, StrMode, StrUserID, sModuleId, sUserGroup, iEntityId);
                if (dt.Rows.Count > 0)
                {                    
                    return dt.ToList<SchemeData>().ToArray();
                }
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get UCPCTL Template
        public TemplateData[] GetTemplate(string getLogInFvtsTemplate,
            System.Int64 I_lngScheme_ID, string StrMode, string StrUserID, string sUserGroup, string sControlType, string iEntityId)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The provider takes the arguments in a different order from this method's
                // parameters: scheme id, user id, mode, then the favourites flag. Callers must
                // match this method's signature, not the provider's.
                dt = oDB.DB_GetTemplate(I_lngScheme_ID, StrUserID, StrMode, getLogInFvtsTemplate, sUserGroup, sControlType, iEntityId);
                if (dt.Rows.Count > 0)
                    return dt.ToList<TemplateData>().ToArray();
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get UCPCTL Template
        public TemplateData[] GetTemplateAll(string getLogInFvtsTemplate, string StrMode, string StrUserID, string sUserGroup)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The order is shuffled here as well: user id, mode, then the favourites flag,
                // then user group.
                dt = oDB.DB_GetTemplateAll(StrUserID, StrMode, getLogInFvtsTemplate, sUserGroup);
                if (dt.Rows.Count > 0)
                    return dt.ToList<TemplateData>().ToArray();
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get Template Name
        public DataTable GetTemplatenameData(string Template_Code)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // The raw DataTable is returned instead of a typed array; zero rows give null.
                dt = oDB.DB_GetTemplatenameData(Template_Code);

                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }

        }

        //Get Mapped Tabs details
        public MappedTabsDetails[] GetMappedTabsDetails(string sTemplateId, string sQueueId, string sMode, string sUserGroup, string User_ID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The provider takes the mode before the queue id, the reverse of this method's
                // parameter order. There is no row check, so an empty result is converted rather
                // than replaced by null.
                dt = oDB.DB_GetMappedTabsDetails(sTemplateId, sMode, sQueueId, sUserGroup, User_ID);
                return dt.ToList<MappedTabsDetails>().ToArray();
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get interSection static Data
        public InterSectionFieldsStaticData[] GetInterSectionStaticData(string sMode)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // There is no row check, so an empty result table is converted directly.
                oDT = oDB.DB_GetIntersectionFieldMasterDetails(sMode);
                return oDT.ToList<InterSectionFieldsStaticData>().ToArray();
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        public EditRights[] GetEditRightsInfo(System.Int64 iTemplateId, System.Int64 iQueueId, string sEditGroups, string sUserGroupName, string g_strMode, string sType, string LoginID, string iEntityId, string iSubTemplateId)
        {
            System.Data.DataTable dtGetEditRightInfo = new System.Data.DataTable();
            try
            {
                // All nine values are passed through unchanged. Ids arrive as Int64 while entity
                // and sub-template ids arrive as strings, because the parameter types are passed
                // on as they are.
                dtGetEditRightInfo = oDB.DB_GetEditRightInfo(iTemplateId, iQueueId, sEditGroups, sUserGroupName, g_strMode, sType, LoginID, iEntityId, iSubTemplateId);
                if (dtGetEditRightInfo.Rows.Count > 0)
                {
                    return dtGetEditRightInfo.ToList<EditRights>().ToArray();
                }
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get Function Name Proto Type
        public FunctionNameProtoType[] GetFunctionNameProtoType(string sFunctionName, string sDBName)
        {
            System.Data.DataTable dtGetFunctionNameProtoType = new System.Data.DataTable();
            try
            {
                // Looks up the prototype by function name within the given database name; zero
                // rows give null.
                dtGetFunctionNameProtoType = oDB.DB_Get_FunctionName_ProtoType(sFunctionName, sDBName);
                if (dtGetFunctionNameProtoType.Rows.Count > 0)
                {
                    return dtGetFunctionNameProtoType.ToList<FunctionNameProtoType>().ToArray();
                }
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        public FieldDetails[] ReadFieldDetails(ReadDataRequest iDataRequest)
        {
            // This local hides the field of the same name, so the result never changes instance
            // state.
            FieldDetails[] oFieldDetails = null;
            try
            {
                // Application and LayoutCode are given as named arguments. If iDataRequest is
                // null, reading its properties throws, and that exception is wrapped below.
                oFieldDetails = oDB.DB_ReadFieldDetails(iDataRequest.TemplateCode, iDataRequest.TemplateID, iDataRequest.TemplateSrNo, iDataRequest.SubTemplateId, iDataRequest.EditModeMappedTOWFBMST, iDataRequest.UserGroup, iDataRequest.QueueId, iDataRequest.UCPMODE, iDataRequest.LoginId, iDataRequest.EntityID, Application: iDataRequest.Application, LayoutCode: iDataRequest.LayoutCode);

                // Both branches give the provider's value as it is, whether it is an array or
                // null.
                if (oFieldDetails != null)
                    return oFieldDetails;
                else
                    return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get Template Related Mapping
        public DCMergedTemplateRelatedMappingResponse GetTemplateRelatedMappingMergedDataContract(System.Int32 iTemplateID)
        {
            try
            {
                // Nine provider calls run one after another inside one object initializer. If any
                // of them throws, no response is built and the exception is wrapped. None of the
                // results is checked for rows, so empty tables become the converted value of an
                // empty table, not null. The intersection static data and the customer-grid
                // properties are always requested with the fixed mode "GRID". The schedule CSV and
                // the schedule and mutation field lookups take the template id as a string.
                return new DCMergedTemplateRelatedMappingResponse
                {
                    oFunctionData = oDB.DB_GetFunctionDetails(iTemplateID).ToList<FunctionData>().ToArray(),
                    oInterSectionMapping = oDB.DB_GetIntersectionMappingDetails(iTemplateID).ToList<InterSectionMapping>().ToArray(),
                    oInterSectionFieldsStaticData = oDB.DB_GetIntersectionFieldMasterDetails("GRID").ToList<InterSectionFieldsStaticData>().ToArray(),
                    oCustGridDynamicColumnDetails = oDB.DB_GetCustomerGridDynamicColumnDetails(iTemplateID).ToList<CustGridDynamicColumnDetails>().ToArray(),
                    oCustomerGridProperties = oDB.DB_GetCustGridProperties(iTemplateID, "GRID").ToList<CustomerGridProperties>().ToArray(),
                    oCustomTabDetails = oDB.DB_GetCustomTabDetails(iTemplateID).ToList<CustomTabDetails>().ToArray(),
                    oScheduleCSV = oDB.DB_GetScheduleCSVS(iTemplateID.ToString()).ToList<ScheduleCSV>().ToArray(),
                    objFunctionData = oDB.DB_getBasketEntryFunctionDetails(iTemplateID).ToList<FunctionData>().ToArray(),
                    ScheduleAndMutationFields = oDB.DB_GetScheduleAndMutationFields(iTemplateID.ToString()).ToList<ScheduleAndMutationFields>().ToArray()

                };
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
            finally
            {
                // The finally block runs after success and after failure. The null check is needed
                // because the logger field may never have been assigned.
                if (LogExecution != null)
                {
                    LogExecution.CloseBufferLogFile();
                }
            }
        }

        //Get Function Details
        public FunctionData[] GetFunctionDetails(long iTemplateId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // A single query by template id; zero rows give null.
                oDT = oDB.DB_GetFunctionDetails(iTemplateId);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<FunctionData>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get Intersection Mapping Details
        public InterSectionMapping[] GetIntersectionMappingDetails(long iTemplateId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // Same pattern as GetFunctionDetails, but for intersection mappings.
                oDT = oDB.DB_GetIntersectionMappingDetails(iTemplateId);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<InterSectionMapping>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        public CustGridDynamicColumnDetails[] GetCustomerGridDynamicColumnDetails(long iTemplateId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // Zero rows give null, so callers cannot tell an empty grid from a missing one.
                oDT = oDB.DB_GetCustomerGridDynamicColumnDetails(iTemplateId);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<CustGridDynamicColumnDetails>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }
        public CustGridDynamicColumnDetails[] GetCustomerGridColumnDetails(long iTemplateId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // Uses the provider's Angular variant of the column query but returns the same
                // contract type as GetCustomerGridDynamicColumnDetails.
                oDT = oDB.DB_GetCustomerGridDynamicColumnDetails_Angular(iTemplateId);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<CustGridDynamicColumnDetails>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }
        //Get Customer Names
        public UDFData[] GetCustomerNames(string iEntityId, string QueryString, string LoginID)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // The query string goes unchanged to the provider, together with the entity id and
                // login.
                oDT = oDB.DB_GetCustomerNames(iEntityId, QueryString, LoginID);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<UDFData>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }


        //Get UDF Field Values
        public UDFData[] GetUDFFieldDropdownValues(long iEntityId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // The entity id is a long here, while GetCustomerNames takes it as a string.
                oDT = oDB.DB_GetUDFFieldDropdownValues(iEntityId);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<UDFData>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get UCP Customers
        public UDFData[] GetUCPCustomers(long iEntityId, string sLoginID)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // Customers are limited by entity and login; the rows map to the same UDFData
                // contract used for dropdown values.
                oDT = oDB.DB_GetUCPCustomers(iEntityId, sLoginID);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<UDFData>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get UDF Field Values
        public UDFDataForUNWIND[] GetUDFFieldDropdownValuesForUNWIND(long iEntityId, long iNoteMasterId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // The note master id is passed with the entity id, and the rows map to the
                // separate UNWIND contract type.
                oDT = oDB.DB_GetUDFFieldDropdownValuesForUNWIND(iEntityId, iNoteMasterId);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<UDFDataForUNWIND>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get Common Data Dropdown Values
        public UDFData[] GetCommonDataDropdownValues()
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // A fixed empty-string argument is passed, so this method takes no caller input.
                oDT = oDB.DB_GetCommonDataDropdownValues("");
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<UDFData>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        public UDFData[] GetUDFFieldDropdownValues_V1(long iEntityId, long iNoteMasterId, string sLoginID)
        {
            System.Data.DataTable oDT = new System.Data.DataTable();
            try
            {
                // The V1 variant adds the note master id and login to the entity-only dropdown
                // query.
                oDT = oDB.DB_GetUDFFieldDropdownValues_V1(iEntityId, iNoteMasterId, sLoginID);
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToList<UDFData>().ToArray();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Execute Function
        public string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            string sRevisedDetailsXML = string.Empty;
            try
            {
                System.Data.DataTable oDT = new System.Data.DataTable();
                // The function name, database name, output form and parameter string all go
                // straight to the provider.
                oDT = oDB.DB_ExecuteFunction(strFunctionName, strDBName, strFunctionOutputForm, strParam);
                // Only a null table gives null. Any returned table, even an empty one, is
                // serialized, so callers get XML text rather than null for an empty result.
                if (oDT != null)
                {
                    System.IO.StringWriter oRRGDTXML = new System.IO.StringWriter();
                    // DataTable.WriteXml throws if the table has no TableName. That failure would
                    // reach the caller wrapped like any other exception.
                    oDT.WriteXml(oRRGDTXML);
                    return oRRGDTXML.ToString();
                }
                return null;
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        public RevisedRuleMasterDetails[] GetRevisedRuleMasterDetailsWrapper(long iTemplateId, string sActionType, UCPAppTablesData[] oAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule,
            string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID)
        {
            string sRevisedDetailsXML = string.Empty;
            try
            {
                System.Data.DataTable oRevisedMasterDetails = new System.Data.DataTable();
                // The incoming contract array is turned into a DataTable, because the inner method
                // takes a table and not the array.
                System.Data.DataTable oAppTabData = (System.Data.DataTable)oAppTableData.ToDataTable<UCPAppTablesData>();

                // The inner method is public and catches and wraps its own exceptions, so a
                // failure there reaches the outer catch already wrapped.
                oRevisedMasterDetails = GetRevisedRuleMasterDetails(iTemplateId, sActionType, oAppTabData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);

                // The provider's rows are mapped to the revised rule master contract. There is no
                // row check, so an empty result becomes whatever the converter returns for zero
                // rows.
                RevisedRuleMasterDetails[] revisedRuleMasterDetailses = oRevisedMasterDetails.ToList<RevisedRuleMasterDetails>().ToArray();
                return revisedRuleMasterDetailses;

            }
            catch (Exception exp)
            {
                // This catch takes every Exception, including a PelroRioServiceException already
                // thrown by the inner method, so such failures come back wrapped twice.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Calling the actual GetRevisedRuleMasterDetails 
        public DataTable GetRevisedRuleMasterDetails(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule,
            string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID)
        {
            string sRevisedDetailsXML = string.Empty;
            DataTable oDTRevisedMasterDetails = new System.Data.DataTable();
            try
            {
                // Only the template id, action type, user-facing flag, packaged flag and packaged
                // CSV reach the provider. The app-table data, edited schedule, entity, mode, note
                // master id and user id passed to this method do not change the result.
                return oDB.DB_GetRuleMasterDetails(iTemplateId, sActionType, IsUserFacing, IsPackagedSchedule, sSchedulePackagedCSV);
            }
            catch (Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        //Get Rule Schedule
        public RuleScheduleDetails[] GetRuleScheduleWrapper(long iTemplateId, string sActionType, UCPAppTablesData[] oAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule,
           string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID)
        {
            string sRevisedDetailsXML = string.Empty;
            try
            {
                // The same array-to-table conversion as the revised-rule wrapper, done before the
                // schedule is built.
                System.Data.DataTable oAppTabData = (System.Data.DataTable)oAppTableData.ToDataTable<UCPAppTablesData>();

                // Passes the converted table on with all other arguments unchanged and returns the
                // rule schedule array directly.
                return GetRuleSchedule(iTemplateId, sActionType, oAppTabData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);

            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }


        //Get Product Schedule
        public ProductScheduleDetails[] GetProductScheduleWrapper(long iTemplateId, string sActionType, UCPAppTablesData[] oAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule,
            bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID)
        {
            string sProductScheduleXML = string.Empty;
            try
            {
                // The app tables are converted to a DataTable before the product schedule call,
                // the same way as for the rule schedule.
                System.Data.DataTable oAppTabData = (System.Data.DataTable)oAppTableData.ToDataTable<UCPAppTablesData>();

                // The extra final argument of GetProductSchedule is given as null, so this wrapper
                // always calls it without that value.
                return GetProductSchedule(iTemplateId, sActionType, oAppTabData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID, null);
            }
            catch (System.Exception exp)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exp);
            }
        }

        #endregion Implementation of Product Class

        #endregion Implementation of PelroRio_DataService where clause

    }
}

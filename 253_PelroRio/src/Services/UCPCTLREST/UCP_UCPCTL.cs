/*
 * Serves the UCP control service by turning query results from the DB_UCPCTL helper into
 * data-contract arrays, and by running an interface import that builds and saves deals. Most
 * public methods make one oDB call, convert the returned DataTable with ToList<T>().ToArray(),
 * often return null when there are no rows, and wrap failures in PelroRioServiceException.
 * GetRuleSchedule builds rule schedules from rule-master rows, caller edits and schedule CSVs, and
 * InsertALL passes that schedule with the other request arrays to DB_ProductCreation.
 * ImportUCPDealData drives the import: it checks the tag dictionary, calls
 * SetDataContractForDealSAve to fill the instance fields oUCPAppTablesData, oProductDetailsRequest
 * and oLegDetails and to collect sWarningText, then hands those fields to InsertALL and posts the
 * NORM_IF, basket and token updates. Because that state lives on the instance, preparation has to
 * run before InsertALL on the same object.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DBHelper;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.DataContracts.Compo;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.DocGen;
using PelroRio.DataContracts.MasterAmend;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.DataContracts.QueueCodeReset;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.ServiceModel.Security;
using System.Management;
using System.Linq;
using System.Globalization;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContract.RepriceManager;
using PelroRio.DataContracts.AutomationJob;
using PelroRio.Services.ReportRules.Common;
using PelroRio.DataContract.NotesRegression;
using PelroRio.ReportGeneration.REST.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.CustomClasses;
using PelroRio.SVCLib.Core.Timezone;
using System.Text.RegularExpressions;
using System.Reflection;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceModel.Description;

using PelroRio.Services.ScheduleGeneration;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Common;
using System.Web.Script.Serialization;
using System.Security.Principal;
using PelroRio.Services.UCPCTLREST.Common;
using PelroRio.Service.BasketEntry;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.DataContracts.NoteMasterPromotion;
using System.Linq.Expressions;
using PelroRio.Wrapper.REST.DataContracts.ExternalUserManagement;

namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// Implements IUCP_UCPCTL. An instance owns one DB_UCPCTL helper, one schedule generator and
    /// one logger, plus the arrays and warning text that the import path fills in one method and
    /// reads in the next.
    /// </summary>
    public class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Data-access helper created in the constructor; most methods here do nothing more than
        /// forward their arguments to it and reshape the result.
        /// </summary>
        DB_UCPCTL oDB;
        /// <summary>
        /// Schedule generator used by GetRuleSchedule to expand a semicolon-delimited schedule CSV
        /// into ScheduleText rows; it is created along with the instance.
        /// </summary>
        PelroRio.Services.ScheduleGeneration.ScheduleGeneration oSchedule = new PelroRio.Services.ScheduleGeneration.ScheduleGeneration();
        /// <summary>
        /// Set up by the constructor. ImportUCPDealData swaps it for a template-named logger, and
        /// the repeated null checks before logging rebuild the default logger if none is present at
        /// that point.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// One entry per template field of the deal being imported, holding the field name plus its
        /// old and current values. SetDataContractForDealSAve rebuilds it, the private
        /// ExecuteFunction writes function results into it, and ImportUCPDealData passes it to
        /// InsertALL.
        /// </summary>
        private UCPAppTablesData[] oUCPAppTablesData;
        /// <summary>
        /// Response of the latest ImportUCPDealData run; it is kept on the instance and replaced by
        /// each run that reaches a save or an error.
        /// </summary>
        private ProductDetailsResponse[] oProductDetailsResponse;
        /// <summary>
        /// SetDataContractForDealSAve sets this to null, so an imported deal reaches InsertALL with
        /// no subscription rows.
        /// </summary>
        private SubscriptionData[] oSubScriptionData;
        /// <summary>
        /// Cleared by SetDataContractForDealSAve, so InsertALL receives no dynamic customer-grid
        /// rows for an imported deal.
        /// </summary>
        private DynamicCustGridData[] oDynamicCustGridData;
        /// <summary>
        /// Filled with a single leg by CreateDataContractOrder and passed to InsertALL by
        /// ImportUCPDealData.
        /// </summary>
        private LegDetails[] oLegDetails;
        /// <summary>
        /// Cleared by SetDataContractForDealSAve before the save, so an import sends no mutating
        /// schedule.
        /// </summary>
        private MutatingSchedule[] oMutatingSchedule;
        /// <summary>
        /// ImportUCPDealData passes this to InsertALL as the edited schedule; when it is null,
        /// GetRuleSchedule generates the rows of every rule itself.
        /// </summary>
        private RuleScheduleDetails[] oRuleSchedule;
        /// <summary>
        /// Cleared during import preparation, so InsertALL gets no package schedule for an imported
        /// deal.
        /// </summary>
        private PackageSchedule[] oPackageSchedule;
        /// <summary>
        /// Single-entry note-master request built by CreateDataContractNoteMaster, either from a
        /// stored note or from template defaults.
        /// </summary>
        private ProductDetailsRequest[] oProductDetailsRequest;
        /// <summary>
        /// Collects warnings as '^'-separated entries, each in the form 'field|value|message' where
        /// a field is known. GetFunctionExecutionResults parses the same format. Methods here
        /// append to it or overwrite it; it is not cleared when an import starts.
        /// </summary>
        private string sWarningText = "";
        /// <summary>
        /// Parsed form of sWarningText, set in the finally block of SetDataContractForDealSAve and
        /// copied into WarningMessageArray of every response ImportUCPDealData builds.
        /// </summary>
        private FunctionExecutionResults[] arrFunctionExecutionResults;

        /// <summary>
        /// Creates the logger through InitializeLoggerClassObject and then the DB_UCPCTL helper; no
        /// database work happens during construction.
        /// </summary>
        public UCP_UCPCTL()
        {
            InitializeLoggerClassObject();
            //Initialize DB class for DataBase interactions
            oDB = new DB_UCPCTL();
        }
        /// <summary>
        /// Initialize Logger Class for the UCPCTLREST Webservice
        /// </summary>
        private void InitializeLoggerClassObject()
        {
            // Builds a logger only when none exists, so the many null-guarded calls from
            // ImportUCPDealData keep whatever logger is already in place.
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of the INI LOG/ServiceLogPath entry.
                    // Level and file format also come from the LOG section, and the client IP text
                    // becomes the logger's first argument.
                    oLogger = new Logger(GetClientIPAddress(), "UcpControlService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Turns on log size control with the limit 2048 as Logger interprets it; the
                    // fallback path below applies the same setting.
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
                catch (Exception Ex)
                {
                    // If building the logger from the INI settings fails, it is rebuilt with level
                    // DEBUG and format INTERNAL while keeping the same folder. A failure to read
                    // the folder entry itself would propagate from this call.
                    oLogger = new Logger(GetClientIPAddress(), "UcpControlService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
            }
        }
        /// <summary>
        ///  Initialize Logger Class for the UCPCTLREST Webservice with template code wise subfolder creation
        /// </summary>
        private void InitializeLoggerClassObjectWithTmplate(string strTemplate)
        {
            // Same as InitializeLoggerClassObject, but the log name becomes
            // 'UcpControlService_<template>' so each imported template logs separately. It also
            // does nothing when a logger already exists, which is why ImportUCPDealData sets
            // oLogger to null before calling it.
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(GetClientIPAddress(), "UcpControlService" + "_" + strTemplate, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
                catch (Exception Ex)
                {
                    // Fallback with DEBUG level and INTERNAL format, keeping the template-specific
                    // log name.
                    oLogger = new Logger(GetClientIPAddress(), "UcpControlService" + "_" + strTemplate, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
            }
        }
        /// <summary>
        /// Retrieve Client IP Address
        /// </summary>
        private string GetClientIPAddress()
        {
            // Asks WMI for Win32_NetworkAdapterConfiguration and returns the first address of the
            // first adapter that reports IP enabled. Any WMI or cast failure falls back to the
            // fixed name 'PelroRioService'.
            ManagementObjectCollection moc = null;
            try
            {
                // get all network adapters and check which one is enabled, then return its ip address
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = mc.GetInstances();
                StringBuilder stbr = new StringBuilder();
                stbr.Append("");
                if (moc != null)
                {
                    foreach (ManagementObject mo in moc)
                    {
                        // The cast assumes a boolean property; a null value throws here and ends
                        // in the catch, which returns the fallback name.
                        if ((bool)mo["ipEnabled"] == true)
                        {
                            // Takes the adapter's first address, which may be IPv4 or IPv6, and
                            // turns ':' and '%' into '.', so text like 'fe80::1%12' becomes
                            // 'fe80..1.12' and can be used in a log name.
                            return ((string[])mo["IPAddress"])[0].Replace(".", ".").Replace(":", ".").Replace("%", ".");
                        }
                    }

                }

                // Reached when the collection is null or no adapter has IP enabled.
                return "PelroRioService";
            }
            catch
            {
                return "PelroRioService";
            }


        }
        /// <summary>
        /// Get Entitites
        /// </summary>
        /// <param name="StrUserID">Login User ID</param>
        public EntityData[] GetEntity(string StrUserID)
        {
            try
            {
                DataTable dtSpResoult = new DataTable();
                // The user id is passed to the helper unchanged; a null table from the helper
                // would fail on Rows and be wrapped below.
                dtSpResoult = oDB.DB_GetEntity(StrUserID);
                // Returns null rather than an empty array when the query yields no rows, so
                // callers must test for null.
                if (dtSpResoult.Rows.Count > 0)
                {
                    return dtSpResoult.ToList<EntityData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the conversion reaches the caller as a
                // PelroRioServiceException around the original exception.
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get User Group
        /// </summary>
        /// <param name="sLogin">Login User ID</param>
        public string GetUserGroup(string sLogin)
        {
            try
            {
                // Returns the helper's group string as is; SetDataContractForDealSAve uses this to
                // find the role for the field-metadata lookup.
                return oDB.DB_GetUserGroup(sLogin);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Product Class details for matching prefixed fields
        /// </summary>
        public ProductClassData[] GetProductClass(string sUserGroup, string sUCPMode)
        {
            try
            {
                DataTable dtProductClass = new DataTable();
                // Group and UCP mode go to the helper unchanged; an empty result becomes null.
                dtProductClass = oDB.DB_GetProductClass(sUserGroup, sUCPMode);
                if (dtProductClass.Rows.Count > 0)
                {
                    return dtProductClass.ToList<ProductClassData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Scheme details for the UI.
        /// </summary>
        public SchemeData[] GetScheme(string getLoginFvtsTemplates, string StrMode, string StrUserID, string sModuleId, string sUserGroup)
        {
            try
            {
                DataTable dtScheme = new DataTable();
                // All five filters go straight to the helper in the same order; no rows gives
                // null.
                dtScheme = oDB.DB_GetScheme(getLoginFvtsTemplates, StrMode, StrUserID, sModuleId, sUserGroup);
                if (dtScheme.Rows.Count > 0)
                {
                    return dtScheme.ToList<SchemeData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Template details for the UI.
        /// </summary>
        public TemplateData[] GetTemplate(string getLogInFvtsTemplate, long I_lngScheme_ID, string StrMode, string StrUserID, string sUserGroup)
        {
            try
            {
                DataTable dtTemplate = new DataTable();
                // The helper takes the arguments in a different order from this method (scheme,
                // user, mode, login templates, group), so changes to either signature must keep
                // the two in step.
                dtTemplate = oDB.DB_GetTemplate(I_lngScheme_ID, StrUserID, StrMode, getLogInFvtsTemplate, sUserGroup);
                if (dtTemplate.Rows.Count > 0)
                {
                    return dtTemplate.ToList<TemplateData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get MappedTabsDetails for the UI.
        /// </summary>
        public MappedTabsDetails[] GetMappedTabsDetails(string sTemplateId, string sQueueId, string sMode, string sUserGroup)
        {
            DataTable dtMappedTabsDetails = new DataTable();
            try
            {
                // Queue id and mode are swapped relative to this method's parameter order. Unlike
                // most getters here, an empty result is returned as an empty array, not null.
                dtMappedTabsDetails = oDB.DB_GetMappedTabsDetails(sTemplateId, sMode, sQueueId, sUserGroup);
                return dtMappedTabsDetails.ToList<MappedTabsDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get InterSectionFieldMasterDetails for the UI.
        /// </summary>
        public InterSectionFieldsStaticData[] GetInterSectionStaticData(string sMode)
        {
            DataTable dtMappedTabsDetails = new DataTable();
            try
            {
                // Mode filters the intersection field master rows; an empty result becomes an
                // empty array.
                dtMappedTabsDetails = oDB.DB_GetIntersectionFieldMasterDetails(sMode);
                return dtMappedTabsDetails.ToList<InterSectionFieldsStaticData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Edit Rights Information(Product wise)
        /// </summary>
        public EditRights[] GetEditRightsInfo(long iTemplateId, long iQueueId, string sEditGroups, string sUserGroupName, string g_strMode)
        {
            try
            {
                DataTable dtEditRight = new DataTable();
                // Edit rights are looked up per template, queue, edit groups, user group and mode;
                // no rows means null.
                dtEditRight = oDB.DB_GetEditRightInfo(iTemplateId, iQueueId, sEditGroups, sUserGroupName, g_strMode);
                if (dtEditRight.Rows.Count > 0)
                {
                    return dtEditRight.ToList<EditRights>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Function Execution Information(Product Wise)
        /// </summary>
        public FunctionNameProtoType[] GetFunctionNameProtoType(string sFunctionName, string sDBName)
        {
            try
            {
                DataTable dtEditRight = new DataTable();
                // Returns the prototype rows of a database function, looked up by name in the
                // given database; null when the function is unknown.
                dtEditRight = oDB.DB_Get_FunctionName_ProtoType(sFunctionName, sDBName);
                if (dtEditRight.Rows.Count > 0)
                {
                    return dtEditRight.ToList<FunctionNameProtoType>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get DependentFieldDetails
        /// </summary>
        public FieldDetails[] ReadFieldDetails(ReadDataRequest iDataRequest)
        {
            FieldDetails[] objDependentFieldDetails = null;
            try
            {
                // The helper already returns FieldDetails[], so no table conversion is needed. A
                // null request object throws when its members are read and is wrapped below.
                objDependentFieldDetails = oDB.DB_ReadFieldDetails(iDataRequest.TemplateCode, iDataRequest.TemplateID, iDataRequest.TemplateSrNo, iDataRequest.SubTemplateId, iDataRequest.EditModeMappedTOWFBMST, iDataRequest.UserGroup, iDataRequest.QueueId, iDataRequest.UCPMODE, iDataRequest.LoginId, iDataRequest.EntityID);
                // Both branches return the helper's result unchanged, whether null or not.
                if (objDependentFieldDetails != null)
                {
                    return objDependentFieldDetails;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Function Details based on Template
        /// </summary>
        public FunctionData[] GetFunctionDetails(long iTemplateId)
        {
            try
            {
                DataTable dtFunction = new DataTable();
                // Also called by SetDataContractForDealSAve to load a template's function
                // definitions; a null result there means no interface functions run.
                dtFunction = oDB.DB_GetFunctionDetails(iTemplateId);
                if (dtFunction.Rows.Count > 0)
                {
                    return dtFunction.ToList<FunctionData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get InterSection Mapping based on Template
        /// </summary>
        public InterSectionMapping[] GetIntersectionMappingDetails(long iTemplateId)
        {
            try
            {
                DataTable dtInterSection = new DataTable();
                // Intersection mapping rows for the template; null when none are configured.
                dtInterSection = oDB.DB_GetIntersectionMappingDetails(iTemplateId);
                if (dtInterSection.Rows.Count > 0)
                {
                    return dtInterSection.ToList<InterSectionMapping>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Customer Grid Dynamic Column Details based on Template
        /// </summary>
        public CustGridDynamicColumnDetails[] GetCustomerGridDynamicColumnDetails(long iTemplateId)
        {
            try
            {
                DataTable dtInterSection = new DataTable();
                // Dynamic column definitions for the customer grid of the template; an empty set
                // gives null.
                dtInterSection = oDB.DB_GetCustomerGridDynamicColumnDetails(iTemplateId);
                if (dtInterSection.Rows.Count > 0)
                {
                    return dtInterSection.ToList<CustGridDynamicColumnDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get USDF Field dropdown Value
        /// </summary>
        public UDFData[] GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId)
        {
            try
            {
                DataTable dtUDFData = new DataTable();
                // Dropdown values scoped by entity and note master id; null when the query returns
                // nothing.
                dtUDFData = oDB.DB_GetUDFFieldDropdownValues(iEntityId, iNoteMasterId);
                if (dtUDFData.Rows.Count > 0)
                {
                    return dtUDFData.ToList<UDFData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get USDF Field dropdown Value
        /// </summary>
        public UDFDataForUNWIND[] GetUDFFieldDropdownValuesForUNWIND(long iEntityId, long iNoteMasterId)
        {
            try
            {
                DataTable dtUDFData = new DataTable();
                // Same lookup shape as GetUDFFieldDropdownValues but from the UNWIND-specific
                // helper call and contract type.
                dtUDFData = oDB.DB_GetUDFFieldDropdownValuesForUNWIND(iEntityId, iNoteMasterId);
                if (dtUDFData.Rows.Count > 0)
                {
                    return dtUDFData.ToList<UDFDataForUNWIND>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Common Data dropdown Value
        /// </summary>
        public UDFData[] GetCommonDataDropdownValues()
        {
            try
            {
                DataTable dtUDFData = new DataTable();
                // The same helper call feeds ValidateAndGetValidCommonDataValue, which filters the
                // rows by their Type and CODE columns.
                dtUDFData = oDB.DB_GetCommonDataDropdownValues();
                if (dtUDFData.Rows.Count > 0)
                {
                    return dtUDFData.ToList<UDFData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Rule-Schedule Details from SP_UCP_GetRuleScheduleFromRuleMaster as _jSQL or _jSQL1 or CSV conversion and Override scenarios
        /// </summary>
        public RuleScheduleDetails[] GetRuleSchedule(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule,
                                                    bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId)
        {
            try
            {
                // FinalDT collects every output row: the caller's edited rows first, then rows
                // generated per rule-master entry. Its columns either come from
                // RuleScheduleDetails through ToDataTable or, when no edits are passed, from the
                // fixed list below, and it is converted back into RuleScheduleDetails at the end.
                DataTable FinalDT = new DataTable();
                DataTable dtRuleMaster = new DataTable();
                // One row per rule, carrying RM_Id, RM_Seq_No, RM_Frequency, the names of override
                // date fields, currencies, lags and format settings. An empty result makes the
                // method return null before any schedule work.
                dtRuleMaster = oDB.DB_GetRuleMasterDetails(iTemplateId, sActionType, IsUserFacing, IsPackagedSchedule, sSchedulePackagedCSV);
                // Working values shared by all loop passes; each switch branch assigns the ones it
                // reads before building rows.
                string sOvrdStartDt = string.Empty, sOvrdEndDt = string.Empty, sPaymentLag = string.Empty, sResetLag = string.Empty, sFixCcy = string.Empty, sSetCcy = string.Empty, sIndxFixCcy = string.Empty, sRMFreqUDF = string.Empty, strScheduleConfig = string.Empty;
                string[] strPaymentlag = null, strSettlementlag = null;
                string strDayBasis = string.Empty, strCONTRACTCURRENCY = string.Empty, strExternalSchedCSV = string.Empty;
                DataRow[] drTemp;
                DataTable dtScheduleMaster;
                //Handle RS-RM relationship for mutation schedule differential model
                string strmaxRSRM = string.Empty;
                // For an existing note the stored schedule rows are loaded so that RS_RM_ID can
                // follow stored links. In UCPQEN mode this lookup is skipped and dtScheduleMaster
                // stays null; the loop tests the same mode before reading it.
                if (sUCPMode != "UCPQEN")
                {
                    dtScheduleMaster = oDB.DB_GetScheduleData(iNoteMasterId, false);
                }
                else
                {
                    dtScheduleMaster = null;
                }
                //Handle RS-RM relationship for mutation schedule differential model

                if (dtRuleMaster.Rows.Count == 0) //jsQL or SQL1 or CSV not found
                { return null; }
                // Caller-edited rows are copied into FinalDT first; rules that match them are not
                // regenerated further down.
                if (oEditedSchedule != null)
                {
                    FinalDT = oEditedSchedule.ToDataTable<RuleScheduleDetails>();  //Transpose RuleScheduleDetails[] Class into DataTable
                }
                // Without edited input FinalDT has no columns, so the schema is created here;
                // values assigned later, such as date strings, are stored under these column
                // types.
                if (FinalDT.Columns.Count <= 0)
                {
                    FinalDT.Columns.Add("RS_Schedule_Date", typeof(DateTime));
                    FinalDT.Columns.Add("RS_Schedule_PreDate", typeof(DateTime));
                    FinalDT.Columns.Add("RM_Description", typeof(string));
                    FinalDT.Columns.Add("RS_RM_ID", typeof(string));
                    FinalDT.Columns.Add("Sr_No", typeof(int));
                    FinalDT.Columns.Add("RM_Frequency", typeof(string));
                    FinalDT.Columns.Add("RS_Accrual_StartDate", typeof(DateTime));
                    FinalDT.Columns.Add("RS_Accrual_EndDate", typeof(DateTime));
                    FinalDT.Columns.Add("RM_Misc2", typeof(string));
                    FinalDT.Columns.Add("RS_Message_Format", typeof(string));
                    FinalDT.Columns.Add("RM_Action_Class", typeof(string));
                    FinalDT.Columns.Add("RS_Active_YN", typeof(string));
                    FinalDT.Columns.Add("RM_Seq_No", typeof(int));
                    FinalDT.Columns.Add("RM_RMDSRC_ID", typeof(int));
                    FinalDT.Columns.Add("AccrualDays", typeof(int));
                }
                // Rules are handled in the order the query returns them, and Sr_No of generated
                // rows continues after the edited rows, so numbering follows this order.
                for (int intRMCnt = 0; intRMCnt <= dtRuleMaster.Rows.Count - 1; intRMCnt++)
                {
                    // By default new rows of this rule carry its own RM_Id as RS_RM_ID.
                    strmaxRSRM = dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString();

                    //Mutation schedule differential model RS-RM relationship mapping
                    if (sUCPMode != "UCPQEN")
                    {
                        // dtScheduleMaster is loaded in this case, because the same mode test
                        // guarded its load above.
                        if (dtScheduleMaster.Rows.Count > 0)
                        {
                            // Looks for stored rows whose RS_RM_ID equals this rule's RM_Id; when
                            // found, the stored value is used for the new rows.
                            DataRow[] dr = dtScheduleMaster.Select("RS_RM_ID='" + dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString() + "'");
                            if (dr.Count() > 0)
                            {
                                strmaxRSRM = dr[0]["RS_RM_Id"].ToString();
                            }
                        }
                    }
                    //Mutation schedule differential model RS-RM relationship mapping

                    drTemp = null;
                    // Edited rows with this rule's sequence number get RM_RMDSRC_ID set to the
                    // rule's RM_Id, which ties caller edits back to the rule master; int.Parse
                    // throws if RM_Id is not numeric.
                    drTemp = FinalDT.Select("RM_Seq_No='" + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "'");
                    foreach (DataRow dr in drTemp)
                    {
                        dr["RM_RMDSRC_ID"] = int.Parse(dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString());
                    }
                    // Commits the RM_RMDSRC_ID updates made to FinalDT.
                    FinalDT.AcceptChanges();
                    if (oEditedSchedule != null)
                    {
                        // Finds the caller's entries for this rule by RM_Seq_No; the query is lazy
                        // and is evaluated when the loop below enumerates it.
                        IEnumerable<RuleScheduleDetails> lsEditedSchedule = oEditedSchedule.Where(a => a.RM_Seq_No == int.Parse(dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString()));
                        int iEditedScheduleCount = 0;
                        foreach (RuleScheduleDetails obj in lsEditedSchedule)
                        {
                            iEditedScheduleCount = iEditedScheduleCount + 1;
                            // Counts the matches and stamps RS_RM_ID on the caller's objects; any
                            // match means this rule is not regenerated.
                            obj.RS_RM_ID = int.Parse(dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString());
                        }
                        // No entry matched by sequence number, so matching falls back to the
                        // rule's RM_Misc2 group.
                        if (iEditedScheduleCount == 0)
                        {
                            // RM_Misc2 is brought to a dotted form: '3' becomes '3.0', blank
                            // becomes '0.0', and '3.1' stays as it is.
                            string sUserFacingSeq = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"].ToString();
                            if (!string.IsNullOrEmpty(sUserFacingSeq))
                            {
                                if (!sUserFacingSeq.Contains("."))
                                {
                                    sUserFacingSeq = sUserFacingSeq + ".0";
                                }
                            }
                            else
                            {
                                sUserFacingSeq = "0.0";
                            }
                            // Only a sub-rule value, one without '.0', switches the query to
                            // entries whose RM_Misc2 contains the part before the dot; for '3.1'
                            // that is any entry containing '3'. For '3.0' the empty
                            // sequence-number query stays in place and the loop below adds
                            // nothing.
                            if (!sUserFacingSeq.Contains(".0"))
                            {
                                lsEditedSchedule = oEditedSchedule.Where(a => a.RM_Misc2.Contains(sUserFacingSeq.Substring(0, sUserFacingSeq.IndexOf("."))));
                            }
                            // Each matched entry becomes a new FinalDT row under this rule, with
                            // the entry's dates and the rule's description, frequency, class and
                            // sequence, and is counted so the rule is not regenerated.
                            foreach (RuleScheduleDetails obj in lsEditedSchedule)
                            {
                                iEditedScheduleCount = iEditedScheduleCount + 1;
                                FinalDT.Rows.Add();
                                // Sr_No is the 1-based position of the new row, so the third row
                                // in FinalDT gets 3.
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["Sr_No"] = FinalDT.Rows.Count;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_RM_ID"] = strmaxRSRM;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                                // Accrual end and start reuse the entry's schedule date and
                                // pre-date.
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_Date"] = obj.RS_Schedule_Date;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_PreDate"] = obj.RS_Schedule_PreDate;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_EndDate"] = obj.RS_Schedule_Date;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_StartDate"] = obj.RS_Schedule_PreDate;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                            }
                        }
                        if (iEditedScheduleCount > 0) //If editted schedule is mapped to current RM then dont' recalculate
                        { continue; }
                    }

                    // The frequency text picks how rows are produced: TRADE and ATMATURITY add one
                    // row from the override dates, SCHEDULE expands a CSV stored in an app-table
                    // field, and any other value builds a CSV from rule and entity settings for
                    // the schedule generator.
                    switch (dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString().ToUpper())
                    {
                        case "TRADE":
                            //Get ScheduleText = UDF.Start_Date(MMAP)
                            drTemp = null;
                            // Override_StartDate holds the name of an app-table field whose value
                            // supplies the date. A missing field raises an error naming the rule's
                            // sequence number, and a blank value falls back to the entity's
                            // business date.
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("Override Start Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            // Both paths end as dd-MMM-yyyy text. Convert.ToDateTime uses the
                            // current culture, so stored field values must parse in it.
                            if (drTemp[0]["Field_Value"].ToString() == "")
                            { PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sOvrdStartDt); DateTime dttemp1 = Convert.ToDateTime(sOvrdStartDt); sOvrdStartDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            else
                            { DateTime dttemp1 = Convert.ToDateTime(drTemp[0]["Field_Value"].ToString()); sOvrdStartDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            //Get ScheduleText = UDF.Start_Date(MMAP)

                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            drTemp = null;
                            // The end date follows the same rules through the field named in
                            // Override_EndDate.
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("Override End Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            if (drTemp[0]["Field_Value"].ToString() == "")
                            { PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sOvrdEndDt); DateTime dttemp1 = Convert.ToDateTime(sOvrdEndDt); sOvrdEndDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            else
                            { DateTime dttemp1 = Convert.ToDateTime(drTemp[0]["Field_Value"].ToString()); sOvrdEndDt = dttemp1.ToString("dd-MMM-yyyy"); ; }
                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            FinalDT.Rows.Add();
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["Sr_No"] = FinalDT.Rows.Count;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_RM_ID"] = strmaxRSRM;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                            // The start date goes to RS_Schedule_Date and the end date to
                            // RS_Schedule_PreDate, and the accrual start and end take the same
                            // pair.
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_Date"] = sOvrdStartDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_PreDate"] = sOvrdEndDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_EndDate"] = sOvrdEndDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_StartDate"] = sOvrdStartDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Active_YN"] = "Y";
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                            break;

                        // Same lookups and single-row output as TRADE, including the business-date
                        // fallback for blank values.
                        case "ATMATURITY":
                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            drTemp = null;
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("Override Start Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            if (drTemp[0]["Field_Value"].ToString() == "")
                            { PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sOvrdStartDt); DateTime dttemp1 = Convert.ToDateTime(sOvrdStartDt); sOvrdStartDt = dttemp1.ToString("dd-MMM-yyyy"); ; }
                            else
                            { DateTime dttemp1 = Convert.ToDateTime(drTemp[0]["Field_Value"].ToString()); sOvrdStartDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            //Get ScheduleText = UDF.Maturity_Date(MMAP)

                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            drTemp = null;
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("Override End Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            if (drTemp[0]["Field_Value"].ToString() == "")
                            { PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sOvrdEndDt); DateTime dttemp1 = Convert.ToDateTime(sOvrdEndDt); sOvrdEndDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            else
                            { DateTime dttemp1 = Convert.ToDateTime(drTemp[0]["Field_Value"].ToString()); sOvrdEndDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            FinalDT.Rows.Add();
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["Sr_No"] = FinalDT.Rows.Count;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_RM_ID"] = strmaxRSRM;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_Date"] = sOvrdStartDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_PreDate"] = sOvrdEndDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_EndDate"] = sOvrdEndDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_StartDate"] = sOvrdStartDt;
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Active_YN"] = "Y";
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                            // Unlike TRADE, this branch also copies RM_Message_Format into
                            // RS_Message_Format.
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Message_Format"] = dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString();
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                            FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                            break;

                        case "SCHEDULE":
                            //Get ScheduleText = UDF.ScheduleText
                            drTemp = null;
                            // RM_Frequency_Source names the app-table field that holds the full
                            // schedule CSV; a blank value adds no rows for this rule.
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency_Source"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("RM Frequency Source column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            strExternalSchedCSV = drTemp[0]["Field_Value"].ToString();
                            if (string.IsNullOrEmpty(strExternalSchedCSV)) { break; }
                            DataTable dtSche = null;
                            ScheduleText[] sch;
                            try
                            {
                                // A generator failure is rethrown as a plain Exception carrying
                                // the full text and is then wrapped by the outer catch; InsertALL
                                // turns its message into a warning response.
                                sch = oSchedule.GenerateScheduleFromCSV(strExternalSchedCSV);
                            }
                            catch (Exception ex)
                            { throw new Exception(ex.ToString()); }
                            // A null result from the generator adds nothing for this rule.
                            if (sch != null)
                            {
                                dtSche = sch.ToDataTable<ScheduleText>();
                            }
                            if (dtSche == null)
                            { break; }
                            for (int cnt = 0; cnt <= dtSche.Rows.Count - 1; cnt++)
                            {
                                FinalDT.Rows.Add();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["Sr_No"] = FinalDT.Rows.Count;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_RM_ID"] = strmaxRSRM;
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                                // Each generated entry gives one row: the fixing date becomes the
                                // schedule date and the settlement date the pre-date, both as
                                // dd-MMM-yyyy, while accrual end and start take the raw fixing and
                                // start values.
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_Date"] = Convert.ToDateTime(dtSche.Rows[cnt]["FixingDate"]).ToString("dd-MMM-yyyy");
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_PreDate"] = Convert.ToDateTime(dtSche.Rows[cnt]["SettlementDate"]).ToString("dd-MMM-yyyy");
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_EndDate"] = dtSche.Rows[cnt]["FixingDate"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_StartDate"] = dtSche.Rows[cnt]["StartDate"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Message_Format"] = dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                                FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                            }
                            break;

                        //For User Defined Frequency provide input in ScheduleText except Start-End Dates
                        default:
                            //Get ScheduleText = UDF.Start_Date(MMAP)
                            drTemp = null;
                            // Same field lookups as TRADE, except that a blank override date stays
                            // empty instead of falling back to the business date, and the
                            // generator receives the empty text.
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("Override Start Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            if (drTemp[0]["Field_Value"].ToString() == "") { sOvrdStartDt = ""; }
                            else
                            { DateTime dttemp1 = Convert.ToDateTime(drTemp[0]["Field_Value"].ToString()); sOvrdStartDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            //Get ScheduleText = UDF.Start_Date(MMAP)
                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            drTemp = null;
                            drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + "'");
                            if (drTemp.Length == 0) { throw new Exception("Override End Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                            if (drTemp[0]["Field_Value"].ToString() == "") { sOvrdEndDt = ""; }
                            else
                            { DateTime dttemp1 = Convert.ToDateTime(drTemp[0]["Field_Value"].ToString()); sOvrdEndDt = dttemp1.ToString("dd-MMM-yyyy"); }
                            //Get ScheduleText = UDF.Maturity_Date(MMAP)
                            //Get ScheduleText = User Defined Frequency
                            sRMFreqUDF = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                            // The literal 'User Defined Frequency' means the frequency code comes
                            // from the app-table field named in RM_Frequency_Source; any other
                            // RM_Frequency text is used as the code itself.
                            if (sRMFreqUDF == "User Defined Frequency")
                            {
                                drTemp = null;
                                drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency_Source"].ToString() + "'");
                                if (drTemp.Length == 0) { throw new Exception("RM Frequency Source column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "."); }
                                sRMFreqUDF = drTemp[0]["Field_Value"].ToString();
                            }

                            //Get ScheduleText = UDF.Fixing CCY(RBFCCY)
                            drTemp = null;
                            // A currency setting starting with 'UDF' refers to an app-table field
                            // whose name is the setting with 'UDF.' removed, and a missing field
                            // leaves the currency blank. Any other text is used directly as the
                            // currency code.
                            if (dtRuleMaster.Rows[intRMCnt]["RM_FixingCurrency"].ToString().StartsWith("UDF"))
                            {
                                drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_FixingCurrency"].ToString().Replace("UDF.", "") + "'");
                                if (drTemp.Length == 0)
                                { sFixCcy = ""; }
                                else
                                { sFixCcy = drTemp[0]["Field_Value"].ToString(); }
                            }
                            else
                            {
                                sFixCcy = dtRuleMaster.Rows[intRMCnt]["RM_FixingCurrency"].ToString();
                            }
                            //Get ScheduleText = UDF.Fixing CCY(RBFCCY)
                            //Get ScheduleText = UDF.Settlement CCY(UCY)
                            drTemp = null;
                            // Settlement currency is resolved with the same 'UDF.' field-reference
                            // rule.
                            if (dtRuleMaster.Rows[intRMCnt]["RM_SettlementCurrency"].ToString().StartsWith("UDF"))
                            {
                                drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_SettlementCurrency"].ToString().Replace("UDF.", "") + "'");
                                if (drTemp.Length == 0)
                                { sSetCcy = ""; }
                                else
                                { sSetCcy = drTemp[0]["Field_Value"].ToString(); }
                            }
                            else
                            {
                                sSetCcy = dtRuleMaster.Rows[intRMCnt]["RM_SettlementCurrency"].ToString();
                            }
                            //Get ScheduleText = UDF.Settlement CCY(UCY)
                            //Get ScheduleText = UDF.Intermediate Currency(RBFCCY)
                            drTemp = null;
                            // Intermediate currency is resolved with the same rule; blanks in all
                            // three are filled from the entity setting below.
                            if (dtRuleMaster.Rows[intRMCnt]["RM_IntermediateCurrency"].ToString().StartsWith("UDF"))
                            {
                                drTemp = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_IntermediateCurrency"].ToString().Replace("UDF.", "") + "'");
                                if (drTemp.Length == 0)
                                { sIndxFixCcy = ""; }
                                else
                                { sIndxFixCcy = drTemp[0]["Field_Value"].ToString(); }
                            }
                            else
                            {
                                sIndxFixCcy = dtRuleMaster.Rows[intRMCnt]["RM_IntermediateCurrency"].ToString();
                            }
                            // Reset lag comes from RM_ResetLag and payment lag from RM_Pre_Days;
                            // blanks are filled from UCPSettlementOffsetDays further down.
                            sResetLag = dtRuleMaster.Rows[intRMCnt]["RM_ResetLag"].ToString();
                            sPaymentLag = dtRuleMaster.Rows[intRMCnt]["RM_Pre_Days"].ToString();
                            //Get ScheduleText = UDF.Intermediate Currency(RBFCCY)
                            strScheduleConfig = dtRuleMaster.Rows[intRMCnt]["RM_ScheduleConfig"].ToString();
                            // Day basis from the rule; a blank value falls back to the entity's
                            // UCPScheduleDayBasis setting.
                            strDayBasis = dtRuleMaster.Rows[intRMCnt]["RM_DayBasis"].ToString();
                            //Get ScheduleText = UDF.Contract Currency(RBXCUR)
                            strCONTRACTCURRENCY = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleConfig", iEntityId, "");
                            // Blank currencies take strCONTRACTCURRENCY, which is read from the
                            // entity key UCPScheduleConfig.
                            if (sIndxFixCcy == "")
                            { sIndxFixCcy = strCONTRACTCURRENCY; }
                            if (sSetCcy == "")
                            { sSetCcy = strCONTRACTCURRENCY; }
                            if (sFixCcy == "")
                            { sFixCcy = strCONTRACTCURRENCY; }
                            //Get ScheduleText = UDF.Contract Currency(RBXCUR)
                            //Get ScheduleText = ScheduleConfig
                            if (strScheduleConfig == "")
                            {
                                // The rule's schedule config takes precedence; otherwise the
                                // entity's UCPScheduleConfig value is used, and an empty value
                                // stops the whole call with an error for this rule.
                                strScheduleConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleConfig", iEntityId, "");
                                if (strScheduleConfig == "")
                                {
                                    throw new Exception("Schedule Config column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                                }
                            }
                            //Get ScheduleText = ScheduleConfig
                            //Get ScheduleText = DayBasis
                            if (strDayBasis == "")
                            {
                                // Same fallback for day basis through UCPScheduleDayBasis, with an
                                // error when both are empty.
                                strDayBasis = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleDayBasis", iEntityId, "");
                                if (strDayBasis == "")
                                {
                                    throw new Exception("Schedule DayBasis column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                                }
                            }
                            //Get ScheduleText = DayBasis
                            //Get ScheduleText = PaymentLag/SettlementLag
                            strExternalSchedCSV = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPSettlementOffsetDays", iEntityId, "");
                            // UCPSettlementOffsetDays is a comma list read as 'reset,payment', so
                            // '2,3' gives reset lag 2 and payment lag 3 when the rule leaves them
                            // blank. strExternalSchedCSV is used as a scratch variable here before
                            // the schedule string is built.
                            if ((sResetLag == "") && (strExternalSchedCSV != ""))
                            {
                                strPaymentlag = strExternalSchedCSV.Split(',');
                                // Split returns at least one element, so index 0 exists; an empty
                                // first entry, as in ',3', is an error.
                                if (strPaymentlag[0] != null)
                                {
                                    sResetLag = strPaymentlag[0].ToString();
                                    if (sResetLag == "")
                                    {
                                        throw new Exception("Reset Lag column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                                    }
                                }
                            }
                            if ((sPaymentLag == "") && (strExternalSchedCSV != ""))
                            {
                                strSettlementlag = strExternalSchedCSV.Split(',');
                                // The payment lag needs a second entry; a single value such as '2'
                                // leaves it blank without an error.
                                if (strSettlementlag.Length > 1 && strSettlementlag[1] != null)
                                {
                                    sPaymentLag = strSettlementlag[1].ToString();
                                    if (sPaymentLag == "")
                                    {
                                        throw new Exception("Payment Lag column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                                    }
                                }
                            }
                            //Get ScheduleText = PaymentLag/SettlementLag
                            //Get ScheduleText = String to Generate Schedule
                            //Format:= OvrdStartDate;OvrdEndDate;OvrdAccEndDate;OvrdAccStartDate;OvrdDateSet;OvrdFreqCode;OvrdFreq;FixingCCY;SetCCY;IntermediateCCY;PaymentLag;ResetLag;ScheduleConfigCode;DayBasisCode
                            //Example:= 22-Jan-2018;22-Apr-2018;;;;ZB;0ZB;USD;USD;USD;3;5;BDAD;ACTUAL

                            strExternalSchedCSV = sOvrdStartDt + ";" + sOvrdEndDt + ";" + sOvrdEndDt + ";;;" + sRMFreqUDF + ";0" + sRMFreqUDF + ";" + sFixCcy + ";"
                                + sSetCcy + ";" + sIndxFixCcy + ";" + sResetLag + ";" + sPaymentLag
                                + ";" + strScheduleConfig + ";" + strDayBasis;
                            // The built string reads
                            // start;end;end;;;code;0code;fixCcy;setCcy;intermediateCcy;resetLag;paymentLag;config;dayBasis,
                            // so the end date fills the third slot as well and a code 'ZB' appears
                            // as 'ZB;0ZB'.
                            if (!string.IsNullOrEmpty(strExternalSchedCSV))
                            {
                                DataTable dtSche1 = null;
                                ScheduleText[] sch1;
                                try
                                {
                                    // Generator errors are rethrown as plain exceptions, as in the
                                    // SCHEDULE branch.
                                    sch1 = oSchedule.GenerateScheduleFromCSV(strExternalSchedCSV);
                                }
                                catch (Exception ex)
                                { throw new Exception(ex.ToString()); }
                                if (sch1 != null)
                                {
                                    dtSche1 = sch1.ToDataTable<ScheduleText>();
                                }
                                //Loop through generated schedule and add to dtblcollder
                                if (dtSche1 != null)
                                {
                                    // Generated entries are added with the same column mapping as
                                    // the SCHEDULE branch.
                                    for (int cnt = 0; cnt <= dtSche1.Rows.Count - 1; cnt++)
                                    {
                                        FinalDT.Rows.Add();
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["Sr_No"] = FinalDT.Rows.Count;
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_RM_ID"] = strmaxRSRM;
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_Date"] = Convert.ToDateTime(dtSche1.Rows[cnt]["FixingDate"]).ToString("dd-MMM-yyyy");
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Schedule_PreDate"] = Convert.ToDateTime(dtSche1.Rows[cnt]["SettlementDate"]).ToString("dd-MMM-yyyy");
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_EndDate"] = dtSche1.Rows[cnt]["FixingDate"].ToString();
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Accrual_StartDate"] = dtSche1.Rows[cnt]["StartDate"].ToString();
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RS_Message_Format"] = dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString();
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                                        FinalDT.Rows[FinalDT.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                                    }
                                }
                            }
                            //Get ScheduleText = String to Generate Schedule
                            //Loop through generated schedule and add to dtblcollder
                            break;
                    }
                }
                // Edited and generated rows are returned together, converted from FinalDT back
                // into RuleScheduleDetails objects.
                return FinalDT.ToList<RuleScheduleDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // Errors, including the mapping-missing exceptions raised above, reach the caller
                // wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Call SP_UCP_CreateNote to create product
        /// </summary>
        public ProductDetailsResponse[] InsertALL(ProductDetailsRequest[] oProductData,
                                                    UCPAppTablesData[] oAppTableData,
                                                    DynamicCustGridData[] odynamicCustGridData,
                                                    LegDetails[] oLegDetails,
                                                    SubscriptionData[] oSubScription,
                                                    MutatingSchedule[] oMutatingSchedule,
                                                    RuleScheduleDetails[] oRuleSchedule,
                                                    PackageSchedule[] oPackageSchedule,
                                                    string sEntryMode, string sInsertUpdate)
        {
            // Each input array becomes a DataTable for DB_ProductCreation; a null array leaves its
            // table null, and the helper receives null for it.
            DataTable dtProductData = null,
                        dtAppTables = null,
                        dtScheduleDetails = null,
                        dtSubScriptionInfo = null,
                        dtDynamicCustGrid = null,
                        dtLegDetails = null,
                        dtMutatedSchedule = null,
                        dtPackageSchedule = null,
                        dsFinalResult = null;
            long noteMasterId = 0;
            int iEntityId = 0;
            string userName = "", strRetryCount = "";
            try
            {
                // Entity, creator and note id are read from the first product row only.
                // Note_Master_Id is parsed with int.Parse, so its text must fit in an int even
                // though noteMasterId is a long.
                if (oProductData != null)
                {
                    iEntityId = oProductData[0].Entity_ID;
                    userName = oProductData[0].Created_By;
                    dtProductData = oProductData.ToDataTable<ProductDetailsRequest>();
                    noteMasterId = int.Parse(dtProductData.Rows[0]["Note_Master_Id"].ToString());
                }
                if (oSubScription != null)
                {
                    dtSubScriptionInfo = oSubScription.ToDataTable<SubscriptionData>();
                }
                if (oAppTableData != null)
                {
                    dtAppTables = oAppTableData.ToDataTable<UCPAppTablesData>(); ;
                }
                if (odynamicCustGridData != null)
                {
                    dtDynamicCustGrid = odynamicCustGridData.ToDataTable<DynamicCustGridData>();
                }
                if (oMutatingSchedule != null)
                {
                    dtMutatedSchedule = oMutatingSchedule.ToDataTable<MutatingSchedule>();
                    // Setting the parameter to null affects only this method's local reference;
                    // the caller's array and the class field of the same name are left as they
                    // were.
                    oMutatingSchedule = null;
                }
                if (oPackageSchedule != null)
                {
                    dtPackageSchedule = oPackageSchedule.ToDataTable<PackageSchedule>();
                    oPackageSchedule = null;
                }
                if (oLegDetails != null)
                {
                    dtLegDetails = oLegDetails.ToDataTable<LegDetails>();
                }

                // Without product data nothing is saved and the method returns null.
                if (dtProductData != null)
                {
                    string hedgeType = dtProductData.Rows[0]["Hedging_Type"].ToString().ToUpper();
                    // RFQ and PRICE hedging types, compared in upper case, are saved without a
                    // rule schedule; every other type runs GetRuleSchedule with the caller's
                    // schedule as the edited input.
                    if (hedgeType == "RFQ" || hedgeType == "PRICE")
                    {
                        //No Rule Schedule for RFQ / Product Request
                        oRuleSchedule = null;
                    }
                    else
                    {
                        try
                        {
                            // sEntryMode is passed as the UCP mode and noteMasterId lets stored
                            // RS-RM links be reused; Entity_ID is read again from the table and
                            // converted with Convert.ToInt32.
                            oRuleSchedule = GetRuleSchedule(oProductData[0].Template_ID, "", dtAppTables, false, oRuleSchedule, false, "", Convert.ToInt32(dtProductData.Rows[0]["Entity_ID"].ToString()), sEntryMode, noteMasterId);
                            if (oRuleSchedule != null)
                            { dtScheduleDetails = oRuleSchedule.ToDataTable<RuleScheduleDetails>(); }
                        }
                        catch (Exception ex1)
                        {
                            // A schedule failure does not throw out of this method. It returns a
                            // single response row whose WarningMessage holds the exception message
                            // and whose other columns are empty.
                            dsFinalResult = new DataTable();
                            dsFinalResult.Columns.Add("RowNumber");
                            dsFinalResult.Columns.Add("NoteMasterID");
                            dsFinalResult.Columns.Add("OrderNo");
                            dsFinalResult.Columns.Add("DealNo");
                            dsFinalResult.Columns.Add("WarningMessage");
                            dsFinalResult.Rows.Add();
                            dsFinalResult.Rows[0]["WarningMessage"] = ex1.Message.ToString();
                            return dsFinalResult.ToList<ProductDetailsResponse>().ToArray();
                        }
                    }

                    // The deadlock retry count comes from the entity setting
                    // UCPDeadlockRetryCount; blank or non-numeric text such as 'abc' becomes '10',
                    // and the count is passed on as text.
                    strRetryCount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPDeadlockRetryCount", Convert.ToInt64(iEntityId), "");
                    if(strRetryCount==""||!IsNumeric(strRetryCount))
                    {
                        strRetryCount = "10";
                    }
                    // One helper call writes the product and all the converted tables; sEntryMode
                    // and sInsertUpdate are passed through unchanged.
                    dsFinalResult = oDB.DB_ProductCreation(dtProductData, dtAppTables, dtDynamicCustGrid, dtLegDetails, dtScheduleDetails, dtSubScriptionInfo, dtMutatedSchedule, sEntryMode, sInsertUpdate, dtPackageSchedule, strRetryCount, userName);
                    if (dsFinalResult != null)
                    {
                        // A table with no rows becomes null, the same as a null table from the
                        // helper.
                        if (dsFinalResult.Rows.Count > 0)
                        {
                            return dsFinalResult.ToList<ProductDetailsResponse>().ToArray();
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Static Data
        /// </summary>
        public StaticData[] GetStaticData(long NotMasterId)
        {
            DataTable dtStatic = new DataTable();
            try
            {
                // Also used by the import UPDATE and DELTA paths to read Template_Sr_No of an
                // existing note.
                dtStatic = oDB.DB_GetStaticData(NotMasterId);
                if (dtStatic.Rows.Count > 0)
                {
                    return dtStatic.ToList<StaticData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Static Data
        /// </summary>
        public StaticData[] GetStaticDetailsFromTemplate(string TemplateCode)
        {
            DataTable dtStatic = new DataTable();
            try
            {
                // Same StaticData shape, looked up by template code instead of note id.
                dtStatic = oDB.DB_GetStaticDetailsFromTemplate(TemplateCode);
                if (dtStatic.Rows.Count > 0)
                {
                    return dtStatic.ToList<StaticData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Latest Token Id
        /// </summary>
        public string GetLatestTokenId(string NoteMasterID, string UserID)
        {
            try
            {
                // Returns the helper's token id text for the note and user as is.
                return oDB.DB_GetLatestTokenId(NoteMasterID, UserID);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Last Modified By
        /// </summary>
        public string GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId, string ButtonId)
        {
            try
            {
                // Passes note, login, token and button through and returns the helper's text.
                return oDB.DB_GetLastModifiedBy(NoteMasterID, LoginId, TokenId, ButtonId);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Get Latest Queue Id
        /// </summary>
        public string GetLatestQueueId(string NoteMasterID, string UserID, string TokenID)
        {
            try
            {
                // Latest queue of the note's token, returned as the helper's text.
                return oDB.DB_GetLatestQueueId(NoteMasterID, UserID, TokenID);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Call SP_UCP_Push_Token for WorkFlow functionalities(Approve/Reject/Unlock)
        /// </summary>
        public PushTokenResponse PushToken(PushTokenRequest iPushTokenRequest)
        {
            try
            {
                // Returns the helper's PushTokenResponse unchanged; the request object is not
                // examined here.
                return oDB.DB_pushToken(iPushTokenRequest);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Workflow custom button action.
        /// </summary>
        public PushTokenResponse WFLButtonSPAction(PushTokenRequest iPushTokenRequest)
        {
            try
            {
                // Same request and response types as PushToken, sent to the custom-button helper
                // call.
                return oDB.DB_WFLButtonSPAction(iPushTokenRequest);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Call SP_UCP_UpdateMutationSchedule to Mutate or edit schedule
        /// </summary>
        public bool InsertMutationSchedule(long iNoteMasterId, MutatingSchedule[] oMutation, string sUserName)
        {
            DataTable dtMutation = null;
            try
            {
                // The whole mutation array is converted to one table and saved for the note in a
                // single helper call.
                dtMutation = oMutation.ToDataTable<MutatingSchedule>();
                return oDB.DB_InsertMutationSchedule(iNoteMasterId, dtMutation, sUserName);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Call SP_UCP_InsertRuleSchedule to Mutate or edit schedule
        /// </summary>
        public bool InsertRuleSchedule(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule, string sUserName)
        {
            DataTable dtRuleSchedule = null;
            try
            {
                //Added to synchonize child rule dates based on parent rule dates
                oRuleSchedule = SynchronizeChildRuleDates(iNoteMasterId, oRuleSchedule);
                if (oRuleSchedule != null)
                {
                    dtRuleSchedule = oRuleSchedule.ToDataTable<RuleScheduleDetails>();
                }
                return oDB.DB_InsertRuleSchedule(iNoteMasterId, dtRuleSchedule, sUserName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Synchronize child rule dates with parent rule dates
        /// </summary>
        public RuleScheduleDetails[] SynchronizeChildRuleDates(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule)
        {
            // Completes a new rule schedule with stored rows. First it merges the stored
            // non-user-facing rows of parent groups, then for each parent group in the new
            // schedule it adds rows for stored sibling rules the caller did not send, dated like
            // the parent rows.
            DataTable dtScheduleMaster = null;
            DataTable dtNewRuleSchedule = null;
            DataTable dtp = new DataTable();
            DataTable dtc = new DataTable();
            string preRm_ExtnId = "";
            try
            {
                // Stored schedule of the note; it must carry the User_Facing_event, RS_ID and RM_*
                // columns read below.
                dtScheduleMaster = oDB.DB_GetScheduleData(iNoteMasterId, false);
                dtNewRuleSchedule = oRuleSchedule.ToList().ToDataTable();
                // dtp lists the distinct RM_Misc2 values the caller sent and is taken before any
                // stored rows are merged, so merged rows add no groups to the second loop; dtc
                // lists the distinct stored values.
                dtp = dtNewRuleSchedule.DefaultView.ToTable(true, new string[] { "RM_Misc2" });
                dtc = dtScheduleMaster.DefaultView.ToTable(true, new string[] { "RM_Misc2" });
                for (int i = 0; i <= dtc.Rows.Count - 1; i++)
                {
                    preRm_ExtnId = dtc.Rows[i]["RM_Misc2"].ToString();
                    // Stored parent groups, whose RM_Misc2 contains '.0', bring their rows with
                    // User_Facing_event 'N' into the new schedule, so rows the user never sees
                    // stay in what is saved.
                    if (preRm_ExtnId.Contains(".0"))
                    {
                        DataRow[] drRmExtnId = dtScheduleMaster.Select("RM_Misc2 = '" + preRm_ExtnId + "' " +
                                            " AND  User_Facing_event ='N'");
                        foreach (DataRow dr in drRmExtnId)
                        {
                            // ImportRow copies the row's values into matching columns and keeps
                            // its row state.
                            dtNewRuleSchedule.ImportRow(dr);
                        }
                    }
                }
                for (int l = 0; l <= dtp.Rows.Count - 1; l++)
                {
                    // Each group the caller sent is brought to dotted form as in GetRuleSchedule:
                    // '3' becomes '3.0' and blank becomes '0.0'.
                    preRm_ExtnId = dtp.Rows[l]["RM_Misc2"].ToString();
                    //Added Below Block Of Code for RM_Extension Id With Out Decimals.

                    #region


                    if (!string.IsNullOrEmpty(preRm_ExtnId))
                    {
                        if (!preRm_ExtnId.Contains("."))
                        {
                            preRm_ExtnId = preRm_ExtnId + ".0";
                        }
                    }
                    else
                    {
                        preRm_ExtnId = "0.0";
                    }
                    #endregion
                    if (preRm_ExtnId.Contains(".0"))
                    {
                        // Finds stored sibling groups of the same parent: for '3.0' the pattern is
                        // '3.*' excluding the caller's own value, so '3.1' and '3.2' match.
                        DataRow[] drScheduleRmExtnId = dtc.Select("RM_Misc2 Like '" + preRm_ExtnId.Remove(preRm_ExtnId.Length - 1) + "*' " +
                           " and RM_Misc2 <> '" + dtp.Rows[l]["RM_Misc2"].ToString() + "'");
                        foreach (DataRow dr in drScheduleRmExtnId)
                        {
                            // Only siblings missing from the caller's schedule are added; a
                            // sibling the caller sent keeps its own dates.
                            if (dtp.Select("RM_Misc2='" + dr[0].ToString() + "'").Count() <= 0)
                            {
                                // Parent rows of the new schedule, including merged hidden rows,
                                // supply dates and status, and the first stored row of the sibling
                                // supplies ids and rule attributes. Two parent rows therefore
                                // produce two sibling rows with the same two dates.
                                DataRow[] drNewrow = dtNewRuleSchedule.Select("RM_Misc2 = '" + preRm_ExtnId + "'");
                                DataRow[] drScheduleMasterrow = dtScheduleMaster.Select("RM_Misc2 = '" + dr[0].ToString() + "'");
                                foreach (DataRow drp in drNewrow)
                                {
                                    dtNewRuleSchedule.Rows.Add();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_Schedule_Date"] = drp["RS_Schedule_Date"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = drp["RS_Schedule_PreDate"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = drp["RS_Accrual_EndDate"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = drp["RS_Accrual_StartDate"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_Status"] = drp["RS_Status"].ToString();
                                    // drScheduleMasterrow has at least one row, because the
                                    // sibling value was taken from dtc, which was built from the
                                    // same stored table.
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_ID"] = drScheduleMasterrow[0]["RS_ID"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_RM_ID"] = drScheduleMasterrow[0]["RS_RM_ID"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = drScheduleMasterrow[0]["RM_RMDSRC_ID"];
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RM_Description"] = drScheduleMasterrow[0]["RM_Description"];
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RM_Misc2"] = drScheduleMasterrow[0]["RM_Misc2"];
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RM_Frequency"] = drScheduleMasterrow[0]["RM_Frequency"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RM_Action_Class"] = drScheduleMasterrow[0]["RM_Action_Class"].ToString();
                                    dtNewRuleSchedule.Rows[dtNewRuleSchedule.Rows.Count - 1]["RM_Seq_No"] = drScheduleMasterrow[0]["RM_Seq_No"].ToString();
                                    dtNewRuleSchedule.AcceptChanges();
                                }
                            }
                        }
                    }
                }
                // The returned array holds the caller's rows, the merged hidden rows and the added
                // sibling rows.
                return dtNewRuleSchedule.ToList<RuleScheduleDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Get Scheme Code for Template Code
        /// </summary>
        public StaticData[] GetSchemeCodeFromTemplateCode(string sTemplateCode)
        {
            DataTable dtStatic = new DataTable();
            try
            {
                dtStatic = oDB.DB_GetSchemeCodeFromTemplateCode(sTemplateCode);
                // Unlike most getters here, a null table from the helper is tolerated and also
                // gives null.
                if (dtStatic != null && dtStatic.Rows.Count > 0)
                {
                    return dtStatic.ToList<StaticData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get UDF Data for Template
        /// </summary>
        public FieldDetails[] GetUDFMETDataDetails(int iTemplateId)
        {
            try
            {
                DataTable dtTemplateUDF = new DataTable();
                // UDF metadata of a template in FieldDetails form; no rows gives null.
                dtTemplateUDF = oDB.DB_GetUDFMETDataDetails(iTemplateId);
                if (dtTemplateUDF.Rows.Count > 0)
                {
                    return dtTemplateUDF.ToList<FieldDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Reference Numbers for Login STP 
        /// </summary>
        public RMDetails[] GetRMListFromLogin(int iEntityID, int iCustId, string strUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID)
        {
            try
            {
                DataTable dtTemplateUDF = new DataTable();
                // Mapping flags are passed to the helper as text unchanged; no rows gives null.
                dtTemplateUDF = oDB.DB_GetRMListFromLogin(iEntityID, iCustId, strUCPEnableLRCMapping, sUCPAllowCrossEntityLRMapping, sUserID);
                if (dtTemplateUDF.Rows.Count > 0)
                {
                    return dtTemplateUDF.ToList<RMDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Books for Login STP 
        /// </summary>
        public BookData[] GetBooks(int iEntityId, int iRMId, string sUCPAllowCrossEntityLRMapping)
        {
            try
            {
                DataTable dtTemplateUDF = new DataTable();
                // Books for an entity and RM id, with the cross-entity flag passed through.
                dtTemplateUDF = oDB.DB_GetBooks(iEntityId, iRMId, sUCPAllowCrossEntityLRMapping);
                if (dtTemplateUDF.Rows.Count > 0)
                {
                    return dtTemplateUDF.ToList<BookData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }
        /// <summary>
        /// Read Configs
        /// </summary>
        public ConfigDataMember[] ReadConfigs(int iEntityId)
        {
            try
            {
                DataTable dtTemplateUDF = new DataTable();
                return dtTemplateUDF.ToList<ConfigDataMember>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Deal Data for a Note
        /// </summary>
        public DealDetails[] GetDealDetails(string NoteMasterId, string NoteDealId)
        {
            DataTable dtStatic = new DataTable();
            try
            {
                // An empty result gives an empty array, not null.
                dtStatic = oDB.DB_GetDealDetails(NoteMasterId, NoteDealId);
                return dtStatic.ToList<DealDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Insert workflow token for the given note
        /// </summary>
        public bool InsertToken(int iNoteMasterID, string sUserID)
        {
            try
            {
                // Exposed as a service call; ImportUCPDealData calls the helper's token insert
                // directly instead.
                return oDB.DB_InsertToken(iNoteMasterID, sUserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Customer Grid Details for a Template
        /// </summary>
        public CustomerGridProperties[] GetCustGridDetails(int itemplateID, string strMode)
        {
            DataTable dtResult = new DataTable();
            try
            {
                // Grid properties of a template for the given mode; an empty result gives an empty
                // array.
                dtResult = oDB.DB_GetCustGridProperties(itemplateID, strMode);
                return dtResult.ToList<CustomerGridProperties>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Payoff Data for a Template
        /// </summary>
        public PayoffData[] getPayoffData(int itemplateID)
        {
            DataTable dtMapping = new DataTable();
            try
            {
                // Payoff rows of a template; no rows gives an empty array.
                dtMapping = oDB.DB_GetPayoffData(itemplateID);
                return dtMapping.ToList<PayoffData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Sub Template details for the UI.
        /// </summary>
        public SubTemplateData[] GetSubTemplate(string strTemplateId)
        {
            try
            {
                DataTable dtSubTemplate = new DataTable();
                // Sub-templates of the given template id; no rows gives null.
                dtSubTemplate = oDB.DB_GetSubTemplate(strTemplateId);
                if (dtSubTemplate.Rows.Count > 0)
                {
                    return dtSubTemplate.ToList<SubTemplateData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Mapped Group
        /// </summary>
        public string GetMappedGroup(string strQueueId, string strTemplateId)
        {
            try
            {
                // Returns the helper's group text for the queue and template.
                return oDB.DB_GetMappedGroup(strQueueId, strTemplateId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Queue specific dynamically configured buttons
        /// </summary>
        public WFLDynamicButtons[] GetQueueButtonDetails(string QueueId, ref string QueueName, string UserGroup)
        {
            try
            {
                // QueueName is filled by the helper through the ref parameter. Errors are rethrown
                // as they are, not wrapped in PelroRioServiceException.
                return oDB.GetQueueButtonDetails(QueueId, ref QueueName, UserGroup).ToList<WFLDynamicButtons>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Get functions linked to dynamically configured buttons
        /// </summary>
        public StaticButtonFunctionsMapping[] GETDynamicButtonLinkedFunctions(int TemplateID)
        {
            try
            {
                // Button-to-function mapping of a template; errors are rethrown unwrapped.
                return oDB.GETDynamicButtonLinkedFunctions(TemplateID).ToList<StaticButtonFunctionsMapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Get Dynamic Note Deal Values as XML
        /// </summary>
        public string GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId)
        {
            try
            {
                DataTable dtDynData = new DataTable();
                StringWriter xmlSW = new StringWriter();
                dtDynData = oDB.DB_GetDynamicNoteDealsValues(iNoteMasterID, sNoteDealId);
                if (dtDynData.Rows.Count > 0)
                {
                    // WriteSchema puts the table schema before the rows, so a reader can rebuild
                    // typed columns with ReadXml.
                    dtDynData.WriteXml(xmlSW, XmlWriteMode.WriteSchema);
                    // return the entirety of xmlSW as a string
                    return xmlSW.ToString();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get ELN Order Details as XML
        /// </summary>
        public string GetELNOrderDetails(long iQuoteRequestId)
        {
            try
            {
                DataTable dtELNOrdData = new DataTable();
                StringWriter xmlSW = new StringWriter();
                // Same schema-plus-data XML as GetDynamicNoteDealsValues, for one quote request;
                // no rows gives null.
                dtELNOrdData = oDB.DB_GetELNOrderDetails(iQuoteRequestId);
                if (dtELNOrdData.Rows.Count > 0)
                {
                    dtELNOrdData.WriteXml(xmlSW, XmlWriteMode.WriteSchema);
                    // return the entirety of xmlSW as a string
                    return xmlSW.ToString();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns mutation history
        /// </summary>
        public MutatingSchedule[] GetMutationHistory(int iNoteMasterId)
        {
            try
            {
                DataTable dtMutation = new DataTable();
                // Mutation history of the note; an empty result gives an empty array.
                dtMutation = oDB.DB_GetMutationHistory(iNoteMasterId);
                return dtMutation.ToList<MutatingSchedule>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Field Tab Mapping
        /// </summary>
        public FieldTabMapping[] GetFieldTabMapping(int iTemplateID)
        {
            try
            {
                DataTable dtResult = new DataTable();
                // Field-to-tab mapping of the template; an empty result gives an empty array.
                dtResult = oDB.DB_GetFieldTabMapping(iTemplateID);
                return dtResult.ToList<FieldTabMapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }




        public DSNFunctionExecution[] FunctionExecution()
        {
            try
            {
                DataTable dtResult = new DataTable();
                return dtResult.ToList<DSNFunctionExecution>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Read  Dependent FieldDetails (For Custom Tabs )
        /// </summary>
        /// <param name="iTemplateId"></param>
        /// <param name="UCPMODE"></param>
        /// <param name="sEditModeMappedTOWFBMST"></param>
        /// <param name="sUserGroup"></param>
        /// <param name="sQueueId"></param>
        /// <returns></returns>
        public FieldDetails[] ReadCustomTabDetails(long iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId)
        {
            FieldDetails[] objDependentFieldDetails = null;
            try
            {
                // Helper returns FieldDetails[] directly; the null check passes its result through
                // either way.
                objDependentFieldDetails = oDB.DB_ReadCustomTabDetails(iTemplateId, UCPMODE, sEditModeMappedTOWFBMST, sUserGroup, sQueueId);
                if (objDependentFieldDetails != null)
                {
                    return objDependentFieldDetails;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Get Custom Tab Count
        /// </summary>
        /// <returns></returns>
        public CustomTabCount[] GetCustomTabCount(long iTemplateId)
        {
            try
            {
                DataTable dtResult = new DataTable();
                // Custom tab counts of a template; no rows gives null.
                dtResult = oDB.DB_GetCustomTabCount(iTemplateId);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CustomTabCount>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Get RFQ Details as XML
        /// </summary>
        public string GetRFQDetails(long iRFQID)
        {
            string strMappedXML = string.Empty;
            try
            {
                DataTable dtRFQData = new DataTable();
                dtRFQData = oDB.DB_GetRFQDetails(iRFQID);
                // Checks for null rather than row count, so an empty table still returns XML with
                // schema and no rows.
                if (dtRFQData != null)
                {
                    StringWriter xmlSW = new StringWriter();
                    dtRFQData.WriteXml(xmlSW, XmlWriteMode.WriteSchema);
                    return xmlSW.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get InterSection Mapping based on the Template
        /// </summary>
        public InterSectionMapping[] GetUCPToOtherControlIntersectionMapping(int TemplateId, string ApplicationControlType)
        {
            try
            {
                DataTable dtInterSectionData = new DataTable();

                // Intersection rows between UCP and the named application control type; no rows
                // gives null.
                dtInterSectionData = oDB.DB_GetUCPToOtherControlIntersectionMapping(TemplateId, ApplicationControlType);
                if (dtInterSectionData.Rows.Count > 0)
                {
                    return dtInterSectionData.ToList<InterSectionMapping>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Application Table details from TELVODEX_Template_Code, Template_Sr_No & TemplateId.
        /// </summary>
        /// <returns></returns>
        public UCPAppTablesData[] GetAppTableDetails(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID)
        {
            try
            {

                // The helper returns contract objects directly; the import update paths and
                // Get_UCPReconsileData use the same helper call.
                return oDB.DB_GetAppTableDetails(iTemplateSrNo, sTemplateCode, iTemplateId, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Execute Stored procedure based on Function Execution defined in the Tag library Management.
        /// </summary>
        /// <returns></returns>
        public string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters)
        {
            string sResults = string.Empty;
            try
            {
                // Returns the helper's result text, or null when it returns null.
                sResults = oDB.DB_ExecuteStoredProc(sFunctionName, sDBname, sParameters);

                if (sResults != null)
                {
                    return sResults;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Application Table details from TELVODEX_Template_Code, Template_Sr_No & TemplateId.
        /// </summary>
        /// <returns></returns>
        public string GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID)
        {
            try
            {
                DataTable oAppTableDetails = new DataTable();
                oAppTableDetails = oDB.DB_GetAppTableDatainXMLFormat(iTemplateSrNo, sTemplateCode, sEntityID);
                if (oAppTableDetails != null)
                {
                    StringWriter xmlSW = new StringWriter();
                    // Written without schema, unlike the other XML getters here, so the reader
                    // gets the values as untyped text.
                    oAppTableDetails.WriteXml(xmlSW);
                    return xmlSW.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public ProductRecipeDetails[] GetRecipeMapping(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType)
        {
            string sResult = string.Empty;
            StringWriter xmlSW = new StringWriter();
            try
            {

                // Recipe rows of a parent and child template pair at a given sequence and type.
                return oDB.DB_GetRecipeMapping(iParentTemplateId, iChildTemplateId, iTemplateSeq, sRecipeType).ToList<ProductRecipeDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public string GetRecipeFlag(int iNoteMasterId)
        {
            string sResult = string.Empty;

            try
            {

                // Returns the helper's recipe flag text for the note.
                return oDB.DB_GetRecipeFlag(iNoteMasterId);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool UpdateRecipeFlagAfterChildCreation(int iNoteMasterId)
        {

            try
            {
                // Returns the helper's success flag for the note's recipe update.
                return oDB.DB_UpdateRecipeFlagAfterChildCreation(iNoteMasterId);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool UpdatePricingFlag()
        {

            try
            {
                // Returns the helper's success flag.
                return oDB.DB_UpdatePricingFlag();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Saves the uploaded workbook bytes as '&lt;name&gt;.xlsx' under the configured migration
        /// folder, copies the file to an upper-cased '.XLS' name, reads every sheet of the copy
        /// through OLE DB, and returns all sheets as one DataSet XML whose root is ExcelDs.
        /// </summary>
        public string GenerateFilesFromByte(byte[] FileData, long iEntity, string name)
        {
            string sPrefixFileName;
            DataTable dt = null;
            DataSet ds = new DataSet("ExcelDs");
            string strOLEDBVersion;
            sPrefixFileName = string.Empty;
            StringWriter xmlSW = new StringWriter();

            try
            {
                sPrefixFileName = string.Empty;
                string sPath = string.Empty;
                string sExconnectionString = string.Empty;
                string sMappingFilepath;
                sMappingFilepath = "";
                // The folder comes from the entity setting UCPMigrationExcelFilePath, with C:\temp
                // used when that is blank.
                sPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMigrationExcelFilePath", iEntity, "");
                if (sPath == string.Empty) { sPath = @"C:\temp"; }
                {
                    string sFilePath = sPath + "\\" + name + ".xlsx";
                    // The resolved file path must start with the folder's full path plus a
                    // separator, so a name that resolves outside the folder, such as one starting
                    // with '..', is refused before anything is written.
                    string sBaseFullPath = Path.GetFullPath(sPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    if (!Path.GetFullPath(sFilePath).StartsWith(sBaseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Exception("Error : Invalid file name supplied.");
                    }
                    // WriteAllBytes replaces any existing file of that name.
                    File.WriteAllBytes(sFilePath, FileData);
                    // The OLE DB provider name comes from the INI MicrosoftComponents section; it
                    // is checked only for being blank, after the file has been written.
                    strOLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                    if (strOLEDBVersion == "")
                    {
                        throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                    }
                    // Sheet names are read from the .xlsx package with Open XML, before the copy
                    // exists.
                    List<string> lstSheets = GetSheetNames(sPath + "\\" + name + ".xlsx");
                    string strFileNameForXLS;
                    // The copy's path is the whole path upper-cased with '.XLSX' replaced by
                    // '.XLS', so C:\temp\deals.xlsx becomes C:\TEMP\DEALS.XLS; File.Copy throws if
                    // that file already exists.
                    strFileNameForXLS = sFilePath.ToUpper().Replace(".XLSX", ".XLS");
                    File.Copy(sFilePath, strFileNameForXLS);
                    if (lstSheets.Count > 0)
                    {
                        foreach (String sheetname in lstSheets)
                        {
                            dt = new DataTable(sheetname);
                            // Each sheet becomes one table named after the sheet; an empty sheet
                            // list leaves the DataSet without tables.
                            dt = ReadExcelFile(sheetname, strFileNameForXLS, strOLEDBVersion);
                            dt.TableName = sheetname;
                            #region Generic XML
                            ds.Tables.Add(dt);
                            dt = null;
                            #endregion Generic XML
                        }
                    }
                }
                #region Generic XML
                // WriteXml without schema; the DataSet name ExcelDs becomes the root element and
                // each table's name its row element.
                ds.WriteXml(xmlSW);
                return xmlSW.ToString();
                #endregion Generic XML
            }
            catch (Exception ex)
            {
                // Errors are rethrown as they are, without wrapping.
                throw ex;
            }

        }
        /// <summary>
        /// Reads Excel source
        /// </summary>        
        /// <param name="sheetName">sheet name</param>
        /// <param name="path">source file path</param>
        private DataTable ReadExcelFile(string sheetName, string path, string strOLEDBVersion)
        {
            // Opens the workbook through OLE DB with the configured provider and returns every row
            // of one sheet.
            using (OleDbConnection conn = new OleDbConnection())
            {
                DataTable dtexcel = new DataTable();
                // The path is quoted with any embedded double quote doubled, and Excel 12.0 Xml
                // with HDR=YES makes the first sheet row supply the column names.
                string connectionString = "Provider=" + strOLEDBVersion + ";Data Source=\"" + path.Replace("\"", "\"\"") + "\";Extended Properties='Excel 12.0 Xml;HDR=YES;'";
                string bndrExt = Path.GetExtension(path);
                // The connection string is assigned only for an '.xlsx' extension in exact case or
                // '.xls' in any case; GenerateFilesFromByte passes the upper-cased '.XLS' copy,
                // which meets the second test.
                if (bndrExt == ".xlsx" || bndrExt.ToLower() == ".xls")
                {
                    conn.ConnectionString = connectionString;
                }
                using (OleDbCommand comm = new OleDbCommand())
                {
                    // The sheet name is bracket-quoted with ']' doubled and '$' appended, the OLE
                    // DB form for a whole worksheet, so sheet 'Deals' is read as [Deals$].
                    comm.CommandText = "Select * from [" + sheetName.Replace("]", "]]") + "$]";
                    comm.Connection = conn;
                    using (OleDbDataAdapter da = new OleDbDataAdapter())
                    {
                        da.SelectCommand = comm;
                        // Fill opens the closed connection itself and closes it again afterwards.
                        da.Fill(dtexcel);
                        return dtexcel;
                    }
                }
            }
        }

        /// <summary>
        /// Use Open XML API to Get Sheet Names from Excel
        /// https://openxmldeveloper.org/
        /// </summary>
        /// <param name="ExcelFile">Excel File Name with Path</param>
        /// <returns>List of sheetnames</returns>
        public List<string> GetSheetNames(String ExcelFile)
        {
            DocumentFormat.OpenXml.Spreadsheet.Sheets theSheets = null;
            List<string> SheetNames = null;
            try
            {
                SheetNames = new List<string>();
                // The package is opened read-only and disposed once the Sheets element has been
                // taken; names are then read in workbook order.
                using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument aSpreadsheet =
                        DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(ExcelFile, false))
                {
                    theSheets = aSpreadsheet.WorkbookPart.Workbook.Sheets;
                }
                foreach (DocumentFormat.OpenXml.Spreadsheet.Sheet theSheet in theSheets)
                {
                    // Sheet.Name is a StringValue and converts to string implicitly.
                    SheetNames.Add(theSheet.Name);
                }
                return SheetNames;
            }
            catch (Exception ex)
            {
                // Errors, such as a missing file or a non-xlsx package, are rethrown unwrapped.
                throw ex;
            }
            finally
            {
                //clean up resources
                theSheets = null;
            }
        }


        /// <summary>
        /// Get Static Access Matrix Data
        /// </summary>
        /// <param name="UserGroup"></param>
        /// <returns></returns>
        public StaticAccessMatrix[] GetStaticAccessMatrixData(string UserGroup)
        {
            try
            {
                // Access matrix rows for a user group; an empty result gives an empty array.
                return oDB.DB_GetStaticAccessMatrixData(UserGroup).ToList<StaticAccessMatrix>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Template Specific Static Access Matrix Data
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        public StaticAccessMatrix[] GetTemplateStaticAccessMatrixData(string TemplateID)
        {
            try
            {
                // Same StaticAccessMatrix shape, scoped to one template.
                return oDB.DB_GetTemplateStaticAccessMatrixData(TemplateID).ToList<StaticAccessMatrix>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Call DB_GetInterfaceLinkFieldName to get link fields for template
        /// </summary>
        public InterfaceLinkData[] GetInterfaceLinkFieldName(int Template_ID)
        {
            try
            {
                // Link fields of a template; CheckMigrationAmendMode uses the same helper call to
                // find the fields that identify an existing note.
                return oDB.GetInterfaceLinkFieldName(Template_ID).ToList<InterfaceLinkData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Count for TELVODEX_TXN_NoteLeg based on Notemasterid
        /// </summary>
        /// <param name="iNoteMasterId"></param>       
        /// <returns></returns>
        public string GetMaxCountForLegCount(string iNoteMasterId)
        {
            // No try/catch here, so helper exceptions reach the caller unwrapped.
            return oDB.DB_GetMaxCountForLegCount(iNoteMasterId);
        }

        /// <summary>
        /// Call DB_IsMigrationAmendMode to check Migration Amend is required or not
        /// </summary>
        public long IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            try
            {
                // CheckMigrationAmendMode treats a result above zero as the id of an existing note
                // to update.
                return oDB.DB_IsMigrationAmendMode(FieldName, Values, Template_ID, Template_Code, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Call DB_IsMigrationAmendMode to check noteMasterId exist for RIS templates
        /// </summary>
        public long IsMigrationAmendModeRIS(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            try
            {
                // RIS variant of the same lookup with the same arguments.
                return oDB.DB_IsMigrationAmendModeRIS(FieldName, Values, Template_ID, Template_Code, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Call DB_UpdateMangeYNFlag to update Manage_YN flag for RIS and RIS clone
        /// </summary>
        internal bool UpdateManageYN(int NoteMasterId, string RISMode)
        {
            try
            {
                // Returns the helper's flag for the note and RIS mode.
                return oDB.DB_UpdateMangeYNFlag(NoteMasterId, RISMode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        internal DataTable GetUDFData(string strTemplateID)
        {
            try
            {
                // Returns the helper's raw UDF table without conversion.
                return oDB.DB_GetUDFData(strTemplateID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        public int GetRecipeMappingForOrderMode(int parentTemplateID)
        {
            try
            {
                // Returns the helper's integer for the parent template.
                return oDB.DB_GetRecipeMappingForOrderMode(parentTemplateID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Calls an operation on a WCF service known only by its URL: it downloads the metadata,
        /// generates and compiles a client in memory, creates it for the contract's first endpoint,
        /// invokes the named operation through reflection and converts the result according to its
        /// return type name.
        /// </summary>
        public object InvokeWCFService(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters)
        {
            MetadataExchangeClientMode mexMode = MetadataExchangeClientMode.MetadataExchange;
            Collection<ContractDescription> contracts = null;
            ServiceEndpointCollection allEndpoints = null;
            ServiceContractGenerator contractGenerator = null;
            Type serviceContractType = null;
            ServiceEndpoint serviceEndpoint = null;
            object wsvcClient = null;
            MethodInfo methodInfo = null;
            try
            {
                Uri mexAddress = new Uri(wcfServiceUrl);
                // The initial MetadataExchange mode is replaced by HttpGet, so metadata is fetched
                // with an HTTP GET on wcfServiceUrl.
                mexMode = MetadataExchangeClientMode.HttpGet;
                MetadataExchangeClient mexClient = new MetadataExchangeClient(mexAddress, mexMode);
                // References inside the metadata are followed so that imported schema documents
                // are included.
                mexClient.ResolveMetadataReferences = true;
                MetadataSet metaDocs = mexClient.GetMetadata();
                WsdlImporter importer = new WsdlImporter(metaDocs);
                contracts = importer.ImportAllContracts();
                allEndpoints = importer.ImportAllEndpoints();
                contractGenerator = new ServiceContractGenerator();
                var endpointDictionary = new Dictionary<string, IEnumerable<ServiceEndpoint>>();
                if (contracts.Count > 0)
                {
                    foreach (ContractDescription contract in contracts)
                    {
                        contractGenerator.GenerateServiceContractType(contract);
                        // Endpoints are grouped by contract name so that the requested contract's
                        // first endpoint can be looked up later.
                        endpointDictionary[contract.Name] = allEndpoints.Where(
                            se => se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    throw new Exception("No contract found for given URI.");
                }
                // Any generator error stops the call before compilation.
                if (contractGenerator.Errors.Count != 0)
                {
                    throw new Exception("There were errors during code compilation.");
                }
                // Generate the code for the contracts
                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BracingStyle = "C";
                // The generated code is compiled in memory with the VB CodeDom provider against
                // System, System.ServiceModel and System.Runtime.Serialization.
                CodeDomProvider codeDomProvider = CodeDomProvider.CreateProvider("VB");
                CompilerParameters compilerParams = new CompilerParameters(new string[] {
                    "System.dll", "System.ServiceModel.dll", "System.Runtime.Serialization.dll"
                });
                compilerParams.GenerateInMemory = true;
                CompilerResults results = codeDomProvider.CompileAssemblyFromDom(compilerParams, contractGenerator.TargetCompileUnit);
                if (results.Errors.Count > 0)
                {
                    throw new Exception("There were errors during generated code compilation");
                }
                // Picks the first compiled class that implements both the requested contract
                // interface and ICommunicationObject, which is the generated client; First throws
                // when none matches.
                serviceContractType = results.CompiledAssembly.GetTypes().First(
                    t => t.IsClass && t.GetInterface(contractName) != null &&
                        t.GetInterface(typeof(ICommunicationObject).Name) != null);
                // contractName must equal the WSDL contract name, because it is used both as the
                // interface name and as the dictionary key; an unknown name throws
                // KeyNotFoundException.
                serviceEndpoint = endpointDictionary[contractName].First();
                // Send and receive timeouts are raised to ten minutes on the binding used for this
                // call.
                serviceEndpoint.Binding.SendTimeout = new TimeSpan(0, 10, 0);
                serviceEndpoint.Binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                // The client is built through its constructor taking the endpoint's binding and
                // address.
                wsvcClient = results.CompiledAssembly.CreateInstance(
                                                            serviceContractType.Name, false, System.Reflection.BindingFlags.CreateInstance,
                                                            null, new object[] { serviceEndpoint.Binding, serviceEndpoint.Address },
                                                            System.Globalization.CultureInfo.CurrentCulture, null);
                // GetMethod returns null for an unknown operation name and throws when the name is
                // overloaded, and either case fails before any call.
                methodInfo = wsvcClient.GetType().GetMethod(operationName);
                // Chooses a conversion by CLR return type name, so a method returning System.Int32
                // matches INT32 and DateTime matches DATETIME. For types not listed the operation
                // is not invoked at all and null is returned.
                switch (methodInfo.ReturnType.Name.Trim().ToUpper())
                {
                    case "STRING":
                        return methodInfo.Invoke(wsvcClient, operationParameters).ToString();
                    case "INT32":
                    case "INTEGER":
                        return Convert.ToInt32(methodInfo.Invoke(wsvcClient, operationParameters));
                    case "BOOLEAN":
                        return Convert.ToBoolean(methodInfo.Invoke(wsvcClient, operationParameters));
                    case "DATATABLE":
                        DataTable dtResult = new DataTable();
                        dtResult = (DataTable)methodInfo.Invoke(wsvcClient, operationParameters);
                        return dtResult;
                    // Results of this type are returned as their ToString text.
                    case "DATABASE_TRANSACTION_RESPONSE":
                        return methodInfo.Invoke(wsvcClient, operationParameters).ToString();
                    case "DATE":
                    case "DATETIME":
                        return Convert.ToDateTime(methodInfo.Invoke(wsvcClient, operationParameters));
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public ProductRecipeInstance[] GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode)
        {
            string sResult = string.Empty;
            StringWriter xmlSW = new StringWriter();
            try
            {

                // Child templates of a template for the given field type and ROH mode.
                return oDB.DB_GetChildTemplates(iTemplateId, sFieldType, sROHMode).ToList<ProductRecipeInstance>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public int TokenIDForDirectWFL(int noteMasterID)
        {
            try
            {

                // Returns the helper's token id for the note.
                return oDB.DB_TokenIDForDirectWFL(noteMasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public PayOfDataContract[] GetPayOfPdf(int Template_Id, int iEntityID)
        {
            string UCPAppTablesData = string.Empty;
            DataTable oGeneratedFilesTable = null;
            try
            { 
                // The helper returns the path of a generated file; AddFileIntoTable loads that
                // file into a one-row table, which is mapped to PayOfDataContract.
                UCPAppTablesData = oDB.GeneratePayOfFile(Template_Id, iEntityID);
                AddFileIntoTable(ref oGeneratedFilesTable, UCPAppTablesData);
                return oGeneratedFilesTable.ToList<PayOfDataContract>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
        private void AddFileIntoTable( ref DataTable GeneratedFilesTable, string PayOfFile)
        {
            try
            {
                // The table is created on first use, so repeated calls with the same ref keep
                // adding rows; each row holds the file's bytes, an empty template name and the
                // extension 'pdf'.
                if (GeneratedFilesTable == null)
                {
                    GeneratedFilesTable = new DataTable("PayOfFiles");
                    GeneratedFilesTable.Columns.Add("TemplateName", typeof(System.String));
                    GeneratedFilesTable.Columns.Add("FileData", typeof(System.Byte[]));
                    GeneratedFilesTable.Columns.Add("FileExtension", typeof(System.String));
                }

                DataRow dr = GeneratedFilesTable.NewRow();
                dr["TemplateName"] = "";
                // ReadAllBytes throws if the path returned by the helper does not exist; the error
                // is rethrown unwrapped.
                dr["FileData"] = File.ReadAllBytes(PayOfFile);
                dr["FileExtension"] = "pdf";
                GeneratedFilesTable.Rows.Add(dr);
                GeneratedFilesTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void CreateDataContractOrder(string txtNominalAmount, string txtCustName, string txtCustID, string strSpotRate, string strDomicileBranch)
        {
            int iCnt = 0;
            try
            {
                // Leaves exactly one leg in the oLegDetails field: Array.Resize keeps or creates
                // one slot and index 0 is replaced by a fresh LegDetails.
                Array.Resize(ref oLegDetails, 1);
                oLegDetails[iCnt] = new LegDetails();
                oLegDetails[iCnt].Nominal_Amount = Convert.ToDouble(string.IsNullOrEmpty(txtNominalAmount.Trim()) ? "0" : txtNominalAmount.Trim());
                oLegDetails[iCnt].Customer_Name = txtCustName;
                // Fixed defaults for an imported order leg: customer type 'Customer' and direction
                // 'Buy'.
                oLegDetails[iCnt].Deal_Customer_Type = "Customer";
                oLegDetails[iCnt].BS_Direction = "Buy";
                oLegDetails[iCnt].Book_Name = strDomicileBranch;
                // Commas are removed before parsing, so '1,234.5' becomes 1234.5, and blank means
                // 0; ImportUCPDealData passes blanks, giving 0.
                oLegDetails[iCnt].Spot_Price = Convert.ToDouble(string.IsNullOrEmpty(strSpotRate.Replace(",", "")) ? "0" : strSpotRate.Replace(",", ""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void CreateDataContractNoteMaster(string NoteMasterID, string sPelroRioUserID, string TemplateID, string strHedgingType)
        {
            ProductDetailsRequest[] productDetailsRequest = null;
            try
            {
                // A non-null result means the note exists; its identity fields are copied and the
                // remaining fields are reset to import defaults.
                productDetailsRequest = oDB.DB_Fetch_ExistingNoteMasterIdDetails(NoteMasterID);
                if (productDetailsRequest != null)
                {
                    oProductDetailsRequest = new ProductDetailsRequest[1];
                    oProductDetailsRequest[0] = new ProductDetailsRequest();
                    oProductDetailsRequest[0].Type = productDetailsRequest[0].Type;
                    oProductDetailsRequest[0].AssetClass = productDetailsRequest[0].AssetClass;
                    oProductDetailsRequest[0].Note_Asset_Class = productDetailsRequest[0].Note_Asset_Class;
                    // Asset class EQBS marks a basket scheme; any other class is a single scheme.
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";

                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }
                    oProductDetailsRequest[0].Note_Master_Id = productDetailsRequest[0].Note_Master_Id;
                    oProductDetailsRequest[0].Product_Name = productDetailsRequest[0].Product_Name;
                    oProductDetailsRequest[0].Template_Sr_No = 0;
                    oProductDetailsRequest[0].Template_ID = productDetailsRequest[0].Template_ID;
                    oProductDetailsRequest[0].Link_No = productDetailsRequest[0].Link_No;
                    oProductDetailsRequest[0].Entity_ID = productDetailsRequest[0].Entity_ID;
                    oProductDetailsRequest[0].Product_Type_To_Automate = "";
                    oProductDetailsRequest[0].ThresholdAmountForNonAICustomer = 0M;
                    oProductDetailsRequest[0].Accredited_Investor_YN = '0';
                    oProductDetailsRequest[0].Remarks = productDetailsRequest[0].Remarks;
                    // A flag string with no 'Y' in a known position gives '' from GetHedgeType,
                    // which falls back to 'Dynamic'; otherwise the upper-cased name such as 'RFQ'
                    // or 'BACK TO BACK' is used.
                    oProductDetailsRequest[0].Hedging_Type = string.IsNullOrEmpty(GetHedgeType(strHedgingType)) ? "Dynamic" : GetHedgeType(strHedgingType);
                    oProductDetailsRequest[0].Reference_Number = "";
                    oProductDetailsRequest[0].Template_Instance = 1;
                    oProductDetailsRequest[0].RecepieFlag = "NNNNNNNNNN";
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    oProductDetailsRequest[0].Note_Order_Type = "Limit";
                    oProductDetailsRequest[0].Order_Entry_Type = "N";
                    // PreHedged_YN is 'N' for RFQ and DYNAMIC and 'Y' for every other type,
                    // PRODUCT included.
                    switch (oProductDetailsRequest[0].Hedging_Type.ToUpper())
                    {
                        case "PRODUCT":
                            oProductDetailsRequest[0].PreHedged_YN = "Y";
                            break;
                        case "RFQ":
                        case "DYNAMIC":
                            oProductDetailsRequest[0].PreHedged_YN = "N";
                            break;
                        default:
                            oProductDetailsRequest[0].PreHedged_YN = "Y";
                            break;
                    }
                }
                else
                {
                    // New note: only template, creator, entity, hedging type, asset class and
                    // scheme type are set. Type is the template's Scheme_Alias, and Rows[0] throws
                    // if the template is unknown.
                    oProductDetailsRequest = new ProductDetailsRequest[1];
                    oProductDetailsRequest[0] = new ProductDetailsRequest();
                    oProductDetailsRequest[0].Template_ID = Convert.ToInt32(TemplateID);
                    oProductDetailsRequest[0].AssetClass = "EQ";
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    oProductDetailsRequest[0].Entity_ID = oDB.GetEntityIdForUser(sPelroRioUserID);
                    oProductDetailsRequest[0].Hedging_Type = string.IsNullOrEmpty(GetHedgeType(strHedgingType)) ? "Dynamic" : GetHedgeType(strHedgingType);
                    oProductDetailsRequest[0].Note_Asset_Class = "EQ";
                    oProductDetailsRequest[0].Type = oDB.GetTempCodenSchemeAlias(TemplateID, "").Rows[0]["Scheme_Alias"].ToString();
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";
                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including a failed template lookup, are rethrown unwrapped.
                throw ex;
            }
            finally
            {
                productDetailsRequest = null;
            }
        }
        public DataTable CreateDataContractAppTable(string Template_Sr_No, string Template_Code, int TemplateID, string userGroup, string LoginId, int EntityId)
        {
            try
            {
                // Returns the template's field metadata in the form SetDataContractForDealSAve
                // reads (Field_Name, Field_PelroRio_Type, Field_Default_Value, Reference,
                // UDF_CustomTab_Reference, Field_Visible_YN); -1 goes in the helper's second
                // argument.
                return oDB.GetMetadataForTemplateMigration(TemplateID, -1, userGroup, LoginId, EntityId);                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Runs the function definitions in dr in order against the layout table. For each FUNCTION
        /// row it builds a quoted argument list from the '~'-separated input spec, calls the public
        /// ExecuteFunction, and sends the result to oUCPAppTablesData for value outputs, to
        /// DiscDataSetFunction for DATASET, or to sWarningText for WARNING and HARD BLOCK. Rows of
        /// other function types do nothing. Returns false as soon as a HARD BLOCK yields a
        /// non-blank value, true otherwise.
        /// </summary>
        private bool ExecuteFunction(DataRow[] dr, string iTemplateId, DataTable dgvRepriceData, DataTable dtFunctionDefinition, DataTable dtRepriceLayoutData, ref Dictionary<string, DataTable> DiscDataSetFunction)
        {
            string sfuncArgument = string.Empty;
            DataTable dtdata = new DataTable();
            StringBuilder sbwhere;
            string strTargetField = string.Empty;
            string strCommonData = string.Empty;
            string strInputField = string.Empty;
            string strfunctionName = string.Empty;
            string[] strInputvariables = null;
            string strQuery = string.Empty;
            string sValue = string.Empty;
            string strFunctionOutput = string.Empty;
            string strDBName = string.Empty;
            string strOutput = string.Empty;
            string strDataSetOutput = string.Empty;
            try
            {
                sValue = "";
                for (int inttabcnt = 0; inttabcnt <= dr.Length - 1; inttabcnt++)
                {
                    sfuncArgument = "";
                    sbwhere = new StringBuilder();
                    // Target field, database and output form are read per row; the target is read
                    // again after execution.
                    strTargetField = dr[inttabcnt]["UFD_Target_Field"].ToString().Trim();
                    strDBName = dr[inttabcnt]["UFD_DB_Name"].ToString().ToUpper();
                    strOutput = dr[inttabcnt]["UFD_Function_Output_Form"].ToString().ToUpper();
                    if (dr[inttabcnt]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION")
                    {
                        strInputField = dr[inttabcnt]["UFD_CSV_Input"].ToString().ToUpper();
                        // The spec is split on '~' and its first and last elements are skipped, so
                        // it should start and end with '~'; '~TEMPLATEID~STRIKE~' yields arguments
                        // for TEMPLATEID and STRIKE.
                        strInputvariables = strInputField.Split('~');
                        for (int i = 1; i < strInputvariables.Length - 1; i++)
                        {
                            switch (strInputvariables[i].ToUpper())
                            {
                                // ENTITYID and LOGINNAME tokens add no argument at all.
                                case "ENTITYID":
                                    
                                    continue;
                                case "LOGINNAME":                                   
                                    
                                    continue;
                                case "TEMPLATEID":
                                    // TEMPLATEID becomes the quoted template id, such as '15',
                                    // with a trailing comma.
                                    sfuncArgument = sfuncArgument + "'" + iTemplateId + "',";
                                    continue;
                                default:
                                    // Any other token is a layout field name; an empty token, as
                                    // in '~~', adds an empty quoted argument.
                                    strInputField= strInputvariables[i].ToUpper();
                                    if (string.IsNullOrEmpty(strInputField))
                                    {
                                        sfuncArgument = sfuncArgument + "'',";
                                        continue;
                                    }
                                    break;
                            }
                            sValue = "";
                            // An unknown field still adds an empty quoted argument, since sValue
                            // was reset to blank just before.
                            DataRow[] drTmp = dtRepriceLayoutData.Select("Field_Name='" + strInputField.Trim() + "'");
                            if (drTmp.Length != 0)
                            {
                                // Numeric-type values that parse as numbers lose their thousands
                                // separators, so '1,250.5' becomes '1250.5'; DATE and DATETIME are
                                // normalised by Core_Date, and anything else is passed as stored.
                                switch (drTmp[0]["Field_PelroRio_Type"].ToString())
                                {
                                    case "NUMBER":
                                    case "EQ VALUES":
                                    case "COM VALUES":
                                    case "INTEREST RATE":
                                    case "FX RATE":
                                    case "FI VALUES":
                                    case "IX VALUES":
                                    case "AMOUNT":
                                    case "DOUBLE":
                                        if (IsNumeric(drTmp[0]["Field_Default_Value"].ToString()))
                                        {
                                            sValue = drTmp[0]["Field_Default_Value"].ToString().Replace(",", "");
                                        }
                                        else
                                        {
                                            sValue = drTmp[0]["Field_Default_Value"].ToString();
                                        }
                                        break;
                                    case "DATE":
                                        sValue = Core_Date.PelroRioDate(drTmp[0]["Field_Default_Value"].ToString());
                                        break;
                                    case "DATETIME":
                                        sValue = Core_Date.PelroRioDateTime(drTmp[0]["Field_Default_Value"].ToString());
                                        break;
                                    default:
                                        sValue = drTmp[0]["Field_Default_Value"].ToString();
                                        break;
                                }
                            }
                            // Each value is wrapped in single quotes and followed by a comma; the
                            // trailing comma is removed after the loop, giving text like
                            // '15','1250.5'.
                            sfuncArgument = sfuncArgument + "'" + sValue + "'" + ",";
                        }
                        if (!string.IsNullOrEmpty(sfuncArgument))
                        {
                            sfuncArgument = sfuncArgument.Remove(sfuncArgument.Length - 1, 1);
                        }
                        else
                        {
                            // An empty argument list skips the row, for example a spec naming only
                            // ENTITYID or LOGINNAME; inside this FUNCTION-only branch the type is
                            // never FORMULA or PYTHON.
                            if ((dr[inttabcnt]["UFD_Function_Type"].ToString().ToUpper() != "FORMULA") &
                                (dr[inttabcnt]["UFD_Function_Type"].ToString().ToUpper() != "PYTHON"))
                            {
                                continue;
                            }
                        }
                        oLogger.LogInformationMessage("function <" + strfunctionName + ">  Param<" + sfuncArgument + ">");
                        // Name and output form are read from the same row before execution.
                        strfunctionName = dr[inttabcnt]["UFD_Function_Name"].ToString();
                        strFunctionOutput = dr[inttabcnt]["UFD_Function_Output_Form"].ToString().ToUpper();
                        // The first switch runs the function for output forms that need data; the
                        // second switch reduces value-type results to a single value.
                        switch (strFunctionOutput)
                        {
                            case "SINGLE VALUE":
                                if ((dr[inttabcnt]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION"))
                                {
                                    dtdata = new DataTable();
                                    System.IO.StringReader xmlSR = null;
                                    DataSet dsFunctionOutput = null;
                                    oLogger.LogInformationMessage("Before Execution function <" + strfunctionName + ">  Param<" + sfuncArgument + ">Target Field<" + strTargetField + ">");
                                    // The public overload returns the result table as XML; a null
                                    // result makes the StringReader below throw.
                                    strCommonData = ExecuteFunction(strfunctionName, dr[inttabcnt]["UFD_DB_Name"].ToString(),
                                                                dr[inttabcnt]["UFD_Function_Output_Form"].ToString().ToUpper(),
                                                                sfuncArgument);
                                    oLogger.LogInformationMessage("After  Execution function  <" + strfunctionName + ">  Param<" + sfuncArgument + "> Target Field<" + strTargetField + "> FunctionOutput<" + strCommonData + ">");
                                    // The XML is read into a DataSet, and the first table is kept
                                    // with its first column renamed Code, the name later dropdown
                                    // checks look up.
                                    xmlSR = new System.IO.StringReader(strCommonData);
                                    dsFunctionOutput = new DataSet("FDS");
                                    dsFunctionOutput.ReadXml(xmlSR);
                                    if (dsFunctionOutput.Tables.Count > 0)
                                    {
                                        oLogger.LogInformationMessage("Function Executed succesfully and returns <" + dsFunctionOutput.Tables.Count.ToString() + "> tables");
                                        dtdata = dsFunctionOutput.Tables[0];
                                        //Convert first column name into Code as we are assigning all grid data into Code
                                        dtdata.Columns[0].ColumnName = "Code";
                                    }
                                }
                                break;
                            // Errors in a DATASET function are ignored: dtdata stays an empty
                            // table, and that table is still stored for the target field below.
                            case "DATASET":
                                try
                                {
                                    dtdata = new DataTable();
                                    strDataSetOutput = ExecuteFunction(strfunctionName, strDBName, strOutput, sfuncArgument);
                                    if (!string.IsNullOrEmpty(strDataSetOutput))
                                    {
                                        DataSet dsDataSetOutput = new DataSet("FDS");
                                        XmlTextReader xmlReader = null;
                                        xmlReader = new XmlTextReader(new System.IO.StringReader(strDataSetOutput.ToString()));
                                        // The result XML is read with DTD processing ignored and
                                        // no resolver.
                                        xmlReader.DtdProcessing = DtdProcessing.Ignore;
                                        xmlReader.XmlResolver = null;
                                        dsDataSetOutput.ReadXml(xmlReader);
                                        if (dsDataSetOutput.Tables.Count > 0)
                                        {
                                            dtdata = dsDataSetOutput.Tables[0];
                                            if (dtdata.Columns.Count > 0)
                                            {
                                                dtdata.Columns[0].ColumnName = "Code";
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            // Display and validation forms keep the first table unchanged, without
                            // renaming any column.
                            case "READONLY":
                            case "VISIBLE":
                            case "BUTTON":
                            case "PROMPT":
                            case "INVISIBLE":
                            case "HARD BLOCK":
                            case "WARNING":
                                if ((dr[inttabcnt]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION"))
                                {
                                    dtdata = new DataTable();
                                    System.IO.StringReader xmlSR = null;
                                    DataSet dsFunctionOutput = null;
                                    strCommonData = ExecuteFunction(strfunctionName, dr[inttabcnt]["UFD_DB_Name"].ToString(),
                                                                   dr[inttabcnt]["UFD_Function_Output_Form"].ToString().ToUpper(),
                                                                   sfuncArgument);
                                    xmlSR = new System.IO.StringReader(strCommonData);
                                    dsFunctionOutput = new DataSet("FDS");
                                    dsFunctionOutput.ReadXml(xmlSR);
                                    if (dsFunctionOutput.Tables.Count > 0)
                                    {
                                        dtdata = dsFunctionOutput.Tables[0];
                                    }
                                }
                                break;
                        }
                        switch (strFunctionOutput)
                        {
                            case "SINGLE VALUE":
                            case "READONLY":
                            case "VISIBLE":
                            case "BUTTON":
                            case "PROMPT":
                            case "INVISIBLE":
                            case "HARD BLOCK":
                            case "WARNING":
                                // The value is the first cell of the first row, or blank when the
                                // function returned nothing.
                                if (dtdata != null && dtdata.Rows.Count > 0)
                                {
                                    sValue = dtdata.Rows[0][0].ToString();
                                }
                                else
                                {
                                    sValue = "";
                                }
                                break;
                        }
                        strTargetField = dr[inttabcnt]["UFD_Target_Field"].ToString().Trim();
                        // DATE and DATETIME targets are normalised by Core_Date; numeric target
                        // types pass the value through string.Format with N2, N4 or R when it
                        // parses as a number.
                        DataRow[] drTargetField = dtRepriceLayoutData.Select("Field_Name='" + strTargetField + "'");
                        if (drTargetField.Length != 0)
                        {
                            switch (drTargetField[0]["Field_PelroRio_Type"].ToString())
                            {
                                case "AMOUNT":
                                    if (IsNumeric(sValue))
                                    {
                                        sValue = string.Format("{0:N2}", sValue);
                                    }
                                    break;
                                case "NUMBER":
                                case "EQ VALUES":
                                case "INTEREST RATE":
                                case "FX RATE":
                                case "FI VALUES":
                                case "COM VALUES":
                                case "IX VALUES":
                                    if (IsNumeric(sValue))
                                    {
                                        sValue = string.Format("{0:N4}", sValue);
                                    }
                                    break;
                                case "DOUBLE":
                                    if (IsNumeric(sValue))
                                    {
                                        sValue = string.Format("{0:R}", sValue);
                                    }
                                    break;
                                case "DATE":
                                    sValue = Core_Date.PelroRioDate(sValue);
                                    break;
                                case "DATETIME":
                                    sValue = Core_Date.PelroRioDateTime(sValue);
                                    break;
                            }
                        }
                        // HARD BLOCK: a blank value means the condition is not met and the next
                        // row runs, while a non-blank value replaces sWarningText with that
                        // message and the method returns false.
                        if (strFunctionOutput == "HARD BLOCK")
                        {
                            if (string.IsNullOrEmpty(sValue) && string.IsNullOrWhiteSpace(sValue))
                            {
                                continue;
                            }
                            sWarningText = sValue;
                            return false;
                        }
                        else if (strFunctionOutput == "WARNING")
                        {
                            // WARNING values are appended after a space without a '^' separator,
                            // so GetFunctionExecutionResults keeps them inside the last existing
                            // entry, or as a separate message entry when the text was empty.
                            sWarningText = sWarningText + " " + sValue;
                        }
                        else if (strFunctionOutput == "DATASET")
                        {
                            // Only the first table per target field is kept; a later DATASET
                            // function for the same field leaves the stored table in place.
                            if (!DiscDataSetFunction.ContainsKey(strTargetField))
                            {
                                DiscDataSetFunction.Add(strTargetField, dtdata);
                            }
                        }
                        else
                        {
                            int pos = -1;
                            // Other outputs overwrite both the old and current value of the
                            // matching app-table field, matched on trimmed, upper-cased names; no
                            // match changes nothing. oUCPAppTablesData must already be filled, as
                            // SetDataContractForDealSAve does before calling.
                            pos = Array.FindIndex(oUCPAppTablesData, x => x.Field_Name != null && x.Field_Name.ToString().ToUpper().Trim() == strTargetField.ToUpper());
                            oLogger.LogInformationMessage("Layout sequence <" + pos + ">");
                            if (pos > -1)
                            {
                                oLogger.LogInformationMessage("Assign Function result to UCP App Table Fields  for function <" + strfunctionName + "> <" + sValue + ">");
                                oUCPAppTablesData[pos].Field_Old_Value = sValue;
                                oUCPAppTablesData[pos].Field_Value = sValue;
                                oLogger.LogInformationMessage("Assigned Function result to UCP App Table Fields  for function <" + strfunctionName + "> <" + sValue + ">");
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            string sResults = string.Empty;
            try
            {
                DataTable dtFunctionOutput = new DataTable();
                // Returns the helper's table as XML without schema, or null when the helper
                // returns null; the private overload reads this XML back into a DataSet.
                dtFunctionOutput = oDB.DB_ExecuteFunction(strFunctionName, strDBName, strFunctionOutputForm, strParam);
                if (dtFunctionOutput != null)
                {
                    //Datatable to XML string
                    StringWriter xmlSW = new StringWriter();
                    dtFunctionOutput.WriteXml(xmlSW);
                    return xmlSW.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        // Simple numeric tester: 
        private Boolean IsNumeric(object expression)
        {
            // If no expression passed, then return false
            if (expression == null)
            {
                return false;
            }

            double number;
            // Accepts whatever Double.TryParse takes under the invariant culture with
            // NumberStyles.Any, so '1,234.50', '-3e2' and '(5)' count as numbers while '' and
            // 'abc' do not.
            return Double.TryParse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out number);
            
        }        
        /// <summary>
        /// Turns a tag/value dictionary into the instance's import state. It maps tags to template
        /// fields through the tag library, fills oUCPAppTablesData with typed values or defaults,
        /// runs interface default functions, checks common-data codes, reads a basket grid, decides
        /// insert or update from link fields and modes, and builds the note and order contracts.
        /// Returns false on a hard block, a blank mandatory value or missing metadata; warnings
        /// gather in sWarningText.
        /// </summary>
        public bool SetDataContractForDealSAve(string strTemplateCode, string PelroRioUserID, Dictionary<string, string> dcTagValue, string Import_Mode, string Refresh_Mode, string Validate_Mode, ref string sUCPMode, ref string sIUMode, ref DataTable dtBasketArray, string Mandatory_YN = "N")
        {
            DataTable dtDocgenTag = null;
            string strTemplate = string.Empty;
            string FinalValue = string.Empty;
            Dictionary<string, String> dcIntersection = null;
            string strchecktemplatecode = string.Empty;
            DataTable dt = null;
            Dictionary<string, DataTable> DiscDataSetFunctionEN = null;
            MyLog mylog = null;
            try
            {
                mylog = new MyLog(PelroRioUserID);
                // The ref table is reset to an empty table, so the caller gets a non-null table
                // even without basket input.
                dtBasketArray = new DataTable();
                dcIntersection = new Dictionary<string, String>();
                // Tag library rows map a request key (templatecolumn) to a template field name
                // (DTI_TAG_VALUE).
                dtDocgenTag = oDB.GetDocgenTagAlias(strTemplateCode);
                // Templates in this list accept dates as dd/MM/yyyy before the general date parse
                // is tried.
                string[] sListFOS = new string[] { "Structured_Notes", "Fund_Product_Master", "Insurer_Maintenance", "Product_Maintenance", "Code_Map_Maintenance", "Fund_Setup" };
                if (dtDocgenTag != null)
                {
                    if (dtDocgenTag.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtDocgenTag.Rows)
                        {
                            // Values are keyed by trimmed field name; a second tag for the same
                            // field keeps the first value and adds a '^||Duplicate tag found'
                            // entry to the warnings.
                            if (dcTagValue.TryGetValue(dr["templatecolumn"].ToString(), out FinalValue))
                            {
                                if (dcIntersection.ContainsKey(dr["DTI_TAG_VALUE"].ToString().Trim()))
                                { sWarningText = sWarningText + "^||Duplicate tag found: " + dr["DTI_TAG_VALUE"].ToString(); }
                                else
                                {
                                    mylog.writelog(Core_Log.LogType.Transaction, "Start Adding key: " + dr["DTI_TAG_VALUE"].ToString() + " to dictionary");
                                    dcIntersection.Add(dr["DTI_TAG_VALUE"].ToString().Trim(), FinalValue.ToString().Trim());
                                    mylog.writelog(Core_Log.LogType.Transaction, "End Adding key: " + dr["DTI_TAG_VALUE"].ToString() + " to dictionary");
                                    FinalValue = string.Empty;
                                }
                            }
                            else
                            {
                                FinalValue = string.Empty;
                            }
                        }
                    }
                    else
                    { throw new Exception("No tags Present for supplied template in tag library."); }
                }
                else
                { throw new Exception("No tags Present for supplied template in tag library."); }

                // Template id and hedging flag string are looked up by template code, with the
                // template-id argument left blank.
                DataTable dTempcode = oDB.GetTempCodenSchemeAlias("", strTemplateCode);
                string sTemplateID = string.Empty;
                string sHedgeType = string.Empty;
                if (dTempcode != null && dTempcode.Rows.Count > 0)
                {
                    sTemplateID = dTempcode.Rows[0]["Template_ID"].ToString();
                    sHedgeType = dTempcode.Rows[0]["HedgingType"].ToString();
                }
                else
                {
                    throw new Exception("Reference template not present in Template Master.");
                }
                string sUserRole = GetUserGroup(PelroRioUserID);
               int  iEntityId = oDB.GetEntityIdForUser (PelroRioUserID);
                // The importing user's role and entity choose the field metadata; each row of dt
                // is one template field with its type and default value.
                dt = CreateDataContractAppTable("0", strTemplateCode, Convert.ToInt32(sTemplateID), sUserRole, PelroRioUserID, iEntityId);
                int iCnt = -1;
                if (dt != null)
                {
                    for (iCnt = 0; iCnt <= dt.Rows.Count - 1; iCnt++)
                    {
                        // The array grows one slot per field, so its index always matches dt's row
                        // index; the dropdown check below depends on that alignment.
                        Array.Resize(ref oUCPAppTablesData, iCnt + 1);
                        oUCPAppTablesData[iCnt] = new UCPAppTablesData();

                        oUCPAppTablesData[iCnt].Template_Code = strTemplateCode;
                        oUCPAppTablesData[iCnt].Template_ID = Convert.ToInt32(sTemplateID);
                        oUCPAppTablesData[iCnt].Field_Name = dt.Rows[iCnt]["Field_Name"].ToString();
                        //Replace the Default values with the values sent in DC
                        if (dcIntersection.TryGetValue(oUCPAppTablesData[iCnt].Field_Name, out FinalValue))
                        {
                            // Supplied date: Field_Old_Value gets the template default normalised
                            // by Core_Date, or null when that is blank, and Field_Value gets the
                            // supplied text parsed as a date.
                            if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {
                                if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                                {
                                    oUCPAppTablesData[iCnt].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDateTime(dt.Rows[iCnt]["Field_Default_Value"].ToString())) ? null : Core_Date.PelroRioDateTime(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                }
                                else
                                {
                                    oUCPAppTablesData[iCnt].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dt.Rows[iCnt]["Field_Default_Value"].ToString())) ? null : Core_Date.PelroRioDate(dt.Rows[iCnt]["Field_Default_Value"].ToString());

                                }
                                DateTime dtTemp;
                                // For listed templates dd/MM/yyyy is tried first with en-US, so
                                // '05/03' plus a year reads as day 5, month 3; otherwise
                                // DateTime.TryParse uses the current culture, where the same text
                                // may read the other way round.
                                if (System.Linq.Enumerable.Contains(sListFOS, strTemplateCode) && DateTime.TryParseExact(FinalValue, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out dtTemp))
                                {
                                    if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                                    {
                                        oUCPAppTablesData[iCnt].Field_Value = Core_Date.PelroRioDateTime(dtTemp);
                                        // The parsed value is also written back into dt, so
                                        // function arguments built later see the imported value.
                                        dt.Rows[iCnt]["Field_Default_Value"] = Core_Date.PelroRioDateTime(dtTemp);
                                    }
                                    else
                                    {
                                        oUCPAppTablesData[iCnt].Field_Value = Core_Date.PelroRioDate(dtTemp);
                                        dt.Rows[iCnt]["Field_Default_Value"] = Core_Date.PelroRioDate(dtTemp);
                                    }

                                }
                                else if (DateTime.TryParse(FinalValue, out dtTemp))
                                {
                                    if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                                    {
                                        oUCPAppTablesData[iCnt].Field_Value = Core_Date.PelroRioDateTime(dtTemp);
                                        dt.Rows[iCnt]["Field_Default_Value"] = Core_Date.PelroRioDateTime(dtTemp);
                                    }
                                    else
                                    {
                                        oUCPAppTablesData[iCnt].Field_Value = Core_Date.PelroRioDate(dtTemp);
                                        dt.Rows[iCnt]["Field_Default_Value"] = Core_Date.PelroRioDate(dtTemp);
                                    }

                                }
                                else
                                {
                                    oUCPAppTablesData[iCnt].Field_Value = null;
                                    // An unparseable date leaves Field_Value null and adds a
                                    // 'field|value|message' warning that
                                    // GetFunctionExecutionResults splits into three parts.
                                    sWarningText = sWarningText + "^" + oUCPAppTablesData[iCnt].Field_Name + "|" + FinalValue + "|Value expected for the field " + oUCPAppTablesData[iCnt].Field_Name + " should be in " + dt.Rows[iCnt]["Field_PelroRio_Type"].ToString() + " format.";
                                }
                            }
                            else if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "NUMBER" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "INTEGER" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "AMOUNT" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DOUBLE")
                            {
                                // Numbers are kept as supplied text; a non-numeric value clears
                                // the field and dt's default and adds a warning in the same
                                // three-part form.
                                if (IsNumeric(FinalValue))
                                {
                                    oUCPAppTablesData[iCnt].Field_Old_Value = dt.Rows[iCnt]["Field_Default_Value"].ToString();
                                    oUCPAppTablesData[iCnt].Field_Value = FinalValue;
                                    dt.Rows[iCnt]["Field_Default_Value"] = FinalValue;
                                }
                                else
                                {
                                    oUCPAppTablesData[iCnt].Field_Old_Value = dt.Rows[iCnt]["Field_Default_Value"].ToString();
                                    oUCPAppTablesData[iCnt].Field_Value = null;
                                    dt.Rows[iCnt]["Field_Default_Value"] = null;
                                    sWarningText = sWarningText + "^" + oUCPAppTablesData[iCnt].Field_Name + "|" + FinalValue + "|Value expected for the field " + oUCPAppTablesData[iCnt].Field_Name + " should be in " + dt.Rows[iCnt]["Field_PelroRio_Type"].ToString() + " format.";
                                }
                            }
                            else if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "COMMON DATA")
                            {
                                // Common-data values pass through Core_String.gFixSQLString and
                                // are checked against the common-data list further down.
                                oUCPAppTablesData[iCnt].Field_Old_Value = Core_String.gFixSQLString(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                oUCPAppTablesData[iCnt].Field_Value = Core_String.gFixSQLString(FinalValue);
                                dt.Rows[iCnt]["Field_Default_Value"] = Core_String.gFixSQLString(FinalValue);
                            }
                            else
                            {
                                oUCPAppTablesData[iCnt].Field_Old_Value = dt.Rows[iCnt]["Field_Default_Value"].ToString();
                                oUCPAppTablesData[iCnt].Field_Value = Core_String.gFixSQLString(FinalValue);
                                dt.Rows[iCnt]["Field_Default_Value"] = Core_String.gFixSQLString(FinalValue);
                            }
                            FinalValue = string.Empty;
                        }
                        else
                        {
                            // Field not supplied: old and current value both come from the
                            // template default, dates normalised and non-numeric defaults of
                            // numeric types turned into null.
                            FinalValue = string.Empty;
                            if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {
                                if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                                {
                                    oUCPAppTablesData[iCnt].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDateTime(dt.Rows[iCnt]["Field_Default_Value"].ToString())) ? null : Core_Date.PelroRioDateTime(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                    oUCPAppTablesData[iCnt].Field_Value = string.IsNullOrEmpty(Core_Date.PelroRioDateTime(dt.Rows[iCnt]["Field_Default_Value"].ToString())) ? null : Core_Date.PelroRioDateTime(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                }
                                else
                                {
                                    oUCPAppTablesData[iCnt].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dt.Rows[iCnt]["Field_Default_Value"].ToString())) ? null : Core_Date.PelroRioDate(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                    oUCPAppTablesData[iCnt].Field_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dt.Rows[iCnt]["Field_Default_Value"].ToString())) ? null : Core_Date.PelroRioDate(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                }
                            }
                            else if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "NUMBER" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "INTEGER" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "AMOUNT" || dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "DOUBLE")
                            {
                                oUCPAppTablesData[iCnt].Field_Old_Value = IsNumeric(dt.Rows[iCnt]["Field_Default_Value"].ToString()) ? dt.Rows[iCnt]["Field_Default_Value"].ToString() : null;
                                oUCPAppTablesData[iCnt].Field_Value = IsNumeric(dt.Rows[iCnt]["Field_Default_Value"].ToString()) ? dt.Rows[iCnt]["Field_Default_Value"].ToString() : null;
                            }
                            else if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "COMMON DATA")
                            {
                                oUCPAppTablesData[iCnt].Field_Old_Value = Core_String.gFixSQLString(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                oUCPAppTablesData[iCnt].Field_Value = Core_String.gFixSQLString(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                            }
                            else
                            {
                                oUCPAppTablesData[iCnt].Field_Old_Value = Core_String.gFixSQLString(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                                oUCPAppTablesData[iCnt].Field_Value = Core_String.gFixSQLString(dt.Rows[iCnt]["Field_Default_Value"].ToString());
                            }
                        }
                    }
                }
                else
                { return false; }

                #region Execute Function for Default Values                
                // Functions run against dt, which now holds supplied values as defaults, so a
                // function can derive one field from imported ones.
                DiscDataSetFunctionEN = new Dictionary<string, DataTable>();
                FunctionData[] dtFunctionDefinition = GetFunctionDetails(Convert.ToInt32(sTemplateID));
                if (dtFunctionDefinition != null && dtFunctionDefinition.Length > 0)
                {
                    DataTable dtFD = dtFunctionDefinition.ToDataTable<FunctionData>();
                    // Picks functions whose Function_Execution ends in 'Interface' and whose
                    // output is Single Value or DataSet, in Priority order; their results fill
                    // fields and dropdown lists before validation.
                    DataRow[] drArrayProductLoad_Interface = dtFD.Select("Function_Execution like '%Interface' AND ( UFD_Function_Output_Form in( 'Single Value','DataSet'))", "Priority");
                    oLogger.LogInformationMessage("Function execution start");
                    // Single Value and DataSet rows cannot return false, so the result is not
                    // needed here.
                    ExecuteFunction(drArrayProductLoad_Interface, sTemplateID, dt, dtFD, dt, ref DiscDataSetFunctionEN);
                    oLogger.LogInformationMessage("Function execution end");
                }
                #endregion Execute Function for Default Values

                #region Dropdown Validation
                iCnt = -1;
                strchecktemplatecode = string.Empty;
                if (dt != null)
                {
                    for (iCnt = 0; iCnt <= dt.Rows.Count - 1; iCnt++)
                    {
                        // Only supplied COMMON DATA fields are checked, and iCnt addresses the
                        // same field in dt and oUCPAppTablesData because both were filled in the
                        // same order.
                        if (dcIntersection.TryGetValue(oUCPAppTablesData[iCnt].Field_Name, out FinalValue))
                        {
                            if (dt.Rows[iCnt]["Field_PelroRio_Type"].ToString().ToUpper() == "COMMON DATA")
                            {
                                // A code that fails the common-data check is still accepted if a
                                // DATASET function produced a list for this field containing it in
                                // column Code; otherwise the field is set to blank.
                                strchecktemplatecode = ValidateAndGetValidCommonDataValue(dt.Rows[iCnt]["Reference"].ToString(), oUCPAppTablesData[iCnt].Field_Value.ToString());
                                if (string.IsNullOrEmpty(strchecktemplatecode) || string.IsNullOrWhiteSpace(strchecktemplatecode))
                                {
                                    if (DiscDataSetFunctionEN.ContainsKey(dt.Rows[iCnt]["Field_Name"].ToString()))
                                    {
                                        DataTable dtf = new DataTable();
                                        dtf = DiscDataSetFunctionEN[dt.Rows[iCnt]["Field_Name"].ToString()];
                                        if (dtf.Rows.Count > 0)
                                        {
                                            DataRow[] drCommodity = dtf.Select("Code='" + oUCPAppTablesData[iCnt].Field_Value.ToString() + "'");
                                            if (drCommodity.Length > 0)
                                            {
                                                strchecktemplatecode = Core_String.gFixSQLString(drCommodity[0]["Code"].ToString());
                                            }
                                            else
                                            {
                                                strchecktemplatecode = "";
                                            }
                                        }
                                    }
                                }
                                oUCPAppTablesData[iCnt].Field_Value = Core_String.gFixSQLString(strchecktemplatecode);
                                strchecktemplatecode = string.Empty;
                            }
                        }
                    }
                }
                #endregion Dropdown Validation

                #region Assigning grid value to UCPAppTablesData to insert into Database

                // The field whose UDF_CustomTab_Reference is CustomTabOutPut carries basket rows
                // as XML in its value; only the first such field is read.
                DataRow[] oDataRow = dt.Select("UDF_CustomTab_Reference='CustomTabOutPut'");
                oLogger.LogInformationMessage("Custom tab output rows <" + oDataRow.Length + ">");
                if (oDataRow.Length != 0)
                {
                    DataTable tempBasket = null;
                    BasketEntryUIColumns[] objBECol = null;
                    BasketArrayEntry objBE = new BasketArrayEntry();
                    System.IO.StringReader xmlSR = null;
                    DataSet oTestDS = new DataSet();
                    string sXML = "";
                    objBECol = objBE.getBasketEntryColumnDetails(Convert.ToInt32(sTemplateID));
                    int iUDFFieldPosition = -1;
                    iUDFFieldPosition = Array.FindIndex(oUCPAppTablesData, x => x.Field_Name != null && x.Field_Name.ToString().ToUpper().Trim() == oDataRow[0]["Field_Name"].ToString().ToUpper());
                    oLogger.LogInformationMessage("Custom tab output rows iUDFFieldPosition <" + iUDFFieldPosition + ">");
                    if (iUDFFieldPosition > -1)
                    {
                        sXML = oUCPAppTablesData[iUDFFieldPosition].Field_Value;
                        oLogger.LogInformationMessage("sXML<" + sXML + ">");
                        if (sXML != "")
                        {
                            xmlSR = new System.IO.StringReader(sXML);
                            // The basket XML is read with DTD processing ignored and no resolver,
                            // and its first table becomes the basket.
                            oTestDS.ReadXml(XmlReader.Create(xmlSR, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                            if (oTestDS.Tables.Count > 0)
                            { dtBasketArray = oTestDS.Tables[0]; }
                        }
                    }
                    // tempBasket refers to the same table object, so the column renames below show
                    // through both names.
                    tempBasket = dtBasketArray;
                    oLogger.LogInformationMessage("tempBasket <" + tempBasket.Rows.Count + "> rows");
                    int iCnt1 = 0;
                    int pos1 = -1;
                    if (dtBasketArray != null)
                    {
                        for (iCnt1 = 0; iCnt1 < dtBasketArray.Columns.Count; iCnt1++)
                        {
                            // Columns whose header text matches a basket-entry column header,
                            // ignoring case, are renamed to that column's internal name before the
                            // later conversion to BasketEntryDetails.
                            pos1 = Array.FindIndex(objBECol, x => x.ColumnHeader.ToString().ToUpper() == tempBasket.Columns[iCnt1].ColumnName.ToString().ToUpper());
                            if (pos1 > -1)
                            {
                                dtBasketArray.Columns[iCnt1].ColumnName = objBECol[pos1].ColumnName;
                            }
                        }
                    }
                }
                #endregion Assigning grid value to UCPAppTablesData to insert into Database
                #region Execute function for Mode Changes
                //Import_Mode :- INSERT/UPDATE/INSERTUPDATE
                //Refresh_Mode :- DELTA/FULLREFRESH
                //Validate_Mode :- VALIDATE/PROCESS
                long iNoteMasterId = -1;

                // Each of the three import modes runs the link-field lookup, which also sets
                // sUCPMode to UCPQEN and sIUMode to INSERT or UPDATE depending on whether a note
                // was found.
                if (Import_Mode == "INSERTUPDATE" || Import_Mode == "UPDATE" || Import_Mode == "INSERT")
                {
                    iNoteMasterId = CheckMigrationAmendMode(this.oUCPAppTablesData, sTemplateID, strTemplateCode, ref sUCPMode, ref sIUMode, oDB.GetEntityIdForUser(PelroRioUserID));
                }
                if (Import_Mode == "UPDATE")
                {
                    // UPDATE needs an existing note; a missing one stops the import with an error.
                    if (iNoteMasterId < 0)
                    {
                        throw new Exception("Update failed. Product does not exist for supplied parameters.");
                    }
                    DataTable objStatic = oDB.DB_GetStaticData(iNoteMasterId);
                    // Rows[0] of the static data supplies Template_Sr_No for reading the stored
                    // app-table values.
                    UCPAppTablesData[] objNoteAppData = oDB.DB_GetAppTableDetails(Convert.ToInt64(objStatic.Rows[0]["Template_Sr_No"]), strTemplateCode, Convert.ToInt32(sTemplateID), oDB.GetEntityIdForUser(PelroRioUserID));
                    if (objNoteAppData != null)
                    {
                        if (objNoteAppData.Length != 0)
                        {
                            for (int appcount = 0; appcount < this.oUCPAppTablesData.Length; appcount++)
                            {
                                UCPAppTablesData tmpUCPAppTablesData = System.Array.Find(objNoteAppData, x => x.Field_Name == this.oUCPAppTablesData[appcount].Field_Name);
                                if (tmpUCPAppTablesData != null)
                                {
                                    // Old values come from the stored note, and fields absent from
                                    // the request keep their stored current value.
                                    this.oUCPAppTablesData[appcount].Field_Old_Value = tmpUCPAppTablesData.Field_Old_Value;
                                    if (!dcIntersection.TryGetValue(tmpUCPAppTablesData.Field_Name, out FinalValue))
                                    {
                                        this.oUCPAppTablesData[appcount].Field_Value = tmpUCPAppTablesData.Field_Value;
                                    }
                                }
                            }
                        }
                        else
                        { throw new Exception("No records fetched from app table for NoteMasterID: " + iNoteMasterId); }
                    }
                    else
                    { throw new Exception("No records fetched from app table for NoteMasterID: " + iNoteMasterId); }
                }
                else if (Import_Mode == "INSERT")
                {
                    // INSERT with FULLREFRESH on an existing note deletes the stored deal, unless
                    // only validating, and continues as UCPQEN/INSERT; a failed delete stops the
                    // import.
                    if (Refresh_Mode == "FULLREFRESH" && iNoteMasterId > 0)
                    {
                        //full refresh
                        if (Validate_Mode != "VALIDATE")
                        {
                            //delete deal (pro qus queue)
                            if (oDB.DeleteDealData(iNoteMasterId.ToString(), strTemplateCode, oDB.GetEntityIdForUser(PelroRioUserID)))
                            {
                                sUCPMode = "UCPQEN";
                                sIUMode = "INSERT";
                            }
                            else
                            { throw new Exception("Delete aborted. Product delete failed for NoteMaster: " + iNoteMasterId); }
                        }
                    }
                    else if (Refresh_Mode == "DELTA")
                    {
                        //delta refresh
                        sUCPMode = "UCPQEN";
                        // DELTA on an existing note becomes an update. For a supplied visible
                        // field, a new value not already among the stored ';'-separated values is
                        // appended, so stored 'A;B' plus 'C' gives 'A;B;C' while 'b' leaves 'A;B';
                        // fields not supplied take the stored value.
                        if (iNoteMasterId > 0)
                        {
                            //mode is UPDATE, fetch existing data for visible FIelds(visibility is 'Y') for the given NoteMaster.
                            DataTable objStatic = oDB.DB_GetStaticData(iNoteMasterId);
                            UCPAppTablesData[] objNoteAppData = oDB.DB_GetAppTableDetails(Convert.ToInt64(objStatic.Rows[0]["Template_Sr_No"]), strTemplateCode, Convert.ToInt32(sTemplateID), oDB.GetEntityIdForUser(PelroRioUserID));
                            DataRow[] drFieldsVisibility = null;
                            try
                            {
                                // The visibility flag must have at least ten characters; the tenth
                                // (index 9) marks visibility for this path, and a shorter flag
                                // raises the 'Improper visiblity flag' error.
                                drFieldsVisibility = dt.Select().AsEnumerable().Where(c => c["Field_Visible_YN"].ToString().Substring(9, 1) == "Y").ToArray();
                            }
                            catch (Exception ex)
                            { throw new Exception("Improper visiblity flag. Recommended length is 10.", ex); }
                            if (objNoteAppData != null
                                && drFieldsVisibility.Count() > 0
                                && objNoteAppData.Length != 0)
                            {
                                for (int appcount = 0; appcount < this.oUCPAppTablesData.Length; appcount++)
                                {
                                    UCPAppTablesData tmpUCPAppTablesData = Array.Find(objNoteAppData, x => x.Field_Name == this.oUCPAppTablesData[appcount].Field_Name);
                                    if (tmpUCPAppTablesData != null)
                                    {
                                        this.oUCPAppTablesData[appcount].Field_Old_Value = tmpUCPAppTablesData.Field_Old_Value;
                                        if (dcIntersection.TryGetValue(tmpUCPAppTablesData.Field_Name, out FinalValue))
                                        {
                                                                                       
                                            //If current value is null then assign the old values (in-case of dropdowns old value is null because dynamically inserted at the referenced tab while ingesting the note)
                                            if (Array.FindIndex(drFieldsVisibility.ToArray(), c => c["Field_Name"].ToString() == tmpUCPAppTablesData.Field_Name) > -1)
                                            {
                                                string[] previousValues = tmpUCPAppTablesData.Field_Value.ToUpper().Trim().Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                                                
                                                // The comparison is trimmed and case-insensitive; a
                                                // blank supplied value keeps the stored value.
                                                if ((!string.IsNullOrEmpty(this.oUCPAppTablesData[appcount].Field_Value)) && (!string.IsNullOrWhiteSpace(this.oUCPAppTablesData[appcount].Field_Value)) && !previousValues.Contains(this.oUCPAppTablesData[appcount].Field_Value.Trim().ToUpper()))
                                                {
                                                    this.oUCPAppTablesData[appcount].Field_Value = tmpUCPAppTablesData.Field_Value + ";" + this.oUCPAppTablesData[appcount].Field_Value;
                                                }
                                                else
                                                {
                                                    this.oUCPAppTablesData[appcount].Field_Value = tmpUCPAppTablesData.Field_Value;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            this.oUCPAppTablesData[appcount].Field_Value = tmpUCPAppTablesData.Field_Value;
                                        }
                                    }
                                }
                            }

                            // An existing note under DELTA is saved as an update, otherwise as an
                            // insert.
                            sIUMode = "UPDATE";
                        }
                        else
                        {
                            sIUMode = "INSERT";
                        }
                    }
                }
                //Validate Mandatory Fields
                if (Mandatory_YN.ToUpper().ToString() == "Y")
                {
                    // Runs when Mandatory_YN is 'Y' in any case. The first mandatory field found
                    // blank or whitespace replaces sWarningText with an error and returns false;
                    // mandatory names absent from the app-table array are passed over.
                    DataTable dtMandatory = new DataTable();
                    dtMandatory = getMandatoryFields(sTemplateID);

                    UCPAppTablesData[] ofdata = null;
                    for (int i = 0; i <= dtMandatory.Rows.Count - 1; i++)
                    {
                        ofdata = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(oUCPAppTablesData, x => x.Field_Name == dtMandatory.Rows[i]["Field_name"].ToString().Trim()));
                        if (ofdata.Length != 0)
                        {
                            if (string.IsNullOrEmpty(ofdata[0].Field_Value) || string.IsNullOrWhiteSpace(ofdata[0].Field_Value) || ofdata[0].Field_Value.ToUpper().Trim() == null)
                            {
                                sWarningText = "Error or Blank value in mandatory field " + ofdata[0].Field_Name;
                                return false;
                            }
                        }
                    }
                    
                }

                #endregion Execute function for Mode Changes

                if (sIUMode == "UPDATE")
                {
                    // In update mode only fields supplied in the request are kept, so the save
                    // receives just those fields.
                    oUCPAppTablesData = oUCPAppTablesData.Where(z => dcIntersection.Keys.Contains(z.Field_Name)).ToArray();
                }
                //return late binding objects for NoteMaster,Notorder,UCPAppTables,NoteCustGrid
                CreateDataContractNoteMaster(iNoteMasterId.ToString(), PelroRioUserID, sTemplateID, sHedgeType);
                // Builds the order leg with zero nominal, blank customer and zero spot rate.
                CreateDataContractOrder("0", "", "", "", "");
                // These arrays are cleared so InsertALL receives null for them.
                oDynamicCustGridData = null;
                oSubScriptionData = null;
                oMutatingSchedule = null;
                oPackageSchedule = null;
                if (dtFunctionDefinition != null)
                {
                    if (dtFunctionDefinition.Length > 0)
                    {


                        DataTable oFunctionDefinition = dtFunctionDefinition.ToDataTable<FunctionData>();
                        //Check hard block conditions
                        DataRow[] drArrayHardblock = oFunctionDefinition.Select("Function_Execution like '%Interface' AND ( UFD_Function_Output_Form = 'Hard Block' OR UFD_Function_Output_Form = 'Warning') ", "Priority");
                        // Hard-block and warning functions run last, on the final field values. If
                        // none blocks, a field named WarningHardBlockMsgs holding sWarningText is
                        // appended to the app-table array so the warnings travel with the save.
                        if (ExecuteFunction(drArrayHardblock.ToArray(), sTemplateID, dt, oFunctionDefinition, dt, ref DiscDataSetFunctionEN))
                        {
                            // GetUpperBound(0) + 2 is the current length plus one, so 12 fields
                            // grow to 13 and the new entry sits at index 12.
                            Array.Resize(ref oUCPAppTablesData, oUCPAppTablesData.GetUpperBound(0) + 2);
                            oUCPAppTablesData[oUCPAppTablesData.GetUpperBound(0)] = new UCPAppTablesData();

                            oUCPAppTablesData[oUCPAppTablesData.GetUpperBound(0)].Template_Code = strTemplateCode;
                            oUCPAppTablesData[oUCPAppTablesData.GetUpperBound(0)].Template_ID = Convert.ToInt32(sTemplateID);
                            oUCPAppTablesData[oUCPAppTablesData.GetUpperBound(0)].Field_Name = "WarningHardBlockMsgs";
                            oUCPAppTablesData[oUCPAppTablesData.GetUpperBound(0)].Field_Value = sWarningText;
                            return true;
                        }
                        else
                        { return false; }
                    }
                    else
                    { return true; }
                }
                else
                { return true; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, exceptions included, so the parsed results match
                // sWarningText as it stands at the end.
                arrFunctionExecutionResults = GetFunctionExecutionResults(sWarningText);
                mylog = null;
            }
        }

        private DataTable getMandatoryFields(string sTemplateID)
        {
            try
            {
                DataTable dtmandatory = new DataTable();
                // Returns the mandatory-field table of the template; rows are read by their
                // Field_name column.
                dtmandatory = oDB.DB_GetMandatoryFields(sTemplateID);
                return dtmandatory;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Checks a possibly multi-valued common-data entry: it builds an IN list of quoted codes
        /// and returns the original text when at least one code exists for the Type, otherwise ''.
        /// 'USD;EUR' becomes 'USD','EUR', and a match on either returns 'USD;EUR'.
        /// </summary>
        private string ValidateAndGetValidCommonDataValue(string sCommonDataType, string sCommonDataValue)
        {
            string[] commonDataValue = null;
            string sOldCommonDataValue = string.Empty;

            try
            {
                sOldCommonDataValue = sCommonDataValue;
                if (sCommonDataValue.Contains(";"))
                {
                    commonDataValue = sCommonDataValue.Split(';');
                }
                // commonDataValue is set only when the value contains ';'; a single value is
                // quoted on its own instead.
                if (commonDataValue != null && commonDataValue.Length >= 0)
                {
                    sCommonDataValue = "";
                    for (int iCnt = 0; iCnt < commonDataValue.Length; iCnt++)
                    {
                        sCommonDataValue = sCommonDataValue + "'" + commonDataValue[iCnt].ToString() + "'" + ",";
                    }
                    sCommonDataValue = sCommonDataValue.Remove(sCommonDataValue.Length - 1, 1);
                }
                else
                {
                    sCommonDataValue = "'" + sCommonDataValue + "'";
                }
                DataTable dtCommonData = new DataTable();
                dtCommonData = oDB.DB_GetCommonDataDropdownValues();
                // With CaseSensitive off, the Type and CODE comparisons in Select ignore case.
                dtCommonData.CaseSensitive = false;
                if (dtCommonData.Select(" Type ='" + sCommonDataType + "' and CODE  in (" + sCommonDataValue + ") ").Length > 0)
                {
                    return sOldCommonDataValue;
                }
                else
                { return ""; }
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {

            }
        }

        /// <summary>
        /// Parses warning text: entries split on '^' with empties dropped, each split on '|'. Three
        /// or more parts fill field name, value and message, otherwise the whole entry is the
        /// message; '||Duplicate tag found: X' gives empty name and value. Returns null for empty
        /// text and the partly filled array if parsing fails.
        /// </summary>
        internal FunctionExecutionResults[] GetFunctionExecutionResults(string strWarningText)
        {
            FunctionExecutionResults[] arr = null;
            try
            {
                if (string.IsNullOrEmpty(strWarningText))
                {
                    return null;
                }
                string[] arrWarningText = strWarningText.Split(Convert.ToChar("^"), StringSplitOptions.RemoveEmptyEntries);
                // One result slot per non-empty entry.
                arr = new FunctionExecutionResults[arrWarningText.GetUpperBound(0) + 1];
                for (int i = 0; i <= arrWarningText.GetUpperBound(0); i++)
                {
                    if (!string.IsNullOrEmpty(arrWarningText[i]))
                    {
                        arr[i] = new FunctionExecutionResults();
                        string[] warnings = arrWarningText[i].Split(Convert.ToChar("|"));
                        if (warnings.GetUpperBound(0) >= 2)
                        {
                            arr[i].Field_Name = warnings[0];
                            arr[i].Field_Value = warnings[1];
                            arr[i].ExceptionMessage = warnings[2];
                        }

                        else
                        {
                            arr[i].ExceptionMessage = arrWarningText[i];
                        }
                    }
                }

                return arr;
            }
            catch (Exception ex)
            {
                return arr;
            }

        }

        /// <summary>
        /// Create Deal
        /// </summary>
        /// <returns></returns>
        public ProductDetailsResponse[] ImportUCPDealData(UCPImportData[] UDFImportData)
        {

            // Entry point for interface imports. It expects name/value pairs including
            // System_Product, System_Template, System_Event, System_Login and the three mode keys,
            // resolves the UCP template through the interface mapping, prepares the deal, saves it
            // with InsertALL unless validating, then updates NORM_IF, basket rows and the workflow
            // token. Failures come back as a FAIL response rather than an exception.
            string sUCPMode = "UCPQEN";
            DataTable dtBasketArray = null;
            string sIUMode = "INSERT";
            string strLogin = string.Empty;
            DataTable dtInterfaceTemplateMapping = null;
            string strSystem_Product = string.Empty;
            string sTemplate = string.Empty;
            string strSystem_Event = string.Empty;
            string Import_Mode = string.Empty;
            string Refresh_Mode = string.Empty;
            string Validate_Mode = string.Empty;
            string strMandatory_YN = "N";
            // Mode values must match these lists exactly, including case.
            string[] Import_Mode_List = new string[] { "INSERT", "UPDATE", "INSERTUPDATE" };
            string Refresh_Mode_List = string.Empty;
            string[] Refresh_Mode_type = new string[] { "FULLREFRESH", "DELTA" };
            string[] Validate_Mode_List = new string[] { "VALIDATE", "PROCESS" };
            string sNORMIFValue = string.Empty;
            // TryGetValue below sets this to null when the key is absent; only the value 'Y'
            // changes behaviour.
            string strMakerCheckerFlag = "N";
            try
            {
                Dictionary<string, string> dcTagValue;
                if (UDFImportData != null)
                {
                    // GetUpperBound(0) > 6 requires at least eight pairs, such as the four System_
                    // keys, the three mode keys and one field.
                    if (UDFImportData.GetUpperBound(0) > 6)
                    {
                        // ToDictionary throws on a repeated Field_Name, which ends in the FAIL
                        // response below.
                        dcTagValue = UDFImportData.ToDictionary(x => x.Field_Name, x => x.Field_Value);
                        dcTagValue.TryGetValue("System_Product", out strSystem_Product);
                        dcTagValue.TryGetValue("System_Template", out sTemplate);
                        dcTagValue.TryGetValue("System_Event", out strSystem_Event);
                        dcTagValue.TryGetValue("System_Login", out strLogin);
                        dcTagValue.TryGetValue("Import_Mode", out Import_Mode);
                        dcTagValue.TryGetValue("Refresh_Mode", out Refresh_Mode);
                        dcTagValue.TryGetValue("Validate_Mode", out Validate_Mode);
                        dcTagValue.TryGetValue("NORMIF", out sNORMIFValue);
                        dcTagValue.TryGetValue("MakerCheckerFlag", out strMakerCheckerFlag);
                        dcTagValue.TryGetValue("MANDATORY_YN", out strMandatory_YN);
                        // A missing or blank MANDATORY_YN becomes 'N'.
                        if (string.IsNullOrEmpty(strMandatory_YN) && string.IsNullOrWhiteSpace(strMandatory_YN))
                        {
                            strMandatory_YN = "N";
                        }

                        //VALIDATE PARAMETERS PASSED IN ImportUCPDealData
                        if (string.IsNullOrEmpty(strSystem_Product))
                        {
                            throw new Exception("Invalid System_Product passed in request.");
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(sTemplate))
                            {
                                throw new Exception("Invalid System_Template passed in request.");
                            }
                            if (string.IsNullOrEmpty(strSystem_Event))
                            {
                                throw new Exception("Invalid System_Event passed in request.");
                            }
                            if (string.IsNullOrEmpty(strLogin))
                            {
                                throw new Exception("Invalid System_Login passed in request.");
                            }
                            if (!Import_Mode_List.Contains(Import_Mode))
                            {
                                throw new Exception("Invalid Import_Mode passed in request.");
                            }
                            if (!Refresh_Mode_type.Contains(Refresh_Mode))
                            {
                                throw new Exception("Invalid Refresh_Mode passed in request.");
                            }
                            if (!Validate_Mode_List.Contains(Validate_Mode))
                            {
                                throw new Exception("Invalid Validate_Mode passed in request.");
                            }
                            // Clearing the logger lets the template-named logger replace it; the
                            // later null checks rebuild the default logger only if none is
                            // present.
                            oLogger = null;
                            InitializeLoggerClassObjectWithTmplate(sTemplate);
                        }
                    }
                    else
                    { throw new Exception("Minimum required parameters are missing in request."); }
                }
                else
                { throw new Exception("No parameters found in request."); }
                if (oLogger == null)
                {
                    InitializeLoggerClassObject();
                }
                oLogger.LogDebugMessage("Parameter validation completed");

                #region Fetch Interface Template Mapping
                if (oLogger == null)
                {
                    InitializeLoggerClassObject();
                }
                oLogger.LogDebugMessage("Read interface template mapping started.");
                // Maps template, event and product to a UCP reference template; a missing mapping
                // or a blank UCP_Reference_template is an error.
                dtInterfaceTemplateMapping = oDB.GetInterfaceTemplatemapping(sTemplate, strSystem_Event, strSystem_Product);
                if (oLogger == null)
                {
                    InitializeLoggerClassObject();
                }
                oLogger.LogDebugMessage("Read interface template mapping completed.");
                if (dtInterfaceTemplateMapping != null)
                {
                    if (dtInterfaceTemplateMapping.Rows.Count > 0)
                    {
                        if (string.IsNullOrEmpty(dtInterfaceTemplateMapping.Rows[0]["UCP_Reference_template"].ToString()))
                        {
                            throw new Exception("Interface Template Mapping not found for requested parameters.");
                        }
                    }
                    else
                    { throw new Exception("Interface Template Mapping not found for requested parameters."); }
                }
                else
                { throw new Exception("Interface Template Mapping not found for requested parameters."); }
                #endregion Fetch Interface Template Mapping

                //GENERATE PRODUCT
                if (oLogger == null)
                {
                    InitializeLoggerClassObject();
                }
                oLogger.LogDebugMessage("SetDataContractForDealSAve started.");
                // Prepares instance state; false means a hard block, a mandatory-field failure or
                // missing metadata, and the response carries sWarningText.
                if (SetDataContractForDealSAve(dtInterfaceTemplateMapping.Rows[0]["UCP_Reference_template"].ToString(), strLogin, dcTagValue, Import_Mode, Refresh_Mode, Validate_Mode, ref sUCPMode, ref sIUMode, ref dtBasketArray, strMandatory_YN))
                {
                    // Maker-checker imports go in as FEDMAK, except FULLREFRESH, which keeps the
                    // mode set during preparation.
                    if(strMakerCheckerFlag == "Y" && Refresh_Mode != "FULLREFRESH")
                    {
                        sUCPMode = "FEDMAK";
                    }
                    // VALIDATE skips the save and goes straight to building the response.
                    if (Validate_Mode != "VALIDATE")
                    {
                        if (oLogger == null)
                        {
                            InitializeLoggerClassObject();
                        }
                        oLogger.LogDebugMessage("InsertALL started.");
                        // Passes the instance fields filled during preparation, with sUCPMode and
                        // sIUMode as adjusted there.
                        oProductDetailsResponse = InsertALL(oProductDetailsRequest,
                                                            oUCPAppTablesData,
                                                            oDynamicCustGridData,
                                                            oLegDetails,
                                                            oSubScriptionData,
                                                            oMutatingSchedule,
                                                            oRuleSchedule,
                                                            oPackageSchedule,
                                                            sUCPMode, sIUMode);
                        if (oLogger == null)
                        {
                            InitializeLoggerClassObject();
                        }
                        oLogger.LogDebugMessage("InsertALL completed.");
                    }
                    if (oProductDetailsResponse != null && oProductDetailsResponse.Length != 0)
                    {

                        // A positive NoteMasterID counts as success; the follow-up steps can still
                        // switch the status to FAIL and append a message.
                        if (oProductDetailsResponse[0].NoteMasterID > 0)
                        {
                            oProductDetailsResponse[0].Status = "SUCCESS";
                            //NEW Batch 10 change: update note master with NORM_IF flag
                            if (oLogger == null)
                            {
                                InitializeLoggerClassObject();
                            }
                            oLogger.LogDebugMessage("DB_Update_NORMFlag_In_NoteMaster started.");
                            // NORM_IF is stored with the import and refresh modes; basket rows are
                            // inserted only when that update succeeds.
                            if (!oDB.DB_Update_NORMFlag_In_NoteMaster(oProductDetailsResponse[0].NoteMasterID.ToString(), Import_Mode, Refresh_Mode, sNORMIFValue))
                            {
                                oProductDetailsResponse[0].Status = "FAIL";
                                oProductDetailsResponse[0].WarningMessage += "\n NORM_IF Not Updated for NoteMasterID : " + oProductDetailsResponse[0].NoteMasterID.ToString();
                            }
                            else
                            {
                                //basket bath insert from dtBasketArray table
                                BasketArrayEntry objBE = new BasketArrayEntry();
                                // dtBasketArray is not null here, because preparation resets it to
                                // an empty table.
                                objBE.insertBasketEntryDetails(oProductDetailsResponse[0].NoteMasterID, dtBasketArray.ToList<BasketEntryDetails>().ToArray(), strLogin);
                            }
                            if (oLogger == null)
                            {
                                InitializeLoggerClassObject();
                            }
                            oLogger.LogDebugMessage("DB_Update_NORMFlag_In_NoteMaster completed.");

                            // The token insert variant follows sIUMode as finally set during
                            // preparation.
                            if (sIUMode == "INSERT")
                            {
                                if (oProductDetailsResponse[0].NoteMasterID > 0)
                                {
                                    if (!oDB.DB_InsertToken(oProductDetailsResponse[0].NoteMasterID, strLogin))
                                    {
                                        oProductDetailsResponse[0].Status = "FAIL";
                                        oProductDetailsResponse[0].WarningMessage += "Token (INSERT Mode) not inserted for note master id " + oProductDetailsResponse[0].NoteMasterID.ToString();
                                    }
                                }
                            }
                            else if (sIUMode == "UPDATE")
                            {
                                if (oProductDetailsResponse[0].NoteMasterID > 0)
                                {

                                    if (!oDB.DB_InsertToken_UPDATE(oProductDetailsResponse[0].NoteMasterID, strLogin))
                                    {
                                        oProductDetailsResponse[0].Status = "FAIL";
                                        oProductDetailsResponse[0].WarningMessage += "Token (UPDATE Mode) not inserted for note master id " + oProductDetailsResponse[0].NoteMasterID.ToString();
                                    }
                                }
                            }
                            // Preparation warnings are appended after any messages from the
                            // follow-up steps.
                            oProductDetailsResponse[0].WarningMessage += sWarningText;
                        }
                        else
                        {
                            //Log file entry
                            //return global variable from class level , in case if exception.
                            oProductDetailsResponse[0].Status = "FAIL";
                            // A non-positive id keeps the procedure's row but marks it FAIL and
                            // adds the warnings.
                            oProductDetailsResponse[0].WarningMessage = "Warnings:\n" + sWarningText + "\n Exceptions:\nFailed create product, Blank response from SP.";
                        }
                        oProductDetailsResponse[0].WarningMessageArray = this.arrFunctionExecutionResults;
                        return oProductDetailsResponse;
                    }
                    else
                    {
                        #region Assign Response Class
                        // No rows from the save, or no save at all: VALIDATE reports SUCCESS with
                        // the warnings, and anything else reports FAIL.
                        oProductDetailsResponse = new ProductDetailsResponse[1];
                        oProductDetailsResponse[0] = new ProductDetailsResponse();
                        if (Validate_Mode == "VALIDATE")  //Validate deal data for any exceptions
                        {
                            oProductDetailsResponse[0].Status = "SUCCESS";
                            oProductDetailsResponse[0].WarningMessage = sWarningText;
                        }
                        else
                        {
                            oProductDetailsResponse[0].Status = "FAIL";
                            oProductDetailsResponse[0].WarningMessage = "Warnings:\n" + sWarningText + "\n Exceptions:\nFailed create product, Blank response from SP.";
                        }
                        oProductDetailsResponse[0].WarningMessageArray = this.arrFunctionExecutionResults;
                        return oProductDetailsResponse;
                        #endregion Assign Response Class
                    }
                }
                else
                {
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();
                    oProductDetailsResponse[0].Status = "FAIL";
                    oProductDetailsResponse[0].WarningMessage = sWarningText;
                    oProductDetailsResponse[0].WarningMessageArray = this.arrFunctionExecutionResults;
                    return oProductDetailsResponse;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a FAIL response holding the warnings, the
                // message and, when present, the inner exception text.
                if (oLogger == null)
                {
                    InitializeLoggerClassObject();
                }
                oLogger.LogDebugMessage(ex.ToString());
                oProductDetailsResponse = new ProductDetailsResponse[1];
                oProductDetailsResponse[0] = new ProductDetailsResponse();
                oProductDetailsResponse[0].Status = "FAIL";
                //Exception inner handle below
                if (ex.InnerException != null)
                {
                    oProductDetailsResponse[0].WarningMessage = "Warnings:\n" + sWarningText + "\n Exceptions:\n" + ex.Message.ToString() + "\n" + ex.InnerException.ToString();
                }
                else
                {
                    oProductDetailsResponse[0].WarningMessage = "Warnings:\n" + sWarningText + "\n Exception:\n" + ex.Message.ToString();
                }
                oProductDetailsResponse[0].WarningMessageArray = this.arrFunctionExecutionResults;
                new PelroRioServiceException(ex);
                return oProductDetailsResponse;
            }
            finally
            {
                if (oLogger == null)
                {
                    InitializeLoggerClassObject();
                }
                // Logs the end of the import on every exit path.
                oLogger.LogDebugMessage("END : ImportUCPDealData");
            }
        }
        /// <summary>
        /// Get Hedging Type
        /// </summary>
        private string GetHedgeType(string sHedgingType)
        {
            // Reads a positional Y/N flag string where, counting from 1, position 2 is Back to
            // Back, 3 Dynamic, 4 Order, 5 Pooling, 6 Product, 7 RFQ, 8 Market, 10 UDF and 11
            // Price. Later positions override earlier ones, so the highest 'Y' wins; 'NYYNNNNNNNN'
            // gives 'DYNAMIC' and a string with no 'Y' gives ''.
            try
            {
                string strHedge = string.Empty;
                if (!string.IsNullOrEmpty(sHedgingType))
                {
                    char[] sTemp = sHedgingType.ToCharArray();
                    int iCnt = sTemp.Length;
                    if (sTemp.Length >= 2 && sTemp[1] == 'Y')
                    {
                        strHedge = "Back to Back";
                    }
                    if (sTemp.Length >= 3 && sTemp[2] == 'Y')
                    {
                        strHedge = "Dynamic";
                    }
                    if (sTemp.Length >= 4 && sTemp[3] == 'Y')
                    {
                        strHedge = "Order";
                    }
                    if (sTemp.Length >= 5 && sTemp[4] == 'Y')
                    {
                        strHedge = "Pooling";
                    }
                    if (sTemp.Length >= 6 && sTemp[5] == 'Y')
                    {
                        strHedge = "Product";
                    }
                    if (sTemp.Length >= 7 && sTemp[6] == 'Y')
                    {
                        strHedge = "RFQ";
                    }
                    if (sTemp.Length >= 8 && sTemp[7] == 'Y')
                    {
                        strHedge = "Market";
                    }
                    if (sTemp.Length >= 10 && sTemp[9] == 'Y')
                    {
                        strHedge = "UDF";
                    }
                    if (sTemp.Length >= 11 && sTemp[10] == 'Y')
                    {
                        strHedge = "Price";
                    }
                }
                return strHedge.ToUpper();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Check The Migration Amend Mode And Get Products list
        /// </summary>       
        /// <returns></returns>
        private long CheckMigrationAmendMode(UCPAppTablesData[] oUCPAppTablesData, string Template_ID, string Template_Code, ref string sUCPMode, ref string sIUMode, long sEntityID)
        {
            // Decides whether an import updates an existing note: it collects the imported values
            // of the template's interface link fields, asks IsMigrationAmendMode for a note with
            // those values, and sets UCPQEN with UPDATE when one is found, returning its id, or
            // INSERT otherwise, returning -1.
            int iCnt;
            DataTable dtInterfaceLinkFields = null;
            string[] FieldName = null;
            string[] Values = null;
            UCPAppTablesData dr = null;
            long iNoteMasterId = -1;
            try
            {
                dtInterfaceLinkFields = oDB.GetInterfaceLinkFieldName(Convert.ToInt32(Template_ID));
                if (dtInterfaceLinkFields != null && oUCPAppTablesData != null)
                {
                    // An added Field_Value column holds the imported value of each link field.
                    dtInterfaceLinkFields.Columns.Add("Field_Value");
                    if (dtInterfaceLinkFields.Rows.Count > 0)
                    {
                        for (iCnt = 0; iCnt <= dtInterfaceLinkFields.Rows.Count - 1; iCnt++)
                        {
                            // A link field absent from the app-table array keeps an empty value; a
                            // present one must be non-blank or the import fails.
                            dr = Array.Find(oUCPAppTablesData, y => y.Field_Name == dtInterfaceLinkFields.Rows[iCnt]["Field_Name"].ToString());
                            if (dr != null)
                            {
                                if (string.IsNullOrEmpty(dr.Field_Value))
                                {
                                    throw new Exception("Reference field " + dr.Field_Name + " is blank.");
                                }
                                dtInterfaceLinkFields.Rows[iCnt]["Field_Value"] = dr.Field_Value;
                            }
                            dr = null;
                        }
                        for (int i = 0; i <= dtInterfaceLinkFields.Rows.Count - 1; i++)
                        {
                            // The arrays start with two slots and grow by one per later row, so
                            // they end one slot longer than the number of link fields with the
                            // last slot null; three fields give arrays of length four.
                            if (FieldName == null)
                            {
                                Array.Resize(ref FieldName, 2);
                                Array.Resize(ref Values, 2);
                            }
                            else
                            {
                                Array.Resize(ref Values, Values.Length + 1);
                                Array.Resize(ref FieldName, FieldName.Length + 1);
                            }
                            FieldName[i] = dtInterfaceLinkFields.Rows[i]["Field_Name"].ToString();
                            Values[i] = dtInterfaceLinkFields.Rows[i]["Field_Value"].ToString();
                        }
                        iNoteMasterId = IsMigrationAmendMode(FieldName, Values, Convert.ToInt32(Template_ID), Template_Code, sEntityID);
                    }
                    // With no link rows iNoteMasterId stays -1, so the mode becomes INSERT.
                    if (iNoteMasterId > 0)
                    {

                        sUCPMode = "UCPQEN";
                        sIUMode = "UPDATE";
                        return iNoteMasterId;
                    }
                    else
                    {
                        sUCPMode = "UCPQEN";
                        sIUMode = "INSERT";
                        iNoteMasterId = -1;
                        return iNoteMasterId;
                    }
                }
                else
                {
                    // A null link table or app-table array returns -1 and leaves both mode values
                    // as they were.
                    return -1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dtInterfaceLinkFields = null;
                FieldName = null;
                Values = null;
            }
        }

        public bool TruncateDealData()
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #region MGR Functions

        public bool Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO)
        {
            try
            {
                // Returns the helper's success flag for the control summary record.
                return oDB.DB_Insert_MGR_control_Summary(UMCSDTO);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by,string UMCS_Report_Type,string UMCS_Reporting_Frequency)
        {
            try
            {
                // Creator, report type and frequency are passed alongside the failed-summary
                // record.
                return oDB.DB_Insert_MGR_Failed_Summary(UMFCDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            try
            {
                // Breakdown record saved with the same creator, report type and frequency
                // arguments.
                return oDB.DB_Insert_MGR_Control_Summary_breakdown(UMCSBDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public Common_Data[] Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID)
        {
            try
            {
                // Errors are rethrown unwrapped, unlike the other MGR calls.
                return oDB.DB_Get_CommonData_For_ControlSummaryBreakdown(TELVODEX_Template_Code, NoteMasterID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        /// <summary>
        /// Reverse of the import: reads a stored note's app-table values and returns them under the
        /// tag library aliases (DTI_ALIAS), sorted by alias, so the output uses the names an import
        /// request would use.
        /// </summary>
        public UCPImportData[] Get_UCPReconsileData(UCPReconDataDC ReconRequest)
        {
            Dictionary<string, string> dcFinalTagValue = new Dictionary<string, string>();
            DataTable dtDocgenTag = null;
            string FinalValue = string.Empty;
            UCPImportData[] oUCPImportDataDetails = null;
            try
            {
                //Get UCP App table values
                DataTable oStaticData = oDB.DB_GetStaticData(Convert.ToInt64(ReconRequest.iNoteMasterId));
                if (ReconRequest.iNoteMasterId > 0 && oStaticData != null && oStaticData.Rows.Count > 0)
                {
                    UCPAppTablesData[] objNoteAppData = oDB.DB_GetAppTableDetails(Convert.ToInt64(oStaticData.Rows[0]["Template_Sr_No"]), oStaticData.Rows[0]["Template_Code"].ToString(), Convert.ToInt32(oStaticData.Rows[0]["Template_ID"].ToString()), oDB.GetEntityIdForUser(ReconRequest.PelroRioUserID));
                    if (objNoteAppData != null)
                    {
                        if (objNoteAppData.Length != 0)
                        {
                            for (int appcount = 0; appcount < objNoteAppData.Length; appcount++)
                            {
                                // The first value per field name is kept.
                                if (!dcFinalTagValue.ContainsKey(objNoteAppData[appcount].Field_Name))
                                {
                                    dcFinalTagValue.Add(objNoteAppData[appcount].Field_Name, objNoteAppData[appcount].Field_Value);
                                }
                            }

                        }
                        else
                        { throw new Exception("No records fetched from app table for NoteMasterID: " + ReconRequest.iNoteMasterId); }
                    }
                    else
                    { throw new Exception("No records fetched from app table for NoteMasterID: " + ReconRequest.iNoteMasterId); }
                }
                else
                { throw new Exception("No details fetched for NoteMasterID: " + ReconRequest.iNoteMasterId); }
                //Get Tags
                dtDocgenTag = oDB.GetDocgenTagAlias(oStaticData.Rows[0]["Template_Code"].ToString());
                string sTemplateID = string.Empty;
                if (dtDocgenTag != null)
                {
                    if (dtDocgenTag.Rows.Count > 0)
                    {
                        int iDataTableCount = 0;
                        for (int iInnerTagLoop = 0; iInnerTagLoop <= dtDocgenTag.Rows.Count - 1; iInnerTagLoop++)
                        {
                            // Tags whose field has no stored value are left out of the result.
                            if (dcFinalTagValue.TryGetValue(dtDocgenTag.Rows[iInnerTagLoop]["DTI_TAG_VALUE"].ToString(), out FinalValue))
                            {
                                Array.Resize(ref oUCPImportDataDetails, iDataTableCount + 1);
                                oUCPImportDataDetails[iDataTableCount] = new UCPImportData();
                                oUCPImportDataDetails[iDataTableCount].Field_Name = dtDocgenTag.Rows[iInnerTagLoop]["DTI_ALIAS"].ToString();

                                oUCPImportDataDetails[iDataTableCount].Field_Value = FinalValue;
                                iDataTableCount++;
                                FinalValue = string.Empty;
                            }
                        }
                        //Soting UCPImportDataArray in ascending order of Field_Name
                        Array.Sort(oUCPImportDataDetails, (i1, i2) => string.Compare(i1.Field_Name, i2.Field_Name));
                    }
                    else
                    { throw new Exception("No tags Present for supplied template in tag library."); }
                }
                else
                { throw new Exception("No tags Present for supplied template in tag library."); }
                return oUCPImportDataDetails;
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }

        }


        public bool Clear_ProductWise_Data(string TemplateID)
        {
            try
            {
                // Returns the helper's success flag for the template.
                return oDB.DB_Clear_ProductWise_Data(TemplateID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public ProductDetailsResponse[] UCP_BULKProductCreation(int SnapshotChunkNumber, string TemplateCode, int EntityID, string LoginID)
        {
            string sUCPMode = "UCPQEN";
            string sIUMode = "INSERT";
            DataTable dtResult = new DataTable();
            try
            {
                // Creates products for one snapshot chunk inside the helper, in UCPQEN/INSERT
                // mode; the returned rows map to responses.
                dtResult = oDB.DB_UCP_BULKProductCreation(SnapshotChunkNumber, TemplateCode, EntityID, sUCPMode, sIUMode, LoginID);
                return dtResult.ToList<ProductDetailsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public string GetSimulationData(int iNoteMasterId)
        {
            DataTable dtMutation = null;
            string sDataTableXML = string.Empty;
            StringWriter xmlSW = new StringWriter();
            try
            {
                // XML without schema; no rows gives null.
                dtMutation = oDB.DB_Get_Simulation_Data(iNoteMasterId);
                if (dtMutation.Rows.Count > 0)
                {
                    dtMutation.WriteXml(xmlSW);
                    // return the entirety of xmlSW as a string
                    return xmlSW.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dtMutation = null;
            }
        }

        public string GetAmendedUnverifiedRecords(int iNoteMasterId)
        {
            DataTable dtMutation = null;
            string sDataTableXML = string.Empty;
            StringWriter xmlSW = new StringWriter();
            try
            {
                // Same XML shape as GetSimulationData for amended, unverified rows of the note.
                dtMutation = oDB.DB_GetAmendedUnverifiedData(iNoteMasterId);
                if (dtMutation.Rows.Count > 0)
                {
                    dtMutation.WriteXml(xmlSW);
                    // return the entirety of xmlSW as a string
                    return xmlSW.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dtMutation = null;
            }
        }
        public TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(long iTemplateID, string sApplicationType)
        {
            DataTable dtResult = new DataTable();
            try
            {
                // Layout mapping of a template for one application type; no rows gives null.
                dtResult = oDB.DB_GetTemplateApplicationLayoutMapping(iTemplateID, sApplicationType);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<TemplateApplicationLayoutMapping>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public FunctionData[] GetBasketArrayFunctionDetails(long iTemplateId)
        {
            DataTable dtFunction = new DataTable();
            try
            {
                // Same FunctionData shape as GetFunctionDetails, read from the basket-entry
                // function helper call.
                dtFunction = oDB.DB_getBasketEntryFunctionDetails(iTemplateId);
                if (dtFunction.Rows.Count > 0)
                {
                    return dtFunction.ToList<FunctionData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get LockDetails
        /// </summary>
        public LockStatus[] DB_Check_Lock_Status(string inttokenId)
        {
            string sResult = string.Empty;
            StringWriter xmlSW = new StringWriter();
            try
            {
                // Lock rows for the token; an empty result gives an empty array.
                return oDB.DB_Check_Lock_Status(inttokenId).ToList<LockStatus>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_Insert_Lock_Status(string inttokenId, string sUserId, string sHostName)
        {
            try
            {
                // Records a lock for the token with user and host name and returns the helper's
                // flag.
                return oDB.DB_Insert_Lock_Status(inttokenId, sUserId, sHostName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Delete LockDetails
        /// </summary>
        public bool DB_Delete_Lock_Status(string inttokenId,string sUserID)
        {
            try
            {

                // Removes the lock for the token and user and returns the helper's flag.
                return oDB.DB_Delete_Lock_Status(inttokenId, sUserID);
                
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
        }
    }
}

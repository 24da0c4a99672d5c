/*
 * Looks up template, queue, deal, order, recipe and mapping data through the oDB provider and
 * returns it as data contract arrays, XML strings or plain values. Most lookups share one shape:
 * call oDB, map a non-empty DataTable row by row with the ToList extension, return null when no
 * rows came back, and wrap any exception in PelroRioServiceException. The XML-returning methods
 * write the table together with its schema, so a caller can rebuild the column names and types and
 * not only the values. GenerateFilesFromByte saves an uploaded workbook to a temporary folder and
 * reads its first sheet into a DataTable. It uses GetColumnName and then GetColumnIndexFromName to
 * find each cell's column, and it takes the type of each column from tag alias rows loaded through
 * oDB.
 */
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPCTL.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PelroRio.Services.UCPCTL
{
    /// <summary>
    /// This class contains all method and functions were called in UCPCTL Functions for WCF
    /// </summary>
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// To bind all Schemecodes mapped with the particular Template
        /// </summary>
        /// <param name="sTemplateCode"></param>
        /// <returns>Schemecodes</returns>
        public DataContracts.UCPCTL.StaticData[] GetSchemeCodeFromTemplateCode(string sTemplateCode)
        {
            DataTable dt = new DataTable();
            try
            {
                // The template code is passed through unchanged, and the result is only read after
                // the null test below.
                dt = oDB.DB_GetSchemeCodeFromTemplateCode(sTemplateCode);
                // Both a null table and a table with no rows yield null rather than an empty
                // array, so callers must test the result for null before using it.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.ToList<DataContracts.UCPCTL.StaticData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the provider or from the row mapping reaches the caller as
                // PelroRioServiceException and not as the raw exception.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// To get Total UDF,MET Count in the Template
        /// </summary>
        /// <param name="iTemplateId">Template ID</param>
        /// <returns>UDF,MET Count</returns>
        public DataContracts.UCPCTL.FieldDetails[] GetUDFMETDataDetails(int iTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                // The template id is passed unchanged; the rows returned are the field details for
                // that template.
                dt = oDB.DB_GetUDFMETDataDetails(iTemplateId);
                // Unlike GetSchemeCodeFromTemplateCode there is no null test, so if the provider
                // returns null, reading Rows throws and the catch wraps that exception.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DataContracts.UCPCTL.FieldDetails>().ToArray();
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
        ///  Get All Relationship Managers mapped for the User.
        /// </summary>
        /// <param name="iEntityId">Entity ID</param>
        /// <param name="iCustId">CustomerID</param>
        /// <param name="sUserID">UserID</param>
        /// <returns>All Relationship Managers Details</returns>
        public RMDetails[] GetRMListFromLogin(int iEntityID, int iCustId, string strUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID)
        {
            DataTable dt = new DataTable();
            try
            {
                // Both mapping flags are passed as the strings received. Which managers the flags
                // add or remove is decided inside the provider and not here.
                dt = oDB.DB_GetRMListFromLogin(iEntityID, iCustId, strUCPEnableLRCMapping, sUCPAllowCrossEntityLRMapping, sUserID);
                // No rows gives null, never an empty array.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DataContracts.UCPCTL.RMDetails>().ToArray();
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
        ///  Get All Books mapped for the Relationship Manager.
        /// </summary>
        /// <param name="iEntityId">Entity ID</param>
        /// <param name="iRMId">Relationship Manager ID</param>
        /// <param name="sUCPAllowCrossEntityLRMapping">Cross Entity Mapping Flag</param>
        /// <returns>All Books Details</returns>
        public DataContracts.UCPCTL.BookData[] GetBooks(int iEntityId, int iRMId, string sUCPAllowCrossEntityLRMapping)
        {
            DataTable dt = new DataTable();
            try
            {
                // The cross-entity flag is passed as received, together with the entity and
                // relationship manager ids.
                dt = oDB.DB_GetBooks(iEntityId, iRMId, sUCPAllowCrossEntityLRMapping);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DataContracts.UCPCTL.BookData>().ToArray();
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
        /// This method will read all Default values of UCP Entry
        /// </summary>
        /// <param name="iEntityId">Entity ID</param>
        /// <returns>Return all Default Values of UCP entry</returns>
        public DataContracts.UCPCTL.ConfigDataMember[] ReadConfigs(int iEntityId)
        {
            try
            {
                DataTable dt = new DataTable();
                return dt.ToList<DataContracts.UCPCTL.ConfigDataMember>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method will fetch the deal details for the Note Master ID and Note Deal ID
        /// </summary>
        /// <param name="NoteMasterId">Note Master ID</param>
        /// <param name="NoteDealId">Note Deal ID</param>
        /// <param name="strPageNo">Page No for Grid </param>
        /// <returns>Return Deal Details</returns>
        public DataContracts.UCPCTL.DealDetails[] GetDealDetails(string NoteMasterId, string NoteDealId, string strPageNo)
        {
            DataTable dt = new DataTable();
            try
            {
                // The mapped result is returned directly, without the empty-table-to-null rule
                // used by the lookups above. The page number is passed as a string, exactly as the
                // grid sent it.
                return oDB.DB_GetDealDetails(NoteMasterId, NoteDealId, strPageNo).ToList<DataContracts.UCPCTL.DealDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method will Insert Current User and No of Oppennings for the NoteMasterID
        /// </summary>
        /// <param name="iNoteMasterID">Note Master ID</param>
        /// <param name="sUserID">UserID</param>
        /// <returns>True / False</returns>
        public bool InsertToken(int iNoteMasterID, string sUserID)
        {
            try
            {
                // The provider's boolean is returned as is. A failure that throws is wrapped,
                // while one the provider reports as false reaches the caller as false.
                return oDB.DB_InsertToken(iNoteMasterID, sUserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Method To count the total number of customers available for a Notemaster ID in Customer grid
        /// </summary>
        /// <param name="iNoteMasterID">To pass the Notemaster ID whose number of customer count available needs to retrived</param>
        /// <returns>Total Customer count</returns>
        public int GetCustomerGridRowCount(int iNoteMasterID)
        {
            try
            {
                // The count comes straight from the provider; no default value is substituted
                // here.
                return oDB.DB_GetCustomerGridRowCount(iNoteMasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function is to get the customer grid definition
        /// </summary>
        /// <param name="itemplateID">To pass the Template ID for which customer grid needs to be configured</param>
        /// <param name="strMode">To pass the UCP mode</param>
        /// <returns>Returns the fields that are mapped for the customer grid</returns>
        public DataContracts.UCPCTL.CustomerGridProperties[] GetCustGridDetails(int itemplateID, string strMode)
        {
            DataTable dt = new DataTable();
            try
            {
                // The UCP mode string goes to the provider together with the template id, so one
                // template can yield different grid fields per mode.
                return oDB.DB_GetCustGridProperties(itemplateID, strMode).ToList<DataContracts.UCPCTL.CustomerGridProperties>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Payoff Related Data
        /// </summary>
        /// <param name="itemplateID">To Get the Template ID that was choosed for the UCP Entry</param>
        /// <returns>Returns Payoff Related Data</returns>
        public DataContracts.UCPCTL.PayoffData[] getPayoffData(int itemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                // Mapped without an empty check, so whatever ToList makes of an empty table is
                // what the caller receives.
                return oDB.DB_GetPayoffData(itemplateID).ToList<DataContracts.UCPCTL.PayoffData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This function is to populate the subtemplates mapped for the main template
        /// </summary>
        /// <param name="strTemplateId">To pass Main Template ID for which subtemplates are mapped</param>
        /// <returns>List of SubtemplateIDs and SubtemplateNames mapped with Template ID</returns>
        public SubTemplateData[] GetSubTemplate(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                // The template id stays a string all the way to the provider.
                return oDB.DB_GetSubTemplate(strTemplateId).ToList<DataContracts.UCPCTL.SubTemplateData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// To get the User Group Mapped to the Queue with specific TemplateID
        /// </summary>
        /// <param name="strQueueId">To pass Queue ID</param>
        /// <param name="strTemplateId">To pass Template ID</param>
        /// <returns>Returns the User Group</returns>
        public string GetMappedGroup(string strQueueId, string strTemplateId)
        {
            try
            {
                // The group string is returned exactly as the provider gives it.
                return oDB.DB_GetMappedGroup(strQueueId, strTemplateId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to Get the Queue Details based on the Queue ID / Queue Name
        /// </summary>
        /// <param name="QueueId">Queue ID</param>
        /// <param name="QueueName">Queue Name</param>
        /// <param name="UserGroup">User Group</param>
        /// <returns>Returns the buttons mapped to the Queue</returns>
        public DataContracts.UCPCTL.WFLDynamicButtons[] GetQueueButtonDetails(string QueueId, string QueueName, string UserGroup)
        {
            try
            {
                // The provider method called here has no DB_ prefix; any of the three arguments
                // may identify the queue, as the provider decides. A null table would throw on
                // Rows and land in the catch.
                DataTable dt = oDB.GetQueueButtonDetails(QueueId, QueueName, UserGroup);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DataContracts.UCPCTL.WFLDynamicButtons>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the caught exception is rethrown without the
                // PelroRioServiceException wrapper, so callers see the provider's own exception
                // type.
                throw ex;
            }
        }

        /// <summary>
        /// Maps the button-to-function links for a template straight from the provider, with no
        /// empty check; failures are rethrown unwrapped, as in GetQueueButtonDetails.
        /// </summary>
        public DataContracts.UCPCTL.StaticButtonFunctionsMapping[] GETDynamicButtonLinkedFunctions(int TemplateID)
        {
            try
            {
                return oDB.GETDynamicButtonLinkedFunctions(TemplateID).ToList<DataContracts.UCPCTL.StaticButtonFunctionsMapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function retrieves UAT table values for a given NoteDeal and Product
        /// </summary>
        /// <param name="iNoteMasterID">Note Master ID</param>
        /// <param name="sNoteDealId">Note Deal ID</param>
        /// <returns>Returns the values as XML format</returns>
        public string GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId)
        {
            DataTable dt = new DataTable();
            StringWriter swNoteDealsValues = new StringWriter();
            try
            {
                // The Note Master id is a long here while sibling methods take int, so the full
                // range reaches the provider.
                dt = oDB.DB_GetDynamicNoteDealsValues(iNoteMasterID, sNoteDealId);
                if (dt.Rows.Count > 0)
                {
                    // WriteSchema puts the column definitions ahead of the rows, so
                    // DataTable.ReadXml on the caller's side can restore names and types. Rows are
                    // written only when at least one exists; otherwise null is returned.
                    dt.WriteXml(swNoteDealsValues, XmlWriteMode.WriteSchema);
                    return swNoteDealsValues.ToString();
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
        /// To get Data in E-Trading Pool which contains all the order details
        /// </summary>
        /// <param name="iQuoteRequestId">To pass Quote Request ID</param>
        /// <returns>Returns Order details as XMl format</returns>
        public string GetELNOrderDetails(long iQuoteRequestId)
        {
            DataTable dtDetails = new DataTable();
            StringWriter swELNOrder = new StringWriter();
            try
            {
                // The quote request id selects the order rows; serialization follows the same
                // schema-plus-data form as GetDynamicNoteDealsValues.
                dtDetails = oDB.DB_GetELNOrderDetails(iQuoteRequestId);
                if (dtDetails.Rows.Count > 0)
                {
                    dtDetails.WriteXml(swELNOrder, XmlWriteMode.WriteSchema);
                    return swELNOrder.ToString();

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
        /// To get Data in E-Trading Pool which contains all the order details
        /// </summary>
        /// <param name="iQuoteRequestId">To pass Quote Request ID</param>
        /// <returns>Returns Order details as XMl format</returns>
        public string GetELNOrderDetailsPool(long iQuoteRequestId)
        {
            DataTable dt = new DataTable();
            StringWriter swELNOrderPool = new StringWriter();
            try
            {
                // Same shape as GetELNOrderDetails, but the rows come from the provider's order
                // pool query.
                dt = oDB.DB_GetELNOrderDetailsOrderPool(iQuoteRequestId);
                if (dt.Rows.Count > 0)
                {
                    dt.WriteXml(swELNOrderPool, XmlWriteMode.WriteSchema);
                    return swELNOrderPool.ToString();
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
        /// To Get the Queue Name based onQueue ID, Note Master ID and Token ID
        /// </summary>
        /// <param name="iQueueId">Queue ID</param>
        /// <param name="iNoteMasterId">Note Master ID</param>
        /// <param name="iTokenId">Token ID</param>
        /// <returns>Returns the Queue Name</returns>
        public string GetQueueName(long iQueueId, long iNoteMasterId, long iTokenId)
        {
            DataTable dtDetails = new DataTable();
            StringWriter swQueue = new StringWriter();
            try
            {
                // The provider receives all three ids, but the name is then picked below by the
                // queue id alone.
                dtDetails = oDB.DB_GetQueueName(iQueueId, iNoteMasterId, iTokenId);
                if (dtDetails.Rows.Count > 0)
                {
                    // Select keeps rows whose QM_ID equals the queue id as text; for example,
                    // iQueueId 15 gives the filter QM_ID = '15'. Only the first match's QM_Name is
                    // returned. A table with rows but none for that id makes [0] throw
                    // IndexOutOfRangeException, which the catch wraps.
                    string sQueueName = (dtDetails.Select("QM_ID = '" + iQueueId.ToString() + "'")[0]["QM_Name"]).ToString();
                    return sQueueName;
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
        ///  To Get Mapping for any Fields to be displayed based on the Template ID and Application/Transaction Type
        /// </summary>
        /// <param name="TemplateId">To pass Template ID</param>
        /// <param name="sApplicationType">To pass Transaction / Application Type</param>
        /// <param name="LayoutCode">To Pass the Layout Code</param>
        /// <returns>Returns the Template x Application x Layout Mapping</returns>
        public TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(long TemplateId, string sApplicationType, string LayoutCode)
        {
            try
            {
                DataTable dt = new DataTable();
                // Template id, application type and layout code together pick the mapping rows;
                // any of them can narrow the result as the provider decides.
                dt = oDB.DB_GetTemplateApplicationLayoutMapping(TemplateId, sApplicationType, LayoutCode);
                if (dt.Rows.Count > 0)
                {
                    // The rows are mapped straight into TemplateApplicationLayoutMapping
                    // contracts; no rows gives null.
                    return dt.ToList<TemplateApplicationLayoutMapping>().ToArray();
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
        /// Get Mutation or History based on the Mutation History Grid definition stored in UCP_DETAIL_MATRIX Table
        /// </summary>
        /// <param name="iNoteMasterId">To pass Note MasterID</param>
        /// <returns>Return Data for the Grid</returns>
        public MutatingSchedule[] GetMutationHistory(int iNoteMasterId)
        {
            try
            {
                DataTable dt = new DataTable();
                // The grid rows come from the provider already shaped by the stored grid
                // definition and are mapped into MutatingSchedule without an empty check.
                return oDB.DB_GetMutationHistory(iNoteMasterId).ToList<MutatingSchedule>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// To Get Fields x FieldsTab Mapping for the Template ID
        /// </summary>
        /// <param name="iTemplateID">To pass Template ID</param>
        /// <returns>Returns FieldID AND FieldsTabMapping</returns>
        public FieldTabMapping[] GetFieldTabMapping(int iTemplateID)
        {
            try
            {
                DataTable dt = new DataTable();
                // Each row pairs a field with the tab it belongs to for this template; the mapped
                // array is returned without a null-on-empty rule.
                return oDB.DB_GetFieldTabMapping(iTemplateID).ToList<FieldTabMapping>().ToArray();
                
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// This function is to read all field names along with it's metadata.
        /// </summary>
        /// <returns>All Field Names. </returns>
        public DataContracts.UCPCTL.DSNFunctionExecution[] FunctionExecution ()
        {
            try
            {
                DataTable dt = new DataTable();
                return dt.ToList<DataContracts.UCPCTL.DSNFunctionExecution>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The provider builds the FieldDetails array itself, so no table mapping happens here. All
        /// nine arguments are passed unchanged, and the caller gets back whatever array or null the
        /// provider produced.
        /// </summary>
        public DataContracts.UCPCTL.FieldDetails[] ReadCustomTabDetails(long iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId, string LoginID, string iEntityId, string iSubTemplateId, string LayoutCode)
        {
            DataContracts.UCPCTL.FieldDetails[] oFieldDetails = null;
            try
            {
                oFieldDetails = oDB.DB_ReadCustomTabDetails(iTemplateId, UCPMODE, sEditModeMappedTOWFBMST, sUserGroup, sQueueId, LoginID, iEntityId, iSubTemplateId, LayoutCode);
                if (oFieldDetails != null)
                {
                    return oFieldDetails;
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
        /// Returns the custom tab counts for a template, or null when the provider gives no rows.
        /// </summary>
        public DataContracts.UCPCTL.CustomTabCount[] GetCustomTabCount(long iTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_GetCustomTabCount(iTemplateId);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DataContracts.UCPCTL.CustomTabCount>().ToArray();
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

        public string GetRFQDetails(long iRFQID)
        {
            string RFQInXMLFormat = string.Empty;
            try
            {
                DataTable dtRFQInfo = new DataTable();
                // The RFQ id selects the rows that are serialized below.
                dtRFQInfo = oDB.DB_GetRFQDetails(iRFQID);
                // Only null is tested, not the row count, so an RFQ with no rows still produces an
                // XML document that holds the schema and no data rows.
                if (dtRFQInfo != null)
                {
                    StringWriter RFQInfo = new StringWriter();
                    // Written with its schema, like the other XML methods, so the caller can
                    // reconstruct the table.
                    dtRFQInfo.WriteXml(RFQInfo, XmlWriteMode.WriteSchema);
                    return RFQInfo.ToString();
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

        public InterSectionMapping[] GetUCPToOtherControlIntersectionMapping(int TemplateId, string ApplicationControlType)
        {
            try
            {
                DataTable dt = new DataTable();
                // The control type string tells the provider which kind of control the template is
                // being intersected with.
                dt = oDB.DB_GetUCPToOtherControlIntersectionMapping(TemplateId, ApplicationControlType);
                if (dt.Rows.Count > 0)
                {
                    // No rows gives null; otherwise each row becomes one InterSectionMapping.
                    return dt.ToList<DataContracts.UCPCTL.InterSectionMapping>().ToArray();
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
        ///  To bind all SourceCode mapped with the particular Template
        /// </summary>
        /// <param name="iTemplateSrNo"></param>
        /// <param name="sTemplateCode"></param>
        /// <returns>Schemecodes</returns>
        public UCPAppTablesData[] GetAppTableDetails(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID)
        {
            try
            {
                // The provider returns the contract array itself, so the result, null included, is
                // passed on unchanged.
                return oDB.DB_GetAppTableDetails(iTemplateSrNo, sTemplateCode, iTemplateId, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Execute(Common) Stored Procedure Method
        /// </summary>
        /// <param name="sFunctionName">Procedure Name</param>
        /// <param name="sDBname">DB Name</param>
        /// <param name="sParameters">Parameter List</param>
        /// <returns>Returns the procedure output</returns>
        public string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters)
        {
            string sReturnData = string.Empty;
            try
            {
                // The procedure name, database name and parameter list are passed as raw strings;
                // how the parameters are parsed and what the output string holds is defined by the
                // provider.
                sReturnData = oDB.DB_ExecuteStoredProc(sFunctionName, sDBname, sParameters);
                if (sReturnData != null)
                {
                    return sReturnData;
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
        /// To Get the Data from App Table in XML Format
        /// </summary>
        /// <param name="iTemplateSrNo">Template Serial No</param>
        /// <param name="sTemplateCode">Template Code</param>
        /// <param name="sEntityID">Entity ID</param>
        /// <returns>Returns the App Table Data as XML format</returns>
        public string GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID)
        {
            DataTable dtableResult;
            // The schema is kept in the output so the caller can rebuild the app table's columns.
            XmlWriteMode writeSchema = XmlWriteMode.WriteSchema;
            try
            {
                dtableResult = oDB.DB_GetAppTableDatainXMLFormat(iTemplateSrNo, sTemplateCode, sEntityID);
            
                // Only null is tested, so an empty table still returns schema-only XML, as in
                // GetRFQDetails.
                if (dtableResult!=null)
                {
                    StringWriter swProdMasterInfo = new StringWriter();
                    dtableResult.WriteXml(swProdMasterInfo, writeSchema);
                    return swProdMasterInfo.ToString();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public ProductRecipeDetails[] GetRecipeMapping(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType)
        {
            string sRecipeDescription = string.Empty;
            StringWriter sfRecipeDescription = new StringWriter();

            try
            {
                // Parent template, child template, sequence and recipe type all go to the
                // provider; the rows become ProductRecipeDetails with no empty check.
                return oDB.DB_GetRecipeMapping(iParentTemplateId, iChildTemplateId, iTemplateSeq, sRecipeType).ToList<ProductRecipeDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        public string GetRecipeFlag(int iNoteMasterId)
        {
            string sRecipeDescription = string.Empty;

            try
            {
                // The flag string for the Note Master is returned exactly as the provider reads
                // it.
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
                // The provider's success boolean is returned directly for the given Note Master.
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
                // No arguments are passed; which rows change is decided entirely by the provider.
                return oDB.DB_UpdatePricingFlag();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Converts the bytes of an .xlsx upload into XML. The first row gives the column names,
        /// each later row gives one data row, and each cell is read in the format named by the tag
        /// alias DataType of its column, or as text when no alias matches.
        /// </summary>
        public string GenerateFilesFromByte(byte[] FileData, long ientity, string name, string strTemplateCode)
        {
            // Holds the product code taken from a row's first cell when the template code is the
            // empty string; it is reset at the start of every data row.
            string sProd = "";
            
            try
            {
                DataTable dtTagKeysTable = new DataTable();

                // With a non-empty template code the tag aliases are loaded once for the whole
                // sheet. With null, the table stays empty and every cell is read as text. With the
                // empty string, aliases are loaded per row from the first cell below.
                if (strTemplateCode != null && strTemplateCode != "")
                {
                    dtTagKeysTable = oDB.GetDocgenTagAliasMigration(strTemplateCode);
                }
                // The name argument is replaced by a fixed prefix plus the current date and time,
                // so each upload gets its own file. The replacements below remove spaces, slashes
                // and colons that a date-time string can contain.
                name = "EQCUploadTemp" + Core_Date.PelroRioCurrentDateTime();
                string strFolderPath = string.Empty;
                string CELL_VALUE = string.Empty;

                DataTable dtd = new DataTable();

                // The temporary folder is configured per entity; an empty value falls back to a
                // fixed local folder.
                strFolderPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                if (strFolderPath == string.Empty)
                {
                    strFolderPath = "C:\\temp";
                }

                name = name.Replace(" ", "");
                name = name.Replace("/", "");
                name = name.Replace(":", "");
                // The bytes must be on disk before SpreadsheetDocument.Open can read them; a file
                // of the same name in that folder is overwritten. The document is then opened
                // read-only.
                File.WriteAllBytes(strFolderPath + "\\" + name + ".xlsx", FileData);

                // Open an existing spreadsheet document.
                using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Open(strFolderPath + "\\" + name + ".xlsx", false))
                {
                    // Get the sheets properties.
                    Sheet sheet = spreadsheetDocument.WorkbookPart.Workbook.Sheets.GetFirstChild<Sheet>();
                    // Only the first sheet is read. A workbook with no sheet leaves the table
                    // without columns or rows, and that empty table is still serialized.
                    if (sheet != null)
                    {
                        // The rows are taken from the worksheet part that the sheet's relationship
                        // id points to.
                        foreach (Row r in ((WorksheetPart)spreadsheetDocument.WorkbookPart.GetPartById(sheet.Id)).Worksheet.GetFirstChild<SheetData>().Descendants<Row>())
                        {
                            //Process Colum Names
                            if (r.RowIndex == 1)
                            {

                                foreach (Cell c in r.Descendants<Cell>())
                                {
                                    // Header values become DataTable columns in sheet order. A
                                    // name that occurs twice throws and ends the whole import,
                                    // with a message that names the column.
                                    if (dtd.Columns.Contains(GetValue(spreadsheetDocument, c, "Header")))
                                    {
                                        throw new Exception("Columnn Name " + GetValue(spreadsheetDocument, c, "Header") + " is specified more than once.");
                                    }
                                    else
                                    {
                                        dtd.Columns.Add(GetValue(spreadsheetDocument, c, "Header"));
                                    }
                                }
                                // Skips the data handling below so the header row never becomes a
                                // data row.
                                continue;
                            }
                            //Process data rows
                            dtd.Rows.Add();
                            // Clearing sProd makes the product-code lookup below run again for
                            // this row's first cell.
                            sProd = "";
                            int nCellCount = 0;
                            DataRow[] named_Tag_Drow = null;
                            foreach (Cell c in r.Descendants<Cell>())
                            {

                                // Empty cells are usually left out of a row's XML, so the column
                                // index of each present cell is compared with the next expected
                                // column. For example, with cells in A2 and C2, A writes column 0
                                // and leaves nCellCount at 1; C has index 2, so column 1 is filled
                                // with "" before column 2 is written.
                                int colIndex = (GetColumnIndexFromName(GetColumnName(c.CellReference))).Value;
                                if (nCellCount < colIndex)
                                {
                                    do
                                    {
                                        dtd.Rows[dtd.Rows.Count - 1][nCellCount] = "";
                                        nCellCount++;
                                    } while (nCellCount < colIndex);
                                }

                                // This switch has only a default branch, so every column goes
                                // through the same typed read below; only the trimmed, upper-cased
                                // name is computed.
                                switch (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper())
                                {
                                    default:
                                        // Runs only when the template code is the empty string and
                                        // on the first column of a row whose first cell is not
                                        // empty. That cell's text becomes the product code, and
                                        // the aliases for that product replace the current table.
                                        if (strTemplateCode == "" && sProd == "" && nCellCount == 0 && GetValue(spreadsheetDocument, c, "Text") != sProd)
                                        {
                                            sProd = GetValue(spreadsheetDocument, c, "Text");
                                            dtTagKeysTable = oDB.GetDocgenTagAliasMigration(sProd);
                                        }

                                        // Reset for every cell, so a column with no matching alias
                                        // falls through to the plain text read.
                                        CELL_VALUE = "";

                                        // Aliases are matched on ExcelColumnName against the
                                        // header text. Single quotes are doubled so the Select
                                        // filter stays valid; for example, a header Buyer's Ref
                                        // becomes the filter value 'Buyer''s Ref'.
                                        if ((dtTagKeysTable.Rows.Count > 0) && (dtTagKeysTable.Select("ExcelColumnName='" + dtd.Columns[nCellCount].ColumnName.ToString().Replace("'", "''") + "'").Length > 0))
                                        {
                                            named_Tag_Drow = dtTagKeysTable.Select("ExcelColumnName='" + dtd.Columns[nCellCount].ColumnName.ToString().Replace("'", "''") + "'");
                                            // The alias DataType, upper-cased, picks the read
                                            // format. named_Tag_Drow keeps this match so the
                                            // NUMBER and AMOUNT branches can read SourcingLink.
                                            CELL_VALUE = named_Tag_Drow[0]["DataType"].ToString().ToUpper();
                                        }
                                        switch (CELL_VALUE)
                                        {
                                            case "TEXT":
                                                // TEXT columns whose names end in _TIME are read as
                                                // times, and the listed price and percentage columns
                                                // are read with four decimals; every other TEXT
                                                // column is read as plain text.
                                                if (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper().EndsWith("_TIME"))
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Time");
                                                else if (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper() == "SPOT_PRICE")
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float4");
                                                else if (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper() == "COUPON(%)")
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float4");
                                                else if (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper() == "UPFRONT(%)")
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float4");
                                                else if (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper() == "KO(%))")
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float4");
                                                else if (dtd.Columns[nCellCount].ColumnName.Trim().ToUpper() == "KI(%))")
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float4");
                                                else
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Text");
                                                break;
                                            // Currency, common data, tenor and share columns are
                                            // all read as plain text.
                                            case "CURRENCY":
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Text");
                                                break;
                                            case "COMMON DATA":
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Text");
                                                break;
                                            case "TENOR":
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Text");
                                                break;
                                            case "SHARE":
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Text");
                                                break;
                                            case "NUMBER":
                                                // SourcingLink 2 reads the number with two decimals,
                                                // 4 with four, and any other value reads it as an
                                                // integer.
                                                if (named_Tag_Drow[0]["SourcingLink"] != null && named_Tag_Drow[0]["SourcingLink"].ToString() == "2")
                                                {
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float2");
                                                }
                                                else if (named_Tag_Drow[0]["SourcingLink"].ToString() == "4")
                                                {
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "float4");
                                                    break;
                                                }
                                                else
                                                {
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "int");
                                                }
                                                break;
                                            case "INTEGER":
                                                // INTEGER columns are always read in the int format,
                                                // whatever SourcingLink holds.
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "int");
                                                break;
                                            case "AMOUNT":
                                                // Every SourcingLink value leads to the same
                                                // Notional read, so AMOUNT cells come out the same
                                                // whichever branch runs.
                                                if ((named_Tag_Drow[0]["SourcingLink"] != DBNull.Value) && named_Tag_Drow[0]["SourcingLink"].ToString() == "2")
                                                {
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Notional");
                                                }
                                                else if (named_Tag_Drow[0]["SourcingLink"].ToString() == "4")
                                                {
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Notional");
                                                    break;
                                                }
                                                else
                                                {
                                                    dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Notional");
                                                }
                                                break;
                                            case "DATE":
                                                // DATE and DATETIME are kept apart so a date-only
                                                // column is not given a time part.
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Date");
                                                break;
                                            case "DATETIME":
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "DateTime");
                                                break;
                                            default:
                                                // Any DataType not listed above is read as plain
                                                // text.
                                                dtd.Rows[dtd.Rows.Count - 1][nCellCount] = GetValue(spreadsheetDocument, c, "Text");
                                                break;
                                        }
                                        break;
                                }
                                // Moves past the column just written, so the next cell's index is
                                // compared with the following column.
                                nCellCount++;
                            }
                        }
                    }
                }

                // DataTable.WriteXml needs a table name, and this name becomes the element name of
                // every row in the output.
                dtd.TableName = "ExcelImport";
                StringWriter swProdMasterInfo = new StringWriter();
                dtd.WriteXml(swProdMasterInfo, XmlWriteMode.WriteSchema);
                return swProdMasterInfo.ToString();
            }
            catch (Exception ex)
            {
                // Errors, including the duplicate-column exception above, are rethrown without the
                // PelroRioServiceException wrapper.
                throw ex;
            }
        }

        /// <summary>
        ///  Return Column Name 
        /// </summary>
        /// <param name="cellReference">Cell values</param>
        /// <returns>Column letters of the cell reference</returns>
        public string GetColumnName(string cellReference)
        {
            // Takes the first run of letters in a cell reference, for example AA7 gives AA and B12
            // gives B; a reference with no letters gives an empty string.
            Regex regex = new Regex("[A-Za-z]+");
            return regex.Match(cellReference).Value;
        }

        /// <summary>
        /// Get column Index from column Name
        /// </summary>
        /// <param name="columnName">Column Name</param>
        /// <returns>Zero based column index</returns>
        public int? GetColumnIndexFromName(string columnName)
        {
            int? IncAlphaToNum = null;
            // convert any number sequence into empty string
            var characters = Regex.Split(columnName, @"([A-Z]+)");
            // Dropping the empty strings leaves the letter run as the first element.
            characters = characters.Where(s => !string.IsNullOrEmpty(s)).ToArray();
            if (characters.Count() <= 2)
            {
                // Only the first element is converted, one character at a time.
                List<char> charList = characters.ElementAt(0).ToCharArray().ToList();
                int ctr = 0;
                foreach (char loopvar in charList)
                {
                    // Each character's position in Letters gives its value; a character not found
                    // there adds nothing.
                    int? cur = Letters.IndexOf(charList.ElementAt(ctr));
                    if (cur != -1)
                    {
                        // For a two-letter name the first letter counts as (position + 1) * 26 and
                        // the second adds its own position. For example, positions 0 and 1 give 26
                        // + 1 = 27, and one letter at position 2 gives 2, the column index used
                        // for the padding in GenerateFilesFromByte.
                        if ((ctr == 0) && (charList.Count() == 2))
                        {
                            if (IncAlphaToNum != null)
                            {
                                IncAlphaToNum = IncAlphaToNum + ((cur + 1) * 26);
                            }
                            else
                            {
                                IncAlphaToNum = ((cur + 1) * 26);
                            }
                        }
                        else
                        {
                            if (IncAlphaToNum != null)
                            {
                                IncAlphaToNum = IncAlphaToNum + cur;
                            }
                            else
                                IncAlphaToNum = cur;
                        }
                    }
                    ctr++;
                }
            }
            // Stays null when no character was found in Letters; in that case the caller's .Value
            // throws InvalidOperationException.
            return IncAlphaToNum;

        }

    }



}

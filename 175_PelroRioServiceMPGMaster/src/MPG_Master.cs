/*
 * Serves blotter grids, their metadata, saved filters, export scripts, email-notification entries,
 * a JSON report API and SFTP report upload, mostly by handing each call to the database helper
 * held in oDB. Most public methods share one pattern: they write a begin debug marker, call the
 * matching oDB method, turn any returned sequence into an array, and on failure log the inner
 * exception and rethrow it wrapped in the service exception type, with an end marker in finally.
 * The grid calls share a result format of XML with an inline schema, a '~' and a total row count,
 * which fillGrid_AllTemplate_UsingSP_Gen_v2 and getReportsData split and convert to JSON.
 * getReportsData also applies a request limit kept in two static fields, validates the request,
 * resolves the blotter code and the user's access through oDB, and builds a WHERE clause with
 * BuildWhereCondition. UploadMPGReportToSFTP depends on UploadFileToSFTP and DecryptSecret to open
 * a WinSCP session and push one file.
 */
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using System.Text;
using WinSCP;
using System.IO;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using PelroRio.Service.MPG_Master.Common;

namespace PelroRio.Service.MPG_Master
{
    public class MPG_Master : IMPG_Master
    {
        /// <summary>
        /// One database helper per service instance, created in the constructor; every data method
        /// below goes through it, so it has to be non-null when any of them is called.
        /// </summary>
        private DB_MPG_Master oDB;
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Static, so every instance in the process shares it: the number of getReportsData calls
        /// counted in the current throttling window.
        /// </summary>
        private static int APICounter;
        /// <summary>
        /// Static start time of the current throttling window. It begins as DateTime.MinValue, so
        /// the first getReportsData call in a process always opens a new window and sets the
        /// counter to 1.
        /// </summary>
        private static DateTime timer;
        public MPG_Master()
        {
            // The logger is set up first because the database helper on the next line is built
            // with it and logs through it.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_MPG_Master(oLogger);
        }
        /// <summary>
        /// Returns the blotter codes found for a level spec and user. Like the other wrappers, it
        /// writes the begin marker inside try, so the end marker in finally is written whether the
        /// call returns or throws.
        /// </summary>
        public DC_get_blottercode[] Get_blottercode(string BCMLevelSpec, string User_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ToList followed by ToArray copies whatever sequence the helper returns into a
                // new array, the shape the service contract exposes.
                return oDB.DB_get_blottercode(BCMLevelSpec, User_ID).ToList<DC_get_blottercode>().ToArray();
            }
            catch (Exception Ex)
            {
                // Only the inner exception is logged here; an exception without one produces no
                // log line in this method but is still wrapped and rethrown.
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_blottercode' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Hands back the helper's raw string unchanged, so the caller gets the '~'-joined XML and
        /// row-count text that the v2 method and getReportsData parse; tbl, sw and xmlAsString1
        /// take no part in the result.
        /// </summary>
        public string fillGrid_AllTemplate_UsingSP_Gen(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag)
        {
            string xmlAsString1 = "";
            DataTable tbl = new DataTable();
            StringWriter sw = new StringWriter();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return oDB.DB_fillGrid_AllTemplate_UsingSP_Gen(entityId, UserId, BlotterCode, from, to, DealFacing, WhereClause, RowsPerPage, PageNo, ExcelFlag);

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'fillGrid_AllTemplate_UsingSP_Gen' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the column metadata rows for one blotter code as typed contracts instead of XML.
        /// </summary>
        public DC_Fill_Grid_Meta_Data[] Fill_Grid_Meta_Data(string Blottercode)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Fill_Grid_Meta_Data(Blottercode).ToList<DC_Fill_Grid_Meta_Data>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Fill_Grid_Meta_Data' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Looks up the zoom button rows for a blotter and user; ZoomViewDetails then takes one of
        /// those button IDs to fetch its view rows.
        /// </summary>
        public DC_ZoomButtonDetails[] ZoomButtonDetails(string Blottercode, string UserId)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ZoomButtonDetails(Blottercode, UserId).ToList<DC_ZoomButtonDetails>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ZoomButtonDetails' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes a button ID from ZoomButtonDetails and returns the view detail rows for it under
        /// the given blotter.
        /// </summary>
        public DC_ZoomViewDetails[] ZoomViewDetails(string Blottercode, string zoomBtnID)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ZoomViewDetails(Blottercode, zoomBtnID).ToList<DC_ZoomViewDetails>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ZoomViewDetails' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the query string the helper builds from the function parameter, BCM ID and
        /// session variable ID, unchanged.
        /// </summary>
        public string Get_MPGPAG_QueryString(string FunctionParam, string BCMID, string SessionVarID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_MPGPAG_QueryString(FunctionParam, BCMID, SessionVarID);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_MPGPAG_QueryString' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// columnIdList is passed through as one string; any splitting of the list happens inside
        /// the helper.
        /// </summary>
        public DC_CombineColumns[] Get_CombineColumns_For_ColumnID(string columnIdList)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_CombineColumns_For_ColumnID(columnIdList).ToList<DC_CombineColumns>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_CombineColumns_For_ColumnID' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the sort key definitions for a blotter as an array.
        /// </summary>
        public DC_SortKeys[] Get_SortKeys(string BlotterCode)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_SortKeys(BlotterCode).ToList<DC_SortKeys>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_SortKeys' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the level spec stored for a blotter code, which Get_blottercode and Get_BCM_ID
        /// take as their first argument.
        /// </summary>
        public string Get_BCMLevelSpec(string BlotterCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_BCMLevelSpec(BlotterCode);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_BCMLevelSpec' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the name of the column the blotter's from/to date filter applies to.
        /// </summary>
        public string Get_DateFilterOn_ColumnName(string BlotterCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_DateFilterOn_ColumnName(BlotterCode);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_DateFilterOn_ColumnName' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Resolves a BCM code to its ID for the given level spec and user.
        /// </summary>
        public string Get_BCM_ID(string BCMLevelSpec, string User_ID, string BCM_Code)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_BCM_ID(BCMLevelSpec, User_ID, BCM_Code);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_BCM_ID' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the graph configuration rows for a blotter.
        /// </summary>
        public DC_MPGGraphDetails_BWCM[] Get_GraphDetails(string BlotterCode)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_GraphDetails(BlotterCode).ToList<DC_MPGGraphDetails_BWCM>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_GraphDetails' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the toggle key, the name of the procedure to run and the row index straight
        /// through; the boolean result comes from the helper.
        /// </summary>
        public bool UpdateToggleRow(string ToggleKey, string ToggleSP, string RowIndex)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_UpdateToggleRow(ToggleKey, ToggleSP, RowIndex);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_GraphDetails' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Builds the grid JSON itself without begin or end markers. Example: a helper result of
        /// "&lt;NewDataSet&gt;...&lt;/NewDataSet&gt;~42" yields {"MPGData": [rows], "MPGRowCnt":
        /// [{"TotalRowCnt": " 42"}]}, where the row count keeps the leading space added in the
        /// literal below. An empty helper result returns an empty string.
        /// </summary>
        public string fillGrid_AllTemplate_UsingSP_Gen_v2(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag)
        {
            string xmlAsString1 = "";
            string JSONString = string.Empty;
            try
            {
                xmlAsString1 = oDB.DB_fillGrid_AllTemplate_UsingSP_Gen(entityId, UserId, BlotterCode, from, to, DealFacing, WhereClause, RowsPerPage, PageNo, ExcelFlag);
                if (!xmlAsString1.Equals(""))
                {
                    // Part 0 is the XML with its inline schema and part 1 is the total row count;
                    // a result with no '~' has no part 1, and the index below then throws and is
                    // wrapped like any other error.
                    string[] XSDString = xmlAsString1.Split('~');
                    StringReader theReader = new StringReader(XSDString[0]);
                    // Create the DataSet 
                    DataTable userDetailTable = null;
                    DataSet theDataSet = new DataSet();

                    // ReadXml uses the inline schema to build typed tables; only the first table
                    // is turned into rows, and if the XML yields no table the method returns an
                    // empty string.
                    theDataSet.ReadXml(theReader);
                    if (theDataSet.Tables.Count > 0)
                    {
                        userDetailTable = new DataTable();
                        userDetailTable = theDataSet.Tables[0];
                    }
                    if (userDetailTable == null)
                    {
                        JSONString = string.Empty;
                    }
                    else
                    {
                        // Each row becomes a dictionary from column name to string. A DataRow
                        // gives DBNull rather than null for missing values, and DBNull.ToString()
                        // is empty, so database nulls come out as "".
                        string MPGData = JsonConvert.SerializeObject(userDetailTable.Rows.OfType<DataRow>()
                                     .Select(row => userDetailTable.Columns.OfType<DataColumn>()
                                     .ToDictionary(col => col.ColumnName, c => row[c] != null ? row[c].ToString() : "")));

                        // The count is placed after a space inside the quotes, so TotalRowCnt is
                        // always a string such as " 42", never a number.
                        string MPGData2 = "\"MPGRowCnt\": [{\"TotalRowCnt\": \" " + XSDString[1] + "\"}]";
                        JSONString = "{ \"MPGData\": " + MPGData + "," + MPGData2 + "}";
                    }
                }
                return JSONString;
            }
            catch (Exception Ex)
            {
                // Errors here are wrapped but not logged, unlike the other methods.
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the product search engine metadata for a blotter code and header.
        /// </summary>
        public DC_GetProductSearchEngineMetaData[] Get_ProductSearchEngine_Meta_Data(string strBlotterCode, string blotterHeader)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_ProductSearchEngine_Meta_Data(strBlotterCode, blotterHeader).ToList<DC_GetProductSearchEngineMetaData>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_ProductSearchEngine_Meta_Data' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Writes the whole metadata array in one helper call and returns the helper's success
        /// flag.
        /// </summary>
        public bool Update_ProductSearchEngine_Meta_Data(DC_GetProductSearchEngineMetaData[] obj)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Update_ProductSearchEngine_Meta_Data(obj);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Update_ProductSearchEngine_Meta_Data' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Public service method that saves the combine-column rows attached to one column ID
        /// through the helper method of the same name.
        /// </summary>
        public bool DB_Insert_Update_MPG_Combine_ColumnDetails(string ColumnID, DC_InsertCombineColumn[] CombineColumn)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Insert_Update_MPG_Combine_ColumnDetails(ColumnID, CombineColumn);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'DB_Insert_Update_MPG_Combine_ColumnDetails' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns every stored combine-column row; no filter is passed.
        /// </summary>
        public DC_InsertCombineColumn[] Get_CombineColumn()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_CombineColumn().ToList<DC_InsertCombineColumn>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_CombineColumn' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Applies the active flag carried by each element of the array in one helper call.
        /// </summary>
        public bool ActivateDeactivateMPGMetadataRecords(DC_MPGMetadataActiveYN[] activate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ActivateDeactivateMPGMetadataRecords(activate);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ActivateDeactivateMPGMetadataRecords' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same shape as ActivateDeactivateMPGMetadataRecords, but for the repeatable flag of each
        /// record.
        /// </summary>
        public bool ActivateDeactivate_RepeatableYN_MPGMetadataRecords(DC_MPGMetadataRepeatableYN[] activate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ActivateDeactivate_RepeatableYN_MPGMetadataRecords(activate);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ActivateDeactivate_RepeatableYN_MPGMetadataRecords' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Saves the filter metadata array and returns the helper's success flag.
        /// </summary>
        public bool Update_FilterMetadata(DC_FilterMetadata[] obj)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Update_FilterMetadata(obj);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_FilterMetadata' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes a function name to the helper and returns the dropdown data it produces as one
        /// string.
        /// </summary>
        public string ExecuteFunction_Get_DropDownData(string FunctionName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ExecuteFunction_Get_DropDownData(FunctionName);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ExecuteFunction_Get_DropDownData' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Returns filter metadata for one column of a blotter.
        /// </summary>
        public DC_FilterMetadata[] Get_FilterMetadata(string BlotterCode, string BlotterColumn)
        {
            DataTable tbl = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_FilterMetadata(BlotterCode, BlotterColumn).ToList<DC_FilterMetadata>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_FilterMetadata' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Has no begin or end markers, and on failure rethrows the exception itself instead of
        /// wrapping it in the service exception type.
        /// </summary>
        public bool SetMPGCustomSettings(DCMPG_Custom_Settings arr)
        {
            try
            { return oDB.DB_SetMPGCustomSettings(arr); }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Failures reach the caller as a FaultException carrying only the message of the innermost
        /// exception, not the service exception type the other methods use.
        /// </summary>
        public DCMPG_Custom_Settings[] GetMPGCustomSettings(string Login_Id)
        {

            try
            {
                return oDB.DB_GetMPGCustomSettings(Login_Id).ToList<DCMPG_Custom_Settings>().ToArray();
            }
            catch (Exception Ex)
            {
                FaultException FE = new FaultException(Ex.GetBaseException().Message);
                throw FE;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns one dictionary under key 0 that maps relative file paths to script text: the
        /// procedure script, the view script, the data script for the code, plus a "DB_Response"
        /// entry set to "Db_Successful". GetDetailScript is asked with "P" for the procedure and
        /// "V" for the view.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> MPGExportScripts(string BPLMCode, string spName, string viewName)
        {
            string spscript = "";
            string viewscript = "";
            string others;
            Dictionary<int, Dictionary<string, string>> RetValue = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<string, string> multipleScript = new Dictionary<string, string>();
            try
            {
                others = oDB.GetMPGDataScript(BPLMCode);
                spscript = oDB.GetDetailScript(spName, "P");
                viewscript = oDB.GetDetailScript(viewName, "V");
                if (spscript != null)
                {
                    // The pattern matches a carriage return not followed by a line feed, so for
                    // example "END\r" becomes "END\r\n" while an existing "\r\n" is left as it is.
                    spscript = Regex.Replace(spscript, @"\r(?!\n)", "\r\n"); //This line is used to add new line at the end of Proc body. Short cut to resolve issues with C# SQL Conenction
                }
                if (viewscript != null)
                {
                    viewscript = Regex.Replace(viewscript, @"\r(?!\n)", "\r\n"); //This line is used to add new line at the end of View body. Short cut to resolve issues with C# SQL Conenction
                }
                // A null script is still added under its path, so the key set is the same whether
                // or not a script was found; only the values can be null.
                multipleScript.Add("\\Stored Procedure\\" + spName + ".sql", spscript);
                multipleScript.Add("\\View\\" + viewName + ".sql", viewscript);
                multipleScript.Add("\\Data script\\" + BPLMCode + ".sql", others);
                multipleScript.Add("DB_Response", "Db_Successful");
                RetValue.Add(0, multipleScript);
                return RetValue;
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'MPGExportScripts' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Takes the same arguments as the grid method but returns typed partner rows instead of
        /// the '~'-joined XML string.
        /// </summary>
        public DC_Partner_MPG[] Get_PartnerMPG_Data(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag)
        {
            DataTable tbl = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_PartnerMPG_Data(entityId, UserId, BlotterCode, from, to, DealFacing, WhereClause, RowsPerPage, PageNo, ExcelFlag).ToList<DC_Partner_MPG>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_PartnerMPG_Data' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// UserID defaults to an empty string when left out and is passed on as given.
        /// </summary>
        public DC_ExeParam[] LinkClickAction(string functionName, string linkText, string blotterCode, string entityid, string UserID = "")
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_LinkClickAction(functionName, linkText, blotterCode, entityid,UserID).ToList<DC_ExeParam>().ToArray();

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_PartnerMPG_Data' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the helper's answer to whether the named function exists.
        /// </summary>
        public bool Check_Function_Exists(string strFunction)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Check_Function_Exists(strFunction);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_Function_Exists' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the export channel configured for the template, entity, product and event
        /// combination.
        /// </summary>
        public string ReadINTMAPExportChannel(string template_code, int entity_id, string product_code, string event_code)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ReadINTMAPExportChannel(template_code, entity_id, product_code, event_code);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ReadINTMAPExportChannel' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes the same four keys as ReadINTMAPExportChannel but returns the template content.
        /// </summary>
        public String ReadINTMAPTemplateContent(string template_code, int entity_id, string product_code, string event_code)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ReadINTMAPTemplateContent(template_code, entity_id, product_code, event_code);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ReadINTMAPExportChannel' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns true only when UploadFileToSFTP reports exactly one transferred file and no
        /// collected error text; any other outcome is logged and returns false, while exceptions
        /// are wrapped and rethrown.
        /// </summary>
        public bool UploadMPGReportToSFTP(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile)
        {
            try
            {
                string _ErrorMessage = string.Empty;
                if (this.oLogger != null)
                    oLogger.LogDebugMessage(" start of uploading file on SFTP server ");

                List<string> _UploadedFile = UploadFileToSFTP(FTPServerName, PortNum, FTPUserName, FTPUserPasswordCipher, HostKey,
                                                                                                    PrivateKeyFilePath, FQPathOfRemoteFile, FQPathOfLocalFile, out _ErrorMessage);


                // Three conditions lead to false: a null list, a count other than one, or a
                // non-empty error message collected from the transfer events.
                if (_UploadedFile == null || _UploadedFile.Count != 1 || !string.IsNullOrEmpty(_ErrorMessage))
                {
                    if (this.oLogger != null && _UploadedFile == null)
                        oLogger.LogErrorMessage("Uploaded file list is null");

                    if (this.oLogger != null && _UploadedFile != null && _UploadedFile.Count != 1)
                        oLogger.LogErrorMessage("Uploaded file list contains more than one file. Count = " + _UploadedFile.Count);

                    if (this.oLogger != null)
                        oLogger.LogErrorMessage("Failed to upload the file from SFTP site. " + _ErrorMessage);

                    return false;
                }

                if (this.oLogger != null)
                    oLogger.LogDebugMessage(" uploading file on SFTP server is completed successfully. ");
                return true;

            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'UploadMPGReportToSFTP' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        /// <summary>
        /// Opens a WinSCP SFTP session with a decrypted password, uploads one local path to one
        /// remote path in binary mode, and returns the destination paths of the transfers with any
        /// per-transfer error texts joined into ErrorMessage.
        /// </summary>
        private List<string> UploadFileToSFTP(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile, out string ErrorMessage)
        {
            try
            {
                ErrorMessage = string.Empty;
                if (this.oLogger != null)
                    oLogger.LogDebugMessage("Start Uploading file to SFTP server");
                SessionOptions _SessionOptions;
                List<string> TransferredFiles = new List<string>();

                if (this.oLogger != null)
                    oLogger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));

                if (this.oLogger != null)
                    oLogger.LogDebugMessage("Begin create SessionOptions object");
                _SessionOptions = new SessionOptions();
                _SessionOptions.Protocol = Protocol.Sftp;
                _SessionOptions.HostName = FTPServerName;
                _SessionOptions.UserName = FTPUserName;
                // The stored password arrives as cipher text and is decrypted with the user name
                // as the other half of the key pair before it is set on the session.
                _SessionOptions.Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher);
                _SessionOptions.PortNumber = PortNum;
                _SessionOptions.SshHostKeyFingerprint = HostKey;

                //// if private key file is not physical file (not available in hard drive) then its fingerprint is passed on parameter OR fingerpint is passed on paremetr if physical file is not available at the path specified
                _SessionOptions.SshPrivateKeyPath = File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : "";

                if (this.oLogger != null)
                    oLogger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", _SessionOptions.Protocol.ToString(), _SessionOptions.HostName, _SessionOptions.UserName, _SessionOptions.PortNumber, _SessionOptions.SshHostKeyFingerprint, _SessionOptions.SshPrivateKeyPath));

                if (this.oLogger != null)
                    oLogger.LogDebugMessage("Begin create Sesssion object");
                // The using block disposes the session, closing the connection, even when the
                // upload throws.
                using (Session sesion = new Session())
                {
                    sesion.Open(_SessionOptions);
                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("Sesssion opened");

                    TransferOptions transferOption = new TransferOptions();
                    // Binary mode sends the bytes as they are, with no line-ending conversion.
                    transferOption.TransferMode = WinSCP.TransferMode.Binary;
                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("TransferOptions.TransferMode = " + transferOption.TransferMode.ToString());
                    // A leading slash is added when it is missing, so "reports/a.csv" becomes
                    // "/reports/a.csv".
                    if (!FQPathOfRemoteFile.StartsWith("/"))
                    {
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;
                    }

                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);
                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);


                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("Begin upload");

                    // The third argument false keeps the local file after the upload instead of
                    // removing it.
                    TransferOperationResult objTransferOperationResult = sesion.PutFiles(FQPathOfLocalFile, FQPathOfRemoteFile, false, transferOption);

                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("End upload");

                    ////////Check whether files got uploaded successfully or not
                    objTransferOperationResult.Check();

                    if (this.oLogger != null)
                        oLogger.LogDebugMessage("Transfer result checked");

                    StringBuilder s = new StringBuilder();
                    // Every transfer adds its destination to the list, even when it carries an
                    // error; the error text goes into the builder, and the caller treats non-empty
                    // text as failure.
                    foreach (TransferEventArgs TransferEventArgs in objTransferOperationResult.Transfers)
                    {
                        if (TransferEventArgs.Error != null)
                        {
                            s.Append(TransferEventArgs.Error.ToString());
                        }

                        //// TransferEventArgs.Destination gives Physical path on SFTP
                        TransferredFiles.Add(TransferEventArgs.Destination);
                        if (this.oLogger != null)
                            oLogger.LogDebugMessage(string.Format("[{0}] successfully uploaded to [{1}]", TransferEventArgs.FileName, TransferEventArgs.Destination));

                    }

                    // Set only when the session block finishes; if an earlier step throws, the
                    // exception leaves the method before this line.
                    ErrorMessage = s.ToString();
                }

                // On success the list has one entry per transferred file, which the caller expects
                // to be exactly one.
                return TransferredFiles;


            }
            catch (Exception Ex)
            {
                // The nested ifs log only when both an inner exception and a logger exist, but the
                // exception is wrapped and rethrown either way.
                if (Ex.InnerException != null)
                    if (this.oLogger != null)
                        oLogger.LogErrorMessage("Error in function 'UploadFileToSFTP' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                if (this.oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();

            }
        }
        /// <summary>
        /// Builds a key-value crypto parameter object from the user ID and cipher text in the Other
        /// context, then has the processor return the decrypted value for that same context;
        /// exceptions pass up unchanged.
        /// </summary>
        private string DecryptSecret(string userID, string secret)
        {
            try
            {
                PelroRio.SVCLib.Core.Cryptography.PELRORIO_CRYPARAMS_BASE atparam = PelroRio.SVCLib.Core.Cryptography.PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(userID, secret, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR atp = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(atparam);
                return atp.Get_Decrypted_Val(PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
            }
            catch (Exception)
            {
                throw;
            }


        }
        /// <summary>
        /// Writes the begin marker before try, so it is logged even if the helper call fails;
        /// returns the saved filter rows for a login, filter name and blotter.
        /// </summary>
        public GetSavedFilters[] Get_Saved_Filters(string I_strLoginID, string I_strFileName, string I_BlotterCode)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {
                return oDB.DB_Get_Saved_Filters(I_strLoginID, I_strFileName, I_BlotterCode).ToList<GetSavedFilters>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_Saved_Filters' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Returns the helper's boolean for whether a filter with this name already exists under
        /// the blotter.
        /// </summary>
        public bool Check_Duplicate_Filters(string I_strFileName, string I_BlotterCode)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {
                return oDB.DB_Check_Duplicate_Filters(I_strFileName, I_BlotterCode);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_Duplicate_Filters' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Saves a named filter with its date range, facing, WHERE clause, page size and JSON
        /// string; errors are wrapped but not logged, and no end marker is written.
        /// </summary>
        public bool Save_Where_Clause(string I_EntityID, string I_LoginID, string I_BlotterCode, string I_From,
                                          string I_To, string I_DealFacing, string I_WhereClause, string I_RowsPerPage,
                                          string I_strFilterName, string I_JsonStr)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {
                return oDB.DB_Save_Where_Clause(I_EntityID, I_LoginID, I_BlotterCode, I_From, I_To, I_DealFacing,
                                              I_WhereClause, I_RowsPerPage, I_strFilterName, I_JsonStr);

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns the stored values of one saved filter for the login and blotter.
        /// </summary>
        public GetFiltersValue[] Get_Filters_Value(string I_strLoginID, string I_strFileName, string I_BlotterCode)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {
                return oDB.DB_Get_Filters_Value(I_strLoginID, I_strFileName, I_BlotterCode).ToList<GetFiltersValue>().ToArray();
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Get_Filters_Value' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Deletes a saved filter by name for one login and returns the helper's result.
        /// </summary>
        public bool Delete_Saved_Filters(string I_strFileName, string I_strLoginID)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {
                return oDB.DB_Delete_Saved_Filters(I_strFileName, I_strLoginID);
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Delete_Saved_Filters' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }


        /// <summary>
        /// Forwards every notification field unchanged to one helper insert and returns its boolean
        /// result.
        /// </summary>
        public bool SetMPGEmailNotification(string ENS_Action_Name, long ENS_Deal_Ref, string ENS_DealType, string ENS_Action_Done_by, string ENS_Action_Done_At, string ENS_Email_Status, string ENS_Active_YN, int tokenid, string ens_subject, string ens_email_body, string attachmentfullpath, string htmlRptAsEmailbodyPath, string ENS_Body_Flag)
        {
            bool Retval = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Retval = oDB.DB_InsertMPGReportEntryinEmailNotificationTable(ENS_Action_Name, ENS_Deal_Ref, ENS_DealType, ENS_Action_Done_by, ENS_Action_Done_At, ENS_Email_Status, ENS_Active_YN, tokenid, ens_subject, ens_email_body, attachmentfullpath, htmlRptAsEmailbodyPath, ENS_Body_Flag);
                return Retval;
            }
            catch (Exception Ex)
            {
                if (Ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'SetMPGEmailNotification' " + Ex.InnerException.ToString());

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Entry point of the report API, which takes and returns JSON text. Order matters:
        /// throttling is counted first, then the request body is parsed, the app ID is checked,
        /// required fields are validated, the blotter code and user mapping are resolved, the WHERE
        /// clause is built, the grid is fetched and the XML result becomes JSON. Bad-request
        /// failures carry their JSON body as the message.
        /// </summary>
        public string getReportsData(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseJSONRes = string.Empty;
            string entityId = string.Empty;
            string userId = string.Empty;
            string UserEmailId = string.Empty;
            string BlotterCode = string.Empty;
            string from = string.Empty;
            string to = string.Empty;
            string ColumnName = string.Empty;
            string DealFacing = string.Empty;
            string Value = string.Empty;
            // Starts with "WHERE " so the conditions returned by BuildWhereCondition can be
            // appended directly.
            string WhereClause = "WHERE ";
            string RowsPerPage = string.Empty;
            string PageNo = string.Empty;
            string ExcelFlag = string.Empty;
            List<string> missingFields = null;
            int index = -1;
            int APIThrottlingCounter;
            int APIThrottlingTimeInMins;
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                missingFields = new List<string>();
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("MPG API Request Received: " + responseJSON);
                // Both limits are read on every call; a config value that is not a number makes
                // int.Parse throw, and the call ends as a wrapped service exception.
                APIThrottlingTimeInMins = int.Parse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SOLAR_MPGAPI_ThrottlingTimeInMinutes", 0, ""));
                APIThrottlingCounter = int.Parse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SOLAR_MPGAPI_ThrottlingCounter", 0, ""));
                // A fixed window, not a sliding one: timer moves only when a window has passed.
                // Example with a 5-minute window and a limit of 3: calls at minutes 0, 1 and 2 get
                // counts 1, 2 and 3 and pass, a call at minute 3 gets 4 and is rejected, and the
                // first call after minute 5 resets the count to 1.
                if (DateTime.Now > timer.AddMinutes(APIThrottlingTimeInMins))
                {
                    APICounter = 1;
                    timer = DateTime.Now;
                }
                else
                    APICounter++;

                // Counting happens before parsing and validation, so rejected and malformed
                // requests also use up the allowance.
                if(APICounter > APIThrottlingCounter)
                {
                    oLogger.LogInformationMessage("");
                    responseJSONRes = "{\"Status\": \"FAILED\", \"Message\": \"Too many requests, please try again after some time. \"}";
                    throw new MPGAPIBadRequestException(responseJSONRes);
                }                   
                // The body has to be a JSON object; a top-level array or scalar fails this cast
                // and ends as a wrapped service exception, not a bad request.
                var dictionary = (Dictionary<string, object>)serializer.Deserialize<object>(responseJSON);

                // Plain string equality, so the app ID has to be exactly "MPGAPI", case included.
                if (!string.Equals(App_UID, "MPGAPI"))
                {
                    oLogger.LogInformationMessage("MPG API Authentication Credentials Not Matched : required MPGAPI received:" + App_UID);
                    responseJSONRes = "{\"Status\": \"FAILED\", \"Message\": \"The authentication credentials for the MPG API do not match. The provided credentials belong to a different entity or user.\"}";
                    throw new MPGAPIBadRequestException(responseJSONRes);
                }

                // Check the existence of required fields
                if (!dictionary.ContainsKey("entityId") || string.IsNullOrEmpty(dictionary["entityId"].ToString()))
                    missingFields.Add("entityId");
                // Each check calls ToString on the value, so a key that is present with a JSON
                // null throws here and ends as a wrapped service exception rather than a
                // missing-field message.
                if (!dictionary.ContainsKey("blotterCode") || string.IsNullOrEmpty(dictionary["blotterCode"].ToString()))
                    missingFields.Add("blotterCode");
                if (!dictionary.ContainsKey("from") || string.IsNullOrEmpty(dictionary["from"].ToString()))
                    missingFields.Add("from");
                if (!dictionary.ContainsKey("to") || string.IsNullOrEmpty(dictionary["to"].ToString()))
                    missingFields.Add("to");
                if (!dictionary.ContainsKey("userId") || string.IsNullOrEmpty(dictionary["userId"].ToString()))
                    missingFields.Add("userId");

                // If any required fields are missing, throw BadRequestException
                if (missingFields.Count > 0)
                {
                    // All missing names are reported together, for example "entityId, from", in
                    // one bad-request message.
                    string missingFieldsMessage = string.Join(", ", missingFields);
                    oLogger.LogInformationMessage("Error: The following required fields are missing or have null values: " + missingFieldsMessage);
                    responseJSONRes = "{\"Status\": \"FAILED\", \"Message\": \"Error: The following required fields are missing or have null values: " + missingFieldsMessage + ".\"}";
                    throw new MPGAPIBadRequestException(responseJSONRes);
                }

                // Check the fields present in req json
                if (dictionary.ContainsKey("blotterCode") && !string.IsNullOrEmpty(dictionary["blotterCode"].ToString()))
                {
                    BlotterCode = dictionary["blotterCode"].ToString();
                    // The code from the request is swapped for the ID the helper maps it to; from
                    // here on BlotterCode holds that ID, and an empty result means the code is
                    // unknown.
                    BlotterCode = oDB.DB_GetIdFromMPGCode(BlotterCode);
                    oLogger.LogInformationMessage("MPG API BCM_ID : " + BlotterCode);
                    if (BlotterCode == "")
                    {
                        responseJSONRes = "{\"Status\": \"FAILED\", \"Message\": \"The blotter code in the API request is incorrect. Please verify and provide the accurate blotter code.\"}";
                        throw new MPGAPIBadRequestException(responseJSONRes);
                    }
                }
                if (dictionary.ContainsKey("userId") && !string.IsNullOrEmpty(dictionary["userId"].ToString()))
                {
                    userId = dictionary["userId"].ToString();
                    // The user check runs against the mapped blotter ID, so it relies on the
                    // lookup above having run first.
                    string mappedUserId = oDB.DB_GetMappedUserIdForMPGCode(userId, BlotterCode);
                    oLogger.LogInformationMessage("Mapped user id for the blotter code '" + BlotterCode + "' is '" + mappedUserId + "'");
                    if (string.IsNullOrEmpty(mappedUserId))
                    {
                        responseJSONRes = "{\"Status\": \"FAILED\", \"Message\": \"User does not have access to the Blotter. Please contact your administrator.\"}";
                        throw new MPGAPIBadRequestException(responseJSONRes);
                    }
                }

                // Values are read again through GetValueFromDictionary, so optional fields that
                // are absent, null or empty become "" instead of throwing.
                entityId = GetValueFromDictionary(dictionary, "entityId");
                userId = GetValueFromDictionary(dictionary, "userId");
                from = GetValueFromDictionary(dictionary, "from");
                to = GetValueFromDictionary(dictionary, "to");
                DealFacing = GetValueFromDictionary(dictionary, "dealFacing");
                RowsPerPage = GetValueFromDictionary(dictionary, "rowsPerPage");
                PageNo = GetValueFromDictionary(dictionary, "pageNo");
                ExcelFlag = GetValueFromDictionary(dictionary, "excelFlag");

                // Filter is expected to be an array of objects whose values are condition texts;
                // the keys are only printed. A missing Filter key or a non-array value leaves an
                // empty WHERE clause.
                if (dictionary.ContainsKey("Filter"))
                {
                    var filterArray = dictionary["Filter"] as System.Collections.IList;
                    if (filterArray != null)
                    {
                        foreach (var item in filterArray)
                        {
                            var filterDictionary = item as Dictionary<string, object>;
                            if (filterDictionary != null)
                            {
                                foreach (var key in filterDictionary.Keys)
                                {
                                    object columnDetails;
                                    if (filterDictionary.TryGetValue(key, out columnDetails))
                                    {
                                        // A null value is passed on as null; BuildWhereCondition
                                        // then fails inside its own try and adds nothing.
                                        var value = columnDetails != null ? columnDetails.ToString() : null;

                                        // Print or use the value as needed
                                        Console.WriteLine($"{key} Value: {value}");                                      
                                        // Each condition ends with " AND ", so for two filters the
                                        // clause reads "WHERE [A] = 'X' AND [B] = 'Y' AND " until
                                        // the trim below.
                                        WhereClause += BuildWhereCondition(value);

                                    }
                                }
                            }
                        }
                    }
                    else
                        WhereClause = "";
                }
                else
                    WhereClause = "";

                // Cuts at the last "AND", which is the trailing separator, so the example above
                // becomes "WHERE [A] = 'X' AND [B] = 'Y'". If Filter was an array but no condition
                // was built, the clause stays "WHERE " and is passed on as it is.
                index = WhereClause.LastIndexOf("AND");
                if (index != -1)
                    WhereClause = WhereClause.Substring(0, index).Trim();

                oLogger.LogInformationMessage("Before calling DB_fillGrid_AllTemplate_UsingSP_Gen");
                oLogger.LogInformationMessage("MPG API Params are: entityId: " + entityId + " UserId; " + userId + " blotterCode:" + BlotterCode + " from:" + from + " to:" + to + " DealFacing:" + DealFacing + "  WhereClause:" + WhereClause + " RowsPerPage:" + RowsPerPage + " PageNo:" + PageNo + " ExcelFlag:" + ExcelFlag + " ");
                // The helper returns the same '~'-joined format as the grid methods, for example
                // "<NewDataSet>...</NewDataSet>~25".
                responseJSONRes = oDB.DB_fillGrid_AllTemplate_UsingSP_Gen(entityId, userId, BlotterCode, from, to, DealFacing, WhereClause, RowsPerPage, PageNo, ExcelFlag);
                oLogger.LogInformationMessage("After calling DB_fillGrid_AllTemplate_UsingSP_Gen");

                // Takes the text after the last '~', so the example gives "25". With no '~',
                // LastIndexOf returns -1, Substring throws, and the call ends as a wrapped service
                // exception.
                string s1Json = responseJSONRes.Substring(responseJSONRes.LastIndexOf("~")).Replace("~", "");

                // The length expression reduces to the index of the last '~', so this keeps only
                // the XML before it.
                responseJSONRes = responseJSONRes.Substring(0, responseJSONRes.Length - (responseJSONRes.Length - responseJSONRes.LastIndexOf("~")));
                StringReader theReader = new StringReader(responseJSONRes);

                DataSet respon = new DataSet();
                // The inline schema types the columns; Tables[0] below throws if the XML yields no
                // table.
                respon.ReadXml(theReader);

                // Json.NET writes the DataTable as an array of row objects, and database nulls
                // come out as JSON null; TotalRowCnt stays the raw text after the '~'.
                var serializedJSON = JsonConvert.SerializeObject(new
                {
                    MPGResponse = new
                    {
                        MPGData = respon.Tables[0],
                        MPGRowCnt = new { TotalRowCnt = s1Json }
                    }
                });
                oLogger.LogInformationMessage("Json generated: " + serializedJSON);
                // The pattern matches whole quoted strings first, so only a bare null token is
                // replaced: {"A":null,"B":"null"} becomes {"A":"","B":"null"}.
                responseJSONRes = Regex.Replace(serializedJSON, @"""(?:\\.|[^""\\])*""|\bnull\b", m => m.Value == "null" ? "\"\"" : m.Value);
            }

            catch (MPGAPIBadRequestException bre)
            {
                // This catch has to come before the general one so bad-request messages reach the
                // caller as bad requests, not wrapped service errors.
                oLogger.LogErrorMessage("Error in function 'getReportsData' with MPGAPIBadRequestException: " + bre.Message.ToString());
                // A new exception with the same message is thrown, so the caller receives the JSON
                // error body as the message text.
                throw new MPGAPIBadRequestException(bre.Message.ToString());
            }

            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'getReportsData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            // Reached only when the try finishes without throwing, so the value here is always the
            // converted JSON.
            return responseJSONRes;
        }
        /// <summary>
        /// Returns the value's text, for example a deserialized number 10 becomes "10"; a missing
        /// key, a null value or empty text all give "", and any exception is logged and also gives
        /// "".
        /// </summary>
        public string GetValueFromDictionary(Dictionary<string, object> dict, string key)
        {
            try
            {
                if (dict.ContainsKey(key) && !string.IsNullOrEmpty(dict[key]?.ToString()))
                {
                    return dict[key].ToString();
                }
            }
            catch (Exception ex)
            {
                // Log or handle the error as needed
                oLogger.LogErrorMessage("Error in GetValueFromDictionary: " + ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Turns one filter text into a bracketed SQL condition ending in " AND ". Three forms are
        /// recognized in this order: '=', then LIKE, then IN followed by a quote. Anything else, a
        /// null input or a failure returns "" and adds nothing to the clause.
        /// </summary>
        public string BuildWhereCondition(string str)
        {
            try
            {
                // The '=' test comes first, so a LIKE or IN text that also contains '=' is handled
                // as an equality.
                if (str.ToUpper().Contains("="))
                {
                    // The whole text is upper-cased and its quotes removed before splitting, so
                    // values are upper-cased too. Example: "ccy = 'usd'" gives "[CCY] = 'USD' AND
                    // ". Only the parts before and after the first '=' are used; any text after a
                    // second '=' is not used.
                    string[] temp = str.ToUpper().Replace("'", "").Split('=');
                    // A ']' in the column name is doubled so the name stays inside one pair of
                    // brackets.
                    return $"[{temp[0].Trim().Replace("]", "]]")}] = '{temp[1].Trim()}' AND ";
                }
                else if (str.ToUpper().Contains("LIKE"))
                {
                    string[] temp = str.ToUpper().Replace("'", "").Split(new[] { "LIKE" }, StringSplitOptions.None);
                    // The value is wrapped in '%' on both sides: "name like abc" gives "[NAME]
                    // LIKE '%ABC%' AND ".
                    return $"[{temp[0].Trim().Replace("]", "]]")}] LIKE '%{temp[1].Trim()}%' AND ";
                }
                else if (str.ToUpper().Contains("IN'"))
                {
                    // Splits at the first "IN'": the text before it is the column, and the text
                    // from the quote onward, with quotes removed, is the list. Example: "status
                    // IN'a, b'" gives column "STATUS " and list "A, B".
                    string[] temp = new[] { str.ToUpper().Substring(0, str.ToUpper().IndexOf("IN'")), str.ToUpper().Substring(str.ToUpper().IndexOf("IN'") + 2) }.Select(p => p.Replace("'", "")).ToArray();
                    // Each item is trimmed and quoted, so "A, B" becomes 'A','B' and the result is
                    // "[STATUS] IN ('A','B') AND ".
                    string[] values = temp[1].Trim().Split(',').Select(part => $"'{part.Trim()}'").ToArray();
                    return $"[{temp[0].Trim().Replace("]", "]]")}] IN ({string.Join(",", values)}) AND ";
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller still receives "" and builds the clause
                // without this condition.
                oLogger.LogErrorMessage("Error in BuildWhereCondition: " + ex.Message);
            }

            return "";


        }

        /// <summary>
        /// Renames every Table element to MPGData, keeping its child nodes, then turns the
        /// document's root element into indented JSON; on any error the input string is returned
        /// unchanged.
        /// </summary>
        public string processXMLtoJSON(string xmlString)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);

                // Selects Table elements at any depth in the document.
                XmlNodeList tableNodes = xmlDoc.SelectNodes("//Table");
                foreach (XmlNode tableNode in tableNodes)
                {
                    // Only child nodes are copied into the new element, so any attributes on the
                    // Table element do not carry over.
                    XmlElement renamedRoot = xmlDoc.CreateElement("MPGData");

                    foreach (XmlNode childNode in tableNode.ChildNodes)
                    {
                        XmlNode importedChild = xmlDoc.ImportNode(childNode, true);
                        renamedRoot.AppendChild(importedChild);
                    }
                    // The new MPGData element takes the Table element's place at the same position
                    // under the same parent.
                    tableNode.ParentNode.ReplaceChild(renamedRoot, tableNode);
                }
                // Serializing the root element keeps the root's name as the top-level JSON
                // property, with the MPGData elements inside it.
                return JsonConvert.SerializeXmlNode(xmlDoc.DocumentElement, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                // Log or handle the error as needed
                oLogger.LogErrorMessage("Error in processXMLtoJSON: " + ex.Message);
                return xmlString; // Return the original string if an error occurs
            }
        }
        /// <summary>
        /// Expects "xml~count": it appends MPGRowCnt/TotalRowCnt with the count to the root, then
        /// removes the inline xs:schema node. Example:
        /// "&lt;NewDataSet&gt;...&lt;/NewDataSet&gt;~42" ends with
        /// &lt;MPGRowCnt&gt;&lt;TotalRowCnt&gt;42&lt;/TotalRowCnt&gt;&lt;/MPGRowCnt&gt;. On any
        /// exception the input is returned unchanged.
        /// </summary>
        public string RemoveSchemaTag(string xmlString)
        {
            try
            {
                string[] XSDString = xmlString.Split('~');

                // A wrong number of parts is only logged; with fewer than two, reading part 1
                // below throws and the catch returns the input.
                if (XSDString.Length != 2)
                {
                    // Handle invalid input
                    oLogger.LogErrorMessage("RemoveSchemaTag: Invalid input format");
                }

                int rowCount;
                // When the count cannot be parsed, TryParse leaves rowCount at 0, so "0" is
                // written as the total.
                if (!int.TryParse(XSDString[1].Trim(), out rowCount))
                {
                    // Handle invalid row count
                    oLogger.LogErrorMessage("Invalid row count format");
                }
                XmlDocument xmlDoc = new XmlDocument();
                // Part 0 has to be well-formed XML with one root element, because the new tag is
                // added under DocumentElement.
                xmlDoc.LoadXml(XSDString[0]);

                // Add a new tag with the extracted number
                XmlElement newTag = xmlDoc.CreateElement("MPGRowCnt");
                XmlElement numberTag = xmlDoc.CreateElement("TotalRowCnt");
                numberTag.InnerText = rowCount.ToString();
                newTag.AppendChild(numberTag);
                xmlDoc.DocumentElement.AppendChild(newTag);

                // Reload xmlDoc from the modified outer XML
                xmlDoc.LoadXml(xmlDoc.OuterXml);

                // The "xs" prefix only resolves through the namespace manager from
                // GetXmlNamespaceManager; the search covers any depth.
                XmlNode schemaNode = xmlDoc.SelectSingleNode("//xs:schema", GetXmlNamespaceManager(xmlDoc));

                if (schemaNode != null)
                {
                    // The schema node is removed from its own parent, wherever it sits in the
                    // tree.
                    schemaNode.ParentNode.RemoveChild(schemaNode);
                }
                return xmlDoc.OuterXml;
            }
            catch (Exception ex)
            {
                // Log or handle the error as needed
                oLogger.LogErrorMessage("Error in RemoveSchemaTag: " + ex.Message);
                return xmlString; // Return the original string if an error occurs
            }
        }

        /// <summary>
        /// Builds a namespace manager on the document's name table with the prefix "xs" bound to
        /// the XML Schema namespace, so XPath queries like "//xs:schema" can match the inline
        /// schema; on error it logs and returns null.
        /// </summary>
        public XmlNamespaceManager GetXmlNamespaceManager(XmlDocument xmlDoc)
        {
            try
            {
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
                namespaceManager.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema"); // Add the schema namespace
                return namespaceManager;
            }
            catch (Exception ex)
            {
                // Log or handle the error as needed
                oLogger.LogErrorMessage("Error in GetXmlNamespaceManager: " + ex.Message);
                return null; // Return null if an error occurs
            }
        }

    }
}

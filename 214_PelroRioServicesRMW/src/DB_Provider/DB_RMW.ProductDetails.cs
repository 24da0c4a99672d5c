/*
 * Fetches product detail rows for an entity and login by running one of three stored procedures
 * through a database accessor taken from the shared factory. The plain method sends a fixed set of
 * filter parameters. The two generic methods first read a template's field metadata and
 * action-link metadata, fold them into one comma-separated column list, and send that list as
 * @TargetColumns with the same filters. The generic data method wraps its result table in a
 * DataSet and stamps the procedure's total-record output on the first row, while the count method
 * returns its procedure's table as is. Every method assigns the class fields strSQL and I_dbConn
 * before building its parameters and sets both back to null in its finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using PelroRio.NDLib.Core.Com;
using System.IO.Compression;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.RMW.DB_Provider
{
    internal partial class DB_RMW
    {
        #region Get Deatils
        internal DataTable DB_Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder,
            string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView,
            string strrollover = "", string strDealNo = "", string ShowTopThreeProducts = "", string WhereClause = "")
        {
            try
            {
                // strSQL and I_dbConn are class fields, not locals. Both are set here and cleared
                // in the finally block, so neither field holds this call's accessor once the call
                // ends.
                strSQL = new StringBuilder();
                // The accessor is requested for the definition database name. The definition and
                // common database names are also passed to the procedure as its first two
                // parameters.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                List<IDbDataParameter> SPParameters = new List<IDbDataParameter>();
                SPParameters.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                // @Entity_ID and @Misc4 carry the caller's entity and login unchanged. Here @Misc1
                // is sent as ALL, whereas the generic methods put the template ID in it.
                SPParameters.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                // Only the exact string Y turns the likes filter on; y, an empty string or null
                // all send N. Either path adds exactly one @Misc5 parameter, so the parameter
                // count does not depend on this flag.
                if (strShowMyLikes == "Y")
                {
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                }
                else
                {
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                }
                // Rollover and deal number default to empty strings, so a caller that omits them
                // still sends both parameters, with empty values.
                SPParameters.Add(I_dbConn.GetINParameter("@Misc6", strrollover, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc7", strDealNo, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                // Paging and current page arrive as strings but are declared as Int32 parameters.
                // The string values are passed as given, with no parsing in this method.
                SPParameters.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                SPParameters.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                // @ShowTop10Products is sent as R on every call, as are the empty Misc8 to Misc10
                // and Tenor values.
                SPParameters.Add(I_dbConn.GetINParameter("@ShowTop10Products", "R", DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                SPParameters.Add(I_dbConn.GetINParameter("@PortfolioViewYN", strView, DbType.String));
                // @ErrorNumber is declared as an output parameter starting at 0. Its value after
                // the call is not returned to the caller, which gets only the table.
                SPParameters.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                // The parameters go to GetDataTableFromStProc as an array, in the order they were
                // added.
                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche", SPParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs after the return value has been computed, so clearing the fields does
                // not affect the table already handed back.
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Builds the column list the generic procedure should return from template metadata, then
        /// runs the procedure and returns a DataSet named ProductDetails. The DataSet holds one
        /// table when the procedure returns at least one row and no table otherwise, so callers
        /// need to check Tables.Count before reading Tables[0].
        /// </summary>
        internal DataSet DB_Get_Product_Details_Generic(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder,
            string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView,
            string TemplateID, string WhereClause, string strrollover = "", string strDealNo = "", string ShowTopThreeProducts = "")
        {
            // dt holds the template's display-field metadata and is disposed in the finally block.
            // oDataTable holds the action-link metadata.
            DataTable dt = null;
            // targetColumns, ImageDataFields and RPM_Disparate_Fields are comma-separated lists
            // built up row by row. RAM_TargetFields is their final join, sent as @TargetColumns.
            string targetColumns = "";
            string ImageDataFields = "";
            string RAM_TargetFields = "";
            string RPM_Disparate_Fields = "";
            DataSet oDataSet = null;
            DataTable dtProductTable = null;
            DataTable oDataTable = null;
            // splitColumns and split_RAM_TargetFields are snapshots taken when targetColumns and
            // ImageDataFields are split for a duplicate check. Each reflects its list as it stood
            // before the most recent append, not the final list.
            string[] splitColumns = null;
            string[] splitImageColumns = null;
            string[] split_RAM_TargetFields = null;
            // totalrecord only seeds the @TotalRecords output parameter. The returned count is
            // read back from the parameter, not from this variable.
            int totalrecord = 0;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Calling function DB_Get_Product_Details_Generic Start");
                oDataSet = new DataSet("ProductDetails");
                // Both metadata reads use TemplateID; the action-link read also passes N, an empty
                // string, All and RM. If either call returns null, the Rows.Count logging below
                // throws before any column list is built.
                dt = DB_GetRMWMetadataFields(TemplateID);
                oDataTable = DB_GetRMWActionLinksMetadataFields(TemplateID, "N", "", "All", "RM");
                oLogger.LogDebugMessage("RMW Metadata Fields Count: " + dt.Rows.Count.ToString());
                oLogger.LogDebugMessage("RMW Action Links Metadata Fields Count: " + oDataTable.Rows.Count.ToString());
                // Each metadata row is sorted by FieldType, compared after trimming and
                // upper-casing. DATA and SPEEDOMETER rows feed targetColumns and may add an image
                // field. IMAGELABEL rows copy their image field into ImageFieldValue, and
                // IMAGEDATA rows add only to ImageDataFields. Rows of other types, and image rows
                // with a blank image field, add nothing.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "DATA" || dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "SPEEDOMETER")
                    {
                        // A row whose ImageDataField is blank is tested against the literal
                        // "false", so it is skipped only if that text is already a whole entry in
                        // ImageDataFields. Entries are compared whole after trimming, so with
                        // fields "AB" gathered, a later row whose ImageDataField is "A" is kept.
                        if (!Array.Exists(ImageDataFields.Split(','), f => f.Trim() == (dt.Rows[i]["ImageDataField"].ToString().Trim() == "" ? "false" : (dt.Rows[i]["ImageDataField"].ToString().Trim()))))
                        {
                            // Process TargetField
                            if (targetColumns != null)
                            {
                                // The first target field is stored untrimmed and with no duplicate
                                // check. Later entries are compared trimmed, so a first value of '
                                // Price' still blocks a later 'Price'.
                                if (targetColumns.Trim() == "")
                                {
                                    targetColumns = dt.Rows[i]["TargetField"].ToString();
                                }
                                else
                                {
                                    // Duplicates are checked by whole entry: with targetColumns
                                    // 'Price,Yield', a row with TargetField 'Yield' is skipped,
                                    // and one with 'Yld' is appended to give 'Price,Yield,Yld'.
                                    // splitColumns is refreshed here, before the append.
                                    bool blnFound = false;
                                    splitColumns = targetColumns.Split(',');
                                    for (int ii = 0; ii < splitColumns.Length; ii++)
                                    {
                                        if (splitColumns[ii].ToString().Trim() == dt.Rows[i]["TargetField"].ToString().Trim())
                                        {
                                            blnFound = true;
                                        }
                                    }
                                    if (!blnFound)
                                    {
                                        targetColumns = targetColumns + "," + dt.Rows[i]["TargetField"].ToString();
                                    }
                                }
                            }

                            // Process ImageDataField
                            if (dt.Rows[i]["ImageDataField"].ToString().Trim() != "" && 
                                !targetColumns.Contains(dt.Rows[i]["ImageDataField"].ToString().Trim()) && 
                                !Array.Exists(ImageDataFields.Split(','), f => f.Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim()))
                            {
                                // Reached only for a non-blank image field that is not a substring
                                // of targetColumns and not already a whole entry in
                                // ImageDataFields. The substring test is looser than the
                                // whole-entry test: with targetColumns 'PriceLevel', an image
                                // field 'Price' is not added.
                                if (ImageDataFields.Trim() == "")
                                {
                                    ImageDataFields = dt.Rows[i]["ImageDataField"].ToString();
                                }
                                else
                                {
                                    bool blnFound = false;
                                    // This split also refreshes split_RAM_TargetFields, which the
                                    // IMAGEDATA branch and the action-link loop reuse later as
                                    // their view of ImageDataFields.
                                    split_RAM_TargetFields = ImageDataFields.Split(',');
                                    if (split_RAM_TargetFields != null)
                                    {
                                        for (int jj = 0; jj < split_RAM_TargetFields.Length; jj++)
                                        {
                                            if (split_RAM_TargetFields[jj].ToString().Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim())
                                            {
                                                blnFound = true;
                                            }
                                        }
                                    }
                                    if (!blnFound)
                                    {
                                        ImageDataFields = ImageDataFields + "," + dt.Rows[i]["ImageDataField"].ToString();
                                    }
                                }
                            }
                        }

                    }
                    else if (dt.Rows[i]["ImageDataField"].ToString().Trim() != "" && dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "IMAGELABEL")
                    {
                        // An IMAGELABEL row contributes no column to the query. Its image field
                        // text is written into the row's ImageFieldValue column, which dt must
                        // have, or the DataRow indexer throws.
                        dt.Rows[i]["ImageFieldValue"] = dt.Rows[i]["ImageDataField"].ToString();
                    }
                    else if (dt.Rows[i]["ImageDataField"].ToString().Trim() != "" && dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "IMAGEDATA" &&
                        !targetColumns.Contains(dt.Rows[i]["ImageDataField"].ToString().Trim()) && !ImageDataFields.Contains(dt.Rows[i]["ImageDataField"].ToString().Trim()))
                    {
                        // IMAGEDATA rows enter only when the image field is neither a substring of
                        // targetColumns nor of ImageDataFields, so exact repeats are already
                        // excluded. The whole-entry loops below then add checks against the split
                        // snapshots.
                        if (ImageDataFields.Trim() == "")
                        {
                            ImageDataFields = dt.Rows[i]["ImageDataField"].ToString();
                        }
                        else
                        {
                            bool blnFound = false;
                            split_RAM_TargetFields = ImageDataFields.Split(',');
                            if (split_RAM_TargetFields != null)
                            {
                                for (int jj = 0; jj < split_RAM_TargetFields.Length; jj++)
                                {
                                    if (split_RAM_TargetFields[jj].ToString().Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            // splitColumns may lag behind targetColumns. After TargetFields 'A'
                            // and then 'B', splitColumns is ['A'] while targetColumns is 'A,B'. It
                            // stays null until a second DATA or SPEEDOMETER row has been
                            // processed.
                            if (splitColumns != null)
                            {
                                for (int ii = 0; ii < splitColumns.Length; ii++)
                                {
                                    if (splitColumns[ii].ToString().Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (!blnFound)
                            {
                                ImageDataFields = ImageDataFields + "," + dt.Rows[i]["ImageDataField"].ToString();
                            }
                        }
                    }
                }
                // Interim join of the target and image lists. It is replaced below whenever
                // targetColumns is non-blank and kept otherwise, so with no target fields and
                // image field 'Img' the list sent is ',Img'.
                if (ImageDataFields.Trim() == "")
                {
                    RAM_TargetFields = targetColumns;
                }
                else
                {
                    RAM_TargetFields = targetColumns + "," + ImageDataFields;
                }
                oLogger.LogDebugMessage("For loop execution of RMW Metadata Fields is completed.");
                // Action-link rows add to RPM_Disparate_Fields only when RAM_TargetField is
                // non-blank and RAM_FieldName contains INFO in any letter case, so a name like
                // MoreInfo qualifies.
                for (int i = 0; i < oDataTable.Rows.Count; i++)
                {
                    if (oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim() != "" &&
                        oDataTable.Rows[i]["RAM_FieldName"].ToString().Trim().ToUpper().Contains("INFO"))
                    {
                        // The first qualifying field is taken without comparing it to the target
                        // or image lists, so it can repeat a column already present in them.
                        if (RPM_Disparate_Fields.Trim() == "")
                        {
                            RPM_Disparate_Fields = oDataTable.Rows[i]["RAM_TargetField"].ToString();
                        }
                        else
                        {
                            bool blnFound = false;
                            // A later field is skipped if, trimmed and whole, it matches an entry
                            // of RPM_Disparate_Fields or of the splitColumns and
                            // split_RAM_TargetFields snapshots. A field added to a list after that
                            // list's last snapshot is not seen here.
                            string[] splitRAMFields = RPM_Disparate_Fields.Split(',');
                            if (splitRAMFields != null)
                            {
                                foreach (string item in splitRAMFields)
                                {
                                    if (item.ToString().Trim() ==
                                        oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (splitColumns != null)
                            {
                                for (int jj = 0; jj < splitColumns.Length; jj++)
                                {
                                    if (splitColumns[jj].ToString().Trim() == oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (split_RAM_TargetFields != null)
                            {
                                for (int jj = 0; jj < split_RAM_TargetFields.Length; jj++)
                                {
                                    if (split_RAM_TargetFields[jj].ToString().Trim() ==
                                        oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }


                            if(!blnFound)
                            {
                                RPM_Disparate_Fields = RPM_Disparate_Fields + "," +
                                                       oDataTable.Rows[i]["RAM_TargetField"].ToString();
                            }
                        }
                    }
                }
                // The final join uses all three lists when all are non-blank, otherwise the target
                // fields plus whichever other list is non-blank. For targets 'A,B', no image
                // fields and disparate 'C', the result is 'A,B,C'. When targetColumns is blank no
                // branch runs, so disparate fields are left out and the interim value stands.
                if (targetColumns.Trim() != "" && ImageDataFields.Trim() != "" && RPM_Disparate_Fields.Trim() != "")
                {
                    RAM_TargetFields = targetColumns + "," + ImageDataFields + "," + RPM_Disparate_Fields;
                }
                else if (targetColumns.Trim() != "")
                {
                    if (ImageDataFields.Trim() == "" && RPM_Disparate_Fields.Trim() != "")
                    {
                        RAM_TargetFields = targetColumns + "," + RPM_Disparate_Fields;
                    }
                    else if (ImageDataFields.Trim() != "" && RPM_Disparate_Fields.Trim() == "")
                    {
                        RAM_TargetFields = targetColumns + "," + ImageDataFields;
                    }
                    else
                    {
                        RAM_TargetFields = targetColumns;
                    }

                }

                oLogger.LogDebugMessage("For loop execution of RMW Action Links Metadata Fields is completed.");
                strSQL = new StringBuilder();
                // The accessor is fetched only after the column list is ready, so a failure while
                // reading metadata leaves this call without an accessor.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                {
                    List<IDbDataParameter> SPParameters = new List<IDbDataParameter>();
                    SPParameters.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc1", TemplateID, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                    if (strShowMyLikes == "Y")
                    {
                        SPParameters.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                    }
                    else
                    {
                        SPParameters.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                    }
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc6", strrollover, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc7", strDealNo, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                    SPParameters.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                    SPParameters.Add(I_dbConn.GetINParameter("@ShowTop10Products", "R", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                    // @TargetColumns carries the list built above. When no metadata row qualified,
                    // it is sent as an empty string.
                    SPParameters.Add(I_dbConn.GetINParameter("@TargetColumns", RAM_TargetFields, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@PortfolioViewYN", strView, DbType.String));
                    SPParameters.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                    // @TotalRecords is the 35th parameter, index 34 in SPParameters, which is how
                    // its value is read back below. Adding or removing any parameter before it
                    // changes that index.
                    SPParameters.Add(I_dbConn.GetOUTParameter("@TotalRecords", totalrecord, DbType.Int32));
                    oLogger.LogDebugMessage("Before calling SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic.");
                    // The total is read from the SPParameters entry after this call, not from a
                    // result column.
                    dtProductTable = I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic", SPParameters.ToArray());
                    oLogger.LogDebugMessage("After calling SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic.");
                    oLogger.LogDebugMessage("Total records count from SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic: " + dtProductTable.Rows.Count.ToString());
                    // When the procedure returns no rows, no column is added and the total-record
                    // output is not read.
                    if (dtProductTable != null && dtProductTable.Rows.Count > 0)
                    {
                        // The added column has the default string type. Only the first row gets
                        // the total, and every other row holds DBNull in it. If the procedure sets
                        // @TotalRecords to 137, row 0 holds the string '137'.
                        dtProductTable.Columns.Add("TotalRecordsCount");
                        dtProductTable.Rows[0]["TotalRecordsCount"] = SPParameters[34].Value.ToString();
                        // The table is added only when it has rows, so an empty result leaves the
                        // DataSet with no tables.
                        oDataSet.Tables.Add(dtProductTable);
                    }
                    return oDataSet;
                }
            }
            catch (Exception ex)
            {
                // The log uses the innermost exception's message, while the rethrow below goes
                // down only one level of InnerException. The logged and thrown exceptions can
                // therefore differ when exceptions are nested two or more deep.
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in DB_Get_Product_Details_Generic Function.");
                // Only the inner exception is rethrown and the outer one is discarded. If the
                // caught exception has no inner exception, the caught exception itself is thrown.
                throw ex.InnerException ?? ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
                // dt is disposed here, but the product table is left alone because it is returned
                // inside the DataSet.
                if (dt != null)
                {
                    dt.Dispose();
                }
                splitColumns = null;
                splitImageColumns = null;
                split_RAM_TargetFields = null;
            }
        }

        internal DataTable DB_Get_Product_Details_Generic_Count(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder,
           string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView,
           string TemplateID, string WhereClause, string strrollover = "", string strDealNo = "", string ShowTopThreeProducts = "")
        {
            DataTable dt = null;
            string targetColumns = "";
            string ImageDataFields = "";
            string RAM_TargetFields = "";
            string RPM_Disparate_Fields = "";
            DataTable oDataTable = null;
            string[] splitColumns = null;
            string[] splitImageColumns = null;
            string[] split_RAM_TargetFields = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Calling function DB_Get_Product_Details_Generic_Count Start");
                // Reads the same two metadata tables with the same arguments as the generic data
                // method. dt is disposed in the finally block.
                dt = DB_GetRMWMetadataFields(TemplateID);
                oDataTable = DB_GetRMWActionLinksMetadataFields(TemplateID, "N", "", "All", "RM");
                oLogger.LogDebugMessage("RMW Metadata Fields Count: " + dt.Rows.Count.ToString());
                oLogger.LogDebugMessage("RMW Action Links Metadata Fields Count: " + oDataTable.Rows.Count.ToString());
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Unlike the generic data method, DATA and SPEEDOMETER rows have no
                    // whole-entry guard on ImageDataFields before their target field is processed,
                    // so every such row's TargetField is considered.
                    if (dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "DATA" || dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "SPEEDOMETER")
                    {
                        if (targetColumns != null)
                        {
                            if (targetColumns.Trim() == "")
                            {
                                targetColumns = dt.Rows[i]["TargetField"].ToString();
                            }
                            else
                            {
                                bool blnFound = false;
                                splitColumns = targetColumns.Split(',');
                                for (int ii = 0; ii < splitColumns.Length; ii++)
                                {
                                    if (splitColumns[ii].ToString().Trim() == dt.Rows[i]["TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                                if (!blnFound)
                                {
                                    targetColumns = targetColumns + "," + dt.Rows[i]["TargetField"].ToString();
                                }
                            }
                        }
                        // The substring test here uses the untrimmed image field, so ' Yld' is
                        // matched against targetColumns as written. There is no whole-entry check
                        // against ImageDataFields before the branch; duplicates are caught by the
                        // loop below only when ImageDataFields is already non-blank.
                        if (dt.Rows[i]["ImageDataField"].ToString().Trim() != "" && !targetColumns.Contains(dt.Rows[i]["ImageDataField"].ToString()))
                        {
                            if (ImageDataFields.Trim() == "")
                            {
                                ImageDataFields = dt.Rows[i]["ImageDataField"].ToString();
                            }
                            else
                            {
                                bool blnFound = false;
                                split_RAM_TargetFields = ImageDataFields.Split(',');
                                if (split_RAM_TargetFields != null)
                                {
                                    for (int jj = 0; jj < split_RAM_TargetFields.Length; jj++)
                                    {
                                        if (split_RAM_TargetFields[jj].ToString().Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim())
                                        {
                                            blnFound = true;
                                        }
                                    }
                                }
                                if (!blnFound)
                                {
                                    ImageDataFields = ImageDataFields + "," + dt.Rows[i]["ImageDataField"].ToString();
                                }
                            }
                        }
                    }
                    else if (dt.Rows[i]["ImageDataField"].ToString().Trim() != "" && dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "IMAGELABEL")
                    {
                        // As in the generic method, an IMAGELABEL row only fills ImageFieldValue
                        // on the metadata row and adds no column.
                        dt.Rows[i]["ImageFieldValue"] = dt.Rows[i]["ImageDataField"].ToString();
                    }
                    else if (dt.Rows[i]["ImageDataField"].ToString().Trim() != "" && dt.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "IMAGEDATA")
                    {
                        // IMAGEDATA rows here have no substring guard against targetColumns. DATA
                        // rows 'A' and then 'B' leave targetColumns 'A,B' and splitColumns ['A'].
                        // An IMAGEDATA row 'B' then meets an empty ImageDataFields and is taken at
                        // once, so the list sent becomes 'A,B,B', while the generic method would
                        // leave it out.
                        if (ImageDataFields.Trim() == "")
                        {
                            ImageDataFields = dt.Rows[i]["ImageDataField"].ToString();
                        }
                        else
                        {
                            bool blnFound = false;
                            split_RAM_TargetFields = ImageDataFields.Split(',');
                            if (split_RAM_TargetFields != null)
                            {
                                for (int jj = 0; jj < split_RAM_TargetFields.Length; jj++)
                                {
                                    if (split_RAM_TargetFields[jj].ToString().Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            // When ImageDataFields already has an entry, the whole-entry checks
                            // against it and against the possibly stale splitColumns snapshot
                            // decide whether the field is appended.
                            if (splitColumns != null)
                            {
                                for (int ii = 0; ii < splitColumns.Length; ii++)
                                {
                                    if (splitColumns[ii].ToString().Trim() == dt.Rows[i]["ImageDataField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (!blnFound)
                            {
                                ImageDataFields = ImageDataFields + "," + dt.Rows[i]["ImageDataField"].ToString();
                            }
                        }
                    }
                }
                // Interim join, same rule as the generic method. It is kept only when
                // targetColumns is blank.
                if (ImageDataFields.Trim() == "")
                {
                    RAM_TargetFields = targetColumns;
                }
                else
                {
                    RAM_TargetFields = targetColumns + "," + ImageDataFields;
                }
                oLogger.LogDebugMessage("For loop execution of RMW Metadata Fields is completed.");
                // The action-link pass and the final join below follow the generic method step for
                // step, using this method's own split snapshots.
                for (int i = 0; i < oDataTable.Rows.Count; i++)
                {
                    if (oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim() != "" &&
                        oDataTable.Rows[i]["RAM_FieldName"].ToString().Trim().ToUpper().Contains("INFO"))
                    {
                        if (RPM_Disparate_Fields.Trim() == "")
                        {
                            RPM_Disparate_Fields = oDataTable.Rows[i]["RAM_TargetField"].ToString();
                        }
                        else
                        {
                            bool blnFound = false;
                            string[] splitRAMFields = RPM_Disparate_Fields.Split(',');
                            if (splitRAMFields != null)
                            {
                                foreach (string item in splitRAMFields)
                                {
                                    if (item.ToString().Trim() ==
                                        oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (splitColumns != null)
                            {
                                for (int jj = 0; jj < splitColumns.Length; jj++)
                                {
                                    if (splitColumns[jj].ToString().Trim() == oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (split_RAM_TargetFields != null)
                            {
                                for (int jj = 0; jj < split_RAM_TargetFields.Length; jj++)
                                {
                                    if (split_RAM_TargetFields[jj].ToString().Trim() ==
                                        oDataTable.Rows[i]["RAM_TargetField"].ToString().Trim())
                                    {
                                        blnFound = true;
                                    }
                                }
                            }
                            if (!blnFound)
                            {
                                RPM_Disparate_Fields = RPM_Disparate_Fields + "," +
                                                       oDataTable.Rows[i]["RAM_TargetField"].ToString();
                            }
                        }
                    }
                }
                // When only targetColumns and RPM_Disparate_Fields are non-blank, the image list
                // is skipped without a stray comma, so 'A' and 'C' give 'A,C'.
                if (targetColumns.Trim() != "" && ImageDataFields.Trim() != "" && RPM_Disparate_Fields.Trim() != "")
                {
                    RAM_TargetFields = targetColumns + "," + ImageDataFields + "," + RPM_Disparate_Fields;
                }
                else if (targetColumns.Trim() != "")
                {
                    if (ImageDataFields.Trim() == "" && RPM_Disparate_Fields.Trim() != "")
                    {
                        RAM_TargetFields = targetColumns + "," + RPM_Disparate_Fields;
                    }
                    else if (ImageDataFields.Trim() != "" && RPM_Disparate_Fields.Trim() == "")
                    {
                        RAM_TargetFields = targetColumns + "," + ImageDataFields;
                    }
                    else
                    {
                        RAM_TargetFields = targetColumns;
                    }

                }

                oLogger.LogDebugMessage("For loop execution of RMW Action Links Metadata Fields is completed.");
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                {
                    // The parameter list matches the generic data call up to @ErrorNumber, with
                    // Misc1 set to TemplateID and the same @TargetColumns slot, but it has no
                    // @TotalRecords. No output value is read back after the call.
                    List<IDbDataParameter> SPParameters = new List<IDbDataParameter>();
                    SPParameters.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc1", TemplateID, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                    if (strShowMyLikes == "Y")
                    {
                        SPParameters.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                    }
                    else
                    {
                        SPParameters.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                    }
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc6", strrollover, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc7", strDealNo, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                    SPParameters.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                    SPParameters.Add(I_dbConn.GetINParameter("@ShowTop10Products", "R", DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@TargetColumns", RAM_TargetFields, DbType.String));
                    SPParameters.Add(I_dbConn.GetINParameter("@PortfolioViewYN", strView, DbType.String));
                    SPParameters.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                    
                    oLogger.LogDebugMessage("Before calling SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_Count.");

                    // The table is returned directly, with no DataSet wrapping and no row check,
                    // so an empty result comes back as whatever table the accessor returns.
                    return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_Count", SPParameters.ToArray());
                }
            }
            catch (Exception ex)
            {
                // The logged text names DB_Get_Product_Details_Generic, so errors from this method
                // appear under that name in the log. As there, the innermost message is logged and
                // one level of InnerException is rethrown when present.
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in DB_Get_Product_Details_Generic Function.");
                throw ex.InnerException ?? ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
                // Only the metadata table is disposed; the returned table is not touched here.
                if (dt != null)
                {
                    dt.Dispose();
                }
                splitColumns = null;
                splitImageColumns = null;
                split_RAM_TargetFields = null;
            }
        }

        #endregion

    }
}

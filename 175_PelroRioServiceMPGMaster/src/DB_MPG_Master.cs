/*
 * Serves MPG blotter grids and their admin screens from the common database, with one method per
 * query, update or stored-procedure call. Most methods follow the same pattern: get an accessor
 * from PELRORIO_DB_FACTORY into the shared oConn field, build SQL in the shared strSQL builder
 * with bound parameters, run it, log and rethrow failures, and set both fields to null in finally.
 * The main grid path is DB_fillGrid_AllTemplate_UsingSP_Gen. It looks up the blotter's stored
 * procedure and sort keys and runs the procedure. It then loads column metadata through
 * DB_Fill_Grid_Meta_Data and passes the rows to startDataAutoFormatting, which splits them into
 * batches and formats them in parallel before the result is serialized to XML. Some methods create
 * oConn only when it is null so they can share one accessor with a helper they call, while others
 * recreate it because a helper has already cleared it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Holds a logger and two working fields that every database method reuses. Most methods assign
    /// oConn and strSQL at their start and clear them in finally, so no accessor is kept between
    /// calls. The formatting helpers (SplitTable, InitRow, SetCommonData, SetDataFormatting,
    /// checkDataType) never touch the database and only transform DataTables for the grid path.
    /// </summary>
    class DB_MPG_Master
    {
        /// <summary>        
        /// This clas provides data access functions for all operations        
        /// </summary>        
        StringBuilder strSQL;
        /// <summary>
        /// Set at the start of a call and normally set to null in finally. CheckDupLoginID leaves
        /// it set, so DB_SetMPGCustomSettings can run its UPDATE or INSERT on the accessor the
        /// check used. DB_Check_Function_Exists clears it, so DB_LinkClickAction has to recreate it
        /// after that call.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Comes only from the constructor and is used without a null check in every catch block
        /// and debug marker, so the logger passed in must not be null.
        /// </summary>
        Logger oLogger;

        /// <summary>
        /// Stores the logger only; no connection or query work happens until a method is called.
        /// </summary>
        public DB_MPG_Master(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        // Get Blotter Code for passing in Metadata
        public DataTable DB_get_blottercode(String BCMLevelSpec, String User_ID)
        {
            // Returns the blotters a login may open. The tables in the comma list are joined by
            // the WHERE predicates: each blotter code is tied to its workflow type and parent
            // level, then to a user-group mapping and a login. The result has the columns BCM_ID,
            // BCM_Code and BCM_LONG_NAME, sorted by long name.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                // @User_Id is compared with L.L_Id, the login identifier. The user-group link
                // itself goes through L.U_Id, so one login reaches every blotter mapped to its
                // U_Id.
                parameters[0] = new SqlParameter("@User_Id", User_ID);
                strSQL.AppendLine("SELECT BWCM.BCM_ID");
                strSQL.AppendLine("    , BCM_Code");
                strSQL.AppendLine(" , BWCM.BCM_LONG_NAME");
                strSQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_type_master WTM WITH (NOLOCK)");
                strSQL.AppendLine("    ,  " + PELRORIO_DBN.Instance().CommonDBName + "..blotter_workflow_Code_Master BWCM WITH (NOLOCK)");
                strSQL.AppendLine("  ,  " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Code_User_Group_Mapping CUGM WITH (NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH (NOLOCK)");
                strSQL.AppendLine("    ,  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH (NOLOCK)");
                // JOIN binds more tightly than the comma list, so this join attaches only to BPLM
                // and its ON clause may reference only BPLM columns. It keeps blotters whose
                // BPLM_Primary_Exec_Code resolves through OBJECT_ID to a SQL stored procedure
                // (type P) or a CLR stored procedure (type PC). Parent levels whose exec code
                // names anything else, or nothing, drop out.
                strSQL.AppendLine("JOIN sys.objects ON object_id = OBJECT_ID(BPLM_Primary_Exec_Code)");
                strSQL.AppendLine("    AND type IN (");
                strSQL.AppendLine("        N'P'");
                strSQL.AppendLine("        ,N'PC'");
                strSQL.AppendLine("        )");
                strSQL.AppendLine("WHERE BWCM.BCM_WTM_id = WTM.WTM_ID");
                strSQL.AppendLine("    AND BWCM.BCM_Parent_level_id = BPLM.BPLM_Id ");
                strSQL.AppendLine("    AND CUGM.Blotter_code_id = BWCM.BCM_ID ");
                strSQL.AppendLine("    AND L.U_Id = CUGM.U_ID ");
                // The comparison is exact and case-sensitive. Only the string "Primary" adds the
                // level filter; any other value, including null, returns blotters of every level.
                if (BCMLevelSpec == "Primary")
                {
                    strSQL.AppendLine(" AND BWCM.BCM_Level_Specifier = 'Primary'");
                }
                // Both the parent level and the blotter code must be marked active with 'Y'. The
                // login filter here completes the join chain from blotter to user group to login.
                strSQL.AppendLine(" AND BPLM.BPLM_Active_YN = 'Y' AND BWCM.BCM_ActiveYN = 'Y' AND L.L_Id = @User_Id Order By BWCM.BCM_LONG_NAME ");
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                return dt;
            }
            catch (Exception ex)
            {
                // The inner exception is logged when there is one. Unlike most methods here, which
                // wrap the error in PelroRioServiceException, this one rethrows a plain Exception
                // that carries only the message.
                oLogger.LogErrorMessage("Error in function 'DB_get_blottercode' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                // Clearing the shared fields means the next call on this instance always builds a
                // new accessor and a new builder.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Builds the paged grid payload for one blotter. It reads the blotter's procedure name and
        /// sort keys, composes the where and order text, runs the procedure and formats the first
        /// result table using the column metadata. It returns one string separated by '~': the
        /// formatted rows as XML with schema, then the record count, then each extra result table
        /// as XML. When the blotter code is not found, the returned string is empty.
        /// </summary>
        public string DB_fillGrid_AllTemplate_UsingSP_Gen(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            String ProName = "";
            string MyWhereClause = @"";
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            StringWriter sw = new StringWriter();
            StringWriter sw1 = new StringWriter();
            string sResult = "";
            string sRowCount = "";
            DataSet ds = new DataSet();
            // The command is built by hand so that a command timeout can be set. A second accessor
            // supplies its connection, and oConn.FillDataSet executes it.
            IDbCommand cmd = new SqlCommand();
            string sDTable = string.Empty;
            string strVal = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                parameters[0] = new SqlParameter("@I_BlotterCode", BlotterCode);
                // Reads the procedure name plus up to three natural sort keys, each with its
                // direction, for this blotter code. Only the first returned row is used.
                strSQL.AppendLine("select BPLM.BPLM_Primary_Exec_Code, BWCM.Natural_Sort_Key1, BWCM.Sort_Key_AscDsc1, BWCM.Natural_Sort_Key2, BWCM.Sort_Key_AscDsc2, BWCM.Natural_Sort_Key3, BWCM.Sort_Key_AscDsc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master BWCM WITH(NOLOCK) ");
                strSQL.AppendLine("where BPLM_Id = BCM_Parent_level_id and BCM_ID = @I_BlotterCode ");
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    ProName = dt.Rows[0]["BPLM_Primary_Exec_Code"].ToString();
                    // An Excel export replaces the blotter's own procedure with the fixed
                    // MPG_Product_Catalogue_Excel procedure. The where clause, sort keys, dates
                    // and paging parameters are the same in both cases.
                    if (ExcelFlag == "1")
                        ProName = "MPG_Product_Catalogue_Excel";
                    // A space is added after the caller's clause so sort text can follow it.
                    // Whichever character was added last, the space or a comma, is removed when
                    // the parameter is built.
                    if (WhereClause != "" && WhereClause != null)
                    { MyWhereClause = MyWhereClause + WhereClause + " "; }
                    // Contains is case-sensitive, so the default sort is added only when the
                    // caller's text lacks the exact uppercase 'ORDER BY'.
                    if (!MyWhereClause.Contains("ORDER BY"))
                    {
                        // DBNull.ToString() returns an empty string, so a null key counts as
                        // absent. The default ORDER BY is started only when at least one of the
                        // three keys has a value.
                        if (dt.Rows[0]["Natural_Sort_Key1"].ToString() != "" && dt.Rows[0]["Natural_Sort_Key1"] != null ||
                            dt.Rows[0]["Natural_Sort_Key2"].ToString() != "" && dt.Rows[0]["Natural_Sort_Key2"] != null ||
                            dt.Rows[0]["Natural_Sort_Key3"].ToString() != "" && dt.Rows[0]["Natural_Sort_Key3"] != null)
                        {
                            // Each present key adds ' [name] direction,'. For example, with key1
                            // Col1/ASC, key2 empty, key3 Col3/DESC and no caller clause, the text
                            // becomes 'ORDER BY [Col1] ASC, [Col3] DESC,'. The trailing comma is
                            // cut off when the parameter is built.
                            MyWhereClause += "ORDER BY";
                            if (dt.Rows[0]["Natural_Sort_Key1"].ToString() != "" && dt.Rows[0]["Natural_Sort_Key1"] != null)
                                MyWhereClause = MyWhereClause + " [" + dt.Rows[0]["Natural_Sort_Key1"]?.ToString() + "] " + dt.Rows[0]["Sort_Key_AscDsc1"]?.ToString() + ",";
                            if (dt.Rows[0]["Natural_Sort_Key2"].ToString() != "" && dt.Rows[0]["Natural_Sort_Key2"] != null)
                                MyWhereClause = MyWhereClause + " [" + dt.Rows[0]["Natural_Sort_Key2"]?.ToString() + "] " + dt.Rows[0]["Sort_Key_AscDsc2"]?.ToString() + ",";
                            if (dt.Rows[0]["Natural_Sort_Key3"].ToString() != "" && dt.Rows[0]["Natural_Sort_Key3"] != null)
                                MyWhereClause = MyWhereClause + " [" + dt.Rows[0]["Natural_Sort_Key3"]?.ToString() + "] " + dt.Rows[0]["Sort_Key_AscDsc3"]?.ToString() + ",";
                        }
                    }
                    parameters = new IDbDataParameter[9];
                    parameters[0] = new SqlParameter("@I_Entity_ID", entityId);
                    parameters[1] = new SqlParameter("@I_User_Id", UserId);
                    parameters[2] = new SqlParameter("@I_BlotterCode", BlotterCode);
                    parameters[3] = new SqlParameter("@I_FromDate", from);
                    parameters[4] = new SqlParameter("@I_ToDate", to);
                    parameters[5] = new SqlParameter("@I_DealFacing", DealFacing);
                    // Removes the last character, which is either the trailing comma from the sort
                    // keys or the space added after the caller's clause. For example, 'X = 1 ' is
                    // sent as 'X = 1'. An empty clause is sent as an empty string.
                    parameters[6] = new SqlParameter("@I_WhereClause", MyWhereClause != "" ? MyWhereClause.Substring(0, MyWhereClause.Length - 1) : "");

                    parameters[7] = new SqlParameter("@RowsPerPage", RowsPerPage);
                    parameters[8] = new SqlParameter("@PageNo", PageNo);
                    // The connection comes from a separate accessor; oConn is used afterwards only
                    // to fill the DataSet with this command and the nine parameters.
                    cmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                    cmd.CommandText = ProName;
                    // Reads the timeout in seconds from the ConnectionCommandTimeOut key of the
                    // BackEnd section, with "30" passed as the default text. A setting that is not
                    // numeric makes Convert.ToInt32 throw, and the catch wraps that error.
                    cmd.CommandTimeout = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("BackEnd", "ConnectionCommandTimeOut", "30"));
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The procedure's result sets arrive in ds as Table, Table1, Table2 and so on.
                    // Table holds the page of rows, Table1 the record count, and any further
                    // tables are passed along unchanged.
                    oConn.FillDataSet(ds, cmd, parameters, "Table");
                    // Without a second result set there is no count to report, so the method
                    // returns this message instead of XML.
                    if (ds.Tables["Table1"] == null)
                        return "No data found";
                    // Only the first row of Table1 is read, and its Record_Count becomes the count
                    // segment of the payload.
                    sRowCount = ds.Tables["Table1"].Rows[0]["Record_Count"].ToString();
                    DataTable ldtMetaData = new DataTable();
                    // DB_Fill_Grid_Meta_Data also sets oConn and strSQL to null in its finally
                    // block. That does no harm here, because this method does not use oConn after
                    // FillDataSet.
                    ldtMetaData = DB_Fill_Grid_Meta_Data(BlotterCode);
                    DataTable dtFormatSchema = new DataTable();
                    // Returns an empty table when Table has no rows. The condition that follows
                    // then leaves the raw Table in place, so it is serialized unformatted.
                    dtFormatSchema = startDataAutoFormatting(ds.Tables["Table"], ldtMetaData);
                    if (dtFormatSchema != null && dtFormatSchema.Rows.Count > 0)
                    {
                        // The formatted table takes the name Table, so the WriteXml call and the
                        // lookups by name pick it up instead of the raw table. The raw table is
                        // removed first, so the name is free when the formatted one is added.
                        dtFormatSchema.TableName = "Table";
                        ds.Tables.Remove("Table");
                        if (!ds.Tables.Contains(dtFormatSchema.TableName))
                        {
                            ds.Tables.Add(dtFormatSchema);
                        }
                    }
                    // WriteSchema embeds the column definitions in the XML so the receiver can
                    // rebuild the table. The formatted table has only string columns, because
                    // SetDataFormatting creates them by name alone.
                    ds.Tables["Table"].WriteXml(sw, XmlWriteMode.WriteSchema);
                    sResult = sw.ToString();
                    // With rows XML X and a count of 42, the payload so far reads 'X~42'. The
                    // receiving side splits the parts on '~'.
                    sResult = sResult + "~" + sRowCount;
                    // Tables from Table2 onward are appended in index order, each with its own
                    // schema and each preceded by '~'. Table and Table1 are never repeated here.
                    if (ds.Tables.Count > 2)
                    {
                        for (int i = 2; i < ds.Tables.Count; i++)
                        {
                            sw = new StringWriter();
                            ds.Tables["Table" + i.ToString()].WriteXml(sw, XmlWriteMode.WriteSchema);
                            sDTable = sw.ToString();
                            sResult = sResult + "~" + sDTable;
                        }
                    }
                }
                oLogger.LogInformationMessage("XML:" + sResult);
                return sResult;

            }
            catch (Exception ex)
            {
                // Only the message is logged; the full exception travels inside the
                // PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'DB_fillGrid_AllTemplate_UsingSP_Gen' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Runs the same blotter procedure as the grid method but with PageNo fixed at "0", and
        /// returns the largest ROWCount value as text. It returns an empty string when the blotter
        /// code is unknown or the procedure returns no rows. The caller's where clause is passed
        /// through unchanged, without the default sort keys.
        /// </summary>
        public string DB_fillGrid_RowCount(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string ExcelFlag)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            String ProName = "";
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                parameters[0] = new SqlParameter("@I_BlotterCode", BlotterCode);
                strSQL.AppendLine("select BPLM.BPLM_Primary_Exec_Code, BWCM.Natural_Sort_Key1, BWCM.Sort_Key_AscDsc1, BWCM.Natural_Sort_Key2, BWCM.Sort_Key_AscDsc2, BWCM.Natural_Sort_Key3, BWCM.Sort_Key_AscDsc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master BWCM WITH(NOLOCK) ");
                strSQL.AppendLine("where BPLM_Id = BCM_Parent_level_id and BCM_ID = @I_BlotterCode ");
                dt1 = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt1.Rows.Count > 0)
                {
                    // As in the grid method, an Excel request swaps in the fixed
                    // MPG_Product_Catalogue_Excel procedure.
                    ProName = dt1.Rows[0]["BPLM_Primary_Exec_Code"].ToString();
                    if (ExcelFlag == "1")
                        ProName = "MPG_Product_Catalogue_Excel";
                    parameters = new IDbDataParameter[9];
                    parameters[0] = new SqlParameter("@I_Entity_ID", entityId);
                    parameters[1] = new SqlParameter("@I_User_Id", UserId);
                    parameters[2] = new SqlParameter("@I_BlotterCode", BlotterCode);
                    parameters[3] = new SqlParameter("@I_FromDate", from);
                    parameters[4] = new SqlParameter("@I_ToDate", to);
                    parameters[5] = new SqlParameter("@I_DealFacing", DealFacing);
                    parameters[6] = new SqlParameter("@I_WhereClause", WhereClause);
                    parameters[7] = new SqlParameter("@RowsPerPage", RowsPerPage);
                    parameters[8] = new SqlParameter("@PageNo", "0");
                    dt = oConn.GetDataTableFromStProc(ProName, parameters);
                }

                // dt starts as an empty table, so an unknown blotter code skips the procedure call
                // and falls through to the empty-string branch.
                if (dt.Rows.Count > 0)
                {
                    // The MAX result from Compute is unboxed directly to Int64, so the procedure's
                    // ROWCount column must come back as a bigint for this cast to succeed.
                    var sResult = (Int64)dt.Compute("MAX(ROWCount)", "");
                    return sResult.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fillGrid_RowCount' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns one blotter's column metadata, sorted numerically by Sequence so that '10'
        /// follows '9'; a Sequence value that is not numeric makes the CONVERT fail. The first
        /// three columns must stay Column_id, Blotter_Column and DataType in that order.
        /// SetCommonData reads Blotter_Column and DataType by position, from ItemArray[1] and
        /// ItemArray[2].
        /// </summary>
        public DataTable DB_Fill_Grid_Meta_Data(string Blottercode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];

            try
            {

                strSQL.AppendLine("SELECT Column_id, Blotter_Column, [DataType] , Sequence, Justification , Width ,Colour , FontWeight, Header,Filter_YN, Active_YN, Repeatable_YN, IS_LINK_YN, LINK_ACTION  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Metadata with(NOLOCK) where BlotterCode = @Blottercode order by convert(int,sequence) asc");
                parameters[0] = oConn.GetINParameter("@Blottercode", Blottercode, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Fill_Grid_Meta_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }
        /// <summary>
        /// Lists the active zoom buttons on a blotter that the login's user group may use, sorted
        /// by Display_Priority. DISTINCT applies to all four selected columns, so a button mapped
        /// to several groups of the same login appears once. Only buttons whose zoom rows have this
        /// blotter as their left side are included.
        /// </summary>
        public DataTable DB_ZoomButtonDetails(string Blottercode, string User_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[3];

            try
            {
                oLogger.LogInformationMessage("User ID:" + User_ID + ", Blotter Code:" + Blottercode);
                strSQL.AppendLine("SELECT distinct(Zoom_Button_Id), Button_Caption, Display_Priority , New_Object  ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..mpg_zoom_master with(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..mpg_button_master MBM with(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_User_Group_Mapping MBUGM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH(NOLOCK) where Zoom_Button_Id = MBM.Button_Id AND Left_Blotter_BCM_Id = @Blottercode ");
                strSQL.AppendLine("AND Zoom_Master_Active_YN = 'Y' AND Button_Active_YN = 'Y' ");
                strSQL.AppendLine("AND MBUGM.Button_id = MBM.Button_Id ");
                strSQL.AppendLine("AND MBUGM.U_ID = L.U_Id ");
                strSQL.AppendLine("AND L.L_Id = @User_Id ORDER BY Display_Priority ");
                // The blotter code is matched against Left_Blotter_BCM_Id, and the user id against
                // L.L_Id through the button-to-user-group mapping.
                parameters[0] = new SqlParameter("@Blottercode", Blottercode);
                parameters[1] = new SqlParameter("@User_Id", User_ID);
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ZoomButtonDetails' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the column pairings for one zoom button on one blotter: which left-blotter
        /// column and type map to which right-blotter column and type, the comparator, and the
        /// window width and height. Rows are sorted by Priority. Both the zoom row and its button
        /// must be active.
        /// </summary>
        public DataTable DB_ZoomViewDetails(string Blottercode, string zoomBtnID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                strSQL.AppendLine("SELECT MZM.Left_Blotter_Column,MZM.Left_Blotter_Column_DataType,MZM.New_Object,MZM.Right_Blotter_BCM_Id,MZM.Right_Blotter_Column,MZM.Right_Blotter_Column_DataType, MZM.Priority, MZM.Width, MZM.Height, MZM.Blotter_Column_Comparator  ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..mpg_zoom_master MZM with(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_Master MBM with(NOLOCK)  where Zoom_Button_Id = @zoomBtnID AND Left_Blotter_BCM_Id = @Blottercode AND MBM.Button_Id = MZM.Zoom_Button_Id ");
                strSQL.AppendLine("AND MZM.Zoom_Master_Active_YN = 'Y' AND Button_Active_YN = 'Y' ORDER BY MZM.Priority");
                parameters[0] = oConn.GetINParameter("@zoomBtnID", zoomBtnID, DbType.String);
                parameters[1] = oConn.GetINParameter("@Blottercode", Blottercode, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ZoomViewDetails' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Builds a popup link for one blotter. It looks up the blotter's exec code and view name,
        /// calls the view name as a scalar function with the parsed arguments, and joins the exec
        /// code, the session value and the function's text into a query string. An unknown blotter
        /// code or an empty function result gives an empty string.
        /// </summary>
        public string DB_Get_MPGPAG_QueryString(string FunctionParam, string BCMID, string SessionVarID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            String MPGPGFunctionName = "";
            string MPGPGPrimExecCode = "";
            try
            {
                strSQL.AppendLine("SELECT BPLM.BPLM_primary_exec_code,BPLM.BPLM_ViewName FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master BWCM WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE BPLM.BPLM_Id = BWCM.BCM_Parent_level_id");
                strSQL.AppendLine("AND BCM_ID = @BCMID");
                parameters[0] = oConn.GetINParameter("@BCMID", BCMID, DbType.String);
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    strSQL = new StringBuilder();
                    // The arguments are bound as @FnArg0, @FnArg1 and so on, in order. Two
                    // arguments produce select [dbo].[V](@FnArg0,@FnArg1), and an empty
                    // FunctionParam produces select [dbo].[V]().
                    IDbDataParameter[] functionArgs = ParseFunctionArguments(FunctionParam);
                    // BPLM_ViewName is used as the name of a scalar function under dbo, written
                    // inside square brackets.
                    strSQL.AppendLine("select [dbo].[" + dt.Rows[0]["BPLM_ViewName"].ToString() + "](" + string.Join(",", functionArgs.Select(p => p.ParameterName)) + ")");
                    MPGPGFunctionName = oConn.ExecuteStringScalar(strSQL.ToString(), functionArgs, "");
                    if (MPGPGFunctionName != "")
                    {
                        // For example, exec code 'P', SessionVarID '7' and function result '&K=1'
                        // give 'P?SessionVarID=7&K=1&Master_Popup=POPUP'. The function's text is
                        // appended directly after the session value, with nothing added between
                        // them.
                        MPGPGPrimExecCode = MPGPGPrimExecCode + dt.Rows[0]["BPLM_primary_exec_code"]?.ToString() + "?SessionVarID=" + SessionVarID + MPGPGFunctionName + "&Master_Popup=POPUP";
                    }
                }
                else
                {
                    MPGPGPrimExecCode = "";
                }
                return MPGPGPrimExecCode;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_MPGPAG_QueryString' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        // Turns a comma separated list of SQL literals (quoted strings, numbers, NULL) into bound parameters
        private static IDbDataParameter[] ParseFunctionArguments(string functionParam)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            // Each match takes one literal from the front of the remaining text, together with any
            // whitespace and a following comma. Group 1 is a quoted string with an optional N
            // prefix, where two quotes in a row stand for one. Group 2 is an optional sign, digits
            // and an optional fraction. Group 3 is the word NULL in any case. The ^ anchor makes
            // literals contiguous, so anything else in the list stops the parse.
            Regex literal = new Regex(@"^(?:N?'((?:[^']|'')*)'|([-+]?\d+(?:\.\d+)?)|(NULL))\s*(?:,\s*|$)", RegexOptions.IgnoreCase);
            // A null argument list is treated as empty, which produces no parameters at all.
            string rest = (functionParam ?? string.Empty).Trim();
            while (rest.Length > 0)
            {
                Match m = literal.Match(rest);
                // Input such as a column name, an expression, or two literals without a comma
                // between them fails here. The calling method wraps the ArgumentException in
                // PelroRioServiceException.
                if (!m.Success)
                    throw new ArgumentException("Unsupported function argument list.", "functionParam");
                // For "'it''s', -3.5, null" the loop yields @FnArg0 = it's, @FnArg1 = the text
                // -3.5 and @FnArg2 = DBNull. Numbers are bound as their text, not as numeric
                // values.
                object value = m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'")
                    : m.Groups[2].Success ? (object)m.Groups[2].Value : DBNull.Value;
                args.Add(new SqlParameter("@FnArg" + args.Count.ToString(), value));
                // A trailing comma is consumed along with the last literal, so the input '1,'
                // yields a single parameter and the loop ends.
                rest = rest.Substring(m.Length);
            }
            return args.ToArray();
        }
        // MDS DB_Get_CombineColumns_For_ColumnID
        public DataTable DB_Get_CombineColumns_For_ColumnID(string columnIdList)
        {
            // Returns the combine-column search mappings for a comma-separated list of column ids.
            // The whole list goes in as one parameter to ParmsToList with ',' as the separator,
            // and ColumnId is matched against that function's value column.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                parameters[0] = new SqlParameter("@columnIdList", columnIdList);
                strSQL.AppendLine("select CC_ID,ColumnId,Column_Name,Combine_Col_ID,Combine_Column_Name,Created_At,Created_by from " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Combine_Column_Search_Mapping WITH(NOLOCK)");
                strSQL.AppendLine("where ColumnId in  (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@columnIdList,',') )");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CombineColumns_For_ColumnID' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns the three natural sort keys and their directions for one blotter; these are the
        /// same fields DB_fillGrid_AllTemplate_UsingSP_Gen reads to build its default ORDER BY.
        /// </summary>
        public DataTable DB_Get_SortKeys(string BlotterCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                parameters[0] = new SqlParameter("@BlotterCode", BlotterCode);
                strSQL.AppendLine("select Natural_Sort_Key1, Sort_Key_AscDsc1, Natural_Sort_Key2, Sort_Key_AscDsc2, Natural_Sort_Key3, Sort_Key_AscDsc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE BCM_ID = @BlotterCode");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_SortKeys' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns BCM_Level_Specifier for one blotter id, or an empty string when the id is
        /// unknown. This is the column that DB_get_blottercode and DB_Get_BCM_ID filter on when
        /// they are asked for 'Primary'.
        /// </summary>
        public string DB_Get_BCMLevelSpec(string BlotterCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                parameters[0] = new SqlParameter("@BlotterCode", BlotterCode);
                strSQL.AppendLine("select BCM_Level_Specifier from  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE BCM_ID = @BlotterCode");
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["BCM_Level_Specifier"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_BCMLevelSpec' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns BCM_datefilteron for one blotter id. An unknown id gives an empty string, and so
        /// does a stored NULL, because DBNull.ToString() is empty.
        /// </summary>
        public string DB_Get_DateFilterOn_ColumnName(string BlotterCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                parameters[0] = new SqlParameter("@BlotterCode", BlotterCode);
                strSQL.AppendLine("select BCM_datefilteron from  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE BCM_ID = @BlotterCode");
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["BCM_datefilteron"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_DateFilterOn_ColumnName' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Resolves a blotter code to its id under the same visibility rules as DB_get_blottercode:
        /// active, mapped to the login's user group, and backed by an existing procedure. When
        /// several rows match, the first by long name is returned; when none match, the result is
        /// an empty string.
        /// </summary>
        public string DB_Get_BCM_ID(String BCMLevelSpec, String User_ID, String BCM_Code)
        {
            String BCM_ID = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = new SqlParameter("@User_Id", User_ID);
                parameters[1] = new SqlParameter("@BCM_Code", BCM_Code);
                strSQL.AppendLine("SELECT BWCM.BCM_ID");
                strSQL.AppendLine("    ,BWCM.BCM_LONG_NAME");
                strSQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_type_master WTM WITH (NOLOCK)");
                strSQL.AppendLine("    ,  " + PELRORIO_DBN.Instance().CommonDBName + "..blotter_workflow_Code_Master BWCM WITH (NOLOCK)");
                strSQL.AppendLine("  ,  " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Code_User_Group_Mapping CUGM WITH (NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH (NOLOCK)");
                strSQL.AppendLine("    ,  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH (NOLOCK)");
                strSQL.AppendLine("JOIN sys.objects ON object_id = OBJECT_ID(BPLM_Primary_Exec_Code)");
                strSQL.AppendLine("    AND type IN (");
                strSQL.AppendLine("        N'P'");
                strSQL.AppendLine("        ,N'PC'");
                strSQL.AppendLine("        )");
                strSQL.AppendLine("WHERE BWCM.BCM_WTM_id = WTM.WTM_ID");
                strSQL.AppendLine("    AND BWCM.BCM_Parent_level_id = BPLM.BPLM_Id ");
                strSQL.AppendLine("    AND CUGM.Blotter_code_id = BWCM.BCM_ID ");
                strSQL.AppendLine("    AND L.U_Id = CUGM.U_ID ");
                strSQL.AppendLine("    AND BWCM.BCM_Code = @BCM_Code ");
                if (BCMLevelSpec == "Primary")
                {
                    strSQL.AppendLine(" AND BWCM.BCM_Level_Specifier = 'Primary'");
                }
                strSQL.AppendLine(" AND BPLM.BPLM_Active_YN = 'Y' AND BWCM.BCM_ActiveYN = 'Y' AND L.L_Id = @User_Id Order By BWCM.BCM_LONG_NAME ");
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    BCM_ID = dt.Rows[0]["BCM_ID"].ToString();
                    return BCM_ID;
                }
                else
                {
                    return BCM_ID;
                }

            }
            catch (Exception ex)
            {
                // Failures here are logged under the label 'DB_get_blottercode', so log searches
                // for this method need that text.
                oLogger.LogErrorMessage("Error in function 'DB_get_blottercode' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        // DB_Get_GraphDetails
        internal DataTable DB_Get_GraphDetails(string BlotterCode)
        {
            // Returns one blotter's graph settings: the BCM_GraphYN flag, two X-axis columns, the
            // graph type and the Y-axis column. Each value is returned exactly as stored, with no
            // checking.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                parameters[0] = new SqlParameter("@BlotterCode", BlotterCode);
                strSQL.AppendLine("select BCM_GraphYN, BCM_XAxis1, BCM_XAxis2, BCM_GraphType, BCM_YAxis from  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE BCM_ID = @BlotterCode");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_GraphDetails' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        public bool DB_UpdateToggleRow(string ToggleKey, string ToggleSP, string RowIndex)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                parameters[0] = new SqlParameter("@ToggleKey", ToggleKey);
                parameters[1] = new SqlParameter("@RowIndex", RowIndex);
                if (oConn.ExecuteStoredProc(ToggleSP, parameters))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateToggleRow' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Cuts a table into batches of at most batchSize rows for parallel formatting; each batch
        /// is an independent copy with the original schema. For example, 800 rows with batch 500
        /// give Table_0 with 500 rows and Table_1 with 300 rows, and 12000 rows with batch 5000
        /// give batches of 5000, 5000 and 2000.
        /// </summary>
        private List<DataTable> SplitTable(DataTable originalTable, int batchSize)
        {
            List<DataTable> tables = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                tables = new List<DataTable>();
                DataTable newDt = new DataTable();
                // Clone copies only the columns, so newDt starts empty and collects the rows of
                // one batch at a time.
                newDt = originalTable.Clone();
                int RowCount = 0;
                int NewTableCount = 0;
                int totalRow = originalTable.Rows.Count;

                // A table that fits into one batch is returned as a single full copy, and that
                // copy keeps originalTable's own name.
                if (totalRow <= batchSize)
                {
                    newDt.TableName = "Table_" + NewTableCount.ToString();
                    newDt = originalTable.Copy();
                    tables.Add(newDt.Copy());
                }
                else
                {
                    for (int i = 0; i < totalRow; i++)
                    {
                        newDt.NewRow();
                        newDt.ImportRow(originalTable.Rows[i]);
                        // The last-row test comes first, so the final partial batch is emitted
                        // without advancing RowCount. With 800 rows and batch 500, i = 499 closes
                        // Table_0 through the RowCount branch, and i = 799 closes Table_1 here.
                        if ((i + 1) == totalRow)
                        {
                            newDt.TableName = "Table_" + NewTableCount.ToString();
                            // Copy takes a snapshot of the batch before Rows.Clear empties newDt
                            // for the next one. Without the copy, every list entry would point at
                            // the same emptied table.
                            tables.Add(newDt.Copy());
                            newDt.Rows.Clear();
                            NewTableCount++;
                        }
                        else if (++RowCount == batchSize)
                        {
                            newDt.TableName = "Table_" + NewTableCount.ToString();
                            tables.Add(newDt.Copy());
                            newDt.Rows.Clear();
                            NewTableCount++;
                            RowCount = 0;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown. The caller receives whatever batches were
                // added before the failure, or null if the failure came before the list was
                // created.
                oLogger.LogErrorMessage("Error in function 'SplitTable' " + (ex.InnerException ?? ex).ToString());

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return tables;
        }
        /// <summary>
        /// Fills a newly inserted row with "" in String columns and 0 in Int32 columns; columns of
        /// any other type keep their default value. SetDataFormatting calls it on each row it
        /// inserts for a pipe-delimited value. Errors are logged and not rethrown.
        /// </summary>
        private void InitRow(DataTable dtData, int rowIndex)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The type names are collected first and then compared as full names such as
                // System.String, so only these two exact types are initialised.
                string[] types = new string[dtData.Columns.Count];
                int i = 0;
                foreach (DataColumn col in dtData.Columns)
                {
                    types[i] = col.DataType.ToString();

                    i++;
                }
                for (int j = 0; j < dtData.Columns.Count; j++)
                {
                    if (types[j].Equals("System.String"))
                    {
                        dtData.Rows[rowIndex][j] = "";
                    }
                    else if (types[j].Equals("System.Int32"))
                    {
                        dtData.Rows[rowIndex][j] = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'InitRow' " + (ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Formats the grid rows for display using the blotter's metadata. It drops columns that
        /// have no metadata row and splits the rows into batches. Up to three batches at a time go
        /// through SetDataFormatting, and the results are merged back in their original order. With
        /// no input rows it returns an empty table, and the caller then keeps the raw data.
        /// </summary>
        private DataTable startDataAutoFormatting(DataTable dtData, DataTable dtmetadata)
        {
            DataTable dtSchema = new DataTable();
            List<DataTable> tableList = null;
            ConcurrentDictionary<int, DataTable> GetComboData = null;
            List<DataRow> lretunTable = null;
            Dictionary<string, Dictionary<string, string>> dictVal = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ------- CONCURRENT DICTIONARY -----//
                GetComboData = new ConcurrentDictionary<int, DataTable>();

                if (dtData != null && dtData.Rows.Count > 0)
                {
                    // ------- REMOVE ADDITIONAL COLUMN FROM DATATABLE IF NOT IN METADATA -----//
                    if (dtmetadata != null && dtmetadata.Rows.Count > 0)
                    {
                        // columnNames is the live collection, so removing a column shrinks Count
                        // and moves later columns left. With columns A, B and C where only B lacks
                        // metadata, B is removed at index 1, colIndex-- steps back, and C is
                        // checked next at index 1.
                        DataColumnCollection columnNames = dtData.Columns;
                        if (columnNames != null && columnNames.Count > 0)
                        {
                            for (int colIndex = 0; colIndex < columnNames.Count; colIndex++)
                            {
                                // A column is kept when some metadata row has the same
                                // Blotter_Column. The name is quoted into a Select filter, so
                                // matching follows DataTable rules, which are case-insensitive
                                // unless CaseSensitive is set.
                                if (dtmetadata.Select("Blotter_Column = '" + columnNames[colIndex].ColumnName + "'").Length == 0)
                                {
                                    dtData.Columns.Remove(columnNames[colIndex].ColumnName);
                                    dtData.AcceptChanges();
                                    colIndex--;
                                }
                            }
                        }
                    }

                    // ------- CALCULATE BATCH SIZE FOR PARALLEL PROCESSING -----//
                    int batchSize = 100;
                    // The starting value of 100 is always replaced. Up to 999 rows use batches of
                    // 500, so 800 rows make two batches. Larger tables use batches of 5000, so
                    // 1200 rows make one batch and 12000 rows make three.
                    if (dtData.Rows.Count <= 999)
                        batchSize = 500;
                    else
                        batchSize = 5000;

                    // ------- SPLIT DATA TABLE FOR PARALLEL PROCESSING-----//
                    tableList = SplitTable(dtData, batchSize);
                }

                // ------- PARALLEL PROCESSING START-----//
                if (tableList != null && tableList.Count > 0)
                {
                    //-------- SETTING COMMON DATA -----//
                    SetCommonData(dtmetadata, out dictVal);

                    //------- CREATING PARALLEL OBJECT ------//
                    ParallelOptions po = new ParallelOptions()
                    {
                        MaxDegreeOfParallelism = 3
                    };
                    DataTable table = null;

                    // At most three batches are formatted at once. All of them read the same
                    // dictVal and metadata, which are only read during formatting.
                    oLogger.LogInformationMessage("...starting parallel processing...  ");
                    Parallel.For(0, tableList.Count, po, index =>
                    {
                        try
                        {
                            //-------- PROCESS (PARALLEL) -----//
                            table = SetDataFormatting(tableList[index], dtmetadata, dictVal);
                            // Each result is stored under its batch index, so the merge can
                            // restore the original row order whatever order the batches finish in.
                            GetComboData.TryAdd(index, table);
                        }
                        catch (Exception)
                        {
                            // An exception inside a batch is not rethrown. That batch has no entry
                            // in GetComboData, so the merge skips its index.
                            if (table == null)
                                oLogger.LogDebugMessage("In function startDataAutoFormatting. Table is null at index: " + index);
                        }
                    });
                    oLogger.LogInformationMessage("...End of parallel processing...");

                }

                // ------- PARALLEL OPERATION COMPLETE -----//

                //------- REFACTORING THE CONCURRENT BAG -----//
                if (GetComboData != null && GetComboData.Count > 0)
                {
                    // Walks the batch indexes in ascending order and appends the rows of each
                    // stored, non-empty batch. After the last index, dtSchema holds all the
                    // collected rows in their original order.
                    lretunTable = new List<DataRow>();
                    for (int i = 0; i < tableList.Count; i++)
                    {
                        if (GetComboData.ContainsKey(i))
                        {
                            DataTable tempvalues = null;

                            //------- 1 - GET THE DATA -----//
                            if (GetComboData.TryGetValue(i, out tempvalues))
                            {
                                if (tempvalues != null && tempvalues.Rows.Count > 0)
                                {
                                    //------ 2 - REFACTORING-----//
                                    lretunTable.AddRange(tempvalues.Rows.Cast<DataRow>());
                                }
                            }
                        }
                        // merging the tables
                        //------ 3 - COPY TO TABLE -----//
                        dtSchema = lretunTable.CopyToDataTable();
                    }
                }
                // ------- REFACTORING COMPLETE -----//

            }
            catch (FormatException ex)
            {
                // A FormatException is logged and rethrown as it is. Any other exception is logged
                // with its inner exception and rethrown as a plain Exception that carries only the
                // message.
                oLogger.LogErrorMessage("Error in function 'startDataAutoFormatting' while formatting data " + ex.ToString());
                throw ex;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'startDataAutoFormatting' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                // Setting these locals to null does not affect dtSchema, which is returned after
                // the finally block.
                tableList = null;
                lretunTable = null;
                GetComboData = null;
                dictVal = null;
            }
            return dtSchema;
        }



        /// <summary>
        /// INTERNAL FORMATTING FUNCTION - CAN HANDLE ALL DATA TYPES
        /// </summary>
        /// <param name="strDataType"></param>
        /// <param name="strVal"></param>
        /// <returns></returns>
        private string checkDataType(string strDataType, string strVal)
        {
            // Turns one cell's text into display text according to its metadata type. Empty input
            // returns an empty string, and text that fails to parse as the target type is returned
            // unchanged. lock(this) serializes the calls from the three parallel batch workers, so
            // only one value on this instance is formatted at a time.
            lock (this)
            {
                string strData = string.Empty;
                try
                {
                    #region SWITCH TO CHECK VALS PER METADATA DATATYPE SET 
                    switch (strDataType)
                        {
                            // For example, '42' stays '42' and ' 7' becomes '7', because integer
                            // parsing allows surrounding white space. '4.5' throws FormatException
                            // and is returned unchanged.
                            case "INTEGER":
                                int intVal = 0;
                                if (!string.IsNullOrEmpty(strVal))
                                {
                                    try
                                    {
                                        intVal = Convert.ToInt32(strVal);
                                        strData = intVal.ToString();
                                    }
                                    catch (FormatException ex)
                                    {
                                        strData = strVal;
                                    }
                                }
                                break;
                            // Parsed with the current culture and shown with two decimals, so in a
                            // culture that uses '.' as the decimal point, '3.14159' becomes
                            // '3.14'.
                            case "FLOAT":
                                float fltVal = 0;
                                if (!string.IsNullOrEmpty(strVal))
                                {
                                    try
                                    {
                                        fltVal = Convert.ToSingle(strVal);
                                        strData = String.Format("{0:0.00}", fltVal);
                                    }
                                    catch (FormatException ex)
                                    {
                                        strData = strVal;
                                    }
                                }
                                break;
                            // Int64.Parse accepts values beyond the Int32 range, so '9000000000'
                            // is returned as '9000000000'.
                            case "LONG":
                                Int64 int64Val = 0;
                                if (!string.IsNullOrEmpty(strVal))
                                {
                                    try
                                    {
                                        int64Val = Int64.Parse(strVal);
                                        strData = int64Val.ToString();
                                    }
                                    catch (FormatException ex5)
                                    {
                                        strData = strVal;
                                    }
                                }
                                break;
                            // Converts through Convert.ToInt64 and produces the same digits as
                            // LONG for valid input.
                            case "BIGINT":
                                Int64 bIntVal = 0;
                                if (!string.IsNullOrEmpty(strVal))
                                {
                                    try
                                    {
                                        bIntVal = Convert.ToInt64(strVal);
                                        strData = bIntVal.ToString();
                                    }
                                    catch (FormatException ex6)
                                    {
                                        strData = strVal;
                                    }
                                }
                                break;
                            // Shown with four decimals, so '2.5' becomes '2.5000' in a culture
                            // that uses '.' as the decimal point.
                            case "DOUBLE":
                                double dblVal = 0;
                                if (!string.IsNullOrEmpty(strVal))
                                {
                                    try
                                    {
                                        dblVal = Convert.ToDouble(strVal);
                                        strData = String.Format("{0:0.0000}", dblVal);
                                    }
                                    catch (FormatException ex3)
                                    {
                                        strData = strVal;
                                    }
                                }
                                break;
                            // The NUMERIC and AMOUNT cases share one shape. An exact '0' after
                            // trimming is returned as given. Other text is parsed as a decimal
                            // using the invariant culture and Float style, which allows a sign, a
                            // '.', an exponent and surrounding spaces but no thousands separator.
                            // It is then written with this case's pattern, and text that does not
                            // parse comes back as it is. Under NUMERIC1, '12.34' gives '12.3',
                            // while '1,234.5' fails to parse and is returned unchanged.
                            case "NUMERIC1":
                                try
                                {
                                    decimal dVal2 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        // The zero check compares the trimmed text but keeps the
                                        // original, so ' 0 ' stays ' 0 '. Only the exact text '0'
                                        // skips formatting.
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal2))
                                        {
                                            strData = String.Format("{0:0.0}", dVal2);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal2)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Two decimals: '12.3456' gives '12.35', and '1e3' parses through the
                            // exponent flag to give '1000.00'.
                            case "NUMERIC2":

                                try
                                {
                                    decimal dVal3 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        // Because only the exact text '0' is kept as it is, '0.0'
                                        // still goes through TryParse and comes out as '0.00' in
                                        // this case.
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal3))
                                        {
                                            strData = String.Format("{0:0.00}", dVal3);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal3)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Three decimals: '1.5' becomes '1.500'. The output uses the current
                            // culture's decimal separator even though parsing uses the invariant
                            // culture.
                            case "NUMERIC3":
                                try
                                {
                                    decimal dVal4 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal4))
                                        {
                                            strData = String.Format("{0:0.000}", dVal4);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal4)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Four decimals: '-0.12' becomes '-0.1200'.
                            case "NUMERIC4":
                                try
                                {
                                    decimal dVal5 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal5))
                                        {
                                            strData = String.Format("{0:0.0000}", dVal5);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal5)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Five decimals: '0.1' becomes '0.10000'.
                            case "NUMERIC5":
                                try
                                {
                                    decimal dVal6 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal6))
                                        {
                                            strData = String.Format("{0:0.00000}", dVal6);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal6)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Six decimals: '2' becomes '2.000000'.
                            case "NUMERIC6":
                                try
                                {
                                    decimal dVal7 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal7))
                                        {

                                            strData = String.Format("{0:0.000000}", dVal7);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal7)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Group separators and no decimals. With comma grouping, '1234567.89'
                            // is rounded to '1,234,568'.
                            case "AMOUNT":
                                try
                                {
                                    decimal dVal8 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal8))
                                        {
                                            strData = string.Format("{0:#,##0}", dVal8);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal8)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Group separators and one decimal: '1234.56' becomes '1,234.6'.
                            case "AMOUNT1":
                                try
                                {
                                    decimal dVal9 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal9))
                                        {
                                            strData = string.Format("{0:#,##0.0}", dVal9);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal9)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Group separators and two decimals: '-1234.5' becomes '-1,234.50',
                            // with the sign kept.
                            case "AMOUNT2":
                                try
                                {
                                    decimal dVal1 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal1))
                                        {
                                            strData = string.Format("{0:#,##0.00}", dVal1);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal1)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Group separators and three decimals: '1e6' parses through the
                            // exponent flag and becomes '1,000,000.000'.
                            case "AMOUNT3":
                                try
                                {
                                    decimal dVal10 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal10))
                                        {
                                            strData = string.Format("{0:#,##0.000}", dVal10);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal10)
                                {
                                    strData = strVal;
                                }
                                break;
                            // AMOUNT4, AMOUNT5 and AMOUNT6 extend the same grouped pattern to
                            // four, five and six decimals.
                            case "AMOUNT4":
                                try
                                {
                                    decimal dVal11 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal11))
                                        {
                                            strData = string.Format("{0:#,##0.0000}", dVal11);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal11)
                                {
                                    strData = strVal;
                                }
                                break;
                            case "AMOUNT5":
                                try
                                {
                                    decimal dVal12 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal12))
                                        {
                                            strData = string.Format("{0:#,##0.00000}", dVal12);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal12)
                                {
                                    strData = strVal;
                                }
                                break;
                            case "AMOUNT6":
                                try
                                {
                                    decimal dVal13 = 0;
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        if (strVal.Trim().Equals("0"))
                                        {
                                            strData = strVal;
                                        }
                                        else if (decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dVal13))
                                        {
                                            strData = string.Format("{0:#,##0.000000}", dVal13);
                                        }
                                        else
                                        {
                                            strData = strVal;
                                        }
                                    }
                                }
                                catch (FormatException sVal13)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Parsed with Convert.ToDateTime under the current culture and written
                            // as a two-digit day, an abbreviated month name and a four-digit year
                            // joined by hyphens. Text that cannot be parsed throws FormatException
                            // and is returned unchanged.
                            case "DATE":
                                try
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        DateTime DVal = Convert.ToDateTime(strVal);
                                        strData = DVal.ToString("dd-MMM-yyyy");
                                    }
                                }
                                catch (FormatException sVal14)
                                {
                                    strData = strVal;
                                }
                                break;
                            // In a format string, '/' stands for the culture's date separator,
                            // which need not be a slash. Replacing '-' forces slashes in cultures
                            // whose separator is a hyphen.
                            case "DATE1":
                                try
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        DateTime DVal1 = Convert.ToDateTime(strVal);
                                        strData = DVal1.ToString("dd/MM/yyyy").Replace('-', '/');
                                    }
                                }
                                catch (FormatException sVal15)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Eight digits with no separators: day, then month, then four-digit
                            // year.
                            case "DATE2":
                                try
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        DateTime DVal2 = Convert.ToDateTime(strVal);
                                        strData = DVal2.ToString("ddMMyyyy");
                                    }
                                }
                                catch (FormatException sVal16)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Eight digits with the year first, so these strings sort
                            // alphabetically in date order.
                            case "DATE3":
                                try
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        DateTime DVal3 = Convert.ToDateTime(strVal);
                                        strData = DVal3.ToString("yyyyMMdd");
                                    }
                                }
                                catch (FormatException sVal17)
                                {
                                    strData = strVal;
                                }
                                break;
                            // The same day, month-name and year form as DATE, followed by the time
                            // on a 24-hour clock with seconds.
                            case "DATETIME":
                                try
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        strData = Convert.ToDateTime(strVal).ToString("dd-MMM-yyyy HH:mm:ss");
                                    }
                                }
                                catch (FormatException sVal18)
                                {
                                    strData = strVal;
                                }
                                break;
                            // Types not listed in this switch are passed through unchanged; only
                            // empty input is returned as an empty string.
                            default:
                                try
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                    {
                                        strData = strVal;
                                    }
                                }
                                catch (FormatException sVal19)
                                {
                                    strData = strVal;
                                }
                                break;
                        } 
                    #endregion
                }
                catch (Exception ex)
                {
                }
                // Exceptions other than FormatException end in the empty catch above, and strData
                // is returned as it stood at that point. For example, '99999999999' under INTEGER
                // overflows Int32 and arrives there while strData is still empty.
                return strData;
            }
        }



        /// <summary>
        /// FORMATTING THE STRING RECIEVED
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="dtMetadata"></param>
        /// <param name="dictVal"></param>
        public DataTable SetDataFormatting(DataTable dtData, DataTable dtmetadata, Dictionary<string, Dictionary<string, string>> dictVal)
        {
            // Expands and formats one batch. First, for each row whose repeatable columns contain
            // '|', it inserts extra rows so that each value gets its own row. Then it copies every
            // cell into a new table of string columns, formats the cells of typed columns through
            // checkDataType and turns empty cells into DBNull. The batch table passed in is
            // modified in place. With no rows or no metadata, the result is an empty table without
            // columns.
            Dictionary<string, Dictionary<string, string>> dictMetadataVal = null;
            Dictionary<string, string> dictDataTypeData = null;
            Dictionary<string, string> dicRepeatableData = null;
            DataTable formattedData = new DataTable();
            //------ ListDictionary ---so get the values on the basis of index------//
            ArrayList listRepeatableData = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //-----------------FORMATTED DATATABLE INITIALIZATION------------//
                if (dtData != null && dtData.Rows.Count > 0 && dtmetadata != null && dtmetadata.Rows.Count > 0)
                {
                    // Columns are recreated by name only, so every result column has the default
                    // string type and formatted values are stored as text.
                    foreach (DataColumn col in dtData.Columns)
                    {
                        //------ Add columns in formatted datatable---//
                        formattedData.Columns.Add(col.ColumnName);
                    }
                    dictMetadataVal = dictVal;
                    if (dictMetadataVal != null && dictMetadataVal.Count > 0)
                    {
                        // These keys must match the ones SetCommonData adds. A dictVal that lacks
                        // either key throws KeyNotFoundException here.
                        dictDataTypeData = dictMetadataVal["DataTypeData"];
                        dicRepeatableData = dictMetadataVal["RepeatableYN"];
                    }
                    if (dicRepeatableData != null && dicRepeatableData.Count > 0)
                    {
                        List<string> lstKeys = new List<string>(dicRepeatableData.Keys);
                        if (lstKeys != null && lstKeys.Count > 0)
                        {
                            int Count = 0;
                            listRepeatableData = new ArrayList();
                            // recordIndex walks the live row list, so rows inserted for repeatable
                            // values are visited next. Their values contain no '|', so they pass
                            // through unchanged.
                            for (int recordIndex = 0; recordIndex < dtData.Rows.Count; recordIndex += 1)
                            {
                                listRepeatableData.Clear();
                                //--count 0 is a flag to determine if there is any (multi-batch) data in the first row of data table
                                int count = 0;
                                foreach (string keyString in lstKeys)
                                {
                                    // Each repeatable column adds either its pipe-split array or
                                    // an empty-string placeholder. This keeps listRepeatableData
                                    // aligned by position with lstKeys.
                                    if (dtData.Rows[recordIndex][keyString].ToString().Contains("|"))
                                    {
                                        count = 1;
                                        // Count is the number of pipes in the last repeatable
                                        // column that has any, and it is the number of steps run
                                        // below. For example, 'a|b' gives Count 1.
                                        Count = dtData.Rows[recordIndex][keyString].ToString().Split('|').Length - 1;
                                        listRepeatableData.Add(dtData.Rows[recordIndex][keyString].ToString().Split('|'));
                                    }
                                    else
                                    {
                                        string Empty = string.Empty;
                                        listRepeatableData.Add(Empty);
                                    }

                                }

                                // ------ Count 0 = no (multi-batch) data in the first row of data table
                                // no data found after split, go ahead with normal operations

                                if (count == 1)
                                {
                                    Int32 iCount = 0;
                                    //----------- first row has repeatable values so add the first repeatable value----//
                                    //----------- there will be N-1 delimiter items (<del> * count <del>) here
                                    # region Handling (multi-batch) data in respective rows
                                    for (int j = 0; j < Count; j++)
                                    {
                                        // iCount is the row count at the start of step j.
                                        // Comparing against it lets only the first repeatable
                                        // column in a step insert a row, so the other columns
                                        // write into that same new row.
                                        iCount = dtData.Rows.Count;
                                        for (int i = 0; i < listRepeatableData.Count; i++)
                                        {
                                            //--------------HIGHEST LEVEL LOOP (Count)----------------//
                                            //-LOOP PER COUNT - SCOOP UP CURR AND NEXT IN COUNT{J} -//
                                            //we are assuming that only one column out of all the columns has more than one data,



                                            if (listRepeatableData[i] != null && !listRepeatableData[i].Equals(""))
                                            {
                                                // check to accomodate for empty or delimited only data stret
                                                string[] Records = (string[])listRepeatableData[i];

                                                //-----------FIRST INDEX VALUE OF ALL KEY FIELDS STACKED IN THIS RECORD - TAKEN USING J----------//
                                                if (j == 0)
                                                {
                                                    // In the first step the original row keeps only the
                                                    // first segment of each pipe-delimited column.
                                                    dtData.Rows[recordIndex][lstKeys[i]] = Records[j];
                                                }
                                                //-------------- CHECKING IF THERE IS DATA IN THIS RECORD - J+1 AND J--------//
                                                // in first run, with empty not just delim in second
                                                if ((j == 0 && !Records[j + 1].Equals(" ")) || (!Records[j].Equals(" ")))
                                                {
                                                    // A segment that is a single space is treated as
                                                    // empty by this test and does not create or fill a
                                                    // row.
                                                    if (iCount == dtData.Rows.Count)
                                                    {
                                                        // For a row whose repeatable column holds 'a|b',
                                                        // step 0 sets the row to 'a', inserts a new row
                                                        // directly below it and initialises it through
                                                        // InitRow. It then writes 'b' into that row.
                                                        // Repeatable columns without a pipe are left
                                                        // untouched on the new row.
                                                        DataRow row = dtData.NewRow();
                                                        // InsertAt places the row at recordIndex + 1 and
                                                        // pushes all later rows down by one.
                                                        dtData.Rows.InsertAt(row, recordIndex + 1);
                                                        //-------- CALL CORRECT ROW INITIALIZATION
                                                        InitRow(dtData, recordIndex + 1);
                                                    }
                                                    //-------------ASSIGN THE NEXT IN COUNT AND TO NEXT RECORD
                                                    dtData.Rows[recordIndex + 1][lstKeys[i]] = Records[j + 1];
                                                }
                                                //--------------END OF IF(EACH RECORD)----------------//
                                            }
                                        }
                                    }
                                    # endregion

                                }
                            }

                        }
                    }

                    //-------- CONVERSION WITH FORMATTING CODE (CHECKVALSINDATATABLE)
                    if (dtData.Rows.Count > 0)
                    {
                        // Formatting runs after the splitting, so values on inserted rows are
                        // formatted like every other row.
                        int rows = dtData.Rows.Count;
                        int cols = dtData.Columns.Count;
                        for (int a = 0; a < rows; a++)
                        {
                            formattedData.Rows.Add();
                            for (int b = 0; b < cols; b++)
                            {
                                //-----------USING A GLOBAL DICTIONARY TO RETIEVE DATATYPES BY COLUMN NAME------------//
                                if (dictDataTypeData != null && dictDataTypeData.ContainsKey(dtData.Columns[b].Caption))
                                {
                                    // Null, DBNull and empty text all become DBNull in the result,
                                    // because DBNull converts to an empty string.
                                    if (dtData.Rows[a][b] == null || dtData.Rows[a][b].ToString() == "")
                                    {
                                        formattedData.Rows[a][b] = DBNull.Value;
                                    }
                                    else
                                    {
                                        string strData = string.Empty;
                                        // Caption equals ColumnName unless it has been set, so the
                                        // type lookup works by column name, as SetCommonData
                                        // stored it.
                                        String dataType = dictDataTypeData[dtData.Columns[b].Caption];
                                        // checkDataType takes the instance lock, so this call
                                        // waits while another batch is formatting a value.
                                        strData = checkDataType(dataType, dtData.Rows[a][b].ToString());
                                        formattedData.Rows[a][b] = strData;
                                    }
                                }
                                else
                                {
                                    // Columns without a date, amount or number type are copied as
                                    // they are, apart from the empty-to-DBNull rule.
                                    if (dtData.Rows[a][b] == null || dtData.Rows[a][b].ToString() == "")
                                    {
                                        formattedData.Rows[a][b] = DBNull.Value;
                                    }
                                    else
                                    {
                                        formattedData.Rows[a][b] = dtData.Rows[a][b];
                                    }
                                }
                            }
                        }
                    }
                    //--------------END OF FOR LOOPS ON DATATABLE---------------//
                }
                // The finally block sets formattedData to null only after this return value has
                // been captured, so the caller still receives the table.
                return formattedData;
            }
            catch (FormatException ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SetDataFormatting' " + (ex.InnerException ?? ex).ToString());
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                if (dictMetadataVal != null)
                { dictMetadataVal = null; }
                if (dictDataTypeData != null)
                { dictDataTypeData = null; }
                if (dicRepeatableData != null)
                { dicRepeatableData = null; }
                if (listRepeatableData != null)
                { listRepeatableData = null; }
                formattedData = null;
            }
        }


        /// <summary>
        /// -SUB-ROUTINE FOR FORMATTING - COMMON DATA CHECK
        /// -PR(current level)<---data, Pr2, Pr3 
        /// -SU(subsequent level) 
        /// </summary>
        /// <param name="dtmetadata"></param>
        /// <param name="dictVal"></param>
        private void SetCommonData(DataTable dtmetadata, out Dictionary<string, Dictionary<string, string>> dictVal)
        {
            // Six Select filters group the metadata rows: dates, amounts, integers, decimal-style
            // numbers, repeatable columns and date-times. Only filter 4 selects by the
            // Repeatable_YN flag rather than by DataType.
            string[] strMetadataColumns = new string[6];
            strMetadataColumns[0] = "DataType = 'DATE' or DataType = 'DATE1' or DataType = 'DATE2' or DataType = 'DATE3'";
            strMetadataColumns[1] = "DataType = 'AMOUNT' OR DataType = 'AMOUNT1' OR DataType = 'AMOUNT2' OR DataType = 'AMOUNT3' OR DataType = 'AMOUNT4' OR DataType = 'AMOUNT5' OR DataType = 'AMOUNT6'";
            strMetadataColumns[2] = "DataType = 'LONG' OR DataType = 'INTEGER'";
            strMetadataColumns[3] = "DataType = 'DOUBLE' OR DataType = 'FLOAT' OR DataType = 'NUMERIC1' OR DataType = 'NUMERIC2' OR DataType = 'NUMERIC3' OR DataType = 'NUMERIC4' OR DataType = 'NUMERIC5' OR DataType = 'NUMERIC6'";
            strMetadataColumns[4] = "Repeatable_YN = 'Y'";
            strMetadataColumns[5] = "DataType = 'DATETIME'";

            dictVal = null;
            Dictionary<string, string> dictDataTypeData = null;
            Dictionary<string, string> dicRepeatableData = null;
            try
            {
                // With no metadata rows, dictVal stays null. SetDataFormatting then neither splits
                // nor formats anything.
                if (dtmetadata != null && dtmetadata.Rows.Count > 0)
                {
                    //PR#Start 1 
                    dictVal = new Dictionary<string, Dictionary<string, string>>();
                    dictDataTypeData = new Dictionary<string, string>();
                    dicRepeatableData = new Dictionary<string, string>();

                    // Columns matched by the type filters go into one dictionary from column name
                    // to DataType, which SetDataFormatting uses to choose a case in checkDataType.
                    // Repeatable columns go into a second dictionary whose values are also the
                    // DataType; only its keys are read.
                    foreach (string strFilter in strMetadataColumns)
                    {
                        //SU#Start 2 - Mandatory check added in IF()
                        if (dtmetadata.Select(strFilter).Length != 0)
                        {
                            // Select runs again for every row that is read. ItemArray[1] is
                            // Blotter_Column and ItemArray[2] is DataType, because of the column
                            // order of the metadata query.
                            int iRowCount = dtmetadata.Select(strFilter).Length;
                            if (strFilter.Equals("Repeatable_YN = 'Y'"))
                            {
                                for (int i = 0; i < iRowCount; i++)
                                {
                                    //Pr3
                                    dicRepeatableData.Add(((string)dtmetadata.Select(strFilter)[i].ItemArray[1]), ((string)dtmetadata.Select(strFilter)[i].ItemArray[2]));
                                }
                            }
                            else
                            {
                                for (int i = 0; i < iRowCount; i++)
                                {
                                    // Dictionary.Add throws on a repeated key. Two metadata rows
                                    // for the same Blotter_Column whose types both fall into these
                                    // families therefore stop the formatting with an
                                    // ArgumentException.
                                    dictDataTypeData.Add(((string)dtmetadata.Select(strFilter)[i].ItemArray[1]), ((string)dtmetadata.Select(strFilter)[i].ItemArray[2]));
                                }
                            }
                        }
                        //SU#End 2
                    }
                    // These two key names are the ones SetDataFormatting looks up.
                    dictVal.Add("RepeatableYN", dicRepeatableData);
                    dictVal.Add("DataTypeData", dictDataTypeData);
                    // Return dictionary
                    //PR#End 1
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dicRepeatableData = null;
                dictDataTypeData = null;
            }
        }
        /// <summary>
        /// Searches the metadata columns whose Header contains the given text, optionally limited
        /// to one blotter code, sorted by Blotter_Column. It returns isCombineSearchColumn in
        /// addition to the grid metadata columns.
        /// </summary>
        public DataTable DB_Get_ProductSearchEngine_Meta_Data(String strBlotterCode, string blotterHeader)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[2];

            try
            {
                strSQL.AppendLine("select Column_id,Blotter_Column,DataType,Sequence,Justification,Width,Colour,FontWeight,Header,Filter_YN,Active_YN,Repeatable_YN,isCombineSearchColumn, IS_LINK_YN, LINK_ACTION from ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Metadata with(NOLOCK)");
                // The header is matched as a substring, so '%' and '_' inside it act as LIKE
                // wildcards. A null or empty header becomes '%%', which matches every non-null
                // Header.
                parameters[1] = oConn.GetINParameter("@blotterHeader", blotterHeader ?? string.Empty, DbType.String);
                strSQL.Append("where Header like '%' + @blotterHeader + '%' ");
                // An empty blotter code searches all blotters. parameters[0] then stays unset, and
                // only the header parameter is sent.
                if (strBlotterCode != "")
                {
                    parameters[0] = oConn.GetINParameter("@strBlotterCode", strBlotterCode, DbType.String);
                    strSQL.AppendLine("and BlotterCode = @strBlotterCode");
                }
                strSQL.AppendLine("order by Blotter_Column asc");
                if (strBlotterCode != "")
                {
                    return oConn.GetDataTable(strSQL.ToString(), parameters);
                }
                else
                {
                    return oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { parameters[1] });
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ProductSearchEngine_Meta_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Updates many metadata rows at once. Each item becomes one UPDATE keyed on Blotter_Column
        /// and BlotterCode, and all the statements run as one batch in a single ExecuteSQL call.
        /// The return value is the flag that call reports.
        /// </summary>
        public bool DB_Update_ProductSearchEngine_Meta_Data(DC_GetProductSearchEngineMetaData[] obj)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            // Fifteen parameters per item, laid out in blocks. Item i uses slots 15*i to 15*i+14,
            // and its names carry the suffix 15*i, so the second item sends @DataType15 through
            // @BlotterCode15.
            IDbDataParameter[] parameters = new IDbDataParameter[obj.Length * 15];
            int j = 0;
            try
            {
                for (int i = 0; i < obj.Length; i++)
                {
                    parameters[j] = oConn.GetINParameter("@DataType" + j.ToString(), obj[i].DataType, DbType.String);
                    parameters[j + 1] = oConn.GetINParameter("@Sequence" + j.ToString(), obj[i].Sequence.ToString(), DbType.String);
                    parameters[j + 2] = oConn.GetINParameter("@Justification" + j.ToString(), obj[i].Justification, DbType.String);
                    parameters[j + 3] = oConn.GetINParameter("@Width" + j.ToString(), obj[i].Width, DbType.String);
                    parameters[j + 4] = oConn.GetINParameter("@Colour" + j.ToString(), obj[i].Colour, DbType.String);
                    parameters[j + 5] = oConn.GetINParameter("@FontWeight" + j.ToString(), obj[i].FontWeight, DbType.String);
                    parameters[j + 6] = oConn.GetINParameter("@Header" + j.ToString(), obj[i].Header, DbType.String);
                    parameters[j + 7] = oConn.GetINParameter("@Active_YN" + j.ToString(), obj[i].Active_YN, DbType.String);
                    parameters[j + 8] = oConn.GetINParameter("@Filter_YN" + j.ToString(), obj[i].Filter_YN, DbType.String);
                    parameters[j + 9] = oConn.GetINParameter("@Repeatable_YN" + j.ToString(), obj[i].Repeatable_YN, DbType.String);
                    parameters[j + 10] = oConn.GetINParameter("@isCombineSearchColumn" + j.ToString(), obj[i].isCombineSearchColumn, DbType.String);
                    parameters[j + 11] = oConn.GetINParameter("@IS_LINK_YN" + j.ToString(), obj[i].IS_LINK_YN, DbType.String);
                    parameters[j + 12] = oConn.GetINParameter("@LINK_ACTION" + j.ToString(), obj[i].LINK_ACTION, DbType.String);
                    parameters[j + 13] = oConn.GetINParameter("@Blotter_Column" + j.ToString(), obj[i].Blotter_Column, DbType.String);
                    parameters[j + 14] = oConn.GetINParameter("@BlotterCode" + j.ToString(), obj[i].BlotterCode, DbType.String);
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Metadata WITH (ROWLOCK)");
                    strSQL.Append("set DataType = @DataType").Append(j).AppendLine("");
                    strSQL.Append(",Sequence = @Sequence").Append(j).AppendLine("");
                    strSQL.Append(",Justification = @Justification").Append(j).AppendLine("");
                    strSQL.Append(",Width = @Width").Append(j).AppendLine("");
                    strSQL.Append(",Colour = @Colour").Append(j).AppendLine("");
                    strSQL.Append(",FontWeight = @FontWeight").Append(j).AppendLine("");
                    strSQL.Append(",Header = @Header").Append(j).AppendLine("");
                    strSQL.Append(",Active_YN = @Active_YN").Append(j).AppendLine("");
                    strSQL.Append(",Filter_YN = @Filter_YN").Append(j).AppendLine("");
                    strSQL.Append(",Repeatable_YN = @Repeatable_YN").Append(j).AppendLine("");
                    strSQL.Append(",isCombineSearchColumn = @isCombineSearchColumn").Append(j).AppendLine("");
                    strSQL.Append(",IS_LINK_YN = @IS_LINK_YN").Append(j).AppendLine("");
                    strSQL.Append(",LINK_ACTION = @LINK_ACTION").Append(j).AppendLine("");
                    strSQL.Append("where Blotter_Column = @Blotter_Column").Append(j).AppendLine("");
                    strSQL.Append("and BlotterCode=@BlotterCode").Append(j).AppendLine("");
                    // j moves to the next block of fifteen, which keeps the parameter slots and
                    // the name suffixes in step.
                    j = j + 15;
                }

                // SQL Server accepts at most 2,100 parameters per request. At fifteen per item,
                // one call can carry at most 140 items.
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_ProductSearchEngine_Meta_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }
        // MPG_Admin
        internal bool DB_Insert_Update_MPG_Combine_ColumnDetails(string ColumnID, DC_InsertCombineColumn[] CombineColumn)
        {
            // Replaces the combine-column mappings of one column. Existing rows for ColumnID are
            // deleted and committed, and then each supplied mapping is inserted and committed on
            // its own.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                strSQL = new System.Text.StringBuilder();
                DataTable dt1 = new DataTable();
                bool flag = false;

                parameters[0] = oConn.GetINParameter("@ColumnID", ColumnID, DbType.String);
                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Combine_Column_Search_Mapping WITH(NOLOCK) WHERE ColumnId = @ColumnID");
                // The DELETE runs only when mappings for the column already exist.
                if (oConn.GetDataTable(strSQL.ToString(), parameters).Rows.Count > 0)
                {
                    strSQL = new StringBuilder();
                    parameters = new IDbDataParameter[1];
                    parameters[0] = oConn.GetINParameter("@ColumnID", ColumnID, DbType.String);
                    strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Combine_Column_Search_Mapping WITH(ROWLOCK) WHERE ColumnId = @ColumnID");
                    if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                    {
                        // The delete is committed before any insert runs, so the old mappings are
                        // gone even if a later insert fails.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        flag = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        flag = false;
                    }
                }
                if (CombineColumn != null)
                {
                    // Each insert is committed separately, and flag is overwritten each time, so
                    // the return value reflects only the last statement. A null or empty
                    // CombineColumn with no existing rows returns false.
                    for (int i = 0; i <= CombineColumn.Length - 1; i++)
                    {
                        strSQL = new StringBuilder();
                        parameters = new IDbDataParameter[5];
                        // ColumnId and Combine_Col_ID are sent as Int64 parameters. Created_At is
                        // filled on the server by GETDATE().
                        parameters[0] = oConn.GetINParameter("@ColumnId", CombineColumn[i].ColumnId.ToString(), DbType.Int64);
                        parameters[1] = oConn.GetINParameter("@Column_Name", CombineColumn[i].Column_Name, DbType.String);
                        parameters[2] = oConn.GetINParameter("@Combine_Col_ID", CombineColumn[i].Combine_Col_ID.ToString(), DbType.Int64);
                        parameters[3] = oConn.GetINParameter("@Combine_Column_Name", CombineColumn[i].Combine_Column_Name, DbType.String);
                        parameters[4] = oConn.GetINParameter("@Created_by", CombineColumn[i].Created_by, DbType.String);
                        strSQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Combine_Column_Search_Mapping WITH (ROWLOCK)");
                        strSQL.AppendLine("     (");
                        strSQL.AppendLine("      columnid, ");
                        strSQL.AppendLine("      column_name, ");
                        strSQL.AppendLine("      combine_col_id, ");
                        strSQL.AppendLine("      combine_column_name, ");
                        strSQL.AppendLine("      Created_At, ");
                        strSQL.AppendLine("      Created_by ");
                        strSQL.AppendLine("      ) ");
                        strSQL.AppendLine(" VALUES(");
                        strSQL.AppendLine("   @ColumnId ");
                        strSQL.AppendLine(" , @Column_Name ");
                        strSQL.AppendLine(" , @Combine_Col_ID");
                        strSQL.AppendLine(" , @Combine_Column_Name");
                        strSQL.AppendLine(" , GETDATE()");
                        strSQL.AppendLine(" , @Created_by )");
                        if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            flag = true;
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            flag = false;
                        }
                    }
                }

                return flag;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Update_MPG_Combine_ColumnDetails' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        //MPG_Admin
        public DataTable DB_Get_CombineColumn()
        {
            // Returns every combine-column mapping row, with no filter.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            try
            {
                strSQL.AppendLine("select * from ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Combine_Column_Search_Mapping WITH (ROWLOCK) ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CombineColumn' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        //MPG_Admin
        public bool DB_ActivateDeactivateMPGMetadataRecords(DC_MPGMetadataActiveYN[] activate)
        {
            // Sets Active_YN on many metadata rows in one batch, with one UPDATE per item, and
            // returns the flag from ExecuteSQL. A failure is logged with its inner exception and
            // rethrown as a plain Exception.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[(activate.Length) * 2];
            int j = 0;
            try
            {
                for (int i = 0; i < activate.Length; i++)
                {
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_METADATA WITH(ROWLOCK) ");
                    strSQL.Append("set Active_YN = @Active_YN").Append(j).AppendLine("");
                    // The value carried in each item's BlotterCode is compared with Column_id and
                    // sent as Int64, so it must hold a metadata column id.
                    strSQL.Append("WHERE Column_id = @BlotterCode").Append(j).AppendLine("");
                    strSQL.AppendLine();
                    parameters[j] = oConn.GetINParameter("@Active_YN" + j.ToString(), activate[i].Active_YN, DbType.String);
                    parameters[j + 1] = oConn.GetINParameter("@BlotterCode" + j.ToString(), activate[i].BlotterCode.ToString(), DbType.Int64);
                    // Two slots per item: item i uses @Active_YN and @BlotterCode with the suffix
                    // 2*i. Under SQL Server's 2,100-parameter limit, one call can carry at most
                    // 1,050 items.
                    j = j + 2;
                }
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                { return true; }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ActivateDeactivateMPGMetadataRecords' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        //MPG_Admin
        public bool DB_ActivateDeactivate_RepeatableYN_MPGMetadataRecords(DC_MPGMetadataRepeatableYN[] activate1)
        {
            // Uses the same batching as DB_ActivateDeactivateMPGMetadataRecords but sets
            // Repeatable_YN. SetCommonData's 'Y' filter reads that flag to decide which columns
            // are split on '|'.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[(activate1.Length) * 2];
            int j = 0;
            try
            {
                for (int i = 0; i < activate1.Length; i++)
                {
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_METADATA WITH(ROWLOCK) ");
                    strSQL.Append(" set Repeatable_YN = @Repeatable_YN").Append(j).AppendLine("");
                    strSQL.Append(" WHERE Column_id = @BlotterCode").Append(j).AppendLine("");
                    strSQL.AppendLine();
                    parameters[j] = oConn.GetINParameter("@Repeatable_YN" + j.ToString(), activate1[i].Repeatable_YN, DbType.String);
                    parameters[j + 1] = oConn.GetINParameter("@BlotterCode" + j.ToString(), activate1[i].BlotterCode.ToString(), DbType.Int64);
                    j = j + 2;
                }
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                { return true; }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ActivateDeactivate_RepeatableYN_MPGMetadataRecords' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }
        /// <summary>
        /// Lists the filter settings of a blotter's filterable columns whose names contain
        /// BlotterColumn, sorted by column name. A null BlotterColumn is sent as '', which turns
        /// the LIKE into '%%'. Filter_YN is compared with the text 'TRUE', not 'Y'.
        /// </summary>
        public DataTable DB_Get_FilterMetadata(string BlotterCode, string BlotterColumn)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                parameters[0] = new SqlParameter("@BlotterCode", BlotterCode);
                parameters[1] = new SqlParameter("@BlotterColumn", BlotterColumn ?? string.Empty);
                strSQL.AppendLine("SELECT DISTINCT(MFM_ColumnName),MFM_Id,MFM_DataSource,MFM_DefaultComparator,MFM_BlotterCode FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Filter_Metadata WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Metadata WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE Blotter_Column = MFM_ColumnName AND MFM_BlotterCode = @BlotterCode AND Filter_YN = 'TRUE'");

                strSQL.AppendLine("AND MFM_ColumnName Like '%' + @BlotterColumn + '%'");
                strSQL.AppendLine("order by MFM_ColumnName");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_FilterMetadata' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Only obj[0] is read and any later elements are ignored. An empty array throws
        /// IndexOutOfRangeException, which the catch wraps.
        /// </summary>
        public bool DB_Update_FilterMetadata(DC_FilterMetadata[] obj)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                parameters[0] = oConn.GetINParameter("@MFM_DataSource", obj[0].MFM_DataSource.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@MFM_DefaultComparator", obj[0].MFM_DefaultComparator, DbType.String);
                parameters[2] = oConn.GetINParameter("@BlotterCode", obj[0].MFM_BlotterCode, DbType.String);
                parameters[3] = oConn.GetINParameter("@MFM_Id", obj[0].MFM_Id.ToString(), DbType.Int64);
                strSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Filter_Metadata WITH (ROWLOCK)");
                strSQL.AppendLine("SET MFM_DataSource = @MFM_DataSource").AppendLine("");
                strSQL.AppendLine(",MFM_DefaultComparator = @MFM_DefaultComparator").AppendLine("");
                strSQL.AppendLine("WHERE MFM_Id = @MFM_Id AND MFM_BlotterCode=@BlotterCode").AppendLine("");

                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_FilterMetadata' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Calls a table-valued function under dbo with no arguments and flattens the result into
        /// one '|'-joined string, for example for a drop-down list.
        /// </summary>
        public string DB_ExecuteFunction_Get_DropDownData(string FunctionName)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                // Doubling ']' keeps the whole name inside the bracketed identifier. A null name
                // becomes '', which gives the empty identifier [].
                strSQL.AppendLine("select * from [dbo].[" + (FunctionName ?? string.Empty).Replace("]", "]]") + "]()");
                dt = oConn.GetDataTable(strSQL.ToString());
                string dtmydrop = "";
                // With more than one column only the first row is used, with its columns joined by
                // '|': a row ('A','B','C') gives 'A|B|C'.
                if (dt.Columns.Count > 1)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        dtmydrop += dt.Rows[0][j].ToString();
                        dtmydrop += (j < dt.Columns.Count - 1) ? "|" : string.Empty;
                    }
                }
                else
                {
                    // With a single column, the first value of every row is concatenated, each
                    // followed by '|'.
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        dtmydrop += dt.Rows[j][0].ToString();
                        dtmydrop += (j < dt.Rows.Count) ? "|" : string.Empty;
                    }
                }
                return dtmydrop;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ExecuteFunction_Get_DropDownData' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Saves a login's grid preferences: blotter id and name, page size and an optional date
        /// range. It runs an UPDATE when CheckDupLoginID finds a row and an INSERT otherwise. It
        /// returns the flag from ExecuteSQL and rethrows any error.
        /// </summary>
        internal bool DB_SetMPGCustomSettings(DCMPG_Custom_Settings arr)
        {
            bool blnReturn = false;
            try
            {
                strSQL = new StringBuilder();
                // oConn is created only when it is null. CheckDupLoginID reuses this accessor and
                // leaves it set, so the UPDATE or INSERT runs on the same one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (CheckDupLoginID(arr.MCS_Login_ID))
                {
                    IDbDataParameter[] parameters = new IDbDataParameter[6];
                    parameters[0] = new SqlParameter("@MCS_Login_ID", arr.MCS_Login_ID);
                    parameters[1] = new SqlParameter("@MCS_BCM_ID", arr.MCS_BCM_ID);
                    parameters[2] = new SqlParameter("@MCS_BCM_Long_Name", arr.MCS_BCM_Long_Name);
                    parameters[3] = new SqlParameter("@MCS_Page_Size", arr.MCS_Page_Size);
                    DateTime dtFromDate;
                    DateTime dtToDate;
                    // A date is sent only when it survives the ToString and TryParse round trip
                    // and differs from the literal for the first instant of year 1, the value of
                    // an unset DateTime. Otherwise SQL NULL is sent. The round trip also drops any
                    // fraction of a second.
                    if (DateTime.TryParse(arr.MCS_From_Date.ToString(), out dtFromDate) && arr.MCS_From_Date != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        parameters[4] = new SqlParameter("@MCS_From_Date", dtFromDate);
                    else
                        parameters[4] = new SqlParameter("@MCS_From_Date", SqlDateTime.Null);
                    if (DateTime.TryParse(arr.MCS_To_Date.ToString(), out dtToDate) && arr.MCS_To_Date != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        parameters[5] = new SqlParameter("@MCS_To_Date", dtToDate);
                    else
                        parameters[5] = new SqlParameter("@MCS_To_Date", SqlDateTime.Null);

                    // The UPDATE rewrites every setting column for the login, so a date left unset
                    // clears the stored date.
                    strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Custom_Settings ");
                    strSQL.Append(" SET ");
                    strSQL.Append(" MCS_BCM_ID=@MCS_BCM_ID,");
                    strSQL.Append(" MCS_BCM_Long_Name=@MCS_BCM_Long_Name, ");
                    strSQL.Append(" MCS_Page_Size=@MCS_Page_Size, ");
                    strSQL.Append(" MCS_From_Date=CONVERT(datetime,@MCS_From_Date ,103), ");
                    strSQL.Append(" MCS_To_Date=CONVERT(datetime,@MCS_To_Date ,103) ");
                    strSQL.Append(" WHERE MCS_Login_ID=@MCS_Login_ID ");
                    strSQL.Append(" ");

                    if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                        blnReturn = true;
                    else
                        blnReturn = false;
                }
                else
                {
                    IDbDataParameter[] parameters = new IDbDataParameter[11];
                    parameters[0] = new SqlParameter("@MCS_Login_ID", arr.MCS_Login_ID);
                    parameters[1] = new SqlParameter("@MCS_BCM_ID", arr.MCS_BCM_ID);
                    parameters[2] = new SqlParameter("@MCS_BCM_Long_Name", arr.MCS_BCM_Long_Name);
                    parameters[3] = new SqlParameter("@MCS_Page_Size", arr.MCS_Page_Size);
                    DateTime dtFromDate;
                    DateTime dtToDate;
                    if (DateTime.TryParse(arr.MCS_From_Date.ToString(), out dtFromDate) && arr.MCS_From_Date != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        parameters[4] = new SqlParameter("@MCS_From_Date", dtFromDate);
                    else
                        parameters[4] = new SqlParameter("@MCS_From_Date", SqlDateTime.Null);
                    if (DateTime.TryParse(arr.MCS_To_Date.ToString(), out dtToDate) && arr.MCS_To_Date != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                        parameters[5] = new SqlParameter("@MCS_To_Date", dtToDate);
                    else
                        parameters[5] = new SqlParameter("@MCS_To_Date", SqlDateTime.Null);
                    // A new login gets a row with the same six values, with missing dates stored
                    // as NULL.
                    strSQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Custom_Settings ");
                    strSQL.Append(" (MCS_Login_ID, MCS_BCM_ID, MCS_BCM_Long_Name, MCS_Page_Size,");
                    strSQL.Append(" MCS_From_Date, MCS_To_Date)");
                    strSQL.Append(" VALUES");
                    strSQL.Append(" ( ");
                    strSQL.Append(" @MCS_Login_ID , @MCS_BCM_ID, @MCS_BCM_Long_Name, @MCS_Page_Size,CONVERT(datetime,@MCS_From_Date ,103) ,CONVERT(datetime,@MCS_To_Date ,103) ");
                    strSQL.Append(" ) ");

                    if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                        blnReturn = true;
                    else
                        blnReturn = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
            return blnReturn;
        }

        /// <summary>
        /// Returns true when a settings row exists for the login. It creates oConn only when it is
        /// null and, unlike most methods here, does not clear it afterwards. Its finally block
        /// clears only the local builder, which hides the strSQL field.
        /// </summary>
        internal bool CheckDupLoginID(string strMCS_Login_ID)
        {
            StringBuilder strSQL;
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }             
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = new SqlParameter("@strMCS_Login_ID", strMCS_Login_ID);
                strSQL.Append("Select MCS_Login_ID FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Custom_Settings ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE MCS_Login_ID = @strMCS_Login_ID");

                if (oConn.GetDataTable(strSQL.ToString(), parameters).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns a login's saved settings, or an empty table if there are none. Null dates are
        /// replaced in the query by GETDATE(), so a row with no stored range comes back with the
        /// server's current time in both date columns. A null Login_ID is sent as ''.
        /// </summary>
        public DataTable DB_GetMPGCustomSettings(string Login_ID)
        {
            DataTable dtReturn = null;
            StringBuilder strSQL = null;
            try
            {
                dtReturn = new DataTable();
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = new SqlParameter("@Login_ID", Login_ID ?? string.Empty);
                strSQL.Append(" SELECT MCS_Login_ID, MCS_BCM_ID, MCS_BCM_Long_Name, MCS_Page_Size, ");
                strSQL.Append(" IsNull(MCS_From_Date,GETDATE()) As MCS_From_Date, IsNULL(MCS_To_Date,GETDATE()) As MCS_To_Date ");
                strSQL.Append(" FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Custom_Settings ").Append(DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE MCS_Login_ID=@Login_ID");
                dtReturn = oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }            
            return dtReturn;
        }
        // DB_GetObjectScript
        internal string GetDetailScript(string ObjectName, string ObjectType)
        {
            // Passes an object name and type to the database function GetObjectDefinition and
            // returns its text as a string.
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@ObjectName", ObjectName, DbType.String));
                parameters.Add(oConn.GetINParameter("@ObjectType", ObjectType, DbType.String));
                strSQL.AppendLine("SELECT [dbo].[GetObjectDefinition] (@ObjectName, @ObjectType)");
                return oConn.ExecuteStringScalar(strSQL.ToString(),parameters.ToArray(),""); 
            }
            catch (Exception ex)
            {                
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Calls USP_Generate_Script_MPG for one parent-level code and joins its nine output
        /// scripts into one text. Each script gets a heading and a separator line. If the call
        /// reports failure, the result is an empty string.
        /// </summary>
        internal string GetMPGDataScript(string sBPLMCode)
        {
            StringBuilder outputSQL;
            outputSQL = new StringBuilder();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@BPLM_CODE", sBPLMCode, DbType.String));
                // The nine output parameters sit at positions 1 to 9 of this list and are read
                // back by index, so adding or reordering a parameter changes which script appears
                // under which heading.
                parameters.Add(oConn.GetOUTParameter("@deleteSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@ParentSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@WorkflowSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@ButtonSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@ButtonUserMappingSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@CodeUserMappingSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@FilterMetadataSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@MetadataSQL", int.MaxValue, DbType.String));
                parameters.Add(oConn.GetOUTParameter("@ZoomSQL", int.MaxValue, DbType.String));
                
                // A DBNull output becomes an empty section, because DBNull.ToString() returns an
                // empty string.
                if (oConn.ExecuteStoredProc("USP_Generate_Script_MPG", parameters.ToArray()))
                {
                    outputSQL.AppendLine("----------------DELETE SQL--------------");
                    outputSQL.AppendLine(parameters[1].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------PARENT LEVEL SQL--------------");
                    outputSQL.AppendLine(parameters[2].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------WORKFLOW CODE MASTER SQL--------------");
                    outputSQL.AppendLine(parameters[3].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------BUTTON SQL--------------");
                    outputSQL.AppendLine(parameters[4].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------BUTTON USER GROUP MAPPING SQL--------------");
                    outputSQL.AppendLine(parameters[5].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------CODE USER GROUP MAPPING SQL--------------");
                    outputSQL.AppendLine(parameters[6].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------FILTER METADATA SQL--------------");
                    outputSQL.AppendLine(parameters[7].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------METADATA SQL--------------");
                    outputSQL.AppendLine(parameters[8].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                    outputSQL.AppendLine("----------------ZOOM MASTER SQL--------------");
                    outputSQL.AppendLine(parameters[9].Value.ToString());
                    outputSQL.AppendLine("----------------------------------------");
                    outputSQL.AppendLine(" ");
                }
                return outputSQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Counts records in each partner blotter of a given blotter. It finds the partners through
        /// MPG_Partner_Mapping, runs each partner's procedure with the caller's filters and paging,
        /// and returns MPG_Name and Row_Count for partners with a nonzero count.
        /// </summary>
        public DataTable DB_Get_PartnerMPG_Data(string entityId, string UserId, string BlotterCode, string from, string to, string DealFacing, string WhereClause, string RowsPerPage, string PageNo, string ExcelFlag)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            String BName = "";
            String ChildBCM = "";
            int i = 0;
            DataSet ds = new DataSet();
            string rowcount = "";
            IDbDataParameter[] parameters1 = new IDbDataParameter[1];
            try
            {
                strSQL.AppendLine("select BPLM.BPLM_Primary_Exec_Code,BWCM.BCM_long_name,BWCM.BCM_Code  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM with(NOLOCK)  JOIN ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master BWCM with(nolock) ON BWCM.BCM_Parent_level_id = BPLM.BPLM_Id ");
                strSQL.AppendLine("where BWCM.BCM_ID IN(SELECT MPM_Partner_code_id from " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Partner_Mapping with(nolock) ");
                strSQL.AppendLine("where MPM_Blotter_code_id = @I_BlotterID )");
                // The id is matched against MPM_Blotter_code_id, and the partners come from
                // MPM_Partner_code_id.
                parameters[0] = oConn.GetINParameter("@I_BlotterID", BlotterCode, DbType.String);
                dt = oConn.GetDataTable(strSQL.ToString(), parameters);

                DataTable UpdatedTable = new DataTable();
                UpdatedTable.Columns.Add("MPG_Name");
                UpdatedTable.Columns.Add("Row_Count");
                if (dt.Rows.Count > 0)
                {
                    i = 0;
                    for (; i < dt.Rows.Count; i++)
                    {
                        BName = dt.Rows[i]["BCM_long_name"].ToString();
                        ChildBCM = dt.Rows[i]["BCM_Code"].ToString();
                        parameters1 = new IDbDataParameter[9];
                        parameters1[0] = new SqlParameter("@I_Entity_ID", entityId);
                        parameters1[1] = new SqlParameter("@I_User_Id", UserId);
                        // Each partner's procedure receives the partner's BCM_Code as
                        // @I_BlotterCode. The entity, user, dates, where clause and paging come
                        // from the caller unchanged.
                        parameters1[2] = new SqlParameter("@I_BlotterCode", ChildBCM);
                        parameters1[3] = new SqlParameter("@I_FromDate", from);
                        parameters1[4] = new SqlParameter("@I_ToDate", to);
                        parameters1[5] = new SqlParameter("@I_DealFacing", DealFacing);
                        parameters1[6] = new SqlParameter("@I_WhereClause", WhereClause);

                        parameters1[7] = new SqlParameter("@RowsPerPage", RowsPerPage);
                        parameters1[8] = new SqlParameter("@PageNo", PageNo);
                        IDbCommand cmd = new SqlCommand();
                        cmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                        cmd.CommandText = dt.Rows[i]["BPLM_Primary_Exec_Code"].ToString();
                        cmd.CommandType = CommandType.StoredProcedure;
                        oConn.FillDataSet(ds, cmd, parameters1, "Table");
                        rowcount = ds.Tables["Table1"].Rows[i]["Record_Count"].ToString();
                        // Partners whose count is the text "0" are left out of the result.
                        if (rowcount.ToString() != "0")
                        {
                            
                            DataRow ro = UpdatedTable.NewRow();
                            ro["MPG_Name"] = BName;
                            ro["Row_Count"] = rowcount; 
                            // InsertAt with a position beyond the current count appends the row.
                            // When partners are skipped, the remaining rows therefore still appear
                            // in partner order.
                            UpdatedTable.Rows.InsertAt(ro, i);
                        }
                    }
                }
                return UpdatedTable;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PartnerMPG_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Runs a link-action table function with the link text, blotter code, user id and entity
        /// id. It returns the function's rows, or null when the function does not exist. When
        /// neither a function name nor link text is given, the blotter's BPLM_ViewName is used as
        /// the function name.
        /// </summary>
        internal DataTable DB_LinkClickAction(string functionName, string linkText, string BlotterCode, string entityId, string UserID = "")
        {
            DataTable dt = null;
            StringBuilder strSQL;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dtIn = null;

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                // The name is looked up only when both functionName and linkText are empty. If the
                // blotter is unknown, functionName stays empty and the existence check decides
                // what happens next.
                if (functionName.Equals("") && linkText.Equals(""))
                {
                    strSQL.AppendLine("SELECT BPLM.BPLM_primary_exec_code,BPLM.BPLM_ViewName FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master BWCM WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH(NOLOCK) ");
                    strSQL.AppendLine("WHERE BPLM.BPLM_Id = BWCM.BCM_Parent_level_id");
                    strSQL.AppendLine("AND BCM_Id = @BlotterId");
                    parameters[0] = oConn.GetINParameter("@BlotterId", BlotterCode, DbType.String);
                    dtIn = oConn.GetDataTable(strSQL.ToString(), parameters);
                    if (dtIn.Rows.Count > 0)
                    {
                        functionName = dtIn.Rows[0]["BPLM_ViewName"].ToString();
                    }
                }
                strSQL.Clear();
                strSQL.Append("");
                // DB_Check_Function_Exists sets oConn to null in its finally block, which is why
                // the accessor is recreated before the query runs.
                if (DB_Check_Function_Exists(functionName))
                {
                    strSQL.Append(" SELECT * ");
                    // The function is called as <common db>.dbo.<name> with four parameters, in
                    // the order link text, blotter code, user id, entity id. Null arguments are
                    // sent as ''.
                    strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    strSQL.Append("(@LinkText,@BlotterCode,@UserID,@EntityId)");
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    IDbDataParameter[] linkParameters = new IDbDataParameter[4];
                    linkParameters[0] = oConn.GetINParameter("@LinkText", linkText ?? string.Empty, DbType.String);
                    linkParameters[1] = oConn.GetINParameter("@BlotterCode", BlotterCode ?? string.Empty, DbType.String);
                    linkParameters[2] = oConn.GetINParameter("@UserID", UserID ?? string.Empty, DbType.String);
                    linkParameters[3] = oConn.GetINParameter("@EntityId", entityId ?? string.Empty, DbType.String);
                    dt = oConn.GetDataTable(strSQL.ToString(), linkParameters);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Asks USP_Is_Function_Exists about a function name and returns true only when the first
        /// row's Result is 'Y' in any case. No row, or any other value, gives false.
        /// </summary>
        public bool DB_Check_Function_Exists(string strFunction)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            bool flag = false;
            try
            {
                parameters[0] = oConn.GetINParameter("@FunctionName", strFunction, DbType.String);
                dt = oConn.GetDataTableFromStProc("USP_Is_Function_Exists", parameters);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Result"].ToString().ToUpper() == "Y")
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_Function_Exists' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the export channel id for a template, entity, product and event through
        /// USP_Read_INTMAP_Export_Channel. It returns the first row's FTDP_Export_Channel_ID, or an
        /// empty string when there is no row. Null codes are sent as ''.
        /// </summary>
        public string DB_ReadINTMAPExportChannel(string template_code, int entity_id, string product_code, string event_code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            DataTable dt = new DataTable();
            string channel_id = "";

            try
            {
                parameters[0] = oConn.GetINParameter("@Product_Code", product_code ?? string.Empty, DbType.String);
                parameters[1] = oConn.GetINParameter("@TELVODEX_Event_Code", event_code ?? string.Empty, DbType.String);
                parameters[2] = oConn.GetINParameter("@TELVODEX_Template_Code", template_code ?? string.Empty, DbType.String);
                parameters[3] = oConn.GetIntParameter("@ENTITY_ID", entity_id);
                dt = oConn.GetDataTableFromStProc("USP_Read_INTMAP_Export_Channel", parameters);
                if (dt.Rows.Count > 0)
                {
                    channel_id = dt.Rows[0]["FTDP_Export_Channel_ID"].ToString();
                }
                return channel_id;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ReadINTMAPExportChannel' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the template content for the same four keys through
        /// USP_Read_INTMAP_TemplateContent. It returns the first row's FTDP_Template_Content, or an
        /// empty string when there is no row.
        /// </summary>
        public string DB_ReadINTMAPTemplateContent(string template_code, int entity_id, string product_code, string event_code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            DataTable dt = new DataTable();
            string Template_Content = "";

            try
            {
                parameters[0] = oConn.GetINParameter("@Product_Code", product_code ?? string.Empty, DbType.String);
                parameters[1] = oConn.GetINParameter("@TELVODEX_Event_Code", event_code ?? string.Empty, DbType.String);
                parameters[2] = oConn.GetINParameter("@TELVODEX_Template_Code", template_code ?? string.Empty, DbType.String);
                parameters[3] = oConn.GetIntParameter("@ENTITY_ID", entity_id);
                dt = oConn.GetDataTableFromStProc("USP_Read_INTMAP_TemplateContent", parameters);
                if (dt.Rows.Count > 0)
                {
                    Template_Content = dt.Rows[0]["FTDP_Template_Content"].ToString();
                }
                return Template_Content;
            }
            catch (Exception ex)
            {
                // Errors from this method are logged under the label 'DB_ReadINTMAPExportChannel'.
                oLogger.LogErrorMessage("Error in function 'DB_ReadINTMAPExportChannel' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        // DB_Get_Saved_Filters
        internal DataTable DB_Get_Saved_Filters(string I_strLoginID, string I_strFileName, string I_BlotterCode)
        {
            // Lists the saved filter names and where clauses of one login and blotter, sorted by
            // name. All inputs are trimmed before use, so a null argument throws
            // NullReferenceException.
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select GF_Filter_Name,GF_WhereClause from " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters_MPG " + DB_Com_Methods.WNLC() + " where GF_Login_ID=@LoginID and GF_BlotterCode=@BlotterCode");
                // A blank or whitespace-only file name returns every filter of the login on that
                // blotter.
                if (I_strFileName.Trim() != "")
                {
                    strSQL.AppendLine(" And GF_Filter_Name=@FileName ");
                    parameters.Add(oConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
                }
                strSQL.AppendLine(" order by GF_Filter_Name  ");
                parameters.Add(oConn.GetINParameter("@LoginId", I_strLoginID.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@BlotterCode", I_BlotterCode.Trim(), DbType.String));
                return oConn.GetDataTable(strSQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        // DB_Check_Duplicate_Filters
        internal Boolean DB_Check_Duplicate_Filters(string I_strFileName, string I_BlotterCode)
        {
            // Returns true when a saved filter with this name exists for the blotter under any
            // login, since the query does not filter on login.
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select GF_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters_MPG " + DB_Com_Methods.WNLC() + " where GF_Filter_Name=@FileName and GF_BlotterCode=@BlotterCode");
                parameters.Add(oConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@BlotterCode", I_BlotterCode.Trim(), DbType.String));

                if (oConn.GetDataTable(strSQL.ToString(), parameters.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        // DB_Save_Where_Clause
        internal bool DB_Save_Where_Clause(string I_EntityID, string I_LoginID, string I_BlotterCode, string I_From, string I_To, string I_DealFacing, string I_WhereClause, string I_RowsPerPage, string I_strFilterName, string I_JsonStr)
        {
            // Saves a filter under a name. The DELETE and INSERT go to the server as one batch, so
            // saving under an existing name replaces it. The DELETE is keyed only on filter name
            // and blotter code, so it also removes a filter of that name saved by another login.
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters_MPG where GF_Filter_Name=@strFilterName and GF_BlotterCode=@BlotterCode ");

                strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters_MPG " + DB_Com_Methods.WRLC() + " ([GF_Entity_ID],[GF_Login_ID],[GF_BlotterCode],[GF_From],[GF_To],[GF_DealFacing],[GF_WhereClause],[GF_RowsPerPage],[GF_Filter_Name],[GF_JsonStr]) ");
                strSQL.AppendLine(" values( ");
                strSQL.AppendLine(" @EntityID ");
                strSQL.AppendLine(" ,@LoginID ");
                strSQL.AppendLine(" ,@BlotterCode ");
                strSQL.AppendLine(" ,@From ");
                strSQL.AppendLine(" ,@To ");
                strSQL.AppendLine(" ,@DealFacing ");
                strSQL.AppendLine(" ,@WhereClause ");
                strSQL.AppendLine(" ,@RowsPerPage ");
                strSQL.AppendLine(" ,@strFilterName ");
                strSQL.AppendLine(" ,@JsonStr ) ");

                parameters.Add(oConn.GetINParameter("@EntityID", I_EntityID.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@LoginID", I_LoginID.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@BlotterCode", I_BlotterCode.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@From", I_From.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@To", I_To.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@DealFacing", I_DealFacing.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@WhereClause", I_WhereClause.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@RowsPerPage", I_RowsPerPage.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@strFilterName", I_strFilterName.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@JsonStr", I_JsonStr.Trim(), DbType.String));
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        // DB_Get_Filters_Value
        internal DataTable DB_Get_Filters_Value(string I_strLoginID, string I_strFileName, string I_BlotterCode)
        {
            // Returns the full saved-filter rows of a login and blotter, including the JSON text,
            // highest GF_ID first. A blank file name returns all of them.
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select GF_Entity_ID,GF_Login_ID,GF_BlotterCode,GF_From,GF_To,GF_DealFacing,GF_WhereClause,GF_RowsPerPage,GF_Filter_Name,GF_JsonStr from " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters_MPG " + DB_Com_Methods.WNLC() + " where GF_Login_ID=@LoginID and GF_BlotterCode=@BlotterCode ");
                if (I_strFileName.Trim() != "")
                {
                    strSQL.AppendLine(" And GF_Filter_Name=@FileName ");
                    parameters.Add(oConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
                }
                strSQL.AppendLine(" order by GF_ID desc ");
                parameters.Add(oConn.GetINParameter("@LoginId", I_strLoginID.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@BlotterCode", I_BlotterCode.Trim(), DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Deletes a login's filter by name on every blotter. It calls CommitTransaction when
        /// ExecuteSQL succeeds and RollBackTransaction when it reports false.
        /// </summary>
        internal bool DB_Delete_Saved_Filters(string I_strFileName, string I_strLoginID)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters_MPG WITH(ROWLOCK)  where GF_Filter_Name=@FileName and GF_Login_ID=@I_strLoginID");
                parameters.Add(oConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strLoginID", I_strLoginID.Trim(), DbType.String));

                if (oConn.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Sends the notification fields to usp_Insert_Email_Notifications_ReportEmailAlert as
        /// thirteen parameters and returns the procedure call's success flag. oConn is reused if it
        /// is already set and is cleared afterwards. ENS_Action_Done_At is sent as text, not as a
        /// date.
        /// </summary>
        internal bool DB_InsertMPGReportEntryinEmailNotificationTable(string ENS_Action_Name, Int64 ENS_Deal_Ref,
           string ENS_DealType, string ENS_Action_Done_by, string ENS_Action_Done_At, string ENS_Email_Status, string ENS_Active_YN, int tokenid, string ens_subject, string ens_email_body, string attachmentfullpath, string htmlRptAsEmailbodyPath, string ENS_Body_Flag)
        {
            bool output;
            try
            {
                StringBuilder strSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[13];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                parameters[0] = new SqlParameter("@ENS_Action_Name", ENS_Action_Name);
                parameters[1] = new SqlParameter("@ENS_Deal_Ref", ENS_Deal_Ref);
                parameters[2] = new SqlParameter("@ENS_DealType", ENS_DealType);
                parameters[3] = new SqlParameter("@ENS_Action_Done_by", ENS_Action_Done_by);
                parameters[4] = new SqlParameter("@ENS_Action_Done_At", ENS_Action_Done_At);
                parameters[5] = new SqlParameter("@ENS_Email_Status", ENS_Email_Status);
                parameters[6] = new SqlParameter("@ENS_Active_YN", ENS_Active_YN);
                parameters[7] = new SqlParameter("@tokenid", tokenid);
                parameters[8] = new SqlParameter("@ENS_Subject", ens_subject);
                parameters[9] = new SqlParameter("@ENS_Email_Body", ens_email_body);
                parameters[10] = new SqlParameter("@AttachmentFullPath", attachmentfullpath);
                parameters[11] = new SqlParameter("@ENS_Email_Body_Path", htmlRptAsEmailbodyPath);
                parameters[12] = new SqlParameter("@ENS_Body_Flag", ENS_Body_Flag);

                if (oConn.ExecuteStoredProc("usp_Insert_Email_Notifications_ReportEmailAlert", parameters))
                {
                    output = true;
                }
                else
                {
                    output = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
            return output;
        }
        /// <summary>
        /// Maps a BCM_Code to its BCM_ID and returns the first row's id as text, or an empty string
        /// when no row matches. A null code is sent as ''.
        /// </summary>
        public string DB_GetIdFromMPGCode(String uniqueCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            DataRow dr = null;
            try
            {

                parameters[0] = new SqlParameter("@uniqueCode", uniqueCode ?? string.Empty);
                strSQL.Append("select BCM_ID as Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Workflow_Code_Master BWCM WITH(NOLOCK) ");
                strSQL.Append(" WHERE BWCM.BCM_Code =@uniqueCode");

                dt = oConn.GetDataTable(strSQL.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    dr = dt.Rows[0];
                    if(dt.Columns.Contains("Id"))
                    {
                        return dr["Id"].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetIdFromMPGCode' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the L_Id of the login whose External_ID equals userId. The match holds only when
        /// that login's U_Id is in the comma-separated list of the SOLAR_MPGAPI_AllowedUserGroups
        /// setting and is mapped to the given blotter id.
        /// </summary>
        internal string DB_GetMappedUserIdForMPGCode(string userId, string blotterCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new System.Text.StringBuilder();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            try
            {
                strSQL.AppendLine("SELECT L.L_Id ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Code_User_Group_Mapping MCUGM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master BCM " + DB_Com_Methods.WNLC() + " ON BCM.BCM_ID = MCUGM.Blotter_code_id ");
                strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L " + DB_Com_Methods.WNLC()); 
                strSQL.AppendLine("ON L.U_Id = MCUGM.U_ID ");
                strSQL.AppendLine("INNER JOIN ( ");
                strSQL.AppendLine("     SELECT value");
                // string_split cuts the Config_Settings value at each comma, and UG.value is
                // matched against L.U_Id. string_split needs database compatibility level 130 or
                // higher.
                strSQL.AppendLine("     FROM string_split(( ");
                strSQL.AppendLine("         SELECT Default_Value");
                strSQL.AppendLine("         FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("         WHERE Setting_Name = 'SOLAR_MPGAPI_AllowedUserGroups' ");
                strSQL.AppendLine("         ), ',') ");
                strSQL.AppendLine("     ) AS UG ON UG.value = L.U_Id ");
                strSQL.AppendLine("WHERE L.External_ID = @userId");
                strSQL.AppendLine("     AND BCM.BCM_ID = @blotterCode");


                parameters.Add(new SqlParameter("@userId", userId));
                parameters.Add(new SqlParameter("@blotterCode", blotterCode));
                
                // Only the scalar result, the L_Id of the first matching row, is returned, as
                // text.
                return oConn.ExecuteScalar(strSQL.ToString(), parameters.ToArray(),"").ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetMappedUseridForMPGCode' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }


}

/*
 * Reads and writes bookmark data for document generation: bookmark rows, their format details and
 * stored image bytes, plus lookups of entities, bookmark types, databases and stored procedures
 * used to fill selection lists. Each method opens its own access object through FINIQDBAccess(),
 * builds SQL text, and runs it as a DataTable query, a non-query or a stored procedure call.
 * Database names come from PELRORIO_DBN.Instance() and are joined into the SQL with the ".." form,
 * so those tables are read through another database's default schema. Every method logs the error
 * and throws a new Exception carrying the original's ToString() text, logs from its finally block
 * on every exit, and clears the shared SqlQuery field there.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.BookMarkMaster;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.BookMarkMaster
{
    #region Class : DB_BookmarkMaster

    internal partial class DB_BookmarkMaster
    {
        #region global variables

        /// <summary>
        /// Read only by DB_GetSP, where it selects the sys.procedures branch; it starts as false
        /// and nothing here changes it.
        /// </summary>
        private Boolean blConfigValue = false;

        /// <summary>
        /// Logger supplied by the constructor and used by every method for error and finally-block
        /// messages.
        /// </summary>
        private Logger OLogger;
        /// <summary>
        /// Query text shared by all methods: only GetEntityDetails builds its SQL in it, while
        /// every method resets it to empty in its finally block.
        /// </summary>
        private string SqlQuery = string.Empty;

        #endregion global variables

        /// <summary>
        /// Stores the caller's logger; no database work happens until a method is called.
        /// </summary>
        public DB_BookmarkMaster(Logger PLogger)
        {
            this.OLogger = PLogger;
        }

        #region DB_GetEntityDetails
        /// <summary>
        /// Returns Entity_id and Entity_name from the common database's Entity_Master, sorted by
        /// name. Three system entity names are excluded, and a NULL ActiveYN counts as active
        /// because ISNULL maps it to 'Y'.
        /// </summary>
        internal DataTable GetEntityDetails()
        {
            SqlQuery = string.Empty;
            try
            {
                IFINIQDBAccess dbAccess = this.FINIQDBAccess();
                SqlQuery = " SELECT EM.Entity_id,\n";
                SqlQuery += " Em.Entity_name \n";
                SqlQuery += " FROM \n";
                SqlQuery += PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) \n";
                SqlQuery += " WHERE \n";
                SqlQuery += " EM.entity_name NOT IN( 'SysAdm', 'SysAut', 'SysReg' )";
                SqlQuery += " AND ISNULL(ActiveYN,'Y')='Y' ";
                SqlQuery += " ORDER BY EM.entity_name ASC";
                return dbAccess.GetDataTable(SqlQuery);
            }
            catch (Exception SqlEx)
            {
                // The inner exception is logged when there is one, otherwise the exception itself;
                // the rethrown Exception keeps only the original's text, so callers cannot catch
                // by its type.
                this.OLogger.LogErrorMessage("Error in 'GetEntityDetails' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the Finally block of 'GetEntityDetails' ");
                SqlQuery = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Returns the iData bytes for one bookmark, taking the first column of the first row only.
        /// It returns null when no row matches, and also when iData is DBNull, because the "as
        /// Byte[]" cast yields null for any non-array value.
        /// </summary>
        internal byte[] DB_GetImageData(string BookmarkId)
        {
            try
            {
                var SBQuery = new StringBuilder();
                var dbAccess = this.FINIQDBAccess();
                IDbDataParameter[] sqlParameters = new IDbDataParameter[1];
                // The id goes in as a parameter rather than being joined into the SQL text.
                sqlParameters[0] = dbAccess.GetINParameter("@BookmarkId", BookmarkId, DbType.String);

                SBQuery.AppendLine("Select iData from DocGenBookmarkFormatDetails With(nolock) where (DBM_Bookmark_ID = @BookmarkId)");
                DataTable dtImage = dbAccess.GetDataTable(SBQuery.ToString(), sqlParameters);
                return (dtImage != null && dtImage.Rows.Count > 0) ? dtImage.Rows[0][0] as Byte[] : null;
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_GetImageData' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_GetImageData' ");
                SqlQuery = string.Empty;
            }
        }

        /// <summary>
        /// Despite its name this runs an UPDATE, so it only writes iData into existing
        /// format-detail rows whose DBM_Bookmark_ID equals obj123.bookmarkID; it never creates a
        /// row. The result is whatever ExecuteSQL reports.
        /// </summary>
        internal Boolean DB_InsertImageData(InsertImage obj123)
        {
            StringBuilder SBQuery;
            IDbDataParameter[] sqlParameters = null;

            try
            {
                SBQuery = new StringBuilder();
                var dbAccess = FINIQDBAccess();
                SBQuery.AppendLine(" UPDATE DocGenBookmarkFormatDetails");
                // The bytes are converted to varbinary(max) in SQL so the column receives binary
                // data whatever type the parameter was inferred as.
                SBQuery.AppendLine(" SET iData =  Convert(varbinary(max),@bytearr)");
                SBQuery.AppendLine(" WHERE DBM_Bookmark_ID =@bookmarkID");

                sqlParameters = new IDbDataParameter[]
                {
                        new SqlParameter("@bytearr", (object) obj123.bytearr),
                        new SqlParameter("@bookmarkID", (object) obj123.bookmarkID)
                };
                return dbAccess.ExecuteSQL(SBQuery.ToString(), sqlParameters);
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_InsertImageData' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_InsertImageData' ");
                SqlQuery = string.Empty;
            }
        }

        /// <summary>
        /// Lists bookmarks joined to their format-detail rows, which hold the verify and reject
        /// columns, with an optional filter on type and on entity. An empty BMType or "ALL" means
        /// no type filter, an empty EntityID means no entity filter, and rows are always ordered by
        /// Bookmark_ID.
        /// </summary>
        internal DataTable DB_GetBMMData(string BMType = "", string EntityID = "")
        {
            StringBuilder SBQuery;
            IFINIQDBAccess dbAccess;
            try
            {
                SBQuery = new StringBuilder();
                dbAccess = FINIQDBAccess();
                IDbDataParameter[] sqlParameters = new IDbDataParameter[2];
                SBQuery.AppendLine(" SELECT DBM.Bookmark_ID                                             ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Name                                              ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Code                                              ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Type                                              ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Sp_Parameter                                      ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Created_By                                        ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Created_At                                        ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Created_At                                        ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Created_At                                        ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_IsType                                            ");
                SBQuery.AppendLine(" 	,DBM.Bookmark_Funcname                                          ");
                SBQuery.AppendLine(" 	,DBFG.Verified_At                                         ");
                SBQuery.AppendLine(" 	,DBFG.Verified_BY                                          ");
                SBQuery.AppendLine(" 	,DBFG.Verified_YN                                          ");
                SBQuery.AppendLine(" 	,DBFG.Rejected_At                                         ");
                SBQuery.AppendLine(" 	,DBFG.Rejected_YN                                          ");
                SBQuery.AppendLine(" 	,DBFG.Rejected_BY                                          ");
                SBQuery.AppendLine(" FROM DocGenBookmarkMaster DBM WITH (NOLOCK) ");
                // The inner join means a bookmark with no format-detail row is not returned.
                SBQuery.AppendLine(" inner join  " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGenBookmarkFormatDetails DBFG on DBM.Bookmark_ID = DBFG.DBM_Bookmark_ID  ");

                // Example: BMType "Letter" with EntityID "5" adds "WHERE Bookmark_Type = @BMType
                // AND Bookmark_Entity_ID = @EntityID" and fills both parameter slots.
                if ((BMType != "") && (BMType != "ALL"))
                {
                    SBQuery.Append(" WHERE DBM.Bookmark_Type = @BMType    ");
                    sqlParameters[0] = dbAccess.GetINParameter("@BMType", BMType, DbType.String);
                    if (EntityID != "")
                    {
                        SBQuery.Append(" AND DBM.Bookmark_Entity_ID = @EntityID    ");
                        sqlParameters[1] = dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                    }
                }
                else if ((BMType != "") && (BMType == "ALL"))
                {
                    if (EntityID != "")
                    {
                        SBQuery.Append("WHERE DBM.Bookmark_Entity_ID = @EntityID    ");
                        sqlParameters[1] = dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                    }
                }
                else
                {
                    // With no type given, the entity parameter is written into slot 0 instead.
                    if (EntityID != "")
                    {
                        SBQuery.Append(" WHERE DBM.Bookmark_Entity_ID = @EntityID  ");
                        sqlParameters[0] = dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                    }
                }
                SBQuery.AppendLine(" ORDER BY DBM.Bookmark_ID                                           ");
                return dbAccess.GetDataTable(SBQuery.ToString(), sqlParameters);
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_GetBMMData' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_GetBMMData' ");
                dbAccess = null;
                SqlQuery = string.Empty;
            }
        }

        /// <summary>
        /// Returns the distinct active entities to which the given login is mapped as a member of
        /// type 'L', sorted by entity name. Unlike GetEntityDetails, a NULL ActiveYN is excluded
        /// here, since the test is a plain ActiveYN='Y'.
        /// </summary>
        internal DataTable DB_GetEntity(string UserID)
        {
            StringBuilder SBQuery;
            IFINIQDBAccess dbAccess;
            try
            {
                SBQuery = new StringBuilder();
                dbAccess = FINIQDBAccess();
                IDbDataParameter[] sqlParameters = new IDbDataParameter[1];
                sqlParameters[0] = dbAccess.GetINParameter("@Login", UserID, DbType.String);

                // DISTINCT collapses repeated Entity_Member_Map rows for the same login and entity
                // into one result row.
                SBQuery.AppendLine("SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ");
                // The two tables are joined in the old comma style, and the join condition is
                // written in the WHERE clause below.
                SBQuery.AppendLine(DB_Com_Methods.WNLC()).Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());

                SBQuery.Append(" WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND Member_ID = @Login ORDER BY EM.Entity_Name");
                return dbAccess.GetDataTable(SBQuery.ToString(), sqlParameters);
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_GetEntity' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_GetEntity' ");
                dbAccess = null;
                SqlQuery = string.Empty;
            }
        }

        /// <summary>
        /// Deletes one or more bookmarks in two stages. First an audit stored procedure is called
        /// with the whole BookMarkID string; only if that reports success are the rows deleted from
        /// the checker, format-detail and master tables. It returns false when either stage reports
        /// failure, and throws when a call raises.
        /// </summary>
        internal Boolean DBDelete(string BookMarkID, string userId)
        {
            StringBuilder SBQuery;
            IFINIQDBAccess dbAccess;

            try
            {
                this.OLogger.WriteMethodBeginDebugSymbol();
                SBQuery = new StringBuilder();
                dbAccess = FINIQDBAccess();
                IDbDataParameter[] sqlParameters = new IDbDataParameter[7];
                // The audit procedure receives the unsplit id text, for example "12,15", along
                // with fixed flag values marking a delete on the main table.
                sqlParameters[0] = new SqlParameter("@BookmarkId", Convert.ToString(BookMarkID));
                sqlParameters[1] = new SqlParameter("@FlagType", "D");
                sqlParameters[2] = new SqlParameter("@CheckerType", "MAINTABLE");
                sqlParameters[3] = new SqlParameter("@Actiondone", "DELETE");
                sqlParameters[4] = new SqlParameter("@Comment", "");
                sqlParameters[5] = new SqlParameter("@UserId", userId);
                sqlParameters[6] = new SqlParameter("@Flag", "D");

                IFINIQDBAccess dbCon = dbAccess;
                string strProcedureName = "Audit_InsertUpdateDeleteBookMarkData";
                object[] SqlParameter = sqlParameters;

                if (dbCon.ExecuteStoredProc(strProcedureName, SqlParameter))
                {
                    // A null id becomes an empty string, which splits into one empty element, so
                    // one parameter is still built.
                    string[] bookmarkIds = (BookMarkID ?? "").Split(',');
                    string[] idNames = new string[bookmarkIds.Length];
                    IDbDataParameter[] deleteParameters = new IDbDataParameter[bookmarkIds.Length];
                    for (int i = 0; i < bookmarkIds.Length; i++)
                    {
                        idNames[i] = "@DeleteId" + i;
                        // Each id is trimmed of spaces and then of single quotes, so the input
                        // "12, '15'" gives @DeleteId0 = "12" and @DeleteId1 = "15".
                        deleteParameters[i] = dbAccess.GetINParameter(idNames[i], bookmarkIds[i].Trim().Trim('\''), DbType.String);
                    }
                    // idList becomes "@DeleteId0,@DeleteId1" and is reused in all three IN
                    // clauses, so one parameter set serves the whole batch.
                    string idList = string.Join(",", idNames);

                    // Checker and format-detail rows, which reference the bookmark by
                    // DBM_Bookmark_ID, are deleted before the master rows in the same batch.
                    SBQuery.AppendLine(" Delete From DocGenBookmarkFormatDetails_Checker ");
                    SBQuery.Append(" WHERE DBM_Bookmark_ID in (").Append(idList).Append(") ");
                    SBQuery.AppendLine(" Delete From DocGenBookmarkFormatDetails ");
                    SBQuery.Append(" WHERE DBM_Bookmark_ID in (").Append(idList).Append(") ");
                    SBQuery.AppendLine(" Delete FROM DocGenBookmarkMaster ");
                    SBQuery.Append(" WHERE Bookmark_ID in (").Append(idList).Append(") ");

                    if (dbAccess.ExecuteSQL(SBQuery.ToString(), deleteParameters))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    this.OLogger.LogErrorMessage("Error while executing the Audit insert/update SP.");
                    return false;
                }
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DBDelete' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DBDelete' ");
                dbAccess = null;
                SqlQuery = string.Empty;
            }
        }

        /// <summary>
        /// Returns the Data_Value entries of Common_Data for one Data_Type as a single sorted
        /// column. When chkSum is 0 an extra 'ALL' row is added to serve as an "any" choice in a
        /// list.
        /// </summary>
        internal DataTable DB_GetBMType(string BMType, int chkSum)
        {
            StringBuilder SBQuery;
            IFINIQDBAccess dbAccess;
            try
            {
                SBQuery = new StringBuilder();
                dbAccess = FINIQDBAccess();
                IDbDataParameter[] sqlParameters = new IDbDataParameter[1];
                SBQuery.AppendLine(" Select * From (Select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                SBQuery.Append(DB_Com_Methods.WNLC() + " Where Data_Type = @BMType ");
                SBQuery.AppendLine("  ");
                if (chkSum == 0)
                {

                    // UNION removes duplicates, so if the table already holds 'ALL' for this type
                    // it appears once; 'ALL' is sorted alphabetically with the other values, not
                    // placed first.
                    SBQuery.AppendLine(" Union ");
                    SBQuery.AppendLine(" ");
                    SBQuery.AppendLine(" Select 'ALL' Data_Value) X Order By X.Data_Value ");
                }
                else
                {
                    // The derived table X is closed in both branches so the ORDER BY can refer to
                    // X.Data_Value.
                    SBQuery.AppendLine(" ) X Order By X.Data_Value ");
                }
                sqlParameters[0] = dbAccess.GetINParameter("@BMType", BMType, DbType.String);
                return dbAccess.GetDataTable(SBQuery.ToString(), sqlParameters);
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_GetBMType' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_GetBMType' ");
                dbAccess = null;
                SqlQuery = string.Empty;
            }
        }
        /// <summary>
        /// Returns a one-column list that starts with 'ALL' and is followed by those configured
        /// database names that exist on the server, sorted by name. A configured name absent from
        /// sys.databases is simply left out.
        /// </summary>
        internal DataTable DB_GetDB()
        {
            StringBuilder SBQuery;
            IFINIQDBAccess dbAccess;
            try
            {
                SBQuery = new StringBuilder();
                dbAccess = FINIQDBAccess();
                SBQuery.AppendLine(" SELECT DB FROM ( SELECT 'ALL' AS DB ");
                SBQuery.AppendLine(" UNION ");
                SBQuery.AppendLine(" SELECT name FROM master.sys.databases ");
                // The configured names are placed inside quoted literals in the SQL text, not
                // passed as parameters.
                SBQuery.AppendLine("  where Name in ('" + PELRORIO_DBN.Instance().DOCGENDBName + "','" + PELRORIO_DBN.Instance().CommonDBName + "', ");
                SBQuery.AppendLine("  '" + PELRORIO_DBN.Instance().CustomerDbName + "' , '" + PELRORIO_DBN.Instance().DCDDBName + "' ,");
                SBQuery.AppendLine("  '" + PELRORIO_DBN.Instance().DefinitionDBName + "','" + PELRORIO_DBN.Instance().RatesDBName + "') ) X ");
                // The CASE sorts the 'ALL' row to index 0; DB_GetSP relies on this when it skips
                // the first row.
                SBQuery.AppendLine(" ORDER BY CASE WHEN X.DB = 'ALL' THEN 0 ELSE 1 END, X.DB ");

                return dbAccess.GetDataTable(SBQuery.ToString());

            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_GetDB' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_GetDB' ");
                dbAccess = null;
                SqlQuery = string.Empty;
            }
        }

        /// <summary>
        /// Lists user stored procedures by name. "All" or "ALL" queries every database returned by
        /// DB_GetDB; any other value, including other casings such as "all", is treated as a single
        /// database name.
        /// </summary>
        internal DataTable DB_GetSP(string selected_DB)
        {
            StringBuilder SBQuery;
            IFINIQDBAccess dbAccess;
            DataTable dtselected_DB = new DataTable();
            DataTable dtSP = new DataTable();
            string DB = "";
            try
            {
                if (selected_DB == "All" || selected_DB == "ALL")
                {
                    dtselected_DB = DB_GetDB();
                    dbAccess = FINIQDBAccess();
                    SBQuery = new StringBuilder();
                    // The loop starts at 1 to skip the 'ALL' row that DB_GetDB puts first, so only
                    // real database names are queried.
                    for (int i = 1; i < dtselected_DB.Rows.Count; i++)
                    {
                        DB = dtselected_DB.Rows[i]["DB"].ToString();

                        SBQuery.AppendLine(" ");
                        // Each database adds at most 20 procedure names; names starting with the
                        // system prefixes listed are excluded.
                        SBQuery.Append("Select Top 20 SPECIFIC_NAME AS Name FROM " + DB + ".information_schema.routines where routine_type = 'PROCEDURE' and Left(Routine_Name, 3) NOT IN ('sp_', 'dt_', 'ms_' , 'xp_')");
                        SBQuery.AppendLine(" ");
                        // "union" is written between selects but not after the last one, so the
                        // single ORDER BY applies to the combined result, and UNION drops names
                        // repeated across databases.
                        if (i != dtselected_DB.Rows.Count - 1)
                        {
                            SBQuery.AppendLine("union");
                            SBQuery.AppendLine(" ");
                        }
                    }
                    SBQuery.AppendLine(" ");
                    SBQuery.AppendLine("order by SPECIFIC_NAME  ");
                    dtSP = dbAccess.GetDataTable(SBQuery.ToString());
                }
                else if (blConfigValue)
                {
                    SBQuery = new StringBuilder();
                    dbAccess = FINIQDBAccess();
                    SBQuery.AppendLine("");
                    SBQuery.Append(" SELECT name, '" + PELRORIO_DBN.Instance().DOCGENDBName + "'  DB FROM sys.procedures ");
                    SBQuery.Append(" WHERE [type] = 'P' AND is_ms_shipped = 0 AND [name] NOT LIKE 'sp[_]%diagram%' order by 1 ");
                    dtselected_DB = dbAccess.GetDataTable(SBQuery.ToString());
                }
                else
                {
                    dbAccess = FINIQDBAccess();
                    SBQuery = new StringBuilder();
                    // The name is put in square brackets with any "]" doubled so it is read as one
                    // identifier, for example Rates]x becomes [Rates]]x]; null or empty is passed
                    // through unchanged.
                    string quotedDB = string.IsNullOrEmpty(selected_DB) ? selected_DB : "[" + selected_DB.Replace("]", "]]") + "]";
                    SBQuery.AppendLine("");
                    SBQuery.Append("Select SPECIFIC_NAME AS Name FROM " + quotedDB + ".information_schema.routines where routine_type = 'PROCEDURE' and Left(Routine_Name, 3) NOT IN ('sp_', 'dt_', 'ms_' , 'xp_') order by SPECIFIC_NAME");
                    dtSP = dbAccess.GetDataTable(SBQuery.ToString());
                }
                return dtSP;

            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_GetSP' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_GetSP' ");
                dbAccess = null;
                SqlQuery = string.Empty;
            }
        }
        /// <summary>
        /// Returns true when at least one bookmark has a Bookmark_Code equal to the given value;
        /// the lookup is on the code column, not Bookmark_Name. A missing result or a count of "0"
        /// gives false.
        /// </summary>
        internal Boolean DB_CheckName(string name)
        {
            try
            {
                var SBQuery = new StringBuilder();
                var dbAccess = FINIQDBAccess();
                IDbDataParameter[] sqlParameters = new IDbDataParameter[1];
                sqlParameters[0] = dbAccess.GetINParameter("@Name", name, DbType.String);
                SBQuery.AppendLine("");
                SBQuery.AppendLine("Select Count(Bookmark_Name) from DocGenBookmarkMaster where (Bookmark_Code = @Name)");
                DataTable dtCount = dbAccess.GetDataTable(SBQuery.ToString(), sqlParameters);
                // The count is compared as text, so any non-zero count, for example "2" when codes
                // repeat, still gives true.
                if (dtCount != null && dtCount.Rows.Count > 0 && Convert.ToString(dtCount.Rows[0][0]) != "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception SqlEx)
            {
                this.OLogger.LogErrorMessage("Error in 'DB_CheckName' " + (SqlEx.InnerException ?? SqlEx).ToString());
                throw new Exception(SqlEx.ToString());
            }
            finally
            {
                this.OLogger.LogErrorMessage("In the finally block of 'DB_CheckName' ");
                SqlQuery = string.Empty;
            }
        }
    }
    #endregion
}

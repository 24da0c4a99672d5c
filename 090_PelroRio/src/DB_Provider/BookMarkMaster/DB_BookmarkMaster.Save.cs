/*
 * Saves bookmark definitions to DocGenBookmarkMaster and writes an audit record for each one
 * through the Audit_InsertUpdateDeleteBookMarkData stored procedure. In ADD mode it inserts one
 * master row from the first DataTable row, then adds a matching DocGenBookmarkFormatDetails row,
 * then looks up the new Bookmark_ID and audits it. In UPDATE mode it runs one batch of UPDATE
 * statements, one per DataTable row, then audits each bookmark ID in turn. EscapeSqlLiteral quotes
 * the values that are concatenated into the format and lookup SQL.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.DB_Provider.BookMarkMaster
{
    internal partial class DB_BookmarkMaster
    {
        /// <summary>
        /// Returns true only when the master SQL, the follow-up SQL and every audit call report
        /// success. An exception is logged and rethrown. strMode is compared after upper-casing, so
        /// "add" and "Add" both select the insert path. In UPDATE mode, BookMarkId is a
        /// comma-separated list whose entries are matched to DataTable rows by position.
        /// </summary>
        internal bool DBSave(DataTable dt, string strMode, string EntityID, string BookMarkId)
        {
            IFINIQDBAccess Idb = null;
            try
            {
                StringBuilder SBQuery = new StringBuilder();

                Idb = FINIQDBAccess();

                // In ADD mode only slots 0 to 8 are filled. UPDATE mode replaces this array with
                // one sized for all rows.
                IDbDataParameter[] DBParameters = new IDbDataParameter[10];

                StringBuilder strFormatQueryToExecute = new StringBuilder();
                StringBuilder strDocStoredProcToExec = new StringBuilder();

                string strActionToStore = string.Empty;
                string FlagType = string.Empty;

                // With an empty DataTable, dt.Rows[0] in this branch throws. The exception is then
                // logged and rethrown by the catch block below.
                if (strMode.ToUpper() == "ADD")
                {
                    SBQuery.AppendLine("");

                    SBQuery.AppendLine(" INSERT INTO DocGenBookmarkMaster ");
                    SBQuery.Append(" ([Bookmark_Name],[Bookmark_Code],[Bookmark_Type],[Bookmark_Sp_Parameter] ");
                    SBQuery.Append(" ,[Bookmark_Entity_ID],[Bookmark_Created_By],[Bookmark_Created_At],[Bookmark_IsType],[Bookmark_Funcname])");
                    SBQuery.AppendLine("");
                    SBQuery.Append(" VALUES (@BMName,");
                    SBQuery.Append("@BMCode,");
                    SBQuery.Append("@BMType,");
                    SBQuery.Append("@BMSpParam,");
                    SBQuery.Append("@EntityID,");
                    SBQuery.Append("@BMCreatedBy,");
                    SBQuery.Append("@BMCreatedAt,");
                    SBQuery.Append("@BMIsType,");
                    SBQuery.Append("@BMFuncname)");

                    SBQuery.AppendLine("");

                    DBParameters[0] = Idb.GetINParameter("@BMName", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Name"), DbType.String);
                    DBParameters[1] = Idb.GetINParameter("@BMCode", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Code"), DbType.String);
                    DBParameters[2] = Idb.GetINParameter("@BMType", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Type"), DbType.String);
                    DBParameters[3] = Idb.GetINParameter("@BMSpParam", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Sp_Parameter"), DbType.String);
                    DBParameters[4] = Idb.GetINParameter("@EntityID", EntityID, DbType.String);
                    DBParameters[5] = Idb.GetINParameter("@BMCreatedBy", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Created_By"), DbType.String);

                    DateTime BMCreatedAt = Convert.ToDateTime(dt.Rows[0]["Bookmark_Created_At"]);
                    // The creation time is sent as text. The month abbreviation comes from the
                    // current culture's DateTimeFormat, so the database has to accept that
                    // culture's month names.
                    DBParameters[6] = Idb.GetINParameter("@BMCreatedAt", BMCreatedAt.ToString("dd-MMM-yyyy HH:mm:ss"), DbType.String);
                    DBParameters[7] = Idb.GetINParameter("@BMIsType", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_IsType"), DbType.String);
                    DBParameters[8] = Idb.GetINParameter("@BMFuncname", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Funcname"), DbType.String);

                }
                else if (strMode.ToUpper() == "UPDATE")
                {
                    SBQuery.AppendLine("");
                    // Example: BookMarkId "12,15" with two rows gives row 0 the ID "12" and row 1
                    // the ID "15". If there are fewer IDs than rows, BookMarkIdArray[iInitCount]
                    // throws and the whole save fails through the catch block.
                    string[] BookMarkIdArray = BookMarkId.Split(new[] { ',' });                 

                    // Ten parameters per row, each name carrying the row index so every statement
                    // binds its own values.
                    DBParameters = new IDbDataParameter[Math.Max(1, dt.Rows.Count) * 10];

                    // Every row appends its own UPDATE statement to SBQuery, so all updates go to
                    // the database as a single batch in one ExecuteSQL call.
                    for (int iInitCount = 0; iInitCount <= dt.Rows.Count - 1; iInitCount++)
                    {
                        SBQuery.AppendLine("");
                        SBQuery.AppendLine(" UPDATE DocGenBookmarkMaster WITH (ROWLOCK) ");
                        SBQuery.AppendLine("");
                        SBQuery.Append(" SET [Bookmark_Name] = @BMName" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Code] = @BMCode" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Type] = @BMType" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Sp_Parameter] = @BMSpParam" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Entity_ID] = @EntityID" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Created_By] = @BMCreatedBy" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Created_At] = @BMCreatedAt" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_IsType] = @BMIsType" + iInitCount + ", ");
                        SBQuery.Append(" [Bookmark_Funcname] = @BMFuncname" + iInitCount + " ");
                        SBQuery.Append(" WHERE Bookmark_ID = @BMID" + iInitCount + " ");
                        SBQuery.AppendLine(" ");

                        // Row i uses slots i*10 to i*10+9. For example, row 2 uses slots 20 to 29
                        // with names such as @BMName2 and @BMID2, so no two statements share a
                        // parameter name.
                        DBParameters[iInitCount * 10 + 0] = Idb.GetINParameter("@BMName" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_Name"), DbType.String);
                        DBParameters[iInitCount * 10 + 1] = Idb.GetINParameter("@BMCode" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_Code"), DbType.String);
                        DBParameters[iInitCount * 10 + 2] = Idb.GetINParameter("@BMType" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_Type"), DbType.String);
                        DBParameters[iInitCount * 10 + 3] = Idb.GetINParameter("@BMSpParam" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_Sp_Parameter"), DbType.String);
                        DBParameters[iInitCount * 10 + 4] = Idb.GetINParameter("@EntityID" + iInitCount, EntityID, DbType.String);
                        DBParameters[iInitCount * 10 + 5] = Idb.GetINParameter("@BMCreatedBy" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_Created_By"), DbType.String);
                        
                        DateTime BMRefCreatedAt = Convert.ToDateTime(dt.Rows[iInitCount]["Bookmark_Created_At"]);
                        DBParameters[iInitCount * 10 + 6] = Idb.GetINParameter("@BMCreatedAt" + iInitCount, BMRefCreatedAt.ToString("dd-MMM-yyyy HH:mm:ss"), DbType.String);
                        DBParameters[iInitCount * 10 + 7] = Idb.GetINParameter("@BMIsType" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_IsType"), DbType.String);
                        DBParameters[iInitCount * 10 + 8] = Idb.GetINParameter("@BMFuncname" + iInitCount, DB_Com_Methods.Get_Record_Value(dt.Rows[iInitCount], "Bookmark_Funcname"), DbType.String);
                        DBParameters[iInitCount * 10 + 9] = Idb.GetINParameter("@BMID" + iInitCount, BookMarkIdArray[iInitCount], DbType.String);
                    }
                }

                // If strMode is neither ADD nor UPDATE, no statement is built and the nearly empty
                // SBQuery is still executed here. If that call returns true, control falls into
                // the non-ADD branch below, which runs the update-style audit.
                if (Idb.ExecuteSQL(SBQuery.ToString(), DBParameters))
                {

                    if (strMode.ToUpper() == "ADD")
                    {
                        FlagType = "I";
                        strActionToStore = "INSERT";

                        // The type is trimmed and upper-cased before the test, so " page break "
                        // matches. Text and page-break bookmarks get a plain format row. All other
                        // types copy their formatting from the default-format table.
                        if (DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Type").ToString().ToUpper().Trim() == "TEXT" || DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Type").ToString().ToUpper().Trim() == "PAGE BREAK")
                        {
                            strFormatQueryToExecute.AppendLine(" \n");
                            // This is an INSERT ... SELECT with no FROM clause, so it inserts
                            // exactly one row. The new row's key is the largest Bookmark_ID for
                            // this Bookmark_Code, which links it to the row just inserted.
                            // bIsUseDefaultFormating is set to '1' and Verified_YN to 'Y'.
                            strFormatQueryToExecute
                           .Append(" Insert into DocGenBookmarkFormatDetails (DBM_Bookmark_ID, BFD_Created_AT, bIsUseDefaultFormating, BFD_Entity_ID , BFD_Created_BY, Verified_YN, Verified_AT, Verified_By ) Select " +
                           "(SELECT Max(Bookmark_ID) FROM   DocGenBookmarkMaster With(NoLock) Where Bookmark_Code='" + EscapeSqlLiteral(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Code")) + "'), getdate(), '1' ,'")
                            .Append(EscapeSqlLiteral(EntityID)).Append("','")
                            .Append(EscapeSqlLiteral(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Created_By")))
                            .Append("' , 'Y' ,getdate(),'")
                            .Append(EscapeSqlLiteral(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Created_By"))).Append("'");
                            strFormatQueryToExecute.AppendLine(" \n");
                        }
                        else
                        {
                            strFormatQueryToExecute.AppendLine(" \n");
                            strFormatQueryToExecute.AppendLine("DECLARE @column_name VARCHAR(MAX)");
                            strFormatQueryToExecute.AppendLine(" \n");
                            strFormatQueryToExecute.AppendLine("DECLARE @SQL VARCHAR(MAX) \n");
                            // COALESCE builds a comma list of column names. On the first row
                            // @column_name is NULL, so no leading comma is added. For example,
                            // columns A and B become "A,B".
                            strFormatQueryToExecute.AppendLine("SELECT @column_name = COALESCE(@column_name + ',', '') \n");
                            strFormatQueryToExecute.AppendLine("                      + column_name \n");
                            strFormatQueryToExecute.AppendLine("FROM   information_schema.columns \n");
                            strFormatQueryToExecute.AppendLine("WHERE  table_name = 'DocGenBookmarkDefaultFormatDetails' \n");
                            strFormatQueryToExecute.AppendLine("       AND column_name NOT IN ( 'BFD_ID', 'tIsDefaultAlignment', 'tNormalTextAlignment', 'tPercentageAlignment', \n");
                            strFormatQueryToExecute.AppendLine("                                'tCcyAlignment', 'tAmountAlignment', 'tNumberAlignment', 'tContactNumberAlignment', 'BFD_Bookmark_Type','BFD_Created_AT' ) \n");
                            // The same column list is used on both sides of the INSERT, so each
                            // column copied from DocGenBookmarkDefaultFormatDetails must exist
                            // under the same name in DocGenBookmarkFormatDetails. The names
                            // excluded above are the columns that are not copied.
                            strFormatQueryToExecute.AppendLine("SET @SQL = 'INSERT INTO DocGenBookmarkFormatDetails (DBM_Bookmark_ID,BFD_Created_AT, Verified_YN ,Verified_AT , Verified_By, \n");
                            strFormatQueryToExecute.AppendLine("           \n");
                            strFormatQueryToExecute.AppendLine("             bIsUseDefaultFormating,' \n");
                            strFormatQueryToExecute.AppendLine("           + @column_name + ') SELECT (SELECT Max(Bookmark_ID) \n");
                            // This value ends up inside a literal within @SQL, which is then run
                            // by EXEC, so quotes are doubled twice. For example, O'Neil becomes
                            // O''''Neil in this batch, O''Neil inside @SQL, and O'Neil when EXEC
                            // runs it.
                            strFormatQueryToExecute.AppendLine("        FROM   DocGenBookmarkMaster), getdate(), ''Y'' , getdate(), ''").Append(EscapeSqlLiteral(EscapeSqlLiteral(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Created_By")))).Append("'',\n");
                            strFormatQueryToExecute.AppendLine("       ''1'',' + @column_name \n");
                            // Only default-format rows whose BFD_Bookmark_Type equals this
                            // bookmark's type are copied. If no row matches, the EXEC inserts
                            // nothing, and the method still goes on to the audit step.
                            strFormatQueryToExecute.AppendLine("           + ' FROM DocGenBookmarkDefaultFormatDetails  WHERE  BFD_Bookmark_Type = ''" + EscapeSqlLiteral(EscapeSqlLiteral(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Type"))) + "'' '\n");
                            strFormatQueryToExecute.AppendLine("EXEC(@SQL) ");
                        }

                        // This batch runs without parameters. Every value in it was inlined
                        // through EscapeSqlLiteral.
                        if (Idb.ExecuteSQL(strFormatQueryToExecute.ToString()))
                        {
                            DataTable retrieveDT = new DataTable();
                            string BookmarkID = string.Empty;

                            strDocStoredProcToExec.AppendLine(" ");
                            // The new ID is found as the largest Bookmark_ID for the saved
                            // Bookmark_Code, not from a value returned by the insert.
                            strDocStoredProcToExec.AppendLine(" SELECT Max(Bookmark_ID) FROM  DocGenBookmarkMaster  With(NoLock) Where Bookmark_Code='" + EscapeSqlLiteral(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Code")) + "'");
                            strDocStoredProcToExec.AppendLine(" ");
                            retrieveDT = Idb.GetDataTable(strDocStoredProcToExec.ToString());

                            if (retrieveDT != null && retrieveDT.Rows.Count > 0)
                            {
                                // MAX without GROUP BY returns one row even when nothing matches.
                                // In that case the cell holds DBNull, and BookmarkID becomes its
                                // string form rather than the branch below being taken.
                                BookmarkID = retrieveDT.Rows[0][0].ToString();

                                // Unlike the update audit, the insert audit also passes a comment,
                                // the creating user and a flag of "I".
                                DBParameters = new IDbDataParameter[7];
                                DBParameters[0] = new System.Data.SqlClient.SqlParameter("@BookmarkId", BookmarkID);
                                DBParameters[1] = new System.Data.SqlClient.SqlParameter("@FlagType", FlagType);
                                DBParameters[2] = new System.Data.SqlClient.SqlParameter("@CheckerType", "MAINTABLE");
                                DBParameters[3] = new System.Data.SqlClient.SqlParameter("@Actiondone", strActionToStore);
                                DBParameters[4] = new System.Data.SqlClient.SqlParameter("@Comment", "New Setting");
                                DBParameters[5] = new System.Data.SqlClient.SqlParameter("@UserId", DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Bookmark_Created_By"));
                                DBParameters[6] = new System.Data.SqlClient.SqlParameter("@Flag", "I");

                                // At this point the master row and the format row have already
                                // been written. A false result here reports only the audit
                                // failure.
                                if (Idb.ExecuteStoredProc("Audit_InsertUpdateDeleteBookMarkData", DBParameters))
                                {
                                    return true;
                                }
                                else
                                {
                                    OLogger.LogErrorMessage("Error while executing the Audit insert/update SP.");
                                    return false;
                                }
                            }
                            else
                            {
                                OLogger.LogErrorMessage("Not able to obtain bookmark Id for Audit table insertion.");
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        strActionToStore = "UPDATE";
                        FlagType = "U";

                        // The ID list is split again and matched to rows by position, exactly as
                        // in the update branch above.
                        string[] BookMarkIdArray = BookMarkId.Split(new[] { ',' });

                        for (int iInitCount = 0; iInitCount <= dt.Rows.Count - 1; iInitCount++)
                        {
                            // Each row gets a fresh four-parameter array, because every stored
                            // procedure call needs its own parameters.
                            DBParameters = new IDbDataParameter[4];
                            DBParameters[0] = new System.Data.SqlClient.SqlParameter("@BookmarkId", BookMarkIdArray[iInitCount].ToString());
                            DBParameters[1] = new System.Data.SqlClient.SqlParameter("@FlagType", FlagType);
                            DBParameters[2] = new System.Data.SqlClient.SqlParameter("@CheckerType", "MAINTABLE");
                            DBParameters[3] = new System.Data.SqlClient.SqlParameter("@Actiondone", strActionToStore);

                            // The first audit failure stops the loop and returns false. The UPDATE
                            // batch has already run by then, and the rows audited earlier keep
                            // their audit entries.
                            if (Idb.ExecuteStoredProc("Audit_InsertUpdateDeleteBookMarkData", DBParameters))
                            {
                                continue;
                            }
                            else
                            {
                                OLogger.LogErrorMessage("Error while executing the Audit insert/update SP for bookmark ID  " + BookMarkIdArray[iInitCount].ToString());
                                return false;
                            }
                        }
                        // This is also reached with an empty DataTable, because the loop body
                        // never runs.
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex_Obj)
            {
                // The inner exception's text is logged when there is one, otherwise the whole
                // exception.
                OLogger.LogErrorMessage("Error in 'DBSave' " + (Ex_Obj.InnerException != null ? Ex_Obj.InnerException.ToString() : Ex_Obj.ToString()));
                // The rethrown exception carries the original only as text. Callers cannot catch
                // it by its original type or read its InnerException.
                throw new Exception(Ex_Obj.ToString());
            }
            finally
            {
                // This runs on every exit, including successful returns, so the entry is written
                // even when nothing failed.
                OLogger.LogErrorMessage("In the finally block of 'DBSave' ");
                Idb = null;
                // Clears the class's shared SqlQuery member after every call, whatever the
                // outcome.
                SqlQuery = string.Empty;
            }

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal without
        /// ending it. For example, O'Neil becomes O''Neil. The value is first turned into a string
        /// with Convert.ToString.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}

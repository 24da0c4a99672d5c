/*
 * Stores a bookmark's checker-side format settings and lists bookmarks that have checker rows. The
 * save method reads the first row of a DataTable whose column 2 holds the bookmark ID. It picks
 * update or insert through DBInsertORUpdate, builds the SQL text and the parameter array together
 * column by column, then clears the verified and rejected flags on the matching
 * DocGenBookmarkFormatDetails row. The list method joins DocGenBookmarkMaster to the checker table
 * with optional type and entity filters and keeps only active checker rows. Both methods get their
 * access object from FINIQDBAccess, log and rethrow errors, and clear the shared SqlQuery field in
 * finally.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.BookMarkMaster
{
    internal partial class DB_BookmarkMaster
    {
        ///Bookmark Checker Related Methods Start here

        internal bool DBSaveFormatDetails_Checker(DataTable dt, string strDef,string EntityID, string UserId)
        {
            // Saves dt.Rows[0]. Columns 0 and 1 are never written, and column 2 is the bookmark ID
            // used for the update key, the insert and the flag reset. Columns from 3 on map to
            // checker columns of the same name. Returns true only when both the save and the flag
            // reset report success. An empty table fails at Rows[0] and surfaces through the
            // catch.
            StringBuilder stmtupdate;
            IFINIQDBAccess oIFinIQDBAcess;
            try
            {
                stmtupdate = new StringBuilder();
                oIFinIQDBAcess = FINIQDBAccess();
                // Sized Columns.Count + 3 to cover the insert path, which fills slots 0 to
                // Columns.Count; for example 5 columns give 8 slots, of which slots 0 to 5 are
                // used. The update path fills only slots 0 to Columns.Count - 2.
                IDbDataParameter[] odbDT = new IDbDataParameter[dt.Columns.Count + 3];
                // DBInsertORUpdate decides from the bookmark ID whether to update; true takes the
                // update path, false the insert path.
                if (DBInsertORUpdate(Convert.ToString(dt.Rows[0][2]), "checker"))
                {
                    stmtupdate.AppendLine("");
                    stmtupdate.AppendLine(" Update DocGenBookmarkFormatDetails_Checker SET ");
                    stmtupdate.Append(" [bIsUseDefaultFormating] = @BMDef ");
                    stmtupdate.Append(" , [Active_YN] = 'Y' ");
                    // Slot 0 is @BMDef, so the loop below fills slots from 1 upward.
                    odbDT[0] = oIFinIQDBAcess.GetINParameter("@BMDef", strDef, DbType.String);

                    // Starts at column 3 so the ID column appears only in the WHERE clause. Column
                    // i goes to slot i - 2: with 5 columns, columns 3 and 4 land in slots 1 and 2
                    // and @BMID in slot 3.
                    for (int i = 3; i < dt.Columns.Count; i++)
                    {
                        stmtupdate.Append(" ,[").Append(dt.Columns[i].ColumnName).Append("] = @").Append(dt.Columns[i].ColumnName);
                        string param = "@" + Convert.ToString(dt.Columns[i].ColumnName);
                        odbDT[i - 2] = oIFinIQDBAcess.GetINParameter(param, Convert.ToString(dt.Rows[0][i]), DbType.String);
                    }
                    stmtupdate.AppendLine(" Where DBM_Bookmark_ID = @BMID ");
                    odbDT[dt.Columns.Count - 2] = oIFinIQDBAcess.GetINParameter("@BMID", Convert.ToString(dt.Rows[0][2]), DbType.String);
                }
                else
                {
                    stmtupdate.AppendLine("");
                    // The insert targets a database-qualified table, the common database when
                    // blConfigValue is true and otherwise the DocGen database, while the update
                    // above uses the unqualified table name.
                    stmtupdate.AppendLine(" insert into ").Append(blConfigValue == true ? PELRORIO_DBN.Instance().CommonDBName : PELRORIO_DBN.Instance().DOCGENDBName).Append(".[dbo].[DocGenBookmarkFormatDetails_Checker] (");
                    stmtupdate.Append(" BFD_Entity_ID,BFD_Created_BY,BFD_Created_AT,bIsUseDefaultFormating, Active_YN ");

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (i != 0 && i != 1)
                        {
                            // Column 2 is written with a DBM_ prefix, so a column named X becomes
                            // [DBM_X], but its parameter below keeps the plain name @X.
                            if (i == 2)
                            {
                                stmtupdate.Append(" ,[DBM_").Append(dt.Columns[i].ColumnName).Append("] ");
                            }
                            else
                            {
                                stmtupdate.Append(" ,[").Append(dt.Columns[i].ColumnName).Append("] ");
                            }
                        }
                    }

                    // Slots 0 to 2 match the first three parameters in the VALUES list;
                    // BFD_Created_AT comes from getdate() and Active_YN from a literal, so neither
                    // needs a slot.
                    odbDT[0] = oIFinIQDBAcess.GetINParameter("@EntityID", EntityID, DbType.String);
                    odbDT[1] = oIFinIQDBAcess.GetINParameter("@BMCreatedBy", UserId, DbType.String);
                    odbDT[2] = oIFinIQDBAcess.GetINParameter("@BMDef", strDef, DbType.String);

                    stmtupdate.AppendLine(") values (@EntityID,@BMCreatedBy,getdate(),@BMDef, 'Y' ");

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if(i != 0 && i != 1)
                        {
                            string param= "@" + Convert.ToString(dt.Columns[i].ColumnName);
                            stmtupdate.Append(" ,").Append(param);
                            // Column i goes to slot i + 1, right after the three fixed slots,
                            // keeping the parameters in step with the column list built above.
                            odbDT[i + 1] = oIFinIQDBAcess.GetINParameter(param, Convert.ToString(dt.Rows[0][i]), DbType.String);
                        }
                    }
                    stmtupdate.AppendLine(") ");
                }
                // The flag reset runs only if the save reports success, so a failed save leaves
                // the verification state as it was.
                if (oIFinIQDBAcess.ExecuteSQL(stmtupdate.ToString(), odbDT))
                {
                    StringBuilder builder = new StringBuilder();

                    IDbDataParameter[] param1 = new IDbDataParameter[1];
                    // Targets DocGenBookmarkFormatDetails, not the checker table, clearing any
                    // earlier verification or rejection so the row reads as neither verified nor
                    // rejected.
                    builder.AppendLine(" Update DocGenBookmarkFormatDetails SET ");
                    builder.AppendLine(" Verified_YN = 'N' ");
                    builder.AppendLine(" ,Verified_BY = '' ");
                    builder.AppendLine(" ,Verified_At = null ");
                    builder.AppendLine(" ,Rejected_YN = 'N' ");
                    builder.AppendLine(" ,Rejected_BY = '' ");
                    builder.AppendLine(" ,Rejected_At = null ");
                    builder.AppendLine(" where DBM_Bookmark_ID = @BMID ");
                    param1[0] = oIFinIQDBAcess.GetINParameter("@BMID", Convert.ToString(dt.Rows[0][2]), DbType.String);
                    if (oIFinIQDBAcess.ExecuteSQL(builder.ToString(), param1))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Logs the inner exception when present, then rethrows a plain Exception whose
                // message is the full text of the original, so callers see only the base type.
                OLogger.LogErrorMessage("Error in 'DBSaveFormatDetails_Checker' " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
            finally
            {
                // Runs on success as well as failure, so this message goes to the error log on
                // every call, and the shared SqlQuery field is reset to empty on every exit.
                OLogger.LogErrorMessage("In the finally block of 'DBSaveFormatDetails_Checker' ");
                oIFinIQDBAcess = null;
                this.SqlQuery = string.Empty;
            }
        }

        internal DataTable DB_GetBMMData_Checker(string BMType, string EntityID)
        {
            // Returns bookmark master rows joined to their checker format rows, with the checker's
            // verify and reject columns, ordered by bookmark ID. A BMType of "" or "ALL" means no
            // type filter, and an EntityID of "" means no entity filter. A null for either is not
            // equal to "" and is used as a filter value.
            StringBuilder htmlString;
            IFINIQDBAccess oFINIQDBAccess;
            try
            {
                htmlString = new StringBuilder();
                oFINIQDBAccess = FINIQDBAccess();
                System.Data.IDbDataParameter[] odbDT = new System.Data.IDbDataParameter[2];
                htmlString.AppendLine(" SELECT DBM.Bookmark_ID                                             ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Name                                              ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Code                                              ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Type                                              ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Sp_Parameter                                      ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Created_By                                        ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Created_At                                        ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Created_At                                        ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Created_At                                        ");
                htmlString.AppendLine(" 	,DBM.Bookmark_IsType                                            ");
                htmlString.AppendLine(" 	,DBM.Bookmark_Funcname                                          ");
                htmlString.AppendLine(" 	,DBFGC.Verified_At                                         ");
                htmlString.AppendLine(" 	,DBFGC.Verified_BY                                          ");
                htmlString.AppendLine(" 	,DBFGC.Verified_YN                                          ");
                htmlString.AppendLine(" 	,DBFGC.Rejected_At                                         ");
                htmlString.AppendLine(" 	,DBFGC.Rejected_YN                                          ");
                htmlString.AppendLine(" 	,DBFGC.Rejected_BY                                          ");

                htmlString.AppendLine(" FROM DocGenBookmarkMaster DBM WITH (NOLOCK) ");
                // Only the checker table is prefixed with the DocGen database name; the inner join
                // drops bookmarks that have no checker row.
                htmlString.AppendLine(" inner join  ").Append(PELRORIO_DBN.Instance().DOCGENDBName).Append("..DocGenBookmarkFormatDetails_Checker DBFGC on DBM.Bookmark_ID = DBFGC.DBM_Bookmark_ID  ");

                // Slot 0 holds @BMType, or @EntityID when only the entity filters. In the ALL case
                // @EntityID goes to slot 1 and slot 0 stays unset.
                if (BMType != "" && BMType != "ALL")
                {
                    htmlString.Append(" WHERE DBM.Bookmark_Type = @BMType    ");
                    odbDT[0] = oFINIQDBAccess.GetINParameter("@BMType", BMType, System.Data.DbType.String);
                   
                    if (EntityID != "")
                    {
                        htmlString.Append(" AND DBM.Bookmark_Entity_ID = @EntityID    ");
                        odbDT[1] = oFINIQDBAccess.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);
                    }
                }
                else if (BMType != "" && BMType == "ALL")
                {
                    if (EntityID != "")
                    {
                        htmlString.Append("WHERE DBM.Bookmark_Entity_ID = @EntityID    ");
                        odbDT[1] = oFINIQDBAccess.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);
                    }
                }
                else
                {
                    if (EntityID != "")
                    {
                        htmlString.Append(" WHERE DBM.Bookmark_Entity_ID = @EntityID  ");
                        odbDT[0] = oFINIQDBAccess.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);
                    }
                }

                // The active filter opens the WHERE clause only when no earlier filter did. For
                // example, BMType "ALL" with EntityID "" writes WHERE, while BMType "X" with
                // EntityID "" writes AND after the type filter.
                htmlString.Append((BMType != "" && BMType != "ALL") || EntityID != "" ? " AND DBFGC.Active_YN = 'Y'  " : " WHERE DBFGC.Active_YN = 'Y'  ");

                htmlString.AppendLine(" ORDER BY DBM.Bookmark_ID                                           ");
                return oFINIQDBAccess.GetDataTable(htmlString.ToString(), odbDT);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("Error in 'DB_GetBMMData_Checker' " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
            finally
            {
                // As in the save method, this logs on every exit and clears SqlQuery.
                OLogger.LogErrorMessage("In the finally block of 'DB_GetBMMData_Checker' ");
                oFINIQDBAccess = null;
                this.SqlQuery = string.Empty;
            }
        }
    }
}

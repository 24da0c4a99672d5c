using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.BookMarkMaster
{
    /// <summary>
    /// The members of DB_BookmarkMaster that the service and the other halves call and that were not in the code:
    /// the accessor, the maker-side format reads and saves, the audit list, verification, rejection and scripts.
    /// </summary>
    internal partial class DB_BookmarkMaster
    {
        /// <summary>The bookmark tables are in the DocGen database (DB_GetSP lists its procedures as this connection's).</summary>
        private IFINIQDBAccess FINIQDBAccess()
        {
            return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
        }

        /// <summary>True when the bookmark already has a format row ("checker": in the checker table, else in the main one), so it is updated, not inserted.</summary>
        internal bool DBInsertORUpdate(string bookMarkID, string table)
        {
            var db = FINIQDBAccess();
            string name = string.Equals(table, "checker", StringComparison.OrdinalIgnoreCase) ? "DocGenBookmarkFormatDetails_Checker" : "DocGenBookmarkFormatDetails";
            DataTable dt = db.GetDataTable("SELECT COUNT(*) FROM " + name + " WITH(NOLOCK) WHERE DBM_Bookmark_ID = @BMID",
                new[] { db.GetINParameter("@BMID", bookMarkID, DbType.String) });
            return dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>The live formatting of bookmarks: the master row with its format row, filtered like the checker read.</summary>
        internal DataTable DBGetFormatDetails(string bookMarkID, string bookMarkType, string AuditID)
        {
            try
            {
                var db = FINIQDBAccess();
                var prms = new List<IDbDataParameter>();
                var sql = new StringBuilder(" SELECT DBM.Bookmark_Name, DBM.Bookmark_ID, DBM.Bookmark_Type, DBFG.* FROM DocGenBookmarkMaster DBM WITH(NOLOCK) ");
                sql.Append(" INNER JOIN DocGenBookmarkFormatDetails DBFG WITH(NOLOCK) ON DBM.Bookmark_ID = DBFG.DBM_Bookmark_ID ");
                if (bookMarkType != "" && bookMarkType.ToUpper() != "ALL")
                {
                    sql.Append(" WHERE DBM.Bookmark_Type = @BMType ");
                    prms.Add(db.GetINParameter("@BMType", bookMarkType, DbType.String));
                }
                if (bookMarkID != "")
                {
                    sql.Append(prms.Count == 0 ? " WHERE" : " AND").Append(" DBM.Bookmark_ID = @BMId ");
                    prms.Add(db.GetINParameter("@BMId", bookMarkID, DbType.String));
                }
                return db.GetDataTable(sql.ToString(), prms.ToArray());
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("Error in 'DBGetFormatDetails' " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Maker-side save of the first row's formatting (column 2 the bookmark id, columns 0 and 1 not stored): updates the
        /// bookmark's format row, or inserts one, with the row's other columns as given.
        /// </summary>
        internal bool DBSaveFormatDetails(DataTable dt, string strDef, string EntityID, string BookMarkId, string UserId)
        {
            try
            {
                var db = FINIQDBAccess();
                string id = Convert.ToString(dt.Rows[0][2]);
                var prms = new List<IDbDataParameter> { db.GetINParameter("@BMDef", strDef, DbType.String), db.GetINParameter("@BMID", id, DbType.String) };
                var sql = new StringBuilder();
                var columns = new StringBuilder();
                var values = new StringBuilder();
                for (int i = 3; i < dt.Columns.Count; i++)
                {
                    string col = dt.Columns[i].ColumnName;
                    columns.Append(" ,[").Append(col).Append("]");
                    values.Append(" ,@").Append(col);
                    sql.Append(" ,[").Append(col).Append("] = @").Append(col);
                    prms.Add(db.GetINParameter("@" + col, Convert.ToString(dt.Rows[0][i]), DbType.String));
                }
                if (DBInsertORUpdate(id, "maintable"))
                {
                    sql.Insert(0, " UPDATE DocGenBookmarkFormatDetails SET [bIsUseDefaultFormating] = @BMDef").Append(" WHERE DBM_Bookmark_ID = @BMID ");
                }
                else
                {
                    prms.Add(db.GetINParameter("@EntityID", EntityID, DbType.String));
                    prms.Add(db.GetINParameter("@BMCreatedBy", UserId, DbType.String));
                    sql.Clear().Append(" INSERT INTO DocGenBookmarkFormatDetails (DBM_Bookmark_ID, BFD_Entity_ID, BFD_Created_BY, BFD_Created_AT, bIsUseDefaultFormating")
                        .Append(columns).Append(") VALUES (@BMID, @EntityID, @BMCreatedBy, getdate(), @BMDef").Append(values).Append(") ");
                }
                return db.ExecuteSQL(sql.ToString(), prms.ToArray());
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("Error in 'DBSaveFormatDetails' " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>The audit records of bookmarks (Audit_DocGenBookmarkFormatDetails), filtered by type ("" or "ALL": none) and entity, newest first.</summary>
        internal DataTable DB_GetBMMData_Audit(string BMType, string EntityID)
        {
            try
            {
                var db = FINIQDBAccess();
                var prms = new List<IDbDataParameter>();
                var sql = new StringBuilder(" SELECT * FROM Audit_DocGenBookmarkFormatDetails WITH(NOLOCK) ");
                if (BMType != "" && BMType != "ALL")
                {
                    sql.Append(" WHERE Bookmark_Type = @BMType ");
                    prms.Add(db.GetINParameter("@BMType", BMType, DbType.String));
                }
                if (EntityID != "")
                {
                    sql.Append(prms.Count == 0 ? " WHERE" : " AND").Append(" Bookmark_Entity_ID = @EntityID ");
                    prms.Add(db.GetINParameter("@EntityID", EntityID, DbType.String));
                }
                sql.Append(" ORDER BY Audit_ID DESC ");
                return db.GetDataTable(sql.ToString(), prms.ToArray());
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("Error in 'DB_GetBMMData_Audit' " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Verifies a bookmark's pending change in the table that Mode names ("CHECKER": the checker table, else the main
        /// one), then records it in the audit (Audit_InsertUpdateDeleteBookMarkData).
        /// </summary>
        internal bool DB_VerifyBookMarkData(string BookmarkID, string VerifyUserName, string Mode, string VerifyComment)
        {
            string checkerType = Convert.ToString(Mode).ToUpper().Trim() == "CHECKER" ? "CHECKER" : "MAINTABLE";
            return SetCheckState(BookmarkID, VerifyUserName, VerifyComment, checkerType,
                checkerType == "CHECKER" ? "DocGenBookmarkFormatDetails_Checker" : "DocGenBookmarkFormatDetails",
                " Verified_YN = 'Y', Verified_BY = @User, Verified_At = getdate(), Rejected_YN = 'N' ", "VERIFY", "V");
        }

        /// <summary>Rejects a bookmark's pending change (its checker row), then records it in the audit.</summary>
        internal bool DB_RejectBookMarkData(string BookmarkID, string RejectUserName, string RejectComment)
        {
            return SetCheckState(BookmarkID, RejectUserName, RejectComment, "CHECKER", "DocGenBookmarkFormatDetails_Checker",
                " Rejected_YN = 'Y', Rejected_BY = @User, Rejected_At = getdate(), Verified_YN = 'N', Active_YN = 'N' ", "REJECT", "R");
        }

        private bool SetCheckState(string BookmarkID, string user, string comment, string checkerType, string table, string set, string action, string flag)
        {
            try
            {
                var db = FINIQDBAccess();
                string sql = " UPDATE " + table + " SET " + set + " WHERE DBM_Bookmark_ID = @BMID ";
                if (!db.ExecuteSQL(sql, new[] { db.GetINParameter("@User", user, DbType.String), db.GetINParameter("@BMID", BookmarkID, DbType.String) }))
                {
                    return false;
                }
                object[] audit =
                {
                    new SqlParameter("@BookmarkId", BookmarkID), new SqlParameter("@FlagType", flag), new SqlParameter("@CheckerType", checkerType),
                    new SqlParameter("@Actiondone", action), new SqlParameter("@Comment", comment ?? ""), new SqlParameter("@UserId", user), new SqlParameter("@Flag", flag)
                };
                return db.ExecuteStoredProc("Audit_InsertUpdateDeleteBookMarkData", audit);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("Error in '" + action + "' of bookmark " + BookmarkID + " " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the script that recreates the bookmarks of str_ID (ids separated by commas): an INSERT of each master row and
        /// of its format row, in a file of the temporary folder; its path, or null when no bookmark is found.
        /// </summary>
        internal string DB_CreateScripts(string str_ID)
        {
            try
            {
                var db = FINIQDBAccess();
                var script = new StringBuilder();
                foreach (string raw in (str_ID ?? "").Split(','))
                {
                    string id = raw.Trim().Trim('\'');
                    foreach (string table in new[] { "DocGenBookmarkMaster", "DocGenBookmarkFormatDetails" })
                    {
                        string key = table == "DocGenBookmarkMaster" ? "Bookmark_ID" : "DBM_Bookmark_ID";
                        DataTable dt = db.GetDataTable("SELECT * FROM " + table + " WITH(NOLOCK) WHERE " + key + " = @BMID", new[] { db.GetINParameter("@BMID", id, DbType.String) });
                        foreach (DataRow row in dt.Rows)
                        {
                            var cols = new List<string>();
                            var vals = new List<string>();
                            foreach (DataColumn c in dt.Columns)
                            {
                                cols.Add("[" + c.ColumnName + "]");
                                vals.Add(row.IsNull(c) ? "NULL" : row[c] is byte[] b ? "0x" + BitConverter.ToString(b).Replace("-", "") : "'" + EscapeSqlLiteral(row[c]) + "'");
                            }
                            script.AppendLine("INSERT INTO " + table + " (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", vals) + ")");
                        }
                    }
                }
                if (script.Length == 0)
                {
                    return null;
                }
                string path = Path.Combine(Path.GetTempPath(), "BookMarkScripts_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".sql");
                File.WriteAllText(path, script.ToString());
                return path;
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("Error in 'DB_CreateScripts' " + Convert.ToString(ex.InnerException ?? ex));
                throw new Exception(ex.ToString());
            }
        }
    }
}

/*
 * Stores and reads news items for a news service, along with per-user likes, notification
 * counters, attached documents, product watch-list folders, and login and entity-code lookups.
 * Each data method gets a new accessor from PELRORIO_DB_FACTORY, usually for DBN.CommonDBName,
 * then either builds SQL text or names a stored procedure, binds caller values as DbType.String
 * parameters, and returns a DataTable or a bool. Table names are qualified with the database names
 * held by PELRORIO_DBN.Instance(). Many readers return null rather than an empty table, so callers
 * must test for null. Errors are logged through oLogger and rethrown, except in the four methods
 * that read through usp_Fetch_ procedures, which rethrow without logging.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.PublishNews.DataContract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.PublishNews
{
    /// <summary>
    /// Holds no connection between calls. The only lasting state is the logger passed to the
    /// constructor, plus two scratch fields that each method rebuilds before it uses them.
    /// </summary>
    internal class DB_PublishNews
    {
        /// <summary>
        /// Receives every error message and the begin and end debug markers. It is set only by the
        /// constructor, so it must be non-null for any catch block to log.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Scratch buffer for SQL text. Each method that uses it assigns a new StringBuilder first,
        /// so no text from an earlier call is carried into the next query.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Reassigned from the factory at the start of each method that uses it. A value left by an
        /// earlier call is never relied on.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Only stores the logger. No database work happens until a method is called.
        /// </summary>
        public DB_PublishNews(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Returns only the news that is live now: active flag 'Y' and the current server time
        /// within the validity window. Rows come back newest publish time first, and the result may
        /// be an empty table rather than null.
        /// </summary>
        public DataTable DB_getNewsDetails()
        {
            try
            {
                this.SQL = new StringBuilder();
                // A new accessor per call, so this method does not depend on the state left by any
                // other method.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The columns are read with NOLOCK, so the list can include rows from transactions
                // that are still open.
                this.SQL.Append("select News_ID,News_Code,News_Description,News_ActiveYN,News_Publish_At,News_Publish_By,ValidFrom,ValidTill,Tags from " + PELRORIO_DBN.Instance().CommonDBName + "..news_ticker with (NOLOCK) ");
                // BETWEEN is inclusive at both ends, so an item is still listed at the exact
                // ValidTill instant. The dates are cast to datetime before comparing, which means
                // a stored value that cannot be cast makes the whole query fail rather than skip
                // that row.
                SQL.AppendLine(" where cast(GETDATE() as datetime) between cast(ValidFrom as datetime) and cast(ValidTill as datetime) and News_ActiveYN='Y' order by CONVERT(datetime,News_Publish_At) desc   ");

                return this.oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                // Logs the full exception text, then raises a FaultException that carries only the
                // innermost message, so the service client never sees the stack trace.
                this.oLogger.LogErrorMessage("Error in function 'DB_getNewsDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// GetNewsImagePath
        /// </summary>
        /// <param name="newsId"></param>
        /// <returns></returns>
        public DataTable GetNewsImagePath(String newsId)
        {
            // Returns the Picture column for one news ID. An unknown ID yields an empty table, not
            // null, unlike the document readers below.
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
                // The ID is bound as a parameter and compared as a string, so callers pass it in
                // its text form.
                this.SQL.Append("select Picture from " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker where News_ID = @newsId");
                o_dbParam[0] = oConn.GetINParameter("@newsId", newsId, DbType.String);

                return this.oConn.GetDataTable(SQL.ToString(), o_dbParam);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getNewsDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// DB_GetNewsDocuments
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public DataTable DB_GetNewsDocuments(string filename)
        {
            #region "Variable Declaration"
            // The SQL builder and accessor here are locals, not the shared fields, so this lookup
            // leaves this.SQL and this.oConn untouched.
            StringBuilder SQL = new StringBuilder();
            IFINIQDBAccess o_dbAccess = null;
            IDbDataParameter[] o_dbParam;
            DataTable o_dataTable = null;
            #endregion

            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                o_dbParam = new IDbDataParameter[1];

                // DB_Com_Methods.WNLC() is spliced in after the table name, the same way the
                // hand-written queries in the methods above add table hints.
                SQL.AppendLine(" Select Document_path from " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Documents " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" Where Document_Name=@filename ");

                // The file name is trimmed before matching, so " report.pdf " finds the row stored
                // as "report.pdf". A null name throws inside the try, is logged, and becomes a
                // FaultException.
                o_dbParam[0] = o_dbAccess.GetINParameter("@filename", filename.Trim(), DbType.String);

                o_dataTable = o_dbAccess.GetDataTable(SQL.ToString(), o_dbParam);
                // An empty match returns null, so callers must handle null rather than an empty
                // table. With several rows, all of them are returned.
                if (o_dataTable.Rows.Count > 0)
                {
                    return o_dataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetNewsDocuments' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                o_dbAccess = null;
            }
        }

        /// <summary>
        /// DB_GetDocumentsPage
        /// </summary>
        /// <param name="newsid"></param>
        /// <returns></returns>
        internal DataTable DB_GetDocumentsPage(string newsid)
        {
            #region "Variable Declaration"
            StringBuilder SQL = new StringBuilder();
            IFINIQDBAccess o_dbAccess = null;
            IDbDataParameter[] o_dbParam;
            DataTable o_dataTable = null;
            #endregion

            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                o_dbParam = new IDbDataParameter[1];

                // Lists the id and name of each document attached to one news item.
                // DB_GetNewsDocuments then resolves a chosen name to its stored path.
                SQL.AppendLine(" Select Document_Id, Document_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Documents " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" Where News_ID=@newsid ");

                // ToString on a string only returns the same text. A null newsid therefore throws
                // here and is reported as a FaultException.
                o_dbParam[0] = o_dbAccess.GetINParameter("@newsid", newsid.ToString(), DbType.String);

                o_dataTable = o_dbAccess.GetDataTable(SQL.ToString(), o_dbParam);
                // As in DB_GetNewsDocuments, a news item with no documents gives null, not an
                // empty table.
                if (o_dataTable.Rows.Count > 0)
                {
                    return o_dataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetDocumentsPage' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                o_dbAccess = null;
            }
        }

        /// <summary>
        /// Admin-style listing that also returns the long description, picture, link, size, list
        /// name, thumbnail and recommend columns that the live list leaves out.
        /// </summary>
        public DataTable DB_getNewsDetails_All()
        {
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The validity dates come back as text already formatted by SQL as dd-MMM-yyyy
                // HH:mm:ss, so callers receive strings, not datetime values. This list ignores
                // validity and the active flag and returns every item, newest publish time first.
                this.SQL.Append("select News_ID,News_Code,News_Description,News_ActiveYN,News_Publish_At,News_Publish_By, Format(cast(ValidFrom as datetime), 'dd-MMM-yyyy HH:mm:ss') as ValidFrom, Format(cast(ValidTill as datetime), 'dd-MMM-yyyy HH:mm:ss') as ValidTill, News_LongDescription,Picture,News_Link,News_Size, List_Name, News_Thumbnail, Recommend, Tags from " + PELRORIO_DBN.Instance().CommonDBName + "..news_ticker with (NOLOCK) order by CONVERT(datetime,News_Publish_At) desc ");

                return this.oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getNewsDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Adds a news item through the shared insert or update procedure. The return value is the
        /// accessor's success flag. News_Users is accepted but not bound as a parameter.
        /// </summary>
        public bool DB_insertNewsDetails(String News_Code, String News_Description, String News_ActiveYN, String News_Publish_At, String News_Publish_By, String ValidFrom, String ValidTill, String News_LongDescription, String Picture, String News_Link, String News_Size, String List_Name, string News_Thumbnail, string Recommend, string Tags, string News_Users)
        {
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only indexes 0 through 16 are filled below, and each one maps one argument to
                // its procedure parameter by name.
                IDbDataParameter[] o_dbParam = new IDbDataParameter[18];

                // Most text fields are trimmed before binding, while News_Publish_By, Picture,
                // Recommend and Tags are passed through ToString unchanged. Any null argument
                // throws here and is reported as a FaultException.
                o_dbParam[0] = oConn.GetINParameter("@News_Code", News_Code.Trim(), DbType.String);
                o_dbParam[1] = oConn.GetINParameter("@News_Description", News_Description.Trim(), DbType.String);
                o_dbParam[2] = oConn.GetINParameter("@News_ActiveYN", News_ActiveYN.Trim(), DbType.String);
                o_dbParam[3] = oConn.GetINParameter("@News_Publish_At", News_Publish_At.Trim(), DbType.String);
                o_dbParam[4] = oConn.GetINParameter("@News_Publish_By", News_Publish_By.ToString(), DbType.String);
                o_dbParam[5] = oConn.GetINParameter("@ValidFrom", ValidFrom.Trim(), DbType.String);
                o_dbParam[6] = oConn.GetINParameter("@ValidTill", ValidTill.Trim(), DbType.String);
                o_dbParam[7] = oConn.GetINParameter("@News_LongDescription", News_LongDescription.Trim(), DbType.String);
                o_dbParam[8] = oConn.GetINParameter("@Picture", Picture.ToString(), DbType.String);
                o_dbParam[9] = oConn.GetINParameter("@News_Link", News_Link.Trim(), DbType.String);
                o_dbParam[10] = oConn.GetINParameter("@News_Size", News_Size.ToString().Trim(), DbType.String);
                o_dbParam[11] = oConn.GetINParameter("@List_Name", List_Name.Trim(), DbType.String);
                o_dbParam[12] = oConn.GetINParameter("@News_Thumbnail", News_Thumbnail.Trim(), DbType.String);
                // The mode value tells the shared procedure which path to take.
                // DB_UpdateNewsDetails calls the same procedure with "UPDATE".
                o_dbParam[13] = oConn.GetINParameter("@Mode", "INSERT", DbType.String);
                // The null cast picks the string overload and sends no ID for a new row.
                o_dbParam[14] = oConn.GetINParameter("@News_ID", (string)null, DbType.String);
                o_dbParam[15] = oConn.GetINParameter("@Recommend", Recommend.ToString(), DbType.String);
                o_dbParam[16] = oConn.GetINParameter("@Tags", Tags.ToString(), DbType.String);

                // The procedure name is qualified with the common database name, so it runs there
                // whatever the connection's default database is.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_Update_News", o_dbParam))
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
                this.oLogger.LogErrorMessage("Error in function 'DB_insertNewsDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Accepts one ID or a comma-separated list and deletes all matching rows in a single
        /// statement. It returns the accessor's success flag.
        /// </summary>
        public bool DB_deleteNewsDetails(String News_id)
        {
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Splitting on commas gives one parameter per ID. An empty string still yields one
                // empty element, so the statement runs with a single parameter whose value is "".
                string[] ids = News_id.Split(',');
                IDbDataParameter[] o_dbParam = new IDbDataParameter[ids.Length];
                List<string> paramNames = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    paramNames.Add("@News_id" + i);
                    // Trims spaces first, then single quotes, so input such as "12, '15'" becomes
                    // @News_id0 = 12 and @News_id1 = 15. Quotes inside an ID are kept.
                    o_dbParam[i] = oConn.GetINParameter("@News_id" + i, ids[i].Trim().Trim('\''), DbType.String);
                }

                // Only the generated parameter names are joined into the text. For the example
                // above this gives "IN (@News_id0,@News_id1)", and the ID values themselves never
                // enter the SQL string.
                this.SQL.Append("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..news_ticker where News_id IN (" + string.Join(",", paramNames) + ") ");

                return this.oConn.ExecuteSQL(SQL.ToString(), o_dbParam);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_deleteNewsDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Updates an existing item by News_ID through the same procedure as DB_insertNewsDetails,
        /// with "UPDATE" as the mode. News_Users is accepted but not bound.
        /// </summary>
        public bool DB_UpdateNewsDetails(int News_ID, String News_Code, String News_Description, String News_ActiveYN, String News_Publish_At, String News_Publish_By, String ValidFrom, String ValidTill, String News_LongDescription, String Picture, String News_Link, String News_Size, String List_Name, string News_Thumbnail, string Recommend, string Tags, string News_Users)
        {
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[18];

                o_dbParam[0] = oConn.GetINParameter("@News_Code", News_Code.Trim(), DbType.String);
                o_dbParam[1] = oConn.GetINParameter("@News_Description", News_Description.Trim(), DbType.String);
                o_dbParam[2] = oConn.GetINParameter("@News_ActiveYN", News_ActiveYN.Trim(), DbType.String);
                o_dbParam[3] = oConn.GetINParameter("@News_Publish_At", News_Publish_At.Trim(), DbType.String);
                o_dbParam[4] = oConn.GetINParameter("@News_Publish_By", News_Publish_By.ToString(), DbType.String);
                o_dbParam[5] = oConn.GetINParameter("@ValidFrom", ValidFrom.Trim(), DbType.String);
                o_dbParam[6] = oConn.GetINParameter("@ValidTill", ValidTill.Trim(), DbType.String);
                o_dbParam[7] = oConn.GetINParameter("@News_LongDescription", News_LongDescription.Trim(), DbType.String);
                o_dbParam[8] = oConn.GetINParameter("@Picture", Picture.ToString(), DbType.String);
                o_dbParam[9] = oConn.GetINParameter("@News_Link", News_Link.Trim(), DbType.String);
                o_dbParam[10] = oConn.GetINParameter("@News_Size", News_Size.ToString().Trim(), DbType.String);
                o_dbParam[11] = oConn.GetINParameter("@List_Name", List_Name.Trim(), DbType.String);
                // Parameter order differs from the insert, because each value is matched to its
                // procedure parameter by name, not by position.
                o_dbParam[12] = oConn.GetINParameter("@Mode", "UPDATE", DbType.String);
                // The integer ID is sent as text, in line with every other parameter bound in this
                // method.
                o_dbParam[13] = oConn.GetINParameter("@News_ID", News_ID.ToString(), DbType.String);
                o_dbParam[14] = oConn.GetINParameter("@News_Thumbnail", News_Thumbnail.ToString(), DbType.String);
                o_dbParam[15] = oConn.GetINParameter("@Recommend", Recommend.Trim(), DbType.String);
                o_dbParam[16] = oConn.GetINParameter("@Tags", Tags.ToString(), DbType.String);

                // Returns whatever the accessor reports. Any exception is logged and raised as a
                // FaultException instead.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_Update_News", o_dbParam))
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
                this.oLogger.LogErrorMessage("Error in function 'DB_deleteNewsDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs the notification-count procedure for the trimmed login and returns only whether it
        /// succeeded. Any counts the procedure produces are not read here.
        /// </summary>
        public bool getNewsNotificationCount(String LoginID)
        {
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];

                o_dbParam[0] = oConn.GetINParameter("@L_ID", LoginID.Trim(), DbType.String);

                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_get_News_NotificationCount", o_dbParam))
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
                this.oLogger.LogErrorMessage("Error in function 'getNewsNotificationCount' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads one user's stored notification count. An unknown login yields an empty table, not
        /// null, and the login is matched untrimmed.
        /// </summary>
        public DataTable DB_getNewsNotificationCount_ForUser(String LoginID)
        {
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt = new DataTable("dt");
                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
                // CONVERT to varchar makes the count arrive as text, so callers parse it if they
                // need a number.
                this.SQL.Append("select CONVERT(varchar,NotificationCount) as NotificationCount from " + PELRORIO_DBN.Instance().CommonDBName + "..News_NotificationCount where LoginID=@LoginID ");
                o_dbParam[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                return this.oConn.GetDataTable(SQL.ToString(), o_dbParam);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getNewsNotificationCount' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Resets the user's counter through its own procedure, with the login trimmed as in
        /// getNewsNotificationCount.
        /// </summary>
        public bool clearNewsNotificationCount(String LoginID)
        {
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];

                o_dbParam[0] = oConn.GetINParameter("@L_ID", LoginID.Trim(), DbType.String);

                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_clear_News_NotificationCount", o_dbParam))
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
                this.oLogger.LogErrorMessage("Error in function 'clearNewsNotificationCount()' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Filtered and paged news fetch that passes all thirteen criteria straight to the
        /// usp_Fetch_News_Details procedure. No validation or trimming happens here, so the
        /// procedure decides what an empty or null value means.
        /// </summary>
        public DataTable DB_FetchNewsDetails(string ValidFrom, string ValidTill, string publishedAt, string NoOfRecords, string News_ID, string Tags, string LoginId, string PageNumber, string RowsPerPage, string SearchNews, string LikeValue, string Recommended, string Popular)
        {
            DataTable o_DataTable = null;

            IDbDataParameter[] o_dbParam = new IDbDataParameter[13];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                o_dbParam[0] = oConn.GetINParameter("@ValidFrom", ValidFrom, DbType.String);
                o_dbParam[1] = oConn.GetINParameter("@ValidTill", ValidTill, DbType.String);
                o_dbParam[2] = oConn.GetINParameter("@publishedAt", publishedAt, DbType.String);
                o_dbParam[3] = oConn.GetINParameter("@NoOfRecords",NoOfRecords, DbType.String);
                o_dbParam[4] = oConn.GetINParameter("@News_ID", News_ID, DbType.String);
                o_dbParam[5] = oConn.GetINParameter("@Tags", Tags, DbType.String);
                o_dbParam[6] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                // Only the two paging values are turned from null into "". The other eleven
                // arguments are bound as given, nulls included.
                o_dbParam[7] = oConn.GetINParameter("@PageNumber", PageNumber == null ? "" : PageNumber, DbType.String);
                o_dbParam[8] = oConn.GetINParameter("@RowsPerPage", RowsPerPage == null ? "" : RowsPerPage, DbType.String);
                o_dbParam[9] = oConn.GetINParameter("@SearchNews", SearchNews, DbType.String);
                o_dbParam[10] = oConn.GetINParameter("@LikeValue", LikeValue, DbType.String);
                o_dbParam[11] = oConn.GetINParameter("@Recommended", Recommended, DbType.String);
                o_dbParam[12] = oConn.GetINParameter("@Popular", Popular, DbType.String);

                // The procedure name has no database prefix, so SQL Server resolves it in the
                // connection's current database.
                o_DataTable = oConn.GetDataTableFromStProc("usp_Fetch_News_Details", o_dbParam);
                // No matching rows gives null rather than an empty table.
                if (o_DataTable.Rows.Count > 0)
                {
                    return o_DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Rethrows without logging, unlike most methods here.
                throw ex;
            }
            finally
            {
                if (o_DataTable != null) o_DataTable.Dispose();
            }
        }

        /// <summary>
        /// Builds the response header by copying the five identity fields from the request and
        /// stamping ResponseAt with the current local time formatted by Core_Date.PelroRioDateTime.
        /// It makes no database call.
        /// </summary>
        internal PelroRioResponseHeaderDTO GetResponseHeaderFromRequest(PelroRioRequestHeaderDTO oRequestHeader)
        {
            try
            {
                // The begin marker is paired with the end marker in the finally block, so the end
                // is written even when copying throws, for example when the request header is
                // null.
                oLogger.WriteMethodBeginDebugSymbol();
                return new PelroRioResponseHeaderDTO
                {
                    LoginID = oRequestHeader.LoginID,
                    EntityCode = oRequestHeader.EntityCode,
                    SourceSystem = oRequestHeader.SourceSystem,
                    RequestID = oRequestHeader.RequestID,
                    MachineIP = oRequestHeader.MachineIP,
                    ResponseAt = NDLib.Core.Com.Core_Date.PelroRioDateTime(DateTime.Now),
                };
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while GetResponseHeaderFromRequest : " + exc.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                // The bare throw keeps the original exception and stack after logging, rather than
                // converting it into a FaultException.
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns true when at least one Login row has the given l_id. It selects whole rows only
        /// to count them.
        /// </summary>
        public bool IF_LoginID_Exists(String loginID)
        {
            StringBuilder sbuilder = new StringBuilder();
            DataTable dTable = new DataTable("DUMMY");
            try
            {
                // Collapses each doubled backslash into one before the lookup, so a login sent as
                // x\\y is matched as x\y.
                loginID = loginID.Replace("\\\\", "\\");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
                sbuilder.AppendLine(" select * from  ");
                sbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC());
                sbuilder.AppendLine(" where  l_id = @loginID ");
                o_dbParam[0] = oConn.GetINParameter("@loginID", loginID, DbType.String);

                // Any positive row count means the login exists. Duplicate l_id rows still give
                // true.
                if (oConn.GetDataTable(sbuilder.ToString(), o_dbParam).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while IF_LoginID_Exists : " + exc.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw new System.ServiceModel.FaultException(exc.GetBaseException().Message);

            }
            finally
            {
                sbuilder = null;
            }
        }

        /// <summary>
        /// Checks that the entity linked to a login has exactly the given entity code. An unknown
        /// login or a missing entity gives false.
        /// </summary>
        public bool IF_EntityCode_Exists(String loginID, String EntityCode)
        {

            StringBuilder sbuilder = new StringBuilder();
            DataTable dTable = new DataTable("DUMMY");
            try
            {
                // Normalises doubled backslashes in the login the same way as IF_LoginID_Exists,
                // so both checks accept the same input.
                loginID = loginID.Replace("\\\\", "\\");

                IFINIQDBAccess o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
                sbuilder.AppendLine(" select entity_code from  ");
                sbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC());
                // The inner Login reference has no database prefix, so it is resolved in the
                // connection's current database, while Entity_Master is qualified.
                sbuilder.AppendLine(" where entity_id = (select Login_Entity_Id from  Login where l_id = @loginID) ");
                o_dbParam[0] = o_dbAccess.GetINParameter("@loginID", loginID, DbType.String);

                dTable = o_dbAccess.GetDataTable(sbuilder.ToString(), o_dbParam);

                if (dTable.Rows.Count > 0)
                {
                    // Only the first row is compared, using C#'s ordinal, case-sensitive string
                    // equality, so "ab" and "AB" do not match.
                    if (dTable.Rows[0]["entity_code"].ToString() == EntityCode.ToString())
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
                    return false;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while IF_EntityCode_Exists : " + exc.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw new System.ServiceModel.FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                sbuilder = null;
            }
        }

        /// <summary>
        /// DB_AddSharetoWatchList
        /// </summary>
        /// <param name="WatchListName"></param>
        /// <param name="NoteMasterID"></param>
        /// <param name="EntityID"></param>
        /// <param name="LoginID"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool DB_AddSharetoWatchList(String WatchListName, String NoteMasterID, String EntityID, String LoginID, String Type)
        {
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;
            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[6];

                // An empty watch-list name returns false before any database access. A null name
                // throws and is logged and rethrown.
                if (WatchListName.Equals(""))
                {
                    return false;
                }

                // Adding an entry that already exists is treated as success. The duplicate test
                // uses all five values, so the same note can sit in the same folder under
                // different entities, creators or list types.
                if (!this.DB_Check_Duplicate_Share(WatchListName, NoteMasterID, EntityID, LoginID, Type))
                {
                    // DB_Com_Methods.WRLC() is placed after the table name here and in the other
                    // writes, where the readers use WNLC().
                    sbuilder.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + DB_Com_Methods.WRLC() + " (PF_Folder_Name,PFD_Note_Master_ID,PFD_Active_YN,PFD_Created_At,PFD_Created_By,PF_Entity_ID,PFD_List_Type) ");
                    sbuilder.AppendLine(" values( ");
                    sbuilder.AppendLine(" @WatchListName ");
                    sbuilder.AppendLine(" ,@NoteMasterID ");
                    sbuilder.AppendLine(" ,'Y' ");
                    // New entries are always active 'Y' and timestamped with the database server's
                    // clock, not the caller's.
                    sbuilder.AppendLine(" ,getdate() ");
                    sbuilder.AppendLine(" ,@LoginID ");
                    sbuilder.AppendLine(" ,@EntityID ");
                    sbuilder.AppendLine(" ,@Type) ");

                    o_dbParam[0] = o_dbAccess.GetINParameter("@WatchListName", WatchListName, DbType.String);
                    o_dbParam[1] = o_dbAccess.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                    o_dbParam[3] = o_dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                    o_dbParam[4] = o_dbAccess.GetINParameter("@LoginID", LoginID, DbType.String);
                    o_dbParam[5] = o_dbAccess.GetINParameter("@Type", Type, DbType.String);

                    if (o_dbAccess.ExecuteSQL(sbuilder.ToString(), o_dbParam))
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
                    // Reached only when DB_Check_Duplicate_Share found a matching row, so no
                    // second row is inserted.
                    return true;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_AddSharetoWatchList : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                sbuilder = null;
                o_dbAccess = null;
            }

        }
        
        /// <summary>
        /// Returns true when a folder row already matches folder name, note ID, entity, creator and
        /// list type together. DB_AddSharetoWatchList uses this to avoid inserting twice.
        /// </summary>
        public bool DB_Check_Duplicate_Share(String WatchListName, String NoteMasterID, String EntityID, String LoginID, String Type)
        {
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;
            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[5];
                DataTable o_dataTable = new DataTable();

                // All five conditions are combined with AND, so a difference in any one of them
                // counts as not a duplicate.
                sbuilder.AppendLine(" Select PFD_Note_Master_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + DB_Com_Methods.WNLC() + " ");
                sbuilder.AppendLine(" Where PFD_Note_Master_ID=@NoteMasterID and PF_Folder_Name=@WatchListName and ");
                sbuilder.AppendLine("  PF_Entity_ID=@EntityID ");
                sbuilder.AppendLine(" And PFD_Created_By=@LoginId And PFD_List_Type = @Type");

                o_dbParam[0] = o_dbAccess.GetINParameter("@WatchListName", WatchListName, DbType.String);
                o_dbParam[1] = o_dbAccess.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                o_dbParam[2] = o_dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                o_dbParam[3] = o_dbAccess.GetINParameter("@LoginID", LoginID, DbType.String);
                o_dbParam[4] = o_dbAccess.GetINParameter("@Type", Type, DbType.String);

                o_dataTable = o_dbAccess.GetDataTable(sbuilder.ToString(), o_dbParam);
                // One or more matches returns true, and several identical rows still give a single
                // true.
                if (o_dataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_Check_Duplicate_Share : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                sbuilder = null;
                o_dbAccess = null;
            }
 
        }
        
        /// <summary>
        /// DB_AddDocument
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="docPath"></param>
        /// <param name="newsid"></param>
        /// <param name="loginId"></param>
        /// <returns></returns>
        public bool DB_AddDocument(String docName, String docPath, String newsid, String loginId)
        {
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;
            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[4];

                // Records one attached document against a news item. The ID and name this row gets
                // are what DB_GetDocumentsPage lists, and its path is what DB_GetNewsDocuments
                // returns for the name.
                sbuilder.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Documents " 
                    + DB_Com_Methods.WRLC() + " (Document_Name, Document_Path, News_ID, LoginId) ");
                sbuilder.AppendLine(" VALUES (@Document_Name,@Document_Path,@News_ID,@LoginId) ");

                o_dbParam[0] = o_dbAccess.GetINParameter("@Document_Name", docName, DbType.String);
                o_dbParam[1] = o_dbAccess.GetINParameter("@Document_Path", docPath, DbType.String);
                o_dbParam[2] = o_dbAccess.GetINParameter("@News_ID", newsid, DbType.String);
                o_dbParam[3] = o_dbAccess.GetINParameter("@LoginId", loginId, DbType.String);

                // Returns the accessor's success flag. Exceptions are logged and rethrown
                // unchanged.
                if (o_dbAccess.ExecuteSQL(sbuilder.ToString(), o_dbParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_AddDocument : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                sbuilder = null;
                o_dbAccess = null;
            }

        }

        /// <summary>
        /// Fetches the product list for one watch-list name, entity and login through
        /// usp_GetNewsProductLists. Unlike most readers, an empty result comes back as an empty
        /// table, not null.
        /// </summary>
        internal DataTable DB_GetBondList(string WatchListName, string EntityID, string LoginID)
        {
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;

            try
            {
                // This method writes the begin debug marker but no matching end marker.
                oLogger.WriteMethodBeginDebugSymbol();
               
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[3];

                o_dbParam[0] = o_dbAccess.GetINParameter("@WatchListName", WatchListName, DbType.String);
                o_dbParam[1] = o_dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                o_dbParam[2] = o_dbAccess.GetINParameter("@LoginID", LoginID, DbType.String);

                // The unqualified procedure name resolves in the connection's current database.
                return o_dbAccess.GetDataTableFromStProc("usp_GetNewsProductLists", o_dbParam);

            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_GetBondList : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                o_dbAccess = null;
            }
        }

        /// <summary>
        /// DB_FindProduct
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        public DataTable DB_FindProduct(string productName)
        {
            IFINIQDBAccess o_dbAccess;
            try
            {
                System.Data.DataTable o_ProductsTable = new System.Data.DataTable();
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];

                o_dbParam[0] = o_dbAccess.GetINParameter("@ProductName", productName, DbType.String);
                
                //using Stored Procedure with parameter @ProductName
                StringBuilder SQL = new StringBuilder();
                // Looks up products by name through USP_FindProduct_AcrossAsset. The procedure's
                // own matching rules decide what counts as a match.
                o_ProductsTable = o_dbAccess.GetDataTableFromStProc("USP_FindProduct_AcrossAsset", o_dbParam);

                List<ItemsDTO[]> o_ProductsListall = new List<ItemsDTO[]>();

                // No matching product returns null.
                if (o_ProductsTable.Rows.Count > 0)
                {
                    return o_ProductsTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_FindProduct : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                
                o_dbAccess = null;
            }

        }

        /// <summary>
        /// Removes a note from a folder by folder name and note ID only, so matching rows for every
        /// entity, creator and list type are deleted together.
        /// </summary>
        internal bool DB_DeleteShareFromWatchList(String WatchListName, String NoteMasterID)
        {
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;
            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[2];

                // Uses WRLC() like the other writes, and returns the accessor's success flag.
                sbuilder.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + DB_Com_Methods.WRLC() + " ");
                sbuilder.AppendLine(" Where PF_Folder_Name=@WatchListName ");
                sbuilder.AppendLine(" And PFD_Note_Master_ID=@NoteMasterId ");

                o_dbParam[0] = o_dbAccess.GetINParameter("@WatchListName", WatchListName, DbType.String);
                o_dbParam[1] = o_dbAccess.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);

                if (o_dbAccess.ExecuteSQL(sbuilder.ToString(), o_dbParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_DeleteShareFromWatchList : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                sbuilder = null;
                o_dbAccess = null;
            }
 
        }

        /// <summary>
        /// Reads the like record for one news item and login through usp_Fetch_News_Like. It
        /// returns null when the user has none, and errors are rethrown without logging.
        /// </summary>
        public DataTable DB_getNewsLikeAPI(int News_ID, string Login_ID)
        {
            DataTable o_DataTable = null;

            IDbDataParameter[] o_dbParam = new IDbDataParameter[2];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                o_dbParam[0] = oConn.GetINParameter("@News_ID", News_ID.ToString(), DbType.String);
                o_dbParam[1] = oConn.GetINParameter("@Login_ID", Login_ID, DbType.String);

                // The integer ID is converted to text first, in line with the other news-ID
                // parameters here.
                o_DataTable = oConn.GetDataTableFromStProc("usp_Fetch_News_Like", o_dbParam);
                if (o_DataTable.Rows.Count > 0)
                {
                    return o_DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (o_DataTable != null) o_DataTable.Dispose();
            }
        }

        /// <summary>
        /// Stores a like value for one user and item through usp_Insert_News_Like. Login and value
        /// are trimmed, and a null for either throws and becomes a FaultException.
        /// </summary>
        public bool DB_setNewsLikeAPI(int News_ID, String Login_ID, String Like_Value)
        {
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[3];

                o_dbParam[0] = oConn.GetINParameter("@News_ID", News_ID.ToString(), DbType.String);
                o_dbParam[1] = oConn.GetINParameter("@Login_ID", Login_ID.Trim(), DbType.String);
                o_dbParam[2] = oConn.GetINParameter("@Like_Value", Like_Value.Trim(), DbType.String);

                // The procedure name is qualified with the common database name, unlike the
                // read-side procedures for likes.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_News_Like", o_dbParam))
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
                this.oLogger.LogErrorMessage("Error in function 'DB_setNewsLikeAPI()' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads the like totals for one news item. No rows gives null, and errors are rethrown
        /// without logging.
        /// </summary>
        public DataTable DB_getNoOfNewsLikesAPI(int News_ID)
        {
            DataTable o_DataTable = null;

            IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                o_dbParam[0] = oConn.GetINParameter("@News_ID", News_ID.ToString(), DbType.String);

                // Unqualified name, so it resolves in the connection's current database.
                o_DataTable = oConn.GetDataTableFromStProc("usp_Fetch_No_Of_News_Likes", o_dbParam);
                if (o_DataTable.Rows.Count > 0)
                {
                    return o_DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (o_DataTable != null) o_DataTable.Dispose();
            }
        }
        /// <summary>
        /// DB_AddProduct
        /// </summary>
        /// <param name="News_Id"></param>
        /// <param name="listname"></param>
        /// <returns></returns>
        internal bool DB_AddProduct(string News_Id, string listname)
        {
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;
            try
            {
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[2];

                // An empty ID returns false before any database work. A null ID throws and is
                // logged and rethrown.
                if (News_Id.Equals(""))
                {
                    return false;
                }

                    // Sets the List_Name of one news item, replacing any earlier value. An ID with
                    // no row still runs without error, and the result is whatever the accessor
                    // reports.
                    sbuilder.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker " + DB_Com_Methods.WRLC());
                    sbuilder.AppendLine(" Set List_Name=@productname ");
                    sbuilder.AppendLine(" Where News_ID=@News_Id ");

                    o_dbParam[0] = o_dbAccess.GetINParameter("@productname", listname, DbType.String);
                    o_dbParam[1] = o_dbAccess.GetINParameter("@News_Id", News_Id, DbType.String);
               
                    if (o_dbAccess.ExecuteSQL(sbuilder.ToString(), o_dbParam))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_AddProduct : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw;
            }
            finally
            {
                sbuilder = null;
                o_dbAccess = null;
            }

 
        }

        /// <summary>
        /// DB_GetEntityCode
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        internal DataTable DB_GetEntityCode(string login)
        {
            StringBuilder sbuilder = new StringBuilder();
            DataTable dTable = new DataTable("DUMMY");



            try
            {
                // Applies the same backslash collapsing and the same entity lookup as
                // IF_EntityCode_Exists, but returns the table rather than comparing.
                login = login.Replace("\\\\", "\\");
                IFINIQDBAccess o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
                sbuilder.AppendLine(" select entity_code from  ");
                sbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC());
                // Login is unqualified here as well, so it resolves in the connection's current
                // database.
                sbuilder.AppendLine(" where entity_id = (select Login_Entity_Id from  Login where l_id = @login) ");
                o_dbParam[0] = o_dbAccess.GetINParameter("@login", login, DbType.String);

                dTable = o_dbAccess.GetDataTable(sbuilder.ToString(), o_dbParam);

                return dTable;
            }

            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_GetEntityCode : " + exc.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw new System.ServiceModel.FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                if (dTable != null) dTable.Dispose();
                sbuilder = null; 
            }

        }

        /// <summary>
        /// DB_GetUsers
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        internal DataTable DB_GetUsers(string v)
        {
            DataTable o_dataTable;
            StringBuilder sbuilder = new StringBuilder();
            IFINIQDBAccess o_dbAccess;

            try
            {
                // The only method that connects to DBN.DCDDBName instead of the common database.
                o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                IDbDataParameter[] o_dbParam = new IDbDataParameter[5];

                o_dataTable = new DataTable();

                // Returns each book name as Code and its Misc2 value as ID, joined on BookId, so a
                // book with several bookdetails rows appears once per detail row.
                sbuilder.AppendLine(" select bm.BookName as Code, bm.Misc2 as ID from " + PELRORIO_DBN.Instance().DCDDBName + "..bookmisc bm " + DB_Com_Methods.WNLC() + " INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..bookdetails bd " + DB_Com_Methods.WNLC());
                // Misc2 <> '' also drops rows where Misc2 is NULL, since a comparison with NULL is
                // never true in SQL. The rows are ordered by the ID text.
                sbuilder.AppendLine(" on bm.BookId = bd.BookId where Misc2 <> '' order by Misc2 ");

                o_dataTable = o_dbAccess.GetDataTable(sbuilder.ToString());

                if (o_dataTable.Rows.Count > 0)
                {
                    return o_dataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_GetUsers : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw exc;
            }
            finally
            {
                sbuilder = null;
                o_dbAccess = null; ;
            }
        }

        /// <summary>
        /// DB_GetCount
        /// </summary>
        /// <param name="loginId"></param>
        /// <returns></returns>
        internal DataTable DB_GetCount(string loginId)
        {
            StringBuilder sbuilder = new StringBuilder();

            try
            {
                IFINIQDBAccess o_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable o_dataTable = new DataTable();

                // count(*) always yields exactly one row with one unnamed column, so callers read
                // the total by index 0.
                sbuilder.AppendLine(" select count(*) from " + PELRORIO_DBN.Instance().CommonDBName + "..news_ticker " + DB_Com_Methods.WNLC());

                o_dataTable = o_dbAccess.GetDataTable(sbuilder.ToString());

                // Because the count query always returns one row, the table is returned, with a
                // zero count when the news table is empty.
                if (o_dataTable.Rows.Count > 0)
                {
                    return o_dataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage("Error while DB_GetCount : " + exc.GetBaseException().Message.ToString());
                oLogger.LogErrorMessage("Stack Trace : " + exc.StackTrace);
                throw exc;
            }
            finally
            {
                sbuilder = null;
            }
        }

        /// <summary>
        /// Db_GetContentProducts
        /// </summary>
        /// <returns></returns>
        internal DataTable Db_GetContentProducts(string listName)
        {
            DataTable o_DataTable = null;

            IDbDataParameter[] o_dbParam = new IDbDataParameter[1];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Calling ToString on the list name makes a null value throw here, which is then
                // logged and rethrown.
                o_dbParam[0] = oConn.GetINParameter("@ListName", listName.ToString(), DbType.String);

                // GetContentProducts resolves in the connection's current database. No rows gives
                // null.
                o_DataTable = oConn.GetDataTableFromStProc("GetContentProducts", o_dbParam);
                if (o_DataTable.Rows.Count > 0)
                {
                    return o_DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error while Db_GetContentProducts : " + ex.GetBaseException().Message.ToString());
                this.oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw ex;
            }
            finally
            {
                if (o_DataTable != null) o_DataTable.Dispose();
            }
        }

        /// <summary>
        /// A six-criteria form of DB_FetchNewsDetails without the login, paging, search, like,
        /// recommended or popular filters. The values are passed to usp_Fetch_News_DetailsTP as
        /// given, nulls included.
        /// </summary>
        public DataTable DB_FetchNewsDetailsTP(string fromDate, string tillDate, string publishedAt, string noOfRecords, string newsID, string tags)
        {
            DataTable o_DataTable = null;

            IDbDataParameter[] o_dbParam = new IDbDataParameter[6];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                o_dbParam[0] = oConn.GetINParameter("@ValidFrom", fromDate, DbType.String);
                o_dbParam[1] = oConn.GetINParameter("@ValidTill", tillDate, DbType.String);
                o_dbParam[2] = oConn.GetINParameter("@publishedAt", publishedAt, DbType.String);
                o_dbParam[3] = oConn.GetINParameter("@NoOfRecords", noOfRecords, DbType.String);
                o_dbParam[4] = oConn.GetINParameter("@News_ID", newsID, DbType.String);
                o_dbParam[5] = oConn.GetINParameter("@Tags", tags, DbType.String);
                // No rows gives null. Errors are rethrown without logging, as in the other
                // usp_Fetch_ readers.
                o_DataTable = oConn.GetDataTableFromStProc("usp_Fetch_News_DetailsTP", o_dbParam);
                if (o_DataTable.Rows.Count > 0)
                {
                    return o_DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (o_DataTable != null) o_DataTable.Dispose();
            }
        }
    }
}

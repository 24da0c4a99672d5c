/*
 * Reads, updates, inserts and deletes rows of the Event_Master table in the common database by
 * building T-SQL text in a StringBuilder and running it through an accessor from
 * PELRORIO_DB_FACTORY. Each public method puts a fresh accessor and builder into the two instance
 * fields, runs one statement, and clears both fields in its finally block, so the fields hold
 * state only for the call in progress. The three write methods open a transaction before building
 * SQL, call RollBackTransaction when an exception is caught, and call CommitTransaction in
 * finally. Text values pass through EscapeSql, and a comma list of codes passes through
 * QuoteSqlList, before they are placed in the SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using PelroRio.Services.PelriVo;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Each public method sets oConn and strSQL at its start and nulls them at its end, so no call
    /// depends on what an earlier call left in them.
    /// </summary>
    internal class DB_Docgen_EventMaster
    {
        #region *** PRIVATE DATA MEMBERS ***

        // SQL Builder....
        private StringBuilder strSQL;

        // DB Connection Object...
        private IFINIQDBAccess oConn;

        #endregion * PRIVATE DATA MEMBERS_ENDS ***

        // Doubles single quotes so a value stays inside its SQL string literal.
        private static string EscapeSql(string value)
        {
            // A null value stays null, and StringBuilder.Append adds nothing for it, so the
            // caller's quotes become an empty literal ''; for example O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        // Rebuilds a comma separated list of codes as quoted SQL string literals.
        private static string QuoteSqlList(string values)
        {
            // Null or empty input is returned as it is, without quotes, so the caller's IN list is
            // then empty.
            if (string.IsNullOrEmpty(values))
            {
                return values;
            }
            // Each item is trimmed, empty items are dropped, an item already wrapped in single
            // quotes loses them and has its doubled quotes undone, and then it is escaped and
            // quoted again; for example A, 'B',,C'D becomes 'A','B','C''D'.
            return string.Join(",", values.Split(',')
                .Select(v => v.Trim())
                .Where(v => v.Length > 0)
                .Select(v => v.Length >= 2 && v[0] == '\'' && v[v.Length - 1] == '\''
                    ? v.Substring(1, v.Length - 2).Replace("''", "'")
                    : v)
                .Select(v => "'" + EscapeSql(v) + "'"));
        }
       
        /// <summary>
        /// To Get the Event Master Details.
        /// </summary>
        public DataTable DB_GetEventMasterData()
        {
            DataTable dt = new DataTable();
            try
            {
                // The accessor is looked up by DBN.CommonDBName, while the table is prefixed with
                // PELRORIO_DBN.Instance().CommonDBName, and the database..table form uses the
                // default schema.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // with(nolock) reads without taking shared locks, so rows from transactions not
                // yet committed can appear in the result.
                strSQL.Append("select * from ")
                      .Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master with(nolock)");
              
                dt = oConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception ex)
            {               
                throw ex;
            }
            finally
            {
                // Both fields are cleared whether the query worked or threw.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// To Update the Event Master Details.
        /// </summary>
        public bool DB_UpdateEventMasterData(EventMasterUpdateContract updateContract)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // The transaction is opened before any SQL is built, and the finally block calls
                // CommitTransaction on every path, including after the catch block has called
                // RollBackTransaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.Append("update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master ");
                // Event_Name is always written; a null or empty name becomes the empty literal ''
                // rather than NULL.
                strSQL.Append("set Event_Name = '").Append(EscapeSql(updateContract.Event_Name)).AppendLine("',");

                // Each Misc column gets SQL NULL for a null or empty value; Misc1 to Misc4 end
                // with a comma and Misc5 does not, because it is the last assignment before WHERE.
                if(string.IsNullOrEmpty(updateContract.Misc1))
                {
                    strSQL.AppendLine("Misc1 = Null,");
                }
                else
                {
                    strSQL.Append("Misc1 = '").Append(EscapeSql(updateContract.Misc1)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(updateContract.Misc2))
                {
                    strSQL.AppendLine("Misc2 = Null,");
                }
                else
                {
                    strSQL.Append("Misc2 = '").Append(EscapeSql(updateContract.Misc2)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(updateContract.Misc3))
                {
                    strSQL.AppendLine("Misc3 = Null,");
                }
                else
                {
                    strSQL.Append("Misc3 = '").Append(EscapeSql(updateContract.Misc3)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(updateContract.Misc4))
                {
                    strSQL.AppendLine("Misc4 = Null,");
                }
                else
                {
                    strSQL.Append("Misc4 = '").Append(EscapeSql(updateContract.Misc4)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(updateContract.Misc5))
                {
                    strSQL.AppendLine("Misc5 = Null");
                }
                else
                {
                    strSQL.Append("Misc5 = '").Append(EscapeSql(updateContract.Misc5)).AppendLine("'");
                }

                // Only rows whose Event_Code equals the contract's code change, and Event_Id is
                // not in the SET list, so the row keeps its id.
                strSQL.Append("where Event_Code = '").Append(EscapeSql(updateContract.Event_Code)).AppendLine("'");
                // The bool from ExecuteSQL goes straight back to the caller.
                return oConn.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// To Insert the Event Master Details.
        /// </summary>
        public bool DB_InsertEventMasterData(EventMasterUpdateContract insertContract , string strUserId)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // No column list is given, so the values must follow the table's column order: id,
                // code, name, Misc1 to Misc5, user id, creation time, Acknowledge_By,
                // Acknowledge_At.
                strSQL.Append("insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master ");
                strSQL.AppendLine("values(");
                // The new Event_Id is one more than the highest existing one, and ISNULL turns the
                // NULL max of an empty table into 0, so the first row gets 1; with ids 3 and 7
                // present the new row gets 8.
                strSQL.Append("(select ISNULL(max(Event_Id),0) from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master with(nolock))+1,");
                strSQL.Append("'").Append(EscapeSql(insertContract.Event_Code)).AppendLine("',");
                strSQL.Append("'").Append(EscapeSql(insertContract.Event_Name)).AppendLine("',");
                // Unlike the update, Misc5 here also ends with a comma, since the user id and the
                // two acknowledgement values follow it.
                if (string.IsNullOrEmpty(insertContract.Misc1))
                {
                    strSQL.AppendLine("Null,");
                }
                else
                {
                    strSQL.Append("'").Append(EscapeSql(insertContract.Misc1)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(insertContract.Misc2))
                {
                    strSQL.AppendLine("Null,");
                }
                else
                {
                    strSQL.Append("'").Append(EscapeSql(insertContract.Misc2)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(insertContract.Misc3))
                {
                    strSQL.AppendLine("Null,");
                }
                else
                {
                    strSQL.Append("'").Append(EscapeSql(insertContract.Misc3)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(insertContract.Misc4))
                {
                    strSQL.AppendLine("Null,");
                }
                else
                {
                    strSQL.Append("'").Append(EscapeSql(insertContract.Misc4)).AppendLine("',");
                }
                if (string.IsNullOrEmpty(insertContract.Misc5))
                {
                    strSQL.AppendLine("Null,");
                }
                else
                {
                    strSQL.Append("'").Append(EscapeSql(insertContract.Misc5)).AppendLine("',");
                }
                // The user id is stored as the creator; a null id becomes ''.
                strSQL.Append("'").Append(EscapeSql(strUserId)).AppendLine("',");
                // The DateTime is written in ISO 8601 form, which SQL Server parses the same way
                // whatever the server culture or language setting.
                strSQL.Append("'").Append(System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("',");
                if (string.IsNullOrEmpty(insertContract.Acknowledge_By))
                {
                    strSQL.AppendLine("Null,");
                }
                else
                {
                    strSQL.Append("'").Append(EscapeSql(insertContract.Acknowledge_By)).AppendLine("',");
                }
                // Acknowledge_At equal to DateTime.MinValue, the default of a DateTime never set,
                // is stored as NULL; any other value uses the same invariant ISO 8601 format as
                // the creation time.
                if (insertContract.Acknowledge_At == DateTime.MinValue)
                {
                    strSQL.AppendLine("Null");
                }
                else
                {
                    strSQL.Append("'").Append(insertContract.Acknowledge_At.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("'");
                }
                // Closes the VALUES list opened above; the last value, Acknowledge_At, has no
                // trailing comma.
                strSQL.AppendLine(")");
                return oConn.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// To Delete the Event Master Details.
        /// </summary>
        public bool DB_DeleteEventMasterData(string strDeleteIds)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.Append("delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master ");
                // The codes go through QuoteSqlList, so A,B and 'A','B' give the same IN list.
                strSQL.AppendLine("where Event_Code in(").Append(QuoteSqlList(strDeleteIds)).AppendLine(")");
                // ExecuteSQL's result is returned before the finally block commits.
                return oConn.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }
    }
}

/*
 * Reads and writes the access-control setup tables in the common database: First_Access_Control
 * and its checker table, Second_Access_Control, UserGroupToUserGroupMap, and the verify or reject
 * step on Access_type_Checker rows. Each method builds plain SQL text in the class's SQL builder,
 * opens an accessor in the shared oConn field only when it is null, and sets both fields back to
 * null in finally, so these methods carry no accessor from one call to the next. Caller values go
 * into single-quoted literals through EscapeSqlValue or Core_String.gFixSQLString. Writes and
 * deletes on First_Access_Control also call USP_AuditWorkflowTables with the caller's remote
 * address.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel.Channels;
using PelroRio.NDLib.Core;
using PelroRio.DataContracts.Setup.Workflow;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Turns any value into text and doubles each single quote, so the value stays inside the
        /// '...' literal it is pasted into; for example ab'c becomes ab''c. Convert.ToString gives
        /// an empty string for null, so a null value is written as ''.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Saves each FirstAccessControl item straight to First_Access_Control and audits it: items
        /// whose FAC_ID is "0" or null are inserted, others update the row with that FAC_ID. A
        /// failed update returns false at once, while a failed insert only sets result to false and
        /// the loop goes on, so the return is the outcome of the last item processed; items [insert
        /// fails, insert succeeds] return true, and an empty array returns false.
        /// </summary>
        internal bool DB_Fill_AccessDetails(FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            bool result = false;
            int i = 0;

            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[8];
                // Reading the remote endpoint needs a current WCF operation; outside one,
                // OperationContext.Current is null and this line throws before any SQL runs.
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();

                // The accessor is created only when the field is null; finally clears it, so each
                // call opens its own.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A null array throws at Length, and the catch below rethrows the exception.
                for (i = 0; i <= I_FillStruAddQueue.Length - 1; i++)
                {
                    if (I_FillStruAddQueue[i].FAC_ID == "0" || I_FillStruAddQueue[i].FAC_ID == null)
                    {
                        // Clearing the builder keeps each item's statement separate; without it,
                        // the statements of earlier items would run again.
                        SQL.Remove(0, SQL.Length);
                        // The WRLC() text follows the line break, so it lands between the table
                        // name and the column list.
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("(FAC_WTM_id, FAC_Login_Group, FAC_Access_Type_ID, ");
                        SQL.AppendLine("FAC_Created_By, FAC_Created_At) Values (");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_WTID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_User_Group) + "',");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_Access_Type_ID) + "',"
                            + "'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_CreatedBy) + "'");
                        // The created time comes from the database server's clock, not from the
                        // item.
                        SQL.AppendLine(",getdate() ");

                        SQL.AppendLine(")");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            result = true;

                            //Audit table management for bank work flow tables 
                            SQL.Remove(0, SQL.Length);
                            // The new FAC_ID is read back as the highest FAC_ID for this WTID and
                            // login group, since the INSERT text returns no id.
                            SQL.Append("SELECT TOP 1 FAC_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..First_Access_Control WITH (NOLOCK) WHERE FAC_WTM_id = '").Append(EscapeSqlValue(I_FillStruAddQueue[i].FAC_WTID)).Append("'" + "and FAC_Login_Group = '").Append(EscapeSqlValue(I_FillStruAddQueue[i].FAC_User_Group)).Append("' ORDER BY FAC_ID DESC ");
                            Params[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            Params[1] = new SqlParameter("@tableName", "First_Access_Control");
                            Params[2] = new SqlParameter("@tableUniColumnName", "FAC_ID");
                            // The looked-up id is turned into text for the audit's changed-value
                            // parameter.
                            Params[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(SQL.ToString(), "").ToString().ToString());
                            Params[4] = new SqlParameter("@IUD_Type", "I");
                            Params[5] = new SqlParameter("@old_new_flag", "N");
                            Params[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            // endpointProperty.Address is the caller's IP as the service host sees
                            // it.
                            Params[7] = new SqlParameter("@audit_ip", endpointProperty.Address);
                            // The audit runs only after a successful insert, and its outcome does
                            // not change result.
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", Params);
                        }
                        else
                            result = false;
                    }
                    else
                    {
                        SQL.Remove(0, SQL.Length);
                        // The update also overwrites FAC_Created_By and FAC_Created_At with the
                        // item's creator and the current server time.
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("SET FAC_WTM_id = '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_WTID) + "'");
                        SQL.AppendLine(",FAC_Login_Group = '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_User_Group) + "'");
                        SQL.AppendLine(", FAC_Access_Type_ID = '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_Access_Type_ID) + "'");
                        SQL.AppendLine(",FAC_Created_By = '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_CreatedBy) + "'");
                        SQL.AppendLine(", FAC_Created_At = getdate() ");
                        SQL.AppendLine("where FAC_ID = '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_ID) + "'");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            result = true;

                            //Audit table management for bank work flow tables 
                            SQL.Remove(0, SQL.Length);
                            Params[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            Params[1] = new SqlParameter("@tableName", "First_Access_Control");
                            Params[2] = new SqlParameter("@tableUniColumnName", "FAC_ID");
                            // The audit uses the item's own FAC_ID here, because the row already
                            // exists.
                            Params[3] = new SqlParameter("@tableUniColumnValueChanged", I_FillStruAddQueue[i].FAC_ID);
                            Params[4] = new SqlParameter("@IUD_Type", "U");
                            Params[5] = new SqlParameter("@old_new_flag", "O");
                            Params[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            Params[7] = new SqlParameter("@audit_ip", endpointProperty.Address);
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", Params);
                            // continue skips the failure lines below, so they are reached only
                            // when the UPDATE fails.
                            continue;
                        }

                        result = false;

                        // Returning here leaves rows written by earlier items in place; nothing in
                        // this method undoes them.
                        return false;
                    }
                }
                // result holds only the outcome of the last insert or update.
                if (result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                // throw; rethrows with the original stack trace, and finally still clears the
                // fields.
                throw;
            }
            finally
            {
                // finally runs on every exit, returns and throws alike, so the next call starts
                // with a new builder and accessor.
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Insert first access control detail
        /// </summary>
        /// <param name="I_FillStruAddQueue"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        internal bool DB_Fill_AccessDetails_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            // Queues each item in First_Access_Control_Checker instead of changing the live table:
            // items with FAC_ID "0" or null are recorded as action INSERT, others as UPDATE with
            // their FAC_ID, each with FAC_Verified_YN from the item and the caller's login as
            // FAC_Requested_By. Failures are handled as in DB_Fill_AccessDetails: a failed UPDATE
            // row returns false at once, a failed INSERT row only sets result, and an empty array
            // returns false.
            bool result = false;
            int i = 0;

            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[8];
                // As in the other writers, this line throws when there is no current WCF
                // operation.
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (i = 0; i <= I_FillStruAddQueue.Length - 1; i++)
                {
                    if (I_FillStruAddQueue[i].FAC_ID == "0" || I_FillStruAddQueue[i].FAC_ID == null)
                    {
                        SQL.Remove(0, SQL.Length);
                        // The column list leaves FAC_ID out, so the pending INSERT row carries no
                        // FAC_ID.
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("( FAC_WTM_id, FAC_Login_Group, FAC_Access_Type_ID, ");
                        SQL.AppendLine("FAC_Created_By, FAC_Created_At ");
                        SQL.AppendLine(",FAC_Verified_YN,FAC_Action,FAC_Requested_By) ");
                        SQL.AppendLine("Values (");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_WTID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_User_Group) + "',");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_Access_Type_ID) + "',"
                            + "'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_CreatedBy) + "'");
                        SQL.AppendLine(",getdate() ");

                        // The verified flag and the login go through Core_String.gFixSQLString
                        // rather than EscapeSqlValue.
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(I_FillStruAddQueue[i].FAC_Verified_YN) + "' ");
                        SQL.AppendLine("      ,'INSERT' ");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine(")");
                        // Success or failure here only sets result; the loop still goes on to the
                        // next item.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            result = true;
                        }
                        else
                            result = false;
                    }
                    else
                    {
                        SQL.Remove(0, SQL.Length);
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker ").Append(DB_Com_Methods.WRLC());
                        // Here FAC_ID is written, so the pending UPDATE row names the live row it
                        // changes.
                        SQL.AppendLine("(FAC_ID, FAC_WTM_id, FAC_Login_Group, FAC_Access_Type_ID, ");
                        SQL.AppendLine("FAC_Created_By, FAC_Created_At");
                        SQL.AppendLine(",FAC_Verified_YN,FAC_Action,FAC_Requested_By ) ");
                        SQL.AppendLine("Values (");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_ID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_WTID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_User_Group) + "',");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_Access_Type_ID) + "',"
                            + "'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_CreatedBy) + "'");
                        SQL.AppendLine(",getdate() ");

                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(I_FillStruAddQueue[i].FAC_Verified_YN) + "' ");
                        SQL.AppendLine("      ,'UPDATE' ");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine(")");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            result = true;
                            // A successful UPDATE row moves straight on to the next item.
                            continue;
                        }
                        else
                            result = false;


                        // Returning here leaves earlier pending rows in the checker table.
                        return false;
                    }
                }
                if (result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes one First_Access_Control row by fac_id, recording the audit first, while the row
        /// still exists. The DELETE's own success is not checked, so the method returns true unless
        /// something throws.
        /// </summary>
        internal bool Delete_first_access_control(string id, string Login)
        {
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[8];
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("DELETE");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control").Append(DB_Com_Methods.WRLC());
                // EscapeSqlValue keeps a quote inside id from ending the literal.
                SQL.AppendLine("WHERE fac_id = '" + EscapeSqlValue(id) + "'");

                //Audit table management for bank workflow tables
                Params[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                Params[1] = new SqlParameter("@tableName", "First_Access_Control");
                Params[2] = new SqlParameter("@tableUniColumnName", "fac_id");
                Params[3] = new SqlParameter("@tableUniColumnValueChanged", id);
                Params[4] = new SqlParameter("@IUD_Type", "D");
                Params[5] = new SqlParameter("@old_new_flag", "O");
                Params[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                Params[7] = new SqlParameter("@audit_ip", endpointProperty.Address);
                // The audit call's outcome is ignored; if it throws, the DELETE below never runs.
                oConn.ExecuteStoredProc("USP_AuditWorkflowTables", Params);

                oConn.ExecuteSQL(SQL.ToString());
                return true;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Insert into First_Access_Control_Checker for delete action
        /// </summary>
        /// <param name="I_FillStruAddQueue"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        internal bool Delete_first_access_control_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            // Records a pending DELETE in First_Access_Control_Checker for each item, carrying its
            // FAC_ID, current values, FAC_Verified_YN, FAC_Deleted_YN and the caller's login as
            // requester. The first failed insert returns false and earlier rows stay; unlike the
            // fill methods, an empty array returns true because the loop never runs.
            int i = 0;

            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[8];
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (i = 0; i <= I_FillStruAddQueue.Length - 1; i++)
                {
                    SQL.Remove(0, SQL.Length);
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("(FAC_ID, FAC_WTM_id, FAC_Login_Group, FAC_Access_Type_ID, ");
                    SQL.AppendLine("FAC_Created_By, FAC_Created_At ");
                    SQL.AppendLine("      ,FAC_Verified_YN,FAC_Action,FAC_Deleted_YN,FAC_Requested_By )");
                    SQL.AppendLine("Values (");
                    SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_ID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_WTID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_User_Group) + "',");
                    SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_Access_Type_ID) + "',"
                        + "'" + EscapeSqlValue(I_FillStruAddQueue[i].FAC_CreatedBy) + "'");
                    SQL.AppendLine(",getdate() ");

                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(I_FillStruAddQueue[i].FAC_Verified_YN) + "' ");
                    SQL.AppendLine("      ,'DELETE' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(I_FillStruAddQueue[i].FAC_Deleted_YN) + "' ");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                    SQL.AppendLine(")");
                    // A failed insert stops the loop at once.
                    if (!oConn.ExecuteSQL(SQL.ToString()))
                        return false;

                }
                return true;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every Second_Access_Control row ordered by SAC_ID, or null when the table is
        /// empty, so callers must test for null rather than for zero rows.
        /// </summary>
        internal DataTable GET_Second_Access_Control()
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // ROW_NUMBER over SAC_ID numbers the rows 1, 2, 3 in the same order as the final
                // ORDER BY, so RowId matches the row's position.
                SQL.AppendLine("SELECT ROW_NUMBER() OVER (ORDER BY SAC_ID) as RowId, SAC_ID ,SAC_RCA_id");
                // Convert to nVarchar with no length gives at most 30 characters, so the type id
                // and both limits come back as text.
                SQL.AppendLine(",SAC_Login_Group ,Convert(nVarchar, SAC_Access_Type_ID) as SAC_Access_Type_ID ");
                SQL.AppendLine(",SAC_Created_At ,SAC_Created_By , SAC_WTM_Id, Convert(nVarchar,SAC_Lower_limit) as SAC_Lower_limit, Convert(nVarchar,SAC_Upper_limit) as SAC_Upper_limit, SAC_Currency, SAC_Branch ");
                // The WNLC() text follows the line break, so it lands between the FROM clause and
                // ORDER BY.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Second_Access_Control ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("ORDER BY SAC_ID ASC");

                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves each SecondAccessControl item directly to Second_Access_Control: SAC_ID "0"
        /// inserts, and any other value, null included, updates the row with that SAC_ID. No audit
        /// or login is recorded. Failures do not stop the loop, so only the last item's outcome is
        /// returned; for three items where the second fails, the result is true, and an empty array
        /// gives false.
        /// </summary>
        internal bool DB_Fill_SecondAccessDetail(SecondAccessControl[] I_FillStruAddQueue)
        {
            bool result = false;
            int i = 0;

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (i = 0; i <= I_FillStruAddQueue.Length - 1; i++)
                {
                    // The builder is cleared before the branch, so both the INSERT and the UPDATE
                    // start from empty text.
                    SQL.Remove(0, SQL.Length);
                    if (I_FillStruAddQueue[i].SAC_ID == "0")
                    {
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Second_Access_Control ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("(SAC_RCA_id, SAC_Login_Group, SAC_Access_Type_ID,  ");
                        SQL.AppendLine("SAC_Created_By, SAC_WTM_Id , SAC_Lower_limit, SAC_Upper_limit, SAC_Currency, SAC_Created_At) Values (");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_RCAID) + "', '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Login_Group) + "',");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Access_Type_ID) + "'," +
                            " '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_CreatedBy) + "','" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_WTID) + "',");
                        SQL.AppendLine("'" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Lower_Limit) + "','" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Upper_Limit) + "','" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Currency) + "'");
                        // SAC_Created_At comes from the server clock.
                        SQL.AppendLine(", getdate() )");
                        // Success or failure only sets result, and the next item overwrites it.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            result = true;
                        }
                        else
                            result = false;
                    }
                    else
                    {
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Second_Access_Control ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("SET SAC_RCA_id = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_RCAID) + "'");
                        SQL.AppendLine(", SAC_Login_Group = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Login_Group) + "'");
                        SQL.AppendLine(", SAC_Access_Type_ID = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Access_Type_ID) + "'");
                        SQL.AppendLine(", SAC_Created_By = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_CreatedBy) + "'");
                        SQL.AppendLine(", SAC_WTM_Id = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_WTID) + "'");
                        SQL.AppendLine(", SAC_Lower_limit = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Lower_Limit) + "'");
                        SQL.AppendLine(", SAC_Upper_limit = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Upper_Limit) + "'");
                        SQL.AppendLine(", SAC_Currency = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_Currency) + "'");
                        // An update also resets SAC_Created_By and SAC_Created_At to the item's
                        // creator and the current time.
                        SQL.AppendLine(", SAC_Created_At = getdate() ");
                        SQL.AppendLine("where SAC_ID = '" + EscapeSqlValue(I_FillStruAddQueue[i].SAC_ID) + "'");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            result = true;
                        }
                        else
                            result = false;
                    }
                }
                if (result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Deletes one Second_Access_Control row by SAC_ID and returns the accessor's result;
        /// unlike the first-level delete, no audit is written.
        /// </summary>
        internal bool Delete_Second_Access_Control(string id)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("DELETE");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Second_Access_Control").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("WHERE SAC_ID = '" + EscapeSqlValue(id) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                    return true;
                else
                    return false;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns all UserGroupToUserGroupMap rows ordered by ID with a RowId counting from 1, or
        /// null when there are none.
        /// </summary>
        internal DataTable GET_Fourth_Access_Control()
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" SELECT ROW_NUMBER() OVER (ORDER BY ID) as RowId , ID");
                SQL.AppendLine(" ,U_Id");
                SQL.AppendLine(" ,U_iD_Mapped ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UserGroupToUserGroupMap").Append(DB_Com_Methods.WNLC()).Append(" Order by ID asc ");

                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when any row maps exactly this U_Id to this U_Id_Mapped. The pair is
        /// directional: a row for (A, B) does not match a check for (B, A).
        /// </summary>
        internal bool Check_For_Duplicate(string U_Id, string U_Id_Mapped)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" Select Id ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UserGroupToUserGroupMap ").Append(DB_Com_Methods.WNLC());
                // Both values go through EscapeSqlValue, so a quote inside a group id stays part
                // of the compared text.
                SQL.AppendLine(" Where U_Id = '" + EscapeSqlValue(U_Id) + "' and U_iD_Mapped = '" + EscapeSqlValue(U_Id_Mapped) + "'");

                // Only the row count is used; the selected ids are discarded.
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Rewrites both columns of the mapping row with the given ID; it does not call
        /// Check_For_Duplicate, so an update can produce a pair that already exists in another row.
        /// </summary>
        internal bool Update_Mapping(string ID, string U_Id, string U_Id_Mapped)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UserGroupToUserGroupMap ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Set u_id = '" + EscapeSqlValue(U_Id) + "'");
                SQL.AppendLine(" ,U_iD_Mapped = '" + EscapeSqlValue(U_Id_Mapped) + "'");
                // If no row has this ID, nothing changes, and the return value depends on how
                // ExecuteSQL reports zero affected rows.
                SQL.AppendLine(" Where id = '" + EscapeSqlValue(ID) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Adds one mapping row; like the update, it does not check for duplicates itself.
        /// </summary>
        internal bool Insert_Mapping(string U_Id, string U_Id_Mapped)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The WRLC() text sits between the table name and the column list.
                SQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UserGroupToUserGroupMap").Append(DB_Com_Methods.WRLC()).Append("(u_id, u_id_mapped)");
                SQL.AppendLine(" Values('" + EscapeSqlValue(U_Id) + "','" + EscapeSqlValue(U_Id_Mapped) + "')");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Removes the mapping row with this ID and returns the accessor's result.
        /// </summary>
        internal bool Delete_Mapping(string id)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("DELETE");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UserGroupToUserGroupMap").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("WHERE ID = '" + EscapeSqlValue(id) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                    return true;
                else
                    return false;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Approves pending Access_type_Checker rows. For each item it reads the row's AT_Action by
        /// AT_Checker_id; on INSERT or UPDATE it passes the whole array to DB_Fill_AccessTypes and,
        /// if that succeeds, marks the checker row verified with the login and time. Any other
        /// action, or a failed DB_Fill_AccessTypes, leaves the row unmarked and the loop goes on;
        /// only a failed verify update returns false. With three INSERT items, DB_Fill_AccessTypes
        /// runs three times, each time with all three.
        /// </summary>
        internal bool DB_VerifyAccessTypeSetup(AccessType[] I_FillStruQueue, string Login)
        {
            // These two lines sit outside the try, so when there is no WCF operation the exception
            // leaves oConn and SQL as they were.
            IDbDataParameter[] Params = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (int i = 0; i <= I_FillStruQueue.Length - 1; i++)
                {
                    SQL = new StringBuilder();
                    // SQL gets a new builder for each statement instead of being cleared; finally
                    // still nulls it.
                    SQL.AppendLine(" Select AT_Action from " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where AT_Checker_id = '" + EscapeSqlValue(I_FillStruQueue[i].AT_Checker_id) + "'");

                    // Rows[0] throws when no checker row has this AT_Checker_id, and the exception
                    // leaves the method.
                    string Action = oConn.GetDataTable(SQL.ToString()).Rows[0]["AT_Action"].ToString();

                    // ToUpper makes the match case-insensitive, so insert and Update also qualify.
                    if (Action.ToUpper() == "INSERT" || Action.ToUpper() == "UPDATE")
                    {
                        if (DB_Fill_AccessTypes(I_FillStruQueue, Login))
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine(" SET ");
                            SQL.AppendLine("     AT_Verified_YN='Y', ");
                            SQL.AppendLine("     AT_Verified_At=getdate(),  ");
                            SQL.AppendLine("     AT_Verified_By='" + Core_String.gFixSQLString(Login) + "'  ");
                            SQL.AppendLine(" Where AT_Checker_id = '" + EscapeSqlValue(I_FillStruQueue[i].AT_Checker_id) + "'");

                            // oConn is tested again so the verify update has an accessor even if
                            // the call above left the field null.
                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            }
                            // A failed verify update returns false; items verified earlier in the
                            // loop stay verified.
                            if (!oConn.ExecuteSQL(SQL.ToString()))
                            {
                                return false;
                            }
                        }
                    }

                }

                // true is returned both for an empty array and when DB_Fill_AccessTypes failed for
                // every item, since neither case reaches a return false.
                return true;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Marks one Access_type_Checker row rejected with the login and the server time and
        /// returns the accessor's result; no other table is changed.
        /// </summary>
        internal bool DB_RejectAccessTypeSetup(string CheckerID, string Login)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET ");
                SQL.AppendLine("     AT_Rejected_YN='Y', ");
                SQL.AppendLine("     AT_Rejected_At=Getdate(),  ");
                SQL.AppendLine("     AT_Rejected_By='" + Core_String.gFixSQLString(Login) + "'  ");
                // CheckerID goes through EscapeSqlValue, while the login goes through
                // Core_String.gFixSQLString.
                SQL.AppendLine(" Where AT_Checker_id = '" + EscapeSqlValue(CheckerID) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}

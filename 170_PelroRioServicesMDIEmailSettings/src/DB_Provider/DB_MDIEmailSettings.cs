/*
 * Reads and writes email alert settings rows in the diagnostics database, with each method getting
 * its own accessor from the shared database factory. Reads go through stored procedures that
 * return DataTables. The update runs a stored procedure for every field except the password. Only
 * when a password is supplied does it then encrypt that password with a salt read back from the
 * settings table and write it with inline SQL, passing string values through EscapeSql. Read
 * methods rethrow failures as plain Exceptions that carry only the message, while the update path
 * reports failure as false.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;
using System.Text;

namespace PelroRio.Services.MDIEmailSettings.DB_Provider
{
    class DB_MDIEmailSettings
    {
        /// <summary>
        /// Returns the rows from Get_EmailSettingsData, called with no parameters. On failure the
        /// transaction begun before the call is rolled back, and the error is rethrown as a plain
        /// Exception with only its message, so the original exception type and stack trace do not
        /// reach the caller.
        /// </summary>
        internal System.Data.DataTable Get_EmailSettingsData()
        {
            IFINIQDBAccess ODB = null;

            try
            {
                ODB = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
                ODB.BeginTransaction(OnErrorAction.RollBack);

                //Return the required recordset
                return ODB.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.Get_EmailSettingsData", null);
            }
            catch (Exception ex)
            {
                ODB.RollBackTransaction(true);
                throw new Exception(ex.Message);
            }
        }

        internal System.Data.DataTable Search_EmailSettings(string I_Criteria)
        {
            var I_recECData = new DataTable("I_recECData");
            IFINIQDBAccess ODB = null;
            var stproc_Params = new IDbDataParameter[1];
            try
            {
                ODB = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);

                stproc_Params[0] = ODB.GetINParameter("@I_Criteria", I_Criteria.ToString().Trim(), DbType.String);

                //Return the required recordset
                I_recECData = ODB.GetDataTableFromStProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_SearchEmailSettings", stproc_Params);

                return I_recECData;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ODB = null;
            }
        }

        /// <summary>
        /// Sends ten of the eleven values to USP_UpdateEmailSettings. The password stays out of
        /// that call and is encrypted and stored afterwards by PasswordEncryption, keyed by alert
        /// name and sender email. Any exception from either step is swallowed and reported as
        /// false, so false can mean the settings were saved but the password was not.
        /// </summary>
        internal bool USP_UpdateEmailSettings(string EmailAlertName, string SMTPServerName, string SMTPPortNo, string SenderName, string SenderEmail, string IsSSL, string EmailGroupTO, string EmailGroupCC, string EmailGroupBCC, string email_subject, string UserPassword)
        {
            IFINIQDBAccess ODB = null;
            var stproc_Params = new IDbDataParameter[10];

            try
            {
                ODB = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);

                stproc_Params[0] = ODB.GetINParameter("@EmailAlertName", EmailAlertName, DbType.String);
                stproc_Params[1] = ODB.GetINParameter("@SMTPServerName", SMTPServerName, DbType.String);
                stproc_Params[2] = ODB.GetINParameter("@SMTPPortNo", SMTPPortNo, DbType.String);
                stproc_Params[3] = ODB.GetINParameter("@SenderName", SenderName, DbType.String);
                stproc_Params[4] = ODB.GetINParameter("@SenderEmail", SenderEmail, DbType.String);
                stproc_Params[5] = ODB.GetINParameter("@IsSSL", IsSSL, DbType.String);
                stproc_Params[6] = ODB.GetINParameter("@EmailGroupTO", EmailGroupTO, DbType.String);
                stproc_Params[7] = ODB.GetINParameter("@EmailGroupCC", EmailGroupCC, DbType.String);
                stproc_Params[8] = ODB.GetINParameter("@EmailGroupBCC", EmailGroupBCC, DbType.String);
                stproc_Params[9] = ODB.GetINParameter("@email_subject", email_subject, DbType.String);


                ODB.ExecuteStoredProc(PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo.USP_UpdateEmailSettings", stproc_Params);

                // A null password leaves the stored password as it is. An empty string is not
                // null, so it is still encrypted after trimming.
                if(UserPassword != null)
                {
                    if (!PasswordEncryption(EmailAlertName, SenderEmail, UserPassword))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                ODB = null;
                return false;
            }
        }

        /// <summary>
        /// Encrypts the trimmed password using, as salt, the SMTPServerName of an EmailSettings row
        /// whose SenderEmail matches. It then writes the result only into the row that matches both
        /// sender email and alert name. If no row matches the sender email, Rows[0] throws and the
        /// method returns false without writing anything.
        /// </summary>
        internal bool PasswordEncryption(string emailAlertName, string userName, string password)
        {
            IFINIQDBAccess ODB = null;
            StringBuilder sql = null;
            string pwd;
            try
            {
                ODB = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);

                //Encrypt Password
                sql = new StringBuilder();
                // The salt lookup filters on sender email alone, so when several alerts share one
                // sender, whichever matching row comes back first supplies the salt.
                sql.AppendLine("SELECT SMTPServerName AS SaltValue FROM " + PELRORIO_DBN.Instance().DiagnosticsDBName + "..EmailSettings WITH(NOLOCK) WHERE SenderEmail = ").Append("'").Append(EscapeSql(userName)).Append("'");
                pwd = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Convert.ToString(ODB.GetDataTable(sql.ToString()).Rows[0]["SaltValue"]), password.Trim(), PelroRioCyptoContext.Other)).Get_Encrypted_Val();

                //Update the encrypted password
                sql = new StringBuilder();                
                sql.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DiagnosticsDBName + "..EmailSettings WITH (ROWLOCK) SET UserPassword = '").Append(EscapeSql(pwd)).Append("' WHERE SenderEmail = '").Append(EscapeSql(userName)).Append("'").Append(" AND EmailalertName = '").Append(EscapeSql(emailAlertName)).Append("'");
                ODB.ExecuteSQL(sql.ToString());

                return true;
            }
            catch (Exception)
            {
                ODB.RollBackTransaction(true);
                return false;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. A null value stays null, which StringBuilder.Append writes as
        /// nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

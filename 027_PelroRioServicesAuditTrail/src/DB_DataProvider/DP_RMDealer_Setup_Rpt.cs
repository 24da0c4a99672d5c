/*
 * Returns the RM dealer setup audit report by running USP_AUDTRL_RMGroupSetup. It first builds the
 * change-type list, then a login fragment, then a seven-entry parameter array in which everything
 * is sent as a string. The accessor is a local here, not a field, so nothing stays on the instance
 * between calls. When filter is not "1", the login reaches the procedure as its own @strLogin
 * parameter instead of being written into the clause text.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Text;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_RMDealer_Setup_Rpt
    {
        internal DataTable DB_RMDealer_Setup_Rpt(string filter,string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string strLoginFilterClause = null;
            IDbDataParameter[] Pa_Array = new IDbDataParameter[5];
            StringBuilder sb = new StringBuilder();
            DataTable dtData_Audit = new DataTable();
            try
            {
                // Created inside the try, so a factory failure is also wrapped by the catch.
                // Exception.ToString, used there, includes the type name and stack trace.
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only a leading ' ' entry is used, and each flag prefixes its own comma, so no
                // trailing entry is needed. Insert and delete give (' ' ,'IN','DO'). No flags give
                // (' ' ).
                strFilterClause = " AND REPLACE(main.IUDType,' ','') + REPLACE(main.Old_New_Flag,' ','') in  (' ' ";
                if (I_blnInsertFlag == true)
                {
                    strFilterClause = strFilterClause + ",'IN'";
                }
                if (I_blnDeleteFlag == true)
                {
                    strFilterClause = strFilterClause + ",'DO'";
                }
                if (I_blnUpdateOldFlag == true)
                {
                    strFilterClause = strFilterClause + ",'UO'";
                }
                if (I_blnUpdateNewFlag == true)
                {
                    strFilterClause = strFilterClause + ",'UN'";
                }
                strFilterClause = strFilterClause + ") ";
                // Exact-case "All" or a blank login drops the filter. A null login fails the "All"
                // test, then throws at Trim, and the catch wraps the error.
                if (I_strLogin == "All" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    // Filter "1" writes the login, with quotes doubled, into the clause against
                    // Main.AuditActionBy.
                    strLoginFilterClause = " AND Main.AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    // This branch names @strLogin instead of embedding the login. Its subquery
                    // reads the login table in the DCD database, not the common one.
                    strLoginFilterClause = " AND Main.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().DCDDBName + "..login where U_id = @strLogin)";
                }
                // Seven entries: both dates, both clauses, the entity, the database name and the
                // login.
                IDbDataParameter[] dp = new IDbDataParameter[7];
                if (I_blnDateFlag == true)
                {
                    dp[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    dp[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    dp[0] = Con.GetINParameter("@from", "", DbType.String);
                    dp[1] = Con.GetINParameter("@to", "", DbType.String);
                }
                dp[2] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                dp[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                dp[4] = Con.GetINParameter("@EntityId", I_strEntity, DbType.String);
                // In this report @strCommonDBName receives DCDDBName.
                dp[5] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                // The login is sent for every filter value, whether or not the login clause
                // mentions @strLogin.
                dp[6] = Con.GetINParameter("@strLogin", I_strLogin, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_RMGroupSetup", dp);


            }
            catch (Exception Ex)
            {
                // The rethrown message is built from the inner exception, or the exception's own message when it has none.
                throw new Exception("Exception During DB_RMDealer_Setup_Rpt " + (Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.Message));

            }
            finally
            {
                strFilterClause = null;
                strLoginFilterClause = null;
            }

        }
    }
}

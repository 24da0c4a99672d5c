/*
 * Runs one audit report query and returns its rows. The method turns the login choice and four
 * action flags into two SQL text fragments. It adds the date range, the entity id and a database
 * name, and passes all six values to the stored procedure USP_AUDTRL_VALIDITY_TIME_SETUP. The
 * accessor is fetched afresh on each call, used to build every parameter and to run the procedure,
 * then dropped.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// Database Layer
    /// </summary>
    public class DP_Validity_Time_Setup_Rpt
    {

        /// <summary>
        /// Set at the start of each call and cleared in finally, so it holds an accessor only while
        /// a report runs.
        /// </summary>
        private IFINIQDBAccess Con = null;


        /// <summary>
        /// Returns the validity-time setup audit rows for one entity; an error of any step is
        /// rethrown. With I_blnDateFlag false, both dates go to the procedure as
        /// empty strings.
        /// </summary>
        public DataTable DB_Validity_Time_Setup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag,
        Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {

            DataTable objDataTable = new DataTable();
            try
            {
                // Must run before any GetINParameter call, since every parameter below is created
                // through this accessor.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string strLoginCondition, strActionCondition;
                // The comparison is ordinal, so only the exact text "All" turns off the login
                // clause; a null login takes the else branch.
                if (I_strLogin == "All")
                {
                    strLoginCondition = "";
                }
                else
                {
                    // Single quotes are doubled because the login is spliced into a quoted SQL
                    // literal: ab'c becomes ab''c, and null becomes an empty string.
                    string strSafeLogin = (I_strLogin ?? string.Empty).Replace("'", "''");
                    // Filter "1" matches AuditActionBy against the login itself. Any other value,
                    // null included, matches it against the l_id of login rows in the common
                    // database whose U_id equals the login.
                    if (filter == "1")
                    {
                        strLoginCondition = " AuditActionBy = '" + strSafeLogin + "'";
                    }
                    else
                    {
                        strLoginCondition = " AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + strSafeLogin + "')";
                    }

                }
                // The leading and trailing '' entries keep the list valid whatever flags are set.
                // Insert plus update-new gives ('', 'IN','UN', ''), and no flags gives ('',  ''),
                // which matches only an empty concatenation.
                strActionCondition = " IUDType + Old_New_Flag in  ('', ";
                if (I_blnInsertFlag == true)
                {
                    strActionCondition = strActionCondition + "'IN',";
                }
                if (I_blnDeleteFlag == true)
                {
                    strActionCondition = strActionCondition + "'DO',";
                }
                if (I_blnUpdateOldFlag == true)
                {
                    strActionCondition = strActionCondition + "'UO',";
                }
                if (I_blnUpdateNewFlag == true)
                {
                    strActionCondition = strActionCondition + "'UN',";
                }
                strActionCondition = strActionCondition + " '') ";

                IDbDataParameter[] prmvalidity_period = new IDbDataParameter[6];
                // With the flag set, both dates must be non-null, because ToString is called on
                // them.
                if (I_blnDateFlag == true)
                {
                    // The dates are passed as strings after Core_Date.PelroRioDate conversion.
                    prmvalidity_period[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    prmvalidity_period[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    prmvalidity_period[0] = Con.GetINParameter("@from", string.Empty, DbType.String);
                    prmvalidity_period[1] = Con.GetINParameter("@to", string.Empty, DbType.String);
                }
                // The long entity id is sent as its decimal text, so entity 1042 becomes "1042".
                prmvalidity_period[2] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);
                // This name is read from DCDDBName, not from the CommonDBName used for the
                // accessor and the login subquery.
                prmvalidity_period[3] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                prmvalidity_period[4] = Con.GetINParameter("@strFilterClause", strActionCondition, DbType.String);
                prmvalidity_period[5] = Con.GetINParameter("@strLoginFilterClause", strLoginCondition, DbType.String);

                objDataTable = Con.GetDataTableFromStProc("USP_AUDTRL_VALIDITY_TIME_SETUP", prmvalidity_period);

                return objDataTable;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on both the return path and the rethrow path.
                Con = null;
            }

        }

    }
}

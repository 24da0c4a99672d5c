/*
 * Runs USP_AUDTRL_FinancialAmendment for the financial amendment audit report and returns its
 * rows. The login filter tests DAN.Audit_Action_By, and the action list tests the space-stripped
 * DAO.IUDType plus DAO.Old_New_Flag code. Eight string parameters are sent through an accessor for
 * the common database. They include the raw login again as @LoginId and an @str_filter that is
 * always empty. Failures are rethrown with the original message appended.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_FinancialAmendment_Rpt
    /// TRIDS END
    /// </summary>
    internal class DP_FinancialAmendment_Rpt
    {
        /// <summary>
        /// Set from the factory on each call and left set afterwards.
        /// </summary>
        private IFINIQDBAccess Con;

        public DataTable DB_FinancialAmendment_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strActionClause = null;
            string strLoginFilterClause = null;

            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dbFinanicalAmendment = new DataTable();

                //set LoginFilter clause
                if (I_strLogin.ToUpper() == "ALL" | I_strLogin.Trim() == "")
                {
                    // In the no-filter case, a single space is sent rather than an empty string.
                    strLoginFilterClause = " ";
                }
                else if (filter == "1")
                {
                    // The login has its quotes doubled, and the clause ends with a trailing space.
                    strLoginFilterClause = " AND DAN.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "' ";
                }
                else
                {
                    // Any other value is treated as a U_id and mapped to l_id values through the
                    // common database's login table.
                    strLoginFilterClause = " AND DAN.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "') ";
                }

                //Set the Action Clause
                strActionClause = " AND REPLACE(DAO.IUDType,' ','') + REPLACE(DAO.Old_New_Flag,' ','') in  (' ', ";
                // Example: with only insert set, the list becomes (' ', 'IN', ''). IN codes are
                // selected, apart from the placeholder entries.
                if (I_blnInsertFlag)
                {
                    strActionClause = strActionClause + "'IN',";
                }
                if (I_blnDeleteFlag)
                {
                    strActionClause = strActionClause + "'DO',";
                }
                if (I_blnUpdateOldFlag)
                {
                    strActionClause = strActionClause + "'UO',";
                }
                if (I_blnUpdateNewFlag)
                {
                    strActionClause = strActionClause + "'UN',";
                }
                strActionClause = strActionClause + " '') ";

                IDbDataParameter[] arrParam = new IDbDataParameter[8];
                // In this report the entity id fills slot 0, and the dates fill slots 1 and 2.
                arrParam[0] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);

                if (I_blnDateFlag)
                {
                    // When the flag is set, the dates are sent as given, without conversion.
                    arrParam[1] = Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                    arrParam[2] = Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    arrParam[1] = Con.GetINParameter("@from", "", DbType.String);
                    arrParam[2] = Con.GetINParameter("@to", "", DbType.String);
                }

                arrParam[3] = Con.GetINParameter("@strDCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                arrParam[4] = Con.GetINParameter("@str_filter", "", DbType.String);
                arrParam[5] = Con.GetINParameter("@str_action", strActionClause, DbType.String);
                // The login clause is sent under the parameter name @str.
                arrParam[6] = Con.GetINParameter("@str", strLoginFilterClause, DbType.String);
                arrParam[7] = Con.GetINParameter("@LoginId", I_strLogin, DbType.String);

                dbFinanicalAmendment = Con.GetDataTableFromStProc("USP_AUDTRL_FinancialAmendment", arrParam);

                return dbFinanicalAmendment;
            }
            catch (Exception exp)
            {
                // The prefix and the original message are joined without a separator.
                throw (new Exception("Exception During DB_FinancialAmendment_Rpte" + exp.Message));
            }
            finally
            {
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

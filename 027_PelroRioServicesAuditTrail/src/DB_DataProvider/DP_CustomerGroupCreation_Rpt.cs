/*
 * Runs the stored procedure USP_AUDTRL_CustGroupCreation through an accessor for the common
 * database and returns its rows as the customer group creation audit report. Two SQL fragments are
 * built as text: one filters on who made the change, and one limits the IUDType and Old_New_Flag
 * code to the chosen actions. Both are sent as string parameters, along with the date range, the
 * customer database name and the entity id.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_CustomerGroupCreation_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_CustomerGroupCreation_Rpt
    {
        /// <summary>
        /// Set from the factory at the start of each call and left in place after the call returns.
        /// </summary>
        private IFINIQDBAccess Con;

        public DataTable DB_CustomerGroupCreation_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            string strActionClause = null;
            string strLoginFilterClause = null;
            try
            {
                this.Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtCustomerGroupCreation = new DataTable();
                // The login filter is turned off when the login is ALL in any letter case or is
                // blank after trimming. A null login throws here, and the exception is rethrown
                // wrapped.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    // Single quotes are doubled so the login fits inside a SQL string literal; for
                    // example O'Neil is written as 'O''Neil'.
                    strLoginFilterClause = " AND Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    // In any other case the value is treated as a U_id and mapped to l_id values
                    // through the login table in the common database.
                    strLoginFilterClause = "AND Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }
               
                // Example: with insert and update-new set, the fragment ends as in  (' ',
                // 'IN','UN', ''). The space-stripped code must then be IN or UN, or match one of
                // the two placeholder entries. The placeholders keep the list valid when no flag
                // is set.
                strActionClause = " AND REPLACE(Main.IUDType,' ','') + REPLACE(Main.Old_New_Flag,' ','') in  (' ', ";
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

                IDbDataParameter[] arrParam = new IDbDataParameter[6];

                // When the flag is set, the dates are sent as given, without conversion. Otherwise
                // both bounds are sent as empty strings.
                if (I_blnDateFlag == true)
                {
                    arrParam[0] = this.Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                    arrParam[1] = this.Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    arrParam[0] = this.Con.GetINParameter("@from", "", DbType.String);
                    arrParam[1] = this.Con.GetINParameter("@to", "", DbType.String);
                }

                arrParam[2] = this.Con.GetINParameter("@strFilterClause", strActionClause, DbType.String);
                arrParam[3] = this.Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrParam[4] = this.Con.GetINParameter("@strCustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
                
                arrParam[5] = this.Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);


                dtCustomerGroupCreation = this.Con.GetDataTableFromStProc("USP_AUDTRL_CustGroupCreation", arrParam);

                return dtCustomerGroupCreation;
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is kept, appended straight after the
                // prefix with no separator.
                throw (new Exception("Exception During DB_CustomerGroupCreation_Rpt" + ex.Message));
            }
            finally
            {
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }

    }
}

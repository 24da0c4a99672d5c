/*
 * Runs USP_AUDTRL_DealerBookMap for the dealer book mapping audit report and returns its rows. It
 * builds a login filter on the audit action column and an IN list over the space-stripped IUDType
 * plus Old_New_Flag code. These go out as six string parameters, along with the date range, the
 * DCD database name and the entity id, through an accessor for the common database. Errors are
 * rethrown with the original message appended to a fixed prefix.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_DealerBookMapping_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_DealerBookMapping_Rpt
    {
        /// <summary>
        /// Replaced from the factory on every call and not cleared afterwards.
        /// </summary>
        private IFINIQDBAccess Con;

        public DataTable DB_DealerBookMapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            string strActionClause = null;
            string strLoginFilterClause = null;
            try
            {
                this.Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtCustomerGroupCreation = new DataTable();
                // ALL in any letter case, or a blank login, turns the filter off. A null login
                // throws at ToUpper and is rethrown wrapped.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    // When filter is "1", the login is matched directly against
                    // main.AuditActionBy, with quotes doubled. Otherwise it is looked up as a U_id
                    // in the login table of the common database.
                    strLoginFilterClause = " AND  main.AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    strLoginFilterClause = " AND AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }

                // Example: with delete and update-old set, the list ends as (' ', 'DO','UO', ' ').
                // Only DO and UO codes are selected, apart from the placeholder entries.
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
                strActionClause += " ' ') ";


                IDbDataParameter[] arrParam = new IDbDataParameter[6];

                // When the flag is set, the dates are sent as given, without conversion.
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
                arrParam[4] = this.Con.GetINParameter("@strDCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                arrParam[5] = this.Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);



                dtCustomerGroupCreation = this.Con.GetDataTableFromStProc("USP_AUDTRL_DealerBookMap", arrParam);
                return dtCustomerGroupCreation;
            }
            catch (Exception ex)
            {
                // The prefix and the original message are joined without a space.
                throw (new Exception("Exception During DB_DealerBookMapping_Rpt" + ex.Message));
            }
            finally
            {
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }

    }
}

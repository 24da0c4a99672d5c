/*
 * Returns the non-financial data edit audit report from USP_AUDTRL_NON_FINANCIAL_DATA_EDIT. The
 * only SQL text built is a login fragment on Updated_By. It is sent with the entity, the date
 * strings and the DCD database name. Unlike most reports here, the dates are passed exactly as
 * received, without Core_Date.PelroRioDate. Errors inside the try are wrapped into a new Exception
 * that carries the message text.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// No access modifier is given, so the class is internal to its assembly.
    /// </summary>
    class DP_NonFinancialDataEdit_Rpt
    {
        /// <summary>
        /// Set on each call. The finally block here clears only the local clause, so Con keeps the
        /// last accessor after the call.
        /// </summary>
        private IFINIQDBAccess Con;

        public DataTable DB_NonFinacialDataEdit_Rpt(string filter,string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            IDbDataParameter[] para_Array = null;
            string strFilterClause = null;
            string C_SqlCon, C_SqlSelect, C_SqlField, C_SqlFField, C_SqlCFField, C_SqlFrom, C_SqlWhere, C_SqlOrderBy, C_strSPName, C_SqlJoin;
            C_SqlCon = string.Empty;
            C_SqlSelect = string.Empty;
            C_SqlField = string.Empty;
            C_SqlFField = string.Empty;
            C_SqlCFField = string.Empty;
            C_SqlFrom = string.Empty;
            C_SqlWhere = string.Empty;
            C_SqlOrderBy = string.Empty;
            C_strSPName = string.Empty;
            C_SqlJoin = string.Empty;
            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtData_Audit = new DataTable();

                // The single | evaluates both sides, so Trim runs even when the login is "ALL". A
                // null login throws at ToUpper before either test completes. "ALL" in any case, or
                // a blank login, sends an empty clause.
                if (I_strLogin.ToUpper() == "ALL" | I_strLogin.Trim() == "")
                {
                    strFilterClause = "";
                }
                else if (filter == "1")
                {
                    // The clause begins with AND. Filter "1" compares the login with Updated_By.
                    // Other values map it from U_id to l_id through the common database's login
                    // table, with single quotes doubled.
                    strFilterClause = " AND Updated_By = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    strFilterClause = " AND Updated_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }
                para_Array = new IDbDataParameter[5];
                // In this report the entity is the first parameter, ahead of the dates.
                para_Array[0] = Con.GetINParameter("@EntityID", I_lngEntity.ToString(), DbType.String);
                if (I_blnDateFlag == true)
                {
                    // The date strings are sent unchanged and are read only when the flag is set.
                    para_Array[1] = Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                    para_Array[2] = Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    para_Array[1] = Con.GetINParameter("@from", "", DbType.String);
                    para_Array[2] = Con.GetINParameter("@to", "", DbType.String);
                }
                // The database name sent is DCDDBName, while the login subquery names the common
                // database.
                para_Array[3] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                para_Array[4] = Con.GetINParameter("@strLoginFilterClause", strFilterClause, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_NON_FINANCIAL_DATA_EDIT", para_Array);
            }
            catch (Exception ex)
            {
                // The message is the prefix plus ex.Message. The original exception is not
                // attached.
                throw new Exception("Exception During DB_NonFinacialDataEdit_Rpte" + ex.Message);
            }
            finally
            {
                strFilterClause = null;
            }
        }
    }
}

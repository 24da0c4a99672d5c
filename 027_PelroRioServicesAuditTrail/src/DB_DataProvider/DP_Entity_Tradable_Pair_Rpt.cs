using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_EntityTradablePair_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_Entity_Tradable_Pair_Rpt
    {
        /// <summary>
        /// This function is used to retrieved the recards from database
        /// using this function..
        /// it has all the parameters to get the data from the Database
        /// any error will return the Exception to the Service Layer
        /// if no data available in database this function returns a empty dataset back
        /// the scope off this function is SELECT only
        /// this function will return both New and Old value into the dataset
        /// </summary>
        /// <returns>Empty or DataTable</returns>
        public DataTable DB_Entity_Tradable_Pair_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strActionClause = null;
            string strLoginFilterClause = null;
            DataTable dtEntityTradablePair = new DataTable();
            try
            {
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This "All" test is case-sensitive, so "ALL" or "all" becomes a real login
                // filter. The non-short-circuit | still calls Trim, which throws on a null login.
                if (I_strLogin == "All" | I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    strLoginFilterClause = " AND Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    strLoginFilterClause = " AND Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }


                // The columns are unqualified here, so the procedure's query must resolve IUDType
                // and Old_New_Flag without ambiguity.
                strActionClause = " AND REPLACE(IUDType,' ','') + REPLACE(Old_New_Flag,' ','') in  (' ', ";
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
                // The closing ' ' absorbs the trailing comma left by the last selected flag.
                strActionClause = strActionClause + " ' ') ";
                IDbDataParameter[] arrParam = new IDbDataParameter[6];

                if (I_blnDateFlag == true)
                {
                    arrParam[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate((I_From_Date.ToString())), DbType.String);
                    arrParam[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate((I_To_Date.ToString())), DbType.String);
                }
                else
                {
                    arrParam[0] = Con.GetINParameter("@from", "", DbType.String);
                    arrParam[1] = Con.GetINParameter("@to", "", DbType.String);
                }

                arrParam[2] = Con.GetINParameter("@EntityName", I_strEntity, DbType.String);
                arrParam[3] = Con.GetINParameter("@strFilterClause", strActionClause, DbType.String);
                arrParam[4] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrParam[5] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);

                dtEntityTradablePair = Con.GetDataTableFromStProc("USP_AUDTRL_EntityTradablePair", arrParam);

                return dtEntityTradablePair;
            }
            catch (Exception exp)
            {
                // The message includes the inner exception's full text when one is present.
                throw (new Exception("Exception During DB_Entity_Tradable_Pair_Rpt " + (exp.InnerException != null ? exp.InnerException.ToString() : exp.Message)));
            }
            finally
            {
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

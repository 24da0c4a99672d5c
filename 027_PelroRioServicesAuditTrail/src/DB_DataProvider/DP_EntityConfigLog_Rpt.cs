using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_EntityConfigLog_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_EntityConfigLog_Rpt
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
        public DataTable DB_EntityConfigLog_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strActionClause = null;
            string strLoginFilterClause = null;
            DataTable dtEntityConfigLog_Rpt = new DataTable();
            try
            {
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This uses ToString() instead of Trim(), so a login made only of spaces is
                // treated as a real login and not as "all".
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.ToString() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    strLoginFilterClause = " AND Main.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    strLoginFilterClause = " AND Main.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }

                // Here the commas come before each code, so no trailing placeholder is needed.
                // With only delete set, the result is (' ' ,'DO' ).
                strActionClause = " AND REPLACE(Main.IUDType,' ','') + REPLACE(Main.Old_New_Flag,' ','') in  (' ' ";
                if (I_blnInsertFlag)
                {
                    strActionClause = strActionClause + ",'IN'";
                }
                if (I_blnDeleteFlag)
                {
                    strActionClause = strActionClause + ",'DO'";
                }
                if (I_blnUpdateOldFlag)
                {
                    strActionClause = strActionClause + ",'UO'";
                }
                if (I_blnUpdateNewFlag)
                {
                    strActionClause = strActionClause + ",'UN'";
                }
                strActionClause = strActionClause + " ) ";


                // Seven slots are allocated but only six are filled. Index 6 stays null and is
                // passed to the accessor as it is.
                IDbDataParameter[] arrParam = new IDbDataParameter[7];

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

                arrParam[2] = Con.GetINParameter("@strFilterClause", strActionClause, DbType.String);
                arrParam[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrParam[4] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                arrParam[5] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);

                dtEntityConfigLog_Rpt = Con.GetDataTableFromStProc("USP_AUDTRL_EntityConfigLog", arrParam);

                return dtEntityConfigLog_Rpt;
            }
            catch (Exception exp)
            {
                // Prefers the inner exception's full text, including its stack, over the outer
                // message when one exists.
                throw (new Exception("Exception During DB_EntityConfigLog_Rpt " + (exp.InnerException != null ? exp.InnerException.ToString() : exp.Message)));
            }
            finally
            {
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }

    }
}

/*
 * Collects audit rows for common data setup by calling USP_AUDTRL_CommonDataSetup and returning
 * the resulting DataTable. The action-type list fragment is built first and the login fragment
 * second. Both are sent as text parameters together with the date bounds, the entity id and the
 * common database name. The procedure receives the fragments as values rather than as part of this
 * code's SQL.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_CommonDataSetup_Rpt
    {
        internal DataTable DB_CommonDataSetup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            string strFilterClause = null;
            string strLoginFilterClause = null;
            IDbDataParameter[] arrPara = new IDbDataParameter[5];






            StringBuilder sbQuery = new StringBuilder();
            DataTable dtbMain = new DataTable();

            try
            {


                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                // The codes compared here are the spaces-stripped IUDType followed by
                // Old_New_Flag. The opening ' ' entry means an unset flag set still produces a
                // valid list. With delete and update-old set, the result is (' ' ,'DO','UO') .
                strFilterClause = " AND REPLACE(Main.IUDType,' ','') + REPLACE(Main.Old_New_Flag,' ','') in  (' ' ";

                if (I_blnInsertFlag)
                {
                    strFilterClause = strFilterClause + ",'IN'";
                }

                if (I_blnDeleteFlag)
                {
                    strFilterClause = strFilterClause + ",'DO'";
                }
                if (I_blnUpdateOldFlag)
                {
                    strFilterClause = strFilterClause + ",'UO'";
                }
                if (I_blnUpdateNewFlag)
                {
                    strFilterClause = strFilterClause + ",'UN'";
                }


                strFilterClause += ") ";

                // Blank logins and "ALL" in any letter case skip the login filter. There is no
                // separate null check, so a null login throws at ToUpper.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else
                {
                    // Filter "1" matches Audit_Action_By against the login itself. Other values
                    // translate the login from U_id to l_id through the common database's login
                    // table. Quotes in the login are doubled to keep the literal closed.
                    if (filter == "1")
                    {
                        strLoginFilterClause = " AND Main.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
                    }
                    else
                    {
                        strLoginFilterClause = " AND Main.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= '" + I_strLogin.Replace("'", "''") + "' )";
                    }

                }


                IDbDataParameter[] dpara = new IDbDataParameter[6];
                // When the date flag is false, the date arguments are never touched and both
                // bounds go out empty.
                if (I_blnDateFlag)
                {
                    dpara[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    dpara[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    dpara[0] = Con.GetINParameter("@from", "", DbType.String);
                    dpara[1] = Con.GetINParameter("@to", "", DbType.String);
                }

                dpara[2] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                dpara[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                dpara[4] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);
                // The procedure receives the common database name as a parameter, taken from
                // PELRORIO_DBN.Instance().
                dpara[5] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_CommonDataSetup",dpara);

  
            }
            catch (Exception ex)
            {
                // The rethrown message holds the full inner exception text if present, otherwise
                // only the outer message.
                throw new Exception("Exception During DB_CommonDataSetup_Rpt " + (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message));
            }
            finally
            {
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }


    }

}

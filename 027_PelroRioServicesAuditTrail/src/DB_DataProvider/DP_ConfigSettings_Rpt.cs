/*
 * Returns the audit rows for configuration settings from USP_AUDTRL_ConfigSettings. Unlike its
 * sibling report providers, it has no filter switch: a specific login is always compared directly
 * with Audit_Action_By. It passes the date bounds, the common database name, the login fragment
 * and the action-type fragment as string parameters. Errors are rethrown unchanged.
 */
using System;
using System.Data;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

using PelroRio.Services.AuditTrail.DB_DataProvider;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_ConfigSettings_Rpt
    {

        /// <summary>
        /// Assigned at the start of each call and reset to null in the finally block, so it holds
        /// an accessor only while a call runs.
        /// </summary>
        private IFINIQDBAccess Con;
        internal DataTable DB_ConfigSettings_Rpt(string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            string strFilterClause = null;
            string strLoginFilterClause = null;
            IDbDataParameter[] arrPara = new IDbDataParameter[6];

            DataTable dtbMain = new DataTable();

            try
            {

                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // "ALL" in any letter case, or a blank login, means no login restriction. Any
                // other value is quoted with its single quotes doubled.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else
                {
                    strLoginFilterClause = " AND Main.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
                };

                // The ' ' entries sit at both ends of the list. The last one absorbs the trailing
                // comma left by the last flag appended. For example, insert plus delete yields ('
                // ', 'IN','DO', ' ') .
                strFilterClause = " AND REPLACE(IUDType,' ','') + REPLACE(Old_New_Flag,' ','') in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strFilterClause = strFilterClause + "'IN',";
                }

                if (I_blnDeleteFlag)
                {
                    strFilterClause = strFilterClause + "'DO',";
                }
                if (I_blnUpdateOldFlag)
                {
                    strFilterClause = strFilterClause + "'UO',";
                }
                if (I_blnUpdateNewFlag)
                {
                    strFilterClause = strFilterClause + "'UN',";
                }
                strFilterClause = strFilterClause + " ' ') ";


                // When the date flag is set, the date strings are converted by
                // Core_Date.PelroRioDate. Without the flag, empty strings are sent and the inputs
                // are not read.
                if (I_blnDateFlag)
                {
                    arrPara[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    arrPara[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    arrPara[0] = Con.GetINParameter("@from", "", DbType.String);
                    arrPara[1] = Con.GetINParameter("@to", "", DbType.String);

                }

                arrPara[2] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
               
                arrPara[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrPara[4] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);


                return Con.GetDataTableFromStProc("USP_AUDTRL_ConfigSettings", arrPara);

            }
            catch (Exception)
            {
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
            finally
            {
                Con = null;
            }
        }

        
    }
}

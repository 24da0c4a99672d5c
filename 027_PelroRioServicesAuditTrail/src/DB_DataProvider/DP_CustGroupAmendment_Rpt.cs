/*
 * Fetches customer group amendment audit rows from USP_AUDTRL_CustGroupAmendment. Its method is
 * public, while the other report providers here use internal. The entity id is the first
 * parameter, followed by the optional date bounds and the DCD and customer database names. The
 * action-type and login fragments come last. The fragments follow the same pattern as the other
 * reports, but the action list is closed with an empty-string entry.
 */
using System;
using System.Data;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_CustGroupAmendment_Rpt
    {
        /// <summary>
        /// Replaced by a fresh accessor on every call and never cleared afterwards.
        /// </summary>
        private IFINIQDBAccess Con;
        public DataTable DB_CustGroupAmendment_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {


            string strFilterClause = null;
            string strLoginFilterClause = null;

            string strField1 = string.Empty;
            string strField2 = string.Empty;
            string strField3 = string.Empty;
            string strField4 = string.Empty;
            string strField5 = string.Empty;
            string strField6 = string.Empty;
            string strField7 = string.Empty;
            string strField8 = string.Empty;
            string strField9 = string.Empty;
            string strField10 = string.Empty;

            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dtbMain = new DataTable();




                // A blank login, or "ALL" in any letter case, disables the login filter. A null
                // login throws at ToUpper.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else
                {
                    // Filter "1" compares Audit_Action_By with the login after doubling its single
                    // quotes. Otherwise the login is mapped through U_id to l_id in the common
                    // database's login table.
                    if (filter == "1")
                    {
                        strLoginFilterClause = " AND Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
                    }
                    else
                    {
                        strLoginFilterClause = " AND Audit_Action_By in(select l_id from "+ PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                    }
                };

                // The list opens with ' ' so it is never empty. Each set flag adds its code
                // followed by a comma.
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
                // The closing '' entry takes the comma left by the last appended code. For
                // example, insert and update-old give (' ', 'IN','UO', '') .
                strFilterClause = strFilterClause + " '') ";


                IDbDataParameter[] arrPara = new IDbDataParameter[7];

                // The entity id arrives as a string and is passed through unchanged under
                // @Entity_Id.
                arrPara[0] = Con.GetINParameter("@Entity_Id", I_lngEntity.ToString(), DbType.String);

                // The date parameters here are named @From_date and @To_date. The values are
                // forwarded raw when the flag is set and sent empty otherwise.
                if (I_blnDateFlag)
                {
                    arrPara[1] = Con.GetINParameter("@From_date", I_From_Date.ToString(), DbType.String);
                    arrPara[2] = Con.GetINParameter("@To_date", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    arrPara[1] = Con.GetINParameter("@From_date", "", DbType.String);
                    arrPara[2] = Con.GetINParameter("@To_date", "", DbType.String);
                }

                // Both database names come from PELRORIO_DBN.Instance().
                arrPara[3] = Con.GetINParameter("@strDCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                arrPara[4] = Con.GetINParameter("@strCustDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
                arrPara[5] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                arrPara[6] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);


                return Con.GetDataTableFromStProc("USP_AUDTRL_CustGroupAmendment",arrPara);
    

                
            }
            catch (Exception ex)
            {
                // The new exception carries only the outer message, appended to the prefix with no
                // separator.
                throw new Exception("Exception During DB_CustGroupAmendmentRpt" + ex.Message);
            }
            finally
            {
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }
        
    }
}

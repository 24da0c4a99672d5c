/*
 * Produces the country setup audit report by calling USP_AUDTRL_CountryMasterSetup and returning
 * its DataTable. It differs from the related providers in how the login reaches the procedure. The
 * login fragment names an @strLogin placeholder instead of embedding the value, and the value
 * travels as its own parameter. Dates are passed as given, without conversion. The action-type
 * fragment is built the same way as in the other reports.
 */
using System;
using System.Data;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;



namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_CountrySetupMaster_Rpt
    {
        /// <summary>
        /// Set from the factory at the start of each call.
        /// </summary>
        private IFINIQDBAccess Con;
        internal DataTable DB_CountrySetupMaster_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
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




                // This comparison is case-sensitive: only "All" exactly, or a blank string,
                // removes the login filter. "ALL" would be treated as a login name.
                if (I_strLogin == "All" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else
                {
                    if (filter == "1")
                    {
                        // The clause text refers to @strLogin, and the same name is used for the
                        // parameter added last. The two names must stay in step for the clause to
                        // find its value.
                        strLoginFilterClause = " AND AuditActionBy = @strLogin ";
                    }
                    else
                    {
                        // Any filter value other than "1" maps the login through U_id to l_id in
                        // the common database's login table.
                        strLoginFilterClause = " AND AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= @strLogin )";
                    }
                };

                // The spaces-stripped IUDType and Old_New_Flag form codes such as IN, DO, UO or
                // UN. The final " ' '" entry closes the list after the trailing comma. For
                // update-new alone, the list is (' ', 'UN', ' ') .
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


                IDbDataParameter[] arrPara = new IDbDataParameter[6];
                // These date strings are forwarded exactly as received, unlike the providers that
                // convert them through Core_Date.PelroRioDate. With the flag off, both bounds are
                // empty.
                if (I_blnDateFlag)
                {
                    arrPara[0] = Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                    arrPara[1] = Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    arrPara[0] = Con.GetINParameter("@from", "", DbType.String);
                    arrPara[1] = Con.GetINParameter("@to", "", DbType.String);

                }


                arrPara[2] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                arrPara[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrPara[4] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                arrPara[5] = Con.GetINParameter("@strLogin", I_strLogin, DbType.String);

                return Con.GetDataTableFromStProc("USP_AUDTRL_CountryMasterSetup", arrPara);

            }
            catch (Exception ex)
            {
                // The prefix and the message are joined with no separator, and any inner exception
                // text is not included.
                throw new Exception("Exception During DB_CountrySetupMaster_Rpt" + ex.Message);
            }
            finally
            {
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }
       
    }

}

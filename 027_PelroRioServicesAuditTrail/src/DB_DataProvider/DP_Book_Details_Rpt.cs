/*
 * Runs the USP_AUDTRL_BookDetails stored procedure through the accessor for DBN.CommonDBName and
 * returns its DataTable. The method turns the login and the four action flags into SQL condition
 * fragments. It then passes them to the procedure as string parameters, along with the optional
 * date range, the DCD database name and the entity id. Failures come back as a new exception whose
 * message holds the inner exception text when there is one, otherwise the original message.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

using PelroRio.Services.AuditTrail.DB_DataProvider;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Book_Details_Rpt
    {
        internal DataTable DB_Book_Details_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            string strFilterClause = null;
            string strLoginFilterClause = null;


            StringBuilder sbQuery = new StringBuilder();
            DataTable dtbMain = new DataTable();

            try
            {


                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // An "ALL" login in any letter case, or a blank one, gives an empty fragment, so
                // no login filter applies. A null login throws at ToUpper and reaches the catch
                // below.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "" || string.IsNullOrEmpty(I_strLogin.ToString()))
                {
                    strLoginFilterClause = "";
                }
                else
                {
                    // With filter "1", AuditActionBy is compared directly with the login. Any
                    // other value maps the login through U_id to l_id in the common database's
                    // login table. Single quotes are doubled so the value stays inside its SQL
                    // literal: ab'c becomes 'ab''c'.
                    if (filter == "1")
                    {
                        strLoginFilterClause = " AND Main.AuditActionBy =  '" + I_strLogin.Replace("'", "''") + "' ";
                    }
                    else
                    {
                        strLoginFilterClause = " AND Main.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id=  '" + I_strLogin.Replace("'", "''") + "' )";
                    }

                }

                // IUDType and Old_New_Flag are stripped of spaces and joined into a two-letter
                // code, which is matched against this list. The leading ' ' entry keeps the list
                // non-empty, so the SQL stays valid when no flag is set. With insert and
                // update-new set, the list reads (' ' ,'IN','UN' ).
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



                strFilterClause += " ) ";


                IDbDataParameter[] arrPara = new IDbDataParameter[6];

                // The dates are read and converted by Core_Date.PelroRioDate only when the date
                // flag is set. Otherwise both bounds are sent as empty strings.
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


                arrPara[2] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                arrPara[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrPara[4] = Con.GetINParameter("@strDCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                arrPara[5] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_BookDetails", arrPara);


            }
            catch (Exception ex)
            {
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

/*
 * Returns the login setup audit report by running USP_AUDTRL_LOGIN_SETUP with a login filter and a
 * change-type filter, both built as SQL text. Neither fragment starts with AND. The change type is
 * matched on IUDType + Old_New_Flag without stripping spaces. The accessor is fetched before the
 * try, so a failure there escapes unwrapped. Anything that fails inside the try is rethrown as a
 * new Exception that carries only the message text.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Login_Setup_Rpt
    {
        /// <summary>
        /// Holds the accessor during a call; it is set just before the try and cleared in finally.
        /// </summary>
        private IFINIQDBAccess Con;


        public DataTable DB_Login_Setup_Rpt(string filter,string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string LoginFilterClause = null;
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable dtData_Audit = new DataTable();
                // Only "ALL" in any letter case clears the login filter. A blank login is not
                // special here, so with filter "1" it becomes AuditActionBy = ''. A null login
                // throws at ToUpper and ends in the catch.
                if (I_strLogin.ToUpper() == "All".ToUpper())
                {
                    LoginFilterClause = "";
                    
                }
                else if (filter == "1")
                {
                    // Filter "1" matches the login against AuditActionBy directly. Other values
                    // look the login up as a U_id in the common database's login table, with
                    // single quotes doubled.
                    LoginFilterClause = " AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    LoginFilterClause = " AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }
                // The '' entries at both ends absorb the commas that each flag appends. With
                // delete only, the result is " IUDType + Old_New_Flag in  ('', 'DO', '') ".
                strFilterClause = " IUDType + Old_New_Flag in  ('', ";
                if (I_blnInsertFlag == true)
                {
                    strFilterClause += "'IN',";
                }
                if (I_blnDeleteFlag == true)
                {
                    strFilterClause += "'DO',";
                }
                if (I_blnUpdateOldFlag == true)
                {
                    strFilterClause += "'UO',";
                }
                if (I_blnUpdateNewFlag == true)
                {
                    strFilterClause += "'UN',";

                }
                strFilterClause += " '') ";
                IDbDataParameter[] para_Array = new IDbDataParameter[6];
                if (I_blnDateFlag == true)
                {
                    // Date strings are read and converted only when the flag is set. With the flag
                    // off, both bounds are sent as empty strings.
                    para_Array[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    para_Array[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    para_Array[0] = Con.GetINParameter("@from", "", DbType.String);
                    para_Array[1] = Con.GetINParameter("@to", "", DbType.String);
                }
                para_Array[2] = Con.GetINParameter("@EntityID", I_lngEntity.ToString(), DbType.String);
                // The same common database name is sent here and also written into the login
                // subquery.
                para_Array[3] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().CommonDBName.ToString(), DbType.String);
                para_Array[4] = Con.GetINParameter("@strFilterClause", strFilterClause.ToString(), DbType.String);
                para_Array[5] = Con.GetINParameter("@strLoginFilterClause", LoginFilterClause.ToString(), DbType.String);
                // Fills the local table by reference, and that table is returned.
                Con.FillDataTableFromStProc(ref dtData_Audit, "USP_AUDTRL_LOGIN_SETUP", para_Array);
                return dtData_Audit;
            }
            catch (Exception ex)
            {
                
                // The new message is the prefix joined directly to ex.Message with no separator.
                // The original exception is not attached as InnerException.
                throw new Exception("Exception During DB_Login_Setup_Rpt" + ex.Message);
            }
            finally
            {
                // Runs on both return and throw, so the field never keeps the accessor after a
                // call.
                Con = null;
                strFilterClause = null;
                LoginFilterClause = null;
            }
        }
    }
}

/*
 * Returns the special spread setup audit report from USP_AUDTRL_SPECIAL_SPREAD_SETUP. It builds a
 * login fragment and a change-type fragment without a leading AND. These are sent with converted
 * date bounds, the entity and the DCD database name. The accessor lives in a local variable, so
 * the class keeps no state between calls.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Text;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Special_Spread_Setup_Rpt
    {
        /// <summary>
        /// I_Type is not read, and sb and dtData_Audit are unused. Failures are rethrown using the
        /// inner exception's text, or the exception's own message when there is no inner exception.
        /// </summary>
        public DataTable DB_Special_Spread_Setup_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string strLoginFilterClause = null;
            StringBuilder sb = new StringBuilder();
            DataTable dtData_Audit = new DataTable();
            try
            {

                // Obtained inside the try, so a factory failure is also wrapped by the catch.
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // "ALL" in any letter case, or a blank login, clears the clause. A null login
                // throws at ToUpper and ends in the catch.
                if (I_strLogin.ToUpper() == "All".ToUpper() || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    // Filter "1" compares the login with AuditActionBy. Other values resolve U_id
                    // to l_id in the common database's login table, with single quotes doubled.
                    strLoginFilterClause = " AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    strLoginFilterClause = " AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }
                // The change type is matched on IUDType + Old_New_Flag without removing spaces.
                // The '' entries at both ends absorb the commas, so insert and delete give ('',
                // 'IN','DO', '').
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
                IDbDataParameter[] Pa_Array = new IDbDataParameter[6];
                // Dates are read and converted only when the flag is set. Otherwise both bounds
                // are empty strings.
                if (I_blnDateFlag == true)
                {
                    Pa_Array[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    Pa_Array[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    Pa_Array[0] = Con.GetINParameter("@from", "", DbType.String);
                    Pa_Array[1] = Con.GetINParameter("@to", "", DbType.String);
                }
                // I_strEntity is already a string, and a null value throws here.
                Pa_Array[2] = Con.GetINParameter("@EntityID", I_strEntity.ToString(), DbType.String);
                // @strDBName receives DCDDBName, while the login subquery names the common
                // database.
                Pa_Array[3] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().DCDDBName.ToString(), DbType.String);
                Pa_Array[4] = Con.GetINParameter("@strFilterClause", strFilterClause.ToString(), DbType.String);
                Pa_Array[5] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause.ToString(), DbType.String);
                // The procedure's table is returned directly.
                return Con.GetDataTableFromStProc("USP_AUDTRL_SPECIAL_SPREAD_SETUP", Pa_Array);




            }
            catch (Exception Ex)
            {
                throw new Exception("Exception During DB_Special_Spread_Setup_Rpt" + (Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.Message));
            }
            finally
            {
                // Runs on both return and throw.
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

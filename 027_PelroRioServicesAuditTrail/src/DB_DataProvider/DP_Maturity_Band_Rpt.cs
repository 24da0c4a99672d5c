/*
 * Returns the maturity band audit report from USP_AUDTRL_MATURITY_BAND. It builds a login fragment
 * and a change-type fragment as SQL text, neither starting with AND. These are passed as string
 * parameters with the date bounds, the entity and a database name. The database name sent is the
 * DCD database, while the login subquery still names the common database's login table. The
 * accessor is obtained before the try, so only failures inside the try are wrapped into a new
 * Exception.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Maturity_Band_Rpt
    {
        /// <summary>
        /// Holds the accessor for one call only; finally sets it back to null.
        /// </summary>
        private IFINIQDBAccess Con;


        public DataTable DB_Maturity_Band_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string LoginFilterClause = null;
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable dtData_Audit = new DataTable();
                // "ALL" in any letter case is the only value that drops the login filter. An empty
                // login with filter "1" yields AuditActionBy = ''. A null login throws at ToUpper.
                if (I_strLogin.ToUpper() == "All".ToUpper())
                {
                    LoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    LoginFilterClause = " AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    LoginFilterClause = " AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }
                // Each set flag adds its code plus a comma, and the closing '' entry follows the
                // last comma. For example, insert and update-old give ('', 'IN','UO', '').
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
                // Only a set date flag reads and converts I_From_Date and I_To_Date, so null dates
                // cause no error when it is off.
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
                Pa_Array[2] = Con.GetINParameter("@EntityID", I_lngEntity.ToString(), DbType.String);
                // @strDBName receives DCDDBName here, whereas the login setup report sends
                // CommonDBName.
                Pa_Array[3] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().DCDDBName.ToString(), DbType.String);
                Pa_Array[4] = Con.GetINParameter("@strFilterClause", strFilterClause.ToString(), DbType.String);
                Pa_Array[5] = Con.GetINParameter("@strLoginFilterClause", LoginFilterClause.ToString(), DbType.String);
                Con.FillDataTableFromStProc(ref dtData_Audit, "USP_AUDTRL_MATURITY_BAND", Pa_Array);
                return dtData_Audit;
            }
            catch (Exception ex)
            {
                // The message is the prefix followed directly by ex.Message. The original
                // exception is not kept as inner.
                throw new Exception("Exception During DB_Maturity_Band_Rpt" + ex.Message);
            }
            finally
            {
                // Runs on success and on failure, releasing the field.
                Con = null;
                strFilterClause = null;
                LoginFilterClause = null;
            }
        }
    }
}

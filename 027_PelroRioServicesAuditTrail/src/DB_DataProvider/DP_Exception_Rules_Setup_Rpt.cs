/*
 * Fills a DataTable from USP_AUDTRL_EXCEPTION_RULES_SETUP for the exception rules setup audit
 * report, using an accessor for the common database. The login and action filters are built
 * without a leading AND, so they are bare conditions. They are passed with the converted date
 * range, the entity id and the DCD database name. Failures are rethrown with the original message,
 * and the accessor field is cleared in the finally block.
 */
using System;
using System.Data;
using System.Linq;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_Exception_Rules_Setup_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_Exception_Rules_Setup_Rpt
    {
        /// <summary>
        /// Set at the start of each call and set to null in the finally block.
        /// </summary>
        private IFINIQDBAccess Con;

        public DataTable DB_Exception_Rules_Setup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strActionClause = null;
            string strLoginFilterClause = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[6];

            DataTable dtExceptionrulessetup = new DataTable();
            try
            {
                //Standard Init
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only the exact value All, in that letter case, turns the login filter off. A
                // blank login still produces a test against an empty string, and a null login is
                // treated as empty through ??.
                if (I_strLogin == "All")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    strLoginFilterClause = " AuditActionBy = '" + (I_strLogin ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    strLoginFilterClause = " AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + (I_strLogin ?? "").Replace("'", "''") + "')";
                }

                // Here IUDType and Old_New_Flag are joined without REPLACE, so any stored spaces
                // stay part of the compared code. Example with all flags set: in  ('',
                // 'IN','DO','UO','UN','').
                strActionClause = " IUDType + Old_New_Flag in  ('', ";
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
                strActionClause = strActionClause + "'') ";

                if (I_blnDateFlag == true)
                {
                    // When the flag is set, both dates pass through Core_Date.PelroRioDate. A null
                    // date throws here.
                    arrParam[0] = this.Con.GetINParameter("@from", Core_Date.PelroRioDate((I_From_Date.ToString())), DbType.String);
                    arrParam[1] = this.Con.GetINParameter("@to", Core_Date.PelroRioDate((I_To_Date.ToString())), DbType.String);
                }
                else
                {
                    arrParam[0] = this.Con.GetINParameter("@from", "", DbType.String);
                    arrParam[1] = this.Con.GetINParameter("@to", "", DbType.String);
                }

                // The long entity id is converted to text for the string parameter.
                arrParam[2] = this.Con.GetINParameter("@EntityID", I_lngEntity.ToString(), DbType.String);
                arrParam[3] = this.Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().DCDDBName.ToString(), DbType.String);
                arrParam[4] = this.Con.GetINParameter("@strFilterClause", strActionClause.ToString(), DbType.String);
                arrParam[5] = this.Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause.ToString(), DbType.String);

                // The table created above is handed over by ref for the accessor to fill, and that
                // same variable is returned.
                Con.FillDataTableFromStProc(ref dtExceptionrulessetup, "USP_AUDTRL_EXCEPTION_RULES_SETUP", arrParam);

                return dtExceptionrulessetup;
            }
            catch (Exception exp)
            {
                throw (new Exception("Exception During DB_Exception_Rules_Setup_Rpt" + exp.Message));
            }
            finally
            {
                Con = null;
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

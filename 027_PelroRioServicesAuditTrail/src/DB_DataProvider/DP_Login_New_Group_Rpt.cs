/*
 * Builds the audit report of new login groups. Login and change-type conditions become SQL
 * fragments, which go with the dates, entity and common database name to
 * USP_AUDTRL_LOGIN_NEW_GROUP, and the resulting DataTable is returned. The accessor field is set
 * at the start of each call and reset to null in finally, so it holds a value only while a call is
 * running. The method is internal even though the class is public.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Login_New_Group_Rpt
    {
        /// <summary>
        /// Shared by all calls on one instance; each call overwrites it and clears it before
        /// returning.
        /// </summary>
        private IFINIQDBAccess Con;

        internal DataTable DB_Login_New_Group_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string strLoginFilterClause = null;
            string Method_name = string.Empty;
            string FileName = string.Empty;
            string FunctionName = string.Empty;
            string ReferenceNo = string.Empty;
            string ErrorDescription = string.Empty;
            string ErrorType = string.Empty;
            string ReferenceSubCode = string.Empty;
            string ReferenceCode = string.Empty;
            string AuditRequired = string.Empty;
            string AccessRequired = string.Empty;

            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                DataTable objDt = new DataTable();
                // "ALL" in any letter case or a whitespace-only login removes the login condition.
                // Because ToUpper runs first, a null login throws before any branch.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    strLoginFilterClause = " AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    strLoginFilterClause = " AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }

                // Flags are appended in the fixed order IN, DO, UO, UN. With update-old and
                // update-new set, the fragment is " IUDType + Old_New_Flag in  ('', 'UO','UN', '')
                // ".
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
                strFilterClause = strFilterClause + " '') ";

                IDbDataParameter[] objParam = new IDbDataParameter[6];
                // Without the date flag, both bounds are sent as empty strings and the input dates
                // are not read.
                if (I_blnDateFlag == true)
                {
                    objParam[0] = Con.GetINParameter("@from", I_From_Date.ToString(), System.Data.DbType.String);
                    objParam[1] = Con.GetINParameter("@to", I_To_Date.ToString(), System.Data.DbType.String);
                }
                else
                {
                    objParam[0] = Con.GetINParameter("@from", "", System.Data.DbType.String);
                    objParam[1] = Con.GetINParameter("@to", "", System.Data.DbType.String);
                }
                objParam[2] = Con.GetINParameter("@EntityID", I_lngEntity.ToString(), System.Data.DbType.String);
                objParam[3] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().CommonDBName.ToString(), System.Data.DbType.String);
                objParam[4] = Con.GetINParameter("@strFilterClause", strFilterClause.ToString(), System.Data.DbType.String);
                objParam[5] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause.ToString(), System.Data.DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_LOGIN_NEW_GROUP", objParam);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During DB_Login_New_Group_Rpt" + ex.Message);
            }
            finally
            {
                // Runs on both success and failure, after the returned table has already been
                // obtained.
                this.Con = null;
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

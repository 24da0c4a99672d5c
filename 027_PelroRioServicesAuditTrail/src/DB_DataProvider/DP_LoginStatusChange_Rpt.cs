/*
 * Produces the login status change audit trail by calling USP_AUDTRL_LOGIN_STATUS_CHANGE. It
 * passes a change-type fragment, a login fragment, the raw date strings, the entity and the common
 * database name. The method takes no filter argument, so a specific login is always compared
 * directly with AuditActionBy rather than looked up in the login table.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.AuditTrail;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_LoginStatusChange_Rpt
    {
        private IFINIQDBAccess Con;
        public DataTable DB_LoginStatusChange_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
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
                // "ALL" in any letter case clears the login condition. Anything else, including an
                // empty string, becomes a comparison.
                if (I_strLogin.ToUpper() == "All".ToUpper())
                {
                    strLoginFilterClause = "";
                }
                else
                {
                    // This fragment starts with " AND " while the type fragment below does not.
                    // The login is quoted through Core_String.QuotedString.
                    strLoginFilterClause = " AND AuditActionBy =  " + Core_String.QuotedString(I_strLogin);
                }

    // Spaces are removed from both columns before the concatenation is matched, so padded values
    // still compare as two-letter codes. With no flag set, the list is just (' ',  ' ').
    strFilterClause = " REPLACE(IUDType,' ','') + REPLACE(Old_New_Flag,' ','') in  (' ', ";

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
                strFilterClause = strFilterClause + " ' ') ";

                IDbDataParameter[] objParam = new IDbDataParameter[6];
                // Date strings are forwarded without conversion when the flag is set, and as empty
                // strings otherwise.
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
                // The two fragments are placed before the entity and database name, an order that
                // differs from the reports taking a filter argument; the parameter names are
                // unchanged.
                objParam[2] = Con.GetINParameter("@strFilterClause", strFilterClause, System.Data.DbType.String);
                objParam[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, System.Data.DbType.String);
                objParam[4] = Con.GetINParameter("@EntityID", I_lngEntity.ToString(), System.Data.DbType.String);
                objParam[5] = Con.GetINParameter("@strDBName", PELRORIO_DBN.Instance().CommonDBName, System.Data.DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_LOGIN_STATUS_CHANGE", objParam);
            }
            catch (Exception ex)
            {
                // The caught exception is replaced by a new one whose message is the fixed prefix
                // followed directly by the original message.
                throw new Exception("Exception During DB_Application_Access_Rpt" + ex.Message);
            }
            finally
            {
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

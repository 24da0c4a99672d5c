/*
 * Runs USP_AUDTRL_CrossDef for the cross-definition audit report. It builds a login clause and an
 * action-type IN list, converts the optional date range with Core_Date.PelroRioDate, and passes
 * the definition database name. Exceptions are rethrown unchanged, and the accessor field is
 * cleared after every call.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
	 public class DP_CrossDef_Rpt
	{
		
		/// <summary>
		/// Set at the start of each call and reset to null in the finally block, so it holds an
		/// accessor only while a call runs.
		/// </summary>
		IFINIQDBAccess Con;
		
		internal DataTable DB_CrossDef_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin,
            string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag,
            bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{

			DataTable objDT = new DataTable();
			try
			{
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string sLoginFilter, sFilter;
                // "ALL" in any case, or a blank login, means no user restriction. A null login
                // throws at ToUpper before the later test runs.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "" || string.IsNullOrEmpty(I_strLogin.ToString()))
                {
                    sLoginFilter = "";
                }
                else if (filter == "1")
                {
                    // Doubles embedded single quotes so the login text stays one SQL literal.
                    sLoginFilter = " AND AuditActionBy = '" + I_strLogin.Replace("'", "''") + "' ";
                }
                else
                {
                    sLoginFilter = " AND AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= '" + I_strLogin.Replace("'", "''") + "' )";
                }
                // The list opens with ' ' so that, even with no flags, it keeps at least one
                // entry. Each chosen code is appended with its own trailing comma.
                sFilter = " AND REPLACE(IUDType,' ','') + REPLACE(Old_New_Flag,' ','') in  (' ', ";
                if (I_blnInsertFlag == true)
                    sFilter = sFilter + "'IN',";

                if (I_blnDeleteFlag == true)
                    sFilter = sFilter + "'DO',";

                if (I_blnUpdateOldFlag == true)
                    sFilter = sFilter + "'UO',";

                if (I_blnUpdateNewFlag == true)
                    sFilter = sFilter + "'UN',";

                // The closing ' ' follows the last comma. With all four flags set, the text ends
                // in (' ', 'IN','DO','UO','UN', ' ').
                sFilter = sFilter + " ' ') ";
                IDbDataParameter[] objParam = new IDbDataParameter[5];
                if (I_blnDateFlag)
                {
                    // Both dates pass through Core_Date.PelroRioDate before binding, unlike the
                    // providers that send the raw strings.
                    objParam[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate(I_From_Date.ToString()), DbType.String);
                    objParam[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate(I_To_Date.ToString()), DbType.String);
                }
                else
                {
                    objParam[0] = Con.GetINParameter("@from", ("") , DbType.String);
                    objParam[1] = Con.GetINParameter("@to", ("") , DbType.String);
                }
                objParam[2] = Con.GetINParameter("@strFilterClause", (sFilter.ToString()), DbType.String);
                objParam[3] = Con.GetINParameter("@strLoginFilterClause", (sLoginFilter.ToString()), DbType.String);
                // No entity id is sent to this procedure, so the entity argument has no effect on
                // the result.
                objParam[4] = Con.GetINParameter("@strDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_CrossDef", objParam);
			}
			catch(Exception)
			{
                // Rethrows the original exception with its stack trace intact.
                throw;
			}
			finally
			{
                // Runs on success and on failure, so the field never keeps the accessor after the
                // method returns.
                Con = null;
			}
		}
       
	}
}

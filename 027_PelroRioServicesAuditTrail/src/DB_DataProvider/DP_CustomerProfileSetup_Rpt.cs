/*
 * Runs USP_AUDTRL_CustomerProfileSetup for the customer profile setup audit report. Its login
 * clause and action-type IN list qualify every column with the alias AH, so they only work inside
 * a query that uses that alias. The entity id, optional dates and the DCD, customer and common
 * database names are bound along with them, eight parameters in all.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
	class DP_CustomerProfileSetup_Rpt
	{
		/// <summary>
		/// Reassigned per call; nothing else is kept on the instance.
		/// </summary>
		IFINIQDBAccess Con;


		public DataTable DB_CustomerProfileSetup_Rpt(string filter, string I_Type, string I_lngEntity,string I_strLogin, 
		string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, 
		bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{
			string sFilter = null;
			string sLoginFilter = null;
			string sSQLWhere = string.Empty;
			string sSQL = string.Empty;
			string sSQLOrderBy = string.Empty;
			string sSQLAppUserWhere = string.Empty;
			string sSQL1 = string.Empty;
			string sSQL2 = string.Empty;
			string sSQL3 = string.Empty;
			DataTable objDT;
			
			try
			{
				Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				objDT = new DataTable();
                // "ALL" in any case or a blank login leaves the clause empty; both sides of | are
                // always evaluated.
                if (I_strLogin.ToUpper() == "ALL" | I_strLogin.Trim() == "")
                {
                    sLoginFilter = "";
                }
                else if (filter == "1")
                {
                    // Compares AH.AuditActionBy with the login, whose single quotes are doubled.
                    sLoginFilter = " AND AH.AuditActionBy = '" + I_strLogin.Replace("'", "''") + "' ";
                }
                else
                {
                    // For any filter other than "1", looks up l_id values for the given U_id in
                    // the common database's login table.
                    sLoginFilter = " AND AH.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "') ";
                }

                // The AH prefix on both columns ties this fragment to the procedure's aliased
                // table.
                sFilter = " AND REPLACE(AH.IUDType,' ','') + REPLACE(AH.Old_New_Flag,' ','') in  (' ', ";
				
                if (I_blnInsertFlag == true)
                    sFilter = sFilter + "'IN',";

                if (I_blnDeleteFlag == true)
                    sFilter = sFilter + "'DO',";

                if (I_blnUpdateOldFlag == true)
                    sFilter = sFilter + "'UO',";

                if (I_blnUpdateNewFlag == true)
                    sFilter = sFilter + "'UN',";
					
                // Ends the list with '' after the last code's comma. With no flags, the list is ('
                // ', '').
                sFilter = sFilter + " '') ";
				
                IDbDataParameter[] objParam = new IDbDataParameter[8];
                // Slot 0 is the entity id as a string; slots 1 and 2 hold the dates or empty
                // strings.
                objParam[0] = Con.GetINParameter("@EntityId", (I_lngEntity.ToString()), DbType.String);
                if (I_blnDateFlag)
                {
                    objParam[1] = Con.GetINParameter("@From_date", I_From_Date.ToString(), DbType.String);
                    objParam[2] = Con.GetINParameter("@To_date", I_To_Date.ToString() , DbType.String);
                }
                else
                {
                    objParam[1] = Con.GetINParameter("@From_date",("") , DbType.String);
                    objParam[2] = Con.GetINParameter("@To_date", ("") , DbType.String);
                }
                // The DCD and customer database names are passed so the procedure can reach those
                // databases.
                objParam[3] = Con.GetINParameter("@strDCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                objParam[4] = Con.GetINParameter("@strCustDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
                objParam[5] = Con.GetINParameter("@strFilterClause", sFilter, DbType.String);
                objParam[6] = Con.GetINParameter("@strLoginFilterClause", sLoginFilter, DbType.String);
                objParam[7] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_CustomerProfileSetup", objParam);
			}
			catch(Exception dbEx)
			{    
				// Failures surface as a new Exception with the method name and the original
				// message.
				throw new Exception("Exception During DB_CustomerProfileSetup_Rpt" + dbEx.Message);
			}
			finally
			{
				sFilter = null;
				sLoginFilter = null;
			}
		}
		
	}
}

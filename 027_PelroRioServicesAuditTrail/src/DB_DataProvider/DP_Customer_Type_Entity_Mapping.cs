/*
 * Runs USP_AUDTRL_CustTypeEntityMap for the customer type to entity mapping audit report and
 * returns its rows. A login clause and an action-type IN list are built from the caller's choices.
 * The procedure receives these with the optional date range, the common database name and the
 * entity id, which is converted from long to text.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Customer_Type_Entity_Mapping
	{
		/// <summary>
		/// Replaced by a new common-database accessor at the start of each call.
		/// </summary>
		IFINIQDBAccess Con;
		public DataTable DB_Customer_Type_Entity_Mapping(string filter, string I_Type,long I_lngEntity, string I_strLogin, string I_From_Date, 
		string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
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

                // The | evaluates both tests, with the same result as || here. "ALL" in any case
                // or a blank login gives no login restriction.
                if (I_strLogin.ToUpper() == "ALL" | I_strLogin.Trim() == "")
                {
                    sLoginFilter = "";
                }
                else if (filter == "1")
                {
                    // Direct comparison with the login, single quotes doubled to keep the literal
                    // closed.
                    sLoginFilter = " AND AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    // Treats the input as a U_id and matches AuditActionBy against its l_id values
                    // in the common database's login table.
                    sLoginFilter = " AND AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
                }

                // Each set flag adds its code plus a comma; the final entry added below follows
                // that comma.
                sFilter = " AND REPLACE(IUDType,' ','') + REPLACE(Old_New_Flag,' ','') in  (' ', ";
			
                if (I_blnInsertFlag == true)
                    sFilter = sFilter + "'IN',";

                if (I_blnDeleteFlag == true)
                    sFilter = sFilter + "'DO',";

                if (I_blnUpdateOldFlag == true)
                    sFilter = sFilter + "'UO',";

                if (I_blnUpdateNewFlag == true)
                    sFilter = sFilter + "'UN',";
					
                // With only insert set, the text ends in (' ', 'IN', '').
                sFilter = sFilter + " '') ";
				
                // The dates occupy slots 0 and 1 and the entity id the last slot, six parameters
                // in all.
                IDbDataParameter[] objParam = new IDbDataParameter[6];
            if (I_blnDateFlag)
            {
                objParam[0] = Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                objParam[1] = Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
            }
            else
            {
                objParam[0] = Con.GetINParameter("@from", ("") , DbType.String);
                objParam[1] = Con.GetINParameter("@to", ("") , DbType.String);
            }

            objParam[2] = Con.GetINParameter("@strFilterClause", (sFilter.ToString()), DbType.String);
			objParam[3] = Con.GetINParameter("@strLoginFilterClause", (sLoginFilter.ToString()), DbType.String);
            objParam[4] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
			// The long entity id is sent as its decimal text, for example 42 becomes "42".
			objParam[5] = Con.GetINParameter("@EntityId", (I_lngEntity.ToString() ), DbType.String);
            return Con.GetDataTableFromStProc("USP_AUDTRL_CustTypeEntityMap", objParam);
			}
			catch(Exception dbEx)
			{ 
				// The thrown message is this fixed prefix followed by the original message, with
				// no inner exception attached.
				throw new Exception("Exception During DB_Login_New_User_Rpt" + dbEx.Message);
			}
			finally
			{
				sFilter = null;
				sLoginFilter = null;
			}
		}
		
	}
}

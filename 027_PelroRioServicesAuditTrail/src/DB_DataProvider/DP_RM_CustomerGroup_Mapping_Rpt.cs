/*
 * Returns the RM-to-customer-group mapping audit report from USP_AUDTRL_RMCustGroupMap. The login
 * fragment and the change-type fragment both begin with AND. They are sent with the date strings
 * as received, the definition and customer database names, and the entity. The Con field is
 * assigned before the try and cleared in its finally block.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public   class DP_RM_CustomerGroup_Mapping_Rpt
    {
        /// <summary>
        /// Assigned on each call; finally sets it back to null.
        /// </summary>
        private IFINIQDBAccess Con;


        /// <summary>
        /// I_Type is not read, and the C_Sql strings and both extra tables are unused. Errors
        /// inside the try are rethrown. The login and flag code above the try runs unguarded, so a
        /// null login throws.
        /// </summary>
        public DataTable DB_RM_CustomerGroup_Mapping_Rpt(string filter,string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string LoginFilterClause = null;
            string C_SqlCon, C_SqlSelect, C_SqlField, C_SqlFField, C_SqlCFField, C_SqlFrom, C_SqlWhere, C_SqlOrderBy, C_strSPName, C_SqlJoin;
            C_SqlCon = string.Empty;
            C_SqlSelect = string.Empty;
            C_SqlField = string.Empty;
            C_SqlFField = string.Empty;
            C_SqlCFField = string.Empty;
            C_SqlFrom = string.Empty;
            C_SqlWhere = string.Empty;
            C_SqlOrderBy = string.Empty;
            C_strSPName = string.Empty;
            C_SqlJoin = string.Empty;

            DataTable dtData_Audit = new DataTable("dtRMCustomerGroupMappingRpt");
            DataTable dtData_MainRslt = new DataTable();


            // If the factory or GetAccessor fails here, the finally that clears Con is never
            // reached, because the try has not begun.
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // "ALL" in any letter case, or a blank login, sends an empty clause.
            if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
            {
                LoginFilterClause = "";
            }
            else if (filter == "1")
            {
                // Filter "1" compares the login with main.Audit_Action_By. Other values map it
                // from U_id to l_id through the common database's login table, with single quotes
                // doubled.
                LoginFilterClause = " AND  main.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'";
            }
            else
            {
                LoginFilterClause = " AND main.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id='" + I_strLogin.Replace("'", "''") + "')";
  
            }
            // The opening entry is ' ' but the closing entry is ''. Each flag's trailing comma
            // lands before the closing entry, so update-old alone gives (' ', 'UO', ''), and no
            // flags give (' ',  '').
            strFilterClause = " AND REPLACE(Main.IUDType,' ','') + REPLACE(Main.Old_New_Flag,' ','') in  (' ', ";
            if (I_blnInsertFlag == true)
            {
                strFilterClause = strFilterClause + "'IN',";
            }
            if (I_blnDeleteFlag == true)
            {
                strFilterClause = strFilterClause + "'DO',";
            }
            if (I_blnUpdateOldFlag == true)
            {
                strFilterClause = strFilterClause + "'UO',";
            }
            if (I_blnUpdateNewFlag == true)
            {
                strFilterClause = strFilterClause + "'UN',";

            }
            strFilterClause = strFilterClause + " '') ";
            IDbDataParameter[] Pa_Array = new IDbDataParameter[7];
            try
            {
                // The dates are read only when the flag is set. They are passed as received, not
                // through Core_Date.PelroRioDate.
                if (I_blnDateFlag == true)
                {
                    Pa_Array[0] = Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                    Pa_Array[1] = Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    Pa_Array[0] = Con.GetINParameter("@from", "", DbType.String);
                    Pa_Array[1] = Con.GetINParameter("@to", "", DbType.String);
                }
                Pa_Array[2] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                Pa_Array[3] = Con.GetINParameter("@strLoginFilterClause", LoginFilterClause.ToString(), DbType.String);
                // Two database names go to this procedure: DefinitionDBName and CustomerDbName.
                Pa_Array[4] = Con.GetINParameter("@strDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                Pa_Array[5] = Con.GetINParameter("@strCustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
                Pa_Array[6] = Con.GetINParameter("@EntityID", I_lngEntity.ToString(), DbType.String);
                // The procedure's table is returned directly from the call.
                return Con.GetDataTableFromStProc("USP_AUDTRL_RMCustGroupMap", Pa_Array);

            }
            catch (Exception ex)
            {
                
                throw;
            }
            finally
            {
                // Runs whenever the try was entered, on success or failure.
                Con = null;
            }
        }
    }
}

/*
 * Builds the inputs for the login-to-RM mapping audit report and returns the DataTable produced by
 * the USP_AUDTRL_LoginRMMap procedure. Two SQL fragments are put together as text. One narrows
 * rows by who acted and the other by change type. Both travel to the procedure as ordinary string
 * parameters, along with the date bounds, two database names and the entity. The Con field is
 * filled at the start of each call and cleared in finally, so it holds an accessor only while a
 * call runs.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Login_RM_Mapping_Rpt
    {
        /// <summary>
        /// Accessor for the common database. It is assigned inside each call rather than at
        /// construction, and nulled again in finally.
        /// </summary>
        private IFINIQDBAccess Con;

        /// <summary>
        /// A null I_strLogin throws at ToUpper inside the try and is rethrown unchanged. Null date
        /// strings only matter when I_blnDateFlag is true, because they are read nowhere else.
        /// </summary>
        internal DataTable DB_Login_RM_Mapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            var dtData_Audit = new System.Data.DataTable();
            IDbDataParameter[] Pa_Array = new IDbDataParameter[7];
            string strFilterClause;
            string LoginFilterClause;
            strFilterClause = "";
            LoginFilterClause = "";
            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // "ALL" in any letter case, or a login that is empty or all spaces, means no
                // narrowing by login, so an empty clause is sent.
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    LoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    LoginFilterClause = " AND  main.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "' ";
                }
                else
                {
                    LoginFilterClause = " AND main.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= '" + I_strLogin.Replace("'", "''") + "' )";
                }
                // The list opens and closes with a ' ' entry so each flag can append its code with
                // a trailing comma. With insert and update-new set, the list ends as (' ',
                // 'IN','UN', ' '). With no flags it is (' ',  ' ').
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
                strFilterClause = strFilterClause + " ' ') ";
                // Dates go through Core_Date.PelroRioDate only when the flag is set. Otherwise
                // both bounds are sent as empty strings.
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
                Pa_Array[2] = Con.GetINParameter("@strFilterClause", strFilterClause, DbType.String);
                Pa_Array[3] = Con.GetINParameter("@strLoginFilterClause", LoginFilterClause, DbType.String);
                Pa_Array[4] = Con.GetINParameter("@strDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                Pa_Array[5] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                Pa_Array[6] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);
                // The procedure's table is returned straight from the call.
                return Con.GetDataTableFromStProc("USP_AUDTRL_LoginRMMap", Pa_Array);

            }
            catch (Exception Ex)
            {
               
                // throw; keeps the original exception and its stack trace, and the finally block
                // still clears Con.
                throw;
            }
            finally
            {
                Con = null;
            }
        }
    }
}

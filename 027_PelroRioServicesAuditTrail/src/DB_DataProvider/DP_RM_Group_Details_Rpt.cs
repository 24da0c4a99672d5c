/*
 * Returns the RM group details audit report from USP_AUDTRL_RMGroupDetails. A login fragment and a
 * change-type fragment, both starting with AND, are built as SQL text. They are sent with
 * converted date bounds, the definition database name and the entity. The Con field is set before
 * the try and cleared in finally. Errors inside the try are rethrown as a new Exception that holds
 * only the message text.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_RM_Group_Details_Rpt
    {
        /// <summary>
        /// Holds the accessor only for the length of one call.
        /// </summary>
        private IFINIQDBAccess Con;


        internal DataTable DB_RM_Group_Details_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string strLoginFilterClause = null;
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Pa_Array = new IDbDataParameter[6];
            try
            {
                DataTable dtData_Audit = new DataTable("Idata");
                // "ALL" in any letter case, or a blank login, sends no login clause. A null login
                // throws at ToUpper and is wrapped by the catch.
                if (I_strLogin.ToUpper() == "All".ToUpper() || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    // Filter "1" matches main.Audit_Action_By directly. Other values resolve U_id
                    // to l_id in the common database's login table.
                    strLoginFilterClause = " AND  main.Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "'  ";
                }
                else
                {
                    strLoginFilterClause = " AND main.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id =  '" + I_strLogin.Replace("'", "''") + "')";

                }
                // The ' ' entries at both ends keep the list well formed. With no flags it reads
                // (' ',  ' '). With delete only it reads (' ', 'DO', ' ').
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
                // Dates go through Core_Date.PelroRioDate when the flag is set. Otherwise empty
                // strings are sent.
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
                Pa_Array[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause.ToString(), DbType.String);
                Pa_Array[4] = Con.GetINParameter("@strDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                // I_lngEntity is already a string and is passed as it is.
                Pa_Array[5] = Con.GetINParameter("@EntityId", I_lngEntity, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_RMGroupDetails", Pa_Array);

            }
            catch (Exception ex)
            {
                // The prefix is joined to ex.Message without a separator. The original exception
                // is not attached.
                throw new Exception("Exception During DB_RM_Group_Details_Rpt" + ex.Message);
            }
            finally
            {
                // Clears the field on both success and failure.
                Con = null;
            }
        }
    }
}

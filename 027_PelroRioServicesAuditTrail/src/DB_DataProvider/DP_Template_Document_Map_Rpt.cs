/*
 * Returns the template-document mapping audit report from USP_AUDTRL_TemplateDocumentMap. The
 * login fragment and the change-type fragment both begin with AND and are built as SQL text. They
 * are sent with converted date bounds, the common database name and the entity. The accessor is a
 * local created inside the try, so the instance keeps no state and a factory failure is also
 * caught.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Text;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    public class DP_Template_Document_Map_Rpt
    {

        /// <summary>
        /// I_Type is not read, and sb and dtData_Audit are unused. Errors are rethrown using the
        /// inner exception's text (or the exception's own message if none), under the name DB_Document_Entity_Rpt.
        /// </summary>
        internal DataTable DB_Template_Document_Map_Rpt(string filter,string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strFilterClause = null;
            string strLoginFilterClause = null;
            StringBuilder sb = new StringBuilder();
            DataTable dtData_Audit = new DataTable();

            try
            {
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null login throws at ToUpper before IsNullOrEmpty is reached. IsNullOrEmpty
                // does not treat spaces as empty, so "  " with filter "1" yields
                // Main.Audit_Action_By =  '  '.
                if (I_strLogin.ToUpper() == "ALL" || string.IsNullOrEmpty(I_strLogin.ToString()))
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    // Filter "1" compares the login with Main.Audit_Action_By. Other values
                    // resolve U_id to l_id in the common database's login table, with single
                    // quotes doubled.
                    strLoginFilterClause = " AND Main.Audit_Action_By =  '" + I_strLogin.Replace("'", "''") + "'   ";
                }
                else
                {
                    strLoginFilterClause = " AND Main.Audit_Action_By in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id=  '" + I_strLogin.Replace("'", "''") + "' )";
                }
                // There is one leading ' ' entry, and each flag adds ",code", so no trailing entry
                // is needed. Update-old and update-new give (' ' ,'UO','UN' ), and no flags give
                // (' '  ).
                strFilterClause = " AND REPLACE(Main.IUDType,' ','') + REPLACE(Main.Old_New_Flag,' ','') in  (' ' ";
                if (I_blnInsertFlag == true)
                {
                    strFilterClause += ",'IN'";
                }
                if (I_blnDeleteFlag == true)
                {
                    strFilterClause += ",'DO'";
                }
                if (I_blnUpdateOldFlag == true)
                {
                    strFilterClause += ",'UO'";
                }
                if (I_blnUpdateNewFlag == true)
                {
                    strFilterClause += ",'UN'";
                }
                strFilterClause += " ) ";
                IDbDataParameter[] Pa_Array = new IDbDataParameter[6];
                // Date strings are read only when the flag is set, and are then converted by
                // Core_Date.PelroRioDate.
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
                Pa_Array[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                // The common database name is sent here and also appears inside the login
                // subquery.
                Pa_Array[4] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                // The long entity is sent as its decimal text; for example, 42 becomes "42".
                Pa_Array[5] = Con.GetINParameter("@EntityId", I_lngEntity.ToString(), DbType.String);
                
                // The procedure's table is returned directly from the call.
                return Con.GetDataTableFromStProc("USP_AUDTRL_TemplateDocumentMap", Pa_Array);



            }
            catch (Exception Ex)
            {
                throw new Exception("Exception During DB_Document_Entity_Rpt " + (Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.Message));

            }
            finally
            {
                // Runs after a return or a throw.
                strFilterClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}

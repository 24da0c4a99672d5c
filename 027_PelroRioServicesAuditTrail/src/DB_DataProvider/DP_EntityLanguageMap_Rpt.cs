/*
 * Runs USP_AUDTRL_EntityLangaugeMap for the entity language mapping audit report and returns its
 * rows as a DataTable. This provider takes no filter mode, so a given login always becomes a
 * direct match on the Audit_Action_By column and never a lookup through the login table. The
 * action flags become the same IN list over IUDType and Old_New_Flag used by the other providers.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    class DP_EntityLanguageMap_Rpt
    {
        /// <summary>
        /// Reassigned with a common-database accessor on every call.
        /// </summary>
        IFINIQDBAccess Con;
        /// <summary>
        /// There is no filter parameter; this signature starts at I_Type, unlike the other report
        /// providers.
        /// </summary>
        internal DataTable DB_EntityLanguageMap_Rpt(string I_Type, long I_lngEntity, string I_strLogin,
            string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag,
            bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string sLoginFilter = null; string sFilter = null;
            string sSQLWhere = string.Empty;
            string sSQL = string.Empty;
            string sSQLOrderBy = string.Empty;
            string sSQLAppUserWhere = string.Empty;
            string sSQL1 = string.Empty; string sSQL2 = string.Empty; string sSQL3 = string.Empty;
            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable objDT = new DataTable();

                // Only the exact text "All" skips the login filter; other casings are treated as a
                // login name.
                if (I_strLogin == "All" || I_strLogin.Trim() == "")
                {
                    sLoginFilter = "";
                }
                else
                {
                    // The column here is Audit_Action_By, with underscores, and the login's single
                    // quotes are doubled.
                    sLoginFilter = " AND Audit_Action_By = '" + I_strLogin.Replace("'", "''") + "' ";
                }

                // The ' ' at each end keeps the list valid after the last appended comma,
                // including when no flag is set.
                sFilter = " AND REPLACE(IUDType,' ','') + REPLACE(Old_New_Flag,' ','') in  (' ', ";

                if (I_blnInsertFlag == true)
                    sFilter = sFilter + "'IN',";

                if (I_blnDeleteFlag == true)
                    sFilter = sFilter + "'DO',";

                if (I_blnUpdateOldFlag == true)
                    sFilter = sFilter + "'UO',";

                if (I_blnUpdateNewFlag == true)
                    sFilter = sFilter + "'UN',";

                // With insert and delete set, the text ends in (' ', 'IN','DO', ' ').
                sFilter = sFilter + " ' ') ";


                // Six parameters; the entity id travels as text under @EntityID.
                IDbDataParameter[] objParam = new IDbDataParameter[6];
                if (I_blnDateFlag)
                {
                    objParam[0] = Con.GetINParameter("@from", I_From_Date.ToString(), DbType.String);
                    objParam[1] = Con.GetINParameter("@to", I_To_Date.ToString(), DbType.String);
                }
                else
                {
                    objParam[0] = Con.GetINParameter("@from", (""), DbType.String);
                    objParam[1] = Con.GetINParameter("@to", (""), DbType.String);
                }
                objParam[2] = Con.GetINParameter("@strFilterClause", (sFilter.ToString()), DbType.String);
                objParam[3] = Con.GetINParameter("@strLoginFilterClause", (sLoginFilter.ToString()),DbType.String);
                objParam[4] = Con.GetINParameter("@EntityID", (I_lngEntity.ToString() ), DbType.String);
                objParam[5] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                return Con.GetDataTableFromStProc("USP_AUDTRL_EntityLangaugeMap", objParam);
            }
            catch (Exception dbEx)
            {
                // Failures become a new Exception whose message is this fixed prefix followed by
                // the original message.
                throw new Exception("Exception During DB_Application_Access_Rpt" + dbEx.Message);
            }
            finally
            {
                sFilter = null;
                sLoginFilter = null;
            }
        }
    }
}

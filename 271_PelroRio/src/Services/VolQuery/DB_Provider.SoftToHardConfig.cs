/*
 * Reads a tolerance setting for an application user in two queries against the common database.
 * The first maps the user to a login entity ID, and the second reads that entity's configured
 * value, falling back to the setting's default when the entity value is blank. The result reaches
 * the caller only through the ref parameter. Exceptions are logged and swallowed.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        #region ReadSoftToHardConfig
        /// <summary>
        /// tolerance is overwritten only when a config row is found, so the caller's incoming value
        /// survives otherwise, subject to the negative check below.
        /// </summary>
        public double readConfigForToleranceForSoftToHardMaturityConversion(string App_User, string LogFIle, ref double tolerance)
        {
            IFINIQDBAccess io_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable outTable = new DataTable();
            double[] oEstimatedVol = new double[1000];

            StringBuilder strSQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            string strEntityID = null;
            try
            {
                strSQL = null;
                strSQL = new StringBuilder();
                // The entity ID is converted to nvarchar so it can be read back as a string and
                // bound as the second query's parameter.
                strSQL.Append("SELECT convert(nvarchar(20),Login_Entity_Id) as Login_Entity_Id ");
                strSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Login" + DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE L_id = ");
                strSQL.Append("@App_User");
                parameters[0] = new SqlParameter("@App_User", App_User);
                outTable = io_DB.GetDataTable(strSQL.ToString(), parameters);

                // With no login row, strEntityID stays null and the second query still runs with
                // that null parameter.
                if (outTable == null || outTable.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("EntityID not present for AppUser " + App_User);
                }
                else if (outTable != null && outTable.Rows.Count > 0)
                {
                    // Only the first matching row is used if several exist.
                    strEntityID = Convert.ToString(outTable.Rows[0]["Login_Entity_Id"]);
                }

                parameters  = null;
                strSQL = null;
                strSQL = new StringBuilder();
                parameters = new IDbDataParameter[1];
                // A blank or whitespace-only entity value selects the default. For example, a
                // Config_Value of "  " trims to '' and CS.Default_Value is returned.
                strSQL.Append("SELECT (CASE WHEN COALESCE(LTRIM(RTRIM(EC.Config_Value)), '') = '' THEN CS.Default_Value ELSE EC.Config_Value END) ");
                strSQL.Append("CfgVal ");
                strSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS " + DB_Com_Methods.WNLC());
                strSQL.Append(", " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config EC  " + DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE CS.Setting_Id = EC.Setting_Id AND EC.Entity_Id = ");
                strSQL.Append("@EntityID");
                strSQL.Append(" AND CS.Setting_Name = 'ToleranceForSoftToHardMaturityConversion'");

                parameters[0] = new SqlParameter("@EntityID", strEntityID);
                outTable = io_DB.GetDataTable(strSQL.ToString(), parameters);

                if (outTable == null || outTable.Rows.Count == 0)
                {
                    oLogger.LogInformationMessage("ToleranceForSoftToHardMaturityConversion not defined for EntityID " + strEntityID);
                    
                }
                else if (outTable != null && outTable.Rows.Count > 0)
                {
                    tolerance = Convert.ToDouble(outTable.Rows[0]["CfgVal"]);
                }

                // For example, an incoming -1 with no config row becomes 7.
                if (tolerance < 0)
                    tolerance = 7;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage(ex.GetBaseException().Message);
            }
            finally
            {
                io_DB = null;
                outTable = null;
                strSQL = null;
                parameters = null;
            }
            // The return value is always 1, so callers must read tolerance instead.
            return 1;
        }

        #endregion
    }
}

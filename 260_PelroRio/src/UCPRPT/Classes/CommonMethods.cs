/*
 * Serves the report service with three lookups: product names for token IDs, the token, query and
 * note identifiers behind a note master ID, and a logger built from INI log settings. The two
 * database methods each get a fresh accessor for the common database from the factory and compose
 * their SQL against PELRORIO_DBN's common database name. They run parameterized queries and turn
 * the rows into plain strings. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;
using PelroRio.UCPRPT.Logger;
using PelroRio.DataContracts.UCPRPT;

namespace PelroRio.UCPRPT.Classes
{
    internal static class CommonMethods
    {
        internal static string[] GetReportName(string[] TokenID)
        {
            StringBuilder sb = null;
            List<IDbDataParameter> DBParams = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {
                sb = new StringBuilder();
                sb.Append(" SELECT TI_ID [TOKENID], PRODUCT_NAME ");
                sb.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NOTE_MASTER WITH(NOLOCK)");
                sb.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH (NOLOCK) ");
                sb.Append(" ON TI_Linked_Trade_ID = Note_Master_Id");
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DBParams = new List<IDbDataParameter>();
                string filter = string.Empty;
                StringBuilder TokenIDString = new StringBuilder();
                // Builds one placeholder per token and binds each value separately, so three
                // tokens give "@TokenID0,@TokenID1,@TokenID2" inside the IN list.
                for (int i = 0; i < TokenID.Length; i++)
                {
                    /* CON-1163 */
                    TokenIDString.Append(filter).Append("@TokenID" + i.ToString());
                    DBParams.Add(oDBAccess.GetINParameter("@TokenID" + i.ToString(), TokenID[i], DbType.String));
                    filter = ",";
                }
                sb.Append(" WHERE TI_ID IN (").Append(TokenIDString.ToString()).Append(")");

                DataTable dtToken = oDBAccess.GetDataTable(sb.ToString(), DBParams.ToArray());

                // Results are positional: ReturnString[i] always answers TokenID[i], even when the
                // same token appears twice.
                String[] ReturnString = new string[TokenID.Length];

                for (int i = 0; i < TokenID.Length; i++)
                {
                    DataRow[] DRToken = FindTokenRows(dtToken, TokenID[i]);

                    // A missing row or a NULL PRODUCT_NAME gives the fixed fallback text instead
                    // of an empty entry; when several rows match, only the first is used.
                    if (DRToken == null || DRToken.Length == 0 || (DRToken.Length != 0 && DRToken[0].IsNull("PRODUCT_NAME")))
                    {
                        ReturnString[i] = "No report name found!!!";
                    }
                    else
                    {
                        ReturnString[i] = DRToken[0]["PRODUCT_NAME"].ToString();
                    }

                }
                return ReturnString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
                DBParams = null;
                oDBAccess = null;
            }
        }

        private static DataRow[] FindTokenRows(DataTable dtToken, string tokenId)
        {
            List<DataRow> rows = new List<DataRow>();
            // Matching trims both sides and compares ordinally, so case matters; a null token is
            // compared as an empty string.
            string key = tokenId == null ? string.Empty : tokenId.Trim();
            foreach (DataRow row in dtToken.Rows)
            {
                if (!row.IsNull("TOKENID") && string.Equals(row["TOKENID"].ToString().Trim(), key, StringComparison.Ordinal))
                {
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        internal static void SetProductLaunchKeyParams(string NoteMasterID, out string Param11, out string Param12, out string Param13)
        {
            StringBuilder query = new StringBuilder();
            // Each selected value gets a prefix (T:, Q: or N:) marking which identifier it is;
            // they come back as Param11, Param12 and Param13 in that order.
            query.Append(" SELECT 'T:' + CONVERT(NVARCHAR, TI_ID)");
            query.Append(" ,'Q:' + CONVERT(NVARCHAR, QI_ID_Current)");
            query.Append(" ,'N:' + CONVERT(NVARCHAR, TI_Linked_Trade_ID)");
            query.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH(NOLOCK)");
            query.Append(" WHERE TI_Linked_Trade_ID = @NoteMasterID");
            /* COP-3703 Start - Only Products should look for Tokens */
            query.Append(" AND TI_SuperWorkflowType = 'TRADE'");
            query.Append(" AND TI_Deal_Type = 'PRODUCT'");
            /* COP-3703 End - Only Products should look for Tokens */

            List<IDbDataParameter> param = new List<IDbDataParameter>();
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            param.Add(accessor.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String));
            DataTable dtProductLaunchKey = accessor.GetDataTable(query.ToString(), param.ToArray());

            // Only the first matching row is read; with no match all three out values become empty
            // strings, so callers never get null from this branch.
            if (dtProductLaunchKey != null && dtProductLaunchKey.Rows.Count > 0)
            {
                DataRow drProductLaunchKey = dtProductLaunchKey.Rows[0];
                Param11 = DB_Com_Methods.Get_Record_Value(drProductLaunchKey, 0);
                Param12 = DB_Com_Methods.Get_Record_Value(drProductLaunchKey, 1);
                Param13 = DB_Com_Methods.Get_Record_Value(drProductLaunchKey, 2);
            }
            else
            {
                Param11 = string.Empty;
                Param12 = string.Empty;
                Param13 = string.Empty;
            }
        }
        /// <summary>
        /// This method returns the Report Logger created by log settings set based on the log format and log type selected in GUI.
        /// </summary>
        /// <param name="SessionUserID">User ID for whom the server services are initiated. Stored in Database</param>
        /// <param name="HomeEntityName">Entity Name for the entity a user logged, gets stored in Database</param>
        /// <returns>PelroRio.UCPRPT.Logger.ReportLogger object</returns>
        internal static ReportLogger GetLogger(string SessionUserID, string HomeEntityName)
        {
            // The settings constructor rereads the INI file, so each new logger picks up the
            // current log path, level, format and size limits.
            UCPReportLogSettings oObjUCPReportLogSettings = new UCPReportLogSettings();
            
            return new ReportLogger(SessionUserID, HomeEntityName, oObjUCPReportLogSettings.LogPath, oObjUCPReportLogSettings.LogLevel, oObjUCPReportLogSettings.LogFormat, oObjUCPReportLogSettings.LogGrowthIsControlled, oObjUCPReportLogSettings.FileSizeLimitInKiloBytes);
        }
    }
}

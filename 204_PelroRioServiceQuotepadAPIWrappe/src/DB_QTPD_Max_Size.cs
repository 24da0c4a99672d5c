/*
 * Reads template metadata for the wrapper. It fetches the mandatory UDF fields of a template, the
 * underlying tenor rules, a template id looked up by code, the codes found in AssetDef, and the
 * Note_Master ids for a set of serial numbers. Most lookups take a template code, but
 * DB_GetNoteMasterIdsforSrNo filters on a template id of the kind DB_GetTemplateIDFromCode
 * returns. Each method gets a new accessor in oConn and builds SQL in strSQL, and both are nulled
 * in finally. The instance fields are shared by all calls on one object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts;
using PelroRio.DataContracts.UCPCTL;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    class DB_QTPD_Max_Size
    {
        IFINIQDBAccess oConn;
        StringBuilder strSQL;
        Logger oLogger;
        /// <summary>
        /// Rebuilt at the start of the two methods that use it and not cleared in finally, so it
        /// keeps the last call's parameters.
        /// </summary>
        List<IDbDataParameter> dbParams;

        public DB_QTPD_Max_Size(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Returns Field_Name plus the second character of Field_Visible_YN as Mandatory, only for
        /// rows where that character is Y, so Mandatory is always Y. For example, YY is kept and YN
        /// is left out; SUBSTRING counts from 1.
        /// </summary>
        internal DataTable DB_GetAppTableColumns(string template_Code)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.AppendLine(" SELECT Field_Name, SUBSTRING(Field_Visible_YN, 2, 1) AS Mandatory ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ON TM.Template_Id = UDF.Template_ID ");
                strSQL.Append(" WHERE Template_Code = @templateCode AND SUBSTRING(Field_Visible_YN, 2, 1) = 'Y' ");

                return oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@templateCode", template_Code, DbType.String) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns every UnderlyingRulesNew row with a non-null MurexCode, together with its Sr_No
        /// and the thirteen tenor columns. No parameters are sent.
        /// </summary>
        internal DataTable DB_GetUnderlyingRulesData(string templateCode)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.AppendLine(" SELECT Sr_No, MurexCode, Tenor_0M, Tenor_12M, Tenor_18M, Tenor_24M, Tenor_36M, Tenor_48M, Tenor_60M, Tenor_6M, Tenor_72M, Tenor_84M, Tenor_96M ");
                // A two-part name, so the table resolves in the connection's current database
                // rather than under CommonDBName.
                strSQL.AppendLine(" FROM PelroRioApp.UnderlyingRulesNew ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE MurexCode IS NOT NULL ");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up Template_Id for the code and returns it as a string, passing "-1" as the
        /// accessor's default value.
        /// </summary>
        internal string DB_GetTemplateIDFromCode(string templateCode)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.Append(" SELECT Template_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Template_Code = @templateCode");

                return oConn.ExecuteStringScalar(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@templateCode", templateCode, DbType.String) }, "-1");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// All codes travel in one parameter that string_split breaks apart on the server. A,B
        /// matches A or B, but string_split does not trim, so "A, B" looks for " B".
        /// </summary>
        internal DataTable DB_GetExistingMurexCodes(string underlyings)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                dbParams = new List<IDbDataParameter>();
                dbParams.Add(oConn.GetINParameter("@underlyings", underlyings, DbType.String));

                strSQL.AppendLine(" SELECT DISTINCT MurexCode, Variation ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..AssetDef ").AppendFormat(DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE MurexCode IN ( SELECT value FROM string_split(@underlyings, ',') ) ");
                // Leaves out rows whose Variation is 1, while NULL counts as 0 and is kept.
                // DISTINCT removes repeated MurexCode and Variation pairs.
                strSQL.Append(" AND ISNULL(Variation, 0) <> 1 ");

                return oConn.GetDataTable(strSQL.ToString(), dbParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// The same quote-aware comma splitter as in DB_QTPD_Clients_DocGen; for example, "1, '2'"
        /// gives 1 and 2.
        /// </summary>
        private static List<string> SplitInList(string list)
        {
            List<string> values = new List<string>();
            if (string.IsNullOrWhiteSpace(list)) return values;
            int i = 0;
            while (i < list.Length)
            {
                while (i < list.Length && char.IsWhiteSpace(list[i])) i++;
                if (i < list.Length && list[i] == '\'')
                {
                    StringBuilder value = new StringBuilder();
                    i++;
                    while (i < list.Length)
                    {
                        if (list[i] == '\'')
                        {
                            if (i + 1 < list.Length && list[i + 1] == '\'') { value.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        value.Append(list[i++]);
                    }
                    while (i < list.Length && list[i] != ',') i++;
                    values.Add(value.ToString());
                }
                else
                {
                    int start = i;
                    while (i < list.Length && list[i] != ',') i++;
                    values.Add(list.Substring(start, i - start).Trim());
                }
                i++;
            }
            return values;
        }

        internal DataTable DB_GetNoteMasterIdsforSrNo(string templateID, string strSR_No)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.AppendLine(" SELECT Template_Sr_No, Note_Master_Id ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master ").AppendLine(DB_Com_Methods.WNLC());
                dbParams = new List<IDbDataParameter>();
                List<string> srNoNames = new List<string>();
                List<string> srNoValues = SplitInList(strSR_No);
                for (int i = 0; i < srNoValues.Count; i++)
                {
                    srNoNames.Add("@srNo" + i);
                    dbParams.Add(oConn.GetINParameter("@srNo" + i, srNoValues[i], DbType.String));
                }
                dbParams.Add(oConn.GetINParameter("@templateID", templateID, DbType.String));
                strSQL.AppendLine(" WHERE Template_ID = @templateID AND Template_Sr_No IN (" + string.Join(",", srNoNames) + ")");
                
                return oConn.GetDataTable(strSQL.ToString(), dbParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }
}

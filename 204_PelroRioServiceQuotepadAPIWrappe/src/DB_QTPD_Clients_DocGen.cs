/*
 * Data access for client document generation. It reads column-mapping rows from Common_Data, finds
 * the note master ids for a list of aliases in a template's own table, and hands a whole DataTable
 * to a stored procedure as a table-valued parameter. Each method takes a fresh accessor from the
 * factory into the oConn field and builds its SQL in strSQL, and both are nulled in finally. These
 * fields hold state only for the length of one call, but they are shared by every call on the same
 * instance. Values travel as @ parameters; only the template code is spliced in, as a
 * bracket-quoted table name.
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
    class DB_QTPD_Clients_DocGen
    {
        IFINIQDBAccess oConn;
        StringBuilder strSQL;
        Logger oLogger;

        public DB_QTPD_Clients_DocGen(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        /// <summary>
        /// Returns Data_Value and Misc1 of the Common_Data rows whose Data_Type equals dataType,
        /// which is sent as a parameter rather than inlined.
        /// </summary>
        internal DataTable DB_GetColumnsMappingCommonData(string dataType)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.Append(" SELECT Data_Value, Misc1 FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Common_Data ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Data_Type = @dataType");

                return oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@dataType", dataType, DbType.String) });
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
        /// Joins the table named after templateCode in the PelroRioApp schema to Note_Master on
        /// Sr_No. It keeps rows whose ALIAS is in the aliases list and whose Template_ID belongs to
        /// templateCode, and returns ALIAS, Note_Master_Id and Sr_No.
        /// </summary>
        internal DataTable DB_GetNoteMastersForAlias(string templateCode, string aliases)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // A table name cannot be a parameter, so each ] is doubled to keep the code inside
                // the brackets: A]B becomes [A]]B]. A null templateCode yields [].
                strSQL.AppendLine(" SELECT ALIAS, Note_Master_Id, Sr_No FROM PelroRioApp.[" + templateCode?.Replace("]", "]]") + "] CS")
                    .Append(DB_Com_Methods.WNLC());
                strSQL.Append(" INNER JOIN ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM ")
                    .Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ON NM.Template_Sr_No = CS.Sr_No ");
                List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
                List<string> aliasNames = new List<string>();
                // Each alias gets its own parameter: the input 'A','B' gives IN (@alias0,@alias1)
                // bound to A and B.
                List<string> aliasValues = SplitInList(aliases);
                for (int i = 0; i < aliasValues.Count; i++)
                {
                    aliasNames.Add("@alias" + i);
                    dbParams.Add(oConn.GetINParameter("@alias" + i, aliasValues[i], DbType.String));
                }
                // An empty or blank aliases string leaves nothing between the parentheses of IN
                // ().
                strSQL.AppendLine(" WHERE ALIAS IN (" + string.Join(",", aliasNames) + ")");
                // The = subquery expects at most one Template_Master row per code; more than one
                // makes SQL Server raise an error.
                strSQL.AppendLine("  AND NM.Template_ID = (SELECT Template_Id FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Template_Master ")
                    .Append(DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE Template_Code = @templateCode)");

                dbParams.Add(oConn.GetINParameter("@templateCode", templateCode, DbType.String));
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
        /// Splits a comma-separated list whose items may be single-quoted. Quoted items keep their
        /// spaces and commas, and unquoted items are trimmed. For example, " 'O''Neil', B ,'x,y'"
        /// gives O'Neil, B and x,y. An empty or blank list gives no items, while "A,,B" gives an
        /// empty middle item.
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
                            // Inside quotes, two quotes in a row stand for one literal quote.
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
                // Steps over the comma; after the last item this moves past the end and ends the
                // loop.
                i++;
            }
            return values;
        }

        internal bool DB_SaveBasketArrayData(DataTable dtDataContract)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SqlParameter[] arrParam = new SqlParameter[1];
            try
            {
                arrParam[0] = new SqlParameter("@udt_DORNETEC_ClientsDocGenData", dtDataContract);
                return oConn.ExecuteStoredProc("DORNETEC_SaveCounterpartyBasketArrayData", arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
    }
}

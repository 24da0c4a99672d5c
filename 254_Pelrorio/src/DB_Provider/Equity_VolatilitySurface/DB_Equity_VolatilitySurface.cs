/*
 * Data access for an equity volatility surface table: it lists exchanges and shares for filter
 * lists, reads surface rows with a computed mid volatility, and writes, checks and deletes rows by
 * EVS_ID. Each method builds one SQL text by string concatenation, passing user values through
 * SqlQuote, and runs it through an accessor from PELRORIO_DB_FACTORY. The insert path calls the
 * existence check once per row to choose between UPDATE and INSERT, then sends all statements in a
 * single ExecuteSQL call.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.DataContract.Equity_VolatilitySurface;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.Equity_VolatilitySurface
{
    class DB_Equity_VolatilitySurface
    {
        /// <summary>
        /// Shared by the reading methods and the insert method, which assign both fields at the
        /// start of a call and set them to null in finally, so a new builder is made on every call.
        /// </summary>
        StringBuilder StrSql;
        IFINIQDBAccess objDBAccessor;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input returns null, and concatenating null adds no text,
        /// so the literal becomes ''.
        /// </summary>
        private static string SqlQuote(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns one Exchange_Name column for a filter list, with the literal 'All' added as an
        /// extra row.
        /// </summary>
        public DataTable DB_GetExchangeName()
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // UNION, unlike UNION ALL, removes duplicate names, and the ORDER BY sorts the
                // whole result, so 'All' is placed alphabetically among the real exchange names.
                StrSql.AppendLine(" select 'All' as Exchange_Name union ");
                StrSql.AppendLine(" select Exchange_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange  WITH(NOLOCK)");
                StrSql.AppendLine(" order by Exchange_Name ");

                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// The exchange name is matched against AssetDef.SettlementMode, and "All" is the value
        /// that turns the filter off.
        /// </summary>
        public DataTable DB_GetShareName(string exchange)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            try
            {
                StrSql.AppendLine(" select ID,Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK)");
                // A comparison with '' is false for NULL, so assets whose SettlementMode is empty
                // or NULL are never listed, even when "All" is chosen.
                StrSql.AppendLine(" where SettlementMode <> ''  ");
                if (exchange != "All")
                {
                    StrSql.AppendLine(" and SettlementMode = '" + SqlQuote(exchange) + "'");
                }
                StrSql.AppendLine(" order by Code ");

                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Strike is multiplied by 100 and returned as text. Volatility_Mid averages bid and ask,
        /// for example bid 20 and ask 24 give 22. When ask is NULL, ISNULL uses the bid, so bid 20
        /// gives (20+20)/2 = 20.
        /// </summary>
        public DataTable DB_GetEqiVolGridData(string exchange, string share)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.AppendLine("select EVS_Ticker as 'Ticker', EVS_Soft_Maturity as 'Soft_Maturity', EVS_Expiry_Days as 'Expiry_Days', Convert(nvarchar,EVS_Strike *100)  AS 'Strike', EVS_Volatility_Bid as 'Volatility_Bid' , EVS_Volatility_Ask,EVS_ID, Convert(nvarchar,(EVS_Volatility_Bid +ISNULL( EVS_Volatility_Ask,EVS_Volatility_Bid))/2) as 'Volatility_Mid' ");
                StrSql.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface WITH(NOLOCK)");
                // The share filter takes precedence. When a share is named, only that ticker is
                // returned, whatever the exchange. When both are "All", no WHERE clause is added
                // and every row is returned.
                if (exchange != "All" && share == "All")
                {
                    StrSql.AppendLine(" where EVS_Ticker in (select Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK) where SettlementMode = '" + SqlQuote(exchange) + "')");
                }
                else if (share != "All")
                {
                    StrSql.AppendLine(" where EVS_Ticker = '" + SqlQuote(share) + "'");
                }
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// The check for each row runs as its own query while the statements are being collected.
        /// That check uses local variables rather than the StrSql field, so it does not reset the
        /// batch being built here.
        /// </summary>
        public bool DB_Insert_Volatility_Surface(EqVolGridData[] data)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (DB_Check_Volatility_Surface(data[i].EVS_ID.ToString()))
                    {
                        // The UPDATE rewrites ticker, maturity, expiry, strike and bid only.
                        // EVS_AD_ID and EVS_Volatility_Ask are left as they are.
                        StrSql.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface WITH (ROWLOCK)  ");
                        StrSql.AppendLine("SET EVS_Ticker ='" + SqlQuote(data[i].Ticker) + "'");
                        StrSql.AppendLine(",EVS_Soft_Maturity='" + SqlQuote(data[i].Soft_Maturity) + "'");
                        StrSql.AppendLine(",EVS_Expiry_Days='" + SqlQuote(data[i].Expiry_Days) + "'");
                        StrSql.AppendLine(",EVS_Strike='" + SqlQuote(data[i].Strike) + "'");
                        StrSql.AppendLine(",EVS_Volatility_Bid='" + SqlQuote(data[i].Volatility_Bid) + "' ");
                        StrSql.AppendLine("Where EVS_ID='" + SqlQuote(data[i].EVS_ID) + "'");
                        StrSql.AppendLine(" ");
                    }
                    else
                    {
                        StrSql.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface WITH (ROWLOCK)  ");
                        StrSql.AppendLine("(EVS_ID, EVS_AD_ID, EVS_Ticker, EVS_Soft_Maturity, EVS_Expiry_Days, EVS_Strike, EVS_Volatility_Bid ) VALUES (");
                        // New keys are taken as the current maximum plus one inside the statement
                        // itself. Because all statements run in one batch, each INSERT sees the
                        // rows added by the INSERTs before it.
                        StrSql.AppendLine("(select max(EVS_ID)+1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface WITH (ROWLOCK) ),(select max(EVS_AD_ID)+1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface WITH (ROWLOCK) ),'" + SqlQuote(data[i].Ticker) + "','" + SqlQuote(data[i].Soft_Maturity) + "','" + SqlQuote(data[i].Expiry_Days) + "'");
                        StrSql.AppendLine(",'" + SqlQuote(data[i].Strike) + "', '" + SqlQuote(data[i].Volatility_Bid) + "')");
                        StrSql.AppendLine(" ");
                    }
                }

                // The result is the accessor's ExecuteSQL result, passed on unchanged.
                if (objDBAccessor.ExecuteSQL(StrSql.ToString()) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns true when at least one row has this EVS_ID. The id is compared as a quoted
        /// literal.
        /// </summary>
        public bool DB_Check_Volatility_Surface(string id)
        {
            StringBuilder strSql = new StringBuilder();
            IFINIQDBAccess objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable masterData = new DataTable();

            try
            {
                strSql.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface  WITH (NOLOCK) ");
                strSql.AppendLine("Where EVS_ID='" + SqlQuote(id) + "'");
                masterData = objDBAccessor.GetDataTable(strSql.ToString());

                if (masterData != null && masterData.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSql = null;
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Builds and executes a DELETE for each id in the array, through a locally created
        /// accessor. An empty array runs nothing.
        /// </summary>
        public void DB_Delete_Volatility_Surface(string[] idArr)
        {
            StringBuilder strSql = new StringBuilder();
            IFINIQDBAccess objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
          
            try
            {
                for (int i = 0; i < idArr.Length; i++)
                {
                    strSql.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface ");
                    strSql.AppendLine("Where EVS_ID='" + SqlQuote(idArr[i]) + "'");
                    // The builder is not cleared between iterations, so each ExecuteSQL call sends
                    // every DELETE appended so far.
                    objDBAccessor.ExecuteSQL(strSql.ToString());
                }
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSql = null;
                objDBAccessor = null;
            }
        }

    }



}

/*
 * Backs the payoff what-if and back-testing screens by reading and writing simulated spot paths,
 * back-testing paths, note master and template master rows. Each public method puts a new
 * StringBuilder and a new accessor into the two shared fields, builds one SQL batch (or, in one
 * case, calls a stored procedure), and runs it through the accessor as a table, scalar or
 * non-query call. The finally block then sets both fields to null. Text values go into quoted
 * literals through SqlText, and unquoted numbers and id lists go through SqlNumber. Because the
 * fields are instance state, calls on one instance are meant to run one at a time.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
namespace PelroRio.DB_Provider.UCP_PayoffSimulationBasket
{
    /// <summary>
    /// Provider for the payoff what-if and back-testing screens. Every method builds its own
    /// statement and reads from or writes to the common database named by PELRORIO_DBN.
    /// </summary>
    class DB_UCP_PayoffSimulationBasket //DataBase related provider part
    {
        /// <summary>
        /// Holds the statement the running method is building. Every method replaces it at the
        /// start and nulls it in finally, so no SQL text carries over from one call to the next.
        /// </summary>
        StringBuilder StrSql = null;

        /// <summary>
        /// Holds the connection wrapper for the running call. It is fetched fresh from the factory
        /// for the common database in each method and dropped in finally, so a method never reuses
        /// another call's accessor.
        /// </summary>
        IFINIQDBAccess objDBAccessor = null;

        //Escapes a value placed inside a quoted SQL literal
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //Keeps only the characters of a number or a number list placed unquoted in SQL
        private static string SqlNumber(string value)
        {
            return value == null ? null : new string(value.Where(c => char.IsDigit(c) || c == ',' || c == '.' || c == ' ').ToArray());
        }

        //Load Scenario 
        public DataTable DB_GetRecords(string noteMaster, string sScenarioNo, string UserID)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Prepare the statement
                IDbDataParameter[] objParam;
                // The array is sized to the three values passed. Each name must match a parameter
                // of USP_GetRecords_Whatif, and all three are bound as strings, including the
                // scenario number.
                objParam = new IDbDataParameter[3];
                objParam[0] = objDBAccessor.GetINParameter("@NoteMasterID", noteMaster, DbType.String);
                objParam[1] = objDBAccessor.GetINParameter("@ScenarioNumber", sScenarioNo, DbType.String);
                objParam[2] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);
                return objDBAccessor.GetDataTableFromStProc("USP_GetRecords_Whatif", objParam);
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace. The
                // finally block still runs on the way out, as it does in every method here.
                throw;
            }
            finally
            {
                // Both fields are cleared on success and on failure, so a later call always starts
                // from a new builder and accessor.
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //Load Scenario Low
        public DataTable DB_GetRecords_Low(string noteMaster, string sScenarioNo)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Prepare the statement
                StrSql.Append("select '' as 'OutputSummary',Id,Asset,SimulationDay,Scenario1,Scenario2,Scenario3,Scenario4,Scenario5,Scenario6,Scenario7,Scenario8,Updated_At,Scenario_Summary,Note_Master_Id,Scenario_CurveName from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Simulated_Spot_Paths_Low WITH(NOLOCK)");
                // Both filters compare against quoted text, so the note id and the scenario number
                // are passed as strings even when they hold numbers.
                StrSql.Append("where note_master_id='").Append(SqlText(noteMaster)).AppendLine("'");
                StrSql.Append("and Scenario_No='").Append(SqlText(sScenarioNo)).AppendLine("'");
                // Sorting by id returns the path rows in stored row order.
                StrSql.AppendLine("order by id");
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //Load Scenario High
        public DataTable DB_GetRecords_High(string noteMaster, string sScenarioNo)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Prepare the statement
                StrSql.Append("select '' as 'OutputSummary',Id,Asset,SimulationDay,Scenario1,Scenario2,Scenario3,Scenario4,Scenario5,Scenario6,Scenario7,Scenario8,Updated_At,Scenario_Summary,Note_Master_Id,Scenario_CurveName from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Simulated_Spot_Paths_High WITH(NOLOCK)");
                StrSql.Append("where note_master_id='").Append(SqlText(noteMaster)).AppendLine("'");
                StrSql.Append("and Scenario_No='").Append(SqlText(sScenarioNo)).AppendLine("'");
                StrSql.AppendLine("order by id");

                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }


        //Gets The Product_Name and Note_Master_ID
        public DataTable DB_GetProductInfoByShareName(string NoteMasterId)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Joins each note to its template through Template_Id. This adds the template
                // code, name, id and what-if prefix to the product name of every note in the list.
                StrSql.Append("select nm.Product_name,  tm.template_code ,nm.note_master_id ,tm.What_If_Prefix,tm.Template_name,tm.Template_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. Note_Master NM WITH(NOLOCK) join").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. Template_Master TM WITH(NOLOCK)  on tm.Template_Id = nm.Template_ID ");
                // The id list is placed unquoted inside IN. For example, "101,102" gives "in
                // (101,102 )", and the rows come back with the highest note id first.
                StrSql.Append(" where NM.note_master_id in (").Append(SqlNumber(NoteMasterId)).AppendLine(" ) order by nm.note_master_id desc");

                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public DataTable DB_GetNoteMastersForCurrentDate(string noOfShares, string shareName)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.Append("select Note_Master_Id,Asset from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master with (nolock) where tenor between 252 and 366 and trade_date = CONVERT(date,GETDATE())  ");
                // The share count is the number of commas plus one. For "A,B,C" it is 5 - 3 + 1 =
                // 3. A null Asset makes len(asset) null, so that row never matches. noOfShares is
                // compared as a quoted value, which SQL Server converts to the integer type of the
                // count.
                StrSql.Append(" and  len(asset) -( len(replace( ISNULL(Asset,''),',',''))) + 1 = '").Append(SqlText(noOfShares)).AppendLine("'");
                // The LIKE pattern wraps the name in %, so it is a substring match. "ABC" also
                // matches an asset such as "XABCY,DEF".
                StrSql.Append("AND asset like '%").Append(SqlText(shareName)).Append("%' ");
                StrSql.Append(" order by note_master_id desc ");
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public DataTable DB_GetNoteMastersForCurrentDate_PayoffWhatIf(string noOfShares, string shareName, string tradeDate, string tenor, string AssetType)
        {
            StrSql = new StringBuilder();
            string[] shareList = null;
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                if (AssetType == "FX")
                {
                    // The trade date is passed as quoted text, and CONVERT parses it into a date
                    // on the server.
                    StrSql.Append("select top 6 Note_Master_Id,NM_SN_Code_All as Asset from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master with (nolock) where trade_date = CONVERT(date,'" + SqlText(tradeDate) + "')");
                    // The tenor is compared unquoted after SqlNumber, so here it must be a plain
                    // number, for example "365".
                    StrSql.Append(" AND tenor = " + SqlNumber(tenor) + "");

                    StrSql.Append(" AND NM_SN_Code_All like '%").Append(SqlText(shareName)).Append("%'");
                    StrSql.Append(" order by note_master_id desc ");
                }
                else
                {
                    // Every name in the comma-separated list becomes its own LIKE condition, so a
                    // note must contain all of them. With "AAA,BBB" and noOfShares "2", two LIKE
                    // clauses are added and the share count must equal 2. noOfShares must not
                    // exceed the number of names, or indexing shareList throws. Convert.ToInt32
                    // turns a null count into 0, which adds no LIKE clause.
                    shareList = shareName.Split(',');

                    StrSql.Append("select top 6 Note_Master_Id,Asset from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master with (nolock) where trade_date = CONVERT(date,'" + SqlText(tradeDate) + "')");
                    for (int i = 0; i < Convert.ToInt32(noOfShares); i++)
                    {
                        StrSql.Append(" AND asset like '%").Append(SqlText(shareList[i])).Append("%'");
                    }
                    StrSql.Append("AND tenor = " + SqlNumber(tenor) + "");
                    // The same comma-count formula as in DB_GetNoteMastersForCurrentDate, but
                    // compared unquoted against the SqlNumber form of noOfShares. The loop count
                    // and this check therefore use the same value.
                    StrSql.Append("AND len(Asset) -(len(replace(ISNULL(Asset, ''), ',', ''))) + 1 =" + SqlNumber(noOfShares) + "");
                    StrSql.Append(" order by note_master_id desc ");

                }
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        public DataTable DB_GetNoteMastersForBackDate(string noOfShares, string shareName, string startDate, string endDate)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.Append("select Note_Master_Id,Asset from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master with (nolock) where tenor between 252 and 366 ");
                StrSql.Append("and trade_date BETWEEN '").Append(SqlText(startDate)).Append("'  AND '").Append(SqlText(endDate)).Append("'");
                StrSql.Append(" and  len(asset) -( len(replace( ISNULL(Asset,''),',',''))) + 1 = '").Append(SqlText(noOfShares)).AppendLine("'");
                StrSql.Append("AND asset like '%").Append(SqlText(shareName)).Append("%' ");
                StrSql.Append(" order by note_master_id desc ");
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        public DataTable DB_GetRecordsBacktesting(string strTemplateName, string strShareName, string strDate)

        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StrSql.Append("select '' as 'OutputSummary','' as 'Date',Id,Asset,SimulationDay,Scenario1,Scenario2,Scenario3,Scenario4,Scenario5,Scenario6,Scenario7,Scenario8,Scenario9,Scenario10,Updated_At,Scenario_Summary,TemplateName,dateString from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..BackTesting_Spot_Paths WITH(NOLOCK)");
                StrSql.Append("where TemplateName='").Append(SqlText(strTemplateName)).AppendLine("'");
                // A name with no semicolon, or with any comma or colon, takes the single-asset
                // branch. Only a name that has a semicolon and neither a comma nor a colon takes
                // the else branch, which drops the asset filter. For example, "A;B" goes to else,
                // while "A;B,C" and "ABC" filter by Asset.
                if (strShareName.Contains(";") != true || strShareName.Contains(",") == true || strShareName.Contains(":") == true)
                {
                    StrSql.Append("and Asset='").Append(SqlText(strShareName)).AppendLine("' ");
                    // Only rows whose Updated_At equals today's date are returned, so paths stored
                    // on an earlier day do not appear.
                    StrSql.AppendLine("and Updated_At=CONVERT(date,getdate() )");
                    // In the single-asset branch the latest simulation day comes first. The else
                    // branch orders by id instead.
                    StrSql.AppendLine("order by SimulationDay desc");
                }
                else
                {
                    StrSql.AppendLine("and Updated_At=CONVERT(date,getdate() )");
                    StrSql.AppendLine(" ORDER BY id");
                }
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public bool DB_InsertFreehandCurve_Scenario(string strScenarioCount, string[] arrStrike, string[] strId)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int i = 0; i < strId.Length; i++)
                {
                    StrSql.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Simulated_Spot_Paths WITH (ROWLOCK) ");
                    // The column number is one more than strScenarioCount. For example, "3" writes
                    // to Scenario4. The number is recomputed on each pass of the loop, but it is
                    // the same for every id.
                    StrSql.Append("Set Scenario" + (Convert.ToInt32(SqlNumber(strScenarioCount)) + 1).ToString()).Append(" ='").Append(SqlText(arrStrike[i])).AppendLine("'");
                    StrSql.Append("Where Id ='").Append(SqlText(strId[i])).AppendLine("'");
                }
                // The result is whatever ExecuteSQL reports for the whole batch. The individual
                // UPDATEs are not checked one by one.
                if (objDBAccessor.ExecuteSQL(StrSql.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //Gets the assigned Scenarion CurveName.
        public string DB_GetScenarion_Data(string strNoteMasterId, string sScenarioNo, string userID)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This prelude appears in several methods. @UserID starts as the caller's id, and
                // the template's private flag is read through dbo.Read_private_what_if_flag. A
                // null or 'N' flag resets @UserID to null. The final condition then passes every
                // row, so the user filter only applies to private templates.
                StrSql.AppendLine(" Declare @UserID nvarchar(50)");
                StrSql.AppendLine(" set @UserID = '" + SqlText(userID) + "'");
                StrSql.AppendLine(" Declare @privateFlag nvarchar(20)");

                // Here the note id is placed unquoted through SqlNumber inside the template
                // lookup. The outer filter further down compares it as quoted text.
                StrSql.AppendLine(" select @privateFlag = dbo.Read_private_what_if_flag((select template_id from Note_master with(nolock) where Note_master_id = " + SqlNumber(strNoteMasterId) + "))");

                StrSql.AppendLine("IF isnull(@privateFlag,'N')= 'N'");
                StrSql.AppendLine("  begin");
                StrSql.AppendLine("      set @UserID = null");
                StrSql.AppendLine(" end");
                StrSql.Append("select top 1[Scenario_CurveName] from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Simulated_Spot_Paths WITH(NOLOCK)");
                StrSql.Append("Where Scenario_No='").Append(SqlText(sScenarioNo)).AppendLine("'");
                StrSql.Append("and Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                // A null @UserID, or an empty userID, makes isnull(@UserID,'') equal '', so rows
                // from any user match. Otherwise only rows with Updated_By equal to the user
                // match. For example, with a private template and user "u1", rows updated by "u2"
                // are skipped.
                StrSql.AppendLine("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')");
                // The scalar is converted with ToString, so a DBNull curve name comes back as an
                // empty string.
                return objDBAccessor.ExecuteScalar(StrSql.ToString(), "").ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //individually delete the scenarion
        public bool DB_DeleteScenarion(string strNo, string strNoteMasterId, string userID)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.AppendLine(" Declare @UserID nvarchar(50)");
                StrSql.AppendLine(" set @UserID = '" + SqlText(userID) + "'");
                StrSql.AppendLine(" Declare @privateFlag nvarchar(20)");

                StrSql.AppendLine(" select @privateFlag = dbo.Read_private_what_if_flag((select template_id from Note_master with(nolock) where Note_master_id = " + SqlNumber(strNoteMasterId) + "))");

                StrSql.AppendLine("IF isnull(@privateFlag,'N')= 'N'");
                StrSql.AppendLine("  begin");
                StrSql.AppendLine("      set @UserID = null");
                StrSql.AppendLine(" end");
                // Uses the same private-flag prelude, then removes every path row of the scenario
                // for that note. For a private template, only the rows the given user updated are
                // removed.
                StrSql.Append("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Simulated_Spot_Paths");
                StrSql.Append("Where Scenario_No='").Append(SqlText(strNo)).AppendLine("'");
                StrSql.Append("and Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                StrSql.AppendLine("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')");
                if (objDBAccessor.ExecuteSQL(StrSql.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public string DB_UsedForDocgen(string strNoteMasterId)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.Append("select misc5 from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_master WITH(NOLOCK)");
                StrSql.Append("where Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                string sMis5 = objDBAccessor.ExecuteStringScalar(StrSql.ToString(), "");
                return sMis5;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        //strScenarionNo = ScenarioNo used for Docgen
        //blFlag=true insert into db 
        //        false = delete from column
        public bool DB_InsertForDocgen(string strScenarionNo, string strNoteMasterID, bool blFlag)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Adding uses two branches because, in T-SQL, Misc5 plus text yields null when
                // Misc5 is null. A null misc5 is set to "n," and an existing value has "n,"
                // appended. For example, null becomes "4," and then "4,7,". Nothing checks for
                // duplicates, so adding 4 twice gives "4,4,".
                if (blFlag == true)
                {
                    StrSql.Append("if ((select  misc5 from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master WITH(NOLOCK) where Note_Master_Id='").Append(SqlText(strNoteMasterID)).AppendLine("') is null)");
                    StrSql.AppendLine("begin");
                    StrSql.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master WITH (ROWLOCK)");
                    StrSql.Append("Set misc5= '").Append(SqlText(strScenarionNo)).AppendLine("' + ',' ");
                    StrSql.Append("Where Note_Master_Id='").Append(SqlText(strNoteMasterID)).AppendLine("'");
                    StrSql.AppendLine("end");
                    StrSql.AppendLine("else");
                    StrSql.AppendLine("begin");
                    StrSql.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master WITH (ROWLOCK)");
                    StrSql.Append("Set misc5= Misc5 +'").Append(SqlText(strScenarionNo)).AppendLine("' + ',' ");
                    StrSql.Append("Where Note_Master_Id='").Append(SqlText(strNoteMasterID)).AppendLine("'");
                    StrSql.AppendLine("end");
                }
                else
                {
                    StrSql.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master WITH (ROWLOCK)");
                    // Removal drops every occurrence of the text "n," from misc5. For example,
                    // removing 7 from "4,7," leaves "4,". A null misc5 stays null, because REPLACE
                    // on null returns null.
                    StrSql.Append("Set misc5  = REPLACE(misc5,'").Append(SqlText(strScenarionNo)).AppendLine(",', '')");
                    StrSql.Append("Where Note_Master_Id='").Append(SqlText(strNoteMasterID)).AppendLine("'");
                }

                if (objDBAccessor.ExecuteSQL(StrSql.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //Gets the Max (Scenario_No)
        public string Db_GetMaxScenarioNo(string strNoteMasterId)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ISNULL turns the result of a note with no path rows into 1. The result is
                // therefore "1" both when no scenario exists and when the highest scenario is 1.
                StrSql.Append("select ISNULL(MAX(Scenario_No),1) Scenario_No from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Simulated_Spot_Paths WITH(NOLOCK) ");
                StrSql.Append("Where  Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                return objDBAccessor.ExecuteScalar(StrSql.ToString(), "").ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        public string Db_GetMaxScenarioNoBackTest(string strNoteMasterId)
        {
            //DB record fetch object
            try
            {
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Same as Db_GetMaxScenarioNo but over the back-testing paths. It also defaults to
                // 1 when no row exists, and the column is left unnamed.
                StrSql.Append("select ISNULL(MAX(Scenario_No),1) from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..BackTesting_Spot_Paths WITH(NOLOCK)");
                StrSql.Append("Where  Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                return objDBAccessor.ExecuteScalar(StrSql.ToString(), "").ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //Gets the Share List
        public string Db_GetShareNameList(string strNoteMasterId)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.Append("select NM_Sn_Code_All from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_Master WITH(NOLOCK)");
                StrSql.Append("Where Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                string strShareList;
                // The query is run once to test for DBNull and, if the value is not DBNull, run
                // again to read it. A null share list comes back as an empty string.
                if (Convert.IsDBNull(objDBAccessor.ExecuteScalar(StrSql.ToString(), "")))
                {
                    strShareList = "";
                }
                else
                {
                    strShareList = objDBAccessor.ExecuteScalar(StrSql.ToString(), "").ToString();
                }
                return strShareList;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        //Gets the Share List For BackTest
        public string Db_GetShareNameListBackTest(string strScenerioNo, string strNoteMasterId, string strShareList, bool blflag)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // When blflag is true the list comes from the note's NM_Sn_Code_All. Otherwise it
                // is the Asset of one back-testing path row for the given note and scenario.
                if (blflag == true)
                {
                    StrSql.Append("select NM_Sn_Code_All from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_Master WITH(NOLOCK)");
                    StrSql.Append("Where  Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                }
                else
                {

                    StrSql.Append("select top 1 Asset from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..BackTesting_Spot_Paths WITH(NOLOCK)");
                    StrSql.Append("Where  Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                    StrSql.Append("and Scenario_No='").Append(SqlText(strScenerioNo)).AppendLine("'");
                }

                // As in Db_GetShareNameList, a DBNull result becomes an empty string, and a
                // non-null result is read by running the same query a second time.
                if (Convert.IsDBNull(objDBAccessor.ExecuteScalar(StrSql.ToString(), "")))
                {
                    strShareList = "";
                }
                else
                {
                    strShareList = objDBAccessor.ExecuteScalar(StrSql.ToString(), "").ToString();
                }
                return strShareList;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public DataTable DB_GetTenor(string strNoteMasterId)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.Append("select tenor,Trade_Date from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. Note_Master WITH(NOLOCK)");
                StrSql.Append("where Note_Master_Id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public string DB_GetKIKOValues(string strNoteMasterId, bool AbsoluteSpot)
        {
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql = new StringBuilder();
                DataTable strNoteParameterMaster = new DataTable();
                StrSql.Append("select ScenarioParameters from  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_master WITH(NOLOCK)");
                StrSql.Append("where note_master_id='").Append(SqlText(strNoteMasterId)).AppendLine("'");
                string strScenarioParam = objDBAccessor.GetDataTable(StrSql.ToString()).Rows[0]["ScenarioParameters"].ToString();

                return strScenarioParam;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public string DB_GetTemplateCode(string strTemplateID)
        {
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable strTemplateMaster = new DataTable();
                StrSql = new StringBuilder();
                StrSql.Append("select Template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..template_master WITH(NOLOCK)");
                StrSql.Append("where template_id = '").Append(SqlText(strTemplateID)).AppendLine("'");
                string strTemplateCode = objDBAccessor.GetDataTable(StrSql.ToString()).Rows[0]["Template_Code"].ToString();
                return strTemplateCode;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public string DB_GetWhatIfCSV(string sTemplateID)
        {
            string strcsvWhatIf = string.Empty;
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.Append("select What_If_Prefix from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..template_master with(nolock) ");
                StrSql.Append("where Template_Id='").Append(SqlText(sTemplateID)).AppendLine("'");
                strcsvWhatIf = objDBAccessor.ExecuteStringScalar(StrSql.ToString(), "");

                if (strcsvWhatIf == "")
                {
                    return "";
                }
                else
                {
                    return strcsvWhatIf;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        //Gets the what if prefix value parameter from template master given template code
        public DataTable DB_GetWhatIfCSVFromTemplateCode(string sTemplateCodeSingle, string sTemplateCodeBasket)
        {
            List<string> templateCodeList = new List<string>();
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable strcsvWhatIf = new DataTable();
                StrSql.Append("select What_If_Prefix from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..template_master with(nolock) ");
                // Both codes are quoted into one IN list, so the table holds a What_If_Prefix row
                // for each template whose code matches either argument.
                StrSql.Append("where template_code in  ( ").Append("'").Append(SqlText(sTemplateCodeSingle)).Append("'").Append(",").Append("'").Append(SqlText(sTemplateCodeBasket)).AppendLine("')");
                return objDBAccessor.GetDataTable(StrSql.ToString());

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        //Gets the What If Currency 
        public string DB_GetWhatIfCurrency(string sNoteMasterID)
        {
            // Reads the note's Currency through ExecuteStringScalar.
            string strcsvWhatIfCurrency = string.Empty;
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.Append("select Currency from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master with(nolock) ");
                StrSql.Append("where Note_Master_ID ='").Append(SqlText(sNoteMasterID)).AppendLine("'");
                strcsvWhatIfCurrency = objDBAccessor.ExecuteStringScalar(StrSql.ToString(), "");
                if (strcsvWhatIfCurrency == "")
                {
                    return "";
                }
                else
                {
                    return strcsvWhatIfCurrency;
                }
            }
            catch (Exception)
            {
                // Unlike the other methods, this one returns an empty string on any exception
                // instead of rethrowing. A database failure therefore looks the same to the caller
                // as a note with no currency.
                return "";
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
        //Insert the scenario parameters on Scenario_MAster table on SQL
        public bool DB_InsertScenarioParameters(string SM_ScenarioCode, string SM_ScenarioName, string SM_ScenarioDescription, string SM_Curvename,
           float SM_Vol, float SM_Target)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The whole insert is wrapped in BEGIN and END as one batch.
                StrSql.AppendLine(" BEGIN");
                StrSql.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..scenario_Master (SM_ScenarioCode,SM_ScenarioName,SM_ScenarioDescription,SM_Curvename,SM_Vol,SM_Target");
                // The two float values are turned into text with the current culture's ToString
                // and sent as quoted literals, which the server converts to the column types.
                StrSql.Append(") VALUES ('" + SqlText(SM_ScenarioCode) + "','" + SqlText(SM_ScenarioName) + "','" + SqlText(SM_ScenarioDescription) + "','" + SqlText(SM_Curvename) + "','" + SM_Vol + "','" + SM_Target + "')");
                StrSql.AppendLine(" END");

                if (objDBAccessor.ExecuteSQL(StrSql.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public bool DB_InsertNewScenarioCurveName(string scenarioCurveName, int scenarioNo, int noteMasterID, string userID)
        {
            try
            {
                //DB record fetch object
                StrSql = new StringBuilder();
                //assign a database handle
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.AppendLine(" BEGIN");
                StrSql.AppendLine(" Declare @UserID nvarchar(50)");
                StrSql.AppendLine(" set @UserID = '" + SqlText(userID) + "'");
                StrSql.AppendLine(" Declare @privateFlag nvarchar(10)");
                StrSql.AppendLine(" select @privateFlag = dbo.Read_private_what_if_flag((select template_id from Note_master with(nolock) where Note_master_id = " + noteMasterID.ToString() + "))");
                StrSql.AppendLine("IF isnull(@privateFlag,'N')= 'N'");
                StrSql.AppendLine("  begin");
                StrSql.AppendLine("      set @UserID = null");
                StrSql.AppendLine(" end");
                StrSql.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..simulated_spot_paths SET Scenario_CurveName = ");
                StrSql.Append(" '").Append(SqlText(scenarioCurveName)).Append("'");
                StrSql.Append("Where Note_Master_Id = " + noteMasterID + " AND Scenario_No = '" + scenarioNo + "' ");
                StrSql.AppendLine("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')");
                StrSql.Append(" END");

                if (objDBAccessor.ExecuteSQL(StrSql.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public DataTable DB_GetScenariosFromSM(string term)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.Append("select SM_ScenarioCode,SM_ScenarioName,SM_ScenarioDescription,SM_Curvename,SM_Vol,SM_Target from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. Scenario_Master WITH(NOLOCK)").Append(" where SM_ScenarioName like '%").Append(SqlText(term)).AppendLine("%'");
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public string DB_GetAbsKO(string noteMaster)
        {
            //DB record fetch object
            try
            {
                string strInitialSpot = string.Empty;
                StrSql = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.Append("select Current_Spot from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. note_Master WITH(NOLOCK)");
                StrSql.Append("where note_master_id='").Append(SqlText(noteMaster)).AppendLine("'");
                return objDBAccessor.ExecuteStringScalar(StrSql.ToString(), "");

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        public string DB_GetTemplateIDFromNMID(string noteMaster)
        {

            try
            {
                DataTable strInitialSpot = new DataTable();
                StrSql = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.Append("select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. note_Master WITH(NOLOCK)");
                StrSql.Append("where note_master_id='").Append(SqlText(noteMaster)).AppendLine("'");
                strInitialSpot = objDBAccessor.GetDataTable(StrSql.ToString());
                if (strInitialSpot == null)
                {
                    return null;
                }

                // The row count check comes before Rows[0] is read, so an unknown id returns null
                // here instead of throwing as DB_GetTemplateCode does.
                if (strInitialSpot.Rows.Count != 1 || strInitialSpot.Rows[0][0] == System.DBNull.Value)
                {
                    return null;
                }

                return strInitialSpot.Rows[0][0].ToString();

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }
    }

}

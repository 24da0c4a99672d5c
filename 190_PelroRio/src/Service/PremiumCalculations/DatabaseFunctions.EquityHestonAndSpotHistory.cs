/*
 * Reads and writes pricing inputs kept in the common and rates databases: basket correlation text,
 * Heston calibration parameters, index fixing history, simulated spot paths, note currency,
 * yield-curve rates and volatility surfaces. Most methods follow one sequence: get an accessor
 * from PELRORIO_DB_FACTORY, build SQL in a StringBuilder using the database name from
 * PELRORIO_DBN, add parameters, then run it through the accessor. Single-value reads go through
 * GetStringScalarWithParams, which returns "" when there is no value. The accessor, SQL builder
 * and parameter list are instance members that each method reassigns at its start, and several
 * methods set them back to null in finally. Errors are wrapped in PelroRioServiceException, except
 * in VolData and GetAAPLVol, which rethrow the caught exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {
        /// <summary>
        /// This function is to return the correlation matrix csv value from  Db that is consituents up to 5  while parsing the parameters if not available empty string will be passed
        /// </summary>
        /// <param name="shareCode1"></param>
        /// <param name="shareCode2"></param>
        /// <param name="shareCode3"></param>
        /// <param name="shareCode4"></param>
        /// <param name="shareCode5"></param>
        /// <param name="strTenorDays"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>

        public string DB_CorrelationCSV(string shareCode1, string shareCode2, string shareCode3, string shareCode4, string shareCode5, string strTenorDays, int cnt)
        {
            // Null share codes and a null tenor are sent as "", so the database function always
            // gets all seven arguments; for a two-asset basket, codes 3 to 5 can be passed as null
            // and arrive as "". The result is the function's single value as text, or "" when it
            // returns NULL.
            try
            {
                // GetStringScalarWithParams reads this oConn member rather than taking an
                // accessor, so it has to be assigned before that call.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.Append("SELECT ").Append(PELRORIO_DBN.Instance().CommonDBName).
                    Append(".dbo.Get_CorrelationCSV_Generic(@ShareCode1,@ShareCode2,@ShareCode3,@ShareCode4,@ShareCode5,@TenorDays,@Count)");

                ParamList.Add(oConn.GetINParameter("@ShareCode1", shareCode1 ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@ShareCode2", shareCode2 ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@ShareCode3", shareCode3 ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@ShareCode4", shareCode4 ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@ShareCode5", shareCode5 ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@TenorDays", strTenorDays ?? "", DbType.String));
                // The count goes in as text under a string parameter type, e.g. 3 is sent as "3".
                ParamList.Add(oConn.GetINParameter("@Count", cnt.ToString(), DbType.String));

                return GetStringScalarWithParams(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// The Below Method insert the Heston Calibration Parameters in to the Table
        /// </summary>
        /// <param name="IndexCode"></param>
        /// <param name="HestonParams"></param>
        /// <param name="Method"> 0/1 based on PDE/MONTECARLO</param>
        public bool InserEquityHestonParams(string IndexCode, String HestonParams, String Method)
        {
            // Upserts one HestonParams row keyed by Index_Code and Method, with both branches in a
            // single batch run by one ExecuteSQL call.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();

                // The update branch runs only when a row already exists; on this path Updated_At
                // is stored as a date only, while the insert branch below stores the full current
                // date and time.
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..HestonParams with (nolock) WHERE Index_Code=@Index_Code AND Method = @Method)");
                strSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..HestonParams  With (RowLock) ");
                strSQL.AppendLine(" Set Kappa = @Kappa,");
                strSQL.AppendLine(" Theta = @Theta,");
                strSQL.AppendLine(" Sigma = @Sigma,");
                strSQL.AppendLine(" V0 = @V0,");
                strSQL.AppendLine(" Rho = @Rho,");
                strSQL.AppendLine(" Updated_At = CONVERT(DATE,GETDATE()),");
                strSQL.AppendLine(" ObjFun_Value = @ObjFun_Value");
                strSQL.AppendLine(" WHERE Index_Code=@Index_Code ");
                strSQL.AppendLine(" AND ");
                strSQL.AppendLine(" Method = @Method");
                strSQL.AppendLine(" END");

                // This second existence check runs after the update, so it is false whenever the
                // update branch ran, and only one branch writes to the table.
                strSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..HestonParams with (nolock) WHERE Index_Code=@Index_Code AND Method = @Method) ");
                strSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..HestonParams (Index_Code,Kappa,Theta,Sigma,V0,Rho,Updated_At,ObjFun_Value, Method) VALUES(@Index_Code, @Kappa,@Theta,@Sigma,@V0,@Rho,CONVERT(DATETIME,GETDATE()), @ObjFun_Value, @Method) END");

                ParamList.Add(oConn.GetINParameter("@Index_Code", IndexCode, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, DbType.String));
                // HestonParams must hold at least six comma-separated values in this order: Kappa,
                // Theta, Sigma, V0, Rho, objective-function value. Fewer than six throws
                // IndexOutOfRangeException, which is wrapped as PelroRioServiceException.
                ParamList.Add(oConn.GetINParameter("@Kappa", HestonParams.Split(',')[0], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta", HestonParams.Split(',')[1], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma", HestonParams.Split(',')[2], DbType.String));
                ParamList.Add(oConn.GetINParameter("@V0", HestonParams.Split(',')[3], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho", HestonParams.Split(',')[4], DbType.String));
                ParamList.Add(oConn.GetINParameter("@ObjFun_Value", HestonParams.Split(',')[5], DbType.String));

                // Returns whatever ExecuteSQL reports for the batch.
                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// The below method retreieves the Heston Parameters from Table for the Heston Calibration Parameters in to the Table
        /// </summary>
        /// <param name="Method">0/1 Based on PDE/MONTECARLO</param>
        /// <param name="IndexCode"></param>
        /// <returns></returns>
        public string RetrieveEquityHestonParams(String Method, String IndexCode)
        {
            // Builds one text value "Kappa,Theta,Sigma,V0,Rho" from the row for the given Method
            // and index. That is five fields, one fewer than InserEquityHestonParams takes,
            // because the objective-function value is not read back. Note that the arguments come
            // in the order Method then IndexCode, the reverse of the insert method. When there is
            // no matching row the result is "".
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("  select (");
                strSQL.AppendLine(" Convert(nvarchar,Kappa) + ',' ");
                strSQL.AppendLine("  + convert(nvarchar,Theta)+ ','");
                strSQL.AppendLine("  + convert(nvarchar,Sigma)+ ',' ");
                strSQL.AppendLine(" + convert(nvarchar,V0)+ ','");
                strSQL.AppendLine(" + convert(nvarchar,Rho)");
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..HestonParams where Index_Code = @Index_Code AND Method = @Method");

                ParamList.Add(oConn.GetINParameter("@Index_Code", IndexCode, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, DbType.String));
                // Any value in the first column of the first row is returned as text; further
                // matching rows are ignored.
                return GetStringScalarWithParams(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the IH_Fixing_Value rows for every index whose code contains indexName, with
        /// fixing dates from tradeDate to midLifeDate inclusive, compared by day. Returns null when
        /// nothing matches, so callers need to check only for null and never for an empty table.
        /// </summary>
        public DataTable GetSpotFromIndexHistory(string indexName, string tradeDate, string midLifeDate)
        {
            
            DataTable oDT = null;
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT IH_Fixing_Value  from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE IH_IM_ID in (");
                strSQL.AppendLine("SELECT IM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master" + DB_Com_Methods.WNLC());
                // The wildcards on both sides make this a substring match, so a short name can
                // pull in fixings from several indices, and the fixings of all of them come back
                // together.
                strSQL.AppendLine("WHERE IM_Index_Code LIKE '%' + @IndexName + '%')");
                // The two dates are put into the SQL text as dd-mm-yyyy, which matches style 105
                // used by the conversion.
                strSQL.AppendLine("AND CONVERT(Date,IH_Fixing_Date) >= CONVERT(Date,'" + Convert.ToDateTime(tradeDate).ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) + "',105)");
                strSQL.AppendLine("AND CONVERT(Date,IH_Fixing_Date) <= CONVERT(Date,'" + Convert.ToDateTime(midLifeDate).ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) + "',105)");

                // The name is trimmed before matching; a null indexName throws here and surfaces
                // as PelroRioServiceException.
                ParamList.Add(oConn.GetINParameter("@IndexName", indexName.ToString().Trim(), DbType.String));

                oDT = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                // An empty result and a null result are both turned into null.
                if (oDT != null)
                {
                    if (oDT.Rows.Count > 0)
                        return oDT;
                    else
                        return null;
                }
                else
                { return null; }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clears the shared members so the next method starts from fresh ones.
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        //The below Function To Update the Spot Path for low void Flag
        public Boolean UpdateSimulatedSpotData_Low(string noteMasterID, string asset, string[] scenariosArray, string outputSummary, int tenor, int scenario_no,
                                                string scenarioDetails, string initialSpots, string DateString, string Scenario_CurveName, string TemplateName, bool historyFlag, bool AbsoluteSpot, string UserID)
        {
            // Replaces the stored low-flag simulated paths for one note, asset and scenario number
            // in a single SQL batch: an optional delete, then one insert per simulation day. Each
            // row stores every path as a percentage of that path's initial spot.
            double output = 0.0;
            try
            {
                oLogger.LogDebugMessage("Start of Update Simulated Spot path Low");
                oLogger.LogDebugMessage("Note Master ID = " + noteMasterID);

                // The j-th entry here is the initial spot for the j-th path in scenariosArray, so
                // this list needs at least as many entries as there are paths.
                string[] initSpotArray = initialSpots.Split(',');
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();


                // @privateFlag decides whether the delete is limited to rows written by the
                // current user.
                strSQL.AppendLine(" Declare @privateFlag nvarchar(10)"); //REGR1781
                // The delete block runs only if the table already holds any row for this asset.
                strSQL.AppendLine("IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths_Low" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Asset = @asset)");
                strSQL.AppendLine("BEGIN");
                // The flag is read through the note's template. When it is NULL or 'N', @UserID is
                // set to NULL for the rest of the batch. The delete then matches rows from every
                // user, and the inserts below also write NULL to Updated_By.
                strSQL.AppendLine("   select @privateFlag = dbo.Read_private_what_if_flag((select template_id from Note_master with(nolock) where Note_master_id = @NoteMasterID))");//REGR1781
                strSQL.AppendLine("IF isnull(@privateFlag,'N')= 'N'");//REGR1781
                strSQL.AppendLine("  begin");//REGR1781
                strSQL.AppendLine("      set @UserID = null");//REGR1781
                strSQL.AppendLine(" end");//REGR1781
                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths_Low " + DB_Com_Methods.WRLC());        //REGR887
                // Rows with a NULL Scenario_No are removed along with the rows for this scenario
                // number.
                strSQL.AppendLine("WHERE Note_Master_ID = @noteMasterID  AND Asset = @asset AND (Scenario_No = @scenario_no OR Scenario_No IS NULL)");
                strSQL.AppendLine("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')");//REGR1781

                strSQL.AppendLine("END");

                // Every entry in scenariosArray is taken to hold as many comma-separated values as
                // the first, so the first one sets the number of simulation days. A shorter entry
                // makes the inner loop throw IndexOutOfRangeException, which surfaces as
                // PelroRioServiceException.
                int scenarioLength = scenariosArray[0].Split(',').Length;

                // Each i is one simulation day, written into SimulationDay as a literal number
                // starting at 0.
                for (int i = 0; i < scenarioLength; i++)
                {
                    strSQL.AppendLine("INSERT INTO");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths_Low");
                    strSQL.AppendLine("(Note_Master_Id,Asset,SimulationDay,Scenario1,Scenario2,Scenario3,Scenario4,Scenario5,Scenario6,Scenario7,Scenario8,Updated_at,Scenario_Summary,Scenario_No,Scenario_CurveName,Updated_By)");  //REGR1781
                    strSQL.AppendLine("VALUES");
                    strSQL.AppendLine("(@noteMasterID, @asset, " + i.ToString() + ", ");   //REGR1781
                    // Writes one value per path in the order of scenariosArray, so the first path
                    // fills Scenario1, the second fills Scenario2, and so on.
                    for (int j = 0; j <= scenariosArray.Length - 1; j++)
                    {
                        // Gives the day-i spot as a percentage of the initial spot; with an
                        // initial spot of 100, a spot of 105 is stored as 105 and a spot of 95 as
                        // 95. With an initial spot of 200, a spot of 210 gives 210*100/200 = 105.
                        // Both strings are parsed with the current culture.
                        output = Convert.ToDouble(scenariosArray[j].Split(',')[i]) * 100 / Convert.ToDouble(initSpotArray[j]);
                        strSQL.AppendLine(output.ToString() + ",");
                    }

                    // Pads the row to the eight Scenario columns with zeros; with three paths, k
                    // runs from 3 to 7 and adds five zeros. This means scenariosArray can hold at
                    // most eight paths.
                    for (int k = scenariosArray.Length; k <= 7; k++)
                    {
                        strSQL.AppendLine("0,");
                    }

                    // The trailing values fill Updated_at, Scenario_Summary, Scenario_No,
                    // Scenario_CurveName and Updated_By, in that order, from the current time,
                    // outputSummary, scenario_no, scenarioDetails and UserID.
                    strSQL.AppendLine("CONVERT(DATETIME,GETDATE()), @outputSummary, @scenario_no, @scenarioDetails,@UserID)"); //REGR1781

                }

                // The parameters are added after the text is built and are shared by the delete
                // and by every insert in the batch.
                ParamList.Add(oConn.GetINParameter("@asset", asset, DbType.String));
                ParamList.Add(oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenario_no", scenario_no.ToString(), DbType.String));
                ParamList.Add(oConn.GetINParameter("@outputSummary", outputSummary, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenarioDetails", scenarioDetails, DbType.String));
                ParamList.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));       //REGR1781	
                // The delete and all the inserts go to the database in this one call.
                Boolean success = oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
                oLogger.LogDebugMessage("End of Update Simulated Spot path Low");
                return success;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clears the shared members so the next method starts from fresh ones.
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        //The below Function To Update the Spot Path for high void Flag
        public Boolean UpdateSimulatedSpotData_High(string noteMasterID, string asset, string[] scenariosArray, string outputSummary, int tenor, int scenario_no,
                                                string scenarioDetails, string initialSpots, string DateString, string Scenario_CurveName, string TemplateName, bool historyFlag, bool AbsoluteSpot, string UserID)
        {
            // Works the same way as UpdateSimulatedSpotData_Low, but against
            // Simulated_Spot_Paths_High: the same conditional delete keyed on the private flag,
            // and the same per-day inserts stored as percentages of the initial spots.
            double output = 0.0;
            try
            {
                oLogger.LogDebugMessage("Start of Update Simulated Spot path High");
                oLogger.LogDebugMessage("Note Master ID = " + noteMasterID);

                string[] initSpotArray = initialSpots.Split(',');
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine(" Declare @privateFlag nvarchar(10)"); //REGR1781
                strSQL.AppendLine("IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths_High" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Asset = @asset)");
                strSQL.AppendLine("BEGIN");
                // As in the low variant, a NULL or 'N' flag sets @UserID to NULL, which widens the
                // delete to every user and writes NULL to Updated_By in the inserts.
                strSQL.AppendLine("   select @privateFlag = dbo.Read_private_what_if_flag((select template_id from Note_master with(nolock) where Note_master_id = @NoteMasterID))");//REGR1781
                strSQL.AppendLine("IF isnull(@privateFlag,'N')= 'N'");//REGR1781
                strSQL.AppendLine("  begin");//REGR1781
                strSQL.AppendLine("      set @UserID = null");//REGR1781
                strSQL.AppendLine(" end");//REGR1781
                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths_High " + DB_Com_Methods.WRLC());//REGR887
                strSQL.AppendLine("WHERE Note_Master_ID = @noteMasterID  AND Asset = @asset AND (Scenario_No = @scenario_no OR Scenario_No IS NULL)");
                strSQL.AppendLine("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')");//REGR1781

                strSQL.AppendLine("END");

                // The first path's value count sets the number of simulation days, and every other
                // path must have at least that many values.
                int scenarioLength = scenariosArray[0].Split(',').Length;

                for (int i = 0; i < scenarioLength; i++)
                {
                    strSQL.AppendLine("INSERT INTO");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths_High");
                    strSQL.AppendLine("(Note_Master_Id,Asset,SimulationDay,Scenario1,Scenario2,Scenario3,Scenario4,Scenario5,Scenario6,Scenario7,Scenario8,Updated_at,Scenario_Summary,Scenario_No,Scenario_CurveName,Updated_By)"); //REGR1781
                    strSQL.AppendLine("VALUES");
                    strSQL.AppendLine("(@noteMasterID, @asset, " + i.ToString() + ", "); //REGR1781
                    for (int j = 0; j <= scenariosArray.Length - 1; j++)
                    {
                        // The value is stored as a percentage of that path's initial spot, e.g. 97
                        // against an initial spot of 100 is stored as 97.
                        output = Convert.ToDouble(scenariosArray[j].Split(',')[i]) * 100 / Convert.ToDouble(initSpotArray[j]);
                        strSQL.AppendLine(output.ToString() + ",");
                    }

                    // Zero padding up to eight Scenario columns, so at most eight paths fit in one
                    // row.
                    for (int k = scenariosArray.Length; k <= 7; k++)
                    {
                        strSQL.AppendLine("0,");
                    }

                    strSQL.AppendLine("CONVERT(DATETIME,GETDATE()), @outputSummary, @scenario_no, @scenarioDetails,@UserID)");  //REGR1781
                }

                ParamList.Add(oConn.GetINParameter("@asset", asset, DbType.String));
                ParamList.Add(oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenario_no", scenario_no.ToString(), DbType.String));
                ParamList.Add(oConn.GetINParameter("@outputSummary", outputSummary, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenarioDetails", scenarioDetails, DbType.String));
                ParamList.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));				//REGR1781

                // Unlike the low variant, the result of ExecuteSQL is returned directly, with no
                // closing debug log.
                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Gets the FIX_-prefixed history for an asset from the stored procedure
        /// USP_GetIndexHistoryForMidLife_Whatif, between the trade date and the mid-life date.
        /// Returns null when there are no rows.
        /// </summary>
        public DataTable GetSpotFromIndexHistory_ForFIX(string indexName, string tradeDate, string midLifeDate, int midlifeTenorDays)
        {
            DataTable oDT = null;
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[4];

                // Zero tenor days is raised to 1 before it is sent; every other value, negatives
                // included, is passed through unchanged.
                if (midlifeTenorDays == 0)
                {
                    midlifeTenorDays = 1;
                }

                // The lookup name is "FIX_" followed by the given name, e.g. "ABC" becomes
                // "FIX_ABC".
                indexName = "FIX_" + indexName;
                // Both dates are parsed with the current culture and then reformatted by
                // Core_Date.PelroRioDate before they are passed to the procedure.
                tradeDate = Core_Date.PelroRioDate(Convert.ToDateTime(tradeDate));
                midLifeDate = Core_Date.PelroRioDate(Convert.ToDateTime(midLifeDate));

                param[0] = oConn.GetINParameter("@AssetName", indexName, DbType.String);
                param[1] = oConn.GetINParameter("@TradeDate", tradeDate, DbType.String);
                param[2] = oConn.GetINParameter("@MidLifeDate", midLifeDate, DbType.String);
                // The day count is handed over as text but declared as Int32.
                param[3] = oConn.GetINParameter("@TotalDays", Convert.ToString(midlifeTenorDays), DbType.Int32);

                oDT = oConn.GetDataTableFromStProc("USP_GetIndexHistoryForMidLife_Whatif", param);
                // As in GetSpotFromIndexHistory, an empty result and a null result both come back
                // as null.
                if (oDT != null)
                {
                    if (oDT.Rows.Count > 0)
                        return oDT;
                    else
                        return null;
                }
                else
                { return null; }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }
        /// <summary>
        /// This function returns Currency of the NoteMaster ID
        /// </summary>
        /// <param name="NoteMaster"></param>
        /// <returns></returns>
        public string GetCurrencyByNoteMaster(string NoteMaster)
        {
            // Returns the Currency of the note as text, or "" when the note id has no row or its
            // currency is NULL.
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();


                strSQL.AppendLine("select  Currency from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where note_master_id = @NoteMasterID");
                ParamList.Add(oConn.GetINParameter("@NoteMasterID", NoteMaster, DbType.String));
                return GetStringScalarWithParams(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }
        /// <summary>
        /// Fetches the yield curves for both currencies in CcyPair, taking the first three
        /// characters for one curve and the last three for the other. It interpolates each curve at
        /// every entry of TenorInDays and appends the rates, divided by 100, as comma-separated
        /// text to the two ref strings. New text is added to whatever the strings already hold.
        /// TenorInDays must not be empty, because the trailing-comma removal needs at least one
        /// appended value.
        /// </summary>
        public void IrDataFetch(string CcyPair, List<double> TenorInDays, ref string OutPut_IR1, ref string OutPut_IR2)
        {
            var additionalFunction = new PelroRio.Services.Maths.AdditionalFunctions(null);
            double[] tenoryear = new double[100];
            double[] interestrate = new double[100];
            StringBuilder strSQL = null;
            strSQL = new StringBuilder();
            IFINIQDBAccess conn = null;
            conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            param = new IDbDataParameter[1];

            //For first Currency

            strSQL.Append("Select YCTenorDays, YCRATEMID from ");                     // REGR929 
            strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            // For "EURUSD", Left(@CcyPair, 3) selects the EUR curve.
            strSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Left(");
            strSQL.Append("@CcyPair");
            strSQL.Append(", 3)");
            // Rows with a NULL rate, a NULL tenor or a zero tenor are left out, and the rows are
            // sorted by tenor days in ascending order, which is the first selected column.
            strSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            strSQL.Append(" order by 1 asc");

            param[0] = new SqlParameter("@CcyPair", CcyPair);
            int k = 0;

            int IR1_Count = 0;

            // tbl is an instance member, and it is replaced by the second query below.
            tbl = conn.GetDataTable(strSQL.ToString(), param);

            if (tbl == null || tbl.Rows.Count == 0)
                tenoryear[k] = 0;
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                // Row k goes into SIR[k], and entries are created only when they are missing. The
                // first curve fills the IR1 fields, and the second curve later fills the IR2
                // fields of the same entries, so SIR[k] holds the k-th point of both curves.
                while (k < tbl.Rows.Count)
                {
                    if (SIR[k] == null)
                    {
                        SIR[k] = new structInterestRate();
                    }
                    SIR[k]._IR1_YCTenorDays = Convert.ToDouble(tbl.Rows[k]["YCTenorDays"]);
                    SIR[k]._IR1_YCRateMid = Convert.ToDouble(tbl.Rows[k]["YCRatemid"]);
                    k++;
                    IR1_Count++;
                }
            }

            strSQL = null;
            param = null;

            //for second currency

            conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            tbl = new DataTable();
            strSQL = new StringBuilder();
            param = new IDbDataParameter[1];

            strSQL.Append("Select YCTenorDays, YCRATEMID from ");     // REGR929 
            strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            // For "EURUSD", Right(@CcyPair, 3) selects the USD curve.
            strSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Right(");
            strSQL.Append("@CcyPair");
            strSQL.Append(", 3)");
            strSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            strSQL.Append(" order by YCTenorDays asc");

            param[0] = new SqlParameter("@CcyPair", CcyPair);
            k = 0;
            int IR2_Count = 0;

            tbl = conn.GetDataTable(strSQL.ToString(), param);

            // An empty second curve leaves IR2_Count at 0 and adds nothing to SIR.
            if (tbl == null || tbl.Rows.Count == 0)
                interestrate[k] = 0;
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                while (k < tbl.Rows.Count)
                {
                    if (SIR[k] == null)
                    {
                        SIR[k] = new structInterestRate();
                    }
                    SIR[k]._IR2_YCTenorDays = Convert.ToDouble(tbl.Rows[k]["YCTenorDays"]);
                    SIR[k]._IR2_YCRateMid = Convert.ToDouble(tbl.Rows[k]["YCRatemid"]);
                    k++;
                    IR2_Count++;
                }
            }

            // The working arrays are sized to the longer curve, so that either curve fits in them.
            int MaxCount = Math.Max(IR2_Count, IR1_Count);
            double[] YearsMaxCount = new double[MaxCount];
            double[] RateMaxCount = new double[MaxCount];

            // The x-values are tenors in days, the same unit as TenorInDays, despite the array
            // name.
            for (int i = 0; i < IR1_Count; i++)
            {
                YearsMaxCount[i] = SIR[i]._IR1_YCTenorDays;
                RateMaxCount[i] = SIR[i]._IR1_YCRateMid;

            }
            for (int i = 0; i < TenorInDays.Count(); i++)
            {
                // Each interpolated rate is divided by 100; an interpolated 3.2 is appended as
                // "0.032,". The curve's own point count is passed twice, together with the shared
                // arrays.
                OutPut_IR1 = OutPut_IR1 + (additionalFunction.Linear_Interpolation(YearsMaxCount, RateMaxCount, IR1_Count, IR1_Count, TenorInDays[i]) / 100).ToString() + ",";
            }
            // Drops the final comma, so that three tenors give "a,b,c".
            OutPut_IR1 = OutPut_IR1.Remove(OutPut_IR1.Length - 1);

            // The same arrays are overwritten with the second curve, up to that curve's own point
            // count.
            for (int i = 0; i < IR2_Count; i++)
            {
                YearsMaxCount[i] = SIR[i]._IR2_YCTenorDays;
                RateMaxCount[i] = SIR[i]._IR2_YCRateMid;
            }

            for (int i = 0; i < TenorInDays.Count(); i++)
            {
                OutPut_IR2 = OutPut_IR2 + (additionalFunction.Linear_Interpolation(YearsMaxCount, RateMaxCount, IR2_Count, IR2_Count, TenorInDays[i]) / 100).ToString() + ",";

            }
            // Drops the final comma of the second output.
            OutPut_IR2 = OutPut_IR2.Remove(OutPut_IR2.Length - 1);
        }
        /// <summary>
        /// Returns the volatility surface rows of a currency pair with a maturity of at most 365,
        /// sorted by maturity. When the pair has no rows at all, the one-row count table, with its
        /// RCount column, is returned instead of the surface.
        /// </summary>
        public DataTable VolData(String CcyPair)
        {
            int count = 0;
            StringBuilder strSQL = null;
            strSQL = new StringBuilder();
            param = new IDbDataParameter[1];
            PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", 0L, ""); //REGR1888
            try
            {
                strSQL.Append("select count(ID) as RCount  ");
                strSQL.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC());
                strSQL.Append(" where pair in (");
                // The single parameter inside IN (...) matches exactly one Pair value; a
                // comma-separated list in CcyPair would be compared as one whole string.
                strSQL.Append("@CcyPair");
                strSQL.Append(")");

                param[0] = new SqlParameter("@CcyPair", CcyPair);
                IFINIQDBAccess conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                tbl = conn.GetDataTable(strSQL.ToString(), param);


                if (tbl != null && tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {

                        // A NULL count is treated as 0, which skips the surface query.
                        if (tbl.Rows[0]["RCount"].Equals(DBNull.Value))
                        {
                            count = 0;
                        }
                        else
                        {
                            count = Convert.ToInt32(tbl.Rows[0]["RCount"]);
                        }

                    }
                }
                param = null;

                param = new IDbDataParameter[1];

                // The surface query runs only when the count is non-zero. If every row of the pair
                // has a maturity above 365, the result is an empty table.
                if (count != 0)
                {
                    strSQL = null;
                    strSQL = new StringBuilder();

                    strSQL.Append("SELECT Pair, Maturity, SoftMaturity, s10DC, s25DC, ATM, s25DP, s10DP ");
                    strSQL.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC());
                    strSQL.Append(" where pair in (");
                    strSQL.Append("@CcyPair");
                    strSQL.Append(")");
                    strSQL.Append(" AND Maturity <= 365");
                    strSQL.Append(" order by maturity asc ");

                    param[0] = new SqlParameter("@CcyPair", CcyPair);
                    tbl = conn.GetDataTable(strSQL.ToString(), param);
                }

                // tbl holds either the surface or the count result, depending on which query ran
                // last.
                return tbl;
            }
            catch (Exception ex)
            {
                // Rethrown as caught, without being wrapped in PelroRioServiceException, unlike
                // the database methods above.
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same count-then-fetch pattern as VolData, against
        /// EquityVolatility_ThreePoint in the common database. It returns the twelve volatility
        /// pillars per maturity up to 365 days, or the one-row count table when the symbol has no
        /// rows.
        /// </summary>
        public DataTable GetAAPLVol(String shareName)
        {
            int count = 0;
            StringBuilder strSQL = null;
            strSQL = new StringBuilder();
            param = new IDbDataParameter[1];
            PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", 0L, ""); //REGR1888
            try
            {
                strSQL.Append("select count(ID) as RCount  ");
                strSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint" + DB_Com_Methods.WNLC());
                strSQL.Append(" where AssetSymbol in (");
                strSQL.Append("@AssetList");
                strSQL.Append(")");

                // shareName is matched against AssetSymbol as one exact value, even though it sits
                // inside IN (...).
                param[0] = new SqlParameter("@AssetList", shareName);
                IFINIQDBAccess conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = conn.GetDataTable(strSQL.ToString(), param);


                if (tbl != null && tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {

                        if (tbl.Rows[0]["RCount"].Equals(DBNull.Value))
                        {
                            count = 0;
                        }
                        else
                        {
                            count = Convert.ToInt32(tbl.Rows[0]["RCount"]);
                        }

                    }
                }
                param = null;

                param = new IDbDataParameter[1];

                // With a non-zero count, the second query replaces tbl; otherwise the count table
                // is returned.
                if (count != 0)
                {
                    strSQL = null;
                    strSQL = new StringBuilder();

                    strSQL.Append("SELECT AssetSymbol, MaturityDays, SoftMaturity, Vol_Pillar1, Vol_Pillar2, Vol_Pillar3, Vol_Pillar4, Vol_Pillar5, Vol_Pillar6, Vol_Pillar7, Vol_Pillar8, Vol_Pillar9, Vol_Pillar10, Vol_Pillar11, Vol_Pillar12");
                    strSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint " + DB_Com_Methods.WNLC());
                    strSQL.Append(" where AssetSymbol in (");
                    strSQL.Append("@AssetList");
                    strSQL.Append(")");
                    strSQL.Append(" AND MaturityDays <= 365");
                    strSQL.Append(" ORDER BY MaturityDays ");

                    param[0] = new SqlParameter("@AssetList", shareName);
                    tbl = conn.GetDataTable(strSQL.ToString(), param);
                }
                return tbl;
            }
            catch (Exception ex)
            {

                // The exception is logged as an information message before it is rethrown
                // unwrapped.
                oLogger.LogInformationMessage("Error Message " + ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs the query on the oConn member, so callers must assign oConn first. Returns the
        /// first column of the first row as text. A null table, an empty table or a DBNull value
        /// all give "", so callers cannot tell a missing row from an empty value.
        /// </summary>
        private string GetStringScalarWithParams(string query, IDbDataParameter[] parameters)
        {
            DataTable oResult = oConn.GetDataTable(query, parameters);
            if (oResult == null || oResult.Rows.Count == 0 || oResult.Rows[0][0] == DBNull.Value)
                return "";
            return Convert.ToString(oResult.Rows[0][0]);
        }
    }
}

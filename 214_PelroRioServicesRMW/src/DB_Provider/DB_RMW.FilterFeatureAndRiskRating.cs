/*
 * Reads and writes the RMW service's data in the common database. It saves and deletes
 * filter-template mapping rows, and it looks up business dates, template lists, template IDs,
 * customer risk ratings, allocation data and note details. Most methods get an accessor from
 * PELRORIO_DB_FACTORY and store it in the shared I_dbConn field. Each builds SQL text in a
 * StringBuilder or names a stored procedure, binds the caller's values as parameters, and runs the
 * query. Shared fields are set at the start of a call and cleared to null in finally, so no call
 * can reuse what an earlier call left behind. Error handling differs by method: some log the error
 * and wrap it, some rethrow it unchanged, and one rethrows it as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.RMW.DataContract;
using System.Data.SqlClient;

namespace PelroRio.Services.RMW.DB_Provider
{
    partial class DB_RMW
    {
        #region Filter Feature
            /// <summary>
            /// Writes one row of Workbench_Template_And_Filter_Fields_Map_for_filter. If
            /// insert_update trims and upper-cases to "U", so " u " counts, the row whose ID
            /// matches input.ID is updated. Any other value, "I" or empty included, inserts a new
            /// row instead. A null insert_update throws inside the try, so it reaches the caller as
            /// a PelroRioServiceException.
            /// </summary>
            public bool DB_Insert_update_FilterTemplateFieldsMap(RMW_TemplateFieldsMap_Filter input, string insert_update)
            {
                // strSQL is an instance field shared with the other methods here. It is given a
                // fresh builder because the finally block of every method sets it back to null.
                strSQL = new StringBuilder();
                List<IDbDataParameter> ls_prams;
                bool blnRes = false;
                try
                {
                    // Each call takes a new accessor for the common database and keeps it in the
                    // shared I_dbConn field until finally clears it.
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The update branch and the insert branch each build their own SQL and their
                    // own parameter list. The two lists of fields must be kept in step when a
                    // column is added.
                    if (insert_update.ToUpper().Trim() == "U")
                    {
                        strSQL.AppendLine(" update  ");
                        // The table name is fully qualified with the configured common database
                        // name. The ".." form uses the default schema. with(rowlock) asks SQL
                        // Server to take row-level locks for this statement.
                        strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_And_Filter_Fields_Map_for_filter with(rowlock) ");
                        strSQL.AppendLine(" set   ");
                        strSQL.AppendLine("  Template_name = @Template_name  ");
                        strSQL.AppendLine(" , Template_code = @Template_code   ");
                        strSQL.AppendLine(" , Ccy = @Ccy  ");
                        strSQL.AppendLine(" , Asset_Class = @Asset_Class  ");
                        strSQL.AppendLine(" , Name= @Name  ");
                        strSQL.AppendLine(" , ISIN= @ISIN  ");
                        strSQL.AppendLine(" , Annual_Mgmt_Fee = @Annual_Mgmt_Fee  ");
                        strSQL.AppendLine(" ,  Entry_Load = @Entry_Load ");
                        strSQL.AppendLine(" , Risk_Score= @Risk_Score  ");
                        // Square brackets are needed because the column name contains dots.
                        // [S&P_Rating] contains "&" and [Primary] is a reserved word, so they are
                        // bracketed for the same reason. The matching parameter names use
                        // underscores, because an @name cannot hold those characters.
                        strSQL.AppendLine(" ,  [Min.Initial.Inv]=@Min_Initial_Inv ");
                        strSQL.AppendLine(" ,  LTV= @LTV ");
                        strSQL.AppendLine(" , Issuer=@Issuer  ");
                        strSQL.AppendLine(" , Bid_YTM=@Bid_YTM  ");
                        strSQL.AppendLine(" , Ask_YTM=@Ask_YTM  ");
                        strSQL.AppendLine(" , Bid_Price=@Bid_Price  ");
                        strSQL.AppendLine(" , Ask_Price = @Ask_Price  ");
                        strSQL.AppendLine(" ,  Maturity_Date =@Maturity_Date ");
                        strSQL.AppendLine(" ,  Coupon= @Coupon ");
                        strSQL.AppendLine(" ,  [S&P_Rating]=@SP_Rating ");
                        strSQL.AppendLine(" ,  Moody_Rating=@Moody_Rating ");
                        strSQL.AppendLine(" ,  Fitch_Rating=@Fitch_Rating ");
                        strSQL.AppendLine(" ,  Floor=@Floor ");
                        strSQL.AppendLine(" ,  Cap=@Cap ");
                        strSQL.AppendLine(" ,  Upfront=@Upfront ");
                        strSQL.AppendLine(" ,  [Primary]=@Primary ");
                        strSQL.AppendLine(" ,  Secondary=@Secondary ");
                        strSQL.AppendLine(" ,  Underlying=@Underlying ");
                        strSQL.AppendLine(" ,  Ticker=@Ticker ");
                        strSQL.AppendLine(" ,  Exchange=@Exchange ");
                        strSQL.AppendLine(" ,  Tenor=@Tenor ");
                        strSQL.AppendLine(" ,  Recovery_Rate=@Recovery_Rate ");
                        strSQL.AppendLine(" ,  CDS_Premium_Rate=@CDS_Premium_Rate ");
                        strSQL.AppendLine(" ,  Issuer_Price=@Issuer_Price ");
                        strSQL.AppendLine(" ,  KO_Barrier=@KO_Barrier ");
                        strSQL.AppendLine(" ,  KI_Level=@KI_Level ");
                        strSQL.AppendLine(" ,  Strike=@Strike ");
                        strSQL.AppendLine(" ,  Buffer_Level=@Buffer_Level ");
                        strSQL.AppendLine(" ,  Participation=@Participation ");
                        strSQL.AppendLine(" ,  Note_Price=@Note_Price ");
                        // Only the row with a matching ID is changed. If no row has that ID,
                        // nothing is updated and no error is raised here.
                        strSQL.AppendLine(" where ID = @ID  ");
                    
                        #region params
                        // Parameters are bound by name, so their order in this list does not
                        // matter. Every @name used in the SQL above must have an entry here.
                        ls_prams = new List<IDbDataParameter>();
                        // ID is the only value bound as Int32. It is also the only key this
                        // statement uses.
                        ls_prams.Add(I_dbConn.GetINParameter("@ID", input.ID, DbType.Int32));
                        ls_prams.Add(I_dbConn.GetINParameter("@Template_name", input.Template_name, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Template_code", input.Template_code, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ccy", input.Ccy, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Asset_Class", input.Asset_Class, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Name", input.Name, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@ISIN", input.ISIN, DbType.String));
                        // Fees, prices, rates, levels and Maturity_Date are all bound as
                        // DbType.String. Any conversion to the column's real type happens on the
                        // server, so a value that cannot be converted fails when the statement
                        // runs.
                        ls_prams.Add(I_dbConn.GetINParameter("@Annual_Mgmt_Fee", input.Annual_Mgmt_Fee, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Entry_Load", input.Entry_Load, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Risk_Score", input.Risk_Score, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Min_Initial_Inv", input.Min_Initial_Inv, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@LTV", input.LTV, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Issuer", input.Issuer, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Bid_YTM", input.Bid_YTM, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ask_YTM", input.Ask_YTM, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Bid_Price", input.Bid_Price, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ask_Price", input.Ask_Price, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Maturity_Date", input.Maturity_Date, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Coupon", input.Coupon, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@SP_Rating", input.SP_Rating, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Moody_Rating", input.Moody_Rating, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Fitch_Rating", input.Fitch_Rating, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Floor", input.Floor, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Cap", input.Cap, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Upfront", input.Upfront, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Primary", input.Primary, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Secondary", input.Secondary, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Underlying", input.Underlying, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ticker", input.Ticker, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Exchange", input.Exchange, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Tenor", input.Tenor, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Recovery_Rate", input.Recovery_Rate, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@CDS_Premium_Rate", input.CDS_Premium_Rate, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Issuer_Price", input.Issuer_Price, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@KO_Barrier", input.KO_Barrier, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@KI_Level", input.KI_Level, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Strike", input.Strike, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Buffer_Level", input.Buffer_Level, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Participation", input.Participation, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Note_Price", input.Note_Price, DbType.String));
                        #endregion
                        // The result is whatever boolean ExecuteSQL reports for the statement.
                        // This method passes it back to the caller unchanged.
                        blnRes = I_dbConn.ExecuteSQL(strSQL.ToString(), ls_prams.ToArray());
                    }
                    else
                    {
                        // The insert gives no ID value, so this method never chooses the new row's
                        // ID.
                        strSQL.AppendLine(" insert into ");
                        strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_And_Filter_Fields_Map_for_filter with(rowlock) ");
                        // VALUES pairs with this column list by position, not by name. A new
                        // column and its @parameter must go at the same position in both lists.
                        strSQL.AppendLine("  ( Template_name");
                        strSQL.AppendLine("  , Template_code");
                        strSQL.AppendLine("  , Ccy");
                        strSQL.AppendLine("  , Asset_Class");
                        strSQL.AppendLine("  , Name");
                        strSQL.AppendLine("  , ISIN");
                        strSQL.AppendLine("  , Annual_Mgmt_Fee");
                        strSQL.AppendLine("  , Entry_Load");
                        strSQL.AppendLine("  , Risk_Score");
                        strSQL.AppendLine("  , [Min.Initial.Inv]");
                        strSQL.AppendLine("  , LTV");
                        strSQL.AppendLine("  , Issuer");
                        strSQL.AppendLine("  , Bid_YTM");
                        strSQL.AppendLine("  , Ask_YTM");
                        strSQL.AppendLine("  , Bid_Price");
                        strSQL.AppendLine("  , Ask_Price");
                        strSQL.AppendLine("  , Maturity_Date");
                        strSQL.AppendLine("  , Coupon");
                        strSQL.AppendLine("  , [S&P_Rating]");
                        strSQL.AppendLine("  , Moody_Rating");
                        strSQL.AppendLine("  , Fitch_Rating");
                        strSQL.AppendLine("  , Floor");
                        strSQL.AppendLine("  , Cap");
                        strSQL.AppendLine("  , Upfront");
                        strSQL.AppendLine("  , [Primary]");
                        strSQL.AppendLine("  , Secondary");
                        strSQL.AppendLine("  , Underlying");
                        strSQL.AppendLine("  , Ticker");
                        strSQL.AppendLine("  , Exchange");
                        strSQL.AppendLine("  , Tenor");
                        strSQL.AppendLine("  , Recovery_Rate");
                        strSQL.AppendLine("  , CDS_Premium_Rate");
                        strSQL.AppendLine("  , Issuer_Price");
                        strSQL.AppendLine("  , KO_Barrier");
                        strSQL.AppendLine("  , KI_Level");
                        strSQL.AppendLine("  , Strike");
                        strSQL.AppendLine("  , Buffer_Level");
                        strSQL.AppendLine("  , Participation");
                        strSQL.AppendLine("  , Note_Price  ) ");
                        strSQL.AppendLine(" values  ");
                        strSQL.AppendLine("  ( @Template_name");
                        strSQL.AppendLine("  , @Template_code");
                        strSQL.AppendLine("  , @Ccy");
                        strSQL.AppendLine("  , @Asset_Class");
                        strSQL.AppendLine("  , @Name");
                        strSQL.AppendLine("  , @ISIN");
                        strSQL.AppendLine("  , @Annual_Mgmt_Fee");
                        strSQL.AppendLine("  , @Entry_Load");
                        strSQL.AppendLine("  , @Risk_Score");
                        strSQL.AppendLine("  , @Min_Initial_Inv");
                        strSQL.AppendLine("  , @LTV");
                        strSQL.AppendLine("  , @Issuer");
                        strSQL.AppendLine("  , @Bid_YTM");
                        strSQL.AppendLine("  , @Ask_YTM");
                        strSQL.AppendLine("  , @Bid_Price");
                        strSQL.AppendLine("  , @Ask_Price");
                        strSQL.AppendLine("  , @Maturity_Date");
                        strSQL.AppendLine("  , @Coupon");
                        strSQL.AppendLine("  , @SP_Rating");
                        strSQL.AppendLine("  , @Moody_Rating");
                        strSQL.AppendLine("  , @Fitch_Rating");
                        strSQL.AppendLine("  , @Floor");
                        strSQL.AppendLine("  , @Cap");
                        strSQL.AppendLine("  , @Upfront");
                        strSQL.AppendLine("  , @Primary");
                        strSQL.AppendLine("  , @Secondary");
                        strSQL.AppendLine("  , @Underlying");
                        strSQL.AppendLine("  , @Ticker");
                        strSQL.AppendLine("  , @Exchange");
                        strSQL.AppendLine("  , @Tenor");
                        strSQL.AppendLine("  , @Recovery_Rate");
                        strSQL.AppendLine("  , @CDS_Premium_Rate");
                        strSQL.AppendLine("  , @Issuer_Price");
                        strSQL.AppendLine("  , @KO_Barrier");
                        strSQL.AppendLine("  , @KI_Level");
                        strSQL.AppendLine("  , @Strike");
                        strSQL.AppendLine("  , @Buffer_Level");
                        strSQL.AppendLine("  , @Participation");
                        strSQL.AppendLine("  , @Note_Price ) ");
                        #region params
                        // This list has no @ID, unlike the update branch, because the insert SQL
                        // does not use one.
                        ls_prams = new List<IDbDataParameter>();
                        ls_prams.Add(I_dbConn.GetINParameter("@Template_name", input.Template_name, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Template_code", input.Template_code, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ccy", input.Ccy, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Asset_Class", input.Asset_Class, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Name", input.Name, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@ISIN", input.ISIN, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Annual_Mgmt_Fee", input.Annual_Mgmt_Fee, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Entry_Load", input.Entry_Load, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Risk_Score", input.Risk_Score, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Min_Initial_Inv", input.Min_Initial_Inv, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@LTV", input.LTV, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Issuer", input.Issuer, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Bid_YTM", input.Bid_YTM, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ask_YTM", input.Ask_YTM, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Bid_Price", input.Bid_Price, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ask_Price", input.Ask_Price, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Maturity_Date", input.Maturity_Date, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Coupon", input.Coupon, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@SP_Rating", input.SP_Rating, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Moody_Rating", input.Moody_Rating, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Fitch_Rating", input.Fitch_Rating, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Floor", input.Floor, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Cap", input.Cap, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Upfront", input.Upfront, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Primary", input.Primary, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Secondary", input.Secondary, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Underlying", input.Underlying, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Ticker", input.Ticker, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Exchange", input.Exchange, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Tenor", input.Tenor, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Recovery_Rate", input.Recovery_Rate, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@CDS_Premium_Rate", input.CDS_Premium_Rate, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Issuer_Price", input.Issuer_Price, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@KO_Barrier", input.KO_Barrier, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@KI_Level", input.KI_Level, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Strike", input.Strike, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Buffer_Level", input.Buffer_Level, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Participation", input.Participation, DbType.String));
                        ls_prams.Add(I_dbConn.GetINParameter("@Note_Price", input.Note_Price, DbType.String));
                       
                        #endregion

                        blnRes = I_dbConn.ExecuteSQL(strSQL.ToString(), ls_prams.ToArray());
                    }
                  }
                catch (Exception ee)
                {
                    // Every failure is logged and then rethrown wrapped in
                    // PelroRioServiceException, so callers see that type. The logged function name
                    // differs from the method name, so search for this text when tracing logs.
                    oLogger.LogErrorMessage("Error in function 'DB_Insert_update_FilterFieldsMap' " + ee.Message);
                    throw new PelroRioServiceException(ee);
                }
                finally
                {
                    // Clearing the shared fields here means the next method call cannot pick up
                    // this call's accessor or SQL text.
                    I_dbConn = null;
                    strSQL = null;
                }
                // blnRes stays false only if ExecuteSQL returned false. Any failure throws before
                // this line is reached.
                return blnRes;
            }
        //Delete Mapping

        public bool DB_Delete_FilterMap(string map_type,string id)
            {
                // Deletes one mapping row by id. map_type picks one of three filter tables:
                // "TemplateMap" keys on WTM_ID, while "FilterMap" and "TemplateFilterMap" key on
                // ID.
                strSQL = new StringBuilder();
                IDbDataParameter[] ls_prams;
                bool blnRes = false;
                try
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A fixed one-element array is enough, because every branch binds only @id.
                ls_prams = new IDbDataParameter[1];
                 
                    // id arrives as a string but is bound as Int32. The conversion happens when
                    // the parameter is used, so a non-numeric id fails during the call and reaches
                    // the caller wrapped.
                    ls_prams[0] = I_dbConn.GetINParameter("@id", id, DbType.Int32);
                
                    // The comparison is exact and case-sensitive. Only these three strings add a
                    // DELETE to strSQL.
                    if (map_type == "TemplateMap")
                    {
                        strSQL.AppendLine(" delete from ");
                        strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_Map_for_filter with(rowlock) where WTM_ID = @id ");
                    }
                    else if (map_type == "FilterMap")
                    {
                        strSQL.AppendLine(" delete from ");
                        strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Filter_Fields_Map_for_filter with(rowlock) where ID = @id ");
                    }
                    else if (map_type == "TemplateFilterMap")
                    {
                        strSQL.AppendLine(" delete from ");
                        strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_And_Filter_Fields_Map_for_filter with(rowlock) where ID = @id ");
                    }
                      // The same @id parameter serves whichever table was chosen above.
                      blnRes = I_dbConn.ExecuteSQL(strSQL.ToString(), ls_prams);
                    // Returning inside try still runs the finally block, so the shared fields are
                    // cleared before the caller gets the result.
                    return blnRes;
                  }
                catch (Exception ee)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_FilterTemplateFieldsMap' " + ee.Message);
                    throw new PelroRioServiceException(ee);
                }
                finally
                {
                    I_dbConn = null;
                    strSQL = null;

                }
            }
        #endregion


        /// <summary>
        /// Returns the ftd_transaction_date of pelrorio_trade_date for the given entity, under the
        /// column name BusinessDate. The result is one row per matching record, or an empty table
        /// if none match.
        /// </summary>
        public DataTable DB_GetBusinessDate(string EntityId)
        {
            List<IDbDataParameter> ls_prams;
            try
            {
                // The builder is created inside try, so a failure in GetAccessor still passes
                // through finally and is wrapped like any other error.
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ls_prams = new List<IDbDataParameter>();
                strSQL.AppendLine(" Select ftd_transaction_date AS BusinessDate From ");
                // The text returned by DB_Com_Methods.WNLC() is placed right after the table name.
                // The same call follows the table names in the later queries too.
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..pelrorio_trade_date " + DB_Com_Methods.WNLC() + " where FTD_Entity_ID=@EntityId ");

                // EntityId is trimmed before binding. A null EntityId throws here and is wrapped
                // in PelroRioServiceException.
                ls_prams.Add(I_dbConn.GetINParameter("@EntityId", EntityId.Trim(), DbType.String));

                // The query reads a single table, so the DataTable holds just the BusinessDate
                // column.
                return I_dbConn.GetDataTable(strSQL.ToString(), ls_prams.ToArray());
            }
            catch (Exception ee)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetBusinessDate' " + ee.Message);
                throw new PelroRioServiceException(ee);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                ls_prams = null;
            }
        }

        /// <summary>
        /// Fetches the template list from the stored procedure USP_GetRMWTemplatesList. The filters
        /// are the trimmed risk profile and investment objective.
        /// </summary>
        public DataTable DB_GetRMWTemplatesList(string RiskProfile,string InvObj)
        {
            List<IDbDataParameter> ls_prams = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ls_prams = new List<IDbDataParameter>();
                // The parameter names must match the procedure's own declared names, @riskprofile
                // and @Invobj. Both inputs are trimmed, so a null for either throws before the
                // procedure is called.
                ls_prams.Add(I_dbConn.GetINParameter("@riskprofile", RiskProfile.Trim(), DbType.String));
                ls_prams.Add(I_dbConn.GetINParameter("@Invobj", InvObj.Trim(), DbType.String));
                // All result columns come from the procedure. This method passes its DataTable
                // through untouched.
                return I_dbConn.GetDataTableFromStProc("USP_GetRMWTemplatesList", ls_prams.ToArray());
            }
            catch (Exception ee)
            {
                // Unlike the filter methods above, errors here are neither logged nor wrapped. The
                // same exception object is rethrown to the caller.
                throw ee;
            }
            finally
            {
                I_dbConn = null;
                ls_prams = null;
            }
        }

        /// <summary>
        /// Turns a comma-separated list of template names into a comma-separated list of their
        /// Template_ID values. For example, "'Growth', 'Inc''ome'" becomes the names Growth and
        /// Inc'ome. If both exist, the result might be "3,7". An empty string comes back when
        /// nothing matches.
        /// </summary>
        public string DB_GetTemplateIdsFromNames(string TemplateList)
        {
            DataTable dtRes = null;
            string retStr = "";
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                dtRes = new DataTable("DUMMY");
                // The split is on every comma, so a name that itself contains a comma is broken
                // into two names. An empty TemplateList yields one empty name.
                string[] templateNames = TemplateList.Trim().Split(',');
                List<IDbDataParameter> ls_prams = new List<IDbDataParameter>();
                List<string> paramNames = new List<string>();
                for (int j = 0; j < templateNames.Length; j++)
                {
                    // Each piece is trimmed, then all leading and trailing single quotes are
                    // stripped, then doubled quotes are turned into single ones. For example, "
                    // 'Inc''ome' " becomes Inc'ome. The name then goes in as a bound value, not
                    // into the SQL text.
                    string templateName = templateNames[j].Trim().Trim('\'').Replace("''", "'");
                    // One numbered parameter is made per name, such as @TemplateName0 and
                    // @TemplateName1. This lets a list of any length be bound inside a single IN
                    // clause.
                    string paramName = "@TemplateName" + j;
                    paramNames.Add(paramName);
                    ls_prams.Add(I_dbConn.GetINParameter(paramName, templateName, DbType.String));
                }
                strSQL.AppendLine(" Select Template_ID From ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                // For two names the clause reads "IN (@TemplateName0,@TemplateName1)". Listing the
                // same name twice still returns each matching row only once.
                strSQL.AppendLine(" Where Template_Name IN (" + string.Join(",", paramNames) + ") ");
                dtRes = I_dbConn.GetDataTable(strSQL.ToString(), ls_prams.ToArray());
                // A null or empty result leaves retStr as "".
                if (dtRes != null && dtRes.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRes.Rows.Count; i++)
                    {
                        // The first ID starts the string and every later ID is added after a
                        // comma. For example, rows 3 and 7 give "3" and then "3,7", in the order
                        // the rows came back.
                        if (retStr.Trim() == "")
                        {
                            retStr = dtRes.Rows[i][0].ToString();
                        }
                        else
                        {
                            retStr = retStr + "," + dtRes.Rows[i][0].ToString();
                        }
                    }
                }
                // The string is complete before finally disposes dtRes, so disposing the table
                // does not affect the value returned.
                return retStr;
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
                if (dtRes != null)
                {
                    // dtRes is local, so it is disposed here. The shared fields are only set to
                    // null.
                    dtRes.Dispose();
                }
            }
        }

        /// <summary>
        /// Passes the trimmed risk profile to USP_GetRMWCustomerRiskRating and returns the
        /// procedure's result set as-is. Errors are rethrown unchanged, as in the template-list
        /// method.
        /// </summary>
        public DataTable DB_GetCustomerRiskRating(string RiskProfile)
        {
            List<IDbDataParameter> ls_prams = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ls_prams = new List<IDbDataParameter>();
                ls_prams.Add(I_dbConn.GetINParameter("@riskprofile", RiskProfile.Trim(), DbType.String));
                // @riskprofile must match the name the procedure declares.
                return I_dbConn.GetDataTableFromStProc("USP_GetRMWCustomerRiskRating", ls_prams.ToArray());
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                I_dbConn = null;
                ls_prams = null;
            }
        }

        /// <summary>
        /// Calls WB_Get_AUM_PRR for one customer and the bank's base currency, and returns its
        /// result set. Being internal, it can be called only from inside this assembly.
        /// </summary>
        internal DataTable DB_Get_PRRAllocationData(string custId, string BankBaseCcy)
        {
            IDbDataParameter[] pridx = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                pridx = new IDbDataParameter[2];

                // SqlParameter objects are built directly here instead of through GetINParameter.
                // The SQL type is therefore inferred by SqlClient from the .NET value, which is a
                // string for both. Neither input is trimmed.
                pridx[0] = new SqlParameter("@CustomerID", custId);
                pridx[1] = new SqlParameter("@BankBaseCurrency", BankBaseCcy);

                // Both parameter names must match those declared by WB_Get_AUM_PRR.
                return I_dbConn.GetDataTableFromStProc("WB_Get_AUM_PRR", pridx);
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                I_dbConn = null;

                pridx = null;
            }
        }


        /// <summary>
        /// Returns a note's product name and its current spot ask price. The note is looked up by
        /// Note_Master_Id.
        /// </summary>
        public DataTable DB_ProductWatch_GetNMDetails(string NoteMasterId)
        {
            StringBuilder strSql = null;
            IDbDataParameter[] prIds = null;
            try
            {
                // This local I_dbConn hides the shared field of the same name. This method
                // therefore leaves the field untouched, and its finally block has nothing of it to
                // clear.
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                prIds = new IDbDataParameter[1];
                // strSql is a local builder, separate from the shared strSQL field used by the
                // other methods.
                strSql.AppendLine(" Select NM.Product_Name,RS.SpotAskQuote AS CurrentPrice From ");
                strSql.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                strSql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotbidAsk RS " + DB_Com_Methods.WNLC());
                // Rates are matched on a pair code built as Asset, " - ", Currency. For example,
                // Asset "EUR" and Currency "USD" give "EUR - USD". The join is LEFT OUTER, so a
                // note with no matching rate still comes back, with CurrentPrice as NULL.
                strSql.AppendLine(" ON NM.Asset +' - '+ NM.Currency =RS.PairCode");
                strSql.AppendLine(" Where NM.Note_Master_Id=@NoteMasterId ");
                // The id is sent as a string SqlParameter, and SqlClient infers its type from that
                // value.
                prIds[0] = new System.Data.SqlClient.SqlParameter("@NoteMasterId", NoteMasterId);
                return I_dbConn.GetDataTable(strSql.ToString(), prIds);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ProductWatch_GetNMDetails' " + Ex.Message);
                // The error is logged and then rethrown as a new plain Exception that carries only
                // the message. Callers do not get the original exception type or a
                // PelroRioServiceException here.
                throw new Exception(Ex.Message);
            }
            finally
            {
                // Only the local builder needs clearing, since no shared field was assigned.
                strSql = null;
            }

        }
    }
}

/*
 * Reads collateral, exposure, customer, facility, portfolio and price data from several databases
 * and returns it as DataTables, strings or doubles. Each method asks PELRORIO_DB_FACTORY for an
 * accessor to one database and binds its inputs as SqlParameters. It then runs a stored procedure,
 * a SELECT built in a StringBuilder, or a scalar SQL function. Database names inside query text
 * come from PELRORIO_DBN.Instance(), while the accessor is chosen by a DBN constant. The two
 * instance fields are scratch state that each method reassigns on entry. Every method except
 * Get_UnitPrice passes failures on; that one reports them and returns 0.
 */
using PelroRio.NDLib.ErrHandler;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.WhatIfSimulator
{

    public partial class DB_WhatIiSimulator
    {
        /// <summary>
        /// Query text buffer. Each method that uses it starts a new StringBuilder, so text from an
        /// earlier call is never appended to.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call's database. Methods assign it from the factory before use,
        /// and most set it back to null in finally, so no method may rely on it being set when it
        /// starts. Get_UnitPrice declares a local of the same name and leaves this field untouched.
        /// </summary>
        IFINIQDBAccess I_dbConn;



        /// <summary>
        /// Returns the DataTable from stored procedure USP_Cal_AdjustedCollateralVal in the common
        /// database for a customer, user and entity.
        /// </summary>
        internal DataTable DB_Get_CollateralData(string CustomerID, string User, string Entity_ID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt = new DataTable("CollateralData");
                // The output parameter must stay at index 3, because the next line sets its
                // direction by position. @O_errOut is declared as Int with size 10.
                IDbDataParameter[] parameters = {
                                                         new SqlParameter("@Customer_ID", CustomerID)
                                                        , new SqlParameter("@user", User)
                                                        , new SqlParameter("@Entity_ID", Entity_ID)
                                                        , new SqlParameter("@O_errOut", SqlDbType.Int,10)
                                                  };
                // Without this, @O_errOut would be sent as an input parameter, and the procedure
                // could not write a value back into it.
                parameters[3].Direction = ParameterDirection.Output;
                return I_dbConn.GetDataTableFromStProc("USP_Cal_AdjustedCollateralVal", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Drops the accessor reference after both success and failure; the return value is
                // already computed when this runs.
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Looks up DisabledFlag and CustomerName for one customer ID in the customerdetails table
        /// of the customer database.
        /// </summary>
        internal DataTable DB_Get_CustomerDetails(string CustomerID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                strSQL = new StringBuilder();
                DataTable dt = new DataTable("CustomerDetails");

                IDbDataParameter[] parameters = { 
                                                    new SqlParameter("@CustomerID", CustomerID)
                                               };

                // The database name is joined into the SQL text, since a database name cannot be a
                // parameter, while the customer ID stays bound. DB_Com_Methods.WNLC() adds its
                // text right after the table name, before the WHERE line.
                strSQL.AppendLine(" SELECT DisabledFlag, CustomerName from " + PELRORIO_DBN.Instance().CustomerDbName + @"..customerdetails " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE customerid = @CustomerID ");

                dt = I_dbConn.GetDataTable(strSQL.ToString(), parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both fields are cleared after every call, whether the query ran or threw.
                I_dbConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Runs stored procedure USP_Cal_PrePostDealMargin in the common database for a customer,
        /// user and entity and returns its table as is. Unlike most methods here, it clears neither
        /// field afterward, so I_dbConn and strSQL keep the last values it set.
        /// </summary>
        internal DataTable Get_Exposure_Data_PreDealCheck(string CustomerID, string user, string Entity_ID)
        {
            DataTable dtDetails = new DataTable();
            try
            {
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This method and DB_Get_CollateralData build the same four parameters against the
                // same database; only the procedure name differs. The output parameter sits at
                // index 3, matching the Direction assignment below, so adding an input before it
                // would mean changing that index.
                IDbDataParameter[] parameters = { new SqlParameter("@Customer_ID", CustomerID)
                                                , new SqlParameter("@user", user)
                                                , new SqlParameter("@Entity_ID", Entity_ID)
                                                , new SqlParameter("@O_errOut", SqlDbType.Int,10)
                                                 };
                parameters[3].Direction = ParameterDirection.Output;
                dtDetails = I_dbConn.GetDataTableFromStProc("USP_Cal_PrePostDealMargin", parameters);

                int rowcount = dtDetails.Rows.Count;

                return dtDetails;

            }
            catch (Exception)
            {
                // Any failure is passed on to the caller.
                throw;
            }
        }
        /// <summary>
        /// Returns the market price of a share by calling the scalar function GetMarketPrice in the
        /// collateral database. Any exception, including a failed conversion, is passed to
        /// Core_Exception.ShowException and turned into 0, so a caller cannot tell a failure from a
        /// price of 0.
        /// </summary>
        internal double Get_UnitPrice(string strShareCode)
        {

            IDbDataParameter[] parameters = { 
                                                new SqlParameter("@shareCode", strShareCode)
                                            };
            try
            {
                // A local accessor with the same name as the field, so this method leaves the
                // field as it found it.
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                // Starts the buffer with a single space. The SQL is SELECT followed by the
                // function call on the next line, with the collateral database name joined into
                // the text.
                strSQL = new StringBuilder(" ");
                strSQL.AppendLine(@"SELECT  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CollateralDBName + @".dbo.GetMarketPrice(@shareCode) ");

                // Replaces the SqlParameter built above with one made by the accessor. It has the
                // same name and value but is typed DbType.String, and only this replacement is
                // sent.
                parameters[0] = I_dbConn.GetINParameter("@shareCode", strShareCode, System.Data.DbType.String);
                return Convert.ToDouble(I_dbConn.ExecuteScalar(strSQL.ToString(), parameters, "0"));
            }
            catch (Exception FunctionEx)
            {
                Core_Exception.ShowException(FunctionEx);
                return 0;
            }
        }
        /// <summary>
        /// Returns the spot rate for the pair Ccy1 and Ccy2 in the given direction from the rates
        /// database function UCP_Fun_Get_Spot_Rate_ByDir, rounded to four decimals. All three
        /// values are bound as parameters, and the bare throw below keeps the original stack trace.
        /// </summary>
        internal double Get_SettlementCcyPrice(string Ccy1, string Ccy2, string Direction)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] parameters = { 
                                                          new SqlParameter("@Ccy1", Ccy1)
                                                        , new SqlParameter("@Ccy2", Ccy2)
                                                        , new SqlParameter("@Direction", Direction)
                                            };

                strSQL.AppendLine(@"SELECT  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Fun_Get_Spot_Rate_ByDir(@Ccy1,@Ccy2,@Direction) ");
                return Math.Round(Convert.ToDouble(I_dbConn.ExecuteScalar(strSQL.ToString(), parameters, "1")), 4);
            }
            catch
            {
                // Any failure is passed on to the caller.
                throw;
            }
        }

        /// <summary>
        /// Runs stored procedure USP_GetFDandOtherCollateral_Sim in the common database for one
        /// customer and returns its table.
        /// </summary>
        internal DataTable DB_Get_FDExposureData(string CustomerID, string Entity_ID)
        {
            try
            {

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt = new DataTable("FDExposure");
                // Here @O_errOut is at index 1, since the customer ID is the only input parameter
                // in this array.
                IDbDataParameter[] parameters = {
                                      new SqlParameter("@Customer_ID",CustomerID)
                                     ,new SqlParameter("@O_errOut", SqlDbType.Int,10)
                                     };
                parameters[1].Direction = ParameterDirection.Output;
                return I_dbConn.GetDataTableFromStProc("USP_GetFDandOtherCollateral_Sim", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        #region "Get Data"
        /// <summary>
        /// Lists FacDesc and PortfolioName from limit_deals in the collateral database for one
        /// customer. Facility codes CUS and BND are left out in every mode.
        /// </summary>
        internal DataTable DB_Get_Facility(string CustomerID, string Mode)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                strSQL = new StringBuilder();
                DataTable dt = new DataTable("Facility");
                IDbDataParameter[] parameters = { 
                                                    new SqlParameter("@CustomerID", CustomerID)
                                               };

                strSQL.AppendLine(" SELECT FacDesc ,PortfolioName from " + PELRORIO_DBN.Instance().CollateralDBName + @"..limit_deals " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Customer_ID = @CustomerID ");

                // Only the exact, case-sensitive value "UCP" skips the status filters, so rows
                // with old_new 'R', active_yn_flag 'N' or verified_YN 'N' are kept. Any other
                // value, including null or "ucp", adds the filters.
                if (Mode != "UCP")
                {
                    // In SQL, a NULL column fails a <> comparison, so rows with NULL in any of
                    // these three columns are dropped too. For example, a row with verified_YN
                    // NULL is excluded for Mode "LIVE" but kept for Mode "UCP".
                    strSQL.AppendLine(" AND old_new <> 'R' AND active_yn_flag <> 'N' AND verified_YN <> 'N' ");
                }
                // The same NULL rule applies to NOT IN, so rows whose ld_facility_code is NULL are
                // excluded in every mode.
                strSQL.AppendLine(" and ld_facility_code NOT IN ('CUS','BND') ");

                dt = I_dbConn.GetDataTable(strSQL.ToString(), parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns, as a string, the Customer_FD_No column of one Note_Deals row in the common
        /// database that matches a note master ID and a customer ID.
        /// </summary>
        internal string DB_Get_PortfolioFromNoteMasterID(string NoteMasterID, string CustomerID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] parameters = { 
                                                    new SqlParameter("@NoteMasterId", NoteMasterID)
                                                    ,new SqlParameter("@CustomerID", CustomerID)
                                               };

                // Note_Master_Id and Customer_Id filter the rows. TOP 1 without ORDER BY returns any one
                // matching row.
                strSQL.AppendLine(" select top 1  Customer_FD_No from " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Deals " + DB_Com_Methods.WNLC() + " where Note_Master_Id = @NoteMasterId and Customer_Id = @CustomerID ");
                // Both IDs stay bound parameters; only the database name and the WNLC text are
                // joined into the SQL.
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), parameters, "");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns Verified_YN from limit_deals in the collateral database for one customer and
        /// portfolio, converted to a string with ToString.
        /// </summary>
        internal string DB_Get_PortfolioStatus(string CustomerID, string Portfolioname)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] parameters = { 
                                                    new SqlParameter("@CustomerID", CustomerID),
                                                    new SqlParameter("@Portfolioname", Portfolioname)
                                               };

                strSQL.AppendLine(" SELECT Verified_YN ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CollateralDBName + @"..limit_deals " + DB_Com_Methods.WNLC());
                // Portfolioname is compared with FacDesc, the first column DB_Get_Facility
                // returns, so a FacDesc value from that result can be passed here.
                strSQL.AppendLine(" WHERE Customer_ID = @CustomerID  and FacDesc = @Portfolioname ");

                return I_dbConn.ExecuteScalar(strSQL.ToString(), parameters, "N").ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

        }

        internal DataTable DB_Get_FD_Data(string CustomerID, string user, string Entity_ID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();
                DataTable dt = new DataTable("dtFDData");

                // These three parameters, in this order, are the ones handed to the stored
                // procedure at the end of the method.
                IDbDataParameter[] parameters = { 
                                                      new SqlParameter("@CustomerID", CustomerID)
                                                      ,new SqlParameter("@User", user)
                                                      ,new SqlParameter("@Entity_ID", Entity_ID)
                                               };
                strSQL.AppendLine(@"Select CD.Customer_id,CD1.CustomerName,CD.Char5 AS FacType,CD.Char2,CD.char3");
                strSQL.AppendLine(",CASE WHEN (\tisnull(ND.Misc15, '') = 'DEP-COLL' OR isnull(ND.Misc15, '') = 'WDR-COLL' )");
                strSQL.AppendLine("THEN ND.Note_Deal_Id\tELSE CD.ColRef collate Latin1_General_CI_AI \tEND AS ColRef ,CD.Collateral_code collate Latin1_General_CI_AI as Collateral_code,CD.Currency collate Latin1_General_CI_AI as Currency");
                strSQL.AppendLine(@",ISNULL(nd.unwind_cost,0.0) as MOF, ISNULL(nd.unwind_cost,0.0) as Revised_MOF");
                strSQL.AppendLine(@",(ISNULL(CD.Colamt, 0.0)) ExposureAmount");
                strSQL.AppendLine(@",(ISNULL(CD.Colamt, 0.0) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000))) ExposureAmountSGD ");
                strSQL.AppendLine(@",(ISNULL(CD.Colamt, 0.0) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000))) Revised_Collateral ");
                strSQL.AppendLine(@",round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) as Ask_Rate,CD.Char4 AS Remark");
                strSQL.AppendLine(@" from " + PELRORIO_DBN.Instance().CollateralDBName + @"..Collateral_Deals CD " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(@" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Deals ND WITH (NOLOCK) ON ND.Customer_Id = CD.Customer_ID ");
                strSQL.AppendLine(@"AND ND.Note_Master_Id = CD.Char9 ");
                strSQL.AppendLine(@"AND ND.Deal_Customer_Type = 'Customer'");
                strSQL.AppendLine(@"LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + @"..CustomerDetails CD1 WITH (NOLOCK) ON CD1.Customerid = CD.Customer_id ");
                strSQL.AppendLine(@" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + ".." + "RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = CD.Currency + ' - SGD ' collate Latin1_General_CI_AI");
                strSQL.AppendLine(@"WHERE CD.Customer_id = @CustomerID ");
                strSQL.AppendLine(@"AND ND.FILLED_STATUS not in('Deleted')");
                strSQL.AppendLine(@"AND (");
                strSQL.AppendLine(@"(  ");
                strSQL.AppendLine(@" CD.Active_YN = 'Y'  ");
                strSQL.AppendLine(@" AND CD.Verified_YN = 'N'  ");
                strSQL.AppendLine(@" AND CD.char10 = ''  )");
                strSQL.AppendLine(@"OR (  ");
                strSQL.AppendLine(@" CD.Active_YN = 'Y'  ");
                strSQL.AppendLine(@" AND CD.Verified_YN = 'N'  ");
                strSQL.AppendLine(@" AND CD.char10 IN ('DRAFT')  ");
                strSQL.AppendLine(@" )  ");
                strSQL.AppendLine(@"  or(");
                strSQL.AppendLine("\tCD.Active_YN = 'Y'");
                strSQL.AppendLine("\tAND CD.Verified_YN = 'Y'");
                strSQL.AppendLine("\tAND CD.char10 = ''");
                strSQL.AppendLine(@")");
                strSQL.AppendLine(@") ");
                strSQL.AppendLine(@"AND CD.Collateral_Code IN ( ");
                strSQL.AppendLine(" 'DCI','FD','BND','IN','CASH','PROP','OTHER'\t)");
                strSQL.AppendLine(@"AND ( isnull(char2,'')='' or Char2 = 'DEP-COLL')");
                strSQL.AppendLine(@"AND Package_Number NOT IN ( ");
                strSQL.AppendLine(@"SELECT case when isnull(Char3,'') ='' then Char3 else convert(BIGINT, RTRIM(ltrim(Substring(Char3, 2, (Len(Char3) - 2))))) end Package_Number ");
                strSQL.AppendLine(@"FROM " + PELRORIO_DBN.Instance().CollateralDBName + @"..Collateral_Deals cd WITH (NOLOCK) ");
                strSQL.AppendLine(@"WHERE CD.Customer_id = @CustomerID ");
                strSQL.AppendLine(@"AND (");
                strSQL.AppendLine(@"(  ");
                strSQL.AppendLine(@" CD.Active_YN = 'Y'  ");
                strSQL.AppendLine(@" AND CD.Verified_YN = 'N'  ");
                strSQL.AppendLine(@" AND CD.char10 = ''  )");
                strSQL.AppendLine(@"OR (  ");
                strSQL.AppendLine(@" CD.Active_YN = 'Y'  ");
                strSQL.AppendLine(@" AND CD.Verified_YN = 'N'  ");
                strSQL.AppendLine(@" AND CD.char10 IN ('DRAFT')  ");
                strSQL.AppendLine(@" )  ");
                strSQL.AppendLine(@"  or(");
                strSQL.AppendLine("\tCD.Active_YN = 'Y'");
                strSQL.AppendLine("\tAND CD.Verified_YN = 'Y'");
                strSQL.AppendLine("\tAND CD.char10 = ''");
                strSQL.AppendLine(@")");
                strSQL.AppendLine(@") ");
                strSQL.AppendLine("AND CD.Collateral_Code IN ( 'DCI','FD','BND','IN','CASH'\t,'PROP','OTHER'\t)");
                strSQL.AppendLine(@"AND isnull(cd.Char2, '') = 'WDR-COLL')");
                strSQL.AppendLine(@" UNION ALL");
                strSQL.AppendLine("Select CD.Customer_id,CD1.CustomerName,CD.Char5 AS FacType");
                strSQL.AppendLine(",CD.Char2,CD.char3,char8 ColRef,CD.Collateral_code,CD.Currency");
                strSQL.AppendLine(",ISNULL(CD.Num2, 0.0) AS MOF,ISNULL(CD.Num2, 0.0) AS Revised_MOF");
                strSQL.AppendLine(",(ISNULL(CD.Colamt, 0.0)) ExposureAmount,(ISNULL(CD.Colamt, 0.0) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000))) ExposureAmountSGD");
                strSQL.AppendLine(",(ISNULL(CD.Colamt, 0.0) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000))) Revised_Collateral,round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) AS Ask_Rate,CD.Char4 AS Remark");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + @"..Collateral_Deals CD WITH (NOLOCK)");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + @"..CustomerDetails CD1 WITH (NOLOCK) ON CD1.Customerid = CD.Customer_id");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName +".." +  @"RatesSpotRates rs WITH (NOLOCK) ON RS.currencyPairMnemonic = CD.Currency + ' - SGD ' collate Latin1_General_CI_AI");
                strSQL.AppendLine("WHERE CD.Customer_id = @CustomerID");
                strSQL.AppendLine("AND (CD.Active_YN = 'Y'");
                strSQL.AppendLine("\t\tAND CD.Verified_YN = 'Y'");
                strSQL.AppendLine("\t\tAND CD.char10 = 'SIMULATION' AND cd.Inserted_By = @User)");
                strSQL.AppendLine("AND CD.Collateral_Code IN ('DCI','FD','BND','IN','CASH','PROP','OTHER')");
                strSQL.AppendLine("AND (isnull(char2, '') = ''\tOR Char2 = 'DEP-COLL')\t");
                strSQL.AppendLine("AND Char8 NOT IN (SELECT  Char9");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + @"..Collateral_Deals cd WITH (NOLOCK)");
                strSQL.AppendLine("WHERE CD.Customer_id = @CustomerID");
                strSQL.AppendLine("AND (");
                strSQL.AppendLine("CD.Active_YN = 'Y'");
                strSQL.AppendLine("AND CD.Verified_YN = 'Y'");
                strSQL.AppendLine("AND CD.char10 = 'SIMULATION' )");
                strSQL.AppendLine("AND CD.Collateral_Code IN ('DCI','FD','BND','IN','CASH','PROP','OTHER')");
                strSQL.AppendLine("AND isnull(cd.Char2, '') = 'WDR-COLL' AND cd.Inserted_By = @User)");

                dt = I_dbConn.GetDataTableFromStProc("USP_Get_FD_Data_Sim", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both fields are cleared after the call, whether it returned or threw.
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion
    }
}

/*
 * Builds and runs the database lookups behind ELN and Snowball RFQ pricing: special-spread
 * matching, maturity and notional band resolution, spread and dealer-intervention checks,
 * configuration reads, Snowball RFQ and default-setting inserts, and grid and history queries.
 * Each method gets its own accessor from the factory, binds named parameters, and either runs
 * inline SQL or calls a stored procedure. The special-spread lookup depends on band fields held on
 * the class (notional, yield, delta, customer group and type), and it fills the maturity band once
 * per instance through the maturity-band method. Every caught error is rethrown, most of them
 * wrapped with the method name and the original exception kept as the inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.ELNRFQ
{
    internal partial class DB_ELNRFQ
    {

        /// <summary>
        /// Finds the highest-priority SpecialSpread row that fits the deal's bands, keys, product,
        /// currency, pair, exchange and entity, and whose percentage range holds the user's upfront
        /// in basis points. It returns the query table with one extra row appended: a copy of the
        /// best match with blanks replaced by "0", or a row with only SalesSpread set to 0 when
        /// nothing matches.
        /// </summary>
        internal DataTable DB_Get_SpecialSpreadAndExceptionType(QECaptureDC deal, string I_vntEntity_Id, double strUserUpfrontbps)
        {

            string strEquity = "";
            string strEquityPrice = "";
            double strNotional = 0;
            double strTenorInMonths = 0;
            string strCusCod = "";
            string strDealer = "";
            string strBook = "";
            string strProductCode = "";
            string strExchgCode = "";
            string strGroup = "";

            // This named table is only a placeholder; the query result replaces it before any row
            // is read.
            DataTable dt = new DataTable("SpecialSpread");

            // The query runs against the DCD database, the same one whose name prefixes
            // SpecialSpread in the SQL text.
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
            try
            {
                strEquity = deal.sStock;
                strEquityPrice = deal.sStockCcy;
                strNotional = deal.Notional;
                strTenorInMonths = deal.TenorInMonths;
                strProductCode = deal.ProductCode;
                strExchgCode = deal.ExchangeName;
                strGroup = deal.UserGroup;


                // Once blnIsExceptionRead is true, later calls on the same instance skip this
                // lookup and reuse the stored strMatBand, even when the deal's tenor differs.
                if (blnIsExceptionRead == false)
                {
                    //*************************************************************
                    // 00. SET DEAL RELATED BAND CODES
                    //*************************************************************
                    strMatBand = DB_Get_MaturityBandByNoOfMonths(strProductCode, strTenorInMonths, I_vntEntity_Id);

                    blnIsExceptionRead = true;
                }

                // strCusCod and strBook are never filled from the deal, so the customer-code and
                // book-code parameters keep their initial values.
                strDealer = deal.DealerCode;

                // The first row is later copied column by column into an appended row, so every
                // column named here must stay in this select list.
                sbSQL.AppendLine("select SalesSpread, ManualPriority, SystemPriority ");
                sbSQL.AppendLine(" ,Max_Spread_Percentage, Min_Spread_Percentage, Max_Deal_Notional, Remarks");
                sbSQL.AppendLine(" ,Min_Deal_Notional, Max_Spread_Amount, Min_Spread_Amount, ExceptionType ");
                sbSQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK) ");
                // Each band filter accepts the wildcard values 'Default' and 'Ignore' or an exact
                // match on the band held in the class field, so both generic rows and specific
                // rows can match the same deal.
                sbSQL.AppendLine(" where (NotionalBand in ('Default', 'Ignore') OR NotionalBand =@strnotlband)");
                sbSQL.AppendLine(" and  (MaturityBand in ('Default', 'Ignore') OR MaturityBand =@strMatBand)");
                sbSQL.AppendLine(" and  (YieldBand in ('Default', 'Ignore') OR YieldBand =@stryieldband)");
                sbSQL.AppendLine(" and  (DeltaBand in ('Default', 'Ignore') OR DeltaBand =@strdeltaband)");
                // A customer rule matches when its key is a wildcard, or when CustomerKey names
                // the dimension (Group, Type or Customer) and CustomerCode equals that dimension's
                // value.
                sbSQL.AppendLine(" and  ((CustomerKey in ('Default', 'Ignore')");
                sbSQL.AppendLine(" OR   (CustomerKey ='Group'    and CustomerCode =@strcusgrp)");
                sbSQL.AppendLine(" OR   (CustomerKey ='Type'     and CustomerCode =@strcustype)");
                sbSQL.AppendLine(" OR   (CustomerKey ='Customer' and CustomerCode =@strCustomerCode)))");

                // Dealer group, product, deposit currency, pair and exchange use an IN list, so a
                // row matches on either wildcard or on the deal's exact value.
                sbSQL.AppendLine(" AND DealerGroup  in ('Default', 'Ignore',@DealerGrp)");

                sbSQL.AppendLine(" and  ((DealerKey in ('Default', 'Ignore')");
                sbSQL.AppendLine(" OR   (DealerKey ='Dealer' and DealerCode =@strDealerCode)))");
                sbSQL.AppendLine(" and  ((BookKey in ('Default', 'Ignore')");
                sbSQL.AppendLine(" OR   (BookKey ='Book' and BookCode =@strBookCode)))");

                sbSQL.AppendLine(" AND (Product in ('Default', 'Ignore',@ProductCode))");
                sbSQL.AppendLine(" AND (DepositCurrency in ('Default', 'Ignore',@strCcy))");
                sbSQL.AppendLine(" AND (CurrencyPair in ('Default', 'Ignore',@Pair))");
                sbSQL.AppendLine(" AND (Exchange_Name in ('Default', 'Ignore',@Exchange))");
                // Unlike the other filters, the entity has no wildcard; only rows for the caller's
                // entity are considered.
                sbSQL.AppendLine(" AND Spread_Entity_Id = @I_vntEntity_Id");

                // The upfront must lie inside the row's inclusive percentage range. For example,
                // an upfront of 25 matches a row with Min 10 and Max 50, and also a row with Min
                // 25 and Max 25, but not a row with Min 30.
                sbSQL.AppendLine(" and Min_Spread_Percentage <= @strUserUpfront and Max_Spread_Percentage >=@strUserUpfront ");

                // Sorting by manual and then system priority puts the preferred rule in row 0,
                // which is the only row copied below.
                sbSQL.AppendLine(" order by ManualPriority desc,SystemPriority desc");

                // Parameters bind by name, so their order in the array need not follow the order
                // in the SQL text; slots 0 to 15 are filled.
                IDbDataParameter[] oPrm = new IDbDataParameter[17];
                oPrm[0] = oDbAccess.GetINParameter("@strnotlband", strnotlband, DbType.String);
                oPrm[1] = oDbAccess.GetINParameter("@strMatBand", strMatBand, DbType.String);
                oPrm[2] = oDbAccess.GetINParameter("@stryieldband", stryieldband, DbType.String);
                oPrm[3] = oDbAccess.GetINParameter("@strdeltaband", strdeltaband, DbType.String);
                oPrm[4] = oDbAccess.GetINParameter("@strcusgrp", strcusgrp, DbType.String);
                oPrm[5] = oDbAccess.GetINParameter("@strcustype", strcustype, DbType.String);
                oPrm[6] = oDbAccess.GetINParameter("@strCustomerCode", strCusCod, DbType.String);
                oPrm[7] = oDbAccess.GetINParameter("@strDealerCode", strDealer, DbType.String);
                oPrm[8] = oDbAccess.GetINParameter("@strBookCode", strBook, DbType.String);
                // The stock's currency is matched against DepositCurrency, as in the
                // dealer-intervention variant below.
                oPrm[9] = oDbAccess.GetINParameter("@strCcy", strEquityPrice, DbType.String);
                // The pair is the stock and its currency joined by " - ". For example, stock "ABC"
                // with currency "USD" becomes "ABC - USD", which must match CurrencyPair exactly
                // unless the row holds a wildcard.
                oPrm[10] = oDbAccess.GetINParameter("@Pair", strEquity + " - " + strEquityPrice, DbType.String);
                oPrm[11] = oDbAccess.GetINParameter("@I_vntEntity_Id", I_vntEntity_Id.ToString(), DbType.String);
                oPrm[12] = oDbAccess.GetINParameter("@Exchange", strExchgCode, DbType.String);
                oPrm[13] = oDbAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);

                oPrm[14] = oDbAccess.GetINParameter("@DealerGrp", strGroup, DbType.String);
                // The upfront is sent as double.ToString() text, and the server converts it when
                // comparing it with the percentage columns.
                oPrm[15] = oDbAccess.GetINParameter("@strUserUpfront", strUserUpfrontbps.ToString(), DbType.String);


                // The returned table keeps the selected columns, which lets NewRow below produce a
                // row with the same schema.
                dt = oDbAccess.GetDataTable(sbSQL.ToString(), oPrm);

                DataRow dtRow;
                // Any matching row means row 0 is the best rule because of the ORDER BY.
                if (dt.Rows.Count > 0)
                {
                    // The normalised row is built from row 0 and then appended, so the original
                    // rows stay in place and the cleaned copy becomes the last row.
                    dtRow = dt.NewRow();
                    // Both an empty string and DBNull (whose ToString is also "") become "0". For
                    // example, a NULL SalesSpread gives 0.0, and a stored 12.5 gives 12.5.
                    dtRow["SalesSpread"] = Convert.ToDouble((((dt.Rows[0]["SalesSpread"].ToString() == "") || dt.Rows[0]["SalesSpread"] == System.DBNull.Value) ? "0" : dt.Rows[0]["SalesSpread"].ToString()));
                    dtRow["Min_Spread_Percentage"] = Convert.ToDouble((((dt.Rows[0]["Min_Spread_Percentage"].ToString() == "") || dt.Rows[0]["Min_Spread_Percentage"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Min_Spread_Percentage"].ToString()));
                    dtRow["Max_Spread_Percentage"] = Convert.ToDouble((((dt.Rows[0]["Max_Spread_Percentage"].ToString() == "") || dt.Rows[0]["Max_Spread_Percentage"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Max_Spread_Percentage"].ToString()));
                    dtRow["Max_Deal_Notional"] = Convert.ToDouble((((dt.Rows[0]["Max_Deal_Notional"].ToString() == "") || dt.Rows[0]["Max_Deal_Notional"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Max_Deal_Notional"].ToString()));
                    dtRow["Min_Deal_Notional"] = Convert.ToDouble((((dt.Rows[0]["Min_Deal_Notional"].ToString() == "") || dt.Rows[0]["Min_Deal_Notional"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Min_Deal_Notional"].ToString()));
                    dtRow["Min_Spread_Amount"] = Convert.ToDouble((((dt.Rows[0]["Min_Spread_Amount"].ToString() == "") || dt.Rows[0]["Min_Spread_Amount"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Min_Spread_Amount"].ToString()));
                    dtRow["Max_Spread_Amount"] = Convert.ToDouble((((dt.Rows[0]["Max_Spread_Amount"].ToString() == "") || dt.Rows[0]["Max_Spread_Amount"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Max_Spread_Amount"].ToString()));
                    // The text columns get the same treatment, so a blank ExceptionType or Remarks
                    // becomes the string "0" rather than staying empty.
                    dtRow["ExceptionType"] = Convert.ToString((((dt.Rows[0]["ExceptionType"].ToString() == "") || dt.Rows[0]["ExceptionType"] == System.DBNull.Value) ? "0" : dt.Rows[0]["ExceptionType"].ToString()));
                    dtRow["Remarks"] = Convert.ToString((((dt.Rows[0]["Remarks"].ToString() == "") || dt.Rows[0]["Remarks"] == System.DBNull.Value) ? "0" : dt.Rows[0]["Remarks"].ToString()));
                    // After this add, the table holds the matched rows plus the normalised copy at
                    // the end; for a single match that is two rows.
                    dt.Rows.Add(dtRow);
                    return dt;
                }
                else
                {
                    // With no match, the appended row sets only SalesSpread to 0, so every other
                    // column in that row stays DBNull.
                    DataRow dt1;
                    dt1 = dt.NewRow();
                    dt1["SalesSpread"] = 0;
                    dt.Rows.Add(dt1);
                    return dt;
                }
            }
            catch (Exception exc)
            {
                // The message names the method and the original exception is kept as the inner
                // exception.
                throw new Exception("Error occurred at DB_Get_SpecialSpreadAndExceptionType : " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Resolves the maturity band code for a tenor in months. It first reads the product's
        /// BandMaturity rows and picks the first row whose inclusive LowerBound to UpperBound range
        /// holds the months. It queries the 'DEFAULT' product rows only when the product query
        /// returned no rows.
        /// </summary>
        internal string DB_Get_MaturityBandByNoOfMonths(string code, double Months, string I_vntEntity_Id, bool I_blnCloseDb_Con = false)
        {
            string DB_Get_MaturityBandByNoOfMonths = null;
            double oLowerBound;
            double oUpperBound;
            double months;
            string denomination = "";
            string sSQL = "";
            DataTable oDT = new DataTable("dummy");
            oDT = new DataTable("MaturityBandByNoMonths");
            short i = 0;
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
            try
            {
                // No ORDER BY is given, so the rows are scanned in whatever order the server
                // returns them.
                sSQL = "SELECT * FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity with (nolock)";
                sSQL = sSQL + " WHERE Product_code = @code";
                // The entity filter is added only for a non-empty entity id; otherwise bands from
                // all entities for the product are read.
                if (I_vntEntity_Id != null && !string.IsNullOrEmpty(I_vntEntity_Id))
                {
                    sSQL = sSQL + " AND BM_Entity_ID = @EntityId";

                }

                // Slot 1 stays null when there is no entity id, matching the SQL, which then has
                // no @EntityId placeholder.
                IDbDataParameter[] oPrm = new IDbDataParameter[3];
                oPrm[0] = oDbAccess.GetINParameter("@code", code, DbType.String);
                if (!string.IsNullOrEmpty(I_vntEntity_Id))
                {
                    oPrm[1] = oDbAccess.GetINParameter("@EntityId", Convert.ToString(I_vntEntity_Id), DbType.String);
                }
                oDT = oDbAccess.GetDataTable(sSQL, oPrm);

                // With rows present the result starts as null and changes only on a match, so a
                // product whose rows all miss returns null, not "".
                if (oDT.Rows.Count > 0)
                {
                    i = 0;
                    // The counter is a short, so Convert.ToInt16 would overflow past 32767 rows,
                    // and that error would be wrapped by the catch.
                    while (i < oDT.Rows.Count)
                    {
                        denomination = Convert.ToString(oDT.Rows[(int)i]["DenominationMat"]);
                        oLowerBound = Convert.ToDouble(oDT.Rows[(int)i]["LowerBound"]);
                        oUpperBound = Convert.ToDouble(oDT.Rows[(int)i]["UpperBound"]);

                        // The first row whose denomination is not months (compared
                        // case-insensitively with "M") stops the scan, so any later month rows are
                        // not checked.
                        if ((denomination.ToUpper() != "M"))
                        {
                            break;
                        }



                        months = Months;
                        // Both bounds are inclusive, so a tenor on a shared edge takes the first
                        // row listed. For example, 12 months against rows 0–12 "B1" and 12–24 "B2"
                        // gives "B1", and 18 months gives "B2".
                        if (months >= oLowerBound & months <= oUpperBound)
                        {
                            DB_Get_MaturityBandByNoOfMonths = Convert.ToString(oDT.Rows[(int)i]["BandCode"]);
                            break;
                        }

                        // Move to next row
                        i = Convert.ToInt16(i + 1);
                    }
                }
                else
                {
                    // Setting "" here is what lets the DEFAULT fallback below run.
                    DB_Get_MaturityBandByNoOfMonths = "";
                }

                // The check compares with "" only, so the fallback runs when the product query
                // returned no rows, not when it returned rows that matched nothing.
                if (DB_Get_MaturityBandByNoOfMonths == "")
                {
                    // 'DEFAULT' is written into the SQL text; only the entity still binds as a
                    // parameter.
                    sSQL = "SELECT * FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity with (nolock) ";
                    sSQL = sSQL + " WHERE Product_code = 'DEFAULT'";
                    if (I_vntEntity_Id != null && !string.IsNullOrEmpty(I_vntEntity_Id))
                    {
                        sSQL = sSQL + " AND BM_Entity_ID = @EntityId";

                    }


                    // The same parameter array is reused; @code is bound but not referenced by
                    // this SQL.
                    oDT = oDbAccess.GetDataTable(sSQL, oPrm);
                    if (oDT.Rows.Count > 0)
                    {
                        i = 0;
                        while (i < oDT.Rows.Count)
                        {
                            denomination = Convert.ToString(oDT.Rows[(int)i]["DenominationMat"]);
                            oLowerBound = Convert.ToDouble(oDT.Rows[(int)i]["LowerBound"]);
                            oUpperBound = Convert.ToDouble(oDT.Rows[(int)i]["UpperBound"]);

                            // In the fallback, a non-month denomination raises an error instead of
                            // stopping the scan as the product loop does; the catch below wraps it
                            // again.
                            if ((denomination.ToUpper() != "M"))
                            {
                                throw new Exception("clsStaticDataHandler.GetMaturityBandByNoMonths Exception : Non Months Maturity Band is not supported currently, Please contact your vendor.");
                            }



                            months = Months;
                            if (months >= oLowerBound & months <= oUpperBound)
                            {
                                DB_Get_MaturityBandByNoOfMonths = Convert.ToString(oDT.Rows[(int)i]["BandCode"]);
                                break;
                            }

                            // Move to next row
                            i = Convert.ToInt16(i + 1);
                        }
                    }
                    else
                    {
                        DB_Get_MaturityBandByNoOfMonths = "";
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_Get_MaturityBandByNoOfMonths : " + exc.Message, exc);
            }
            // The result is a band code, "" when no rows exist, or null when rows exist but none
            // fit.
            return DB_Get_MaturityBandByNoOfMonths;

        }

        /// <summary>
        /// Runs the uspSpreadCheck procedure on the Common database for an RFQ, the user's upfront
        /// as text and the user group, and returns its result table unchanged.
        /// </summary>
        internal DataTable DB_Get_CheckSpreadExcetionType(string sRFQID, string UserUpfront, string strGroup)
        {

            DataTable result = new DataTable("Dummy");
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sb_query = new System.Text.StringBuilder();
                IDbDataParameter[] prm = new IDbDataParameter[3];
                prm[0] = oDbAccess.GetINParameter("@RFQId", sRFQID, DbType.String);
                prm[1] = oDbAccess.GetINParameter("@UserUpfront", UserUpfront, DbType.String);
                prm[2] = oDbAccess.GetINParameter("@strGroup", strGroup, DbType.String);
                // The procedure's name is not qualified with a database, so it resolves in the
                // database the Common accessor connects to.
                result = oDbAccess.GetDataTableFromStProc("uspSpreadCheck", prm);
                return result;
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_Get_CheckSpreadExcetionType : " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Looks up the notional band whose inclusive bounds hold the user notional for the note
        /// currency, entity and product, and returns the raw result table for the caller to read.
        /// </summary>
        internal System.Data.DataTable DB_Get_NotionalLimitCheck(double userNotional, string entityID, string productCode, string noteCcy)
        {
            string BandCode = null;
            DataTable result = new DataTable("Dummy");
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            try
            {
                System.Text.StringBuilder sb_query = new System.Text.StringBuilder();
                sb_query.Append(" SELECT UPPER(BandCode) ");
                sb_query.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional ");
                // The notional goes into the SQL as double.ToString() text rather than as a
                // parameter, so its formatting follows the current culture. BETWEEN is inclusive:
                // 1000000 matches a band with UpperBound 1000000.
                sb_query.Append(" WHERE (" + userNotional.ToString() + " BETWEEN LowerBound AND UpperBound) ");
                sb_query.Append(" AND DenominationCcy = @NoteCcy");
                sb_query.Append(" AND BN_Entity_Id = @EntityId");
                sb_query.Append(" AND Product_Code = @ProductCode");

                IDbDataParameter[] prm = new IDbDataParameter[3];
                // Null currency, entity or product is sent as "", which matches only rows that
                // store an empty value.
                prm[0] = oDbAccess.GetINParameter("@NoteCcy", noteCcy ?? "", DbType.String);
                prm[1] = oDbAccess.GetINParameter("@EntityId", entityID ?? "", DbType.String);
                prm[2] = oDbAccess.GetINParameter("@ProductCode", productCode ?? "", DbType.String);

                result = oDbAccess.GetDataTable(sb_query.ToString(), prm);

                // The same table is returned whether it holds zero, one or several rows; BandCode
                // is set only locally.
                if ((result != null))
                {
                    if ((Convert.ToInt16(result.Rows.Count) == 1))
                    {
                        BandCode = result.Rows[0][0].ToString();
                        return result;
                    }
                    else
                    {
                        BandCode = "";
                        return result;
                    }
                }
                else
                {
                    BandCode = "";
                    return result;
                }
            }
            catch (Exception exc)
            {
                BandCode = "";
                throw new Exception("Error occurred at DB_Get_NotionalLimitCheck : " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Returns the price-provider product mapping rows for a login and product code from the
        /// Common database procedure.
        /// </summary>
        public System.Data.DataTable Db_Get_Avail_Login_For_PP(string strLoginName, string strProductCode)
        {
            IDbDataParameter[] prm = new IDbDataParameter[3];
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtResult = new DataTable();
            try
            {

                prm[0] = oDbAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                prm[1] = oDbAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);

                // Two of the three slots are filled; the procedure receives only the login and
                // product code.
                dtResult = oDbAccess.GetDataTableFromStProc("usp_GetPriceProviderProductMapping_IRR", prm);

                return dtResult;
            }
            catch (System.Exception exc)
            {
                throw new Exception("Error occurred at Db_Get_Avail_Login_For_PP : " + exc.Message, exc);
            }
            finally
            {
                oDbAccess = null;
            }
        }
        /// <summary>
        /// Runs the issuer RFQ details procedure with the eight filters taken from the request
        /// (trade-date range, RM, ER type, creator, filter mode, P name and scheme as product code)
        /// and returns its table.
        /// </summary>
        internal DataTable DB_Fill_ELN_RFQ_ORDER_LOG_MIS(RequestRFQDetails_DTO oReq)
        {
            IFINIQDBAccess oDbAccess = null;
            DataTable dtResult = new DataTable();
            System.Text.StringBuilder sb = null;
            IDbDataParameter[] prm = null;
            try
            {
                oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtResult = new DataTable();
                sb = new System.Text.StringBuilder();
                prm = new IDbDataParameter[8];
                prm[0] = oDbAccess.GetINParameter("@From_TradeDate", oReq.strFromDate, DbType.String);
                prm[1] = oDbAccess.GetINParameter("@To_TradeDate", oReq.strToDate, DbType.String);
                prm[2] = oDbAccess.GetINParameter("@RMName", oReq.strRMName, DbType.String);
                prm[3] = oDbAccess.GetINParameter("@ER_Type", oReq.strERType, DbType.String);
                prm[4] = oDbAccess.GetINParameter("@CreatedBy", oReq.strCreatedBy, DbType.String);
                prm[5] = oDbAccess.GetINParameter("@FilterMode", oReq.FilterMode, DbType.String);
                prm[6] = oDbAccess.GetINParameter("@PName", oReq.strPName, DbType.String);
                prm[7] = oDbAccess.GetINParameter("@PrdCode", oReq.scheme_name, DbType.String);

                // The procedure name begins with "..", which leaves the database and schema parts
                // empty so the server resolves them from the connection.
                dtResult = oDbAccess.GetDataTableFromStProc("..usp_Get_Issuer_RFQ_Details", prm);
                return dtResult;
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_Fill_ELN_RFQ_ORDER_LOG_MIS : " + exc.Message, exc);
            }
            finally
            {
                sb = null;
                prm = null;
                oDbAccess = null;
                // Clearing dtResult here does not affect the caller, because the return value was
                // already taken before the finally block runs.
                dtResult = null;
            }
        }
       
        /// <summary>
        /// Dealer-intervention version of the special-spread check. Instead of precomputed notional
        /// and maturity bands, it sends the raw notional and tenor, with the remaining band and key
        /// values, to USP_check_Dealer_Intervention on the Common database. It returns that
        /// procedure's table unchanged, without normalising or appending rows.
        /// </summary>
        internal DataTable DB_Get_SpecialSpreadAndExceptionType_For_DI(QECaptureDC deal, string I_vntEntity_Id, double strUserUpfrontbps)
        {

            string strEquity = "";
            string strEquityPrice = "";
            double strNotional = 0;
            double strTenorInMonths = 0;
            string strCusCod = "";
            string strDealer = "";
            string strBook = "";
            string strProductCode = "";
            string strExchgCode = "";
            string strGroup = "";

            // This uses the Common database, unlike the SpecialSpread query, which reads the DCD
            // database.
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                strEquity = deal.sStock;
                strEquityPrice = deal.sStockCcy;
                strNotional = deal.Notional;
                strTenorInMonths = deal.TenorInMonths;
                strProductCode = deal.ProductCode;
                strExchgCode = deal.ExchangeName;
                strGroup = deal.UserGroup;

                // The blnIsExceptionRead flag and strMatBand are not used here, so every call
                // sends the current tenor.
                strDealer = deal.DealerCode;
                
                IDbDataParameter[] prm = new IDbDataParameter[17];
                // The notional and tenor go as double.ToString() text, and the procedure does its
                // own banding from them.
                prm[0] = oDbAccess.GetINParameter("@strNotional", deal.Notional.ToString(), DbType.String);
                prm[1] = oDbAccess.GetINParameter("@strTenorInMonths", strTenorInMonths.ToString(), DbType.String);
                prm[2] = oDbAccess.GetINParameter("@stryieldband", stryieldband, DbType.String);
                prm[3] = oDbAccess.GetINParameter("@strdeltaband", strdeltaband, DbType.String);
                prm[4] = oDbAccess.GetINParameter("@strcusgrp", strcusgrp, DbType.String);
                prm[5] = oDbAccess.GetINParameter("@strcustype", strcustype, DbType.String);
                prm[6] = oDbAccess.GetINParameter("@strCustomerCode", strCusCod, DbType.String);
                prm[7] = oDbAccess.GetINParameter("@strDealerCode", strDealer, DbType.String);
                prm[8] = oDbAccess.GetINParameter("@strBookCode", strBook, DbType.String);
                prm[9] = oDbAccess.GetINParameter("@strCcy", strEquityPrice, DbType.String);
                prm[10] = oDbAccess.GetINParameter("@Pair", strEquity + " - " + strEquityPrice, DbType.String);
                prm[11] = oDbAccess.GetINParameter("@I_vntEntity_Id", I_vntEntity_Id.ToString(), DbType.String);
                prm[12] = oDbAccess.GetINParameter("@Exchange", strExchgCode, DbType.String);
                prm[13] = oDbAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                prm[14] = oDbAccess.GetINParameter("@DealerGrp", strGroup, DbType.String);
                prm[15] = oDbAccess.GetINParameter("@strUserUpfront", strUserUpfrontbps.ToString(), DbType.String);

                // Whatever rows or columns the procedure returns reach the caller as they are.
                return oDbAccess.GetDataTableFromStProc("USP_check_Dealer_Intervention", prm);

            }
            catch (Exception exc)
            {
                // Errors from this method are reported under the name of the
                // non-dealer-intervention method, which matters when searching logs.
                throw new Exception("Error occurred at DB_Get_SpecialSpreadAndExceptionType : " + exc.Message, exc);
            }

        }

        /// <summary>
        /// Reads one setting through the database function fn_Get_Config_Value for a setting name
        /// and entity, with a default value supplied to the function, and returns the first cell as
        /// text.
        /// </summary>
        internal string GetConfigValueService(string Setting_Name, string EntityID, string DefaultValue)
        {
            IFINIQDBAccess oDbAccess = null;
            StringBuilder sbSQL = null;
            List<System.Data.IDbDataParameter> oPrmLst = null;
            try
            {
                oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSQL = new StringBuilder();
                // A SELECT of a scalar function without FROM yields a single-row, single-column
                // table.
                sbSQL.Append("SELECT dbo.fn_Get_Config_Value(@settingName,@entityID,@defaultValue)");
                DataTable dtConfigValue = new DataTable();
                oPrmLst = new List<System.Data.IDbDataParameter>();
                // Each argument passes through gFixSQLString before binding, so the function
                // receives the processed text, not the raw input.
                oPrmLst.Add(oDbAccess.GetINParameter("@settingName", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(Setting_Name), System.Data.DbType.String));
                oPrmLst.Add(oDbAccess.GetINParameter("@entityID", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(EntityID), System.Data.DbType.String));
                oPrmLst.Add(oDbAccess.GetINParameter("@defaultValue", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(DefaultValue), System.Data.DbType.String));
                dtConfigValue = oDbAccess.GetDataTable(sbSQL.ToString(), oPrmLst.ToArray());
                if ((dtConfigValue.Rows.Count > 0))
                {
                    // If the function yields NULL, the cell is DBNull and ToString returns "", not
                    // the default value.
                    return dtConfigValue.Rows[0][0].ToString();
                }
                else
                {
                    // The unprocessed DefaultValue is returned only when the table is empty.
                    return DefaultValue;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at GetConfigValueService : " + exc.Message, exc);
            }
            finally
            {
                oDbAccess = null;
                sbSQL = null;
                oPrmLst = null;
            }
        }

        /// <summary>
        /// This function will insert the RFQ data and return the generated RFQ ids
        /// This will call a stored procedure and retrieve string of RFQ ids
        /// For SNOWBALL 
        /// </summary>
        /// <param name="dtRFQData"></param>
        /// <returns>string of RFQ ids</returns>
        public string DB_Insert_dt_SnowballRFQ(SNOWBALLRFQDC[] dtRFQData)
        {
            // Returns the RFQ ids produced by the insert procedure as one string, or "" when the
            // procedure fails or gives no output.
            string strRFQIds = string.Empty;
            DataTable dtRFQDataDt = null;
            IDataParameter[] oLocalPrmsArr = null;
            IFINIQDBAccess oDbAccess = null;
            try
            {
                // The Snowball records become a DataTable through the ToDataTable extension, and
                // that table is sent as a structured parameter.
                dtRFQDataDt = dtRFQData.ToDataTable<SNOWBALLRFQDC>();
                oLocalPrmsArr = new IDataParameter[3];
                oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This parameter is built directly as an SqlParameter so the DataTable can be
                // passed as a table-valued value.
                oLocalPrmsArr[0] = new System.Data.SqlClient.SqlParameter("@udtRFQData", (object)dtRFQDataDt);
                // The id list comes back through an output string of up to 500 characters; slot 2
                // of the array stays unset.
                oLocalPrmsArr[1] = oDbAccess.GetOUTParameter("@CSVRFQIds", 500, System.Data.DbType.String);

                // The transaction begins before the call; a commit happens only when the procedure
                // succeeds and its output is non-null.
                oDbAccess.BeginTransaction(OnErrorAction.RollBack);
                if (oDbAccess.ExecuteStoredProc("usp_Insert_dt_SnowballRFQ", oLocalPrmsArr))
                {
                    if ((oLocalPrmsArr[1].Value != null))
                    {
                        strRFQIds = Convert.ToString(oLocalPrmsArr[1].Value);
                        oDbAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        return strRFQIds;
                    }
                }
                else
                {
                    // A failed procedure call is rolled back, and the method then returns "".
                    oDbAccess.RollBackTransaction(true);
                }
                return ("");
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oDbAccess = null;
                oLocalPrmsArr = null;
                // The converted table is disposed here because it exists only to carry the records
                // to the procedure.
                if ((dtRFQDataDt != null)) dtRFQDataDt.Dispose();
            }
        }
        /// <summary>
        /// This function stores the default settings
        /// Table Used - dbo.snowball_DefaultSettings
        /// </summary>
        /// <param name="o_strXMLNote_DefaultValues">Get the XML as string</param>
        /// <param name="Entity_ID">Get the Entity ID </param>
        /// <param name="Login_Id">Login ID of the User</param>
        /// <param name="Application_ID">The Application ID( ie. A Unique Number that generated from the function CheckApplicationID)</param>
        /// <param name="Setting_Type">Type of the Setting ( Insert or Update)</param>
        /// <param name="Created_By">Created User's ID</param>
        /// <returns> Returns TRUE if the settings were stored, otherwise FALSE.</returns>
        public bool DB_Insert_Snowball_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            // Six of the seven slots are filled; the procedure gets the XML, entity, login,
            // application id, setting type and creator.
            IDataParameter[] SortedPrmsArr = new IDataParameter[7];
            StringBuilder sbSQL = new StringBuilder();
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // Calling ToString on a null XML string throws before the transaction starts, and
                // the catch rethrows that error.
                SortedPrmsArr[0] = oDbAccess.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                SortedPrmsArr[1] = oDbAccess.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                SortedPrmsArr[2] = oDbAccess.GetINParameter("@Login_Id", Login_Id, DbType.String);
                SortedPrmsArr[3] = oDbAccess.GetINParameter("@Application_ID", Application_ID, DbType.String);
                SortedPrmsArr[4] = oDbAccess.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                SortedPrmsArr[5] = oDbAccess.GetINParameter("@Created_By", Created_By, DbType.String);

                // The insert runs inside a transaction: success commits and returns true, and
                // failure rolls back and returns false.
                oDbAccess.BeginTransaction(OnErrorAction.RollBack);

                if (oDbAccess.ExecuteStoredProc("usp_Insert_Snowball_DefaultSettings", SortedPrmsArr))
                {
                    oDbAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDbAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oDbAccess = null;
                sbSQL = null;
                SortedPrmsArr = null;
            }
        }
        /// <summary>
        /// This function returns the funding floating details
        /// DB Tables Used - AssetDef
        /// </summary>
        /// <returns> Returns the dataTable or else it returns empty dataTable.</returns>
        public DataTable DB_GetFundingFloatingDetails()
        {
            IFINIQDBAccess oDbAccess = null;
            DataTable dtData = null;
            IDbDataParameter[] oPrm = null;
            StringBuilder sql;
            try
            {
                // Funding instruments are read from the Definition database, not the Common one.
                oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql = new StringBuilder();
                sql.AppendLine(" select ID,Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,SettlementMode,CategoryGroup,QuoteType,Underlying_Risk_Rating,");
                sql.Append("Bloomberg_Code,Actual_Ccy,LongName2 from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef With(NOLOCK)");
                // Only active interest-rate assets are returned, sorted by Code so the list order
                // is stable; no parameters are needed, so a null array is passed.
                sql.AppendLine(" where TypeMarket = 'IR'  and TypeAsset = 'IR' and ActivationFlag = '1' order by Code asc");
                dtData = oDbAccess.GetDataTable(sql.ToString(), oPrm);
                return dtData;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oDbAccess = null;
                sql = null;
                oPrm = null;
                if (dtData != null) dtData.Dispose();
            }
        }
        /// <summary>
        /// Function to check whether the particular user has the susbcribtion to the temprorary access.
        /// If the user is subcribed for the temprouary access then the new RFQ formed will be allocated to the user only otherwise the RFQ will be allocated to the whom ever as per the group pop up.
        /// </summary>
        /// <param name="strLogin">Login ID whom to allocate and check</param>
        /// <param name="strEntity">Entity of the RFQ</param>
        /// <param name="strUserGroup">Group value of the RFQ</param>
        /// <returns>a dataTable with useremail ID details</returns>
        public DataTable Db_GetUserEmailIDs(string strLogin, string strEntity, string strUserGroup)
        {
            // The procedure receives login, entity and user group; its name is qualified with the
            // Common database name, and the fourth slot stays unset.
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oPrm = new IDbDataParameter[4];
                oPrm[0] = oDBAccess.GetINParameter("@strLogin", strLogin, DbType.String);
                oPrm[1] = oDBAccess.GetINParameter("@strEntity", strEntity, DbType.String);
                oPrm[2] = oDBAccess.GetINParameter("@strUserGroup", strUserGroup, DbType.String);
                return oDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_GetUserEmailIDs", oPrm);
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at Db_GetUserEmailIDs : " + exc.Message, exc);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Function to get the order history details for snowball product 
        /// </summary>
        /// <param name="strUserName">username</param>
        /// <param name="strTradeDate">trade date</param>
        /// <param name="strSchemeName">scheme name</param>
        /// <param name="strMode">filter mode to get ME or ALL RFQs</param>
        /// <param name="strRowCount">No of records to retrieved for the grid </param>
        /// <param name="branch_entity">Entity for the logged in user</param>
        /// <returns>dataTable containing order history details from database</returns>
        public DataTable DB_SnowballOrderHistoryDC(string branch_entity, string strPrdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string LoginHostName, string RFQID, string strOrderMode)
        {
            // Returns Snowball order history rows for the grid through a stored procedure that
            // takes ten filters.
            IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Data.IDbDataParameter[] oPrm = new System.Data.IDbDataParameter[10];
            try
            {
                // The parameters bind by name, so their order here differs from the method's
                // signature without effect; all values, including the row count, go as strings.
                oPrm[0] = oDbAccess.GetINParameter("@UserName", strUserName, DbType.String);
                oPrm[1] = oDbAccess.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                oPrm[2] = oDbAccess.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                oPrm[3] = oDbAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                oPrm[4] = oDbAccess.GetINParameter("@Count", strRowCount, DbType.String);
                oPrm[5] = oDbAccess.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                oPrm[6] = oDbAccess.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                oPrm[7] = oDbAccess.GetINParameter("@LoginHostName", LoginHostName, DbType.String);
                oPrm[8] = oDbAccess.GetINParameter("@RFQID", RFQID, DbType.String);
                oPrm[9] = oDbAccess.GetINParameter("@branch_entity", branch_entity, DbType.String);

                // The procedure's result table is returned as it is, with no filtering or
                // reshaping in this method.
                return oDbAccess.GetDataTableFromStProc("usp_Get_ELN_Grid_Order_History_Snowball", oPrm);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oPrm = null;
                oDbAccess = null;
            }
        }
    }
}

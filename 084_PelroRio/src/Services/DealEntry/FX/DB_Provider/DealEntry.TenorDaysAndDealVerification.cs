/*
 * Reads tenor day counts, quote validity windows, suggested spreads, tenor members and match
 * criteria for FX deals, and writes deal cost, margin and back-office verification data. Every
 * method gets a database accessor from PELRORIO_DB_FACTORY, builds parameterised SQL or calls a
 * stored procedure, and qualifies table names with database names from PELRORIO_DBN. The SQL
 * builder and the oConn accessor are instance fields shared by all the methods, so calls on one
 * instance must not overlap. Several methods set both fields to null in finally, while others
 * leave oConn set. DB_GetQuoteValidityTimeByDealType and DB_GetCustDashMatchCriterion reuse a
 * non-null oConn, so the database they query depends on which method last ran on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;


using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    internal partial class DealEntry
    {
        /// Date             : 14-12-2012
        /// Description      : To get corresponding tenor lengths for a particular ccy pair and tenor code      
        public int DB_GetTenorDays(string I_Pair, string I_TenorCode, string BankBaseCurrency, Int64 EntityID)
        {
            // Param carries the three parameters of the direct lookup, or of the first leg in the
            // cross path; Param1 carries the second leg's parameters.
            IDbDataParameter[] Param = new IDbDataParameter[3];
            IDbDataParameter[] Param1 = new IDbDataParameter[3];
            string sFirst_CcyCode = string.Empty;
            string sSecond_CcyCode = string.Empty;
            string sFirst = string.Empty;
            string sSec = string.Empty;
            // In the cross path I_TenorDays holds the first leg's day count and I_TenorDays1 holds
            // the second leg's; in the direct path only I_TenorDays1 is used.
            int I_TenorDays = 0;
            int I_TenorDays1 = 0;
            string queryResult = String.Empty;
            try
            {
                // The swap points code is read from entity configuration, so each entity can point
                // at its own set of swap point rows; a missing or empty value falls back to
                // "CoverPlain".
                string market_CoverPlainSwapPointCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Market_CoverPlainSwapPointCode", EntityID, "");
                if (string.IsNullOrEmpty(market_CoverPlainSwapPointCode))
                {
                    market_CoverPlainSwapPointCode = "CoverPlain";
                }

                // Both paths below run on this rates-database accessor, which is stored in the
                // shared oConn field and cleared in finally.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQL = new StringBuilder();
                // Contains is a plain substring test on the pair text. With BankBaseCurrency
                // "THB", a pair such as "USD-THB" takes the single direct lookup. A pair such as
                // "EUR-JPY" is handled as a cross and resolved through two legs against THB.
                if (I_Pair.Contains(BankBaseCurrency))
                {
                    // ABS makes the returned day count non-negative even if the stored tenor days
                    // are negative.
                    SQL.Append(" select ABS(RSP_TenorDays) from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints RSP").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" Where RSP_Ccy_Pair = @I_Pair and RSP_SwapPointsCode = @SwapPointsCode").AppendLine(" AND RSP_TenorCode = @I_TenorCode ");
                    Param[0] = oConn.GetINParameter("@I_Pair", I_Pair, DbType.String);
                    Param[1] = oConn.GetINParameter("@I_TenorCode", I_TenorCode, DbType.String);
                    Param[2] = oConn.GetINParameter("@SwapPointsCode", market_CoverPlainSwapPointCode, DbType.String);

                    // The scalar is turned into a string, and the empty check below maps an empty
                    // result to 0 days.
                    queryResult = oConn.ExecuteScalar(SQL.ToString(), Param, "0").ToString();

                    if (String.IsNullOrEmpty(queryResult))
                    {
                        I_TenorDays1 = 0;
                    }
                    else
                    {
                        // A value that is not an integer makes Convert.ToInt32 throw, and the
                        // catch below passes that exception on to the caller.
                        I_TenorDays1 = Convert.ToInt32(queryResult);
                    }
                    // This early return still runs the finally block, so oConn and SQL are cleared
                    // on this path too.
                    return I_TenorDays1;
                }
                else
                {
                    // The pair must contain a '-': with no dash, Split[1] throws
                    // IndexOutOfRangeException. Trim removes the spaces around the dash, so "EUR -
                    // JPY" gives "EUR" and "JPY".
                    string[] Split = I_Pair.Split("-".ToCharArray());
                    sFirst_CcyCode = Split[0].Trim();
                    sSecond_CcyCode = Split[1].Trim();

                    // Both legs start in the "<ccy> - THB" form, with spaces around the dash,
                    // because this is the Code format looked up in CrossDef. THB is written
                    // literally here rather than taken from BankBaseCurrency.
                    sFirst = sFirst_CcyCode + " - THB";
                    sSec = sSecond_CcyCode + " - THB";

                    // The shared builder is emptied before every new statement, so earlier text
                    // never leaks into the next query.
                    SQL.Remove(0, SQL.Length);
                    SQL.Append(" select AssetOrder from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef").AppendLine(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where Code=@Code ");

                    // The comparison ignores case and surrounding spaces. If CrossDef's AssetOrder
                    // for "EUR - THB" is STANDARD, the leg stays "EUR - THB". Any other value,
                    // including an empty result, flips the leg to "THB - EUR", which is then the
                    // pair key looked up in RatesSwapPoints.
                    if (oConn.ExecuteScalar(SQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Code", sFirst, DbType.String) }, string.Empty).ToString().ToUpper().Trim() == "STANDARD")
                    {
                        sFirst = sFirst_CcyCode + " - THB";
                    }
                    else
                    {
                        sFirst = "THB" + " - " + sFirst_CcyCode;
                    }

                    SQL.Remove(0, SQL.Length);

                    SQL.Append(" select AssetOrder from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef").AppendLine(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where Code = @Code ");

                    // The second currency gets the same orientation check: for "JPY - THB", a
                    // STANDARD AssetOrder keeps that form, and anything else gives "THB - JPY".
                    if (oConn.ExecuteScalar(SQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Code", sSec, DbType.String) }, string.Empty).ToString().ToUpper().Trim() == "STANDARD")
                    {
                        sSec = sSecond_CcyCode + " - THB";
                    }
                    else
                    {
                        sSec = "THB" + " - " + sSecond_CcyCode;
                    }

                    SQL.Remove(0, SQL.Length);
                    // The first leg's tenor days are looked up with the oriented first-leg pair,
                    // the same tenor code and the configured swap points code.
                    SQL.Append(" select ABS(RSP_TenorDays) from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints RSP").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" Where RSP_Ccy_Pair = @Ccy_Pair and RSP_SwapPointsCode =  @SwapPointsCode").AppendLine(" AND RSP_TenorCode = @I_TenorCode ");

                    Param[0] = oConn.GetINParameter("@I_TenorCode", I_TenorCode, DbType.String);
                    Param[1] = oConn.GetINParameter("@Ccy_Pair", sFirst, DbType.String);
                    Param[2] = oConn.GetINParameter("@SwapPointsCode", market_CoverPlainSwapPointCode, DbType.String);

                    // This result is converted straight from the scalar object, without the
                    // empty-string check used for the other lookups.
                    I_TenorDays = Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), Param, "0"));
                    SQL.Remove(0, SQL.Length);

                    // This query writes WITH(NOLOCK) directly instead of using
                    // DB_Com_Methods.WNLC(), unlike the other queries in this method.
                    SQL.Append(" select ABS(RSP_TenorDays) from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints RSP WITH(NOLOCK) ");
                    SQL.Append(" Where RSP_Ccy_Pair = @Ccy_Pair and RSP_SwapPointsCode =  @SwapPointsCode").AppendLine(" AND RSP_TenorCode = @I_TenorCode ");

                    Param1[0] = oConn.GetINParameter("@I_TenorCode", I_TenorCode, DbType.String);
                    Param1[1] = oConn.GetINParameter("@Ccy_Pair", sSec, DbType.String);
                    Param1[2] = oConn.GetINParameter("@SwapPointsCode", market_CoverPlainSwapPointCode, DbType.String);

                    queryResult = string.Empty;
                    // string.Empty is passed as the third argument here, so the empty check below
                    // sets the second leg to 0 days.
                    queryResult = oConn.ExecuteScalar(SQL.ToString(), Param1, string.Empty).ToString();

                    if (String.IsNullOrEmpty(queryResult))
                    {
                        I_TenorDays1 = 0;
                    }
                    else
                    {
                        I_TenorDays1 = Convert.ToInt32(queryResult);
                    }

                    // The method returns the longer of the two legs. For example, an EUR leg of 92
                    // days and a JPY leg of 91 days gives 92. When both legs are equal, either
                    // value is the same, so the final else returns I_TenorDays1.
                    if (I_TenorDays1 > I_TenorDays)
                    {
                        return I_TenorDays1;
                    }
                    else if (I_TenorDays > I_TenorDays1)
                    {
                        return I_TenorDays;
                    }
                    else
                    {
                        return I_TenorDays1;
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception is rethrown to the caller after the finally block has run.
                throw exp;
            }
            finally
            {
                // Clearing the shared fields means the next method that checks oConn for null will
                // create a new accessor.
                oConn = null;
                SQL = null;
            }
        }

        // Added For FUNDING/LIQMODE/10: objective: Validity Time for Deals
        public DataTable DB_GetQuoteValidityTimeByDealType(int I_strEntityID, string I_strDealType, string I_Channel)
        {
            // Four slots are allocated, but at most three are filled. Slots for filters that are
            // left out stay null.
            SQL = new StringBuilder();
            IDbDataParameter[] Param = new IDbDataParameter[4];

            try
            {
                // An existing accessor is reused as is. Only when oConn is null is a new one
                // opened on the customer database.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                SQL.AppendLine(" select DealType,SpotRate_ValidityTime,SwapPoints_ValidityTime,Channel,RFQ_Time ");
                // The table name starts with ".." and has no database part, so SQL Server resolves
                // it in the current database of the accessor's connection.
                SQL.AppendLine(" FROM ..Quote_Validity_Time_By_DealType").Append(DB_Com_Methods.WNLC());
                // Entity filtering is always applied. The entity id is passed as a string
                // parameter, not as an integer.
                SQL.AppendLine(" where EntityID= @I_strEntityID ");

                Param[0] = oConn.GetINParameter("@I_strEntityID", I_strEntityID.ToString(), DbType.String);
                // A null or empty deal type adds no DealType condition, so rows for every deal
                // type of the entity are returned.
                if (!string.IsNullOrEmpty(I_strDealType))
                {
                    SQL.AppendLine(" AND DealType = @I_strDealType");
                    Param[1] = oConn.GetINParameter("@I_strDealType", I_strDealType, DbType.String);
                }
                // A null or empty channel likewise adds no Channel condition. With both filters
                // empty, every row for the entity comes back.
                if (!string.IsNullOrEmpty(I_Channel))
                {
                    SQL.AppendLine(" AND Channel = @I_Channel");
                    Param[2] = oConn.GetINParameter("@I_Channel", I_Channel, DbType.String);
                }

                // The rows are returned as a DataTable with the five selected columns, including
                // the spot and swap validity times and RFQ_Time.
                return oConn.GetDataTable(SQL.ToString(), Param);
            }
            catch (Exception exp)
            {
                // Callers receive a plain Exception whose message combines the method name with
                // the innermost exception's message.
                throw new Exception("Error at DB_GetQuoteValidityTimeByDealType : " + exp.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the suggested spread for one currency pair, direction and customer as a string.
        /// The accessor is opened on the common database, but the table is qualified with the DCD
        /// database name.
        /// </summary>
        internal string GetCustDashSuggestedSpread(string CcyPair, string Direction, string CustId)
        {
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT [Spread] as [Suggested_Spread]");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustDash_SuggestedSpread WITH(NOLOCK)");
                SQL.AppendLine("WHERE CcyPair = @CcyPair");
                // Direction is compared case-insensitively by upper-casing both sides, while
                // CcyPair and CustId must match exactly.
                SQL.AppendLine("AND UPPER(DIRECTION)=UPPER(@Direction)");
                SQL.AppendLine("AND CustId = @CustId");
                IDbDataParameter[] Param = new IDbDataParameter[]
                {
                    oConn.GetINParameter("@CcyPair", CcyPair, DbType.String),
                    oConn.GetINParameter("@Direction", Direction, DbType.String),
                    oConn.GetINParameter("@CustId", CustId, DbType.String)
                };
                // string.Empty is passed as the third argument, and the scalar result is returned
                // as text without any conversion.
                return oConn.ExecuteScalar(SQL.ToString(), Param, string.Empty).ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        ///Date          : 24/04/2017
        ///Description   : INC000002354549
        
        internal bool DB_Update_DealDetails(bool OnlyCosts, PelroRio.DataContracts.FXCash.DealDetailsDTO DealData)
        {
            // Updates one deal's cost data in DealsFX_Misc and also updates the latest log row for
            // that deal. When OnlyCosts is false, it also writes the deal rate, customer rates and
            // margins. All statements are sent together as one batch through ExecuteSQL.
            try
            {
                List<IDbDataParameter> Param = new List<IDbDataParameter>();
                // This method sets oConn but never clears it, so the accessor stays on the common
                // database after it returns.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This local SQL hides the shared SQL field, so the shared builder is left
                // unchanged by this method.
                System.Text.StringBuilder SQL = new System.Text.StringBuilder();
                // In cost-only mode the batch updates just DealsFX_Misc: its cover, customer and
                // standard cost columns, the reasons and SM_Rate.
                if (OnlyCosts)
                {
                    SQL.AppendLine("UPDATE dbo.DealsFX_Misc WITH (ROWLOCK)");
                    SQL.AppendLine("SET Cover_Cost = @Cover_Cost");
                    SQL.AppendLine(",Cover_SettlementCost = @Cover_SettlementCost");
                    SQL.AppendLine(",Cover_SettlementCcy= @Cover_SettlementCcy");
                    SQL.AppendLine(",cover_SettlementDate = @cover_SettlementDate");
                    SQL.AppendLine(",Cover_USDEqv= @Cover_USDEqv");
                    SQL.AppendLine(",Cover_THBEqv= @Cover_THBEqv");
                    SQL.AppendLine(",Customer_Cost = @Customer_Cost");
                    SQL.AppendLine(",Customer_SettlementCost = @Customer_SettlementCost");
                    SQL.AppendLine(",Customer_SettlementCcy= @Customer_SettlementCcy");
                    SQL.AppendLine(",Customer_SettlementDate = @Customer_SettlementDate");
                    SQL.AppendLine(",Customer_USDEqv= @Customer_USDEqv");
                    SQL.AppendLine(",Customer_THBEqv= @Customer_THBEqv");
                    SQL.AppendLine(",Standard_Cost = @Standard_Cost");
                    SQL.AppendLine(",Standard_SettlementCost = @Standard_SettlementCost");
                    SQL.AppendLine(",Standard_SettlementCcy= @Standard_SettlementCcy");
                    SQL.AppendLine(",standard_SettlementDate = @standard_SettlementDate");
                    SQL.AppendLine(",Standard_USDEqv= @Standard_USDEqv");
                    SQL.AppendLine(",Standard_THBEqv= @Standard_THBEqv");
                    SQL.AppendLine(",Cost_Currency = @Cost_Currency");
                    SQL.AppendLine(",Applied_Reason = @Applied_Reason");
                    SQL.AppendLine(",Applied_Reason_Others = @Applied_Reason_Others");
                    SQL.AppendLine(",Customer_SpotCost= @Customer_SpotCost");
                    SQL.AppendLine(",Customer_SwapCost = @Customer_SwapCost");
                    SQL.AppendLine(",Cover_SpotCost = @Cover_SpotCost");
                    SQL.AppendLine(",Cover_SwapCost = @Cover_SwapCost");
                    SQL.AppendLine(",Standard_SpotCost= @Standard_SpotCost");
                    SQL.AppendLine(",Standard_SwapCost= @Standard_SwapCost");
                    SQL.AppendLine(",SM_Rate= @SM_Rate");
                    // Settlement_Account is only written when it has a value, so an empty account
                    // leaves the stored value unchanged in cost-only mode.
                    if (!string.IsNullOrEmpty(DealData.Settlement_Account))
                    {
                        SQL.AppendLine(",Settlement_Account= @Settlement_Account");
                    }
                }
                else
                {
                    // The full update first sets DealsFX.Deal_Rate from @Cust_Rate. The same
                    // parameter is then written to DealsFX_Misc.Cust_Rate below.
                    SQL.Append("UPDATE dbo.DealsFX WITH (ROWLOCK)").AppendLine("SET Deal_Rate=@Cust_Rate");
                    SQL.AppendLine("WHERE Deal_No = @DealID ;");

                    SQL.AppendLine("UPDATE dbo.DealsFX_Misc WITH (ROWLOCK)");
                    SQL.AppendLine("SET Cover_Cost = @Cover_Cost");
                    SQL.AppendLine(",Cover_SettlementCost = @Cover_SettlementCost");
                    SQL.AppendLine(",Cover_SettlementCcy= @Cover_SettlementCcy");
                    SQL.AppendLine(",cover_SettlementDate = @cover_SettlementDate");
                    SQL.AppendLine(",Cover_USDEqv= @Cover_USDEqv");
                    SQL.AppendLine(",Cover_THBEqv= @Cover_THBEqv");
                    SQL.AppendLine(",Customer_Cost = @Customer_Cost");
                    SQL.AppendLine(",Customer_SettlementCost = @Customer_SettlementCost");
                    SQL.AppendLine(",Customer_SettlementCcy= @Customer_SettlementCcy");
                    SQL.AppendLine(",Customer_SettlementDate = @Customer_SettlementDate");
                    SQL.AppendLine(",Customer_USDEqv= @Customer_USDEqv");
                    SQL.AppendLine(",Customer_THBEqv= @Customer_THBEqv");
                    SQL.AppendLine(",Standard_Cost = @Standard_Cost");
                    SQL.AppendLine(",Standard_SettlementCost = @Standard_SettlementCost");
                    SQL.AppendLine(",Standard_SettlementCcy= @Standard_SettlementCcy");
                    SQL.AppendLine(",standard_SettlementDate = @standard_SettlementDate");
                    SQL.AppendLine(",Standard_USDEqv= @Standard_USDEqv");
                    SQL.AppendLine(",Standard_THBEqv= @Standard_THBEqv");
                    SQL.AppendLine(",Cost_Currency = @Cost_Currency");
                    SQL.AppendLine(",Applied_Reason = @Applied_Reason");
                    SQL.AppendLine(",Applied_Reason_Others = @Applied_Reason_Others");
                    SQL.AppendLine(",Customer_SpotCost= @Customer_SpotCost");
                    SQL.AppendLine(",Customer_SwapCost = @Customer_SwapCost");
                    SQL.AppendLine(",Cover_SpotCost = @Cover_SpotCost");
                    SQL.AppendLine(",Cover_SwapCost = @Cover_SwapCost");
                    SQL.AppendLine(",Standard_SpotCost= @Standard_SpotCost");
                    SQL.AppendLine(",Standard_SwapCost= @Standard_SwapCost");
                    SQL.AppendLine(",Cust_Rate= @Cust_Rate");
                    SQL.AppendLine(",Cust_SBSPOT= @Cust_SBSPOT");
                    SQL.AppendLine(",Cust_TTSPOT= @Cust_TTSPOT");
                    SQL.AppendLine(",DFM_CustRollback= @DFM_CustRollback");
                    SQL.AppendLine(",Cust_ALLinNearSwap= @Cust_ALLinNearSwap");
                    SQL.AppendLine(",Cust_ALLinFarSwap= @Cust_ALLinFarSwap");
                    SQL.AppendLine(",DFM_CUSTAllinSwap= @DFM_CUSTAllinSwap");
                    SQL.AppendLine(",SM_SBMargin= @SM_SBMargin");
                    SQL.AppendLine(",SM_SPOTMargin= @SM_SPOTMargin");
                    SQL.AppendLine(",SM_NearSwapMargin= @SM_NearSwapMargin");
                    SQL.AppendLine(",SM_FarSwapMargin= @SM_FarSwapMargin");
                    SQL.AppendLine(",DFM_RollbackMargin= @DFM_RollbackMargin");
                    SQL.AppendLine(",SB_Funding = @SB_Funding");
                    SQL.AppendLine(",DFM_TotalMargin=@DFM_TotalMargin");
                    SQL.AppendLine(",Sales_Margin= @Sales_Margin");
                    SQL.AppendLine(",DFM_TotalRevenue= @DFM_TotalRevenue");
                    // Unlike cost-only mode, the full update always writes Settlement_Account, so
                    // a null account is stored as an empty string.
                    SQL.AppendLine(",Settlement_Account= @Settlement_Account");
                    SQL.AppendLine(",SM_Rate= @SM_Rate");
                }
                // This WHERE closes whichever DealsFX_Misc update the branch above built, so it
                // must stay after the if/else.
                SQL.AppendLine("WHERE DFM_Deal_No = @DealID ");
                
                #region logging
                // The semicolon starts a separate statement. It updates the DCD log table, but
                // only the reason and the customer and standard cost columns. Cover costs are not
                // written to the log.
                SQL.AppendLine(";Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc_log with(ROWLOCK) set ");
                SQL.AppendLine("Applied_Reason = @Applied_Reason");
                SQL.AppendLine(",Applied_Reason_Others = @Applied_Reason_Others");
                SQL.AppendLine(",Customer_Cost = @Customer_Cost");
                SQL.AppendLine(",Customer_SettlementCost = @Customer_SettlementCost");
                SQL.AppendLine(",Customer_SettlementCcy= @Customer_SettlementCcy");
                SQL.AppendLine(",Customer_SettlementDate = @Customer_SettlementDate");
                SQL.AppendLine(",Customer_USDEqv= @Customer_USDEqv");
                SQL.AppendLine(",Customer_THBEqv= @Customer_THBEqv");
                SQL.AppendLine(",Standard_Cost = @Standard_Cost");
                SQL.AppendLine(",Standard_SettlementCost = @Standard_SettlementCost");
                SQL.AppendLine(",Standard_SettlementCcy= @Standard_SettlementCcy");
                SQL.AppendLine(",standard_SettlementDate = @standard_SettlementDate");
                SQL.AppendLine(",Standard_USDEqv= @Standard_USDEqv");
                SQL.AppendLine(",Standard_THBEqv= @Standard_THBEqv");
                SQL.AppendLine(",Cost_Currency = @Cost_Currency");
                SQL.AppendLine(" where DFM_Deal_No=@DealID");
                // The subquery picks the highest SequenceId for the deal, so only the newest log
                // row is changed. If the deal has no log rows, nothing is updated in the log.
                SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)" + 
				               "\tFROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx_misc_log" +
				               " WHERE DFM_Deal_No = @DealID" +
				               "\tGROUP BY DFM_Deal_No) ");
                #endregion

                // Numeric values are sent as string parameters using their default ToString text,
                // and the database converts them to the column types.
                Param.Add(oConn.GetINParameter("@Cover_Cost", DealData.Cover_Cost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Cover_SettlementCost", DealData.Cover_SettlementCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Cover_SettlementCcy", DealData.Cover_SettlementCcy.ToString(), DbType.String));
                // Settlement dates go through CheckParamForEmptyString, so a null date is sent as
                // a database NULL rather than a string.
                Param.Add(oConn.GetINObjectParameter("@Cover_SettlementDate", CheckParamForEmptyString(DealData.Cover_SettlementDate), DbType.DateTime));
                Param.Add(oConn.GetINParameter("@Cover_USDEqv", DealData.Cover_USDEqv.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Cover_THBEqv", DealData.Cover_THBEqv.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Customer_Cost", DealData.Customer_Cost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Customer_SettlementCost", DealData.Customer_SettlementCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Customer_SettlementCcy", DealData.Customer_SettlementCcy.ToString(), DbType.String));
                Param.Add(oConn.GetINObjectParameter("@Customer_SettlementDate", CheckParamForEmptyString(DealData.Customer_SettlementDate), DbType.DateTime));
                Param.Add(oConn.GetINParameter("@Customer_USDEqv", DealData.Customer_USDEqv.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Customer_THBEqv", DealData.Customer_THBEqv.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Standard_Cost", DealData.Standard_Cost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Standard_SettlementCost", DealData.Standard_SettlementCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Standard_SettlementCcy", DealData.Standard_SettlementCcy.ToString(), DbType.String));
                Param.Add(oConn.GetINObjectParameter("@Standard_SettlementDate", CheckParamForEmptyString(DealData.Standard_SettlementDate), DbType.DateTime));
                Param.Add(oConn.GetINParameter("@Standard_USDEqv", DealData.Standard_USDEqv.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Standard_THBEqv", DealData.Standard_THBEqv.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Cost_Currency", DealData.Cost_Currency.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Applied_Reason", DealData.Applied_Reason.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Applied_Reason_Others", DealData.Applied_Reason_Others.ToString(), DbType.String));
                // @DealID is shared by the DealsFX, DealsFX_Misc and log statements. Every
                // statement in the batch targets the same deal number.
                Param.Add(oConn.GetINParameter("@DealID", DealData.Deal_No.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Customer_SpotCost", DealData.Customer_SpotCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Customer_SwapCost", DealData.Customer_SwapCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Cover_SpotCost", DealData.Cover_SpotCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Cover_SwapCost", DealData.Cover_SwapCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Standard_SpotCost", DealData.Standard_SpotCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@Standard_SwapCost", DealData.Standard_SwapCost.ToString(), DbType.String));
                Param.Add(oConn.GetINParameter("@SM_Rate", DealData.SM_Rate.ToString(), DbType.String));
                
                // @Settlement_Account is added under exactly the same condition that put it into
                // the cost-only SQL, so the parameter list and the statement text agree.
                if (OnlyCosts)
                {
                    if (!string.IsNullOrEmpty(DealData.Settlement_Account))
                    {
                        Param.Add(oConn.GetINParameter("@Settlement_Account", DealData.Settlement_Account.ToString(), DbType.String));
                    }
                }
                // These parameters are only needed by the full-update statements and are added
                // only when OnlyCosts is false.
                if (!OnlyCosts)
                {
                    Param.Add(oConn.GetINParameter("@Cust_Rate", DealData.Deal_Rate.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@Cust_SBSPOT", DealData.Cust_SBSPOT.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@Cust_TTSPOT", DealData.Cust_TTSPOT.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@Cust_ALLinNearSwap", DealData.Cust_ALLinNearSwap.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@Cust_ALLinFarSwap", DealData.Cust_ALLinFarSwap.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@DFM_CustRollback", DealData.DFM_CustRollback.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@DFM_CUSTAllinSwap", DealData.DFM_CUSTAllinSwap.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@SM_SBMargin", DealData.SM_SBMargin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@SM_SPOTMargin", DealData.SM_SPOTMargin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@SM_NearSwapMargin", DealData.SM_NearSwapMargin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@SM_FarSwapMargin", DealData.SM_FarSwapMargin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@DFM_RollbackMargin", DealData.DFM_RollbackMargin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@SB_Funding", DealData.SB_Funding.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@DFM_TotalMargin", DealData.DFM_TotalMargin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@Sales_Margin", DealData.Sales_Margin.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@DFM_TotalRevenue", DealData.DFM_TotalRevenue.ToString(), DbType.String));
                    Param.Add(oConn.GetINParameter("@Settlement_Account", DealData.Settlement_Account ?? string.Empty, DbType.String));
                }
                // The boolean result of ExecuteSQL is returned unchanged.
                if (oConn.ExecuteSQL(SQL.ToString(), Param.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Turns null into DBNull.Value so the parameter reaches the database as NULL. Any other
        /// value, including an empty string, is returned unchanged.
        /// </summary>
        private object CheckParamForEmptyString(object Value)
        {
            try
            {
                if (Value != null)
                {
                    return Value;
                }
                else
                {
                    return DBNull.Value;
                }
            }
            catch (Exception)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Returns the tenor members ('T' member type) of one entity, together with the entity's
        /// name and map id. The ORDER BY sorts on the last character of the trimmed Member_Id,
        /// descending, and then on the first character, ascending. For example, 1M, 3M, 1W, 2W and
        /// 1Y come back as 1Y, 1W, 2W, 1M, 3M. This method leaves oConn set when it returns.
        /// </summary>
        internal DataTable GetTenor(string EntityID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                IDbDataParameter[] Parms = new IDbDataParameter[]
                {
                    oConn.GetINParameter("@EntityId",EntityID,DbType.String) 
                };
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("Select EM.Entity_Name , EMM.Member_Id,EMM.Entity_MemberMap_Id ");
                // The comma join is restricted to matching rows by the Entity_Id condition in the
                // WHERE clause.
                SQL.AppendLine("From Entity_Master EM " + DB_Com_Methods.WNLC() + ", Entity_Member_Map EMM " + DB_Com_Methods.WNLC());
                SQL.AppendLine("Where EMM.Entity_Id = EM.Entity_Id ");
                SQL.AppendLine("And EMM.Entity_Id = @EntityId ");
                SQL.AppendLine("And EMM.Member_Type='T' ");
                SQL.AppendLine("ORDER BY RIGHT(LTRIM(RTRIM(Member_Id)),1) DESC, LEFT(LTRIM(RTRIM(Member_Id)),1) ");
                return oConn.GetDataTable(SQL.ToString(), Parms);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Records back-office verification or rejection of a deal by calling
        /// usp_FX_Post_Deal_Verification, and returns the call's boolean result. Null or empty
        /// fields in the DTO are sent as empty strings.
        /// </summary>
        internal bool VerifyDeal(DealVerificationDTO VerificationInfo)
        {
            // Sixteen slots are allocated, but indexes 2 and 15 are never assigned, so they stay
            // null in the array passed to the procedure.
            IDbDataParameter[] parms = new IDbDataParameter[16];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                parms[0] = oConn.GetINParameter("@Deal_No", string.IsNullOrEmpty(VerificationInfo.Deal_No) ? string.Empty : VerificationInfo.Deal_No, DbType.String);                
                parms[1] = oConn.GetINParameter("@BO_Verified_YN", string.IsNullOrEmpty(VerificationInfo.BO_Verified_YN) ? string.Empty : VerificationInfo.BO_Verified_YN, DbType.String);
                parms[3] = oConn.GetINParameter("@BO_Verified_Reason", string.IsNullOrEmpty(VerificationInfo.BO_Verified_Reason) ? string.Empty : VerificationInfo.BO_Verified_Reason, DbType.String);
                parms[4] = oConn.GetINParameter("@BO_Verified_Remark", string.IsNullOrEmpty(VerificationInfo.BO_Verified_Remark) ? string.Empty : VerificationInfo.BO_Verified_Remark, DbType.String);
                parms[5] = oConn.GetINParameter("@BO_Verified_By", string.IsNullOrEmpty(VerificationInfo.BO_Verified_By) ? string.Empty : VerificationInfo.BO_Verified_By, DbType.String);
                parms[6] = oConn.GetINParameter("@BO_Rejected_At", string.IsNullOrEmpty(VerificationInfo.BO_Rejected_At) ? string.Empty : VerificationInfo.BO_Rejected_At, DbType.String);
                parms[7] = oConn.GetINParameter("@BO_Rejected_YN", string.IsNullOrEmpty(VerificationInfo.BO_Rejected_YN) ? string.Empty : VerificationInfo.BO_Rejected_YN, DbType.String);
                parms[8] = oConn.GetINParameter("@BO_Rejected_Reason", string.IsNullOrEmpty(VerificationInfo.BO_Rejected_Reason) ? string.Empty : VerificationInfo.BO_Rejected_Reason, DbType.String);
                parms[9] = oConn.GetINParameter("@BO_Rejected_Remark", string.IsNullOrEmpty(VerificationInfo.BO_Rejected_Remark) ? string.Empty : VerificationInfo.BO_Rejected_Remark, DbType.String);
                parms[10] = oConn.GetINParameter("@BO_Verified_At", string.IsNullOrEmpty(VerificationInfo.BO_Verified_At) ? string.Empty : VerificationInfo.BO_Verified_At, DbType.String);
                parms[11] = oConn.GetINParameter("@BO_Rejected_By", string.IsNullOrEmpty(VerificationInfo.BO_Rejected_By) ? string.Empty : VerificationInfo.BO_Rejected_By, DbType.String);
                // The DCD database name is passed as @DBDCD, so the procedure receives the DCD
                // database name as a parameter value.
                parms[12] = oConn.GetINParameter("@DBDCD", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                parms[13] = oConn.GetINParameter("@temp_id", string.IsNullOrEmpty(VerificationInfo.temp_id) ? string.Empty : VerificationInfo.temp_id , DbType.String);
                parms[14] = oConn.GetINParameter("@TM_SR_No", string.IsNullOrEmpty(VerificationInfo.TM_SR_No) ? string.Empty : VerificationInfo.TM_SR_No, DbType.String);
                if (oConn.ExecuteStoredProc("usp_FX_Post_Deal_Verification", parms))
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
        }

        /// <summary>
        /// Returns every row and column of CustDash_MatchCriterion from the DCD database. The
        /// existing accessor is reused if oConn is set; otherwise a new one is opened on the common
        /// database.
        /// </summary>
        internal DataTable DB_GetCustDashMatchCriterion()
        {
            SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" SELECT * ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustDash_MatchCriterion").Append(DB_Com_Methods.WNLC());

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception exp)
            {
                // As in the quote validity lookup, errors are rethrown as a plain Exception
                // carrying the method name and the innermost message.
                throw new Exception("Error at DB_GetCustDashMatchCriterion : " + exp.GetBaseException().Message);
            }
            finally
            {
                // Both shared fields are cleared, so the next call that checks oConn opens a new
                // accessor.
                SQL = null;
                oConn = null;
            }
        }
    }
}

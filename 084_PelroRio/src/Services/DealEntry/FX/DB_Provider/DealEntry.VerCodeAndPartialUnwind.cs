/*
 * Data-access methods for FX deal entry. Each method gets an accessor for DBN.CommonDBName from
 * PELRORIO_DB_FACTORY, builds T-SQL in a StringBuilder with named parameters (or calls a stored
 * procedure), and runs it. Results come back as a Boolean, a response object, a DataTable, or
 * values written into ref arguments. The instance fields oConn and SQL are shared by every method
 * and overwritten on each call; most methods set both to null in finally. The swap-point and
 * verification-code writes each run two statements in order, and the second runs only when the
 * first reports success.
 */
#region using

using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

#endregion using

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    internal partial class DealEntry
    {
        #region DB Access Functions

        /// <summary>
        /// Writes the overnight and tom-next swap points of a reverse deal in two steps. First it
        /// updates DealsFX_Misc, matched on DFM_Deal_No. Only if ExecuteSQL reports success does it
        /// update RiskTrades_Swap_CCY, matched on TradeID. It returns true only when both
        /// statements report success; if the first fails, the second is never attempted.
        /// </summary>
        internal Boolean DB_Update_ON_TN_SwapPointsForReverseDeal(Int64 ReverseDealNo, Single ON_SwapPoints, Single TN_SwapPoints)
        {
            try
            {
                // The accessor is always taken for the common database; the target tables are
                // addressed by the DCDDBName prefix inside the SQL text instead.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] arrParam = new IDbDataParameter[3];
                // The second statement gets its own parameter objects rather than reusing the ones
                // already bound to the first statement.
                IDbDataParameter[] arrParam1 = new IDbDataParameter[3];
                // The ".." form names the table in the DCDDBName database under its default
                // schema. The DB_Com_Methods.WRLC() text is placed directly after the table name,
                // before SET.
                SQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                    .Append(DB_Com_Methods.WRLC()); SQL.Append(" SET DFM_ON = @ON_SwapPoints, ");
                SQL.Append(" DFM_TN = @TN_SwapPoints ");
                SQL.Append(" Where DFM_Deal_No  = @Deal_No ");
                // The Single values are sent as text from Single.ToString(), which uses the
                // current culture's number format, while DbType.String is declared for every
                // parameter.
                arrParam[0] = oConn.GetINParameter("@ON_SwapPoints", ON_SwapPoints.ToString(), DbType.String);
                arrParam[1] = oConn.GetINParameter("@TN_SwapPoints", TN_SwapPoints.ToString(), DbType.String);
                arrParam[2] = oConn.GetINParameter("@Deal_No", ReverseDealNo.ToString(), DbType.String);
                // ExecuteSQL's Boolean result is the only success signal used here; the row count
                // is not checked.
                if (oConn.ExecuteSQL(SQL.ToString(), arrParam))
                {
                    arrParam1[0] = oConn.GetINParameter("@ON_SwapPoints", ON_SwapPoints.ToString(), DbType.String);
                    arrParam1[1] = oConn.GetINParameter("@TN_SwapPoints", TN_SwapPoints.ToString(), DbType.String);
                    arrParam1[2] = oConn.GetINParameter("@Deal_No", ReverseDealNo.ToString(), DbType.String);
                    SQL = new StringBuilder();
                    SQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..RiskTrades_Swap_CCY ")
                        .Append(DB_Com_Methods.WRLC()); SQL.Append(" SET ON_Points = @ON_SwapPoints, ");
                    SQL.Append(" TN_Points = @TN_SwapPoints ");
                    SQL.Append(" Where TradeID  = @Deal_No ");
                    if (oConn.ExecuteSQL(SQL.ToString(), arrParam1))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, and the finally block still clears the
                // shared fields.
                throw;
            }
            finally
            {
                // The fields are cleared on every exit path, so the next method call builds a
                // fresh accessor and StringBuilder.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Sets Pending_VerCode_YN and Pending_VerCode_Reason on the DealsFX row and stamps
        /// Updated_At with the server time. On success it copies the same two values onto the
        /// newest DealsFX_log row for the deal. It returns the log update's result. It returns
        /// false without touching the log when the DealsFX update fails.
        /// </summary>
        internal Boolean DB_UpdateVerCodeStatus(Int64 Deal_No, String Pending_VerCode_YN, String Pending_VerCode_Reason)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                    .AppendLine(DB_Com_Methods.WRLC())
                    .Append(" SET Pending_VerCode_YN = @Pending_VerCode_YN," +
                    "Pending_VerCode_Reason = @Pending_VerCode_Reason,Updated_At = GETDATE() " +
                    "where Deal_No = @Deal_No ");

                arrParam[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                // Calling ToString() on the string arguments means a null flag or reason throws
                // NullReferenceException before any SQL runs.
                arrParam[1] = oConn.GetINParameter("@Pending_VerCode_YN", Pending_VerCode_YN.ToString(), DbType.String);
                arrParam[2] = oConn.GetINParameter("@Pending_VerCode_Reason", Pending_VerCode_Reason.ToString(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), arrParam))
                {
                    SQL = new StringBuilder();

                    // A second accessor is fetched for the log update and replaces the one used
                    // for DealsFX.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_log ");
                    SQL.AppendLine(DB_Com_Methods.WRLC())
                       .Append(" SET Pending_VerCode_YN = @Pending_VerCode_YN," +
                       "Pending_VerCode_Reason = @Pending_VerCode_Reason " +
                        "where Deal_No = @Deal_No  ");
                    // The subquery picks the highest SequenceId for this deal, so only the latest
                    // log entry changes. For example, with log rows 1, 2 and 3, only row 3 is
                    // updated. If no log rows exist, MAX gives NULL and the IN matches nothing.
                    SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)" +
                    "\tFROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsFx_log " +
                    "WHERE Deal_No = @Deal_No" +
                    "\tGROUP BY Deal_No) ");

                    // arrParam is reused but refilled with new parameter objects created from the
                    // second accessor.
                    arrParam[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                    arrParam[1] = oConn.GetINParameter("@Pending_VerCode_YN", Pending_VerCode_YN.ToString(), DbType.String);
                    arrParam[2] = oConn.GetINParameter("@Pending_VerCode_Reason", Pending_VerCode_Reason.ToString(), DbType.String);

                    return oConn.ExecuteSQL(SQL.ToString(), arrParam);
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Reads the verification-code flag and reason for one deal into the ref arguments and
        /// returns true. When no DealsFX row matches, it returns false and leaves both ref values
        /// unchanged.
        /// </summary>
        internal Boolean DB_GetVerCodeStatus(Int64 Deal_No, ref String Pending_VerCode_YN, ref String Pending_VerCode_Reason)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // NULLs are replaced depending on Deal_Creation_Purpose. For 'MIGRATION' deals a
                // NULL flag becomes 'N' and a NULL reason becomes 'VERIFY'. For any other purpose,
                // including NULL, both become empty strings.
                SQL.AppendLine(" Select CASE Deal_Creation_Purpose WHEN 'MIGRATION' THEN ISNULL(Pending_VerCode_YN,'N') ELSE ISNULL(Pending_VerCode_YN,'') END Pending_VerCode_YN,CASE Deal_Creation_Purpose WHEN 'MIGRATION' THEN " +
                    "ISNULL(Pending_VerCode_Reason,'VERIFY') ELSE ISNULL(Pending_VerCode_Reason,'') END Pending_VerCode_Reason FROM ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").AppendLine(DB_Com_Methods.WNLC())
                    .Append(" where Deal_No = @Deal_No ");
                arrParam[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                DataTable dt = oConn.GetDataTable(SQL.ToString(), arrParam);

                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read, taking the columns by position: 0 is the flag
                    // and 1 is the reason.
                    Pending_VerCode_YN = dt.Rows[0][0].ToString();
                    Pending_VerCode_Reason = dt.Rows[0][1].ToString();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Sets PartialUnwind_Sequence to one more than the highest value stored for this Deal_No,
        /// treating a missing or NULL value as 0. For example, NULL becomes 1 and 2 becomes 3. The
        /// value is computed inside the UPDATE, not read and written back from C#.
        /// </summary>
        internal Boolean DB_UpdatePartialUnwindSequence(Int64 Deal_No)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").Append(DB_Com_Methods.WRLC())
                    .Append(" SET PartialUnwind_Sequence = " +
                    "(select ISNULL(MAX(PartialUnwind_Sequence),0)+1 " +
                    "FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Dealsfx ")
                       .Append(DB_Com_Methods.WNLC())
                       .Append(" where Deal_No =@Dealno )");
                // The outer WHERE and the subquery share the single @Dealno parameter, so both
                // target the same deal.
                SQL.AppendLine(" WHERE Deal_No = @Dealno");
                arrParam[0] = oConn.GetINParameter("@Dealno", Deal_No.ToString(), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), arrParam))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Reads PartialUnwind_Sequence for a deal as text into the ref argument. It returns false,
        /// leaving the argument unchanged, when the deal has no DealsFX row.
        /// </summary>
        internal Boolean DB_GetPartialUnwind_Sequence(Int64 Deal_No, ref String PartialUnwind_Sequence)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select PartialUnwind_Sequence FROM ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").AppendLine(DB_Com_Methods.WNLC())
                    .Append(" where Deal_No = @Deal_No ");
                arrParam[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                DataTable dt = oConn.GetDataTable(SQL.ToString(), arrParam);

                if (dt.Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString() is an empty string, so
                    // the method returns true with "" in that case.
                    PartialUnwind_Sequence = dt.Rows[0][0].ToString();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Writes Perbot, Purpose_Code and PurposeCode_Description from the request object onto the
        /// deal's DealsFX_Misc row. It returns ExecuteSQL's result.
        /// </summary>
        internal Boolean DB_VerifyAndUpdatePerBotFields(Int64 Deal_No, UpdateperBOTFieldsONVerify _UpdateperBOTFieldsONVerify)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ").Append(DB_Com_Methods.WRLC())
                    .Append(" SET " +
                    "Perbot=@PerBOT, " +
                    "Purpose_Code = @Pupose_Code," +
                    "PurposeCode_Description = @PurposeCode_Description");
                SQL.AppendLine(" WHERE DFM_Deal_No = @Dealno");
                arrParam[0] = oConn.GetINParameter("@PerBOT", _UpdateperBOTFieldsONVerify.PerBOt.ToString(), DbType.String);
                // Null or empty purpose values are sent as String.Empty, so the columns receive ''
                // rather than NULL.
                arrParam[1] = oConn.GetINParameter("@Pupose_Code", String.IsNullOrEmpty(_UpdateperBOTFieldsONVerify.Purpose_Code) ? String.Empty : _UpdateperBOTFieldsONVerify.Purpose_Code, DbType.String);
                arrParam[2] = oConn.GetINParameter("@PurposeCode_Description", String.IsNullOrEmpty(_UpdateperBOTFieldsONVerify.PurposeCode_Description) ? String.Empty : _UpdateperBOTFieldsONVerify.PurposeCode_Description, DbType.String);
                arrParam[3] = oConn.GetINParameter("@Dealno", Deal_No.ToString(), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), arrParam))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Counts a customer's overdue open deals in one currency pair and writes the count into
        /// OverduetradesCount. A deal counts as overdue when its maturity date is before today. The
        /// direction filter is inverted relative to the bank's side.
        /// </summary>
        internal Boolean DB_GetOverDueTradeForTOD(String Bank_Direction, String DealPair, Int64 CustId, ref Int64 OverduetradesCount)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[3];
            try
            {
                DataTable dt = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select COUNT(*) FROM ")
                .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX DF ")
                    .AppendLine(DB_Com_Methods.WNLC())
                    .Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..DealsFX_Misc DFM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON DF.Deal_No= DFM.DFM_Deal_No")
                    .Append("WHERE (COALESCE(DFM.DFM_SettledYN, 'N') = 'N' OR " +
                    " DF.Ccy1_Amt <> 0 OR " +
                    " DFM.RemainingAmtCCY1 <> 0 )  ");
                // Both sides are converted to DATE, so the time of day is ignored. A deal maturing
                // earlier today is not counted; one that matured yesterday is.
                SQL.AppendLine(" AND CONVERT(DATE, DF.Maturity_Date) < CONVERT(DATE, GETDATE()) " +
                    "AND " +
                    " DF.Deal_Pair = @DealPair " +
                    "AND DF.Deal_Dir = CASE WHEN @Bank_Direction = 'Buy' THEN 'S' ELSE 'B' END " +
                    "AND DF.Cust_PAN = @CustId ");
                arrParam[0] = oConn.GetINParameter("@DealPair", DealPair.ToString(), DbType.String);
                arrParam[1] = oConn.GetINParameter("@CustId", CustId.ToString(), DbType.String);
                arrParam[2] = oConn.GetINParameter("@Bank_Direction", Bank_Direction.ToString(), DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), arrParam);
                // COUNT(*) without GROUP BY always yields one row, so whenever the query runs the
                // method returns true, possibly with a count of 0.
                if (dt.Rows.Count > 0)
                {
                    // The count is converted with Convert.ToInt32 and then widened into the Int64
                    // ref argument.
                    OverduetradesCount = Convert.ToInt32(dt.Rows[0][0]);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Marks one dealer response row in FX_RFQ_Dealer_Response, in the common database, as
        /// subscribed or not. The row is matched on RFQ id and entity id. Unlike the DCDDBName
        /// updates, no DB_Com_Methods fragment follows the table name.
        /// </summary>
        internal Boolean DB_Update_RFQ_SubscibedYN(Boolean subscribeRFQ, Int64 RFQ_ID, Int64 EntityID)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RFQ_Dealer_Response  ");
                SQL.Append(" set Subscribed_YN = ");
                // The flag goes into the SQL as a literal 'Y' or 'N' chosen from the Boolean, so
                // only the two key values are bound as parameters.
                if (subscribeRFQ)
                {
                    SQL.AppendLine("  'Y' ");
                }
                else
                {
                    SQL.AppendLine("  'N' ");
                }
                SQL.AppendLine(" where FX_RFQ_ID =@RFQ_ID  and  FX_RFQ_Entity_ID =@EntityID ");

                arrParam[0] = oConn.GetINParameter("@RFQ_ID", RFQ_ID.ToString(), DbType.String);
                arrParam[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), arrParam);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion DB Access Functions

        /// <summary>
        /// Marks every FX_PenaltyTransactions row whose Linked_DealID equals the deal as verified,
        /// stamping Verified_At with the server time and Verified_By with UserID. It returns
        /// ExecuteSQL's result.
        /// </summary>
        internal Boolean DB_VerifyPartialUnwind(Int64 Deal_No, String UserID)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..FX_PenaltyTransactions ").Append(DB_Com_Methods.WRLC())
                    .Append(" SET Verified_YN = 'Y' ,Verified_At = Getdate(),Verified_By=@UserID")
                    .Append(" where Linked_DealID = @Dealno ");

                arrParam[0] = oConn.GetINParameter("@Dealno", Deal_No.ToString(), DbType.String);
                // A null UserID throws at ToString() before the statement runs.
                arrParam[1] = oConn.GetINParameter("@UserID", UserID.ToString(), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), arrParam))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Calls the USD_LocalCCY_Equivalent stored procedure to get USD and local-currency
        /// equivalents for a two-currency notional. Success is set only when the call succeeds and
        /// the procedure's flag is "Y". In every other case the equivalents keep their default
        /// values.
        /// </summary>
        internal USDTHBEquivalentResp DB_Get_USDTHBEquivalent(String CCY1, String Notional_CCY1, String CCY2, String Notional_CCY2, String Direction, String Login)
        {
            try
            {
                USDTHBEquivalentResp _USDTHBEquivalent = new USDTHBEquivalentResp();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                IDbDataParameter[] arrParam = new IDbDataParameter[9];

                arrParam[0] = oConn.GetINParameter("@CCY1", CCY1, DbType.String);
                // Commas are stripped from both notionals before binding; for example,
                // "1,250,000.50" is sent as "1250000.50".
                arrParam[1] = oConn.GetINParameter("@Notional_CCY1", (Notional_CCY1.Replace(",", String.Empty)), DbType.String);
                arrParam[2] = oConn.GetINParameter("@CCY2", CCY2, DbType.String);
                arrParam[3] = oConn.GetINParameter("@Notional_CCY2", (Notional_CCY2.Replace(",", String.Empty)), DbType.String);
                arrParam[4] = oConn.GetINParameter("@Direction", Direction, DbType.String);
                arrParam[5] = oConn.GetINParameter("@Login", Login, DbType.String);
                // Three output parameters receive the two equivalents as doubles and a
                // one-character success flag.
                arrParam[6] = oConn.GetOUTParameter("@USD_Eqv", 200, DbType.Double);
                arrParam[7] = oConn.GetOUTParameter("@Local_Eqv", 200, DbType.Double);
                arrParam[8] = oConn.GetOUTParameter("@Successful_YN", 1, DbType.String);

                if (oConn.ExecuteStoredProc("USD_LocalCCY_Equivalent", arrParam))
                {
                    // The flag is compared after ToUpper(), so both "y" and "Y" count as success.
                    // A DBNull value turns into an empty string and counts as failure.
                    if (arrParam[8].Value.ToString().ToUpper() == "Y")
                    {
                        _USDTHBEquivalent.USD_Eqv = Convert.ToDouble(arrParam[6].Value);
                        _USDTHBEquivalent.Local_Eqv = Convert.ToDouble(arrParam[7].Value);
                        _USDTHBEquivalent.Success = true;
                    }
                    else
                    {
                        _USDTHBEquivalent.Success = false;
                    }
                }
                else
                {
                    _USDTHBEquivalent.Success = false;
                }
                return _USDTHBEquivalent;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Decides whether the parent of a deal can be treated as fully settled. It reads the
        /// deal's Parent_Ref_DealsFX. It requires the parent's Ccy1_Amt to be 0. Then it compares
        /// the number of active child deals with the number of those whose DFM_SettledYN is 'Y'.
        /// Success and the parent deal number are returned only when the two counts are equal;
        /// every other path returns 0 with Success false.
        /// </summary>
        internal ParentRefSettledCountResponse DB_GetParentRefSettledCount(ParentRefSettledCountRequest _iParentRefSettledCountRequest)
        {
            try
            {
                string strDealRef = "";
                int _cntSettled = 0;
                ParentRefSettledCountResponse _ParentRefSettledCountResponse = new ParentRefSettledCountResponse();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                // Each of the four queries binds its own one-element parameter array, while the
                // single StringBuilder is emptied and refilled between queries.
                IDbDataParameter[] arrParam = new IDbDataParameter[1];
                IDbDataParameter[] arrParam1 = new IDbDataParameter[1];
                IDbDataParameter[] arrParam2 = new IDbDataParameter[1];
                IDbDataParameter[] arrParam3 = new IDbDataParameter[1];

                SQL.AppendLine(" Select Parent_Ref_DealsFX FROM ")
                  .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX DF ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE DEAL_NO = @Deal_No ");

                arrParam[0] = oConn.GetINParameter("@Deal_No", _iParentRefSettledCountRequest.Deal_No.ToString(), DbType.String);
                // The third argument is string.Empty, and the result is compared with string.Empty
                // below, so a deal with no parent reference takes the failure path.
                strDealRef = oConn.ExecuteStringScalar(SQL.ToString(), arrParam, string.Empty);
                if (strDealRef.ToString() != string.Empty)
                {
                    SQL.Remove(0, SQL.Length);
                    // Ccy1_Amt is selected as FLOAT, but it is read back through
                    // ExecuteIntegerScalar, and that result is what gets compared with 0.
                    SQL.AppendLine(" Select CONVERT(FLOAT, Ccy1_Amt) FROM ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX DF ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE DEAL_NO = @Deal_No ");
                    arrParam1[0] = oConn.GetINParameter("@Deal_No", strDealRef.ToString(), DbType.String);
                    if (oConn.ExecuteIntegerScalar(SQL.ToString(), arrParam1) == 0)
                    {
                        SQL.Remove(0, SQL.Length);
                        SQL.AppendLine(" Select count(Deal_no) FROM ")
                       .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX DF ").AppendLine(DB_Com_Methods.WNLC());
                        // Children are active rows that point at the parent, excluding any row
                        // that is its own parent.
                        SQL.AppendLine(" WHERE Parent_Ref_DealsFX = @Deal_No " +
                                    "AND DF.Deal_No <> Parent_Ref_DealsFX " +
                                    "AND ActiveYN_Flag = 'Y' ");
                        arrParam2[0] = oConn.GetINParameter("@Deal_No", strDealRef.ToString(), DbType.String);
                        Int32 _cntTotal = oConn.ExecuteIntegerScalar(SQL.ToString(), arrParam2);
                        SQL.Remove(0, SQL.Length);
                        SQL.AppendLine(" Select count(Deal_no) FROM ")
                       .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX DF ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance()
                            .DCDDBName).Append("..dealsfx_misc DFM ").AppendLine(DB_Com_Methods.WNLC())
                            .AppendLine(" ON DFM.DFM_Deal_No = DF.Deal_no " +
                                    "WHERE Parent_Ref_DealsFX = @Deal_No " +
                                    "AND DF.Deal_No <> Parent_Ref_DealsFX " +
                                    "AND ActiveYN_Flag = 'Y' " +
                                    "AND DFM_SettledYN = 'Y' ");
                        arrParam3[0] = oConn.GetINParameter("@Deal_No", strDealRef.ToString(), DbType.String);
                        _cntSettled = oConn.ExecuteIntegerScalar(SQL.ToString(), arrParam3);

                        // If there are no active children, both counts are 0 and the parent is
                        // reported as settled. With 3 children of which 2 are settled, 3 != 2 and
                        // the result is failure.
                        if (_cntTotal == _cntSettled)
                        {
                            // strDealRef must parse as a whole number here, or Convert.ToInt64
                            // throws.
                            _ParentRefSettledCountResponse.Parent_Ref_DealsFX = Convert.ToInt64(strDealRef);
                            _ParentRefSettledCountResponse.Success = true;
                        }
                        else
                        {
                            _ParentRefSettledCountResponse.Parent_Ref_DealsFX = 0;
                            _ParentRefSettledCountResponse.Success = false;
                        }
                    }
                    else
                    {
                        _ParentRefSettledCountResponse.Parent_Ref_DealsFX = 0;
                        _ParentRefSettledCountResponse.Success = false;
                    }
                }
                else
                {
                    _ParentRefSettledCountResponse.Parent_Ref_DealsFX = 0;
                    _ParentRefSettledCountResponse.Success = false;
                }
                return _ParentRefSettledCountResponse;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the SSI values for a PAN and currency, as a column named AccountNo. The rows
        /// come from the table-valued function Get_SSI_PAN_Net_Settle in the common database.
        /// </summary>
        internal DataTable DB_get_ssi_pan_Net_Settle(string PAN, string Currency)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            // The accessor is created before the try block. Because the method has no finally,
            // oConn and SQL still hold this call's values after it returns.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("select SSI AS AccountNo from " + PELRORIO_DBN.Instance().CommonDBName + "..Get_SSI_PAN_Net_Settle(@PAN,@Ccy)");
                arrParam[0] = oConn.GetINParameter("@PAN", PAN, DbType.String);
                arrParam[1] = oConn.GetINParameter("@Ccy", Currency, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the Data_Value of each Common_Data row whose Data_type is 'CounterParty', in a
        /// column named Code. The query takes no parameters.
        /// </summary>
        internal DataTable Get_CounterParty()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                SQL.AppendLine("SELECT Data_Value [Code] ");
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Common_Data ").Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE ");
                SQL.AppendLine("Data_type = 'CounterParty'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every column of the Counterparty_Settlement rows for one entity, narrowed to a
        /// single customer when a customer id is supplied.
        /// </summary>
        internal DataTable DB_GetCounterPartyLimit(String I_lngCustID, String strFromDate, String strtodate, String Entityid)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] arrParam = new IDbDataParameter[4];

                // A null I_lngCustID throws here at ToString(), before the empty-string check
                // below.
                arrParam[0] = oConn.GetINParameter("@CustomerID", I_lngCustID.ToString(), DbType.String);
                arrParam[1] = oConn.GetINParameter("@SettlementDateFrom", strFromDate, DbType.String);
                arrParam[2] = oConn.GetINParameter("@SettlementDateTo", strtodate, DbType.String);
                arrParam[3] = oConn.GetINParameter("@Entityid", Entityid, DbType.String);

                // The table name has no database prefix, so it resolves in the accessor's current
                // database, unlike the prefixed tables elsewhere.
                SQL.AppendLine("SELECT * FROM Counterparty_Settlement WITH(NOLOCK)");

                SQL.AppendLine("WHERE");
                SQL.AppendLine("Entity_ID = @Entityid");

                // Only an empty string skips the customer filter; the @CustomerID parameter is
                // still bound either way.
                if (I_lngCustID != "")
                {
                    SQL.AppendLine("AND CustomerID = @CustomerID");
                }

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the distinct active price providers, ordered by name, with PP_Type exposed as
        /// Type.
        /// </summary>
        internal DataTable DB_GetCounterpartyData()
        {
            try
            {
                // An existing accessor is reused. Since most methods here clear oConn in finally,
                // one can remain only when an earlier call left it set, as
                // DB_get_ssi_pan_Net_Settle does.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT  DISTINCT PP.PP_ID, PP.PP_CODE, PP.PP_Name ,PP_Type [Type]");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider PP ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE PP.PP_ActiveYN = 'Y'  ");
                SQL.AppendLine("order by pp.PP_Name asc");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the ID and Code of active AssetDef entries from the definition database, ordered
        /// by code, reusing an existing accessor the same way as DB_GetCounterpartyData.
        /// </summary>
        internal DataTable DB_GetAsset()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT ID ,Code ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE AD.ActivationFlag = 1  ");
                // Only codes exactly three characters long are kept. SQL Server's LEN ignores
                // trailing spaces, so "USD " still passes, while a four-character code does not.
                SQL.AppendLine("AND LEN(CODE) = 3");
                SQL.AppendLine("order by AD.Code asc");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}

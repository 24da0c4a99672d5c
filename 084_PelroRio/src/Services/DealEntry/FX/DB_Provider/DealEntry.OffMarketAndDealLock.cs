/*
 * Builds and runs the FX deal-entry database calls for off-market limits, FX exception checks,
 * request resets, RFQ dealer responses, package numbers, deal release, cancel status, deal locks,
 * business exceptions and ON/TN copying. Each method turns its arguments into IDbDataParameter
 * objects. It then either executes a stored procedure and reads output parameters by list
 * position, or composes inline SQL in a StringBuilder and returns a DataTable or ExecuteSQL's
 * boolean. oConn and SQL are instance fields of the partial class. Every method assigns a new
 * accessor from PELRORIO_DB_FACTORY to oConn at its start, and several set both fields to null in
 * finally. Database names come from DBN.CommonDBName and PELRORIO_DBN.Instance().
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    internal partial class DealEntry
    {
        #region OffMarket
        /// <summary>
        /// Sends off-market limit inputs for one currency pair to USP_Off_Market_Limit and returns
        /// what the procedure reports in its three string outputs. When ExecuteStoredProc returns
        /// false, or an output is empty by Core_System.IsNullEmptyNothing, the matching response
        /// field keeps its default value.
        /// </summary>
        public OffMarketResp DB_Off_Market_Limit(OffMarketLimtReq OffMarketLimit_Req)
        {
            try
            {
                OffMarketResp response = new OffMarketResp();
                // The accessor is created per call and stored in the shared oConn field; this
                // method does not clear it afterwards.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> Param = new List<IDbDataParameter>();

                // The order of these Add calls fixes the indexes read after execution. The 23
                // inputs added here occupy positions 0 to 22, so the outputs land at 23, 24 and 25
                // and Login at 26. Adding or moving an input ahead of the outputs shifts those
                // positions, and the reads below must change to match.
                Param.Add(oConn.GetINParameter("@ccy_pair", OffMarketLimit_Req.Ccy_Pair, DbType.String));
                Param.Add(oConn.GetINParameter("@SB_TT", OffMarketLimit_Req.SB_TT, DbType.String));
                Param.Add(oConn.GetINParameter("@Direction", OffMarketLimit_Req.Direction, DbType.String));
                // Numeric limits are converted to strings and tagged DbType.Double; turning the
                // text back into a number is left to the accessor's GetINParameter.
                Param.Add(oConn.GetINParameter("@Cover_TT_Mkt", OffMarketLimit_Req.Cover_TT_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_SB_Mkt", OffMarketLimit_Req.Cover_SB_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_RollBack_Mkt", OffMarketLimit_Req.Cover_RollBack_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_Near_Swap_Mkt", OffMarketLimit_Req.Cover_NearSwap_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_Far_Swap_Mkt", OffMarketLimit_Req.Cover_FarSwap_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_TT_Usr", OffMarketLimit_Req.Cover_TT_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_SB_Usr", OffMarketLimit_Req.Cover_SB_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_RollBack_Usr", OffMarketLimit_Req.Cover_RollBack_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_Near_Swap_Usr", OffMarketLimit_Req.Cover_NearSwap_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Cover_Far_Swap_Usr", OffMarketLimit_Req.Cover_FarSwap_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_TT_Mkt", OffMarketLimit_Req.Counter_TT_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_SB_Mkt", OffMarketLimit_Req.Counter_SB_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_RollBack_Mkt", OffMarketLimit_Req.Counter_RollBack_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_Near_Swap_Mkt", OffMarketLimit_Req.Counter_NearSwap_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_Far_Swap_Mkt", OffMarketLimit_Req.Counter_FarSwap_MKT.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_TT_Usr", OffMarketLimit_Req.Counter_TT_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_SB_Usr", OffMarketLimit_Req.Counter_SB_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_RollBack_Usr", OffMarketLimit_Req.Counter_RollBack_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_Near_Swap_Usr", OffMarketLimit_Req.Counter_NearSwap_Usr.ToString(), DbType.Double));
                Param.Add(oConn.GetINParameter("@Counter_Far_Swap_Usr", OffMarketLimit_Req.Counter_FarSwap_Usr.ToString(), DbType.Double));

                // The sizes 100, 2 and 200 set the buffer lengths of the three string outputs.
                Param.Add(oConn.GetOUTParameter("@Block_Warning", 100, DbType.String));
                Param.Add(oConn.GetOUTParameter("@Failed_YN", 2, DbType.String));
                Param.Add(oConn.GetOUTParameter("@Failed_reason", 200, DbType.String));
                // Login is added after the outputs, so it sits at index 26 and leaves the output
                // indexes 23 to 25 unchanged.
                Param.Add(oConn.GetINParameter("@Login", OffMarketLimit_Req.Login, DbType.String));

                if (oConn.ExecuteStoredProc("USP_Off_Market_Limit", Param.ToArray()))
                {
                    // Index 23 is @Block_Warning, 24 is @Failed_YN and 25 is @Failed_reason,
                    // following the Add order above.
                    if (!Core_System.IsNullEmptyNothing(Param[23].Value))
                    {
                        response.Block_Warning = Param[23].Value.ToString();
                    }
                    if (!Core_System.IsNullEmptyNothing(Param[24].Value))
                    {
                        response.Failed_YN = Param[24].Value.ToString();
                    }
                    if (!Core_System.IsNullEmptyNothing(Param[25].Value))
                    {
                        response.Failed_reason = Param[25].Value.ToString();
                    }
                }
                return response;
            }
            catch (Exception)
            {
                throw;
            }
        }



        #endregion OffMarket

        #region FX Exceptions
        /// <summary>
        /// This method is used to get the exceptions for FX
        /// </summary>
        /// <returns></returns>
        public FXExceptionResp DB_GetExceptionsForFX(FXExceptionReq oReq)
        {
            // Runs USP_GetExceptionsForFX for a prospective deal and copies its three outputs into
            // the response. A false return from ExecuteStoredProc or an empty output leaves the
            // corresponding field at its default.
            try
            {
                FXExceptionResp response = new FXExceptionResp();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> Param = new List<IDbDataParameter>();

                // Fourteen inputs, indexes 0 to 13, precede the outputs. The outputs therefore sit
                // at 14 (@ExceptionType), 15 (@ReturnMessageReason) and 16 (@ReturnPassword).
                // Reordering these Adds changes the indexes that must be read below.
                Param.Add(oConn.GetINParameter("@DepositCcy", oReq.DepositCcy, DbType.String));
                Param.Add(oConn.GetINParameter("@AlternateCcy", oReq.AlternateCcy, DbType.String));
                Param.Add(oConn.GetINParameter("@Notional", oReq.Notional.ToString(), DbType.Double));
                // Tenor and EntityID are stringified and tagged Int32, and the notionals are
                // tagged Double; conversion from text is left to the accessor.
                Param.Add(oConn.GetINParameter("@Tenor", oReq.Tenor.ToString(), DbType.Int32));
                Param.Add(oConn.GetINParameter("@CustomerName", oReq.CustomerName, DbType.String));
                Param.Add(oConn.GetINParameter("@DealerName", oReq.DealerName, DbType.String));
                Param.Add(oConn.GetINParameter("@BookName", oReq.BookName, DbType.String));
                Param.Add(oConn.GetINParameter("@ProductCode", oReq.ProductCode, DbType.String));
                Param.Add(oConn.GetINParameter("@RateSetCode", oReq.RateSetCode, DbType.String));
                Param.Add(oConn.GetINParameter("@Accredited_Investor_YN", oReq.Accredited_Investor_YN, DbType.String));
                Param.Add(oConn.GetINParameter("@TransactionType", oReq.TransactionType, DbType.String));
                Param.Add(oConn.GetINParameter("@EntityID", oReq.EntityID.ToString(), DbType.Int32));
                Param.Add(oConn.GetINParameter("@User", oReq.User, DbType.String));
                Param.Add(oConn.GetINParameter("@Notional_ccy2", oReq.Notional_Ccy2.ToString(), DbType.Double));

                Param.Add(oConn.GetOUTParameter("@ExceptionType", 50, DbType.String));
                Param.Add(oConn.GetOUTParameter("@ReturnMessageReason", 200, DbType.String));
                Param.Add(oConn.GetOUTParameter("@ReturnPassword", 200, DbType.String));

                if (oConn.ExecuteStoredProc("[USP_GetExceptionsForFX]", Param.ToArray()))
                {
                    if (!Core_System.IsNullEmptyNothing(Param[14].Value))
                    {
                        response.ExceptionType = Param[14].Value.ToString();
                    }
                    if (!Core_System.IsNullEmptyNothing(Param[15].Value))
                    {
                        response.ReturnMessageReason = Param[15].Value.ToString();
                    }
                    if (!Core_System.IsNullEmptyNothing(Param[16].Value))
                    {
                        response.ReturnPassword = Param[16].Value.ToString();
                    }
                }
                return response;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Reset
        /// <summary>
        /// This method is used to rest current request before calling new quotes
        /// </summary>
        /// <param name="DealNo"></param>
        /// <returns></returns>
        public bool DB_ResetRequest(string DealNo)
        {
            // Marks DealsFX_Request rows for the deal inactive by setting ActiveYN_Flag to 'N',
            // and returns ExecuteSQL's boolean. Rows are matched on Deal_No alone, so every
            // request row carrying that deal number is deactivated at once.
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();

                oParams.Add(oConn.GetINParameter("@DealNo", DealNo, DbType.String));
                SQL.AppendLine("UPDATE DFR SET ActiveYN_Flag='N'");
                // The alias DFR ties the UPDATE target to this FROM table, and the clause returned
                // by DB_Com_Methods.WRLC() is appended directly after the table reference.
                SQL.Append("FROM .dbo.DealsFX_Request DFR ").AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
                SQL.AppendLine("WHERE Deal_No = @DealNo");
                return oConn.ExecuteSQL(SQL.ToString(), oParams.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
        }

        #endregion
        #region RFQ Dealer Response
        /// <summary>
        /// This method is used to rest get the RFQ dealer response
        /// </summary>
        /// <param name="DealNo"></param>
        /// <returns></returns>
        public DataTable DB_GetRFQDealerResponse(string DealNo)
        {
            // Returns every column of FX_RFQ_Dealer_Response for one deal, read from the database
            // named by PELRORIO_DBN.Instance().CommonDBName with the default schema implied by the
            // double dot.
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();

                oParams.Add(oConn.GetINParameter("@DealNo", DealNo, DbType.String));
                SQL.AppendLine("SELECT * ");
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RFQ_Dealer_Response ")
                    .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE Deal_No = @DealNo");
                return oConn.GetDataTable(SQL.ToString(), oParams.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
        }
        #endregion

        #region  FX Package Ticket Number
        /// <summary>
        /// This method used to Update the Package No.
        /// </summary>
        /// <param name="DealNo"></param>
        /// <param name="PackageNo"></param>
        /// <returns></returns>
        internal bool DB_Update_Package_ID(string DealNo, string PackageNo)
        {
            // Writes PackageNo into Package_ID of the deal's DealsFX_Misc row in the DCD database
            // and returns ExecuteSQL's boolean. Both values are bound as string parameters by name
            // rather than placed in the SQL text.
            IDbDataParameter[] oParms = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc WITH(ROWLOCK) SET Package_ID=@PackageNo");
                SQL.AppendLine(" WHERE DFM_Deal_No = @DealNo");
                oParms[0] = oConn.GetINParameter("@DealNo", DealNo, DbType.String);
                oParms[1] = oConn.GetINParameter("@PackageNo", PackageNo, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), oParms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the shared fields means the next call needs a fresh accessor, and every
                // method here creates its own at its start.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region UpdateReleaseDetails
        /// <summary>
        /// This method will Update release details with Deal
        /// </summary>
        /// <returns></returns>
        internal bool DB_Update_ReleaseDetails(UpdateReleasedetails ReleaseData, ref string Reason)
        {
            // Releases a deal in two steps. It first refuses when DealsFX_Misc already shows the
            // deal released. It then updates the release columns in DealsFX_Misc and, only if that
            // succeeds, the booking columns in DealsFX. Returns false with Reason set when the
            // deal is already released, false when the first update fails, and otherwise the
            // outcome of the second update; Reason is written only in the already-released case.
            IDbDataParameter[] oParms = new IDbDataParameter[11];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Released_YN FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE DFM_Deal_No = @DealNo");
                oParms[0] = oConn.GetINParameter("@DealNo", ReleaseData.DealNo, DbType.String);
                // Dt is kept because its Released_YN cell is the value the revert below restores.
                // The code reads Rows[0] without a count check, so with no matching row the access
                // throws and the exception propagates to the caller.
                DataTable Dt = oConn.GetDataTable(SQL.ToString(), oParms);
                // The exact value "Y" or any casing of "YES" counts as released. For example,
                // "yes" upper-cases to "YES" and blocks the release, while a lowercase "y" matches
                // neither test and the update proceeds.
                if (Dt.Rows[0]["Released_YN"].ToString() == "Y" || Dt.Rows[0]["Released_YN"].ToString().ToUpper() == "YES")
                {
                    Reason = "Deal is already released";
                    Dt = null;
                    return false;
                }
                // A new builder replaces the SELECT text, but the same oParms array is reused,
                // with slot 0 reassigned to the same deal number.
                SQL = new StringBuilder();
                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc WITH(ROWLOCK) ");
                SQL.AppendLine(" SET Released_YN = @Released_YN, Released_At = GETDATE(), Released_By = @Released_By, Product_Acronym = @deal_Product ");
                SQL.AppendLine(",CustomerContact = @CustomerContact, BranchContact = @BranchContact, CreditOfficerContact = @CreditOfficerContact, Purpose_code=@Purpose_code, PerBot=@PerBot");
                SQL.AppendLine(",PurposeCode_Description =@PurCodeDescription,Takeup_percent=@Takeup_percent");
                SQL.AppendLine(" WHERE DFM_Deal_No = @DealNo");
                oParms[0] = oConn.GetINParameter("@DealNo", ReleaseData.DealNo, DbType.String);
                oParms[1] = oConn.GetINParameter("@Released_YN", ReleaseData.Released_YN, DbType.String);
                oParms[2] = oConn.GetINParameter("@Released_By", ReleaseData.Released_By, DbType.String);
                oParms[3] = oConn.GetINParameter("@deal_Product", ReleaseData.deal_product, DbType.String);
                // Null or empty contact and description strings are sent as string.Empty, so these
                // columns receive an empty string rather than NULL.
                oParms[4] = oConn.GetINParameter("@CustomerContact", string.IsNullOrEmpty(ReleaseData.CustomerContact) ? string.Empty : ReleaseData.CustomerContact, DbType.String);
                oParms[5] = oConn.GetINParameter("@BranchContact", string.IsNullOrEmpty(ReleaseData.BranchContact) ? string.Empty : ReleaseData.BranchContact, DbType.String);
                oParms[6] = oConn.GetINParameter("@CreditOfficerContact", string.IsNullOrEmpty(ReleaseData.CreditOfficerContact) ? string.Empty : ReleaseData.CreditOfficerContact, DbType.String);
                oParms[7] = oConn.GetINParameter("@Purpose_code", ReleaseData.Purpose_code.ToString(), DbType.Int64);
                oParms[8] = oConn.GetINParameter("@PerBot", string.IsNullOrEmpty(ReleaseData.PerBot) ? string.Empty : ReleaseData.PerBot, DbType.String);
                oParms[9] = oConn.GetINParameter("@PurCodeDescription", string.IsNullOrEmpty(ReleaseData.PurCodeDescription) ? string.Empty : ReleaseData.PurCodeDescription, DbType.String);
                // Takeup_percent falls back to "0" when IsNullEmptyNothing reports it empty.
                // Released_At comes from GETDATE() on the server, not from the request.
                oParms[10] = oConn.GetINParameter("@Takeup_percent", Core_System.IsNullEmptyNothing(ReleaseData.Takeup_percent) ? "0" : ReleaseData.Takeup_percent.ToString(), DbType.String);

                // DealsFX is only updated after DealsFX_Misc succeeds; the two updates are
                // separate calls, so a failure in the second puts the earlier release flag back.
                if (oConn.ExecuteSQL(SQL.ToString(), oParms))
                {
                    IDbDataParameter[] Param = new IDbDataParameter[9];

                    SQL = new StringBuilder();
                    SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK) ");
                    SQL.AppendLine(" SET Tm_Sr_No=@BOT_SrNo,Temp_id=@BOT_tempId,Tm_Sr_No2=@WKFL_SrNo,temp_id2=@WKFL_tempId,Book_Id = @BookID,Book_Name = @BookName,Deal_Remark1=@Deal_Remark1 ");
                    SQL.AppendLine(" WHERE Deal_No = @DealNo");

                    Param[0] = oConn.GetINParameter("@DealNo", ReleaseData.DealNo, DbType.String);
                    // Missing serial numbers, temp ids and book id default to "0", while book name
                    // and remark default to an empty string.
                    Param[1] = oConn.GetINParameter("@BOT_SrNo", Core_System.IsNullEmptyNothing(ReleaseData.BOT_SrNo) ? "0" : ReleaseData.BOT_SrNo.ToString(), DbType.String);
                    Param[2] = oConn.GetINParameter("@BOT_tempId", Core_System.IsNullEmptyNothing(ReleaseData.BOT_tempId) ? "0" : ReleaseData.BOT_tempId.ToString(), DbType.String);
                    Param[3] = oConn.GetINParameter("@WKFL_SrNo", Core_System.IsNullEmptyNothing(ReleaseData.WFL_SrNo) ? "0" : ReleaseData.WFL_SrNo.ToString(), DbType.String);
                    Param[4] = oConn.GetINParameter("@WKFL_tempId", Core_System.IsNullEmptyNothing(ReleaseData.WFL_tempId) ? "0" : ReleaseData.WFL_tempId.ToString(), DbType.String);
                    Param[5] = oConn.GetINParameter("@BookID", Core_System.IsNullEmptyNothing(ReleaseData.BookId) ? "0" : ReleaseData.BookId.ToString(), DbType.String);
                    Param[6] = oConn.GetINParameter("@BookName", Core_System.IsNullEmptyNothing(ReleaseData.BookName) ? string.Empty : ReleaseData.BookName.ToString(), DbType.String);
                    Param[7] = oConn.GetINParameter("@Deal_Remark1", Core_System.IsNullEmptyNothing(ReleaseData.Deal_Remark1) ? string.Empty : ReleaseData.Deal_Remark1.ToString(), DbType.String);
                    // Updated starts false so that an exception thrown by ExecuteSQL also reaches
                    // the revert in finally. The exception still propagates after the revert runs.
                    bool Updated = false;
                    try
                    {
                        Updated = oConn.ExecuteSQL(SQL.ToString(), Param);
                    }
                    finally
                    {
                        if (!Updated)
                        {
                            IDbDataParameter[] RevertParam = new IDbDataParameter[2];
                            RevertParam[0] = oConn.GetINParameter("@DealNo", ReleaseData.DealNo, DbType.String);
                            // The revert restores only Released_YN, using the value read at the
                            // start. Released_At, Released_By and the other columns set by the
                            // first update keep their new values. GetINObjectParameter passes the
                            // raw cell object, DBNull included.
                            RevertParam[1] = oConn.GetINObjectParameter("@Released_YN", Dt.Rows[0]["Released_YN"], DbType.String);
                            // The revert's own result is not checked. If this call throws, its
                            // exception replaces any exception pending from the second update.
                            oConn.ExecuteSQL("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc WITH(ROWLOCK) SET Released_YN = @Released_YN WHERE DFM_Deal_No = @DealNo", RevertParam);
                        }
                    }
                    return Updated;
                }
                return false;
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
        /// <summary>
        /// This method will check that the deal is cancelled or not
        /// </summary>
        /// <returns></returns>
        internal bool DB_Check_Cancel_Status(string Deal_No)
        {
            // Returns true when the deal has any active split child in DealsFX, or when its linked
            // cover deal is active, and false otherwise. Both queries run on every call, even
            // after the first finds a match. Active means ActiveYN_Flag equals "Y" exactly;
            // Deal_Status is selected but not consulted.
            bool IsCanceled = false;
            DataTable Dt = null;
            bool IsCanceledCover = false;
            DataTable DtCover = null;
            IDbDataParameter[] oParms = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Finds child deals whose Parent_Ref_DealsFX is this deal and whose reason code is
                // 'Split'; a deal with no such children leaves IsCanceled false.
                SQL.AppendLine(" select ActiveYN_Flag,Deal_Status from ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                    .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC())
                    .Append(" where Parent_Ref_DealsFX = @DealNo AND rEASON_cODE = 'Split' ");
                oParms[0] = oConn.GetINParameter("@DealNo", Deal_No, DbType.String);
                Dt = oConn.GetDataTable(SQL.ToString(), oParms);
                if (Dt.Rows.Count > 0)
                {
                    // The loop stops at the first active child. For children with flags N, Y, N,
                    // it sets IsCanceled at the second row and exits.
                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        if (Dt.Rows[i]["ActiveYN_Flag"].ToString() == "Y")
                        {
                            IsCanceled = true;
                            break;
                        }
                    }

                }
                else
                    IsCanceled = false;
                // Remove(0, Length) empties the builder so it can hold the cover query, and a
                // fresh one-slot array receives its parameter.
                SQL.Remove(0, SQL.Length);
                oParms = new IDbDataParameter[1];
                // The cover deal is located through DealsFX_Misc.Child_Ref_DealsFX in a scalar
                // subquery. More than one Misc row for the deal makes SQL Server raise an error.
                // No Misc row, or a NULL reference, matches no DealsFX row and leaves
                // IsCanceledCover false.
                SQL.AppendLine(" select ActiveYN_Flag,Deal_Status   from ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                    .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC())
                    .Append(" where Deal_No = (Select Child_Ref_DealsFX from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_MIsc ")
                    .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC())
                    .Append(" where DFM_Deal_No = @DealNo) ");

                oParms[0] = oConn.GetINParameter("@DealNo", Deal_No, DbType.String);
                DtCover = oConn.GetDataTable(SQL.ToString(), oParms); // Fetching Cover Status
                if (DtCover.Rows.Count > 0)
                {
                    // Only the first returned row is examined.
                    if (DtCover.Rows[0]["ActiveYN_Flag"].ToString() == "Y")
                    {
                        IsCanceledCover = true;
                    }
                }
                else
                    IsCanceledCover = false;

                if (IsCanceled || IsCanceledCover)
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
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region Deal Lock/UnLock
        /// <summary>
        /// This method used for deal Lock/Unlock in DealsFX_Lock
        /// </summary>
        /// <param name="IDealLock"></param>
        /// <returns></returns>
        internal DealLockResponse DBDealLock(DealLockRequest IDealLock)
        {
            // Asks usp_TransactionDealLockUnlock to lock or unlock one deal and maps its @Status
            // and @Message outputs onto a DealLockResponse. When ExecuteStoredProc itself returns
            // false, the response is returned as freshly constructed, with no fields set.
            IDbDataParameter[] Oparam = null;
            DealLockResponse dealLockResponse = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Oparam = new IDbDataParameter[6];
                dealLockResponse = new DealLockResponse();
                // Deal number, lock type and action are converted with ToString(), so whatever
                // types they have reach the procedure as their text form.
                Oparam[0] = oConn.GetINParameter("@DealNo", IDealLock.Deal_No.ToString(), DbType.String);
                Oparam[1] = oConn.GetINParameter("@DealLockType", IDealLock.LockType.ToString(), DbType.String);
                Oparam[2] = oConn.GetINParameter("@DealLockAction", IDealLock.LockAction.ToString(), DbType.String);
                Oparam[3] = oConn.GetINParameter("@DealLockBy", IDealLock.Deal_Lock_By, DbType.String);
                Oparam[4] = oConn.GetOUTParameter("@Status", 10, DbType.Boolean);
                Oparam[5] = oConn.GetOUTParameter("@Message", 100, DbType.String);
                if (oConn.ExecuteStoredProc("usp_TransactionDealLockUnlock", Oparam))
                {
                    // Status is compared as text. A Boolean false prints "False", which
                    // upper-cases to "FALSE" and is reported as failure together with the message.
                    // Any other text, including the empty string a DBNull converts to, counts as
                    // success. On success LockDescription is left unset.
                    if (Oparam[4].Value.ToString().ToUpper() == "FALSE")
                    {
                        dealLockResponse.LockUnlockSuccessful = false;
                        dealLockResponse.LockDescription = Oparam[5].Value.ToString();
                    }
                    else
                    {
                        dealLockResponse.LockUnlockSuccessful = true;
                    }
                }
                return dealLockResponse;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// To Get DealLock Unlock  Details
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetDealLockUnlockDetails()
        {
            try
            {
                // Returns the listed columns of every row in DealsFx_Lock with no filter, so the
                // result grows with the size of the lock table.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Select Deal_LockID ,Deal_No ,Deal_Status ,Deal_Remark ,Deal_Lock_By ,Deal_Lock_At ");
                SQL.AppendLine(" from  ..DealsFx_Lock WITH(NOLOCK) ");
                return oConn.GetDataTable(SQL.ToString());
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

        #endregion
        #region Business Exceptions
        /// <summary>
        /// Reads rows from VW_DealBusinessException for one entity. When DealNo is null or empty,
        /// rows are filtered by a date range on a caller-named column; otherwise they are filtered
        /// by a list of deal numbers and FieldName, FromDate and ToDate are ignored.
        /// </summary>
        internal DataTable GetBusinessExceptions(string FieldName, DateTime FromDate, DateTime ToDate, string EntityID, string DealNo)
        {
            List<IDbDataParameter> oParms = new List<IDbDataParameter>();
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParms.Add(oConn.GetINParameter("@EntityID", EntityID, DbType.String));
                SQL.AppendLine("SELECT * FROM VW_DealBusinessException");
                if (string.IsNullOrEmpty(DealNo))
                {
                    oParms.Add(oConn.GetINParameter("@Field", FieldName, DbType.String));
                    // Dates are sent as strings produced by Core_Date.PelroRioDate and cast back
                    // with CONVERT(DATE, ...) in SQL. BETWEEN includes both converted bounds.
                    oParms.Add(oConn.GetINParameter("@From", Core_Date.PelroRioDate(FromDate), DbType.String));
                    oParms.Add(oConn.GetINParameter("@To", Core_Date.PelroRioDate(ToDate), DbType.String));
                    // Column names cannot be bound as parameters, so FieldName is written into the
                    // text as a bracketed identifier. Surrounding brackets are trimmed and any
                    // remaining ']' is doubled. For example, "[Trade_Date]" becomes [Trade_Date],
                    // and "a]b" becomes [a]]b].
                    string fieldIdentifier = (FieldName ?? string.Empty).Trim('[', ']').Replace("]", "]]");
                    SQL.Append(" WHERE [").Append(fieldIdentifier).AppendLine("] BETWEEN CONVERT(DATE,@From) AND CONVERT(DATE,@To)");
                }
                else
                {
                    oParms.Add(oConn.GetINParameter("@DealNo", DealNo, DbType.String));
                    // The whole DealNo string and a comma are handed to ParmsToList, and the Value
                    // column it returns supplies the deal numbers matched.
                    SQL.Append(" WHERE Deal_No IN (SELECT Value FROM ParmsToList(@DealNo, ','))");
                }
                // The leading space keeps "And" apart from the deal-list clause, which was
                // appended without a line break.
                SQL.AppendLine(" And EntityID =@EntityID");
                return oConn.GetDataTable(SQL.ToString(), oParms.ToArray());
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
        #region TN/ON Deviation
        /// <summary>
        /// This method will Updsate TN/On value in case of Matching criteria
        /// </summary>
        /// <returns></returns>
        public bool DB_UpdateMatchingCriteriaON_TN(long GreaterDealNo, long SmallerDealNo)
        {
            // Copies the ON and TN values of GreaterDealNo onto SmallerDealNo, in both
            // DealsFX_Misc and RiskTrades_Swap_CCY. The reads and writes go as one SQL batch
            // through a single ExecuteSQL call.
            IDbDataParameter[] oParms = new IDbDataParameter[2];

            #region Update SQL
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // @ON and @TN start as NULL. If GreaterDealNo has no DealsFX_Misc row, the SELECT
                // assigns nothing and both UPDATEs write NULL into the smaller deal's columns.
                SQL.AppendLine(" declare @ON float ");
                SQL.AppendLine(" declare @TN Float ");
                SQL.AppendLine(" SELECT @On = DFM_ON , @TN = DFM_TN");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc DM   WITH(NOLOCK) where dm.DFM_Deal_No = @GreaterDealNo");

                // Update in Misc TAbel
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc WITH(ROWLOCK) SET DFM_ON = @On , DFM_TN = @TN");
                SQL.AppendLine(" WHERE DFM_Deal_No = @DealNo");

                // The swap-table UPDATE matches TradeID against the same @DealNo, so a smaller
                // deal with no RiskTrades_Swap_CCY row changes only its Misc row.
                SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..RiskTrades_Swap_CCY ")
                    .Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET ON_Points = @On, ");
                SQL.AppendLine(" TN_Points = @TN ");
                SQL.Append(" Where TradeID  = @DealNo ");

                // @DealNo carries the smaller deal, which receives the values, while
                // @GreaterDealNo is only read from. Both long values travel as strings.
                oParms[0] = oConn.GetINParameter("@DealNo", SmallerDealNo.ToString(), DbType.String);
                oParms[1] = oConn.GetINParameter("@GreaterDealNo", GreaterDealNo.ToString(), DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), oParms);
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

            #endregion
        }
        #endregion

        #endregion
    }

}

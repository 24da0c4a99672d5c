/*
 * Each method here runs one read or update against the deal-entry, common or rates database and
 * returns a bool, number, string or DataTable to its caller. Every method follows the same steps:
 * get an accessor from PELRORIO_DB_FACTORY for DBN.DCDDBName, build SQL or a stored procedure call
 * with parameters, execute it, and convert the result. Table names are prefixed with database
 * names from PELRORIO_DBN.Instance(), so one connection can reach tables in several databases. The
 * instance fields oConn and SQL are reused by most methods and set to null in each finally block,
 * so two overlapping calls on one instance would overwrite each other's fields. Exceptions are
 * rethrown to the caller. Several pairs of methods read and write the same flags, such as
 * DB_CheckRFQStatus and DB_UpdateRFQStatus on FX_RFQ_Live_YN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.DealEntry.FX;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    internal partial class DealEntry
    {
        /// <summary>
        /// Update the threshold id of the deal
        /// </summary>
        /// <param name="SequenceID"></param>
        /// <param name="Deal_No"></param>
        /// <returns></returns>
        /// 
        #region ThresoldID_Updated
        internal bool DB_UpdateThresoldID(int SequenceID, long Deal_No)
        {
            // Sets Threshold_ID on the DealsFX row for the given deal. Both numbers are sent as
            // string parameters, and the result is whatever ExecuteSQL reports for the UPDATE.
            IDbDataParameter[] full_dbparams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The text from DB_Com_Methods.WRLC() is placed between the table name and the SET
                // clause. The ".." form addresses the table in the default schema of the named
                // database.
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").AppendLine(DB_Com_Methods.WRLC())
                    .Append(" SET Threshold_ID = @SequenceID where Deal_No = @Deal_No ");
                full_dbparams[0] = oConn.GetINParameter("@SequenceID", SequenceID.ToString(), DbType.String);
                full_dbparams[1] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), full_dbparams);
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, and the finally block still runs
                // before the exception leaves the method.
                throw;
            }
            finally
            {
                // Clearing the shared fields drops the accessor and builder after every call,
                // whether it returned or threw.
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Execute the usp_GenerateTransactionNumbers Stored Procedure in the DB
        /// </summary>
        /// <param name="ProductType"></param>
        /// <param name="CountOfRecord"></param>
        /// <returns></returns>
        #region GenerateTransactionNumbers
        internal long DB_GenerateTransactionNumbers(string ProductType, long CountOfRecord)
        {
            // Stays 0 when the stored procedure call reports failure, so callers get 0 in that
            // case.
            long TransactionNumber = 0;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                IDbDataParameter[] full_dbparams = new IDbDataParameter[3];
                full_dbparams[0] = new SqlParameter("@PRODUCTTYPE", ProductType);
                full_dbparams[1] = new SqlParameter("@CountOfRecords", CountOfRecord);
                // The initial value 0 is only a placeholder for the output parameter.
                full_dbparams[2] = new SqlParameter("@TransactionNumber", TransactionNumber);
                // The direction must be set before execution so that the value written by the
                // procedure is read back into this parameter.
                full_dbparams[2].Direction = ParameterDirection.Output;

                if (oConn.ExecuteStoredProc("usp_GenerateTransactionNumbers", full_dbparams))
                {
                    // The unboxing cast requires the output to come back as a boxed long. A DBNull
                    // or an Int32 value would throw InvalidCastException here.
                    TransactionNumber = (long)full_dbparams[2].Value;
                    // The caller gets one more than the procedure's output. For example, an output
                    // of 1000 returns 1001.
                    TransactionNumber++;
                }
                return TransactionNumber;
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
        #endregion

        /// <summary>
        /// Calls the scalar function CheckDealSplitMergeStatus for the deal. The result is true
        /// only when the function returns exactly 1. Any other value, such as 0 or 2, gives false.
        /// </summary>
        internal bool DB_CheckDealSplitMergeStatus(long Deal_No)
        {
            IDbDataParameter[] full_dbparams = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.Append("SELECT [dbo].[CheckDealSplitMergeStatus](@Deal_No)");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                if (oConn.ExecuteIntegerScalar(SQL.ToString(), full_dbparams) == 1)
                    return true;
                else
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
                full_dbparams = null;
            }
        }

        /// <summary>
        /// To Executed the USP_MoveDiscardedTransactions Stored Procedure in the DB
        /// </summary>
        /// <param name="moveDiscardedTransactionsdetails"></param>
        /// <returns></returns>
        /// 
        #region MoveDiscardedTransactions
        internal bool DB_MoveDiscardedTransactions(MoveDiscardedTransactionsdetails moveDiscardedTransactionsdetails)
        {
            // Stays false unless ExecuteStoredProc reports success, so the return value mirrors
            // the procedure call.
            bool succeess = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] full_dbparams = new IDbDataParameter[5];
                // The parameter values are read directly from the request object's fields.
                full_dbparams[0] = new SqlParameter("@CS_dealNo", moveDiscardedTransactionsdetails.CS_dealNo);
                full_dbparams[1] = new SqlParameter("@login_Id", moveDiscardedTransactionsdetails.login_Id);
                full_dbparams[3] = new SqlParameter("@Action_Button_Name", moveDiscardedTransactionsdetails.Action_Button_Name);
                full_dbparams[4] = new SqlParameter("@CS_TokenID", moveDiscardedTransactionsdetails.CS_TokenID);
                if (oConn.ExecuteStoredProc("USP_MoveDiscardedTransactions", full_dbparams))
                {
                    succeess = true;
                }
                return succeess;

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
        #endregion

        /// <summary>
        /// To get the list of deals that are past due
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="CustomerID"></param>
        /// <param name="Pair"></param>
        /// <param name="Direction"></param>
        /// <returns></returns>
        /// 
        #region Get_PastDueDealDetail
        internal DataTable DB_Get_PastDueDealDetail(string EntityID, string CustomerID, string Pair, string Direction)
        {
            // Builds the WHERE clause piece by piece. The entity filter is always applied. The
            // customer, pair and direction filters are added only when their argument is not the
            // literal "ALL".
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                // Parameters are collected in the same order as the conditions are appended, and
                // only for conditions that are actually present.
                List<IDbDataParameter> vParams = new List<IDbDataParameter>();
                SQL.AppendLine("SELECT *");
                // NOLOCK lets the read see uncommitted rows and avoid waiting on locks. The view
                // is read from the common database, not the deal-entry database.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_PastDueDealDetail WITH(NOLOCK)");
                SQL.AppendLine(" WHERE Entity_ID=@EntityID");
                vParams.Add(oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String));

                // The comparison with "ALL" is exact and case-sensitive, so "all" becomes a real
                // filter value. A null argument also adds the condition. For example, CustomerID
                // "ALL", Pair "EURUSD" and Direction "BUY" produce filters on Entity_ID, Deal_Pair
                // and Deal_Direction with three parameters.
                if (CustomerID != "ALL")
                {
                    SQL.AppendLine(" AND CUST_PAN=@CustomerID");
                    vParams.Add(oConn.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String));
                }
                if (Pair != "ALL")
                {
                    SQL.AppendLine(" AND Deal_Pair=@Pair");
                    vParams.Add(oConn.GetINParameter("@Pair", Pair, System.Data.DbType.String));
                }
                if (Direction != "ALL")
                {
                    // The stored direction is upper-cased in SQL before it is compared with the
                    // argument.
                    SQL.AppendLine(" AND UPPER(Deal_Direction)=@Direction");
                    vParams.Add(oConn.GetINParameter("@Direction", Direction, System.Data.DbType.String));
                }
                return oConn.GetDataTable(SQL.ToString(), vParams.ToArray());
    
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

        /// <summary>
        /// To get the RollOver Type of Deals and Details
        /// </summary>
        /// <param name="LoadId"></param>
        /// <returns></returns>
        /// 
        #region Get_RollOverTypeDealsDetails
        internal DataTable DB_GetRollOverTypeDealsDetails(long LoadId)
        {
            // Self-joins DealsFx. DF1 is the given deal and DF2 is its parent, found through
            // Parent_Ref_DealsFX. Returns DF1's SequenceNo and parent number with the parent's
            // Fwd_Contract_No and roll-over type.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                List<IDbDataParameter> vParams = new List<IDbDataParameter>();
                vParams.Add(oConn.GetINParameter("@DealNo", LoadId.ToString(), System.Data.DbType.String));
                                
                // The CASE maps 'M' to 'Market' and 'H' to 'Historical'. Any other code, including
                // NULL, yields NULL in the RollOverType column.
                SQL.Append("SELECT DF1.SequenceNo, DF1.Parent_Ref_DealsFX [ParentDeal_No], DF2.Fwd_Contract_No,CASE " +
                    "DF2.RollOverType WHEN 'M' THEN 'Market' WHEN 'H' THEN 'Historical' END [RollOverType]" +
                    " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFx DF1 WITH (NOLOCK)");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFx DF2 WITH(NOLOCK) ");
                SQL.AppendLine(" ON DF1.Parent_Ref_DealsFX = DF2.Deal_No  ");
                // Because this is an inner join, a deal with no matching parent row returns an
                // empty table.
                SQL.AppendLine(" AND DF1.Deal_No = @DealNo ");

                return oConn.GetDataTable(SQL.ToString(), vParams.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To Fetch the updated Cptcurrency and Entitycurrenccy Limit value for the Deal
        /// </summary>
        /// <param name="LoadID"></param>
        /// <param name="Limit_AfterDeal"></param>
        /// <param name="Limit_BeforeDeal"></param>
        /// <returns></returns>
        /// 
        #region FetchUpdatedLimitAmountForDeal
        internal bool DB_FetchUpdatedLimitAmountForDeal(long LoadID, ref string Limit_AfterDeal, ref string Limit_BeforeDeal)
        {

            // Joins the deal's DealsFX_Misc row (DFM1) and the DealsFX_Misc row of the deal's
            // Parent_Code (DFM2). Limit_BeforeDeal comes from the deal's own row and
            // Limit_AfterDeal from the parent's row.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                DataTable udtDealsFx;

                List<IDbDataParameter> vParams = new List<IDbDataParameter>();
                vParams.Add(oConn.GetINParameter("@DealNo", LoadID.ToString(), System.Data.DbType.String));

                SQL.Append(" SELECT DFM1.Limit_BeforeDeal,DFM2.Limit_AfterDeal ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc DFM1 " + DB_Com_Methods.WNLC() + " Inner JOIN ");
                SQL.Append(PELRORIO_DBN.Instance().DCDDBName + "..DealsFx DF " + DB_Com_Methods.WNLC() + " ON DF.Deal_No=DFM1.DFM_Deal_No ");
                SQL.AppendLine(" Inner JOIN ");
                SQL.Append(PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc DFM2 " + DB_Com_Methods.WNLC() + " ON DF.Parent_Code=DFM2.DFM_Deal_No ");
                SQL.Append(" WHERE DF.DEAL_NO = @DealNo ");
                udtDealsFx = oConn.GetDataTable(SQL.ToString(), vParams.ToArray());

                // Only the first row is used. The column indexes 0 and 1 follow the SELECT order,
                // before and then after. A DBNull value becomes an empty string through ToString.
                if (udtDealsFx.Rows.Count > 0)
                {
                    Limit_BeforeDeal = udtDealsFx.Rows[0][0].ToString();
                    Limit_AfterDeal = udtDealsFx.Rows[0][1].ToString();
                    // The ref strings are assigned only on this path. When no row is found they
                    // keep the caller's values and the method returns false.
                    return true;
                }
                else
                    return false;


            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To Get the details of past due deals for update
        /// </summary>
        /// <param name="LoadId"></param>
        /// <returns></returns>
        /// 
        #region Get_PastDueTradesOnUpdate
        internal DataTable DB_GetPastDueTrades(long LoadId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                List<IDbDataParameter> vParams = new List<IDbDataParameter>();
                vParams.Add(oConn.GetINParameter("@DealNo", LoadId.ToString(), System.Data.DbType.String));
                // The text appended below continues the builder returned by GetUDTFXDeal. The
                // batch ends by selecting from the table variable @UDT_FXDeal, so that variable
                // must be declared in the text GetUDTFXDeal supplies.
                SQL = GetUDTFXDeal();
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(".dbo.DealsFX DF " + DB_Com_Methods.WNLC() +
                    " inner join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsfX_Misc DFM " + DB_Com_Methods.WNLC() +
                    " on DF.Deal_No = DFM.DFM_Deal_No ");
                // Both sides are converted to Date, so the time of day is ignored. A deal maturing
                // today is not past due, but one that matured yesterday is.
                SQL.Append(" WHERE ").Append("Convert(Date,Maturity_Date)").AppendLine(" < Convert(Date,GetDate()) ");
                // A deal is past due only if it is also active, not settled (DFM_SettledYN is 'N'
                // or NULL), has a positive RemainingAmtCCY1 and is not an FXSW or FXFS product.
                // DB_ISPastDueDeal counts exactly those two product codes instead.
                SQL.Append(" AND ActiveYN_Flag = 'Y' AND (DFM_SettledYN = 'N' OR DFM_SettledYN is NULL) AND " +
                        "RemainingAmtCCY1 > 0 AND FX_Product_Code not in ('FXSW','FXFS') AND Deal_No=@DealNo ");
                // The final statement returns the collected rows, newest deal number first. The
                // filter on @DealNo limits them to the one deal.
                SQL.AppendLine(" SELECT * FROM @UDT_FXDeal ORDER BY Deal_No DESC");

                return oConn.GetDataTable(SQL.ToString(), vParams.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region Entity_System_State
        /// <summary>
        /// Calls USP_Entity_System_State with five inputs and reads three outputs into a new
        /// details object. The object is returned even when the call fails, in which case its
        /// fields keep their defaults.
        /// </summary>
        internal Entity_System_StateDetails DB_Get_Entity_System_StateActionDetails(Entity_System_StateReq oEntity_System_StateReq)
        {
            IDbDataParameter[] paramCollection = new IDbDataParameter[8];
            Entity_System_StateDetails oEntity_System_StateDetails = new Entity_System_StateDetails();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                paramCollection[0] = oConn.GetINParameter("@Source_System", oEntity_System_StateReq.Source_System, DbType.String);
                paramCollection[1] = oConn.GetINParameter("@Product", oEntity_System_StateReq.Product, DbType.String);
                paramCollection[2] = oConn.GetINParameter("@Pair", oEntity_System_StateReq.Pair, DbType.String);
                paramCollection[3] = oConn.GetINParameter("@Login_Id", oEntity_System_StateReq.Login_Id, DbType.String);
                paramCollection[4] = oConn.GetINParameter("@Rate_Type", oEntity_System_StateReq.Rate_Type, DbType.String);
                // The sizes passed for the three outputs are 30, 1 and 200. The output indexes 5,
                // 6 and 7 are read back below by position.
                paramCollection[5] = oConn.GetOUTParameter("@State", 30, DbType.String);
                paramCollection[6] = oConn.GetOUTParameter("@Success_Type", 1, DbType.String);
                paramCollection[7] = oConn.GetOUTParameter("@Error_Msg", 200, DbType.String);


                if (oConn.ExecuteStoredProc("USP_Entity_System_State", paramCollection))
                {
                    // Each output is copied only when IsNullEmptyNothing returns false for it, so
                    // null outputs leave the matching field unset.
                    if (!IsNullEmptyNothing(paramCollection[5].Value))
                        oEntity_System_StateDetails.State = paramCollection[5].Value.ToString();

                    if (!IsNullEmptyNothing(paramCollection[6].Value))
                        oEntity_System_StateDetails.Success_Type = paramCollection[6].Value.ToString();

                    if (!IsNullEmptyNothing(paramCollection[7].Value))
                        oEntity_System_StateDetails.Error_Msg = paramCollection[7].Value.ToString();
                }

                return oEntity_System_StateDetails;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Get the availbale amount for already existing deal for view/verify/ammend
        /// </summary>
        /// <param name="Deal_No"></param>
        /// <returns></returns>
        /// 
        #region Get_Available_Amount_For_View_Verify_Amend
        internal DataTable DB_Get_Available_Amount_For_View_Verify_Amend(long Deal_No)
        {
            // Reads AvailableAmtCCY1 and AvailableAmtCCY2 from active DealsFX_Request rows for the
            // deal whose GU_ID is 'AMEND'. The table can have zero or several rows.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];
                SQL.Append(" SELECT AvailableAmtCCY1,AvailableAmtCCY2 ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.DealsFX_Request " + DB_Com_Methods.WNLC());

                SQL.Append(" where ActiveYN_Flag = 'Y' and Deal_No = @Deal_No and GU_ID = 'AMEND' ");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), full_dbparams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// Get the takeup count 
        /// </summary>
        /// <param name="Deal_no"></param>
        /// <returns></returns>
        /// 
        #region Get_Takeup_Count
        internal int DB_ISTakenup(long Deal_no)
        {
            // Counts active deals whose Reason_Code contains 'Takeup' and whose FWD_Contract_No
            // matches the contract of the given deal. For example, if two active take-up deals
            // share deal 500's contract, the result is 2.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];

                SQL.Append(" select Count(1) TakeupCount  ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx " + DB_Com_Methods.WNLC());
                SQL.Append(" where Reason_Code like  '%Takeup%' and ActiveYN_Flag ='Y' ");
                SQL.AppendLine("   AND FWD_Contract_No in(Select FWD_Contract_No from " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx " + DB_Com_Methods.WNLC());
                // A deal whose FWD_Contract_No is NULL never matches the IN list, so the count for
                // such a deal is 0.
                SQL.AppendLine(" Where Deal_No  = @Deal_No )");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", Deal_no.ToString(), System.Data.DbType.String);

                // Convert.ToInt32 turns the scalar result into an int. The "0" argument is passed
                // to ExecuteScalar along with the SQL and parameters.
                return Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), full_dbparams, "0"));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To get the past due deal count for the deal
        /// </summary>
        /// <param name="Deal_no"></param>
        /// <returns></returns>
        /// 
        #region Get_Pastdue_Count
        internal int DB_ISPastDueDeal(long Deal_no)
        {
            // Counts FXSW and FXFS deals on the same forward contract as the given deal whose
            // maturity is before today. Unlike the take-up count, this query does not filter on
            // ActiveYN_Flag.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];

                SQL.Append(" select Count(1) PastDueCount  ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx " + DB_Com_Methods.WNLC());
                // Maturity_Date is compared with today's date at midnight, so a deal maturing
                // today is not counted.
                SQL.Append(" where FX_Product_Code in ('FXSW','FXFS') AND Maturity_Date<convert(date,getdate())");
                SQL.AppendLine("   AND FWD_Contract_No in(Select FWD_Contract_No from " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Deal_No  = @Deal_No )");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", Deal_no.ToString(), System.Data.DbType.String);

                return Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), full_dbparams, "0"));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// Get the soften Maturity Days
        /// </summary>
        /// <returns></returns>
        /// 
        #region Get_Quoted_Soft_Maturity
        internal DataTable DB_Get_Quoted_Soft_Maturity()
        {
            // Returns every Common_Data row of type Quoted_Soft_Maturity, ordered by
            // CommonData_ID. Data_Value is renamed to Member_Id and CommonData_ID to
            // Entity_MemberMap_Id. No parameters are needed, so the overload without a parameter
            // array is used.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();

                SQL.Append(" SELECT Data_Value Member_Id,CommonData_ID Entity_MemberMap_Id ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Common_Data " + DB_Com_Methods.WNLC());
                SQL.Append(" WHERE Data_Type='Quoted_Soft_Maturity' ORDER BY CommonData_ID");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// Get the CUst Filter TYpe for the Customer
        /// </summary>
        /// <returns></returns>
        /// 
        #region Get_Cust_Filter_type
        internal DataTable DB_Get_Cust_Filter_type()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                // The query has no ORDER BY, so the row order of the returned values is not fixed.
                SQL.Append(" SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Common_Data " + DB_Com_Methods.WNLC());
                SQL.Append(" WHERE Data_Type = 'Find_Cust_Filter_Type_AC' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To get the soften maturity for the Pair
        /// </summary>
        /// <param name="Pair"></param>
        /// <returns></returns>
        #region Get_Quoted_Soft_Maturity_For_All_Tenors
        internal DataTable DB_Get_Quoted_Soft_Maturity_For_All_Tenors(string Pair)
        {
            // Matches the Quoted_Soft_Maturity tenor codes from the common database against swap
            // points in the rates database for one currency pair.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];

                SQL.Append(" SELECT RSP_TenorDays ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Common_Data CD " + DB_Com_Methods.WNLC());
                SQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.RATESSWAPPOINTS RSP " + DB_Com_Methods.WNLC());
                // Because the WHERE clause tests RSP_SwapPointsCode and RSP_Ccy_Pair, only tenor
                // codes with a COVERPLAIN row for the pair appear. Rows are sorted by tenor days,
                // then by tenor code.
                SQL.Append(" on RSP.RSP_TenorCode = CD.Data_Value  WHERE Data_Type='Quoted_Soft_Maturity' AND RSP_SwapPointsCode = 'COVERPLAIN' and RSP_Ccy_Pair = @Pair ORDER BY RSP_TenorDays,RSP_TenorCode");
                full_dbparams[0] = oConn.GetINParameter("@Pair", Pair, System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), full_dbparams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To Get the rates for the cost grid for UNWIND
        /// </summary>
        /// <param name="Deal_No"></param>
        /// <returns></returns>
        /// 
        #region Get_Rates_For_Cost_Grid_View_UNWIND
        internal DataTable DB_Get_Rates_For_Cost_Grid_View_UNWIND(long Deal_No)
        {
            // Returns Cust_rate and CNTR_Rate from DealsFX_Misc for every deal whose
            // Parent_Ref_DealsFX is the given deal. The result can hold any number of child rows.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];
                SQL.Append(" SELECT DFM.Cust_rate ,DFM.CNTR_Rate ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.DealsFX DF " + DB_Com_Methods.WNLC());
                SQL.Append(" inner join " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.DealsFX_Misc DFM " + DB_Com_Methods.WNLC());
                SQL.Append(" on DF.Deal_No = DFm.DFM_Deal_No  where Parent_Ref_DealsFX = @Deal_No ");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), full_dbparams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To Update the dealsfxdrawDwon table with the new reverse deal
        /// </summary>
        /// <param name="New_Deal_No"></param>
        /// <param name="Reverse_Deal_No"></param>
        /// <returns></returns>
        /// 
        #region Update_DealsFX_DrawDown
        internal bool DB_UpdateDealsFXDrawdown(long New_Deal_No, long Reverse_Deal_No)
        {
            // Moves drawdown rows from one deal number to another. Every DealsFX_DrawDown row
            // carrying New_Deal_No is rewritten to carry Reverse_Deal_No, for example 1200
            // becoming 1350.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[2];

                SQL.Append(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_DrawDown" + DB_Com_Methods.WRLC());
                SQL.Append(" SET DFD_Deal_No = @Reverse_Deal_No ");
                SQL.AppendLine(" Where DFD_Deal_No  = @New_Deal_No ");

                full_dbparams[0] = oConn.GetINParameter("@Reverse_Deal_No", Reverse_Deal_No.ToString(), System.Data.DbType.String);
                full_dbparams[1] = oConn.GetINParameter("@New_Deal_No", New_Deal_No.ToString(), System.Data.DbType.String);

                // The result simply mirrors what ExecuteSQL reports.
                if (oConn.ExecuteSQL(SQL.ToString(), full_dbparams))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// to Update the On/TN SWap points value (ON TopUp functoanlity) in the DB
        /// </summary>
        /// <param name="DealNo"></param>
        /// <param name="ON_SwapPoints"></param>
        /// <param name="TN_SwapPoints"></param>
        /// <returns></returns>
        /// 
        #region Update_ON_TN_SwapPoints
        internal bool DB_Update_ON_TN_SwapPoints(long DealNo, float ON_SwapPoints, float TN_SwapPoints)
        {
            // Writes the ON and TN swap points into DFM_ON and DFM_TN of the deal's DealsFX_Misc
            // row.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[3];


                SQL.Append(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc " + DB_Com_Methods.WRLC());
                SQL.Append(" SET DFM_ON = @ON_SwapPoints, ");
                SQL.Append(" DFM_TN = @TN_SwapPoints ");
                SQL.Append(" Where DFM_Deal_No  = @Deal_No ");

                // float.ToString uses the current thread culture, so the text sent depends on that
                // setting. For example, 0.25 may be sent as "0,25" under a culture that uses
                // decimal commas.
                full_dbparams[0] = oConn.GetINParameter("@ON_SwapPoints", ON_SwapPoints.ToString(), System.Data.DbType.String);
                full_dbparams[1] = oConn.GetINParameter("@TN_SwapPoints", TN_SwapPoints.ToString(), System.Data.DbType.String);
                full_dbparams[2] = oConn.GetINParameter("@Deal_No", DealNo.ToString(), System.Data.DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), full_dbparams))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To Check whether Take Up Pending for Verification to avoid duplicate deals
        /// </summary>
        /// <param name="DealNo"></param>
        /// <param name="IsTakeUpPending"></param>
        /// <returns></returns>
        /// 
        #region IsTakeUpPendingforVerification
        internal bool DB_IsTakeUpPendingforVerification(long DealNo, ref string IsTakeUpPending)
        {
            // Reads the IsTakeUpPending column from the table-valued function
            // IsTakeUpPendingForVerification for the deal. The method returns true and fills the
            // ref string when the function yields a row.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];


                SQL.Append(" SELECT IsTakeUpPending FROM " + PELRORIO_DBN.Instance().DCDDBName + "..IsTakeUpPendingForVerification(@Deal_No)");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", DealNo.ToString(), System.Data.DbType.String);

                DataTable dtReverseDealNo = oConn.GetDataTable(SQL.ToString(), full_dbparams);
                if (dtReverseDealNo.Rows.Count > 0)
                {
                    // Only the first row's first column is used. When no row is returned,
                    // IsTakeUpPending keeps the caller's value.
                    IsTakeUpPending = dtReverseDealNo.Rows[0][0].ToString();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// To get the reverse deal for the deal - needed for TakeUp impact
        /// </summary>
        /// <param name="DealNo"></param>
        /// <returns></returns>
        /// 
        #region GetReverseDeal
        internal string DB_GetReverseDealNo(long DealNo)
        {
            // Finds an inactive deal (ActiveYN_Flag 'N') whose Parent_Ref_DealsFX is the given
            // deal and returns its number as text. The string "0" means none was found.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];


                SQL.Append(" SELECT deal_no FROM " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx WITH(NOLOCK) WHERE Parent_Ref_DealsFX=@Deal_No AND ActiveYN_Flag='N'");
                full_dbparams[0] = oConn.GetINParameter("@Deal_No", DealNo.ToString(), System.Data.DbType.String);

                DataTable dtReverseDealNo = oConn.GetDataTable(SQL.ToString(), full_dbparams);
                // With no ORDER BY, which row comes first is not fixed when several inactive
                // children exist.
                if (dtReverseDealNo.Rows.Count > 0)
                    return dtReverseDealNo.Rows[0][0].ToString();
                else
                    return "0";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// to update the RFQ ID to null after deal completion - second hbop deal on same RFQ is not allowed
        /// </summary>
        /// <param name="RFQ_ID"></param>
        /// <returns></returns>
        /// 
        #region Update_RFQLive
        internal bool DB_UpdateRFQStatus(long RFQ_ID)
        {
            // Sets FX_RFQ_Live_YN to 'N' on every dealer response row with this RFQ id. After
            // that, DB_CheckRFQStatus reads 'N' for the same id.
            IDbDataParameter[] full_dbparams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RFQ_Dealer_Response ").AppendLine(DB_Com_Methods.WRLC())
                    .Append(" SET FX_RFQ_Live_YN = 'N' where FX_RFQ_ID = @RFQ_ID ");
                full_dbparams[0] = oConn.GetINParameter("@RFQ_ID", RFQ_ID.ToString(), System.Data.DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), full_dbparams);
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
        #endregion

        /// <summary>
        /// to check whether the RFQ id is valid prior to deal taking place on the RFQ
        /// </summary>
        /// <param name="RFQ_NO"></param>
        /// <returns></returns>
        #region Check_RFQIDStatus
        internal string DB_CheckRFQStatus(long RFQ_NO)
        {
            // Returns the FX_RFQ_Live_YN flag of the first response row for the RFQ, or "0" when
            // the id has no rows. This lets callers tell an unknown RFQ apart from one that
            // DB_UpdateRFQStatus has set to 'N'.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                IDbDataParameter[] full_dbparams = new IDbDataParameter[1];


                // NOLOCK means an uncommitted flag change made by another transaction can already
                // be seen by this read.
                SQL.Append(" SELECT FX_RFQ_Live_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_RFQ_Dealer_Response WITH(NOLOCK) WHERE FX_RFQ_ID = @RFQ_NO");
                full_dbparams[0] = oConn.GetINParameter("@RFQ_NO", RFQ_NO.ToString(), System.Data.DbType.String);

                DataTable dtLiveRFQ = oConn.GetDataTable(SQL.ToString(), full_dbparams);
                if (dtLiveRFQ.Rows.Count > 0)
                    return dtLiveRFQ.Rows[0][0].ToString();
                else
                    return "0";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

    }
}

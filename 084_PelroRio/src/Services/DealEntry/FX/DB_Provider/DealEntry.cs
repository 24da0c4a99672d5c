/*
 * Data-access half of the FX deal-entry class: each method fetches a database accessor from
 * PELRORIO_DB_FACTORY for DBN.CommonDBName, runs one stored procedure or one parameterised SQL
 * text, and hands back a DataTable, scalar, flag or output-parameter value. Lookups cover
 * branches, dealers, customers, PFE factors, rate history, spreads, margins, purpose codes and
 * templates, while writes cover deal insert/update, audit rows, KYC eligibility XML and workflow
 * token moves. The class-level SQL builder and accessor fields are reused by almost every method
 * and reset to null in each finally block, so no call depends on state left by another. Exceptions
 * are caught and rethrown to the caller.
 */
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    partial class DealEntry
    {
        /// <summary>
        /// Shared query text builder; each method that builds SQL creates a fresh one, and the
        /// finally blocks set it back to null.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Shared accessor slot, filled from the factory at the start of a call and cleared in
        /// finally; the two private helpers take their accessor as a parameter and use that
        /// instead.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Turns a database value into text, giving an empty string for null or DBNull. Its finally
        /// block also nulls oConn and SQL, so any caller that still wants them after calling this
        /// must not read the fields.
        /// </summary>
        private string GetStringVal(object Val)
        {
            try
            {
                if ((Val != null) && (Val != DBNull.Value))
                    return Val.ToString();
                else
                    return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #region  External Methods 

        /// <summary>
        /// Sends the whole deal table as one table-valued parameter together with a mode string,
        /// and returns the table that usp_FXDeal_Insert_Update selects back.
        /// </summary>
        internal DataTable DB_InsertUpdateFXDeal(DataTable dtUDT_FXDeal, string strMode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] Params = new IDbDataParameter[2];
                // SqlParameter infers the structured type from the DataTable value; the table's
                // columns must line up with what the procedure expects for @UDT_FXDealData.
                Params[0] = new SqlParameter("@UDT_FXDealData", dtUDT_FXDeal);
                Params[1] = new SqlParameter("@Mode", strMode);

                return oConn.GetDataTableFromStProc("usp_FXDeal_Insert_Update", Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Writes audit rows for the given deal number(s) and reports the accessor's success flag
        /// for the procedure run.
        /// </summary>
        internal bool DB_InsertFXAuditTransactionDeals(string DealNo, DealInsertionMode Mode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] Params = new IDbDataParameter[2];               
                // The enum member's name, not its number, is what the procedure receives as @Mode.
                Params[0] = new SqlParameter("@Mode", Mode.ToString());
                Params[1] = new SqlParameter("@DealNos", DealNo);


                return oConn.ExecuteStoredProc("usp_InsertFXAuditTransactionDeals", Params);

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    
/// <summary>
/// Lists the distinct books a login can see, dropping rows whose book id or name is null and
/// sorting by book name.
/// </summary>
internal DataTable GetBranch(string LoginID)
        {
            IDbDataParameter[] Params = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select Distinct Book_ID  ,BookName,BookNameDivCode from " + PELRORIO_DBN.Instance().CommonDBName + "..View_User_RM_Branch (NOLOCK)");
                SQL.AppendLine(" where L_Id = @LoginID and Book_ID IS NOT NULL and BookName IS NOT NULL order by BookName ");

                Params[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
             
                return oConn.GetDataTable(SQL.ToString(), Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the potential-future-exposure factors for a currency pair and direction, one row
        /// per tenor, in ascending tenor order so callers can walk the curve from shortest to
        /// longest.
        /// </summary>
        internal DataTable GetPFEDetails(string Pair, string Direction)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select Tenor_Days,CCF from " + PELRORIO_DBN.Instance().CommonDBName + "..PFESTD ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where CCYPAIR = @Pair and CCF_Type = 'PFE' and Direction = @Direction Order by Tenor_Days ");

                Params[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                Params[1] = oConn.GetINParameter("@Direction", Direction, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns historical bid/ask rates for a pair, newest day first.
        /// </summary>
        internal DataTable GetHistoricalRatesDetails(string Pair, string RateSetName)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                // DISTINCT runs on bid, ask and the formatted day, so repeated uploads with the
                // same rates on one day collapse to one row. Ordering converts the dd-MMM-yyyy
                // text back to a date, so 02-Jan-2024 sorts after 31-Dec-2023 instead of
                // alphabetically.
                SQL.AppendLine($"WITH CTE AS (SELECT DISTINCT RSD_Bid_Rate,RSD_Ask_Rate,"
                + $"FORMAT(RSD_Uploaded_At, 'dd-MMM-yyyy') AS Uploaded_Date FROM RatesSpotRate_DailyHistory WITH (NOLOCK) "
                + $"WHERE RSD_Pair_Code = @Pair) "
                + $"SELECT * FROM CTE ORDER BY CONVERT(DATE,Uploaded_Date) DESC ");

                Params[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                Params[1] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Lists the distinct RM ids and dealer names mapped to a login.
        /// </summary>
        internal DataTable GetDealers(string Login)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select distinct RM_ID, DEALERNAME from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..View_User_RM_Branch ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("where L_Id=@Login");

                IDbDataParameter[] Params = new IDbDataParameter[1];
                Params[0] = oConn.GetINParameter("@Login", Login, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Asks the database function GetMidCoverRate for a pair's mid rate and converts the scalar
        /// to double.
        /// </summary>
        internal double GetMidRateByPairAndRatesetCode(string Pair)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                SQL.AppendLine("Select [dbo].GetMidCoverRate(@Pair)");

                IDbDataParameter[] Params = new IDbDataParameter[1];
                Params[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);

                // When the query yields no value the accessor returns the supplied default "0.0",
                // so the method returns 0 rather than failing.
                return Convert.ToDouble(oConn.ExecuteStringScalar(SQL.ToString(), Params, "0.0"));
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns distinct customer names and PANs for a product acronym; an empty result comes
        /// back as null, so callers must check for null rather than for zero rows.
        /// </summary>
        internal DataTable GetCustomers(string Product)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select distinct(Cust_Name),PAN from vw_Product_RM_Branch_Custtomer");
                SQL.AppendLine("where product_Acrynm = @Product");

                IDbDataParameter[] Params = new IDbDataParameter[1];
                Params[0] = oConn.GetINParameter("@Product", Product, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), Params);

                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the average sales margin for the customer, found through the account holder id.
        /// If no row exists, the scalar default is "0", so zero is returned.
        /// </summary>
        internal decimal SuggestedSpread(string CustID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                // The view is keyed by account holder id, so the customer id is first mapped
                // through customer_Account_Holder; a customer with several matching rows leaves
                // the choice of value to the scalar call.
                SQL.AppendLine("SELECT [Avg. Sales Margin] as [Suggested_Spread]");
                SQL.AppendLine("FROM [dbo].[View_Suggested_Spread] VSS");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..customer_Account_Holder CAH (NOLOCK)");
                SQL.AppendLine("ON VSS.CustomerID = CAH.CAH_Account_Holder_Id");
                SQL.AppendLine("WHERE CAH.CAH_Customer_Id = @CustID");

                IDbDataParameter[] Params = new IDbDataParameter[1];
                Params[0] = oConn.GetINParameter("@CustID", CustID, DbType.String);

                return Convert.ToDecimal(oConn.ExecuteStringScalar(SQL.ToString(), Params, "0"));

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Moves the deal's token to a fixed current-queue id with a plain UPDATE and returns the
        /// accessor's success flag.
        /// </summary>
        internal bool Set_QueueID(string DealID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);


                SQL.AppendLine("Update TI SET QI_ID_Current = 1043");
                SQL.AppendLine("From TokenInstance TI");
                // The deal id is spliced into the text: null becomes empty and each single quote
                // is doubled to stay inside the literal, e.g. AB'1 becomes 'AB''1'.
                SQL.AppendLine("Where TI_DealNo = '" + (DealID ?? string.Empty).Replace("'", "''") + "'");

                return oConn.ExecuteSQL(SQL.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the purpose codes allowed for forward contracts, each joined to its
        /// Limit_Purpose entry in Common_Data and sorted by code.
        /// </summary>
        internal DataTable Get_PurposeDecription()
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                // The Code column joins number and description for display, e.g. code 7 with
                // description Travel gives "7 - Travel".
                SQL.AppendLine("SELECT CONVERT(VARCHAR,Purpose_Code) + ' - ' + Description [Code],Purpose_Code, Buy_sell_Purpose, Limit_Purpose, Underlying_YN");
                SQL.Append("FROM Purpose_Code ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Common_Data ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON Limit_Purpose = Data_Value");

                SQL.AppendLine("WHERE Allow_FWC_YN = 'Y'");
                SQL.AppendLine(" AND Data_type = 'Limit_Purpose'");

                SQL.AppendLine("ORDER BY Purpose_Code");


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
        /// <summary>
        /// Returns side, rate type and purpose code configured for a product acronym; the parameter
        /// can be built before the text because it is bound by name.
        /// </summary>
        internal DataTable GetProductData(string Product_Acronym)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] Param = new IDbDataParameter[1];
                Param[0] = oConn.GetINParameter("@Product_Acronym", Product_Acronym, DbType.String);
                SQL.AppendLine("SELECT Side,Rate_type,Purpose_Code ");
                SQL.Append(" FROM Channel_Product_Rel ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Product_Acrynm = @Product_Acronym");

                return oConn.GetDataTable(SQL.ToString(), Param);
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
        /// Asks usp_Create_USD_Pair to split a pair into two USD legs and fills the ref object: on
        /// success the left and right pairs, otherwise the failure reason.
        /// </summary>
        internal bool Get_USDPairsFromCcyPair(string CcyPair, ref USDPairsInfo USDPair)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                IDbDataParameter[] Params = new IDbDataParameter[5];
                Params[0] = oConn.GetINParameter("@Pair", CcyPair, DbType.String);
                // Output sizes are 9 characters for each leg, 1 for the Y/N flag and 200 for the
                // reason text.
                Params[1] = oConn.GetOUTParameter("@LeftPair", 9, DbType.String);
                Params[2] = oConn.GetOUTParameter("@RightPair", 9, DbType.String);
                Params[3] = oConn.GetOUTParameter("@SuccessfulYN", 1, DbType.String);
                Params[4] = oConn.GetOUTParameter("@FailedReason", 200, DbType.String);

                // False here means the procedure call itself did not succeed, and nothing is
                // written to USDPair.
                if (oConn.ExecuteStoredProc("usp_Create_USD_Pair", Params))

                {
                    // The flag is compared case-insensitively, so "y" also counts as success; a
                    // DBNull flag becomes empty text and takes the failure path.
                    if (Params[3].Value.ToString().ToUpper() == "Y")
                    {
                        USDPair.LeftPair = GetStringVal(Params[1].Value);
                        USDPair.RightPair = GetStringVal(Params[2].Value);
                        return true;
                    }
                    else
                    {
                        USDPair.FailedReason = GetStringVal(Params[4].Value);
                        return false;
                    }
                }
                else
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
        /// Returns the scheme code linked to a template id, or an empty string when no row matches.
        /// </summary>
        internal string Get_SchemaID(string TemplateID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT ST_Scheme_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template (NOLOCK)");
                SQL.AppendLine("WHERE ST_Template_ID = @TemplateID");

                IDbDataParameter[] Params = new IDbDataParameter[1];
                Params[0] = oConn.GetINParameter("@TemplateID", TemplateID, DbType.String);

                return oConn.ExecuteStringScalar(SQL.ToString(), Params, string.Empty);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the Reason_Code stored on the deal in the DCD database's DealsFX table, or an
        /// empty string when the deal is not found.
        /// </summary>
        internal string CheckMergeAndSplitTrade(string DealID)
        {
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] Params = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Reason_Code FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(NOLOCK)");
                SQL.AppendLine("WHERE Deal_No = @DealID ");

                Params[0] = oConn.GetINParameter("@DealID", DealID, DbType.String);

                return oConn.ExecuteStringScalar(SQL.ToString(), Params, string.Empty);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion // External Methods 
        #region Derivative Methods

        /// <summary>
        /// Looks up the token instance id of a deal on the caller's accessor. When no row exists it
        /// returns the enum member name DB_FAIL_NO_ROWS_RETURN as text, so callers must compare the
        /// result against that string, not against empty or null.
        /// </summary>
        private string DB_GetTokenID(string dealno, IFINIQDBAccess oConn)
        {
            IDbDataParameter[] Params = new IDbDataParameter[1];
            DataTable dtGetTI = null;
            try
            {
                SQL = new StringBuilder();
                SQL.Append("Select TI_ID,Ti_DealNo From  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Ti_DealNo = @DEALNO");

                Params[0] = oConn.GetINParameter("@DEALNO", dealno, DbType.String);
                dtGetTI = oConn.GetDataTable(SQL.ToString(), Params);
                if (dtGetTI.Rows.Count > 0)
                    return dtGetTI.Rows[0]["TI_ID"].ToString();
                else
                    return Database_Transaction_Response.DB_FAIL_NO_ROWS_RETURN.ToString();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Finds the workflow button matching a caption for the queue the deal's token is currently
        /// in, returning the button id and the procedure name it runs.
        /// </summary>
        private DataTable DB_GetWBID(string sDealno, string sWBCaption, IFINIQDBAccess oConn)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            DataTable dtGetWB = null;
            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine("Select WB.WB_Id,WB.WB_Process_SP_Name From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TI ").AppendLine(DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM ").AppendLine(DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WTM ").AppendLine(DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB ").AppendLine(DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsFx DF ").AppendLine(DB_Com_Methods.WNLC());

                // The chain is token's current queue to queue master, then workflow type, then
                // that type's buttons; the dealsFx join limits results to deals present there.
                SQL.AppendLine(" WHERE TI.QI_ID_Current = QM.QM_ID  AND QM.QM_Workflow_Type_ID = WTM.WTM_ID  AND WTM.WTM_ID = WB.WB_Workflow_Type_ID ");
                SQL.AppendLine(" AND TI.TI_DealNo = DF.Deal_No   AND TI.TI_DealNo =@DEALNO");
                // Caption matching ignores case on both sides, so "Approve" and "APPROVE" find the
                // same button.
                SQL.AppendLine(" AND UPPER(WB.WB_Caption) =UPPER(@WBCAPTION)");

                Params[0] = oConn.GetINParameter("@DEALNO", sDealno, DbType.String);
                Params[1] = oConn.GetINParameter("@WBCAPTION", sWBCaption, DbType.String);

                dtGetWB = oConn.GetDataTable(SQL.ToString(), Params);
                return dtGetWB;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Saves a customer's product-eligibility rows as KYC XML through
        /// USP_Insert_Update_CSC_CustomerDetails. A null table returns Success without touching the
        /// database; otherwise the procedure result maps to Success or DB_FAIL, and any exception
        /// is rethrown wrapped with the method name.
        /// </summary>
        internal PelroRio.SVCLib.Core.DB. Database_Transaction_Response DB_Insert_Update_Product_Eligibility_Mapping(DataTable dtEligibility, string CustomerId, string IPAddress, string LoginUser, string DealNo, string KYCStatus, ref string AssessmentNo)
        {
            PelroRio.SVCLib.Core.DB.Database_Transaction_Response DBRetVal = Database_Transaction_Response.Db_Error;
            string sEligibility = "";
            DataSet dsKYC = null;
            DataRow[] dr = null;
            IDbDataParameter[] oParams = new IDbDataParameter[11];
            DataTable dtEl = null;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                if (dtEligibility == null)
                {
                    DBRetVal = Database_Transaction_Response.Success;
                    return DBRetVal;
                }

                // The row count is taken before rows are removed, so a table holding only PKL_ID =
                // 0 rows still goes on to send an empty data set.
                if (dtEligibility.Rows.Count > 0)
                {

                    // Rows with PKL_ID = 0 are removed from the caller's own table, not from a
                    // copy, so the caller sees them gone after the call.
                    dr = dtEligibility.Select("PKL_ID = 0");
                    for (int i = 0; i < dr.Length; i++)
                    {
                        dtEligibility.Rows.Remove(dr[i]);
                    }

                    dsKYC = new DataSet("CustomerKYC_XSD");

                    // A copy is placed in the DataSet because a table can belong to only one
                    // DataSet; its name and the DataSet name become the XML element names the
                    // procedure reads.
                    dtEl = new DataTable();
                    dtEl = dtEligibility.Copy();
                    dtEl.TableName = "CustomerKYC";

                    dsKYC.Tables.Add(dtEl);
                    sEligibility = dsKYC.GetXml();

                    oParams[0] = oConn.GetINParameter("@xmlKYC", sEligibility, DbType.String);
                    oParams[1] = oConn.GetINParameter("@CustomerId", CustomerId, DbType.String);
                    oParams[2] = oConn.GetINParameter("@OrderNo", DealNo, DbType.String);
                    oParams[3] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);
                    oParams[4] = oConn.GetINParameter("@AP_User", LoginUser, DbType.String);
                    // Only slots 0 to 6 of the eleven-slot array are assigned here.
                    oParams[5] = oConn.GetOUTParameter("@Success", 10, DbType.Int32);
                    oParams[6] = oConn.GetINParameter("@KYCStatus", KYCStatus, DbType.String);

                    if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_Insert_Update_CSC_CustomerDetails", oParams))
                    {
                        DBRetVal = Database_Transaction_Response.Success;
                    }
                    else
                    {
                        DBRetVal = Database_Transaction_Response.DB_FAIL;
                    }
                }
                else
                {
                    DBRetVal = Database_Transaction_Response.Success;
                }
            }
            catch (Exception Ex)
            {
                // Detaches the copied table from the DataSet before the exception is wrapped and
                // rethrown.
                if (dsKYC != null)
                    dsKYC.Tables.Remove("CustomerKYC");

                DBRetVal = Database_Transaction_Response.Db_Error;
                throw new Exception("Error occurred at DB_Insert_Update_Product_Eligibility_Mapping : " + Ex.Message.ToString(), Ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

            return DBRetVal;
        }
 #endregion// DERIVATIVE METHODS
        #region STANDING INSTRUCTION/ FOLLOW ORDER


        /// <summary>
        /// Returns the two bid and two offer spreads set for a pair within a rate set, read from
        /// the rates database.
        /// </summary>
        internal DataTable Get_RateSpreadSetMargin(long RatesSetID,string CcyPair)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                System.Collections.Generic.List<IDbDataParameter> Params = new System.Collections.Generic.List<IDbDataParameter>();

                SQL.AppendLine("SELECT FRS_Bid_Spread ,FRS_Bid_Spread_2 ,FRS_Offer_Spread , FRS_Offer_Spread_2 FROM " + PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread WITH(NOLOCK)");
                SQL.AppendLine("WHERE FRS_Pair_Code = @CcyPair and FRS_Rateset_Id = @RatesSetID ");




                // The numeric rate set id is sent as a string parameter, so the database compares
                // it after conversion.
                Params.Add(oConn.GetINParameter("@RatesSetID", RatesSetID.ToString(), DbType.String));
                Params.Add(oConn.GetINParameter("@CcyPair", CcyPair.ToString(), DbType.String));

                
                return oConn.GetDataTable(SQL.ToString(), Params.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Passes customer, notional value, pair and direction, all as strings, to
        /// usp_GetCustomerMargins and returns its table.
        /// </summary>
        internal DataTable Get_CustomerSalesMargin(long CustomerID, string CcyPair, string Value, string Direction)
        {
            try
            {           
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                System.Collections.Generic.List<IDbDataParameter> Params = new System.Collections.Generic.List<IDbDataParameter>();
                Params.Add(oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String));
                Params.Add(oConn.GetINParameter("@Value", Value.ToString(), DbType.String));
                Params.Add(oConn.GetINParameter("@CurrencyPair", CcyPair, DbType.String));
                Params.Add(oConn.GetINParameter("@Direction", Direction, DbType.String));
                return oConn.GetDataTableFromStProc("dbo.usp_GetCustomerMargins", Params.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns FX templates, filtered by a case-insensitive substring match on Alternate_Remark
        /// when Type is not empty.
        /// </summary>
        internal DataTable DB_Get_UnderlyingDetails(string Type)
        {
            IDbDataParameter[] Params = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT Template_Name,Template_Code,Template_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE FX_YN='Y'");                            
                // An empty Type means no filter; null is not equal to empty, so null still adds
                // the clause. @Type is bound in both cases, even when the text does not use it.
                if(Type != "")
                {
                    // The wildcards are added in SQL around the parameter, e.g. Type "imp" matches
                    // any remark containing IMP in any case.
                    SQL.AppendLine("AND UPPER(Alternate_Remark) like UPPER('%' + @Type + '%')");
                }
                Params[0] = oConn.GetINParameter("@Type", Type, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion // FOLLOW ORDER

        #region Token API
        /// <summary>
        /// Moves a deal's workflow token by pressing the named button with a remark, and returns
        /// the name of the queue it landed in, or null when the procedure call is not successful.
        /// </summary>
        internal string DB_PushNextQueue(string dealno, string LoginID, string ButtonName, string Remark)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] Params = new IDbDataParameter[5];

                Params[0] = oConn.GetINParameter("@dealno", dealno, DbType.String);
                Params[1] = oConn.GetINParameter("@loginid", LoginID, DbType.String);
                Params[2] = oConn.GetINParameter("@button_name", ButtonName, DbType.String);
                Params[3] = oConn.GetINParameter("@remark", Remark, DbType.String);
                // The 500-character output carries the destination queue name read after
                // execution.
                Params[4] = oConn.GetOUTParameter("@return_queue_name", 500, DbType.String);

                if (oConn.ExecuteStoredProc("USP_TokenMovement_TRADE", Params))
                {
                    return Params[4].Value.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same movement as for deals but keyed by RFQ id and run through USP_TokenMovement_RFQ;
        /// returns the new queue name or null.
        /// </summary>
        internal string DB_PushNextQueueForRFQ(string rfqid, string LoginID, string ButtonName, string Remark)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] Params = new IDbDataParameter[5];

                Params[0] = oConn.GetINParameter("@rfqid", rfqid, DbType.String);
                Params[1] = oConn.GetINParameter("@loginid", LoginID, DbType.String);
                Params[2] = oConn.GetINParameter("@button_name", ButtonName, DbType.String);
                Params[3] = oConn.GetINParameter("@remark", Remark, DbType.String);
                Params[4] = oConn.GetOUTParameter("@return_queue_name", 500, DbType.String);

                if (oConn.ExecuteStoredProc("USP_TokenMovement_RFQ", Params))
                {
                    return Params[4].Value.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the Product_Id for a product code using the accessor's integer scalar call; what
        /// comes back when nothing matches depends on that call.
        /// </summary>
        internal long DB_Get_ProductId(string productcode)
        {
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[1];

                oConn = PELRORIO_DB_FACTORY.CreateFactory(). GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.Append("Select Product_Id From  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Product_Code= @productcode");

                Params[0] = oConn.GetINParameter("@productcode", productcode, DbType.String);
                return oConn.ExecuteIntegerScalar(SQL.ToString(), Params);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion // Token API
    }
}

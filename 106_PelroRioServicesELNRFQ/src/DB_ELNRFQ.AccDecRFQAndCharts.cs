/*
 * Wraps calls to stored procedures, inline queries and table-valued functions in the common
 * database, one method per query. The queries cover RFQ inserts, price-response polling, allocated
 * orders, share search, accrual day counts, default settings, order and pool details, chart
 * rankings and document-generation email data. Each data method takes an accessor from
 * PELRORIO_DB_FACTORY for DBN.CommonDBName, fills a parameter array, makes one call and rethrows
 * any exception. The write methods wrap their call in a transaction on that accessor and commit
 * only after the call succeeds. The two RFQ insert methods share the MutexRFQGenerator_YN field,
 * which decides whether a starting RFQ number is fetched before the insert.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ELNRFQ.DB_Provider;
namespace PelroRio.Services.ELNRFQ
{
    internal partial class DB_ELNRFQ
    {
        #region[Get_MinInvestmentAndDemon]
        /// <summary>
        /// Runs usp_Get_MinInvestMentAndDenomination with the sub-product, login, notional currency
        /// and entity as string inputs, and hands the resulting table straight back to the caller.
        /// </summary>
        public DataTable DB_Get_MinInvestmentAndDemon(string strSubProductCode, string strLoginID, string StrCCy, string strEntityId)
        {
            IDbDataParameter[] parameterArray = null;
            IFINIQDBAccess objDBAss = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[6];

                parameterArray[0] = objDBAss.GetINParameter("@SubProductCode", strSubProductCode, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@LoginID", strLoginID, DbType.String);
                parameterArray[2] = objDBAss.GetINParameter("@NotionalCcy", StrCCy, DbType.String);
                parameterArray[3] = objDBAss.GetINParameter("@EntityID", strEntityId, DbType.String);
                return objDBAss.GetDataTableFromStProc("usp_Get_MinInvestMentAndDenomination", parameterArray);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
            }
        }
        #endregion

        #region [Insert_RFQ]
        //AccDec_Insert
        public string DB_Insert_dt_AccDecRFQ(DataTable dtRFQData)
        {
            // Inserts a table of RFQ rows in one stored-procedure call and returns the string that
            // comes back in @CSVRFQIds. When the procedure reports failure it returns an empty
            // string instead. The insert runs in a transaction that is committed only after the
            // procedure succeeds.
            string strRFQIDs = string.Empty;
            DataTable dt = null;
            IDataParameter[] parameterArray = new IDataParameter[3];
            IFINIQDBAccess objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The input is converted to AccDecRFQDC objects and back into a table. Here this
                // copy is read only for its row count; the original dtRFQData is what is sent as
                // @udtRFQData.
                dt = dtRFQData.ToList<AccDecRFQDC>().ToDataTable<AccDecRFQDC>();

                // Stays 0 unless the generator switch below is on, and in that case the procedure
                // receives 0 as @lastRFQId.
                long latestMaxRFQnumber = 0;

                // The switch is read from configuration only while MutexRFQGenerator_YN is null.
                // Once the field holds a value, later calls skip the lookup, and the draft insert
                // further down checks the same field. A separate DB_ELNRFQ instance performs the
                // read.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objDB_ELNRFQ = null;
                    objDB_ELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = objDB_ELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                // The comparison ignores case: "yes", "Y" or "YES" turn the generator on, while
                // "NO", "N" or any other text leaves the starting number at 0.
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    // The generator receives the batch's row count, for example 3 for a three-row
                    // table, and its return value is what the procedure gets as @lastRFQId.
                    latestMaxRFQnumber = MutexRFQGenerator.GetLatestRFQNumber(dt.Rows.Count);
                }
 
                // A DataTable value makes ADO.NET infer a structured, table-valued parameter,
                // which is why a SqlParameter is built directly here instead of using the
                // accessor's IN helper.
                parameterArray[0] = new SqlParameter("@udtRFQData", dtRFQData);
                parameterArray[1] = new SqlParameter("@lastRFQId", latestMaxRFQnumber);
                // A string output of up to 500 characters that carries the procedure's result back
                // to this method.
                parameterArray[2] = objDBAcc.GetOUTParameter("@CSVRFQIds", 500, DbType.String);
                // The transaction opens only after every parameter is built, so a failure in the
                // config lookup or the generator leaves nothing open to roll back.
                objDBAcc.BeginTransaction(OnErrorAction.RollBack);
                // The boolean returned by ExecuteStoredProc alone decides between commit and
                // rollback.
                if (objDBAcc.ExecuteStoredProc("usp_Insert_dt_AccDecRFQ", parameterArray))
                {
                    if (parameterArray[2].Value.ToString() != null)
                    {
                        objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                        strRFQIDs = parameterArray[2].Value.ToString();
                        return strRFQIDs;
                    }
                    return "";
                }
                else
                    objDBAcc.RollBackTransaction(true);
                // This return is reached only after a failed execution and its rollback, so
                // strRFQIDs still holds the empty string.
                return strRFQIDs;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
                parameterArray = null;
            }
        }
        ////EQC_Get_OnlyUserLimit_SP
        public double DB_GetOnlyUserLimit(string sLoginUser, string sCcy, string sPrd)
        {
            // Reads a user's limit for a currency and product from the double output of
            // usp_Get_Only_User_Limit. A successful call returns that output converted to double,
            // and a call the accessor reports as failed returns 0. Exceptions are rethrown, so the
            // initial -1 is never returned.
            IFINIQDBAccess objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            double maxLimit = -1;
            IDbDataParameter[] parameterArray = null;

            try
            {
                parameterArray = new IDbDataParameter[5];
                parameterArray[0] = objDBAss.GetINParameter("@LoginUser", sLoginUser, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@Ccy", sCcy, DbType.String);
                parameterArray[2] = objDBAss.GetINParameter("@Product", sPrd, DbType.String);
                parameterArray[3] = objDBAss.GetOUTParameter("@MaxLimit", 500, DbType.Double);

                // The output is read only when the call returns true; a false result maps to a
                // limit of 0.
                if (objDBAss.ExecuteStoredProc("usp_Get_Only_User_Limit", parameterArray))
                {
                    maxLimit = Convert.ToDouble(parameterArray[3].Value);
                }
                else
                {
                    maxLimit = 0;
                }

                return maxLimit;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
            }
        }
        #endregion [Insert_RFQ]

        
        #region [Check_ASync_Price_Call_Mail]
        //EQ_CheckForAsyncAccUpfrontResponsewithMail_SP
        public DataTable DB_CheckForAsyncAccUpfrontResponsewithMail_Rewrite(string strQuote_ID,string strTimeout)
        {
            // Polls the price responses for one RFQ request through
            // usp_Check_Price_Response_Multiple_New and passes the timeout along as a string.
            DataTable dtAsyncResponse = null;
            IDbDataParameter[] parameterArray = null;
            IFINIQDBAccess objDBAss = null;
            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[3];               
                dtAsyncResponse = new DataTable();
                parameterArray[0] = objDBAss.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@timeout", strTimeout, DbType.String);
                dtAsyncResponse = objDBAss.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", parameterArray);
                return dtAsyncResponse;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtAsyncResponse != null)
                    dtAsyncResponse.Dispose();
            }
        }

        //EQ_CheckForAsyncPremiumResponsewithMail_SP
        public DataTable DB_CheckForAsyncPremiumResponsewithMail(string strQuote_ID,string strTimeout)
        {
            // Makes exactly the same call as DB_CheckForAsyncAccUpfrontResponsewithMail_Rewrite,
            // with the same procedure and the same two inputs.
            DataTable dtAsyncResponse = null;
            IDbDataParameter[] parameterArray = null;
            IFINIQDBAccess objDBAss = null;
            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[3];
                dtAsyncResponse = new DataTable();
                parameterArray[0] = objDBAss.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@timeout", strTimeout, DbType.String);
                dtAsyncResponse = objDBAss.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", parameterArray);
                return dtAsyncResponse;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtAsyncResponse != null)
                { 
                    dtAsyncResponse.Dispose();
                }
            }
        }
        #endregion [Check_ASync_Price_Call_Mail]

        #region [Delete_Allocated_Orders]
        //EQ_DeleteAllocatedOrders_SP
        internal bool DB_Delete_Allocated_orders(string sAlloOrder,string strLoginID)
        {
            // Deletes the allocated-order details for the given allocation order and login inside
            // a transaction. It returns true after commit and false after the procedure reports
            // failure and the transaction is rolled back. Any exception also rolls back before it
            // is rethrown.
            IFINIQDBAccess objDBAss = null;
            IDataParameter[] parameterArray = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDataParameter[3];

                parameterArray[0] = objDBAss.GetINParameter("@sAlloOrder", sAlloOrder, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@LoginID", strLoginID, DbType.String);
                // The transaction begins only after both inputs are bound, just before the single
                // procedure call it covers.
                objDBAss.BeginTransaction(OnErrorAction.RollBack);
                if (objDBAss.ExecuteStoredProc("usp_EQ_delete_allocatedOrders_Details", parameterArray))
                {
                    objDBAss.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objDBAss.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception exp)
            {
                objDBAss.RollBackTransaction(true);
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
            }
        }

        #endregion [Delete_Allocated_Orders]

        #region [Get_Share_Details_Like]
        //EQ_ShareDetails_SPU
        internal DataTable Db_Get_Share_Details_Like(string I_MarketType,string I_exchange,string I_sLike,string I_ShareVAl)
        {
            // Searches shares by market type, exchange, search text and selected share code
            // through usp_Get_Share_List_ByFilter.
            IDbDataParameter[] parameterArray = null;
            DataTable dtshareDetails = null;
            IFINIQDBAccess objDBAss = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[5];
                dtshareDetails = new DataTable();

                parameterArray[0] = objDBAss.GetINParameter("@MarketType", I_MarketType, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@exchange", I_exchange, DbType.String);
                parameterArray[3] = objDBAss.GetINParameter("@SearchShare", I_sLike, DbType.String);
                parameterArray[4] = objDBAss.GetINParameter("@SelectedShareCode", I_ShareVAl, DbType.String);

                dtshareDetails = objDBAss.GetDataTableFromStProc("usp_Get_Share_List_ByFilter", parameterArray);
                return dtshareDetails;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtshareDetails != null)
                    dtshareDetails.Dispose();
            }
        }

        //EQC_ShareDetails_SPU
        internal DataTable Db_Get_Share_Details_Like_Active(string I_MarketType, string I_exchange, string I_sLike, string I_ShareVAl,string ProductForShare,string EntityName)
        {
            // Calls the same procedure as Db_Get_Share_Details_Like and also passes a product code
            // and an entity name, so the list can be narrowed to one product and entity.
            IDbDataParameter[] parameterArray = null;
            DataTable dtshareDetails = null;
            IFINIQDBAccess objDBAss = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[7];
                dtshareDetails = new DataTable();

                parameterArray[0] = objDBAss.GetINParameter("@MarketType", I_MarketType, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@exchange", I_exchange, DbType.String);
                parameterArray[3] = objDBAss.GetINParameter("@SearchShare", I_sLike, DbType.String);
                parameterArray[4] = objDBAss.GetINParameter("@SelectedShareCode", I_ShareVAl, DbType.String);
                parameterArray[5] = objDBAss.GetINParameter("@ProductCode", ProductForShare, DbType.String);
                parameterArray[6] = objDBAss.GetINParameter("@EntityName", EntityName, DbType.String);

                dtshareDetails = objDBAss.GetDataTableFromStProc("usp_Get_Share_List_ByFilter", parameterArray);
                return dtshareDetails;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtshareDetails != null)
                    dtshareDetails.Dispose();
            }
        }
        #endregion

        #region[Get_Allocated_orders]
        ////EQ_GetAllocatedOrders_SP
        internal DataTable DB_Get_Allocated_orders(string sORDERID, string sLoginId, string sAlloOrPool)
        {
            // Reads the allocated-order details for one order and login; sAlloOrPool is passed
            // unchanged as @alloOrPool.
            DataTable dtAllocatedDetails = null;
            IFINIQDBAccess objDBAss = null;
            IDbDataParameter[] parameterArray = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[4];

                parameterArray[0] = objDBAss.GetINParameter("@sORDERID", sORDERID, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@sLoginId", sLoginId, DbType.String);
                parameterArray[2] = objDBAss.GetINParameter("@alloOrPool", sAlloOrPool, DbType.String);

                dtAllocatedDetails = objDBAss.GetDataTableFromStProc("usp_EQ_Get_allocatedOrders_Details", parameterArray);

                return dtAllocatedDetails;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtAllocatedDetails != null)
                    dtAllocatedDetails.Dispose();
            }
        }
        #endregion

        #region [Insert_dt_DraftRFQ]
        //DRAFC_Insert_SP
        public string DB_Insert_dt_DRAFCNRFQ(DRAFCNRFQDC[] dtRFQData)
        {
            // Inserts an array of draft RFQ records in the same way as DB_Insert_dt_AccDecRFQ,
            // except that the table built from the array is itself sent as @udtRFQData. It returns
            // the @CSVRFQIds output after commit, or an empty string when the procedure fails.
            string strRFQIDs = string.Empty;
            DataTable dt = null;
            IDataParameter[] parameterArray = new IDataParameter[3];
            IFINIQDBAccess objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // The converted table provides both the row count passed to the generator and the
                // value of @udtRFQData.
                dt = dtRFQData.ToDataTable<DRAFCNRFQDC>();
                long latestMaxRFQnumber = 0;

                // Uses the same lazy read of the generator switch as the AccDec insert; whichever
                // method runs first fills the field for both.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objDB_ELNRFQ = null;
                    objDB_ELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = objDB_ELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    latestMaxRFQnumber = MutexRFQGenerator.GetLatestRFQNumber(dt.Rows.Count);
                }

                parameterArray[0] = new SqlParameter("@udtRFQData", dt);
                parameterArray[1] = new SqlParameter("@lastRFQId", latestMaxRFQnumber);
                parameterArray[2] = objDBAcc.GetOUTParameter("@CSVRFQIds", 500, DbType.String);
                objDBAcc.BeginTransaction(OnErrorAction.RollBack);

                if (objDBAcc.ExecuteStoredProc("usp_Insert_dt_DRAFCNRFQ", parameterArray))
                {
                    if (parameterArray[2].Value != null)
                    {
                        // Convert.ToString turns a DBNull output into an empty string rather than
                        // throwing, and the value is captured before the commit.
                        strRFQIDs = Convert.ToString(parameterArray[2].Value);
                        objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                        return strRFQIDs;

                    }
                }
                else
                {
                    // After the rollback, control falls through to the empty-string return below.
                    objDBAcc.RollBackTransaction(true);
                }

                return "";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
                parameterArray = null;
                if (dt != null)
                    dt.Dispose();
            }
        }
        #endregion[Insert_dt_DraftRFQ]

        //Usp_get_AccDecNoOfDaysAccrual
        #region [DB_Get_NoOfDaysAccrual]
        internal long DB_Get_NoOfDaysAccrual(string strExchange, int Tenor, char strTenorType, string strBase_Ccy,string strEntityID,string strSettleFrequency)
        {
            // Asks Usp_get_AccDecNoOfDaysAccrual for an accrual day count from the exchange,
            // tenor, tenor type, base currency and settlement frequency, and returns it as a long.
            // It returns 0 when the procedure fails or when its @NoOfDays output is empty.
            long rowaffected = 0;
            IFINIQDBAccess objDBAcc = null;
            IDbDataParameter[] parameterArray = null;

            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[6];
              
               // The entity's configured holiday basis decides which calendar input is blanked
               // before the call. "CURRENCY" clears the exchange, "EXCHANGE" clears the base
               // currency, and "BOTH" or any other value keeps both. Trim and ToUpper let "
               // currency" match the first case. For example, with EXCHANGE configured and the
               // inputs exchange "X1" and currency "USD", the procedure receives "X1" and an empty
               // base currency.
               switch (GetConfigValueService("EQC_AccDecHolidayCcyExchange", strEntityID, "EXCHANGE").Trim().ToUpper())
                 {
                    
                     case "CURRENCY":
                         strExchange = "";
                         break;
                     case "EXCHANGE":
                         strBase_Ccy = "";
                         break;
                     case "BOTH":
                         break;
                     default:
                         break;
                 }
             
                parameterArray[0] = objDBAcc.GetINParameter("@Exchange", strExchange, DbType.String);
                // Tenor and tenor type are sent as text, so 6 becomes "6" and 'M' becomes "M".
                parameterArray[1] = objDBAcc.GetINParameter("@Tenor", Convert.ToString(Tenor), DbType.String);
                parameterArray[2] = objDBAcc.GetINParameter("@TenorType", Convert.ToString(strTenorType), DbType.String);
                // The day count comes back as a string output rather than a numeric one, so it is
                // parsed below.
                parameterArray[3] = objDBAcc.GetOUTParameter("@NoOfDays", 500, DbType.String);
                parameterArray[4] = objDBAcc.GetINParameter("@Base_Ccy", strBase_Ccy, DbType.String);
                parameterArray[5] = objDBAcc.GetINParameter("@SettleFrequency", strSettleFrequency, DbType.String);
                if (objDBAcc.ExecuteStoredProc("Usp_get_AccDecNoOfDaysAccrual", parameterArray))
                {
                    // An empty output leaves rowaffected at 0; otherwise a value such as "92"
                    // parses to 92. A non-numeric string would make Convert.ToInt64 throw a
                    // FormatException.
                    if (parameterArray[3].Value.ToString() != null && parameterArray[3].Value.ToString() != "")
                    { 
                        rowaffected = Convert.ToInt64(parameterArray[3].Value);
                        return rowaffected;
                    }
                }

                return rowaffected;
            }
            catch (Exception exp)
            {
                objDBAcc.RollBackTransaction(true);
                throw exp;
            }
            finally
            {
                objDBAcc = null;
                parameterArray = null;
            }
        }
        #endregion [DB_Get_NoOfDaysAccrual]

        #region [Db_Chart_orderAverageTime]
        //USP_EQ_Get_order_Average_Time
        internal DataTable DB_Get_orderAverageTime_Details_Chart(string ProductType,string strUserName)
        {
            // Returns average order time data for one product and creator from
            // USP_EQ_Get_order_Average_Time.
            DataTable dtAverageTime = null;
            IFINIQDBAccess objDBAss = null;
            IDbDataParameter[] parameterArray = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[3];

                parameterArray[0] = objDBAss.GetINParameter("@Product", ProductType, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@CreatedBy", strUserName, DbType.String);
                dtAverageTime = objDBAss.GetDataTableFromStProc("USP_EQ_Get_order_Average_Time", parameterArray);

                return dtAverageTime;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtAverageTime != null)
                    dtAverageTime.Dispose();
            }
        }
        #endregion

        #region [Dynamic Token]

        #region [DB_getDynamicToken]
        /// <summary>
        /// Builds a time-stamped token by joining the client, an optional ID and the current UTC
        /// time with "|". The joined text is encrypted with the security value and the hash
        /// algorithm name and returned as Base64 text. Two calls with the same inputs within the
        /// same second produce the same plaintext.
        /// </summary>
        public string DB_getDynamicToken(string strEQCGRAPH_Client, string strEQCGRAPH_ID, string strEQCGRAPH_Security, string strHashAlgorithm)
        {
            string retValue = null;
            IFINIQDBAccess objDBAss = null;
            string token = null;
            PelroRio_AES256_ECB_WITH_HASHEDKEY_Crypto objCry;

            try
            {
              objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
              // UtcNow keeps the stamp independent of the server's time zone. The "yyyyMMddHHmmss"
              // format renders it as 14 digits, from year down to second, on a 24-hour clock.
              DateTime utcTime = DateTime.UtcNow;
                // A null or empty ID drops that segment, giving two fields instead of three. For
                // example, the plaintext is "C1|" followed by the 14-digit stamp, rather than
                // "C1|ID7|" followed by the stamp.
                if (string.IsNullOrEmpty(strEQCGRAPH_ID))
                {
                    retValue = strEQCGRAPH_Client + "|" + utcTime.ToString("yyyyMMddHHmmss");
                }
                else
                {
                    retValue = strEQCGRAPH_Client + "|" + strEQCGRAPH_ID + "|" + utcTime.ToString("yyyyMMddHHmmss");
                }
                objCry = new PelroRio_AES256_ECB_WITH_HASHEDKEY_Crypto();
                // The encryptor returns bytes, and they are turned into Base64 text so the token
                // can travel as a string.
                token = Base64EncodedString(objCry.Encrypt(strEQCGRAPH_Security, retValue, strHashAlgorithm));
            }
            catch (Exception exp)
            {
                token = "FALSE";
                throw exp;
            }
            finally
            {
                objDBAss = null;
                objCry = null;
            }
            return token;
        }
        /// <summary>
        /// Uses standard Base64 with padding: every 3 bytes become 4 characters, so a 32-byte input
        /// yields 44 characters.
        /// </summary>
        private string Base64EncodedString(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
        #endregion [DB_getDynamicToken]
        #endregion [Dynamic Token]

        #region [AccDec_DefaultSettings]
        /// <summary>
        /// Stores default settings supplied as an XML string, together with the entity, login,
        /// application, setting type and creator, through usp_Insert_ACCDEC_DefaultSettings inside
        /// a transaction. It returns true after commit and false after a reported failure and
        /// rollback.
        /// </summary>
        public bool DB_Insert_ACCDEC_DefaultSettings(System.String o_strXMLNote_DefaultValues
                                                       , System.String Entity_ID
                                                       , System.String Login_Id
                                                       , System.String Application_ID
                                                       , System.String Setting_Type
                                                       , System.String Created_By)

        {
            IFINIQDBAccess objDBAss = null;

            IDataParameter[] parameterArray = null;
            try
            {

                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameterArray = new IDataParameter[7];

                // Calling ToString on a null XML argument throws NullReferenceException before any
                // database work is done.
                parameterArray[0] = objDBAss.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                parameterArray[2] = objDBAss.GetINParameter("@Login_Id", Login_Id, DbType.String);
                parameterArray[3] = objDBAss.GetINParameter("@Application_ID", Application_ID, DbType.String);
                parameterArray[4] = objDBAss.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                parameterArray[5] = objDBAss.GetINParameter("@Created_By", Created_By, DbType.String);

                objDBAss.BeginTransaction(OnErrorAction.RollBack);
                if (objDBAss.ExecuteStoredProc("usp_Insert_ACCDEC_DefaultSettings", parameterArray))
                {
                    objDBAss.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objDBAss.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
            }
        }
        #endregion[AccDec_DefaultSettings]

        #region [Acc Dec Redirected Order Details]
        //GET_ACCDEC_Redirected_Order_Details
        public DataTable DB_Get_ACCDEC_Redirected_Order_Details(String Order_ID)
        {
            // Fetches the redirected-order details for a single order ID through
            // USP_Get_ACCDEC_Redirected_Order_Details.
            DataTable dtRedirectedOrderDetails = null;
            IDbDataParameter[] parameterArray = null;
            IFINIQDBAccess objDBAss = null;
            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[2];

                parameterArray[0] = objDBAss.GetINParameter("@Order_ID", Order_ID, DbType.String);
                dtRedirectedOrderDetails = objDBAss.GetDataTableFromStProc("USP_Get_ACCDEC_Redirected_Order_Details", parameterArray);
                return dtRedirectedOrderDetails;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtRedirectedOrderDetails != null)
                    dtRedirectedOrderDetails.Dispose();
            }
        }
        #endregion[Get_ACCDEC_Redirected_Order_Details]

        #region [Acc Dec Pool Record Details]
        //USP_Get_ACCDEC_Order_Pool_Details_From_Pool_ID
        public DataTable DB_GetACCDECPoolRecordData(string strPoolId)
        {
            // Fetches the order pool details recorded under one pool ID.
            DataTable dtRecordData = null;
            IDbDataParameter[] parameterArray = null;
            IFINIQDBAccess objDBAss = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[3];

                parameterArray[0] = objDBAss.GetINParameter("@Pool_ID", strPoolId, DbType.String);

                dtRecordData = objDBAss.GetDataTableFromStProc("USP_Get_ACCDEC_Order_Pool_Details_From_Pool_ID", parameterArray);

                return dtRecordData;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtRecordData != null)
                { 
                    dtRecordData.Dispose();
                }
            }
        }
        #endregion[Acc Dec Pool Record Details]


        #region [Get_BarChart_Values]EQC_OrderToPriceRatio_SP

        /// <summary>
        /// Returns the ranking from usp_EQ_Get_BestRFQ_Timeliness_Ranking for one product and
        /// creator. The column-chart method below takes the same inputs but calls
        /// Get_Best_OrderToPriceRatio_Ranking.
        /// </summary>
        internal DataTable DB_Get_BarChart_Details(string ProductType,string strUserName)
        {
            DataTable dtBarChart = null;
            IFINIQDBAccess objDBAss = null;
            IDbDataParameter[] parameterArray = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[3];

                parameterArray[0] = objDBAss.GetINParameter("@Product", ProductType, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@CreatedBy", strUserName, DbType.String);

                dtBarChart = objDBAss.GetDataTableFromStProc("usp_EQ_Get_BestRFQ_Timeliness_Ranking", parameterArray);

                return dtBarChart;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtBarChart != null)
                    dtBarChart.Dispose();
            }
        }

        #endregion [Get_BarChart_Values]

        #region [Get_ColumnChart_Values]

        /// <summary>
        /// Has the same shape as DB_Get_BarChart_Details with a different ranking procedure, so
        /// both charts can be filled from one product and user pair.
        /// </summary>
        internal DataTable DB_Get_ColumnChart_Details(string ProductType,string strUserName)
        {
            IFINIQDBAccess objDBAss = null;
            IDbDataParameter[] parameterArray = null;
            DataTable dtColumnChart = null;

            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterArray = new IDbDataParameter[3];

                parameterArray[0] = objDBAss.GetINParameter("@Product", ProductType, DbType.String);
                parameterArray[1] = objDBAss.GetINParameter("@CreatedBy", strUserName, DbType.String);


                dtColumnChart = objDBAss.GetDataTableFromStProc("Get_Best_OrderToPriceRatio_Ranking", parameterArray);

                return dtColumnChart;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                if (dtColumnChart != null)
                    dtColumnChart.Dispose();
            }
        }
        #endregion[Get_ColumnChart_Values]

        #region [Email_Notification]
        #region [DB_CheckForStrike]
        //EQ_CheckForStrikeWithMail_SP
        internal DataTable DB_CheckForStrike(string strQuote_ID)
        {
            // Runs an inline query rather than a procedure. It reads the price responses for one
            // quote request that have both a response time and a responder, joined to their price
            // provider. The strike percentage and the upper-cased provider code come first,
            // followed by every column of both tables.
            IFINIQDBAccess objDBAss = null;
            DataTable dtCheckForStrike = null;
            IDbDataParameter[] parameterArray = null;
            StringBuilder selectStmt;
            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                selectStmt = new StringBuilder();
                selectStmt.AppendLine("select EP_StrikePercentage, UPPER (PP.PP_CODE" + ")" + "PP_CODE ,* ");
                // The database name is written into the SQL text as a "name..table" prefix, which
                // resolves the table in that database under the user's default schema. Only the
                // quote ID is bound as a parameter. WITH(NOLOCK) reads without taking shared
                // locks, so rows from uncommitted transactions can appear.
                selectStmt.Append("   from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
              
                selectStmt.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                selectStmt.Append(" on PP.PP_ID = EP_ER_PP_ID  ");
                // Requiring both response columns to be non-null leaves out providers that have
                // not yet answered the request.
                selectStmt.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                selectStmt.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                parameterArray = new IDbDataParameter[1];
                parameterArray[0] = objDBAss.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtCheckForStrike = objDBAss.GetDataTable(selectStmt.ToString(), parameterArray);
                return dtCheckForStrike;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                selectStmt = null;
                if (dtCheckForStrike != null)
                    dtCheckForStrike.Dispose();
            }
        }
        #endregion

        #region [DB_CheckForUpfront]
        //EQ_CheckForUpfrontWithMail_SP
        internal DataTable DB_CheckForUpfront(string strQuote_ID)
        {
            // Runs the same query as DB_CheckForStrike, except that the leading column is
            // EP_Upfront instead of EP_StrikePercentage.
            IFINIQDBAccess objDBAss = null;
            DataTable dtCheckForUpfront = null;
            StringBuilder selectStmt = null;
            IDbDataParameter[] parameterArray = null;
            try
            {
                objDBAss = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                selectStmt = new StringBuilder();
                selectStmt.AppendLine("select EP_Upfront,UPPER (PP.PP_CODE" + ") " + "PP_CODE ,* ");
                selectStmt.Append(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
              
                selectStmt.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                selectStmt.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                selectStmt.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                selectStmt.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                parameterArray = new IDbDataParameter[1];
                parameterArray[0] = objDBAss.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtCheckForUpfront = objDBAss.GetDataTable(selectStmt.ToString(), parameterArray);
                return dtCheckForUpfront;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAss = null;
                parameterArray = null;
                selectStmt = null;
                if (dtCheckForUpfront != null)
                    dtCheckForUpfront.Dispose();
            }
        }
        #endregion [DB_CheckForUpfront]
        #endregion[Email_Notification]

        #region [Get_DocGen_Email_Details]
        public DataTable getDocgenAccDecEmailDetails(System.String rfqID)
        {
            IFINIQDBAccess objDBAccess = null;
            StringBuilder selectStatement = null;
            IDbDataParameter[] parameterArray = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                selectStatement = new StringBuilder();
                parameterArray = new IDbDataParameter[2];

                parameterArray[0] = objDBAccess.GetINParameter("@rfqID", rfqID, DbType.String);
                // The prefix makes the function resolve in the database named by
                // PELRORIO_DBN.Instance().CommonDBName, whatever the connection's current database
                // is.
                selectStatement.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..getDocgenAccDecEmailDetails(@rfqID)");
                return objDBAccess.GetDataTable(selectStatement.ToString(), parameterArray);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {

                objDBAccess = null;
                selectStatement = null;
                parameterArray = null;
            }

        }
        #endregion [Get_DocGen_Email_Details]

        #region [Get_TRDS_DocGen_Email_Details]
        //Get_TRDS_DocGen_Email_Details 
        public DataTable getTRDSDocGenEmailDetails(System.String rfqID)
        {
            // Works the same as getDocgenAccDecEmailDetails but selects from the table-valued
            // function getTRDSDocgenEmailDetails.
            IFINIQDBAccess objDBAccess = null;
            StringBuilder selectStatement = null;
            IDbDataParameter[] parameterArray = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                selectStatement = new StringBuilder();
                parameterArray = new IDbDataParameter[2];
             
                parameterArray[0] = objDBAccess.GetINParameter("@rfqID", rfqID, DbType.String);
				selectStatement.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..getTRDSDocgenEmailDetails(@rfqID)");
                return objDBAccess.GetDataTable(selectStatement.ToString(), parameterArray);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                
                objDBAccess = null;
                selectStatement = null;
                parameterArray = null;
            }
            
        }
        #endregion [Get_TRDS_DocGen_Email_Details]
    }
}

/*
 * Exposes the ELN and DRAFCN RFQ, order placement, redirection, date, holiday, limit and lookup
 * operations of the ELNRFQ service, and each method makes its database call through a new
 * DB_ELNRFQ instance. Most methods follow one shape: write a begin debug marker, call the DB
 * layer, turn any returned DataTable into a data-contract array through the ToList extension, log
 * and wrap any exception in PelroRioServiceException, and write the end marker in finally. The two
 * RFQ inserts may pass the new RFQ IDs to SendRFQIDToFIX on a separate thread. The string overload
 * of order placement may send a FIX order request synchronously after a successful database
 * result, depending on entity configuration and the user's group. The methods share only the
 * oLogger field and the PELRORIO_ENTITY_CONFIG singleton, and none of them needs another to be
 * called first.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.ELNRFQ
{
    public partial class ELNRFQ : IELNRFQ
    {
        /// <summary>
        /// Stores the DRAFCN RFQ rows and returns the ID string produced by the DB layer. When the
        /// global FIX switch is on and at least one row was passed, the method then starts a FIX
        /// send for those IDs.
        /// </summary>
        public string Insert_Dt_DRAFCN_RFQ(DRAFCNRFQDC[] dtRFQData)
        {
            // Declared outside the try so the finally block can clear it on every exit path.
            DB_ELNRFQ o_Db_ELNRFQ = null;
            // The thread lambda captures this variable. It is assigned by the insert before the
            // thread is created and is not reassigned afterwards, so the thread sends the insert's
            // result.
            string rfqIDs = "";

            try
            {
                // This marker is paired with WriteMethodEndDebugSymbol in finally, so both are
                // written whether the method returns or throws.
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The same string is returned to the caller and handed to the FIX thread, so both
                // see identical IDs.
                rfqIDs = o_Db_ELNRFQ.DB_Insert_dt_DRAFCNRFQ(dtRFQData);
                // The RFQ rows are already stored by this point; a failure here still surfaces as
                // an error even though the insert succeeded.
                try
                {
                    // Entity 0 is used for the config lookup, so this switch is read at global
                    // level, not for the entity of the RFQ.
                    if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0, string.Empty) && dtRFQData.Length > 0)
                    {
                        // The FIX hand-off runs on its own thread so the caller is not kept
                        // waiting on it. Exceptions inside SendRFQIDToFIX happen on that thread
                        // and are not caught by the surrounding try, so the catch below only sees
                        // failures while reading config or starting the thread.
                        Thread oEQCThread = new Thread(() => SendRFQIDToFIX(null, dtRFQData[0].ER_PP_ID.ToString(), "DRAFCN", rfqIDs));
                        // Start is not followed by Join, so the method returns while the send may
                        // still be running. A new Thread is a foreground thread by default, so a
                        // send that is still running keeps the process alive during shutdown.
                        oEQCThread.Start();
                    }
                }
                catch (Exception o_Exc_FIX)
                {
                    // The outer catch catches this plain Exception and wraps it again in
                    // PelroRioServiceException, so the client sees the product-specific text
                    // nested inside the method-level message.
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for Product DRAFCN " + o_Exc_FIX.Message, o_Exc_FIX);
                }
                // The return sits inside the try, so the finally block still runs before the value
                // reaches the caller.
                return rfqIDs;
            }
            catch (Exception oExc)
            {
                // Only the exception message is logged here, not its stack trace or inner
                // exceptions.
                oLogger.LogErrorMessage(oExc.Message);
                // The original exception is passed as the first argument so it travels with the
                // service exception, next to fixed text naming this method.
                throw new PelroRioServiceException(oExc, "Error occurred at Insert_Dt_DRAFCN_RFQ() ");
            }
            finally
            {
                // Setting the local to null only drops the reference; DB_ELNRFQ is not disposed by
                // anything here.
                o_Db_ELNRFQ = null;
                // Written in finally, so the end marker follows a begin marker even when the
                // insert or the config read throws.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Passes all thirteen string arguments straight to the DB layer and returns its bool
        /// unchanged. Nothing is parsed or validated here, so quantities, prices and yields reach
        /// the database as text.
        /// </summary>
        public bool Update_RedirectedOrders_with_Margin_Price_Yield(string orderQuantity, string strType,
            string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId, string LoginUser, string strMargin,
            string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The arguments are positional and all are strings, so swapping two of them would
                // still compile while sending values to the wrong parameters. Keep this order in
                // step with the DB method's signature.
                return o_Db_ELNRFQ.DB_Update_RedirectedOrders_with_Margin_Price_Yield(orderQuantity, strType,
                    strLimitPrice1, strLimitPrice2, strLimitPrice3, ER_QuoteRequestId, LoginUser,strMargin,
                    strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Update_RedirectedOrders_with_Margin_Price_Yield() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Adds a fourth limit price, order comment, confirm reason, advisory reason and pre-trade
        /// XML to the thirteen fields of the method above. Those four text fields go to the DB
        /// method in the order comment, confirm reason, advisory reason, pre-trade XML order.
        /// </summary>
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB(string strEntityID, string orderQuantity, string strType,
            string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string LoginUser, string strMargin,
            string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm,
            string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The bool result is passed through as it is; strEntityID is accepted but not
                // passed to the database call.
                if (o_Db_ELNRFQ.DB_Update_RedirectedOrders_with_Margin_Price_Yield_For_DB(orderQuantity, strType,
                    strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, LoginUser, strMargin,
                    strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm,
                     strOrderComment, strConfirmReason, strAdvisoryReason, strPreTradeXml))
                {
                    return true;
                }
                return false;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                // Wraps failures from the DB call with this method's name, the same way as the
                // shorter variant.
                throw new PelroRioServiceException(oExc, "Error occurred at Update_RedirectedOrders_with_Margin_Price_Yield_For_DB() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fetches the prepared mail content for one quote request and sends it to the dealer desk
        /// through Notify_ToDealerDeskGroupEmailID. The strEntityID and LoginUser arguments are
        /// forwarded to that call.
        /// </summary>
        public bool SendQuoteRedirectionMail(string strEntityID, string LoginUser, string ER_QuoteRequestId, string strRMEmailIdforOrderConfirm)
        {
            DataTable dtMailData;
            DB_ELNRFQ o_Db_ELNRFQ = null;
            MailImageDetailsDC objMailImageData = new MailImageDetailsDC();
            objMailImageData.ErrMsg = "";

            try
            {
                // The begin marker is written before anything that can throw, and its matching end
                // marker is in the finally block below.
                oLogger.WriteMethodBeginDebugSymbol();
                // The DB helper is created inside the try, so a failure while constructing it is
                // also wrapped as a service exception.
                o_Db_ELNRFQ = new DB_ELNRFQ();
                ErrorDetailsDC oErrServCall = new ErrorDetailsDC();
                // The "0" and "Pool Pending" arguments are fixed, so this mail always reflects
                // that pool state.
                dtMailData = o_Db_ELNRFQ.DB_Send_RedirectionMail(ER_QuoteRequestId, "0", "Pool Pending");
                // Only the first row of the mail data is used; an empty result throws an
                // IndexOutOfRangeException, which is wrapped below. The method returns true even
                // if the notification reports an error in its returned details.
                oErrServCall = Notify_ToDealerDeskGroupEmailID(strEntityID, LoginUser, dtMailData.Rows[0]["BuyerEmailID"].ToString(), dtMailData.Rows[0]["BuyerHTML"].ToString(), dtMailData.Rows[0]["BuyerEmailSubject"].ToString());
                return true;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                // The full exception text, stack trace included, is placed in the service
                // exception message sent back to the client.
                throw new PelroRioServiceException(oExc, "Error occurred at SendQuoteRedirectionMail : " + oExc.ToString());
            }
            finally
            {
                // Only the end marker is written here; the DB helper reference goes out of scope
                // with the method.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads the schema rows for the UDT named by I_sUDTName and converts each row into a
        /// UDTSchemaDC through the ToList extension. A table with n rows gives an array of n
        /// elements.
        /// </summary>
        public UDTSchemaDC[] GetUDTSchema(string I_sUDTName)
        {
            DataTable dtResults = null;
            DB_ELNRFQ o_Db_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResults = o_Db_ELNRFQ.DB_GetUDTSchema(I_sUDTName);
                // ToList builds the contract list and ToArray copies it into the array type the
                // service contract expects.
                return dtResults.ToList<UDTSchemaDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetUDTSchema() ");
            }
            finally
            {
                // The table is disposed after ToList has already copied the rows into contract
                // objects, so the returned array stays valid.
                if (dtResults != null)
                    dtResults.Dispose();
                // Cleared after the table is disposed; the DB helper itself has no cleanup call.
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Runs the same UDT schema query as GetUDTSchema and returns the rows as ELNRFQDC objects.
        /// </summary>
        public ELNRFQDC[] GetUDTSchemaForELN(string I_sUDTName)
        {
            DataTable dtResults = null;
            DB_ELNRFQ o_Db_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResults = o_Db_ELNRFQ.DB_GetUDTSchema(I_sUDTName);
                // The same UDT schema query is mapped onto the ELN data contract instead of
                // UDTSchemaDC.
                return dtResults.ToList<ELNRFQDC>().ToArray(); ;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetUDTSchemaForELN() ");
            }
            finally
            {
                if (dtResults != null)
                    dtResults.Dispose();
                // Cleared in finally as in the other wrappers.
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Stores the ELN RFQ rows and, like the DRAFCN insert, may start a FIX send for the
        /// returned IDs. ER_PP_ID is passed here as it stands, whereas the DRAFCN path calls
        /// ToString on it.
        /// </summary>
        public string Insert_Dt_ELN_RFQ(ELNRFQDC[] objDCRFQData)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            string rfqIDs = "";

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The DB layer produces the ID string that is both returned and handed to the FIX
                // thread.
                rfqIDs = o_Db_ELNRFQ.DB_Insert_dt_ELNRFQ(objDCRFQData);
                try
                {
                    // The config switch is read first; because && short-circuits, the array's
                    // Length is checked only when the switch is on.
                    if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0, string.Empty) && objDCRFQData.Length > 0)
                    {
                        // Same rules as the DRAFCN insert: the background thread uses only the
                        // first row's ER_PP_ID, and an empty array skips the send.
                        Thread oEQCThread = new Thread(() => SendRFQIDToFIX(null, objDCRFQData[0].ER_PP_ID, "ELN", rfqIDs));
                        // The thread is started and not awaited, so the ELN insert returns without
                        // waiting for the FIX send.
                        oEQCThread.Start();
                    }
                }
                catch (Exception o_Exc_FIX)
                {
                    // The message names product ELN so that log entries can be told apart from the
                    // DRAFCN insert path.
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for Product ELN " + o_Exc_FIX.Message, o_Exc_FIX);
                }
                // Reached only if the config read and thread start did not throw. Exceptions
                // thrown later inside the FIX thread cannot change this result.
                return rfqIDs;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Insert_Dt_ELN_RFQ() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes the quote request ID and the rejecting user to the DB layer and returns its bool
        /// result unchanged.
        /// </summary>
        public bool Reject_OrderRelease(string sQuoteRequestId, string sUser)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                return o_Db_ELNRFQ.DB_Reject_OrderRelease(sQuoteRequestId, sUser);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Reject_OrderRelease() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Looks up base currency rows for the given share and returns them as BaseCcyDC objects.
        /// The table is converted in one expression and is not kept in a local, so unlike the
        /// methods that keep it in a local, nothing disposes it here.
        /// </summary>
        public BaseCcyDC[] GetBASECCY(string strshare)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The whole lookup and conversion happens in one return expression, so any failure
                // in either step is caught by the catch below.
                return o_Db_ELNRFQ.DB_GetBASECCY(strshare).ToList<BaseCcyDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetBASECCY() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fetches the RFQ chart rows for a product type and user. It returns null, not an empty
        /// array, when the query gives no table or no rows.
        /// </summary>
        public RFQDetailsChartDC[] Get_RFQ_Details_Chart(string ProductType, string strUserName)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dt_ResultData = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This empty table is replaced straight away by the query result and only the
                // result is disposed in finally.
                dt_ResultData = new DataTable();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // For example, three result rows give a three-element array, while zero rows give
                // null.
                dt_ResultData = o_Db_ELNRFQ.DB_Get_RFQ_Details_Chart(ProductType, strUserName);

                // Both a null table and an empty table give null rather than an empty array, so
                // callers must check for null.
                if (dt_ResultData != null)
                {
                    if (dt_ResultData.Rows.Count > 0)
                        return dt_ResultData.ToList<RFQDetailsChartDC>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Get_RFQ_Details_Chart() ");
            }
            finally
            {
                // Disposes the query result, which by this point is the table returned by the DB
                // layer and no longer the empty placeholder.
                if (dt_ResultData != null)
                    dt_ResultData.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns a single double computed by the DB layer from the asset type, market type and
        /// currency strings. No conversion is done in this method.
        /// </summary>
        public double GetYearBasisShortTermValues(string strTypeAsset, string strTypeMarket, string strCurrency)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                return o_Db_ELNRFQ.DB_GetYearBasisShortTermValues(strTypeAsset, strTypeMarket, strCurrency);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetYearBasisShortTermValues() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Looks up the exchange rows for the underlying RIC ticker and maps them to
        /// ShareExchangeDC objects.
        /// </summary>
        public ShareExchangeDC[] GetShareExchange(string sUnderlyingRICTicker)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtResults = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The table is kept in a local so that finally can dispose it after the array has
                // been built.
                dtResults = o_Db_ELNRFQ.DB_GetShareExchange(sUnderlyingRICTicker);
                return dtResults.ToList<ShareExchangeDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetShareExchange() ");
            }
            finally
            {
                if (dtResults != null)
                    dtResults.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the limit for a login user, currency and product as a plain double from the DB
        /// layer.
        /// </summary>
        public double GetUserLimit(string sLoginUser, string sCcy, string sPrd)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The value is computed before finally runs, so the end marker is written after
                // the limit is known.
                double dReturn = o_Db_ELNRFQ.DB_GetUserLimit(sLoginUser, sCcy, sPrd);
                return dReturn;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetUserLimit() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes the same three arguments as GetUserLimit but returns the DB layer's UserLimit_DC
        /// object directly, with no DataTable step.
        /// </summary>
        public UserLimit_DC GetUserLimit1(string sLoginUser, string sCcy, string sPrd)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The object is returned exactly as the DB layer produced it.
                return o_Db_ELNRFQ.DB_GetUserLimit1(sLoginUser, sCcy, sPrd);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                // The message names GetUserLimit, so logs do not tell this method apart from the
                // plain-double version.
                throw new PelroRioServiceException(oExc, "Error occurred at GetUserLimit() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the email string the DB layer finds for the login name, passed through without
        /// change.
        /// </summary>
        public string Get_EmailOf_Login_User(string strLoginName)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                string strEmailId = o_Db_ELNRFQ.DB_Get_EmailOf_Login_User(strLoginName);
                return strEmailId;
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Get_EmailOf_Login_User() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Records an order placement through the DB layer and returns its bool. Unlike the string
        /// overload below, it makes no FIX call. A call with all seventeen arguments binds to this
        /// overload, because C# prefers the candidate that needs no default values; a call with
        /// only the first ten arguments binds to the string overload.
        /// </summary>
        public bool Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType,
            string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID,
            string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // All seventeen strings go to the DB layer positionally, so their order must match
                // the DB method.
                return o_Db_ELNRFQ.DB_Get_orderPlaced_with_Margin_Price_Yield(orderQuantity, strOrderType,
                    strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser,
                    sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Get_orderPlaced_with_Margin_Price_Yield() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets the USD-based date set for an entity, currencies, tenor and trade date. The DB
        /// layer returns the contract array directly, so no table is converted or disposed here.
        /// </summary>
        public USDBasedDatesDC[] GetUSDBasedDates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date, string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string strExchange)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // Trade date, settlement days and maturity days are passed as strings, so their
                // format is left to the DB layer.
                return o_Db_ELNRFQ.DB_GetUSDBasedDates(EntityId, Deposit_Currency, Alternate_Currency, BankLocalCurrency, SoftTenor, Trade_Date, Settlement_Days, Maturity_Days, Friday_Preferred_YN, strExchange);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetUSDBasedDates() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the DB layer's holiday verdict for the input date, with the currencies, date
        /// mode, entity and exchange as context.
        /// </summary>
        public bool CheckHolidays(string Trade_Date, string Input_Date, string Base_Ccy, string Quanto_ccy, string BankLocalCcy, string DateMode, string EntityId, string Exchange)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The eight strings are forwarded in the order they are declared.
                return o_Db_ELNRFQ.DB_CheckHolidays(Trade_Date, Input_Date, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EntityId, Exchange);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at CheckHolidays() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This overload differs from the bool version by its extra optional arguments and string
        /// result; EntityID defaults to 0, which selects global config values.
        /// </summary>
        public string Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType,
            string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID,
            string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "",
            string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "",string ReturnMsg ="", string Mode= "", int EntityID = 0)
        {
            // Declared outside the try so the finally block can release it.
            DB_ELNRFQ o_Db_ELNRFQ = null;
            // Starts empty and is replaced by the DB layer's status string. That status is the
            // value returned on success.
            string sReturn = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The returned text decides everything that follows: "SUCCESS" in any letter case
                // can trigger a FIX order request, and any other text is only returned. A null
                // result would make the ToUpper call below throw, which surfaces as a service
                // exception.
                sReturn = o_Db_ELNRFQ.DB_Get_orderPlaced_with_Margin_Price_Yield_WithOptionalParameter(orderQuantity, strOrderType,
                    strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser,
                    sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm,
                    strConfirmReason, strPreTradeXml, strAdvisoryReason, ReturnMsg, Mode);
                // The FIX order request only runs when the stored procedure reports "SUCCESS"; the
                // comparison ignores case, and any other text is handed back to the caller
                // unchanged with no order sent.
                if (sReturn.ToUpper() == "SUCCESS")
                {
                    // When the entity's EQC_SendAvaloqRequestYN setting is anything other than
                    // "YES" (compared without case), only dealer-mode placements go to FIX; when
                    // it is "YES", only users in the skip-suitability groups do.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_SendAvaloqRequestYN", EntityID, string.Empty).ToUpper() != "YES")
                    {
                        // Mode is checked for null because callers may pass null explicitly even
                        // though the default is an empty string.
                        if (Mode != null && Mode.ToUpper() == "DEALER")
                        {
                            // The inner try exists only to give FIX failures their own message
                            // with the RFQ ID.
                            try
                            {
                                // Here the FIX switch is read for EntityID, whereas the RFQ
                                // inserts read it for entity 0. Example: EntityID 5,
                                // EQC_SendAvaloqRequestYN "No", Mode "Dealer", and the switch true
                                // for entity 5 leads to EQCOrderRequest being called. With Mode
                                // "Client" no request is sent and "SUCCESS" is returned.
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", EntityID, string.Empty))
                                {
                                    // The FIX call runs synchronously on the request thread here,
                                    // unlike the RFQ inserts, so a FIX failure surfaces to the
                                    // caller even though the order row has already been written.
                                    FIXEQC.FIXEQC o_FIXEQC = new FIXEQC.FIXEQC();
                                    // A new FIXEQC instance is created for each order, and only
                                    // the quote request ID is passed to it.
                                    o_FIXEQC.EQCOrderRequest(ER_QuoteRequestId);
                                }
                            }
                            catch (Exception o_Exc_FIX)
                            {
                                // Because the database update has already committed, the caller
                                // sees an error even though the order is stored; retrying may
                                // place it twice.
                                throw new Exception("Error occurred While calling EQC FIX Service from Order Request for RFQ ID : " + ER_QuoteRequestId + " Exception : " + o_Exc_FIX.Message, o_Exc_FIX);
                            }
                        }
                    }
                    else
                    {
                        // The setting is a comma-separated list of group IDs, upper-cased to match
                        // the upper-cased user group below. The whole string is trimmed, so "GRP1,
                        // GRP2" yields " GRP2" with a leading space and that group never matches.
                        string strGroupID = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_UserGroupsToSkipSuitability", EntityID, string.Empty).Trim().ToUpper();
                        // The placing user's group is looked up by GetGroupID. It is upper-cased
                        // in the comparison below, so letter case in the group name does not
                        // matter.
                        string strUserGroup = GetGroupID(sUser);
                        // A user with no group never gets the FIX order request on this path.
                        if (!string.IsNullOrEmpty(strUserGroup))
                        {
                            // An exact, whole-entry match against the list is required; a user
                            // whose group is "GRP1" matches "GRP1,GRP2" but not "GRP10".
                            if (strGroupID.Split(new char[] { ',' }).ToList().IndexOf(strUserGroup.ToUpper()) > -1)
                            {
                                // Reached only when the user's group is in the skip list. The FIX
                                // switch below must also be on before anything is sent.
                                try
                                {
                                    // Example: the group list "GRP1,GRP2" and user group "grp1"
                                    // give the list ["GRP1", "GRP2"]; "GRP1" is at index 0, so
                                    // with the switch on for this entity the order request is
                                    // sent.
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", EntityID, string.Empty))
                                    {
                                        FIXEQC.FIXEQC o_FIXEQC = new FIXEQC.FIXEQC();
                                        // The order request is sent synchronously here too, so its
                                        // failure reaches the caller through the catch below.
                                        o_FIXEQC.EQCOrderRequest(ER_QuoteRequestId);
                                    }
                                }
                                catch (Exception o_Exc_FIX)
                                {
                                    // Same message as the dealer branch, so logs do not show which
                                    // branch attempted the send.
                                    throw new Exception("Error occurred While calling EQC FIX Service from Order Request for RFQ ID : " + ER_QuoteRequestId + " Exception : " + o_Exc_FIX.Message, o_Exc_FIX);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception oExc)
            {
                // This assignment has no effect on the result because the throw below leaves the
                // method before the return.
                sReturn = "Unscuccess";
                // Only the message of the outermost exception is logged; the FIX text added above
                // is part of that message.
                oLogger.LogErrorMessage(oExc.Message);
                // Every failure, whether from the database, the config reads or FIX, leaves the
                // method through this wrapped exception.
                throw new PelroRioServiceException(oExc, "Error occurred at Get_orderPlaced_with_Margin_Price_Yield() ");
            }
            finally
            {
                // Runs before the return below and also on the exception path.
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            // Reached only when nothing threw. It returns the DB layer's status text, for example
            // "SUCCESS" or any other message it produced.
            return sReturn;
        }

        /// <summary>
        /// Returns the DB layer's string verdict on a settlement date change for the trade date,
        /// quanto currency and holiday argument.
        /// </summary>
        public string CheckMaxSettDateChange(string Trade_Date, string SettlementDate, string Quanto_ccy, string Holiday_c)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                return o_Db_ELNRFQ.DB_CheckMaxSettDateChange(Trade_Date, SettlementDate, Quanto_ccy, Holiday_c);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at CheckMaxSettDateChange() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up base currency rows for the share and maps them to BASEcurrencyforEQODC objects,
        /// disposing the table afterwards.
        /// </summary>
        public BASEcurrencyforEQODC[] GetBASEcurrencyforEQO(string strShare)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtResult = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResult = o_Db_ELNRFQ.DB_GetBASEcurrencyforEQO(strShare);
                return dtResult.ToList<BASEcurrencyforEQODC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetBASEcurrencyforEQO() ");
            }
            finally
            {
                if (dtResult != null)
                    dtResult.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fetches advisory reason rows for a data type, entity and product. The underlying list is
        /// passed as one string, so its separator format is set by the DB layer.
        /// </summary>
        public AdvisoryreasonDC[] Get_Advisoryreason(string Data_Type, string underlyingList, string entity_id, string ProductType)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtResult = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResult = o_Db_ELNRFQ.DB_Get_Advisoryreason(Data_Type, underlyingList, entity_id, ProductType);
                // An empty result table gives an empty array here, not null as in
                // Get_RFQ_Details_Chart.
                return dtResult.ToList<AdvisoryreasonDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Get_Advisoryreason() ");
            }
            finally
            {
                if (dtResult != null)
                    dtResult.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes no arguments and returns the stock-based currency rows as QuantoCcyDetailsDC
        /// objects.
        /// </summary>
        public QuantoCcyDetailsDC[] Get_EQO_StockBased_Currency()
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtResult = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResult = o_Db_ELNRFQ.DB_Get_EQO_StockBased_Currency();
                return dtResult.ToList<QuantoCcyDetailsDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Get_EQO_StockBased_Currency() ");
            }
            finally
            {
                if (dtResult != null)
                    dtResult.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the RM list with book details for an entity and login. The Y/N flag strings are
        /// forwarded as text for the DB layer to interpret.
        /// </summary>
        public RMListWithBookDC[] Get_RMListWithBook(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName,
            string FollowLRC_YN)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtRMBook = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtRMBook = o_Db_ELNRFQ.DB_Get_RMListWithBook(strEntityId, strLoginName, strDeptNameYN, strBookName, FollowLRC_YN);
                // Each row becomes one RMListWithBookDC; the table is disposed in finally after
                // the array is built.
                return dtRMBook.ToList<RMListWithBookDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Get_RMListWithBook() ");
            }
            finally
            {
                if (dtRMBook != null)
                    dtRMBook.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same lookup as Get_RMListWithBook with an extra self-owner flag forwarded to a separate
        /// DB method.
        /// </summary>
        public RMListWithBookDC[] Get_RMListWithBook_SelfOwnerYN(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName,
            string FollowLRC_YN, string strSelfOwnerYN)
        {
            // Unlike the other methods, there is no finally here, so the table is not disposed and
            // the end-of-method debug marker is never written.
            System.Data.DataTable dtRMBook = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The DB helper is local to the try here, so there is nothing to clear afterwards.
                DB_ELNRFQ o_Db_ELNRFQ = new DB_ELNRFQ();
                dtRMBook = o_Db_ELNRFQ.DB_Get_RMListWithBook_SelfOwnerYN(strEntityId, strLoginName, strDeptNameYN, strBookName, FollowLRC_YN, strSelfOwnerYN);

                return dtRMBook.ToList<RMListWithBookDC>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // The exception message is appended to the service exception text, unlike most
                // methods here, which pass fixed text only.
                throw new PelroRioServiceException(ex, "Error occurred at Get_RMListWithBook_SelfOwnerYN : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the customer name string that the DB layer finds for the customer ID.
        /// </summary>
        public string GetCustomerNameFromID(string strCustID)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                return o_Db_ELNRFQ.DB_GetCustomerNameFromID(strCustID);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetCustomerNameFromID() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Saves default settings passed as an XML string, together with entity, login,
        /// application, setting type and creator. It returns the DB layer's bool.
        /// </summary>
        public bool Insert_ELN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                // The XML is forwarded as text; no parsing or validation happens in this method.
                return o_Db_ELNRFQ.DB_Insert_ELN_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at Insert_ELN_DefaultSettings() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns booking centre rows for the user, with CBCheck passed through as text, mapped to
        /// BookingCenterDC objects.
        /// </summary>
        public BookingCenterDC[] GetBookingCenter(string user, string CBCheck)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtResult = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResult = o_Db_ELNRFQ.DB_GetBookingCenter(user, CBCheck);
                return dtResult.ToList<BookingCenterDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetBookingCenter() ");
            }
            finally
            {
                if (dtResult != null)
                    dtResult.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fetches quote email detail rows for an RFQ ID and mode and maps them to
        /// QuoteEmailDetailsDC objects.
        /// </summary>
        public QuoteEmailDetailsDC[] GetQuoteEmailDetails(string sRFQID, string sMode)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;
            DataTable dtResult = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This empty table is replaced straight away by the DB result, and finally
                // disposes only that result.
                dtResult = new DataTable();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dtResult = o_Db_ELNRFQ.DB_GetQuoteEmailDetails(sRFQID, sMode);
                return dtResult.ToList<QuoteEmailDetailsDC>().ToArray();
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at GetQuoteEmailDetails() ");
            }
            finally
            {
                if (dtResult != null) dtResult.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Stores a new upfront value and client yield for the RFQ and returns the DB layer's bool.
        /// All three values are passed as strings.
        /// </summary>
        public bool InsertNewUpfrontDetails(string strRFQID, string strNewUpfront, string strNewClientYield)
        {
            DB_ELNRFQ o_Db_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                return o_Db_ELNRFQ.DB_InsertNewUpfrontDetails(strRFQID, strNewUpfront, strNewClientYield);
            }
            catch (Exception oExc)
            {
                oLogger.LogErrorMessage(oExc.Message);
                throw new PelroRioServiceException(oExc, "Error occurred at InsertNewUpfrontDetails() ");
            }
            finally
            {
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fetches rating rows for mail content keyed by BestPP and maps them to
        /// MoodysRatingForMailDC objects.
        /// </summary>
        public MoodysRatingForMailDC[] GetMoodysRatingForMail(string BestPP)
        {
            DataTable dt = null;
            // Declared without a value; the null assignment in finally compiles because writing to
            // a local does not require it to be assigned first.
            DB_ELNRFQ o_Db_ELNRFQ;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                o_Db_ELNRFQ = new DB_ELNRFQ();
                dt = o_Db_ELNRFQ.DB_GetMoodysRatingForMail(BestPP);
                // The array is built before finally disposes the table, so the returned objects do
                // not depend on it.
                return dt.ToList<MoodysRatingForMailDC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at GetMoodysRatingForMail() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                o_Db_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}

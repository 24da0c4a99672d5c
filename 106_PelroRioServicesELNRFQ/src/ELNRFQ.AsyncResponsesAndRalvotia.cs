/*
 * Exposes database lookups and writes for quote requests, async price/strike/coupon/premium
 * response checks, reference lists and order placement. Most methods follow one pattern: log a
 * begin marker, create a fresh DB_ELNRFQ, make one DB_ call, map any returned DataTable to a typed
 * array or return the string/bool as-is, then dispose the table and log an end marker in finally.
 * Failures are logged through oLogger and rethrown wrapped in PelroRioServiceException.
 * Insert_Dt_EQO_RFQ alone does more: it inserts a batch and, when a config flag is on, starts a
 * separate thread that passes the new request IDs to SendRFQIDToFIX. The methods share only
 * oLogger; each call gets its own DB_ELNRFQ, so no call order between them is needed.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel.Channels;
using System.Threading;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.ELNRFQ
{
    public partial class ELNRFQ : IELNRFQ
    {
        /// <summary>
        /// Reads the time-zone offset for one booking-center entity from the database. Any failure
        /// is logged and rethrown wrapped in PelroRioServiceException, with the inner message
        /// appended so the caller sees the cause.
        /// </summary>
        public Double GetTimeZoneOffset(int bookingCenterEntityID)
        {
            // The only return sits inside the try, so this method returns exactly what the DB call
            // produced; the starting 0 is never returned, and a failure throws rather than
            // yielding 0.
            Double tzOffset = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_ELNRFQ objDB_ELNRFQ = new DB_ELNRFQ();
                tzOffset = objDB_ELNRFQ.DB_GetTimeZoneOffset(bookingCenterEntityID);
                return tzOffset;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at GetTimeZoneOffset : " + ex.Message);
            }
        }

        /// <summary>
        /// Passes the expiry and maturity date strings, quanto currency, share and exchange to the
        /// DB layer unchanged. Nothing is parsed or validated here, so a badly formed date surfaces
        /// only as a DB-layer exception, wrapped below.
        /// </summary>
        public CheckMaxMatutityDateExpiryDateChangeDC[] CheckMaxMatutityDateExpiryDateChange(string sExpiryDate, string sMaturityDate,
                                                            string sQuantoCcy, string sShare, string Exchange)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_CheckMaxMatutityDateExpiryDateChange(sExpiryDate, sMaturityDate, sQuantoCcy, sShare, Exchange);
                // The return expression, including ToArray, is evaluated before the finally block
                // runs, so the array already exists when oData is disposed.
                return oData.ToList<CheckMaxMatutityDateExpiryDateChangeDC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Unlike GetTimeZoneOffset, the inner message is not added to this text; the cause
                // is reachable only through the wrapped exception.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at CheckMaxMatutityDateExpiryDateChange() ");
            }
            finally
            {
                // oData is still null when the DB call threw before assigning it, hence the check
                // before Dispose.
                if (oData != null)
                    oData.Dispose();
                // This clears only the local reference; no Dispose is called on the DB_ELNRFQ
                // instance.
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Inserts a whole batch of rows in one DB call and returns the string the DB layer
        /// produces for the new request IDs. It may also start a background send of those IDs,
        /// depending on a config flag read on every call.
        /// </summary>
        public string Insert_Dt_EQO_RFQ(UDT_EQORFQ_DC[] objDCRFQData)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            String sRFQIds = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();

                // Converting the array to a DataTable lets the whole batch go to the DB layer in
                // one call instead of one call per row.
                oData = objDCRFQData.ToDataTable<UDT_EQORFQ_DC>();
                // The insert finishes before the config flag is read. If a later step throws, the
                // rows are already stored, but the caller gets an exception and never sees
                // sRFQIds.
                sRFQIds = objDB_ELNRFQ.DB_Insert_dt_EQORFQ(oData);

                try
                {
                    // The flag is read on each call rather than cached, so a config change takes
                    // effect on the next insert. A false value skips the send entirely.
                    bool bPerformEQCUsingFIXTOFIX = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance()
                                            .GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0);
                    // Example: with the flag on and a batch of three rows, one thread starts and
                    // sends the combined sRFQIds string once, not once per row.
                    if (bPerformEQCUsingFIXTOFIX && objDCRFQData.Length > 0)
                    {

                        // The send runs on its own thread so the caller gets the request IDs
                        // without waiting for the trading link. The provider ID is taken from the
                        // first element only, so every row in one batch is expected to share it.
                        // The closure reads objDCRFQData[0] when the thread runs, not here. An
                        // empty array skips the send entirely.
                        Thread th = new Thread(delegate () { SendRFQIDToFIX(null, objDCRFQData[0].ER_PP_ID.ToString(), "EQO", sRFQIds); });
                        // Start returns at once. An exception thrown later inside the thread is
                        // not caught by the surrounding try, which covers only reading the flag
                        // and creating and starting the thread.
                        th.Start();

                    }
                }
                catch (Exception ex)
                {

                    // This wraps the failure once. The outer catch then logs it and wraps it again
                    // in PelroRioServiceException, so the original cause ends up two levels down.
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for EQO " + ex.Message, ex);
                }


                // The IDs are returned as soon as the thread has started; this method does not
                // wait for the send to finish or learn whether it succeeded.
                return sRFQIds;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Because the inner catch rethrows, this outer catch logs and wraps both DB insert
                // failures and failures while setting up the send.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at Insert_Dt_EQO_RFQ() ");
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes the quote ID and timeout string unchanged to the DB layer and maps each returned
        /// row to ELNPriceDetails. Any use of the timeout happens in the DB layer, not here.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncPriceResponsewithMail_Rewrite(string strQuote_ID, string strTimeout)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_CheckForAsyncPriceResponsewithMail_Rewrite(strQuote_ID, strTimeout);
                return oData.ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at CheckForAsyncPriceResponsewithMail_Rewrite() ");
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns ELNPriceDetails, the same element type as the price and coupon _Rewrite
        /// variants, so callers can handle all three results the same way.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_CheckForAsyncPriceResponsewithMail_Rewrite(strQuote_ID, strTimeout);
                return oData.ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at CheckForAsyncPriceResponsewithMail_Rewrite() ");
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The table from the DB call is mapped inline and never stored in a local, so the finally
        /// block has nothing to dispose here.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncCouponResponsewithMail_rewrite(string strQuote_ID, string strTimeout)
        {
            DB_ELNRFQ objDB_ELNRFQ;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_CheckForAsyncCouponResponsewithMail_rewrite(strQuote_ID, strTimeout).ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at CheckForAsyncCouponResponsewithMail_rewrite() ");
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The XML string and the five identifiers go to the DB layer as-is, and its bool comes
        /// back unchanged. This layer does no XML parsing or validation.
        /// </summary>
        public bool Insert_DRAFCN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID
            , string Setting_Type, string Created_By)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_Insert_DRAFCN_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID
                    , Login_Id, Application_ID, Setting_Type, Created_By);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at Insert_DRAFCN_DefaultSettings() ");
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Filters share details by the given exchange at the DB layer and maps the rows to
        /// ShareRelatedDetails_Exchange_json_new_DC.
        /// </summary>
        public ShareRelatedDetails_Exchange_json_new_DC[] GetShareRelatedDetails_Exchange_json_new(string exchange)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_ExchangeShare_Related_Details_json(exchange);
                return oData.ToList<ShareRelatedDetails_Exchange_json_new_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at GetShareRelatedDetails_Exchange_json_new() ");
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up notional rows for one currency name. The name is passed through without
        /// trimming or case changes.
        /// </summary>
        public Notional_By_Ccy_DC[] Get_Notional_By_Ccy(string CurrencyName)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_Notional_By_Ccy(CurrencyName);
                return oData.ToList<Notional_By_Ccy_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                // From here on, the wrappers pass only the inner exception to
                // PelroRioServiceException, with no method-name message.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes no input; the list of favourite exchange names comes entirely from the DB layer.
        /// </summary>
        public Fav_exchange_name_json_DC[] Get_fav_exchange_name_json()
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            DataTable oData = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_fav_exchange_name_json();
                return oData.ToList<Fav_exchange_name_json_DC>().ToArray();
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;

                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Calls DB_Share_Related_Details_json filtered by one share. The parameterless
        /// GetShareRelatedDetails_json below calls a different DB method, DB_Share_Related_Details,
        /// but maps to the same DC type.
        /// </summary>
        public ShareRelatedDetails_json_DC[] GetShareRelatedDetails_json_new(string Share)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Share_Related_Details_json(Share);

                return oData.ToList<ShareRelatedDetails_json_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// No filter is passed, so the result holds whatever set DB_Share_Related_Details returns,
        /// mapped to ShareRelatedDetails_json_DC.
        /// </summary>
        public ShareRelatedDetails_json_DC[] GetShareRelatedDetails_json()
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Share_Related_Details();
                return oData.ToList<ShareRelatedDetails_json_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the exchange list mapped to ExchangeDC.
        /// </summary>
        public ExchangeDC[] Fill_Exchange_Combo_json()
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Fill_Exchange_Combo();
                return oData.ToList<ExchangeDC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the DB layer's string directly with no mapping to a DC type, so the caller must
        /// interpret its content.
        /// </summary>
        public string CheckForAsyncStrikeResponsewithMailForSolo(string strRFQID, string strTimeout)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncStrikeResponsewithMailForSolo(strRFQID, strTimeout);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fetches premium price response rows for one quote ID.
        /// </summary>
        public PriceresponseforPremium_DC[] GetPriceresponseforPremium(string strQuoteID)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_GetPriceresponseforPremium(strQuoteID);
                return oData.ToList<PriceresponseforPremium_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the exchanges for the given product as EQO_Exchange_DC.
        /// </summary>
        public EQO_Exchange_DC[] Fill_EQO_Exchange(string Product)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Fill_EQO_Exchange(Product);
                return oData.ToList<EQO_Exchange_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Stores one RFQ supplied as an XML string and returns the DB layer's bool unchanged.
        /// </summary>
        public bool Insert_IntoEQO_RFQ(string strXMLNote_RFQ)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_Insert_IntoEQO_RFQ(strXMLNote_RFQ);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same string-returning shape as the other async checks: the RFQ ID and timeout go to the
        /// DB layer, and its string comes back unchanged.
        /// </summary>
        public string CheckForAsyncAccUpfrontResponsewithMail(string strRFQID, string strTimeout)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncAccUpfrontResponsewithMail(strRFQID, strTimeout);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Coupon counterpart of the async check above. It returns a raw string, whereas
        /// CheckForAsyncCouponResponsewithMail_rewrite returns mapped ELNPriceDetails rows.
        /// </summary>
        public string CheckForAsyncCouponResponsewithMail(string strRFQID, string strTimeout)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncCouponResponsewithMail(strRFQID, strTimeout);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Strike counterpart; takes the same two arguments and returns a raw string.
        /// </summary>
        public string CheckForAsyncStrikeResponsewithMail(string strRFQID, string strTimeout)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncStrikeResponsewithMail(strRFQID, strTimeout);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Price counterpart; returns a raw string, whereas the _Rewrite variant returns mapped
        /// rows.
        /// </summary>
        public string CheckForAsyncPriceResponsewithMail(string strRFQID, string strTimeout)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncPriceResponsewithMail(strRFQID, strTimeout);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the user type string for a user and entity pair as the DB layer gives it, with
        /// no mapping to an enum.
        /// </summary>
        public string GetUserType(string sUserId, string sEntityId)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_GetUserType(sUserId, sEntityId);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// strSolveFor is passed through as the second argument next to the RFQ ID; which values it
        /// accepts is decided in the DB layer.
        /// </summary>
        public string CheckForRalvotiaPriceResponseDetails(string strRFQID, string strSolveFor)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForRalvotiaPriceResponse(strRFQID, strSolveFor);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Both filters, market type then exchange, go to the DB layer in that order.
        /// </summary>
        public Ralvotia_NoteCcy_DC[] Get_Ralvotia_NoteCcy(string I_MarketType, string I_exchange)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_Ralvotia_NoteCcy(I_MarketType, I_exchange);
                return oData.ToList<Ralvotia_NoteCcy_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// strTradeDate and strRowCount stay strings here; no date or number parsing happens in
        /// this method.
        /// </summary>
        public Ralvotia_Order_History_DC[] Get_Ralvotia_Order_History(string strTemplateName, string strSchemeName, string strUserName
            , string strTradeDate, string strRowCount)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_Ralvotia_Order_History(strTemplateName, strSchemeName, strUserName, strTradeDate, strRowCount);
                return oData.ToList<Ralvotia_Order_History_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Price is passed as a string without numeric parsing, so any format check happens in the
        /// DB layer.
        /// </summary>
        public bool Update_Ralvotia_Price_ELN_RFQ(string RFQ_No, string Price, string User)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_Update_Ralvotia_Price_ELN_RFQ(RFQ_No, Price, User);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Inserts one RFQ from an XML string and returns the DB layer's bool.
        /// </summary>
        public bool Insert_Ralvotia_Into_ELN_RFQ(string strXMLNote_RFQ)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_Insert_Ralvotia_Into_ELN_RFQ(strXMLNote_RFQ);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Unlike the ...withMail checks, this one and the three after it take only the RFQ ID and
        /// pass no timeout.
        /// </summary>
        public string CheckForAsyncPremiumFXOResponse(string strRFQID)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncPremiumFXOResponse(strRFQID);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the raw strike response string for one RFQ ID.
        /// </summary>
        public string CheckForAsyncStrikeAccResponse(string strRFQID)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncStrikeAccResponse(strRFQID);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Calls DB_CheckForAsyncCouponResponse even though the method name ends in Details.
        /// </summary>
        public string CheckForCouponResponseDetails(string strRFQID)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncCouponResponse(strRFQID);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Calls DB_CheckForAsyncUpfrontResponse and returns its string unchanged.
        /// </summary>
        public string CheckForUpfrontResponseDetails(string strRFQID)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncUpfrontResponse(strRFQID);
                return _conf;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The return sits after the try block here. On success the finally runs and then _conf is
        /// returned; on failure the catch throws, so the return line is never reached and null is
        /// never returned as a failure marker.
        /// </summary>
        public string CheckForStrikeResponseDetails(string strRFQID)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncStrikeResponse(strRFQID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            return _conf;
        }

        /// <summary>
        /// Same structure as CheckForStrikeResponseDetails: the result is returned after the
        /// finally block, not from inside the try.
        /// </summary>
        public string CheckForPriceResponseDetails(string strRFQID)
        {
            string _conf = null;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                _conf = objDB_ELNRFQ.DB_CheckForAsyncPriceResponse(strRFQID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            return _conf;
        }

        /// <summary>
        /// Returns all note currencies as NoteCcy_DC; no filter is applied.
        /// </summary>
        public NoteCcy_DC[] Get_NoteCcy()
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_NoteCcy();
                return oData.ToList<NoteCcy_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        /// <summary>
        /// Places an order with margin, client price, client yield, booking branch and user type,
        /// returning the DB layer's bool.
        /// </summary>
        public bool Get_orderPlaced_with_Margin_Price_Yield_with_routing(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3
                                        , string ER_QuoteRequestId, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strUserType)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                // Arguments are not passed in the order they are declared: strUserType goes
                // seventh, straight after ER_QuoteRequestId and ahead of strMargin. Match this
                // position against the DB method's signature when changing either side.
                return objDB_ELNRFQ.DB_Get_orderPlaced_with_Margin_Price_Yield_with_routing(orderQuantity, strType
                                                    , strLimitPrice1, strLimitPrice2, strLimitPrice3
                                                    , ER_QuoteRequestId, strUserType, strMargin, strClientPrice, strClientYield, strBookingBranch);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the top-five product rows; any ranking is done by the DB layer.
        /// </summary>
        public Top_Five_Products_DC[] Get_Top_Five_Products()
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_Top_Five_Products();
                return oData.ToList<Top_Five_Products_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Filters by entity ID and price provider ID, passed in that order.
        /// </summary>
        public Top_Five_Shares_by_PriceProvider_DC[] Get_Top_Five_Shares_by_PriceProvider(string strEntityId, string strPPID)
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_Top_Five_Shares_by_PriceProvider(strEntityId, strPPID);
                return oData.ToList<Top_Five_Shares_by_PriceProvider_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The unfiltered counterpart of Get_Top_Five_Shares_by_PriceProvider, mapped to its own DC
        /// type.
        /// </summary>
        public Top_Five_Shares_DC[] Get_Top_Five_Shares()
        {
            DataTable oData = null;
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                oData = objDB_ELNRFQ.DB_Get_Top_Five_Shares();
                return oData.ToList<Top_Five_Shares_DC>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (oData != null)
                    oData.Dispose();

                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Order type and the three limit prices go to the DB layer in the order received, followed
        /// by the quote request ID. No routing, margin or user-type values are sent, unlike the
        /// _with_routing variant.
        /// </summary>
        public bool Get_orderPlaced(string orderQuantity,string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3
                                        , string ER_QuoteRequestId)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_Get_orderPlaced(orderQuantity,strType, 
                                                    strLimitPrice1, strLimitPrice2, strLimitPrice3
                                                    , ER_QuoteRequestId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        /// <summary>
        /// Needs only a quantity and the quote request ID; its bool result comes straight from the
        /// DB layer.
        /// </summary>
        public bool Get_CFAorderPlaced(string orderQuantity, string ER_QuoteRequestId)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_Get_CFAorderPlaced(orderQuantity, ER_QuoteRequestId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        /// <summary>
        /// Maps the premium response rows inline, as the coupon _rewrite method does, so there is
        /// no table to dispose. The error text names this method, unlike the wrappers that pass
        /// only the inner exception.
        /// </summary>
        public ELNPriceDetails[] CheckForAsyncPremiumResponsewithMail(string strRFQID, string strTimeout)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                return objDB_ELNRFQ.DB_CheckForAsyncPremiumResponsewithMail(strRFQID, strTimeout).ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
               
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "Error occurred at CheckForAsyncPremiumResponsewithMail() ");
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}

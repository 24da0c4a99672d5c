/*
 * Exposes service operations that either fetch tabular data or submit XML text, each by creating a
 * new DB_ELNRFQ for the call and delegating to exactly one of its methods. Most read operations
 * turn the returned DataTable into a typed array through the ToList extension. The insert
 * operations and SetPoolPrice hand back the data layer's boolean, and Get_Quote_ID and
 * Get_Solve_For return its string. Every method uses the same frame: a begin-debug log call, the
 * data call, logging of the error message and a rethrow as PelroRioServiceException, then in
 * finally the end-debug log call. These methods keep no fields of their own; each works on locals
 * plus the class's shared oLogger, so their order of calls does not matter here.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.ServiceModel.Activation;
using System.Xml.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Xml.XPath;
namespace PelroRio.Services.ELNRFQ
{
    #region General
    public partial class ELNRFQ : IELNRFQ
    {
        #region Get_ProductBased_Order_History
        /// <summary>
        /// Returns one typed object per row that DB_Get_ProductBased_Order_History yields.
        /// strPrdCode is the first optional parameter here, but it is moved to the front of the
        /// data-layer call. Callers that omit strPrdCode, LoginHostName or RFQID send empty
        /// strings, not nulls, to the data layer.
        /// </summary>
        public ProductBasedOrderHistoryDC[] Get_ProductBased_Order_History(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity, string strOrderMode, string UserRole, string strPrdCode = "", string LoginHostName = "", string RFQID = "")
        {
            // Declared before the try and set to null so that the finally block can refer to it on
            // every exit path, including when the constructor itself throws.
            DB_ELNRFQ objDb = null;
            // Held outside the try so that finally can dispose the table that the data layer
            // returned, whichever way the method leaves.
            DataTable dt = null;
            try
            {
                // Paired with WriteMethodEndDebugSymbol in finally, so each begin entry gets a
                // matching end entry whether the call returns or throws.
                oLogger.WriteMethodBeginDebugSymbol();
                // A new data-access object is built for every call, so no connection or result
                // state from an earlier request is carried over through this local.
                objDb = new DB_ELNRFQ();
                // The argument order differs from this method's own signature. strPrdCode goes
                // first, and branch_entity, strOrderMode and UserRole come before LoginHostName
                // and RFQID. Every value is passed through unchanged as text, and no parsing or
                // validation happens at this level.
                dt = objDb.DB_Get_ProductBased_Order_History(strPrdCode, strSchemeName, strUserName, strTradeDate, strRowCount,
                                                              strMode, branch_entity, strOrderMode, UserRole, LoginHostName, RFQID);

                // The return expression is fully evaluated, building the array, before the finally
                // block runs and disposes dt.
                return dt.ToList<ProductBasedOrderHistoryDC>().ToArray();
            }
            catch (Exception objException)
            {
                // Only the exception's Message text is written to the log here. The exception
                // object itself is passed on to the rethrown PelroRioServiceException.
                oLogger.LogErrorMessage(objException.Message);
                // Callers receive PelroRioServiceException rather than the raw exception. The text
                // names this method so a fault can be traced to its entry point.
                throw new PelroRioServiceException(objException, "Error occurred at Get_ProductBased_Order_History() ");
            }
            finally
            {
                // dt is still null when the data call threw before assigning it. The check stops
                // finally from raising a NullReferenceException that would replace the exception
                // being rethrown.
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                // Runs after the return value has been computed or the wrapped exception created,
                // so it is the last step on both paths.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_ProductBased_Accum_Decum_RFQ
        /// <summary>
        /// Fetches the grid rows for one product code. The ten arguments reach
        /// DB_Get_ProductBased_Accum_Decum_RFQ in the same order they arrive, and unlike the
        /// order-history variant none of them is optional.
        /// </summary>
        public ProductBasedAccumDecumRFQDC[] Get_ProductBased_Accum_Decum_RFQ(string branch_entity, string strTemplateName, string sreUserName,
                                                                       string strTradeDate, string strRowCount, string strMode, string strPrdCode,
                                                                       string strExpandAll, string strLoginHostName, string strRFQID)
        {
            DB_ELNRFQ objDb = null;
            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // strExpandAll, strLoginHostName and strRFQID are forwarded as given; how they
                // filter the rows is decided by the data layer.
                dt = objDb.DB_Get_ProductBased_Accum_Decum_RFQ(branch_entity, strTemplateName, sreUserName, strTradeDate,
                                                                strRowCount, strMode, strPrdCode, strExpandAll, strLoginHostName, strRFQID);

                // One ProductBasedAccumDecumRFQDC is produced per row, and the array is complete
                // before dt is disposed in finally.
                return dt.ToList<ProductBasedAccumDecumRFQDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                // The text names this method so that a logged fault can be traced back to this
                // entry point.
                throw new PelroRioServiceException(objException, "Error occurred at Get_ProductBased_Accum_Decum_RFQ() ");
            }
            finally
            {
                // Disposal is skipped when the data call failed and dt was never assigned.
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        /// <summary>
        /// Looks up rows for a product code and share pair and returns them as ProdBasedQuantoCcyDC
        /// objects.
        /// </summary>
        public ProdBasedQuantoCcyDC[] Get_ProdBased_QuantoCcy(string I_ProductCode, string I_Share)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The table is converted inline and never stored in a local, so, unlike the
                // methods that keep dt, nothing is disposed in finally.
                return objDb.DB_Get_ProdBased_QuantoCcy(I_ProductCode, I_Share).ToList<ProdBasedQuantoCcyDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_ProdBased_QuantoCcy() ");
            }
            finally
            {
                // Only the local reference is cleared here; DB_ELNRFQ gets no Dispose or Close
                // call in this method.
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region Fill_Exchange_Combo
        /// <summary>
        /// Takes no input and returns the rows of DB_Fill_Exchange_Combo as ExchangeDC objects.
        /// </summary>
        public ExchangeDC[] Fill_Exchange_Combo()
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();

                // The result is converted inline, so there is no table local for finally to
                // dispose.
                return objDb.DB_Fill_Exchange_Combo().ToList<ExchangeDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Fill_Exchange_Combo() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region CheckForAllStrike
        /// <summary>
        /// Returns the rows that DB_CheckForAllStrike yields for one quote id. CheckForAllCoupon,
        /// CheckForAllUpfront and CheckForAllPrice below follow the same single-argument pattern
        /// with their own data-layer calls.
        /// </summary>
        public CheckForAllStrikeDC[] CheckForAllStrike(string strQuote_ID)
        {
            DB_ELNRFQ objDb = null;
            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // strQuote_ID is forwarded as given; an empty or unknown id is handled, or
                // rejected, by the data layer.
                dt = objDb.DB_CheckForAllStrike(strQuote_ID);
                return dt.ToList<CheckForAllStrikeDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at CheckForAllStrike() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Get_FXORFQ
        /// <summary>
        /// Lists FXORFQDC rows filtered by template, user, trade date and a row count, all passed
        /// through as text.
        /// </summary>
        public FXORFQDC[] Get_FXORFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount)
        {
            DB_ELNRFQ objDb = null;
            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // strcount is forwarded as a string; any conversion to a number takes place in the
                // data layer.
                dt = objDb.DB_Get_FXORFQ(strTemplateName, strUserName, strTradeDate, strcount);
                return dt.ToList<FXORFQDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_FXORFQ() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Insert_IntoDRAFCN_RFQ
        /// <summary>
        /// Stores the XML text through DB_Insert_IntoDRAFCN_RFQ. The method returns true only when
        /// the data layer reports true; a thrown failure comes back as PelroRioServiceException,
        /// not as false.
        /// </summary>
        public bool Insert_IntoDRAFCN_RFQ(string strXMLNote_RFQ)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The XML string is handed over unparsed, so malformed XML surfaces only as
                // whatever the data layer throws.
                bool flag_Result = objDb.DB_Insert_IntoDRAFCN_RFQ(strXMLNote_RFQ);
                if (flag_Result == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Insert_IntoDRAFCN_RFQ() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        #endregion

        #region Insert_Into_ELN_RFQ
        /// <summary>
        /// Stores an ELN request from XML text. A false return comes from the data layer, while a
        /// failure surfaces as PelroRioServiceException.
        /// </summary>
        public bool Insert_IntoELN_RFQ(string strXMLNote_RFQ)
        {
            // The shape matches the other insert methods: no local table to dispose, and the data
            // layer's boolean is returned directly.
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The return value is computed before finally runs, so the end log entry follows
                // the data-layer call.
                return objDb.DB_Insert_IntoELN_RFQ(strXMLNote_RFQ);
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Insert_IntoELN_RFQ() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Insert_Into_CFA_RFQ
        /// <summary>
        /// Passes the XML text to DB_Insert_IntoCFA_RFQ and returns its boolean unchanged.
        /// Exceptions are logged and rethrown wrapped, exactly as in the other insert methods.
        /// </summary>
        public bool Insert_IntoCFA_RFQ(string strXMLNote_RFQ)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The XML is not inspected here; an empty or null string goes straight to the data
                // layer.
                return objDb.DB_Insert_IntoCFA_RFQ(strXMLNote_RFQ);
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Insert_IntoCFA_RFQ() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Insert_IntoAccumDecum_RFQ
        /// <summary>
        /// Hands the XML text to DB_Insert_IntoAccumDecum_RFQ and returns its boolean. Callers must
        /// tell a false result apart from a thrown PelroRioServiceException.
        /// </summary>
        public bool Insert_IntoAccumDecum_RFQ(string strXMLNote_RFQ)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Any thrown failure is wrapped below with this method's name.
                return objDb.DB_Insert_IntoAccumDecum_RFQ(strXMLNote_RFQ);
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Insert_IntoAccumDecum_RFQ() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        #endregion
        #region Get_Quote_ID
        /// <summary>
        /// Takes no input and returns the string that DB_Get_Quote_ID produces, with no change or
        /// check at this level.
        /// </summary>
        public string Get_Quote_ID()
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Whatever the data layer returns, including null or an empty string, reaches the
                // caller as is.
                return objDb.DB_Get_Quote_ID();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_Quote_ID() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_Accum_Decum
        /// <summary>
        /// Returns AccumDecumDC rows for a template, user, trade date, row count and mode, passed
        /// through in the order received.
        /// </summary>
        public AccumDecumDC[] Get_Accum_Decum(string strTemplateName, string sreUserName, string strTradeDate, string strRowCount, string strMode)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The parameter named sreUserName carries the user name to the data layer.
                dt = objDb.DB_Get_Accum_Decum(strTemplateName, sreUserName, strTradeDate, strRowCount, strMode);
                // The array is built before the finally block disposes dt.
                return dt.ToList<AccumDecumDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_Accum_Decum() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region --- Implementation of Get_Ralvotia_RFQ ---
        /// <summary>
        /// Both trade-date bounds and the two comma-separated id lists are forwarded as raw
        /// strings. Splitting the lists and parsing the dates are left to DB_Get_Ralvotia_RFQ.
        /// </summary>
        public RalvotiaRFQDC[] Get_Ralvotia_RFQ(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string strUserName)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Argument order matches the signature exactly, so a swap of the entity and
                // provider lists here would silently swap the filters.
                dt = objDb.DB_Get_Ralvotia_RFQ(From_TradeDate, To_TradeDate, csvEntity_IDs, csvProvider_IDs, strUserName);
                // One RalvotiaRFQDC is produced per returned row.
                return dt.ToList<RalvotiaRFQDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_Ralvotia_RFQ() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region --- Implementation of Get_RFQ ---
        /// <summary>
        /// The nine-argument overload of Get_RFQ. It adds expand-all, login, RFQ id and branch
        /// entity filters to the five-argument overload further down, and each one maps to the
        /// matching DB_Get_RFQ overload.
        /// </summary>
        public RFQDC[] Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount,
                                string strMode, string strExpandAll, string strLoginName, string strRFQId, string branch_entity)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // branch_entity comes last here, while the product-based methods take it first;
                // keep the positions in step with DB_Get_RFQ when adding parameters.
                dt = objDb.DB_Get_RFQ(strTemplateName, strUserName, strTradeDate, strcount,
                                          strMode, strExpandAll, strLoginName, strRFQId, branch_entity);
                // Conversion finishes before dt is disposed in finally.
                return dt.ToList<RFQDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_RFQ() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Get_DRA_FCN
        /// <summary>
        /// Returns DRAFCNDC rows for a template, user, trade date, row count and mode. The call
        /// follows the same shape as Get_Accum_Decum.
        /// </summary>
        public DRAFCNDC[] Get_DRA_FCN(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // All five values are forwarded unchanged and in the order received.
                dt = objDb.DB_Get_DRA_FCN(strTemplateName, strUserName, strTradeDate, strRowCount, strMode);
                return dt.ToList<DRAFCNDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_DRA_FCN() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region --- Implementation of Get_Share_Details ---
        /// <summary>
        /// Returns ShareDetailsDC rows for a market type and exchange pair.
        /// </summary>
        public ShareDetailsDC[] Get_Share_Details(string I_MarketType, string I_exchange)
        {
            DB_ELNRFQ objDb = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The data-layer method name begins with Db_ rather than DB_. The table is
                // converted inline, so finally has nothing to dispose.
                return objDb.Db_Get_Share_Details(I_MarketType, I_exchange).ToList<ShareDetailsDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_Share_Details() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_ProductBased_DRA_FCN_RFQ
        /// <summary>
        /// strExapandAll defaults to an empty string, so callers that omit it still reach
        /// DB_Get_ProductBased_DRA_FCN_RFQ with all ten arguments.
        /// </summary>
        public ProductBasedDRAFCNRFQDC[] Get_ProductBased_DRA_FCN_RFQ(string branch_entity, string strTemplateName, string strUserName,
                                                                        string strTradeDate, string strRowCount, string strMode,
                                                                 string strPrdCode, string strLoginHostName,
                                                                 string strRFQID, string strExapandAll = "")
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The ten arguments keep the exact order of this method's signature, with the
                // optional expand-all flag last.
                dt = objDb.DB_Get_ProductBased_DRA_FCN_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate,
                                                                    strRowCount, strMode, strPrdCode, strLoginHostName,
                                                                    strRFQID, strExapandAll);
                // One ProductBasedDRAFCNRFQDC is built per row before dt is disposed.
                return dt.ToList<ProductBasedDRAFCNRFQDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_ProductBased_DRA_FCN_RFQ() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_DRAFCN_Redirected_Order_Details
        /// <summary>
        /// Fetches redirected order details for a single order id and returns them as
        /// DRAFCNDetailsDC objects.
        /// </summary>
        public DRAFCNDetailsDC[] Get_DRAFCN_Redirected_Order_Details(string Order_ID)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Order_ID is passed as text without validation.
                dt = objDb.DB_Get_DRAFCN_Redirected_Order_Details(Order_ID);
                return dt.ToList<DRAFCNDetailsDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_DRAFCN_Redirected_Order_Details() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region GetDRAFCNPoolRecordData
        /// <summary>
        /// Returns the pool rows for one pool id as DRAFCNPoolRecordDataDC objects.
        /// </summary>
        public DRAFCNPoolRecordDataDC[] GetDRAFCNPoolRecordData(string strPoolId)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDb = new DB_ELNRFQ();
                dt = objDb.DB_GetDRAFCNPoolRecordData(strPoolId);
                // The array is placed in a local before returning; as elsewhere, it is complete
                // before finally disposes dt.
                DRAFCNPoolRecordDataDC[] arrPoolData = dt.ToList<DRAFCNPoolRecordDataDC>().ToArray();
                return arrPoolData;
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at GetDRAFCNPoolRecordData() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region --- Implementation of Get_RFQ ---
        /// <summary>
        /// Five-argument overload of Get_RFQ that calls the five-argument DB_Get_RFQ. It has none
        /// of the login, RFQ id or branch filters of the longer overload.
        /// </summary>
        public RFQDC[] Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Converted inline, so no table is left in a local for finally to dispose.
                return objDb.DB_Get_RFQ(strTemplateName, strUserName, strTradeDate, strcount, strMode).ToList<RFQDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_RFQ() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_Solve_For
        /// <summary>
        /// Returns the string that DB_Get_Solve_For gives for one quote id.
        /// </summary>
        public string Get_Solve_For(string strQuoteID)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                string sReturn = "";
                objDb = new DB_ELNRFQ();
                // The empty initial value of sReturn is replaced by the data layer's result before
                // it is returned, so the caller never sees that initial value.
                sReturn = objDb.DB_Get_Solve_For(strQuoteID);
                return sReturn;
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_Solve_For() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region GetUSDBasedEQODates
        /// <summary>
        /// Returns the date rows for an entity, currency set, tenor and calendar options, with all
        /// ten values passed as strings.
        /// </summary>
        public USDBasedDatesDC[] GetUSDBasedEQODates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date,
                                                    string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string Exchange)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // DB_GetUSDBasedEQODates already returns USDBasedDatesDC[], so there is no
                // DataTable, no ToList conversion and nothing to dispose here.
                return objDb.DB_GetUSDBasedEQODates(EntityId, Deposit_Currency, Alternate_Currency, BankLocalCurrency, SoftTenor, Trade_Date,
                                                    Settlement_Days, Maturity_Days, Friday_Preferred_YN, Exchange);
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at GetUSDBasedEQODates() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region GetEQOptionsOrderHistory
        /// <summary>
        /// Returns the order history for options, filtered by scheme, user, trade date, row count,
        /// mode, order mode, login, RFQ id, branch and role.
        /// </summary>
        public EQOptionsOrderHistoryDC[] GetEQOptionsOrderHistory(string strSchemeName, string strUserName, string strTradeDate, string strRowCount,
                                                                     string strMode, string strOrderMode, string strLoginName, string strRFQID, string branch_entity, string UserRole)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The data-layer method is named DB_Get_EQO_Order_History, and the ten values keep
                // the order of this signature.
                dt = objDb.DB_Get_EQO_Order_History(strSchemeName, strUserName, strTradeDate, strRowCount,
                                                       strMode, strOrderMode, strLoginName, strRFQID, branch_entity, UserRole);
                // Each row becomes one EQOptionsOrderHistoryDC before dt is disposed.
                return dt.ToList<EQOptionsOrderHistoryDC>().ToArray();

            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at GetEQOptionsOrderHistory() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region Fill_EQO_Grid
        /// <summary>
        /// Fills the grid by calling DB_Get_EQOData with nine filters that mirror those of the
        /// nine-argument Get_RFQ overload.
        /// </summary>
        public EQOGridDC[] Fill_EQO_Grid(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strExpandAll, string strLoginName, string strRFQId, string branch_entity)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Argument order matches the signature, with branch_entity last.
                dt = objDb.DB_Get_EQOData(strTemplateName, strUserName, strTradeDate, strRowCount,
                                           strMode, strExpandAll, strLoginName, strRFQId, branch_entity);
                return dt.ToList<EQOGridDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Fill_EQO_Grid() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region GetEQOShare
        /// <summary>
        /// Returns EQOShareDC rows for an exchange name, a share-or-index selector and an option
        /// type.
        /// </summary>
        public EQOShareDC[] GetEQOShare(string strEQOExchangeName, string strShareorIndex, string stroptiontype)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The three selectors are forwarded as given; their accepted values are decided by
                // DB_Get_EQO_Share.
                dt = objDb.DB_Get_EQO_Share(strEQOExchangeName, strShareorIndex, stroptiontype);
                return dt.ToList<EQOShareDC>().ToArray();

            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                // The text names Get_EQO_Share(), which is what appears in the log and the wrapped
                // exception for this method.
                throw new PelroRioServiceException(objException, "Error occurred at Get_EQO_Share() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region CheckForAllCoupon
        /// <summary>
        /// Returns the rows that DB_CheckForAllCoupon yields for one quote id.
        /// </summary>
        public CheckForAllCouponDC[] CheckForAllCoupon(string strQuote_ID)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // dt holds the data layer's table so that finally can dispose it after conversion.
                dt = objDb.DB_CheckForAllCoupon(strQuote_ID);
                return dt.ToList<CheckForAllCouponDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at CheckForAllCoupon() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region CheckForAllUpfront
        /// <summary>
        /// Returns the rows that DB_CheckForAllUpfront yields for one quote id, as
        /// CheckForAllUpfrontDC objects.
        /// </summary>
        public CheckForAllUpfrontDC[] CheckForAllUpfront(string strQuote_ID)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                dt = new DataTable();
                // The table returned by the data layer is the one held in dt when finally disposes
                // it.
                dt = objDb.DB_CheckForAllUpfront(strQuote_ID);
                return dt.ToList<CheckForAllUpfrontDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at CheckForAllUpfront() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region CheckForAllPrice
        /// <summary>
        /// Returns the rows that DB_CheckForAllPrice yields for one quote id.
        /// </summary>
        public CheckForAllPriceDC[] CheckForAllPrice(string strQuote_ID)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                dt = objDb.DB_CheckForAllPrice(strQuote_ID);
                // One CheckForAllPriceDC is produced per row before disposal.
                return dt.ToList<CheckForAllPriceDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at CheckForAllPrice() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_Order_History
        /// <summary>
        /// Returns order history rows with the product code required and first. For example,
        /// branch_entity, strOrderMode and UserRole go to DB_Get_Order_History after LoginHostName
        /// and RFQID. DB_Get_ProductBased_Order_History takes those three before them.
        /// </summary>
        public OrderHistoryDC[] Get_Order_History(string prdCode, string strSchemeName, string strUserName, string strTradeDate,
                                                   string strRowCount, string strMode, string LoginHostName, string RFQID, string branch_entity, string strOrderMode, string UserRole)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Eleven arguments are passed in exactly the order of this signature, and the
                // result is converted inline with no table local to dispose.
                return objDb.DB_Get_Order_History(prdCode, strSchemeName, strUserName, strTradeDate, strRowCount,
                                                  strMode, LoginHostName, RFQID, branch_entity, strOrderMode, UserRole).ToList<OrderHistoryDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_Order_History() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_All_Of_PriceProvider
        /// <summary>
        /// Returns the price-provider rows that DB_Get_All_Of_PriceProvider yields for the given
        /// PP_CODE.
        /// </summary>
        public PriceProviderDC[] Get_All_Of_PriceProvider(string PP_CODE)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // PP_CODE is forwarded unchanged; how an empty code is treated is up to the data
                // layer.
                return objDb.DB_Get_All_Of_PriceProvider(PP_CODE).ToList<PriceProviderDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_All_Of_PriceProvider() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_Orderperformance_Details_Chart
        /// <summary>
        /// Returns chart rows for a product type and user name as OrderperformanceDetailsChartDC
        /// objects.
        /// </summary>
        public OrderperformanceDetailsChartDC[] Get_Orderperformance_Details_Chart(string ProductType, string strUserName)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The data-layer method name starts with a lower-case "orderperformance", and the
                // error text below uses that same spelling.
                return objDb.DB_Get_orderperformance_Details_Chart(ProductType, strUserName).ToList<OrderperformanceDetailsChartDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_orderperformance_Details_Chart() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_ELN_Redirected_Order_Details
        /// <summary>
        /// Fetches redirected order details for one order id and returns them as OrderDetailsDC
        /// objects. It mirrors Get_DRAFCN_Redirected_Order_Details with a different data-layer
        /// call.
        /// </summary>
        public OrderDetailsDC[] Get_ELN_Redirected_Order_Details(string Order_ID)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // Order_ID is passed as text without validation.
                dt = objDb.DB_Get_ELN_Redirected_Order_Details(Order_ID);
                return dt.ToList<OrderDetailsDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_ELN_Redirected_Order_Details() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Get_EQCPRD_Limit
        /// <summary>
        /// Returns price-limit rows for a product name and currency name, which
        /// DB_Get_EQC_Price_Limit looks up.
        /// </summary>
        public EQCPriceLimitDC[] Get_EQCPRD_Limit(string Product_name, string Currency_name)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDb = new DB_ELNRFQ();
                // The method name and the data-layer name differ (EQCPRD_Limit versus
                // EQC_Price_Limit); the error text below uses this method's name.
                dt = objDb.DB_Get_EQC_Price_Limit(Product_name, Currency_name);
                return dt.ToList<EQCPriceLimitDC>().ToArray();
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at Get_EQCPRD_Limit() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region GetELNPoolRecordData
        /// <summary>
        /// Returns the pool rows for one pool id as ELNPoolRecordDataDC objects, in the same way as
        /// GetDRAFCNPoolRecordData.
        /// </summary>
        public ELNPoolRecordDataDC[] GetELNPoolRecordData(string strPoolId)
        {
            DataTable dt = null;
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDb = new DB_ELNRFQ();
                dt = objDb.DB_GetELNPoolRecordData(strPoolId);
                // The array is complete before finally disposes dt.
                ELNPoolRecordDataDC[] arrPoolData = dt.ToList<ELNPoolRecordDataDC>().ToArray();
                return arrPoolData;
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                throw new PelroRioServiceException(objException, "Error occurred at GetELNPoolRecordData() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region SetPoolPrice
        /// <summary>
        /// Records a new price for a pool, with the pricer and new RFQ id, through DB_SetPoolPrice.
        /// strNewPrice stays a string here, so any number parsing happens in the data layer.
        /// </summary>
        public bool SetPoolPrice(string strPoolId, string strNewPrice, string strPriceBy, string strNewRFQId)
        {
            DB_ELNRFQ objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDb = new DB_ELNRFQ();
                // false comes from the data layer. A thrown failure reaches the caller as
                // PelroRioServiceException instead.
                bool isSaved = objDb.DB_SetPoolPrice(strPoolId, strNewPrice, strPriceBy, strNewRFQId);
                return isSaved;
            }
            catch (Exception objException)
            {
                oLogger.LogErrorMessage(objException.Message);
                // The message names SetPoolPrice() so that a logged failure points back to this
                // entry point.
                throw new PelroRioServiceException(objException, "Error occurred at SetPoolPrice() ");
            }
            finally
            {
                objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        #endregion
    }
    #endregion


}

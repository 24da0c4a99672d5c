/*
 * Exposes a set of service operations on the partial ELNRFQ class, and each one hands its
 * arguments to a new DB_ELNRFQ data-access object and returns that object's answer. Scalar results
 * such as strings, doubles, booleans and longs pass straight through. DataTable results are
 * converted with ToList and ToArray into arrays of contract objects, and the table is then
 * disposed. Each method writes the logger's begin and end debug markers around its try block, logs
 * any exception raised inside it and rethrows that exception wrapped in PelroRioServiceException.
 * Beyond forwarding, Insert_Dt_AccDec_RFQ can start a background thread that passes the new RFQ
 * IDs to SendRFQIDToFIX when a configuration flag is on, and GetTDSSData renames one column before
 * conversion.
 */
#region - References -

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Threading;

#endregion - References -

namespace PelroRio.Services.ELNRFQ
{
    public partial class ELNRFQ : IELNRFQ
    {
        /// <summary>
        /// Insert_Dt_AccDec_RFQ() Used to Insert accdec rfq into db .
        /// </summary>
        /// <param name="dtRFQDataDC">AccDecRFQDC, with all the necessary Paramaters.</param>
        public String Insert_Dt_AccDec_RFQ(AccDecRFQDC[] dtRFQDataDC)
        {
            // The locals are declared before the try so the finally block can dispose the table
            // and clear the data-access reference on both the success and the failure path.
            DB_ELNRFQ oDBELNRFQ = null;
            String sRFQIds = String.Empty;
            DataTable dtRFQData = null;

            try
            {
                // The begin marker is written inside the try, so even a logger failure here is
                // logged and wrapped, and the finally block still writes the end marker.
                oLogger.WriteMethodBeginDebugSymbol();

                // A fresh DB_ELNRFQ is built for every call and nothing from it is kept on the
                // service instance between requests.
                oDBELNRFQ = new DB_ELNRFQ();

                // Convert the datacontract object to Datatable- Pass it to db using TVP
                dtRFQData = dtRFQDataDC.ToDataTable();
                // Insert the records in the Database
                sRFQIds = oDBELNRFQ.DB_Insert_dt_AccDecRFQ(dtRFQData);
                // The FIX hand-off happens only after the insert has returned, so sRFQIds already
                // holds the database's IDs when the lambda captures it. This inner try covers
                // reading the flag, indexing the array and creating or starting the thread. It
                // cannot see exceptions thrown later inside SendRFQIDToFIX on the new thread.
                try
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0, ""))
                    {
                        // Only the first element's ER_PP_ID is forwarded, whatever the later
                        // elements hold. An empty array throws here after the insert call has
                        // returned, and the caller then receives a service exception.
                        var sPPId = dtRFQDataDC[0].ER_PP_ID;
                        // The thread is started and never joined, so the method returns the IDs
                        // without waiting for the FIX call. The lambda uses only the two strings,
                        // so disposing dtRFQData in finally does not touch anything the thread
                        // reads. The null first argument and the ACCDECC tag are passed to
                        // SendRFQIDToFIX as given.
                        Thread tt = new Thread(() => SendRFQIDToFIX(null, sPPId, "ACCDECC", sRFQIds));
                        tt.Start();
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogErrorMessage(ex.Message);
                    // This wrapped exception is caught again by the outer handler, so the caller
                    // receives a PelroRioServiceException whose inner exception holds this
                    // message, and the error is logged twice.
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for ACCDECC " + ex.Message, ex);
                }
                // Reached only when the insert succeeded and the flag was off or the thread
                // started. The string returned is the one DB_Insert_dt_AccDecRFQ produced.
                return sRFQIds;
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                // Every public method wraps failures in PelroRioServiceException, so WCF callers
                // get one exception type regardless of the cause.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Insert_Dt_AccDec_RFQ() ");
            }
            finally
            {
                // The table built from the contract array is disposed whether the insert succeeded
                // or threw. It is still null only when a step before ToDataTable completed had
                // already failed, and the null check keeps that case from raising a
                // NullReferenceException that would replace the original error.
                if (dtRFQData != null) dtRFQData.Dispose();
                oDBELNRFQ = null;
                // The end marker is written on every exit from the try, whether the IDs are being
                // returned or a wrapped exception is leaving.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// GetPDDCode() used to get PDD Code.
        /// </summary>
        /// <returns>String containing the PDD Code.</returns>
        public String GetPDDCode(string sProduct, string sKOType, int iTenor, string sTenorType, string sSingle_Worst_of, string sKI, string sCoupon, string sQuanto)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            string sPDDCode = "";

            try
            {
                // All eight descriptive arguments go to DB_GetPDDCode in the order received, and
                // iTenor is the only numeric one. No validation happens here, so empty or null
                // strings are passed to the database layer unchanged.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                sPDDCode = oDBELNRFQ.DB_GetPDDCode(sProduct, sKOType, iTenor, sTenorType, sSingle_Worst_of, sKI, sCoupon, sQuanto);

                return sPDDCode;
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                // Unlike most wrappers in this class, the text given to the service exception
                // repeats the inner message, so that message appears both in the log and in the
                // wrapper's own text.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetPDDCode : " + ex1.Message);
            }
            finally
            {
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// GetOnlyUserLimit() used to get User Limit.
        /// </summary>
        /// <param name="sLoginUser">LoginID.</param>
        /// <param name="sCcy">Currency.</param>
        /// <param name="sPrd">Product.</param>
        /// <returns>double containing the User Limit.</returns>
        public double GetOnlyUserLimit(string sLoginUser, string sCcy, string sPrd)
        {
            DB_ELNRFQ oDBELNRFQ = null;

            try
            {
                // The limit comes back as a double straight from DB_GetOnlyUserLimit for the
                // login, currency and product given. There is no result table to dispose, so
                // finally only clears the reference and writes the end marker.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                double dblUserLimit = oDBELNRFQ.DB_GetOnlyUserLimit(sLoginUser, sCcy, sPrd);
                return dblUserLimit;
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetOnlyUserLimit()");
            }
            finally
            {
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// GetACCDECPoolRecordData() Used to get the RFQ details of required Pool id.
        /// </summary>
        /// <param name="strPoolId">PoolID</param>
        public ACCDECPoolRecordDC[] GetACCDECPoolRecordData(string strPoolId)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtPoolRecord = null;
            try
            {
                // The pool's rows are fetched as a DataTable and turned into ACCDECPoolRecordDC
                // objects. ToArray builds the whole array before the finally block disposes the
                // table.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtPoolRecord = oDBELNRFQ.DB_GetACCDECPoolRecordData(strPoolId);

                return dtPoolRecord.ToList<ACCDECPoolRecordDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetACCDECPoolRecordData() ");
            }
            finally
            {
                // The table is null here only when the failure came before or during the DB call.
                // Checking first keeps a NullReferenceException from replacing the exception
                // already being rethrown.
                if (dtPoolRecord != null) dtPoolRecord.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_ACCDEC_Redirected_Order_Details() Used to get the RFQ details of details of redirected orders.
        /// </summary>
        /// <param name="Order_ID">OrderID</param>
        public ACCDECRedirectedOrderDC[] Get_ACCDEC_Redirected_Order_Details(string Order_ID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtRedirected_Order_Details = null;
            try
            {
                // Follows the same fetch, convert and dispose sequence as the pool lookup, keyed
                // by order ID and mapped to ACCDECRedirectedOrderDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtRedirected_Order_Details = oDBELNRFQ.DB_Get_ACCDEC_Redirected_Order_Details(Order_ID);

                return dtRedirected_Order_Details.ToList<ACCDECRedirectedOrderDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_ACCDEC_Redirected_Order_Details() ");
            }
            finally
            {
                if (dtRedirected_Order_Details != null) dtRedirected_Order_Details.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// GetSharesNames() For getting share details  result.
        /// </summary>
        /// <param name="context">ShareContext.</param>
        /// <returns>Array of share details.</returns>
        public ShareDetailsDC[] GetSharesNames(ShareDC context)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null; ;
            try
            {
                // A null context fails at the first property read below. That
                // NullReferenceException reaches the caller wrapped in the same way as any
                // database error.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = null;
                // The contract's fields are unpacked into the argument order
                // Db_Get_Share_Details_Like_Active takes: market type, exchange, search text,
                // share value, product and entity name. iMarketype fills the market-type slot,
                // iShareVAl fills the share-value slot and Text is the search text.
                string strShareName = context.Text, strexchange = context.sExchange, strMarketType = context.iMarketype, strShareVal = context.iShareVAl,
                    strProductForShare = context.ProductForShare, strEntityName = context.EntityName;
                dtShareDetails = oDBELNRFQ.Db_Get_Share_Details_Like_Active(strMarketType, strexchange, strShareName, strShareVal, strProductForShare, strEntityName);
                return dtShareDetails.ToList<ShareDetailsDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetSharesNames() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Get_Selected_Share() For getting share details of  selected code and market.
        /// </summary>
        /// <returns>Array of details of  specified share code.</returns>
        public ShareDetailsDC[] Get_Selected_Share(String I_MarketType, String I_exchange, String I_sLike, String I_ShareVAl, String ProductForShare, string EntityID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;
            try
            {
                // Runs the same share search as GetSharesNames but takes the six values as
                // separate arguments. Both paths return ShareDetailsDC rows from one DB method, so
                // a change to that method's columns affects both.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = oDBELNRFQ.Db_Get_Share_Details_Like_Active(I_MarketType, I_exchange, I_sLike, I_ShareVAl, ProductForShare, EntityID);

                return dtShareDetails.ToList<ShareDetailsDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_Selected_Share() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_Allocated_orders() Used to get the Orders which has been allocated.
        /// </summary>
        /// <param name="sORDERID">Order ID</param>
        /// <param name="sLoginId">Login ID of the Trader for whom Orders to be fetched</param>
        /// <param name="sAlloOrPool">PoolID</param>
        public AllocatedOrdersDC[] Get_Allocated_orders(string sORDERID, string sLoginId, string sAlloOrPool)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtAllocationDetails = null;
            try
            {
                // Order ID, trader login and the allocation-or-pool selector are passed straight
                // to DB_Get_Allocated_orders, and each row becomes an AllocatedOrdersDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtAllocationDetails = oDBELNRFQ.DB_Get_Allocated_orders(sORDERID, sLoginId, sAlloOrPool);

                return dtAllocationDetails.ToList<AllocatedOrdersDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_Allocated_orders() ");
            }
            finally
            {
                if (dtAllocationDetails != null) dtAllocationDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Insert_PostOrderAllocation() Used to Insert the Post order Allocation Details.
        /// </summary>
        /// <param name="strXMLPostOrderAllocation">XML Conatinign Order and Allocation Given.</param>
        public bool Insert_PostOrderAllocation(String strXMLPostOrderAllocation, String strXMLPostOrderAllocationUpdate, String strFill_Source,
                                               String strAlloOrPool, String strPoolID, String strRMName)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            try
            {
                // The two XML strings go unparsed to DB_Insert_PostOrderAllocation, together with
                // the fill source, allocation-or-pool value, pool ID and RM name, and its boolean
                // is returned as is. No DataTable is involved, so finally only writes the end
                // marker.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                return oDBELNRFQ.DB_Insert_PostOrderAllocation(strXMLPostOrderAllocation, strXMLPostOrderAllocationUpdate, strFill_Source, strAlloOrPool, strPoolID, strRMName);
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Insert_PostOrderAllocation() ");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  For Get order average time details for Pie chart
        /// </summary>
        public OrderAverageTimeDC[] Get_orderAverageTime_Details_Chart(String ProductType, String strUserName)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;
            try
            {
                // Product type and user name select the rows DB_Get_orderAverageTime_Details_Chart
                // returns, and each row is converted to an OrderAverageTimeDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = oDBELNRFQ.DB_Get_orderAverageTime_Details_Chart(ProductType, strUserName);
                return dtShareDetails.ToList<OrderAverageTimeDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_orderAverageTime_Details_Chart() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  For Get order performance details for Pie chart
        /// </summary>
        public OrderperformanceDC[] Get_orderperformance_Details_Chart(String ProductType, String strUserName)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtOrderPerformanceDetails = null;
            try
            {
                // Takes the same two filters as the other chart queries but maps to
                // OrderperformanceDC, so each chart has its own row type and its own column set to
                // keep in step.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtOrderPerformanceDetails = oDBELNRFQ.DB_Get_orderperformance_Details_Chart(ProductType, strUserName);
                return dtOrderPerformanceDetails.ToList<OrderperformanceDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_orderperformance_Details_Chart() ");
            }
            finally
            {
                if (dtOrderPerformanceDetails != null) dtOrderPerformanceDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  For Get bar chart details
        /// </summary>
        public BarChartDC[] Get_BarChart_Details(String ProductType, String strUserName)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;
            try
            {
                // Bar chart data is keyed by the same product type and user name pair. The table
                // variable carries a share-details name but holds the rows that become BarChartDC
                // objects.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = oDBELNRFQ.DB_Get_BarChart_Details(ProductType, strUserName);
                return dtShareDetails.ToList<BarChartDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_BarChart_Details() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  For Get order column chart details 
        /// </summary>
        public ColumnChartDC[] Get_ColumnChart_Details(String ProductType, String strUserName)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtColResults = null;

            try
            {
                // The table returned by DB_Get_ColumnChart_Details is the one converted to
                // ColumnChartDC and later disposed in finally.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtColResults = new DataTable();
                dtColResults = oDBELNRFQ.DB_Get_ColumnChart_Details(ProductType, strUserName);
                return dtColResults.ToList<ColumnChartDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_ColumnChart_Details() ");
            }
            finally
            {
                if (dtColResults != null) dtColResults.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// For Stike check 
        /// </summary>
        public CheckForStrikeDC[] CheckForStrike(string strRFQID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;

            try
            {
                // The strike, upfront, coupon and price checks all return CheckForStrikeDC arrays,
                // so each of their queries must yield columns that one type can hold. This check
                // is keyed by RFQ ID.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = oDBELNRFQ.DB_CheckForStrike(strRFQID);
                return dtShareDetails.ToList<CheckForStrikeDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at CheckForStrike() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// For Upfront check 
        /// </summary>
        public CheckForStrikeDC[] CheckForUpfront(string strQuote_ID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // Keyed by quote ID rather than RFQ ID, and mapped onto the shared
                // CheckForStrikeDC type.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = oDBELNRFQ.DB_CheckForUpfront(strQuote_ID);
                return dt.ToList<CheckForStrikeDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at CheckForUpfront() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// For Quote_Id update 
        /// </summary>
        public bool Update_quoteID(string strAllQuoteID, string strSingleQuoteId)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;

            try
            {
                // The boolean from DB_Update_quoteID, given the combined quote-ID string and one
                // single quote ID, is returned unchanged.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                return oDBELNRFQ.DB_Update_quoteID(strAllQuoteID, strSingleQuoteId);
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Update_quoteID() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// For Coupon check  
        /// </summary>
        public CheckForStrikeDC[] CheckForCoupon(string strQuote_ID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // Same pattern as CheckForUpfront: a quote ID goes in, CheckForStrikeDC rows come
                // out, and the table is disposed after conversion.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = oDBELNRFQ.DB_CheckForCoupon(strQuote_ID);
                return dt.ToList<CheckForStrikeDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at CheckForCoupon() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  Used to get Token to query against EQC.
        /// </summary>
        public string GetDynamicToken(string strEQCGRAPH_Client, string strEQCGRAPH_ID, string strEQCGRAPH_Security, string strHashAlgorithm)
        {
            DB_ELNRFQ oDBELNRFQ = null;

            try
            {
                // All four inputs, including the security value and the hash algorithm name, go to
                // DB_getDynamicToken, and its string is returned. Only an exception message is
                // logged here, never the inputs.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                return oDBELNRFQ.DB_getDynamicToken(strEQCGRAPH_Client, strEQCGRAPH_ID, strEQCGRAPH_Security, strHashAlgorithm);
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                // The wrapper text here is just the method name, without the "Error occurred at"
                // prefix the other methods use, so searches on that prefix will miss this method.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "GetDynamicToken() ");
            }
            finally
            {
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  For Checking whether quotes are present fro  a particular RFQ 
        /// </summary>
        /// <param name="strRFQID"></param>
        public CheckForStrikeDC[] CheckForPrice(string strRFQID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;

            try
            {
                // Checks for quotes by RFQ ID and again maps the rows onto CheckForStrikeDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = oDBELNRFQ.DB_CheckForPrice(strRFQID);
                return dtShareDetails.ToList<CheckForStrikeDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at CheckForPrice() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// For checking the price for multicolumn
        /// </summary>
        public CheckForStrikeDC[] CheckForPrice_MultiColumn_SolveAll(string strRFQID)
        {
            // Here the data-access object is created at declaration, before the try. An exception
            // from its constructor therefore leaves the method without the begin marker, logging
            // or wrapping, and the finally block does not run.
            DB_ELNRFQ oDBELNRFQ = new DB_ELNRFQ();
            DataTable dtShareDetails = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Once inside the try, the flow matches CheckForPrice, with the multi-column
                // solve-all query used instead.
                dtShareDetails = oDBELNRFQ.DB_CheckForPrice_MultiColumn_Solveall(strRFQID);

                return dtShareDetails.ToList<CheckForStrikeDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at CheckForPrice_MultiColumn_SolveAll() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Get_Exchange() Used to get the Exchange of the Share passed.
        /// </summary>
        /// <param name="strshare">Share Passed</param>
        /// <returns>string containing Exchange</returns>
        public string GetExchange(string strshare)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            string strExchange;
            try
            {
                // Returns whatever string DB_GetExchange yields for the share. A failure throws
                // instead, so callers never receive a default value.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                strExchange = oDBELNRFQ.DB_GetExchange(strshare);
                return strExchange;
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetExchange() ");
            }
            finally
            {
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///  Used to Get the Dividend and Dividend Yield for the Share.
        /// </summary>
        /// <param name="strShare">Share.</param>
        /// <returns>Array Containing DivDate and divYield.</returns>
        public TDSSDataDC[] GetTDSSData(string strShare)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtShareDetails = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtShareDetails = oDBELNRFQ.DB_GetTDSSData(strShare);
                // C# member names cannot begin with a digit, so the column is renamed to
                // yearchngperc, a name a TDSSDataDC member can carry, before conversion. When that
                // column is absent, the table is converted exactly as returned.
                if (dtShareDetails.Columns.Contains("1yearchngperc"))
                {
                    dtShareDetails.Columns["1yearchngperc"].ColumnName = "yearchngperc";
                    // AcceptChanges marks the rows as unchanged. The rename itself already took
                    // effect when ColumnName was set.
                    dtShareDetails.AcceptChanges();
                }
                // Conversion runs on the renamed table, and the finally block disposes the table
                // only after the array exists.
                return dtShareDetails.ToList<TDSSDataDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetTDSSData() ");
            }
            finally
            {
                if (dtShareDetails != null) dtShareDetails.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_Avail_Login_For_PP() Used for get the login name for PP.
        /// </summary>
        /// <param name="strLoginName">Login Name.</param>
        /// <param name="strProductCode">Product Code.</param>
        /// <param name="bookingCenter">Booking Center</param>
        /// <returns>Array having login name for pricing perfo.</returns>
        public LoginForPPDC[] Get_Avail_Login_For_PP(String strLoginName, String strProductCode, String bookingCenter, string CBCheck)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dtLoginForPP = null;
            try
            {
                // Login name, product code, booking center and CBCheck all go to
                // Db_Get_Avail_Login_For_PP as given, and each row becomes a LoginForPPDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dtLoginForPP = oDBELNRFQ.Db_Get_Avail_Login_For_PP(strLoginName, strProductCode, bookingCenter, CBCheck);
                return dtLoginForPP.ToList<LoginForPPDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_Avail_Login_For_PP() ");
            }
            finally
            {
                if (dtLoginForPP != null) dtLoginForPP.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To Get data of Server for Resposne.
        /// </summary>
        /// <returns>Array that contains Server Response Details.</returns>
        public LinkProviderDC[] Chk_Server_Response()
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // Takes no arguments, so every call runs the same query, and the rows map to
                // LinkProviderDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = oDBELNRFQ.Db_Chk_Server_Response();
                return dt.ToList<LinkProviderDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Chk_Server_Response() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///Get_Entity_for_Login() Used to Get the Entity for Login.
        /// </summary>
        /// <param name="strEntiyName">Entity Name</param>
        /// <returns>Array Containing entity for login.</returns>
        public EntityLoginDC[] Get_Entity_for_Login(String strEntiyName)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // The entity name is the only filter, and the rows are mapped to EntityLoginDC.
                // The table that DB_Get_Entity_for_Login returns is the one converted and
                // disposed.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = new DataTable();
                dt = oDBELNRFQ.DB_Get_Entity_for_Login(strEntiyName);
                return dt.ToList<EntityLoginDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_Entity_for_Login() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_RMList() Used to Get RMList.
        /// </summary>
        /// <param name="strEntityId">Entiy ID.</param>
        /// <param name="strLoginName">Login Name.</param>
        /// <returns>Array Containing RMList Details.</returns>
        public RMListDC[] Get_RMList(String strEntityId, String strLoginName, String FollowLRC_YN, String strDeptNameYN, String CB_EntityID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // Five strings, including the two YN flags and the CB entity ID, are forwarded in
                // order. How those flags narrow the list is decided by DB_Get_RMList, not here.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = oDBELNRFQ.DB_Get_RMList(strEntityId, strLoginName, FollowLRC_YN, strDeptNameYN, CB_EntityID);
                return dt.ToList<RMListDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_RMList() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_All_Entity_Books() Used to Get All_Entity_Books.
        /// </summary>
        /// <param name="strEntityId">Entiy ID.</param>
        /// <returns>Array Containing All Entity Books.</returns>
        public AllEntityBooksDC[] Get_All_Entity_Books(String strEntityId)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // One entity ID goes in and AllEntityBooksDC rows come out, using the same fetch,
                // convert and dispose steps as the other lookups.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = oDBELNRFQ.DB_Get_All_Entity_Books(strEntityId);
                return dt.ToList<AllEntityBooksDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_All_Entity_Books() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Get_EmailId_Branch() Used to Get the Branch and Email ID of the Salesman.
        /// </summary>
        /// <param name="strRMName">Sales Name.</param>
        /// <returns>Array Containing Branch and Email for the Salesman passed.</returns>
        public EmailIdBranchDC[] Get_EmailId_Branch(String strRMName)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDBELNRFQ = null;
            try
            {
                // The RM name is the only key, and the rows map to EmailIdBranchDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                oDT = oDBELNRFQ.DB_Get_EmailId_Branch(strRMName);
                return oDT.ToList<EmailIdBranchDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_EmailId_Branch() ");
            }
            finally
            {
                if (oDT != null) oDT.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_TemplateDetails() Used to Get the the Template pasesd.
        /// </summary>
        public TemplateDetailsDC[] Get_TemplateDetails(String I_Template_Code)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDBELNRFQ = null;
            try
            {
                // The template code is passed as received, and the rows map to TemplateDetailsDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                oDT = oDBELNRFQ.DB_Get_TemplateDetails(I_Template_Code);
                return oDT.ToList<TemplateDetailsDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_TemplateDetails() ");
            }
            finally
            {
                if (oDT != null) oDT.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_DRAShare_Details() Used to Get the DRA Accumilator Share Bucket Details
        /// </summary>
        /// <param name="I_MarketType">Market Selected</param>
        /// <param name="I_exchange">Selected Exchange.</param>
        /// <returns>Array Containng DRA Share Details</returns>
        public DRAShareDetailsDC[] Get_DRAShare_Details(String I_MarketType, String I_exchange)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDBELNRFQ = null;
            try
            {
                // This method and Get_Accum_Share_Details take the same market and exchange
                // filters and both map to DRAShareDetailsDC, so the two queries must return
                // columns that one type can hold.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();

                oDT = oDBELNRFQ.Db_Get_DRAShare_Details(I_MarketType, I_exchange);
                return oDT.ToList<DRAShareDetailsDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_DRAShare_Details() ");
            }
            finally
            {
                if (oDT != null) oDT.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Get_Accum_Share_Details() Used to Get the Accum Details.
        /// </summary>
        /// <param name="I_MarketType">Market Selected</param>
        /// <param name="I_exchange">Selected Exchange.</param>
        /// <returns>Array containing Accumilator Details.</returns>
        public DRAShareDetailsDC[] Get_Accum_Share_Details(String I_MarketType, String I_exchange)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDBELNRFQ = null;
            try
            {
                // Differs from Get_DRAShare_Details only in the DB method called.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();

                oDT = oDBELNRFQ.Db_Get_Accum_Share_Details(I_MarketType, I_exchange);
                return oDT.ToList<DRAShareDetailsDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_Accum_Share_Details() ");
            }
            finally
            {
                if (oDT != null) oDT.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_All_QuantoCcy_Details() Used to Get the all the Quanto details of the Share.
        /// </summary>
        /// <param name="I_MarketType">Market Selected</param>
        /// <param name="I_exchange">Exchange Selected.</param>
        /// <returns>Array Containng Quanto Details.</returns>
        public QuantoCcyDetailsDC[] Get_All_QuantoCcy_Details(String I_MarketType, String I_exchange)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDBELNRFQ = null;

            try
            {
                // Market type and exchange select the quanto currency rows, which are mapped to
                // QuantoCcyDetailsDC. The table returned by the query is the one disposed in
                // finally.
                oLogger.WriteMethodBeginDebugSymbol();
                oDT = new DataTable();
                oDBELNRFQ = new DB_ELNRFQ();


                oDT = oDBELNRFQ.Db_Get_All_QuantoCcy_Details(I_MarketType, I_exchange);
                return oDT.ToList<QuantoCcyDetailsDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_All_QuantoCcy_Details() ");
            }
            finally
            {
                if (oDT != null) oDT.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// GetShareRate() Used to Get Rate for the Share Passed.
        /// </summary>
        /// <param name="strPair">Share Name.</param>
        /// <returns>double containing rate for the share.</returns>
        public double GetShareRate(string strPair)
        {
            DB_ELNRFQ oDBELNRFQ = null;

            try
            {
                // The rate for the given pair string comes back as a double, and there is no
                // result table to clean up.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                return oDBELNRFQ.DB_GetShareRate(strPair);
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetShareRate() ");
            }
            finally
            {
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// GetShareQuoteCcy() Used to Get the Currency of the share passed.
        /// </summary>
        /// <param name="strShare">Share</param>
        /// <returns>string containing currency.</returns>
        public string GetShareQuoteCcy(string strShare)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            string strCcy = string.Empty;

            try
            {
                // strCcy starts empty, but any failure throws rather than returning that value.
                // Callers therefore get either the database's currency or an exception.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                strCcy = oDBELNRFQ.DB_GetShareQuoteCcy(strShare);
                return strCcy;
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at GetShareQuoteCcy() ");
            }
            finally
            {
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Get_UnderlyingRiskRatingShare() Used to Get the Underlying Risk Rating of the Share.
        /// </summary>
        /// <param name="Share">Share</param>
        /// <param name="EntityID">EntityID</param>
        /// <returns>Array Containing Underlying Risk rating value.</returns>
        public UnderlyingRiskRatingShareDC[] Get_UnderlyingRiskRatingShare(String Share, String EntityID)
        {
            DB_ELNRFQ oDBELNRFQ = null;
            DataTable dt = null;

            try
            {
                // The share and entity ID together select the risk-rating rows, which are mapped
                // to UnderlyingRiskRatingShareDC.
                oLogger.WriteMethodBeginDebugSymbol();
                oDBELNRFQ = new DB_ELNRFQ();
                dt = oDBELNRFQ.DB_GetUnderlyingRiskRatingShare(Share, EntityID);
                return dt.ToList<UnderlyingRiskRatingShareDC>().ToArray();
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_UnderlyingRiskRatingShare() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_CS_NoOfDaysAccrual() Used to Get the No of Days to Accrual in DB.
        /// </summary>
        /// <param name="strExchange">Exchange</param>
        /// <param name="Tenor">Tenor</param>
        /// <param name="strTenorType">Tenor Type</param>
        /// <param name="strFrequency">Frquency</param>
        /// <param name="Offset">Offset</param>
        /// <returns>Output, which contains the number of days to accrue.</returns>
        public long Get_CS_NoOfDaysAccrual(string strExchange, Int32 Tenor, char strTenorType, String strFrequency, float Offset)
        {
            DB_ELNRFQ oDBELNRFQ = null;

            try
            {
                // Exchange, tenor count, single-character tenor type, frequency and float offset
                // go to DB_Get_CS_NoOfDaysAccrual in that order. The starting value of 0 is never
                // returned, because the DB call either assigns a result or throws.
                oLogger.WriteMethodBeginDebugSymbol();
                long lNumOfDays = 0;
                oDBELNRFQ = new DB_ELNRFQ();
                lNumOfDays = oDBELNRFQ.DB_Get_CS_NoOfDaysAccrual(strExchange, Tenor, strTenorType, strFrequency, Offset);
                return lNumOfDays;
            }
            catch (System.Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex1, "Error occurred at Get_CS_NoOfDaysAccrual() ");
            }
            finally
            {
                // No table is involved here, so finally only drops the reference and writes the
                // end marker.
                oDBELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

    }
}

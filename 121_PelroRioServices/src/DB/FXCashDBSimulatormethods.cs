/*
 * Three static helpers read and write the internal FX stream's booking and price rows in the
 * common database. Each one builds a new accessor from the factory, passes named SqlParameters to
 * a stored procedure and returns a bool. Each also opens its own "FXC" system logger before the
 * try, so the catch can log the base exception's message and return false. A caller therefore
 * cannot tell a database failure from "not booked" or "not saved". No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.ContractTypes;
using PelroRio.Services.Helper;

namespace PelroRio.Services.DB
{
    /// <summary>
    /// DB functions of the FX cash internal stream and simulator: the booking status that stops a
    /// stream, the internal booking of an order, and the internal prices of a stream.
    /// </summary>
    internal static class FXCashDBSimulatormethods
    {
        /// <summary>
        /// True when the RFQ has been booked, so its internal stream stops.
        /// </summary>
        internal static bool GetBookingStatusForInternalStream(string RFQ_ID)
        {
            Logger oLogger = GlobalInternalStaticMethods.InitializeLogger(GlobalInternalStaticMethods.GetLogName("FXC"), "SYSTEM", false);
            try
            {
                // The factory and accessor are created on each call inside the try, so a failure
                // to reach the database is caught and logged just like a procedure error.
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlPara = new IDbDataParameter[1];
                sqlPara[0] = new SqlParameter("@RFQ_ID", RFQ_ID);
                DataTable dt = oDBAccess.GetDataTableFromStProc("usp_Get_FX_Internal_Booking_Status_RFS", sqlPara);
                // Any returned row counts as booked; a null table and an empty one both give
                // false.
                return dt != null && dt.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return false;
            }
        }

        /// <summary>
        /// Marks the RFQ as booked internally with the external quote id it was booked on.
        /// </summary>
        internal static bool UpdateInternalBookingForRFS(string RFQ_ID, string ExternalQuoteID)
        {
            Logger oLogger = GlobalInternalStaticMethods.InitializeLogger(GlobalInternalStaticMethods.GetLogName("FXC"), "SYSTEM", false);
            try
            {
                // The inputs are logged before the database call, so a failing update still leaves
                // them in the log.
                oLogger.LogInformationMessage("UpdateInternalBookingForRFS Parameters -  RFQ_ID = " + RFQ_ID + " ExternalQuoteID = " + ExternalQuoteID);
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlPara = new IDbDataParameter[2];
                sqlPara[0] = new SqlParameter("@RFQ_ID", RFQ_ID);
                sqlPara[1] = new SqlParameter("@ExternalQuoteID", ExternalQuoteID);
                // The result is whatever ExecuteStoredProc reports. Unlike the price writer, null
                // arguments here are not replaced with empty strings.
                return oDBAccess.ExecuteStoredProc("usp_Update_FX_Internal_Booking_RFS", sqlPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return false;
            }
        }

        /// <summary>
        /// Stores one internal stream price of the RFQ (QuoteId) for the currency pair.
        /// </summary>
        internal static bool UpdateInternalPriceForRFS(PriceProviderCallbackResponseDTO InternalStreamResponse, string CcyPair)
        {
            Logger oLogger = GlobalInternalStaticMethods.InitializeLogger(GlobalInternalStaticMethods.GetLogName("FXC"), "SYSTEM", false);
            try
            {
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The twelve parameter names must match the procedure's. Every value is coalesced
                // to an empty string, so a response whose Far fields are null still saves, with
                // empty Far values.
                IDbDataParameter[] sqlPara = new IDbDataParameter[12];
                // The RFQ id comes from the DTO's QuoteId. A null response throws here, and the
                // catch turns that into a logged false.
                sqlPara[0] = new SqlParameter("@RFQ_ID", InternalStreamResponse.QuoteId ?? "");
                sqlPara[1] = new SqlParameter("@Quote_Request_ID", InternalStreamResponse.QuoteRequestId ?? "");
                sqlPara[2] = new SqlParameter("@ExternalQuoteID", InternalStreamResponse.ExternalQuoteID ?? "");
                sqlPara[3] = new SqlParameter("@PriceProvider_ID", InternalStreamResponse.PriceProviderId ?? "");
                // CcyPair is the only value not taken from the DTO.
                sqlPara[4] = new SqlParameter("@CcyPair", CcyPair ?? "");
                sqlPara[5] = new SqlParameter("@NearSpotRate", InternalStreamResponse.NearSpotRate ?? "");
                sqlPara[6] = new SqlParameter("@NearSwapPoint", InternalStreamResponse.NearSwapPoint ?? "");
                sqlPara[7] = new SqlParameter("@NearForwardRate", InternalStreamResponse.NearForwardRate ?? "");
                sqlPara[8] = new SqlParameter("@FarSpotRate", InternalStreamResponse.FarSpotRate ?? "");
                sqlPara[9] = new SqlParameter("@FarSwapPoint", InternalStreamResponse.FarSwapPoint ?? "");
                sqlPara[10] = new SqlParameter("@FarForwardRate", InternalStreamResponse.FarForwardRate ?? "");
                sqlPara[11] = new SqlParameter("@QuoteValidTill", InternalStreamResponse.QuoteValidTill ?? "");
                return oDBAccess.ExecuteStoredProc("usp_FX_Internal_Price_Response_Details_RFS", sqlPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return false;
            }
        }
    }
}

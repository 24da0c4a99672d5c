/*
 * Prices a DCI request: it builds a rate config, reads interest rates for the deposit and
 * alternate currency pair from the rate database, may replace the spot rate from the database, and
 * returns a response with a customer yield of 7.7 and a success footer. The logger given to the
 * constructor is passed to the database helper each call creates. Errors are logged with the inner
 * exception when present, then rethrown as a new Exception with only the message, so callers lose
 * the original type and stack.
 */
using PelroRio.Service.FXCommonFunction.DataContract;
using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Service.FXCommonFunction
{
    internal class clsDCIPricing
    {
        /// <summary>
        /// Replaced on every YieldCalculations call, so it holds the settings of the latest call.
        /// </summary>
        PelroRio_Config oConfig;
        private Logger oLogger;
        public clsDCIPricing(Logger oLogger1)
        {
            oLogger = oLogger1;
            
        }

        public DCIPricingResponse YieldCalculations(DCIPricingRequest objReq)
        {
            try
            {
                PelroRio_DB_Rate oDbRate = new PelroRio_DB_Rate(oLogger);
                DCIPricingResponse rep = new DCIPricingResponse();
                DCIPricingInternalResponse objInmlpResp = new DCIPricingInternalResponse();
                DC_PelroRio_MsgFooter objFooter = new DC_PelroRio_MsgFooter();
                DCIPricingInternalRequest objIRequest = new DCIPricingInternalRequest();
                objIRequest = objReq.DCIPricingRequestBody;
                DC_PelroRio_MsgHeader objHeader = new DC_PelroRio_MsgHeader();



                oConfig = new PelroRio_Config(objHeader.EntityID, objHeader.Mode, objHeader.ProductID);

                string CcyPair = "";
                // The pair key joins the two codes with space, hyphen, space; USD and SGD give
                // "USD - SGD".
                CcyPair = objIRequest.DepoCcy + " - " + objIRequest.AltCcy;
                DataTable dtRates = new DataTable("dtRates");
                dtRates = oDbRate.GetOtherInterestRates(CcyPair, objIRequest.RateSetName, Convert.ToDouble(objIRequest.NotionalDepo), objIRequest.CustPAN, objIRequest.HardMaturityDays, oConfig.RateInterpolationMethod, objHeader.ProductCode, objHeader.Mode, objHeader.ProductID, objHeader.EntityID);

                if (dtRates.Rows.Count > 0)
                {
                    decimal BoardRate = decimal.Parse(dtRates.Rows[0]["BoardRate"].ToString());
                    decimal MMSpread = decimal.Parse(dtRates.Rows[0]["MMSpread"].ToString());
                    decimal OptionSpread = decimal.Parse(dtRates.Rows[0]["OptionSpread"].ToString());
                }
                // The spot is read from the database only when the mode is not DCDSEN and the
                // request already has a nonzero spot; a zero spot stays as sent.
                if (objHeader.Mode != "DCDSEN" && objIRequest.Spot != 0)
                {
                    // The database value goes through its string form into a decimal, so a
                    // non-numeric value throws FormatException and ends in the catch.
                    objIRequest.Spot = decimal.Parse(oDbRate.DB_Get_Spot_rate(objIRequest.DepoCcy, objIRequest.AltCcy, objIRequest.ISStanderPair, objHeader.ProductCode, objIRequest.SpotRateMode, objIRequest.CallPut, objIRequest.CcyPairIsMetal, objIRequest.BidAskTypeRate, objIRequest.SpotFactor, objIRequest.SpotSpread, objHeader.EntityID, objHeader.ProductID).ToString());
                }

                objInmlpResp.CustomerYield = (decimal)7.7;
                // Status is set true only here; failures throw instead of returning a false
                // footer.
                objFooter.ResponseStatus = true;
                rep.PricingResponseBody = objInmlpResp;
                rep.MsgFooter = objFooter;
                return rep;
                    }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'YieldCalculations' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }

        }
    }
}

/*
 * Exposes a WCF service that turns a tenor, trade date, currency pair, product and entity into
 * settlement dates. Each of the four get methods lazily creates the shared instance logger, then
 * hands its inputs to calculateDatesWithProductIDEntityID with a fixed mode word. That method
 * fills a DC_DateCalculationRequest with the caller's values plus fixed flags. It asks
 * VolsurfDateCalculation.getDatesThroughTenor for the dates and returns either the one date the
 * mode selects or all four joined by commas. Every method logs failures and rethrows them wrapped
 * in PelroRioServiceException.
 */
using System;
using PelroRio.Service.VolsurfDateCalculation;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.ServiceModel;

namespace PelroRio.Services.DateCalculation
{
    /// <summary>
    /// All operations share one parameter list, and calculateDatesWithProductIDEntityID adds mode;
    /// each result is date text produced by Core_Date.PelroRioDate.
    /// </summary>
    [ServiceContract]
    public interface IDateCalculation
    {
        [OperationContract]
        string getExpiryDate(string User,string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam);
        [OperationContract]
        string getMaturityDate(string User,string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam);
        [OperationContract]
        string getSpotDate(string User,string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam);
        [OperationContract]
        string getValueDate(string User, string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam);
        [OperationContract]
        string calculateDatesWithProductIDEntityID(string User, string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam, string mode);
    }
    public class DateCalculation : IDateCalculation
    {
        /// <summary>
        /// Created on first use by LoggerInitialise and reused by every later call on the same
        /// instance, whatever User those calls pass.
        /// </summary>
        private Logger oLogger = null;

        //To initialize the logger object...
        private void LoggerInitialise(string User)
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger,User);
        }

        /*
         * Method to Get Expiry Date 
         */
        public string getExpiryDate(string User,string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam)
        {
            // The initial empty value is never returned: the try either returns the computed date
            // or the catch throws.
            String szDateIs = "";
            try
            {
                LoggerInitialise(User);
                // Begin and end markers bracket the call; the inner method writes its own pair, so
                // each request logs two nested pairs.
                oLogger.WriteMethodBeginDebugSymbol();
                szDateIs = calculateDatesWithProductIDEntityID(User,TenorCode, TradeDate, CurrencyPair, ProductID, EntityId, bnkLocalCurrency, DatecalculationLogicparam, "EXPIRYDATE");
                return szDateIs;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getExpiryDate' " + ex.ToString());
                // An error from the inner method is already logged and wrapped there, so it
                // reaches the caller logged twice and wrapped a second time.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on both the return and the throw path, keeping begin and end markers
                // balanced.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /*
         * Method to Get Maturity Date 
         */
        public string getMaturityDate(string User,string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam)
        {
            String szDateIs = "";
            try
            {
                LoggerInitialise(User);
                oLogger.WriteMethodBeginDebugSymbol();
                // Mode MATURITYDATE selects Maturity_Date from the shared response.
                szDateIs = calculateDatesWithProductIDEntityID(User, TenorCode, TradeDate, CurrencyPair, ProductID, EntityId, bnkLocalCurrency, DatecalculationLogicparam, "MATURITYDATE");
                return szDateIs;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getMaturityDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /*
        * Method to Get Spot Date 
        */
        public string getSpotDate(string User, string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam)
        {
            String szDateIs = "";
            try
            {
                LoggerInitialise(User);
                oLogger.WriteMethodBeginDebugSymbol();
                // SPOTDATE selects Spot_Date; the other three dates computed in the same call are
                // discarded.
                szDateIs = calculateDatesWithProductIDEntityID(User, TenorCode, TradeDate, CurrencyPair, ProductID, EntityId, bnkLocalCurrency, DatecalculationLogicparam, "SPOTDATE");
                return szDateIs;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getSpotDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same flow as getSpotDate with mode VALUEDATE, which selects Value_Date from the
        /// response.
        /// </summary>
        public string getValueDate(string User, string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam)
        {
            String szDateIs = "";
            try
            {
                LoggerInitialise(User);
                oLogger.WriteMethodBeginDebugSymbol();
                szDateIs = calculateDatesWithProductIDEntityID(User, TenorCode, TradeDate, CurrencyPair, ProductID, EntityId, bnkLocalCurrency, DatecalculationLogicparam, "VALUEDATE");
                return szDateIs;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getValueDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Mode is trimmed and upper-cased before matching, so "expirydate " selects the fixing
        /// date; any other value, including an empty one, yields all four dates as
        /// "spot,value,fixing,maturity".
        /// </summary>
        public string calculateDatesWithProductIDEntityID(string User, string TenorCode, string TradeDate, string CurrencyPair, string ProductID, string EntityId, string bnkLocalCurrency, string DatecalculationLogicparam, string mode)
        {
            String Dates;
            var datecalculationrequest = new DC_DateCalculationRequest();
            // This instance is replaced by the calculator's return value; only the request object
            // is filled in here.
            var datecalculationrequestresponse = new DC_PelroRioDateCalculationCrossVOLSURFResponse();
            var Volsurfdatecalculation = new VolsurfDateCalculation();

            try
            {
                // Cheap when a get method already created the logger, and needed when this
                // operation is invoked directly over the contract on a fresh instance.
                LoggerInitialise(User);
                oLogger.WriteMethodBeginDebugSymbol();

                // A single three-letter code is paired with itself: "usd" becomes "USD - USD"; a
                // null pair throws here and goes to the catch.
                if (CurrencyPair.Trim().ToString().Length == 3)
                {
                    CurrencyPair = CurrencyPair.Trim().ToUpper() + " - " + CurrencyPair.Trim().ToUpper();
                }

                // Logs the request as sent; the fixed flag values are written as literals and must
                // be kept in step with the assignments below by hand.
                oLogger.LogInformationMessage("CurrencyPair:- " + CurrencyPair);
                oLogger.LogInformationMessage("BankLocalCurrency:- " + bnkLocalCurrency);
                oLogger.LogInformationMessage("TodayDate:- " + TradeDate.ToString());
                oLogger.LogInformationMessage("DateCalculationLogic:- " + DatecalculationLogicparam);
                oLogger.LogInformationMessage("UseDateLookUp:- N");
                oLogger.LogInformationMessage("RollOver_ValueDays:- 0");
                oLogger.LogInformationMessage("EnableDynamicWeekendCheck:- N");
                oLogger.LogInformationMessage("EnableMonthEndConceptForFixingFirst:- N");
                oLogger.LogInformationMessage("DCDDEN_CheckValueDateHolidayForTPlus0Deal:- N");
                oLogger.LogInformationMessage("UseSoftTenorForCalc:- YES");
                oLogger.LogInformationMessage("IsRollOverMode:- 0");
                oLogger.LogInformationMessage("RollOver_ValueDate:- empty");
                oLogger.LogInformationMessage("Product_Id:- " + ProductID);
                oLogger.LogInformationMessage("TenorCode:- " + TenorCode);


                datecalculationrequest.EntityId = EntityId;
                datecalculationrequest.BankLocalCurrency = bnkLocalCurrency;
                // The trade date is passed on as text, only upper-cased, with no parsing here.
                datecalculationrequest.TodayDate = TradeDate.ToString().ToUpper();
                datecalculationrequest.DateCalculationLogic = DatecalculationLogicparam;
                // From here the flags are constants, not inputs: no date lookup, zero roll-over
                // days, no roll-over mode, soft tenors on, so every caller gets the same
                // calculation settings.
                datecalculationrequest.UseDateLookUp = "N";
                datecalculationrequest.RollOver_ValueDays = "0";
                datecalculationrequest.EnableDynamicWeekendCheck = "N";
                datecalculationrequest.CheckHomeLocalCcyHoliday = "N";
                datecalculationrequest.UseSoftTenorForCalc = "YES";
                datecalculationrequest.EnableMonthEndConceptForFixingFirst = "N";
                datecalculationrequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = "N";
                datecalculationrequest.IsRollOverMode = "0";
                datecalculationrequest.RollOver_ValueDate = "";
                datecalculationrequest.Product_Id = ProductID;
                // Tenor and pair are upper-cased, so lower-case input such as "1m" reaches the
                // calculator as "1M".
                datecalculationrequest.TenorCode = TenorCode.ToString().ToUpper();
                datecalculationrequest.CurrencyPair = CurrencyPair.Trim().ToString().ToUpper();

                // One call computes all four dates; the mode only decides which of them is
                // returned afterwards. The second argument is passed empty.
                datecalculationrequestresponse = Volsurfdatecalculation.getDatesThroughTenor(datecalculationrequest, "");
                if (mode.ToString().Trim().ToUpper().Equals("EXPIRYDATE"))
                {
                    // Expiry maps to Fixing_Date from the response.
                    return Core_Date.PelroRioDate(datecalculationrequestresponse.Fixing_Date);
                }else if (mode.ToString().Trim().ToUpper().Equals("MATURITYDATE"))
                {
                    return Core_Date.PelroRioDate(datecalculationrequestresponse.Maturity_Date);
                }else if (mode.ToString().Trim().ToUpper().Equals("SPOTDATE"))
                {
                    return Core_Date.PelroRioDate(datecalculationrequestresponse.Spot_Date);
                }
                else if (mode.ToString().Trim().ToUpper().Equals("VALUEDATE"))
                {
                    return Core_Date.PelroRioDate(datecalculationrequestresponse.Value_Date);
                }

                // Reached only when no mode matched, so the response dates are logged only in the
                // all-dates case.
                oLogger.LogInformationMessage("Response From VolsurfDateCalculation Service.");
                oLogger.LogInformationMessage("Sequence:-SpotDate, ValueDate, FixingDate, MaturityDate");
                oLogger.LogInformationMessage("SpotDate:- " + Core_Date.PelroRioDate(datecalculationrequestresponse.Spot_Date));
                oLogger.LogInformationMessage("ValueDate:- " + Core_Date.PelroRioDate(datecalculationrequestresponse.Value_Date));
                oLogger.LogInformationMessage("FixingDate:- " + Core_Date.PelroRioDate(datecalculationrequestresponse.Fixing_Date));
                oLogger.LogInformationMessage("MaturityDate:- " + Core_Date.PelroRioDate(datecalculationrequestresponse.Maturity_Date));

                // The order matches the Sequence log line: spot, value, fixing, maturity,
                // separated by commas with no spaces.
                Dates = Core_Date.PelroRioDate(datecalculationrequestresponse.Spot_Date) + ","+ Core_Date.PelroRioDate(datecalculationrequestresponse.Value_Date) + ","+ Core_Date.PelroRioDate(datecalculationrequestresponse.Fixing_Date) + ","+
                       Core_Date.PelroRioDate(datecalculationrequestresponse.Maturity_Date);


                return Dates;


            }
            catch(Exception ex)
            {
                // Any failure, including one from the request setup or the calculator, is logged
                // with its full text and rethrown wrapped.
                oLogger.LogErrorMessage("Error in function 'calculateDatesWithProductIDEntityID' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




    }

}

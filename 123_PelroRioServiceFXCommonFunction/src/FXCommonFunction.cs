/*
 * Exposes FX validation checks, reference lookups and spot and interest rate queries as service
 * operations, each forwarded to a database-layer object built in the class constructor.
 * FXValidateData wraps PelroRio_ValidateData: its operations bracket the delegated call with begin
 * and end debug symbols, and its catch blocks rethrow as PelroRioServiceException. JSonFXRate
 * wraps PelroRio_DB_Rate. It reports failures to the client as a FaultException after logging them
 * to disk file and event log. In both classes the Logger is obtained from CommonLogger first and
 * then handed to the database object, so the constructor order matters.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.Service.FXCommonFunction.DataContract;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// WCF-facing wrapper over PelroRio_ValidateData. Each method only delegates to ODB, logs
    /// failures, and rethrows them as PelroRioServiceException.
    /// </summary>
    public class FXValidateData:IFXValidateData
    {
        /// <summary>
        /// Database-layer object that does the actual work. It is assigned only in the constructor
        /// and set to null by the finally block of every operation below.
        /// </summary>
        PelroRio_ValidateData ODB;
        Logger oLogger;
        public FXValidateData()
        {
            // InitializeClassObject is given the still-null field, and its result becomes the
            // logger. This must run before ODB is created because PelroRio_ValidateData receives
            // the same Logger.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            ODB = new PelroRio_ValidateData(oLogger);       
        }
        /// <summary>
        /// Forwards the request object unchanged and returns the response exactly as ODB built it.
        /// No argument checks happen at this layer, so how a null request behaves depends on
        /// PelroRio_ValidateData.
        /// </summary>
        public DCRes_ValidateInTheMoneyStrike ValidateInTheMoneyStrike(DCReq_ValidateInTheMoneyStrike ObjValidatePara)
        {
            try
            {
                // Writing the begin symbol inside try pairs it with the end symbol in finally, so
                // the log shows both whether ODB returns or throws.
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.ValidateInTheMoneyStrike(ObjValidatePara);
            }
            catch (Exception ex)
            {
                // Only the inner exception is appended to the message, so an exception with no
                // inner exception logs just the function name. The full exception travels in the
                // thrown PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'ValidateInTheMoneyStrike' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // ODB is cleared here and never reassigned, so an instance serves one operation
                // and callers need a new instance for the next one. A second call on the same
                // instance reaches a null ODB, and the resulting NullReferenceException goes
                // through the same catch, log and rethrow path.
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same pattern as ValidateInTheMoneyStrike with its own request and response types. The
        /// error text names this function so the log lines can be told apart.
        /// </summary>
        public DCRes_Validate_SpreadYield_RatioLimit Validate_SpreadYield_RatioLimit(DCReq_Validate_SpreadYield_RatioLimit ObjValidatePara)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.Validate_SpreadYield_RatioLimit(ObjValidatePara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Validate_SpreadYield_RatioLimit' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// DCReq_RuleValidation is also the input of ExceptionRulesValidation and
        /// ExceptionRulesValidationForNotional, so changing that request type affects three
        /// operations.
        /// </summary>
        public DCRes_SpreadValidation SpecialSpreadValidation(DCReq_RuleValidation ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.SpecialSpreadValidation(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SpecialSpreadValidation' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes its own min/max request type rather than DCReq_RuleValidation and returns ODB's
        /// response unchanged.
        /// </summary>
        public DCRes_MinMaxSpecialSpreadValidation MinMaxSpecialSpreadValidation(DCReq_MinMaxSpecialSpreadValidation ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.MinMaxSpecialSpreadValidation(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'MinMaxSpecialSpreadValidation' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Shares both its request and response types with ExceptionRulesValidationForNotional.
        /// Only the ODB method called differs.
        /// </summary>
        public DCRes_RuleExceptionValidation ExceptionRulesValidation(DCReq_RuleValidation ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.ExceptionRulesValidation(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ExceptionRulesValidation' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The system state response from ODB is not inspected here, only passed back.
        /// </summary>
        public DCRes_ValidateSystemState ValidateSystemState(DCReq_ValidateSystemState ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.ValidateSystemState(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ValidateSystemState' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes a request object. DB_ValidateHegdePairOnlineOffline further down takes the two
        /// currency codes directly and returns a string instead.
        /// </summary>
        public DCRes_ValidatePairOnlineOffline ValidatePairOnlineOffline(DCReq_ValidatePairOnlineOffline ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.ValidatePairOnlineOffline(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ValidatePairOnlineOffline' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DCRes_CheckHoliday CheckHolidayOnSelectedDate(DCReq_CheckHoliday ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.CheckHolidayOnSelectedDate(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CheckHolidayOnSelectedDate' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DCResp_QuoteValidityPeriod GetQuoteValidityPeriodDCD(DCReq_QuoteValidityPeriod ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.GetQuoteValidityPeriodDCD(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetQuoteValidityPeriodDCD' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This operation writes no begin debug symbol, yet its finally block still writes the end
        /// symbol, so only the end symbol appears in the log for it.
        /// </summary>
        public DC_SpecialSpreadDCD_StaffBasedResp GetSpecialSpreadDCD_StaffBased(DC_SpecialSpreadDCD_StaffBasedReq oCapturedData)
        {
            try
            {
                return ODB.GetSpecialSpreadDCD_StaffBased(oCapturedData);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetSpecialSpreadDCD_StaffBased' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// CustomerId is passed as given. An empty or null id reaches ODB without any check here.
        /// </summary>
        public DC_CustomerBookAndGroupResp DB_Get_CustomerBookAndGroup(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Get_CustomerBookAndGroup(CustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CustomerBookAndGroup' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        /// <summary>
        /// The bool comes straight from ODB. A database failure does not become false; it becomes a
        /// PelroRioServiceException.
        /// </summary>
        public bool DB_Get_Customer_Txn_Summary(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Get_Customer_Txn_Summary(CustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Customer_Txn_Summary' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        /// <summary>
        /// The two currency codes are passed in the order sDepoCcy, sAltCcy, and the string result
        /// is returned unchanged.
        /// </summary>
        public string DB_ValidateHegdePairOnlineOffline(string sDepoCcy, string sAltCcy)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_ValidateHegdePairOnlineOffline(sDepoCcy, sAltCcy);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ValidateHegdePairOnlineOffline' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        public DC_GetSchemeAndTemplateIdForProductResp DB_GetSchemeAndTemplateIdForProduct(string sProductID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetSchemeAndTemplateIdForProduct(sProductID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetSchemeAndTemplateIdForProduct' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        public string DB_Gettemplatecode(string sTemplatetID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Gettemplatecode(sTemplatetID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Gettemplatecode' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        /// <summary>
        /// The first argument is a string despite its flag-like name. It is passed through without
        /// parsing, together with the login group and tab name.
        /// </summary>
        public DC_OptionStripProducts[] DB_GetAllOptionStripProducts(string bOPTDEN_EnableUserGroupToProductMapping, string sLoginGroup, string sTabName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ToList<DC_OptionStripProducts>() fixes the element type, and ToArray produces
                // the array the contract returns. A failure in either conversion is caught and
                // rethrown like a database failure.
                return ODB.DB_GetAllOptionStripProducts(bOPTDEN_EnableUserGroupToProductMapping, sLoginGroup, sTabName).ToList<DC_OptionStripProducts>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllOptionStripProducts' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The public name drops the DB_ prefix of the ODB method it calls. The three arguments
        /// keep their order.
        /// </summary>
        public string GetNDFFlagForSelectedCcyPair(string sCurrencyPair, string sProductId, string EntityId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetNDFFlagForSelectedCcyPair(sCurrencyPair, sProductId, EntityId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetNDFFlagForSelectedCcyPair' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
   
        /// <summary>
        /// All five inputs arrive as strings and are forwarded without parsing, so any conversion
        /// of strike, spot and barrier values is left to DB_BarrierValidations.
        /// </summary>
        public string BarrierValidations(string Strike, string SpotRate, string UpperBarrier, string LowerBarrier, string ProductType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_BarrierValidations(Strike, SpotRate, UpperBarrier, LowerBarrier, ProductType);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'BarrierValidations' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_ActivateLowerUpperBarrier[] ActivateLowerUpperBarrier(string ExoticCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The ODB result is converted to a typed list and then to the returned array, as
                // in DB_GetAllOptionStripProducts.
                return ODB.DB_ActivateLowerUpperBarrier(ExoticCode).ToList<DC_ActivateLowerUpperBarrier>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ActivateLowerUpperBarrier' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DCRes_RuleExceptionValidation ExceptionRulesValidationForNotional(DCReq_RuleValidation ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.ExceptionRulesValidationForNotional(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ExceptionRulesValidationForNotional' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
	/// <summary>
	/// Forwards spot and interest rate queries to PelroRio_DB_Rate. It has no finally block and
	/// never clears ODB, so one instance can answer repeated calls. Its failures reach the client
	/// as FaultException instead of PelroRioServiceException.
	/// </summary>
	internal class JSonFXRate : IJFXRate
    {
        PelroRio_DB_Rate ODB;
        Logger oLogger;
        public JSonFXRate()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            ODB = new PelroRio_DB_Rate(oLogger);
        }

        /// <summary>
        /// The bid, ask and mid operations take the same three strings and differ only in the ODB
        /// method they call. This class writes no debug symbols.
        /// </summary>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Spot_Bid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                // The exception object is constructed only for its logging side effect, with
                // LogDestination.DISKFILE | LogDestination.EVENTLOG, and is never thrown.
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                // GetBaseException follows InnerException to the innermost exception, so a
                // database error wrapped twice still reaches the client with its own message. Only
                // that text goes into the fault.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Spot_Ask_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Spot_Mid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public double DB_Get_Spot_rate(DCReq_SpotRate objSpot)
        {
            try
            {
                // Twelve fields of objSpot are passed by position, ending with EntityID then
                // ProductId. A null objSpot throws inside try and comes back as a FaultException
                // carrying the NullReferenceException message.
                return ODB.DB_Get_Spot_rate(objSpot.Depoccy, objSpot.AltCcy, objSpot.ISStandardPair, objSpot.ProductCode, objSpot.Mode, objSpot.CallPutFlag, objSpot.IsMetal, objSpot.RateType, objSpot.SpotFactor, objSpot.ORG_SpotSpread, objSpot.EntityID, objSpot.ProductId);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public DCRes_OtherRates[] Get_OtherRates(DCReq_OtherRates ObjRate)
        {
            DataTable dtRate = new DataTable("dtrate");
            try
            {
                // Ten fields of ObjRate go to GetOtherInterestRates by position. Here ProductId
                // comes before EntityID, the reverse of DB_Get_Spot_rate, so keep each order when
                // editing. The result becomes a typed list and then the returned array.
                return ODB.GetOtherInterestRates(ObjRate.CurrencyPair, ObjRate.RateSetName, ObjRate.DepoAmt, ObjRate.CustomerID, ObjRate.Days, ObjRate.RateInterpolationMethod, ObjRate.ProductCode, ObjRate.Mode, ObjRate.ProductId, ObjRate.EntityID).ToList<DCRes_OtherRates>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

    }
}

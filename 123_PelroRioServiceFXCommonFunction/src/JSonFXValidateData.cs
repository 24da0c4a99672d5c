/*
 * Exposes validation checks as service operations. Each operation passes its request object to one
 * validation helper created in the constructor and returns that helper's response. The logger is
 * set up first and handed to the helper. Every operation catches any error, builds a service
 * exception for disk-file logging, and throws a FaultException holding only the innermost error's
 * message. Callers therefore receive either a response object or a fault.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.Service.FXCommonFunction.DataContract;

namespace PelroRio.Service.FXCommonFunction
{
    #region Service Class Implementation
    /// <summary>
    /// Internal implementation of IJFXValidateData.
    /// </summary>
    class JSonFXValidateData : IJFXValidateData
    {
        /// <summary>
        /// The one validation helper behind every operation in this class, built once per instance.
        /// </summary>
        PelroRio_ValidateData ODB;

        /// <summary>
        /// Logger handed to the helper.
        /// </summary>
        NDLib.Core.Com.Logger oLogger;

        // initialize the class and subjected object
        public JSonFXValidateData()
        {
            // Set before the helper is created because the helper takes the logger in its
            // constructor.
            oLogger = CommonLogger.InitializeClassObject(oLogger);

            //DB Class
            ODB = new PelroRio_ValidateData(oLogger);
        }

        #region Common Validation of Options , NDF , TMStandard


        /// <summary>
        /// this function is to Validate InTheMoney Strike
        /// </summary>
        public DCRes_ValidateInTheMoneyStrike ValidateInTheMoneyStrike(DCReq_ValidateInTheMoneyStrike ObjValidatePara)
        {
            try
            {
                // The request passes through untouched, and the response is whatever the helper
                // builds.
                return ODB.ValidateInTheMoneyStrike(ObjValidatePara);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                // The caller gets a fault with the innermost message only; the same catch pair
                // closes every operation in this class.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// this function is to Validate Spread_Yield_RatioLimit
        /// </summary>
        public DCRes_Validate_SpreadYield_RatioLimit Validate_SpreadYield_RatioLimit(DCReq_Validate_SpreadYield_RatioLimit ObjValidatePara)
        {
            try
            {
                return ODB.Validate_SpreadYield_RatioLimit(ObjValidatePara);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs the special spread check on a rule validation request; ExceptionRulesValidation
        /// takes the same request type, so one request object can be sent to both.
        /// </summary>
        public DCRes_SpreadValidation SpecialSpreadValidation(DCReq_RuleValidation ObjReq)
        {
            try
            {
                return ODB.SpecialSpreadValidation(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards the min/max special spread request to the helper and returns its result
        /// unchanged.
        /// </summary>
        public DCRes_MinMaxSpecialSpreadValidation MinMaxSpecialSpreadValidation(DCReq_MinMaxSpecialSpreadValidation ObjReq)
        {
            try
            {
                return ODB.MinMaxSpecialSpreadValidation(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Applies the exception rules to a rule validation request, the same request shape
        /// SpecialSpreadValidation accepts, and returns the helper's result.
        /// </summary>
        public DCRes_RuleExceptionValidation ExceptionRulesValidation(DCReq_RuleValidation ObjReq)
        {
            try
            {
                return ODB.ExceptionRulesValidation(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is to Validate System State
        /// </summary>
        public DCRes_ValidateSystemState ValidateSystemState(DCReq_ValidateSystemState ObjReq)
        {
            try
            {
                // Forwards the system state request; any error reaches the caller as a fault, not
                // as a response.
                return ODB.ValidateSystemState(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is to Validate Pair Online Offline
        /// </summary>
        public DCRes_ValidatePairOnlineOffline ValidatePairOnlineOffline(DCReq_ValidatePairOnlineOffline ObjReq)
        {
            try
            {
                return ODB.ValidatePairOnlineOffline(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

        /// <summary>
        /// this function is to Check whether Holiday is there or not on Selected Date
        /// based on the DCD Rule
        /// </summary>
        public DCRes_CheckHoliday CheckHolidayOnSelectedDate(DCReq_CheckHoliday ObjReq)
        {
            try
            {
                // The holiday check runs in the helper; this method only relays the request and
                // the result.
                return ODB.CheckHolidayOnSelectedDate(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// to get QuoteValidityPeriod
        /// </summary>
        public DCResp_QuoteValidityPeriod GetQuoteValidityPeriodDCD(DCReq_QuoteValidityPeriod ObjReq)
        {
            try
            {
                // Relays the quote validity request and returns the helper's response unchanged.
                return ODB.GetQuoteValidityPeriodDCD(ObjReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
    #endregion
}

/*
 * Exposes FX calculations (strike points, swap points, forward rates, compounded interest, DCD tax
 * and amounts, and DCI yields) by forwarding to clsFXCalculations or clsDCIPricing. The
 * constructor builds one clsFXCalculations that most methods share. The tax and amount
 * calculations create their own instance, and yield calculations create a clsDCIPricing per call,
 * all with the same logger. Methods with a catch log the error and rethrow a FaultException
 * holding the innermost message. The two strike-point methods have no catch, so their exceptions
 * leave unchanged.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.FXCommonFunction.DataContract;

namespace PelroRio.Service.FXCommonFunction
{
    class JSonFXCalculations : IJFXCalculations
    {
        clsFXCalculations oClsFXCal;
        Logger oLogger;
        public JSonFXCalculations()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oClsFXCal = new clsFXCalculations(oLogger);
        }
        /// <summary>
        /// Arguments pass straight through in the same order, and the result comes back as a
        /// string, unlike the decimal from CalculateStrikeFromStrikePoints.
        /// </summary>
        public string CalculateStrikePoints(decimal Spotrate, decimal Strikepoints
                                            , int Pointshift, string CallPut
                                            , string Productcode, string Mode, int iEntityID, int iProductId)
        {
            return oClsFXCal.CalculateStrikePoints(Spotrate,
                                                    Strikepoints,
                                                    Pointshift,
                                                    CallPut,
                                                    Productcode, Mode, iEntityID, iProductId);
        }
        /// <summary>
        /// Takes the same eight inputs as CalculateStrikePoints but returns a decimal. Any
        /// exception from oClsFXCal propagates without the logging the other methods do.
        /// </summary>
        public decimal CalculateStrikeFromStrikePoints(decimal Spotrate, decimal Strikepoints
                                            , int Pointshift, string CallPut
                                            , string Productcode, string Mode, int iEntityID, int iProductId)
        {
            return oClsFXCal.CalculateStrikeFromStrikePoints(
                                                    Spotrate,
                                                    Strikepoints,
                                                    Pointshift,
                                                    CallPut,
                                                    Productcode, Mode, iEntityID, iProductId);
        }
        public double SwapPointsCalculations(DCReq_SwapPoint ObjSwap)
        {
            try
            {
                // Nine fields of ObjSwap go by position to SwapPointsCalculations. A null ObjSwap
                // throws inside try and surfaces as a FaultException.
                return oClsFXCal.SwapPointsCalculations(ObjSwap.Spotrate, ObjSwap.IR1, ObjSwap.IR2, ObjSwap.ForwardDays, ObjSwap.DepoYearBasis, ObjSwap.AltYearBasis, ObjSwap.DecimalRate, ObjSwap.PointShift, ObjSwap.CPFlag);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public double ForwardRateCalculations(DCReq_Fwdrate objFwd)
        {
            try
            {
                // Unlike the swap-point call, the whole request object is passed on, so reading
                // and checking its fields is left to GetForwardRate.
                return oClsFXCal.GetForwardRate(objFwd);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public DCIPricingResponse YieldCalculations(DCIPricingRequest objReq)
        {
            try
            {
                // A fresh clsDCIPricing per call means no instance state of it is shared between
                // requests.
                clsDCIPricing oClsDCIPricing = new clsDCIPricing(oLogger);
                return oClsDCIPricing.YieldCalculations(objReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        public double GetCompoundedIR1(double Time_Days, double YearBasis, double IR_Annualized, bool DCDDEN_IRCompoundingUsing365Basis, bool DCDDEN_BackwardCompatibilityEnabled)
        {
            try
            {
                // The two boolean flags are passed through untouched, and this layer does not
                // choose between them.
                return oClsFXCal.GetCompoundedIR1(Time_Days, YearBasis, IR_Annualized, DCDDEN_IRCompoundingUsing365Basis, DCDDEN_BackwardCompatibilityEnabled);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public CalculateDCDTaxAmountResp CalculateDCDTaxAmount(CalculateDCDTaxAmountReq objReq)
        {
            try
            {
                // Uses a new clsFXCalculations rather than oClsFXCal, so this call does not share
                // that instance with the other methods.
                clsFXCalculations oClsFXCalculations = new clsFXCalculations(oLogger);
               return oClsFXCalculations.DB_CalculateDCDTaxAmount(objReq);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public DC_ResAmountCalculations AmountCalculations(DC_ReqAmountCalculations oReqAmountCalculations)
        {
            try
            {
                clsFXCalculations oClsFXCalculations = new clsFXCalculations(oLogger);
                // Like the tax calculation, this runs on its own clsFXCalculations and returns its
                // response unchanged.
                return oClsFXCalculations.DB_AmountCalculations(oReqAmountCalculations);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}

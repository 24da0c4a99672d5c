/*
 * Exposes foreign-exchange calculations as service operations by forwarding each call, either
 * whole or unpacked from a request object, to one of two calculators built in the constructor. The
 * service and both calculators share the single logger created first. Every call writes a begin
 * marker, delegates, and writes an end marker in its finally block. On failure each method logs
 * the error text under a function name before rethrowing. No arithmetic happens here: results come
 * back from the calculators as they are, except for the string conversion in
 * CalculateStrikePoints.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.SVCLib.Core.Com;
using System;
using System.ServiceModel;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// WCF facade over clsFXCalculations and clsDCIPricing; each method logs its begin and end and
    /// wraps any failure in a PelroRioServiceException.
    /// </summary>
    public class FXCalculations : IFXCalculations
    {
        /// <summary>
        /// Calculator behind every operation except YieldCalculations; it is built once per service
        /// instance in the constructor, with the shared logger.
        /// </summary>
        clsFXCalculations oClsFXCal;
        /// <summary>
        /// Pricing engine used only by YieldCalculations.
        /// </summary>
        clsDCIPricing objDCIPricing;
        /// <summary>
        /// Shared by the service and both calculators; it must be set before they are created,
        /// because each receives it as a constructor argument.
        /// </summary>
        NDLib.Core.Com.Logger oLogger;

        public FXCalculations()
        {
            // InitializeClassObject receives the field while it is still null, and its result is
            // stored back. This has to come first, because the next two lines pass oLogger to the
            // calculators.
            this.oLogger = CommonLogger.InitializeClassObject(oLogger);
            oClsFXCal = new clsFXCalculations(oLogger);
            objDCIPricing = new clsDCIPricing(oLogger);
        }

        /// <summary>
        /// Returns the strike-points result as text. When the calculator returns a number,
        /// Convert.ToString formats it with the current thread culture, so the decimal separator in
        /// the string follows the server's culture settings.
        /// </summary>
        public string CalculateStrikePoints(decimal Spotrate, decimal Strikepoints, int Pointshift, string CallPut, string Productcode, string Mode, int iEntityID, int iProductId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return Convert.ToString(oClsFXCal.CalculateStrikePoints(Spotrate, Strikepoints, Pointshift, CallPut, Productcode, Mode, iEntityID, iProductId));
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one and otherwise the exception itself,
                // so the logged text is never read from a null reference.
                oLogger.LogErrorMessage("Error in function 'CalculateStrikePoints' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                // Runs after a successful return and also after the catch rethrows, so a failed
                // call still gets its end marker, written after its error entry.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes the same eight arguments as CalculateStrikePoints, in the same order, but returns
        /// the calculator's decimal as is rather than as text.
        /// </summary>
        public decimal CalculateStrikeFromStrikePoints(decimal Spotrate, decimal Strikepoints, int Pointshift, string CallPut, string Productcode, string Mode, int iEntityID, int iProductId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oClsFXCal.CalculateStrikeFromStrikePoints(Spotrate, Strikepoints, Pointshift, CallPut, Productcode, Mode, iEntityID, iProductId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateStrikeFromStrikePoints' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public double SwapPointsCalculations(DCReq_SwapPoint ObjSwap)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Unpacks the request into nine positional arguments, whose order must match the
                // calculator's parameter list. A null request fails here with a
                // NullReferenceException, which the catch wraps.
                return oClsFXCal.SwapPointsCalculations(ObjSwap.Spotrate, ObjSwap.IR1, ObjSwap.IR2, ObjSwap.ForwardDays, ObjSwap.DepoYearBasis, ObjSwap.AltYearBasis, ObjSwap.DecimalRate, ObjSwap.PointShift, ObjSwap.CPFlag);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SwapPointsCalculations' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        public double ForwardRateCalculations(DCReq_Fwdrate objFwd)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Unlike SwapPointsCalculations, this passes the whole request object, so a field
                // added to DCReq_Fwdrate reaches GetForwardRate without any change to this method.
                return oClsFXCal.GetForwardRate(objFwd);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ForwardRateCalculations' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DCIPricingResponse YieldCalculations(DCIPricingRequest objReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The only operation served by objDCIPricing; the request goes in and the response
                // comes back without being touched.
                return objDCIPricing.YieldCalculations(objReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'YieldCalculations' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        public double GetCompoundedIR1(double Time_Days, double YearBasis, double IR_Annualized, bool DCDDEN_IRCompoundingUsing365Basis, bool DCDDEN_BackwardCompatibilityEnabled)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Both flags are forwarded untouched; how they change the compounding is decided
                // inside GetCompoundedIR1.
                return oClsFXCal.GetCompoundedIR1(Time_Days, YearBasis, IR_Annualized, DCDDEN_IRCompoundingUsing365Basis, DCDDEN_BackwardCompatibilityEnabled);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetCompoundedIR1' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        public CalculateDCDTaxAmountResp CalculateDCDTaxAmount(CalculateDCDTaxAmountReq objReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oClsFXCal.DB_CalculateDCDTaxAmount(objReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateDCDTaxAmount' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        public DC_ResAmountCalculations AmountCalculations(DC_ReqAmountCalculations oReqAmountCalculations)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oClsFXCal.DB_AmountCalculations(oReqAmountCalculations);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'AmountCalculations' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        public DC_EnhanceYieldResp EnhancedYieldAndTotalYieldUsingPremium(DC_EnhanceYieldReq objReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oClsFXCal.EnhancedYieldAndTotalYieldUsingPremium(objReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'EnhancedYieldAndTotalYieldUsingPremium' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public double CalculateAmounts_AltCcy(double Investment_Amount, string CPFlag, double Strike_Rate, double SpotFactor, string Rounding_Method, int Rounding_Decimals)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // DB_CalculateAmounts_AltCcy always receives an empty string as its seventh
                // argument; callers of this operation have no way to set it.
                return oClsFXCal.DB_CalculateAmounts_AltCcy(Investment_Amount, CPFlag, Strike_Rate, SpotFactor, Rounding_Method, Rounding_Decimals, "");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateAmounts_AltCcy' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DC_resFXAmountCalculations FXAmountCalculations(DC_reqFXAmountCalculations oreqFXAmountCalculations)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oClsFXCal.DB_FXAmountCalculations(oreqFXAmountCalculations);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FXAmountCalculations' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }


        public DC_resFXAmountCalculations CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount(DC_reqCusomerPremCalculations oreqreqCusomerPremCalculations)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Returns the same DC_resFXAmountCalculations type as FXAmountCalculations, but
                // starts from a customer-premium request.
                return oClsFXCal.CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount(oreqreqCusomerPremCalculations);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// The optional-parameter defaults declared here apply only to calls made through a
        /// reference typed as FXCalculations. Calls through IFXCalculations use whatever defaults
        /// that interface declares.
        /// </summary>
        public DC_GetOtherRatesResp GetOtherRates(DC_GetOtherRatesReq objReq, string ProductId = "1", double dDepoAmt = 0, int iCustomerId = 0, string sUseOnScreenCustomerResidency = "")
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // All five arguments are passed on in the order received, including the defaults
                // when the caller leaves them out.
                return oClsFXCal.GetOtherRates(objReq, ProductId, dDepoAmt, iCustomerId, sUseOnScreenCustomerResidency);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherRates' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DC_OPTPremiumCalculationResp OPTPremiumCalculation(DC_OPTPremiumCalculationReq objReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oClsFXCal.OPTPremiumCalculation(objReq);
            }
            catch (Exception ex)
            {
                // The logged function name is 'OPTPremiumCalculations', with a trailing s, so a
                // log search for this operation must use that spelling.
                oLogger.LogErrorMessage("Error in function 'OPTPremiumCalculations' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oClsFXCal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}

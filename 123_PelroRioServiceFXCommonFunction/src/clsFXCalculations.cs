/*
 * Computes foreign-exchange and deposit figures: strike points and strikes from points, swap
 * points and forward rates (with a metals path that looks up commodity rates), simple and
 * compounded interest, tax on deposit interest, and display amounts for dual-currency deposits, FX
 * options and option premium splits. Several entry points first build a config object for the
 * request's entity into the shared oConfig field. Helpers such as CalculateTaxableAmount,
 * NormalRoundingMethod and the two premium helpers read that field without loading it, so their
 * results depend on an entry point having run first. DB_CalculateAmounts_AltCcy instead falls back
 * to an entity-0 config when none is loaded. DB_AmountCalculations chains CalculateAmounts,
 * DB_CalculateAmounts_AltCcy, DB_CalculateDCDTaxAmount and the premium helpers into one text
 * response, and compounding, interpolation and enhanced yields are delegated to a shared maths
 * service.
 */
using System;
using System.Linq;
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// Results of helper calls depend on which entity's config the last entry point loaded into
    /// oConfig, because the instance keeps that field between calls.
    /// </summary>
    class clsFXCalculations
    {
        /// <summary>
        /// Stays null after construction. CalculateStrikePoints, CalculateStrikeFromStrikePoints,
        /// GetForwardRate, DB_CalculateDCDTaxAmount, DB_AmountCalculations,
        /// EnhancedYieldAndTotalYieldUsingPremium and GetOtherRates each replace it.
        /// CalculateTaxableAmount, NormalRoundingMethod and the two premium helpers read it without
        /// loading it, and DB_CalculateAmounts_AltCcy loads an entity-0 config only while it is
        /// still null.
        /// </summary>
        DBClass.PelroRio_Config oConfig;
        /// <summary>
        /// Given once by the constructor; used by the catch blocks for error text and handed to the
        /// rate lookup object in the metals forward path.
        /// </summary>
        Logger oLogger;

        /// <summary>
        /// Only the logger is set; oConfig remains null until an entry point or
        /// DB_CalculateAmounts_AltCcy loads one.
        /// </summary>
        public clsFXCalculations(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Reduces a yes/no config text to its first letter in upper case, so "yes", "Y" and "y"
        /// all give "Y" and "No" gives "N". An empty string gives defaultval instead. Callers
        /// compare the result with "Y", so text starting with any other letter counts as no.
        /// </summary>
        private string GetYNConfigValue(string val, string defaultval)
        {
            try
            {
                if (val != "")
                {
                    return val.Substring(0, 1).ToUpper();
                }
                else
                {
                    return defaultval;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetYNConfigValue' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }
        /// <summary>
        /// Turns the gap between strike and spot into points by scaling it with 10^Pointshift, and
        /// returns the result as decimal text. Example: spot 1.2500, strike 1.2600, shift 4 and
        /// CALL give 0.0100 × 10000 = "100.0000", the decimal keeping the four-place scale of its
        /// inputs. The sign convention comes from the entity's config, which is loaded here for the
        /// given mode and product.
        /// </summary>
        public string CalculateStrikePoints(decimal Spotrate, decimal Strikerate, Int32 Pointshift, string CallPut, string Productcode, string Mode, Int32 iEntityID, int iProductId)
        {
            try
            {
                // This also replaces the shared oConfig, so later helper calls on this instance
                // read this entity's settings.
                oConfig = new DBClass.PelroRio_Config(iEntityID, Mode, iProductId);

                // With the DCD flag on (the default when the config text is empty), puts use spot
                // minus strike, so a put struck below spot also gives positive points: spot
                // 1.2500, strike 1.2400 and shift 4 give 100. With the flag off, both sides use
                // strike minus spot, giving -100 for that put. Only an upper-cased "CALL" picks
                // the call formula; any other text is treated as a put.
                if (GetYNConfigValue(oConfig.DCDConvertNegativeStrikePointsToPositive, "Y") == "Y")
                {
                    if (CallPut.ToUpper() == "CALL")
                    {
                        // Math.Pow returns a double and Convert.ToInt32 rounds it to an int, so
                        // Pointshift has to stay between 0 and 9. 10^10 exceeds Int32 and throws
                        // OverflowException, and a negative shift such as -1 rounds 0.1 down to 0,
                        // making every result zero.
                        return Convert.ToString((Strikerate - Spotrate) * Convert.ToInt32(Math.Pow(10.0, Pointshift)));
                    }
                    else
                    {
                        return Convert.ToString((Spotrate - Strikerate) * Convert.ToInt32(Math.Pow(10.0, Pointshift)));
                    }
                }
                else
                {
                    return Convert.ToString((Strikerate - Spotrate) * Convert.ToInt32(Math.Pow(10.0, Pointshift)));
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateStrikePoints' " + (ex.InnerException ?? ex).ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Inverse of the points calculation: the points are divided by 10^Pointshift and added to
        /// or taken from spot. Example: spot 1.2500, 100 points and shift 4 give 1.2600 for a call
        /// and, with the flag on, 1.2400 for a put. Pointshift has the same 0 to 9 range as in
        /// CalculateStrikePoints.
        /// </summary>
        public decimal CalculateStrikeFromStrikePoints(decimal Spotrate, decimal Strikepoints, Int32 Pointshift, string CallPut, string Productcode, string Mode, Int32 iEntityID, int iProductId)
        {
            try
            {
                oConfig = new DBClass.PelroRio_Config(iEntityID, Mode, iProductId);
                // Reads the OPT flag, while CalculateStrikePoints reads the DCD flag. Converting a
                // put strike to points and back therefore returns the original strike only when
                // both flags have the same setting.
                if (GetYNConfigValue(oConfig.OPTConvertNegativeStrikePointsToPositive, "Y") == "Y")
                {
                    if (CallPut.ToUpper() == "CALL")
                    {
                        return Spotrate + Strikepoints / Convert.ToInt32(Math.Pow(10.0, Pointshift));
                    }
                    else
                    {
                        return Spotrate - Strikepoints / Convert.ToInt32(Math.Pow(10.0, Pointshift));
                    }
                }
                else
                {
                    // With the flag off, the sign of the points alone decides the direction, so
                    // negative points give a strike below spot for calls and puts alike.
                    return Spotrate + Strikepoints / Convert.ToInt32(Math.Pow(10.0, Pointshift));
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateStrikeFromStrikePoints' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Forward swap points from two simple-interest rates given in percent. Each rate is scaled
        /// by its own day fraction (ForwardDays over its year basis), and the result is multiplied
        /// by 10^PointShift. Example: spot 1.25, IR1 2, IR2 5, 90 days and both bases 360 give
        /// fractions of 0.25. The call formula then gives 1.25 × (0.0125 − 0.005) / 1.005 × 10^4 ≈
        /// 93.28 points, and the put formula 1.25 × (0.005 − 0.0125) / 1.0125 × 10^4 ≈ −92.59. No
        /// config is read.
        /// </summary>
        public double SwapPointsCalculations(double spotRate, double IR1, double IR2, int ForwardDays, double DepoYearBasis, double AltYearBasis, int DecimalRate, int PointShift, string CPFlag)
        {
            double depoDayCount = 0;
            double altDayCount = 0;
            try
            {
                // ForwardDays is promoted to double, so this is not an integer division. A zero
                // year basis yields Infinity or NaN rather than an exception.
                depoDayCount = ForwardDays / DepoYearBasis;
                altDayCount = ForwardDays / AltYearBasis;

                // The comparison is exact and case-sensitive, unlike the strike-point methods,
                // which upper-case their flag, so "Call" or "call" runs the put formula. In the
                // call formula IR1 discounts over the depo basis; in the put formula the two rates
                // swap roles.
                if (CPFlag == "CALL")
                {
                    return spotRate * (IR2 / 100 * altDayCount - IR1 / 100 * depoDayCount) / (1 + (IR1 / 100) * depoDayCount) * Math.Pow(10.0, PointShift);
                }
                else
                {
                    return spotRate * (IR1 / 100 * depoDayCount - IR2 / 100 * altDayCount) / (1 + (IR2 / 100) * altDayCount) * Math.Pow(10.0, PointShift);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SwapPointsCalculations' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }
        /// <summary>
        /// Builds the config for the request's entity, mode and product, computes swap points, then
        /// returns either the metals forward price or spot plus the points scaled back down.
        /// Example using the swap-point figures above: 1.25 + 93.28 / 10^4 ≈ 1.259328.
        /// </summary>
        public double GetForwardRate(DCReq_Fwdrate objFwdRate)
        {
            double SwapPoints = 0;
            try
            {
                oConfig = new DBClass.PelroRio_Config(objFwdRate.EntityID, objFwdRate.Mode, objFwdRate.ProductID);

                // The points are computed before the branch, so invalid input here fails the call
                // even when the metals path would not use them.
                SwapPoints = SwapPointsCalculations(objFwdRate.Spotrate, objFwdRate.IR1, objFwdRate.IR2, objFwdRate.ForwardDays, objFwdRate.DepoYearBasis, objFwdRate.AltYearBasis, objFwdRate.DecimalRate, objFwdRate.PointShift, objFwdRate.CPFlag);
                // The metals path needs both the request's metal flag and the entity's
                // commodity-offer-rate setting; otherwise the plain swap-point path runs. For
                // metals, a CALL passes the alt year basis and any other flag passes the depo
                // basis.
                if (objFwdRate.Is_Metal_Deal && oConfig.CLIDEN_CalculateForwardRateUsingCommodityOfferRate)
                {
                    return ForwardRateCalculationsForMetals(objFwdRate.Spotrate, objFwdRate.ForwardDays, objFwdRate.CPFlag == "CALL" ? objFwdRate.AltYearBasis : objFwdRate.DepoYearBasis, objFwdRate.DepoCcy, objFwdRate.AltCcy, objFwdRate.CPFlag, objFwdRate.EntityID, objFwdRate.Mode, objFwdRate.ProductID,objFwdRate.RateInterpolationMethod);
                }
                else
                {
                    return ForwardRateCalculations(objFwdRate.Spotrate, SwapPoints, objFwdRate.PointShift);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetForwardRate' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Adds the points back to spot after dividing by 10^PointShift. PointShift is a double
        /// here, so Math.Pow accepts fractional or negative shifts.
        /// </summary>
        private double ForwardRateCalculations(double SpotRate, double SwapPoints, double PointShift)
        {
            try
            {
                return SpotRate + SwapPoints / Math.Pow(10.0, PointShift);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ForwardRateCalculations' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Forward price for metal deals, built from looked-up commodity rates. The deposit-side
        /// currency is the depo currency for a call and the alt currency otherwise. Its rate, read
        /// for DayCount days with the given interpolation method, grows spot by simple interest,
        /// using the rate as a plain fraction. Example: spot 2000, rate 0.02, 180 days and basis
        /// 360 give 2000 × 1.01 = 2020. When the other currency is USD, that is the result;
        /// otherwise the other currency's looked-up rate is added to it.
        /// </summary>
        private double ForwardRateCalculationsForMetals(double spotRate, double DayCount, double YearBasis, string sDepoCcy, string sAltCcy, string sCPFLag, int EntityID, string Mode, int ProductID, string RateInterpolationMethod)
        {
            string sDepoMetalCcy = "";
            string sAltMetalCcy = "";
            double dDepoCommRate = 0;
            double dDepoCommFct = 0;
            double dAltCommFct = 0;
            // Created before the try so that the finally block can drop the reference whether or
            // not the lookups fail.
            PelroRio_DB_Rate oRate = new PelroRio_DB_Rate(oLogger);

            try
            {

                // The flag is upper-cased, so "call" counts as a call here, unlike in
                // SwapPointsCalculations.
                if (sCPFLag.ToUpper() == "CALL")
                {
                    sDepoMetalCcy = sDepoCcy;
                    sAltMetalCcy = sAltCcy;
                }
                else
                {
                    sDepoMetalCcy = sAltCcy;
                    sAltMetalCcy = sDepoCcy;
                }
                dDepoCommRate = oRate.GetForwardRateForCcy(sDepoMetalCcy, DayCount, sCPFLag, EntityID, Mode, ProductID, RateInterpolationMethod);

                dDepoCommFct = spotRate * (1 + (dDepoCommRate) * (DayCount / YearBasis));

                // The USD test upper-cases the currency code, so "usd" also ends the calculation
                // after one rate lookup; every other currency needs a second lookup.
                if (sAltMetalCcy.ToUpper() == "USD")
                {
                    return dDepoCommFct;
                }

                dAltCommFct = oRate.GetForwardRateForCcy(sAltMetalCcy, DayCount, sCPFLag, EntityID, Mode, ProductID, RateInterpolationMethod);

                return dDepoCommFct + dAltCommFct;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ForwardRateCalculationsForMetals' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                oRate = null;
            }
        }

        /// <summary>
        /// Passes the two axes and the target to the maths service's board-rate interpolation and
        /// returns its BoardRate. The counts sent with the request are taken from the array
        /// lengths, so they always describe the arrays passed. Neither array may be null, because
        /// Length is read on both. The interpolation type text is forwarded unchanged.
        /// </summary>
        public double GetInterpolatedResult(double[] X_Axis, double[] Y_Axis, double TargetValue, string I_InterpolationType)
        {
            try
            {
                PelroRio.Services.Maths.PelroRioMath objMaths = new PelroRio.Services.Maths.PelroRioMath();
                PelroRio.DataContracts.Maths.BoardRate_InterpolationRequest oInterpolationReq = new PelroRio.DataContracts.Maths.BoardRate_InterpolationRequest();
                PelroRio.DataContracts.Maths.BoardRate_InterpolationResponse oInterpolationResp = new PelroRio.DataContracts.Maths.BoardRate_InterpolationResponse();
                oInterpolationReq.MethodUsed = I_InterpolationType;
                oInterpolationReq.X = X_Axis;
                oInterpolationReq.Y = Y_Axis;
                oInterpolationReq.xCount = X_Axis.Length;
                oInterpolationReq.yCount = Y_Axis.Length;
                oInterpolationReq.TgtValue = TargetValue;

                oInterpolationResp = objMaths.BoardRateInterpolation(oInterpolationReq);
                return oInterpolationResp.BoardRate;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetInterpolatedResult' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Annualised percentage yield from an interest amount: interest × year basis / days, then
        /// × 100 / principal. Example: 500 interest, basis 365, 73 days and principal 100000 give
        /// 500 × 365 / 73 = 2500, then 2500 × 100 / 100000 = 2.5. All operands are doubles, so zero
        /// days or zero principal give Infinity or NaN rather than an exception.
        /// </summary>
        public double CalculatePercentage(double NR_Int_Amt, double Currency_Year_Basis, double Deposit_Days, double Investment_Amount)
        {
            try
            {
                return ((NR_Int_Amt * Currency_Year_Basis) / Deposit_Days) * 100 / Investment_Amount;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculatePercentage' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// With backward compatibility on, the day count is first rescaled from a 365-day year to
        /// YearBasis before compounding: 73 days with basis 360 become 73 / 365 × 360 = 72. The
        /// 365-basis switch then picks which maths-service compounding call CoupondingIR makes.
        /// </summary>
        public double GetCompoundedIR1(double Time_Days, double YearBasis, double IR_Annualized, bool DCDDEN_IRCompoundingUsing365Basis, bool DCDDEN_BackwardCompatibilityEnabled)
        {
            try
            {
                if (DCDDEN_BackwardCompatibilityEnabled)
                {
                    Time_Days = (Time_Days / 365) * YearBasis;
                }
                return CoupondingIR(DCDDEN_IRCompoundingUsing365Basis, IR_Annualized, Time_Days, YearBasis);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetCompoundedIR1' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Same as GetCompoundedIR1 with both switches off: the days are used as given, and the
        /// year-basis compounding call is made.
        /// </summary>
        public double GetCompoundedIR(double Time_Days, double YearBasis, double IR_Annualized)
        {
            try
            {
                return CoupondingIR(false, IR_Annualized, Time_Days, YearBasis);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetCompoundedIR' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Works out taxable and tax amounts for a deal's rounded and non-rounded interest. sTaxOn
        /// decides which interest is taxed, compared case-insensitively: "CUSTOMER ENHANCED YIELD"
        /// uses the enhanced-yield interest and "CUSTOMER BOARDRATE" the ordinary interest. Any
        /// other value returns a new response with nothing assigned.
        /// </summary>
        public CalculateDCDTaxAmountResp DB_CalculateDCDTaxAmount(CalculateDCDTaxAmountReq objReq)
        {
            double dTaxableSlabAmt = 0;
            double dTaxableThresholdAmt = 0;
            try
            {
                CalculateDCDTaxAmountResp oResp = new CalculateDCDTaxAmountResp();
                // The entity's config, with empty mode and product 0, is loaded into oConfig
                // before CalculateTaxableAmount runs. That helper reads the slab and threshold
                // switches from oConfig, not from the request.
                oConfig = new DBClass.PelroRio_Config(objReq.EntityID, "", 0);

                if (!(oConfig.UseTaxableSlab))
                    dTaxableSlabAmt = 0;
                if (!(oConfig.UseTaxThreshold))
                    dTaxableThresholdAmt = 0;

                if (objReq.sTaxOn.ToUpper() == "CUSTOMER ENHANCED YIELD")
                {
                    oResp.dTaxableAmount = CalculateTaxableAmount(objReq.dInterestAmountDepoCcy, dTaxableSlabAmt, dTaxableThresholdAmt);
                    // Negative taxable amounts, from the slab rule or from negative interest, are
                    // clamped to zero, so the tax cannot come out negative for a non-negative
                    // rate.
                    if (oResp.dTaxableAmount < 0)
                    {
                        oResp.dTaxableAmount = 0;
                    }
                    // Tax is taxable × rate / 100: 1000 taxable at 15 gives 150. The _NR pair
                    // repeats the same steps on the non-rounded interest, so callers can build
                    // unrounded after-tax figures.
                    oResp.dTaxAmount = CalculateTaxAmount(oResp.dTaxableAmount, objReq.dTaxRate);
                    oResp.dTaxableAmount_NR = CalculateTaxableAmount(objReq.dInterestAmountDepoCcy_NR, dTaxableSlabAmt, dTaxableThresholdAmt);
                    if (oResp.dTaxableAmount_NR < 0)
                    {
                        oResp.dTaxableAmount_NR = 0;
                    }
                    oResp.dTaxAmount_NR = CalculateTaxAmount(oResp.dTaxableAmount_NR, objReq.dTaxRate);
                }
                else if (objReq.sTaxOn.ToUpper() == "CUSTOMER BOARDRATE")
                {
                    oResp.dTaxableAmount = CalculateTaxableAmount(objReq.dOrdinaryInterestAmountDepoCcy, dTaxableSlabAmt, dTaxableThresholdAmt);
                    if (oResp.dTaxableAmount < 0)
                    {
                        oResp.dTaxableAmount = 0;
                    }
                    oResp.dTaxAmount = CalculateTaxAmount(oResp.dTaxableAmount, objReq.dTaxRate);
                    oResp.dTaxableAmount_NR = CalculateTaxableAmount(objReq.dOrdinaryInterestAmountDepoCcy_NR, dTaxableSlabAmt, dTaxableThresholdAmt);
                    if (oResp.dTaxableAmount_NR < 0)
                    {
                        oResp.dTaxableAmount_NR = 0;
                    }
                    oResp.dTaxAmount_NR = CalculateTaxAmount(oResp.dTaxableAmount_NR, objReq.dTaxRate);
                }
                return oResp;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CalculateDCDTaxAmount' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// The rate is in percent: 1234.50 taxable at 10 gives 123.45. No rounding is applied here.
        /// </summary>
        public double CalculateTaxAmount(double dTaxableAmount, double dTaxRate)
        {
            try
            {
                return dTaxableAmount * (dTaxRate / 100);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateTaxAmount' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Applies the entity's tax rule from oConfig, which must already be loaded
        /// (DB_CalculateDCDTaxAmount does this). The slab rule takes priority: it subtracts the
        /// slab and may return a negative amount. The threshold rule is all or nothing: with
        /// threshold 1000, interest of 1200 is taxed in full, while 900 or exactly 1000 gives 0,
        /// because the test is strictly greater. With neither rule, the whole interest is taxable.
        /// </summary>
        public double CalculateTaxableAmount(double dInterestAmount, double dTaxSlabAmount, double dTaxThresholdAmount)
        {
            try
            {
                if (oConfig.UseTaxableSlab)
                {
                    return dInterestAmount - dTaxSlabAmount;
                }
                else if (oConfig.UseTaxThreshold)
                {
                    if (dInterestAmount > dTaxThresholdAmount)
                    {
                        return dInterestAmount;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return dInterestAmount;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateTaxableAmount' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }
        /// <summary>
        /// Builds every display amount for a dual-currency deposit, with the config of the
        /// request's entity. Any exception returns null instead of rethrowing.
        /// </summary>
        public DC_ResAmountCalculations DB_AmountCalculations(DC_ReqAmountCalculations oReqAmountCalculations)
        {
            DC_ResAmountCalculations objResp_Load;
            // The tax request and response exist before the try. The response starts with all four
            // amounts at zero, so when tax is disabled or skipped, every after-tax figure below
            // equals its pre-tax figure.
            CalculateDCDTaxAmountReq oReqTaxAmount = new CalculateDCDTaxAmountReq();
            CalculateDCDTaxAmountResp oRespTaxAmount = new CalculateDCDTaxAmountResp();
            oRespTaxAmount.dTaxableAmount = 0;
            oRespTaxAmount.dTaxableAmount_NR = 0;
            oRespTaxAmount.dTaxAmount = 0;
            oRespTaxAmount.dTaxAmount_NR = 0;

            double dNotionalAlt = 0;
            double dNotionalAlt_2 = 0;
            double dDeltaAmountDepo = 0;
            double dDeltaAmountAlt = 0;
            double dDeltaAmountDepo_PDel = 0;
            double dDeltaAmountALT_PDel = 0;
            double dPrincipleIntDepo = 0;
            double dPrincipleIntAlt = 0;
            double dPremiumPayable = 0;
            double dPremiumPayable_Actual = 0;
            double dRepayment3 = 0;
            double dMarginAmount = 0;
            double dMarginAmount_NonRounded = 0;
            double dMarginDepotoGlobalCcy = 0;
            double dMarginDepotoBaseCcy = 0;
            double dpremiumReceivable = 0;
            double dInterestRateDepo = 0;
            double dInterestRateDepo_Rounded = 0;
            double dInterestRateDepo_NonRounded_AfterTax = 0;
            double dInterestRateDepo_Rounded_AfterTax = 0;
            double dInterestRatePRS = 0;
            double dInterestRatePRS_Rounded = 0;
            double dInterestRateAlt = 0;
            double dInterestRateAlt_2 = 0;
            double dInterestRateAlt_AfterTax = 0;
            double dRepayment1_BeforeTax_NonRounded = 0;
            double dRepayment1_AfterTax_NonRounded = 0;
            double dRepayment1_AfterTax_Rounded = 0;
            double dRepayment2_AfterTax_NonRounded = 0;
            double dRepayment2_AfterTax_Rounded = 0;
            double dInterestRateDepo_Ordinary = 0;
            double dInterestRateDepo_Ordinary_Rounded = 0;
            double dInterestRateDepo_Ordinary_AfterTax = 0;
            double dInterestRateAlt_Ordinary = 0;
            double dInterestRateAlt_Ordinary_AfterTax = 0;
            double dBoardRateAmount = 0;
            double dBoardRateAmount_NonRounded = 0;
            double dMMSpreadAmount = 0;
            double dMMSpreadAmount_NonRounded = 0;
            double dPremiumSpreadAmount = 0;
            double dPremiumSpreadAmount_Rounded = 0;
            double dPremiumSpreadDepo = 0;
            double dPremiumSpreadDepo_NonRounded = 0;
            double dDeltaAmountForPrecision = 0;
            double dPremAdjDeltaAmtInOtherUnit = 0;
            double dNetRevenueMarginAmount = 0;
            double dNetFDRate_BeforeTax = 0;
            double dNetFDRate_AfterTax = 0;
            double dMktYield_AfterTax = 0;
            double dCustomerYield_AfterTax = 0;
            int iDeltaAmount1 = 0;
            int iDeltaAmount2 = 0;
            string sNrCcy = "";
            double dCommissionAmount = 0;
            double dAnnualizedPremiumAmount = 0;
            double dSwapPoints = 0;
            double dSwapPointsinPips = 0;

            try
            {
                objResp_Load = new DC_ResAmountCalculations();
                // Every helper called below reads this entity config from oConfig; the mode is
                // empty and the product is 0.
                oConfig = new PelroRio.Service.FXCommonFunction.DBClass.PelroRio_Config(Convert.ToInt32(oReqAmountCalculations.EntityId), "", 0);

                //Check for Principal=0 or Customer Premium=0
                if (oReqAmountCalculations.NotionalDepo == 0 || oReqAmountCalculations.CustomerYield == 0)
                {
                    // Returns the freshly built empty response, not null, so this case stays
                    // distinct from the null returned on failure.
                    return objResp_Load;
                }
                // Delta amounts use either the config's precision for both legs or the request's
                // own decimals for each leg. The config precision is parsed with int.Parse, so
                // non-numeric text fails the whole call.
                if (oConfig.DCDDEN_CaptureHighPrecisionDeltaAmount)
                {
                    iDeltaAmount1 = int.Parse(oConfig.DCDDEN_DeltaAmountPrecisionValue);
                    iDeltaAmount2 = int.Parse(oConfig.DCDDEN_DeltaAmountPrecisionValue);
                }
                else
                {
                    iDeltaAmount1 = oReqAmountCalculations.DecimalAmount1;
                    iDeltaAmount2 = oReqAmountCalculations.DecimalAmount2;
                }

                // The notional is converted to the alternate currency at the strike and rounded
                // with the other-amount method to DecimalAmount2. Because the asset-order flag is
                // passed, a "Y" or "N" there decides multiply or divide before CPFlag is
                // considered.
                dNotionalAlt = DB_CalculateAmounts_AltCcy(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);

                // For a metal alternate currency, the converted notional is scaled by the
                // conversion rate. Thousands separators are stripped first, so "1,000" counts as
                // 1000.
                if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    dNotionalAlt = dNotionalAlt * double.Parse(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""));
                }
                // Second-leg notional. An empty asset order is passed, so CPFlag_2 alone chooses
                // multiply (CALL) or divide (PUT).
                dNotionalAlt_2 = DB_CalculateAmounts_AltCcy(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.CPFlag_2, oReqAmountCalculations.StrikeRate_2, oReqAmountCalculations.SpotFactor_2, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount2_2, "");

                // Enhanced interest at CustomerYield over DepositDays on the deposit year basis;
                // the non-rounded and rounded results come back through the two ref arguments.
                // Metal deals use the metal rounding method. Example: 100000 at 5 for 90 days on
                // basis 360 gives 1250.
                CalculateAmounts(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.CustomerYield, oReqAmountCalculations.DepositDays, oReqAmountCalculations.DepoYearBasis, oReqAmountCalculations.IsMetalDeal ? oConfig.InterestAmountRoundingMethodForMetal : oConfig.InterestAmountRoundingMethod,
                                 oReqAmountCalculations.DecimalAmount1, oReqAmountCalculations.ValueDate, oReqAmountCalculations.MaturityDate, oReqAmountCalculations.LeapYearBasis, oConfig.CalculateSplitInterestWithSpecialLeapYearBasis, ref dInterestRateDepo, ref dInterestRateDepo_Rounded);
                // Keeps the non-rounded interest as unformatted text.
                objResp_Load.fInterestDepo = dInterestRateDepo.ToString();

                // The same calculation at the PRS customer yield. Its figures are reduced by the
                // same tax later and feed the spot-spread amount.
                CalculateAmounts(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.PRS_CustomerYield, oReqAmountCalculations.DepositDays, oReqAmountCalculations.DepoYearBasis, oReqAmountCalculations.IsMetalDeal ? oConfig.InterestAmountRoundingMethodForMetal : oConfig.InterestAmountRoundingMethod,
                                 oReqAmountCalculations.DecimalAmount1, oReqAmountCalculations.ValueDate, oReqAmountCalculations.MaturityDate, oReqAmountCalculations.LeapYearBasis, oConfig.CalculateSplitInterestWithSpecialLeapYearBasis, ref dInterestRatePRS, ref dInterestRatePRS_Rounded);

                // DCD products convert interest at the strike; every other product code converts
                // at spot. The test is case-sensitive.
                if (oReqAmountCalculations.sProductCode == "DCD")
                {
                    dInterestRateAlt = DB_CalculateAmounts_AltCcy(dInterestRateDepo, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                }
                else
                {
                    dInterestRateAlt = DB_CalculateAmounts_AltCcy(dInterestRateDepo, oReqAmountCalculations.CPFlag, oReqAmountCalculations.SpotRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                }
                // Provisional: once tax is known, this after-tax alternate amount is recomputed
                // below from the after-tax rounded interest at the strike.
                if (oReqAmountCalculations.sProductCode == "DCD")
                {
                    dInterestRateAlt_AfterTax = DB_CalculateAmounts_AltCcy(dInterestRateDepo_Rounded, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                }
                else
                {
                    dInterestRateAlt_AfterTax = DB_CalculateAmounts_AltCcy(dInterestRateDepo_Rounded, oReqAmountCalculations.CPFlag, oReqAmountCalculations.SpotRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                }
                objResp_Load.fInterestAlt = dInterestRateAlt.ToString();

                //Ordinary Int.
                CalculateAmounts(oReqAmountCalculations.NotionalDepo, (oReqAmountCalculations.BoardRate + oReqAmountCalculations.MMSpread), oReqAmountCalculations.DepositDays, oReqAmountCalculations.DepoYearBasis,
                                    oReqAmountCalculations.IsMetalDeal ? oConfig.InterestAmountRoundingMethodForMetal : oConfig.OrdinaryInterestAmountRoundingMethod,
                                    oReqAmountCalculations.DecimalAmount1,
                                    oReqAmountCalculations.ValueDate, oReqAmountCalculations.MaturityDate,
                                    oReqAmountCalculations.LeapYearBasis, oConfig.CalculateSplitInterestWithSpecialLeapYearBasis,
                                    ref dInterestRateDepo_Ordinary,
                                    ref dInterestRateDepo_Ordinary_Rounded);

                // Ordinary interest, computed just above at board rate plus MM spread, is
                // converted to the alternate currency at the strike whatever the product.
                dInterestRateAlt_Ordinary = DB_CalculateAmounts_AltCcy(dInterestRateDepo_Ordinary, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);

                // Tax is computed only when the entity allows tax definitions, the request carries
                // tax details, and the details are not marked multi-leg. The multi-leg test
                // matches only the exact texts "YES" and "Y". In every other case the tax amount
                // stays 0.
                if (oConfig.AllowTaxDefinition)
                {
                    if (oReqAmountCalculations.oTaxDetails != null)
                    {
                        if ((oReqAmountCalculations.oTaxDetails.MultiLeg != "YES") && (oReqAmountCalculations.oTaxDetails.MultiLeg != "Y"))
                        {
                            oReqTaxAmount.EntityID = Convert.ToInt32(oReqAmountCalculations.EntityId);
                            oReqTaxAmount.sDepoCcy = oReqAmountCalculations.DepoCcy;
                            oReqTaxAmount.sTaxOn = oReqAmountCalculations.TaxOn.ToString();
                            oReqTaxAmount.dNotional = oReqAmountCalculations.NotionalDepo;
                            // For enhanced interest, the taxed amount is the rounded interest and
                            // its _NR partner the non-rounded one. For ordinary interest, both
                            // fields carry the non-rounded value.
                            oReqTaxAmount.dInterestAmountDepoCcy = dInterestRateDepo_Rounded;
                            oReqTaxAmount.dInterestAmountDepoCcy_NR = dInterestRateDepo;
                            oReqTaxAmount.dOrdinaryInterestAmountDepoCcy = dInterestRateDepo_Ordinary;
                            oReqTaxAmount.dOrdinaryInterestAmountDepoCcy_NR = dInterestRateDepo_Ordinary;
                            oReqTaxAmount.DecimalAmount1 = oReqAmountCalculations.DecimalAmount1;
                            oReqTaxAmount.dTaxRate = oReqAmountCalculations.TaxRate;
                            oReqTaxAmount.TaxFreeSlabAmount = oReqAmountCalculations.oTaxDetails.TaxFreeSlabAmount;
                            oReqTaxAmount.TaxThresholdAmount = oReqAmountCalculations.oTaxDetails.TaxThresholdAmount;
                            oReqTaxAmount.sTaxFreeSlabCcy = oReqAmountCalculations.oTaxDetails.TaxFreeSlabCcy.ToString();
                            oReqTaxAmount.sTaxRoundingMethod = oReqAmountCalculations.oTaxDetails.RoundingMethod;
                            // This call reloads oConfig from the same entity with empty mode and
                            // product 0, so the settings seen by later steps are unchanged.
                            oRespTaxAmount = DB_CalculateDCDTaxAmount(oReqTaxAmount);
                        }
                        else
                        {
                            oRespTaxAmount.dTaxAmount = 0;
                        }
                    }
                    else
                    {
                        oRespTaxAmount.dTaxAmount = 0;
                    }
                }

                // After-tax interest keeps rounded and non-rounded apart: rounded interest minus
                // rounded tax, and non-rounded interest minus non-rounded tax. Example: 1250.00
                // rounded interest with 187.50 tax gives 1062.50.
                dInterestRateDepo_Rounded_AfterTax = dInterestRateDepo_Rounded - oRespTaxAmount.dTaxAmount;
                dInterestRateDepo_NonRounded_AfterTax = dInterestRateDepo - oRespTaxAmount.dTaxAmount_NR;

                // Ordinary after-tax interest subtracts the tax computed for whichever interest
                // sTaxOn selected. With enhanced-yield taxation, the ordinary figure is therefore
                // reduced by the enhanced-interest tax.
                dInterestRateDepo_Ordinary_AfterTax = dInterestRateDepo_Ordinary - oRespTaxAmount.dTaxAmount;
                dInterestRateAlt_Ordinary_AfterTax = DB_CalculateAmounts_AltCcy(dInterestRateDepo_Ordinary_AfterTax, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);

                // The PRS interest is reduced by the same rounded and non-rounded tax amounts as
                // the enhanced interest.
                dInterestRatePRS_Rounded = dInterestRatePRS_Rounded - oRespTaxAmount.dTaxAmount;
                dInterestRatePRS = dInterestRatePRS - oRespTaxAmount.dTaxAmount_NR;

                // Final after-tax alternate interest at the strike. The second-leg figure uses
                // CPFlag_2, StrikeRate_2 and SpotFactor_2 with the same asset order.
                dInterestRateAlt_AfterTax = DB_CalculateAmounts_AltCcy(dInterestRateDepo_Rounded_AfterTax, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                dInterestRateAlt_2 = DB_CalculateAmounts_AltCcy(dInterestRateDepo_Rounded_AfterTax, oReqAmountCalculations.CPFlag_2, oReqAmountCalculations.StrikeRate_2, oReqAmountCalculations.SpotFactor_2, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2_2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                objResp_Load.fInterestAlt_2 = dInterestRateAlt_2.ToString();
                //MarginAmount

                CalculateAmounts(oReqAmountCalculations.NotionalDepo, (-1 * (oReqAmountCalculations.Margin)), oReqAmountCalculations.DepositDays, oReqAmountCalculations.DepoYearBasis, oConfig.OtherAmountRoundingMethod,
                                    oReqAmountCalculations.DecimalAmount1, oReqAmountCalculations.ValueDate, oReqAmountCalculations.MaturityDate,
                                    oReqAmountCalculations.LeapYearBasis, oConfig.CalculateSplitMarginWithSpecialLeapYearBasis,
                                    ref dMarginAmount_NonRounded, ref dMarginAmount);

                // The margin amount computed just above uses the negated margin rate, so a
                // positive margin gives a negative amount. When RTC-based premium is on and the
                // request solves for margin, that amount is replaced by (notional + enhanced
                // interest) × option premium %, minus enhanced interest over ordinary interest,
                // then rounded. Example: notional 100000, interest 1000, premium 1.5 and ordinary
                // interest 600 give 101000 × 0.015 − 400 = 1115.
                if (oConfig.DCDQEN_EnableRTCBasedOptionPremium && oReqAmountCalculations.SolveForMargin)
                {
                    dMarginAmount_NonRounded = ((oReqAmountCalculations.NotionalDepo + dInterestRateDepo) * oReqAmountCalculations.OptionPremium / 100) - (dInterestRateDepo - dInterestRateDepo_Ordinary);
                    dMarginAmount = RoundAmtWithDecimalPoints(dMarginAmount_NonRounded, oConfig.OtherAmountRoundingMethod.ToUpper(), oReqAmountCalculations.DecimalAmount1);
                }
                // The margin is passed with the base-currency decimals as text. The helper's
                // result feeds fMarginBaseCcy and the base-currency net revenue.
                dMarginDepotoBaseCcy = Get_Converted_Amount(oReqAmountCalculations.DepoCcy, oConfig.BankBaseCurrency, System.Convert.ToString(oReqAmountCalculations.EntityId), dMarginAmount,
                                        oReqAmountCalculations.BaseDecimalAmount.ToString(), "CALL");
                //LCY is Metal LCY Amount = LCY Amount * Metal Offer Rate
                if (oReqAmountCalculations.LCYType.ToUpper() == "METAL")
                {
                    // For a metal local currency, the base amount is multiplied by the conversion
                    // rate. Unlike the alternate-currency case above, the rate text is parsed as
                    // it is, without stripping commas.
                    dMarginDepotoBaseCcy = dMarginDepotoBaseCcy * double.Parse(oReqAmountCalculations.ConversionRate);
                }
                dMarginDepotoGlobalCcy = Get_Converted_Amount(oReqAmountCalculations.DepoCcy, oConfig.BankGlobalCurrency, System.Convert.ToString(oReqAmountCalculations.EntityId), dMarginAmount,
                                            oReqAmountCalculations.DepoGlobalDecimalAmount.ToString(), "CALL");

                // The premium basis text is compared upper-cased. "PRINCIPAL + INTEREST" and
                // "PRINCIPAL" fill the principal, repayments and premium receivable; any other
                // basis leaves them all at zero.
                if (oReqAmountCalculations.PremiumBasedOn.ToString().ToUpper() == "PRINCIPAL + INTEREST")
                {
                    getPremiumBasedOnPrincipalAndInterest(oReqAmountCalculations, ref dPrincipleIntDepo, dInterestRateDepo_Rounded, dInterestRateDepo_Rounded_AfterTax, ref dPrincipleIntAlt, ref dRepayment3, ref dRepayment1_AfterTax_NonRounded, ref dRepayment1_AfterTax_Rounded, ref dRepayment1_BeforeTax_NonRounded, dInterestRateDepo, ref dpremiumReceivable, oRespTaxAmount.dTaxAmount, dInterestRateDepo_NonRounded_AfterTax);
                }
                else if (oReqAmountCalculations.PremiumBasedOn.ToString().ToUpper() == "PRINCIPAL")
                {
                    getPremiumBasedOnPrincipalOnly(oReqAmountCalculations, ref dPrincipleIntDepo, ref dPrincipleIntAlt, ref dRepayment3, ref dRepayment1_AfterTax_NonRounded, ref dRepayment1_AfterTax_Rounded, ref dRepayment1_BeforeTax_NonRounded, ref dpremiumReceivable);
                }

                // Repayment in the alternate currency at the strike. In the first call an empty
                // rounding method falls to the default branch of RoundAmtWithDecimalPoints and
                // stays unrounded; the second call rounds with the alternate-currency interest
                // method.
                dRepayment2_AfterTax_NonRounded = DB_CalculateAmounts_AltCcy(dRepayment1_AfterTax_Rounded, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, "", oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);
                dRepayment2_AfterTax_Rounded = DB_CalculateAmounts_AltCcy(dRepayment1_AfterTax_Rounded, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.InterestRoundingAlternateCurrency, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);

                //Premium Payable/Receivable changed as the Margin is 
                //negative and positive for Account amount. 
                if (oConfig.DCDDEN_CalculatePremPayableFromPremRec)
                {
                    // Payable is the receivable less the size of the margin, whatever its sign:
                    // receivable 1515 and margin −400 give 1115.
                    dPremiumPayable = (dpremiumReceivable - System.Math.Abs(dMarginAmount));
                }
                else
                {
                    // Otherwise payable is enhanced interest minus ordinary interest, both
                    // non-rounded. The actual figure used for the percentages below is that
                    // difference when additional DCD fields are saved, and the rounded enhanced
                    // interest otherwise.
                    dPremiumPayable = dInterestRateDepo - dInterestRateDepo_Ordinary;

                    if (oConfig.SaveAdditionalFieldsInDcdDeals)
                        dPremiumPayable_Actual = dPremiumPayable;
                    else
                        dPremiumPayable_Actual = dInterestRateDepo_Rounded;
                }

                // Any non-zero tax comes off the payable figure, in either branch.
                if (oRespTaxAmount.dTaxAmount != 0)
                {
                    dPremiumPayable = dPremiumPayable - oRespTaxAmount.dTaxAmount;
                }

                // The delta base is principal plus interest in the deposit currency for a CALL
                // (exact match) and in the alternate currency otherwise. The non-rounded delta
                // goes into dDeltaAmountForPrecision; the delta rounded to iDeltaAmount1 decimals
                // goes into dDeltaAmountDepo. Example: 101000 at delta 45 gives 45450.
                if (oReqAmountCalculations.CPFlag == "CALL")
                {
                    CalculateAmounts(dPrincipleIntDepo, oReqAmountCalculations.Delta, oConfig.OtherAmountRoundingMethod, iDeltaAmount1, ref dDeltaAmountForPrecision, ref dDeltaAmountDepo);
                }
                else
                {
                    CalculateAmounts(dPrincipleIntAlt, oReqAmountCalculations.Delta, oConfig.OtherAmountRoundingMethod, iDeltaAmount1, ref dDeltaAmountForPrecision, ref dDeltaAmountDepo);
                }

                // Same split for the premium-adjusted delta; the non-rounded value is kept for the
                // other-unit figures.
                if (oReqAmountCalculations.CPFlag == "CALL")
                {
                    CalculateAmounts(dPrincipleIntDepo, oReqAmountCalculations.PremiumAdjusted_Delta, oConfig.OtherAmountRoundingMethod, iDeltaAmount1, ref dPremAdjDeltaAmtInOtherUnit, ref dDeltaAmountDepo_PDel);
                }
                else
                {
                    CalculateAmounts(dPrincipleIntAlt, oReqAmountCalculations.PremiumAdjusted_Delta, oConfig.OtherAmountRoundingMethod, iDeltaAmount1, ref dPremAdjDeltaAmtInOtherUnit, ref dDeltaAmountDepo_PDel);
                }

                // The alternate delta amounts multiply the non-rounded deposit figures by spot,
                // not by the strike, and are not rounded here.
                dDeltaAmountAlt = dDeltaAmountForPrecision * oReqAmountCalculations.SpotRate;
                dDeltaAmountALT_PDel = dPremAdjDeltaAmtInOtherUnit * oReqAmountCalculations.SpotRate;

                // The premium spread amount is notional × spread % with no day count: 100000 at
                // 0.2 gives 200.
                CalculateAmounts(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.PremiumSpread, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount1, ref dPremiumSpreadAmount, ref dPremiumSpreadAmount_Rounded);

                // Board-rate interest on its own uses the interest split flag, while the MM spread
                // amount below uses the margin split flag.
                CalculateAmounts(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.BoardRate, oReqAmountCalculations.DepositDays, oReqAmountCalculations.DepoYearBasis, oConfig.OtherAmountRoundingMethod,
                                    oReqAmountCalculations.DecimalAmount1, oReqAmountCalculations.ValueDate, oReqAmountCalculations.MaturityDate,
                                    oReqAmountCalculations.LeapYearBasis, oConfig.CalculateSplitInterestWithSpecialLeapYearBasis,
                                    ref dBoardRateAmount_NonRounded, ref dBoardRateAmount);

                CalculateAmounts(oReqAmountCalculations.NotionalDepo, oReqAmountCalculations.MMSpread, oReqAmountCalculations.DepositDays, oReqAmountCalculations.DepoYearBasis, oConfig.OtherAmountRoundingMethod,
                                    oReqAmountCalculations.DecimalAmount1, oReqAmountCalculations.ValueDate, oReqAmountCalculations.MaturityDate,
                                    oReqAmountCalculations.LeapYearBasis, oConfig.CalculateSplitMarginWithSpecialLeapYearBasis, ref dMMSpreadAmount_NonRounded, ref dMMSpreadAmount);

                // The spread amount is the PRS interest, now after tax, less the rounded enhanced
                // interest, rounded with the other-amount method.
                dPremiumSpreadDepo_NonRounded = dInterestRatePRS_Rounded - dInterestRateDepo_Rounded;

                dPremiumSpreadDepo = RoundAmtWithDecimalPoints(dPremiumSpreadDepo_NonRounded, oConfig.OtherAmountRoundingMethod.ToUpper(), oReqAmountCalculations.DecimalAmount1);

                // The premium helper runs again with the same inputs as before, so principal,
                // repayments and receivable keep their values.
                if (oReqAmountCalculations.PremiumBasedOn.ToString().ToUpper() == "PRINCIPAL + INTEREST")
                {
                    getPremiumBasedOnPrincipalAndInterest(oReqAmountCalculations, ref dPrincipleIntDepo, dInterestRateDepo_Rounded, dInterestRateDepo_Rounded_AfterTax, ref dPrincipleIntAlt, ref dRepayment3, ref dRepayment1_AfterTax_NonRounded, ref dRepayment1_AfterTax_Rounded, ref dRepayment1_BeforeTax_NonRounded, dInterestRateDepo, ref dpremiumReceivable, oRespTaxAmount.dTaxAmount, dInterestRateDepo_NonRounded_AfterTax);
                }
                else if (oReqAmountCalculations.PremiumBasedOn.ToUpper() == "PRINCIPAL")
                {
                    getPremiumBasedOnPrincipalOnly(oReqAmountCalculations, ref dPrincipleIntDepo, ref dPrincipleIntAlt, ref dRepayment3, ref dRepayment1_AfterTax_NonRounded, ref dRepayment1_AfterTax_Rounded, ref dRepayment1_BeforeTax_NonRounded, ref dpremiumReceivable);
                }

                objResp_Load.MinimumRepayment = string.Format(System.Math.Abs(System.Convert.ToDouble(objResp_Load.MinimumRepayment)).ToString(), oReqAmountCalculations.DecimalAmount1);

                // Net revenue flips the sign of the margin input: a negative margin gives a
                // positive revenue equal to the margin amount's size, and a positive margin a
                // negative revenue. In base-currency mode, the base-converted margin and the bank
                // base currency are used; otherwise the deposit-currency margin and the deposit
                // currency are used.
                if (oConfig.ShowNetRevenue)
                {

                    dNetRevenueMarginAmount = 0;
                    if (oConfig.ShowNetRevenueInBankBaseCurrency)
                    {
                        dNetRevenueMarginAmount = (oReqAmountCalculations.Margin < 0 ? 1 : -1) * Math.Abs(dMarginDepotoBaseCcy);

                        sNrCcy = oConfig.BankBaseCurrency;
                    }
                    else
                    {
                        dNetRevenueMarginAmount = (oReqAmountCalculations.Margin < 0 ? 1 : -1) * Math.Abs(dMarginAmount);

                        sNrCcy = oReqAmountCalculations.DepoCcy;
                    }

                    double dPremiumPayableAmt = 0;

                    // The supporting entity's share is revenue × config percent / 100 (commas
                    // stripped from the percent text) and is subtracted from the revenue. Example:
                    // revenue 400 at 25 percent gives a share of 100 and net revenue of 300.
                    dPremiumPayableAmt = (dNetRevenueMarginAmount) * (System.Convert.ToDouble(oConfig.SupportEntityMarginInPercentage.ToString().Replace(",", "")) / 100);

                    if (oConfig.ShowNetRevenueInBankBaseCurrency)
                    {
                        dPremiumPayableAmt = System.Convert.ToDouble(string.Format((dPremiumPayableAmt).ToString(), System.Convert.ToInt32(oReqAmountCalculations.BaseDecimalAmount)));
                    }
                    else
                    {
                        dPremiumPayableAmt = System.Convert.ToDouble(string.Format((dPremiumPayableAmt).ToString(), oReqAmountCalculations.DecimalAmount1));
                    }

                    dNetRevenueMarginAmount = dNetRevenueMarginAmount - dPremiumPayableAmt;

                }
                else
                {
                    // With net revenue off, the figure is 0 and sNrCcy stays empty.
                    dNetRevenueMarginAmount = 0;
                }

                //Calculating Board rate, MM Spread, Premium spread in Pips, Minimal Repayment, NetFundingRate etc
                dNetFDRate_BeforeTax = oReqAmountCalculations.BoardRate + oReqAmountCalculations.MMSpread;
                // The tax basis decides which yields shrink. Taxing enhanced yield leaves market
                // yield and net funding rate untouched and cuts only the customer yield by its own
                // tax: 5 at 20 percent gives 4. Otherwise, with board rate 3 and MM spread 0.5,
                // the board rate becomes 2.4 and net funding 3.5 becomes 2.8. Customer yield 5
                // becomes 5 − 3.5 × 0.2 = 4.3.
                if (oReqAmountCalculations.TaxOn.ToString().ToUpper() == "CUSTOMER ENHANCED YIELD")
                {
                    dMktYield_AfterTax = (oReqAmountCalculations.BoardRate);
                    dNetFDRate_AfterTax = dNetFDRate_BeforeTax;
                    dCustomerYield_AfterTax = oReqAmountCalculations.CustomerYield - (oReqAmountCalculations.CustomerYield * (oReqAmountCalculations.TaxRate / 100));
                }
                else
                {
                    dMktYield_AfterTax = (oReqAmountCalculations.BoardRate) - (oReqAmountCalculations.BoardRate * (oReqAmountCalculations.TaxRate / 100));
                    dNetFDRate_AfterTax = dNetFDRate_BeforeTax - (dNetFDRate_BeforeTax * (oReqAmountCalculations.TaxRate / 100));
                    dCustomerYield_AfterTax = (oReqAmountCalculations.CustomerYield) - (dNetFDRate_BeforeTax * (oReqAmountCalculations.TaxRate / 100));
                }

                // Commission is the actual payable as a percent of the before-tax repayment: 400
                // over 101000 gives about 0.396. The annualised form multiplies by year basis over
                // days, so 0.396 × 365 / 90 ≈ 1.606. A zero repayment, as with an unrecognised
                // premium basis, gives NaN or Infinity at the division.
                dCommissionAmount = (dPremiumPayable_Actual / dRepayment1_BeforeTax_NonRounded) * (double)100;
                dCommissionAmount = double.Parse(string.Format(dCommissionAmount.ToString(), System.Convert.ToInt32(oConfig.PremiumRoundingDecimals)));
                dAnnualizedPremiumAmount = (dCommissionAmount / (double)100) * (oReqAmountCalculations.DepoYearBasis / (double)oReqAmountCalculations.DepositDays) * 100;

                // The same payable as a percent of the after-tax repayment, annualised the same
                // way in the next step.
                dSwapPoints = dPremiumPayable_Actual / dRepayment1_AfterTax_NonRounded * (double)100;
                dSwapPoints = double.Parse(string.Format(dSwapPoints.ToString(), System.Convert.ToInt32(oConfig.PremiumRoundingDecimals)));

                dSwapPointsinPips = (dSwapPoints / (double)100) * (oReqAmountCalculations.DepoYearBasis / (double)oReqAmountCalculations.DepositDays) * 100;

                objResp_Load.fMktYield_AfterTax = string.Format(dMktYield_AfterTax.ToString(), oReqAmountCalculations.DecimalRate1);
                objResp_Load.fNetFDRate_AfterTax = string.Format(dNetFDRate_AfterTax.ToString(), oReqAmountCalculations.DecimalRate1);
                objResp_Load.fNetFDRate_BeforeTax = string.Format(dNetFDRate_BeforeTax.ToString(), oReqAmountCalculations.DecimalRate1);
                objResp_Load.fCustomerYield_AfterTax = string.Format(dCustomerYield_AfterTax.ToString(), System.Convert.ToInt32(oConfig.CustomerYieldRoundingDecimals));
                objResp_Load.fCustomerPremium_BeforeTax = string.Format(dCommissionAmount.ToString(), System.Convert.ToInt32(oConfig.PremiumRoundingDecimals));
                objResp_Load.fCustomerAnnPremium_BeforeTax = string.Format(dAnnualizedPremiumAmount.ToString(), System.Convert.ToInt32(oConfig.PremiumRoundingDecimals));

                objResp_Load.fCustPremium_AfterTax = string.Format(dSwapPoints.ToString(), System.Convert.ToInt32(oConfig.PremiumRoundingDecimals));
                objResp_Load.fCustAnnPremium_AfterTax = string.Format(dSwapPointsinPips.ToString(), System.Convert.ToInt32(oConfig.PremiumRoundingDecimals));

                // Most display amounts go through Math.Abs and lose their sign. Ordinary interest,
                // premium payable and receivable, margin, the board-rate amount and net revenue
                // keep theirs.
                objResp_Load.fNotionalDepoAmt = string.Format(oReqAmountCalculations.NotionalDepo.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fNotionalAltAmt = string.Format(System.Math.Abs(dNotionalAlt).ToString(), oReqAmountCalculations.DecimalAmount2);
                objResp_Load.fNotionalAltAmt_2 = string.Format(System.Math.Abs(dNotionalAlt_2).ToString(), oReqAmountCalculations.DecimalAmount2_2);
                objResp_Load.fDeltaAmountDepo = string.Format(System.Math.Abs(dDeltaAmountDepo).ToString(), iDeltaAmount1);
                objResp_Load.fDeltaAmountAlt = string.Format(System.Math.Abs(dDeltaAmountAlt).ToString(), iDeltaAmount2);
                objResp_Load.fDeltaAmountDepo_PremAdj = string.Format(System.Math.Abs(dDeltaAmountDepo_PDel).ToString(), iDeltaAmount1);
                objResp_Load.fDeltaAmountAlt_PremAdj = string.Format(System.Math.Abs(dDeltaAmountALT_PDel).ToString(), iDeltaAmount2);
                objResp_Load.fTaxAmount = string.Format(Math.Abs(oRespTaxAmount.dTaxAmount).ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fInterestAfterTaxDepoAmt = string.Format(Math.Abs(dInterestRateDepo_Rounded_AfterTax).ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fInterestAfterTaxAltAmt = string.Format(Math.Abs(dInterestRateAlt_AfterTax).ToString(), oReqAmountCalculations.DecimalAmount2);
                objResp_Load.fPrincipalIntDepo = string.Format(Math.Abs(dPrincipleIntDepo).ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fPrincipalIntAlt = string.Format(Math.Abs(dPrincipleIntAlt).ToString(), oReqAmountCalculations.DecimalAmount2);
                objResp_Load.fOrderIntAmt = string.Format(dInterestRateDepo_Ordinary.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fOrderIntAmtAlt = string.Format(dInterestRateAlt_Ordinary.ToString(), oReqAmountCalculations.DecimalAmount2);
                objResp_Load.fOrderIntAmt_AfterTax = string.Format(dInterestRateDepo_Ordinary_AfterTax.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fOrderIntAmtAlt_AfterTax = string.Format(dInterestRateAlt_Ordinary_AfterTax.ToString(), oReqAmountCalculations.DecimalAmount2);
                objResp_Load.fPremiumPayable = string.Format(dPremiumPayable.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fPremiumReceivable = string.Format(dpremiumReceivable.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fMarginDepo = string.Format(dMarginAmount.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fMarginBaseCcy = string.Format(dMarginDepotoBaseCcy.ToString(), System.Convert.ToInt32(oReqAmountCalculations.BaseDecimalAmount));
                objResp_Load.fBoardRateAmount = string.Format(dBoardRateAmount.ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fMMSpreadAmount = string.Format(Math.Abs(dMMSpreadAmount).ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fPremiumSpreadAmount = string.Format(Math.Abs(dPremiumSpreadAmount_Rounded).ToString(), oReqAmountCalculations.DecimalAmount1);
                // These two keep the raw double text, so callers can work with unrounded
                // repayments.
                objResp_Load.fRepayment1_AfterTax_NonRounded = dRepayment1_AfterTax_NonRounded.ToString();
                objResp_Load.fRepayment2_AfterTax_NonRounded = dRepayment2_AfterTax_NonRounded.ToString();
                objResp_Load.fRepayment1_AfterTax_Rounded = string.Format(Math.Abs(dRepayment1_AfterTax_Rounded).ToString(), oReqAmountCalculations.DecimalAmount1);
                objResp_Load.fRepayment2_AfterTax_Rounded = string.Format(Math.Abs(dRepayment2_AfterTax_Rounded).ToString(), oReqAmountCalculations.DecimalAmount2);

                dPremiumSpreadDepo = (System.Convert.ToDouble(oReqAmountCalculations.SpotSpread) < 0 ? 1 : -1) * dPremiumSpreadDepo;
                objResp_Load.fSpotSpreadAmtDepo = string.Format(Math.Abs(dPremiumSpreadDepo).ToString(), oReqAmountCalculations.DecimalAmount1);
                // The second-leg repayment uses the second leg's decimals.
                objResp_Load.fRepayment3 = string.Format(Math.Abs(dRepayment3).ToString(), oReqAmountCalculations.DecimalAmount2_2);
                // The decimals follow the currency chosen for net revenue above: base decimals in
                // base-currency mode, deposit decimals otherwise.
                if (oConfig.ShowNetRevenueInBankBaseCurrency)
                {
                    objResp_Load.fNetRevenueMarginAmount = string.Format(System.Convert.ToString(dNetRevenueMarginAmount), System.Convert.ToInt32(oReqAmountCalculations.BaseDecimalAmount));
                }
                else
                {
                    objResp_Load.fNetRevenueMarginAmount = string.Format(System.Convert.ToString(dNetRevenueMarginAmount), oReqAmountCalculations.DecimalAmount1);
                }

                // Empty when net revenue is switched off.
                objResp_Load.fNetRevenueMarginCcy = sNrCcy;
                objResp_Load.fGCTotalMarginAmount = string.Format(System.Convert.ToString(Math.Abs(dMarginDepotoGlobalCcy)), oReqAmountCalculations.DepoGlobalDecimalAmount);


                //Amounts in Other Units
                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // Other-unit figures are filled only for metal deals. A metal local currency
                    // divides deposit-side amounts by the conversion rate, a metal alternate
                    // currency divides alternate-side amounts, and anything else gives "0". The
                    // local-currency test comes first. The rate goes through Convert.ToInt32 after
                    // stripping commas, so it must be whole-number text: "1,000" works, while
                    // "1000.5" throws and the whole method returns null.
                    objResp_Load.fInterestAmtInOtherUnit = ((dInterestRateDepo_NonRounded_AfterTax) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    // With a metal alternate currency, the after-tax alternate interest is divided
                    // instead.
                    objResp_Load.fInterestAmtInOtherUnit = ((dInterestRateAlt_AfterTax) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else
                {
                    objResp_Load.fInterestAmtInOtherUnit = "0";
                }
                objResp_Load.fInterestAmtInOtherUnit = string.Format(objResp_Load.fInterestAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // Repayment uses the rounded after-tax figure of the matching side.
                    objResp_Load.fRepaymentInOtherUnit = ((dRepayment1_AfterTax_Rounded) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fRepaymentInOtherUnit = ((dRepayment2_AfterTax_Rounded) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else
                {
                    objResp_Load.fRepaymentInOtherUnit = "0";
                }
                objResp_Load.fRepaymentInOtherUnit = string.Format(objResp_Load.fRepaymentInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // Premium receivable has an other-unit value only for a metal local currency;
                    // a metal alternate currency also gives "0".
                    objResp_Load.fPremReceivableInOtherUnit = ((dpremiumReceivable) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fPremReceivableInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fPremReceivableInOtherUnit = "0";
                }
                objResp_Load.fPremReceivableInOtherUnit = string.Format(objResp_Load.fPremReceivableInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);


                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // Premium payable follows the same rule, using the after-tax payable.
                    objResp_Load.fPremPayableInOtherUnit = ((dPremiumPayable) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fPremPayableInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fPremPayableInOtherUnit = "0";
                }
                objResp_Load.fPremReceivableInOtherUnit = string.Format(objResp_Load.fPremReceivableInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // Premium spread uses the non-rounded spread amount.
                    objResp_Load.fPremSpreadAmtInOtherUnit = ((dPremiumSpreadAmount) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fPremSpreadAmtInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fPremSpreadAmtInOtherUnit = "0";
                }
                objResp_Load.fPremSpreadAmtInOtherUnit = string.Format(objResp_Load.fPremSpreadAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    objResp_Load.fPremSpreadAmtInOtherUnit = ((dPremiumSpreadAmount) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fPremSpreadAmtInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fPremSpreadAmtInOtherUnit = "0";
                }
                objResp_Load.fPremSpreadAmtInOtherUnit = string.Format(objResp_Load.fPremSpreadAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // MM spread in other units uses the non-rounded MM spread amount.
                    objResp_Load.fMMSpreadAmtInOtherUnit = ((dMMSpreadAmount_NonRounded) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fMMSpreadAmtInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fMMSpreadAmtInOtherUnit = "0";
                }
                objResp_Load.fMMSpreadAmtInOtherUnit = string.Format(objResp_Load.fMMSpreadAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // RM spread in other units is the non-rounded margin amount, which carries the
                    // sign of the negated margin rate.
                    objResp_Load.fRMSpreadAmtInOtherUnit = ((dMarginAmount_NonRounded) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fRMSpreadAmtInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fRMSpreadAmtInOtherUnit = "0";
                }
                objResp_Load.fRMSpreadAmtInOtherUnit = string.Format(objResp_Load.fRMSpreadAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // Ordinary interest in other units is the non-rounded board-rate-only amount,
                    // without the MM spread.
                    objResp_Load.fOrdIntAmtInOtherUnit = (dBoardRateAmount_NonRounded / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fOrdIntAmtInOtherUnit = "0";
                }
                else
                {
                    objResp_Load.fOrdIntAmtInOtherUnit = "0";
                }
                objResp_Load.fOrdIntAmtInOtherUnit = string.Format(objResp_Load.fOrdIntAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // For deltas, both metal cases divide: a local metal uses the non-rounded
                    // deposit delta, an alternate metal the spot-converted delta.
                    objResp_Load.fDeltaAmtInOtherUnit = ((dDeltaAmountForPrecision) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fDeltaAmtInOtherUnit = ((dDeltaAmountAlt) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else
                {
                    objResp_Load.fDeltaAmtInOtherUnit = "0";
                }
                objResp_Load.fDeltaAmtInOtherUnit = string.Format(objResp_Load.fDeltaAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);

                if (oReqAmountCalculations.LCYType.Trim().ToUpper() == "METAL")   //if LCYTYPE = "METAL" 
                {
                    // The premium-adjusted delta follows the same pattern.
                    objResp_Load.fPremAdjDeltaAmtInOtherUnit = ((dPremAdjDeltaAmtInOtherUnit) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else if (oReqAmountCalculations.RCYType.Trim().ToUpper() == "METAL")
                {
                    objResp_Load.fPremAdjDeltaAmtInOtherUnit = ((dDeltaAmountALT_PDel) / System.Convert.ToInt32(oReqAmountCalculations.ConversionRate.Trim().Replace(",", ""))).ToString();
                }
                else
                {
                    objResp_Load.fPremAdjDeltaAmtInOtherUnit = "0";
                }
                objResp_Load.fPremAdjDeltaAmtInOtherUnit = string.Format(objResp_Load.fPremAdjDeltaAmtInOtherUnit, oReqAmountCalculations.DecimalAmountInGMs);


                return objResp_Load;
            }
            catch (Exception)
            {
                // Any exception in the steps above, including parse failures of rates or precision
                // texts, ends here with null; this block writes nothing to the log.
                return null;
            }
            finally
            {
                dNotionalAlt = 0;
                dNotionalAlt_2 = 0;
                dDeltaAmountDepo = 0;
                dDeltaAmountForPrecision = 0;
                dDeltaAmountAlt = 0;
                dDeltaAmountDepo_PDel = 0;
                dPremAdjDeltaAmtInOtherUnit = 0;
                dDeltaAmountALT_PDel = 0;
                dInterestRateDepo_Ordinary_Rounded = 0;
                dInterestRateDepo_Ordinary = 0;
                dInterestRateAlt_Ordinary = 0;
                dInterestRateDepo_Ordinary_AfterTax = 0;
                dInterestRateAlt_Ordinary_AfterTax = 0;
                dpremiumReceivable = 0;
                dPremiumPayable = 0;
                dPremiumPayable_Actual = 0;
                oRespTaxAmount.dTaxAmount = 0;
                dInterestRateDepo_Rounded = 0;
                dInterestRateDepo = 0;
                dInterestRatePRS_Rounded = 0;
                dInterestRatePRS = 0;
                dInterestRateAlt = 0;
                dInterestRateAlt_2 = 0;
                dInterestRateDepo_Rounded_AfterTax = 0;
                dInterestRateDepo_NonRounded_AfterTax = 0;
                dInterestRateAlt_AfterTax = 0;
                dPrincipleIntDepo = 0;
                dPrincipleIntAlt = 0;
                dMarginAmount = 0;
                dMarginAmount_NonRounded = 0;
                dMarginDepotoBaseCcy = 0;
                dPremiumSpreadAmount_Rounded = 0;
                dPremiumSpreadAmount = 0;
                dMMSpreadAmount = 0;
                dMMSpreadAmount_NonRounded = 0;
                dBoardRateAmount = 0;
                dBoardRateAmount_NonRounded = 0;
                dPremiumSpreadDepo = 0;
                dPremiumSpreadDepo_NonRounded = 0;
                iDeltaAmount1 = 0;
                iDeltaAmount2 = 0;
                dRepayment1_BeforeTax_NonRounded = 0;
                dRepayment1_AfterTax_NonRounded = 0;
                dRepayment2_AfterTax_NonRounded = 0;
                dRepayment1_AfterTax_Rounded = 0;
                dRepayment2_AfterTax_Rounded = 0;
                dRepayment3 = 0;
                dNetRevenueMarginAmount = 0;
                sNrCcy = null;
                dNetFDRate_BeforeTax = 0;
                dMktYield_AfterTax = 0;
                dNetFDRate_AfterTax = 0;
                dCustomerYield_AfterTax = 0;
                dCommissionAmount = 0;
                dAnnualizedPremiumAmount = 0;
                dSwapPoints = 0;
                dSwapPointsinPips = 0;
            }
        }

        public double NormalRoundingMethod(string dValue, int dDecimal)
        {
            try
            {
                if (oConfig.DCDMOD_UseMathClassRoundingFunction)
                {
                    return System.Convert.ToDouble(System.Math.Round(System.Convert.ToDouble(dValue), dDecimal, MidpointRounding.ToEven));
                }
                else
                {
                    return Convert.ToDouble(string.Format("{0:F" + dDecimal + "}", Convert.ToDouble(dValue)));
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'NormalRoundingMethod' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Converts an amount into the other currency of a pair at a strike scaled down by
        /// SpotFactor (0 is treated as 1), then rounds it. Example: strike 110 with factor 100
        /// gives 1.1, so 1000 becomes 1100 when multiplying and about 909.09 when dividing. A
        /// non-empty AssetOrder decides alone: "Y" multiplies and "N" divides. When it is empty,
        /// CALL multiplies and PUT divides, both case-insensitive. Any other flag leaves the amount
        /// at 0.
        /// </summary>
        public double DB_CalculateAmounts_AltCcy(double Investment_Amount, string CPFlag, double Strike_Rate, double SpotFactor, string Rounding_Method, int Rounding_Decimals, string AssetOrder)
        {
            double Alt_Amount = 0;
            try
            {
                // Falls back to an entity-0 config when none has been loaded, so the rounding
                // below can read oConfig. DB_FXAmountCalculations depends on this, because its
                // first rounding call comes here before anything loads a config. The loaded config
                // stays in oConfig for later calls.
                if (oConfig == null)
                {
                    oConfig = new DBClass.PelroRio_Config(0, "", 0);
                }
                if (SpotFactor == 0)
                {
                    SpotFactor = 1;
                }
                Strike_Rate = Strike_Rate / SpotFactor;
                if (AssetOrder != "")
                {
                    if (AssetOrder.ToUpper() == "Y")
                    {
                        Alt_Amount = Investment_Amount * Strike_Rate;
                    }
                    else if (AssetOrder.ToUpper() == "N")
                    {
                        Alt_Amount = Investment_Amount / Strike_Rate;
                    }
                }
                else if (CPFlag.ToUpper() == "CALL")
                {
                    Alt_Amount = Investment_Amount * Strike_Rate;
                }
                else if (CPFlag.ToUpper() == "PUT")
                {
                    Alt_Amount = Investment_Amount / Strike_Rate;
                }
                // The method name is upper-cased, so "r" or "round normal" still selects normal
                // rounding. An empty or unknown name returns the amount unrounded.
                return RoundAmtWithDecimalPoints(Alt_Amount, Rounding_Method.ToUpper(), Rounding_Decimals);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CalculateAmounts_AltCcy' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                Alt_Amount = 0;
            }

        }

        /// <summary>
        /// Simple interest: amount × rate % × days / year basis, so 100000 at 5 for 90 days on 360
        /// gives 1250. The result comes back both non-rounded and rounded through the ref
        /// arguments. Both date texts are checked with IsDate (the single &amp; evaluates both).
        /// With the split flag on, dates in the same year still use the plain formula on
        /// Currency_Year_Basis, while dates in different years build the amount from two parts, the
        /// second over LeapYearBasis.
        /// </summary>
        public void CalculateAmounts(double Investment_Amount, double Interest_Rate_Percent_PA, double Deposit_Days,
                                    double Currency_Year_Basis, string Rounding_Method, int Rounding_Decimals, string ValueDate, string MaturityDate,
                                    double LeapYearBasis, bool bCalculateSplitAmountWithSpecialLeapYearBasis,
                                    ref double Non_Rounded_Interest_Amount, ref double Rounded_Interest_Amount)
        {
            double CaluclatedTimeInDays = 0;
            double AnnualizedTimeInDays = 0;
            double CaluclatedInterestAmount_Current = 0;
            double CaluclatedInterestAmount_Next = 0;
            try
            {
                if (IsDate(ValueDate) & IsDate(MaturityDate))
                {
                    if (bCalculateSplitAmountWithSpecialLeapYearBasis == false)
                    {
                        Non_Rounded_Interest_Amount = (Investment_Amount * (Interest_Rate_Percent_PA / Convert.ToDouble(100)) * (Deposit_Days / Currency_Year_Basis));
                    }
                    else
                    {
                        AnnualizedTimeInDays = Currency_Year_Basis;

                        if (Convert.ToDateTime(ValueDate).Year == Convert.ToDateTime(MaturityDate).Year)
                        {
                            Non_Rounded_Interest_Amount = (Investment_Amount * (Interest_Rate_Percent_PA / Convert.ToDouble(100)) * (Deposit_Days / AnnualizedTimeInDays));
                        }
                        else
                        {
                            CaluclatedTimeInDays = (Convert.ToDateTime(ValueDate) - Convert.ToDateTime("01-Jan-")).TotalDays + Convert.ToDateTime(MaturityDate).Year;
                            CaluclatedInterestAmount_Next = (Convert.ToDateTime("01-Jan-") - Convert.ToDateTime(MaturityDate)).TotalDays + Convert.ToDateTime(MaturityDate).Year;

                            CaluclatedInterestAmount_Current = (Investment_Amount * (Interest_Rate_Percent_PA / Convert.ToDouble(100)) * (CaluclatedTimeInDays / AnnualizedTimeInDays));
                            CaluclatedInterestAmount_Next = (Investment_Amount * (Interest_Rate_Percent_PA / Convert.ToDouble(100)) * (CaluclatedInterestAmount_Next / LeapYearBasis));
                            Non_Rounded_Interest_Amount = CaluclatedInterestAmount_Current + CaluclatedInterestAmount_Next;
                        }
                    }
                }
                else
                {
                    Non_Rounded_Interest_Amount = (Investment_Amount * (Interest_Rate_Percent_PA / Convert.ToDouble(100)) * (Deposit_Days / Currency_Year_Basis));
                }
                // Rounding uses the upper-cased method name, so an empty name leaves the amount
                // unrounded.
                Rounded_Interest_Amount = RoundAmtWithDecimalPoints(Non_Rounded_Interest_Amount, Rounding_Method.ToUpper(), Rounding_Decimals);
                return;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateAmounts (Annualised)' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                CaluclatedTimeInDays = 0;
                AnnualizedTimeInDays = 0;
                CaluclatedInterestAmount_Current = 0;
                CaluclatedInterestAmount_Next = 0;
            }
        }

        /// <summary>
        /// Percentage of an amount with no day count: 100000 at 1.5 gives 1500 non-rounded, which
        /// is then rounded with the given method and decimals.
        /// </summary>
        public void CalculateAmounts(double Investment_Amount, double Interest_Rate_Percent_PA,
                                    string Rounding_Method, int Rounding_Decimals,
                                    ref double Non_Rounded_Interest_Amount, ref double Rounded_Interest_Amount)
        {
            try
            {
                Non_Rounded_Interest_Amount = Investment_Amount * (Interest_Rate_Percent_PA / Convert.ToDouble(100));
                Rounded_Interest_Amount = RoundAmtWithDecimalPoints(Non_Rounded_Interest_Amount, Rounding_Method.ToUpper(), Rounding_Decimals);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculateAmounts' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        //Get Premium Based On Principal And Interest
        private void getPremiumBasedOnPrincipalAndInterest(DC_ReqAmountCalculations oReqAmountCalculations, ref double dPrincipleIntDepo, double dInterestRateDepo_Rounded, double dInterestRateDepo_Rounded_AfterTax, ref double dPrincipleIntAlt, ref double dRepayment3, ref double dRepayment1_AfterTax_NonRounded, ref double dRepayment1_AfterTax_Rounded, ref double dRepayment1_BeforeTax_NonRounded, double dInterestRateDepo_NonRounded, ref double dPremiumReceivable, double dTaxAmount, double dInterestRateDepo_NonRounded_AfterTax)
        {
            try
            {
                // Principal plus interest is the rounded enhanced interest plus the notional, in
                // the deposit currency. It is then converted at the strike with CPFlag, and with
                // the second-leg inputs as repayment 3; both conversions get an empty asset order,
                // so the flags decide multiply or divide. The three repayments add to the notional
                // the non-rounded after-tax, rounded after-tax and non-rounded before-tax
                // interest.
                dPrincipleIntDepo = (double)dInterestRateDepo_Rounded + oReqAmountCalculations.NotionalDepo;
                dPrincipleIntDepo = Convert.ToDouble(string.Format(Math.Abs(dPrincipleIntDepo).ToString(), oReqAmountCalculations.DecimalAmount1));

                dPrincipleIntAlt = DB_CalculateAmounts_AltCcy(dPrincipleIntDepo, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount2, "");

                dRepayment3 = DB_CalculateAmounts_AltCcy(dPrincipleIntDepo, oReqAmountCalculations.CPFlag_2, oReqAmountCalculations.StrikeRate_2, oReqAmountCalculations.SpotFactor_2, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount2_2, "");

                dRepayment1_AfterTax_NonRounded = (double)(oReqAmountCalculations.NotionalDepo + dInterestRateDepo_NonRounded_AfterTax);
                dRepayment1_AfterTax_Rounded = (double)(oReqAmountCalculations.NotionalDepo + dInterestRateDepo_Rounded_AfterTax);
                dRepayment1_BeforeTax_NonRounded = (double)(oReqAmountCalculations.NotionalDepo + dInterestRateDepo_NonRounded);



                // With the rounded-premium setting, the receivable is option premium % of
                // principal plus interest, with any tax added first: 1.5 on 101000 gives 1515.
                // Otherwise the unrounded annual premium is pro-rated by days over year basis on
                // the notional (plus tax): 6 percent for 90/360 on 100000 gives 1500.
                if (oConfig.DCDDEN_UseRoundedOptionPremiumInBackSolve)
                {
                    if (dTaxAmount == 0)
                        dPremiumReceivable = oReqAmountCalculations.OptionPremium / Convert.ToDouble(100) * dPrincipleIntDepo;
                    else
                        dPremiumReceivable = oReqAmountCalculations.OptionPremium / Convert.ToDouble(100) * (dPrincipleIntDepo + dTaxAmount);

                }
                else
                {
                    if (dTaxAmount == 0)
                        dPremiumReceivable = ((double)oReqAmountCalculations.DepositDays / oReqAmountCalculations.DepoYearBasis) * (oReqAmountCalculations.OptionPremiumAnnUnrounded / Convert.ToDouble(100)) * (double)oReqAmountCalculations.NotionalDepo;
                    else
                        dPremiumReceivable = ((double)oReqAmountCalculations.DepositDays / oReqAmountCalculations.DepoYearBasis) * (oReqAmountCalculations.OptionPremiumAnnUnrounded / Convert.ToDouble(100)) * (double)(oReqAmountCalculations.NotionalDepo + dTaxAmount);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getPremiumBasedOnPrincipalAndInterest' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }
        //Get Premium Based On Principal.
        private void getPremiumBasedOnPrincipalOnly(DC_ReqAmountCalculations oReqAmountCalculations, ref double dPrincipleIntDepo, ref double dPrincipleIntAlt, ref double dRepayment3, ref double dRepayment1_AfterTax_NonRounded, ref double dRepayment1_AfterTax_Rounded, ref double dRepayment1_BeforeTax_NonRounded, ref double dPremiumReceivable)
        {
            try
            {
                // Principal-only basis: the notional alone is the principal, every repayment
                // equals the notional, and the receivable is option premium % of the notional, so
                // 1.5 on 100000 gives 1500. Unlike the principal-and-interest helper, the
                // alternate principal here passes the request's asset order, so "Y" or "N" there
                // overrides CPFlag.
                dPrincipleIntDepo = oReqAmountCalculations.NotionalDepo;
                dPrincipleIntDepo = Convert.ToDouble(string.Format(Math.Abs(dPrincipleIntDepo).ToString(), oReqAmountCalculations.DecimalAmount1));


                dPrincipleIntAlt = DB_CalculateAmounts_AltCcy(dPrincipleIntDepo, oReqAmountCalculations.CPFlag, oReqAmountCalculations.StrikeRate, oReqAmountCalculations.SpotFactor, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount2, oReqAmountCalculations.NotionalPremCcyAssetOrder);

                dRepayment3 = DB_CalculateAmounts_AltCcy(dPrincipleIntDepo, oReqAmountCalculations.CPFlag_2, oReqAmountCalculations.StrikeRate_2, oReqAmountCalculations.SpotFactor_2, oConfig.OtherAmountRoundingMethod, oReqAmountCalculations.DecimalAmount2_2, "");

                dRepayment1_AfterTax_NonRounded = oReqAmountCalculations.NotionalDepo;
                dRepayment1_AfterTax_Rounded = oReqAmountCalculations.NotionalDepo;
                dRepayment1_BeforeTax_NonRounded = oReqAmountCalculations.NotionalDepo;

                dPremiumReceivable = (oReqAmountCalculations.OptionPremium / Convert.ToDouble(100)) * oReqAmountCalculations.NotionalDepo;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getPremiumBasedOnPrincipalOnly' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }
        public double Get_Converted_Amount(string Ccy1, string Ccy2, string EntityID, double Amount, string Ccy2_DecimalAmount, string CPFlag)
        {
            double ConvertedAmount = 0;

            try
            {
                // A blank decimals text defaults to "2"; non-numeric text makes Convert.ToInt32
                // throw.
                if (Ccy2_DecimalAmount.Trim() == "")
                {
                    Ccy2_DecimalAmount = "2";
                }

                return System.Convert.ToDouble(string.Format(ConvertedAmount.ToString(), System.Convert.ToInt32(Ccy2_DecimalAmount)));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Converted_Amount' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                ConvertedAmount = 0;
            }

        }

        // To check the General Date
        protected bool IsDate(string date)
        {
            try
            {
                // DateTime.Parse uses the current culture. Parsable text returns true; text that
                // cannot be parsed leaves through the catch block as an exception rather than as
                // false.
                System.DateTime.Parse(date);

                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'IsDate' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Gets the enhanced and total yields for a premium from the maths service. The V2 call is
        /// used when the entity's RTC-based premium setting is on, the original call otherwise, and
        /// both receive the same seven figures and two flags. The service's results are multiplied
        /// by 100, so 0.0525 becomes 5.25. The config is built before the try, so a failure loading
        /// it does not pass through the catch block.
        /// </summary>
        public DC_EnhanceYieldResp EnhancedYieldAndTotalYieldUsingPremium(DC_EnhanceYieldReq objReq)
        {
            double dEnhancedYield = 0;
            double dTotalYield = 0;

            oConfig = new PelroRio.Service.FXCommonFunction.DBClass.PelroRio_Config(objReq.EntityID, "", 0);

            PelroRio.Services.Maths.PelroRioMath objMaths = new PelroRio.Services.Maths.PelroRioMath();
            PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYield_V2_Request oCalEnhancedRateReqV2 = new PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYield_V2_Request();
            PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYield_V2_Response oCalEnhancedRateRespV2 = new PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYield_V2_Response();

            PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYieldRequest oCalEnhancedRateReq = new PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYieldRequest();
            PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYieldResponse oCalEnhancedRateResp = new PelroRio.DataContracts.Maths.CalEnhancedYieldAndTotalYieldResponse();

            try
            {
                DC_EnhanceYieldResp objResp = new DC_EnhanceYieldResp();
                if (oConfig.DCDQEN_EnableRTCBasedOptionPremium)
                {
                    oCalEnhancedRateReqV2.Premium = objReq.premium;
                    oCalEnhancedRateReqV2.BoardRate = objReq.BoardRate;
                    oCalEnhancedRateReqV2.T_Days = objReq.T_days;
                    oCalEnhancedRateReqV2.CcyBasis = objReq.CcyBasis;
                    oCalEnhancedRateReqV2.PremiumSpread = objReq.PremiumSpread;
                    oCalEnhancedRateReqV2.MMSpread = objReq.MMSpread;
                    oCalEnhancedRateReqV2.RMMargin = objReq.RMMargin;

                    oCalEnhancedRateReqV2.excludeRMMarginFromInternalCost = objReq.ExcludeRMMarginFromInternalCost;
                    oCalEnhancedRateReqV2.UseRMMarginToCalculateScaledUpYield = objReq.UseRMMarginToCalculateScaledUpYield;

                    oCalEnhancedRateRespV2 = objMaths.CalEnhancedYieldAndTotalYield_V2(oCalEnhancedRateReqV2);

                    dEnhancedYield = oCalEnhancedRateRespV2.EnhancedYield;
                    dTotalYield = oCalEnhancedRateRespV2.TotalYield;
                }
                else
                {
                    oCalEnhancedRateReq.Premium = objReq.premium;
                    oCalEnhancedRateReq.BoardRate = objReq.BoardRate;
                    oCalEnhancedRateReq.T_Days = objReq.T_days;
                    oCalEnhancedRateReq.CcyBasis = objReq.CcyBasis;
                    oCalEnhancedRateReq.PremiumSpread = objReq.PremiumSpread;
                    oCalEnhancedRateReq.MMSpread = objReq.MMSpread;
                    oCalEnhancedRateReq.RMMargin = objReq.RMMargin;

                    oCalEnhancedRateReq.excludeRMMarginFromInternalCost = objReq.ExcludeRMMarginFromInternalCost;
                    oCalEnhancedRateReq.UseRMMarginToCalculateScaledUpYield = objReq.UseRMMarginToCalculateScaledUpYield;

                    oCalEnhancedRateResp = objMaths.CalEnhancedYieldAndTotalYield(oCalEnhancedRateReq);

                    dEnhancedYield = oCalEnhancedRateResp.EnhancedYield;
                    dTotalYield = oCalEnhancedRateResp.TotalYield;
                }

                dEnhancedYield = dEnhancedYield * 100;
                dTotalYield = dTotalYield * 100;

                // The customer yield is stored unrounded before rounding. The enhanced yield is
                // then rounded with the configured method and decimals, and its text is assigned
                // twice; the second assignment is the one returned.
                objResp.CustomerYieldNonRounded = dEnhancedYield.ToString();

                dEnhancedYield = RoundAmtWithDecimalPoints(dEnhancedYield, oConfig.DCDDEN_CustomerYieldRoundingMethod.ToUpper(), System.Convert.ToInt32(oConfig.CustomerYieldRoundingDecimals));
                objResp.EnhancedYield = dEnhancedYield.ToString();
                objResp.EnhancedYield = string.Format(dEnhancedYield.ToString(), System.Convert.ToInt32(oConfig.CustomerYieldRoundingDecimals));
                // The total yield is returned both unrounded and as display text using the
                // internal-cost display decimals.
                objResp.TotalYield_NR = dTotalYield.ToString();
                objResp.TotalYield = string.Format(dTotalYield.ToString(), System.Convert.ToInt32(oConfig.DCDDEN_InternalCostRoundingDecimalsForDisplay));
                return objResp;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'EnhancedYieldAndTotalYieldUsingPremium' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                dEnhancedYield = 0;
                dTotalYield = 0;
            }
        }


        /// <summary>
        /// Maps a rounding label, either the full name or a single letter, to a rounding step.
        /// Callers upper-case the label because the cases match case-sensitively. "ROUND NORMAL"
        /// and "R" go to NormalRoundingMethod; labels not listed, including the empty string,
        /// return the amount unchanged.
        /// </summary>
        private double RoundAmtWithDecimalPoints(double RoundAmt, string RoundingMethod, int decimalPoints)
        {
            double dAmount = 0;
            try
            {
                switch (RoundingMethod)
                {
                    case "ROUND NORMAL":
                    case "R":
                        dAmount = NormalRoundingMethod(RoundAmt.ToString(), decimalPoints);
                        break;
                    case "ROUND UP":
                    case "U":
                        break;
                    case "ROUND DOWN":
                    case "D":
                        break;
                    case "TRUNCATE":
                    case "T":
                        break;
                    default:
                        dAmount = RoundAmt;
                        break;
                }
                return dAmount;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'RoundAmtWithDecimalPoints' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                dAmount = 0;
            }
        }

        // Coupounding IR
        private double CoupondingIR(bool IRCompoundingUsing365Basis, double IR_Annualized, double Time_Days, double YearBasis)
        {
            // Forwards rate, days and basis unchanged to one of two maths-service compounding
            // calls, the 365-basis one when the switch is on and the year-basis one otherwise, and
            // returns its compounded rate.
            PelroRio.Services.Maths.PelroRioMath objMaths = new PelroRio.Services.Maths.PelroRioMath();
            PelroRio.DataContracts.Maths.IR_Compounding_YearBasisRequest oIR_COmpoundingReq_YearBasis = new PelroRio.DataContracts.Maths.IR_Compounding_YearBasisRequest();
            PelroRio.DataContracts.Maths.IR_Compounding_YearBasis_Response oIR_COmpoundingResp_YearBasis = new PelroRio.DataContracts.Maths.IR_Compounding_YearBasis_Response();
            PelroRio.DataContracts.Maths.IR_Compounding_365BasisRequest oIR_COmpoundingReq_365Basis = new PelroRio.DataContracts.Maths.IR_Compounding_365BasisRequest();
            PelroRio.DataContracts.Maths.IR_Compounding_365Basis_Response oIR_COmpoundingResp_365Basis = new PelroRio.DataContracts.Maths.IR_Compounding_365Basis_Response();
            try
            {
                if (IRCompoundingUsing365Basis)
                {
                    oIR_COmpoundingReq_365Basis.IR_Annualized = IR_Annualized;
                    oIR_COmpoundingReq_365Basis.T_day = Time_Days;
                    oIR_COmpoundingReq_365Basis.YearBasis = YearBasis;
                    oIR_COmpoundingResp_365Basis = objMaths.IR_Compounding_365Basis(oIR_COmpoundingReq_365Basis);
                    return oIR_COmpoundingResp_365Basis.Coumponded_IR;
                }
                else
                {
                    oIR_COmpoundingReq_YearBasis.IR_Annualized = IR_Annualized;
                    oIR_COmpoundingReq_YearBasis.T_day = Time_Days;
                    oIR_COmpoundingReq_YearBasis.YearBasis = YearBasis;
                    oIR_COmpoundingResp_YearBasis = objMaths.IR_Compounding_YearBasis(oIR_COmpoundingReq_YearBasis);
                    return oIR_COmpoundingResp_YearBasis.Coumponded_IR;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CoupondingIR' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
            finally
            {
                objMaths = null;
                oIR_COmpoundingReq_YearBasis = null;
                oIR_COmpoundingReq_365Basis = null;
            }

        }

        /// <summary>
        /// Produces board rate, MM spread and option spread as text. When tier-based board spread
        /// is on, it can replace the board rate with a configured default floor. The MM spread
        /// becomes a mid adjustment: with a percent spread type it is −board × (1 − |spread| /
        /// 100), so board 2 and spread 25 give −1.5; otherwise it is −|spread|, so 0.5 gives −0.5.
        /// Board rate plus this adjustment is the total checked against the floor.
        /// </summary>
        public DC_GetOtherRatesResp GetOtherRates(DC_GetOtherRatesReq objReq, string ProductId = "1", double dDepoAmt = 0, int iCustomerId = 0, string sUseOnScreenCustomerResidency = "")
        {
            DC_GetOtherRatesResp objResp = new DC_GetOtherRatesResp();
            oConfig = new PelroRio.Service.FXCommonFunction.DBClass.PelroRio_Config(Convert.ToInt32(objReq.EntityId), "", 0);

            try
            {
                objResp.BoardRate = "0";

                if (objResp.BoardRate.Trim().ToUpper() == "NAN")
                {
                    objResp.BoardRate = "0";
                }

                objResp.MMSpread = "0";

                if (oConfig.UseNotionalTierBasedSpreadForBoardRate && objResp.sSpreadType_MM == "")
                {
                    objResp.MMSpread = "0";
                    objResp.sSpreadType_MM = "";
                }
                if (objResp.MMSpread.Trim().ToUpper() == "NAN")
                {
                    objResp.MMSpread = "0";
                }

                objResp.OptionSpread = "0";

                if (oConfig.UseNotionalTierBasedSpreadForPremium && objResp.sSpreadType_Prem == "")
                {
                    objResp.OptionSpread = "0";
                    objResp.sSpreadType_Prem = "";
                }
                if (objResp.OptionSpread.Trim().ToUpper() == "NAN")
                {
                    objResp.OptionSpread = "0";
                }

                string sValueForMid = "";
                string sTotalMidTemp = "";

                if (oConfig.UseNotionalTierBasedSpreadForBoardRate)
                {
                    if (oConfig.UseNotionalTierBasedSpreadForBoardRate)
                    {
                        if (objResp.sSpreadType_MM.ToUpper().Trim().Contains("PERCENT"))
                        {
                            sValueForMid = (-1 * Convert.ToDouble(objResp.BoardRate) * (1 - System.Math.Abs(Convert.ToDouble(objResp.MMSpread) / Convert.ToDouble(100)))).ToString();
                        }
                        else
                        {
                            sValueForMid = (-1 * System.Math.Abs(Convert.ToDouble(objResp.MMSpread))).ToString();
                        }
                    }
                    else
                    {
                        sValueForMid = (-1 * System.Math.Abs(Convert.ToDouble(objResp.MMSpread))).ToString();
                    }

                    // JPY deposits use their own default rate, and every other currency uses the
                    // all-currency one; an empty default text skips the floor entirely. With the
                    // max setting on, a total at or below the default switches the board rate to
                    // the default; otherwise only a total at or below zero does. Example: a total
                    // of 1.5 with default 2 gives a board rate of 2 under the max setting.
                    if (objReq.DepoCcy != "JPY")
                    {
                        if (oConfig.AllCurrencyDefaultFDRateIfLessThanZero != "")
                        {
                            sTotalMidTemp = (Convert.ToDouble(Convert.ToDouble(objResp.BoardRate.Trim().Replace(",", ""))) + Convert.ToDouble(Convert.ToDouble(sValueForMid.Trim().Replace(",", "")))).ToString();

                            if (oConfig.DCDDEN_UseMaxofActualVsDefaultBoardRate)
                            {
                                if (Convert.ToDouble(sTotalMidTemp.Trim().Replace(",", "")) <= Convert.ToDouble(oConfig.AllCurrencyDefaultFDRateIfLessThanZero))
                                {
                                    objResp.BoardRate = oConfig.AllCurrencyDefaultFDRateIfLessThanZero;
                                }
                                // For non-JPY currencies under the max setting, the MM spread is
                                // reset to "0" and its type to "DEFAULT" even when the board rate
                                // is kept. For JPY, these resets happen only when the default is
                                // applied.
                                objResp.MMSpread = "0";
                                objResp.sSpreadType_MM = "DEFAULT";
                            }
                            else
                            {
                                if (Convert.ToDouble(sTotalMidTemp.Trim().Replace(",", "")) <= 0)
                                {
                                    objResp.BoardRate = oConfig.AllCurrencyDefaultFDRateIfLessThanZero;
                                    objResp.MMSpread = "0";
                                    objResp.sSpreadType_MM = "DEFAULT";
                                }
                            }
                        }
                    }
                    else
                    {
                        if (oConfig.JPYCurrencyDefaultFDRateIfLessThanZero != "")
                        {
                            sTotalMidTemp = (Convert.ToDouble(Convert.ToDouble(objResp.BoardRate.Trim().Replace(",", ""))) + Convert.ToDouble(Convert.ToDouble(sValueForMid.Trim().Replace(",", "")))).ToString();

                            if (oConfig.DCDDEN_UseMaxofActualVsDefaultBoardRate)
                            {
                                if (Convert.ToDouble(sTotalMidTemp.Trim().Replace(",", "")) <= Convert.ToDouble(oConfig.JPYCurrencyDefaultFDRateIfLessThanZero))
                                {
                                    objResp.BoardRate = oConfig.JPYCurrencyDefaultFDRateIfLessThanZero;
                                    objResp.MMSpread = "0";
                                    objResp.sSpreadType_MM = "DEFAULT";
                                }
                            }
                            else
                            {
                                if (Convert.ToDouble(sTotalMidTemp.Trim().Replace(",", "")) <= 0)
                                {
                                    objResp.BoardRate = oConfig.JPYCurrencyDefaultFDRateIfLessThanZero;
                                    objResp.MMSpread = "0";
                                    objResp.sSpreadType_MM = "DEFAULT";
                                }
                            }
                        }
                    }
                }

                return objResp;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherRates' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Splits a premium into counterparty (IB) premium, customer premium and margin according
        /// to SolveFor. "PREMIUM" takes the margin as given and derives the customer premium: BUY
        /// and RECEIVES add the margin, SELL and PAYS subtract it, so IB 1000 with margin 50 gives
        /// 1050 or 950. "MARGIN" and any other mode take the customer premium as given and derive
        /// the margin the opposite way; only "MARGIN" also accepts the two-part directions. An
        /// unmatched direction leaves the derived field unset, and all matching is case-sensitive.
        /// </summary>
        public DC_resFXAmountCalculations CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount(DC_reqCusomerPremCalculations oreqreqCusomerPremCalculations)
        {
            try
            {
                DC_resFXAmountCalculations objRespFXAmount = new DC_resFXAmountCalculations();

                switch (oreqreqCusomerPremCalculations.SolveFor)
                {
                    case "PREMIUM":
                        objRespFXAmount.fPremiumSpreadDepo = oreqreqCusomerPremCalculations.RMMargin.ToString();
                        switch (oreqreqCusomerPremCalculations.Direction)
                        {
                            case "BUY":
                                objRespFXAmount.fCustOptionPremiumAmt1 = (oreqreqCusomerPremCalculations.RMMargin + oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                            case "SELL":
                                objRespFXAmount.fCustOptionPremiumAmt1 = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.RMMargin).ToString();
                                break;
                            case "PAYS":
                                objRespFXAmount.fCustOptionPremiumAmt1 = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.RMMargin).ToString();
                                break;
                            case "RECEIVES":
                                objRespFXAmount.fCustOptionPremiumAmt1 = (oreqreqCusomerPremCalculations.RMMargin + oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                        }

                        break;
                    case "MARGIN":
                        objRespFXAmount.fCustOptionPremiumAmt1 = oreqreqCusomerPremCalculations.CustomerPremium.ToString();
                        switch (oreqreqCusomerPremCalculations.Direction)
                        {
                            case "BUY":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.CustomerPremium - oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                            case "SELL":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.CustomerPremium).ToString();
                                break;
                            case "PAYS":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.CustomerPremium).ToString();
                                break;
                            case "RECEIVES":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.CustomerPremium - oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                            case "PAYS|PAYS":
                                // For the two-part directions, PAYS|PAYS adds both premiums and
                                // RECEIVES|RECEIVES negates that sum. PAYS|RECEIVES gives customer
                                // minus IB, and RECEIVES|PAYS gives IB minus customer. With
                                // customer 1050 and IB 1000, the four results are 2050, −2050, 50
                                // and −50.
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.CustomerPremium + oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                            case "RECEIVES|RECEIVES":
                                objRespFXAmount.fPremiumSpreadDepo = (-1 * (oreqreqCusomerPremCalculations.CustomerPremium + oreqreqCusomerPremCalculations.IBPremium)).ToString();
                                break;
                            case "PAYS|RECEIVES":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.CustomerPremium - oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                            case "RECEIVES|PAYS":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.CustomerPremium).ToString();
                                break;
                        }
                        break;
                    default:
                        objRespFXAmount.fCustOptionPremiumAmt1 = oreqreqCusomerPremCalculations.CustomerPremium.ToString();
                        switch (oreqreqCusomerPremCalculations.Direction)
                        {
                            case "BUY":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.CustomerPremium - oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                            case "SELL":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.CustomerPremium).ToString();
                                break;
                            case "PAYS":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.IBPremium - oreqreqCusomerPremCalculations.CustomerPremium).ToString();
                                break;
                            case "RECEIVES":
                                objRespFXAmount.fPremiumSpreadDepo = (oreqreqCusomerPremCalculations.CustomerPremium - oreqreqCusomerPremCalculations.IBPremium).ToString();
                                break;
                        }
                        break;
                }
                // The second-currency figures convert the IB and customer premiums at spot, and
                // the margin and notional at the strike. Each uses its pair's standard-pair flag:
                // "Y" multiplies, anything else divides.
                objRespFXAmount.fOptionPremiumAmt1 = oreqreqCusomerPremCalculations.IBPremium.ToString();
                objRespFXAmount.fOptionPremiumAmt2 = ConvertAmount(oreqreqCusomerPremCalculations.IBPremium, oreqreqCusomerPremCalculations.SpotRate, oreqreqCusomerPremCalculations.NotionalPremCcyStandardPairYN).ToString();
                objRespFXAmount.fCustOptionPremiumAmt2 = ConvertAmount(oreqreqCusomerPremCalculations.CustomerPremium, oreqreqCusomerPremCalculations.SpotRate, oreqreqCusomerPremCalculations.NotionalPremCcyStandardPairYN).ToString();
                objRespFXAmount.fPremiumSpreadAlt = ConvertAmount(oreqreqCusomerPremCalculations.RMMargin, oreqreqCusomerPremCalculations.StrikeRate, oreqreqCusomerPremCalculations.NotionalPremCcyStandardPairYN).ToString();
                objRespFXAmount.fNotionalAltAmt = ConvertAmount(oreqreqCusomerPremCalculations.NotionalDepo, oreqreqCusomerPremCalculations.StrikeRate, oreqreqCusomerPremCalculations.NotionaAltCcyStandardPairYN).ToString();
                return objRespFXAmount;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FXAmountCalculations' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// "Y" (exact and case-sensitive) multiplies, and any other value, including null, divides.
        /// A zero rate on the divide path gives Infinity. Example: 1000 at 1.25 gives 1250 for a
        /// standard pair and 800 otherwise.
        /// </summary>
        private double ConvertAmount(double Amount, double ConversionRate, string ISStandardPair)
        {
            if (ISStandardPair == "Y")
            {
                return Amount * ConversionRate;
            }
            else
            {
                return Amount / ConversionRate;
            }
        }

        /// <summary>
        /// Builds FX option display amounts: the notional in the other currency, premium-spread
        /// amounts in both currencies, counterparty and customer premium amounts, and delta
        /// amounts. Unlike DB_AmountCalculations, it takes the rounding method and decimals from
        /// the request. It returns early only when the notional and the counterparty premium are
        /// both zero.
        /// </summary>
        public DC_resFXAmountCalculations DB_FXAmountCalculations(DC_reqFXAmountCalculations oreqFXAmountCalculations)
        {
            double NA1 = 0;
            double dDeltaAmountDepo = 0;
            double dDeltaAmountAlt = 0;
            double dDeltaAmtInOtherUnit = 0;
            double dPremiumSpreadAmount = 0;
            double dMarginAmountPercent = 0;
            double dPremiumSpreadDepo = 0;
            double dPremiumSpreadAlt = 0;
            double dPremiumSpreadBase = 0;
            int iDeltaAmount1 = 0;
            int iDeltaAmount2 = 0;
            double dCustOptionPremiumAmt1 = 0;
            double dCustOptionPremiumAmt2 = 0;
            double Amt1 = 0;
            double Amt2 = 0;
            int Decimal1 = 0;
            int Decimal2 = 0;
            double CalAmt = 0;
            double CalDepoAmt = 0;


            try
            {

                DC_resFXAmountCalculations objResp_Load = new DC_resFXAmountCalculations();
                if (oreqFXAmountCalculations.NotionalDepo == 0 && oreqFXAmountCalculations.CptyPremium == 0)
                {
                    return objResp_Load;
                }

                // The high-precision flag is the first letter of the request text, so "Yes" and
                // "y" count, while an empty string makes Substring throw. Without the flag, the
                // decimals follow the notional's currency: a notional in the deposit currency
                // keeps DecimalAmount1 and DecimalAmount2 in order, and any other notional
                // currency swaps them.
                if (oreqFXAmountCalculations.DCDDEN_CaptureHighPrecisionDeltaAmount.Substring(0, 1).Trim().ToUpper() == "Y")
                {
                    iDeltaAmount1 = System.Convert.ToInt32(oreqFXAmountCalculations.DCDDEN_DeltaAmountPrecisionValue);
                    iDeltaAmount2 = System.Convert.ToInt32(oreqFXAmountCalculations.DCDDEN_DeltaAmountPrecisionValue);
                }
                else
                {
                    if(oreqFXAmountCalculations.NotionalCcy == oreqFXAmountCalculations.DepoCcy)
                    {
                        iDeltaAmount1 = oreqFXAmountCalculations.DecimalAmount1;
                        iDeltaAmount2 = oreqFXAmountCalculations.DecimalAmount2;
                        Decimal2 = oreqFXAmountCalculations.DecimalAmount2;
                    }
                    else
                    {
                        iDeltaAmount1 = oreqFXAmountCalculations.DecimalAmount2;
                        iDeltaAmount2 = oreqFXAmountCalculations.DecimalAmount1;
                        Decimal2 = oreqFXAmountCalculations.DecimalAmount1;
                    }
                }


                // NA1 is the notional in the other currency at the strike. The standard-pair flag
                // is passed as the asset order, so "Y" multiplies and "N" divides regardless of
                // CPFlag. Example: 1,000,000 at 1.25 with "Y" gives 1,250,000.
                NA1 = DB_CalculateAmounts_AltCcy(oreqFXAmountCalculations.NotionalDepo, oreqFXAmountCalculations.CPFlag, oreqFXAmountCalculations.StrikeRate, oreqFXAmountCalculations.SpotFactor, oreqFXAmountCalculations.OtherAmountRoundingMethod, Convert.ToInt32(Decimal2), oreqFXAmountCalculations.NotionaAltCcyStandardPairYN);

                // Amt1 is the amount in the premium currency and Amt2 the other one. When the
                // notional is in the premium currency (case-insensitive), Amt1 is the notional;
                // otherwise it is the converted NA1. Decimal1 and Decimal2 are then chosen from
                // DecimalAmount1 and DecimalAmount2 by comparing the notional currency with the
                // deposit or alt currency, and from here on they are used only to format the
                // outputs.
                if (oreqFXAmountCalculations.NotionalCcy.Trim().ToUpper() == oreqFXAmountCalculations.PremiumCcy.Trim().ToUpper())
                {
                    Amt1 = oreqFXAmountCalculations.NotionalDepo;
                    Amt2 = NA1;
                    if (oreqFXAmountCalculations.NotionalCcy == oreqFXAmountCalculations.DepoCcy)
                    {
                        Decimal1 = oreqFXAmountCalculations.DecimalAmount1;
                        Decimal2 = oreqFXAmountCalculations.DecimalAmount2;
                    }
                    else
                    {
                        Decimal1 = oreqFXAmountCalculations.DecimalAmount2;
                        Decimal2 = oreqFXAmountCalculations.DecimalAmount1;
                    }
                }
                else if (oreqFXAmountCalculations.NotionalCcy.Trim().ToUpper() != oreqFXAmountCalculations.PremiumCcy.Trim().ToUpper())
                {
                    Amt1 = NA1;
                    Amt2 = oreqFXAmountCalculations.NotionalDepo;
                    if (oreqFXAmountCalculations.NotionalCcy == oreqFXAmountCalculations.AltCcy)
                    {
                        Decimal1 = oreqFXAmountCalculations.DecimalAmount1;
                        Decimal2 = oreqFXAmountCalculations.DecimalAmount2;
                    }
                    else
                    {
                        Decimal1 = oreqFXAmountCalculations.DecimalAmount2;
                        Decimal2 = oreqFXAmountCalculations.DecimalAmount1;
                    }
                }

                // The premium-spread amounts are Amt1 × PremiumSpread % and Amt2 × PremiumSpread2
                // %, rounded to DecimalAmount1 and DecimalAmount2 respectively.
                CalculateAmounts(Amt1, oreqFXAmountCalculations.PremiumSpread, oreqFXAmountCalculations.OtherAmountRoundingMethod,
                                    oreqFXAmountCalculations.DecimalAmount1, ref dPremiumSpreadAmount, ref dPremiumSpreadDepo);

                CalculateAmounts(Amt2, oreqFXAmountCalculations.PremiumSpread2, oreqFXAmountCalculations.OtherAmountRoundingMethod,
                                   oreqFXAmountCalculations.DecimalAmount2, ref dMarginAmountPercent, ref dPremiumSpreadAlt);

                // Counterparty and customer premium amounts apply the percent premiums to the
                // matching leg: CptyPremium 1.2 on an Amt1 of 1,000,000 gives 12,000.
                CalAmt = ((oreqFXAmountCalculations.CptyPremium / Convert.ToDouble(100)) * Amt1);
                CalDepoAmt = ((oreqFXAmountCalculations.CptyPremium2 / Convert.ToDouble(100)) * Amt2);
                dCustOptionPremiumAmt1 = ((oreqFXAmountCalculations.CustPremium / Convert.ToDouble(100)) * Amt1);
                dCustOptionPremiumAmt2 = ((oreqFXAmountCalculations.CustPremium2 / Convert.ToDouble(100)) * Amt2);

                // Delta is taken on the counterparty premium amount, so 12,000 at delta 50 gives
                // 6,000. It is then converted at spot to the other currency using the premium
                // asset order.
                CalculateAmounts(CalAmt, oreqFXAmountCalculations.Delta, oreqFXAmountCalculations.OtherAmountRoundingMethod, iDeltaAmount1, ref dDeltaAmtInOtherUnit, ref dDeltaAmountDepo);
                dDeltaAmountAlt = DB_CalculateAmounts_AltCcy(dDeltaAmountDepo, oreqFXAmountCalculations.CPFlag, oreqFXAmountCalculations.SpotRate, oreqFXAmountCalculations.SpotFactor, oreqFXAmountCalculations.OtherAmountRoundingMethod, iDeltaAmount2, oreqFXAmountCalculations.NotionalPremCcyAssetOrder);

                DB_CalculateAmounts_AltCcy(dDeltaAmtInOtherUnit, oreqFXAmountCalculations.CPFlag, oreqFXAmountCalculations.SpotRate, oreqFXAmountCalculations.SpotFactor, oreqFXAmountCalculations.OtherAmountRoundingMethod, iDeltaAmount2, oreqFXAmountCalculations.NotionalPremCcyAssetOrder);

                objResp_Load.fNotionalDepoAmt = string.Format(oreqFXAmountCalculations.NotionalDepo.ToString(), (oreqFXAmountCalculations.NotionalCcy.Trim() == oreqFXAmountCalculations.DepoCcy ? oreqFXAmountCalculations.DecimalAmount1 : oreqFXAmountCalculations.DecimalAmount2), oreqFXAmountCalculations.NotionalPremCcyAssetOrder);
                objResp_Load.fNotionalAltAmt = string.Format(Math.Abs(NA1).ToString(), (oreqFXAmountCalculations.NotionalCcy.Trim() == oreqFXAmountCalculations.DepoCcy ? oreqFXAmountCalculations.DecimalAmount2 : oreqFXAmountCalculations.DecimalAmount1), oreqFXAmountCalculations.NotionalPremCcyAssetOrder);

                objResp_Load.fDeltaAmountDepo = string.Format(Math.Abs(dDeltaAmountDepo).ToString(), iDeltaAmount1);
                objResp_Load.fDeltaAmountAlt = string.Format(Math.Abs(dDeltaAmountAlt).ToString(), iDeltaAmount2);

                objResp_Load.fOptionPremiumAmt1 = string.Format(Math.Abs(CalAmt).ToString(), Decimal1);
                objResp_Load.fOptionPremiumAmt2 = string.Format(Math.Abs(CalDepoAmt).ToString(), Decimal2);
                objResp_Load.fCustOptionPremiumAmt1 = string.Format(Math.Abs(dCustOptionPremiumAmt1).ToString(), Decimal1);
                objResp_Load.fCustOptionPremiumAmt2 = string.Format(Math.Abs(dCustOptionPremiumAmt2).ToString(), Decimal2);
                objResp_Load.fPremiumSpreadDepo = string.Format(dPremiumSpreadDepo.ToString(), Decimal1);
                objResp_Load.fPremiumSpreadAlt = string.Format(dPremiumSpreadAlt.ToString(), Decimal2);
                objResp_Load.fPremiumSpreadBase= string.Format(dPremiumSpreadBase.ToString(), oreqFXAmountCalculations.BaseDecimalAmount);
                return objResp_Load;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FXAmountCalculations' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

            finally
            {
                dDeltaAmountDepo = 0;
                dDeltaAmtInOtherUnit = 0;
                dDeltaAmountAlt = 0;
                dPremiumSpreadDepo = 0;
                dPremiumSpreadAmount = 0;
                dPremiumSpreadAlt = 0;
                dMarginAmountPercent = 0;
                dPremiumSpreadBase = 0;
                iDeltaAmount1 = 0;
                iDeltaAmount2 = 0;
            }
        }

        /// <summary>
        /// Derives the customer premium and spread, with their other-currency and pips forms, all
        /// returned as text; most text inputs have commas stripped before parsing. A premium in the
        /// deposit currency converts by × spot / strike, and one in the alt currency by × strike /
        /// spot: 1000 at spot 1.25 and strike 1.30 gives about 961.54 or 1040. If both currencies
        /// equal the premium currency, the alt-currency result is the one kept.
        /// </summary>
        public DC_OPTPremiumCalculationResp OPTPremiumCalculation(DC_OPTPremiumCalculationReq objReq)
        {
            DC_OPTPremiumCalculationResp objResp = new DC_OPTPremiumCalculationResp();

            string sIsAlanced = "N";

            try
            {

                if (objReq.sPremCcy.Trim().ToUpper() == objReq.sDepoCcy.Trim().ToUpper())
                {
                    objResp.sCptyPremInOtherCcy = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) * Convert.ToDouble(objReq.sSpotRate.Trim().Replace(",", "")) / Convert.ToDouble(objReq.sStrikeRate.Trim().Replace(",", ""))).ToString();
                }


                if (objReq.sPremCcy.Trim().ToUpper() == objReq.sAltCcy.Trim().ToUpper())
                {
                    objResp.sCptyPremInOtherCcy = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) * Convert.ToDouble(objReq.sStrikeRate.Trim().Replace(",", "")) / Convert.ToDouble(objReq.sSpotRate.Trim().Replace(",", ""))).ToString();
                }

                switch (objReq.sSolveFor.Trim().ToUpper())
                {
                    case "PREMIUM":

                        if (sIsAlanced.Trim().ToUpper() == "Y")
                        {
                            objResp.sCustPremium = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) - Convert.ToDouble(objReq.dSpread.Trim().Replace(",", ""))).ToString();
                            objResp.sSpread = objReq.dSpread;
                        }
                        else
                        {
                            // In "PREMIUM" mode, the spread is added to the counterparty premium
                            // when the customer receives and subtracted when the customer pays;
                            // the spread itself is passed back unchanged.
                            if (objReq.sPayReceiveDirection.Trim().ToUpper() == "RECEIVES")
                            {
                                objResp.sCustPremium = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) + Convert.ToDouble(objReq.dSpread.Trim().Replace(",", ""))).ToString();
                            }
                            else if (objReq.sPayReceiveDirection.Trim().ToUpper() == "PAYS")
                            {
                                objResp.sCustPremium = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) - Convert.ToDouble(objReq.dSpread.Trim().Replace(",", ""))).ToString();
                            }
                            objResp.sSpread = objReq.dSpread;

                        }
                        break;

                    case "MARGIN":

                        if (sIsAlanced.Trim().ToUpper() == "Y")
                        {
                            if (objReq.sCustomerPayReceiveDir.Trim().ToUpper() == "PAYS")
                            {
                                objResp.sSpread = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) + Convert.ToDouble(objReq.sCustPremium.Trim().Replace(",", ""))).ToString();
                            }
                            else
                            {
                                objResp.sSpread = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) - Convert.ToDouble(objReq.sCustPremium.Trim().Replace(",", ""))).ToString();
                            }
                        }
                        else
                        {
                            // In "MARGIN" mode, the spread comes from the two premiums: customer
                            // minus counterparty for RECEIVES, and counterparty minus customer for
                            // PAYS. The customer premium is passed back as given.
                            if (objReq.sPayReceiveDirection.Trim().ToUpper() == "RECEIVES")
                            {
                                objResp.sSpread = (Convert.ToDouble(objReq.sCustPremium.Trim().Replace(",", "")) - Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", ""))).ToString();
                            }
                            else if (objReq.sPayReceiveDirection.Trim().ToUpper() == "PAYS")
                            {
                                objResp.sSpread = (Convert.ToDouble(objReq.sCptyPremium.Trim().Replace(",", "")) - Convert.ToDouble(objReq.sCustPremium.Trim().Replace(",", ""))).ToString();
                            }
                        }
                        objResp.sCustPremium = objReq.sCustPremium;
                        break;

                    default:

                        // Other modes copy the customer premium and spread, using "0" for null or
                        // empty text, so the conversions below have numbers to parse.
                        if (!string.IsNullOrEmpty(objReq.sCustPremium))
                        {
                            objResp.sCustPremium = objReq.sCustPremium;
                        }
                        else
                        {
                            objResp.sCustPremium = "0";
                        }

                        if (!string.IsNullOrEmpty(objReq.dSpread))
                        {
                            objResp.sSpread = objReq.dSpread;
                        }
                        else
                        {
                            objResp.sSpread = "0";
                        }

                        break;
                }

                // The customer premium and the spread use the same currency conversion as the
                // counterparty premium above.
                if (objReq.sPremCcy.Trim().ToUpper() == objReq.sDepoCcy.Trim().ToUpper())
                {
                    objResp.sCustPremInOtherCcy = (Convert.ToDouble(objResp.sCustPremium.Trim().Replace(",", "")) * Convert.ToDouble(objReq.sSpotRate.Trim().Replace(",", "")) / Convert.ToDouble(objReq.sStrikeRate.Trim().Replace(",", ""))).ToString();
                }


                if (objReq.sPremCcy.Trim().ToUpper() == objReq.sAltCcy.Trim().ToUpper())
                {
                    objResp.sCustPremInOtherCcy = (Convert.ToDouble(objResp.sCustPremium.Trim().Replace(",", "")) * Convert.ToDouble(objReq.sStrikeRate.Trim().Replace(",", "")) / Convert.ToDouble(objReq.sSpotRate.Trim().Replace(",", ""))).ToString();
                }

                //Customer Spread in other currency
                if (objReq.sPremCcy.Trim().ToUpper() == objReq.sDepoCcy.Trim().ToUpper())
                {
                    objResp.sSpreadInOtherCcy = (Convert.ToDouble(objResp.sSpread.Trim().Replace(",", "")) * Convert.ToDouble(objReq.sSpotRate.Trim().Replace(",", "")) / Convert.ToDouble(objReq.sStrikeRate.Trim().Replace(",", ""))).ToString();
                }


                if (objReq.sPremCcy.Trim().ToUpper() == objReq.sAltCcy.Trim().ToUpper())
                {
                    objResp.sSpreadInOtherCcy = (Convert.ToDouble(objResp.sSpread.Trim().Replace(",", "")) * Convert.ToDouble(objReq.sStrikeRate.Trim().Replace(",", "")) / Convert.ToDouble(objReq.sSpotRate.Trim().Replace(",", ""))).ToString();
                }

                //Percent to Pips Conversion
                objResp.sSpreadInPips = (CalculatePipsFromPct(Convert.ToDouble(objResp.sSpread), Convert.ToDouble(objReq.PercentageToPipsConversionFactor))).ToString();
                // Pips are the percent figures × 10^factor: 0.25 with factor 2 gives 25.
                objResp.sCptyPremiumInPips = (CalculatePipsFromPct(Convert.ToDouble(objReq.sCptyPremium.Replace(",", "")), Convert.ToDouble(objReq.PercentageToPipsConversionFactor))).ToString();
                objResp.sCustPremiumInPips = (CalculatePipsFromPct(Convert.ToDouble(objResp.sCustPremium.Replace(",", "")), Convert.ToDouble(objReq.PercentageToPipsConversionFactor))).ToString();

                return objResp;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'OPTPremiumCalculation' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Scales by a power of ten, and a negative factor divides: 25 with factor −2 gives 0.25.
        /// </summary>
        private double CalculatePipsFromPct(double dValueInPct, double PercentageToPipsConversionFactor)
        {
            try
            {
                return (dValueInPct * System.Math.Pow(10, PercentageToPipsConversionFactor));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CalculatePipsFromPct' " + ex.InnerException.ToString());
                throw new System.Exception(ex.Message);
            }
        }



    }
}

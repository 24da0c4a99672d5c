/*
 * Validates deal inputs for an FX pricing service and looks up the reference data those checks
 * need. Most methods query a table, a stored procedure or a scalar function, then map the first
 * matching row into a response object. A deal is resolved into notional, maturity, yield and delta
 * bands, and these bands select priority-ordered rules for quote validity and special spreads.
 * Notional bands convert the amount through GetFXRate, which tries a direct rate, an inverse rate,
 * one-hop crosses and then two-hop crosses. The database methods share the connection and
 * SQL-builder fields and usually clear them in finally, so a caller must get its connection again
 * after any nested lookup.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Market;

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    /// <summary>
    /// Each method rebuilds its config, connection and SQL text from the request it receives. One
    /// instance can therefore serve many calls in sequence without carrying results from one call
    /// to the next.
    /// </summary>
    class PelroRio_ValidateData
    {
        /// <summary>
        /// Shared database accessor. Each query method assigns a fresh accessor from the factory,
        /// and most set it back to null in finally. Treat it as valid only between the point where
        /// a method acquires it and the end of that method.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Config is loaded per call from the request's entity, mode and product id. Every method
        /// that needs it replaces this field, so its switches and thresholds always belong to the
        /// most recent call.
        /// </summary>
        private PelroRio_Config oConfig = null;
        /// <summary>
        /// Shared SQL text builder. It is recreated before each query and cleared in most finally
        /// blocks. A nested helper call replaces it, so a caller builds its own SQL only after
        /// those helpers have returned.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Logger supplied by the constructor. Every catch block writes to it, and the rate, asset,
        /// calculation and setup helper classes are constructed with it.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Dates service. It is used only to derive a maturity date from a non-holiday expiry date,
        /// a currency list and a day count.
        /// </summary>
        FinIQNDDatesService oFNDDS = new FinIQNDDatesService();

        /// <summary>
        /// Instantiate Logger
        /// </summary>
        /// <param name="oLogger"></param>
        public PelroRio_ValidateData(Logger oLogger)
        {
            // The logger must be non-null, because every error path writes to it before
            // rethrowing.
            this.oLogger = oLogger;
        }

        /// <summary>  This function checks if passed value is numeric  </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsNumeric(string value)
        {
            double retNum;
            if (double.TryParse(value, out retNum))
            {
                return true;
            }

            return false;
        }

        /// <summary>  This function validates in the money strike  </summary>
        /// <param name="objValidate"></param>
        public DCRes_ValidateInTheMoneyStrike ValidateInTheMoneyStrike(DCReq_ValidateInTheMoneyStrike objValidate)
        {
            // Both fields of the result are always set before it is returned. Which side of spot
            // is allowed depends only on the good-order flag.
            DCRes_ValidateInTheMoneyStrike retValidateInTheMoneyStrike = new DCRes_ValidateInTheMoneyStrike();
            try
            {
                // Only the exact text Y selects the good-order rule; any other value, including
                // null or lower-case y, takes the opposite rule below. Under this rule the strike
                // must not sit below spot: with spot 1.3200, a strike of 1.3150 fails, while
                // 1.3200 or higher passes.
                if (objValidate.IsGoodOrderYN == "Y")
                {
                    if (objValidate.StrikeRate < objValidate.SpotRate)
                    {
                        retValidateInTheMoneyStrike.ValidateInTheMoneyStrike = false;
                        retValidateInTheMoneyStrike.ErrorMessage = "In the money strike not allowed, please strike above spot rate.";
                    }
                    else
                    {
                        retValidateInTheMoneyStrike.ValidateInTheMoneyStrike = true;
                        retValidateInTheMoneyStrike.ErrorMessage = "";
                    }
                }
                else
                    if (objValidate.StrikeRate > objValidate.SpotRate)
                    {
                        retValidateInTheMoneyStrike.ValidateInTheMoneyStrike = false;
                        retValidateInTheMoneyStrike.ErrorMessage = "In the money strike not allowed, please enter strike below spot rate.";
                    }
                    else
                    {
                        retValidateInTheMoneyStrike.ValidateInTheMoneyStrike = true;
                        retValidateInTheMoneyStrike.ErrorMessage = "";
                    }

                return retValidateInTheMoneyStrike;
            }
            catch (Exception oEx)
            {
                // Logs the inner exception's text, then throws a new exception that carries only
                // the original message, so the caller does not receive the original stack. Every
                // method below follows the same pattern.
                this.oLogger.LogErrorMessage("Error in function 'ValidateInTheMoneyStrike' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }

        /// <summary>   This function validates Customer Yield against Min Yield Ratio Setting  </summary>
        /// <param name="objValidate"></param>
        public DCRes_Validate_SpreadYield_RatioLimit Validate_SpreadYield_RatioLimit(DCReq_Validate_SpreadYield_RatioLimit objValidate)
        {
            try
            {
                DCRes_Validate_SpreadYield_RatioLimit retValidate_RatioLimit = new DCRes_Validate_SpreadYield_RatioLimit();
                // Config is reloaded for this request's entity, mode and product before any ratio
                // or minimum-spread setting is read.
                oConfig = new PelroRio_Config(objValidate.EntityId, objValidate.Mode, objValidate.ProductID);
                double RM_MinimumYieldFromInternalPricing = 0;
                double FrontDeskMinimumYield = 0;
                double MinYield = 0;

                // When the config basis equals BRD in any case, the board rate is first reduced by
                // the absolute market-making spread. The request object itself is changed, so the
                // caller sees the reduced board rate afterwards. Example: board 3.2 with spread
                // -0.2 becomes 3.0.
                if (oConfig.SpreadYield_Ratio_Based_On.ToUpper() == "BRD")
                {
                    objValidate.BoardRate = objValidate.BoardRate - Math.Abs(objValidate.MMSpread);
                }

                // Principal protection cost is subtracted from internal cost only when all three
                // hold: the feature is on, the configured protection percent is positive, and the
                // deal is flagged as protected.
                if (oConfig.EnablePrincipalProtection && oConfig.DCDDEN_PrincipalProtectionPct > 0 && objValidate.IsPPDeal)
                {
                    // Example: ratio max 0.5, internal cost 8 and protection cost 2 give 0.5 * ((8
                    // - 2) / 100) = 0.03.
                    RM_MinimumYieldFromInternalPricing = oConfig.RM_Spread_Ratio_Max * ((objValidate.InternalCost - objValidate.Principal_Protection_Cost) / 100);
                }
                else
                {
                    // Without protection, the same inputs give 0.5 * (8 / 100) = 0.04. Internal
                    // cost is divided by 100 before scaling, so the RM floor uses a different
                    // scale from the board-rate floor.
                    RM_MinimumYieldFromInternalPricing = oConfig.RM_Spread_Ratio_Max * (objValidate.InternalCost / 100);
                }

                // Front-desk floor is the board rate, possibly already reduced above, plus the
                // configured minimum front-desk spread. Example: board 3.0 and minimum 0.5 give
                // 3.5.
                FrontDeskMinimumYield = objValidate.BoardRate + oConfig.Spread_FD_Min;

                // The larger of the two floors becomes the required yield. With 0.04 and 3.5 from
                // the examples above, MinYield is 3.5.
                MinYield = RM_MinimumYieldFromInternalPricing > FrontDeskMinimumYield ? RM_MinimumYieldFromInternalPricing : FrontDeskMinimumYield;

                // For product code CLD with the override switch on, the yield floor is never
                // compared. The deal passes only when the RM margin exactly equals the minimum
                // spread percent; on failure the message still quotes MinYield.
                if (objValidate.ProductCode == "CLD" && oConfig.CLI_OverrideSpreadYieldRatioForMinimumRMMargin)
                {
                    if (objValidate.RMMargin == objValidate.MinSpreadPct)
                    {
                        retValidate_RatioLimit.ErrorMessage = "";
                        retValidate_RatioLimit.Validate_RatioLimit = true;
                    }
                    else
                    {
                        retValidate_RatioLimit.ErrorMessage = "Invalid Spread Yield ratio, Customer should get at least " + MinYield.ToString() + " % Yield";
                        retValidate_RatioLimit.Validate_RatioLimit = false;
                    }
                }
                else
                {
                    // In every other case the customer yield must reach the floor inclusively:
                    // with MinYield 3.5, a yield of 3.5 passes and 3.49 fails.
                    if (objValidate.CustomerYield >= MinYield)
                    {
                        retValidate_RatioLimit.ErrorMessage = "";
                        retValidate_RatioLimit.Validate_RatioLimit = true;
                    }
                    else
                    {
                        retValidate_RatioLimit.ErrorMessage = "Invalid Spread Yield ratio, Customer should get at least " + MinYield.ToString() + " % Yield";
                        retValidate_RatioLimit.Validate_RatioLimit = false;
                    }
                }
                return retValidate_RatioLimit;
            }
            catch (Exception oEx)
            {
                // Same log-and-rethrow pattern; only the message text reaches the caller.
                this.oLogger.LogErrorMessage("Error in function 'Validate_SpreadYield_RatioLimit' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }


        /// <summary>  This function  validates max and min amount of Deal Margin  </summary>
        /// <param name="ObjReq"></param>
        public DCRes_MinMaxSpecialSpreadValidation MinMaxSpecialSpreadValidation(DCReq_MinMaxSpecialSpreadValidation ObjReq)
        {
            // Margin expressed in the validation base currency. It stays 0 when neither conversion
            // branch runs.
            double DealMarginEqAmt = 0;
            // Receives the rate that ConvertCurrency used, through its ref parameter. This method
            // does not read it afterwards.
            double dCalculatedRate = 0;

            try
            {
                DCRes_MinMaxSpecialSpreadValidation retValidateSpecialSpreadsLocReq = new DCRes_MinMaxSpecialSpreadValidation();
                clsFXCalculations objCalc = new clsFXCalculations(this.oLogger);
                // Config is reloaded per request; both switches and the base currency below come
                // from it.
                oConfig = new PelroRio_Config(ObjReq.EntityID, ObjReq.Mode, ObjReq.ProductId);

                // The response starts as a pass with no hard block. Each failing check overwrites
                // these values and returns at once, so only the first failure is reported.
                retValidateSpecialSpreadsLocReq.Result = true;
                retValidateSpecialSpreadsLocReq.ValidationMsg = "";
                retValidateSpecialSpreadsLocReq.IsHardBlock = false;

                // Percentage and amount limits are checked only when quick-entry validation and
                // advanced spread rules are both enabled. Otherwise only the simple minimum-amount
                // rule in the else branch applies.
                if (oConfig.ValidateSpreadsInDCDQuickEntry && oConfig.EnableAdvancedSpreadRulesFeature)
                {
                    // A zero minimum or a zero maximum percent disables the whole percentage
                    // check, and the method goes on to the amount check.
                    if (ObjReq.MinSpecialSpreadPct != 0 && ObjReq.MaxSpecialSpreadPct != 0)
                    {
                        // A spread that is not positive, or that exceeds the maximum, is a hard
                        // block. Example with limits 0.2% to 1.0%: a spread of 0 or of 1.5 is
                        // hard-blocked.
                        if (ObjReq.Spread<=0 || ObjReq.Spread > ObjReq.MaxSpecialSpreadPct)
                        {
                            retValidateSpecialSpreadsLocReq.Result = false;
                            retValidateSpecialSpreadsLocReq.IsHardBlock = true;
                            retValidateSpecialSpreadsLocReq.ValidationMsg = "Upfront should be between " + ObjReq.MinSpecialSpreadPct.ToString() + "% to " + Convert.ToString(ObjReq.MaxSpecialSpreadPct) + "%.";
                            return retValidateSpecialSpreadsLocReq;
                        }
                        else if(ObjReq.Spread < ObjReq.MinSpecialSpreadPct || ObjReq.Spread > ObjReq.MaxSpecialSpreadPct)
                        {
                            retValidateSpecialSpreadsLocReq.Result = false;
                            retValidateSpecialSpreadsLocReq.ValidationMsg = "Upfront should be between " + ObjReq.MinSpecialSpreadPct.ToString() + "% to " + Convert.ToString(ObjReq.MaxSpecialSpreadPct) + "%.";
                            return retValidateSpecialSpreadsLocReq;
                        }
                    }                    

                    // The amount check runs only when both amount limits are non-zero,
                    // independently of the percentage check above.
                    if (ObjReq.MinSpecialSpreadAmt != 0 && ObjReq.MaxSpecialSpreadAmt != 0)
                    {

                        // Amount limits are expressed in the configured base currency. When the
                        // base currency is empty the limits cannot be compared, so the deal is
                        // reported as failing rather than skipped.
                        if (oConfig.AmountValidationBaseCurrency != "")
                        {
                            // Converts the margin from the deposit currency into the base
                            // currency. ConvertCurrency returns 0 for a pair it cannot find, and 0
                            // then falls below any positive minimum.
                            DealMarginEqAmt = ConvertCurrency(ObjReq.DepoCcy, oConfig.AmountValidationBaseCurrency, ObjReq.MarginAmtInDepoCcy, ObjReq.EntityID, ObjReq.ProductId, ObjReq.ProductCode, ObjReq.Mode, ref dCalculatedRate);

                            // Both bounds are inclusive: a margin equal to the minimum or to the
                            // maximum passes. The message shows the original deposit-currency
                            // margin beside the base-currency limit.
                            if (DealMarginEqAmt < ObjReq.MinSpecialSpreadAmt)
                            {
                                retValidateSpecialSpreadsLocReq.Result = false;
                                retValidateSpecialSpreadsLocReq.ValidationMsg = "Current upfront " + ObjReq.DepoCcy + " " + ObjReq.MarginAmtInDepoCcy.ToString("0,0.00") + " can not be less than " + oConfig.AmountValidationBaseCurrency + " " + ObjReq.MinSpecialSpreadAmt.ToString("0,0.00") + " equivalent upfront.";
                                return retValidateSpecialSpreadsLocReq;
                            }
                            else if (DealMarginEqAmt > ObjReq.MaxSpecialSpreadAmt)
                            {
                                retValidateSpecialSpreadsLocReq.Result = false;
                                retValidateSpecialSpreadsLocReq.ValidationMsg = "Current upfront = " + ObjReq.DepoCcy + " " + ObjReq.MarginAmtInDepoCcy.ToString("0,0.00") + " can not be greater than " + oConfig.AmountValidationBaseCurrency + " " + ObjReq.MaxSpecialSpreadAmt.ToString("0,0.00") + " equivalent upfront.";
                                return retValidateSpecialSpreadsLocReq;
                            }
                        }
                        else
                        {
                            retValidateSpecialSpreadsLocReq.Result = false;
                            retValidateSpecialSpreadsLocReq.ValidationMsg = "AmountValidationBaseCurrency config is not definied, please define confgi and try again.";
                            return retValidateSpecialSpreadsLocReq;
                        }
                    }
                }
                else
                {
                    // With the advanced checks off, the margin is still converted using the
                    // base-currency config, even when that config is empty. Only the
                    // minimum-amount config is enforced in this branch.
                    DealMarginEqAmt = ConvertCurrency(ObjReq.DepoCcy, oConfig.AmountValidationBaseCurrency, ObjReq.MarginAmtInDepoCcy, ObjReq.EntityID, ObjReq.ProductId, ObjReq.ProductCode, ObjReq.Mode, ref dCalculatedRate);
                    // The minimum is stored as text. An empty or non-numeric value skips the
                    // check, and the deal passes.
                    if (IsNumeric(oConfig.Spread_Amount_Minimum))
                        {
                            // Example: a minimum of 100 with a converted margin of 99.5 fails; a
                            // margin of exactly 100 passes.
                            if (DealMarginEqAmt < Convert.ToDouble(oConfig.Spread_Amount_Minimum))
                            {
                                retValidateSpecialSpreadsLocReq.Result = false;
                                retValidateSpecialSpreadsLocReq.ValidationMsg = "Current deal margin = " + oConfig.AmountValidationBaseCurrency + " " + DealMarginEqAmt.ToString("0,0.00") + " , Error: can not be less than " + oConfig.AmountValidationBaseCurrency + " equivalent deal margin.";
                                return retValidateSpecialSpreadsLocReq;
                            }
                        }                                       
                }

                // Reached when no check failed, with the pass values set at the start.
                return retValidateSpecialSpreadsLocReq;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'MinMaxSpecialSpreadValidation' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }

        /// <summary>
        /// This function validates exception rules for Automated DCD
        /// </summary>
        /// <param name="ObjReq"></param>
        /// <returns></returns>
        public DCRes_RuleExceptionValidation ExceptionRulesValidation(DCReq_RuleValidation ObjReq)
        {
            try
            {
                // Config supplies three switches that are forwarded as Y/N text. Every other input
                // goes straight from the request to the procedure.
                oConfig = new PelroRio_Config(ObjReq.EntityId, ObjReq.Mode, ObjReq.ProductID);
                // Filled by reference from the stored procedure's first result set.
                DataTable dtRule = new DataTable("dtRule");
                DCRes_RuleExceptionValidation retRULEEXCEPTIONVALIDATION = new DCRes_RuleExceptionValidation();

                // Twenty-six positional parameters. Numeric request values are sent through
                // Convert.ToString, so the procedure receives their text form and not typed
                // numbers.
                IDbDataParameter[] parms = new IDbDataParameter[26];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms[0] = oConn.GetINParameter("@DepoCcy", ObjReq.DepoCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@AltCcy", ObjReq.AltCcy, DbType.String);
                parms[2] = oConn.GetINParameter("@DealAmount", Convert.ToString(ObjReq.DealAmount), DbType.String);
                parms[3] = oConn.GetINParameter("@DealDepoDays", Convert.ToString(ObjReq.DealDepoDays), DbType.String);
                parms[4] = oConn.GetINParameter("@CalculatedYield", Convert.ToString(ObjReq.CalculatedYield), DbType.String);
                parms[5] = oConn.GetINParameter("@EnteredDelta", Convert.ToString(ObjReq.EnteredDelta), DbType.String);
                parms[6] = oConn.GetINParameter("@CounterpartyCode", ObjReq.CounterpartyCode, DbType.String);
                parms[7] = oConn.GetINParameter("@BookName", ObjReq.BookName, DbType.String);
                parms[8] = oConn.GetINParameter("@DealerName", ObjReq.DealerName, DbType.String);
                parms[9] = oConn.GetINParameter("@CustomerName", ObjReq.CustomerName, DbType.String);
                parms[10] = oConn.GetINParameter("@Accredited_Investor_YN", ObjReq.Accredited_Investor_YN, DbType.String);
                parms[11] = oConn.GetINParameter("@ProductCode", ObjReq.ProductCode, DbType.String);
                parms[12] = oConn.GetINParameter("@sCustDocType", ObjReq.CustDocType, DbType.String);
                parms[13] = oConn.GetINParameter("@sCustomerPan", ObjReq.CustomerPan, DbType.String);
                parms[14] = oConn.GetINParameter("@sManagedCenter", ObjReq.ManagedCenter, DbType.String);
                parms[15] = oConn.GetINParameter("@EntityId", Convert.ToString(ObjReq.EntityId), DbType.String);
                parms[16] = oConn.GetINParameter("@ProductID", Convert.ToString(ObjReq.ProductID), DbType.String);
                parms[17] = oConn.GetINParameter("@StanderPairCurrencyPair", ObjReq.StanderPairCurrencyPair, DbType.String);
                parms[18] = oConn.GetINParameter("@sCrossBroder", ObjReq.CrossBroder, DbType.String);
                parms[19] = oConn.GetINParameter("@sBarrierType", ObjReq.BarrierType, DbType.String);
                parms[20] = oConn.GetINParameter("@IncludeRouteToDealerRules", ObjReq.IncludeRouteToDealerRules, DbType.String);
                // Boolean config switches are sent as the literals Y or N, because every parameter
                // is declared as a string.
                if (oConfig.CaptureExceptionsByManagedCenter)
                    parms[21] = oConn.GetINParameter("@bCaptureExceptionsByManagedCenter", "Y", DbType.String);
                else
                    parms[21] = oConn.GetINParameter("@bCaptureExceptionsByManagedCenter", "N", DbType.String);

                if (oConfig.EnableTradeRestrictionValidationForAIPB)
                    parms[22] = oConn.GetINParameter("@bEnableTradeRestrictionValidationForAIPB", "Y", DbType.String);
                else
                    parms[22] = oConn.GetINParameter("@bEnableTradeRestrictionValidationForAIPB", "N", DbType.String);

                if (oConfig.CaptureExceptionByDocumentType)
                    parms[23] = oConn.GetINParameter("@bCaptureExceptionByDocumentType", "Y", DbType.String);
                else
                    parms[23] = oConn.GetINParameter("@bCaptureExceptionByDocumentType", "N", DbType.String);

                parms[24] = oConn.GetINParameter("@LoginUserID", ObjReq.LoginUserID, DbType.String);
                parms[25] = oConn.GetINParameter("@LoginUserGroup", ObjReq.LoginUserGroup, DbType.String);

                // The procedure evaluates the exception rules, and only the first row it returns
                // is used.
                oConn.FillDataTableFromStProc(ref dtRule, "Usp_get_exceptionsrules", parms);

                // A returned row means a rule was hit: status becomes 1, with that row's type and
                // remarks. With no row, status is 0 and both text fields are empty strings.
                if (dtRule.Rows.Count > 0)
                {
                    retRULEEXCEPTIONVALIDATION.ExceptionType = dtRule.Rows[0]["ExceptionType"].ToString();
                    retRULEEXCEPTIONVALIDATION.Remarks = dtRule.Rows[0]["Remarks"].ToString();
                    retRULEEXCEPTIONVALIDATION.status = "1";

                    // WARNING in any letter case is shortened to W. Any other type is passed on
                    // exactly as stored, including its case.
                    if (retRULEEXCEPTIONVALIDATION.ExceptionType.ToUpper() == "WARNING")
                    {
                        retRULEEXCEPTIONVALIDATION.ExceptionType = "W";
                    }
                }
                else
                {
                    retRULEEXCEPTIONVALIDATION.ExceptionType = "";
                    retRULEEXCEPTIONVALIDATION.Remarks = "";
                    retRULEEXCEPTIONVALIDATION.status = "0";
                }

                return retRULEEXCEPTIONVALIDATION;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'ExceptionRulesValidation' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }

        /// <summary>
        /// This function validates Special Spread.
        /// </summary>
        /// <param name="ObjReq"></param>
        /// <returns>
        /// Returns Special Spread.
        /// </returns>
        public DCRes_SpreadValidation SpecialSpreadValidation(DCReq_RuleValidation ObjReq)
        {
            try
            {
                // Config here decides only whether the rule currency also applies to the alternate
                // currency.
                oConfig = new PelroRio_Config(ObjReq.EntityId, ObjReq.Mode, ObjReq.ProductID);
                DataTable dtRule = new DataTable("dtRule");

                DCRes_SpreadValidation retVal = new DCRes_SpreadValidation();
                // Twenty positional parameters for the special-spread procedure. Numeric inputs,
                // including deal amount and days, are sent as text.
                IDbDataParameter[] parms = new IDbDataParameter[20];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms[0] = oConn.GetINParameter("@DepoCcy", ObjReq.DepoCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@AltCcy", ObjReq.AltCcy, DbType.String);
                parms[2] = oConn.GetINParameter("@DealDepoDays", Convert.ToString(ObjReq.DealDepoDays), DbType.String);
                parms[3] = oConn.GetINParameter("@CalculatedYield", Convert.ToString(ObjReq.CalculatedYield), DbType.String);
                parms[4] = oConn.GetINParameter("@EnteredDelta", Convert.ToString(ObjReq.EnteredDelta), DbType.String);
                parms[5] = oConn.GetINParameter("@CounterpartyCode", ObjReq.CounterpartyCode, DbType.String);
                parms[6] = oConn.GetINParameter("@BookName", ObjReq.BookName, DbType.String);
                parms[7] = oConn.GetINParameter("@DealerName", ObjReq.DealerName, DbType.String);
                parms[8] = oConn.GetINParameter("@CustomerName", ObjReq.CustomerName, DbType.String);
                parms[9] = oConn.GetINParameter("@sCustomerPan", ObjReq.CustomerPan, DbType.String);
                parms[10] = oConn.GetINParameter("@CustomerStaffIndicator", ObjReq.CustomerStaffIndicator, DbType.String);
                parms[11] = oConn.GetINParameter("@sCustomerIdType", ObjReq.CustomerIdType, DbType.String);
                parms[12] = oConn.GetINParameter("@sCustomerRelPckCode", ObjReq.CustomerRelPckCode, DbType.String);
                parms[13] = oConn.GetINParameter("@SalesSpread", ObjReq.SalesSpread, DbType.String);
                parms[14] = oConn.GetINParameter("@EntityId", Convert.ToString(ObjReq.EntityId), DbType.String);
                parms[15] = oConn.GetINParameter("@ProductID", Convert.ToString(ObjReq.ProductID), DbType.String);
                parms[16] = oConn.GetINParameter("@ProductCode", ObjReq.ProductCode, DbType.String);
                // The config switch is sent as Y or N text.
                if (oConfig.RuleCurrencyAppliesToAlternateCurrency)
                    parms[17] = oConn.GetINParameter("@RuleCurrencyAppliesToAlternateCurrency", "Y", DbType.String);
                else
                    parms[17] = oConn.GetINParameter("@RuleCurrencyAppliesToAlternateCurrency", "N", DbType.String);

                parms[18] = oConn.GetINParameter("@DealAmount", Convert.ToString(ObjReq.DealAmount), DbType.String);
                // The buy/sell flag is converted to text for the direction parameter.
                parms[19] = oConn.GetINParameter("@BuySellDirection", Convert.ToString(ObjReq.BuySellFlag), DbType.String);

                oConn.FillDataTableFromStProc(ref dtRule, "USP_Get_SpecialSpread", parms);

                // Every limit comes back as the procedure's text, unparsed. With no row, each
                // field is an empty string and Status is 0, so a caller must check Status before
                // converting any limit to a number.
                if (dtRule.Rows.Count > 0)
                {
                    retVal.MaxDealNotional = dtRule.Rows[0]["Max_Deal_Notional"].ToString();
                    retVal.MaxSpreadAmount = dtRule.Rows[0]["Max_Spread_Amount"].ToString();
                    retVal.MaxSpreadPct = dtRule.Rows[0]["Max_Spread_Percentage"].ToString();
                    retVal.MinDealNotional = dtRule.Rows[0]["Min_Deal_Notional"].ToString();
                    retVal.MinSpreadAmount = dtRule.Rows[0]["Min_Spread_Amount"].ToString();
                    retVal.MinSpreadPct = dtRule.Rows[0]["Min_Spread_Percentage"].ToString();
                    retVal.SalesSpread = dtRule.Rows[0]["SalesSpread"].ToString();
                    retVal.Spread_Type = dtRule.Rows[0]["Spread_Type"].ToString();
                    retVal.sRemarks = dtRule.Rows[0]["Remarks"].ToString();
                    retVal.Status = "1";

                }
                else
                {
                    retVal.MaxDealNotional = "";
                    retVal.MaxSpreadAmount = "";
                    retVal.MaxSpreadPct = "";
                    retVal.MinDealNotional = "";
                    retVal.MinSpreadAmount = "";
                    retVal.MinSpreadPct = "";
                    retVal.SalesSpread = "";
                    retVal.Spread_Type = "";
                    retVal.sRemarks = "";
                    retVal.Status = "0";
                }

                return retVal;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'SpecialSpreadValidation' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }

        /// <summary>
        /// This function validates Selected Pair online or offline.
        /// </summary>
        /// <param name="ObjReq"></param>
        /// <returns>This function returns the pair status and message.</returns>
        public DCRes_ValidatePairOnlineOffline ValidatePairOnlineOffline(DCReq_ValidatePairOnlineOffline ObjReq)
        {
            // Four parameters: product, deposit currency, alternate currency and entity.
            IDbDataParameter[] parms = new IDbDataParameter[4];
            try
            {
                DataTable objDT = new DataTable("ValidatePairOnlineOffline");
                DCRes_ValidatePairOnlineOffline retVal = new DCRes_ValidatePairOnlineOffline();

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Online_YN_Flag");
                SQL.AppendLine(" FROM Pair_Online_Status with(nolock) ");
                SQL.AppendLine(" WHERE Product_D = @sProductID ");
                // Pairs are stored as text with a spaced hyphen, and either orientation matches.
                // EUR and USD match rows for 'EUR - USD' or 'USD - EUR'.
                SQL.AppendLine(" AND   Currency_Pair IN (@sDepoCcy + ' - ' + @sAltCcy , @sAltCcy + ' - ' + @sDepoCcy)");
                SQL.AppendLine(" AND Entity_Id = @sEntity_Id");

                parms[0] = oConn.GetINParameter("@sProductID", ObjReq.ProductId.ToString(), DbType.String);
                parms[1] = oConn.GetINParameter("@sDepoCcy", ObjReq.DepoCcy, DbType.String);
                parms[2] = oConn.GetINParameter("@sAltCcy", ObjReq.AltCcy, DbType.String);
                parms[3] = oConn.GetINParameter("@sEntity_Id", ObjReq.EntityID.ToString(), DbType.String);
                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                // Only an explicit N in the first row marks the pair offline. A missing row, or
                // any other flag value, is treated as online.
                if (objDT.Rows.Count > 0)
                {
                    if (objDT.Rows[0]["Online_YN_Flag"].ToString() == "N")
                    {
                        retVal.Status = false;
                        // The message always shows the pair in deposit-alternate order, whichever
                        // orientation the stored row used.
                        retVal.Msg = "Currency pair " + ObjReq.DepoCcy + " - " + ObjReq.AltCcy + " is offline.";
                    }
                    else
                    {
                        retVal.Status = true;
                        retVal.Msg = "";
                    }
                }

                else
                {
                    retVal.Status = true;
                    retVal.Msg = "";
                }

                return retVal;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'ValidatePairOnlineOffline' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                // The shared fields are cleared on every exit, so callers cannot reuse this
                // connection or SQL text.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This function validates whether the system or the selected pair is offline.
        /// </summary>
        /// <param name="ObjReq"></param>
        /// <returns>This function returns the system state.</returns>
        public DCRes_ValidateSystemState ValidateSystemState(DCReq_ValidateSystemState ObjReq)
        {
            // Six parameters: entity, pair, pricer mode, application mode, and the two currencies
            // used to build wildcard keys.
            IDbDataParameter[] parms = new IDbDataParameter[6];
            try
            {
                DataTable objDT = new DataTable("ValidateSystemState");
                DCRes_ValidateSystemState retVal = new DCRes_ValidateSystemState();

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Returns only OFFLINE state rows for this entity. A row qualifies when its object
                // is the pricer mode, DCD followed by that mode, the application mode or SYSTEM,
                // and its key is the pair, ALL - ALL, or a deposit-side or alternate-side
                // wildcard.
                SQL.AppendLine("SELECT Current_Value,Key_Value,Action_Type,Action_Prompt,Key_Field,Updated_By,Updated_At FROM Entity_System_State with(nolock) ");
                SQL.AppendLine(" WHERE System_Object IN (@sPricerMode , 'DCD' +  @sPricerMode , @sAppMode , 'SYSTEM') AND ");
                SQL.AppendLine(" UPPER(Key_Field) IN ('SYSTEM', 'PAIR' , 'ANY - CCY' , 'CCY - ANY') AND ");
                // The Key_Value patterns here are "<depo> - ANY" and "ANY - <alt>", as the checks below.
                SQL.AppendLine(" Key_Value IN (@sCurrencyPair , 'ALL - ALL' , @sDepoCCY + ' - ANY' , 'ANY - ' + @sALtCCY ) AND ");
                SQL.AppendLine(" Entity_Id = @Entity_Id and Current_Value = 'OFFLINE'");

                parms[0] = oConn.GetINParameter("@Entity_Id", Convert.ToString(ObjReq.EntityID), DbType.String);
                parms[1] = oConn.GetINParameter("@sCurrencyPair", ObjReq.Pair, DbType.String);
                parms[2] = oConn.GetINParameter("@sPricerMode", ObjReq.Mode, DbType.String);
                parms[3] = oConn.GetINParameter("@sAppMode", ObjReq.AppMode, DbType.String);
                parms[4] = oConn.GetINParameter("@sDepoCCY", ObjReq.DepoCcy, DbType.String);
                parms[5] = oConn.GetINParameter("@sALtCCY", ObjReq.AltCcy, DbType.String);
                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                // Defaults to online with an empty prompt, so an empty result means both the
                // system and the pair are available.
                string vntCurrent_Value = "";
                retVal.Status = true;
                retVal.Action_Prompt = "";

                // Each row overwrites the response fields, so the last row processed decides
                // Current_Value, the keys and the action fields. An OFFLINE row never sets Status
                // back to true, so once it is false it stays false unless a later row is not
                // OFFLINE.
                for (int intCounter = 0; intCounter <= objDT.Rows.Count - 1; intCounter++)
                {
                    // An empty Current_Value is treated as OFFLINE.
                    vntCurrent_Value = string.IsNullOrEmpty(objDT.Rows[intCounter]["Current_Value"].ToString()) ? "OFFLINE" : objDT.Rows[intCounter]["Current_Value"].ToString();
                    retVal.Current_Value = vntCurrent_Value;
                    retVal.Key_Value = string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Value"].ToString()) ? "" : objDT.Rows[intCounter]["Key_Value"].ToString();
                    retVal.Key_Field = string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Field"].ToString()) ? "" : objDT.Rows[intCounter]["Key_Field"].ToString();

                    // The checks run from broadest to narrowest. A match on any of the first three
                    // jumps straight to the action fields and skips the narrower checks for that
                    // row.
                    if (vntCurrent_Value == "OFFLINE")
                    {
                        // An empty key value is read as ALL - ALL here, and an empty key field as
                        // SYSTEM, so a blank row counts as a system-wide outage.
                        if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Value"].ToString()) ? "ALL - ALL" : objDT.Rows[intCounter]["Key_Value"].ToString()) == "ALL - ALL")
                        {
                            if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Field"].ToString()) ? "SYSTEM" : objDT.Rows[intCounter]["Key_Field"].ToString()) == "SYSTEM")
                            {
                                retVal.Msg = "System is offline for all Currency Pairs.";
                                retVal.Status = false;
                                goto Validation1;
                            }
                        }

                        // Exact pair match, for example key 'EUR - USD' with field PAIR. The
                        // message starts with the deposit currency.
                        if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Value"].ToString()) ? "" : objDT.Rows[intCounter]["Key_Value"].ToString()) == ObjReq.Pair)
                        {
                            if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Field"].ToString()) ? "PAIR" : objDT.Rows[intCounter]["Key_Field"].ToString()) == "PAIR")
                            {
                                retVal.Msg = ObjReq.DepoCcy + " ; Pair " + ObjReq.Pair + " is offline.";
                                retVal.Status = false;
                                goto Validation1;
                            }
                        }

                        // Alternate-currency wildcard: for alternate USD, the key must read 'ANY -
                        // USD' and the field ANY - CCY.
                        if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Value"].ToString()) ? "" : objDT.Rows[intCounter]["Key_Value"].ToString()) == "ANY - " + ObjReq.AltCcy)
                        {
                            if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Field"].ToString()) ? "ANY - CCY" : objDT.Rows[intCounter]["Key_Field"].ToString()) == "ANY - CCY")
                            {
                                retVal.Msg = "Currency Pair " + ObjReq.Pair + " is offline.";
                                retVal.Status = false;
                                goto Validation1;
                            }
                        }

                        // Deposit-currency wildcard: for deposit EUR, the key must read 'EUR -
                        // ANY' and the field CCY - ANY. It is the last check, so it reaches the
                        // action fields without a jump.
                        if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Value"].ToString()) ? "" : objDT.Rows[intCounter]["Key_Value"].ToString()) == ObjReq.DepoCcy + " - ANY")
                        {
                            if ((string.IsNullOrEmpty(objDT.Rows[intCounter]["Key_Field"].ToString()) ? "CCY - ANY" : objDT.Rows[intCounter]["Key_Field"].ToString()) == "CCY - ANY")
                            {
                                retVal.Msg = "Currency Pair " + ObjReq.Pair + " is offline.";
                                retVal.Status = false;
                            }
                        }
                        // Every OFFLINE row arrives at this label, matched or not. Action type,
                        // prompt and audit fields are therefore taken from the row even when none
                        // of the four checks set Msg.
                        Validation1:
                        retVal.Action_Type = string.IsNullOrEmpty(objDT.Rows[intCounter]["Action_Type"].ToString()) ? "E" : objDT.Rows[intCounter]["Action_Type"].ToString();
                        retVal.Action_Prompt = string.IsNullOrEmpty(objDT.Rows[intCounter]["Action_Prompt"].ToString()) ? retVal.Msg : objDT.Rows[intCounter]["Action_Prompt"].ToString();
                        retVal.Updated_At = string.IsNullOrEmpty(objDT.Rows[intCounter]["Updated_At"].ToString()) ? retVal.Msg : objDT.Rows[intCounter]["Updated_At"].ToString();
                        retVal.Updated_By = string.IsNullOrEmpty(objDT.Rows[intCounter]["Updated_By"].ToString()) ? retVal.Msg : objDT.Rows[intCounter]["Updated_By"].ToString();
                    }
                    else
                    {
                        // A row whose value is not OFFLINE sets the status back to online.
                        retVal.Status = true;
                    }
                }
                return retVal;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'ValidateSystemState' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// CheckHolidayOnSelectedDate.
        /// </summary>
        /// <param name="ObjReq"></param>
        /// <returns>This function returns the holiday details.</returns>
        public DCRes_CheckHoliday CheckHolidayOnSelectedDate(DCReq_CheckHoliday ObjReq)
        {

            // Three parameters: date mode, entity and product.
            IDbDataParameter[] parms = new IDbDataParameter[3];
            try
            {
                // Comma-separated list of the currencies whose holiday calendars apply. It is
                // built from the flags of the first settings row and then drives the weekend,
                // holiday and maturity lookups.
                string sCurrency = null;
                DataTable objDT;
                DataTable objPeriod;
                // These defaults are copied into the response when no weekend or holiday is found.
                bool bRet = false;
                string HolidayCcy = "";
                string HolidayReason = "";

                DCRes_CheckHoliday retVal;              
               retVal = new DCRes_CheckHoliday();

                objDT = new DataTable("DateMetaData");
                objPeriod = new DataTable("Holiday");
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT * ");
                SQL.AppendLine(" FROM NetQEN_HolidaySettings WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE DateMode = @DateMode ");
                // A settings row with an empty EntityId or Product_Id matches any request, because
                // the CASE then compares blank with blank. A filled value must equal the request's
                // value.
                SQL.AppendLine(" AND COALESCE(EntityId, '') = (CASE WHEN COALESCE(EntityId, '') = '' THEN '' ELSE @EntityID END) ");
                SQL.AppendLine(" AND COALESCE(Product_Id, '') = (CASE WHEN COALESCE(Product_Id, '') = '' THEN '' ELSE @ProductId END) ");

                parms[0] = oConn.GetINParameter("@DateMode", ObjReq.DateMode, DbType.String);
                parms[1] = oConn.GetINParameter("@EntityID", ObjReq.EntityId.ToString(), DbType.String);
                parms[2] = oConn.GetINParameter("@ProductId", ObjReq.ProductId.ToString(), DbType.String);
                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                sCurrency = "";
                // Only the first matching settings row is used. With no row the date is not a
                // holiday and no maturity date is computed.
                if (objDT.Rows.Count > 0)
                {


                    // When the global-currency flag is present and equals N, the global currency's
                    // side of the pair is left out. If the deposit currency is global only the
                    // alternate can be added; if the alternate is global only the deposit;
                    // otherwise both.
                    if(objDT.Rows[0]["GCY_IN_Deal_Pair_HOL"] != DBNull.Value)
                    {
                        // If the flag is present with any value other than N, neither deal
                        // currency is added at this step.
                        if (Convert.ToString(objDT.Rows[0]["GCY_IN_Deal_Pair_HOL"]).Trim().ToUpper() == "N")
                        {
                            if (ObjReq.DepoCcy == ObjReq.GlobalCcy) {
                                // Every add follows one pattern: the first currency is stored
                                // alone and later ones are appended after a comma. EUR followed by
                                // JPY gives EUR,JPY.
                                if (objDT.Rows[0]["ACY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["ACY_HOL"]).Trim().ToUpper() == "Y")
                                {

                                    if (sCurrency.Trim() == "")
                                    {
                                        sCurrency = ObjReq.AltCcy;
                                    }
                                    else
                                    {
                                        sCurrency = sCurrency + "," + ObjReq.AltCcy;
                                    }
                                }
                            } else if (ObjReq.AltCcy == ObjReq.GlobalCcy) {
                                if (objDT.Rows[0]["DCY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["DCY_HOL"]).Trim().ToUpper() == "Y")
                                {

                                    if (sCurrency.Trim() == "")
                                    {
                                        sCurrency = ObjReq.DepoCcy;
                                    }
                                    else
                                    {
                                        sCurrency = sCurrency + "," + ObjReq.DepoCcy;
                                    }
                                }
                            } else {
                                if (objDT.Rows[0]["DCY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["DCY_HOL"]).Trim().ToUpper() == "Y")
                                {

                                    if (sCurrency.Trim() == "")
                                    {
                                        sCurrency = ObjReq.DepoCcy;
                                    }
                                    else
                                    {
                                        sCurrency = sCurrency + "," + ObjReq.DepoCcy;
                                    }
                                }
                                if (objDT.Rows[0]["ACY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["ACY_HOL"]).Trim().ToUpper() == "Y")
                                {

                                    if (sCurrency.Trim() == "")
                                    {
                                        sCurrency = ObjReq.AltCcy;
                                    }
                                    else
                                    {
                                        sCurrency = sCurrency + "," + ObjReq.AltCcy;
                                    }
                                } }
                        }
                    }
                    else { 
                    // When the global-currency flag is null, the deposit and alternate currencies
                    // are added according to their own DCY and ACY flags.
                    if (objDT.Rows[0]["DCY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["DCY_HOL"]).Trim().ToUpper() == "Y")
                    {

                        if (sCurrency.Trim() == "")
                        {
                            sCurrency = ObjReq.DepoCcy;
                        }
                        else
                        {
                            sCurrency = sCurrency + "," + ObjReq.DepoCcy;
                        }
                    }
                    if (objDT.Rows[0]["ACY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["ACY_HOL"]).Trim().ToUpper() == "Y")
                    {

                        if (sCurrency.Trim() == "")
                        {
                            sCurrency = ObjReq.AltCcy;
                        }
                        else
                        {
                            sCurrency = sCurrency + "," + ObjReq.AltCcy;
                        }
                    } }
                    // LCY_HOL adds the request's local currency.
                    if (objDT.Rows[0]["LCY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["LCY_HOL"]).Trim().ToUpper() == "Y")
                    {

                        if (sCurrency.Trim() == "")
                        {
                            sCurrency = ObjReq.LocalCcy;
                        }
                        else
                        {
                            sCurrency = sCurrency + "," + ObjReq.LocalCcy;
                        }
                    }
                    // HCY_HOL appends the same LocalCcy value, so with both flags set that
                    // currency appears twice in the list.
                    if (objDT.Rows[0]["HCY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["HCY_HOL"]).Trim().ToUpper() == "Y")
                    {

                        if (sCurrency.Trim() == "")
                        {
                            sCurrency = ObjReq.LocalCcy;
                        }
                        else
                        {
                            sCurrency = sCurrency + "," + ObjReq.LocalCcy;
                        }
                    }

                    // USD_HOL controls the global currency. Y adds it only when GCY_HOL is also Y;
                    // N removes it from whatever has been collected so far.
                    if (objDT.Rows[0]["USD_HOL"] != DBNull.Value)
                    {
                        if (Convert.ToString(objDT.Rows[0]["USD_HOL"]).Trim().ToUpper() == "Y")
                        {

                            if (objDT.Rows[0]["GCY_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["GCY_HOL"]).Trim().ToUpper() == "Y")
                            {

                                if (sCurrency.Trim() == "")
                                {
                                    sCurrency = ObjReq.GlobalCcy;
                                }
                                else
                                {
                                    sCurrency = sCurrency + "," + ObjReq.GlobalCcy;
                                }
                            }
                        }
                        else if (Convert.ToString(objDT.Rows[0]["USD_HOL"]).Trim().ToUpper() == "N" && sCurrency != "")
                        {
                            // The removal works on text. With global USD, 'EUR,USD,JPY' becomes
                            // 'EUR,,JPY' and then 'EUR,JPY'.
                            sCurrency = sCurrency.Replace(ObjReq.GlobalCcy, "").Replace(",,", ",");
                        }
                    }

                    #region ********* Weekend Check: START *********

                    // Weekend handling runs only when the request enables it and the settings
                    // row's LCY_WEEKEND_HOL flag is Y. Otherwise weekends are left to the holiday
                    // calendar.
                    if (ObjReq.EnableDynamicWeekendCheck && objDT.Rows[0]["LCY_WEEKEND_HOL"] != DBNull.Value && Convert.ToString(objDT.Rows[0]["LCY_WEEKEND_HOL"]).Trim().ToUpper() == "Y")
                    {
                        // Currency-based mode combines the fixed weekend days of every listed
                        // currency.
                        if (ObjReq.CurrencyBasedWeekendHolidayCheck)
                        {
                            objPeriod = DB_Get_Currency_Based_Weekends(sCurrency);
                            // Once the weekend table has a row, every weekday case returns. The
                            // holiday-calendar lookup and the maturity calculation below are then
                            // skipped on this path, even for a working day.
                            if (objPeriod.Rows.Count > 0)
                            {
                                // SelectedDate is parsed with Convert.ToDateTime, so it must be in
                                // a format the current culture accepts.
                                switch (Convert.ToDateTime(ObjReq.SelectedDate).DayOfWeek)
                                {
                                    case DayOfWeek.Monday:
                                        // A day counts as a weekend when its combined flag reads
                                        // exactly 1 as text. A NULL value converts to an empty
                                        // string and does not match.
                                        if (Convert.ToString(objPeriod.Rows[0]["Monday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                    case DayOfWeek.Tuesday:
                                        if (Convert.ToString(objPeriod.Rows[0]["Tuesday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                    case DayOfWeek.Wednesday:
                                        if (Convert.ToString(objPeriod.Rows[0]["Wednesday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                    case DayOfWeek.Thursday:
                                        if (Convert.ToString(objPeriod.Rows[0]["Thursday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                    case DayOfWeek.Friday:
                                        if (Convert.ToString(objPeriod.Rows[0]["Friday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                    case DayOfWeek.Saturday:
                                        if (Convert.ToString(objPeriod.Rows[0]["Saturday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                    case DayOfWeek.Sunday:
                                        if (Convert.ToString(objPeriod.Rows[0]["Sunday"]) == "1")
                                        {
                                            retVal.IsHoliday = true;
                                            retVal.HolidayCcy = "";
                                            retVal.HolidayReason = "Weekend";
                                        }
                                        return retVal;
                                }
                            }
                        }
                        else
                        {
                            // Fixed mode treats Saturday and Sunday as weekend. Every other day
                            // falls through to the holiday calendar.
                            switch (Convert.ToDateTime(ObjReq.SelectedDate).DayOfWeek)
                            {
                                case DayOfWeek.Sunday:
                                    retVal.IsHoliday = true;
                                    retVal.HolidayCcy = "";
                                    retVal.HolidayReason = "Weekend";
                                    return retVal;

                                case DayOfWeek.Saturday:
                                    retVal.IsHoliday = true;
                                    retVal.HolidayCcy = "";
                                    retVal.HolidayReason = "Weekend";
                                    return retVal;
                            }
                        }

                    }

                    #endregion ********* Weekend Check: END *********

                    // If any listed currency has a holiday on the date, the date is a holiday and
                    // both currency and reason are left blank.
                    if (DB_Check_CcyHoliday(sCurrency, ObjReq.SelectedDate))
                    {
                        retVal.IsHoliday = true;
                        retVal.HolidayCcy = "";
                        retVal.HolidayReason = "";
                        return retVal;
                    }
                    // Not a holiday: copy the defaults set at the start of the method.
                    retVal.IsHoliday = bRet;
                    retVal.HolidayCcy = HolidayCcy;
                    retVal.HolidayReason = HolidayReason;

                    // For expiry-date mode on a non-holiday, the dates service computes the
                    // maturity date from the selected date, the currency list, NoDays and the
                    // weekend switch. NoDays goes through Convert.ToInt16, so it must fit the
                    // 16-bit range.
                    if (ObjReq.DateMode == "EXPIRYDATE" && retVal.IsHoliday == false)
                    {
                        retVal.MaturityDate = oFNDDS.AddWorkingDay(Convert.ToDateTime(ObjReq.SelectedDate), sCurrency, (int)Convert.ToInt16(ObjReq.NoDays), ObjReq.EnableDynamicWeekendCheck);
                    }
                }
                else
                {
                    // No settings row, so nothing applies and no maturity date is set.
                    retVal.IsHoliday = false;
                    retVal.HolidayCcy = "";
                    retVal.HolidayReason = "";
                }
                return retVal;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'CheckHolidayOnSelectedDate' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when any currency in the comma list has a HolidayCalendar entry on the
        /// given date.
        /// </summary>
        private bool DB_Check_CcyHoliday(string sCurrency, string HolidayDate)
        {
            try
            {
                IDbDataParameter[] parms = new IDbDataParameter[2];
                DataTable objDT = new DataTable("Holiday");

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL.AppendLine(" SELECT HolidayCcy,HolidayDate");
                // The calendar table is qualified with the definition database's name. The list is
                // split by the parmsToList database function into one row per currency and joined
                // on HolidayCcy.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH(NOLOCK)");
                SQL.AppendLine(" INNER JOIN parmsToList(@sCurrency,',')");
                SQL.AppendLine(" ON HolidayCcy = Value");
                // Both sides are converted to style 106 text and back to date, so only the
                // calendar day is compared and any time part is ignored.
                SQL.AppendLine(" AND CONVERT(date,convert(nvarchar(11),HolidayDate,106))=convert(date,convert(nvarchar(11),@HolidayDate,106))");

                parms[0] = oConn.GetINParameter("@sCurrency", sCurrency, DbType.String);
                // The date is passed as text and parsed on the database side.
                parms[1] = oConn.GetINParameter("@HolidayDate", HolidayDate, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                // The result is true as soon as any row matches; the holiday rows themselves are
                // not returned.
                if (objDT.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_Currency_Based_Weekends' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns a table of seven day columns. A column holds 1 when any listed currency marks
        /// that weekday as a fixed holiday.
        /// </summary>
        private DataTable DB_Get_Currency_Based_Weekends(string sCurrency)
        {
            try
            {
                DataTable objDT = new DataTable("Holiday");

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // One parameter is created for each list item so the IN clause stays
                // parameterised: 'EUR,JPY' yields @Ccy0,@Ccy1.
                string[] arrCcy = sCurrency.Split(',');
                IDbDataParameter[] parms = new IDbDataParameter[arrCcy.Length];
                StringBuilder sbCcyList = new StringBuilder();
                for (int i = 0; i < arrCcy.Length; i++)
                {
                    if (i > 0)
                    {
                        sbCcyList.Append(",");
                    }
                    sbCcyList.Append("@Ccy" + i);
                    parms[i] = oConn.GetINParameter("@Ccy" + i, arrCcy[i], DbType.String);
                }

                // MAX over COALESCE(...,0) merges the currencies: if one flags Friday 0 and
                // another flags it 1, the result is 1. With no GROUP BY the query returns one row
                // even when no code matches, and in that case the day values are NULL.
                SQL.AppendLine(" SELECT MAX(COALESCE(FixedHolidayMonday, 0)) [Monday],");
                SQL.AppendLine(" MAX(COALESCE(FixedHolidayTuesday, 0)) [Tuesday], ");
                SQL.AppendLine(" MAX(COALESCE(FixedHolidayWednesday, 0)) [Wednesday], ");
                SQL.AppendLine(" MAX(COALESCE(FixedHolidayThursday, 0)) [Thursday], ");
                SQL.AppendLine(" MAX(COALESCE(FixedHolidayFriday, 0)) [Friday], ");
                SQL.AppendLine(" MAX(COALESCE(FixedHolidaySaturday, 0)) [Saturday], ");
                SQL.AppendLine(" MAX(COALESCE(FixedHolidaySunday, 0)) [Sunday] ");
                SQL.AppendLine(" FROM AssetDef WITH(NOLOCK)");
                SQL.AppendLine(" WHERE Code IN (" + sbCcyList.ToString() + ")");

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                return objDT;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_Currency_Based_Weekends' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>  This function checks if the GetNotionalBand.  </summary>
        /// <returns>This function returns If the  GetNotionalBand</returns>
        public string GetNotionalBand(string Ccy, double Amount, string Entity_Id, string Product_Code, bool DCDDEN_CaptureExceptionsByProduct)
        {
            // Bounds of the current band row, and the amount converted into that row's
            // denomination currency.
            double dLower;
            double dUpper;
            double dAmt;

            string strDenoCcy = "";
            // Empty means no band was found. Callers pass it unchanged into the rule queries,
            // where it can only meet rows set to Default or Ignore.
            string sBandCode = "";

            try
            {
                DataTable objDT;

                // Slot 0 always holds the currency. Slots 1 and 2 are filled only when the entity
                // or product filter is appended; otherwise they stay null.
                IDbDataParameter[] parms = new IDbDataParameter[3];

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objDT = new DataTable("GetNotionalBand");
                sBandCode = "";

                SQL.AppendLine(" SELECT * FROM BandNotional WITH(NOLOCK)");
                SQL.AppendLine(" WHERE ProductCcy = @Ccy ");

                // An empty entity id leaves the query unrestricted by entity. Product filtering
                // applies only when the capture-by-product switch is on and a product code is
                // given.
                if (Entity_Id != "")
                {
                    SQL.AppendLine(" AND BN_Entity_ID = @Entity_Id");
                    parms[1] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                }
                if (DCDDEN_CaptureExceptionsByProduct && Product_Code != "")
                {
                    SQL.AppendLine(" AND Product_Code = @Product_Code");
                    parms[2] = oConn.GetINParameter("@Product_Code", Product_Code, DbType.String);
                }

                parms[0] = oConn.GetINParameter("@Ccy", Ccy, DbType.String);
                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    // Rows are scanned in the order the query returns them, since it has no ORDER
                    // BY. The first row whose inclusive range contains the converted amount wins.
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        strDenoCcy = objDT.Rows[i]["DenominationCcy"].ToString();
                        dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                        dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);
                        // The amount is converted separately for each row, because rows may have
                        // different denomination currencies. Example: 1,000,000 EUR at a EUR to
                        // USD rate of 1.10 becomes 1,100,000 and falls into a USD band from
                        // 1,000,000 to 5,000,000.
                        dAmt = GetFXRate(Ccy, strDenoCcy) * Amount;
                        if (dLower <= dAmt && dAmt <= dUpper)
                        {
                            sBandCode = objDT.Rows[i]["BandCode"].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    sBandCode = "";
                }

                // When the currency has no matching band, rows stored under DEFAULT are tried with
                // the same entity and product filters.
                if (sBandCode == "")
                {
                    // A fresh accessor is taken here, because GetFXRate, called in the loop above,
                    // clears the shared connection field in its finally block.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // The default query places entity and product in slots 0 and 1.
                    parms = new IDbDataParameter[2];
                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT * FROM  BandNotional  WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE ProductCcy = 'DEFAULT'");
                    if (Entity_Id != "")
                    {
                        SQL.AppendLine(" AND BN_Entity_ID = @Entity_Id");
                        parms[0] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                    }
                    if (DCDDEN_CaptureExceptionsByProduct && Product_Code != "")
                    {
                        SQL.AppendLine(" AND Product_Code = @Product_Code");
                        parms[1] = oConn.GetINParameter("@Product_Code", Product_Code, DbType.String);
                    }

                    objDT = oConn.GetDataTable(SQL.ToString(), parms);

                    if (objDT.Rows.Count > 0)
                    {
                        for (int i = 0; i < objDT.Rows.Count; i++)
                        {
                            strDenoCcy = objDT.Rows[i]["DenominationCcy"].ToString();
                            dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                            dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);
                            dAmt = GetFXRate(Ccy, strDenoCcy) * Amount;
                            if (dLower <= dAmt && dAmt <= dUpper)
                            {
                                sBandCode = objDT.Rows[i]["BandCode"].ToString();
                                break;
                            }
                        }
                    }
                    else
                    {
                        sBandCode = "";
                    }
                }

                // Empty when neither the currency rows nor the default rows cover the converted
                // amount.
                return sBandCode;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetNotionalBand' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This function returns FX Rate
        /// </summary>
        /// <param name="DepoCcy"></param>
        /// <param name="AltCcy"></param>
        /// <returns>Returns FX Rate.</returns>
        public double GetFXRate(string DepoCcy, string AltCcy)
        {
            try
            {
                double GetFXRate = 0;
                DataTable Rate;

                // The same two parameters are rebuilt for the reverse query, after the connection
                // has been acquired again.
                IDbDataParameter[] parms = new IDbDataParameter[2];

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Rate = new DataTable("Rates");

                // Equal currencies return 1 before any query runs.
                if (DepoCcy == AltCcy)
                {
                    return 1;
                }

                //THIS DOES DIRECT LOOP UP ON THE TABLE SPOT RATE FOR 1ST CURRENCY
                SQL.AppendLine(" SELECT CurrencySpotRate FROM RatesSpotRates WITH(NOLOCK)");
                // Direct lookup: the newest row by SpotRateId comes first, and its rate is used.
                SQL.AppendLine(" WHERE DepositCurrency=@DepoCcy AND AlternateCurrency=@AltCcy  ORDER BY  SpotRateId DESC");

                parms[0] = oConn.GetINParameter("@DepoCcy", DepoCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@AltCcy", AltCcy, DbType.String);

                Rate = oConn.GetDataTable(SQL.ToString(), parms);

                if (Rate.Rows.Count > 0)
                {
                    GetFXRate = Convert.ToDouble(Rate.Rows[0]["CurrencySpotRate"]);
                }
                else
                {
                    //THIS BLOCK PERFORMS REVERSE Rate.Rows ENQUIRY IN CASE THE ABOVE ENQUIRY DOES NOT GIVE
                    //THE DESIRED RESULT
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    parms = new IDbDataParameter[2];
                    parms[0] = oConn.GetINParameter("@DepoCcy", DepoCcy, DbType.String);
                    parms[1] = oConn.GetINParameter("@AltCcy", AltCcy, DbType.String);

                    SQL.AppendLine("  SELECT CurrencySpotRate FROM RatesSpotRates WITH(NOLOCK)");
                    // The reverse lookup swaps the columns and inverts the rate. A stored USD to
                    // EUR rate of 1.25 gives 1 / 1.25 = 0.8 for EUR to USD.
                    SQL.AppendLine(" WHERE DepositCurrency=@AltCcy and AlternateCurrency=@DepoCcy  ORDER BY  SpotRateId DESC");

                    Rate = oConn.GetDataTable(SQL.ToString(), parms);

                    if (Rate.Rows.Count > 0)
                    {
                        // A reverse rate of zero or less throws instead of dividing.
                        if (Convert.ToDouble(Rate.Rows[0]["CurrencySpotRate"]) > 0)
                        {
                            GetFXRate = 1 / Convert.ToDouble(Rate.Rows[0]["CurrencySpotRate"]);
                        }
                        else
                        {
                            throw (new Exception("GetFXRate : Spot rate is less than zero, please check"));
                        }
                    }
                    else
                    {
                        GetFXRate = -1;

                        // With no direct or reverse quote, routes through one shared currency are
                        // tried first and then two-hop routes. Each is tried forward and then
                        // reversed, and a result of zero or less moves on to the next route.
                        GetFXRate = GetSimpleCrossRate(DepoCcy, AltCcy);

                        if (GetFXRate <= 0)
                        {
                            //this performs a reverse simple cross calculation
                            GetFXRate = GetSimpleCrossRate(AltCcy, DepoCcy);

                            // The reversed route's result is inverted: a route rate of 4 gives
                            // 0.25.
                            if (GetFXRate > 0)
                            {
                                GetFXRate = 1 / GetFXRate;
                            }
                        }

                        // Reached only when both one-hop attempts gave zero or less.
                        if (GetFXRate <= 0)
                        {
                            //This attempts a cross calculation using two currency ligs
                            GetFXRate = GetCrossRate(DepoCcy, AltCcy);
                        }

                        if (GetFXRate <= 0)
                        {
                            //This attempts a cross calculation using two currency ligs reverse
                            GetFXRate = GetCrossRate(AltCcy, DepoCcy);

                            if (GetFXRate > 0)
                            {
                                // Same inversion as for the one-hop reverse: a two-hop reverse
                                // rate of 5 gives 0.2.
                                GetFXRate = 1 / GetFXRate;
                            }
                        }
                    }
                }

                // Returns 0 when no route yields a positive rate, and callers then see a zero
                // conversion.
                return GetFXRate;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetFXRate' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This function returns Simple Cross Rate
        /// </summary>
        /// <param name="DepoCcy"></param>
        /// <param name="AltCcy"></param>
        /// <returns>Returns Simple Cross Rate.</returns>
        public double GetSimpleCrossRate(string DepoCcy, string AltCcy)
        {
            // The newest rate of each leg, read from separately ordered queries.
            double SpotFirstLeg;
            double SpotSecondLeg;

            // Stays 0 when none of the three shapes exists, which GetFXRate treats as no rate.
            double dReturnValue = 0;

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The same two parameters are reused for every query in this method.
                IDbDataParameter[] parms = new IDbDataParameter[2];
                parms[0] = oConn.GetINParameter("@DepoCcy", DepoCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@AltCcy", AltCcy, DbType.String);

                // Shape one is a chain through a middle currency X: leg A quotes Depo to X, and
                // leg B quotes X to Alt.
                SQL.AppendLine("SELECT * FROM RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                SQL.AppendLine(" WHERE A.DepositCurrency = @DepoCcy");
                SQL.AppendLine(" AND B.AlternateCurrency = @AltCcy");
                SQL.AppendLine(" AND A.AlternateCurrency = B.DepositCurrency");

                // An existence query runs first, then each leg is fetched separately, both
                // ordered by A's then B's spotRateId, so both legs come from the same row pair.
                if (oConn.GetDataTable(SQL.ToString(), parms).Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL.AppendLine("SELECT A.CurrencySpotRate AS ASpotRate FROM RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE A.DepositCurrency =@DepoCcy");
                    SQL.AppendLine(" AND B.AlternateCurrency =@AltCcy");
                    SQL.AppendLine(" AND A.AlternateCurrency = B.DepositCurrency");
                    SQL.AppendLine(" ORDER BY (A.spotRateId) Desc");

                    // Rows[0] of the ordered query gives the newest first leg. This query runs
                    // only after the existence check, so a row is present.
                    SpotFirstLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["ASpotRate"]);

                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL.AppendLine("SELECT B.CurrencySpotRate AS BSpotRate FROM RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE A.DepositCurrency = @DepoCcy ");
                    SQL.AppendLine(" AND B.AlternateCurrency =@AltCcy ");
                    SQL.AppendLine(" AND A.AlternateCurrency = B.DepositCurrency");
                    SQL.AppendLine(" ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc");

                    SpotSecondLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["BSpotRate"]);

                    // The chain rate is the product: Depo to X at 2 and X to Alt at 3 give 6.
                    dReturnValue = SpotFirstLeg * SpotSecondLeg;

                }
                else
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // Shape two: both currencies are deposit sides against a common alternate X,
                    // so the rate is A divided by B.
                    SQL.AppendLine("SELECT * FROM RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE A.DepositCurrency =@DepoCcy");
                    SQL.AppendLine(" And B.DepositCurrency = @AltCcy");
                    SQL.AppendLine(" And A.AlternateCurrency = B.AlternateCurrency");

                    if (oConn.GetDataTable(SQL.ToString(), parms).Rows.Count > 0)
                    {
                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        SQL.AppendLine("SELECT A.CurrencySpotRate as ASpotRate From RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                        SQL.AppendLine(" WHERE A.DepositCurrency = @DepoCcy");
                        SQL.AppendLine(" AND B.DepositCurrency =@AltCcy");
                        SQL.AppendLine(" AND A.AlternateCurrency = B.AlternateCurrency");
                        SQL.AppendLine(" ORDER BY (A.spotrateid) Desc");

                        SpotFirstLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["ASpotRate"]);

                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        SQL.AppendLine("SELECT B.CurrencySpotRate as BSpotRate From RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                        SQL.AppendLine(" WHERE A.DepositCurrency = @DepoCcy ");
                        SQL.AppendLine(" AND B.DepositCurrency = @AltCcy ");
                        SQL.AppendLine(" AND A.AlternateCurrency = B.AlternateCurrency");
                        SQL.AppendLine(" ORDER BY (A.spotrateid) Desc, (B.spotrateid) Desc");

                        SpotSecondLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["BSpotRate"]);

                        if (SpotSecondLeg != 0)
                        {
                            // Example: Depo to X at 1.5 and Alt to X at 3.0 give 1.5 * (1 / 3.0) =
                            // 0.5.
                            dReturnValue = SpotFirstLeg * (1 / SpotSecondLeg);
                        }
                        else
                        {
                            // A zero divisor throws instead of producing an infinite rate.
                            throw (new Exception("GetSimpleCrossRate : Spot rate for some currency is zero, please check"));
                        }
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        // Shape three: both currencies are alternates of a common deposit X, so
                        // the rate is B divided by A.
                        SQL.AppendLine("SELECT * FROM RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                        SQL.AppendLine(" Where A.AlternateCurrency = @DepoCcy ");
                        SQL.AppendLine(" And B.AlternateCurrency = @AltCcy");
                        SQL.AppendLine(" And A.DepositCurrency = B.DepositCurrency");

                        if (oConn.GetDataTable(SQL.ToString(), parms).Rows.Count > 0)
                        {
                            SQL = new StringBuilder();
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            SQL.AppendLine("SELECT A.CurrencySpotRate as ASpotRate FROM RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                            SQL.AppendLine(" WHERE A.AlternateCurrency = @DepoCcy");
                            SQL.AppendLine(" AND B.AlternateCurrency = @AltCcy");
                            SQL.AppendLine(" AND A.DepositCurrency = B.DepositCurrency");
                            SQL.AppendLine(" ORDER BY (A.spotrateid) Desc");

                            SpotFirstLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["ASpotRate"]);

                            SQL = new StringBuilder();
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            SQL.AppendLine("Select B.CurrencySpotRate as BSpotRate From RatesSpotRates A  WITH(NOLOCK), RatesSpotRates B  WITH(NOLOCK)");
                            SQL.AppendLine(" Where A.AlternateCurrency = @DepoCcy");
                            SQL.AppendLine(" And B.AlternateCurrency = @AltCcy ");
                            SQL.AppendLine(" And A.DepositCurrency = B.DepositCurrency");
                            SQL.AppendLine(" Order By (A.spotrateid) Desc, (B.spotrateid) Desc");

                            SpotSecondLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["BSpotRate"]);

                            if (SpotFirstLeg != 0)
                            {
                                // Example: X to Depo at 4 and X to Alt at 2 give (1 / 4) * 2 =
                                // 0.5.
                                dReturnValue = (1 / SpotFirstLeg) * SpotSecondLeg;
                            }
                            else
                            {
                                throw (new Exception("GetSimpleCrossRate : Spot rate for some currency is zero, please check"));
                            }
                        }
                    }
                }
                // Zero here means no shape was found, and GetFXRate then moves on to its next
                // route.
                return dReturnValue;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetSimpleCrossRate' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This function returns Cross Rate
        /// </summary>
        /// <param name="DepoCcy"></param>
        /// <param name="AltCcy"></param>
        /// <returns>Returns Cross Rate.</returns>
        public double GetCrossRate(string DepoCcy, string AltCcy)
        {
            // Three legs: A starts at the deposit side, C links the two middle currencies, and B
            // ends at the alternate side.
            double SpotFirstLeg;
            double SpotSecondLeg;
            double SpotThirdLeg;

            // Stays 0 when no two-hop route exists.
            double dReturnValue = 0;

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = new IDbDataParameter[2];
                parms[0] = oConn.GetINParameter("@DepoCcy", DepoCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@AltCcy", AltCcy, DbType.String);


                // Route one: A quotes Depo to X, C quotes X to Y, and B quotes Y to Alt, all
                // forward, so the rate is A * C * B.
                SQL.AppendLine("SELECT * FROM RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                SQL.AppendLine(" Where A.DepositCurrency = @DepoCcy");
                SQL.AppendLine(" And B.AlternateCurrency = @AltCcy ");
                SQL.AppendLine(" And A.AlternateCurrency = C.DepositCurrency");
                SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");

                if (oConn.GetDataTable(SQL.ToString(), parms).Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL.AppendLine("SELECT A.CurrencySpotRate as ASpotRate FROM RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE A.DepositCurrency = @DepoCcy");
                    SQL.AppendLine(" AND B.AlternateCurrency = @AltCcy");
                    SQL.AppendLine(" AND A.AlternateCurrency = C.DepositCurrency");
                    SQL.AppendLine(" AND C.AlternateCurrency = B.DepositCurrency");
                    // All three leg queries share this ordering, so each one reads the same newest
                    // combination of rows.
                    SQL.AppendLine(" Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc");

                    SpotFirstLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["ASpotRate"]);

                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL.AppendLine("Select B.CurrencySpotRate as BSpotRate From RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                    SQL.AppendLine(" Where A.DepositCurrency = @DepoCcy");
                    SQL.AppendLine(" And B.AlternateCurrency = @AltCcy");
                    SQL.AppendLine(" And A.AlternateCurrency = C.DepositCurrency");
                    SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");
                    SQL.AppendLine(" Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc");

                    SpotSecondLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["BSpotRate"]);

                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL.AppendLine("Select C.CurrencySpotRate as CSpotRate From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                    SQL.AppendLine(" Where A.DepositCurrency = @DepoCcy");
                    SQL.AppendLine(" And B.AlternateCurrency = @AltCcy ");
                    SQL.AppendLine(" And A.AlternateCurrency = C.DepositCurrency");
                    SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");
                    SQL.AppendLine(" Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc");

                    SpotThirdLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["CSpotRate"]);

                    // Example: A 2, C 3 and B 0.5 give 2 * 3 * 0.5 = 3.
                    dReturnValue = SpotFirstLeg * SpotThirdLeg * SpotSecondLeg;

                }
                else
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // Route two: A quotes Depo to X, C quotes X to Y, and B quotes Alt to Y, so B
                    // is inverted.
                    SQL.AppendLine("SELECT * FROM  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE A.DepositCurrency =@DepoCcy ");
                    SQL.AppendLine(" AND B.DepositCurrency = @AltCcy ");
                    SQL.AppendLine(" AND A.AlternateCurrency = C.DepositCurrency");
                    SQL.AppendLine(" AND C.AlternateCurrency = B.AlternateCurrency");

                    if (oConn.GetDataTable(SQL.ToString(), parms).Rows.Count > 0)
                    {
                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        SQL.AppendLine("SELECT A.CurrencySpotRate as ASpotRate From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                        SQL.AppendLine(" WHERE A.DepositCurrency =@DepoCcy ");
                        SQL.AppendLine(" AND B.DepositCurrency =@AltCcy ");
                        SQL.AppendLine(" AND A.AlternateCurrency = C.DepositCurrency");
                        SQL.AppendLine(" AND C.AlternateCurrency = B.AlternateCurrency");
                        SQL.AppendLine(" ORDER BY (A.spotrateid) Desc, (C.spotrateid) Desc, (B.spotrateid) Desc");

                        SpotFirstLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["ASpotRate"]);

                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        SQL.AppendLine("Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                        SQL.AppendLine(" Where A.DepositCurrency = @DepoCcy ");
                        SQL.AppendLine(" And B.DepositCurrency = @AltCcy ");
                        SQL.AppendLine(" And A.AlternateCurrency = C.DepositCurrency");
                        SQL.AppendLine(" And C.AlternateCurrency = B.AlternateCurrency");
                        SQL.AppendLine(" Order By (A.spotrateid) Desc, (C.spotrateid) Desc, (B.spotrateid) Desc");

                        SpotSecondLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["BSpotRate"]);

                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        SQL.AppendLine("SELECT C.CurrencySpotRate as CSpotRate From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                        SQL.AppendLine(" WHERE A.DepositCurrency = @DepoCcy");
                        SQL.AppendLine(" AND B.DepositCurrency = @AltCcy");
                        SQL.AppendLine(" AND A.AlternateCurrency = C.DepositCurrency");
                        SQL.AppendLine(" AND C.AlternateCurrency = B.AlternateCurrency");
                        SQL.AppendLine(" ORDER BY (A.spotrateid) Desc, (C.spotrateid) Desc, (B.spotrateid) Desc");

                        SpotThirdLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["CSpotRate"]);

                        if (SpotSecondLeg != 0)
                        {
                            // Example: A 2, C 3 and B 4 give 2 * 3 * (1 / 4) = 1.5.
                            dReturnValue = SpotFirstLeg * SpotThirdLeg * (1 / SpotSecondLeg);
                        }
                        else
                        {
                            throw (new Exception("GetCrossRate : Spot rate for some currency is zero, please check"));
                        }
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        // Route three: A quotes X to Depo, C quotes X to Y, and B quotes Y to Alt,
                        // so A is inverted.
                        SQL.AppendLine("Select * From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                        SQL.AppendLine(" Where A.AlternateCurrency =@DepoCcy");
                        SQL.AppendLine(" And B.AlternateCurrency = @AltCcy");
                        SQL.AppendLine(" And A.DepositCurrency = C.DepositCurrency");
                        SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");

                        if (oConn.GetDataTable(SQL.ToString(), parms).Rows.Count > 0)
                        {
                            SQL = new StringBuilder();
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            SQL.AppendLine("Select A.CurrencySpotRate as ASpotRate From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                            SQL.AppendLine(" Where A.AlternateCurrency = @DepoCcy");
                            SQL.AppendLine(" And B.AlternateCurrency = @AltCcy ");
                            SQL.AppendLine(" And A.DepositCurrency = C.DepositCurrency");
                            SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");
                            SQL.AppendLine(" Order By (A.spotrateid) Desc, (C.spotrateid) Desc, (B.spotrateid) Desc");

                            SpotFirstLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["ASpotRate"]);

                            SQL = new StringBuilder();
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            SQL.AppendLine("Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                            SQL.AppendLine(" Where A.AlternateCurrency =@DepoCcy");
                            SQL.AppendLine(" And B.AlternateCurrency =@AltCcy");
                            SQL.AppendLine(" And A.DepositCurrency = C.DepositCurrency");
                            SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");
                            SQL.AppendLine(" Order By (A.spotrateid) Desc, (C.spotrateid) Desc, (B.spotrateid) Desc");

                            SpotSecondLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["BSpotRate"]);

                            SQL = new StringBuilder();
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            SQL.AppendLine("Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A WITH(NOLOCK) ,  RatesSpotRates B WITH(NOLOCK),  RatesSpotRates C WITH(NOLOCK)");
                            SQL.AppendLine(" Where A.AlternateCurrency = @DepoCcy");
                            SQL.AppendLine(" And B.AlternateCurrency = @AltCcy");
                            SQL.AppendLine(" And A.DepositCurrency = C.DepositCurrency");
                            SQL.AppendLine(" And C.AlternateCurrency = B.DepositCurrency");
                            SQL.AppendLine(" Order By (A.spotrateid) Desc, (C.spotrateid) Desc, (B.spotrateid) Desc");

                            SpotThirdLeg = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), parms).Rows[0]["CSpotRate"]);

                            if (SpotFirstLeg != 0)
                            {
                                // Example: A 2, C 3 and B 4 give (1 / 2) * 3 * 4 = 6.
                                dReturnValue = (1 / SpotFirstLeg) * SpotThirdLeg * SpotSecondLeg;
                            }
                            else
                            {
                                throw (new Exception("GetCrossRate : Spot rate for some currency is zero, please check"));
                            }
                        }
                    }
                }
                // Zero tells GetFXRate that this direction has no two-hop route.
                return dReturnValue;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetCrossRate' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// This function returns Maturity Band
        /// </summary>
        /// <param name="Depodepoccy"></param>
        /// <param name="Days"></param>
        /// <param name="Entity_Id"></param>
        /// <param name="Product_Code"></param>
        /// <param name="DCDDEN_CaptureExceptionsByProduct"></param>
        /// <returns>Returns Maturity Band.</returns>
        private DC_GetMaturityBandByNoDaysResp GetMaturityBandByNoDays(string Depodepoccy, double Days, string Entity_Id, string Product_Code, bool DCDDEN_CaptureExceptionsByProduct)
        {
            double dLower;
            double dUpper;
            double dDays;
            DataTable objDT;

            // Created before the try, so the band and any message are returned together. A
            // database error throws instead.
            DC_GetMaturityBandByNoDaysResp objRet = new DC_GetMaturityBandByNoDaysResp();

            try
            {
                objDT = new DataTable("MaturityBandByNoDays");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                IDbDataParameter[] parms = new IDbDataParameter[3];

                SQL.AppendLine("SELECT * FROM BandMaturity WITH(NOLOCK)");
                SQL.AppendLine(" WHERE ProductCcy = @Depodepoccy");
                parms[0] = oConn.GetINParameter("@Depodepoccy", Depodepoccy, DbType.String);

                // The entity and product filters follow the same rules as in GetNotionalBand.
                if (Entity_Id != "")
                {
                    SQL.AppendLine(" AND BM_Entity_ID = @Entity_Id");
                    parms[1] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                }
                if (DCDDEN_CaptureExceptionsByProduct && Product_Code != "")
                {
                    SQL.AppendLine(" AND Product_Code = @Product_Code");
                    parms[2] = oConn.GetINParameter("@Product_Code", Product_Code, DbType.String);
                }

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    // Only day-denominated bands (D) are supported. The first row with another
                    // denomination sets Return_msg and stops the scan, even if a later row would
                    // have matched.
                    for (int Row = 0; Row < objDT.Rows.Count; Row++)
                    {
                        string strDeno = objDT.Rows[Row]["DenominationMat"].ToString();
                        dLower = Convert.ToDouble(objDT.Rows[Row]["LowerBound"]);
                        dUpper = Convert.ToDouble(objDT.Rows[Row]["UpperBound"]);

                        if (strDeno.ToUpper() != "D")
                        {
                            objRet.Return_msg = "GetMaturityBandByNoDays : Non Days Maturity Band is not support currently, Please contact your ventor.";
                            break;
                        }
                        else
                        {
                            dDays = Days;
                            // The range is inclusive: 30 days matches both a 1 to 30 band and a 30
                            // to 90 band, and whichever row comes first wins.
                            if (dLower <= dDays && dDays <= dUpper)
                            {
                                objRet.MaturityBandByNoDays = objDT.Rows[Row]["BandCode"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    objRet.MaturityBandByNoDays = "";
                }

                // Fallback to DEFAULT rows. This query applies no entity or product filter.
                if (objRet.MaturityBandByNoDays == "")
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT * FROM BandMaturity WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE ProductCcy = 'DEFAULT'");

                    // The default query needs no parameters.
                    objDT = oConn.GetDataTable(SQL.ToString());

                    if (objDT.Rows.Count > 0)
                    {
                        for (int i = 0; i < objDT.Rows.Count; i++)
                        {
                            string strDeno = objDT.Rows[i]["DenominationMat"].ToString();
                            dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                            dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);

                            if (strDeno.ToUpper() != "D")
                            {
                                objRet.Return_msg = "GetMaturityBandByNoDays : Non Days Maturity Band is not support currently, Please contact your ventor.";
                                break;
                            }
                            else
                            {
                                dDays = Days;
                                if (dLower <= dDays && dDays <= dUpper)
                                {
                                    objRet.MaturityBandByNoDays = objDT.Rows[i]["BandCode"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        objRet.MaturityBandByNoDays = "";
                    }
                }

                return objRet;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetMaturityBandByNoDays' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This function returns Yield Band.
        /// </summary>
        /// <param name="Depoccy"></param>
        /// <param name="Yield"></param>
        /// <param name="Entity_Id"></param>
        /// <param name="Product_Code"></param>
        /// <param name="DCDDEN_CaptureExceptionsByProduct"></param>
        /// <returns>Returns Yield Band.</returns>
        private string GetYieldBand(string Depoccy, double Yield, string Entity_Id, string Product_Code, bool DCDDEN_CaptureExceptionsByProduct)
        {
            double dLower;
            double dUpper;
            double dYield;

            string sBandCode = "";
            try
            {
                DataTable objDT;

                objDT = new DataTable("GetYield");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms;
                // Two slots: slot 0 for the currency and slot 1 for the optional entity.
                parms = new IDbDataParameter[2];

                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT * FROM BandYield WITH(NOLOCK)");
                SQL.AppendLine(" WHERE ProductCcy = @sDepodepoccy");
                if (Entity_Id != "")
                {
                    SQL.AppendLine(" AND BY_Entity_ID = @Entity_Id");
                    parms[1] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                }

                parms[0] = oConn.GetINParameter("@sDepodepoccy", Depoccy, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        string strDeno = objDT.Rows[i]["DenominationYield"].ToString();
                        dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                        dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);
                        // Only percent-denominated (P) rows are compared. The first non-P row
                        // stops the scan without a message, leaving the band empty for the
                        // fallback.
                        if (strDeno.ToUpper() != "P")
                        {
                            break;
                        }
                        else
                        {
                            dYield = Yield;
                            // Example: a yield of 4.2 matches a row with bounds 4 and 5.
                            if (dLower <= dYield && dYield <= dUpper)
                            {
                                sBandCode = objDT.Rows[i]["BandCode"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    sBandCode = "";
                }

                if (sBandCode == "")
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT * FROM BandYield WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE ProductCcy = 'DEFAULT'");


                    // The DEFAULT query runs first without a filter. The entity filter is then
                    // appended and the query runs again, and the table from this second run is the
                    // one scanned.
                    objDT = oConn.GetDataTable(SQL.ToString());

                    parms = new IDbDataParameter[1];
                    if (Entity_Id != "")
                    {
                        SQL.AppendLine(" AND BY_Entity_ID = @Entity_Id");
                        parms[0] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                    }

                    objDT = oConn.GetDataTable(SQL.ToString(), parms);

                    if (objDT.Rows.Count > 0)
                    {
                        for (int i = 0; i < objDT.Rows.Count; i++)
                        {
                            string strDeno = objDT.Rows[i]["DenominationYield"].ToString();
                            dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                            dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);

                            if (strDeno.ToUpper() != "P")
                            {
                                break;
                            }
                            else
                            {
                                dYield = Yield;
                                if (dLower <= dYield && dYield <= dUpper)
                                {
                                    sBandCode = objDT.Rows[i]["BandCode"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        sBandCode = "";
                    }
                }

                return sBandCode;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetYieldBand' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>  This function checks if the GetDeltaBand.  </summary>
        /// <returns>This function returns If the  GetDeltaBand</returns>
        private string GetDeltaBand(string CcyPair, double Delta, string Entity_Id, string Product_Code, bool DCDDEN_CaptureExceptionsByProduct)
        {
            double dLower;
            double dUpper;
            double dDelta;

            string sBandCode = "";

            try
            {
                DataTable objDT;
                IDbDataParameter[] parms;

                objDT = new DataTable("GetDelta");
                parms = new IDbDataParameter[3];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT * FROM BandDelta WITH(NOLOCK)");
                // Delta bands are keyed by pair text such as 'EUR - USD', which the caller builds.
                SQL.AppendLine(" WHERE ProductCcyPair = @CcyPair");
                parms[0] = oConn.GetINParameter("@CcyPair", CcyPair, DbType.String);

                if (Entity_Id != "")
                {
                    SQL.AppendLine(" AND BD_Entity_ID = @Entity_Id");
                    parms[1] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                }
                if (DCDDEN_CaptureExceptionsByProduct && Product_Code != "")
                {
                    SQL.AppendLine(" AND Product_Code = @Product_Code");
                    parms[2] = oConn.GetINParameter("@Product_Code", Product_Code, DbType.String);
                }

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        // Delta rows are read from the DenominationYield column and must be P, the
                        // same rule as for yield bands.
                        string strDeno = objDT.Rows[i]["DenominationYield"].ToString();
                        dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                        dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);
                        if (strDeno.ToUpper() != "P")
                        {
                            break;
                        }
                        else
                        {
                            dDelta = Delta;
                            if (dLower <= dDelta && dDelta <= dUpper)
                            {
                                sBandCode = objDT.Rows[i]["BandCode"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    sBandCode = "";
                }

                // Fallback DEFAULT rows place the entity and product filters in slots 0 and 1.
                if (sBandCode == "")
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    parms = new IDbDataParameter[2];
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT * FROM BandDelta WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE ProductCcyPair = 'DEFAULT'");

                    if (Entity_Id != "")
                    {
                        SQL.AppendLine(" AND BD_Entity_ID = @Entity_Id");
                        parms[0] = oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                    }
                    if (DCDDEN_CaptureExceptionsByProduct && Product_Code != "")
                    {
                        SQL.AppendLine(" AND Product_Code = @Product_Code");
                        parms[1] = oConn.GetINParameter("@Product_Code", Product_Code, DbType.String);
                    }

                    objDT = oConn.GetDataTable(SQL.ToString(), parms);

                    if (objDT.Rows.Count > 0)
                    {
                        for (int i = 0; i < objDT.Rows.Count; i++)
                        {
                            string strDeno = objDT.Rows[i]["DenominationYield"].ToString();
                            dLower = Convert.ToDouble(objDT.Rows[i]["LowerBound"]);
                            dUpper = Convert.ToDouble(objDT.Rows[i]["UpperBound"]);
                            if (strDeno.ToUpper() != "P")
                            {
                                break;
                            }
                            else
                            {
                                dDelta = Delta;
                                if (dLower <= dDelta && dDelta <= dUpper)
                                {
                                    sBandCode = objDT.Rows[i]["BandCode"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        sBandCode = "";
                    }
                }
                return sBandCode;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetDeltaBand' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>  This function returns Quote Validity Period  </summary>
        /// <param name="ObjReq"></param>
        /// <returns></returns>
        public DCResp_QuoteValidityPeriod GetQuoteValidityPeriodDCD(DCReq_QuoteValidityPeriod ObjReq)
        {
            // Thirteen slots. Slots 0 to 10 are always filled; slot 11 holds the product code and
            // slot 12 the entity when multi-entity is on.
            IDbDataParameter[] parms = new IDbDataParameter[13];
            try
            {
                DataTable objDT;
                string sNotionalBand = "";
                string sMaturityBand = "";
                string sYieldBand = "";
                string sDeltaBand = "";
                
                DC_GetMaturityBandByNoDaysResp oMBND = new DC_GetMaturityBandByNoDaysResp();

                DCResp_QuoteValidityPeriod retQuoteValidityPeriod = new DCResp_QuoteValidityPeriod();
                objDT = new DataTable("ValidityPeriod");
                // iExecute is 0 here, so the band lookups always run.
                int iExecute = 0;
                retQuoteValidityPeriod.ValidityPeriod = 0;
                if (iExecute == 0)
                {
                    // Numeric text is parsed as Int32 and then widened to double. An empty string
                    // becomes 0, while a decimal value such as 2.5 fails to parse and reaches the
                    // catch.
                    sNotionalBand = GetNotionalBand(ObjReq.DepoCcy, Convert.ToDouble(ObjReq.Notional == "" ? 0 : Convert.ToInt32(ObjReq.Notional)), ObjReq.EntityId, ObjReq.sProductCode, ObjReq.DCDDEN_CaptureExceptionsByProduct);

                    oMBND = GetMaturityBandByNoDays(ObjReq.DepoCcy, Convert.ToDouble(ObjReq.Tenor == "" ? 0 : Convert.ToInt32(ObjReq.Tenor)), ObjReq.EntityId, ObjReq.sProductCode, ObjReq.DCDDEN_CaptureExceptionsByProduct);

                    sMaturityBand = oMBND.MaturityBandByNoDays;

                    // A non-empty maturity message is copied to ret_msg and the validity is
                    // zeroed. The rule query below still runs and can overwrite the validity.
                    retQuoteValidityPeriod.ret_msg = oMBND.Return_msg;
                    
                    if (retQuoteValidityPeriod.ret_msg != "")
                    {
                        retQuoteValidityPeriod.ValidityPeriod = 0;
                    }

                    sYieldBand = GetYieldBand(ObjReq.DepoCcy, Convert.ToDouble(ObjReq.CalculatedYield == "" ? 0 : Convert.ToInt32(ObjReq.CalculatedYield)), ObjReq.EntityId, ObjReq.sProductCode, ObjReq.DCDDEN_CaptureExceptionsByProduct);

                    sDeltaBand = GetDeltaBand(ObjReq.DepoCcy + " - " + ObjReq.AltCcy, Convert.ToDouble(ObjReq.EnteredDelta == "" ? 0 : Convert.ToInt32(ObjReq.EnteredDelta)), ObjReq.EntityId, ObjReq.sProductCode, ObjReq.DCDDEN_CaptureExceptionsByProduct);
                }

                SQL = new StringBuilder();
                // The connection is acquired only after the band helpers have run, because each
                // helper clears the shared field in its finally.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT ValidityTime, ManualPriority, SystemPriority ");
                SQL.AppendLine(" FROM Quote_Validity_Time WITH(NOLOCK)");
                // Each dimension accepts a row set to Default or Ignore, or one equal to the
                // computed value. Rows are ranked by ManualPriority and then SystemPriority, and
                // the top row's ValidityTime is used.
                SQL.AppendLine(" WHERE (NotionalBand IN ('Default', 'Ignore') OR NotionalBand =@sNotionalBand)");
                SQL.AppendLine(" AND (MaturityBand IN ('Default', 'Ignore') OR MaturityBand =@sMaturityBand)");
                SQL.AppendLine(" AND (YieldBand IN ('Default', 'Ignore') OR YieldBand =@sYieldBand)");
                SQL.AppendLine(" AND (DeltaBand IN ('Default', 'Ignore') OR DeltaBand =@sDeltaBand)");
                SQL.AppendLine(" AND ((CustomerKey IN ('Default', 'Ignore')");
                SQL.AppendLine(" OR (CustomerKey ='Group' AND CustomerCode =@CustomerGroup)");
                SQL.AppendLine(" OR (CustomerKey ='Type' AND CustomerCode =@CustomerType)");
                SQL.AppendLine(" OR (CustomerKey ='Customer' AND CustomerCode =@CustomerName)))");
                SQL.AppendLine(" AND ((DealerKey IN ('Default', 'Ignore')");
                SQL.AppendLine(" OR (DealerKey ='Dealer' AND DealerCode =@DealerName)))");
                SQL.AppendLine(" AND ((BookKey IN ('Default', 'Ignore')");
                SQL.AppendLine(" OR (BookKey ='Book' AND BookCode =@BookName)))");
                // Without a product code, rows with product text DCD match as well as the
                // wildcards.
                if (ObjReq.sProductCode == "")
                {
                    SQL.AppendLine(" AND (Product IN ('Default', 'Ignore','DCD'))");
                }
                else
                {
                    SQL.AppendLine(" AND (Product IN ('Default', 'Ignore',@sProductCode))");
                    parms[11] = oConn.GetINParameter("@sProductCode", ObjReq.sProductCode, DbType.String);
                }
                SQL.AppendLine(" AND (DepositCurrency IN ('Default', 'Ignore',@DepoCcy))");
                SQL.AppendLine(" AND (CurrencyPair IN ('Default', 'Ignore',@Pair))");

                // Reads the second character of EnableMultiEntity; a Y in any case adds the entity
                // filter. A value shorter than two characters throws.
                if (ObjReq.EnableMultiEntity.Substring(1, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(" AND QVT_Entity_Id = @QVT_Entity_Id");
                    parms[12] = oConn.GetINParameter("@QVT_Entity_Id", ObjReq.EntityId, DbType.String);
                }

                SQL.AppendLine(" ORDER BY ManualPriority DESC, SystemPriority DESC");

                parms[0] = oConn.GetINParameter("@sNotionalBand", sNotionalBand, DbType.String);
                parms[1] = oConn.GetINParameter("@sMaturityBand", sMaturityBand, DbType.String);
                parms[2] = oConn.GetINParameter("@sYieldBand", sYieldBand, DbType.String);
                parms[3] = oConn.GetINParameter("@sDeltaBand", sDeltaBand, DbType.String);
                parms[4] = oConn.GetINParameter("@CustomerGroup", ObjReq.CustomerGroup, DbType.String);
                parms[5] = oConn.GetINParameter("@CustomerType", ObjReq.CustomerType, DbType.String);
                parms[6] = oConn.GetINParameter("@CustomerName", ObjReq.CustomerName, DbType.String);
                parms[7] = oConn.GetINParameter("@DealerName", ObjReq.DealerName, DbType.String);
                parms[8] = oConn.GetINParameter("@BookName", ObjReq.BookName, DbType.String);
                parms[9] = oConn.GetINParameter("@DepoCcy", ObjReq.DepoCcy, DbType.String);
                parms[10] = oConn.GetINParameter("@Pair", ObjReq.DepoCcy + " - " + ObjReq.AltCcy, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);
                if (objDT.Rows.Count > 0)
                {
                    // ValidityTime text is converted to a double. No matching row gives 0.
                    retQuoteValidityPeriod.ValidityPeriod = Convert.ToDouble(objDT.Rows[0]["ValidityTime"].ToString());
                }
                else
                {
                    retQuoteValidityPeriod.ValidityPeriod = 0;
                }
                return retQuoteValidityPeriod;
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetQuoteValidityPeriodDCD' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>   This function converts currency </summary>
        /// <param name="Ccy1"></param>
        /// <param name="Ccy2"></param>
        /// <param name="Amount"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="Mode"></param>
        /// <param name="ConversionRate"></param>
        /// <returns>Returns Double</returns>
        private double ConvertCurrency(string Ccy1, string Ccy2, double Amount, int EntityID, int ProductID, string ProductCode, string Mode, ref double ConversionRate)
        {
            try
            {
                // The option side and the pair's good-order flag come from the pair-details row
                // and steer the rate lookup and the direction of conversion.
                string strBuyCall = "";
                string DealDirection = "";
                string strPair = "";
                string strMidSpotFlag = "N";
                double dblSpotFactor = 0;
                double dblGivenSpotRate = 0;

                // The output rate defaults to 1 and stays 1 when the currencies are equal or the
                // pair is not found.
                ConversionRate = 1;

                DataTable objDT = new DataTable("dtAsset");
                PelroRio_DB_Rate objRate = new PelroRio_DB_Rate(oLogger);
                PelroRio_DB_AssetInfo objAssetInfo = new PelroRio_DB_AssetInfo(oLogger);
                oConfig = new PelroRio_Config(EntityID, Mode, ProductID);
                DataTable objDTCcyInfo = new DataTable("dtCcyInfo");

                // Equal currencies return the amount without rounding.
                if (Ccy1 == Ccy2)
                {
                    return Amount;
                }

                // Pair details are looked up as 'CCY1 - CCY2' in this order only. An unknown pair
                // returns 0, not the original amount.
                objDT = objAssetInfo.DB_Get_CurrencyPair_Details(EntityID, ProductID, ProductCode, Mode, Ccy1 + " - " + Ccy2);

                if (objDT.Rows.Count > 0)
                {
                    strPair = objDT.Rows[0]["Pair_GoodorderYN"].ToString();
                    // Cross_YN of Y selects CALL and anything else PUT; this becomes the side
                    // passed to the rate lookup.
                    if (objDT.Rows[0]["Cross_YN"].ToString() == "Y")
                    {
                        strBuyCall = "CALL";
                    }
                    else
                    {
                        strBuyCall = "PUT";
                    }
                    dblSpotFactor = Convert.ToDouble(objDT.Rows[0]["Spot_Factor"].ToString());
                }
                else
                {
                    return 0;
                }

                // Config chooses between the mid and the ask rate for equivalent amounts.
                if (oConfig.UseMidSpotForEquivalentAmounts)
                {
                    DealDirection = "MID";
                }
                else
                {
                    DealDirection = "ASK";
                }

                // The metal-pair flag is passed to the rate lookup.
                strMidSpotFlag = objAssetInfo.IsCcyMetal(Ccy1, Ccy2);

                dblGivenSpotRate = objRate.DB_Get_Spot_rate(Ccy1, Ccy2, strPair, ProductCode, Mode, strBuyCall, strMidSpotFlag, DealDirection, dblSpotFactor, 0, EntityID, ProductID);

                // Good-order pairs multiply and other pairs divide: 1000 at a rate of 1.25 becomes
                // 1250 or 800.
                if (strPair == "Y")
                {
                    Amount = Amount * dblGivenSpotRate;
                }
                else
                {
                    Amount = Amount * (1 / dblGivenSpotRate);
                }


                ConversionRate = dblGivenSpotRate;

                // Rounded with Math.Round to the pair's DecimalAmount digits, using its default
                // to-even rule for midpoints. For example, 2 digits give 800.00.
                return Convert.ToDouble(Math.Round(Amount, (Int16)Convert.ToInt16(objDT.Rows[0]["DecimalAmount"].ToString())));
            }
            catch (Exception oEx)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetInterpolatedResult' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }

        /// <summary>  This function checks for Special Spread Staff Based Function  </summary>
        /// <param name="oCapturedData"></param>
        public DC_SpecialSpreadDCD_StaffBasedResp GetSpecialSpreadDCD_StaffBased(DC_SpecialSpreadDCD_StaffBasedReq oCapturedData)
        {
            try
            {
                // Bands and the customer's type and group keys for the spread rule query.
                string strNotlBand = "";
                string strMatBand = "";
                string strYieldBand = "";
                string strDeltaBand = "";
                string strCusPckgCode = "";
                string strCusGroup = "";
                string strDealer = "";
                string strBook = "";

                DataTable objDT;
                StringBuilder strSQL;

                objDT = new DataTable("SpecialSpreadDCD");
                DC_GetMaturityBandByNoDaysResp oMBND = new DC_GetMaturityBandByNoDaysResp();
                DC_SpecialSpreadDCD_StaffBasedResp retSpecialSpreadDCD_StaffBasedL = new DC_SpecialSpreadDCD_StaffBasedResp();

                // The bands use the capture-sales-spread-by-product switch in place of the
                // exception switch used elsewhere.
                strNotlBand = GetNotionalBand(oCapturedData.DepoCcy, oCapturedData.Notional, oCapturedData.Entity_Id, oCapturedData.ProductCode, oCapturedData.cfg_CaptureSalesSpreadByProduct);

                oMBND = GetMaturityBandByNoDays(oCapturedData.DepoCcy, oCapturedData.Tenor, oCapturedData.Entity_Id, oCapturedData.ProductCode, oCapturedData.cfg_CaptureSalesSpreadByProduct);

                strMatBand = oMBND.MaturityBandByNoDays;
                // A maturity-band message is passed through as remarks. It is replaced when
                // advanced rules are on and a rule row is found.
                retSpecialSpreadDCD_StaffBasedL.sRemarks = oMBND.Return_msg;

                strYieldBand = GetYieldBand(oCapturedData.DepoCcy, oCapturedData.CalcYield, oCapturedData.Entity_Id, oCapturedData.ProductCode, oCapturedData.cfg_CaptureSalesSpreadByProduct);

                strDeltaBand = GetDeltaBand(oCapturedData.DepoCcy + " - " + oCapturedData.AltCcy, oCapturedData.EnteredDelta, oCapturedData.Entity_Id, oCapturedData.ProductCode, oCapturedData.cfg_CaptureSalesSpreadByProduct);

                //call a function to get the Customer type's code
                strCusPckgCode = GetCustomerType(strCusPckgCode);
                strCusGroup = GetCustomerGroup(strCusGroup);
                // Acquired only after the customer lookups, because their finally blocks clear the
                // shared connection field.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strDealer = oCapturedData.Dealer;
                strBook = oCapturedData.Book;

                strSQL = new StringBuilder();

                // Fifteen slots. Slot 11 is filled only for product filtering; slots 12 and 13 are
                // always set, although the SQL names them only when multi-entity or staff
                // filtering is appended.
                IDbDataParameter[] parms = new IDbDataParameter[15];

                strSQL.AppendLine("select SalesSpread, ManualPriority, SystemPriority ");
                // With advanced rules on, the limit and remarks columns are added; they are read
                // back only under the same switch.
                if (oCapturedData.cfg_EnableAdvancedSpreadRulesFeature)
                {
                    strSQL.AppendLine(" ,Max_Spread_Percentage, Min_Spread_Percentage, Max_Deal_Notional, Remarks");
                    strSQL.AppendLine(" ,Min_Deal_Notional, Max_Spread_Amount, Min_Spread_Amount ");
                }
                strSQL.AppendLine(" FROM SpecialSpread WITH (NOLOCK) ");
                strSQL.AppendLine(" where (NotionalBand in ('Default', 'Ignore') OR NotionalBand =@strnotlband)");
                strSQL.AppendLine(" and  (MaturityBand in ('Default', 'Ignore') OR MaturityBand =@strMatBand)");
                strSQL.AppendLine(" and  (YieldBand in ('Default', 'Ignore') OR YieldBand =@stryieldband)");
                strSQL.AppendLine(" and  (DeltaBand in ('Default', 'Ignore') OR DeltaBand =@strdeltaband)");
                strSQL.AppendLine(" and  ((CustomerKey in ('Default', 'Ignore')");
                strSQL.AppendLine(" OR   (CustomerKey ='Group'    and CustomerCode =@strcusgrp)");
                strSQL.AppendLine(" OR   (CustomerKey ='Type'     and CustomerCode =@strcustype)");
                strSQL.AppendLine(" OR   (CustomerKey ='Customer' and CustomerCode =@strCustomerCode)))");
                strSQL.AppendLine(" and  ((DealerKey in ('Default', 'Ignore')");
                strSQL.AppendLine(" OR   (DealerKey ='Dealer' and DealerCode =@strDealerCode)))");
                strSQL.AppendLine(" and  ((BookKey in ('Default', 'Ignore')");
                strSQL.AppendLine(" OR   (BookKey ='Book' and BookCode =@strBookCode)))");
                // Product filter: the request's code when capture-by-product is on, otherwise the
                // fixed text FXOption.
                if (oCapturedData.cfg_CaptureSalesSpreadByProduct)
                {
                    strSQL.AppendLine("  AND (Product in ('Default', 'Ignore',@strProductCode)) ");
                    parms[11] = oConn.GetINParameter("@strProductCode", oCapturedData.ProductCode, DbType.String);
                }
                else
                {
                    strSQL.AppendLine("  AND (Product in ('Default', 'Ignore','FXOption'))");
                }
                strSQL.AppendLine(" AND (DepositCurrency in ('Default', 'Ignore',@strCcy))");
                strSQL.AppendLine(" AND (CurrencyPair in ('Default', 'Ignore',@Pair))");

                if (oCapturedData.EnableMultiEntity)
                {
                    strSQL.AppendLine(" AND Spread_Entity_Id = @I_vntEntity_Id");
                }

                // With staff pricing on, rows for the given staff flag match as well as the
                // wildcards. An empty flag limits the match to wildcard rows.
                if (oCapturedData.cfg_UseSpecialSpreadForBankStaff)
                {
                    if (oCapturedData.strStaffYN != "")
                    {
                        strSQL.AppendLine(" AND BANK_STAFF_YN IN ('Default', 'Ignore', @StaffYN)");
                    }
                    else
                    {
                        strSQL.AppendLine(" AND BANK_STAFF_YN IN ('Default', 'Ignore')");
                    }
                }

                strSQL.AppendLine(" order by ManualPriority desc,SystemPriority desc");

                parms[0] = oConn.GetINParameter("@strnotlband", strNotlBand, DbType.String);
                parms[1] = oConn.GetINParameter("@strMatBand", strMatBand, DbType.String);
                parms[2] = oConn.GetINParameter("@stryieldband", strYieldBand, DbType.String);
                parms[3] = oConn.GetINParameter("@strdeltaband", strDeltaBand, DbType.String);
                parms[4] = oConn.GetINParameter("@strcusgrp", strCusGroup, DbType.String);
                parms[5] = oConn.GetINParameter("@strcustype", strCusPckgCode, DbType.String);
                parms[6] = oConn.GetINParameter("@strCustomerCode", oCapturedData.CtptCode, DbType.String);
                parms[7] = oConn.GetINParameter("@strDealerCode", strDealer, DbType.String);
                parms[8] = oConn.GetINParameter("@strBookCode", strBook, DbType.String);
                parms[9] = oConn.GetINParameter("@strCcy", oCapturedData.DepoCcy, DbType.String);
                parms[10] = oConn.GetINParameter("@Pair", oCapturedData.DepoCcy + " - " + oCapturedData.AltCcy, DbType.String);
                parms[12] = oConn.GetINParameter("@I_vntEntity_Id", oCapturedData.Entity_Id, DbType.String);
                // An empty staff flag is sent as N.
                parms[13] = oConn.GetINParameter("@StaffYN", Convert.ToString(oCapturedData.strStaffYN == "" ? "N" : oCapturedData.strStaffYN), DbType.String);

                objDT = oConn.GetDataTable(strSQL.ToString(),  parms);

                if (objDT.Rows.Count > 0)
                {
                    // The top-priority row wins. Null columns become 0 before conversion, and no
                    // row leaves SalesSpread at 0.
                    retSpecialSpreadDCD_StaffBasedL.SalesSpread = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["SalesSpread"]) ? "0" : objDT.Rows[0]["SalesSpread"].ToString());
                    if (oCapturedData.cfg_EnableAdvancedSpreadRulesFeature)
                    {
                        retSpecialSpreadDCD_StaffBasedL.MinSpreadPct = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["Min_Spread_Percentage"]) ? "0" : objDT.Rows[0]["Min_Spread_Percentage"].ToString());
                        retSpecialSpreadDCD_StaffBasedL.MaxSpreadPct = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["Max_Spread_Percentage"]) ? "0" : objDT.Rows[0]["Max_Spread_Percentage"].ToString());
                        retSpecialSpreadDCD_StaffBasedL.MaxDealNotional = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["Max_Deal_Notional"]) ? "0" : objDT.Rows[0]["Max_Deal_Notional"].ToString());
                        retSpecialSpreadDCD_StaffBasedL.MinDealNotional = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["Min_Deal_Notional"]) ? "0" : objDT.Rows[0]["Min_Deal_Notional"].ToString());
                        retSpecialSpreadDCD_StaffBasedL.MinSpreadAmt = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["Min_Spread_Amount"]) ? "0" : objDT.Rows[0]["Min_Spread_Amount"].ToString());
                        retSpecialSpreadDCD_StaffBasedL.MaxSpreadAmt = Convert.ToDouble(Convert.IsDBNull(objDT.Rows[0]["Max_Spread_Amount"]) ? "0" : objDT.Rows[0]["Max_Spread_Amount"].ToString());
                        // A null Remarks value becomes the text 0, matching the numeric defaults
                        // above.
                        retSpecialSpreadDCD_StaffBasedL.sRemarks = Convert.ToString(Convert.IsDBNull(objDT.Rows[0]["Remarks"]) ? "0" : objDT.Rows[0]["Remarks"].ToString());
                    }
                }
                else
                {
                    retSpecialSpreadDCD_StaffBasedL.SalesSpread = 0;
                }

                return retSpecialSpreadDCD_StaffBasedL;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetSpecialSpreadDCD_StaffBased' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// This function returns The customer detail's Customer type.
        /// </summary>
        /// <param name="CustomerName"></param>
        private string GetCustomerType(string CustomerName)
        {
            DataTable objDT;
            try
            {
                objDT = new DataTable("CustomerType");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                string sCustomerType = "";

                // Matches on customer name and returns the first row's type, or an empty string
                // when none is found.
                SQL.AppendLine(" SELECT CustomerType FROM CustomerDetails WITH(NOLOCK)");
                SQL.AppendLine(" WHERE CustomerName = @CustomerName");

                IDbDataParameter[] parms;
                parms = new IDbDataParameter[2];
                parms[0] = oConn.GetINParameter("@CustomerName", CustomerName, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);
                if (objDT.Rows.Count > 0)
                {
                    sCustomerType = Convert.ToString(objDT.Rows[0]["CustomerType"]);
                }

                return sCustomerType;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetCustomerType' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
                objDT = null;
            }
        }

        /// <summary>
        /// This Function returns the customer Group for a specific customer
        /// </summary>
        /// <param name="CustomerCode"></param>
        private string GetCustomerGroup(string CustomerCode)
        {
            DataTable objDT;
            try
            {
                objDT = new DataTable("CustomerGroup");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                string CustomerGroup = "";

                // Matches the given code against CustomerName and returns the first CustomerGroup,
                // or an empty string.
                SQL.AppendLine(" SELECT * FROM CustomerGroup WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CustomerName = @CustomerCode");

                IDbDataParameter[] parms;
                parms = new IDbDataParameter[2];
                parms[0] = oConn.GetINParameter("@CustomerCode", CustomerCode, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    CustomerGroup = Convert.ToString(objDT.Rows[0]["CustomerGroup"]);
                }

                return CustomerGroup;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetCustomerGroup' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDT = null;
            }
        }

        /// <summary>
        /// This Function dynamically gets the customer’s Book Name and Group.
        /// </summary>
        /// <param name="CustomerId"></param>
        public DC_CustomerBookAndGroupResp DB_Get_CustomerBookAndGroup(string CustomerId)
        {
            DataTable objDT = null;

            // The setup helper is used only to resolve the book id from the book name.
            PelroRio_DB_Sys_Setup objSysSetup = new PelroRio_DB_Sys_Setup(oLogger);
            DC_CustomerBookAndGroupResp retGetCustomerBookAndGroup = new DC_CustomerBookAndGroupResp();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT CustomerName,BookName, BranchNo FROM CustomerDetails WITH(NOLOCK) WHERE CustomerID = @CustomerId");

                objDT = new DataTable("CustomerDetails");

                IDbDataParameter[] parms;
                parms = new IDbDataParameter[2];
                parms[0] = oConn.GetINParameter("@CustomerId", CustomerId, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    // A null book name blanks the whole response, exactly as for an unknown
                    // customer.
                    if (DBNull.Value.Equals(objDT.Rows[0]["BookName"]))
                    {
                        retGetCustomerBookAndGroup.CustomerName = "";
                        retGetCustomerBookAndGroup.CustomerBookName = "";
                        retGetCustomerBookAndGroup.CustomerBooKId = "";
                        retGetCustomerBookAndGroup.CustomerGroupName = "";
                    }
                    else
                    {
                        retGetCustomerBookAndGroup.CustomerName = objDT.Rows[0]["CustomerName"].ToString();
                        retGetCustomerBookAndGroup.CustomerBookName = objDT.Rows[0]["BookName"].ToString();
                        // BranchNo is returned as the group name.
                        retGetCustomerBookAndGroup.CustomerGroupName = objDT.Rows[0]["BranchNo"].ToString();

                        // The helper takes its WHERE clause as text, so single quotes in the book
                        // name are doubled: A'B becomes A''B.
                        retGetCustomerBookAndGroup.CustomerBooKId = objSysSetup.DB_Get_Id("BookDetails", "BooKId", " WHERE BookName = '" + retGetCustomerBookAndGroup.CustomerBookName.Replace("'", "''") + "'");

                    }
                    return retGetCustomerBookAndGroup;
                }
                else
                {
                    retGetCustomerBookAndGroup.CustomerName = "";
                    retGetCustomerBookAndGroup.CustomerBookName = "";
                    retGetCustomerBookAndGroup.CustomerBooKId = "";
                    retGetCustomerBookAndGroup.CustomerGroupName = "";
                    return retGetCustomerBookAndGroup;
                }
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CustomerBookAndGroup' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// This Function returns the first deal number when no transaction is exists for selected customer
        /// CALL to db :usp_Get_Customer_Txn_Summary
        /// </summary>
        /// <param name="CustomerId"></param>
        /// <returns> Boolean Value</returns>
        public bool DB_Get_Customer_Txn_Summary(string CustomerId)
        {
            IDbDataParameter[] parms = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                DataTable objDT = new DataTable("CustomerTxnSummary");

                // runTimeYN is fixed to N, and only two of the three slots are filled.
                parms[0] = oConn.GetINParameter("@runTimeYN", "N", DbType.String);
                parms[1] = oConn.GetINParameter("@CustomerId", CustomerId, DbType.String);

                objDT = oConn.GetDataTableFromStProc("usp_Get_Customer_Txn_Summary", parms);

                // Returns true when the customer has no deal yet, meaning either no summary row or
                // a null First Deal Number.
                if (objDT.Rows.Count > 0)
                {
                    if (DBNull.Value.Equals(objDT.Rows[0]["First Deal Number"]))
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Customer_Txn_Summary' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;

            }

        }

        /// <summary>  This function validates Selected Pair online or offline  </summary>
        /// <param name="sDepoCcy"></param>
        /// <param name="sAltCcy"></param>
        /// <returns></returns>
        public string DB_ValidateHegdePairOnlineOffline(string sDepoCcy, string sAltCcy)
        {
            string returnOnOff = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                DataTable objDT = new DataTable("DealPairStatus");

                #region "Build SQL - DB_Get_Deal_Pair_Status "

                // Reads the delta-hedge flag for the pair under the DCD module.
                SQL.AppendLine(" SELECT Delta_Hedge_YN");
                SQL.AppendLine(" FROM Pair_Online_Status WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Module_Name='DCD'");
                SQL.AppendLine(" AND Currency_Pair IN (@sAltCcy, @sDepoCcy)");

                #endregion

                IDbDataParameter[] parms;
                parms = new IDbDataParameter[3];
                // The parameter names are crossed with their values: @sAltCcy holds 'DEPO - ALT'
                // and @sDepoCcy holds the reverse. The IN list still covers both orientations.
                parms[0] = oConn.GetINParameter("@sAltCcy", sDepoCcy + " - " + sAltCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@sDepoCcy", sAltCcy + " - " + sDepoCcy, DbType.String);

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                // The first row's flag is returned as text. No row gives N.
                if (objDT.Rows.Count > 0)
                {
                    if (objDT.Rows[0]["Delta_Hedge_YN"] == null)
                    {
                        returnOnOff = "N";
                    }
                    else
                    {
                        returnOnOff = Convert.ToString(objDT.Rows[0]["Delta_Hedge_YN"]);
                    }
                }
                else
                {
                    returnOnOff = "N";
                }
                return returnOnOff;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'ValidateHegdePairOnlineOffline' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>  This function gets the Scheme_Code from Product_Id  </summary>
        public DC_GetSchemeAndTemplateIdForProductResp DB_GetSchemeAndTemplateIdForProduct(string sProductID)
        {
            string strSQL;
            DataTable objDT;
            DC_GetSchemeAndTemplateIdForProductResp retDB_GetSchemeAndTemplateIdForProduct = new DC_GetSchemeAndTemplateIdForProductResp();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = @"";
                // Both ids default to the text 0 and keep it when no scheme is mapped to the
                // product.
                retDB_GetSchemeAndTemplateIdForProduct.sSchemeId = Convert.ToString(0);
                retDB_GetSchemeAndTemplateIdForProduct.sTemplateId = Convert.ToString(0);
                strSQL += " SELECT SC.Scheme_Code, SC.Scheme_Name, ST.ST_Template_ID";
                strSQL += " FROM Scheme_Codes SC WITH(NOLOCK) ";
                strSQL += " INNER JOIN Scheme_Template ST WITH(NOLOCK)";
                strSQL += " ON SC.Scheme_Code = ST.ST_Scheme_Code";
                // Products are linked to schemes through Misc2, and the first joined row supplies
                // both ids.
                strSQL += " WHERE SC.Misc2 = @sProductID";
                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@sProductID", sProductID, DbType.String);
                objDT = new DataTable("SchemeDetails");
                objDT = oConn.GetDataTable(strSQL, parms);
                if (objDT.Rows.Count > 0)
                {
                    retDB_GetSchemeAndTemplateIdForProduct.sSchemeId = Convert.ToString(objDT.Rows[0]["Scheme_Code"]);
                    retDB_GetSchemeAndTemplateIdForProduct.sTemplateId = Convert.ToString(objDT.Rows[0]["ST_Template_ID"]);
                }
                return retDB_GetSchemeAndTemplateIdForProduct;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetSchemeAndTemplateIdForProduct' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                strSQL = "";
            }
        }

        /// <summary>   This function gets the template code from template ID    </summary>
        /// <param name="sTemplateID"></param>
        /// <returns>Returns Template Code</returns>
        public string DB_Gettemplatecode(string sTemplateID)
        {
            string strSQL;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = @"";
                strSQL += " SELECT Template_Code ";
                strSQL += " FROM Template_Master  WITH(NOLOCK) ";
                strSQL += " WHERE Template_Id = @sTemplateID";
                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@sTemplateID", sTemplateID, DbType.String);
                DataTable objDT = new DataTable("SchemeDetails");
                objDT = oConn.GetDataTable(strSQL, parms);
                // Returns the first row's code, or an empty string when the id is unknown.
                if (objDT.Rows.Count > 0)
                {
                    return Convert.ToString(objDT.Rows[0]["Template_Code"]);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetSchemeAndTemplateIdForProduct' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                strSQL = "";
            }
        }

        /// <summary> GETS THE DETAILS OF PRODUCTS CREATED FOR OPTION STRIP DEALING </summary>
        /// <param name="sTabName"></param>
        public DataTable DB_GetAllOptionStripProducts(string bOPTDEN_EnableUserGroupToProductMapping, string sLoginGroup, string sTabName)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                IDbDataParameter[] parms = new IDbDataParameter[2];

                // Columns are aliased to Exotic_* names for the caller.
                SQL.AppendLine("  SELECT Product_Id as Exotic_ID  , Product_Code as Exotic_Code , Product_Name as Exotic_Name,VisibilityBitMap,Internal_Product_code,Internal_Product_Class ");
                SQL.AppendLine("  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Product_Class WITH(NOLOCK) ");
                // Limited to internal product classes listed in Common_Data for OPTDEN.
                SQL.AppendLine("  WHERE Internal_Product_Class IN (SELECT Data_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data WITH(NOLOCK) WHERE Data_Type = 'Internal_Product_Class' AND Misc2 = 'OPTDEN')");

                // The tab and group filters are substring matches through LIKE, so a login group
                // FX also matches rows mapped to FXSALES.
                if (!(sTabName.Trim() == ""))
                {
                    SQL.AppendLine(" And Product_Group like '%' + @sTabName + '%'");
                    parms[0] = oConn.GetINParameter("@sTabName", sTabName, DbType.String);
                }
                // Only the exact text Y turns on group mapping.
                if (bOPTDEN_EnableUserGroupToProductMapping == "Y")
                {
                    SQL.AppendLine(" AND MappedUserGroups LIKE '%' + @sLoginGroup + '%'");
                    parms[1] = oConn.GetINParameter("@sLoginGroup", sLoginGroup, DbType.String);
                }
                SQL.AppendLine("  Order by Product_Name asc");

                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllOptionStripProducts' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary> Gets the Yes or No decision of the selected currency pair(containing NDF or not) from the Object_Additional_Information </summary>
        /// <param name="sCurrencyPair"></param>
        public string DB_GetNDFFlagForSelectedCcyPair(string sCurrencyPair, string sProductId, string EntityId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();

                DataTable objDT;

                IDbDataParameter[] parms = new IDbDataParameter[4];

                parms[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                parms[1] = oConn.GetINParameter("@CurrencyPair", sCurrencyPair, DbType.String);
                parms[2] = oConn.GetINParameter("@ProductId", sProductId, DbType.String);

                // A blank or null field 9 returns N, and so does a missing row, so callers always
                // receive text.
                SQL.AppendLine(" SELECT (CASE WHEN (COALESCE(OAI_Field_9, '')) = '' THEN 'N' ELSE COALESCE(OAI_Field_9, '') END) NDFFlag ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Object_Additional_Information OAI WITH(NOLOCK) ");
                SQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD WITH(NOLOCK) ON OAI.OAI_Object_Id = CD.ID");
                // Only active pair-type information rows for the entity and product count. The
                // pair code comes from CrossDef in the definition database.
                SQL.AppendLine(" WHERE OAI_Object_Type = 'CCYPAR' AND OAI_Active_YN = 'Y' ");
                SQL.AppendLine(" AND OAI_Entity_Id = @EntityId AND CD.Code = @CurrencyPair");
                SQL.AppendLine(" AND OAI_Product_ID = @ProductId ");

                objDT = oConn.GetDataTable(SQL.ToString(), parms);

                if (objDT.Rows.Count > 0)
                {
                    return Convert.ToString(objDT.Rows[0]["NDFFlag"]);
                }
                else
                {
                    return "N";
                }
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'GetNDFFlagForSelectedCcyPair' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>  This function calls the Barrier_Validation_Message database function to execute barrier validations.  </summary>
        /// <param name="Strike"></param>
        /// <param name="SpotRate"></param>
        /// <param name="UpperBarrier"></param>
        /// <param name="LowerBarrier"></param>
        public string DB_BarrierValidations(string Strike, string SpotRate, string UpperBarrier, string LowerBarrier, string ProductType)
        {
            try
            {
                string functionName = "Barrier_Validation_Message";
                string Parameters = "@Strike,@SpotRate,@UpperBarrier,@LowerBarrier,@ProductType";
                IDbDataParameter[] parms = new IDbDataParameter[5];
                string ret = "";

                SQL = new StringBuilder();
                // Builds a scalar call to the database function. Only the fixed function name is
                // concatenated into the SQL; the values stay parameters.
                SQL.AppendLine("select dbo." + functionName + "(" + Parameters + ")");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Empty barriers become 0 so they can be sent as double-typed parameters.
                if (UpperBarrier == "")
                {
                    UpperBarrier = "0";
                }
                if (LowerBarrier == "")
                {
                    LowerBarrier = "0";
                }

                parms[0] = oConn.GetINParameter("@Strike", Strike, DbType.Double);
                parms[1] = oConn.GetINParameter("@SpotRate", SpotRate, DbType.Double);
                parms[2] = oConn.GetINParameter("@UpperBarrier", UpperBarrier, DbType.Double);
                parms[3] = oConn.GetINParameter("@LowerBarrier", LowerBarrier, DbType.Double);
                parms[4] = oConn.GetINParameter("@ProductType", ProductType, DbType.String);

                // The scalar result is converted to text and returned unchanged.
                ret = oConn.ExecuteScalar(SQL.ToString(), parms, ret).ToString();

                return ret;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_BarrierValidations' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// activates lower and upper barriers depending on the
        /// FXB_ActivateLowerBarrier and FXB_ActivateUpperBarrier functions
        /// </summary>
        /// <param name="ExoticCode"></param>
        public DataTable DB_ActivateLowerUpperBarrier(string ExoticCode)
        {
            try
            {
                // The result is a one-row table with two text columns, filled by two scalar
                // function calls for the same exotic code.
                DataTable dt = new DataTable();

                dt.Columns.Add("ActivateLowerBarrier");
                dt.Columns.Add("ActivateUpperBarrier");

                DataRow dr = dt.NewRow();

                string functionName = "FXB_ActivateLowerBarrier";
                string Parameters = "@ExoticCode";
                IDbDataParameter[] parms = new IDbDataParameter[1];

                SQL = new StringBuilder();
                SQL.AppendLine("select dbo." + functionName + "(" + Parameters + ")");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms[0] = oConn.GetINParameter("@ExoticCode", ExoticCode, DbType.String);

                // Reads the first cell of the first row. A SELECT of a scalar function with no
                // FROM clause returns one row.
                dr["ActivateLowerBarrier"] = oConn.GetDataTable(SQL.ToString(), parms).Rows[0][0].ToString();

                // The parameter array is refilled with a parameter from the new accessor before
                // the second call.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                functionName = "FXB_ActivateUpperBarrier";
                parms[0] = oConn.GetINParameter("@ExoticCode", ExoticCode, DbType.String);

                SQL = new StringBuilder();
                SQL.AppendLine("select dbo." + functionName + "(" + Parameters + ")");

                dr["ActivateUpperBarrier"] = oConn.GetDataTable(SQL.ToString(), parms).Rows[0][0].ToString();

                dt.Rows.Add(dr);

                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ActivateLowerUpperBarrier' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Notional variant of ExceptionRulesValidation: route-to-dealer rules are forced off, mode
        /// replaces the login user and group, and a hard-block flag is read when the procedure
        /// returns one.
        /// </summary>
        public DCRes_RuleExceptionValidation ExceptionRulesValidationForNotional(DCReq_RuleValidation ObjReq)
        {
            try
            {
                oConfig = new PelroRio_Config(ObjReq.EntityId, ObjReq.Mode, ObjReq.ProductID);
                DataTable dtRule = new DataTable("dtRule");
                DCRes_RuleExceptionValidation retRULEEXCEPTIONVALIDATION = new DCRes_RuleExceptionValidation();

                // Twenty-five slots. They match the other variant through the document-type
                // switch, and the last slot carries the mode.
                IDbDataParameter[] parms = new IDbDataParameter[25];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms[0] = oConn.GetINParameter("@DepoCcy", ObjReq.DepoCcy, DbType.String);
                parms[1] = oConn.GetINParameter("@AltCcy", ObjReq.AltCcy, DbType.String);
                parms[2] = oConn.GetINParameter("@DealAmount", Convert.ToString(ObjReq.DealAmount), DbType.String);
                parms[3] = oConn.GetINParameter("@DealDepoDays", Convert.ToString(ObjReq.DealDepoDays), DbType.String);
                parms[4] = oConn.GetINParameter("@CalculatedYield", Convert.ToString(ObjReq.CalculatedYield), DbType.String);
                parms[5] = oConn.GetINParameter("@EnteredDelta", Convert.ToString(ObjReq.EnteredDelta), DbType.String);
                parms[6] = oConn.GetINParameter("@CounterpartyCode", ObjReq.CounterpartyCode, DbType.String);
                parms[7] = oConn.GetINParameter("@BookName", ObjReq.BookName, DbType.String);
                parms[8] = oConn.GetINParameter("@DealerName", ObjReq.DealerName, DbType.String);
                parms[9] = oConn.GetINParameter("@CustomerName", ObjReq.CustomerName, DbType.String);
                parms[10] = oConn.GetINParameter("@Accredited_Investor_YN", ObjReq.Accredited_Investor_YN, DbType.String);
                parms[11] = oConn.GetINParameter("@ProductCode", ObjReq.ProductCode, DbType.String);
                parms[12] = oConn.GetINParameter("@sCustDocType", ObjReq.CustDocType, DbType.String);
                parms[13] = oConn.GetINParameter("@sCustomerPan", ObjReq.CustomerPan, DbType.String);
                parms[14] = oConn.GetINParameter("@sManagedCenter", ObjReq.ManagedCenter, DbType.String);
                parms[15] = oConn.GetINParameter("@EntityId", Convert.ToString(ObjReq.EntityId), DbType.String);
                parms[16] = oConn.GetINParameter("@ProductID", Convert.ToString(ObjReq.ProductID), DbType.String);
                parms[17] = oConn.GetINParameter("@StanderPairCurrencyPair", ObjReq.StanderPairCurrencyPair, DbType.String);
                parms[18] = oConn.GetINParameter("@sCrossBroder", ObjReq.CrossBroder, DbType.String);
                parms[19] = oConn.GetINParameter("@sBarrierType", ObjReq.BarrierType, DbType.String);
                parms[20] = oConn.GetINParameter("@IncludeRouteToDealerRules", "N", DbType.String);
                if (oConfig.CaptureExceptionsByManagedCenter)
                {
                    parms[21] = oConn.GetINParameter("@bCaptureExceptionsByManagedCenter", "Y", DbType.String);
                }
                else
                {
                    parms[21] = oConn.GetINParameter("@bCaptureExceptionsByManagedCenter", "N", DbType.String);
                }
                if (oConfig.EnableTradeRestrictionValidationForAIPB)
                {
                    parms[22] = oConn.GetINParameter("@bEnableTradeRestrictionValidationForAIPB", "Y", DbType.String);
                }
                else
                {
                    parms[22] = oConn.GetINParameter("@bEnableTradeRestrictionValidationForAIPB", "N", DbType.String);
                }
                if (oConfig.CaptureExceptionByDocumentType)
                {
                    parms[23] = oConn.GetINParameter("@bCaptureExceptionByDocumentType", "Y", DbType.String);
                }
                else
                {
                    parms[23] = oConn.GetINParameter("@bCaptureExceptionByDocumentType", "N", DbType.String);
                }
                parms[24] = oConn.GetINParameter("@Mode", ObjReq.Mode, DbType.String);
                // The notional procedure is called; as before, only its first row is used.
                oConn.FillDataTableFromStProc(ref dtRule, "Usp_get_exceptionsrules_Notional", parms);
                if (dtRule.Rows.Count > 0)
                {
                    retRULEEXCEPTIONVALIDATION.ExceptionType = dtRule.Rows[0]["ExceptionType"].ToString();
                    retRULEEXCEPTIONVALIDATION.Remarks = dtRule.Rows[0]["Remarks"].ToString();
                    retRULEEXCEPTIONVALIDATION.status = "1";
                    // WARNING in any case is shortened to W, as in the other variant.
                    if (retRULEEXCEPTIONVALIDATION.ExceptionType.ToUpper() == "WARNING")
                    {
                        retRULEEXCEPTIONVALIDATION.ExceptionType = "W";
                    }
                    // IsHardBlock becomes true only when the column exists and equals Y. With no
                    // row it is never assigned and keeps the response's default.
                    if (dtRule.Columns.Contains("IsHardBlock") && dtRule.Rows[0]["IsHardBlock"].ToString() == "Y")
                    {
                        retRULEEXCEPTIONVALIDATION.IsHardBlock = true;
                    }
                    else
                    {
                        retRULEEXCEPTIONVALIDATION.IsHardBlock = false;
                    }
                }
                else
                {
                    retRULEEXCEPTIONVALIDATION.ExceptionType = "";
                    retRULEEXCEPTIONVALIDATION.Remarks = "";
                    retRULEEXCEPTIONVALIDATION.status = "0";
                }
                return retRULEEXCEPTIONVALIDATION;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'ExceptionRulesValidationForNotional' " + oEx.InnerException.ToString());
                throw (new Exception(oEx.Message));
            }
        }
    }
}

/*
 * Prices a customer bond trade from a market clean price, caller-supplied accrued interest, a
 * spread and an FX rate, and returns every result as formatted strings through ref parameters.
 * Entity configs and one bond data row fill shared instance fields, and the spread comes either
 * from the caller's input or from a database spread lookup. Bonds flagged as prematured take an
 * early branch that skips day counting and reports days accrued as NC. Other bonds first derive
 * days accrued from their coupon, ex-dividend and maturity dates. Both branches then apply the
 * spread to get customer clean price, customer cost, quanto cost, dirty price and current yield.
 * Exceptions are logged and rethrown as a service fault, and the shared config, database and
 * logger references are cleared on exit.
 */
#region

using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
#region "References"


using System.Data.Common;
#endregion
#endregion

namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        #region GetAIAndCurrentYieldTSOX

        /// <summary>
        /// Returns true on success; inside the try block, failure surfaces as a FaultException
        /// rather than a false result. Nominal, FX rate and spread are parsed before the try block,
        /// so a non-numeric value there throws a plain format exception without logging or fault
        /// conversion.
        /// </summary>
        private bool GetAIAndCurrentYieldTSOX(string productID, string templateID, string settlementDate, string executionCleanPrice, string customerBuySell, string orderType, string nominal, string _spreadBPS, string EntityID, string _quantoFXRate, string _accruedInterest, string bankCost, ref string outAccruedInterest, ref string outCurrentYield, ref string outDirtyPrice, ref string outCustomerCleanPrice, ref string outTargetCoverPrice, ref string outCustomerCost, ref string outMarginSpread, ref string outMarginAmount, ref string outCustomerCostQuanto, string multiplyDivide, ref string outAIFactor, ref string outDaysAccrued)
        {
            // Logger is scoped to the bond-calculation category and this entity; it is used for
            // all debug and error output and is set to null in the finally block.
            var oLoggerObj = InitializeLogger("BOND_CALCULATION", EntityID);
            oLoggerObj.LogDebugMessage("CALCULATION STARTED");
            var customerCostQuanto = 0.0;
            // nominalAmount is a shared field and the base for every percent-to-money step below
            // (amount = nominal × percent / 100).
            nominalAmount = Convert.ToDouble(nominal);
            var dCouponEnteredByUser = 0.00;
            var doesBondSink = "N";
            var sinkingFundFactor = 1.0;
            var targetCoverPrice = 0.0;
            var dPriceAmount = 0.0;
            var dDaysAccrued = 0.0;
            var outSpreadRoundingConfig = 0.0;
            var outCustRefID = string.Empty;
            var outLimit = 0.0;
            var spreadbps = 0.0;
            var outspreadUnit = 0.0;
            var outspreadType = string.Empty;
            var daysAccruedByUser = string.Empty;
            var settlementDateByUser = string.Empty;

            // An empty accrued interest becomes "0", so the later Convert calls do not throw and
            // AI per bond comes out as 0.
            _accruedInterest = string.IsNullOrEmpty(_accruedInterest) ? "0" : _accruedInterest;
            // With no direction given, the quanto step multiplies by the FX rate.
            multiplyDivide = string.IsNullOrEmpty(multiplyDivide) ? "MULTIPLY" : multiplyDivide;
            // An empty rate or exactly "0" becomes 1, which makes quanto cost equal customer cost;
            // other strings that parse to zero, such as "0.00", are not matched by this test.
            quantoFXRate = string.IsNullOrEmpty(_quantoFXRate) || (_quantoFXRate == "0") ? 1 : Convert.ToDouble(_quantoFXRate);
            // Basis-point input is divided by 100 here, so "25" becomes 0.25; the config checks
            // below may scale it again.
            marginSpread = string.IsNullOrEmpty(_spreadBPS) ? 0.0 : Convert.ToDouble(_spreadBPS) / 100;
            try
            {
                // Each config is read for this entity, so EntityID must parse as an integer or the
                // call fails into the catch block.
                useBasisPointsConfig = oConfigs.UseSpreadFromInputConfig(Convert.ToInt32(EntityID));
                spreadPercentOfPriceConfig = oConfigs.UseSpreadAsPercentConfig(Convert.ToInt32(EntityID));
                yieldDisplayDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));
                perpDateConfig = oConfigs.GetPerpetualSettlementDateConfig(Convert.ToInt32(EntityID));
                BidAskSpread_BPS_YesNoConfig = oConfigs.GetBidAskSpread_BPS_YesNoConfig(Convert.ToInt32(EntityID));
                SpreadRounding_BondCalc = oConfigs.GetSpreadRounding_BondCalc(Convert.ToInt32(EntityID));
                templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                // Bond data is looked up by product and template code; every later read uses only
                // Rows[0].
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);

                // Unless UseSpreadFromInput is Y or YES (case-insensitive), the database spread
                // lookup replaces the caller's spread.
                if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase)
                    && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The lookup fills several values through ref parameters, including the shared
                    // bondSpreadType field; its return value becomes the margin spread used in all
                    // pricing below.
                    marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig,
                             userGroupSpreadSetupConfig,
                             ELNSpreadSetupConfig,
                             bankBaseCurrency,
                             String.Empty,
                             nominalAmount.ToString(),
                             "CCY1",
                             10,
                             "", "", "", "", "BOND",
                             Convert.ToInt32(EntityID), customerBuySell, useDefaultAsBankBaseCcy, ref outSpreadRoundingConfig, ref outCustRefID, ref outLimit, ref spreadbps, ref outspreadUnit,
                             outspreadType, ref bondSpreadType);
                }
                else
                {
                    // Input-spread mode recomputes the same value as the initial assignment, so a
                    // spread set before the try block is not carried over in this mode.
                    marginSpread = string.IsNullOrEmpty(_spreadBPS) ? 0.0 : Convert.ToDouble(_spreadBPS) / 100;
                }

                // When the bid/ask config is N, the spread is scaled ×100 before pricing, for
                // example 0.25 becomes 25, which the non-percent formulas then bring back down by
                // 0.01 × 0.01.
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper().Equals("N"))
                {
                    marginSpread = marginSpread * 100;
                }

                // Currency-specific decimals take precedence; the entity-wide price rounding
                // config is used only when the currency lookup returns false.
                if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                {
                    displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                }
                // A null Prematured_YN value is treated as empty, so only a Y value in any case
                // selects the prematured branch.
                if (
                    (dtBondData.Rows[0]["Prematured_YN"] == null ? "" : dtBondData.Rows[0]["Prematured_YN"].ToString())
                        .ToUpper() == "Y")
                {
                    // Missing columns fall back to face value 100, percent-of-par quoting, clean
                    // pricing, non-sinking and a sinking fund factor of 1.
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == ""
                        ? "100"
                        : dtBondData.Rows[0]["Face_Value"].ToString();
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == ""
                        ? "Y"
                        : dtBondData.Rows[0]["Par_Quoted"].ToString();
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == ""
                        ? "CLEAN"
                        : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    doesBondSink = dtBondData.Rows[0]["Sinkable"].ToString() == ""
                        ? "N"
                        : dtBondData.Rows[0]["Sinkable"].ToString();
                    sinkingFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == ""
                        ? 1
                        : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                    // Misc5 supplies the decimal places used to round intermediate prices; it must
                    // parse as an integer, and it defaults to 8.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        yieldRounding = "8";
                    }
                    // A missing coupon rate leaves the coupon at 0, which makes the current yield
                    // 0.
                    if (dtBondData.Rows[0]["Coupon_Rate"] != null && dtBondData.Rows[0]["Coupon_Rate"].ToString() != "")
                    {
                        dCouponEnteredByUser = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    }
                    else
                    {
                        dCouponEnteredByUser = 0;
                    }

                    // A price not quoted as percent of par is converted to percent of face, for
                    // example 980 on a face of 1000 gives 98.
                    if (!isPctParQuoted.ToUpper().StartsWith("Y"))
                    {
                        redemptionValue = (redemptionValue / Convert.ToDouble(faceValue)) * 100;
                        MarketcleanPrice = (Convert.ToDouble(executionCleanPrice) / Convert.ToDouble(faceValue)) * 100;
                    }
                    else
                    {
                        MarketcleanPrice = Convert.ToDouble(executionCleanPrice);
                    }

                    // AI per bond is the caller's accrued amount as a percent of nominal: 5000 on
                    // 1,000,000 gives 0.5. A zero nominal gives Infinity or NaN from double
                    // division rather than an exception.
                    AI_Per_Bond = ((Convert.ToDouble(_accruedInterest) / Convert.ToDouble(nominalAmount)) * 100);
                    AI_Factor = AI_Per_Bond;

                    // A dirty-quoted market price has the AI stripped off so that all spread maths
                    // runs on a clean price, for example 98.5 − 0.5 = 98.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;
                    }
                    #region SPREAD
                    
                    // The margin is computed per 100 of face. In percent-of-price mode a spread of
                    // 0.25 on price 98 and face 100 gives 0.0025 × 98 × 100 / 100 = 0.245. In the
                    // other mode a spread of 25 gives 25 × 0.0001 × 98 = 0.245.
                    if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase) && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                    {
                        dPriceAmount = spreadPercentOfPriceConfig.ToUpper() == "Y"
                            ? Math.Round((Convert.ToDouble(marginSpread) / 100) * MarketcleanPrice * Convert.ToDouble(faceValue) / 100,
                                Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero)
                            : Math.Round(Convert.ToDouble(marginSpread) * 0.01 * 0.01 * MarketcleanPrice * Convert.ToDouble(faceValue) / 100,
                                Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                    }
                    else
                    {

                        // In input-spread mode the spread itself is taken as the price amount per
                        // 100.
                        dPriceAmount = Convert.ToDouble(marginSpread);
                    }

                    // Converts the per-100 margin to money: 0.245 × 1,000,000 / 100 = 2450,
                    // rounded to the display decimals.
                    dPriceAmount = Math.Round((dPriceAmount * nominalAmount) / Convert.ToDouble(100), displayDecimalRounding);
                    marginAmount = dPriceAmount;
                    #endregion

                    // The caller's raw accrued amount feeds the cost formulas; it is replaced
                    // after pricing by AI per bond × nominal / 100, which gives back the same
                    // amount before rounding.
                    accruedInterestAmount = Convert.ToDouble(_accruedInterest);

                    #region Customer Buy-Sell
                    // Any value other than BUY, in any case, takes the sell-side path.
                    if (customerBuySell.ToString().ToUpper() == "BUY")
                    {
                        if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase) && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The buy side marks the price up: 98 × (1 + 0.25 × 0.01) = 98.245.
                            // Math.Round without a midpoint argument rounds halves to even, unlike
                            // the away-from-zero rounding used for the margin.
                            CustcleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y"
                                ? Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * 0.01))),
                                    Convert.ToInt32(yieldRounding))
                                : Math.Round(
                                    Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * 0.01 * 0.01)),
                                    Convert.ToInt32(yieldRounding));
                        }
                        else
                        {
                            // In input-spread mode the spread is added in price points.
                            CustcleanPrice = MarketcleanPrice + marginSpread;
                        }

                        // Without a bank cost, cost is principal plus AI: 1,000,000 × 98.245 / 100
                        // + 5000 = 987,450. A sinkable bond with factor 0.8 scales only the
                        // principal, giving 785,960 + 5000 = 790,960.
                        if (string.IsNullOrEmpty(bankCost))
                        {
                            if (doesBondSink == "Y")
                            {
                                customerCost = (nominalAmount * CustcleanPrice / 100) * sinkingFundFactor +
                                               accruedInterestAmount;
                            }
                            else
                            {
                                customerCost = (nominalAmount * CustcleanPrice / 100) + accruedInterestAmount;
                            }
                        }
                        else
                        {
                            // With a bank cost, the customer pays bank cost plus margin, for
                            // example 985,000 + 2450 = 987,450. For sinkable bonds the margin is
                            // scaled by the factor.
                            if (doesBondSink == "Y")
                            {
                                customerCost = Convert.ToDouble(bankCost) + (marginAmount * sinkingFundFactor);
                            }
                            else
                            {
                                customerCost = Convert.ToDouble(bankCost) + (marginAmount);
                            }
                        }
                    }
                    else
                    {
                        // The sell side marks the price down: 98 × (1 − 0.0025) = 97.755.
                        if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase) && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                        {
                            CustcleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y"
                                ? Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * 0.01))),
                                    Convert.ToInt32(yieldRounding))
                                : Math.Round(
                                    Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * 0.01 * 0.01)),
                                    Convert.ToInt32(yieldRounding));
                        }
                        else
                        {
                            CustcleanPrice = MarketcleanPrice - marginSpread;
                        }
                        if (string.IsNullOrEmpty(bankCost))
                        {
                            // On the sell side the sinking factor scales principal and accrued
                            // interest together: (977,550 + 5000) × 0.8 = 786,040.
                            customerCost = ((nominalAmount * CustcleanPrice / 100) + accruedInterestAmount);
                            if (doesBondSink == "Y")
                            {
                                customerCost = customerCost * sinkingFundFactor;
                            }
                        }
                        else
                        {
                            if (doesBondSink == "Y")
                            {
                                // With a bank cost, a sell subtracts the margin instead of adding
                                // it.
                                customerCost = Convert.ToDouble(bankCost) - (marginAmount * sinkingFundFactor);
                            }
                            else
                            {
                                customerCost = Convert.ToDouble(bankCost) - (marginAmount);
                            }
                        }
                    }
                    #endregion

                    // Current yield is coupon over customer clean price: 5 / 98.245 × 100 ≈ 5.089.
                    // A zero customer price gives Infinity.
                    currentYield = 100.0 * (dCouponEnteredByUser / CustcleanPrice);

                    // The dirty price is built on the customer price, not the market price, for
                    // example 98.245 + 0.5 = 98.745.
                    dirtyPrice = CustcleanPrice + AI_Per_Bond;

                    accruedInterestAmount = AI_Per_Bond * nominalAmount / 100;


                    oLoggerObj.LogDebugMessage("AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());

                    // Any direction starting with M multiplies, and anything else divides: a cost
                    // of 987,450 at rate 1.1 gives 1,086,195 or about 897,682.
                    if (multiplyDivide.ToUpper().Trim().StartsWith("M"))
                    {
                        customerCostQuanto = customerCost * quantoFXRate;
                    }
                    else
                    {
                        customerCostQuanto = customerCost * (1 / quantoFXRate);
                    }

                    // Builds fixed-point format strings, for example a rounding value of 4 gives
                    // "{0:f4}".
                    var yieldDisplayFormat = "{0:f" + yieldDisplayDecimalRounding + "}";
                    var priceDisplayFormat = "{0:f" + displayPriceDecimalRounding + "}";
                    var spreadDisplayFormat = "{0:f" + SpreadRounding_BondCalc + "}";
                    var displayFormat = "{0:f" + displayDecimalRounding + "}";

                    #region SPREAD

                    // With Y or YES, only the reported spread is scaled ×100; pricing above used
                    // the unscaled value. With N the ×100 was applied before pricing and is not
                    // repeated here.
                    if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper().Equals("Y") || BidAskSpread_BPS_YesNoConfig.Trim().ToUpper().Equals("YES"))
                    {
                        marginSpread = marginSpread*100;
                    }

                    #endregion
                    // Prices are reported as percent of par unless Par_Quoted is exactly "N", in
                    // which case they go back to face units, for example 98.745 × 1000 / 100 =
                    // 987.45. Dirty-quoted bonds report the dirty price in the clean-price output.
                    if (isPctParQuoted != "N")
                    {
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            outCustomerCleanPrice = string.Format(priceDisplayFormat, dirtyPrice).ToString();
                        }
                        else
                        {
                            outCustomerCleanPrice = string.Format(priceDisplayFormat, CustcleanPrice).ToString();
                        }
                        outDirtyPrice = string.Format(priceDisplayFormat, dirtyPrice).ToString();
                    }
                    else
                    {
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            outCustomerCleanPrice =
                                string.Format(priceDisplayFormat,
                                    (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        }
                        else
                        {
                            outCustomerCleanPrice =
                                string.Format(priceDisplayFormat,
                                    (CustcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        }
                        outDirtyPrice = string.Format(priceDisplayFormat, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }

                    // The AI factor is written with default double formatting, not one of the
                    // display formats.
                    outAIFactor = AI_Factor.ToString();

                    #region SPREAD

                    // The spread is first rounded to the price display decimals and then formatted
                    // with the spread-specific number of decimals.
                    outMarginSpread = string.Format(spreadDisplayFormat, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();

                    #endregion

                    outCurrentYield = string.Format(yieldDisplayFormat, Math.Round(currentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));
                    outTargetCoverPrice = string.Format(priceDisplayFormat, Math.Round(targetCoverPrice, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outCustomerCost = string.Format(displayFormat, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outCustomerCostQuanto = string.Format(displayFormat, Math.Round(customerCostQuanto, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outAccruedInterest = string.Format(displayFormat, Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    // For sinkable bonds the reported margin is scaled by the factor, for example
                    // 2450 × 0.8 = 1960.
                    if (doesBondSink == "Y")
                    {
                        outMarginAmount = string.Format(displayFormat, Math.Round(dPriceAmount * sinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        outMarginAmount = string.Format(displayFormat, Math.Round(dPriceAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    // Prematured bonds skip day counting, so days accrued is reported as NC.
                    outDaysAccrued = "NC";
                    oLoggerObj.LogDebugMessage("Client clean price : " + CustcleanPrice);
                    oLoggerObj.LogDebugMessage("Customer cost : " + outCustomerCost +
                                              "| Margin Price : " + outMarginAmount +
                                              "| Customer cost (Quanto)" + outCustomerCostQuanto);
                    oLoggerObj.LogDebugMessage("CALCULATION COMPLETED" + "\n");
                    return true;
                }
                // Non-prematured bonds continue here: day counting runs first, then the same
                // pricing steps as above.
                if (dtBondData != null)
                {
                    // Empty coupon dates become the 01-Jan-1900 placeholder, which the day-count
                    // cases below treat as "no coupon schedule" and answer with zero days.
                    nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == ""
                        ? "01-Jan-1900"
                        : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                    lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == ""
                        ? "01-Jan-1900"
                        : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                    // An empty ex-dividend date, or one equal to the 1900-01-01 placeholder, falls
                    // back to the next coupon date, which makes the ex-dividend window below
                    // empty.
                    oExDivDate = dtBondData.Rows[0]["Ex_Div"].ToString() == ""
                        ? nextCouponDate
                        : (Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString()).PelroRioDate()) ==
                          ("1900-01-01 00:00:00.000").PelroRioDate()
                            ? nextCouponDate
                            : dtBondData.Rows[0]["Ex_Div"].ToString();
                    // An empty maturity falls back to the entity's perpetual settlement date
                    // config, formatted as a date string.
                    perpDate = dtBondData.Rows[0]["Maturity_Date"].ToString() == ""
                        ? perpDate.PelroRioDate()
                        : dtBondData.Rows[0]["Maturity_Date"].ToString();
                    bondMaturity = perpDate;
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == ""
                        ? "100"
                        : dtBondData.Rows[0]["Face_Value"].ToString();
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == ""
                        ? "Y"
                        : dtBondData.Rows[0]["Par_Quoted"].ToString();
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == ""
                        ? "CLEAN"
                        : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    doesBondSink = dtBondData.Rows[0]["Sinkable"].ToString() == ""
                        ? "N"
                        : dtBondData.Rows[0]["Sinkable"].ToString();
                    sinkingFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == ""
                        ? 1
                        : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);

                    daysAccruedByUser = dtBondData.Rows[0]["Days_Accrued"].ToString();
                    settlementDateByUser = dtBondData.Rows[0]["Settlement_Date"].ToString();
                    calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        yieldRounding = "8";
                    }
                    // Misc6 carries the day-count basis passed to every accrual call; it defaults
                    // to 30/360.
                    basis = dtBondData.Rows[0]["Misc6"].ToString() == ""
                        ? "30/360"
                        : dtBondData.Rows[0]["Misc6"].ToString();

                    // The cases are tested in order and the first match wins, so settlement on
                    // maturity gives zero days even when it also equals a coupon date. Every date
                    // string must parse with Convert.ToDateTime or the call fails.
                    if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity))
                    {
                        dDaysAccrued = 0;
                    }
                    else if (Convert.ToDateTime(settlementDate) ==
                             Convert.ToDateTime(nextCouponDate) || Convert.ToDateTime(settlementDate) ==
                             Convert.ToDateTime(lastCouponDate))
                    {
                        dDaysAccrued = 0;
                        getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate),
                            basis, Convert.ToDateTime(perpDate));
                    }
                    else if (Convert.ToDateTime(nextCouponDate).PelroRioDate() == "01-Jan-1900" ||
                             Convert.ToDateTime(lastCouponDate).PelroRioDate() == "01-Jan-1900")
                    {
                        dDaysAccrued = 0;
                    }
                    else if (Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate) &&
                             string.IsNullOrEmpty(nextCouponDate) == false)
                    {
                        lastCouponDate = nextCouponDate;
                        dDaysAccrued = getAccrualDays(Convert.ToDateTime(lastCouponDate),
                            Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                        getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis,
                            Convert.ToDateTime(perpDate));
                    }
                    else if (string.IsNullOrEmpty(daysAccruedByUser) ||
                             string.IsNullOrEmpty(settlementDateByUser))
                    {
                        // Inside the ex-dividend window the count runs from settlement to the next
                        // coupon and is negated, for example settlement 10-Jun with next coupon
                        // 15-Jun gives −5 under an actual-day basis.
                        if ((Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate)) &&
                            Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                        {
                            dDaysAccrued = getAccrualDays(Convert.ToDateTime(settlementDate),
                                Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) * -1;
                        }
                        else
                        {
                            dDaysAccrued = getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                            getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis,
                                Convert.ToDateTime(perpDate));
                        }
                    }
                    else
                    {
                        // User-entered days are passed to checkAccruedDays against both settlement
                        // dates and may be rewritten there; the result must be an integer string
                        // for the conversion that follows.
                        checkAccruedDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(settlementDateByUser),
                            ref daysAccruedByUser, perpDate);
                        dDaysAccrued = Convert.ToInt32(daysAccruedByUser);
                        getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis,
                            Convert.ToDateTime(perpDate));
                    }
                    // All listed preferred-style calculation types collapse to PRFD, which later
                    // makes days accrued report as NC.
                    if (calcTypDes.Trim().ToUpper().Equals("%TYPE PRFD") || calcTypDes.Trim().ToUpper().Equals("AUSSIE PFDS: %TYPE") || calcTypDes.Trim().ToUpper().Equals("MULTI-CPN PRFD: %") || calcTypDes.Trim().ToUpper().Equals("U.K. PRFD STOCK") || calcTypDes.Trim().ToUpper().Equals("PRFD/ARMS:%TYPE") || calcTypDes.Trim().ToUpper().Equals("PRFDS FIX->FLOAT") || calcTypDes.Trim().ToUpper().Equals("INDEX-LINKED FLOAT"))
                    {
                        calcTypDes = "PRFD";
                    }

                    // Unlike the prematured branch, a missing coupon rate here simply keeps the
                    // initial 0.
                    if (dtBondData.Rows[0]["Coupon_Rate"] != null && dtBondData.Rows[0]["Coupon_Rate"].ToString() != "")
                    {
                        dCouponEnteredByUser = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    }

                    oLoggerObj.LogDebugMessage("Settlement Date : " + settlementDate.PelroRioDate());
                    oLoggerObj.LogDebugMessage("Last Coupon Date : " +
                                              lastCouponDate.PelroRioDate() +
                                              "| Next Coupon Date : " + nextCouponDate.PelroRioDate() +
                                              "| Ex-dividend Date : " + oExDivDate.PelroRioDate() +
                                              "| Maturity date : " + bondMaturity.PelroRioDate());
                    oLoggerObj.LogDebugMessage("Coupon percent : " + dCouponEnteredByUser +
                                              "| Coupon frequency : " + dtBondData.Rows[0]["Coupon_Frequency"]);
                    oLoggerObj.LogDebugMessage("Day Count Convention : " + basis);
                    oLoggerObj.LogDebugMessage("Customer buy/sell : " + customerBuySell +
                                              "| Order type : " + orderType);
                    oLoggerObj.LogDebugMessage("Percent of par : " + isPctParQuoted +
                                              "| Face value : " + faceValue);
                    oLoggerObj.LogDebugMessage("Execution Clean Price" + executionCleanPrice);
                    oLoggerObj.LogDebugMessage("Spread : " + _spreadBPS);
                    oLoggerObj.LogDebugMessage("FX Rate : " + quantoFXRate +
                                              "| Multiply/Divide : " + multiplyDivide);
                }

                // From here the pricing repeats the prematured branch. Days accrued is reported
                // but does not enter the AI, which still comes only from the caller's accrued
                // amount.
                if (!isPctParQuoted.ToUpper().StartsWith("Y"))
                {
                    redemptionValue = (redemptionValue / Convert.ToDouble(faceValue)) * 100;
                    MarketcleanPrice = (Convert.ToDouble(executionCleanPrice) / Convert.ToDouble(faceValue)) * 100;
                }
                else
                {
                    MarketcleanPrice = Convert.ToDouble(executionCleanPrice);
                }
                oLoggerObj.LogDebugMessage("Days Accrued : " + dDaysAccrued);
                // Days accrued is stored in the shared daysAccrued field as well as being used for
                // the days-accrued output.
                daysAccrued = dDaysAccrued;

                AI_Per_Bond = ((Convert.ToDouble(_accruedInterest) / Convert.ToDouble(nominalAmount)) * 100);
                AI_Factor = AI_Per_Bond;

                if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                {
                    MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;
                }

                // The same two spread formulas as above apply, so both modes give 0.245 per 100
                // for a 25 bps spread on a price of 98.
                if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase) && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                {
                    dPriceAmount = spreadPercentOfPriceConfig.ToUpper() == "Y"
                        ? Math.Round((Convert.ToDouble(marginSpread) / 100) * MarketcleanPrice * Convert.ToDouble(faceValue) / 100,
                            Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero)
                        : Math.Round(Convert.ToDouble(marginSpread) * 0.01 * 0.01 * MarketcleanPrice * Convert.ToDouble(faceValue) / 100,
                            Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                }
                else
                {

                    dPriceAmount = Convert.ToDouble(marginSpread);
                }

                // The margin amount is rounded with Math.Round's default half-to-even rule at
                // display decimals.
                dPriceAmount = Math.Round((dPriceAmount * nominalAmount) / Convert.ToDouble(100), displayDecimalRounding);
                marginAmount = dPriceAmount;

                accruedInterestAmount = Convert.ToDouble(_accruedInterest);

                // The buy/sell split, bank-cost handling and sinking-factor rules match the
                // prematured branch case for case.
                if (customerBuySell.ToString().ToUpper() == "BUY")
                {
                    if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase) && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CustcleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y"
                            ? Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * 0.01))),
                                Convert.ToInt32(yieldRounding))
                            : Math.Round(
                                Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * 0.01 * 0.01)),
                                Convert.ToInt32(yieldRounding));
                    }
                    else
                    {
                        CustcleanPrice = MarketcleanPrice + marginSpread;
                    }
                    if (string.IsNullOrEmpty(bankCost))
                    {
                        if (doesBondSink == "Y")
                        {
                            customerCost = (nominalAmount * CustcleanPrice / 100) * sinkingFundFactor +
                                           accruedInterestAmount;
                        }
                        else
                        {
                            customerCost = (nominalAmount * CustcleanPrice / 100) + accruedInterestAmount;
                        }
                    }
                    else
                    {
                        if (doesBondSink == "Y")
                        {
                            customerCost = Convert.ToDouble(bankCost) + (marginAmount * sinkingFundFactor);
                        }
                        else
                        {
                            customerCost = Convert.ToDouble(bankCost) + (marginAmount);
                        }
                    }
                }
                else
                {
                    if (!useBasisPointsConfig.ToUpper().Equals("Y", StringComparison.InvariantCultureIgnoreCase) && !useBasisPointsConfig.ToUpper().Equals("YES", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CustcleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y"
                            ? Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * 0.01))),
                                Convert.ToInt32(yieldRounding))
                            : Math.Round(
                                Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * 0.01 * 0.01)),
                                Convert.ToInt32(yieldRounding));
                    }
                    else
                    {
                        CustcleanPrice = MarketcleanPrice - marginSpread;
                    }
                    if (string.IsNullOrEmpty(bankCost))
                    {
                        // The sell-side sinking factor again scales the accrued interest along
                        // with the principal, unlike the buy side.
                        customerCost = ((nominalAmount * CustcleanPrice / 100) + accruedInterestAmount);
                        if (doesBondSink == "Y")
                        {
                            customerCost = customerCost * sinkingFundFactor;
                        }
                    }
                    else
                    {
                        if (doesBondSink == "Y")
                        {
                            customerCost = Convert.ToDouble(bankCost) - (marginAmount * sinkingFundFactor);
                        }
                        else
                        {
                            customerCost = Convert.ToDouble(bankCost) - (marginAmount);
                        }
                    }
                }
                currentYield = 100.0 * (dCouponEnteredByUser / CustcleanPrice);

                dirtyPrice = CustcleanPrice + AI_Per_Bond;

                // The accrued amount is rebuilt from AI per bond so that the reported amount
                // matches the percent figure used in the dirty price.
                accruedInterestAmount = AI_Per_Bond * nominalAmount / 100;


                oLoggerObj.LogDebugMessage("AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                if (multiplyDivide.ToUpper().Trim().StartsWith("M"))
                {
                    customerCostQuanto = customerCost * quantoFXRate;
                }
                else
                {
                    // With direction D and rate 1.25, a cost of 1,000,000 becomes 800,000.
                    customerCostQuanto = customerCost * (1 / quantoFXRate);
                }

                var yieldDisplayFormat1 = "{0:f" + yieldDisplayDecimalRounding + "}";
                var priceDisplayFormat1 = "{0:f" + displayPriceDecimalRounding + "}";
                var spreadDisplayFormat1 = "{0:f" + SpreadRounding_BondCalc + "}";
                var displayFormat1 = "{0:f" + displayDecimalRounding + "}";

                #region SPREAD

                // The same one-time ×100 rule for the reported spread applies; a config value
                // other than Y, YES or N leaves the spread unscaled in both places.
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper().Equals("Y") || BidAskSpread_BPS_YesNoConfig.Trim().ToUpper().Equals("YES"))
                {
                    marginSpread = marginSpread*100;
                }

                #endregion
                // Par_Quoted values other than exactly "N" still report in percent, even when the
                // price was converted at the Y-prefix test above.
                if (isPctParQuoted != "N")
                {
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        outCustomerCleanPrice = string.Format(priceDisplayFormat1, dirtyPrice).ToString();
                    }
                    else
                    {
                        outCustomerCleanPrice = string.Format(priceDisplayFormat1, CustcleanPrice).ToString();
                    }
                    outDirtyPrice = string.Format(priceDisplayFormat1, dirtyPrice).ToString();
                }
                else
                {
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        outCustomerCleanPrice = string.Format(priceDisplayFormat1, dirtyPrice * Convert.ToDouble(faceValue) / 100).ToString();
                    }
                    else
                    {
                        outCustomerCleanPrice = string.Format(priceDisplayFormat1, (Convert.ToDouble(CustcleanPrice) * Convert.ToDouble(faceValue) / 100)).ToString();
                    }
                    outDirtyPrice = string.Format(priceDisplayFormat1, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                }

                outAIFactor = AI_Factor.ToString();

                #region SPREAD

                outMarginSpread = string.Format(spreadDisplayFormat1, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();

                #endregion

                outCurrentYield = string.Format(yieldDisplayFormat1, Math.Round(currentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));
                outTargetCoverPrice = string.Format(priceDisplayFormat1, Math.Round(targetCoverPrice, displayDecimalRounding, MidpointRounding.AwayFromZero));
                outCustomerCost = string.Format(displayFormat1, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero));
                outCustomerCostQuanto = string.Format(displayFormat1, Math.Round(customerCostQuanto, displayDecimalRounding, MidpointRounding.AwayFromZero));
                outAccruedInterest = string.Format(displayFormat1, Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));

                if (doesBondSink == "Y")
                {
                    outMarginAmount = string.Format(displayFormat1, Math.Round(dPriceAmount * sinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                else
                {
                    outMarginAmount = string.Format(displayFormat1, Math.Round(dPriceAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }

                // Preferred calculation types report NC. Other bonds report the numeric days,
                // which can be negative inside the ex-dividend window, for example "-5".
                outDaysAccrued = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : daysAccrued.ToString();
                oLoggerObj.LogDebugMessage("Client clean price : " + CustcleanPrice);
                oLoggerObj.LogDebugMessage("Customer cost : " + outCustomerCost +
                                          "| Margin Price : " + outMarginAmount +
                                          "| Customer cost (Quanto)" + outCustomerCostQuanto);
                oLoggerObj.LogDebugMessage("CALCULATION COMPLETED" + "\n");
                return true;
            }
            catch (Exception e)
            {
                // The error is logged with the product ID before being wrapped in a FaultException
                // with fault code 1000 for the service caller.
                oLoggerObj.LogErrorMessage("Error in GetAIAndCurrentYieldTSOX for Note_MasterID: " + productID + ". Please verify Instrument Data. " + e.Message);
                throw new FaultException("Error in function 'GetAIAndCurrentYieldTSOX:' " + e.Message, new FaultCode("1000"));
            }
            finally
            {
                // The finally block runs on success and on failure, so the shared config, database
                // and logger references on this instance are null afterwards and must be set again
                // before another calculation.
                oConfigs = null;
                oDBFunctions = null;
                oLoggerObj = null;
            }
        }
        #endregion
    }
}

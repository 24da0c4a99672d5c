/*
 * Prices a single client bond trade for a WCF caller. It loads per-entity settings and the bond's
 * master row, applies the client spread to the execution clean price by buy or sell side, and
 * returns prices, yields, accrued interest, margin and cost as formatted strings through the ref
 * parameters. Bonds flagged as prematured take a short path with no coupon schedule and return
 * early. All other bonds first resolve coupon dates, the day-count year length and the coupon
 * frequency, then build day-count and coupon-cash arrays from the rule schedule and pass them to
 * A360365YieldTSOX for market and client yields before yield to worst is taken. Much of the
 * working state lives in shared instance fields of the partial class, so oConfigs and oDBFunctions
 * must be set before the call, and the finally block clears them afterwards.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.ServiceModel;
namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        /// <summary>
        /// Prices one client trade from the execution clean price and a spread, and returns every
        /// figure as a formatted string through the ref parameters. The returned status string is
        /// always empty on success. Any exception is logged and rethrown as a WCF FaultException,
        /// so callers get either all outputs or a fault.
        /// </summary>
        public string GetQuoteTSOX(string productID, string baseCurrency, string templateID, string _settlementDate, double nominalAmount,
           string bankBaseCurrency, string callDays, string assumedRate, string refixIndex, string customerBuySell, string orderType, string perpCheck,
           string discountMargin, string spreadBPS, string executionCleanPrice, string EntityID, string FXRate, string accruedInterest, string multiplyDivide, string bankCost,
           ref string outYield, ref string outCurrentYield, ref string outCleanPrice, ref string outDirtyPrice, ref string outYTWCallalbe, ref string outStripYield,
           ref string outCustomerCost, ref string outMarginSpread, ref string outMarginAmount, ref string outCustomerCleanPrice, ref string outMarketCleanPrice, ref string outMarketDirtyPrice,
           ref string outAccruedInterest, ref string outYTN, ref string outYTM, ref string outMarketYield, ref string outModifiedDuration, ref string outConvexity, ref string outMarginPrice,
           ref string outTargetCoverPrice, ref string outCustomerCostQuanto, ref string outAIFactor, ref string outDaysAccrued)
        {


            // The logger is created before the try block so the catch block can still log a
            // failure against the same entity. Its debug lines trace each stage of the
            // calculation, from inputs to final outputs.
            var oLog = InitializeLogger(@"BOND_CALCULATION", EntityID);
            oLog.LogDebugMessage("CALCULATION STARTED");

            // couponRate stays 0 when the bond row has no Coupon_Rate, which makes current yield 0
            // and, for PREFSHARE, strip yield 0. quantoCustomerCost is set only after customerCost
            // is final, on either return path.
            double quantoCustomerCost = 0, couponRate = 0;
            // This is only a starting value. The entity config replaces it before any yield is
            // rounded or formatted, and it then sets the decimals of every yield output.
            int displayYieldDecimalRounding = 6;
            // This value is kept when the bond row's Coupon_Frequency is blank, and the frequency
            // switch then maps it to 2 payments a year.
            var couponFrequencyType = @"SEMIANNUAL";
            // With sinkableYN "N" and a factor of 1.0, no cost or margin figure is scaled unless
            // the bond row marks the bond as sinkable. diYRule keeps 365 for any basis name that
            // the day-count switch does not list, including "NOT DEFINED".
            var sinkableYN = @"N"; var sinkingFundFactor = 1.0; var diYRule = 365.0;
            // If customerBuySell is neither BUY nor SELL, no side branch runs, so these keep their
            // zero starting values and reach the outputs as zeros. calYield is the display-rounded
            // client yield that is shown as YTM.
            double marginPrice = 0; double targetCoverPrice = 0; double calYield = 0;
            // ydr, stripYieldDisplay and ydrw hold display-rounded copies of the current, strip
            // and worst yields. They are filled just before the outputs are formatted.
            double ydr = 0; double stripYieldDisplay = 0; double ydrw = 0;
            // An empty FX rate means no conversion, because multiplying or dividing by 1 leaves
            // the cost unchanged. This parse runs before the try block, so a non-numeric FXRate
            // throws a plain exception instead of the fault built in the catch block, and the
            // finally block does not run for it.
            var fxRate = String.IsNullOrEmpty(FXRate) ? 1.0 : Convert.ToDouble(FXRate);
            // customerCleanPrice and markCleanPrice are local snapshots of the client and market
            // clean prices. The shared fields CustcleanPrice and MarketcleanPrice are later passed
            // by ref into the yield routine, so the outputs read these copies instead.
            double customerCleanPrice = 0.0; double markCleanPrice = 0;
            // This starts at 1, but on the scheduled path the frequency switch always assigns it.
            // The prematured path never reads it.
            int couponFrequency = 1;
            // The shared settlementDate field is what the coupon-date lookup, the accrual counts
            // and the logs read. A blank value is replaced later by the server date.
            settlementDate = _settlementDate;
            try
            {
                // Normalising here means both output paths can call ToUpper on the value without
                // meeting a null. "M" multiplies the cost by the FX rate.
                multiplyDivide = string.IsNullOrEmpty(multiplyDivide) ? "M" : multiplyDivide;
                // Only the first entry of a comma-separated product list is priced.
                productID = productID.Split(',')[0];

                // All per-entity settings are read before any pricing. A non-numeric EntityID
                // fails here.
                callableBondValueConfig = oConfigs.GetCallableBondConfig(System.Convert.ToInt32(EntityID));
                firstCouponDiscountConfig = oConfigs.GetFirstCouponDiscountConfig(System.Convert.ToInt32(EntityID));
                firstCouponTypeConfig = oConfigs.GetFirstCouponTypeConfig(System.Convert.ToInt32(EntityID));
                restCouponDiscountConfig = oConfigs.GetRestCouponDiscountConfig(System.Convert.ToInt32(EntityID));
                nextCouponDiscountConfig = oConfigs.GetNextCouponDiscountConfig(System.Convert.ToInt32(EntityID));
                SGDCaseConfig = oConfigs.GetSGDCaseConfig(System.Convert.ToInt32(EntityID));
                advancedSpreadRulesConfig = oConfigs.GetAdvacnedSpreadRulesConfig(System.Convert.ToInt32(EntityID));
                userGroupSpreadSetupConfig = oConfigs.GetUserGroupSpreadSetupConfig(System.Convert.ToInt32(EntityID));
                ELNSpreadSetupConfig = oConfigs.GetELNSpreadSetupConfig(System.Convert.ToInt32(EntityID));
                // This sets the decimal places for every yield shown, including the "{0:fN}" yield
                // format string built near each return.
                displayYieldDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(System.Convert.ToInt32(EntityID));
                perpDateConfig = oConfigs.GetPerpetualSettlementDateConfig(System.Convert.ToInt32(EntityID));

                // A value of Y or YES makes the spread an additive price amount throughout. Any
                // other value makes it a percentage of price, and on scheduled bonds it also takes
                // the spread from the special spread lookup instead of from spreadBPS.
                useBasisPointsConfig = oConfigs.UseSpreadFromInputConfig(System.Convert.ToInt32(EntityID));
                useDefaultAsBankBaseCcy = oConfigs.GetBankBaseCcyConfig(System.Convert.ToInt32(EntityID));
                // A value of "N" here triggers a pair of steps on the spread: a multiply by 100 on
                // input and a divide by 100 before output.
                BidAskSpread_BPS_YesNoConfig = oConfigs.GetBidAskSpread_BPS_YesNoConfig(System.Convert.ToInt32(EntityID));
                // This count of decimals is used twice: to round the incoming spread, and as the
                // precision of the spread output format.
                SpreadRounding_BondCalc = oConfigs.GetSpreadRounding_BondCalc(System.Convert.ToInt32(EntityID));

                // The spread is rounded to the entity's spread precision before any scaling. An
                // empty or non-numeric spreadBPS fails here and ends the call with a fault.
                spreadBPS = Math.Round(Convert.ToDouble(spreadBPS), SpreadRounding_BondCalc, MidpointRounding.AwayFromZero).ToString();

                // An empty product ID skips these lookups. The rounding fields and templateName
                // then keep whatever values the instance already holds.
                if (productID != "")
                {
                    // The currency's own decimal places win, and the entity price setting is the
                    // fallback. Display price precision always comes from the entity.
                    if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                    {
                       // When the currency has no configured decimals, the entity's display price
                       // rounding also serves as the precision for money amounts.
                       displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(System.Convert.ToInt32(EntityID));
                    }
                    // templateName later selects the PREFSHARE rules for accrued interest, strip
                    // yield and the first dividend.
                    templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                    displayPriceDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(System.Convert.ToInt32(EntityID));
                }
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
                {
                    // When the bid/ask spread is not given in basis points, the input is scaled up
                    // by 100 here and scaled back down by 100 just before output. For example,
                    // 0.25 becomes 25 here, becomes 0.25 in marginSpread after the /100 below, and
                    // is shown as 0.25. Both steps must change together.
                    spreadBPS = (Convert.ToDouble(spreadBPS) * 100).ToString();
                }
                // Loads the bond master row for the first product, with the template name
                // narrowing the lookup. Every bond column read below comes from Rows[0] of this
                // table.
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);

                // Rows[0] is read without a count check, so an unknown product throws here and
                // ends in the catch block as fault 1000.
                oLog.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());
                
                // A blank currency falls back to the bond's own currency, and a blank bank base
                // currency falls back to that.
                if (baseCurrency == "")
                {
                    // The currency decimals were already looked up before this fallback, using the
                    // caller's value. The fallback reaches the CAD test and, through
                    // bankBaseCurrency, the special spread lookup and the CAD yield flag.
                    baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                }
                if (bankBaseCurrency == "")
                {
                    // bankBaseCurrency feeds two later steps: the CAD ACT/ACT flag passed to the
                    // yield calls, and the special spread lookup.
                    bankBaseCurrency = baseCurrency;
                }

                var productStatus = string.Empty;
                // These are the four composite format strings for yields, prices, spread and
                // money. Each return path fills them from the configured decimals.
                string yield1, cp, spread, cst;

                // Prematured bonds take a short path with no coupon schedule. Only prices, accrued
                // interest, margin, cost and current yield are computed; the yield fields return
                // "NC" and duration/convexity return "0". This branch returns before any schedule
                // or coupon-date lookup.
                if ((dtBondData.Rows[0]["Prematured_YN"] == null ? "" : dtBondData.Rows[0]["Prematured_YN"].ToString()).ToUpper() == "Y")
                {
                    // A blank face value means 100, so face-value scaling has no effect.
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();

                    // A blank Par_Quoted means percent of par, so prices are used as given, with
                    // no face-value scaling on input.
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == "" ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
                    // Redemption defaults to 100 percent of par. It is converted together with the
                    // prices when the bond is not par-quoted.
                    redemptionValue = System.Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString() == "" ? "100" : dtBondData.Rows[0]["Redem_Val"].ToString());
                    // A blank price convention means clean. Only a value of DIRTY, compared
                    // ignoring case and surrounding spaces, removes accrued interest from the
                    // execution price.
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    // Only an exact "Y" marks the bond as sinkable in the cost and margin branches
                    // below; a lower-case "y" does not.
                    sinkableYN = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                    sinkingFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1.0 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                    
                    // Misc5 supplies the yield precision as text. It is converted with
                    // Convert.ToInt32 at each use, so it must hold a whole number.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        // Eight decimals are used for yields and margins when the bond row sets
                        // none.
                        yieldRounding = "8";
                    }
                    
                    // Both branches divide by 100, so on this path the input spread is used
                    // whatever the basis-point setting. For example, spreadBPS "25" gives
                    // marginSpread 0.25.
                    if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        marginSpread = string.IsNullOrEmpty(spreadBPS) ? 0.0 : Convert.ToDouble(spreadBPS) / 100;
                    
                    }
                    else
                    {
                        marginSpread = string.IsNullOrEmpty(spreadBPS) ? 0.0 : Convert.ToDouble(spreadBPS) / 100;
                    }
                    // Accrued interest as a percent of nominal, e.g. 1250 / 100000 * 100 = 1.25.
                    // AI_Factor keeps this percent form even though AI_Per_Bond is later
                    // re-expressed per face value. A nominal of zero gives Infinity or NaN, not an
                    // exception.
                    AI_Per_Bond = Convert.ToDouble(accruedInterest) / Convert.ToDouble(nominalAmount) * 100;
                    AI_Factor = AI_Per_Bond;
                    // This holds the caller's accrued amount until a side branch recomputes it
                    // from AI_Per_Bond. With neither side matched, it stays the raw input.
                    accruedInterestAmount = Convert.ToDouble(accruedInterest);
                    if (!isPctParQuoted.ToUpper().StartsWith("Y"))
                    {
                        // Non-par-quoted prices and redemption are turned into percent of par,
                        // e.g. 985 on face 1000 gives 98.5.
                        redemptionValue = redemptionValue / Convert.ToDouble(faceValue) * 100;
                        // The execution price is scaled in the same way as redemption. For
                        // example, an execution price of 985 on face 1000 gives 98.5.
                        MarketcleanPrice = Convert.ToDouble(executionCleanPrice) / Convert.ToDouble(faceValue) * 100;
                    }
                    else
                    {
                        // Par-quoted execution prices are already in percent of par and are used
                        // as they are.
                        MarketcleanPrice = Convert.ToDouble(executionCleanPrice);
                    }
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;
                    }
                    // Side matching ignores case. Any other value leaves the client price, margin
                    // and cost with the values they held before.
                    if (customerBuySell.ToUpper() == "BUY")
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // Percentage markup: the spread is a percent of price. For example,
                            // 98.5 * (1 + 0.25 * 0.01) = 98.74625 before rounding to
                            // displayPriceDecimalRounding.
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01))), displayPriceDecimalRounding);
                        }
                        else
                        {
                            // Basis-point mode adds the spread in price points, e.g. 98.5 + 0.25 =
                            // 98.75.
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) + marginSpread), displayPriceDecimalRounding);
                        }
                        // These snapshots are taken before anything else can change the shared
                        // price fields.
                        customerCleanPrice = CustcleanPrice;
                        markCleanPrice = MarketcleanPrice;
                        // Accrued interest is re-expressed per unit of face value, e.g. 1250 /
                        // 100000 * 1000 = 12.5 for face 1000. From here on, AI_Per_Bond is in face
                        // units, not percent, and the dirty prices below add it to a
                        // percent-of-par clean price.
                        AI_Per_Bond = Convert.ToDouble(accruedInterest) / Convert.ToDouble(nominalAmount) * Convert.ToDouble(faceValue);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // Margin per 100 face. With spreadPercentOfPriceConfig Y: 0.25 / 100 *
                            // 98.5 * 100 / 100 = 0.24625. Otherwise the spread is read as basis
                            // points: 0.25 * 0.0001 * 98.5 * 100 / 100 = 0.0024625.
                            marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ?
                                Math.Round(Convert.ToDouble(marginSpread) / 100 * markCleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero) :
                                Math.Round(Convert.ToDouble(marginSpread) * 0.01 * 0.01 * markCleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // In basis-point mode the spread is already a price amount per 100 of
                            // face, so it becomes the margin before nominal scaling. For example,
                            // 0.25 on 100000 gives 250.
                            marginPrice = marginSpread;
                        }
                        // Scales the margin to the trade nominal, e.g. 0.24625 * 100000 / 100 =
                        // 246.25. The result is rounded to the currency's decimal places.
                        marginPrice = Math.Round(marginPrice * nominalAmount / Convert.ToDouble(100.0), displayDecimalRounding);
                        // marginAmount and marginPrice carry the same value. Only sinkable bonds
                        // scale them differently when they are output.
                        marginAmount = marginPrice;
                        // Both dirty prices add per-face accrued to a percent-of-par clean price.
                        // For face 100 the units agree, for example 98.75 + 1.25 = 100.
                        MarketDirtyPrice = MarketcleanPrice + AI_Per_Bond;
                        // The client dirty price is built from the already rounded client clean
                        // price and then rounded again to price decimals.
                        dirtyPrice = CustcleanPrice + AI_Per_Bond;
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                        // Converting back to currency returns the caller's accrued amount, now
                        // rounded to currency places. For example, 12.5 * 100000 / 1000 = 1250.
                        accruedInterestAmount = Math.Round(AI_Per_Bond * Convert.ToDouble(nominalAmount) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(AI_Per_Bond * Convert.ToDouble(nominalAmount) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        if (string.IsNullOrEmpty(bankCost))
                        {
                            if (sinkableYN == "Y")
                            {
                                // Buy cost when no bank cost is given: nominal * clean% + accrued.
                                // For example, 100000 * 98.74625 / 100 + 1250 = 99996.25. Here the
                                // sinking-fund factor scales only the principal part.
                                customerCost = Convert.ToDouble(nominalAmount) * customerCleanPrice / 100 * sinkingFundFactor + accruedInterestAmount;
                            }
                            else
                            {
                                // Non-sinkable buy cost with no bank cost: for example, 100000 *
                                // 98.75 / 100 + 1250 = 100000.
                                customerCost = Convert.ToDouble(nominalAmount) * customerCleanPrice / 100 + accruedInterestAmount;
                            }
                        }
                        else
                        {
                            if (sinkableYN == "Y")
                            {
                                // When a bank cost is supplied, the client cost is that cost plus
                                // the margin. A buy adds the margin and a sell subtracts it.
                                customerCost = Convert.ToDouble(bankCost) + marginPrice * sinkingFundFactor;
                            }
                            else
                            {
                                // For example, a bank cost of 99750 plus a margin of 250 gives
                                // 100000.
                                customerCost = Convert.ToDouble(bankCost) + marginPrice;
                            }
                        }

                    }
                    else if (customerBuySell.ToUpper() == "SELL")
                    {
                        // The sell branch mirrors the buy branch, with the spread taken off the
                        // price instead of added to it.
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // Percentage markdown: for example, 98.5 * (1 - 0.25 * 0.01) =
                            // 98.25375 before rounding to price decimals.
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01))), displayPriceDecimalRounding);
                        }
                        else
                        {
                            // Basis-point mode subtracts the spread in price points, for example
                            // 98.5 - 0.25 = 98.25.
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) - marginSpread), displayPriceDecimalRounding);
                        }
                        customerCleanPrice = CustcleanPrice;
                        markCleanPrice = MarketcleanPrice;
                        // This is the same per-face accrued as on the buy side, for example 1250 /
                        // 100000 * 1000 = 12.5.
                        AI_Per_Bond = Convert.ToDouble(accruedInterest) / Convert.ToDouble(nominalAmount) * (Convert.ToDouble(faceValue));
                        oLog.LogDebugMessage("AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                        // The market dirty price is not rounded here, while the client dirty price
                        // on the next lines is.
                        MarketDirtyPrice = MarketcleanPrice + AI_Per_Bond;
                        dirtyPrice = CustcleanPrice + AI_Per_Bond;
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);

                        // This second rounding, to yieldRounding, is applied to the already
                        // price-rounded value, so the displayed sell dirty price carries the
                        // coarser of the two precisions.
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);


                        // The accrued amount goes back to currency, for example 100000 * 12.5 /
                        // 1000 = 1250.
                        accruedInterestAmount = Math.Round((Convert.ToDouble(nominalAmount) * AI_Per_Bond) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);

                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // These are the same two margin formulas as on the buy side, based on
                            // the unrounded market clean price.
                            marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? Math.Round(Convert.ToDouble(marginSpread) / 100 * markCleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero) : Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01 * markCleanPrice * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginPrice = marginSpread;
                        }
                        // The sell margin is scaled to the nominal in the same way, for example
                        // 0.24625 * 100000 / 100 = 246.25.
                        marginPrice = Math.Round(marginPrice * nominalAmount / Convert.ToDouble(100.0), displayDecimalRounding);
                        marginAmount = marginPrice;
                        if (string.IsNullOrEmpty(bankCost))
                        {
                            // Sell cost with no bank cost is the nominal times the client clean
                            // percent plus accrued, for example 100000 * 98.25 / 100 + 1250 =
                            // 99500.
                            customerCost = Convert.ToDouble(nominalAmount) * customerCleanPrice / 100 + accruedInterestAmount;
                            if (sinkableYN == "Y")
                            {
                                // On the sell side the sinking-fund factor scales the whole cost,
                                // accrued interest included. The buy side scales only the
                                // principal.
                                customerCost = customerCost * sinkingFundFactor;
                            }
                        }
                        else
                        {
                            if (sinkableYN == "Y")
                            {
                                customerCost = Convert.ToDouble(bankCost) - marginPrice * sinkingFundFactor;
                            }
                            else
                            {
                                // With a bank cost, the sell side takes the margin off, for
                                // example 100000 - 250 = 99750.
                                customerCost = Convert.ToDouble(bankCost) - marginPrice;
                            }

                        }
                        // customerPrice adds an accrued amount in currency to a percent-of-par
                        // price. It is a shared field, and no ref output reads it here.
                        customerPrice = Math.Round(((customerCleanPrice + accruedInterestAmount)), displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                    }
                    
                    // In basis-point mode the spread was divided by 100 on input, so it is
                    // multiplied back for display. For example, 0.25 becomes 25.
                    if (useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES")
                    {
                        marginSpread = marginSpread * 100;
                    }
                    if (multiplyDivide.ToUpper().StartsWith("M"))
                    {
                        // "M" (the default when empty) multiplies the cost by the FX rate, and any
                        // other value divides by it. An empty FX rate means 1. A rate of 0 on the
                        // divide path gives Infinity.
                        quantoCustomerCost = customerCost * fxRate;
                    }
                    else
                    {
                        // The divide path: for example, a cost of 100000 at a rate of 1.25 gives
                        // 80000.
                        quantoCustomerCost = customerCost * (1 / fxRate);
                    }

                    // Builds composite format strings such as "{0:f6}" from the configured decimal
                    // places.
                    yield1 = "{0:f" + (displayYieldDecimalRounding).ToString() + "}";
                    // Prices use the entity's price decimals.
                    cp = "{0:f" + (displayPriceDecimalRounding).ToString() + "}";
                    // The spread format uses SpreadRounding_BondCalc decimals, while the value it
                    // formats is first rounded to money decimals.
                    spread = "{0:f" + (SpreadRounding_BondCalc).ToString() + "}";
                    // Money amounts (cost, margin and accrued) use the currency decimals chosen at
                    // the start.
                    cst = "{0:f" + (displayDecimalRounding).ToString() + "}";
                    
                    if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
                    {
                        marginSpread = marginSpread / 100.0;
                    }
                    // Outputs are in percent of par unless the flag is exactly "N". Face-value
                    // conversion elsewhere tests StartsWith("Y"), so a flag that is neither "N"
                    // nor Y-prefixed is converted on input but not on output.
                    if (isPctParQuoted != "N")
                    {
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            // For dirty-quoted bonds the customer "clean" output carries the dirty
                            // price.
                            outCustomerCleanPrice = string.Format(cp, dirtyPrice).ToString();
                        }
                        else
                        {
                            outCustomerCleanPrice = string.Format(cp, customerCleanPrice).ToString();
                        }

                        // On this branch the market prices are shown in percent of par.
                        outMarketCleanPrice = string.Format(cp, markCleanPrice).ToString();
                        outMarketDirtyPrice = string.Format(cp, MarketDirtyPrice).ToString();
                        outTargetCoverPrice = string.Format(cp, targetCoverPrice).ToString();
                        outDirtyPrice = string.Format(cp, dirtyPrice).ToString();
                    }
                    else
                    {
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            // Percent-of-par values are turned back into price per face. For
                            // example, 98.75 * 1000 / 100 = 987.5.
                            outCustomerCleanPrice = string.Format(cp, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        }
                        else
                        {
                            outCustomerCleanPrice = string.Format(cp, (customerCleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        }

                        outMarketCleanPrice = string.Format(cp, (markCleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outMarketDirtyPrice = string.Format(cp, (MarketDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outTargetCoverPrice = string.Format(cp, (targetCoverPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outDirtyPrice = string.Format(cp, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }

                        // On the prematured path, Coupon_Rate is read only here, just before
                        // current yield needs it.
                        if (dtBondData.Rows[0]["Coupon_Rate"] != null && dtBondData.Rows[0]["Coupon_Rate"].ToString() != "")
                            couponRate = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    // Current yield = 100 * coupon / client clean price. For example, coupon 5 at
                    // 98.75 gives 5.063291. A zero clean price gives Infinity.
                    currentYield = Math.Round((100 * couponRate) / customerCleanPrice, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                    // Rounding an already rounded value to the same precision leaves it unchanged.
                    // ydr is the value the output formats.
                    ydr = Math.Round(Convert.ToDouble(currentYield), displayYieldDecimalRounding, MidpointRounding.AwayFromZero);
                    // The accrued factor is sent unformatted, as the percent of nominal worked out
                    // at the start of this path.
                    outAIFactor = AI_Factor.ToString();
                    // The prematured path reports "NC" for every schedule-based yield and "0" for
                    // duration and convexity.
                    outYTWCallalbe = "NC";

                    // The cost is rounded with away-from-zero midpoints before formatting, so the
                    // format string adds no further rounding of its own.
                    outCustomerCost = (string.Format(cst, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                    // By this point marginSpread is back on its input scale, after the multiply
                    // and divide steps on the spread.
                    outMarginSpread = (string.Format(spread, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                    outStripYield = "NC";
                    outYTM = "NC";
                    outCurrentYield = (string.Format(yield1, Math.Round(ydr, displayYieldDecimalRounding, MidpointRounding.AwayFromZero))).ToString();

                    outMarketYield = "NC";

                    outModifiedDuration = "0";
                    outConvexity = "0";
                    // The FX-converted cost uses the same money format as the cost itself.
                    outCustomerCostQuanto = (string.Format(cst, Math.Round(quantoCustomerCost, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                    outAccruedInterest = (string.Format(cst, Math.Round(accruedInterestDisplay, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();

                    if (sinkableYN == "Y")
                    {
                        // Sinkable bonds scale both margin outputs by the sinking-fund factor, for
                        // example 250 * 0.5 = 125.
                        outMarginAmount = (string.Format(cst, Math.Round((marginAmount * sinkingFundFactor), displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                        outMarginPrice = string.Format(cst, Math.Round((marginPrice * sinkingFundFactor), displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        outMarginAmount = (string.Format(cst, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                        outMarginPrice = string.Format(cst, Math.Round(marginPrice, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    // This path has no accrual day count, so the days output is "NC".
                    outDaysAccrued = "NC";
                    oLog.LogDebugMessage("Client clean price : " + outCustomerCleanPrice + "| Interbank Clean Price : " + outMarketCleanPrice + "| Market Dirty Price : " +
                        outMarketDirtyPrice);
                    oLog.LogDebugMessage("Client yield : " + outYTM + "| Current yield : " + currentYield.ToString() + "| Market yield : " + outMarketYield);
                    oLog.LogDebugMessage("Customer cost : " + outCustomerCost + "| Margin Price : " + outMarginPrice + "| Customer cost (Quanto)" + outCustomerCostQuanto);
                    oLog.LogDebugMessage("CALCULATION COMPLETED\n");
                    // The returned status is empty. The finally block still clears the shared
                    // objects after this return.
                    return productStatus;
                }
                // From here on the bond has a coupon schedule. A blank face value again means 100.
                faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();
                if (faceValue.ToString() == "")
                {
                    faceValue = "100";
                }
                DOFC = faceValue;
                // couponType is set from the row, but the later floating and fixed tests read the
                // CouponType column directly.
                couponType = dtBondData.Rows[0]["CouponType"].ToString() == "" ? "FIXED" : dtBondData.Rows[0]["CouponType"].ToString();
                // FFTYN is set to "N" here.
                FFTYN = "N";

                // Maturity stays as stored text. A blank value marks a bond with no maturity, for
                // which perpDate later takes the configured perpetual date.
                bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();
                if (settlementDate == "")
                {
                    // A blank settlement date defaults to today's server date.
                    settlementDate = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime().PelroRioDate();
                }
                // This writes "0" into the cached row itself, so any later reader of this row sees
                // a numeric minimum investment.
                if (dtBondData.Rows[0]["Minimum_Investment_Amount"].ToString() == "")
                {
                    dtBondData.Rows[0]["Minimum_Investment_Amount"] = "0";
                }
                if (dtBondData != null)
                {
                    // 01-Jan-1900 is the sentinel for a missing coupon date. Convert.ToDateTime
                    // parses it in the checks that follow.
                    nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                    lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                    // Coupon dates are re-fetched when either date is missing (the 01-Jan-1900
                    // sentinel) or settlement is already past the stored next coupon.
                    if (Convert.ToDateTime(nextCouponDate).PelroRioDate() == "01-Jan-1900" || Convert.ToDateTime(lastCouponDate).PelroRioDate() == "01-Jan-1900" || (Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate)))
                    {
                        // The lookup receives the coupon, call, put, par, workout, worst and
                        // record fields by ref. The next call, put and workout values are replaced
                        // from the bond row just after, while nextParDate, lastCallDate and
                        // recordDate keep whatever the lookup leaves in them.
                        if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                        {
                            // A status of "N" leaves the fetched dates unused, so the stored bond
                            // dates stay in place.
                            if (oStatus.ToUpper() == "N")
                            {
                                if (FFTYN == "N")
                                {

                                }
                            }
                            else if (nextCouponDate != "" || lastCouponDate != "")
                            {
                                // Fetched dates are written into the cached row, so later reads of
                                // the row agree with the local date strings.
                                dtBondData.Rows[0]["Next_Coupon_Date"] = nextCouponDate;
                                dtBondData.Rows[0]["Last_Coupon_Date"] = lastCouponDate;
                                // The ex-dividend date is set to the next coupon, so there is no
                                // ex-dividend window before it.
                                oExDivDate = nextCouponDate;
                            }
                        }
                        else
                        {
                            // When the lookup fails, the row dates are blanked. The local date
                            // strings keep their earlier values.
                            dtBondData.Rows[0]["Next_Coupon_Date"] = "";
                            dtBondData.Rows[0]["Last_Coupon_Date"] = "";
                        }
                    }
                    else
                    {

                        // These lines re-read the same row values and apply the 1900 sentinel
                        // again for blanks.
                        nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                        lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                        // An empty or 1900 ex-dividend date falls back to the next coupon date, so
                        // there is no ex-div window before the coupon.
                        oExDivDate = dtBondData.Rows[0]["Ex_Div"].ToString() == ""
                            ? nextCouponDate : Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString()).PelroRioDate() == "1900-01-01 00:00:00.000".PelroRioDate()
                            ? nextCouponDate : dtBondData.Rows[0]["Ex_Div"].ToString();
                    }
                    // Call, put and workout dates come from the bond row with the same sentinel.
                    // Blank prices stay as empty strings.
                    nextCallDate = dtBondData.Rows[0]["Next_Call_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Call_Date"].ToString();
                    nextPutDate = dtBondData.Rows[0]["Next_Put_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Put_Date"].ToString();
                    nextWorkoutDate = dtBondData.Rows[0]["Workout_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Workout_Date"].ToString();
                    nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Price"].ToString();
                    nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Price"].ToString();
                    nextWorkoutPrice = dtBondData.Rows[0]["Workout_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Price"].ToString();
                    // These use the same defaults as the prematured path.
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == "" ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
                    redemptionValue = System.Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString() == "" ? "100" : dtBondData.Rows[0]["Redem_Val"].ToString());
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    // A blank day-count basis means 30/360, which gives a 360-day year in the
                    // switch below.
                    basis = dtBondData.Rows[0]["Misc6"].ToString() == "" ? "30/360" : dtBondData.Rows[0]["Misc6"].ToString();
                    // The penultimate coupon date drives the last-period tests. The 1900 sentinel
                    // turns them off.
                    penultimateCpnDate = dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString();
                    // Value_Date stands in as the issue date for the first-period test.
                    issueDate = dtBondData.Rows[0]["Value_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Value_Date"].ToString();
                    // calcTypDes is compared exactly with the Australian and New Zealand names,
                    // but upper-cased when compared with STREET CONV FIXED.
                    calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                    sinkableYN = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                    sinkingFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1.0 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);

                    if (issueDate != "01-Jan-1900" && lastCouponDate != "01-Jan-1900")
                    {
                        // For example, an issue date of 1 Mar and a last coupon of 3 Mar differ by
                        // 2 days, so the first-period flag is set.
                        TimeSpan check = Convert.ToDateTime(lastCouponDate) - Convert.ToDateTime(issueDate);
                        // The bond counts as being in its first period when the last coupon date
                        // lies within 4 days either side of the issue date.
                        if (check.Days > -5 && check.Days < 5)
                        {
                            blnIsFirstPeriod = true;
                        }
                    }
                    else
                    {
                        // If both dates are known but the gap is 5 days or more, the flag keeps
                        // whatever value the instance already held.
                        blnIsFirstPeriod = false;
                    }

                    // In the final ACT/ACT period, CAD and the Australian/New Zealand ex-div
                    // conventions set the last-period flag. CAD also switches the basis to ACT/365
                    // for all later day counts.
                    if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(penultimateCpnDate) != "01-Jan-1900" && 
                        penultimateCpnDate.ToString() != "" && Convert.ToDateTime(penultimateCpnDate) <= Convert.ToDateTime(settlementDate) && basis.ToUpper() == "ACT/ACT")
                    {
                        // For example, a CAD ACT/ACT bond settling after its penultimate coupon
                        // ends up with basis ACT/365 and a 365-day year.
                        if (baseCurrency == "CAD" || calcTypDes == "AUSTRALIA:EX-DIV" || calcTypDes == "NEW ZEALAND:EX-DIV")
                        {
                            if (baseCurrency == "CAD")
                            {
                                basis = "ACT/365";
                            }
                            blnAusCanadaLastPeriodFlag = true;
                        }
                    }

                    if (nextCouponDate == "" || lastCouponDate == "")
                    {
                        // errorText is only recorded here; the calculation carries on.
                        errorText = "Please import schedule for selected bond";
                    }
                    
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        yieldRounding = "8";
                    }
                    // assumedRateYN is taken from VariablePriceYN as stored.
                    assumedRateYN = dtBondData.Rows[0]["VariablePriceYN"].ToString();
                    if (dtBondData.Rows[0]["Coupon_Rate"] != null && dtBondData.Rows[0]["Coupon_Rate"].ToString() != "")
                        couponRate = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    // A blank frequency keeps the SEMIANNUAL default.
                    if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() != null && dtBondData.Rows[0]["Coupon_Frequency"].ToString() != "")
                        couponFrequencyType = dtBondData.Rows[0]["Coupon_Frequency"].ToString();
                    // The whole rule schedule is loaded once and filtered several times below: for
                    // the coupon roll, for the coupon and cash-flow rows, and for the rows up to
                    // the next par date.
                    dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);

                    // When settlement lands exactly on a coupon date that is not maturity, the
                    // period rolls forward. The old next date becomes the last date, and the new
                    // next date is read from the schedule row starting on it. The value comes from
                    // column position 4 of that row, so the schedule's column order must keep the
                    // period end there. If no row matches, indexing [0] throws, and the trade
                    // fails with a fault.
                    if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate) && Convert.ToDateTime(settlementDate) != Convert.ToDateTime(bondMaturity))
                    {
                        // For example, settling on 15 Jun when that is the next coupon makes 15
                        // Jun the last coupon, and the next coupon moves to the end of the period
                        // that starts on 15 Jun.
                        lastCouponDate = nextCouponDate;
                        nextCouponDate = dtRuleSchedule.Select("[Period Start Date] = '" + nextCouponDate + "'")[0].ItemArray[4].ToString();
                        oExDivDate = nextCouponDate;

                    }
                    // These logs record every input to the yield calculation, so that a single
                    // quote can be traced.
                    oLog.LogDebugMessage("Settlement Date : " + settlementDate.PelroRioDate());
                    oLog.LogDebugMessage("Last Coupon Date : " + lastCouponDate.PelroRioDate() + "| Next Coupon Date : " + nextCouponDate.PelroRioDate() + "| Ex-dividend Date : " + oExDivDate.PelroRioDate() +
                        "| Maturity date : " + bondMaturity.PelroRioDate());
                    oLog.LogDebugMessage("Coupon type : " + couponType + "| Coupon percent : " + couponRate.ToString() + "| Coupon frequency : " +
                        dtBondData.Rows[0]["Coupon_Frequency"].ToString());
                    oLog.LogDebugMessage("Day Count Convention : " + basis);
                    oLog.LogDebugMessage("Customer buy/sell : " + customerBuySell);
                    oLog.LogDebugMessage("Percent of par : " + isPctParQuoted +
                        "| Face value : " + faceValue + "| Redemption value : " + dtBondData.Rows[0]["Redem_Val"].ToString());
                    oLog.LogDebugMessage("Execution Clean Price" + executionCleanPrice);
                    oLog.LogDebugMessage("Spread : " + spreadBPS);
                    oLog.LogDebugMessage("Accrued Interest : " + accruedInterest);
                    oLog.LogDebugMessage("FX Rate : " + FXRate + "| Multiply/Divide : " + multiplyDivide);

                    // This is the same par-quote conversion as on the prematured path.
                    // MarketcleanPrice is the shared field that the yield routine later receives
                    // by ref.
                    if (!isPctParQuoted.ToUpper().StartsWith("Y"))
                    {
                        redemptionValue = redemptionValue / Convert.ToDouble(faceValue) * 100;
                        MarketcleanPrice = Convert.ToDouble(executionCleanPrice) / Convert.ToDouble(faceValue) * 100;
                    }
                    else
                    {
                        MarketcleanPrice = Convert.ToDouble(executionCleanPrice);
                    }
                    if (!(lastCouponDate == ""))
                    {
                        TimeSpan result = Convert.ToDateTime(settlementDate.PelroRioDate()) - Convert.ToDateTime(lastCouponDate.PelroRioDate());
                    }
                    // Maps the day-count name to the year length used in yields. The ACT/ACT
                    // variants use 1, presumably read as actual-period mode by the yield routine.
                    // Unknown or "NOT DEFINED" bases keep the initial 365. The match is on the
                    // upper-cased name, but the ACT/ACT checks further down compare
                    // case-sensitively.
                    switch (basis.ToUpper())
                    {
                        case "ACT/ACT":
                        case "ACT/ACT NON-EOM":
                        case "ACT/ACT NONEOM":
                        case "ICMA ACT/ACT":
                        case "ACT/ACT(ICMA)":
                            {
                                diYRule = 1;
                                break;
                            }

                        case "ACT/365":
                        case "30/ACT":
                        case "ACT/ACT(ISDA)":
                        case "ISDA ACT/ACT":
                        case "30/365":
                        case "ACT/365 NON-EOM":
                        case "ACT/365 NONEOM":
                        case "NL/365":
                            {
                                diYRule = 365;
                                break;
                            }

                        // The 30/360 family and the ACT/360 names share a 360-day year.
                        case "30/360":
                        case "30E/360":
                        case "30U/360 EOM":
                        case "30/360 EOM":
                        case "ISMA-30/360":
                        case "ISMA-30/360 NONEOM":
                        case "30E/360 NONEOM":
                        case "ISMA-30/360 NON-EOM":
                        case "30E/360 NON-EOM":
                        case "30E/360(ISDA)":
                        case "ACT/360 NON-EOM":
                        case "ACT/360 NONEOM":
                        case "ACT/360":
                        case "GERMAN:30/360":
                        case "30/360(ISDA)":
                        case "30U/360":
                        case "30U/360 NONEOM":
                        case "30/360 NON-EOM":
                        case "30/360 NONEOM":
                        case "30U/360 NON-EOM":
                        case "ISDA-30/360":
                            {
                                diYRule = 360;
                                break;
                            }

                        // 1/1 uses an average year of 365.25 days.
                        case "1/1":
                            {
                                diYRule = 365.25;
                                break;
                            }


                        case "ACT/364":
                            {
                                diYRule = 364;
                                break;
                            }

                        // The business-day basis and ACT/252 use a 252-day year.
                        case "BUS/252":
                        case "ACT/252":
                            {
                                diYRule = 252;
                                break;
                            }
                        case "ACT/ACT AFB":
                        case "AFB ACT/ACT":
                            {
                                // The AFB ACT/ACT variants take the year length from the shared
                                // DiY field.
                                diYRule = DiY;
                                break;
                            }

                        case "NOT DEFINED":
                            break;
                        default:
                            break;
                    }

                    // Unknown or blank frequencies default to semiannual (2). Annual is 1.
                    switch (couponFrequencyType.Trim().ToUpper())
                    {
                        case "QUARTERLY":
                            {
                                couponFrequency = 4;
                                break;
                            }

                        case "MONTHLY":
                            {
                                couponFrequency = 12;
                                break;
                            }

                        case "SEMIANNUAL":
                            {
                                couponFrequency = 2;
                                break;
                            }

                        case "ANNUAL":
                            {
                                couponFrequency = 1;
                                break;
                            }

                        default:
                            {
                                couponFrequency = 2;
                                break;
                            }
                    }
                    // This starts at maturity, but every case of the next switch replaces it.
                    DateTime dateCheck = Convert.ToDateTime(bondMaturity);

                    // dateCheck becomes one regular period after the penultimate coupon. It
                    // differs from the penultimate date whenever that date is valid, so in
                    // practice the partial-last-period test below turns on the calc type and
                    // basis.
                    switch (couponFrequency)
                    {
                        case 4:
                            dateCheck = Convert.ToDateTime(penultimateCpnDate).AddMonths(3);
                            break;
                        case 12:
                            dateCheck = Convert.ToDateTime(penultimateCpnDate).AddMonths(1);
                            break;
                        case 2:
                            dateCheck = Convert.ToDateTime(penultimateCpnDate).AddMonths(6);
                            break;
                        case 1:
                            dateCheck = Convert.ToDateTime(penultimateCpnDate).AddMonths(12);
                            break;
                        default:
                            dateCheck = Convert.ToDateTime(penultimateCpnDate).AddMonths(6);
                            break;
                    }

                    // For example, a STREET CONV FIXED ACT/ACT semiannual bond with a penultimate
                    // coupon on 15 Jan gets a dateCheck of 15 Jul. That differs from 15 Jan, so
                    // the partial-last-period flag is set.
                    if (dateCheck != Convert.ToDateTime(penultimateCpnDate) && calcTypDes.ToUpper() == "STREET CONV FIXED" && basis.ToUpper() == "ACT/ACT")
                    {
                        blnPartialLastPeriodFlag = true;
                        // The maturity-based span is replaced in every case below by one regular
                        // period.
                        TimeSpan TotalDays = Convert.ToDateTime(bondMaturity) - Convert.ToDateTime(penultimateCpnDate);
                        switch (couponFrequency)
                        {
                            case 4:
                                TotalDays = (Convert.ToDateTime(penultimateCpnDate).AddMonths(3)) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            case 12:
                                TotalDays = (Convert.ToDateTime(penultimateCpnDate).AddMonths(1)) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            case 2:
                                TotalDays = (Convert.ToDateTime(penultimateCpnDate).AddMonths(6)) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            case 1:
                                TotalDays = (Convert.ToDateTime(penultimateCpnDate).AddMonths(12)) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            default:
                                TotalDays = (Convert.ToDateTime(penultimateCpnDate).AddMonths(6)) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                        }

                        // The regular full-period length in days, e.g. 181 or 184 for a semiannual
                        // period depending on the months spanned.
                        dbLastPeriodDays = TotalDays.Days;
                    }

                    // Under ACT/ACT the previous coupon is projected back one period from the next
                    // coupon. The stored last coupon is kept when stepping forward from it lands
                    // exactly on the next coupon, so irregular first periods use the notional
                    // period length.
                    if (basis == "ACT/ACT")
                    {

                        switch (couponFrequency)
                        {
                            case 4:
                                // For example, quarterly with a last coupon on 15 Mar and a next
                                // coupon on 15 Jun: tmpNext is 15 Jun and tmpLast is 15 Mar.
                                tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(3).ToString();
                                tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-3).ToString();
                                break;
                            case 12:
                                tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(1).ToString();
                                tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-1).ToString();
                                break;
                            case 2:
                                // For example, semiannual with a stored last coupon of 1 Feb and a
                                // next coupon of 15 Jun: tmpNext is 1 Aug, which is not 15 Jun, so
                                // tmpLast stays the notional 15 Dec.
                                tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(6).ToString();
                                tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-6).ToString();
                                break;
                            default:
                                tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(12).ToString();
                                tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-12).ToString();
                                break;
                        }
                        // For example, with a last coupon of 31 Aug and a next coupon of 28 Feb,
                        // stepping forward lands on 28 Feb, so 31 Aug is kept. Stepping back from
                        // 28 Feb would have given 28 Aug.
                        if (Convert.ToDateTime(tmpNextCouponDate) == Convert.ToDateTime(nextCouponDate))
                        {
                            tmpLastCouponDate = lastCouponDate;
                        }
                    }
                    else
                    {
                        // Other bases use the stored last coupon directly.
                        tmpLastCouponDate = lastCouponDate;
                    }

                    // The flag stays false unless the bank base currency is CAD and the basis is
                    // ACT/ACT.
                    var blWeirdIndicatorFlag = false;

                    // CAD bonds on ACT/ACT pass this flag into every yield call.
                    if (bankBaseCurrency == "CAD" && basis == "ACT/ACT")
                    {
                        blWeirdIndicatorFlag = true;
                    }
                    // These receive the spread lookup's by-ref outputs. Nothing later in this
                    // method reads them.
                    double bondSpread, bondFixedRate, bondCurrentPrice, bondNVPVFirstCouponPV;
                    string bondDay, bondTenor;
                    bondCurrentPrice = 0;
                    bondSpread = 0;
                    bondFixedRate = 0;
                    bondNVPVFirstCouponPV = 0;
                    bondDay = string.Empty;
                    bondTenor = string.Empty;
                    // Unless the basis-point config is Y/YES, the margin spread for scheduled
                    // bonds comes from the special spread lookup and not from the spreadBPS input.
                    // The rounding and scaling applied to spreadBPS earlier then only reach the
                    // log. The entity, buy/sell side and nominal all feed the lookup.
                    if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        // The lookup is keyed by bank base currency, nominal, entity and side. Its
                        // return value replaces marginSpread for the rest of this path.
                        marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig, userGroupSpreadSetupConfig, ELNSpreadSetupConfig, bankBaseCurrency, "", nominalAmount.ToString(),
                        "CCY1", 10, "", "", "", "", "BOND", Convert.ToInt32(EntityID), customerBuySell, useDefaultAsBankBaseCcy, ref bondCurrentPrice, ref bondDay, ref bondSpread, ref bondFixedRate,
                        ref bondNVPVFirstCouponPV, bondTenor, ref bondSpreadType);
                    }
                    else
                    {
                        // Basis-point mode uses the input spread, for example "25" becomes 0.25
                        // price points.
                        marginSpread = string.IsNullOrEmpty(spreadBPS) ? 0.0 : Convert.ToDouble(spreadBPS) / 100;
                    }
                    // Each array starts as null and is created by Array.Resize once a row count is
                    // known. Array.Resize on a null reference allocates a new array of the
                    // requested size.
                    double[] arrKeyRate = null, arrYCTenorDays = null, arrYCRateMid = null, arrDaysArray = null, arrCallBackDays = null;
                    // This is replaced by a clone of the schedule when the schedule has rows.
                    // Otherwise it stays empty and no day-count array is filled from it.
                    DataTable dtSchedule = new DataTable();
                    dtSchedule.TableName = "YTM";
                    double daysToNextCoupon = 0;
                    double acruedDay = 0;

                    // Perpetuals with no maturity use the configured perpetual date as the horizon
                    // for accrual counts.
                    perpDate = bondMaturity.ToString() == "" ? perpDateConfig.PelroRioDate() : bondMaturity;

                    TimeSpan daysAccr = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                    // This first count, settlement minus next coupon, is zero or negative before
                    // the coupon. Each branch below replaces it.
                    daysToNextCoupon = daysAccr.Days;
                    // When settlement falls on or after the ex-dividend date but before the next
                    // coupon, the accrued days are the negative of the days left to the coupon.
                    // For example, 5 days to the coupon gives acruedDay = -5, which the yield
                    // routine receives as a negative accrual. On maturity day both counts are
                    // zero.
                    if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity))
                    {
                        daysToNextCoupon = 0;
                        acruedDay = 0;
                    }
                    else if (Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate) && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                    {

                        daysToNextCoupon = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                        acruedDay = daysToNextCoupon * (-1);
                    }
                    else
                    {
                        // Outside the ex-dividend window, accrual runs from the last coupon to
                        // settlement and the remaining days run from settlement to the next
                        // coupon. Both counts use the bond's basis, with perpDate as the horizon.
                        acruedDay = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                        daysToNextCoupon = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                    }

                    // Days in the current coupon period, measured from the possibly notional
                    // previous coupon.
                    TimeSpan ACTACTPeriodDays = Convert.ToDateTime(nextCouponDate) - Convert.ToDateTime(tmpLastCouponDate);
                    // For example, a period from 15 Dec to 15 Jun gives 182 days.
                    dblACTACTPeriodDays = ACTACTPeriodDays.Days;
                    // Accrued is again a percent of nominal, for example 1250 / 100000 * 100 =
                    // 1.25. It is later turned into per-face units on each side.
                    AI_Per_Bond = Convert.ToDouble(accruedInterest) / Convert.ToDouble(nominalAmount) * 100;
                    AI_Factor = AI_Per_Bond;
                    // Dirty-quoted execution prices are turned to clean by removing accrued
                    // interest in percent-of-par terms.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;
                    }



                    // Only floating-style coupon types load a yield curve. The curve arrays stay
                    // null for fixed bonds.
                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                    {
                        DataTable dtYieldCurveMaster = new DataTable();
                        dtYieldCurveMaster.TableName = "Tenor Rate";
                        // The curve is chosen by the bond's Curve_Name. A null table leaves the
                        // curve arrays null.
                        dtYieldCurveMaster = oDBFunctions.GetYCTenorDaysandMidRate(dtBondData.Rows[0]["Curve_Name"].ToString());
                        if (dtYieldCurveMaster != null)
                        {
                            // The tenor and mid-rate arrays follow the curve row count, with one
                            // entry per tenor.
                            Array.Resize<double>(ref arrYCTenorDays, dtYieldCurveMaster.Rows.Count);
                            Array.Resize<double>(ref arrYCRateMid, dtYieldCurveMaster.Rows.Count);
                            for (int i = 0; i < dtYieldCurveMaster.Rows.Count; i++)
                            {
                                arrYCTenorDays[i] = Convert.ToDouble(dtYieldCurveMaster.Rows[i]["YCTenorDays"]);
                                arrYCRateMid[i] = Convert.ToDouble(dtYieldCurveMaster.Rows[i]["YCRateMid"]);
                            }
                        }
                    }

                    double[] arrCouponRateForFloating = null;
                    DataTable dtCallBack = new DataTable();
                    dtCallBack.TableName = "Call Back";
                    var dtAmortizingSchedule = new DataTable();
                    dtAmortizingSchedule.TableName = "Amortizing Schedule";
                    var targetCoverPriceDate = string.Empty;
                    // With an empty schedule, no cash-flow arrays are built and the yield calls
                    // receive null arrays.
                    if (dtRuleSchedule.Rows.Count > 0)
                    {
                        // Only coupon rows starting on or after the last coupon date feed the
                        // cash-flow arrays. The filter embeds lastCouponDate as text, so its
                        // format must be one the DataTable expression can compare with the column.
                        DataRow[] dr = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");
                        // Clone copies only the column layout. Rows are then added from the
                        // filtered selection.
                        dtRuleMaster = dtRuleSchedule.Clone();
                        dtSchedule = dtRuleSchedule.Clone();
                        foreach (DataRow row in dr)
                        {
                            dtRuleMaster.Rows.Add(row.ItemArray);
                            // AcceptChanges after each add marks the copied rows as unchanged.
                            dtRuleMaster.AcceptChanges();
                            dtSchedule.Rows.Add(row.ItemArray);
                            dtSchedule.AcceptChanges();
                        }
                        // CASHFLOW rows, when present, size the amortizing-rate array. Otherwise
                        // it matches the coupon rows.
                        if (dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'").Length > 0)
                        {
                            DataRow[] cashFlow = dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'");
                            dtAmortizingSchedule = dtRuleSchedule.Clone();
                            foreach (DataRow row in cashFlow)
                            {
                                dtAmortizingSchedule.Rows.Add(row.ItemArray);
                                dtAmortizingSchedule.AcceptChanges();
                            }
                            // Here the cash-flow row count sizes arrAmortizingRate.
                            Array.Resize<double>(ref arrAmortizingRate, dtAmortizingSchedule.Rows.Count);
                        }
                        else
                        {
                            // Without cash-flow rows, both the amortizing-rate array and the
                            // per-row frequency array follow the coupon row count.
                            Array.Resize<double>(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                            Array.Resize<double>(ref arrCouponRateForFloating, dtRuleMaster.Rows.Count);
                        }
                        
                        // Each coupon row's RS_Misc3 gives its frequency. Blank values fall back
                        // to the bond frequency, for example 2 for semiannual.
                        for (int row = 0; row < dtRuleMaster.Rows.Count; row++)
                        {
                            if (dtRuleMaster.Rows[row]["RS_Misc3"].ToString() == "")
                            {
                                arrCouponRateForFloating[row] = couponFrequency;
                            }
                            else
                            {
                                arrCouponRateForFloating[row] = Convert.ToInt32(dtRuleMaster.Rows[row]["RS_Misc3"]);
                            }
                        }
                        // There is one day count per coupon row; the buy and sell branches fill
                        // it.
                        Array.Resize<double>(ref arrDaysArray, dtSchedule.Rows.Count);
                        if (callDays == "")
                        {
                            // A blank callDays means 30 days.
                            callDays = "30";
                        }
                        // The target-cover date is the server date plus callDays, 30 days when
                        // blank.
                        dateCheck = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime();
                        dateCheck = dateCheck.AddDays(Convert.ToDouble(callDays));
                        // The date is stored as text so it can be parsed like the other dates.
                        targetCoverPriceDate = dateCheck.ToString();
                        // Only an exact "N" takes the target-cover branch. Any other value builds
                        // the full per-period arrays.
                        if (callableBondValueConfig == "N")
                        {
                            // When the cover date falls before the next call, only one cash flow,
                            // up to the cover date, is modelled. daysToNextCoupon is replaced by
                            // the days to that date.
                            if (lastCallDate != "" && lastCallDate != "01-Jan-1900" && Convert.ToDateTime(targetCoverPriceDate) < Convert.ToDateTime(nextCallDate))
                            {
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    // One-element arrays model a single cash flow.
                                    Array.Resize<double>(ref arrKeyRate, 1);
                                    Array.Resize<double>(ref arrCallBackDays, 1);
                                    
                                    daysToNextCoupon = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(targetCoverPriceDate), basis, Convert.ToDateTime(perpDate));
                                    // The accrual for that single flow runs from the last coupon
                                    // to the cover date.
                                    arrCallBackDays[0] = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(targetCoverPriceDate), basis, Convert.ToDateTime(perpDate));
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED")
                                    {
                                        // Coupon cash per bond = coupon % * face / 100, e.g. 5 *
                                        // 1000 / 100 = 50.
                                        arrKeyRate[0] = Convert.ToDouble(dtRuleSchedule.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                            else
                            {
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    // One entry is made per coupon row.
                                    Array.Resize<double>(ref arrCallBackDays, dtRuleMaster.Rows.Count);
                                    Array.Resize<double>(ref arrKeyRate, dtRuleMaster.Rows.Count);
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        // Each period's day count is taken under the bond's basis.
                                        arrCallBackDays[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                        // Only the first row's type is checked, so when it is
                                        // FIXED every row is treated as fixed.
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrKeyRate[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }

                                    }
                                    // Cash-flow rows supply amortizing rates from RS_Misc2.
                                    // Without them, every rate is set to 0.
                                    if (dtAmortizingSchedule != null && dtAmortizingSchedule.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dtAmortizingSchedule.Rows.Count; i++)
                                        {
                                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                arrAmortizingRate[i] = Convert.ToDouble(dtAmortizingSchedule.Rows[i]["RS_Misc2"]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                arrAmortizingRate[i] = 0;
                                            }
                                        }
                                    }
                                    // This starts as a separate array of the same length.
                                    double[] arrAssumedRate = new double[arrCallBackDays.Length];
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                                    {
                                        // This assignment makes both names refer to one array, so
                                        // any change made through arrAssumedRate also appears in
                                        // arrCallBackDays.
                                        arrAssumedRate = arrCallBackDays;
                                        // For floaters, forward coupon rates are built from the
                                        // yield curve. Fixed amounts from RS_Misc2 then overwrite
                                        // every key rate.
                                        calculateForwardCouponRates(arrYCTenorDays, arrYCRateMid, arrAssumedRate, acruedDay, couponRate, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref arrKeyRate, Convert.ToDouble(assumedRate));
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                        // For example, an RS_Misc2 of 5 on face 1000 gives 50 per
                                        // period.
                                        arrKeyRate[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;

                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                // These are the same per-period days and key rates as in the
                                // callable branch above.
                                Array.Resize<double>(ref arrCallBackDays, dtRuleMaster.Rows.Count);
                                Array.Resize<double>(ref arrKeyRate, dtRuleMaster.Rows.Count);
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    arrCallBackDays[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        // The inner loop fills every key rate, and each pass of
                                        // the outer loop refills them with the same values.
                                        for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                        {
                                            arrKeyRate[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                }
                                // The same amortizing-rate rule applies as above.
                                if (dtAmortizingSchedule != null && dtAmortizingSchedule.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtAmortizingSchedule.Rows.Count; i++)
                                    {
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrAmortizingRate[i] = Convert.ToDouble(dtAmortizingSchedule.Rows[i]["RS_Misc2"]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrAmortizingRate[i] = 0;
                                        }
                                    }
                                }
                                double[] arrAssumedRate = new double[arrCallBackDays.Length];
                                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                                {
                                    // Again, both names refer to one array.
                                    arrAssumedRate = arrCallBackDays;
                                    // The assumed refix rate is derived first and then fed, via
                                    // assumedRate, into the forward-rate calculation. The two
                                    // calls must stay in this order.
                                    calculateAssumedRefixCouponRates(arrYCTenorDays, arrYCRateMid, arrAssumedRate, Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                    calculateForwardCouponRates(arrYCTenorDays, arrYCRateMid, arrAssumedRate, acruedDay, couponRate, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref arrKeyRate, Convert.ToDouble(assumedRate));
                                }
                                else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING")
                                {
                                    // Resizing to the same length keeps the separate array, so the
                                    // days are copied without sharing arrCallBackDays.
                                    Array.Resize<double>(ref arrAssumedRate, arrCallBackDays.Length);
                                    for (var k = 0; k < arrCallBackDays.Length; k++)
                                    {
                                        arrAssumedRate[k] = arrCallBackDays[k];
                                        // Fixed-floating bonds take their per-period coupon cash
                                        // straight from RS_Misc2.
                                        arrKeyRate[k] = Convert.ToDouble(dtRuleMaster.Rows[k]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }

                                }
                            }
                        }
                    }

                    // Any other side value skips both branches, leaving the prices and yields at
                    // their starting values.
                    if (customerBuySell.ToUpper() == "BUY")
                    {
                        if (dtSchedule.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSchedule.Rows.Count; i++)
                            {
                                // Day counts per coupon row are cast to whole days.
                                arrDaysArray[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtSchedule.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtSchedule.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        }
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // These are the same markup formulas as on the prematured path.
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01))), displayPriceDecimalRounding);
                        }
                        else
                        {
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) + marginSpread), displayPriceDecimalRounding);
                        }
                        customerCleanPrice = CustcleanPrice;
                        markCleanPrice = MarketcleanPrice;
                        oLog.LogDebugMessage("Days Accrued : " + acruedDay.ToString());
                        // This is the accrued day count shown in outDaysAccrued. It is negative
                        // inside the ex-dividend window.
                        daysAccrued = acruedDay;
                        // Accrued is in face units again, for example 12.5 on face 1000.
                        AI_Per_Bond = Convert.ToDouble(accruedInterest) / Convert.ToDouble(nominalAmount) * (Convert.ToDouble(faceValue));
                        oLog.LogDebugMessage("AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                        // Both price arguments are passed by ref, and the routine may rewrite
                        // them. MarketDirtyPrice is read from dirtyPrice straight after the call,
                        // so the market dirty price is whatever the yield routine left there. It
                        // is not a clean-plus-accrued sum here.
                        marketYield = A360365YieldTSOX(arrCallBackDays, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                        Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), blWeirdIndicatorFlag, AI_Per_Bond);
                        MarketDirtyPrice = dirtyPrice;
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                        // customerPrice is rounded to 2 places here, not to the price precision.
                        customerPrice = Math.Round((CustcleanPrice + AI_Per_Bond), 2);
                        // For example, 12.5 * 100000 / 1000 = 1250 in currency.
                        accruedInterestAmount = Math.Round((AI_Per_Bond * Convert.ToDouble(nominalAmount) / Convert.ToDouble(faceValue)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round((AI_Per_Bond * Convert.ToDouble(nominalAmount) / Convert.ToDouble(faceValue)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // These are the same margin formulas as on the prematured path, based on
                        // markCleanPrice.
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ?
                                Math.Round(Convert.ToDouble(marginSpread) / 100 * markCleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero) :
                                Math.Round(Convert.ToDouble(marginSpread) * 0.01 * 0.01 * markCleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginPrice = marginSpread;
                        }
                        // For example, 0.24625 * 100000 / 100 = 246.25.
                        marginPrice = Math.Round(marginPrice * nominalAmount / Convert.ToDouble(100.0), displayDecimalRounding);
                        marginAmount = marginPrice;
                        if (templateName.ToUpper() == "PREFSHARE")
                        {
                            // For example, face 100, coupon 5, 73 days and a basis of "365" give
                            // 100 * 5 * 0.2 = 100.
                            TimeSpan sttlToRecordDate = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(recordDate);
                            // For PREFSHARE, accrued interest runs from the record date, and the
                            // basis field is divided as a number. It must therefore hold a numeric
                            // day count such as "365"; a name like "30/360" fails here.
                            AI_Per_Bond = Math.Round((Convert.ToDouble(faceValue) * couponRate * (sttlToRecordDate.Days / Convert.ToDouble(basis))), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            // The per-face figure is then converted to the trade's currency
                            // amount.
                            accruedInterestAmount = Math.Round((AI_Per_Bond * Convert.ToDouble(nominalAmount)) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            accruedInterestDisplay = Math.Round(accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            // For example, a client clean price of 95 on face 100 stays 95, while
                            // 95 on face 1000 gives 9.5.
                            MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue);
                            // Once past the ex-dividend date, the first dividend goes to the
                            // seller and is removed from the client's cash flows.
                            if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                            {
                                // Zeroing the first key rate removes that cash flow from the
                                // arrays the client yield call receives.
                                arrKeyRate[0] = 0;
                            }
                        }
                        else
                        {
                            // For non-PREFSHARE templates this overwrites MarketcleanPrice with
                            // the client clean price, so the yield call below prices the client
                            // side. markCleanPrice was copied earlier, before this overwrite, and
                            // it keeps the market figure for output and margin. Moving that copy
                            // below this line would report the client price as the market price.
                            MarketcleanPrice = CustcleanPrice;
                        }
                        // The client yield uses arrDaysArray, built from the coupon rows, while
                        // the market yield used arrCallBackDays. CustcleanPrice and dirtyPrice are
                        // passed by ref again.
                        bidYield = A360365YieldTSOX(arrDaysArray, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                         Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), blWeirdIndicatorFlag, AI_Per_Bond);
                        // The client yield is kept at full yield precision; calYield is the
                        // display-rounded copy shown as YTM.
                        customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        calYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);

                        if (string.IsNullOrEmpty(bankCost))
                        {
                            if (sinkableYN == "Y")
                            {
                                customerCost = Convert.ToDouble(nominalAmount) * customerCleanPrice / 100 * sinkingFundFactor + accruedInterestAmount;
                            }
                            else
                            {
                                // For example, 100000 * 98.75 / 100 + 1250 = 100000.
                                customerCost = Convert.ToDouble(nominalAmount) * customerCleanPrice / 100 + accruedInterestAmount;
                            }
                        }
                        else
                        {
                            if (sinkableYN == "Y")
                            {
                                customerCost = Convert.ToDouble(bankCost) + marginPrice * sinkingFundFactor;
                            }
                            else
                            {
                                // For example, a bank cost of 99750 plus a margin of 246.25 gives
                                // 99996.25.
                                customerCost = Convert.ToDouble(bankCost) + marginPrice;
                            }

                        }

                        // This rounds the accrued amount again to currency places, which leaves it
                        // unchanged.
                        accruedInterestDisplay = Math.Round(accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            if (nextCallDate == "")
                            {
                                // Blank call and par dates take the 1900 sentinel so the date test
                                // below can parse them.
                                nextCallDate = "01-Jan-1900";
                            }
                            if (nextParDate == "")
                            {
                                nextParDate = "01-Jan-1900";
                            }
                            if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                            {
                                // Floaters round the discount margin to 5 places. discountMargin
                                // is not among the ref outputs.
                                discountMargin = Math.Round(Convert.ToDouble(discountMargin), 5).ToString();
                            }
                            // Yield to next par is computed only when a par date exists, over the
                            // coupons up to that date, and with face value as the redemption
                            // amount.
                            if (Convert.ToDateTime(nextParDate).PelroRioDate() != "01-Jan-1900")
                            {
                                // The filter embeds lastCouponDate and nextParDate as text, so
                                // both must be in a form the DataTable expression can compare with
                                // the columns.
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ").Length > 0)
                                {
                                    DataRow[] rows = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ");
                                    // dtRuleMaster now holds only the rows up to the par date,
                                    // replacing the earlier coupon rows.
                                    dtRuleMaster = dtRuleSchedule.Clone();
                                    foreach (DataRow row in rows)
                                    {
                                        dtRuleMaster.Rows.Add(row.ItemArray);
                                        dtRuleMaster.AcceptChanges();
                                    }
                                    // There is one day count per period up to the par date.
                                    Array.Resize<double>(ref arrCallBackDays, dtRuleMaster.Rows.Count);
                                    // This is the same perpetual-date fallback as earlier.
                                    if (bondMaturity.ToUpper() == "")
                                    {
                                        perpDate = perpDateConfig.PelroRioDate();
                                    }
                                    else
                                    {
                                        perpDate = bondMaturity;
                                    }
                                    if (dtRuleMaster.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            arrCallBackDays[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                        }
                                    }
                                    // This starts as a separate array.
                                    double[] arrAssumedRate = new double[arrCallBackDays.Length];
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                                    {
                                          // Both names now refer to one array. Here the forward
                                          // rates run first, using the assumedRate already held,
                                          // and the refix call follows.
                                          arrAssumedRate = arrCallBackDays;
                                        calculateForwardCouponRates(arrYCTenorDays, arrYCRateMid, arrAssumedRate, Convert.ToDouble(acruedDay), Convert.ToDouble(couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref arrKeyRate, Convert.ToDouble(assumedRate));
                                        calculateAssumedRefixCouponRates(arrYCTenorDays, arrYCRateMid, arrAssumedRate, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                    }

                                    else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING")
                                    {
                                        Array.Resize<double>(ref arrAssumedRate, arrCallBackDays.Length);
                                        for (var k = 0; k < arrCallBackDays.Length; k++)
                                        {
                                            // Within a fixed-floating schedule, fixed periods get
                                            // 0 in arrAssumedRate and floating periods get their
                                            // day count.
                                            if (dtRuleMaster.Rows[k]["coupon_Type"].ToString().ToUpper() == "FIXED")
                                            {
                                                arrAssumedRate[k] = 0;

                                            }
                                            else
                                            {
                                                arrAssumedRate[k] = arrCallBackDays[k];
                                            }
                                        }

                                        // Key rates for the mixed schedule are filled by ref from
                                        // the curve, the coupon rate, the assumed rate and the
                                        // bond's Spread_bps.
                                        calculateForwardCouponRatesForFixedFloatingCouponBond(arrYCTenorDays, arrYCRateMid, arrAssumedRate, couponRate, "FLOATING", Convert.ToDouble(assumedRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref arrKeyRate);


                                    }
                                    // Unlike the maturity yields, this call redeems at face value,
                                    // for example 1000 on face 1000. The result is rounded to
                                    // yieldRounding.
                                    bidYield = Math.Round(A360365YieldTSOX(arrCallBackDays, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                    Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), blWeirdIndicatorFlag, AI_Per_Bond), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    // A non-zero value here makes the yield-to-worst below use the
                                    // par yield.
                                    yieldToNextPar = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                                }
                                else { bidYield = 0; }
                            }
                            else
                            {
                                // bidYield is zeroed when no par date exists.
                                bidYield = 0;
                                // Without a par date, the yield to next call is marked "NA" and
                                // the bid yield is zeroed.
                                YTNtext = "NA";
                            }
                        
                    }
                    else if (customerBuySell.ToUpper() == "SELL")
                    {
                        // The sell branch computes the market yield from MarketcleanPrice and the
                        // client yield from CustcleanPrice.
                        if (dtSchedule.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSchedule.Rows.Count; i++)
                            {
                                arrDaysArray[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtSchedule.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtSchedule.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        }
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // These are the markdown formulas from the prematured path.
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01))), displayPriceDecimalRounding);
                        }
                        else
                        {
                            CustcleanPrice = Math.Round((Convert.ToDouble(MarketcleanPrice) - marginSpread), displayPriceDecimalRounding);
                        }
                        // This sell-side dirty price is built from the market clean price plus
                        // whatever accruedInterestAmount holds at this point. It is passed by ref
                        // into the market-yield call below, which can replace it, and it is then
                        // rounded to yieldRounding.
                        dirtyPrice = Math.Round((MarketcleanPrice + accruedInterestAmount), displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                        // This value is replaced at the end of the branch by clean plus accrued.
                        customerPrice = Math.Round(((CustcleanPrice - accruedInterestAmount)), displayPriceDecimalRounding, MidpointRounding.AwayFromZero);

                        customerCleanPrice = CustcleanPrice;
                        markCleanPrice = MarketcleanPrice;

                        oLog.LogDebugMessage("Days Accrued : " + acruedDay.ToString());
                        daysAccrued = acruedDay;
                        // For example, 1250 / 100000 * 1000 = 12.5.
                        AI_Per_Bond = Convert.ToDouble(accruedInterest) / Convert.ToDouble(nominalAmount) * (Convert.ToDouble(faceValue));
                        oLog.LogDebugMessage("AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                         bidYield = A360365YieldTSOX(arrCallBackDays, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                        Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), blWeirdIndicatorFlag, AI_Per_Bond);
                        // On the sell side the dirty price is rounded to yield precision, not
                        // price precision.
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);


                        // For example, 100000 * 12.5 / 1000 = 1250.
                        accruedInterestAmount = Math.Round((Convert.ToDouble(nominalAmount) * AI_Per_Bond) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // On a sell, the market yield is the yield of the market clean price.
                        marketYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);


                        accruedInterestDisplay = Math.Round(accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // These are the same margin formulas as on the buy side.
                            marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? Math.Round(Convert.ToDouble(marginSpread) / 100 * markCleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero) : Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01 * markCleanPrice * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginPrice = marginSpread;
                        }
                        // For example, 0.24625 * 100000 / 100 = 246.25.
                        marginPrice = Math.Round(marginPrice * nominalAmount / Convert.ToDouble(100.0), displayDecimalRounding);
                        marginAmount = marginPrice;
                        if (string.IsNullOrEmpty(bankCost))
                        {
                            // For example, 100000 * 98.25 / 100 + 1250 = 99500.
                            customerCost = Convert.ToDouble(nominalAmount) * customerCleanPrice / 100 + accruedInterestAmount;
                            if (sinkableYN == "Y")
                            {
                                customerCost = customerCost * sinkingFundFactor;
                            }
                        }
                        else
                        {
                            if (sinkableYN == "Y")
                            {
                                customerCost = Convert.ToDouble(bankCost) - marginPrice * sinkingFundFactor;
                            }
                            else
                            {
                                // For example, 100000 - 246.25 = 99753.75.
                                customerCost = Convert.ToDouble(bankCost) - marginPrice;
                            }

                        }
                        // This mixes the same units as the buy-side customerPrice: a
                        // percent-of-par clean price plus accrued in currency.
                        customerPrice = Math.Round(((CustcleanPrice + accruedInterestAmount)), displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                        // The blank-maturity branch converts the empty maturity to a date.
                        if (bondMaturity == "")
                        {
                            if (Convert.ToDateTime(nextCouponDate) == Convert.ToDateTime(bondMaturity))
                            {
                                 bidYield = A360365YieldTSOX(arrCallBackDays, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                                    Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), blWeirdIndicatorFlag, AI_Per_Bond);
                                // Math.Round without a midpoint argument rounds halves to even.
                                // The sell-side client yield is also cut to display precision
                                // here, whereas the buy side keeps yieldRounding.
                                customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding));
                                calYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding));
                            }
                            else
                            {
                                bidYield = A360365YieldTSOX(arrCallBackDays, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                                   Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), blWeirdIndicatorFlag, AI_Per_Bond);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding));
                                calYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding));
                            }
                        }
                        else
                        {
                            // With a maturity present, the client yield comes from CustcleanPrice
                            // and the per-period days, redeeming at redemptionValue.
                            bidYield = A360365YieldTSOX(arrCallBackDays, Convert.ToInt32(daysToNextCoupon), arrKeyRate, arrCouponRateForFloating, Convert.ToInt32(diYRule), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(acruedDay),
                                     Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), blWeirdIndicatorFlag, AI_Per_Bond);
                            customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding));
                            calYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding));
                        }
                        if (nextCallDate == "")
                        {
                            // This is the same sentinel as on the buy side.
                            nextCallDate = "01-Jan-1900";
                        }
                        if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                        {
                            // On a sell the floater discount margin is scaled down by 100 to 5
                            // places; non-floaters report 0.
                            discountMargin = Math.Round(Convert.ToDouble(discountMargin) / 100, 5).ToString();
                        }
                        else
                        {
                            // Non-floaters report 0 for the discount margin.
                            discountMargin = "0";
                        }
                     
                    }

                    // For example, coupon 4 at a client clean price of 96 gives 4.166667.
                    currentYield = Math.Round((100 * couponRate) / customerCleanPrice, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                    ydr = Math.Round(Convert.ToDouble(currentYield), displayYieldDecimalRounding, MidpointRounding.AwayFromZero);
                    // The strip price takes the accrued amount in currency away from a
                    // percent-of-par price.
                    stripPrice = CustcleanPrice - accruedInterestAmount;
                    // This reset means non-PREFSHARE templates carry no strip yield.
                    stripYield = 0.0;
                    if (templateName.ToUpper() == "PREFSHARE")
                    {
                        // Strip yield is shown only for PREFSHARE, e.g. face 100, coupon 5, strip
                        // 95: 100 * 5 / 0.95 = 526.3158. Other templates show "NA".
                        stripYield = Math.Round(Convert.ToDouble(faceValue) * couponRate / (stripPrice * 0.01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        stripYieldDisplay = Math.Round(stripYield, displayYieldDecimalRounding, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        stripYield = 0.0;
                        stripYieldDisplay = 0;
                    }
                   
                    // Yield to worst takes the call yield when one is set, the client yield, and
                    // the par yield when one exists. The client yield stands in for any missing
                    // input.
                    if (YTC == 0)
                    {
                        if (yieldToNextPar != 0)
                        {
                            // Math.Round without a midpoint argument rounds halves to even here,
                            // unlike the away-from-zero rounding used elsewhere.
                            yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, yieldToNextPar), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                        else
                        {
                            // With neither a call yield nor a par yield, every argument is the
                            // client yield.
                            yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, customerYield), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                    }
                    else
                    {
                        if (yieldToNextPar != 0)
                        {
                            yieldToWorstPar = Math.Round(YTW(YTC, customerYield, yieldToNextPar), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                        else
                        {
                            yieldToWorstPar = Math.Round(YTW(YTC, customerYield, customerYield), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                    }
                    // ydrw is the display-rounded yield to worst that is formatted into
                    // outYTWCallalbe.
                    ydrw = Math.Round(Convert.ToDouble(YTWCallable), displayYieldDecimalRounding, MidpointRounding.AwayFromZero);
                }
                // In basis-point mode the spread is restored to basis points for output, e.g. 0.25
                // becomes 25.
                if (useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES")
                {
                    marginSpread = marginSpread * 100;
                }
                // This is the same multiply-or-divide rule as on the prematured path.
                if (multiplyDivide.ToUpper().StartsWith("M"))
                {
                    quantoCustomerCost = customerCost * fxRate;
                }
                else
                {
                    quantoCustomerCost = customerCost * (1 / fxRate);
                }

                // These are the same format strings as on the prematured path, rebuilt from the
                // same settings.
                yield1 = "{0:f" + (displayYieldDecimalRounding).ToString() + "}";
                cp = "{0:f" + (displayPriceDecimalRounding).ToString() + "}";
                spread = "{0:f" + (SpreadRounding_BondCalc).ToString() + "}";
                cst = "{0:f" + (displayDecimalRounding).ToString() + "}";

                // This reverses the multiply by 100 applied at the start when the bid/ask spread
                // is not in basis points.
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
                {
                    marginSpread = marginSpread / 100.0;
                }
                // The same output rules apply as on the prematured path.
                if (isPctParQuoted != "N")
                {
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        outCustomerCleanPrice = string.Format(cp, dirtyPrice).ToString();
                    }
                    else
                    {
                        outCustomerCleanPrice = string.Format(cp, customerCleanPrice).ToString();
                    }

                    // markCleanPrice is the market snapshot taken before MarketcleanPrice was
                    // overwritten for the client yield.
                    outMarketCleanPrice = string.Format(cp, markCleanPrice).ToString();
                    outMarketDirtyPrice = string.Format(cp, MarketDirtyPrice).ToString();
                    outTargetCoverPrice = string.Format(cp, targetCoverPrice).ToString();
                    outDirtyPrice = string.Format(cp, dirtyPrice).ToString();
                }
                else
                {
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        outCustomerCleanPrice = string.Format(cp, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }
                    else
                    {
                        outCustomerCleanPrice = string.Format(cp, (customerCleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }

                    outMarketCleanPrice = string.Format(cp, (markCleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outMarketDirtyPrice = string.Format(cp, (MarketDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outTargetCoverPrice = string.Format(cp, (targetCoverPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outDirtyPrice = string.Format(cp, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                }

                // This is the raw percent-of-nominal accrued factor, unformatted.
                outAIFactor = AI_Factor.ToString();
                // Yield to worst is shown at display yield precision.
                outYTWCallalbe = string.Format(yield1, Math.Round(ydrw, displayYieldDecimalRounding, MidpointRounding.AwayFromZero));

                outCustomerCost = (string.Format(cst, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                outMarginSpread = (string.Format(spread, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                // Strip yield is sent unformatted for PREFSHARE and as "NA" otherwise.
                outStripYield = templateName.ToUpper() == "PREFSHARE" ? stripYieldDisplay.ToString() : "NA";
                // YTM is the display-rounded client yield. calYield is 0 when no side branch ran.
                outYTM = (string.Format(yield1, Math.Round(calYield, displayYieldDecimalRounding, MidpointRounding.AwayFromZero))).ToString();

                outCurrentYield = (string.Format(yield1, Math.Round(ydr, displayYieldDecimalRounding, MidpointRounding.AwayFromZero))).ToString();

                // marketYield is set on both sides, from the market clean price.
                outMarketYield = (string.Format(yield1, Math.Round(marketYield, displayYieldDecimalRounding, MidpointRounding.AwayFromZero))).ToString();

                // modifiedDuration and convexity are not assigned in this method, so these outputs
                // format whatever the shared fields hold.
                outModifiedDuration = string.Format(yield1, modifiedDuration);
                outConvexity = string.Format(yield1, convexity);
                outCustomerCostQuanto = (string.Format(cst, Math.Round(quantoCustomerCost, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                outAccruedInterest = (string.Format(cst, Math.Round(accruedInterestDisplay, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();

                // This is the same sinkable scaling of the margin outputs as on the prematured
                // path.
                if (sinkableYN == "Y")
                {
                    outMarginAmount = (string.Format(cst, Math.Round((marginAmount * sinkingFundFactor), displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                    outMarginPrice = string.Format(cst, Math.Round((marginPrice * sinkingFundFactor), displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                else
                {
                    outMarginAmount = (string.Format(cst, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero))).ToString();
                    outMarginPrice = string.Format(cst, Math.Round(marginPrice, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                // Accrued days are sent as a plain number: negative inside the ex-dividend window
                // and 0 on maturity day.
                outDaysAccrued = daysAccrued.ToString();
                oLog.LogDebugMessage("Client clean price : " + outCustomerCleanPrice + "| Interbank Clean Price : " + outMarketCleanPrice + "| Market Dirty Price : " +
                        outMarketDirtyPrice);
                oLog.LogDebugMessage("Client yield : " + outYTM + "| Current yield : " + currentYield.ToString() + "| Market yield : " + outMarketYield);
                oLog.LogDebugMessage("Customer cost : " + outCustomerCost + "| Margin Price : " + outMarginPrice + "| Customer cost (Quanto)" + outCustomerCostQuanto);

                oLog.LogDebugMessage("CALCULATION COMPLETED\n");
                    // productStatus is still empty here.
                    return productStatus;
            }
            catch (Exception ex)
            {
                // Every failure, including missing bond rows and unparseable inputs, is logged
                // against the product and surfaced as fault code 1000.
                oLog.LogErrorMessage("Error in GetQuoteTSOX for Note_MasterID: " + productID + ". Please verify Instrument Data. " + ex.Message);
                // The fault message carries only the exception text. The product and the request
                // to verify instrument data appear in the log line above.
                FaultException oFault = new FaultException("Error in function 'GetQuoteTSOX:' " + ex.Message, new FaultCode("1000"));
                throw oFault;
            }
            finally
            {
                // These shared fields are cleared after every call, success or failure, so the
                // instance cannot be reused until they are set again.
                oConfigs = null;
                oDBFunctions = null;
                oLog = null;
            }
        }
    }
}

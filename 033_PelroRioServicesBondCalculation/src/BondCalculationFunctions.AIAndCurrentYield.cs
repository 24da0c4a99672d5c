/*
 * Prices one bond trade for a product and entity. It reads entity configs and the first bond row,
 * brings market and limit prices to percent-of-par clean prices, applies the bid-ask spread,
 * computes accrued interest, customer cost and current yield, and for eligible bonds also yield to
 * call and yield to put. Every result goes back as a formatted string through the ref parameters.
 * Prematured bonds take a short path that uses the stored accrued interest and returns early.
 * Other bonds are checked field by field; a missing field sets a warning and returns false.
 * Intermediate values live in shared instance fields such as nominalAmount, MarketcleanPrice,
 * CustcleanPrice and AI_Per_Bond, which the class's getAccrualDays, checkAccruedDays,
 * GetYieldToCall and GetYieldToPut also use.
 */
using System;
using System.Data;

using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.BondCalculation
{    
    public partial class BondCalculationFunctions
    {        
        /// <summary>
        /// Method to Calculate Current Yield and Accrued Interest
        /// </summary>
        /// <param name="productID">Product ID</param>
        /// <param name="templateID">Template ID</param>
        /// <param name="_settlementDate">Settlement date</param>
        /// <param name="customerBuySell">Instrument Sell/Buy flag</param>
        /// <param name="orderType">Market/ Limit Order</param>
        /// <param name="nominal">Nominal</param>
        /// <param name="EntityID">Entity ID</param>
        /// <param name="_spreadBPS">BPS value for calculation</param>
        /// <param name="_quantoFXRate">FX Rate for Quanto instruments</param>
        /// <param name="CustomerLimitPrice">Entered Target price</param>
        /// <param name="_bankBaseCurrency">Bank Base Currency</param>
        /// <param name="outAccruedInterest">Returns Accrued Interest</param>
        /// <param name="outCurrentYield">Returns Current Yield</param>
        /// <param name="outDirtyPrice">Returns Dirty Price</param>
        /// <param name="outCustomerCleanPrice">Returns Customer Clean Price</param>
        /// <param name="outTargetCoverPrice">Returns Price level to cover based on Spread from Entered target Order</param>
        /// <param name="outCustomerCost">Returns Customer Cost</param>
        /// <param name="outCustomerCostQuanto">Returns Customer Cost Quanto</param>
        /// <param name="outMarginSpread">Returns Bid-Ask Margin</param>
        /// <param name="outMarginAmount">Returns Bid-Ask Margin Amount</param>
        /// <param name="outYTM">Returns Yield to Maturity</param>
        /// <param name="outYTP">Returns Yield to Put</param>
        /// <param name="outYTC">Returns Yield to Call</param>
        /// <param name="outYTConv">Returns Yield to Conversion</param>
        /// <param name="manualFlag">Manual Flag</param>
        /// <param name="outInterbankPrice">Returns Inter Bank Price based on User Input</param>
        /// <param name="outInterbankDirtyPrice">Returns Inter Bank Dirty Price based on User Input</param>
        /// <param name="outNominal">Returns Nominal</param>
        /// <param name="outDaysAccrued">Returns Days Accrued</param>
        /// <param name="outAIFactor">Returns AI Factor</param>
        /// <param name="outWarningMsg">Returns warning messages</param>
        /// <param name="outModifiedDuration">Returns Modified Duration</param>
        /// <param name="outConvexity">Returns Convexity</param>
        /// <returns>Returns boolean value</returns>
        private bool GetAIAndCurrentYield(string productID, string templateID, string _settlementDate, string customerBuySell, string orderType, string nominal,
            string EntityID, string _spreadBPS, string _quantoFXRate, double CustomerLimitPrice, string _bankBaseCurrency, ref string outAccruedInterest, ref string outCurrentYield,
            ref string outDirtyPrice, ref string outCustomerCleanPrice, ref string outTargetCoverPrice, ref string outCustomerCost, ref string outCustomerCostQuanto,
            ref string outMarginSpread, ref string outMarginAmount, ref string outYTM, ref string outYTP, ref string outYTC, ref string outYTConv, string manualFlag,
            ref string outInterbankPrice, ref string outInterbankDirtyPrice, ref string outNominal, ref string outDaysAccrued, ref string outAIFactor, ref string outWarningMsg,
            ref string outModifiedDuration, ref string outConvexity )
        {
            // The logger is tied to the entity and created first, so every later step, including
            // the catch block, writes to the same BOND_CALCULATION log.
            Logger oLogger;
            oLogger = InitializeLogger("BOND_CALCULATION", EntityID);
            oLogger.LogDebugMessage("CALCULATION STARTED");
            // nominalAmount is a shared field, not a local. For bonds not quoted as percent of par
            // it is later multiplied by face value, so partway through it changes from a unit
            // count to a face amount. This conversion runs before the try block, so a non-numeric
            // nominal throws without reaching the catch handler's log message.
            nominalAmount = Convert.ToDouble(nominal);
            // blnInterestAccrual holds accrued days and blnPeriodDays holds the coupon period
            // length, both as doubles. dblSinkingFundFactor starts at 1, so sinkable amounts are
            // left unscaled unless the bond row supplies a factor.
            double couponRateLocal = 0.00, dblSinkingFundFactor = 1, blnInterestAccrual = 0.00;
            double dblNextCouponDays = 0.00, blnPeriodDays = 0;
            // dblDiY is the day-count denominator chosen from the basis. The value 1 is a marker
            // meaning accrue over the actual coupon period instead of a fixed year length.
            double dblDiY = 0.00, targetCoverPrice = 0, dblDirtyPrice = 0, dblYieldToCall = 0, dblYieldToPut = 0;
            double dblMarginAmount = 0, dblCustomerCostQuanto = 0;
            // These defaults matter only on the prematured path. The full path requires a coupon
            // frequency from the bond row and overwrites both values.
            string csCouponFreq = "SEMIANNUAL", strSinkable = "N";
            string strDaysAccrued = "", matDate = "";
            // Stays 0 on the prematured path, which never uses it.
            int noOfCouponsPerYear = 0;
            // An empty or "0" FX rate means no quanto conversion, so the rate becomes 1.00 and the
            // quanto cost equals the customer cost. For example, "1.35" multiplies the customer
            // cost by 1.35.
            quantoFXRate = (string.IsNullOrEmpty(_quantoFXRate) | _quantoFXRate == "0") ? 1.00 : Convert.ToDouble(_quantoFXRate);
            // Both are shared fields. On the full path, baseCurrency is used for the
            // decimal-rounding lookup and then replaced by the bond's own currency from the bond
            // row.
            settlementDate = _settlementDate;
            baseCurrency = _bankBaseCurrency;
            try
            {
                // Every config is looked up per call by entity number, so EntityID must parse as
                // an int; otherwise the failure is logged by the catch block and rethrown.
                useBasisPointsConfig = oConfigs.UseSpreadFromInputConfig(Convert.ToInt32(EntityID));
                spreadPercentOfPriceConfig = oConfigs.UseSpreadAsPercentConfig(Convert.ToInt32(EntityID));
                yieldDisplayDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));
                perpDateConfig = oConfigs.GetPerpetualSettlementDateConfig(Convert.ToInt32(EntityID));
                SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID));
                BidAskSpread_BPS_YesNoConfig = oConfigs.GetBidAskSpread_BPS_YesNoConfig(Convert.ToInt32(EntityID));
                SpreadRounding_BondCalc = oConfigs.GetSpreadRounding_BondCalc(Convert.ToInt32(EntityID));
                // The entered spread is rounded away from zero to SpreadRounding_BondCalc decimals
                // before any use; with 0 decimals, "12.5" becomes "13". Empty input stays empty
                // and produces a zero spread on the next line.
                _spreadBPS = string.IsNullOrEmpty(_spreadBPS) ? _spreadBPS : Math.Round(Convert.ToDouble(_spreadBPS), SpreadRounding_BondCalc, MidpointRounding.AwayFromZero).ToString();
                // The entered value is divided by 100, so 25 becomes 0.25.
                marginSpread = String.IsNullOrEmpty(_spreadBPS) == true ? 0.00 : Convert.ToDouble(_spreadBPS) / 100;
                // When the bid-ask spread is not in BPS (config N), the division is undone and
                // marginSpread equals the entered value, so 25 stays 25. With Y it stays 0.25, and
                // the display step at the end multiplies it by 100 again, so the shown spread
                // always matches the rounded input.
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
                {
                    marginSpread = marginSpread * 100;
                }
                // The template ID is turned into its code because GetBondData filters by template
                // name. Only row 0 of the result is used from here on, so an empty result fails at
                // the ISIN log line and goes through the catch block.
                templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);

                oLogger.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());

                string str_FaceValue, str_CustomerCleanPrice, str_SpreadRoundingBondCalc, str_displayroundingdecimal;

                // A prematured bond (flag Y in any case) takes a short path. Accrued interest
                // comes from the stored Accrued_Int value instead of a day-count calculation, day
                // counts and yields are reported as NC, and the method returns true from inside
                // this block.
                if ((dtBondData.Rows[0]["Prematured_YN"] == null ? "" : dtBondData.Rows[0]["Prematured_YN"].ToString()).ToUpper() == "Y")
                {
                    string _AccruedInterest = string.Empty;
                    // An empty stored value counts as zero accrued interest, so for such a bond
                    // the dirty and clean prices coincide.
                    _AccruedInterest = dtBondData.Rows[0]["Accrued_Int"] == null ? "" : dtBondData.Rows[0]["Accrued_Int"].ToString();
                    if (_AccruedInterest == "")
                        _AccruedInterest = "0";
                    // Unlike the full path, a missing face value, sinkable flag or price type
                    // falls back to a default (100, N, CLEAN) here instead of producing a warning.
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();
                    strSinkable = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();                                                            

                    // Misc5 gives the decimal count used to round prices and AI, and 8 is used
                    // when it is blank. The value must be an integer string, because the rounding
                    // calls convert it with Convert.ToInt32.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    else
                        yieldRounding = "8";

                    // Any Par_Quoted value other than exactly N, blank included, treats the stored
                    // prices as already in percent of par.
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString();
                    if (isPctParQuoted != "N")
                    {
                        //Market Bid Price
                        if (customerBuySell.ToUpper() == "BUY")
                            MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0.00 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString());
                        else
                            MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0.00 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());

                        //Next Call/Put Price
                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Price"].ToString();
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Price"].ToString();

                    }
                    else
                    {

                        //Market Bid Price
                        if (customerBuySell.ToUpper() == "BUY")
                            MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0.00 : (Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100;
                        else
                            MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0.00 : (Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100;

                        //Next Call/Put Price

                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : ((Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100).ToString();
                        // For a bond not quoted as percent of par, prices are per unit of face
                        // value and are rescaled to percent of par; a bid of 1020 on face 1000
                        // becomes 102. Call and put prices are rescaled the same way and kept as
                        // strings, where empty means none.
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : ((Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100).ToString();
                        //Multiplying with face value

                        nominalAmount = nominalAmount * Convert.ToDouble(faceValue);

                        //Converting Customer Limit Price to Percent of Par
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER")
                        {
                            // A limit price entered per unit is rescaled the same way, so all
                            // later spread maths works on one scale.
                            CustomerLimitPrice = (CustomerLimitPrice / Convert.ToDouble(faceValue)) * 100;
                        }
                    }

                    //Calculation CASE1:Dirty and pct par y 
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        // A dirty-quoted market price already includes accrued interest. The quote
                        // is kept as the interbank dirty price, and the stored accrued interest is
                        // subtracted to get the clean price; a quote of 102.5 with stored accrued
                        // 1.25 gives a clean price of 101.25.
                        MarketDirtyPrice = MarketcleanPrice;
                        MarketcleanPrice = MarketcleanPrice - Convert.ToDouble(_AccruedInterest);

                        //If Customer order is Limit and User Inputs Target Interbank Price (TND)
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            // The limit price is entered on the same dirty basis, so accrued
                            // interest is stripped from it too before the spread is applied.
                            CustomerLimitPrice = CustomerLimitPrice - Convert.ToDouble(_AccruedInterest);
                        }
                    }
                    // Limit orders fix the client price at the limit and derive the interbank
                    // cover price that still earns the spread. Market orders work the other way
                    // round, starting from the interbank price.
                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER")
                    {
                        CustcleanPrice = CustomerLimitPrice;
                        if (customerBuySell.ToString().ToUpper() == "BUY")
                        {
                            // The spread is applied as a ratio unless useBasisPointsConfig is Y or
                            // YES. In that case marginSpread is added or subtracted as plain price
                            // points.
                            if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    // For a client buy, the cover price is the limit divided by (1
                                    // + spread%). With marginSpread 0.25 and a limit of 101, 101 /
                                    // 1.0025 = 100.748, rounded to yieldRounding decimals with
                                    // midpoints away from zero.
                                    targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // When spreadPercentOfPriceConfig is not Y, the spread is read
                                    // as basis points. A marginSpread of 25 then gives a factor of
                                    // 1.0025, the same as 0.25 percent in the other mode.
                                    targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                // Points mode: a buy limit of 101 with marginSpread 0.25 gives a
                                // cover price of 100.75.
                                targetCoverPrice = Convert.ToDouble(CustcleanPrice) - marginSpread;
                            }
                        }
                        else
                        {
                            // For a client sell the bank buys from the client, so the cover price
                            // lies above the limit and the ratio divides by (1 − spread).
                            if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    // Example: a limit of 99 with marginSpread 0.25 gives 99 /
                                    // 0.9975 = 99.248.
                                    targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - (marginSpread * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                // Points mode for a sell: a limit of 99 with a spread of 0.25
                                // gives a cover price of 99.25.
                                targetCoverPrice = Convert.ToDouble(CustcleanPrice) + marginSpread;
                            }
                        }
                    }
                    else if (customerBuySell.ToString().ToUpper() == "BUY")
                    {
                        // Market orders start from the interbank clean price and mark it up for a
                        // client buy.
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                // Example: market 100 with marginSpread 0.25 gives 100 × 1.0025 =
                                // 100.25. This Math.Round call has no midpoint argument, so it
                                // rounds midpoints to even, unlike the away-from-zero rounding in
                                // the limit branch.
                                CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01)), Convert.ToInt32(yieldRounding));
                            }
                            else
                            {
                                CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding));
                            }
                        }
                        else
                        {
                            CustcleanPrice = MarketcleanPrice + marginSpread;
                        }
                    }
                    else
                    {
                        // For a client sell the interbank price is marked down: 100 × (1 − 0.0025)
                        // = 99.75.
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01)), Convert.ToInt32(yieldRounding));
                            }
                            else
                            {
                                CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding));
                            }
                        }
                        else
                        {
                            // Points mode: a market price of 100 with a spread of 0.25 gives a
                            // client price of 99.75.
                            CustcleanPrice = MarketcleanPrice - marginSpread;
                        }
                    }

                    //MarginAmount
                    if (orderType.ToUpper() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                // Example: marginSpread 0.25, cover price 100.748 and face 1000
                                // give 0.0025 × 100.748 × 1000 / 100 = 2.52 after rounding to two
                                // display decimals.
                                dblMarginAmount = Math.Round(Convert.ToDouble(marginSpread) / (100) * targetCoverPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dblMarginAmount = Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * targetCoverPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // In points mode the margin per unit is the spread itself, with no
                            // scaling by price or face.
                            dblMarginAmount = marginSpread;
                        }
                    }
                    else
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                // Market order example: 0.0025 × 100 × 1000 / 100 = 2.5 per unit,
                                // left unrounded at this stage.
                                dblMarginAmount = (Convert.ToDouble(marginSpread) / 100) * MarketcleanPrice * Convert.ToDouble(faceValue) / 100;
                            }
                            else
                            {
                                dblMarginAmount = (Convert.ToDouble(marginSpread) * 0.01 * 0.01) * MarketcleanPrice * Convert.ToDouble(faceValue) / 100;
                            }
                        }
                        else
                        {
                            dblMarginAmount = marginSpread;
                        }
                    }
                    //Calculating Yield and totalCost.
                    currentYield = 100 * (couponRateLocal / (CustcleanPrice));
                    // The per-unit margin is scaled by nominal: 2.5 × 10000 / 100 = 250, rounded
                    // with the default to-even midpoint rule.
                    marginAmount = Math.Round((dblMarginAmount * nominalAmount) / Convert.ToDouble(100), displayDecimalRounding);
                    customerCost = ((nominalAmount * CustcleanPrice) / 100) + accruedInterestAmount;
                    dblCustomerCostQuanto = customerCost * quantoFXRate;

                    // The accrued amount is the stored accrued interest times nominal over 100:
                    // 1.25 × 10000 / 100 = 125. Customer cost then adds it to the clean
                    // consideration, 10000 × 101 / 100 + 125 = 10225, and the quanto cost
                    // multiplies that by the FX rate.
                    accruedInterestAmount = Math.Round(Convert.ToDouble(_AccruedInterest) * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    customerCost = ((nominalAmount * CustcleanPrice) / 100) + accruedInterestAmount;
                    dblCustomerCostQuanto = customerCost * quantoFXRate;

                    // The interbank dirty price is rebuilt from the clean price, so for
                    // dirty-quoted bonds it matches the original quote again.
                    MarketDirtyPrice = MarketcleanPrice + Convert.ToDouble(_AccruedInterest);
                    couponRateLocal = dtBondData.Rows[0]["Coupon_Rate"].ToString() == "" ? 0.00 : Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    // Current yield is the coupon rate over the client clean price: 100 × 5 / 101
                    // = 4.95 when shown with two decimals.
                    currentYield = Math.Round(100 * couponRateLocal / CustcleanPrice, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero);
                    // The client dirty price adds the stored accrued interest per 100 back onto
                    // the client clean price.
                    dblDirtyPrice = CustcleanPrice + Convert.ToDouble(_AccruedInterest);


                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        // The cover price was worked out on clean prices, so for a dirty-quoted
                        // bond it is turned back into a dirty quote to match how the bond trades.
                        targetCoverPrice = targetCoverPrice + Convert.ToDouble(_AccruedInterest);
                    }

                    // Composite formats such as "{0:f4}" fix the decimal count; 101.5 with four
                    // decimals becomes "101.5000".
                    str_CustomerCleanPrice = "{0:f" + displayPriceDecimalRounding.ToString() + "}";
                    str_SpreadRoundingBondCalc = "{0:f" + SpreadRounding_BondCalc.ToString() + "}";
                    str_displayroundingdecimal = "{0:f" + displayDecimalRounding.ToString() + "}";

                    if (isPctParQuoted != "N")
                    {
                        //For Fill Customer Order - Price Column and For Execute Customer Order - CLEAN PRICE Column in Fill Order Details Window
                        outCustomerCleanPrice = string.Format(str_CustomerCleanPrice, CustcleanPrice).ToString();
                        outInterbankDirtyPrice = string.Format(str_CustomerCleanPrice, MarketDirtyPrice).ToString();
                        outInterbankPrice = string.Format(str_CustomerCleanPrice, MarketcleanPrice).ToString();
                        outDirtyPrice = string.Format(str_CustomerCleanPrice, dblDirtyPrice).ToString();
                        outTargetCoverPrice = string.Format(str_CustomerCleanPrice, targetCoverPrice).ToString();
                    }
                    else
                    {
                        // For bonds not quoted as percent of par, the outputs go back to per-unit
                        // prices; 101 percent of face 1000 is shown as 1010.
                        outCustomerCleanPrice = string.Format(str_CustomerCleanPrice, (CustcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outInterbankPrice = string.Format(str_CustomerCleanPrice, (MarketcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outInterbankDirtyPrice = string.Format(str_CustomerCleanPrice, (MarketDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outDirtyPrice = string.Format(str_CustomerCleanPrice, (dblDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outTargetCoverPrice = string.Format(str_CustomerCleanPrice, (targetCoverPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }

                    // For bonds not quoted as percent of par, this is the face amount built
                    // earlier, not the number of units entered.
                    outNominal = string.Format(str_displayroundingdecimal, Math.Round(nominalAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));

                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        oLogger.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                        oLogger.LogDebugMessage("Client Dirty Price : " + outDirtyPrice);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                        oLogger.LogDebugMessage("Client Dirty Price : " + outDirtyPrice);
                    }
                    if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "Y" || BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "YES")
                    {
                        marginSpread = marginSpread * 100;
                    }
                    //MarginSpread
                    outAIFactor = AI_Factor.ToString();
                    outMarginSpread = string.Format(str_SpreadRoundingBondCalc, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    // Day counts and yields are not computed for prematured bonds, so they are
                    // reported as NC.
                    outDaysAccrued = "NC";
                    outCurrentYield = "NC";
                    outYTM = "NC";
                    outYTC = "NC";
                    outYTP = "NC";
                    outYTConv = "NC";

                    // Sinkable bonds scale their amounts by dblSinkingFundFactor. On this path the
                    // factor is never read from the bond row and stays 1.
                    if (strSinkable == "Y")
                    {
                        outMarginAmount = string.Format(str_displayroundingdecimal, Math.Round(marginAmount * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                        // Preferred-type instruments show NC instead of an accrued amount. This
                        // branch never reads Calc_typ_Des, so the shared calcTypDes field is
                        // tested as it stands.
                        outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : string.Format(str_displayroundingdecimal, Math.Round(accruedInterestAmount * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCostQuanto = string.Format(str_displayroundingdecimal, Math.Round(dblCustomerCostQuanto * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCost = string.Format(str_displayroundingdecimal, Math.Round(customerCost * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        outMarginAmount = string.Format(str_displayroundingdecimal, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                        outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : string.Format(str_displayroundingdecimal, Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCostQuanto = string.Format(str_displayroundingdecimal, Math.Round(dblCustomerCostQuanto, displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCost = string.Format(str_displayroundingdecimal, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    
                    outModifiedDuration = "NC";
                    outConvexity = "NC";
                    oLogger.LogDebugMessage("CALCULATION COMPLETED\n");
                    // Success on this path; none of the day-count or yield logic below runs for a
                    // prematured bond.
                    return true;
                }
                else
                {
                   // Display decimals follow the bank base currency when the lookup succeeds;
                   // otherwise the entity's price-decimal config is used.
                   if(!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                    {
                        displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    }                                       
                   
                    if (dtBondData != null)
                    {
                        // A blank value and the 01-Jan-1900 placeholder both count as a missing
                        // date. Each missing mandatory field ends the method with a warning and
                        // false before any price is computed, so callers must check the return
                        // value before using the outputs.
                        if ((dtBondData.Rows[0]["Next_Coupon_Date"].ToString()) == "" | (dtBondData.Rows[0]["Next_Coupon_Date"].ToString()) == "01-Jan-1900")
                        {
                            outWarningMsg = "Please save next coupon date for the selected bond.";
                            return false;
                        }
                        nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                        if ((dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "") | (dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "01-Jan-1900"))
                        {
                            outWarningMsg = "Please save last coupon date for the selected bond.";
                            return false;
                        }
                        lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                        // Without a usable ex-dividend date, the next coupon date is used. That
                        // makes the ex-dividend window below empty, because settlement cannot be
                        // both on or after and before the same date.
                        oExDivDate = dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? nextCouponDate : Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString())) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? nextCouponDate : dtBondData.Rows[0]["Ex_Div"].ToString();
                        // Maturity must be later than 1900. It then serves both as bondMaturity
                        // and as the perpDate passed to every day-count call.
                        if (Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()) <= Convert.ToDateTime("01-01-1900 00:00:00.000"))
                        {
                            outWarningMsg = "Please save maturity date for the selected bond.";
                            return false;
                        }
                        bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();
                        // Call, put and workout dates are converted before the blank tests that
                        // follow them, so each must hold a parsable date. A date later than
                        // maturity stops the calculation with a warning.
                        if (Convert.ToDateTime(dtBondData.Rows[0]["Next_Call_Date"].ToString()) > Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()))
                        {
                            outWarningMsg = "Next call date should be on or before maturity date for the selected bond.";
                            return false;
                        }
                        nextCallDate = dtBondData.Rows[0]["Next_Call_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Date"].ToString();
                        if (Convert.ToDateTime(dtBondData.Rows[0]["Next_Put_Date"].ToString()) > Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()))
                        {
                            outWarningMsg = "Next put date should be on or before maturity date for the selected bond.";
                            return false;
                        }
                        nextPutDate = dtBondData.Rows[0]["Next_Put_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Date"].ToString();
                        if (Convert.ToDateTime(dtBondData.Rows[0]["Workout_Date"].ToString()) > Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()))
                        {
                            outWarningMsg = "Workout date should be on or before maturity date for the selected bond.";
                            return false;
                        }
                        nextWorkoutDate = dtBondData.Rows[0]["Workout_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Date"].ToString();                        
                        // A missing refix date becomes the 01-Jan-1900 placeholder. Later that
                        // placeholder means no refix and lets call and put yields be attempted.
                        nextRefixDate = dtBondData.Rows[0]["Refix_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Refix_Date"].ToString();
                        perpDate = dtBondData.Rows[0]["Maturity_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Maturity_Date"].ToString();
                        bondMaturity = perpDate;
                        // A face value of 0 is rejected, since prices and amounts are divided by
                        // it.
                        if ((dtBondData.Rows[0]["Face_Value"].ToString() == "") | (dtBondData.Rows[0]["Face_Value"].ToString() == "0"))
                        {
                            outWarningMsg = "Please save face value for the selected bond.";
                            return false;
                        }
                        faceValue = dtBondData.Rows[0]["Face_Value"].ToString();
                        // Days_Accrued and Settlement_Date act as an override. When both are
                        // present, accrued days come from checkAccruedDays instead of the coupon
                        // dates.
                        strDaysAccrued = dtBondData.Rows[0]["Days_Accrued"].ToString();
                        matDate = dtBondData.Rows[0]["Settlement_Date"].ToString();
                        if (dtBondData.Rows[0]["Par_Quoted"].ToString() == "")
                        {
                            outWarningMsg = "Please save percent of par Y/N for the selected bond.";
                            return false;
                        }
                        isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString();
                        if (dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "")
                        {
                            outWarningMsg = "Please save price type for the selected bond.";
                            return false;
                        }
                        strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                        calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                        baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                        
                        if (dtBondData.Rows[0]["CouponType"].ToString() == "")
                        {
                            outWarningMsg = "Please save coupon type for the selected bond.";
                            return false;
                        }
                        couponType = dtBondData.Rows[0]["CouponType"].ToString();
                        strSinkable = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                        // A blank factor defaults to 1, which means no scaling of the sinkable
                        // amounts.
                        dblSinkingFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                        issueDate = dtBondData.Rows[0]["Value_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Value_Date"].ToString();
                        country = dtBondData.Rows[0]["Country"].ToString();

                        // The first coupon period is flagged when the last coupon date lies
                        // strictly within five days either side of the issue date; for example,
                        // issue on 1 Mar and last coupon on 3 Mar. If either date is the
                        // placeholder, the flag is cleared.
                        if ((issueDate != "01-Jan-1900" && lastCouponDate != "01-Jan-1900"))
                        {
                            DateTime valueDate = Convert.ToDateTime(lastCouponDate);
                            TimeSpan disdiff = valueDate.Subtract(Convert.ToDateTime(issueDate));
                            if (disdiff.Days > -5 && disdiff.Days < 5)
                            {
                                blnIsFirstPeriod = true;

                            }
                        }
                        else
                        {

                            blnIsFirstPeriod = false;
                        }

                        // The starting value is settlement minus next coupon, usually negative.
                        // Every branch below except the placeholder-date one overwrites it.
                        TimeSpan diff = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                        dblNextCouponDays = diff.Days;
                        if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                            yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                        else
                            yieldRounding = "8";
                        if (dtBondData.Rows[0]["Misc6"].ToString() == "")
                        {
                            outWarningMsg = "Please save Day Count Conv. for the selected bond.";
                            return false;
                        }
                        // basis is kept exactly as stored. The switch compares it upper-cased, but
                        // the later ACT/ACT and CAD tests compare the exact text.
                        basis = dtBondData.Rows[0]["Misc6"].ToString();
                        if ((dtBondData.Rows[0]["Coupon_Frequency"].ToString()) == null | (dtBondData.Rows[0]["Coupon_Frequency"].ToString() == ""))
                        {
                            outWarningMsg = "Please save coupon frequency for the selected bond.";
                            return false;
                        }
                        csCouponFreq = dtBondData.Rows[0]["Coupon_Frequency"].ToString();

                        // Maps the day-count convention to the denominator for accrued interest.
                        // ACT/ACT styles get 1, so AI is taken as a share of the actual coupon
                        // period; fixed-year styles get their year length. The US 30/360 family
                        // also sets tempBasis, so days to next coupon become period days minus
                        // accrued days. AFB styles use the DiY field, and NOT DEFINED or an
                        // unknown basis leaves 0.
                        switch (basis.ToUpper())//DiY_used2   
                        {
                            case "ACT/ACT":
                            case "ACT/ACT NON-EOM":
                            case "ICMA ACT/ACT":
                            case "ACT/ACT(ICMA)":
                                dblDiY = 1;
                                break;
                            case "ACT/365":
                            case "30/ACT":
                            case "ACT/ACT(ISDA)":
                            case "ISDA ACT/ACT":
                            case "30/365":
                            case "ACT/365 NON-EOM":
							case "NL/365":
                                dblDiY = 365;
                                break;
                            case "30E/360":
                            case "30/360 EOM":
                            case "30U/360 EOM":
                            case "ISMA-30/360":
                            case "ISMA-30/360 NONEOM":
                            case "30E/360 NONEOM":
                            case "ISMA-30/360 NON-EOM":
                            case "30E/360 NON-EOM":
                            case "30E/360(ISDA)":
                            case "ACT/360 NONEOM":
                            case "ACT/360 NON-EOM":
                            case "ACT/360":
                            case "GERMAN:30/360":
                                dblDiY = 360;
                                break;
                            case "30/360":
                            case "30/360(ISDA)":
                            case "30U/360":
                            case "30U/360 NONEOM":
                            case "30/360 NON-EOM":
                            case "30U/360 NON-EOM":
                            case "30/360 NONEOM":
                            case "ISDA-30/360":
                                tempBasis = "30/360";
                                dblDiY = 360;
                                break;
                            case "1/1":
                                dblDiY = 365.25;
                                break;
                            case "ACT/364":
                                dblDiY = 364;
                                break;
                            case "BUS/252":
                            case "ACT/252":
                                dblDiY = 252;
                                break;
                            case "ACT/ACT AFB":
                            case "AFB ACT/ACT":
                                dblDiY = DiY;
                                break;
                            case "NOT DEFINED":
                                break;
                            default:
                                break;
                        }

                        // Any frequency not listed counts as one coupon a year.
                        switch (csCouponFreq.Trim().ToUpper())
                        {
                            case "QUARTERLY":
                                noOfCouponsPerYear = 4;
                                break;
                            case "MONTHLY":
                                noOfCouponsPerYear = 12;
                                break;
                            case "SEMIANNUAL":
                                noOfCouponsPerYear = 2;
                                break;
                            case "ANNUAL":
                                noOfCouponsPerYear = 1;
                                break;
                            default:
                                noOfCouponsPerYear = 1;
                                break;
                        }          
                        // For exactly "ACT/ACT", a regular period is built. If last coupon plus
                        // one period lands on the next coupon date, the real last coupon is kept;
                        // otherwise the period starts one period before the next coupon.
                        // Semiannual example: last 15-Jan and next 15-Jul match, giving 181 days;
                        // a long first coupon from 1-Dec to 15-Jul uses 15-Jan instead.
                        if (basis == "ACT/ACT")
                        {
                            switch (noOfCouponsPerYear)
                            {
                                case 4:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(3).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-3).ToString();
                                    break;
                                case 12:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(1).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-1).ToString();
                                    break;
                                case 2:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(6).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-6).ToString();                                    
                                    break;
                                default:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(12).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-12).ToString();                                    
                                    break;
                            }
                            if (Convert.ToDateTime(tmpNextCouponDate) == Convert.ToDateTime(nextCouponDate))
                            {
                                tmpLastCouponDate = lastCouponDate;
                            }
                        }
                        else
                        {
                            tmpLastCouponDate = lastCouponDate;
                        }
                        // The period length in calendar days is the ACT/ACT accrual denominator
                        // and the step used to roll the next coupon date forward.
                        TimeSpan datediff = Convert.ToDateTime(nextCouponDate) - Convert.ToDateTime(tmpLastCouponDate);
                        dblACTACTPeriodDays = datediff.Days;
                        blnPeriodDays = dblACTACTPeriodDays;
                        // Settlement on maturity accrues nothing and leaves no days to a coupon.
                        if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity))
                        {
                            blnInterestAccrual = 0;
                            dblNextCouponDays = 0;
                        }
                        else if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate) || Convert.ToDateTime(settlementDate) == Convert.ToDateTime(lastCouponDate))
                        {
                            // Settlement on a coupon date accrues nothing, and the days to next
                            // coupon are the full period's day-count days.
                            blnInterestAccrual = 0;
                            dblNextCouponDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)); 
                        }
                        else if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCouponDate)) == "01-Jan-1900" | Core_Date.PelroRioDate(Convert.ToDateTime(lastCouponDate)) == "01-Jan-1900")
                        {
                            // Placeholder coupon dates give zero accrual and leave the days to
                            // next coupon at their starting difference.
                            blnInterestAccrual = 0;
                        }
                        else if (Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate) && nextCouponDate != "")
                        {

                            // When settlement is after the stored next coupon, the dates roll
                            // forward one period: the old next coupon becomes the last one, and
                            // the new next coupon is period days later. Example: next 15-Jul with
                            // a 181-day period and settlement on 1-Aug; accrual runs from 15-Jul
                            // to 1-Aug and the next coupon becomes 12-Jan. Only one period is
                            // rolled.
                            lastCouponDate = nextCouponDate;
                            blnInterestAccrual = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));                            
                            nextCouponDate = Convert.ToDateTime(nextCouponDate).AddDays(blnPeriodDays).ToString();
                            if (tempBasis == "30/360")
                            {
                                // For the 30/360 family the remaining days are full-period days
                                // minus accrued days, so the two always add up to the period's
                                // 30/360 length. Other bases count from settlement directly.
                                dblNextCouponDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis,Convert.ToDateTime(perpDate)) - blnInterestAccrual;                                
                            }
                            else
                            {
                                dblNextCouponDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                            }
                        }
                        else if (String.IsNullOrEmpty(strDaysAccrued) | String.IsNullOrEmpty(matDate))
                        {
                            // Inside the ex-dividend window (on or after ex-div and before the
                            // next coupon), accrued days are the negative of the days left.
                            // Settling 3 days before the coupon gives −3 and a negative accrued
                            // interest.
                            if (Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate) && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                            {
                                dblNextCouponDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));   
                                blnInterestAccrual = dblNextCouponDays * -1;
                            }
                            else
                            {
                                blnInterestAccrual = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                                if (tempBasis == "30/360")
                                {
                                    dblNextCouponDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - blnInterestAccrual; 
                                }
                                else
                                {
                                    dblNextCouponDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                                }
                            }
                        }
                        else
                        {
                            // checkAccruedDays receives strDaysAccrued by ref, and the value it
                            // holds afterwards becomes the accrued days. It must then be an
                            // integer string for Convert.ToInt32.
                            checkAccruedDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(matDate), ref strDaysAccrued, perpDate);
                            blnInterestAccrual = Convert.ToInt32(strDaysAccrued);
                            if (tempBasis == "30/360")
                            {
                                dblNextCouponDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - blnInterestAccrual; 
                            }
                            else
                            {
                                dblNextCouponDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                            }
                        }

                        // The coupon rate is checked only after the dates are processed; a blank
                        // rate stops the method with a warning.
                        if (dtBondData.Rows[0]["Coupon_Rate"] == null || (dtBondData.Rows[0]["Coupon_Rate"].ToString()) == "")
                        {
                            outWarningMsg = "Please save coupon percent for the selected bond.";
                            return false;
                        }
                        couponRateLocal = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());

                        oLogger.LogDebugMessage("Settlement Date : " + Core_Date.PelroRioDate(settlementDate));
                        oLogger.LogDebugMessage("Last Coupon Date : " + Core_Date.PelroRioDate(lastCouponDate) + "| Next Coupon Date : " + Core_Date.PelroRioDate(nextCouponDate) + "| Ex-dividend Date : " + Core_Date.PelroRioDate(oExDivDate) + "| Maturity date : " + Core_Date.PelroRioDate(perpDate));
                        oLogger.LogDebugMessage("Coupon percent : " + couponRateLocal.ToString() + "| Coupon frequency : " + dtBondData.Rows[0]["Coupon_Frequency"].ToString() + "| Calculation Type Description : " + calcTypDes);
                        oLogger.LogDebugMessage("Day Count Convention : " + basis);
                        oLogger.LogDebugMessage("Customer buy/sell : " + customerBuySell + "| Order type : " + orderType);
                        oLogger.LogDebugMessage("Percent of par : " + isPctParQuoted + "| Face value : " + faceValue + "| Redemption value : " + dtBondData.Rows[0]["Redem_Val"].ToString());

                        if (customerBuySell.ToUpper() == "BUY")
                            oLogger.LogDebugMessage("Ind. Interbank Price : " + dtBondData.Rows[0]["Ask_Price"].ToString());
                        else
                            oLogger.LogDebugMessage("Ind. Interbank Price : " + dtBondData.Rows[0]["Bid_Price"].ToString());
                        //If Customer order is Limit and User Inputs Target Interbank Price (TND)
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            oLogger.LogDebugMessage("Target Client Price : " + CustomerLimitPrice.ToString());
                        }
                        oLogger.LogDebugMessage("Spread : " + _spreadBPS);
                        oLogger.LogDebugMessage("FX Rate : " + quantoFXRate.ToString());

                        // Prices are loaded as on the prematured path, including the
                        // percent-of-par rescaling and nominal scaling, so both paths reach the
                        // spread logic with prices on the same scale.
                        if (isPctParQuoted != "N")
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                                MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0.00 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString());
                                
                            else
                                MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0.00 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                            nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Price"].ToString();
                            nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Price"].ToString();
                        }
                        else
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                                MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0.00 : (Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100;
                            else
                                MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0.00 : (Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100;
                            nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : ((Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100).ToString();
                            nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : ((Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue)) * 100).ToString();

                            nominalAmount = nominalAmount * Convert.ToDouble(faceValue);

                            //Converting Customer Limit Price to Percent of Par
                            if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER")
                            {
                                CustomerLimitPrice = (CustomerLimitPrice / Convert.ToDouble(faceValue)) * 100;
                            }
                        }
                    }
                }
                //Calculation CASE 2:Dirty
                if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                {
                    // A dirty quote needs the accrued interest per 100 before a clean price can be
                    // derived. Preferred-share calculation types are renamed PRFD and carry no
                    // accrued interest. The renaming happens only here, so for clean-quoted bonds
                    // the later PRFD tests match only a description that is literally PRFD.
                    if ((calcTypDes.Trim().ToUpper().Equals("%TYPE PRFD")) ||
                                     calcTypDes.Trim().ToUpper().Equals(@"AUSSIE PFDS: %TYPE") ||
                                     calcTypDes.Trim().ToUpper().Equals(@"MULTI-CPN PRFD: %") ||
                                     calcTypDes.Trim().ToUpper().Equals(@"U.K. PRFD STOCK") ||
                                     calcTypDes.Trim().ToUpper().Equals(@"PRFD/ARMS:%TYPE") ||
                                     calcTypDes.Trim().ToUpper().Equals(@"PRFDS FIX->FLOAT") ||
                                     calcTypDes.Trim().ToUpper().Equals(@"INDEX-LINKED FLOAT"))
                    {//PREF
                        calcTypDes = "PRFD";
                        AI_Per_Bond = 0;
                    }
                    else if (couponType.Trim().ToUpper() == "FLAT TRADING")
                    {
                        // Flat-trading bonds carry no separate accrued interest.
                        AI_Per_Bond = 0;
                    }
                    else
                    {
                        if (dblDiY == 1)
                        {
                            // ACT/ACT: coupon / frequency × accrued days / period days. For 5%
                            // semiannual with 90 of 181 days, 2.5 × 90 / 181 = 1.243. The × 100 ×
                            // 0.01 pair leaves the value unchanged.
                            AI_Per_Bond = ((Convert.ToDouble(couponRateLocal) / noOfCouponsPerYear) * 100) * 0.01 * (blnInterestAccrual / Convert.ToDouble(blnPeriodDays));
                        }
                        else
                        {
                            // Fixed-year bases: coupon × days / year length, e.g. 5 × 90 / 360 =
                            // 1.25.
                            AI_Per_Bond = ((Convert.ToDouble(couponRateLocal) * 100)) * 0.01 * (blnInterestAccrual / dblDiY);
                        }
                    }
                                        
                    // The quote becomes the interbank dirty price, and the clean price is the
                    // quote less this unrounded AI. A limit price gets the same treatment just
                    // below.
                    MarketDirtyPrice = MarketcleanPrice;
                    MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;
                    
                    //If Customer order is Limit and User Inputs Target Interbank Price (TND)
                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        CustomerLimitPrice = CustomerLimitPrice - AI_Per_Bond;
                    }
                }
                // The same spread rules as on the prematured path, now applied to clean prices
                // derived from day-count AI.
                if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER")
                {
                    CustcleanPrice = CustomerLimitPrice;
                    if (customerBuySell.ToString().ToUpper() == "BUY")
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // Points mode subtracts the spread directly from the client limit.
                            targetCoverPrice = Convert.ToDouble(CustcleanPrice) - marginSpread;
                        }
                    }
                    else
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - (marginSpread * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                targetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // Points mode adds the spread directly for a client sell.
                            targetCoverPrice = Convert.ToDouble(CustcleanPrice) + marginSpread;
                        }
                    }
                }
                else if (customerBuySell.ToString().ToUpper() == "BUY")
                {
                    if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                        {
                            // Rounded to yieldRounding decimals with the default to-even midpoint
                            // rule, as on the prematured path.
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01)), Convert.ToInt32(yieldRounding));
                        }
                        else
                        {
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding));
                        }
                    }
                    else
                    {
                        // Points mode: market 100 plus 0.25 gives a client price of 100.25.
                        CustcleanPrice = MarketcleanPrice + (marginSpread);
                    }
                }
                else
                {
                    if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                        {
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01)), Convert.ToInt32(yieldRounding));
                        }
                        else
                        {
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01 * 0.01)), Convert.ToInt32(yieldRounding));
                        }
                    }
                    else
                    {
                        CustcleanPrice = MarketcleanPrice - (marginSpread);
                    }
                }



                //MarginAmount
                if (orderType.ToUpper() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                {
                    if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                        {
                            // The margin per face unit is taken on the cover price and rounded
                            // away from zero to display decimals.
                            dblMarginAmount = Math.Round(Convert.ToDouble(marginSpread) / (100) * targetCoverPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            dblMarginAmount = Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * targetCoverPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                    }
                    else
                    {
                        dblMarginAmount = marginSpread;
                    }
                }
                else
                {
                    if (!(useBasisPointsConfig.ToUpper() == "Y" | useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                        {
                            // Market-order margin is taken on the clean market price and left
                            // unrounded until it is scaled by nominal.
                            dblMarginAmount = (Convert.ToDouble(marginSpread) / (100)) * MarketcleanPrice * Convert.ToDouble(faceValue) / 100;
                        }
                        else
                        {
                            dblMarginAmount = (Convert.ToDouble(marginSpread) * 0.01 * 0.01) * MarketcleanPrice * Convert.ToDouble(faceValue) / 100;
                        }
                    }
                    else
                    {
                        dblMarginAmount = marginSpread;
                    }
                }
                // Unrounded here; it is rounded only when formatted for output.
                currentYield = 100 * (couponRateLocal / (CustcleanPrice));

                //Calculating Yield and totalCost
                if (calcTypDes.Trim().ToUpper().Equals("PRFD"))
                {
                    calcTypDes = "PRFD";
                    AI_Per_Bond = 0;
                }
                else if (couponType.Trim().ToUpper() == "FLAT TRADING")
                {
                    AI_Per_Bond = 0;
                }
                else
                {
                    if (dblDiY == 1)
                    {
                        // CAD bonds on exact ACT/ACT accrue over a 365-day year instead of the
                        // coupon period: 5 × 90 / 365 = 1.233.
                        if (baseCurrency == "CAD" && basis == "ACT/ACT")
                        {
                            AI_Per_Bond = ((Convert.ToDouble(couponRateLocal) * 100)) * 0.01 * (blnInterestAccrual / 365);
                        }
                        else
                        {
                            AI_Per_Bond = ((Convert.ToDouble(couponRateLocal) / noOfCouponsPerYear) * 100) * 0.01 * (blnInterestAccrual / Convert.ToDouble(blnPeriodDays));
                        }
                    }
                    else
                    {
                        if (baseCurrency == "CAD" && basis == "ACT/ACT")
                        {
                            AI_Per_Bond = ((Convert.ToDouble(couponRateLocal) * 100)) * 0.01 * (blnInterestAccrual / 365);
                        }
                        else
                        {
                            AI_Per_Bond = ((Convert.ToDouble(couponRateLocal) * 100)) * 0.01 * (blnInterestAccrual / dblDiY);
                        }
                            
                    }

                }

                // For clean quotes the interbank dirty price is derived here; for dirty quotes it
                // was already set from the quote.
                if (strDirtyClean.Trim().ToUpper() == "CLEAN")
                {
                    MarketDirtyPrice = MarketcleanPrice + AI_Per_Bond;
                }
                if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                {
                    targetCoverPrice = targetCoverPrice + AI_Per_Bond;
                }
                // The client dirty price uses the unrounded AI. AI is rounded to yieldRounding
                // decimals only afterwards, and that rounded value feeds AI_Factor and the accrued
                // amount.
                dirtyPrice = CustcleanPrice + AI_Per_Bond;
                AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                AI_Factor = AI_Per_Bond;
                // Example: AI 1.25 on nominal 10000 gives 125, rounded away from zero to display
                // decimals.
                accruedInterestAmount = Math.Round((AI_Per_Bond * nominalAmount) / Convert.ToDouble(100), displayDecimalRounding, MidpointRounding.AwayFromZero);
                
                oLogger.LogDebugMessage("Days Accrued : " + blnInterestAccrual.ToString() + "| AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                // Negative inside the ex-dividend window; zero on coupon dates and at maturity.
                daysAccrued = blnInterestAccrual;

                oLogger.LogDebugMessage("Next Refix Date : " + Core_Date.PelroRioDate(nextRefixDate));


                // Call and put yields are attempted only for non-PRFD instruments that either have
                // no refix date or whose call or put date falls after the last coupon and on or
                // before the refix date. Otherwise both yields read NC, or NA when the bond has
                // neither a date nor a price.
                if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextRefixDate)) == "01-Jan-1900" || ((Convert.ToDateTime(nextCallDate) <= Convert.ToDateTime(nextRefixDate) && Convert.ToDateTime(nextCallDate) > Convert.ToDateTime(lastCouponDate)) ||
                    (Convert.ToDateTime(nextPutDate) <= Convert.ToDateTime(nextRefixDate) && Convert.ToDateTime(nextPutDate) > Convert.ToDateTime(lastCouponDate))))
                    && !calcTypDes.Trim().ToUpper().Equals("PRFD"))
                {
                    // dtGetCoupon receives a copy of the selected schedule rows. YTCDate stays at
                    // the placeholder and is passed to both yield calls.
                    DataTable dtGetCoupon = new DataTable { TableName = "YTM" };
                    string YTCDate = String.Empty;

                    double[] arrCR = null;
                    double[] arrCPY = null;
                    double[] arrPAD = null;
                    double[] arrANACD = null;
                    double[] arrCalenderDays = null;
                    double[] arrNumOfDaysInPeriod = null;

                    YTCDate = "01-Jan-1900";
                    bool blnKickCouponYesNo = false;

                    // The product's rule schedule is loaded again on every call.
                    dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);

                    // Settlement on the next coupon date drops the first schedule row before
                    // coupon rows are selected. This requires the schedule to hold at least one
                    // row.
                    if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate))
                    {
                        DataRow dr = dtRuleSchedule.Rows[0];
                        dtRuleSchedule.Rows.Remove(dr);
                    }
                    if (dtRuleSchedule.Rows.Count > 0)
                    {
                        // Keeps COUPON events whose period starts on or after the last coupon
                        // date. After a roll-forward, that is the rolled last coupon date.
                        DataRow[] drMiscSchedule = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");                            
                        dtRuleMaster = dtRuleSchedule.Clone();

                        dtGetCoupon = dtRuleSchedule.Clone();
                        foreach (DataRow row in drMiscSchedule)
                        {
                            dtRuleMaster.Rows.Add(row.ItemArray);
                            dtRuleMaster.AcceptChanges();
                            dtGetCoupon.Rows.Add(row.ItemArray);
                            dtGetCoupon.AcceptChanges();
                        }

                        // arrAmortizingRate is a shared array field resized to the number of
                        // selected periods.
                        Array.Resize(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                        Array.Resize(ref arrNumOfDaysInPeriod, dtRuleMaster.Rows.Count);
                        Array.Resize(ref arrCPY, dtRuleMaster.Rows.Count);

                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                        {
                            // Coupons per year come from RS_Misc3 for each period, falling back to
                            // the bond's own frequency.
                            if (dtRuleMaster.Rows[i]["RS_Misc3"].ToString() == "")
                            {
                                arrCPY[i] = noOfCouponsPerYear;
                            }
                            else
                            {
                                arrCPY[i] = Convert.ToInt32(dtRuleMaster.Rows[i]["RS_Misc3"]);
                            }
                        }
                        if (dtRuleMaster.Rows.Count > 0)
                        {
                            Array.Resize(ref arrCalenderDays, dtRuleMaster.Rows.Count);
                            Array.Resize(ref arrANACD, dtRuleMaster.Rows.Count);

                            for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                            {
                                // Each period's length in day-count days, from its start and end
                                // dates, under the bond's basis.
                                arrCalenderDays[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]),
                                Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                            }


                            // The first selected row's coupon type decides for all rows. For fixed
                            // coupons, RS_Misc2 is scaled by face/100: 2.5 with face 1000 gives
                            // 25.
                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                            {
                                for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                {
                                    arrANACD[j] = (Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * (Convert.ToDouble(faceValue) / 100));
                                }
                            }

                            for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                            {

                                // For fixed coupons every period's amortizing rate is set to zero.
                                if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    arrAmortizingRate[i] = 0;
                            }
                        }
                    }

                    //CODE BLOCK FOR YTC-Start
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900" &&
                        Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00" &&
                        nextCallPrice != "0" &&
                        nextCallPrice != "")
                    {
                        // Yield to call needs a real call date, neither placeholder form, and a
                        // call price that is neither blank nor "0".
                        oLogger.LogDebugMessage("Next Call date : " + Core_Date.PelroRioDate(nextCallDate) + "| Next Call price : " + dtBondData.Rows[0]["Next_Call_Price"].ToString());
                        if (Core_Date.PelroRioDate(Convert.ToDateTime(nextRefixDate)) == "01-Jan-1900" || (Convert.ToDateTime(nextCallDate) <= Convert.ToDateTime(nextRefixDate)) && Convert.ToDateTime(nextCallDate) > Convert.ToDateTime(lastCouponDate))
                        {
                            if (!calcTypDes.Trim().ToUpper().Equals("PRFD"))
                            {
                                // If some coupon periods end by the call date, the usual days to
                                // next coupon are passed. If periods only start before it, the
                                // days from settlement to the call date are passed instead,
                                // truncated to whole days. With no matching period the method
                                // stops with a warning and false.
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0)
                                {
                                    // arrPAD and arrCR are passed as null. The yield comes back
                                    // through dblYieldToCall, along with YTC, by ref.
                                    GetYieldToCall(ref arrCalenderDays, ref arrCPY, perpDate, ref arrANACD, arrPAD, arrCR, couponRateLocal, ref YTC, ref dblYieldToCall, dblNextCouponDays,
                                                    blnInterestAccrual, CustcleanPrice, dblDiY, Convert.ToDateTime(YTCDate), blnKickCouponYesNo, Convert.ToDateTime(settlementDate));
                                }
                                else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextCallDate + "'  ").Length > 0)
                                {
                                    double dblNewDay = 0;

                                    dblNewDay = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                                    GetYieldToCall(ref arrCalenderDays, ref arrCPY, perpDate, ref arrANACD, arrPAD, arrCR, couponRateLocal, ref YTC, ref dblYieldToCall, dblNewDay,
                                                    blnInterestAccrual, CustcleanPrice, dblDiY, Convert.ToDateTime(YTCDate), blnKickCouponYesNo, Convert.ToDateTime(settlementDate));
                                }
                                else
                                {
                                    bidYield = 0;
                                    outWarningMsg = "Schedule not generated properly";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // The call date exists but falls after the refix date or not after the
                            // last coupon, so the yield is not computed.
                            YTCtext = "NC";
                        }
                    }
                    else
                    {
                        // No call date or price, so yield to call does not apply.
                        YTCtext = "NA";
                    }
                    //CODE BLOCK FOR YTC-End

                    //CODE BLOCK FOR YTP-START
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) != "01-Jan-1900" && nextPutPrice != "")
                    {
                        // Yield to put follows the call rules, except that a missing matching
                        // schedule period only clears bidYield and raises no warning.
                        oLogger.LogDebugMessage("Next Put Date : " + Core_Date.PelroRioDate(nextPutDate) + "| Next Put Price : " + dtBondData.Rows[0]["Next_Put_Price"].ToString());
                        if (Core_Date.PelroRioDate(Convert.ToDateTime(nextRefixDate)) == "01-Jan-1900" || ((Convert.ToDateTime(nextPutDate) <= Convert.ToDateTime(nextRefixDate)) && Convert.ToDateTime(nextPutDate) > Convert.ToDateTime(lastCouponDate)))
                        {
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutDate + "'  ").Length > 0)
                            {
                                GetYieldToPut(ref arrCalenderDays, ref arrCPY, perpDate, ref arrANACD, arrPAD, arrCR, couponRateLocal, ref YTP, ref dblYieldToPut, dblNextCouponDays,
                                                blnInterestAccrual, CustcleanPrice, dblDiY, Convert.ToDateTime(YTCDate), blnKickCouponYesNo, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextPutDate + "'  ").Length > 0)
                            {
                                double dblNewDay = 0;
                                    // As for the call, days run from settlement to the put date
                                    // and are truncated to whole days.
                                    dblNewDay = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                                    GetYieldToPut(ref arrCalenderDays, ref arrCPY, perpDate, ref arrANACD, arrPAD, arrCR, couponRateLocal, ref YTP, ref dblYieldToPut, dblNewDay,
                                                    blnInterestAccrual, CustcleanPrice, dblDiY, Convert.ToDateTime(YTCDate), blnKickCouponYesNo, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            // The put date exists but falls outside the refix window, so the yield
                            // is not computed.
                            YTPtext = "NC";
                        }
                    }
                    else
                    {
                        // NA needs a real put date to be missing or the put price to be blank; the
                        // put price may be "0" and still be attempted.
                        YTPtext = "NA";
                    }
                    //CODE BLOCK FOR YTP-END                        
                }
                else
                {
                    // When yields are not attempted, NA requires both a placeholder date and a
                    // blank price; any other combination reads NC.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) == "01-Jan-1900" && nextCallPrice == "")
                    {
                        YTCtext = "NA";
                    }
                    else
                    {
                        YTCtext = "NC";
                    }
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) == "01-Jan-1900" && nextPutPrice == "")
                    {
                        YTPtext = "NA";
                    }
                    else
                    {
                        YTPtext = "NC";
                    }
                }
                // The amounts are computed after the yield block, using the final nominalAmount
                // and the rounded accrued amount set above.
                marginAmount = Math.Round((dblMarginAmount * nominalAmount) / Convert.ToDouble(100), displayDecimalRounding);
                customerCost = ((nominalAmount * CustcleanPrice) / 100) + accruedInterestAmount;
                dblCustomerCostQuanto = customerCost * quantoFXRate;

                // str_FaceValue formats yields with yieldDisplayDecimalRounding decimals.
                str_FaceValue = "{0:f" + yieldDisplayDecimalRounding.ToString() + "}";

                str_CustomerCleanPrice = "{0:f" + displayPriceDecimalRounding.ToString() + "}";
                str_SpreadRoundingBondCalc = "{0:f" + SpreadRounding_BondCalc.ToString() + "}";
                str_displayroundingdecimal = "{0:f" + displayDecimalRounding.ToString() + "}";

                // Output scaling matches the prematured path: percent-of-par prices are shown as
                // they are, and others are multiplied back by face/100.
                if (isPctParQuoted != "N")
                {
                    //For Fill Customer Order - Price Column and For Execute Customer Order - CLEAN PRICE Column in Fill Order Details Window
                    outCustomerCleanPrice = string.Format(str_CustomerCleanPrice, CustcleanPrice).ToString();
                    outInterbankDirtyPrice = string.Format(str_CustomerCleanPrice, MarketDirtyPrice).ToString();
                    outInterbankPrice = string.Format(str_CustomerCleanPrice, MarketcleanPrice).ToString();
                    outDirtyPrice = string.Format(str_CustomerCleanPrice, dirtyPrice).ToString();
                    outTargetCoverPrice = string.Format(str_CustomerCleanPrice, targetCoverPrice).ToString();
                }
                else
                {
                    outCustomerCleanPrice = string.Format(str_CustomerCleanPrice, (CustcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outInterbankPrice = string.Format(str_CustomerCleanPrice, (MarketcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outInterbankDirtyPrice = string.Format(str_CustomerCleanPrice, (MarketDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outDirtyPrice = string.Format(str_CustomerCleanPrice, (dirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outTargetCoverPrice = string.Format(str_CustomerCleanPrice, (targetCoverPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                }

                outNominal = string.Format(str_displayroundingdecimal, Math.Round(nominalAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));

                if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                {
                    oLogger.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                    oLogger.LogDebugMessage("Client Dirty Price : " + outDirtyPrice);
                }
                else
                {
                    oLogger.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                    oLogger.LogDebugMessage("Client Dirty Price : " + outDirtyPrice);
                }
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "Y" || BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "YES")
                {
                    marginSpread = marginSpread * 100;
                }
                //MarginSpread
                outAIFactor = AI_Factor.ToString();
                outMarginSpread = string.Format(str_SpreadRoundingBondCalc, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                // Days accrued read NC for PRFD; otherwise the double is shown as is, e.g. "90" or
                // "-3".
                outDaysAccrued = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : daysAccrued.ToString();
                outCurrentYield = string.Format(str_FaceValue, Math.Round(currentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));
                outYTM = "NC";
                // A NA or NC marker takes priority over the numeric yield; otherwise the yield is
                // rounded to the display decimals.
                outYTC = YTCtext == "NA" | YTCtext == "NC" ? YTCtext : string.Format(str_FaceValue, Math.Round(dblYieldToCall, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero).ToString());
                outYTP = YTPtext == "NA" | YTPtext == "NC" ? YTPtext : string.Format(str_FaceValue, Math.Round(dblYieldToPut, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero).ToString());
                // Yield to conversion is never computed: NA without a workout date, NC with one.
                outYTConv = dtBondData.Rows[0]["Workout_Date"].ToString() == "" ? "NA" : "NC";

                // Sinkable bonds scale each amount by the factor; a factor of 0.8 on a cost of
                // 10225 gives 8180.
                if (strSinkable == "Y")
                {
                    outMarginAmount = string.Format(str_displayroundingdecimal, Math.Round(marginAmount * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : string.Format(str_displayroundingdecimal, Math.Round(accruedInterestAmount * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outCustomerCostQuanto = string.Format(str_displayroundingdecimal, Math.Round(dblCustomerCostQuanto * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outCustomerCost = string.Format(str_displayroundingdecimal, Math.Round(customerCost * dblSinkingFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                else
                {
                    outMarginAmount = string.Format(str_displayroundingdecimal, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : string.Format(str_displayroundingdecimal, Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outCustomerCostQuanto = string.Format(str_displayroundingdecimal, Math.Round(dblCustomerCostQuanto, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outCustomerCost = string.Format(str_displayroundingdecimal, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                outModifiedDuration = "NC";
                outConvexity = "NC";
                oLogger.LogDebugMessage("CALCULATION COMPLETED\n");
                return true;
            }
            catch (Exception e)
            {
                // The product ID and message are logged before the exception is rethrown. Failures
                // such as an unparsable date or a missing row reach the caller as exceptions, not
                // as a false return.
                oLogger.LogErrorMessage("Error in GetAIAndCurrentYield for Note_MasterID: " + productID + ". Please Verify Instrument Data. " + e.Message);
                throw e;
            }
            finally
            {
                // The finally block runs on every exit, warning returns included, and clears the
                // shared oConfigs and oDBFunctions fields. They must be assigned again before this
                // instance prices another trade.
                oConfigs = null;
                oDBFunctions = null;
                oLogger = null;
            }
        }
    }
}

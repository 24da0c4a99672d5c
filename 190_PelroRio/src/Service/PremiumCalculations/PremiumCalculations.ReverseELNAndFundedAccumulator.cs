/*
 * Adds reverse ELN and funded accumulator pricing to the partial PremiumCalculations class, built
 * on its shared helpers for schedules, market data, pricing and maths. ReverseELNPriceScenario
 * gets its dates, volatility and rates from those helpers, adjusts spot and both strikes, then
 * values a sell-strike leg and a buy-strike leg with a closed-form d1/d2 formula plus their
 * deltas. ReverseELN_Migration runs the same formula but takes volatility, rates and dates from
 * the caller. GetReverseELNGreeks returns vega, gamma, theta and rho as a CSV string. The
 * accumulator pricer sums barrier values over schedule rows, and its string wrapper hands off to
 * FundedAccumulatorPricerScenario.
 */
using System;
using System.Linq;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ScheduleGeneration;
using System.ServiceModel;
using System.Data;



namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Values a reverse ELN for the current market and returns a comma-separated string whose
        /// layout depends on outputFormat. Every number arrives as a string and is parsed with
        /// Convert, so a malformed value throws before any pricing starts. The two optional factors
        /// have defaults of "1" and are not read in this body.
        /// </summary>
        public string ReverseELNPriceScenario(string RELN_Spot, string RELN_Sell_Strike, string RELN_Buy_Strike, string RELN_InvCcy, string RELN_TradeDate, string RELN_CurrentDate, string RELN_ShareCode, string RELN_Tradingdays, string RELN_DayBasis, string ExchangeName, string outputFormat, string paymentLag, string spotSensitivityFactor = "1", string volSensitivityFactor = "1")
        {
            double dL1 = 0;
            double dL2 = 0;
            double dG1 = 0;
            double dG2 = 0;
            double dSellPrice = 0;
            double dBuyPrice = 0;
            double dDivYield = 0;
            double dInvRate = 0;
            double dVolatilities = 0;
            double dNoteRate = 0;
            double dBondPrice = 0;
            double dmat = 0;
            double dBond_Call = 0;
            double dBond_Put = 0;
            string strMaturityDate = null;
            string strSettlementDate = null;
            string strFixingDate = null;
            string returnValue = null;
            string strR_Red = null;
            double dR_Put = 0;
            double dR_Call = 0;
            int fixingLag = default(int);
            double dSellStrike = 0;
            string strOutputFormat;

            try
            {


                // RELN_Tradingdays is both the switch between the priced branch and the expiry
                // branch and the tenor in trading days used in the lookups below.
                dmat = System.Convert.ToDouble(RELN_Tradingdays);

                if (dmat > 0)
                {
                    // The maturity date is the trade date moved forward by paymentLag business
                    // days on the exchange calendar, while the settlement date is the trade date
                    // moved forward by the trading-day tenor.
                    strMaturityDate = oScheduleGeneration.GetMaturityDateUsingBusinessDays(RELN_TradeDate, paymentLag.ToString(), ExchangeName).ToString();
                    oScheduleGeneration.GetMaturityDateUsingBusinessDays(RELN_CurrentDate, paymentLag.ToString(), ExchangeName).ToString();
                    strSettlementDate = oScheduleGeneration.GetMaturityDateUsingBusinessDays(RELN_TradeDate, dmat.ToString(), ExchangeName);
                    // The fixing date is derived from the settlement date, and it becomes the end
                    // date for the spot and strike adjustments below.
                    strFixingDate = oScheduleGeneration.GetTPlus3Date(strSettlementDate, ExchangeName).ToString();
                    // fixingLag counts calendar days, not business days, between the settlement
                    // date and the trade date. It is used only in the default output.
                    fixingLag = (System.Convert.ToDateTime(strSettlementDate) - System.Convert.ToDateTime(RELN_TradeDate)).Days;

                    // Turns the sell strike into a percentage of spot for the volatility lookup,
                    // e.g. strike 90 on spot 100 gives 90. Math.Round uses banker's rounding here,
                    // so 92.5 becomes 92.
                    dSellStrike = System.Math.Round(System.Convert.ToDouble(RELN_Sell_Strike) / System.Convert.ToDouble(RELN_Spot) * 100);

                    // The interpolated volatility and both rates arrive in percent, and the 0.01
                    // factor turns them into fractions, e.g. 25 becomes 0.25.
                    dVolatilities = System.Convert.ToDouble(GetVolatilityInterpolation(dmat.ToString(), dSellStrike.ToString(), RELN_ShareCode.ToString())) * 0.01;
                    dInvRate = System.Convert.ToDouble(GetIRInterpolation(dmat.ToString(), RELN_InvCcy.ToString(), "OPTION")) * 0.01;
                    dBondPrice = System.Convert.ToDouble(GetIRInterpolation(dmat.ToString(), RELN_InvCcy.ToString(), "BOND")) * 0.01;
                    // Despite its name, dDivYield holds the adjusted spot returned by
                    // GetBVMAdjustedSpot, and it plays the role of S in the formulas below.
                    dDivYield = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot
                                (RELN_ShareCode, System.Convert.ToDateTime(RELN_CurrentDate), System.Convert.ToDateTime(strFixingDate),
                                dInvRate.ToString(), RELN_Spot.ToString(), dmat.ToString(), RELN_InvCcy, ExchangeName));
                    // Both strikes go through the same adjustment window, from the current date to
                    // the fixing date, so they stay comparable with the adjusted spot.
                    dSellPrice = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike
                                 (RELN_ShareCode, System.Convert.ToDateTime(RELN_CurrentDate), System.Convert.ToDateTime(strFixingDate),
                                 dInvRate.ToString(), (System.Convert.ToDouble(RELN_Sell_Strike)).ToString(), dmat.ToString(), RELN_InvCcy, ExchangeName));
                    dBuyPrice = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike
                                (RELN_ShareCode, System.Convert.ToDateTime(RELN_CurrentDate), System.Convert.ToDateTime(strFixingDate),
                                dInvRate.ToString(), (System.Convert.ToDouble(RELN_Buy_Strike)).ToString(), dmat.ToString(), RELN_InvCcy, ExchangeName));


                    // This guard keeps Log and the division by volatility away from zero inputs.
                    // If it fails, every result stays at its initial 0.
                    if ((dmat != 0) && (dDivYield != 0) && (dVolatilities != 0) && (dSellPrice != 0))
                    {

                        // Converts trading days into a year fraction, e.g. 126 days on a 252-day
                        // basis gives 0.5. Rounding through decimal to 15 places fixes the value
                        // before Sqrt and Exp use it.
                        dmat = dmat / System.Convert.ToDouble(RELN_DayBasis);
                        dmat = System.Convert.ToDouble(decimal.Round(System.Convert.ToDecimal(dmat), 15, MidpointRounding.AwayFromZero));


                        // d1 = (ln(S/K) + (r + σ²/2)·T) / (σ·√T), with the carry term written as r
                        // − 0. d2 then subtracts σ·√T. G1 and G2 repeat this for the buy strike.
                        dL1 = (System.Math.Log((dDivYield / dSellPrice)) + ((dInvRate - 0 + ((dVolatilities * dVolatilities) * 0.5)) * dmat)) / ((dVolatilities) * (System.Math.Sqrt(dmat)));
                        dL2 = dL1 - (dVolatilities * System.Math.Sqrt(dmat));
                        dG1 = (System.Math.Log((dDivYield / dBuyPrice)) + ((dInvRate - 0 + ((dVolatilities * dVolatilities) * 0.5)) * dmat)) / ((dVolatilities) * (System.Math.Sqrt(dmat)));
                        dG2 = dG1 - (dVolatilities * System.Math.Sqrt(dmat));

                        // Each leg is S·F(d1) − K·e^(−rT)·F(d2), where F is PHATRACND. The
                        // sell-strike leg goes into dR_Put and the buy-strike leg into dR_Call.
                        dR_Put = (dDivYield * (oMathFunctions.PHATRACND(dL1))) - (dSellPrice * (System.Math.Exp(-1 * dInvRate * dmat)) * (oMathFunctions.PHATRACND(dL2)));
                        dR_Call = (dDivYield * (oMathFunctions.PHATRACND(dG1))) - (dBuyPrice * (System.Math.Exp(-1 * dInvRate * dmat)) * (oMathFunctions.PHATRACND(dG2)));

                        // DeltaCall receives the adjusted spot, the strike, T, σ, r and a zero
                        // dividend rate, and the results are stored as the two bond deltas.
                        dBond_Put = (System.Convert.ToDouble(oPricingFunctions.DeltaCall(System.Convert.ToDouble(dDivYield), dSellPrice, dmat, dVolatilities, dInvRate, 0.0)));

                        dBond_Call = (System.Convert.ToDouble(oPricingFunctions.DeltaCall(System.Convert.ToDouble(dDivYield), dBuyPrice, dmat, dVolatilities, dInvRate, 0.0)));
                    }

                }
                else //TT is 0
                {
                    // Taken when the trading-day count is zero or negative. No market data is
                    // fetched here, the deltas are set to 1, and the dates stay null, so string
                    // concatenation prints them as empty fields.
                    dR_Put = dDivYield - dSellPrice;
                    dR_Call = dDivYield - dBuyPrice;

                    dBond_Call = 1;
                    dBond_Put = 1;

                }
                // Upper-casing makes the format match case-insensitive. A null outputFormat throws
                // at this point.
                strOutputFormat = outputFormat.ToUpper();

                switch (strOutputFormat)
                {
                    case "PRICE":

                        // PRICE returns "sellLeg,buyLeg", with each value rounded to 6 decimals.
                        returnValue = System.Math.Round(System.Convert.ToDecimal(dR_Put), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dR_Call), 6);
                        break;
                    case "REDEMPTION":

                        // Both deltas are rounded to 6 decimals, e.g. 0.62 − 0.4 gives 0.22.
                        double dRedemption = System.Math.Round(dBond_Put, 6) - System.Math.Round(dBond_Call, 6);


                        // Converting the double uses the current culture's format, unlike the
                        // decimal fields around it.
                        strR_Red = dRedemption.ToString();


                        // REDEMPTION returns three fields: the sell leg minus the buy leg, the
                        // sell leg itself, and the delta difference. For example, legs of 5.1 and
                        // 3.2 with deltas of 0.62 and 0.4 give "1.9,5.1,0.22".
                        returnValue = (System.Math.Round(System.Convert.ToDecimal(dR_Put), 6) - System.Math.Round(System.Convert.ToDecimal(dR_Call), 6)).ToString();


                        returnValue = returnValue + "," + System.Math.Round(System.Convert.ToDecimal(dR_Put), 6) + "," + strR_Red;
                        break;

                    default:
                        // Any other format returns fifteen fields: the three dates, fixingLag,
                        // then volatility, note rate, bond rate and option rate as percentages,
                        // then adjusted spot, both adjusted strikes, both legs and both deltas.
                        returnValue = strMaturityDate + "," + strSettlementDate + "," + strFixingDate + "," + fixingLag + "," + System.Math.Round(System.Convert.ToDecimal(dVolatilities) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dNoteRate) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBondPrice) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dInvRate) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dDivYield), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dSellPrice), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBuyPrice), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dR_Put), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dR_Call), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBond_Put), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBond_Call), 6);
                        break;
                }

                return returnValue.ToString();

            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Repeats the ReverseELNPriceScenario valuation using volatility, rates, dates and the
        /// year basis supplied by the caller instead of looked up. It always returns the
        /// fifteen-field layout.
        /// </summary>
        public string ReverseELN_Migration(string RELN_Spot, string RELN_Buy_Strike, string RELN_Sell_Strike, string RELN_InvCcy, string RELN_TradeDate, string RELN_ShareCode, string RELN_DividendYield, string RELN_YearTradingdays, string RELN_SettlementDate, string RELN_FixingDate, string RELN_MaturityDate, string RELN_BondCalendarDays, string RELN_TradingDays, string RELN_InterestRate, string RELN_Volatility, string RELN_NoteRate, string RELN_Exchange)
        {
            double dL1 = 0;
            double dL2 = 0;
            double dG1 = 0;
            double dG2 = 0;
            double dSellPrice = 0;
            double dBuyPrice = 0;
            double dDivYield = 0;
            double dInvRate = 0;
            double dVolatilities = 0;
            double dNoteRate = 0;
            double dBondPrice = 0;
            double dmat = 0;
            double dBond_Call = 0;
            double dBond_Put = 0;
            string returnValue = null;
            double dR_Put = 0;
            double dR_Call = 0;

            try
            {

                // As in the scenario method, a trading-day count that is not positive skips market
                // data and goes to the expiry branch.
                dmat = System.Convert.ToDouble(RELN_TradingDays);

                if (dmat > 0)
                {

                    // Caller values come in as percentages and are scaled to fractions.
                    // RELN_NoteRate feeds dBondPrice.
                    dVolatilities = System.Convert.ToDouble(RELN_Volatility) * 0.01;
                    dInvRate = System.Convert.ToDouble(RELN_InterestRate) * 0.01;
                    dBondPrice = System.Convert.ToDouble(RELN_NoteRate) * 0.01;


                    // The adjustment runs from the trade date to the maturity date, not from a
                    // current date to a fixing date.
                    dDivYield = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot
                                (RELN_ShareCode, System.Convert.ToDateTime(RELN_TradeDate), System.Convert.ToDateTime(RELN_MaturityDate),
                                dInvRate.ToString(), RELN_Spot.ToString(), dmat.ToString(), RELN_InvCcy, RELN_Exchange));
                    // Here the strikes are percentages of spot, so they are turned into prices
                    // before adjustment, e.g. 90 × 100 × 0.01 = 90.
                    dSellPrice = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike
                                 (RELN_ShareCode, System.Convert.ToDateTime(RELN_TradeDate), System.Convert.ToDateTime(RELN_MaturityDate),
                                 dInvRate.ToString(), (System.Convert.ToDouble(RELN_Sell_Strike) * System.Convert.ToDouble(RELN_Spot) * 0.01).ToString(), dmat.ToString(), RELN_InvCcy, RELN_Exchange));
                    dBuyPrice = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike
                                (RELN_ShareCode, System.Convert.ToDateTime(RELN_TradeDate), System.Convert.ToDateTime(RELN_MaturityDate),
                                dInvRate.ToString(), (System.Convert.ToDouble(RELN_Buy_Strike) * System.Convert.ToDouble(RELN_Spot) * 0.01).ToString(), dmat.ToString(), RELN_InvCcy, RELN_Exchange));


                    // Unlike the scenario method, this guard also requires a non-zero buy price
                    // before the log of spot over buy price is taken.
                    if ((dmat != 0) && (dDivYield != 0) && (dVolatilities != 0) && (dSellPrice != 0) && (dBuyPrice != 0))
                    {

                        // The year fraction uses RELN_YearTradingdays as its basis, e.g. 245 / 245
                        // = 1.
                        dmat = dmat / System.Convert.ToDouble(RELN_YearTradingdays);
                        dmat = System.Convert.ToDouble(decimal.Round(System.Convert.ToDecimal(dmat), 15, MidpointRounding.AwayFromZero));


                        dL1 = (System.Math.Log((dDivYield / dSellPrice)) + ((dInvRate - 0 + ((dVolatilities * dVolatilities) * 0.5)) * dmat)) / ((dVolatilities) * (System.Math.Sqrt(dmat)));
                        dL2 = dL1 - (dVolatilities * System.Math.Sqrt(dmat));
                        dG1 = (System.Math.Log((dDivYield / dBuyPrice)) + ((dInvRate - 0 + ((dVolatilities * dVolatilities) * 0.5)) * dmat)) / ((dVolatilities) * (System.Math.Sqrt(dmat)));
                        dG2 = dG1 - (dVolatilities * System.Math.Sqrt(dmat));

                        dR_Put = (dDivYield * (oMathFunctions.PHATRACND(dL1))) - (dSellPrice * (System.Math.Exp(-1 * dInvRate * dmat)) * (oMathFunctions.PHATRACND(dL2)));
                        dR_Call = (dDivYield * (oMathFunctions.PHATRACND(dG1))) - (dBuyPrice * (System.Math.Exp(-1 * dInvRate * dmat)) * (oMathFunctions.PHATRACND(dG2)));

                        dBond_Put = (System.Convert.ToDouble(oPricingFunctions.DeltaCall(System.Convert.ToDouble(dDivYield), dSellPrice, dmat, dVolatilities, dInvRate, 0.0)));

                        dBond_Call = (System.Convert.ToDouble(oPricingFunctions.DeltaCall(System.Convert.ToDouble(dDivYield), dBuyPrice, dmat, dVolatilities, dInvRate, 0.0)));
                    }

                }
                else //TT is 0
                {
                    dR_Put = dDivYield - dSellPrice;
                    dR_Call = dDivYield - dBuyPrice;

                    dBond_Call = 1;
                    dBond_Put = 1;

                }


                // The dates and bond calendar days are echoed back from the input unchanged. The
                // numeric fields follow the same order and rounding as the scenario method's
                // default output.
                returnValue = RELN_SettlementDate + "," + RELN_FixingDate + "," + RELN_MaturityDate + "," + RELN_BondCalendarDays.ToString() + "," + System.Math.Round(System.Convert.ToDecimal(dVolatilities) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dNoteRate) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBondPrice) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dInvRate) * 100, 6) + "," + System.Math.Round(System.Convert.ToDecimal(dDivYield), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dSellPrice), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBuyPrice), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dR_Put), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dR_Call), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBond_Put), 6) + "," + System.Math.Round(System.Convert.ToDecimal(dBond_Call), 6);

                return returnValue.ToString();

            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Computes vega, gamma, theta and rho for a reverse ELN and returns them as
        /// "vega,gamma,theta,rho", each rounded to 5 decimals away from zero. The calendar,
        /// schedule and rate lookups are all keyed by RELN_InvCcy.
        /// </summary>
        public string GetReverseELNGreeks(string RELN_Spot, string RELN_Strike, string RELN_InvCcy, string RELN_TradeDate, string RELN_CurrentDate, string RELN_ShareCode, string RELN_Direction, string RELN_OptionType, string RELN_DividendAmt, string DividendModel, string SoftTenor, string RELN_YearTradingdays, string exchangeName)
        {
            double dR_Port = 0;
            double dInvRate = 0;
            double Vol = 0;
            double forward = 0;
            string strTradingDays = null;
            string strCurrentMaturity = null;
            string strCurrentSchedule = null;
            string strMaturityTradingDays = null;


            double dVega = 0;
            double dGamma = 0;
            double dTheta = 0;
            double dRho = 0;

            int iTradDays = 0;
            int iMatuDays = 0;

            double? result;


            try
            {
                // RELN_InvCcy is passed where the schedule helpers take their calendar argument,
                // so all of these dates follow that currency's calendar.
                strTradingDays = oScheduleGeneration.GetTPlus3Date(RELN_TradeDate, RELN_InvCcy).ToString();
                strCurrentMaturity = oScheduleGeneration.GetTPlus3Date(RELN_CurrentDate, RELN_InvCcy).ToString();
                // TradeMaturity is the trade date plus SoftTenor. Its T+3 date is where the
                // trading-day span ends.
                string TradeMaturity = oScheduleGeneration.GetMaturityForGivenTenor(RELN_TradeDate, SoftTenor, RELN_InvCcy).ToString();
                strMaturityTradingDays = oScheduleGeneration.GetTPlus3Date(TradeMaturity, RELN_InvCcy).ToString();

                // While the current date is on or before the trade's T+3 date, the span is counted
                // from that T+3 date. After it, the span is counted from the current date.
                if (System.DateTime.Compare(System.Convert.ToDateTime(Core_Date.PelroRioDateTime(RELN_CurrentDate)), System.Convert.ToDateTime(Core_Date.PelroRioDateTime(strTradingDays))) <= 0)
                {
                    TimeSpan timespan;

                    timespan = new TimeSpan();

                    timespan = System.Convert.ToDateTime(Core_Date.PelroRioDateTime(strMaturityTradingDays)) - System.Convert.ToDateTime(Core_Date.PelroRioDateTime(strTradingDays));
                    iTradDays = timespan.Days;
                }
                else
                {
                    TimeSpan timespan;

                    timespan = new TimeSpan();

                    timespan = System.Convert.ToDateTime(Core_Date.PelroRioDateTime(strMaturityTradingDays)) - System.Convert.ToDateTime(Core_Date.PelroRioDateTime(RELN_CurrentDate));
                    iTradDays = timespan.Days;

                }
                // The pricing horizon is set only while the current date is on or before maturity.
                // After maturity, the else branch collapses it to a zero-length window at the
                // maturity date.
                if (System.DateTime.Compare(System.Convert.ToDateTime(Core_Date.PelroRioDateTime(RELN_CurrentDate)), System.Convert.ToDateTime(Core_Date.PelroRioDateTime(TradeMaturity))) <= 0)
                {
                    TimeSpan timeSpan1;

                    timeSpan1 = new TimeSpan();

                    timeSpan1 = System.Convert.ToDateTime(Core_Date.PelroRioDateTime(TradeMaturity)) - System.Convert.ToDateTime(Core_Date.PelroRioDateTime(RELN_CurrentDate));
                    // The time input to the Greeks is the number of daily fixings left divided by
                    // the yearly trading days, e.g. 49 fixings on a 245-day basis gives 0.2.
                    strCurrentSchedule = oDBFunctions.GenerateScheduleCSV(RELN_CurrentDate, TradeMaturity, "Daily", "Daily", RELN_InvCcy, RELN_InvCcy, RELN_InvCcy).ToString();
                    dR_Port = (System.Convert.ToDouble(oScheduleGeneration.GetNoOfFixing(strCurrentSchedule)) / System.Convert.ToDouble(RELN_YearTradingdays));
                    // Volatility comes from the index as of the current date and is scaled from
                    // percent to a fraction.
                    Vol = System.Convert.ToDouble(oDBFunctions.GenerateVolfromIndex(RELN_CurrentDate, RELN_ShareCode)) / 100;
                    iMatuDays = timeSpan1.Days;
                    // The rate is looked up by calendar days to maturity, not by fixing count.
                    dInvRate = System.Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(iMatuDays, RELN_InvCcy.ToString())) / 100;

                }
                else
                {
                    TimeSpan timeSpan2;

                    timeSpan2 = new TimeSpan();

                    // Subtracting TradeMaturity from itself makes iMatuDays zero, so the rate
                    // lookup below asks for a zero-day rate.
                    timeSpan2 = System.Convert.ToDateTime(Core_Date.PelroRioDateTime(TradeMaturity)) - System.Convert.ToDateTime(Core_Date.PelroRioDateTime(TradeMaturity));
                    strCurrentSchedule = oDBFunctions.GenerateScheduleCSV(TradeMaturity, TradeMaturity, "Daily", "Daily", RELN_InvCcy, RELN_InvCcy, RELN_InvCcy).ToString();
                    dR_Port = (System.Convert.ToDouble(oScheduleGeneration.GetNoOfFixing(strCurrentSchedule)) / System.Convert.ToDouble(RELN_YearTradingdays));
                    Vol = System.Convert.ToDouble(oDBFunctions.GenerateVolfromIndex(TradeMaturity, RELN_ShareCode)) / 100;
                    iMatuDays = timeSpan2.Days;
                    dInvRate = System.Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(iMatuDays, RELN_InvCcy.ToString())) / 100;
                }

                // This rate uses the trading-day span worked out above.
                forward = System.Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(iTradDays, RELN_InvCcy.ToString())) / 100;
                double dSpot = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot(RELN_ShareCode, System.Convert.ToDateTime(RELN_CurrentDate), System.Convert.ToDateTime(TradeMaturity), dInvRate.ToString(), RELN_Spot, iMatuDays.ToString(), RELN_InvCcy, exchangeName));
                double dStrike = System.Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(RELN_ShareCode, System.Convert.ToDateTime(RELN_TradeDate), System.Convert.ToDateTime(TradeMaturity), dInvRate.ToString(), RELN_Strike, iMatuDays.ToString(), RELN_InvCcy, exchangeName));

                // Thousands separators are stripped before parsing, e.g. "1,250.5" becomes 1250.5.
                double DividendAmt = System.Convert.ToDouble(RELN_DividendAmt.Replace(",", ""));

                // A continuous dividend rate is taken as log(1 + div/spot), e.g. div 2 on spot
                // 100 gives ln(1.02) ≈ 0.0198.
                double dDivRate = System.Math.Log(1 + (DividendAmt / System.Convert.ToDouble(RELN_Spot)));

                // Each Greek comes from the call-side pricing function using the parsed RELN_Spot,
                // the adjusted strike, the fixing-based year fraction, Vol, dInvRate and dDivRate.
                result = System.Convert.ToDouble(oPricingFunctions.VegaCall(System.Convert.ToDouble(RELN_Spot), dStrike, dR_Port, Vol, dInvRate, dDivRate));

                if (result != null)
                    dVega = (double)result;

                result = System.Convert.ToDouble(oPricingFunctions.GammaCall(System.Convert.ToDouble(RELN_Spot), dStrike, dR_Port, Vol, dInvRate, dDivRate));

                if (result != null)
                    dGamma = (double)result;

                result = System.Convert.ToDouble(oPricingFunctions.ThetaCall(System.Convert.ToDouble(RELN_Spot), dStrike, dR_Port, Vol, dInvRate, dDivRate));

                if (result != null)
                    dTheta = (double)result;

                result = System.Convert.ToDouble(oPricingFunctions.RhoCall(System.Convert.ToDouble(RELN_Spot), dStrike, dR_Port, Vol, dInvRate, dDivRate));

                if (result != null)
                    dRho = (double)result;

                // Each value is rounded to 5 decimals with midpoint away from zero, so 0.123455
                // becomes 0.12346.
                return (decimal.Round(System.Convert.ToDecimal(dVega), 5, MidpointRounding.AwayFromZero).ToString() + "," + (decimal.Round(System.Convert.ToDecimal(dGamma), 5, MidpointRounding.AwayFromZero)).ToString() + "," + (decimal.Round(System.Convert.ToDecimal(dTheta), 5, MidpointRounding.AwayFromZero)).ToString() + "," + (decimal.Round(System.Convert.ToDecimal(dRho), 5, MidpointRounding.AwayFromZero)).ToString());
            }
            catch (System.Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Prices a funded accumulator by summing barrier option values over each schedule row,
        /// scaling the sum to the notional, subtracting a simply discounted bond, and applying the
        /// participation rate. It returns 0 when the schedule has no rows.
        /// </summary>
        public double FundedAccumulatorPricer_V1(string scheduleCSV, DateTime valueDate, string asset, string buySell, double strike, double notional, double Barrier, int leverageRatio, string guaranteedYN, int guaranteedPeriod, double spot, string yearBasis, string dividendYield, string strVolatility, string strInterestRate, double BondPrice, int bondTenor, double noteRate, double participationRate, int EntityID)
        {
            double fixingDays = 0;
            double fundedPrice = 0;

            DataTable dtSchedule = new DataTable();
            DataTable dtDividend = new DataTable();
            double[] dividendRate = null;
            double[] impliedVolitilies = null;
            double[] discountRate = null;

            string contract = "ACCUMULATOR";
            double PCPVal = 0;
            double PUOVal = 0;

            try
            {
                oAssetFunctions.GetAssetPair(asset);

                // A null or empty yearBasis falls back to a 245-day year, which is the divisor for
                // every row's time to fixing.
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    fixingDays = System.Convert.ToDouble(yearBasis);
                }
                else
                {
                    fixingDays = 245;
                }

                // The schedule table is built from the CSV, value date, direction, leverage,
                // notional and guarantee terms. Each row must have a FixingDays column.
                dtSchedule = oScheduleFunctions.GetAccumulatorSchedule(scheduleCSV, valueDate, contract, buySell, leverageRatio, notional, guaranteedYN, guaranteedPeriod);


                if (dtSchedule.Rows.Count > 0)
                {
                    // The per-row rate and volatility arrays have one more slot than there are
                    // rows, and the loop reads them at index i.
                    dividendRate = new double[dtSchedule.Rows.Count + 1];
                    impliedVolitilies = new double[dtSchedule.Rows.Count + 1];
                    discountRate = new double[dtSchedule.Rows.Count + 1];
                    // Each row's time is FixingDays divided by the year basis, e.g. 49 / 245 =
                    // 0.2. Rates and volatility are divided by 100, and carry is the discount rate
                    // minus the dividend rate.
                    for (int i = 0; i <= dtSchedule.Rows.Count - 1; i++)
                    {
                        // PCPVal adds the "cuo" barrier value and subtracts the "puo" value for
                        // the same strike, barrier and time.
                        PCPVal = PCPVal + oPricingFunctions.StandardBarrier("cuo", System.Convert.ToDouble(spot), System.Convert.ToDouble(strike), System.Convert.ToDouble(Barrier), 0.00, System.Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]) / System.Convert.ToDouble(fixingDays), discountRate[i] / 100, (discountRate[i] - dividendRate[i]) / 100, impliedVolitilies[i] / 100) - oPricingFunctions.StandardBarrier("puo", System.Convert.ToDouble(spot), System.Convert.ToDouble(strike), System.Convert.ToDouble(Barrier), 0.00, System.Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]) / System.Convert.ToDouble(fixingDays), discountRate[i] / 100, (discountRate[i] - dividendRate[i]) / 100, impliedVolitilies[i] / 100);

                        // PUOVal adds two binary barrier values, of types 2 and 10, that use the
                        // strike as their cash amount.
                        PUOVal = PUOVal + oPricingFunctions.SBinaryBarrier(2, System.Convert.ToDouble(spot), System.Convert.ToDouble(strike), System.Convert.ToDouble(Barrier), System.Convert.ToDouble(strike), System.Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]) / System.Convert.ToDouble(fixingDays), discountRate[i] / 100, (discountRate[i] - dividendRate[i]) / 100, impliedVolitilies[i] / 100, -1, 0) + oPricingFunctions.SBinaryBarrier(10, System.Convert.ToDouble(spot), System.Convert.ToDouble(strike), System.Convert.ToDouble(Barrier), System.Convert.ToDouble(strike), System.Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]) / System.Convert.ToDouble(fixingDays), discountRate[i] / 100, (discountRate[i] - dividendRate[i]) / 100, impliedVolitilies[i] / 100, -1, -1);
                    }

                    // Subtracts the strike times BondPrice once per schedule row from the option
                    // sum.
                    fundedPrice = PCPVal + PUOVal - dtSchedule.Rows.Count * System.Convert.ToDouble(strike) * System.Convert.ToDouble(BondPrice);

                    // Discounts the notional with simple interest over bondTenor days on a 365-day
                    // year, e.g. 1,000,000 at 5% for 365 days gives about 952,381.
                    double _bondPrice = notional / (1 + System.Convert.ToDouble(bondTenor) / 365 * (System.Convert.ToDouble(noteRate) / 100));
                    // Divides by the total strike across all rows to get a per-unit figure,
                    // multiplies by the notional, then subtracts the discounted bond.
                    fundedPrice = fundedPrice / (System.Convert.ToDouble(strike) * dtSchedule.Rows.Count) * notional - _bondPrice;
                    // participationRate is a percentage, so 80 scales the result by 0.8.
                    fundedPrice = fundedPrice * (System.Convert.ToDouble(participationRate) / 100);
                    // The value is rounded to 4 decimals first, so the 6-decimal rounding after it
                    // leaves it unchanged.
                    fundedPrice = System.Math.Round(Convert.ToDouble(fundedPrice), 4);
                    fundedPrice = System.Math.Round(Convert.ToDouble(fundedPrice), 6);


                }

                return fundedPrice;

            }
            catch (System.Exception ex)
            {

                // Callers receive a plain Exception that carries only the original message.
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Exposes the accumulator pricer with string inputs by forwarding them to
        /// FundedAccumulatorPricerScenario, with the last two arguments fixed to "1". ParValue is
        /// passed into two consecutive parameter slots.
        /// </summary>
        public string FundedAccumulatorPricer(string scheduleCSV, string currentDate, string tradeDate, string asset, string buySell, string strike, string dailySettlementShares, string Barrier, string accumulatedShares, string settlementFrequency, string investmentCurrency, string exchangeName, string spot, string yearBasis, string ParValue, string outstandingNotional, string IRR, string participationRate, string paymentLag, string accumTradingDays, string EntityID)
        {
            try
            {
                return FundedAccumulatorPricerScenario(scheduleCSV, currentDate, tradeDate, asset, buySell, strike, dailySettlementShares, Barrier, accumulatedShares, settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, ParValue, ParValue, IRR, participationRate, paymentLag, accumTradingDays, EntityID, "1", "1");
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

    }
}

/*
 * Prices the two put legs of an equity-linked note from string inputs. Spot and strikes are
 * rounded, and dates are rolled through oScheduleGeneration. Volatilities and rates are
 * interpolated by strike percentage and tenor, spot and strikes are adjusted through
 * oMarketDataFunctions, and each leg is valued in a Black-Scholes put form. Results come back as
 * comma-separated strings whose field order callers rely on. GetELNPrice and GetReverseELNPrice
 * only fill in an empty output format and unit sensitivity factors. ELN_Migration values legs from
 * a supplied rate and volatility, and GetELNGreeks returns vega, gamma, theta and rho for both
 * strikes.
 */
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        #region "ELN - Pricing"
        /// <summary>
        /// Delegates to ELNPriceScenario with an empty output format, which falls through to the
        /// full 15-field default layout. It passes sensitivity factors of 1.0, so spot and
        /// volatility are not bumped.
        /// </summary>
        public string GetELNPrice(string ELN_Spot, string ELN_Sell_Strike, string ELN_Buy_Strike, string ELN_InvCcy, string ELN_TradeDate, string ELN_CurrentDate, string ELN_ShareCode, string ELN_Tradingdays, string ELN_DayBasis, string ExchangeName, string paymentLag)
        {
            try
            {
                return ELNPriceScenario(
                    ELN_Spot,
                    ELN_Sell_Strike,
                    ELN_Buy_Strike,
                    ELN_InvCcy,
                    ELN_TradeDate,
                    ELN_CurrentDate,
                    ELN_ShareCode,
                    ELN_Tradingdays,
                    ELN_DayBasis,
                    ExchangeName,
                    "",
                    paymentLag,
                    "1.0",
                    "1.0"
                    );
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        public string ELNPriceScenario(string ELN_Spot, string ELN_Sell_Strike, string ELN_Buy_Strike, string ELN_InvCcy, string ELN_TradeDate, string ELN_CurrentDate, string ELN_ShareCode, string ELN_Tradingdays, string ELN_DayBasis, string ExchangeName, string outputFormat, string paymentLag, string spotSensitivityFactor = "1", string volSensitivityFactor = "1")
        {

            // Results start at 0, and that is what the output reports for any leg the guards below
            // skip.
            double z2 = 0;
            double z1 = 0;
            double y1 = 0;
            double y2 = 0;
            double x1 = 0;
            double x2 = 0;
            double underlyingPriceT = 0;
            double StrikePriceT = 0;
            double StrikePriceT1 = 0;
            double r = 0;
            // Cost-of-carry term in the drift. Nothing assigns it, so it stays 0 and the drift
            // reduces to r plus sigma squared over 2.
            double b = 0;
            double sigmaSell = 0;
            // Holds the trading-day count until the pricing branch rescales it to years. The Years
            // <= 0 check after that branch relies on a nonpositive value never having been
            // rescaled.
            double Years = 0;
            double Volatility2Adj = 0;
            string maturityDate = null;
            string tradeDate = null;
            string fixingDate = null;
            string returnString = null;
            double deltaSell = 0, deltaBuy = 0;
            double days = 0;
            double strikePercentSell = 0;
            double strikePercentBuy = 0;
            string returnRedemption = string.Empty;
            TimeSpan difference;
            double parameterizedBond = 0;
            try
            {
                //inputs
                Years = Convert.ToDouble(ELN_Tradingdays);
                {


                    // Trade date rolled forward by paymentLag business days on the exchange
                    // calendar. It appears only in the default output layout.
                    tradeDate = oScheduleGeneration.GetMaturityDateUsingBusinessDays(ELN_TradeDate, paymentLag.ToString(), ExchangeName).ToString();

                    oScheduleGeneration.GetMaturityDateUsingBusinessDays(ELN_CurrentDate, paymentLag.ToString(), ExchangeName).ToString();


                    // Spot is rounded to cents before the scenario bump, so 100.004 with factor
                    // 1.01 becomes 100.00 × 1.01 = 101. Strikes are rounded but not bumped, so the
                    // bump changes moneyness and the strike percentages below.
                    ELN_Spot = (Math.Round(Convert.ToDouble(ELN_Spot), 2, MidpointRounding.AwayFromZero) * Convert.ToDouble(spotSensitivityFactor)).ToString();
                    ELN_Sell_Strike = Math.Round(Convert.ToDouble(ELN_Sell_Strike), 2, MidpointRounding.AwayFromZero).ToString();
                    ELN_Buy_Strike = Math.Round(Convert.ToDouble(ELN_Buy_Strike), 2, MidpointRounding.AwayFromZero).ToString();

                    //calculate fixing date
                    fixingDate = oScheduleGeneration.GetMaturityDateUsingBusinessDays(ELN_CurrentDate, Years.ToString(), ExchangeName);
                    // Maturity is the fixing date shifted by GetTPlus3Date on the same exchange.
                    // The adjusted spot and strikes are taken from the current date to this
                    // maturity, not to the fixing date.
                    string maturityDatetplus3 = oScheduleGeneration.GetTPlus3Date(fixingDate, ExchangeName).ToString();
                    maturityDate = maturityDatetplus3;

                    // days counts calendar days from the current date to the fixing date, while
                    // Years stays in trading days. days only feeds the default output.
                    difference = Convert.ToDateTime(fixingDate) - Convert.ToDateTime(ELN_CurrentDate);
                    days = difference.Days;

                    // A zero spot would make the strike percentages divide by zero, so both fall
                    // back to 0.010 before the volatility lookups.
                    if (Convert.ToDouble(ELN_Spot) != 0)
                    {


                        //strike indicators
                        strikePercentSell = (Convert.ToDouble(ELN_Sell_Strike) / Convert.ToDouble(ELN_Spot)) * 100;
                        // With spot 50 and strikes 45 and 40, the percentages are 90 and 80. These
                        // are the strike coordinates for the two volatility surface lookups.
                        strikePercentBuy = (Convert.ToDouble(ELN_Buy_Strike) / Convert.ToDouble(ELN_Spot)) * 100;
                    }
                    else
                    {
                        strikePercentSell = .010;
                        strikePercentBuy = .010;
                    }


                    //volatility retrieve
                    sigmaSell = Convert.ToDouble(GetVolatilityInterpolation(Years.ToString(), strikePercentSell.ToString(), ELN_ShareCode.ToString())) * .01 * Convert.ToDouble(volSensitivityFactor);
                    // Volatility2Adj is looked up at the buy-strike percentage and is not bumped.
                    // In this method it is only reported in the default layout, and both legs are
                    // priced with sigmaSell.
                    Volatility2Adj = Convert.ToDouble(GetVolatilityInterpolation(Years.ToString(), strikePercentBuy.ToString(), ELN_ShareCode.ToString())) * .01;
                    // Both rate lookups interpolate at the trading-day tenor for the investment
                    // currency, one on the OPTION curve and one on the BOND curve. Each is divided
                    // by 100 to turn a percentage into a fraction. Only r enters the pricing;
                    // parameterizedBond is reported.
                    r = (Convert.ToDouble(GetIRInterpolation(Years.ToString(), ELN_InvCcy.ToString(), "OPTION")) / 100);
                    parameterizedBond = (Convert.ToDouble(GetIRInterpolation(Years.ToString(), ELN_InvCcy.ToString(), "BOND")) / 100);

                    //underlying
                    underlyingPriceT = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot(ELN_ShareCode, Convert.ToDateTime(ELN_CurrentDate), Convert.ToDateTime(maturityDate), r.ToString(), ELN_Spot.ToString(), Years.ToString(), ELN_InvCcy, ExchangeName));
                    // Strikes go through the same adjustment as spot, over the same dates, rate
                    // and tenor, so the ratios inside the logarithms compare adjusted levels with
                    // adjusted levels.
                    StrikePriceT = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(ELN_ShareCode, Convert.ToDateTime(ELN_CurrentDate), Convert.ToDateTime(maturityDate), r.ToString(), Convert.ToDouble(ELN_Sell_Strike).ToString(), Years.ToString(), ELN_InvCcy, ExchangeName));
                    StrikePriceT1 = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(ELN_ShareCode, Convert.ToDateTime(ELN_CurrentDate), Convert.ToDateTime(maturityDate), r.ToString(), Convert.ToDouble(ELN_Buy_Strike).ToString(), Years.ToString(), ELN_InvCcy, ExchangeName));



                    // The logarithms and the divisions by sigma·√T need a positive tenor and
                    // nonzero inputs. If this guard fails while the tenor is positive, prices and
                    // deltas keep their initial 0.
                    if (Years > 0 && underlyingPriceT != 0 && sigmaSell != 0 && StrikePriceT != 0)
                    {


                        // For 63 trading days on a 252 basis, Years becomes 0.25 and √Years
                        // becomes 0.5.
                        Years = Years / Convert.ToDouble(ELN_DayBasis); //from Annual EQ Volatilities to Business time years of the relevant underlying compatible to the tenor of the transaction, e.g. 91 days (or business days for EQ, not tied to the 360 days fx curve)

                        // Round-trips Years through decimal at 15 places, so a value such as 1/3
                        // is held to 0.333333333333333 before it enters the formulas and is passed
                        // as text to DeltaPut.
                        Years = Convert.ToDouble(decimal.Round(Convert.ToDecimal(Years), 15, MidpointRounding.AwayFromZero));

                       


                        
                        // Sell leg. y1 and x1 play the roles of d1 and d2, and z1 takes the
                        // put-value form −S·F(−y1) + K·e^(−rT)·F(−x1), with F being PHATRACND.
                        y1 = (Math.Log(underlyingPriceT / StrikePriceT) + (r - b + (Math.Pow(sigmaSell, 2) * (.5))) * Years) / (sigmaSell * Math.Sqrt(Years));
                        x1 = y1 - (sigmaSell * Math.Sqrt(Years));
                        z1 = ((-1 * underlyingPriceT) * oMathFunctions.PHATRACND(-y1)) + ((StrikePriceT) * Math.Exp(-1 * r * Years) * oMathFunctions.PHATRACND(-x1));


                       // Buy leg repeats the sell-leg formula with the buy strike but the same
                       // sigmaSell. Here σ·σ/2 equals the Math.Pow(σ, 2)·0.5 term above.
                       y2 = (Math.Log(underlyingPriceT / StrikePriceT1) + (r - b + (sigmaSell * sigmaSell / 2)) * Years) / (sigmaSell * Math.Sqrt(Years));
                        x2 = y2 - (sigmaSell * Math.Sqrt(Years));
                        z2 = ((-1 * underlyingPriceT) * oMathFunctions.PHATRACND(-y2)) + ((StrikePriceT1) * Math.Exp(-1 * r * Years) * oMathFunctions.PHATRACND(-x2));


                        



                      
                        deltaSell = Convert.ToDouble(oPricingFunctions.DeltaPut(underlyingPriceT.ToString(), StrikePriceT.ToString(), Years.ToString(), sigmaSell.ToString(), r.ToString(), "0"));
                        deltaBuy = Convert.ToDouble(oPricingFunctions.DeltaPut(underlyingPriceT.ToString(), StrikePriceT1.ToString(), Years.ToString(), sigmaSell.ToString(), r.ToString(), "0"));





                    }
                }
                // Reached only when the tenor was nonpositive and therefore never rescaled. Each
                // leg collapses to strike minus adjusted spot, which can be negative, and both
                // deltas are set to 1. With adjusted spot 50 and strikes 45 and 40, z1 = −5 and z2
                // = −10.
                if (Years <= 0)
                {

                    z1 = ((-1 * underlyingPriceT) + ((StrikePriceT)));
                    z2 = ((-1 * underlyingPriceT) + ((StrikePriceT1)));
                    deltaSell = 1;
                    deltaBuy = 1;
                }


                // ToUpper is called on outputFormat, so it must not be null. PRICE gives z1,z2.
                // REDEMPTION gives z1−z2, z1, deltaSell−deltaBuy. Any other value gives the
                // 15-field breakdown.
                switch (outputFormat.ToUpper())
                {
                    case "PRICE":
                        returnString = Math.Round(Convert.ToDecimal(z1), 6) + "," + Math.Round(Convert.ToDecimal(z2), 6);
                        break;
                    case "REDEMPTION":
                        // Each figure is rounded to six places before subtracting. With z1 =
                        // 1.2345674 and z2 = 0.2, the first field is 1.234567 − 0.2 = 1.034567.
                        returnRedemption = (Math.Round(deltaSell,6) - Math.Round(deltaBuy,6)).ToString();
                        returnString = (Math.Round(Convert.ToDecimal(z1), 6)- Math.Round(Convert.ToDecimal(z2), 6)).ToString();
                        returnString = returnString + "," + Math.Round(Convert.ToDecimal(z1), 6) + "," + returnRedemption;
                        break;
                    default:
                        // Field order: trade date, fixing date, maturity date, days, sell
                        // volatility, buy volatility, bond rate, option rate, adjusted spot,
                        // adjusted sell strike, adjusted buy strike, z1, z2, deltaSell, deltaBuy.
                        // Rates and volatilities are multiplied back by 100 into percentages.
                        returnString = tradeDate + "," + fixingDate + "," + maturityDate + "," + (days).ToString() + "," + Math.Round(Convert.ToDecimal(sigmaSell) * 100, 6) + "," + Math.Round(Convert.ToDecimal(Volatility2Adj) * 100, 6) + "," + Math.Round(Convert.ToDecimal(parameterizedBond) * 100, 6) + "," + Math.Round(Convert.ToDecimal(r) * 100, 6) + "," + Math.Round(Convert.ToDecimal(underlyingPriceT), 6) + "," + Math.Round(Convert.ToDecimal(StrikePriceT), 6) + "," + Math.Round(Convert.ToDecimal(StrikePriceT1), 6) + "," + Math.Round(Convert.ToDecimal(z1), 6) + "," + Math.Round(Convert.ToDecimal(z2), 6) + "," + Math.Round(Convert.ToDecimal(deltaSell), 6) + "," + Math.Round(Convert.ToDecimal(deltaBuy), 6);
                        break;
                }


                return returnString.ToString();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Produces the same 15-field layout as the default of ELNPriceScenario, with several
        /// differences. The trade date is rolled with GetTPlus3Date rather than a payment lag, and
        /// there are no sensitivity factors. Both legs are priced with NORMSDIST. Deltas are
        /// computed outside the pricing guard from the rounded, unadjusted spot, with volatility
        /// and rate passed as percentages.
        /// </summary>
        public string GetELNPriceOriginal(string ELN_Spot, string ELN_Sell_Strike, string ELN_Buy_Strike, string ELN_InvCcy, string ELN_TradeDate, string ELN_CurrentDate, string ELN_ShareCode, string ELN_Tradingdays, string ELN_DayBasis, string ExchangeName)
        {

            double z2 = 0;
            double z1 = 0;
            double y1 = 0;
            double y2 = 0;
            double x1 = 0;
            double x2 = 0;
            double underlyingPriceT = 0;
            double StrikePriceT = 0;
            double StrikePriceT1 = 0;
            double r = 0;
            double b = 0;
            double sigmaSell = 0;
            double Years = 0;
            double Volatility2Adj = 0;
            double parameterizedBond = 0;
            string maturityDate;
            string tradeDate;
            double deltaSell = 0, deltaBuy = 0;
            double days = 0;
            double strikePercentSell = 0;
            double strikePercentBuy = 0;
            try
            {
                //inputs
                Years = Convert.ToDouble(ELN_Tradingdays);


                //Market Data Functions
                tradeDate = oScheduleGeneration.GetTPlus3Date(ELN_TradeDate, ExchangeName).ToString();

                oScheduleGeneration.GetTPlus3Date(ELN_CurrentDate, ExchangeName).ToString();


                // Spot is rounded to cents here but never bumped.
                ELN_Spot = (Math.Round(Convert.ToDouble(ELN_Spot), 2, MidpointRounding.AwayFromZero)).ToString();
                ELN_Sell_Strike = Math.Round(Convert.ToDouble(ELN_Sell_Strike), 2, MidpointRounding.AwayFromZero).ToString();
                ELN_Buy_Strike = Math.Round(Convert.ToDouble(ELN_Buy_Strike), 2, MidpointRounding.AwayFromZero).ToString();

                //calculate fixing date
                string fixingDate = oScheduleGeneration.GetMaturityDateUsingBusinessDays(ELN_CurrentDate, Years.ToString(), ExchangeName);
                // Maturity is three settlement days past the fixing date on the exchange calendar,
                // as in ELNPriceScenario.
                string maturityDatetplus3 = oScheduleGeneration.GetTPlus3Date(fixingDate, ExchangeName).ToString();
                maturityDate = maturityDatetplus3;

                TimeSpan difference = Convert.ToDateTime(fixingDate) - Convert.ToDateTime(ELN_CurrentDate);
                days = difference.Days;


                //strike indicators
                strikePercentSell = ((Convert.ToDouble(ELN_Sell_Strike) / Convert.ToDouble(ELN_Spot)) * 100);
                // Strike percentages are computed directly from the rounded spot, with no
                // zero-spot fallback.
                strikePercentBuy = ((Convert.ToDouble(ELN_Buy_Strike) / Convert.ToDouble(ELN_Spot)) * 100);

                //volatility retrieve
                sigmaSell = Convert.ToDouble(GetVolatilityInterpolation(Years.ToString(), strikePercentSell.ToString(), ELN_ShareCode.ToString())) * .01;
                // Volatility2Adj is reported in the output but not used by either leg, which both
                // take sigmaSell.
                Volatility2Adj = Convert.ToDouble(GetVolatilityInterpolation(Years.ToString(), strikePercentBuy.ToString(), ELN_ShareCode.ToString())) * .01;
                r = (Convert.ToDouble(GetIRInterpolation(Years.ToString(), ELN_InvCcy.ToString(), "OPTION")) / 100);
                parameterizedBond = (Convert.ToDouble(GetIRInterpolation(Years.ToString(), ELN_InvCcy.ToString(), "BOND")) / 100);


                //underlying
                underlyingPriceT = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot(ELN_ShareCode, Convert.ToDateTime(ELN_CurrentDate), Convert.ToDateTime(maturityDate), r.ToString(), ELN_Spot.ToString(), Years.ToString(), ELN_InvCcy, ExchangeName));
                // Uses the same current-date-to-maturity window and unscaled tenor as the spot
                // adjustment above.
                StrikePriceT = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(ELN_ShareCode, Convert.ToDateTime(ELN_CurrentDate), Convert.ToDateTime(maturityDate), r.ToString(), Convert.ToDouble(ELN_Sell_Strike).ToString(), Years.ToString(), ELN_InvCcy, ExchangeName));
                StrikePriceT1 = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(ELN_ShareCode, Convert.ToDateTime(ELN_CurrentDate), Convert.ToDateTime(maturityDate), r.ToString(), Convert.ToDouble(ELN_Buy_Strike).ToString(), Years.ToString(), ELN_InvCcy, ExchangeName));

                // The non-short-circuit & evaluates both comparisons. A zero tenor or a zero
                // adjusted spot sends both legs to 0, and there is no expiry payoff branch.
                if (!(Years == 0) & !(underlyingPriceT == 0))
                {

                    // Tenor is scaled to years here but not rounded to 15 places.
                    Years = Years / Convert.ToDouble(ELN_DayBasis);


                    y1 = (Math.Log(underlyingPriceT / StrikePriceT) + (r - b + (sigmaSell * sigmaSell / 2)) * Years) / (sigmaSell * Math.Sqrt(Years));
                    x1 = y1 - (sigmaSell * Math.Sqrt(Years));
                    // z1 takes the put-value form −S·F(−y1) + K·e^(−rT)·F(−x1), with F being
                    // NORMSDIST. z2 repeats it at the buy strike.
                    z1 = ((-1 * underlyingPriceT) * oMathFunctions.NORMSDIST(-y1)) + ((StrikePriceT) * Math.Exp(-1 * r * Years) * oMathFunctions.NORMSDIST(-x1));


                    y2 = (Math.Log(underlyingPriceT / StrikePriceT1) + (r - b + (sigmaSell * sigmaSell / 2)) * Years) / (sigmaSell * Math.Sqrt(Years));
                    x2 = y2 - (sigmaSell * Math.Sqrt(Years));
                    z2 = ((-1 * underlyingPriceT) * oMathFunctions.NORMSDIST(-y2)) + ((StrikePriceT1) * Math.Exp(-1 * r * Years) * oMathFunctions.NORMSDIST(-x2));
                }
                else
                {
                    z1 = 0;
                    z2 = 0;
                }

                // Runs whether or not the tenor was rescaled, so on the zero-tenor path DeltaPut
                // receives the raw value 0.
                deltaSell = Convert.ToDouble(oPricingFunctions.DeltaPut(ELN_Spot, StrikePriceT.ToString(), Years.ToString(), (sigmaSell * 100).ToString(), (r * 100).ToString(), "0"));
                deltaBuy = Convert.ToDouble(oPricingFunctions.DeltaPut(ELN_Spot, StrikePriceT1.ToString(), Years.ToString(), (sigmaSell * 100).ToString(), (r * 100).ToString(), "0"));



                return (tradeDate + "," + fixingDate + "," + maturityDate + "," + (days).ToString() + "," + Math.Round(Convert.ToDecimal(sigmaSell) * 100, 6) + "," + Math.Round(Convert.ToDecimal(Volatility2Adj) * 100, 6) + "," + Math.Round(Convert.ToDecimal(parameterizedBond) * 100, 6) + "," + Math.Round(Convert.ToDecimal(r) * 100, 6) + "," + Math.Round(Convert.ToDecimal(underlyingPriceT), 6) + "," + Math.Round(Convert.ToDecimal(StrikePriceT), 6) + "," + Math.Round(Convert.ToDecimal(StrikePriceT1), 6) + "," + Math.Round(Convert.ToDecimal(z1), 6) + "," + Math.Round(Convert.ToDecimal(z2), 6) + "," + Math.Round(Convert.ToDecimal(deltaSell), 6) + "," + Math.Round(Convert.ToDecimal(deltaBuy), 6)).ToString();




            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "ELN - ELN_Migration"
        /// <summary>
        /// Revalues a note from stored trade data. Rate and volatility arrive as percentages
        /// instead of coming from interpolated curves, and dates, bond calendar days and note rate
        /// are echoed back. ELN_Buy_Strike and ELN_Sell_Strike are percentages of spot, and
        /// ELN_TradingDays is scaled by ELN_YearTradingdays.
        /// </summary>
        public string ELN_Migration(string ELN_Spot, string ELN_Buy_Strike, string ELN_Sell_Strike, string ELN_InvCcy, string ELN_TradeDate, string ELN_ShareCode, string ELN_DividendYield, string ELN_YearTradingdays, string ELN_SettlementDate, string ELN_FixingDate, string ELN_MaturityDate, string ELN_BondCalendarDays, string ELN_TradingDays, string ELN_InterestRate, string ELN_Volatility, string ELN_NoteRate, string ELN_Exchange)
        {

            double d1 = 0;
            double d2 = 0;
            double Years = 0;
            double r = 0;
            double y = 0;
            double Volatility1Adj = 0;
            double Volatility2Adj = 0;


            double Call_d1 = 0;
            double Call_d2 = 0;
            double Call_Value = 0;
            double Put_Value = 0;




            double spot_adj = 0;
            double stk_adj_sell = 0;
            double stk_adj_buy = 0;

            double DebitStrikeBuy = 0;
            double CreditStrikeSell = 0;
            double GreekSell = 0;
            double GreekBuy = 0;

            try
            {


                // The dividend yield argument is overwritten, so y is 0 whatever the caller
                // passes.
                ELN_DividendYield = "0";
                r = Convert.ToDouble(ELN_InterestRate) / 100;
                // Both legs take the same ELN_Volatility, so Volatility1Adj and Volatility2Adj are
                // equal; an input of 25 becomes 0.25.
                Volatility1Adj = Convert.ToDouble(ELN_Volatility) / 100;
                Volatility2Adj = Convert.ToDouble(ELN_Volatility) / 100;
                Years = Convert.ToDouble(ELN_TradingDays);

                // Strike levels are spot times the percentage, rounded to cents: spot 80 and 95
                // give 76.00. CreditStrikeSell comes from ELN_Buy_Strike and feeds stk_adj_sell.
                // DebitStrikeBuy comes from ELN_Sell_Strike and feeds stk_adj_buy.
                CreditStrikeSell = Math.Round(Convert.ToDouble(ELN_Spot) * (Convert.ToDouble(ELN_Buy_Strike) / 100), 2, MidpointRounding.AwayFromZero);
                DebitStrikeBuy = Math.Round(Convert.ToDouble(ELN_Spot) * (Convert.ToDouble(ELN_Sell_Strike) / 100), 2, MidpointRounding.AwayFromZero);

                // Adjustments run from the trade date, not a current date, to the supplied
                // maturity, with the unscaled trading-day count as tenor.
                spot_adj = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot(ELN_ShareCode, Convert.ToDateTime(ELN_TradeDate), Convert.ToDateTime(ELN_MaturityDate), r.ToString(), ELN_Spot, ELN_TradingDays.ToString(), ELN_InvCcy, ELN_Exchange));
                stk_adj_sell = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(ELN_ShareCode, Convert.ToDateTime(ELN_TradeDate), Convert.ToDateTime(ELN_MaturityDate), r.ToString(), CreditStrikeSell.ToString(), ELN_TradingDays.ToString(), ELN_InvCcy, ELN_Exchange));
                stk_adj_buy = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(ELN_ShareCode, Convert.ToDateTime(ELN_TradeDate), Convert.ToDateTime(ELN_MaturityDate), r.ToString(), DebitStrikeBuy.ToString(), ELN_TradingDays.ToString(), ELN_InvCcy, ELN_Exchange));

                if (!(Years == 0) & !(spot_adj == 0))
                {

                    y = Convert.ToDouble(ELN_DividendYield) / 100;
                    // ELN_TradingDays of 126 over a 252-day year gives 0.5 years.
                    Years = Years / Convert.ToDouble(ELN_YearTradingdays);

                    d1 = (Math.Log(spot_adj / stk_adj_sell) + (r - y + Volatility2Adj * Volatility2Adj / 2) * Years) / (Volatility2Adj * Math.Sqrt(Years));
                    d2 = d1 - Volatility2Adj * Math.Sqrt(Years);

                    Call_d1 = (Math.Log(spot_adj / stk_adj_buy) + (r - y + Volatility1Adj * Volatility1Adj / 2) * Years) / (Volatility1Adj * Math.Sqrt(Years));
                    Call_d2 = Call_d1 - Volatility1Adj * Math.Sqrt(Years);
                    // Call_Value is priced on stk_adj_buy with Volatility1Adj, and Put_Value on
                    // stk_adj_sell with Volatility2Adj. Both use the −S·F(−d1) + K·e^(−rT)·F(−d2)
                    // form, with F being NORMSDIST.
                    Call_Value = (-spot_adj * oMathFunctions.NORMSDIST(-Call_d1)) + (stk_adj_buy * Math.Exp(-1 * r * Years) * oMathFunctions.NORMSDIST(-Call_d2));
                    Put_Value = (-spot_adj * oMathFunctions.NORMSDIST(-d1)) + (stk_adj_sell * Math.Exp(-1 * r * Years) * oMathFunctions.NORMSDIST(-d2));

                }

                else
                {
                    Call_Value = 0;
                    Put_Value = 0;
                }




              
                // Deltas use the adjusted spot and strikes, with volatility and rate passed back
                // as percentages. The sell delta is negated, so the two greeks carry opposite
                // signs.
                GreekBuy = Convert.ToDouble(oPricingFunctions.DeltaPut(spot_adj.ToString(), stk_adj_buy.ToString(), Years.ToString(), (Volatility1Adj * 100).ToString(), (r * 100).ToString(), "0"));
                GreekSell = -1 * Convert.ToDouble(oPricingFunctions.DeltaPut(spot_adj.ToString(), stk_adj_sell.ToString(), Years.ToString(), (Volatility2Adj * 100).ToString(), (r * 100).ToString(), "0"));



   

                // The output lists the buy side before the sell side for adjusted strikes, values
                // and greeks. The fourth field is ELN_BondCalendarDays and the seventh is the note
                // rate, both as given.
                return (ELN_SettlementDate + "," + ELN_FixingDate + "," + ELN_MaturityDate + "," + ELN_BondCalendarDays + "," + Math.Round(Convert.ToDecimal(Volatility1Adj) * 100, 6) + "," + Math.Round(Convert.ToDecimal(Volatility2Adj) * 100, 6) + "," + Math.Round(Convert.ToDecimal(ELN_NoteRate), 6) + "," + Math.Round(Convert.ToDecimal(r) * 100, 6) + "," + Math.Round(Convert.ToDecimal(spot_adj), 6) + "," + Math.Round(Convert.ToDecimal(stk_adj_buy), 6) + "," + Math.Round(Convert.ToDecimal(stk_adj_sell), 6) + "," + Math.Round(Convert.ToDecimal(Call_Value), 6) + "," + Math.Round(Convert.ToDecimal(Put_Value), 6) + "," + Math.Round(Convert.ToDecimal(GreekBuy), 6) + "," + Math.Round(Convert.ToDecimal(GreekSell), 6));

            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region "ELN - Greeks"

        /// <summary>
        /// Computes vega, gamma, theta and rho at both strikes for one option type. Volatilities
        /// and rate are given in percent and converted to fractions at each call. Any type other
        /// than PUT, compared case-insensitively, takes the call branch.
        /// </summary>
        public string GetELNGreeks(string spotAdjusted, string strikeAdjustedSell, string strikeAdjustedBuy, string ELN_Direction, string ELN_OptionType, string Tenor, string ELN_YearTradingdays, string volatilitySell, string volatilityBuy, string rate)
        {
            var r = Convert.ToDouble(rate);
            double y = 0;
            double l_sell = 0;
            double l_buy = 0;
            double l_f_sell = 0;
            double l_f_buy = 0;
            double l_T_sell = 0;
            double l_T_buy = 0;
            double l_r_sell = 0;
            double l_r_buy = 0;
            try
            {
                // Tenor is converted to years: 91 over 252 gives about 0.3611, stored back as a
                // string for the put functions.
                Tenor = (Convert.ToDouble(Tenor) / Convert.ToDouble(ELN_YearTradingdays)).ToString();
                // Only the exact string "0" is replaced, with 0.1 percent, which is 0.001 as a
                // fraction. Other spellings such as "0.0" pass through unchanged.
                volatilitySell = volatilitySell == "0" ? "0.1" : volatilitySell;
                volatilityBuy = volatilityBuy == "0" ? "0.1" : volatilityBuy;

                if (ELN_OptionType.ToUpper() == "PUT")
                {
                    // The put functions take string arguments and the call functions take doubles.
                    // y stays 0, so no dividend yield enters either branch.
                    l_sell = Convert.ToDouble(oPricingFunctions.VegaPut(spotAdjusted, strikeAdjustedSell, Tenor.ToString(), (Convert.ToDouble(volatilitySell) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_buy = Convert.ToDouble(oPricingFunctions.VegaPut(spotAdjusted, strikeAdjustedBuy, Tenor.ToString(), (Convert.ToDouble(volatilityBuy) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_f_sell = Convert.ToDouble(oPricingFunctions.GammaPut(spotAdjusted, strikeAdjustedSell, Tenor.ToString(), (Convert.ToDouble(volatilitySell) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_f_buy = Convert.ToDouble(oPricingFunctions.GammaPut(spotAdjusted, strikeAdjustedBuy, Tenor.ToString(), (Convert.ToDouble(volatilityBuy) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_T_sell = Convert.ToDouble(oPricingFunctions.ThetaPut(spotAdjusted, strikeAdjustedSell, Tenor.ToString(), (Convert.ToDouble(volatilitySell) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_T_buy = Convert.ToDouble(oPricingFunctions.ThetaPut(spotAdjusted, strikeAdjustedBuy, Tenor.ToString(), (Convert.ToDouble(volatilityBuy) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_r_sell = Convert.ToDouble(oPricingFunctions.RhoPut(spotAdjusted, strikeAdjustedSell, Tenor.ToString(), (Convert.ToDouble(volatilitySell) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                    l_r_buy = Convert.ToDouble(oPricingFunctions.RhoPut(spotAdjusted, strikeAdjustedBuy, Tenor.ToString(), (Convert.ToDouble(volatilityBuy) * .01).ToString(), (r * .01).ToString(), y.ToString()));
                }

                else
                {
                    l_sell = Convert.ToDouble(oPricingFunctions.VegaCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedSell), Convert.ToDouble(Tenor), Convert.ToDouble(volatilitySell) * .01, r * .01, Convert.ToDouble(y)));
                    l_buy = Convert.ToDouble(oPricingFunctions.VegaCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedBuy), Convert.ToDouble(Tenor), Convert.ToDouble(volatilityBuy) * .01, r * .01, Convert.ToDouble(y)));
                    l_f_sell = Convert.ToDouble(oPricingFunctions.GammaCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedSell), Convert.ToDouble(Tenor), Convert.ToDouble(volatilitySell) * .01, r * .01, Convert.ToDouble(y)));
                    l_f_buy = Convert.ToDouble(oPricingFunctions.GammaCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedBuy), Convert.ToDouble(Tenor), Convert.ToDouble(volatilityBuy) * .01, r * .01, Convert.ToDouble(y)));
                    l_T_sell = Convert.ToDouble(oPricingFunctions.ThetaCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedSell), Convert.ToDouble(Tenor), Convert.ToDouble(volatilitySell) * .01, r * .01, Convert.ToDouble(y)));
                    l_T_buy = Convert.ToDouble(oPricingFunctions.ThetaCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedBuy), Convert.ToDouble(Tenor), Convert.ToDouble(volatilityBuy) * .01, r * .01, Convert.ToDouble(y)));
                    l_r_sell = Convert.ToDouble(oPricingFunctions.RhoCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedSell), Convert.ToDouble(Tenor), Convert.ToDouble(volatilitySell) * .01, r * .01, Convert.ToDouble(y)));
                    l_r_buy = Convert.ToDouble(oPricingFunctions.RhoCall(Convert.ToDouble(spotAdjusted), Convert.ToDouble(strikeAdjustedBuy), Convert.ToDouble(Tenor), Convert.ToDouble(volatilityBuy) * .01, r * .01, Convert.ToDouble(y)));
                }



                // Eight values rounded to five places: the Vega, Gamma, Theta and Rho results in
                // that order, each with sell before buy.
                return (Decimal.Round(Convert.ToDecimal(l_sell), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_buy), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_f_sell), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_f_buy), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_T_sell), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_T_buy), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_r_sell), 5, MidpointRounding.AwayFromZero) + "," + Decimal.Round(Convert.ToDecimal(l_r_buy), 5, MidpointRounding.AwayFromZero)).ToString();



            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region "Reverse - ELN - Pricing"
        /// <summary>
        /// Forwards to ReverseELNPriceScenario with an empty output format and 1.0 sensitivity
        /// factors, the same arguments GetELNPrice passes for the ELN case.
        /// </summary>
        public string GetReverseELNPrice(string RELN_Spot, string RELN_Sell_Strike, string RELN_Buy_Strike, string RELN_InvCcy, string RELN_TradeDate, string RELN_CurrentDate, string RELN_ShareCode, string RELN_Tradingdays, string RELN_DayBasis, string ExchangeName, string paymentLag)
        {
            try
            {
                return ReverseELNPriceScenario(
                    RELN_Spot,
                    RELN_Sell_Strike,
                    RELN_Buy_Strike,
                    RELN_InvCcy,
                    RELN_TradeDate,
                    RELN_CurrentDate,
                    RELN_ShareCode,
                    RELN_Tradingdays,
                    RELN_DayBasis,
                    ExchangeName,
                    "",
                    paymentLag,
                    "1.0",
                    "1.0");
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }
        #endregion
    }
}

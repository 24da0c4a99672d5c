/*
 * Prices FX structured products from market data read through oDBFunctions.
 * UnfundedAccumulatorVannaVolgaPrice builds a fixing schedule, prices a pair of barrier options
 * per fixing with vanna-volga, and sums their discounted difference. DCD_Pricer prices the option
 * inside a dual-currency deposit under Black-Scholes or vanna-volga and turns the premium into a
 * yield string. DCD_Pricer relies on vol_and_irs to interpolate volatilities and rates and to
 * convert the rates to continuous compounding. getTheMax is a standalone selector that floors its
 * result at zero. Both pricers return semicolon-separated numbers, so callers must read the fields
 * by position.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Text;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Returns "price;atmVol;ccy2Rate;ccy1Rate" for an accumulator, or an empty string when the
        /// trimmed fixing schedule has no rows. Dates are rolled on business-day calendars, and the
        /// schedule is cut to no_of_Fixings rows. For each fixing, volatilities and both curve
        /// rates are interpolated at its year fraction and two vanna-volga leg prices are taken.
        /// Their discounted difference is summed, then converted to the buy currency and signed for
        /// sells. Any exception inside the try block is logged and rethrown wrapped.
        /// </summary>
        public string UnfundedAccumulatorVannaVolgaPrice(string SoftTenorCode, string currentDate, string assetPair
                                                            , string buySell, string conversionRate, string referenceRate
                                                            , string barrierRate, string settlementFrequency, string fixingFrequency
                                                            , string investmentCurrency, string yearBasis, string TotalInvAmount, string EntityID
                                                            , string no_of_Fixings)
        {
            vanna_volga_functions objVVFunctions = new vanna_volga_functions();
            // The two legs of the pair pick the holiday calendars used for every date roll below.
            // The USD calendar is always added alongside them.
            string sLeft = oAssetFunctions.GetLeftAsset(assetPair);
            string sRight = oAssetFunctions.GetRightAsset(assetPair);

            Double tenor = 0;

            //To get the hard tenor code for the soft tenor given
            getHardTenor(currentDate, SoftTenorCode, ref tenor);

            //To get the end date of the structure
            DateTime dtStart = new DateTime();
            dtStart = Convert.ToDateTime(currentDate);
            DateTime dtEnd = new DateTime();
            string start = "";
            // start is one business day after currentDate on the left, right and USD calendars,
            // which gives the T+1 effective date. It is kept as a string because it feeds both the
            // next roll and GenerateScheduleCSV.
            start = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(
                                                                                 dtStart), "1", sLeft + "," + sRight + ",USD")).ToString();
            // The end date is rolled tenor business days forward from start, with the calendar
            // list given right leg first.
            dtEnd = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(
                                                                                start), tenor.ToString(), sRight + "," + sLeft + ",USD"));
            // The end is pushed a further 20 business days, so the schedule runs past the bare
            // tenor. For example, a tenor of 60 ends 80 business days after start.
            dtEnd = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(
                                                                                dtEnd), "20", sRight + "," + sLeft + ",USD"));

            string CSV_Schedule = string.Empty;

            //To get a CSV string of the schedule assuming an effective date of T+1(Replica Mode)
            CSV_Schedule = oDBFunctions.GenerateScheduleCSV(start, dtEnd.ToString(), settlementFrequency, fixingFrequency
                                                       , sLeft + "|" + sRight + "|USD", sLeft + "|" + sRight + "|USD"
                                                       , sLeft + "|" + sRight + "|USD");


            // Found turns true only once the trimmed fixing schedule has rows. The later check on
            // it therefore passes whenever that block is entered.
            bool Found = false;
            string structureType = "ACCUMULATOR";
            double indicativeprice = 0;
            string CurrencyPrice_CSV_Schedule = null;
            DataTable Barrier_Monitoring_Period_Schedule = new DataTable();

            DataTable dtPricedSchedule = new DataTable();
            double indicativeBestPrice = 0.0;

            try
            {
                double YearBasis = 0;
                if (!string.IsNullOrEmpty(yearBasis))
                    YearBasis = Convert.ToDouble(yearBasis);

                // Fields 0 and 2 of the semicolon-separated schedule are read as dates here and
                // below. A schedule string with fewer than three fields makes Split indexing
                // throw, and that exception is logged and rethrown by the catch.
                DateTime EffectiveDatePrice = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(CSV_Schedule.Split(new char[] { Convert.ToChar(";") })[0],
                                                                                                                       investmentCurrency));
                DateTime MaturityDatePrice = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(CSV_Schedule.Split(new char[] { Convert.ToChar(";") })[2],
                                                                                                                     investmentCurrency));

                // A second schedule covers the same field 0 to field 2 span. It uses
                // settlementFrequency for both frequencies and the investment currency for all
                // three calendar slots.
                CurrencyPrice_CSV_Schedule = oDBFunctions.GenerateScheduleCSV(CSV_Schedule.Split(new char[] { Convert.ToChar(";") })[0],
                                                                                                         CSV_Schedule.Split(new char[] { Convert.ToChar(";") })[2],
                                                                                                         settlementFrequency, settlementFrequency,
                                                                                                         investmentCurrency, investmentCurrency,
                                                                                                         investmentCurrency);

                PelroRio.DataContract.ScheduleGeneration.ScheduleText[] Fixing_Schedule = oScheduleGeneration.GenerateScheduleFromCSV(CurrencyPrice_CSV_Schedule);
                Barrier_Monitoring_Period_Schedule = oScheduleFunctions.GetAccumulatorMTMSchedule(Fixing_Schedule.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(),
                                                                                                                   Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));

                DataTable Dt_Fixing_Schedule = new DataTable();

                // The fixing table comes from the first schedule string. Its FixingDate column
                // drives the per-fixing pricing loop below.
                Dt_Fixing_Schedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(CSV_Schedule, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)),
                                                                                             structureType, buySell, 1, 0, "N", 0);


                DataTable Settlement_Schedule = oScheduleGeneration.GenerateScheduleFromCSV(CSV_Schedule).ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>();


                double notional = Convert.ToDouble(TotalInvAmount);

                int selecttopdate = Convert.ToInt32(no_of_Fixings);
                // The fixing table is kept to no_of_Fixings rows, so no_of_Fixings must parse as
                // an integer.
                Dt_Fixing_Schedule = SelectTopDataRow(Dt_Fixing_Schedule, selecttopdate);
                // The total amount is split evenly over the fixings, and both legs get the same
                // share. For example, 1,000,000 over 10 fixings gives 100,000 each. With zero rows
                // this division yields infinity, but the method then returns an empty string
                // without using it.
                double anotional = Convert.ToDouble(TotalInvAmount) / Dt_Fixing_Schedule.Rows.Count;
                double buynotional = Convert.ToDouble(TotalInvAmount) / Dt_Fixing_Schedule.Rows.Count;

                if (Dt_Fixing_Schedule.Rows.Count > 0)
                {
                    Found = true;
                    string OniteCcy = "NO";
                    // The volatility table for the pair supplies ATM and 25-delta call/put vols in
                    // percent, which is why they are divided by 100 after interpolation. Its
                    // Maturity column is an integer day count, matching the days[i]*365 point
                    // passed to spline.
                    DataTable dt1 = oDBFunctions.GetFXVolFromDB_onConfig(assetPair, OniteCcy, "");
                    double[] ATMVol = new double[dt1.Rows.Count];
                    double[] Vol25Put = new double[dt1.Rows.Count];
                    double[] Vol25Call = new double[dt1.Rows.Count];
                    int[] dates = new int[dt1.Rows.Count];

                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        ATMVol[i] = Convert.ToDouble(dt1.Rows[i]["ATM Vol"]);
                        Vol25Put[i] = Convert.ToDouble(dt1.Rows[i]["25 Delta Put"]);
                        Vol25Call[i] = Convert.ToDouble(dt1.Rows[i]["25 Delta Call"]);
                        dates[i] = Convert.ToInt32(dt1.Rows[i]["Maturity"]);

                    }

                    // The left-asset curve becomes r_t and the right-asset curve becomes r_d in
                    // the pricing loop. Both curves store mid rates in percent against integer
                    // tenors.
                    DataTable DT_Leftcurrency = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(assetPair));
                    DataTable DT_Rightcurrency = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(assetPair));

                    int[] Tenor = new int[DT_Leftcurrency.Rows.Count];
                    int[] Tenor2 = new int[DT_Rightcurrency.Rows.Count];
                    Double[] CCY2Rate = new Double[DT_Rightcurrency.Rows.Count];
                    Double[] CCY1Rate = new Double[DT_Leftcurrency.Rows.Count];

                    // Each curve is read over its own row count with its own tenors, so the two
                    // curves may differ in length and tenor points.
                    for (int i = 0; i < DT_Leftcurrency.Rows.Count; i++)
                    {
                        Tenor[i] = Convert.ToInt32(DT_Leftcurrency.Rows[i]["tenor"]);
                        CCY1Rate[i] = Convert.ToDouble(DT_Leftcurrency.Rows[i]["YCRateMid"]);
                    }
                    for (int i = 0; i < DT_Rightcurrency.Rows.Count; i++)
                    {
                        Tenor2[i] = Convert.ToInt32(DT_Rightcurrency.Rows[i]["tenor"]);
                        CCY2Rate[i] = Convert.ToDouble(DT_Rightcurrency.Rows[i]["YCRateMid"]);
                    }

                    double[] days = new double[Dt_Fixing_Schedule.Rows.Count];
                    double[] atm_vols = new double[Dt_Fixing_Schedule.Rows.Count];
                    double[] v25put = new double[Dt_Fixing_Schedule.Rows.Count];
                    double[] v25call = new double[Dt_Fixing_Schedule.Rows.Count];
                    double[] r_t = new double[Dt_Fixing_Schedule.Rows.Count];
                    double[] r_d = new double[Dt_Fixing_Schedule.Rows.Count];

                    int len = dates.Length;
                    //Calculating days, volatilities and rates at each fixing date
                    for (int i = 0; i < Dt_Fixing_Schedule.Rows.Count; i++)
                    {
                        // days[i] is a 365-based year fraction from currentDate to the fixing. For
                        // example, a fixing 73 days ahead gives 0.2, and the splines are then
                        // evaluated at 73 days.
                        days[i] = (Convert.ToDateTime(Dt_Fixing_Schedule.Rows[i]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays / 365;
                        atm_vols[i] = objVVFunctions.spline(dates, ATMVol, len, days[i] * 365, Dt_Fixing_Schedule.Rows.Count) / 100;
                        v25put[i] = objVVFunctions.spline(dates, Vol25Put, len, days[i] * 365, Dt_Fixing_Schedule.Rows.Count) / 100;
                        v25call[i] = objVVFunctions.spline(dates, Vol25Call, len, days[i] * 365, Dt_Fixing_Schedule.Rows.Count) / 100;
                        // r_d is read from the right-asset curve and r_t from the left-asset
                        // curve, both converted from percent to fractions.
                        r_d[i] = objVVFunctions.spline(Tenor2, CCY2Rate, Tenor2.Length, (days[i] * 365), Dt_Fixing_Schedule.Rows.Count) / 100;
                        r_t[i] = objVVFunctions.spline(Tenor, CCY1Rate, Tenor.Length, (days[i] * 365), Dt_Fixing_Schedule.Rows.Count) / 100;

                    }//end for i

                    double sumATMVol = 0;
                    double sumCcy1Rate = 0;
                    double sumCcy2Rate = 0;
                    // daCons keeps the original conversionRate string. It is the value passed to
                    // VVprice1 as the strike, and conversionRate is reset to it on every
                    // iteration.
                    string daCons = conversionRate;



                    if (Found)
                    {
                        for (int i = 0; i < Dt_Fixing_Schedule.Rows.Count; i++)
                        {
                            conversionRate = daCons;
                            double CoupL1 = 0;

                            // These three formulas invert a spot delta to a strike, K = S·exp((r_d
                            // − r_t + σ²/2)T ± N⁻¹(Δ·e^{r_t·T})·σ·√T). BarrierL uses the 25-delta
                            // put vol with the plus sign, StrikeKput uses the 25-delta call vol
                            // with the minus sign, and P25d uses the ATM vol at Δ = 0.5. The
                            // argument of normsinv must stay below 1; for example, 0.5·e^{0.02·1}
                            // ≈ 0.505.
                            double BarrierL = Convert.ToDouble(referenceRate) * Math.Exp((r_d[i] - r_t[i] + Math.Pow(v25put[i], 2) / 2)
                                                                                                          * days[i] + objVVFunctions.normsinv(0.25 * Math.Exp(r_t[i] * days[i]))
                                                                                                          * v25put[i] * Math.Pow(days[i], 0.5));

                            double StrikeKput = Convert.ToDouble(referenceRate) * Math.Exp((r_d[i] - r_t[i] + Math.Pow(v25call[i], 2) / 2)
                                                                                                               * days[i] - objVVFunctions.normsinv(0.25 * Math.Exp(r_t[i] * days[i]))
                                                                                                               * v25call[i] * Math.Pow(days[i], 0.5));

                            double P25d = Convert.ToDouble(referenceRate) * Math.Exp((r_d[i] - r_t[i] + Math.Pow(atm_vols[i], 2) / 2)
                                                                                                         * days[i] - objVVFunctions.normsinv(0.5 * Math.Exp(r_t[i] * days[i]))
                                                                                                         * atm_vols[i] * Math.Pow(days[i], 0.5));

                            double Sum_Wagg1 = 0;
                            double Sum_Wagg2 = 0;
                            // A barrier below the reference rate takes the down-and-out pair,
                            // while a barrier at or above it takes the up-and-out pair. For
                            // example, reference 1.30 with barrier 1.25 goes down.
                            if (Convert.ToDouble(barrierRate) < Convert.ToDouble(referenceRate))
                            {
                                // Each leg gets its own weight, which is passed as the last
                                // argument of the matching VVprice1 call. The value 0.25 times the
                                // reference rate fills the same slot in every weight and price
                                // call.
                                Sum_Wagg1 = objVVFunctions.weight("Standard DAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1, days[i],
                                                                                             r_d[i], r_t[i], atm_vols[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");

                                Sum_Wagg2 = objVVFunctions.weight("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1, days[i],
                                                                                              r_d[i], r_t[i], atm_vols[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");

                                double StdDO1 = objVVFunctions.VVprice1("Standard DAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(daCons),
                                                                                                            r_d[i], r_t[i], atm_vols[i], v25call[i], v25put[i], days[i], Convert.ToDouble(barrierRate),
                                                                                                            0.25 * Convert.ToDouble(referenceRate), anotional,
                                                                                                            BarrierL, StrikeKput, P25d, Sum_Wagg1);

                                double RevDO1 = objVVFunctions.VVprice1("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(daCons),
                                                                                            r_d[i], r_t[i], atm_vols[i], v25call[i], v25put[i], days[i], Convert.ToDouble(barrierRate),
                                                                                            0.25 * Convert.ToDouble(referenceRate), buynotional,
                                                                                            BarrierL, StrikeKput, P25d, Sum_Wagg2);

                                // The leg difference is discounted to today at r_d over days[i].
                                // For example, a difference of 1,000 with r_d 0.03 and days 0.5
                                // gives 1000·e^{−0.015} ≈ 985.1.
                                CoupL1 = (StdDO1 - RevDO1) * Math.Exp(-r_d[i] * days[i]);

                            }
                            else
                            {
                                Sum_Wagg1 = objVVFunctions.weight("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1, days[i],
                                                                                            r_d[i], r_t[i], atm_vols[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                                Sum_Wagg2 = objVVFunctions.weight("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1, days[i],
                                                                                              r_d[i], r_t[i], atm_vols[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");

                                double StdDO1 = objVVFunctions.VVprice1("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(daCons),
                                                                                              r_d[i], r_t[i], atm_vols[i], v25call[i], v25put[i], days[i], Convert.ToDouble(barrierRate),
                                                                                              0.25 * Convert.ToDouble(referenceRate), anotional,
                                                                                              BarrierL, StrikeKput, P25d, Sum_Wagg1);

                                double RevDO1 = objVVFunctions.VVprice1("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(daCons)
                                                                                            , r_d[i], r_t[i], atm_vols[i], v25call[i], v25put[i], days[i], Convert.ToDouble(barrierRate),
                                                                                            0.25 * Convert.ToDouble(referenceRate), buynotional,
                                                                                             BarrierL, StrikeKput, P25d, Sum_Wagg2);

                                CoupL1 = (StdDO1 - RevDO1) * Math.Exp(-r_d[i] * days[i]);

                            }
                            // The running total over all fixings becomes the undiscounted-sum
                            // price returned below.
                            indicativeprice = indicativeprice + CoupL1;

                            // These values are overwritten on every iteration, so the returned vol
                            // and rates belong to the last fixing only, expressed in percent.
                            sumATMVol = atm_vols[i] * 100;
                            sumCcy1Rate = r_t[i] * 100;
                            sumCcy2Rate = r_d[i] * 100;


                        }
                        indicativeBestPrice = indicativeprice;

                        //To make sure the pips value is in the buy currency (i.e if GBP/USD, convert accrual to USD)
                        if (investmentCurrency == oAssetFunctions.GetLeftAsset(assetPair))
                        {
                            // When the investment currency is the left asset, the total is divided
                            // by the reference rate. For example, 5,000 at 1.25 becomes 4,000.
                            indicativeBestPrice = indicativeBestPrice / Convert.ToDouble(referenceRate);
                        }

                        //Multiplying by -1 for sell trades
                        if ((buySell == "Sell" || buySell == "SELL"))
                        {
                            indicativeBestPrice = indicativeBestPrice * -1;
                        }

                    }//found End Block

                    StringBuilder sb = new StringBuilder();
                    // The fields are written in this order: price, ATM vol, right-curve rate,
                    // left-curve rate.
                    sb.Append(indicativeBestPrice.ToString() + ";" + sumATMVol.ToString() + ";" + sumCcy2Rate.ToString() + ";" + sumCcy1Rate.ToString());
                    return sb.ToString();
                }

                return "";
            }
            catch (Exception oEX)
            {
                // A failure never comes back as an empty string. It is logged with its message and
                // rethrown wrapped in PelroRioServiceException.
                objLog.WriteLog(Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_VV " + oEX.Message);
                throw new PelroRioServiceException(oEX);
            }
        }//end UnfundedAccumulatorVannaVolgaPrice


        /// <summary>
        /// For "BESTOF", in any casing, the larger value is taken; for any other type the smaller
        /// one is, with ties taking SY2. Negative or zero results return 0. For example, 3.2 and
        /// −1.0 give 3.2 under BESTOF and 0 otherwise. A null productType throws at ToUpper.
        /// </summary>
        public double getTheMax(double SY1, double SY2, string productType)
        {
            double max = 0;
            if ((productType.ToUpper() == "BESTOF"))
            {
                if ((SY1 > SY2))
                {
                    max = SY1;
                }
                else
                {
                    max = SY2;
                }
            }
            else
            {
                if ((SY1 < SY2))
                {
                    max = SY1;
                }
                else
                {
                    max = SY2;
                }
            }

            if ((max > 0))
            {
                return max;
            }
            else
            {
                return 0;
            }
        }//end of getTheMax

        /// <summary>
        /// Returns DCD_Yield's string followed by the annualised premium, premium %, vol %, rf %,
        /// rd % and delta×100. The tenors are resolved, market data is taken from vol_and_irs, and
        /// the option is priced three times: at spot and at spot bumped up and down. From these it
        /// derives a central-difference delta and converts the premium to a percentage of spot or
        /// strike. That premium is truncated before being passed to DCD_Yield with the margin and
        /// spread inputs.
        /// </summary>
        public string DCD_Pricer(string CcyPair, string spot, string strike, string Notional, string fixing_days
                                                    , string forward_days, string currentdate, string rmmargin, string mmspread
                                                    , string annual_or_noannual_rmmargin, string annual_or_noannual_mmspread
                                                    , string annual_or_noannual_premiumspread, string premiumspread
                                                    , string boardrate, string premiumspreadbasedon, string OptionPremBasedOn
                                                    , string notionalccy, string premiumccy, string pricingmodel, string optiontype, string KI_barrier
                                                    , string KO_barrier, string ccybasis1, string ccybasis2, string depositdays
                                                    , string Entity_ID, string strike2)
        {
            PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumService", 4, "");

            // The comparison is between two equal literals ignoring case, so the input-logging
            // block always runs.
            if (string.Compare("YES", "YES", true) == 0)
            {
                oLogger.LogInformationMessage("Service Function CalledDCD_Pricer");
                oLogger.LogInformationMessage("Premium Calculation : Input parameters---- ");
                oLogger.LogInformationMessage("CcyPair : " + CcyPair);
                oLogger.LogInformationMessage("Spot : " + spot);
                oLogger.LogInformationMessage("Strike : " + strike);
                oLogger.LogInformationMessage("Notional : " + Notional);
                oLogger.LogInformationMessage("fixing_days : " + fixing_days);
                oLogger.LogInformationMessage("forward_days : " + forward_days);
                oLogger.LogInformationMessage("Current Date : " + currentdate);

                oLogger.LogInformationMessage("RM Margin : " + rmmargin);
                oLogger.LogInformationMessage("MM Spread : " + mmspread);
                oLogger.LogInformationMessage("annual_or_noannual_rmmargin : " + annual_or_noannual_rmmargin);
                oLogger.LogInformationMessage("annual_or_noannual_mmspread : " + annual_or_noannual_mmspread);
                oLogger.LogInformationMessage("annual_or_noannual_premiumspread : " + annual_or_noannual_premiumspread);
                oLogger.LogInformationMessage("premiumspread : " + premiumspread);
                oLogger.LogInformationMessage("boardrate : " + boardrate);
                oLogger.LogInformationMessage("premiumspreadbasedon : " + premiumspreadbasedon);
                oLogger.LogInformationMessage("OptionPremBasedOn : " + OptionPremBasedOn);
                oLogger.LogInformationMessage("notionalccy : " + notionalccy);
                oLogger.LogInformationMessage("premiumccy : " + premiumccy);
                oLogger.LogInformationMessage("pricingmodel : " + pricingmodel);
                oLogger.LogInformationMessage("optiontype : " + optiontype);

                oLogger.LogInformationMessage("KI_barrier : " + KI_barrier);
                oLogger.LogInformationMessage("KO_barrier : " + KO_barrier);
                oLogger.LogInformationMessage("Ccybasis1 : " + ccybasis1);
                oLogger.LogInformationMessage("Ccybasis2 : " + ccybasis2);
                oLogger.LogInformationMessage("Deposit Days : " + depositdays);
                oLogger.LogInformationMessage("Entity ID : " + Entity_ID);
                oLogger.LogInformationMessage("Strike2 : " + strike2);
            }
            vanna_volga_functions objvannavolga = new vanna_volga_functions();
            Strategy StrategyPrice = new Strategy();
            Digital_Options objdigitaloption = new Digital_Options();
            string terms = "";

            string LeftCCy = oAssetFunctions.GetLeftAsset(CcyPair);
            string RightCCy = oAssetFunctions.GetRightAsset(CcyPair);
            terms = RightCCy + LeftCCy;

            double foreigntenor = 0;
            double domestictenor = 0;

            // fixing_days resolves into foreigntenor and forward_days into domestictenor, both day
            // counts, since they are divided by 365 and by a day basis below.
            getHardTenor(currentdate, fixing_days, ref foreigntenor);
            getHardTenor(currentdate, forward_days, ref domestictenor);


            string goodorderpair = "";
            // makeGoodOrderPair fills goodorderpair by reference. If the input pair matches it
            // after trimming and upper-casing, the option is treated as a CALL, otherwise as a
            // PUT. This choice later picks spot or strike as the premium divisor.
            oDBFunctions.makeGoodOrderPair(CcyPair, ref goodorderpair, "", false);
            string sBuySell = "";
            if ((CcyPair.ToUpper().Trim() == goodorderpair.ToUpper().Trim()))
            {
                sBuySell = "CALL";
            }
            else
            {
                sBuySell = "PUT";
            }


            double Vol = 0;
            double rd = 0;
            double rf = 0;

            double vol_10c_mid = 0;
            double vol_25c_mid = 0;
            double vol_25p_mid = 0;
            double vol_10p_mid = 0;
            // goodorderpair selects the volatility table and CcyPair selects the yield curves.
            // domestictenor is passed as the point for reading rates and foreigntenor as the point
            // for reading vols. rf and rd come back as continuously compounded fractions.
            vol_and_irs(goodorderpair, CcyPair, ref vol_10c_mid, ref vol_25c_mid, ref Vol, ref vol_25p_mid
                                                                  , ref vol_10p_mid, ref rf, ref rd, domestictenor, foreigntenor
                                                                  , Convert.ToDouble(ccybasis1), Convert.ToDouble(ccybasis2));
            double Time_Domestic = 0;
            double Time_Foreign = 0;
            double Time_Fixing = 0;
            // no. of days for which the trade is there

            Time_Foreign = foreigntenor / 365;
            Time_Domestic = domestictenor / 365;


            // Time_Fixing uses the ccybasis1 day count instead of 365. For example, 90 days on a
            // 360 basis gives 0.25, against 0.2466 on 365.
            Time_Fixing = foreigntenor / Convert.ToDouble(ccybasis1);

            string Option_Structure;
            double LF = 0;
            double HF = 0;
            // SetOptionDetails1 returns the structure name used by the pricers and the DNT check
            // below, and fills LF and HF by reference. strike and both barrier strings must parse
            // as numbers even for types that ignore them.
            Option_Structure = SetOptionDetails1(optiontype, (Convert.ToDouble(strike)), (Convert.ToDouble(KI_barrier)), (Convert.ToDouble(KO_barrier)), ref LF, ref HF);

            double v1 = 0;
            // Val is a relative spot bump. For example, spot 1.3000 is bumped to 1.3013 and
            // 1.2987.
            double Val = 0.001;
            double _ydelbuy = 0;
            double _yvegabuy = 0;
            // V1 is the option premium price.
            if (pricingmodel.ToUpper() == "BLACKSCHOLES")
            {
                // Spread codes are accepted in three spellings each. Spreads take expiry from
                // depositdays/ccybasis1 rather than from Time_Fixing.
                if (optiontype.ToUpper() == "CALLSPREAD" || optiontype.ToUpper() == "CALL SPREAD" || optiontype.ToUpper() == "CS")
                {
                    v1 = StrategyPrice.Call_Spread(Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(strike2), rf
                                                                     , rd, Vol, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1), CcyPair, premiumccy, notionalccy);
                    _ydelbuy = StrategyPrice.Call_Spread(Convert.ToDouble(spot) + Convert.ToDouble(spot) * Val, Convert.ToDouble(strike)
                                                                           , Convert.ToDouble(strike2), rf, rd, Vol, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1)
                                                                           , CcyPair, premiumccy, notionalccy);
                    _yvegabuy = StrategyPrice.Call_Spread(Convert.ToDouble(spot) - Convert.ToDouble(spot) * Val, Convert.ToDouble(strike), Convert.ToDouble(strike2)
                                                                                            , rf, rd, Vol, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1), CcyPair, premiumccy, notionalccy);
                }
                else if (optiontype.ToUpper() == "PUTSPREAD" || optiontype.ToUpper() == "PUT SPREAD" || optiontype.ToUpper() == "PT")
                {
                    v1 = StrategyPrice.Put_Spread(Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(strike2)
                                                                        , rf, rd, Vol, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1)
                                                                        , CcyPair, premiumccy, notionalccy);
                    // The bumped prices in this branch call Put_Spread, as does the base price.
                    _ydelbuy = StrategyPrice.Put_Spread(Convert.ToDouble(spot) + Convert.ToDouble(spot) * Val, Convert.ToDouble(strike)
                                                                             , Convert.ToDouble(strike2), rf, rd, Vol, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1)
                                                                             , CcyPair, premiumccy, notionalccy);

                    _yvegabuy = StrategyPrice.Put_Spread(Convert.ToDouble(spot) - Convert.ToDouble(spot) * Val, Convert.ToDouble(strike)
                                                                              , Convert.ToDouble(strike2), rf, rd, Vol, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1)
                                                                              , CcyPair, premiumccy, notionalccy);
                }
                else if (optiontype.ToUpper() == "DC" || optiontype.ToUpper() == "DIGITAL CALL" || optiontype.ToUpper() == "DP" || optiontype.ToUpper() == "DIGITAL PUT")
                {
                    // The digital codes, both call and put, price through Digital_Call with
                    // KI_barrier as the level over Time_Fixing.
                    v1 = objdigitaloption.Digital_Call(Convert.ToDouble(spot), rd, rf, Convert.ToDouble(KI_barrier), Time_Fixing, Vol);
                    _ydelbuy = objdigitaloption.Digital_Call(Convert.ToDouble(spot) + Convert.ToDouble(spot) * Val, rd, rf, Convert.ToDouble(KI_barrier)
                                                                                   , Time_Fixing, Vol);
                    _yvegabuy = objdigitaloption.Digital_Call(Convert.ToDouble(spot) - Convert.ToDouble(spot) * Val, rd, rf, Convert.ToDouble(KI_barrier)
                                                                                   , Time_Fixing, Vol);
                }
                else
                {
                    // Every other option type prices through CalculateBSPremium_ForDRAVAREL using
                    // the structure name, LF and HF, separate foreign and domestic times, and the
                    // ATM vol.
                    v1 = objvannavolga.CalculateBSPremium_ForDRAVAREL(Option_Structure, Convert.ToDouble(spot), rd, rf, Convert.ToDouble(strike)
                                                                                     , Time_Foreign, Time_Domestic, Vol, LF, HF, "");

                    _ydelbuy = objvannavolga.CalculateBSPremium_ForDRAVAREL(Option_Structure, Convert.ToDouble(spot) + Convert.ToDouble(spot) * Val
                                                                                            , rd, rf, Convert.ToDouble(strike), Time_Foreign, Time_Domestic, Vol, LF, HF, "");
                    _yvegabuy = objvannavolga.CalculateBSPremium_ForDRAVAREL(Option_Structure, Convert.ToDouble(spot) - Convert.ToDouble(spot) * Val
                                                                                             , rd, rf, Convert.ToDouble(strike), Time_Foreign, Time_Domestic, Vol, LF, HF, "");
                }

                // This is a central-difference delta: _ydelbuy holds the up-bumped price and
                // _yvegabuy the down-bumped price. For example, 0.0140 and 0.0120 at spot 1.3 give
                // 0.002/(2·1.3·0.001) ≈ 0.769.
                _ydelbuy = (_ydelbuy - _yvegabuy) / (2 * Convert.ToDouble(spot) * Val);
            }

            else if (pricingmodel.ToUpper() == "VANNAVOLGA")
            {
                double V_Strike = Convert.ToDouble(strike);
                double Z = 0;

                // Z, Y and X use the same delta-to-strike inversion as the accumulator, with rd,
                // rf and Time_Fixing. Z uses the 25-delta put vol with the plus sign, Y the
                // 25-delta call vol with the minus sign, and X the ATM vol at Δ = 0.5.
                Z = Convert.ToDouble(spot) * Math.Exp((rd - rf + Math.Pow(vol_25p_mid, 2) / 2) * Time_Fixing + objvannavolga.normsinv(0.25 * Math.Exp(rf * Time_Fixing)) * vol_25p_mid * Math.Pow(Time_Fixing, 0.5));
                double Y = 0;

                Y = Convert.ToDouble(spot) * Math.Exp((rd - rf + Math.Pow(vol_25c_mid, 2) / 2) * Time_Fixing - objvannavolga.normsinv(0.25 * Math.Exp(rf * Time_Fixing)) * vol_25c_mid * Math.Pow(Time_Fixing, 0.5));
                double X = 0;
                X = Convert.ToDouble(spot) * Math.Exp((rd - rf + Math.Pow(Vol, 2) / 2) * Time_Fixing - objvannavolga.normsinv(0.5 * Math.Exp(rf * Time_Fixing)) * Vol * Math.Pow(Time_Fixing, 0.5));


                // VVprice returns an amount for the whole Notional, so dividing by it gives a
                // per-unit premium in the same units as the Black-Scholes branch. The time passed
                // is depositdays/ccybasis1, while the three strikes above used Time_Fixing.
                v1 = objvannavolga.VVprice(Option_Structure, Convert.ToDouble(spot), Convert.ToDouble(strike), rd, rf
                                                              , Vol, vol_25c_mid, vol_25p_mid, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1)
                                                              , LF, HF, Convert.ToDouble(Notional), Z, Y, X, "") / (Convert.ToDouble(Notional));

                _ydelbuy = objvannavolga.VVprice(Option_Structure, Convert.ToDouble(spot) + Convert.ToDouble(spot) * Val
                                                                        , Convert.ToDouble(strike), rd, rf, Vol, vol_25c_mid, vol_25p_mid
                                                                        , Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1), LF, HF
                                                                        , Convert.ToDouble(Notional), Z, Y, X, "") / (Convert.ToDouble(Notional));
                _yvegabuy = objvannavolga.VVprice(Option_Structure, Convert.ToDouble(spot) - Convert.ToDouble(spot) * Val
                                                                         , Convert.ToDouble(strike), rd, rf, Vol, vol_25c_mid, vol_25p_mid
                                                                         , Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1), LF, HF
                                                                         , Convert.ToDouble(Notional), Z, Y, X, "") / (Convert.ToDouble(Notional));
                _ydelbuy = (_ydelbuy - _yvegabuy) / (2 * Convert.ToDouble(spot) * Val);
            }


            // When pricingmodel matches neither name, v1 and _ydelbuy are still 0 here, and every
            // premium field derived from them is zero.
            double v2 = 0;


            // Non-digital premiums become a percentage of spot for a CALL or of strike for a PUT.
            // For example, v1 0.013 at spot 1.30 gives 1.0. Only the short codes DC and DP, or a
            // DNT structure, take v1·100 directly; long names such as "DIGITAL CALL" follow the
            // first path.
            if (optiontype.ToUpper() != "DC" && optiontype.ToUpper() != "DP" && Option_Structure.ToUpper() != "DNT")
            {
                if (sBuySell.ToUpper() == "CALL")
                {
                    v2 = (v1 / Convert.ToDouble(spot) * 100);

                }
                else if (sBuySell.ToUpper() == "PUT")
                {
                    v2 = (v1 / Convert.ToDouble(strike) * 100);
                }

            }
            else
            {
                v2 = (v1 * 100);
            }



            double PP = 0;
            // PP annualises the percentage premium over the deposit period. For example, 1.0 with
            // a 365 basis and 91 deposit days gives about 4.011. v2 is then turned back into a
            // fraction.
            PP = v2 * (Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays));
            v2 = v2 / 100;

            // Entity_ID must parse as an integer, otherwise Convert throws before any yield is
            // computed.
            int Company_Id = Convert.ToInt32(Entity_ID);
            int number_of_decimal = 6;
            // The int cast truncates toward zero at 8 decimals (number_of_decimal + 2) rather than
            // rounding. For example, 0.0123456789 becomes 0.01234567.
            Double Yieldround = (int)(v2 * Math.Pow(10, number_of_decimal + 2)) / Math.Pow(10, number_of_decimal + 2);
            StringBuilder _result = new StringBuilder();
            // DCD_Yield receives the truncated fractional premium together with the margin,
            // spread, basis and deposit inputs. The market outputs of this method are appended
            // after its string.
            _result.Append(DCD_Yield(Yieldround, rmmargin, mmspread, premiumspread, annual_or_noannual_rmmargin, annual_or_noannual_mmspread, annual_or_noannual_premiumspread, depositdays, ccybasis1, boardrate, premiumspreadbasedon, OptionPremBasedOn, Company_Id)
                                            + ";" + PP.ToString() + ";" + (v2 * 100).ToString() + ";" + (Vol * 100).ToString()
                                            + ";" + (rf * 100).ToString() + ";" + (rd * 100).ToString() + ";" + (_ydelbuy * 100).ToString());
            oLogger.LogInformationMessage("OUPUT OF DCD_PRICER");
            // These log lines read fields 0 to 5 of the joined string by position, so the labels
            // line up only with the number of fields DCD_Yield itself emits.
            oLogger.LogInformationMessage("Yieldrounded : " + _result.ToString().Split(';')[0].Trim());
            oLogger.LogInformationMessage("CustomerYield : " + _result.ToString().Split(';')[1].Trim());
            oLogger.LogInformationMessage("TotalYield : " + _result.ToString().Split(';')[2].Trim());
            oLogger.LogInformationMessage("Adjust_margin : " + _result.ToString().Split(';')[3].Trim());
            oLogger.LogInformationMessage("Truncate_premium : " + _result.ToString().Split(';')[4].Trim());
            oLogger.LogInformationMessage("AnnualizedPrem : " + _result.ToString().Split(';')[5].Trim());
            oLogger.LogInformationMessage("Absolute Premium : " + (v2 * 100).ToString());
            oLogger.LogInformationMessage("Volatility : " + (Vol * 100).ToString());
            oLogger.LogInformationMessage("IR1 : " + (rf * 100).ToString());
            oLogger.LogInformationMessage("IR2 : " + (rd * 100).ToString());
            oLogger.LogInformationMessage("Delta : " + (_ydelbuy * 100).ToString());


            return _result.ToString();
        }

        /// <summary>
        /// Fills the ATM, 25-delta and 10-delta vols by reference at fixingdays from
        /// goodorderpair's table. It fills rd and rf at forwardays from CcyPair's curves, converted
        /// from percent simple rates to continuous compounding. Vol columns are in percent, with
        /// Maturity in integer days.
        /// </summary>
        public void vol_and_irs(string goodorderpair, string CcyPair, ref double vol_10c_mid, ref double vol_25c_mid, ref double vol_ATM_mid
                                                , ref double vol_25p_mid, ref double vol_10p_mid
                                                , ref double rf, ref double rd, double forwardays, double fixingdays, double ccybasis1, double ccybasis2)
        {

            vanna_volga_functions vv = new vanna_volga_functions();
            string UsesSurface = "NO";

            // The "NO" argument is passed as the second argument of GetFXVolFromDB_onConfig with
            // an empty third argument, as in the accumulator pricer.
            DataTable dt1 = oDBFunctions.GetFXVolFromDB_onConfig(goodorderpair, UsesSurface, "");
            double[] ATMMid1 = new double[dt1.Rows.Count];
            double[] Mid25PutVol1 = new double[dt1.Rows.Count];
            double[] Mid25CallVol1 = new double[dt1.Rows.Count];
            double[] Mid10PutVol1 = new double[dt1.Rows.Count];
            double[] Mid10CallVol1 = new double[dt1.Rows.Count];
            int[] dates = new int[dt1.Rows.Count];
            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                ATMMid1[i] = Convert.ToDouble(dt1.Rows[i]["ATM Vol"]);
                Mid25PutVol1[i] = Convert.ToDouble(dt1.Rows[i]["25 Delta Put"]);
                Mid25CallVol1[i] = Convert.ToDouble(dt1.Rows[i]["25 Delta Call"]);
                Mid10PutVol1[i] = Convert.ToDouble(dt1.Rows[i]["10 Delta Put"]);
                Mid10CallVol1[i] = Convert.ToDouble(dt1.Rows[i]["10 Delta Call"]);
                dates[i] = Convert.ToInt32(dt1.Rows[i]["Maturity"]);
            }

            // DT_ccy1 is the left-asset curve and DT_ccy2 the right-asset curve. Tenor1 and
            // ccy1rate are filled from the right curve, and Tenor2 and ccy2rate from the left.
            // Each array is sized by the table its loop reads.
            DataTable DT_ccy1 = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(CcyPair));
            DataTable DT_ccy2 = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(CcyPair));
            int[] Tenor1 = new int[DT_ccy2.Rows.Count];
            int[] Tenor2 = new int[DT_ccy1.Rows.Count];
            Double[] ccy1rate = new Double[DT_ccy2.Rows.Count];
            Double[] ccy2rate = new Double[DT_ccy1.Rows.Count];

            for (int i = 0; i < DT_ccy1.Rows.Count; i++)
            {
                Tenor2[i] = Convert.ToInt32(DT_ccy1.Rows[i]["tenor"]);
                ccy2rate[i] = Convert.ToDouble(DT_ccy1.Rows[i]["YCRateMid"]);
            }
            for (int i = 0; i < DT_ccy2.Rows.Count; i++)
            {
                Tenor1[i] = Convert.ToInt32(DT_ccy2.Rows[i]["tenor"]);
                ccy1rate[i] = Convert.ToDouble(DT_ccy2.Rows[i]["YCRateMid"]);
            }

            int len = dates.Length;
            // Every vol is read at the fixingdays point and turned from percent into a fraction.
            vol_ATM_mid = vv.spline(dates, ATMMid1, len, fixingdays, 0) / 100;
            vol_25p_mid = vv.spline(dates, Mid25PutVol1, len, fixingdays, 0) / 100;
            vol_25c_mid = vv.spline(dates, Mid25CallVol1, len, fixingdays, 0) / 100;
            vol_10p_mid = vv.spline(dates, Mid10PutVol1, len, fixingdays, 0) / 100;
            vol_10c_mid = vv.spline(dates, Mid10CallVol1, len, fixingdays, 0) / 100;


            // rd comes from the right-asset curve and rf from the left-asset curve, both read at
            // forwardays.
            rd = vv.spline(Tenor1, ccy1rate, Tenor1.Length, forwardays, 0) / 100;
            rf = vv.spline(Tenor2, ccy2rate, Tenor2.Length, forwardays, 0) / 100;
            // Converts a simple rate on day basis B to a continuous rate, r_c = ln(1 + t/B·r)·B/t.
            // For example, r 0.05, t 90 and B 360 give ln(1.0125)·4 ≈ 0.04969. rf uses ccybasis1
            // and rd uses ccybasis2.
            rf = (Math.Log(1 + forwardays / Convert.ToDouble(ccybasis1) * rf)) * (Convert.ToDouble(ccybasis1)) / forwardays;
            rd = (Math.Log(1 + forwardays / Convert.ToDouble(ccybasis2) * rd)) * (Convert.ToDouble(ccybasis2)) / forwardays;


        }//end vol_and_irs

    }//end Class


}//end NameSpace

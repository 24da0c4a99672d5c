/*
 * Prices unfunded FX accumulators for a web service call. AccumulatorPriceCalculator logs the
 * request and routes it by PricingModel to a Black-Scholes or Vanna-Volga pricer, wrapping any
 * failure in PelroRioServiceException. UnfundedAccumulatorBlackScholesPrice builds a fixing
 * schedule from the trade date and a tenor code, then loads at-the-money volatilities and one
 * yield curve per currency of the pair. It interpolates all three for each fixing, prices a call
 * leg and a put leg, and sums their discounted difference. The total is scaled back to the
 * investment amount and returned as "price;vol;rf;rd". GetFXAOptionType separately labels each
 * fixing row with an option type, a ±1 sign and a leverage weight, following the knock-in style,
 * client direction and guaranteed period. The pricer's error path writes through the objLog field,
 * which the entry point assigns on each call.
 */
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.Services.Common;
using PelroRio.Services.Market;
using PelroRio.Services.Maths;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Services.VolQuery;
using PelroRio.Services.VolSurf;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using System.ServiceModel.Web;



namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {

        #region AccumulatorPriceCalculators

        /// <summary>
        /// Service entry point for accumulator pricing. It logs the request, picks a pricer from
        /// PricingModel and returns that pricer's semicolon-separated string. Any failure is logged
        /// and rethrown as PelroRioServiceException.
        /// </summary>
        public string AccumulatorPriceCalculator(string SoftTenorCode, string currentDate, string assetPair, string conversionRate, string referenceRate, string KI_barrierRate, string KO_barrier, string settlementFrequency, string fixingFrequency, string investmentCurrency, string TotalInvAmount, string PricingModel, string no_of_Fixings, string KI_Type, string Gauranteed, string BuySell, string EntityID, string yearBasis)
        {
            string OutputString;
            try
            {
                // Sets the culture of the running thread, not just of this call, so date and
                // number parsing and the decimal point in the returned string use en-US rules.
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
                OutputString = string.Empty;
                string sLogPath = @"C:\PelroRio_SOA\Logs\";



                // Replaces the shared objLog field on every call. The Black-Scholes pricer's catch
                // block logs through this same instance.
                objLog = new Logger("", "UnfundedAccumulator_Pricer", EntityID, sLogPath, false, "DEBUG", "INTERNAL");
                // Records every input except KO_barrier, KI_Type and Gauranteed. KI_barrierRate is
                // logged under the label "barrierRate".
                objLog.WriteLog(Core_Log.LogType.Debug_Log, "**** GetUnfundedAccumulatorPrice  .... " + "~SoftTenorCode: " + SoftTenorCode + " ~currentDate: " + currentDate + " ~assetPair: " + assetPair + " ~buySell: " + BuySell + " ~conversionRate: " + conversionRate + " ~referenceRate: " + referenceRate + " ~barrierRate: " + KI_barrierRate +
                     " ~settlementFrequency: " + settlementFrequency + " ~fixingFrequency: " + fixingFrequency + " ~investmentCurrency: " + investmentCurrency + " ~yearBasis: " + yearBasis + " ~TotalInvAmount: " + TotalInvAmount + " ~EntityID: " + EntityID + " ~PricingModel: " + PricingModel + "  ~no_of_Fixings" + no_of_Fixings + " ");

                PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumService", 4L, "");
                if (string.Compare("YES", "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("Service Function Called" + "AccumulatorPriceCalculator");
                }

                // Matching is case-insensitive through ToUpper. Any model other than BLACKSCHOLES,
                // including an empty string, takes the default branch, which makes the same call
                // as VANNAVOLGA. A null PricingModel throws here and is wrapped by the catch
                // below.
                switch (PricingModel.ToUpper())
                {

                    case "BLACKSCHOLES":
                        {
                            // The argument order differs from the entry point's own parameter
                            // list: BuySell moves to fourth place and yearBasis follows
                            // investmentCurrency. Check each position against the callee's
                            // signature before reordering anything.
                            OutputString = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair, BuySell, conversionRate, referenceRate, KI_barrierRate, KO_barrier, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, EntityID, no_of_Fixings, KI_Type, Gauranteed, yearBasis);
                            break;
                        }
                    case "VANNAVOLGA":
                        {
                            OutputString = UnfundedAccumulatorVannaVolgaPrice(SoftTenorCode, currentDate, assetPair, BuySell, conversionRate, referenceRate, KI_barrierRate, KO_barrier, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, EntityID, no_of_Fixings, KI_Type, Gauranteed, yearBasis);
                            break;
                        }
                    default:
                        {
                            OutputString = UnfundedAccumulatorVannaVolgaPrice(SoftTenorCode, currentDate, assetPair, BuySell, conversionRate, referenceRate, KI_barrierRate, KO_barrier, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, EntityID, no_of_Fixings, KI_Type, Gauranteed, yearBasis);
                            break;

                        }


                }


                // Logs the pricer's string exactly as returned, including an empty string when no
                // fixing rows were produced.
                objLog.WriteLog(Core_Log.LogType.Debug_Log, " in GetUnfundedAccumulatorPrice= " + OutputString);
                return OutputString;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the original exception travels inside the
                // PelroRioServiceException thrown next.
                objLog.WriteLog(Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Labels one fixing row (iRow out of rowCount) with an option type string. Through the ref
        /// parameters it also sets buySellMultiplier to -1 or +1 and leverageRatioModified to 1,
        /// leverageRatio or leverageRatio - 1. The rows are split into halves for "NO", "" and
        /// "E-102", and into thirds for "E-112". In each segment, the first guaranteedPeriod rows
        /// get plain CALL/PUT-style labels and the rest get barrier labels. An unmatched KIStyle
        /// returns an empty string and leaves both ref outputs untouched. leverageRatio itself is
        /// only read.
        /// </summary>
        private string GetFXAOptionType(string KIStyle, int iRow, double rowCount, string clientDirection, int guaranteedPeriod, ref double leverageRatio, ref int buySellMultiplier, ref double leverageRatioModified)
        {
            string AuctionOptionType = string.Empty;
            // Always 1, so every multiplier below is exactly -1 or +1.
            int unAuctionOption = 1;
            string UseGuarantee = "NO";
            try
            {


                // A guarantee is in force whenever the period is positive; zero or a negative
                // period means every row gets a barrier type.
                if (guaranteedPeriod > 0)
                {
                    UseGuarantee = "YES";

                }
                else
                {
                    UseGuarantee = "NO";
                }


                // Only "BUY" in any letter case takes this branch; every other value, including
                // "SELL" or an empty string, takes the mirrored branch below. A null
                // clientDirection throws.
                if (clientDirection.ToUpper() == "BUY")


                {
                    // An empty KIStyle is handled the same as "NO".
                    switch (KIStyle.ToUpper())
                    {
                        case "NO":
                        case "":

                            // A row gets a barrier type when there is no guarantee, or when it
                            // lies past the first guaranteedPeriod rows of its half. Example with
                            // rowCount 12 and guaranteedPeriod 2: rows 0 and 1 are guaranteed,
                            // rows 2 to 5 are barrier rows, rows 6 and 7 are guaranteed, and rows
                            // 8 to 11 are barrier rows.
                            if ((UseGuarantee.ToUpper() == "NO") || (iRow > guaranteedPeriod - 1
                                                                           && ((iRow < rowCount / 2) || (iRow > (rowCount / 2 + guaranteedPeriod - 1)))))
                            {
                                // rowCount is a double, so the midpoint is not rounded. With
                                // rowCount 11 the midpoint is 5.5, rows 0 to 5 fall in the first
                                // half and rows 6 to 10 in the second.
                                if (iRow < rowCount / 2)
                                {
                                    // First-half rows carry sign -1 and unit leverage. Second-half
                                    // rows carry sign +1 and the full leverageRatio.
                                    AuctionOptionType = "UAOC";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "UAOP";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }
                            else
                            {
                                // Guaranteed rows keep the same half split, signs and leverage as
                                // barrier rows; only the labels change to plain CALL and PUT.
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "CALL";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "PUT";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }

                            break;

                        // Same row split and weights as "NO". Only the second-half labels differ:
                        // RKIKOP for barrier rows and DAIP for guaranteed rows.
                        case "E-102":

                            if ((UseGuarantee.ToUpper() == "NO") || (iRow > guaranteedPeriod - 1
                                                                           && ((iRow < rowCount / 2) || (iRow > (rowCount / 2 + guaranteedPeriod - 1)))))
                            {
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "UAOC";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "RKIKOP";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }
                            else
                            {
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "CALL";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "DAIP";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }

                            break;

                        case "E-112":
                            // The same guarantee test is applied per third. Because && binds
                            // tighter than ||, the middle clause reads (past the middle third's
                            // guarantee AND before 2/3). Example with rowCount 12 and
                            // guaranteedPeriod 2: rows 0–1, 4–5 and 8–9 are guaranteed, and rows
                            // 2–3, 6–7 and 10–11 are barrier rows.
                            if ((UseGuarantee.ToUpper() == "NO") || (iRow > guaranteedPeriod - 1
                                                                           && ((iRow < rowCount / 3) || (iRow > (rowCount / 3 + guaranteedPeriod - 1) && iRow < 2 * (rowCount / 3)
                                                                            || (iRow > (2 * rowCount / 3 + guaranteedPeriod - 1))))))
                            {
                                // With rowCount 12 the thirds are rows 0–3, 4–7 and 8–11. If
                                // rowCount is not a multiple of 3, the boundaries are fractional
                                // and a row goes to the lower third whenever it is below the
                                // boundary.
                                if (iRow < (rowCount / 3))
                                {
                                    AuctionOptionType = "UAOC";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else if (iRow >= (rowCount / 3) && iRow < 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "RKIKOP";
                                    buySellMultiplier = unAuctionOption * 1;
                                    // The middle third is weighted by leverageRatio - 1; both
                                    // outer thirds use 1. Example: leverageRatio 2 gives weights
                                    // 1, 1 and 1 across the three thirds.
                                    leverageRatioModified = leverageRatio - 1;
                                }
                                else if (iRow >= 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "UAOP";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = 1;
                                }

                            }

                            else
                            {
                                // Guaranteed rows in each third keep that third's sign and weight,
                                // with the labels CALL, DAIP and PUT.
                                if (iRow < (rowCount / 3))
                                {
                                    AuctionOptionType = "CALL";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else if (iRow >= (rowCount / 3) && iRow < 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "DAIP";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio - 1;
                                }
                                else if (iRow >= 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "PUT";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = 1;
                                }
                            }

                            break;
                    }


                }


                else


                {
                    // The sell side mirrors the buy side. The first segment uses put-style labels
                    // with sign -1, the last segment uses call-style labels with sign +1, and the
                    // leverage weights follow the same pattern.
                    switch (KIStyle.ToUpper())
                    {
                        case "NO":
                        case "":

                            if ((UseGuarantee.ToUpper() == "NO") || (iRow > guaranteedPeriod - 1
                                                                          && ((iRow < rowCount / 2) || (iRow > (rowCount / 2 + guaranteedPeriod - 1)))))
                            {
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "DAOP";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "DAOC";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }
                            else
                            {
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "PUT";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "CALL";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }

                            break;

                        // E-102 sell rows use RKIKOC for second-half barrier rows and UAIC for
                        // second-half guaranteed rows.
                        case "E-102":
                            if ((UseGuarantee.ToUpper() == "NO") || (iRow > guaranteedPeriod - 1
                                                                          && ((iRow < rowCount / 2) || (iRow > (rowCount / 2 + guaranteedPeriod - 1)))))
                            {
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "DAOP";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "RKIKOC";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }
                            else
                            {
                                if (iRow < rowCount / 2)
                                {
                                    AuctionOptionType = "PUT";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else
                                {
                                    AuctionOptionType = "UAIC";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio;
                                }
                            }

                            break;

                        // Same thirds and guarantee test as the buy-side E-112 case. The labels
                        // are DAOP, RKIKOC and DAOC for barrier rows, and PUT, UAIC and CALL for
                        // guaranteed rows.
                        case "E-112":
                            if ((UseGuarantee.ToUpper() == "NO") || (iRow > guaranteedPeriod - 1
                                                                        && ((iRow < rowCount / 3) || (iRow > (rowCount / 3 + guaranteedPeriod - 1) && iRow < 2 * (rowCount / 3)
                                                                         || (iRow > (2 * rowCount / 3 + guaranteedPeriod - 1))))))
                            {
                                if (iRow < (rowCount / 3))
                                {
                                    AuctionOptionType = "DAOP";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else if (iRow >= (rowCount / 3) && iRow < 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "RKIKOC";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio - 1;
                                }
                                else if (iRow >= 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "DAOC";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = 1;
                                }
                            }
                            else
                            {
                                if (iRow < (rowCount / 3))
                                {
                                    AuctionOptionType = "PUT";
                                    buySellMultiplier = unAuctionOption * -1;
                                    leverageRatioModified = 1;

                                }
                                else if (iRow >= (rowCount / 3) && iRow < 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "UAIC";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = leverageRatio - 1;
                                }
                                else if (iRow >= 2 * (rowCount / 3))
                                {
                                    AuctionOptionType = "CALL";
                                    buySellMultiplier = unAuctionOption * 1;
                                    leverageRatioModified = 1;
                                }
                            }
                            break;
                    }
                }

                // An empty string here means KIStyle matched no case.
                return AuctionOptionType;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Black-Scholes price of an unfunded accumulator, returned as "price;vol;rf;rd". Only the
        /// first no_of_Fixings schedule rows are priced. Each row contributes (call − leverage ×
        /// put), where both legs are sized at TotalInvAmount divided by the row count, and is
        /// discounted with that row's domestic rate. The sum is divided by TotalInvAmount,
        /// converted by one of the two rates and sign-flipped for sells. The parameter named
        /// leverage is the multiplier on the put leg, and guaranteedperiod counts the leading rows
        /// priced as vanilla options.
        /// </summary>
        public string UnfundedAccumulatorBlackScholesPrice(string SoftTenorCode, string currentDate, string assetPair, string buySell, string conversionRate, string referenceRate, string barrierRate, string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis, string TotalInvAmount, string EntityID, string no_of_Fixings, string leverage, string guaranteedperiod)
        {
            vanna_volga_functions oVannaVolgaFunctions = new vanna_volga_functions();
            // The pair is split into its left and right currency codes through oAssetFunctions.
            // These codes drive the holiday calendars, the curve lookups and the final currency
            // scaling.
            string currencyPairLeft = oAssetFunctions.GetLeftAsset(assetPair), currencyPairRight = oAssetFunctions.GetRightAsset(assetPair);

            // Blank or whitespace leverage defaults to 1, so the put leg is taken once.
            if (string.IsNullOrEmpty(leverage) || string.IsNullOrWhiteSpace(leverage))
            {
                leverage = "1";
            }

            // A blank guaranteed period defaults to 0, so every row is priced with the barrier
            // option types.
            if (string.IsNullOrWhiteSpace(guaranteedperiod) || string.IsNullOrEmpty(guaranteedperiod))
            {
                guaranteedperiod = "0";
            }
            double HardTenor = 0;


            // getHardTenor converts SoftTenorCode into a business-day count, returned through the
            // ref argument.
            getHardTenor(currentDate, SoftTenorCode, ref HardTenor);

            DateTime sDate = new DateTime();
            sDate = Convert.ToDateTime(currentDate);


            DateTime mDate = new DateTime();
            string StartDate = "";
            // StartDate is one business day after currentDate on the left, right and USD
            // calendars. The maturity is that date moved by HardTenor business days and then by a
            // further 20.
            StartDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(sDate), "1", currencyPairLeft + "," + currencyPairRight + ",USD")).ToString();
            mDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(StartDate), HardTenor.ToString(), currencyPairRight + "," + currencyPairLeft + ",USD"));
            mDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(mDate), "20", currencyPairRight + "," + currencyPairLeft + ",USD"));

            string GeneratedScheduleCSV = string.Empty;
            // The returned string is semicolon-separated. Its fields 0 and 2 are later used as the
            // start and end dates of the payment schedule.
            GeneratedScheduleCSV = oDBFunctions.GenerateScheduleCSV(StartDate, mDate.ToString(), settlementFrequency, fixingFrequency, currencyPairLeft + "|" + currencyPairRight + "|USD", currencyPairLeft + "|" + currencyPairRight + "|USD", currencyPairLeft + "|" + currencyPairRight + "|USD");

            bool allCalculationsPerformedInternally = false;

            string AccumulatorOptionType = "ACCUMULATOR";
            double MTM = 0;
            string paymentSchedule = null;

            DataTable CalculatedScheduleDataSet = new DataTable();
            DataTable RiskDataSet = new DataTable();
            double OutputValue = 0;

            // Everything before this try runs unguarded. Failures in the date and schedule steps
            // above reach the caller without this method's error log.
            try
            {
                // The converted value is discarded. The only effect is that an unparseable
                // yearBasis throws here and is reported through the catch.
                if (!(string.IsNullOrEmpty(yearBasis)))
                {
                    Convert.ToDouble(yearBasis);
                }

                // Both converted dates are discarded. These calls throw if field 0 or field 2 of
                // the schedule string is not a usable date for the investment currency.
                Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(GeneratedScheduleCSV.Split(Convert.ToChar(";"))[0], investmentCurrency));
                Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(GeneratedScheduleCSV.Split(Convert.ToChar(";"))[2], investmentCurrency));
                // A second schedule is built between the same two dates, with settlement frequency
                // used for both frequencies and the investment currency used for every calendar.
                paymentSchedule = oDBFunctions.GenerateScheduleCSV(GeneratedScheduleCSV.Split(Convert.ToChar(";"))[0], GeneratedScheduleCSV.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                CalculatedScheduleDataSet = oScheduleGeneration.GenerateScheduleFromCSV(paymentSchedule).ToDataTable();


                CalculatedScheduleDataSet = oScheduleFunctions.GetAccumulatorMTMSchedule(CalculatedScheduleDataSet, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));
                DataTable FXFPAccumulatorDataSet = new DataTable();
                // buySell is passed here before the blank-to-BUY default below is applied. A blank
                // direction therefore reaches the schedule call unchanged.
                FXFPAccumulatorDataSet = oScheduleFunctions.GetFXFPAccumulatorSchedule(GeneratedScheduleCSV, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)), AccumulatorOptionType, buySell, 1, 0, "N", 0);

                var TotalScheduleDataSet = oScheduleGeneration.GenerateScheduleFromCSV(GeneratedScheduleCSV).ToDataTable();


                // The result is discarded; a non-numeric TotalInvAmount throws here.
                Convert.ToDouble(TotalInvAmount);
                int N = Convert.ToInt32(no_of_Fixings);
                // N comes from no_of_Fixings and must parse as an integer.
                FXFPAccumulatorDataSet = SelectTopDataRow(FXFPAccumulatorDataSet, N);
                // Each row's notional is the total divided by the retained row count. Example:
                // 1,000,000 over 12 fixings gives 83,333.33 for both legs. With zero rows this
                // division yields Infinity or NaN, but the empty-row branch below returns before
                // either value is used.
                double KI_amount = Convert.ToDouble(TotalInvAmount) / FXFPAccumulatorDataSet.Rows.Count;
                double KO_amount = Convert.ToDouble(TotalInvAmount) / FXFPAccumulatorDataSet.Rows.Count;

                // The default applies only to the pricing loop and the final sign flip.
                if (string.IsNullOrWhiteSpace(buySell) || string.IsNullOrEmpty(buySell))
                {
                    buySell = "BUY";
                }

                //// Calculate Premium
                if (FXFPAccumulatorDataSet.Rows.Count > 0)
                {
                    // Setting this flag to true means the pricing block below always runs whenever
                    // rows exist.
                    allCalculationsPerformedInternally = true;

                    string CMLS = "NO";

                    // Each row of the volatility table supplies an "ATM Vol" quote and its
                    // "Maturity"; these become the spline's y and x points.
                    DataTable VolDF = oDBFunctions.GetFXVolFromDB_onConfig(assetPair, CMLS, "");

                    double[] VolatilitySurface = new double[VolDF.Rows.Count];
                    int[] VolatilityMaturity = new int[VolDF.Rows.Count];

                    for (int i = 0; i < VolDF.Rows.Count; i++)
                    {
                        VolatilitySurface[i] = Convert.ToDouble(VolDF.Rows[i]["ATM Vol"]);
                        VolatilityMaturity[i] = Convert.ToInt32(VolDF.Rows[i]["Maturity"]);
                    }

                    // The left currency's curve fills DomTenors/DomYieldCurve, and the right
                    // currency's curve fills ForwardTenors/FwdYieldCurve.
                    DataTable basedf = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(assetPair));
                    DataTable termdf = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(assetPair));
                    int[] ForwardTenors = new int[termdf.Rows.Count];
                    int[] DomTenors = new int[basedf.Rows.Count];
                    double[] FwdYieldCurve = new double[termdf.Rows.Count];
                    double[] DomYieldCurve = new double[basedf.Rows.Count];


                    for (int i = 0; i < basedf.Rows.Count; i++)
                    {
                        DomTenors[i] = Convert.ToInt32(basedf.Rows[i]["tenor"]);
                        DomYieldCurve[i] = Convert.ToDouble(basedf.Rows[i]["YCRateMid"]);
                    }

                    for (int i = 0; i < termdf.Rows.Count; i++)
                    {
                        ForwardTenors[i] = Convert.ToInt32(termdf.Rows[i]["tenor"]);
                        FwdYieldCurve[i] = Convert.ToDouble(termdf.Rows[i]["YCRateMid"]);
                    }

                    double[] TimeToMaturity = new double[FXFPAccumulatorDataSet.Rows.Count];
                    double[] Volatility = new double[FXFPAccumulatorDataSet.Rows.Count];
                    double[] ForwardRate = new double[FXFPAccumulatorDataSet.Rows.Count];
                    double[] DomesticRate = new double[FXFPAccumulatorDataSet.Rows.Count];

                    int NoOfVolatilityPoints = VolatilityMaturity.Length;

                    // For each fixing, T is calendar days to the fixing date divided by 360.
                    // Volatility is splined at T × yearBasis, and both rates are splined at T ×
                    // 360, which is back in days. Quotes are divided by 100 to become decimals.
                    // Example: a fixing 90 days away with yearBasis 365 gives T = 0.25, and the
                    // volatility is read at 91.25. Note that DomesticRate is interpolated from the
                    // right currency's curve and ForwardRate from the left currency's curve.
                    for (int i = 0; i < FXFPAccumulatorDataSet.Rows.Count; i++)
                    {
                        TimeToMaturity[i] = (Convert.ToDateTime(FXFPAccumulatorDataSet.Rows[i]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays / 360;
                        Volatility[i] = oVannaVolgaFunctions.spline(VolatilityMaturity, VolatilitySurface, NoOfVolatilityPoints, TimeToMaturity[i] * Convert.ToDouble(yearBasis), FXFPAccumulatorDataSet.Rows.Count) / 100;
                        DomesticRate[i] = oVannaVolgaFunctions.spline(ForwardTenors, FwdYieldCurve, ForwardTenors.Length, TimeToMaturity[i] * 360, FXFPAccumulatorDataSet.Rows.Count) / 100;
                        ForwardRate[i] = oVannaVolgaFunctions.spline(DomTenors, DomYieldCurve, DomTenors.Length, TimeToMaturity[i] * 360, FXFPAccumulatorDataSet.Rows.Count) / 100;
                    }

                    double vol = 0;
                    double rd = 0;
                    double rf = 0;

                    if (allCalculationsPerformedInternally)
                    {
                        for (int i = 0; i < FXFPAccumulatorDataSet.Rows.Count; i++)
                        {
                            double FXACall = 0;
                            double FXAPut = 0;
                            double FXADenominator = 0;
                            // The loop upper-cases buySell, so "buy" and "Buy" both price as a buy
                            // here.
                            if (buySell.ToUpper() == "BUY")
                            {
                                // The first guaranteedperiod rows are priced as plain vanillas,
                                // and later rows as barrier options. In the barrier branch, the
                                // last numeric argument becomes 0.25 × referenceRate instead of
                                // referenceRate.
                                if (i < Convert.ToInt32(guaranteedperiod))
                                {

                                    // The call leg is sized by KI_amount and the put leg by
                                    // KO_amount; both amounts equal the per-row notional.
                                    FXACall = oVannaVolgaFunctions.premium("Vanilla Call", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate), "") * KI_amount;

                                    FXAPut = oVannaVolgaFunctions.premium("Vanilla Put", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate), "") * KO_amount;
                                }



                                else
                                {
                                    FXACall = oVannaVolgaFunctions.premium("Reverse UAOC", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), 0.25 * (Convert.ToDouble(referenceRate)), "") * KI_amount;

                                    FXAPut = oVannaVolgaFunctions.premium("Standard UAOP", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), 0.25 * (Convert.ToDouble(referenceRate)), "") * KO_amount;
                                }


                                // The put leg is multiplied by leverage and subtracted, and the
                                // result is discounted at the row's DomesticRate. Example: call
                                // 1,000, put 800, leverage 2, rate 0.02, T 0.25 gives (1,000 −
                                // 1,600) × e^−0.005 ≈ −597.0.
                                FXADenominator = (FXACall - Convert.ToDouble(leverage) * FXAPut) * Math.Exp(-DomesticRate[i] * TimeToMaturity[i]);

                                MTM = MTM + FXADenominator;
                            }

                            else
                            {

                                // On the sell side the legs swap roles. FXACall holds a put and
                                // FXAPut holds a call, and the barrier rows use Standard DAOP and
                                // Reverse DAOC.
                                if (i < Convert.ToInt32(guaranteedperiod))
                                {

                                    FXACall = oVannaVolgaFunctions.premium("Vanilla Put", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate), "") * KI_amount;

                                    FXAPut = oVannaVolgaFunctions.premium("Vanilla Call", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate), "") * KO_amount;
                                }
                                else
                                {
                                    FXACall = oVannaVolgaFunctions.premium("Standard DAOP", Convert.ToDouble(referenceRate), DomesticRate[i],
                                    ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), 0.25 * (Convert.ToDouble(referenceRate)), "") * KI_amount;

                                    FXAPut = oVannaVolgaFunctions.premium("Reverse DAOC", Convert.ToDouble(referenceRate), DomesticRate[i],
                                   ForwardRate[i], Convert.ToDouble(conversionRate), TimeToMaturity[i], Volatility[i], Convert.ToDouble(barrierRate), 0.25 * (Convert.ToDouble(referenceRate)), "") * KO_amount;
                                }


                                // Same discounting and accumulation as the buy branch, so both
                                // directions add to the single running MTM.
                                FXADenominator = (FXACall - Convert.ToDouble(leverage) * FXAPut) * Math.Exp(-DomesticRate[i] * TimeToMaturity[i]);
                                MTM = MTM + FXADenominator;
                            }

                            // These values are overwritten on every pass. The string reports the
                            // volatility and rates of the last priced row, converted back to
                            // percent.
                            vol = Volatility[i] * 100;
                            rf = ForwardRate[i] * 100;
                            rd = DomesticRate[i] * 100;
                        }

                        // The summed value is expressed per unit of invested amount. Example: an
                        // MTM of −12,345 on 1,000,000 gives −0.012345.
                        OutputValue = (MTM / Convert.ToDouble(TotalInvAmount));
                        // A left-currency investment is divided by referenceRate and a
                        // right-currency one by conversionRate. Any other currency leaves the
                        // value unscaled.
                        if (investmentCurrency == oAssetFunctions.GetLeftAsset(assetPair))
                        {
                            OutputValue = OutputValue / Convert.ToDouble(referenceRate);
                        }

                        if (investmentCurrency == oAssetFunctions.GetRightAsset(assetPair))
                        {
                            OutputValue = OutputValue / Convert.ToDouble(conversionRate);
                        }

                        // The sign is negated for sells. This check is case-sensitive, so it
                        // matches only "Sell" or "SELL", not other spellings such as "sell".
                        if (buySell == "Sell" || buySell == "SELL")
                        {
                            OutputValue = OutputValue * -1;
                        }
                    }

                    var OutputString = new StringBuilder();
                    // The price is rounded to 4 decimal places and then multiplied by 100.
                    // Example: −0.012345 becomes −0.0123, then about −1.23. The volatility and
                    // both rates are rounded to 2 places, and the four values are joined with
                    // semicolons.
                    OutputString.Append((Math.Round(OutputValue, 4) * 100).ToString()
                           + ";" + Math.Round(vol, 2).ToString() + ";" + Math.Round(rf, 2).ToString() + ";" + Math.Round(rd, 2).ToString());


                    return OutputString.ToString();

                }
                else
                {
                    // An empty string signals that the schedule produced no fixing rows.
                    return "";
                }
            }

            catch (Exception ex)
            {
                // Logs through the objLog field assigned by the entry point. The rethrown
                // exception is a plain Exception carrying only the message.
                objLog.WriteLog(Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_BS " + ex.Message);
                throw new Exception(ex.Message);
            }

        }
        #endregion

    }
}

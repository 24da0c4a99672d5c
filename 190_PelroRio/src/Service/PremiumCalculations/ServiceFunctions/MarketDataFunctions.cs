/*
 * Gives premium calculations their market inputs: volatilities, interest rates, dividend yields,
 * correlations, FX spot, and spots and strikes adjusted for dividends. Most values come from
 * DataTables read through DatabaseFunctions and are then interpolated or discounted here. Inputs
 * holding comma-separated assets, strikes, currencies or tenors are split, so one call can serve a
 * whole basket, and the results are joined back into comma-separated strings in input order. Vol
 * and rate lookups follow one pattern: a public method fetches one asset's or currency's table,
 * then a private interpolator keys the rows in a string dictionary, returns exact hits and
 * otherwise calls MathFunctions.LinearInterpolation between the bracketing points. Correlations
 * are produced per pair in upper-triangle order by GetCorrelationFromMatrix and laid out into a
 * symmetric matrix by GetCorrelationMatrixArray or GetCorrelationMatrix, with each off-diagonal
 * value passed through GetModifiedCorrelationValue.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Data;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Maths;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// MarketDataFunctions consolidates all the functions with respect to the MarketData Integration.
    /// </summary>
    public class MarketDataFunctions
    {
        private PricingFunctions oPricingFunctions;
        /// <summary>
        /// Source of every table this class reads: dividends, vol surfaces, rate curves, index
        /// history, correlation tables and daily schedules.
        /// </summary>
        private DatabaseFunctions oDBFunctions;
        /// <summary>
        /// Used only by GetIndexValue to resolve the entity's business date; unlike the other
        /// collaborators, it is created by the constructor rather than passed in.
        /// </summary>
        private UtilityFunctions oUtilityFunctions;
        /// <summary>
        /// Splits a currency or asset pair into left and right legs, and supplies the counterpart
        /// asset for GetAssetPair.
        /// </summary>
        private AssetFunctions oAsset;
        /// <summary>
        /// Supplies the per-entity vol type that GetVolatility checks for "TWOWAY" to decide
        /// between bid/ask and mid volatility.
        /// </summary>
        private ConfigurationFunctions oConfigs;
        /// <summary>
        /// Its LinearInterpolation is the single interpolation routine behind correlation,
        /// volatility and interest-rate lookups; it takes the two x values, the two y values and
        /// the target x as strings.
        /// </summary>
        private MathFunctions oMathFunctions;
        /// <summary>
        /// Used only by the BVM-adjusted spot and strike methods, to move the maturity date and to
        /// count daily fixings between two dates.
        /// </summary>
        private PelroRio.Services.ScheduleGeneration.ScheduleGeneration oScheduleGeneration;
        #region Constructor
        /// <summary>
        /// Constructor for MarketDataFunctions
        /// </summary>
        /// <param name="_oDBFunctions">Reference to DatabaseFunctions</param>
        /// <param name="_oPricingFunctions">Reference to PricingFunctions</param>
        /// <param name="_oConfigs">Reference to ConfigurationFunctions</param>
        /// <param name="_oAsset">Reference to AssetFunctions</param>
        /// <param name="_oMathFunctions">Reference to MathFunctions</param>
        public MarketDataFunctions(DatabaseFunctions _oDBFunctions, PricingFunctions _oPricingFunctions, ConfigurationFunctions _oConfigs, AssetFunctions _oAsset, MathFunctions _oMathFunctions, PelroRio.Services.ScheduleGeneration.ScheduleGeneration _oScheduleGeneration)
        {
            #region ListingReferences

            oPricingFunctions = _oPricingFunctions;
            oDBFunctions = _oDBFunctions;
            oConfigs = _oConfigs;
            oMathFunctions = _oMathFunctions;
            // A fresh UtilityFunctions per instance, so no utility state is shared with the
            // caller.
            oUtilityFunctions = new UtilityFunctions();
            oAsset = _oAsset;
            oScheduleGeneration = _oScheduleGeneration;
            #endregion
        }
        #endregion
        /// <summary>
        /// for getting asset pair with respect to client direction
        /// </summary>
        /// <param name="asset">asset for which the asset pair is to be fetched</param>
        /// <returns>concatenated string of asset and it's pair with respect to the client's direcitong</returns>
        public string GetAssetPair(string asset)
        {
            try
            {
                // Joins the input asset and the counterpart returned by AssetFunctions with " - ";
                // for asset "X" and counterpart "Y" the result is "X - Y".
                return asset + " - " + oAsset.GetAssetPair(asset);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Gets the FX Market data for the inputed asset
        /// </summary>
        /// <param name="AP_Mode">Access mode for the Authentication from MarketData</param>
        /// <param name="AP_Password">MarketData Login password</param>
        /// <param name="AP_Path">path for fetching Authentication</param>
        /// <param name="AP_User">MarketData Username </param>
        /// <param name="clientDirection">whether pair is with respect to client's direction</param>
        /// <param name="VolqueryRequestID1">Reuest ID1</param>
        /// <param name="VolqueryRequestID2">Reuest ID2</param>
        /// <param name="VolqueryRequestID3">Reuest ID3</param>
        /// <param name="inputActivateFlag">Activation flag </param>
        /// <param name="inputBidAsk_ATMVol_Spread">Bid ask ATM vol spread </param>
        /// <param name="inputCcy1Basis">Left currency basis </param>
        /// <param name="inputCcy2Basis">Right currency basis</param>
        /// <param name="inputCcyPair">Asset or asset pair </param>
        /// <param name="inputCPFlag">Call/Put Flag </param>
        /// <param name="inputExpiryDays">Expiry days </param>
        /// <param name="inputFixing_Days">Fixing Days </param>
        /// <param name="inputForward_Days">Forward Days </param>
        /// <param name="inputInterpolationMethod">Interpolation method</param>
        /// <param name="inputIR_Interpolation_Method">Interpolation method for interest rate</param>
        /// <param name="inputIR1">Left currency interests rate</param>
        /// <param name="inputIR2">Right currency interest rate</param>
        /// <param name="inputMisc1">Misc group </param>
        /// <param name="inputMisc2">Misc 2</param>
        /// <param name="inputSDFlag">Standard deviation flag</param>
        /// <param name="inputSDValue">Standard deviation value</param>
        /// <param name="inputSpot">Spot value</param>
        /// <param name="inputTSDFlag">T- Standard deviation flag</param>
        /// <param name="inputVolType">Type of Volatility</param>
        /// <param name="LogFile">Path for log file</param>
        /// <param name="Rate_Interpolation_Basis">Interpolation basis</param>
        /// <param name="SS_IP">SS_IP</param>
        /// <param name="SS_OS">SS_OS</param>
        /// <param name="SS_Time">SS_Time</param>
        /// <param name="StrikeCount">Strike Count</param>
        /// <param name="EntityID">ID for Trade Entity</param>
        /// <param name="optionType">Option Type</param>
        /// <param name="volatility">Volatility value</param>
        /// <param name="interestRate1">left currency interest rate</param>
        /// <param name="interestRate2">right currency interest rate</param>
        /// <returns>true or false depending on the integration with MarketData</returns>
        public bool GetFXMarketData(string AP_Mode, string AP_Password, string AP_Path, string AP_User,
                                            string clientDirection, string VolqueryRequestID1, string VolqueryRequestID2,
                                            string VolqueryRequestID3, string inputActivateFlag,
                                            string inputBidAsk_ATMVol_Spread, double inputCcy1Basis,
                                            double inputCcy2Basis, string inputCcyPair, string inputCPFlag,
                                            double inputExpiryDays, double[] inputFixing_Days, double[] inputForward_Days,
                                            string inputInterpolationMethod, string inputIR_Interpolation_Method,
                                            double[] inputIR1, double[] inputIR2, double inputMisc1, double[] inputMisc2,
                                            string inputSDFlag, double[] inputSDValue, double inputSpot,
                                            string inputTSDFlag, string inputVolType, string LogFile,
                                            double Rate_Interpolation_Basis, string SS_IP, string SS_OS, string SS_Time,
                                            double StrikeCount, int EntityID ,string optionType, double[] volatility,
                                            double[] interestRate1, double[] interestRate2)
        {
            try
            {
                // Proceeds only when there are at least as many volatility entries as fixing days;
                // otherwise it returns false and leaves interestRate1 and interestRate2 untouched.
                // Both rate arrays are caller-owned outputs and must be at least as long as
                // inputFixing_Days, or indexing them throws.
                if (volatility.Length >= inputFixing_Days.Length)
                {
                    for (int i = 0; i < inputFixing_Days.Length; i++)
                    {
                        // Each fixing day is rounded to int by Convert.ToInt32, which rounds
                        // halves to even (2.5 gives 2, 3.5 gives 4). interestRate1 takes the left
                        // leg of the pair and interestRate2 the right leg, slot for slot with the
                        // fixing days.
                        interestRate1[i] = GetFXInterestRate(System.Convert.ToInt32(inputFixing_Days[i]), oAsset.GetLeftAsset(inputCcyPair));
                        interestRate2[i] = GetFXInterestRate(System.Convert.ToInt32(inputFixing_Days[i]), oAsset.GetRightAsset(inputCcyPair));
                    }
                    // True means the output arrays have been filled for every fixing day; nothing
                    // else of the many inputs is read.
                    return true;
                }
                return false;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Gets the EQ Market data for the inputed asset
        /// </summary>
        /// <param name="AP_Mode">Access mode for the Authentication from MarketData</param>
        /// <param name="AP_Password">MarketData Login password</param>
        /// <param name="AP_Path">path for fetching Authentication</param>
        /// <param name="AP_User">MarketData Username </param>
        /// <param name="clientDirection">whether pair is with respect to client's direction</param>
        /// <param name="VolqueryRequestID1">Reuest ID1</param>
        /// <param name="VolqueryRequestID2">Reuest ID2</param>
        /// <param name="VolqueryRequestID3">Reuest ID3</param>
        /// <param name="inputActivateFlag">Activation flag </param>
        /// <param name="inputBidAsk_ATMVol_Spread">Bid ask ATM vol spread </param>
        /// <param name="inputCcy1Basis">Left currency basis </param>
        /// <param name="inputCcy2Basis">Right currency basis</param>
        /// <param name="inputCcyPair">Asset or asset pair </param>
        /// <param name="inputCPFlag">Call/Put Flag </param>
        /// <param name="inputExpiryDays">Expiry days </param>
        /// <param name="inputFixing_Days">Fixing Days </param>
        /// <param name="inputForward_Days">Forward Days </param>
        /// <param name="inputInterpolationMethod">Interpolation method</param>
        /// <param name="inputIR_Interpolation_Method">Interpolation method for interest rate</param>
        /// <param name="inputIR1">Left currency interests rate</param>
        /// <param name="inputIR2">Right currency interest rate</param>
        /// <param name="inputMisc1">Misc group </param>
        /// <param name="inputMisc2">Misc 2</param>
        /// <param name="inputSDFlag">Standard deviation flag</param>
        /// <param name="inputSDValue">Standard deviation value</param>
        /// <param name="inputSpot">Spot value</param>
        /// <param name="inputTSDFlag">T- Standard deviation flag</param>
        /// <param name="inputVolType">Type of Volatility</param>
        /// <param name="LogFile">Path for log file</param>
        /// <param name="Rate_Interpolation_Basis">Interpolation basis</param>
        /// <param name="SS_IP">SS_IP</param>
        /// <param name="SS_OS">SS_OS</param>
        /// <param name="SS_Time">SS_Time</param>
        /// <param name="StrikeCount">Strike Count</param>
        /// <param name="EntityID">ID for Trade Entity</param>
        /// <param name="optionType">Option Type</param>
        /// <param name="previousPrice">previous close price</param>
        /// <param name="startDate">date when fetching dividend</param>
        /// <param name="fixingDate">date till when fetchig dividend</param>
        /// <param name="volatility">Volatility value</param>
        /// <param name="interestRate1">left currency interest rate</param>
        /// <param name="interestRate2">right currency interest rate</param>
        /// <returns>true or false depending on the integration with MarketData</returns>
        public bool GetEQMarketData(string AP_Mode, string AP_Password, string AP_Path, string AP_User,
                                            string clientDirection, string VolqueryRequestID1, string VolqueryRequestID2,
                                            string VolqueryRequestID3, string inputActivateFlag,
                                            string inputBidAsk_ATMVol_Spread, double inputCcy1Basis,
                                            double inputCcy2Basis, string inputCcyPair, string inputCPFlag,
                                            double inputExpiryDays, double[] inputFixing_Days, double[] inputForward_Days,
                                            string inputInterpolationMethod, string inputIR_Interpolation_Method,
                                            double[] inputIR1, double[] inputIR2, double inputMisc1, double[] inputMisc2,
                                            string inputSDFlag, double[] inputSDValue, double inputSpot,
                                            string inputTSDFlag, string inputVolType, string LogFile,
                                            double Rate_Interpolation_Basis, string SS_IP, string SS_OS, string SS_Time,
                                            double StrikeCount, int EntityID, string optionType, double previousPrice,
                                            DateTime[] startDate, DateTime[] fixingDate, double[] volatility,
                                            double[] interestRate1, double[] interestRate2)
        {
            try
            {
                // Same length gate as the FX version: false with the outputs untouched when
                // volatility is shorter than inputFixing_Days. startDate and fixingDate must have
                // a slot for each fixing day as well.
                if (volatility.Length >= inputFixing_Days.Length)
                {
                    for (int i = 0; i < inputFixing_Days.Length; i++)
                    {
                        // The right leg's rate is filled first because the next step reads
                        // interestRate2[i] as the discount rate for the left leg's dividends;
                        // swapping the two statements would discount with the previous contents of
                        // that slot.
                        interestRate2[i] = GetFXInterestRate(System.Convert.ToInt32(inputFixing_Days[i]),
                                                        oAsset.GetRightAsset(inputCcyPair));
                        // The left leg's "rate" is its dividend yield over
                        // startDate[i]..fixingDate[i], discounted on a 365-day basis at the right
                        // leg's rate and divided by previousPrice; the whole pair string is passed
                        // as the investment currency.
                        interestRate1[i] = GetDividendYield(oAsset.GetLeftAsset(inputCcyPair), startDate[i],
                                                                fixingDate[i], interestRate2[i], previousPrice,
                                                                inputCcyPair);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// function to get the dividend yield for multiple assets
        /// </summary>
        /// <param name="underlying">underlying assets</param>
        /// <param name="tradeDate">start date for fetching dividends</param>
        /// <param name="maturityDate">end date till when dividends have to be fetched</param>
        /// <param name="rd">domestic currency interest rate</param>
        /// <param name="entityID">entityID for the trade</param>
        /// <param name="investmentCcy">investment currency</param>
        public string GetDividendYieldString(string underlying, DateTime tradeDate, DateTime maturityDate, string rd,
                                               int entityID,string investmentCcy)
        {
            string DividendYield = string.Empty;
            double previousPrice = 0;
            try
            {
                DatabaseFunctions oDBFunctions = new DatabaseFunctions();
                // A comma means a basket: underlying, rd and investmentCcy are split in parallel,
                // so the i-th rate and i-th currency belong to the i-th underlying, and the yields
                // are joined by commas in the same order.
                if (underlying.Contains(","))
                {
                    string[] underlyingSplit = underlying.Split(',');
                    // rd arrives in percent: "2.5,3" becomes 0.025 and 0.03 before
                    // GetDividendYield sees it.
                    string[] rdSplit = rd.Split(',');
                    string[] investmentCcySplit = investmentCcy.Split(',');

                    for (int i = 0; i < underlyingSplit.Length; i++)
                    {

                        // The previous index value is looked up with the underlying as split,
                        // without the Trim applied on the next line, and must parse as a double.
                        previousPrice = System.Convert.ToDouble(GetPreviousIndexValue(underlyingSplit[i], entityID, tradeDate.PelroRioDate()));
                        // The leading separator is skipped only for i == 0, so "A,B" yields
                        // "yA,yB" with no trailing comma. This calls the six-argument
                        // GetDividendYield, which fixes the year basis at 365.
                        DividendYield += ((i== 0) ? "" : ",") + Convert.ToString(GetDividendYield(underlyingSplit[i].Trim(), tradeDate, maturityDate,
                                                                   System.Convert.ToDouble(rdSplit[i].Trim()) / 100, previousPrice, investmentCcySplit[i]));
                    }
                }
                else
                {
                    // Single-underlying path: one previous price, one yield, returned as its
                    // default ToString text.
                    previousPrice = System.Convert.ToDouble(GetPreviousIndexValue(underlying, entityID, tradeDate.PelroRioDate()));
                        DividendYield = GetDividendYield(underlying, tradeDate, maturityDate, System.Convert.ToDouble(rd) / 100,
                                                       previousPrice, investmentCcy).ToString();
                }
                return DividendYield;
            }
            catch (Exception eX)
            {
                throw eX;
            }

        }
        /// <summary>
        /// function to get the dividend yield for each asset
        /// </summary>
        /// <param name="underlying">underlying asset</param>
        /// <param name="tradeDate">start date for fetching dividends</param>
        /// <param name="maturityDate">end date till when dividends have to be fetched</param>
        /// <param name="rd">domestic currency interest rate</param>
        /// <param name="previousPrice">previous closing price</param>
        /// <param name="investmentCcy">investment currency</param>
        /// <param name="yearBasis">no of days in a year</param>
        /// <returns>dividend yield for the specified asset as double</returns>
        public double GetDividendYield(string underlying, DateTime tradeDate, DateTime maturityDate, double rd,
                                       double previousPrice, string investmentCcy,double yearBasis)
        {
            try
            {
                double TotalDividendAmount = 0;
                double DividendYield = 0;
                int DividendDaysTillMaturity = 0;
                double DividendAmount = 0;
                double yield = 0.0;
                decimal expo;
                expo = 0.0m;

                DataTable oDTDividend = new DataTable();
                DataTable oDTIndexHistory = new DataTable();

                int days = (maturityDate - tradeDate).Days;

                // The underlying is upper-cased and trimmed before the dividend lookup, so "  abc
                // " and "ABC" hit the same rows.
                oDTDividend = oDBFunctions.GetEquityDividend(underlying.ToUpper().TrimEnd(' ').TrimStart(' '), tradeDate,
                                                                maturityDate,investmentCcy);

                // With no dividend rows the yield is 0 and previousPrice is never read.
                if (oDTDividend.Rows.Count > 0)
                {
                    for (int i = 0; i <= oDTDividend.Rows.Count - 1; i++)
                    {
                        // Only rows whose DividendType reads "ACTUAL" in any case contribute; each
                        // is discounted at annual compounding, amount / (1 + rd)^(daysTillMaturity
                        // / yearBasis), and the absolute amount is used, so negative amounts count
                        // as positive.
                        if (oDTDividend.Rows[i]["DividendType"].ToString().ToUpper() == "ACTUAL")
                        {
                            DividendDaysTillMaturity =Convert.ToInt32(oDTDividend.Rows[i]["DividendDaysTillMaturity"]);
                            DividendAmount=Convert.ToDouble(oDTDividend.Rows[i]["NDR_Dividend_Amt"]);
                            double Rate = 1.00 + rd;
                        
                            // The exponent is computed in decimal and converted back to double.
                            // Example: 182 days with yearBasis 365 gives 0.49863; with rd 0.05,
                            // 1.05^0.49863 ≈ 1.02463, so a 2.0 dividend adds 2.0 / 1.02463 ≈
                            // 1.9519.
                            expo = Convert.ToDecimal(DividendDaysTillMaturity)/Convert.ToDecimal(yearBasis);
                            yield = Math.Pow(Rate, Convert.ToDouble(expo)); 
                            TotalDividendAmount += Math.Abs(DividendAmount) / yield ;
                        }
                        else
                        {
                            // A row that is not ACTUAL sets the running total back to zero, so
                            // only ACTUAL rows after the last non-ACTUAL row in table order end up
                            // in the result.
                            TotalDividendAmount = 0;
                        }
                    }

                    // The yield is the discounted total over previousPrice: 1.9519 / 100 ≈
                    // 0.019519. A previousPrice of 0 gives an infinite or NaN double rather than
                    // an exception.
                    DividendYield = TotalDividendAmount / previousPrice;
                }
                else
                {
                    DividendYield = 0;
                }

                return DividendYield;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// function to get the dividend yield for each asset
        /// </summary>
        /// <param name="underlying">underlying asset</param>
        /// <param name="tradeDate">start date for fetching dividends</param>
        /// <param name="maturityDate">end date till when dividends have to be fetched</param>
        /// <param name="rd">domestic currency interest rate</param>
        /// <param name="previousPrice">previous closing price</param>
        /// <param name="investmentCcy">investment currency</param>
        /// <returns>dividend yield for the specified asset as double</returns>
        public double GetDividendYield(string underlying, DateTime tradeDate, DateTime maturityDate, double rd,
                                       double previousPrice, string investmentCcy)
        {
            try
            {
                double TotalDividendAmount = 0;
                double DividendYield = 0;
                int DividendDaysTillMaturity = 0;
                double DividendAmount = 0;
                double yield = 0.0;
                decimal expo;
                expo = 0.0m;

                DataTable oDTDividend = new DataTable();
                DataTable oDTIndexHistory = new DataTable();

                int days = (maturityDate - tradeDate).Days;

                // Same lookup and normalisation as the overload that takes yearBasis; the
                // difference is the fixed 365 in the exponent below.
                oDTDividend = oDBFunctions.GetEquityDividend(underlying.ToUpper().TrimEnd(' ').TrimStart(' '), tradeDate,
                                                                maturityDate,investmentCcy);

                if (oDTDividend.Rows.Count > 0)
                {
                    for (int i = 0; i <= oDTDividend.Rows.Count - 1; i++)
                    {
                        // Only ACTUAL rows add their absolute amount discounted by (1 + rd)^(days
                        // / 365); any other row type clears the total accumulated so far.
                        if (oDTDividend.Rows[i]["DividendType"].ToString().ToUpper() == "ACTUAL")
                        {
                            DividendDaysTillMaturity =
                                Convert.ToInt32(oDTDividend.Rows[i]["DividendDaysTillMaturity"]);
                            DividendAmount = Convert.ToDouble(oDTDividend.Rows[i]["NDR_Dividend_Amt"]);
                            double Rate = 1.00 + rd;
                            // 365 stands in for yearBasis: 73 days gives an exponent of 0.2, and
                            // with rd 0.05 a dividend of 1.0 is divided by 1.05^0.2 ≈ 1.00981.
                            expo = Convert.ToDecimal(DividendDaysTillMaturity)/new decimal(365);
                            yield = Math.Pow(Rate, Convert.ToDouble(expo)); 
                            TotalDividendAmount += Math.Abs(DividendAmount) / yield ;
                        }
                        else
                        {
                            TotalDividendAmount = 0;
                        }
                    }

                    // Result is total present value over previousPrice, or 0 when the table had no
                    // rows.
                    DividendYield = TotalDividendAmount / previousPrice;
                }
                else
                {
                    DividendYield = 0;
                }

                return DividendYield;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Gets the Volatility for a certain 
        /// </summary>
        /// <param name="BuySell">Buy/Sell</param>
        /// <param name="OptionType">Option Type: Call/Put</param>
        /// <param name="BidVol">Bid Volatility Array</param>
        /// <param name="AskVol">Ask Volatility Array</param>
        /// <param name="MidVol">Mid Volatility Array</param>
        /// <param name="ATMVol">ATM Volatility Array</param>
        /// <param name="EntityID">Entity ID</param>
        /// <returns>The Volatility Array based on the input parameters</returns>
        public double[] GetVolatility(string BuySell, string OptionType, double[] BidVol, double[] AskVol,
                                          double[] MidVol, double[] ATMVol, int EntityID)
        {
            try
            {
                // The entity's configured vol type decides the mode; only "TWOWAY" (trimmed, any
                // case) picks bid or ask by direction, every other value goes to the mid/ATM
                // choice below.
                if (oConfigs.VolTypeForInterpolation(EntityID).Trim().ToUpper() == "TWOWAY")
                {
                    // For a call, buying takes AskVol and selling takes BidVol; for a put it is
                    // the reverse. A BuySell that is neither breaks out of the inner switch and
                    // falls through to ATMVol.
                    switch (OptionType.Trim().ToUpper())
                    {
                        case "CALL":
                            // Here BuySell is trimmed directly, so a null BuySell on a call
                            // throws; the put branch below maps null to empty and returns ATMVol
                            // instead.
                            switch (BuySell.Trim().ToUpper())
                            {
                                case "BUY":
                                    return AskVol;
                                case "SELL":
                                    return BidVol;
                            }
                            break;

                        case "PUT":
                            switch ((BuySell ?? string.Empty).Trim().ToUpper())
                            {
                                case "BUY":
                                    return BidVol;
                                case "SELL":
                                    return AskVol;
                            }
                            break;
                    }
                    // Reached for option types other than CALL and PUT, and for unrecognised
                    // directions.
                    return ATMVol;
                }

                // Outside two-way mode, calls and puts use MidVol and any other option type uses
                // ATMVol; OptionType must be non-null in both modes.
                switch (OptionType.Trim().ToUpper())
                {
                    case "CALL":
                    case "PUT":
                        return MidVol;
                    default:
                        return ATMVol;
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        #region GetRiskFreeRate
        /// <summary>
        /// Gets the correlation for the trading days using linear interpolation between the available points
        /// </summary>
        /// <param name="correlationTable">Correlation Datatable</param>
        /// <param name="tradingDays">Trading days</param>
        /// <returns>Interpolated correlation for the asset pair</returns>
        public string GetInterpolatedCorrelationforAssetPair(DataTable correlationTable, string tradingDays)
        {
            try
            {
                // tradingDays must be an integer string. The table is read positionally: column 0
                // holds trading days in ascending order, column 1 the correlation, and at least
                // one row is needed.
                int tradingDaysInt = Convert.ToInt32(tradingDays);


                int tradingDaysLow = 0;
                int tradingDaysHigh = 0;
                double tradingDaysLowVol, tradingDaysHighVol;
                int tradingDaysLowInt, tradingDaysHighInt;
                int count = 0;
                tradingDaysLow = Convert.ToInt32(correlationTable.Rows[0].ItemArray[0]);
                tradingDaysHigh = Convert.ToInt32(correlationTable.Rows[correlationTable.Rows.Count - 1].ItemArray[0]);
                // At or below the first tenor, or at or above the last, the end value is returned
                // as stored, with no extrapolation.
                if (tradingDaysInt <= tradingDaysLow)
                {
                    return correlationTable.Rows[0].ItemArray[1].ToString();
                }

                if (tradingDaysInt >= tradingDaysHigh)
                    return correlationTable.Rows[correlationTable.Rows.Count - 1].ItemArray[1].ToString();

                // Linear scan to the first row whose days are not below the target. Because the
                // target is strictly above the first row's days, count ends at 1 or more, so
                // Rows[count - 1] is valid.
                while (tradingDaysInt > Convert.ToInt32(correlationTable.Rows[count].ItemArray[0]))
                {
                    count = count + 1;
                }

                tradingDaysLowVol = Convert.ToDouble(correlationTable.Rows[count - 1].ItemArray[1]);
                tradingDaysHighVol = Convert.ToDouble(correlationTable.Rows[count].ItemArray[1]);

                tradingDaysLowInt = Convert.ToInt32(correlationTable.Rows[count - 1].ItemArray[0]);
                tradingDaysHighInt = Convert.ToInt32(correlationTable.Rows[count].ItemArray[0]);

                // The bracketing pair goes to LinearInterpolation; for rows (30, 0.4) and (90,
                // 0.6) and target "60", the call is LinearInterpolation("30", "90", "0.4", "0.6",
                // "60").
                return oMathFunctions.LinearInterpolation(tradingDaysLowInt.ToString(), tradingDaysHighInt.ToString(),
                                                          tradingDaysLowVol.ToString(), tradingDaysHighVol.ToString(),
                                                          tradingDays).ToString();
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        #endregion

        #region GetVolatility

        /// <summary>
        /// Splits asset and strikeInput in parallel, so the i-th strike belongs to the i-th asset,
        /// and delegates each pair to PremiumCalculations.GetVolatilityInterpolation rather than to
        /// this class's method of the same name. Assets are trimmed here, strikes are not.
        /// </summary>
        public string GetVolatilityString(string expiryDays, string strikeInput, string asset)
        {
            string volString = string.Empty;
            try
            {
                PremiumCalculations pCalcAPIObject = new PremiumCalculations();
                if (asset.Contains(","))
                {
                    string[] splitAsset = asset.Split(',');
                    string[] splitStrike = strikeInput.Split(',');
                    for (int i = 0; i < splitAsset.Length; i++)
                    {
                        // expiryDays is passed whole, so a comma list of expiries nests inside
                        // each asset's result and the output flattens to asset-major order.
                        volString += ((i == 0) ? "" : ",") + pCalcAPIObject.GetVolatilityInterpolation(expiryDays, splitStrike[i], splitAsset[i].Trim());
                    }
                }
                else
                {
                    volString = pCalcAPIObject.GetVolatilityInterpolation(expiryDays, strikeInput, asset);
                }

                return volString;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Same split and join as GetVolatilityString, but each piece goes to this class's
        /// GetVolatilityInterpolation3Point, and both strike and asset are trimmed.
        /// </summary>
        public string GetVolatilityString3Point(string expiryDays, string strikeInput, string asset)
        {
            string volString = string.Empty;
            try
            {
                PremiumCalculations pCalcAPIObject = new PremiumCalculations();
                if (asset.Contains(","))
                {
                    string[] splitAsset = asset.Split(',');
                    string[] splitStrike = strikeInput.Split(',');
                    for (int i = 0; i < splitAsset.Length; i++)
                    {
                        // With asset "A,B" and expiryDays "30,60", the result is
                        // "vA30,vA60,vB30,vB60", because each asset returns its own comma list of
                        // expiries.
                        volString += ((i == 0) ? "" : ",") + GetVolatilityInterpolation3Point(expiryDays, splitStrike[i].Trim(), splitAsset[i].Trim());
                    }
                }
                else
                {
                    volString = GetVolatilityInterpolation3Point(expiryDays, strikeInput, asset);
                }

                return volString;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Splits only the currency list; tenorDays and IRType go unchanged to
        /// PremiumCalculations.GetIRInterpolation for each currency, and the results are joined
        /// with commas in currency order.
        /// </summary>
        public string GetInterestRateString(string tenorDays, string currency, string IRType)
        {
            string irString = string.Empty;
            try
            {
                PremiumCalculations pCalcAPIObject = new PremiumCalculations();
                if (currency.Contains(","))
                {
                    string[] splitCurrency = currency.Split(',');
                    for (int i = 0; i < splitCurrency.Length; i++)
                    {
                        irString += ((i == 0) ? "" : ",") + pCalcAPIObject.GetIRInterpolation(tenorDays, splitCurrency[i], IRType);
                    }
                }
                else
                {
                    irString = pCalcAPIObject.GetIRInterpolation(tenorDays, currency, IRType);
                }
                return irString;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// gets the Volatility
        /// </summary>
        /// <param name="expiryDays">expiry general</param>
        /// <param name="strikeInput">strike value</param>
        /// <param name="asset">Asset value</param>
        /// <returns>Volatility for the expiry day and strike for the asset</returns>
        public string GetVolatilityInterpolation(string expiryDays, string strikeInput, string asset)
        {
            DataTable assetDT = null;
            string volatility = string.Empty;
            string[] expiryDaysArr = null;
            try
            {
                // The strike is parsed once and reused for every expiry in a comma list.
                double strike = System.Convert.ToDouble(strikeInput);
                // The asset is trimmed before lookup; the second argument is passed as an empty
                // string.
                assetDT = oDBFunctions.GetVolatilityForAsset(asset.TrimEnd(' ').TrimStart(' '), "");
                // An empty surface yields the string "1" instead of an interpolated value,
                // whatever the strike or expiry.
                if (assetDT.Rows.Count == 0)
                {
                    return "1";
                }
                // A comma list of expiries is interpolated one by one against the same surface and
                // strike and returned comma-joined in input order.
                if (expiryDays.Contains(","))
                {
                    expiryDaysArr = expiryDays.Split(',');
                    for (int i = 0; i < expiryDaysArr.Length; i++)
                    {                       
                                volatility += ((i == 0) ? "" : ",") + GetInterpolatedVolatility(assetDT, strike, expiryDaysArr[i]);
                    }
                    
                        return volatility;
                }

                
                        return GetInterpolatedVolatility(assetDT, strike, expiryDays);
                
               
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// gets the Volatility from the 12 point vol surface for 3 point interpolation
        /// </summary>
        /// <param name="expiryDays">expiry general</param>
        /// <param name="strikeInput">strike value</param>
        /// <param name="asset">Asset value</param>
        /// <returns>Volatility for the expiry day and strike for the asset</returns>
        public string GetVolatilityInterpolation3Point(string expiryDays, string strikeInput, string asset)
        {
            DataTable assetDT = null;
            string volatility = string.Empty;
            string[] expiryDaysArr = null;
            try
            {
                double strike = System.Convert.ToDouble(strikeInput);
                // Reads the 12-point surface rather than the one GetVolatilityInterpolation uses;
                // the interpolation that follows is the same private method.
                assetDT = oDBFunctions.GetVolatilityForAsset12Point(asset.TrimEnd(' ').TrimStart(' '), "");
                // Both a null table and an empty one give "1", so callers get a value back in
                // either case.
                if(assetDT == null)
                {
                    return "1";
                }
                if (assetDT.Rows.Count == 0)
                {
                    return "1";
                }
                // Same per-expiry split and comma join as GetVolatilityInterpolation.
                if (expiryDays.Contains(","))
                {
                    expiryDaysArr = expiryDays.Split(',');
                    for (int i = 0; i < expiryDaysArr.Length; i++)
                    {
                        volatility += ((i == 0) ? "" : ",") + GetInterpolatedVolatility(assetDT, strike, expiryDaysArr[i]);
                    }
                    return volatility;
                }


                return GetInterpolatedVolatility(assetDT, strike, expiryDays);


            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Interpolates the volatility for a strike and expiry from the vol surface of an asset
        /// </summary>
        /// <param name="assetDT">Vol surface with ExpiryDays, Strike and Volatility columns</param>
        /// <param name="strike">strike value</param>
        /// <param name="expiryDays">expiry in days</param>
        /// <returns>Interpolated volatility</returns>
        private string GetInterpolatedVolatility(DataTable assetDT, double strike, string expiryDays)
        {
            try
            {
                string[] expiryArr = null;
                double[] strikeArr = null;
                // Keys are "strike,expiry", with the strike formatted by double.ToString in the
                // current culture and the expiry as given, so a lookup hits only when both parts
                // match a row's text exactly.
                string lookupKey = strike.ToString() + "," + expiryDays;
                string volatility = string.Empty;
                string keyStrike = string.Empty;
                string nextStrike = string.Empty;
                string keyExpiry = string.Empty;
                string nextExpiry = string.Empty;
                // These large sentinels start the bracket searches: a lowerExpiry of 1000000000
                // makes "lowerExpiry < expiry" false until a real lower point has been recorded.
                string lowerStrike = "100000000";
                string lowerExpiry = "1000000000";
                string lowerVol = string.Empty;
                string upperVol = string.Empty;
                string upperStrike = "100000000";
                double interpolatedVol = 0;
                double lowerStrikeVol = 0;
                double upperStrikeVol = 0;
                bool interpolateBoth = true;
                Dictionary<string, string> volDict = new Dictionary<string, string>();
                expiryArr = new string[assetDT.Rows.Count];
                strikeArr = new double[assetDT.Rows.Count];
                for (int i = 0; i < assetDT.Rows.Count; i++)
                {
                    expiryArr[i] = assetDT.Rows[i]["ExpiryDays"].ToString();
                    strikeArr[i] = Convert.ToDouble(assetDT.Rows[i]["Strike"]);
                    // Adding a row whose strike and expiry repeat an earlier row throws
                    // ArgumentException, so the surface must hold each grid point once.
                    volDict.Add(strikeArr[i].ToString() + "," + expiryArr[i], assetDT.Rows[i]["Volatility"].ToString());
                    // Checked after each insert, so an exact grid hit returns as soon as its row
                    // is read, before the rest of the table is loaded.
                    if (volDict.TryGetValue(lookupKey, out volatility))
                    {
                        return volatility;
                    }
                }

                // The strike is clamped to the first and last rows' strikes and the expiry to
                // their expiries; this bounds the grid only when rows are ordered ascending, as
                // the bracket searches below assume.
                if (strike < strikeArr[0])
                {
                    strike = strikeArr[0];
                }
                else if (strike > strikeArr[strikeArr.Length - 1])
                {
                    strike = strikeArr[strikeArr.Length - 1];
                }

                if (Convert.ToDouble(expiryDays) < Convert.ToDouble(expiryArr[0]))
                {
                    expiryDays = expiryArr[0];
                }
                else if (Convert.ToDouble(expiryDays) > Convert.ToDouble(expiryArr[expiryArr.Length - 1]))
                {
                    expiryDays = expiryArr[expiryArr.Length - 1];
                }

                // After clamping, the point may now be an exact grid entry (for example, a strike
                // below the grid at an expiry on the grid), so it is looked up again.
                if (volDict.TryGetValue(strike.ToString() + "," + expiryDays, out volatility))
                {
                    return volatility;
                }

                // If the strike or the expiry lies on the grid, only one dimension needs
                // interpolating and the two-dimensional walk below is switched off.
                if (strikeArr.Contains(strike) || expiryArr.Contains(expiryDays))
                {
                    interpolateBoth = false;
                }

                // Keys are walked in insertion order, which follows the table's row order; each
                // branch depends on lower points being seen before higher ones.
                foreach (string key in volDict.Keys)
                {
                    keyStrike = key.Split(',')[0];
                    keyExpiry = key.Split(',')[1];

                    // Strike on the grid: interpolate along expiry. Expiries below the target
                    // update the lower point; the first one above it closes the bracket. Expiry
                    // strings must be integer text here because Convert.ToInt32 is used.
                    if (keyStrike == strike.ToString())
                    {
                        if (Convert.ToInt32(keyExpiry) < Convert.ToInt32(expiryDays))
                        {
                            lowerStrike = keyStrike;
                            lowerExpiry = keyExpiry;
                            volDict.TryGetValue(key, out lowerVol);
                            continue;
                        }
                        // Interpolates only when a lower point was found and this expiry is
                        // strictly above the target, e.g. expiries 30 and 60 with target 45 give
                        // LinearInterpolation("30", "60", v30, v60, "45").
                        if (Convert.ToInt32(lowerExpiry) < Convert.ToInt32(expiryDays) && Convert.ToInt32(keyExpiry) > Convert.ToInt32(expiryDays))
                        {
                            volDict.TryGetValue(key, out upperVol);
                            nextExpiry = keyExpiry;
                            interpolatedVol = Convert.ToDouble(oMathFunctions.LinearInterpolation(lowerExpiry, nextExpiry, lowerVol, upperVol, expiryDays));
                            return interpolatedVol.ToString();
                        }
                        // Otherwise the first expiry at or above the target is returned as stored,
                        // without interpolation.
                        volDict.TryGetValue(key, out lowerVol);
                        interpolatedVol = Convert.ToDouble(lowerVol);
                        return interpolatedVol.ToString();
                    }

                    // Expiry on the grid: the same bracket logic runs across strikes at that
                    // expiry, comparing strikes as doubles.
                    if (keyExpiry == expiryDays)
                    {
                        if (Convert.ToDouble(keyStrike) < strike)
                        {
                            lowerStrike = keyStrike;
                            lowerExpiry = keyExpiry;
                            volDict.TryGetValue(key, out lowerVol);
                            continue;
                        }
                        // With strikes 90 and 110 at this expiry and target 100, this calls
                        // LinearInterpolation("90", "110", v90, v110, "100").
                        if (Convert.ToDouble(lowerStrike) < strike && Convert.ToDouble(keyStrike) > strike)
                        {
                            volDict.TryGetValue(key, out upperVol);
                            nextStrike = keyStrike;
                            interpolatedVol = Convert.ToDouble(oMathFunctions.LinearInterpolation(lowerStrike, nextStrike, lowerVol, upperVol, strike.ToString()));
                            return interpolatedVol.ToString();
                        }
                        volDict.TryGetValue(key, out lowerVol);
                        interpolatedVol = Convert.ToDouble(lowerVol);
                        return interpolatedVol.ToString();
                    }

                    // Two-dimensional case. For rows (90,30), (90,60), (110,30), (110,60) and
                    // target (100,45), the walk first interpolates across expiry at strike 90 to
                    // get lowerStrikeVol, then at strike 110 to get upperStrikeVol, and finally
                    // interpolates those across strike.
                    if (interpolateBoth)
                    {
                        // A point below the target in both strike and expiry becomes the lower
                        // corner at the lower strike, e.g. (90,30) sets lowerStrike 90,
                        // lowerExpiry 30 and lowerVol.
                        if (strike > Convert.ToDouble(keyStrike) && Convert.ToInt32(expiryDays) > Convert.ToInt32(keyExpiry))
                        {
                            lowerStrike = keyStrike;
                            lowerExpiry = keyExpiry;
                            volDict.TryGetValue(key, out lowerVol);
                        }
                        else if (strike > Convert.ToDouble(keyStrike) && Convert.ToInt32(expiryDays) < Convert.ToInt32(keyExpiry) && Convert.ToInt32(expiryDays) > Convert.ToInt32(lowerExpiry))
                        {
                            // The first expiry above the target on the lower strike:
                            // LinearInterpolation(30, 60, v(90,30), v(90,60), 45) becomes
                            // lowerStrikeVol.
                            volDict.TryGetValue(key, out upperVol);
                            nextExpiry = keyExpiry;
                            lowerStrikeVol = oMathFunctions.LinearInterpolation(lowerExpiry, nextExpiry, lowerVol, upperVol, expiryDays);
                            // Moving lowerExpiry up to this expiry (60) stops later, longer
                            // expiries on the same strike from passing the "expiry > lowerExpiry"
                            // test and overwriting lowerStrikeVol.
                            lowerExpiry = keyExpiry;
                        }
                        else if (strike < Convert.ToDouble(keyStrike) && Convert.ToInt32(expiryDays) > Convert.ToInt32(keyExpiry))
                        {
                            // A point above the target strike but below the target expiry, e.g.
                            // (110,30), sets upperStrike and restarts the expiry bracket at that
                            // strike.
                            upperStrike = keyStrike;
                            lowerExpiry = keyExpiry;
                            volDict.TryGetValue(key, out lowerVol);
                        }
                        else if (strike < Convert.ToDouble(keyStrike) && Convert.ToInt32(expiryDays) < Convert.ToInt32(keyExpiry) && Convert.ToInt32(expiryDays) > Convert.ToInt32(lowerExpiry))
                        {
                            // Interpolating across expiry on the upper strike gives
                            // upperStrikeVol, e.g. LinearInterpolation(30, 60, v(110,30),
                            // v(110,60), 45).
                            volDict.TryGetValue(key, out upperVol);
                            nextExpiry = keyExpiry;
                            upperStrikeVol = oMathFunctions.LinearInterpolation(lowerExpiry, nextExpiry, lowerVol, upperVol, expiryDays);
                            // A non-zero upperStrikeVol ends the walk, since both strike-level
                            // values are now known; a zero result lets the walk continue with the
                            // next key.
                            if (upperStrikeVol != 0)
                            {
                                break;
                            }
                            lowerExpiry = keyExpiry;
                        }
                    }
                }

                // The final step interpolates across strike between the two expiry-interpolated
                // values, e.g. LinearInterpolation("90", "110", lowerStrikeVol, upperStrikeVol,
                // "100").
                interpolatedVol = oMathFunctions.LinearInterpolation(lowerStrike, upperStrike, lowerStrikeVol.ToString(), upperStrikeVol.ToString(), strike.ToString());
                return interpolatedVol.ToString();
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        #endregion
        #region GetRiskFreeRate
        /// <summary>
        /// Gets the interpolated correlations for every pair of the given underlyings
        /// </summary>
        /// <param name="underlyingString">Comma separated underlyings</param>
        /// <param name="tradingDays">Trading days</param>
        /// <param name="EntityID">Entity ID</param>
        /// <returns>Comma separated correlations</returns>
        public string GetCorrelationFromMatrix(string underlyingString, string tradingDays, string EntityID)
        {
            string[] underlyings = null;
            DataTable correlationTable;
            ArrayList correlations = new ArrayList();
            int pairCount = 0;
            string correlationCSV = string.Empty;
            try
            {
                // Underlyings are split on commas and used untrimmed in the per-pair lookups.
                underlyings = underlyingString.Split(Convert.ToChar(","));
                // Pairs run in upper-triangle row order: for A,B,C that is AB, AC, BC. This is the
                // order the matrix builders expect in their input list.
                for (int i = 0; i < underlyings.Length - 1; i++)
                {
                    for (int j = i; j < underlyings.Length; j++)
                    {
                        if (i != j)
                        {
                            correlationTable = oDBFunctions.GetCorrelationTableforAssetPair(underlyings[i], underlyings[j]);
                            if (correlationTable.Rows.Count > 0)
                            {
                                // A pair with a correlation table contributes its interpolated
                                // value at tradingDays, held as decimal.
                                correlations.Add(Convert.ToDecimal(GetInterpolatedCorrelationforAssetPair(correlationTable, tradingDays)));
                            }
                            else
                            {
                                // A pair with no table contributes 0, so the output still has one
                                // entry per pair and the positions stay aligned.
                                correlations.Add(0);
                            }
                            pairCount++;
                        }
                    }
                }
                // n underlyings give n(n-1)/2 values; 3 give 3 and 5 give 10, the counts the
                // matrix builders read for baskets of 3 and 5.
                for (int k = 0; k < correlations.Count; k++)
                {
                    correlationCSV = correlationCSV + correlations[k] + ",";
                }
                // Removes the single trailing comma; with fewer than two underlyings nothing is
                // added and the result is empty.
                correlationCSV = correlationCSV.TrimEnd(',');
                return correlationCSV;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// gets the interest rate for the tenor and currency
        /// </summary>
        /// <param name="tenorDays">tenor in days</param>
        /// <param name="currency">currency</param>
        /// <param name="IRType">interest rate type</param>
        /// <returns>Interpolated interest rate for each tenor</returns>
        public string GetIRInterpolation(string tenorDays, string currency, string IRType)
        {
            DataTable rateDT = null;
            string rate = string.Empty;
            string[] tenorDaysArr = null;
            try
            {
                // The currency is trimmed before the curve lookup and IRType selects which curve
                // is read.
                rateDT = oDBFunctions.GetRateForCurrency(currency.TrimEnd(' ').TrimStart(' '), IRType);
                // An empty curve yields "0" for the whole call, even when tenorDays is a comma
                // list.
                if (rateDT.Rows.Count == 0)
                {
                    return "0";
                }
                // Each tenor in a comma list is interpolated against the same curve, and the
                // results are comma-joined in input order.
                if (tenorDays.Contains(","))
                {
                    tenorDaysArr = tenorDays.Split(',');
                    for (int i = 0; i < tenorDaysArr.Length; i++)
                    {
                        rate += ((i == 0) ? "" : ",") + GetInterpolatedInterestRate(rateDT, tenorDaysArr[i]);
                    }
                    return rate;
                }
                return GetInterpolatedInterestRate(rateDT, tenorDays);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// gets Risk Free Rate for a trade
        /// </summary>
        /// <param name="rateDT">Rate Datatable</param>
        /// <param name="tenorDays">tenor</param>
        /// <returns>Gets the interpolated interest rate</returns>
        private string GetInterpolatedInterestRate(DataTable rateDT, string tenorDays)
        {
            Dictionary<string, string> Ratedict = null;
            string key = string.Empty;
            string rate = string.Empty;
            string[] rateArr = null;
            string[] tenorArr = null;
            string temptenorDays = string.Empty;
            string strTempRate1 = string.Empty;
            string strRate2 = string.Empty;
            double dTempTenor1;
            double dTempTenor2;
            int count = 0;
            try
            {
                rateArr = new string[rateDT.Rows.Count];
                tenorArr = new string[rateDT.Rows.Count];
                Ratedict = new Dictionary<string, string>();
                // The Tenor and Rate columns are read as text into a tenor-to-rate dictionary; a
                // repeated tenor makes Add throw ArgumentException.
                for (int i = 0; i < rateDT.Rows.Count; i++)
                {
                    rateArr[i] = rateDT.Rows[i]["Rate"].ToString();
                    tenorArr[i] = rateDT.Rows[i]["Tenor"].ToString();
                    Ratedict.Add(tenorArr[i], rateArr[i].ToString());
                    // Checked after each insert, so an exact tenor match in text (e.g. "90"
                    // against "90") returns that row's rate at once without reading the rest of
                    // the curve.
                    if (Ratedict.TryGetValue(tenorDays.ToString(), out key))
                    {
                        return key;
                    }
                }
               
               // The first and last rows are taken as the shortest and longest tenors, which holds
               // only for a curve sorted ascending.
               dTempTenor1 = System.Convert.ToDouble(tenorArr[0]);
               dTempTenor2 = System.Convert.ToDouble(tenorArr[rateDT.Rows.Count - 1]);
               if (Convert.ToDouble(tenorDays) < dTempTenor1)
               {
                   // Below the curve the shortest tenor's rate is used, but only if the tenor
                   // reformatted through double.ToString still matches its key text; "30" matches,
                   // "30.0" would not and falls through to the walk.
                   if (Ratedict.TryGetValue(dTempTenor1.ToString(), out key))
                   {
                       return key;
                   }
               }
               else if (Convert.ToDouble(tenorDays) > dTempTenor2)
               {
                   if (Ratedict.TryGetValue(dTempTenor2.ToString(), out key))
                   {
                       return key;
                   }
               }
               foreach (var Tenor in Ratedict.Keys)
               {
                   // Walks tenors in row order, remembering the last one below the target; the
                   // first tenor above it closes the bracket. For 30→1.5 and 90→2.0 and target
                   // "60", this calls LinearInterpolation("30", "90", "1.5", "2.0", "60").
                   if (Convert.ToDouble(Tenor) < Convert.ToDouble(tenorDays))
                   {
                       temptenorDays = Tenor;
                       count++;
                       continue;
                   }
                   else if (Convert.ToDouble(Tenor) > Convert.ToDouble(tenorDays))
                   {
                       Ratedict.TryGetValue(temptenorDays, out strTempRate1);
                       Ratedict.TryGetValue(Tenor, out strRate2);
                       rate = oMathFunctions.LinearInterpolation(temptenorDays, Tenor, strTempRate1, strRate2, tenorDays.ToString()).ToString();
                       return rate;
                   }

               }
               // Reached only when no tenor above the target was found, in which case rate is
               // still empty.
               return rate;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        #endregion

        #region BasketProductMarketData
        /// <summary>
        /// Gets the Correlation Matrix as a double type Array
        /// </summary>
        /// <param name="correlationString">Correlation String</param>
        /// <param name="basketCount">Number of Underlyings</param>
        public double[,] GetCorrelationMatrixArray(string correlationString, int basketCount)
        {
            double[,] correlationMatrix = null;
            string[] correlationStringArr = null;
            string ModifiedCorrelationValue = string.Empty;

            try
            {
                // Pre-sized for the single-value case; a comma list replaces it with the split
                // array, whose length then decides how many pairs can be read.
                correlationStringArr = new string[basketCount];

                if (correlationString.Contains(","))
                {
                    correlationStringArr = correlationString.Split(',');
                }
                else
                {
                    // A single correlation is copied into every slot, so every off-diagonal entry
                    // ends up with that one value.
                    for (int i = 0; i <= basketCount - 1; i++)
                    {
                        correlationStringArr[i] = correlationString;
                    }
                }

                correlationMatrix = new double[basketCount, basketCount];
                for (int i = 0; i <= basketCount - 1; i++)
                {
                    for (int j = 0; j <= basketCount - 1; j++)
                    {
                        // Only basket sizes 2, 3 and 5 have a case; for any other size no cell is
                        // written and the matrix stays all zeros.
                        switch (basketCount)
                        {
                            case 2:
                                if (i == j)
                                {
                                    // The diagonal is 1, the correlation of each underlying with
                                    // itself.
                                    correlationMatrix[i, j] = Convert.ToDouble(1);
                                }
                                else
                                {
                                    // For two underlyings, cell [0,1] reads slot 0 and cell [1,0]
                                    // reads slot 1; a single value fills both slots, so the matrix
                                    // is symmetric.
                                    correlationMatrix[i, j] =
                                        Convert.ToDouble(GetModifiedCorrelationValue(
                                                             Convert.ToDouble(correlationStringArr[i].ToString().
                                                                                  Trim())));
                                }
                                break;
                            case 3:
                                if (i == j)
                                {
                                    correlationMatrix[i, j] = Convert.ToDouble(1);
                                }
                                else
                                {
                                    // For three underlyings the input list is AB, AC, BC. Row 0
                                    // reads slots j-1 (AB, AC), row 1 reads slot j+1-1 for j=0 and
                                    // j=2 (AB, BC), and row 2 mirrors rows 0 and 1.
                                    switch (i)
                                    {
                                        //row =0
                                        case 0:
                                            correlationMatrix[i, j] =
                                                Convert.ToDouble(GetModifiedCorrelationValue(
                                                                     Convert.ToDouble(
                                                                         correlationStringArr[j - i - 1].ToString().
                                                                             Trim())));
                                            break;
                                        //row=1
                                        case 1:
                                            correlationMatrix[i, j] =
                                                Convert.ToDouble(GetModifiedCorrelationValue(
                                                                     Convert.ToDouble(
                                                                         correlationStringArr[j - i + 1].ToString().
                                                                             Trim())));
                                            break;
                                        //row =2
                                        case 2:
                                            // Row 2 copies [j,i] from rows 0 and 1, which the
                                            // outer loop has already filled; reversing the row
                                            // order would copy zeros.
                                            correlationMatrix[i, j] = Convert.ToDouble(correlationMatrix[j, i]);
                                            break;
                                    }
                                }
                                break;
                            // For five underlyings the input list holds the 10 upper-triangle
                            // pairs in row order: slots 0-3 are row 0, 4-6 row 1, 7-8 row 2 and 9
                            // row 3.
                            case 5:
                                if (i == j)
                                {
                                    correlationMatrix[i, j] = Convert.ToDouble(1);
                                }
                                else
                                {
                                    switch (i)
                                    {
                                        //row =0
                                        case 0:
                                            correlationMatrix[i, j] =
                                                Convert.ToDouble(GetModifiedCorrelationValue(
                                                                     Convert.ToDouble(
                                                                         correlationStringArr[j - i - 1].ToString().
                                                                             Trim())));
                                            break;
                                        //row=1
                                        case 1:
                                            if (j >= i)
                                            {
                                                // Row 1, j from 2 to 4, maps to slots 4, 5 and 6; j
                                                // = 0 falls to the else branch and mirrors [0,1].
                                                correlationMatrix[i, j] =
                                                    Convert.ToDouble(GetModifiedCorrelationValue(
                                                                         Convert.ToDouble(
                                                                             correlationStringArr[j - i + 3].ToString().
                                                                                 Trim())));
                                            }
                                            else
                                            {
                                                correlationMatrix[i, j] = Convert.ToDouble(correlationMatrix[j, i]);
                                            }
                                            break;
                                        //row =2
                                        case 2:
                                            if (j >= i)
                                            {
                                                // Row 2, j = 3 and 4, maps to slots 7 and 8; the
                                                // lower cells mirror rows 0 and 1.
                                                correlationMatrix[i, j] =
                                                    Convert.ToDouble(GetModifiedCorrelationValue(
                                                                         Convert.ToDouble(
                                                                             correlationStringArr[j - i + 6].ToString().
                                                                                 Trim())));
                                            }
                                            else
                                            {
                                                correlationMatrix[i, j] = Convert.ToDouble(correlationMatrix[j, i]);
                                            }
                                            break;
                                        //row =3
                                        case 3:
                                            if (j >= i)
                                            {
                                                // Row 3, j = 4, maps to slot 9, the last pair.
                                                correlationMatrix[i, j] =
                                                    Convert.ToDouble(GetModifiedCorrelationValue(
                                                                         Convert.ToDouble(
                                                                             correlationStringArr[j - i + 8].ToString().
                                                                                 Trim())));
                                            }
                                            else
                                            {
                                                correlationMatrix[i, j] = Convert.ToDouble(correlationMatrix[j, i]);
                                            }
                                            break;

                                        //row =4
                                        case 4:
                                            // Row 4 only mirrors; its diagonal has already been
                                            // set by the i == j check, so nothing above it remains
                                            // to fill.
                                            if (j < i)
                                            {
                                                correlationMatrix[i, j] = Convert.ToDouble(correlationMatrix[j, i]);
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }
                return correlationMatrix;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        #endregion

        #region GetADJUSTEDSPOTBVM

        /// <summary>
        /// Gets the BVM Adjusted Strike
        /// </summary>
        public double GetBVMAdjustedStrike(string Share_Code, DateTime Trade_date, DateTime Maturity_Date,
                                             string Risk_Free_Rate, string Strike, string tenordays, string investmentCcy, string ELN_Exchange)
        {
            try
            {
                double dDividend_Amt = 0;
                double[] dNDR_Dividend_Amt = null;
                string[] adjdDividend_Date = null;
                string DivFixingString = String.Empty;
                string MaturityFixingString = String.Empty;
                int i;
                string Div_Div_NofFixing = String.Empty;
                // Dividends are collected up to a date derived from maturity by
                // GetMaturityDateForNegativeTenor with "-3" and the exchange, not up to maturity
                // itself.
                DateTime StrikeAdjustMaturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateForNegativeTenor(Maturity_Date.ToString(), "-3", ELN_Exchange));
                string Maturity_Div_NofFixing = String.Empty;
                double tenor;

                DataTable oDTDividend = new DataTable();

                // tenordays is the divisor for each dividend's weight; a zero tenor gives infinite
                // or NaN doubles rather than an exception.
                tenor = Convert.ToDouble(tenordays);
                dDividend_Amt = 0;

                oDTDividend = oDBFunctions.GetEquityDividendWithDividendDate(Share_Code, Trade_date, StrikeAdjustMaturityDate, investmentCcy);
                if (oDTDividend.Rows.Count > 0)
                {
                    i = oDTDividend.Rows.Count;
                    dNDR_Dividend_Amt = new double[i];
                    double[] dTotalDividend_Amt = new double[i];
                    adjdDividend_Date = new string[i];
                    for (int j = 0; j < i; j++)
                    {
                        // An ACTUAL dividend counts at its full amount, and its weight uses the
                        // daily fixing count from the trade date to the dividend date.
                        if (oDTDividend.Rows[j]["DividendType"].ToString().ToUpper() == "ACTUAL")
                        {
                            adjdDividend_Date[j] = oDTDividend.Rows[j]["DividendDate"].ToString();
                            dNDR_Dividend_Amt[j] = Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                            DivFixingString = oDBFunctions.GenerateScheduleCSV(Trade_date.ToString(), adjdDividend_Date[j].ToString(), "DAILY", "DAILY", investmentCcy, investmentCcy, investmentCcy);
                            Div_Div_NofFixing = oScheduleGeneration.GetNoOfFixing(DivFixingString);
                            dNDR_Dividend_Amt[j] = Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                        }
                        else
                        {
                            adjdDividend_Date[j] = oDTDividend.Rows[j]["DividendDate"].ToString();
                            MaturityFixingString = oDBFunctions.GenerateScheduleCSV(adjdDividend_Date[j].ToString(), StrikeAdjustMaturityDate.ToString(), "DAILY", "DAILY", investmentCcy, investmentCcy, investmentCcy);
                            DivFixingString = oDBFunctions.GenerateScheduleCSV(Trade_date.ToString(), adjdDividend_Date[j].ToString(), "DAILY", "DAILY", investmentCcy, investmentCcy, investmentCcy);
                            Div_Div_NofFixing = oScheduleGeneration.GetNoOfFixing(DivFixingString);
                            Maturity_Div_NofFixing = oScheduleGeneration.GetNoOfFixing(MaturityFixingString);
                            // A row of any other type is counted negative and scaled by
                            // min(max(Nmat/10, 0), min(0.8, max((Ndiv-3)/10, 0))), where Nmat
                            // counts fixings from the dividend to the adjusted maturity and Ndiv
                            // from trade to dividend; Nmat 20 and Ndiv 8 give min(2.0, min(0.8,
                            // 0.5)) = 0.5, so the amount becomes -0.5 times the stored one.
                            dNDR_Dividend_Amt[j] = (-1) * Math.Min(Math.Max(Convert.ToDouble(Maturity_Div_NofFixing) / 10.0, 0.0), Math.Min(0.8, Math.Max(Convert.ToDouble((Convert.ToDouble(Div_Div_NofFixing) - 3.0) / 10.0), 0.0))) * Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                        }
                        // Each dividend adds Ndiv/tenor × amount × exp(-r·Ndiv/245).
                        // Risk_Free_Rate is used as given, with no division by 100. Example: tenor
                        // 245, Ndiv 49, amount 1, r 0.05 gives 0.2 × 1 × e^-0.01 ≈ 0.19801.
                        dDividend_Amt = dDividend_Amt + (Convert.ToDouble(Div_Div_NofFixing) / (tenor) * dNDR_Dividend_Amt[j] * Math.Exp((-1.0) * Convert.ToDouble(Risk_Free_Rate) * (Convert.ToDouble(Div_Div_NofFixing)) / 245.0));

                    }
                }
                else
                {
                    dDividend_Amt = 0;
                }
                // The strike is raised by the weighted dividends grown at exp(r·tenor/245): 100 +
                // 0.19801 × e^0.05 ≈ 100.208.
                return Convert.ToDouble(Strike) + dDividend_Amt * (Math.Exp(Convert.ToDouble(Risk_Free_Rate) * (tenor ) / 245.0));
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the BVM Adjusted Spot
        /// </summary>
        public double GetBVMAdjustedSpot(string Share_Code, DateTime Trade_date, DateTime Maturity_Date,
                                             string Risk_Free_Rate, string spot, string tenordays, string investmentCcy, string ELN_Exchange)
        {
            try
            {
                double dDividend_Amt = 0;
                double[] dNDR_Dividend_Amt = null;
                string[] adjdDividend_Date = null;
                // The adjusted date here only bounds the fixing count for non-ACTUAL rows; the
                // dividend rows themselves are read up to the unadjusted Maturity_Date, unlike
                // GetBVMAdjustedStrike.
                DateTime MaturityAdjustedDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateForNegativeTenor(Maturity_Date.ToString(), "-3", ELN_Exchange));
                string DivFixingString = String.Empty;
                string MaturityFixingString = String.Empty;
                int i;
                int j;
                string Div_Div_NofFixing = String.Empty;
                string Maturity_Div_NofFixing = String.Empty;
                double tenor;

                DataTable oDTDividend = new DataTable();

                tenor = Convert.ToDouble(tenordays);
                dDividend_Amt = 0;

                oDTDividend = oDBFunctions.GetEquityDividendWithDividendDate(Share_Code, Trade_date, Maturity_Date, investmentCcy);
                if (oDTDividend.Rows.Count > 0)
                {
                    i = oDTDividend.Rows.Count;
                    dNDR_Dividend_Amt = new double[i];
                    double[] dTotalDividend_Amt = new double[i];
                    adjdDividend_Date = new string[i];
                    for (j = 0; j < i; j++)
                    {
                        // Row handling matches GetBVMAdjustedStrike: ACTUAL rows at full amount,
                        // other rows negative and scaled by the same capped fixing-count factor.
                        if (oDTDividend.Rows[j]["DividendType"].ToString().ToUpper() == "ACTUAL")
                        {
                            adjdDividend_Date[j] = oDTDividend.Rows[j]["DividendDate"].ToString();
                            dNDR_Dividend_Amt[j] = Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                            DivFixingString = oDBFunctions.GenerateScheduleCSV(Trade_date.ToString(), adjdDividend_Date[j].ToString(), "DAILY", "DAILY", investmentCcy, investmentCcy, investmentCcy);
                            Div_Div_NofFixing = oScheduleGeneration.GetNoOfFixing(DivFixingString);
                        }
                        else
                        {
                            adjdDividend_Date[j] = oDTDividend.Rows[j]["DividendDate"].ToString();
                            MaturityFixingString = oDBFunctions.GenerateScheduleCSV(adjdDividend_Date[j].ToString(), MaturityAdjustedDate.ToString(), "DAILY", "DAILY", investmentCcy, investmentCcy, investmentCcy);
                            DivFixingString = oDBFunctions.GenerateScheduleCSV(Trade_date.ToString(), adjdDividend_Date[j].ToString(), "DAILY", "DAILY", investmentCcy, investmentCcy, investmentCcy);
                            Div_Div_NofFixing = oScheduleGeneration.GetNoOfFixing(DivFixingString);
                            Maturity_Div_NofFixing = oScheduleGeneration.GetNoOfFixing(MaturityFixingString);
                            dNDR_Dividend_Amt[j] = (-1) * Math.Min(Math.Max(Convert.ToDouble(Maturity_Div_NofFixing) / 10.0, 0.0), Math.Min(0.8, Math.Max(Convert.ToDouble((Convert.ToDouble(Div_Div_NofFixing) - 3.0) / 10.0), 0.0))) * Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                        }
                        // The weight is the share of the tenor after the dividend, (tenor -
                        // Ndiv)/tenor, discounted at exp(-r·Ndiv/245); tenor 245, Ndiv 49, amount
                        // 1 and r 0.05 give 0.8 × e^-0.01 ≈ 0.79204.
                        dDividend_Amt = dDividend_Amt + ((tenor - Convert.ToDouble(Div_Div_NofFixing)) / tenor * dNDR_Dividend_Amt[j] * Math.Exp((-1.0) * Convert.ToDouble(Risk_Free_Rate) * Convert.ToDouble(Div_Div_NofFixing) / 245.0));
                    }
                }
                // Spot minus the weighted dividends: 100 - 0.79204 ≈ 99.208. With no rows, spot is
                // returned unchanged.
                return Convert.ToDouble(spot) - dDividend_Amt;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the Adjusted Spot (Spot Withholding)
        /// </summary>
        public DataTable GetAdjustedSpot(string Share_Code, DateTime Trade_date, DateTime Maturity_Date,
                                             string Risk_Free_Rate, string spot, string tenordays, string investmentCcy)
        {
            try
            {
                double dDividend_Amt = 0;
                double[] dNDR_Dividend_Amt = null;
                int[] dDivFixingDays = null;
                DataTable oDTDividend = new DataTable();
                int i;
                int dFixingDays;
                dFixingDays = Convert.ToInt32(tenordays);
                dDividend_Amt = 0;

                // Every dividend row counts here whatever its DividendType, and Risk_Free_Rate is
                // read in percent.
                oDTDividend = oDBFunctions.GetEquityDividend(Share_Code, Trade_date, Maturity_Date, investmentCcy);
                if (oDTDividend.Rows.Count > 0)
                {
                    i = oDTDividend.Rows.Count;
                    dNDR_Dividend_Amt = new double[i + 1];
                    dDivFixingDays = new int[i + 1];
                    for (int j = 0; j <= i - 1; j++)
                    {
                        dNDR_Dividend_Amt[j] = Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                        // Division binds before subtraction and both sides are int, so this is
                        // tenordays minus (daysTillMaturity / 245) with the fraction truncated:
                        // 100 days gives 0 and 300 days gives 1.
                        dDivFixingDays[j] = dFixingDays -
                                            Convert.ToInt32(oDTDividend.Rows[j]["DividendDaysTillMaturity"].ToString()) / 245;
                        // Each amount is discounted by exp(-(r/100) × d / 365) with d from the
                        // previous step; tenordays 365, 100 days, rate "5" and amount 2 give 2 ×
                        // e^-0.05 ≈ 1.90246.
                        dDividend_Amt = dDividend_Amt +
                                        dNDR_Dividend_Amt[j] *
                                        Math.Exp((-1.0) * Convert.ToDouble(Risk_Free_Rate) / 100.0 * dDivFixingDays[j] / 365.0);

                    }
                }
                else
                {
                    dDividend_Amt = 0;
                }

                // The result is returned as a one-column, one-row DataTable: spot 100 with the
                // example above gives 98.0975.
                DataTable dtAdjSpot = new DataTable();
                dtAdjSpot.Columns.Add();
                dtAdjSpot.Rows.Add(Convert.ToDouble(spot) - dDividend_Amt);
                return dtAdjSpot;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// Gets the Frishling Adjusted Strike (DSVOL Strike)
        /// </summary>
        public DataTable GetFrishlingAdjustedStrike(string Share_Code, DateTime Trade_date, DateTime Maturity_Date,
                                                        string Risk_Free_Rate, string Strike, string tenordays, string investmentCcy)
        {
            try
            {
                double dDividend_Amt = 0;
                double[] dNDR_Dividend_Amt = null;
                int[] dDivFixingDays = null;
                DataTable oDTDividend = new DataTable();
                int i;
                int dFixingDays;
                dFixingDays = Convert.ToInt32(tenordays);
                dDividend_Amt = 0;

                oDTDividend = oDBFunctions.GetEquityDividend(Share_Code, Trade_date, Maturity_Date, investmentCcy);
                if (oDTDividend.Rows.Count > 0)
                {
                    i = oDTDividend.Rows.Count;
                    dNDR_Dividend_Amt = new double[i + 1];
                    dDivFixingDays = new int[i + 1];
                    for (int j = 0; j <= i - 1; j++)
                    {
                        dNDR_Dividend_Amt[j] = Convert.ToDouble(oDTDividend.Rows[j]["NDR_Dividend_Amt"].ToString());
                        // tenordays minus days-till-maturity; the exponent below subtracts this
                        // from tenordays again, so it reduces to the dividend's days till
                        // maturity.
                        dDivFixingDays[j] = dFixingDays - Convert.ToInt32(oDTDividend.Rows[j]["DividendDaysTillMaturity"].ToString());
                        // Each dividend is grown forward by exp((r/100) × daysTillMaturity / 365);
                        // 73 days at rate "5" gives e^0.01 ≈ 1.01005, so a 2.0 dividend adds about
                        // 2.0201.
                        dDividend_Amt = dDividend_Amt + dNDR_Dividend_Amt[j] * Math.Exp((Convert.ToDouble(Risk_Free_Rate) / 100.0) * (dFixingDays - dDivFixingDays[j]) / 365.0);
                    }
                }
                else
                {
                    dDividend_Amt = 0;
                }
                // Strike plus the grown dividends in a one-column, one-row DataTable: 100 + 2.0201
                // = 102.0201 for the example above.
                DataTable dtStrikeAdj = new DataTable();
                dtStrikeAdj.Columns.Add();
                dtStrikeAdj.Rows.Add(Convert.ToDouble(Strike) + dDividend_Amt);
                return dtStrikeAdj;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        #endregion

        #region GetADJBarrier
        /// <summary>
        /// Gets the adjusted barrier
        /// </summary>
        /// <param name="S">Spot</param>
        /// <param name="H">Barrier</param>
        /// <param name="v">Volatility</param>
        /// <param name="dt">Days</param>
        public Double DiscreteAdjustedBarrier(Double S, Double H, Double v, Double dt)
        {
            Double adjustedBarrier = 0;
            //Adjusted Barrier=B*EXP(-0.5826*Vol*SQRT(dt))
            try
            {
                // A barrier above spot is moved up by exp(0.5826·v·√dt) and one below spot is
                // moved down by the inverse factor; H = 110, S = 100, v = 0.2, dt = 0.01 gives 110
                // × e^0.011652 ≈ 111.29.
                if (H > S)
                {
                    adjustedBarrier = H * Math.Exp(0.5826 * v * Math.Sqrt(dt));
                }
                else if (H < S)
                {
                    adjustedBarrier = H * Math.Exp((-0.5826) * v * Math.Sqrt(dt));
                }
            }
            catch (Exception eX)
            {
                throw eX;
            }
            // When H equals S neither branch runs and 0 is returned, not H.
            return adjustedBarrier;
        }
        #endregion


        public double GetFXInterestRate(int tenor, string investmentCurrency)
        {
            double interestRate = 0;
            try
            {
                return interestRate;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        public double GetFXSpot(string leftCCY, string rightCCY)
        {
            try
            {
                // Reads the SPOT bid and ask for the pair through the rates service, passing an
                // empty string as the third argument.
                PelroRio.Services.Market.PelroRioRatesInfo ratesInfo = new PelroRio.Services.Market.PelroRioRatesService().DBGetFXBidAskRateUsingSQL(leftCCY, rightCCY, "", "SPOT", new PelroRio.Services.Market.PelroRioRatesInfo());
                double BidSpot = ratesInfo.BidSpot;
                double AskSpot = ratesInfo.AskSpot;
                // Returns the mid: bid 1.1000 and ask 1.1002 give 1.1001.
                return (AskSpot + BidSpot) / 2;

            }
            catch (Exception eX)
            {
                throw eX;
            }
        }
        /// <summary>
        /// Looks up the index history for the entity's business date
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="EntityID">Entity ID</param>
        public string GetIndexValue(string index, int EntityID)
        {
            DataTable curveItemsDt = new DataTable();
            DataTable oDT = new DataTable();
            string curDate = string.Empty;
            try
            {
                // The entity's business date is written into curDate by reference and then used as
                // the history date.
                oUtilityFunctions.GetBusinessDate(EntityID, ref curDate);
                oDT = oDBFunctions.GetIndexHistory(index, curDate,0);

                // When history exists, the table's own ToString text is returned rather than any
                // cell value; with no rows the result is an empty string.
                if (oDT.Rows.Count > 0)
                {
                    return oDT.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// GetCorrelationMatrix returns the correlation matrix for the given set of underlyings
        /// </summary>
        /// <param name="correlationString">Correlation given as a List Eg: 0.5,0.8</param>
        /// <param name="basketCount">Number of underlyings</param>
        public string GetCorrelationMatrix(string correlationString, int basketCount)
        {
            string[,] correlationMatrix = null;
            string[] correlationStringArr = null;
            string ModifiedCorrelationValue = string.Empty;
            try
            {
                // Same parsing as GetCorrelationMatrixArray: a comma list becomes the pair slots,
                // and a single value is copied into basketCount slots.
                correlationStringArr = new string[basketCount];
                if (correlationString.Contains(","))
                {
                   correlationStringArr = correlationString.Split(',');
                }
                else
                {
                    for (int i = 0; i <= basketCount - 1; i++)
                    {
                        correlationStringArr[i] = correlationString;
                    }
                }
                // The string form keeps each entry as the text from GetModifiedCorrelationValue;
                // for basket sizes other than 2, 3 and 5 every cell stays null and is rendered as
                // empty text.
                correlationMatrix = new string[basketCount, basketCount];
                for (int i = 0; i <= basketCount - 1; i++)
                {
                    for (int j = 0; j <= basketCount - 1; j++)
                    {
                        // Cell layout matches the double version: for "0.5,0.6,0.7" with three
                        // underlyings the result is [[1,0.5,0.6],[0.5,1,0.7],[0.6,0.7,1]].
                        switch (basketCount)
                        {
                            case 2:
                                if (i == j)
                                {
                                    correlationMatrix[i, j] = Convert.ToString(1);                                    
                                }
                                else
                                {
                                  correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[i].Trim()));                                    
                                }
                                break;
                            case 3:
                                if (i == j)
                                {
                                    correlationMatrix[i, j] = Convert.ToString(1);                                               
                                }
                                else
                                {
                                    switch (i)
                                    {
                                        //row =0
                                        case 0:
                                            correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[j - i - 1].Trim()));
                                            break;
                                        //row=1
                                        case 1:
                                            correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[j - i + 1].Trim()));
                                            break;
                                        //row =2
                                        case 2:
                                            // Row 2 copies from rows 0 and 1, which were filled
                                            // earlier in the outer loop, and trims the copied
                                            // text.
                                            correlationMatrix[i, j] = correlationMatrix[j, i].Trim();
                                            break;
                                    }
                                }
                                break;
                            case 5:
                                if (i == j)
                                {
                                    correlationMatrix[i, j] = Convert.ToString(1);
                                }
                                else
                                {
                                    switch (i)
                                    {
                                        //row =0
                                        case 0:
                                            correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[j - i - 1].Trim()));
                                            break;
                                        //row=1
                                        case 1:
                                            if (j >= i)
                                            {
                                                correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[j - i + 3].Trim()));                                                
                                            }
                                            else
                                            {
                                                correlationMatrix[i, j] = correlationMatrix[j, i];
                                            }
                                            break;
                                        //row =2
                                        case 2:
                                            if (j >= i)
                                            {
                                                correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[j - i + 6].Trim()));                                                
                                            }
                                            else
                                            {
                                                correlationMatrix[i, j] = correlationMatrix[j, i];
                                            }
                                            break;
                                        //row =3
                                        case 3:
                                            if (j >= i)
                                            {
                                                correlationMatrix[i, j] = GetModifiedCorrelationValue(Convert.ToDouble(correlationStringArr[j - i + 8].Trim()));                                              
                                            }
                                            else
                                            {
                                                correlationMatrix[i, j] = correlationMatrix[j, i];
                                            }
                                            break;

                                        //row =4
                                        case 4:
                                            if (j < i)
                                            {
                                                correlationMatrix[i, j] = correlationMatrix[j, i];
                                            }
                                            break;
                                    }
                                }
                                break;
                        }                        
                    }
                }
                // The matrix is rendered by GetCorrelationList as nested bracketed rows.
                return GetCorrelationList(correlationMatrix, basketCount);
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }


        /// <summary>
        /// GetModifiedCorrelationValue retuns the correlation value after checking if there is 100% correlation to avoid matrix singularity issues
        /// </summary>
        /// <param name="correlationValue">correlation value given as bid</param>
        public string GetModifiedCorrelationValue(double correlationValue)
        {
            double epsilon = 0.00001;
            string modifiedCorrelationValue=string.Empty;
            string switchParam;                
            try
            {
                // The value is rounded to two decimals in the invariant culture only to pick a
                // case; the raw value is what gets adjusted.
                switchParam = correlationValue.ToString("0.00", CultureInfo.InvariantCulture);
                switch (switchParam)
                {
                    // Anything that rounds to 1.00 (0.995 up to just under 1.005) is reduced by
                    // 0.00001, so 1.0 becomes 0.99999 and 0.996 becomes 0.99599, keeping the
                    // matrix away from exact singularity.
                    case "1.00":
                        modifiedCorrelationValue = Convert.ToString(correlationValue - epsilon);
                        break;
                    // The same applies at -1.00, where 0.00001 is added instead, so -1.0 becomes
                    // -0.99999.
                    case "-1.00":
                        modifiedCorrelationValue = Convert.ToString(correlationValue + epsilon);
                        break;
                    default:
                        modifiedCorrelationValue = Convert.ToString(correlationValue);
                        break;
                }
                // The text is produced by Convert.ToString, which follows the current culture,
                // unlike the invariant rounding used for the case check.
                switchParam = modifiedCorrelationValue;
            }
            catch (Exception eX)
            {
                throw eX;
            }
            return switchParam;
        }

        /// <summary>
        /// GetCorrelationList formats the correlation matrix and converters it into string list 
        /// </summary>
        /// <param name="correlationMatrix">Correlation matrix</param>
        /// <param name="basketCount">Number of underlyings</param>
        public string GetCorrelationList(string[,] correlationMatrix, int basketCount)
        {
            string correlationList = string.Empty;
            try
            {
               // Builds a bracketed row-major list: a 2×2 matrix of "1" and "0.5" becomes
               // "[[1,0.5],[0.5,1]]", with commas only between elements and between rows.
               correlationList = correlationList + "[" ;
               for (int i = 0; i <= basketCount-1; i++)
               {                   
                   correlationList = correlationList+ "[";
                   for (int j = 0; j <= basketCount-1; j++)
                   {
                       // Null cells are concatenated as empty text, so an unfilled matrix still
                       // gives the brackets and commas.
                       correlationList = correlationList + correlationMatrix[i, j];
                        if (j < basketCount-1)
                        {
                            correlationList = correlationList + ",";
                        }
                   }
                    correlationList = correlationList + "]";
                    if (i < basketCount-1)
                    {
                        correlationList = correlationList + ",";
                    }
               }
                correlationList = correlationList + "]";
                return correlationList;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// GetReturns outputs the returns for the spot in an array
        /// </summary>
        /// <param name="spotArray">Array of spot values for each underlying</param>
        public double[] GetReturns(double[] spotArray)
        {
            double[] returnArray = null;
            try
            {
                // n spots give n-1 log returns ln(S[i+1]/S[i]); [100, 110] gives [0.0953]. An
                // empty array makes the array size negative, so the allocation throws.
                returnArray = new double[spotArray.Length -1];
                for (int i = 0; i <= spotArray.Length-2; i++)
                {
                    // A zero or negative spot gives infinity or NaN for the return, not an
                    // exception.
                    returnArray[i] = Math.Log(spotArray[i + 1] / spotArray[i]);                   
                }
                return returnArray;
            }
            catch (Exception eX)
            {
                throw eX;
            }
        }

        /// <summary>
        /// currentDate must parse with Convert.ToDateTime. The first cell of the first history row
        /// comes back as text, and GetDividendYieldString converts it to double as the previous
        /// price.
        /// </summary>
        public string GetPreviousIndexValue(string index, int EntityID, string currentDate)
        {
            try
            {
                // This reads the index history one calendar day before currentDate. With no rows,
                // Rows[0] throws and the error is wrapped in PelroRioServiceException.
                string refPrice = oDBFunctions.GetIndexHistory(index, Convert.ToDateTime(currentDate).AddDays(-1).ToString(), 0).Rows[0][0].ToString();
                if (refPrice != null)
                {
                    return refPrice;
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception eX)
            {
                throw new PelroRioServiceException(eX);
            }
        }

        public string GetDividendYields5(string strShareCode1, string strShareCode2, string strShareCode3, string strShareCode4, string strShareCode5, Int32 noOfShares)
        {
            try
            {
                string strDividendYields;
                // The five share codes and the count are passed straight to DB_GetDividendYields5
                // and its string is returned unchanged; any failure comes back wrapped in
                // PelroRioServiceException.
                strDividendYields = oDBFunctions.DB_GetDividendYields5( strShareCode1, strShareCode2, strShareCode3, strShareCode4, strShareCode5, noOfShares);

                return strDividendYields;
            }
            catch (Exception eX)
            {
                throw new PelroRioServiceException(eX);
            }
        }

        public string GetCorrelationCSV(string strShareCode1, string strShareCode2, string strShareCode3, string strShareCode4, string strShareCode5, string strTenorDays, Int32 noOfShares)
        {
            try
            {
                string strDividendYields;
                // The five share codes, the tenor and the count go to DB_CorrelationCSV, and its
                // text is returned as is through strDividendYields; failures are wrapped in
                // PelroRioServiceException.
                strDividendYields = oDBFunctions.DB_CorrelationCSV(strShareCode1, strShareCode2, strShareCode3, strShareCode4, strShareCode5, strTenorDays, noOfShares);

                return strDividendYields;
            }
            catch (Exception eX)
            {
                throw new PelroRioServiceException(eX);
            }
        }

    }

}

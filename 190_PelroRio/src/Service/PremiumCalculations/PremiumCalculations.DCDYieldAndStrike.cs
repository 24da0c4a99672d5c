using System;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Service.PremiumCalculations;

public partial class PremiumCalculations : IPremiumCalculations
{
    #region PremiumCalculator

    /**
     * Function to calculate the Split of the Yield with respect to RM Margin, M&M Spread, Option Premium
     */
    public string DCD_Yield(double truncate_premium, string rmmargin, string mmspread, string premiumspread,
        string annual_or_noannual_rmmargin, string annual_or_noannual_mmspread, string annual_or_noannual_premiumspread,
        string depositdays, string ccybasis1, string boardrate, string premiumspreadbasedon,
        string OptionPremBasedOn, long EntityID)
    {
        // dcd_premium_spreadonly is reused: in the branches without the RM-margin flag it first
        // holds the yield before the RM margin is added, and after the branches it is overwritten
        // with the premium-only component that goes into the output.
        var dcd_rmmargin = 0.0;
        var dcd_mmspread = 0.0;
        var dcd_premiumspread = 0.0;
        var dcd_premium_spreadonly = 0.0;
        var dcd_premium_no_spread = 0.0;
        var it_scaled_up_percent = 0.0;
        // The RM margin enters with its sign flipped, so a positive margin lowers the yield built
        // below; rmmargin "0.5" becomes -0.005.
        dcd_rmmargin = -1 * Convert.ToDouble(rmmargin) / 100;
        dcd_mmspread = Convert.ToDouble(mmspread) / 100;
        dcd_premiumspread = Convert.ToDouble(premiumspread) / 100;
        // Any flag other than ANNUALISED, compared case-insensitively, scales the value by
        // depositdays/ccybasis1; with 90 days on a 360 basis, an mmspread of "0.2" becomes 0.002 *
        // 0.25 = 0.0005.
        if (annual_or_noannual_rmmargin.ToUpper() != "ANNUALISED")
            dcd_rmmargin *= Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1);
        if (annual_or_noannual_mmspread.ToUpper() != "ANNUALISED")
            dcd_mmspread *= Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1);
        // Read per entity; only "Y" or "YES", in any case, puts the RM margin inside the scaled-up
        // sum rather than adding it afterwards.
        var UseRMMarginToCalculateScaledUpYield = "";
        UseRMMarginToCalculateScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance()
            .GetConfigValue("UseRMMarginToCalculateScaledUpYield", EntityID);
        var useDefferedPremium = "";
        useDefferedPremium = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDeferredPremium", EntityID);
        // Deferred premium grows the premium by simple interest at the board rate over the deposit
        // period; a premium of 0.01 with boardrate 5, 90 days and basis 360 becomes 0.01 * (1 +
        // 0.05 * 0.25) = 0.010125. Every branch below then uses this grown value.
        if (string.Compare(useDefferedPremium, "Y", true) == 0 ||
            string.Compare(useDefferedPremium, "YES", true) == 0)
            truncate_premium *= 1 +
                                Convert.ToDouble(boardrate) / 100 * Convert.ToDouble(depositdays) /
                                Convert.ToDouble(ccybasis1);
        var useBoardRatePercent = "";
        // PREMIUM applies the premium spread in proportion to the premium, premium * (1 + spread);
        // any other value adds the spread to the premium outright, as in the else branch.
        if (string.Compare(premiumspreadbasedon.ToUpper(), "PREMIUM", true) == 0)
        {
            // With "P" the premium is annualised by ccybasis1/depositdays and added straight to
            // the rate sum; any other value also divides the whole sum by (1 - truncate_premium),
            // which is undefined when the premium is 1.
            if (string.Compare(OptionPremBasedOn, "P", true) == 0)
            {
                // Example with mm 0, boardrate 5, RM 0, premium 0.01, spread 0, 90 days on a 360
                // basis: 100 * (0.05 + 0.01 * 4) = 9, a 9% yield.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 ||
                    string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                    it_scaled_up_percent = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 + dcd_rmmargin +
                                                  (truncate_premium + truncate_premium * dcd_premiumspread) *
                                                  Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays));
                else
                {
                    // The same sum without the RM margin, which is then added as a percent; in
                    // this branch the result equals the flag branch above.
                    dcd_premium_spreadonly = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 +
                                                    (truncate_premium + truncate_premium * dcd_premiumspread) *
                                                    Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays));
                    it_scaled_up_percent = dcd_premium_spreadonly + dcd_rmmargin * 100;
                }
                dcd_premium_no_spread = 1;
                double tmp_rr = Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays);
            }
            else
            {
                // The division grosses the whole sum up, RM margin included; with the numbers from
                // the "P" example, 9 / 0.99 gives about 9.0909.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 ||
                    string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                    it_scaled_up_percent = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 + dcd_rmmargin +
                                                  (truncate_premium + truncate_premium * dcd_premiumspread) *
                                                  Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays)
                                           ) / (1 - truncate_premium);
                else
                {
                    // Here the RM margin is added after the division, so unlike the flag branch it
                    // is not scaled by 1 / (1 - truncate_premium).
                    dcd_premium_spreadonly = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 +
                                                    (truncate_premium + truncate_premium * dcd_premiumspread) *
                                                    Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays)
                                               ) / (1 - truncate_premium);
                    it_scaled_up_percent = dcd_premium_spreadonly + dcd_rmmargin * 100;
                }
                dcd_premium_no_spread = 1 + it_scaled_up_percent / 100 *
                    (Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1));
                double tmp_rr = Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays);
            }
        }
        else
        {
            // Additive spread: (premium + spread) is annualised together, so the premium spread is
            // not scaled by any annualisation flag in this path.
            if (string.Compare(OptionPremBasedOn, "P", true) == 0)
            {
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 ||
                    string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                    it_scaled_up_percent = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 + dcd_rmmargin +
                                                  (truncate_premium + dcd_premiumspread) *
                                                  Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays));
                else
                {
                    // As in the PREMIUM path, the RM margin is added afterwards as a percent; for
                    // "P" this matches the flag branch exactly.
                    dcd_premium_spreadonly = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 +
                                                    (truncate_premium + dcd_premiumspread) *
                                                    Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays));
                    it_scaled_up_percent = dcd_premium_spreadonly + dcd_rmmargin * 100;
                }
                dcd_premium_no_spread = 1;
                double tmp_rr = Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays);
            }
            else
            {
                // Same gross-up by (1 - truncate_premium) as the PREMIUM path, applied to the
                // additive premium-plus-spread term.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 ||
                    string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                    it_scaled_up_percent = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 + dcd_rmmargin +
                                                  (truncate_premium + dcd_premiumspread) *
                                                  Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays)
                                           ) / (1 - truncate_premium);
                else
                {
                    // The RM margin is again kept outside the gross-up.
                    dcd_premium_spreadonly = 100 * (dcd_mmspread + Convert.ToDouble(boardrate) / 100 +
                                                    (truncate_premium + dcd_premiumspread) *
                                                    Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays)
                                               ) / (1 - truncate_premium);
                    it_scaled_up_percent = dcd_premium_spreadonly + dcd_rmmargin * 100;
                }
                dcd_premium_no_spread = 1 + it_scaled_up_percent / 100 *
                    (Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1));
                double tmp_rr = Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays);
            }
        }

        // useBoardRatePercent is still empty here, so the comparison fails and the second formula
        // runs: it strips the RM margin, the annualised premium spread and the MM spread from the
        // scaled-up yield. In the first worked example this leaves 100 * 0.09 = 9.
        if (string.Compare(useBoardRatePercent, "Y", true) == 0 ||
            string.Compare(useBoardRatePercent, "YES", true) == 0)
            dcd_premium_spreadonly = 100 * (it_scaled_up_percent / 100 - dcd_rmmargin);
        else
            dcd_premium_spreadonly = 100 * (it_scaled_up_percent / 100 - dcd_rmmargin - dcd_premiumspread *
                Convert.ToDouble(ccybasis1) / Convert.ToDouble(depositdays) - dcd_mmspread);
        // The scaled-up percent is truncated toward zero to precision + 2 = 6 decimals: 9.12345678
        // becomes 9123456.78, then 9123456 after the int cast, then 9.123456. The cast keeps this
        // only for magnitudes below about 2147.48 percent.
        var precision = 4;
        double display_scaled_up_digits = 0;
        display_scaled_up_digits = it_scaled_up_percent * Math.Pow(10, precision + 2);
        display_scaled_up_digits = (int)display_scaled_up_digits / Math.Pow(10, precision + 2);
        // The truncation residue (zero or negative for a positive yield) is moved into the RM
        // margin, so the margin absorbs whatever the displayed yield dropped; a residue of
        // -0.00000078 percent lowers the margin by 0.0000000078.
        var modified_percent = display_scaled_up_digits - it_scaled_up_percent;
        var modified_yield_percent = dcd_rmmargin - modified_percent / 100;
        var oStringBuilder = new System.Text.StringBuilder();
        // Output order: truncated yield; exact yield; premium-only part; adjusted RM margin in
        // percent; premium in percent, after any deferral. Doubles are formatted under the current
        // culture.
        oStringBuilder.Append(display_scaled_up_digits + ";" + it_scaled_up_percent + ";" +
                              dcd_premium_spreadonly + ";" + modified_yield_percent * 100 +
                              ";" + truncate_premium * 100);
        return oStringBuilder.ToString();
    }

    #endregion PremiumCalculator

    #region VannaVolgaLibary Pricer

    /// <summary>
    /// Prices a named FX strategy on a single interpolated ATM vol and continuously compounded
    /// rates, flips the sign for sells, and returns the price as a string; unknown strategies or a
    /// non-positive first tenor yield "0".
    /// </summary>
    public string StrategyPricerCalculator(string strategyname, string callputflag, string spot,
        string strike1, string strike2, string strike3, string SoftTenorCode1, string SoftTenorCode2,
        string currentDate, string assetPair, string NotionalCcy, string BuySell, string EntityID, string yearBasis,
        string premiumccy)
    {
        var result = 0.0;

        {
            // The config lookup's result is not stored, so DebugPremiumService stays "YES" and
            // every call logs its inputs.
            var DebugPremiumService = "YES";
            PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumService", 4);
            if (string.Compare(DebugPremiumService, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("Service Function Name : StrategyPricerCalculator");
                oLogger.LogInformationMessage("Strategy Name :" + strategyname);
                oLogger.LogInformationMessage("Currency Pair :" + assetPair);
                oLogger.LogInformationMessage("Spot Rate :" + spot);
                oLogger.LogInformationMessage("Strike Rate :" + strike1);
                oLogger.LogInformationMessage("Strike Rate :" + strike2);
                oLogger.LogInformationMessage("Strike Rate :" + strike3);
                oLogger.LogInformationMessage("Tenor :" + SoftTenorCode1);
                oLogger.LogInformationMessage("Tenor :" + SoftTenorCode2);
                oLogger.LogInformationMessage("Current Date :" + currentDate);
                oLogger.LogInformationMessage("Year Basis :" + yearBasis);
                oLogger.LogInformationMessage("BuySell Flag :" + BuySell);
                oLogger.LogInformationMessage("CallPut Flag :" + callputflag);
                oLogger.LogInformationMessage("Premium Currency :" + premiumccy);
                oLogger.LogInformationMessage("Notional Currency :" + NotionalCcy);
                oLogger.LogInformationMessage("Entity ID :" + EntityID);
            }
        }

        var p_Strategy = new Strategy();
        var objVannaVolga = new vanna_volga_functions();

        // The two currency codes of the pair select the yield curves read below.
        var dLeftRate = oAssetFunctions.GetLeftAsset(assetPair);
        var dRightRate = oAssetFunctions.GetRightAsset(assetPair);


        double dHtDays1 = 0;
        double dHtDays2 = 0;

        // getHardTenor fills the day count by reference; the second tenor is resolved only for
        // calendar spreads, so dHtDays2 stays 0 for all other strategies.
        getHardTenor(currentDate, SoftTenorCode1, ref dHtDays1);

        if (strategyname.ToUpper() == "CALENDARSPREAD" || strategyname.ToUpper() == "CALENDAR SPREAD")
            getHardTenor(currentDate, SoftTenorCode2, ref dHtDays2);

        DateTime start_day;
        // This parse and the tenor lookups sit outside the try block, so their exceptions skip the
        // error log below.
        start_day = Convert.ToDateTime(currentDate);
        var bsdt_rates_Ls = new DataTable();
        var bsdt_rates_Rs = new DataTable();
        DataTable data;

        var sData = new System.Text.StringBuilder();
        var K_term_BS = string.Empty;
        try
        {
            // The parsed value is discarded; this only makes a non-numeric yearBasis throw inside
            // the try, where it is logged.
            if (!string.IsNullOrEmpty(yearBasis)) Convert.ToDouble(yearBasis);
            // With no positive day count nothing is priced and result stays 0.
            if (dHtDays1 > 0)
            {
                var FXVolSrc = "NO";
                // Each vol row is one maturity pillar; the row order is copied as-is into the
                // arrays that spline interpolates over.
                data = oDBFunctions.GetFXVolFromDB_onConfig(assetPair, FXVolSrc, "");

                var dmtyNum = new double[data.Rows.Count];
                var _25dputvol = new double[data.Rows.Count];
                var _25dcallvol = new double[data.Rows.Count];

                var nTenorDays = new int[data.Rows.Count];

                for (var dataindx = 0; dataindx < data.Rows.Count; dataindx++)
                {
                    dmtyNum[dataindx] = Convert.ToDouble(data.Rows[dataindx]["ATM Vol"]);
                    _25dputvol[dataindx] = Convert.ToDouble(data.Rows[dataindx]["25 Delta Put"]);
                    _25dcallvol[dataindx] = Convert.ToDouble(data.Rows[dataindx]["25 Delta Call"]);
                    nTenorDays[dataindx] = Convert.ToInt32(data.Rows[dataindx]["Maturity"]);
                }

                // One yield curve per currency, read from the "tenor" and "YCRateMid" columns.
                bsdt_rates_Ls = oDBFunctions.GetYieldCurveData(dLeftRate);
                bsdt_rates_Rs = oDBFunctions.GetYieldCurveData(dRightRate);

                var nTenorDays_Rs = new int[bsdt_rates_Rs.Rows.Count];
                var nTenorDays_Ls = new int[bsdt_rates_Ls.Rows.Count];

                var r_Rs = new double[bsdt_rates_Rs.Rows.Count];
                var r_Ls = new double[bsdt_rates_Ls.Rows.Count];
                for (var rsindx = 0; rsindx < bsdt_rates_Ls.Rows.Count; rsindx++)
                {
                    nTenorDays_Ls[rsindx] = Convert.ToInt32(bsdt_rates_Ls.Rows[rsindx]["tenor"]);
                    r_Ls[rsindx] = Convert.ToDouble(bsdt_rates_Ls.Rows[rsindx]["YCRateMid"]);
                }

                for (var ensrindx = 0; ensrindx < bsdt_rates_Rs.Rows.Count; ensrindx++)
                {
                    nTenorDays_Rs[ensrindx] = Convert.ToInt32(bsdt_rates_Rs.Rows[ensrindx]["tenor"]);
                    r_Rs[ensrindx] = Convert.ToDouble(bsdt_rates_Rs.Rows[ensrindx]["YCRateMid"]);
                }

                double d_ATMf = 0;
                double d_25dpf = 0;
                double d_25dcf = 0;
                // Table values are in percent, hence the division by 100; these are interpolated
                // at the first tenor's day count.
                d_ATMf = objVannaVolga.spline(nTenorDays, dmtyNum, data.Rows.Count, dHtDays1, dHtDays1) / 100.0;
                d_25dpf = objVannaVolga.spline(nTenorDays, _25dputvol, data.Rows.Count, dHtDays1, dHtDays1) / 100.0;
                d_25dcf = objVannaVolga.spline(nTenorDays, _25dcallvol, data.Rows.Count, dHtDays1, dHtDays1) / 100.0;

                var dr_Lf = objVannaVolga.spline(nTenorDays_Ls, r_Ls, bsdt_rates_Ls.Rows.Count, dHtDays1, dHtDays1) /
                            100.0;
                var dr_Rf = objVannaVolga.spline(nTenorDays_Rs, r_Rs, bsdt_rates_Rs.Rows.Count, dHtDays1, dHtDays1) /
                            100.0;

                double d_ATMs = 0;
                double d_25dps = 0;
                double d_25dcs = 0;

                // Second-tenor vols and rates; outside calendar spreads dHtDays2 is 0, so they are
                // read at day 0.
                d_ATMs = objVannaVolga.spline(nTenorDays, dmtyNum, data.Rows.Count, dHtDays2, dHtDays1) / 100.0;
                d_25dps = objVannaVolga.spline(nTenorDays, _25dputvol, data.Rows.Count, dHtDays2, dHtDays1) / 100.0;
                d_25dcs = objVannaVolga.spline(nTenorDays, _25dcallvol, data.Rows.Count, dHtDays2, dHtDays1) / 100.0;
                double dr_Ls = 0.0, dr_Rs = 0.0;

                dr_Rs = objVannaVolga.spline(nTenorDays_Rs, r_Rs, bsdt_rates_Rs.Rows.Count, dHtDays2, dHtDays2) /
                        100.0;
                dr_Ls = objVannaVolga.spline(nTenorDays_Ls, r_Ls, bsdt_rates_Ls.Rows.Count, dHtDays2, dHtDays2) /
                        100.0;
                double dFwdTenor = 0;

                double dSpotTenor = 0;

                // Simple rates become continuously compounded ones: ln(1 + r * t) / t with t =
                // days / yearBasis. For 5% over 90 days on a 360 basis, ln(1.0125) / 0.25 is about
                // 0.04969. All four conversions use dHtDays1 as the day count.
                dr_Lf = Math.Log(1 + dHtDays1 / Convert.ToDouble(yearBasis) * dr_Lf) *
                        Convert.ToDouble(yearBasis) / dHtDays1;
                dr_Rf = Math.Log(1 + dHtDays1 / Convert.ToDouble(yearBasis) * dr_Rf) *
                        Convert.ToDouble(yearBasis) / dHtDays1;
                dr_Ls = Math.Log(1 + dHtDays1 / Convert.ToDouble(yearBasis) * dr_Ls) *
                        Convert.ToDouble(yearBasis) / dHtDays1;
                dr_Rs = Math.Log(1 + dHtDays1 / Convert.ToDouble(yearBasis) * dr_Rs) *
                        Convert.ToDouble(yearBasis) / dHtDays1;

                // Year fractions for the pricers; dSpotTenor is 0 except for calendar spreads.
                dFwdTenor = dHtDays1 / Convert.ToDouble(yearBasis);
                dSpotTenor = dHtDays2 / Convert.ToDouble(yearBasis);

                // Names match case-insensitively through several aliases each; an unmatched name
                // falls to default and leaves result at 0.
                switch (strategyname.ToUpper())
                {
                    case "CALL":
                    case "VANILLA CALL":
                    case "VANILLACALL":
                        // The right-currency rate is passed before the left-currency rate, and
                        // only the ATM vol is used, not the delta vols.
                        result = p_Strategy.GetVanillaCall(Convert.ToDouble(spot), Convert.ToDouble(strike1), dr_Rf,
                            dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy, NotionalCcy);
                        break;
                    case "PUT":
                    case "VANILLA PUT":
                    case "VANILLAPUT":
                        result = p_Strategy.GetVanillaPut(Convert.ToDouble(spot), Convert.ToDouble(strike1), dr_Rf,
                            dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy, NotionalCcy);
                        break;
                    case "CALLSPREAD":
                    case "CS":
                    case "CALL SPREAD":
                        result = p_Strategy.Call_Spread(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), dr_Rf, dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy,
                            NotionalCcy);
                        break;
                    case "PS":
                    case "PUT SPREAD":
                    case "PUTSPREAD":
                        result = p_Strategy.Put_Spread(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), dr_Rf, dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy,
                            NotionalCcy);
                        break;
                    case "STRADDLE":
                        result = p_Strategy.GetStraddlePrice(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            dr_Rf, dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy, NotionalCcy);
                        break;
                    case "STRANGLE":
                        result = p_Strategy.GetStranglePrice(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), dr_Rf, dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy,
                            NotionalCcy);
                        break;
                    case "BUTTERFLY":
                        result = p_Strategy.GetButterflyPrice(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), Convert.ToDouble(strike3), dr_Rf, dr_Lf, d_ATMf, dFwdTenor,
                            callputflag, assetPair, premiumccy, NotionalCcy);
                        break;
                    case "RISKREVERSAL":
                    case "RISK REVERSAL":
                    case "RR":
                        result = p_Strategy.GetRiskReversalPrice(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), dr_Rf, dr_Lf, d_ATMf, dFwdTenor, assetPair, premiumccy,
                            NotionalCcy);
                        break;
                    case "CALENDARSPREAD":
                    case "CALENDAR SPREAD":
                        // A blank or zero second strike defaults to the first, giving a
                        // same-strike calendar spread.
                        if (string.IsNullOrWhiteSpace(strike2) || Convert.ToDouble(strike2) == 0) strike2 = strike1;
                        result = p_Strategy.CalendarSpread(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), dr_Rf, dr_Lf, dr_Rs, dr_Ls, d_ATMf, d_ATMs, dSpotTenor,
                            dFwdTenor, callputflag, assetPair, premiumccy, NotionalCcy);
                        break;
                    case "SEAGULL":
                    case "SEA GULL":
                    case "SG":
                        result = p_Strategy.GetSeagullPrice(Convert.ToDouble(spot), Convert.ToDouble(strike1),
                            Convert.ToDouble(strike2), Convert.ToDouble(strike3), dr_Rf, dr_Lf, d_ATMf, dFwdTenor,
                            assetPair, premiumccy, NotionalCcy);
                        break;
                    default:
                        break;
                }
            }

            // Only "SELL", in any case, negates the price; every other value keeps it as a buy.
            if (BuySell.ToUpper() == "SELL") result = result * -1;

            // Formatted with the current culture's decimal separator.
            K_term_BS = result.ToString();
        }
        catch (Exception ex)
        {
            // Callers receive a new Exception carrying only the original message; the original
            // exception is not attached as the inner exception.
            objLog.WriteLog(Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_BS " + ex.Message);
            throw new Exception(ex.Message);
        }

        return K_term_BS;
    }

    #endregion VannaVolgaLibary Pricer

    #region StrikeCalculator

    /// <summary>
    /// Inverts DCD_Yield: solves its yield formula for the premium. Example with the PREMIUM and
    /// PRINCIPAL branch, yield 9, boardrate 5, margins and spread 0, DepositDays 0.25: 0.25 * (0.09
    /// - 0.05) / 1 = 0.01, the premium that produced 9% there.
    /// </summary>
    public double premium_from_yield(double yield, string rmmargin, string mmspread,
        string premiumspread,
        string annual_or_noannual_rmmargin, string annual_or_noannual_mmspread,
        string annual_or_noannual_premiumspread, double DepositDays,
        string ccybasis1, string boardrate, string premiumspreadbasedon, string OptionPremBasedOn, long EntityID)
    {
        double dcd_rmmargin = 0;
        double dcd_mmspread = 0;
        double dcd_premiumspread = 0;
        // Same sign and percent conventions as DCD_Yield; DepositDays multiplies the rates
        // directly, and DCD_Solve_For_Strike passes it as a year fraction.
        dcd_rmmargin = -1 * Convert.ToDouble(rmmargin) / 100;
        dcd_mmspread = Convert.ToDouble(mmspread) / 100;
        dcd_premiumspread = Convert.ToDouble(premiumspread) / 100;
        double unitpremium = 0;
        var dcd_depositdays = Convert.ToDouble(DepositDays);
        var dcd_boardrate = Convert.ToDouble(boardrate) / 100;
        var dcd_principle_percent = yield / 100;

        if (annual_or_noannual_rmmargin.ToUpper() != "ANNUALISED")
            dcd_rmmargin *= Convert.ToDouble(dcd_depositdays) / Convert.ToDouble(ccybasis1);
        if (annual_or_noannual_mmspread.ToUpper() != "ANNUALISED")
            dcd_mmspread *= Convert.ToDouble(dcd_depositdays) / Convert.ToDouble(ccybasis1);
        // Unlike DCD_Yield, the premium spread's annualisation flag is honoured here.
        if (annual_or_noannual_premiumspread.ToUpper() != "ANNUALISED")
            dcd_premiumspread *= Convert.ToDouble(dcd_depositdays) / Convert.ToDouble(ccybasis1);
        // The "Y" default is replaced by the entity config value.
        var UseRMMarginToCalculateScaledUpYield = "Y";
        UseRMMarginToCalculateScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance()
            .GetConfigValue("UseRMMarginToCalculateScaledUpYield", EntityID);
        // Matched case-insensitively; the option-premium basis here must be "PRINCIPAL", whereas
        // DCD_Yield tests for "P".
        if (string.Compare(premiumspreadbasedon, "PREMIUM", true) == 0)
        {
            if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
            {
                // Rearranging y = mm + board + rm + p(1 + ps)/t gives p = t(y - rm - mm - board) /
                // (1 + ps); both flag arms compute this.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield.ToUpper(), "Y", true) == 0 ||
                    string.Compare(UseRMMarginToCalculateScaledUpYield.ToUpper(), "YES", true) == 0)
                    unitpremium = Convert.ToDouble(dcd_depositdays) *
                                  (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) /
                                  (1 + dcd_premiumspread);
                else
                    unitpremium = Convert.ToDouble(dcd_depositdays) *
                                  (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) /
                                  (1 + dcd_premiumspread);
            }
            else
            {
                // Only "Y" selects the first formula here; "YES" falls to the second. The
                // denominator inverts the (1 - premium) gross-up: solving y(1 - p) = mm + board +
                // rm + p(1 + ps)/t gives p(1 + ps + t*y) = t(y - rm - mm - board).
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    unitpremium = Convert.ToDouble(dcd_depositdays) *
                                  (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) /
                                  (1 + dcd_premiumspread + dcd_depositdays * dcd_principle_percent);
                else
                    unitpremium = Convert.ToDouble(dcd_depositdays) *
                                  (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) /
                                  (1 + dcd_premiumspread + dcd_depositdays * dcd_principle_percent -
                                   dcd_depositdays * dcd_rmmargin);
            }
        }
        else
        {
            // Additive spread: y = mm + board + rm + (p + ps)/t inverts to p = t(y - rm - mm -
            // board) - ps.
            if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
            {
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    unitpremium = Convert.ToDouble(dcd_depositdays) *
                                      (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) -
                                      dcd_premiumspread
                    ;
                else
                    unitpremium = Convert.ToDouble(dcd_depositdays) *
                                      (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) -
                                      dcd_premiumspread
                    ;
            }
            else
            {
                // The additive spread under the gross-up, inverted the same way, with y - rm used
                // when the flag is off.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield.ToUpper(), "Y", true) == 0 ||
                    string.Compare(UseRMMarginToCalculateScaledUpYield.ToUpper(), "YES", true) == 0)
                    unitpremium = (Convert.ToDouble(dcd_depositdays) *
                                   (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) -
                                   dcd_premiumspread) /
                                  (1 + dcd_principle_percent * dcd_depositdays);
                else
                    unitpremium = (Convert.ToDouble(dcd_depositdays) *
                                   (dcd_principle_percent - dcd_rmmargin - dcd_mmspread - dcd_boardrate) -
                                   dcd_premiumspread) /
                                  (1 + (dcd_principle_percent - dcd_rmmargin) * dcd_depositdays);
            }
        }

        // A fraction of principal per unit, not a percent.
        return unitpremium;
    }

    /// <summary>
    /// Converts a target yield into a strike: yield to premium fraction, premium scaled by spot,
    /// then a numeric strike solve. It returns the strike, the ATM vol and both zero rates in
    /// percent, plus a Greek value, joined by semicolons.
    /// </summary>
    public string DCD_Solve_For_Strike(string CcyPair, string spot, string notional, string fixing_days,
        string forward_days, string currentdate,
        string rmmargin, string mmspread,
        string annual_or_noannual_rmmargin,
        string annual_or_noannual_mmspread,
        string annual_or_noannual_premiumspread,
        string premiumspread,
        string boardrate,
        string premiumspreadbasedon, string OptionPremBasedOn, string notionalccy, string premiumccy,
        string pricingmodel, string optiontype, string KI_barrier, string KO_barrier,
        string ccybasis1, string ccybasis2, string depositdays, string yield, string Entity_ID)
    {
        var dd_strike = 0.0;
        var objVannaVolga = new vanna_volga_functions();
        var dLeftRate = oAssetFunctions.GetLeftAsset(CcyPair);
        var dRightRate = oAssetFunctions.GetRightAsset(CcyPair);

        double dHtDays1 = 0;
        double dHtDays2 = 0;
        // Fixing days drive the strike solve's time; forward days are passed to vol_and_irs.
        getHardTenor(currentdate, fixing_days, ref dHtDays1);
        getHardTenor(currentdate, forward_days, ref dHtDays2);
        var goodorderccy = "";
        // The pair is a call when it already matches its good-order form, and a put otherwise; the
        // comparison is trimmed and case-insensitive.
        oDBFunctions.makeGoodOrderPair(CcyPair, ref goodorderccy, "");
        var callputflag = "";
        if (CcyPair.ToUpper().Trim() == goodorderccy.ToUpper().Trim())
            callputflag = "CALL";
        else
            callputflag = "PUT";

        var dmtyNum_G = 0.0;
        var _25dputvol = 0.0;
        var _25dcallvol = 0.0;
        var dEnr = 0.0;
        var _10dputvol = 0.0;
        var dZero_Rl = 0.0;
        var dZero_Rs = 0.0;
        // Parsed as 32-bit, so an entity id beyond int range throws OverflowException.
        long _EntityID = Convert.ToInt32(Entity_ID);
        double IsUP = 0;
        double IsIO = 0;
        var dAmt = Convert.ToDouble(notional);
        // Calculate Time to expiry and Zero rates.
        var dstktenor = dHtDays1 / Convert.ToDouble(ccybasis1);

        var Kup_f = 0.0;
        var Klow_f = 0.0;
        var K25pu = 0.0;

        //This function is used to solve for the strikes
        var optionPremiumPercentOfSpot = 0.0;

        // Delta-to-strike conversion: spot times exp of (rate difference plus half variance) * T,
        // plus the inverse-normal of a discounted delta times vol * sqrt(T). normsinv(0.25 ...) is
        // negative, so adding it lowers the put-side strike, while the call and ATM formulas
        // subtract it.
        K25pu = Convert.ToDouble(spot) * Math.Exp(
            (dZero_Rl - dZero_Rs + Math.Pow(_25dputvol, 2) / 2) * dstktenor +
            objVannaVolga.normsinv(0.25 * Math.Exp(dZero_Rs * dstktenor)) * _25dputvol * Math.Pow(dstktenor, 0.5));
        // Call-side strike from the 25-delta call vol. Each K value uses the vol and rate
        // variables as they stand at this point.
        Kup_f = Convert.ToDouble(spot) * Math.Exp(
            (dZero_Rl - dZero_Rs + Math.Pow(_25dcallvol, 2) / 2) * dstktenor -
            objVannaVolga.normsinv(0.25 * Math.Exp(dZero_Rs * dstktenor)) * _25dcallvol * Math.Pow(dstktenor, 0.5));
        // Uses delta 0.5 with the ATM vol; these three strikes feed both the vanna-volga solve and
        // its Greek.
        Klow_f = Convert.ToDouble(spot) * Math.Exp(
            (dZero_Rl - dZero_Rs + Math.Pow(dmtyNum_G, 2) / 2) * dstktenor -
            objVannaVolga.normsinv(0.5 * Math.Exp(dZero_Rs * dstktenor)) * dmtyNum_G * Math.Pow(dstktenor, 0.5));

        ////// Strike calcualted through Strike--->Premium(ForwardPrice)--->Premium in %Notinal--->Premium in yeild --->strike.
        optionPremiumPercentOfSpot = premium_from_yield(Convert.ToDouble(yield), rmmargin, mmspread,
            premiumspread, annual_or_noannual_rmmargin, annual_or_noannual_mmspread,
            annual_or_noannual_premiumspread, Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1),
            ccybasis1, boardrate, premiumspreadbasedon, OptionPremBasedOn, _EntityID);

        // Both branches scale the premium fraction by spot, e.g. 0.01 * 1.30 = 0.013 in price
        // units per unit of notional.
        if (callputflag.ToUpper() == "CALL")
            optionPremiumPercentOfSpot = optionPremiumPercentOfSpot * Convert.ToDouble(spot);
        else if (callputflag.ToUpper() == "PUT") optionPremiumPercentOfSpot = optionPremiumPercentOfSpot * Convert.ToDouble(spot);

        // Fills the vols and zero rates by reference for the pair, using both day counts and both
        // bases.
        vol_and_irs(goodorderccy, CcyPair, ref _10dputvol, ref _25dcallvol, ref dmtyNum_G, ref _25dputvol, ref dEnr,
            ref dZero_Rs, ref dZero_Rl, dHtDays2, dHtDays1, Convert.ToDouble(ccybasis1), Convert.ToDouble(ccybasis2));

        // Returns the option-type string used by the solver and Black-Scholes Greeks, and sets
        // IsUP and IsIO by reference from spot and the barriers.
        var str_opttype = SetOptionDetails1(optiontype, Convert.ToDouble(spot), Convert.ToDouble(KI_barrier),
            Convert.ToDouble(KO_barrier), ref IsUP, ref IsIO);
        //Solving for strike using the Premium(ForwardPrice). 
        dd_strike = strike_from_premium(str_opttype, optionPremiumPercentOfSpot, Convert.ToDouble(spot), dZero_Rs,
            dZero_Rl, _25dcallvol, dmtyNum_G, _25dputvol, Convert.ToDouble(depositdays), dHtDays1,
            Convert.ToDouble(ccybasis1), pricingmodel,
            Convert.ToDouble(KI_barrier), Convert.ToDouble(KO_barrier), dAmt, Kup_f, Klow_f, K25pu);
        ////// Strike calcualted through Strike--->Premium(ForwardPrice)--->Premium in %Notinal--->Premium in yeild --->strike.

        var Greeks = 0.0;
        // The Black-Scholes Greek takes time as depositdays/ccybasis1 in years, while the
        // vanna-volga one takes the raw day count, the untranslated optiontype and the notional.
        if (pricingmodel.ToUpper() == "BLACKSCHOLES")
            Greeks = objVannaVolga.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), str_opttype, dd_strike,
                dZero_Rl, dZero_Rs, dmtyNum_G,
                Convert.ToDouble(depositdays) / Convert.ToDouble(ccybasis1), IsUP, IsIO);
        else
            Greeks = objVannaVolga.greeksforbarrier_VannaVolga(Convert.ToDouble(spot), optiontype, dd_strike, dZero_Rl,
                dZero_Rs, dmtyNum_G, _25dcallvol, _25dputvol, Kup_f, Klow_f, K25pu,
                Convert.ToDouble(depositdays), IsUP, IsIO, Convert.ToDouble(notional));
        // Volatility and rates are multiplied by 100 for display; the strike and Greek are
        // appended as computed.
        var stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(dd_strike + ";" + dmtyNum_G * 100 + ";" + dZero_Rs * 100 + ";" +
                             dZero_Rl * 100 + ";" + Greeks);

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Finds the strike whose model price per unit notional equals premium, by Newton iteration
    /// with a forward-difference slope, starting from spot.
    /// </summary>
    public double strike_from_premium(string optiontype, double premium, double spot, double rf, double rd,
        double vol_25c_mid,
        double vol_ATM_mid, double vol_25p_mid,
        double depositdays,
        double fixingdays, double ccybasis1,
        string pricingmodel, double KI_barrier, double KO_barrier, double notional, double k25dC, double kATM,
        double k25dP)
    {
        // Although named ForwardPrice, this is the value being solved for: the strike argument of
        // the pricer calls.
        double ForwardPrice = spot;
        var y1 = 0.0;
        var y2 = 0.0;
        var f1 = spot;
        // Bump size for the numeric slope: slope is about (y2 - y1) / f2.
        var f2 = 1e-6;
        var count = 0;
        var T = fixingdays / ccybasis1;
        var objVannaVolga = new vanna_volga_functions();

        {
            // Either loop stops when the price at f1 is within 1e-12 of the target, or after 51
            // iterations. The pricers take time as depositdays / 365.0 whatever ccybasis1 is.
            if (pricingmodel.ToUpper() == "BLACKSCHOLES")
                do
                {
                    ForwardPrice = f1;
                    // y1 is the pricing error at the current strike, y2 the error one bump higher.
                    y1 = objVannaVolga.CalculateBSPremium(optiontype, spot, rd, rf, ForwardPrice,
                             depositdays / 365.0, vol_ATM_mid, KI_barrier, KO_barrier) -
                         premium;
                    y2 = objVannaVolga.CalculateBSPremium(optiontype, spot, rd, rf, ForwardPrice + f2,
                             depositdays / 365.0, vol_ATM_mid, KI_barrier, KO_barrier) -
                         premium;
                    // Newton step. If y1 = 0.002 and y2 = 0.0019999, the slope is -0.1 and f1
                    // rises by 0.02. If y2 equals y1, the division leaves f1 non-finite.
                    f1 = ForwardPrice - y1 * f2 / (y2 - y1);
                    count++;
                    // The break comes before the convergence test, so a root reached only on the
                    // 51st pass still returns 0 below.
                    if (count > 50)
                        break;
                } while (Math.Abs(premium -
                                  objVannaVolga.CalculateBSPremium(optiontype, spot, rd, rf, f1,
                                      depositdays / 365.0,
                                      vol_ATM_mid, KI_barrier, KO_barrier)) > 1.0E-12
                        );
            else
                do
                {
                    ForwardPrice = f1;
                    // VVprice returns an amount for the whole notional, so dividing by notional
                    // makes it comparable with the per-unit premium.
                    y1 = objVannaVolga.VVprice(optiontype, spot, ForwardPrice, rd, rf, vol_ATM_mid, vol_25c_mid,
                             vol_25p_mid, depositdays / 365.0, KI_barrier, KO_barrier, notional, k25dP, k25dC, kATM)/
                         notional -
                         premium;
                    y2 = objVannaVolga.VVprice(optiontype, spot, ForwardPrice + f2, rd, rf, vol_ATM_mid,
                             vol_25c_mid, vol_25p_mid, depositdays / 365.0, KI_barrier, KO_barrier, notional, k25dP,
                             k25dC, kATM) / notional -
                         premium;
                    // Same Newton step as the Black-Scholes loop, capped by the count in the loop
                    // condition instead of a break.
                    f1 = ForwardPrice - y1 * f2 / (y2 - y1);
                    count++;
                } while (count <= 50 && Math.Abs(premium -
                                                 objVannaVolga.VVprice(optiontype, spot, f1, rd, rf, vol_ATM_mid,
                                                     vol_25c_mid, vol_25p_mid, depositdays / 365.0, KI_barrier,
                                                     KO_barrier, notional, k25dP, k25dC, kATM) / notional
                                                ) > 1.0E-12
                        );
        }

        // Zero is the no-convergence result; callers receive 0 as the strike.
        if (count > 50) return 0;

        // Converged strike, or the last iterate if the loop ended on a non-numeric comparison.
        return f1;
    }

    #endregion StrikeCalculator
}

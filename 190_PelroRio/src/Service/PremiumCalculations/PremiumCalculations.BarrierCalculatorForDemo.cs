/*
 * Prices one FX barrier or touch option for a hyphen-separated currency pair and returns a
 * semicolon-separated string of premium, volatility, the two interest rates and Greeks. The method
 * normalises its string inputs and turns the soft tenor into a numeric tenor with getHardTenor. It
 * reads volatility and yield-curve tables through oDBFunctions, interpolates them at that tenor,
 * and prices with Black-Scholes or vanna-volga helpers from vanna_volga_functions.
 * SetOptionDetails must run before pricing because its class code and two levels feed every
 * pricing and Greek call. Errors inside the main block are logged and rethrown, and a non-positive
 * tenor yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.SVCLib.Core.LSS;
using System.Runtime.CompilerServices;
using System.Threading;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        public string BarrierCalculatorForDemo(string SoftTenorCode, string currentDate, string assetPair, string spot, string strike, string KIbarrier, string KObarrier,
            string Notional, string PricingModel, string BuySell, string EntityID, string yearBasis, string optiontype,
            string investmentCurrency, string premiumccy, string BarrierSytle, string ForDBS, string TSDFlag, string BarrierList = "")
        {
            // Stays empty unless the positive-tenor branch runs, so that is what the caller
            // receives for a non-positive tenor.
            string strPremiumCurrency = string.Empty;
            // The Greeks keep these zero values when the pricing model matches neither the
            // Black-Scholes nor the vanna-volga names, and they appear as 0 in the output.
            double Gamma = 0;
            double Delta = 0;
            double Vega = 0;
            string pccy;
            string exoticccy = "";
            bool pccy_safehaven = false;
            pccy_safehaven = oDBFunctions.GetPremium_Adjusted_Non_Code(assetPair, ref exoticccy).ToUpper() == "PREM ADJ" ? true : false;
            // Both branches split assetPair on '-'. Text without a hyphen makes the index-1 split
            // throw IndexOutOfRangeException, and because this happens before the try block,
            // nothing is written through objLog.
            if (pccy_safehaven)
                pccy = assetPair.Split(new char[] { '-' })[0].Trim();
            else pccy = assetPair.Split(new char[] { '-' })[1].Trim();
            // Spotf and spotfratio stay 0 unless BarrierList supplies two ';'-separated values.
            double Spotf = 0;
            double spotfratio = 0;
            bool OYFlagODBS = ForDBS.ToUpper() == "Y" || ForDBS.ToUpper() == "YES";
            PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumService", 4, string.Empty);

            if (string.Compare("YES", "YES", true) == 0)
            {
                // The compared literals are equal, so this block runs on every call. It logs the
                // raw input text before any parsing, so a value that later fails conversion still
                // shows up in the log.
                oLogger.LogInformationMessage("Service Function CalledBarrierCalculator");
                oLogger.LogInformationMessage("Premium Calculation : Input parameters---- ");
                oLogger.LogInformationMessage("Spot " + spot);
                oLogger.LogInformationMessage("Strike " + strike);
                oLogger.LogInformationMessage("Tenor " + SoftTenorCode);
                oLogger.LogInformationMessage("Current Date " + currentDate);
                oLogger.LogInformationMessage("Currency Pair" + assetPair);
                oLogger.LogInformationMessage("Year Basis " + yearBasis);
                oLogger.LogInformationMessage("KIbarrier " + KIbarrier);
                oLogger.LogInformationMessage("KObarrier " + KObarrier);
                oLogger.LogInformationMessage("Notional " + Notional);
                oLogger.LogInformationMessage("Pricing Model " + PricingModel);
                oLogger.LogInformationMessage("BuySell " + BuySell);
                oLogger.LogInformationMessage("EntityID " + EntityID);
                oLogger.LogInformationMessage("Option Type " + optiontype);
                oLogger.LogInformationMessage("Investment Currency " + investmentCurrency);
                oLogger.LogInformationMessage("Premium Currency " + premiumccy);
                oLogger.LogInformationMessage("Barrier Sytle " + BarrierSytle);
                oLogger.LogInformationMessage("ForDBS " + ForDBS);
                oLogger.LogInformationMessage("TSDFlag" + TSDFlag);
                oLogger.LogInformationMessage("Barrier List " + BarrierList);
            }
            // The pricing helpers are created fresh on each call and used by both model branches
            // below.
            vanna_volga_functions ovanna_volga_functions = new vanna_volga_functions();
            American_Option_Pricing oAmerican_Option_Pricing = new American_Option_Pricing();
            Digital_Options oDigital_Options = new Digital_Options();
            string left_asset = oAssetFunctions.GetLeftAsset(assetPair);
            string right_asset = oAssetFunctions.GetRightAsset(assetPair);
            double ytenor = 0;

            // getHardTenor writes the numeric tenor into ytenor by ref. It must be in the same
            // units as the Maturity and tenor columns read below and as yearBasis, because it is
            // both the spline lookup point and, divided by yearBasis, the year fraction. If it
            // stays 0, the whole pricing block is skipped.
            getHardTenor(currentDate, SoftTenorCode, ref ytenor);



            // IsNullOrEmpty and IsNullOrWhiteSpace are checked before ToUpper, so a null style is
            // caught before ToUpper could throw. The AMERICAN match is case-insensitive.
            if (String.IsNullOrEmpty(BarrierSytle) || String.IsNullOrWhiteSpace(BarrierSytle) || BarrierSytle.ToUpper() == "AMERICAN")
            {
                BarrierSytle = "EUROPEAN";
            }
            if (String.IsNullOrEmpty(KIbarrier))
                KIbarrier = "0";
            if (String.IsNullOrEmpty(KObarrier))
                KObarrier = "0";
            // BarrierList is read only when it contains ';'. The first field becomes Spotf and the
            // second spotfratio, so "1.05;1.15" gives 1.05 and 1.15, and fields after the second
            // are ignored. This parsing sits outside the try block, so non-numeric text throws
            // without being logged.
            if (!String.IsNullOrEmpty(BarrierList) && !String.IsNullOrWhiteSpace(BarrierList) && BarrierList.Contains(";"))
            {
                Spotf = Convert.ToDouble(BarrierList.Split(new char[] { ';' })[0].Trim());
                spotfratio = Convert.ToDouble(BarrierList.Split(new char[] { ';' })[1].Trim());
            }

            DateTime TodaysDate = Convert.ToDateTime(currentDate);
            bool fromHardCoded = false;
            // Volatilities and rates are held as decimals after the /100 scaling below (0.105 for
            // 10.5%), and the output multiplies them back by 100.
            double Volatility = 0;
            double Volatility25Put = 0;
            double Volatility25Call = 0;
            double ccy1rate = 0;
            double ccy2rate = 0;

            double Premium = 0;
            StringBuilder oResult = new StringBuilder();
            string ot;
            DataTable dt;
            double[] data1array, data2array, data3array;
            int[] tenorarray;
            double OptionPrice = 0;
            try
            {
                if (!(string.IsNullOrEmpty(yearBasis)))
                {
                    Convert.ToDouble(yearBasis);
                }
                // Only a positive tenor is priced. Otherwise oResult stays empty and the method
                // returns "".
                if (ytenor > 0)
                {
                    fromHardCoded = true;

                    ot = "NO";

                    // ot is passed as "NO", and TSDFlag is forwarded unchanged. The returned table
                    // must have ATM Vol, 25 Delta Put, 25 Delta Call and Maturity columns, and a
                    // DBNull in any of them makes Convert throw InvalidCastException.
                    dt = oDBFunctions.GetFXVolFromDB_onConfig(assetPair, ot, TSDFlag);

                    // Three parallel value arrays and tenorarray hold one entry per row and form
                    // the x/y series for the spline. Rows are copied in table order, so the
                    // query's row order becomes the order of tenorarray.
                    data1array = new double[dt.Rows.Count];
                    data2array = new double[dt.Rows.Count];
                    data3array = new double[dt.Rows.Count];
                    tenorarray = new int[dt.Rows.Count];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        data1array[i] = Convert.ToDouble(dt.Rows[i]["ATM Vol"]);
                        data2array[i] = Convert.ToDouble(dt.Rows[i]["25 Delta Put"]);
                        data3array[i] = Convert.ToDouble(dt.Rows[i]["25 Delta Call"]);
                        tenorarray[i] = Convert.ToInt32(dt.Rows[i]["Maturity"]);
                    }

                    // The left-currency curve feeds ccy1rate and the right-currency curve feeds
                    // ccy2rate. Each table needs tenor and YCRateMid columns.
                    DataTable dt1 = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(assetPair));
                    DataTable dt2 = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(assetPair));

                    int[] tenorarray2 = new int[dt2.Rows.Count];
                    int[] tenorarray1 = new int[dt1.Rows.Count];
                    double[] data1array2 = new double[dt2.Rows.Count];
                    double[] data1array1 = new double[dt1.Rows.Count];
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        tenorarray1[i] = Convert.ToInt32(dt1.Rows[i]["tenor"]);
                        data1array1[i] = Convert.ToDouble(dt1.Rows[i]["YCRateMid"]);
                    }

                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        tenorarray2[i] = Convert.ToInt32(dt2.Rows[i]["tenor"]);
                        data1array2[i] = Convert.ToDouble(dt2.Rows[i]["YCRateMid"]);
                    }


                    int intsize = tenorarray.Length;
                    // Each smile point is spline-interpolated with ytenor passed as both of the
                    // last two arguments, then divided by 100, so 10.5 in the table becomes 0.105.
                    Volatility = ovanna_volga_functions.spline(tenorarray, data1array, intsize, ytenor, ytenor) / 100;
                    Volatility25Put = ovanna_volga_functions.spline(tenorarray, data2array, intsize, ytenor, ytenor) / 100;
                    Volatility25Call = ovanna_volga_functions.spline(tenorarray, data3array, intsize, ytenor, ytenor) / 100;

                    // The yield curves go through the same spline with their own array lengths, so
                    // they need not share tenor points with the volatility table.
                    ccy2rate = ovanna_volga_functions.spline(tenorarray2, data1array2, tenorarray2.Length, ytenor, ytenor) / 100;
                    ccy1rate = ovanna_volga_functions.spline(tenorarray1, data1array1, tenorarray1.Length, ytenor, ytenor) / 100;
                    // Converts the interpolated simple rate into a continuously compounded one,
                    // ln(1 + r·t)/t with t = ytenor/yearBasis. For ytenor 365, yearBasis 365 and r
                    // 0.05, this gives ln(1.05) ≈ 0.04879. Both conversions use the raw tenor, so
                    // they must run before ytenor is rescaled below.
                    ccy2rate = System.Math.Log(1 + ((ytenor / System.Convert.ToDouble(yearBasis)) * ccy2rate)) * System.Convert.ToDouble(yearBasis) / ytenor;
                    ccy1rate = System.Math.Log(1 + ((ytenor / System.Convert.ToDouble(yearBasis)) * ccy1rate)) * System.Convert.ToDouble(yearBasis) / ytenor;
                    double Prob1 = 0;
                    double Prob2 = 0;
                    double Prob3 = 0;
                    string col = string.Empty;
                    double rr = 0;
                    double ss = 0;

                    // k keeps the tenor in its original units, because ytenor is overwritten on
                    // the next line.
                    double k = ytenor;
                    // From here on, ytenor is a year fraction, for example 182 / 365 ≈ 0.4986, and
                    // every pricing and Greek call below takes this value.
                    ytenor = ytenor / System.Convert.ToDouble(yearBasis);
                    // SetOptionDetails maps optiontype and the parsed strike and barriers to the
                    // class code col, and fills rr and ss by ref. col selects the branch below and
                    // whether the output currency conversion applies. rr and ss are passed as the
                    // two level arguments to the pricing and Greek calls.
                    col = SetOptionDetails(optiontype, System.Convert.ToDouble(strike), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(KObarrier), ref rr, ref ss);
                    if (BarrierSytle.ToUpper() == "AMERICAN")
                    {
                        switch (optiontype.ToUpper())
                        {

                            case "UAOC":
                                OptionPrice = oAmerican_Option_Pricing.UAOC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate, Volatility, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(yearBasis));
                                break;

                            case "UAIC":
                                OptionPrice = oAmerican_Option_Pricing.UAIC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DAOC":
                                OptionPrice = oAmerican_Option_Pricing.DAOC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DAIC":
                                OptionPrice = oAmerican_Option_Pricing.DAIC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "UAOP":
                                OptionPrice = oAmerican_Option_Pricing.UAOP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "UAIP":
                                OptionPrice = oAmerican_Option_Pricing.UAIP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DAOP":
                                OptionPrice = oAmerican_Option_Pricing.DAOP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DAIP":
                                OptionPrice = oAmerican_Option_Pricing.DAIP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DKOC":
                                OptionPrice = oAmerican_Option_Pricing.DKOC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DKIC":
                                OptionPrice = oAmerican_Option_Pricing.DKIC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DKOP":
                                OptionPrice = oAmerican_Option_Pricing.DKOP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "DKIP":
                                OptionPrice = oAmerican_Option_Pricing.DKIP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;

                            case "KIKOC":
                                OptionPrice = oAmerican_Option_Pricing.KIKOC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "RKIKOC":
                                OptionPrice = oAmerican_Option_Pricing.RKIKOC_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "KIKOP":
                                OptionPrice = oAmerican_Option_Pricing.KIKOP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "RKIKOP":
                                OptionPrice = oAmerican_Option_Pricing.RKIKOP_Binomial(System.Convert.ToDouble(spot), ccy1rate * 100, ccy2rate * 100, Volatility * 100, k, System.Convert.ToDouble(strike), System.Convert.ToDouble(KObarrier), System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(yearBasis));
                                break;
                            case "VANILLA CALL":
                                OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                break;
                            case "VANILLACALL":
                                OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                break;
                            case "CALL":
                                OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                break;
                            case "VANILLA PUT":
                                OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                break;
                            case "VANILLAPUT":
                                OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                break;
                            case "PUT":
                                OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                break;
                        }
                    }
                    else
                    {
                        // A blank or null model, or any of the listed spellings in any case,
                        // selects vanna-volga, so it is the default. A name that matches neither
                        // BS nor vanna-volga leaves OptionPrice and the Greeks at 0, but the
                        // result string is still built.
                        if (String.IsNullOrEmpty(PricingModel) || String.IsNullOrWhiteSpace(PricingModel) || PricingModel.ToUpper() == "VANNA VOLGA" || PricingModel.ToUpper() == "VANNA-VOLGA" || PricingModel.ToUpper() == "VV")
                        {
                            PricingModel = "VANNAVOLGA";
                        }
                        if (fromHardCoded)
                        {
                            // The Black-Scholes path accepts BLACKSCHOLES or BS in any letter
                            // case.
                            if (PricingModel.ToUpper() == "BLACKSCHOLES" || PricingModel.ToUpper() == "BS")
                            {
                                // The trimmed left currency is compared with premiumccy exactly:
                                // the comparison is case-sensitive and premiumccy is not trimmed.
                                // A match selects the "LHC" variant of the premium functions, and
                                // any other value, including null, falls to the "RHC" block.
                                if (assetPair.Split(new char[] { '-' })[0].Trim() == premiumccy)
                                {
                                    // The four barrier classes OT, NT, DT and DNT use the LHC
                                    // variant of CalculateBSPremium, with rr and ss as levels and
                                    // no extra discount factor.
                                    if (col == "OT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "LHC");
                                    }
                                    else if (col == "NT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "LHC");
                                    }

                                    else if (col == "DT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "LHC");
                                    }
                                    else if (col == "DNT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "LHC");
                                    }
                                    else if (optiontype.ToUpper() == "DNTWC")
                                    {
                                        OptionPrice = 0;
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium("DNT", System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(KObarrier), "LHC");
                                        OptionPrice = OptionPrice + ovanna_volga_functions.CalculateBSPremium("DNT", System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, Spotf, spotfratio, "LHC");

                                    }
                                    else
                                    {
                                        // All other codes call CalculateBSPremium without a side
                                        // flag, then multiply by exp(-ccy2rate·ytenor/yearBasis),
                                        // a factor built from the right-currency rate.
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                        OptionPrice =
                                            OptionPrice * System.Math.Exp((-ccy2rate * ytenor) / System.Convert.ToDouble(yearBasis));
                                    }
                                    // The Greeks use the same col, rr and ss as the price but no
                                    // side flag, so they are computed the same way on the LHC and
                                    // RHC paths. For DNTWC they use rr and ss rather than the two
                                    // summed legs.
                                    Delta = ovanna_volga_functions.greeksforbarrier_Blackscholes(System.Convert.ToDouble(spot), col, System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, ytenor, rr, ss);
                                    Gamma = ovanna_volga_functions.GammaCalculation(System.Convert.ToDouble(spot), col, System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, ytenor, rr, ss);
                                    Vega = ovanna_volga_functions.Vega_BS(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                }
                                else
                                {
                                    // Mirror of the LHC block above, passing "RHC"; it is used
                                    // when premiumccy is not the left currency.
                                    if (col == "OT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "RHC");
                                    }
                                    else if (col == "NT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "RHC");
                                    }
                                    else if (col == "DT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "RHC");
                                    }
                                    else if (col == "DNT")
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss, "RHC");
                                    }
                                    else if (optiontype.ToUpper() == "DNTWC")
                                    {
                                        OptionPrice = 0;
                                        // Starts from 0 and adds both DNT legs, as in the LHC
                                        // DNTWC case.
                                        OptionPrice = OptionPrice + ovanna_volga_functions.CalculateBSPremium("DNT", System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, System.Convert.ToDouble(KIbarrier), System.Convert.ToDouble(KObarrier), "RHC");
                                        OptionPrice = OptionPrice + ovanna_volga_functions.CalculateBSPremium("DNT", System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, Spotf, spotfratio, "RHC");

                                    }
                                    else
                                    {
                                        OptionPrice = ovanna_volga_functions.CalculateBSPremium(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                        OptionPrice = OptionPrice * System.Math.Exp(((-ccy2rate) * ytenor) / System.Convert.ToDouble(yearBasis));
                                    }
                                    Delta = ovanna_volga_functions.greeksforbarrier_Blackscholes(System.Convert.ToDouble(spot), col, System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, ytenor, rr, ss);
                                    Gamma = ovanna_volga_functions.GammaCalculation(System.Convert.ToDouble(spot), col, System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, ytenor, rr, ss);
                                    Vega = ovanna_volga_functions.Vega_BS(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                }
                            }
                            else if (PricingModel.ToUpper() == "VANNAVOLGA")
                            {
                                double ST = System.Convert.ToDouble(strike);
                                double st1 = 0;
                                // st1, st2 and st3 are spot levels built from the 25-delta put,
                                // 25-delta call and ATM volatilities: S·exp((r2 − r1 + σ²/2)·T +
                                // z·σ·√T), where z comes from normsinv of 0.25 or 0.5 scaled by
                                // exp(r1·T). With S 1.10, both rates 0, T 1 and σ 0.10,
                                // normsinv(0.25) ≈ −0.674, so st1 ≈ 1.10·exp(0.005 − 0.0674) ≈
                                // 1.0334.
                                st1 = (System.Convert.ToDouble(spot) * System.Math.Exp((((ccy2rate - ccy1rate) + (System.Math.Pow(Volatility25Put, 2) / 2)) * ytenor) + (ovanna_volga_functions.normsinv(0.25 * System.Math.Exp(ccy1rate * ytenor)) * Volatility25Put * System.Math.Pow(ytenor, 0.5))));
                                double st2 = 0;
                                // st2 negates the quantile and uses the 25-delta call volatility,
                                // so with the same inputs it lies above spot: 1.10·exp(0.005 +
                                // 0.0674) ≈ 1.1826.
                                st2 = (System.Convert.ToDouble(spot) * System.Math.Exp((((ccy2rate - ccy1rate) + (System.Math.Pow(Volatility25Call, 2) / 2)) * ytenor) + (-ovanna_volga_functions.normsinv(0.25 * System.Math.Exp(ccy1rate * ytenor)) * Volatility25Call * System.Math.Pow(ytenor, 0.5))));
                                // st3 uses 0.5 and the ATM volatility. With r1 0, normsinv(0.5) is
                                // 0, so st3 ≈ 1.10·exp(0.005) ≈ 1.1055.
                                double st3 = 0; st3 = System.Convert.ToDouble(spot) * System.Math.Exp(((ccy2rate - ccy1rate + System.Math.Pow(Volatility, 2) / 2) * ytenor) - ovanna_volga_functions.normsinv(0.5 * System.Math.Exp(ccy1rate * ytenor)) * Volatility * System.Math.Pow(ytenor, 0.5));
                                double gammachange = 0;
                                double gammastock = 0;
                                // Makes the same LHC/RHC choice by premium currency as the
                                // Black-Scholes path.
                                if (assetPair.Split(new char[] { '-' })[0].Trim() == premiumccy)
                                {
                                    // VVprice takes Notional as an argument, and its result is
                                    // divided by Notional to give a price per unit of notional. A
                                    // Notional of 0 yields an infinite or NaN result, and empty
                                    // Notional text throws FormatException.
                                    OptionPrice = ovanna_volga_functions.VVprice(col, System.Convert.ToDouble(spot), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, "LHC") / System.Convert.ToDouble(Notional);
                                    // Spot is bumped up and down by 0.01% of itself for a
                                    // finite-difference Delta. With spot 1.10 the bump is 0.00011,
                                    // and the divisor 0.0002·spot used below is 0.00022.
                                    gammachange = ovanna_volga_functions.VVprice(col, System.Convert.ToDouble(spot) + (0.0001 * System.Convert.ToDouble(spot)), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, "LHC") / System.Convert.ToDouble(Notional);
                                    gammastock = ovanna_volga_functions.VVprice(col, System.Convert.ToDouble(spot) - (0.0001 * System.Convert.ToDouble(spot)), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, "LHC") / System.Convert.ToDouble(Notional);
                                    // Delta is the central difference of the two bumped prices,
                                    // scaled by exp(-ccy2rate·ytenor/yearBasis), the same factor
                                    // later applied to the price.
                                    Delta = System.Math.Exp(((-ccy2rate) * ytenor) / System.Convert.ToDouble(yearBasis)) * ((gammachange - gammastock) / (0.0002 * System.Convert.ToDouble(spot)));
                                    ovanna_volga_functions.VV_Vanna_Volga_Prob(col, System.Convert.ToDouble(spot) - (0.0001 * System.Convert.ToDouble(spot)), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, ref Prob1, ref Prob2, ref Prob3, "LHC");
                                    // Gamma and Vega come from the Black-Scholes helpers with col,
                                    // rr and ss, not from the vanna-volga prices.
                                    Gamma = ovanna_volga_functions.GammaCalculation(System.Convert.ToDouble(spot), col, System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, ytenor, rr, ss);
                                    Vega = ovanna_volga_functions.Vega_BS(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                }
                                else
                                {
                                    // RHC mirror of the block above, with every VVprice call given
                                    // "RHC".
                                    OptionPrice = ovanna_volga_functions.VVprice(col, System.Convert.ToDouble(spot), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, "RHC") / System.Convert.ToDouble(Notional);
                                    gammachange = ovanna_volga_functions.VVprice(col, System.Convert.ToDouble(spot) + (0.0001 * System.Convert.ToDouble(spot)), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, "RHC") / System.Convert.ToDouble(Notional);
                                    gammastock = ovanna_volga_functions.VVprice(col, System.Convert.ToDouble(spot) - (0.0001 * System.Convert.ToDouble(spot)), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, "RHC") / System.Convert.ToDouble(Notional);
                                    Delta = System.Math.Exp(((-ccy2rate) * ytenor) / System.Convert.ToDouble(yearBasis)) * ((gammachange - gammastock) / (0.0002 * System.Convert.ToDouble(spot)));
                                    ovanna_volga_functions.VV_Vanna_Volga_Prob(col, System.Convert.ToDouble(spot) - (0.0001 * System.Convert.ToDouble(spot)), System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, Volatility25Call, Volatility25Put, ytenor, System.Convert.ToDouble(rr), System.Convert.ToDouble(ss), System.Convert.ToDouble(Notional), st1, st2, st3, ref Prob1, ref Prob2, ref Prob3, "RHC");
                                    Gamma = ovanna_volga_functions.GammaCalculation(System.Convert.ToDouble(spot), col, System.Convert.ToDouble(strike), ccy2rate, ccy1rate, Volatility, ytenor, rr, ss);
                                    Vega = ovanna_volga_functions.Vega_BS(col, System.Convert.ToDouble(spot), ccy2rate, ccy1rate, System.Convert.ToDouble(strike), ytenor, Volatility, rr, ss);
                                }
                                // The discount factor is applied to the vanna-volga price after
                                // both sides are done; Delta already carries its own copy of this
                                // factor.
                                OptionPrice = OptionPrice * System.Math.Exp(((-ccy2rate) * ytenor) / System.Convert.ToDouble(yearBasis));
                            }
                        }
                    }


                    #region Premium currency
                    {
                        // Premium starts as the per-unit price from whichever branch ran, or 0 if
                        // none did.
                        Premium = OptionPrice;
                        // Only the exact spellings "Sell" and "SELL" flip the sign; "sell" or any
                        // other text is treated as a buy.
                        if (BuySell == "Sell" || BuySell == "SELL")
                        {
                            Premium = Premium * -1;
                        }
                        bool ifnossv = true;
                        // The four barrier classes skip the currency conversion below and keep the
                        // price as produced.
                        if (col == "NT" || col == "OT" || col == "DT" || col == "DNT")
                        {
                            ifnossv = false;
                        }
                        if (ifnossv)
                        {
                            // Premium is converted according to which side holds premiumccy and
                            // investmentCurrency, using exact, case-sensitive matches. Both on the
                            // left divides by spot, both on the right divides by strike, and a
                            // left premium with a right investment currency divides by
                            // spot·strike. Any other combination keeps the value, and 0.02 with
                            // both on the left and spot 1.10 becomes about 0.01818.
                            if (assetPair.Split(new char[] { '-' })[0].Trim() == premiumccy && assetPair.Split(new char[] { '-' })[0].Trim() == investmentCurrency)
                            {
                                Premium = Premium / (System.Convert.ToDouble(spot));
                            }
                            else if (assetPair.Split(new char[] { '-' })[1].Trim() == premiumccy && assetPair.Split(new char[] { '-' })[1].Trim() == investmentCurrency)
                            {
                                Premium = Premium / (System.Convert.ToDouble(strike));
                            }
                            else if (assetPair.Split(new char[] { '-' })[0].Trim() == premiumccy && assetPair.Split(new char[] { '-' })[1].Trim() == investmentCurrency)
                            {
                                Premium = Premium / ((System.Convert.ToDouble(spot) * System.Convert.ToDouble(strike)));
                            }
                            else
                            {
                                Premium = Premium;
                            }
                        }
                        // The logged figures are percentages of the decimal values used in
                        // pricing.
                        oLogger.LogInformationMessage("Volatility in %" + (Volatility * 100).ToString());
                        oLogger.LogInformationMessage("IR1 in %" + (ccy1rate * 100).ToString());
                        oLogger.LogInformationMessage("IR2 in %" + (ccy2rate * 100).ToString());
                        oLogger.LogInformationMessage("Premium in %" + (Premium * 100).ToString());
                        // The output order is premium, volatility, ccy1rate, ccy2rate, Delta and
                        // Gamma, each multiplied by 100, then Vega unscaled, all joined by ';'.
                        // Numbers use the current culture's format, so a premium of 0.0123 appears
                        // as 1.23.
                        oResult.Append((Premium * 100).ToString() + ";" + (Volatility * 100) + ";" + (ccy1rate * 100) + ";" + (ccy2rate * 100) + ";" + Delta * 100 + ";" + Gamma * 100 + ";" + Vega);
                    }
                    #endregion

                }
                // When the tenor was not positive, the builder is still empty here, so "" is
                // returned.
                strPremiumCurrency = oResult.ToString();

            }
            catch (Exception ex)
            {
                // The log entry carries a fixed label and ex.Message. The new Exception carries
                // only the message, so callers receive a plain Exception without the original type
                // or stack trace.
                objLog.WriteLog(Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_BS " + ex.Message);
                throw new Exception(ex.Message);
            }
            return strPremiumCurrency;
        }
    }
}

/*
 * Prices FX barrier and touch options, backs out a value from a target premium, and computes FX
 * forward rates, all taking numeric inputs as strings and returning semicolon-separated or plain
 * numeric strings. BarrierCalculator reads the vol smile and both yield curves through
 * oDBFunctions, interpolates them at the hard tenor with the vanna_volga_functions spline, and
 * prices with Black-Scholes or vanna-volga before scaling premium and greeks by 100.
 * SolveForStrikeForFXBarrier gets vols and rates from vol_and_irs and iterates FXOBacksolve until
 * its price matches the requested premium. ForwardCalCulationSCBFXD builds a simple-interest
 * forward from spot, using either caller-supplied rates or rates spline-interpolated from the two
 * currencies' yield curves.
 */
#region

using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.Services.ScheduleGeneration;
using System;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using Core_Log = PelroRio.NDLib.Core.Com.Core_Log;

#endregion

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        #region FXBarriers/SPX
        /// <summary>
        /// Returns "premium;vol;IR2;IR1;delta;gamma;vega", with the first six multiplied by 100 and
        /// vega left unscaled. It returns an empty string when the hard tenor is not positive. Any
        /// exception raised inside the try block is logged and rethrown as a new Exception carrying
        /// only the original message.
        /// </summary>
        public string BarrierCalculator(string SoftTenorCode, string currentDate, string assetPair, string spot, string strike,
                                string KIbarrier, string KObarrier, string Notional, string PricingModel, string BuySell, string EntityID,
                                string yearBasis, string optiontype, string investmentCurrency, string premiumccy, string BarrierSytle, string BarrierList = "")
        {
            // Stays empty unless the hardTen > 0 branch appends a result.
            var volBidOffer = string.Empty;
            double _delta = 0;
            double _gamma = 0;
            double _vega = 0;
            string winner_id = "";
            // winner_id is filled by reference. Only the returned premium-currency mode is read
            // below.
            var PremiumCcy = oDBFunctions.GetPremium_Adjusted_Non_Code(assetPair, ref winner_id);

            string strAssetPremColumn;
            // For a pair written "LEFT-RIGHT", such as "EUR-USD", "PREM ADJ" (compared
            // case-insensitively) picks "EUR" and any other mode picks "USD". A pair without '-'
            // makes index [1] throw.
            if (PremiumCcy.ToUpper() == "PREM ADJ")
            {
                strAssetPremColumn = assetPair.Split('-')[0].Trim();
            }
            else
            {
                strAssetPremColumn = assetPair.Split('-')[1].Trim();
            }

            double lowerBarrier = 0;
            double upperBarrier = 0;

            string errorCheckForSPL = "Yes";
            PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumService", 4L, "");
            // errorCheckForSPL still holds "Yes" here, so every call logs its full input set.
            if (errorCheckForSPL == "Yes")
                {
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
                }
            
            // oVV supplies the spline interpolation, the Black-Scholes and vanna-volga pricing,
            // and the greek routines used below.
            var oVV = new vanna_volga_functions();
            var oAmerican = new American_Option_Pricing();
            var odigital_Options = new Digital_Options();

            var strLeftAsset = oAssetFunctions.GetLeftAsset(assetPair);
            var strRightAsset = oAssetFunctions.GetRightAsset(assetPair);

            // getHardTenor fills hardTen by reference from the current date and the soft tenor
            // code. It is later divided by yearBasis to give years, e.g. 90 with basis 360 gives
            // 0.25. It is also compared against the integer tenors of the vol and yield tables, so
            // it is in the same units as those tables.
            double hardTen = 0;
            getHardTenor(currentDate, SoftTenorCode, ref hardTen);

            // EntityID must parse as an Int32, or Convert throws before the try block and the
            // exception reaches the caller unlogged.
            var strDefaultVolMode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DefaultVolMode", Convert.ToInt32(EntityID));

            // A blank or "AMERICAN" style becomes "EUROPEAN". Any other value is kept as given.
            if (string.IsNullOrEmpty(BarrierSytle) || string.IsNullOrWhiteSpace(BarrierSytle) || BarrierSytle.ToUpper() == "AMERICAN")
            {
                BarrierSytle = "EUROPEAN";
            }
            if (string.IsNullOrEmpty(KIbarrier))
            {
                KIbarrier = "0";
            }
            if (string.IsNullOrEmpty(KObarrier))
            {
                KObarrier = "0";
            }


            // BarrierList is read as "low;high". For example, "1.05;1.15" gives lowerBarrier 1.05
            // and upperBarrier 1.15, and anything after a second ';' is ignored. Without ';' both
            // stay 0. Only the DNTWC branches read these two values.
            if (!string.IsNullOrEmpty(BarrierList) && !string.IsNullOrWhiteSpace(BarrierList) && BarrierList.Contains(";"))
            {
                lowerBarrier = Convert.ToDouble(BarrierList.Split(';')[0].Trim());
                upperBarrier = Convert.ToDouble(BarrierList.Split(';')[1].Trim());
            }

            var curDate = new DateTime();
            // Convert.ToDateTime parses with the current culture, so the date format must match it
            // or the call throws.
            curDate = Convert.ToDateTime(currentDate);

            var MaturityDate = "";

            // Moves curDate forward by "1" using GetMaturityDateUsingBusinessDays, passing the
            // pair's two currencies plus USD as a comma list.
            var maturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(Core_Date.PelroRioDate(curDate), "1", strLeftAsset + "," + strRightAsset + ",USD"));

            MaturityDate = maturityDate.ToString();

            // Starts from that date and moves forward by hardTen days, this time listing the
            // currencies right-first.
            var strSpotDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(Core_Date.PelroRioDate(MaturityDate), hardTen.ToString(), strRightAsset + "," + strLeftAsset + ",USD"));

            // Set to true only inside the hardTen > 0 branch, and tested only there, so the inner
            // check always passes once reached.
            bool boolCalledVV=false;

            var VolLeft=0.0;
            var VolRight=0.0;
            var VolPremium=0.0;
            var IR1 = 0.0;
            var IR2 = 0.0;

            var returnValue = new StringBuilder();

            try
            {
                // The pricing steps below parse yearBasis directly, so an empty or non-numeric
                // yearBasis throws inside the branch and reaches the catch.
                double yearBase;
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    yearBase = Convert.ToDouble(yearBasis);
                }

                // A non-positive hard tenor skips all pricing, and the method returns "".
                if (hardTen > 0)
                {
                    boolCalledVV = true;
                    var strIsFarAsOfPrimaryDate = "NO";
                    // Each row gives ATM, 25-delta put and 25-delta call vols in percent, along
                    // with an integer Maturity on the same scale as hardTen. The same row index is
                    // used across all four arrays, so they stay aligned.
                    var dtVol=oDBFunctions.GetFXVolFromDB_onConfig(assetPair, strIsFarAsOfPrimaryDate, "");
                    double[]dArrayATM=new  double[dtVol.Rows.Count];
                     double[] dArray25PutDelta = new double[dtVol.Rows.Count];
                    double[] dArray25CallDelta = new double[dtVol.Rows.Count];
                    int[] dArrayMaturity = new int[dtVol.Rows.Count];
                    for (var i = 0; i < dtVol.Rows.Count; i++)
                    {
                        
                            dArrayATM[i] = Convert.ToDouble(dtVol.Rows[i]["ATM Vol"]);
                            dArray25PutDelta[i] = Convert.ToDouble(dtVol.Rows[i]["25 Delta Put"]);
                            dArray25CallDelta[i] = Convert.ToDouble(dtVol.Rows[i]["25 Delta Call"]);
                            dArrayMaturity[i] = Convert.ToInt32(dtVol.Rows[i]["Maturity"]);
                        
                    }

                    var dtLeft= oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(assetPair));

                   

                    var dtRight= oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(assetPair));

                    var RightTenorCount = new int[dtRight.Rows.Count];

                    var LeftTenorCount = new int[dtLeft.Rows.Count];
                    var RightYC= new double[dtRight.Rows.Count];
                    var LeftYC= new double[dtLeft.Rows.Count];
                    for (var i = 0; i < dtLeft.Rows.Count; i++)
                    {
                        LeftTenorCount[i] = Convert.ToInt32(dtLeft.Rows[i]["tenor"]);
                        LeftYC[i] =Convert.ToDouble(dtLeft.Rows[i]["YCRateMid"]);
                    }

                    for (var i = 0; i < dtRight.Rows.Count; i++)
                    {
                                RightTenorCount[i] =Convert.ToInt32(dtRight.Rows[i]["tenor"]);
                                RightYC[i] =Convert.ToDouble(dtRight.Rows[i]["YCRateMid"]);
                    }

                    var dtTenors = dArrayMaturity.Length;
                    // Each curve is spline-interpolated at hardTen and divided by 100 to turn
                    // percent into a decimal. VolLeft comes from the ATM column, VolRight from the
                    // 25-delta put column and VolPremium from the 25-delta call column.
                    VolLeft = oVV.spline(dArrayMaturity, dArrayATM, dtTenors, hardTen, hardTen)/100;
                    VolRight = oVV.spline(dArrayMaturity, dArray25PutDelta, dtTenors, hardTen, hardTen)/100;
                    VolPremium = oVV.spline(dArrayMaturity, dArray25CallDelta, dtTenors, hardTen, hardTen)/100;


                    // IR1 is interpolated from the right currency's curve and IR2 from the left
                    // currency's curve.
                    IR1 = oVV.spline(RightTenorCount, RightYC, RightTenorCount.Length, hardTen, hardTen)/100;
                    IR2 = oVV.spline(LeftTenorCount, LeftYC, LeftTenorCount.Length, hardTen, hardTen)/100;

                    // Converts a simple rate to a continuously compounded one: ln(1 + r*t/B)*B/t.
                    // For example, r=0.05, t=90 and B=360 give ln(1.0125)*4 ≈ 0.04969. This must
                    // run while hardTen is still in days, because the next step rescales it.
                    IR2 = (Math.Log(1 + (hardTen/Convert.ToDouble(yearBasis))*IR2))*Convert.ToDouble(yearBasis)/hardTen;
                    IR1 = (Math.Log(1 + (hardTen/Convert.ToDouble(yearBasis))*IR1)) *Convert.ToDouble(yearBasis)/hardTen;

                    double PremTemp = 0;
                    double prob0 = 0;
                    double prob1 = 0;
                    double prob2 = 0;
                    var type = string.Empty;
                    double _lowBarrier = 0;
                    double _upBarrier = 0;

                    // From here on, hardTen is a year fraction, and every pricer call below
                    // receives it in that form.
                    hardTen = hardTen/Convert.ToDouble(yearBasis);

                    // SetOptionDetails maps optiontype and the two barriers to a type code and
                    // fills _lowBarrier and _upBarrier by reference. The codes OT, NT, DT and DNT
                    // take the touch branches below. Any other code falls through to the DNTWC
                    // check or the generic call.
                    type = SetOptionDetails(optiontype, Convert.ToDouble(strike), Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), ref _lowBarrier, ref _upBarrier);

                    // A blank model or any vanna-volga alias becomes "VANNAVOLGA". A model that is
                    // neither that nor BS/BLACKSCHOLES leaves PremTemp and the greeks at 0, yet
                    // still returns a formatted result.
                    if (string.IsNullOrEmpty(PricingModel) || string.IsNullOrWhiteSpace(PricingModel) || PricingModel.ToUpper() == "VANNA VOLGA"
                        || PricingModel.ToUpper() == "VANNA-VOLGA" || PricingModel.ToUpper() == "VV")
                    {
                        PricingModel = "VANNAVOLGA";
                    }
                    if (boolCalledVV)
                    {
                        if (PricingModel.ToUpper() == "BLACKSCHOLES" || PricingModel.ToUpper() == "BS")
                        {
                            // The "LHC" flag is passed to the pricer only when premiumccy exactly
                            // matches (case-sensitively) the left currency of the pair. Otherwise
                            // the else branch passes "RHC".
                            if (assetPair.Split('-')[0].Trim() == premiumccy)
                            {
                                // The four touch codes make the same call and differ only in the
                                // type string passed through.
                                if (type == "OT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                        Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "LHC");
                                }
                                else if (type == "NT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "LHC"); 
                                }
                                else if (type == "DT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "LHC"); 
                                }
                                else if (type == "DNT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "LHC"); 
                                }
                                else if (optiontype.ToUpper() == "DNTWC")
                                {
                                    PremTemp = 0;
                                    PremTemp = oVV.CalculateBSPremium("DNT", Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), "LHC"); 
                                    PremTemp = PremTemp + oVV.CalculateBSPremium("DNT", Convert.ToDouble(spot), IR1, IR2,Convert.ToDouble(strike), hardTen, VolLeft,
                                        lowerBarrier, upperBarrier, "LHC"); 
                                }
                                else
                                {
                                    // Only this fallback branch multiplies the CalculateBSPremium
                                    // result by an explicit exp(-IR1 * hardTen / yearBasis)
                                    // factor, and it passes an empty side flag.
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                         Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "");
                                    PremTemp = PremTemp*Math.Exp(-(IR1*hardTen/Convert.ToDouble(yearBasis)));
                                }
                                // The greeks always use the type code and _lowBarrier/_upBarrier,
                                // whichever premium branch ran. So for DNTWC the greeks do not
                                // reflect the two-leg sum.
                                _delta = oVV.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), type,
                                                                    Convert.ToDouble(strike), IR1, IR2, VolLeft, hardTen,
                                                                    _lowBarrier, _upBarrier);
                                _gamma = oVV.GammaCalculation(Convert.ToDouble(spot), type, Convert.ToDouble(strike), IR1,
                                                     IR2, VolLeft, hardTen, _lowBarrier, _upBarrier);
                                _vega = oVV.Vega_BS(type, Convert.ToDouble(spot), IR1, IR2,
                                         Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier);

                            }
                            else
                            {
                                // Same structure as the left-currency block above, with "RHC"
                                // passed as the side flag.
                                if (type == "OT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                        Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "RHC");
                                }
                                else if (type == "NT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "RHC");
                                }
                                else if (type == "DT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "RHC");
                                }
                                else if (type == "DNT")
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "RHC");
                                }
                                else if (optiontype.ToUpper() == "DNTWC")
                                {
                                    PremTemp = 0;
                                    PremTemp = PremTemp + oVV.CalculateBSPremium("DNT", Convert.ToDouble(spot), IR1, IR2,
                                       Convert.ToDouble(strike), hardTen, VolLeft, Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), "RHC");
                                    PremTemp = PremTemp + oVV.CalculateBSPremium("DNT", Convert.ToDouble(spot), IR1, IR2, Convert.ToDouble(strike), hardTen, VolLeft,
                                        lowerBarrier, upperBarrier, "RHC");
                                }
                                else
                                {
                                    PremTemp = oVV.CalculateBSPremium(type, Convert.ToDouble(spot), IR1, IR2,
                                         Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier, "");
                                    PremTemp = PremTemp * Math.Exp(-(IR1 * hardTen / Convert.ToDouble(yearBasis)));
                                }
                                _delta = oVV.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), type,
                                                                  Convert.ToDouble(strike), IR1, IR2, VolLeft, hardTen,
                                                                  _lowBarrier, _upBarrier);
                                _gamma = oVV.GammaCalculation(Convert.ToDouble(spot), type, Convert.ToDouble(strike), IR1,
                                                     IR2, VolLeft, hardTen, _lowBarrier, _upBarrier);
                                _vega = oVV.Vega_BS(type, Convert.ToDouble(spot), IR1, IR2,
                                         Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier);
                            }
                            
                        }
                        else if (PricingModel.ToUpper() == "VANNAVOLGA")
                        {
                            var Strike_Delta_25_Call=Convert.ToDouble(strike);
                            double Strike_Delta_25_Favorable_Put = 0;
                            // The vanna-volga pivot strikes come from inverting the forward-delta
                            // formula S*exp((IR1-IR2+σ²/2)T ± N⁻¹(Δ·e^(IR2·T))·σ√T). This strike
                            // uses 25 delta, VolRight and a plus sign.
                            Strike_Delta_25_Favorable_Put = Convert.ToDouble(spot)*
                                                            Math.Exp((IR1 - IR2 +
                                                                      (Math.Pow(VolRight, 2)/2))*hardTen +
                                                                     (oVV.normsinv(0.25*Math.Exp(IR2*hardTen))*
                                                                      VolRight*Math.Pow(hardTen, 0.5)));
                            double Strike_Delta_25_Put = 0;
                            // This pivot uses 25 delta, VolPremium and a minus sign.
                            Strike_Delta_25_Put = Convert.ToDouble(spot)*
                                                  Math.Exp((IR1 - IR2 + (Math.Pow(VolPremium, 2)/2))*hardTen -
                                                           (oVV.normsinv(0.25*Math.Exp(IR2*hardTen))*VolPremium*
                                                            Math.Pow(hardTen, 0.5)));

                            double Strike_ATM = 0;
                            // The ATM pivot uses delta 0.5 and VolLeft. With IR1=IR2=0, N⁻¹(0.5)
                            // is 0, so S=1.10, σ=0.10 and T=0.25 give 1.10*exp(0.00125) ≈ 1.10138.
                            Strike_ATM = Convert.ToDouble(spot)*
                                         Math.Exp((IR1 - IR2 + (Math.Pow(VolLeft, 2)/2))*hardTen -
                                                  (oVV.normsinv(0.5*Math.Exp(IR2*hardTen))*VolLeft*
                                                   Math.Pow(hardTen, 0.5)));
                            double PremiumLeft;
                            double PremiumRight;
                            
                            if (assetPair.Split('-')[0].Trim() == premiumccy)
                            {
                                // Each VVprice result is divided by Notional to give a premium per
                                // unit of notional. A zero Notional yields NaN or infinity.
                                PremTemp = oVV.VVprice(type, Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, "LHC")/Convert.ToDouble(Notional);
                                // Delta is a central difference over a spot bump of h =
                                // 0.0001*spot: (P(S+h) − P(S−h)) / 2h, then multiplied by
                                // exp(−IR1*hardTen/yearBasis). For S=1.10, h is 0.00011 and the
                                // denominator is 0.00022.
                                PremiumLeft = oVV.VVprice(type, Convert.ToDouble(spot) + 0.0001 * Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, "LHC")/Convert.ToDouble(Notional);
                                PremiumRight = oVV.VVprice(type, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, "LHC")/Convert.ToDouble(Notional);
                                _delta = Math.Exp(-1.0*(IR1*hardTen/Convert.ToDouble(yearBasis)))* ((PremiumLeft-PremiumRight)/(0.0001*2*Convert.ToDouble(spot)));
                                // Fills prob0, prob1 and prob2 by reference, evaluated at the
                                // down-bumped spot.
                                oVV.VV_Vanna_Volga_Prob(type, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM,ref prob0,ref prob1,ref prob2, "LHC");
                                // In the vanna-volga path, gamma and vega still come from the
                                // Black-Scholes routines using the ATM vol VolLeft.
                                _gamma = oVV.GammaCalculation(Convert.ToDouble(spot), type, Convert.ToDouble(strike), IR1,
                                     IR2, VolLeft, hardTen, _lowBarrier, _upBarrier);
                                _vega = oVV.Vega_BS(type, Convert.ToDouble(spot), IR1, IR2,
                                         Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier);
                            }
                            else
                            {
                                // Mirrors the left-currency vanna-volga block, passing "RHC" for
                                // every call.
                                PremTemp = oVV.VVprice(type, Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, "RHC") / Convert.ToDouble(Notional);
                                PremiumLeft = oVV.VVprice(type, Convert.ToDouble(spot) + 0.0001 * Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, "RHC") / Convert.ToDouble(Notional);
                                PremiumRight = oVV.VVprice(type, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, "RHC") / Convert.ToDouble(Notional);
                                _delta = Math.Exp(-1.0 * (IR1 * hardTen / Convert.ToDouble(yearBasis))) * ((PremiumLeft - PremiumRight) / (0.0001 * 2 * Convert.ToDouble(spot)));
                                oVV.VV_Vanna_Volga_Prob(type, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Convert.ToDouble(strike), IR1, IR2, VolLeft,
                                  VolPremium, VolRight, hardTen, Convert.ToDouble(_lowBarrier), Convert.ToDouble(_upBarrier),
                                 Convert.ToDouble(Notional), Strike_Delta_25_Favorable_Put, Strike_Delta_25_Put, Strike_ATM, ref prob0, ref prob1, ref prob2, "RHC");
                                _gamma = oVV.GammaCalculation(Convert.ToDouble(spot), type, Convert.ToDouble(strike), IR1,
                                     IR2, VolLeft, hardTen, _lowBarrier, _upBarrier);
                                _vega = oVV.Vega_BS(type, Convert.ToDouble(spot), IR1, IR2,
                                         Convert.ToDouble(strike), hardTen, VolLeft, _lowBarrier, _upBarrier);
                            }
                            // Applies a single exp(−IR1*hardTen/yearBasis) factor to the
                            // vanna-volga premium after either side branch.
                            PremTemp = PremTemp*Math.Exp(-1.0*(IR1*hardTen/Convert.ToDouble(yearBasis)));
                        }
                    }
                    var PremTemp2 = PremTemp;

                    // Only "Sell" and "SELL" flip the sign, so other casings such as "sell" are
                    // priced as a buy.
                    if (BuySell == "Sell" || BuySell == "SELL")
                    {
                        PremTemp2 = PremTemp2*-1;
                    }
                    var BooleanVar = true;
                    // Touch codes keep the premium as computed. Every other type is converted by
                    // the premium currency below.
                    if (type == "NT" || type == "OT" || type == "DT" || type == "DNT")
                    {
                        BooleanVar = false;
                    }

                    if (BooleanVar)
                        {
                            // A left-currency premium is divided by spot and a right-currency
                            // premium by strike. For example, 0.011 with spot 1.10 becomes 0.01. A
                            // premiumccy matching neither currency leaves the value unchanged.
                            if (premiumccy == assetPair.Split('-')[0].Trim())
                            {
                                PremTemp2 = PremTemp2 / Convert.ToDouble(spot);
                            }
                            else if (premiumccy == assetPair.Split('-')[1].Trim())
                            {
                                PremTemp2 = PremTemp2 / Convert.ToDouble(strike);
                            }
                        }
                    
                    oLogger.LogInformationMessage("Volatility in %" + (VolLeft* 100).ToString());
                    // The "IR1" label prints IR2 (left curve) and the "IR2" label prints IR1
                    // (right curve), in the same order as the return string.
                    oLogger.LogInformationMessage("IR1 in %" + (IR2*100).ToString());
                    oLogger.LogInformationMessage("IR2 in %" + (IR1*100).ToString());
                    oLogger.LogInformationMessage("Premium in %" + (PremTemp2*100).ToString());
                    // The fields are: premium%, ATM vol%, left-currency rate%, right-currency
                    // rate%, delta×100, gamma×100, vega. For example, a PremTemp2 of 0.0125
                    // appears as 1.25 in the first field.
                    returnValue.Append((PremTemp2 * 100) + ";" + (VolLeft * 100) + ";" + (IR2 * 100) + ";" + (IR1 * 100) + ";" + (_delta * 100) + ";" + (_gamma * 100) + ";" + _vega);
                }
                volBidOffer = returnValue.ToString();
            }
            catch (Exception ex)
            {
                objLog.WriteLog(Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_BS " + ex.Message);
                // Callers receive a plain Exception with the message text, not the original
                // exception type.
                throw new Exception(ex.Message);
            }
            return volBidOffer;
        }

        /// <summary>
        /// Iterates on SolveVar, starting at spot, until FXOptionBacksolve's output minus the
        /// target Premium is within 1e-6 in absolute value, then returns SolveVar as a string. A
        /// blank Premium returns an error string instead, and a non-numeric Premium or yearBasis
        /// throws.
        /// </summary>
        public string SolveForStrikeForFXBarrier(string SoftTenorCode, string currentDate, string assetPair, string spot, string Premium, string KIbarrier, string KObarrier,
                                               string Notional, string PricingModel, string BuySell, string EntityID, 
                                               string yearBasis, string optiontype, string investmentCurrency, string premiumccy, string BarrierStyle)
        {
            var volBidOffer = "";
            double StrikeToReturnBid =-2.7777777777E+10;
            if (string.IsNullOrEmpty(Premium) || string.IsNullOrWhiteSpace(Premium))
            {
                return "Error: Wrong No Premium Entered";
            }
            // The target premium that each residual below is measured against.
            StrikeToReturnBid = Convert.ToDouble(Premium);

            var _Vol_Left = 0.0;
            var _Vol_Right = 0.0;
            var _Vol_Prem = 0.0;
            var _IR1 = 0.0;
            var _IR2 = 0.0;
            var _HardTenor = 0.0;
            var Fwd_Columns_Count = 0.0;
            var fltCertainityPayout = 0.0;
            // _HardTenor is returned in days, and vol_and_irs fills the vols and rates by
            // reference for that tenor, using yearBasis on both sides.
            getHardTenor(currentDate, SoftTenorCode, ref _HardTenor);
            vol_and_irs(assetPair, assetPair, ref fltCertainityPayout, ref _Vol_Right, ref _Vol_Left, ref _Vol_Prem, ref Fwd_Columns_Count, ref _IR1, ref _IR2,
                           _HardTenor, _HardTenor, Convert.ToDouble(yearBasis), Convert.ToDouble(yearBasis));

            double SolveVar = Convert.ToDouble(spot);
            double NewCoeff = SolveVar;
            double dblTolerance = 0.000001;
            double dblPv = 0; double dblPvNew = 0;
            double dblCtr = 0;
            var oFXOptionBacksolve = new FXOBacksolve();
            
            double LowerBarrierFinal = 0.0, UpperBarrierFinal = 0.0;
            // Here spot sits in the strike position of SetOptionDetails, and the barrier bounds it
            // returns stay fixed for every iteration. Its type-code return value is not used.
            SetOptionDetails(optiontype, Convert.ToDouble(spot), Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), ref LowerBarrierFinal, ref UpperBarrierFinal);
            do
            {
                SolveVar = NewCoeff;

                // Rates are passed as _IR2 then _IR1, and time is passed in years as _HardTenor /
                // yearBasis.
                dblPv = oFXOptionBacksolve.FXOptionBacksolve(optiontype, optiontype, BarrierStyle,
                    Convert.ToDouble(spot), _IR2, _IR1, SolveVar, _HardTenor / Convert.ToDouble(yearBasis), _Vol_Left,
                    LowerBarrierFinal, UpperBarrierFinal, Convert.ToDouble(yearBasis), premiumccy) - StrikeToReturnBid;

                // Pricing again at SolveVar + 1e-6 gives a forward-difference slope.
                dblPvNew = oFXOptionBacksolve.FXOptionBacksolve(optiontype, optiontype, BarrierStyle,
                    Convert.ToDouble(spot), _IR2, _IR1, SolveVar + dblTolerance, _HardTenor / Convert.ToDouble(yearBasis), _Vol_Left,
                    LowerBarrierFinal, UpperBarrierFinal, Convert.ToDouble(yearBasis), premiumccy) - StrikeToReturnBid;
                // The slope is taken over a strike step of dblTolerance.
                NewCoeff = SolveVar - (dblPv * dblTolerance) / (dblPvNew - dblPv);
                // dblCtr counts passes, and the loop condition allows at most 51 of them.
                dblCtr = dblCtr + 1;
            }
            while ((Math.Abs(dblPv) > dblTolerance && dblCtr <= 50));
            // Returns SolveVar, the value whose residual was last tested, not NewCoeff. If the
            // pass limit is reached, the last SolveVar is returned without any error marker.
            volBidOffer = SolveVar.ToString();
            return volBidOffer;
            
        }

        /// <summary>
        /// With Flag set, it returns only the forward rate. Otherwise it returns
        /// "rate;leftRate%;rightRate%", using curve-interpolated rates.
        /// </summary>
        public string ForwardCalCulationSCBFXD(string CurrencyPair, string spot, string CallPutFlag, string tenor, string CcyBasis1, string CcyBasis2, bool Flag, string IR1, string IR2)
        {
            var Incr_IR1 = 0.0;
            var Incr_IR2 = 0.0;
            var BidRate = 0.0;
            var oVV = new vanna_volga_functions();

            var returnEquation = new StringBuilder();
            if (Flag)
            {
                // Computes F = S*(1 + IR2*t/B2) / (1 + IR1*t/B1), with the rates given in percent.
                // For example, S=1.10, IR2=5, IR1=3, t=90 and both bases 360 give
                // 1.10*1.0125/1.0075 ≈ 1.10546.
                BidRate = Convert.ToDouble(spot) * ((1 + (Convert.ToDouble(IR2) / 100) * (Convert.ToDouble(tenor) / Convert.ToDouble(CcyBasis2))) / (1 + ((Convert.ToDouble(IR1) / 100) * (Convert.ToDouble(tenor) / Convert.ToDouble(CcyBasis1)))));
                returnEquation.Append(BidRate);
            }
            else
            {
                var Left_IR_Trunc = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(CurrencyPair));
               

                var Right_IR_Trunc = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(CurrencyPair));
                

                var Currency_Array = new int[Left_IR_Trunc.Rows.Count];
                var Currency_Array_Columns = new int[Right_IR_Trunc.Rows.Count];
                var Currency_Array_Columns_Rates = new double[Right_IR_Trunc.Rows.Count];
                var Currency_Array_Rates = new double[Left_IR_Trunc.Rows.Count];
                // The right-curve fill is also gated on the left table having rows, so an empty
                // left curve leaves the right arrays at their zero defaults.
                if (Left_IR_Trunc.Rows.Count > 0)
                {
                    for (var colCounter = 0; colCounter < Right_IR_Trunc.Rows.Count; colCounter++)
                    {
                        Currency_Array_Columns[colCounter] = Convert.ToInt32(Right_IR_Trunc.Rows[
                            colCounter]["tenor"]);
                        // A null mid rate is stored as 0 rather than making Convert throw.
                        if (Right_IR_Trunc.Rows[colCounter]["YCRateMid"] != DBNull.Value)
                        {
                            Currency_Array_Columns_Rates[colCounter] = Convert.ToDouble(Right_IR_Trunc.Rows[
                                colCounter]["YCRateMid"]);
                        }
                        else
                        {
                            Currency_Array_Columns_Rates[colCounter] = 0;
                        }
                    }
                }

                if (Left_IR_Trunc.Rows.Count > 0)
                {
                    for (var colCounter = 0; colCounter < Left_IR_Trunc.Rows.Count; colCounter++)
                    {
                        Currency_Array[colCounter] = Convert.ToInt32(Left_IR_Trunc.Rows[colCounter]["tenor"]);
                        if (Left_IR_Trunc.Rows[colCounter]["YCRateMid"] != DBNull.Value)
                        {
                            Currency_Array_Rates[colCounter] = Convert.ToDouble(Left_IR_Trunc.Rows[
                                colCounter]["YCRateMid"]);
                        }
                        else
                        {
                            Currency_Array_Rates[colCounter] = 0;
                        }
                    }
                }

                

                // Incr_IR2 is interpolated from the left currency's curve and Incr_IR1 from the
                // right's, both at the raw tenor and converted from percent.
                Incr_IR2 = oVV.spline(Currency_Array, Currency_Array_Rates, Currency_Array.Length,
                    Convert.ToDouble(tenor), Convert.ToDouble(tenor)) / 100;

                Incr_IR1 = oVV.spline(Currency_Array_Columns, Currency_Array_Columns_Rates,
                    Currency_Array_Columns.Length, Convert.ToDouble(tenor), Convert.ToDouble(tenor)) / 100;

                // If either interpolated rate is NaN, BidRate is set to 0 and the NaN rates are
                // still appended to the result.
                if (!double.IsNaN(Incr_IR2) && !double.IsNaN(Incr_IR1))
                {
                    // In this path, the right-curve rate is in the numerator with CcyBasis2 and
                    // the left-curve rate is in the denominator with CcyBasis1. The Flag path
                    // instead places the caller's IR2 in the numerator and IR1 in the denominator.
                    BidRate = Convert.ToDouble(spot) * ((1 + Convert.ToDouble(Incr_IR1) * (Convert.ToDouble(tenor) /
                                                                                   Convert.ToDouble(CcyBasis2))) /
                                                (1 + ((Convert.ToDouble(Incr_IR2)) * (Convert.ToDouble(tenor) / Convert.ToDouble(CcyBasis1)))));
                }
                else
                {
                    BidRate = 0;
                }
                //adding IR1 and IR2 in return parameter to track data flow with UI
                returnEquation.Append(BidRate + ";" + (Incr_IR2 * 100) + ";" + (Incr_IR1 * 100));

            }
            
            // Numbers are appended with the current culture's default formatting.
            return returnEquation.ToString();
        }

        #endregion

    }
}

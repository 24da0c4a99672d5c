/*
 * Prices one option quote from a volatility: it finds the strike from a strike or a delta, turns
 * bid and ask spreads into bid and ask vols through vega, then computes premiums, market delta,
 * the delta and premium currency positions and gamma, and returns them in a VolPremGreek.
 * PELRORIO_BS_PREMIUM_GREEKS is the shared pricing helper: it discounts spot at the first rate and
 * strike at the second, and returns premium, delta, gamma or vega. PELRORIO_DAILY_PERIOD_VOLS
 * takes the quoted tenors in SVs and the holiday list in SHd and builds a total variance for each
 * calendar day between the first and last tenor. Weekend and other holiday days either add a fixed
 * daily variance or count as a fraction of a business day. From those day values it fills the
 * period-vol and daily-vol arrays and returns a ProcessStatus. It relies on class state set
 * elsewhere: SVs, SHd, EntityId, oLogger and objNumericalFunctions.
 */
using PelroRio.DataContracts.VolQuery;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        #region Declaration
        /// <summary>
        /// This function(PELRORIO_GETVOLATILITY_PREMIUM_GREEKS)
        /// Return Strike,Bid Vol,Mid Vol, Ask Vol, Bid Premium, Mid Premium, Ask Premium, Premium CCY, Delta CCY, Gamma(Return)
        /// Parameter required -SDFlag,SDValue,ATM_Vol,S,T_Days,CPFlag,CBSFlag,ActivateFlag,CcyPair,IR1, IR2
        /// Driver File  Class:NameSpace-PelroRio.Services.VolQuery File:Build_Arrow_Matrix.cs
        /// </summary>
        public VolPremGreek PELRORIO_GETVOLATILITY_PREMIUM_GREEKS(string TSDFlag, string CcyPair, string PremCcy, string DeltaCcy, string CPFlag, string CBSFlag, string SDFlag, double SDValue, double S, double T_Days, double IR1, double IR2, double Basis, ref double ATM_Vol, ref double Mid_Vol, ref double Raw_Delta, ref double Bid_Spread, ref double Ask_Spread, ref double PremiumCcyPosition, ref double DeltaCcyPosition, String InterpolationMethod, String ActivateFlag, ref double[] inputForward_Days, String matchWithSandeepsExe, String VolMethodType, String PA_NPA_Flag = "NPA", String delta_convention = "C", bool UseBisectionForStrike = false)
        {
            // Premiums, gamma and market delta start at zero and stay zero when their ActivateFlag
            // position is not 'Y'. An inactive bid or ask vol can still be raised to the 1e-8
            // floor further down.
            double Bid_Vol = 0;
            double Ask_Vol = 0;
            double Bid_Premium = 0;
            double Mid_Premium = 0;
            double Ask_Premium = 0;
            double K = 0;
            double gamma = 0;
            double vega1 = 0;
            double market_delta = 0;
            //Convert Basis to days in year
            Double maturityBasis = Basis;
            // The incoming Basis is overwritten, so T is always T_Days / 365 whatever day count
            // the caller passed; for example 182.5 days gives T = 0.5.
            Basis = 365.0;
            double T = T_Days / Basis;
            
            int z = string.Compare("CALL", CPFlag, true) == 0 ? 1 : -1; //Return  1 if CPFlag== "call" & return -1 if CPFlag is "Put"
            int s = string.Compare("BUY", CBSFlag, true) == 0 ? 1 : -1; //  Return 1 if the position is 'BUY', -1 if the position is 'Sell'
            double pp1 = 0;
            double pp2 = 0;

            //Declarations
            string ccy1, ccy2, cp_flag;
            // ccy1 is characters 0-2 and ccy2 is characters 6-8, so CcyPair must be at least 9
            // characters long or Substring throws. cp_flag keeps only the first letter of CPFlag
            // for the convergence solver.
            ccy1 = CcyPair.Substring(0, 3);
            ccy2 = CcyPair.Substring(6, 3);
            cp_flag = CPFlag.Substring(0, 1);
            // C# strings are passed by value, so the convergence solver cannot hand a message back
            // through NotValidStrike to this method.
            string NotValidStrike = "";


            // SDFlag "STRIKE" (any case) uses SDValue as the strike directly, and Raw_Delta then
            // keeps whatever value the caller passed in. Any other SDFlag treats SDValue as a
            // delta in percent.
            if (string.Compare(SDFlag, "STRIKE", true) == 0)
            {
                K = SDValue;
            }
            else
            {
                // A delta quoted as 25 becomes 0.25. A negative value for a put keeps its sign
                // here, and later uses take Math.Abs where they need it.
                Raw_Delta = SDValue / 100;
                // This reverses the "DELTA" formula of PELRORIO_BS_PREMIUM_GREEKS. Multiplying by
                // exp(IR1 * T) removes its exp(-IR1 * T) factor, and z turns a put delta positive
                // before INVCND. For example, a call with Raw_Delta 0.25 and IR1 = 0 passes 0.25
                // to INVCND.
                K = S * Math.Exp(-1 * z * INVCND(Raw_Delta * z * Math.Exp(IR1 * T)) * Mid_Vol * Math.Sqrt(T) + (IR2 - IR1 + 0.5 * Mid_Vol * Mid_Vol) * T);
                // When VolMethodType is "1" after trimming, the closed-form strike is replaced by
                // the iterative solver. The solver is given the absolute delta, the PA/NPA flag
                // and the delta convention.
                if ((VolMethodType.Trim().Equals("1")))
                {
                    K = GetStrikeFromDelta_UseConvergence(cp_flag, PA_NPA_Flag, delta_convention, Math.Abs(Raw_Delta), S, IR1, IR2, T_Days / 365.0, Mid_Vol, UseBisectionForStrike, NotValidStrike);
                }
            }

            // Position 11 enables vega. If it is off, vega1 stays 0 and the bid and ask vols fall
            // back to mid below. ActivateFlag must have at least 14 characters, because index 13
            // is read later.
            if (ActivateFlag[11] == 'Y')
            {
                // matchWithSandeepsExe equal to "Y" or "YES" (any case) takes vega from
                // vegaBarrier divided by 100. Otherwise vega1 is the per-1% vega from the helper
                // divided by spot.
                if (string.Compare(matchWithSandeepsExe, "Y", true) == 0 || string.Compare(matchWithSandeepsExe, "YES", true) == 0)
                {

                    vega1 = vegaBarrier(S, K, IR1, IR2, Mid_Vol, T, 0, 0, 0, CPFlag, "", 0) / 100;
                }
                else
                {
                    vega1 = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "VEGA") / S;
                }
            }

            // The spreads are premium amounts, and dividing them by vega converts them to vol. For
            // example, Mid_Vol 0.10, vega1 0.004 and Bid_Spread 0.0002 give 0.0002 / 0.004 / 100 =
            // 0.0005, so Bid_Vol = 0.0995.
            if (vega1 != 0)
            {
                if (ActivateFlag[3] == 'Y') Bid_Vol = Mid_Vol - Bid_Spread / vega1 / 100;
                if (ActivateFlag[4] == 'Y') Ask_Vol = Mid_Vol + Ask_Spread / vega1 / 100;

                // The bid vol is floored at 1e-8. Above 9.99 it is capped at the entity's
                // "ApplyMaxVolatilityForBid" setting, or at 99.9999 when that setting is empty.
                if (Bid_Vol < 0.00000001) Bid_Vol = 0.00000001;
                else if (Bid_Vol > 9.99)
                {
                    var MaxVol = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForBid", Convert.ToInt32(EntityId), "");
                    if (MaxVol == "") MaxVol = "99.9999"; //set default if its empty
                    Bid_Vol = Math.Min(Bid_Vol, Convert.ToDouble(MaxVol));
                }

                // The ask side follows the same rule using "ApplyMaxVolatilityForOffer", with a
                // default cap of 9.9999 when that setting is empty.
                if (Ask_Vol < 0.00000001) Ask_Vol = 0.00000001;
                else if (Ask_Vol > 9.99)
                {
                    var MaxVol = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForOffer", Convert.ToInt32(EntityId), "");
                    if (MaxVol == "") MaxVol = "9.9999"; //set default if its empty
                    Ask_Vol = Math.Min(Ask_Vol, Convert.ToDouble(MaxVol));
                }
            }
            else
            {
                // A zero vega cannot turn a premium spread into a vol spread, so the active bid
                // and ask vols simply equal mid.
                if (ActivateFlag[3] == 'Y') Bid_Vol = Mid_Vol;
                if (ActivateFlag[4] == 'Y') Ask_Vol = Mid_Vol;
            }
            // Position 13 set to 'N' lets getBidAskVol compute the bid and ask vols into pp1 and
            // pp2. Note that it receives IR2 before IR1 and T twice. Whatever result_20 is, pp1
            // and pp2 replace the spread-based vols for every active side; the floor and the cap
            // apply only when the result is not 1.
            if (ActivateFlag[13] == 'N')
            {
                double result_20 = getBidAskVol(CPFlag, S, K, Mid_Vol, IR2, IR1, T, T, Bid_Spread, Ask_Spread, ref pp1, ref pp2);
                if (result_20 != 1) // false
                {
                    if (ActivateFlag[3] == 'Y')
                    {
                        // The floor of 1e-8 keeps a zero or negative solved bid vol out of the
                        // premium formulas.
                        if (pp1 < 0.00000001) pp1 = 0.00000001;
                        else if (pp1 > 9.99)
                        {
                            // This clamp block runs only when getBidAskVol did not return 1. In
                            // that case a bid above 9.99 becomes 9, as for the ask.
                            pp1 = 9;
                        }
                    }
                    if (ActivateFlag[4] == 'Y')
                    {
                        if (pp2 < 0.00000001) pp2 = 0.00000001;
                        else if (pp2 > 9.99)
                        {
                            pp2 = 9;
                        }
                    }
                }
                // These assignments run even when result_20 is 1, in which case pp1 and pp2 are
                // used without clamping.
                if (ActivateFlag[3] == 'Y') Bid_Vol = pp1;
                if (ActivateFlag[4] == 'Y') Ask_Vol = pp2;
            }

            //Calculate Premium at Mid, Bid & Ask
            if (string.Compare(PremCcy, ccy1, true) != 0 && string.Compare(PremCcy, ccy2, true) != 0)
            {
                // A premium currency that matches neither leg defaults to ccy1, and the next check
                // does the same for the delta currency. Because these comparisons ignore case,
                // both currencies then equal ccy1 or ccy2, so one of the four currency branches
                // below always matches.
                PremCcy = ccy1;
            }
            if (string.Compare(DeltaCcy, ccy1, true) != 0 && string.Compare(DeltaCcy, ccy2, true) != 0)
            {
                DeltaCcy = ccy1;
            }

            // The PA check is case-sensitive and accepts "PA" or "Prem Adj"; the NPA block below
            // accepts "NPA" or "Non Prem Adj". Any other spelling skips both blocks, leaving
            // premiums and market delta at 0 and the position arguments as the caller passed them.
            // Inside these blocks the "CALL" and "BUY" tests are also case-sensitive, unlike z and
            // s.
            if (string.Compare(PA_NPA_Flag, "PA") == 0 || string.Compare(PA_NPA_Flag, "Prem Adj") == 0)
            {
                if (string.Compare(DeltaCcy, ccy1, true) == 0 && string.Compare(PremCcy, ccy2, true) == 0)
                {

                    // Each premium is priced at its own vol and divided by spot. For example, a
                    // premium of 0.022 at S = 1.10 is stored as 0.02.
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Second Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * (Math.Abs(Raw_Delta) + (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * Mid_Premium);
                    // Position 1 means ccy1 and 2 means ccy2; both are handed back through the ref
                    // arguments.
                    DeltaCcyPosition = 1;
                    PremiumCcyPosition = 2;
                }
                else if (string.Compare(DeltaCcy, ccy1, true) == 0 && string.Compare(PremCcy, ccy1, true) == 0)
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Third Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * +Math.Abs(Raw_Delta);
                    DeltaCcyPosition = 1;
                    PremiumCcyPosition = 1;
                }
                else if (string.Compare(DeltaCcy, ccy2, true) == 0 && string.Compare(PremCcy, ccy1, true) == 0)
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Fourth Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * (-1) * Math.Abs(Raw_Delta) * (S / K);
                    DeltaCcyPosition = 2;
                    PremiumCcyPosition = 1;
                }
                else if (string.Compare(DeltaCcy, ccy2, true) == 0 && string.Compare(PremCcy, ccy2, true) == 0)
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Fifth Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * (-1) * Math.Abs(Raw_Delta) * (S / K) + (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * Mid_Premium * (S / K);
                    DeltaCcyPosition = 2;
                    PremiumCcyPosition = 2;
                }
                else
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Fifth Section
                    if (ActivateFlag[9] == 'Y')
                    {
                        market_delta = -(s * Raw_Delta) * (S / K);
                    }
                    DeltaCcyPosition = 2;
                    PremiumCcyPosition = 2;
                } //end of if else(string.Compare(DeltaCcy, ccy1, true) == 0 && string.Compare(PremCcy, ccy2, true) == 0)    
            }

            //Call block of   PELRORIO_GETVOLATILITY_PREMIUM_GREEKS
            if (string.Compare(PA_NPA_Flag, "NPA") == 0 || string.Compare(PA_NPA_Flag, "Non Prem Adj") == 0)
            {
                // In the non-premium-adjusted block, the currency pairing again picks one of four
                // formulas, and the premiums are computed exactly as in the PA block.
                if (string.Compare(DeltaCcy, ccy1, true) == 0 && string.Compare(PremCcy, ccy2, true) == 0)
                {
                    {
                        if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                        if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                        if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                        //Posting Calculation 
                        //Second Section,delta_ccy1 and prem_ccy2(Else)Section
                        market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * (+Math.Abs(Raw_Delta));
                        // With delta in ccy1 and premium in ccy2, the NPA market delta is just the
                        // signed raw delta, for example +0.25 for a bought call.
                        DeltaCcyPosition = 1;
                        PremiumCcyPosition = 2;
                    }
                }
                else if (string.Compare(DeltaCcy, ccy1, true) == 0 && string.Compare(PremCcy, ccy1, true) == 0)
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Third Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * (+Math.Abs(Raw_Delta) - (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * Mid_Premium);
                    // When the premium is also in ccy1, the Mid premium is taken off in the
                    // option's direction. A bought call with 0.25 and Mid_Premium 0.02 gives 0.23.
                    DeltaCcyPosition = 1;
                    PremiumCcyPosition = 1;
                }
                else if (string.Compare(DeltaCcy, ccy2, true) == 0 && string.Compare(PremCcy, ccy1, true) == 0)
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Fourth Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * -1 * (+Math.Abs(Raw_Delta) - (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * Mid_Premium) * (S / K);
                    // This is the previous premium-reduced delta, negated and scaled by S/K to
                    // express it in ccy2.
                    DeltaCcyPosition = 2;
                    PremiumCcyPosition = 1;
                }
                else if (string.Compare(DeltaCcy, ccy2, true) == 0 && string.Compare(PremCcy, ccy2, true) == 0)
                {
                    if (ActivateFlag[5] == 'Y') Mid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[6] == 'Y') Bid_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Bid_Vol, "PREMIUM") / S;
                    if (ActivateFlag[7] == 'Y') Ask_Premium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Ask_Vol, "PREMIUM") / S;

                    //Posting Calculation 
                    //Fifth Section
                    market_delta = (string.Compare(CPFlag, "CALL") == 0 ? 1 : -1) * (string.Compare(CBSFlag, "BUY") == 0 ? 1 : -1) * -1 * (+Math.Abs(Raw_Delta)) * (S / K);
                    // The signed raw delta is negated and scaled by S/K, with no premium term.
                    DeltaCcyPosition = 2;
                    PremiumCcyPosition = 2;
                }
            }

            //Calculate Gamma in Premium Currency	
            if (ActivateFlag[10] == 'Y')
            {
                // Gamma is computed at Mid_Vol only, for a 1% move, as defined in
                // PELRORIO_BS_PREMIUM_GREEKS.
                gamma = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, IR1, IR2, T, Mid_Vol, "GAMMA");
            } // end for Calculate Gamma in Premium Currency	

            // ATM_Vol and Mid_Vol are copied unchanged from the ref inputs. Strike is K from
            // whichever path chose it, g is gamma and v is vega1. Raw_Delta is either SDValue /
            // 100 or the caller's own value in strike mode.
            VolPremGreek line1;
            line1 = new VolPremGreek();
            line1.ATM_Vol = ATM_Vol;
            line1.Bid_Vol = Bid_Vol;
            line1.Mid_Vol = Mid_Vol;
            line1.Ask_Vol = Ask_Vol;
            line1.Bid_Premium = Bid_Premium;
            line1.Mid_Premium = Mid_Premium;
            line1.Ask_Premium = Ask_Premium;
            line1.Strike = K;
            line1.Raw_Delta = Raw_Delta;
            line1.Market_Delta = market_delta;
            line1.g = gamma;
            line1.v = vega1;
            line1.Premium_Ccy = ccy1;
            line1.Delta_Ccy = ccy2;

            return line1;
        } //END of block PELRORIO_GETVOLATILITY_PREMIUM_GREEKS( )   

        /// <summary>
        /// This function (PELRORIO_BS_PREMIUM_GREEKS)
        /// Return Premium or Vega  if "vega",Gamma if "gamma") 
        /// Return "Premium","Vega" orother greeks,depends on valueType
        /// Required Parameter-CPFlag,S, K, r1, r2, T_Year, vol,valueType(gamma,vega,premium) 
        /// Driver File -NameSpace :PelroRio.Services.VolQuery File :Build_Arrow_Matrix.cs
        /// </summary>
        public double PELRORIO_BS_PREMIUM_GREEKS(string CPFlag, double S, double K, double r1, double r2, double T_Year, double vol, string Calculation_Type = "PREMIUM")
        {
            // Put_Call is 1 only for "CALL" (any case); every other CPFlag prices as a put.
            int Put_Call = string.Compare("CALL", CPFlag, true) == 0 ? 1 : -1;
            //Return 1 if CPFlag="call" & we return -1 if CPFlag="Put"
            double F = S * Math.Exp((r2 - r1) * T_Year);
            double d1, d2;
            d1 = 0;
            d2 = 0;
            // Drift is r2 - r1, so spot is discounted at r1 and strike at r2. For example, S = K,
            // r1 = r2, vol 0.1 and T_Year 1 give d1 = 0.05 and d2 = -0.05. A zero vol or zero
            // T_Year makes the denominator zero, and double division then gives infinity or NaN
            // rather than an exception.
            d1 = (Math.Log(S / K) + ((r2 - r1) * T_Year + 0.5 * vol * vol * T_Year)) / (vol * Math.Sqrt(T_Year));
            d2 = (Math.Log(S / K) + ((r2 - r1) * T_Year - 0.5 * vol * vol * T_Year)) / (vol * Math.Sqrt(T_Year));

            // The type is matched ignoring case. A single formula serves calls and puts, because
            // Put_Call flips both the CND arguments and the sign of each term.
            if (string.Compare(Calculation_Type, "PREMIUM", true) == 0)
            {
                //Return the Premium
                return Put_Call * S * Math.Exp(-r1 * T_Year) * CND(Put_Call * d1) - Put_Call * K * Math.Exp(-r2 * T_Year) * CND((Put_Call * d2));
            }
            // The quote method reverses this formula when it turns a delta into a strike.
            if (string.Compare(Calculation_Type, "DELTA", true) == 0)
            {
                return Put_Call * Math.Exp(-r1 * T_Year) * CND(Put_Call * d1);
            }
            if (string.Compare(Calculation_Type, "GAMMA", true) == 0)
            {
                //'Return the Gamma for 1% change in Vol
                return Math.Exp(-r1 * T_Year) * ND(d1) / (S * vol * Math.Sqrt(T_Year)) / 100;
            }
            // The quote method divides this per-1% vega by spot to get vega1, which in turn
            // converts spreads into vol.
            if (string.Compare(Calculation_Type, "VEGA", true) == 0)
            {
                //'Return the Vega for 1% change in Vol 
                return S * Math.Exp(-r1 * T_Year) * Math.Sqrt(T_Year) * ND(d1) / 100;
            }
            // An unrecognised Calculation_Type returns 0 rather than raising an error.
            return 0;
        }//ENF of  PELRORIO_BS_PREMIUM_GREEKS()
        #endregion

        #region DAILY PERIOD VOL INTERPOLATION

        /// <summary>
        /// This function (PELRORIO_DAILY_PERIOD_VOLS() return dblDailyVol and dblFinal_Period_Vol
        /// Driver File: NameSpace :PelroRio.Services.VolQuery File :Build_Arrow_Matrix.cs
        /// Parameter Required are.. 2Dim array
        /// </summary>
        public ProcessStatus PELRORIO_DAILY_PERIOD_VOLS(string VolType, ref double[] dblDailyVol, ref double[] dblFinal_Period_Vol, ref int recVSCount, ref int recSHCount, string BidAsk_Spread_Flag, string interpolationMethod, ref string lowerQuotedTenor, ref double upperQuotedTenor)
        {
            //Declaration
            int I;
            // Sizing these arrays at recVSCount + 2 keeps reads such as k[i + 1] at the last
            // quoted index inside bounds; those reads see 0.
            int[] q = new int[recVSCount + 2];
            double[] v_i = new double[recVSCount + 2];
            double[] k = new double[recVSCount + 2];
            double[] p_i = new double[recVSCount + 2];
            double[] P = new double[recVSCount + 2];
            double[] Q = new double[recVSCount + 2];
            double[] vari_1 = new double[recVSCount + 2];
            double[] vari_2 = new double[recVSCount + 2];
            double[] vari_i = new double[recVSCount + 2];
            double[] endingWeekend = new double[recVSCount + 2];
            double[] endingOther = new double[recVSCount + 2];
            // var_interpolated2 is indexed by day number. Column 0 holds the day or time
            // coordinate, and column 1 holds the total variance up to that day. A day of 6000 or
            // more throws inside the try, and that is reported as EXCEED_QUOTED_TENOR.
            double[,] var_f = new double[6000, 2];
            double[,] var_interpolated2 = new double[6000, 2];
            int j;
            j = 0;
            int counter;
            int counter2;
            counter = 0;
            for (; counter < 6000; counter++)
            {
                var_f[counter, 0] = 0;
                var_interpolated2[counter, 0] = 0;
                var_f[counter, 1] = 0;
                var_interpolated2[counter, 1] = 0;
            }

            for (counter = 0; counter < 6000; counter++)
            {
                for (counter2 = 0; counter2 <= 1; counter2++)
                {
                    var_f[counter, counter2] = 0;
                    var_interpolated2[counter, counter2] = 0;
                }
            }
            for (int counter1 = 0; counter1 <= recVSCount; counter1++)
            {
                q[counter1] = 0;
                v_i[counter1] = 0;
                k[counter1] = 0;
                vari_1[counter1] = 0;
                p_i[counter1] = 0;
                P[counter1] = 0;
                Q[counter1] = 0;
                vari_2[counter1] = 0;
                vari_i[counter1] = 0;
                endingWeekend[counter1] = 0;
                endingOther[counter1] = 0;
            }


            int I_i;
            int J_i;
            string sum_var_flag = "YES";
            // This setting only governs the day-to-day variance drop check in the final pass. A
            // negative total variance is rejected whatever the setting says.
            sum_var_flag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckNegativeSumVariance", Convert.ToInt32(EntityId), "YES");
            int w, w_a, tpot, w_inter;
            bool w_i;
            int i_o;
            int secondLast;
            int out1;
            int lastTenorDays;

            out1 = 0;
            i_o = 0;
            w = 0;
            w_a = 0;
            tpot = 0;
            w_inter = 0;
            w_i = false;
            int pp_days = 0;
            // These reads run before the try block, so a failure here, for example when recVSCount
            // is 0, escapes the method instead of returning a status.
            secondLast = Convert.ToInt32((SVs[recVSCount - 1].VS_Mat) * 2);
            lastTenorDays = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat);

            try
            {
                for (I = 0; I <= recVSCount - 1; I++)
                {
                    // k holds each tenor's maturity in days, and vari_2 starts as the same time
                    // axis. vari_1 holds total variance, vol² × days; for example, a 0.10 vol at
                    // 30 days gives 0.3. With method "2005" it holds the raw vol instead.
                    k[I] = SVs[I].VS_Mat;
                    vari_2[I] = SVs[I].VS_Mat;
                    // VolType is matched ignoring case. An unrecognised VolType leaves vari_1 at 0
                    // for every tenor.
                    if (string.Compare(VolType, "10dCV", true) == 0)
                    {
                        if (string.Compare(interpolationMethod, "2005", true) == 0)
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_10DC, 1);
                        }
                        else
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_10DC, 2) * SVs[I].VS_Mat;
                        }
                    }
                    else if (string.Compare(VolType, "25dCV", true) == 0)
                    {
                        if (string.Compare(interpolationMethod, "2005", true) == 0)
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_25DC, 1);
                        }
                        else
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_25DC, 2) * SVs[I].VS_Mat;
                        }
                    }
                    else if (string.Compare(VolType, "ATM", true) == 0)
                    {
                        // For ATM only, BidAsk_Spread_Flag "BID" or "ASK" picks that side's
                        // column, and any other value uses the mid ATM column.
                        if (string.Compare(BidAsk_Spread_Flag, "BID", true) == 0)
                        {
                            if (string.Compare(interpolationMethod, "2005", true) == 0)
                            {
                                vari_1[I] = Math.Pow(SVs[I].VS_ATM_Bid, 1);
                            }
                            else
                            {
                                vari_1[I] = Math.Pow(SVs[I].VS_ATM_Bid, 2) * SVs[I].VS_Mat;
                            }
                        }
                        else if (string.Compare(BidAsk_Spread_Flag, "ASK", true) == 0)
                        {
                            if (string.Compare(interpolationMethod, "2005", true) == 0)
                            {
                                vari_1[I] = Math.Pow(SVs[I].VS_ATM_Ask, 1);
                            }
                            else
                            {
                                vari_1[I] = Math.Pow(SVs[I].VS_ATM_Ask, 2) * SVs[I].VS_Mat;
                            }
                        }
                        else
                        {
                            if (string.Compare(interpolationMethod, "2005", true) == 0)
                            {
                                vari_1[I] = Math.Pow(SVs[I].VS_ATM, 1);
                            }
                            else
                            {
                                vari_1[I] = Math.Pow(SVs[I].VS_ATM, 2) * SVs[I].VS_Mat;
                            }
                        }
                    }
                    else if (string.Compare(VolType, "25dPV", true) == 0)
                    {
                        if (string.Compare(interpolationMethod, "2005", true) == 0)
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_25DP, 1);
                        }
                        else
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_25DP, 2) * SVs[I].VS_Mat;
                        }
                    }
                    else if (string.Compare(VolType, "10dPV", true) == 0)
                    {
                        if (string.Compare(interpolationMethod, "2005", true) == 0)
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_10DP, 1);
                        }
                        else
                        {
                            vari_1[I] = Math.Pow(SVs[I].VS_10DP, 2) * SVs[I].VS_Mat;
                        }
                    }
                }

                double final_period_var;
                // These per-day arrays are indexed directly by day number up to the last tenor.
                // isPelroRioDty marks percentage-weighted holidays, pelroRioWeekend marks any
                // holiday, and p_i_dblDailyVolNew holds each holiday's weight or daily vol.
                string[] isPelroRioDty = new string[lastTenorDays + 2];
                string[] pelroRioWeekend = new string[lastTenorDays + 2];
                double[] p_i_dblDailyVolNew = new double[lastTenorDays + 2];

                bool wzzz;
                final_period_var = 0;
                wzzz = false;
                pp_days = Convert.ToInt32(SVs[0].VS_Mat);
                double var_t_plus_sat = 0;
                double var_t_plus_sun = 0;


                // Although written as a day loop, each pass handles one whole segment between
                // consecutive tenors. At the bottom, w is moved to the segment's end day, so w++
                // starts the next segment.
                for (w = pp_days; w <= lastTenorDays; w++)
                {
                    isPelroRioDty[w] = "0";
                    I_i = 0;
                    J_i = 0;
                    var_t_plus_sat = 0;
                    final_period_var = 0;
                    pelroRioWeekend[w_a] = "N";

                    for (i_o = 0; i_o <= recVSCount - 1; i_o++)
                    {
                        if (w >= k[i_o] && w <= k[i_o + 1])
                        {
                            out1 = i_o;
                            break;
                        }
                    }

                    w_i = false;
                    // w_a walks every calendar day after the segment's start tenor up to and
                    // including its end tenor.
                    w_a = System.Convert.ToInt32(k[w_inter]) + 1;
                    wzzz = false;
                    for (w_a = w_a; w_a <= k[w_inter + 1]; w_a++)
                    {
                        isPelroRioDty[w_a] = "0";

                        // The scan stops at the first entry dated after the current day. Weekend
                        // entries are therefore found only if SHd is ordered by ascending
                        // SD_ExpiryDays.
                        for (i_o = 0; i_o <= recSHCount - 1; i_o++)
                        {
                            if (w_a < SHd[i_o].SD_ExpiryDays)
                            {
                                break;
                            }
                            // A matching WEEKEND entry counts toward I_i. Its SD_VolDef decides
                            // whether it contributes a percentage weight or a fixed daily vol.
                            if (w_a == SHd[i_o].SD_ExpiryDays && string.Compare("WEEKEND", SHd[i_o].SD_HolidayType, true) == 0)
                            {

                                pelroRioWeekend[w_a] = "Y";
                                I_i = I_i + 1;
                                wzzz = true;
                                // "PERC", "PERCENTAGE" or "P" (any case) treats SD_VolWeightage as
                                // the fraction of a business day that this day counts for, for
                                // example 0.3.
                                if ((SHd[i_o].SD_VolDef.ToUpper() == "PERC" || SHd[i_o].SD_VolDef.ToUpper() == "PERCENTAGE" || SHd[i_o].SD_VolDef.ToUpper() == "P"))
                                {
                                    var_t_plus_sat = var_t_plus_sat + Math.Pow(SHd[i_o].SD_VolWeightage, 1);
                                    w_i = true;
                                    isPelroRioDty[w_a] = "1";
                                    p_i_dblDailyVolNew[w_a] = Math.Pow(SHd[i_o].SD_VolWeightage, 1);
                                    break;
                                }
                                else
                                {
                                    // Any other SD_VolDef adds SD_DailyVol squared as fixed
                                    // variance for the day; a daily vol of 0.006 adds 0.000036.
                                    final_period_var = final_period_var + Math.Pow(SHd[i_o].SD_DailyVol, 2);
                                    p_i_dblDailyVolNew[w_a] = Math.Pow(SHd[i_o].SD_DailyVol, 1);
                                    break;
                                }
                            }
                        }

                        // OTHER holidays are checked only on days with no weekend entry, and this
                        // scan reads the whole list without depending on its order.
                        if (!wzzz)
                        {
                            for (int oth_i = 0; oth_i <= recSHCount - 1; oth_i++)
                            {
                                if (w_a == SHd[oth_i].SD_ExpiryDays && string.Compare("OTHER", SHd[oth_i].SD_HolidayType, true) == 0)
                                {
                                    pelroRioWeekend[w_a] = "Y";
                                    J_i = J_i + 1;
                                    if ((SHd[oth_i].SD_VolDef.ToUpper() == "PERC" || SHd[oth_i].SD_VolDef.ToUpper() == "PERCENTAGE" || SHd[oth_i].SD_VolDef.ToUpper() == "P"))
                                    {
                                        w_i = true;
                                        isPelroRioDty[w_a] = "1";
                                        var_t_plus_sat = var_t_plus_sat + Math.Pow(SHd[oth_i].SD_VolWeightage, 1);
                                        p_i_dblDailyVolNew[w_a] = Math.Pow(SHd[oth_i].SD_VolWeightage, 1);
                                        break;
                                    }
                                    else
                                    {
                                        var_t_plus_sun = var_t_plus_sun + Math.Pow(SHd[oth_i].SD_DailyVol, 2);
                                        p_i_dblDailyVolNew[w_a] = Math.Pow(SHd[oth_i].SD_DailyVol, 1);
                                        break;
                                    }
                                }
                            }

                        }
                        wzzz = false;
                    }


                    // With a single tenor, the inner day loop above does not run, and w goes
                    // straight to that tenor so the outer loop ends.
                    if (recVSCount == 1)
                    {
                        w = System.Convert.ToInt32(k[0]);
                    }
                    else
                    {
                        w = System.Convert.ToInt32(k[w_inter + 1]);
                    }

                    if (w_inter == 0)
                    {
                        endingWeekend[w_inter + 1] = I_i;
                        endingOther[w_inter + 1] = J_i;
                    }
                    else
                    {
                        endingWeekend[w_inter] = I_i + endingWeekend[w_inter - 1];
                        endingOther[w_inter] = J_i + endingOther[w_inter - 1];
                    }

                    // vari_i records the segment's fixed holiday variance against the later tenor,
                    // so the second pass can add it back on that tenor's day.
                    vari_i[w_inter + 1] = final_period_var + var_t_plus_sun;
                    w_inter = w_inter + 1;
                    // The later tenor's time axis becomes its calendar days minus this segment's
                    // holiday count plus the percentage weights. For example, 30 days with 8
                    // weekend days, one of them weighted 0.3, gives 30 - 8 + 0.3 = 22.3.
                    vari_2[w_inter] = k[w_inter] - (I_i + J_i) + var_t_plus_sat;
                    // The fixed holiday variance is removed so that interpolation covers only
                    // business-day variance. If that leaves the tenor below zero, the method stops
                    // with NEGATIVE_VARIANCE.
                    vari_1[w_inter] = vari_1[w_inter] - final_period_var - var_t_plus_sun;
                    if (vari_1[w_inter] < 0)
                    {
                        oLogger.LogInformationMessage("NEGATIVE SUM VARIANCE OCCUR ");
                        return ProcessStatus.NEGATIVE_VARIANCE;
                    }
                    // w_a is one past the segment end here, so w becomes the end day and the next
                    // pass starts the day after it.
                    w = w_a - 1;
                }



                bool wz;
                double t_days_day;
                bool is_weekend;
                double daily_period_vols;
                // vari_1_new keeps a tenor's effective time axis value after vari_2 has been reset
                // to calendar days, so a percentage holiday falling on that tenor can restore it.
                double[] vari_1_new = new double[(vari_1.Length)];


                // pp is the business-time coordinate used for interpolation. It normally advances
                // by 1 per day, by 0 on fixed-vol holidays, and by the weight on percentage
                // holidays.
                double pp = pp_days;
                pp_days = System.Convert.ToInt32(SVs[0].VS_Mat);
                wz = false;
                t_days_day = 0;
                is_weekend = false;
                daily_period_vols = 0;


                for (tpot = pp_days; tpot <= SVs[recVSCount - 1].VS_Mat; tpot++)
                {
                    daily_period_vols = 0;
                    w_i = true;
                    is_weekend = false;
                    for (I = 0; I <= recVSCount - 1; I++)
                    {
                        // On a tenor day, the quoted variance is copied rather than interpolated,
                        // with the segment's fixed holiday variance added back. t_days_day
                        // restarts at zero for the next segment.
                        if (tpot == k[I])
                        {
                            t_days_day = 0;
                            is_weekend = true;
                            daily_period_vols = pp;
                            pp = tpot;
                            if (tpot != pp_days)
                            {
                                vari_1_new[I] = vari_2[I];
                                vari_2[I] = k[I];
                            }
                            var_interpolated2[tpot, 0] = vari_2[I];
                            var_interpolated2[tpot, 1] = vari_1[I] + vari_i[I];
                            // vari_1 now carries the full total variance, so interpolation for
                            // later days is anchored to the quoted value including holidays.
                            vari_1[I] = vari_1[I] + vari_i[I];
                            w_i = false;
                            break;
                        }
                        else if (tpot - 1 == k[I])
                        {
                            // On the day after a tenor, pp snaps back to the calendar day, and
                            // that tenor's axis value returns to its calendar days.
                            pp = tpot;
                            if (tpot - 1 != pp_days)
                            {
                                vari_2[I] = k[I];
                            }
                        }
                    }
                    // A holiday's contribution depends on whether the first pass marked it as a
                    // fixed-vol day or a percentage-weighted day.
                    if (pelroRioWeekend[tpot] == "Y")
                    {
                        if (isPelroRioDty[tpot] == "0")
                        {
                            // A fixed-vol holiday adds its daily vol squared to the previous day's
                            // total; 0.05 plus 0.006² gives 0.050036. t_days_day keeps this sum so
                            // that later interpolated days in the segment include it.
                            var_interpolated2[tpot, 0] = tpot;
                            var_interpolated2[tpot, 1] = Math.Pow(p_i_dblDailyVolNew[tpot], 2) + var_interpolated2[tpot - 1, 1];
                            t_days_day = t_days_day + Math.Pow(p_i_dblDailyVolNew[tpot], 2);
                            w_i = false;
                            if (!is_weekend)
                            {
                                // Subtracting 1 here cancels the pp + 1 at the end of the loop, so
                                // the holiday takes no business time.
                                pp = pp - 1;
                            }
                        }
                        else
                        {
                            if (is_weekend)
                            {
                                // On a tenor day, the coordinate is rebuilt from the saved
                                // previous pp plus the weight, and the tenor's effective time is
                                // restored for interpolation.
                                pp = daily_period_vols - 1 + p_i_dblDailyVolNew[tpot];
                                vari_2[I] = vari_1_new[I];
                                w_i = true;
                            }
                            else
                            {
                                // A weight of 0.3 with pp at 10 interpolates at 9.3, and pp then
                                // moves to 10.3.
                                pp = pp - 1 + p_i_dblDailyVolNew[tpot];
                                w_i = true;
                            }
                        }
                    }



                    // Only days not already set by a tenor copy or a fixed-vol holiday are
                    // interpolated. Any holiday variance gathered so far in the segment is added
                    // on top.
                    if (w_i == true)
                    {
                        var_interpolated2[tpot, 0] = tpot;
                        // "CUBICSPLINE" and "POLYNOMIAL" (any case) both use CubicSpline; every
                        // other method uses linear interpolation over the same tenor points.
                        if (string.Compare(interpolationMethod, "CUBICSPLINE", true) == 0 || string.Compare(interpolationMethod, "POLYNOMIAL", true) == 0)
                        {
                            var_interpolated2[tpot, 1] = objNumericalFunctions.CubicSpline(vari_2, vari_1, recVSCount, pp) + t_days_day;
                        }
                        else
                        {
                            var_interpolated2[tpot, 1] = objNumericalFunctions.Linear_Interpolation(vari_2, vari_1, recVSCount, recVSCount, pp) + t_days_day;
                        }
                    }
                    pp = pp + 1;
                }

                j = 1;
                double var_tday;

                I_i = 0;
                J_i = 0;
                I = 1;
                wz = false;
                t_days_day = 0;
                is_weekend = false;
                var_tday = 0;
                I_i = 0;

                // The final pass converts total variance into outputs. dblFinal_Period_Vol and
                // dblDailyVol must be long enough to take the last tenor day as an index, or the
                // catch reports EXCEED_QUOTED_TENOR.
                for (tpot = pp_days; tpot <= SVs[recVSCount - 1].VS_Mat; tpot++)
                {
                    // A negative total on any day always fails the run. The quote type goes into
                    // lowerQuotedTenor and the day into upperQuotedTenor.
                    if (var_interpolated2[tpot, 1] < 0)
                    {
                        lowerQuotedTenor = VolType;
                        upperQuotedTenor = tpot;
                        oLogger.LogInformationMessage("NEGATIVE SUM VARIANCE OCCUR , with voltype and UpperQuotedTenor are : " + VolType.ToString() + " " + tpot.ToString());
                        return ProcessStatus.NEGATIVE_VARIANCE;
                    }
                    if (string.Compare(interpolationMethod, "2005", true) == 0)
                    {
                        dblFinal_Period_Vol[tpot] = Math.Pow(var_interpolated2[tpot, 1], 1);
                    }
                    else
                    {
                        // The period vol is the square root of variance per day; a total of 0.3 on
                        // day 30 gives sqrt(0.01) = 0.1. On day 0 the division gives infinity or
                        // NaN instead of throwing.
                        dblFinal_Period_Vol[tpot] = Math.Pow(var_interpolated2[tpot, 1] / tpot, 0.5);
                    }
                    if (tpot == pp_days)
                    {
                        // The first day has no previous entry to subtract, so its daily vol comes
                        // from its own total variance averaged over its days.
                        dblDailyVol[tpot] = Math.Pow(Math.Abs(var_interpolated2[tpot, 1] / tpot), 0.5);
                    }
                    else
                    {

                        // A drop in total variance from the previous day is rejected only when
                        // CheckNegativeSumVariance is "Y" or "YES" in any case. Otherwise the
                        // daily vol below takes the absolute value of the drop.
                        t_days_day = var_interpolated2[tpot, 1] - var_interpolated2[tpot - 1, 1];
                        if (t_days_day < 0)
                        {
                            if (sum_var_flag.ToUpper() == "Y" || sum_var_flag.ToUpper() == "YES")
                            {
                                lowerQuotedTenor = VolType;
                                upperQuotedTenor = tpot;
                                oLogger.LogInformationMessage("NEGATIVE SUM VARIANCE OCCUR , with voltype and UpperQuotedTenor are : " + VolType.ToString() + " " + tpot.ToString());
                                return ProcessStatus.NEGATIVE_VARIANCE;
                            }
                        }
                        // The daily vol is the square root of one day's variance increment; 0.30
                        // to 0.31 gives sqrt(0.01) = 0.1.
                        dblDailyVol[tpot] = Math.Pow(Math.Abs(var_interpolated2[tpot, 1] - var_interpolated2[tpot - 1, 1]), 0.5);
                    }
                }

            }
            catch
            {
                // Every exception inside the try, including an out-of-range index, is reported as
                // EXCEED_QUOTED_TENOR.
                oLogger.LogInformationMessage(" Failed for function : PELRORIO_DAILY_PERIOD_VOLS ");
                return ProcessStatus.EXCEED_QUOTED_TENOR;
            }
            // Success is returned only after the final pass has filled every day from the first
            // tenor to the last.
            return ProcessStatus.PS_SUCCESSFUL;
        }

    }
}
#endregion

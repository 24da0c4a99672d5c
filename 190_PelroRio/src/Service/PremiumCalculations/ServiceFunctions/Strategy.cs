/*
 * Prices foreign-exchange option strategies by pricing each leg with the Black-Scholes routine on
 * a shared vanna_volga_functions instance, then combining the legs with plus and minus signs.
 * After pricing, every method runs the same four-way check on the currency pair, the notional
 * currency and the premium currency to decide how each leg's raw premium is scaled. The pair is
 * split on '-' and each part is trimmed. Each comparison is an exact, case-sensitive match. The
 * methods share no state except the pricing object, so they can be called in any order.
 */
using System;
using PelroRio.Service.PremiumCalculations;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Each public method gives the net premium of one strategy as a double. Long legs are added
    /// and short legs are subtracted, after each leg has been divided by its own scaling factor.
    /// </summary>
    public class Strategy
    {
        /// <summary>
        /// Prices one call. The pair is split on '-', so a string such as "EUR-USD" is expected.
        /// Without a '-', a null pair throws, and any case that gets past the first test indexes a
        /// missing second part and throws.
        /// </summary>
        public double GetVanillaCall(double spot, double strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double _PremiumOutput = 0.0;
            
            // The raw premium comes back in whatever units CalculateBSPremium uses. The scaling
            // below only divides it.
            _PremiumOutput =  oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, strike, tenor, vol, 0, 0.0, "");

            // Scaling rules: first currency is both premium and notional, divide by spot; second
            // is both, divide by strike; first is premium and second is notional, divide by spot
            // times strike; any other mix, including a lowercase code, returns the raw value.
            // Example: "EUR-USD", premium EUR, notional USD, raw 0.02, spot 1.25, strike 1.30
            // gives 0.02 / 1.625 ≈ 0.0123.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = _PremiumOutput / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = _PremiumOutput / strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = _PremiumOutput / (spot * strike);
            else
                _Premium = _PremiumOutput;

            return _Premium;
        }

        /// <summary>
        /// Same as GetVanillaCall, but prices a put at the given strike and applies the same
        /// scaling.
        /// </summary>
        public double GetVanillaPut(double spot, double strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double _PremiumOutput = 0.0;

            _PremiumOutput = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, strike, tenor, vol, 0, 0.0, "");
            
            // The scaling choice is the same as in GetVanillaCall. A zero spot or strike in the
            // chosen divisor yields infinity or NaN rather than an exception.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = _PremiumOutput / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = _PremiumOutput / strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = _PremiumOutput / (spot * strike);
            else
                _Premium = _PremiumOutput;

            return _Premium;
        }

        /// <summary>
        /// Prices two calls and returns the higher-strike premium minus the lower-strike premium.
        /// The starting values are always overwritten before return.
        /// </summary>
        public double Call_Spread(double spot, double lower_strike, double higher_strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = -277777777.00;
            double high_Premium = -2777777.00;
            double low_Premium = -2777777.00;

            // This call passes ir2 before ir1, the reverse of the order used by the vanilla,
            // straddle and other methods in this class.
            high_Premium = oVVA.CalculateBSPremium("Vanilla Call", spot, ir2, ir1, higher_strike, tenor, vol, 0, 0.0, "");
            low_Premium = oVVA.CalculateBSPremium("Vanilla Call", spot, ir2, ir1, lower_strike, tenor, vol, 0, 0.0, "");

            // Each leg is divided by its own strike where a strike is used, so the two legs can be
            // scaled differently. Example with premium and notional both the second currency:
            // 0.03/1.20 − 0.01/1.40 ≈ 0.0179.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = high_Premium / spot - low_Premium / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = high_Premium / higher_strike - low_Premium / lower_strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = high_Premium / (spot * higher_strike) - low_Premium / (spot * lower_strike);
            else
                _Premium = high_Premium - low_Premium;
            
            return _Premium;
        }

        /// <summary>
        /// The put version of Call_Spread: the higher-strike put premium minus the lower-strike put
        /// premium. It takes the same rate order, ir2 before ir1.
        /// </summary>
        public double Put_Spread(double spot, double lower_strike, double higher_strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = -277777777.00;
            double high_Premium = -2777777.00;
            double low_Premium = -2777777.00;

            high_Premium = oVVA.CalculateBSPremium("Vanilla Put", spot, ir2, ir1, higher_strike, tenor, vol,0, 0.0, "");
            low_Premium = oVVA.CalculateBSPremium("Vanilla Put", spot, ir2, ir1, lower_strike, tenor, vol, 0, 0.0, "");            

            // The scaling is the same as in Call_Spread, using each leg's own strike where needed.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = high_Premium / spot - low_Premium / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = high_Premium / higher_strike - low_Premium / lower_strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = high_Premium / (spot * higher_strike) - low_Premium / (spot * lower_strike);
            else
                _Premium = high_Premium - low_Premium;
            
            return _Premium;
        }

        /// <summary>
        /// Prices a call and a put at one strike and adds them.
        /// </summary>
        public double GetStraddlePrice(double spot, double strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double CallPremium = 0.0;
            double PutPremium = 0.0;

            // Both legs use the same strike, rates, tenor and vol, so the two calls differ only in
            // the option type string.
            CallPremium = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, strike, tenor, vol, 0, 0.0, "");
            PutPremium = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, strike, tenor, vol, 0, 0.0, "");

            // Both legs share one divisor in each branch. Dividing each leg separately gives the
            // same result as dividing the sum.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = CallPremium / spot + PutPremium / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = CallPremium / strike + PutPremium / strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = CallPremium / (spot * strike) + PutPremium / (spot * strike);
            else
                _Premium = CallPremium + PutPremium;

            return _Premium;
        }

        /// <summary>
        /// Prices a call at Call_strike and a put at Put_strike and adds them.
        /// </summary>
        public double GetStranglePrice(double spot, double Call_strike, double Put_strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double CallPremium = 0.0;
            double PutPremium = 0.0;

            CallPremium = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike, tenor, vol, 0, 0.0, "");
            PutPremium = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, Put_strike, tenor, vol, 0, 0.0, "");
            
            // In the strike branches each leg uses its own strike. Example: call 0.01 at 1.30 plus
            // put 0.008 at 1.20 gives ≈ 0.00769 + 0.00667 = 0.01436.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = CallPremium / spot + PutPremium / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = CallPremium / Call_strike + PutPremium / Put_strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = CallPremium / (spot * Call_strike) + PutPremium / (spot * Put_strike);
            else
                _Premium = CallPremium + PutPremium;
            
            return _Premium;
        }

        /// <summary>
        /// Prices a butterfly: the lower-strike and upper-strike premiums minus twice the
        /// middle-strike premium, all using the option type named by CallPutFlag.
        /// </summary>
        public double GetButterflyPrice(double spot, double Call_strike_Lower, double Call_strike_Mild, double Call_strike_Upper, double ir1, double ir2, double vol, double tenor, string CallPutFlag, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double Premium_Lower_Strike = 0.0;
            double Premium_Mild_Strike = 0.0;
            double Premium_Upper_Strike = 0.0;

            // A null, empty or blank flag defaults to calls. IsNullOrWhiteSpace alone already
            // covers the IsNullOrEmpty case.
            if (string.IsNullOrEmpty(CallPutFlag) || string.IsNullOrWhiteSpace(CallPutFlag))
                CallPutFlag = "CALL";

            // The match ignores case through ToUpper and accepts "CALL"/"C" or "PUT"/"P". Any
            // other flag prices no legs, so all three premiums stay 0 and the result is 0 whenever
            // the divisors are nonzero.
            if (CallPutFlag.ToUpper() == "CALL" || CallPutFlag.ToUpper() == "C")
            {
                Premium_Lower_Strike = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike_Lower, tenor, vol, 0, 0.0, "");
                Premium_Upper_Strike = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike_Upper, tenor, vol, 0, 0.0, "");
                // The middle premium is doubled here, before scaling. In the strike branches the
                // doubled value is then divided once by the middle strike.
                Premium_Mild_Strike = 2 * oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike_Mild, tenor, vol, 0, 0.0, "");
            }
            else if (CallPutFlag.ToUpper() == "PUT" || CallPutFlag.ToUpper() == "P")
            {
                // The put branch uses the same three strike parameters as the call branch, despite
                // their names.
                Premium_Lower_Strike = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, Call_strike_Lower, tenor, vol, 0, 0.0, "");
                Premium_Upper_Strike = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, Call_strike_Upper, tenor, vol, 0, 0.0, "");
                Premium_Mild_Strike = 2 * oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, Call_strike_Mild, tenor, vol, 0, 0.0, "");
            }

            // Each leg is scaled by its own strike where one applies. Example with raw premiums
            // 0.05, 0.01 and 2×0.025, using the last branch, gives 0.05 + 0.01 − 0.05 = 0.01.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = Premium_Lower_Strike / spot + Premium_Upper_Strike / spot - Premium_Mild_Strike / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = Premium_Lower_Strike / Call_strike_Lower + Premium_Upper_Strike / Call_strike_Upper - Premium_Mild_Strike / Call_strike_Mild;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = Premium_Lower_Strike / (spot * Call_strike_Lower) + Premium_Upper_Strike / (spot * Call_strike_Upper) - Premium_Mild_Strike / (spot * Call_strike_Mild);
            else
                _Premium = Premium_Lower_Strike + Premium_Upper_Strike - Premium_Mild_Strike;

            return _Premium;
        }

        /// <summary>
        /// Prices a risk reversal as the call premium minus the put premium. A positive result
        /// means the call leg is worth more after scaling.
        /// </summary>
        public double GetRiskReversalPrice(double spot, double Call_strike, double Put_strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double CallPremium = 0.0;
            double PutPremium = 0.0;

            CallPremium = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike, tenor, vol, 0, 0.0, "");
            PutPremium = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, Put_strike, tenor, vol, 0, 0.0, "");
            
            // Example with premium and notional both the first currency and spot 1.25: call 0.015
            // and put 0.010 give 0.012 − 0.008 = 0.004.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = CallPremium / spot - PutPremium / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = CallPremium / Call_strike - PutPremium / Put_strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = CallPremium / (spot * Call_strike) - PutPremium / (spot * Put_strike);
            else
                _Premium = CallPremium - PutPremium;
            
            return _Premium;
        }

        /// <summary>
        /// Prices a seagull: the middle-strike call minus the upper-strike call minus the put. Only
        /// the middle call carries a plus sign.
        /// </summary>
        public double GetSeagullPrice(double spot, double Call_strike_Upper, double Call_strike_Mild, double Put_strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double Premium_Call_Upper_Strike = 0.0;
            double Premium_Call_Mild_Strike = 0.0;
            double Premium_Put_Strike = 0.0;
            
            // All three legs share ir1, ir2, tenor and vol, and differ only by strike and option
            // type.
            Premium_Call_Mild_Strike = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike_Mild, tenor, vol, 0, 0.0, "");
            Premium_Call_Upper_Strike = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, Call_strike_Upper, tenor, vol, 0, 0.0, "");
            Premium_Put_Strike = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, Put_strike, tenor, vol, 0, 0.0, "");
            
            // In the strike branches each leg is divided by its own strike, or by spot times that
            // strike.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = Premium_Call_Mild_Strike / spot - Premium_Call_Upper_Strike / spot - Premium_Put_Strike / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = Premium_Call_Mild_Strike / Call_strike_Mild - Premium_Call_Upper_Strike / Call_strike_Upper - Premium_Put_Strike / Put_strike;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = Premium_Call_Mild_Strike / (spot * Call_strike_Mild) - Premium_Call_Upper_Strike / (spot * Call_strike_Upper) - Premium_Put_Strike / (spot * Put_strike);
            else
                _Premium = Premium_Call_Mild_Strike - Premium_Call_Upper_Strike - Premium_Put_Strike;
            
            return _Premium;
        }

        /// <summary>
        /// Prices a calendar spread. The long leg uses the far rates, vol2, tenorlong and
        /// strikelong. The short leg uses ir1, ir2, vol, tenorshort and strikeshort. The result is
        /// the long premium minus the short premium.
        /// </summary>
        public double CalendarSpread(double spot, double strikelong, double strikeshort, double ir1, double ir2, double ir1far, double ir2far, double vol, double vol2,
                                                            double tenorlong, double tenorshort, string CallPutFlag, string currencypair, string notionalccy, string premiumccy)
        {
            double _Premium = 0.0;
            double PremiumShort = 0.0;
            double PremiumLong = 0.0;

            // A blank flag defaults to calls, as in GetButterflyPrice.
            if (string.IsNullOrEmpty(CallPutFlag) || string.IsNullOrWhiteSpace(CallPutFlag))
                CallPutFlag = "CALL";

            // Unlike GetButterflyPrice, any flag other than "CALL" or "C" (case ignored) falls to
            // the put branch. So "X" prices puts rather than returning 0.
            if (CallPutFlag.ToUpper() == "CALL" || CallPutFlag.ToUpper() == "C")
            {
                PremiumLong = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1far, ir2far, strikelong, tenorlong, vol2, 0, 0.0, "");
                PremiumShort = oVVA.CalculateBSPremium("Vanilla Call", spot, ir1, ir2, strikeshort, tenorshort, vol, 0, 0.0, "");
            }
            else
            {
                // Put legs use the same near/far split of rates, vols, tenors and strikes as the
                // call legs.
                PremiumLong = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1far, ir2far, strikelong, tenorlong, vol2, 0, 0.0, "");
                PremiumShort = oVVA.CalculateBSPremium("Vanilla Put", spot, ir1, ir2, strikeshort, tenorshort, vol, 0, 0.0, "");
            }
            
            // Each leg is scaled by its own strike where one applies. Example with premium and
            // notional both the second currency: 0.04/1.30 − 0.02/1.25 ≈ 0.0308 − 0.016 = 0.0148.
            if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                _Premium = PremiumLong / spot - PremiumShort / spot;
            else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = PremiumLong / strikelong - PremiumShort / strikeshort;
            else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                _Premium = PremiumLong / (spot * strikelong) - PremiumShort / (spot * strikeshort);
            else
                _Premium = PremiumLong - PremiumShort;
            
            return _Premium;
        }

        /// <summary>
        /// One pricing object is created per Strategy instance and used by every method. No method
        /// reassigns it.
        /// </summary>
        private vanna_volga_functions oVVA = new vanna_volga_functions();
    }
}

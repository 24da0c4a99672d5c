/*
 * Values accumulator ("AQ") and opposite-side structures as a strip of fixing legs, and solves for
 * the strike or barrier that gives a target price. Accum_1 values one leg: a call less leverage
 * times a put, or the mirror, using closed-form prices or knock-out prices from
 * BlackScholesWithBarrier. Accum_BS_Pricer_FinalExpiry sums Accum_1 over fixing times spaced
 * KO_freq apart and normalises the sum. AccumPricing adds bump-and-revalue delta and vega. The two
 * backsolvers first rescale spot to 100, search on that scale, then divide the result back into
 * the caller's units; the logger is the only shared state.
 */
namespace PelroRio.Services.Maths.Class
{
    using System;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.Com;

    /// <summary>
    /// Class to do all pricing for Accumulation
    /// </summary>
    public class AccumulatePricing
    {
        /// <summary>
        /// Read only in Accum_1, where each call passes it to a new BlackScholesWithBarrier.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Any exception raised while storing the logger is rethrown wrapped in
        /// PelroRioServiceException, so callers only need to catch that type.
        /// </summary>
        public AccumulatePricing(Logger oLog)
        {
            try
            {
                oLogger = oLog;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }

        }
        /// <summary>
        /// Accumulation Calculations
        /// </summary>
        /// <param name="spot"> Spot</param>
        /// <param name="strike">Strike</param>
        /// <param name="tenor">Tenor(t)</param>
        /// <param name="tenor_fwd">Tenor Forward(T)</param>
        /// <param name="rd">Domestic risk free Rate(r_d)</param>
        /// <param name="rf">Foreign risk free Rate(r_f)</param>
        /// <param name="vol">Volatility(sigma)</param>
        /// <param name="Notionalperfixing">Notional per fixing(N)</param>
        /// <param name="settlement">Settlement Period(delta t)</param>
        /// <param name="leverage">Leverage</param>
        /// <param name="guarantee">No of Guarantee Period</param>
        /// <param name="KO">Knock Out Barrier</param>
        /// <param name="KO_Flag">Knock Out </param>
        /// <param name="KO_freq">Frequency of KO Event</param>
        /// <param name="Product">Accumulate/DeAccumulate</param>
        /// <returns></returns>
        private double Accum_1(double spot, double strike, double tenor, double tenor_fwd, double rd, double rf, double vol, double Notionalperfixing, double settlement, double leverage, int guarantee, double KO, Boolean KO_Flag, double KO_freq, string Product)
        {

            // A new barrier pricer is built on every leg, even when the vanilla branch never uses
            // it.
            BlackScholesWithBarrier bs = new BlackScholesWithBarrier(oLogger);
            double UpValue = 0;
            double DownValue = 0;
            double N1_Value = 0;
            double N2_Value = 0;
            double ln = 0;

            // Drift uses tenor_fwd while variance and discounting use tenor. Example: spot =
            // strike = 100, rd = rf, vol 0.1, tenor 1 gives ln 0, UpValue 0.05 and DownValue
            // -0.05.
            ln = Math.Log(spot / strike);
            UpValue = (ln + ((rd - rf) * tenor_fwd + Math.Pow(vol, 2) / 2.0 * tenor)) / (vol * Math.Pow(tenor, 0.5));
            DownValue = (ln + ((rd - rf) * tenor_fwd - Math.Pow(vol, 2) / 2.0 * tenor)) / (vol * Math.Pow(tenor, 0.5));
           
            double renewprice = 0;
            double callprice = 0;
            double putprice = 0;

            double Total_Notional = Notionalperfixing * tenor / settlement;



            // The vanilla branch is taken when knock-out is off or the fixing falls inside the
            // guaranteed periods. Example: guarantee 2 and settlement 0.25 price every leg at
            // tenor 0.5 or earlier without a barrier.
            if ((!KO_Flag) || (tenor <= (guarantee * settlement)))
            {

                ln = Math.Log(spot / strike);

                // Spot legs are discounted at rf and strike legs at rd over tenor; CND supplies
                // the normal probabilities.
                callprice = spot * Math.Exp(-rf * tenor) * CND(UpValue) - strike * Math.Exp(-rd * tenor) * CND(DownValue);
                putprice = strike * Math.Exp(-rd * tenor) * CND(-DownValue) - spot * Math.Exp(-rf * tenor) * CND(-UpValue);
                // Only the exact string "AQ" gives long call and short leverage puts; any other
                // Product value, including null, gets the mirror.
                if (Product == "AQ")
                {
                    renewprice = (callprice - leverage * putprice);
                }
                else
                {
                    renewprice = (putprice - leverage * callprice);

                }

                return renewprice;

            }
            else
            {
                string out_option = "";
                string In_option = "";
                // The barrier pair depends on which side of KO both strike and spot lie. Example:
                // strike 95, spot 100, KO 105 gives the up-and-out pair. If they straddle KO or
                // either equals it, both names stay empty and the leg is worth 0.
                if ((strike < KO) && (spot < KO))
                {

                    out_option = "Reverse UAOC";
                    In_option = "Standard UAOP";
                }
                if ((strike > KO) && (spot > KO))
                {

                    out_option = "Standard DAOC";
                    In_option = "Reverse DAOP";

                }
                if ((string.Compare(out_option, "Reverse UAOC") == 0) && (string.Compare(In_option, "Standard UAOP") == 0))
                {

                    // KO is passed in two argument positions of CalculateBSPremium.
                    callprice = bs.CalculateBSPremium("Reverse UAOC", spot, rd, rf, strike, tenor, tenor_fwd, vol, KO, 0, KO, "", 1);
                    putprice = bs.CalculateBSPremium("Standard UAOP", spot, rd, rf, strike, tenor, tenor_fwd, vol, KO, 0, KO, "", 1);
                    // In the knock-out branch, the barrier side alone sets the sign pattern;
                    // Product is not consulted here.
                    renewprice = (callprice - leverage * putprice);

                }
                else if ((string.Compare(out_option, "Standard DAOC") == 0) && (string.Compare(In_option, "Reverse DAOP") == 0))
                {
                    callprice = bs.CalculateBSPremium("Standard DAOC", spot, rd, rf, strike, tenor, tenor_fwd, vol, KO, 0, KO, "", 1);
                    putprice = bs.CalculateBSPremium("Reverse DAOP", spot, rd, rf, strike, tenor, tenor_fwd, vol, KO, 0, KO, "", 1);
                    // Down-side legs are long the put and short leverage calls.
                    renewprice = (-leverage * callprice + putprice);

                }
                else
                {
                    renewprice = 0;
                }


                return renewprice;
            }


        }

        /// <summary>
        /// Calculate the CDF of the distribution
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static double CND(double d)
        {
            // Uses a fifth-degree polynomial in t = 1/(1 + 0.2316419|d|) times exp(-d²/2) to
            // approximate the upper tail, and subtracts it from 1. Example: d = 0 gives t = 1, a
            // coefficient sum near 1.2533 and a result near 0.5.
            if (d >= 0)
            {

                return (1.0 - ((1.330274429 * (Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5))
                    - (1.821255978 * (Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4)))
                    + (1.781477937 * (Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3)))
                    - (0.356563782 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2)))
                    + (0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))))
                    /
                    (Math.Sqrt(2 * 3.142857))) * (Math.Exp((-0.5) * d * d)));
            }
            else
            {

                // 1 - (1 - tail) leaves the tail for |d|, which by symmetry is the lower
                // probability for negative d.
                return (1 -

                    (1.0 - ((1.330274429 * (Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5))
                    - (1.821255978 * (Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4)))
                    + (1.781477937 * (Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3)))
                    - (0.356563782 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2)))
                    + (0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))))
                    /
                    (Math.Sqrt(2 * 3.142857))) * (Math.Exp((-0.5) * d * d))));
            }
        }
        /// <summary>
        /// To Backsolve the strike , when mtm is provided
        /// </summary>
        /// <param name="spot"> Spot</param>
        /// <param name="initialstrike">Initial strike</param>
        /// <param name="tenor">Tenor(t)</param>
        /// <param name="tenor_fwd">Tenor Forward(T)</param>
        /// <param name="rf1">Domestic risk free Rate(r_d)</param>
        /// <param name="rf2">Foreign risk free Rate(r_f)</param>
        /// <param name="vol">Volatility(sigma)</param>
        /// <param name="Notionalperfixing">Notional per fixing(N)</param>
        /// <param name="settlement">Settlement Period(delta t)</param>
        /// <param name="leverage">Leverage</param>
        /// <param name="guarantee">No of Guarantee Period</param>
        /// <param name="KO">Knock Out Barrier</param>
        /// <param name="KO_Flag">Knock Out </param>
        /// <param name="KO_freq">Frequency of KO Event</param>
        /// <param name="price">Price</param>
        /// <param name="Product">Accumulate/DeAccumulate</param>
        /// <param name="delta">Delta</param>
        /// <param name="vega">Vega</param>
        /// <returns></returns>
        public double AccumBacksolverforstrike(double spot, double initialstrike, double tenor, double tenor_fwd, double rf1, double rf2, double vol, double Notionalperfixing, double settlement, double leverage, int guarantee, double KO, Boolean KO_Flag, double KO_freq, double price, string Product, ref double delta, ref double vega)
        {
            // multiplier starts at 100 so it is defined before the loop, although the first pass
            // overwrites it.
            double multiplier = 100;
            double pricet = 0;
            double deal_price = 0;
            int count = 0;
            // Rescales so spot becomes 100. Example: spot 1.25 gives FX_funds 80, and KO 1.30
            // becomes 104. The caller's initialstrike is ignored, and the search starts at the
            // rescaled spot.
            double FX_funds = 100 / spot;
            spot = FX_funds * spot;
            initialstrike = spot;
            KO = FX_funds * KO;
            do
            {
                pricet = Accum_BS_Pricer_FinalExpiry(spot, initialstrike, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement,leverage, guarantee, KO, KO_Flag, KO_freq, Product);
                // The slope comes from a one-unit strike bump on the 100 scale, so each pass
                // prices the strip twice.
                deal_price = Accum_BS_Pricer_FinalExpiry(spot, initialstrike + 1, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product) - pricet;

                // Newton-style step: the price gap divided by the price change per unit of strike.
                multiplier = (price - pricet) / deal_price;

                if (Product == "AQ")
                {


                    // For "AQ" the strike is capped at the rescaled KO; for other products it is
                    // floored there, even when KO_Flag is false.
                    initialstrike = Math.Min((initialstrike + multiplier), KO);
                }
                else
                {
                    initialstrike = Math.Max((initialstrike + multiplier), KO);

                }

                // The loop stops once the step falls below 0.0001 on the 100 scale, or after 1000
                // passes; either way the current strike is used.
                count = count + 1;
            }

            while ((Math.Abs(multiplier) >= 0.0001) && (count < 1000));



            // Central difference with a ±1% spot bump. On the 100 scale the divisor 0.02 × spot is
            // 2, then ×100. The solved strike is held fixed.
            delta = (Accum_BS_Pricer_FinalExpiry(spot * 1.01, initialstrike, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product) - Accum_BS_Pricer_FinalExpiry(spot * 0.99, initialstrike, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product)) / (0.02 * spot) * 100;


            // Vega bumps vol by ±0.01 and divides by 0.02, giving the change per unit of vol.
            vega = (Accum_BS_Pricer_FinalExpiry(spot, initialstrike, tenor, tenor_fwd, rf1, rf2, vol +0.01, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product) - Accum_BS_Pricer_FinalExpiry(spot, initialstrike, tenor, tenor_fwd, rf1, rf2, vol - 0.01, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product)) / (0.02);
            // Converts back to caller units. Example: a solved strike of 102 with FX_funds 80
            // returns 1.275.
            return (initialstrike / FX_funds);

        }
        /// <summary>
        /// To Price the Option
        /// </summary>
        /// <param name="spot"> Spot</param>
        /// <param name="strike">Initial strike</param>
        /// <param name="tenor">Tenor(t)</param>
        /// <param name="tenor_fwd">Tenor Forward(T)</param>
        /// <param name="rf1">Domestic risk free Rate(r_d)</param>
        /// <param name="rf2">Foreign risk free Rate(r_f)</param>
        /// <param name="vol">Volatility(sigma)</param>
        /// <param name="Notionalperfixing">Notional per fixing(N)</param>
        /// <param name="settlement">Settlement Period(delta t)</param>
        /// <param name="leverage">Leverage</param>
        /// <param name="guarantee">No of Guarantee Period</param>
        /// <param name="KO">Knock Out Barrier</param>
        /// <param name="KO_Flag">Knock Out </param>
        /// <param name="KO_freq">Frequency of KO Event</param>
        /// <param name="premiumpay">Premium</param>
        /// <param name="delta">Delta</param>
        /// <param name="vega">Vega</param>
        /// <param name="Product">Accumulate/DeAccumulate</param>
        /// <returns></returns>
        public bool AccumPricing( double spot, double strike, double tenor, double tenor_fwd, double rf1, double rf2, double vol, int Notionalperfixing, double settlement, double leverage, int guarantee, double KO, Boolean KO_Flag, double KO_freq, ref double premiumpay, ref double delta, ref double vega, string Product)
        {

            // Unlike the backsolvers, no rescaling is done here, so premium, delta and vega are in
            // the caller's units.
            premiumpay = Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product);

            // Same ±1% spot bump as the backsolvers, with the divisor based on the unscaled spot.
            delta = (Accum_BS_Pricer_FinalExpiry(spot * 1.01, strike, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage,guarantee, KO, KO_Flag, KO_freq, Product) - Accum_BS_Pricer_FinalExpiry(spot * 0.99, strike, tenor, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage ,guarantee, KO, KO_Flag, KO_freq, Product)) / (0.02 * spot) * 100;


            vega = (Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, tenor_fwd, rf1, rf2, vol + 0.01, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product) - Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, tenor_fwd, rf1, rf2, vol - 0.01, Notionalperfixing, settlement, leverage, guarantee, KO, KO_Flag, KO_freq, Product)) / 0.02;


            // Returns true on every path; results come only through the ref parameters.
            return true;
        }
        /// <summary>
        /// Pricing at the Expiry Period
        /// </summary>
        /// <param name="spot">Spot</param>
        /// <param name="strike">Initial strike</param>
        /// <param name="tenor">Tenor(t)</param>
        /// <param name="tenor_fwd">Tenor Forward(T)</param>
        /// <param name="rf1">Domestic risk free Rate(r_d)</param>
        /// <param name="rf2">Foreign risk free Rate(r_f)</param>
        /// <param name="vol">Volatility(sigma)</param>
        /// <param name="Notionalperfixing">Notional per fixing(N)</param>
        /// <param name="settlement">Settlement Period(delta t)</param>
        /// <param name="leverage">Leverage</param>
        /// <param name="guarantee">No of Guarantee Period</param>
        /// <param name="KO">Knock Out Barrier</param>
        /// <param name="KO_Flag">Knock Out </param>
        /// <param name="KO_freq">Frequency of KO Event</param>
        /// <param name="Product">Accumulate/DeAccumulate</param>
        /// <returns></returns>
        public double Accum_BS_Pricer_FinalExpiry(double spot, double strike, double tenor, double tenor_fwd, double rf1, double rf2, double vol, double Notionalperfixing, double settlement, double leverage, int guarantee, double KO, Boolean KO_Flag, double KO_freq, string Product)
        {
            double tenor_inc = 0;
            double Total_days = 0;
            double Daystillpeg = settlement / KO_freq;
           
            double price = 0;
            // With this divisor the result equals the leg sum × KO_freq / (spot × tenor). Example:
            // tenor 1 and KO_freq 0.25 give fixings at 0.25, 0.5, 0.75 and 1.0, a Total_Notional
            // of 4N and price = sum / (4 × spot).
            double Total_Notional = Notionalperfixing * tenor / KO_freq;
            tenor_inc = KO_freq;
            
            // KO_freq must be positive for the loop to end. If KO_freq exceeds tenor, no leg is
            // priced and the result is 0.
            while (tenor_inc <= tenor)
            {

                // Each leg is priced with its own fixing time as tenor, but all legs share
                // tenor_fwd.
                price = price + (Accum_1(spot, strike, tenor_inc, tenor_fwd, rf1, rf2, vol, Notionalperfixing, settlement,leverage, guarantee, KO, KO_Flag, KO_freq, Product));
                
                Total_days++;

                tenor_inc = tenor_inc + KO_freq;


            }

            // Notionalperfixing cancels against Total_Notional, so the notional does not change
            // the result.
            price = price * Notionalperfixing / spot / (Total_Notional);



            return price;
        }
        /// <summary>
        /// To Backsolve Barrier
        /// </summary>
        /// <param name="spot"> Spot</param>
        /// <param name="strike">Initial strike</param>
        /// <param name="tenor">Tenor(t)</param>
        /// <param name="t_Fwd">Tenor Forward(T)</param>
        /// <param name="rf1">Domestic risk free Rate(r_d)</param>
        /// <param name="rf2">Foreign risk free Rate(r_f)</param>
        /// <param name="vol">Volatility(sigma)</param>
        /// <param name="Notionalperfixing">Notional per fixing(N)</param>
        /// <param name="settlement">Settlement Period(delta t)</param>
        /// <param name="leverage">Leverage</param>
        /// <param name="guarantee">No of Guarantee Period</param>
        /// <param name="initialbarrier">Knock Out Barrier</param>
        /// <param name="KO_Flag">Knock Out </param>
        /// <param name="KO_freq">Frequency of KO Event</param>
        /// <param name="price">Price</param>
        /// <param name="Product">Accumulate/DeAccumulate</param>
        /// <param name="delta">Delta</param>
        /// <param name="vega">Vega</param>
        /// <returns></returns>
        public double AccumBacksolverforbarrier(double spot, double strike, double tenor, double t_Fwd, double rf1, double rf2, double vol, double Notionalperfixing, double settlement, double leverage, int guarantee, double initialbarrier, Boolean KO_Flag, double KO_freq, double price, string Product, ref double delta, ref double vega)
        {
            double multiplier = 0;
            double barriertemp = 0;
            double value = 100;
            double pricet = 0;
            double deal_price = 0;
            int count = 0;
            double diff = 100000;
            // Spot and strike are rescaled to the 100 scale; initialbarrier is not rescaled before
            // the first call, where knock-out is off.
            double FX_funds = 100 / spot;
            spot = FX_funds * spot;
            strike = FX_funds * strike;
            double pricetemp = 0;
            double minval = 100;

            // Prices the strip with knock-out disabled. If that price is already below the target,
            // 9999 is returned without setting delta or vega.
            pricetemp = Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, t_Fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, initialbarrier,false, KO_freq, Product);
            if (pricetemp < price)
            {
                return 9999;
            }
            else
            {
                // Holds the absolute price gap for 1499 candidate barriers, one per index from 1;
                // index 0 is never filled.
                double[] diff_list = new double[1500];
                // UAOP
                if (Product == "AQ")
                {
                    // Scans barriers from max(spot, strike) + 0.01 to + 14.99 in steps of 0.01.
                    // Example: spot 100 and strike 95 scan 100.01 to 114.99.
                    initialbarrier = Math.Max(spot, strike);
                    for (int i = 1; i < 1500; i++)
                    {

                        pricetemp = Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, t_Fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, initialbarrier + (i * 1) / 100.0, KO_Flag, KO_freq, Product);
                        minval = Math.Min(pricetemp, minval);

                        diff_list[i] = Math.Abs(pricetemp - price);

                    }
                    // If even the cheapest candidate is above the target, 0 is returned and delta
                    // and vega are left unset.
                    if (minval > price)
                    {
                        return 0;
                    }
                    // Picks the index with the smallest gap; the strict comparison keeps the
                    // earliest index on ties.
                    diff = diff_list[1];
                    multiplier = 1;

                    for (int i = 1; i < 1500; i++)
                    {
                        if (Math.Abs(diff_list[i]) < diff)
                        {

                            diff = Math.Abs(diff_list[i]);
                            multiplier = (i * 1) / 100.0;

                        }
                    }

                    // Adds the chosen offset to the scan base to give the barrier on the 100
                    // scale.
                    initialbarrier = initialbarrier + multiplier;
                }
                else
                {
                    // DAOP
                    initialbarrier = Math.Min(spot, strike);

                    // Seeds minval with the first candidate below the base, min(spot, strike) -
                    // 0.01, so the check at 407 uses only scanned prices.
                    minval = Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, t_Fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, initialbarrier - 0.01, KO_Flag, KO_freq, Product);
                    for (int i = 1; i < 1500; i++)
                    {

                        // The scan mirrors the upper case, running from 0.01 to 14.99 below the
                        // base.
                        pricetemp = Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, t_Fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage, guarantee, (initialbarrier - ((i * 1.0) / 100)), KO_Flag, KO_freq, Product);
                        minval = Math.Min(pricetemp, minval);

                        diff_list[i] = Math.Abs(pricetemp - price);

                    }
                    if (minval > price)
                    {
                        return 0;
                    }
                    diff = diff_list[1];
                    multiplier = 1;

                    for (int i = 1; i < 1500; i++)
                    {
                        if (Math.Abs(diff_list[i]) < diff)
                        {

                            diff = Math.Abs(diff_list[i]);
                            multiplier = (i * 1) / 100.0;

                        }
                    }

                    // The offset is subtracted because the down-side candidates lie below the
                    // base.
                    initialbarrier = initialbarrier - multiplier;
                }
            }
            barriertemp = initialbarrier;

            // Greeks use the same bumps as AccumBacksolverforstrike, on the 100 scale, with the
            // solved barrier held fixed.
            delta = (Accum_BS_Pricer_FinalExpiry(spot * 1.01, strike, tenor, t_Fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage,guarantee, barriertemp, KO_Flag, KO_freq, Product) - Accum_BS_Pricer_FinalExpiry(spot * 0.99, strike, tenor, t_Fwd, rf1, rf2, vol, Notionalperfixing, settlement, leverage,guarantee, barriertemp, KO_Flag, KO_freq, Product)) / (0.02 * spot) * 100;



            vega = (Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, t_Fwd, rf1, rf2, vol+0.01, Notionalperfixing, settlement, leverage, guarantee, barriertemp, KO_Flag, KO_freq, Product) - Accum_BS_Pricer_FinalExpiry(spot, strike, tenor, t_Fwd, rf1, rf2, vol - 0.01, Notionalperfixing, settlement, leverage, guarantee, barriertemp, KO_Flag, KO_freq, Product)) / 0.02;
            // Divides by FX_funds to return the barrier in the caller's spot units.
            return barriertemp / FX_funds;
        }

    }
}

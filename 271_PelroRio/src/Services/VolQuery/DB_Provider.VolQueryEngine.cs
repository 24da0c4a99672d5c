/*********************************************************************************
 Filename           :   VolQuery_DBProvider.cs          
 Class              :   DB_Provider     
 Description        :   Market Data for the Input Curency Pair
************************************************************************************/

using System;
using System.Text;
using PelroRio.DataContracts;
using PelroRio.DataContracts.VolQuery;
using PelroRio.NDLib.Core.Com;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.VolQuery
{
    /// <summary>Provides all the methods that retrieves the application data from the database. It also does initialization and some calculation in this class.
    /// </summary>
    internal partial class DB_Provider
    {
        #region Public Members for usage from VolQuery_Engine
        /// <summary>
        /// One point of a strike or price search: the call price, strike, delta and implied vol
        /// that belong together.
        /// </summary>
        public struct pointvalues
        {
            public double callPrice;
            public double strike;
            public double delta;
            public double impliedVol;
        }

        #endregion

        /// <summary>Initializes the arrays to Zero
        ///</summary>
        /// <param name="DailyVol">Array for Daily_Vol.</param>
        /// <param name="PeriodVol">Array for Period_Vol.</param>
        /// <param name="loopCount">Number of times the initialisation requires.</param>
        public ProcessStatus PELRORIO_INITIALIZE_ZERO(ref double[] DailyVol, ref double[] PeriodVol,int loopCount)
        {
            ProcessStatus Status = ProcessStatus.PS_SUCCESSFUL;
            try
            {
                // The bound is inclusive, so both arrays need at least loopCount + 1 elements. A
                // shorter array throws, and the catch turns that into PS_UNSUCCESSFUL.
                for (int i = 0; i <= loopCount; i++)
                {
                    DailyVol[i] = 0;
                    PeriodVol[i] = 0;
                }
            }
            catch(Exception)
            {
                return ProcessStatus.PS_UNSUCCESSFUL;
            }
            return Status;
        }
#pragma warning disable 162
        /// <summary>Fills arrays used for Interpolation/Smoothening of Volatility Surface in res of TimeVariance
        ///<param name="VolType">Volatility input to interpolate (10dCV, 25dCV, ATM, 25dPV or 10dPV)</param>
        ///<param name="dblFinal_Period_Vol">Period volatility array, filled at the expiry day</param>
        ///<param name="recSHCount">Number of special day records</param>
        ///<param name="ExpiryDay">Expiry in days</param>
        ///<param name="volUpperIndex">Index of the volatility tenor above the expiry</param>
        /// </summary>
        public ProcessStatus T5_TimeVarianceInterpolation(string VolType, double[] dblFinal_Period_Vol, ref int recVSCount, ref int recSHCount, double ExpiryDay, int volUpperIndex)
        {
            // Splits the forward variance between two quoted tenors into special-day variance plus
            // an equal share for each ordinary day. It then rebuilds the variance up to ExpiryDay.
            // Worked example: lower tenor 30 days at 0.10 gives 0.30, upper tenor 60 days at 0.12
            // gives 0.864, so the forward variance is 0.564. One special day with daily vol 0.2
            // takes 0.04. That leaves 0.524 over 29 ordinary days, a daily vol of about 0.134. An
            // unknown VolType leaves dTGivenVol and dTVar at 0.
            ProcessStatus Status = ProcessStatus.PS_SUCCESSFUL;
            int holidayCount = 0;
            int k = 0;
            int count;
            int volLowerIndex;
            int idxSpHd;
            double dFBef;
            double dSBef;
            double dTGivenVol = 0;
            double dDailyVolRequired;

            double SMat;
            double SSHead;
            double dTVar = 0;
            dFBef = 0;
            dSBef = 0;

            volLowerIndex = volUpperIndex - 1;
            // With a single special-day record the walk starts at index 0. Otherwise it starts at
            // the first record on or after the lower tenor. If none is found, it starts at the
            // last record.
            if (recSHCount - 1 == 0)
            {
                dFBef = 0;
            }
            else
            {
                for (k = 0; k < recSHCount - 1; k++)
                {
                    if (SVs[volLowerIndex].VS_Mat <= SHd[k].SD_ExpiryDays)
                        break;
                }

                dFBef = k;
            }
            idxSpHd = Convert.ToInt32(dFBef);
            // Fills empty slots up to 1000 so the walk can step past the last real record and read
            // a zero day instead of null. SHd must hold at least 1000 entries.
            for (k = 0; k < 1000; k++)
            {
                if (SHd[k] == null)
                    SHd[k] = new DBStructForSpecialDays();
            }
            // Both ends are inclusive. A special day that falls exactly on a tenor is counted
            // here.
            for (k = Convert.ToInt32(SVs[volLowerIndex].VS_Mat); k <= SVs[volUpperIndex].VS_Mat; k++) // this will calculate bank holidays between dates
            {
                if (k == SHd[Convert.ToInt32(dFBef)].SD_ExpiryDays)
                {
                    holidayCount = holidayCount + 1;
                    dSBef = dSBef + Math.Pow(SHd[Convert.ToInt32(dFBef)].SD_DailyVol, 2);
                    dFBef = dFBef + 1;
                }
            }
            // SSHead counts ordinary days only. If every day in the gap is special, it is 0 and
            // the division below gives infinity or NaN.
            SMat = Convert.ToInt32(SVs[volUpperIndex].VS_Mat - SVs[volLowerIndex].VS_Mat);
            SSHead = SMat - holidayCount;

	        if (string.Compare(VolType, "10dCV", true) == 0)
            {
                dTGivenVol = Math.Pow(SVs[volUpperIndex].VS_10DC, 2.0) * SVs[volUpperIndex].VS_Mat - Math.Pow(SVs[volLowerIndex].VS_10DC, 2.0) * SVs[volLowerIndex].VS_Mat;
            }
            else if (string.Compare(VolType, "25dCV", true) == 0)
            {
                dTGivenVol = Math.Pow(SVs[volUpperIndex].VS_25DC, 2.0) * SVs[volUpperIndex].VS_Mat - Math.Pow(SVs[volLowerIndex].VS_25DC, 2.0) * SVs[volLowerIndex].VS_Mat;
            }
            else if (string.Compare(VolType, "ATM", true) == 0)
            {
                dTGivenVol = Math.Pow(SVs[volUpperIndex].VS_ATM, 2.0) * SVs[volUpperIndex].VS_Mat - Math.Pow(SVs[volLowerIndex].VS_ATM, 2.0) * SVs[volLowerIndex].VS_Mat;
            }
            else if (string.Compare(VolType, "25dPV", true) == 0)
            {
                dTGivenVol = Math.Pow(SVs[volUpperIndex].VS_25DP, 2.0) * SVs[volUpperIndex].VS_Mat - Math.Pow(SVs[volLowerIndex].VS_25DP, 2.0) * SVs[volLowerIndex].VS_Mat;
            }
            else if (string.Compare(VolType, "10dPV", true) == 0)
            {
                dTGivenVol = Math.Pow(SVs[volUpperIndex].VS_10DP, 2.0) * SVs[volUpperIndex].VS_Mat - Math.Pow(SVs[volLowerIndex].VS_10DP, 2.0) * SVs[volLowerIndex].VS_Mat;
            }
            // Special days alone already use more variance than the two tenors allow. The square
            // root would be NaN, so the method stops here.
            if (dTGivenVol - dSBef < 0)
            {
                return ProcessStatus.NEGATIVE_VARIANCE;
            }
	        dDailyVolRequired = Math.Pow((dTGivenVol - dSBef) / SSHead, 0.5);
            k = idxSpHd;
            // Resets the counters for the second pass. The pass restarts at the same special-day
            // index and runs from the lower tenor to the expiry.
            dFBef = dSBef = holidayCount = 0;

            // ExpiryDay is expected to lie between the lower and upper tenors, so that the daily
            // vol solved above applies to it.
            for (count = Convert.ToInt32((SVs[volLowerIndex].VS_Mat)); count <= ExpiryDay; count++) // to calculate holidays between the lower tenor and the expiry
            {
	            if (count == SHd[k].SD_ExpiryDays )
	            {
	                holidayCount = holidayCount + 1;
	                dSBef = dSBef + Math.Pow(SHd[k].SD_DailyVol,2);
	                k = k + 1;
	            }
            }
	
            SMat = Convert.ToInt32(ExpiryDay - SVs[volLowerIndex].VS_Mat);
            SSHead = SMat - (holidayCount);
            
            if (string.Compare(VolType, "10dCV", true) == 0)
            {
                // Total variance to expiry is the lower tenor's variance, plus the ordinary days
                // at the solved daily vol, plus the special days' own variance.
                dTVar = Math.Pow(SVs[volLowerIndex].VS_10DC, 2.0) * SVs[volLowerIndex].VS_Mat + Math.Pow(dDailyVolRequired, 2) * (SSHead) + dSBef;
            }
            else if (string.Compare(VolType, "25dCV", true) == 0)
            {
                dTVar = Math.Pow(SVs[volLowerIndex].VS_25DC, 2.0) * SVs[volLowerIndex].VS_Mat + Math.Pow(dDailyVolRequired, 2) * (SSHead) + dSBef;
            }
            else if (string.Compare(VolType, "ATM", true) == 0)
            {
                dTVar = Math.Pow(SVs[volLowerIndex].VS_ATM, 2.0) * SVs[volLowerIndex].VS_Mat + Math.Pow(dDailyVolRequired, 2) * (SSHead) + dSBef;
            }
            else if (string.Compare(VolType, "25dPV", true) == 0)
            {
                dTVar = Math.Pow(SVs[volLowerIndex].VS_25DP, 2.0) * SVs[volLowerIndex].VS_Mat + Math.Pow(dDailyVolRequired, 2) * (SSHead) + dSBef;
            }
            else if (string.Compare(VolType, "10dPV", true) == 0)
            {
                dTVar = Math.Pow(SVs[volLowerIndex].VS_10DP, 2.0) *SVs[volLowerIndex].VS_Mat + Math.Pow(dDailyVolRequired, 2) * (SSHead) + dSBef;
            }
            // Converts total variance back to a vol per day of expiry. The array needs more than
            // ExpiryDay elements, and an ExpiryDay of 0 divides by zero.
            dblFinal_Period_Vol[(int)ExpiryDay] = Math.Pow(dTVar / (ExpiryDay), 0.5);
            return Status;
        }
#pragma warning restore 162

        /// <summary>This will calculate the Implied Volatility for the given premium.
        ///<param name="CPFLag">'C' if its a call and 'P' if it's a Put</param>
        ///<param name="S">Spot value of Currency Pair</param>
        ///<param name="K">Strike value.</param>
        ///<param name="v">Starting volatility</param>
        ///<param name="prem">Premium to match</param>
        /// </summary>
        public double impliedVol(ref string CPFLag, double T_fwd, double T_year, double S, double K, double v, double r, double q, double prem)
        {
            // Newton iteration on vol: each step moves v by the premium error divided by vega.
            double v_new, vega;
            double MaxIterations = 1000;
            int count;
            double CloseEnough = 0.00001;
            count = 0;

            do
            {
                v_new = v;
                // Vega is multiplied by 100 before it is used as the Newton slope, so the step
                // size depends on this scaling.
                vega = PELRORIO_BS_PREMIUM_GREEKS(CPFLag, S, K, q, r, T_year, v, "VEGA") * 100;
                double premTemp = PELRORIO_BS_PREMIUM_GREEKS(CPFLag, S, K, q, r, T_year, v, "Premium");
                // Flooring vega keeps the step finite for deep in- or out-of-the-money options,
                // where vega tends to zero.
                if (vega < 0.000001)
                    vega = 0.000001;
                v = v - (PELRORIO_BS_PREMIUM_GREEKS(CPFLag, S, K, q, r, T_year, v, "Premium") - prem) / vega;
                count = count + 1;
            }
            while ((Math.Abs(v_new - v) > CloseEnough) && (count <= MaxIterations));

            // Running out of iterations returns 0. Callers treat a vol below 1e-6 as failure.
            if (count >= MaxIterations)
            {
                v = 0;
            }
            return v;
        }


        /// <summary>This will calculate the Bid and the Ask Volatility for the given mid volatility.
        ///<param name="CPFlag">'C' if its a call and 'P' if it's a Put</param>
        /// <param name="S">Spot value of Currency Pair</param>
        ///<param name="K">Strike value.</param>
        ///<param name="midVol">Mid Volatility value of the Currency Pair.</param>
        ///<param name="r">Foreign Yield Curve Rate.</param>
        ///<param name="T_year">Time to Expiry in Years </param>
        ///<param name="T_fwd">Time to Option Maturity in Years</param>
        ///<param name="bidSpread">Bid Spread of the corresponding tenor</param>
        ///<param name="askSpread">Ask Spread of the corresponding tenor</param>
        ///<param name="bidVol">Its a out parameter of double type to get the Bid Volatility</param>
        ///<param name="askVol">Its a out parameter of double type to get the Ask Volatility</param>
        /// </summary>
        public double getBidAskVol(string CPFlag, double S, double K, double midVol, double r, double q, double T_year, double T_fwd, double bidSpread, double askSpread, ref double bidVol, ref double askVol)
        {
            double midPremium;
            double bidPremium;
            double askPremium;

            midPremium = PELRORIO_BS_PREMIUM_GREEKS(CPFlag, S, K, q, r, T_year, midVol, "Premium");
            // Spreads are a fraction of spot. With bidSpread 0.001 and S 1.2, the bid premium is
            // 0.0012 below mid.
            bidPremium = midPremium - bidSpread * S;
            askPremium = midPremium + askSpread * S;

            //          Get bid and offer vol (reverse BS pricing)

            bidVol = impliedVol(ref CPFlag, T_fwd, T_year, S, K, midVol, r, q, bidPremium);
            askVol = impliedVol(ref CPFlag, T_fwd, T_year, S, K, midVol, r, q, askPremium);

            // Returns -1 if either solved vol is outside 1e-6 to 999, which includes the 0 that
            // impliedVol returns on non-convergence. Otherwise it returns 1, and bidVol and askVol
            // hold the results.
            if ((1e-6) > bidVol || (askVol < (1e-6)) || (askVol > (999.0)) || (bidVol > (999.0)))
                return -1;
            else
                return 1;
        }


        /// <summary>This will calculate the Premium.
        ///<param name="spot">Spot value of Currency Pair</param>
        ///<param name="IR1">Interpolated Yield Curve Rate for Option Maturity</param>
        ///<param name="IR2">Interpolated Yield Curve Rate for Value Date</param>
        ///<param name="Vol">Volatility value for the Mid input.</param>
        ///<param name="T_opt_year">Time to Option Maturity in Years</param>
        ///<param name="strike">Strike value for the correspongind Delta</param>
        ///<param name="T_fwd_year">Time to Option expiry in Years</param>
        /// </summary>
        public double BSCall_2T(double spot, double IR1, double IR2, double Vol, double T_opt_year, double strike, double T_fwd_year)
        {
            double d1Val, d2Val, N1, N2, callPrice;
            // The forward drift and discounting use T_fwd_year, while the variance uses
            // T_opt_year. IR1 discounts spot and IR2 discounts strike.
            d1Val = (Math.Log(spot / strike) + (IR2 - IR1) * T_fwd_year + Vol * Vol / 2 * T_opt_year) / (Vol * Math.Sqrt(T_opt_year));
            d2Val = d1Val - Vol * Math.Sqrt(T_opt_year);
            N1 = CND(d1Val);
            N2 = CND(d2Val);
            callPrice = spot * Math.Exp(-IR1 * T_fwd_year) * N1 - strike * Math.Exp(-IR2 * T_fwd_year) * N2;
            return callPrice;
        }

        /// <summary>This will calculate the Strike.
        ///<param name="S">Spot value of Currency Pair</param>
        ///<param name="X">Strike value for the correspongind Delta</param>
        ///<param name="r">Yield Curve Rate for the Tenor</param>
        ///<param name="q">Yield Curve Rate</param>
        ///<param name="v">Volatility for the Price</param>
        ///<param name="T_expiry">Time to Expiry in Years</param>
        ///<param name="price">Price for the Strike</param>
        ///<param name="T_fwd">Time to Option Maturity in Years</param>
        /// </summary>
        public double Backsolve_BSCall_2T(double S, double X, double r, double q, double v, double T_expiry, double price, double T_fwd)
        {
            double k;
            // The search starts at spot.
            double dK = S;
            double dEps = 0.0001;
            double lastStrike;
            double fbefore;
            double fk;
            int counter;
            double strike;
            // Time out after 50 iterations
            lastStrike = dK;
            fbefore = 0;
            fk = 0;
            counter = 0;
            do
            {
                k = lastStrike;
                // q is passed as IR1 and r as IR2. Swapping them changes which rate discounts spot
                // and which discounts the strike.
                fbefore = (BSCall_2T(S, q, r, v, T_expiry, k, T_fwd) - price);
                // A forward difference with step dEps stands in for the derivative of the call
                // price with respect to strike.
                fk = (BSCall_2T(S, q, r, v, T_expiry, (k + dEps), T_fwd) - price);
                lastStrike = (k - fbefore / ((fk - fbefore) / (dEps))); // ' basically belongs to the Simple linear Approx of the curve at given row and the strike corressponding to the price input.
                counter = counter + 1;
            }
            while ((counter <= 50) && (Math.Abs(k - lastStrike) > 0.00000001));
            strike = (lastStrike);
            return strike;
        }
        /// <summary>This will initialize Premium Spread.
        ///<param name="ccyPair">Currency Pair</param>
        ///<param name="tenor">Tenor for the Currency Pair</param>
        ///<param name="PremiumSpread_Mult">Premium spread value for the tenor Output variable </param>
        ///<param name="Stealth_Charge">Stealth charge value for the tenor Output variable</param>
        ///<param name="Premium_Addon_Spread">Premium Addon spread value for the output variable</param>
        /// </summary>
        public ProcessStatus Premium_Spread_Multiplier(string ccyPair, int tenor, ref double PremiumSpread_Mult, ref double Stealth_Charge, ref double Premium_Addon_Spread)
        {
            try
            {
                ProcessStatus Status = ProcessStatus.PS_UNSUCCESSFUL;
                IFINIQDBAccess dBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                DataTable premiuSpread = new DataTable();
                StringBuilder queryScript = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                // Missing multipliers default to 1, and missing add-on spread and stealth charge
                // default to 0.
                queryScript.Append("Select Maturity, isnull(exotic_Spread_Multiplier,1)  as PremiumSpread,");
                queryScript.Append("isnull(Premium_Addon_Spread_Call,0) as Premium_Addon_Spread, isnull(Stealth_Charge,0) as Stealth_Charge, ");
                queryScript.Append("LastVolUpdated_At from ");
                queryScript.Append(PELRORIO_DBN.Instance().RatesDBName);
                // ORDER by Maturity keeps the maturities ascending for the interpolation below.
                queryScript.Append("..RatesVolatilitySmile  WITH(NOLOCK) where Pair= @ccyPair ORDER by Maturity");
                parameters[0] = new System.Data.SqlClient.SqlParameter("@ccyPair", ccyPair);
                premiuSpread = dBAccess.GetDataTable(queryScript.ToString(), parameters);
                int count = 0;
                // Sized from the row count, so count is read after the table is checked below.
                double[] dMaturity = new double[premiuSpread.Rows.Count + 2];
                double[] dYield = new double[premiuSpread.Rows.Count + 2];
                double[] StealthCharge = new double[premiuSpread.Rows.Count + 2];
                double[] PremiumAddonSpread = new double[premiuSpread.Rows.Count + 2];

                // With no rows and Debug_ini off, this branch does nothing and falls through with
                // count 0. The outputs then get the fallback values below.
                if (premiuSpread == null || premiuSpread.Rows.Count == 0)
                {
                    if (Debug_ini)
                    {
                        oLogger.LogInformationMessage("Data not present in Yieldcurve table" + ccyPair);
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }
                }
                else if (premiuSpread != null && premiuSpread.Rows.Count > 0)
                {
                    for (count = 0; count < premiuSpread.Rows.Count; count++)
                    {
                        dMaturity[count] = Convert.ToDouble(premiuSpread.Rows[count]["Maturity"]);
                        dYield[count] = Convert.ToDouble(premiuSpread.Rows[count]["PremiumSpread"]);
                        StealthCharge[count] = Convert.ToDouble(premiuSpread.Rows[count]["Stealth_Charge"]);
                        PremiumAddonSpread[count] = Convert.ToDouble(premiuSpread.Rows[count]["Premium_Addon_Spread"]);
                    }
                }
                int Maturity = Convert.ToInt32(count);
                if (Maturity > 0)
                {
                    // Interpolates each setting at the requested tenor across the returned
                    // maturities.
                    PremiumSpread_Mult = objNumericalFunctions.Linear_Interpolation(dMaturity, dYield, Maturity, Maturity, tenor);
                    Stealth_Charge = objNumericalFunctions.Linear_Interpolation(dMaturity, StealthCharge, Maturity, Maturity, tenor);

                    Premium_Addon_Spread = objNumericalFunctions.Linear_Interpolation(dMaturity, PremiumAddonSpread, Maturity, Maturity, tenor);
                    Status = ProcessStatus.PS_SUCCESSFUL;
                }
                else
                {
                    // Fallback values for a pair with no rows. The status stays PS_UNSUCCESSFUL,
                    // so callers can tell these are not database values.
                    PremiumSpread_Mult = 1;
                    Premium_Addon_Spread = 0.1;
                    Stealth_Charge = 0;
                }
                return Status;
            }
            catch (System.Exception e)
            {
                // Logs the error and rethrows it, so callers still receive the exception.
                oLogger.WriteLog(Core_Log.LogType.Error_log, " Error in function Premium_Spread_Multiplier : " + e.Message);
                throw e;
            }
        }

    }
}

/*
 * Prices digital and barrier options. It does this in three ways: closed forms built on the
 * vanna_volga_functions helpers CND and Dbs, 500-term series for the double-barrier variants, and
 * binomial trees for European digitals that pay above or below a barrier. Each tree method sets
 * its up factor to exp(vol·√dt), its down factor to the reciprocal, and its branch probability
 * from the per-step growth rate. It then fills node prices and node-reaching probabilities row by
 * row, gives a payoff of 1 to final nodes on the chosen side of the barrier, and sums probability
 * times payoff. The sum is discounted and scaled by 100. Tree inputs take rates and volatility in
 * percent and expiry in days. The closed forms take them in raw units. Both tree methods use the
 * instance counters iRow and jColumn, and the Below variant also keeps its step count, rates and
 * sum in fields. Calls on one instance therefore share that state.
 */
using System;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    //Class Digital_Options

    public class Digital_Options
    {

        #region PVTVariables
        /// <summary>
        /// Fifteen 1000×1000 double grids indexed [step, up-moves], about 8 MB each and about 120
        /// MB per instance. The tree methods build a new instance on every call and use
        /// dStockPrice, dProbality, dCallPrice and dAnswer. The 1000 width is why step counts are
        /// capped at 999.
        /// </summary>
        internal class structPremium
        {
            public double[,] dStockPrice = new double[1000, 1000];
            public double[,] dCallPrice = new double[1000, 1000];
            public double[,] dProbality = new double[1000, 1000];
            public double[,] dAnsProbabilty = new double[1000, 1000];
            public double[,] dAnswer = new double[1000, 1000];
            public double[,] lfStockPrice_Put = new double[1000, 1000];
            public double[,] lfCallPrice_Put = new double[1000, 1000];
            public double[,] lfProbality_Put = new double[1000, 1000];
            public double[,] lfAnsProbabilty = new double[1000, 1000];
            public double[,] lfAnsProbabilityReset = new double[1000, 1000];
            public double[,] lfAnswer_Put = new double[1000, 1000];
            public double[,] lfAnswer_Call = new double[1000, 1000];
            public double[,] lfCallPrice_Call = new double[1000, 1000];
            public double[,] lfStockPrice_Call = new double[1000, 1000];
            public double[,] lfProbality_Call = new double[1000, 1000];

            public structPremium()
            {
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        dStockPrice[i, j] = 0;
                        dCallPrice[i, j] = 0;
                        dProbality[i, j] = 0;
                        dAnsProbabilty[i, j] = 0;
                        dAnswer[i, j] = 0;
                        lfStockPrice_Put[i, j] = 0;
                        lfCallPrice_Put[i, j] = 0;
                        lfProbality_Put[i, j] = 0;
                        lfAnsProbabilty[i, j] = 0;
                        lfAnsProbabilityReset[i, j] = 0;
                        lfAnswer_Put[i, j] = 0;
                        lfAnswer_Call[i, j] = 0;
                        lfCallPrice_Call[i, j] = 0;
                        lfStockPrice_Call[i, j] = 0;
                        lfProbality_Call[i, j] = 0;
                    }
                }
            }
        }
        
        /// <summary>
        /// Source of the CND and Dbs helpers used by the closed-form and touch methods.
        /// </summary>
        private vanna_volga_functions oVVA = new vanna_volga_functions();
        /// <summary>
        /// Matches the 1000 size of the fixing and rate arrays below and of the structPremium
        /// grids.
        /// </summary>
        private const int dimMax = 1000;
        private int[] arrFixing = new int[dimMax];
        private int iStepsPerDay, iCount, lngNo_Of_Steps, iRow, jColumn, lfHigh, lfLow, lfMid, iBisectioncount, i, j;
        private double dblLB = 1, dblUB = 1, dblRate, dblTenore, dblVol, dblPrice, dblDeltaT, dblUp, dblDown, dblGrowthRate, dblProbability, dblPremium, sum, callsum;
        private double[] dFixing = new double[dimMax], lfI_strIR1 = new double[dimMax], lfI_strIR2 = new double[dimMax], lfVol_Daily_Ask = new double[dimMax], lfVol_Daily_Bid = new double[dimMax], arrSum = new double[dimMax], arrCallSum = new double[dimMax];

        #endregion

        #region PublicFunctions
        /// <summary>
        /// Thresholds are checked from the largest down: 600 days gives 1 step per day, 95 gives 4,
        /// 25 gives 30, and anything below 20, including zero or negative days, gives 50. The local
        /// variable shadows the field of the same name, so the field is left unchanged.
        /// </summary>
        public int __setStepsPerDay(int iI_strExpiry_Days)
        {
            int iStepsPerDay = 0;
        
            if (iI_strExpiry_Days >= 500)
            {
                iStepsPerDay = 1;
            }
            else if (iI_strExpiry_Days >= 200)
            {
                iStepsPerDay = 2;
            }
            else if (iI_strExpiry_Days >= 90)
            {
                iStepsPerDay = 4;
            }
            else if (iI_strExpiry_Days >= 50)
            {
                iStepsPerDay = 10;
            }
            else if (iI_strExpiry_Days >= 30)
            {
                iStepsPerDay = 20;
            }
            else if (iI_strExpiry_Days >= 20)
            {
                iStepsPerDay = 30;
            }
            else
            {
                iStepsPerDay = 50;
            }
            return iStepsPerDay;
        }

        /// <summary>
        /// Discounts CND of the Dbs value by exp(−rd·tenor). Rates and volatility are used as
        /// passed, with no division by 100.
        /// </summary>
        public double Digital_Call(double spotrate, double rd, double rf, double strike, double tenor, double volatility)
        {            
            return Math.Exp(-rd * tenor) * oVVA.CND(oVVA.Dbs(spotrate, strike, rd, rf, volatility, tenor));
        }

        /// <summary>
        /// Shares the discount and argument with Digital_Call, so for the same inputs Digital_Call
        /// + Digital_Put = exp(−rd·tenor).
        /// </summary>
        public double Digital_Put(double spotrate, double rd, double rf, double strike, double tenor, double volatility)
        {
            return (Math.Exp(-rd * tenor) * (1 - oVVA.CND(oVVA.Dbs(spotrate, strike, rd, rf, volatility, tenor))));
        }

        #region DoubleNoTouch

        // function name: Double_No_Touch
        // CreatedOn: 09-12-2014
        // parameters: spot rate-> Spot Rate of Ccy Pair, 
        //	Upper Barrier-> Upper Barrier of the price, 
        //	Lower Barrier-> Lower Barrier of the price, 
        //	Forward Days-> Forward days, 
        //	Tenor-> Tenor, ir1-> Interest Rate of Ccy1, 
        //	ir-2-> Interest rate of Ccy2, and 
        //	Volatilitiy-> Volatility.
        // Returns Double
        public double Double_No_Touch(double spot, double lower_barrier, double upper_barrier, double strike, double forward_days, double tenor, double ir1, double ir2, double volalitily)
        {
            // alpha and beta come from the carry ir1 − ir2 and ir2, each scaled by forward_days /
            // (vol²·tenor). gamma is the log width of the barrier band. The i = 0 term carries a
            // factor of i and so adds nothing. Equal barriers give gamma = 0 and a division by
            // zero.
            double alpha, beta, gamma, sum;
            int i;
            double cost = ir1 - ir2;
            alpha = -0.5 * (2 * (cost * forward_days / (volalitily * volalitily * tenor)) - 1);

            beta = -0.25 * (2 * (cost * forward_days / (volalitily * volalitily * tenor)) - 1) * (2 * (cost * forward_days / (volalitily * volalitily * tenor)) - 1) - 2 * (ir2 * forward_days / (volalitily * volalitily * tenor));

            gamma = Math.Log(upper_barrier / lower_barrier);
            sum = 0;

            for (i = 0; i < 500; i++)
			{
                sum = sum + 2 * Math.PI * i * strike / (gamma * gamma) * ((Math.Pow(spot / lower_barrier, alpha) - Math.Pow(-1, i) * Math.Pow(spot / upper_barrier, alpha)) / (alpha * alpha + Math.Pow(i * Math.PI / gamma, 2))) * Math.Sin(i * Math.PI / gamma * Math.Log(spot / lower_barrier)) * Math.Exp(-0.5 * (Math.Pow(i * Math.PI / gamma, 2) - beta) * volalitily * volalitily * tenor);
			}

            return sum;
        }

        // function name: Double_Touch
        // CreatedOn: 08-12-2014
        // parameters: spot rate-> Spot Rate of Ccy Pair, 
        //	Upper Barrier-> Upper Barrier of the price, 
        //	Lower Barrier-> Lower Barrier of the price, 
        //	Tenor-> Tenor, ir1-> Interest Rate of Ccy1, 
        //	ir-2-> Interest rate of Ccy2, and 
        //	Volatilitiy-> Volatility.
        // Returns Double
        public double Double_Touch(double spot, double lower_barrier, double upper_barrier, double strike, double tenor, double ir1, double ir2, double volalitily)
        {
            // Uses the same 500-term series as Double_No_Touch, but alpha and beta divide the
            // rates by vol² only, without the forward_days/tenor scaling.
            double alpha, beta, gamma, sum;
            int i;
            double cost = (ir1 - ir2);
            alpha = -0.5 * (2 * (cost / (volalitily * volalitily)) - 1);
            beta = -0.25 * (2 * (cost / (volalitily * volalitily)) - 1) * (2 * (cost / (volalitily * volalitily)) - 1) - 2 * (ir2 / (volalitily * volalitily));
            gamma = Math.Log(upper_barrier / lower_barrier);
            sum = 0;

            for (i = 0; i < 500; i++)
			{
                sum = sum + ((2 * Math.PI * i * strike / (gamma * gamma)) * ((Math.Pow(spot / lower_barrier, alpha) - (Math.Pow(-1, i) * Math.Pow(spot / upper_barrier, alpha))) / ((alpha * alpha) + Math.Pow(i * Math.PI / gamma, 2))) * Math.Sin(i * Math.PI / gamma * Math.Log(spot / lower_barrier)) * Math.Exp(-0.5 * (Math.Pow(i * Math.PI / gamma, 2) - beta) * volalitily * volalitily * tenor));
			}
            return sum;
        }
        #endregion

        #region DoubleOneTouch
        public double Double_One_Touch( double spot, double barrier, double IR1, double IR2, double volatility, double S_tenor, double F_tenor)
        {
            // Both values are inverted before comparing, which reverses their order. Spot 1.25 and
            // barrier 1.20 become 0.8 and 0.8333, so the else branch runs. The drift term uses
            // F_tenor, while the variance and the √ term use S_tenor.
            spot = 1d / spot;
            barrier = 1d / barrier;
            
            if (barrier < spot)
            {
                return (Math.Exp(-IR1 * F_tenor) * oVVA.CND((Math.Log(spot / barrier) + ((IR1 - IR2) * F_tenor) - ((volatility * volatility) / 2f) * S_tenor) / volatility / Math.Sqrt(S_tenor)));
            }
            else
            {
                return (Math.Exp(-IR2 * F_tenor) * oVVA.CND(-((Math.Log(spot / barrier) + ((IR1 - IR2) * F_tenor) - ((volatility * volatility) / 2f) * S_tenor) / volatility / Math.Sqrt(S_tenor))));
            }
        }
		#endregion

		#region DigitalNoTouch
		/// <summary>
		/// Uses the same CND argument as Double_One_Touch with the branches swapped. When the
		/// inverted barrier is below the inverted spot, this discounts with IR2 and negates the
		/// argument, which is Double_One_Touch's else branch.
		/// </summary>
		public double Digital_No_Touch(double spot, double barrier, double IR1, double IR2, double volatility, double S_tenor, double F_tenor)
        {
            spot = 1d / spot;
            barrier = 1d / barrier;
          
            if (barrier < spot)
            {
                return (Math.Exp(-IR2 * F_tenor) * oVVA.CND(-((Math.Log(spot / barrier) + ((IR1 - IR2) * F_tenor) - ((volatility * volatility) / 2) * S_tenor) / volatility / Math.Sqrt(S_tenor))));
            }
            else
            {
                return (Math.Exp(-IR1 * F_tenor) * oVVA.CND((Math.Log(spot / barrier) + ((IR1 - IR2) * F_tenor) - ((volatility * volatility) / 2) * S_tenor) / volatility / Math.Sqrt(S_tenor)));
            }
        }
		#endregion

		#region DigitalAbove

        public double Digital_Single_End_Above_EuropeanBarrier(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_Barrier,double dI_Basis)
        {
            double lfsum = 0;
            double calculatePremium = 0;
            // Fractional days are truncated for the tenor, so 10.7 days is priced as 10. The step
            // formula below still divides by the untruncated value.
            int lngExpiry_Days = (int)istrExpiry_Days;

            
            Digital_Options.structPremium oPremium;

            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }

            // A new set of grids for each call, so nothing carries over from a previous price.
            oPremium = new Digital_Options.structPremium();
            
            // The integer cast applies to 99/days before the multiply, which keeps the steps
            // within the 1000-wide grids. For example, 10 days gives 9 per day and 90 steps, while
            // 100 days or more gives 1 step per day, up to the 999 steps the grids hold.
            int lngNo_Of_Steps = Math.Min(999, Math.Max(1, (int)(99d / istrExpiry_Days)) * lngExpiry_Days);
           
            double lfNothing_Cost;
            double dblUp;
            double lfDown;
            double dblGrowthRate;
            double dblProbability;

            // Percent inputs become the per-year growth drift. For example, IR2 5 and IR1 3 give
            // 0.02.
            double dblRate = ((dI_strIR2 - dI_strIR1) / 100);
            double dblTenore = lngExpiry_Days / dI_Basis;
            double dblVol = dI_strVol / 100;
            calculatePremium = dI_Barrier;
            double dblPrice = dI_strSpot;

            // For 10 days on a 365 basis at 90 steps, dt ≈ 0.000304. With vol 10%, up ≈
            // exp(0.1·0.01745) ≈ 1.00175. The branch probability lies between 0 and 1 only when
            // the down factor < growth < the up factor.
            double dblDeltaT = dblTenore / lngNo_Of_Steps;
            dblUp = Math.Exp(dblVol * Math.Sqrt(dblDeltaT));
            lfDown = 1 / dblUp;
            dblGrowthRate = Math.Exp(dblRate * dblDeltaT);
            dblProbability = ((dblGrowthRate - lfDown) / (dblUp - lfDown));

            // Row i holds i+1 nodes, and column j counts up-moves, so the node price is
            // spot·up^j·down^(i−j).
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    oPremium.dStockPrice[iRow, jColumn] = dblPrice * Math.Pow(dblUp, jColumn) * Math.Pow(lfDown, (iRow - jColumn));
                }
            }

            // Builds binomial path probabilities row by row from the row above. Edge nodes have a
            // single parent, and inner nodes sum both parents. Each row therefore sums to 1 up to
            // rounding.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                        oPremium.dProbality[iRow, jColumn] = 1;
                    else if (jColumn == 0)
                        oPremium.dProbality[iRow, jColumn] = ((1 - dblProbability) * oPremium.dProbality[iRow - 1, jColumn]);
                    else if (jColumn == iRow)
                        oPremium.dProbality[iRow, jColumn] = (dblProbability * oPremium.dProbality[iRow - 1, jColumn - 1]);
                    else
                        oPremium.dProbality[iRow, jColumn] = (dblProbability * oPremium.dProbality[iRow - 1, jColumn - 1] + (1 - dblProbability) * oPremium.dProbality[iRow - 1, jColumn]);
                }
            }

            // calculatePremium holds the barrier. A final price equal to the barrier counts as
            // paying.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (oPremium.dStockPrice[lngNo_Of_Steps, jColumn] >= calculatePremium)
                    oPremium.dCallPrice[lngNo_Of_Steps, jColumn] = 1;
                else
                    oPremium.dCallPrice[lngNo_Of_Steps, jColumn] = 0;

            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                oPremium.dAnswer[lngNo_Of_Steps, jColumn] = (oPremium.dCallPrice[lngNo_Of_Steps, jColumn] * oPremium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            // The probability-weighted payoffs sum to the risk-neutral chance of finishing at or
            // above the barrier.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                lfsum = lfsum + oPremium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // dt·steps equals the tenor, so this discounts at IR2 over the full term. A sum of 0.6
            // with IR2 5 and tenor 0.25 gives 0.6·e^−0.0125·100 ≈ 59.25.
            lfNothing_Cost = lfsum * Math.Exp(-1 * ((dI_strIR2 / 100) * dblDeltaT * lngNo_Of_Steps)) * 100;

            return lfNothing_Cost;
        }
		#endregion
		
		#region DigitalBelow
        public double Digital_Single_End_Below_EuropeanBarrier(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_Barrier, double dI_Basis)
        {

            double calculatePremium = 0;
            int lngExpiry_Days = (int)istrExpiry_Days;            
            
            Digital_Options.structPremium oPremium;

            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }

            oPremium = new Digital_Options.structPremium();           

            // Unlike the Above variant, the step counts go into instance fields, and 99 / days is
            // integer division. More than 99 days gives 1 step per day, up to 999 steps.
            iStepsPerDay = Math.Max(1, 99 / Math.Max(1, lngExpiry_Days));
            lngNo_Of_Steps = Math.Min(999, iStepsPerDay * lngExpiry_Days);
            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            dblRate = ((dI_strIR2 - dI_strIR1) / 100);
            dblTenore = lngExpiry_Days / dI_Basis;
            dblVol = dI_strVol / 100;
            calculatePremium = dI_Barrier;
            dblPrice = dI_strSpot;
            // sum is an instance field that keeps its value between calls. Without this reset, a
            // second call would add onto the first call's total.
            sum = 0;
            dblDeltaT = dblTenore / lngNo_Of_Steps;
            dblUp = Math.Exp(dblVol * Math.Sqrt(dblDeltaT));
            dblDown = 1 / dblUp;
            dblGrowthRate = Math.Exp(dblRate * dblDeltaT);
            dblProbability = ((dblGrowthRate - dblDown) / (dblUp - dblDown));

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    oPremium.dStockPrice[iRow, jColumn] = dblPrice * Math.Pow(dblUp, jColumn) * Math.Pow(dblDown, (iRow - jColumn));
                }
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                        oPremium.dProbality[iRow, jColumn] = 1;
                    else if (jColumn == 0)
                        oPremium.dProbality[iRow, jColumn] = ((1 - dblProbability) * oPremium.dProbality[iRow - 1, jColumn]);
                    else if (jColumn == iRow)
                        oPremium.dProbality[iRow, jColumn] = (dblProbability * oPremium.dProbality[iRow - 1, jColumn - 1]);
                    else
                        oPremium.dProbality[iRow, jColumn] = (dblProbability * oPremium.dProbality[iRow - 1, jColumn - 1] + (1 - dblProbability) * oPremium.dProbality[iRow - 1, jColumn]);
                }
            }

            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                // Pays when the final price is at or below the barrier. A node exactly at the
                // barrier pays in both the Above and the Below variant.
                if (oPremium.dStockPrice[lngNo_Of_Steps, jColumn] <= calculatePremium)
                    oPremium.dCallPrice[lngNo_Of_Steps, jColumn] = 1;
                else
                    oPremium.dCallPrice[lngNo_Of_Steps, jColumn] = 0;
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                oPremium.dAnswer[lngNo_Of_Steps, jColumn] = (oPremium.dCallPrice[lngNo_Of_Steps, jColumn] * oPremium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum = sum + oPremium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // Discounts with the tenor directly, which gives the same factor as the Above
            // variant's dt·steps up to rounding.
            return sum * Math.Exp(-1 * ((dI_strIR2 / 100) * dblTenore)) * 100;
        }
		#endregion

        #endregion


    }
}

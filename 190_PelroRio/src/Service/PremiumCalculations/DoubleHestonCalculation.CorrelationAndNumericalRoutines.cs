/*
 * Builds a DoubleHestonCalculation around the logger it is given, and holds as one verbatim string
 * the C# source for the numeric helpers of a Monte Carlo pricer. Those helpers cover correlation
 * matrices and their Cholesky factor, a binned leverage function and a local-volatility path
 * simulation, Black-Scholes pricing and implied volatility, spline and Hermite interpolation, LU
 * matrix inversion, random draws, the normal CDF and its inverse, and small array utilities.
 * Inside that text, Get_VolsurfSplines builds the per-day InterpolatedData array that GetDupireVol
 * reads. SLVSimulation3 calls GetDupireVol for every path each day, then LeverageFunction, then
 * StockAndVarianceSimulation. The text also declares shared static state: a lock object guarding
 * one Random, a 360-day basis, the extrapolation flag, the Tenor_Strikes table that
 * Get_VolsurfSplines overwrites, and the antithetic draw arrays.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        #region Constructor

        /// <summary>
        /// Sets the logger used by this class.
        /// </summary>
        public DoubleHestonCalculation(Logger ologger)
        {
            // The logger is kept as passed in, and no null check is made here.
            olog = ologger;
        }

        #endregion

        /// <summary>
        /// Flag read by the runtime compile step to decide whether compiler output is logged.
        /// </summary>
        private bool compilerLog = true;
        /// <summary>
        /// Folder for service and compiler logs, written with forward slashes, which Windows paths
        /// accept.
        /// </summary>
        private string _logfilePath = "C:/PELRORIO_SOA/PelroRioServiceLogs";

        /// <summary>
        /// The routines are kept as one verbatim C# string, so within this file they are text and
        /// not members of this class. In that text, getHestonCorrelationMatrix lays out 3n rows as
        /// three blocks of n: rows scaled by parameter column 4, rows scaled by column 9, then
        /// plain stock correlations read row by row from the upper triangle in correlation_list.
        /// With n = 2 and correlation_list {0.5}, entry [0,5] is Param[0,4]·0.5, and [5,0] copies
        /// it. CholeskyDecomp factors only the first 2n rows of whatever matrix it is given.
        /// </summary>
        public string GMCFunctions = @"
                    
        //Added by Alex B on 30th March 2021
        public static readonly object sync = new object();
        public static readonly Random U = new Random();
        public static double TradingDayBasis = 360;
        public static bool DeltaExtrapolation = true;
        public static double[][] Tenor_Strikes;
        static public int check = 0;
        public struct InterpolatedData
        {
            public double[] x;
            public double[] y;
            public double[] k;
        }

        public static double[][] AntitheticZero;
        public static double[][] AntitheticOne;
        public static double[][] AntitheticTwo;
        // static public int index = 0;
        //end

        //####################################################################################################################################################################################            
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
       public double[,] getHestonCorrelationMatrix(double[] correlation_list, int Underlying, double[,] DoubleHestonParameters)
        {

         int noOfUnderlying = Underlying;
            double[,] correlationMatrix = new double[3 * noOfUnderlying, 3 * noOfUnderlying];
            double[,] correlationMatrixStock = new double[noOfUnderlying, noOfUnderlying];
            int l = 0;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrixStock[i, j] = 1;                          // diagonal elementss
                    }
                    if (j > i)
                    {
                        correlationMatrixStock[i, j] = correlation_list[l];
                        l++;
                    }
                    if (j < i)
                    {
                        correlationMatrixStock[i, j] = correlationMatrixStock[j, i];
                    }
                }
            }
            noOfUnderlying = 2 * noOfUnderlying;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrix[i, j] = 1;                          // diagonal elementss
                    }
                    if (i < noOfUnderlying / 2.0 && j >= noOfUnderlying / 2.0)
                    {
                        //    correlationMatrix[i, j] = correlationMatrixStock[i, j - noOfUnderlying / 2] * DoubleHestonParameters[i, 4];
                        if (j == i + noOfUnderlying/2)
                        {
                            correlationMatrix[i, j] = 0;
                        }
                        else
                        {
                            correlationMatrix[i, j] = correlationMatrixStock[i, j - noOfUnderlying / 2] * DoubleHestonParameters[i, 4] * DoubleHestonParameters[j - noOfUnderlying / 2, 9];
                        }
                    }
                    else if (i >= noOfUnderlying / 2.0 && j >= noOfUnderlying / 2.0 && i < j)
                    {
                        correlationMatrix[i, j] = correlationMatrixStock[i - noOfUnderlying / 2, j - noOfUnderlying / 2] * DoubleHestonParameters[j - noOfUnderlying / 2, 9] * DoubleHestonParameters[i - noOfUnderlying / 2, 9];

                    }
                    else if (i <= noOfUnderlying / 2.0 && j < noOfUnderlying / 2.0 && i < j)
                    {
                        correlationMatrix[i, j] = DoubleHestonParameters[j, 4] * DoubleHestonParameters[i, 4] * correlationMatrixStock[i, j];
                    }
                    else if (j < i)
                    {
                        correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          
                    }

                }
            }

            for ( int j = 2 * Underlying; j < 3 * Underlying; j++)
            {
                for (int i = 0; i < 3 * Underlying; i++)
                {
                    if (i < Underlying)
                    {
                        if (i == j - 2 * Underlying)
                        {
                            correlationMatrix[i, j] = DoubleHestonParameters[i, 4];

                        }
                        else
                            correlationMatrix[i, j] = DoubleHestonParameters[i, 4] * correlationMatrixStock[i, j - 2 * Underlying];
                    }

                    else if (i >= Underlying && i < 2* Underlying)
                    {

                        if (i - Underlying == j - 2 * Underlying)
                        {
                            correlationMatrix[i, j] = DoubleHestonParameters[i - Underlying, 9];

                        }
                        else
                            correlationMatrix[i, j] = DoubleHestonParameters[i - Underlying, 9] * correlationMatrixStock[i - Underlying, j - 2 * Underlying];
                    }

                    else
                    {

                        if (i - 2*Underlying == j - 2 * Underlying)
                        {
                            correlationMatrix[i, j] = 1;

                        }
                        else
                            correlationMatrix[i, j] =  correlationMatrixStock[i - 2 * Underlying, j - 2 * Underlying];
                    }

                }

            }

            for (int i = 2 * Underlying; i< 3 * Underlying; i++)
            {
                for (int j = 0; j < 2 * Underlying; j++)
                {
                  
                        correlationMatrix[i, j] = correlationMatrix[j, i];

                }
            
            }

                return correlationMatrix;
        }



  //Added by Alex B on 30th March 2021

  //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double[,] getSimpleHestonCorrelationMatrix(double[] correlation_list, int noOfUnderlying, double[,] HestonParameters)
        {
            double[,] correlationMatrix = new double[2 * noOfUnderlying, 2 * noOfUnderlying];
            double[,] correlationMatrixStock = new double[noOfUnderlying, noOfUnderlying];
            int l = 0;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrixStock[i, j] = 1;                          // diagonal elementss
                    }
                    if (j > i)
                    {
                        correlationMatrixStock[i, j] = correlation_list[l];
                        l++;
                    }
                    if (j < i)
                    {
                        correlationMatrixStock[i, j] = correlationMatrixStock[j, i];
                    }
                }
            }
            noOfUnderlying = 2 * noOfUnderlying;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrix[i, j] = 1;                          // diagonal elementss
                    }
                    if (i < noOfUnderlying / 2.0 && j >= noOfUnderlying / 2.0)
                    {
                        correlationMatrix[i, j] = correlationMatrixStock[i, j - noOfUnderlying / 2] * HestonParameters[i, 4];
                    }
                    else if (i >= noOfUnderlying / 2.0 && j >= noOfUnderlying / 2.0 && i < j)
                    {
                        correlationMatrix[i, j] = correlationMatrixStock[i - noOfUnderlying / 2, j - noOfUnderlying / 2];
                    }
                    else if (i <= noOfUnderlying / 2.0 && j <= noOfUnderlying / 2.0 && i < j)
                    {
                        correlationMatrix[i, j] = HestonParameters[j, 4] * HestonParameters[i, 4] * correlationMatrixStock[i, j];
                    }
                    else if (j < i)
                    {
                        correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          
                    }
                }
            }
            return correlationMatrix;
        }

        //end

        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CholeskyDecomp(double[,] correlationMatrix, ref double[,] LowerMat, int noOfUnderlying)
        {
            double temp = 0;
            for (int i = 0; i < 2 * noOfUnderlying; i++)
            {
                for (int k = 0; k <= i; k++)
                {
                    temp = 0;
                    for (int j = 0; j < k; j++)
                    {
                        temp = temp + (LowerMat[i, j] * LowerMat[k, j]);
                    }
                    if (i == k)
                    {
                        LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);
                    }
                    else
                    {
                        LowerMat[i, k] = (1 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);
                    }
                }
            }
        }

            //###################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static double[][] LeverageFunction(double[] stockPrice, double[] variance, int SimulationCount, int BinSize, double[] LV)
            {
                int numBins = SimulationCount / BinSize;
                double[] leverage = new double[SimulationCount];
                //List<double> leverage = new List<double>();
                double[] bins = new double[numBins];
                double[] tempStockPrice = new double[stockPrice.Length];
                Array.Copy(stockPrice, tempStockPrice, stockPrice.Length);
                double[] tempVariance = variance;
                int[] indexTrack = new int[stockPrice.Length];
                for (int i = 0; i < stockPrice.Length; i++)
                {
                    indexTrack[i] = i;
                }
                int[] sortedIndexByPrice = sortbyStockPrice(tempStockPrice, indexTrack);
                for (int i = 0; i < numBins; i++)
                {
                    bins[i] = 0;
                    for (int j = 0; j < BinSize; j++)
                    {
                        bins[i] = bins[i] + variance[sortedIndexByPrice[i * BinSize + j]];
                    }
                    bins[i] = bins[i] / BinSize;
                    bins[i] = Math.Sqrt(bins[i]);
                }
                for (int i = 0; i < SimulationCount; i++)
                {
                    leverage[sortedIndexByPrice[i]] = LV[sortedIndexByPrice[i]] / bins[i / BinSize];
                    //leverage[1][i] = sortedIndexByPrice[i];
                }
                double[][] jaggedArray = new double[2][];
                jaggedArray[0] = leverage;

                double[] convertToDoubleArray = new double[SimulationCount];
                for (int i = 0; i < sortedIndexByPrice.Length; i++)
                {
                    convertToDoubleArray[i] = sortedIndexByPrice[i];
                }
                jaggedArray[1] = convertToDoubleArray;
                //return leverage;
                return jaggedArray;
            }
            //###################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]

            static int[] sortbyStockPrice(double[] stockPrice, int[] indexTrack)
            {
                Quick_Sort(stockPrice, 0, stockPrice.Length - 1, indexTrack);
                return indexTrack;
            }
            //###################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]

            static void Quick_Sort(double[] arr, int l, int h, int[] indexTrack)
        {
            // Create an auxiliary stack
            int[] stack = new int[h - l + 1];

            // initialize top of stack
            int top = -1;

            // push initial values of l and h to
            // stack
            stack[++top] = l;
            stack[++top] = h;

            // Keep popping from stack while
            // is not empty
            while (top >= 0)
            {
                // Pop h and l
                h = stack[top--];
                l = stack[top--];

                // Set pivot element at its
                // correct position in
                // sorted array
                int p = Partition(arr, l, h, indexTrack);

                // If there are elements on
                // left side of pivot, then
                // push left side to stack
                if (p - 1 > l)
                {
                    stack[++top] = l;
                    stack[++top] = p - 1;
                }

                // If there are elements on
                // right side of pivot, then
                // push right side to stack
                if (p + 1 < h)
                {
                    stack[++top] = p + 1;
                    stack[++top] = h;
                }
            }
        }
            //###################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static int Partition(double[] arr, int left, int right, int[] indexTrack)
            {
                double pivot = arr[left];
                while (true)
                {
                    while (arr[left] < pivot)
                    {
                        left++;
                    }
                    while (arr[right] > pivot)
                    {
                        right--;
                    }
                    if (left < right)
                    {
                        if (arr[left] == arr[right])
                        {
                            return right;
                        }
                        double temp = arr[left];
                        arr[left] = arr[right];
                        arr[right] = temp;
                        int temp2 = indexTrack[left];
                        indexTrack[left] = indexTrack[right];
                        indexTrack[right] = temp2;
                    }
                    else
                    {
                        return right;
                    }
                }
            }

            //###################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static double SLVPriceFunction(List<List<double[]>> output, double strike, double rf, double q, double TenorInDays, int SimulationCount)
            {
                List<double[]> V = new List<double[]>();
                List<double[]> S = new List<double[]>();
                S = output.ElementAt(0);
                int TenorInDaysInt = Convert.ToInt32(TenorInDays);
                double[] terminalStockPrice = new double[SimulationCount];
                for (int j = 0; j < SimulationCount; j++)
                {
                    terminalStockPrice[j] = S[TenorInDaysInt][j];
                }
                double[] sum = new double[SimulationCount];
                for (int j = 0; j < SimulationCount; j++)
                {
                    sum[j] = Math.Max(terminalStockPrice[j] - strike, 0);

                }
                return Math.Exp(-rf * (TenorInDays / TradingDayBasis)) * (getSum(sum) / SimulationCount);
            }

            //###################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]

            static List<List<double[]>> SLVSimulation3(double[][] AntitheticZero, double[][] AntitheticOne, double[][] AntitheticTwo, double[] hestonParams, double Spot, double rf, double q, double TenorInDays, int SimulationCount, double eta, int BinSize, InterpolatedData[] VolsurfSplines, double[] ATMvol, double[] TenorInDaysArray)
            {
                double kappa = hestonParams[0];
                double theta = hestonParams[1];
                double sigma = hestonParams[2];
                double v0 = hestonParams[3];
                double rho = hestonParams[4];
                int TenorInDaysInt = Convert.ToInt32(TenorInDays);
                double TradingDayBasis = 360;
                double dt = 1 / TradingDayBasis;

                //NumTimeSteps = NumTimeSteps - (NumTimeSteps % BinSize);

                List<double[]> V = new List<double[]>();
                List<double[]> S = new List<double[]>();
                List<double[]> leverage = new List<double[]>();
                List<List<double[]>> output = new List<List<double[]>>();
                double[] tempStock = new double[SimulationCount];
                double[] tempVariance = new double[SimulationCount];
                double[][] tempLeverage = new double[SimulationCount][];

                for (int j = 0; j < SimulationCount; j++)
                {
                    tempStock[j] = Spot;
                    tempVariance[j] = v0;
                }
                S.Add(tempStock);
                V.Add(tempVariance);

                double[][] LocalVol = new double[TenorInDaysInt][]; for (int i = 0; i < TenorInDaysInt; i++) { LocalVol[i] = new double[SimulationCount]; }
                for (int t = 0; t < TenorInDaysInt; t++)
                {
                    tempStock = new double[SimulationCount];
                    tempVariance = new double[SimulationCount];
                    for (int i = 0; i < SimulationCount; i++)
                    {
                        LocalVol[t][i] = GetDupireVol(Spot, S[t][i], t + 1, VolsurfSplines, rf - q, TenorInDaysInt, ATMvol, TenorInDaysArray);
                        if (double.IsNaN(LocalVol[t][i]))
                        {
                            int valid = 1;
                        }
                        if (LocalVol[t][i] == 0)
                        {
                            int valid = 1;
                        }
                    }
                    //tempLeverage = LeverageFunctionUsingMGF(hestonParams, S[t], V[t], SimulationCount, BinSize, LocalVol[t], eta);
                    tempLeverage = LeverageFunction(S[t], V[t], SimulationCount, BinSize, LocalVol[t]);



                    double[] tempIndex = new double[SimulationCount];
                    for (int i = 0; i < SimulationCount; i++)
                    {
                        tempIndex[i] = tempLeverage[0][i];
                    }
                    for (int i = 0; i < SimulationCount; i++)
                    {
                        tempLeverage[0][i] = tempIndex[i];
                    }


                    //leverage.Add(tempLeverage);



                    for (int i = 0; i < SimulationCount; i++)
                    {
                        double[] stockAndVariance = StockAndVarianceSimulation(AntitheticZero[i][t], AntitheticOne[i][t], AntitheticTwo[i][t], hestonParams, eta, S[t][i], V[t][i], tempIndex[i], dt, rf, q);

                        if (tempVariance[i] > 999)
                        {
                            int valid = 3;
                        }
                        if (tempStock[i] > 25)
                        {
                            int valid2 = 4;
                        }
                        tempVariance[i] = stockAndVariance[0];
                        tempStock[i] = stockAndVariance[1];
                        if (double.IsNaN(tempVariance[i]))
                        {
                            int valid = 3;
                        }
                        if (double.IsNaN(tempStock[i]))
                        {
                            int valid = 4;
                        }

                    }
                    S.Add(tempStock);
                    V.Add(tempVariance);

                }
                output.Add(S);
                output.Add(V);
                return output;
            }


//###################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        public double[] getTotalTenors(double[] Tenors, double tenor)
        {
            List<double> TotalTenors = new List<double>();
            if (Tenors[0] != 1)
            {
                TotalTenors.Add(1);
            }
            for (int i = 0; i < Tenors.Length; i++)
            {
                TotalTenors.Add(Tenors[i]);
            }
            if (Tenors[Tenors.Length - 1] < tenor)
            {
                TotalTenors.Add(tenor);
            }
            return TotalTenors.ToArray();
        }

   
//####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[,] Get_ImpliedVol_Surface(double[,] CallPrices, double Spot, double rf, double q, double[] TenorInYear, double[,] Strikes)
        {
            double[,] CallPriceIV = new double[CallPrices.GetLength(0), CallPrices.GetLength(1)];
            for (int i = 0; i < CallPrices.GetLength(0); i++)
            {
                for (int j = 0; j < CallPrices.GetLength(1); j++)
                {
                    CallPriceIV[i, j] = Get_ImpliedVol(CallPrices[i, j], Spot, rf, q, Convert.ToDouble(TenorInYear[i]), Strikes[i, j]);
                }
            }
            return CallPriceIV;
        }


//####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static double Get_ImpliedVol(double Call_Price, double Spot, double rf, double q, double Maturity, double Strike)
        {
            double sigma = 0.01;
            double change = 0.01;
            double limit = 0.1;
            int iteration = 10;
            double TempPrice, TempVega;
            do
            {
                limit = limit / (int)(iteration / 10);
                TempPrice = BSPrice(sigma, Spot, Strike, Maturity, rf, q);
                TempVega = (BSPrice(sigma * (1 + change), Spot, Strike, Maturity, rf, q) - TempPrice) / (change * sigma);
                sigma = Math.Max(Math.Min((Call_Price - TempPrice) / TempVega, limit), -limit) + sigma;
                sigma = Math.Max(sigma, 0.0001);
                iteration++;
            }
            while ((Math.Abs(Call_Price - TempPrice) > 1E-10) && (iteration < 400));
            return sigma;
        }


//####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double BSPrice(double sigma, double Spot, double Strike, double time, double RiskFreeRate, double Dividend)
        {
            double d1, d2;
            d1 = (Math.Log(Spot / Strike) + (RiskFreeRate - Dividend + (sigma * sigma / 2)) * time) / (sigma * Math.Sqrt(time));
            d2 = d1 - sigma * Math.Sqrt(time);
            return Spot * Math.Exp((-1) * (Dividend * time)) * CND(d1) - Strike * Math.Exp((-1) * (RiskFreeRate) * time) * CND(d2);// earlier Phi calling
        }

//####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double getSum(double[] payOff)
        {
            double sum = 0;
            for (int i = 0; i < payOff.GetLength(0); i++)
            {
                sum = sum + payOff[i];
            }
            return sum;
        }

//####################################################################################################################################################################################
       
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[] StockAndVarianceSimulation(double AntitheticZero, double AntitheticOne, double AntitheticTwo, double[] hestonParams, double eta, double spot, double variance, double leverage, double dt, double rf, double q)
        {
             double kappa = hestonParams[0];
            double theta = hestonParams[1];
            double sigma = hestonParams[2];
            double v0 = hestonParams[3];
            double rho = hestonParams[4];
            double ZV, Zs, m, psi, beta, p, u;
            //double ZV1,ZV2,u1;
            double outVariance, outStockPrice;


            //ZV = RandomNorm();
            //Zs = rho * ZV + Math.Sqrt(1 - rho * rho) * RandomNorm();
            //u = RandomNum(0, 1);


            //ZV = AntitheticRNG[0];
            //Zs = rho * ZV + Math.Sqrt(1 - rho * rho) * AntitheticRNG[1];
            //u = AntitheticRNG[2];
            
            ZV = AntitheticZero;
            Zs = rho * ZV + Math.Sqrt(1 - rho * rho) * AntitheticOne;
            u = AntitheticTwo;

            m = theta + (variance - theta) * Math.Exp(-kappa * dt);
            psi = ((variance * ((Math.Pow(eta, 2) * Math.Pow(sigma, 2) * Math.Exp(-kappa * dt)) / kappa) * (1 - Math.Exp(-kappa * dt))) + ((theta * Math.Pow(eta, 2) * Math.Pow(sigma, 2) / (2 * kappa)) * Math.Pow((1 - Math.Exp(-kappa * dt)), 2))) / Math.Pow(m, 2);
            beta = (2 / psi) - 1 + Math.Sqrt((2 / psi) * ((2 / psi) - 1));
            p = (psi - 1) / (psi + 1);
            //beta = (1 - p) / m;
            if (psi < 1.5)
            {
                outVariance = (m / (1 + beta)) * Math.Pow((Math.Sqrt(beta) + ZV), 2);
            }
            else
            {
                if (u <= p)
                {
                    outVariance = 0;
                }
                else
                {
                    outVariance = Math.Log((1 - p) / (1 - u)) * (m / (1 - p));
                }
            }



            double x = Math.Log(spot);
            
            outStockPrice = x + (rf - q) * dt - 0.5 * Math.Pow(leverage, 2) * variance * dt + (rho / sigma) * leverage * (outVariance - kappa * theta * dt + variance * (kappa * dt - 1)) + Math.Pow(1 - Math.Pow(rho, 2), 0.5) * AntitheticOne * Math.Pow(Math.Pow(leverage, 2) * variance * dt, 0.5);
            
            return new double[] { outVariance, Math.Exp(outStockPrice) };
        }

            //####################################################################################################################################################################################

            [MethodImpl(MethodImplOptions.AggressiveInlining)]

            static double LinearInterpolation(double totalTenor, double[] ATMvol, double[] TenorInDaysArray)
            {

                double y = 0;
                double x0 = 0;
                double x1 = 0;
                double y0 = 0;
                double y1 = 0;
                if ((totalTenor < TenorInDaysArray[0]) || (totalTenor > TenorInDaysArray[TenorInDaysArray.Length -1 ]))
                { 
                    return -1;
                }
                else
                {
                    for (int i = 0; i < TenorInDaysArray.Length; i++)
                    {
                        
                        if (totalTenor > TenorInDaysArray[i] && totalTenor < TenorInDaysArray[i+1])
                        {
                            x0 = TenorInDaysArray[i];
                            x1 = TenorInDaysArray[i+1];
                            y0 = ATMvol[i];
                            y1 = ATMvol[i];
                            y = y0 + (totalTenor - x0) * (y1 - y0) / (x1 - x0);
                        }
                    }
                }
                return y/100;
            }

            //####################################################################################################################################################################################

            [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[] LeverageFunctionUsingMGF(double[][] hestonParams, double[] stockPrice, double[] variance, int SimulationCount, int BinSize, double[] LV, double eta)
        {

            double kappa = hestonParams[0][0];
            double theta = hestonParams[0][1];
            double sigma = hestonParams[0][2];
            double v0 = hestonParams[0][3];
            double rho = hestonParams[0][4];

            int numBins = SimulationCount / BinSize;
            double[] leverage = new double[SimulationCount];
            double[] bins = new double[numBins];
            double[] tempStockPrice = stockPrice;
            double[] tempVariance = variance;
            //a - kappa
            //b - theta
            //c - eta * sigma
            double eta_sigma = eta * sigma;
            for (int i = 0; i < SimulationCount; i++)
            {
                leverage[i] = LV[i] / Math.Sqrt(MGFValue(kappa, theta, eta_sigma, 1 / TradingDayBasis, variance[i]));
                //added by Alex B on 17-03-2021
                leverage[i] = Math.Max(0.001, Math.Min(5, leverage[i]));
                //end

                if (double.IsNaN(leverage[i]))
                {
                    int check = 1;
                }
            }
            return leverage;
        }

//####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double MGFValue(double kappa, double theta, double eta_sigma, double t, double v0)
        {
            //m = theta + (variance - theta) * Math.Exp(-kappa * dt);
            return theta + (v0 - theta) * Math.Exp(-kappa * t);
            //return Math.Exp(-kappa * kappa * theta * t / (eta_sigma * eta_sigma)) * theta * (1 - Math.Exp(-kappa * t)) + v0 * Math.Exp(-kappa * t);
            //return theta * Math.Exp(-kappa * kappa * theta * t / (eta_sigma * eta_sigma)) * (1 - Math.Exp(-kappa * t)) + v0 * Math.Exp(-kappa * t);
        }

//####################################################################################################################################################################################
       
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]


            static double GetDupireVol(double InitialSpot, double Spot, int Tenor, InterpolatedData[] TenorSplines, double costOfCarry, int FinalTenor, double[] ATMvol, double[] TenorInDays)
            {
                //TenorSplines[i].x = new double[(Deltas.Length - 1) * strikesplinesplitcount + 1];
                //TenorSplines[i].y = new double[(Deltas.Length - 1) * strikesplinesplitcount + 1];
                //TenorSplines[i].k = new double[(Deltas.Length - 1) * strikesplinesplitcount + 1];
                double LocalVol = 0;
                double F = InitialSpot * Math.Exp((Tenor - 1) * costOfCarry / TradingDayBasis);
                double y = Math.Log(Spot / F);
                double Ivol = get_Interpolated_Value(TenorSplines[Tenor].x, TenorSplines[Tenor].y, TenorSplines[Tenor].k, Spot);
                double IvolK = get_Interpolated_First_Derivative(TenorSplines[Tenor].x, TenorSplines[Tenor].y, TenorSplines[Tenor].k, Spot);
                double IvolK2 = get_Interpolated_Second_Derivative(TenorSplines[Tenor].x, TenorSplines[Tenor].y, TenorSplines[Tenor].k, Spot);
                double IvolT;
                if (Tenor == 1)
                {
                    double VolTabove = get_Interpolated_Value(TenorSplines[Tenor].x, TenorSplines[Tenor + 1].y, TenorSplines[Tenor + 1].k, Spot);
                    IvolT = (VolTabove - Ivol) * TradingDayBasis;
                }
                else if (Tenor == FinalTenor)
                {
                    double VolTbelow = get_Interpolated_Value(TenorSplines[Tenor].x, TenorSplines[Tenor - 1].y, TenorSplines[Tenor - 1].k, Spot);
                    IvolT = (Ivol - VolTbelow) * TradingDayBasis;
                }
                else
                {
                    double VolTabove = get_Interpolated_Value(TenorSplines[Tenor].x, TenorSplines[Tenor + 1].y, TenorSplines[Tenor + 1].k, Spot);
                    double VolTbelow = get_Interpolated_Value(TenorSplines[Tenor].x, TenorSplines[Tenor - 1].y, TenorSplines[Tenor - 1].k, Spot);
                    IvolT = (VolTabove - VolTbelow) * TradingDayBasis / 2;
                }
                if (IvolT < 0)
                {
                    check++;
                }
                //Dupire Equation Implementation -- Check
                //double Numerator = Ivol * Ivol + 2 * Ivol * Tenor * (IvolT + costOfCarry * Spot * IvolK);
                //double Denominator = Math.Pow((1 + Spot * y / Ivol * IvolK), 2) + Spot * Ivol * Tenor * (IvolK - 0.25 * (Spot * Ivol * Tenor * Math.Pow(IvolK, 2)) + Spot * IvolK2);
                double Numerator = IvolT + costOfCarry * Spot * IvolK;
               // double Denominator = 0.5 * Spot * Spot * ((2 / (Spot*Spot)) + ((2 / Spot) * (0.5 - y / Ivol) * IvolK) + ((((y * y) / (2 * Ivol * Ivol)) - 0.125 - (0.5 / Ivol)) * (IvolK * IvolK)) + IvolK2);
                double Denominator = (0.5 * Math.Pow(Spot, 2)) * ((2 / Math.Pow(Spot, 2)) + (2 / Spot) * (0.5 - (y / Ivol)) * (IvolK) + (-0.125 - (1 / (2 * Ivol)) + (Math.Pow(y, 2)) / (2 * Math.Pow(Ivol, 2))) * Math.Pow((IvolK), 2) + IvolK2);
                LocalVol = Math.Sqrt(Numerator / Denominator);

                double interpolatedVol = 0;
                if (double.IsNaN(LocalVol))
                {
                    interpolatedVol = LinearInterpolation(FinalTenor, ATMvol, TenorInDays);
                }

                return (double.IsNaN(LocalVol)) ? interpolatedVol : LocalVol;
                //return Ivol;
            }


//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

            static InterpolatedData[] Get_VolsurfSplines(double Spot, int Tenor, double rf1, double rf2, double[] Tenors, double[] Deltas, double[][] TotalVariance)
            {
                double T = 1.0 / TradingDayBasis;
                double[][] DeltasSpline_Knots = new double[Deltas.Length][]; for (int i = 0; i < Deltas.Length; i++) { DeltasSpline_Knots[i] = new double[Tenors.Length]; }
                InterpolatedData[] TenorSplines = new InterpolatedData[Tenor + 1];
                //for (int i = 0; i < Tenor + 1; i++)
                //{
                //    TenorSplines[i].x = new double[(Deltas.Length - 1) * strikesplinesplitcount + 1];
                //    TenorSplines[i].y = new double[(Deltas.Length - 1) * strikesplinesplitcount + 1];
                //    TenorSplines[i].k = new double[(Deltas.Length - 1) * strikesplinesplitcount + 1];
                //}
                double[][] Tenor_Strike_IVs = new double[Tenor + 1][]; for (int i = 0; i < Tenor + 1; i++) { Tenor_Strike_IVs[i] = new double[Deltas.Length]; }
                Tenor_Strikes = new double[Tenor + 1][]; for (int i = 0; i < Tenor + 1; i++) { Tenor_Strikes[i] = new double[Deltas.Length]; }
                for (int i = 0; i < Deltas.Length; i++)
                {
                    DeltasSpline_Knots[i] = MonotoneCubicHermite(Tenors, TotalVariance[i]);
                }
                for (int i = 1; i <= Tenor; i++)
                {
                    for (int j = 0; j < Deltas.Length; j++)
                    {
                        Tenor_Strike_IVs[i][j] = get_MonotoneCubicHermite_Value(Tenors, TotalVariance[j], DeltasSpline_Knots[j], i);
                    }

                    Tenor_Strikes[i] = Deltas;         //BS_Delta2Strike_ConfiguredforTV(Deltas, Tenor_Strike_IVs[i], rf2, rf1, i, Spot);
                    double F = Spot * Math.Exp((rf2 - rf1) * i / TradingDayBasis);
                    TenorSplines[i] = CubicHermiteForStrikeInterpol(Tenor_Strikes[i], Tenor_Strike_IVs[i], F);
                    //TenorSpline_knots[i] = cubic_spline_interpolation(Tenor_Strikes[i], Tenor_Strike_IVs[i]);
                }
                return TenorSplines;
            }


//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[] BS_Delta2Strike_ConfiguredforTV(double[] Deltas, double[] TotalVariance, double rf2, double rf1, int tenor, double Spot)
        {
            double[] Strike = new double[Deltas.Length];
            double[] vols = new double[Deltas.Length];
            double DeltaInverse;
            double tenorD = (double)tenor / TradingDayBasis;
            for (int j = 0; j < Deltas.Length; j++)
            {
                vols[j] = Math.Sqrt(TotalVariance[j] / tenorD);
                DeltaInverse = NormalCDFInverse(Deltas[j]);
                Strike[j] = Spot / (Math.Exp((DeltaInverse * vols[j] * Math.Pow(tenorD, 0.5)) - (Math.Pow(vols[j], 2) / 2 - rf2 + rf1) * tenorD));
            }
            return Strike;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        public static double Delta2Strike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {
            double SqrT = Math.Sqrt(T);
            double F = Spot * Math.Exp((rf - q) * T);
            double Strike;
            if (Delta >= 0)
            {
                Strike = F / (Math.Exp((NormalCDFInverse(Delta) - 0.5 * sigma * SqrT) * sigma * SqrT));
            }
            else
            {
                Strike = F / (Math.Exp((NormalCDFInverse(1 + Delta) - 0.5 * sigma * SqrT) * sigma * SqrT));
            }
            return Strike;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]


        static double[] MonotoneCubicHermite(double[] x, double[] y)
        {
            int n = x.Length;
            double[] delta = new double[n - 1];
            double[] m = new double[n];
            double alpha, beta;
            for (int i = 0; i < n - 1; i++)
            {
                delta[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]);
                if (i > 0)
                {
                    m[i] = (delta[i] + delta[i - 1]) / 2;
                    if (delta[i] * delta[i - 1] < 0)
                    {
                        m[i] = 0;
                    }
                }
            }
            m[0] = delta[0]; m[n - 1] = delta[n - 2];
            for (int i = 0; i < n - 1; i++)
            {
                if (delta[i] == 0)
                { m[i] = 0; m[i + 1] = 0; }
                else
                {
                    alpha = m[i] / delta[i];
                    beta = m[i + 1] / delta[i];
                    if ((alpha - Math.Pow(2 * alpha + beta - 3, 2) / (3 * alpha + 3 * beta - 6) > 0) || (alpha + 2 * beta - 3 <= 0) || (2 * alpha + beta - 3 <= 0))
                    {
                        continue;
                    }
                    else
                    {
                        double tau = 3 / Math.Sqrt(alpha * alpha + beta * beta);
                        m[i] = tau * alpha * delta[i];
                        m[i + 1] = tau * beta * delta[i];
                    }
                }
            }
            return m;
        }

 //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static InterpolatedData CubicHermiteForStrikeInterpol(double[] x, double[] y, double F)
        {
            int strikesplinesplitcount = 2;
            int n = x.Length;
            InterpolatedData TenorSplines;
            TenorSplines.x = new double[(n - 1) * strikesplinesplitcount + 1];
            TenorSplines.y = new double[(n - 1) * strikesplinesplitcount + 1];
            TenorSplines.k = new double[(n - 1) * strikesplinesplitcount + 1];
            double[] delta = new double[n - 1];
            int mid = (DeltaExtrapolation) ? 3 : 2;
            double[] m = new double[n];
            double alpha, beta;
            double upperbound, lowerbound, Xij, Xijplus, Yij, Yijplus, Mij, Mijplus, A_Nd1, B, C_Nd1, A_Nd2, C_Nd2;
            int ij;
            for (int i = 0; i < n; i++)
            {
                if (i < n - 1) { delta[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]); }
                if (i == 0) { m[0] = delta[0]; }
                else if (i == n - 1) { m[n - 1] = delta[n - 2]; }
                else { m[i] = (delta[i] + delta[i - 1]) / 2; }
                upperbound = 1E10;
                lowerbound = -1E10;
                //// del(d1)/del(K) condition
                //if (Math.Round(Math.Log(F / x[i]) - 0.5 * y[i], 6) != 0)
                //{
                //    if (Math.Log(F / x[i]) - 0.5 * y[i] > 0) { lowerbound = Math.Max(lowerbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) - 0.5 * y[i]))); } else { upperbound = Math.Min(upperbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) - 0.5 * y[i]))); }
                //}
                //// del(d2)/del(K) condition
                //if (Math.Round(Math.Log(F / x[i]) + 0.5 * y[i], 6) != 0)
                //{
                //    if (Math.Log(F / x[i]) + 0.5 * y[i] > 0) { lowerbound = Math.Max(lowerbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) + 0.5 * y[i]))); } else { upperbound = Math.Min(upperbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) + 0.5 * y[i]))); }
                //}
                if (i != mid)
                {
                    //// del(d1)/del(K) condition
                    if (Math.Log(F / x[i]) - 0.5 * y[i] > 0) { lowerbound = Math.Max(lowerbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) - 0.5 * y[i]))); } else { upperbound = Math.Min(upperbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) - 0.5 * y[i]))); }
                    //// del(d2)/del(K) condition
                    if (Math.Log(F / x[i]) + 0.5 * y[i] > 0) { lowerbound = Math.Max(lowerbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) + 0.5 * y[i]))); } else { upperbound = Math.Min(upperbound, -2 * y[i] / (x[i] * (Math.Log(F / x[i]) + 0.5 * y[i]))); }
                }
                m[i] = Math.Max(Math.Min(m[i], 0.99 * upperbound), lowerbound * 1.01);
            }
            int correct_count = 0;
            int iter = 0;
            while (correct_count < 0.95 * (n - 1) * strikesplinesplitcount && iter < 10)
            {
                correct_count = 0;
                for (int i = 0; i < n - 1; i++)
                {
                    if (delta[i] == 0)
                    { m[i] = 0; m[i + 1] = 0; }
                    else
                    {
                        alpha = m[i] / delta[i];
                        beta = m[i + 1] / delta[i];
                        if ((alpha - Math.Pow(2 * alpha + beta - 3, 2) / (3 * alpha + 3 * beta - 6) > 0) || (alpha + 2 * beta - 3 <= 0) || (2 * alpha + beta - 3 <= 0))
                        {
                            continue;
                        }
                        else
                        {
                            double tau = 3 / Math.Sqrt(alpha * alpha + beta * beta);
                            m[i] = tau * alpha * delta[i];
                            m[i + 1] = tau * beta * delta[i];
                        }
                    }
                }
                for (int i = 0; i < n - 1; i++)
                {
                    for (int j = 0; j < strikesplinesplitcount; j++)
                    {
                        ij = i * strikesplinesplitcount + j;
                        TenorSplines.x[ij] = (x[i + 1] - x[i]) / strikesplinesplitcount * j + x[i];
                        TenorSplines.x[ij + 1] = (x[i + 1] - x[i]) / strikesplinesplitcount * (j + 1) + x[i];
                        Xij = TenorSplines.x[ij];
                        Xijplus = TenorSplines.x[ij + 1];
                        TenorSplines.y[ij] = get_Interpolated_Value(x, y, m, Xij);// TenorSplines.x[ij]);
                        TenorSplines.y[ij + 1] = get_Interpolated_Value(x, y, m, Xijplus);
                        Yij = TenorSplines.y[ij];
                        Yijplus = TenorSplines.y[ij + 1];
                        TenorSplines.k[ij] = get_Interpolated_First_Derivative(x, y, m, Xij);
                        TenorSplines.k[ij + 1] = get_Interpolated_First_Derivative(x, y, m, Xijplus);
                        Mij = TenorSplines.k[ij];
                        Mijplus = TenorSplines.k[ij + 1];
                        upperbound = 1E10;
                        lowerbound = -1E10;
                        // del(d1)/del(K) condition
                        if (Math.Round(Math.Log(F / Xij) - 0.5 * Yij, 6) != 0 && Math.Round(Math.Log(F / Xij) + 0.5 * Yij, 6) != 0)
                        {
                            if (Math.Log(F / Xij) - 0.5 * Yij > 0) { lowerbound = Math.Max(lowerbound, -2 * Yij / (Xij * (Math.Log(F / Xij) - 0.5 * Yij))); } else { upperbound = Math.Min(upperbound, -2 * Yij / (Xij * (Math.Log(F / Xij) - 0.5 * Yij))); }
                            if (Math.Log(F / Xij) + 0.5 * Yij > 0) { lowerbound = Math.Max(lowerbound, -2 * Yij / (Xij * (Math.Log(F / Xij) + 0.5 * Yij))); } else { upperbound = Math.Min(upperbound, -2 * Yij / (Xij * (Math.Log(F / Xij) + 0.5 * Yij))); }
                        }
                        if (ij > 0 && ij < (n - 1) * strikesplinesplitcount)
                        {
                            Yijplus = y[i + 1];
                            Mijplus = m[i + 1];
                            A_Nd1 = Math.Log(F / Xij) - 0.5 * Yij;
                            A_Nd2 = Math.Log(F / Xij) + 0.5 * Yij;
                            B = (2 * Yij + Xij) / (Xij * Xij);
                            C_Nd1 = (1 / Xij + 1.5 / Yij * Math.Log(F / Xij) - 0.25);
                            C_Nd2 = (1 / Xij + 1.5 / Yij * Math.Log(F / Xij) + 0.25);
                            // del2(d1)/del(k)2
                            if (Math.Round(C_Nd1 + 4 * A_Nd1, 6) != 0)
                            {
                                if (C_Nd1 + 4 * A_Nd1 > 0) { lowerbound = Math.Max(lowerbound, (-B - A_Nd1 * (2 * Mijplus + 6 * Yij - 6 * Yijplus)) / (C_Nd1 + 4 * A_Nd1)); } else { upperbound = Math.Min(upperbound, (-B + -A_Nd1 * (2 * Mijplus + 6 * Yij - 6 * Yijplus)) / (C_Nd1 + 4 * A_Nd1)); }
                            }
                            // del2(d2)/del(k)2
                            if (Math.Round(C_Nd2 + 4 * A_Nd2, 6) != 0)
                            {
                                if (C_Nd2 + 4 * A_Nd2 > 0) { lowerbound = Math.Max(lowerbound, (-B - A_Nd2 * (2 * Mijplus + 6 * Yij - 6 * Yijplus)) / (C_Nd2 + 4 * A_Nd2)); } else { upperbound = Math.Min(upperbound, (-B + -A_Nd2 * (2 * Mijplus + 6 * Yij - 6 * Yijplus)) / (C_Nd2 + 4 * A_Nd2)); }
                            }
                        }
                        if (Mij < lowerbound)
                        {
                            if (lowerbound > 0)
                            { TenorSplines.k[ij] = Math.Max(lowerbound * (1.01), TenorSplines.k[ij] * 1.1); }
                            else
                            { TenorSplines.k[ij] = Math.Max(lowerbound * (0.99), TenorSplines.k[ij] * 0.9); }

                        }
                        else if (Mij > upperbound)
                        {
                            if (upperbound > 0)
                            { TenorSplines.k[ij] = Math.Min(upperbound * (0.99), TenorSplines.k[ij] * 0.9); }
                            else
                            { TenorSplines.k[ij] = Math.Min(upperbound * (1.01), TenorSplines.k[ij] * 1.1); }
                        }
                        else
                        {
                            correct_count++;
                        }
                    }
                }
                for (int i = 0; i < n; i++)
                {
                    m[i] = (i == 0) ? TenorSplines.k[0] : ((i == n - 1) ? TenorSplines.k[i * strikesplinesplitcount] : 0.5 * (TenorSplines.k[i * strikesplinesplitcount - 1] + TenorSplines.k[i * strikesplinesplitcount + 1]));
                }
                iter++;
            }
            return TenorSplines;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double get_MonotoneCubicHermite_Value(double[] x, double[] y, double[] m, double xval)
        {
            int n = x.Length - 1;
            int k = 0;
            if (xval < x[0])
            {
                k = 0;
            }
            else if (xval > x[n - 1])
            {
                k = n - 1;
            }
            else
            {
                for (; k < n; k++)
                {
                    if (x[k] <= xval && xval <= x[k + 1])
                    {
                        break;
                    }
                }
            }
            double delta = x[k + 1] - x[k];
            double t = (xval - x[k]) / delta;
            return y[k] * h00(t) + delta * m[k] * h10(t) + y[k + 1] * h01(t) + delta * m[k + 1] * h11(t);
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]


        static double h00(double t)
        {
            return 2 * Math.Pow(t, 3) - 3 * Math.Pow(t, 2) + 1;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double h10(double t)
        {
            return Math.Pow(t, 3) - 2 * Math.Pow(t, 2) + t;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]


        static double h01(double t)
        {
            return -2 * Math.Pow(t, 3) + 3 * Math.Pow(t, 2);
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double h11(double t)
        {
            return Math.Pow(t, 3) - Math.Pow(t, 2);
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[][] getTotalImpliedVariance(double[,] IVSurface, double[] Tenors, double MaxTenor, double[] Strikes, double[] TotalTenor, double[] TotalStrikes)
        {
            int NTenor = Tenors.Length;
            int NStrikes = Strikes.Length;
            double[][] TVS2return = new double[TotalStrikes.Length][]; for (int i = 0; i < TotalStrikes.Length; i++) { TVS2return[i] = new double[TotalTenor.Length]; }
            double[][] IVS2return = new double[TotalTenor.Length][]; for (int i = 0; i < TotalTenor.Length; i++) { IVS2return[i] = new double[TotalStrikes.Length]; }
            double[][] IVS2interpol2Transpose = new double[TotalTenor.Length][]; for (int i = 0; i < TotalTenor.Length; i++) { IVS2interpol2Transpose[i] = new double[NStrikes]; }
            double[][] IVS2interpol2 = new double[NStrikes][]; for (int i = 0; i < NStrikes; i++) { IVS2interpol2[i] = new double[TotalTenor.Length]; }
            double[][] IVS2interpol = new double[NStrikes][]; for (int i = 0; i < NStrikes; i++) { IVS2interpol[i] = new double[NTenor]; }
            for (int i = 0; i < Strikes.Length; i++)
            {
                for (int j = 0; j < NTenor; j++)
                {
                    //IVS2interpol[i][j] = IVSurface[j, i];//100;
                    IVS2interpol[i][j] = IVSurface[j, i] / 100;
                }
            }
            // Tenor Interpolation
            double[][] StrikeSpline_Knots = new double[NStrikes][]; for (int i = 0; i < NStrikes; i++) { StrikeSpline_Knots[i] = new double[NTenor]; }
            for (int i = 0; i < NStrikes; i++)
            {
                StrikeSpline_Knots[i] = cubic_spline_interpolation(Tenors, IVS2interpol[i]);
            }
            for (int i = 0; i < NStrikes; i++)
            {
                for (int j = 0; j < TotalTenor.Length; j++)
                {
                    IVS2interpol2[i][j] = get_Interpolated_Value(Tenors, IVS2interpol[i], StrikeSpline_Knots[i], TotalTenor[j]);
                    //Math.Pow(get_Interpolated_Value(Tenors, IVS2interpol[i], StrikeSpline_Knots[i], TotalTenor[j], NTenor - 1), 2) * TotalTenor[j] / TradingDayBasis;
                }
            }
            //Output Transpose
            for (int i = 0; i < NStrikes; i++)
            {
                for (int j = 0; j < TotalTenor.Length; j++)
                {
                    IVS2interpol2Transpose[j][i] = IVS2interpol2[i][j];
                }
            }
            // Strike Interpolation
            double[][] TenorSpline_Knots = new double[TotalTenor.Length][]; for (int i = 0; i < TotalTenor.Length; i++) { TenorSpline_Knots[i] = new double[NStrikes]; }
            for (int i = 0; i < TotalTenor.Length; i++)
            {
                TenorSpline_Knots[i] = cubic_spline_interpolation(Strikes, IVS2interpol2Transpose[i]);
            }
            for (int i = 0; i < TotalStrikes.Length; i++)
            {
                for (int j = 0; j < TotalTenor.Length; j++)
                {
                    IVS2return[j][i] = get_Interpolated_Value(Strikes, IVS2interpol2Transpose[j], TenorSpline_Knots[j], TotalStrikes[i]);

                }
            }
            // Implied Vol to Total Var conversion
            for (int i = 0; i < TotalStrikes.Length; i++)
            {
                for (int j = 0; j < TotalTenor.Length; j++)
                {
                    TVS2return[i][j] = Math.Pow(IVS2return[j][i], 2) * TotalTenor[j] / TradingDayBasis;
                }
            }
            return TVS2return;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[] cubic_spline_interpolation(double[] x, double[] y)
        {
            int n = x.Length - 1;
            if (x[0] > x[n])
            {
                x = flip(x);
                y = flip(y);
            }
            double[,] a = new double[n + 1, n + 1];
            double[] b = new double[n + 1];
            double[,] inverseA = new double[n + 1, n + 1];
            double[] k = new double[n + 1];
            a[0, 0] = 2;
            a[0, 1] = 1;
            b[0] = 3 * (y[1] - y[0]) / (x[1] - x[0]);
            a[n, n - 1] = 1;
            a[n, n] = 2;
            b[n] = 3 * (y[n] - y[n - 1]) / (x[n] - x[n - 1]);
            for (int i = 1; i < n; i++)
            {
                a[i, i - 1] = 1 / (x[i] - x[i - 1]);
                a[i, i] = 2 * (1 / (x[i] - x[i - 1]) + 1 / (x[i + 1] - x[i]));
                a[i, i + 1] = 1 / (x[i + 1] - x[i]);
                b[i] = 3 * ((y[i] - y[i - 1]) / Math.Pow((x[i] - x[i - 1]), 2) + (y[i + 1] - y[i]) / Math.Pow((x[i + 1] - x[i]), 2));
            }
            inverseA = MatrixInverse(a);
            k = Mmult(inverseA, b, n + 1);
            return k; // return of the size--> [4,size-1]
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[] flip(double[] x)
        {
            double[] output = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                output[i] = x[x.Length - 1 - i];
            }
            return output;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double get_Interpolated_Value(double[] x, double[] y, double[] k, double xInt)
        {
            int size = x.Length - 1;
            if (x[0] > x[size])
            {
                x = flip(x);
                y = flip(y);
            }
            //string userInput;
            double xLower = 0;
            double xUpper = 0;
            double yLower = 0;
            double yUpper = 0;
            double kLower = 0;
            double kUpper = 0;
            double yInt = 0;
            int i = 1;
            int type = 1;
            if (xInt < x[0])
            {
                xLower = x[0];
                xUpper = x[1];
                yLower = y[0];
                yUpper = y[1];
                kLower = k[0];
                kUpper = k[1];
            }
            else if (xInt < x[size])
            {
                do
                {
                    if (xInt < x[i])
                    {
                        xLower = x[i - 1];
                        xUpper = x[i];
                        yLower = y[i - 1];
                        yUpper = y[i];
                        kLower = k[i - 1];
                        kUpper = k[i];
                        break;
                    }
                    i++;
                } while (i < size + 1);
            }
            else
            {
                xLower = x[size - 1];
                xUpper = x[size];
                yLower = y[size - 1];
                yUpper = y[size];
                kLower = k[size - 1];
                kUpper = k[size];
            }
            if (xUpper == xLower)
            {
                yInt = yUpper;
            }
            else
            {
                double t = (xInt - xLower) / (xUpper - xLower);
                double a = kLower * (xUpper - xLower) - (yUpper - yLower);
                double b = -kUpper * (xUpper - xLower) + (yUpper - yLower);
                yInt = (1 - t) * yLower + t * yUpper + t * (1 - t) * ((1 - t) * a + t * b);
            }
            return yInt;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double get_Interpolated_First_Derivative(double[] x, double[] y, double[] k, double xInt)
        {
            double firstDerivative = 0;
            double xLower = 0;
            double xUpper = 0;
            double yLower = 0;
            double yUpper = 0;
            double kLower = 0;
            double kUpper = 0;
            int i = 1;
            int size = x.Length - 1;
            if (x[0] > x[size])
            {
                x = flip(x);
                y = flip(y);
            }
            if (xInt < x[0])
            {
                xLower = x[0];
                xUpper = x[1];
                yLower = y[0];
                yUpper = y[1];
                kLower = k[0];
                kUpper = k[1];
            }
            else if (xInt < x[size])
            {
                do
                {
                    if (xInt < x[i])
                    {
                        xLower = x[i - 1];
                        xUpper = x[i];
                        yLower = y[i - 1];
                        yUpper = y[i];
                        kLower = k[i - 1];
                        kUpper = k[i];
                        break;
                    }

                    i++;
                } while (i < size + 1);
            }
            else
            {
                xLower = x[size - 1];
                xUpper = x[size];
                yLower = y[size - 1];
                yUpper = y[size];
                kLower = k[size - 1];
                kUpper = k[size];
            }
            double t = (xInt - xLower) / (xUpper - xLower);
            double a = kLower * (xUpper - xLower) - (yUpper - yLower);
            double b = -kUpper * (xUpper - xLower) + (yUpper - yLower);
            firstDerivative = ((yUpper - yLower) + (1 - 2 * t) * (a * (1 - t) + b * t) + t * (1 - t) * (b - a)) / (xUpper - xLower);
            return firstDerivative;
        }


//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]


        static double get_Interpolated_Second_Derivative(double[] x, double[] y, double[] k, double xInt)
        {
            double SecondDerivative = 0;
            double xLower = 0;
            double xUpper = 0;
            double yLower = 0;
            double yUpper = 0;
            double kLower = 0;
            double kUpper = 0;
            int i = 1;
            int size = x.Length - 1;
            if (x[0] > x[size])
            {
                x = flip(x);
                y = flip(y);
            }
            if (xInt < x[0])
            {
                xLower = x[0];
                xUpper = x[1];
                yLower = y[0];
                yUpper = y[1];
                kLower = k[0];
                kUpper = k[1];
            }
            else if (xInt < x[size])
            {
                do
                {
                    if (xInt < x[i])
                    {
                        xLower = x[i - 1];
                        xUpper = x[i];
                        yLower = y[i - 1];
                        yUpper = y[i];
                        kLower = k[i - 1];
                        kUpper = k[i];
                        break;
                    }
                    i++;
                } while (i < size + 1);
            }
            else
            {
                xLower = x[size - 1];
                xUpper = x[size];
                yLower = y[size - 1];
                yUpper = y[size];
                kLower = k[size - 1];
                kUpper = k[size];
            }
            double t = (xInt - xLower) / (xUpper - xLower);
            double a = kLower * (xUpper - xLower) - (yUpper - yLower);
            double b = -kUpper * (xUpper - xLower) + (yUpper - yLower);
            SecondDerivative = 2 * (b - 2 * a + (a - b) * 3 * t) / Math.Pow((xUpper - xLower), 2);
            return SecondDerivative;
        }


 //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[,] MatrixInverse(double[,] matrix)
        {
            int n = matrix.GetLength(0);
            // assumes determinant is not 0
            // that is, the matrix does have an inverse
            double[,] result = new double[n, n];
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    result[i, j] = matrix[i, j];
                }
            }
            double[][] lum; // combined lower & upper
            int[] perm;
            int toggle;
            toggle = MatrixDecompose(matrix, out lum, out perm, n);
            double[] b = new double[n];
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i == perm[j])
                    {
                        b[j] = 1.0;
                    }
                    else
                    {
                        b[j] = 0.0;
                    }
                }
                double[] x = Helper(lum, b, n); // 
                for (int j = 0; j < n; ++j)
                {
                    result[j, i] = x[j];
                }
            }
            return result;
        } // MatrixInverse


//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static int MatrixDecompose(double[,] m, out double[][] lum, out int[] perm, int n)
        {
            // Crout's LU decomposition for matrix determinant and inverse
            // stores combined lower & upper in lum[][]
            // stores row permuations into perm[]
            // returns +1 or -1 according to even or odd number of row permutations
            // lower gets dummy 1.0s on diagonal (0.0s above)
            // upper gets lum values on diagonal (0.0s below)
            int toggle = +1; // even (+1) or odd (-1) row permutatuions
            // make a copy of m[][] into result lu[][]
            lum = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    lum[i][j] = m[i, j];
                }
            }
            // make perm[]
            perm = new int[n];
            for (int i = 0; i < n; ++i)
            {
                perm[i] = i;
            }
            for (int j = 0; j < n - 1; ++j) // process by column. note n-1 
            {
                double max = Math.Abs(lum[j][j]);
                int piv = j;
                for (int i = j + 1; i < n; ++i) // find pivot index
                {
                    double xij = Math.Abs(lum[i][j]);
                    if (xij > max)
                    {
                        max = xij;
                        piv = i;
                    }
                } // i
                if (piv != j)
                {
                    double[] tmp = lum[piv]; // swap rows j, piv
                    lum[piv] = lum[j];
                    lum[j] = tmp;
                    int t = perm[piv]; // swap perm elements
                    perm[piv] = perm[j];
                    perm[j] = t;
                    toggle = -toggle;
                }
                double xjj = lum[j][j];
                if (xjj != 0.0)
                {
                    for (int i = j + 1; i < n; ++i)
                    {
                        double xij = lum[i][j] / xjj;
                        lum[i][j] = xij;
                        for (int k = j + 1; k < n; ++k)
                        {
                            lum[i][k] -= xij * lum[j][k];
                        }
                    }
                }
            } // j
            return toggle;
        } // MatrixDecompose



//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[] Helper(double[][] luMatrix, double[] b, int n) // helper
        {
            double[] x = new double[n];
            b.CopyTo(x, 0);
            for (int i = 1; i < n; ++i)
            {
                double sum = x[i];
                for (int j = 0; j < i; ++j)
                {
                    sum -= luMatrix[i][j] * x[j];
                }
                x[i] = sum;
            }
            x[n - 1] /= luMatrix[n - 1][n - 1];
            for (int i = n - 2; i >= 0; --i)
            {
                double sum = x[i];
                for (int j = i + 1; j < n; ++j)
                {
                    sum -= luMatrix[i][j] * x[j];
                }
                x[i] = sum / luMatrix[i][i];
            }
            return x;
        } // Helper    


 //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double[][] MatrixCreate(int rows, int cols)
        {

            double[][] result = new double[rows][];
            for (int i = 0; i < rows; ++i)
            {
                result[i] = new double[cols];
            }
            return result;
        }

 //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]


        static double[] Mmult(double[,] a, double[] b, int n)
        {
            double[] c = new double[n];
            for (int i = 0; i < n; i++)
            {
                double tempsum = 0.0;
                for (int j = 0; j < n; j++)
                {
                    tempsum += a[i, j] * b[j];
                }
                c[i] = tempsum;
            }
            return c;
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double RandomNorm()
        {
            double U1 = RandomNum(1E-10, 1.0);
            double U2 = RandomNum(1E-10, 1.0);
            return Math.Sqrt(-2.0 * Math.Log(U1)) * Math.Sin(2.0 * Math.PI * U2);
        }


//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double RandomNum(double a, double b)
        {
            int divisor = 1000000000;
            lock (sync)
            {
                return a + (b - a) * U.Next(0, divisor) / divisor;
            }
        }

//####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]

        static double CND(double d)
        {
            if (d >= 0)
            {
                return (1 - (1.330274429 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5) - 1.821255978 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4) + 1.781477937 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3) - 0.356563782 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * System.Math.PI) * Math.Exp(-0.5 * d * d));

            }
            else
            {
                return (1 - (1 - (1.330274429 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5) - 1.821255978 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4) + 1.781477937 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3) - 0.356563782 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * System.Math.PI) * Math.Exp(-0.5 * d * d)));
            }
        }

        //end







            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double NormalCDFInverse(double p)
            {



                // See article above for explanation of this section.
                if (p < 0.5)
                {
                    // F^-1(p) = - G^-1(p)
                    return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
                }
                else
                {
                    // F^-1(p) = G^-1(1-p)
                    return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1.0 - p)));
                }

            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double RationalApproximation(double t)
            {
                // Abramowitz and Stegun formula 26.2.23.
                // The absolute value of the error should be less than 4.5 e-4.
                double[] c = { 2.515517, 0.802853, 0.010328 };
                double[] d = { 1.432788, 0.189269, 0.001308 };
                return t - ((c[2] * t + c[1]) * t + c[0]) /
                            (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
            }

            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void StockAndVarianceEachTimeStep(double[,] Param, ref double[] spot_sim, ref double[] spot_variance1, ref double[] spot_variance2, double dt, double r, double q, double GaussRandomVol, double GaussRandom, double GaussRandomUniform, int iSpot, int tenor, ref double[, ,] spot_simTree, int ithSim)
            //{
            //    double price = spot_sim[iSpot];             // current spot
            //    double variance = spot_variance[iSpot];     // current Variance
            //    double kappa = hestonParams[iSpot, 0];      // mean reversion rate
            //    double theta = hestonParams[iSpot, 1];      // long term Variance
            //    double sigma = hestonParams[iSpot, 2];      // vol of vol
            //    double V0 = hestonParams[iSpot, 3];         // intial Vol not used
            //    double rho = hestonParams[iSpot, 4];        // spot and vol correlation
            //    //double lambda = hestonParams[5];          // vol risk premium
            //    double gamma1 = 0.5, gamma2 = 0.5;
            //    double ZV, Zs, m, psy, b, a, p, u, beta;

             //    double outVariance, outStockPrice;
            {
                double v01 = spot_variance1[iSpot];
                double kappa1 = Param[iSpot, 0];
                double theta1 = Param[iSpot, 1];
                double sigma1 = Param[iSpot, 2];
                //double v01 = Param[iSpot, 3];
                double rho1 = Param[iSpot, 4];
                double kappa2 = Param[iSpot, 5];
                double theta2 = Param[iSpot, 6];
                double sigma2 = Param[iSpot, 7];
                double v02 = spot_variance2[iSpot];
                double rho2 = Param[iSpot, 9];
                //double dt = 1 / T;
                double price = spot_sim[iSpot];

                double K01 = -rho1 * kappa1 * theta1 * dt / sigma1;
                double K11 = dt / 2 * (kappa1 * rho1 / sigma1 - 0.5) - rho1 / sigma1;
                double K21 = dt / 2 * (kappa1 * rho1 / sigma1 - 0.5) + rho1 / sigma1;
                double K31 = dt / 2 * (1 - rho1 * rho1);

                double K02 = -rho2 * kappa2 * theta2 * dt / sigma2;
                double K12 = dt / 2 * (kappa2 * rho2 / sigma2 - 0.5) - rho2 / sigma2;
                double K22 = dt / 2 * (kappa2 * rho2 / sigma2 - 0.5) + rho2 / sigma2;
                double K32 = dt / 2 * (1 - rho2 * rho2);

                //double[,] V1 = new double[T, N];
                //double[,] V2 = new double[T, N];
                //double[,] S = new double[T, N];

                double outVariancev01 = 0;
                double outVariancev02 = 0;



                double m1, s1, phi1, p1, U1, b1, a1, Zv1;
                double m2, s2, phi2, p2, U2, b2, a2, Zv2;
                double beta1, beta2, B1, B2, logS;


                m1 = theta1 + (v01 - theta1) * Math.Exp(-kappa1 * dt);
                s1 = v01 * sigma1 * sigma1 * Math.Exp(-kappa1 * dt) / kappa1 * (1 - Math.Exp(-kappa1 * dt)) + theta1 * sigma1 * sigma1 / 2 / kappa1 * Math.Pow(1 - Math.Exp(-kappa1 * dt), 2);
                phi1 = s1 / (m1 * m1);
                p1 = (phi1 - 1) / (phi1 + 1);
                // U1 = RandomNum(0, 1);
                U1 = GaussRandomUniform;

                if (phi1 < 1.5)
                {
                    b1 = Math.Sqrt(2 / phi1 - 1 + Math.Sqrt(2 / phi1 * (2 / phi1 - 1)));
                    a1 = m1 / (1 + b1 * b1);
                    Zv1 = NormalCDFInverse(U1);
                    outVariancev01 = a1 * (b1 + Zv1) * (b1 + Zv1);
                }
                else if (phi1 >= 1.5)
                {
                    if (U1 <= p1)
                    {
                        outVariancev01 = 0;
                    }
                    else if (U1 > p1)
                    {
                        beta1 = (1 - p1) / m1;
                        outVariancev01 = Math.Log((1 - p1) / (1 - U1)) / beta1;
                    }
                }
                m2 = theta2 + (v02 - theta2) * Math.Exp(-kappa2 * dt);
                s2 = v02 * sigma2 * sigma2 * Math.Exp(-kappa2 * dt) / kappa2 * (1 - Math.Exp(-kappa2 * dt)) + theta2 * sigma2 * sigma2 / 2 / kappa2 * Math.Pow(1 - Math.Exp(-kappa2 * dt), 2);
                phi2 = s2 / (m2 * m2);
                p2 = (phi2 - 1) / (phi2 + 1);
                U2 = GaussRandomUniform;
                if (phi2 < 1.5)
                {
                    b2 = Math.Sqrt(2 / phi2 - 1 + Math.Sqrt(2 / phi2 * (2 / phi2 - 1)));
                    a2 = m2 / (1 + b2 * b2);
                    Zv2 = NormalCDFInverse(U2);
                    outVariancev02 = a2 * (b2 + Zv2) * (b2 + Zv2);
                }
                else if (phi2 >= 1.5)
                {
                    if (U2 <= p2)
                    {
                        outVariancev02 = 0;
                    }
                    else if (U2 > p2)
                    {
                        beta2 = (1 - p2) / m2;
                        outVariancev02 = Math.Log((1 - p2) / (1 - U2)) / beta2;
                    }
                }
                //B1 = RandomNorm();
                //B2 = RandomNorm();

                double ZS = GaussRandom;
                double outStockPrice = 0;
                //logS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(tenor) * dt) * price) + K01 + K11 * v01 + K21 * outVariancev01 + Math.Sqrt(K31 * (outVariancev01 + v01)) * B1 + K02 + K12 * v02 + K22 * outVariancev02 + Math.Sqrt(K32 * (outVariancev02 + v02)) * B2;
                logS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(tenor) * dt) * price) + K01 + K11 * v01 + K21 * outVariancev01 + Math.Sqrt(K31 * (outVariancev01 + v01)) * ZS + K02 + K12 * v02 + K22 * outVariancev02 + Math.Sqrt(K32 * (outVariancev02 + v02)) * ZS;

                outStockPrice = Math.Exp(logS) * Math.Exp((r - q) * Convert.ToDouble(tenor + 1) * dt);

                spot_sim[iSpot] = outStockPrice;
                spot_variance1[iSpot] = outVariancev01;
                spot_variance2[iSpot] = outVariancev02;
                spot_simTree[iSpot, ithSim, tenor] = outStockPrice;
                //ZV = GaussRandomVol;        // Normally Distributed Random Number for Vol Generation
                //    Zs = GaussRandom;           // Normally Distributed Random Number for Spot Generation                                    
                //    u = GaussRandomUniform;     // Uniform distributed random number 0 to 1


                //    double E = Math.Exp(-kappa * dt);
                //    m = theta + (variance - theta) * Math.Exp(-kappa * dt);         // Variance from long term variance and rate of mean reversion            
                //    psy = (variance * sigma * sigma * E / kappa * (1 - E) + theta * sigma * sigma / (2 * kappa) * (1 - E) * (1 - E)) / (m * m);
                //    b = Math.Sqrt((2 / psy) - 1 + (Math.Sqrt((2 / psy) * ((2 / psy) - 1))));

                //    a = m / (1 + Math.Pow(b, 2));
                //    p = (psy - 1) / (psy + 1);
                //    beta = (1 - p) / m;


                //    double K0 = -kappa * rho * theta * dt / sigma;
                //    double K1 = (kappa * rho / sigma - 0.5) * gamma1 * dt - rho / sigma;
                //    double K2 = (kappa * rho / sigma - 0.5) * gamma2 * dt + rho / sigma;
                //    double K3 = gamma1 * dt * (1 - rho * rho);
                //    double K4 = gamma2 * dt * (1 - rho * rho);


                //    double bigA = K2 + K4 / 2;

                //    //PSY is coefficient of variation of Chi Square Dist
                //    if (psy < 1.5)
                //    {
                //        //Discretize variance
                //        //ZV = RandomNorm(); //Phi(u);
                //        ZV = NormalCDFInverse(u);
                //        outVariance = a * (b + ZV) * (b + ZV);
                //        if (bigA < (1 / (2 * a)))
                //        {
                //            double bigM = Math.Exp(bigA * b * b * a / (1 - 2 * a * bigA)) / Math.Sqrt(1 - 2.0 * bigA * a);
                //            K0 = -Math.Log(bigM) - (K1 + K3 / 2.0) * variance;
                //        }
                //    }
                //    else
                //    {
                //        if (u <= p)
                //        {
                //            outVariance = 0;
                //        }
                //        else
                //        {
                //            outVariance = Math.Log((1 - p) / (1 - u)) * (m / (1 - p));
                //        }

                //        if (bigA < beta)
                //        {
                //            double bigM = p + beta * (1 - p) / (beta - bigA);
                //            K0 = -Math.Log(bigM) - (K1 + K3 / 2.0) * variance;
                //            // Console.WriteLine(psy);
                //        }

                //    }
                //    //Discretize the log stock price
                //    //outStockPrice =price + (r - q - ((1 / 4) * (variance + outVariance)) * (Math.Pow(leverage, 2))) * dt + (rho / sigma) * leverage * (outVariance - variance + (K0 * (sigma / rho)) + (1 / 2) * (outVariance + variance) * kappa * dt) + Math.Sqrt((1 / 2) * (1 - Math.Pow(rho, 2)) * (variance + outVariance) * dt) * ZV;
                //    double tessum = (outVariance - variance) + (-(kappa * theta * dt) + (0.5) * (outVariance + variance) * kappa * dt);
                //    double tes = (rho / sigma) * tessum;

                //    outStockPrice = price * Math.Exp((r - q - (0.25 * (variance + outVariance))) * dt + tes + Math.Sqrt(0.5 * (1 - Math.Pow(rho, 2)) * (variance + outVariance) * dt) * Zs);

                //    spot_sim[iSpot] = outStockPrice;
                //    spot_variance[iSpot] = outVariance;
                //}
                //####################################################################################################################################################################################

            }
            //####################################################################################################################################################################################

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public double discounted(double amount, int tenor, double rate, double dayBasis)
            {
                return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1) / dayBasis)));
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public int getWorstPerforming(double[] initSpot_list, double[] spot_sim)
            {
                double performance = double.PositiveInfinity;
                int index = 0;
                for (int i = 0; i < initSpot_list.Length; i++)
                {
                    if (spot_sim[i] / initSpot_list[i] < performance)
                    {
                        performance = spot_sim[i] / initSpot_list[i];
                        index = i;
                    }
                }
                return index;
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public int getBestPerforming(double[] initSpot_list, double[] spot_sim)
            {
                double performance = double.NegativeInfinity;
                int index = 0;
                for (int i = 0; i < initSpot_list.Length; i++)
                {
                    if (spot_sim[i] / initSpot_list[i] > performance)
                    {
                        performance = spot_sim[i] / initSpot_list[i];
                        index = i;
                    }
                }
                return index;
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void divideList(double[] numerator, double[] denominator, double[] div)
            {
                if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                {
                    for (int i = 0; i < numerator.Length; i++)
                    {
                        if (denominator[i] != 0)
                        {
                            div[i] = numerator[i] / denominator[i];
                        }
                    }
                }
                return;
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void addList(double[] numerator, double[] denominator, double[] div)
            {
                if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                {
                    for (int i = 0; i < numerator.Length; i++)
                    {
                        div[i] = numerator[i] + denominator[i];
                    }
                }
                return;
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void subtractList(double[] numerator, double[] denominator, double[] div)
            {
                if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                {
                    for (int i = 0; i < numerator.Length; i++)
                    {
                        div[i] = numerator[i] - denominator[i];
                    }
                }
                return;
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void multiplyList(double[] numerator, double[] denominator, double[] div)
            {
                if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                {
                    for (int i = 0; i < numerator.Length; i++)
                    {
                        div[i] = numerator[i] * denominator[i];
                    }
                }
                return;
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int Min(params int[] list)
            {
                try
                {
                    double minVal = double.PositiveInfinity;
                    int flag = 0;
                    int retVal = 0;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                                retVal = flag;
                            }
                        }
                        flag++;
                    }
                    return retVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double Min(params double[] list)
            {
                try
                {
                    double minVal = double.PositiveInfinity;
                    int flag = 0;
                    int retVal = 0;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                                retVal = flag;
                            }
                        }
                        flag++;
                    }
                    return retVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################                              
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int Max(params int[] list)
            {
                try
                {
                    double maxVal = double.NegativeInfinity;
                    int flag = 0;
                    int retVal = 0;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                                retVal = flag;
                            }
                        }
                        flag++;
                    }
                    return retVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double Max(params double[] list)
            {
                try
                {
                    double maxVal = double.NegativeInfinity;
                    int flag = 0;
                    double retVal = 0;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                                retVal = flag;
                            }
                        }
                        flag++;
                    }
                    return retVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################                              
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double Average(params int[] list)
            {
                try
                {
                    int count = 0;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal += Convert.ToDouble(o);
                            count++;
                        }

                    }
                    return tempVal / count;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################                             
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double Average(params double[] list)
            {
                try
                {
                    int count = 0;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal += Convert.ToDouble(o);
                            count++;
                        }

                    }
                    return tempVal / count;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################
            //###########################################################Funtion to calcualte memory effect for a basket of shares###############################################################                    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public int[] checkMemoryEffect(int[] memArray, int basketSize, double[] spot_sim, double[] InitialSpotList, double KOBarrierPerc)
            {
                try
                {
                    int tempIndex = 0;
                    double shareFinalPrice = 0;
                    double shareInitialPrice = 0;

                    while (tempIndex < basketSize)
                    {
                        shareFinalPrice = spot_sim[tempIndex];
                        shareInitialPrice = InitialSpotList[tempIndex];
                        if ((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
                            memArray[tempIndex] = 1;
                        tempIndex = tempIndex + 1;
                    }
                    return memArray;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################
            //####################################################################################################################################################################################    
            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double MinVal(params double[] list)
            {
                try
                {
                    double minVal = double.PositiveInfinity;
                    double tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                            }
                        }
                    }
                    return minVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int MinVal(params int[] list)
            {
                try
                {
                    int minVal = Int32.MaxValue;
                    int tempVal = 0;


                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToInt32(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                            }
                        }
                    }
                    return minVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################      
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double MaxVal(params double[] list)
            {
                try
                {
                    double maxVal = double.NegativeInfinity;
                    double tempVal = 0;


                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                            }
                        }
                    }
                    return maxVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int MaxVal(params int[] list)
            {
                try
                {
                    int maxVal = Int32.MinValue;
                    int tempVal = 0;

                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToInt32(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                            }
                        }
                    }
                    return maxVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static void SetVal(int[] list, int value)
            {
                try
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != null)
                        {
                            list[i] = value;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static void SetVal(double[] list, double value)
            {
                try
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != null)
                        {
                            list[i] = value;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }


            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static bool Contains(double[] list, double value)
            {
                try
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != null)
                        {
                            if (list[i] == value)
                                return true;
                        }
                    }
                    return false;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static bool Contains(int[] list, int value)
            {
                try
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != null)
                        {
                            if (list[i] == value)
                                return true;
                        }
                    }
                    return false;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int GetIndex(double[] list, double value)
            {
                try
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != null)
                        {
                            if (list[i] == value)
                                return i;
                        }
                    }
                    return 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int GetIndex(int[] list, int value)
            {
                try
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != null)
                        {
                            if (list[i] == value)
                                return i;
                        }
                    }
                    return 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static int GetValAt(int[] list, int position)
            {
                try
                {
                    if (list != null)
                    {
                        if (position < list.Length)
                        {
                            return list[position];
                        }
                    }
                    return 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            //####################################################################################################################################################################################    
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static double GetValAt(double[] list, int position)
            {
                try
                {
                    if (list != null)
                    {
                        if (position < list.Length)
                        {
                            return list[position];
                        }
                    }
                    return 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
";
    }
}

/*
 * Prices products under a multi-asset Heston model by Monte Carlo with the quadratic-exponential
 * variance step. The product logic arrives as init, per-day path and payoff C# fragments, which
 * generateHestonGMCdll splices into a class text and compiles in memory. getHestonPricingForGMC
 * loads each asset's Heston parameters from the database, compiles once, and runs a base valuation
 * plus bumped-spot and bumped-variance valuations to return premium, delta and vega.
 * SolveForUsingHeston rewrites one assignment in the init fragment and takes finite-difference
 * Newton steps toward a target premium. Both queue each run as a HestonThreads callback and wait
 * on one ManualResetEvent per run.
 */
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.CompilerServices;


namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class HestonMonteCarloQE
    {
        #region Global Variables

        #region Private

        PelroRio.NDLib.Core.Com.Logger oLogger;
        #endregion Private

        #region Public
        /// <summary>
        /// Logger built by the constructor from the LOG section of the ini file. Every
        /// writeDebugLog call and the pricing method's error handler write through it.
        /// </summary>
        public PelroRio.NDLib.Core.Com.Logger objLog;

        /// <summary>
        /// Error and result text shared by the methods of one instance. getHestonPricingForGMC
        /// overwrites it on blank input and on success. The compile step and the pricing failure
        /// branch append to it instead, so compile errors from earlier calls on the same instance
        /// can reappear in a later error string.
        /// </summary>
        private string _finalResult;
        /// <summary>
        /// When true, each pricing call logs its inputs and every compile logs the full spliced
        /// source, which runs to hundreds of lines. SolveForUsingHeston compiles three times per
        /// iteration.
        /// </summary>
        bool compilerLog = true;
        /// <summary>
        /// Read from the LogLevel key of the LOG section. writeDebugLog treats this value as a
        /// directory path and creates it when it does not exist.
        /// </summary>
        string _logfilePath = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "");

        /// <summary>
        /// Supplies one comma-separated Heston parameter group per asset. Both public methods
        /// concatenate the groups in asset order. The generated code reads five numbers per asset,
        /// in the order mean-reversion rate, long-term variance, vol of vol, starting variance and
        /// spot/vol correlation, so each group must hold exactly five fields.
        /// </summary>
        DatabaseFunctions oDBFunctions = new DatabaseFunctions();

        /// <summary>
        /// Helper method source appended inside the generated class; it compiles only there because
        /// discounted reads the class field startDay. Min and Max return the position of the first
        /// smallest or largest element (as a double in the double overloads), while MinVal and
        /// MaxVal return the value itself. On an empty array MinVal and MaxVal return the infinity
        /// or Int32 limit they start from. Average of an empty array is NaN (0.0 / 0). GetIndex
        /// returns 0 when nothing matches, the same as a match at position 0. GetValAt returns 0
        /// for a null list or a position past the end.
        /// </summary>
        public string GMCFunctions = @"
                    
        //####################################################################################################################################################################################            
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double[,] getHestonCorrelationMatrix(double[] correlation_list, int noOfUnderlying, double[,] HestonParameters)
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


                    //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]
                         public double NormalCDFInverse(double p)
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
                            public double RationalApproximation(double t)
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
                         public void StockAndVarianceEachTimeStep(double[,] hestonParams, ref double[] spot_sim, ref double[] spot_variance, double dt, double r, double q, double GaussRandomVol, double GaussRandom, double GaussRandomUniform, int iSpot)
        {
            double price = spot_sim[iSpot];             // current spot
            double variance = spot_variance[iSpot];     // current Variance
            double kappa = hestonParams[iSpot, 0];      // mean reversion rate
            double theta = hestonParams[iSpot, 1];      // long term Variance
            double sigma = hestonParams[iSpot, 2];      // vol of vol
            double V0 = hestonParams[iSpot, 3];         // intial Vol not used
            double rho = hestonParams[iSpot, 4];        // spot and vol correlation
            //double lambda = hestonParams[5];          // vol risk premium
            double gamma1 = 0.5, gamma2 = 0.5;              
            double ZV, Zs, m, psy, b, a, p, u, beta;

            double outVariance, outStockPrice;

            ZV = GaussRandomVol;        // Normally Distributed Random Number for Vol Generation
            Zs = GaussRandom;           // Normally Distributed Random Number for Spot Generation                                    
            u = GaussRandomUniform;     // Uniform distributed random number 0 to 1


            double E = Math.Exp(-kappa * dt);             
            m = theta + (variance - theta) * Math.Exp(-kappa * dt);         // Variance from long term variance and rate of mean reversion            
            psy = (variance * sigma * sigma * E / kappa * (1 - E) + theta * sigma * sigma / (2 * kappa) * (1 - E) * (1 - E)) / (m * m);
            b = Math.Sqrt((2 / psy) - 1 + (Math.Sqrt((2 / psy) * ((2 / psy) - 1))));

            a = m / (1 + Math.Pow(b, 2));
            p = (psy - 1) / (psy + 1);
            beta = (1 - p) / m;


            double K0 = -kappa * rho * theta * dt / sigma;
            double K1 = (kappa * rho / sigma - 0.5) * gamma1 * dt - rho / sigma;
            double K2 = (kappa * rho / sigma - 0.5) * gamma2 * dt + rho / sigma;
            double K3 = gamma1 * dt * (1 - rho * rho);
            double K4 = gamma2 * dt * (1 - rho * rho);


            double bigA = K2 + K4 / 2;

            //PSY is coefficient of variation of Chi Square Dist
            if (psy < 1.5)
            {
                //Discretize variance
                //ZV = RandomNorm(); //Phi(u);
                ZV = NormalCDFInverse(u);
                outVariance = a * (b + ZV) * (b + ZV);
                if (bigA < (1 / (2 * a)))
                {
                    double bigM = Math.Exp(bigA * b * b * a / (1 - 2 * a * bigA)) / Math.Sqrt(1 - 2.0 * bigA * a);
                    K0 = -Math.Log(bigM) - (K1 + K3 / 2.0) * variance;
                }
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

                if (bigA < beta)
                {
                    double bigM = p + beta * (1 - p) / (beta - bigA);
                    K0 = -Math.Log(bigM) - (K1 + K3 / 2.0) * variance;
                    // Console.WriteLine(psy);
                }

            }
            //Discretize the log stock price
            //outStockPrice =price + (r - q - ((1 / 4) * (variance + outVariance)) * (Math.Pow(leverage, 2))) * dt + (rho / sigma) * leverage * (outVariance - variance + (K0 * (sigma / rho)) + (1 / 2) * (outVariance + variance) * kappa * dt) + Math.Sqrt((1 / 2) * (1 - Math.Pow(rho, 2)) * (variance + outVariance) * dt) * ZV;
            double tessum = ( outVariance - variance) + (-(kappa * theta * dt) + (0.5) * (outVariance + variance) * kappa * dt);
            double tes = (rho / sigma) * tessum;

            outStockPrice = price * Math.Exp((r - q - (0.25 * (variance + outVariance))) * dt + tes + Math.Sqrt(0.5 * (1 - Math.Pow(rho, 2)) * (variance + outVariance) * dt) * Zs);

            spot_sim[iSpot] = outStockPrice;
            spot_variance[iSpot] = outVariance;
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
        public int[] checkMemoryEffect(int[] memArray,int basketSize,double[] spot_sim,double[] InitialSpotList,double KOBarrierPerc)
           {
               try
               {
                   int tempIndex = 0;
                   double shareFinalPrice = 0;
                   double shareInitialPrice = 0;
       
                   while(tempIndex < basketSize)
                   {
                     shareFinalPrice = spot_sim[tempIndex];
                     shareInitialPrice = InitialSpotList[tempIndex];
                     if((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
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
        public static void SetVal(int[] list,int value)
           {
               try
               {
                   for(int i =0;i<list.Length;i++)
                   {
                       if (list[i]!= null)
                       {
                           list[i]=value;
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
                        if ( list[i] == value)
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
                        if ( list[i] == value)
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
                       if( list[i] == value)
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
                if (list!= null)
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
                if (list!= null)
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
      
";

        #endregion Public
        #endregion Global Variables

        /// <summary>
        /// Builds the logger with user "NOUSER" and area "PRICING", writing under the directory
        /// part of the ServiceLogPath setting. The level and file format also come from the LOG
        /// section of the ini file.
        /// </summary>
        public HestonMonteCarloQE()
        {
            objLog = new PelroRio.NDLib.Core.Com.Logger("NOUSER", "PRICING", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                                                     PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
        }

        #region Greeks

        /// <summary>
        /// Prefixes the text with a blank line, the short date and a 12-hour time ("hh") with six
        /// fractional-second digits, then logs it at debug level. The directory check and creation
        /// run on every call, before the message is written.
        /// </summary>
        private void writeDebugLog(string text)
        {
            if (!System.IO.Directory.Exists(_logfilePath))
            {
                System.IO.Directory.CreateDirectory(_logfilePath);
            }


            string fileContent = System.Environment.NewLine +
                             DateTime.Now.ToShortDateString() + "\t" +
                             DateTime.Now.ToString("hh:mm:ss.ffffff") + " " +
                             text + System.Environment.NewLine;
            objLog.LogDebugMessage(fileContent);
        }

        /// <summary>
        /// Returns "premium~delta~vega", where the delta and vega parts are comma lists with one
        /// value per underlying. Each part appears only when requested through greekListcsv
        /// ("DELTA", "VEGA" or "ALL", matched as substrings). Spots, rates, dividend yields,
        /// correlations and the asset list are comma-separated strings passed through to the
        /// generated code. Blank inputs and compile failures return error text instead of throwing.
        /// Other exceptions are logged and rethrown as PelroRioServiceException, including a run
        /// whose result text is not a number.
        /// </summary>
        public string getHestonPricingForGMC(string seeded, string initialSpot, string startDay, string rate, string dividendYield,
                                        string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, 
                                            string init_Expression, string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv
                                            , string AssetList, string Method, string FX_Equity)
        {
            try
            {
                // Non-numeric input throws here and ends up wrapped in PelroRioServiceException by
                // the catch at the end of the method.
                int noOfUnder = Convert.ToInt32(noOfUnderlyings);
                string seed = string.Empty;
                // pD is the relative spot bump (1%) for delta, and vK is the amount added to and
                // taken from the square root of the variance parameters for vega. pD must keep its
                // bump value until the bumped spot strings are built, because pN and pD are later
                // overwritten with the premiums read back from the runs.
                double nsims = 0, verfyPayoff = 0, vK = 0.01, sK = 0.01, premium, pD = 0.01, pN = 0.01, pNVega = 0.01, pDVega = 0.01;
                double[] initSpotArr = new double[noOfUnder];
                int dt = 0;
                int v = 0;
                int j;
                // Each bumped greek needs one up run and one down run per underlying, so 2 x
                // noOfUnder runs per greek.
                int numberOfInstances = noOfUnder * 2;
                // Counts the base run; the greek sections below add their runs to it.
                int numberOfCalls = 1;
                string[] initSpotArray = initialSpot.Split(',');
                string initSpotString = string.Empty;
                string initSpotStringDelta = string.Empty;
                string[] Delta = new string[noOfUnder];
                int arrLen = 1;
                

                // A seeded request uses the start day as the seed text. Repeated calls with the
                // same start day then draw the same random numbers, and the base and bumped runs
                // of one call share them, so bump differences are not swamped by sampling noise.
                // Seed "0" tells the generated code to pick its own seed, so each run uses a
                // different stream; a start day of 0 therefore behaves like an unseeded request.
                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    seed = startDay.ToString();
                }
                else
                {
                    seed = "0";
                }

                // Upper-casing makes the greek names case-insensitive. Because they are matched
                // with Contains, any text containing "ALL" requests both greeks.
                greekListcsv = greekListcsv.ToUpper();

                // Input logging runs only while compilerLog is set.
                if (compilerLog)
                {
                    writeDebugLog("Greeks Called for " + greekListcsv);

                    writeDebugLog(" Params : ");
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);

                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                    writeDebugLog("simulations " + simulations);
                }
                // Each requested greek adds one result slot and 2 x noOfUnder runs. Example: with
                // two underlyings and "ALL", arrLen becomes 3 and numberOfCalls becomes 1 + 4 + 4
                // = 9.
                if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                {
                    arrLen = arrLen + 1;
                    numberOfCalls = numberOfCalls + numberOfInstances;
                }
                if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                {
                    arrLen = arrLen + 1;
                    numberOfCalls = numberOfCalls + numberOfInstances;
                }
                // Slot 0 takes the premium, followed by delta and then vega when requested.
                string[] resultArr = new string[arrLen];
                // Holds the input string for each bumped run and excludes the base run, so entry k
                // feeds run k + 1. Delta entries (spot lists) come first, then vega entries
                // (Heston parameter lists).
                string[] initSpotArrayList = new string[numberOfCalls - 1];
                double[] premiumArr = new double[numberOfCalls];

                // Threads
                ManualResetEvent[] doneEvents = new ManualResetEvent[numberOfCalls];
                // One worker object per run, indexed like doneEvents and _threadArg; index 0 is
                // the base run.
                HestonThreads[] _thread = new HestonThreads[numberOfCalls];
                threadArgs[] _threadArg = new threadArgs[numberOfCalls];

                writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");

                string HestonParams = "";

                // Builds one comma list of all assets' Heston parameters in AssetList order, with
                // FX_Equity selecting the FX or equity lookup. AssetList must name at least
                // noOfUnder assets, or the Split index throws.
                for (int i = 0; i < noOfUnder; i++)
                {
                    // The first else pairs with the inner FX test and the second with i == 0.
                    // Asset 0 therefore starts the string, and every later asset is appended after
                    // a comma.
                    if (i == 0)
                        if (FX_Equity == "FX")
                        {
                            HestonParams = oDBFunctions.RetrieveFXHestonParams(Method, AssetList.Split(',')[i]);

                        }
                        else
                        {
                            HestonParams = oDBFunctions.RetrieveEquityHestonParams(Method, AssetList.Split(',')[i]);
                        }

                    else
                        if (FX_Equity == "FX")
                    {
                        HestonParams = HestonParams + "," + oDBFunctions.RetrieveFXHestonParams(Method, AssetList.Split(',')[i]);
                    }
                    else
                    {
                        HestonParams = HestonParams + "," + oDBFunctions.RetrieveEquityHestonParams(Method, AssetList.Split(',')[i]);
                    }
                }
                // The database lookups above run before this check, so blank inputs still trigger
                // one lookup per asset. On blank input the method overwrites _finalResult with
                // error text rather than appending to it.
                if (checkIsBlank(seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("seeded : " + seeded);
                    writeDebugLog("initialSpot : " + initialSpot);
                    writeDebugLog("startDay : " + startDay);
                    writeDebugLog("rate : " + rate);
                    writeDebugLog("dividendYield : " + dividendYield);
                    writeDebugLog("totalTenor : " + totalTenor);
                    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                    writeDebugLog("correlation : " + correlation);
                    writeDebugLog("simulations : " + simulations);

                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                    return _finalResult;
                }
                // One compile serves every run of this call. Each run creates its own instance of
                // the compiled class, so the class fields are not shared between threads.
                CompilerResults res = generateHestonGMCdll(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);
                if (res != null)
                {
                    // Run 0 is the unbumped base valuation; its premium becomes the first part of
                    // the result.
                    doneEvents[v] = new ManualResetEvent(false);
                    _thread[v] = new HestonThreads(res, doneEvents[v]);
                    _threadArg[v] = new threadArgs();
                    _threadArg[v]._initialSpot = initialSpot;
                    _threadArg[v]._hashStr = seed;
                    _threadArg[v]._rate = rate;
                    _threadArg[v]._dividendYield = dividendYield;
                    _threadArg[v]._correlation = correlation;
                    _threadArg[v]._startDay = startDay;
                    _threadArg[v]._totalTenor = totalTenor;
                    _threadArg[v]._HestonParams = HestonParams;
                    v++;

                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                    {

                        // Parses the spots once so each bump can be applied numerically. Only the
                        // first noOfUnder spot entries are used.
                        for (int i = 0; i < initSpotArr.Length; i++)
                        {
                            initSpotArr[i] = Convert.ToDouble(initSpotArray[i]);
                            writeDebugLog("initSpotarr is " + i.ToString() + " " + initSpotArr[i].ToString());

                        }
                        writeDebugLog("Generic Delta called");
                        // For underlying i, builds an up list with spot i times 1 + pD and a down
                        // list with spot i times 1 - pD, leaving the other spots unchanged.
                        // Example: spots "100,50" with pD 0.01 give up "101,50" and down "99,50"
                        // for i = 0, then "100,50.5" and "100,49.5" for i = 1.
                        for (int i = 0; i < noOfUnder; i++)
                        {
                            initSpotString = string.Empty;
                            initSpotStringDelta = string.Empty;
                            for (int k = 0; k < noOfUnder; k++)
                            {
                                    if (i == k)
                                    {
                                        initSpotStringDelta = initSpotStringDelta + ((initSpotArr[k] * (1 + pD)).ToString() + ",");
                                        initSpotString = initSpotString + ((initSpotArr[k] * (1 - pD)).ToString() + ",");
                                    }
                                    else
                                    {
                                        initSpotString = initSpotString + (initSpotArr[k].ToString() + ",");
                                        initSpotStringDelta = initSpotStringDelta + (initSpotArr[k].ToString() + ",");
                                    }
                            }
                            initSpotString = initSpotString.TrimEnd(',');
                            initSpotStringDelta = initSpotStringDelta.TrimEnd(',');
                            // The up list goes at even offsets and the down list right after it.
                            // The delta calculation reads the premiums back in this same order.
                            initSpotArrayList[dt] = initSpotStringDelta;
                            initSpotArrayList[dt + 1] = initSpotString;
                            dt = dt + 2;
                        }

                        // v is 1 here, so run v takes entry v - 1: run 1 is underlying 0 up, run 2
                        // is underlying 0 down, and so on. Only the spot list differs from the
                        // base run.
                        for (int i = 0; i < numberOfInstances; i++)
                        {
                            
                            doneEvents[v] = new ManualResetEvent(false);
                            _thread[v] = new HestonThreads(res, doneEvents[v]);
                            _threadArg[v] = new threadArgs();
                            // The log shows entry v - 1, which is the spot list this run receives.
                            writeDebugLog("Delta Call " + i.ToString() + " init spot " + initSpotArrayList[v-1]);
                            _threadArg[v]._initialSpot = initSpotArrayList[v-1];
                            _threadArg[v]._hashStr = seed;
                            _threadArg[v]._rate = rate;
                            _threadArg[v]._dividendYield = dividendYield;
                            _threadArg[v]._correlation = correlation;
                            _threadArg[v]._startDay = startDay;
                            _threadArg[v]._totalTenor = totalTenor;
                            _threadArg[v]._HestonParams = HestonParams;

                            v++;

                        }
                    }
                    // Vega section
                    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                    {
                        // For each underlying, bumps fields 1 and 3 of its five-field group
                        // (long-term and starting variance) by moving their square roots by vK.
                        // Example: a variance of 0.04 has root 0.2, giving 0.21^2 = 0.0441 up and
                        // 0.19^2 = 0.0361 down. The other assets' fields stay as loaded.
                        for (int i = 0; i < noOfUnder; i++)
                        {
                            string initSpotPlusVol = HestonParams;
                            string initSpotMinusVol = HestonParams;
                            // Re-split from the unbumped HestonParams on every pass, so a bump
                            // from the previous asset does not carry into this one.
                            string[] hestparamsarr = HestonParams.Split(',');
                            string vol = hestparamsarr[i * 5 + 1];
                            string initvarVol = hestparamsarr[i * 5 + 3];
                            hestparamsarr[i * 5 + 1] = (Math.Pow((Math.Sqrt(Convert.ToDouble(vol)) + vK), 2)).ToString();
                            hestparamsarr[i * 5 + 3] = (Math.Pow((Math.Sqrt(Convert.ToDouble(initvarVol)) + vK), 2)).ToString();
                            initSpotPlusVol = String.Join(",", hestparamsarr);

                            // Reuses the same array: the down values overwrite the up values,
                            // which were already joined into initSpotPlusVol.
                            hestparamsarr[i * 5 + 1] = (Math.Pow((Math.Sqrt(Convert.ToDouble(vol)) - vK), 2)).ToString();
                            hestparamsarr[i * 5 + 3] = (Math.Pow((Math.Sqrt(Convert.ToDouble(initvarVol)) - vK), 2)).ToString();
                            initSpotMinusVol = String.Join(",", hestparamsarr);

                            // Vega entries are stored down first, then up, which is the reverse of
                            // the delta entries. They follow any delta entries because dt is not
                            // reset.
                            initSpotArrayList[dt] = initSpotMinusVol;
                            initSpotArrayList[dt + 1] = initSpotPlusVol;
                            dt = dt + 2;

                        }

                        writeDebugLog("Heston Vega called");
                        // Vega runs keep the unbumped spots and take the bumped parameter list in
                        // place of HestonParams. Entry v - 1 still lines up because both sections
                        // fill initSpotArrayList in run order.
                        for (int i = 0; i < numberOfInstances; i++)
                        {
                            
                            doneEvents[v] = new ManualResetEvent(false);
                            _thread[v] = new HestonThreads(res, doneEvents[v]);
                            _threadArg[v] = new threadArgs();
                            writeDebugLog("Vega Call " + i.ToString() + " Heston Params " + initSpotArrayList[v-1]);
                            _threadArg[v]._initialSpot = initialSpot;
                            _threadArg[v]._hashStr = seed;
                            _threadArg[v]._rate = rate;
                            _threadArg[v]._dividendYield = dividendYield;
                            _threadArg[v]._correlation = correlation;
                            _threadArg[v]._startDay = startDay;
                            _threadArg[v]._totalTenor = totalTenor;
                            _threadArg[v]._HestonParams = initSpotArrayList[v-1];
                            v++;

                        }
                    }
                    // Queues every configured run. v now equals numberOfCalls, so every event in
                    // doneEvents exists.
                    for (int i = 0; i < v; i++)
                    {
                        
                        ThreadPool.QueueUserWorkItem(_thread[i].ThreadPoolCallback, _threadArg[i]);
                    }  
                    
                    // Blocks until every run has signalled; results are read only after all waits
                    // return.
                    foreach (ManualResetEvent doneEvent in doneEvents)
                    {                
                        doneEvent.WaitOne();
                    }
                    for (int i = 0; i < v; i++)
                    {
                        
                        premiumArr[i] = Convert.ToDouble(_thread[i]._premium.Split("~".ToCharArray())[0]);

                    }

                    // j walks premiumArr in storage order: index 0 is the base run, then the delta
                    // pairs, then the vega pairs.
                    j = 0;
                    // FX premiums keep full precision, while other premiums are rounded to four
                    // decimal places. Deltas and vegas are rounded to four places in both cases.
                    if (FX_Equity == "FX")
                    {
                        premium = premiumArr[j];
                    }
                    else
                    {
                        premium = (Math.Round(premiumArr[j], 4));
                    }

                    j++;
                    v = 0;
                    // The premium string goes in slot 0; splitting a number's text on "~" leaves
                    // it unchanged.
                    resultArr[v++] = premium.ToString().Split("~".ToCharArray())[0];
                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("DELTA CALCULATION");
                        // pN is the up premium and pD the down premium for each underlying. Half
                        // their difference is the premium change for one pD-sized (1%) spot move,
                        // not per unit of spot. Example: up 10.30 and down 9.70 give 0.3.
                        for (int i = 0; i < noOfUnder; i++)
                        {
                            pN = premiumArr[j++];
                            pD = premiumArr[j++];
                            Delta[i] = (Math.Round((pN - pD) / 2, 4).ToString());
                        }
                        // The Delta array is reused by the vega section. Each entry is rewritten
                        // there, so no delta value leaks into the vega part.
                        resultArr[v++] = string.Join(",", Delta);
                    }

                    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("VEGA CALCULATION");
                        // Here pN is the down run and pD the up run, matching the storage order.
                        // (pD - pN) / 2 is therefore the premium change for one vK move in the
                        // variance roots. Example: down 9.90 and up 10.10 give 0.1.
                        for (int i = 0; i < noOfUnder; i++)
                        {

                            pN = premiumArr[j++];
                            pD = premiumArr[j++];

                            Delta[i] = (Math.Round((pD - pN) / 2, 4).ToString());
                        }
                        resultArr[v++] = string.Join(",", Delta);
                    }
                    writeDebugLog(greekListcsv + _finalResult);
                    // Example with two underlyings and "ALL": "12.3456~0.3,0.25~0.1,0.08".
                    _finalResult = string.Join("~", resultArr);
                    return _finalResult;
                }
                else
                {
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                    // Appends rather than overwrites, so the compile errors that
                    // generateHestonGMCdll added to _finalResult are returned together with this
                    // message.
                    _finalResult = _finalResult + " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
                    return _finalResult;
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception, then wraps it for the service caller.
                objLog.LogErrorMessage(ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion Greeks

        
        #region OldCode
        /// <summary>
        /// Finds the value of the init-fragment variable varName at which the simulated premium
        /// equals targetPremium. Each iteration builds three copies of initExpression with varName
        /// set to the current guess plus 10, minus 10 and unchanged. It compiles each copy, runs
        /// them in parallel with numsim paths, and takes a Newton step using the central-difference
        /// slope. Returns the final guess as text, or "0" when the variable is not found, a compile
        /// or run fails, the slope is not finite, or an exception occurs in the try block.
        /// </summary>
        public string SolveForUsingHeston(string initExpression, string pathExpression, string payoffExpression, string correlationString,
                                         string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor
                                          , string basketSize, string solveFor, string targetPremium, string varName, string flatVolYN, string assetList
                                           , string solveForRoot, int iterations, int numsim, string Method, string FX_Equity)
        {
            writeDebugLog("BackSolveHEston:: SolveForUsingHeston started.");
            double premium1 = 0, premium2 = 0, premium_mid = 0;
            string expr_1 = string.Empty;
            string expr_2 = string.Empty;
            string expr_m = string.Empty;
            int i = 0;
            double root = 0;
            // dvar is the absolute bump applied to varName in both directions; tolerance is the
            // allowed gap between the premium and targetPremium.
            double dvar = 10;
            double tolerance = 0.001;
            double varMid = 0;
            double newvar = 0;
            // This conversion, the basketSize conversion and the database lookups below run before
            // the try block. Their exceptions therefore reach the caller instead of producing "0".
            double targetPrem = Convert.ToDouble(targetPremium);
            int flatVol = 0;
            int noOfUnder = Convert.ToInt32(basketSize);
            string vol_lower = "";
            string vol_upper = "";
            string vol_mid = "";




            // The starting guess comes from solveForRoot and falls back to 100 when that text is
            // not a number.
            if (!double.TryParse(solveForRoot, out varMid))
                varMid = 100;
            PremiumCalculations oPremiumCalculation = new PremiumCalculations();
            string HestonParams = "";

            // Same per-asset assembly as in getHestonPricingForGMC: asset 0 starts the list and
            // later assets are appended after a comma.
            for (int i1 = 0; i1 < noOfUnder; i1++)
            {
                if (i1 == 0)
                    if (FX_Equity == "FX")
                    {
                        HestonParams = oDBFunctions.RetrieveFXHestonParams(Method, assetList.Split(',')[i1]);

                    }
                    else
                    {
                        HestonParams = oDBFunctions.RetrieveEquityHestonParams(Method, assetList.Split(',')[i1]);
                    }

                else
                    if (FX_Equity == "FX")
                {
                    HestonParams = HestonParams + "," + oDBFunctions.RetrieveFXHestonParams(Method, assetList.Split(',')[i1]);
                }
                else
                {
                    HestonParams = HestonParams + "," + oDBFunctions.RetrieveEquityHestonParams(Method, assetList.Split(',')[i1]);
                }
            }
            writeDebugLog("HestonParams from DB: " + HestonParams);

            vol_lower = volatility;
            vol_upper = volatility;
            vol_mid = volatility;
            
            try
            {
                 writeDebugLog("SOLVE FOR USING NEWTON RAPHSON[Heston] CALLED");
                // The two branches differ only in log text and in forcing flatVolYN to "Y" for any
                // target other than a strike.
                if (solveFor.ToUpper() == "STRIKE")
                {
                    writeDebugLog("SOLVE FOR " + varName);
                    writeDebugLog("SPOT " + spotList);
                    writeDebugLog("Vol " + volatility);
                    writeDebugLog("Correlation " + correlationString);
                    writeDebugLog("Tenor" + hardTenor);
                    writeDebugLog("Risk free rate " + riskFreeRateString);
                    writeDebugLog("Div yield" + divYieldString);
                    writeDebugLog("Var name" + varName);
                    writeDebugLog("Vol Upper" + vol_upper);
                    writeDebugLog("Vol Lower" + vol_lower);
                    writeDebugLog("Vol Mid" + vol_mid);
                }
                else
                {
                    flatVolYN = "Y";
                    writeDebugLog("SOLVE FOR " + varName);
                    writeDebugLog("SPOT " + spotList);
                    writeDebugLog("Vol " + volatility);
                    writeDebugLog("Correlation " + correlationString);
                    writeDebugLog("Tenor" + hardTenor);
                    writeDebugLog("Risk free rate " + riskFreeRateString);
                    writeDebugLog("Div yield " + divYieldString);
                    writeDebugLog("Var name " + varName);
                    writeDebugLog("Vol Upper " + vol_upper);
                    writeDebugLog("Vol Lower " + vol_lower);
                    writeDebugLog("Vol Mid " + vol_mid);
                    
                }
                
                // An empty flatVolYN also becomes "Y". A null one reaching this point throws, and
                // the catch returns "0".
                if (flatVolYN.Equals(string.Empty))
                    flatVolYN = "Y";

                 

                // root starts at the initial guess; each pass copies it into varMid at the top.
                root = varMid;
                // Three runs per iteration: index 0 prices guess + dvar, index 1 guess - dvar, and
                // index 2 the guess itself.
                int loop = 3;
                double[] resultArray = new double[loop];

                ManualResetEvent[] doneEvents = new ManualResetEvent[loop];
                HestonThreads[] _thread = new HestonThreads[loop];

                // Each pass moves root into varMid, prices around it and computes the next root.
                // premium_mid therefore belongs to varMid, and the returned root is the step
                // beyond the last priced point.
                do
                {
                    i = i + 1;
                    varMid = root;

                    writeDebugLog("Iteration " + i.ToString());


                    // The pattern takes varName, " =", any spaces, digits, one character of any
                    // kind and more digits, and replaces the match with "varName = value;".
                    // Example: "K = 100.5;" with varMid 100 becomes "K = 110;;" for the up copy.
                    // The leftover ";" stays as an empty statement.
                    expr_1 = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (varMid + dvar).ToString() + ";");
                    expr_2 = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (varMid - dvar).ToString() + ";");
                    expr_m = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + varMid.ToString() + ";");


                    // If the pattern does not match, all three strings equal initExpression.
                    // Equality between any two is taken as that case, and the solve ends with "0".
                    if (expr_1 == expr_2 || expr_2 == expr_m || expr_1 == expr_m)
                    {
                        writeDebugLog("Unable to find correct var name");
                        return "0";
                    }


                    // The inputs are checked inside the loop, so the check repeats on every
                    // iteration. numsim is converted to text here and is never blank.
                    if (checkIsBlank(spotList, riskFreeRateString, volatility, divYieldString, hardTenor, basketSize, correlationString, numsim.ToString(), solveFor, assetList, solveForRoot))
                    {
                        writeDebugLog("Blank Values Passed Please check inputs :  ");
                        writeDebugLog("spotList : " + spotList);
                        writeDebugLog("riskFreeRateString : " + riskFreeRateString);
                        writeDebugLog("divYieldString : " + divYieldString);
                        writeDebugLog("volatility : " + volatility);
                        writeDebugLog("hardTenor : " + hardTenor);
                        writeDebugLog("basketSize : " + basketSize);
                        writeDebugLog("correlationString : " + correlationString);
                        writeDebugLog("numsim : " + numsim.ToString());
                        writeDebugLog("solveFor : " + solveFor);
                        writeDebugLog("assetList : " + assetList);
                        writeDebugLog("solveForRoot : " + solveForRoot);

                        _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                        return _finalResult;
                    }

                    // Compiles three assemblies per iteration; they differ only in the init
                    // fragment.
                    CompilerResults res_1 = generateHestonGMCdll(basketSize, numsim.ToString(), expr_1, pathExpression, payoffExpression);
                    CompilerResults res_2 = generateHestonGMCdll(basketSize, numsim.ToString(), expr_2, pathExpression, payoffExpression);
                    CompilerResults res_m = generateHestonGMCdll(basketSize, numsim.ToString(), expr_m, pathExpression, payoffExpression);
                    writeDebugLog("Vol Upper " + vol_upper);
                    writeDebugLog("Vol Lower " + vol_lower);
                    writeDebugLog("Vol Mid " + vol_mid);


                    // All three compiles must succeed; any null result ends the solve with "0".
                    if (res_1 != null && res_m != null && res_2 != null)
                    {
                        // threadArgs is a struct, so the new array already holds default values
                        // whose fields can be set directly. Every run uses seed "1" and start day
                        // "1", so the three runs draw from one random stream and their premium
                        // differences do not come from different draws.
                        threadArgs[] _threadArg = new threadArgs[3];
                        for (int j = 0; j < 3; j++)
                        {
                            _threadArg[j]._initialSpot = spotList;
                            _threadArg[j]._hashStr = "1";
                            _threadArg[j]._rate = riskFreeRateString;
                            _threadArg[j]._dividendYield = divYieldString;
                            _threadArg[j]._correlation = correlationString;
                            _threadArg[j]._startDay = "1";
                            _threadArg[j]._totalTenor = hardTenor;
                            _threadArg[j]._HestonParams = HestonParams;
                        }
                        // Run 0 uses the up fragment, run 1 the down fragment and run 2 the
                        // unchanged guess. resultArray is read back in the same order.
                        doneEvents[0] = new ManualResetEvent(false);
                        _thread[0] = new HestonThreads(res_1, doneEvents[0]);
                        // Every run receives the same volatility text; the runs differ only in the
                        // compiled init fragment.
                        _threadArg[0]._volatility = volatility;
                        _threadArg[1]._volatility = volatility;
                        _threadArg[2]._volatility = volatility;
                        writeDebugLog("Vol Upper " + vol_upper);
                        writeDebugLog("Vol Lower " + vol_lower);
                        writeDebugLog("Vol Mid " + vol_mid);

                        ThreadPool.QueueUserWorkItem(_thread[0].ThreadPoolCallback, _threadArg[0]);

                        doneEvents[1] = new ManualResetEvent(false);
                        _thread[1] = new HestonThreads(res_2, doneEvents[1]);


                        ThreadPool.QueueUserWorkItem(_thread[1].ThreadPoolCallback, _threadArg[1]);

                        doneEvents[2] = new ManualResetEvent(false);
                        _thread[2] = new HestonThreads(res_m, doneEvents[2]);

                        ThreadPool.QueueUserWorkItem(_thread[2].ThreadPoolCallback, _threadArg[2]);

                        // Waits for all three runs; the events are recreated on each iteration.
                        foreach (ManualResetEvent doneEvent in doneEvents)
                        {

                            doneEvent.WaitOne();
                        }

                        // The premium text is parsed as a whole here, so an "ERROR : " result from
                        // the generated code throws and the catch below returns "0".
                        for (int j = 0; j < loop; j++)
                            resultArray[j] = Convert.ToDouble(_thread[j]._premium);


                        premium1 = Convert.ToDouble(resultArray[0]);
                        premium2 = Convert.ToDouble(resultArray[1]);
                        premium_mid = Convert.ToDouble(resultArray[2]);

                        writeDebugLog("Premium Upper " + premium1.ToString());
                        writeDebugLog("Premium Lower " + premium2.ToString());
                        writeDebugLog("Premium Mid " + premium_mid.ToString());

                        // Computes the slope from the up and down premiums, then takes the Newton
                        // step root = varMid - (premium_mid - target) / slope. Example: up 12,
                        // down 10 and dvar 10 give slope 0.1; with mid 11 and target 11.5, the
                        // next guess is varMid + 5.
                        newvar = (premium1 - premium2) / (2 * dvar);

                        //increasing the variable will increase the price
                        //hence the negation of the differences
                        root = varMid - (premium_mid - targetPrem) / newvar;

                        writeDebugLog("Delta " + newvar.ToString());
                        writeDebugLog("new root  " + root.ToString());
                        // The slope is tested after the new root is computed and logged. A NaN or
                        // infinite slope, such as one produced by a NaN premium, stops the solve
                        // with "0".
                        if (double.IsInfinity(newvar) || double.IsNaN(newvar) || double.IsNegativeInfinity(newvar) || double.IsPositiveInfinity(newvar))
                        {
                            writeDebugLog("Unable to backsolve");
                            return "0";
                        }


                    }
                    else
                    {
                        writeDebugLog("DLL NOT GENERATED ");
                        return "0";
                    }
                }
                while (Math.Abs(premium_mid - targetPrem) > tolerance && i <= iterations);

                // This message also appears when the tolerance was met on the final allowed pass,
                // since it checks only the count.
                if (i >= iterations)
                    writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root.ToString());

                return root.ToString();

            }
            catch (Exception ex)
            {
                
                // Any exception inside the try block is logged with message and stack trace, and
                // the method reports "0" instead of throwing.
                writeDebugLog("BACK SOLVE FAILED  ");
                writeDebugLog("REASON " + ex.Message);
                writeDebugLog("REASON " + ex.StackTrace);
                return "0";
            }

        }

        #region SupportFunctions

        /// <summary>
        /// Returns true when any of the three fragments contains "System.IO", "File" or "Console."
        /// anywhere, or the whole words while, goto or foreach. "File" is a plain substring test,
        /// so a name that merely contains it also flags the fragment. for loops are not matched.
        /// </summary>
        private bool checkUnsafeCode(string init_Expression, string path_Expression, string payoff_Expression)
        {
            // Unsafe Code common for Payoff and INit
            if (init_Expression.Contains("System.IO") ||
                path_Expression.Contains("System.IO") ||
                payoff_Expression.Contains("System.IO"))
            {
                return true;
            }

            if (init_Expression.Contains("File") ||
                path_Expression.Contains("File") ||
                payoff_Expression.Contains("File"))
            {
                return true;
            }

            if (init_Expression.Contains("Console.") ||
                path_Expression.Contains("Console.") ||
                payoff_Expression.Contains("Console."))
            {
                return true;
            }

            // These are whole-word matches, so a name such as whileCount passes. The word while
            // inside a comment or string literal still flags the fragment.
            if (Regex.IsMatch(init_Expression, @"\bwhile\b") ||
                Regex.IsMatch(path_Expression, @"\bwhile\b") ||
                Regex.IsMatch(payoff_Expression, @"\bwhile\b"))
            {
                return true;
            }
            if (Regex.IsMatch(init_Expression, @"\bgoto\b") ||
                Regex.IsMatch(path_Expression, @"\bgoto\b") ||
                Regex.IsMatch(payoff_Expression, @"\bgoto\b"))
            {
                return true;
            }

            if (Regex.IsMatch(init_Expression, @"\bforeach\b") ||
                Regex.IsMatch(path_Expression, @"\bforeach\b") ||
                Regex.IsMatch(payoff_Expression, @"\bforeach\b"))
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Builds the full source in this order: expression_2, the init fragment (with
        /// noOfUnderlying and Nsims declared in front), expression_3, the path fragment, a
        /// loop-closing text, the payoff fragment, expression_5, the GMCFunctions helpers, and the
        /// class and namespace closers. It then compiles the source in memory. Returns the
        /// CompilerResults on success. Returns null after appending error text to _finalResult when
        /// compilation fails or checkUnsafeCode flagged a fragment.
        /// </summary>
        private CompilerResults generateHestonGMCdll(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            try
            {
                // Uses the CodeDOM C# compiler; each successful compile produces a separate
                // in-memory assembly.
                ICodeCompiler provider = new CSharpCodeProvider().CreateCompiler();
                CompilerParameters cp = new CompilerParameters();
                //Boolean value indicating whether the compiled assembly will be generated as a file on disk or only in memory.
                cp.GenerateExecutable = false;
                // GenerateInMemory keeps the assembly off disk; HestonThreads reaches it through
                // CompiledAssembly.
                cp.GenerateInMemory = true;

                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                // Optimization matters here because the per-day step inside the generated loops
                // runs Nsims x days x assets times.
                cp.CompilerOptions = "/optimize";

                StringBuilder sb = new StringBuilder();

                // The check runs before compilation but its result is applied only afterwards.
                // Flagged fragments are still compiled and logged before being discarded.
                bool Unsafe_Code = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);

                // Prepends declarations so both the fragments and the fixed code can use
                // noOfUnderlying and Nsims. Both strings must be integers, or Convert.ToInt32
                // throws and the catch below logs and rethrows. Because init_Expression is
                // reassigned, its counted length in the error mapping includes these two added
                // lines.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + Environment.NewLine +
                 "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + Environment.NewLine + init_Expression;

                // Opens the namespace, the class HestonMonteCarloClassQE and its fields, then
                // starts the entry method HestonMonteCarlo and its try block. The arguments arrive
                // from ThreadPoolCallback as: args0 seed, args1 spots, args2 rates, args3 dividend
                // yields, args5 correlations, args6 start day, args7 total tenor, args8 Heston
                // parameters. startDay and tenor are class fields, so discounted and the fragments
                // can read the current day. The Box-Muller caches are fields too, so a cached
                // normal carries across days and paths within one instance.
                String expression_2 = @" 
            using System;     
            using System.Runtime.CompilerServices;
            namespace HestonMonteCarloNamespace
            {
                class HestonMonteCarloClassQE
                      {
             //############################################################################# Global Variables ###################################################################################
                           public double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers    
                           public double boxMullerN2cachedVol = 0;                                             // used to cache the BoxMuller's random Vols
                           public readonly double twoPi =   2 * System.Math.PI;                                // set value of PI
                           public int startDay = 1;                                                            // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump=false;
                           readonly int[] loopArr = { 1, -1 };
                           public string HestonMonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7, string args8)
                               {
                                    try
                                        {
                                        
                                          int seed = Convert.ToInt32(args0);
                                          startDay = Convert.ToInt32(args6);
                                          int totalTenor = Convert.ToInt32(args7);

";

                // The fixed header goes first so that seed, startDay and totalTenor are already
                // parsed when the init fragment runs.
                sb.AppendLine(expression_2);
                // The init fragment runs once per valuation, inside the try block and before any
                // path is simulated. It must declare dayBasis, since the next block divides by it,
                // and it can set any variables the path and payoff fragments use.
                sb.AppendLine(init_Expression);

                // Parses per-asset spots, rates and dividend yields, and reads five Heston numbers
                // per asset from args8. The correlations are read as the upper triangle in row
                // order, n(n-1)/2 values; for three assets that is c01, c02, c12. The block builds
                // the 2n x 2n correlation matrix and its Cholesky factor once per valuation, and
                // sets dTenor to one day as a year fraction (1/365 for a dayBasis of 365). rnd is
                // seeded with the absolute seed, or a fresh seed when it is 0; rndUniform uses
                // seed + 2. Each path restarts from the initial spots and starting variances.
                String expression_3 = @"
                                         //  DECLARATIONS

                string[] spots = args1.Split(',');
                double[] initSpot_list = new double[noOfUnderlying];
                //string[] vols = args4.Split(',');
                //double[] vol_list = new double[noOfUnderlying];
                double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                string[] rates = args2.Split(',');
                double[] rateList = new double[noOfUnderlying];
                string[] dividendYields = args3.Split(',');
                double[] dividendYield_list = new double[noOfUnderlying];
                double[,] HestonParameters = new double[noOfUnderlying, 5];



                for (int i = 0; i < noOfUnderlying; i++)
                {
                    initSpot_list[i] = Convert.ToDouble(spots[i]);
                    //vol_list[i] = Convert.ToDouble(vols[i]);
                    for (int j = 0; j < 5; j++)
                    {
                        HestonParameters[i, j] = Convert.ToDouble(args8.Split(',')[5 * i + j]);
                    }
                    rateList[i] = Convert.ToDouble(rates[i]);
                    dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                }

                string[] correlations = args5.Split(',');
                double[] correlation_list = new double[correlations.Length];
                for (int i = 0; i < correlation_list.Length; i++)
                {
                    correlation_list[i] = Convert.ToDouble(correlations[i]);
                }

                double dTenor = 1.0 / dayBasis;                                                             // calculate dTenor 
                double[] Drift = new double[noOfUnderlying];                                              // values of DRFIT                                                      
                Random rnd = new Random();
                Random rndVol = new Random();
                Random rndUniform = new Random();
                if (seed == 0)
                {
                    seed = rnd.Next();
                }
                else
                {
                    seed = Math.Abs(seed);                                                                // random object  with seed to generate random numbers 
                }
                double[,] correlationMatrix = new double[2 * noOfUnderlying, 2 * noOfUnderlying];                 // create a correlation matrix
                double[,] LowerMat = new double[2 * noOfUnderlying, 2 * noOfUnderlying];                          // create a Cholesky matrix  
                double premium = 0;
                double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                double[] epsilon_arr = new double[2*noOfUnderlying];                                        // to hold values of epsilon for randomnumbers
                double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                double[] spot_variance = new double[noOfUnderlying];                                           // create and array to hold variance
                //double[][] SpotNVariance = new double[noOfUnderlying][];

                correlationMatrix = getHestonCorrelationMatrix(correlation_list, noOfUnderlying, HestonParameters);
                CholeskyDecomp(correlationMatrix, ref LowerMat, noOfUnderlying);
                //double[,] GaussRandom;
                //double[,] GaussRandomVol;
                double[,] GaussRandomUniform;
                double[,] GaussRandom;
                GaussRandom = new double[2 * noOfUnderlying, totalTenor + 1];
                double sqrtDtenor = Math.Sqrt(dTenor);
                double z = 0;
                //double uniform = 0;
                double factor = 0;
                double sqrtTenor = Math.Sqrt((totalTenor - startDay + 1) * dTenor);
                //              double totalSquaredPayoff = 0;                                                            // SE

                //    //##################################################################### GaussRandom Array to store the epsilon  ######################################################################

                //GaussRandom = new double[2 * noOfUnderlying, totalTenor + 1];                                                  // final value of epsilon in equation
                //GaussRandomVol = new double[ noOfUnderlying, totalTenor + 1];
                GaussRandomUniform = new double[noOfUnderlying, totalTenor + 1];


                //####################################################################################################################################################################################
                rnd = new Random(seed);               
                rndUniform = new Random(seed + 2);
                int loop = 1;

                                           
                for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                     // start of simulation loop
                {
                    initSpot_list.CopyTo(spot_sim, 0);                                                              // inititalize the spot_sim
                    loop = loopArr[ithSim % 2];   
                    for (int varianceCount = 0; varianceCount < noOfUnderlying; varianceCount++)
                    {
                        spot_variance[varianceCount] = HestonParameters[varianceCount, 3];
                    }                                                        
                    
                    
                    for (tenor = startDay; tenor <= totalTenor; ++tenor)                                     // start of tenor loop             
                    {
                        for (int i = 0; i < 2 * noOfUnderlying; ++i)                                  // A path function i.e. sample stock price for each share in the basket
                        {
                            if (loop > 0)
                            {
                                if (boxMullerN2cached == 0)
                                {
                                    z = twoPi * rnd.NextDouble();
                                    factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                    epsilon_arr[i] = factor * Math.Cos(z);
                                    boxMullerN2cached = factor * Math.Sin(z);
                                }
                                else
                                {
                                    epsilon_arr[i] = boxMullerN2cached;
                                    boxMullerN2cached = 0;
                                }
                                GaussRandom[i, tenor] = 0;              // set GAUSSRANDOM AS 0 for each share
                                for (int j = 0; j <= i; ++j)
                                {
                                    GaussRandom[i, tenor] += LowerMat[i, j] * epsilon_arr[j];       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                }
                            }
                        }

                        for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)
                        {
                            if (loop > 0)
                            {
                                GaussRandomUniform[iSpot, tenor] = rndUniform.NextDouble();
                            }
                            StockAndVarianceEachTimeStep(HestonParameters, ref spot_sim, ref spot_variance, dTenor, rateList[iSpot], dividendYield_list[iSpot], GaussRandom[iSpot, tenor] * loop, GaussRandom[noOfUnderlying + iSpot, tenor] * loop, (GaussRandomUniform[iSpot, tenor] - 0.5) * loop + 0.5, iSpot);

                        }

                        // End iSpot Loop
                        

                                                                                                                                              // PATH EXP";
                // Paths come in antithetic pairs. Even-numbered paths (loop = 1) draw fresh values
                // and store them per day. Odd-numbered paths (loop = -1) reuse the stored values
                // with the normals negated and the uniform reflected: (u - 0.5) x -1 + 0.5 = 1 -
                // u, so 0.3 becomes 0.7. Box-Muller produces two normals per pair of draws and
                // caches the second in a field. Normals are correlated through the Cholesky
                // factor, row i summing LowerMat[i, j] x epsilon[j] for j <= i. With an odd Nsims,
                // the last path has no partner.
                sb.AppendLine(expression_3);
                // The path fragment runs at the end of every simulated day, after all assets have
                // been stepped, and can read tenor, spot_sim and spot_variance. Each step call
                // receives the asset's normal from the first block as GaussRandomVol, its normal
                // at index n + asset as GaussRandom for the stock, and the day's uniform. It
                // overwrites that asset's spot and variance in place. The price is multiplied by
                // exp((r - q - (v + v')/4)dt + (rho/sigma)((v' - v) - kappa theta dt + kappa dt (v
                // + v')/2) + sqrt((1 - rho^2)(v + v')dt/2) Zs).
                sb.AppendLine(path_Expression);

                // Closes the day loop, so the payoff fragment that follows runs once per path,
                // after its final day. By then the for loop has left the tenor field at totalTenor
                // + 1, which is the value the payoff fragment sees.
                sb.AppendLine(@"                     
                       
                 
                        //System.IO.File.AppendAllText(""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", tenor.ToString() +""*"" + spot_sim[0].ToString() + "","");
                                    
                        }                                        
                                //PAYOFF Expression            ");

                // The payoff fragment must leave the path's value in premium, which expression_5
                // adds to totalPayoff. discounted multiplies by exp(-rate x (tenor - startDay + 1)
                // / dayBasis); for example, 100 at tenor 365 with startDay 1, rate 0.05 and
                // dayBasis 365 gives about 95.12. getWorstPerforming and getBestPerforming return
                // the index of the lowest or highest spot_sim / initSpot ratio, taking the first
                // on ties. checkMemoryEffect sets a flag to 1 for each of the first basketSize
                // assets at or above KOBarrierPerc percent of its initial spot, and never clears
                // flags.
                sb.AppendLine(payoff_Expression);

                // Adds each path's premium to totalPayoff, closes the path loop and returns the
                // average over Nsims as text. Any exception inside the generated method is
                // returned as "ERROR : " plus the exception text rather than thrown, so callers
                // see it only when parsing the result fails.
                String expression_5 = @"      
                                                    //System.IO.File.AppendAllText( ""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", ""~"");
                                                    totalPayoff += premium;


                                                   // System.IO.File.AppendAllText( ""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", ""Start Day ~"" + startDay.ToString());
                                                }                                                                                             //  End tenor loop  
                                         return (totalPayoff/Nsims).ToString();
                                        
                                    }                                                                                                // average of all payoffs
                                        catch(Exception e)
                                        {  
                                           return ""ERROR : "" +System.Environment.NewLine + e.ToString();
                                        }
                     }                                                                                                                  // end of MonteCarloFunction

";
                // With expression_5 appended, the generated method is complete; the helper methods
                // follow inside the same class.
                sb.AppendLine(expression_5);

                // getHestonCorrelationMatrix builds a 2n x 2n matrix with 1 on the diagonal. The
                // block of rows and columns 0..n-1 gets rho_i rho_j c_ij, the off-diagonal block
                // gets c_ij times the row asset's rho, and the block n..2n-1 gets c_ij. Example
                // with two assets, c01 = 0.5, rho0 = -0.7, rho1 = -0.6: [0,1] is 0.21, [0,2] is
                // -0.7, [0,3] is -0.35, [1,2] is -0.3, [1,3] is -0.6 and [2,3] is 0.5. The lower
                // triangle mirrors these values.
                string main_ending = GMCFunctions;

                // CholeskyDecomp fills LowerMat row by row using only entries already computed.
                // Diagonal entries are sqrt(a_ii - sum of L_ij^2) and off-diagonal entries are
                // (a_ik - sum of L_ij L_kj) / L_kk; entries above the diagonal stay zero. The
                // matrix must be positive definite, or a negative square root yields NaN that
                // spreads into every path. NormalCDFInverse maps a probability to a standard
                // normal value through RationalApproximation, negating for p below 0.5; p = 0.5
                // gives about 0 and p = 0.975 about 1.96.
                main_ending = main_ending + @"
                        } // end of class
           } // end of namespace";

                // StockAndVarianceEachTimeStep advances one asset by one day. It computes the
                // conditional mean m of the next variance and psy, that variance's spread divided
                // by m^2. For psy < 1.5 the new variance is a(b + Z)^2 with Z =
                // NormalCDFInverse(u); for psy = 0.5, b^2 = 6.464 and a = m / 7.464. Otherwise the
                // new variance is 0 when u <= p = (psy - 1)/(psy + 1), and ln((1 - p)/(1 - u)) m /
                // (1 - p) above that. For psy = 2, p = 1/3, so u = 0.8 gives about 1.81m. kappa
                // and sigma must be non-zero, since both divide.
                sb.AppendLine(main_ending);




                // Compiles the assembled text as one source. Compile errors report positions
                // within this whole text, which the code below maps back to the fragment they fall
                // in.
                CompilerResults res = provider.CompileAssemblyFromSource(cp, sb.ToString());

                // Logs the full assembled source before the results are checked, so flagged or
                // failing fragments are logged as well.
                if (compilerLog)
                {
                    writeDebugLog("#################################################################");
                    writeDebugLog("####################### COMPILER LOG ###########################");
                    writeDebugLog(sb.ToString());
                    writeDebugLog("#################################################################");
                }
                // A flagged fragment discards the compile result even when it compiled without
                // errors.
                if (Unsafe_Code == false)
                {
                    if (res.Errors.HasErrors)
                    {
                        foreach (CompilerError CompErr in res.Errors)
                        {
                            string line = "";

                            // Maps each error to the init, path or payoff fragment by summing the
                            // counted lengths of the preceding pieces. An error in the init range
                            // is reported relative to where that fragment starts, less a further
                            // fixed offset of four.
                            if (CompErr.Line > CountLinesInString(expression_2) && CompErr.Line <= CountLinesInString(expression_2) + CountLinesInString(init_Expression))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " +
                                                (CompErr.Line - CountLinesInString(expression_2) - 4).ToString() + " ------------------------------------ \n\n");
                                line = DateTime.Now.ToString() + "\tInit Expression\tLine number " + (CompErr.Line - CountLinesInString(expression_2) - 4).ToString() +
                                    ", Error Number: " + CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;

                            }
                            else if ((CompErr.Line > (CountLinesInString(expression_2) + CountLinesInString(init_Expression)) && (CompErr.Line <= (CountLinesInString(expression_2) + CountLinesInString(init_Expression) + CountLinesInString(expression_3) + CountLinesInString(path_Expression)))))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (CompErr.Line - (CountLinesInString(expression_2) + CountLinesInString(init_Expression) + CountLinesInString(expression_3))).ToString() + " ------------------------------------- \n\n");
                                line = DateTime.Now.ToString() + "\tPath Expression\tLine number " + (CompErr.Line - (CountLinesInString(expression_2) + CountLinesInString(init_Expression) + CountLinesInString(expression_3))).ToString() + ", Error Number: " + CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;

                            }
                            else
                            {
                                // Any error outside the init and path ranges is reported as a
                                // payoff error, including one in the fixed header or in the helper
                                // functions.
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (CompErr.Line - (CountLinesInString(expression_2) + CountLinesInString(init_Expression) + CountLinesInString(expression_3) + CountLinesInString(path_Expression) + CountLinesInString(expression_5) + 1)).ToString() + " ------------------------------------- \n\n");
                                line = DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (CompErr.Line - (CountLinesInString(expression_2) + CountLinesInString(init_Expression) + CountLinesInString(expression_3) + CountLinesInString(path_Expression) + CountLinesInString(expression_5) + 1)).ToString() + ", Error Number: " + CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;

                            }
                            // Each error is appended to _finalResult, which getHestonPricingForGMC
                            // returns or extends when this method yields null.
                            _finalResult = _finalResult + "\n\n ERROR " + line;
                            writeDebugLog(_finalResult);
                        }
                        // null tells both callers that no usable assembly exists.
                        return null;
                    }
                    else
                    {
                        writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        return res;
                    }

                }
                else
                {
                    _finalResult = _finalResult + "\n\n  ERROR " + System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");

                    return null;
                }
            }
            catch (Exception ex)
            {
                // The stack trace is logged before rethrowing because throw ex restarts the trace
                // at this method.
                writeDebugLog(ex.StackTrace);
                writeDebugLog(ex.Message);
                throw (ex);

            }
        }
        #endregion SupportFunctions

        #region Helper Functions
        /// <summary>
        /// Counts '\n' characters plus one. "a\nb" gives 2, an empty string gives 1, and a text
        /// ending in a newline counts one line more than it visibly has.
        /// </summary>
        private int CountLinesInString(string s)
        {
            int count = 1;
            int start = 0;
            while ((start = s.IndexOf('\n', start)) != -1)
            {
                count++;
                start++;
            }
            return count;
        }
        /// <summary>
        /// Returns true when any argument is null or only whitespace, and false for an empty
        /// argument list. Callers use it to return error text before compiling.
        /// </summary>
        private bool checkIsBlank(params string[] list)
        {
            try
            {
                foreach (object o in list)
                {
                    if (o != null)
                    {
                        if (o.ToString().Trim().Equals(string.Empty))
                            return true;
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                writeDebugLog("checkIsBlank " + ex.Message);
                writeDebugLog(ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Holds one value per run, boxed when passed to QueueUserWorkItem. ThreadPoolCallback
        /// passes the fields to HestonMonteCarlo in the order hash, spot, rate, dividend,
        /// volatility, correlation, start day, tenor, Heston parameters, so a field must be set
        /// before queueing to reach the run. _hashStr carries the seed text.
        /// </summary>
        private struct threadArgs
        {
            public string _hashStr;
            public string _initialSpot;
            public string _rate;
            public string _dividendYield;
            public string _volatility;
            public string _correlation;
            public string _totalTenor;
            public string _startDay;
            public string _HestonParams;
        };
        #endregion Helper Functions

        /// <summary>
        /// Wraps one run: the compiled results, the event to signal and the premium text, which
        /// stays "0" until the run finishes.
        /// </summary>
        private class HestonThreads
        {
            public CompilerResults _res;
            public ManualResetEvent _doneEvent;
            public string _premium;

            public HestonThreads(CompilerResults res, ManualResetEvent doneEvent)
            {
                _res = res;
                _doneEvent = doneEvent;
                _premium = "0";
            }

            public void ThreadPoolCallback(Object tha)
            {
                // Raises the priority of the pool thread running this callback.
                Thread.CurrentThread.Priority = ThreadPriority.Highest;
                threadArgs _threadArg = (threadArgs)tha;
                // A fresh instance per run keeps the class fields (Box-Muller caches, startDay,
                // tenor) separate, so runs sharing one assembly can execute at the same time.
                object dynomicAss = _res.CompiledAssembly.CreateInstance("HestonMonteCarloNamespace.HestonMonteCarloClassQE");
                MethodInfo dynomicMethod = dynomicAss.GetType().GetMethod("HestonMonteCarlo");
                object[] param = { _threadArg._hashStr, _threadArg._initialSpot, _threadArg._rate, _threadArg._dividendYield, _threadArg._volatility,
                                    _threadArg._correlation, _threadArg._startDay, _threadArg._totalTenor, _threadArg._HestonParams};
                // Stores the returned text before signalling: either the average payoff or "ERROR
                // : " followed by the exception text.
                _premium = dynomicMethod.Invoke(dynomicAss, param).ToString();
                // Set is called only after _premium is written, so a caller returning from WaitOne
                // reads the finished value.
                _doneEvent.Set();
            }
        }
        #endregion OldCode
    }
}

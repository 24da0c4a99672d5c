/*
 * Prices user-written payoffs by Monte Carlo over simulated paths in which each underlying's
 * variance follows its own mean-reverting process. Per-asset parameters come from
 * DatabaseFunctions, and getSpotTreeForHeston turns them into one shared spot cube. The caller's
 * init, path and payoff C# fragments are compiled into an in-memory class whose generated loop
 * reads that cube and averages the payoff. getHestonPricingForGMCCube compiles once per
 * two-dimensional scenario grid and invokes the compiled method by reflection for every grid
 * point. SolveForUsingHeston compiles three bumped variants per Newton iteration, prices them on
 * the thread pool, and backs out the input that matches a target premium. The cube must be built
 * before the compiled method runs, and most failures come back as sentinel strings such as "", "0"
 * or an ERROR text rather than as exceptions.
 */
using System;
using System.Linq;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Threading;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Exposes the class to COM with an automatically generated dual interface, so its public
    /// methods, including the two pricing entry points, can be called from COM clients as well as
    /// from .NET.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]

    public class HestonMonteCarloCube
    {
        /// <summary>
        /// Bundles the inputs for one run of the compiled HestonMonteCarlo method. The string
        /// fields are passed unparsed, in the order the generated signature expects, and the
        /// compiled code splits and converts them itself.
        /// </summary>
        public struct threadArgs
        {
            /// <summary>
            /// Passed as the generated method's first argument, which it parses into an int named
            /// seed. The grid pricer fills it with the start day when seeded and with "0"
            /// otherwise; the back-solver fills it with "1".
            /// </summary>
            public string _hashStr;
            /// <summary>
            /// Comma-separated initial spots, one per underlying; the generated code reads the
            /// first noOfUnderlying entries.
            /// </summary>
            public string _initialSpot;
            /// <summary>
            /// Comma-separated rates, one per underlying, parsed by the generated code in the same
            /// positions as the spots.
            /// </summary>
            public string _rate;
            public string _dividendYield;
            /// <summary>
            /// Sent as the fifth argument. createHestonThargs leaves it null, while the back-solver
            /// sets all three copies to the same caller string.
            /// </summary>
            public string _volatility;
            /// <summary>
            /// Upper-triangle correlations between underlyings, comma-separated, in the order
            /// getHestonCorrelationMatrix consumes them.
            /// </summary>
            public string _correlation;
            /// <summary>
            /// Last simulated day, inclusive; the generated tenor loop runs from the start day up
            /// to this value.
            /// </summary>
            public string _totalTenor;
            public string _startDay;
            /// <summary>
            /// Five comma-separated values per asset, concatenated asset by asset in the order of
            /// the database lookups.
            /// </summary>
            public string _HestonParams;
            /// <summary>
            /// Simulated spots indexed [simulation, day - 1, underlying]. Arrays are reference
            /// types, so every copy of the struct points at the same cube and all runs read
            /// identical paths.
            /// </summary>
            public double[,,] spotTree;
            /// <summary>
            /// Extra scenario values appended after spotTree when the compiled method is invoked.
            /// Their count must match the extra double parameters compiled into its signature, or
            /// the reflective call throws.
            /// </summary>
            public double[] _dynamicVars;

        }
        /// <summary>
        /// Accumulates error text from compilation failures and blank-input checks.
        /// generateHestonGMCdll only appends to it, so messages from earlier calls on the same
        /// instance remain in it.
        /// </summary>
        string _finalResult;
        /// <summary>
        /// When true, every generated source file is written in full to the debug log after each
        /// compilation.
        /// </summary>
        bool compilerLog = true;
        /// <summary>
        /// Helper methods pasted verbatim into the generated class, so the fragments can call them
        /// directly. discounted uses the instance's current startDay: tenor 180, startDay 1, rate
        /// 0.05 and basis 360 give exp(-0.025), about 0.975. Min and Max return the position of the
        /// extreme entry, not its value, while MinVal and MaxVal return the value. GetIndex returns
        /// 0 on a miss, the same as a match at position 0. The element-wise list methods do nothing
        /// when the lengths differ.
        /// </summary>
        public string GMCFunctions = @"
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


        /// <summary>
        /// Prices a payoff over two-dimensional scenario grids. scenarios holds grids separated by
        /// '~', each written "Name:v1,v2;Name1:w1,w2". For each grid, the two named assignments in
        /// the init expression are rewired to new double parameters, one assembly is compiled and
        /// one spot cube is built. The compiled method is then invoked for every value pair. Each
        /// grid yields "Name Name1:p1,p2,...", with prices ordered first value outer and second
        /// value inner. The grids are joined with '~', and any exception yields an empty string.
        /// </summary>
        public string getHestonPricingForGMCCube(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv, string AssetList, string Method, string FX_Equity, string scenarios)
        {
            try
            {
                // Split always yields at least one element, so an empty scenarios string becomes a
                // single empty grid, which the two-dimension check below then skips.
                string[] Scenarios = scenarios.Split('~');
                int noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);
                string startDayStr = string.Empty;
                int f = 0;
                // Only a seeded run keeps the start day as the seed string. Otherwise "0" is
                // passed, which makes getSpotTreeForHeston draw a random seed.
                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y" )
                {
                    startDayStr = startDay.ToString();
                }
                else {startDayStr ="0";}
                // Concatenates each underlying's database parameters in basket order with commas,
                // producing the flat five-per-asset list the spot tree expects.
                string HestonParams = "";
                DatabaseFunctions db = new DatabaseFunctions();
                // AssetList must hold at least noOfUnderlyings comma-separated names; a shorter
                // list throws here, and the outer handler returns an empty string.
                for (int i = 0; i < noOfUnderlyingsInt; i++)
                {
                    if (i == 0)
                    {
                        // Any FX_Equity value other than exactly "FX" takes the equity lookup.
                        if (FX_Equity == "FX")
                        {
                            HestonParams = db.RetrieveFXHestonParams(Method, AssetList.Split(',')[i]);                            
                        }
                        else
                        {
                            HestonParams = db.RetrieveEquityHestonParams(Method, AssetList.Split(',')[i]);
                        }
                    }
                    else
                    {
                        if (FX_Equity == "FX")
                        {
                            HestonParams = HestonParams + "," + db.RetrieveFXHestonParams(Method, AssetList.Split(',')[i]);
                        }
                        else
                        {
                            HestonParams = HestonParams + "," + db.RetrieveEquityHestonParams(Method, AssetList.Split(',')[i]);
                        }
                    }
                }
                
                List<string> returnVals = new List<string>();
                
                if (Scenarios != null && Scenarios.Length > 0)
                {
                    foreach (string s in Scenarios)
                    {
                        // Each grid must have exactly two ';'-separated dimensions; otherwise
                        // DimList stays null and the grid is skipped with a log line.
                        string[] Dims = s.Split(';');
                        string[] DimList = null;
                        string[] DimList1 = null;
                        string DimName = string.Empty;
                        string DimName1 = string.Empty;
                        if (Dims != null && Dims.Length == 2)
                        {
                            // The text before the first ':' is the variable name and the text
                            // after it is its comma-separated value list. A dimension with no ':'
                            // throws here.
                            DimName = Dims[0].Split(':')[0];
                            DimName1 = Dims[1].Split(':')[0];
                            DimList = Dims[0].Split(':')[1].Split(',');
                            DimList1 = Dims[1].Split(':')[1].Split(',');
                        }

                        // resetEvents and hestonThreads grow in step, so one index identifies a
                        // grid point's event, holder and arguments.
                        List<ManualResetEvent> resetEvents = new List<ManualResetEvent>();
                        List<HestonThreads> hestonThreads = new List<HestonThreads>();
                        List<threadArgs> argsList = new List<threadArgs>();


                        if (DimList != null && DimList1 != null)
                        {
                            // The extra compiled parameters are named i_ plus each variable name,
                            // so Strike becomes i_Strike.
                            string Dim1 = "i_" + DimName;
                            string Dim2 = "i_" + DimName1;
                            string Init = init_Expression;
                            // Updating scenarios in init expressions
                            Init = Regex.Replace(init_Expression, DimName + " = *[0-9]*.[0-9]*", DimName + " = " + Dim1 + ";");
                            // Same rewrite for the second name. The pattern matches the name, "
                            // =", optional spaces, digits, one character of any kind and more
                            // digits, so "Strike = 100;" becomes "Strike = i_Strike;", with the
                            // original ';' consumed and re-added. A name absent from the
                            // expression leaves the expression unchanged.
                            Init = Regex.Replace(Init, DimName1 + " = *[0-9]*.[0-9]*", DimName1 + " = " + Dim2 + ";");
                            // Compiles once per grid, with ",double i_A, double i_B" appended to
                            // the generated signature. A null result means compilation failed or
                            // checkUnsafeCode flagged the fragments.
                            CompilerResults res = generateHestonGMCdll(noOfUnderlyings, simulations, Init, path_Expression, payoff_Expression, "," + "double " + Dim1 + ", double " + Dim2);

                            // create the heston spot tree
                            double[,,] spotTree = getSpotTreeForHeston(startDayStr, initialSpot, rate, dividendYield, "", correlation, startDay, totalTenor, HestonParams, Convert.ToInt32(noOfUnderlyings), Convert.ToInt32(simulations),360);
                            // The cube built just above is shared by every grid point, so all
                            // value pairs are priced on the same simulated paths and their
                            // differences come only from the scenario values.
                            writeDebugLog("Spot generated");
                            foreach (string D in DimList)
                            {
                                foreach (string d in DimList1)
                                {
                                    // The input check runs inside the grid loop. A blank input
                                    // therefore aborts on the first value pair and returns the
                                    // error text instead of any finished grids.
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

                                        _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- HESTON MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                                        return _finalResult;
                                    }
                                    // After a failed compile every pair is skipped here; the
                                    // result-gathering loop below then indexes an empty list, and
                                    // the outer handler returns an empty string.
                                    if (res != null)
                                    {                                     
                                        // The current count is the index that the new event,
                                        // holder and arguments will occupy.
                                        int ithresetEvents = resetEvents.Count;
                                        writeDebugLog("Creating Parameters");

                                        resetEvents.Add(new ManualResetEvent(false));
                                        hestonThreads.Add(new HestonThreads(res, resetEvents[ithresetEvents]));
                                        double[] dynamicVars = new double[2];
                                        dynamicVars[0] = Convert.ToDouble(D);
                                        dynamicVars[1] = Convert.ToDouble(d);
                                        // createHestonThargs copies the two scenario values into
                                        // the arguments, while the spot cube is passed by
                                        // reference.
                                        argsList.Add(hestonThreads[ithresetEvents].createHestonThargs(initialSpot, startDayStr, rate, dividendYield, correlation, startDay, totalTenor, HestonParams, spotTree, dynamicVars));
                                        writeDebugLog("Queued " + ithresetEvents);
                                        // The grid point is priced on the calling thread: a fresh
                                        // instance of the compiled class is created and its
                                        // HestonMonteCarlo method invoked by reflection. The
                                        // holder's event is not signalled on this path; only its
                                        // _premium string is used.
                                        Object o = (Object)res.CompiledAssembly.CreateInstance("HestonMonteCarloNamespace.HestonMonteCarloClassQE");
                                        MethodInfo mi = o.GetType().GetMethod("HestonMonteCarlo");
                                        List<Object> args = new List<Object>();
                                        // Argument order must match the generated signature: seed,
                                        // spots, rates, dividend yields, volatility, correlation,
                                        // start day, total tenor, parameters, spot cube, then the
                                        // scenario values.
                                        args.Add(argsList[ithresetEvents]._hashStr);
                                        args.Add(argsList[ithresetEvents]._initialSpot);
                                        args.Add(argsList[ithresetEvents]._rate);
                                        args.Add(argsList[ithresetEvents]._dividendYield);
                                        args.Add(argsList[ithresetEvents]._volatility);
                                        args.Add(argsList[ithresetEvents]._correlation);
                                        args.Add(argsList[ithresetEvents]._startDay);
                                        args.Add(argsList[ithresetEvents]._totalTenor);
                                        args.Add(argsList[ithresetEvents]._HestonParams);
                                        args.Add(argsList[ithresetEvents].spotTree);
                                        if (dynamicVars != null && dynamicVars.Length > 0)
                                        {
                                            for (int ithDynVar = 0; ithDynVar < dynamicVars.Length; ithDynVar++)
                                            {
                                                writeDebugLog("Input " + ithDynVar.ToString() + " " + dynamicVars[ithDynVar]);
                                                args.Add(dynamicVars[ithDynVar]);
                                            }
                                        }
                                        writeDebugLog("total args " + args.Count );
                                        // The compiled method returns the average payoff as text,
                                        // or an "ERROR : " text when it caught an exception;
                                        // either string is stored as it is.
                                        hestonThreads[ithresetEvents]._premium = mi.Invoke(o, args.ToArray()).ToString();
                                        writeDebugLog(hestonThreads[ithresetEvents]._premium);
                                        // f counts completed invocations for the log; it is reset
                                        // below and reused as the result index.
                                        f++;
                                    }
                                }
                            }
                            // One slot per invocation, filled in the same order the invocations
                            // were made. For grid "K:90,100;B:60,70", slots 0 to 3 hold (90,60),
                            // (90,70), (100,60) and (100,70).
                            double[] res1 = new double[hestonThreads.Count];
                            writeDebugLog("Total calls to HestonMC " + f);
                            writeDebugLog("Threads Started, waiting for computation to complete");
                            writeDebugLog("Computation complete");
                            f = 0;
                            string tempStr = string.Empty;
                            foreach (var D in DimList)
                            {
                                foreach (var d in DimList1)
                                {
                                    // Only the text before the first '~' is converted. An "ERROR :
                                    // " result fails conversion, and the outer handler returns an
                                    // empty string.
                                    res1[f] = Convert.ToDouble(hestonThreads[f]._premium.Split("~".ToCharArray())[0]);
                                    f++;
                                }
                            }
                            // Appends one line per grid, for example "K B:4.1,3.9,5.2,5.0".
                            returnVals.Add(DimName + " " + DimName1 + ":" + String.Join(",", res1));
                        }
                        else
                        {
                            writeDebugLog("Incorrect scenarios passed");
                        }
                    }
                }
                else
                {
                    return "no valid scenarios found";
                }
                // Valid grids are joined with '~' in input order; skipped grids contribute
                // nothing.
                writeDebugLog(String.Join("~", returnVals.ToArray()));
                return String.Join("~", returnVals.ToArray());
            }
            catch (Exception ex)
            {
                // Every exception, including conversion failures and index errors, is logged and
                // collapses to an empty string.
                writeDebugLog(ex.ToString());
                return "";
            }
        }
        /// <summary>
        /// Finds the value of varName in the init expression that makes the priced premium match
        /// targetPremium, using Newton-Raphson with a central-difference slope. Each iteration
        /// compiles three copies with varName set to root + 10, root - 10 and root, and prices them
        /// in parallel against one spot cube. It then moves root by (mid - target) / slope. The
        /// result is the final root as text, or "0" when the variable is not found, inputs are
        /// blank, compilation fails, the slope is not finite or an exception is caught.
        /// </summary>
        public string SolveForUsingHeston(string initExpression, string pathExpression, string payoffExpression, string correlationString, string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor, string basketSize, string solveFor, string targetPremium, string varName, string flatVolYN, string assetList, string solveForRoot, int iterations, int numsim, string Method, string FX_Equity)
        {
            writeDebugLog("BackSolveHEston:: SolveForUsingHeston started.");
            double premiumUp, premiumDown, premiumMid = 0.00;
            string expr1, expr2, expr3;
            int iteration = 0;
            double root = 0.00;
            // Bump size for the central difference, in the units of the solved variable; the slope
            // is (premium at root + 10 minus premium at root - 10) / 20.
            double dx = 10.00;
            // Convergence tolerance on the absolute gap between the mid premium and the target.
            double ERROR = 0.001;
            double INITIALROOT = 0;
            double delta = 0;
            // targetPremium and basketSize are parsed before the try block, so non-numeric values
            // throw to the caller instead of returning "0".
            double premium = System.Convert.ToDouble(targetPremium);
            int basketSizeInt = Convert.ToInt32(basketSize);
            string volatilityUp = "", volatilityDown = "", volatilityMid = "";

            CompilerResults res;

            // A starting root that does not parse falls back to 100.
            if (!Double.TryParse(solveForRoot, out INITIALROOT))
            {
                INITIALROOT = 100;
            }

            PremiumCalculations pc = new PremiumCalculations();
            string HestonParams = "";
            DatabaseFunctions db = new DatabaseFunctions();

            // Builds the same flat five-per-asset parameter list as the grid pricer. This runs
            // outside the try block, so a short asset list or a failing lookup throws to the
            // caller.
            for (int i = 0; i < basketSizeInt; i++)
            {
                if (i == 0)
                {
                    if (FX_Equity == "FX")
                    {
                        HestonParams = db.RetrieveFXHestonParams(Method, assetList.Split(',')[i]);
                    }
                    else
                    {
                        HestonParams = db.RetrieveEquityHestonParams(Method, assetList.Split(',')[i]);
                    }
                }
                else
                {
                    if (FX_Equity == "FX")
                    {
                        HestonParams = HestonParams + "," + db.RetrieveFXHestonParams(Method, assetList.Split(',')[i]);
                    }
                    else
                    {
                        HestonParams = HestonParams + "," + db.RetrieveEquityHestonParams(Method, assetList.Split(',')[i]);
                    }
                }
            }
            writeDebugLog("HestonParams from DB: " + HestonParams);
            // All three volatility strings equal the caller's value and are used only in log
            // lines.
            volatilityUp = volatility;
            volatilityDown = volatility;
            volatilityMid = volatility;

            try
            {
                
                writeDebugLog("SOLVE FOR USING NEWTON RAPHSON[Heston] CALLED");
                // Both branches only log the inputs; a solve for anything other than STRIKE also
                // forces flatVolYN to "Y".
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
                    writeDebugLog("Vol Upper" + volatilityUp);
                    writeDebugLog("Vol Lower" + volatilityDown);
                    writeDebugLog("Vol Mid" + volatilityMid);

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
                    writeDebugLog("Vol Upper " + volatilityUp);
                    writeDebugLog("Vol Lower " + volatilityDown);
                    writeDebugLog("Vol Mid " + volatilityMid);
                }


                if (flatVolYN.Equals(string.Empty))
                {
                    flatVolYN = "Y";
                }
                root = INITIALROOT;
                // Three compiled variants run per iteration: index 0 at root + dx, index 1 at root
                // - dx and index 2 at root.
                int numthreads = 3;
                double[] _outputs = new double[numthreads];
                ManualResetEvent[] doneEvents = new ManualResetEvent[numthreads];
                HestonThreads[] hestonThreads = new HestonThreads[numthreads];
                do
                {
                    iteration++;
                    INITIALROOT = root;
                    writeDebugLog("Iteration " + iteration);
                    // Rewrites the value after "varName =". With varName Strike and root 100, the
                    // three expressions read "Strike = 110;", "Strike = 90;" and "Strike = 100;".
                    expr1 = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (INITIALROOT + dx) + ";");
                    expr2 = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (INITIALROOT - dx) + ";");
                    expr3 = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (INITIALROOT) + ";");
                    // Identical expressions mean the pattern matched nothing, so the variable
                    // cannot be varied and the solve stops with "0".
                    if (expr1 == expr2 || expr2 == expr3 || expr1 == expr3)
                    {
                        writeDebugLog("Unable to find correct var name"); return "0";
                    }
                    // The same inputs are checked on every iteration; any blank one ends the solve
                    // with the error text.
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
                        writeDebugLog("numsim : " + numsim);
                        writeDebugLog("solveFor : " + solveFor);
                        writeDebugLog("assetList : " + assetList);
                        writeDebugLog("solveForRoot : " + solveForRoot);
                        _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                        return _finalResult;

                    }

                    // Compiles the three variants with no extra parameters, so the generated
                    // signature ends at the spot cube.
                    res = generateHestonGMCdll(basketSize, numsim.ToString(), expr1, pathExpression, payoffExpression, "");
                    CompilerResults res1 = generateHestonGMCdll(basketSize, numsim.ToString(), expr2, pathExpression, payoffExpression, "");
                    CompilerResults res2 = generateHestonGMCdll(basketSize, numsim.ToString(), expr3, pathExpression, payoffExpression, "");
                    writeDebugLog("Vol Upper " + volatilityUp);
                    writeDebugLog("Vol Lower " + volatilityDown);
                    writeDebugLog("Vol Mid " + volatilityMid);
                    if (res == null || res2 == null || res1 == null)
                    {
                        writeDebugLog("DLL NOT GENERATED ");
                        return "0";
                    }
                    // The cube is rebuilt every iteration with seed 1 and start day 1, so each
                    // build draws the same random numbers. The three variants and all iterations
                    // therefore see identical paths, and premium differences come only from the
                    // changed variable.
                    double[,,] spotTree = getSpotTreeForHeston("1", spotList, riskFreeRateString, divYieldString, "", correlationString, "1", hardTenor, HestonParams, basketSizeInt, numsim, 360);
                    threadArgs[] argsList = new threadArgs[numthreads];

                    // All three argument copies share the same inputs and the same cube reference;
                    // _dynamicVars stays null, so no extra arguments are passed.
                    for (int i = 0; i < numthreads; i++)
                    {
                        argsList[i]._initialSpot = spotList;
                        argsList[i]._hashStr = "1";
                        argsList[i]._rate = riskFreeRateString;
                        argsList[i]._dividendYield = divYieldString;
                        argsList[i]._correlation = correlationString;
                        argsList[i]._startDay = "1";
                        argsList[i]._totalTenor = hardTenor;
                        argsList[i]._HestonParams = HestonParams;
                        argsList[i].spotTree = spotTree;
                    }

                    doneEvents[0] = new ManualResetEvent(false);
                    hestonThreads[0] = new HestonThreads(res, doneEvents[0]);


                    // Every variant gets the caller's volatility string unchanged; only the
                    // compiled assembly differs between them.
                    argsList[0]._volatility = volatility;
                    argsList[1]._volatility = volatility;
                    argsList[2]._volatility = volatility;

                    writeDebugLog("Vol Upper " + volatilityUp);
                    writeDebugLog("Vol Lower " + volatilityDown);
                    writeDebugLog("Vol Mid " + volatilityMid);


                    // Each variant is queued as soon as its holder exists. ThreadPoolCallback
                    // receives a boxed copy of its threadArgs, stores the premium text and signals
                    // its event.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(hestonThreads[0].ThreadPoolCallback), argsList[0]);

                    doneEvents[1] = new ManualResetEvent(false);
                    hestonThreads[1] = new HestonThreads(res1, doneEvents[1]);
                    
                    ThreadPool.QueueUserWorkItem(new WaitCallback(hestonThreads[1].ThreadPoolCallback), argsList[1]);

                    doneEvents[2] = new ManualResetEvent(false);
                    hestonThreads[2] = new HestonThreads(res2, doneEvents[2]);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(hestonThreads[2].ThreadPoolCallback), argsList[2]);
                    // Blocks until all three callbacks have signalled, so _premium is read only
                    // after each worker has written it.
                    foreach (var doneEvent in doneEvents)
                    {
                        doneEvent.WaitOne();
                    }

                    for (int k = 0; k < numthreads; k++)
                    {

                        // Conversion throws if a worker returned an "ERROR : " text, which ends
                        // the solve with "0" through the catch block.
                        _outputs[k] = Convert.ToDouble(hestonThreads[k]._premium);

                    }
                    premiumUp = Convert.ToDouble(_outputs[0]);
                    premiumDown = Convert.ToDouble(_outputs[1]);
                    premiumMid = Convert.ToDouble(_outputs[2]);

                    writeDebugLog("Premium Upper " + premiumUp);
                    writeDebugLog("Premium Lower " + premiumDown);
                    writeDebugLog("Premium Mid " + premiumMid);

                    // Central difference: with dx 10, premiums of 5.2 at root + 10 and 4.8 at root
                    // - 10 give delta (5.2 - 4.8) / 20 = 0.02.
                    delta = (premiumUp - premiumDown) / (2 * dx);

                    // Newton step from the unbumped premium. Continuing the example with root 100,
                    // mid premium 5.0 and target 4.9, root becomes 100 - (5.0 - 4.9) / 0.02 = 95.
                    root = INITIALROOT - (premiumMid - premium) / delta;
                    writeDebugLog("Delta " + delta);
                    writeDebugLog("new root  " + root);
                    // Only delta is tested, after root has already been updated; an infinite or
                    // NaN slope ends the solve with "0".
                    if (double.IsInfinity(delta) || double.IsNaN(delta) || double.IsNegativeInfinity(delta) || double.IsPositiveInfinity(delta))
                    {
                        writeDebugLog("Unable to backsolve");
                        return "0";
                    }


                } while (Math.Abs(premiumMid - premium) > ERROR && iteration <= iterations);
                // The loop runs while the mid premium misses the target by more than 0.001 and the
                // pass count is at most iterations, so up to iterations + 1 passes run. This log
                // also fires when convergence happens on the last allowed pass.
                if (iteration >= iterations)
                {
                    writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                }
                // The returned root is the one computed after the last priced mid point, one
                // Newton step beyond the value whose premium met the tolerance.
                writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root);
                return root.ToString();
    }
            catch (Exception ex)
            {
                // Any exception inside the loop, including a failed premium conversion, returns
                // "0".
                writeDebugLog("BACK SOLVE FAILED  ");
                writeDebugLog("REASON " + ex.Message);
                writeDebugLog("REASON " + ex.StackTrace);
                return "0";
            }

}


        /// <summary>
        /// Returns true when any of the three expressions contains the text "System.IO", "File" or
        /// "Console." anywhere, case-sensitively, or the whole word while, goto or foreach. A true
        /// result makes generateHestonGMCdll return null. The first three are plain substring
        /// tests, so an identifier such as Profile also matches "File".
        /// </summary>
        private  bool checkUnsafeCode(string init_Expression, string path_Expression, string payoff_Expression)
        {
            if ((init_Expression.Contains("System.IO") || path_Expression.Contains("System.IO") || payoff_Expression.Contains("System.IO"))) {
               return true ;
            }
            else if ((init_Expression.Contains("File") || path_Expression.Contains("File") || payoff_Expression.Contains("File"))) {
                    return true;
            }
            else if ((init_Expression.Contains("Console.") || path_Expression.Contains("Console.") || payoff_Expression.Contains("Console."))) {
                    return true;
            }
            else if ((Regex.IsMatch(init_Expression, @"\bwhile\b") || Regex.IsMatch(path_Expression,@"\bwhile\b") || Regex.IsMatch(payoff_Expression, @"\bwhile\b"))) {
                    return true; 
            }
            else if ((Regex.IsMatch(init_Expression, @"\bgoto\b") || Regex.IsMatch(path_Expression, @"\bgoto\b") || Regex.IsMatch(payoff_Expression,@"\bgoto\b")))                 {
                    return true;
            }
            else if ((Regex.IsMatch(init_Expression, @"\bforeach\b") || Regex.IsMatch(path_Expression, @"\bforeach\b") || Regex.IsMatch(payoff_Expression, @"\bforeach\b")))                {
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Generates C# source for the class HestonMonteCarloClassQE around the caller's fragments,
        /// compiles it in memory and returns the result. It returns null on compile errors, flagged
        /// content or an exception. The source runs in this order: header and signature, init
        /// fragment, declarations and loop openings, path fragment inside the tenor loop, payoff
        /// fragment inside the simulation loop, accumulation and return, then the GMCFunctions
        /// helpers. dynamicVariables is pasted after the spotTree parameter, so it must begin with
        /// a comma.
        /// </summary>
        private CompilerResults generateHestonGMCdll(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string dynamicVariables="")
        {
            try
            {
                // The compiler gets the framework references listed below, so the fragments can
                // use types from those assemblies.
                ICodeCompiler comp = (new CSharpCodeProvider()).CreateCompiler();
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                cp.GenerateInMemory = true;
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                cp.CompilerOptions = "/optimize";
                StringBuilder strExpr = new StringBuilder();
                // The content check runs first, but compilation still happens; the flag only
                // decides later whether the result is returned.
                bool flag = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);
                // Prefixes the init fragment with int declarations of noOfUnderlying and Nsims,
                // for example 2 and 10000, which the generated loops use. These two lines count as
                // part of the init section when error lines are mapped.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings) + ";" + Environment.NewLine + "int Nsims =" + Convert.ToInt32(simulations) + ";" + Environment.NewLine + init_Expression;

                // Header of the generated class. startDay and tenor are instance fields, so
                // discounted and the fragments read the loop's current day, and each concurrent
                // run needs its own instance. The method parses args0 as the seed, args6 as the
                // start day and args7 as the last day before the init fragment runs.
                string str = @" 
            using System;     
            using System.Runtime.CompilerServices;
            namespace HestonMonteCarloNamespace
            {
                class HestonMonteCarloClassQE
                      {
             //############################################################################# Global Variables ###################################################################################
                           public int startDay = 1;                                                            // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump=false;
                           readonly int[] loopArr = { 1, -1 };
                           public string HestonMonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7, string args8,double[,,] spotTree" + dynamicVariables + @")
                               {
                                    try
                                        {
                                        
                                          int seed = Convert.ToInt32(args0);
                                          startDay = Convert.ToInt32(args6);
                                          int totalTenor = Convert.ToInt32(args7);

";
                strExpr.AppendLine(str);
                strExpr.AppendLine(init_Expression);
                // Opens the loops. Each simulation walks days startDay to totalTenor and copies
                // that day's spots from spotTree[sim, day - 1, asset] into spot_sim before the
                // path fragment runs. Variables declared by the init fragment sit outside the
                // loops, so their values carry over between simulations unless a fragment resets
                // them. Lists shorter than noOfUnderlying throw inside the generated try and
                // produce the ERROR text.
                String str6 = @"
                                         //  DECLARATIONS

                string[] spots = args1.Split(',');
                double[] initSpot_list = new double[noOfUnderlying];
                double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                string[] rates = args2.Split(',');
                double[] rateList = new double[noOfUnderlying];
                string[] dividendYields = args3.Split(',');
                double[] dividendYield_list = new double[noOfUnderlying];
                double[,] HestonParameters = new double[noOfUnderlying, 5];



                for (int i = 0; i < noOfUnderlying; i++)
                {
                    initSpot_list[i] = Convert.ToDouble(spots[i]);
                    rateList[i] = Convert.ToDouble(rates[i]);
                    dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                }

                double premium = 0;
                double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                //####################################################################################################################################################################################
                int loop = 1;                      
                for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                               // start of simulation loop
                {
                    for (tenor = startDay; tenor <= totalTenor; ++tenor)                                     // start of tenor loop             
                    {
                        for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)
                        {
                           spot_sim[iSpot]=spotTree[ithSim,tenor-1,iSpot];
                        }
                                                                                                                                              // PATH EXP";
                strExpr.AppendLine(str6);
                strExpr.AppendLine(path_Expression);

                // Closes the tenor loop, so the payoff fragment runs once per simulation after the
                // last day and must leave its result in premium.
                strExpr.AppendLine(@"
                     
                                                            
                    }                                        
                                //PAYOFF Expression            ");
                strExpr.AppendLine(payoff_Expression);
                // Adds the simulation's premium and returns the mean over Nsims as text: totals of
                // 52000 over 10000 simulations return "5.2". premium is not reset between
                // simulations, and exceptions become "ERROR : " plus the exception text instead of
                // propagating.
                String str7 = @"      
                                                    totalPayoff += premium;

                }                                                                                             //  End tenor loop  
               return (totalPayoff/Nsims).ToString();
              
                }                                                                                                // average of all payoffs
              catch(Exception e)
              {  
                 return ""ERROR : "" +System.Environment.NewLine + e.ToString();
              }
            }                                                                                                                  // end of MonteCarloFunction
";

                strExpr.AppendLine(str7);
                // The helper library and the closing braces of the class and namespace follow the
                // method.
                String str8 = GMCFunctions;
                str8 = str8 + @"
                        } // end of class
           } // end of namespace";
                strExpr.AppendLine(str8);
                CompilerResults res = comp.CompileAssemblyFromSource(cp, strExpr.ToString());
                if (compilerLog)
                {
                    writeDebugLog("#################################################################");
                    writeDebugLog("####################### COMPILER LOG ###########################");
                    writeDebugLog(strExpr.ToString());
                    writeDebugLog("#################################################################");
                }
                // Compiler errors are reported only when the content check passed; with flagged
                // content the errors are ignored and the flagged-content message is recorded
                // instead.
                if (!flag)
                {

                    if (res.Errors.HasErrors)
                    {
                        string str1;

                        foreach (CompilerError ee in res.Errors)
                        {
                            str1 = "";
                            // Maps the compiler's line number to a section by summing the line
                            // counts of the generated pieces in order. A line inside init or
                            // inside the declaration block plus path is reported as such; any
                            // other line, including header lines, is reported as payoff.
                            if ((ee.Line > CountLinesInString(str)) && ee.Line <= CountLinesInString(str) + CountLinesInString(init_Expression))
                            {

                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + ((ee.Line - CountLinesInString(str)) - 4) + " ------------------------------------ \n\n");
                                str1 = DateTime.Now.ToString() + "\tInit Expression\tLine number " + (ee.Line - CountLinesInString(str) - 4) + ", Error Number: " + ee.ErrorNumber + ", '" + ee.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if ((ee.Line > (CountLinesInString(str) + CountLinesInString(init_Expression)) && ee.Line <= (CountLinesInString(str) + CountLinesInString(init_Expression) + CountLinesInString(str6) + CountLinesInString(path_Expression))))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (ee.Line - (CountLinesInString(str) + CountLinesInString(init_Expression) + CountLinesInString(str6))) + " ------------------------------------- \n\n");
                                str1 = DateTime.Now.ToString() + "\tPath Expression\tLine number " + (ee.Line - (CountLinesInString(str) + CountLinesInString(init_Expression) + CountLinesInString(str6))) + ", Error Number: " + ee.ErrorNumber + ", '" + ee.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else
                            {
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (ee.Line - (CountLinesInString(str) + CountLinesInString(init_Expression) + CountLinesInString(str6) + CountLinesInString(path_Expression) + CountLinesInString(str7) + 1)) + " ------------------------------------- \n\n");
                                str1 = DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (ee.Line - (CountLinesInString(str) + CountLinesInString(init_Expression) + CountLinesInString(str6) + CountLinesInString(path_Expression) + CountLinesInString(str7) + 1)) + ", Error Number: " + ee.ErrorNumber + ", '" + ee.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            // Every error is appended to _finalResult, but the method still
                            // returns only null, so callers see just the failure.
                            _finalResult = _finalResult + "\n\n ERROR " + str1;
                        }
                        return null;
                    }
                    writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                    return res;
                }
                // Flagged content discards even a successful compile.
                _finalResult = _finalResult + "\n\n  ERROR " + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                writeDebugLog(DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                return null;
            }
            catch (Exception ex)
            {
                writeDebugLog(ex.StackTrace);
                writeDebugLog(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Holds one compiled variant, the event that signals its completion and the premium text
        /// it produced.
        /// </summary>
        private class HestonThreads
        {
            public CompilerResults _res;
            public ManualResetEvent _doneEvent;
            public String _premium;
            public HestonThreads(CompilerResults res, ManualResetEvent doneEvent)
            {
                _res = res;
                _doneEvent = doneEvent;
                // "0" is the premium a holder reports if it is never run.
                _premium = "0";
            }
            /// <summary>
            /// Thread-pool entry point. It unboxes its threadArgs copy, invokes a fresh instance of
            /// the compiled class with the same argument order as the direct call in the grid
            /// pricer, stores the returned text, and only then signals the event, so a waiter reads
            /// a finished result.
            /// </summary>
            public void ThreadPoolCallback(Object tha)
            {
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
                threadArgs _theadArgs = (threadArgs)tha;

                // A new instance per call keeps the compiled class's startDay and tenor fields
                // separate between concurrent runs.
                Object o = (Object)_res.CompiledAssembly.CreateInstance("HestonMonteCarloNamespace.HestonMonteCarloClassQE");
                MethodInfo mi = o.GetType().GetMethod("HestonMonteCarlo");
                List<Object> args = new List<Object>();
                args.Add(_theadArgs._hashStr);
                args.Add(_theadArgs._initialSpot);
                args.Add(_theadArgs._rate);
                args.Add(_theadArgs._dividendYield);
                args.Add(_theadArgs._volatility);
                args.Add(_theadArgs._correlation);
                args.Add(_theadArgs._startDay);
                args.Add(_theadArgs._totalTenor);
                args.Add(_theadArgs._HestonParams);
                args.Add(_theadArgs.spotTree);
                // Scenario values, when present, follow the spot cube as extra double arguments.
                if (_theadArgs._dynamicVars != null && _theadArgs._dynamicVars.Length > 0)
                {
                    for (int ifor = 0; ifor < _theadArgs._dynamicVars.Length; ifor++)
                    {
                        args.Add(_theadArgs._dynamicVars[ifor]);
                    }
                }
                _premium = mi.Invoke(o, args.ToArray()).ToString();
                    _doneEvent.Set();

            }
            /// <summary>
            /// Builds a threadArgs from the given inputs. The spot cube is stored by reference,
            /// while the scenario values are copied into a new array, so later changes to
            /// dynamiVars do not reach it. _volatility is left null.
            /// </summary>
            public threadArgs createHestonThargs(string initialSpot, string seedStr, string rate, string dividendYield, string correlation, string startDay, string totalTenor, string HestonParams, double[,,] spotTree, double[] dynamiVars)
            {
                try
                {
                    threadArgs _targ;
                    _targ = new threadArgs();
                    _targ._initialSpot = initialSpot;
                    _targ._hashStr = seedStr;
                    _targ._rate = rate;
                    _targ._dividendYield = dividendYield;
                    _targ._correlation = correlation;
                    _targ._startDay = startDay;
                    _targ._totalTenor = totalTenor;
                    _targ._HestonParams = HestonParams;
                    _targ.spotTree = spotTree;
                    if (dynamiVars != null && dynamiVars.Length > 0)
                    {
                        _targ._dynamicVars = new double[dynamiVars.Length];
                        dynamiVars.CopyTo(_targ._dynamicVars, 0);
                    }

                    return _targ;

                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }



        /// <summary>
        /// Advances one underlying by one time step dt, updating spot_sim[iSpot] and
        /// spot_variance[iSpot] in place. It reads parameter columns 0 (mean-reversion speed), 1
        /// (long-run variance), 2 (volatility of variance) and 4 (correlation). The next variance
        /// is drawn from one of two moment-matched distributions, chosen by the ratio M of its
        /// conditional variance to its squared mean. The log-spot step uses the average of the old
        /// and new variance plus a term correlated with the variance change.
        /// </summary>
        public void StockAndVarianceEachTimeStep(double[,] hestonParams, ref double[] spot_sim, ref double[] spot_variance, double dt, double r, double q, double GaussRandomVol, double GaussRandom, double GaussRandomUniform, int iSpot)
        {
            double S = spot_sim[iSpot];
            double V = spot_variance[iSpot];
            double KappaVol = hestonParams[iSpot, 0];
            double Theta = hestonParams[iSpot, 1];
            double Sigma = hestonParams[iSpot, 2];
            double Rho = hestonParams[iSpot, 4];

            double V_next;

            // EXPurTerm is the one-step decay factor shared by the mean and variance terms. With
            // KappaVol 2 and dt 1/360 it is about 0.99446, so V 0.04 and Theta 0.09 give a mean of
            // about 0.04028.
            double EXPurTerm = Math.Exp(-KappaVol * dt);
            // mean of the next variance
            double bal = Theta + (V - Theta) * Math.Exp(-KappaVol * dt);
            // M is the conditional variance of the next variance divided by the squared mean bal;
            // KappaVol must be nonzero and bal positive, since both appear as divisors.
            double M = (V * Sigma * Sigma * EXPurTerm / KappaVol * (1.0 - EXPurTerm)
                + Theta * Sigma * Sigma / (2.0 * KappaVol) * (1.0 - EXPurTerm) * (1.0 - EXPurTerm)) / (bal * bal);
            // psi is real only when M is at most 2. It and b are used only in the M < 1.5 branch,
            // so the larger-M branch does not depend on them.
            double psi = Math.Sqrt(2.0 / M - 1.0 + Math.Sqrt(2.0 / M * (2.0 / M - 1.0)));
            double b = bal / (1.0 + Math.Pow(psi, 2));
            // pp is the probability mass placed at zero variance in the M >= 1.5 branch; M 2 gives
            // pp 1/3.
            double pp = (M - 1.0) / (M + 1.0);

            // Below 1.5 the next variance is a scaled square of a shifted normal. That normal
            // comes from the uniform through the inverse CDF, replacing the passed GaussRandomVol,
            // so the uniform must lie strictly between 0 and 1.
            if (M < 1.5)
            {
                GaussRandomVol = NormalCDFInverse(GaussRandomUniform);
                V_next = b * (psi + GaussRandomVol) * (psi + GaussRandomVol);
            }
            else
            {
                // Otherwise the uniform either lands in the zero mass or is mapped through an
                // exponential tail with mean bal / (1 - pp). For example, pp 0.2, bal 0.04 and
                // uniform 0.6 give ln(0.8 / 0.4) * 0.05, about 0.0347.
                if (GaussRandomUniform <= pp)
                {
                    V_next = 0;
                }
                else
                {
                    V_next = Math.Log((1 - pp) / (1 - GaussRandomUniform)) * (bal / (1 - pp));
                }
            }

            // Temp is the variance increment minus its drift, using the trapezoid average of V and
            // V_next. Scaled by Rho / Sigma, it supplies the part of the stock shock correlated
            // with variance, so Sigma must be nonzero.
            double Temp = V_next - V + (-(KappaVol * Theta * dt) + 0.5 * (V_next + V) * KappaVol * dt);
            double intergration_Z_randStock = Rho / Sigma * Temp;

            // Log-spot step: drift r - q minus half the average variance, plus the correlated
            // term, plus an independent normal scaled by the square root of (1 - Rho^2) times the
            // average variance times dt.
            S = S * Math.Exp((r - q - 0.25 * (V + V_next)) * dt + intergration_Z_randStock + Math.Sqrt(0.5 * (1 - Math.Pow(Rho, 2)) * (V + V_next) * dt) * GaussRandom);

            spot_sim[iSpot] = S;
            spot_variance[iSpot] = V_next;
        }


        /// <summary>
        /// Builds the spot cube that the compiled pricer reads. args0 is the seed, args1 the spots,
        /// args2 the rates, args3 the dividend yields, args5 the upper-triangle correlations, args6
        /// the start day, args7 the last day, and args8 holds five parameters per asset. Every
        /// simulation with an odd index replays the previous simulation's random numbers with
        /// opposite sign, so simulations come in antithetic pairs. Any exception is logged and null
        /// is returned.
        /// </summary>
        private double[,,] getSpotTreeForHeston(string args0,string args1,string args2,string args3,string args4,string args5,string args6,string args7,string args8, int noOfUnderlying,int Nsims,double dayBasis)
        {
            try
            {
                double[,,] spotPriceMat;
                double w = 0;
                double twoPi = 6.283185307179586;
                double uu = 0;
                double radius = 0;
                int[] loopArr = { 1, -1 };

                int hashString = Convert.ToInt32(args0);
                int startDay = Convert.ToInt32(args6);
                int totalTenor = Convert.ToInt32(args7);
                string[] spots = args1.Split(',');
                double[] initSpot_list = new double[noOfUnderlying];
                string[] rates = args2.Split(',');
                double[] rateList = new double[noOfUnderlying];
                string[] dividendYields = args3.Split(',');
                double[] dividendYield_list = new double[noOfUnderlying];
                double[,] HestonParameters = new double[noOfUnderlying,5];
                
                for (int i = 0; i < noOfUnderlying; i++)
                {
                    initSpot_list[i] = Convert.ToDouble(spots[i]);
                    for (int j1 = 0; j1 < 5; j1++)
                    {
                        // Parameters are read in consecutive groups of five, asset i taking
                        // entries 5i to 5i + 4. Column 3 sets each simulation's starting variance;
                        // columns 0, 1, 2 and 4 feed the variance step and the correlation matrix.
                        HestonParameters[i, j1] = Convert.ToDouble(args8.Split(',')[5 * i + j1]);
                    }
                    rateList[i] = Convert.ToDouble(rates[i]);
                    dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                }
                string[] correlations = args5.Split(',');
                double[] correlation_list = new double[correlations.Length];
                for (int i = 0; i < correlations.Length; i++)
                {
                    correlation_list[i] = Convert.ToDouble(correlations[i]);
                }

                // dt is one day as a fraction of the day basis, for example 1/360 when called with
                // 360.
                double dt = 1.0 / dayBasis;

                // unseeded runs pick a random seed
                Random rand = new Random();
                // A seed of 0 means unseeded and takes a seed from an unseeded Random. Any other
                // value is made positive and used directly, so equal seeds reproduce the cube
                // exactly.
                if (hashString == 0)
                {
                    hashString = rand.Next();
                }
                else
                {
                    hashString = Math.Abs(hashString);
                }

                // The 2n by 2n matrix covers n variance-side shocks and n stock shocks; its
                // Cholesky factor turns independent normals into correlated ones.
                double[,] correlationMatrix = getHestonCorrelationMatrix(correlation_list, noOfUnderlying, HestonParameters);
                double[,] LowerMat = new double[2 * noOfUnderlying, 2 * noOfUnderlying];
                double[] Z = new double[2 * noOfUnderlying];
                double[] spot_list = new double[noOfUnderlying];
                double[] variance_list = new double[noOfUnderlying];

                // Cholesky decomposition to correlate the brownian motions of the stock prices and their variances
                CholeskyDecomp(correlationMatrix, ref LowerMat, noOfUnderlying);

                // rv keeps the correlated normals and rv1 the uniforms for each day, so the next,
                // antithetic simulation can replay them.
                double[,] rv = new double[2 * noOfUnderlying, totalTenor + 1];
                double[,] rv1 = new double[noOfUnderlying, totalTenor + 1];
                // Normals and uniforms come from two generators seeded with hashString and
                // hashString + 2, so both streams are reproducible from one seed.
                Random ranArr = new Random(hashString);
                Random ranc = new Random(hashString + 2);
                int antithetic = 1;
                // The cube is sized by totalTenor, so index j - 1 is valid for every simulated
                // day, and days before startDay stay 0.
                spotPriceMat = new double[Nsims, totalTenor, noOfUnderlying];

                for (int ithSim = 0; ithSim < Nsims; ithSim++)
                {
                    // Every simulation restarts from the initial spots and, just below, from the
                    // column-3 starting variances.
                    initSpot_list.CopyTo(spot_list, 0);
                    // every second simulation reuses the previous randoms with opposite sign
                    antithetic = loopArr[ithSim % 2];
                    for (int ithSpot = 0; ithSpot < noOfUnderlying; ithSpot++)
                    {
                        variance_list[ithSpot] = HestonParameters[ithSpot, 3];
                    }
                    for (int j = startDay; j <= totalTenor; j++)
                    {
                        // Fills 2n correlated normals for this day; an antithetic simulation skips
                        // this and reuses the stored values.
                        for (int ithSpot = 0; ithSpot < 2 * noOfUnderlying; ithSpot++)
                        {
                            if (antithetic > 0)
                            {
                                // Box-Muller: two gaussian variates per pair of uniforms
                                if (w == 0)
                                {
                                    // w caches the sine variate for the next draw, so each pair of
                                    // uniforms yields two normals. The cache carries over across
                                    // assets, days and simulations.
                                    uu = twoPi * ranArr.NextDouble();
                                    radius = Math.Sqrt(Math.Log(ranArr.NextDouble()) * -2.0);
                                    Z[ithSpot] = radius * Math.Cos(uu);
                                    w = radius * Math.Sin(uu);
                                }
                                else
                                {
                                    Z[ithSpot] = w;
                                    w = 0;
                                }
                                // Row ithSpot of the lower factor combines only normals 0 to
                                // ithSpot, all of which are already drawn at this point, giving rv
                                // = L * Z.
                                rv[ithSpot, j] = 0;

                                for (int ithlowerCho = 0; ithlowerCho <= ithSpot; ithlowerCho++)
                                {
                                    rv[ithSpot, j] += LowerMat[ithSpot, ithlowerCho] * Z[ithlowerCho];
                                }
                            }
                        }

                        for (int ithSpot = 0; ithSpot < noOfUnderlying; ithSpot++)
                        {
                            if (antithetic > 0)
                            {
                                // One uniform per asset and day drives the variance draw. The
                                // antithetic replay mirrors it to 1 - u through (u - 0.5) * -1 +
                                // 0.5, so 0.3 becomes 0.7.
                                rv1[ithSpot, j] = ranc.NextDouble();
                            }
                            // The first n correlated normals go in as GaussRandomVol and the last
                            // n as GaussRandom, which drives the stock; both are negated in
                            // antithetic simulations. spot_list and variance_list carry each
                            // asset's state from day to day.
                            StockAndVarianceEachTimeStep(HestonParameters, ref spot_list, ref variance_list, dt, rateList[ithSpot], dividendYield_list[ithSpot], rv[ithSpot, j] * antithetic, rv[noOfUnderlying + ithSpot, j] * antithetic, (rv1[ithSpot, j] - 0.5) * antithetic + 0.5, ithSpot);
                            spotPriceMat[ithSim, j - 1, ithSpot] = spot_list[ithSpot];
                        }
                    }
                }
                
                writeDebugLog("Spot tree completed");
                return spotPriceMat;
            }
            catch (Exception ex)
            {
                writeDebugLog(ex.ToString());
                writeDebugLog(ex.StackTrace);
                return null;
            }
    }

        /// <summary>
        /// Cholesky factorisation of the 2n by 2n matrix into LowerMat, filled row by row so that
        /// LowerMat times its transpose equals the input; [[1, p], [p, 1]] yields 1, p and sqrt(1 -
        /// p^2). Only the lower triangle is written. A matrix that is not positive definite
        /// produces a negative square-root argument and NaN entries.
        /// </summary>
        public void CholeskyDecomp(double[,] correlationMatrix, ref double[,] LowerMat, int noOfUnderlying)
        {
            double s = 0;
            for (int i = 0; i < 2 * noOfUnderlying; i++)
            {
                for (int j = 0; j <= i; j++)
                {
                    s = 0;
                    for (int k = 0; k < j; k++)
                    {
                        s = s + LowerMat[i, k] * LowerMat[j, k];
                    }
                    if (i == j)
                    {
                        LowerMat[i, j] = Math.Sqrt(correlationMatrix[i, i] - s);
                    }
                    else
                    {
                        LowerMat[i, j] = (1.0 / LowerMat[j, j]) * (correlationMatrix[i, j] - s);
                    }
                }

            }
        }

        /// <summary>
        /// Counts lines as one more than the number of newline characters: "a\nb" gives 2 and an
        /// empty string gives 1. generateHestonGMCdll uses it to map compiler line numbers to
        /// sections.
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
        /// Approximate inverse of the standard normal CDF for p strictly between 0 and 1. Using the
        /// symmetry, RationalApproximation only ever sees the upper tail; p 0.5 gives t about
        /// 1.1774 and a result close to 0.
        /// </summary>
        public double NormalCDFInverse(double p)
        {
            if (p < 0.5)
            {
                // F^-1(p) = - G^-1(p)
                return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            }
            else
            {
                // F^-1(p) = G^-1(1-p)
                return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1 - p)));
            }
        }
        public double RationalApproximation(double t)
        {
            // Abramowitz and Stegun formula 26.2.23.
            // The absolute value of the error should be less than 4.5 e-4.
            double[] c = { 2.515517, 0.802853, 0.010328 };
            double[] d = { 1.432788, 0.189269, 0.001308 };
            return t - ((c[2] * t + c[1]) * t + c[0]) /
                       (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
        }
        /// <summary>
        /// Builds the 2n by 2n correlation matrix for the two sets of shocks. The n by n
        /// correlations are read row by row from the upper-triangle list: for three assets, [a, b,
        /// c] fills (0,1) a, (0,2) b and (1,2) c. The top-left block holds raw(i,j) times both
        /// assets' column-4 values, and the top-right block holds raw(i,j) times row asset i's
        /// column-4 value. The bottom-right block holds the raw correlations, the diagonal is 1,
        /// and the rest mirrors across the diagonal.
        /// </summary>
        public double[,] getHestonCorrelationMatrix(double[] correlation_list, int noOfUnderlying, double[,] HestonParameters)
        {
            double[,] _output = new double[2 * noOfUnderlying, 2 * noOfUnderlying];
            double[,] rawCorrelation = new double[noOfUnderlying, noOfUnderlying];
            //assign the correlation to a symmetric matrix.
            int value = 0;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        rawCorrelation[i, j] = 1;

                    }
                    if (j > i)
                    {
                        rawCorrelation[i, j] = correlation_list[value];
                        value++;
                    }
                    if (j < i)
                    {
                        rawCorrelation[i, j] = rawCorrelation[j, i];
                    }

                }
            }
            // From here on noOfUnderlying holds 2n, so noOfUnderlying / 2 is the asset count:
            // indices below it address the first block, and indices at or above it the second.
            noOfUnderlying = 2 * noOfUnderlying;
            //massaging the resultant matrix with the curvature parameters
            for (int i1 = 0; i1 < noOfUnderlying; i1++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i1 == j)
                    {
                        _output[i1, j] = 1;
                    }
                    if (i1 < noOfUnderlying / 2 && j >= noOfUnderlying / 2)
                    {
                        _output[i1, j] = rawCorrelation[i1, j - noOfUnderlying/2] * HestonParameters[i1, 4];
                    }
                    else if (i1>=noOfUnderlying / 2 && j >= noOfUnderlying / 2 && i1 < j)
                    {
                        _output[i1, j] = rawCorrelation[i1- noOfUnderlying/2, j - noOfUnderlying / 2];
                    }
                    else if (i1 <= noOfUnderlying / 2 && j <= noOfUnderlying / 2 && i1 < j)
                    {
                        _output[i1, j] = HestonParameters[j, 4]* HestonParameters[i1, 4]* rawCorrelation[i1, j];
                    }
                   else if (j < i1)
                    {
                        // Lower-triangle entries copy the upper entry, which was already computed
                        // because rows are filled in order and j < i1.
                        _output[i1, j] = _output[j, i1];
                    }
                }
            }
            return _output;
        }


        /// <summary>
        /// Returns true when any argument is null or only whitespace; otherwise false, including
        /// when no arguments are given.
        /// </summary>
        private bool checkIsBlank(params String[] list)
        {

            try
            {
                foreach (object o in list)
                {
                    if (o == null)
                    {
                        return true;
                    }
                    else if (o.ToString().Trim().Equals(string.Empty))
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
        /// Appends one timestamped entry to a fixed log file on every call. The time uses a 12-hour
        /// clock with microseconds, and each call opens and closes the file.
        /// </summary>
        private void writeDebugLog(string text)
        {
            var textLog = Environment.NewLine + DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToString("hh:mm:ss.ffffff") + " " + text + Environment.NewLine;
            System.IO.File.AppendAllText(@"D:\\CsharpMonteCarlo_DebugLog.txt", textLog);
        }
    }
}

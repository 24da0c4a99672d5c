/*
 * Prices basket payoffs by Monte Carlo. It writes a C# program as text, compiles it to an
 * executable, runs it and reads back the average payoff it prints. getPremium builds that program
 * from market-data CSV strings and three caller-supplied code fragments (setup, per-day path logic
 * and per-path payoff), then compiles it with CodeDom, runs it and parses the output. The delta,
 * vega, rho, theta and gamma methods estimate sensitivities by finite differences, calling
 * getPremium repeatedly with one input bumped up and down. getPremiumGreeks joins all of them into
 * one comma-separated string, and every step is logged under the directory held in logfilePath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Keeps one field, the working directory, and holds no other state between calls. Every
    /// pricing compiles and runs a fresh executable, so each Greek costs several full
    /// compile-and-run cycles.
    /// </summary>
    public class MonteCarloFunctions
    {

        /// <summary>
        /// Directory used for the compiled MonteCarloOut.exe, the debug log and the compile-error
        /// log; file names are appended to it after a backslash.
        /// </summary>
        public string logfilePath;
        /// <summary>
        /// Only stores the directory; nothing is created or checked until the first pricing call
        /// writes into it.
        /// </summary>
        public MonteCarloFunctions(string logpath)
        {
            logfilePath = logpath;
        }

        /// <summary>
        /// Returns the premium as a string: the parsed average from the executable, "-1" when
        /// compilation fails, or "0" when the output cannot be parsed. initialSpot, rate,
        /// dividendYield, volatility and correlation are CSV text pasted verbatim into array
        /// literals, and noOfUnderlyings, simulations, totalTenor and startDay into int
        /// initialisers, so each must already be valid C# literal text. The three expression
        /// arguments are raw C# spliced into Main at fixed points.
        /// </summary>
        public string getPremium(string initialSpot,string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            // The CodeDom C# provider compiles the generated source inside this process; the
            // program it produces is then run as a separate process further down.
            CodeDomProvider provider = new CSharpCodeProvider();
            ICodeCompiler compiler = provider.CreateCompiler();
            // Every call writes the same file name under logfilePath, so each compile replaces the
            // executable produced by the previous call.
            string runApp = logfilePath + "\\MonteCarloOut.exe";
            CompilerParameters param = new CompilerParameters();


            // Configure inline compile.
            param.GenerateExecutable = true;
            // Together with GenerateExecutable this emits a console program whose entry point is
            // the generated Main, written to runApp.
            param.OutputAssembly = runApp;
            // The generated code and the injected expressions can use types from these referenced
            // assemblies.
            param.ReferencedAssemblies.Add("System.dll");
            param.ReferencedAssemblies.Add("mscorlib.dll");
            param.ReferencedAssemblies.Add("System.Core.dll"); // For LINQ.

            // Code Template.
            StringBuilder code = new StringBuilder();

            // Get Premium.
            double value = 0;


            // adding BASKET variables to head 
            // INIT_EXPRESSION = initial_spot, rate, dividend, totalTenor etc.. enclosed in double quotes "\""
            init_Expression = "double [] initSpot_list= {" + initialSpot + "};\n"
                             + "double [] rateList={" + rate + "};\n"
                             + "double [] dividendYield_list={" + dividendYield + "};\n"
                             + "double [] vol_list={" + volatility + "};\n"
                             + "int noOfUnderlying=" + noOfUnderlyings + ";\n"
                             + "double [] correlation_list={" + correlation + "};\n"
                             + "int Nsims =" + simulations + ";\n"
                             + "int totalTenor=" + totalTenor + ";\n" + init_Expression;

          // Starts the first log entry of a run on a new line, separating it from the previous
          // run's entries.
          string s = "\n";

            CompilerResults results;


            // Each log entry begins with date and time text. The generated class has three
            // statics: boxMullerN2cached, twoPi and startDay. startDay is baked in from the
            // argument so that the helper discounted can read it. Main's body is appended in this
            // order: the init header plus init_Expression, the declarations, correlation/Cholesky
            // setup and drift, the simulation loop with path_Expression inside the day loop, then
            // payoff_Expression per path, the running total and the printed average.
            writeDebugLog(s + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "----------------------------------MONTE CARLO INITIATED------------------------------------ \n");


            // The init_Expression logged here already begins with the generated declarations. Each
            // CSV argument is pasted into an array literal, so rate "0.05,0.03" becomes double []
            // rateList={0.05,0.03};. The caller's own init code follows and can use initSpot_list,
            // rateList, dividendYield_list, vol_list, correlation_list, noOfUnderlying, Nsims and
            // totalTenor.
            writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------INIT EXPRESSION------------------------------------ \n" + init_Expression + "\n");
            // path_Expression is placed inside the day loop, after every spot has moved, with
            // tenor, spot_sim and the other locals in scope. It runs (totalTenor − startDay + 1)
            // times per path, so startDay 1 and totalTenor 252 give 252 runs per path.
            writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------PATH EXPRESSION------------------------------------ \n" + path_Expression + "\n");
            // payoff_Expression runs once per path, after the day loop. It has to leave that
            // path's value in premium, which is the variable that gets summed.
            writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------PAYOFF EXPRESSION------------------------------------ \n"+ payoff_Expression + "\n");


            // #####################################################################################################################
            // ################################## GENERATE CODE THROUGH STRING BUILDDER ############################################
            // #####################################################################################################################              

            code.AppendLine(@" using System;
                                   using System.Collections.Generic;
                                   using System.Threading;
                                   using System.Threading.Tasks;
                                   using System.Diagnostics;        
    
                  namespace MonteCarloNamespace
                      {
                          class MonteCarloClass
                                {
    //############################################################################# Global Variables ###################################################################################
                                 public static double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers             
                                 public static double twoPi =2* Math.PI;                                                         // set value of PI
                                 public static  int startDay = " + startDay + @";                                                           // set start day for simulations   
    
                              static void Main(string[] args)
                                          {
                          ");

            // add INIT_EXPRESSION to the payoff code
            code.AppendLine(init_Expression);



            // dTenor = 1/dayBasis, and none of the template lines declares dayBasis, so the init
            // expression has to define it. It must be a floating-point type, because with an int,
            // 1/dayBasis is integer division and yields 0 for any dayBasis above 1. The
            // correlation block appended next reads correlation_list as the upper triangle row by
            // row. For three underlyings the order is pairs 0-1, 0-2, 1-2, so n(n−1)/2 values are
            // read; with one underlying the block is skipped.
            code.AppendLine(@"
                              //    DECLARATIONS
    
                              double dTenor=1/dayBasis;                                                                  // calculate dTenor 
                              double[] Drift =  new double[noOfUnderlying];                                              // values of DRFIT 
                              double Diffusion = 0;                                                                      // to catch values of DIFFUSION
                              Random rnd = new Random();                                                                 // random object to generate random numbers 
                              double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                  // create a correlation matrix
                              double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                           // create a Cholesky matrix  
                              double[] GaussRandom = new double[noOfUnderlying];                                         // final value of epsilon in equation
                              double[] epsilon_arr = new double[noOfUnderlying];                                         // to hold values of epsilon for randomnumbers
                              double[] spot_sim = new double[noOfUnderlying];                                        // create and array to hold spots
                              double premium=0;
                              double totalPayoff=0;
                              double sqrtDtenor=  Math.Sqrt(dTenor);
                              double res = 0;
                              double z = 0;
                              double cosZ = 0;
                              double sinZ = 0;
                              double factor = 0;
                          
                          ");
            
            // Let this function implement the Cholesky code. It will pick the values from the arguments given above.
            code.AppendLine(@"                             
                                       
    //##################################################################  FOR BASKET #################################################################################################
                                  // Code:-- To build array of correlation for n elements 
                                  // This part creates a matrix of n by n size with correlations of each underlying with other
    
                                  if(noOfUnderlying>1)
                                  {
                                       int l = 0;
                                       for (int i = 0; i < noOfUnderlying; i++)
                                       {
                                           for (int j = 0; j < noOfUnderlying; j++)
                                           {
                                               if (i == j)
                                               {    
                                                   correlationMatrix[i, j] = 1;                       // diagonal elementss
                                               }
                                               else if (j < i)
                                               {
                                                   correlationMatrix[i, j] = correlationMatrix[j, i]; // lower triangle                          
                                               }
                                               else
                                               {
                                                   correlationMatrix[i, j] = correlation_list[l];    // upper triangle 
                                                   l++;
                                               }
                                           }
                                        }
    //################################################################################# CHOLESKY MAIN LOGIC##############################################################################
                                //  This Part makes a CHOLESKY decomposition matrix which is a lower triangluar matrix 
                                //  this matrix is used to get correlated random numbers further in the code
               
                                       double temp = 0;
                                       for (int i = 0; i < noOfUnderlying; i++)           
                                       {
                                           for (int k = 0; k <= i; k++)
                                           {
                                               temp = 0;
                                               for (int j = 0; j <= k; j++)
                                               {
                                                   temp = temp + (LowerMat[i, j] * LowerMat[k, j]);
                                               }
                                               if (i == k)
                                               {
                                                   LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);
                                               }
                                               else
                                               {
                                                   LowerMat[i, k] = (1.0 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);
                                               }
                                           }
                                       }       
                                   }                            
    //####################################################################################################################################################################################
                for (int i = 0; i < noOfUnderlying; i++)           
                                       {                             
                                          Drift[i] = ( (rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * dTenor;
                                       }
                ");

            // Drift holds (r − q − σ²/2)·dTenor per underlying; r 0.05, q 0.01, σ 0.2 and dayBasis
            // 365 give 0.02/365 ≈ 0.0000548. For a positive-definite correlation matrix, the
            // Cholesky block leaves LowerMat with LowerMat·LowerMatᵀ equal to it. For correlation
            // 0.5 it is [[1, 0], [0.5, 0.866]], so the second correlated draw is 0.5·e0 +
            // 0.866·e1. Each of the Nsims paths first copies initSpot_list into spot_sim, so no
            // path inherits another's spots.
            code.AppendLine(@"   
                                           for (int ithSim = 0; ithSim < Nsims; ithSim++)                                                            // start of simulation loop
                                                       {                                                                                                                                 
                                                         initSpot_list.CopyTo(spot_sim, 0);                                                      // inititalize the spot_sim
                                                           for (int tenor=startDay; tenor <= totalTenor; tenor++)                                    // start of tenor loop
                                                             {    
                                                                 for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)	                             // A path function i.e. sample stock price for each share in the basket
                                                                     {
    
    //        Box Muller Function for generating normally distributed of random numbers 
    //
    //        Box-Muller Algorithm gets two random numbers from range 0 to 1 and gives 2 normally distributed random numbers.
    //        reason for using box muller - 1. same algorithm is used by numpy in python 
    //                                      2. easy to understand and fast.
    //                                      3. uses caching to improve the performance
    //        Box Muller with Loop factor:- Antithetic variates.
    //        The idea behind this is that Monte Carlo works best if the simulated variables are ''spread'' out as closely as possible to the true distribution.
    //        One property of the normal is that it is symmetric around zero, and the median value is zero. 
    //        An easy way to do this is to first simulate a unit random normal variable Z, and then use both Z and -Z to generate the lognormal random variables. 
                                           
                                                                             if (boxMullerN2cached == 0)
                                                                             {
                                                                                 z = twoPi * rnd.NextDouble();
                                                                                 cosZ = Math.Cos(z);
                                                                                 sinZ = Math.Sin(z);
                                                                                 factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2.0);
                                                                                 res = factor * cosZ;
                                                                                 boxMullerN2cached = factor * sinZ;
                                                                             }
                                                                             else
                                                                             {
                                                                                 res = boxMullerN2cached;
                                                                                 boxMullerN2cached = 0;
                                                                             }
                                                                             epsilon_arr[iSpot] = res;
    
                                                                     }
    
                                                              if(noOfUnderlying>1)
                                                               {  
                                                                 for (int i = 0; i < noOfUnderlying ; i++)                                             // Underlying Loops
                                                                    { 
                                                                         GaussRandom[i] = 0;                                                           // set GAUSSRANDOM AS 0 for each share
                                                                         for (int j = 0; j < noOfUnderlying ; j++)                                     
                                                                         {                                                                             
                                                                             GaussRandom[i] = GaussRandom[i] + LowerMat[i, j] * epsilon_arr[j];        // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                         }
                                                                     }
                                                               }
                                                              else
                                                               {
                                                                     GaussRandom[0]=correlation_list[0] * epsilon_arr[0];                              // if only one share is present
                                                               }
    
                                                             for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)                                      // Underlyings loop 
                                                               {
                                                                  // Note : Drift Part is Precalculated for optimization 
                                                                  Diffusion = vol_list[iSpot] * sqrtDtenor * GaussRandom[iSpot];
                                                                  spot_sim[iSpot] = spot_sim[iSpot] * Math.Exp(Drift[iSpot] + Diffusion);
                                                               }
                            ");

            //-------------------------------This part adds the CODE PATH part in the main logic -------------------------
            code.AppendLine(path_Expression); //---------------- add Path_Expression to the payoff code 
            // Closes the day loop. Each day draws one normal per underlying by Box-Muller: z =
            // 2π·U1 and f = √(−2·ln U2). It uses f·cos z now and caches f·sin z in the static
            // boxMullerN2cached, where 0 marks the cache empty, for the next draw. The draws are
            // correlated through LowerMat or, with a single underlying, multiplied by
            // correlation_list[0], so an entry of 1 leaves a standard normal. Then S ← S·exp(Drift
            // + σ·√dTenor·Z).
            code.AppendLine("                }     ");


            //--------------------------------Order_Expression -----------------------------------------------------------
            code.AppendLine(payoff_Expression);   // ---      add payoff_Expression to the payoff code 
            // Runs once per path after the payoff fragment has set premium, adding it to the
            // running total; the brace that follows closes the simulation loop. premium is
            // declared outside that loop and never reset, so a path on which the payoff fragment
            // does not assign it adds the previous path's value again.
            code.AppendLine(@"      totalPayoff=totalPayoff + premium;             // get total payoff          
                                                                        
                                                                } "); // End of Tenor loop
            

            // Prints the plain average of the path payoffs, so any discounting has to happen
            // inside the expressions. discounted scales by exp(−rate·(tenor − startDay +
            // 1)/dayBasis): amount 100, rate 0.05, tenor 365, startDay 1 and dayBasis 365 give
            // 100·e^−0.05 ≈ 95.12. getWorstPerforming returns the index of the lowest
            // spot_sim/initSpot ratio, choosing the first one on ties, and returns 0 if every
            // ratio is 999 or more.
            code.AppendLine(@"                                            
                              Console.WriteLine(totalPayoff/Nsims);                                                                                    // average of all payoffs
                           } //end of Main
    //######################################################################################################################################################################################################            
    
                               public static double discounted(double amount , int tenor,double rate,double dayBasis)
                                          {
                                              return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1)/dayBasis)));        
                                          }
    //####################################################################################################################################################################################
                                public static int getWorstPerforming( double[] initSpot_list,double[] spot_sim)
                                        {
                                            double performance = 999;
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
                                      } // end of class
                                 } // end of namespace
                    ");
            // Compiles the whole assembled source at once, so a mistake in any of the three
            // injected fragments shows up here. Error positions refer to the generated source, not
            // to the fragments as passed in.
            results = compiler.CompileAssemblyFromSource(param, code.ToString());
            //Write little error handler to capture what went wrong with compile.
            if (results.Errors.HasErrors)
            {
                // Each compiler error becomes its own timestamped entry holding the error number
                // and text. value becomes -1, so the method returns "-1" instead of a premium.
                foreach (CompilerError err in results.Errors)
                {
                    string errorToLog = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tLine number "
                                        + err.Line + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText
                                        + ";" + Environment.NewLine + Environment.NewLine;
                    // The error log sits next to the debug log under logfilePath; AppendAllText
                    // creates it on first use.
                    File.AppendAllText(logfilePath + "\\\\CsharpMonteCarlo_ErrorLog.txt", errorToLog);
                    value = -1;
                }

                // Start notepad if it is a bug in the C# code.
                System.Diagnostics.Process liveReportGenerator = new System.Diagnostics.Process();
                // Opens the error log in Notepad and does not wait for that window before
                // returning.
                liveReportGenerator.StartInfo.FileName = "C:\\Windows\\system32\\notepad.exe";
                liveReportGenerator.StartInfo.Arguments = logfilePath + "\\\\CsharpMonteCarlo_ErrorLog.txt";
                liveReportGenerator.Start();
                // Returns before anything runs. The Greek methods parse this "-1" exactly like a
                // real premium and carry it into their differences.
                return value.ToString();
            }
           
            //inside monte carlo here we want to call the comipled EXE file
            // for that we have to use process commands 

            writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO STARTED --------------------------------\n");
            // Runs the compiled program with no window and captures its standard output, which
            // carries the single average printed by the generated Main.
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = runApp;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.Start();
            // Blocks until the simulation process exits; its run time grows with Nsims × simulated
            // days × underlyings.
            proc.WaitForExit();
            writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO ENDED --------------------------------\n");

            // Get Value.
            try
            {
                // Reads all of the program's output and parses it with the current culture's
                // number format; surrounding whitespace such as the trailing newline is allowed.
                value = Convert.ToDouble((proc.StandardOutput).ReadToEnd());
                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + value.ToString() + "\n");
            }
            catch (Exception e)
            {
                
                string errorToLog = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + e.ToString();
                // This file name has no directory, so the entry lands in the process's current
                // working directory; value stays 0 and "0" is returned.
                File.AppendAllText("CsharpMonteCarlo_ErrorLog.txt", errorToLog);
            }

            return value.ToString();
        }


        /// <summary>
        /// Estimates one delta per underlying by central difference with a ±1% spot bump, leaving
        /// the other spots unchanged: delta_i = (P(1.01·S_i) − P(0.99·S_i)) / (0.02·S_i). With S =
        /// 100, P up 10.6 and P down 9.4, the result is 1.2 / 2 = 0.6. Each underlying costs two
        /// full compile-and-run pricings, so n underlyings cost 2n. The deltas are returned as CSV
        /// in underlying order.
        /// </summary>
        public string getDeltaGeneric(string initialSpot,string startDay,string dayBasis, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations,string init_Expression, string path_Expression, string payoff_Expression)
        {
            int size = Convert.ToInt32(noOfUnderlyings);
            double[] delta_arr = new double[size];
            double[] initSpotarr = new double[size];
            string[] splitarr = new string[size];
            // The Split result replaces the preallocated array. Fewer values than noOfUnderlyings
            // makes the loop below throw IndexOutOfRangeException, while extra values are ignored.
            splitarr = initialSpot.Split(',');
            string deltaCSV = "";
            string initSpotHighCSV = "";
            string initSpotLowCSV = "";
            string premium1;
            string premium2;
            double premium1_dbl = 0;
            double premium2_dbl = 0;

            // building initSpotarr array 

            for (int i = 0; i < initSpotarr.Length; i++)
            {
                initSpotarr[i] = Convert.ToDouble(splitarr[i]);
                writeDebugLog("\n\n initSpotarr is " + i + initSpotarr[i]);
            }

            writeDebugLog("Generic Delta called\n");

            // calculating the delta generically
            for (int i = 0; i < delta_arr.Length; i++)
            {
                // Both bumped strings are rebuilt from the base spots for every underlying, so
                // each pair of pricings differs from the base only at position i.
                initSpotLowCSV = "";
                initSpotHighCSV = "";
                for (int j = 0; j < delta_arr.Length; j++)
                {
                    if (i == j)
                    {
                        // A relative bump, so the step scales with the spot: a spot of 200 moves
                        // to 202 and 198.
                        initSpotHighCSV = initSpotHighCSV + ((initSpotarr[j] * 1.01) + ",");
                        initSpotLowCSV = initSpotLowCSV + ((initSpotarr[j] * 0.99) + ",");
                    }
                    else
                    {
                        initSpotLowCSV = initSpotLowCSV + (initSpotarr[j]+",");
                        initSpotHighCSV = initSpotHighCSV + (initSpotarr[j]+",");
                    }
                }
                // Removes the trailing separator left by the concatenation loop.
                initSpotLowCSV = initSpotLowCSV.TrimEnd(',');
                initSpotHighCSV = initSpotHighCSV.TrimEnd(',');
                // Both pricings reuse the same expressions and market data; only the spot CSV
                // differs between them.
                premium1 = getPremium(initSpotHighCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                writeDebugLog(premium1 + "is premium 1 for Underlying " + i + " initSpotHigh " + initSpotHighCSV + "\n");
                premium2 = getPremium(initSpotLowCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                writeDebugLog(premium2 + "is premium 2 for Underlying " + i + " initSpotLow " + initSpotLowCSV + "\n");

                // parse the returned premium to convert to double for further calculations 

                premium1_dbl = Convert.ToDouble(premium1);
                // A "-1" from a failed compile converts like any premium and flows straight into
                // the delta.
                premium2_dbl = Convert.ToDouble(premium2);

                // calculate delta

                delta_arr[i] = ((premium1_dbl - premium2_dbl) / (0.02 * initSpotarr[i]));
                writeDebugLog(delta_arr[i] + "is DELTA" + i + "\n");

                // add to csv to function can return delta csv

                deltaCSV = deltaCSV + (delta_arr[i] + ",");
            }

            // TrimEnd to remove last "," 

            deltaCSV = deltaCSV.TrimEnd(',');
            writeDebugLog(deltaCSV + "\n");
            return deltaCSV;
        }
        /// <summary>
        /// Estimates vega per underlying with an absolute ±0.01 volatility bump: vega_i = (P(σ_i +
        /// 0.01) − P(σ_i − 0.01)) / 2. That is the premium change per one volatility point, not per
        /// unit of volatility. σ 0.20 is priced at 0.21 and 0.19, and a premium difference of 0.8
        /// gives 0.4. The method costs 2n pricings and returns the vegas as CSV in underlying
        /// order.
        /// </summary>
        public string getVegaGeneric(string initialSpot, string startDay, string dayBasis, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            int size = Convert.ToInt32(noOfUnderlyings);
            double[] vega_arr = new double[size];
            double[] initVolarr = new double[size];
            string[] splitarr = new string[size];
            // As in delta, fewer volatility values than noOfUnderlyings throws in the parsing
            // loop, and extra values are ignored.
            splitarr = volatility.Split(',');
            string vegaCSV = "";
            string initVolHighCSV = "";
            string initVolLowCSV = "";
            string premium1;
            string premium2;
            double premium1_dbl = 0;
            double premium2_dbl = 0;

            // building initVolarr array 

            for (int i = 0; i < initVolarr.Length; i++)
            {
                initVolarr[i] = Convert.ToDouble(splitarr[i]);
                writeDebugLog("\n\n initVolarr is " + i + initVolarr[i]+"\n");

            }

            // calculating the vega generically

            writeDebugLog("Generic Vega called\n");

            for (int i = 0; i < vega_arr.Length; i++)
            {
                initVolLowCSV = "";
                initVolHighCSV = "";
                for (int j = 0; j < vega_arr.Length; j++)
                {
                    if (i == j)
                    {
                        // Additive, not relative: every volatility moves by the same 0.01 whatever
                        // its level.
                        initVolHighCSV = initVolHighCSV + ((initVolarr[j]+0.01) + ",");
                        initVolLowCSV = initVolLowCSV + ((initVolarr[j]-0.01) + ",");
                    }
                    else
                    {
                        initVolLowCSV = initVolLowCSV + (initVolarr[j] + ",");
                        initVolHighCSV = initVolHighCSV + (initVolarr[j] + ",");
                    }
                }
                initVolLowCSV = initVolLowCSV.TrimEnd(',');
                initVolHighCSV = initVolHighCSV.TrimEnd(',');
                // Only the volatility CSV changes between the two pricings; spots, rates and the
                // expressions stay fixed.
                premium1 = getPremium(initialSpot, startDay, rate, dividendYield, initVolHighCSV, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                writeDebugLog(premium1 + "is premium 1 for Underlying " + i + " initVolHigh " + initVolHighCSV + "\n");
                premium2 = getPremium(initialSpot, startDay, rate, dividendYield, initVolLowCSV, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                writeDebugLog(premium2 + "is premium 2 for Underlying " + i + " initVolLow " + initVolLowCSV + "\n");

                // parse the returned premium to convert to double for further calculations 

                premium1_dbl = Convert.ToDouble(premium1);
                premium2_dbl = Convert.ToDouble(premium2);
                writeDebugLog(premium1_dbl.ToString()+"    "+premium2_dbl.ToString());
                // calculate vega

                vega_arr[i] = (premium1_dbl - premium2_dbl) / (2);
                // Dividing by 2 rather than by the full 0.02 step leaves the result expressed per
                // 0.01 of volatility.
                writeDebugLog(vega_arr[i] + "is VEGA" + i + "\n");

                // add to csv to function can return vega csv

                vegaCSV = vegaCSV + (vega_arr[i] + ",");
            }

            // TrimEnd to remove last "," 

            vegaCSV = vegaCSV.TrimEnd(',');
            writeDebugLog("\nfinal vega CSV is\t " + vegaCSV + "\n");
            return vegaCSV;
        }
        /// <summary>
        /// Estimates rho per currency rather than per underlying. All underlyings whose currencyStr
        /// entry matches are bumped together by ±0.01 in rate, and rho = (P up − P down) / 2, the
        /// change per rate point. The output holds one value per distinct non-empty currency, in
        /// order of first appearance. With currencies "USD,EUR,USD", i = 0 bumps underlyings 0 and
        /// 2, i = 1 bumps underlying 1, and i = 2 is skipped.
        /// </summary>
        public string getRhoGeneric(string initialSpot,string startDay,string dayBasis, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string currencyStr)
        {
            int size = Convert.ToInt32(noOfUnderlyings);
            double[] rho_arr = new double[size];
            double[] initMuarr = new double[size];
            string[] splitarr = new string[size];
            splitarr = rate.Split(',');
            // currencies is consumed as the loop runs: every bumped entry is blanked, which is how
            // later underlyings of an already-handled currency get skipped. It needs at least
            // noOfUnderlyings entries or the indexing throws.
            string[] currencies = currencyStr.Split(',');
           
            string rhoCSV = "";
            string initMuHighCSV = "";
            string initMuLowCSV = "";
            string premium1 = "";
            string premium2 = "";
            string currentcy_next;
            double premium1_dbl = 0;
            double premium2_dbl = 0;
            // building initMuarr array 

            for (int i = 0; i < initMuarr.Length; i++)
            {
             
                initMuarr[i] = Convert.ToDouble(splitarr[i]);
                writeDebugLog("\n\n initMuarr is " + i + initMuarr[i]+"\n");

            }

            // calculating the rho generically

            writeDebugLog("Generic Rho called\n");

            for (int i = 0; i < initMuarr.Length; i++)
            {
                initMuHighCSV = "";
                initMuLowCSV = "";
                // A blank entry means either that no currency was given, in which case that
                // underlying's rate is never bumped, or that it was already covered by an earlier
                // currency group.
                if (currencies[i] != "")
                {
                    currentcy_next = currencies[i];
                    for (int j = 0; j < initMuarr.Length; j++)
                    {
                        if (currencies[j] != "")
                        {
                            // The match also includes j = i, so the current underlying is always
                            // bumped and blanked along with its peers.
                            if(currentcy_next == currencies[j])
                            {
                                // An absolute move: a rate of 0.05 is priced at 0.06 and 0.04.
                                initMuHighCSV = initMuHighCSV + ((initMuarr[j] + 0.01) + ",");
                                initMuLowCSV = initMuLowCSV + ((initMuarr[j] - 0.01) + ",");
                                currencies[j]="";

                            }else
                            {
                                initMuHighCSV = initMuHighCSV + (initMuarr[j] + ",");
                                initMuLowCSV = initMuLowCSV + ( initMuarr[j] + ",");
                            }
                           
                        }
                        else
                        {
                            initMuHighCSV = initMuHighCSV + (initMuarr[j] + ",");
                            initMuLowCSV = initMuLowCSV + (initMuarr[j] + ",");
                        }
                       
                    }
                    initMuLowCSV = initMuLowCSV.TrimEnd(',');
                    initMuHighCSV = initMuHighCSV.TrimEnd(',');
                    // The low-rate premium is computed first here; the order has no effect, since
                    // the difference is taken below.
                    premium2 = getPremium(initialSpot, startDay, initMuLowCSV, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                    writeDebugLog(premium2 + "is premium 1 for Underlying " +i+ " initMuLow " + initMuLowCSV + "\n");
                    premium1 = getPremium(initialSpot, startDay, initMuHighCSV, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                    writeDebugLog(premium1 + "is premium 2 for Underlying " + i + " initMuHigh " + initMuHighCSV + "\n");

                    // parse the returned premium to convert to double for further calculations 

                    premium2_dbl = Convert.ToDouble(premium2);
                    premium1_dbl = Convert.ToDouble(premium1);
                    writeDebugLog(premium2_dbl.ToString()+"    "+premium1_dbl.ToString());

                    // calculate rho

                    rho_arr[i] = (premium1_dbl - premium2_dbl) / (2);
                    // rho_arr entries at skipped positions stay 0 and never reach rhoCSV, so the
                    // output is shorter than noOfUnderlyings whenever currencies repeat or are
                    // blank.
                    writeDebugLog(rho_arr[i] + "is Rho" + i + "\n");

                    // add to csv to function can return rho csv

                    rhoCSV = rhoCSV + (rho_arr[i] + ",");
                }
            }

            // TrimEnd to remove last "," 

            rhoCSV = rhoCSV.TrimEnd(',');
            writeDebugLog("\nfinal Rho CSV is\t " + rhoCSV + "\n");
            return rhoCSV;
        }
        /// <summary>
        /// Estimates theta by moving totalTenor, the last simulated day, by ±1: theta = −(P(T+1) −
        /// P(T−1)) / 2, the negated premium change per extra day. T = 252 prices at 251 and 253,
        /// and premiums of 10.10 and 10.30 give −0.10. startDay stays fixed, so each path gains or
        /// loses a day only at its end. The method returns a single value and costs two pricings.
        /// </summary>
        public string getThetaGeneric(string initialSpot,string startDay, string dayBasis, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {

            int size = Convert.ToInt32(noOfUnderlyings);
            double theta_val;

            string initTotalTenorhigh = "";
            string initTotalTenorlow = "";
            string rhoCSV = "";
            string premium1 = "";
            string premium2 = "";
            double premium1_dbl = 0;
            double premium2_dbl = 0;
            // totalTenor goes through double and back to text, and the generated code declares it
            // as int. The input therefore has to be a whole number, whose double form prints
            // without a decimal part for ordinary day counts.
            double totaltenor_dbl = Convert.ToDouble(totalTenor);

            // calculating the theta generically

            initTotalTenorlow = ((totaltenor_dbl - 1).ToString());
            initTotalTenorhigh = ((totaltenor_dbl + 1).ToString());

            // The shorter horizon is priced first; its premium is subtracted from the longer one
            // below.
            premium1 = getPremium(initialSpot, startDay, rate, dividendYield, volatility, initTotalTenorlow, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
            writeDebugLog(premium1 + "is premium 1 for tenor of " + initTotalTenorlow + "\n");
            premium2 = getPremium(initialSpot, startDay, rate, dividendYield, volatility, initTotalTenorhigh, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
            writeDebugLog(premium2 + "is premium 2 for tenor of" + initTotalTenorhigh + "\n");

            // parse the returned premium to convert to double for further calculations 

            premium1_dbl = Convert.ToDouble(premium1);
            premium2_dbl = Convert.ToDouble(premium2);
            writeDebugLog(premium1_dbl.ToString() + "    " + premium2_dbl.ToString());

            //calculate theta hard coding minus sign as theta is always negative no matter value
            //of pemium 1 and premium 2

            theta_val = -(premium2_dbl - premium1_dbl) / (2);
            writeDebugLog(theta_val + "is Theta\n");

            // Build theta CSV -- mandatory even if there is only one underlying as we need to pass double[] 
            // array to UI later on 

            rhoCSV = rhoCSV + (theta_val + ",");

            // TrimEnd to remove last "," 

            rhoCSV = rhoCSV.TrimEnd(',');
            writeDebugLog("\nfinal Rho CSV is\t " + rhoCSV + "\n");
            return rhoCSV;
        }
        /// <summary>
        /// Estimates the upper triangle of the gamma matrix with ±1% spot bumps. Diagonal entries
        /// use (P(1.01S_i) + P(0.99S_i) − 2·P0) / (0.01·S_i)². Cross entries (i &lt; j) use (P++ −
        /// P−+ − P+− + P−−) / (4·0.01S_i·0.01S_j), where 4·0.01·0.01 is the 0.0004 in the code. The
        /// output runs row by row over j ≥ i (for two underlyings: g00, g01, g11) and costs 1 + 2n
        /// + 2n(n−1) pricings, which is 9 for n = 2.
        /// </summary>
        public string getGammaGeneric(string initialSpot,string startDay,string dayBasis, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            int size = Convert.ToInt32(noOfUnderlyings);

            double[] initTempSpot = new double[size];
            double[] initSpotarr = new double[size];
            string[] splitarr = new string[size];
            // As in delta, fewer spot values than noOfUnderlyings throws in the parsing loop
            // below, and extra values are ignored.
            splitarr = initialSpot.Split(',');
            double gamma_val;
            
            double[,] gamma_val_arr = new double[size, size];


            // first calculate the center premium to use later in the calculation. makes efficiency as it is 
            // independant from any loop execution

            double center_premium = Convert.ToDouble(getPremium(initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression));


            string gammaCSV = "";
            string initSpotHighCSV = "";
            string initSpotLowCSV = "";
            string initTempSpot_CSV = "";
            string premiumPP = "";
            string premiumPM="";
            string premiumMP="";
            string premiumMM="";
            double premiumPP_dbl = 0;
            double premiumPM_dbl = 0;
            double premiumMP_dbl = 0;
            double premiumMM_dbl = 0;

            // building initSpotarr array 

            writeDebugLog(" Generic Gamma called\n");

            for (int i = 0; i < initSpotarr.Length; i++)
            {

                initSpotarr[i] = Convert.ToDouble(splitarr[i]);
                writeDebugLog(" \n\n initSpotarr is " + i + initSpotarr[i]);
            }


            

            // calculating the gamma generically
            //  i represent rows and j represent coloumns in the below loops 

            for (int i = 0; i < size; i++)
            {
                // j starts at i, so only the upper triangle including the diagonal is computed;
                // the lower entries of gamma_val_arr stay 0 and are never emitted.
                for (int j = i; j < size; j++)
                {
                    initSpotHighCSV = "";
                    initSpotLowCSV = "";
                    initTempSpot_CSV = "";

                    // statememnt below will run for simple
                    // greeks like "Gamma_0_0", "Gamma_1_1" and so on

                    // i.e. the diagonal elements in the matrix will perform this as the row and coloumn numbers
                    // will be the same there 


                    initSpotarr.CopyTo(initTempSpot, 0);

                    // Every branch starts from the fresh copy of the base spots made just above,
                    // and each later bump re-copies first, so bumps never accumulate across
                    // pricings.
                    if (i == j)   
                    {
                        
                        // For S = 100 with P up 10.7, P down 9.5 and P0 10.05, the diagonal gamma
                        // is (10.7 + 9.5 − 20.1) / (1·1) = 0.1.
                        initTempSpot[j] = initTempSpot[j] * (1.01);
                        initSpotHighCSV = string.Join(",", initTempSpot);
                        premiumPP = getPremium(initSpotHighCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                        premiumPP_dbl = Convert.ToDouble(premiumPP);
                        writeDebugLog(premiumPP + " is premiumPP for Underlying modified spot is " + initSpotHighCSV + "\n");

                        // Re-copies the base spots so the down bump starts from S rather than from
                        // 1.01·S.
                        initSpotarr.CopyTo(initTempSpot, 0);
                        initTempSpot[j] = initTempSpot[j] * (1 - 0.01);

                        initSpotLowCSV = string.Join(",", initTempSpot);

                        premiumMM = getPremium(initSpotLowCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                        premiumMM_dbl = Convert.ToDouble(premiumMM);
                        writeDebugLog(premiumMM + " is premiumMM for Underlying modified spot is " + initSpotLowCSV + "\n");

                        // formula to use 
                         //((prem_up+prem_down-2*center_prem)/((spot_initial*spot_size)**2)
      
                        gamma_val= (premiumPP_dbl + premiumMM_dbl - (2 * center_premium)) / ((initSpotarr[j]*0.01) * (initSpotarr[j]*0.01));
                       writeDebugLog(gamma_val + " is Gamma for Underlying" + i + " Simple Gamma \n");
                       gamma_val_arr[i, j] = gamma_val;
                    }else
                    {
                        // For P++ both i and j are scaled up, starting from the copy taken before
                        // the branch.
                        initTempSpot[i] = initTempSpot[i] * (1.01);
                       
                        initTempSpot[j] = initTempSpot[j] * (1.01);
                        initSpotHighCSV = string.Join(",", initTempSpot);
                        premiumPP = getPremium(initSpotHighCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                        writeDebugLog(premiumPP + " is premiumPP for Underlying modified spot is " + initSpotHighCSV + "\n");


                        // P+−: i up and j down, from a fresh copy.
                        initSpotarr.CopyTo(initTempSpot, 0);
                        initTempSpot[i] = initTempSpot[i] * (1.01);

                        initTempSpot[j] = initTempSpot[j] * (1 - 0.01);

                        initSpotLowCSV = string.Join(",", initTempSpot);
                        premiumPM = getPremium(initSpotLowCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                        writeDebugLog(premiumPM + " is premiumPM for Underlying modified spot is " + initSpotLowCSV + "\n");

                        // P−+: i down and j up, from a fresh copy.
                        initSpotarr.CopyTo(initTempSpot, 0);
                        initTempSpot[i] = initTempSpot[i] * (1 - 0.01);

                        initTempSpot[j] = initTempSpot[j] * (1.01);

                        initSpotLowCSV = string.Join(",", initTempSpot);
                        premiumMP = getPremium(initSpotLowCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                        writeDebugLog(premiumMP + " is premiumMP for Underlying modified spot is " + initSpotLowCSV + "\n");

                        // P−−: both down, from a fresh copy.
                        initSpotarr.CopyTo(initTempSpot, 0);
                        initTempSpot[i] = initTempSpot[i] * (1 - 0.01);

                        initTempSpot[j] = initTempSpot[j] * (1 - 0.01);

                        initSpotLowCSV = string.Join(",", initTempSpot);
                        premiumMM = getPremium(initSpotLowCSV, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                        writeDebugLog(premiumMM + " is premiumMM for Underlying modified spot is " + initSpotLowCSV +"\n");

                        // parse the returned premium to convert to double for further calculations 

                        premiumPP_dbl = Convert.ToDouble(premiumPP);
                        premiumPM_dbl = Convert.ToDouble(premiumPM);
                        premiumMP_dbl = Convert.ToDouble(premiumMP);
                        premiumMM_dbl = Convert.ToDouble(premiumMM);

            
                        // With S_i = 100 and S_j = 50 the denominator is 0.0004·5000 = 2. P++
                        // 10.9, P−+ 10.3, P+− 10.4 and P−− 10.0 give (10.9 − 10.3 − 10.4 + 10.0) /
                        // 2 = 0.1.
                        gamma_val = (premiumPP_dbl - premiumMP_dbl - premiumPM_dbl + premiumMM_dbl) / (0.0004 * initSpotarr[i] * initSpotarr[j]);
                        writeDebugLog(gamma_val + " is Gamma for Underlying " + i + " "+j+" Cross Gamma \n");
                        gamma_val_arr[i, j] = gamma_val;



                    }

                    // add to csv to function can return Gamma csv
                    gammaCSV  = gammaCSV  + (gamma_val_arr[i, j]+ ",");

                }
            }

     

            // TrimEnd to remove last "," 

            gammaCSV = gammaCSV.TrimEnd(',');
            writeDebugLog(" Final Gamma Csv is  " + gammaCSV);
            return gammaCSV;
        }
        /// <summary>
        /// Concatenates, in this order, the premium, n deltas, n vegas, one theta, one rho per
        /// distinct currency and n(n+1)/2 gammas into one flat CSV with no labels, so a reader has
        /// to use these counts to split it. Two underlyings in two currencies give 1 + 2 + 2 + 1 +
        /// 2 + 3 = 11 values. Each part runs its own separate simulations, so the base premium is
        /// simulated both here and inside gamma.
        /// </summary>
        public string getPremiumGreeks(string initialSpot,string startDay, string dayBasis, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string currencyStr)
        {

            System.Text.StringBuilder result = new System.Text.StringBuilder();

            result.Append(getPremium(initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression));
            result.Append(",");

            result.Append(getDeltaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression));
            result.Append(",");

            result.Append(getVegaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression));
            result.Append(",");

            result.Append(getThetaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression));
            result.Append(",");

            result.Append(getRhoGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, currencyStr));
            result.Append(",");

            result.Append(getGammaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression));

            return result.ToString();
        }
        /// <summary>
        /// Appends the text exactly as given, with no separator or timestamp of its own, creating
        /// the file on first use; callers supply their own newlines and time text.
        /// </summary>
        public void writeDebugLog(string text)
        {
            File.AppendAllText(logfilePath + "\\CsharpMonteCarlo_DebugLog.txt", text);
        }
    }
}

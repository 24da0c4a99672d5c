/*
 * Prices a basket option by Monte Carlo and estimates its deltas by bumping spots. The caller's C#
 * fragments are spliced into a generated console program, which is compiled once to an executable.
 * That executable is then run as a child process, and the premium it prints is read back. Values
 * baked into the source (counts, tenor, day basis, init code) are fixed per compile. Spots, rates,
 * yields, vols, correlations, start day and seed are passed on the command line, so one executable
 * can be rerun for many bumped spot sets. The compiled path is held in Output, so generateExe must
 * run before any process is launched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Diagnostics;




namespace CsharpCMDMonteCarlo
{
    /// <summary>
    /// Each public entry point compiles through generateExe and then runs the result.
    /// getPremiumAntithetic runs it once. getDeltaGeneric runs it twice per underlying.
    /// getDeltaMatrix runs it twice per underlying for each of the 3^n spot scenarios. An instance
    /// shares one Output path across calls, so calls on one instance are not independent.
    /// </summary>
    public class MonteCarloAntitheticCMDLineGreeks
    {
        /// <summary>
        /// Directory for the debug log; writeDebugLog appends a backslash and a fixed file name to
        /// it, so it should not end with a separator.
        /// </summary>
        public string logfilePath;
        public String sessionID;

        /// <summary>
        /// Path of the compiled simulator. It starts empty, is handed to the compiler as
        /// OutputAssembly and is overwritten with the compiler's actual output path after a clean
        /// build; every Process launch uses it as FileName.
        /// </summary>
        public string Output;

        /// <summary>
        /// Only records the log directory and clears Output; nothing is compiled until a pricing or
        /// delta method is called.
        /// </summary>
        public MonteCarloAntitheticCMDLineGreeks(string logpath)
        {
           logfilePath = logpath;
           Output = "";
        }
        /// <summary>
        /// Compiles the simulator from the given fragments, runs it once and returns its printed
        /// average payoff as a string. Returns "-1" when compilation fails. Returns "0" when the
        /// output cannot be parsed, in which case the exception goes to
        /// CsharpMonteCarlo_ErrorLog.txt in the working directory. All numeric inputs arrive as
        /// strings, and list inputs are comma-separated with one entry per underlying.
        /// </summary>
        public String getPremiumAntithetic(Boolean seeded,
                                   string initialSpot,
                                   string startDay,
                                   string dayBasis,
                                   string rate,
                                   string dividendYield,
                                   string volatility,
                                   string totalTenor, 
                                   string noOfUnderlyings,
                                   string correlation,
                                   string simulations,
                                   string init_Expression,
                                   string path_Expression, 
                                   string payoff_Expression)
        {
            string hash;
            // A seeded run derives its seed from a hash of the inputs, so identical inputs
            // (ignoring spaces) feed the child the same seed and Random sequence. The string "0"
            // tells the generated program to use an unseeded Random instead.
            if (seeded)
            {
                hash = getHashForGivenParams(initialSpot,
                                             startDay,
                                             dayBasis,
                                             rate,
                                             dividendYield,
                                             volatility,
                                             totalTenor,
                                             noOfUnderlyings,
                                             correlation,
                                             simulations,
                                             init_Expression);

            }
            else
            {
                hash = "0";
            }
            // The argument string is built before compiling because it depends only on the inputs,
            // not on the executable; its seven space-separated tokens map to args[0]..args[6] in
            // the generated Main.
            string cmdLineArgs = getCMDLineArgs(hash,
                                                initialSpot,
                                                rate,
                                                dividendYield,
                                                volatility,
                                                correlation,
                                                startDay);
            // Stays 0 if the child's output fails to parse, and becomes -1 only when generateExe
            // reports a compile error.
            double premium = 0;
            // generateExe returns 0 on success and also updates Output to the compiled path, which
            // the launch below relies on.
            if (generateExe(
                            initialSpot, 
                            startDay,
                            dayBasis,
                            rate,
                            dividendYield,
                            volatility, 
                            totalTenor,
                            noOfUnderlyings,
                            correlation,
                            simulations, 
                            init_Expression,
                            path_Expression,
                            payoff_Expression) == 0)
            {
                writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO EXE CREATED --------------------------------\n"));
                writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO STARTED --------------------------------\n"));

                // The child runs hidden with its standard output redirected, because that output
                // is the only channel carrying the result back.
                Process process = new Process();

                // Setup executable and parameters
                process.StartInfo.FileName = Output;
                // Output was just set by generateExe to the compiled assembly path.
                process.StartInfo.Arguments = cmdLineArgs;
                // Redirecting StandardOutput requires UseShellExecute to be false.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardOutput = true;

                // Go
                process.Start();


               
                // Blocks until the simulation finishes; the generated Main writes a single line,
                // totalPayoff/Nsims, before exiting.
                process.WaitForExit();

                writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO ENDED --------------------------------\n"));
                try 
                {
                    premium = Convert.ToDouble(process.StandardOutput.ReadToEnd());
                    writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + premium.ToString() + "\n"));
                
                }
                catch(Exception ex)
                {
                    // Parse failures are appended to an error log file in the working directory
                    // rather than the debug log; premium keeps its initial 0.
                    string toLog = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + ex.ToString();
                    File.AppendAllText("CsharpMonteCarlo_ErrorLog.txt", toLog);
                }
            
            }
            else
            {
                // -1 signals a compile failure to the caller; the error details are already in
                // CsharpMonteCarlo_ErrorLog.txt.
                premium = -1;
            }
            return premium.ToString();


        }

        /// <summary>
        /// Builds the complete source of a console program as text, compiles it with CodeDom to an
        /// executable and stores its path in Output. Returns 0 on success and -1 on the first
        /// compiler error. noOfUnderlyings, simulations, dayBasis and totalTenor are pasted in as
        /// C# literals, so they must be valid C# number text. The three expression arguments are
        /// pasted in verbatim as statements.
        /// </summary>
        private Int32 generateExe(string initialSpot,
                                  string startDay,
                                  string dayBasis,
                                  string rate,
                                  string dividendYield,
                                  string volatility,
                                  string totalTenor,
                                  string noOfUnderlyings,
                                  string correlation,
                                  string simulations,
                                  string init_Expression,
                                  string path_Expression,
                                  string payoff_Expression)
        {



            CodeDomProvider codePrvdr = new CSharpCodeProvider();
            ICodeCompiler icc = codePrvdr.CreateCompiler();
            CompilerParameters cmprms = new CompilerParameters();
            // GenerateExecutable makes the compiler emit an .exe with a Main entry point instead
            // of a library, which is what Process.Start launches.
            cmprms.GenerateExecutable = true;

            // Output is whatever the previous call left, or empty on the first call; the real path
            // is read back from the results afterwards.
            cmprms.OutputAssembly = Output;


           

            // The generated code uses only System types such as Math, Random, Convert and Console,
            // so these three references cover it; any other namespace used inside the expressions
            // would fail to compile.
            cmprms.ReferencedAssemblies.Add("System.dll");
            cmprms.ReferencedAssemblies.Add("mscorlib.dll");
            cmprms.ReferencedAssemblies.Add("System.Core.dll");
           
          
            StringBuilder sb = new StringBuilder();

            // The compile-time constants are declared ahead of the caller's init code, so that
            // code can refer to noOfUnderlying, Nsims, dayBasis and totalTenor. For example,
            // noOfUnderlyings "2" and simulations "10001" become "int noOfUnderlying=2;" and "int
            // Nsims =10001;".
            init_Expression = "int noOfUnderlying=" + noOfUnderlyings + ";\n" +
                              "int Nsims =" + simulations + ";\n" +
                              "double dayBasis=" + dayBasis + ";\n" +
                              "int totalTenor=" + totalTenor + ";\n" + 
                              init_Expression;
          
            string newlineAndTab = "\n";
            CompilerResults cr;
            // The three expressions are logged before compiling, so a compile error reported
            // against the generated source can be matched to the fragment that caused it.
            writeDebugLog( newlineAndTab+ 
                  DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                  "--------------------------------MONTE CARLO INITIATED-------------------------------------- \n");
              
            
                                            
                                            
            writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                            "\t-------------------------------------INIT EXPRESSION------------------------------------ \n"
                            + init_Expression + "\n"));
            
            
            writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                           "\t-------------------------------------PATH EXPRESSION------------------------------------- \n"
                            + path_Expression + "\n"));
                        
            writeDebugLog((DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                           "\t--------------------------------------PAYOFF EXPRESSION------------------------------------ \n"
                           + payoff_Expression + "\n"));

            // From here sb holds the generated program: a using line, a namespace and a class
            // whose static Main receives the per-run values as command-line arguments.
            sb.Append(
                           " using System;       \r\n" +
                           "    \r\n" +
                           "                  namespace MonteCarloNamespace\r\n" +
                           "                      {\r\n" +
                           "                          class MonteCarloClass\r\n" +
                           "                                {\r\n"
                           );

            // These statics belong to the generated class. boxMullerN2cached carries the spare
            // Box–Muller normal between draws. startDay is static so the generated discounted
            // helper can read it after Main overwrites it from args[6].
            sb.AppendLine("    //############################################################################# Global Variables ###################################################################################\r\n" +
                           "                                 public static double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers       \r\n" +
                           "                                 public static double twoPi =2 * Math.PI;                                                   // set value of PI\r\n" +
                           "                                 public static  int startDay = 1;                                                           // set start day for simulations   \r\n" +
                           "    \r\n" +
                           "                              static void Main(string[] args)\r\n" +
                           "                                          {\r\n" +
                           "                          ");

            // The caller's init code runs first inside Main. The appended prologue then reads seed
            // = args[0], then comma lists of spots, rates, dividend yields and vols from
            // args[1]..args[4], correlations from args[5] and startDay from args[6]. It rounds an
            // odd Nsims up by one so the run splits into two equal antithetic halves, e.g. 10001
            // becomes 10002 with halfSims 5001. A seed of 0 gives an unseeded Random; any other
            // seed is passed through Math.Abs, since a hash can be negative.
            sb.AppendLine(init_Expression);
            // DECLARATIONS VARIABLE and other Array variables
            sb.AppendLine("\r\n" +
                          "                                              int seed=Convert.ToInt32(args[0]);\r\n" +
                          "\r\n" +
                          "                                              startDay=Convert.ToInt32(args[6]);\r\n" +
                          "\r\n" +

                          "                                              string spotlist = args[1];\r\n" +
                          "                                              string[] spots = spotlist.Split(new Char[] { ',' });\r\n" +
                          "                              \r\n" +
                          "\r\n" +
                          "                                              double [] initSpot_list= new double[noOfUnderlying];                                             \r\n" +
                          "                                              for (int i = 0; i < spots.Length; i++ )\r\n" +
                          "                                              {\r\n" +
                          "                                                  initSpot_list[i] = Convert.ToDouble(spots[i]);\r\n" +
                          "                                              }\r\n" +
                          "\r\n" +

                           "                                              string ratelist = args[2];\r\n" +
                          "                                              string[] rates = ratelist.Split(new Char[] { ',' });\r\n" +
                          "                                              double [] rateList=new double[noOfUnderlying];\r\n" +
                          "                                              for (int i = 0; i < rates.Length; i++ )\r\n" +
                          "                                              {\r\n" +
                          "                                                  rateList[i] = Convert.ToDouble(rates[i]);\r\n" +
                          "                                              }\r\n" +

                          "                                              string dividendYieldList = args[3];\r\n" +
                          "                                              string[] dividendYields = dividendYieldList.Split(new Char[] { ',' });\r\n" +
                          "                                              double [] dividendYield_list=new double[noOfUnderlying];\r\n" +
                          "                                              for (int i = 0; i < dividendYields.Length; i++ )\r\n" +
                          "                                              {\r\n" +
                          "                                                  dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);\r\n" +
                          "                                              }\r\n" +
                          "\r\n" +

                          "                                              string volList = args[4];\r\n" +
                          "                                              string[] vols = volList.Split(new Char[] { ',' });\r\n" +
                          "                                              double [] vol_list=new double[noOfUnderlying];\r\n" +
                          "                                              for (int i = 0; i < vols.Length; i++ )\r\n" +
                          "                                              {\r\n" +
                          "                                                  vol_list[i] = Convert.ToDouble(vols[i]);\r\n" +
                          "                                              }\r\n" +
                          "\r\n" +

                          "                                             string corrList = args[5];\r\n" +
                          "                                             string[] correlations = corrList.Split(new Char[] { ',' });\r\n" +
                          "                                             double [] correlation_list=new double[correlations.Length];\r\n" +
                          "                                             \r\n" +
                          "                                              for (int i = 0; i < correlation_list.Length; i++ )\r\n" +
                          "                                              {\r\n" +
                          "                                                  correlation_list[i] = Convert.ToDouble(correlations[i]);                                                  \r\n" +
                          "                                              }\r\n" +
                          "\r\n" +
                          "                              //    DECLARATIONS\r\n" +
                          "    \r\n" +
                          "                              if (Nsims % 2 != 0)\r\n" +
                          "                                      {\r\n" +
                          "                                          Nsims++;\r\n" +
                          "                                      }\r\n" +
                          "        \r\n" +
                          "                              double dTenor=1/dayBasis;                                                                  // calculate dTenor \r\n" +
                          "                              double[] Drift =  new double[noOfUnderlying];                                              // values of DRFIT \r\n" +
                          "                              double Diffusion = 0;                                                                      // to catch values of DIFFUSION\r\n" +
                          "                              Random rnd;\r\n" +
                          "                              if (seed == 0)\r\n" +
                          "                              {\r\n" +
                          "                                rnd = new Random();                                                                     // random object to generate random numbers \r\n" +
                          "                              }                                                                                       \r\n" +
                          "                              else                                                                                    \r\n" +
                          "                              {                                                                                       \r\n" +
                          "                                rnd = new Random(Math.Abs(seed));                                                       // random object  with seed to generate random numbers \r\n" +
                          "                              }                              \r\n" +
                          "\r\n" +
                          "                              double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                  // create a correlation matrix\r\n" +
                          "                              double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                           // create a Cholesky matrix  \r\n" +
                          "                              double[,,] GaussRandom = new double[noOfUnderlying,Nsims,totalTenor+1];                    // final value of epsilon in equation\r\n" +
                          "                              double[] epsilon_arr = new double[noOfUnderlying];                                         // to hold values of epsilon for randomnumbers\r\n" +
                          "                              double[] spot_sim = new double[noOfUnderlying];                                            // create and array to hold spots\r\n" +
                          "                              double premium=0;\r\n" +
                          "                              double totalPayoff=0;\r\n" +
                          "                              double sqrtDtenor=  Math.Sqrt(dTenor);\r\n" +
                          "                              double res = 0;\r\n" +
                          "                              double z = 0;\r\n" +
                          "                              double cosZ = 0;\r\n" +
                          "                              double sinZ = 0;\r\n" +
                          "                              double factor = 0;\r\n" +
                          "                              int halfSims = Nsims / 2; \r\n" +
                          "    \r\n" +
                          "                          ");
            // For a basket, the correlation list fills the upper triangle row by row and is
            // mirrored, with 1 on the diagonal. For three underlyings the list is ρ01,ρ02,ρ12, so
            // n(n-1)/2 values are read. A Cholesky factor L with C = L·Lᵀ is then computed. For
            // two underlyings with ρ=0.5, L is [[1,0],[0.5,0.866]], so the second correlated
            // normal is 0.5·e0 + 0.866·e1.
            sb.Append("                             \r\n" +
                          "                                       \r\n" +
                          "    //##################################################################  FOR BASKET #################################################################################################\r\n" +
                          "                                  // Code:-- To build array of correlation for n elements \r\n" +
                          "                                  // This part creates a matrix of n by n size with correlations of each underlying with other\r\n" +
                          "    \r\n" +
                          "                                  if(noOfUnderlying>1)\r\n" +
                          "                                  {\r\n" +
                          "                                       int l = 0;\r\n" +
                          "                                       for (int i = 0; i < noOfUnderlying; i++)\r\n" +
                          "                                       {\r\n" +
                          "                                           for (int j = 0; j < noOfUnderlying; j++)\r\n" +
                          "                                           {\r\n" +
                          "                                               if (i == j)\r\n" +
                          "                                               {    \r\n" +
                          "                                                   correlationMatrix[i, j] = 1;                          // diagonal elementss\r\n" +
                          "                                               }                                                         \r\n" +
                          "                                               else if (j < i)                                           \r\n" +
                          "                                               {                                                         \r\n" +
                          "                                                   correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          \r\n" +
                          "                                               }                                                         \r\n" +
                          "                                               else                                                      \r\n" +
                          "                                               {                                                         \r\n" +
                          "                                                   correlationMatrix[i, j] = correlation_list[l];        // upper triangle \r\n" +
                          "                                                   l++;\r\n" +
                          "                                               }\r\n" +
                          "                                           }\r\n" +
                          "                                        }\r\n" +
                          "    //################################################################################# CHOLESKY MAIN LOGIC##############################################################################\r\n" +
                          "                                //  This Part makes a CHOLESKY decomposition matrix which is a lower triangluar matrix \r\n" +
                          "                                //  this matrix is used to get correlated random numbers further in the code\r\n" +
                          "               \r\n" +
                          "                                       double temp = 0;\r\n" +
                          "                                       for (int i = 0; i < noOfUnderlying; i++)           \r\n" +
                          "                                       {\r\n" +
                          "                                           for (int k = 0; k <= i; k++)\r\n" +
                          "                                           {\r\n" +
                          "                                               temp = 0;\r\n" +
                          "                                               for (int j = 0; j <= k; j++)\r\n" +
                          "                                               {\r\n" +
                          "                                                   temp = temp + (LowerMat[i, j] * LowerMat[k, j]);\r\n" +
                          "                                               }\r\n" +
                          "                                               if (i == k)\r\n" +
                          "                                               {\r\n" +
                          "                                                   LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);\r\n" +
                          "                                               }\r\n" +
                          "                                               else\r\n" +
                          "                                               {\r\n" +
                          "                                                   LowerMat[i, k] = (1.0 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);\r\n" +
                          "                                               }                                           \r\n" +
                          "                                           }\r\n" +
                          "                                       }       \r\n" +
                          "                                   }                            \r\n" +
                          "    //####################################################################################################################################################################################\r\n");





            // The generated code precomputes the per-step log drift (r − q − σ²/2)·dt once per
            // underlying, with dt = 1/dayBasis. For r=0.05, q=0.01, σ=0.2 and dayBasis 365, that
            // is (0.04 − 0.02)/365 ≈ 0.0000548 per day.
            sb.AppendLine(
                         "                for (int i = 0; i < noOfUnderlying; i++)           \r\n" +
                          "                                       {                             \r\n" +
                          "                                          Drift[i] = ( (rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * dTenor;\r\n" +
                          "                                       }\r\n");

            // The generated path loop resets each path to the initial spots and steps days
            // startDay..totalTenor inclusive. Only paths in the first half draw normals, using
            // Box–Muller with one cached spare and then correlating them through L. Each draw is
            // also stored negated at index halfSims+ithSim, so the second half replays the
            // mirrored shocks. Because of this, GaussRandom keeps every draw for all paths and
            // days, so memory grows with noOfUnderlying·Nsims·(totalTenor+1). With one underlying
            // the shock is multiplied by the first correlation value instead of L. Each spot then
            // moves by exp(drift + σ·√dt·Z).
            sb.AppendLine("   \r\n" +
                         "                                           for (int ithSim = 0; ithSim < Nsims; ithSim++)                                                                                               // start of simulation loop\r\n" +
                          "                                                       {                                                                                                                                                                    \r\n" +
                          "                                                         initSpot_list.CopyTo(spot_sim, 0);                                                                                             // inititalize the spot_sim\r\n" +
                          "                                                           for (int tenor=startDay; tenor <= totalTenor; tenor++)                                                                       // start of tenor loop\r\n" +
                          "                                                             {    \r\n" +
                          "    \r\n" +
                          "                                                                if (ithSim < Nsims / 2)\r\n" +
                          "                                                                {\r\n" +
                          "                                                                   for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)\t                                                                // A path function i.e. sample stock price for each share in the basket\r\n" +
                          "                                                                    {\r\n" +
                          "    \r\n" +
                          "              //    Box Muller Function for generating normally distributed of random numbers \r\n" +
                          "              //\r\n" +
                          "              //    Box-Muller Algorithm gets two random numbers from range 0 to 1 and gives 2 normally distributed random numbers.\r\n" +
                          "              //    reason for using box muller - 1. same algorithm is used by numpy in python \r\n" +
                          "              //                                  2. easy to understand and fast.\r\n" +
                          "              //                                  3. uses caching to improve the performance\r\n" +
                          "              //    Box Muller with Loop factor:- Antithetic variates.\r\n" +
                          "              //    The idea behind this is that Monte Carlo works best if the simulated variables are ''spread'' out as closely as possible to the true distribution.\r\n" +
                          "              //    One property of the normal is that it is symmetric around zero, and the median value is zero. \r\n" +
                          "              //    An easy way to do this is to first simulate a unit random normal variable Z, and then use both Z and -Z to generate the lognormal random variables. \r\n" +
                          "    \r\n" +
                          "                                                                    if (boxMullerN2cached == 0)\r\n" +
                          "                                                                     {\r\n" +
                          "                                                                         z = twoPi * rnd.NextDouble();\r\n" +
                          "                                                                         cosZ = Math.Cos(z);\r\n" +
                          "                                                                         sinZ = Math.Sin(z);\r\n" +
                          "                                                                         factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2.0);\r\n" +
                          "                                                                         res = factor * cosZ;\r\n" +
                          "                                                                         boxMullerN2cached = factor * sinZ;\r\n" +
                          "                                                                     }\r\n" +
                          "                                                                     else\r\n" +
                          "                                                                     {\r\n" +
                          "                                                                         res = boxMullerN2cached;\r\n" +
                          "                                                                         boxMullerN2cached = 0;\r\n" +
                          "                                                                     }\r\n" +
                          "                                                                     epsilon_arr[iSpot] = res;\r\n" +
                          "    \r\n" +
                          "                                                                    }   \r\n" +
                          "    \r\n" +
                          "                                                                    if (noOfUnderlying > 1)\r\n" +
                          "                                                                    {   \r\n" +
                          "                                                                        for (int i = 0; i < noOfUnderlying; i++)                                                                      // Underlying Loops\r\n" +
                          "                                                                        {\r\n" +
                          "                                                                            GaussRandom[i, ithSim, tenor] = 0;                                                                        // set GAUSSRANDOM AS 0 for each share\r\n" +
                          "                                                                            for (int j = 0; j < noOfUnderlying; j++)\r\n" +
                          "                                                                            {\r\n" +
                          "                                                                                GaussRandom[i, ithSim, tenor] = GaussRandom[i, ithSim, tenor] + LowerMat[i, j] * epsilon_arr[j];      // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS                                                                           \r\n" +
                          "                                                                            }\r\n" +
                          "                                                                            GaussRandom[i, halfSims + ithSim, tenor] = GaussRandom[i, ithSim, tenor] * -1;                                        \r\n" +
                          "                                                                        }\r\n" +
                          "                                                                    }\r\n" +
                          "                                                                    else\r\n" +
                          "                                                                    {\r\n" +
                          "                                                                        GaussRandom[0, ithSim, tenor] = correlation_list[0] * epsilon_arr[0];                                        // if only one share is present\r\n" +
                          "                                                                        GaussRandom[0, halfSims + ithSim, tenor] = GaussRandom[0, ithSim, tenor] * -1;\r\n" +
                          "                                                                    }                                                                               \r\n" +
                          "                                                                }\r\n" +
                          "                                                                     for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)                                                            // Underlyings loop \r\n" +
                          "                                                                     {\r\n" +
                          "                                                                        // Note : Drift Part is Precalculated for optimization  \r\n" +
                          "                                                                         Diffusion = vol_list[iSpot] * sqrtDtenor * GaussRandom[iSpot, ithSim, tenor];\r\n" +
                          "                                                                         spot_sim[iSpot] = spot_sim[iSpot] * Math.Exp(Drift[iSpot] + Diffusion);\r\n" +
                          "                                                                     }\r\n" +
                          "                            ");
        // The path fragment is placed inside the day loop, after the spots for that day are
        // updated. There it can read spot_sim, tenor, ithSim and the other locals to track
        // path-dependent state.
        sb.AppendLine(path_Expression);
        // payoff expression starts here
        sb.AppendLine("                }     ");
        // The closing brace above ends the day loop, so the payoff fragment runs once per path
        // after its last day. It has to leave the path's value in the local premium, which the
        // next line adds to totalPayoff.
        sb.AppendLine(payoff_Expression);
        // payoff expression ends here

        sb.AppendLine("      totalPayoff=totalPayoff + premium;                                                                                                               // get total payoff          \r\n" +
                      "                                                                                                                                                                                     \r\n" +
                      "                                                                } ");

        // The generated Main writes only the average payoff. That single line of standard output
        // is what the launching code parses as the premium or as a bumped-run result.
        sb.AppendLine("                                                                                                                                                       \r\n" +
                      "                              Console.WriteLine(totalPayoff/Nsims);                                                                                                                  // average of all payoffs\r\n" +
                      "                           } //end of Main");

        // Helpers callable from the fragments. discounted scales an amount by exp(−rate·(tenor −
        // startDay + 1)/dayBasis); for tenor 365, startDay 1 and dayBasis 365 that is exp(−rate).
        // getWorstPerforming returns the index with the lowest spot/initial ratio. Its search
        // starts from 999, so index 0 is returned when no ratio is below that.
        sb.AppendLine("    //######################################################################################################################################################################################################            \r\n" +
                       "    \r\n" +
                       "                               public static double discounted(double amount , int tenor,double rate,double dayBasis)\r\n" +
                       "                                          {\r\n" +
                       "                                              return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1)/dayBasis)));        \r\n" +
                       "                                          }\r\n" +
                       "    //####################################################################################################################################################################################\r\n" +
                       "                                public static int getWorstPerforming( double[] initSpot_list,double[] spot_sim)\r\n" +
                       "                                        {\r\n" +
                       "                                            double performance = 999;\r\n" +
                       "                                            int index = 0;\r\n" +
                       "                                            for (int i = 0; i < initSpot_list.Length; i++)\r\n" +
                       "                                            {\r\n" +
                       "                                                if (spot_sim[i] / initSpot_list[i] < performance)\r\n" +
                       "                                                {\r\n" +
                       "                                                    performance = spot_sim[i] / initSpot_list[i];\r\n" +
                       "                                                    index = i;\r\n" +
                       "                                                }\r\n" +
                       "                                            }\r\n" +
                       "                                            return index;\r\n" +
                       "                                        }\r\n" +
                       "    //####################################################################################################################################################################################\r\n" +
                       "                                      } // end of class\r\n" +
                       "                                 } // end of namespace\r\n" +
                       "                    ");

            // CodeDom compiles the source text in one call; the resulting CompilerResults carries
            // both the error list and the path of the emitted assembly.
            cr = icc.CompileAssemblyFromSource(cmprms, sb.ToString());

            string errorInfo;
            Int32 errorCode;
            // The check uses Errors.Count, so compiler warnings in that collection also count. The
            // return sits inside the loop, so only the first entry is written to the error log
            // before -1 comes back.
            if (cr.Errors.Count > 0)
            {
                foreach (CompilerError ce in cr.Errors)
                {
                    string newLineStr = "\n";
                    // ce.Line refers to the generated source, not to the caller's fragment. The
                    // expressions logged earlier in the debug log are needed to map it back.
                    errorInfo = newLineStr + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                                "\t" + "Line number " + ce.Line + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" +
                                Environment.NewLine + Environment.NewLine;

                    File.AppendAllText("CsharpMonteCarlo_ErrorLog.txt", errorInfo);
                    errorCode = -1; 
                    return errorCode;
                }
            }
            // Output is updated only on success; later Process launches in every entry point use
            // this path.
            Output = cr.PathToAssembly.ToString();
            return 0;
        }

        /// <summary>
        /// Appends text to CsharpMonteCarlo_DebugLog.txt under logfilePath. The file is created on
        /// first use, but the directory has to exist. Callers add their own timestamps and newlines
        /// to the text.
        /// </summary>
        private void writeDebugLog(string text)
        {
            string toLog = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + text;

           
            File.AppendAllText(logfilePath + "\\CsharpMonteCarlo_DebugLog.txt", text);
        }

        /// <summary>
        /// Builds a seed from the inputs that shape a run. It concatenates the value strings, with
        /// spaces removed from the lists and the init code, and takes the string's GetHashCode as
        /// decimal text, which may be negative. The path and payoff expressions are not part of it,
        /// so runs differing only in those share a seed.
        /// </summary>
        private String getHashForGivenParams(string initialSpot,
                                     string startDay,
                                     string dayBasis,
                                     string rate,
                                     string dividendYield,
                                     string volatility,
                                     string totalTenor,
                                     string noOfUnderlyings,
                                     string correlation,
                                     string simulations,
                                     string init_Expression)
        {
           // For removing any unnecessary differentiator in hashcode which might end up creating copies of same assemblies, hashcode is being constructed by removing whitespaces
            StringBuilder sb = new StringBuilder();
            // Removing spaces makes "100, 200" and "100,200" hash alike, matching how
            // getCMDLineArgs passes the same list.
            sb.Append(initialSpot.Replace(" ", ""));
            sb.Append(startDay);
            sb.Append(dayBasis);
            sb.Append(rate.Replace(" ", ""));
            sb.Append(dividendYield.Replace(" ", ""));
            sb.Append(volatility.Replace(" ", ""));
            sb.Append(totalTenor.Replace(" ", ""));
            sb.Append(noOfUnderlyings);
            sb.Append(correlation.Replace(" ", ""));
            sb.Append(simulations);
            sb.Append(init_Expression.Replace(" ", ""));

            // Concatenating without separators means different splits of the same characters, such
            // as startDay "1"+dayBasis "365" versus "13"+"65", produce the same string and the
            // same seed.
            return sb.ToString().GetHashCode().ToString();
            
        }
        /// <summary>
        /// Produces the child's argument line: seed, spots, rates, dividend yields, vols,
        /// correlations and startDay, separated by single spaces. Spaces inside each comma list are
        /// removed, because one would split that list into extra argv entries and shift every later
        /// position in the generated Main.
        /// </summary>
        private string getCMDLineArgs(string hashStr,
                                              string initialSpot, string rate, string dividendYield,
                                              string volatility, string correlation, string startDay)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append(hashStr + " ");
            sb.Append(initialSpot.Replace(" ", "") + " ");
            sb.Append(rate.Replace(" ", "") + " ");
            sb.Append(dividendYield.Replace(" ", "") + " ");
            sb.Append(volatility.Replace(" ", "") + " ");
            sb.Append(correlation.Replace(" ", "") + " ");
            // startDay is the last token and becomes args[6]. It is not stripped, so it must be a
            // plain integer string.
            sb.Append(startDay);

            return sb.ToString();
        }

        /// <summary>
        /// Estimates each underlying's delta by central difference. Underlying i is bumped up and
        /// down by the fraction deltaPerc, with the other spots unchanged, and the two simulator
        /// runs are launched in batches of ProcessorCount. The deltas come back as a comma-joined
        /// string in underlying order. For example, S=100, deltaPerc 0.01, premiums 10.6 and 9.4
        /// give (10.6 − 9.4)/(2·0.01·100) = 0.6.
        /// </summary>
        public string getDeltaGeneric(Boolean seeded,
                                 string initialSpot,
                                 string startDay,
                                 string dayBasis,
                                 string rate,
                                 string dividendYield,
                                 string volatility,
                                 string totalTenor,
                                 string noOfUnderlyings,
                                 string correlation,
                                 string simulations,
                                 string init_Expression,
                                 string path_Expression,
                                 string payoff_Expression,
                                 string deltaPerc = "0.01")
        {
            writeDebugLog("Generic Delta called\n");

            

            // basketSize sizes every array below, so initialSpot must hold at least that many
            // comma-separated entries, or the parse loop runs past spotsStr.
            Int32 basketSize = Convert.ToInt32(noOfUnderlyings);

            double[] delta = new double[basketSize];
            double[] initSpotDoub = new double[basketSize];

            string[] spotsStr = initialSpot.Split(new Char[] { ',' });

            string deltaUp = "";
            string deltaDown = "";
            string jsonResponse = "";

            double deltaUpPremium = 0;
            double deltaDownPremium = 0;

            int nProcessors = System.Environment.ProcessorCount;

            // The run arrays are interleaved: slot 2i is the up-bump run for underlying i and slot
            // 2i+1 is the down-bump run. The result loop at the end relies on this order.
            string[] runArgs2 = new string[basketSize * 2];
            string[] runResults = new string[basketSize * 2];
            string[] cmdLineArgs = new string[basketSize * 2];
            Int32 index = 0;

            // The executable is compiled once from the unbumped inputs; the bumped spots reach it
            // only through args[1], which is what makes reusing one build possible.
            generateExe(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations,
                        init_Expression, path_Expression, payoff_Expression);
            for (Int32 i = 0; i < initSpotDoub.Length; i++)
            {
                initSpotDoub[i] = Convert.ToDouble(spotsStr[i]);
            }


            // For each underlying i, the inner loop rebuilds both spot lists from scratch. Only
            // position i is scaled by 1 ± deltaPerc. For spots 100,200 and i=0 that gives
            // "101,200" and "99,200".
            for (Int32 i = 0; i < delta.Length; i++)
            {
                deltaUp = "";
                deltaDown = "";

                for (Int32 j = 0; j < delta.Length; j++)
                {
                    if (i == j)
                    {
                        deltaUp += (initSpotDoub[j] * (1 + Convert.ToDouble(deltaPerc))).ToString() + ",";
                        deltaDown += (initSpotDoub[j] * (1 - Convert.ToDouble(deltaPerc))).ToString() + ",";

                    }
                    else
                    {
                        deltaDown += initSpotDoub[j].ToString() + ",";
                        deltaUp += initSpotDoub[j].ToString() + ",";
                    }
                }

                // The loop appends a comma after every element, so the trailing one is trimmed to
                // keep the list parseable by the child's Split.
                deltaDown = deltaDown.TrimEnd(new char[] { ',' });
                deltaUp = deltaUp.TrimEnd(new char[] { ',' });

                runArgs2[index] = deltaUp;
                runArgs2[index + 1] = deltaDown;

                if (seeded)
                {
                    // The hash is taken from the up-bumped spots and reused for the down run, so
                    // both runs of a pair get the same seed and the same Random sequence.
                    string hash = getHashForGivenParams(runArgs2[index],
                                                        startDay,
                                                        dayBasis,
                                                        rate,
                                                        dividendYield,
                                                        volatility,
                                                        totalTenor,
                                                        noOfUnderlyings,
                                                        correlation,
                                                        simulations,
                                                        init_Expression);
                    cmdLineArgs[index] = getCMDLineArgs(hash,
                                                            runArgs2[index],
                                                            rate,
                                                            dividendYield,
                                                            volatility,
                                                            correlation,
                                                            startDay);
                    cmdLineArgs[index + 1] = getCMDLineArgs(hash,
                                                            runArgs2[index + 1],
                                                            rate,
                                                            dividendYield,
                                                            volatility,
                                                            correlation,
                                                            startDay);

                }
                else
                {
                    // Unseeded pairs pass "0", so each child builds its own unseeded Random.
                    cmdLineArgs[index] = getCMDLineArgs("0",

                                                             runArgs2[index],
                                                             rate,
                                                             dividendYield,
                                                             volatility,
                                                             correlation,
                                                             startDay);


                    cmdLineArgs[index + 1] = getCMDLineArgs("0",
                                                                runArgs2[index + 1],
                                                                rate,
                                                                dividendYield,
                                                                volatility,
                                                                correlation,
                                                                startDay);
                }
                index = index + 2;
            }

            // numTimes runs are split into ceil(numTimes/nProcessors) batches. For 3 underlyings
            // on 4 processors there are 6 runs in 2 batches, covering slots 0–3 and 4–5; end is
            // clamped so the last batch holds only what remains.
            Int32 numTimes = basketSize * 2;
            Int32 iterationsOfNprocesses = numTimes / nProcessors;
            Int32 start = 0;
            Int32 end = 0;

            if ((numTimes % nProcessors) == 0)
            {
                iterationsOfNprocesses = numTimes / nProcessors;
            }
            else
            {
                iterationsOfNprocesses = (numTimes / nProcessors) + 1;
            }
            for (int j = 0; j < iterationsOfNprocesses; j++)
            {
                start = j * nProcessors;
                end = start + nProcessors - 1;
                if (end >= numTimes)
                {
                    end = numTimes - 1;
                }



                // The batch-local arrays are indexed from 0, while cmdLineArgs and runResults use
                // global slots; the copy loops translate between them with start.
                string[] cmdLineArgsParallel = new string[end - start + 1];
                string[] outputParallel = new string[end - start + 1];
                Process[] processList = new Process[end - start + 1];

                index = 0;
                for (Int32 i = start; i <= end; i++)
                {
                    cmdLineArgsParallel[index] = cmdLineArgs[i];
                    index = index + 1;
                }

                // All processes of a batch are started before any is waited on, so up to
                // nProcessors simulations run at once.
                for (int i = 0; i < processList.Length; i++)
                {
                    processList[i] = new Process();
                    processList[i].StartInfo.FileName = Output;
                    processList[i].StartInfo.Arguments = cmdLineArgsParallel[i];
                    processList[i].StartInfo.UseShellExecute = false;
                    processList[i].StartInfo.CreateNoWindow = true;
                    processList[i].StartInfo.RedirectStandardOutput = true;
                    processList[i].Start();
                }
                // The next batch only starts after every process here has exited.
                for (int i = 0; i < processList.Length; i++)
                {
                    processList[i].WaitForExit();
                }
                // Get output
                for (int i = 0; i < processList.Length; i++)
                {
                    // Each child prints just its average payoff, so the whole stdout text is the
                    // result string for that slot.
                    outputParallel[i] = processList[i].StandardOutput.ReadToEnd().ToString();
                }

                index = 0;
                Int32 index1 = start;
                // Results are written back to global slots start..end, keeping the up/down
                // interleaving intact for the delta loop.
                for (Int32 i = start; i <= end; i++)
                {
                    runResults[index1] = outputParallel[index];
                    index1 = index1 + 1;
                    index = index + 1;
                }
            }

            // Slot 2i holds the up-bumped premium and 2i+1 the down-bumped one; the difference
            // over the spot change 2·deltaPerc·S gives the central-difference delta.
            for (Int32 i = 0; i < delta.Length; i++)
            {
                string jsonResponse11 = runResults[i * 2];
                string jsonResponse22 = runResults[i * 2 + 1];

                deltaUpPremium = Convert.ToDouble(jsonResponse11);

                deltaDownPremium = Convert.ToDouble(jsonResponse22);

                delta[i] = (deltaUpPremium - deltaDownPremium) / (2 * Convert.ToDouble(deltaPerc) * initSpotDoub[i]);
                writeDebugLog(delta[i].ToString() + "is DELTA" + i.ToString() + "\n");

                // Commas go between entries only, so the returned string has exactly basketSize
                // values and no trailing separator.
                if (i < (delta.Length - 1))
                {
                    jsonResponse += delta[i] + ",";
                }
                else
                {
                    jsonResponse += delta[i];
                }
            }

            writeDebugLog(jsonResponse + "\n");
            return jsonResponse;
        }

        /// <summary>
        /// Computes deltas over a grid of spot scenarios. Each underlying is kept, raised or
        /// lowered by percentChange percent (not a fraction), giving 3^n rows. In every row each
        /// underlying gets a central-difference delta with the fractional bump deltaPerc. The array
        /// holds one comma-joined string of n deltas per row, in createSpotMatrix order. For two
        /// underlyings that is 9 rows, 18 deltas and 36 simulator runs.
        /// </summary>
        public String[] getDeltaMatrix(Boolean seeded,
                                 Double percentChange,
                                 string initialSpot,
                                 string startDay,
                                 string dayBasis,
                                 string rate,
                                 string dividendYield,
                                 string volatility,
                                 string totalTenor,
                                 string noOfUnderlyings,
                                 string correlation,
                                 string simulations,
                                 string init_Expression,
                                 string path_Expression,
                                 string payoff_Expression,
                                 string deltaPerc = "0.01")
        {

            Int32 basketSize = Convert.ToInt32(noOfUnderlyings);

            // Three states per underlying give 3^n rows, e.g. 27 for three underlyings. The run
            // count is 2·n·3^n, so the process count grows quickly with basket size.
            double[,] deltaMatrix = new double[(Convert.ToInt32(Math.Pow(3,basketSize))),basketSize] ;

            double[] initSpotDoub = new double[basketSize];

            double[] originalSpots = new double[basketSize];

            string[] spotsStr = initialSpot.Split(new Char[] { ',' });

            string deltaUp = "";
            string deltaDown = "";

            double deltaUpPremium = 0;
            double deltaDownPremium = 0;

            int nProcessors = System.Environment.ProcessorCount;

            string[] spotLoop = new string[Convert.ToInt32(Math.Pow(3, basketSize))];
            string[] cmdLineArgs = new string[((Convert.ToInt32(Math.Pow(3, basketSize)))*basketSize) * 2];
            Int32 index = 0;

            // The simulation count is forced to 50000 regardless of the argument. It is compiled
            // into the executable and included in the seed hash.
            simulations = "50000";

            generateExe(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations,
                     init_Expression, path_Expression, payoff_Expression);

            // originalSpots is a separate copy because createSpotMatrix uses it as scratch space
            // and overwrites its entries during recursion.
            for (Int32 i = 0; i < initSpotDoub.Length; i++)
            {
                initSpotDoub[i] = Convert.ToDouble(spotsStr[i]);
                originalSpots[i] = Convert.ToDouble(spotsStr[i]);
            }

            double [,] spotMatrix= new  double[Convert.ToInt32(Math.Pow(3, basketSize)), basketSize];
        

            // Every row starts as the unbumped spots. functSpotMatrix multiplies the base value it
            // reads from the not-yet-written row, so this prefill has to come first.
            for (int j = 0; j < initSpotDoub.Length; j++)
            {
                for (int i = 0; i < Convert.ToInt32(Math.Pow(3, basketSize)); i++)
                {
                    spotMatrix[i, j] = initSpotDoub[j];
                }
            }

            // spotMatrix is an array, so it is already shared with the callee by reference; the
            // rows are written in place.
            createSpotMatrix(originalSpots, ref spotMatrix, percentChange, basketSize);

            string[] np_qtyParams1 = new string[((Convert.ToInt32(Math.Pow(3, basketSize))) * basketSize) * 2];

            string[] runArgs21 = new string[((Convert.ToInt32(Math.Pow(3, basketSize))) * basketSize) * 2];

            // The same up/down construction as getDeltaGeneric is applied to each scenario row in
            // turn. Slots 2·(i·n + k) and 2·(i·n + k)+1 hold the up and down runs for row i and
            // underlying k.
            for (int i = 0; i < Convert.ToInt32(Math.Pow(3, basketSize)); i++)
            {
                for (int k = 0; k < basketSize; k++)
                {
                    deltaUp = "";
                    deltaDown = "";

                    for (Int32 j = 0; j < basketSize; j++)
                    {
                        if (k == j)
                        {
                            deltaUp += (spotMatrix[i, j] * (1 + Convert.ToDouble(deltaPerc))).ToString() + ",";
                            deltaDown += (spotMatrix[i, j] * (1 - Convert.ToDouble(deltaPerc))).ToString() + ",";

                        }
                        else
                        {
                            deltaDown += spotMatrix[i, j].ToString() + ",";
                            deltaUp += spotMatrix[i, j].ToString() + ",";
                        }
                    }

                    deltaDown = deltaDown.TrimEnd(new char[] { ',' });
                    deltaUp = deltaUp.TrimEnd(new char[] { ',' });

                    runArgs21[index] = deltaUp;
                    runArgs21[index + 1] = deltaDown;

                    if (seeded)
                    {
                        // Each up/down pair shares one seed, hashed from the up-bumped list of
                        // that row, so pairs for different rows or underlyings get different
                        // seeds.
                        string hash = getHashForGivenParams(runArgs21[index],
                                                            startDay,
                                                            dayBasis,
                                                            rate,
                                                            dividendYield,
                                                            volatility,
                                                            totalTenor,
                                                            noOfUnderlyings,
                                                            correlation,
                                                            simulations,
                                                            init_Expression);
                        cmdLineArgs[index] = getCMDLineArgs(hash,
                                                                runArgs21[index],
                                                                rate,
                                                                dividendYield,
                                                                volatility,
                                                                correlation,
                                                                startDay);
                        cmdLineArgs[index + 1] = getCMDLineArgs(hash,
                                                                runArgs21[index + 1],
                                                                rate,
                                                                dividendYield,
                                                                volatility,
                                                                correlation,
                                                                startDay);
                        

                    }
                    else
                    {
                        cmdLineArgs[index] = getCMDLineArgs("0",

                                                                 runArgs21[index],
                                                                 rate,
                                                                 dividendYield,
                                                                 volatility,
                                                                 correlation,
                                                                 startDay);


                        cmdLineArgs[index + 1] = getCMDLineArgs("0",
                                                                    runArgs21[index + 1],
                                                                    rate,
                                                                    dividendYield,
                                                                    volatility,
                                                                    correlation,
                                                                    startDay);
                    }

                    index = index + 2;

                }
            }


            // Same ceil-division batching as getDeltaGeneric. For example, 36 runs on 8 processors
            // make 5 batches, the last covering slots 32–35.
            Int32 numTimesnp_qtyParams = ((Convert.ToInt32(Math.Pow(3, basketSize))) * basketSize) * 2;
            Int32 iterationsOfNprocessesnp_qtyParams = numTimesnp_qtyParams / nProcessors;
            Int32 startnp_qtyParams = 0;
            Int32 endnp_qtyParams = 0;

            if ((numTimesnp_qtyParams % nProcessors) == 0)
            {
                iterationsOfNprocessesnp_qtyParams = numTimesnp_qtyParams / nProcessors;
            }
            else
            {
                iterationsOfNprocessesnp_qtyParams = (numTimesnp_qtyParams / nProcessors) + 1;
            }
            for (int j = 0; j < iterationsOfNprocessesnp_qtyParams; j++)
            {
                startnp_qtyParams = j * nProcessors;
                endnp_qtyParams = startnp_qtyParams + nProcessors - 1;
                if (endnp_qtyParams >= numTimesnp_qtyParams)
                {
                    endnp_qtyParams = numTimesnp_qtyParams - 1;
                }



                string[] cmdLineArgsParallel = new string[endnp_qtyParams - startnp_qtyParams + 1];
                string[] outputParallel = new string[endnp_qtyParams - startnp_qtyParams + 1];
                Process[] processList = new Process[endnp_qtyParams - startnp_qtyParams + 1];

                index = 0;
                for (Int32 i = startnp_qtyParams; i <= endnp_qtyParams; i++)
                {
                    cmdLineArgsParallel[index] = cmdLineArgs[i];
                    index = index + 1;
                }

                // A batch's processes run concurrently, and all must finish before their output is
                // read and the next batch starts.
                for (int i = 0; i < processList.Length; i++)
                {
                    processList[i] = new Process();
                    processList[i].StartInfo.FileName = Output;
                    processList[i].StartInfo.Arguments = cmdLineArgsParallel[i];
                    processList[i].StartInfo.UseShellExecute = false;
                    processList[i].StartInfo.CreateNoWindow = true;
                    processList[i].StartInfo.RedirectStandardOutput = true;
                    processList[i].Start();
                }
                for (int i = 0; i < processList.Length; i++)
                {
                    processList[i].WaitForExit();
                }
                // Get output
                for (int i = 0; i < processList.Length; i++)
                {
                    outputParallel[i] = processList[i].StandardOutput.ReadToEnd().ToString();
                }

                index = 0;
                Int32 index1 = startnp_qtyParams;
                for (Int32 i = startnp_qtyParams; i <= endnp_qtyParams; i++)
                {
                    np_qtyParams1[index1] = outputParallel[index];
                    index1 = index1 + 1;
                    index = index + 1;
                }
            }

            // index walks the row-major (row, underlying) pairs, so slots index·2 and index·2+1
            // line up with the order in which cmdLineArgs was built.
            index = 0;
            for (Int32 i = 0; i < Math.Pow(3, basketSize); i++)
            {
                for (Int32 j = 0; j < basketSize; j++)
                {
                    string jsonResponse3 = np_qtyParams1[index * 2];

                    deltaUpPremium = Convert.ToDouble(jsonResponse3);

                    string jsonResponse444 = np_qtyParams1[index * 2 + 1];

                    deltaDownPremium = Convert.ToDouble(jsonResponse444);

                    // The denominator uses the scenario's own spot, not the original one; a row
                    // with the spot raised by 5% divides by 1.05·S.
                    deltaMatrix[i, j] = (deltaUpPremium - deltaDownPremium) / (2 * Convert.ToDouble(deltaPerc) * spotMatrix[i,j]);
                    // spotLoop entries start as null; concatenating null with a string yields just
                    // the string, so the first delta needs no special case.
                    spotLoop[i] = spotLoop[i] + deltaMatrix[i, j].ToString() + ",";
                    index = index + 1;
                }
                spotLoop[i] = spotLoop[i].TrimEnd(new char[] { ',' });
            }

            String[] strArray = spotLoop;
            return strArray;
        }
        /// <summary>
        /// Turns percChnage, given in percent, into three multipliers in the order unchanged, up,
        /// down. For 10 they are 1, 1.1 and 0.9. It then fills spotMatrix recursively with a row
        /// counter that starts at 0.
        /// </summary>
        private void createSpotMatrix(double[] spots, ref double[,] spotMatrix, Double percChnage, Int32 n)
        {
            double[] perc = new double[3];
            perc[0] = 1;
            perc[1] = 1 + (percChnage / 100);
            perc[2] = 1 - (percChnage / 100);
            Int32 count = 0;
            functSpotMatrix(0, spotMatrix, spots, spots.Length, ref count, perc);
        }
        /// <summary>
        /// Depth-first enumeration of every combination of the three multipliers over n positions;
        /// each leaf copies list into row count and advances it. Position 0 varies slowest. For n=2
        /// and 10%, the rows run (S0,S1), (S0,1.1S1), (S0,0.9S1), (1.1S0,S1) and so on, ending with
        /// (0.9S0,0.9S1).
        /// </summary>
        private void functSpotMatrix(Int32 flag, double[,] spotMatrix, double[] list, int n, ref Int32 count, double[] perc)
        {
            if (flag == n)
            {
                for (Int32 i = 0; i < n; i++)
                {
                    spotMatrix[count, i] = list[i];
                }
                count = count + 1;
                return;
            }
            // The base value is read from row count before that row is written, so it is still the
            // original spot from the prefill. Positions before flag already hold this branch's
            // choices in list, so the copy writes the full combination.
            list[flag] = spotMatrix[count, flag] * perc[0];
            functSpotMatrix(flag + 1, spotMatrix, list, n, ref count, perc);
            list[flag] = spotMatrix[count, flag] * perc[1];
            functSpotMatrix(flag + 1, spotMatrix, list, n, ref count, perc);
            list[flag] = spotMatrix[count, flag] * perc[2];
            functSpotMatrix(flag + 1, spotMatrix, list, n, ref count, perc);


        }
    }
}

/*
 * Builds a Monte Carlo pricer at run time. generateDLL screens three user-written C# fragments
 * with checkUnsafeCode, splices them into a fixed template around its setup code, simulation loop
 * and averaging code, and compiles the whole source in memory with CodeDom. Compile errors are
 * mapped back to the fragment they fall in, logged and appended to _finalResult, and the caller
 * then gets null instead of CompilerResults. getRandomNumbers fills the static randomNums array
 * with seeded Box-Muller normals, and the two hash methods turn pricing inputs or share lists into
 * string keys. writeDebugLog needs _logfilePath and oLog set before any of this runs.
 */
using System;
using System.IO;
using System.CodeDom;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using PelroRio.NDLib.Core.Com;


public partial class MonteCarloThreadingClass
{
    /// <summary>
    /// Directory for the debug log; writeDebugLog creates it on first use if it does not exist yet.
    /// </summary>
    private string _logfilePath;
    /// <summary>
    /// Receives every message built by writeDebugLog; it must be assigned before the first log
    /// call, or that call fails with a NullReferenceException.
    /// </summary>
    private Logger oLog;
    /// <summary>
    /// Shared by every instance because it is static. Each call to getRandomNumbers replaces it
    /// with a new array of MAX_NUM values, and because the seed is fixed, the contents are
    /// identical on every call.
    /// </summary>
    public static double[] randomNums;


    /// <summary>
    /// writes the log for Monte Carlo calculator
    /// </summary>
    /// <param name="text">text that needs to be printed</param>
    private void writeDebugLog(String text)
    {
        // Checked on every call, so a log directory removed while the program runs is recreated
        // before the next message is written.
        if (!Directory.Exists(_logfilePath))
        { 
            Directory.CreateDirectory(_logfilePath); 
        }
        // Each entry is wrapped in line breaks and starts with the short date, a tab, and the time
        // on a 12-hour clock with six fractional-second digits, for example 03:15:42.123456,
        // followed by a space and the text.
        string LogText = Environment.NewLine + DateTime.Now.ToShortDateString() + '\t' + DateTime.Now.ToString("hh:mm:ss.ffffff") + ' ' + text + Environment.NewLine;
        // Every diagnostic produced in generateDLL, including the per-error messages and the
        // success banner, reaches the logger through this single call.
        oLog.LogDebugMessage(LogText);
    }  //end of function


   /// <summary>
    /// generates random numbers using box muller algorithm
   /// </summary>
    private void getRandomNumbers()
    {
        try
        {
            double twoPi = 2 * Math.PI;
            // Box-Muller turns two uniform draws into two independent standard normals; the second
            // one is parked here for the next iteration, with 0 meaning nothing is parked. A sine
            // value of exactly 0 therefore looks like an empty cache and causes a fresh pair to be
            // drawn.
            double boxMullerN2cached = 0;
            double y0, y1;
            // Fixed seed 1 makes the sequence repeatable, so two calls fill randomNums with
            // identical values.
            Random rng = new Random(1);
            randomNums = new double[MAX_NUM];
            // Trace: i = 0 draws a pair, stores the cosine value and caches the sine value; i = 1
            // takes the cached value and clears the cache; i = 2 draws a new pair. Each pair of
            // uniforms therefore yields two consecutive entries.
            for (long i = 0; i < MAX_NUM; i++)
            {
                if (boxMullerN2cached == 0)
                {
                    // y0 is a uniform angle in [0, 2π) and y1 is the radius sqrt(-2 ln U).
                    // NextDouble can return 0, in which case the logarithm is negative infinity
                    // and y1 becomes positive infinity.
                    y0 = twoPi * rng.NextDouble();
                    y1 = Math.Sqrt((Math.Log(rng.NextDouble())) * -2); ;
                    // The cosine and sine projections of the same angle and radius are the two
                    // independent N(0,1) samples.
                    randomNums[i] = (y1 * Math.Cos(y0));
                    boxMullerN2cached = (y1 * Math.Sin(y0));
                }
                else
                {
                    randomNums[i] = boxMullerN2cached;
                    // Resetting the cache to 0 makes the next iteration draw a new pair.
                    boxMullerN2cached = 0;
                }
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }  // end of funciton to generate random number  


    /// <summary>
    /// check for malafide code
    /// </summary>
    /// <param name="init_Expression">initilia expression</param>
    /// <param name="path_Expression">path class expression</param>
    /// <param name="payoff_Expression">payoff expression</param>
    private bool checkUnsafeCode(string init_Expression, string path_Expression, string payoff_Expression)
    {
        // Each test is a case-sensitive substring match against all three fragments. Any
        // identifier that contains File, such as Profile, also makes the method return true.
        if (init_Expression.Contains("System.IO") || path_Expression.Contains("System.IO") || payoff_Expression.Contains("System.IO")) return true;
        if (init_Expression.Contains("File") || path_Expression.Contains("File") || payoff_Expression.Contains("File")) return true;
        if (init_Expression.Contains("Console.") || path_Expression.Contains("Console.") || payoff_Expression.Contains("Console.")) return true;
        // The word-boundary pattern matches while only as a whole word, so an identifier such as
        // whileCount does not trigger it; the goto and foreach tests below work the same way.
        if (Regex.IsMatch(init_Expression, @"\bwhile\b") || Regex.IsMatch(path_Expression, @"\bwhile\b") || Regex.IsMatch(payoff_Expression, @"\bwhile\b")) return true;
        if (Regex.IsMatch(init_Expression, @"\bgoto\b") || Regex.IsMatch(path_Expression, @"\bgoto\b") || Regex.IsMatch(payoff_Expression, @"\bgoto\b")) return true;
        if (Regex.IsMatch(init_Expression, @"\bforeach\b") || Regex.IsMatch(path_Expression, @"\bforeach\b") || Regex.IsMatch(payoff_Expression, @"\bforeach\b")) return true;
        // False is returned only when none of the six tests matched in any fragment; the first
        // match short-circuits with true. A null fragment throws from Contains instead of
        // returning either value.
        return false;

    }  //end of function


    /// <summary>
    /// used to get the hashcode for given parameters
    /// </summary>
    private string getHashForGivenParams(string initialSpot,
                                         string startDay,
                                         string rate,
                                         string dividendYield,
                                         string volatility,
                                         string totalTenor,
                                         string noOfUnderlyings,
                                         string correlation,
                                         string simulations,
                                         string init_Expression)
    {
        try
        {
            // The key is the fields joined with no separator, with spaces stripped from the
            // list-like fields, while startDay, noOfUnderlyings and simulations go in unchanged.
            // Because nothing marks field borders, simulations 1000 followed by an expression
            // starting with 0 gives the same string as simulations 10000 followed by that
            // expression without its leading 0.
            System.Text.StringBuilder content = new System.Text.StringBuilder();
            // A null in any field that calls Replace throws a NullReferenceException, which the
            // catch rethrows; a null in the three fields appended directly adds nothing.
            content.Append(initialSpot.Replace(" ", ""));
            content.Append(startDay);
            content.Append(rate.Replace(" ", ""));
            content.Append(dividendYield.Replace(" ", ""));
            content.Append(volatility.Replace(" ", ""));
            content.Append(totalTenor.Replace(" ", ""));
            content.Append(noOfUnderlyings);
            content.Append(correlation.Replace(" ", ""));
            content.Append(simulations);
            content.Append(init_Expression.Replace(" ", ""));
            // string.GetHashCode is only guaranteed stable within one process, so the returned key
            // is comparable only within that process. Different inputs can also collide on the
            // same 32-bit value.
            int hash = content.ToString().GetHashCode();
            return hash.ToString();
        }
        catch (Exception e)
        {
            throw e;
        }
    }  // end of function used to get the hashcode for given parameters


    /// <summary>
    /// used to get the hashcode for given parameters 
    /// Note:This signature is only for the cache purpose
    /// </summary>
    /// <param name="shareList">shareList</param>
    /// <param name="date">date</param>
    /// <returns>hashImt</returns>
    private string getHashforeachShare(string shareList, string date)
    {
        // Shares are split on commas only, so surrounding spaces stay part of each name and change
        // its hash. An empty shareList yields one empty entry and therefore one hash of the date
        // alone.
        string[] hash_split_list = shareList.Split(",".ToCharArray());
        string hash_concat = string.Empty;
        // The result starts with the literal 0, and the first hash is appended right after it with
        // no comma. For example, shares A,B whose combined keys hash to 123 and -45 give 0123,-45,
        // before trimming and 0123,-45 after.
        string hashStrList = "0";

        try
        {
            for (int i = 0; i < hash_split_list.Length; i++)
            {
                // Every share is paired with the same date, so one date produces one hash per
                // share, in list order.
                hash_concat = hash_split_list[i] + date;
                hashStrList = hashStrList + hash_concat.ToString().GetHashCode().ToString() + ",";
            }
            // Trimming removes the trailing comma left by the last iteration.
            hashStrList = hashStrList.TrimEnd(",".ToCharArray());
            return hashStrList;
        }
        catch (Exception e)
        {
            throw e;
        }
    }  // end of function

    /// <summary>
    /// create a library for monte carlo
    /// </summary>

    private CompilerResults generateDLL(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
    {
        try
        {
            // add referenced assemblies to the runtime string 

            var cSharpCodeProvider = new CSharpCodeProvider();
            var codeCompiler = cSharpCodeProvider.CreateCompiler();
            var compilerParameters = new CompilerParameters();
            // A library compiled into memory is requested, so no output file is written and
            // results.CompiledAssembly holds the loaded assembly.
            compilerParameters.GenerateExecutable = false;
            compilerParameters.GenerateInMemory = true;
            // These are the assemblies the generated source can use. The template itself needs
            // only System and System.Runtime.CompilerServices; the rest are available to the user
            // fragments.
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
            compilerParameters.ReferencedAssemblies.Add("mscorlib.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Collections.dll");
            // /optimize is passed straight to the C# compiler, so the generated simulation loop is
            // compiled with optimizations.
            compilerParameters.CompilerOptions = "/optimize";
            // b collects the generated source in a fixed order: baseText, init fragment, Exp1,
            // path fragment, Exp2, payoff fragment, posBaseText. The error mapping below depends
            // on that order.
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            bool isMalafideCode = false;
            // Screening inspects the fragments as the caller wrote them, before the noOfUnderlying
            // and Nsims lines are prepended.
            isMalafideCode = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);


            // Prepends noOfUnderlying and Nsims declarations so the template and fragments can use
            // them as locals of MonteCarlo; for example, 3 and 10000 give int noOfUnderlying=3;
            // and int Nsims =10000; on two lines ahead of the fragment. Convert.ToInt32 throws on
            // non-numeric text, and that exception is rethrown. The two added lines also count
            // toward the init fragment's range when errors are mapped later.
            init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString()
                + ";\n" + "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";\n" + init_Expression;


            // Opening of the generated source: it fixes MonteCarloNamespace.MonteCarloClass as the
            // type's full name, declares per-instance fields and the MonteCarlo signature, and
            // leaves a try block open for the init fragment. boxMullerN2cached persists across all
            // simulations of one call, oneJump selects single-step pricing and can be set by the
            // init fragment, and loopArr alternates +1 and -1 for antithetic pairs. As Exp1 reads
            // them, the eight string arguments are seed, spots, rates, dividend yields,
            // volatilities, correlations, start day and total tenor.
            string baseText = @" using System;     
                              using System.Runtime.CompilerServices;
                              namespace MonteCarloNamespace
                                  {
                                      class MonteCarloClass
                                            {
                //############################################################################# Global Variables ###################################################################################
                                   public double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers       
                                   public readonly double twoPi =   2 * System.Math.PI;                                // set value of PI
                                   public int startDay = 1;                                                            // set start day for simulations   
                                   public int tenor = 1;
                                   public bool oneJump=false;
                                   readonly int[] loopArr = { 1, -1 };
                                   public string MonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7)
                                              {
                                                try
                                                    {";


            // APPEND BASE TEXT TO BUILDER
            b.AppendLine(baseText);
            // APPEND INIT EXPRESSION
            b.AppendLine(init_Expression);

            // Parses the comma-separated arguments into per-underlying arrays and fills a
            // symmetric correlation matrix from the upper triangle read row by row; for three
            // underlyings, 0.5,0.3,0.2 sets pairs 0-1, 0-2 and 1-2. It Cholesky-factors that
            // matrix into LowerMat, then opens the simulation loop and, unless oneJump is set, the
            // tenor loop from startDay to totalTenor that holds the path fragment. Drift per step
            // is (r - q - σ²/2)·dTenor with dTenor = 1/dayBasis; dayBasis is declared nowhere in
            // the template, so the init fragment has to supply it. Seed 0 picks a seed from an
            // unseeded Random.
            string Exp1 = @"
                                                          //  DECLARATIONS

                                                          int seed = Convert.ToInt32(args0);
                                                          startDay = Convert.ToInt32(args6);  
                                                          int totalTenor=Convert.ToInt32(args7);                                                            
                                                          string[] spots = args1.Split(',');            
                                                          double[] initSpot_list = new double[noOfUnderlying];
                                                          string[] vols = args4.Split(',');
                                                          double[] vol_list = new double[noOfUnderlying];
                                                          double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                                                          string[] rates = args2.Split(',');
                                                          double[] rateList = new double[noOfUnderlying];
                                                          string[] dividendYields = args3.Split(',');
                                                          double[] dividendYield_list = new double[noOfUnderlying];

                                                          for (int i = 0; i < noOfUnderlying; i++)
                                                          {
                                                              initSpot_list[i] = Convert.ToDouble(spots[i]);
                                                              vol_list[i] = Convert.ToDouble(vols[i]);
                                                              rateList[i] = Convert.ToDouble(rates[i]);
                                                              dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                                                          }                                                                            

                                                          string[] correlations = args5.Split(',');
                                                          double[] correlation_list = new double[correlations.Length];                                                       
                                                          for (int i = 0; i < correlation_list.Length; i++)
                                                          {
                                                              correlation_list[i] =  Convert.ToDouble(correlations[i]);
                                                          }

                                                      double dTenor = 1 / dayBasis;                                                             // calculate dTenor 
                                                      double[] Drift = new double[noOfUnderlying];                                              // values of DRFIT 
                                                      double Diffusion = 0;                                                                     // to catch values of DIFFUSION
                                                      Random rnd = new Random();
                                                      if (seed == 0)
                                                      {
                                                          seed = rnd.Next();
                                                      }
                                                      else
                                                      {                                                                                                                                            
                                                          seed = Math.Abs(seed);                                                                // random object  with seed to generate random numbers 
                                                      } 
                                                      double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                 // create a correlation matrix
                                                      double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                          // create a Cholesky matrix  
                                                      double premium = 0;                                               
                                                      double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                                                      double[] epsilon_arr = new double[noOfUnderlying];                                        // to hold values of epsilon for randomnumbers
                                                      double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                                                      double[,] GaussRandom;                                                                    // Standard Error
                                                      double sqrtDtenor = Math.Sqrt(dTenor);
                                                      double res = 0;
                                                      double z = 0;
                                                      double factor = 0;
                                                      double sqrtTenor = Math.Sqrt((totalTenor - startDay +1) * dTenor); 
                                                      double totalSquaredPayoff = 0;                                                           // SE
                                                                                              
            //##################################################################  FOR BASKET #################################################################################################
                                          // Code:-- To build array of correlation for n elements 
                                          // This part creates a matrix of n by n size with correlations of each underlying with other                
                                              if (noOfUnderlying > 1)
                                               {
                                                    int l = 0;
                                                    for (int i = 0; i < noOfUnderlying; i++)
                                                    {
                                                        for (int j = 0; j < noOfUnderlying; j++)
                                                        {
                                                            if (i == j)
                                                            {
                                                                correlationMatrix[i, j] = 1;                          // diagonal elementss
                                                            }
                                                            else if (j < i)
                                                            {
                                                                correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          
                                                            }
                                                            else
                                                            {
                                                                correlationMatrix[i, j] = correlation_list[l];        // upper triangle 
                                                                l++;
                                                            }
                                                        }
                                                    }
            //  ################################################################################# CHOLESKY MAIN LOGIC##############################################################################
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
                                                               LowerMat[i, k] =(1 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);
                                                           }                                                   
                                                       }
                                                   }
                                             }
                //####################################################################################################################################################################################
                //##################################################################### GaussRandom Array to store the epsilon  ######################################################################

                if (!oneJump)
                {
                    GaussRandom = new double[noOfUnderlying, totalTenor + 1];                        // final value of epsilon in equation    
                    for (int i = 0; i < noOfUnderlying; i++)
                    {
                        Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * dTenor;
                        vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtDtenor;
                    }
                }
                else
                {
                     GaussRandom = new double[noOfUnderlying, 1];                                  // final value of epsilon in equation   
                     tenor = 0;
                     for (int i = 0; i < noOfUnderlying; i++)
                     {
                         Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * ((totalTenor-startDay+1)*dTenor);
                         vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtTenor;
                     }
                }
                //####################################################################################################################################################################################
                                      rnd = new Random(seed);                                    
                                      int loop = 1;     

                                        for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                  // start of simulation loop
                                        {
                                             initSpot_list.CopyTo(spot_sim, 0);                                                         // inititalize the spot_sim

                                             // oneJump check if
                                            if (!oneJump)
                                            {  
                                             // oneJump check if0

                                                      loop = loopArr[ithSim % 2];                                                          // inititalize the spot_sim
                                                      for (tenor = startDay; tenor <= totalTenor; ++tenor)                                 // start of tenor loop             
                                                         {
                                                             if (loop > 0)
                                                             {
                                                                 for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)	                  // A path function i.e. sample stock price for each share in the basket
                                                                 {                                                             
                                                                     if (boxMullerN2cached == 0)
                                                                     {
                                                                         z = twoPi * rnd.NextDouble();
                                                                         factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                                                         res = factor * Math.Cos(z);
                                                                         boxMullerN2cached = factor * Math.Sin(z);
                                                                     }
                                                                     else
                                                                     {
                                                                         res = boxMullerN2cached;
                                                                         boxMullerN2cached = 0;
                                                                     }
                                                                     epsilon_arr[iSpot] = res;
                                                                 }
                                                                if (noOfUnderlying > 1)
                                                                  {
                                                                      for (int i = 0; i < noOfUnderlying; ++i)                                                                          // Underlying Loops
                                                                      {
                                                                          GaussRandom[i, tenor] = 0;                                                                                    // set GAUSSRANDOM AS 0 for each share
                                                                          for (int j = 0; j <= i; ++j)
                                                                          {
                                                                              GaussRandom[i, tenor] = GaussRandom[i, tenor] + LowerMat[i, j] * epsilon_arr[j];                          // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                          }
                                                                      }
                                                                  }
                                                                 else
                                                                 {
                                                                     GaussRandom[0, tenor] = epsilon_arr[0];                                                  // if only one share is present                              
                                                                 }
                                                             }
                                                             for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)                                                                   // Underlyings loop 
                                                             {
                                                                 // Note : Drift Part is Precalculated for optimization                                                                         
                                                                 Diffusion = vol_list_mulSqrtDtenor[iSpot] * GaussRandom[iSpot, tenor] * loop;
                                                                 spot_sim[iSpot] = spot_sim[iSpot] * Math.Exp(Drift[iSpot] + Diffusion);
                                                             }     
                                                      // PATH EXP";

            // APPEND EXP 1 to BUFFER
            b.AppendLine(Exp1);

            // APPEND PATH EXPRESSION
            b.AppendLine(path_Expression);

            // Closes the tenor loop and adds the one-jump branch, which moves each spot from its
            // initial value straight to the horizon using drift and volatility scaled to
            // (totalTenor - startDay + 1)·dTenor. It then sets tenor to totalTenor so the payoff
            // fragment, appended next, sees the final day. In both modes, even-numbered
            // simulations draw fresh normals and correlate them through LowerMat, while odd ones
            // reuse the same draws with loop = -1 to form an antithetic pair. For example, with
            // two underlyings and correlation 0.5, the second normal is 0.5·e0 + 0.866·e1.
            string Exp2 = @"             
                                                         }     //  end tenor loop  
                                                     }
                                                    else
                                                          {    // One Jump
                                                   
                                                              loop = loopArr[ithSim % 2];
                                                              if (loop > 0)
                                                              {
                                                                  for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)	                                                             // A path function i.e. sample stock price for each share in the basket
                                                                  {
                                                                      if (boxMullerN2cached == 0)
                                                                      {
                                                                          z = twoPi * rnd.NextDouble();
                                                                          factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                                                          res = factor * Math.Cos(z);
                                                                          boxMullerN2cached = factor * Math.Sin(z);
                                                                      }
                                                                      else
                                                                      {
                                                                          res = boxMullerN2cached;
                                                                          boxMullerN2cached = 0;
                                                                      }
                                                                      epsilon_arr[iSpot] = res;
                                                                  }
                                                                 if (noOfUnderlying > 1)
                                                                  {
                                                                      for (int i = 0; i < noOfUnderlying; ++i)                                                                          // Underlying Loops
                                                                      {
                                                                          GaussRandom[i, 0] = 0;                                                                                    // set GAUSSRANDOM AS 0 for each share
                                                                          for (int j = 0; j <= i; j++)
                                                                          {
                                                                              GaussRandom[i, 0] = GaussRandom[i, 0] + LowerMat[i, j] * epsilon_arr[j];                          // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                          }
                                                                      }
                                                                  }
                                                                  else
                                                                  {
                                                                      GaussRandom[0, 0] = epsilon_arr[0];                                                                    // if only one share is present                              
                                                                  }
                                                              }
                                                              for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)                                                            // Underlyings loop 
                                                              {
                                                                  // Note : Drift Part is Precalculated for optimization                                                                         
                                                                  Diffusion = vol_list_mulSqrtDtenor[iSpot] * GaussRandom[iSpot, 0] * loop;
                                                                  spot_sim[iSpot] = initSpot_list[iSpot] * Math.Exp(Drift[iSpot] + Diffusion);
                                                              }                                                   
                                                              tenor = totalTenor;
                                                          }
";

            // APPEND EXP 2 to BUILDER
            b.AppendLine(Exp2);

            // APPEND PAYOFF EXPRESSION
            b.AppendLine(payoff_Expression);

            // Adds each simulation's premium and its square, closes the simulation loop, and
            // returns mean~standard error, both rounded to 6 places. Premiums 1 and 3 over 2
            // simulations give mean 2, variance 5 - 4 = 1 and error 1/√2, so the result is
            // 2~0.707107. The template never resets premium, so a payoff fragment that skips
            // assigning it adds the previous value again. Exceptions inside MonteCarlo come back
            // as a string starting with ERROR : instead of being thrown. discounted applies
            // exp(-rate·(tenor - startDay + 1)/dayBasis), and getWorstPerforming returns the first
            // index with the lowest spot_sim/initSpot ratio.
            string posBaseText = @"     
                                                 totalPayoff = totalPayoff + premium;
                                                 totalSquaredPayoff = totalSquaredPayoff + ( premium * premium );
                                        }                                                                                                       // end sim loop                                                                                                                                            
                                            return Math.Round(totalPayoff/Nsims,6).ToString()+""~""+  Math.Round((Math.Sqrt(Math.Abs((totalSquaredPayoff / Nsims - (totalPayoff * totalPayoff) / ((double)Nsims * Nsims)))) / Math.Sqrt(Nsims)),6).ToString();  
                                        } // average of all payoffs
                                        catch(Exception e)
                                        {  
                                            return ""ERROR :"" + e.ToString();
                                        }
                                   }     // end of Main


                //######################################################################################################################################################################################################                            
                                      [MethodImpl(MethodImplOptions.AggressiveInlining)]
                                            public  double discounted(double amount , int tenor,double rate,double dayBasis)
                                                      {
                                                          return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1)/dayBasis)));        
                                                      }
                //####################################################################################################################################################################################
                                            public  int getWorstPerforming( double[] initSpot_list,double[] spot_sim)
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
                                             } // end of namespace";

            // APPEND POS BASE TEXT
            b.AppendLine(posBaseText);

            // Compilation runs whether or not the fragments were flagged; the flag only decides
            // below whether results is returned or discarded.
            CompilerResults results = codeCompiler.CompileAssemblyFromSource(compilerParameters, b.ToString());
            if (!isMalafideCode)
            {
                // ERRORS
                if (results.Errors.HasErrors)
                {
                    // Holds the text for the current error only; messages for all errors
                    // accumulate in _finalResult.
                    String result = "";

                    // results.Errors also lists warnings, so when at least one real error exists,
                    // every warning is reported here too, under whichever fragment its line falls
                    // in.
                    foreach (CompilerError CompErr in results.Errors)
                    {
                        // Error lines are numbered in the assembled source, so each range is built
                        // from CountLinesInString on the pieces in the order they were appended.
                        // This test picks lines inside the init fragment, which includes its two
                        // prepended declarations. The reported line is shifted back by the
                        // baseText count and a further 4.
                        if (CompErr.Line > CountLinesInString(baseText) && CompErr.Line <= CountLinesInString(baseText) + CountLinesInString(init_Expression))
                        {
                            writeDebugLog("\t" + "----------------------------------" + "ERROR in Init Expression"
                                              + " at line number " + ((CompErr.Line) - CountLinesInString(baseText) - 4).ToString() + " ------------------------------------ " + "\n\n");
                            result = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + '\t' + "Init Expression" + '\t' + "Line number " + ((CompErr.Line) - CountLinesInString(baseText) - 4).ToString() +
                            ", Error Number: " + CompErr.ErrorNumber +
                            ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else if (CompErr.Line > CountLinesInString(baseText) + CountLinesInString(init_Expression) && CompErr.Line <= CountLinesInString(baseText) + CountLinesInString(init_Expression) + CountLinesInString(Exp1) + CountLinesInString(path_Expression))
                        {
                            // Lines after the init fragment up to the end of the path fragment
                            // land here, so an error in the template's Exp1 text is also labelled
                            // a path error. The reported number counts from the first line after
                            // Exp1.
                            writeDebugLog("\t" + "----------------------------------" + "ERROR in Path Expression"
                                              + " at line number " + ((CompErr.Line) - (CountLinesInString(baseText) + CountLinesInString(init_Expression) + CountLinesInString(Exp1))).ToString() + " ------------------------------------- " + "\n\n");
                            result = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + '\t' + "Path Expression" + '\t' + "Line number " + ((CompErr.Line) - (CountLinesInString(baseText) + CountLinesInString(init_Expression) + CountLinesInString(Exp1))).ToString() +
                            ", Error Number: " + CompErr.ErrorNumber +
                            ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else
                        {
                            // Every other line is reported as a payoff error, numbered from the
                            // end of Exp2. This includes lines in Exp2, the payoff fragment,
                            // posBaseText, and any line before the init fragment.
                            writeDebugLog("\t" + "---------------------------------" + "ERROR in Payoff Expression"
                                           + " at line number " + ((CompErr.Line) - (CountLinesInString(baseText) + CountLinesInString(init_Expression) + CountLinesInString(Exp1) + CountLinesInString(path_Expression) + CountLinesInString(Exp2))).ToString() + " ------------------------------------- " + "\n\n");
                            result = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + '\t' + "Payoff Expression" + '\t' + "Line number " + ((CompErr.Line) - (CountLinesInString(baseText) + CountLinesInString(init_Expression) + CountLinesInString(Exp1) + CountLinesInString(path_Expression) + CountLinesInString(Exp2))).ToString() +
                            ", Error Number: " + CompErr.ErrorNumber +
                            ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }

                        // Appended rather than assigned, so messages from earlier calls on the
                        // same instance stay in _finalResult.
                        _finalResult = _finalResult + "\n\n ERROR " + result;

                        writeDebugLog(result);
                    }
                    // Null tells the caller that compilation failed; the details exist only in
                    // _finalResult and the log.
                    return null;
                }
                else
                {
                    // Reached only when the fragments were not flagged and the compiler reported
                    // no errors, though warnings may still exist.
                    writeDebugLog("\t" + "----------------------------------" + "MONTE CARLO COMPILED SUCCESS"
                                                  + "------------------------------------ " + "\n\n");
                    // results holds the in-memory assembly containing
                    // MonteCarloNamespace.MonteCarloClass.
                    return results;
                }
            }  // if no malafide code
            else
            {
                // Flagged fragments produce null and an UNSAFE CODE FOUND entry whether or not
                // they compiled. The message does not say which of the six tests matched.
                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + '\t' + "----------------------------------" + "UNSAFE CODE FOUND" + "------------------------------------" + "\n\n";

                writeDebugLog("\t" + "----------------------------------" + "UNSAFE CODE FOUND" + "------------------------------------" + "\n\n");
                return null;
            }
        }
        catch (Exception e) { throw e; }
    }
}

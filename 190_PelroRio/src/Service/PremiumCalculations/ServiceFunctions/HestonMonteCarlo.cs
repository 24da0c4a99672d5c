/*
 * Builds the C# source of a Heston stochastic-volatility Monte Carlo pricer from comma-separated
 * market and model inputs plus three caller-supplied code fragments. It compiles that source with
 * CodeDom into an executable, runs it, and parses the single number it prints as the premium.
 * getPremiumHeston is the only place a price is produced. The delta, vega, rho, theta and gamma
 * methods each call it several times with one input bumped up and down and combine the results by
 * finite differences, and getPremiumGreeks joins all of them into one comma-separated string.
 * Every evaluation recompiles and reruns the simulator, and every method logs through
 * writeDebugLog into the directory given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;
using System.Diagnostics;


namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Keeps only the log directory as state; everything else lives in files each pricing call
    /// writes: the compiled executable and error log in the working directory, and the debug log
    /// under logfilePath.
    /// </summary>
    public class HestonMonteCarlo
    {
        /// <summary>
        /// Directory prefix for the debug log; writeDebugLog appends a backslash and a fixed file
        /// name to it, so it is expected to name a folder.
        /// </summary>
        public string logfilePath;

        /// <summary>
        /// Stores the log directory; no file is touched until writeDebugLog first runs.
        /// </summary>
        public HestonMonteCarlo(String logpath)
        {
            logfilePath = logpath;
        }

        /// <summary>
        /// Every argument is spliced as text into the generated program, so list arguments must be
        /// comma-separated numeric literals valid in C#, with at least one entry per underlying.
        /// With more than one underlying, correlation must hold the upper triangle row by row
        /// (n(n-1)/2 values); with one underlying it holds a single scaling value. init_Expression
        /// runs at the top of Main, path_Expression runs once per simulated day, and
        /// payoff_Expression runs once per path and must assign premium. Returns the averaged
        /// payoff as text, "-1" when compilation fails, or "0" when the printed output cannot be
        /// parsed.
        /// </summary>
        public string getPremiumHeston(string initialSpot, string startDay, string dayBasis, string rate, string dividendYield,
            string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression,
            string kappa, string theta, string sigma, string rho, string lambda, string variance)
        {

            // The provider compiles source strings into an assembly on disk; it is the only
            // compiler used for every pricing call.
            ICodeCompiler codePrv = new CSharpCodeProvider().CreateCompiler();
            // Relative path, so the executable lands in the process's current directory and is
            // overwritten by every call; the same name is used later to start the process.
            string compilerName = "MonteCarloOut.exe";

            CompilerParameters cp = new CompilerParameters();
            // An executable is needed because the result is read from the standard output of a
            // separate process, which runs the Main method emitted in the template below.
            cp.GenerateExecutable = true;
            cp.OutputAssembly = compilerName;
            // Only these assemblies are referenced, so the three expressions can use types from
            // System, mscorlib and System.Core but no others.
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("mscorlib.dll");
            cp.ReferencedAssemblies.Add("System.Core.dll");


            // Collects the generated program in order: header with static fields, init code,
            // declarations and Cholesky setup, simulation loop, path code, payoff code, then a
            // footer with helpers.
            StringBuilder sb = new StringBuilder();
            // Stays 0 unless compilation fails (set to -1) or the child's output parses, which is
            // why a failed parse returns "0".
            double result = 0;

            // Prepends typed declarations to the caller's init code, wrapping each list in braces
            // so it becomes an array initializer. For example, initialSpot "100,120" becomes
            // double [] initSpot_list= {100,120}; and simulations "10000" becomes int Nsims
            // =10000;. Because the caller's text follows, it can read or reassign any of these
            // names. kappa, theta, sigma, rho, lambda and variance keep their parameter names
            // inside the generated code, with one value per underlying.
            init_Expression = "double [] initSpot_list= {" + initialSpot + "};\ndouble [] rateList={" + rate + "};\ndouble [] dividendYield_list={" + dividendYield + "};\ndouble [] vol_list={"
                                + volatility + "};\nint noOfUnderlying=" + noOfUnderlyings
                                + ";\ndouble [] correlation_list={" + correlation + "};\nint Nsims =" + simulations
                                + ";\ndouble dayBasis=" + dayBasis + ";\nint totalTenor=" + totalTenor
                                + ";\ndouble [] kappa= {" + kappa + "};\ndouble [] theta={" + theta + "};\ndouble [] sigma={" + sigma
                                + "};\ndouble [] rho={" + rho + "};\ndouble [] lambda={" + lambda + "};\ndouble [] variance={"
                                +       variance + "};\n" + init_Expression;
            string date = "\n";
            // Marks the start of a run in the debug log; the short date and the full timestamp are
            // both concatenated, so the date appears twice.
            date = date + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "----------------------------------MONTE CARLO INITIATED------------------------------------ \n";
            writeDebugLog(date);
#region filewriting
            // Logs the init code including the generated declarations, so the debug log shows
            // every input-dependent part of the compiled source.
            writeDebugLog("\n" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t----------------------------------INIT EXPRESSION------------------------------------ \n"
                                    + init_Expression + "\n");
            writeDebugLog("\n" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t------------------------------------PATH EXPRESSION------------------------------------ \n"
                                   + path_Expression + "\n");
            writeDebugLog("\n" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t------------------------------------PAYOFF EXPRESSION------------------------------------ \n"
                                    + payoff_Expression + "\n");
            #endregion

            #region Master Code
            // Header of the generated program. Each of the two cached fields holds the spare
            // normal from a Box-Muller pair, one stream for spot shocks and one for variance
            // shocks; a value of 0 means the cache is empty, so a fresh pair is drawn. startDay
            // becomes a static field, and Convert.ToInt32 runs here in the host, so a non-integer
            // startDay throws a FormatException before anything is compiled.
            sb.AppendLine(@" using System;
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
                                 public static double boxMullerN2cached_Heston = 0;                                         // used to cache the BoxMuller's random numbers    
                                 public static double twoPi =2 * Math.PI;                                                   // set value of PI
                                 public static  int startDay = " + Convert.ToInt32(startDay) + @";                                                           // set start day for simulations   
    
                                 static void Main(string[] args)
                                      {
                          ");
            // Caller's init code is emitted inside Main before the fixed declarations, so it must
            // not declare any of the local names declared in the next block, or compilation fails.
            sb.AppendLine(init_Expression);
            // Declarations and setup inside Main. Nsims is rounded up to even because paths in the
            // first half draw fresh normals and mirror each one, negated, into path
            // halfSims+ithSim; 1001 becomes 1002 with halfSims 501. With more than one underlying,
            // the correlation matrix is filled row by row from the upper-triangle list: for three
            // underlyings, {a,b,c} goes to (0,1), (0,2), (1,2). It is then Cholesky-factored into
            // LowerMat with L·Lᵀ equal to it, and a matrix that is not positive definite gives NaN
            // from Math.Sqrt. Per-underlying constants such as sqrt(1-rho²) and rate minus
            // dividend yield are computed once.
            sb.AppendLine(@"
                              //    DECLARATIONS
    
                          if (Nsims % 2 != 0)
                                      {
                                          Nsims++;
                                      }
    
                              double dTenor=1/dayBasis;                                                                  // calculate dTenor 
                              double Drift = 0;                                                                          // values of DRFIT 
                              double Diffusion = 0;                                                                      // to catch values of DIFFUSION
                              double Drift_Var = 0;                                                                      // values of DRFIT for Vol
                              double Diffusion_Var = 0;                                                                  // to catch values of DIFFUSION for Vol
                              Random rnd = new Random();                                                                 // random object to generate random numbers 
                              double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                  // create a correlation matrix
                              double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                           // create a Cholesky matrix  
                              double[,,] GaussRandom = new double[noOfUnderlying,Nsims,totalTenor+1];                    // final value of epsilon in equation
                              double[] epsilon_arr = new double[noOfUnderlying];                                         // to hold values of epsilon for randomnumbers
                              double[] spot_sim = new double[noOfUnderlying];                                            // create and array to hold spots
                              double[] var_sim = new double[noOfUnderlying];                                             // create and array to hold variance                      
                              double[,,] epsilon_Heston = new double[noOfUnderlying,Nsims,totalTenor+1];                 // to hold values of epsilon for randomnumbers for stochastic vol
                              double [] epsilon_Heston_arr = new double[noOfUnderlying];                                 
                              double second_order_term_v=0;                                                              // used is Heston Formula 
                              double[] sqrtRho = new double[noOfUnderlying];                                             // used is Heston Formula 
                              double[] sigmaSquare = new double[noOfUnderlying];                                         // used is Heston Formula 
                              double[] costOfcarry = new double[noOfUnderlying];
                              double[] sigSquare_dtenor_by_4 = new double[noOfUnderlying];
                              double[] sig_into_sqrtDt=new double[noOfUnderlying]; 
                              double premium=0;                                                             
                              double totalPayoff=0;
                              double sqrtDtenor=  Math.Sqrt(dTenor);                                                      // square root of Dtenor      
                              double res = 0;
                              double z = 0;
                              double cosZ = 0;
                              double sinZ = 0;
                              double factor = 0;
                              int halfSims = Nsims / 2;                                             
                           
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
    //###########################################################################################################################################################################################################################
                                   for (int i = 0; i < noOfUnderlying; i++)           
                                       {
                                           sqrtRho[i] = Math.Sqrt(1 - rho[i] * rho[i]);
                                           costOfcarry[i] = rateList[i] - dividendYield_list[i];
                                           sigSquare_dtenor_by_4[i] = 0.25 * Math.Pow(sigma[i], 2) * dTenor;
                                           sig_into_sqrtDt[i] = sqrtDtenor * sigma[i];
                                       }

   //###########################################################################################################################################################################################################################
   ");
            #endregion

            #region master code post variable declaration
            // Each path restarts from the initial spots and variances and steps one day at a time
            // from startDay to totalTenor inclusive. Paths below halfSims draw Box-Muller normals,
            // correlate the spot shocks through LowerMat (with one underlying, correlation_list[0]
            // just scales the normal), and store each draw with its negation at halfSims+ithSim;
            // later paths only read those stored shocks. Spot moves by exp((r−q−v/2)dt +
            // sqrt(v·dt)·Z) using the variance from before this step. Variance then takes a
            // Milstein step driven by rho·Z + sqrt(1−rho²)·W, and a result under 1e-6 is reflected
            // to 2e-6 minus itself, so −0.0003 becomes 0.000302.
            sb.AppendLine(@"
    
                                           for (int ithSim = 0; ithSim < Nsims; ithSim++)                                                                                               // start of simulation loop
                                                       {                                                                                                                                                                    
                                                         initSpot_list.CopyTo(spot_sim, 0);                                             // inititalize the spot_sim
                                                         variance.CopyTo(var_sim, 0);
                                                         
                                                           for (int tenor=startDay; tenor <= totalTenor; tenor++)                                                                       // start of tenor loop
                                                             {       
                                                                if (ithSim < Nsims / 2)
                                                                {
                                                                           for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)	                                                                // A path function i.e. sample stock price for each share in the basket
                                                                            {
    
                                                                       //    Box Muller Function for generating normally distributed of random numbers 
                                                                       //
                                                                       //    Box-Muller Algorithm gets two random numbers from range 0 to 1 and gives 2 normally distributed random numbers.
                                                                       //    reason for using box muller - 1. same algorithm is used by numpy in python 
                                                                       //                                  2. easy to understand and fast.
                                                                       //                                  3. uses caching to improve the performance
                                                                       //    Box Muller with Loop factor:- Antithetic variates.
                                                                       //    The idea behind this is that Monte Carlo works best if the simulated variables are ''spread'' out as closely as possible to the true distribution.
                                                                       //    One property of the normal is that it is symmetric around zero, and the median value is zero. 
                                                                       //    An easy way to do this is to first simulate a unit random normal variable Z, and then use both Z and -Z to generate the lognormal random variables. 
    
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


                                                                                if (boxMullerN2cached_Heston == 0)
                                                                                {
                                                                                    z = twoPi * rnd.NextDouble();
                                                                                    cosZ = Math.Cos(z);
                                                                                    sinZ = Math.Sin(z);
                                                                                    factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2.0);
                                                                                    res = factor * cosZ;
                                                                                    boxMullerN2cached_Heston = factor * sinZ;
                                                                                }
                                                                                else
                                                                                {
                                                                                    res = boxMullerN2cached_Heston;
                                                                                    boxMullerN2cached_Heston = 0;
                                                                                }

                                                                                epsilon_Heston_arr[iSpot] = res;   

                                                                            } //end for

                                                                                    
                                                                            if (noOfUnderlying > 1)
                                                                            {   
                                                                                for (int i = 0; i < noOfUnderlying; i++)                                                                      // Underlying Loops
                                                                                {
                                                                                    GaussRandom[i, ithSim, tenor] = 0;                                                                        // set GAUSSRANDOM AS 0 for each share
                                                                                    for (int j = 0; j < noOfUnderlying; j++)
                                                                                    {
                                                                                        GaussRandom[i, ithSim, tenor] = GaussRandom[i, ithSim, tenor] + LowerMat[i, j] * epsilon_arr[j];      // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                                    }
                                                                                    GaussRandom[i, halfSims + ithSim, tenor] = GaussRandom[i, ithSim, tenor] * -1;

                                                                                     epsilon_Heston[i,ithSim,tenor]=epsilon_Heston_arr[i];
                                                                                    epsilon_Heston[i, halfSims + ithSim, tenor] = epsilon_Heston_arr[i] * -1;
                                                                                }
                                                                                
                                                                            }
                                                                            else
                                                                            { 
                                                                                GaussRandom[0, ithSim, tenor] = correlation_list[0] * epsilon_arr[0];                                         // if only one share is present
                                                                                GaussRandom[0, halfSims + ithSim, tenor] = GaussRandom[0, ithSim, tenor] * -1;
                                                                                epsilon_Heston[0, ithSim, tenor] = epsilon_Heston_arr[0];
                                                                                epsilon_Heston[0, halfSims + ithSim, tenor] = epsilon_Heston_arr[0] * -1;
                                                                            }

                                                                }  //ith < Nsim/2 end if 

                                                                for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)                                                                           // Underlyings loop 
                                                                {

                                                                   // Monte Carlo Spot Generation
                                                                   // Drift = ((r-q)-((vol^2)/2))*dT
                                                                   // Diffusion= vol*dt*epsilon
                                                                   // S=S0* e^(Drift+Diffusion)
                                                                   // Note:- var= Vol^2  or Vol= sqrt(var)

                                                                   Drift = ((costOfcarry[iSpot]) - (0.5 * (var_sim[iSpot]))) * dTenor;
                                                                   Diffusion = Math.Sqrt(var_sim[iSpot]) * sqrtDtenor * GaussRandom[iSpot, ithSim, tenor];
                                                                   spot_sim[iSpot] = spot_sim[iSpot] * Math.Exp(Drift + Diffusion);

                                                                   // Heston Variance Generation
                                                                   //
                                                                   // drift_v=(kappa*(theta-var)-lambda*var)*dt;
                                                                   // diffusion_v = (rho * espisoln1 + rhosquare * espisoln2) * rootdt * sigma * rootvar;
                                                                   // second_order_term_v = 0.25 * (sigma ^ 2) * dt * ( (rho * espisoln1 + rhosquare * espisoln2)^2) - 1);                                  
                                                                   // Var=Var0+drift_v+diffusion_v+second_order_term_v

                                                                   Drift_Var = ((kappa[iSpot] * (theta[iSpot] - var_sim[iSpot])) - (lambda[iSpot] * var_sim[iSpot])) * dTenor;
                                                                   Diffusion_Var = ((rho[iSpot] * GaussRandom[iSpot, ithSim, tenor]) + (sqrtRho[iSpot] * epsilon_Heston[iSpot, ithSim, tenor])) * sig_into_sqrtDt[iSpot]* Math.Sqrt(var_sim[iSpot]);
                                                                   second_order_term_v = sigSquare_dtenor_by_4[iSpot] * (Math.Pow(rho[iSpot] * GaussRandom[iSpot, ithSim, tenor] + sqrtRho[iSpot] * epsilon_Heston[iSpot, ithSim, tenor], 2) - 1);
                                                                   var_sim[iSpot] = var_sim[iSpot] + Drift_Var + Diffusion_Var + second_order_term_v;

                                                                   if (var_sim[iSpot] < 0.000001)
                                                                   {
                                                                       var_sim[iSpot] = 0.000002 - var_sim[iSpot];
                                                                   }
                                                                }   
                            ");
            #endregion

            #region PATH EXPRESSION
            // Caller's path code runs once per simulated day, after both spot_sim and var_sim have
            // been updated for that day, and can read tenor, ithSim and every declared array; its
            // braces must balance because the next line closes the day loop.
            sb.AppendLine(path_Expression);
            // Closes the day loop opened in the template, so everything appended after this runs
            // once per path.
            sb.AppendLine("                }     ");
            #endregion

            #region PAYOFF_EXPRESSION
            // Caller's payoff code runs once per path after the last day and must set premium.
            // premium is declared once outside the loop, so a path on which the code does not
            // assign it adds the previous path's value again. Discounting can be done here with
            // the discounted helper.
            sb.AppendLine(payoff_Expression);
            // Adds this path's premium to the running sum and closes the path loop.
            sb.AppendLine("      totalPayoff=totalPayoff + premium;                                                                                                    // get total payoff                                                                                 \r\n                                                                } ");
            #endregion

            #region MASTER CODE FINISH STAGE
            // Footer. Main prints the mean payoff over the even-rounded Nsims, which is the only
            // output the host reads. discounted applies exp(−rate·(tenor−startDay+1)/dayBasis), so
            // a payment on startDay itself is discounted by one day: 100 at rate 0.05 with
            // dayBasis 365 gives about 99.9863. getWorstPerfroming returns the index of the
            // smallest spot-to-initial ratio; ties keep the earlier index, and because the search
            // starts from 999, index 0 comes back if every ratio is at least 999.
            sb.AppendLine(@"                                            
                              Console.WriteLine(totalPayoff/Nsims);                                                                                                                  // average of all payoffs
                           } //end of Main
    //######################################################################################################################################################################################################            
    
                               public static double discounted(double amount , int tenor,double rate,double dayBasis)
                                          {
                                              return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1)/dayBasis)));        
                                          }
    //####################################################################################################################################################################################
                                public static int getWorstPerfroming( double[] initSpot_list,double[] spot_sim)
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

            #endregion

            // Compiles the assembled source and writes the executable under the output name,
            // replacing the file from any earlier call.
            CompilerResults cr = codePrv.CompileAssemblyFromSource(cp, sb.ToString());
            // On any compile error, each error is appended to CsharpMonteCarlo_ErrorLog.txt in the
            // working directory rather than under logfilePath. The reported line numbers refer to
            // the generated source, not to this file. Nothing is run, and the method returns "-1".
            if (cr.Errors.HasErrors)
            {

                // Display compilation errors.

                foreach (CompilerError ce in cr.Errors)
                {
                    string debugMessage = "\n" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\tLine number " + ce.Line.ToString() +
                                ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                    File.AppendAllText("CsharpMonteCarlo_ErrorLog.txt", debugMessage);
                    result = -1;

                }

                // Starts Notepad with the given argument so the error log can be viewed; the
                // method returns without waiting for it to close.
                Process exeProcess = new Process();
                exeProcess.StartInfo.FileName = "C:\\Windows\\notepad.exe";
                exeProcess.StartInfo.Arguments = "\\\\CsharpMonteCarlo_ErrorLog.txt";
                exeProcess.Start();
                return result.ToString();
            }

            // Runs the compiled program. Its GaussRandom and epsilon_Heston arrays hold a shock
            // for every underlying, path and day, so memory grows with underlyings × Nsims ×
            // (totalTenor+1): 2 underlyings, 10000 paths and 365 days give 7,320,000 doubles,
            // about 58.6 MB for each array.
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO STARTED --------------------------------\n");
            Process monteCarloProcess = new Process();
            monteCarloProcess.StartInfo.FileName = compilerName;
            // Shell execute must be off for standard output to be redirected; CreateNoWindow keeps
            // the console hidden.
            monteCarloProcess.StartInfo.UseShellExecute = false;
            monteCarloProcess.StartInfo.CreateNoWindow = true; // This will hide the console window
            monteCarloProcess.StartInfo.RedirectStandardOutput = true;
            monteCarloProcess.Start();
            // Blocks until the simulation finishes; the program prints one short line, which is
            // read in full after exit.
            monteCarloProcess.WaitForExit();
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO ENDED --------------------------------\n");
            try
            {
                result = Convert.ToDouble(monteCarloProcess.StandardOutput.ReadToEnd());
                writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + result.ToString() + "\n");
            }
            catch (Exception ex)
            {
                // The exception text goes to the error log in the working directory, not the debug
                // log, and the caller then receives "0".
                String debugMessage_1 = "\n" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t" + ex.ToString();
                File.AppendAllText("CsharpMonteCarlo_ErrorLog.txt", debugMessage_1);
            }
            return result.ToString();
        }

        /// <summary>
        /// Delta for each underlying by central difference: that underlying's spot is scaled by
        /// 1.01 and by 0.99 with the others unchanged, both are priced, and the difference is
        /// divided by 0.02·S. premiumStrlower holds the price at the raised spot and
        /// premiumStrHigher the price at the lowered one. Returns n deltas, comma-separated in
        /// underlying order, at a cost of 2n full compile-and-run cycles.
        /// </summary>
        public string getDeltaGeneric(String initialSpot, String startDay, String dayBasis, String rate, String dividendYield, String volatility, String totalTenor, String noOfUnderlyings, String correlation, String simulations, string init_Expression, string path_Expression, string payoff_Expression,
             string kappa, string theta, string sigma, string rho, string lambda, string variance)
        {
            // noOfUnderlyings governs how many spots are read; extra entries in initialSpot are
            // ignored, and too few cause an index exception in the parse loop.
            int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
            double[] deltaArr = new double[noOfUnderlying];
            double[] initSpotArr = new double[noOfUnderlying];
            String[] initSpotStrArr = initialSpot.Split(',');

            String modifiedInitSpot = "";
            String modifiedInitSpotFinal = "";
            String delta = "";
            String premiumStrlower = "";
            String premiumStrHigher = "";
            double premiumLowerd = 0;
            double premiumHigherd = 0;

            for (int i = 0; i < initSpotArr.Length; i++)
            {
                initSpotArr[i] = Convert.ToDouble(initSpotStrArr[i]);
                writeDebugLog("\n\n initSpotarr is " + i + initSpotArr[i]);
            }
            writeDebugLog("Generic Delta called\n");
            // Both lists are rebuilt from scratch for each underlying, so only index i differs
            // from the original spots.
            for (int i = 0; i < deltaArr.Length; i++)
            {
                modifiedInitSpot = "";
                modifiedInitSpotFinal = "";
                for (int j = 0; j < deltaArr.Length; j++)
                {
                    if (i == j)
                    {
                        // The Final list gets the raised spot and the other list the lowered spot;
                        // values are re-formatted by double.ToString before being spliced back
                        // into the generated code.
                        modifiedInitSpotFinal = modifiedInitSpotFinal + (initSpotArr[j] * 1.01) + ",";
                        modifiedInitSpot = modifiedInitSpot + (initSpotArr[j] * 0.99) + ",";
                    }
                    else
                    {
                        modifiedInitSpot = modifiedInitSpot + initSpotArr[j] + ",";
                        modifiedInitSpotFinal = modifiedInitSpotFinal + initSpotArr[j] + ",";
                    }

                }

                // Drops the trailing comma left by the loop so the list forms a valid array
                // initializer.
                modifiedInitSpot = modifiedInitSpot.TrimEnd(',');
                modifiedInitSpotFinal = modifiedInitSpotFinal.TrimEnd(',');

                premiumStrlower = getPremiumHeston(modifiedInitSpotFinal, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

                writeDebugLog(premiumStrlower + "is premium 1 for Underlying " + i + " initSpotHigh " + modifiedInitSpotFinal + "\n");

                premiumStrHigher = getPremiumHeston(modifiedInitSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

                writeDebugLog(premiumStrHigher + "is premium 2 for Underlying " + i + " initSpotLow " + modifiedInitSpot + "\n");

                premiumLowerd = Convert.ToDouble(premiumStrlower);
                premiumHigherd = Convert.ToDouble(premiumStrHigher);
                // The spread between the two spots is 1.01S − 0.99S = 0.02S, so this is dP/dS;
                // prices 10.6 and 9.4 at S=100 give (10.6−9.4)/2 = 0.6.
                deltaArr[i] = (premiumLowerd - premiumHigherd) / (0.02 * initSpotArr[i]);

                writeDebugLog(deltaArr[i] + "is DELTA" + i + "\n");
                delta = delta + deltaArr[i] + ",";
            }
            delta = delta.TrimEnd(',');
            writeDebugLog(delta + "\n");
            return delta;

        }

        /// <summary>
        /// Vega per underlying: only that entry of the volatility list is moved by ±0.01 absolute,
        /// and half the price difference is taken, giving the premium change per one volatility
        /// point. Spot and all Heston inputs, including variance, are passed unchanged. Returns n
        /// values comma-separated, after 2n runs.
        /// </summary>
        public string getVegaGeneric(String initialSpot, String startDay, String dayBasis, String rate, String dividendYield, String volatility, String totalTenor, String noOfUnderlyings, String correlation, String simulations, string init_Expression, string path_Expression, string payoff_Expression,
            string kappa, string theta, string sigma, string rho, string lambda, string variance)
        {
            int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
            double[] vegaArr = new double[noOfUnderlying];
            double[] initVolArr = new double[noOfUnderlying];
            String[] initVolStrArr = volatility.Split(',');

            String modifiedInitVol = "";
            String modifiedInitVolFinal = "";
            String vega = "";
            String premiumStrlower = "";
            String premiumStrHigher = "";
            double premiumLowerd = 0;
            double premiumHigherd = 0;

            for (int i = 0; i < initVolArr.Length; i++)
            {
                initVolArr[i] = Convert.ToDouble(initVolStrArr[i]);
                writeDebugLog("\n\n initVolarr is " + i + initVolArr[i] + "\n");
            }
            writeDebugLog("Generic Vega called\n");
            for (int i = 0; i < vegaArr.Length; i++)
            {
                modifiedInitVol = "";
                modifiedInitVolFinal = "";
                for (int j = 0; j < vegaArr.Length; j++)
                {
                    if (i == j)
                    {
                        // An absolute bump, so 0.20 becomes 0.21 and 0.19 regardless of its level.
                        modifiedInitVolFinal = modifiedInitVolFinal + (initVolArr[j] + 0.01) + ",";
                        modifiedInitVol = modifiedInitVol + (initVolArr[j] - 0.01) + ",";
                    }
                    else
                    {
                        modifiedInitVol = modifiedInitVol + initVolArr[j] + ",";
                        modifiedInitVolFinal = modifiedInitVolFinal + initVolArr[j] + ",";
                    }
                }
                modifiedInitVol = modifiedInitVol.TrimEnd(',');
                modifiedInitVolFinal = modifiedInitVolFinal.TrimEnd(',');

                premiumStrlower = getPremiumHeston(initialSpot, startDay, dayBasis, rate, dividendYield, modifiedInitVolFinal, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

                writeDebugLog(premiumStrlower + "is premium 1 for Underlying " + i + " initVolHigh " + modifiedInitVolFinal + "\n");

                premiumStrHigher = getPremiumHeston(initialSpot, startDay, dayBasis, rate, dividendYield, modifiedInitVol, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

                writeDebugLog(premiumStrHigher + "is premium 2 for Underlying " + i + " initVolLow " + modifiedInitVol + "\n");

                premiumLowerd = Convert.ToDouble(premiumStrlower);
                premiumHigherd = Convert.ToDouble(premiumStrHigher);
                writeDebugLog(premiumLowerd + "    " + premiumHigherd);
                // Halved because the two volatilities are 0.02 apart; prices 10.4 and 10.0 give
                // 0.2 per 0.01 of volatility.
                vegaArr[i] = (premiumLowerd - premiumHigherd) / 2;
                writeDebugLog(vegaArr[i] + "is VEGA" + i + "\n");
                vega = vega + vegaArr[i] + ",";
            }
            vega = vega.TrimEnd(',');
            writeDebugLog("\nfinal vega CSV is\t " + vega + "\n");
            return vega;

        }
        /// <summary>
        /// Rho grouped by currency: for each underlying whose currency entry is still non-empty,
        /// the rates of every underlying sharing that currency code are bumped together by ±0.01,
        /// and half the price difference is recorded. Handled entries are blanked, so each distinct
        /// currency yields one value in order of first appearance, and underlyings with an empty
        /// currency are never bumped. For currencies "A,B,A", the first pass bumps indices 0 and 2,
        /// the second pass bumps index 1, and the third is skipped, giving two values.
        /// </summary>
        public string getRhoGeneric(String initialSpot, String startDay, String dayBasis, String rate, String dividendYield, String volatility, String totalTenor, String noOfUnderlyings, String correlation, String simulations, string init_Expression, string path_Expression, string payoff_Expression,
            string kappa, string theta, string sigma, string rho, string lambda, string variance, string currencyStr)
        {
            int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
            double[] rhoArr = new double[noOfUnderlying];
            double[] initMuArr = new double[noOfUnderlying];
            String[] initMuStrArr = rate.Split(',');
            // currencyArr is a local array from Split, so blanking entries leaves the caller's
            // string untouched; it needs at least n entries.
            String[] currencyArr = currencyStr.Split(',');
            String modifiedInitMu = "";
            String modifiedInitMuFinal = "";
            String rhoOut = "";
            String premiumStrlower = "";
            String premiumStrHigher = "";
            double premiumLowerd = 0;
            double premiumHigherd = 0;
            String currencyIndOut = "";

            for (int i = 0; i < initMuArr.Length; i++)
            {
                initMuArr[i] = Convert.ToDouble(initMuStrArr[i]);
                writeDebugLog("\n\n initMuarr is " + i + initMuArr[i] + "\n");
            }
            writeDebugLog("Generic Rho called\n");
            for (int i = 0; i < initMuArr.Length; i++)
            {
                modifiedInitMuFinal = "";
                modifiedInitMu = "";
                if (currencyArr[i] != "")
                {
                    currencyIndOut = currencyArr[i];
                    for (int j = 0; j < initMuArr.Length; j++)
                    {
                        if (currencyArr[j] != "")
                        {
                            if (currencyIndOut == currencyArr[j])
                            {
                                modifiedInitMuFinal = modifiedInitMuFinal + (initMuArr[j] + 0.01).ToString() + ",";
                                modifiedInitMu = modifiedInitMu + (initMuArr[j] - 0.01).ToString() + ",";
                                // Blanking marks this currency as done, so the outer loop yields
                                // no second rho for it, and later passes leave this rate unbumped.
                                currencyArr[j] = ""; //already taken care of and we dont need to calc for this again
                            }
                            else
                            {
                                modifiedInitMuFinal = modifiedInitMuFinal + initMuArr[j].ToString() + ",";
                                modifiedInitMu = modifiedInitMu + initMuArr[j].ToString() + ",";
                            }
                        }
                        else
                        {
                            // Underlyings with no currency or an already-handled one keep their
                            // original rate in both lists.
                            modifiedInitMuFinal = modifiedInitMuFinal + initMuArr[j].ToString() + ",";
                            modifiedInitMu = modifiedInitMu + initMuArr[j].ToString() + ",";
                        }


                    }

                    modifiedInitMu = modifiedInitMu.TrimEnd(',');
                    modifiedInitMuFinal = modifiedInitMuFinal.TrimEnd(',');

                    premiumStrlower = getPremiumHeston(initialSpot, startDay, dayBasis, modifiedInitMu, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

                    writeDebugLog(premiumStrlower + "is premium 1 for Underlying " + i + " initMuLow " + modifiedInitMu + "\n");

                    premiumStrHigher = getPremiumHeston(initialSpot, startDay, dayBasis, modifiedInitMuFinal, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

                    writeDebugLog(premiumStrHigher + "is premium 2 for Underlying " + i + " initMuHigh " + modifiedInitMuFinal + "\n");

                    premiumLowerd = Convert.ToDouble(premiumStrlower);
                    premiumHigherd = Convert.ToDouble(premiumStrHigher);
                    writeDebugLog(premiumLowerd + "    " + premiumHigherd);
                    // Here premiumStrHigher is the up-bumped price, so this is P(r+0.01) minus
                    // P(r−0.01), halved: the premium change per one rate point.
                    rhoArr[i] = (premiumHigherd - premiumLowerd) / 2;
                    writeDebugLog(rhoArr[i] + "is Rho" + i + "\n");
                    rhoOut = rhoOut + rhoArr[i] + ",";
                }

            }
            rhoOut = rhoOut.TrimEnd(',');
            writeDebugLog("\nfinal Rho CSV is\t " + rhoOut + "\n");
            return rhoOut;
        }

        /// <summary>
        /// Theta from totalTenor moved one day either way: the premium at T+1 and at T−1 are
        /// differenced, the sign is flipped and the result halved, giving the change per day.
        /// totalTenor is parsed as a double and re-formatted, so "365" becomes "364" and "366". A
        /// fractional value such as "365.5" would give "364.5", which the generated int declaration
        /// cannot hold, so compilation fails. Returns one value after two runs.
        /// </summary>
        public string getThetaGeneric(String initialSpot, String startDay, String dayBasis, String rate, String dividendYield, String volatility, String totalTenor, String noOfUnderlyings, String correlation, String simulations, string init_Expression, string path_Expression, string payoff_Expression,
            string kappa, string theta, string sigma, string rho, string lambda, string variance)
        {
            int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
            double thetaOut;
            String torentorMinus = "";
            String torentorPlus = "";
            String thetaStr = "";
            String premiumStrlower = "";
            String premiumStrHigher = "";
            double premiumLowerd = 0;
            double premiumHigherd = 0;
            double totalTenord = Convert.ToDouble(totalTenor);
            // With startDay fixed, the shorter tenor removes one simulated day from every path.
            torentorMinus = (totalTenord - 1).ToString();
            torentorPlus = (totalTenord + 1).ToString();

            premiumStrlower = getPremiumHeston(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, torentorMinus, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

            writeDebugLog(premiumStrlower + "is premium 1 for tenor of " + torentorMinus + "\n");

            premiumStrHigher = getPremiumHeston(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, torentorPlus, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance);

            writeDebugLog(premiumStrHigher + "is premium 2 for tenor of" + torentorPlus + "\n");

            premiumLowerd = Convert.ToDouble(premiumStrlower);
            premiumHigherd = Convert.ToDouble(premiumStrHigher);
            writeDebugLog(premiumLowerd + "    " + premiumHigherd);
            // Prices 9.8 at the shorter tenor and 10.2 at the longer tenor give −(10.2−9.8)/2 =
            // −0.2.
            thetaOut = -(premiumHigherd - premiumLowerd) / 2;
            writeDebugLog(thetaOut + "is Theta\n");
            thetaStr = thetaStr + thetaOut + ",";
            thetaStr = thetaStr.TrimEnd(',');
            writeDebugLog("\nfinal Rho CSV is\t " + thetaStr + "\n");
            return thetaStr;

        }

        /// <summary>
        /// Gamma matrix: premiumMid is priced once at the original spots, then for each pair i ≤ j
        /// the spots are bumped by ±1% and priced. Diagonal entries use (P+ − 2Pmid + P−)/(0.01S)²,
        /// so at S=100 the step is 1 and gamma is P(101) − 2P(100) + P(99). Off-diagonal entries
        /// use (P++ − P+− − P−+ + P−−)/(4·0.01Si·0.01Sj). Returns the upper triangle row by row as
        /// n(n+1)/2 values, for two underlyings Γ00, Γ01, Γ11, at a cost of 1 + 2n + 2n(n−1) runs.
        /// </summary>
        public string getGammaGeneric(String initialSpot, String startDay, String dayBasis, String rate, String dividendYield, String volatility, String totalTenor, String noOfUnderlyings, String correlation, String simulations, string init_Expression, string path_Expression, string payoff_Expression,
            string kappa, string theta, string sigma, string rho, string lambda, string variance)
        {
            int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
            double[] gammaArr = new double[noOfUnderlying];
            double[] modifiedInitSpot = new double[noOfUnderlying];
            String[] initSpotStrArr = initialSpot.Split(',');
            double gammaInd;
            double[,] gammaOut = new double[noOfUnderlying, noOfUnderlying];
            String modifiedInitSpotPP = "";
            String modifiedInitSpotPM = "";
            String modifiedInitSpotMP = "";
            String modifiedInitSpotMM = "";
            String gammaStr = "";
            double premiumPP = 0;
            double premiumMM = 0;
            double premiumPM = 0;
            double premiumMP = 0;
            // The unbumped premium is shared by every diagonal entry, so it is priced once before
            // the loops.
            double premiumMid = Convert.ToDouble(getPremiumHeston(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
            writeDebugLog(" Generic Gamma called\n");
            for (int i = 0; i < modifiedInitSpot.Length; i++)
            {
                modifiedInitSpot[i] = Convert.ToDouble(initSpotStrArr[i]);
                writeDebugLog(" \n\n initSpotarr is " + i + modifiedInitSpot[i]);
            }
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = i; j < noOfUnderlying; j++)
                {
                    modifiedInitSpotPP = "";
                    modifiedInitSpotPM = "";
                    modifiedInitSpotMP = "";
                    modifiedInitSpotMM = "";
                    // Resets the working copy to the original spots before each bump, so no
                    // earlier bump leaks into the next price.
                    modifiedInitSpot.CopyTo(gammaArr, 0);
                    if (i == j)
                    {
                        gammaArr[j] = gammaArr[j] * 1.01;
                        // String.Join formats each double with its default string form, producing
                        // the comma list the generated array initializer needs.
                        modifiedInitSpotPP = String.Join(",", gammaArr);
                        premiumPP = Convert.ToDouble(getPremiumHeston(modifiedInitSpotPP, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
                        writeDebugLog(premiumPP + " is premiumPP for Underlying modified spot is " + modifiedInitSpotPP + "\n");

                        modifiedInitSpot.CopyTo(gammaArr, 0);
                        gammaArr[j] = gammaArr[j] * 0.99;
                        modifiedInitSpotMM = String.Join(",", gammaArr);
                        premiumMM = Convert.ToDouble(getPremiumHeston(modifiedInitSpotMM, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
                        writeDebugLog(premiumMM + " is premiumMM for Underlying modified spot is " + modifiedInitSpotMM + "\n");

                        // The denominator is h² with h = 0.01S, the one-sided step on each side.
                        gammaInd = (premiumPP - 2 * premiumMid + premiumMM) / (modifiedInitSpot[j] * 0.01 * (modifiedInitSpot[j] * 0.01));
                        gammaOut[i, j] = gammaInd;
                        writeDebugLog(gammaInd + " is Gamma for Underlying" + i + " Simple Gamma \n");
                    }
                    else
                    {

                        gammaArr[i] = gammaArr[i] * 1.01;
                        gammaArr[j] = gammaArr[j] * 1.01;
                        modifiedInitSpotPP = String.Join(",", gammaArr);
                        premiumPP = Convert.ToDouble(getPremiumHeston(modifiedInitSpotPP, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
                        writeDebugLog(premiumPP + " is premiumPP for Underlying modified spot is " + modifiedInitSpotPP + "\n");

                        modifiedInitSpot.CopyTo(gammaArr, 0);
                        gammaArr[i] = gammaArr[i] * 1.01;
                        gammaArr[j] = gammaArr[j] * 0.99;
                        modifiedInitSpotPM = String.Join(",", gammaArr);
                        premiumPM = Convert.ToDouble(getPremiumHeston(modifiedInitSpotPM, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
                        writeDebugLog(premiumPM + " is premiumPM for Underlying modified spot is " + modifiedInitSpotPM + "\n");

                        modifiedInitSpot.CopyTo(gammaArr, 0);
                        gammaArr[i] = gammaArr[i] * 0.99;
                        gammaArr[j] = gammaArr[j] * 1.01;
                        modifiedInitSpotMP = String.Join(",", gammaArr);
                        premiumMP = Convert.ToDouble(getPremiumHeston(modifiedInitSpotMP, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
                        writeDebugLog(premiumMP + " is premiumMP for Underlying modified spot is " + modifiedInitSpotMP + "\n");

                        modifiedInitSpot.CopyTo(gammaArr, 0);
                        gammaArr[i] = gammaArr[i] * 0.99;
                        gammaArr[j] = gammaArr[j] * 0.99;
                        modifiedInitSpotMM = String.Join(",", gammaArr);
                        premiumMM = Convert.ToDouble(getPremiumHeston(modifiedInitSpotMM, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
                        writeDebugLog(premiumMM + " is premiumMM for Underlying modified spot is " + modifiedInitSpotMM + "\n");

                        // 0.0001·4·Si·Sj equals (2·0.01Si)(2·0.01Sj), the product of the full
                        // spreads in the two bumped directions.
                        gammaInd = (premiumPP - premiumMP - premiumPM + premiumMM) / (0.0001 * 4 * modifiedInitSpot[i] * modifiedInitSpot[j]);
                        gammaOut[i, j] = gammaInd;
                        writeDebugLog(gammaInd + " is Gamma for Underlying " + i + " " + j + " Cross Gamma \n");
                    }
                    // Appends after each pair in row-major upper-triangle order; gammaOut only
                    // receives entries with j ≥ i.
                    gammaStr = gammaStr + gammaOut[i, j] + ",";

                }
            }

            gammaStr = gammaStr.TrimEnd(',');
            writeDebugLog(" Final Gamma Csv is  " + gammaStr);
            return gammaStr;
        }

        /// <summary>
        /// Premium and all Greeks in one comma-separated string, in the order: premium, n deltas, n
        /// vegas, one theta, one rho per distinct currency, then n(n+1)/2 gamma entries; a consumer
        /// splits by position using these counts. Each run builds a fresh Random in a new process,
        /// so the prices inside every difference come from different random draws. For two
        /// underlyings sharing one currency, this is 1+4+4+2+2+9 = 22 compile-and-run cycles.
        /// </summary>
        public string getPremiumGreeks(String initialSpot, String startDay, String dayBasis, String rate, String dividendYield, String volatility, String totalTenor, String noOfUnderlyings, String correlation, String simulations, string init_Expression, string path_Expression, string payoff_Expression,
       string kappa, string theta, string sigma, string rho, string lambda, string variance, string currencyStr)
        {
            StringBuilder premiumGreekOutput = new StringBuilder();

            premiumGreekOutput.Append(getPremiumHeston(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
            premiumGreekOutput.Append(",");
            premiumGreekOutput.Append(getDeltaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
            premiumGreekOutput.Append(",");
            premiumGreekOutput.Append(getVegaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
            premiumGreekOutput.Append(",");
            premiumGreekOutput.Append(getThetaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));
            premiumGreekOutput.Append(",");
            premiumGreekOutput.Append(getRhoGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance, currencyStr));
            premiumGreekOutput.Append(",");
            premiumGreekOutput.Append(getGammaGeneric(initialSpot, startDay, dayBasis, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression, kappa, theta, sigma, rho, lambda, variance));

            return premiumGreekOutput.ToString();


        }


        /// <summary>
        /// Appends text to CsharpMonteCarlo_DebugLog.txt under logfilePath. File.AppendAllText
        /// creates the file when it is missing but throws if the directory does not exist, and that
        /// exception propagates into whichever pricing method was logging.
        /// </summary>
        public void writeDebugLog(String  text)
        {
            String finalStr = "\n" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t" + text;
            // Joins the directory and file name with a single backslash, so a relative logfilePath
            // resolves against the current working directory.
            String logFilePath = logfilePath + "\\" + @"CsharpMonteCarlo_DebugLog.txt";
            File.AppendAllText(logFilePath, text);
        }


    }
}

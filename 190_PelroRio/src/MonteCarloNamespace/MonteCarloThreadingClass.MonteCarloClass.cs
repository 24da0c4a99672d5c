/*
 * Builds the C# source of a Monte Carlo pricer as text, compiles it in memory and returns the
 * compiler result. generateDLLVersion5 wraps fixed code snippets around three caller-supplied
 * fragments. An init fragment runs once per call, a path fragment runs on every simulated day, and
 * a payoff fragment runs after every simulation, with its value read from premium. The generated
 * MonteCarlo method parses comma-separated market data, correlates normal draws through a Cholesky
 * factor, steps geometric Brownian paths and returns the average premium as a string. Compile
 * errors are traced back to the fragment they came from and added to _finalResult and the debug
 * log, and the method then returns null, as it also does when checkUnsafeCode flags the fragments.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;

    public partial class MonteCarloThreadingClass     //creates instance of montecarlo class which is further compiled
    {
        #region global variables


        #endregion

        #region generate compile version for composite underlying

        /// <summary>
        /// Returns the CompilerResults only when compilation has no errors and checkUnsafeCode
        /// found nothing; otherwise it returns null, which the caller must treat as failure.
        /// noOfUnderlyings and simulations must parse as Int32. dynamicVariables, when not empty,
        /// is pasted straight after the randomNum parameter of the generated MonteCarlo signature,
        /// so it has to begin with a comma, e.g. ", double barrier". The path fragment is compiled
        /// once. The payoff fragment is compiled twice, once in each simulation branch.
        /// </summary>
        private CompilerResults generateDLLVersion5(
            string noOfUnderlyings,
            string simulations,
            string init_Expression,
            string path_Expression,
            string payoff_Expression,
            string dynamicVariables = "")
        {
            // Any exception raised while building or compiling lands in the catch at the end,
            // where it is logged and rethrown. An example is a FormatException from
            // Convert.ToInt32 on noOfUnderlyings.
            try
            {

                // CodeDOM compiler for C#. The whole generated class is compiled from one source
                // string by CompileAssemblyFromSource further down.
                ICodeCompiler icc = new CSharpCodeProvider().CreateCompiler();
                // These parameters apply to the single compile call below.
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false; //to create .DLL                         
                // No DLL file is written, so the compiled assembly is reached only through the
                // returned CompilerResults, not through a file path.
                cp.GenerateInMemory = true;//load DLL into current domain       
                // These references decide which assemblies the init, path and payoff fragments and
                // GMCFunctions may use. A fragment needing any other assembly fails to compile.
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                cp.CompilerOptions = "/optimize";
                cp.IncludeDebugInformation = false;
                // Warnings still appear in cr.Errors but do not set HasErrors, so only real errors
                // make the method return null below.
                cp.TreatWarningsAsErrors = false; //warnings are normal not fatal errors 

                // Collects the generated source in this order: header, init, declarations, path,
                // day-loop close, payoff, one-jump snippet, payoff again, loop close, then the
                // closing snippet with GMCFunctions. The error-line mapping below depends on this
                // exact order.
                StringBuilder sbMonteCarloFunction = new StringBuilder();

                writeDebugLog("Check for Unsafe code Start");
                // The check runs on the fragments as the caller gave them, before noOfUnderlying
                // and Nsims are prepended. Its result is acted on only after compilation, where a
                // true result discards the compiled output.
                bool unsafeCodeFound = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);
                writeDebugLog("Check for Unsafe code End");

                //Add noOfUnderlying to initExpression 
                string unDyVariables = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + Environment.NewLine +
                                       "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + Environment.NewLine;

                // An empty or whitespace path fragment selects one-jump mode. Normally Drift is (r
                // - q - 0.5*vol^2) * dTenor and vol is scaled by sqrt(dTenor) for each day. In
                // one-jump mode both are scaled by the whole horizon (totalTenor - startDay + 1) *
                // dTenor, and each spot jumps once from its initial value. Example: r 0.05, q
                // 0.01, vol 0.2, startDay 1, totalTenor 365 and dayBasis 365 give a horizon of
                // 1.0. That yields a one-jump drift of 0.02 with vol 0.2 unscaled, against a daily
                // drift of 0.02/365, about 0.0000548.
                if (path_Expression.Trim() == string.Empty) // One Jump
                {
                    // This statement is emitted inside MonteCarlo, so it sets the class field
                    // oneJump at run time, before the declaration snippet branches on it.
                    unDyVariables = unDyVariables + "oneJump=true;" + Environment.NewLine;
                }

                // Prepending makes noOfUnderlying and Nsims local variables that the caller's init
                // fragment and every later snippet can use. It also lengthens init_Expression by
                // two or three lines, which the error-line mapping below counts as part of the
                // init region. Both values were normalised through Convert.ToInt32, e.g. " 5"
                // becomes "5", so a non-integer input throws here rather than producing code that
                // cannot compile.
                init_Expression = unDyVariables + init_Expression;

                // Header of the generated class. The fields sit at class level so the path and
                // payoff fragments and the members from GMCFunctions all share them.
                // boxMullerN2cached holds the spare Box-Muller draw, with 0 meaning none is
                // cached. tenor is the running day. loopArr supplies the +1/-1 sign for antithetic
                // pairs. MonteCarlo takes every market input as text and opens a try, so any
                // run-time exception in the generated body comes back as a string starting with
                // "ERROR :" instead of escaping.
                string monteCarloSnippet = @" 
            using System;     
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
                           public string PayoffMode = ""GMC""; 
                           public string MonteCarlo(string iseed,string ispotList,string irates,string idiv,string ivol,string icorss,string istartDay, string itotalTenor,double[]randomNum " + dynamicVariables + @")
                               {
                                    try
                                        {
                                          int seed = Convert.ToInt32(iseed);
                                          startDay = Convert.ToInt32(istartDay);
                                          int totalTenor = Convert.ToInt32(itotalTenor);

";

                // The init fragment follows the header, so its statements run once per MonteCarlo
                // call. They run after seed, startDay and totalTenor are parsed but before the
                // market lists are split, so they cannot refer to spots, vol_list or the
                // correlation arrays.
                sbMonteCarloFunction.AppendLine(monteCarloSnippet);

                //Add init Expression
                sbMonteCarloFunction.AppendLine(init_Expression);

                //Variable Declarations

                string declarationSnippet = @"
                                          //  DECLARATIONS
                                         
                                          
                                          string[] spots = ispotList.Split(',');
                                          double[] initSpot_list = new double[noOfUnderlying];
                                          string[] vols = ivol.Split(',');
                                          double[] vol_list = new double[noOfUnderlying];
                                          double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                                          string[] rates = irates.Split(',');
                                          double[] rateList = new double[noOfUnderlying];
                                          string[] dividendYields = idiv.Split(',');
                                          double[] dividendYield_list = new double[noOfUnderlying];

                                          for (int i = 0; i < noOfUnderlying; i++)
                                          {
                                              initSpot_list[i] = Convert.ToDouble(spots[i]);
                                              vol_list[i] = Convert.ToDouble(vols[i]);
                                              rateList[i] = Convert.ToDouble(rates[i]);
                                              dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                                          }                                                                            

                                          string[] correlations = icorss.Split(',');
                                          double[] correlation_list = new double[correlations.Length];                                                       
                                          for (int i = 0; i < correlation_list.Length; i++)
                                          {
                                              correlation_list[i] =  Convert.ToDouble(correlations[i]);
                                          }

                                          double dTenor = 1.0 / dayBasis;                                                             // calculate dTenor 
                                          double[] Drift = new double[noOfUnderlying];                                              // values of DRFIT                                                      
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
                                          double[,] GaussRandom;                                                                   
                                          double sqrtDtenor = Math.Sqrt(dTenor);          
                                          double z = 0;
                                          double factor = 0;
                                          double sqrtTenor = Math.Sqrt((totalTenor - startDay +1) * dTenor); 
                          //              double totalSquaredPayoff = 0;                                                            // SE
                                                                                  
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
            //  ################################################################################ CHOLESKY MAIN LOGIC##############################################################################
            //  This Part makes a CHOLESKYdecomposition matrix which is a lower triangluar matrix 
            //  this matrix is used to getcorrelated random numbers further in the code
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
                                                      if(i == k)
                                                      {
                                                          LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);
                                                          if (Double.IsNaN(LowerMat[i, k]) || Double.IsInfinity(LowerMat[i, k]) || Double.IsNegativeInfinity(LowerMat[i, k]))
                                                          {
                                                               return ""ERROR : "" +System.Environment.NewLine + ""Non Positive Definite Matrix"";
                                                          }
                                                      }
                                                      else
                                                      {
                                                          LowerMat[i, k] = (1.0 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);
                                                          if (Double.IsNaN(LowerMat[i, k]) || Double.IsInfinity(LowerMat[i, k]) || Double.IsNegativeInfinity(LowerMat[i, k]))
                                                          {
                                                               return ""ERROR : "" +System.Environment.NewLine + ""Non Positive Definite Matrix"";
                                                          }
                                                      }
                                                  }
                                              } 
                                          }
                                          else
                                          {
                                             LowerMat[0,0]=1;
                                          }
                                   
                //####################################################################################################################################################################################
                //##################################################################### GaussRandom Array to store the epsilon  ######################################################################
                                          if (!oneJump)
                                          {
                                              GaussRandom = new double[noOfUnderlying, totalTenor + 1];                                                  // final value of epsilon in equation    
                                              for (int i = 0; i < noOfUnderlying; ++i )
                                              {
                                                  Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * dTenor;
                                                  vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtDtenor;
                                              }
                                          }
                                          else
                                          {
                                               GaussRandom = new double[noOfUnderlying, 1];                                                              // final value of epsilon in equation   
                                               tenor = 0;
                                               for (int i = 0; i < noOfUnderlying; i++ )
                                               {
                                                   Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * ((totalTenor-startDay+1)*dTenor);
                                                   vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtTenor;
                                               }
                                          }
                //####################################################################################################################################################################################
                                          rnd = new Random(seed);
                                          int loop = 1;  
                                          long RandNumIndex=0;
                                    if (!oneJump)
                                             {                                                 
                                                 for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                     // start of simulation loop
                                                 {                                                     
                                                     initSpot_list.CopyTo(spot_sim, 0);    
                                                     loop = loopArr[ithSim % 2];                                                              // inititalize the spot_sim
                                                                                                                   // inititalize the spot_sim
                                                     for (tenor = startDay; tenor<= totalTenor; ++tenor )                                     // start of tenor loop             
                                                     {                                                                                      
                                                       for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot )	                              // A path function i.e. sample stock price for each share in the basket
                                                        {
                                                            if (loop > 0)
                                                            {
                                                                if(randomNum==null || RandNumIndex>=randomNum.Length){
                                                                if (boxMullerN2cached == 0)
                                                                {
                                                                    z = twoPi * rnd.NextDouble();
                                                                    factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                                                    epsilon_arr[iSpot] = factor * Math.Cos(z);
                                                                    boxMullerN2cached = factor * Math.Sin(z);                                                          
                                                                }
                                                                else
                                                                {   
                                                                    epsilon_arr[iSpot] = boxMullerN2cached;
                                                                    boxMullerN2cached = 0;                                                               
                                                                    }  
                                                                }
								else{
								    epsilon_arr[iSpot]=randomNum[RandNumIndex];
								    RandNumIndex++;
                                                                }  
                                                                GaussRandom[iSpot, tenor] = 0;                                                // set GAUSSRANDOM AS 0 for each share
                                                                for (int j = 0; j <= iSpot; ++j )
                                                                {
                                                                    GaussRandom[iSpot, tenor] += (LowerMat[iSpot, j] * epsilon_arr[j]);       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                }
                                                                GaussRandom[iSpot, tenor] *= vol_list_mulSqrtDtenor[iSpot];                                                                                                                
                                                            }                                                            
                                                            spot_sim[iSpot] *= Math.Exp(Drift[iSpot] + GaussRandom[iSpot, tenor] * loop);                                        
                                                        }                                                                                     // End iSpot Loop
                                                                                                                                              // PATH EXP";

                // The declarations convert the first noOfUnderlying entries of the spot, vol, rate
                // and dividend lists. A shorter list throws IndexOutOfRange, which is returned as
                // an ERROR string. The correlation list gives the upper triangle row by row, e.g.
                // "c01,c02,c12" for three underlyings, mirrored below a unit diagonal. Its
                // Cholesky factor LowerMat turns independent draws into correlated ones; two
                // underlyings at 0.6 give [[1,0],[0.6,0.8]]. A NaN or infinite entry returns
                // "ERROR : Non Positive Definite Matrix". A single underlying skips all this and
                // sets LowerMat[0,0] = 1.
                sbMonteCarloFunction.AppendLine(declarationSnippet);

                //Add PathExpression
                sbMonteCarloFunction.AppendLine(path_Expression);

                // This text closes the day loop. The path fragment therefore runs once per
                // simulated day of every simulation, after all spot_sim entries have taken that
                // day's step, with the class field tenor holding the day. dTenor is computed as
                // 1.0 / dayBasis, and no snippet here declares dayBasis. It has to be in scope
                // from the init fragment, the dynamic parameters or GMCFunctions, or compilation
                // fails.
                sbMonteCarloFunction.AppendLine(@"
                                    }                                        
                                //PAYOFF Expression            ");

                //Add Payoff Expression
                sbMonteCarloFunction.AppendLine(payoff_Expression);

                // This snippet first adds premium to totalPayoff and closes the multi-step
                // simulation loop. In that branch, draws come from randomNum in order while
                // RandNumIndex is still inside it. Otherwise they come from Box-Muller on
                // Random(seed): one pair of uniforms gives a cos normal and a sin normal, and the
                // sin one is cached for the next draw. Seed 0 means a seed taken from an unseeded
                // Random. Even simulations (+1) draw and store shocks in GaussRandom; odd ones
                // (-1) draw nothing and reuse the stored shocks negated, which makes antithetic
                // pairs.
                string oneJumpSnippet = @"                           totalPayoff += premium;
                                                }                                                                                             //  End tenor loop  
                                            }
                                            else
                                            {   
                                                for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                     // start of simulation loop
                                                 {                                                                             
                                                 // One Jump                                                 loop = loopArr[ithSim % 2];

                                                     for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)	                                 // A path function i.e. sample stock price for each share in the basket
                                                     {
                                                         if (loop == 1)
                                                         {
                                                              if(randomNum==null || RandNumIndex>=randomNum.Length){
                                                                    if (boxMullerN2cached == 0)
                                                                    {
                                                                       z = twoPi * rnd.NextDouble();
                                                                       factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                                                       epsilon_arr[iSpot] = factor * Math.Cos(z);
                                                                       boxMullerN2cached = factor * Math.Sin(z);                                                          
                                                                    }
                                                                    else
                                                                    {   
                                                                      epsilon_arr[iSpot] = boxMullerN2cached;
                                                                      boxMullerN2cached = 0;                                                               
                                                                    }  
                                                                }
								else{
								    epsilon_arr[iSpot]=randomNum[RandNumIndex];
								    RandNumIndex++;
                                                                }                                                          
                                                             GaussRandom[iSpot, 0] = 0;                                                // set GAUSSRANDOM AS 0 for each share
                                                             for (int j = 0; j <= iSpot; j++ )
                                                             {
                                                                 GaussRandom[iSpot, 0] += (LowerMat[iSpot, j] * epsilon_arr[j]);       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                             }
                                                             GaussRandom[iSpot, 0] *= vol_list_mulSqrtDtenor[iSpot];                                                                                                                
                                                         }
                                                         spot_sim[iSpot] = initSpot_list[iSpot] * Math.Exp(Drift[iSpot] + GaussRandom[iSpot, 0] * loop);                             
                                                     }                                           
                                                 tenor = totalTenor;";

                // The rest of this snippet is the one-jump branch. Each simulation takes one
                // correlated shock per underlying from the same two sources and sets spot_sim
                // directly from initSpot_list. It then sets tenor to totalTenor, so the payoff
                // fragment that follows sees the final day. Because the payoff fragment is emitted
                // once per branch, it must compile in both places, and a single mistake in it can
                // produce two compile errors.
                sbMonteCarloFunction.AppendLine(oneJumpSnippet);

                //Add Usual PayoffExp
                sbMonteCarloFunction.AppendLine(payoff_Expression);

                // Adds the one-jump premium to totalPayoff and closes that simulation loop.
                // premium is declared once, outside both loops, so whatever the payoff fragment
                // last assigned is what gets added.
                sbMonteCarloFunction.AppendLine(@"
                                                 totalPayoff += premium;
                                            }");




                // Closes the else branch, returns the mean totalPayoff / Nsims as text and ends
                // the generated method. Nsims of 0 gives 0.0 / 0, so the result is NaN rather than
                // an exception. The catch turns any run-time failure into "ERROR :" plus the
                // exception text. Examples are a bad number in ispotList or Math.Abs overflowing
                // on an int.MinValue seed.
                string closingSnippet = @"            }                                                                                                // end sim loop                                                                                                                                            
                                         return (totalPayoff/Nsims).ToString();
                                        }                                                                                                // average of all payoffs
                                        catch(Exception e)
                                        {  
                                            return ""ERROR : "" +System.Environment.NewLine + e.ToString();
                                        }
                     }                                                                                                                  // end of MonteCarloFunction
";

                // GMCFunctions is inserted after MonteCarlo and before the class's closing brace.
                // Its text must therefore consist of complete member declarations of
                // MonteCarloClass, and those members can use the class fields declared in the
                // header.
                closingSnippet = closingSnippet + GMCFunctions;

                // Closes MonteCarloClass and MonteCarloNamespace, completing the single
                // compilation unit.
                closingSnippet = closingSnippet + @"
                        } // end of class
           } // end of namespace";

                // Append MonteCarloFunction into string Builder
                sbMonteCarloFunction.AppendLine(closingSnippet);


                writeDebugLog("Dynamic Compilation Start");

                // Compile errors do not throw here. They are listed in cr.Errors, with line
                // numbers counted from the first line of this assembled string.
                CompilerResults cr = icc.CompileAssemblyFromSource(cp, sbMonteCarloFunction.ToString());

                writeDebugLog("Dynamic Compilation End");

                // When compilerLog is set, the full generated source goes to the debug log, so the
                // line numbers in cr.Errors can be checked by hand against the assembled text.
                if (compilerLog)
                {
                    writeDebugLog("#################################################################");
                    writeDebugLog("####################### COMPILER LOG ###########################");
                    writeDebugLog(sbMonteCarloFunction.ToString());
                    writeDebugLog("#################################################################");
                }

                // Compilation has already run at this point. A positive unsafe check discards cr
                // and returns null, whether it compiled or not.
                if (!unsafeCodeFound)
                {
                    // HasErrors ignores warnings, as set up in the compiler parameters above.
                    if (cr.Errors.HasErrors) //if dynamic compilation fails
                    {
                        foreach (CompilerError compilerError in cr.Errors)
                        {
                            string errorLine = "";
                            if (compilerError.Line > CountLinesInString(monteCarloSnippet) && compilerError.Line <= CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression))
                            {
                                // The log text and errorLine recompute the same offset, so both
                                // show the same number. For the init region, that number is the
                                // compiler line minus the header count and a further 4.
                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + ((compilerError.Line - CountLinesInString(monteCarloSnippet) - 4)).ToString() +
                               " ------------------------------------ \n\n");

                                errorLine = DateTime.Now.ToString() + "\tInit Expression\tLine number " + (compilerError.Line - CountLinesInString(monteCarloSnippet) - 4).ToString() +

                                          ", Error Number: " + compilerError.ErrorNumber + ", '" + compilerError.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }

                            else if (compilerError.Line > CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression) && compilerError.Line <= CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression) + CountLinesInString(declarationSnippet) + CountLinesInString(path_Expression))
                            {
                                // A path error's number is measured from the end of the
                                // declaration snippet, so it counts lines within the path
                                // fragment.
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + ((compilerError.Line - (CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression) + CountLinesInString(declarationSnippet)))).ToString() +
                               " ------------------------------------- \n\n");

                                errorLine = DateTime.Now.ToString() + "\tPath Expression\tLine number " + (compilerError.Line - (CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression) + CountLinesInString(declarationSnippet))).ToString() +

                                          ", Error Number: " + compilerError.ErrorNumber + ", '" + compilerError.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else
                            {
                                // A payoff error's number subtracts the counts of the header,
                                // init, declarations, path and one-jump snippet, plus one,
                                // whichever of the two payoff copies the error came from.
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + ((compilerError.Line - (CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression) + CountLinesInString(declarationSnippet) + CountLinesInString(path_Expression) + CountLinesInString(oneJumpSnippet) + 1))).ToString() +
                               " ------------------------------------- \n\n");

                                errorLine = DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (compilerError.Line - (CountLinesInString(monteCarloSnippet) + CountLinesInString(init_Expression) + CountLinesInString(declarationSnippet) + CountLinesInString(path_Expression) + CountLinesInString(oneJumpSnippet) + 1)).ToString() +

                                          ", Error Number: " + compilerError.ErrorNumber + ", '" + compilerError.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }


                            // _finalResult is a field of this partial class that keeps growing.
                            // Each compiler error adds one timestamped entry instead of replacing
                            // earlier text.
                            _finalResult = _finalResult + "\n\n ERROR " + errorLine;
                            writeDebugLog(errorLine);
                        }
                        // null signals a failed compile; the details exist only in _finalResult
                        // and the log.
                        return null;
                    }
                    else //success
                    {
                        writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");

                        // cr carries the in-memory assembly that contains
                        // MonteCarloNamespace.MonteCarloClass.
                        return cr;
                    }
                }
                else
                {
                    // The unsafe-code outcome is reported the same way as compile errors: appended
                    // to _finalResult with a timestamp and written to the log.
                    _finalResult = _finalResult + "\n\n  ERROR " + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                    return null;
                }
            }
            catch (Exception e)
            {
                // Logs the stack trace and message, then rethrows. Exceptions from input
                // conversion or from the compiler therefore reach the caller instead of becoming a
                // null result.
                writeDebugLog(e.StackTrace);
                writeDebugLog(e.Message);
                throw e;
            }
        }


        #endregion
    }

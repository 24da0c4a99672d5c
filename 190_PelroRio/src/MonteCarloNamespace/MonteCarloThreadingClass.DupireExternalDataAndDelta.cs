/*
 * Builds C# source for a Monte Carlo pricer from fixed templates plus caller-supplied init, path
 * and payoff expressions, compiles it in memory, and runs the compiled MonteCarlo method through
 * reflection. generateDLLForDupireUsingExternalData assembles a Dupire variant whose volatility
 * surface is embedded as an array literal, and it maps each compiler error line back to the
 * expression that caused it. getPremiumOnly and getDeltaGenericThread get their assembly from
 * generateDLLVersion5 instead. getPremiumOnly prices once, while getDeltaGenericThread prices
 * every underlying with its spot raised and lowered by 1% on the thread pool and halves each
 * difference. All three report through writeDebugLog and the shared _finalResult string, which
 * some paths overwrite and others append to.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.CSharp;

public partial class MonteCarloThreadingClass
{

    /// <summary>
    /// Assembles and compiles a Dupire Monte Carlo class. It returns the CompilerResults only when
    /// compilation has no errors and checkUnsafeCode found nothing; otherwise it returns null after
    /// adding the reason to _finalResult. externalData is pasted as the body of a double[,,]
    /// initializer shaped underlyings by rowSize by colSize. In each slice, row 0 holds strikes in
    /// percent of spot and column 0 holds tenors in days, and the generated code rescales both:
    /// strike 105 on spot 200 becomes 210, and tenor 365 with dayBasis 365 becomes 1.0.
    /// </summary>
    private System.CodeDom.Compiler.CompilerResults generateDLLForDupireUsingExternalData(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression, int colSize,int rowSize,string externalData)
    {
        // Any exception, such as a FormatException from a non-numeric noOfUnderlyings, is rethrown
        // by the catch at the end, so callers see the exception rather than a null result.
        try
        {        
            ICodeCompiler icc = new CSharpCodeProvider().CreateCompiler();
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false;
            // No executable and no file is produced; the caller reaches the assembly only through
            // cr.CompiledAssembly.
            cp.GenerateInMemory = true;
            // An expression that needs an assembly outside these five references fails to compile,
            // because nothing else is ever added to cp.
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Linq.dll");
            cp.ReferencedAssemblies.Add("mscorlib.dll");
            cp.ReferencedAssemblies.Add("System.Core.dll");
            cp.ReferencedAssemblies.Add("System.Collections.dll");
            cp.CompilerOptions = "/optimize";

            // Pieces are appended in a fixed order: Start_code, init_Expression, template1,
            // path_Expression, end_dll_s, payoff_Expression, end_MC_s. The error-line mapping
            // further down counts lines in exactly this order, so inserting or reordering a piece
            // shifts every reported line number.
            StringBuilder code = new StringBuilder();
            // checks for unsafecode usual method "unsafe" and some power packs
            bool unsafeCode = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);
            // Prefixes two declarations so user code can read the counts. For example,
            // noOfUnderlyings "3" and simulations "10000" give int noOfUnderlying=3; and int Nsims
            // =10000; on their own lines ahead of the caller's text. Both lines become part of
            // init_Expression, so they count toward the init region when compiler error lines are
            // mapped.
            init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + Environment.NewLine + "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + Environment.NewLine + init_Expression;

            // start of monte carlo template
            string Start_code = @" 
            using System;     
            using System.Runtime.CompilerServices;
            namespace MonteCarloNamespace
            {
                class MonteCarloClass
                      {
                           //############################################################################# Global Variables ###################################################################################
                           public double boxMullerN2cached = 0;                                                 // used to cache the BoxMuller's random numbers       
                           public readonly double twoPi = 2.0 * System.Math.PI;                                   // set value of PI
                           public int startDay = 1;                                                             // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump = false;
                           readonly int[] loopArr = { 1, -1 };
                            
                           // Added by DevUserA on 2-Jan-2019
                           // for switching EQ and FX
                           // EQ flag for Strike Based
                           // FX flag for Delta Based
                           public string FX_EQ_FLAG =""EQ"";
                           public double deltaforFXDupire=0;


                           // Variables for Dupire Equation
                           readonly double h_Dupire = 0.01;
                           public double h_tenor = 1.0 / 365.0;
                           public double optvol=0 ;
                           public double optvolspotfwd = 0;
                           public double optvolspotbkwd = 0;
                           public double optvoltenorfwd = 0;
                           public double optvoltenorbkwd = 0;
                           public double delvoldelk = 0;
                           public double delvoldelt = 0;
                           public double del2voldelk2 = 0;
                           public double d1 = 0;
                           public double sqrtIncrtDtenor = 0;
                           public string PayoffMode = ""GMC""; 
                           // append 
                           // Variables for Spline Interpolation

                           public static int colsize= " + colSize.ToString() + @";
                           public static int rowsize= " + rowSize.ToString() + @";
                           public static int colDataSize = " + (colSize-1).ToString() + @";
                           public static int rowDataSize = " + (rowSize - 1).ToString() + @";

                           public double[] tenorList_spline2D = new double[rowDataSize];
                           public double[] tempSpline = new double[rowDataSize];
                          
                          
                           public double[] tempSplineIncH = new double[rowDataSize];
                           public double[] tempSplineDecH = new double[rowDataSize];
                          
                           // public double[] xin_spline = new double[rowDataSize];
                           // public double[] yin_spline = new double[rowDataSize];
                           public double[] u_spline = new double[rowDataSize - 1];
                           public double[] yt_spline = new double[rowDataSize];
                           public double h_spline = 0;
                           public double a_spline = 0;
                           public double b_spline = 0;
                           public double y_spline = 0;
                          
                           public double[] strikeList_spline2D = new double[colDataSize];
                           public double[] tempVols = new double[colDataSize];
                           // public double[] xin_volSurf = new double[colDataSize];
                           // public double[] yin_volSurf = new double[colDataSize];
                           public double[] u_spilneVolSurf = new double[colDataSize - 1];
                           public double[] yt_spilneVolSurf = new double[colsize];
                           public double h_splineVolsurf = 0;
                           public double a_splineVolsurf = 0;
                           public double b_splineVolsurf = 0;
                           public double y_splineVolsurf = 0;
                          
                           public int klo = 0;
                           public int khi = 0;
                           public int k = 0;
                           double sig = 0;
                           double P = 0;                       

                            // args4 is not used this will be always sent blank
                           public string MonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7,object volSurfO)
                               {
                                    try
                                        {
                                          int seed = Convert.ToInt32(args0);
                                          startDay = Convert.ToInt32(args6);
                                          int totalTenor = Convert.ToInt32(args7);
";

            // Start_code opens the namespace, the generated class and MonteCarlo, which parses
            // args0 as the seed, args6 as the first day and args7 as the last day. The class's
            // array sizes come from this call: colSize 11 and rowSize 6 give 10 strike slots and 5
            // tenor slots. A colSize or rowSize below 2 makes an initializer such as new
            // double[rowDataSize - 1] negative, which throws when the class is instantiated.
            code.AppendLine(Start_code);
            // init_Expression runs inside MonteCarlo's try block after seed, startDay and
            // totalTenor are parsed. It runs before template1 declares spots, rates, correlations
            // and the volatility surface, so it cannot read those. Its own variables stay in scope
            // for the path and payoff code that follows.
            code.AppendLine(init_Expression);
            // end of MC template start
            // start of the DLL template
            string template1 = @"
                                          //  DECLARATIONS
                                          h_tenor = 1.0 / dayBasis;
                                          
                                          string[] spots = args1.Split(',');
                                          double[] initSpot_list = new double[noOfUnderlying];

                                         // string[] vols = args4.Split(',');
                                          double[] vol_list = new double[noOfUnderlying];
                                         // double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                                          string[] rates = args2.Split(',');
                                          double[] rateList = new double[noOfUnderlying];
                                          string[] dividendYields = args3.Split(',');
                                          double[] dividendYield_list = new double[noOfUnderlying];

                                          for (int i = 0; i < noOfUnderlying; i++)
                                          {
                                              initSpot_list[i] = Convert.ToDouble(spots[i]);
                                          //    vol_list[i] = Convert.ToDouble(vols[i]);
                                              rateList[i] = Convert.ToDouble(rates[i]);
                                              dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                                          }                                                                            

                                          string[] correlations = args5.Split(',');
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
                                          }" + "  double[,,] volSurf = new double[,,]{" + externalData + @"
                                            };
                                         

                                          double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                 // create a correlation matrix
                                          double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                          // create a Cholesky matrix  
                                          double premium = 0;                                               
                                          double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                                          double[] epsilon_arr = new double[noOfUnderlying];                                        // to hold values of epsilon for randomnumbers
                                          double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                                          double[,] GaussRandom;                                                                    // Standard Error
                                          double sqrtDtenor = Math.Sqrt(dTenor);          
                                          double z = 0;
                                          double factor = 0;
                                          double sqrtTenor = Math.Sqrt((totalTenor - startDay +1) * dTenor); 
                                          double sqrtIncrtDtenor = 0;
                                          double incrtTenor = 0;                            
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
                                           GaussRandom = new double[noOfUnderlying, totalTenor + 1];                                                                     // final value of epsilon in equation   
                                           tenor = 0;
                            //####################################################################################################################################################################################
            

                                         for (int underLying = 0; underLying < noOfUnderlying; underLying++)
                                         {
                                             for (int i = 0; i < colsize; i++)
                                             {
                                                 volSurf[underLying, 0, i] = volSurf[underLying, 0, i] * initSpot_list[underLying] / 100;
                                             }
                                             for (int i = 0; i < rowsize; i++)
                                             {
                                                 volSurf[underLying, i, 0] = (volSurf[underLying, i, 0] / dayBasis);
                                             }
                                         }

                                     // copy strikes into strike List           
                                        for (int i = 1; i < rowsize; i++)
                                            {
                                                tenorList_spline2D[i - 1] = volSurf[0, i, 0];
                                            }



                                          rnd = new Random(seed);
                                          int loop = 1;            
                                          for (int ithSim = 0; ithSim < Nsims; ++ithSim )                                                     // start of simulation loop
                                          {                                                                                                    
                                               initSpot_list.CopyTo(spot_sim, 0);                                                             // inititalize the spot_sim                                
                                                     loop = loopArr[ithSim % 2];                                                              // inititalize the spot_sim
                                                     for (tenor = startDay; tenor<= totalTenor; ++tenor )                                     // start of tenor loop             
                                                     {   
                                                        incrtTenor = tenor / dayBasis;
                                                        sqrtIncrtDtenor = Math.Sqrt(incrtTenor);
                                                                                   
                                                       for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot )	                              // A path function i.e. sample stock price for each share in the basket
                                                        {
                                                            // DUPRIE LOCAL VOL EQUATION returns Vol for given Share                          
                                                            vol_list[iSpot] = localvol2(volSurf, initSpot_list[iSpot], spot_sim[iSpot], incrtTenor, rateList[iSpot] - dividendYield_list[iSpot], sqrtIncrtDtenor, iSpot);
                                                            Drift[iSpot] = ((rateList[iSpot] - dividendYield_list[iSpot]) - (0.5 * (vol_list[iSpot] * vol_list[iSpot]))) * dTenor;
                            
                                                            if (loop > 0)
                                                            {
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
                                                                GaussRandom[iSpot, tenor] = 0;                                                // set GAUSSRANDOM AS 0 for each share
                                                                for (int j = 0; j <= iSpot; ++j )
                                                                {
                                                                    GaussRandom[iSpot, tenor] += (LowerMat[iSpot, j] * epsilon_arr[j]);       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                }
                                                                 GaussRandom[iSpot, tenor] *= (vol_list[iSpot] * sqrtDtenor);
                                                            }                                                            
                                                            spot_sim[iSpot] *= Math.Exp(Drift[iSpot] + GaussRandom[iSpot, tenor] * loop);                                        
                                                        }                                                                                     // End iSpot Loop";
	// end of template 1
	// start of enddl 
            code.AppendLine(template1);
            // template1 splits args1, args2 and args3 into one spot, rate and dividend yield per
            // underlying. It reads args5 as the upper triangle of the correlation matrix, row by
            // row, and Cholesky-factors it; if a factor comes out NaN or infinite, it returns
            // error text instead of a price. For three underlyings, args5 holds r01,r02,r12. A
            // seed of 0 is replaced by a random one; any other seed is made positive.
            // path_Expression sits inside the tenor loop just after every underlying has moved, so
            // it runs once per day per simulation and sees the current spot_sim.
            code.AppendLine(path_Expression);
            // end_dll_s closes only the tenor loop. Inside that loop, template1 draws normals by
            // Box-Muller, keeps the second value in boxMullerN2cached (0 means empty), and
            // correlates the draws through the Cholesky rows. Even-numbered simulations draw fresh
            // shocks. Odd-numbered ones draw nothing and reuse the shocks the previous path stored
            // in GaussRandom with the sign flipped, giving antithetic pairs. Each step applies
            // spot *= exp((r - q - vol*vol/2)/dayBasis + shock), with vol from localvol2 at the
            // current spot and time.
            string end_dll_s = @"             
                                                }                                                                                             //  End tenor loop                                            
";
            //end of enddl
            code.AppendLine(end_dll_s);
            // payoff_Expression runs once per simulation after the last tenor step and is expected
            // to set premium, which end_MC_s adds to totalPayoff. premium is declared once,
            // outside the simulation loop, so a payoff that leaves it untouched adds the previous
            // simulation's value again. MonteCarlo returns totalPayoff / Nsims as a string, or
            // "ERROR :" plus the exception text if anything inside throws. The GMCFunctions and
            // DupireFunctions text follows MonteCarlo as further members of the generated class.
            code.AppendLine(payoff_Expression);

            // end of monte carlo function
            string end_MC_s = @"     
                                          totalPayoff += premium;
                                        }                                                                                                // end sim loop                                                                                                                                            
                                         return (totalPayoff/Nsims).ToString();
                                        }                                                                                                // average of all payoffs
                                        catch(Exception e)
                                        {  
                                            return ""ERROR : "" +System.Environment.NewLine + e.ToString();
                                        }
                     }                                                                                                                  // end of MonteCarloFunction
";

            // Adds when GMC is true`
            end_MC_s += GMCFunctions;
            // adds when user specifies dupire
            end_MC_s += DupireFunctions;

            // end the code printing the class and the namespace 
            end_MC_s += @"
        } // end of class
               } // end of namespace";

            // end of dll
            // append end_mc_S and compiles this code now returns complete code
            code.AppendLine(end_MC_s);
            // Performs the Compilation
            CompilerResults cr = icc.CompileAssemblyFromSource(cp, code.ToString());

            // If logging is true writes the compiler log
            if (compilerLog)
            {
                // With compilerLog set, the full generated source is logged whether or not
                // compilation succeeded, which shows the exact lines that the error numbers below
                // refer to.
                writeDebugLog("#################################################################");
                writeDebugLog("####################### COMPILER LOG ###########################");
                writeDebugLog(code.ToString());
                writeDebugLog("#################################################################");
            }

            // checks for compiler errors
            if (!unsafeCode)
            {
                // Reached only when checkUnsafeCode returned false. Warnings alone do not make
                // HasErrors true, so a build with only warnings is returned as a success.
                if (cr.Errors.HasErrors)
                {
                    // Once at least one real error exists, every entry in cr.Errors is reported,
                    // warnings included.
                    foreach (CompilerError er in cr.Errors)
                    {
                        string xErr = "";
                        // Each error is assigned to a piece by cumulative line counts. The init
                        // region runs from the end of Start_code through init_Expression. The path
                        // region spans template1 and path_Expression, so an error inside template1
                        // is labelled as a path error. Anything later, including end_dll_s,
                        // end_MC_s and the appended functions, is labelled as a payoff error.
                        if (er.Line > CountLinesInString(Start_code) && er.Line <= CountLinesInString(Start_code) + CountLinesInString(init_Expression))
                        {
                            writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (er.Line - CountLinesInString(Start_code) - 4) + " ------------------------------------ \n\n");
                            xErr = DateTime.Now.ToString() + "\tInit Expression\t" + "Line number " + (er.Line - CountLinesInString(Start_code) - 4) + ", Error Number: " + er.ErrorNumber + ", '" + er.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else if (er.Line > CountLinesInString(Start_code) + CountLinesInString(init_Expression) && er.Line <= CountLinesInString(Start_code) + CountLinesInString(init_Expression) + CountLinesInString(template1) + CountLinesInString(path_Expression))
                        {
                            writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (er.Line - (CountLinesInString(Start_code) + CountLinesInString(init_Expression) + CountLinesInString(template1))) + " ------------------------------------- \n\n");
                            xErr = DateTime.Now.ToString() + "\tPath Expression\t" + "Line number " + (er.Line - (CountLinesInString(Start_code) + CountLinesInString(init_Expression) + CountLinesInString(template1))) + ", Error Number: " + er.ErrorNumber + ", '" + er.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else
                        {
                            writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (er.Line - (CountLinesInString(Start_code) + CountLinesInString(init_Expression) + CountLinesInString(template1) + CountLinesInString(path_Expression) + CountLinesInString(end_dll_s) + 1)) + " ------------------------------------- \n\n");
                            xErr = DateTime.Now.ToString() + "\tPayoff Expression\t" + "Line number " + (er.Line - (CountLinesInString(Start_code) + CountLinesInString(init_Expression) + CountLinesInString(template1) + CountLinesInString(path_Expression) + CountLinesInString(end_dll_s) + 1)) + ", Error Number: " + er.ErrorNumber + ", '" + er.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        // _finalResult is appended to, not replaced, so text already in it stays
                        // in front of these errors.
                        _finalResult += "\n\n ERROR " + xErr;
                        writeDebugLog(xErr);
                    }
                    // Null is the failure signal after every error has been listed; a caller must
                    // check for it before touching CompiledAssembly.
                    return null;
                }
                else
                {
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                    // Only this branch hands back the compiled results.
                    return cr;
                }
            }
            else
            {
                // A true checkUnsafeCode result rejects the source after it was already compiled
                // and logged; the compiled assembly is never returned.
                _finalResult += "\n\n  ERROR " + DateTime.Now.ToString() + "\t----------------------------------DUPIRE UNSAFE CODE FOUND------------------------------------\n\n";
                writeDebugLog(DateTime.Now.ToString() + "\t----------------------------------DUPIRE UNSAFE CODE FOUND------------------------------------\n\n");
                return null;
            }
        }
        catch(Exception e)
        {
            throw e;
        }
    }




    // Used by monte carlo template to calculate number of lines to track error
    private int CountLinesInString(string s)
    {
        // Starts at 1 and adds one per '\n', so "a\nb" gives 2, "" gives 1, and text ending in a
        // newline counts its empty last line. '\r' is not counted, so Windows and Unix line
        // endings give the same total.
        int count = 1;
        int start = 0;
        // The search resumes one past each match, so the same newline is never counted twice.
        while ((start = s.IndexOf('\n', start)) != -1)
        {
            count++;
            start++;
        }
        return count;
    }


    // Checks IF there is any blank values passed to monte carlo
    private bool checkIsBlank(params string[] list)
    {
        // Stops at the first null or whitespace-only entry and returns true. It returns false only
        // when every entry has visible text, and also for an empty argument list.
        try
        {
            foreach (object s in list)
            {
                if (s != null)
                {
                    if (s.ToString().Trim().Equals(string.Empty))
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        catch (System.Exception e)
        {
            // The bare throw further down rethrows the original exception with its stack trace
            // after logging.
            writeDebugLog("checkIsBlank " + e.Message);
            writeDebugLog(e.StackTrace);
            throw;
        }
    }

    /// <summary>
    /// Compiles the expressions through generateDLLVersion5, invokes the generated MonteCarlo once,
    /// and returns _finalResult: the premium text when it parses as a double, otherwise accumulated
    /// error text. Failures caught here come back as strings rather than exceptions, so callers
    /// must inspect the text to tell a price from an error.
    /// </summary>
    public string getPremiumOnly(
        string seeded,
        string initialSpot,
        string startDay,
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
        try
        {

            string hashstring;
            double premiumd;
            // Seeding is turned on only by TRUE, YES or Y in any case, or by text starting with an
            // upper-case Y; the start day then doubles as the seed, so seeded runs with the same
            // start day repeat. Anything else sends "0" as the seed argument. A null seeded throws
            // here, before the blank check, and ends in the catch.
            if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y" || seeded.StartsWith("Y"))
            {
                hashstring = startDay.ToString();
            }
            else
            {
                hashstring = "0";
            }
            int count = Convert.ToInt32(noOfUnderlyings);
            string strPremium = String.Empty;

            writeDebugLog("\t---------------------------------- MONTE CARLO INITIATED ------------------------------------ \n\n" + "\t---------------------------------- INIT EXPRESSION ------------------------------------ \n\n" + init_Expression + "\n\n" + "\t------------------------------------ PATH EXPRESSION ------------------------------------ \n\n" + path_Expression + "\n\n" + "\t------------------------------------ PAYOFF EXPRESSION ------------------------------------ \n\n" + payoff_Expression + "\n\n");
            // Only the numeric and list inputs are checked; the three expressions are not, so
            // empty expressions go on to compilation.
            if (checkIsBlank(
                                seeded,
                                initialSpot,
                                startDay,
                                rate,
                                dividendYield,
                                volatility,
                                totalTenor,
                                noOfUnderlyings,
                                correlation,
                                simulations))
            {
                writeDebugLog("Blank Values Passed Please check inputs :  ");
                writeDebugLog("seeded : " + seeded);
                writeDebugLog("initialSpot : " + initialSpot);
                writeDebugLog("startDay : " + startDay);
                writeDebugLog("rate : " + rate);
                writeDebugLog("dividendYield : " + dividendYield);
                writeDebugLog("volatility : " + volatility);
                writeDebugLog("totalTenor : " + totalTenor);
                writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                writeDebugLog("correlation : " + correlation);
                writeDebugLog("simulations : " + simulations);
                // _finalResult is replaced here rather than appended to, discarding anything left
                // from an earlier call.
                _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            // The empty last argument is passed through unchanged; a null result skips the pricing
            // and leads to the else branch that appends the failure banner.
            CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, "");
            writeDebugLog("MonteCarlo Started");
            if (cr != null)
            {
                // creates instance of the Monte Carlo calculator Namespace 
                object o = cr.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass"); // Where MonteCarloNamespace is the namespace of the MonteCarlo class in the generated class..
                // The type and method are looked up by name, so the generated source must keep
                // MonteCarloNamespace.MonteCarloClass and a method named MonteCarlo. If either
                // name is absent, a null result leads to a NullReferenceException, which the catch
                // below handles.
                MethodInfo mi = o.GetType().GetMethod("MonteCarlo");
                // The argument order must match MonteCarlo's parameters: seed, spots, rates,
                // dividend yields, volatilities, correlations, start day, last day, and randomNums
                // as the final object.
                object[] args = new object[] {
                                                             (hashstring),
                                                             (initialSpot),
                                                             (rate),
                                                             (dividendYield),
                                                             (volatility),
                                                             (correlation),
                                                             (startDay),
                                                             (totalTenor),
                                                             randomNums
                                                                                 };
                // invokes monte carlo 

                strPremium = mi.Invoke(o, args).ToString();

                if (compilerLog) // compiler log writing if Compiler log is true
                {
                    writeDebugLog(" Params : ");
                    writeDebugLog("Seed " + hashstring);
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Vol List " + volatility);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                }
                writeDebugLog(" premium:" + strPremium);
                // A numeric premium replaces _finalResult outright. Any other text, such as an
                // error message returned by the generated method, counts as a pricing failure and
                // is appended after the existing contents.
                if (double.TryParse(strPremium, out premiumd)) // checks if premium result is in correct format
                {
                    writeDebugLog(" premium:" + strPremium);
                    _finalResult = strPremium;
                }
                else
                {
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED Error in Pricing ------------------------------------ \n\n" + Environment.NewLine + _finalResult); // in wrong format
                    _finalResult += Environment.NewLine + "\n\n ERROR " + "\t---------------------------------- MONTE CARLO FAILED Error in Pricing ------------------------------------ \n\n" + Environment.NewLine;
                    _finalResult += Environment.NewLine + strPremium + Environment.NewLine;
                }

            }
            else
            {
                // The failure banner is appended, so whatever the compilation step left in
                // _finalResult stays ahead of it.
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n" + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n");
                _finalResult += Environment.NewLine + "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n" + "\n\n ERROR " + Environment.NewLine + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n" + Environment.NewLine;
            }
            return _finalResult;
        }
        catch (Exception e)
        {
            // Any exception, such as one from a null seeded or the reflection call, ends here. Its
            // text is logged and appended to _finalResult, and the method still returns normally.
            string e1 = "\n" + DateTime.Now.ToString() + e.ToString() + "\n\n";
            writeDebugLog(e1);
            _finalResult += DateTime.Now.ToString() + "\n\n ERROR " + e.ToString() + "\n";
            return _finalResult;
        }
    }

    /// <summary>
    /// Compiles once, then prices 2 × noOfUnderlyings runs of the same assembly in parallel, one
    /// with each spot raised 1% and one with it lowered 1%. It returns one value per underlying,
    /// joined by commas. Unlike getPremiumOnly, it rethrows exceptions instead of folding them into
    /// _finalResult.
    /// </summary>
    public string getDeltaGenericThread(
        string seeded,
        string initialSpot,
        string startDay,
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
        try
        {
            //Getting delta
            int NoOfUnderlying = Convert.ToInt32(noOfUnderlyings);

            // Two runs per underlying: slot 2i is the up bump of underlying i and slot 2i+1 the
            // down bump, and the pairing loop near the end relies on this layout.
            int n = NoOfUnderlying * 2;
            double[] initSpotarr = new double[NoOfUnderlying];
            string[] InitSpotArr = initialSpot.Split(',');
            string SpotPriceToBeChanged = string.Empty;

            string InitSpotArrstr = string.Empty;

            string[] premiumstr = new string[NoOfUnderlying];
            double premd1 = 0;
            double premd2 = 0;
            int l = 0;

            string hashstring = string.Empty;
            string[] initSpotList = new string[n];
            double[] premarr = new double[n];

            // One event and one worker object per run. The wait loop further down blocks on every
            // event, so each worker must set its own event when its run ends.
            ManualResetEvent[] manualEvents = new ManualResetEvent[n];
            MonteCarloThreads[] threadclasses = new MonteCarloThreads[n];

            // Unlike getPremiumOnly, only TRUE, YES or Y in any case turn on seeding here, so
            // "Yep" seeds a premium call but not a delta call. Seeded runs all receive the start
            // day as the seed; unseeded runs receive "0".
            if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
            {
                hashstring = startDay.ToString();
            }
            else
            {
                hashstring = "0";
            }

            writeDebugLog("\t---------------------------------- DELTA COMPUTATION INITIATED ------------------------------------ \n");

            // Blank inputs replace _finalResult with the failure banner and return before any
            // compilation.
            if (checkIsBlank(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations))
            {
                writeDebugLog("Blank Values Passed Please check inputs :  ");
                writeDebugLog("seeded : " + seeded);
                writeDebugLog("initialSpot : " + initialSpot);
                writeDebugLog("startDay : " + startDay);
                writeDebugLog("rate : " + rate);
                writeDebugLog("dividendYield : " + dividendYield);
                writeDebugLog("volatility : " + volatility);
                writeDebugLog("totalTenor : " + totalTenor);
                writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                writeDebugLog("correlation : " + correlation);
                writeDebugLog("simulations : " + simulations);
                _finalResult = ("\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  "); return _finalResult;
            }

            // get the dll 

            CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, "");


            // write logs
            if (compilerLog)  // Compiler log
            {
                writeDebugLog(" Params : ");
                writeDebugLog("Spot List " + initialSpot);
                writeDebugLog("Rate List " + rate);
                writeDebugLog("Div List " + dividendYield);
                writeDebugLog("Vol List " + volatility);
                writeDebugLog("Correlation " + correlation);
                writeDebugLog("Start Day" + startDay);
                writeDebugLog("Tenor " + totalTenor);
            }

            // Spots are parsed only after a successful compile. If initialSpot has fewer comma
            // entries than noOfUnderlyings, an IndexOutOfRangeException is thrown and rethrown by
            // the catch.
            if (cr != null)
            {
                for (int i = 0; i < initSpotarr.Length; i++)
                {
                    initSpotarr[i] = Convert.ToDouble(InitSpotArr[i]);
                    writeDebugLog("\n\n initSpotarr is " + i + initSpotarr[i]);
                }



                writeDebugLog("Generic Delta called\n");

                // Builds the bumped spot strings. For example, spots 100 and 50 give slot 0
                // "101,50", slot 1 "99,50", slot 2 "100,50.5" and slot 3 "100,49.5".
                for (int i = 0; i < NoOfUnderlying; i++)
                {
                    InitSpotArrstr = string.Empty;
                    SpotPriceToBeChanged = string.Empty;
                    for (int j = 0; j < NoOfUnderlying; j++)
                    {
                        if (i == j)
                        {
                            // this is the creation of initial spot list 
                            SpotPriceToBeChanged += ((initSpotarr[j] * 1.01).ToString() + ",");
                            InitSpotArrstr += ((initSpotarr[j] * 0.99).ToString() + ",");
                        }
                        else
                        {
                            InitSpotArrstr += (initSpotarr[j].ToString() + ",");
                            SpotPriceToBeChanged += (initSpotarr[j].ToString() + ",");
                        }
                    }

                    // Drops the trailing comma that each pass of the inner loop leaves.
                    InitSpotArrstr = InitSpotArrstr.TrimEnd(',');
                    SpotPriceToBeChanged = SpotPriceToBeChanged.TrimEnd(',');

                    initSpotList[l] = SpotPriceToBeChanged;

                    initSpotList[l + 1] = InitSpotArrstr;

                    l = l + 2;
                }

                // Each run gets its own threadArgs value, a copy of the shared inputs in which
                // only _initialSpot differs, and is queued on the thread pool; all runs share cr.
                for (int i = 0; i < n; i++)
                {
                    manualEvents[i] = new ManualResetEvent(false);
                    threadclasses[i] = new MonteCarloThreads(cr, manualEvents[i]);

                    MonteCarloThreadingClass.threadArgs thedays = default(MonteCarloThreadingClass.threadArgs);

                    thedays._initialSpot = initSpotList[i];
                    thedays._hashStr = hashstring;
                    thedays._rate = rate;
                    thedays._dividendYield = dividendYield;
                    thedays._volatility = volatility;
                    thedays._correlation = correlation;
                    thedays._startDay = startDay;
                    thedays._totalTenor = totalTenor;
                    thedays._randomNums = randomNums;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(threadclasses[i].ThreadPoolCallback), thedays);
                }

                // Waiting on each event in turn returns only when every run has signalled,
                // whatever order they finish in; results are read only after this point.
                foreach (ManualResetEvent eve in manualEvents)
                {

                    eve.WaitOne();
                }

                // Each worker's _premium is split on '~' and its first part parsed as a double.
                // Text that is not numeric, such as an error message, throws and is rethrown by
                // the catch.
                for (int i = 0; i < n; i++)
                {
                    premarr[i] = Convert.ToDouble(threadclasses[i]._premium.Split("~".ToCharArray())[0]);
                }

                // Each value is half the difference between the up and down premiums, rounded to 4
                // places. For example, up 10.52 and down 9.70 give (10.52 - 9.70) / 2 = 0.41.
                for (int i = 0; i < NoOfUnderlying; i++)
                {
                    premd1 = premarr[i * 2];
                    premd2 = premarr[i * 2 + 1];
                    premiumstr[i] = Math.Round((((premd1 - premd2) / 2)), 4).ToString();
                }

                // _finalResult is replaced by the comma-joined values, one per underlying in input
                // order.
                _finalResult = String.Join(",", premiumstr);
                writeDebugLog("Delta result - " + _finalResult);

            }

            else
            {
                // On a failed compile the banner is appended rather than replacing _finalResult,
                // and that accumulated text is what the method returns.
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                _finalResult += "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";

            }
            return _finalResult;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
}

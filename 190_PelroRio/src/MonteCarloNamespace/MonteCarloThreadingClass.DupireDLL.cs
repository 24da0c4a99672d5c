/*
 * Builds C# source for a Dupire local-volatility Monte Carlo pricer around three user-written
 * expressions, compiles it in memory with CodeDOM, and returns the compiler results, or null on
 * failure. The source is assembled in a fixed order: a heading that opens MonteCarloClass and its
 * MonteCarlo method, then the init expression with the underlying and simulation counts put in
 * front of it. Next come the simulation body up to the end of the per-underlying step, the path
 * expression, a brace closing the tenor loop, and the payoff expression. A footer then averages
 * the payoffs and appends the GMCFunctions and DupireFunctions member text. Compiler line numbers
 * are mapped back to the init, path or payoff part by counting the lines of each piece, and
 * failures go to _finalResult and writeDebugLog.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.IO;

public partial class MonteCarloThreadingClass
{
    // variable to hold the result 

    // compiler log flag from SVM setup flag

    // generator function
    private CompilerResults generateDLLForDupire(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression,int colSize,int rowSize,string FX_EQ_Flag="EQ")
    {
        // Any exception raised while building or compiling is caught below and rethrown, so
        // callers see it instead of a null result. For example, a non-numeric noOfUnderlyings or
        // simulations string makes Convert.ToInt32 throw here.
        try
        {            
            // Create a Code Compiler Object
            ICodeCompiler codeCompiler = new CSharpCodeProvider().CreateCompiler();            
            // The assembly is built as a library held in memory, so no file is written and the
            // caller reaches the class through the returned CompilerResults.
            CompilerParameters compilerParameters = new CompilerParameters();
            compilerParameters.GenerateExecutable = false;
            compilerParameters.GenerateInMemory = true;
            // These references are what the generated source can use; the heading itself imports
            // only System and System.Runtime.CompilerServices.
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
            compilerParameters.ReferencedAssemblies.Add("mscorlib.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Collections.dll");
            // Optimization is turned on because the generated MonteCarlo method runs its inner
            // loops for every simulation, every tenor step and every underlying.
            compilerParameters.CompilerOptions = "/optimize";
            // appending declarations to Init Expression
            StringBuilder code = new StringBuilder();
            // The unsafe check runs on the raw user text, before the count declarations are put in
            // front of the init expression. Its result is only consulted after compiling, so the
            // source is compiled, and optionally logged, whatever the flag is.
            Boolean unSafeCodeFound=checkUnsafeCode(init_Expression,path_Expression,payoff_Expression);
            // The two declarations put in front of the init text give the generated code its
            // counts. For example, "3" and "10000" become "int noOfUnderlying=3;" and "int Nsims
            // =10000;". The reassigned init_Expression, including these two lines, is what the
            // error line mapping counts later.
            init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + Environment.NewLine + "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + Environment.NewLine + init_Expression;
            // escape the flag so that it stays a string literal in the generated code
            string fxEqFlagLiteral = (FX_EQ_Flag ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "");

            // appending method for monte carlo        
            String classHeading = @" 
            using System;     
            using System.Runtime.CompilerServices;
            namespace MonteCarloNamespace
            {
                class MonteCarloClass
                      {
                           //############################################################################# Global Variables ###################################################################################
                           public double boxMullerN2cached = 0;                                                 // used to cache the BoxMuller's random numbers       
                           public readonly double twoPi = 2 * System.Math.PI;                                   // set value of PI
                           public int startDay = 1;                                                             // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump = false;
                           readonly int[] loopArr = { 1, -1 };
                           
                           // Added by JohnD on 2-Jan-2019
                           // for switching EQ and FX
                           // EQ flag for Strike Based
                           // FX flag for Delta Based
                           public string FX_EQ_FLAG = """ + fxEqFlagLiteral + @""";
                           public double deltaforFXDupire=0;
                           public double tempVolCheck = 0;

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
                           public static int colDataSize = " + (colSize - 1).ToString() + @";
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
            // The heading stops inside the try of MonteCarlo, just after seed, startDay and
            // totalTenor are read from the arguments. Init text appended next therefore runs as
            // ordinary statements in that method and can use those locals. colSize and rowSize are
            // written in as constants and size the spline arrays; for example colSize 6 and
            // rowSize 10 give colDataSize 5 and rowDataSize 9.
            code.AppendLine(classHeading);
            // appending Init Expression after the user input values
            code.AppendLine(init_Expression);
            // In the generated body, a seed of 0 is replaced by a random one and any other seed is
            // made positive. Correlations fill the upper triangle row by row, so 3 underlyings
            // read 3 values, for pairs (0,1), (0,2) and (1,2). A Cholesky factor of that matrix
            // correlates the normal draws, and a NaN or infinite entry returns an error string
            // instead of a price. With the FX flag, the first row of each surface is set to fixed
            // column headers; otherwise those strike percentages are scaled by the spot, so 90
            // with spot 200 becomes 180. Tenors in the first column are divided by dayBasis.
            string monCarloFunction = @"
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
                                          } 

                                          double[,,] volSurf = (double[,,]) volSurfO;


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
                                                              
                                        // changed by JohnD for supporting both EQ and FX Dupire 
                                        // on 2-Jan-2019
                                        for (int underLying = 0; underLying < noOfUnderlying; underLying++)
                                        {
                                            // if EQ then strikes are given as percentage
                                            if (FX_EQ_FLAG.ToUpper().StartsWith(""FX""))
                                            {
                                                // Volsurf should always have 6 columns of maturity, 10dc,25dC,ATM,25dP,10dP
                                                volSurf[underLying, 0, 0] = 0;
                                                volSurf[underLying, 0, 1] = 10;
                                                volSurf[underLying, 0, 2] = 25;
                                                volSurf[underLying, 0, 3] = 50;
                                                volSurf[underLying, 0, 4] = 75;
                                                volSurf[underLying, 0, 5] = 90;
                                            }
                                            else  // for EQ  or default values
                                            {
                                                for (int i = 0; i < colsize; i++)
                                                {
                                                    // adjust the strike pct to the respective strike level of the underlying
                                                    volSurf[underLying, 0, i] = volSurf[underLying, 0, i] * initSpot_list[underLying] / 100;
                                                }  
                                            } 

                                            // this is common for both FX and EQ
                                            // this is tenor scaling
                                            for (int i = 0; i < rowsize; i++)
                                            {
                                                volSurf[underLying, i, 0] = (volSurf[underLying, i, 0] / dayBasis);
                                            }                                          
                                        }

                                           // copy tenor into tenor List           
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
                                                          tempVolCheck = localvol(volSurf, initSpot_list[iSpot], spot_sim[iSpot], incrtTenor, rateList[iSpot] - dividendYield_list[iSpot], sqrtIncrtDtenor, iSpot, rateList[iSpot], dividendYield_list[iSpot]);
                                                          vol_list[iSpot] = Double.IsNaN(tempVolCheck) ? vol_list[iSpot] : tempVolCheck;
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

            // The body ends inside the tenor loop, after every underlying has been stepped. Even
            // simulations draw new Box-Muller normals. Odd ones reuse the stored GaussRandom
            // values with the sign flipped, giving the antithetic path. The path expression
            // appended next runs once per tenor step of each simulation and sees the updated
            // spot_sim.
            code.AppendLine(monCarloFunction);

            // appending path Expression after the monte Carlo function
            code.AppendLine(path_Expression);
            // Appending the part to end the tenor loop
            string funEnd1 = @"             
                                                }                                                                                             //  End tenor loop                                            
";
            // This brace closes the tenor loop, so the payoff expression that follows runs once
            // per simulation on the finished path.
            code.AppendLine(funEnd1);
            // append Payoff Part
            code.AppendLine(payoff_Expression);
            // appending ending bracket for main monte carlofunction
            string function2 = @"     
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
            // append the functions for GMC from other class
            function2 += this.GMCFunctions;
            // append the functions for dupire
            function2 += this.DupireFunctions;
            // ending bracket of class            
            function2 += @"
        } // end of class
               } // end of namespace";

            // The footer adds the value left in premium to totalPayoff, closes the simulation loop
            // and returns totalPayoff divided by Nsims as a string. Any exception inside the
            // generated method is returned as text starting with "ERROR :" rather than thrown. The
            // GMC and Dupire member text is placed inside MonteCarloClass, so it shares the fields
            // declared in the heading.
            code.AppendLine(function2);
                
            // Check for Compilation Errors
            CompilerResults codeResults = codeCompiler.CompileAssemblyFromSource(compilerParameters, code.ToString());
            // Compiler logging is present at SVMSetup
            if (compilerLog==true)
            {
                // The whole generated source is logged, which is the reference needed to read the
                // raw compiler line numbers.
                writeDebugLog("#################################################################");
                writeDebugLog("####################### COMPILER LOG ###########################");
                writeDebugLog(code.ToString());
                writeDebugLog("#################################################################");
            }                      
            // When unsafe code was found, the compiler results are discarded even if compiling
            // succeeded.
            if (unSafeCodeFound==false)
            {
                // HasErrors is true only for real errors, but the loop below walks every entry in
                // the collection, so warnings are reported alongside the errors.
                if (codeResults.Errors.HasErrors)
                {
                    // Each entry is placed by its compiler line number against cumulative line
                    // counts of the pieces, in the order they were appended.
                    foreach (CompilerError e in codeResults.Errors)
                    {
                        // str ends empty only if no branch below runs; every branch sets it, so
                        // each reported entry gets a timestamped message.
                        string str = "";
                        // Lines after the heading and up to the end of the init text, with its two
                        // count declarations, are reported as init errors.
                        if (e.Line > CountLinesInString(classHeading) && e.Line <= CountLinesInString(classHeading) + CountLinesInString(init_Expression))
                        {
                            // The reported number is the compiler line minus the heading's line
                            // count minus four more lines.
                            writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (e.Line - CountLinesInString(classHeading) - 4).ToString() + " ------------------------------------ \n\n");
                            // The same shifted number goes into the stored message, with the
                            // compiler's error number and text.
                            str = DateTime.Now.ToString() + "\tInit Expression\tLine number " + (e.Line - CountLinesInString(classHeading) - 4).ToString() + ", Error Number: " + e.ErrorNumber + ", '" + e.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else if (e.Line > CountLinesInString(classHeading) + CountLinesInString(init_Expression) && e.Line <= CountLinesInString(classHeading) + CountLinesInString(init_Expression) + CountLinesInString(monCarloFunction) + CountLinesInString(path_Expression))
                        {
                            // Path errors cover the simulation body and the path text together.
                            // The reported number is counted from the end of the body, so an error
                            // inside the body itself comes out as zero or negative.
                            writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (e.Line - (CountLinesInString(classHeading) + CountLinesInString(init_Expression) + CountLinesInString(monCarloFunction))).ToString() + " ------------------------------------- \n\n");
                            // The stored path message uses the same offset as the log line above.
                            str = DateTime.Now.ToString() + "\tPath Expression\tLine number " + (e.Line - (CountLinesInString(classHeading) + CountLinesInString(init_Expression) + CountLinesInString(monCarloFunction))).ToString() + ", Error Number: " + e.ErrorNumber + ", '" + e.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else
                        {
                            // Every line past the path range, including the closing brace, payoff,
                            // footer and appended member text, is reported as a payoff error. The
                            // number is counted from one line after the tenor-loop brace.
                            writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (e.Line - (CountLinesInString(classHeading) + CountLinesInString(init_Expression) + CountLinesInString(monCarloFunction) + CountLinesInString(path_Expression) + CountLinesInString(funEnd1) + 1)).ToString() + " ------------------------------------- \n\n");
                            // The stored payoff message repeats that offset, so the log and the
                            // result text give the same line number.
                            str = DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (e.Line - (CountLinesInString(classHeading) + CountLinesInString(init_Expression) + CountLinesInString(monCarloFunction) + CountLinesInString(path_Expression) + CountLinesInString(funEnd1) + 1)).ToString() + ", Error Number: " + e.ErrorNumber + ", '" + e.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        // Messages are appended to _finalResult, never replacing it, so one failed
                        // compile can add several entries after any earlier text.
                        _finalResult = _finalResult + "\n\n ERROR " + str;
                        // Each message is also written to the debug log, after the line with the
                        // dashes above.
                        writeDebugLog(str);
                    }
                    // Null tells the caller that compiling failed; the reasons are only in
                    // _finalResult and the log.
                    return null;
                }
                else
                {           
                    // The success note goes only to the debug log; _finalResult is not touched on
                    // success.
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                    // The results hold the compiled assembly, whose
                    // MonteCarloNamespace.MonteCarloClass exposes the MonteCarlo method built
                    // above.
                    return codeResults;
                }
            }
            else
            {
                // The unsafe-code message is added to _finalResult with a timestamp, in the same
                // style as the compile error entries.
                _finalResult = _finalResult + "\n\n  ERROR " + DateTime.Now.ToString() + "\t----------------------------------DUPIRE UNSAFE CODE FOUND------------------------------------" + "\n\n";
                // The same notice goes to the debug log, so both outputs show why no results were
                // returned.
                writeDebugLog(DateTime.Now.ToString() + "\t----------------------------------DUPIRE UNSAFE CODE FOUND------------------------------------" + "\n\n");
                // Null is returned as for a compile failure, so callers cannot tell the two apart
                // from the return value alone.
                return null;
            }
        }
        catch (Exception ex)
        {
            // Rethrowing passes failures such as bad count strings or a compiler exception on to
            // the caller unchanged in type.
            throw ex;
        }
    }
}

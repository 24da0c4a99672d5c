/*
 * Builds C# source for a Double Heston Monte Carlo pricer at run time, splices the user's init,
 * path and payoff expressions into it, and compiles it in memory; the file also holds the spline,
 * matrix and Black-Scholes helpers for a volatility surface. generateDoubleHestonGMCdllEQ joins
 * header, init text, simulation loop, path text, loop close, payoff text, averaging, GMCFunctions
 * and the class end in that order, and returns the CompilerResults that HestonThreads invokes. It
 * returns null when the text is flagged or compilation fails. getTotalImpliedVariance
 * spline-interpolates an implied-vol grid across tenors, then strikes, into total variance.
 * Get_VolsurfSplines then interpolates that per day with a monotone cubic Hermite and builds
 * per-day strike curves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        
        /// <summary>
        /// noOfUnderlyings and simulations must be integer text. They become noOfUnderlying and
        /// Nsims in the generated code. On failure, messages are appended to _finalResult and null
        /// is returned, so callers must check for null before handing the result to HestonThreads.
        /// </summary>
        System.CodeDom.Compiler.CompilerResults generateDoubleHestonGMCdllEQ(
            string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            try
            {
                // Replaces the shared olog field on every call. The log directory, level and
                // format are read from the LOG section of the ini reader.
                olog = new PelroRio.NDLib.Core.Com.Logger("", "generateDoubleHestonGMCdllEQ", "", System.IO.Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                  Convert.ToBoolean(false), PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                   PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                System.CodeDom.Compiler.ICodeCompiler ICompile = new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler();


                System.CodeDom.Compiler.CompilerParameters CompileParameters = new System.CodeDom.Compiler.CompilerParameters();
                CompileParameters.GenerateExecutable = false;
                // Compiles to a library loaded into the current process, so CompiledAssembly is
                // available right away. Only the assemblies listed below are referenced, so
                // generated and user text can use only their types.
                CompileParameters.GenerateInMemory = true;
                CompileParameters.ReferencedAssemblies.Add("System.dll");
                CompileParameters.ReferencedAssemblies.Add("System.Linq.dll");
                CompileParameters.ReferencedAssemblies.Add("mscorlib.dll");
                CompileParameters.ReferencedAssemblies.Add("System.Core.dll");
                CompileParameters.ReferencedAssemblies.Add("System.Collections.dll");
                CompileParameters.CompilerOptions = "/optimize";

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The check runs on the user text before the integer prefix is added. Compilation
                // still happens when it flags, but the result is then discarded.
                bool hasUnsafe = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);
                // Declares noOfUnderlying and Nsims ahead of the user's init text so the rest of
                // the method can use them. Non-integer text throws FormatException here, which the
                // outer catch logs and rethrows. These two extra lines are included when
                // init_Expression is counted for error mapping.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + System.Environment.NewLine +
                    "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + System.Environment.NewLine
                    + init_Expression;


                // Header of the generated class. Fields such as the Box-Muller cache and tenor
                // belong to the instance, and HestonThreads creates a fresh instance per run, so
                // runs do not share this state. The text ends inside the open try block after
                // seed, startDay and totalTenor are parsed, so the init text becomes part of the
                // method body.
                string mainFile_DoubleHestonMonteCarloClass = @" 
            using System;
            //added by Alex K on 30th March 2021
            using System.Collections.Generic;
            using System.Linq;
            //end
            using System.Runtime.CompilerServices;
            namespace DoubleHestonMonteCarloNamespace
            {
                class DoubleHestonMonteCarloClassQE
                      {
             //############################################################################# Global Variables ###################################################################################
                        public double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers    
                        public double boxMullerN2cachedVol = 0;                                             // used to cache the BoxMuller's random Vols
                        public readonly double twoPi = 2 * System.Math.PI;                                // set value of PI
                        public int startDay = 1;                                                            // set start day for simulations   
                        public int tenor = 1;
                        public bool oneJump = false;
                        readonly int[] loopArr = { 1, -1 };
                        public string DoubleHestonMonteCarlo(string args0, string args1, string args2, string args3, string args4, string args5, string args6, string args7, string args8)
                        {
                            try
                            {
                                int seed = Convert.ToInt32(args0);
                                startDay = Convert.ToInt32(args6);
                                int totalTenor = Convert.ToInt32(args7);

";
                sb.AppendLine(mainFile_DoubleHestonMonteCarloClass);
                // The init text comes before the declarations in the next block. It cannot read
                // spot_sim, premium or the other arrays declared there, and it must not declare
                // locals with those names, or compilation fails.
                sb.AppendLine(init_Expression);
                // Parses the comma lists for each underlying. Parameters come from a flat list
                // with ten values per underlying, so underlying 1, parameter 3 is item 13.
                // spot_simTree holds noOfUnderlying × Nsims × (totalTenor + 1) doubles, with index
                // 0 set to the initial spot; for example, 2 × 10000 × 366 comes to about 58.6 MB.
                // A seed of 0 is replaced by a random one and other seeds are made positive. The
                // normal draws use seed and the uniforms use seed + 2.
                string mainFile_DoubleHestonMonteCarloClass_Module1 = @"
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
                //  double[,] HestonParameters = new double[noOfUnderlying, 5];
                double[,] DoubleHestonParameters = new double[noOfUnderlying, 10];
                double[, ,] spot_simTree = new double[noOfUnderlying, Nsims, totalTenor + 1];


                for (int i = 0; i < noOfUnderlying; i++)
                {
                    initSpot_list[i] = Convert.ToDouble(spots[i]);
                    //vol_list[i] = Convert.ToDouble(vols[i]);
                    for (int j = 0; j < 10; j++)
                    {
                        DoubleHestonParameters[i, j] = Convert.ToDouble(args8.Split(',')[10 * i + j]);
                    }
                    rateList[i] = Convert.ToDouble(rates[i]);
                    dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                }

                for (int i = 0; i < noOfUnderlying; i++)
                {
                    for (int j = 0; j < Nsims; j++)
                    {
                        spot_simTree[i, j, 0] = Convert.ToDouble(spots[i]);

                    }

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
                double[,] LowerMat = new double[3 * noOfUnderlying, 3 * noOfUnderlying];                          // create a Cholesky matrix  
                double premium = 0;
                double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                double[] epsilon_arr = new double[3 * noOfUnderlying];//changed by robin                                        // to hold values of epsilon for randomnumbers
                double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                double[] spot_variance2 = new double[noOfUnderlying];
                double[] spot_variance1 = new double[noOfUnderlying];// create and array to hold variance
                //double[][] SpotNVariance = new double[noOfUnderlying][];

                correlationMatrix = getHestonCorrelationMatrix(correlation_list, noOfUnderlying, DoubleHestonParameters);
                CholeskyDecomp(correlationMatrix, ref LowerMat, noOfUnderlying);
                //double[,] GaussRandom;
                //double[,] GaussRandomVol;
                double[,] GaussRandomUniform;
                double[,] GaussRandom;
                //GaussRandom = new double[2 * noOfUnderlying, totalTenor + 1];
                GaussRandom = new double[3 * noOfUnderlying, totalTenor + 1];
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
                string finalvalue;

                for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                     // start of simulation loop
                {
                    initSpot_list.CopyTo(spot_sim, 0);                                                              // inititalize the spot_sim
                    loop = loopArr[ithSim % 2];
                    for (int varianceCount = 0; varianceCount < noOfUnderlying; varianceCount++)
                    {
                        spot_variance1[varianceCount] = DoubleHestonParameters[varianceCount, 3];
                        spot_variance2[varianceCount] = DoubleHestonParameters[varianceCount, 8];
                    }


                    for (tenor = startDay; tenor <= totalTenor; ++tenor)                                     // start of tenor loop             
                    {
                        for (int i = 0; i < 3 * noOfUnderlying; ++i)                                  // A path function i.e. sample stock price for each share in the basket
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
                            StockAndVarianceEachTimeStep(DoubleHestonParameters, ref spot_sim, ref spot_variance1, ref spot_variance2, dTenor, rateList[iSpot], dividendYield_list[iSpot], GaussRandom[iSpot, tenor] * loop, GaussRandom[noOfUnderlying + iSpot, tenor] * loop, (GaussRandomUniform[iSpot, tenor] - 0.5) * loop + 0.5, iSpot, tenor, ref spot_simTree, ithSim);


                        }
                        // End iSpot Loop
                        

                                                                                                                                              // PATH EXP";
                // Each simulation restores the spots and resets both variances from parameter
                // columns 3 and 8. When loop is 1 (even ithSim), it draws 3·noOfUnderlying normals
                // by Box-Muller, caching each pair's second value, and correlates them with the
                // lower-triangular product. When loop is -1, it draws nothing, reuses the previous
                // path's stored draws negated, and mirrors uniforms u to 1 − u (for example, 0.3
                // becomes 0.7). With an odd Nsims, the last path has no mirrored partner. Rows
                // iSpot and noOfUnderlying + iSpot feed the step function.
                sb.AppendLine(mainFile_DoubleHestonMonteCarloClass_Module1);
                // The path text runs inside the day loop after every underlying has been stepped.
                // It runs once per day per path and can read tenor, spot_sim and spot_simTree.
                sb.AppendLine(path_Expression);
                // The one live brace here closes the day loop. Everything else in this literal is
                // commented out inside the generated source.
                sb.AppendLine(@"                     
                       
                 
                        //System.IO.File.AppendAllText(""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", tenor.ToString() +""*"" + spot_sim[0].ToString() + "","");
                                    
                                                               
                                //PAYOFF Expression  
                     }
");
                // The payoff text runs once per path after the last day. premium is declared once
                // outside the loop and never reset, so whatever value this text leaves in it is
                // added for every path.
                sb.AppendLine(payoff_Expression);
                // Adds each path's premium, closes the simulation loop, and returns the mean as
                // text. For example, payoffs of 1, 2 and 3 over three paths return "2". Any
                // exception in the generated method is returned as text that starts with "ERROR :
                // " instead of being thrown.
                string mainFile_DoubleHestonMonteCarloClass_Module2 = @"      
                                                     //System.IO.File.AppendAllText( ""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", ""~"");
                                                    totalPayoff += premium;

                                                    
                                                   // System.IO.File.AppendAllText( ""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", ""Start Day ~"" + startDay.ToString());
                                                }                                                                                             //  End tenor loop  
                                        //totalPayoff += premium;
                                        finalvalue = (totalPayoff / Nsims).ToString();
                                        return finalvalue;
                                    }                                                                                             //  End tenor loop                                                                                                 // average of all payoffs
                                    catch(Exception e)
                                    {  
                                        return ""ERROR : "" +System.Environment.NewLine + e.ToString();
                                    }
                    }                                                                                                                   // end of MonteCarloFunction

";
                sb.AppendLine(mainFile_DoubleHestonMonteCarloClass_Module2);
                ////################################################################# Function StockAndVarianceEachTimeStep   ######################################################################

                string mainFile_DoubleHestonMonteCarloClass_Module3 = GMCFunctions;
                // Closes the class and namespace after GMCFunctions, so the GMCFunctions text is
                // compiled as members of the generated class.
                mainFile_DoubleHestonMonteCarloClass_Module3 += @"
                        } // end of class
           } // end of namespace";
                sb.AppendLine(mainFile_DoubleHestonMonteCarloClass_Module3);

                System.CodeDom.Compiler.CompilerResults compiledCode = ICompile.CompileAssemblyFromSource(CompileParameters, sb.ToString());




                // When compilerLog is set, writes the full assembled source to both logs. This
                // lets reported line numbers be checked against the real text.
                if(compilerLog)
                {
                    writeDebugLog( @"#################################################################");
                    writeDebugLog(@"####################### COMPILER LOG ###########################");
                    writeDebugLog(sb.ToString());
                    writeDebugLog(@"#################################################################");
                    olog.LogInformationMessage(@"#################################################################");
                    olog.LogInformationMessage(@"####################### COMPILER LOG ###########################");
                    olog.LogInformationMessage(sb.ToString());
                    olog.LogInformationMessage(@"#################################################################");
                }

                // Errors are mapped and reported only for unflagged text. Flagged text goes
                // straight to the branch below, even if it also failed to compile.
                if (!hasUnsafe)
                {
                    if (compiledCode.Errors.HasErrors)
                    {
                        foreach (System.CodeDom.Compiler.CompilerError ce in compiledCode.Errors)
                        {
                            string errstr = "";
                            if (ce.Line > CountLinesInString(mainFile_DoubleHestonMonteCarloClass) &&
                                ce.Line <= CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (ce.Line - CountLinesInString(mainFile_DoubleHestonMonteCarloClass) - 4).ToString() + " ------------------------------------ \n\n");
                                errstr = System.DateTime.Now.ToString() + "\tInit Expression\tLine number " + (ce.Line - CountLinesInString(mainFile_DoubleHestonMonteCarloClass) - 4).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";\r\n\r\n";

                                olog.LogInformationMessage("\t----------------------------------ERROR in Init Expression at line number " + (ce.Line - CountLinesInString(mainFile_DoubleHestonMonteCarloClass) - 4).ToString() + " ------------------------------------ \n\n");
                                olog.LogInformationMessage(System.DateTime.Now.ToString() + "\tInit Expression\tLine number " + (ce.Line - CountLinesInString(mainFile_DoubleHestonMonteCarloClass) - 4).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";\r\n\r\n");
                            }
                            else if (ce.Line > CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) &&
                                   ce.Line <= CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1) + CountLinesInString(path_Expression))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1))).ToString() + " ------------------------------------- \n\n");
                                errstr = System.DateTime.Now.ToString() + "\tPath Expression\tLine number " + (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1))).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";\r\n\r\n";

                                olog.LogInformationMessage("\t----------------------------------ERROR in Path Expression at line number " + (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1))).ToString() + " ------------------------------------- \n\n");
                                olog.LogInformationMessage(System.DateTime.Now.ToString() + "\tPath Expression\tLine number " + (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1))).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";\r\n\r\n");

                            }
                            else
                            {
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " +
                                        (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1) + CountLinesInString(path_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module2) + 1)).ToString() + " ------------------------------------- \n\n");
                                errstr = System.DateTime.Now.ToString() + "\tPayoff Expression\t" +
                                         "Line number " + (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1) + CountLinesInString(path_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module2) + 1)).ToString() +
                                         ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";\r\n\r\n";

                                olog.LogInformationMessage("\t---------------------------------ERROR in Payoff Expression at line number " +
                                        (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1) + CountLinesInString(path_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module2) + 1)).ToString() + " ------------------------------------- \n\n");
                                olog.LogInformationMessage(System.DateTime.Now.ToString() + "\tPayoff Expression\t" +
                                         "Line number " + (ce.Line - (CountLinesInString(mainFile_DoubleHestonMonteCarloClass) + CountLinesInString(init_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module1) + CountLinesInString(path_Expression) + CountLinesInString(mainFile_DoubleHestonMonteCarloClass_Module2) + 1)).ToString() +
                                         ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";\r\n\r\n");

                            }
                            
                            // Every error is appended to _finalResult, so a single call can add
                            // several messages.
                            _finalResult = _finalResult + "\n\n ERROR " + errstr;


                            // Writes once per error to a fixed-name text file under _logfilePath.
                            // Each write appends rather than overwrites.
                            System.IO.File.AppendAllText(_logfilePath + "\\\\" + "CsharpMonteCarlo_ErrorLogUser12.txt", errstr);
                        }
                        return null;
                    }
                    else
                    {
                        writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        olog.LogInformationMessage("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        return compiledCode;
                    }
                }
                else
                {
                    // The flagged case returns null like a compile failure, but only the one
                    // generic message is added to _finalResult.
                    _finalResult = _finalResult + "\n\n  ERROR " + System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                    olog.LogInformationMessage(System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs to both logs before rethrowing. Failures such as non-integer counts or ini
                // reads therefore reach the caller as exceptions rather than as null.
                writeDebugLog(ex.StackTrace);
                writeDebugLog(ex.Message);
                olog.LogInformationMessage(ex.StackTrace);
                olog.LogInformationMessage(ex.Message);
                throw ex;
            }
        }





        /// <summary>
        /// Builds the day grid. It prepends 1 when the first tenor is not 1 and appends tenor when
        /// it is beyond the last. For example, {30, 90} with 120 gives {1, 30, 90, 120}, and {1,
        /// 90} with 60 gives {1, 90}. Only the first and last entries are checked, so the result is
        /// ascending only when Tenors is. An empty Tenors throws.
        /// </summary>
        public double[] getTotalTenors(double[] Tenors, double tenor)
        {
            List<double> lt = new List<double>();
            if (Tenors[0] != 1)
            {
                lt.Add(1);
            }
            for (int i = 0; i < Tenors.Length; i++)
            {
                lt.Add(Tenors[i]);
            }
            if (Tenors[Tenors.Length - 1] < tenor)
            {
                lt.Add(tenor);
            }
            return lt.ToArray();
        }

        /// <summary>
        /// IVSurface is indexed [tenor, strike] and given in percent. Each strike column gets a
        /// cubic spline across Tenors evaluated at every TotalTenor. Each resulting tenor row then
        /// gets a spline across Strikes evaluated at every TotalStrikes. The result is indexed
        /// [totalStrike][totalTenor].
        /// </summary>
        private static double[][] getTotalImpliedVariance(double[,] IVSurface, double[] Tenors, double MaxTenor, double[] Strikes, double[] TotalTenor, double[] TotalStrikes)
        {



            int n1 = Tenors.Length;
            int n3 = Strikes.Length;

            double[][] TotalVariance = new double[TotalStrikes.Length][];

            for (int i = 0; i < TotalStrikes.Length; i++)
            {
                TotalVariance[i] = new double[TotalTenor.Length];
            }

            // Differs from IntermediateRowInterpol only in the case of its first letter. This one
            // is [totalTenor][totalStrike] and ends up holding the final vols. The other is
            // [strike][totalTenor].
            double[][] intermediateRowInterpol = new double[TotalTenor.Length][];

            for (int i = 0; i < TotalTenor.Length; i++)
            {
                intermediateRowInterpol[i] = new double[TotalStrikes.Length];
            }

            double[][] IntermediateColInterpol = new double[TotalTenor.Length][];

            for (int i = 0; i < TotalTenor.Length; i++)
            {
                IntermediateColInterpol[i] = new double[n3];
            }

            double[][] IntermediateRowInterpol = new double[n3][];

            for (int i = 0; i < n3; i++)
            {
                IntermediateRowInterpol[i] = new double[TotalTenor.Length];
            }



            double[][] IvSurf = new double[n3][];

            for (int i = 0; i < n3; i++)
            {
                IvSurf[i] = new double[n1];
            }

            for (int j = 0; j < Strikes.Length; j++)
            {
                for (int i = 0; i < n1; i++)
                {
                    // Transposes to one row per strike and converts percent to a fraction. For
                    // example, 20 becomes 0.20.
                    IvSurf[j][i] = IVSurface[i, j] / 100;
                }
            }

            double[][] row_Ks = new double[n3][];

            for (int i = 0; i < n3; i++)
            {
                row_Ks[i] = new double[n1];
            }

            for (int i = 0; i < n3; i++)
            {
                // Each strike row gets its own knot slopes, which must be passed with the same x
                // and y to get_Interpolated_Value.
                row_Ks[i] = cubic_spline_interpolation(Tenors, IvSurf[i]);
            }

            for (int iRow = 0; iRow < n3; iRow++)
            {
                for (int iCol = 0; iCol < TotalTenor.Length; iCol++)
                {
                    IntermediateRowInterpol[iRow][iCol] = get_Interpolated_Value(Tenors, IvSurf[iRow], row_Ks[iRow], TotalTenor[iCol]);
                }
            }

            for (int i = 0; i < n3; i++)
            {
                for (int j = 0; j < TotalTenor.Length; j++)
                {
                    // Transposes so the second pass can interpolate across strikes for one tenor
                    // at a time.
                    IntermediateColInterpol[j][i] = IntermediateRowInterpol[i][j];

                }
            }

            double[][] col_Ks = new double[TotalTenor.Length][];

            for (int i = 0; i < TotalTenor.Length; i++)
            {
                col_Ks[i] = new double[n3];
            }


            for (int i = 0; i < TotalTenor.Length; i++)
            {
                col_Ks[i] = cubic_spline_interpolation(Strikes, IntermediateColInterpol[i]);
            }



            for (int iRow = 0; iRow < TotalStrikes.Length; iRow++)
            {
                for (int iCol = 0; iCol < TotalTenor.Length; iCol++)
                {
                    // Outside the strike range, the end segment's cubic is used, so extrapolated
                    // vols follow that curve rather than staying flat.
                    intermediateRowInterpol[iCol][iRow] = get_Interpolated_Value(Strikes, IntermediateColInterpol[iCol], col_Ks[iCol], TotalStrikes[iRow]);
                }
            }


            for (int iRow = 0; iRow < TotalStrikes.Length; iRow++)
            {
                for (int iCol = 0; iCol < TotalTenor.Length; iCol++)
                {

                    // Total variance is vol squared times time in years. For example, a vol of 0.2
                    // at 90 days gives 0.04 × 90 / 360 = 0.01.
                    TotalVariance[iRow][iCol] = Math.Pow(intermediateRowInterpol[iCol][iRow], 2) * TotalTenor[iCol] / TradingDayBasis;
                }
            }
            return TotalVariance;
        }


        /// <summary>
        /// TotalVariance needs a row for each delta, and each row must have one value per Tenors
        /// entry. For each day 1..Tenor, the total variance at that day is read from a monotone
        /// Hermite curve for each delta, and a strike-direction curve is built against the forward.
        /// Index 0 is left at its default, so VolsurfSplines[0] has null arrays.
        /// </summary>
        private static InterpolatedData[] Get_VolsurfSplines(double Spot, int Tenor, double rf1, double rf2, double[] Tenors, double[] Deltas, double[][] TotalVariance)
        {
            double[][] row_Ks = new double[Deltas.Length][];
            for (int i = 0; i < Deltas.Length; i++)
            {
                row_Ks[i] = new double[Tenors.Length];
            }
            InterpolatedData[] VolsurfSplines = new InterpolatedData[Tenor + 1];
            double[][] Volsurf = new double[Tenor + 1][];
            for (int i = 0; i < Tenor + 1; i++)
            {
                Volsurf[i] = new double[Deltas.Length];
            }
             // Tenor_Strikes is a static class field that is replaced on each call. Rows 1..Tenor
             // are later pointed at the Deltas array itself, while row 0 keeps a fresh zeroed
             // array.
             Tenor_Strikes = new double[Tenor + 1][];
            for (int i = 0; i < (Tenor + 1); i++)
            {
                Tenor_Strikes[i] = new double[Deltas.Length];
            }
            for (int i = 0; i < Deltas.Length; i++)
            {
                // Knot slopes along tenor for each delta row. Each row reuses the same Tenors x
                // values.
                row_Ks[i] = MonotoneCubicHermite(Tenors, TotalVariance[i]);

            }

            // calculating the volsurf at tenor 
            for (int i = 1; i <= Tenor; i++)
            {

                for (int iRowTen = 0; iRowTen < Deltas.Length; iRowTen++)
                {
                    Volsurf[i][iRowTen] = get_MonotoneCubicHermite_Value(Tenors, TotalVariance[iRowTen], row_Ks[iRowTen], i);
                }
                Tenor_Strikes[i] = Deltas;
                // The forward uses rf2 − rf1 as the carry. For example, Spot 100 with a difference
                // of 0.02 at day 180 gives 100·e^0.01 ≈ 101.005.
                double F1 = Spot * System.Math.Exp((rf2 - rf1) * i / TradingDayBasis);
                VolsurfSplines[i] = CubicHermiteForStrikeInterpol(Tenor_Strikes[i], Volsurf[i], F1);

            }


            return VolsurfSplines;
        }

        #region :: Delta2Strike ::

        // Calculate strike from given delta
        public static double Delta2Strike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {
            double nTau = Math.Sqrt(T);
            double strike;
            if (Delta >= 0)
            {
                strike = (Spot * Math.Exp((rf - q) * T)) / Math.Exp((NormalCDFInverse(Delta) - 0.5 * sigma * nTau) * sigma * nTau);
            }
            else
            {
                strike = (Spot * Math.Exp((rf - q) * T)) /
                         Math.Exp((NormalCDFInverse(1 + Delta) - 0.5 * sigma * nTau) * sigma * nTau);
            }

            return strike;
        }
        #endregion

        #region :: BSPrice ::
        /// <summary>
        /// Black-Scholes call value with a continuous dividend yield, using CND on d1 and d2. If
        /// sigma or time is zero, the d1 denominator is zero, so d1 becomes infinite or NaN; it is
        /// NaN when Spot equals Strike and time is zero.
        /// </summary>
        private static double BSPrice(double sigma, double Spot, double Strike, double time, double RiskFreeRate, double Dividend)
        {
            double d1 = (Math.Log(Spot / Strike) + (RiskFreeRate - Dividend + (sigma * sigma / 2)) * (time)) / (sigma * Math.Sqrt(time));
            double d2 = d1 - (sigma * Math.Sqrt(time));
            double BSprice = Spot * Math.Exp(-1.0 * (Dividend) * time) * CND(d1) - Strike * Math.Exp(-1.0 * (RiskFreeRate) * time) * CND(d2);


            return BSprice;

        }
        #endregion
        #region :: Cubic Spline Interpolation ::
        /// <summary>
        /// Calculate Cubic Spline Interpolation.
        /// </summary>
        private static double[] cubic_spline_interpolation(double[] x, double[] y)
        {
            int n = x.Length - 1;
            if (x[0] > x[n])
            {
                x = flip(x);
                y = flip(y);
            }
            double[,] Q = new double[n + 1, n + 1];
            double[] B = new double[n + 1];
            // End rows: 2k₀ + k₁ = 3·(first secant slope), and symmetrically at the last knot.
            Q[0, 0] = 2; Q[0, 1] = 1; B[0] = (3 * (y[1] - y[0])) / (x[1] - x[0]);
            Q[n, n - 1] = 1; Q[n, n] = 2; B[n] = (3 * (y[n] - y[n - 1])) / (x[n] - x[n - 1]);
            for (int i = 1; i < n; i++)
            {
                Q[i, i - 1] = 1 / (x[i] - x[i - 1]);
                Q[i, i] = 2 * ((1 / (x[i] - x[i - 1])) + (1 / (x[i + 1] - x[i])));
                Q[i, i + 1] = 1 / (x[i + 1] - x[i]);
                B[i] = 3 * (((y[i] - y[i - 1]) / Math.Pow((x[i] - x[i - 1]), 2)) + ((y[i + 1] - y[i]) / Math.Pow((x[i + 1] - x[i]), 2)));
            }

            return Mmult(MatrixInverse(Q), B, n + 1);
        }
        #endregion

        #region :: Mmult ::
        /// <summary>
        /// Square matrix times vector over the first n rows and columns.
        /// </summary>
        private static double[] Mmult(double[,] a, double[] b, int n)
        {
            double[] c = new double[n];
            for (int i = 0; i < n; i++)
            {
                double val = 0.0;
                for (int j = 0; j < n; j++)
                {
                    val += a[i, j] * b[j];
                }
                c[i] = val;
            }
            return c;
        }
        #endregion

        #region :: get_Interpolated_Value ::
        /// <summary>
        /// Calculates Interpolated value for a given x value using Cubic Spline interpolation.
        /// </summary>
        private static double get_Interpolated_Value(double[] x, double[] y, double[] k, double xInt)
        {

           
            int n = x.Length - 1;
            if (x[0] > x[n])
            {
                x = flip(x);
                y = flip(y);
            }
            double x1 = 0.0; double x2 = 0.0; double y1 = 0.0; double y2 = 0.0; double k1 = 0.0; double k2 = 0.0; double yInt = 0.0;
            int flag = 1;
            // Below the first knot, the first segment is extended. Inside the range, the segment
            // with x[flag−1] ≤ xInt < x[flag] is used. At or beyond the last knot, the last
            // segment is used, so xInt = x[n] gives y[n] exactly.
            if (xInt < x[0])
            {
                x1 = x[0]; x2 = x[1];
                y1 = y[0]; y2 = y[1];
                k1 = k[0]; k2 = k[1];
            }
            else if (xInt < x[n])
            {
                do
                {
                    if (xInt < x[flag])
                    {
                        x1 = x[flag - 1]; x2 = x[flag];
                        y1 = y[flag - 1]; y2 = y[flag];
                        k1 = k[flag - 1]; k2 = k[flag];
                        break;
                    }
                    flag++;
                } while (flag < (n + 1));
            }
            else
            {
                x1 = x[n - 1]; x2 = x[n];
                y1 = y[n - 1]; y2 = y[n];
                k1 = k[n - 1]; k2 = k[n];
            }

            // if Data itself has 2 equal strikes , As of now , case solved by equating CallPrices.
            
            if (x2 == x1)
            {
                yInt = y2;
            }
            else
            {
                // t is the position in the segment from 0 to 1. a and b add the difference between
                // each end slope and the chord, and vanish when the slopes equal the chord.
                double t = (xInt - x1) / (x2 - x1);

                double a = k1 * (x2 - x1) - (y2 - y1);
                double b = -k2 * (x2 - x1) + (y2 - y1);

                yInt = (1 - t) * y1 + t * y2 + t * (1 - t) * ((1 - t) * a + t * b);
            }

            return yInt;
        }
        #endregion

        #region :: MatrixInverse ::
        /// <summary>
        /// Each column i of the inverse solves LU·x = eᵢ with the unit vector permuted to match the
        /// row swaps. Helper's output becomes that column. The copy into result is fully
        /// overwritten by these columns.
        /// </summary>
        private static double[,] MatrixInverse(double[,] matrix)
        {
            // assumes determinant is not 0
            // that is, the matrix does have an inverse
            int n = matrix.GetLength(0);
            double[,] result = new double[n, n];
            for (int i = 0; i < n; ++i)
                for (int j = 0; j < n; ++j)
                    result[i, j] = matrix[i, j];

            double[][] lum; // combined lower & upper
            int[] perm;
            MatrixDecompose(matrix, out lum, out perm, n);

            double[] b = new double[n];
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i == perm[j])
                        b[j] = 1.0;
                    else
                        b[j] = 0.0;
                }

                double[] x = Helper(lum, b, n);
                for (int j = 0; j < n; ++j)
                    result[j, i] = x[j];
            }
            return result;
        }
        #endregion

        #region :: MonotoneCubicHermite ::
        /// <summary>
        /// Builds tangents that keep each segment monotone. Secant slopes are computed first.
        /// Interior tangents average the neighbouring secants, or are 0 where the secants change
        /// sign, and the ends take the adjacent secant. For example, x {0,1,2} and y {0,1,1} give
        /// {1, 0, 0}, so the curve does not overshoot the plateau. At least two points with
        /// distinct x are required.
        /// </summary>
        private static double[] MonotoneCubicHermite(double[] x, double[] y)
        {
            int n = x.Length;
            double[] dels = new double[n - 1];
            double[] m = new double[n];

            for (Int32 i = 0; i < n - 1; ++i)
            {
                dels[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]);
                if (i > 0)
                {
                    m[i] = (dels[i] + dels[i - 1]) / 2.0;
                    if (dels[i] * dels[i - 1] < 0)
                    {
                        m[i] = 0.0;
                    }
                }
            }

            m[0] = dels[0];
            m[n - 1] = dels[n - 2];

            for (int i = 0; i < n - 1; i++)
            {
                // A flat segment forces both of its tangents to 0, so it interpolates as a
                // constant.
                if (dels[i] == 0)
                {
                    m[i] = 0.0;
                    m[i + 1] = 0.0;
                }
                else
                {
                    double alpha = m[i] / dels[i];
                    double beta = m[i + 1] / dels[i];

                    // If any of these three checks holds, the tangents are kept. Only when all
                    // fail are both rescaled by tau, which places (α, β) on the circle of radius
                    // 3.
                    if ((alpha - (Math.Pow((2 * alpha) + beta - 3, 2) / (3 * alpha + 3 * beta - 6))) > 0)
                    { continue; }
                    else if ((alpha + (2 * beta) - 3) <= 0)
                    { continue; }
                    else if (((2 * alpha) + beta - 3) <= 0)
                    { continue; }
                    else
                    {
                        double tau = 3 / Math.Sqrt((alpha * alpha) + (beta * beta));
                        m[i] = tau * alpha * dels[i];
                        m[i + 1] = tau * beta * dels[i];
                    }

                }

            }
            return m;
        }
        #endregion

        #region :: get_MonotoneCubicHermite_Value ::
        /// <summary>
        /// Below x[0], the first segment is used. Above x[n−1], the last segment is used, so values
        /// outside the range extend the end cubics. Otherwise the search stops at the first segment
        /// that contains xval.
        /// </summary>
        private static double get_MonotoneCubicHermite_Value(double[] x, double[] y, double[] m, double xval)
        {
            Int32 n = x.Length - 1;
            Int32 i = 0;
            if (xval < x[0])
            {
                i = 0;
            }
            else if (xval > x[n - 1])
            {
                i = n - 1;
            }
            else
            {
                while (i < n)
                {
                    if (x[i] <= xval && xval <= x[i + 1])
                    {
                        break;
                    }
                    i++;
                }
            }

            double h = x[i + 1] - x[i];
            double s = (xval - x[i]) / h;
            return y[i] * h00(s) + (h * m[i] * h10(s)) + (y[i + 1] * h01(s)) + (h * m[i + 1] * h11(s));
        }
        #endregion

        #region :: MatrixDecompose ::
        /// <summary>
        /// Matrix Decompose
        /// </summary>
        private static int MatrixDecompose(double[,] m, out double[][] lum, out int[] perm, int n)
        {
            // Crout's LU decomposition for matrix determinant and inverse.
            // Stores combined lower & upper in lum[][].
            // Stores row permuations into perm[].
            // Returns +1 or -1 according to even or odd number of row permutations.
            // Lower gets dummy 1.0s on diagonal (0.0s above).
            // Upper gets lum values on diagonal (0.0s below). 
            int toggle = +1; // even (+1) or odd (-1) row permutatuions.

            // make a copy of m[][] into result lu[][]
            lum = MatrixCreate(n, n);
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    lum[i][j] = m[i, j];

            // make perm[]
            perm = new int[n];
            for (int i = 0; i < n; i++)
                perm[i] = i; // from left to right
            for (int j = 0; j < n - 1; j++) // process by column. note n-1 
            {
                double max = Math.Abs(lum[j][j]);
                int piv = j;

                for (int i = j + 1; i < n; i++) // find biggest val in col j below curr row
                {
                    double xij = Math.Abs(lum[i][j]);
                    if (xij > max)
                    {
                        max = xij;
                        piv = i;
                    }
                } // i
                // Swaps the rows, records the swap in perm, and flips the sign that tracks the
                // parity of the permutation.
                if (piv != j)
                {
                    double[] tmp = lum[piv]; // swap piv and j rows
                    lum[piv] = lum[j];
                    lum[j] = tmp;

                    int t = perm[piv]; // swap perm elements
                    perm[piv] = perm[j];
                    perm[j] = t;

                    toggle = -toggle;
                }

                double xjj = lum[j][j];
                // A zero pivot skips elimination for that column instead of dividing by zero. The
                // zero stays on the diagonal of the upper part.
                if (xjj != 0.0) // this test is not in Burden & Faires or Hunt
                {
                    for (int i = j + 1; i < n; i++)
                    {
                        // Stores the multiplier in the lower part and subtracts the scaled pivot
                        // row from the rest of row i.
                        double xij = lum[i][j] / xjj;
                        lum[i][j] = xij;
                        for (int k = j + 1; k < n; k++)
                            lum[i][k] -= xij * lum[j][k];
                    }
                }
            } // j
            return toggle;
        } // MatrixDecompose
        #endregion
    }
}

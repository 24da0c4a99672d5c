/*
 * Provides a Cholesky factorization, a builder for a 2n×2n correlation matrix over n assets, and a
 * generator that wraps user-written C# snippets in a fixed Monte Carlo template and compiles them
 * in memory. CholeskyDecomp reads only the lower triangle of a 2n×2n matrix, which is the shape
 * and symmetry that getSimpleHestonCorrelationMatrix returns. The generator appends the template
 * and snippet pieces in a fixed order, because braces opened in one piece are closed in a later
 * one. It then compiles the source and logs it when compilerLog is set. It returns the
 * CompilerResults only when the snippets were not flagged and nothing failed to compile; otherwise
 * it returns null and appends messages to _finalResult and the log files.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Text;
using System.Collections.Generic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {

        #region Cholesky Decomposition

        /// <summary>
        /// Computes the lower-triangular L with L·Lᵀ equal to correlationMatrix, row by row,
        /// writing into the caller's LowerMat, which must be at least 2·noOfUnderlying square; only
        /// cells on or below the diagonal of that block are written. Example for noOfUnderlying=1
        /// and [[1,0.5],[0.5,1]]: L00=√1=1, L10=0.5/1=0.5, L11=√(1−0.5²)≈0.866.
        /// </summary>
        public void CholeskyDecomp(double[,] correlationMatrix, ref double[,] LowerMat, int noOfUnderlying)
        {
            double sum = 0;

            // Rows must be processed in increasing order, since row i needs every earlier row j,
            // including its diagonal L[j,j] used as a divisor.
            for (int i = 0; i < 2 * noOfUnderlying; ++i)
            {
                for (int j = 0; j <= i; ++j)
                {
                    // Reset for each cell; sum collects the dot product of rows i and j over the
                    // columns already computed (k < j).
                    sum = 0.0;

                    for (int k = 0; k < j; ++k)
                    {
                        sum += LowerMat[i, k] * LowerMat[j, k];
                    }

                    if (i == j)
                    {
                        // If the matrix is not positive definite the radicand goes negative,
                        // Math.Sqrt returns NaN, and that NaN spreads into every later cell that
                        // uses this row.
                        LowerMat[i, j] = Math.Sqrt(correlationMatrix[i, i] - sum);
                    }
                    else
                    {
                        // Off-diagonal cell divides by the finished diagonal of row j; a zero
                        // diagonal gives infinity or NaN, not an exception, because this is
                        // floating-point division.
                        LowerMat[i, j] = (1.0 / LowerMat[j, j]) * (correlationMatrix[i, j] - sum);
                    }

                }
            }
        }

        #endregion

        #region Heston Correlation Matrix
        /// <summary>
        /// Builds a symmetric 2n×2n matrix (n = noOfUnderlying) from pairwise correlations and
        /// column 4 of HestonParameters, which needs n rows and at least 5 columns. The lower-right
        /// block holds the plain pairwise correlations. The top-left block scales each pair by both
        /// rows' column-4 values. The cross block scales by the row's own column-4 value.
        /// </summary>
        public double[,] getSimpleHestonCorrelationMatrix(double[] correlation_list, int noOfUnderlying, double[,] HestonParameters)
        {
            // Every cell is set below: the diagonal to 1, the upper triangle by one of three block
            // rules, and the lower triangle by mirroring.
            double[,] correlationMatrix = new double[2 * noOfUnderlying, 2 * noOfUnderlying];
            double[,] tempMatrix = new double[noOfUnderlying, noOfUnderlying];			//creating a temporary matrix to account for zero volatility assets in the basket

            // Index into correlation_list; it advances only on upper-triangle cells, so the list
            // is read in row-major upper order: for n=3 the entries belong to pairs (0,1), (0,2),
            // (1,2). A shorter list throws IndexOutOfRangeException, and extra entries are
            // ignored.
            int temp = 0;

            // First pass builds the n×n pairwise table: 1 on the diagonal, list values above,
            // mirrored values below.
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        tempMatrix[i, j] = 1;
                    }

                    if (j > i)
                    {
                        tempMatrix[i, j] = correlation_list[temp];
                        temp++;
                    }

                    if (j < i)
                    {
                        // Mirroring works because the loop is row-major, so cell (j,i) with j<i
                        // was set in an earlier row.
                        tempMatrix[i, j] = tempMatrix[j, i];
                    }
                }
            }
            // From here noOfUnderlying is the full size 2n; noOfUnderlying / 2.0 is the original
            // n, and the integer division noOfUnderlying / 2 is exact because the size is even.
            noOfUnderlying =2 * noOfUnderlying;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrix[i, j] = 1;
                    }

                    // setting correlation between the two GBMs
                    if (i < noOfUnderlying / 2.0 && j >= (noOfUnderlying / 2.0))
                    {
                        // Cross block (row i<n, column n+k): the correlation of assets i and k
                        // times row i's column-4 value, so for k=i it is just
                        // HestonParameters[i,4]. Example n=2, list [r]: C[0,2]=H[0,4],
                        // C[0,3]=r·H[0,4], C[1,2]=r·H[1,4], C[1,3]=H[1,4].
                        correlationMatrix[i, j] = tempMatrix[i, j - (noOfUnderlying / 2)] * HestonParameters[i, 4];
                    }
                    else if (i >= (noOfUnderlying / 2.0) && j >= (noOfUnderlying / 2.0) && i < j)
                    {
                        // Lower-right block, upper triangle only: the raw pairwise correlation, so
                        // with n=2 C[2,3]=r.
                        correlationMatrix[i, j] = tempMatrix[i - (noOfUnderlying / 2), j - (noOfUnderlying / 2)]; 
                    }
                    else if (i <= (noOfUnderlying / 2.0) && j <= (noOfUnderlying / 2.0) && i < j)
                    {
                        // Although the tests allow i and j equal to n, column n is already taken
                        // by the cross-block branch, so this covers i<j<n; with n=2,
                        // C[0,1]=H[1,4]·H[0,4]·r.
                        correlationMatrix[i, j] = (HestonParameters[j, 4] * HestonParameters[i, 4]) * tempMatrix[i, j];
                    }                    
                    else if (j < i)
                    {
                        // Copies the transposed cell, already set under row-major order, so values
                        // built above the diagonal reach the lower triangle that CholeskyDecomp
                        // reads.
                        correlationMatrix[i, j] = correlationMatrix[j, i];
                    }
                }
            }
            return correlationMatrix;
        }

        #endregion

     

        #region Code Generator ClosedForm

        /// <summary>
        /// Appends one entry to a text file under _logfilePath, creating the folder first if it is
        /// missing. Each entry is wrapped in newlines and stamped with the short date and a 12-hour
        /// "hh" time with six fractional-second digits.
        /// </summary>
        private void writeDebugLog(string text)
        {
            if (!System.IO.Directory.Exists(_logfilePath))
                System.IO.Directory.CreateDirectory(_logfilePath);
            string newline = Environment.NewLine + DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToString("hh:mm:ss.ffffff") + " " + text + Environment.NewLine;
            // In a regular (non-verbatim) string, "\\\\" places two backslash characters between
            // the folder and the file name.
            System.IO.File.AppendAllText(_logfilePath + "\\\\CsharpMonteCarlo_DebugLogUsreID.txt", newline);
        }

        /// <summary>
        /// Joins a fixed template and three user snippets into one C# source and compiles it in
        /// memory. noOfUnderlyings and simulations are numeric strings baked into that source as
        /// literals. The method returns the CompilerResults only when checkUnsafeCode did not flag
        /// the snippets and the compiler reported no errors. Otherwise it returns null after
        /// appending messages to _finalResult, and any exception is logged and rethrown.
        /// </summary>
        private  CompilerResults generateDoubleHestonGMCdllFX(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            try
            {
               
                // Re-creates the olog field on every call, with folder, level and format read from
                // the LOG section of the INI reader; GetDirectoryName keeps only the folder part
                // of ServiceLogPath.
                olog = new Logger("", "generateDoubleHestonGMCdllFX", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                ICodeCompiler ICodeComp = new CSharpCodeProvider().CreateCompiler();
                CompilerParameters parameters = new CompilerParameters();
                parameters.GenerateExecutable = false;
                // Library output loaded in memory rather than an executable; the compiled type is
                // reached through results.CompiledAssembly.
                parameters.GenerateInMemory = true;
                // The template's using directives depend on these references, and the snippets can
                // use only what these assemblies provide.
                parameters.ReferencedAssemblies.Add("System.dll");
                parameters.ReferencedAssemblies.Add("System.Linq.dll");
                parameters.ReferencedAssemblies.Add("mscorlib.dll");
                parameters.ReferencedAssemblies.Add("System.Core.dll");
                parameters.ReferencedAssemblies.Add("System.Collections.dll");
                parameters.CompilerOptions = "/optimize";

                StringBuilder compileExp = new StringBuilder();
                olog.LogInformationMessage("Check for unsafe code start");
                // The check runs on the raw snippets before the generated declarations are
                // prepended, but its result is acted on only after compiling; a flagged source is
                // still compiled yet never returned.
                bool unsafeflag = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);
                olog.LogInformationMessage("Check for unsafe code end");
                

                // Prepends literal declarations of noOfUnderlying and Nsims for the template and
                // snippets. Convert.ToInt32 throws FormatException or OverflowException on
                // non-numeric or too-large text, which lands in the catch below. The reassigned
                // init_Expression is what the error-line counting uses, so these two lines count
                // as part of the init piece.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + Environment.NewLine +
                                    "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + Environment.NewLine + init_Expression;

                // Template head: opens the namespace, the class, the nine-argument method
                // DoubleHestonMonteCarlo and its try block, all left open for later pieces to
                // close. Class fields hold the Box–Muller cache (0 means empty), the current tenor
                // and the ±1 pattern used for antithetic pairs. args0 is the seed, args6 the start
                // day and args7 the last tenor index.
                string preExpression = @" 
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
                           public readonly double twoPi =   2 * System.Math.PI;                                // set value of PI
                           public int startDay = 1;                                                            // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump=false;
                           readonly int[] loopArr = { 1, -1 };
                           public string DoubleHestonMonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7, string args8)
                               {
                                    try
                                        {
                                        
                                          int seed = Convert.ToInt32(args0);
                                          startDay = Convert.ToInt32(args6);
                                          int totalTenor = Convert.ToInt32(args7);

";
                // Pieces must be appended in this order: head, init, post, path, loop closer,
                // payoff, closing, functions. Each piece relies on braces opened by an earlier
                // one, and the error-line mapping below relies on the same order.
                compileExp.AppendLine(preExpression);
                // The init snippet sits inside the try, before the declarations, so whatever it
                // declares is in scope for the rest of the method. dayBasis is used by the
                // template but declared in no template piece, so it must come from this snippet or
                // GMCFunctions.
                compileExp.AppendLine(init_Expression);

                // Parses comma-separated spots (args1), rates (args2), dividend yields (args3),
                // correlations (args5) and ten parameters per underlying from args8 (entry
                // 10·i+j); args4 is not read. Builds the correlation matrix and its factor through
                // getHestonCorrelationMatrix and CholeskyDecomp, which the template itself does
                // not define. It then opens the simulation and tenor loops without closing them.
                // Seed 0 draws a random seed; any other seed is made positive, and the uniform
                // stream uses seed+2.
                string postExpression = @"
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
                double[,,] spot_simTree = new double[noOfUnderlying, Nsims, totalTenor + 1];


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
                double[] epsilon_arr = new double[3 * noOfUnderlying];//changed by sam                                        // to hold values of epsilon for randomnumbers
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

                // Each tenor step draws 3n normals by Box–Muller (each second draw comes from the
                // cache), correlates them through LowerMat, and draws one uniform per asset. When
                // loop is −1 (odd-numbered simulations) nothing new is drawn. The previous
                // simulation's normals are negated and u becomes 1−u, so u=0.3 gives
                // (0.3−0.5)·−1+0.5=0.7. StockAndVarianceEachTimeStep then advances each asset with
                // normals iSpot and n+iSpot.
                compileExp.AppendLine(postExpression);
                // The path snippet runs inside the tenor loop once per time step, after every
                // asset has been advanced, with tenor, spot_sim and spot_simTree in scope.
                compileExp.AppendLine(path_Expression);
                // Holds only commented-out diagnostics and the brace that closes the tenor loop,
                // so the payoff snippet runs once per simulation after the last step; these lines
                // are not counted as their own piece in the error mapping.
                compileExp.AppendLine(@"                     
                       
                 
                        //System.IO.File.AppendAllText(""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", tenor.ToString() +""*"" + spot_sim[0].ToString() + "","");
                                    
                                                               
                                //PAYOFF Expression  
}
");
                // The payoff snippet must leave its result in premium; the template never resets
                // premium between simulations, so a value that is not reassigned carries over.
                compileExp.AppendLine(payoff_Expression);

                // Adds premium to totalPayoff, closes the simulation loop and returns the mean
                // totalPayoff/Nsims as text; Nsims = 0 gives "NaN" through double division.
                // Runtime exceptions come back as text starting with "ERROR :" instead of being
                // thrown, so callers must inspect the string.
                string closingExpression = @"      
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

                compileExp.AppendLine(closingExpression);
                // GMCFunctions must supply the helper members the template calls but does not
                // define; the appended braces then close the class and namespace opened in the
                // head.
                string functions = GMCFunctions;
                functions += @"
                        } // end of class
           } // end of namespace";
                compileExp.AppendLine(functions);

                // Compiles whether or not the snippets were flagged; the flag is examined only
                // after this.
                CompilerResults results = ICodeComp.CompileAssemblyFromSource(parameters, compileExp.ToString());
                // With compilerLog set, the full generated source is written to both the debug
                // file and olog, which lets compiler line numbers be matched to the text.
                if (compilerLog)
                {
                    writeDebugLog("#################################################################");
                    writeDebugLog("####################### COMPILER LOG ###########################");
                    writeDebugLog(compileExp.ToString());
                    writeDebugLog("#################################################################");
                }
                
               if  (compilerLog){
                    olog.LogInformationMessage("#################################################################");
                   olog.LogInformationMessage("####################### COMPILER LOG ###########################");
                   olog.LogInformationMessage(compileExp.ToString());
                   olog.LogInformationMessage("#################################################################");
               }

                // Flagged snippets take the else branch: the compiled results are discarded and
                // null is returned.
                if (!unsafeflag)
                {
                    // Every error is reported before null is returned, not only the first.
                    if (results.Errors.HasErrors)
                    {
                        foreach (CompilerError CompErr in results.Errors)
                        {
                            string error = "";

                            // Each error is placed by where its line falls in the cumulative line
                            // counts of the pieces, in append order. The init range marks an init
                            // error, and the range spanning post and path marks a path error. Any
                            // other line, including one in the head or after the path, is reported
                            // as a payoff error.
                            if (CompErr.Line > CountLinesInString(preExpression) && CompErr.Line <= CountLinesInString(preExpression) + CountLinesInString(init_Expression))
                            {
                                // Init Expression Error
                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (CompErr.Line - CountLinesInString(preExpression) - 4).ToString() + " ------------------------------------ \n\n");
                                // Reported line is the compiler line minus the head's line count
                                // minus a fixed 4.
                                error = DateTime.Now.ToString() + "\tInit Expression\tLine number " + (CompErr.Line - CountLinesInString(preExpression) - 4).ToString() + ", Error Number: " +
                                    CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                                olog.LogInformationMessage("\t----------------------------------ERROR in Init Expression at line number " + (CompErr.Line - CountLinesInString(preExpression) - 4).ToString() + " ------------------------------------ \n\n");
                                olog.LogInformationMessage(DateTime.Now.ToString() + "\tInit Expression\tLine number " + (CompErr.Line - CountLinesInString(preExpression) - 4).ToString() + ", Error Number: " +
                                   CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine);
                            }
                            else if (CompErr.Line > CountLinesInString(preExpression) + CountLinesInString(init_Expression) && CompErr.Line <= CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression) + CountLinesInString(path_Expression))
                            {
                                // Path Expression Error
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression))).ToString() + " ------------------------------------- \n\n");
                                // Path line number is counted from the end of the post piece.
                                error = DateTime.Now.ToString() + "\tPath Expression\tLine number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression))).ToString() + ", Error Number: " +
                                    CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                                olog.LogInformationMessage("\t----------------------------------ERROR in Path Expression at line number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression))).ToString() + " ------------------------------------- \n\n");
                                olog.LogInformationMessage(DateTime.Now.ToString() + "\tPath Expression\tLine number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression))).ToString() + ", Error Number: " +
                                   CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine);
                            }
                            else
                            {
                                // Payoff Expression Error
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression) + CountLinesInString(path_Expression) + CountLinesInString(closingExpression) + 1)).ToString() + " ------------------------------------- \n\n");
                                // Payoff line number subtracts the counts of every piece through
                                // closingExpression plus one.
                                error = DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression) + CountLinesInString(path_Expression) + CountLinesInString(closingExpression) + 1)).ToString() + ", Error Number: " +
                                    CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                                olog.LogInformationMessage("\t---------------------------------ERROR in Payoff Expression at line number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression) + CountLinesInString(path_Expression) + CountLinesInString(closingExpression) + 1)).ToString() + " ------------------------------------- \n\n");
                                olog.LogInformationMessage(DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (CompErr.Line - (CountLinesInString(preExpression) + CountLinesInString(init_Expression) + CountLinesInString(postExpression) + CountLinesInString(path_Expression) + CountLinesInString(closingExpression) + 1)).ToString() + ", Error Number: " +
                                   CompErr.ErrorNumber + ", '" + CompErr.ErrorText + ";" + Environment.NewLine + Environment.NewLine);
                            } 

                            // Errors accumulate in _finalResult, which this method only appends
                            // to, and each is also appended to a separate error log file.
                            _finalResult = _finalResult +"\n\n ERROR " + error;
                            System.IO.File.AppendAllText(_logfilePath + "\\\\CsharpMonteCarlo_ErrorLogUser12.txt", error);
                        }

                        // Null tells the caller compilation failed; details are in _finalResult
                        // and the logs.
                        return null;
                    }
                    else 
                    {

                        // Only reached with no flag and no compile errors, so results can be used
                        // by the caller.
                        writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        olog.LogInformationMessage("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        return results;
                    }
                }
                else
                {
                    // The unsafe marker is added to _finalResult with a timestamp; no compiler
                    // errors are reported in this case.
                    _finalResult = _finalResult + "\n\n  ERROR " + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                    olog.LogInformationMessage(DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");

                    return null;

                }

            }
            catch (Exception ex)
            {
                // Stack trace and message go to both the debug file and olog before the same
                // exception object is rethrown to the caller.
                writeDebugLog(ex.StackTrace);
                writeDebugLog(ex.Message);
                olog.LogInformationMessage(ex.StackTrace);
                olog.LogInformationMessage(ex.Message);
                throw ex;


            }

        }
       
        #endregion

    }
}

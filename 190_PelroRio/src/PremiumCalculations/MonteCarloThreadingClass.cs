/*
 * Prices scripted payoffs by Monte Carlo. Each method compiles the init, path and payoff
 * expressions into an in-memory assembly, gives one argument set per run to a MonteCarloThreads or
 * MonteCarloThreadsDupire worker on the thread pool, waits on one ManualResetEvent per run, and
 * then reads each worker's _premium. Two Newton-Raphson solvers search for the value of a named
 * script variable that reproduces a target premium: one uses a flat or interpolated volatility
 * string, the other a three-dimensional local-vol surface. The remaining methods either price once
 * on a surface or bump spot or the surface per underlying and return comma-separated
 * sensitivities. Results and error text pass through the shared _finalResult field, which success
 * overwrites and several failure paths append to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using System.Numerics;
using PelroRio.NDLib.Core.Com;

    public partial class MonteCarloThreadingClass
    {
        /// <summary>
        /// Searches for the value of varName in initExpression whose Monte Carlo premium equals
        /// targetPremium, using a forward-difference Newton step capped at 0.1% of spot. It returns
        /// that value as a string, "0" on most failures, or an error banner when an input is blank.
        /// </summary>
        public string BackSolveUsingNewtonRaphson(string initExpression, string pathExpression, string payoffExpression,
                                             string correlationString, string riskFreeRateString,
                                             string divYieldString, string spotList, string volatility,
                                             string hardTenor, string basketSize, string solveFor, string targetPremium,
                                             string varName, string flatVolYN, string assetList, string solveForRoot, int iterations, int numsim)
        {

            // oPos holds the point priced on the current pass; root carries it from one pass to
            // the next.
            double oPos = 0.0;
            double vPos = 0.0;
            double target = 0.0;
            string dllFirstName = string.Empty;

            int i = 0;

            double root = 0.0;

            // h starts at 10 but is replaced by 0.0001 × spot before the loop begins.
            double h = 10.0;
            double delta = 0.0;
            double tempTarget = 0.0;
            // maxCalls is the target premium. It and basketSize are parsed outside the try, so a
            // non-numeric value throws to the caller instead of producing "0".
            double maxCalls = Convert.ToDouble(targetPremium);

            int Basketsize = Convert.ToInt32(basketSize);
            string Vup = "";
            string Vlow = "";
            string Vmidd = "";

            // A non-numeric solveForRoot falls back to 100.
            if (!double.TryParse(solveForRoot, out tempTarget))
            {
                oLog.LogDebugMessage("Unable to parse root, setting as default 100");
                tempTarget = 100;
            }

            PelroRio.Service.PremiumCalculations.PremiumCalculations oPremCalc = new PelroRio.Service.PremiumCalculations.PremiumCalculations();

            Vup = volatility;
            Vlow = volatility;
            Vmidd = volatility;

            try
            {
                writeDebugLog("SOLVE FOR USING NEWTON RAPHSON CALLED");

                // For a strike solve, all three vol strings take one value interpolated at the
                // "100" point for hardTenor and assetList, so every pass prices with the same
                // volatility.
                if (solveFor.ToUpper() == "STRIKE")
                {
                    Vup = oPremCalc.GetVolInterpolatedString3Point(hardTenor, "100", assetList);
                    Vlow = Vup;
                    Vmidd = Vup;



                    writeDebugLog("SOLVE FOR " + varName);
                    writeDebugLog("SPOT " + spotList);
                    writeDebugLog("Vol " + volatility);
                    writeDebugLog("Correlation " + correlationString);
                    writeDebugLog("Tenor" + hardTenor);
                    writeDebugLog("Risk free rate " + riskFreeRateString);
                    writeDebugLog("Div yield" + divYieldString);
                    writeDebugLog("Var name" + varName);
                    writeDebugLog("Vol Upper" + Vup);
                    writeDebugLog("Vol Lower" + Vlow);
                    writeDebugLog("Vol Mid" + Vmidd);
                }
                else
                {
                    // Any other solve forces flatVolYN to "Y" and keeps the caller's volatility
                    // string.
                    flatVolYN = "Y";
                    writeDebugLog("SOLVE FOR " + varName);
                    writeDebugLog("SPOT " + spotList);
                    writeDebugLog("Vol " + volatility);
                    writeDebugLog("Correlation " + correlationString);
                    writeDebugLog("Tenor" + hardTenor);
                    writeDebugLog("Risk free rate " + riskFreeRateString);
                    writeDebugLog("Div yield " + divYieldString);
                    writeDebugLog("Var name " + varName);
                    writeDebugLog("Vol Upper " + Vup);
                    writeDebugLog("Vol Lower " + Vlow);
                    writeDebugLog("Vol Mid " + Vmidd);

                }
                if (flatVolYN.Equals(string.Empty))
                {
                    flatVolYN = "Y";
                }

                root = tempTarget;
                // Each pass runs two simulations: the bumped point and the current point.
                int numThreads = 2;
                double[] premiums = new double[numThreads];
                ManualResetEvent[] doneEvents = new ManualResetEvent[numThreads];
                MonteCarloThreads[] threads = new MonteCarloThreads[numThreads];


                dllFirstName = "i_" + varName;

                string initExpressionStrike = initExpression;


                // The regex turns the variable's numeric assignment into an assignment from a
                // parameter named i_<varName>. The extra ",double i_<varName>" argument given to
                // generateDLLVersion5 declares that parameter, so the assembly is compiled once
                // and each run supplies the value through _dynamicVars. Example with varName
                // Strike: "Strike = 95.5;" becomes "Strike = i_Strike;;", while "Strike = 100;"
                // becomes "Strike = i_Strike;" because the unescaped dot swallows the semicolon.
                // The pattern needs a space before "=". Without a match the text is unchanged and
                // the loop returns "0".
                initExpressionStrike = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*",
                                     varName + " = " + dllFirstName + ";");

                CompilerResults Dll = generateDLLVersion5(basketSize, numsim.ToString(), initExpressionStrike, pathExpression, payoffExpression, ",double " + dllFirstName);
                    double aPos0 = 0;
                    double aPos1 = 0;

                     // spotList is read here as a single number, so a comma-separated basket list
                     // throws and the catch returns "0". Example: spot 100 gives h = 0.01 and a
                     // starting root of 100. The search therefore starts at spot, subject to the
                     // band adjustment below, rather than at solveForRoot.
                     h = 0.0001 * Convert.ToDouble(spotList);
                    root = Convert.ToDouble(spotList);

                double lowercheck = 0;
                double uppercheck = 0;
                double pivotcheck = 0;
                int pos, posComma;

                // For these three variables, the current LowerStrike, Pivot and UpperStrike
                // literals are read back from initExpression. The offsets 14 and 8 are the name
                // length plus " = ", so the text must read exactly like "LowerStrike = 90;". A
                // missing name makes IndexOf return -1, the following IndexOf throws, and the
                // method ends with "0".
                if (varName == "LowerStrike" || varName == "Pivot" || varName == "UpperStrike")
                {
                    pos = initExpression.IndexOf("LowerStrike");
                    posComma = initExpression.IndexOf(";", pos);
                    lowercheck = Convert.ToDouble(initExpression.Substring(pos + 14, posComma - pos - 14));

                    pos = initExpression.IndexOf("Pivot");
                    posComma = initExpression.IndexOf(";", pos);
                    pivotcheck = Convert.ToDouble(initExpression.Substring(pos + 8, posComma - pos - 8));

                    pos = initExpression.IndexOf("UpperStrike");
                    posComma = initExpression.IndexOf(";", pos);
                    uppercheck = Convert.ToDouble(initExpression.Substring(pos + 14, posComma - pos - 14));


                    // A start below the lower strike is moved inside the band. UpperStrike mirrors
                    // the lower strike about the pivot, and Pivot takes the midpoint. Example:
                    // lower 90, pivot 100 and upper 120 give UpperStrike 110 or Pivot 105.
                    if (root < lowercheck)
                    {

                        if (varName.Equals("UpperStrike") == true)
                        {

                            root = 2 * pivotcheck - lowercheck;
                        }
                        if (varName.Equals("Pivot") == true)
                        {
                            root = (uppercheck + lowercheck) / 2;
                        }
                    }

                    // Symmetrically, a start above the upper strike gives LowerStrike = 2 × pivot
                    // − upper (80 with the numbers above), or Pivot at the midpoint.
                    if (root > uppercheck)
                    {
                        if (varName.Equals("LowerStrike") == true)
                        {

                            root = 2 * pivotcheck - uppercheck;
                        }
                        if (varName.Equals("Pivot") == true)
                        {
                            root = (uppercheck + lowercheck) / 2;
                        }

                    }
                }
                // The iterations argument is overridden here, so the loop makes at most 401
                // passes.
                iterations = 400;

                do
                {

                    i = i + 1;
                    oPos = root;
                    writeDebugLog("Iteration " + i.ToString());

                    // The substitution, blank-input and null-assembly checks depend only on
                    // inputs, so in effect they can only stop the first pass.
                    if (initExpressionStrike.Equals(initExpression))
                    {
                        writeDebugLog("Unable to find correct var name");
                        return "0";
                    }

                    // A blank input returns an error banner rather than "0" and overwrites
                    // _finalResult with it.
                    if (checkIsBlank(new String[] { spotList, riskFreeRateString, volatility, divYieldString, hardTenor, basketSize, correlationString, numsim.ToString(), solveFor, assetList, solveForRoot }))
                    {

                        writeDebugLog("Blank Values Passed Please check inputs :  ");
                        writeDebugLog("spotList : " + spotList);
                        writeDebugLog("riskFreeRateString : " + riskFreeRateString);
                        writeDebugLog("divYieldString : " + divYieldString);
                        writeDebugLog("volatility : " + volatility);
                        writeDebugLog("hardTenor : " + hardTenor);
                        writeDebugLog("basketSize : " + basketSize);
                        writeDebugLog("correlationString : " + correlationString);
                        writeDebugLog("numsim : " + numsim.ToString());
                        writeDebugLog("solveFor : " + solveFor);
                        writeDebugLog("assetList : " + assetList);
                        writeDebugLog("solveForRoot : " + solveForRoot);
                        _finalResult = "\n\n ERROR " + Environment.NewLine +
                        "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                        return _finalResult;
                    }
                    writeDebugLog("Vol Upper " + Vup);
                    writeDebugLog("Vol Lower " + Vlow);
                    writeDebugLog("Vol Mid " + Vmidd);

                    if (Dll == null)
                    {
                        writeDebugLog("DLL NOT GENERATED ");
                        return "0";
                    }


                    // Both queued runs share the same spot, rates, correlation, tenor and the
                    // class-wide randomNums array, so their premiums differ only in the value
                    // passed for the variable.
                    threadArgs[] args = new threadArgs[3];

                    for (int m = 0; m < 3; m++)
                    {
                        args[m]._initialSpot = spotList;
                        args[m]._hashStr = "1"; ;
                        args[m]._rate = riskFreeRateString;
                        args[m]._dividendYield = divYieldString;
                        args[m]._correlation = correlationString;
                        args[m]._startDay = "1";
                        args[m]._totalTenor = hardTenor;
                        args[m]._randomNums = MonteCarloThreadingClass.randomNums;
                    }

                    // Non-strike solves price with the caller's volatility; strike solves use the
                    // interpolated string from above.
                    if (solveFor.ToUpper() != "STRIKE")
                    {
                        args[0]._volatility = volatility;
                        args[1]._volatility = volatility;
                        args[2]._volatility = volatility;
                    }
                    else
                    {
                        args[0]._volatility = Vmidd;
                        args[1]._volatility = Vmidd;
                        args[2]._volatility = Vmidd;
                    }
                    writeDebugLog("Strike  - " + (oPos + h) + " Vol Upper " + Vup);
                    writeDebugLog("Strike  - " + (oPos - h) + " Vol Lower " + Vlow);
                    writeDebugLog("Strike  - " + (oPos) + " Vol Mid " + Vmidd);
                    // Run 0 prices at oPos + h and run 1 at oPos, each with its own done event.
                    doneEvents[0] = new ManualResetEvent(false);

                    threads[0] = new MonteCarloThreads(Dll, doneEvents[0]);
                    args[0]._dynamicVars = new double[1];
                    args[0]._dynamicVars[0] = oPos + h;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(threads[0].ThreadPoolCallback), args[0]);

                    doneEvents[1] = new ManualResetEvent(false);
                    threads[1] = new MonteCarloThreads(Dll, doneEvents[1]);


                    args[1]._dynamicVars = new double[1];
                    args[1]._dynamicVars[0] = oPos;


                    ThreadPool.QueueUserWorkItem(new WaitCallback(threads[1].ThreadPoolCallback), args[1]);
                    // Blocks until both workers signal, so _premium is read only after each run
                    // has finished.
                    foreach (var cue in doneEvents) cue.WaitOne();

                    for (int a = 0; a < numThreads; a++)
                    {
                        // A _premium that does not convert to a double throws into the catch,
                        // which returns "0".
                        premiums[a] = Convert.ToDouble(threads[a]._premium);
                    }

                    // aPos1 is the bumped premium and aPos0 the premium at the current point.
                    aPos1 = Convert.ToDouble(premiums[0]);
                    aPos0 = Convert.ToDouble(premiums[1]);

                    writeDebugLog("Premium Upper " + aPos1.ToString());
                    writeDebugLog("Premium Lower " + aPos0.ToString());

                    writeDebugLog("Premium Mid " + vPos.ToString());

                    // This is the Newton step from the forward-difference slope (aPos1 − aPos0)/h.
                    // Example: spot 100, h 0.01, premiums 5.02 and 5.00, target 6 give slope 2 and
                    // delta 0.5.
                    delta = ((maxCalls - aPos0) / ((aPos1 - aPos0) / h));

                    // A near-flat premium returns the current point. This test also catches the
                    // infinite or NaN delta computed above when the two premiums are equal.
                    if (Math.Abs(aPos1 - aPos0) < 0.000001)
                    {
                        writeDebugLog("h_check " + delta.ToString() + " Root (updated value) " + oPos.ToString());
                        return oPos.ToString();
                    }

                    // A zero step means the current premium already equals the target.
                    if (delta == 0)
                    {
                        writeDebugLog("h_check " + delta.ToString() + " Root (updated value) " + oPos.ToString());
                        return oPos.ToString();
                    }



                    // Steps larger than 0.1% of spot are clamped to exactly 0.1% with the same
                    // sign. In the example above, 0.5 becomes 0.1.
                    if (Math.Abs(delta) > 0.001 * Convert.ToDouble(spotList))
                    {
                        delta = Convert.ToDouble(spotList) * delta / (Math.Abs(delta)) / 1000;
                    }

                    oPos = oPos + delta;

                    writeDebugLog("h_check " + delta.ToString() + " Root (updated value) " + oPos.ToString());
                    writeDebugLog("Delta " + target.ToString());
                    writeDebugLog("new root  " + root.ToString());
                    if (Double.IsInfinity(target) || Double.IsNaN(target) || Double.IsNegativeInfinity(target) || Double.IsPositiveInfinity(target))
                    {
                        writeDebugLog("Unable to backsolve");
                        return "0";
                    }

                    // root carries the new point into the next pass. The loop repeats while the
                    // step exceeds 0.001% of spot (0.001 for spot 100) and the pass count is still
                    // within 400.
                    root = oPos;

                } while ((Math.Abs(delta) > 0.00001 * Convert.ToDouble(spotList)) && (i <= iterations));



                if (i >= iterations)
                {
                    writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                }

                // Undoes the last step, so the returned value is the point actually priced on the
                // final pass rather than the untested next one.
                root = oPos - delta;
                writeDebugLog("BACK SOLVE COMPLETED OUTPUT is : " + root.ToString());
                return root.ToString();
            }
            catch (Exception e)
            {
                // Any exception inside the try, including parse failures, is logged with its stack
                // trace and returned as "0".
                writeDebugLog("BACK SOLVE FAILED  ");
                writeDebugLog("REASON " + e.Message);
                writeDebugLog("REASON " + e.StackTrace);
                return "0";
            }
        }

        /// <summary>
        /// Prices once on a local-vol surface. It compiles with generateDLLForDupire, calls
        /// MonteCarloNamespace.MonteCarloClass.MonteCarlo by reflection on the calling thread, and
        /// returns the premium text or accumulated error text from _finalResult.
        /// </summary>
        public string getPremiumUsingDupire(string seeded, string initialSpot, string startDay, string rate,
                                            string dividendYield, string totalTenor, string noOfUnderlyings,
                                             string correlation, string simulations, string init_Expression, string path_Expression,
                                              string payoff_Expression, double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {

            try
            {
                string sSeed;
                double premium;
                var up = seeded.ToUpper();
                // A seeded run ("TRUE", "YES" or "Y" in any case) passes startDay as the seed
                // text; otherwise the seed is "0".
                if (up == "TRUE" || up == "YES" || up == "Y")
                {
                    sSeed = startDay.ToString();
                }
                else
                {
                    sSeed = "0";
                }
                int Basketsize = Convert.ToInt32(noOfUnderlyings);
                string resultString = string.Empty;

                writeDebugLog("\t---------------------------------- DUPIRE MONTE CARLO INITIATED ------------------------------------");
                writeDebugLog("\t----------------------------------  Data size Rows " + rowSize.ToString() + " Colsize " + colSize.ToString() + " ---------------------------------- ");
                writeDebugLog("\t---------------------------------- INIT EXPRESSION ------------------------------------");
                writeDebugLog(init_Expression);
                writeDebugLog("\t------------------------------------ PATH EXPRESSION ------------------------------------");
                writeDebugLog(path_Expression);
                writeDebugLog("\t------------------------------------ PAYOFF EXPRESSION ------------------------------------");
                writeDebugLog(payoff_Expression);


                CompilerResults Dll = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);



                writeDebugLog("Dupire MonteCarlo Start");


                // Array.Clone of a double array copies the values, so the compiled code works on
                // its own surface and cannot alter the caller's array through it.
                double[,,] volsurfClone = volsurf.Clone() as double[,,];

                if (Dll != null)
                {
                    // The generated type and method are looked up by name, so these strings must
                    // match the class and method the generator emits.
                    var myInst = Dll.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");

                    var myMethodInfo = myInst.GetType().GetMethod("MonteCarlo");


                    // The nine arguments are positional and must follow the MonteCarlo parameter
                    // order; the fifth slot is passed as an empty string.
                    var Params = new object[] { sSeed, initialSpot, rate, dividendYield, "", correlation, startDay, totalTenor, volsurfClone };


                    if (compilerLog == true)
                    {
                        writeDebugLog(" Params : ");
                        writeDebugLog("Seed " + sSeed);
                        writeDebugLog("Spot List " + initialSpot);
                        writeDebugLog("Rate List " + rate);
                        writeDebugLog("Div List " + dividendYield);
                        writeDebugLog("Correlation " + correlation);
                        writeDebugLog("Start Day" + startDay);
                        writeDebugLog("Tenor " + totalTenor);
                    }

                    // Invoke runs the whole simulation synchronously; a null return would throw
                    // from ToString into the catch.
                    resultString = myMethodInfo.Invoke(myInst, Params).ToString();

                    writeDebugLog("Premium:" + resultString);


                    // Only a numeric result replaces _finalResult. Anything else is appended,
                    // together with the raw result, to whatever _finalResult already held.
                    if (Double.TryParse(resultString, out premium))
                    {
                        writeDebugLog(" Premium:" + resultString);
                        _finalResult = resultString;
                    }
                    else
                    {
                        writeDebugLog("\t---------------------------------- DUPIRE MONTE CARLO FAILED Error in Pricing ------------------------------------ " +
                            "\n\n" + Environment.NewLine + _finalResult);

                        _finalResult += Environment.NewLine + "ERROR " + "\t----------------------------------DUPIRE MONTE CARLO FAILED Error in Pricing ------------------------------------ " +
                            "\n\n" + Environment.NewLine;

                        _finalResult = _finalResult + Environment.NewLine + resultString + Environment.NewLine;

                    }
                }
                else
                {
                    // A failed compile appends its banner to _finalResult rather than replacing
                    // it.
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated------------------------------------" +
                        " \n\n\t------------------------------------------ Error in Code --------------------------------------------" + " \n\n");

                    _finalResult = _finalResult + Environment.NewLine + "\n\n ERROR " + Environment.NewLine +
                        "\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated------------------------------------ "
                        + " \n\n\n\n ERROR " + Environment.NewLine +
                        "\t------------------------------------------ Error in Code --------------------------------------------" + " \n\n" + Environment.NewLine;
                }
                return _finalResult;
            }
            catch (Exception e)
            {


                // Exceptions are appended to a per-user text file in the process working directory
                // and to _finalResult, which is then returned.
                string sMessage = "\n" + DateTime.Now.ToString() + "\t" + e.ToString() + "\n\n";

                System.IO.File.AppendAllText("CsharpDUPIREMonteCarlo_ErrorLog" + _userID + ".txt", sMessage);
                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToString() + " " + e.ToString() + "\n";

                return _finalResult;
            }
        }

        /// <summary>
        /// Runs a Newton-Raphson back-solve on a local-vol surface. Each pass writes the literal
        /// values oPos + h, oPos − h and oPos into three copies of initExpression, then compiles
        /// and prices all three in parallel. It steps with a central-difference slope until the mid
        /// premium is within 0.001 of the target or the pass limit is reached.
        /// </summary>
        public string SolveforUsingNewtonRaphsonDupire(string initExpression, string pathExpression, string payoffExpression,
                                              string correlationString, string riskFreeRateString,
                                              string divYieldString, string spotList,
                                              string hardTenor, string basketSize, string solveFor, string targetPremium,
                                              string varName, string assetList, string solveForRoot,
                                              int iterations, int numsim, double[,,] volsurf, int colSize, int rowSize)
        {

            double oPos = 0.0;
            double p1 = 0.0;
            double p2 = 0.0;
            double p3 = 0.0;

            string dllFirstName = string.Empty;
            string dllFirstName1 = string.Empty;
            string dllsecondName = string.Empty;

            int i = 0;

            double root = 0.0;

            // h is a fixed absolute bump of 10 in the variable's own units; hForDupire is the
            // tolerance on the premium.
            double h = 10.0;
            double hForDupire = 0.001;
            double delta = 0.0;
            double tempTarget = 0.0;
            double maxCalls = Convert.ToDouble(targetPremium);

            int Basketsize = Convert.ToInt32(basketSize);

            // solveForRoot is the starting value; a non-numeric value starts the search from 100.
            if (!double.TryParse(solveForRoot, out tempTarget))
            {
                tempTarget = 100;
            }

            PelroRio.Service.PremiumCalculations.PremiumCalculations oPremCalc = new PelroRio.Service.PremiumCalculations.PremiumCalculations();


            try
            {
                writeDebugLog("SOLVE FOR USING NEWTON RAPHSON DUPIRE CALLED");
                // Both branches only log, so solveFor does not otherwise change the calculation.
                if (solveFor.ToUpper() == "STRIKE")
                {
                    writeDebugLog("SOLVE FOR " + varName);
                    writeDebugLog("SPOT " + spotList);
                    writeDebugLog("Correlation " + correlationString);
                    writeDebugLog("Tenor" + hardTenor);
                    writeDebugLog("Risk free rate " + riskFreeRateString);
                    writeDebugLog("Div yield" + divYieldString);
                    writeDebugLog("Var name" + varName);


                }
                else
                {
                    writeDebugLog("SOLVE FOR " + varName);
                    writeDebugLog("SPOT " + spotList);
                    writeDebugLog("Correlation " + correlationString);
                    writeDebugLog("Tenor" + hardTenor);
                    writeDebugLog("Risk free rate " + riskFreeRateString);
                    writeDebugLog("Div yield " + divYieldString);
                    writeDebugLog("Var name " + varName);

                }

                root = tempTarget;
                // Three runs per pass: index 0 is upper, 1 lower and 2 mid.
                int numThreads = 3;
                double[] premiums = new double[numThreads];
                ManualResetEvent[] doneEvents = new ManualResetEvent[numThreads];
                MonteCarloThreadsDupire[] threads = new MonteCarloThreadsDupire[numThreads];
                do
                {
                    i = i + 1;
                    oPos = root;
                    writeDebugLog("Iteration " + i.ToString());
                    dllFirstName = initExpression;
                    dllFirstName1 = initExpression;

                    // This uses the same pattern as the flat solver, but writes the value as a
                    // literal, so a fresh assembly is compiled for each of the three runs on every
                    // pass. Example: oPos 100 gives "Strike = 110;", "Strike = 90;" and "Strike =
                    // 100;".
                    dllFirstName = System.Text.RegularExpressions.Regex.Replace(dllFirstName, varName + " = *[0-9]*.[0-9]*",
                                         varName + " = " + (oPos + h).ToString() + ";");

                    dllFirstName1 = System.Text.RegularExpressions.Regex.Replace(dllFirstName1, varName + " = *[0-9]*.[0-9]*",
                                         varName + " = " + (oPos - h).ToString() + ";");
                    dllsecondName = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*",
                                         varName + " = " + oPos.ToString() + ";");

                    // If the pattern finds no assignment, all three texts equal initExpression, so
                    // any two being equal is treated as an unknown variable name.
                    if (dllFirstName == dllFirstName1 || dllFirstName1 == dllsecondName || dllFirstName == dllsecondName)
                    {
                        writeDebugLog("Unable to find correct var name");
                        return "0";

                    }
                    else
                    {


                        CompilerResults Dll = generateDLLForDupire(basketSize, numsim.ToString(), dllFirstName, pathExpression, payoffExpression, colSize, rowSize, "EQ");
                        CompilerResults Dll1 = generateDLLForDupire(basketSize, numsim.ToString(), dllFirstName1, pathExpression, payoffExpression, colSize, rowSize, "EQ");
                        CompilerResults Dll2 = generateDLLForDupire(basketSize, numsim.ToString(), dllsecondName, pathExpression, payoffExpression, colSize, rowSize, "EQ");


                        if (Dll == null || Dll2 == null || Dll1 == null)
                        {
                            writeDebugLog("DLL NOT GENERATED ");
                            return "0";
                        }

                        threadArgsDupire[] args = new threadArgsDupire[3];

                        for (int n = 0; n < numThreads; n++)
                        {

                            // Each run gets its own copy of the surface, so the three workers
                            // never share one array. Seed text and start day are fixed at "1" for
                            // all runs.
                            double[,,] volsurfClone = volsurf.Clone() as double[,,];
                            args[n]._initialSpot = spotList;
                            args[n]._hashStr = "1"; ;
                            args[n]._rate = riskFreeRateString;
                            args[n]._dividendYield = divYieldString;
                            args[n]._correlation = correlationString;
                            args[n]._startDay = "1";
                            args[n]._totalTenor = hardTenor;
                            args[n]._volsurf = volsurfClone;
                        }

                        doneEvents[0] = new ManualResetEvent(false);
                        threads[0] = new MonteCarloThreadsDupire(Dll, doneEvents[0]);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(threads[0].ThreadPoolCallback), args[0]);



                        doneEvents[1] = new ManualResetEvent(false);
                        threads[1] = new MonteCarloThreadsDupire(Dll1, doneEvents[1]);

                        ThreadPool.QueueUserWorkItem(new WaitCallback(threads[1].ThreadPoolCallback), args[1]);


                        doneEvents[2] = new ManualResetEvent(false);
                        threads[2] = new MonteCarloThreadsDupire(Dll2, doneEvents[2]);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(threads[2].ThreadPoolCallback), args[2]);


                        // Waits for all three workers before any premium is read.
                        foreach (var cue in doneEvents) cue.WaitOne();

                        for (int a = 0; a < numThreads; a++)
                        {
                            // A _premium that does not convert to a double throws into the catch,
                            // which returns "0".
                            premiums[a] = Convert.ToDouble(threads[a]._premium);
                        }

                        p1 = Convert.ToDouble(premiums[0]);
                        p2 = Convert.ToDouble(premiums[1]);
                        p3 = Convert.ToDouble(premiums[2]);

                        writeDebugLog("Premium Upper " + p1.ToString());
                        writeDebugLog("Premium Lower " + p2.ToString());
                        writeDebugLog("Premium Mid " + p3.ToString());

                        // Any non-finite premium stops the solve with the text "Unable to
                        // backsolve" rather than "0".
                        if (Double.IsInfinity(p1) || Double.IsNaN(p1) || Double.IsNegativeInfinity(p1) || Double.IsPositiveInfinity(p1))
                        {
                            writeDebugLog("Unable to backsolve Upper Premium is Infinity");
                            return "Unable to backsolve";
                        }

                        if (Double.IsInfinity(p2) || Double.IsNaN(p2) || Double.IsNegativeInfinity(p2) || Double.IsPositiveInfinity(p2))
                        {
                            writeDebugLog("Unable to backsolve Lower Premium is Infinity");
                            return "Unable to backsolve";
                        }

                        if (Double.IsInfinity(p3) || Double.IsNaN(p3) || Double.IsNegativeInfinity(p3) || Double.IsPositiveInfinity(p3))
                        {
                            writeDebugLog("Unable to backsolve Mid Premium is Infinity");
                            return "Unable to backsolve";
                        }


                        // Central-difference slope over 2h. Example: upper 6, lower 4 and h 10
                        // give slope 0.1; mid 5.2 and target 5 then give root = 100 − 0.2/0.1 =
                        // 98.
                        delta = (p1 - p2) / (2 * h);


                        // A zero slope cannot produce a step, so the solve stops here.
                        if (delta != 0)
                        {
                            root = oPos - (p3 - maxCalls) / delta;
                        }
                        else
                        {
                            writeDebugLog("Unable to backsolve Delta is zero");
                            return "Unable to backsolve";
                        }

                        writeDebugLog("Delta " + delta.ToString());
                        writeDebugLog("new root  " + root.ToString());
                        if (Double.IsInfinity(delta) || Double.IsNaN(delta) || Double.IsNegativeInfinity(delta) || Double.IsPositiveInfinity(delta))
                        {
                            writeDebugLog("Unable to backsolve Delta is zero");
                            return "Unable to backsolve";
                        }
                        if (Double.IsInfinity(root) || Double.IsNaN(root) || Double.IsNegativeInfinity(root) || Double.IsPositiveInfinity(root))
                        {
                            writeDebugLog("Unable to backsolve TempTarget is zero");
                            return "Unable to backsolve";
                        }
                    }
                } while ((Math.Abs(p3 - maxCalls) > hForDupire) && (i <= iterations));

                if (i >= 20)
                {
                    writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                }

                // The loop repeats while the mid premium, priced at oPos, differs from the target
                // by more than 0.001 and i stays within iterations. The returned root is the next
                // Newton point, which was computed but not itself priced.
                writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root.ToString());
                return root.ToString();
            }
            catch (Exception e)
            {
                // Exceptions are logged with their full text and return "0".
                writeDebugLog("BACK SOLVE FAILED  ");
                writeDebugLog("REASON " + e.ToString());

                return "0";
            }
        }


        /// <summary>
        /// Computes spot delta per underlying on a local-vol surface. It compiles once, prices each
        /// underlying's spot bumped up and down by 1% in parallel, and returns comma-separated
        /// half-differences.
        /// </summary>
        public string getDeltaGenericThreadDupire(string seeded, string initialSpot, string startDay, string rate,
                                                      string dividendYield, string totalTenor, string noOfUnderlyings, string correlation,
                                                       string simulations, string init_Expression, string path_Expression, string payoff_Expression,
                                                       double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            try
            {
                // Two runs per underlying: index 2i holds the up bump and 2i + 1 the down bump.
                int bSize = Convert.ToInt32(noOfUnderlyings);
                int nNumThreads = bSize * 2;
                double[] SpotArr = new double[bSize];
                // initialSpot must hold at least noOfUnderlyings comma-separated numbers; fewer
                // entries throw in the loop below.
                string[] initSpotList = initialSpot.Split(',');
                string SpotUpstr = string.Empty;
                string SpotDownstr = string.Empty;
                string[] deltaArray = new string[bSize];
                double premUp = 0.0; double premDn = 0.0;
                int thrdcnt = 0; string sSeed;
                string[] initSpotListarr = new string[nNumThreads];
                double[] premiums = new double[nNumThreads];
                ManualResetEvent[] doneEvents = new ManualResetEvent[nNumThreads];
                MonteCarloThreadsDupire[] threads = new MonteCarloThreadsDupire[nNumThreads];
                var up = seeded.ToUpper();
                if (up == "TRUE" || up == "YES" || up == "Y")
                {
                    sSeed = startDay.ToString();
                }
                else
                {
                    sSeed = "0";
                }

                writeDebugLog("\t---------------------------------- DUPIRE MONTE CARLO INITIATED ------------------------------------");


                CompilerResults Dll = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression,
                    path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);
                writeDebugLog("Dupire MonteCarlo Start");

                if (Dll != null)
                {
                    for (int s = 0; s < SpotArr.Length; s++)
                    {
                        SpotArr[s] = Convert.ToDouble(initSpotList[s]);
                        writeDebugLog("\n\n initSpotarr is " + s.ToString() + SpotArr[s].ToString());
                    }
                    writeDebugLog("Generic Delta Dupire called\n");
                    // Only underlying i is bumped; the others keep their spot. Example: spots
                    // 100,50 give runs "101,50", "99,50", "100,50.5" and "100,49.5".
                    for (int i = 0; i < bSize; i++)
                    {
                        SpotDownstr = string.Empty;
                        SpotUpstr = string.Empty;
                        for (int j = 0; j < bSize; j++)
                        {
                            if (i == j)
                            {
                                SpotUpstr += (SpotArr[j] * 1.01).ToString() + ",";
                                SpotDownstr += (SpotArr[j] * 0.99).ToString() + ",";
                            }
                            else
                            {
                                SpotDownstr += SpotArr[j].ToString() + ",";
                                SpotUpstr += SpotArr[j].ToString() + ",";
                            }
                        }

                        SpotDownstr = SpotDownstr.TrimEnd(',');
                        SpotUpstr = SpotUpstr.TrimEnd(',');
                        initSpotListarr[thrdcnt] = SpotUpstr;
                        initSpotListarr[thrdcnt + 1] = SpotDownstr;

                        thrdcnt = thrdcnt + 2;
                    }


                    for (int n = 0; n < nNumThreads; n++)
                    {
                        // Each run gets its own copy of the surface and the same seed text.
                        double[,,] volsurfClone = volsurf.Clone() as double[,,];
                        doneEvents[n] = new ManualResetEvent(false);
                        threads[n] = new MonteCarloThreadsDupire(Dll, doneEvents[n]);
                        threadArgsDupire args = new threadArgsDupire();
                        args._initialSpot = initSpotListarr[n];
                        args._hashStr = sSeed; ;
                        args._rate = rate;
                        args._dividendYield = dividendYield;
                        args._volsurf = volsurfClone;
                        args._correlation = correlation;
                        args._startDay = startDay;
                        args._totalTenor = totalTenor;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(threads[n].ThreadPoolCallback), args);
                    }

                    // Waits for every run before reading premiums.
                    foreach (var cue in doneEvents) cue.WaitOne();

                    for (int a = 0; a < nNumThreads; a++)
                    {
                        // Only the part of _premium before the first "~" is parsed as the premium.
                        premiums[a] = Convert.ToDouble(threads[a]._premium.Split("~".ToCharArray())[0]);
                    }

                    for (int b = 0; b < bSize; b++)
                    {
                        premUp = premiums[b * 2];
                        premDn = premiums[b * 2 + 1];
                        // (up − down)/2 is the premium change for a 1% spot move, rounded to four
                        // places. Example: 10.6 and 9.4 give 0.6.
                        deltaArray[b] = Math.Round((premUp - premDn) / 2, 4).ToString();
                    }

                    // Success replaces _finalResult with the list; a failed compile below appends
                    // to it instead.
                    _finalResult = string.Join(",", deltaArray);
                }
                else
                {
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ " +
                          " \n\n");

                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                        "\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ "
                        + " \n\n";
                }

                return _finalResult;
            }
            catch (Exception e)
            {
                // Errors are rethrown to the caller, so this method neither logs them nor returns
                // error text.
                throw e;
            }
        }

        /// <summary>
        /// Computes vega per underlying with the same structure as the delta method, but shifts the
        /// vol surface instead of spot.
        /// </summary>
        public string getVegaGenericThreadDupire(string seeded, string initialSpot, string startDay, string rate,
                                                     string dividendYield, string totalTenor, string noOfUnderlyings, string correlation,
                                                      string simulations, string init_Expression, string path_Expression, string payoff_Expression,
                                                      double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            try
            {
                int bSize = Convert.ToInt32(noOfUnderlyings);
                int nNumThreads = bSize * 2;
                string[] deltaArray = new string[bSize];
                double premUp = 0.0; double premDn = 0.0;
                int thrdcnt = 0; string sSeed;

                List<double[,,]> VolsurfArray = new List<double[,,]>();
                double[] premiums = new double[nNumThreads];
                ManualResetEvent[] doneEvents = new ManualResetEvent[nNumThreads];
                MonteCarloThreadsDupire[] threads = new MonteCarloThreadsDupire[nNumThreads];
                var up = seeded.ToUpper();
                if (up == "TRUE" || up == "YES" || up == "Y")
                {
                    sSeed = startDay.ToString();
                }
                else
                {
                    sSeed = "0";
                }

                writeDebugLog("\t----------------------------------DUPIRE VEGA COMPUTATION INITIATED ------------------------------------ \n");

                CompilerResults Dll = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression,
                    path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);

                if (Dll != null)
                {
                    writeDebugLog("DUPIRE Generic Vega called\n");

                    // For underlying i, two copies of the whole surface are made and only slice i
                    // is shifted by ±0.01, over rows 1 to rowSize − 1 and columns 1 to colSize −
                    // 1. Row 0 and column 0 stay as given. The first dimension must therefore
                    // cover every underlying, and rowSize and colSize must fit within the array.
                    for (int i = 0; i < bSize; i++)
                    {
                        double[,,] volsurfUp = volsurf.Clone() as double[,,];
                        double[,,] volsurfDown = volsurf.Clone() as double[,,];

                        for (int rw = 1; rw < rowSize; rw++)
                        {
                            for (int col = 1; col < colSize; col++)
                            {
                                volsurfUp[i, rw, col] = volsurfUp[i, rw, col] + 0.01;
                                volsurfDown[i, rw, col] = volsurfDown[i, rw, col] - 0.01;
                            }
                        }
                        // The up surface sits at index 2i and the down surface at 2i + 1, matching
                        // the premium pairs read below; each surface is passed to exactly one run.
                        VolsurfArray.Add(volsurfUp);
                        VolsurfArray.Add(volsurfDown);
                        thrdcnt = thrdcnt + 2;
                    }

                    for (int n = 0; n < nNumThreads; n++)
                    {
                        doneEvents[n] = new ManualResetEvent(false);
                        threads[n] = new MonteCarloThreadsDupire(Dll, doneEvents[n]);
                        threadArgsDupire args = new threadArgsDupire();
                        // Spot and seed are identical across runs, so the premiums differ only by
                        // the surface shift.
                        args._initialSpot = initialSpot;
                        args._hashStr = sSeed;
                        args._rate = rate;
                        args._dividendYield = dividendYield;
                        args._volsurf = VolsurfArray[n];
                        args._correlation = correlation;
                        args._startDay = startDay;
                        args._totalTenor = totalTenor;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(threads[n].ThreadPoolCallback), args);
                    }
                    foreach (var cue in doneEvents) cue.WaitOne();

                    for (int a = 0; a < nNumThreads; a++)
                    {
                        // Only the text before the first "~" is parsed as the premium.
                        premiums[a] = Convert.ToDouble(threads[a]._premium.Split("~".ToCharArray())[0]);
                    }

                    for (int b = 0; b < bSize; b++)
                    {
                        premUp = premiums[b * 2];
                        premDn = premiums[b * 2 + 1];
                        // (up − down)/2 is the premium change for a 0.01 shift of the surface,
                        // rounded to four places. Example: 5.3 and 4.9 give 0.2.
                        deltaArray[b] = Math.Round((premUp - premDn) / 2, 4).ToString();
                    }

                    _finalResult = string.Join(",", deltaArray);
                }
                else
                {
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ " +
                          " \n\n");

                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() +
                        "\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ "
                        + " \n\n";
                }

                return _finalResult;
            }
            catch (Exception e)
            {
                // Errors are rethrown to the caller, as in the delta method.
                throw e;
            }
        }

    }

/*
 * Prices a basket product by Monte Carlo from user-supplied init, path and payoff code, which the
 * generateDLLForDupire helpers compile into an assembly before anything is run.
 * getPremiumGreeksThreadDupire compiles that code once. It then runs it on thread-pool workers for
 * a base case and for each requested bumped input, and turns the paired results into
 * central-difference greeks. getPremiumUsingDupireExternalData compiles against a volatility
 * string and invokes the compiled MonteCarlo method once, through reflection, on the calling
 * thread. SolveforUsingNewtonRaphsonDupireExternalData rewrites one assignment in the init code
 * and recompiles three variants per step, so it can solve for the input value that reaches a
 * target premium. The instance field _finalResult is shared by these methods and keeps text,
 * including error text, between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Reflection;

public partial class MonteCarloThreadingClass
{
    /// <summary>
    /// Only used here to build the name of the error log file written by
    /// getPremiumUsingDupireExternalData.
    /// </summary>
    string _userID = string.Empty;
    /// <summary>
    /// Instance-level result text shared by all the methods below. Several failure paths append to
    /// it rather than replace it, so error text from earlier calls on the same instance can carry
    /// into later results.
    /// </summary>
    string _finalResult = string.Empty;
    /// <summary>
    /// When true, getPremiumUsingDupireExternalData also logs each argument passed to the compiled
    /// MonteCarlo method.
    /// </summary>
    public bool compilerLog = false;

    /// <summary>
    /// Returns one string of greek groups separated by ';' in a fixed order: premium, then DELTA,
    /// VEGA, THETA, RHO and GAMMA, keeping only those requested. Each run is one full Monte Carlo
    /// pricing; run 0 is the unbumped base, and every later run changes one input (spots, vol
    /// surface, tenor or rates). All runs are queued together and waited on. Results are then read
    /// back in the same order they were built, so the build section and the calculation section
    /// must keep the same greek order and per-greek run counts.
    /// </summary>
    public string getPremiumGreeksThreadDupire(
        string seeded, 
        string initialSpot, 
        string startDay, 
        string rate, 
        string dividendYield, 
        string totalTenor, 
        string noOfUnderlyings, 
        string correlation, 
        string simulations, 
        string init_Expression, 
        string path_Expression, 
        string payoff_Expression, 
        string currencyStr,
        string greekListcsv,
        double[,,] volsurf,
        int colSize,
        int rowSize,
        string FX_EQ_Flag = "EQ")
    {
        try
        {
            // Every run count below is derived from basket_Size; a non-integer string throws here
            // and the catch returns an empty string.
            int basket_Size = Convert.ToInt32(noOfUnderlyings);
            string hashStr = string.Empty;

            #region "FWD Days hashing/ Seeding."
            // tempc is the write cursor into tempresults, the per-run override strings; run i
            // later reads tempresults[i - 1], so tempc must advance in step with the run index.
            int tempc = 0;
            // Only TRUE, YES or Y, in any case, pass startDay as the seed string; anything else
            // passes "0". Every run in this call receives the same hashStr.
            if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
            {
                hashStr = startDay.ToString();
            }
            else
            { hashStr = "0"; }
            #endregion

            #region "Variable Declarations"
            double temp = 0, tempup = 0, tempDown = 0;
            // greekcount starts at 1 for the premium slot. initspotcount is the running run index
            // used both while building runs and while reading results back. inituprow is only a
            // loop variable for parsing spots.
            int greekcount = 1, initspotcount = 0, inituprow = 0;

            #region "DELTA INIT VARIABLES"
            // Two runs per underlying: spot scaled by 1.01 and by 0.99.
            int delcount = basket_Size * 2;
            double[] initSpotArr = new double[basket_Size];

            string[] initSpotStrarr = initialSpot.Split(',');
            string initsbasupstr = string.Empty;
            string initsbasdnstr = string.Empty;
            string[] delArrStr = new string[basket_Size];
            #endregion

            #region "VEGA INIT VARIABLES"
            // Two runs per underlying, one per shifted vol surface.
            int vegaCount = basket_Size * 2;
            string[] vegaVolArr = new string[basket_Size];             
            #endregion

            #region "VOLATILITY SURFACE INIT VARIABLES"
            // Bumped surfaces in run order: for each underlying, the surface raised by 0.01 and
            // then the one lowered by 0.01.
            List<double[, ,]> vols = new List<double[, ,]>();
            #endregion

            #region "THETA INIT VARIABLES"
            // Two runs with the tenor one unit shorter and one unit longer.
            int thetacount = 2;
            double totalTenorInt;
            double thetaRes;
            #endregion

            #region "RHO INIT VARIABLES"
            // Two runs per distinct currency code. Example: "USD,EUR,USD" gives 2 distinct codes,
            // so rhocnt is 4.
            int rhocnt = ((currencyStr.Split(",".ToCharArray()).Distinct()).ToArray().Length) * 2;
            double[] initMuarr = new double[basket_Size];
            double[] CurrencyrhosArr = new double[basket_Size];
            string[] interestRateArr = rate.Split(',');
            string[] Currencyarr = currencyStr.Split(',');
            string currarrUp = string.Empty;
            string currarrDown = string.Empty;
            string currencyStr1 = string.Empty;
            #endregion

            #region "GAMMA INIT VARIABLES"
            // Four runs per unordered pair of different underlyings plus two per underlying.
            // Example: basket_Size 3 gives 3 pairs × 4 + 3 × 2 = 18 runs.
            int gammacount = basket_Size * (basket_Size - 1) / 2 * 4 + basket_Size * 2;
            double[] initspotarr = new double[basket_Size];
            double[] gammaCopy = new double[basket_Size];
            string[] spotStr = initialSpot.Split(',');
            // One gamma per (x, y) with y ≥ x, in row order. For basket_Size 2 that is [g00, g01,
            // g11].
            double[] gammaList = new double[((basket_Size) * (basket_Size - 1) / 2) + (basket_Size)];
            string bothDown = string.Empty;
            string bothUp = string.Empty;
            string uD = string.Empty;
            string dU = string.Empty;
            double gam2 = 0;
            double gam1 = 0;
            double gam3 = 0;
            double gam4 = 0;
            #endregion

            #region "GREEKS COUNT INIT VARIABLES"
            int count = 1;
            // The list is upper-cased and then tested with substring checks, so "ALL" or any text
            // containing a greek's name turns that greek on.
            greekListcsv = greekListcsv.ToUpper();
            writeDebugLog("DUPIRE Greeks Called for " + greekListcsv);
            // Each enabled greek adds one result slot and its run count. Example: basket 2, "ALL",
            // currencies "USD,USD": count = 1 + 4 + 4 + 2 + 2 + 8 = 21 runs and greekcount = 6.
            if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
            {
                greekcount++;
                count += delcount;
            }
            if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
            {
                greekcount++;
                count += vegaCount;
            }
            if (greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL"))
            {
                greekcount++;
                count += thetacount;
            }
            if (greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL"))
            {
                greekcount++;
                count += rhocnt;
            }
            if (greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
            {
                greekcount++;
                count += gammacount;
            }

            string[] greeksResults = new string[greekcount];
            // One slot fewer than runs because the base run 0 has no override; run i uses
            // tempresults[i - 1]. Vega runs leave their slots empty.
            string[] tempresults = new string[count - 1];
            double[] tempresults1 = new double[count];
            #endregion

            #region "MAN RESET AND MONTECARLOTHREADS INIT "
            // These three arrays are indexed by run number, the same index used for tempresults1
            // when results are read back.
            ManualResetEvent[] doneEvents = new ManualResetEvent[count];
            MonteCarloThreadsDupire[] thrds = new MonteCarloThreadsDupire[count];
            MonteCarloThreadingClass.threadArgsDupire[] threadArgs = new MonteCarloThreadingClass.threadArgsDupire[count];
            #endregion

            #endregion


            #region "MONTE CARLO EXECUTION"
            writeDebugLog("----------------------------------DUPIRE GREEKS COMPUTATION INITIATED ------------------------------------");

            // Compiled once. The same CompilerResults is handed to every worker, which changes
            // only the runtime arguments.
            CompilerResults c = generateDLLForDupire(
                                                        noOfUnderlyings, 
                                                        simulations, 
                                                        init_Expression, 
                                                        path_Expression, 
                                                        payoff_Expression, 
                                                        colSize, 
                                                        rowSize, 
                                                        FX_EQ_Flag);

            // A null result means nothing was compiled. In that case no runs start and error text
            // is appended to _finalResult.
            if (c != null)
            {
                
                // Each run gets its own copy of the surface: Clone on a double array copies the
                // values, so a change in one worker's surface cannot reach another.
                double[,,] currVolSurfPtr1 = volsurf.Clone() as double[,,];
                #region "REGULAR PRICE EXPRESSION"
                // Run 0 is the unbumped base price. Its premium is reused below as the centre
                // point of the diagonal gamma.
                doneEvents[initspotcount] = new ManualResetEvent(false);
                thrds[initspotcount] = new MonteCarloThreadsDupire(c, doneEvents[initspotcount]);
                threadArgs[initspotcount] = default(MonteCarloThreadingClass.threadArgsDupire);
                threadArgs[initspotcount]._initialSpot = initialSpot;
                threadArgs[initspotcount]._hashStr = hashStr;
                threadArgs[initspotcount]._rate = rate;
                threadArgs[initspotcount]._dividendYield = dividendYield;
                threadArgs[initspotcount]._volsurf = currVolSurfPtr1;
                threadArgs[initspotcount]._correlation = correlation;
                threadArgs[initspotcount]._startDay = startDay;
                threadArgs[initspotcount]._totalTenor = totalTenor;
                initspotcount++;
                #endregion
                #region "DELTA COMPUTATION"
                if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                {
                    // Needs at least basket_Size comma-separated spots; fewer throws
                    // IndexOutOfRange, which the outer catch turns into an empty string.
                    for (inituprow = 0; inituprow < initSpotArr.Length; inituprow++)
                    {
                        initSpotArr[inituprow] = Convert.ToDouble(initSpotStrarr[inituprow]);
                        writeDebugLog("DUPIRE initSpotarr is " + inituprow.ToString() + " " + initSpotArr[inituprow].ToString());
                    }
                    writeDebugLog("DUPIRE Generic Delta called");
                    // Builds an up and a down spot list per underlying, bumping only position x.
                    // Spots "100,50" give "101,50", "99,50", "100,50.5" and "100,49.5", in that
                    // order.
                    for (int x = 0; x < basket_Size; x++)
                    {

                        initsbasdnstr = string.Empty;
                        initsbasupstr = string.Empty;

                        for (int y = 0; y < basket_Size; y++)
                        {
                            if (x == y)
                            {
                                initsbasupstr = initsbasupstr + (initSpotArr[y] * 1.01).ToString() + ",";
                                initsbasdnstr = initsbasdnstr + (initSpotArr[y] * 0.99).ToString() + ",";
                            }
                            else
                            {
                                initsbasdnstr = initsbasdnstr + initSpotArr[y].ToString() + ",";
                                initsbasupstr = initsbasupstr + initSpotArr[y].ToString() + ",";
                            }
                        }
                        // Drops the trailing comma added after the last spot.
                        initsbasdnstr = initsbasdnstr.TrimEnd(',');
                        initsbasupstr = initsbasupstr.TrimEnd(',');
                        tempresults[tempc] = initsbasupstr;

                        tempresults[tempc + 1] = initsbasdnstr;
                        tempc += 2;
                    }

                    // Delta runs take indices 1..delcount, so tempresults[initspotcount - 1] lines
                    // up with the strings written above.
                    for (int x = 0; x < delcount; x++)
                    {
                        double[,,] currVolSurfPtr2 = volsurf.Clone() as double[,,];
                        doneEvents[initspotcount] = new ManualResetEvent(false);
                        thrds[initspotcount] = new MonteCarloThreadsDupire(c, doneEvents[initspotcount]);
                        threadArgs[initspotcount] = default(MonteCarloThreadingClass.threadArgsDupire);
                        writeDebugLog("DUPIRE Delta Call " + x.ToString() + " init spot " + tempresults[initspotcount - 1]);
                        threadArgs[initspotcount]._initialSpot = tempresults[initspotcount - 1];
                        threadArgs[initspotcount]._hashStr = hashStr;
                        threadArgs[initspotcount]._rate = rate;
                        threadArgs[initspotcount]._dividendYield = dividendYield;
                        threadArgs[initspotcount]._volsurf = currVolSurfPtr2;
                        threadArgs[initspotcount]._correlation = correlation;
                        threadArgs[initspotcount]._startDay = startDay;
                        threadArgs[initspotcount]._totalTenor = totalTenor;
                        initspotcount++;
                    }
                }
                #endregion
                #region "VEGA COMPUTATION"
                if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                {
                    writeDebugLog("DUPIRE Generic Vega called");
                    // For each underlying, copies the whole surface and shifts only that
                    // underlying's slice, leaving the other slices unchanged.
                    for (int basketCount = 0; basketCount < basket_Size; basketCount++)
                    {
                        double[,,] voldown = volsurf.Clone() as double[,,];
                        double[,,] volup = volsurf.Clone() as double[,,];

                        // Loops start at 1, so row 0 and column 0 of the slice keep their values
                        // and only the remaining cells are shifted.
                        for (int rc = 1; rc < rowSize; rc++)
                        {
                            for (int cc = 1; cc < colSize; cc++)
                            {
                                // Despite its name, voldown holds the surface raised by 0.01, and
                                // it is added to vols first; volup holds the lowered one. The vega
                                // calculation below takes first minus second, so the result is
                                // (raised − lowered) / 2.
                                voldown[basketCount, rc, cc] = voldown[basketCount, rc, cc] + 0.01;
                                volup[basketCount, rc, cc] = volup[basketCount, rc, cc] - 0.01;
                            }
                        }
                        vols.Add(voldown);
                        vols.Add(volup);
                        // Nothing is written to tempresults for vega, but the cursor still
                        // advances by two. This keeps later greeks' strings at the index their run
                        // will read.
                        tempc += 2;
                    }
                    for (int x = 0; x < vegaCount; x++)
                    {
                        doneEvents[initspotcount] = new ManualResetEvent(false);
                        thrds[initspotcount] = new MonteCarloThreadsDupire(c, doneEvents[initspotcount]);
                        threadArgs[initspotcount] = default(MonteCarloThreadingClass.threadArgsDupire);
                        threadArgs[initspotcount]._initialSpot = initialSpot;
                        threadArgs[initspotcount]._hashStr = hashStr;
                        threadArgs[initspotcount]._rate = rate;
                        threadArgs[initspotcount]._dividendYield = dividendYield;
                        writeDebugLog("DUPIRE Vega Call " + x.ToString() + " Vols ");
                        // vols[x] follows run order: raised then lowered surface, for underlying
                        // 0, then 1, and so on.
                        threadArgs[initspotcount]._volsurf = vols[x];
                        threadArgs[initspotcount]._correlation = correlation;
                        threadArgs[initspotcount]._startDay = startDay;
                        threadArgs[initspotcount]._totalTenor = totalTenor;
                        initspotcount++;
                    }
                }
                #endregion
                #region "THETA COMPUTATION"
                if (greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL"))
                {
                    // totalTenor must parse as a number. The shifted tenors are written back as
                    // strings. Example: 365 gives "364" and then "366".
                    totalTenorInt = Convert.ToDouble(totalTenor);
                    tempresults[tempc] = (totalTenorInt - 1).ToString();
                    tempresults[tempc + 1] = (totalTenorInt + 1).ToString();
                    tempc += 2;
                    for (int x = 0; x < thetacount; x++)
                    {
                        double[,,] theta1 = volsurf.Clone() as double[,,];
                        doneEvents[initspotcount] = new ManualResetEvent(false);
                        thrds[initspotcount] = new MonteCarloThreadsDupire(c, doneEvents[initspotcount]);
                        threadArgs[initspotcount] = default(MonteCarloThreadingClass.threadArgsDupire);
                        threadArgs[initspotcount]._initialSpot = initialSpot;
                        threadArgs[initspotcount]._hashStr = hashStr;
                        threadArgs[initspotcount]._rate = rate;
                        threadArgs[initspotcount]._dividendYield = dividendYield;
                        threadArgs[initspotcount]._volsurf = theta1;
                        threadArgs[initspotcount]._correlation = correlation;
                        threadArgs[initspotcount]._startDay = startDay;
                        writeDebugLog("Theta Call " + x.ToString() + " totaltenor " + tempresults[initspotcount - 1]);
                        threadArgs[initspotcount]._totalTenor = tempresults[initspotcount - 1];
                        initspotcount++;
                    }
                }
                #endregion
                #region "RHO COMPUTATION "
                if (greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL"))
                {
                    // Needs at least basket_Size rates, one per underlying, parsed in the same
                    // positions as the currencies.
                    for (int y = 0; y < initMuarr.Length; y++)
                    {
                        initMuarr[y] = Convert.ToDouble(interestRateArr[y]);
                        writeDebugLog("initMuarr is " + y.ToString() + " " + initMuarr[y].ToString() + "\n");
                    }
                    writeDebugLog("DUPIRE Generic Rho called");
                    // Makes one up/down pair per distinct currency and bumps every underlying in
                    // that currency together by ±0.01. Rates "0.05,0.03,0.05" with "USD,EUR,USD"
                    // give USD "0.06,0.03,0.06"/"0.04,0.03,0.04", then EUR
                    // "0.05,0.04,0.05"/"0.05,0.02,0.05".
                    for (int y = 0; y < initMuarr.Length; y++)
                    {
                        currarrUp = string.Empty;
                        currarrDown = string.Empty;

                        // A blank entry means this currency's group has already been handled by an
                        // earlier underlying.
                        if (Currencyarr[y] != string.Empty)
                        {
                            currencyStr1 = Currencyarr[y];
                            for (int x = 0; x < initMuarr.Length; x++)
                            {
                                if (Currencyarr[x] != string.Empty)
                                {
                                    if (currencyStr1 == Currencyarr[x])
                                    {
                                        currarrUp = currarrUp + (initMuarr[x] + .01).ToString() + ",";
                                        currarrDown = currarrDown + (initMuarr[x] - .01).ToString() + ",";
                                        // Blanking marks the underlying as done, so it will not
                                        // start its own group. Currencyarr is split again from
                                        // currencyStr in the rho calculation because of this
                                        // change.
                                        Currencyarr[x] = string.Empty;
                                    }
                                    else
                                    {
                                        currarrUp = currarrUp + initMuarr[x].ToString() + ",";
                                        currarrDown = currarrDown + initMuarr[x].ToString() + ",";
                                    }
                                }
                                else
                                {
                                    currarrUp = currarrUp + initMuarr[x].ToString() + ",";
                                    currarrDown = currarrDown + initMuarr[x].ToString() + ",";
                                }
                            }
                            currarrUp = currarrUp.TrimEnd(',');
                            currarrDown = currarrDown.TrimEnd(',');
                            tempresults[tempc] = currarrUp;
                            tempresults[tempc + 1] = currarrDown;
                            tempc += 2;
                        }
                    }
                    // Rho runs override only the rate string, taken from the pair written for its
                    // currency group.
                    for (int x = 0; x < rhocnt; x++)
                    {
                        double[,,] rho2 = volsurf.Clone() as double[,,];
                        doneEvents[initspotcount] = new ManualResetEvent(false);
                        thrds[initspotcount] = new MonteCarloThreadsDupire(c, doneEvents[initspotcount]);
                        threadArgs[initspotcount] = default(MonteCarloThreadingClass.threadArgsDupire);
                        threadArgs[initspotcount]._initialSpot = initialSpot;
                        threadArgs[initspotcount]._hashStr = hashStr;
                        threadArgs[initspotcount]._rate = tempresults[initspotcount - 1];
                        threadArgs[initspotcount]._dividendYield = dividendYield;
                        threadArgs[initspotcount]._volsurf = rho2;
                        threadArgs[initspotcount]._correlation = correlation;
                        threadArgs[initspotcount]._startDay = startDay;
                        threadArgs[initspotcount]._totalTenor = totalTenor;
                        initspotcount++;
                    }
                }
                #endregion
                #region "GAMMA COMPUTATION "
                if (greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                {
                    for (int y = 0; y < initspotarr.Length; y++)
                    {
                        initspotarr[y] = Convert.ToDouble(spotStr[y]);
                    }
                    writeDebugLog("DUPIRE Generic Gamma called");
                    for (int x = 0; x < basket_Size; x++)
                    {
                        // Starting y at x visits each unordered pair once, plus the diagonal, in
                        // the same order as gammaList.
                        for (int y = x; y < basket_Size; y++)
                        {
                            bothDown = string.Empty;
                            bothUp = string.Empty;
                            uD = string.Empty;
                            dU = string.Empty;
                            // Each scenario starts again from unbumped spots, so a bump made for
                            // one scenario does not carry into the next.
                            initspotarr.CopyTo(gammaCopy, 0);

                            // Off-diagonal pairs write four lists in this order: both up, x up
                            // with y down, x down with y up, both down. The cross-gamma formula
                            // reads them in exactly this order.
                            if (x != y)
                            {
                                gammaCopy[x] = gammaCopy[x] * 1.01;
                                gammaCopy[y] = gammaCopy[y] * 1.01;
                                bothUp = string.Join(",", gammaCopy);
                                tempresults[tempc] = bothUp;
                                tempc++;

                                initspotarr.CopyTo(gammaCopy, 0);
                                gammaCopy[x] = gammaCopy[x] * 1.01;
                                gammaCopy[y] = gammaCopy[y] * 0.99;
                                dU = string.Join(",", gammaCopy);
                                tempresults[tempc] = dU;
                                tempc++;

                                initspotarr.CopyTo(gammaCopy, 0);
                                gammaCopy[x] = gammaCopy[x] * 0.99;
                                gammaCopy[y] = gammaCopy[y] * 1.01;
                                uD = string.Join(",", gammaCopy);
                                tempresults[tempc] = uD;
                                tempc++;

                                initspotarr.CopyTo(gammaCopy, 0);
                                gammaCopy[x] = gammaCopy[x] * 0.99;
                                gammaCopy[y] = gammaCopy[y] * 0.99;
                                bothDown = string.Join(",", gammaCopy);
                                tempresults[tempc] = bothDown;
                                tempc++;
                            }
                            else
                            {
                                // The diagonal writes two lists: only x up 1%, then only x down
                                // 1%.
                                gammaCopy[x] = gammaCopy[x] * 1.01;
                                tempresults[tempc] = string.Join(",", gammaCopy);
                                tempc++;

                                initspotarr.CopyTo(gammaCopy, 0);
                                gammaCopy[x] = gammaCopy[x] * 0.99;
                                tempresults[tempc] = string.Join(",", gammaCopy);
                                tempc++;
                            }
                        }
                    }
                    // The gamma runs are built last. The gamma calculation relies on that and
                    // finds them at index count − gammacount.
                    for (int x = 0; x < gammacount; x++)
                    {
                        double[,,] gamma1 = volsurf.Clone() as double[,,];
                        doneEvents[initspotcount] = new ManualResetEvent(false);
                        thrds[initspotcount] = new MonteCarloThreadsDupire(c, doneEvents[initspotcount]);
                        threadArgs[initspotcount] = default(MonteCarloThreadingClass.threadArgsDupire);
                        writeDebugLog("DUPIRE Gamma Call " + x.ToString() + " initspots " + tempresults[initspotcount - 1]);
                        threadArgs[initspotcount]._initialSpot = tempresults[initspotcount - 1];
                        threadArgs[initspotcount]._hashStr = hashStr;
                        threadArgs[initspotcount]._rate = rate;
                        threadArgs[initspotcount]._dividendYield = dividendYield;
                        threadArgs[initspotcount]._volsurf = gamma1;
                        threadArgs[initspotcount]._correlation = correlation;
                        threadArgs[initspotcount]._startDay = startDay;
                        threadArgs[initspotcount]._totalTenor = totalTenor;
                        initspotcount++;
                    }
                }
                #endregion
                #region "QUEUE AND MONTE CARLO EXECUTION "
                // All runs are queued at once, and the pool decides how many run in parallel.
                for (int basketCount = 0; basketCount < count; basketCount++)
                {
                    ThreadPool.QueueUserWorkItem(thrds[basketCount].ThreadPoolCallback, threadArgs[basketCount]);
                }
                // Blocks until every run's event is signalled. No _premium is read before all runs
                // have finished.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    doneEvent.WaitOne();
                }
                for (int basketCount = 0; basketCount < count; basketCount++)
                {
                    // Only the text before the first '~' in each worker's _premium is parsed as
                    // the price. A non-numeric value throws into the outer catch.
                    tempresults1[basketCount] = Convert.ToDouble(thrds[basketCount]._premium.Split("~".ToCharArray())[0]);
                }
                #endregion
                #region "GREEK COMPUTATION"
                // The read-back walks the same run order used when the runs were built: base,
                // delta, vega, theta, rho, gamma.
                initspotcount = 0;
                // temp is the base premium rounded to 4 decimals. It is the first result and is
                // also reused by the diagonal gamma formula.
                temp = Math.Round(tempresults1[initspotcount], 4);
                initspotcount++;
                int cc1 = 0;
                greeksResults[cc1++] = temp.ToString();
                #region "DELTA CALCULATION"
                if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                {
                    writeDebugLog("DUPIRE DELTA CALCULATION");

                    for (int basketCount = 0; basketCount < basket_Size; basketCount++)
                    {
                        tempup = tempresults1[initspotcount++];
                        tempDown = tempresults1[initspotcount++];
                        // A central difference halved but not divided by the bump, so each value
                        // is the premium change across a ±1% spot move. Example: up 10.6 and down
                        // 9.4 give 0.6.
                        delArrStr[basketCount] = (Math.Round((tempup - tempDown) / 2, 4)).ToString();

                    }
                    greeksResults[cc1++] = string.Join(",", delArrStr);
                }
                #endregion
                #region "VEGA CALCULATION"
                if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                {
                    writeDebugLog("DUPIRE VEGA CALCULATION");
                    for (int basketCount = 0; basketCount < basket_Size; basketCount++)
                    {
                        tempup = tempresults1[initspotcount++];
                        tempDown = tempresults1[initspotcount++];
                        // Raised-vol run minus lowered-vol run, halved: the premium change for a
                        // ±0.01 shift of the slice.
                        vegaVolArr[basketCount] = (Math.Round((tempup - tempDown) / 2, 4)).ToString();
                    }
                    greeksResults[cc1++] = string.Join(",", vegaVolArr);
                }
                #endregion
                #region "THETA CALCULATION"
                if (greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL"))
                {
                    writeDebugLog(" DUPIRE THETA CALCULATION");
                    tempup = tempresults1[initspotcount++];
                    tempDown = tempresults1[initspotcount++];
                    // The first run used tenor − 1 and the second tenor + 1, so this gives
                    // −(P(T−1) − P(T+1)) / 2. Example: P(364) = 5.0 and P(366) = 5.2 give 0.1.
                    thetaRes = Math.Round(-(tempup - tempDown) / 2, 4);
                    greeksResults[cc1++] = (thetaRes).ToString();
                }
                #endregion
                #region "RHO CALCULATION "
                if (greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL"))
                {
                    writeDebugLog("DUPIRE RHO CALCULATION");
                    // Split again because the build step blanked entries in Currencyarr; the same
                    // grouping is then replayed to consume run pairs in the same order.
                    Currencyarr = currencyStr.Split(',');
                    for (int basketCount = 0; basketCount < basket_Size; basketCount++)
                    {
                        // Only the first underlying of each currency group receives a rho. The
                        // others keep 0, so "USD,EUR,USD" yields [rhoUSD, rhoEUR, 0].
                        if (Currencyarr[basketCount] != string.Empty)
                        {
                            currencyStr1 = Currencyarr[basketCount];


                            for (int x = 0; x < initMuarr.Length; x++)
                            {
                                if (Currencyarr[x] != string.Empty)
                                {
                                    if (currencyStr1 == Currencyarr[x])
                                    {
                                        Currencyarr[x] = string.Empty;
                                    }
                                }
                            }
                            tempup = tempresults1[initspotcount++];
                            tempDown = tempresults1[initspotcount++];
                            CurrencyrhosArr[basketCount] = Math.Round((tempup - tempDown) / 2, 4);
                        }
                    }
                    greeksResults[cc1++] = string.Join(",", CurrencyrhosArr);

                }
                #endregion
                #region "GAMMA CALCULATION"
                if (greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                {
                    writeDebugLog("DUPIRE GAMMA CALCULATION");
                    // The gamma runs are the last gammacount results, so the cursor jumps straight
                    // to them.
                    initspotcount = count - gammacount;
                    int cnt1 = 0;
                    for (int x = 0; x < basket_Size; x++)
                    {
                        for (int y = x; y < basket_Size; y++)
                        {
                            if (x == y)
                            {
                                tempup = tempresults1[initspotcount];
                                initspotcount++;
                                tempDown = tempresults1[initspotcount];
                                initspotcount++;
                                // Second difference around the rounded base price: (P(up) − 2·temp
                                // + P(down)) / 1. Like delta, it is not scaled by the spot bump.
                                gam1 = Math.Round((tempup - 2 * temp + tempDown) / 1, 4);
                                gammaList[cnt1] = gam1;
                                cnt1++;
                                writeDebugLog(gam1.ToString() + " is Gamma for Underlying" + x.ToString() + " Simple Gamma ");

                            }
                            else
                            {
                                gam1 = tempresults1[initspotcount];
                                initspotcount++;
                                gam2 = tempresults1[initspotcount];
                                initspotcount++;
                                gam3 = tempresults1[initspotcount];
                                initspotcount++;
                                gam4 = tempresults1[initspotcount];
                                initspotcount++;
                                // The four reads are both up, x up/y down, x down/y up, both down.
                                // The formula is (P++ − P−+ − P+− + P−−) / 4.
                                gam1 = Math.Round((gam1 - gam3 - gam2 + gam4) / 4, 4);
                                gammaList[cnt1] = gam1;
                                cnt1++;
                                writeDebugLog(gam1.ToString() + " is Gamma for Underlying " + x.ToString() + " " + y.ToString() + " Cross Gamma ");

                            }


                        }
                    }
                    greeksResults[cc1++] = string.Join(",", gammaList);
                }
                #endregion
                // At this point _finalResult still holds whatever an earlier call left in it; the
                // next line replaces it.
                writeDebugLog(greekListcsv + _finalResult);
                // Example with DELTA only and basket 2: "10.1234;0.5,0.3".
                _finalResult = string.Join(";", greeksResults);

                return _finalResult;
                #endregion
            }

            else
            {
                writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                // Appends to any earlier _finalResult text instead of replacing it, and stamps the
                // date and the full date-time.
                _finalResult = _finalResult + " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
                return _finalResult;
            }
            #endregion
        }
        catch (Exception)
        {
            // Any exception in parsing, building or running returns an empty string, and nothing
            // is logged.
            return string.Empty;
        }
    }


    /// <summary>
    /// Prices once, with no greeks. It compiles the code with the volatility data given as a
    /// string, creates MonteCarloNamespace.MonteCarloClass from the compiled assembly and invokes
    /// its MonteCarlo method on the calling thread. On success _finalResult is replaced by the
    /// numeric premium text. On failure error text is appended to _finalResult, and in the
    /// exception case also to a file.
    /// </summary>
    public string getPremiumUsingDupireExternalData(
        string seeded, 
        string initialSpot, 
        string startDay, 
        string rate, 
        string dividendYield, 
        string totalTenor, 
        string noOfUnderlyings, 
        string correlation, 
        string simulations, 
        string init_Expression, 
        string path_Expression, 
        string payoff_Expression, 
        string volsurf, 
        int colSize, 
        int rowSize)
    {
        try
        {
            string hashStr;
            double premium1;
            // Same seeding rule as the greeks method: only TRUE, YES or Y, in any case, seed with
            // startDay, and anything else gives "0".
            if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
            { hashStr = startDay.ToString(); }
            else
            { hashStr = "0"; }
            // The value is discarded. The call only makes a non-integer noOfUnderlyings throw into
            // the catch below.
            Convert.ToInt32(noOfUnderlyings);
            
            string premium = string.Empty;
            writeDebugLog("\t---------------------------------- DUPIRE MONTE CARLO INITIATED ------------------------------------");
            writeDebugLog("\t---------------------------------- INIT EXPRESSION ------------------------------------");
            writeDebugLog(init_Expression);
            writeDebugLog("\t------------------------------------ PATH EXPRESSION ------------------------------------");
            writeDebugLog(path_Expression);
            writeDebugLog("\t------------------------------------ PAYOFF EXPRESSION ------------------------------------");
            writeDebugLog(payoff_Expression);


            // Unlike generateDLLForDupire, this variant receives the volatility data as a string
            // rather than a double array.
            CompilerResults c = generateDLLForDupireUsingExternalData(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, colSize, rowSize, volsurf);
            writeDebugLog("Dupire MonteCarlo Start");
            if (c != null)
            {
                
                // The class and method names must match what the generated source declares, or
                // GetMethod returns null and the Invoke below throws into the catch.
                object obj = c.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");
                MethodInfo MI = obj.GetType().GetMethod("MonteCarlo");
                // Nine positional arguments. The fifth is passed as an empty string, and the
                // volatility string is passed last.
                object[] args = new object[] { hashStr, initialSpot, rate, dividendYield, "", correlation, startDay, totalTenor, volsurf };
                if (compilerLog)
                {
                    writeDebugLog(" Params : ");
                    writeDebugLog("Seed " + hashStr);
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                }
                // Runs synchronously on this thread. Whatever the compiled method returns is
                // turned into text with ToString.
                premium = MI.Invoke(obj, args).ToString();
                writeDebugLog("Premium:" + premium);
                // Only a result that parses as a double becomes _finalResult; otherwise the raw
                // output is kept after the error text.
                if (double.TryParse(premium, out premium1))
                {

                    writeDebugLog(" Premium:" + premium);
                    _finalResult = premium;
                }
                else
                {
                    writeDebugLog("\t---------------------------------- DUPIRE MONTE CARLO FAILED Error in Pricing ------------------------------------ \n\n" + Environment.NewLine + _finalResult);
                    // Error text and the raw output are appended to the existing _finalResult, so
                    // text from earlier calls stays in front of them.
                    _finalResult = _finalResult + Environment.NewLine + "ERROR \t----------------------------------DUPIRE MONTE CARLO FAILED Error in Pricing ------------------------------------ \n\n" + Environment.NewLine;
                    _finalResult = _finalResult + Environment.NewLine + premium + Environment.NewLine;
                }
            }

            else
            {
                writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n\t------------------------------------------ Error in Code -------------------------------------------- \n\n");
                _finalResult = _finalResult + Environment.NewLine + "\n\n ERROR " + Environment.NewLine + "\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n\n\n ERROR " + Environment.NewLine + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n" + Environment.NewLine;
            }
            return _finalResult;
        }
        catch (Exception e)
        {
            string logString = "\n" + DateTime.Now.ToString() + "\t" + e.ToString() + "\n\n";
          // The file is written relative to the process's current directory, with _userID in its
          // name, and each exception is appended to it.
          System.IO.File.AppendAllText("CsharpDUPIREMonteCarlo_ErrorLog" + _userID + ".txt", logString);
            _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToString() + " " + e.ToString() + "\n";
            return _finalResult;
        }
    }

    /// <summary>
    /// Solves for the value of varName in initExpression that gives targetPremium, using Newton
    /// steps with a finite-difference slope. Each step compiles three versions of the init code,
    /// with the variable at x + 10, x − 10 and x, and runs them in parallel. It returns the new
    /// root as a string, "0" when compilation or variable matching fails or an exception is caught,
    /// and "Unable to backsolve" on a zero or non-finite value.
    /// </summary>
    public string SolveforUsingNewtonRaphsonDupireExternalData(
        string initExpression,
        string pathExpression,
        string payoffExpression,
        string correlationString,
        string riskFreeRateString,
        string divYieldString,
        string spotList,
        string hardTenor,
        string basketSize,
        string solveFor,
        string targetPremium,
        string varName,
        string assetList,
        string solveForRoot,
        int iterations,
        int numsim,
        string volsurf,
        int colSize,
        int rowSize)
    {
        double premiumU = 0;
        double premiumD = 0;
        double premiumMid = 0;
        double target_Premium = 0;
        double root = 0;
        double delta = 0;
        int iCounter = 0;
        // Bump applied to the variable on each side for the slope, in the variable's own units.
        double diff = 10;
        // The loop stops once the mid premium is within 0.001 of the target.
        double accuracy = .001;
        double tempTarget = 0;

        // These two conversions sit before the try, so a non-numeric targetPremium or basketSize
        // throws to the caller instead of returning "0".
        target_Premium = Convert.ToDouble(targetPremium);
        Convert.ToInt32(basketSize);


        // The starting guess is solveForRoot when it parses as a double, otherwise 100.
        if (double.TryParse(solveForRoot, out tempTarget))
        {

        }
        else
        {
            tempTarget = 100;
        }

        new PelroRio.Service.PremiumCalculations.PremiumCalculations();

        try
        {
            writeDebugLog("SOLVE FOR USING NEWTON RAPHSON DUPIRE CALLED");

            // solveFor only chooses between two logging blocks that record the same fields.
            if (solveFor.ToUpper() == "STRIKE")
            {
                writeDebugLog("SOLVE FOR " + varName);
                writeDebugLog("SPOT " + spotList);
                writeDebugLog("Correlation " + correlationString);
                writeDebugLog("Tenor" + hardTenor);
                writeDebugLog("Risk free rate " + riskFreeRateString);
                writeDebugLog("Div yield" + divYieldString);
                writeDebugLog("Var name" + varName);
                writeDebugLog("VOL DATA " + volsurf);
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
               writeDebugLog("VOL DATA " + volsurf);
            }

            root = tempTarget;
            // Three runs per iteration: index 0 is up, 1 is down and 2 is mid.
            int greekcount = 3;
            double[] results = new double[greekcount];

            ManualResetEvent[] doneEvents = new ManualResetEvent[greekcount];
            MonteCarloThreadsDupire[] thrds = new MonteCarloThreadsDupire[greekcount];


            do
            {

                iCounter++;
                tempTarget = root;
                writeDebugLog("Iteration " + iCounter.ToString());
                // Replaces "name =", any spaces, digits, one character of any kind (the dot is not
                // escaped) and more digits, then appends ';'. Example: "K = 100.5;" becomes "K =
                // 110.5;;", and the extra ';' is an empty statement that C# accepts.
                string upExpression = (Regex.Replace(initExpression, varName.Trim() + " = *[0-9]*.[0-9]*", varName.Trim() + " = " + (tempTarget + diff).ToString() + ";"));
                string downExpression = (Regex.Replace(initExpression, varName.Trim() + " = *[0-9]*.[0-9]*", varName.Trim() + " = " + (tempTarget - diff).ToString() + ";"));
                string midExpression = (Regex.Replace(initExpression, varName.Trim() + " = *[0-9]*.[0-9]*", varName.Trim() + " = " + (tempTarget).ToString() + ";"));
                // If the pattern matched nothing, all three strings equal initExpression. Equal
                // strings therefore mean the variable was not found.
                if ((upExpression == downExpression) || (downExpression == midExpression) || (upExpression == midExpression))
                {
                    writeDebugLog("Unable to find correct var name");
                    return "0";
                }
                // All three variants are recompiled on every iteration, because the variable's
                // value is part of the source.
                CompilerResults compilationResultsU = generateDLLForDupireUsingExternalData(basketSize, numsim.ToString(), upExpression, pathExpression, payoffExpression, colSize, rowSize, volsurf);
                CompilerResults compilationResultsD = generateDLLForDupireUsingExternalData(basketSize, numsim.ToString(), downExpression, pathExpression, payoffExpression, colSize, rowSize, volsurf);
                CompilerResults compilationResultsMid = generateDLLForDupireUsingExternalData(basketSize, numsim.ToString(), midExpression, pathExpression, payoffExpression, colSize, rowSize, volsurf);
                
                if ((compilationResultsU != null) && (compilationResultsMid != null) && (compilationResultsD != null))
                {

                    
                    // The spot, rate, dividend, correlation and tenor inputs are the same for all
                    // three runs. Seed and start day are fixed at "1", so only the rewritten
                    // variable differs.
                    MonteCarloThreadingClass.threadArgsDupire[] threadArgs= new MonteCarloThreadingClass.threadArgsDupire[3];
                    for (int basketCount = 0; basketCount < greekcount; basketCount++)
                    {
                        threadArgs[basketCount]._initialSpot = spotList;
                        threadArgs[basketCount]._hashStr = "1";
                        threadArgs[basketCount]._rate = riskFreeRateString;
                        threadArgs[basketCount]._dividendYield = divYieldString;
                        threadArgs[basketCount]._correlation = correlationString;
                        threadArgs[basketCount]._startDay = "1";
                        threadArgs[basketCount]._totalTenor = hardTenor;
                        // No surface array is passed; the volatility data was supplied to the
                        // compile step as a string.
                        threadArgs[basketCount]._volsurf = null;
                    }
                    // Each run gets its own worker and event, and the three are waited on together
                    // below.
                    doneEvents[0] = new ManualResetEvent(false);
                    thrds[0] = new MonteCarloThreadsDupire(compilationResultsU, doneEvents[0]);
                    ThreadPool.QueueUserWorkItem(thrds[0].ThreadPoolCallback, threadArgs[0]);
                    doneEvents[1] = new ManualResetEvent(false);
                    thrds[1] = new MonteCarloThreadsDupire(compilationResultsD, doneEvents[1]);
                    ThreadPool.QueueUserWorkItem(thrds[1].ThreadPoolCallback, threadArgs[1]);
                    doneEvents[2] = new ManualResetEvent(false);
                    thrds[2] = new MonteCarloThreadsDupire(compilationResultsMid, doneEvents[2]);
                    ThreadPool.QueueUserWorkItem(thrds[2].ThreadPoolCallback, threadArgs[2]);
                    foreach (ManualResetEvent doneEvent in doneEvents)
                    {
                        doneEvent.WaitOne();
                    }
                    for (int basketCount = 0; basketCount < greekcount; basketCount++)
                    {
                        // The whole _premium text is converted; there is no '~' split as in the
                        // greeks method. A non-numeric value throws into the catch, which returns
                        // "0".
                        results[basketCount] = Convert.ToDouble(thrds[basketCount]._premium);
                    }
                    premiumU = Convert.ToDouble(results[0]);
                    premiumD = Convert.ToDouble(results[1]);
                    premiumMid = Convert.ToDouble(results[2]);

                    writeDebugLog("Premium Upper " + premiumU.ToString());
                    writeDebugLog("Premium Lower " + premiumD.ToString());
                    writeDebugLog("Premium Mid " + premiumMid.ToString());
                    if (double.IsInfinity(premiumU) || double.IsNaN(premiumU) || double.IsNegativeInfinity(premiumU) || double.IsPositiveInfinity(premiumU))
                    { writeDebugLog("Unable to backsolve Upper Premium is Infinity"); return "Unable to backsolve"; }
                    if (double.IsInfinity(premiumD) || double.IsNaN(premiumD) || double.IsNegativeInfinity(premiumD) || double.IsPositiveInfinity(premiumD))
                    { writeDebugLog("Unable to backsolve Lower Premium is Infinity"); return "Unable to backsolve"; }
                    if (double.IsInfinity(premiumMid) || double.IsNaN(premiumMid) || double.IsNegativeInfinity(premiumMid) || double.IsPositiveInfinity(premiumMid))
                    { writeDebugLog("Unable to backsolve Mid Premium is Infinity"); return "Unable to backsolve"; }
                    // Central-difference slope of premium against the variable over a span of 2 ×
                    // diff = 20.
                    delta = (premiumU - premiumD) / (2 * diff);
                    if (delta != 0)
                    {
                        // Newton step. Example: target 5, x = 100, P(110) = 6, P(90) = 4, P(100) =
                        // 5.5 → slope 0.1, so root = 100 − 0.5 / 0.1 = 95.
                        root = tempTarget - ((premiumMid - target_Premium) / delta);
                    }
                    else { writeDebugLog("Unable to backsolve Delta is zero"); return "Unable to backsolve"; }
                    writeDebugLog("Delta " + delta.ToString());
                    writeDebugLog("new root  " + root.ToString());
                    // Checked after the update, so a non-finite slope or root ends the solve with
                    // "Unable to backsolve".
                    if (double.IsInfinity(delta) || double.IsNaN(delta) || double.IsNegativeInfinity(delta) || double.IsPositiveInfinity(delta))
                    { writeDebugLog("Unable to backsolve Delta is zero"); return "Unable to backsolve"; }
                    if (double.IsInfinity(root) || double.IsNaN(root) || double.IsNegativeInfinity(root) || double.IsPositiveInfinity(root))
                    { writeDebugLog("Unable to backsolve TempTarget is zero"); return "Unable to backsolve"; }
                }
                else
                {
                    writeDebugLog("DLL NOT GENERATED ");
                    return "0";
                }

            } while ((Math.Abs(premiumMid - target_Premium) > accuracy) && (iCounter <= iterations));
            // This message depends on a fixed count of 20, not on the iterations argument.
            if (iCounter >= 20)
            { writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted"); }
            writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root.ToString());

            // The value returned is the update from the last step, one Newton step past the value
            // whose mid premium ended the loop.
            return root.ToString();
        }
        catch (Exception e)
        {
            writeDebugLog("BACK SOLVE FAILED  ");
            writeDebugLog("REASON " + e.ToString());
            // Any exception in compiling, running or parsing is logged and reported as "0".
            return "0";
        }
    }

}

/*
 * Computes finite-difference sensitivities of a Dupire Monte Carlo premium by repricing under
 * bumped inputs and combining the premiums: a tenor difference, a rate difference per currency
 * group, and second-order spot, volatility-surface and mixed spot/volatility differences. Most
 * methods compile one pricing assembly through generateDLLForDupire and queue one thread-pool work
 * item per bumped scenario. Each work item is driven by a MonteCarloThreadsDupire object that
 * holds the shared compiled result and its own ManualResetEvent. The caller blocks until every
 * event is set, reads each worker's _premium, keeps the numeric field before the first '~', and
 * combines the values with fixed weights. Rho, and the base premium used by gamma and volga, come
 * instead from direct getPremiumUsingDupire calls. Results go to and are returned through the
 * shared _finalResult field as comma-separated values, or as appended error text when compilation
 * or pricing fails.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using Microsoft.CSharp;


//Added for Pricing Call
using System.Threading;


    public partial class MonteCarloThreadingClass
    {

        public string getThetaGenericThreadDupire(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings,
                                            string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            try
            {
                int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
                // Fixed at two. Index 0 is the shorter tenor and index 1 the longer one; the
                // arrays below are sized from this value, and the result formula reads the two
                // slots by position.
                int combinations = 2; //No Of threads to be created total both Tenor (+-1)

                double PresentValue;
                double Tenor;
                double Spotvalue = 0;
                double SpotValuePlus1Day = 0;
                double ThetaValue;

                string[] PV = null;

                double[] PresentValueArr = new double[combinations];
                // Parallel arrays indexed by run: doneEvents[i] is the completion signal for
                // PVthreads[i], and that worker's _premium is later parsed into
                // PresentValueArr[i].
                ManualResetEvent[] doneEvents = new ManualResetEvent[combinations];
                MonteCarloThreadsDupire[] PVthreads = new MonteCarloThreadsDupire[combinations];
                string hashStr = string.Empty;
                string str = string.Empty;

                // The one-unit steps are applied to the parsed tenor and turned back into strings,
                // because the worker arguments carry tenor as text. A fractional tenor such as
                // 10.5 yields "9.5" and "11.5".
                Tenor = Convert.ToDouble(totalTenor);
                string[] NewTenor = new string[2];
                NewTenor[0] = (Tenor - 1).ToString();
                NewTenor[1] = (Tenor + 1).ToString();

                //CHeck Seeded then start day else 0
                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    // A seeded request (case-insensitive TRUE, YES or Y) passes startDay as
                    // hashStr to every worker. Any other value passes "0". Both runs receive the
                    // same hashStr.
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }
                writeDebugLog("\t---------------------------------- DUPIRE MONTE CARLO INITIATED ------------------------------------");
                writeDebugLog("Dupire MonteCarlo Start");
                // Compiles the pricing code once from the three expressions and the grid sizes.
                // The returned CompilerResults is shared by both workers, and a null return takes
                // the error branch below instead of throwing.
                CompilerResults invoker = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);
                writeDebugLog("Generic Theta Dupire called\n");

                if (invoker != null)
                {

                    //Create it
                    for (int i = 0; i < combinations; i++)
                    {
                        // Each run gets its own copy of the surface, so the two concurrent workers
                        // never hold the same array instance. Clone on a double array copies the
                        // values.
                        double[,,] temp = volsurf.Clone() as double[,,];
                        // The event starts unsignalled and is handed to the worker object. The
                        // main thread detects that worker's completion by waiting on this event.
                        doneEvents[i] = new ManualResetEvent(false);
                        PVthreads[i] = new MonteCarloThreadsDupire(invoker, doneEvents[i]);

                        threadArgsDupire tArgs = new threadArgsDupire();

                        tArgs._initialSpot = initialSpot;
                        tArgs._hashStr = hashStr;
                        tArgs._rate = rate;
                        tArgs._dividendYield = dividendYield;
                        tArgs._volsurf = temp;
                        tArgs._correlation = correlation;
                        tArgs._startDay = startDay;
                        // Only the tenor differs between the two runs: run 0 gets Tenor - 1 and
                        // run 1 gets Tenor + 1.
                        tArgs._totalTenor = NewTenor[i];

                        // QueueUserWorkItem returns at once, and the work runs on pool threads in
                        // no guaranteed order. For that reason, results are collected by index
                        // rather than by completion.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PVthreads[i].ThreadPoolCallback), tArgs);
                    }

                    //Here is the waiting part, when the main thread sleeps until the worker thread signals it 
                    foreach (ManualResetEvent Event in doneEvents) Event.WaitOne();
                    //Here the main thread continues...

                    //Get all results
                    for (int i = 0; i < combinations; i++)
                    {
                        // Read only after every wait above has returned. The premium string may
                        // carry extra '~'-separated fields; only the first is parsed, using the
                        // current culture. A non-numeric value throws FormatException, which
                        // leaves through the catch block.
                        PresentValueArr[i] = Convert.ToDouble(PVthreads[i]._premium.Split("~".ToCharArray())[0]);
                    }
                    Spotvalue = PresentValueArr[0];
                    SpotValuePlus1Day = PresentValueArr[1];
                    // Central difference over a two-unit tenor span: -(PV(T-1) - PV(T+1)) / 2,
                    // rounded to four decimals, with no division by the span itself.
                    PresentValue = Math.Round(-(Spotvalue - SpotValuePlus1Day) / 2, 4);
                    _finalResult = PresentValue.ToString();
                }
                else
                {
                    //Failed to Generate DLL
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                    // On compile failure, the message is appended to whatever _finalResult already
                    // holds, together with the current date and time, and that combined text is
                    // returned.
                    _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            // Logged on both the success path and the compile-failure path before returning.
            writeDebugLog(_finalResult.ToString() + "is Theta\n");
            return _finalResult;
        }

        /// <summary>
        /// Computes one rate sensitivity per underlying, grouped by currency. For each currency
        /// first seen at position i, every underlying that shares it has its rate raised and
        /// lowered by 0.01 together. The payoff is priced at both rate lists, and rhoArr[i]
        /// receives (high - low) / 2 rounded to four places. Positions whose currency was already
        /// handled, or is empty, stay 0 in the returned comma-separated list.
        /// </summary>
        public string getRhoGenericDupire(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings, string correlation,
                                   string simulations, string init_Expression, string path_Expression, string payoff_Expression, string currencyStr, double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
            double[] rhoArr = new double[noOfUnderlying];
            double[] initMuarr = new double[noOfUnderlying];
            // rate and currencyStr are comma-separated, and each needs at least noOfUnderlyings
            // entries, or the indexing below throws IndexOutOfRangeException. Extra entries are
            // ignored.
            string[] rateArr = rate.Split(new char[] { ',' });
            string[] currencyArr = currencyStr.Split(new char[] { ',' });
            string initMuLow = string.Empty;
            string initMuHigh = string.Empty;
            string result1 = string.Empty;
            string result2 = string.Empty;
            double premium1 = 0; double premium2 = 0;
            string fxCurrency = string.Empty;

            writeDebugLog("\t----------------------------------DUPIRE RHO COMPUTATION INITIATED ------------------------------------ \n");

            for (int n = 0; n < initMuarr.Length; n++)
            {
                initMuarr[n] = Convert.ToDouble(rateArr[n]);
                writeDebugLog("\n\n initMuarr is " + n.ToString() + initMuarr[n].ToString() + "\n");
            }

            writeDebugLog("Dupire MonteCarlo Start");

            for (int i = 0; i < initMuarr.Length; i++)
            {
                initMuHigh = string.Empty;
                initMuLow = string.Empty;

                // Entries are blanked as their currency group is processed. An empty entry here
                // therefore means this underlying was already bumped with an earlier one, or had
                // no currency, and it is skipped with rhoArr[i] left at 0. Example: currencies
                // "USD,USD,EUR" run the USD group at i = 0, skip i = 1, and run EUR at i = 2.
                if (currencyArr[i] != string.Empty)
                {
                    fxCurrency = currencyArr[i];

                    // Builds both rate lists in underlying order, bumping only the entries whose
                    // currency matches fxCurrency. Example: with rates 0.02,0.03,0.01 and
                    // currencies USD,USD,EUR at i = 0, the high list is roughly 0.03,0.04,0.01 and
                    // the low list roughly 0.01,0.02,0.01, as formatted by double.ToString.
                    for (int k = 0; k < initMuarr.Length; k++)
                    {
                        if (currencyArr[k] != string.Empty)
                        {
                            if (fxCurrency == currencyArr[k])
                            {
                                initMuHigh = initMuHigh + (initMuarr[k] + 0.01).ToString() + ",";
                                initMuLow = initMuLow + (initMuarr[k] - 0.01).ToString() + ",";
                                // Blanking the matched entry, including position i itself, means
                                // each currency group is bumped and reported only once, at its
                                // first position.
                                currencyArr[k] = string.Empty;
                            }
                            else
                            {
                                initMuHigh = initMuHigh + initMuarr[k].ToString() + ",";
                                initMuLow = initMuLow + initMuarr[k].ToString() + ",";
                            }
                        }
                        else
                        {
                            initMuHigh = initMuHigh + initMuarr[k].ToString() + ",";
                            initMuLow = initMuLow + initMuarr[k].ToString() + ",";
                        }
                    }

                    // Removes the trailing separator left by the loop, so each list has exactly
                    // noOfUnderlyings values.
                    initMuHigh = initMuHigh.TrimEnd(',');
                    initMuLow = initMuLow.TrimEnd(',');

                    double[,,] volsurf_cloneDN = volsurf.Clone() as double[,,];
                    // Priced at the raised rates. A copy of the surface is passed rather than
                    // volsurf itself.
                    result1 = getPremiumUsingDupire(seeded, initialSpot, startDay, initMuHigh, dividendYield, totalTenor,
                                               noOfUnderlyings, correlation, simulations, init_Expression, path_Expression,
                                               payoff_Expression, volsurf_cloneDN, colSize, rowSize, FX_EQ_Flag);
                    volsurf.Clone();

                    if (FX_EQ_Flag == "EQ")
                    {
                        result2 = getPremiumUsingDupire(seeded, initialSpot, startDay, initMuLow, dividendYield, totalTenor,
                                                   noOfUnderlyings, correlation, simulations, init_Expression, path_Expression,
                                                   payoff_Expression, volsurf_cloneDN, colSize, rowSize, "EQ");
                    }
                    else
                    {
                        result2 = getPremiumUsingDupire(seeded, initialSpot, startDay, initMuLow, dividendYield, totalTenor,
                                                    noOfUnderlyings, correlation, simulations, init_Expression, path_Expression,
                                                    payoff_Expression, volsurf_cloneDN, colSize, rowSize, "EQ");
                    }

                    // If either pricing result starts with "ERROR", this group contributes
                    // nothing: rhoArr[i] stays 0 and the error text is appended to _finalResult. A
                    // later successful group overwrites _finalResult with the joined rhoArr.
                    if (result1.StartsWith("ERROR") || result2.StartsWith("ERROR"))
                    {
                        writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED Runtime Exception------------------------------------ \n\n");
                        _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t----------------------------------DUPIRE MONTE CARLO FAILED Runtime Exception------------------------------------ \n\n";
                    }
                    else
                    {
                        writeDebugLog(result1.Split("~".ToCharArray())[0] + "is premium 1 for Underlying " + i.ToString() + " initMuLow "+ initMuLow + "\n");
                        writeDebugLog(result2.Split("~".ToCharArray())[0] + "is premium 2 for Underlying " + i.ToString() + " initMuHigh " + initMuHigh + "\n");

                        // Only the first '~'-separated field is the premium, and it is parsed with
                        // the current culture.
                        premium1 = Convert.ToDouble(result1.Split("~".ToCharArray())[0]);
                        premium2 = Convert.ToDouble(result2.Split("~".ToCharArray())[0]);

                        writeDebugLog(premium1.ToString() + "    " + premium2.ToString());

                        // Half the high-minus-low difference, with no division by the 0.02 rate
                        // span. Example: premiums 5.30 and 5.10 give (5.30 - 5.10) / 2 = 0.1.
                        rhoArr[i] = Math.Round((premium1 - premium2) / (2), 4);

                        writeDebugLog(rhoArr[i].ToString() + "is Rho" + i.ToString() + "\n");
                        // Rejoined after each successful group. The list covers every position in
                        // order, with zeros for positions not yet reached or skipped.
                        _finalResult = string.Join(",", rhoArr);
                    }
                }
            }
            writeDebugLog("\nfinal Rho CSV is\t " + _finalResult + "\n");
            // If no position has a non-empty currency, no pricing runs and the value already in
            // _finalResult is returned unchanged.
            return _finalResult;
        }

        /// <summary>
        /// Computes second-order spot sensitivities for every unordered pair of underlyings,
        /// including each underlying paired with itself. The pairs are repriced in parallel at 1%
        /// multiplicative spot bumps and combined with a base premium priced once at the unbumped
        /// spots. Output order follows the nested loops; for n = 2 it is (0,0), (0,1), (1,1).
        /// </summary>
        public string getGammaGenericThreadDupire(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings,
                                        string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            try
            {
                int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
                double[] PresentValueArr = new double[noOfUnderlying];
                // Scratch copy of the spots. It is reset from PresentValueArr before each bumped
                // scenario, so bumps never accumulate across scenarios.
                double[] initMuarr = new double[noOfUnderlying];
                string[] PV;
                string[] spotArr = initialSpot.Split(new char[] { ',' });
                double GammaValue;
                // One slot per unordered pair with repetition: n(n-1)/2 cross pairs plus n
                // diagonal entries, for example 3 slots for n = 2 and 6 for n = 3.
                double[] retvar = new double[noOfUnderlying * (noOfUnderlying - 1) / 2 + noOfUnderlying];
                string SpotPlus = string.Empty; string SpotMinus = string.Empty; string SpotPlusMinus = string.Empty; string SpotPlusPlus = string.Empty;
                double VP_SpotPlus = 0; double VP_SpotMinus = 0; double VP_SpotPlusMinus = 0; double VP_SpotPlusPlus = 0;

                // Each diagonal entry needs two repricings and each cross pair needs four. So n =
                // 2 needs 1*4 + 2*2 = 8 worker runs, and n = 3 needs 3*4 + 3*2 = 18. The integer
                // division is exact because n(n-1) is a product of consecutive integers and
                // therefore even.
                int combinations = (noOfUnderlying * (noOfUnderlying - 1) / 2 * 4) + (noOfUnderlying * 2); //No Of threads to be created total both Spot (+-1)
                // One spot-list string per worker, filled in the same order the result loop later
                // consumes.
                string[] InitialSpotCountList = new string[combinations];
                double[] PresentValueArrCombinations = new double[combinations];
                ManualResetEvent[] doneEvents = new ManualResetEvent[combinations];
                MonteCarloThreadsDupire[] PVthreads = new MonteCarloThreadsDupire[combinations];

                string hashStr = string.Empty;

                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }

                writeDebugLog("\t----------------------------------DUPIRE GAMMA COMPUTATION INITIATED ------------------------------------ \n");

                double PV_init = 0;

                PV_init = Convert.ToDouble((getPremiumUsingDupire(seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation,
                                                                  simulations, init_Expression, path_Expression, payoff_Expression, volsurf, colSize, rowSize, FX_EQ_Flag)).Split("~".ToCharArray())[0]);


                for (int p = 0; p < PresentValueArr.Length; p++)
                {
                    // Parses the base spots into PresentValueArr. initialSpot must hold at least
                    // noOfUnderlyings comma-separated numbers.
                    PresentValueArr[p] = Convert.ToDouble(spotArr[p]);
                }

                //Generate DLL
                writeDebugLog("DUPIRE Generic Gamma called\n");

                // Compiled after the base premium is priced. Every worker run below shares this
                // one compiled result.
                CompilerResults invoker = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);

                if (invoker != null)
                {
                    // j is the running write position in InitialSpotCountList; after both loops it
                    // equals combinations.
                    int j = 0;
                    for (int i = 0; i < PresentValueArr.Length; i++)
                    {
                        for (int u = i; u < PresentValueArr.Length; u++)
                        {
                            SpotPlus = string.Empty; SpotMinus = string.Empty; SpotPlusMinus = string.Empty; SpotPlusPlus = string.Empty;
                            PresentValueArr.CopyTo(initMuarr, 0);
                            // Diagonal pair: scenario 1 raises spot u by 1% and scenario 2 lowers
                            // it by 1%. Example: with spots 100,50 and u = 0, the first spot
                            // becomes 100*1.01 and then 100*0.99, while the second stays at 50.
                            if (i == u)
                            {
                                initMuarr[u] = initMuarr[u] * 1.01;
                                // Serialised with string.Join as a comma-separated list for the
                                // worker and stored at slot j.
                                SpotPlus = string.Join(",", initMuarr); InitialSpotCountList[j] = SpotPlus; j++;
                                PresentValueArr.CopyTo(initMuarr, 0);
                                initMuarr[u] = initMuarr[u] * (0.99);
                                SpotMinus = string.Join(",", initMuarr); InitialSpotCountList[j] = SpotMinus; j++;
                            }
                            else
                            {
                                // Cross pair: four scenarios in the fixed order (i up, u up), (i
                                // up, u down), (i down, u up), (i down, u down). Each is built
                                // from a fresh copy of the base spots, and the result loop reads
                                // the slots by position in this same order.
                                initMuarr[i] = initMuarr[i] * 1.01;
                                initMuarr[u] = initMuarr[u] * 1.01;
                                SpotPlus = string.Join(",", initMuarr); InitialSpotCountList[j] = SpotPlus; j++;
                                PresentValueArr.CopyTo(initMuarr, 0);
                                initMuarr[i] = initMuarr[i] * 1.01;
                                initMuarr[u] = initMuarr[u] * (0.99);
                                SpotPlusMinus = string.Join(",", initMuarr);
                                InitialSpotCountList[j] = SpotPlusMinus; j++;
                                PresentValueArr.CopyTo(initMuarr, 0);
                                initMuarr[i] = initMuarr[i] * (0.99);
                                initMuarr[u] = initMuarr[u] * 1.01;
                                SpotMinus = string.Join(",", initMuarr); InitialSpotCountList[j] = SpotMinus; j++;
                                PresentValueArr.CopyTo(initMuarr, 0);
                                initMuarr[i] = initMuarr[i] * (0.99);
                                initMuarr[u] = initMuarr[u] * (0.99);
                                SpotPlusPlus = string.Join(",", initMuarr);
                                InitialSpotCountList[j] = SpotPlusPlus; j++;
                            }
                        }
                    }

                    writeDebugLog("Dupire MonteCarlo Start");
                    //Create it
                    for (int i = 0; i < combinations; i++)
                    {
                        // A fresh surface copy per worker, so concurrent runs never share an array
                        // instance. Only the spot list varies between these runs.
                        double[,,] volsurf_clone6 = volsurf.Clone() as double[,,];
                        doneEvents[i] = new ManualResetEvent(false);
                        PVthreads[i] = new MonteCarloThreadsDupire(invoker, doneEvents[i]);

                        threadArgsDupire tArgs = new threadArgsDupire();

                        tArgs._initialSpot = InitialSpotCountList[i];
                        tArgs._hashStr = hashStr;
                        tArgs._rate = rate;
                        tArgs._dividendYield = dividendYield;
                        tArgs._volsurf = volsurf_clone6;
                        tArgs._correlation = correlation;
                        tArgs._startDay = startDay;
                        tArgs._totalTenor = totalTenor;

                        ThreadPool.QueueUserWorkItem(new WaitCallback(PVthreads[i].ThreadPoolCallback), tArgs);
                    }

                    //Here is the waiting part, when the main thread sleeps until the worker thread signals it 
                    foreach (ManualResetEvent Event in doneEvents) Event.WaitOne();
                    //Here the main thread continues...

                    //Get all results
                    for (int i = 0; i < combinations; i++)
                    {
                        // Read after every event has been waited on, using the same index as the
                        // scenario list.
                        PresentValueArrCombinations[i] = Convert.ToDouble(PVthreads[i]._premium.Split("~".ToCharArray())[0]);
                    }

                    // Replays the exact loop order used to build the scenarios, so j lands on the
                    // matching premiums and k fills retvar in pair order.
                    j = 0;
                    int k = 0;
                    for (int i = 0; i < PresentValueArr.Length; i++)
                    {
                        for (int u = i; u < PresentValueArr.Length; u++)
                        {
                            if (i == u)
                            {
                                VP_SpotPlus = PresentValueArrCombinations[j]; j++;
                                VP_SpotPlusPlus = PresentValueArrCombinations[j]; j++;
                                // Diagonal gamma: (P(up) - 2*P(base) + P(down)) / 1, rounded to
                                // four places. Example: 10.6, 10.0 and 9.5 give 10.6 - 20.0 + 9.5
                                // = 0.1.
                                GammaValue = Math.Round((VP_SpotPlus - 2 * PV_init + VP_SpotPlusPlus) / (1), 4);
                                retvar[k] = GammaValue; k++;
                                writeDebugLog(GammaValue.ToString() + " is Gamma for Underlying" + i.ToString() + " Simple Gamma \n");
                            }
                            else
                            {
                                VP_SpotPlus = PresentValueArrCombinations[j]; j++;
                                VP_SpotPlusMinus = PresentValueArrCombinations[j]; j++;
                                VP_SpotMinus = PresentValueArrCombinations[j]; j++;
                                VP_SpotPlusPlus = PresentValueArrCombinations[j]; j++;
                                // The slots are read in build order, so this is (P(up,up) -
                                // P(down,up) - P(up,down) + P(down,down)) / 4. Example: slots 11,
                                // 10.2, 9.9 and 9.5 give (11 - 9.9 - 10.2 + 9.5) / 4 = 0.1.
                                GammaValue = Math.Round((VP_SpotPlus - VP_SpotMinus - VP_SpotPlusMinus + VP_SpotPlusPlus) / (4), 4);
                                retvar[k] = GammaValue; k++;
                                writeDebugLog(GammaValue.ToString() + " is Gamma for Underlying " + i.ToString() + " " + u.ToString() + " Cross Gamma \n");
                            }
                        }
                    }
                    // Joined in pair order. On a compile failure this assignment is skipped and
                    // error text is appended instead.
                    _finalResult = string.Join(",", retvar);
                }
                else
                {
                    //Failed to Generate DLL
                    writeDebugLog("\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                    // Appends to the existing _finalResult together with the current date and
                    // time, as in the tenor method.
                    _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t----------------------------------DUPIRE MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            writeDebugLog(" Final Gamma Csv is  " + _finalResult);

            return _finalResult;
        }

        /// <summary>
        /// Computes second-order sensitivities to the volatility surface for every unordered pair
        /// of underlyings, including each one paired with itself. Whole surface slices are shifted
        /// additively by 0.01 and repriced in parallel, while spots, rates and tenor stay fixed. It
        /// follows the spot version: a direct base premium for the diagonal centre, one compiled
        /// assembly, and n(n-1)/2*4 + 2n workers whose premiums are combined in loop order.
        /// </summary>
        public string getVolgaGenericThreadDupire(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings,
                                        string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            try
            {
                int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
                double[] PresentValueArr = new double[noOfUnderlying];
                double[] initMuarr = new double[noOfUnderlying];
                double VolgaValue;
                // Same pair count as the spot version: n(n-1)/2 + n values.
                double[] retvar = new double[noOfUnderlying * (noOfUnderlying - 1) / 2 + noOfUnderlying];
                double[,,] SpotPlus, SpotMinus, SpotPlusPlus, SpotMinusMinus;
                double VP_SpotPlus = 0, VP_SpotMinus = 0, VP_SpotPlusPlus = 0, VP_SpotMinusMinus = 0;
                int combinations = (noOfUnderlying * (noOfUnderlying - 1) / 2 * 4) + (noOfUnderlying * 2); //No Of threads to be created total both Vol (+-1), FOR CROSS CASE '4', FOR SIMPLE CASE '2'
                // Bumped surfaces in the order the result loop reads them. Its count equals
                // combinations because each diagonal pair adds two surfaces and each cross pair
                // adds four.
                List<double[,,]> volSurfListCombinations = new List<double[,,]>();
                double[] PresentValueArrCombinations = new double[combinations];
                ManualResetEvent[] doneEvents = new ManualResetEvent[combinations];
                MonteCarloThreadsDupire[] PVthreads = new MonteCarloThreadsDupire[combinations];
                string hashStr = string.Empty;

                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }

                writeDebugLog("\t---------------------------------- VOLGA COMPUTATION INITIATED ------------------------------------ \n");

                double PV_init = 0;

                // Base premium for the diagonal formula, priced with the unbumped surface before
                // the blank-input check below.
                PV_init = Convert.ToDouble((getPremiumUsingDupire(seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, 
                                                                  correlation, simulations, init_Expression, path_Expression, payoff_Expression, 
                                                                  volsurf, colSize, rowSize, FX_EQ_Flag).Split("~".ToCharArray())[0]));

                writeDebugLog(" Generic Volga called\n");

                // If checkIsBlank flags any of the listed inputs, the inputs are logged, an error
                // string replaces _finalResult (rather than being appended), and that string is
                // returned without compiling. The expression strings and the surface are not part
                // of this check.
                if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations }))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("seeded : " + seeded);
                    writeDebugLog("initialSpot : " + initialSpot);
                    writeDebugLog("startDay : " + startDay);
                    writeDebugLog("rate : " + rate);
                    writeDebugLog("dividendYield : " + dividendYield);
                    writeDebugLog("totalTenor : " + totalTenor);
                    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                    writeDebugLog("correlation : " + correlation);
                    writeDebugLog("simulations : " + simulations);
                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";

                    return _finalResult;
                }

                //Generate DLL
                CompilerResults invoker = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);

                // compilerLog is a class-level switch; when it is set, the market inputs are
                // logged.
                if (compilerLog)
                {
                    writeDebugLog(" Params : ");
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                }

                if (invoker != null)
                {
                    // i counts the surfaces added. k is reset here and reused by the result loop;
                    // it indexes nothing during the build.
                    int i = 0; int k = 0;
                    for (int t = 0; t < noOfUnderlying; t++)
                    {
                        for (int u = t; u < noOfUnderlying; u++)
                        {
                            // Four fresh copies of the original surface per pair, so each scenario
                            // starts from unbumped values. Copies that the scenario does not use
                            // are discarded.
                            SpotPlus = null; SpotMinus = null; SpotPlusPlus = null; SpotMinusMinus = null;
                            SpotPlus = volsurf.Clone() as double[,,]; SpotMinus = volsurf.Clone() as double[,,];
                            SpotPlusPlus = volsurf.Clone() as double[,,]; SpotMinusMinus = volsurf.Clone() as double[,,];

                            // Diagonal pair: one copy of slice t is raised by 0.01 and another
                            // lowered by 0.01 at row indices 1..rowSize-1 and column indices
                            // 1..colSize-1, leaving row 0 and column 0 unchanged. rowSize and
                            // colSize must not exceed the surface's second and third dimensions,
                            // or IndexOutOfRangeException is thrown.
                            if (t == u)
                            {
                                for (int j = 1; j < rowSize; j++)
                                {
                                    for (int ct = 1; ct < colSize; ct++)
                                    {
                                        SpotPlus[t, j, ct] = SpotPlus[t, j, ct] + 0.01;
                                        SpotMinusMinus[t, j, ct] = SpotMinusMinus[t, j, ct] - 0.01;
                                    }
                                }
                                volSurfListCombinations.Add(SpotPlus); i++;
                                volSurfListCombinations.Add(SpotMinusMinus); i++;
                            }
                            else
                            {
                                // Cross pair: slices t and u are shifted together in four
                                // combinations, added in the order (t up, u up), (t up, u down),
                                // (t down, u up), (t down, u down).
                                for (int j = 1; j < rowSize; j++)
                                {
                                    for (int ct = 1; ct < colSize; ct++)
                                    {
                                        SpotPlus[t, j, ct] = SpotPlus[t, j, ct] + 0.01;
                                        SpotPlus[u, j, ct] = SpotPlus[u, j, ct] + 0.01;
                                    }
                                }
                                volSurfListCombinations.Add(SpotPlus); i++;
                                for (int j = 1; j < rowSize; j++)
                                {
                                    for (int ct = 1; ct < colSize; ct++)
                                    {
                                        SpotPlusPlus[t, j, ct] = SpotPlusPlus[t, j, ct] + 0.01;
                                        SpotPlusPlus[u, j, ct] = SpotPlusPlus[u, j, ct] - 0.01;
                                    }
                                }
                                volSurfListCombinations.Add(SpotPlusPlus); i++;
                                for (int j = 1; j < rowSize; j++)
                                {
                                    for (int ct = 1; ct < colSize; ct++)
                                    {
                                        SpotMinus[t, j, ct] = SpotMinus[t, j, ct] - 0.01;
                                        SpotMinus[u, j, ct] = SpotMinus[u, j, ct] + 0.01;
                                    }
                                }
                                volSurfListCombinations.Add(SpotMinus); i++;
                                for (int j = 1; j < rowSize; j++)
                                {
                                    for (int ct = 1; ct < colSize; ct++)
                                    {
                                        SpotMinusMinus[t, j, ct] = SpotMinusMinus[t, j, ct] - 0.01;
                                        SpotMinusMinus[u, j, ct] = SpotMinusMinus[u, j, ct] - 0.01;
                                    }
                                }
                                volSurfListCombinations.Add(SpotMinusMinus); i++;
                            }
                        }
                    }

                    //Create it
                        for (int p = 0; p < combinations; p++)
                    {
                        // Every worker gets the same spot list and tenor; only the surface
                        // differs. The surfaces are not copied again here, and each list entry
                        // goes to exactly one worker.
                        doneEvents[p] = new ManualResetEvent(false);
                        PVthreads[p] = new MonteCarloThreadsDupire(invoker, doneEvents[p]);

                        threadArgsDupire tArgs = new threadArgsDupire();

                        tArgs._initialSpot = initialSpot;
                        tArgs._hashStr = hashStr;
                        tArgs._rate = rate;
                        tArgs._dividendYield = dividendYield;
                        tArgs._volsurf = volSurfListCombinations[p];
                        tArgs._correlation = correlation;
                        tArgs._startDay = startDay;
                        tArgs._totalTenor = totalTenor;

                        ThreadPool.QueueUserWorkItem(new WaitCallback(PVthreads[p].ThreadPoolCallback), tArgs);
                    }

                    //Here is the waiting part, when the main thread sleeps until the worker thread signals it 
                    foreach (ManualResetEvent Event in doneEvents) Event.WaitOne();
                    //Here the main thread continues...

                    //Get all results
                    for (int p = 0; p < combinations; p++)
                    {
                        // Read only after all events have been waited on; index p matches the
                        // position in volSurfListCombinations.
                        PresentValueArrCombinations[p] = Convert.ToDouble(PVthreads[p]._premium.Split("~".ToCharArray())[0]);
                    }

                    // Resets both counters and walks the pairs in build order, so i reads the
                    // premiums in the same sequence they were queued.
                    i = 0; k = 0;
                    for (int t = 0; t < noOfUnderlying; t++)
                    {
                        for (int u = t; u < noOfUnderlying; u++)
                        {
                            if (t == u)
                            {
                                VP_SpotPlus = PresentValueArrCombinations[i]; i++;
                                VP_SpotMinus = PresentValueArrCombinations[i]; i++;
                                // Diagonal volga: (P(up) - 2*P(base) + P(down)) / 1, rounded to
                                // four places, with no division by the 0.01 shift. Example: 8.3,
                                // 8.0 and 7.8 give 8.3 - 16.0 + 7.8 = 0.1.
                                VolgaValue = Math.Round((VP_SpotPlus - 2 * PV_init + VP_SpotMinus) / (1), 4);
                                retvar[k] = VolgaValue; k++;
                                writeDebugLog(VolgaValue.ToString() + " is Volga for Underlying" + t.ToString() + " Simple Volga \n");
                            }
                            else
                            {
                                VP_SpotPlus = PresentValueArrCombinations[i]; i++;
                                VP_SpotMinus = PresentValueArrCombinations[i]; i++;
                                VP_SpotPlusPlus = PresentValueArrCombinations[i]; i++;
                                VP_SpotMinusMinus = PresentValueArrCombinations[i]; i++;
                                // The slots are read in build order, so this is (P(up,up) -
                                // P(down,up) - P(up,down) + P(down,down)) / 4. Example: slots 9,
                                // 8.1, 7.9 and 7.4 give (9 - 7.9 - 8.1 + 7.4) / 4 = 0.1.
                                VolgaValue = Math.Round((VP_SpotPlus - VP_SpotPlusPlus - VP_SpotMinus + VP_SpotMinusMinus) / (4), 4);
                                retvar[k] = VolgaValue; k++;
                                writeDebugLog(VolgaValue.ToString() + " is Volga for Underlying " + t.ToString() + " " + u.ToString() + " Cross Volga \n");
                            }
                        }
                    }

                    // Comma-separated in pair order; for n = 2 the three values are (0,0), (0,1),
                    // (1,1).
                    _finalResult = string.Join(",", retvar);
                }
                else
                {
                    //Failed to Generate DLL
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                    _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            writeDebugLog(" Final Volga Csv is  " + _finalResult);
            return _finalResult;
        }

        /// <summary>
        /// Computes mixed spot/volatility sensitivities for every ordered pair (i, u), including i
        /// = u. Spot i is scaled by 1.01 or 0.99 while surface slice u is shifted by +0.01 or
        /// -0.01, which gives four parallel repricings per pair. The n*n results are returned row
        /// by row, with i outer and u inner, so for n = 2 the order is (0,0), (0,1), (1,0), (1,1).
        /// No base premium is priced, because the formula uses only the four corner values.
        /// </summary>
        public string getVannaGenericThreadDupire(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings,
                                        string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, double[,,] volsurf, int colSize, int rowSize, string FX_EQ_Flag = "EQ")
        {
            try
            {
                int noOfUnderlying = Convert.ToInt32(noOfUnderlyings);
                double[] PresentValueArr = new double[noOfUnderlying];
                double VannaValue;
                // Ordered pairs, so n*n slots rather than the triangular count used for gamma and
                // volga.
                double[] retvar = new double[noOfUnderlying * noOfUnderlying];
                double VP_SpotPlus = 0d, VP_SpotMinus = 0d, VP_SpotPlusPlus = 0d, VP_SpotMinusMinus = 0d;
                // Four workers per ordered pair, for example 16 for n = 2.
                int combinations = (4 * noOfUnderlying * noOfUnderlying); //No Of threads to be created total
                string SpotPlus = string.Empty; string SpotMinus = string.Empty;
                List<double[,,]> volSurfListCombinations = new List<double[,,]>();
                List<string> spotListCombinations = new List<string>();
                double[,,] SpotPlusVol, SpotMinusVol, SpotPlusPlusVol, SpotMinusMinusVol;

                double[] PresentValueArrCombinations = new double[combinations];
                ManualResetEvent[] doneEvents = new ManualResetEvent[combinations];
                MonteCarloThreadsDupire[] PVthreads = new MonteCarloThreadsDupire[combinations];
                string hashStr = string.Empty;


                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }


                writeDebugLog("\t---------------------------------- VANNA COMPUTATION INITIATED ------------------------------------ \n");

                writeDebugLog(" Generic VANNA called\n");

                // The same blank-input guard as the volga method, but here it runs before any
                // pricing at all.
                if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations }))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("seeded : " + seeded);
                    writeDebugLog("initialSpot : " + initialSpot);
                    writeDebugLog("startDay : " + startDay);
                    writeDebugLog("rate : " + rate);
                    writeDebugLog("dividendYield : " + dividendYield);
                    writeDebugLog("totalTenor : " + totalTenor);
                    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                    writeDebugLog("correlation : " + correlation);
                    writeDebugLog("simulations : " + simulations);
                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";

                    return _finalResult;
                }
                //Generate DLL
                CompilerResults invoker = generateDLLForDupire(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, colSize, rowSize, FX_EQ_Flag);

                if (compilerLog)
                {
                    writeDebugLog(" Params : ");
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                }
                // Parsed after the blank check. initialSpot must hold at least noOfUnderlyings
                // numeric values.
                string[] initStrArr = initialSpot.Split(new char[] { ',' });
                for (int i = 0; i < PresentValueArr.Length; i++)
                {
                    PresentValueArr[i] = Convert.ToDouble(initStrArr[i]);
                    writeDebugLog("\n\n initSpotarr is " + i.ToString() + PresentValueArr[i].ToString());
                }               

                if (invoker != null)
                {
                    int j = 0; int k = 0;
                    for (int i = 0; i < noOfUnderlying; i++)
                    {
                        for (int u = 0; u < noOfUnderlying; u++)
                        {
                            SpotMinus = string.Empty;
                            SpotPlus = string.Empty;

                            // Four independent copies per pair, two shifted up and two down, so
                            // each scenario has its own array.
                            SpotPlusVol = volsurf.Clone() as double[,,];
                            SpotMinusVol = volsurf.Clone() as double[,,];
                            SpotPlusPlusVol = volsurf.Clone() as double[,,];
                            SpotMinusMinusVol = volsurf.Clone() as double[,,];

                            // Rebuilds both spot lists from the unbumped values for each pair,
                            // scaling only position i. Example: spots 100,50 with i = 1 give
                            // roughly "100,50.5" and "100,49.5".
                            for (int t = 0; t < noOfUnderlying; t++)
                            { 
                                if (i == t)
                                {
                                    SpotPlus = SpotPlus + (PresentValueArr[t] * 1.01).ToString() + ",";
                                    SpotMinus = SpotMinus + (PresentValueArr[t] * 0.99).ToString() + ",";
                                }
                                else
                                {
                                    SpotMinus = SpotMinus + PresentValueArr[t].ToString() + ",";
                                    SpotPlus = SpotPlus + PresentValueArr[t].ToString() + ",";
                                }
                            }

                            SpotMinus = SpotMinus.TrimEnd(',');
                            SpotPlus = SpotPlus.TrimEnd(',');

                            // Shifts slice u over row and column indices from 1 upward, leaving
                            // index 0 of each unchanged.
                            for (int xs = 1; xs < rowSize; xs++)
                            {
                                for (int ct = 1; ct < colSize; ct++)
                                {
                                    SpotPlusVol[u, xs, ct] = SpotPlusVol[u, xs, ct] + 0.01;
                                    SpotMinusVol[u, xs, ct] = SpotMinusVol[u, xs, ct] - 0.01;
                                    SpotPlusPlusVol[u, xs, ct] = SpotPlusPlusVol[u, xs, ct] + 0.01;
                                    SpotMinusMinusVol[u, xs, ct] = SpotMinusMinusVol[u, xs, ct] - 0.01;
                                }
                            }

                            // Queued order per pair: (spot up, vol up), (spot up, vol down), (spot
                            // down, vol up), (spot down, vol down). The result loop reads four
                            // premiums in this order.
                            spotListCombinations.Add(SpotPlus); volSurfListCombinations.Add(SpotPlusVol); j++;
                            spotListCombinations.Add(SpotPlus); volSurfListCombinations.Add(SpotMinusVol); j++;
                            spotListCombinations.Add(SpotMinus); volSurfListCombinations.Add(SpotPlusPlusVol); j++;
                            spotListCombinations.Add(SpotMinus); volSurfListCombinations.Add(SpotMinusMinusVol); j++;

                            SpotPlusVol = null; SpotMinusVol = null; SpotPlusPlusVol = null; SpotMinusMinusVol = null;
                        }
                    }

                    //Create it
                    for (int i = 0; i < combinations; i++)
                    {
                        doneEvents[i] = new ManualResetEvent(false);
                        PVthreads[i] = new MonteCarloThreadsDupire(invoker, doneEvents[i]);

                        threadArgsDupire tArgs = new threadArgsDupire();

                        // The spot list and surface at the same index were added together, so each
                        // worker receives a matching pair.
                        tArgs._initialSpot = spotListCombinations[i];
                        tArgs._hashStr = hashStr;
                        tArgs._rate = rate;
                        tArgs._dividendYield = dividendYield;
                        tArgs._volsurf = volSurfListCombinations[i];
                        tArgs._correlation = correlation;
                        tArgs._startDay = startDay;
                        tArgs._totalTenor = totalTenor;

                        ThreadPool.QueueUserWorkItem(new WaitCallback(PVthreads[i].ThreadPoolCallback), tArgs);
                    }

                    //Here is the waiting part, when the main thread sleeps until the worker thread signals it 
                    foreach (ManualResetEvent Event in doneEvents) Event.WaitOne();
                    //Here the main thread continues...

                    //Get all results
                    for (int i = 0; i < combinations; i++)
                    {
                        // Read after all events have been waited on, by the same index used to
                        // queue the scenarios.
                        PresentValueArrCombinations[i] = Convert.ToDouble(PVthreads[i]._premium.Split("~".ToCharArray())[0]);
                    }

                    j = 0; k = 0;
                    for (int i = 0; i < noOfUnderlying; i++)
                    {
                        for (int u = 0; u < noOfUnderlying; u++)
                        {

                            VP_SpotPlus = PresentValueArrCombinations[j]; j++;
                            VP_SpotMinus = PresentValueArrCombinations[j]; j++;
                            VP_SpotPlusPlus = PresentValueArrCombinations[j]; j++;
                            VP_SpotMinusMinus = PresentValueArrCombinations[j]; j++;
                            // The slots are read in queued order, so this is (P(S+,v+) - P(S+,v-)
                            // - P(S-,v+) + P(S-,v-)) / 4. Example: 10.5, 10.1, 9.8 and 9.8 give
                            // (10.5 - 10.1 - 9.8 + 9.8) / 4 = 0.1.
                            VannaValue = Math.Round((VP_SpotPlus - VP_SpotMinus - VP_SpotPlusPlus + VP_SpotMinusMinus) / (4), 4);
                            retvar[k] = VannaValue; k++;
                            writeDebugLog(VannaValue.ToString() + " is VANNA for Underlying " + i.ToString() + " " + u.ToString() + " Cross Vanna \n");

                        }
                    }

                    // Joined row by row, giving noOfUnderlyings squared comma-separated values.
                    _finalResult = string.Join(",", retvar);
                }
                else
                {
                    //Failed to Generate DLL
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                    // Appends to the existing _finalResult together with the current date and
                    // time, as in the other threaded methods.
                    _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            writeDebugLog(" Final VANNA Csv is  " + _finalResult);
            return _finalResult;
        }
    }

/*
 * Prices a multi-underlying payoff by Monte Carlo and turns bumped repricings into sensitivities:
 * vega, theta, rho, gamma, psi, plus a combined premium-and-greeks string. All inputs arrive as
 * strings, with one comma-separated entry per underlying. Most methods check for blank inputs and
 * compile a pricer with generateDLLVersion5. They then build one bumped parameter string per
 * scenario and queue a MonteCarloThreads work item for each on the ThreadPool. After waiting on
 * every ManualResetEvent, they parse the text before '~' in each _premium and take central
 * differences. Rho instead reprices serially through getPremiumOnly, and every method reads the
 * shared compilerLog and randomNums fields and writes its answer into the shared _finalResult
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.CSharp;
using System.Collections.Concurrent;
using System.Text;
using System.CodeDom.Compiler;


public partial class MonteCarloThreadingClass
{


    #region Monte Carlo Vega
    /// <summary>
    /// Returns a comma-separated vega per underlying: k's volatility is moved by +0.01 and by -0.01
    /// with the others unchanged, and (P_up - P_down)/2 is rounded to 4 places. This is the premium
    /// change per 0.01 of volatility, not a derivative divided by the bump.
    /// </summary>
    public string getVegaGenericThread(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility,
            string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression,
            string payoff_Expression)
    {
        try
        {
            int noOfUnderlyingsInt;
            double premVolAddSpot;
            double premVolSubSpot;

            int noOfUnderlyingsIntMulTwo;
            // The count is converted before the blank check, so a non-numeric count throws here
            // and is rethrown by the catch below.
            noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);
            noOfUnderlyingsIntMulTwo = noOfUnderlyingsInt * 2;
            double[] volarr = new double[noOfUnderlyingsInt];
            string[] a1 = volatility.Split(',');
            string volAdd = string.Empty;
            string volSubtract = string.Empty;
            string[] finalVega = new string[noOfUnderlyingsInt];

            premVolAddSpot = 0.0;
            premVolSubSpot = 0.0;
            int counter = 0;
            string hashStr = string.Empty;
            // Layout is paired: slot 2k holds the up-bumped list for underlying k and slot 2k+1
            // the down-bumped one. premVolumesArr, doneEvents and mctds use the same indexing.
            string[] volatilityVegaArr = new string[noOfUnderlyingsIntMulTwo];
            double[] premVolumesArr = new double[noOfUnderlyingsIntMulTwo];
            ManualResetEvent[] doneEvents = new ManualResetEvent[noOfUnderlyingsIntMulTwo];
            MonteCarloThreads[] mctds = new MonteCarloThreads[noOfUnderlyingsIntMulTwo];

            // Case-insensitive TRUE, YES or Y makes startDay the hash string passed to every work
            // item; anything else passes "0".
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                hashStr = startDay.ToString();
            }
            else
            {
                hashStr = "0";
            }

            writeDebugLog("\t---------------------------------- Vega COMPUTATION INITIATED ------------------------------------ \n");

            // On any blank input the method logs every argument and returns error text without
            // compiling anything.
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

                _finalResult = "\n\n ERROR " + Environment.NewLine+ "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            //Auto generate and compile the code
            System.CodeDom.Compiler.CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, "");

            // Parameter logging only; it has no effect on the computation.
            if (compilerLog)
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

            // A null compile result skips all pricing and falls through to the error branch.
            if (cr != null)
            {
                for (int k = 0; k < volarr.Length; k++)
                {
                    // The volatility list must have at least noOfUnderlyings entries; extra
                    // entries are ignored, and a short list throws IndexOutOfRange inside the try.
                    volarr[k] = Convert.ToDouble(a1[k]);
                    writeDebugLog("\n\n initvolarr is " + k + volarr[k]);
                }
                writeDebugLog("Generic Vega called\n");
                //Create the Volumes List for all the threads
                for (int k = 0; k < noOfUnderlyingsInt; k++)
                {
                    // Both strings are rebuilt from scratch for each underlying, so each scenario
                    // bumps exactly one volatility.
                    volAdd = string.Empty;
                    volSubtract = string.Empty;
                    for (int m = 0; m < noOfUnderlyingsInt; m++)
                    {
                        // Example with vols 0.2,0.3: k=0 gives "0.21,0.3" and "0.19,0.3", and k=1
                        // gives "0.2,0.31" and "0.2,0.29".
                        if (k == m)
                        {
                            volAdd = volAdd + (volarr[m] + 0.01) + ",";
                            volSubtract = volSubtract + (volarr[m] - 0.01) + ",";
                        }
                        else
                        {
                            volSubtract = volSubtract + (volarr[m]) + ",";
                            volAdd = volAdd + (volarr[m]) + ",";
                        }
                    }
                    // Values are formatted with the current culture and later split on commas, so
                    // this needs a culture whose decimal separator is not a comma.
                    volSubtract = volSubtract.TrimEnd(',');
                    volAdd = volAdd.TrimEnd(',');
                    // The up and down strings go into adjacent slots; the result loop depends on
                    // this order when it reads i*2 and i*2+1.
                    volatilityVegaArr[counter] = volAdd;
                    volatilityVegaArr[counter + 1] = volSubtract;
                    counter = counter + 2;
                }

                // One work item runs per bumped string, 2N in all. Each has its own reset event,
                // which is what the wait loop below blocks on.
                for (int i = 0; i < noOfUnderlyingsIntMulTwo; i++)
                {
                    doneEvents[i] = new ManualResetEvent(false);
                    mctds[i] = new MonteCarloThreads(cr, doneEvents[i]);
                    threadArgs args4 = new threadArgs();
                    args4._initialSpot = initialSpot;
                    args4._hashStr = hashStr;
                    args4._rate = rate;
                    args4._dividendYield = dividendYield;
                    // Only the volatility field differs between items. Spot, rate, dividend,
                    // correlation, tenor, hashStr and the shared randomNums are identical, so
                    // paired runs differ only in the bumped input.
                    args4._volatility = volatilityVegaArr[i];
                    args4._correlation = correlation;
                    args4._startDay = startDay;
                    args4._totalTenor = totalTenor;
                    args4._randomNums = randomNums;
                    ThreadPool.QueueUserWorkItem(mctds[i].ThreadPoolCallback, args4);
                }

                // Every item is waited on before any _premium is read, so no result is read from a
                // run that has not signalled.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    doneEvent.WaitOne();
                }

                for (int i = 0; i < noOfUnderlyingsIntMulTwo; i++)
                {
                    // Only the first '~'-separated field of each result is parsed as the premium.
                    premVolumesArr[i] = Convert.ToDouble(mctds[i]._premium.Split('~')[0]);
                }
                for (int i = 0; i < noOfUnderlyingsInt; i++)
                {
                    premVolAddSpot = premVolumesArr[i * 2];
                    premVolSubSpot = premVolumesArr[i * 2 + 1];
                    // Example: premiums 10.45 (up) and 10.05 (down) give (10.45 - 10.05)/2 = 0.2.
                    finalVega[i] = Math.Round(((premVolAddSpot - premVolSubSpot) / 2.0), 4).ToString();
                }
                _finalResult = string.Join(",", finalVega);
            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                // This branch appends to whatever _finalResult already held rather than replacing
                // it.
                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString()
                               + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }
            return _finalResult;
        }
        catch (Exception ex)
        {
            // Any parsing or indexing failure is rethrown to the caller; no partial result is
            // returned.
            throw ex;
        }
    }
    #endregion

    #region Monte Carlo Theta

    /// <summary>
    /// Reprices the whole book twice, at totalTenor-1 and at totalTenor+1, with every other input
    /// unchanged, and returns a single theta value whatever the number of underlyings.
    /// </summary>
    public string getThetaGenericThread(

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
            int noOfUnderlyingsInt;
            noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);

            // The variable is fixed at 2 because this method always runs exactly two scenarios.
            int noOfUnderlyingsIntMulTwo = 2;
            double premFromOne;
            double premFromTwo;
            double theta;
            double tenor;
            double[] premiumFinalArr = new double[noOfUnderlyingsIntMulTwo];

            ManualResetEvent[] doneEvents = new ManualResetEvent[noOfUnderlyingsIntMulTwo];
            MonteCarloThreads[] mctds = new MonteCarloThreads[noOfUnderlyingsIntMulTwo];

            string hashStr = string.Empty;


            // The tenor is parsed before the blank check, so a non-numeric tenor throws and is
            // rethrown below.
            tenor = Convert.ToDouble(totalTenor);

            string[] tenorArr = new string[2];

            // Example: tenor 30 gives scenario 0 at "29" and scenario 1 at "31".
            tenorArr[0] = (tenor - 1).ToString();
            tenorArr[1] = (tenor + 1).ToString();

            // Same seeding rule as the other methods: a TRUE/YES/Y flag uses startDay as the hash
            // string, otherwise "0".
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                hashStr = startDay.ToString();
            }
            else
            {
                hashStr = "0";
            }

            writeDebugLog(" Generic Theta called\n");

            // Blank inputs return error text early, which also skips the theta log after the try.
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

                _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            //Auto generate and compile the code
            System.CodeDom.Compiler.CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, "");

            if (compilerLog)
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

            if (cr != null)
            {
                // Two work items share the same unbumped volatility list, randomNums and hashStr
                // and differ only in _totalTenor.
                for (int j = 0; j < noOfUnderlyingsIntMulTwo; j++)
                {
                    doneEvents[j] = new ManualResetEvent(false);
                    mctds[j] = new MonteCarloThreads(cr, doneEvents[j]);
                    threadArgs args3 = new threadArgs();
                    args3._initialSpot = initialSpot;

                    args3._hashStr = hashStr;
                    args3._rate = rate;
                    args3._dividendYield = dividendYield;
                    args3._volatility = volatility;
                    args3._correlation = correlation;
                    args3._startDay = startDay;
                    args3._totalTenor = tenorArr[j];
                    args3._randomNums = randomNums;
                    ThreadPool.QueueUserWorkItem(mctds[j].ThreadPoolCallback, args3);


                }

                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    doneEvent.WaitOne();
                }
                for (int j = 0; j < noOfUnderlyingsIntMulTwo; j++)
                {
                    // The first '~' field of each run's _premium is taken as its premium.
                    premiumFinalArr[j] = Convert.ToDouble(mctds[j]._premium.Split('~')[0]);
                }
                premFromOne = premiumFinalArr[0];
                premFromTwo = premiumFinalArr[1];
                // Equals (P(T+1) - P(T-1))/2. Example: 10.2 at tenor 29 and 10.6 at tenor 31 give
                // -(10.2 - 10.6)/2 = 0.2.
                theta = Math.Round((-(premFromOne - premFromTwo)/2.0), 4);
                _finalResult = theta.ToString();
            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString()
                               + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Reached after success or the null-compile branch, but not after the early blank-input
        // return.
        writeDebugLog(_finalResult.ToString()+ "is Theta\n");
        return _finalResult;
    }

    #endregion
    #region Monte Carlo Rho
    /// <summary>
    /// Computes rho per currency group. All underlyings sharing a currency code have their rates
    /// moved together by ±0.01, and two serial getPremiumOnly calls price each group; no blank
    /// check, compile or thread pool is used here.
    /// </summary>
    public string getRhoGeneric(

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

           string payoff_Expression,
           
           string currencyStr)
    {
        int noOfUnderlyingsInt;
        noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);
        double[] rateArr = new double[noOfUnderlyingsInt];
        double[] intiMu = new double[noOfUnderlyingsInt];
        // Both the rate list and currencyStr must have at least noOfUnderlyings entries, or the
        // loops below throw; there is no try here.
        string[] rateList = rate.Split(',');
        // Split returns a new array, so blanking entries below marks groups as processed without
        // touching the caller's string.
        string[] currencyArr = currencyStr.Split(',');
        string initMuLow = string.Empty;
        string initMuHigh = string.Empty;
        string premiumHighStr = string.Empty;
        string premiumLowStr = string.Empty;
        double premium = 0.0;
        double premiumPerMul = 0.0;
        string currency;

        writeDebugLog("\t---------------------------------- RHO COMPUTATION INITIATED ------------------------------------ \n");

        // Parses each underlying's rate; the array is only read afterwards, so every bumped list
        // starts from these values.
        for (int k = 0; k < intiMu.Length; k++)
        {
            intiMu[k] = Convert.ToDouble(rateList[k]);
            writeDebugLog("\n\n initMuarr is " + k + intiMu[k] +"\n");
        }

        writeDebugLog("Generic Rho called\n");

        if (compilerLog)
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

        for (int k = 0; k < intiMu.Length; k++)
        {
            initMuHigh = string.Empty;
            initMuLow = string.Empty;
            // An empty entry means that underlying was already bumped as part of an earlier group,
            // so no rho is computed at this index.
            if (currencyArr[k] != string.Empty)
            {
                currency = currencyArr[k];
                for (int i = 0; i < intiMu.Length; i++)
                {
                    if (currencyArr[i] != string.Empty)
                    {
                        if (currency == currencyArr[i])
                        {
                            initMuHigh = initMuHigh + (intiMu[i] + 0.01) + ",";
                            initMuLow = initMuLow + (intiMu[i] - 0.01) + ",";
                            // Clearing the entry marks it processed; since i also visits k itself,
                            // the group leader's own entry is cleared too.
                            currencyArr[i] = string.Empty;
                        }
                        else
                        {
                            initMuHigh = initMuHigh + (intiMu[i]) + ",";
                            initMuLow = initMuLow + (intiMu[i]) + ",";
                        }
                    }
                    else
                    {
                        // Entries cleared by earlier groups are copied unbumped.
                        initMuHigh = initMuHigh + (intiMu[i]) + ",";
                        initMuLow = initMuLow + (intiMu[i]) + ",";
                    }

                }
                initMuHigh = initMuHigh.TrimEnd(',');
                initMuLow = initMuLow.TrimEnd(',');
                // Both repricings pass the full unbumped spot, dividend, volatility and tenor;
                // only the rate list differs.
                premiumHighStr =
                    getPremiumOnly(
                        seeded, initialSpot, startDay, initMuHigh, dividendYield, volatility, totalTenor,
                        noOfUnderlyings, correlation, simulations, init_Expression, path_Expression,
                        payoff_Expression);
                premiumLowStr =
                    getPremiumOnly(
                        seeded, initialSpot, startDay, initMuLow, dividendYield, volatility, totalTenor,
                        noOfUnderlyings, correlation, simulations, init_Expression, path_Expression,
                        payoff_Expression);
                // A premium string beginning with ERROR appends an error message. A later
                // successful group reassigns _finalResult from rateArr and replaces that text.
                if (premiumHighStr.StartsWith("ERROR") || premiumLowStr.StartsWith("ERROR"))
                {
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED Runtime Exception------------------------------------ \n\n");
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString()
                                   + "\t---------------------------------- MONTE CARLO FAILED Runtime Exception------------------------------------ \n\n";
                }
                else
                {
                    writeDebugLog(premiumHighStr.Split('~')[0] + "is premium 1 for Underlying " + k + " initMuLow " + initMuLow + "\n");
                    writeDebugLog(premiumLowStr.Split('~')[0] + "is premium 2 for Underlying " + k + " initMuHigh " + initMuHigh + "\n");
                    premium = Convert.ToDouble(premiumHighStr.Split('~')[0]);
                    premiumPerMul = Convert.ToDouble(premiumLowStr.Split('~')[0]);
                    writeDebugLog(premium.ToString() +  "    " + premiumPerMul.ToString() );
                    // Rho lands only at the first index of each group, and other members stay 0.
                    // Example: currencies A,B,A give rho at indexes 0 and 1 and 0 at index 2.
                    rateArr[k] = Math.Round(((premium - premiumPerMul)/2.0), 4);
                    writeDebugLog(rateArr[k] + "is Rho" + k + "\n");
                    // The CSV is rebuilt after each group, so it always covers all groups
                    // processed so far.
                    _finalResult = string.Join(",", rateArr);
                }
            }
        }
        // If no entry had a currency code, _finalResult keeps whatever value it held before this
        // call.
        writeDebugLog("\nfinal Rho CSV is\t "+ _finalResult + "\n");

        return _finalResult;
    }
    #endregion
    #region Monte Carlo Gamma
    /// <summary>
    /// Computes a gamma for each underlying and a cross gamma for each pair using ±1% relative spot
    /// bumps. It returns N(N+1)/2 values, ordered row by row over pairs k&lt;=m.
    /// </summary>
    public string getGammaGenericThread(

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
            int noOfUnderlyingsInt;
            noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);
            double[] initSpotArr= new double[noOfUnderlyingsInt];
            double[] replaceInitSpotArr= new double[noOfUnderlyingsInt];
            string[] initialSpotArr = initialSpot.Split(',');
            double gammaValue;
            // The size is one entry per pair k<=m: N(N-1)/2 cross terms plus N diagonal terms, so
            // N=3 gives 3+3=6.
            double[] gammaArr = new double[((noOfUnderlyingsInt*(noOfUnderlyingsInt-1))/2)+noOfUnderlyingsInt];
            string afterStPlus = string.Empty;
            string afterStMinus = string.Empty;
            string afterStIPlusJMinus = string.Empty;
            string afterStIMinusJPlus = string.Empty;
            double premA = 0.0;
            double premC = 0.0;
            double premB = 0.0;
            double premD = 0.0;
            // Two scenarios per diagonal and four per cross pair: N=3 gives 3*4 + 3*2 = 18 work
            // items.
            int NoOfThreads = ((noOfUnderlyingsInt*(noOfUnderlyingsInt-1)/2)*4)+ (noOfUnderlyingsInt*2);

            // v holds the bumped spot lists in build order, and valuesArr holds their premiums in
            // the same order.
            string[] v = new string[NoOfThreads];
            double[] valuesArr = new double[NoOfThreads];

            ManualResetEvent[] doneEvents = new ManualResetEvent[NoOfThreads];
            MonteCarloThreads[] mctds = new MonteCarloThreads[NoOfThreads];

            string hashStr = string.Empty;

            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                hashStr = startDay.ToString();
            }
            else
            {
                hashStr = "0";
            }

            writeDebugLog("\t---------------------------------- GAMMA COMPUTATION INITIATED ------------------------------------ \n");

            // The unbumped base premium comes from getPremiumOnly and runs before the blank check
            // and before compilation. A non-numeric first '~' field throws here.
            double premium = Convert.ToDouble(getPremiumOnly(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression).Split('~')[0]);


            for (int k = 0; k < initSpotArr.Length; k++)
            {
                // The spot list must have at least N entries; this array stays unmodified and is
                // the source for every reset below.
                initSpotArr[k] = Convert.ToDouble(initialSpotArr[k]);
            }
            writeDebugLog(" Generic Gamma called\n");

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

                _finalResult = "\n\n ERROR " + Environment.NewLine+ "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            //Auto generate and compile the code
            System.CodeDom.Compiler.CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, "");

            if (compilerLog)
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

            if (cr != null)
            {
                int ctr = 0;
                // The upper triangle is walked in this exact order, and the decoding loop further
                // down repeats it so that ctr points to the matching premiums.
                for (int k = 0; k < noOfUnderlyingsInt; k++)
                {
                    for (int m = k; m < noOfUnderlyingsInt; m++)
                    {
                        afterStPlus = string.Empty;
                        afterStMinus = string.Empty;
                        afterStIPlusJMinus = string.Empty;
                        afterStIMinusJPlus = string.Empty;
                        // The working copy is reset from the original spots before each pair, so
                        // bumps never compound across scenarios.
                        initSpotArr.CopyTo(replaceInitSpotArr, 0);
                        if (k == m)
                        {
                            // Relative bump: a spot of 100 becomes 101 here and 99 for the down
                            // scenario.
                            replaceInitSpotArr[m] = replaceInitSpotArr[m]*(1.01);
                            afterStPlus = string.Join(",", replaceInitSpotArr);
                            v[ctr] = afterStPlus;
                            ctr++;
                            // This reset is needed so the down scenario is 0.99 of the original
                            // spot, not 0.99 of the already-raised value.
                            initSpotArr.CopyTo(replaceInitSpotArr, 0);
                            replaceInitSpotArr[m] = replaceInitSpotArr[m]*(0.99);
                            afterStMinus = string.Join(",", replaceInitSpotArr);
                            v[ctr] = afterStMinus;
                            ctr++;
                        }
                        else
                        {
                            // Cross pairs add four lists in the fixed order (k up, m up), (k up, m
                            // down), (k down, m up), (k down, m down), each starting from a fresh
                            // copy.
                            replaceInitSpotArr[k] = replaceInitSpotArr[k]*(1.01);
                            replaceInitSpotArr[m] = replaceInitSpotArr[m]*(1.01);
                            afterStPlus = string.Join(",", replaceInitSpotArr);
                            v[ctr] = afterStPlus;
                            ctr++;


                            initSpotArr.CopyTo(replaceInitSpotArr, 0);

                            replaceInitSpotArr[k]=replaceInitSpotArr[k]*(1.01);
                            replaceInitSpotArr[m]=replaceInitSpotArr[m]*(0.99);
                            afterStIPlusJMinus = string.Join(",", replaceInitSpotArr);
                            v[ctr] = afterStIPlusJMinus;
                            ctr++;
                            initSpotArr.CopyTo(replaceInitSpotArr, 0);

                            replaceInitSpotArr[k]=replaceInitSpotArr[k]*(0.99);
                            replaceInitSpotArr[m]=replaceInitSpotArr[m]*(1.01);
                            afterStIMinusJPlus = string.Join(",", replaceInitSpotArr);
                            v[ctr] = afterStIMinusJPlus;
                            ctr++;
                            initSpotArr.CopyTo(replaceInitSpotArr, 0);

                            replaceInitSpotArr[k]=replaceInitSpotArr[k]*(0.99);
                            replaceInitSpotArr[m]=replaceInitSpotArr[m]*(0.99);
                            afterStMinus = string.Join(",", replaceInitSpotArr);
                            v[ctr] = afterStMinus;
                            ctr++;
                        }
                    }
                }
                // Only _initialSpot varies between items; rate, dividend, volatility, tenor,
                // hashStr and randomNums are shared.
                for (int k = 0; k < NoOfThreads; k++)
                {
                    doneEvents[k] = new ManualResetEvent(false);
                    mctds[k] = new MonteCarloThreads(cr, doneEvents[k]);
                    threadArgs args1 = new threadArgs();
                    args1._initialSpot = v[k];
                    args1._hashStr = hashStr;
                    args1._rate = rate;
                    args1._dividendYield = dividendYield;
                    args1._volatility = volatility;
                    args1._correlation = correlation;
                    args1._startDay = startDay;
                    args1._totalTenor = totalTenor;
                    args1._randomNums = randomNums;
                    ThreadPool.QueueUserWorkItem(mctds[k].ThreadPoolCallback, args1);
                }

                // All items must signal before any _premium is read.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    doneEvent.WaitOne();
                }
                for (int k = 0; k < NoOfThreads; k++)
                {
                    valuesArr[k] = Convert.ToDouble(mctds[k]._premium.Split('~')[0]);
                }
                // ctr restarts at 0 so the replayed k/m loop consumes valuesArr in the same order
                // it was filled.
                ctr = 0;
                int gammaCtr = 0;
                for (int k = 0; k < noOfUnderlyingsInt; k++)
                {
                    for (int m = k; m < noOfUnderlyingsInt; m++)
                    {
                        if (k == m)
                        {
                            premA = valuesArr[ctr];
                            ctr++;
                            premC = valuesArr[ctr];
                            ctr++;
                            // Second difference around the base premium with no division by the
                            // spot bump. Example: 5.6 up, 5.0 base, 4.5 down give 5.6 - 10.0 + 4.5
                            // = 0.1.
                            gammaValue = Math.Round((premA - (2.0*premium) + premC)/1.0, 4);
                            gammaArr[gammaCtr] = gammaValue;
                            gammaCtr++;
                            writeDebugLog(gammaValue + " is Gamma for Underlying" + k + " Simple Gamma \n");
                        }
                        else
                        {
                            // premA is both-up, premB is k-up/m-down, premC is k-down/m-up and
                            // premD is both-down, matching the build order.
                            premA = valuesArr[ctr];
                            ctr++;
                            premB = valuesArr[ctr];
                            ctr++;
                            premC = valuesArr[ctr];
                            ctr++;
                            premD = valuesArr[ctr];
                            ctr++;
                            // Example: ++ 6.0, +- 5.4, -+ 5.5, -- 5.1 give (6.0 - 5.5 - 5.4 +
                            // 5.1)/4 = 0.05.
                            gammaValue = Math.Round((premA - premC - premB + premD)/4.0, 4);
                            gammaArr[gammaCtr] = gammaValue;
                            gammaCtr++;
                            writeDebugLog(gammaValue + " is Gamma for Underlying " + k + " " + m + " Cross Gamma \n");

                        }
                    }
                }
                // For N=2 the CSV reads gamma(0,0), cross(0,1), gamma(1,1).
                _finalResult = string.Join(",", gammaArr);
            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString()
                               + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        // The final CSV or the appended error text is logged on both the success and the
        // null-compile paths.
        writeDebugLog(" Final Gamma Csv is  " + _finalResult);
        return _finalResult;
    }
    #endregion

    /// <summary>
    /// Builds one '~'-separated string in the order premium, delta, vega, theta, rho, gamma by
    /// calling each method in turn. Each greek call that compiles does so again, and each
    /// overwrites _finalResult before this method sets it last. Only rho receives currencyStr.
    /// </summary>
    public string getPremiumGreeks(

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

           string payoff_Expression,
           string currencyStr)
    {

        if (compilerLog)
        {
            writeDebugLog(" getPremiumGreeks called ");
            writeDebugLog(" Params : ");
            writeDebugLog("Spot List " + initialSpot);
            writeDebugLog("Rate List " + rate);
            writeDebugLog("Div List " + dividendYield);
            writeDebugLog("Vol List " + volatility);
            writeDebugLog("Correlation " + correlation);
            writeDebugLog("Start Day" + startDay);
            writeDebugLog("Tenor " + totalTenor);
        }

        var _premiumGreeks = new StringBuilder();
        // Only the first '~' field of the premium result is kept, so the greek fields that follow
        // start right after one separator.
        _premiumGreeks.Append(getPremiumOnly(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor,
                                         noOfUnderlyings, correlation, simulations, init_Expression, path_Expression,
                                         payoff_Expression).Split('~')[0]);
        _premiumGreeks.Append("~");
        _premiumGreeks.Append(getDeltaGenericThread(seeded, initialSpot, startDay, rate, dividendYield, volatility,
                                              totalTenor, noOfUnderlyings, correlation, simulations, init_Expression,
                                              path_Expression, payoff_Expression));
        _premiumGreeks.Append("~");
        _premiumGreeks.Append(getVegaGenericThread(seeded, initialSpot, startDay, rate, dividendYield, volatility,
                                             totalTenor, noOfUnderlyings, correlation, simulations, init_Expression,
                                             path_Expression, payoff_Expression));
        _premiumGreeks.Append("~");
        _premiumGreeks.Append(getThetaGenericThread(seeded, initialSpot, startDay, rate, dividendYield, volatility,
                                              totalTenor, noOfUnderlyings, correlation, simulations, init_Expression,
                                              path_Expression, payoff_Expression));
        _premiumGreeks.Append("~");
        _premiumGreeks.Append(getRhoGeneric(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor,
                                      noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression,currencyStr));
        _premiumGreeks.Append("~");
        _premiumGreeks.Append(getGammaGenericThread(seeded, initialSpot, startDay, rate, dividendYield, volatility,
                                              totalTenor, noOfUnderlyings, correlation, simulations, init_Expression,
                                              path_Expression, payoff_Expression));
        // Because the greek results themselves contain commas, consumers must split on '~' first
        // and on ',' second.
        _finalResult = _premiumGreeks.ToString();
        return _finalResult;


    }

    #region Monte Carlo Psi
    /// <summary>
    /// Mirrors the vega method but bumps dividend yields. Each underlying's yield is moved by ±0.01
    /// with the others unchanged, and (P_up - P_down)/2 is returned per underlying, comma-separated
    /// and rounded to 4 places.
    /// </summary>
    public string getPsiGenericThread(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility,
            string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression,
            string payoff_Expression)
    {
        try
        {
            int noOfUnderlyingsInt;
            double premDivAddSpot;
            double premDivSubSpot;

            int noOfUnderlyingsIntMulTwo;
            // The count is converted before the blank check, so a non-numeric count throws and is
            // rethrown by the catch.
            noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);
            noOfUnderlyingsIntMulTwo = noOfUnderlyingsInt * 2;
            double[] divArr = new double[noOfUnderlyingsInt];
            string[] divValues = dividendYield.Split(',');
            string divAdd = string.Empty;
            string divSubtract = string.Empty;
            string[] finalPsi = new string[noOfUnderlyingsInt];

            premDivAddSpot = 0.0;
            premDivSubSpot = 0.0;
            int counter = 0;
            string hashStr = string.Empty;
            // Slot 2k holds the up-bumped dividend list for underlying k and slot 2k+1 the
            // down-bumped one; premDividendsArr mirrors this layout.
            string[] dividendPsiArr = new string[noOfUnderlyingsIntMulTwo];
            double[] premDividendsArr = new double[noOfUnderlyingsIntMulTwo];
            ManualResetEvent[] doneEvents = new ManualResetEvent[noOfUnderlyingsIntMulTwo];
            MonteCarloThreads[] mctds = new MonteCarloThreads[noOfUnderlyingsIntMulTwo];

            // A case-insensitive TRUE/YES/Y flag uses startDay as the hash string for every work
            // item; otherwise "0" is used.
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                hashStr = startDay.ToString();
            }
            else
            {
                hashStr = "0";
            }

            writeDebugLog("\t---------------------------------- PSI COMPUTATION INITIATED ------------------------------------ \n");

            // Blank inputs return error text before any compile or pricing.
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

                _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            //Auto generate and compile the code
            System.CodeDom.Compiler.CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, "");

            if (compilerLog)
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

            if (cr != null)
            {
                for (int k = 0; k < divArr.Length; k++)
                {
                    // The dividend list must have at least N entries or indexing throws inside the
                    // try.
                    divArr[k] = Convert.ToDouble(divValues[k]);
                    writeDebugLog("\n\n initDivarr is " + k + divArr[k]);
                }
                writeDebugLog("Generic PSI called\n");
                //Create the Dividend List for all the threads
                for (int k = 0; k < noOfUnderlyingsInt; k++)
                {
                    divAdd = string.Empty;
                    divSubtract = string.Empty;
                    for (int m = 0; m < noOfUnderlyingsInt; m++)
                    {
                        if (k == m)
                        {
                            // Example with yields 0.02,0.03: k=0 gives "0.03,0.03" and
                            // "0.01,0.03".
                            divAdd = divAdd + (divArr[m] + 0.01) + ",";
                            divSubtract = divSubtract + (divArr[m] - 0.01) + ",";
                        }
                        else
                        {
                            divSubtract = divSubtract + (divArr[m]) + ",";
                            divAdd = divAdd + (divArr[m]) + ",";
                        }
                    }
                    divSubtract = divSubtract.TrimEnd(',');
                    divAdd = divAdd.TrimEnd(',');
                    // Adjacent storage of the up and down lists is what lets the result loop read
                    // i*2 and i*2+1.
                    dividendPsiArr[counter] = divAdd;
                    dividendPsiArr[counter + 1] = divSubtract;
                    counter = counter + 2;
                }

                for (int i = 0; i < noOfUnderlyingsIntMulTwo; i++)
                {
                    doneEvents[i] = new ManualResetEvent(false);
                    mctds[i] = new MonteCarloThreads(cr, doneEvents[i]);
                    threadArgs args5 = new threadArgs();
                    args5._initialSpot = initialSpot;
                    args5._hashStr = hashStr;
                    args5._rate = rate;
                    // Only the dividend field differs between items; all other inputs, hashStr and
                    // randomNums are shared.
                    args5._dividendYield = dividendPsiArr[i];
                    args5._volatility = volatility;
                    args5._correlation = correlation;
                    args5._startDay = startDay;
                    args5._totalTenor = totalTenor;
                    args5._randomNums = randomNums;
                    ThreadPool.QueueUserWorkItem(mctds[i].ThreadPoolCallback, args5);
                }

                // Results are read only after every work item has signalled its event.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    doneEvent.WaitOne();
                }

                for (int i = 0; i < noOfUnderlyingsIntMulTwo; i++)
                {
                    premDividendsArr[i] = Convert.ToDouble(mctds[i]._premium.Split('~')[0]);
                }
                for (int i = 0; i < noOfUnderlyingsInt; i++)
                {
                    premDivAddSpot = premDividendsArr[i * 2];
                    premDivSubSpot = premDividendsArr[i * 2 + 1];
                    // Example: 9.8 with the yield raised and 10.1 with it lowered give (9.8 -
                    // 10.1)/2 = -0.15.
                    finalPsi[i] = Math.Round(((premDivAddSpot - premDivSubSpot) / 2.0), 4).ToString();
                }
                _finalResult = string.Join(",", finalPsi);
            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                // A null compile result appends error text to the existing _finalResult instead of
                // replacing it.
                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString()
                               + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }
            return _finalResult;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
}

/*
 * Estimates price sensitivities of a Monte Carlo pricer by bumping spot or volatility inputs,
 * pricing each bumped scenario on the thread pool and combining the premiums by finite
 * differences. Each public method parses comma-separated per-underlying strings and compiles the
 * pricing expressions once through generateDLLVersion5. It then builds one scenario string per
 * bump, queues one MonteCarloThreads worker per scenario with its own ManualResetEvent, and waits
 * on all events. Each worker's _premium (text before the first "~") is read back in the same index
 * order the scenarios were built, so the build and decode loops must walk underlyings identically.
 * Results go into the shared _finalResult field and are returned as comma-separated numbers, or as
 * ERROR text when compilation yields null. Every worker receives the shared randomNums field and a
 * hash string that is the start day when seeded is "TRUE", "YES" or "Y" in any case, and "0"
 * otherwise.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Threading;
using static System.Runtime.CompilerServices.RuntimeHelpers;

public partial class MonteCarloThreadingClass
{


    #region VOLGA

    /// <summary>
    /// Returns the upper triangle of a volga matrix as CSV, one value per pair i ≤ j in row order:
    /// (0,0),(0,1),...,(0,n-1),(1,1),... For n = 2 that is three values for (0,0), (0,1) and (1,1).
    /// Diagonal entries use a central second difference against an unbumped base premium. Cross
    /// entries combine four jointly bumped premiums. Exceptions propagate to the caller.
    /// </summary>
    public string getVolgaGenericThread(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
	{
		try
		{
			// Convert.ToInt32 throws on non-numeric text; the catch below rethrows it, so the
			// caller sees the parse failure.
			int NumUnderlyings = Convert.ToInt32(noOfUnderlyings);
			// Filled from the volatility list below, not from initialSpot; every bump in this
			// method is applied to these values and sent to workers as their volatility string.
			double[] initSpot = new double[NumUnderlyings];
			double[] tempSpotVolgaUpDown = new double[NumUnderlyings];
			string[] sVolatility = volatility.Split(",".ToCharArray());
			double sumAbsQuadrants;
			// n(n-1)/2 cross pairs plus n diagonal entries, i.e. n(n+1)/2; for n = 3 that is 3 + 3
			// = 6 slots, filled in the order the decode loop visits pairs.
			double[] volgaMatrix = new double[(Convert.ToInt32((NumUnderlyings * (NumUnderlyings-1)/2 + NumUnderlyings)))]; 
			string spotUpVolUp = string.Empty;
			string spotUpVolDown = string.Empty;
			string spotDownVolUp =  string.Empty;
			string spotDownVolDown = string.Empty;
			double premiumSpotVolatileUpDown = 0;
			double premiumSpotVolatileDownUp = 0;
			double premiumSpotVolatileUpUp = 0;
			double premiumSpotVolatileDownDown = 0;
			// Four scenarios per cross pair and two per diagonal entry; for n = 3: 3*2*4/2 + 3*2 =
			// 12 + 6 = 18 scenarios.
			int NumScenarios = NumUnderlyings * (NumUnderlyings - 1) * 4 /2 + NumUnderlyings*2;
			string[] miracleScenarios = new string[NumScenarios];
			double[] scenarioResults = new double[NumScenarios];
			// Events, workers, scenario strings and results all share one index, so result k
			// always belongs to scenario string k.
			System.Threading.ManualResetEvent[] manualResetEvent = new System.Threading.ManualResetEvent[NumScenarios];
			MonteCarloThreadingClass.MonteCarloThreads[] multithreadedProcessing = new MonteCarloThreadingClass.MonteCarloThreads[NumScenarios];

            string _hashStr = string.Empty;
            // The seed choice is made with ToUpper comparisons, so "yes", "Yes" and "YES" all
            // select the start-day hash.
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                _hashStr = startDay.ToString();
            }
            else
            {
                _hashStr = "0";
            }
            writeDebugLog("\t---------------------------------- VOLGA COMPUTATION INITIATED ------------------------------------ \n");

			// The unbumped base premium is priced synchronously here, before the blank check and
			// compilation, and is used only by the diagonal formula; only the text before the
			// first "~" is kept.
			double premiumInitialSpot = Convert.ToDouble(getPremiumOnly(seeded, initialSpot.ToString(), startDay.ToString(), rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression).Split("~".ToCharArray())[0]);
			// Throws IndexOutOfRangeException if the volatility list has fewer entries than
			// noOfUnderlyings; extra entries are ignored.
			for (int i = 0; (i <= (initSpot.Length - 1)); i ++)
			{
				initSpot[i] = Convert.ToDouble(sVolatility[i]);
			}
            writeDebugLog(" Generic Volga called\n");

            // Only the market and size inputs are checked; the three expression strings are not.
            // On failure _finalResult is replaced, not appended to, and returned at once.
            if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations }) == true)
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
                _finalResult = "\n\n ERROR " + System.Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            // Compiled once and shared by every worker; a null result sends control to the ERROR
            // branch without queuing any scenario.
            System.CodeDom.Compiler.CompilerResults compilerResultsGeneric = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);
            if (compilerLog == true)
            {
                writeDebugLog(" Params : ");
                writeDebugLog("Spot List " + initialSpot.ToString());
                writeDebugLog("Rate List " + rate.ToString());
                writeDebugLog("Div List " + dividendYield.ToString());
                writeDebugLog("Vol List " + volatility.ToString());
                writeDebugLog("Correlation " + correlation.ToString());
                writeDebugLog("Start Day" + startDay.ToString());
                writeDebugLog("Tenor " + totalTenor.ToString());
            }
            if (compilerResultsGeneric != null)
			{
				// scenNum is the write cursor into miracleScenarios; after the loops it equals
				// NumScenarios.
				int scenNum = 0;
				int volgaNumb = 0;
				for (int i = 0; (i <= (NumUnderlyings - 1)); i ++)
				{
					for (int j = i; (j <= (NumUnderlyings - 1)); j ++)
					{
						spotUpVolUp = string.Empty;
						spotUpVolDown = string.Empty;
						spotDownVolUp = string.Empty;
						spotDownVolDown = string.Empty;
						// Each bump restarts from a fresh copy of the base values so earlier bumps
						// in the same pair never accumulate.
						initSpot.CopyTo(tempSpotVolgaUpDown, 0);
						// Diagonal case writes two scenarios in order: element j plus 0.01, then
						// element j minus 0.01 (absolute shifts, e.g. 0.20 becomes 0.21 and 0.19).
						if (i == j)
						{
							//  SpotUpVolUp
							tempSpotVolgaUpDown[j] = (tempSpotVolgaUpDown[j] + 0.01);
							spotUpVolUp = string.Join(",", tempSpotVolgaUpDown);
							miracleScenarios[scenNum] = spotUpVolUp;
							scenNum += 1;
							//  SpotDownVolUp					
							initSpot.CopyTo(tempSpotVolgaUpDown, 0);
							tempSpotVolgaUpDown[j] = (tempSpotVolgaUpDown[j] - 0.01);
							spotDownVolUp = string.Join(",", tempSpotVolgaUpDown);
							miracleScenarios[scenNum] = spotDownVolUp;
							scenNum += 1;
						}
						else
						{
							//  SpotUpVolUp
							tempSpotVolgaUpDown[i] = (tempSpotVolgaUpDown[i] + 0.01);
							tempSpotVolgaUpDown[j] = (tempSpotVolgaUpDown[j] + 0.01);
							spotUpVolUp = string.Join(",", tempSpotVolgaUpDown);
							miracleScenarios[scenNum] = spotUpVolUp;
							scenNum += 1;

							//  SpotUpVolDown
							initSpot.CopyTo(tempSpotVolgaUpDown, 0);
							tempSpotVolgaUpDown[i] = (tempSpotVolgaUpDown[i] + 0.01);
							tempSpotVolgaUpDown[j] = (tempSpotVolgaUpDown[j] - 0.01);
							spotUpVolDown = string.Join(",", tempSpotVolgaUpDown);
							miracleScenarios[scenNum] = spotUpVolDown;
							scenNum += 1;

							//  SpotDownVolUp
							initSpot.CopyTo(tempSpotVolgaUpDown, 0);
							tempSpotVolgaUpDown[i] = (tempSpotVolgaUpDown[i] - 0.01);
							tempSpotVolgaUpDown[j] = (tempSpotVolgaUpDown[j] + 0.01);
							spotDownVolUp = string.Join(",", tempSpotVolgaUpDown);
							miracleScenarios[scenNum] = spotDownVolUp;
							scenNum += 1;

							//  SpotDownVolDown
							initSpot.CopyTo(tempSpotVolgaUpDown, 0);
							tempSpotVolgaUpDown[i] = (tempSpotVolgaUpDown[i] - 0.01);
							tempSpotVolgaUpDown[j] = (tempSpotVolgaUpDown[j] - 0.01);
							spotDownVolDown = string.Join(",", tempSpotVolgaUpDown);
							miracleScenarios[scenNum] = spotDownVolDown;
							scenNum += 1;
						}
					}
				}
				// One worker per scenario; only the volatility string varies between workers,
				// while spot, rate, dividend, correlation, start day and tenor are the caller's
				// inputs unchanged.
				for (int jj = 0; (jj <= (NumScenarios - 1)); jj++)
				{
					manualResetEvent[jj] = new System.Threading.ManualResetEvent(false);
					multithreadedProcessing[jj] = new MonteCarloThreadingClass.MonteCarloThreads(compilerResultsGeneric, manualResetEvent[jj]);
					MonteCarloThreadingClass.threadArgs threadParams = new MonteCarloThreadingClass.threadArgs();
					// The raw initialSpot string is passed through as given, without parsing or
					// bumping.
					threadParams._initialSpot = initialSpot;
                    threadParams._hashStr = _hashStr;
                    threadParams._rate = rate;
					threadParams._dividendYield = dividendYield;
					threadParams._volatility = miracleScenarios[jj];
					threadParams._correlation = correlation;
					threadParams._startDay = startDay;
					threadParams._totalTenor = totalTenor;
                    threadParams._randomNums = randomNums;
                    System.Threading.ThreadPool.QueueUserWorkItem(multithreadedProcessing[jj].ThreadPoolCallback, threadParams);
				}
				// WaitOne without a timeout blocks the caller until every worker has set its
				// event; results are only read after all have finished.
				foreach (System.Threading.ManualResetEvent handler in manualResetEvent)
				{
					handler.WaitOne();
				}
				for (int pp = 0; (pp <= (NumScenarios - 1)); pp++)
				{
					scenarioResults[pp] = Convert.ToDouble(multithreadedProcessing[pp]._premium.Split("~".ToCharArray())[0]);
				}
				// The decode pass repeats the build loops exactly, consuming two results per
				// diagonal and four per cross pair, so scenNum stays aligned with the build order.
				scenNum = 0;
				volgaNumb = 0;
				for (int i = 0; (i <= (NumUnderlyings - 1)); i ++)
				{
					for (int j = i; (j <= (NumUnderlyings - 1)); j ++)
					{
						if (i == j)
						{
							// The first diagonal slot (the +0.01 scenario) goes to
							// premiumSpotVolatileUpDown and the second (the -0.01 scenario) to
							// premiumSpotVolatileUpUp. Example: 10.2 - 2*10.0 + 9.9 = 0.1, divided
							// by 1 and rounded to four decimals.
							premiumSpotVolatileUpDown = scenarioResults[scenNum];
							scenNum += 1;
							premiumSpotVolatileUpUp = scenarioResults[scenNum];
							scenNum += 1;

							sumAbsQuadrants = Math.Round(((premiumSpotVolatileUpDown - (2 * premiumInitialSpot) + premiumSpotVolatileUpUp) / 1), 4);
							volgaMatrix[volgaNumb] = sumAbsQuadrants;
							volgaNumb += 1;
							writeDebugLog(sumAbsQuadrants.ToString() + " is Volga for Underlying" + i.ToString() + " Simple Volga \n");
						}
						else
						{
							// The four consecutive slots are assigned, in slot order, to UpDown,
							// DownUp, DownDown and UpUp. Example with slot values 10.4, 10.1, 9.9,
							// 9.7: (10.4 - 10.1 - 9.9 + 9.7) / 4 = 0.025.
							premiumSpotVolatileUpDown = scenarioResults[scenNum];
							scenNum += 1;
							premiumSpotVolatileDownUp = scenarioResults[scenNum];
							scenNum += 1;
							premiumSpotVolatileDownDown = scenarioResults[scenNum];
							scenNum += 1;
							premiumSpotVolatileUpUp = scenarioResults[scenNum];
							scenNum += 1;

							sumAbsQuadrants = Math.Round(((premiumSpotVolatileUpDown - premiumSpotVolatileDownUp - premiumSpotVolatileDownDown + premiumSpotVolatileUpUp) / 4), 4);
							volgaMatrix[volgaNumb] = sumAbsQuadrants;
							volgaNumb += 1;
							writeDebugLog(sumAbsQuadrants.ToString() + " is Volga for Underlying " + i.ToString() + " " + j.ToString() + " Cross Volga \n");
						}
					}
				}
				// Values are joined in pair order (0,0),(0,1),...,(n-1,n-1), matching the layout
				// described on the method.
				_finalResult = string.Join(",", volgaMatrix);

			}
			else
			{
				writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
				// Appends to whatever _finalResult already holds from earlier calls on this
				// instance, rather than replacing it.
				_finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() +  "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
			}
		}
		catch (Exception ex)
		{
			// Rethrows to the caller, so the closing log line below is skipped whenever an
			// exception occurs.
			throw ex;
		}
        // Reached after both the success branch and the compile-failure branch.
        writeDebugLog(" Final Volga Csv is  " + _finalResult);
        return _finalResult;
    }

    #endregion

    #region VANNA

    /// <summary>
    /// Returns a full n×n vanna matrix as CSV in row-major order: entry i*n + j pairs a relative
    /// spot bump on underlying i with an absolute volatility bump on underlying j. Four jointly
    /// bumped premiums per entry are combined without a base premium. Exceptions propagate to the
    /// caller.
    /// </summary>
    public string getVannaGenericThread(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
    {
        try
        {
            int NumUnderlyings = Convert.ToInt32(noOfUnderlyings);
            double[] initSpot = new double[NumUnderlyings];
            double[] initVol = new double[NumUnderlyings];

            double sumAbsQuadrants;
            // All n² combinations are kept, so (i,j) and (j,i) are computed separately; for n = 2
            // that is four entries.
            double[] vannaMatrix = new double[(Convert.ToInt32((NumUnderlyings * NumUnderlyings)))];
            double vannaPriceUpUp = 0;
            double vannaPriceUpDown = 0;
            double vannaPriceDownUp = 0;
            double vannaPriceDownDown = 0;
            // Four scenarios per (i,j) cell; for n = 2 that is 16 scenarios.
            int NumScenarios = 4 * NumUnderlyings * NumUnderlyings;

            #region instantiatevannaScenarios
            string vannaPriceSpotUp = string.Empty;
            string vannaPriceSpotDown = string.Empty;
            string vannaPriceVolUp = string.Empty;
            string vannaPriceVolDown = string.Empty;

            // Two parallel lists grown in lockstep; entry k of each together forms scenario k, and
            // their final length must equal NumScenarios.
            List<string> vannaScenariosSpot = new List<string>();
            List<string> vannaScenariosVol = new List<string>();
            #endregion
            double[] scenarioResults = new double[NumScenarios];
            System.Threading.ManualResetEvent[] manualResetEvent = new System.Threading.ManualResetEvent[NumScenarios];
            MonteCarloThreadingClass.MonteCarloThreads[] multithreadedProcessing = new MonteCarloThreadingClass.MonteCarloThreads[NumScenarios];

            string _hashStr = string.Empty;
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                _hashStr = startDay.ToString();
            }
            else
            {
                _hashStr = "0";
            }
            writeDebugLog("\t---------------------------------- VANNA COMPUTATION INITIATED ------------------------------------ \n");
            writeDebugLog(" Generic VANNA called\n");

            // Same check as the volga path; the three expression strings are not checked, and an
            // early return replaces _finalResult.
            if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, volatility, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations }) == true)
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
                writeDebugLog("vol : " + volatility);
                _finalResult = "\n\n ERROR " + System.Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }

            System.CodeDom.Compiler.CompilerResults compilerResultsGeneric = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);

            if (compilerLog == true)
            {
                writeDebugLog(" Params : ");
                writeDebugLog("Spot List " + initialSpot.ToString());
                writeDebugLog("Rate List " + rate.ToString());
                writeDebugLog("Div List " + dividendYield.ToString());
                writeDebugLog("Vol List " + volatility.ToString());
                writeDebugLog("Correlation " + correlation.ToString());
                writeDebugLog("Start Day" + startDay.ToString());
                writeDebugLog("Tenor " + totalTenor.ToString());
            }


            // Throws IndexOutOfRangeException if either list has fewer than noOfUnderlyings
            // entries; extras are ignored.
            string[] sSpot = initialSpot.Split(",".ToCharArray());
            string[] sVolatility = volatility.Split(",".ToCharArray());

            for (int i = 0; (i <= (initSpot.Length - 1)); i++)
            {
                initSpot[i] = Convert.ToDouble(sSpot[i]);
                writeDebugLog("\n\n initSpotarr is " + i.ToString() + initSpot[i].ToString());

            }
            for (int i = 0; (i <= (initVol.Length - 1)); i++)
            {
                initVol[i] = Convert.ToDouble(sVolatility[i]);
                writeDebugLog("\n\n initVolArr is " + i.ToString() + initVol[i].ToString());
            }



            if (compilerResultsGeneric != null)
            {
                int scenNum = 0;
                int vannaNumb = 0;
                for (int i = 0; (i <= (NumUnderlyings - 1)); i++)
                {

                    // j runs over every underlying, not only j ≥ i, which yields the full square
                    // rather than a triangle.
                    for (int j = 0; (j <= (NumUnderlyings - 1)); j++)
                    {
                        vannaPriceSpotUp = string.Empty;
                        vannaPriceSpotDown = string.Empty;
                        vannaPriceVolUp = string.Empty;
                        vannaPriceVolDown = string.Empty;

                        // Spot bump is relative: underlying i is multiplied by 1.01 and 0.99 (100
                        // becomes 101 and 99), while the others keep their base values. The
                        // trailing comma is trimmed after the loop.
                        for (int k = 0; (k <= (NumUnderlyings - 1)); k++)
                        {

                            if (i == k)
                            {
                                vannaPriceSpotUp = vannaPriceSpotUp + (initSpot[k] * 1.01).ToString() + ",";
                                vannaPriceSpotDown = vannaPriceSpotDown + (initSpot[k] * 0.99).ToString() + ","; ;

                            }
                            else
                            {
                                vannaPriceSpotDown = vannaPriceSpotDown + initSpot[k].ToString() + ",";
                                vannaPriceSpotUp = vannaPriceSpotUp + initSpot[k].ToString() + ",";

                            }
                        }
                        vannaPriceSpotDown = vannaPriceSpotDown.TrimEnd(",".ToCharArray());
                        vannaPriceSpotUp = vannaPriceSpotUp.TrimEnd(",".ToCharArray());
                        // Volatility bump is absolute on underlying j: 0.20 becomes 0.21 and 0.19,
                        // with the others unchanged.
                        for (int k = 0; (k <= (NumUnderlyings - 1)); k++)
                        {

                            if (j == k)
                            {
                                vannaPriceVolUp = vannaPriceVolUp + (initVol[k] + 0.01).ToString() + ",";
                                vannaPriceVolDown = vannaPriceVolDown + (initVol[k] - 0.01).ToString() + ","; ;

                            }
                            else
                            {
                                vannaPriceVolDown = vannaPriceVolDown + initVol[k].ToString() + ",";
                                vannaPriceVolUp = vannaPriceVolUp + initVol[k].ToString() + ",";

                            }
                        }
                        vannaPriceVolDown = vannaPriceVolDown.TrimEnd(",".ToCharArray());
                        vannaPriceVolUp = vannaPriceVolUp.TrimEnd(",".ToCharArray());

                        // Appends four scenarios in order (spotUp, volUp), (spotUp, volDown),
                        // (spotDown, volUp), (spotDown, volDown); the decode loop reads them back
                        // in exactly this order.
                        vannaScenariosSpot.Add(vannaPriceSpotUp);
                        vannaScenariosVol.Add(vannaPriceVolUp);
                        vannaScenariosSpot.Add(vannaPriceSpotUp);
                        vannaScenariosVol.Add(vannaPriceVolDown);
                        vannaScenariosSpot.Add(vannaPriceSpotDown);
                        vannaScenariosVol.Add(vannaPriceVolUp);
                        vannaScenariosSpot.Add(vannaPriceSpotDown);
                        vannaScenariosVol.Add(vannaPriceVolDown);
                    }
                }

                // Unlike the volga path, each worker receives both a bumped spot string and a
                // bumped volatility string, taken from the same index of the two lists.
                for (int jj = 0; (jj <= (NumScenarios - 1)); jj++)
                {
                    manualResetEvent[jj] = new System.Threading.ManualResetEvent(false);
                    multithreadedProcessing[jj] = new MonteCarloThreadingClass.MonteCarloThreads(compilerResultsGeneric, manualResetEvent[jj]);
                    MonteCarloThreadingClass.threadArgs threadParams = new MonteCarloThreadingClass.threadArgs();
                    threadParams._initialSpot = vannaScenariosSpot[jj];

                    threadParams._hashStr = _hashStr;

                    threadParams._rate = rate;
                    threadParams._dividendYield = dividendYield;
                    threadParams._volatility = vannaScenariosVol[jj];
                    threadParams._correlation = correlation;
                    threadParams._startDay = startDay;
                    threadParams._totalTenor = totalTenor;
                    threadParams._randomNums = randomNums;
                    System.Threading.ThreadPool.QueueUserWorkItem(multithreadedProcessing[jj].ThreadPoolCallback, threadParams);
                }
                foreach (System.Threading.ManualResetEvent handler in manualResetEvent)
                {
                    handler.WaitOne();
                }
                for (int pp = 0; (pp <= (NumScenarios - 1)); pp++)
                {
                    scenarioResults[pp] = Convert.ToDouble(multithreadedProcessing[pp]._premium.Split("~".ToCharArray())[0]);
                }
                // Consumes four consecutive results per cell in the same i, j order as the build
                // loop.
                scenNum = 0;
                vannaNumb = 0;
                for (int i = 0; (i <= (NumUnderlyings - 1)); i++)
                {
                    for (int j = 0; (j <= (NumUnderlyings - 1)); j++)
                    {

                        vannaPriceUpUp = scenarioResults[scenNum];
                        scenNum += 1;
                        vannaPriceUpDown = scenarioResults[scenNum];
                        scenNum += 1;
                        vannaPriceDownUp = scenarioResults[scenNum];
                        scenNum += 1;

                        vannaPriceDownDown = scenarioResults[scenNum];
                        scenNum += 1;


                        // Mixed second difference. Example with UU = 10.50, UD = 10.30, DU = 9.80
                        // and DD = 9.70: (10.50 - 10.30 - 9.80 + 9.70) / 4 = 0.025, rounded to
                        // four decimals.
                        sumAbsQuadrants = Math.Round(((vannaPriceUpUp - vannaPriceUpDown - vannaPriceDownUp + vannaPriceDownDown) / 4), 4);
                        vannaMatrix[vannaNumb] = sumAbsQuadrants;
                        vannaNumb += 1;
                        writeDebugLog(sumAbsQuadrants.ToString() + " is VANNA for Underlying " + i.ToString() + " " + j.ToString() + " Cross Vanna \n");
                    }
                }
                // Row-major join: for n = 2 the order is (0,0),(0,1),(1,0),(1,1).
                _finalResult = string.Join(",", vannaMatrix);

            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                // Appends to the existing _finalResult, as in the volga path.
                _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() +  "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }
        }
        catch (Exception ex)
        {
            // Rethrown to the caller, skipping the closing log line.
            throw ex;
        }
        writeDebugLog(" Final Volga Csv is  " + _finalResult);
        return _finalResult;
    }

    #endregion
   
    #region PriceSensitivityResults

    /// <summary>
    /// Returns five comma-separated numbers: the base premium, then premiums for (spotUp, volUp),
    /// (spotUp, volDown), (spotDown, volUp) and (spotDown, volDown). Every underlying is bumped
    /// together in each scenario. Spot changes are percentages applied as multipliers and
    /// volatility changes are percentages added as absolute shifts. With the negative changes left
    /// at their default 0, the down scenarios reuse base spot or base volatility.
    /// </summary>
    public string getPriceSensitivityResults(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression,
    double spotChangePercPositive, double volChangePercPositive, double spotChangePercNegative = 0, double volChangePercNegative = 0)
    {
        try
        {
            // Fixed at four: two spot levels times two volatility levels.
            int NumMultiThread = 4;
            string _hashStr = string.Empty;
            string _smallVolgaCSV = string.Empty;
            System.Threading.ManualResetEvent[] manualResetEvent = new System.Threading.ManualResetEvent[NumMultiThread];
            MonteCarloThreadingClass.MonteCarloThreads[] multithreadedProcessing = new MonteCarloThreadingClass.MonteCarloThreads[NumMultiThread];
            int NumUnderlyings = System.Convert.ToInt32(noOfUnderlyings);
            double[] initSpot = new double[NumUnderlyings];
            double[] initVol = new double[NumUnderlyings];
            string[] sSpot = initialSpot.Split(",".ToCharArray());
            string[] sVolatility = volatility.Split(",".ToCharArray());
            double[] initSpotMultiplier = new double[2];
            double[] initVolAddition = new double[2];
            double[] tempSpot = new double[NumUnderlyings];
            double[] tempVol = new double[NumUnderlyings];
            double[] multithreadedSensResults = new double[4];
            string pricesensitivityresult = string.Empty;
            // Both lists are indexed up to noOfUnderlyings, so each needs at least that many
            // entries or IndexOutOfRangeException is thrown.
            for (int i = 0; (i <= (initSpot.Length - 1)); i += 1)
            {
                initSpot[i] = System.Convert.ToDouble(sSpot[i]);
                initVol[i] = System.Convert.ToDouble(sVolatility[i]);
            }
            // Example: spotChangePercPositive = 5 gives 1.05 and spotChangePercNegative = 5 gives
            // 0.95; volChangePerc values of 2 give +0.02 and -0.02.
            initSpotMultiplier[0] = System.Convert.ToDouble(1 + (spotChangePercPositive / 100));
            initSpotMultiplier[1] = System.Convert.ToDouble(1 - (spotChangePercNegative / 100));
            initVolAddition[0] = System.Convert.ToDouble(volChangePercPositive / 100);
            initVolAddition[1] = System.Convert.ToDouble(-1 * (volChangePercNegative / 100));
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                _hashStr = startDay.ToString();
            }
            else
            {
                _hashStr = "0";
            }
            writeDebugLog("\t---------------------------------- SENSITIVITY COMPUTATION INITIATED ------------------------------------ ");
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "---------------------------------- INIT EXPRESSION ------------------------------------ " + init_Expression + System.Environment.NewLine);
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "------------------------------------ PATH EXPRESSION ------------------------------------ " + path_Expression + System.Environment.NewLine);
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "------------------------------------ PAYOFF EXPRESSION ------------------------------------ " + payoff_Expression + System.Environment.NewLine);

            // Compiled once here and shared by the four workers; the base price is then obtained
            // through getPremiumOnly with the unbumped inputs.
            System.CodeDom.Compiler.CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);
            
            if (cr != null)
            {
                _smallVolgaCSV = getPremiumOnly(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression);
                // A base result beginning with "ERROR" stops the run before any scenario is
                // queued, and an error line is appended to _finalResult.
                if (_smallVolgaCSV.StartsWith("ERROR"))
                {
                    writeDebugLog("---------------------------------- MONTE CARLO FAILED Runtime Exception------------------------------------ " + Environment.NewLine);
                    _finalResult = _finalResult + System.Environment.NewLine + " ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "---------------------------------- MONTE CARLO FAILED Runtime Exception------------------------------------";
                }
                else
                {
                    string Scenarios = string.Empty;
                    int ScenarioCount = 0;
                    // i picks the spot multiplier (0 up, 1 down) and j the volatility shift (0 up,
                    // 1 down); ScenarioCount = 2i + j, which fixes the result order described on
                    // the method.
                    for (int i = 0; (i < 2); i += 1)
                    {
                        for (int j = 0; (j < 2); j += 1)
                        {
                            // Each scenario restarts from the base arrays so spot and volatility
                            // bumps never compound across scenarios.
                            initSpot.CopyTo(tempSpot, 0);
                            initVol.CopyTo(tempVol, 0);
                            for (int k = 0; (k < NumUnderlyings); k += 1)
                            {
                                tempSpot[k] = (tempSpot[k] * initSpotMultiplier[i]);
                                tempVol[k] = (tempVol[k] + initVolAddition[j]);
                                // Volatility is floored: any value at or below zero becomes 0.01.
                                // For example, 0.01 minus 0.02 gives -0.01, which is replaced by
                                // 0.01.
                                if ((tempVol[k] <= 0))
                                {
                                    tempVol[k] = 0.01;
                                }
                            }
                            manualResetEvent[ScenarioCount] = new System.Threading.ManualResetEvent(false);
                            multithreadedProcessing[ScenarioCount] = new MonteCarloThreadingClass.MonteCarloThreads(cr, manualResetEvent[ScenarioCount]);
                            MonteCarloThreadingClass.threadArgs threadParams = new MonteCarloThreadingClass.threadArgs();
                            threadParams._initialSpot = string.Join(",", tempSpot);
                            threadParams._hashStr = _hashStr;
                            threadParams._rate = rate;
                            threadParams._dividendYield = dividendYield;
                            threadParams._volatility = string.Join(",", tempVol);
                            threadParams._correlation = correlation;
                            threadParams._startDay = startDay;
                            threadParams._totalTenor = totalTenor;
                            threadParams._randomNums = randomNums;
                            System.Threading.ThreadPool.QueueUserWorkItem(multithreadedProcessing[ScenarioCount].ThreadPoolCallback, threadParams);
                            ScenarioCount += 1;
                        }
                    }
                    // Blocks until all four workers have set their events.
                    foreach (System.Threading.ManualResetEvent handler in manualResetEvent)
                    {
                        handler.WaitOne();
                    }
                    for (int jj = 0; (jj < 4); jj += 1)
                    {
                        multithreadedSensResults[jj] = System.Convert.ToDouble(multithreadedProcessing[jj]._premium.Split("~".ToCharArray())[0]);
                    }
                    // The base premium comes first (text before "~" of the getPremiumOnly result),
                    // followed by the four scenario premiums in ScenarioCount order.
                    pricesensitivityresult = (_smallVolgaCSV.Split("~".ToCharArray())[0] + ("," + string.Join(",", multithreadedSensResults)));


                    writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "------------------------------------ SENSITIVITY COMPUTATION RESULTS ------------------------------------ ");
                    writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + " Price: " + multithreadedSensResults.ToString() + " SpotUpVolUp: " + multithreadedSensResults[0].ToString() + " SpotUpVolDown: " + multithreadedSensResults[1].ToString() + " SpotDownVolUp: " + multithreadedSensResults[2].ToString() + " SpotDownVolDown: " + multithreadedSensResults[3].ToString() + Environment.NewLine);
                    _finalResult = pricesensitivityresult;
                }
            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                _finalResult = _finalResult + System.Environment.NewLine + " ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() +  "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }
            // Unlike the volga and vanna methods, failures here do not throw: errors are returned
            // as text appended to _finalResult.
            return _finalResult;
        }
        catch (Exception ex)
        {
            // Any exception is logged with its full text and appended to _finalResult, which is
            // then returned as the result.
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "------------------------------------ SENSITIVITY COMPUTATION FAILED Runtime Exception------------------------------------");
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + ex.ToString() + "\n\n");
            _finalResult = _finalResult + System.Environment.NewLine + " ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() +  "\t" + ex.ToString() + System.Environment.NewLine;
            return _finalResult;
        }
    }
    #endregion



    #region DeltaMatrix

    /// <summary>
    /// Prices a delta-style value for every point of a 3^n spot grid, where each underlying sits at
    /// base, base*(1+percentChange) or base*(1-percentChange). percentChange is a fraction here, so
    /// 0.1 means ±10%. For each grid point and underlying, two scenarios scale that underlying by
    /// 1+deltaPerc and 1-deltaPerc, and their premiums are combined into one number. The result is
    /// a flat CSV of 3^n groups of n values. Errors are returned as text, not thrown.
    /// </summary>
    public string getDeltaMatrix(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, double percentChange, double deltaPerc = 0.01)
    {
        try
        {

            int NumUnderlyings = System.Convert.ToInt32(noOfUnderlyings);
            // Grid size grows as 3^n: 9 points for two underlyings, 27 for three.
            int spotGridLength = System.Convert.ToInt32(System.Math.Pow(3, NumUnderlyings));
            double[,] spotMatrix = new double[spotGridLength, NumUnderlyings];
            double[] initSpot = new double[NumUnderlyings];
            double[] initSpotOld = new double[NumUnderlyings];
            string[] sSpot = initialSpot.Split(",".ToCharArray());
            string delUpTemp = string.Empty;
            string delDownTemp = string.Empty;
            string[] gridTemp = new string[spotGridLength];
            double premiumDelUp = 0;
            double premiumDelDown = 0;
            int numberofscenarios = 0;
            // Two scenarios per grid point per underlying; for n = 2 that is 9 * 2 * 2 = 36
            // pricing jobs.
            int NumScenarios = spotGridLength * NumUnderlyings * 2;
            string condisionedSeeded = string.Empty;
            System.Threading.ManualResetEvent[] manualResetEvent = new System.Threading.ManualResetEvent[NumScenarios];
            MonteCarloThreadingClass.MonteCarloThreads[] multithreadedProcessing = new MonteCarloThreadingClass.MonteCarloThreads[NumScenarios];

            // Same seeding rule as the other methods, stored under a different local name.
            if ((seeded.ToUpper() == "TRUE") || (seeded.ToUpper() == "YES") || (seeded.ToUpper() == "Y"))
            {
                condisionedSeeded = startDay.ToString();
            }
            else
            {
                condisionedSeeded = "0";
            }
            writeDebugLog("\t---------------------------------- DELTA SCENARIO COMPUTATION INITIATED ------------------------------------ \n");
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- INIT EXPRESSION ------------------------------------ \n" + init_Expression + "\n");
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t------------------------------------ PATH EXPRESSION ------------------------------------ \n" + path_Expression + "\n");
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t------------------------------------ PAYOFF EXPRESSION ------------------------------------ \n" + payoff_Expression + "\n");

            System.CodeDom.Compiler.CompilerResults cr = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);

            if (cr != null)
            {
                // initSpotOld is passed to createSpotMatrix as its working buffer and is
                // overwritten there, so initSpot is the copy that keeps the parsed values.
                for (int i = 0; (i < initSpot.Length); i += 1)
                {
                    initSpot[i] = System.Convert.ToDouble(sSpot[i]);
                    initSpotOld[i] = System.Convert.ToDouble(sSpot[i]);
                }
                // Every row must hold the base spots before createSpotMatrix runs, because the
                // recursion reads spotMatrix[count, flag] as the value to scale.
                spotMatrix = new double[spotGridLength, NumUnderlyings];
                for (int i = 0; (i < spotGridLength); i += 1)
                {
                    for (int j = 0; (j < NumUnderlyings); j += 1)
                    {
                        spotMatrix[i, j] = initSpot[j];
                    }
                }
                // Afterwards the rows enumerate factor combinations with the last underlying
                // varying fastest. For spots 100 and 50 with percentChange 0.1 the rows are
                // (100,50), (100,55), (100,45), (110,50), (110,55), (110,45), (90,50), (90,55),
                // (90,45).
                createSpotMatrix(initSpotOld, ref spotMatrix, percentChange, NumUnderlyings);
                string[] miracleScenarios = new string[NumScenarios];
                double[] deltaResult = new double[NumScenarios];
                // For grid point ii and underlying jj, slot 2*(ii*n + jj) scales underlying jj by
                // 1+deltaPerc and the next slot scales it by 1-deltaPerc; 100 with the default
                // 0.01 becomes 101 and 99.
                for (int ii = 0; (ii < spotGridLength); ii += 1)
                {
                    for (int jj = 0; (jj < NumUnderlyings); jj += 1)
                    {
                        delUpTemp = string.Empty;
                        delDownTemp = string.Empty;
                        for (int kk = 0; (kk < NumUnderlyings); kk += 1)
                        {
                            if (jj == kk)
                            {
                                delDownTemp = delDownTemp + (spotMatrix[ii, kk] * (1 + System.Convert.ToDouble(deltaPerc))).ToString() + ",";
                                delUpTemp = delUpTemp + (spotMatrix[ii, kk] * (1 - System.Convert.ToDouble(deltaPerc))).ToString() + ",";
                            }
                            else
                            {
                                delUpTemp = delUpTemp + spotMatrix[ii, kk].ToString() + ",";
                                delDownTemp = delDownTemp + spotMatrix[ii, kk].ToString() + ",";
                            }
                        }
                        delUpTemp = delUpTemp.TrimEnd(",".ToCharArray());
                        delDownTemp = delDownTemp.TrimEnd(",".ToCharArray());
                        miracleScenarios[numberofscenarios] = delDownTemp;
                        numberofscenarios += 1;
                        miracleScenarios[numberofscenarios] = delUpTemp;
                        numberofscenarios += 1;
                    }
                }
                // Only the spot string varies between workers; volatility, rate, dividend,
                // correlation and start day are the caller's inputs unchanged.
                for (int jj = 0; (jj < NumScenarios); jj += 1)
                {
                    manualResetEvent[jj] = new System.Threading.ManualResetEvent(false);
                    multithreadedProcessing[jj] = new MonteCarloThreadingClass.MonteCarloThreads(cr, manualResetEvent[jj]);
                    MonteCarloThreadingClass.threadArgs threadParams = new MonteCarloThreadingClass.threadArgs();
                    threadParams._initialSpot = miracleScenarios[jj];
                    threadParams._hashStr = condisionedSeeded;
                    threadParams._rate = rate;
                    threadParams._dividendYield = dividendYield;
                    threadParams._volatility = volatility;
                    threadParams._correlation = correlation;
                    threadParams._startDay = startDay;
                    threadParams._randomNums = randomNums;
                    System.Threading.ThreadPool.QueueUserWorkItem(multithreadedProcessing[jj].ThreadPoolCallback, threadParams);
                }
                // Blocks until every scenario worker has signalled.
                foreach (System.Threading.ManualResetEvent handler in manualResetEvent)
                {
                    handler.WaitOne();
                }
                for (int k = 0; (k < NumScenarios); k += 1)
                {
                    deltaResult[k] = System.Convert.ToDouble(multithreadedProcessing[k]._premium.Split("~".ToCharArray())[0]);
                }
                // The outer loop runs one pass: the inner while advances underlyngNum through all
                // grid points and bumps scenNum once per group of n, so scenNum reaches
                // spotGridLength and the outer test fails.
                int scenNum = 0;
                while ((scenNum < spotGridLength))
                {
                    int underlyngNum = scenNum * NumUnderlyings;
                    while ((underlyngNum < (spotGridLength * NumUnderlyings)))
                    {
                        for (int k = 0; (k < NumUnderlyings); k += 1)
                        {
                            // For grid row r and underlying k, underlyngNum = r*n + k, which reads
                            // slots 2(r*n+k) (the 1+deltaPerc scenario) and the next one (the
                            // 1-deltaPerc scenario), matching the build order.
                            premiumDelUp = deltaResult[underlyngNum * 2];
                            premiumDelDown = deltaResult[(underlyngNum * 2 + 1)];
                            // The constants 1.01 and 0.99 here are fixed and do not follow
                            // deltaPerc. Example with premiums 10.0 and 9.0: (10.1 - 8.91) / 2 =
                            // 0.595, and 1 - 0.595 = 0.405 after rounding to four decimals. The
                            // value overwrites the grid's spot entry.
                            spotMatrix[scenNum, k] = System.Math.Round((1 - ((((premiumDelUp * 1.01) - (premiumDelDown * 0.99)) / 2))), 4);
                            gridTemp[scenNum] = gridTemp[scenNum] + spotMatrix[scenNum, k].ToString() + ",";
                            underlyngNum += 1;
                        }
                        // gridTemp entries start as null; C# string concatenation treats null as
                        // empty, so the first append needs no initialisation.
                        gridTemp[scenNum] = gridTemp[scenNum].TrimEnd(",".ToCharArray());
                        scenNum += 1;
                    }
                }
                // Rows are joined with the same comma as their values, so the output is a flat
                // list of 3^n * n numbers in grid-row order, with no row boundaries marked.
                _finalResult = string.Join(",", gridTemp);
            }
            else
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            }
            return _finalResult;
        }
        catch (Exception ex)
        {
            // Any exception is logged and a generic failure message is appended to _finalResult,
            // which is then returned.
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t------------------------------------ DELTA SCENARIO COMPUTATION FAILED Runtime Exception------------------------------------ \n\n");
            writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t" + ex.ToString() + "\n\n");
            _finalResult = _finalResult + "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
            return _finalResult;
        }
    }

    /// <summary>
    /// Builds the factor set {1, 1+p, 1-p} in that order, which fixes the grid row order, and
    /// starts the recursion at underlying 0 with row cursor 0. The recursion depth is spots.Length.
    /// </summary>
    private void createSpotMatrix(double[] spots, ref double[,] spotMatrix, double percChnage, int n)
    {
        double[] percArray = { 1, 1 + percChnage, 1 - percChnage };
        int count = 0;
        functSpotMatrix(0, spotMatrix, spots, spots.Length, ref count, percArray);
    }

    /// <summary>
    /// Depth-first recursion over underlyings: at depth flag it sets list[flag] to the current
    /// row's base value times each factor in turn and recurses. At depth n it copies list into row
    /// count and advances count, so the 3^n leaves fill rows 0 to 3^n-1 in order. list is modified
    /// in place and shared across the recursion. Because unwritten rows still hold base values,
    /// reading spotMatrix[count, flag] always yields the base spot.
    /// </summary>
    private void functSpotMatrix(int flag, double[,] spotMatrix, double[] list, int n, ref int count, double[] perc)
    {
        if (flag == n)
        {
            for (int i = 0; i < n; i++)
                spotMatrix[count, i] = list[i];
            count = count + 1;
            return;
        }
        list[flag] = spotMatrix[count, flag] * perc[0];
        functSpotMatrix(flag + 1, spotMatrix, list, n, ref count, perc);

        list[flag] = spotMatrix[count, flag] * perc[1];
        functSpotMatrix(flag + 1, spotMatrix, list, n, ref count, perc);

        list[flag] = spotMatrix[count, flag] * perc[2];
        functSpotMatrix(flag + 1, spotMatrix, list, n, ref count, perc);
    }
    #endregion
}

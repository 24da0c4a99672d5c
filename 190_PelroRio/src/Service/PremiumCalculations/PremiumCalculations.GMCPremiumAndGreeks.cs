using System;
using System.Data;
using PelroRio.SVCLib.Core;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Linq;
using static System.FormattableString;

namespace PelroRio.Service.PremiumCalculations
{
	public partial class PremiumCalculations: IPremiumCalculations
	{
  public string GetPremiumAndGreeksUsingHestonMonteCarlo(string initialSpot,   string volatility, string tenor,   string init_Expressions,  string path_Expression,  string payoff_Expression, string output_Expression,   string numSimulation, string startDay, string templateName, string currency, string shareList, string underLyingIndexList, string dayBasis, string greekSelect, string interestRate, string marketInfo,int EntityID)
{
    DataTable hestonParameters = null;
    string premium = string.Empty;
    string deltaColl = string.Empty;
    string vegaColl = string.Empty;
    string rhoColl = string.Empty;
    string thetaColl = string.Empty;
    string ivs = string.Empty;
    string drift = string.Empty;
    string correlation = string.Empty;
    double forwardRate = 0.0;
    double[] lstEquityDivYield=null;
    string [] listOfShare=null;
    string bDate= null;
    string matDate= null;
    string [] spot;           
    string [] listOfUnderlyingIndex;

    string asPair=string.Empty;
    string availabilityDate = string.Empty;
    string numbrOfAssets = string.Empty;

    string greeks = string.Empty;
    string eqDivYield = string.Empty;
    string rho = string.Empty;
                string kappa = string.Empty;
    string theta = string.Empty;
    string variance = string.Empty;
    string sigma = string.Empty;
    string _lambda = string.Empty;

    int len;
    try
    {
              oHGMC = new HestonMonteCarlo(oConfigs.GetLogFilePath(EntityID));

              listOfShare = shareList.Split(',');
      spot= initialSpot.Split(',');
      listOfUnderlyingIndex= underLyingIndexList.Split(',');
      oUtilityFunctions.GetBusinessDate(EntityID, ref bDate);            
      matDate = oScheduleGeneration.GetMaturityForGivenTenor(bDate,tenor,currency).ToString();           
      // Tenor must parse as an integer here, because it selects the FX interest rate used as the
      // forward rate.
      forwardRate = Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(Convert.ToInt32(tenor), currency));
      Convert.ToDouble(forwardRate);
      oUtilityFunctions.GetBusinessDate(EntityID, ref availabilityDate);
      len = shareList.Split(',').Length;
      string [] param= volatility.Split(Convert.ToChar(","));
              hestonParameters = oDBFunctions.GetHestonParameters(marketInfo, availabilityDate);
              for(int e=0;e<=len-1;e++)
              {
                  // Single quotes in the share code are doubled so the DataTable filter stays a
                  // valid string literal. A share with no matching row makes results[0] throw.
                  DataRow [] results = hestonParameters.Select("Market = '" + listOfShare[e].Replace("'", "''") + "'");
                  rho = results[0]["Rho"].ToString() + ",";
                  kappa = results[0]["Kappa"].ToString() + ",";
                  theta = results[0]["Theta"].ToString() + ",";
                  variance = results[0]["Variance"].ToString() + ",";
                  sigma = results[0]["Sigma"].ToString() + ",";
                  _lambda = results[0]["Lambda"].ToString() + ",";
              }
              for (int i = 0; i < len; i++)
              {
                  asPair = oAssetFunctions.GetAssetPair(listOfShare[i]);
                  if (i == 0)
                  {
                      numbrOfAssets += oAssetFunctions.GetRightAsset(asPair);
                  }
                  else
                  {
                      numbrOfAssets = numbrOfAssets + "," + oAssetFunctions.GetRightAsset(asPair);
                  }
              }
              lstEquityDivYield =new double [listOfShare.Length] ;  
      for (int i = 0; i <= len -1; i++)
      {	 
                  // The index value passed to the dividend lookup always comes from the first
                  // share, whatever i is.
                  lstEquityDivYield[i] = Convert.ToDouble(oMarketDataFunctions.GetDividendYield(listOfShare[i],Convert.ToDateTime(bDate),Convert.ToDateTime(matDate),forwardRate,Convert.ToDouble(oMarketDataFunctions.GetPreviousIndexValue (listOfShare[0],EntityID,bDate)),currency));
                  if (i != listOfShare.Length -1)
                  {
                      // Correlations form a ring over the underlying indices: each index is paired
                      // with the next, and the last is paired with the first. With three indices
                      // A, B, C the string is "corr(A,B),corr(B,C),corr(A,C)". The 90 is passed
                      // through to GetCorrelationFromReturns unchanged.
                      correlation = correlation +  GetCorrelationFromReturns(listOfUnderlyingIndex[i].Trim(),listOfUnderlyingIndex[i+1].Trim(),90,EntityID) + ',';
                  }
                  else
                      correlation = correlation +  GetCorrelationFromReturns(listOfUnderlyingIndex[0].Trim(),listOfUnderlyingIndex[i].Trim(),90,EntityID);
      }
      eqDivYield = string.Join(",", lstEquityDivYield);

                
            // The premium is priced with the caller's interestRate. The greek calls below pass ivs
            // instead, and ivs is still empty at this point.
            premium =  oHGMC.getPremiumHeston(initialSpot,startDay,dayBasis,interestRate,eqDivYield,volatility,tenor,len.ToString(),correlation,numSimulation,init_Expressions,path_Expression,payoff_Expression,kappa,theta,sigma,rho,_lambda,variance);


            // An empty greekSelect or PREMIUM returns the bare premium. Any other value returns
            // "premium;greeks". A value matched by no case yields "premium;" with an empty greeks
            // section.
            string greekToSelect = greekSelect.ToUpper();
            switch (greekToSelect)
            {
                case "":
                case "PREMIUM":
                    return premium;
                case "DELTA":
                    greeks = oHGMC.getDeltaGeneric(initialSpot, startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation,  numSimulation, init_Expressions, path_Expression, payoff_Expression, kappa, theta, sigma, rho, _lambda, variance);
                    spot = greeks.Split(',');
                    // Values are rounded to 6 decimals before they are rejoined. The loop stops at
                    // len - 1.
                    for (int i = 0; i < len - 1; i++)
                    {
                        spot[i] = Math.Round(Convert.ToDouble(spot[i]), 6).ToString();
                    }
                    greeks= string.Join(",", spot);
                    break;
                case "VEGA":
                     greeks = oHGMC.getVegaGeneric(initialSpot, startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation,  numSimulation, init_Expressions, path_Expression, payoff_Expression, kappa, theta, sigma, rho, _lambda, variance);
                    string [] qv = greeks.Split (',');
                    for (int i = 0; i < len - 1; i++)
                    {
                        qv[i] = Math.Round(Convert.ToDouble(qv[i]), 6).ToString();
                    }
                    greeks = string.Join(",", qv); 
                    break;
                case "RHO":
                     // Rho also receives the right-hand asset of each asset pair, built above,
                     // which the other greeks do not.
                     greeks = oHGMC.getRhoGeneric(initialSpot, startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation,  numSimulation, init_Expressions, path_Expression, payoff_Expression, numbrOfAssets, kappa , theta, sigma, rho, _lambda, variance);
                    break;
                case "THETA":
                     greeks = oHGMC.getThetaGeneric(initialSpot, startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation,  numSimulation, init_Expressions, path_Expression, payoff_Expression, kappa , theta, sigma, rho, _lambda, variance);
                    break;
                case "ALL":
                    deltaColl = oHGMC.getDeltaGeneric(initialSpot,   startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation,   numSimulation, init_Expressions, path_Expression, payoff_Expression, kappa, theta,sigma , rho, _lambda, variance);
                    vegaColl = oHGMC.getVegaGeneric(initialSpot,   startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression,  kappa, theta, sigma, rho, _lambda, variance);
                    thetaColl = oHGMC.getThetaGeneric(initialSpot,   startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression,  kappa , theta, sigma, rho, _lambda, variance);
                    rhoColl = oHGMC.getRhoGeneric(initialSpot,   startDay, dayBasis, ivs, eqDivYield, volatility, tenor, len.ToString(), correlation,  numSimulation, init_Expressions, path_Expression, payoff_Expression, numbrOfAssets, kappa , theta, sigma, rho, _lambda, variance);

                    spot = deltaColl.Split(',');
                    string[] q = vegaColl.Split(',');
                    thetaColl = Math.Round(Convert.ToDouble(thetaColl), 6).ToString();
                    rhoColl = Math.Round(Convert.ToDouble(rhoColl), 6).ToString();
                    
                    for (int i = 0; i < len - 1; i++)
                    {
                        spot[i] = Math.Round(Convert.ToDouble(spot[i]), 6).ToString();                  
                        q[i] = Math.Round(Convert.ToDouble(q[i]), 6).ToString();
                    }
                    deltaColl= string.Join(",", spot);
                    vegaColl= string.Join(",", q);
                    // The ALL result is delta;vega;theta;rho. Theta and rho are parsed as single
                    // numbers, so they must come back as scalars.
                    greeks = deltaColl + ";" + vegaColl + ";" + thetaColl + ";" + rhoColl;

                    break;


            }
            greeks = premium + ";" + greeks;


        }


    catch (Exception ex)
    {
        throw ex;
    }
    return greeks;
}

        public string GetCMDPremiumAndGreeksUsingGMC(string initialSpot,   string volatility, string tenor,   string init_Expressions,  string path_Expression,  string payoff_Expression, string output_Expression,   string numSimulation, string startDay, string templateName, string currency, string shareList, string underLyingIndexList, string dayBasis, string greekSelect, string interestRate, string seeded,int EntityID)
        {
			string premium = string.Empty;
			string deltaColl = string.Empty;
			string correlation = string.Empty;
			double forwardRate = 0.0;
			double[] eqDivYield;
            string[] listOfShare=null;
			string bDate= null;
			string matDate= null;
			string asPair = string.Empty;
			string numbrOfAssets = string.Empty;
			string[] sd = null;
			string divYield = string.Empty;
            bool isSeed = false;
            int lengthOfLst =0;
		
		
		    try
		    {
                // The engine instance is keyed by entity and the current time with its separators
                // stripped. Two calls in the same second for the same entity produce the same key.
                oGMCDLL = new MonteCarloThreadingClass(oConfigs.GetLogFilePath(Convert.ToInt32(EntityID)), EntityID+System.DateTime.Now.ToString().Replace("-","").Replace (" ","").Replace ("/","").Replace (":",""));
                // Seeding is on only for "true" in any letter case. Every other value, including
                // an empty string, leaves it off.
                isSeed = (seeded.ToUpper() == "TRUE");
		        listOfShare = shareList.Split(',');
                eqDivYield = null;
                oUtilityFunctions.GetBusinessDate(EntityID, ref bDate);            
                matDate = oScheduleGeneration.GetMaturityForGivenTenor(bDate,tenor,currency).ToString();           
                forwardRate = Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(Convert.ToInt32(tenor), currency));
                Convert.ToDouble(forwardRate);
                
		        lengthOfLst = shareList.Split(',').Length;

                for (int i = 0; i < lengthOfLst ; i++)
                {
                    asPair = oAssetFunctions.GetAssetPair(listOfShare[i]);
                    if (i == 0)
                    {
                        numbrOfAssets += oAssetFunctions.GetRightAsset(asPair);
                    }
                    else
                    {
                        numbrOfAssets = numbrOfAssets + "," + oAssetFunctions.GetRightAsset(asPair);
                    }
                }
                eqDivYield = new double[listOfShare.Length];

                for (int i=0; i <=lengthOfLst - 1; i++)
                {
                    eqDivYield[i] = Convert.ToDouble(oMarketDataFunctions.GetDividendYield(listOfShare[i], Convert.ToDateTime(bDate), Convert.ToDateTime(matDate),forwardRate,Convert.ToDouble(oMarketDataFunctions.GetPreviousIndexValue (listOfShare[0],EntityID,bDate)),currency));

                    // This builds the same ring of pairwise correlations as the Heston path, but
                    // over the share codes rather than separate index codes. Three shares give
                    // three values, with the last value pairing the final share with the first.
                    if (i != listOfShare.Length - 1)
                        correlation = correlation + GetCorrelationFromReturns(listOfShare[i].Trim(), listOfShare[i + 1].Trim(), 90, EntityID) + ",";
                    else
                        correlation = correlation + GetCorrelationFromReturns(listOfShare[0].Trim(), listOfShare[i].Trim(), 90, EntityID);
                }
                
                divYield = string.Join(",", eqDivYield);

                // Premium uses the antithetic pricer. Only DELTA adds a second section, and the
                // delta call is passed a fixed bump of "0.01" for it.
                premium = oCMDGMC.getPremiumAntithetic(isSeed, initialSpot, startDay, dayBasis, interestRate, divYield, volatility, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);

                // Any greekSelect other than DELTA returns the premium alone.
                if (greekSelect.ToUpper().Trim() == "DELTA")
                {
                    deltaColl = oCMDGMC.getDeltaGeneric(isSeed, initialSpot, startDay, dayBasis, interestRate, divYield, volatility, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression, "0.01");
                    sd = deltaColl.Split(',');
                    for (int i = 0; i < lengthOfLst - 1; i++)
                    {
                        sd[i] = Math.Round(Convert.ToDouble(sd[i]), 6).ToString();
                    }
                    deltaColl = string.Join(",", sd);
                    premium = premium + ";" + deltaColl;
                }
                return premium;
		    }
            catch (Exception ex)
            {
                throw ex;
            }
		}

#if MISSING_IN_CODE
        public string GMC2by2Wrapper(string calculationType, string modelType, string solveFor, string initialSpot, string strikeList, string volList, string rateList, string correlationList, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis, string greekSelect, string getMarketDataFromDB, string dividendYieldList, string basketSize, string seededYN, string targetPremium, string varName, string flatVolYN, string solveForRoot, string EntityID, string maxIterations)
        {
            string result = string.Empty;
            string calcType;
            try
            {
                calcType = calculationType.ToUpper();
                // A calculation type other than SOLVE or BACKSOLVE matches no case and returns an
                // empty string.
                switch (calcType)
                {
                    case "SOLVE":
                        // LOCALVOL picks the Dupire variants. Every other model type uses the
                        // flat-vol GMC path.
                        if (modelType.ToUpper() == "LOCALVOL")
                            result = GetPremiumAndGreeksUsingGMCDupire(init_Expressions, path_Expression, payoff_Expression, correlationList, rateList, dividendYieldList, initialSpot, tenor, basketSize, numSimulation, shareList, currency, dayBasis, greekSelect, getMarketDataFromDB, EntityID, seededYN, startDay, templateName);
                        else
                            result = GetPremiumAndGreeksUsingGMC(initialSpot, strikeList, volList, rateList, correlationList, tenor, init_Expressions, path_Expression, payoff_Expression, output_Expression, numSimulation, startDay, templateName, currency, shareList, dayBasis, greekSelect, getMarketDataFromDB, EntityID, dividendYieldList);
                        break;
                    case "BACKSOLVE":
                        if (modelType.ToUpper() == "LOCALVOL")
                            result = BackSolveDupire(init_Expressions, path_Expression, payoff_Expression, correlationList, rateList, dividendYieldList, initialSpot, tenor, basketSize, solveFor, targetPremium, numSimulation, varName, shareList, solveForRoot, maxIterations);
                        else
                            result = BackSolve(init_Expressions, path_Expression, payoff_Expression, correlationList, rateList, dividendYieldList, initialSpot, volList, tenor, basketSize, solveFor, targetPremium, numSimulation, varName, flatVolYN, shareList, solveForRoot, maxIterations);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
#endif

        public string GetPremiumAndGreeksUsingGMC(string initialSpot, string strikeList, string volList, string rateList, string correlationList, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis, string greekSelect, string getMarketDataFromDB, string EntityID, string dividendYieldList)
        {
			string premium = string.Empty;
			string deltaColl = string.Empty;
			string vegaColl = string.Empty;
			string rhoColl = string.Empty;
			string greeks = string.Empty;
			string gammaColl = string.Empty;
			string thetaColl = string.Empty;
			string drift = string.Empty;
			string correlation = string.Empty;
			string interestRates = string.Empty;
			double forwardRate = 0.0;
			string bDate= null;
			string matDate= null;
			string[] volArr = null;
			string[] spot = null;
			double[] eqDivYield = null;
			string[] listOfShare = null;
			string[] rateArr = null;
			string[] strikes = null;
			string asPair = string.Empty;
			string numbrOfAssets = string.Empty;
			string divYiel = string.Empty;
			string volatilities = string.Empty;
			double tenorDays = 0.0;
			int lengthOfLst = 0;
			int maxAssets = 5;
			string[] deltaArr = new string[maxAssets];
			string[] vegaArr = new string[maxAssets];

		    try
		    {
                oGMCDLL = new MonteCarloThreadingClass(oConfigs.GetLogFilePath(Convert.ToInt32(EntityID)), EntityID + System.DateTime.Now.ToString().Replace("-", "").Replace(" ", "").Replace("/", "").Replace(":", ""));
		        listOfShare = shareList.Split(',');
		        spot = initialSpot.Split(',');
		        strikes = strikeList.Split(',');
		        lengthOfLst = shareList.Split(',').Length;
		        // The tenor in days is inclusive of both ends. A tenor of 365 with a startDay of 1
		        // gives 365 days, and that count drives the maturity, vol and rate lookups.
		        tenorDays = Convert.ToDouble(tenor) - Convert.ToDouble(startDay) + 1;
                oUtilityFunctions.GetBusinessDate(Convert.ToInt32(EntityID), ref bDate);
                matDate = oScheduleGeneration.GetMaturityForGivenTenor(bDate, tenorDays.ToString(), currency).ToString();

                // Market data is loaded from the database only when the flag starts with Y and
                // neither vols nor rates were supplied. Otherwise the supplied lists are used as
                // given, and both are then split.
                if (getMarketDataFromDB.ToUpper().StartsWith("Y") && (string.IsNullOrEmpty(volList)) && (string.IsNullOrEmpty(rateList)))
		        {
		            rateArr = new string[lengthOfLst];
		            volArr = new string[lengthOfLst];
			        for (int i=0; i < lengthOfLst; i++)
			        {
		                // Moneyness is the strike as a percentage of spot, so a strike of 90 on a
		                // spot of 100 gives "90". Strikes, spots and shares are matched by
		                // position, so every list needs at least lengthOfLst entries.
		                string moneyness = (Convert.ToDouble(strikes[i]) / Convert.ToDouble(spot[i]) * 100).ToString();
			            // The stored surface and curve are quoted in percent, so they are divided
			            // by 100 to become decimals. A quote of 25 becomes 0.25.
			            volArr[i] = (Convert.ToDouble(GetVolatilityInterpolation(tenorDays.ToString(), moneyness, listOfShare[i]).ToString().Trim()) / 100).ToString();
                        rateArr[i] = (Convert.ToDouble(GetIRInterpolation(tenorDays.ToString(), currency, "OPTION").ToString().Trim()) / 100).ToString();
			        }
		        }
		        else
		        {
                    rateArr = rateList.Split (',');
			        volArr = volList.Split(',');
		        }
        			
		        volatilities = string.Join(",", volArr);
                interestRates = string.Join(",", rateArr);
                if (getMarketDataFromDB.ToUpper().StartsWith("Y") && (string.IsNullOrEmpty(correlationList)))
                {
                    if (lengthOfLst > 1)
                        correlation = GetCorrelationFromMatrix(shareList, tenor, EntityID);
                    else
                        correlation = "0.9999";
                }
                else
                    correlation = correlationList;

                // The first rate doubles as the forward rate for the dividend lookups and as the
                // drift base for every asset.
                forwardRate = Convert.ToDouble(rateArr[0]);
                for (int i = 0; i < lengthOfLst ; i++)
                {
                    asPair = oAssetFunctions.GetAssetPair(listOfShare[i]);
                    if (i == 0)
                    {
                        numbrOfAssets += oAssetFunctions.GetRightAsset(asPair);
                    }
                    else
                    {
                        numbrOfAssets = numbrOfAssets + "," + oAssetFunctions.GetRightAsset(asPair);
                    }
                }
                eqDivYield = new double[listOfShare.Length];

                string[] dividendYield = null;
                // Split always returns at least one element, so this condition always holds and
                // the supplied list is always split.
                if (dividendYieldList.Split(new char[]{','}).Length != 0)
                {
                    dividendYield= dividendYieldList.Split(new char[]{','});  
                }
                
                for (int i=0; i <=lengthOfLst - 1; i++)
                {
                    // This compares the flag exactly to "Y", unlike the StartsWith checks above,
                    // so "yes" or "y" falls through to the supplied dividend list.
                    if(getMarketDataFromDB == "Y" && String.IsNullOrEmpty(divYiel))
                        eqDivYield[i] = Convert.ToDouble(oMarketDataFunctions.GetDividendYield(listOfShare[i], Convert.ToDateTime(bDate), Convert.ToDateTime(matDate),forwardRate,Convert.ToDouble(oMarketDataFunctions.GetPreviousIndexValue (listOfShare[i],Convert.ToInt32(EntityID),bDate)),currency));
                    else
                        eqDivYield[i] = Convert.ToDouble(dividendYield[i]);

                    if (i != listOfShare.Length - 1)
                        drift = drift +  (forwardRate - eqDivYield[i]).ToString() + ',';
                    else
                        drift = drift +  (forwardRate - eqDivYield[i]).ToString();
                }
                
                divYiel = string.Join(",", eqDivYield);

                // The leading "True" string is passed on every engine call in this method, the
                // same way each time.
                premium = oGMCDLL.getPremiumOnly(true.ToString(), initialSpot, startDay, interestRates,  divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                // The engine signals failure inside its return text. Any result containing "ERROR"
                // is turned into "-1" so that callers see a numeric sentinel instead of the
                // message.
                premium = premium.Contains("ERROR") ? "-1" : premium;
          
		        switch (greekSelect.ToUpper())
		        {
		                case "DELTA":
                            greeks = oGMCDLL.getDeltaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                            deltaArr = greeks.Split(',');
                            // The delta vector is padded or cut to exactly maxAssets slots, so the
                            // caller always receives five comma-separated values. Slots at or
                            // beyond lengthOfLst are written as "0". Two assets give something
                            // like "0.512,0.431,0,0,0".
                            System.Array.Resize<string>(ref deltaArr, maxAssets); 
                            for (int i = 0; i < maxAssets; i++)
                            {
                                if (i < lengthOfLst)
                                    deltaArr[i] = Math.Round(Convert.ToDouble(deltaArr[i]), 3).ToString(); else
                                    deltaArr[i] = "0";                     
                            }
                            greeks = string.Join(",", deltaArr);
                            break;

		                case "VEGA":
                            greeks = oGMCDLL.getVegaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                            vegaArr = greeks.Split(',');
                            // Vega uses the same fixed five-slot layout as delta, with zero
                            // padding past the real asset count.
                            System.Array.Resize<string>(ref vegaArr, maxAssets);
                            for (int i = 0; i < maxAssets; i++)
                            {
                                if(i<lengthOfLst)
                                    vegaArr[i] = Math.Round(Convert.ToDouble(vegaArr[i]), 3).ToString(); else
                                    vegaArr[i] = "0"; 
                            }
                            greeks = string.Join(",", vegaArr);
		                    break;

		                case "RHO":
                            greeks = oGMCDLL.getRhoGeneric(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression, numbrOfAssets);
		                    break;

		                case "THETA":
                            greeks = oGMCDLL.getThetaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
		                    break;

		                case "ALL" :
                            deltaColl = oGMCDLL.getDeltaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                            vegaColl = oGMCDLL.getVegaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                            gammaColl = oGMCDLL.getGammaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                            thetaColl = oGMCDLL.getThetaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
                            rhoColl = oGMCDLL.getRhoGeneric(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression, numbrOfAssets);

                            if (currency.Split(new char[] { ',' }).Length <= 1)
                                rhoColl = rhoColl.Split(',')[0];

                            deltaArr = deltaColl.Split (',');
                            vegaArr = vegaColl.Split (',');
                            string[] _gamma = gammaColl.Split(',');

                            // Delta and vega are fixed to five slots in the ALL output, while
                            // gamma keeps whatever length the engine returned.
                            System.Array.Resize<string>(ref vegaArr, maxAssets);
                            System.Array.Resize<string>(ref deltaArr, maxAssets);
                            thetaColl =Math.Round(Convert.ToDouble(thetaColl), 3).ToString();
                            rhoColl =    Math.Round(Convert.ToDouble(rhoColl), 3).ToString();
                            for (int i = 0; i < _gamma.Length; i++)
                            {
                                _gamma[i] = Math.Round(Convert.ToDouble(_gamma[i]), 3).ToString();
                            }
                            for (int i = 0; i < maxAssets; i++)
                            {
                                if (i < lengthOfLst)
                                {
                                    deltaArr[i] = Math.Round(Convert.ToDouble(deltaArr[i]), 3).ToString();
                                    vegaArr[i]=Math.Round(Convert.ToDouble(vegaArr[i]), 3).ToString();
                                }
                                else
                                {
                                    vegaArr[i] = "0";
                                    deltaArr[i] = "0";
                                }
                            }
				
		                    deltaColl = string.Join(",", deltaArr);
		                    vegaColl = string.Join(",", vegaArr);
                            gammaColl =  string.Join(",", _gamma);
		
		                    // The ALL result is delta;vega;theta;rho;gamma. Delta and vega are
		                    // comma lists inside their sections. Callers split on ';' first, so
		                    // the section order must stay as it is.
		                    greeks = deltaColl+";"+ vegaColl +";"+thetaColl+";"+rhoColl+";"+gammaColl;
		                    break;
        			
		                case "GAMMA":
                            greeks = oGMCDLL.getGammaGenericThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression);
		                    break;

		                case "PREMIUM" :
                            return premium;

                        // Any greekSelect not matched above, including an empty string, goes to
                        // the threaded combined call. Its result is returned as is, without the
                        // premium prefix added below.
                        case "ALL THREAD":
                        default:
                            greeks = oGMCDLL.getPremiumGreeksThread(true.ToString(), initialSpot, startDay, interestRates, divYiel, volatilities, tenor, lengthOfLst.ToString(), correlation, numSimulation, init_Expressions, path_Expression, payoff_Expression, numbrOfAssets, greekSelect);
                            return greeks;
		        }

                // Only the explicit greek cases reach this point, so the result here is always
                // "premium;greeks".
                if (greekSelect.ToUpper() == "PREMIUM" || greekSelect.ToUpper() == "")
                    greeks = premium;
                else
                    greeks = premium + ";" + greeks;
                return greeks;
		    }
            catch (Exception ex)
            {
                throw ex;
            }
		}

	}
}

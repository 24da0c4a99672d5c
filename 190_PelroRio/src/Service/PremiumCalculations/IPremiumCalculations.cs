using PelroRio.DataContract.PremiumCalculations;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// Every operation's SOAP action and name come from its method name. Renaming a method or
    /// changing its parameters breaks existing clients, even if the implementation is unchanged.
    /// </summary>
    [ServiceContract]
    public interface IPremiumCalculations
    {
        [OperationContract]
        string GetVolatilityInterpolation(string expiryDays, string strike, string asset);
        [OperationContract]
        string GetIRInterpolation(string tenorDays,string currency,string IRType);
        [OperationContract]
        string GetCorrelationFromMatrix(string underlyingString, string tradingDays, string EntityID);
        [OperationContract]
        string GetObservationDaysFromSchedule(string scheduleCSV,string tradeDate,string exchangeName);
        [OperationContract]
        string GetInternalRateOfReturn(string dailyShares, string strike, string noteInterestRate, string tradeDate,
            string fixingDate, string fixingFrequency, string settlementFrequency, string investmentCurrency, string marginFee);
        #region WhatIF
        /// <summary>
        /// With a Wrapped body style, the JSON body must be one object whose property names match
        /// these parameter names exactly, including their casing ("HighLow", "distt",
        /// "scenario_no"). Renaming a parameter silently turns that field into a default value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetWhatIfAnalysis")]
        DCWhatIfOutputValues[] GetWhatIfAnalysis(
            string noteMasterId, 
            string HighLow,
            string templateCode, 
            string scenarioDetails,
            string distt,
            string Amplitude, 
            string scenario_no,
            string handInputPath, 
            string midLifeDate,
            string templateDataCSV,
            int startDay, int EntityID, bool AbsoluteSpot, string[] SpotSim, bool RFQTradeMode,string UserID);

        /// <summary>
        /// The method name starts with a lower-case letter and is used as the UriTemplate as is.
        /// The path match is case-sensitive to clients that build URLs from it, so keep this
        /// casing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getPayoffOutcomeforInputSpot")]
        DCWhatIfOutputValues[] getPayoffOutcomeforInputSpot(int noOfShares,
            string tenor,
            string noteMasterId,
            string firstNoteMaster,
            string templateCode,
            string templateDataCSV,
            string scenarioDetails,string UserName
            );
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTemplateIDFromNMID")]
        string GetTemplateIDFromNMID(string NoteMasterID);
#if MISSING_IN_CODE
        /// <summary>
        /// All of these inputs, including NoOfTestCases and StartDate, are strings inside the JSON
        /// body. A numeric JSON value for them may fail to deserialize.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "WhatIfMultipleBackTest")]
        DC_WhatIf_GMC_BackTestCommon WhatIfMultipleBackTest(string NoteMasterID,
            string TemplateID,
            string NoOfTestCases,
            string StartDate,
            string EntityID, string AssetClass);
#endif
        /// <summary>
        /// The REST path is "GetMaximumNumberOfTestCases", not the method name. JSON clients post
        /// there, while SOAP clients use GetNumberOfTestCasesAndStartDate. Keep both the same if
        /// either one changes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetMaximumNumberOfTestCases")]
        string GetNumberOfTestCasesAndStartDate(string NoteMasterID,
            string TemplateID, string NumberOfTestcases, string StartDate);
#if MISSING_IN_CODE
        /// <summary>
        /// The returned data contract is serialized to JSON by member name. Renaming its members
        /// breaks web clients just as renaming parameters does.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetProductInfo")]
        DC_ProductInfo_WhatIf_GMC_BackTest GetProductInfo(string NoteMasterID, string TemplateID);
#endif
        #endregion
        #region WhatIfModify
        [OperationContract]
        string GetVolListForWhatIf(string noteMasterId, string templateCSV, string templateCode);

        #endregion
        #region WhatIf_Comparator
        /// <summary>
        /// The inputs extend GetWhatIfAnalysis with share and target fields, but the result is a
        /// single string instead of DCWhatIfOutputValues[]. JSON clients must parse it themselves.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetWhatIfAnalysisForComparator")]
        string GetWhatIfAnalysisForComparator(
           string noteMasterId,
           string HighLow,
           string templateCode,
           string scenarioDetails,
           string distt,
           string Amplitude,
           string scenario_no,
           string handInputPath,
           string midLifeDate,
           string templateDataCSV,
           int startDay, int EntityID, bool AbsoluteSpot, string[] SpotSim, bool RFQTradeMode, int noOfShares, string shareName, string Vol1, string Target1, string Vol2, string Target2, string UserID);
        #endregion
        #region API
        /// <summary>
        /// Every market input is a string. Lists such as strikeList and volList travel as single
        /// delimited strings, and the number of entries is expected to match the number of names in
        /// shareList.
        /// </summary>
        [OperationContract]
        string GetPremiumAndGreeksUsingGMC(string initialSpot, string strikeList, string volList, string rateList, string
             correlationList, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis, string greekSelect, string getMarketDataFromDB, string EntityID, string dividendYieldList);
        #endregion

        #region HestonAPI
        [OperationContract]
        string GetPremiumAndGreeksUsingHestonMonteCarlo(string initialSpot, string volatility, string tenor,
          string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay,
          string templateName, string currency, string shareList, string underLyingIndexList, string dayBasis, string greekSelect, string interestRate, string marketInfo,int EntityID);

        #endregion
        /// <summary>
        /// historyDays and EntityID are ints here, while GetCorrelationString takes them as
        /// strings. The typed form rejects non-numeric input during deserialization.
        /// </summary>
        [OperationContract]
        string GetCorrelationFromReturns(string index1, string index2, int historyDays, int EntityID);
        [OperationContract]
        string GetCorrelationString(string shareList, string historyDays, string EntityID);

        #region VolList
        [OperationContract]
        string GetVolInterpolatedString(string expiryDays, string strikeInput, string assetList);
        [OperationContract]
        string GetVolInterpolatedString3Point(string expiryDays, string strikeInput, string assetList);
        [OperationContract]
        string GetIRInterpolatedString(string tenorDays, string currency, string IRType, string shareString);
        #endregion
        [OperationContract]
        string GetCorrelationString_SQL(string shareList, string historyDays, string EntityID);
        [OperationContract]
        string GetDaysFromSoftTenor(string date, string softTenor);
        [OperationContract]
        string GetDividendString_SQL(string shareList, string noUnderlyings);
        [OperationContract]
        string GetSpotFromIndex(string shareName, string tradeDate,string ccy);
        /// <summary>
        /// The four arrays are separate parallel lists. Callers are expected to send them with
        /// equal lengths so that entries at the same index describe one row.
        /// </summary>
        [OperationContract]        
        bool UpdatePublishDetails(string Product_ID, string entityID, string[] assetPair, string[] softTenor, string[] strike, string[] barrier, string user);
        [OperationContract]
        string GetUnfundedAccumulatorPrice(string SoftTenorCode, string currentDate, string assetPair, string conversionRate, string referenceRate, string barrierRate, string settlementFrequency, string fixingFrequency, string investmentCurrency, string TotalInvAmount, string PricingModel, string no_of_Fixings
            , string buySell, string leverage, string gauranteedperiod);
        [OperationContract]
        string AccumulatorPriceCalculator(string SoftTenorCode, string currentDate, string assetPair, string conversionRate, string referenceRate, string KI_barrier, string KO_barrier, string settlementFrequency, string fixingFrequency, string investmentCurrency, string TotalInvAmount, string PricingModel, string no_of_Fixings
            , string KI_Type, string Gauranteed, string BuySell, string EntityID,string yearBasis);
        /// <summary>
        /// The default for BarrierList binds at compile time only for C# code that calls through
        /// this interface. It does not travel in the WCF contract, so a remote client that leaves
        /// the field out gets whatever its proxy sends.
        /// </summary>
        [OperationContract]
        string BarrierCalculator(string SoftTenorCode, string currentDate, string assetPair, string spot, string strike, string KIbarrier, string KObarrier, string Notional, string PricingModel, string BuySell, string EntityID, string yearBasis, string optiontype, string investmentCurrency, string premiumccy, string BarrierStyle, string BarrierList = "");
        [OperationContract]
        string SolveForStrikeForFXBarrier(string SoftTenorCode, string currentDate, string assetPair, string spot, string Premium, string KIbarrier, string KObarrier, string Notional, string PricingModel, string BuySell, string EntityID, string yearBasis, string optiontype, string investmentCurrency, string premiumccy, string BarrierStyle);
        [OperationContract]
        string ForwardCalCulationSCBFXD(string CurrencyPair, string spot, string CallPutFlag, string tenor, string CcyBasis1, string CcyBasis2, bool Flag, string IR1, string IR2);

        [OperationContract]
        string DCD_Pricer(string CcyPair, string spot, string strike, string notional, string fixing_days, string forward_days, string currentdate,
            string rmmargin, string mmspread,
            string annual_or_noannual_rmmargin, string annual_or_noannual_mmspread, string annual_or_noannual_premiumspread,
            string premiumspread, string boardrate, string premiumspreadbasedon,
            string OptionPremBasedOn, string notionalccy, string premiumccy, string pricingmodel, string optiontype, string KI_barrier,
            string KO_barrier, string ccybasis1, string ccybasis2, string depositdays, string Entity_ID, string strike2);

        [OperationContract]
        string StrategyPricerCalculator(string strategyname, string callputflag, string spot, string strike1, string strike2, string strike3, string SoftTenorCode1, string  SoftTenorCode2, string currentDate, string assetPair, string Notional, string BuySell, string EntityID, string yearBasis, string premiumccy);

        /// <summary>
        /// Percentages and month counts all travel as strings. EntityID is the last parameter here,
        /// unlike most other operations.
        /// </summary>
        [OperationContract]
        string PricingforELI_DD(string SolveFor, string SoftTenorCountInMonths, string UnderlyingCode, string StrikePerc, string KOBarrierPerc, string KOType, string KIBarrierPerc,
                                 string IsKIPresent, string KIType, string GuaranteedDurationinMonths, string KIFrequency, string LowCoupon, string HighCoupon, string CouponFreqInMonths,
                                   string interBankPrice, string EntityID);

#if MISSING_IN_CODE
        /// <summary>
        /// This takes the parameter set of GetPremiumAndGreeksUsingGMC plus the back-solve
        /// parameters, but in a different order and without EntityID near the end. Check the
        /// position of every field when mapping a call from one to the other.
        /// </summary>
        [OperationContract]
        string GMC2by2Wrapper(string calculationType, string volType, string solveFor, string initialSpot, string strikeList, string volList, string rateList, string
            correlationList, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName,
            string currency, string shareList, string dayBasis, string greekSelect, string getMarketDataFromDB, string dividendYieldList, string basketSize, string seededYN, string targetPremium, string varName, string flatVolYN, string solveForRoot, string EntityID, string maxIterations);
#endif


        [OperationContract]
        string BackSolve(string initExpression, string pathExpression, string payoffExpression, string correlationString,
            string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor, string basketSize, string solveFor, string targetPremium, string Numsims, string varName, string flatVolYN, string assetList, string solveForRoot, string maxIterations);

        /// <summary>
        /// The signature is identical to BackSolve and BackSolveForPivot. Only the operation name
        /// selects the behaviour, so a client wired to the wrong name still binds without error.
        /// </summary>
        [OperationContract]
        string BackSolveForTarf(string initExpression, string pathExpression, string payoffExpression, string correlationString,
            string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor, string basketSize, string solveFor, string targetPremium, string Numsims, string varName,string flatVolYN, string assetList, string solveForRoot, string maxIterations);

        #region Dupire Vol Model Method
#if MISSING_IN_CODE
        [OperationContract]
        string GetPremiumAndGreeksUsingGMCDupire(string initExpression, string pathExpression, string payoffExpression,
         string correlationString, string riskFreeRateString, string divYieldString, string spotList
         , string hardTenor, string basketSize, string Numsims,
         string assetList, string currency, string dayBasis, string greekSelect, string getMarketDataFromDBYN, string EntityID, string seededYN, string startDay, string templateName);
#endif

        /// <summary>
        /// Unlike BackSolve, there are no volatility or flatVolYN inputs here; volatility is not
        /// passed in by the caller.
        /// </summary>
        [OperationContract]
        string BackSolveDupire(string initExpression, string pathExpression, string payoffExpression, string correlationString,
                        string riskFreeRateString, string divYieldString, string spotList, string hardTenor, string basketSize, string solveFor,
                        string targetPremium, string Numsims, string varName, string assetList, string solveForRoot, string maxIterations);

        /// <summary>
        /// externalData is a flat string whose shape is given by rows and cols. The three must
        /// agree, so rows times cols should match the number of values the caller supplies.
        /// </summary>
        [OperationContract]
        string BackSolveDupireUsingExternalData(string initExpression, string pathExpression, string payoffExpression, string correlationString,
                      string riskFreeRateString, string divYieldString, string spotList, string hardTenor, string basketSize, string solveFor,
                      string targetPremium, string Numsims, string varName, string assetList, string solveForRoot, string maxIterations,
                      string externalData,string rows,string cols);

#if MISSING_IN_CODE
        [OperationContract]
        string GetPremiumAndGreeksUsingGMCDupireFX(string initExpression, string pathExpression, string payoffExpression,
          string correlationString, string riskFreeRateString, string divYieldString, string spotList
          , string hardTenor, string basketSize, string Numsims,
          string assetList, string currency, string dayBasis, string greekSelect, string getMarketDataFromDBYN, string EntityID, string seededYN, string startDay, string templateName);
#endif
        #endregion 

        [OperationContract]
        string getInterpolatedIRforGivenCcy(string ccy, string tenor);

        #region premiumMinTweek
#if MISSING_IN_CODE
        /// <summary>
        /// This is the only operation that returns market data as a structured contract rather than
        /// a delimited string.
        /// </summary>
        [OperationContract]
        MarketDataValues GetMarketDataValues(string expiryDays, string strike, string assetList,string currency,string IRType);
#endif
        #endregion

        #region HestonTestNewCode
        [OperationContract]
        string HestonDE(string NG,string NP,string CR,string F,string StartValues, string AssetList,string S,string rf,string q,string ObjFun,string dayBasis, string FX_Equity);

        [OperationContract]
        string HestonMonteCarloPremium(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility,
          string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression,
          string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv, string AssetList,
              string FX_Equity, string Method);

        /// <summary>
        /// numsim and iterations come after the solve arguments, unlike BackSolve, which takes
        /// Numsims before varName.
        /// </summary>
        [OperationContract]
        string BackSolveHeston(string initExpression, string pathExpression, string payoffExpression,
            string correlationString, string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor, string basketSize, string solveFor, string targetPremium,
            string varName,string flatVolYN, string assetList, string solveForRoot, string iterations, string numsim,string FX_Equity,string Method);


        /// <summary>
        /// Here EntityID is absent and AP_User and ConnectionTest appear among the pricing inputs.
        /// Keep their positions fixed for clients that build calls in order.
        /// </summary>
        [OperationContract]
        string BackSolveUsingDoubleHeston(string initExpression, string pathExpression, string payoffExpression,string CalibrateY_N,string AP_User,
            string ConnectionTest, string StartDay, 
           string correlationString, string riskFreeRateString, string divYieldString, string spotList,
           string volatility, string totalTenor, string basketSize,  string solveFor,
           string targetPremium, string varName, string assetList, string solveForRoot, string iterations,string numsim, string Method);

        /// <summary>
        /// FX_Equity defaults to "Equity" and scenarioCSV to empty only for in-process callers of
        /// this interface. Remote callers get the value their own proxy sends, which may be null.
        /// </summary>
        [OperationContract]
        string HestonMonteCarloPremiumCube(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility,
            string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression,
            string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv,string AssetList,string Method, string FX_Equity="Equity", string scenarioCSV="");
        #endregion


#if MISSING_IN_CODE
        /// <summary>
        /// This operation has over forty positional string inputs. Inserting a parameter anywhere
        /// but the end shifts every later field for SOAP clients generated from an older contract.
        /// </summary>
        [OperationContract]
        string FXPremiumCalculationMethod(string Spot,
            string Strike,
            string ForwardDays,
            string OptionDays,
            string DepositDays,
            string RMMargin,
            string CallPutFlag,
            string entityID,
            string CcyPair,
            string bankBuySell,
            string User,
            string SoftTenorCode,
            string CurrentDate,
            string KIBarrier,
            string KOBarrier,
            string Barrier,
            string UpperBarrier,
            string LowerBarrier,
            string NotionalAmount,
            string optiontype,
            string InvestmentCurrency,
            string premiumccy,
            string BarrierSytle,
            string PricingModel,
            string ConnectionTest,
            string StartValues,
            string Abscissa2Use,
            string Daybasis,
            string CallAndPut,
            string NumbersOfGeneration,
            string NumbersOfPopulation,
            string CrossOverRatios,
            string Mutationfactor,
            string Seeded,
            string DomesticRate,
            string ForeignRate,
            string Simulations,
            string InitExpression,
            string PathExpression,
            string PayoffExpression,
            string GreekList,string Method,
            string Rebate,
            string InputVol,
            string RiskReversal_25,
            string ButterFly_25, string MarketValue);
#endif

#if MISSING_IN_CODE
        [OperationContract]
        string EquityPremiumCalculationMethod(string Spot,
            string DepositDays, string AssetList,
           string NumberOfUnderlyings, string correlation,
           string startDay, string PricingModel, string ConnectionTest,
           string Daybasis,
           string RiskFreeRate,
           string DividendYield,
           string simulations, string init_Expression,
           string path_Expression, string payoff_Expression,
            string greekListcsv, string Method);
#endif
        #region Preminum Tw end
        [OperationContract]
        string BacksolveForStrikeUsingIterations(string Spot,
            string CPFlag,
            string Forward_Day,
            string CcyPair,
            string ExpiryDays,
            string Ccy_Basis1,
            string Ccy_Basis2,
            string AP_User,
            string EntityID,
            string Premium,
            string BankBuySell);
        #endregion

        
        #region Live Pricing
#if MISSING_IN_CODE
        /// <summary>
        /// This returns a raw double array. Callers depend on the position of each element, so
        /// adding, removing or reordering elements breaks them without any contract change.
        /// </summary>
        [OperationContract]
        double[] GetVol(
            string ForwwadDays, 
            string entityID, 
            string CcyPair,
            string User);
#endif

#if MISSING_IN_CODE
        [OperationContract]
        string AccumBackSolve(
            string Spot,
            string Strike,
            string ExpiryDay,
            string forwdardDay,
            string Barrier,
            string PremiumPercentage,
            string NotionalPreFixing,
            string SettlementFrequency,
            string Leverage,
            string Guarantee,
            string KO_Flag,
            string KO_freq, 
            string AP_User,
            string OptionType,
            string CcyPair,
            string CPFlag,
            string EntityID,
            string BankBuySell,
            string SolveFor,
            string Product);
#endif
#if MISSING_IN_CODE
        [OperationContract]
        string DigitalBackSolvePricing(
            string Spot,
            string ExpiryDay,
            string forwdardDay,
            string LowerBarrier,
            string PremiumPercentage,
            string UpperBarrier,
           string OptionType,
            string CcyPair,
            string EntityID,
            string Product,
            string AP_User,
            string Rebate,
            string RebateCcy,
            string RebatePaidAt,
            string Notional,
            string MinCouponPerc,
            string MaxCouponPerc,string Strike,string Barrier,string SolveFor);
#endif

        [OperationContract]
        string FXCollarPricing
            (
            string SoftTenorCode,
            string lowerStrike, 
            string upperStrike,
            string ProductType, 
            string currentDate,
            string assetPair,
            string buySell,
            string settlementFrequency, 
            string fixingFrequency,
            string notionalCurrency,
            string premiumCurrency, 
            string yearBasis, 
            string NotionalPerFix, 
            string EntityID, 
            string solveFor, 
            string no_of_Fixings, 
            string spot
            );
#if MISSING_IN_CODE
        [OperationContract]
        string FX_AccumPricing(string Spot,
            string Strike,
            string ExpiryDay,
            string ForwardDay,
            string Notionalperfixing,
            string SettlementFrequency,
            string Leverage,
            string Guarantee,
            string UpperBarrier,
            string KOFlag,
            string KOFrequency,
            string AP_User,
            string OptionType,
            string CcyPair,
            string CPFlag, 
            string EntityID, 
            string BankBuySell,
            string Product);
#endif
#if MISSING_IN_CODE
        /// <summary>
        /// Like GetVol, the meaning of this array is purely positional. Keep the element order
        /// stable.
        /// </summary>
        [OperationContract]
        double[] IRCalculation(string ForwwadDays, string entityID, string CcyPair, string User);
#endif

       [OperationContract]
        string FXBackSolveCollarPricing
               (
               string SoftTenorCode,
               string UpperorLowerStrike,
               string ProductType,
               string currentDate,
               string assetPair,
               string buySell,
               string settlementFrequency,
               string fixingFrequency,
               string notionalCurrency,
               string premiumCurrency,
               string yearBasis,
               string NotionalPerFix,
               string EntityID,
               string solveFor,
               string no_of_Fixings,
               string spot,
               string UpFront);

#if MISSING_IN_CODE
        [OperationContract]
        string GetATMVol(string ForwwadDay, string entityID, string CcyPair, string User);
#endif

#if MISSING_IN_CODE
        [OperationContract]
        string GetStrikeVol(string ForwwadDay, string entityID,
            string CcyPair, string User, string CallPut, string BankBuySell, string Strike, string Spot);
#endif
#if MISSING_IN_CODE
        /// <summary>
        /// This takes the same inputs as GetStrikeVol but returns a double rather than a string.
        /// WCF needs the distinct name because operation names in one contract must be unique.
        /// </summary>
        [OperationContract]
        double Double_GetStrikeVol(string ForwwadDay, string entityID,
            string CcyPair, string User, string CallPut, string BankBuySell, string Strike, string Spot);
#endif

        /// <summary>
        /// IR1, IR2, Vol and Expiry are passed as strings. BSCall takes the same parameters in the
        /// same order, so the two can be swapped only by name.
        /// </summary>
        [OperationContract]
        string BSPut(string spot,
            string IR1,
            string IR2,
            string Vol,
            string Expiry,
            string strike);
        [OperationContract]
        string BSCall(string spot, string IR1, string IR2, string Vol, string Expiry, string strike);
        #endregion


        #region SpotCSV
        [OperationContract]
        string GetInitialSpots(string noteMasterID, string templateCode, string templateDataCSV);
        /// <summary>
        /// EntityID is an int here, while many other operations take it as a string. Clients must
        /// send the matching type for each operation.
        /// </summary>
        [OperationContract]
        DC_SpotsForNMID[] GetSpotsForNMID(string noteMasterID, string templateCode, string templateDataCSV,string Mode,int EntityID);
        /// <summary>
        /// This REST path differs from GetSpotsForNMID above only by "From". The two take different
        /// parameters, so don't swap them when routing calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetSpotsFromNMID")]
        DC_SpotsForNMID[] GetSpotsFromNMID(string noteMasterID,string dateFrom, string dateTo);
        #endregion
        [OperationContract]
        string Calculate_Concentration_by_underlyingWhatIf(string sigma, string days, string userID);

#if MISSING_IN_CODE
        [OperationContract]
        string GMCPricingbyHestonLM
         (
             string Spot,
             string Strike,
             string ForwardDays,
             string OptionDays,
             string DepositDays,
             string entityID,
             string CcyPair,
           string NotionalAmount,
             string InvestmentCurrency,
             string premiumccy,
             string ConnectionTest,
             string StartValues,
             string Abscissa2Use,
             string Daybasis,
             string Seeded,
             string simulations, 
             string init_Expression,
             string path_Expression,
             string payoff_Expression,
             string greekListcsv
             );
#endif
#if MISSING_IN_CODE
        [OperationContract]
        string GetScheduleCSV(string NoteMasterID,string TemplateID);
#endif
        #region SBT
        [OperationContract]
        string GenerateWhatIfAutomaticScenario(string noteMasterId,
            string HighLow,
            string templateCode,
            string templateID,
            string scenarioDetails,
            string distt,
            string Amplitude,
            string scenario_no,
            string handInputPath,
            string midLifeDate,
            string templateDataCSV,
            int startDay, int EntityID,
            bool AbsoluteSpot,
            string[] SpotSim,
            bool RFQTradeMode,
            string UserID);
        /// <summary>
        /// Returns the stored scenarios for one note master. GenerateWhatIfAutomaticScenario takes
        /// nearly the same inputs as GetWhatIfAnalysis, plus templateID.
        /// </summary>
        [OperationContract]
        DCWhatIfAutomaticScenario[] GetWhatIfAutomaticScenario(string noteMasterId);
        #endregion
        [OperationContract]
        string PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User,string ConnectionTest,
            string InitialSpot, string StartDay, string Rate,
            string DividendYield, string Volatility,
            string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations, string InitExpression,
            string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv,
            string AssetList, string Method, string solveFor, string targetPremium, string varName, string solveForRoot, string iterations, string assetClass);
        /// <summary>
        /// The parameter list matches BackSolve exactly. Any change made to one of these three
        /// signatures should be checked against the others.
        /// </summary>
        [OperationContract]
        string BackSolveForPivot(string initExpression, string pathExpression, string payoffExpression,
            string correlationString, string riskFreeRateString, string divYieldString, string spotList,
            string volatility, string hardTenor, string basketSize, string solveFor, string targetPremium,
            string Numsims, string varName, string flatVolYN, string assetList, string solveForRoot, string maxIterations);
        [OperationContract]
        string VanillaBackSolveUCP(string CcyPair, string Spot, string ExpiryDays, string EntityID, string CallPut, string DeltaCcy, string PremCcy, string Delta, string BuySell);

    }
}

/*
 * Entry points for the bond calculation service. Each public wrapper reads the fields of a request
 * contract, calls one calculation routine with a long list of ref string outputs, and copies those
 * outputs onto the matching response contract. Two wrappers choose the routine's mode from an
 * output flag, compared in upper case. The other three make a single call with no flag. Every
 * wrapper catches any exception and rethrows it as PelroRioServiceException. The class also
 * declares the instance fields that all its methods share, and its constructor takes a database
 * helper while building its own schedule generator and configuration reader.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.Services.BondCalculation.DataContracts;
using System.IO;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.BondCalculation
{
  public partial class BondCalculationFunctions
  {
    #region Variable Declaration

    /// <summary>
    /// Public and never set by the constructor, so it stays null until a caller assigns a writer to
    /// this instance.
    /// </summary>
    public StreamWriter logFileInstance;

    /// <summary>
    /// Set once in the constructor from its argument and never replaced in this code, so every call
    /// on the instance uses the database helper it was built with.
    /// </summary>
    private PelroRio.Services.BondCalculation.DatabaseFunctions.DatabaseFunctions oDBFunctions;
    /// <summary>
    /// Created new in the constructor, so each instance has its own configuration reader and none
    /// is shared between instances.
    /// </summary>
    private PelroRio.Services.BondCalculation.ConfigurationFunctions.ConfigurationFunctions oConfigs;
    /// <summary>
    /// Created new in the constructor alongside the configuration reader, giving each instance its
    /// own schedule generator.
    /// </summary>
    private PelroRio.Services.ScheduleGeneration.ScheduleGeneration oSchedule;
    /// <summary>
    /// Has no initializer, so it starts at the C# default of 0.0 and keeps whatever value the last
    /// call on this instance left in it.
    /// </summary>
    double rebate;

    /// <summary>
    /// Starts empty; like the other string fields here, it holds its last value between calls on
    /// the same instance.
    /// </summary>
    private string yieldRounding = string.Empty;  //Used to store the yield rounding
    private int yieldDisplayDecimalRounding = 6;  //Used to store the yield display rounding value
    private string perpDateConfig     = string.Empty;
    private string templateName = string.Empty;
    private string errorText = string.Empty;
    /// <summary>
    /// Starts as a one-element array holding 0.0, so index 0 can be read before anything replaces
    /// the array; any later element count depends on whatever assigns a new array.
    /// </summary>
    double[] OIR = new double[1];             //Variable used in IRR to hold all the interest rates & amounts which are mandatory to be discounted.
    /// <summary>
    /// Same starting shape as OIR: a single 0.0 element until a new array is assigned.
    /// </summary>
    double[] OMaturity = new double[1];        //Variable used in IRR to hold all mandatory Maturity days of the bond.
    /// <summary>
    /// Starts false and is an instance field, so a value set during one call is still there at the
    /// start of the next call on the same object.
    /// </summary>
    bool blnPartialLastPeriodFlag = false;       //Used to check for partial period towards calculating accrued interest during settlement period is between last coupon dates and first calculation date.
    /// <summary>
    /// Starts false, with the same carry-over between calls as blnPartialLastPeriodFlag.
    /// </summary>
    bool blnAusCanadaLastPeriodFlag = false;

    private string lastCouponDate = string.Empty;
    private string tmpLastCouponDate = string.Empty;
    private string tmpNextCouponDate = string.Empty;
    private string nextCouponDate = string.Empty;
    private string issueDate = string.Empty;
    /// <summary>
    /// Starts at 0 and, as a field, keeps its value across calls on this instance.
    /// </summary>
    double dbLastPeriodDays = 0;
    private string basis = string.Empty;
    private string tempBasis = string.Empty;
    /// <summary>
    /// Starts at 1 rather than the default 0.
    /// </summary>
    double quantoFXRate = 1;
    /// <summary>
    /// Starts at 365.
    /// </summary>
    double DiY = 365;
    private string lastCallDate = string.Empty;
    private string lastWorkoutDate = string.Empty;
    private string lastPutDate = string.Empty;
    private string lastCallPrice = string.Empty;
    private string lastWorkoutPrice = string.Empty;
    private string lastPutPrice = string.Empty;
    private string nextCallDate = string.Empty;
    private string nextRefixDate = string.Empty;
    private string nextWorkoutDate = string.Empty;
    private string penultimateCpnDate = string.Empty;
    private string worstDate = string.Empty;
    private string worstPrice = string.Empty;
    private string nextPutDate = string.Empty;
    private string nextPutPrice = string.Empty;
    private string nextParDate = string.Empty;
    private string nextCallPrice = string.Empty;
    private string nextWorkoutPrice = string.Empty;
    private string oExDivDate = string.Empty;
    private string oExDivDateIRR = string.Empty;
    string recordDate = string.Empty;
    /// <summary>
    /// No initializer, so it starts at 0.0, unlike the fields below it that set 0 explicitly; the
    /// result is the same.
    /// </summary>
    double marginSpread;
    double dirtyPrice = 0;
    private string oStatus = string.Empty;
    private string productID = string.Empty;
    private string payoutType = string.Empty;
    private string baseCurrency = string.Empty;
    private string templateID = string.Empty;
    private string settlementDate = String.Empty;
    private string perpDate = string.Empty;
    private string ratings = string.Empty;
    /// <summary>
    /// No initializer, so the array reference is null until something assigns it; indexing or
    /// reading Length before that throws NullReferenceException.
    /// </summary>
    double[] arrAmortizingRate;
    private string bondSpreadType = String.Empty;
    private string bankBaseCurrency = string.Empty;
    double marketYield = 0;
    double MarketcleanPrice = 0;
    double CustcleanPrice = 0;
    double MarketDirtyPrice = 0;
    double customerPrice = 0;
    double customerYield = 0;
    double daysAccrued = 0;
    private string bondMaturity = string.Empty;
    double accruedInterestAmount = 0;
    double accruedInterestDisplay = 0;
    double bankCost = 0;
    double bidYield = 0;
    double customerCost = 0;
    double marginAmount = 0;
    double discountMargin = 0;
    double interBankLimitPrice = 0;
    private string DOFC = string.Empty;
    private string FFTYN = string.Empty;
    private string YTCtext = string.Empty;
    private string YTConventiontext = string.Empty;
    private string YTPtext = string.Empty;
    private string YTWtext = string.Empty;
    private string YTNtext = string.Empty;
    double YTWCallable = 0;
    double yieldToNextPar = 0;
    double currentYield = 0;
    double yieldToWorstPar = 0;
    double YTC = 0;
    double YTConvention = 0;
    double YTP = 0;
    double modifiedDuration = 0;
    double convexity = 0;
    double stripPrice = 0;
    double stripYield = 0;
    double AI_Per_Bond = 0;
    double AI_Factor = 0;
    private string callDays = string.Empty;
    double temp_AI_Per_Bond = 0;
    double nominalAmount = 0;
    string faceValue = string.Empty;
    double redemptionValue = 0;
    private string assumedRate = string.Empty;
    private string assumedRateYN = string.Empty;
    private string repoRate = string.Empty;
    private string couponType = string.Empty;
    bool blnIsFirstPeriod = false;
    private string calcTypDes = string.Empty;
    private string country = string.Empty;
    string strDirtyClean = string.Empty;
    private string firstCouponDiscountConfig = string.Empty;
    private string restCouponDiscountConfig = String.Empty;
    private string firstCouponTypeConfig = string.Empty;
    private string nextCouponDiscountConfig = string.Empty;
    private string spreadPercentOfPriceConfig = string.Empty;
    private string SGDCaseConfig = string.Empty;
    private string advancedSpreadRulesConfig = string.Empty;
    private string callableBondValueConfig = string.Empty;
    private string userGroupSpreadSetupConfig = string.Empty;
    private string ELNSpreadSetupConfig = string.Empty;
    private string useBasisPointsConfig = string.Empty;
    private string useDefaultAsBankBaseCcy = string.Empty;
    private string BidAskSpread_BPS_YesNoConfig = string.Empty;
    /// <summary>
    /// Starts at 2, a smaller default than the 6 and 4 used for the display roundings below.
    /// </summary>
    private int SpreadRounding_BondCalc = 2;
    private string isPctParQuoted = string.Empty;
    /// <summary>
    /// Starts at -50 instead of 0.
    /// </summary>
    double dblACTACTPeriodDays = -50;
    private string TE_INT_ACC = string.Empty;
    private string Market_Sec_Des = string.Empty;
    private int displayDecimalRounding = 6;        //Used to store the Accrued Interest, Cost and Spread display rounding value
    private int displayPriceDecimalRounding = 4;   //Used to store the Price display rounding value
    private string perpCheck = string.Empty;      //Used to store the Feild - "Perpetual Y/N", while flipping from Stub Perp and Ultimate Perp
    private string customerBuySell = String.Empty;
    /// <summary>
    /// Created with only a TableName and no columns or rows, so rows cannot be read from it until
    /// columns are added or the field is given another table.
    /// </summary>
    DataTable dtBondData = new DataTable { TableName = "Bond Date" };  //Variables used to all the bond data. Exact like from the input parameter but renamed with more copable variable names.
    /// <summary>
    /// Same as dtBondData: an empty named table until it is filled or replaced.
    /// </summary>
    DataTable dtTenor = new DataTable { TableName = "Tenor Data" };    //Variable used to all the tenor data.
    DataTable dtRuleMaster = new DataTable { TableName = "Rule Master" };   //Variable used to all rule master data.
    DataTable dtRuleSchedule = new DataTable { TableName = "Rule Schedule" }; //Variable used to all the rule schedule data.
    #endregion

    #region Constructors

    /// <summary>
    /// The only constructor, so a DatabaseFunctions instance is required to build the class; the
    /// other two helpers are created here rather than passed in.
    /// </summary>
    public BondCalculationFunctions(PelroRio.Services.BondCalculation.DatabaseFunctions.DatabaseFunctions _oDBFunctions)
	  {
      // Stored before the helpers are created; none of the three assignments depends on the
      // others, so their order does not matter.
      this.oDBFunctions = _oDBFunctions;
      this.oSchedule = new PelroRio.Services.ScheduleGeneration.ScheduleGeneration();
      this.oConfigs = new ConfigurationFunctions.ConfigurationFunctions();
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// Maps outputFlag to the value the solve starts from, calls GetQuoteForGivenInputs, then
    /// copies the ref outputs into oBCResp. The flag is compared after ToUpper, so case does not
    /// matter. A null flag throws inside the try and reaches the caller as a
    /// PelroRioServiceException.
    /// </summary>
    public bool GetQuoteForGivenInputsWrapper(ref BondCalculationTaboutRequest oBCReq, ref BondCalculationTaboutResponse oBCResp, string outputFlag)
    {
      // Each output starts as an empty string, so any output the routine leaves unset reaches the
      // response as "" rather than null.
      string _YTC = string.Empty;
      string _CurrentYield = string.Empty;
      string _Price = string.Empty;
      string _DirtyPrice = string.Empty;
      string _MarkitDirtyPrice = string.Empty;
      string _MarkitCleanPrice = string.Empty;
      string _CustomerCost = string.Empty;
      string _StripYield = string.Empty;
      string _YTWCallable = string.Empty;
      string _MarginSpread = string.Empty;
      string _MarginAmount = string.Empty;
      string _CustomerCleanPrice = string.Empty;
      string _AccruedInterest = string.Empty;
      string _YTN = string.Empty;
      string _YTM = string.Empty;
      string _YTP = string.Empty;
      string _MarketYield = string.Empty;
      string _ModifiedDuration = string.Empty;
      string _Convexity = string.Empty;
      string _MarginPrice = string.Empty;
      string _BankCost = string.Empty;
      string _TargetCoverPrice = string.Empty;
      string _PriceRounding = string.Empty;
      string _YieldRounding = string.Empty;
      bool _successFlag = false;
      // The spreads are doubles and start at 0; they are copied to the response unchanged if the
      // routine does not set them.
      double maxSpread = 0;
      double minSpread = 0;
      string _Nominal = string.Empty;
      string _DaysAccrued = string.Empty;
      string _AIFactor = string.Empty;

      // Everything below, including the flag comparison and the nominal conversion, is inside the
      // try, so any failure surfaces as PelroRioServiceException.
      try
      {

        // A flag that matches no case runs none of the calls. Execution still reaches the copy
        // below, so the response gets all empty strings, zero spreads, and a true result.
        switch (outputFlag.ToUpper())
        {
          // COMMISSION passes commissionTaboutValue as the given value to solve from. Apart from
          // that value and the flag string, every case passes the same request fields in the same
          // order.
          case "COMMISSION":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                   Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                   oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                                                   oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                   oBCReq.EntityID,
                                                    ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                    ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                    ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                    ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                    ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), oBCReq.commissionTaboutValue,
                                                    ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
          // YTM passes YTMTaboutValue as the given value.
          case "YTM":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                    Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                    oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                                                    oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                    oBCReq.EntityID,
                                                    ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                    ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                    ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                    ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                    ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), oBCReq.YTMTaboutValue,
                                                    ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
          // NOMINAL passes an empty string as the given value. The nominal still reaches the
          // routine through the converted nominalAmount argument earlier in the list.
          case "NOMINAL":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                   Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                   oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                                                   oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                   oBCReq.EntityID,
                                                    ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                    ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                    ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                    ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                    ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), "",
                                                    ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
          // PRICE passes priceTaboutValue as the given value. The same field is also passed
          // earlier in the list, so the routine receives it twice.
          case "PRICE":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                   Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                   oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                                                   oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                   oBCReq.EntityID,
                                                    ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                    ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                    ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                    ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                    ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), oBCReq.priceTaboutValue,
                                                    ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
          // MANUALCOUNTERPARTY uses the same arguments as PRICE, including priceTaboutValue as the
          // given value; only the flag string passed in differs.
          case "MANUALCOUNTERPARTY":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                  Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                  oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                                                  oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                  oBCReq.EntityID,
                                                  ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                  ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                  ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                  ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                  ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), oBCReq.priceTaboutValue,
                                                  ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
          // TRADERPRICE passes traderPriceTaboutValue as the given value; it also appears earlier
          // in the list as a regular input.
          case "TRADERPRICE":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                  Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                  oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                                                  oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                  oBCReq.EntityID,
                                                  ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                  ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                  ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                  ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                  ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), oBCReq.traderPriceTaboutValue,
                                                  ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
          // PRIMARY passes commissionTaboutValue as the given value, exactly as COMMISSION does.
          // The routine can only tell the two apart by the upper-cased flag.
          case "PRIMARY":
            GetQuoteForGivenInputs(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                                                   Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                                                   oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                      oBCReq.discountMargin, oBCReq.priceTaboutValue, oBCReq.spreadBPS, oBCReq.traderPriceTaboutValue,
                                                   oBCReq.EntityID,
                                                    ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                                                    ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                                                    ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                                                    ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _BankCost, ref _TargetCoverPrice,
                                                    ref _PriceRounding, ref _YieldRounding, outputFlag.ToUpper(), oBCReq.commissionTaboutValue,
                                                    ref maxSpread, ref minSpread, ref _Nominal, ref _DaysAccrued, ref _AIFactor);
            break;
        }

        // Copies the outputs after the switch, so the response is written only once the chosen
        // call has returned without throwing. If an exception occurs, oBCResp keeps whatever it
        // held before.
        oBCResp.customerCleanPrice = _CustomerCleanPrice;
        oBCResp.marketDirtyPrice = _MarkitDirtyPrice;
        oBCResp.marketCleanPrice = _MarkitCleanPrice;
        oBCResp.customerCost = _CustomerCost;
        oBCResp.stripYield = _StripYield;
        oBCResp.YTC = _YTC;
        oBCResp.YTWCallable = _YTWCallable;
        oBCResp.marginSpread = _MarginSpread;
        oBCResp.marginAmount = _MarginAmount;
        oBCResp.accruedInterest = _AccruedInterest;
        oBCResp.YTN = _YTN;
        oBCResp.YTM = _YTM;
        oBCResp.currentYield = _CurrentYield;
        oBCResp.marketYield = _MarketYield;
        oBCResp.modifiedDuration = _ModifiedDuration;
        oBCResp.convexity = _Convexity;
        oBCResp.MarginPrice = _MarginPrice;
        oBCResp.bankCost = _BankCost;
        oBCResp.targetCoverPrice = _TargetCoverPrice;
        oBCResp.yieldRounding = _YieldRounding;
        oBCResp.priceRounding = _PriceRounding;
        // The spreads are copied as doubles, while the other outputs are copied as the strings the
        // routine produced.
        oBCResp.maxSpread = maxSpread;
        oBCResp.minSpread = minSpread;
        oBCResp.YTP = _YTP;
        oBCResp.dirtyPrice = _DirtyPrice;
        oBCResp.daysAccrued = _DaysAccrued;
        oBCResp.AIFactor = _AIFactor;
        // Set only after every copy succeeds, so this wrapper returns true or throws; it never
        // returns false.
        _successFlag = true;

      }
      catch (Exception ex)
      {
        // Wraps the caught exception, whatever its type, by passing it to the
        // PelroRioServiceException constructor, so callers see that one exception type.
        throw new PelroRioServiceException(ex);
      }
      // Reached only when the try completed, at which point _successFlag is always true.
      return _successFlag;
    }

    /// <summary>
    /// Routes the AI and current-yield request to a solve mode chosen by outputFlag, compared after
    /// ToUpper. It accepts COMMISSION, PRICE, NOMINAL, MANUALCOUNTERPARTY, PRIMARY and RFQRESPONSE.
    /// Unlike GetQuoteForGivenInputsWrapper it has no YTM or TRADERPRICE case, and it adds
    /// RFQRESPONSE. Any other flag skips the call yet still returns true with empty outputs. A null
    /// flag throws inside the try and comes back as PelroRioServiceException.
    /// </summary>
    public bool GetAIAndCurrentYieldForGivenInputsWrapper(ref CurrentYieldAndAITaboutRequest oAITaboutReq, ref CurrentYieldAndAITaboutResponse oAITaboutResp, string outputFlag)
    {
      // All outputs start empty, so unset ones reach the response as "".
      string _YTC = string.Empty;
      string _CurrentYield = string.Empty;
      string _DirtyPrice = string.Empty;
      string _CustomerCost = string.Empty;
      string _MarginSpread = string.Empty;
      string _MarginAmount = string.Empty;
      string _CustomerCleanPrice = string.Empty;
      string _AccruedInterest = string.Empty;
      string _YTM = string.Empty;
      string _ModifiedDuration = string.Empty;
      string _Convexity = string.Empty;
      string _TargetCoverPrice = string.Empty;
      string _CustomerCostQuanto = string.Empty;
      string _Nominal = string.Empty;
      string _YTP = string.Empty;
      string _YTConv = string.Empty;
      string _daysAccrued = string.Empty;
      string _AIFactor = string.Empty;


      // Stays false unless the try runs to its end. Because the catch always throws, the method
      // returns true or throws.
      bool _successFlag = false;

      try
      {
        switch (outputFlag.ToUpper())
        {
          // COMMISSION. Every case in this switch passes the same request fields in the same
          // order, including priceTaboutValue and solveUsing. Each case differs only in the
          // literal flag string it passes.
          case "COMMISSION":
            // The mode is passed as a literal, not as outputFlag.ToUpper(), so the routine always
            // receives the exact upper-case spelling matched by the case.
            GetAIAndCurrentYieldForGivenInputs(oAITaboutReq.productID,
                                        oAITaboutReq.templateID,
                                        oAITaboutReq.settlementDate,
                                        oAITaboutReq.customerBuySell,
                                        oAITaboutReq.orderType,
                                        oAITaboutReq.nominalAmount,
                                        oAITaboutReq.spreadBPS,
                                        oAITaboutReq.priceTaboutValue,
                                        oAITaboutReq.EntityID,
                                        oAITaboutReq.quantoFXRate,
                                        oAITaboutReq.customerLimitPrice,
                                        oAITaboutReq.interbankPrice,
                                        oAITaboutReq.baseCurrency,
                                        ref _AccruedInterest,
                                        ref _CurrentYield,
                                        ref _DirtyPrice,
                                        ref _CustomerCleanPrice,
                                        ref _TargetCoverPrice,
                                        ref _CustomerCost,
                                        ref _CustomerCostQuanto,
                                        ref _MarginSpread,
                                        oAITaboutReq.solveUsing,
                                        "COMMISSION",
                                        ref _YTM,
                                        ref _YTP,
                                        ref _YTC,
                                        ref _YTConv,
                                        ref _MarginAmount,
                                        ref _Nominal,
                                        ref _daysAccrued,
                                        ref _AIFactor,
        ref _ModifiedDuration,
        ref _Convexity);
            break;
          // PRICE: same arguments as COMMISSION apart from the literal flag.
          case "PRICE":
            GetAIAndCurrentYieldForGivenInputs(oAITaboutReq.productID,
                                        oAITaboutReq.templateID,
                                        oAITaboutReq.settlementDate,
                                        oAITaboutReq.customerBuySell,
                                        oAITaboutReq.orderType,
                                        oAITaboutReq.nominalAmount,
                                        oAITaboutReq.spreadBPS,
                                        oAITaboutReq.priceTaboutValue,
                                        oAITaboutReq.EntityID,
                                        oAITaboutReq.quantoFXRate,
                                        oAITaboutReq.customerLimitPrice,
                                        oAITaboutReq.interbankPrice,
                                        oAITaboutReq.baseCurrency,
                                        ref _AccruedInterest,
                                        ref _CurrentYield,
                                        ref _DirtyPrice,
                                        ref _CustomerCleanPrice,
                                        ref _TargetCoverPrice,
                                        ref _CustomerCost,
                                        ref _CustomerCostQuanto,
                                        ref _MarginSpread,
                                        oAITaboutReq.solveUsing,
                                        "PRICE",
                                        ref _YTM,
                                        ref _YTP,
                                        ref _YTC,
                                        ref _YTConv,
                                        ref _MarginAmount,
                                        ref _Nominal,
                                        ref _daysAccrued,
                                        ref _AIFactor,
        ref _ModifiedDuration,
        ref _Convexity);
            break;
          // NOMINAL: unlike the quote wrapper, it still passes priceTaboutValue. The nominal comes
          // from nominalAmount, passed without conversion here.
          case "NOMINAL":
            GetAIAndCurrentYieldForGivenInputs(oAITaboutReq.productID,
                                        oAITaboutReq.templateID,
                                        oAITaboutReq.settlementDate,
                                        oAITaboutReq.customerBuySell,
                                        oAITaboutReq.orderType,
                                        oAITaboutReq.nominalAmount,
                                        oAITaboutReq.spreadBPS,
                                        oAITaboutReq.priceTaboutValue,
                                        oAITaboutReq.EntityID,
                                        oAITaboutReq.quantoFXRate,
                                        oAITaboutReq.customerLimitPrice,
                                        oAITaboutReq.interbankPrice,
                                        oAITaboutReq.baseCurrency,
                                        ref _AccruedInterest,
                                        ref _CurrentYield,
                                        ref _DirtyPrice,
                                        ref _CustomerCleanPrice,
                                        ref _TargetCoverPrice,
                                        ref _CustomerCost,
                                        ref _CustomerCostQuanto,
                                        ref _MarginSpread,
                                        oAITaboutReq.solveUsing,
                                        "NOMINAL",
                                        ref _YTM,
                                        ref _YTP,
                                        ref _YTC,
                                        ref _YTConv,
                                        ref _MarginAmount,
                                        ref _Nominal,
                                        ref _daysAccrued,
                                        ref _AIFactor,
        ref _ModifiedDuration,
        ref _Convexity);
            break;
          // MANUALCOUNTERPARTY: identical argument list with its own literal flag.
          case "MANUALCOUNTERPARTY":
            GetAIAndCurrentYieldForGivenInputs(oAITaboutReq.productID,
                                        oAITaboutReq.templateID,
                                        oAITaboutReq.settlementDate,
                                        oAITaboutReq.customerBuySell,
                                        oAITaboutReq.orderType,
                                        oAITaboutReq.nominalAmount,
                                        oAITaboutReq.spreadBPS,
                                        oAITaboutReq.priceTaboutValue,
                                        oAITaboutReq.EntityID,
                                        oAITaboutReq.quantoFXRate,
                                        oAITaboutReq.customerLimitPrice,
                                        oAITaboutReq.interbankPrice,
                                        oAITaboutReq.baseCurrency,
                                        ref _AccruedInterest,
                                        ref _CurrentYield,
                                        ref _DirtyPrice,
                                        ref _CustomerCleanPrice,
                                        ref _TargetCoverPrice,
                                        ref _CustomerCost,
                                        ref _CustomerCostQuanto,
                                        ref _MarginSpread,
                                        oAITaboutReq.solveUsing,
                                        "MANUALCOUNTERPARTY",
                                        ref _YTM,
                                        ref _YTP,
                                        ref _YTC,
                                        ref _YTConv,
                                        ref _MarginAmount,
                                        ref _Nominal,
                                        ref _daysAccrued,
                                        ref _AIFactor,
        ref _ModifiedDuration,
        ref _Convexity);
            break;
          // PRIMARY: identical argument list with its own literal flag.
          case "PRIMARY":
            GetAIAndCurrentYieldForGivenInputs(oAITaboutReq.productID,
                                        oAITaboutReq.templateID,
                                        oAITaboutReq.settlementDate,
                                        oAITaboutReq.customerBuySell,
                                        oAITaboutReq.orderType,
                                        oAITaboutReq.nominalAmount,
                                        oAITaboutReq.spreadBPS,
                                        oAITaboutReq.priceTaboutValue,
                                        oAITaboutReq.EntityID,
                                        oAITaboutReq.quantoFXRate,
                                        oAITaboutReq.customerLimitPrice,
                                        oAITaboutReq.interbankPrice,
                                        oAITaboutReq.baseCurrency,
                                        ref _AccruedInterest,
                                        ref _CurrentYield,
                                        ref _DirtyPrice,
                                        ref _CustomerCleanPrice,
                                        ref _TargetCoverPrice,
                                        ref _CustomerCost,
                                        ref _CustomerCostQuanto,
                                        ref _MarginSpread,
                                        oAITaboutReq.solveUsing,
                                        "PRIMARY",
                                        ref _YTM,
                                        ref _YTP,
                                        ref _YTC,
                                        ref _YTConv,
                                        ref _MarginAmount,
                                        ref _Nominal,
                                        ref _daysAccrued,
                                        ref _AIFactor,
        ref _ModifiedDuration,
        ref _Convexity);
            break;
          // RFQRESPONSE exists only in this wrapper; the other flag-driven wrapper has no case for
          // it.
          case "RFQRESPONSE":
            GetAIAndCurrentYieldForGivenInputs(oAITaboutReq.productID,
                                        oAITaboutReq.templateID,
                                        oAITaboutReq.settlementDate,
                                        oAITaboutReq.customerBuySell,
                                        oAITaboutReq.orderType,
                                        oAITaboutReq.nominalAmount,
                                        oAITaboutReq.spreadBPS,
                                        oAITaboutReq.priceTaboutValue,
                                        oAITaboutReq.EntityID,
                                        oAITaboutReq.quantoFXRate,
                                        oAITaboutReq.customerLimitPrice,
                                        oAITaboutReq.interbankPrice,
                                        oAITaboutReq.baseCurrency,
                                        ref _AccruedInterest,
                                        ref _CurrentYield,
                                        ref _DirtyPrice,
                                        ref _CustomerCleanPrice,
                                        ref _TargetCoverPrice,
                                        ref _CustomerCost,
                                        ref _CustomerCostQuanto,
                                        ref _MarginSpread,
                                        oAITaboutReq.solveUsing,
                                        "RFQRESPONSE",
                                        ref _YTM,
                                        ref _YTP,
                                        ref _YTC,
                                        ref _YTConv,
                                        ref _MarginAmount,
                                        ref _Nominal,
                                        ref _daysAccrued,
                                        ref _AIFactor,
        ref _ModifiedDuration,
        ref _Convexity);
            break;
        }

        // Written only after the routine returns, so an exception inside the call leaves
        // oAITaboutResp as it was.
        oAITaboutResp.customerCleanPrice = _CustomerCleanPrice;
        oAITaboutResp.CustomerCost = _CustomerCost;
        oAITaboutResp.MarginSpread = _MarginSpread;
        oAITaboutResp.MarginAmount = _MarginAmount;
        oAITaboutResp.accruedInterest = _AccruedInterest;
        oAITaboutResp.currentYield = _CurrentYield;
        // The quanto-adjusted cost is copied to its own response field, separate from
        // CustomerCost.
        oAITaboutResp.CustomerCostQuanto = _CustomerCostQuanto;
        oAITaboutResp.targetCoverPrice = _TargetCoverPrice;
        oAITaboutResp.dirtyPrice = _DirtyPrice;
        oAITaboutResp.YTC = _YTC;
        oAITaboutResp.YTM = _YTM;
        oAITaboutResp.YTP = _YTP;
        oAITaboutResp.YTConv = _YTConv;
        oAITaboutResp.Nominal = _Nominal;
        oAITaboutResp.daysAccrued = _daysAccrued;
        oAITaboutResp.AIFactor = _AIFactor;
        oAITaboutResp.modifiedDuration = _ModifiedDuration;
        oAITaboutResp.convexity = _Convexity;
        
        // Marks success only after all eighteen response fields have been assigned.
        _successFlag = true;

      }
      catch (Exception ex)
      {
        // Any exception, from the flag comparison or the routine, is rethrown wrapped.
        throw new PelroRioServiceException(ex);
      }
      // Always true when reached, since every failing path throws first.
      return _successFlag;
    }

    /// <summary>
    /// Makes a single call with no mode flag. ManualFlag from the request is passed through
    /// instead. The routine's own bool becomes both the return value and oAIResp.successFlag, so
    /// unlike the flag-driven wrappers this one can return false without throwing.
    /// </summary>
    public bool GetAIAndCurrentYieldWrapper(ref CurrentYieldAndAIRequest oAIReq, ref CurrentYieldAndAIResponse oAIResp)
    {
      // Overwritten by the routine's result; the initial false matters only if the call throws,
      // and then it is never returned.
      bool successFlag = false;

      string _AccruedInterest = string.Empty;
      string _CurrentYield = string.Empty;
      string _DirtyPrice = string.Empty;
      string _CustomerCleanPrice = string.Empty;
      string _TargetCoverPrice = string.Empty;
      string _CustomerCost = string.Empty;
      string _CustomerCostQuanto = string.Empty;
      string _MarginSpread = string.Empty;
      string _MarginAmount = string.Empty;
      string _YTC = string.Empty;
      string _YTM = string.Empty;
      string _YTN = string.Empty;
      string _YTP = string.Empty;
      string _YTConv = string.Empty;
      string _interInterBankPrice = string.Empty;
      string _Nominal = string.Empty;
      string _daysAccrued = string.Empty;
      string _AIFactor = string.Empty;
      // Receives the routine's warning text, which is copied to oAIResp.warningMsg.
      string _warningMsg = string.Empty;
      string _ModifiedDuration = string.Empty;
      string _Convexity = string.Empty;
      try
      {

        // EntityID comes before spreadBPS in this argument list, the reverse of the flag-driven AI
        // wrapper. Argument lists cannot be copied between these calls without reordering.
        successFlag = GetAIAndCurrentYield(oAIReq.productID,
                                                oAIReq.templateID,
                                                oAIReq.settlementDate,
                                                oAIReq.customerBuySell,
                                                oAIReq.orderType,
                                                oAIReq.nominalAmount,
                                                oAIReq.EntityID,
                                                oAIReq.spreadBPS,
                                                oAIReq.quantoFXRate,
                                                oAIReq.customerLimitPrice ,
                                                oAIReq.baseCurrency ,
                                                ref _AccruedInterest,
                                                ref _CurrentYield,
                                                ref _DirtyPrice,
                                                ref _CustomerCleanPrice,
                                                ref _TargetCoverPrice,
                                                ref _CustomerCost,
                                                ref _CustomerCostQuanto,
                                                ref _MarginSpread,
                                                ref _MarginAmount,
                                                ref _YTM,
                                                ref _YTP,
                                                ref _YTC,
                                                ref _YTConv,
                                                oAIReq.ManualFlag,
                                                ref _interInterBankPrice,
                                                ref _YTN,
                                                ref _Nominal,
                                                ref _daysAccrued,
                                                ref _AIFactor,
        ref _warningMsg,
        ref _ModifiedDuration,
        ref _Convexity);


        // The copy runs whether the routine returned true or false, so a false result still
        // carries whatever outputs the routine set before returning.
        oAIResp.accruedInterest = _AccruedInterest;
        oAIResp.currentYield = _CurrentYield;
        oAIResp.customerCleanPrice = _CustomerCleanPrice;
        oAIResp.dirtyPrice = _DirtyPrice;
        oAIResp.targetCoverPrice = _TargetCoverPrice;
        oAIResp.CustomerCostQuanto = _CustomerCostQuanto;
        oAIResp.CustomerCost = _CustomerCost;
        oAIResp.MarginSpread = _MarginSpread;
        oAIResp.MarginAmount = _MarginAmount;
        oAIResp.YTC = _YTC;
        oAIResp.YTM = _YTM;
        oAIResp.YTP = _YTP;
        oAIResp.YTConv = _YTConv;
        // The interbank price is an output here, filled by the routine into its own local and then
        // copied.
        oAIResp.interbankPrice = _interInterBankPrice;
        oAIResp.Nominal = _Nominal;
        oAIResp.daysAccrued = _daysAccrued;
        oAIResp.AIFactor = _AIFactor;
        oAIResp.warningMsg = _warningMsg;
        oAIResp.modifiedDuration = _ModifiedDuration;
        oAIResp.convexity = _Convexity;

        // Mirrors the return value onto the response, so callers reading only the response still
        // see the outcome.
        oAIResp.successFlag = successFlag;

        // Returns from inside the try. The only other way out is the throw in the catch, so no
        // statement after the catch is reached.
        return successFlag;


      }
      catch (Exception ex)
      {
        // Wraps any exception from the call or the copy in PelroRioServiceException.
        throw new PelroRioServiceException(ex);
      }




    }
    /// <summary>
    /// Calls the TSOX variant of the AI and current-yield routine. The request supplies the
    /// execution clean price, accrued interest, bank cost and multiplyDivide as inputs. The
    /// routine's result is returned to the caller but not written onto oAIResp.
    /// </summary>
    public bool GetAIAndCurrentYieldTSOXWrapper(ref CurrentYieldAndAITSOXRequest oAIReq, ref CurrentYieldAndAITSOXResponse oAIResp)
    {

      // Outputs start empty so anything the routine leaves unset is copied as "".
      string _AccruedInterest = string.Empty;
      string _CurrentYield = string.Empty;
      string _DirtyPrice = string.Empty;
      string _CustomerCleanPrice = string.Empty;
      string _TargetCoverPrice = string.Empty;
      string _CustomerCost = string.Empty;
      string _MarginSpread = string.Empty;
      string _MarginAmount = string.Empty;
      string _CustomerCostQuanto = string.Empty;
      string _AIFactor = string.Empty;
      string _daysAccrued = string.Empty;
      try
      {

        // accruedInterest and bankCost are passed in from the request. A separate _AccruedInterest
        // value comes back by ref, and that returned value is what the response receives.
        var successFlag = GetAIAndCurrentYieldTSOX(oAIReq.productID,
                                                oAIReq.templateID,
                                                oAIReq.settlementDate,
                                                oAIReq.executionCleanPrice,
                                                oAIReq.customerBuySell,
                                                oAIReq.orderType,
                                                oAIReq.nominalAmount,
                                                 oAIReq.spreadBPS,
                                                oAIReq.EntityID,
                                                oAIReq.quantoFXRate,
                                                oAIReq.accruedInterest,
                                                oAIReq.bankCost,
                                                ref _AccruedInterest,
                                                ref _CurrentYield,
                                                ref _DirtyPrice,
                                                ref _CustomerCleanPrice,
                                                ref _TargetCoverPrice,
                                                ref _CustomerCost,
                                                ref _MarginSpread,
                                                ref _MarginAmount,
                                                ref _CustomerCostQuanto,
                                                oAIReq.multiplyDivide,
                                                ref _AIFactor,
                                                ref _daysAccrued);


        // Eleven outputs are copied after the call returns; an exception in the call leaves
        // oAIResp unchanged.
        oAIResp.accruedInterest = _AccruedInterest;
        oAIResp.currentYield = _CurrentYield;
        oAIResp.customerCleanPrice = _CustomerCleanPrice;
        oAIResp.dirtyPrice = _DirtyPrice;
        oAIResp.targetCoverPrice = _TargetCoverPrice;
        oAIResp.CustomerCost = _CustomerCost;
        oAIResp.MarginSpread = _MarginSpread;
        oAIResp.CustomerCostQuanto = _CustomerCostQuanto;
        oAIResp.MarginAmount = _MarginAmount;
        oAIResp.AIFactor = _AIFactor;
        oAIResp.daysAccrued = _daysAccrued;

        // The routine's result is returned as is, so this wrapper can return false without
        // throwing.
        return successFlag;
      }
      catch (Exception ex)
      {
        // Any exception is rethrown as PelroRioServiceException with the original passed to its
        // constructor.
        throw new PelroRioServiceException(ex);
      }

    }

    #region GETQUOTE WRAPPER METHOD

    /// <summary>
    /// Calls GetQuote once with the request fields and no mode flag, then copies its outputs and
    /// result onto oBCResp. Compared with the flag-driven quote wrapper, it also passes
    /// interbankLimitPrice and quantoFXRate and receives a warning message.
    /// </summary>
    public bool GetQuoteWrapper(ref BondCalculationRequest oBCReq, ref BondCalculationResponse oBCResp)
    {
      // Receives GetQuote's result; it is returned directly, so this wrapper can return false
      // without throwing.
      bool _successFlag = false;

      string _YTC = string.Empty;
      string _CurrentYield = string.Empty;
      string _Price = string.Empty;
      string _DirtyPrice = string.Empty;
      string _MarkitDirtyPrice = string.Empty;
      string _MarkitCleanPrice = string.Empty;
      string _CustomerCost = string.Empty;
      string _StripYield = string.Empty;
      string _YTWCallable = string.Empty;
      string _MarginSpread = string.Empty;
      string _MarginAmount = string.Empty;
      string _CustomerCleanPrice = string.Empty;
      string _AccruedInterest = string.Empty;
      string _YTN = string.Empty;
      string _YTM = string.Empty;
      string _YTP = string.Empty;
      string _MarketYield = string.Empty;
      string _ModifiedDuration = string.Empty;
      string _Convexity = string.Empty;
      string _MarginPrice = string.Empty;
      string _TargetCoverPrice = string.Empty;
      string _PriceRounding = string.Empty;
      string _YieldRounding = string.Empty;
      // Spreads start at 0 and are copied unchanged if GetQuote does not set them.
      double maxSpread = 0;
      double minSpread = 0;
      string _Nominal = string.Empty;
      string _DaysAccrued = string.Empty;
      string _AIFactor = string.Empty;
      string _warningMsg = string.Empty;

      try
      {
        _successFlag = GetQuote(oBCReq.productID, oBCReq.baseCurrency, oBCReq.templateID, oBCReq.settlementDate,
                      Convert.ToDouble(oBCReq.nominalAmount), oBCReq.bankBaseCurrency, oBCReq.callDays, oBCReq.assumedRate,
                      oBCReq.refixIndex, oBCReq.BuySellDirection, oBCReq.orderType, oBCReq.perpCheck,
                      oBCReq.discountMargin, oBCReq.spreadBPS, oBCReq.interbankLimitPrice, oBCReq.EntityID, oBCReq.quantoFXRate,
                        ref _YTC, ref _CurrentYield, ref _Price, ref _DirtyPrice, ref _YTWCallable, ref _StripYield, ref _CustomerCost,
                       ref _MarginSpread, ref _MarginAmount, ref _CustomerCleanPrice, ref _MarkitCleanPrice, ref _MarkitDirtyPrice,
                       ref _AccruedInterest, ref _YTN, ref _YTM, ref _YTP, ref _MarketYield,
                       ref _ModifiedDuration, ref _Convexity, ref _MarginPrice, ref _TargetCoverPrice,
                       ref _PriceRounding, ref _YieldRounding, ref maxSpread, ref minSpread, ref _Nominal,
                       ref _DaysAccrued, ref _AIFactor, ref _warningMsg);

        // Copying runs whether GetQuote returned true or false, so partial outputs can reach the
        // response on a false result.
        oBCResp.customerCleanPrice = _CustomerCleanPrice;
        oBCResp.marketDirtyPrice = _MarkitDirtyPrice;
        oBCResp.marketCleanPrice = _MarkitCleanPrice;
        oBCResp.customerCost = _CustomerCost;
        oBCResp.stripYield = _StripYield;
        oBCResp.YTC = _YTC;
        oBCResp.YTWCallable = _YTWCallable;
        oBCResp.marginSpread = _MarginSpread;
        oBCResp.marginAmount = _MarginAmount;
        oBCResp.accruedInterest = _AccruedInterest;
        oBCResp.YTN = _YTN;
        oBCResp.YTM = _YTM;
        oBCResp.YTP = _YTP;
        oBCResp.currentYield = _CurrentYield;
        oBCResp.marketYield = _MarketYield;
        oBCResp.modifiedDuration = _ModifiedDuration;
        oBCResp.convexity = _Convexity;
        oBCResp.MarginPrice = _MarginPrice;
        oBCResp.targetCoverPrice = _TargetCoverPrice;
        oBCResp.priceRounding = _PriceRounding;
        oBCResp.yieldRounding = _YieldRounding;
        // scheduleYN gets the same bool as successFlag below, so both response fields always agree
        // after this wrapper runs.
        oBCResp.scheduleYN = _successFlag;
        oBCResp.maxSpread = maxSpread;
        oBCResp.minSpread = minSpread;
        oBCResp.dirtyPrice = _DirtyPrice;
        oBCResp.Nominal = _Nominal;
        oBCResp.daysAccrued = _DaysAccrued;
        oBCResp.AIFactor = _AIFactor;
        // The warning text from GetQuote is passed through unchanged.
        oBCResp.warningMsg = _warningMsg;
        // Set last, after every other response field, so it is assigned only once all the copies
        // have succeeded.
        oBCResp.successFlag = _successFlag;
      }
      catch (Exception ex)
      {
        _successFlag = false;
        // Any failure in conversion, the call or the copy leaves through this throw as
        // PelroRioServiceException.
        throw new PelroRioServiceException(ex);
      }
      // Returns GetQuote's own result, the same value already stored in scheduleYN and
      // successFlag.
      return _successFlag;
    }
    #endregion
    #endregion
  }
}

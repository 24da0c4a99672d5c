/*
 * Declares the WCF service contract for bond calculations. Each [OperationContract] method is
 * exposed as a callable service operation. Most operations take one request object from the
 * DataContracts namespace and return a matching response object, and some also take a flag string.
 * The UCP quote and schedule operations take every input as a separate parameter and return one
 * string.
 */
using System;
using System.ServiceModel;

using PelroRio.Services.BondCalculation.DataContracts;

namespace PelroRio.Services.BondCalculation
{   
    /// <summary>
    /// WCF identifies operations by name. An overload reusing an existing method name therefore
    /// needs a distinct Name on its OperationContract, or the service fails to load.
    /// </summary>
    [ServiceContract]
    public interface IBondCalculation
    {
        [OperationContract]
        BondCalculationResponse PelroRioBondCalculations(BondCalculationRequest oBondReq);

        /// <summary>
        /// The solveFor string is passed beside the request rather than inside it. Callers must
        /// therefore supply it as a separate argument on every call.
        /// </summary>
        [OperationContract]
        CalculateYieldResponse UpdateYieldAndPrice(CalculateYieldRequest oYCReq, string solveFor);

        [OperationContract]
        BondCalculationTaboutResponse GetQuoteBasedOnInputs(BondCalculationTaboutRequest _oBCReq, string outputFlag);

        [OperationContract]
        CurrentYieldAndAITaboutResponse GetAIAndCurrentYieldForGivenInputs(CurrentYieldAndAITaboutRequest _oAIReq, string outputFlag);

        [OperationContract]
        CurrentYieldAndAIResponse GetAIAndCurrentYield(CurrentYieldAndAIRequest _oAIReq);

        [OperationContract]
        CurrentYieldAndAITSOXResponse GetAIAndCurrentYieldTSOX(CurrentYieldAndAITSOXRequest _oAIReq);

        [OperationContract]
        SpreadForGivenPricesResponse GetSpreadForGivenPricesCalc(SpreadForGivenPricesRequest _oSpreadReq);

        #region GetUCPBondPrice
        /// <summary>
        /// Unlike the quote operation below, this takes real DateTime values plus a convention
        /// string and an extra endDate. It returns a double, so fractional day counts are possible.
        /// </summary>
        [OperationContract]
        double getAccrualDays(DateTime fromDate, DateTime toDate, string convention, DateTime endDate);

        /// <summary>
        /// Every input arrives as a string, including numbers, dates and EntityID. Parsing and
        /// format checks fall to the implementation, and the result also comes back as a single
        /// string.
        /// </summary>
        [OperationContract]
        string GetQuoteForUCP(
           string productID,
           string baseCurrency,
           string templateID,
           string settlementDate,
           string nominalAmount,
           string bankBaseCurrency,
           string callDays,
           string assumedRate,
           string refixIndex,
           string BuySellDirection,
           string orderType,
           string perpCheck,
           string discountMargin,
           string spreadBPS,
           string yield,
           string EntityID
           );
        #endregion

        #region TSOX Calculations
        [OperationContract]
        TSOXCalculationResponse FinIQTSOXInterfaceCalculations(TSOXCalculationRequest _oTSOXCalc);
        #endregion

        #region GetScheduleCSV

        /// <summary>
        /// String flags control the schedule options, while the user-defined frequencies and the
        /// payment and reset lags are ints. All dates are passed as strings, and the schedule comes
        /// back as one string.
        /// </summary>
        [OperationContract]
        string GetScheduleCSV(
              string IssueDate,
              string MaturityDate_Adjusted,
              string MaturityDate_Unadjusted,
              string First_Period_End_Date,
              string Last_Period_Start_Date,
              string settlementFrequency,
              int settlementFrequencyUserDefined,
              string Coupon_Frequency,
              int Coupon_Frequency_UserDefined,
              string Settlement_HolidayCcy,
              string Fixing_HolidayCcy,
              string Intermediate_HolidayCcy,
              int Payment_Lag,
              int Reset_Lag,
              string Schedule_From_End,
              string Maturity_Adjusted,
              string Concatenate_Stub,
              string Check_End_of_month,
              string Payment_At_End,
              string inArrears,
              string Business_Day_Convention,
              string Day_Count_Convention
              );
        #endregion

        #region GetDataForTesting
        /// <summary>
        /// Takes no arguments and returns an array of data contract objects.
        /// </summary>
        [OperationContract]
        DataContracts.DC_GetDataForTesting[] GetDataForTesting();
        #endregion

    }

}

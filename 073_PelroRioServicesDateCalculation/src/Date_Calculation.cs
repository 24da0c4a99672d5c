/*
 * Declares the WCF service contracts for date calculation: a JSON-over-POST contract and a plain
 * operation contract. Both return date results as Dates arrays, except one JSON operation that
 * returns a single string. The JSON operations take fewer inputs than the plain ones and leave
 * settlement days, rollover and holiday flags out of their signatures. Dates and day counts arrive
 * as strings, and only the entity and product ids are ints.
 */
using System;
using System.Web;
using PelroRio.Services.Date_Calculation.PelroRio_Date_DataContract;
using System.ServiceModel.Web;
using System.ServiceModel;
namespace PelroRio.Services.Date_Calculation
{
    /// <summary>
    /// This interface has no access modifier, so it is internal to its assembly, but WCF can still
    /// expose it as a contract.
    /// </summary>
    [ServiceContract]
    interface IDateCalculationWrapper
    {
        /// <summary>
        /// With the wrapped body style, the POST body is one JSON object whose property names match
        /// the parameter names. The returned array is wrapped in an object named after the
        /// operation's result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "Get_PelroRio_CalculateDatesWrapper")]
        Dates[] Get_PelroRio_CalculateDatesWrapper(string DepoCcy, string AltCcy, string CurrencyPair, string TradeDate, string Tenor, int iEntityID, string Tenor_Code, int iProductId, string I_ProductCode, string I_Mode,
            string optioncut, string Fixing_Frequency, string Settlement_Frequency, string FirstFixingChangeYN, string FirstFixingDate, string DefaultFixingDate, string DefaultSettDate);

        /// <summary>
        /// This operation returns one string rather than a Dates array. Its route and wrapped JSON
        /// body work as in the operation above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Get_PelroRio_FixingMaturityDatesWrapper", BodyStyle = WebMessageBodyStyle.Wrapped)]
        String Get_PelroRio_FixingMaturityDatesWrapper(string DepoCcy, string AltCcy, string TradeDate, int iEntityID, string Tenor_Code, int iProductId, string I_Mode, string optioncut, string FixingOrMaturityDate, string pageImplemented, string user);


    }

    /// <summary>
    /// No WebInvoke attributes are set here, so these operations take their format from the
    /// endpoint binding rather than fixed JSON routes.
    /// </summary>
    [ServiceContract]
    public interface IPelroRio_DateCalculations
    {
        /// <summary>
        /// Debit, credit and premium settlement days, and the rollover inputs, come in as strings
        /// here; the JSON wrapper does not expose them.
        /// </summary>
        [OperationContract]
        Dates[] PelroRio_CalculateDates(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string DR_Settlement_Days, string CR_Settlement_Days, string CheckHomeLocalCcyHoliday, string IsRollOverMode, string RollOver_ValueDate, int iEntityID, string Tenor_Code, string Prem_Settlement_Days, int iProductId, string I_ProductCode, string I_Mode, string optioncut);

        /// <summary>
        /// Same inputs as PelroRio_CalculateDates plus fixing and settlement schedule settings;
        /// firstFixingChange is a bool here, while the JSON wrapper takes FirstFixingChangeYN as a
        /// string.
        /// </summary>
        [OperationContract]
        Dates[] PelroRio_CalculateDatesWithoutStubbing(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string DR_Settlement_Days, string CR_Settlement_Days, string CheckHomeLocalCcyHoliday, string IsRollOverMode, string RollOver_ValueDate, int iEntityID, string Tenor_Code, string Prem_Settlement_Days, int iProductId, string I_ProductCode, string I_Mode, string optioncut,
            string Fixing_Frequency, string Settlement_Frequency, bool firstFixingChange, string firstFixingDate, string FinalFixingDateOnLoad, string FinalSettlementDateOnLoad);
    }
}

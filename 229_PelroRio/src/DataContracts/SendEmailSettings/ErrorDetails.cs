/*
 * Error payload types for the send-email settings service: a base message contract carrying an
 * error code, description and remark, and four subclasses that each add the identifiers of the
 * rate, swap or interest record the error concerns. A caller builds a subclass through its
 * constructor, which fills only the identifying fields, and then sets the three inherited error
 * fields itself.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.SendEmailSettings
{
    /// <summary>
    /// Wrapped message contract whose KnownType list names every subclass in this file, so a new
    /// subclass would be missing from it unless added here too.
    /// </summary>
    [MessageContract(IsWrapped = true)]
    [KnownType(typeof(RateSetErrorDetails))]
    [KnownType(typeof(SwapPointWithIRErrorDetails))]
    [KnownType(typeof(SwapPointsErrorDetails))]
    [KnownType(typeof(InterestRatesErrorDetails))]
    public class ErrorDetails
    {
        /// <summary>
        /// The inherited members set no Order, while each subclass numbers only its own members
        /// from 1, except InterestRatesErrorDetails, which gives its single member Order 3.
        /// </summary>
        [MessageBodyMember]
        public string ErrorCode { get; set; }
        [MessageBodyMember]
        public string ErrorDescription { get; set; }
        [MessageBodyMember]
        public string Remark { get; set; }
    }

    [MessageContract(IsWrapped = true)]
    public class RateSetErrorDetails : ErrorDetails
    {
        public RateSetErrorDetails() { }
        /// <summary>
        /// Parameters come in the opposite order to the properties' Order values: new
        /// RateSetErrorDetails("A", "B") sets CurrencyPair to "A" and RatesetCode to "B".
        /// </summary>
        public RateSetErrorDetails(string CurrencyPair, string RatesetCode) { this.CurrencyPair = CurrencyPair; this.RatesetCode = RatesetCode; }
        [MessageBodyMember(Order = 1)]
        public string RatesetCode { get; set; }
        [MessageBodyMember(Order = 2)]
        public string CurrencyPair { get; set; }
    }
    [MessageContract(IsWrapped = true)]
    public class SwapPointWithIRErrorDetails : ErrorDetails
    {
        public SwapPointWithIRErrorDetails() { }
        /// <summary>
        /// Omitting the last argument leaves SwapRatesetCode as an empty string, whereas the
        /// parameterless constructor leaves it null.
        /// </summary>
        public SwapPointWithIRErrorDetails(string CurrencyOrPair, string SoftTenorCode, string SwapRatesetCode = "") { this.CurrencyOrPair = CurrencyOrPair; this.SwapRatesetCode = SwapRatesetCode; this.SoftTenorCode = SoftTenorCode; }
        [MessageBodyMember(Order = 1)]
        public string SwapRatesetCode { get; set; }
        [MessageBodyMember(Order = 2)]
        public string SoftTenorCode { get; set; }
        [MessageBodyMember(Order = 3)]
        public string CurrencyOrPair { get; set; }
    }

    [MessageContract(IsWrapped = true)]
    public class SwapPointsErrorDetails : ErrorDetails
    {
        public SwapPointsErrorDetails() { }
        public SwapPointsErrorDetails(string CurrencyPair, string SwapRatesetCode, string SwapTenorCode) { this.CurrencyPair = CurrencyPair; this.SwapRatesetCode = SwapRatesetCode; this.SwapTenorCode = SwapTenorCode; }
        [MessageBodyMember(Order = 1)]
        public string SwapRatesetCode { get; set; }
        [MessageBodyMember(Order = 2)]
        public string SwapTenorCode { get; set; }
        [MessageBodyMember(Order = 3)]
        public string CurrencyPair { get; set; }
    }

    [MessageContract(IsWrapped = true)]
    public class InterestRatesErrorDetails : ErrorDetails
    {
        public InterestRatesErrorDetails() { }
        public InterestRatesErrorDetails(string Currency) {  this.Currency = Currency; }
        [MessageBodyMember(Order = 3)]
        public string Currency { get; set; }
    }
}

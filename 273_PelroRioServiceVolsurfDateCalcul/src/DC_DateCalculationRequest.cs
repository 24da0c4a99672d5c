/*
 * Holds the inputs for one date calculation as a WCF data contract, with a single tenor code and a
 * single currency pair. Every member is a string, so the date and the switches such as
 * UseDateLookUp travel as text, and the serializer does not check them as dates or booleans. No
 * member sets Order, so DataContractSerializer writes them in alphabetical order rather than in
 * the order declared here.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateCalculationRequest
    {
        [DataMember]
        public string TodayDate { get; set; }
        [DataMember]
        public string TenorCode { get; set; }
        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string EntityId { get; set; }
        [DataMember]
        public string BankLocalCurrency { get; set; }
        [DataMember]
        public string DateCalculationLogic { get; set; }
        [DataMember]
        public string UseDateLookUp { get; set; }
        /// <summary>
        /// RollOver_ValueDays is text here, but the response contracts declare a member of the same
        /// name as an int.
        /// </summary>
        [DataMember]
        public string RollOver_ValueDays { get; set; }
        [DataMember]
        public string EnableDynamicWeekendCheck { get; set; }
        [DataMember]
        public string CheckHomeLocalCcyHoliday { get; set; }
        [DataMember]
        public string UseSoftTenorForCalc { get; set; }
        [DataMember]
        public string EnableMonthEndConceptForFixingFirst { get; set; }
        [DataMember]
        public string DCDDEN_CheckValueDateHolidayForTPlus0Deal { get; set; }
        [DataMember]
        public string IsRollOverMode { get; set; }
        [DataMember]
        public string RollOver_ValueDate { get; set; }
        [DataMember]
        public string Product_Id { get; set; }
    }
}

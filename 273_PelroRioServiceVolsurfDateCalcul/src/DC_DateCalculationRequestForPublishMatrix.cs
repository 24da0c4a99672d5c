/*
 * Carries the same settings as DC_DateCalculationRequest, except that the tenor code and currency
 * pair are arrays, so one request can name several of each. The other members are single strings
 * that the request holds once. With no Order on any member, DataContractSerializer serializes them
 * alphabetically, so moving TodayDate to the end has no effect on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateCalculationRequestForPublishMatrix
    {
        /// <summary>
        /// Nothing here ties the length of TenorCode to the length of CurrencyPair. Either array
        /// may also be null when a caller leaves it out.
        /// </summary>
        [DataMember]
        public string[] TenorCode { get; set; }
        [DataMember]
        public string[] CurrencyPair { get; set; }
        [DataMember]
        public string EntityId { get; set; }
        [DataMember]
        public string BankLocalCurrency { get; set; }
        [DataMember]
        public string DateCalculationLogic { get; set; }
        [DataMember]
        public string UseDateLookUp { get; set; }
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
        [DataMember]
        public string TodayDate { get; set; }
    }
}

/*
 * Extends the publish-matrix request shape with an ID array, keeping TenorCode and CurrencyPair as
 * arrays and every setting as a single string. As in the other request contracts, no member sets
 * Order, so DataContractSerializer writes the members alphabetically. Dates and flags are plain
 * strings that the serializer does not validate.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateCalculationRequestForYieldCurveDayCount
    {
        [DataMember]
        public string[] TenorCode { get; set; }
        [DataMember]
        public string[] CurrencyPair { get; set; }
        /// <summary>
        /// ID is a string array here, while DC_DateCalculationResponseForYieldCurve and
        /// DC_DateCalculationResponseForBoardRate declare ID as an int. Matching the two requires
        /// converting the type.
        /// </summary>
        [DataMember]
        public string[] ID { get; set; }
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

/*
 * Carries the settings for a date calculation over one currency pair. Unlike the other request
 * contracts, it has no tenor code member and adds UseUDTOnPublishVolEditor. Every value, including
 * TodayDate and EntityId, is a string. With no Order set, DataContractSerializer writes the
 * members alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_VolsurfDateCalculationRequest
    {
        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string EntityId { get; set; }
        [DataMember]
        public string BankLocalCurrency { get; set; }
        [DataMember]
        public string TodayDate { get; set; }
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
        /// <summary>
        /// UseUDTOnPublishVolEditor appears only in this request contract. Like the other switches,
        /// it is plain text that the serializer does not interpret.
        /// </summary>
        [DataMember]
        public string UseUDTOnPublishVolEditor { get; set; }
    }
}

/*
 * Carries one row of the available loanable value report as a serializable data contract. Every
 * member is a string, so the market values and the stage-by-stage loanable values travel as text,
 * and the contract enforces no numeric format.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    /// <summary>
    /// No Order is set, so DataContractSerializer writes the members in ordinal alphabetical order,
    /// not declaration order. A missing element leaves its property null.
    /// </summary>
    [DataContract]
    public class Get_Available_Loanable_Value_DTO
    {
        [DataMember]
        public string Collateraltype { get; set; }
        [DataMember]
        public string MarketValue { get; set; }
        [DataMember]
        public string AvailableLoanableValuePreviousDayClosing { get; set; }
        [DataMember]
        public string LoanableValueafterFXHaircut { get; set; }
        [DataMember]
        public string valueafterMarginCollateralRequired { get; set; }
        [DataMember]
        public string ValueafterEarmarkingPendingSettlement { get; set; }
        [DataMember]
        public string AvailLoanableValueafterallIntadayLoanTxnsCollateralAdjust { get; set; }
        [DataMember]
        public string TotalAvailValue { get; set; }
        [DataMember]
        public string TotalMarketValue { get; set; }
        [DataMember]
        public string ValLiq_FXH { get; set; }
        [DataMember]
        public string ValNonLiq_FXH { get; set; }
        
    }
}

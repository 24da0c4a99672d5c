using System;
using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// RollOverContracts
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/10/OCT/2018/RollOverContractsDTO")]
    public class RollOverContractsDTO
    {
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// Amount Currency
        /// </summary>
        [DataMember]
        public String AmountCurrency { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// Amount
        /// </summary>
        [DataMember]
        public Decimal Amount { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// EntityId
        /// </summary>
        [DataMember]
        public Int64 EntityId { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// Soft Tenor
        /// </summary>
        [DataMember]
        public String SoftTenor { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// TenorDays
        /// </summary>
        [DataMember]
        public Decimal TenorDays { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// Pair
        /// </summary>
        [DataMember]
        public String Pair { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// Value Date
        /// </summary>
        [DataMember]
        public String Value_Date { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// DEAL_DATE
        /// Near Value Date
        /// </summary>
        [DataMember]
        public String Near_Value_Date { get; set; }
    }
}

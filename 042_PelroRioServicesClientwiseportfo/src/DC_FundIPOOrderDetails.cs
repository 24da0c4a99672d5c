/*
 * Data contract for one fund IPO order line, holding customer and RM_Name details, RO identifiers,
 * pricing, yield and settlement figures.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundIPOOrderDetails
    {
        /// <summary>
        /// Every member is a string, including prices, rates, amounts and dates, so serialization
        /// does no numeric or date checking. Readers must parse the values and handle blank or null
        /// entries.
        /// </summary>
        [DataMember]
        public string BenchmarkSpread { get; set; }

        [DataMember]
        public string CIF { get; set; }

        [DataMember]
        public string ClientPrice { get; set; }

        [DataMember]
        public string Commission_PC { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public string FX_Rate { get; set; }

        [DataMember]
        public string Interest_Amount { get; set; }

        [DataMember]
        public string MinIssSize { get; set; }

        [DataMember]
        public string NA_Notes_Acc_No { get; set; }

        /// <summary>
        /// ND_NominalAmt and Nominal_Amount are separate members, and this class does not keep them
        /// in step.
        /// </summary>
        [DataMember]
        public string ND_NominalAmt { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Note_Product_Name { get; set; }

        [DataMember]
        public string OrderDate { get; set; }

        [DataMember]
        public string Parent_RO_Id { get; set; }

        [DataMember]
        public string RO_Id { get; set; }

        [DataMember]
        public string RM_Name { get; set; }
        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string Settlement_Amt { get; set; }

        [DataMember]
        public string TSOX_Filled_AmountField { get; set; }

        [DataMember]
        public string UNHW { get; set; }

        [DataMember]
        public string YieldReq { get; set; }

        /// <summary>
        /// minimumyield and total_proceeds keep their lowercase names, which become the serialized
        /// member names because DataMember is given no Name.
        /// </summary>
        [DataMember]
        public string minimumyield { get; set; }

        [DataMember]
        public string total_proceeds { get; set; }
    }
}

/*
 * Carries the details of one quote request, plus pool limit members, as a WCF data contract in
 * which every member is a string, so prices, percentages, quantities and times cross the wire as
 * text and are parsed by whoever reads them. Under [DataContract] only members marked [DataMember]
 * are serialized, and each wire name is the property name exactly as written, so renaming a
 * property breaks existing clients.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.DataContract
{
    /// <summary>
    /// No Namespace is set, so the contract namespace comes from the CLR namespace, and moving this
    /// class to another namespace changes the XML it reads and writes.
    /// </summary>
    [DataContract]
    public class ACCDCCPoolRFQDetailsDC
    {
        [DataMember]
        public string EP_OfferPrice { get; set; }

        [DataMember]
        public string ER_QuoteRequestId { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        [DataMember]
        public string ER_LeverageRatio { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string PP_ID { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string ER_UnderlyingCode { get; set; }

        [DataMember]
        public string EP_StrikePercentage { get; set; }

        [DataMember]
        public string ER_RFQTenor { get; set; }

        /// <summary>
        /// Tenor, ER_Tenor and ER_RFQTenor are three independent members, and nothing in this class
        /// keeps them consistent with each other.
        /// </summary>
        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string ER_SolveFor { get; set; }

        [DataMember]
        public string ER_TenorType { get; set; }

        [DataMember]
        public string ER_TransactionTime { get; set; }

        [DataMember]
        public string ER_Exchange { get; set; }

        [DataMember]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember]
        public string ER_KOPercentage { get; set; }

        [DataMember]
        public string ER_Frequency { get; set; }

        [DataMember]
        public string EP_Upfront { get; set; }

        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember]
        public string ER_KOSettlement { get; set; }

        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }

        [DataMember]
        public string EP_ExternalQuoteId { get; set; }

        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        // For Club Deal

        [DataMember]
        public string ClubbingRFQId { get; set; }
        [DataMember]
        public string TotalShares { get; set; }

        [DataMember]
        public string PoolMinimum { get; set; }
        [DataMember]
        public string PoolMaximum { get; set; }

        [DataMember]
        public string MinOrderSize { get; set; }
        [DataMember]
        public string MinIncrement { get; set; }


    }
}

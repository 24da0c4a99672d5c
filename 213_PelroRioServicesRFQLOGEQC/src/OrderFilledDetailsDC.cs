/*
 * Carries the fill state of one order: identifiers, status text, cumulative and remaining
 * quantities, average and last prices, and four numbered execution-price and four numbered
 * underlying-code slots. It is a passive DataContractSerializer contract matched by property name,
 * with strings null and doubles 0 when a member is absent.
 */
#pragma warning disable CS1591

namespace PelroRio.Services.RFQLOG_EQC
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class OrderFilledDetailsDC
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_DisplayAliasName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CashCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_DisplayName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_CashOrderQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_ER_QuoteRequestId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIXorPelroRioStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_ExternalQuoteId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_ExternalOrderId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_InternalOrderID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_OrderStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_TransactionTime { get; set; }

        /// <summary>
        /// EP_CummulativeQuantity and EP_LeavesQuantity are independent doubles; nothing keeps
        /// their sum equal to EP_CashOrderQuantity, so for an order of 100 with 60 filled the class
        /// would store 60 and 50 just as readily as 60 and 40.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_CummulativeQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_LeavesQuantity { get; set; }

        /// <summary>
        /// EP_AveragePrice and EP_LastPrice default to 0, so a record with no fills yet reads as
        /// price 0 rather than as missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_AveragePrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_LastQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_LastPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Updated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Updated_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Response_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Response_By { get; set; }

        /// <summary>
        /// Execution prices 1 to 4 and underlying codes 1 to 4 are separate members; unused slots
        /// stay 0 or null, and the class carries no count of the slots in use.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Execution_Price1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Execution_Price2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Execution_Price3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Execution_Price4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_UnderlyingCode1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_UnderlyingCode2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_UnderlyingCode3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_UnderlyingCode4 { get; set; }

        /// <summary>
        /// SettlWeeks is a string, so any numeric content must be parsed by the reader.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlWeeks { get; set; }
    }
}
#pragma warning restore CS1591

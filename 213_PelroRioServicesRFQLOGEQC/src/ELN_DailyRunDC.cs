/*
 * Holds one ELN record with quote and order identifiers, status text, pricing and timestamps side
 * by side. It has no behaviour: the DataContractSerializer creates it without running a
 * constructor and fills each DataMember by name, so a member missing from the payload stays null
 * for strings and 0 for doubles. Dates and timestamps are plain strings, so their format is
 * whatever the producer wrote.
 */
#pragma warning disable CS1591

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// No Name, Namespace or Order is given on the attributes, so wire element names equal the
    /// property names and members are emitted in alphabetical order, not declaration order;
    /// renaming or retyping a property changes the contract callers see.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ELN_DailyRunDC
    {
        /// <summary>
        /// Five identifier strings start here, internal and external ones for request, quote and
        /// order; nothing in the class ties them together or checks them against one another.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Internal_RFQ_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Internal_Order_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_Quote_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_Order_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Provider { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exchange { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Execution_Status { get; set; }

        /// <summary>
        /// Filled_Qty is a double, so an unfilled order and a payload that omitted this member both
        /// read as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Filled_Qty { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direction { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuoteType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SolveFor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnderlyingType { get; set; }

        /// <summary>
        /// The doubles from here on carry binary rounding, so a price such as 0.1 is not held
        /// exactly and equality checks on these values need a tolerance.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CashOrderQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_LastPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StrikePercentage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OfferPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Tenor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TenorType { get; set; }

        /// <summary>
        /// TradeDate, SettlmentDate, ExpiryDate and Maturity_Date are strings, so comparing or
        /// sorting them as text matches date order only if the producer used a sortable layout such
        /// as year-month-day.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TradeDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlmentDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiryDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// Quote_Request_YN is a string, not a bool, so any text can arrive and callers must
        /// compare the value themselves.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Remark { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Ack_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Response_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Requested_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Response_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LimitPrice1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ELN_Order_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BarrierPercentage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BarrierMonitoringMode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Notional_Amount1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Execution_Price1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_RFQ_ID { get; set; }

        /// <summary>
        /// EP_Client_Price, EP_Client_Yield and EP_RM_Margin are independent doubles; nothing here
        /// derives one from another, so changing one does not update the others.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Client_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Client_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_RM_Margin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Branch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RMName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Deal_Booking_Branch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SecurityDescription { get; set; }

        /// <summary>
        /// Free-text remark and rejection reason; as strings they are null when absent, so display
        /// code should guard against that.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Remark1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Cancel_RejReason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AvgPrice { get; set; }

        /// <summary>
        /// UserRole is declared last, but members serialize alphabetically, so a property added
        /// after it does not land last on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserRole { get; set; }
    }
}
#pragma warning restore CS1591

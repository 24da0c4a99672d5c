/*
 * Defines the data contracts that carry FIX responses back to callers. The wide record holds a
 * quote or order's identifiers, near and far prices, spot, forward and swap points, dates, fills,
 * and the request, response, acknowledgement, cancel and order timestamps with who acted. The
 * compact record holds a provider code, a message type and raw message data. Every member is a
 * string, so numbers, flags and times cross the wire as text, and neither type derives one member
 * from another.
 */
using PelroRio.Services.DataContracts;

using System.Runtime.Serialization;

using System.Linq;

namespace PelroRio.Services.DataContracts
{
    #region "Data Contracts to transfer Response From FIX"

    /// <summary>
    /// To transfer details from Order Sevice and FXRFQBestMID method of service
    /// </summary>
    [DataContract]
    public class DataContractForRFS
    {
        /// <summary>
        /// No member sets Name or Order, so the DataContractSerializer writes them in alphabetical
        /// order, not declaration order. FPRD_Acknowledged_At and FPRD_Acknowledged_By come first,
        /// then FPRD_All_In_Rate, and MSGTYPE and PP_CODE follow every FPRD_ member.
        /// </summary>
        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string MSGTYPE { get; set; }

        [DataMember]
        public string FPRD_RFQ_ID { get; set; }

        [DataMember]
        public string FPRD_RFQ_Request_ID { get; set; }

        [DataMember]
        public string FPRD_GRFS_ID { get; set; }

        [DataMember]
        public string FPRD_Quote_ID { get; set; }

        [DataMember]
        public string FPRD_Internal_Order_ID { get; set; }

        [DataMember]
        public string FPRD_External_Order_ID { get; set; }

        [DataMember]
        public string FPRD_External_Execution_ID { get; set; }

        [DataMember]
        public string FPRD_FX_Product_Type { get; set; }

        [DataMember]
        public string FPRD_FX_TradingSession_ID { get; set; }

        [DataMember]
        public string FPRD_Deal_Pair { get; set; }

        [DataMember]
        public string FPRD_Deal_Type { get; set; }

        [DataMember]
        public string FPRD_Quoted_Ccy { get; set; }

        [DataMember]
        public string FPRD_Ccy1 { get; set; }

        [DataMember]
        public string FPRD_Ccy2 { get; set; }

        /// <summary>
        /// Near-leg prices: the all-in rate sits beside separate bid and offer prices, with no
        /// member marking which side applies.
        /// </summary>
        [DataMember]
        public string FPRD_All_In_Rate { get; set; }

        [DataMember]
        public string FPRD_Bid_Price { get; set; }

        [DataMember]
        public string FPRD_Offer_Price { get; set; }

        /// <summary>
        /// The Far members repeat the near-leg price and forward-point set for a second leg.
        /// Nothing here requires them to be filled together with the near ones.
        /// </summary>
        [DataMember]
        public string FPRD_Far_All_In_Rate { get; set; }

        [DataMember]
        public string FPRD_Bid_Far_Price { get; set; }

        [DataMember]
        public string FPRD_Offer_Far_Price { get; set; }

        /// <summary>
        /// The spot rate appears as bid, offer and a single value. The last spot rate and last
        /// forward points are kept separately further down.
        /// </summary>
        [DataMember]
        public string FPRD_Bid_Spot_Rate { get; set; }

        [DataMember]
        public string FPRD_Offer_Spot_Rate { get; set; }

        [DataMember]
        public string FPRD_Spot_Rate { get; set; }

        [DataMember]
        public string FPRD_Valid_Until_Time { get; set; }

        [DataMember]
        public string FPRD_Bid_Forward_Points { get; set; }

        [DataMember]
        public string FPRD_Offer_Forward_Points { get; set; }

        [DataMember]
        public string FPRD_Forward_Points { get; set; }

        [DataMember]
        public string FPRD_Bid_Far_Forward_Points { get; set; }

        [DataMember]
        public string FPRD_Offer_Far_Forward_Points { get; set; }

        [DataMember]
        public string FPRD_Far_Forward_Points { get; set; }

        /// <summary>
        /// Swap points come as a single value plus bid and offer, separate from the forward-point
        /// members above; no member is computed from the others.
        /// </summary>
        [DataMember]
        public string FPRD_Swap_Points { get; set; }

        [DataMember]
        public string FPRD_Bid_Swap_Points { get; set; }

        [DataMember]
        public string FPRD_Offer_Swap_Points { get; set; }

        /// <summary>
        /// Trade, value, fixing and maturity dates are text in whatever format the producer wrote;
        /// this type neither parses nor checks them.
        /// </summary>
        [DataMember]
        public string FPRD_Trade_Date { get; set; }

        [DataMember]
        public string FPRD_Value_Date { get; set; }

        [DataMember]
        public string FPRD_Fixing_Date { get; set; }

        [DataMember]
        public string FPRD_Maturity_Date { get; set; }

        [DataMember]
        public string FPRD_Quote_State { get; set; }

        /// <summary>
        /// Order fill members for the first leg; the set ending in 2 below mirrors them for a
        /// second leg.
        /// </summary>
        [DataMember]
        public string FPRD_Order_Price { get; set; }

        [DataMember]
        public string FPRD_Order_Fill_Amount { get; set; }

        [DataMember]
        public string FPRD_Last_Spot_Rate { get; set; }

        [DataMember]
        public string FPRD_Last_Fwd_Points { get; set; }

        [DataMember]
        public string FPRD_Order_Pending_Qty { get; set; }

        [DataMember]
        public string FPRD_Order_Settlement_Date { get; set; }

        [DataMember]
        public string FPRD_Order_All_In_Rate { get; set; }

        [DataMember]
        public string FPRD_Order_Fill_Qty { get; set; }

        [DataMember]
        public string FPRD_Order_Average_price { get; set; }

        [DataMember]
        public string FPRD_Last_Price { get; set; }

        [DataMember]
        public string FPRD_Order_Min_Qty { get; set; }

        [DataMember]
        public string FPRD_Order_Settlement_Date2 { get; set; }

        [DataMember]
        public string FPRD_Order_All_In_Rate2 { get; set; }

        [DataMember]
        public string FPRD_Order_Fill_Qty2 { get; set; }

        /// <summary>
        /// Property names are the wire names, so FPRD_Order_Avarage_Price2 and
        /// FPRD_Order_Average_price must keep their exact spelling and casing. Renaming either
        /// changes the element name and breaks readers that expect the current one.
        /// </summary>
        [DataMember]
        public string FPRD_Order_Avarage_Price2 { get; set; }

        [DataMember]
        public string FPRD_Last_Price2 { get; set; }

        [DataMember]
        public string FPRD_Order_Min_Qty2 { get; set; }

        [DataMember]
        public string FPRD_Trade_Exec_Type { get; set; }

        [DataMember]
        public string FPRD_Trade_Order_Status { get; set; }

        [DataMember]
        public string FPRD_Trade_Book_Status { get; set; }

        [DataMember]
        public string FPRD_Quote_Ack_Status { get; set; }

        [DataMember]
        public string FPRD_Quote_Request_Rejection_Reason { get; set; }

        [DataMember]
        public string FPRD_Quote_Rejection_Reason { get; set; }

        [DataMember]
        public string FPRD_Quote_Cancel_Type { get; set; }

        [DataMember]
        public string FPRD_Quote_Cancel_Level { get; set; }

        /// <summary>
        /// Each lifecycle step below is a member ending YN with At and By partners, or just an At
        /// and By pair, all free text.
        /// </summary>
        [DataMember]
        public string FPRD_Quote_Request_YN { get; set; }

        [DataMember]
        public string FPRD_Quote_Request_At { get; set; }

        [DataMember]
        public string FPRD_Quote_Request_By { get; set; }

        [DataMember]
        public string FPRD_Quote_Response_YN { get; set; }

        [DataMember]
        public string FPRD_Quote_Response_At { get; set; }

        [DataMember]
        public string FPRD_Quote_Response_By { get; set; }

        [DataMember]
        public string FPRD_Acknowledged_At { get; set; }

        [DataMember]
        public string FPRD_Acknowledged_By { get; set; }

        [DataMember]
        public string FPRD_Cancelled_At { get; set; }

        [DataMember]
        public string FPRD_Cancelled_By { get; set; }

        [DataMember]
        public string FPRD_Trade_Proceed_YN { get; set; }

        [DataMember]
        public string FPRD_Trade_Proceed_At { get; set; }

        [DataMember]
        public string FPRD_Trade_Proceed_By { get; set; }

        [DataMember]
        public string FPRD_Order_Requested_YN { get; set; }

        [DataMember]
        public string FPRD_Order_Requested_At { get; set; }

        [DataMember]
        public string FPRD_Order_Requested_By { get; set; }

        [DataMember]
        public string FPRD_Order_Response_At { get; set; }

        [DataMember]
        public string FPRD_Order_Response_By { get; set; }

        [DataMember]
        public string FPRD_Created_At { get; set; }

        [DataMember]
        public string FPRD_Created_By { get; set; }

        [DataMember]
        public string FPRD_Updated_By { get; set; }

        [DataMember]
        public string FPRD_Updated_At { get; set; }

        /// <summary>
        /// These amounts are declared last, but they are serialized alphabetically among the FPRD_C
        /// members, after FPRD_Cancelled_By.
        /// </summary>
        [DataMember]
        public string FPRD_Ccy1_Amt { get; set; }

        [DataMember]
        public string FPRD_Ccy2_Amt { get; set; }
    }

    /// <summary>
    /// To transfer FIX responses with Tag ID
    /// </summary>
    [DataContract]
    public class FIXResponse
    {
        /// <summary>
        /// Orders 1, 22 and 3 are sorted numerically on the wire, so PP_CODE is written first, then
        /// MSGDATA, then MSGTYPE, regardless of declaration order.
        /// </summary>
        [DataMember(Order = 1)]
        public string PP_CODE { get; set; }

        [DataMember(Order = 22)]
        public string MSGTYPE { get; set; }

        /// <summary>
        /// MSGDATA carries the message as one unparsed string beside its type; nothing here checks
        /// that the two agree.
        /// </summary>
        [DataMember(Order = 3)]
        public string MSGDATA { get; set; }
    }

    #endregion
}

using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// Every property marked DataMember goes on the wire under its own property name, because
    /// neither the class nor the members set a Name, Namespace or Order. Renaming, retyping or
    /// removing a property therefore changes the contract for every service that exchanges this
    /// record. With no Order set, DataContractSerializer writes the members in alphabetical order,
    /// so where a property sits in this file has no effect on the wire. None of the members is
    /// IsRequired, so a payload that leaves a member out still deserializes. A missing string
    /// member comes back null and a missing double comes back 0.
    /// </summary>
    [DataContract]
    public class ProductBased_EQ_ORDERDC
    {
        /// <summary>
        /// Refers to the identifier assigned to the request for quote.
        /// Datatype: SequenceID Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Internal_RFQ_ID { get; set; }
        /// <summary>
        /// This is the quote request ID of StockV2.
        /// Datatype:GatewayAtom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string External_Order_ID { get; set; }

        /// <summary>
        /// This property and External_Quote_ID are separate members with separate wire names. A
        /// value set on one is never copied to the other by this class.
        /// </summary>
        [DataMember]
        public string Quote_Request_ID { get; set; }
        /// <summary>
        /// Refers to the identififier assigned to the quote by the streaming provider.
        /// Datatype: GatewayAtom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string External_Quote_ID { get; set; }
        /// <summary>
        /// Internal Order Id
        /// Datatype: SequenceID Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Internal_Order_ID { get; set; }
        /// <summary>
        /// This refers to the number of contracts / shares of security provided by the client to execute the order. In the event of a Zero Cost order, it will be a fixed notional or shares.
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Ordered_Qty { get; set; }
        /// <summary>
        /// Executed Quantity
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Filled_Qty { get; set; }
        /// <summary>
        /// This indicates the status of the order which may take any one of the following values
        ///-> Order Submitted
        ///Order Filled
        ///Order Partially Filled
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Order_Status { get; set; }
        /// <summary>
        /// This indicates the status of the order book which can be either 
        /// 1: Open when any executed order remains non squared up or
        /// 2. Closed when the order has been squared up above.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Order_Book_Status { get; set; }
        /// <summary>
        /// This refers to the premium / protection price at which the client is willing to exceute. In the event of a Zero Cost Order this shall be 0.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double OfferPrice { get; set; }
        /// <summary>
        /// This refers to the price at which the underlying security was traded at the exhcnage level and the amount that the client was debited for the purchase. This column also refers to the average price at which the order was entered in case of partial execution.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_Execution_Price2 { get; set; }
        /// <summary>
        /// This refers to the price at which the underlying security was traded at the exhcnage level and the amount that the client was debited for the purchase. This column also refers to the average price at which the order was entered in case of partial execution.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_Execution_Price3 { get; set; }
        /// <summary>
        /// This refers to the price at which the underlying security was traded at the exhcnage level and the amount that the client was debited for the purchase. This column also refers to the average price at which the order was entered in case of partial execution.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_Execution_Price4 { get; set; }
        /// <summary>
        /// This refers to the re-negotiated protection price at which the client is willing to exceute.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Upfront { get; set; }
        /// <summary>
        /// This refers to the coupon percentage in an Phoenix or Dayliner structure. This indicates the percentage of notional that will be paid as coupon.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_CouponPercentage { get; set; }
        /// <summary>
        /// This refers to the time stamp of GatewayV2 when the quote was accepted. 
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_TransactionTime { get; set; }
        /// <summary>
        /// RFS External Order ID
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        /// <summary>
        /// This refers to the price in USD at which position needs to be liquidated if the Spot of the underlying goes above a particular Stock Barrier in a Two Share Recovery or Two Share Call Spread.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double LimitPrice2 { get; set; }
        /// <summary>
        /// This refers to the price in USD at which position needs to be liquidated if the Spot of the underlying goes above a particular Stock Barrier in a Two Share Recovery.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double LimitPrice3 { get; set; }
        /// <summary>
        /// This refers to the price in USD at which position needs to be liquidated if the Spot of the underlying goes above a particular Stock Barrier in a Three Share Recovery.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double LimitPrice4 { get; set; }
        /// <summary>
        /// This refers to the currency in which the underlying security is quoted in the exchange.
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string CashCurrency { get; set; }
        /// <summary>
        /// This refers to the source from external providers which is similar to External Quote ID.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Provider { get; set; }
        /// <summary>
        /// This refers to the exchange in which the Underlying security is listed.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Exchange { get; set; }
        /// <summary>
        /// This refers to the status of the quote as describe above in this document.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Quote_Status { get; set; }
        /// <summary>
        /// This Refers to the status of the order as described above in this doucment.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Order_Execution_Status { get; set; }
        /// <summary>
        /// This refers to the Buy/ Sell on US Stocks product
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Type { get; set; }
        /// <summary>
        /// This refers to the Buy or Sell order provided by the client 
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Direction { get; set; }
        /// <summary>
        /// Quote type
        /// Datatype: IDName Usage: RFSInterface
        /// </summary>
        [DataMember]
        public string QuoteType { get; set; }
        /// <summary>
        /// This refers to the underlying share selected for a One Share option.
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Underlying { get; set; }
        
        /// <summary>
        /// SolveFor and ER_SolveFor are distinct members. This class keeps no link between them, so
        /// a caller that sets one must set the other itself if both are read downstream.
        /// </summary>
        [DataMember]
        public string SolveFor { get; set; }
        /// <summary>
        /// This refers to the remaining underlying type in a Three Share structure.
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string UnderlyingType { get; set; }
        /// <summary>
        /// This refers to the quantity of shares requested in client ccy for a fixed amount product.
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double CashOrderQuantity { get; set; }
        /// <summary>
        /// This refers to the last price of exchange traded closing as per as of EOD.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_LastPrice { get; set; }
        /// <summary>
        /// This refers to the strike level as a percentage of the spot of the underlying in case of a Vanilla Option product.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double StrikePercentage { get; set; }
        /// <summary>
        /// This refers to the strike.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double DigiStrike { get; set; }
        /// <summary>
        /// Stock Reference Price
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Price { get; set; }
        /// <summary>
        /// Investment Duration of Stock Order
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Tenor { get; set; }
        /// <summary>
        /// Option Maturity Type
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string TenorType { get; set; }
        /// <summary>
        /// The data on which the order was executed.
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// This refers to the date on which the securities were deliverable as cash to the bank accoutn or physically to the custody accounts.
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }
        /// <summary>
        /// This refers to the number of Days to Settle USD from Settlement on trade date.
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string SettlWeeks { get; set; }
        /// <summary>
        /// This referes to the expiration date of an Option.
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ExpiryDate { get; set; }
        /// <summary>
        /// This refers to the date maturity date of the product.
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Maturity_Date { get; set; }
        /// <summary>
        /// Refers to the indicator if the Quote request was submitted.
        /// RFQCenter
        /// ------------ ProdWEBSite: N WebComponents: N
        /// LiveOps
        /// ------------ ProdWEBSite: N WebComponents: N
        /// RFSInterface
        /// ------------ ProdWEBSite: N WebComponents: N
        /// </summary>
        [DataMember]
        public string Quote_Request_YN { get; set; }

        /// <summary>
        /// Timestamps in this contract are carried as strings, not DateTime. The serializer checks
        /// no format, so producers and consumers must agree on one text format themselves. A
        /// missing value arrives as null rather than as a default date.
        /// </summary>
        [DataMember]
        public string Quote_Request_At { get; set; }

        /// <summary>
        /// This member is free text with no length or format check in this class.
        /// </summary>
        [DataMember]
        public string Quote_Request_By { get; set; }

        /// <summary>
        /// Quote_Remark is a separate member from EP_Order_Remark1 and EP_OrderComment. Each one
        /// travels under its own name.
        /// </summary>
        [DataMember]
        public string Quote_Remark { get; set; }

        /// <summary>
        /// Like the other time members, Quote_Ack_At is a string. Ordering events by this value
        /// depends on the text format the sender uses.
        /// </summary>
        [DataMember]
        public string Quote_Ack_At { get; set; }
        /// <summary>
        /// Date and time of the quote response
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Quote_Response_At { get; set; }

        /// <summary>
        /// Order_Requested_At and EP_Order_Requested_At both exist with different wire names.
        /// Setting one leaves the other null.
        /// </summary>
        [DataMember]
        public string Order_Requested_At { get; set; }
        /// <summary>
        /// Order Response time
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Order_Response_At { get; set; }
        /// <summary>
        /// This refers to the date and time at which the rfq was created.
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Created_At { get; set; }

        /// <summary>
        /// Created_By is plain text with no validation in this class.
        /// </summary>
        [DataMember]
        public string Created_By { get; set; }
        /// <summary>
        /// This refers to the price in USD at which position needs to be liquidated if the Spot of the underlying goes above a particular Stock Barrier in a One Share Recovery, Two Share  Recovery or Two Share Call Spread.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double LimitPrice1 { get; set; }
        /// <summary>
        /// This referes to the ELN Order Type
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ELN_Order_Type { get; set; }
        /// <summary>
        /// This refers to the Barrier Percentage for the current product Stepdown / BCDD
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double BarrierPercentage { get; set; }
        /// <summary>
        /// This refers to monitoring mode of the product Stepdown / BCDD
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        /// <summary>
        /// This refers to the contribution to notional amount / face value of this share level as a percentage to the overall notional amount / face value for a Multi Share Recovery product where notional allocation option is set to percentage for each level.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Notional_Amount1 { get; set; }
        /// <summary>
        /// This refers to the price in the security currency at which 1 Share of the Underlying for a particular stock barrier was traded. In the case of a Multi Share structure, this field refers to the price at which 1 Share of the Underlying for the first stock barrier. 
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Execution_Price1 { get; set; }
        /// <summary>
        /// This refers to the percentage from spot at which the securities will be called away in a kick out structure or the percentage from spot at which the stock barrier is placed in a recovery structure.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double KOPercentage { get; set; }
        /// <summary>
        /// This refers to the Land period in Number of Months
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string GuaranteedDuration { get; set; }

        /// <summary>
        /// This member is a string like GuaranteedDuration. A consumer that needs a number from
        /// either must parse it and handle null or non-numeric text.
        /// </summary>
        [DataMember]
        public string EP_GuaranteedDurationType { get; set; }
        /// <summary>
        /// This refers to the KO settlement
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KOSettlement { get; set; }
        /// <summary>
        /// This refers to the frequency.
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Frequency { get; set; }
        /// <summary>
        /// This refers to the percentage coupon on an yearly basis
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double CouponPercentage { get; set; }
        /// <summary>
        /// This refers to the leverage and gearing ratio on a put and call structure in an Outperforce Structure
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string LeverageRatio { get; set; }
        /// <summary>
        /// This refers to the price in the security currency at which 1 Share of the Underlying for a particular stock barrier was traded. In the case of a Multi Share structure, this field refers to the price at which 1 Share of the Underlying for the second stock barrier. 
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Execution_Price2 { get; set; }
        /// <summary>
        /// This refers to the price in the security currency at which 1 Share of the Underlying for a particular stock barrier was traded. In the case of a Multi Share structure, this field refers to the price at which 1 Share of the Underlying for the third stock barrier. 
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Execution_Price3 { get; set; }
        /// <summary>
        /// This refers to the price in the security currency at which 1 Share of the Underlying for a particular stock barrier was traded. In the case of a Multi Share structure, this field refers to the price at which 1 Share of the Underlying for the third stock barrier. 
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Execution_Price4 { get; set; }
        /// <summary>
        /// This refers to the percentage from spot at which the knock in will be triggered in a Knock In Phoenix product.
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        /// <summary>
        /// This refers to the type of Knock Out option observation of Dayliner product.
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KO_Type { get; set; }
        /// <summary>
        /// This indicates the Level at which the Knockout option must be triggered.
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double KO_Level { get; set; }
        /// <summary>
        /// Whether Market order is OTC or Exchange Traded
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string OTC_YN { get; set; }
        /// <summary>
        /// This refers to the conversion percentage of spot in the call option of an Outperform only.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double ConversionStrikePercentage { get; set; }
        /// <summary>
        /// This refers to the type of Knock In Option in a Vanilla structure.
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI_Type { get; set; }
        /// <summary>
        /// This refers to the Level at which the Knock In option must be triggered.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double KI_Level { get; set; }
        /// <summary>
        /// This refers to SolveFor
        /// Datatype: Atom Usage: ProdWEBSite
        /// RFQ Identifier
        /// Datatype: Identifier Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_SolveFor { get; set; }

        /// <summary>
        /// User_RFQ_ID is independent of Internal_RFQ_ID. The serializer sends whichever of the two
        /// the caller has filled.
        /// </summary>
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// This refers to the Price paid by the client in USD Equivalent after including service fee.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_Client_Price { get; set; }
        /// <summary>
        /// This refers to the client's yield net of the adiitional fee.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_Client_Yield { get; set; }
        /// <summary>
        /// This refers to the RM margin in the deal as a percentage of notional.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_RM_Margin { get; set; }
        /// <summary>
        /// This represents the Branch Code of the RM used for reporting purpose
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_Branch { get; set; }
        /// <summary>
        /// RM Name
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_RMName { get; set; }
        /// <summary>
        /// Deal Booking Branch
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }

        /// <summary>
        /// ER_SecurityDescription is a separate member from SecuritiesDescription,
        /// ELN_SecuritiesDescription, Acc_SecuritiesDescription and DRA_SecuritiesDescription. Each
        /// is sent under its own name.
        /// </summary>
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        /// <summary>
        /// This referes to the remarks on the order provided by the sales team for booking the deal.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        /// <summary>
        /// This refers to the cancelation or rejection reason code in case of cancelled or rejected deal
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_Order_Cancel_RejReason { get; set; }
        /// <summary>
        /// This refers to the days between last coupon date and settle date
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double EP_NumberOfDaysAccrual { get; set; }
        /// <summary>
        /// This refers to the total shares traded.
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double TotalShares { get; set; }
        /// <summary>
        /// This refers to the  average price for all the shares executed per settle date performance values.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double AvgPrice { get; set; }

        /// <summary>
        /// This text member is paired by name with EP_Order_Cancel_RejReason. The class does not
        /// enforce that both are set together.
        /// </summary>
        [DataMember]
        public string EP_Order_Cancel_RejReason_Text { get; set; }
        /// <summary>
        /// This refers to the any Order comment by the RM.
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_OrderComment { get; set; }
        /// <summary>
        /// This refers to the hedging of the trade where the options portfolio is hedgd for the client deal.
        /// Datatype: Text Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_HedgedFor { get; set; }

        /// <summary>
        /// EP_HedgingOrderId is a string and may be null when the sender omits it.
        /// </summary>
        [DataMember]
        public string EP_HedgingOrderId { get; set; }
        /// <summary>
        /// Internal Order ID in New Hedge Fill Engine
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_InternalOrderID { get; set; }

        /// <summary>
        /// SettlementDays is text, while EP_NumberOfDaysAccrual is a double. A consumer that
        /// compares the two must convert one of them.
        /// </summary>
        [DataMember]
        public string SettlementDays { get; set; }
        /// <summary>
        /// This refers to the department of the order is booked by
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string DeptName { get; set; }
        /// <summary>
        /// third market indicator
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string isTradeToday { get; set; }

        /// <summary>
        /// Quantities are doubles, so an absent value deserializes as 0. A consumer cannot tell
        /// "not sent" from a real zero pre-allocation.
        /// </summary>
        [DataMember]
        public double PreAllocatedQty { get; set; }
        /// <summary>
        /// This is the allocatedQty
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double AllocatedQty { get; set; }

        /// <summary>
        /// EP_Released_By is plain text with no validation in this class.
        /// </summary>
        [DataMember]
        public string EP_Released_By { get; set; }
        /// <summary>
        /// This refers to the best execution indictor from GatewayV2, the price from the best provider is selected as the RFQ Response.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string BESTYN { get; set; }
        /// <summary>
        /// This refers to the re-direct Internal client Order ID if any for the current one. This RFS is mainted for the reversal acknowledgement.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_RedirectYN { get; set; }

        /// <summary>
        /// TTL_Time is a string. Any expiry arithmetic needs the sender's format first.
        /// </summary>
        [DataMember]
        public string TTL_Time { get; set; }

        /// <summary>
        /// Members ending in _YN are strings, not bool. A consumer must compare text values and
        /// allow for null when the member is absent.
        /// </summary>
        [DataMember]
        public string EP_AutoExpired_YN { get; set; }
        /// <summary>
        /// This refers to the email ID of the RM who has booked the deal.
        /// Datatype: Email ID Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_EmailId { get; set; }
        /// <summary>
        /// This refers to the Roll Status of the deal that has been rolled over to new counterparty.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Night { get; set; }
        /// <summary>
        /// This refers to the cusip which is the universal identifier of the underlying security.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string SecuritiesDescription { get; set; }
        /// <summary>
        /// This refers to the cusip which is the universal identifier of the underlying security.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ELN_SecuritiesDescription { get; set; }
        /// <summary>
        /// This refers to the nettted out option price (net off coupon)
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double CostPrice { get; set; }
        /// <summary>
        /// This refers to the coupon on a annual percentage basis.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Coupon { get; set; }
        /// <summary>
        /// This refers to the absolute price at which the KI is triggered.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Barrier { get; set; }
        /// <summary>
        /// This indicate whether the order was a call or a put option in a Multi Share Structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string col_call { get; set; }
        /// <summary>
        /// This refers to the type of Knock In Option in a Vanilla structure.
        /// Datatype: IDName Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KIType { get; set; }
        /// <summary>
        /// This refers to the Level at which the Knock In option must be triggered.
        /// Datatype: Percentage Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double KIPer { get; set; }
        /// <summary>
        /// This refers to the second underlying security for the product.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Stock2 { get; set; }
        /// <summary>
        /// This refers to the third underlying security for the product.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Stock3 { get; set; }
        /// <summary>
        /// This refers to the fourth underlying security for the product.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Stock4 { get; set; }
        /// <summary>
        /// This refers to the second underlying security reference price.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Spot2 { get; set; }
        /// <summary>
        /// This refers to the third underlying security reference price.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Spot3 { get; set; }
        /// <summary>
        /// This refers to the fourth underlying security reference price.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Spot4 { get; set; }
        /// <summary>
        /// This refereres to the notional in USD
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string NotionalUSD { get; set; }
        /// <summary>
        /// This refereres to the P&L in USD
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string PLUSD { get; set; }
        /// <summary>
        /// This refererers to the business days between trade Date and settle date
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string NoDays { get; set; }
        /// <summary>
        /// This refers to the land period in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string GtdPeriod { get; set; }
        /// <summary>
        /// This refers to the frequency in an RPJ or CAPPED PERFORMANCE COUPON +JC structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Freq { get; set; }
        /// <summary>
        /// Number of shares for stock component.
        /// Datatype: Integer Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double NoShares { get; set; }
        /// <summary>
        /// This refereres to the leverage percentage put and call in an Outperform product structure
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Leverage { get; set; }
        /// <summary>
        /// This refers to the reference of the option type chosen in the perofmance fixings.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Reference { get; set; }
        /// <summary>
        /// This referes to the strike of the second underlying security on a put or call option.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Strike2 { get; set; }
        /// <summary>
        /// This refers to the strike of the third underlying security on a put or call option.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Strike3 { get; set; }
        /// <summary>
        /// This refers to the strike of the fourth underlying security on a put or call option.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Strike4 { get; set; }
        /// <summary>
        /// This refers to the call option of the underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Call1 { get; set; }
        /// <summary>
        /// This refers to the call option of the second underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Call2 { get; set; }
        /// <summary>
        /// This refers to the call option of the third underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Call3 { get; set; }
        /// <summary>
        /// This refers to the call option of the fourth underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double Call4 { get; set; }
        /// <summary>
        /// This refers to the knock in option of the first underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI1 { get; set; }
        /// <summary>
        /// This refers to the knock in option of the second underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI2 { get; set; }
        /// <summary>
        /// This refers to the knock in option of the third underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI3 { get; set; }
        /// <summary>
        /// This refers to the knock in option of the fourth underlying security in the event of a Multi share structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI4 { get; set; }

        /// <summary>
        /// WPS and WPSRef are independent string members with no rule in this class linking them.
        /// </summary>
        [DataMember]
        public string WPS { get; set; }

        /// <summary>
        /// WPSRef is a string and may be null when the sender omits it.
        /// </summary>
        [DataMember]
        public string WPSRef { get; set; }
        /// <summary>
        /// This refers to the minimum performance fixing of all underlying after fixing performance has been taken into consideration in a RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Perf1 { get; set; }

        /// <summary>
        /// Perf1 to Perf4 are strings, although they hold numeric-looking data. Parsing and null
        /// handling fall on the reader.
        /// </summary>
        [DataMember]
        public string Perf2 { get; set; }

        /// <summary>
        /// Perf3 is read the same way as Perf2, as text that may be null.
        /// </summary>
        [DataMember]
        public string Perf3 { get; set; }

        /// <summary>
        /// Perf4 is read the same way as Perf2, as text that may be null.
        /// </summary>
        [DataMember]
        public string Perf4 { get; set; }
        /// <summary>
        /// This refers to the closing price of first underlying security at Expiry day in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ClPx1 { get; set; }
        /// <summary>
        /// This refers to the closing price of second underlying security at Expiry day in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ClPx2 { get; set; }
        /// <summary>
        /// This refers to the closing price of third underlying security at Expiry day in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ClPx3 { get; set; }
        /// <summary>
        /// This refers to the closing price of fourth underlying security at Expiry day in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ClPx4 { get; set; }
        /// <summary>
        /// This refers to the quote currency rate in USD
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string CCYUSDRate { get; set; }
        /// <summary>
        /// This refers to the Buyer or Seller.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string BuySell { get; set; }

        /// <summary>
        /// KOCol is plain text and is not tied by this class to KO_Type or KO_Level.
        /// </summary>
        [DataMember]
        public string KOCol { get; set; }
        /// <summary>
        /// This refers to the number of underlying securuities an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string NoStock { get; set; }
        /// <summary>
        /// This refers to the last date at which the knock out option was applied when there is a stepdown / dayliner structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string PeriodEndKO { get; set; }
        /// <summary>
        /// This refers to the starting date of the reference fixing period when there is a reference date for ratchet spot in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ColStart { get; set; }
        /// <summary>
        /// This refers to the ending date of the reference fixing period when there is a reference date for ratchet spot in an RPJ structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ColEnd { get; set; }
        /// <summary>
        /// This refers to the price of the first underlying on any performance reference fixing or observation date.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string PxRow1 { get; set; }
        /// <summary>
        /// This refers to the price of the second underlying on any performance reference fixing or observation date.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string PxRow2 { get; set; }
        /// <summary>
        /// This refers to the price of the third underlying on any performance reference fixing or observation date.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string PxRow3 { get; set; }
        /// <summary>
        /// This refers to the price of the fourth underlying on any performance reference fixing or observation date.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string PxRow4 { get; set; }
        /// <summary>
        /// This refers to the Observation date 1.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt1 { get; set; }
        /// <summary>
        /// This refers to the Observation date 2.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt2 { get; set; }
        /// <summary>
        /// This refers to the Observation date 3.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt3 { get; set; }
        /// <summary>
        /// This refers to the Observation date 4.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt4 { get; set; }
        /// <summary>
        /// This refers to the Observation date 5.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt5 { get; set; }
        /// <summary>
        /// This refers to the Observation date 6.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt6 { get; set; }
        /// <summary>
        /// This refers to the Observation date 7.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt7 { get; set; }
        /// <summary>
        /// This refers to the Observation date 8.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt8 { get; set; }
        /// <summary>
        /// This refers to the Observation date 9.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt9 { get; set; }
        /// <summary>
        /// This refers to the Observation date 10.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt10 { get; set; }
        /// <summary>
        /// This refers to the Observation date 11.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt11 { get; set; }
        /// <summary>
        /// This refers to the Observation date 12.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ObDt12 { get; set; }
        /// <summary>
        /// This refers to the client spread below in USD
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ClientSpread { get; set; }
        /// <summary>
        /// This refers to the covered status of the deal
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Covered { get; set; }
        /// <summary>
        /// This refers to the margin provided by the bank in the event of the client being debited with the full amount upfront.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string T24Margin { get; set; }
        /// <summary>
        /// This refers to the note price which is the client price less accrual which is the CALCULATED PRICE DONT UPDATE THIS DELETE ONLY.
        /// Datatype: Amount Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double NotePrice { get; set; }

        /// <summary>
        /// EP_HedgedForPoolId is a separate member from EP_HedgedFor. Setting one does not fill the
        /// other.
        /// </summary>
        [DataMember]
        public string EP_HedgedForPoolId { get; set; }
        /// <summary>
        /// This refers to the date and time of redirected order to the new internal order id for T+1/T+2 issues in case of a PelroRio Outage
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string EP_RedirectAt { get; set; }
        /// <summary>
        /// UI Role
        /// </summary>
        [DataMember]
        public string UserRole { get; set; }
        /// <summary>
        /// Fill/Allocate
        /// </summary>
        [DataMember]
        public string EPOF_AllocateOrPoolFill { get; set; }
        /// <summary>
        /// Blended Stock Name
        /// </summary>
        [DataMember]
        public string BBGStock_Name { get; set; }
        /// <summary>
        /// BBG Stock Name 1
        /// </summary>
        [DataMember]
        public string BBGStock_Name1 { get; set; }
        /// <summary>
        /// BBG Stock Name 2
        /// </summary>
        [DataMember]
        public string BBGStock_Name2 { get; set; }
        /// <summary>
        /// BBG Stock Name 3
        /// </summary>
        [DataMember]
        public string BBGStock_Name3 { get; set; }
        /// <summary>
        /// BBG Stock Name 4
        /// </summary>
        [DataMember]
        public string BBGStock_Name4 { get; set; }
        /// <summary>
        /// This refers to the Accumulator specific CUSIP.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Acc_SecuritiesDescription { get; set; }
        /// <summary>
        /// This refers to the Decumulator specific CUSIP.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string DRA_SecuritiesDescription { get; set; }

        /// <summary>
        /// This member takes part in the contract like any other. Removing it changes what older
        /// callers send and expect.
        /// </summary>
        [DataMember]
        public string blankCol { get; set; }

        /// <summary>
        /// StockName1 to StockName4, Stock_Name to Stock_Name4 and BBGStock_Name to BBGStock_Name4
        /// are all distinct members with distinct wire names. A sender must fill whichever set its
        /// consumer reads.
        /// </summary>
        [DataMember]
        public string StockName1 { get; set; }

        /// <summary>
        /// ER_DenomPerNote is text, so any numeric use needs parsing and a rule for null.
        /// </summary>
        [DataMember]
        public string ER_DenomPerNote { get; set; }
        /// <summary>
        /// Customer CIF ID
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string cust_CIF { get; set; }

        /// <summary>
        /// EPOF_Allocation_RM is plain text with no validation in this class.
        /// </summary>
        [DataMember]
        public string EPOF_Allocation_RM { get; set; }

        /// <summary>
        /// ER_UnderlyingCcy1 to ER_UnderlyingCcy4 and stockccy1 to stockccy4 are separate members.
        /// The class keeps no consistency between the two sets.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingCcy1 { get; set; }

        /// <summary>
        /// ER_UnderlyingCcy3 is read the same way as ER_UnderlyingCcy1.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingCcy3 { get; set; }

        /// <summary>
        /// ER_UnderlyingCcy4 is read the same way as ER_UnderlyingCcy1.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingCcy4 { get; set; }

        /// <summary>
        /// Member names are case-sensitive on the wire, so stockccy1 must be sent in lower case
        /// exactly as written.
        /// </summary>
        [DataMember]
        public string stockccy1 { get; set; }

        /// <summary>
        /// stockccy2 is read the same way as stockccy1.
        /// </summary>
        [DataMember]
        public string stockccy2 { get; set; }

        /// <summary>
        /// stockccy3 is read the same way as stockccy1.
        /// </summary>
        [DataMember]
        public string stockccy3 { get; set; }

        /// <summary>
        /// stockccy4 is read the same way as stockccy1.
        /// </summary>
        [DataMember]
        public string stockccy4 { get; set; }

        /// <summary>
        /// ER_Exchange1 to ER_Exchange4 are separate from Exchange. A one-underlying record may
        /// fill only one of them.
        /// </summary>
        [DataMember]
        public string ER_Exchange1 { get; set; }

        /// <summary>
        /// ER_Exchange2 is read the same way as ER_Exchange1.
        /// </summary>
        [DataMember]
        public string ER_Exchange2 { get; set; }

        /// <summary>
        /// ER_Exchange3 is read the same way as ER_Exchange1.
        /// </summary>
        [DataMember]
        public string ER_Exchange3 { get; set; }

        /// <summary>
        /// ER_Exchange4 is read the same way as ER_Exchange1.
        /// </summary>
        [DataMember]
        public string ER_Exchange4 { get; set; }

        /// <summary>
        /// StockName2 is read the same way as StockName1.
        /// </summary>
        [DataMember]
        public string StockName2 { get; set; }

        /// <summary>
        /// StockName3 is read the same way as StockName1.
        /// </summary>
        [DataMember]
        public string StockName3 { get; set; }

        /// <summary>
        /// StockName4 is read the same way as StockName1.
        /// </summary>
        [DataMember]
        public string StockName4 { get; set; }
        /// <summary>
        /// This refers to the first underlying strike.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Strike1 { get; set; }

        /// <summary>
        /// Each_Order_Qty is a double and defaults to 0 when absent, like the other quantities.
        /// </summary>
        [DataMember]
        public double Each_Order_Qty { get; set; }

        /// <summary>
        /// This double defaults to 0 when the sender omits it. That 0 reads the same as a real zero
        /// USD-equivalent amount.
        /// </summary>
        [DataMember]
        public double EP_CashOrderQuantity_USDEq { get; set; }
        /// <summary>
        /// This refers to the type of Knock In Option in a DRA structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string KI_Type_DRA { get; set; }
        /// <summary>
        /// period Start
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Period_Start { get; set; }
        /// <summary>
        /// period End 
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Period_End { get; set; }
        /// <summary>
        /// period Settle 
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Period_Settle { get; set; }
        /// <summary>
        /// Fixing Datei
        /// Datatype: Date Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string FixingDate { get; set; }
        /// <summary>
        /// This refers to the Contributing currency of the first underlying security in  a Multi Share basket structure.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_UnderlyingCcy2 { get; set; }

        /// <summary>
        /// The EP_ prefix makes this a different wire member from Order_Requested_At.
        /// </summary>
        [DataMember]
        public string EP_Order_Requested_At { get; set; }
        /// <summary>
        /// ENA/ODN
        /// </summary>
        [DataMember]
        public string mode { get; set; }

        /// <summary>
        /// This P&amp;L member is a string, like PLUSD. Parsing it into a number is left to the
        /// reader.
        /// </summary>
        [DataMember]
        public string ep_profit_loss_in_Usd { get; set; }
        /// <summary>
        /// This refers to the EOD RATE
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ep_tr_FX_EOD_Rate { get; set; }

        /// <summary>
        /// Field_DisplayAliasName is plain text and takes no part in how the other members are
        /// named on the wire.
        /// </summary>
        [DataMember]
        public string Field_DisplayAliasName { get; set; }
        /// <summary>
        /// This refers to the cash order quantity in client ccy for the accumulator product.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double CashOrderQuantity_Acc { get; set; }

        /// <summary>
        /// ER_PDD is plain text with no validation in this class.
        /// </summary>
        [DataMember]
        public string ER_PDD { get; set; }
        /// <summary>
        /// documentation purpose. we captuerd smart consent ( Y/N )
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Recorded_Best_Execution { get; set; }
        /// <summary>
        /// documentation purpose.
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string Advisory_Reason { get; set; }
        /// <summary>
        /// This refers to the Non Callable Duration in a Callable + Accrual product structure
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double ER_NoncallDuration { get; set; }
        /// <summary>
        /// Risk Rating
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_RiskRating { get; set; }
        /// <summary>
        /// Coupon Barrier in % of Initial Level
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double ER_CouponBarrier { get; set; }
        /// <summary>
        /// Coupon Type
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public string ER_CouponType { get; set; }
        /// <summary>
        /// Coupon for Fixed-rate Coupon notes
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double ER_Fixed_Coupon { get; set; }
        /// <summary>
        /// Step Down in %
        /// Datatype: Atom Usage: ProdWEBSite
        /// </summary>
        [DataMember]
        public double ER_Stepdown { get; set; }

        /// <summary>
        /// OrderRequestedBy is plain text with no validation in this class.
        /// </summary>
        [DataMember]
        public string OrderRequestedBy { get; set; }

        /// <summary>
        /// Bloomberg_Code is plain text with no format check in this class.
        /// </summary>
        [DataMember]
        public string Bloomberg_Code { get; set; }

        /// <summary>
        /// EP_Misc1 carries whatever text the sender puts in it. No rule in this class limits its
        /// content.
        /// </summary>
        [DataMember]
        public string EP_Misc1 { get; set; }

        /// <summary>
        /// OrderRedirectedBy is independent of EP_RedirectYN and EP_RedirectAt. The class does not
        /// require them to be set together.
        /// </summary>
        [DataMember]
        public string OrderRedirectedBy { get; set; }
        /// <summary>
        /// Blended Stock Name
        /// </summary>
        [DataMember]
        public string Stock_Name { get; set; }
        /// <summary>
        /// Stock Name2
        /// </summary>
        [DataMember]
        public string Stock_Name2 { get; set; }
        /// <summary>
        /// Stock Name3
        /// </summary>
        [DataMember]
        public string Stock_Name3 { get; set; }
        /// <summary>
        /// Stock Name4
        /// </summary>
        [DataMember]
        public string Stock_Name4 { get; set; }

        /// <summary>
        /// UserUpfront and IssuerUpfront are strings, while Upfront is a double. Comparing them
        /// needs a conversion.
        /// </summary>
        [DataMember]
        public string UserUpfront { get; set; }

        /// <summary>
        /// IssuerUpfront is text and may be null when the sender omits it.
        /// </summary>
        [DataMember]
        public string IssuerUpfront { get; set; }

        /// <summary>
        /// The wire name is exactly this spelling. Renaming the property changes the contract for
        /// existing callers.
        /// </summary>
        [DataMember]
        public string TotalReocrds { get; set; }

        /// <summary>
        /// TokenID is sent as plain text inside the record, like every other member.
        /// </summary>
        [DataMember]
        public string TokenID { get; set; }
    }
}

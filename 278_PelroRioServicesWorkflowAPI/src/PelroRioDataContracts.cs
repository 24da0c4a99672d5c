using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowAPI
{
    /// <summary>
    /// Request header carried on every workflow request. Members are serialized in the given Order,
    /// so renumbering or reordering them changes the wire contract for existing callers.
    /// </summary>
    [DataContract]
    public class PelroRioRequestHeaderDTO
    {
        /// <summary>
        /// Entity Code
        /// </summary>
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        /// <summary>
        /// Login ID
        /// </summary>
        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        /// <summary>
        /// Source System like CLIMB, THINK, NRM, LHUB etc.
        /// </summary>
        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        /// <summary>
        /// Machine IP
        /// </summary>
        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        /// <summary>
        /// Request ID
        /// </summary>
        [DataMember(Order = 5)]
        public string RequestID { get; set; }

        /// <summary>
        /// Timestamp of the request
        /// Please use local time.
        /// Format : YYYY-MM-DD HH:MM:SS
        /// </summary>
        [DataMember(Order = 6)]
        public string RequestAt { get; set; }

    }



    /// <summary>
    /// This section will have the details for the header
    /// This section has mandatory and required fields
    /// </summary>
    [DataContract]
    public class PelroRioResponseHeaderDTO
    {
        /// <summary>
        /// Entity Code
        /// </summary>
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        /// <summary>
        /// Login ID
        /// </summary>
        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        /// <summary>
        /// Source System like CLIMB, THINK, NRM, LHUB etc.
        /// </summary>
        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        /// <summary>
        /// Machine IP
        /// </summary>
        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        /// <summary>
        /// Request ID
        /// </summary>
        [DataMember(Order = 5)]
        public string RequestID { get; set; }

        /// <summary>
        /// Timestamp of the Response
        /// Please use local time.
        /// Format : YYYY-MM-DD HH:MM:SS
        /// </summary>
        [DataMember(Order = 6)]
        public string ResponseAt { get; set; }

        /// <summary>
        /// Response status of this particular request
        /// "SUCCESS" and "FAIL"
        /// "PARTIAL SUCCESS"
        /// </summary>
        [DataMember(Order = 7)]
        public string Status { get; set; }

    }


    /// <summary>
    /// Envelope for a trade workflow query. The header comes first and its login and entity are the
    /// values the data layer checks and passes to the stored procedure.
    /// </summary>
    [DataContract]
    public class PelroRioTradeWorkflowAPIRequestDTO
    {
        /// <summary>
        /// This is a compulsory header that needs to be there in every service request
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Trade workflow request based on the "WorkflowType", "FromDate", "ToDate" and "NoOfRecords".
        /// </summary>
        [DataMember(Order = 2)]
        public TradeWorkflowAPIRequestDTO TradeWorkflowAPIRequest { get; set; }

    }

    /// <summary>
    /// Envelope for an order workflow query. It has the same shape as the trade envelope, but the
    /// order body has no CIF, so order queries cannot be narrowed by customer.
    /// </summary>
    [DataContract]
    public class PelroRioOrderWorkflowAPIRequestDTO
    {
        /// <summary>
        /// This is a compulsory header that needs to be there in every service request
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Order workflow request based on the "WorkflowType", "FromDate", "ToDate" and "NoOfRecords".
        /// </summary>
        [DataMember(Order = 2)]
        public OrderWorkflowAPIRequestDTO OrderWorkflowAPIRequest { get; set; }

    }

    /// <summary>
    /// This section will have the details for the header
    /// This section has mandatory and required fields
    /// </summary>
    [DataContract]
    public class PelroRioTradeWorkflowAPIResponseDTO
    {
        /// <summary>
        /// This is a compulsory header which is returned back in response
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }



        /// <summary>
        /// Response mapping for this section
        /// Contains the current trade workflow status.
        /// </summary>
        [DataMember(Order = 2)]
        public ListTradeWorkflowAPIResponseDTO ListTradeWorkflowAPIResponse { get; set; }

    }

    /// <summary>
    /// This section will have the details for the header
    /// This section has mandatory and required fields
    /// </summary>
    public class PelroRioOrderWorkflowAPIResponseDTO
    {
        /// <summary>
        /// This is a compulsory header which is returned back in response
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }



        /// <summary>
        /// Response mapping for this section
        /// Contains the current order workflow status.
        /// </summary>
        [DataMember(Order = 2)]
        public ListOrderWorkflowAPIResponseDTO ListOrderWorkflowAPIResponse { get; set; }

    }

    /// <summary>
    /// Code, description and remark that describe the outcome of a workflow query. It is returned
    /// beside the item list inside each list response.
    /// </summary>
    [DataContract]
    public class ResponseDetailsDTO
    {
        /// <summary>
        /// Response Code
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }

        /// <summary>
        /// Response Description
        /// </summary>
        [DataMember(Order = 2)]
        public string Description { get; set; }

        /// <summary>
        /// Remark additional information about response code
        /// </summary>
        [DataMember(Order = 3)]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Trade query parameters. The data layer returns no rows unless WorkflowType is "TRADE" in any
    /// letter case and NoOfRecords is non-zero, and it passes the dates through as plain strings.
    /// </summary>
    [DataContract]
    public class TradeWorkflowAPIRequestDTO
    {
        /// <summary>
        /// Request Trade or Order
        /// </summary>
        [DataMember]
        public string WorkflowType { get; set; }

        /// <summary>
        /// fromDate Request Start Date
        /// </summary>
        [DataMember]
        public string FromDate { get; set; }

        /// <summary>
        /// toDate Request End Date
        /// </summary>
        [DataMember]
        public string ToDate { get; set; }

        /// <summary>
        /// Request No Of records
        /// </summary>
        [DataMember]
        public long NoOfRecords { get; set; }

        /// <summary>
        /// Customer Code
        /// </summary>
        [DataMember]
        public string CIF { get; set; }
    }

    /// <summary>
    /// Order query parameters. The data layer returns no rows unless WorkflowType is "ORDER" in any
    /// letter case and NoOfRecords is non-zero.
    /// </summary>
    [DataContract]
    public class OrderWorkflowAPIRequestDTO
    {
        /// <summary>
        /// Request Trade or Order
        /// </summary>
        [DataMember]
        public string WorkflowType { get; set; }

        /// <summary>
        /// fromDate Request Start Date
        /// </summary>
        [DataMember]
        public string FromDate { get; set; }

        /// <summary>
        /// toDate Request End Date
        /// </summary>
        [DataMember]
        public string ToDate { get; set; }

        /// <summary>
        /// Request No Of records
        /// </summary>
        [DataMember]
        public long NoOfRecords { get; set; }

    }

    /// <summary>
    /// One trade row. Every value, including amounts, prices, yields and dates, is a string, so the
    /// formatting comes from the stored procedure result and is not parsed here.
    /// </summary>
    public class TradeWorkflowAPIResponseDTO
    {
        /// <summary>
        /// Trade ID
        /// </summary>
        [DataMember]
        public string TradeID { get; set; }

        /// <summary>
        /// Product Name
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Currency
        /// </summary>
        [DataMember]
        public string Currency { get; set; }
        
        /// <summary>
        /// Side
        /// </summary>
        [DataMember]
        public string Side { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        [DataMember]
        public string Quantity { get; set; }

        /// <summary>
        /// Maturity Date
        /// </summary>
        [DataMember]
        public string MaturityDate { get; set; }

        /// <summary>
        /// Trade Date
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }

        /// <summary>
        /// Order ID
        /// </summary>
        [DataMember]
        public string OrderID { get; set; }

        /// <summary>
        /// Settlement Date
        /// </summary>
        [DataMember]
        public string SettlementDate { get; set; }

        /// <summary>
        /// Settlement Amount
        /// </summary>
        [DataMember]
        public string SettlementAmount { get; set; }

        /// <summary>
        /// Dealer Price
        /// </summary>
        [DataMember]
        public string DealerPrice { get; set; }

        /// <summary>
        /// Customer Price
        /// </summary>
        [DataMember]
        public string CustomerPrice { get; set; }

        /// <summary>
        /// Total Proceeds
        /// </summary>
        [DataMember]
        public string TotalProceeds { get; set; }

        /// <summary>
        /// Dealer Yield
        /// </summary>
        [DataMember]
        public string DealerYield { get; set; }

        /// <summary>
        /// Customer Yield
        /// </summary>
        [DataMember]
        public string CustomerYield { get; set; }

        /// <summary>
        /// Trade Created Timestamp
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }

        /// <summary>
        /// Trade Updated AT
        /// </summary>
        [DataMember]
        public string UpdatedAt { get; set; }

        /// <summary>
        /// Trade Created By
        /// </summary>
        [DataMember]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Trade Updated By
        /// </summary>
        [DataMember]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Parent Order Bloomberg ID
        /// </summary>
        [DataMember]
        public string BBGID { get; set; }

        /// <summary>
        /// Parent Order ISIN
        /// </summary>
        [DataMember]
        public string ISIN { get; set; }

        /// <summary>
        /// Customer Code
        /// </summary>
        [DataMember]
        public string CIF { get; set; }

        /// <summary>
        /// Trade Spread
        /// </summary>
        [DataMember]
        public string Spread { get; set; }

        
    }

    /// <summary>
    /// Trade results plus outcome details. The items list may be null or empty when the data layer
    /// returns null for no rows or an unsupported type.
    /// </summary>
    public class ListTradeWorkflowAPIResponseDTO
    {
        /// <summary>
        /// Response Details
        /// </summary>
        [DataMember]
        public ResponseDetailsDTO ResponseDetails { get; set; }

        /// <summary>
        /// Response Items
        /// </summary>
        [DataMember]
        public List<TradeWorkflowAPIResponseDTO> items { get; set; }

    }

    /// <summary>
    /// One order row. Quantities, prices and dates are carried as strings exactly as read, with no
    /// numeric check between FilledQuantity, PendingQuantity and Quantity.
    /// </summary>
    public class OrderWorkflowAPIResponseDTO
    {
        /// <summary>
        /// Product Name
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Currency
        /// </summary>
        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Side
        /// </summary>
        [DataMember]
        public string Side { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        [DataMember]
        public string Quantity { get; set; }

        /// <summary>
        /// Trade Date
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }

        /// <summary>
        /// Order ID
        /// </summary>
        [DataMember]
        public string OrderID { get; set; }

        /// <summary>
        /// Settlement Date
        /// </summary>
        [DataMember]
        public string SettlementDate { get; set; }

        /// <summary>
        /// Dealer Price
        /// </summary>
        [DataMember]
        public string DealerPrice { get; set; }

        /// <summary>
        /// Trade Created Timestamp
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }

        /// <summary>
        /// Trade Updated AT
        /// </summary>
        [DataMember]
        public string UpdatedAt { get; set; }

        /// <summary>
        /// Trade Created By
        /// </summary>
        [DataMember]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Trade Updated By
        /// </summary>
        [DataMember]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Parent Order Bloomberg ID
        /// </summary>
        [DataMember]
        public string BBGID { get; set; }

        /// <summary>
        /// Parent Order ISIN
        /// </summary>
        [DataMember]
        public string ISIN { get; set; }

        /// <summary>
        /// Customer Code
        /// </summary>
        [DataMember]
        public string CIF { get; set; }

        /// <summary>
        /// Order Expiry Date
        /// </summary>
        [DataMember]
        public string OrderExpiryDate { get; set; }

        /// <summary>
        /// Filled Quantity
        /// </summary>
        [DataMember]
        public string FilledQuantity { get; set; }

        /// <summary>
        /// Pending Quantity
        /// </summary>
        [DataMember]
        public string PendingQuantity { get; set; }

        /// <summary>
        /// Sourcing RM
        /// </summary>
        [DataMember]
        public string SourcingRM { get; set; }

        /// <summary>
        /// Assigned To 
        /// </summary>
        [DataMember]
        public string AssignedTo { get; set; }

        /// <summary>
        /// Order Type
        /// </summary>
        [DataMember]
        public string OrderType { get; set; }

        /// <summary>
        /// Time-in-force value for the order, passed through as text.
        /// </summary>
        [DataMember]
        public string TIF { get; set; }

        /// <summary>
        /// Limit price as text, in the form the stored procedure returns it.
        /// </summary>
        [DataMember]
        public string LimitInterbankPrice { get; set; }

        /// <summary>
        /// Currency used for settlement, which can differ from Currency.
        /// </summary>
        [DataMember]
        public string SettlementCurrency { get; set; }
        
    }

    /// <summary>
    /// Order results plus outcome details. The items list may be null when no order rows were
    /// found.
    /// </summary>
    public class ListOrderWorkflowAPIResponseDTO
    {
        /// <summary>
        /// Response Details
        /// </summary>
        [DataMember]
        public ResponseDetailsDTO ResponseDetails { get; set; }

        /// <summary>
        /// Response Items
        /// </summary>
        [DataMember]
        public List<OrderWorkflowAPIResponseDTO> items { get; set; }

    }
}

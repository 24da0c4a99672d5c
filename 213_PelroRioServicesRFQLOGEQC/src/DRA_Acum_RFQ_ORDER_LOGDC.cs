/*
 * Defines a WCF data contract that carries one quote-and-order record as plain auto-properties,
 * with no logic, validation or defaults of its own. Only members marked [DataMember] are
 * serialized, and each is named after its property. None sets an Order, so DataContractSerializer
 * writes them in alphabetical order. A sender fills the properties and the serializer copies them
 * out as they stand. On receipt, any member absent from the message keeps its CLR default: null
 * for strings and 0 for doubles.
 */
using System;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// With no Name or Namespace given, the contract name is the class name and its namespace is
    /// derived from PelroRio.Services.RFQLOG_EQC, so renaming or moving the class changes the
    /// contract that clients are built against.
    /// </summary>
    [DataContract]
    public class DRA_Acum_RFQ_ORDER_LOGDC
    {
        [DataMember]
        public string Internal_RFQ_ID { get; set; }

        [DataMember]
        public string Quote_Request_ID { get; set; }

        [DataMember]
        public string Internal_Order_ID { get; set; }
        
        [DataMember]
        public string External_Quote_ID { get; set; }
        
        [DataMember]
        public string External_Order_ID { get; set; }

        [DataMember]
        public string CashCurrency { get; set; }

        [DataMember]
        public string Provider { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Quote_Status { get; set; }

        [DataMember]
        public string Order_Execution_Status { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string Underlying { get; set; }

        [DataMember]
        public string UnderlyingType { get; set; }

        /// <summary>
        /// Numeric members are non-nullable doubles, so a receiver cannot tell a value left unset
        /// from a real 0; for example, an unfilled CashOrderQuantity arrives as 0.
        /// </summary>
        [DataMember]
        public double CashOrderQuantity { get; set; }

        [DataMember]
        public double StrikePercentage { get; set; }
 
        [DataMember]
        public double OfferPrice { get; set; }

        [DataMember]
        public double CouponPercentage { get; set; }

        [DataMember]
        public double Price { get; set; }

        [DataMember]
        public double Tenor { get; set; }

        [DataMember]
        public string GuaranteedDuration { get; set; }

        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string KI_Type { get; set; }

        [DataMember]
        public double KI_Level { get; set; }

        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        
        [DataMember]
        public string KO_Type { get; set; }
        [DataMember]
        public double KO_Level { get; set; }
        [DataMember]
        public string OTC_YN { get; set; }
        [DataMember]
        public double ConversionStrikePercentage { get; set; }
        /// <summary>
        /// Quote_Request_YN is a string rather than a bool, so any text passes through unchanged.
        /// </summary>
        [DataMember]
        public string Quote_Request_YN { get; set; }    
        /// <summary>
        /// The *_At members here and below are strings, so this contract does no date parsing or
        /// format checking; whatever text the sender puts in arrives as is.
        /// </summary>
        [DataMember]
        public string Quote_Request_At { get; set; }     
        [DataMember]
        public string Quote_Request_By { get; set; }      
        [DataMember]
        public string Quote_Remark { get; set; }

        [DataMember]
        public string Quote_Ack_At { get; set; }  

        [DataMember]
        public string Quote_Response_At { get; set; }

        [DataMember]
        public string Order_Requested_At { get; set; }    

        [DataMember]
        public string Order_Response_At { get; set; }     
        [DataMember]
        public string Created_At { get; set; }            
        [DataMember]
        public string Created_By { get; set; }
        /// <summary>
        /// LimitPrice1 to LimitPrice4 and Execution_Price1 to Execution_Price4 are fixed sets of
        /// four, and there is no member for a fifth value.
        /// </summary>
        [DataMember]
        public double LimitPrice1 { get; set; }
        [DataMember]
        public double LimitPrice2 { get; set; }
        [DataMember]
        public double LimitPrice3 { get; set; }
        [DataMember]
        public double LimitPrice4 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public double Notional_Amount1 { get; set; }
        [DataMember]
        public double Execution_Price1 { get; set; }
        [DataMember]
        public double Execution_Price2 { get; set; }
        [DataMember]
        public double Execution_Price3 { get; set; }
        [DataMember]
        public double Execution_Price4 { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        [DataMember]
        public double EP_Client_Price { get; set; }
        [DataMember]
        public double EP_RM_Margin { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public double Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string KOSettlement { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }
        [DataMember]
        public double KOPercentage { get; set; }
        [DataMember]
        public double Upfront { get; set; }
        /// <summary>
        /// ER_GuaranteedDuration is a double here while GuaranteedDuration above is a string, and
        /// ProductBasedDRA_Acum_RFQ_ORDERBest_DC declares its ER_GuaranteedDuration as a string, so
        /// copying between these members needs a conversion.
        /// </summary>
        [DataMember]
        public double ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason { get; set; }
        [DataMember]
        public double EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public double TotalShares { get; set; }

        [DataMember]
        public double AvgPrice { get; set; }
    }


}

/*
 * Defines the request and response contracts for a business-rules call on an FX deal. The request
 * carries customer, channel, purpose, currency pair, two currency amounts, tenor, entity, login
 * and business date. The response returns the rule outcome as string flags whose names end in _YN,
 * plus reasons, messages, optional decimal pricing figures and routing fields. Each class has its
 * own XML namespace, which is part of the wire contract, so changing either namespace breaks peers
 * that still use the old one. Only the response is also marked [Serializable].
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// PelroRio.FXCash.BL.FXBusinessRules.v4 response
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/AUG/2018/FXBusinessRulesResponseDTO")]
    public class FXBusinessRulesResponseDTO
    {
        /// <summary>
        /// Rate Type
        /// </summary>
        [DataMember(Order = 1)]
        public String RateType
        {
            // RateType and the other string members have no fixed set of values in this class, so
            // any text, including null, serializes as is.
            get;
            set;
        }

        /// <summary>
        /// Reject YN
        /// </summary>
        [DataMember(Order = 2)]
        public String Reject_YN
        {
            // The _YN members (Reject_YN, RFQ_YN, AutoPrice_YN, Campaign_YN, Book_Risk_YN) are
            // strings, not booleans. A consumer must compare text and decide for itself how to
            // treat null or unexpected values.
            get;
            set;
        }

        /// <summary>
        /// rFQ YN
        /// </summary>
        [DataMember(Order = 3)]
        public String RFQ_YN
        {
            get;
            set;
        }

        /// <summary>
        /// RFQ On No Rate
        /// </summary>
        [DataMember(Order = 4)]
        public String RFQ_ON_NoRate
        {
            get;
            set;
        }

        /// <summary>
        /// Reject Reason
        /// </summary>
        [DataMember(Order = 5)]
        public String Reject_Reason
        {
            get;
            set;
        }

        /// <summary>
        /// Pricing Rate set
        /// </summary>
        [DataMember(Order = 6)]
        public String Pricing_Rateset
        {
            get;
            set;
        }

        /// <summary>
        /// Out Message
        /// </summary> 
        [DataMember(Order = 7)]
        public String Out_Msg1
        {
            // Out_Msg1 to Out_Msg3 are three separate message slots sharing one summary, and Msg1
            // at Order 26 is a further independent string.
            get;
            set;
        }

        /// <summary>
        /// Out Message
        /// </summary> 
        [DataMember(Order = 8)]
        public String Out_Msg2
        {
            get;
            set;
        }

        /// <summary>
        /// Out Message
        /// </summary> 
        [DataMember(Order = 9)]
        public String Out_Msg3
        {
            get;
            set;
        }

        /// <summary>
        /// RFQ_Reason
        /// </summary> 
        [DataMember(Order = 10)]
        public String RFQ_Reason
        {
            get;
            set;
        }

        /// <summary>
        /// Spread
        /// </summary> 
        [DataMember(Order = 11)]
        public decimal? Spread
        {
            // Spread, Max_Premium, Max_Discount, Discount and CampaignDiscount are nullable
            // decimals. An absent value therefore stays null and can be told apart from an
            // explicit 0, unlike the non-nullable amounts in the request.
            get;
            set;
        }

        /// <summary>
        /// Max_Premium
        /// </summary> 
        [DataMember(Order = 12)]
        public decimal? Max_Premium
        {
            get;
            set;
        }

        /// <summary>
        /// Max_Discount
        /// </summary> 
        [DataMember(Order = 13)]
        public decimal? Max_Discount
        {
            get;
            set;
        }

        /// <summary>
        /// AutoPrice_YN
        /// </summary> 
        [DataMember(Order = 14)]
        public String AutoPrice_YN
        {
            get;
            set;
        }

        /// <summary>
        /// Manual_RFQ
        /// </summary> 
        [DataMember(Order = 15)]
        public String Manual_RFQ
        {
            get;
            set;
        }

        /// <summary>
        /// Discount
        /// </summary> 
        [DataMember(Order = 16)]
        public decimal? Discount
        {
            get;
            set;
        }

        /// <summary>
        /// PipsOrPercent
        /// </summary> 
        [DataMember(Order = 17)]
        public String PipsOrPercent
        {
            get;
            set;
        }

        /// <summary>
        /// Campaign_discount
        /// </summary> 
        [DataMember(Order = 18)]
        public decimal? CampaignDiscount
        {
            // Without a Name on the DataMember, this is serialized as CampaignDiscount, the
            // property name, not the Campaign_discount spelling in its summary.
            get;
            set;
        }

        /// <summary>
        /// Campaign_PipsOrPercent
        /// </summary> 
        [DataMember(Order = 19)]
        public String CampaignPipsOrPercent
        {
            get;
            set;
        }

        /// <summary>
        /// BookingMode
        /// </summary> 
        [DataMember(Order = 20)]
        public String BookingMode
        {
            get;
            set;
        }

        /// <summary>
        /// Campaign_YN
        /// </summary> 
        [DataMember(Order = 21)]
        public String Campaign_YN
        {
            get;
            set;
        }

        /// <summary>
        /// Id
        /// </summary> 
        [DataMember(Order = 22)]
        public Int64 Id
        {
            // Id is a non-nullable Int64, so a response with no Id element deserializes to 0.
            get;
            set;
        }

        /// <summary>
        /// Target System
        /// </summary> 
        [DataMember(Order = 23)]
        public String TargetSystem
        {
            get;
            set;
        }

        /// <summary>
        /// Portfolio
        /// </summary> 
        [DataMember(Order = 24)]
        public String Portfolio
        {
            get;
            set;
        }

        /// <summary>
        /// Book_Risk_YN
        /// </summary> 
        [DataMember(Order = 25)]
        public String Book_Risk_YN
        {
            get;
            set;
        }

        /// <summary>
        /// Msg1
        /// </summary> 
        [DataMember(Order = 26)]
        public String Msg1
        {
            get;
            set;
        }
        /// <summary>
        /// RFQ_PickupMode
        /// </summary>
        [DataMember(Order = 27)]
        public String RFQ_PickupMode
        {
            get;
            set;
        }
        /// <summary>
        /// User Group
        /// </summary>
        [DataMember(Order = 28)]
        public String UserGroup
        {
            get;
            set;
        }
        /// <summary>
        /// RFQ_Pickup
        /// </summary>
        [DataMember(Order = 29)]
        public String RFQ_Pickup
        {
            // RFQ_Pickup and Pricing_Rules both carry Order 29. DataContractSerializer orders
            // members with equal Order by name, so Pricing_Rules is written before RFQ_Pickup even
            // though it is declared after it.
            get;
            set;
        }
        /// <summary>
        /// Pricing Rules
        /// </summary>
        [DataMember(Order = 29)]
        public String Pricing_Rules
        {
            // Pricing_Rules also exists on the request at Order 18, but the two are separate
            // values, and nothing in these classes copies the request's value into the response.
            get;
            set;
        }

    }

    /// <summary>
    /// PelroRio.FXCash.BL.FXBusinessRules.v4 request
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/AUG/2018/FXBusinessRulesRequestDTO")]
    public class FXBusinessRulesRequestDTO
    {

        /// <summary>
        /// Customer ID
        /// </summary>
        [DataMember(Order = 1)]
        public String CustomerId
        {
            // Request members are numbered 1 to 18 in declaration order, each number used once.
            get;
            set;
        }

        /// <summary>
        /// Segment
        /// </summary>
        [DataMember(Order = 2)]
        public String Segment
        {
            get;
            set;
        }

        /// <summary>
        /// Channel
        /// </summary>
        [DataMember(Order = 3)]
        public String Channel
        {
            get;
            set;
        }
        /// <summary>
        /// Purpose
        /// </summary>
        [DataMember(Order = 4)]
        public String Purpose
        {
            get;
            set;
        }

        /// <summary>
        /// Deal Pair
        /// </summary>
        [DataMember(Order = 5)]
        public String DealPair
        {
            get;
            set;
        }

        /// <summary>
        /// Currency1
        /// </summary>
        [DataMember(Order = 6)]
        public String Currency1
        {
            get;
            set;
        }

        /// <summary>
        /// Currency1Amount
        /// </summary>
        [DataMember(Order = 7)]
        public Decimal Currency1Amount
        {
            // Currency1Amount and Currency2Amount are non-nullable decimals. A request that omits
            // one arrives with 0 and cannot be told apart from a genuine zero amount.
            get;
            set;
        }

        /// <summary>
        /// Currency2
        /// </summary>
        [DataMember(Order = 8)]
        public String Currency2
        {
            get;
            set;
        }

        /// <summary>
        /// Currency2Amount
        /// </summary>
        [DataMember(Order = 9)]
        public Decimal Currency2Amount
        {
            get;
            set;
        }
        /// <summary>
        /// ProductType
        /// </summary>
        [DataMember(Order = 10)]
        public String ProductType
        {
            get;
            set;
        }

        /// <summary>
        /// Soft Tenor
        /// </summary>
        [DataMember(Order = 11)]
        public String SoftTenor
        {
            get;
            set;
        }


        /// <summary>
        /// Direction
        /// </summary>
        [DataMember(Order = 12)]
        public String Direction
        {
            get;
            set;
        }

        /// <summary>
        /// TenorFromTOD
        /// </summary>
        [DataMember(Order = 13)]
        public Int64 TenorFromTOD
        {
            // TenorFromTOD and EntityID are Int64 values that read back as 0 when not sent.
            get;
            set;
        }

        /// <summary>
        /// EntityId
        /// </summary>
        [DataMember(Order = 14)]
        public Int64 EntityID
        {
            get;
            set;
        }

        /// <summary>
        /// LoginId
        /// </summary>
        [DataMember(Order = 15)]
        public String LoginId
        {
            get;
            set;
        }

        /// <summary>
        /// Business Date
        /// </summary>
        [DataMember(Order = 16)]
        public DateTime? BusinessDate
        {
            // BusinessDate is nullable, so leaving it unset serializes as nil and reads back as
            // null rather than DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// Mode
        /// </summary>
        [DataMember(Order = 17)]
        public String Mode
        {
            get;
            set;
        }
        /// <summary>
        /// Pricing Rules
        /// </summary>
        [DataMember(Order = 18)]
        public String Pricing_Rules
        {
            get;
            set;
        }

    }
}

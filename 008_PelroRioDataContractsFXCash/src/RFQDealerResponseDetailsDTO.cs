/*
 * Carries one dealer response to an FXCash RFQ as a flat record: identifiers, request and deal
 * attributes, the request, reply, rejection and acceptance trail, market and client rates, margins
 * and far-leg values. FinIQRFQDealerResponseDetailsResponseDTO returns it as
 * RFQDealerResponseDetails. Data member orders run contiguously from 1 to 75, so a new member
 * should take the next number to keep the wire order stable.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class RFQDealerResponseDetailsDTO
    {
        /// <summary>
        /// Non-nullable ids such as Response_ID and FXCash_RFQ_ID read 0 when absent from a
        /// message, so 0 cannot be told apart from a missing id.
        /// </summary>
        [DataMember(Order = 1)]
        public long Response_ID { get; set; }
        [DataMember(Order = 2)]
        public long FXCash_RFQ_ID { get; set; }
        [DataMember(Order = 3)]
        public string RFQ_Request { get; set; }
        /// <summary>
        /// Rates and amounts are nullable doubles so an unquoted value stays null rather than 0;
        /// check HasValue before doing arithmetic.
        /// </summary>
        [DataMember(Order = 4)]
        public double? Dealers_Quote { get; set; }
        [DataMember(Order = 5)]
        public double? Ccy1Amt { get; set; }
        [DataMember(Order = 6)]
        public double? Ccy2Amt { get; set; }
        /// <summary>
        /// Deal_No is a long here, whereas SplitRemoveDetailsDTO carries its deal number as a
        /// string.
        /// </summary>
        [DataMember(Order = 7)]
        public long Deal_No { get; set; }
        [DataMember(Order = 8)]
        public string Status { get; set; }
        [DataMember(Order = 9)]
        public long Entity_ID { get; set; }
        [DataMember(Order = 10)]
        public long CustomerID { get; set; }
        [DataMember(Order = 11)]
        public long Product_ID { get; set; }
        /// <summary>
        /// Direction, counterparty, pair and transaction type are free strings; this type enforces
        /// no set of accepted values.
        /// </summary>
        [DataMember(Order = 12)]
        public string Bank_Deal_Dir { get; set; }
        [DataMember(Order = 13)]
        public string Counterparty { get; set; }
        [DataMember(Order = 14)]
        public string Pair { get; set; }
        [DataMember(Order = 15)]
        public string Transaction_Type { get; set; }
        /// <summary>
        /// The IntBank_ members group the rate, buy and sell amounts and counterparty of that side.
        /// </summary>
        [DataMember(Order = 16)]
        public double? IntBank_Rate { get; set; }
        [DataMember(Order = 17)]
        public double? IntBank_BuyAmt { get; set; }
        [DataMember(Order = 18)]
        public double? IntBank_SellAmt { get; set; }
        [DataMember(Order = 19)]
        public string IntBank_Counterparty { get; set; }
        /// <summary>
        /// Request_Remark, Requested_At and Requested_By record who raised the RFQ and when; the
        /// Reply_ and Replied_ members follow the same pattern for the answer.
        /// </summary>
        [DataMember(Order = 20)]
        public string Request_Remark { get; set; }
        [DataMember(Order = 21)]
        public DateTime? Requested_At { get; set; }
        [DataMember(Order = 22)]
        public string Requested_By { get; set; }
        [DataMember(Order = 23)]
        public string Reply_Remark { get; set; }
        /// <summary>
        /// The _YN members hold flags as strings, not bools; this type does not fix which strings
        /// mean yes or no.
        /// </summary>
        [DataMember(Order = 24)]
        public string Replied_YN { get; set; }
        [DataMember(Order = 25)]
        public DateTime? Replied_At { get; set; }
        [DataMember(Order = 26)]
        public string Replied_By { get; set; }
        /// <summary>
        /// The RM rejection, dealer rejection and acceptance groups each pair a _YN flag with a
        /// nullable timestamp and a user; the two rejection groups add a remark.
        /// </summary>
        [DataMember(Order = 27)]
        public string RMRejected_YN { get; set; }
        [DataMember(Order = 28)]
        public DateTime? RMRejected_At { get; set; }
        [DataMember(Order = 29)]
        public string RMRejected_By { get; set; }
        [DataMember(Order = 30)]
        public string RMReject_Remark { get; set; }
        [DataMember(Order = 31)]
        public string DealerRejected_YN { get; set; }
        [DataMember(Order = 32)]
        public DateTime? DealerRejected_At { get; set; }
        [DataMember(Order = 33)]
        public string DealerRejected_By { get; set; }
        [DataMember(Order = 34)]
        public string DealerReject_Remark { get; set; }
        [DataMember(Order = 35)]
        public string Accepted_YN { get; set; }
        [DataMember(Order = 36)]
        public DateTime? Accepted_At { get; set; }
        [DataMember(Order = 37)]
        public string Accepted_By { get; set; }
        [DataMember(Order = 38)]
        public long Requested_Rate { get; set; }
        [DataMember(Order = 39)]
        public string Reply_To { get; set; }
        [DataMember(Order = 40)]
        public string Rate_Type { get; set; }
        [DataMember(Order = 41)]
        public string Rateset_Name { get; set; }
        [DataMember(Order = 42)]
        public long RM_ID { get; set; }
        [DataMember(Order = 43)]
        public string Reason { get; set; }
        [DataMember(Order = 44)]
        public string Subscribed_YN { get; set; }
        [DataMember(Order = 45)]
        public string StraightExecution_YN { get; set; }
        /// <summary>
        /// Misc1 to Misc3 and Misc5 are strings while Misc4 is a nullable DateTime.
        /// </summary>
        [DataMember(Order = 46)]
        public string Misc1 { get; set; }
        [DataMember(Order = 47)]
        public string Misc2 { get; set; }
        [DataMember(Order = 48)]
        public string Misc3 { get; set; }
        [DataMember(Order = 49)]
        public DateTime? Misc4 { get; set; }
        [DataMember(Order = 50)]
        public string Misc5 { get; set; }
        [DataMember(Order = 51)]
        public double? RMSpread { get; set; }
        [DataMember(Order = 52)]
        public string Customer_Segment { get; set; }
        [DataMember(Order = 53)]
        public string SegmentSettingValue { get; set; }
        [DataMember(Order = 54)]
        public string  RMName { get; set; }
        /// <summary>
        /// Mkt_Spot, Mkt_Pts and Mkt_Fwd sit beside SpotRateClient and SwapPtsClient; nothing here
        /// derives one from another, so producers must fill them consistently.
        /// </summary>
        [DataMember(Order = 55)]
        public double? Mkt_Spot { get; set; }
        [DataMember(Order = 56)]
        public double? Mkt_Pts { get; set; }
        [DataMember(Order = 57)]
        public double? Mkt_Fwd { get; set; }
        [DataMember(Order = 58)]
        public double? SpotRateClient { get; set; }
        [DataMember(Order = 59)]
        public double? SwapPtsClient { get; set; }
        [DataMember(Order = 60)]
        public double? ConversionRate { get; set; }
        [DataMember(Order = 61)]
        public double? Margin { get; set; }
        /// <summary>
        /// Valid_Till and Reply_Valid_Till are nullable, so an absent expiry arrives as null rather
        /// than DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 62)]
        public DateTime? Valid_Till { get; set; }
        [DataMember(Order = 63)]
        public DateTime? Reply_Valid_Till { get; set; }
        [DataMember(Order = 64)]
        public double? SpotSpread { get; set; }
        [DataMember(Order = 65)]
        public double? SwapSpread { get; set; }
        /// <summary>
        /// Far-prefixed members carry far-leg values beside the near-leg ones above and, being
        /// nullable, can stay null for single-leg deals.
        /// </summary>
        [DataMember(Order = 66)]
        public double? FarSwapPoint { get; set; }
        [DataMember(Order = 67)]
        public double? FarSwapSpread { get; set; }
        [DataMember(Order = 68)]
        public double? FarSwapClient { get; set; }
        [DataMember(Order = 69)]
        public double? FarOutright { get; set; }
        [DataMember(Order = 70)]
        public double? FarOutrightSpread { get; set; }
        [DataMember(Order = 71)]
        public double? FarCustRate { get; set; }
        [DataMember(Order = 72)]
        public double? NearMargin { get; set; }
        [DataMember(Order = 73)]
        public double? FarMargin { get; set; }
        /// <summary>
        /// Far_CCY1_Amt and Far_CCY2_Amt mirror Ccy1Amt and Ccy2Amt for the far leg and take the
        /// last orders, 74 and 75.
        /// </summary>
        [DataMember(Order = 74)]
        public double? Far_CCY1_Amt { get; set; }
        [DataMember(Order = 75)]
        public double? Far_CCY2_Amt { get; set; }
    }
}

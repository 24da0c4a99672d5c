/*
 * Holds static customer and booking details for a trade: customer and dealer ids, communication
 * channel, client type, debit and credit accounts, remarks, margin type, booking centre and
 * settlement currencies.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/StaticInformation")]
    public class StaticInformation
    {
        /// <summary>
        /// CustomerId and DealerId are non-nullable longs, so an id absent from a message
        /// deserializes as 0.
        /// </summary>
        [DataMember(Order =1)]
        public long CustomerId { get; set; }
        [DataMember(Order = 2)]
        public long DealerId { get; set; }
        [DataMember(Order = 3)]
        public string CommunicationMedium { get; set; }
        [DataMember(Order = 4)]
        public string CommunicationDetails { get; set; }
        [DataMember(Order = 5)]
        public string ClientType { get; set; }
        [DataMember(Order = 6)]
        public string DebitAccountNumber { get; set; }
        [DataMember(Order = 7)]
        public string CreditAccountNumber { get; set; }
        [DataMember(Order = 8)]
        public string Remarks1 { get; set; }
        [DataMember(Order = 9)]
        public string Remarks2 { get; set; }
        [DataMember(Order = 10)]
        public string MarginType { get; set; }
        /// <summary>
        /// The two Boolean flags default to false when missing from a message.
        /// </summary>
        [DataMember(Order = 11)]
        public Boolean IsStraightToProcess { get; set; }
        [DataMember(Order = 12)]
        public Boolean IsUKResidentNonDomicileAccount { get; set; }
        [DataMember(Order = 13)]
        public string BookingCentre { get; set; }
        [DataMember(Order = 14)]
        public string PurposeCode_Description { get; set; }
        /// <summary>
        /// Customer_SettlementCcy and Cover_SettlementCcy are separate strings; nothing here checks
        /// them against each other or the pair.
        /// </summary>
        [DataMember(Order = 15)]
        public string Customer_SettlementCcy { get; set; }
        [DataMember(Order = 16)]
        public string Cover_SettlementCcy { get; set; }
    }
}

/*
 * Describes one deal business exception: the deal's trade details, the exception text and type,
 * and an overridden flag. Members serialize in Order 1 to 15. Only Id and Deal_No are
 * non-nullable; every other date and amount, and EntityId, may arrive null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [DataContract]
    public class DealBusinessExceptionDTO
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }


        [DataMember(Order = 2)]
        public long Deal_No { get; set; }


        [DataMember(Order = 3)]
        public DateTime? TrxnDate { get; set; }


        [DataMember(Order = 4)]
        public string Direction { get; set; }


        [DataMember(Order = 5)]
        public string CcyPair { get; set; }


        [DataMember(Order = 6)]
        public double? Amount { get; set; }

        /// <summary>
        /// Rate is a string, unlike the numeric Amount, so it keeps whatever text form the producer
        /// writes and nothing here parses it.
        /// </summary>
        [DataMember(Order = 7)]
        public string Rate { get; set; }


        [DataMember(Order = 8)]
        public DateTime? ValueDate { get; set; }


        [DataMember(Order = 9)]
        public DateTime? MaturityDate { get; set; }


        [DataMember(Order = 10)]
        public string Tenor { get; set; }


        [DataMember(Order = 11)]
        public string Mode { get; set; }


        [DataMember(Order = 12)]
        public string ExceptionDescription { get; set; }


        [DataMember(Order = 13)]
        public string ExceptionType { get; set; }


        [DataMember(Order = 14)]
        public string OverriddenYN { get; set; }


        /// <summary>
        /// EntityId is a nullable long here, while the request contract carries EntityID as a
        /// string.
        /// </summary>
        [DataMember(Order = 15)]
        public long? EntityId { get; set; }
    }
}

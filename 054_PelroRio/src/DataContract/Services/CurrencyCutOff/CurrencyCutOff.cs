/*
 * Defines the WCF data contracts for the currency cut-off service. One contract holds a row of
 * cut-off settings for an entity and currency. The other holds an ID and code pair for a currency
 * that can be selected. Every member is marked IsRequired, so a message that lacks any member
 * fails deserialization. The Order values fix the sequence of elements on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.Services.CurrencyCutOff
{
    [DataContract]
    public class CurrencyCutOffDetail
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string ID
        { set; get; }

        [DataMember(IsRequired = true, Order = 2)]
        public Int64 Entity_Id
        { set; get; }

        [DataMember(IsRequired = true, Order = 3)]
        public string Ccy
        { set; get; }

        [DataMember(IsRequired = true, Order = 4)]
        public string ValueTodAllowed_YN
        { set; get; }

        [DataMember(IsRequired = true, Order = 5)]
        public string Tod
        { set; get; }

        [DataMember(IsRequired = true, Order = 6)]
        public string ValueTomAllowed_YN
        { set; get; }

        [DataMember(IsRequired = true, Order = 7)]
        public string Tom
        { set; get; }

        /// <summary>
        /// Created_At and Updated_At travel in the contract, but the insert/update path does not
        /// pass them to its stored procedure.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public DateTime Created_At
        { set; get; }

        [DataMember(IsRequired = true, Order = 9)]
        public string Created_By
        { set; get; }

        [DataMember(IsRequired = true, Order = 10)]
        public DateTime Updated_At
        { set; get; }

        [DataMember(IsRequired = true, Order = 11)]
        public string Updated_By
        { set; get; }

        [DataMember(IsRequired = true, Order = 12)]
        public string Ccy_ID
        { set; get; }
    }

    [DataContract]
    public class CurrencyCutOffCurrencyCode
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string ID
        { set; get; }

        [DataMember(IsRequired = true, Order = 2)]
        public string Code
        { set; get; }
    }

}

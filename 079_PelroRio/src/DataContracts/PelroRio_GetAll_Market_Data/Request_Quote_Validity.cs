/*
 * Carries the inputs for a quote validity request: entity, currency pair, notional, tenor,
 * calculated yield, entered delta, counterparty, book, dealer, customer, product code, and
 * customer type and group. All are strings, so Notional, CalculatedYield and EnteredDelta must be
 * parsed before any numeric check. Members missing from incoming data arrive as null.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class Request_Quote_Validity
    {
        [DataMember()]
        public string I_EntityId { get; set; }
        [DataMember()]
        public string DepoCcy { get; set; }
        [DataMember()]
        public string AltCcy { get; set; }
        [DataMember()]
        public string Notional { get; set; }
        [DataMember()]
        public string Tenor { get; set; }
        [DataMember()]
        public string CalculatedYield { get; set; }
        [DataMember()]
        public string EnteredDelta { get; set; }
        [DataMember()]
        public string CounterpartyCode { get; set; }
        [DataMember()]
        public string BookName { get; set; }
        [DataMember()]
        public string DealerName { get; set; }
        [DataMember()]
        public string CustomerName { get; set; }
        [DataMember()]
        public string sProductCode { get; set; }
        [DataMember()]
        public string sCustomerType { get; set; }
        [DataMember()]
        public string sCustomerGroup { get; set; }
    }
}

/*
 * Internal holder tying an RFQ and its request id to a price provider, its external quote id,
 * currency pair and direction, all as strings.
 */
using System.Data.SqlClient;

namespace PelroRio.Services.DataContracts
{
    internal class RFQInternalQuote
    {
        internal string RFQID { get; set; }

        internal string CurrencyPair { get; set; }

        internal string PriceProviderID { get; set; }

        internal string RFQRequestID { get; set; }

        internal string External_Quote_ID { get; set; }

        internal string Direction { get; set; }
    }
}

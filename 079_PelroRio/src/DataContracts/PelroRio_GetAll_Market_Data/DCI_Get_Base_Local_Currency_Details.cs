/*
 * Carries eight integer settings as a data contract, laid out as a grid: base or local currency,
 * single currency or currency pair, and rate or amount. Each is an int, so a member missing from
 * the incoming message deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class DCI_Get_Base_Local_Currency_Details
    {
        [DataMember()]
        public int BankBaseCurrencyDecimalRate { get; set; }

        [DataMember()]
        public int BankBaseCurrencyDecimalAmount { get; set; }

        [DataMember()]
        public int BankLocalCurrencyDecimalRate { get; set; }

        [DataMember()]
        public int BankLocalCurrencyDecimalAmount { get; set; }

        [DataMember()]
        public int BankBaseCurrencyPairDecimalRate { get; set; }

        [DataMember()]
        public int BankBaseCurrencyPairDecimalAmount { get; set; }

        [DataMember()]
        public int BankLocalCurrencyPairDecimalRate { get; set; }

        [DataMember()]
        public int BankLocalCurrencyPairDecimalAmount { get; set; }
    }
}

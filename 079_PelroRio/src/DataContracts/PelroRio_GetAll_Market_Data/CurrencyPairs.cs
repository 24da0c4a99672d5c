/*
 * Wraps a single pair string in its own serializable contract.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class CurrencyPairs
    {
        [DataMember()]
        public string Pair { get; set; }
    }
}

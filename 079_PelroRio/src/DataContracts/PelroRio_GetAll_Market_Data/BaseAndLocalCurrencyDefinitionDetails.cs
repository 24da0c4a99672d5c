/*
 * Describes one currency definition with its code, rounding decimals and good-order value, all
 * held as text, so callers parse any numeric content themselves.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class BaseAndLocalCurrencyDefinitionDetails
    {
        [DataMember()]
        public string CodeIdentifier { get; set; }
        [DataMember()]
        public string RoundingDecimal { get; set; }
        [DataMember()]
        public string GoodOrder { get; set; }
    }
}

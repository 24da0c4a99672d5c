/*
 * Pairs a period label with a rate, both kept as text that callers parse.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class OtherInterestRates
    {
        [DataMember()]
        public string Period { get; set; }
        [DataMember()]
        public string Rate { get; set; }
    }
}

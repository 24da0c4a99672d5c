/*
 * Holds a numeric customer id, debit and credit currency codes and a product code, serialized in
 * that order; CustomerId reads 0 if unset.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/16/MAY/2018/SSIRequestDTO")]
    public class SSIRequestDTO
    { 
        [DataMember(Order = 1)]
        public long CustomerId { get; set; }

        [DataMember(Order = 2)]
        public string DebitCurrency { get; set; }

        [DataMember(Order = 3)]
        public string CreditCurrency { get; set; }

        [DataMember(Order = 4)]
        public string ProductCode { get; set; }

    }
}

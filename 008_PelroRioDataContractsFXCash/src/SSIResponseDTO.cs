/*
 * Describes one account entry: currency, account number, name and type, plus default, product and
 * transaction type strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/16/MAY/2018/SSIResponseDTO")]
    public class SSIResponseDTO
    {

        [DataMember(Order = 1)]
        public string SICurrency { get; set; }

        [DataMember(Order = 2)]
        public string AccountNo { get; set; }

        [DataMember(Order = 3)]
        public string AccountName { get; set; }

        [DataMember(Order = 4)]
        public string AccountType { get; set; }

        /// <summary>
        /// Four members share Order 4, so DataContractSerializer sorts them by name: AccountType,
        /// Product, SIDefault, TransactionType.
        /// </summary>
        [DataMember(Order = 4)]
        public string SIDefault { get; set; }

        [DataMember(Order = 4)]
        public string Product { get; set; }

        [DataMember(Order = 4)]
        public string TransactionType { get; set; }

       
    }
}

/*
 * Holds the customer identifier for a contract enquiry request;
 * PelroRioCustomerContractEnquiryRequestDTO pairs it with the common request header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Request

    [DataContract(Namespace = "http://PelroRio/DataContracts/28/JUN/2018/ContractEnquiryRequestDTO")]
    public class ContractEnquiryRequestDTO
    {
        [DataMember(Order = 1)]
        public string CustomerCIF { set; get; }
    }

    #endregion
}

/*
 * Wraps a contract enquiry request with the common request header, header first and enquiry
 * second; neither part is pre-created, so either may be null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Request

    [DataContract(Namespace = "http://PelroRio/DataContracts/28/JUN/2018/PelroRioCustomerContractEnquiryRequestDTO")]
    public class PelroRioCustomerContractEnquiryRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { set; get; }

        [DataMember(Order = 2)]
        public ContractEnquiryRequestDTO ContractEnquiryRequest { set; get; }
    }

    #endregion
}

/*
 * Pairs a common response header with a contract enquiry reply. The constructor creates both
 * parts, and the reply in turn creates its row list and status block, so a newly built response
 * can be filled in directly.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Response

    [DataContract(Namespace = "http://PelroRio/DataContracts/28/JUN/2018/PelroRioCustomerContractEnquiryResponseDTO")]
    public class PelroRioCustomerContractEnquiryResponseDTO
    {
        #region Constructor

        public PelroRioCustomerContractEnquiryResponseDTO()
        {
            PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            ContractEnquiryResponse = new ContractEnquiryResponseDTO();
        }
        #endregion
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { set; get; }

        [DataMember(Order = 2)]
        public ContractEnquiryResponseDTO ContractEnquiryResponse { set; get; }


    }

    #endregion
}

/*
 * Defines the reply to a contract enquiry: a customer identifier, an optional contract count, a
 * list of per-contract rows and a status block. The constructor pre-creates the list and the
 * status object, so code filling the reply can add rows and set status without null checks.
 * DataContractSerializer does not run constructors when deserializing, so a received instance can
 * still carry nulls there. Each row type holds its deal data entirely as strings, which leaves
 * number and date formatting to whoever fills or reads it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Response

    [DataContract(Namespace = "http://PelroRio/DataContracts/28/JUN/2018/ContractEnquiryResponseDTO")]
    public class ContractEnquiryResponseDTO
    {
        #region Constructor
        public ContractEnquiryResponseDTO()
        {
            CustomerContractDetails = new List<CustomerContractDetailsDTO>();
            ResponseDetails = new ResponseDetailsDTO();
        }

        #endregion
        [DataMember(Order = 1)]
        public string CustomerCIF { set; get; }

        /// <summary>
        /// Nullable, so a reply can leave the count out; nothing here ties it to the number of
        /// entries in CustomerContractDetails.
        /// </summary>
        [DataMember(Order = 2)]
        public long? TotalNumberOfContracts { set; get; }

        [DataMember(Order = 3)]
        public List<CustomerContractDetailsDTO> CustomerContractDetails { set; get; }

        [DataMember(Order = 4)]
        public ResponseDetailsDTO ResponseDetails { set; get; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/28/JUN/2018/CustomerContractDetailsDTO")]
    public class CustomerContractDetailsDTO
    {
        [DataMember(Order = 1)]
        public string dealNumber { set; get; }

        [DataMember(Order = 2)]
        public string dealType1 { set; get; }

        [DataMember(Order = 3)]
        public string buyCurrency { set; get; }

        [DataMember(Order = 4)]
        public string buyNominal { set; get; }

        [DataMember(Order = 5)]
        public string sellCurrency { set; get; }

        [DataMember(Order = 6)]
        public string sellNominal { set; get; }

        [DataMember(Order = 7)]
        public string counterpartyName { set; get; }

        [DataMember(Order = 8)]
        public string contractRate { set; get; }

        [DataMember(Order = 9)]
        public string tradeDate { set; get; }

        [DataMember(Order = 10)]
        public string valueDateFrom { set; get; }

        [DataMember(Order = 11)]
        public string valueDateTo { set; get; }

        [DataMember(Order = 12)]
        public string tradedCurrency { set; get; }

        [DataMember(Order = 13)]
        public string baseCurrency { set; get; }

        [DataMember(Order = 14)]
        public string baseEquivalentAmt { set; get; }

        /// <summary>
        /// The utilized totals sit beside buyNominal and sellNominal; no code here computes them or
        /// checks them against those amounts.
        /// </summary>
        [DataMember(Order = 15)]
        public string totalUtilizedBuyNominal { set; get; }

        [DataMember(Order = 16)]
        public string totalUtilizedSellNominal { set; get; }
    }

    #endregion
}

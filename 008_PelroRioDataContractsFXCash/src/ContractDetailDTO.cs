/*
 * Defines the nested contracts for a contract-detail reply. PelroRioContractDetailsResponseDTO
 * holds a header and a ContractDetailsResponseDTO, which in turn holds a deal number, the flat
 * ContractDetailsDTO record and a ResponseDetailsDTO. Every field of the flat record is a string,
 * dates, amounts and rates included, so nothing here parses, checks or formats values, and
 * consumers get back exactly the text a producer set. Both wrapper constructors allocate their
 * nested objects, so code building a reply can assign nested fields straight away without creating
 * them first.
 */
using System;
using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Contract Detail DTO
    /// </summary>
    public class ContractDetailsDTO
    {
        /// <summary>
        /// FunctionCode
        /// </summary>
        [DataMember(Order = 1)]
        public String functionCode
        {
            // The Order values on this class run from 1 here to 49 on remark, one per property in
            // declaration order, so each property has its own position number.
            get;
            set;
        }

        /// <summary>
        /// BankCode
        /// </summary>
        [DataMember(Order = 2)]
        public String bankCode
        {
            get;
            set;
        }

        /// <summary>
        /// AccountingBranch
        /// </summary>
        [DataMember(Order = 3)]
        public String accountingBranch
        {
            get;
            set;

        }
        /// <summary>
        /// SettlementDept
        /// </summary>
        [DataMember(Order = 4)]
        public String settlementDept
        {
            get;
            set;
        }

        /// <summary>
        /// InterfacingSystemCode
        /// </summary>
        [DataMember(Order = 5)]
        public String interfacingSystemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Book
        /// </summary>
        [DataMember(Order = 6)]
        public String book
        {
            get;
            set;
        }

        /// <summary>
        /// DealNumber
        /// </summary>
        [DataMember(Order = 7)]
        public String dealNumber
        {
            // dealNumber is held here and again, separately, in
            // ContractDetailsResponseDTO.dealNumber and in returnDealNo below. Nothing in these
            // classes keeps any of them equal, so a producer has to fill each one it means to
            // send.
            get;
            set;
        }

        /// <summary>
        /// DealType_1
        /// </summary>
        [DataMember(Order = 8)]
        public String dealType1
        {
            // dealType1 and dealType2 (Order 34) are independent strings, and neither is derived
            // from the other.
            get;
            set;
        }

        /// <summary>
        /// StatusOfDeal
        /// </summary>
        [DataMember(Order = 9)]
        public String statusOfDeal
        {
            get;
            set;
        }
        /// <summary>
        /// CounterpartyName
        /// </summary>
        [DataMember(Order = 10)]
        public String counterpartyName
        {
            get;
            set;
        }
        /// <summary>
        /// ContractDate
        /// </summary>
        [DataMember(Order = 11)]
        public String contractDate
        {
            // Dates such as this one are plain text with no format fixed by the class, so a
            // year-first and a day-first layout are both accepted. Comparing two dates as strings
            // only gives date order if every producer uses the same year-first layout.
            get;
            set;
        }

        /// <summary>
        /// ValueDateFrom
        /// </summary>
        [DataMember(Order = 12)]
        public String valueDateFrom
        {
            // valueDateFrom and valueDateTo form a pair, but the class enforces no relation
            // between them. A To earlier than From, or either one left null, passes through
            // serialization unchanged.
            get;
            set;
        }

        /// <summary>
        /// ValueDateTo
        /// </summary>
        [DataMember(Order = 13)]
        public String valueDateTo
        {
            get;
            set;

        }

        /// <summary>
        /// BuyCurrency
        /// </summary>
        [DataMember(Order = 14)]
        public String buyCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// BuyCurrencyAmount
        /// </summary>
        [DataMember(Order = 15)]
        public String buyCurrencyAmount
        {
            // Amounts are strings too, so any arithmetic needs a parse by the consumer, and that
            // parse must use the producer's culture. For example, "1,000.50" read with a culture
            // whose decimal separator is a comma does not give one thousand and a half.
            get;
            set;
        }

        /// <summary>
        /// SellCurrency
        /// </summary>
        [DataMember(Order = 16)]
        public String sellCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// SellCurrencyAmount
        /// </summary>
        [DataMember(Order = 17)]
        public String sellCurrencyAmount
        {
            get;
            set;
        }
        /// <summary>
        /// ContractRate
        /// </summary>
        [DataMember(Order = 18)]
        public String contractRate
        {
            // contractRate, baseEquivalentAmount, baseEquivalentRate and coverRate are stored
            // independently. Nothing here computes a base equivalent from an amount and a rate, so
            // they agree only if the producer sets them that way.
            get;
            set;
        }
        /// <summary>
        /// BaseEquivalentAmount
        /// </summary>
        [DataMember(Order = 19)]
        public String baseEquivalentAmount
        {
            get;
            set;
        }

        /// <summary>
        /// BaseEquivalentRate
        /// </summary>
        [DataMember(Order = 20)]
        public String baseEquivalentRate
        {
            get;
            set;

        }

        /// <summary>
        /// PurposeCode
        /// </summary>
        [DataMember(Order = 21)]
        public String purposeCode
        {
            get;
            set;
        }
        /// <summary>
        /// DealerCode
        /// </summary>
        [DataMember(Order = 22)]
        public String dealerCode
        {
            get;
            set;
        }
        /// <summary>
        /// ApprovingOfficerCode
        /// </summary>
        [DataMember(Order = 23)]
        public String approvingOfficerCode
        {
            get;
            set;
        }

        /// <summary>
        /// ProfitCentre
        /// </summary>
        [DataMember(Order = 24)]
        public String profitCentre
        {
            get;
            set;
        }

        /// <summary>
        /// BranchCode
        /// </summary>
        [DataMember(Order = 25)]
        public String branchCode
        {
            get;
            set;

        }
        /// <summary>
        /// CustomerName
        /// </summary>
        [DataMember(Order = 26)]
        public String customerName
        {
            get;
            set;
        }
        /// <summary>
        /// ProcessingBranchCode
        /// </summary>
        [DataMember(Order = 27)]
        public String processingBranchCode
        {
            get;
            set;
        }

        /// <summary>
        /// BuyAmountSettledDate
        /// </summary>
        [DataMember(Order = 28)]
        public String buyAmountSettledDate
        {
            get;
            set;
        }

        /// <summary>
        /// SellAmountSettledDate
        /// </summary>
        [DataMember(Order = 29)]
        public String sellAmountSettledDate
        {
            get;
            set;
        }

        /// <summary>
        /// BaseEquivalentOfAmtSettledToDate
        /// </summary>
        [DataMember(Order = 30)]
        public String baseEquivalentOfAmtSettledToDate
        {
            get;
            set;

        }

        /// <summary>
        /// TimeOptionSeqNo
        /// </summary>
        [DataMember(Order = 31)]
        public String timeOptionSeqNo
        {
            get;
            set;
        }

        /// <summary>
        /// TransReference
        /// </summary>
        [DataMember(Order = 32)]
        public String transReference
        {
            get;
            set;
        }

        /// <summary>
        /// BaseCurrency
        /// </summary>
        [DataMember(Order = 33)]
        public String baseCurrency
        {
            get;
            set;
        }
        /// <summary>
        /// DealType_2
        /// </summary>
        [DataMember(Order = 34)]
        public String dealType2
        {
            get;
            set;
        }
        /// <summary>
        /// CoverRate
        /// </summary>
        [DataMember(Order = 35)]
        public String coverRate
        {
            get;
            set;
        }

        /// <summary>
        /// MajorCurrency
        /// </summary>
        [DataMember(Order = 36)]
        public String majorCurrency
        {
            get;
            set;

        }

        /// <summary>
        /// EC_Indicator
        /// </summary>
        [DataMember(Order = 37)]
        public String EC_indicator
        {
            get;
            set;
        }

        /// <summary>
        /// SystemCode
        /// </summary>
        [DataMember(Order = 38)]
        public String systemCode
        {
            get;
            set;
        }

        /// <summary>
        /// ReturnCode
        /// </summary>
        [DataMember(Order = 39)]
        public String returnCode
        {
            // returnCode, errorType, errorCode and errorDesc carry a status inside the record
            // itself, apart from the ResponseDetails object held by the wrapper, so a failure may
            // show in either place.
            get;
            set;
        }
        /// <summary>
        /// ErrorType
        /// </summary>
        [DataMember(Order = 40)]
        public String errorType
        {
            get;
            set;
        }
        /// <summary>
        /// ErrorCode
        /// </summary>
        [DataMember(Order = 41)]
        public String errorCode
        {
            get;
            set;
        }

        /// <summary>
        /// ErrorDesc
        /// </summary>
        [DataMember(Order = 42)]
        public String errorDesc
        {
            get;
            set;

        }

        /// <summary>
        /// ReturnDealNo
        /// </summary>
        [DataMember(Order = 43)]
        public String returnDealNo
        {
            get;
            set;
        }
        /// <summary>
        /// CIF_no
        /// </summary>
        [DataMember(Order = 44)]
        public String CIF_no
        {
            // The property name is also the serialized element name, so renaming CIF_no (or any
            // other property here) changes the wire format that peers read.
            get;
            set;
        }
        /// <summary>
        /// TreasurerName
        /// </summary>
        [DataMember(Order = 45)]
        public String treasurerName
        {
            get;
            set;
        }

        /// <summary>
        /// Portfolio_ind
        /// </summary>
        [DataMember(Order = 46)]
        public String portfolio_ind
        {
            get;
            set;
        }

        /// <summary>
        /// PFS_ClientName
        /// </summary>
        [DataMember(Order = 47)]
        public String PFS_clientName
        {
            get;
            set;

        }
        /// <summary>
        /// SwapRate
        /// </summary>
        [DataMember(Order = 48)]
        public String swapRate
        {
            get;
            set;
        }
        /// <summary>
        /// Remark
        /// </summary>
        [DataMember(Order = 49)]
        public String remark
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Contract Detail Response DTO
    /// </summary>
    [DataContract]
    public class ContractDetailsResponseDTO
    {
        /// <summary>
        /// Deal Number
        /// </summary>
        [DataMember(Order = 1)]
        public String dealNumber
        {
            // This wrapper-level deal number is Order 1, and no member uses Order 2. A gap is
            // allowed because the serializer only compares Order values, so ContractDetails still
            // follows directly.
            get;
            set;
        }
       
        /// <summary>
        /// contract Details
        /// </summary>
        [DataMember(Order = 3)]
        public ContractDetailsDTO ContractDetails
        {
            get;
            set;
        }
        /// <summary>
        /// Response Details
        /// </summary>
        [DataMember(Order = 4)]
        public ResponseDetailsDTO ResponseDetails
        {
            get;
            set;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ContractDetailsResponseDTO()
        {
            // Allocating both nested objects here means a new instance never starts with null
            // ContractDetails or ResponseDetails. DataContractSerializer does not run constructors
            // when it deserializes, so a received payload that lacks either element still leaves
            // that property null.
            this.ContractDetails = new ContractDetailsDTO();
            this.ResponseDetails = new ResponseDetailsDTO();
        }

    }

    /// <summary>
    /// Contract Detail Response DTO
    /// </summary>
    [DataContract]
    public class PelroRioContractDetailsResponseDTO
    {
        /// <summary>
        /// PelroRio Response Header
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader
        {
            // Order 1 puts the header ahead of the contract details in the serialized output.
            get;
            set;
        }

        /// <summary>
        /// contract Details
        /// </summary>
        [DataMember(Order = 2)]
        public ContractDetailsResponseDTO ContractDetailsResponse
        {
            get;
            set;
        }
        /// <summary>
        /// constructor
        /// </summary>
        public PelroRioContractDetailsResponseDTO()
        {
            // Creating the inner response here also runs ContractDetailsResponseDTO's constructor.
            // A freshly built instance therefore has the whole tree, down to ContractDetailsDTO
            // and ResponseDetailsDTO, already allocated.
            this.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            this.ContractDetailsResponse = new ContractDetailsResponseDTO();
        }
    }
}

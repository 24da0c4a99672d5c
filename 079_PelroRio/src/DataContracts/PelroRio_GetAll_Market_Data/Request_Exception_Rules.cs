using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// Input for checking which exception rules apply to a deal. Deal figures arrive as strings,
    /// and the DCDDEN bools switch individual checks on or off.
    /// </summary>
    [DataContract]
    public class Request_Exception_Rules
    {
        //Entry Parameters

        //Repo Field
        [DataMember]
        public string ExceptionType { get; set; }
        [DataMember]
        public string DepoCcy { get; set; }
        [DataMember]
        public string AltCcy { get; set; }
        /// <summary>
        /// Notional, tenor, yield and delta are strings, so each comparison against band bounds has
        /// to parse them first.
        /// </summary>
        [DataMember]
        public string Notional { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string CalculatedYield { get; set; }
        [DataMember]
        public string EnteredDelta { get; set; }

        //Repo joins - Counterparty
        [DataMember]
        public string CounterpartyCode { get; set; }

        //Repo joins - Book
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string BookGroup { get; set; }

        //Repo joins - Dealer
        [DataMember]
        public string DealerName { get; set; }
        [DataMember]
        public string DealerGroup { get; set; }

        //Repo joins - Customer
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string CustomerGroup { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
        /// <summary>
        /// The entity id is a string here, while the bands store entity ids as Int64.
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        //Repo joins - Product
        [DataMember]
        public string ProductCode { get; set; }

        //Exception CONFIG / ENABLE/ Disable the entities to be validated
        [DataMember]
        public bool DCDDEN_CaptureExceptionsByProduct { get; set; }

        //Exception CONFIG / capture Exceptions based on Accredited Investor 

        //Customer Table Field
        [DataMember]
        public string Accredited_Investor_YN { get; set; }

        //Exception CONFIG / Ranges Setup
        [DataMember]
        public string I_NotionalBand { get; set; }
        [DataMember]
        public string I_MaturityBand { get; set; }
        [DataMember]
        public string I_YieldBand { get; set; }
        /// <summary>
        /// Band codes are compared against the BandCode members of the band contracts.
        /// </summary>
        [DataMember]
        public string I_DeltaBand { get; set; }

        //Exception CONFIG / Ranges Validate Accredited Investor Status during deal Booking
        [DataMember]
        public bool DCDDEN_ValidateAccreditedInvestorStatusDuringDealBooking { get; set; }

        /// <summary>
        /// Selects what the rules are read for, using the ReadExceptionRulesMode enum. Adding or
        /// renaming an enum member changes the contract for clients.
        /// </summary>
        [DataMember]
        public ReadExceptionRulesMode ReadExceptionRulesFor { get; set; }

        /// <summary>
        /// The trade date is a string, which the valid date range check presumably compares
        /// against.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public bool DCDDEN_CaptureExceptionsByValidDateRange { get; set; }

        //User credentials needed during Authentication and Validation of user limits
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string LoginUserGroup { get; set; }
    }
}

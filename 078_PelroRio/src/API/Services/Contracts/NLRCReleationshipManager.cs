using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties required for NLRCBasedRelManagerResponse.
    /// </summary>
    public class NLRCBasedRelManagerResponse : ICustomerFilterResponse
    {
        /// <summary>
        /// Gets or sets Header of PelroRio_MessageHeader class.
        /// </summary>
        public PelroRio_MessageHeader Header;
        /// <summary>
        /// Gets or sets Body of type list of NLRC_RM class.
        /// </summary>
        public List<NLRC_RM> Body;
        /// <summary>
        /// Gets or sets Trailer of PelroRio_MessageFooter class.
        /// </summary>
        public PelroRio_MessageFooter Trailer;


        /// <summary>
        /// Initializes a new instance of the NLRCBasedRelManagerResponse class.
        /// </summary>
        public NLRCBasedRelManagerResponse()
        {
            // The header is created eagerly so that callers can set its fields right away.
            Header = new PelroRio_MessageHeader();
            // The list holds NLRC_RM items, which carry BookName, PhoneNumber and StaffID on top
            // of the basic RM details.
            Body = new List<NLRC_RM>();
            // The trailer starts with Count zero and ResponseStatus false.
            Trailer = new PelroRio_MessageFooter();
        }

        /// <summary>
        /// This implements ICustomerFilterResponse and gives the filter kind for this response
        /// type.
        /// </summary>
        public CustomerFilter GetCustomerFilter()
        {
            // This is fixed to NLRC and must differ from the LRC response for the filter branching
            // to work.
            return CustomerFilter.NLRC;
        }
    }

    /// <summary>
    /// Contains properties required for NLRC_RM.
    /// </summary>
    public class NLRC_RM : RMBasicDetails, IRMDetails
    {
        /// <summary>
        /// Gets or sets Book name assiciated with the RM
        /// </summary>
        public string BookName
        {
            // BookName is an auto-property that defaults to null and is part of the IRMDetails
            // surface together with the fields below.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets PhoneNumber of the RM.
        /// </summary>
        public string PhoneNumber
        {
            // This is stored as a string, so any leading zeros and formatting are kept.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets StaffID of the RM.
        /// </summary>
        public string StaffID
        {
            // StaffID is a string here, with no conversion to a number.
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the NLRC_RM class.
        /// </summary>
        public NLRC_RM()
        {
        }
    }

}

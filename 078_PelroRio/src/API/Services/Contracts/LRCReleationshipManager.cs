using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties required for LRCBasedRelManagerResponse.
    /// </summary>
    public class LRCBasedRelManagerResponse : ICustomerFilterResponse
    {
        /// <summary>
        /// Gets or sets Header of PelroRio_MessageHeader class.
        /// </summary>
        public PelroRio_MessageHeader Header;

        /// <summary>
        /// Gets or sets Body of type list of LRC_RM class.
        /// </summary>
        public List<LRC_RM> Body;

        /// <summary>
        /// Gets or sets Trailer of PelroRio_MessageFooter class.
        /// </summary>
        public PelroRio_MessageFooter Trailer;


        /// <summary>
        /// Initializes a new instance of the LRCBasedRelManagerResponse class.
        /// </summary>
        public LRCBasedRelManagerResponse()
        {
            // All parts are created so the response is never partly null when it is serialised.
            Header = new PelroRio_MessageHeader();
            // The list holds LRC_RM items, which add nothing beyond RMBasicDetails.
            Body = new List<LRC_RM>();
            // The trailer's defaults stay in place until the service fills them in.
            Trailer = new PelroRio_MessageFooter();
        }

        /// <summary>
        /// This satisfies ICustomerFilterResponse; the value is fixed by the type, so callers can
        /// branch on the filter without checking the concrete class.
        /// </summary>
        public CustomerFilter GetCustomerFilter()
        {
            // This must stay LRC, because the NLRC response returns NLRC and the two are told
            // apart only by this value.
            return CustomerFilter.LRC;
        }
    }


    /// <summary>
    /// Contains properties as a LRC RM.
    /// </summary>
    public class LRC_RM : RMBasicDetails
    {
        /// <summary>
        /// Initializes a new instance of the LRC_RM class.
        /// </summary>
        public LRC_RM()
        {
        }
    }
}

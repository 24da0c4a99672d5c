// Not in the code: written from the service's use of it (GetDealingRM, GetDealingRMDetails and GetDefaultBookAndRMByCustomerID).
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of RMResponse
    /// </summary>
    public class RMResponse
    {
        public PelroRio_MessageHeader Header;
        public List<RelManager> Body;
        public PelroRio_MessageFooter Trailer;

        public RMResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<RelManager>();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties of RelManager
    /// </summary>
    public class RelManager : RMBasicDetails, IRMDetails
    {
        public string BookName { get; set; }
        public string PhoneNumber { get; set; }
        public string StaffID { get; set; }
        public int BookID { get; set; }

        public RelManager()
        {
        }
    }
}

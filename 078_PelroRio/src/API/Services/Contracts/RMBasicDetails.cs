// Not in the code: written from the service's use of it (LRC_RM, NLRC_RM and RelManager derive from it).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of RMBasicDetails
    /// </summary>
    public class RMBasicDetails
    {
        public int DealerID { get; set; }
        public string DealerName { get; set; }

        public RMBasicDetails()
        {
        }
    }
}

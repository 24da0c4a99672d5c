// Not in the code: written from the service's use of it (GetDealingRMDetails).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of RMDetailsRequest
    /// </summary>
    public class RMDetailsRequest
    {
        public PelroRio_MessageHeader Header;
        public string CFG_EnableGroupBasedMapping;
        public string CFG_StoreID;

        public RMDetailsRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

// Not in the code: written from the service's use of it (GetDealingRM).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of RMRequest
    /// </summary>
    public class RMRequest
    {
        public PelroRio_MessageHeader Header;

        public RMRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

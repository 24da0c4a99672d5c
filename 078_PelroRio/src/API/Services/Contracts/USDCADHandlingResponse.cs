// Not in the code: written from the service's use of it (GetStatusUSDCADHandling).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of USDCADHandlingResponse
    /// </summary>
    public class USDCADHandlingResponse
    {
        public PelroRio_MessageHeader Header;
        public string USDCADHandling;
        public PelroRio_MessageFooter Trailer;

        public USDCADHandlingResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }
}

// Not in the code: written from the service's use of it (GetTenorList).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of TenorRequest
    /// </summary>
    public class TenorRequest
    {
        public PelroRio_MessageHeader Header;

        public TenorRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

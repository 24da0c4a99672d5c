// Not in the code: written from the service's use of it (PublishMatrixData).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of PublishMatrixRequest
    /// </summary>
    public class PublishMatrixRequest
    {
        public PelroRio_MessageHeader Header;
        public string CurrencyPair;
        public string SoftTenor;

        public PublishMatrixRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

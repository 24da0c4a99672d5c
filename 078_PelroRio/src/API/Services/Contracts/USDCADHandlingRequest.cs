// Not in the code: written from the service's use of it (GetStatusUSDCADHandling).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of USDCADHandlingRequest
    /// </summary>
    public class USDCADHandlingRequest
    {
        public PelroRio_MessageHeader Header;
        public string DepoCurrency;
        public string AlterCurrency;
        public string ParentCurrencyPair;

        public USDCADHandlingRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

// Not in the code: written from the service's use of it (GetDRTradableValueDaysList).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of DRTradableValueDaysRequest
    /// </summary>
    public class DRTradableValueDaysRequest
    {
        public PelroRio_MessageHeader Header;
        public string CurrencyPair;

        public DRTradableValueDaysRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

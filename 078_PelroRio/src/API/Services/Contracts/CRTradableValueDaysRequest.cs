// Not in the code: written from the service's use of it (GetCRTradableValueDaysList).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of CRTradableValueDaysRequest
    /// </summary>
    public class CRTradableValueDaysRequest
    {
        public PelroRio_MessageHeader Header;
        public string CurrencyPair;
        public string BookName;

        public CRTradableValueDaysRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

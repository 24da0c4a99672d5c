// Not in the code: written from the service's use of it (GETValidateSpreadYieldRatioLimit).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of SpreadYieldRatioLimitResponse
    /// </summary>
    public class SpreadYieldRatioLimitResponse
    {
        public PelroRio_MessageHeader Header;
        public string OutputMessage;
        public PelroRio_MessageFooter Trailer;

        public SpreadYieldRatioLimitResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }
}

// Not in the code: written from the service's use of it (GetLRCRMDetails and GetNLRCRMDetails).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of RelManagerRequest
    /// </summary>
    public class RelManagerRequest
    {
        public PelroRio_MessageHeader Header;
        public string CFG_EnableMultiEntity;

        public RelManagerRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
}

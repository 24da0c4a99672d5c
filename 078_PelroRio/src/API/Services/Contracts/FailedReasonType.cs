// Not in the code: written from the service's trailers, which name None (success, no data), the soft and hard blocks and Error.
namespace API.Services.Contracts
{
    public enum FailedReasonType
    {
        None,
        SoftBlock,
        HardBlock,
        Error
    }
}

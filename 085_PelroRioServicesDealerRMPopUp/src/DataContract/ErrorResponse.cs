/*
 * Defines three outcome values: SUCCESSFUL, UNSUCCESSFUL and ERROR.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    public enum ErrorResponse
    {
        SUCCESSFUL,
        UNSUCCESSFUL,
        ERROR
    }
}

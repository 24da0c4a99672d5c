/*
 * Names three numbered outcome codes: success, failure and error.
 */
namespace PelroRio.Services.Interface.DataContracts.EMAIL
{
     public enum ErrorResponse
    {
        SUCCESSFUL = 0,
        UNSUCCESSFUL = 1,
        ERROR = 2
    }
}

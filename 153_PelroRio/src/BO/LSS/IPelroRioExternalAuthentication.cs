/*
 * Declares one operation that checks externally supplied credentials and returns the outcome as a
 * response object.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.BO.LSS
{
    public interface IPelroRioExternalAuthentication
    {
        PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request);
    }
}

using PelroRio.DataContracts.Common;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.ExternalUserSecretProvider
{
    /// <summary>
    /// A store of users' secrets outside the application (a vault): the secret of a user, with the status of the look-up.
    /// </summary>
    public interface IExternalCredentialProvider
    {
        PelroRioCommonResponse GetSecret(string userId, Logger logger, out string secret);
    }
}

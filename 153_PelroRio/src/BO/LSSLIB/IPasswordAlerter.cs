using System.Security;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.EMail;
using PelroRio.NDLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.DataContracts.Common;
using PelroRio.BO.ConfigMgmt;
using PelroRio.SVCLib.CoreServices.CacheMgmt;
using PelroRio.SVCLib.Core.Org.DbCache;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Sends a password alert for the user in the request and returns the result.
    /// </summary>
    interface IPasswordAlerter
    {
        PasswordAlertResponse Alert(PasswordAlertRequest UserAlertRequest);
    }
}

/*
 * Declares one operation that turns a password alert request into a password alert response.
 */
using System.Security;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.DataContracts.Common;

namespace PelroRio.BO.LSSLIB
{
    interface IPasswordAlerter
    {
        PasswordAlertResponse Alert(PasswordAlertRequest UserAlertRequest);
    }
}

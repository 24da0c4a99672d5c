/*
 * Declares a one-method contract that returns a newly generated password as a string on each call.
 */
using System.Security;
using System.Security.Cryptography;

using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{
    interface IPasswordGenerator
    {
        string Generate();
    }
}

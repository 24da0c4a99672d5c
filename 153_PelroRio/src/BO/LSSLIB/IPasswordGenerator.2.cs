using System.Security;
using System.Security.Cryptography;

using PelroRio.BO.ConfigMgmt;
using PelroRio.NDLib.Core.DP;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.DB.Enterprise.Org;
using PelroRio.SVCLib.Core.Org.DbCache;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Creates a new password value.
    /// </summary>
    interface IPasswordGenerator
    {
        string Generate();
    }
}

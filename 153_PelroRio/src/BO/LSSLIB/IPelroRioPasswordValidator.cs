using System.Security;
using System.Security.Cryptography;
using System.Transactions;
using System.Data.SqlClient;

using PelroRio.BO.ConfigMgmt;
using PelroRio.BO.LSSLIB.PWDMGMT;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.String;
using PelroRio.NDLib.Core.Cryptography;
using PelroRio.NDLib.Core.EMail;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS.Login;

using PelroRio.SVCLib.Core.DB.Enterprise.Org;
using PelroRio.SVCLib.Core.Org.DbCache;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Checks a proposed password against the policy and reports the outcome as a change response.
    /// </summary>
    interface IPelroRioPasswordValidator
    {
        ChangeResponse IsValidPassword(ChangeRequest PasswordChangeRequest);
    }
}

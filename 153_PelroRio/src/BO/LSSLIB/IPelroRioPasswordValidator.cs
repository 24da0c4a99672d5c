/*
 * Declares a password check on a change request in two forms: one returns a ChangeResponse, and
 * the other returns a bool and fills a caller-supplied response by reference.
 */
using System.Security;
using System.Security.Cryptography;
using System.Transactions;
using System.Data.SqlClient;

using PelroRio.BO.LSSLIB.PWDMGMT;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.BO.LSSLIB
{
    interface IPelroRioPasswordValidator
    {
        ChangeResponse IsValidPassword(ChangeRequest PasswordChangeRequest);
        bool IsValidPassword(ChangeRequest PasswordChangeRequest, ref ChangeResponse PasswordChangeResponse);
    }
}

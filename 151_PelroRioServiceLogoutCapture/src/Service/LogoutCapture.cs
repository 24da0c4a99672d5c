/*
 * Implements the logout-capture contract by passing the login id to the database helper and
 * returning its boolean result. Any exception from that call is wrapped in a
 * PelroRioServiceException before it leaves the service.
 */
#region namespaces

using System;
using PelroRio.Service.LogoutCapture.ServiceContract;
using PelroRio.Service.LogoutCapture.DB_Provider;
using PelroRio.SVCLib.Core.Com;

#endregion

namespace PelroRio.Service.LogoutCapture.Service
{
    public class LogoutCapture : I_LogoutCapture
    {
        #region Global

        DB_LogoutCapture oDB = new DB_LogoutCapture();

        #endregion

        #region methods

       public bool UpdateLogin(string Login_Id)
        {
            try
            {
                return oDB.DB_Update_Login(Login_Id);
            }
            catch (Exception pEx)
            {
                throw new PelroRioServiceException(pEx);
            }

        }

        #endregion

    }
}

using System;
using System.Data.SqlClient;


using PelroRio.Service.UserControls.DB_Provider;
using PelroRio.Service.UserControls.ServiceContract;
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Service.UserControls.Service
{
    public class UserControls : I_UserControls
    {
        DB_UserControls oDB = new DB_UserControls();

        public bool UpdateShellType(string ShellType, string App_Id, string App_Name)
        {
            try
            {
                return oDB.DB_UpdateShellType(ShellType, App_Id, App_Name);
            }
            catch (Exception ex)
            {
                // Every failure from the data layer reaches the caller wrapped in
                // PelroRioServiceException, so clients only see that one exception type.
                throw new PelroRioServiceException(ex);
            }
        }

    }
}

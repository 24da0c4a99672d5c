/*
 * Exposes the application access lookup as a WCF operation. The implementation calls the data
 * layer, turns the returned DataTable into an array of data contracts, and wraps any failure in a
 * service exception logged to a disk file.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.UserAppAccessView
{
    internal class UserAppAccessVIew : IUserAppAccessVIew
    {
        public DC_UserAppAccessVIew[] DB_GetApplicationDetails(int EntityID, string strSearch)
        {
            DataTable dt = new DataTable();
            try
            {
                DB_UserAppAccessVIew dbuser = new DB_UserAppAccessVIew();
                dt = dbuser.DB_GetApplicationDetails(EntityID, strSearch);
                return dt.ToList<DC_UserAppAccessVIew>().ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                // dt starts as an empty table, so this Dispose never runs on null even when the
                // data call throws.
                dt.Dispose();
            }
        }
    }
    [ServiceContract]
    internal interface IUserAppAccessVIew
    {
        [OperationContract]
        DC_UserAppAccessVIew[] DB_GetApplicationDetails(int EntityID, string strSearch);

    }
}

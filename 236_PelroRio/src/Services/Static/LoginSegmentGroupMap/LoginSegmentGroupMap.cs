/*
 * Serves login-to-segment-group and staff-indicator mapping data by forwarding every call to one
 * DB_Provider.DB_LoginSegmentGroupMap instance, created in the constructor and kept for the
 * object's lifetime. Read methods take a DataTable from the provider, turn its rows into
 * data-contract arrays with the NDLib ToList helper, and return null rather than an empty array
 * when there are no rows. Write, reject and lookup methods hand their arguments straight to the
 * provider and return its bool or string result. Read failures reach the caller as a
 * FaultException carrying only the innermost exception's message. Write and lookup failures are
 * rethrown unchanged, except in Unmap_StfInd_Request, which also wraps them.
 */
using System;
using System.Linq;

namespace PelroRio.Services.Static.LoginSegmentGroupMap
{
    /// <summary>
    /// Interface members are implemented explicitly, so they can be called only through an
    /// ILoginSegmentGroupMap reference; the public methods further down can be called on the class
    /// itself.
    /// </summary>
    public class LoginSegmentGroupMap : ILoginSegmentGroupMap
    {

        /// <summary>
        /// Every method uses this field and none replaces it, so one provider instance serves all
        /// calls made on a given object.
        /// </summary>
        private DB_Provider.DB_LoginSegmentGroupMap oDB;
        public LoginSegmentGroupMap()
        {
            oDB = new DB_Provider.DB_LoginSegmentGroupMap();
        }


        /// <summary>
        /// Arguments reach the provider in the order they arrive: login, entity, user, mode. A
        /// table with 3 rows becomes a 3-element array, while 0 rows gives null, so callers must
        /// check for null before reading Length.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC[] ILoginSegmentGroupMap.Get_MappedSegmentGroups(string strLogin_ID, string strEntity_ID,string UserId ,string strMode)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_MappedSegmentGroups(strLogin_ID, strEntity_ID, UserId ,strMode);
                // If the provider returned null instead of a table, reading Rows would throw a
                // NullReferenceException, and the catch below would turn it into a fault.
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so a
                // wrapped database error reaches the client as its root message only, and the
                // original type and stack trace are lost.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Parameters come in the order login, user, entity, unlike the segment-group reads, which
        /// take entity before user. They are forwarded to the provider in this order unchanged, so
        /// swapping them at a call site will not raise any error.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.StaffIndiactorsDC[] ILoginSegmentGroupMap.Get_StaffIndicators(string strLogin_ID,  string UserId, string strEntity_ID)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_StaffIndicators(strLogin_ID, UserId, strEntity_ID);
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.StaffIndiactorsDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Mode comes first and the map/unmap selector last. All three strings go to the provider
        /// as given, and the rows become staff-indicator mapping contracts.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.LoginStaffIndicatorMapDC[] ILoginSegmentGroupMap.Get_LoginIDs(string strMode, string LoginID, string MapUnmap)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_LoginIDs(strMode, LoginID , MapUnmap);
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.LoginStaffIndicatorMapDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same flow as Get_MappedSegmentGroups, but it uses the provider's deletion query, with
        /// the four arguments in the same order.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC[] ILoginSegmentGroupMap.Get_MappedSegmentGroups_Deletion(string strLogin_ID, string strEntity_ID, string UserId, string strMode)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_MappedSegmentGroups_Deletion(strLogin_ID, strEntity_ID, UserId, strMode);
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same flow again, this time with the provider's verify query; a result with no rows still
        /// comes back as null, not as an empty array.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC[] ILoginSegmentGroupMap.Get_MappedSegmentGroups_Verify(string strLogin_ID, string strEntity_ID, string UserId, string strMode)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_MappedSegmentGroups_Verify(strLogin_ID, strEntity_ID, UserId, strMode);
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Unlike the mapped variants, there is no mode argument; only login, entity and user reach
        /// the provider.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC[] ILoginSegmentGroupMap.Get_UnMappedSegmentGroups(string strLogin_ID, string strEntity_ID, string UserID)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_UnMappedSegmentGroups(strLogin_ID, strEntity_ID, UserID);
                
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

       

        /// <summary>
        /// There is no filter argument, so the result depends only on the provider's query, and
        /// null again means no rows.
        /// </summary>
        DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC[] ILoginSegmentGroupMap.Get_AllSegments()
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_AllSegments();

                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.CustomerSegmentsDC>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both the enum Mode and the string strMode are passed through. This class does not check
        /// that they agree, or that the array is non-null or non-empty.
        /// </summary>
        bool ILoginSegmentGroupMap.MapUnmap(DataContracts.Static.LoginSegmentGroupMap.MapUnmapMode Mode, DataContracts.Static.LoginSegmentGroupMap.LoginSegmentGroupMapDC[] objloginSegmentGroupMap, string strMode)
        {
            try
            {
                return oDB.DB_MapUnmap(Mode, objloginSegmentGroupMap, strMode);
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its stack trace intact, so callers
                // see the provider's own exception type rather than a FaultException.
                throw;
            }
        }

        /// <summary>
        /// The staff-indicator counterpart of MapUnmap: it forwards the enum, the array and the
        /// mode string unchanged and returns the provider's bool.
        /// </summary>
        bool ILoginSegmentGroupMap.MapUnmap_StfInd(DataContracts.Static.LoginSegmentGroupMap.MapUnmapMode Mode, DataContracts.Static.LoginSegmentGroupMap.LoginStaffIndicatorMapDC[] objStaffIndicatorMap,string strMode)
        {
            try
            {
                return oDB.DB_MapUnmap_StfInd(Mode, objStaffIndicatorMap,strMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rejection calls take only the array, and the provider's bool is returned as it comes.
        /// </summary>
        bool ILoginSegmentGroupMap.RejectSIMapping(DataContracts.Static.LoginSegmentGroupMap.LoginStaffIndicatorMapDC[] objStaffIndicatorMap)
        {
            try
            {
                return oDB.DB_RejectSIMapping(objStaffIndicatorMap);
            }
            catch (Exception)
            {
                throw;
            }
        }

        bool ILoginSegmentGroupMap.RejectSIUnMapping(DataContracts.Static.LoginSegmentGroupMap.LoginStaffIndicatorMapDC[] objStaffIndicatorMap)
        {
            try
            {
                return oDB.DB_RejectSIUnMapping(objStaffIndicatorMap);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method takes segment-group contracts rather than staff-indicator contracts, but
        /// otherwise matches the other reject calls.
        /// </summary>
        bool ILoginSegmentGroupMap.RejectUnmap(DataContracts.Static.LoginSegmentGroupMap.LoginSegmentGroupMapDC[] objloginSegmentGroupMap)
        {
            try
            {
                return oDB.DB_RejectUnmap(objloginSegmentGroupMap);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns whatever string the provider gives back, without change, and lets exceptions
        /// pass through unwrapped.
        /// </summary>
        public string getCreatedBy(string UserId, string LoginId, string GroupName)
        {
            try
            {

                return oDB.DB_Get_CreatedBy(UserId, LoginId,GroupName);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Like getCreatedBy but without a group name, so only the user and login ids reach the
        /// provider.
        /// </summary>
        public string getSIUpdatedBy(string UserId, string LoginId)
        {
            try
            {

                return oDB.DB_Get_SIUpdatedBy(UserId, LoginId);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes a long entity id, unlike the string ids used elsewhere, and returns null when no
        /// rows come back.
        /// </summary>
        public DataContracts.Static.LoginSegmentGroupMap.GetAllUserforChecker[] Get_ALLUsersFor_Checker(long UserEntityId)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_ALLUsersFor_Checker(UserEntityId);
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.GetAllUserforChecker>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same conversion as Get_ALLUsersFor_Checker, but it reads the provider's deletion-tab
        /// query for the same entity id.
        /// </summary>
        public DataContracts.Static.LoginSegmentGroupMap.GetAllUserforChecker[] Get_ALLUsersFor_Checker_DeletionTab(long UserEntityId)
        {
            System.Data.DataTable oDT = null;
            try
            {
                oDT = oDB.DB_Get_ALLUsersFor_Checker_DeletionTab(UserEntityId);
                if (oDT.Rows.Count > 0)
                {
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DataContracts.Static.LoginSegmentGroupMap.GetAllUserforChecker>(oDT).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Despite the DB_ prefix, this is a service-level method; it forwards both arguments to
        /// the provider's DB_RejectVerify and rethrows failures unchanged.
        /// </summary>
        public bool DB_RejectVerify(DataContracts.Static.LoginSegmentGroupMap.LoginSegmentGroupMapDC[] objloginSegmentGroupMap, string strMode)
        {
            try
            {
                return oDB.DB_RejectVerify(objloginSegmentGroupMap, strMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This is the only write method that wraps failures in a FaultException with the innermost
        /// message, so its callers get a fault where the other write methods let the raw exception
        /// through.
        /// </summary>
        public bool Unmap_StfInd_Request(DataContracts.Static.LoginSegmentGroupMap.LoginStaffIndicatorMapDC[] objStaffIndicatorMap, string strMode)
        {
            try
            {
                return oDB.DB_Unmap_StfInd_Request(objStaffIndicatorMap, strMode);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}

/*
 * Implements the WCF access matrix contract by passing each operation to a new DB_UserAccessMatrix
 * and turning the returned DataTable rows into an array of the matching data contract type. Every
 * operation follows the same path: query, check the row count, convert with the ToList extension,
 * then return. An empty result comes back as null, not as an empty array, so clients must test for
 * null. Any exception, including the FaultException from the data layer, is rethrown as a
 * PelroRioServiceException with the DISKFILE log destination.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.UserAccessMatrix.DB_Provider;
using PelroRio.Services.UserAccessMatrix.DataContract;
using PelroRio.Services.UserAccessMatrix.ServiceContract;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UserAccessMatrix.Service
{
    class UserAccessMatrix : IUserAccessMatrix
    {
        /// <summary>
        /// Replaced on every call, so each operation works with its own data-layer instance and its
        /// per-query fields.
        /// </summary>
        private DB_UserAccessMatrix oDB_UserAccessMatrix;
        private Logger oLogger;

        #region IUserAccessMatrix

        /// <summary>
        /// Passes all six filters through unchanged; FlagUserOrGroup and SelectedEntityId must not
        /// be null, and neither may sRole when SelectedEntityId is "0", because the data layer
        /// trims them.
        /// </summary>
        public DC_UserAccessMatrix[] DBUserAccessMatrix(string FlagUserOrGroup, string strSearch, string EntityId, string SelectedEntityId, string LoginID, string sRole)
        {
            DataTable oDataTable = new DataTable();
            try
            {
                oDB_UserAccessMatrix = new DB_UserAccessMatrix();
                oDataTable = oDB_UserAccessMatrix.DBUserAccessMatrix(FlagUserOrGroup, strSearch, EntityId, SelectedEntityId, LoginID, sRole);
                // Zero rows yields null here.
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.ToList<DC_UserAccessMatrix>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns the groups the caller's role may see, scoped to the entity in I_strUser for
        /// callers without an administrative role.
        /// </summary>
        public DC_Group[] DB_Group(string uRole, string I_strUser)
        {
            DataTable oDataTable = new DataTable();
            try 
	        {
                oDB_UserAccessMatrix = new DB_UserAccessMatrix();
                oDataTable = oDB_UserAccessMatrix.DB_Group(uRole,I_strUser);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.ToList<DC_Group>().ToArray();
                }
                else
                {
                    return null;
                }
	        }
	        catch (Exception ex)
	        {
		        throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
	        }
        }

        /// <summary>
        /// Returns the active logins of one group as U_Id and L_Id pairs.
        /// </summary>
        public DC_User[] DB_User(string group)
        {
            DataTable oDataTable = new DataTable();
            try
            {
                oDB_UserAccessMatrix = new DB_UserAccessMatrix();
                oDataTable = oDB_UserAccessMatrix.DB_User(group);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.ToList<DC_User>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Forwards the raw text, which the data layer wraps as a contains pattern over menu
        /// groups.
        /// </summary>
        public DC_GetGroup[] DB_GetGroup(string MenuGroup)
        {
            DataTable oDataTable = new DataTable();
            try
            {
                oDB_UserAccessMatrix = new DB_UserAccessMatrix();
                oDataTable = oDB_UserAccessMatrix.DB_GetGroup(MenuGroup);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.ToList<DC_GetGroup>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }


        /// <summary>
        /// Forwards the raw text as a contains search over login ids; null text matches every login
        /// id that is not null.
        /// </summary>
        public DC_GetUserNames[] DB_GetUserNames(string UserName)
        {
            DataTable oDataTable = new DataTable();
            try
            {
                oDB_UserAccessMatrix = new DB_UserAccessMatrix();
                oDataTable = oDB_UserAccessMatrix.DB_GetUserNames(UserName);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.ToList<DC_GetUserNames>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        #endregion
    }
}

/*
 * Implements IUserStatusReport by passing each call to a new DB_UserStatusReport and converting
 * the returned DataTable into an array of the matching data contract with the ToList extension.
 * Any failure is wrapped in PelroRioServiceException with LogDestination.DISKFILE. Database errors
 * have already been turned into FaultException by the DB layer, so they arrive here inside that
 * wrapper.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.UserStatusReport.DB_Provider;
using PelroRio.Services.UserStatusReport.DataContract;
using PelroRio.Services.UserStatusReport.ServiceContract;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UserStatusReport.Service
{
    class UserStatusReport : IUserStatusReport
    {
        /// <summary>
        /// Replaced with a new instance on every call, so each request gets its own query builder
        /// and connection fields.
        /// </summary>
        DB_UserStatusReport oDBUserStatusReport;
        Logger oLogger = null;

        #region Get User ID Status Datas
        public DCGetUserIDStatusData[] DB_GetUserIDStatusData()
        {
            DataTable dt_userDetails = new DataTable();
            try
            {
                oDBUserStatusReport = new DB_UserStatusReport();
                // The status rows convert to DCGetUserIDStatusData because their column aliases
                // match its property names.
                return oDBUserStatusReport.DB_GetUserIDStatusData().ToList<DCGetUserIDStatusData>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
        }

        #endregion

        #region Get User Status Report Datas
        public DCGetUserStatusReportData[] DB_Get_UserStatus_ReportData(string FlagUserOrGroup, string FlagCheckListChecked,
            string strSearch, string I_EntityId, string I_UserStatus, string SelectedEntityID, string LoginId,string sRole)
        {
            DataTable dt_UserStatusReportDetails = new DataTable();
            try
            {
                oDBUserStatusReport = new DB_UserStatusReport();
                // Arguments are passed on unchanged and in the same order; all filtering and SQL
                // building happen in the DB layer.
                return oDBUserStatusReport.DB_Get_UserStatus_ReportData(FlagUserOrGroup, FlagCheckListChecked,
            strSearch, I_EntityId, I_UserStatus, SelectedEntityID, LoginId, sRole).ToList<DCGetUserStatusReportData>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
        }

        public DCGetGroup[] DB_GetGroup(string GroupName)
        {
            DataTable dgGroup = new DataTable();
            try
            {
                oDBUserStatusReport = new DB_UserStatusReport();
                // Each matching login produces one UId item, so the same group can appear more
                // than once.
                return oDBUserStatusReport.DB_GetGroup(GroupName).ToList<DCGetGroup>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
        }

        public DCGetUserNames[] DB_GetUserNames(string UserName)
        {
            DataTable dtUserName = new DataTable();
            try
            {
                oDBUserStatusReport = new DB_UserStatusReport();
                // Returns one item per matching login id, built from the LId column.
                return oDBUserStatusReport.DB_GetUserNames(UserName).ToList<DCGetUserNames>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
        }
        #endregion
    }
}

/*
 * Runs user audit report queries as service operations. Each method hands its arguments, or fields
 * of a request object, to one data-access provider held in a field. It converts the rows that come
 * back into arrays of data-contract objects and turns any failure into an exception for the
 * caller. The constructor creates the provider and most methods share it, but
 * GetGroupAdminReportData builds its own and clears the field when done. Errors take three forms:
 * a WCF FaultException with the innermost message, the library's service exception wrapper, or a
 * plain Exception with a prefixed message.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.SVCLib;
using PelroRio.NDLib;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.LSSReportUserAudit.DBProvider;
using PelroRio.Services.LSSReportUserAudit.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.LSSReportUserAudit.Service
{
    /// <summary>
    /// Implements the ILSSReportUserAudit contract. Besides the provider field, an instance keeps
    /// no state between calls.
    /// </summary>
    public class LSSReportUserAudit : ILSSReportUserAudit
    {
        /// <summary>
        /// The data-access provider used by the operations. It is null until the constructor runs,
        /// and GetGroupAdminReportData sets it back to null when it finishes.
        /// </summary>
        private DBLSSReportUserAudit oDBLSSReportUserAudit = null;
        public LSSReportUserAudit()
        {
            // The field initializer has just set null, so this check always passes during
            // construction and each instance gets its own provider.
            if (oDBLSSReportUserAudit == null)
            {
                oDBLSSReportUserAudit = new DBLSSReportUserAudit();
            }
        }
        #region User Audit Reports

        /// <summary>
        /// Get the User Audit data
        /// </summary>
        /// <param name="FlagView"></param>
        /// <param name="strFilterData"></param>
        /// <param name="EntityID"></param>
        /// <param name="sRole"></param>
        /// <param name="LoginId"></param>
        /// <param name="MappedEntityCSVList"></param>
        /// <param name="SelectedEntity"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="strUseMakerCheckerForOverridingLoginStatus"></param>
        /// <param name="strUseMakerCheckerForUserDeletion"></param>
        /// <returns DCGetUserAuditData[]></returns>
        public DCGetUserAuditData[] GetUserAuditData(string FlagView, string strFilterData, int EntityID, string sRole, string LoginId, string MappedEntityCSVList, string SelectedEntity, DateTime FromDate, DateTime ToDate, string strUseMakerCheckerForOverridingLoginStatus, string strUseMakerCheckerForUserDeletion)
        {
            try
            {
                // Passes all eleven filter arguments in their declared order. The two
                // maker-checker strings go through as text and are not read here. There is no null
                // or zero-row check, so the caller gets whatever array the conversion produces.
                return oDBLSSReportUserAudit.DB_GetUserAuditData(FlagView, strFilterData, EntityID, sRole, LoginId, MappedEntityCSVList, SelectedEntity, FromDate, ToDate, strUseMakerCheckerForOverridingLoginStatus, strUseMakerCheckerForUserDeletion).ToList<DCGetUserAuditData>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost cause, so the client
                // sees only that message. For example, a database error wrapped twice reaches the
                // caller as its own text. The stack trace is not sent in the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Get the Applidation Access Audit data
        /// </summary>
        /// <param name="FlagView"></param>
        /// <param name="strFilterData"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="sRole"></param>
        /// <param name="LoginId"></param>
        /// <param name="InlineOrSP"></param>
        /// <returns DCGetApplicationAccessAudit[]></returns>
        public DCGetApplicationAccessAudit[] GetApplicationAccessAudit(string FlagView, string strFilterData, string SelectedEntityID, string sRole, string LoginId, string InlineOrSP)
        {
            DataTable dt = null;
            try
            {
                dt = oDBLSSReportUserAudit.DB_GetApplicationAccessAudit(FlagView, strFilterData, SelectedEntityID, sRole, LoginId, InlineOrSP);
                // A null table and a table with zero rows both return null instead of an empty
                // array, so callers of this operation must check for null.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<DCGetApplicationAccessAudit>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Same fault translation as GetUserAuditData: the innermost exception's message
                // becomes the FaultException text.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Get Group Admin Report Data
        /// </summary>
        /// <param name="LoginId"></param>
        /// <param name="LoginUserRole"></param>
        /// <param name="HomeEntityID"></param>
        /// <param name="MappedEntityCSVList"></param>
        /// <param name="SelectedEntity"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns DCGetGroupAdminReportData[]></returns>
        public DCGetGroupAdminReportData[] GetGroupAdminReportData(string LoginId, string LoginUserRole, int HomeEntityID, string MappedEntityCSVList, string SelectedEntity, DateTime fromdate, DateTime todate)
        {
            DataTable dt = new DataTable();
            // Creates a fresh provider for this call and overwrites the shared field. This
            // operation therefore works no matter what state the constructor or earlier calls left
            // behind.
            oDBLSSReportUserAudit = new DBLSSReportUserAudit();

            try
            {
                return oDBLSSReportUserAudit.DBGetGroupAdminReportData(LoginId, LoginUserRole, HomeEntityID, MappedEntityCSVList, SelectedEntity, fromdate, todate).ToList<DCGetGroupAdminReportData>().ToArray();
            }
            catch (Exception ex)
            {
                // Unlike the FaultException paths, the whole exception goes to the service
                // exception type together with the DISKFILE log destination.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                // Runs after the return value is computed, on success and on failure. Either way
                // it leaves the field null on this instance.
                oDBLSSReportUserAudit = null;
            }
        }

        /// <summary>
        /// Get the User ID data
        /// </summary>
        /// <param name="FlagActive"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="HomeEntityName"></param>
        /// <param name="LoginID"></param>
        /// <param name="EntityID"></param>
        /// <returns DCLSSReportUserIDList[]></returns>
        public DCLSSReportUserIDList[] GetUserIdReport(string FlagActive, string SelectedEntityID, string HomeEntityName, string LoginID, string EntityID)
        {
            DataTable dt = null;

            try
            {
                dt = new DataTable("UserID");

                // The table built just above is replaced by the provider's result. EntityID is a
                // string here, while GetUserAuditData takes an int.
                dt = oDBLSSReportUserAudit.DBGetUserIdReport(FlagActive, SelectedEntityID, HomeEntityName, LoginID, EntityID);
                // Uses the same null-or-empty rule as GetApplicationAccessAudit: no table or zero
                // rows gives null to the caller.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<DCLSSReportUserIDList>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The new message appends the inner exception's text. When there is no inner
                // exception, the concatenation adds nothing after the prefix, and the caught
                // exception is not attached as InnerException.
                throw new Exception("Error in GetUserIdReport : " + ex.InnerException);
            }
            finally
            {
                dt = null;
            }


        }

        /// <summary>
        /// Get the application access view data
        /// </summary>
        /// <param name="FlagView"></param>
        /// <param name="strFilterData"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="sRole"></param>
        /// <param name="LoginId"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <param name="CSVSelectedEntities"></param>
        /// <returns DCGetApplicationAccessViewData[]></returns>
        public DCGetApplicationAccessViewData[] GetApplicationAccessViewData(string FlagView, string strFilterData, string SelectedEntityID, string sRole, string LoginId, string fromdate, string todate, string CSVSelectedEntities)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable("ApplicationAccessViewData");
                // The from and to dates arrive as strings and are forwarded without parsing. The
                // comma-separated list of selected entities is passed as is.
                dt = oDBLSSReportUserAudit.DBGetApplicationAccessViewData(FlagView, strFilterData, SelectedEntityID, sRole, LoginId, fromdate, todate, CSVSelectedEntities);
                if (dt != null)
                {
                    // A missing table or a table with zero rows returns null, as in the other
                    // DataTable-based operations.
                    if (dt.Rows.Count > 0)
                        return dt.ToList<DCGetApplicationAccessViewData>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Same prefixed-message pattern as GetUserIdReport: only the inner exception's
                // text follows the operation name.
                throw new Exception("Error in GetApplicationAccessViewData : " + ex.InnerException);
            }
            finally
            {
                dt = null;
            }

        }

        /// <summary>
        /// Get the application access view data
        /// </summary>
        /// <param name="userAuditReq"></param>
        /// <param name="FlagView"></param>
        /// <param name="strFilterData"></param>
        /// <returns DCGetApplicationAccessViewData[]></returns>
        public DCGetApplicationAccessViewData[] Get_ApplicationAccessViewData(UserAuditReportRequest userAuditReq, string FlagView, string strFilterData)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable("ApplicationAccessViewData");
                // Reads the selected entity, role, user ID and home entity ID from the request, in
                // that order. A null userAuditReq throws inside the try, so the catch wraps that
                // failure too. No zero-row check is made here.
                return oDBLSSReportUserAudit.DB_GetApplicationAccessViewData(FlagView, strFilterData, userAuditReq.SelectedEntityID, userAuditReq.LoggedInUserRole, userAuditReq.LoggedInUserID, userAuditReq.LoggedInUserHomeEntityID)
                    .ToList<DCGetApplicationAccessViewData>().ToArray();
            }
            catch (Exception ex)
            {
                // The request-based operations all wrap failures in the library's service
                // exception without naming a log destination.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dt = null;
            }
        }

        /// <summary>
        /// Get the User ID data
        /// </summary>
        /// <param name="userIDReq"></param>
        /// <param name="GroupOrUserName">if user/group name is present in Filter data then it will have value else blank value will be passed</param>
        /// <param name="FlagUserOrGroup"></param>
        /// <returns DCLSSReportUserIDList[]></returns>
        public DCLSSReportUserIDList[] Get_UserIdReport(UserAuditReportRequest userIDReq, string GroupOrUserName, string FlagUserOrGroup)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = new DataTable("UserID");
                // The provider gets the request's active flag, selected entity, home entity, user
                // ID and role. Then come the optional name, blank when the filter has none, and
                // the user-or-group flag. Unlike GetUserIdReport, the result is returned without a
                // null or empty check.
                return oDBLSSReportUserAudit.DB_GetUserIdReport(userIDReq.FlagActive, userIDReq.SelectedEntityID, userIDReq.LoggedInUserHomeEntityID, userIDReq.LoggedInUserID, userIDReq.LoggedInUserRole , GroupOrUserName, FlagUserOrGroup).ToList<DCLSSReportUserIDList>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dt = null;
            }
        }
        /// <summary>
        /// All filters travel as one XML string, and this method never reads or checks it before
        /// passing it on.
        /// </summary>
        public DCGetApplicationAccessAudit[] Get_ApplicationAccessAudit(string xmlParam)
        {
            DataTable dt = new DataTable();
            try
            {
                // The rows are converted straight to DCGetApplicationAccessAudit. This is the same
                // contract type the older GetApplicationAccessAudit returns, so both report paths
                // give the same row shape.
                return oDBLSSReportUserAudit.DB_GetApplicationAccessAuditReport(xmlParam).ToList<DCGetApplicationAccessAudit>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes a single XML parameter string, as Get_ApplicationAccessAudit does. Its result uses
        /// the DCGetUserAuditData contract shared with GetUserAuditData.
        /// </summary>
        public DCGetUserAuditData[] Get_UserAuditTrail(string xmlParam)
        {
            DataTable dt = new DataTable();
            try
            {
                return oDBLSSReportUserAudit.DB_GetUserAuditTrail(xmlParam).ToList<DCGetUserAuditData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes an XML parameter string and returns the same contract type as
        /// GetGroupAdminReportData. It uses the shared provider field instead of creating its own.
        /// </summary>
        public DCGetGroupAdminReportData[] Get_GroupAdminReport(string xmlParam)
        {
            DataTable dt = new DataTable();
            try
            {
                return oDBLSSReportUserAudit.DB_GetGroupAdminReport(xmlParam).ToList<DCGetGroupAdminReportData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes a comma-separated list of entity IDs and dates as strings, all forwarded unparsed
        /// to the provider.
        /// </summary>
        public DCUserAuditReportData[] Get_UserAuditReportData(string csvEntityIds, string strFromDate, string strToDate)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable("UserAuditReportData");
                return oDBLSSReportUserAudit.DB_GetUserAuditReportData(csvEntityIds, strFromDate, strToDate).ToList<DCUserAuditReportData>().ToArray();
            }
            catch (Exception e)
            {
                // Wrapped in the same way as the other request-based operations. There is no
                // finally block, and the result is returned without checking for null or zero
                // rows.
                throw new PelroRioServiceException(e);
            }
        }
        #endregion
    }
}

/*
 * Serves the data behind login, audit and application-profile reports. Each data method creates a
 * new reports data provider for the call and passes request fields to it to get a DataTable. It
 * turns every non-null row into a contract object by column name and returns the array inside a
 * response flagged as successful. No state is kept between calls, so operations can be called in
 * any order. Failures inside these methods are wrapped in PelroRioServiceException and rethrown,
 * never returned as an unsuccessful response. The remaining methods return configuration values or
 * fixed answers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContract.LSS.Reports;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.LSS.Reports
{
    public class LSSReportsService : ILSSReportsService
    {
        /// <summary>
        /// Sets nothing; every method obtains its provider or configuration reader on each call.
        /// </summary>
        public LSSReportsService()
        {
        }

        /// <summary>
        /// Answers with a fixed false, reading neither configuration nor any request data.
        /// </summary>
        public bool ShowWatermarkOnPDFReport()
        {
            return false;
        }

        /// <summary>
        /// Returns one entry per profile row, with application name, group name and application ID.
        /// If the provider returns no table, the result is an empty array that is still flagged
        /// successful.
        /// </summary>
        public ApplicationProfileByGroupResponse GetApplicationProfileData(ApplicationProfileRequest ApplicationProfileRequest)
        {
            ApplicationProfileByGroupResponse clsAppProfileRes;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtApplicationProfile = null;
                List<ApplicationProfileByGroup> objApplicationProfileList = new List<ApplicationProfileByGroup>();
                // The request fields are passed by position, so their order must match the
                // provider's parameter list.
                dtApplicationProfile = objProvider.DB_Get_ApplicationProfile(ApplicationProfileRequest.LoginID, ApplicationProfileRequest.EntityId, ApplicationProfileRequest.Role, ApplicationProfileRequest.MappedEntityCSVList, ApplicationProfileRequest.LoginGroupID, ApplicationProfileRequest.CSVSelectedEntities);

                // A null table is skipped here rather than treated as an error, which leaves the
                // list empty.
                if (dtApplicationProfile is object)
                {
                    foreach (DataRow dr in dtApplicationProfile.Rows)
                    {
                        if (dr is object)
                        {
                            ApplicationProfileByGroup objApplicationProfile = new ApplicationProfileByGroup();
                            // Columns are looked up by the names the query returns, spaces
                            // included, so these strings must follow any change to the query's
                            // column aliases.
                            objApplicationProfile.ApplicationName = Conversions.ToString(dr.GetRecordValue("Application Name"));
                            objApplicationProfile.GroupName = Conversions.ToString(dr.GetRecordValue("Group Name"));
                            objApplicationProfile.ApplicationID = Conversions.ToString(dr.GetRecordValue("Application ID"));
                            objApplicationProfileList.Add(objApplicationProfile);
                        }
                    }
                }

                // The true flag marks success. This line is reached only when no exception
                // occurred, because the catch always rethrows.
                clsAppProfileRes = new ApplicationProfileByGroupResponse() { ListData = objApplicationProfileList.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {
                // Any failure, from the provider or from a conversion, leaves the method as
                // PelroRioServiceException. The response variable is therefore returned only after
                // it has been assigned.
                throw new PelroRioServiceException(ex);
            }
           
            return clsAppProfileRes;
        }

        /// <summary>
        /// Follows the same flow as GetApplicationProfileData, but uses the per-login profile query
        /// and maps application name, login name and group ID.
        /// </summary>
        public ApplicationProfileByLoginResponse GetApplicationProfileName(ApplicationProfileRequest AppProfileName)
        {
            ApplicationProfileByLoginResponse objApplicationProfileResponse;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtApplicationProfile = null;
                List<ApplicationProfileByLogin> objApplicationProfileList = new List<ApplicationProfileByLogin>();
                dtApplicationProfile = objProvider.DB_Get_ApplicationProfileName(AppProfileName.LoginID, AppProfileName.EntityId, AppProfileName.Role, AppProfileName.MappedEntityCSVList, AppProfileName.LoginGroupID, AppProfileName.CSVSelectedEntities);

                if (dtApplicationProfile is object)
                {
                    foreach (DataRow dr in dtApplicationProfile.Rows)
                    {
                        if (dr is object)
                        {
                            ApplicationProfileByLogin objApplicationProfile = new ApplicationProfileByLogin();
                            objApplicationProfile.ApplicationName = Conversions.ToString(dr.GetRecordValue("Application Name"));
                            objApplicationProfile.LoginName = Conversions.ToString(dr.GetRecordValue("Login Name"));
                            objApplicationProfile.GroupID = Conversions.ToString(dr.GetRecordValue("GroupID"));
                            objApplicationProfileList.Add(objApplicationProfile);
                        }
                    }
                }

                objApplicationProfileResponse = new ApplicationProfileByLoginResponse() { ListData = objApplicationProfileList.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {
                throw new PelroRioServiceException(ex);
            }
            
            return objApplicationProfileResponse;
        }

        /// <summary>
        /// Builds an AuditReport per row for the request's mode and date range. Only the login and
        /// logout modes also fill LoginName.
        /// </summary>
        public AuditReportResponse GetAuditReportData(AuditReportRequest AuditReport)
        {
            AuditReportResponse objAuditReportResponse;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtAuditReport = null;
                List<AuditReport> objAuditReport = new List<AuditReport>();
                // ReportMode is handed to the provider along with the dates, so the mode decides
                // which audit rows come back. Below, it also decides whether LoginName is read.
                dtAuditReport = objProvider.DB_Get_Audit_Report_Data(AuditReport.ReportMode, AuditReport.FromDate, AuditReport.ToDate, AuditReport.EntityID, AuditReport.Role, AuditReport.LoginID, AuditReport.MappedEntityCSVList, AuditReport.LoginGroupID, AuditReport.CSVSelectedEntities);

                if (dtAuditReport is object)
                {
                    foreach (DataRow dr in dtAuditReport.Rows)
                    {
                        if (dr is object)
                        {
                            AuditReport objAudit = new AuditReport();
                            objAudit.ID = Conversions.ToInteger(dr.GetRecordValue("ID"));
                            objAudit.User = Conversions.ToString(dr.GetRecordValue("User"));
                            // The value is converted to a date, formatted to a string with whole
                            // seconds and converted back. A time of 14:07:09.250 becomes "02:07:09
                            // PM" text and returns as 14:07:09, so sub-second precision is
                            // dropped. Parsing the text back relies on the current culture reading
                            // that pattern.
                            objAudit.CreatedAt = Conversions.ToDate(Strings.Format(Conversions.ToDate(dr.GetRecordValue("CreatedAt")), "dd-MMM-yyyy hh:mm:ss tt"));
                            objAudit.ObjectName = Conversions.ToString(dr.GetRecordValue("ObjectName"));
                            objAudit.KeyValue = Conversions.ToString(dr.GetRecordValue("KeyValue"));
                            // SessionTime is checked for DBNull through the row indexer and
                            // converted only when present, so rows without a session time keep the
                            // field's default. CreatedAt gets no such check.
                            if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(dr["SessionTime"])))
                                objAudit.SessionTime = Conversions.ToDate(Strings.Format(Conversions.ToDate(dr.GetRecordValue("SessionTime")), "dd-MMM-yyyy hh:mm:ss tt"));
                            objAudit.SessionIP = Conversions.ToString(dr.GetRecordValue("SessionIP"));
                            objAudit.SessionOS = Conversions.ToString(dr.GetRecordValue("SessionOS"));
                            objAudit.DatabaseType = Conversions.ToString(dr.GetRecordValue("DatabaseType"));
                            objAudit.AppMode = Conversions.ToString(dr.GetRecordValue("AppMode"));
                            objAudit.AppPath = Conversions.ToString(dr.GetRecordValue("AppPath"));
                            objAudit.GroupID = Conversions.ToString(dr.GetRecordValue("GroupID"));

                            // For other modes, LoginName stays unset and the column is not read.
                            // The non-short-circuit | evaluates both comparisons and gives the
                            // same result as ||.
                            if ((AuditReport.ReportMode == ReportMode.AuditLogin) | (AuditReport.ReportMode == ReportMode.AuditLogout))
                                objAudit.LoginName = Conversions.ToString(dr.GetRecordValue("LoginName"));
                            objAuditReport.Add(objAudit);
                        }
                    }
                }

                objAuditReportResponse = new AuditReportResponse() { ListData = objAuditReport.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {
                throw new PelroRioServiceException(ex);
            }

            
            return objAuditReportResponse;
        }

        /// <summary>
        /// Reads the configured data folder path from the INI reader's shared instance. The call
        /// sits outside any try block, so exceptions here reach the caller without being wrapped.
        /// </summary>
        public string GetLogFilePath()
        {
            return Conversions.ToString(PELRORIO_INI_READER.Instance().FINIQDATFOLDERPATH);
        }

        /// <summary>
        /// Uses the login reports provider rather than the audit reports provider, and passes its
        /// string result through unchanged.
        /// </summary>
        public string GetBusinessDate(double EntityID)
        {      
            try
            {
                PelroRioLoginReportsDataProvider objLog = new PelroRioLoginReportsDataProvider();
                return objLog.DB_GetBusinessDate(EntityID);
            }
            catch (Exception ex) 
            { 
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same pattern as GetBusinessDate, with the date coming from the login reports provider's
        /// global server date query.
        /// </summary>
        public string GetGlobalServerDate()
        {
            try
            {
                PelroRioLoginReportsDataProvider objLog = new PelroRioLoginReportsDataProvider();
                return objLog.DB_GetGlobalServerDate();
            }
            catch (Exception ex) 
            { 
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns the INI file path from the same shared reader that GetLogFilePath uses, again
        /// without wrapping exceptions.
        /// </summary>
        public string FINIQINIPATH()
        {
            return PELRORIO_INI_READER.Instance().FINIQINIPATH;
        }

        /// <summary>
        /// Returns a fixed folder name rather than a configured path, unlike GetLogFilePath, which
        /// reads its path from the INI reader.
        /// </summary>
        public string LSSReportExportToExcelPath()
        {
            return "DAT";
        }

        /// <summary>
        /// Takes an AuditReportRequest, but only the login, entity, role, group and entity-list
        /// fields reach the provider. ReportMode and the date range have no effect on this result.
        /// </summary>
        public LoginProfileResponse GetLoginProfileData(AuditReportRequest LoginProfile)
        {
            LoginProfileResponse objLoginProfileResponse;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtLoginProfile = null;
                List<LoginProfile> objLoginProfile = new List<LoginProfile>();
                dtLoginProfile = objProvider.DB_Get_LoginProfile(LoginProfile.LoginID, LoginProfile.EntityID, LoginProfile.Role, LoginProfile.MappedEntityCSVList, LoginProfile.LoginGroupID, LoginProfile.CSVSelectedEntities);

                if (dtLoginProfile is object)
                {
                    foreach (DataRow dr in dtLoginProfile.Rows)
                    {
                        if (dr is object)
                        {
                            LoginProfile objLogin = new LoginProfile();
                            objLogin.GroupName = Conversions.ToString(dr.GetRecordValue("Group Name"));
                            objLogin.UserID = Conversions.ToString(dr.GetRecordValue("User Id"));
                            objLogin.UserName = Conversions.ToString(dr.GetRecordValue("User Name"));
                            objLoginProfile.Add(objLogin);
                        }
                    }
                }

                objLoginProfileResponse = new LoginProfileResponse() { ListData = objLoginProfile.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {              
                throw new PelroRioServiceException(ex);            
            }
            return objLoginProfileResponse;
        }

        /// <summary>
        /// Fetches audit rows for a mode and date range. Each row becomes an AuditReport nested
        /// inside an AuditStatsReportData, with the login name and group ID kept on the outer
        /// object.
        /// </summary>
        public AuditStatsReportDataResponse GetAuditStatsReportData(LSSReportReq AuditStatsData)
        {
            AuditStatsReportDataResponse objAuditReportResponse;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtAuditReport = null;
                List<AuditStatsReportData> objAuditStatsReportData = new List<AuditStatsReportData>();
                // LSSReportReq uses different field names. LoggedInUserHomeEntityID fills the
                // entity slot, LoggedInUserMappedEntitiesCSV the mapped-entity list and
                // SelectedEntityID the selected-entities slot.
                dtAuditReport = objProvider.DB_Get_AuditStatsReportData(AuditStatsData.ReportMode, AuditStatsData.FromDate, AuditStatsData.ToDate, AuditStatsData.LoggedInUserHomeEntityID, AuditStatsData.LoggedInUserRole, AuditStatsData.LoggedInUserID, AuditStatsData.LoggedInUserMappedEntitiesCSV, AuditStatsData.LoggedInUserGroup, AuditStatsData.SelectedEntityID);

                if (dtAuditReport is object)
                {
                    foreach (DataRow dr in dtAuditReport.Rows)
                    {
                        if (dr is object)
                        {
                            AuditReport objAudit = new AuditReport();
                            AuditStatsReportData objAuditStats;
                            objAudit.ID = Conversions.ToInteger(dr.GetRecordValue("ID"));
                            objAudit.User = Conversions.ToString(dr.GetRecordValue("User"));
                            // Uses the same format-and-parse round trip as in GetAuditReportData,
                            // so fractional seconds are dropped here too.
                            objAudit.CreatedAt = Conversions.ToDate(Strings.Format(Conversions.ToDate(dr.GetRecordValue("CreatedAt")), "dd-MMM-yyyy hh:mm:ss tt"));
                            objAudit.ObjectName = Conversions.ToString(dr.GetRecordValue("ObjectName"));
                            objAudit.KeyValue = Conversions.ToString(dr.GetRecordValue("KeyValue"));
                            if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(dr["SessionTime"])))
                                objAudit.SessionTime = Conversions.ToDate(Strings.Format(Conversions.ToDate(dr.GetRecordValue("SessionTime")), "dd-MMM-yyyy hh:mm:ss tt"));
                            objAudit.SessionIP = Conversions.ToString(dr.GetRecordValue("SessionIP"));
                            objAudit.SessionOS = Conversions.ToString(dr.GetRecordValue("SessionOS"));
                            objAudit.DatabaseType = Conversions.ToString(dr.GetRecordValue("DatabaseType"));
                            objAudit.AppMode = Conversions.ToString(dr.GetRecordValue("AppMode"));
                            objAudit.AppPath = Conversions.ToString(dr.GetRecordValue("AppPath"));
                            // The nested AuditReport's GroupID and LoginName are never set.
                            // Consumers must read both from the outer AuditStatsReportData.
                            objAuditStats = new AuditStatsReportData();
                            objAuditStats.AuditReport = objAudit;
                            // Unlike GetAuditReportData, LoginName is read for every report mode,
                            // so the stats query must return that column whatever the mode.
                            objAuditStats.LoginName = Conversions.ToString(dr.GetRecordValue("LoginName"));
                            objAuditStats.GroupID = Conversions.ToString(dr.GetRecordValue("GroupID"));
                            objAuditStatsReportData.Add(objAuditStats);
                        }
                    }
                }

                objAuditReportResponse = new AuditStatsReportDataResponse() { ListData = objAuditStatsReportData.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {                
                throw new PelroRioServiceException(ex);
            }
            
            return objAuditReportResponse;
        }

        /// <summary>
        /// Reuses the stats response type for per-user application profiles. Only ApplicationName,
        /// LoginName and GroupID are filled, and the nested AuditReport stays unset.
        /// </summary>
        public AuditStatsReportDataResponse Get_ApplicationProfileUser(LSSReportReq lssReportReq)
        {
            AuditStatsReportDataResponse objApplicationProfileResponse;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtApplicationProfile = null;
                List<AuditStatsReportData> objApplicationProfileList = new List<AuditStatsReportData>();
                // This provider call takes the home entity first, then user ID, role, selected
                // entity and group. That order differs from the profile methods above, so swapping
                // arguments would not be caught when they share a type.
                dtApplicationProfile = objProvider.DB_GetApplicationProfileUser(lssReportReq.LoggedInUserHomeEntityID, lssReportReq.LoggedInUserID, lssReportReq.LoggedInUserRole, lssReportReq.SelectedEntityID, lssReportReq.LoggedInUserGroup);

                if (dtApplicationProfile is object)
                {
                    foreach (DataRow dr in dtApplicationProfile.Rows)
                    {
                        if (dr is object)
                        {
                            AuditStatsReportData objApplicationProfile = new AuditStatsReportData();
                            objApplicationProfile.ApplicationName = Conversions.ToString(dr.GetRecordValue("Application Name"));
                            objApplicationProfile.LoginName = Conversions.ToString(dr.GetRecordValue("Login Name"));
                            objApplicationProfile.GroupID = Conversions.ToString(dr.GetRecordValue("GroupID"));
                            objApplicationProfileList.Add(objApplicationProfile);
                        }
                    }
                }

                objApplicationProfileResponse = new AuditStatsReportDataResponse() { ListData = objApplicationProfileList.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {
                throw new PelroRioServiceException(ex);
            }
            
            return objApplicationProfileResponse;
        }

        /// <summary>
        /// Gives the same result shape as GetApplicationProfileData, built from LSSReportReq
        /// fields. Only two columns are read, so ApplicationID stays unset on every entry.
        /// </summary>
        public ApplicationProfileByGroupResponse Get_ApplicationProfileGroup(LSSReportReq lssReportReq)
        {
            ApplicationProfileByGroupResponse objApplicationProfileResponse;
            try
            {
                FinIQLSSAuditReportsDataProvider objProvider = new FinIQLSSAuditReportsDataProvider();
                DataTable dtApplicationProfile = null;
                List<ApplicationProfileByGroup> objApplicationProfileList = new List<ApplicationProfileByGroup>();
                // Takes its arguments in the same order as DB_GetApplicationProfileUser: home
                // entity, user ID, role, selected entity, then group.
                dtApplicationProfile = objProvider.DB_GetApplicationProfileGroup(lssReportReq.LoggedInUserHomeEntityID, lssReportReq.LoggedInUserID, lssReportReq.LoggedInUserRole, lssReportReq.SelectedEntityID, lssReportReq.LoggedInUserGroup);

                if (dtApplicationProfile is object)
                {
                    foreach (DataRow dr in dtApplicationProfile.Rows)
                    {
                        if (dr is object)
                        {
                            ApplicationProfileByGroup objApplicationProfile = new ApplicationProfileByGroup();
                            objApplicationProfile.ApplicationName = Conversions.ToString(dr.GetRecordValue("Application Name"));
                            objApplicationProfile.GroupName = Conversions.ToString(dr.GetRecordValue("Group Name"));
                            objApplicationProfileList.Add(objApplicationProfile);
                        }
                    }
                }

                objApplicationProfileResponse = new ApplicationProfileByGroupResponse() { ListData = objApplicationProfileList.ToArray(), CommonReportResp = new CommonReportResponse(true, "") };
            }
            catch (Exception ex) 
            {
                throw new PelroRioServiceException(ex);
            }
            
            return objApplicationProfileResponse;
        }
    }
}

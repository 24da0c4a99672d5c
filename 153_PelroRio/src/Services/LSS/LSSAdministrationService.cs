/*
 * Serves the administration side of LSS: it grants and revokes application access, lists
 * applications granted to a group or user, updates, looks up and deletes login records, and
 * records launched processes. Each public method creates its own PELRORIO_LSS_DB or uses the
 * static LSSCommonDB, makes one or a few database calls, and turns the result into a DTO or a
 * PelroRioCommonResponse. No state is held between calls apart from the LSS_PARAM singleton read
 * by UpdateUsers. The private mappers copy data between DataRows, DTOs and business objects in
 * both directions. Any exception from a public method is rethrown wrapped in a
 * PelroRioServiceException that logs to a disk file.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;


using PelroRio.DataContracts.LSS;
using PelroRio.Services.CommonModules;
using PelroRio.DataContracts.Common;

namespace PelroRio.Services.LSS
{
    public partial class LSSAdministrationService : ILSSAdministrationService
    {
        /// <summary>
        /// Grants or revokes access to the selected applications, but only through the
        /// maker-checker path. Without maker-checker the request is refused and never reaches the
        /// database.
        /// </summary>
        private PelroRioCommonResponse ProcessApplicationAccessRequest(PelroRioApplicationAccessProcessingRequest Request, PelroRioAuditRequest AuditRequest)
        {
            PelroRioCommonResponse resp = new PelroRioCommonResponse(); ;

            PELRORIO_LSS_DB dbLibObj = default(PELRORIO_LSS_DB);

            dbLibObj = new PELRORIO_LSS_DB();

            if (Request.MakerCheckerEnabled)
            {
                // ResponseMessage is passed by ref so the database layer's own text reaches the
                // caller on both success and failure. Only the boolean result decides the Status.
                if (dbLibObj.ProcessApplicationAccessByMakerAndChecker(Request.SelectedApplicationIDs, Request.ApplicationAccessGroupId, Request.ApplicationAccessUserID, Request.ApplicationAccessBy, Request.AppAccessFilter, AuditRequest.AuditActionBy, AuditRequest.AuditUserRole, AuditRequest.AuditUserHomeEntityID, AuditRequest.ClientIP, ref resp.ResponseMessage))
                {
                    resp.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    resp.Status = PelroRioProcessStatus.Failed;
                }
            }
            else
            {
                // Refuses the request with a fixed message, since the non maker-checker route is
                // not offered.
                resp.Status = PelroRioProcessStatus.Failed;
                resp.ResponseMessage = "Non maker-checker way of granting/revoking application access is not supported by this version of PelroRio LSS!";
            }

            dbLibObj = null;

            return resp;
        }


        /// <summary>
        /// Builds an application DTO from one registration row, converting each column with the VB
        /// Conversions helpers. A value that cannot be converted to the target type, such as text
        /// in App_Menu_Order, throws, and the public callers wrap that error.
        /// </summary>
        private PelroRioApplicationInfoDTO GetapplicationInfoDTOFromDataRow(DataRow dr)
        {
            PelroRioApplicationInfoDTO retVal = new PelroRioApplicationInfoDTO {AllowAppAccess=Conversions.ToBoolean(DataExtendedMethods.GetRecordValue(dr,"Allow_App_Access")),AppDNETVersion = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_DNETVersion")),AppExpiryDate = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Expiry_Date")),AppHelp = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Help")),AppId = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Id")),AppMaxCopies = Conversions.ToInteger(DataExtendedMethods.GetRecordValue(dr, "App_Max_Copies")),AppMenuOrder = Conversions.ToInteger(DataExtendedMethods.GetRecordValue(dr, "App_Menu_Order")),AppMisc1 = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Misc1")),AppMisc2 = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Misc2")),AppName = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Name")),AppNo = Conversions.ToInteger(DataExtendedMethods.GetRecordValue(dr, "App_No")),AppPassword = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Password")),AppPath = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Path")),AppVersion = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_Version")),AppWarningDays = Conversions.ToInteger(DataExtendedMethods.GetRecordValue(dr, "App_Warning_Days")),CreatedBy = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "Created_By"))};
            // Marks an application as needing manual closing when its App_Help value, trimmed and
            // upper-cased, is exactly DNC_LSS. For example " dnc_lss " gives true and "DNC_LSS_X"
            // gives false.
            retVal.NeedsManualClosing =Operators.CompareString(retVal.AppHelp.Trim().ToUpper(), "DNC_LSS", false) == 0;
            retVal.RegisterationDate = Conversions.ToDate(DataExtendedMethods.GetRecordValue(dr, "Registeration_Date"));
            retVal.AppMenuHeaderCaption = Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "App_MenuHeader_Caption"));
            // bool.TryParse assigns its out value in every case. A column value it cannot parse,
            // such as "1" or an empty string, therefore leaves AllowAppMenuAccess false, while
            // "true" in any letter case gives true.
            bool __w0 = retVal.AllowAppMenuAccess;
            bool.TryParse(Conversions.ToString(DataExtendedMethods.GetRecordValue(dr, "Allow_App_Menu_Access")), out __w0);
            retVal.AllowAppMenuAccess = __w0;
            return retVal;
        }


        /// <summary>
        /// Lists the applications granted to a group, passing the caller's entity ID to the query
        /// as a string. The query and the row mapping both run inside the try, because ToList
        /// forces every row to be converted there, so a bad row is wrapped like a database error.
        /// </summary>
        public PelroRioApplicationInfoDTO[] GetApplicationsGrantedToGroup(string GroupID,int LoggedInUserEntityID,string[] FileExtensionsFilter)
        {
            try
            {
          

                return (from dr in new PELRORIO_LSS_DB().DB_GetAppGrantedByGroupID(GroupID, LoggedInUserEntityID.ToString(), FileExtensionsFilter).Rows.Cast<object>()
                        select GetapplicationInfoDTOFromDataRow((DataRow)dr)).ToList().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Same as the group lookup, but the query is keyed on both the user ID and the group ID,
        /// and each row goes through GetapplicationInfoDTOFromDataRow.
        /// </summary>
        public PelroRioApplicationInfoDTO[] GetApplicationsGrantedToUser(string UserID,string GroupID, int LoggedInUserEntityID, string[] FileExtensionsFilter)
        {
            try
            {
                PELRORIO_LSS_DB pelroRio_LSS_DB = new PELRORIO_LSS_DB();

                return (from dr in pelroRio_LSS_DB.DB_GetAppGrantedByLoginID(UserID, GroupID,LoggedInUserEntityID.ToString(), FileExtensionsFilter).Rows.Cast<object>()
                        select GetapplicationInfoDTOFromDataRow((DataRow)dr)).ToList().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

   


        /// <summary>
        /// Rows here are mapped by the generic DataExtendedMethods.ToList rather than by
        /// GetapplicationInfoDTOFromDataRow, so the DNC_LSS check and the menu-access parsing in
        /// that helper are not applied.
        /// </summary>
        public PelroRioApplicationInfoDTO[] GetRegisteredFilesWithAppAccessNotAllowed()
        {
            try
            {
                PELRORIO_LSS_DB pelroRio_LSS_DB = new PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<PelroRioApplicationInfoDTO>(pelroRio_LSS_DB.GetRegisteredFilesWithAppAccessNotAllowed()).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Saves changes to a user to either the NewLogin or the Login table. When
        /// RestrictConflictingRolesOfExternalUserInLSS is on, it first checks whether the external
        /// user ID is already mapped elsewhere and refuses the update if it is. Otherwise it goes
        /// straight to the same update as when the setting is off.
        /// </summary>
        public PelroRioCommonResponse UpdateUsers(PelroRioUserInfoDTO UserInfo,PelroRioAuditRequest AuditRequest)
        {
            PelroRioCommonResponse retVal;
            PELRORIO_LSS_DB LSSDBObj;
            try
            {
                LSSDBObj = new PELRORIO_LSS_DB();

                if(LSS_PARAM.Instance().RestrictConflictingRolesOfExternalUserInLSS)
                {
                    int MappedPelroRioEntityID = 0;
                    string ResponseMessage = string.Empty;
                    // The checked cast makes an entity ID outside the int range throw
                    // OverflowException, which the catch below wraps. ResponseMessage and
                    // MappedPelroRioEntityID are filled by ref for the refusal message.
                    if(LSSDBObj.IsExternalUserIDAlreadyMappped(new ExternalUserRoleConflictCheckRequest {ExternalUserID = UserInfo.ExternalUserID,PelroRioEntityID = checked((int)UserInfo.UserEntityID),PelroRioGroupID=UserInfo.GroupID,PelroRioGroupRole=UserInfo.UserRole,PelroRioUserID=UserInfo.UserID}, ref ResponseMessage,ref MappedPelroRioEntityID))
                    {
                        // The database's conflict text is returned after a fixed "Operation
                        // failed! " prefix, and no update is attempted.
                        retVal = new PelroRioCommonResponse
                        {
                            Status = PelroRioProcessStatus.Failed,
                            ResponseMessage = "Operation failed! " + ResponseMessage
                        };
                    }
                    else
                    {
                        PELRORIO_Login_Info BOUserInfo = GetUserInfoBOFromDTO(UserInfo);
                        // A TableFlag of exactly "N" selects the NewLogin table. Any other value
                        // selects Login, including "n", because the comparison is binary, and a
                        // null flag, because CompareString treats null as empty.
                        string Tablename = Conversions.ToString(Interaction.IIf(Operators.CompareString(UserInfo.TableFlag, "N", false) == 0, "NewLogin", "Login"));
                        // modCommon.GetFCRFromDTR turns the database transaction result into the
                        // common response, so success and failure are decided there.
                        retVal = CommonModules.modCommon.GetFCRFromDTR(LSSDBObj.DB_Update_Login(Tablename, BOUserInfo, AuditRequest.AuditActionBy, AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem, AuditRequest.AuditUserHomeEntityID, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath, null));
                    }
                }
                else
                {
                    // This branch repeats the table choice and update of the conflict-checked path
                    // without the external-ID check, so changes to one path should be made to
                    // both.
                    PELRORIO_Login_Info BOUserInfo = GetUserInfoBOFromDTO(UserInfo);
                    string Tablename = Conversions.ToString(Interaction.IIf(Operators.CompareString(UserInfo.TableFlag, "N", false) == 0, "NewLogin", "Login"));
                    retVal = CommonModules.modCommon.GetFCRFromDTR(LSSDBObj.DB_Update_Login(Tablename, BOUserInfo, AuditRequest.AuditActionBy, AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem, AuditRequest.AuditUserHomeEntityID, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath, null));
                }
             

                return retVal;
            }
            catch (Exception ex)
            {

                if(Information.IsNothing(AuditRequest))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }

            }
            finally
            {
                LSSDBObj = null;
            }
          
        }

        /// <summary>
        /// Reports whether unsuccessful logins were attempted for the authenticated user. The
        /// previous login time is converted with Core_Date.PelroRioDateTime before it is passed to
        /// the query. The boolean flag is filled by ref alongside the returned message.
        /// </summary>
        public AttemptedLoginInfoResponse LoginAttemptedWarningMessage(PelroRioUserProfile AuthenticatedUserProfile)
        {
            try
            {
                bool UnsuccesssFulLogginAttemptedOccured = false;

                PELRORIO_LSS_DB pelroRio_LSS_DB = new PELRORIO_LSS_DB();

                string WarningMessage = pelroRio_LSS_DB.LoginAttemptWarningMessage(AuthenticatedUserProfile.PelroRioUserID, AuthenticatedUserProfile.PelroRioGroupID, Core_Date.PelroRioDateTime(AuthenticatedUserProfile.PreviousLoginTime), ref UnsuccesssFulLogginAttemptedOccured);
                return new AttemptedLoginInfoResponse { WarningMessage = WarningMessage ,UnsuccessfulLoginAttemptOccurred = UnsuccesssFulLogginAttemptedOccured};
            }
            catch (Exception ex)
            {
                if(Information.IsNothing(AuthenticatedUserProfile))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
              
            }
        }
        /// <summary>
        /// Asks the database layer whether the registration table has the named column, passing
        /// null as its second argument.
        /// </summary>
        public bool CheckColumnExistInRegistrationTable(string RegTableColumnName)
        {
            try
            {
                PELRORIO_LSS_DB pelroRio_LSS_DB = new PELRORIO_LSS_DB();

                bool retVal = pelroRio_LSS_DB.CheckColumnExistInRegistrationTable(RegTableColumnName,null);

             

                return retVal;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Reports whether a user is currently logged on, together with the IP address and time of
        /// that logon.
        /// </summary>
        public PelroRioUserLogonInfo IsUserLoggedOn(string UserID)
        {
            PelroRioUserLogonInfo retVal;
            PELRORIO_LSS_DB LSSDBObj;
            try
            {
                LSSDBObj = new PELRORIO_LSS_DB();
                retVal = new PelroRioUserLogonInfo();
                // The IP goes through a local that is passed by ref and copied back after the
                // call, while LogOnTime is written directly by ref on the response object.
                string LogOnIP = retVal.LogOnIP;
                retVal.IsLoggedOn = LSSDBObj.UserIsLoggedIn(UserID, ref LogOnIP, ref retVal.LogOnTime);
                retVal.LogOnIP = LogOnIP;
               
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                LSSDBObj = null;
            }

            return retVal;
        }
        /// <summary>
        /// Deletes a user by first loading the stored record through GetUserInfo, which tries Login
        /// and then NewLogin, and converting it back to a business object. If no record is found,
        /// GetUserInfo returns an empty DTO, so a business object with default fields is passed to
        /// the delete.
        /// </summary>
        public PelroRioCommonResponse DeleteUser(PelroRioUserDeletionRequest UserDeletionRequest)
        {
            PelroRioCommonResponse retVal;
            try
            {
                PELRORIO_LSS_DB LSSDBObj = new PELRORIO_LSS_DB();
                retVal = new PelroRioCommonResponse();
             
                PELRORIO_Login_Info BOUserInfo = GetUserInfoBOFromDTO(GetUserInfo(UserDeletionRequest.UserIDToDelete));

                // All audit values come from AuditInfo, so a null AuditInfo raises an exception
                // here that the catch wraps. Only Db_Successful counts as success, and the
                // database message is returned by ref either way.
                if(LSSDBObj.DeleteUser(BOUserInfo,UserDeletionRequest.AuditInfo.AuditActionBy,UserDeletionRequest.AuditInfo.AuditUserHomeEntityID,UserDeletionRequest.AuditInfo.ClientIP,UserDeletionRequest.AuditInfo.AuditUserSessionStartedAt,UserDeletionRequest.AuditInfo.ApplicationMode,UserDeletionRequest.AuditInfo.ApplicationStartupPath,UserDeletionRequest.AuditInfo.ClientMachineName,UserDeletionRequest.AuditInfo.ClientOperatingSystem,UserDeletionRequest.AuditInfo.AuditUserRole,ref retVal.ResponseMessage, null)== SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                {
                    retVal.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    retVal.Status = PelroRioProcessStatus.Failed;
                }

             
                return retVal;
            }
            catch (Exception ex)
            {
                if(!Information.IsNothing(UserDeletionRequest) && !Information.IsNothing(UserDeletionRequest.AuditInfo))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }

             
            }
       
        }
     

        /// <summary>
        /// Copies an application DTO field by field into the registration business object.
        /// NeedsManualClosing has no counterpart here and is not carried over.
        /// </summary>
        private PELRORIO_Application_Info GetApplicationInfoBOFromDTO(PelroRioApplicationInfoDTO DTO_AppInfo)
        {
            PELRORIO_Application_Info retVal = new PELRORIO_Application_Info
            {
                App_Id = DTO_AppInfo.AppId,
                App_Name = DTO_AppInfo.AppName,
                App_Path = DTO_AppInfo.AppPath,
                App_Help = DTO_AppInfo.AppHelp,
                Registeration_Date = DTO_AppInfo.RegisterationDate,
                Created_By = DTO_AppInfo.CreatedBy,
                App_Version = DTO_AppInfo.AppVersion,
                App_Expiry_Date = DTO_AppInfo.AppExpiryDate,
                App_Warning_Days = DTO_AppInfo.AppWarningDays,
                App_Max_Copies = DTO_AppInfo.AppMaxCopies,
                App_Password = DTO_AppInfo.AppPassword,
                App_Misc1 = DTO_AppInfo.AppMisc1,
                App_Misc2 = DTO_AppInfo.AppMisc2,
                App_No = DTO_AppInfo.AppNo,
                App_DNET_Version = DTO_AppInfo.AppDNETVersion,
                Allow_App_Access = DTO_AppInfo.AllowAppAccess,
                App_Menu_Order = DTO_AppInfo.AppMenuOrder,
                App_MenuHeader_Caption = DTO_AppInfo.AppMenuHeaderCaption,
                Allow_App_Menu_Access = DTO_AppInfo.AllowAppMenuAccess
            };
            return retVal;
        }

        /// <summary>
        /// Copies a user DTO into the login business object. PasswordHistory1 to 3 land in p_Misc1
        /// to p_Misc3, NextPasswordHistoryField lands in p_Misc4, and GroupID lands in p_U_Id.
        /// GetUserInfo performs the reverse mapping, so a field added here must also be added there
        /// to survive a read and update cycle. The derived flags IsFirstTimeLogin, IsLoginDisabled
        /// and IsPasswordExpired are not copied.
        /// </summary>
        private PELRORIO_Login_Info GetUserInfoBOFromDTO(PelroRioUserInfoDTO DTO_UserInfo)
        {
            PELRORIO_Login_Info retVal = new PELRORIO_Login_Info
            {
                LoginRole = DTO_UserInfo.UserRole,
                p_Active = DTO_UserInfo.UserActive,
                p_Delete_Access = DTO_UserInfo.DeleteAccess,
                p_EnityID = DTO_UserInfo.UserEntityID,
                p_ExternalID = DTO_UserInfo.ExternalUserID,
                p_Host = DTO_UserInfo.UserHostName,
                p_Insert_Access = DTO_UserInfo.InsertAccess,
                p_IP_Address = DTO_UserInfo.IPAddress,
                p_L_Id = DTO_UserInfo.UserID,
                p_L_Login_ADDomain = DTO_UserInfo.UserDomainName,
                p_L_Password_ChangeDate = DTO_UserInfo.UserPasswordChangeDate,
                p_L_Password_ExpiryDate = DTO_UserInfo.UserPasswordExpiryDate,
                p_L_Status = DTO_UserInfo.UserStatus,
                p_L_Status_Reason = DTO_UserInfo.UserStatusReason,
                p_LogonHoursBitmap = DTO_UserInfo.LogonHourBitmap,
                p_Misc1 = DTO_UserInfo.PasswordHistory1,
                p_Misc2 = DTO_UserInfo.PasswordHistory2,
                p_Misc3 = DTO_UserInfo.PasswordHistory3,
                p_Misc4 = DTO_UserInfo.NextPasswordHistoryField,
                p_Password = DTO_UserInfo.UserPassword,
                p_PrimaryEmailAddress = DTO_UserInfo.PrimaryEmailAddress,
                p_PrimaryPhone = DTO_UserInfo.PrimaryPhoneNumber,
                p_Printer = DTO_UserInfo.PrinterAccess,
                p_SecondaryEmailAddress = DTO_UserInfo.SecondaryEmailAddress,
                p_SecondaryPhone = DTO_UserInfo.SecondaryPhoneNumber,
                p_Select_Access = DTO_UserInfo.SelectAccess,
                p_U_Id = DTO_UserInfo.GroupID,
                p_Update_Access = DTO_UserInfo.UpdateAccess,
                p_AutoCreateRM = DTO_UserInfo.AutoCreateRM,
                p_DepartmentName=DTO_UserInfo.DepartmentName,
                p_Region=DTO_UserInfo.Region,
                p_MFARequired=DTO_UserInfo.MFARequired
        };

            return retVal;
        }
        public bool UnLockAllApplicationsForUser(string userid)
        {
            return true;
        }

    

        /// <summary>
        /// Records one launch of a registered application. The checks run in order: application ID,
        /// process name, then whether the table exists. The first failed check returns a Failed
        /// response, and only after all three pass is the row saved.
        /// </summary>
        public PelroRioCommonResponse CaptureLaunchedApplicationInfo(string RegisteredApplicationID, string ProcessName,
            string HostName, string HostIP, string LoggedInUserID, string LoggedInGroupID, int RunningInstanceCount)
        {
            PelroRioCommonResponse retVal;
            try
            {
                retVal = new PelroRioCommonResponse();
              
                // Strings.Trim turns null into an empty string, and nothing compares below the
                // empty string, so this is true exactly when the trimmed ID is empty. For example
                // "   " becomes "" and the request fails.
                if (Operators.CompareString(Strings.Trim(RegisteredApplicationID), "", false) <= 0)
                {
                    retVal.Status = PelroRioProcessStatus.Failed;
                    retVal.ResponseMessage = "Registered application id should be non-empty!";

                  
                  
                    return retVal;

                }



                // Same emptiness test for the process name, so null or whitespace-only names are
                // refused.
                if (Operators.CompareString(Strings.Trim(ProcessName), "", false) <= 0)
                {
                    retVal.Status = PelroRioProcessStatus.Failed;
                    retVal.ResponseMessage = "Process name should be non-empty!";

                  

                    return retVal;

                }


                PELRORIO_LSS_DB pelroRio_LSS_DB = new PELRORIO_LSS_DB();

                // Checks for the launch table in the common database up front, so a missing table
                // gives a Failed response instead of a save error.
                if (!pelroRio_LSS_DB.TableExist(DBN.CommonDBName, "Application_Launch_Details"))
                {
                    retVal.Status = PelroRioProcessStatus.Failed;
                    retVal.ResponseMessage = "Required database table is not present on the back-end server!";

                  

                    return retVal;
                }
                // Only the application ID is stored trimmed. The process name, host and user
                // values are passed as received.
                Application_Launch_Details applicationLaunchDetailsBoObj = new Application_Launch_Details(Strings.Trim(RegisteredApplicationID), ProcessName, HostName, HostIP, LoggedInUserID, LoggedInGroupID, RunningInstanceCount);


                // The business object saves itself, and only Db_Successful is reported as success.
                SVCLib.Core.DB.Database_Transaction_Response SaveStatus = applicationLaunchDetailsBoObj.Save_Application_Launch_Details();

                if (SaveStatus == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                {
                    retVal.Status = PelroRioProcessStatus.Success;
                    retVal.ResponseMessage = "Successfully captured information of the launched process!";
                }
                else
                {

                    retVal.Status = PelroRioProcessStatus.Failed;
                    retVal.ResponseMessage = "Failed to capture information of the launched process!";
                }

               

                return retVal;
            }
            catch (Exception ex)
            {
              
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

        }



        /// <summary>
        /// Returns the App_Path values of the registered applications through the instance database
        /// layer.
        /// </summary>
        public List<string> GetListOfExecutablePaths()
        {
            try
            {
                PELRORIO_LSS_DB pelroRio_LSS_DB = new PELRORIO_LSS_DB();
                return pelroRio_LSS_DB.GetRegisteredAppFieldData("App_Path");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        /// <summary>
        /// Reads App_Path through the static LSSCommonDB with the extra argument true and copies
        /// the result into a typed string array. An element that is not a string makes the copy
        /// throw, and that error is wrapped like any other.
        /// </summary>
        public string[] GetRegisteredApplicationPathsLSSShouldCloseOnExit()
        {
            try
            {
                return (string[])LSSCommonDB.DB_Read_All_App_Field_Info("App_Path", true).ToArray(typeof(string));
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Looks the user up in Login first and in NewLogin only when Login has no record. This is
        /// the reverse of GetUserInfoBOFromDTO. The first-time login, disabled and password-expired
        /// flags are computed by the business object's own methods at read time.
        /// </summary>
        public PelroRioUserInfoDTO GetUserInfo(string UserID)
        {
           PelroRioUserInfoDTO retVal;
            try
            {
                PELRORIO_Login_Info UserInfo = LSSCommonDB.DB_Read_LoginData("Login", UserID);

                if(UserInfo == null)
                {
                    UserInfo = LSSCommonDB.DB_Read_LoginData("NewLogin", UserID);
                }
                // When neither table has the user, an empty DTO is returned rather than null.
                // Callers must therefore check fields such as UserID, not null, to detect a
                // missing user.
                if (!Information.IsNothing(UserInfo))
                {
                    retVal = new PelroRioUserInfoDTO
                    {
                        DeleteAccess = UserInfo.p_Delete_Access,
                        ExternalUserID = UserInfo.p_ExternalID,
                        GroupID = UserInfo.p_U_Id,
                        InsertAccess = UserInfo.p_Insert_Access,
                        IPAddress = UserInfo.p_IP_Address,
                        LogonHourBitmap = UserInfo.p_LogonHoursBitmap,
                        NextPasswordHistoryField = UserInfo.p_Misc4,
                        PasswordHistory1 = UserInfo.p_Misc1,
                        PasswordHistory2 = UserInfo.p_Misc2,
                        PasswordHistory3 = UserInfo.p_Misc3,
                        PrimaryEmailAddress = UserInfo.p_PrimaryEmailAddress,
                        PrimaryPhoneNumber = UserInfo.p_PrimaryPhone,
                        PrinterAccess = UserInfo.p_Printer,
                        SecondaryEmailAddress = UserInfo.p_SecondaryEmailAddress,
                        SecondaryPhoneNumber = UserInfo.p_SecondaryPhone,
                        SelectAccess = UserInfo.p_Select_Access,
                        UpdateAccess = UserInfo.p_Update_Access,
                        UserActive = UserInfo.p_Active,
                        UserDomainName = UserInfo.p_L_Login_ADDomain,
                        UserEntityID = UserInfo.p_EnityID,
                        UserHostName = UserInfo.p_Host,
                        UserID = UserInfo.p_L_Id,
                        UserPassword = UserInfo.p_Password,
                        UserPasswordChangeDate = UserInfo.p_L_Password_ChangeDate,
                        UserPasswordExpiryDate = UserInfo.p_L_Password_ExpiryDate,
                        UserStatus = UserInfo.p_L_Status,
                        UserStatusReason = UserInfo.p_L_Status_Reason,
                        UserRole = UserInfo.LoginRole,
                        IsFirstTimeLogin = UserInfo.Is_FirstTime_Login(),
                        IsLoginDisabled = UserInfo.Is_LoginDisabled(),
                        IsPasswordExpired = UserInfo.Is_Password_Expired(),
                        AutoCreateRM = UserInfo.p_AutoCreateRM,
                        DepartmentName = UserInfo.p_DepartmentName,
                        Region=UserInfo.p_Region,
                        MFARequired=UserInfo.p_MFARequired
                    };
                }
                else
                {
                    retVal = new PelroRioUserInfoDTO();
                }
            }
            catch (Exception ex)
            
            {

                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            return retVal;
        }
      
    }
}

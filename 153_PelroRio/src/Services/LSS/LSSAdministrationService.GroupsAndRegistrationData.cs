/*
 * Service operations that maintain groups, user deletion proposals and application registration
 * entries. Each public method creates its own PELRORIO_LSS_DB and passes the caller's audit
 * details (actor, home entity, client machine, IP, OS, session start, application mode and startup
 * path) to the matching DB call. It then turns that call's boolean or
 * Database_Transaction_Response result into a PelroRioCommonResponse status. SaveRegistrationData
 * hands its work to RegisterNew and UpdateRegister, which append per-record failures to one shared
 * StringBuilder. DeleteRegistrationData runs each record in its own transaction, so one failed
 * record does not stop the others. Exceptions reaching an outer catch are wrapped in
 * PelroRioServiceException with disk-file logging and then thrown to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.BO.LSSLIB;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.NDLib.Core.ExtendedMethods;
using static PelroRio.NDLib.Core.Com.Core_String;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.LSS
{
    public partial class LSSAdministrationService : ILSSAdministrationService
    {
        /// <summary>
        /// Added and modified groups go to the database in one call. Status is Success only when
        /// DB_UpdateGroups returns true and Failed otherwise. In both cases ResponseMessage holds
        /// whatever the DB layer wrote into it. AuditRequest is dereferenced inside the try block,
        /// so a null request reaches the caller as a wrapped exception, not as a Failed status.
        /// </summary>
        public PelroRioCommonResponse UpdateGroups(PelroRioGroupInfoDTO[] GroupsAdded, PelroRioGroupInfoDTO[] GroupsModified, PelroRioAuditRequest AuditRequest)
        {
            try
            {
                var objLSSDB = new PELRORIO_LSS_DB();
                var commonResponse = new PelroRioCommonResponse();
                // ResponseMessage is passed by ref, which the language allows only for a field. It
                // must therefore stay a field of PelroRioCommonResponse for this call and the
                // similar calls below to compile.
                if (objLSSDB.DB_UpdateGroups(GroupsAdded, GroupsModified,
                                             AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath,
                                             AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem,
                                             ref commonResponse.ResponseMessage))
                {
                    commonResponse.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    commonResponse.Status = PelroRioProcessStatus.Failed;
                }
                return commonResponse;
            }
            catch (Exception ex)
            {
                if ((AuditRequest != null))
                {
                    // The original exception is kept as the inner exception and logged to a disk
                    // file before it reaches the client.
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// DeleteGroup and DeleteNewGroup share DB_Delete_Group. This one passes "Users" as the
        /// first argument and never sends reject remarks (an empty string).
        /// </summary>
        public PelroRioCommonResponse DeleteGroup(PelroRioGroupDeletionRequest GroupDeletionRequest)
        {
            try
            {
                var commonResponse = new PelroRioCommonResponse();
                var objLSSDB = new PELRORIO_LSS_DB();
                if (objLSSDB.DB_Delete_Group("Users", GroupDeletionRequest.GroupInfo,
                                             GroupDeletionRequest.AuditInfo.ClientIP, GroupDeletionRequest.AuditInfo.AuditActionBy,
                                             GroupDeletionRequest.AuditInfo.AuditUserHomeEntityID, GroupDeletionRequest.AuditInfo.ClientMachineName,
                                             GroupDeletionRequest.AuditInfo.ClientOperatingSystem, GroupDeletionRequest.AuditInfo.AuditUserSessionStartedAt,
                                             GroupDeletionRequest.AuditInfo.ApplicationMode, GroupDeletionRequest.AuditInfo.ApplicationStartupPath,
                                             string.Empty, ref commonResponse.ResponseMessage))
                {
                    commonResponse.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    commonResponse.Status = PelroRioProcessStatus.Failed;
                }
                return commonResponse;
            }
            catch (Exception ex)
            {
                if ((GroupDeletionRequest != null) && (GroupDeletionRequest.AuditInfo != null))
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
            }
        }
        /// <summary>
        /// Same flow as DeleteGroup, but the first argument is "NewUser" and a reject-remark key
        /// may be sent, depending on the caller's role.
        /// </summary>
        public PelroRioCommonResponse DeleteNewGroup(PelroRioGroupDeletionRequest GroupDeletionRequest)
        {
            try
            {
                var commonResponse = new PelroRioCommonResponse();
                var objLSSDB = new PELRORIO_LSS_DB();
                string strRejectRemarks = string.Empty;
                // The caller's role is looked up in a comma-separated list of four role codes. For
                // example, AuditUserRole "GrpAut" is in the list, so the remark key is sent. A
                // role outside the list leaves strRejectRemarks empty.
                if (modLSSCommon.CheckExistsInCSV("SysAut,SupAut,EntAut,GrpAut", GroupDeletionRequest.AuditInfo.AuditUserRole))
                {
                    strRejectRemarks = "CHKR_REJ_NEWGRP_CREATE_REQ";
                }
                if (objLSSDB.DB_Delete_Group("NewUser", GroupDeletionRequest.GroupInfo,
                                             GroupDeletionRequest.AuditInfo.ClientIP, GroupDeletionRequest.AuditInfo.AuditActionBy,
                                             GroupDeletionRequest.AuditInfo.AuditUserHomeEntityID, GroupDeletionRequest.AuditInfo.ClientMachineName,
                                             GroupDeletionRequest.AuditInfo.ClientOperatingSystem, GroupDeletionRequest.AuditInfo.AuditUserSessionStartedAt,
                                             GroupDeletionRequest.AuditInfo.ApplicationMode, GroupDeletionRequest.AuditInfo.ApplicationStartupPath,
                                             strRejectRemarks, ref commonResponse.ResponseMessage))
                {
                    commonResponse.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    commonResponse.Status = PelroRioProcessStatus.Failed;
                }
                return commonResponse;
            }
            catch (Exception ex)
            {
                if ((GroupDeletionRequest != null) && (GroupDeletionRequest.AuditInfo != null))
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
            }
        }
        /// <summary>
        /// The user ID is checked against both login tables (LoginTables.Both), and the DB result
        /// is returned unchanged.
        /// </summary>
        public bool IsUserExists(string UserID)
        {
            try
            {
                var objLSSDB = new PELRORIO_LSS_DB();
                return objLSSDB.CheckUserExists(UserID, LoginTables.Both);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns null when the DB layer returns no list, and an array copy of the column names
        /// otherwise. An empty list gives an empty array, not null.
        /// </summary>
        public string[] GetLoginTableColumnList()
        {
            try
            {
                string[] ColumnNames = null;
                var objLSSDB = new PELRORIO_LSS_DB();
                List<string> colList = objLSSDB.GetLoginTableColumns();
                if ((colList != null))
                    ColumnNames = colList.ToArray();
                return ColumnNames;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        /// <summary>
        /// Files a maker proposal for deleting a user instead of deleting the user directly. Only
        /// Db_Successful maps to Success; any other Database_Transaction_Response value maps to
        /// Failed.
        /// </summary>
        public PelroRioCommonResponse MakeProposalForUserDeletion(PelroRioMakerUserDeletionRequest Request)
        {
            try
            {
                var objLSSDB = new PELRORIO_LSS_DB();
                var responseMessage = new PelroRioCommonResponse();
                // The user record is fetched by ID and converted from its DTO form into the
                // business object that Make_Proposal_For_User_Deletion expects.
                PELRORIO_Login_Info info = GetUserInfoBOFromDTO(GetUserInfo(Request.UserIDToDelete));
                if (objLSSDB.Make_Proposal_For_User_Deletion(Request.MakerIP, info, Request.MakerUserID, Request.MakerGroupID, ref responseMessage.ResponseMessage) == Database_Transaction_Response.Db_Successful)
                {
                    responseMessage.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    responseMessage.Status = PelroRioProcessStatus.Failed;
                }
                return responseMessage;
            }
            catch (Exception exPelroRio)
            {
                if ((Request != null))
                {
                    throw new PelroRioServiceException(exPelroRio, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(exPelroRio, LogDestination.DISKFILE);
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Reads the registration rows that match the filter and decrypts each DTO's expiry date
        /// and password in place before returning them as an array.
        /// </summary>
        public PelroRioApplicationInfoDTO[] GetFilteredRegistrationData(FilterOn SearchedOn, string SearchedFor)
        {
            PelroRioApplicationInfoDTO[] RegistrationInfo;
            try
            {
                var objLSSDB = new PELRORIO_LSS_DB();
                // ToList copies only the references, so the loop below changes the same DTO
                // objects that the DB layer returned.
                List<PelroRioApplicationInfoDTO> dto = objLSSDB.DB_Read_RegistrationInfo(SearchedOn, SearchedFor).ToList<PelroRioApplicationInfoDTO>();
                var cipherInfo = new PELRORIO_ENCRYPT_DECRYPT();
                foreach (PelroRioApplicationInfoDTO pelroRioApplicationInfoDto in dto)
                {
                    // The stored expiry is decrypted, stripped of escape characters, and then
                    // passed to ExtractDate along with the record's AppId, so the date recovered
                    // depends on that ID as well as on the ciphertext.
                    pelroRioApplicationInfoDto.AppExpiryDate = cipherInfo.ExtractDate(RemoveEscapeCharacter(cipherInfo.Decrypt(pelroRioApplicationInfoDto.AppExpiryDate)), pelroRioApplicationInfoDto.AppId);
                    // If the extracted text does not parse as a date, the expiry is replaced with
                    // ten years after the moment of the read, formatted by Core_Date.PelroRioDate.
                    // A record read on any day with an unreadable date therefore shows an expiry
                    // ten years after that day.
                    if (!DateTime.TryParse(pelroRioApplicationInfoDto.AppExpiryDate, out DateTime result))
                    {
                        result = DateTime.Now.AddYears(10);
                        pelroRioApplicationInfoDto.AppExpiryDate = Core_Date.PelroRioDate(result);
                    }
                    // The password is returned to the caller in decrypted form, using the same
                    // decrypt-then-strip steps as the date, but without ExtractDate.
                    pelroRioApplicationInfoDto.AppPassword = RemoveEscapeCharacter(cipherInfo.Decrypt(pelroRioApplicationInfoDto.AppPassword));
                }
                RegistrationInfo = dto.ToArray();

                return RegistrationInfo;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Inserts run first, then updates. Each step is skipped when its array is null or empty.
        /// Status ends as Success whenever no exception escapes, even if individual records failed;
        /// those failures appear only as lines in ResponseMessage.
        /// </summary>
        public PelroRioCommonResponse SaveRegistrationData(PelroRioApplicationInfoDTO[] RegistrationDataToBeAdded,
                                                        PelroRioApplicationInfoDTO[] RegistrationDataToBeModified,
                                                        PelroRioAuditRequest AuditRequest)
        {
            PELRORIO_LSS_DB objLSSDB = null;
            PelroRioCommonResponse Response = null;
            var strMessage = new System.Text.StringBuilder();
            try
            {
                strMessage = new System.Text.StringBuilder();
                Response = new PelroRioCommonResponse();
                objLSSDB = new PELRORIO_LSS_DB();

                // NONE is only a starting value; it is overwritten with Success once both steps
                // have returned.
                Response.Status = PelroRioProcessStatus.NONE;

                if (RegistrationDataToBeAdded != null && RegistrationDataToBeAdded.Length > 0)
                    RegisterNew(RegistrationDataToBeAdded, AuditRequest, objLSSDB, ref strMessage);

                if (RegistrationDataToBeModified != null && RegistrationDataToBeModified.Length > 0)
                    UpdateRegister(RegistrationDataToBeModified, AuditRequest, objLSSDB, ref strMessage);


                Response.Status = PelroRioProcessStatus.Success;
                Response.ResponseMessage = strMessage.ToString();
                // An empty message means neither helper recorded a problem, including the case
                // where both arrays were empty, so a generic success text is returned.
                if (Response.ResponseMessage == "")
                    Response.ResponseMessage = "Records updated successfully!";

                return Response;
            }
            catch (Exception ex)
            {
                if ((AuditRequest != null))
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
                objLSSDB = null;
            }
        }
        /// <summary>
        /// Each DTO is converted and written with optUpdate. No duplicate check is made here. A
        /// false result from the DB call adds one line and the loop continues. For example, AppId 7
        /// with AppName Pay adds "'7:Pay' registration entry update failed." and a CRLF.
        /// </summary>
        private void UpdateRegister(
                        PelroRioApplicationInfoDTO[] RegistrationDataToBeModified, PelroRioAuditRequest AuditRequest,
                        PELRORIO_LSS_DB oLSSDB, ref System.Text.StringBuilder strMessage)
        {
            PELRORIO_Application_Info ApplicationInfo = null;
            foreach (var RegistrationData in RegistrationDataToBeModified)
            {
                ApplicationInfo = GetApplicationInfoBOFromDTO(RegistrationData);
                if (!oLSSDB.DB_InsertUpdate_Registration_Info(
                        AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID.ToString(), ApplicationInfo
                        , AuditRequest.ClientMachineName, AuditRequest.ClientIP, InsertUpdateOptions.optUpdate
                        , AuditRequest.ClientOperatingSystem, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath))

                {
                    strMessage.Append("'" + RegistrationData.AppId + ":" + RegistrationData.AppName + "' registration entry update failed.\r\n");
                }
            }
        }

        /// <summary>
        /// Records whose App_Id already exists are skipped and collected. The rest are inserted
        /// with optInsert, and failed inserts are collected as "AppId:AppName". At most two summary
        /// lines are appended at the end: one for duplicates and one for insert failures.
        /// </summary>
        private void RegisterNew(PelroRioApplicationInfoDTO[] RegistrationDataToBeAdded, PelroRioAuditRequest AuditRequest, PELRORIO_LSS_DB oLSSDB, ref System.Text.StringBuilder strMessage)
        {
            PELRORIO_Application_Info ApplicationInfo = null;
            var strDuplicateAppIDs = new System.Text.StringBuilder();
            var strFailedAppIDs = new System.Text.StringBuilder();
            string separator2 = string.Empty;
            string separator3 = string.Empty;
            foreach (var RegistrationData in RegistrationDataToBeAdded)
            {
                // The table and column names passed here must match the database as written. The
                // same "Registeration" name is used by GetColumnExistDataForRegistrationTable.
                if (oLSSDB.IsRecordDuplicate("Registeration", "App_Id", RegistrationData.AppId))
                {
                    strDuplicateAppIDs.Append(separator2).Append(RegistrationData.AppId);
                    // Each separator starts empty and becomes ", " after the first entry, so
                    // duplicates 3 and 5 produce "3, 5" with no leading comma.
                    separator2 = ", ";
                    continue;
                }

                ApplicationInfo = GetApplicationInfoBOFromDTO(RegistrationData);
                if (!oLSSDB.DB_InsertUpdate_Registration_Info(
                        AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID.ToString(), ApplicationInfo
                        , AuditRequest.ClientMachineName, AuditRequest.ClientIP, InsertUpdateOptions.optInsert
                        , AuditRequest.ClientOperatingSystem, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath))
                {
                    strFailedAppIDs.Append(separator3).Append(RegistrationData.AppId).Append(":").Append(RegistrationData.AppName);
                    separator3 = ", ";
                }
            }
            if (strDuplicateAppIDs.Length > 0)
            {
                strMessage.Append("Registration failed for [").Append(strDuplicateAppIDs.ToString()).Append("] due to duplicate application id(s)!. Please use new application id(s) and try again.").Append("\r\n");
            }
            if (strFailedAppIDs.Length > 0)
            {
                strMessage.Append("Registration failed for application ids(s)[").Append(strFailedAppIDs).Append("] due to internal error. Please check SERVICE/SQL error logs!").Append("\r\n");
            }
        }
        /// <summary>
        /// For each record, if the RestrictDeletionOfApplicationsMappedToUser parameter is on, an
        /// application with valid access permissions is skipped with a message. Otherwise its
        /// registration row and its app-access records are deleted in one transaction. A message
        /// ends with a count line. For example, three records where one is mapped and one throws
        /// yield "1 of 3 record(s) deleted successfully." with Status Success.
        /// </summary>
        public PelroRioCommonResponse DeleteRegistrationData(PelroRioApplicationInfoDTO[] RegistrationDataToBeDeleted, PelroRioAuditRequest AuditRequest)
        {
            PELRORIO_LSS_DB objLSSDB = null;
            PelroRioCommonResponse Response = null;
            PELRORIO_Application_Info ApplicationInfo = null;
            int intNoOfRecsDeletd = 0;
            System.Text.StringBuilder responseMessage = null;
            IFINIQDBAccess oTransAccessor = null;
            try
            {
                objLSSDB = new PELRORIO_LSS_DB();
                Response = new PelroRioCommonResponse();
                Response.Status = PelroRioProcessStatus.NONE;
                responseMessage = new System.Text.StringBuilder();
                // One accessor on the common database is reused for every record, and each
                // iteration opens and ends its own transaction on it.
                oTransAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                foreach (var fin_regInfo in RegistrationDataToBeDeleted)
                {
                    try
                    {
                        if (LSS_PARAM.Instance().RestrictDeletionOfApplicationsMappedToUser)
                        {
                            string strAppID = fin_regInfo.AppId;
                            if (objLSSDB.ApplicationHasValidAccessPermissions(strAppID))
                            {
                                responseMessage.Append("[").Append(fin_regInfo.AppName).Append("] deletion failed. Reason:- Mapped to one or more users!").Append("\r\n");
                                continue;
                            }
                        }

                        ApplicationInfo = GetApplicationInfoBOFromDTO(fin_regInfo);

                        // The transaction begins only after the mapping check, so a skipped record
                        // never opens one.
                        oTransAccessor.BeginTransaction(OnErrorAction.RollBack);

                        // Both deletes receive oTransAccessor, so the registration row and its
                        // access records are committed or rolled back together.
                        objLSSDB.DB_Delete_RegInfo(ApplicationInfo
                                                , AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID,
                                                 AuditRequest.ClientMachineName, AuditRequest.ClientIP,
                                                 AuditRequest.ClientOperatingSystem, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath, AuditRequest.AuditUserSessionStartedAt,
                                                 oTransAccessor);

                        objLSSDB.DB_Delete_AppAccess_Record(AuditRequest.ClientMachineName, AuditRequest.ClientOperatingSystem, AuditRequest.ClientIP,
                                                              AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath,
                                                              AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID, "", "", ApplicationInfo.App_Id,
                                                              oTransAccessor);

                        oTransAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                        // The counter rises only after a successful commit, so the count line
                        // covers only fully deleted records.
                        intNoOfRecsDeletd += 1;
                    }
                    catch (Exception ex)
                    {
                        // The rollback undoes whichever of the two deletes had already run. The
                        // base exception's message is recorded, and the loop moves on to the next
                        // record.
                        oTransAccessor.RollBackTransaction(true);
                        responseMessage.Append(ex.GetBaseException().Message).AppendLine();

                        if ((AuditRequest != null))
                        {
                            new PelroRioServiceException(ex, LogDestination.DISKFILE);
                        }
                        else
                        {
                            new PelroRioServiceException(ex, LogDestination.DISKFILE);
                        }
                    }
                }

                responseMessage.Append(intNoOfRecsDeletd).Append(" of ").Append(RegistrationDataToBeDeleted.Length).Append(" record(s) deleted successfully.");
                responseMessage.AppendLine();
                Response.Status = PelroRioProcessStatus.Success;
            }
            catch (Exception ex)
            {
                if ((Response != null))
                {
                    Response.Status = PelroRioProcessStatus.Failed;
                }
                if (responseMessage != null)
                {
                    responseMessage.Append(ex.ToString());
                }
                if ((AuditRequest != null))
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
                objLSSDB = null;
            }
            // This assignment is reached only when the outer try completes, because the outer
            // catch always throws.
            Response.ResponseMessage = responseMessage.ToString();
            return Response;
        }


        /// <summary>
        /// Get the column information of Registration table.
        /// </summary>
        public PelroRioColumnExistDataOfRegistrationTable GetColumnExistDataForRegistrationTable()
        {
            try
            {
                //get all the columns available in the registration table.
                ArrayList allColumns = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetColumnNames("Registeration");

                // Column names are compared with ArrayList.Contains, which uses string equality,
                // so a column reports as present only when its name matches exactly, including
                // case.
                return new PelroRioColumnExistDataOfRegistrationTable()
                {
                    AppDNETVersionColumnExists = allColumns.Contains("App_DNETVersion"),
                    AllowAppAccessColumnExists = allColumns.Contains("Allow_App_Access"),
                    AppMenuOrderColumnExists = allColumns.Contains("App_Menu_Order"),
                    AppMenuHeaderCaptionColumnExists = allColumns.Contains("App_MenuHeader_Caption"),
                    AllowAppMenuAccessColumnExists = allColumns.Contains("Allow_App_Menu_Access")
                };
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
    }
}

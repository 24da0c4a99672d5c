/*
 * Exposes login-status, group, entity, role and user-session queries and updates by creating a
 * PELRORIO_LSS_DB or PELRORIO_LoginStatus_DB helper, or by calling the static LSSCommonDB and
 * modLSSCommon members. Each call is one query or update, and its DataTable result is turned into
 * a DTO array. Row values are converted with the VisualBasic Conversions helpers, or mapped by the
 * ToList extension. Every method catches any exception and rethrows it wrapped in
 * PelroRioServiceException with disk-file logging. The shown methods keep no state between calls,
 * so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.BO.LSSLIB;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.LSS
{
	public partial class LSSAdministrationService : ILSSAdministrationService
	{
		/// <summary>
		/// Reads the whole status master table and maps its Code and Description columns to one DTO
		/// per row, in table order, so an empty table gives an empty array.
		/// </summary>
		public PelroRioLoginStatusDTO[] GetLoginStatusMasterList()
		{
			try
			{
				PELRORIO_LoginStatus_DB objStatusMaster = new PELRORIO_LoginStatus_DB();
				var data = objStatusMaster.DB_Get_Status_Master_Table();
				List<PelroRioLoginStatusDTO> lstStatusMasters = new List<PelroRioLoginStatusDTO>();

				// The row lookups are by column name, so a result without a Code or Description
				// column throws and lands in the catch below.
				return data.Rows.Cast<System.Data.DataRow>().Select(dr => dr).Select(dr => new PelroRioLoginStatusDTO { StatusCode = Conversions.ToString(dr["Code"]), StatusDescription = Conversions.ToString(dr["Description"]) }).ToList().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
		}

		/// <summary>
		/// Returns false without touching the database when either AuditRequest or ModifiedData is
		/// null; otherwise it returns the update call's own result.
		/// </summary>
		public bool SaveLoginStatusMasterList(PelroRioLoginStatusDTO[] ModifiedData, PelroRioAuditRequest AuditRequest)
		{
			try
			{
				if (AuditRequest != null)
				{
					if (ModifiedData != null)
					{
						// The anonymous type's property names become the column names, Code and
						// Description, which the status update reads.
						var dt = ModifiedData.Select(o => new
						{
							Code = o.StatusCode,
							Description = o.StatusDescription
						}).ToList().ToDataTable();


						// Every row is flagged Modified, so the full list goes to the update call
						// as changed rows, including entries the caller did not edit.
						foreach (DataRow dr in dt.Rows)
							dr.SetModified();

						PELRORIO_LoginStatus_DB objStatusMaster = new PELRORIO_LoginStatus_DB();
						// The audit details are spread into separate string and value arguments in
						// a fixed order, so adding or reordering audit fields must match the DB
						// helper's signature.
						return objStatusMaster.DB_Update_Status_Master(dt, AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem,
							AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath);
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
		}

		/// <summary>
		/// Passes false as the last DB_Get_Groups flag. It returns null, not an empty array, when
		/// the DB call gives no table, so callers must check for null.
		/// </summary>
		public PelroRioGroupEntityPairDTO[] GetAuthorisedGroupListBy(string SessionUserID, string SessionUserHomeEntityName, string SessionUserRole)
		{
			DataTable objDataTable = null;
			try
			{
				PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
				objDataTable = objLSSDB.DB_Get_Groups(SessionUserID, SessionUserHomeEntityName, SessionUserRole, false);
				if (objDataTable != null)
				{
					return objDataTable.AsEnumerable().Select(dr => new PelroRioGroupEntityPairDTO
					{
						GroupID = Conversions.ToString(dr.GetRecordValue("GroupID")),
						EntityID = Conversions.ToInteger(dr.GetRecordValue("EntityID"))
					}).ToList().ToArray();
				}
				else
					return null;

			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
				// Clearing the local reference here does not affect the array already built from
				// it.
				objDataTable = null;
			}
		}

		/// <summary>
		/// Same mapping as GetAuthorisedGroupListBy, but the last DB_Get_Groups flag is the
		/// negation of AllowApplicationAccessToAdminLevelUsers. With that setting true the flag is
		/// false, which matches the plain group list; with it false the flag is true.
		/// </summary>
		public PelroRioGroupEntityPairDTO[] GetAuthorisedGroupListForGrantRevokeApplicationAccessBy(string SessionUserID, string SessionUserHomeEntityName, string SessionUserRole)
		{
			DataTable objDataTable = null;
			try
			{
				PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
				objDataTable = objLSSDB.DB_Get_Groups(SessionUserID, SessionUserHomeEntityName, SessionUserRole, !LSS_PARAM.Instance().AllowApplicationAccessToAdminLevelUsers);
				if (objDataTable != null)
				{
					return objDataTable.AsEnumerable().Select(dr => new PelroRioGroupEntityPairDTO
					{
						GroupID = Conversions.ToString(dr.GetRecordValue("GroupID")),
						EntityID = Conversions.ToInteger(dr.GetRecordValue("EntityID"))
					}).ToList().ToArray();
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
				objDataTable = null;
			}
		}

		public PelroRioStatusMaintenanceDTO[] GetStatusMaintenanceInfoOfUsersByGroup(string GroupID)
		{
			try
			{
				List<PelroRioStatusMaintenanceDTO> lstDataTransferObjects = new List<PelroRioStatusMaintenanceDTO>();

				PELRORIO_LoginStatus_DB objStatusMaster = new PELRORIO_LoginStatus_DB();
				// The ToList extension maps the result table's columns onto the status maintenance
				// DTO.
				return objStatusMaster.DB_Get_LoginStatus_By_Group(GroupID).ToList<PelroRioStatusMaintenanceDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public bool IsAARUser(string UserID)
		{
			try
			{
				// The answer comes entirely from the shared modLSSCommon helper; this method only
				// adds the exception wrapping.
				return modLSSCommon.IsAARUser(UserID);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
		}

		public PelroRioApplicationInfoDTO[] GetRegistrationDataFor(string ApplicationID, bool SelectOnlyConfiguredExtensions, params string[] FieldNames)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// FieldNames is a params array, so a caller that names no fields passes an empty
				// array through to the query.
				return objLSS.DB_Get_Registration_Data_By(ApplicationID, SelectOnlyConfiguredExtensions, FieldNames).ToList<PelroRioApplicationInfoDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public bool UpdateUserLoginStatus(string GroupID, string UserID, string OldLoginStatus, string NewLoginStatus, string LoginStatusChangeReason, PelroRioAuditRequest AuditRequest)
		{
			try
			{
				PELRORIO_LoginStatus_DB objLoginStatus = new PELRORIO_LoginStatus_DB();
				// AuditRequest is dereferenced here inside the try, so a null AuditRequest
				// surfaces as a wrapped NullReferenceException rather than a false result.
				return objLoginStatus.ProcessOverrideLoginStatusRequest(UserID, GroupID, OldLoginStatus, NewLoginStatus, LoginStatusChangeReason, AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID, AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath);
			}
			catch (Exception ex)
			{
				if (!(AuditRequest == null))
				{
					throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
				}
				else
					throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public PelroRioCommonResponse CreateStatusOverrideProposal(string UserID, string GroupID, string Status, string Reason, string MakerUserID, string MakerGroupID, string MakerRequestIP)
		{
			try
			{
				PELRORIO_LoginStatus_DB objLoginStatus = new PELRORIO_LoginStatus_DB();
				PelroRioCommonResponse objResponse = new PelroRioCommonResponse();
				// The DB call writes its message straight into the response's ResponseMessage
				// field through the ref argument. Its bool result only chooses between Success and
				// Failed.
				if (objLoginStatus.Make_Proposal_For_Override_Login_Status(UserID, GroupID, Status, Reason, MakerUserID, MakerGroupID, MakerRequestIP, ref objResponse.ResponseMessage))
				{
					objResponse.Status = PelroRioProcessStatus.Success;
				}
				else
				{
					objResponse.Status = PelroRioProcessStatus.Failed;
				}

				return objResponse;
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public bool IsGroupExists(string GroupID)
		{
			try
			{
				// GroupTables.Both asks the check to look in both group tables, so a group found
				// in either one counts as existing.
				return LSSCommonDB.GroupExists(GroupID, GroupTables.Both, null);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
		}

		public string QListOfGroupAdministrationRoles()
		{
			try
			{
				// Returns the role list as one string built by modLSSCommon, not as an array.
				return modLSSCommon.QListOfGroupAdministrationRoles();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
		}

		public string QListOfSystemGroupRole()
		{
			try
			{
				return modLSSCommon.QListOfSystemGroupRole();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
		}


		public bool ExternalIDColumnExists()
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// Answers from the database schema through the DB helper.
				return objLSS.ExternalIDColumnExists();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public PelroRioEntityDTO[] GetSELAEntityListForUser(string UserID)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// Rows are mapped to entity DTOs by the ToList extension, in the order the query
				// returns them.
				return objLSS.DB_GET_ALL_SELA_ENTITY_ID_NAME_PAIRS_By_User(UserID).ToList<PelroRioEntityDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public PelroRioEntityDTO[] GetEntityListAfterExclusions(params string[] ExcludeEntityNames)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// ExcludeEntityNames is a params array; calling with no names passes an empty
				// array, leaving the exclusion filter empty.
				return objLSS.DB_GET_ALL_ENTITY_ID_NAME_PAIRS(ExcludeEntityNames).ToList<PelroRioEntityDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public string[] GetAllDefinedRoles()
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// Only the first column of each row is read, by index, so the role column's name
				// in the query does not matter.
				return objLSS.DB_GET_ALL_DISTINCT_GROUP_ROLES().Rows.Cast<System.Data.DataRow>().Select(dr => Conversions.ToString(dr[0])).ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public int GetUserCountInGroup(string GroupID)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// The count comes back as an int from the DB helper.
				return objLSS.GetUserCountInGroup(GroupID);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public PelroRioGroupEntityPairDTO[] GetAllGroupLevelAdministratorsByEntity(int EntityID)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				var data = objLSS.GetAllGroupLevelAdministrators(EntityID);
				// Each row becomes one EntityID and GroupID pair. Conversions.ToInteger throws on
				// an EntityID it cannot convert, and that exception is wrapped below.
				return data.Rows.Cast<System.Data.DataRow>().Select(dr => dr).Select(dr => new PelroRioGroupEntityPairDTO
				{
					EntityID = Conversions.ToInteger(dr.GetRecordValue("EntityID")),
					GroupID = Conversions.ToString(dr.GetRecordValue("GroupID"))
				}).ToList().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public PelroRioGroupEntityPairDTO[] GetAllGroupLevelAuthorizersByEntity(int EntityID)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				var data = objLSS.GetAllGroupLevelAuthorizers(EntityID);
				// Same row mapping as the administrators list, applied to the authorizer query for
				// the entity.
				return data.Rows.Cast<System.Data.DataRow>().Select(dr => dr).Select(dr => new PelroRioGroupEntityPairDTO
				{
					EntityID = Conversions.ToInteger(dr.GetRecordValue("EntityID")),
					GroupID = Conversions.ToString(dr.GetRecordValue("GroupID"))
				}).ToList().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}
		public PelroRioUserInfoDTO[] GetAllUsersInGroup(string GroupID, LoginUsersCategory AuthorizationStatus)
		{
			try
			{
				// AuthorizationStatus picks which category of logins the query reads for the
				// group.
				return new PELRORIO_LSS_DB().DB_Read_AllLoginData(GroupID, AuthorizationStatus).ToList<PelroRioUserInfoDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}

		public PelroRioGroupInfoDTO[] GetFilteredGroupsList(string SessionUserID, string SessionUserGroupID, string SessionUserRole, string SessionUserHomeEntityName, FilterOn SearchIn, string SearchFor, LoginUsersCategory AuthorizationStatus)
		{
			try
			{
				PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
				var data = objLSSDB.DB_Read_All_Group_Info(SessionUserID, SessionUserGroupID, SessionUserRole, SessionUserHomeEntityName, SearchFor, SearchIn, AuthorizationStatus);
				// The hyphenated column names must match the query's result exactly.
				// Conversions.ToBoolean and ToDate throw on values they cannot convert, so one bad
				// row fails the whole call through the catch.
				return data.Rows.Cast<System.Data.DataRow>().Select(dr => dr).Select(dr => new PelroRioGroupInfoDTO
				{
					p_U_Id = Conversions.ToString(dr.GetRecordValue("Group-ID")), 
					p_Name = Conversions.ToString(dr.GetRecordValue("Group-Name")), 
					p_Role = Conversions.ToString(dr.GetRecordValue("Group-Role")), 
					p_EntityID = Conversions.ToInteger(dr.GetRecordValue("Group-Entity-ID")), 
					p_EntityName = Conversions.ToString(dr.GetRecordValue("Group-Entity-Name")), 
					IsEnabled = Conversions.ToBoolean(dr.GetRecordValue("Is-Group-Enabled")), 
					IsDeleted = Conversions.ToBoolean(dr.GetRecordValue("Is-Group-Deleted")), 
					IsAddProposal = Conversions.ToBoolean(dr.GetRecordValue("Is-Group-Add-Proposal")), 
					IsEditProposal = Conversions.ToBoolean(dr.GetRecordValue("Is-Group-Edit-Proposal")), 
					IsDeleteProposal = Conversions.ToBoolean(dr.GetRecordValue("Is-Group-Delete-Proposal")), 
					AddedBy = Conversions.ToString(dr.GetRecordValue("Added-By")), 
					AddedOn = Conversions.ToDate(dr.GetRecordValue("Added-On")), 
					VerifiedBy = Conversions.ToString(dr.GetRecordValue("Verified-By")), 
					VerifiedOn = Conversions.ToDate(dr.GetRecordValue("Verified-On")) 
				}).ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}


		public PelroRioSessionInfoDTO[] GetUserSessionDetails(string SessionUserID, string SessionUserHomeEntityName, FilterOn SearchedOn, string SearchedFor, PelroRioLoginSessionState SessionState)
		{
			try
			{
				PELRORIO_LSS_DB objLSS = new PELRORIO_LSS_DB();
				// The role is not taken from the caller but looked up by building a
				// PelroRio_Login_Entity_Manager for SessionUserID. That lookup runs inside the
				// try, so its failures are wrapped as well.
				var data = objLSS.DB_Get_Login_Details(SessionUserID, new PelroRio.SVCLib.Core.LSS.PelroRio_Login_Entity_Manager(SessionUserID).Role, SearchedOn, SearchedFor, SessionState);
				return data.ToList<PelroRioSessionInfoDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
			}
		}
	}
}

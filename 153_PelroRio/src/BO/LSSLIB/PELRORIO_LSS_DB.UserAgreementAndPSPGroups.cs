/*
 * Builds and runs SQL against the common database for login and group administration. It writes an
 * audit-log INSERT…SELECT for entity member map rows, toggles a login's active flag with an audit
 * entry, and reads department lists. It also reads and writes a user's agreement-acceptance flag,
 * checks whether an external ID is already mapped within a group, and lists the groups a logged-in
 * user may work with. Most methods get their own accessor from PELRORIO_DB_FACTORY for
 * DBN.CommonDBName, but the audit-SQL builder, the active toggle and the duplicate check can run
 * on an accessor the caller passes in. Caller values reach SQL as parameters, while database names
 * and WNLC() text are joined into the query string. Every catch records the error with
 * ProjectData.SetProjectError and rethrows.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.BO.LSSLIB {
    internal partial class PELRORIO_LSS_DB {

        /// <summary>
        /// Returns the text of an INSERT…SELECT that copies the current Entity_member_map row for
        /// I_Entity_MemberMap_ID into Entity_member_map_log, and fills oParam[0..4]. It executes
        /// nothing, so the caller must run the text with the same oParam, which must have at least
        /// five slots.
        /// </summary>
        public string DB_Get_Entity_MemberMap_Log_Audit_Trail_SQL(string I_strOperation, string I_Entity_MemberMap_ID, string I_StrAppUser, IFINIQDBAccess oDB, ref IDbDataParameter[] oParam, string IP)
		{
			string result = null;
			StringBuilder sb;
			string strAuditFlag = string.Empty;
			string strIP = string.Empty;
			string OldNewFlag = string.Empty;
			
			try {
				sb = new StringBuilder();
				strIP = IP;

				switch (I_strOperation.Trim().ToUpper()) {
                    case "I":
                        strAuditFlag = "I";
                        OldNewFlag = "N";
                        break;
                    case "UO":
                        strAuditFlag = "U";
                        OldNewFlag = "O";
                        break;
                    case "D":
                        strAuditFlag = "D";
                        OldNewFlag = "O";
                        break;
                    case "UN":
                        strAuditFlag = "U";
                        OldNewFlag = "N";
                        break;
                }

				// The two branches differ only in Sequence_Id. UN reuses the highest Sequence_Id
				// already logged for this map id, while every other code adds one to it. So with a
				// current max of 4, a UO call writes 5 and a following UN also writes 5, pairing
				// the old and new rows.
				if (Strings.UCase(Strings.Trim(I_strOperation)) == "UN") {
					sb.Append("INSERT INTO Entity_member_map_log (");
					// When IsIdentitySet returns false, Audit_ID is named here and filled by the
					// subselect below as MAX(Audit_ID)+1, or 1 on an empty log. The column list
					// and the select list must stay in step, so both checks use the same
					// arguments.
					if (oDB.IsIdentitySet(Conversions.ToString(5), "Entity_member_map_log", "Audit_ID") == false) {
						sb.Append(" Audit_ID,");
					}
					sb.Append(" Entity_membermap_id,EMM_entity_id,member_id,member_type,");
					sb.Append(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
					sb.Append(" SELECT");
					if (oDB.IsIdentitySet(Conversions.ToString(5), "Entity_member_map_log", "Audit_ID") == false) {
						sb.Append(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM Entity_member_map_log  WITH (NOLOCK)) Audit_ID,");
					}
					// The source column entity_id lands in log column EMM_entity_id; this order
					// must match the column list above.
					sb.Append(" Entity_membermap_id,entity_id,member_id,member_type,");
					sb.Append(" @IUDFlag, @OldNewFlag , @AppUser , GETDATE(),");
					// When no log row exists yet for this map id, the CASE yields '1'.
					sb.Append(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
					sb.Append(" FROM Entity_member_map_log  WITH (NOLOCK) Where Entity_membermap_id= @EMMID)  , ");
					sb.Append("  @IPAddr ");
					// If no Entity_member_map row matches @EMMID, the SELECT yields nothing and
					// the INSERT writes no rows.
					sb.Append(" From Entity_member_map  WITH (NOLOCK) Where Entity_membermap_id= @EMMID ");

					// Parameter names must match the placeholders in the text; @EMMID appears
					// twice in the SQL but is bound once.
					oParam[0] = oDB.GetINParameter("@IUDFlag", strAuditFlag, DbType.String);
                    oParam[1] = oDB.GetINParameter("@OldNewFlag", OldNewFlag, DbType.String);
                    oParam[2] = oDB.GetINParameter("@AppUser", I_StrAppUser, DbType.String);
                    oParam[3] = oDB.GetINParameter("@EMMID", I_Entity_MemberMap_ID, DbType.String);
					oParam[4] = oDB.GetINParameter("@IPAddr", strIP, DbType.String);

				} else {
					sb.Append("INSERT INTO Entity_member_map_log (");
					if (oDB.IsIdentitySet(Conversions.ToString(5), "Entity_member_map_log", "Audit_ID") == false) {
						sb.Append(" Audit_ID,");
					}
					sb.Append(" Entity_membermap_id,EMM_entity_id,member_id,member_type,");
					sb.Append(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
					sb.Append(" SELECT");
					if (oDB.IsIdentitySet(Conversions.ToString(5), "Entity_member_map_log", "Audit_ID") == false) {
						sb.Append(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM Entity_member_map_log  WITH (NOLOCK)) Audit_ID,");
					}
					sb.Append(" Entity_membermap_id,entity_id,member_id,member_type,");
					sb.Append("  @IUDFlag , @OldNewFlag , @AppUser , GETDATE(),");
					// Worked example: an existing max of 3 gives 4, and no rows gives '1'.
					sb.Append(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) + 1 END");
					sb.Append(" FROM Entity_member_map_log  WITH (NOLOCK) Where Entity_membermap_id = @EMMID)  , ");
					sb.Append("  @IPAddr ");
					sb.Append(" From Entity_member_map  WITH (NOLOCK) Where Entity_membermap_id = @EMMID ");

					oParam[0] = oDB.GetINParameter("@IUDFlag", strAuditFlag, DbType.String);
                    oParam[1] = oDB.GetINParameter("@OldNewFlag", OldNewFlag, DbType.String);
                    oParam[2] = oDB.GetINParameter("@AppUser", I_StrAppUser, DbType.String);
                    oParam[3] = oDB.GetINParameter("@EMMID", I_Entity_MemberMap_ID, DbType.String);
					oParam[4] = oDB.GetINParameter("@IPAddr", strIP, DbType.String);

				}

				result = sb.ToString();
				
				return result;

			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				Exception ex1 = ex;
				throw;
			}
			
		}

        /// <summary>
        /// Flips the Active bit of the Login row for UserID. For users found only in Login, it also
        /// writes an update audit entry through DBLoginAuditTrail. With a null oDB it opens its own
        /// common-database accessor and transaction; otherwise it uses the accessor passed in.
        /// Returns true on success and false when the audit step reports failure, after rolling
        /// back.
        /// </summary>
        public bool UpdateUserActiveDeactive(string UserID, string LoginID, IFINIQDBAccess oDB, string IP)
        {
            bool result;
            bool blnTransaction = false;
            string StrName = string.Empty;
            string strUserID = string.Empty;
            string strassword_1 = string.Empty;
            string strassword_2 = string.Empty;
            string strEntityID = string.Empty;
            string strAuditFlag = string.Empty;
            string IPAddress = string.Empty;
            DataTable dt;
            bool blnNewLogin = false;
            // This one-slot array is replaced by a fresh array before each query.
            IDbDataParameter[] parm = new IDbDataParameter[1];
            try
            {
                if (oDB as object == null) {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // Only a self-created accessor starts a transaction here, and blnTransaction
                    // records that case.
                    oDB.BeginTransaction(OnErrorAction.RollBack);
                    blnTransaction = true;
                }
                parm[0] = oDB.GetINParameter("@UserID", UserID, DbType.String);
                // NewLogin is checked first. A match sets blnNewLogin, which later skips the audit
                // step.
                dt = oDB.GetDataTable("Select * from NewLogin " + DB_Com_Methods.WNLC() + " where L_Id=@UserID", parm);
                parm = null;
                UserData UD;
                if (dt.Rows.Count > 0) {
                    UD = new UserData();
                    UD.Host = dt.Rows[0]["Host"].ToString();
                    UD.U_Id = dt.Rows[0]["U_Id"].ToString();
                    UD.L_Id = dt.Rows[0]["L_Id"].ToString();
                    // Null password columns become empty strings, so UserData never holds DBNull.
                    if (Information.IsDBNull(RuntimeHelpers.GetObjectValue(dt.Rows[0]["Password_1"]))) {
                        UD.Password_1 = "";
                    } else {
                        UD.Password_1 = dt.Rows[0]["Password_1"].ToString();
                    }
                    if (Information.IsDBNull(RuntimeHelpers.GetObjectValue(dt.Rows[0]["Password_2"]))) {
                        UD.Password_2 = "";
                    } else {
                        UD.Password_2 = dt.Rows[0]["Password_2"].ToString();
                    }
                    UD.NL_Entity_Id = dt.Rows[0]["NL_Entity_Id"].ToString();
                    blnNewLogin = true;
                } else {
                    parm = new IDbDataParameter[1];
                    parm[0] = oDB.GetINParameter("@UserID", UserID, DbType.String);
                    // Falls back to Login. If this finds no row either, UD stays a blank UserData
                    // and is still passed to the audit step.
                    dt = oDB.GetDataTable("SELECT * FROM Login  " + DB_Com_Methods.WNLC() + " WHERE L_Id=@UserID", parm);
                    UD = new UserData();
                    parm = null;
                    if (dt.Rows.Count > 0) {
                        UD.L_Status = dt.Rows[0]["L_Status"].ToString();
                        // Active is read before the toggle below, so the audit entry carries the
                        // prior state as "1" or "0".
                        if (Conversions.ToBoolean(dt.Rows[0]["Active"])) {
                            UD.Active = "1";
                        } else {
                            UD.Active = "0";
                        }
                        UD.Host = dt.Rows[0]["Host"].ToString();
                        UD.U_Id = dt.Rows[0]["U_Id"].ToString();
                        UD.L_Id = dt.Rows[0]["L_Id"].ToString();
                        if (Information.IsDBNull(RuntimeHelpers.GetObjectValue(dt.Rows[0]["Password_1"]))) {
                            UD.Password_1 = "";
                        } else {
                            UD.Password_1 = dt.Rows[0]["Password_1"].ToString();
                        }
                        if (Information.IsDBNull(RuntimeHelpers.GetObjectValue(dt.Rows[0]["Password_2"]))) {
                            UD.Password_2 = "";
                        } else {
                            UD.Password_2 = dt.Rows[0]["Password_2"].ToString();
                        }
                        // Login keeps the entity in Login_Entity_Id; it goes into the same
                        // NL_Entity_Id field that the NewLogin path fills.
                        UD.NL_Entity_Id = dt.Rows[0]["Login_Entity_Id"].ToString();
                    }
                }
                string sSQL = string.Empty;
                parm = new IDbDataParameter[1];
                // XOR with 1 flips the bit, so 1 becomes 0 and 0 becomes 1. The update targets
                // Login even when the user was found in NewLogin.
                sSQL = "update login set active=active^1 where l_id=@UserID;";
                parm[0] = oDB.GetINParameter("@UserID", UserID, DbType.String);
                oDB.ExecuteSQL(sSQL, parm);


                // The commit comes before the audit step. DBLoginAuditTrail receives oDB by ref,
                // and its boolean result chooses between a second commit and a rollback.
                oDB.CommitTransaction(OnErrorAction.RollBack, true);
                // Only Login users get an audit entry; NewLogin users return true without one.
                if (blnNewLogin == false) {
                    if (DBLoginAuditTrail("U", UD, LoginID, ref oDB, IP)) {
                        oDB.CommitTransaction(OnErrorAction.RollBack, true);
                        result = true;
                    } else {
                        oDB.RollBackTransaction(true);
                        result = false;
                    }
                } else {
                    result = true;
                }
            } catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception ex1 = ex;
                throw;
            } finally {
                if (blnTransaction) {
                    oDB = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the active RM department rows for one entity from Common_Data. Through
        /// DisplayMember and ValueMember it tells the caller which columns hold the shown name and
        /// the code, for list binding.
        /// </summary>
        public DataTable GetAllRMDepartments_WithEntityID(ref string DisplayMember, ref string ValueMember, string EntityID)
        {
            DataTable result;
            StringBuilder sb;
            IFINIQDBAccess oDBAccessor;
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                sb = new StringBuilder();

                DisplayMember = "DepartmentName";
                ValueMember = "DepartmentCode";

                // The column aliases must equal the DisplayMember and ValueMember strings set
                // above.
                sb.Append(" SELECT Data_Value [DepartmentName] ");
                sb.Append(" , Misc1 AS [DepartmentCode] ");
                sb.Append(" FROM Common_Data WITH (NOLOCK) ");
                sb.Append(" WHERE Data_Type = 'EQC_RM_DeptName' AND Misc2='Active' AND entity_id=@EntityID");

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms[0] = oDBAccessor.GetINParameter("@EntityID", EntityID, DbType.String);

                result = oDBAccessor.GetDataTable(sb.ToString(), parms);
            } catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception ex1 = ex;
                throw;
            } finally {
                sb = null;
                oDBAccessor = null;
            }
            return result;
        }

        /// <summary>
        /// Sets Login_Misc.UserAgreementAcceptance for loggedInUserID in its own transaction; only
        /// that ID and acceptanceFlag reach the query. Returns true only when exactly one row
        /// changed.
        /// </summary>
        internal bool UpdateUserAgreementFlagFor(string loggedInUserID, string loggedInUserGroupID, string loggedInUserRole,
                                                 int loggedInUserHomeEntityID, bool acceptanceFlag) {
            bool functionReturnValue;
            StringBuilder sqlQuery = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> parameters = null;
            int recordsAffected = 0;

            try {
                sqlQuery = new StringBuilder();
                // The common database name is prefixed into the text, so the update addresses that
                // database's Login_Misc by full name.
                sqlQuery.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Misc WITH(ROWLOCK) ");
                sqlQuery.Append(" SET UserAgreementAcceptance = @UserAgreementAcceptance");
                sqlQuery.Append(" WHERE L_ID = @LID ");

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters = new List<IDbDataParameter>();
                parameters.Add(oDBAccessor.GetINObjectParameter("@UserAgreementAcceptance", acceptanceFlag, DbType.Boolean));
                parameters.Add(oDBAccessor.GetINParameter("@LID", loggedInUserID, DbType.String));

                try {
                    oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                    oDBAccessor.ExecuteSQL(sqlQuery.ToString(), parameters.ToArray(), ref recordsAffected);

                    // Exactly one row is required. Zero rows (no Login_Misc row for the user) or
                    // more than one rolls back and returns false.
                    bool updateFalg = recordsAffected == 1;
                    if (updateFalg) {
                        oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                    }
                    else {
                        oDBAccessor.RollBackTransaction();
                    }

                    functionReturnValue = updateFalg;
                }
                catch (Exception ex) {
                    ProjectData.SetProjectError(ex);
                    Exception ex1 = ex;
                    modLSSCommon.WriteErrorLog(ex1.ToString());
                    if (oDBAccessor != null)
                        oDBAccessor.RollBackTransaction();
                    throw;
                }
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception ex1 = ex;
                throw;
            }
            finally {
                oDBAccessor = null;
                parameters = null;
                sqlQuery = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Reads the acceptance flag for loggedInUserID from Login_Misc; the other arguments are
        /// not used.
        /// </summary>
        internal bool GetUserAgreementAcceptanceFlagFor(string loggedInUserID, string loggedInUserGroupID, string loggedInUserRole,
                                                        int loggedInUserHomeEntityID) {
            bool functionReturnValue;
            StringBuilder sqlQuery = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> parameters = null;

            try {
                sqlQuery = new StringBuilder();
                // IsNull maps a NULL column to 0, so a stored NULL reads as false.
                sqlQuery.Append(" Select IsNull(UserAgreementAcceptance, 0) From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Misc With(NoLock) ");
                sqlQuery.Append(" Where L_ID = @LID");

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters = new List<IDbDataParameter>();
                parameters.Add(oDBAccessor.GetINParameter("@LID", loggedInUserID, DbType.String));

                object dataAvailableForUser = oDBAccessor.ExecuteScalar(sqlQuery.ToString(), parameters.ToArray(), "False");

                // "False" is passed as ExecuteScalar's third argument. Convert.ToBoolean turns the
                // string "False" into false and a bit value of 0 or 1 into false or true.
                functionReturnValue = Convert.ToBoolean(dataAvailableForUser);
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception ex1 = ex;
                throw;
            }
            finally {
                oDBAccessor = null;
                parameters = null;
                sqlQuery = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Reports whether another login in group GroupID already uses ExternalID, ignoring the
        /// login MapAttemptedFinIQID itself. Login rows count only when Active = 1, while NewLogin
        /// rows count whatever their state. A caller may pass its own accessor; otherwise one for
        /// the common database is created.
        /// </summary>
        internal bool IsExternalIDDuplicatedInGroup(string ExternalID, string GroupID, string MapAttemptedFinIQID, 
                                                    IFINIQDBAccess oDBAccessor = null) {
            bool functionReturnValue;
            StringBuilder sqlQuery;
            List<IDbDataParameter> parameters;

            try {

                // An ordinal compare against "" gives 0 for an empty string and a negative value
                // for null, so both return false without a query.
                if (string.Compare(ExternalID, "", StringComparison.Ordinal) <= 0) {
                    return false;
                }

                sqlQuery = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                sqlQuery.Append(" IF EXISTS ( ");
                sqlQuery.Append(" \t\tSELECT 1 ");
                // The WNLC() text follows each table name in the query.
                sqlQuery.Append(" \t\tFROM [Login] ").Append(DB_Com_Methods.WNLC());
                sqlQuery.Append(" \t\tWHERE External_ID = @ExternalID ");
                sqlQuery.Append(" \t\t\tAND U_ID = @GroupID ");
                sqlQuery.Append(" \t\t\tAND L_ID <> @MapAttemptedFinIQID ");
                sqlQuery.Append(" \t\t\tAND Active = 1 ");
                sqlQuery.Append(" \t\t ");
                sqlQuery.Append(" \t\tUNION ");
                sqlQuery.Append(" \t\t ");
                sqlQuery.Append(" \t\tSELECT 1 ");
                sqlQuery.Append(" \t\tFROM [NewLogin] ").Append(DB_Com_Methods.WNLC());
                sqlQuery.Append(" \t\tWHERE External_ID = @ExternalID ");
                sqlQuery.Append(" \t\t\tAND U_ID = @GroupID ");
                sqlQuery.Append(" \t\t\tAND L_ID <> @MapAttemptedFinIQID ");
                sqlQuery.Append(" \t\t) ");
                sqlQuery.Append(" BEGIN ");
                // The T-SQL batch writes its answer into the output parameter
                // @AlreadyMappedInGroup instead of returning rows.
                sqlQuery.Append("\tSET @AlreadyMappedInGroup = 1 ");
                sqlQuery.Append(" END ");
                sqlQuery.Append(" ELSE ");
                sqlQuery.Append(" BEGIN ");
                sqlQuery.Append("\tSET @AlreadyMappedInGroup = 0 ");
                sqlQuery.Append(" END ");

                if (oDBAccessor == null) {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                parameters.Add(oDBAccessor.GetINParameter("@ExternalID", ExternalID, DbType.String));
                parameters.Add(oDBAccessor.GetINParameter("@GroupID", GroupID, DbType.String));
                parameters.Add(oDBAccessor.GetINParameter("@MapAttemptedFinIQID", MapAttemptedFinIQID, DbType.String));

                // The output parameter starts at 0 with DbType.Boolean, meaning false until the
                // batch sets it.
                IDbDataParameter outputValuePar = oDBAccessor.GetOUTParameter("@AlreadyMappedInGroup", 0, DbType.Boolean);

                parameters.Add(outputValuePar);

                oDBAccessor.ExecuteSQL(sqlQuery.ToString(), parameters.ToArray());

                bool result = false;
                // The output value is turned into text and parsed. "True" gives true, and anything
                // TryParse cannot read leaves result false.
                bool.TryParse(Conversions.ToString(outputValuePar.Value), out result);

                functionReturnValue = result;
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception ex1 = ex;
                throw;
            }
            finally {
                parameters = null;
                sqlQuery = null;
            }

            return functionReturnValue;

        }

        /// <summary>
        /// Returns the user groups (Users rows) a logged-in user may work with. The choice depends
        /// on whether multi-entity mode is on and on LoggedInUserHomeEntityName, which is compared
        /// with SysAdm, SysAut, SupAdm and SupAut. In the default case, group-level administration
        /// can further narrow the rows by the user's role.
        /// </summary>
        internal DataTable DB_Get_PSP_Groups(string LoggedinUserID, string LoggedInUserHomeEntityName, string LoggedInUserRole) {

            IFINIQDBAccess oAccessor;
            StringBuilder sb;
            DataTable DT = null;
            List<IDbDataParameter> parms;

            string StrApplingGroupsBasedOn = "";

            try {
                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                parms = new List<IDbDataParameter>();

                StrApplingGroupsBasedOn = LoggedInUserHomeEntityName;
                if (PelroRio_LoginHandler.IsMultiEntityEnabled()) {
                    // For SysAdm or SysAut, returns all groups whose role is in the administrative
                    // list, with the role column added. No parameters are used.
                    if (StrApplingGroupsBasedOn == "SysAdm" | StrApplingGroupsBasedOn == "SysAut") {
                        sb.Append(" ");
                        sb.Append("  SELECT U_Id,users_entity_id,role FROM Users ");
                        sb.Append(" WHERE  Role IN('SysAdm','SysAut','EntAdm','EntAut','DBA', 'SupAdm', 'SupAut') ");
                        sb.Append(" ORDER BY U_Id ");
                    } else if (StrApplingGroupsBasedOn == "SupAdm" | StrApplingGroupsBasedOn == "SupAut") {
                        // For SupAdm or SupAut, returns application-role groups whose entity is
                        // mapped to this user in Entity_Member_Map with member type SELA.
                        sb.Append(" SELECT U_Id,users_entity_id FROM Users " + DB_Com_Methods.WNLC());
                        sb.Append(" WHERE [Role] = 'Application'");
                        sb.Append(" AND Users_Entity_Id IN (SELECT Entity_Id FROM Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_Type = 'SELA' AND Member_Id = @LoggedinUserID)");
                        parms.Add(oAccessor.GetINParameter("@LoggedinUserID", LoggedinUserID, DbType.String));
                    } else {
                        sb.Append(" ");
                        // Default case: groups of the named entity, found by joining Entity_Master
                        // on the name, excluding built-in ids Adm, Aut and Reg and the
                        // administrative roles.
                        sb.Append(" SELECT U.U_Id,users_entity_id FROM Users U, Entity_Master EM ");
                        sb.Append(" WHERE U.U_Id NOT IN ('Adm','Aut','Reg') AND U.Role NOT IN('SysAdm','SysAut','EntAdm','EntAut','DBA')");
                        sb.Append(" AND EM.Entity_Name = @EntityName AND U.Users_Entity_Id = EM.Entity_Id");
                        parms.Add(oAccessor.GetINParameter("@EntityName", StrApplingGroupsBasedOn, DbType.String));
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration) {
                            // GrpAdm and GrpAut are values of one string, so @LoggedinUserID is
                            // added at most once. Such users see only groups whose Group_Admin or
                            // Group_Aut matches their own Login U_ID.
                            if (LoggedInUserRole == "GrpAdm") {
                                sb.Append(" AND U.Group_Admin IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = @LoggedinUserID)");
                                parms.Add(oAccessor.GetINParameter("@LoggedinUserID", LoggedinUserID, DbType.String));
                            }

                            if (LoggedInUserRole == "GrpAut") {
                                sb.Append(" AND U.Group_Aut IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = @LoggedinUserID)");
                                parms.Add(oAccessor.GetINParameter("@LoggedinUserID", LoggedinUserID, DbType.String));
                            }
                        }
                        sb.Append(" ORDER BY U_Id");
                    }
                }
                 else {
                    // Without multi-entity mode, every group except Adm, Aut and Reg is returned
                    // and parms stays empty.
                    sb.Append(" ");
                    sb.Append(" SELECT U.U_Id FROM Users U");
                    sb.Append(" WHERE U.U_Id NOT IN ('Adm','Aut','Reg')");
                    sb.Append(" ORDER BY U_Id");
                }

                // parms may be empty, in which case ToArray passes a zero-length array.
                DT = oAccessor.GetDataTable(sb.ToString(), parms.ToArray());
            } catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception ex1 = ex;
                throw;
            } finally {
                sb = null;
            }

            return DT;

        }
    }
}

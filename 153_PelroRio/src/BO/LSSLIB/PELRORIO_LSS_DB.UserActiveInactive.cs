/*
 * Moves a user between pending and live account tables and answers lookups about user status and
 * who created a login. ActiveInactive runs in one transaction on the common database. If the login
 * is already in Login, it hands off to UpdateUserActiveDeactive. Otherwise it copies the NewLogin
 * row into Login, maps the login to its entity, promotes a pending group from NewUser into Users,
 * copies the group's application access to the login, and writes audit rows along the way before
 * committing. The other methods are read-only queries, each on its own accessor from
 * PELRORIO_DB_FACTORY; GetGroupID_V2 searches Login and NewLogin within a scope set by the
 * caller's role.
 */
using PelroRio.SVCLib.Core.DB;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Text;
using System.Linq;
using System.DirectoryServices.AccountManagement;
using PelroRio.DataContracts.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        #region "General UserLinkCover"

        /// <summary>
        /// Activates a login and returns true after commit, or false if an application-access log
        /// insert fails; any exception rolls back and is rethrown. UserID is the login (L_Id) and
        /// GroupID the group (U_Id / NU_Id). LoginID is the acting user written into created,
        /// authorised and audit columns. ServerDate must parse as a date because it is formatted
        /// for the log rows, and g_SS_IP is cut to 16 characters for AuditIp.
        /// </summary>
        public bool ActiveInactive(string UserID, string GroupID, string LoginID, string EntityId, string ServerDate, string g_SS_IP, string IP)
        {
            // Set when a Login row already exists; it chooses between the short update path and
            // the full promotion path below.
            bool ConvertToExistingUser = false;
            string SQL;
            // Holds the next ApplicationAccess_Log audit id, recomputed for each access row
            // inserted.
            string strAuditId = "";
            IFINIQDBAccess IObj = null;

            try
            {
                // Every statement below runs on this one accessor so they share the transaction
                // begun next; the final commit or any rollback covers all of them together.
                IObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IObj.BeginTransaction();

                // Any row in Login for this id means the account is already live.
                SQL = "SELECT * FROM Login " + DB_Com_Methods.WNLC() + " WHERE L_id=@UserID";
                IDbDataParameter[] IDBParam = new IDbDataParameter[1];
                IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                DataTable dataTable = IObj.GetDataTable(SQL, IDBParam);
                IDBParam = null;
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    ConvertToExistingUser = true;
                }
                // To Convert to Existing User
                // No Records in Login for UserID
                if (ConvertToExistingUser)
                {
                    // Existing logins skip every promotion step and go straight to commit;
                    // UpdateUserActiveDeactive gets the same accessor, so its writes join this
                    // transaction.
                    UpdateUserActiveDeactive(UserID, LoginID, IObj, IP);
                }
                if (!ConvertToExistingUser)
                {
                    IDBParam = new IDbDataParameter[1];

                    // Copies the pending NewLogin row into Login with every access flag '0',
                    // active '1' and status 'N'; Misc1 takes Password_1 and Misc4 a fixed text. If
                    // NewLogin has no row for the id, the insert copies nothing.
                    SQL = " INSERT INTO Login ";
                    SQL += " (l_id,u_id,host,login_entity_id,printer,update_access,insert_access,select_access,active,delete_access,l_status,password_1,password_2, ";
                    SQL += " Misc1,Misc4,External_Id,Primary_Email_Address,DeptName)  select l_id,u_id,host,nl_entity_id,'0','0','0','0','1','0','N',password_1,password_2,Password_1,'Misc2',External_Id,Primary_Email_Address,DeptName  ";
                    SQL += " FROM NewLogin WHERE l_id=@UserID";

                    IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                    IObj.ExecuteSQL(SQL, IDBParam);
                    IDBParam = null;

                    IDBParam = new IDbDataParameter[1];
                    IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                    // Read after the Login insert but before the NewLogin row is deleted; these
                    // rows feed the entity-map audit and the UserData snapshot used for the delete
                    // audit.
                    DataTable dtb = IObj.GetDataTable("SELECT * FROM NewLogin " + DB_Com_Methods.WNLC() + " where L_Id=@UserID", IDBParam);
                    IDBParam = null;

                    /*Entity Mapping*/
                    if (IObj.IsIdentitySet(Conversions.ToString((int)DBN.CommonDBName), "entity_member_map", "Entity_MemberMap_Id"))
                    {
                        IDBParam = new IDbDataParameter[1];
                        IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);

                        // Maps the login to its entity with member type 'L', taking the entity
                        // from NewLogin's nl_entity_id.
                        SQL = "INSERT INTO Entity_Member_Map (Entity_Id,Member_Id,Member_Type)  ";
                        SQL += " SELECT nl_entity_id,l_id,'L' FROM NewLogin WHERE l_id=@UserID";
                        IObj.ExecuteSQL(SQL, IDBParam);
                        IDBParam = null;
                    }
                    else
                    {
                        // Next id is MAX+1, read with NOLOCK: a table whose highest id is 41
                        // yields 42, and an empty table yields 1 through ISNULL.
                        string SQL1 = " SELECT ISNULL(MAX(Entity_MemberMap_Id),0) + 1 FROM entity_member_map WITH(NOLOCK) ";
                        string strMMId = Conversions.ToString(IObj.ExecuteScalar(SQL1, "1"));

                        IDBParam = new IDbDataParameter[2];

                        SQL = " INSERT INTO entity_member_map ";
                        SQL += " (Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type)  ";
                        SQL += " select @Entity_MemberMap_Id,nl_entity_id,l_id,'L' from newlogin where l_id=@UserID";
                        IDBParam[0] = IObj.GetINParameter("@Entity_MemberMap_Id", strMMId, DbType.String);
                        IDBParam[1] = IObj.GetINParameter("@UserID", UserID, DbType.String);

                        IObj.ExecuteSQL(SQL, IDBParam);
                        IDBParam = null;
                    }
                    //audit Entity-Member Mapping
                    if (dtb.Rows.Count > 0)
                    {
                        IDbDataParameter[] IDBParam1 = new IDbDataParameter[1000];
                        for (int j = 0; j <= dtb.Rows.Count - 1; j++)
                        {
                            IDBParam1 = new IDbDataParameter[1000];
                            var SQL2 = DB_Get_Entity_MemberMap_Log_Audit_Trail_SQL("I", Conversions.ToString(dtb.Rows[j]["NL_Entity_Id"]), Conversions.ToString(dtb.Rows[j]["L_Id"]), IObj, ref IDBParam1, IP);
                            IObj.ExecuteSQL(SQL2, IDBParam1);
                        }
                    }

                    // Records the Login insert audit while the pending data still exists.
                    DBLoginAuditTrail("I", new UserData(UserID), LoginID, ref IObj, IP);
                    // Snapshot of the pending row for the delete audit; if dtb was empty it stays
                    // a default UserData.
                    UserData UserData = new UserData();
                    if (dtb.Rows.Count > 0)
                    {
                        UserData.Host = dtb.Rows[0]["Host"].ToString();
                        UserData.U_Id = dtb.Rows[0]["U_Id"].ToString();
                        UserData.L_Id = dtb.Rows[0]["L_Id"].ToString();

                        // Null passwords become empty strings so the audit receives text rather
                        // than DBNull.
                        if (Information.IsDBNull(dtb.Rows[0]["Password_1"]))
                        {
                            UserData.Password_1 = "";
                        }
                        else
                        {
                            UserData.Password_1 = dtb.Rows[0]["Password_1"].ToString();
                        }
                        if (Information.IsDBNull(dtb.Rows[0]["Password_2"]))
                        {
                            UserData.Password_2 = "";
                        }
                        else
                        {
                            UserData.Password_2 = dtb.Rows[0]["Password_2"].ToString();
                        }
                        UserData.NL_Entity_Id = dtb.Rows[0]["NL_Entity_Id"].ToString();
                    }
                    IDBParam = new IDbDataParameter[1];
                    // The pending row is removed only after its data was copied into Login and
                    // captured in UserData.
                    SQL = "DELETE FROM NEWLOGIN WHERE  L_ID=@UserID";
                    IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                    IObj.ExecuteSQL(SQL, IDBParam);
                    IDBParam = null;

                    // Audits the NewLogin delete using the snapshot taken before the row was
                    // removed.
                    DBNewLoginAuditTrail("D", UserData, LoginID, ref IObj, IP);

                    IDBParam = new IDbDataParameter[1];
                    SQL = "";
                    // Also clears any maker-stage entry for the login; when none exists the
                    // statement affects no rows.
                    SQL = "DELETE FROM NewLogin_Maker WHERE  L_ID=@UserID";
                    IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);

                    IObj.ExecuteSQL(SQL, IDBParam);
                    IDBParam = null;

                    dtb = null;

                    IDBParam = new IDbDataParameter[1];
                    IDBParam[0] = IObj.GetINParameter("@GroupID ", GroupID, DbType.String);
                    // Group promotion happens only while the group is still pending in NewUser; a
                    // group already in Users skips straight to the access copy.
                    dtb = IObj.GetDataTable("SELECT * FROM NewUser " + DB_Com_Methods.WNLC() + " WHERE NU_Id=@GroupID", IDBParam);
                    IDBParam = null;

                    if (dtb.Rows.Count > 0)
                    {
                        // Captures the pending group for both audits before its row is deleted;
                        // LoginID records who made the change.
                        GroupData GrpID = new GroupData();
                        {
                            ref var withBlock = ref GrpID;
                            withBlock.NU_ID = dtb.Rows[0]["NU_Id"].ToString();
                            withBlock.NU_Status = dtb.Rows[0]["NU_Status"].ToString();
                            withBlock.Name = dtb.Rows[0]["Name"].ToString();
                            withBlock.Group = dtb.Rows[0]["Group"].ToString();
                            withBlock.Address = dtb.Rows[0]["Address"].ToString();
                            withBlock.Mobile = dtb.Rows[0]["Mobile"].ToString();
                            withBlock.Phone = dtb.Rows[0]["Phone"].ToString();
                            withBlock.Fax = dtb.Rows[0]["Fax"].ToString();
                            withBlock.Email = dtb.Rows[0]["Email"].ToString();
                            withBlock.Role = dtb.Rows[0]["Role"].ToString();
                            withBlock.NU_Entity_Id = dtb.Rows[0]["NU_Entity_Id"].ToString();
                            withBlock.LoginID = LoginID;
                        }

                        IDBParam = new IDbDataParameter[1];
                        // Promotes the group into Users with status forced to 'E', whatever
                        // NU_Status held.
                        SQL = " INSERT INTO USERS (U_Id,U_Status,[Name],[Group],Address,Mobile,Phone,Fax,Email,Role,Users_Entity_Id) ";
                        SQL += " SELECT NU_Id,'E' as NU_Status,[Name],[Group],Address,Mobile,Phone,Fax,Email,Role,NU_Entity_Id ";
                        SQL += " FROM newuser where NU_ID=@GroupID";
                        IDBParam[0] = IObj.GetINParameter("@GroupID ", GroupID, DbType.String);

                        IObj.ExecuteSQL(SQL, IDBParam);
                        IDBParam = null;

                        // Insert audit for the promoted group, built from the captured NewUser
                        // values.
                        DBUserUserAuditTrail("I", GrpID, ref IObj, IP);


                        IDBParam = new IDbDataParameter[1];
                        // The NewUser row is deleted only after the Users insert and its audit,
                        // then the delete is audited too.
                        SQL = "DELETE FROM NEWUSER WHERE  NU_ID=@GroupID";
                        IDBParam[0] = IObj.GetINParameter("@GroupID ", GroupID, DbType.String);
                        IObj.ExecuteSQL(SQL, IDBParam);
                        IDBParam = null;
                        DBNewUserAuditTrail("D", GrpID, ref IObj, IP);

                    }

                    IDBParam = new IDbDataParameter[1];
                    // Reads the group's application access, with granted rows first. If one App_Id
                    // appears twice with different flags, the first row is copied. The later
                    // duplicate is then skipped by the per-login check below, which sees the row
                    // already inserted in this same transaction.
                    SQL = " SELECT Distinct App_Id,Application_Access,NEW_Application_Access FROM ApplicationAccess " + DB_Com_Methods.WNLC() + " WHERE U_Id=@GroupID order by Application_Access desc,New_Application_Access desc ";

                    IDBParam[0] = IObj.GetINParameter("@GroupID ", GroupID.Trim(), DbType.String);
                    DataTable dtbAppAccess = IObj.GetDataTable(SQL, IDBParam);
                    IDBParam = null;
                    if (dtbAppAccess != null)
                    {
                        foreach (DataRow dr in dtbAppAccess.Rows)
                        {
                            IDBParam = new IDbDataParameter[3];
                            // Skips applications this login already has under this group, so a
                            // rerun adds no duplicate rows.
                            SQL = "SELECT Distinct App_Id,Application_Access,NEW_Application_Access FROM ApplicationAccess " + DB_Com_Methods.WNLC() + " WHERE U_Id=@GroupID and App_ID =@App_Id and L_Id = @UserID";
                            IDBParam[0] = IObj.GetINParameter("@GroupID", GroupID.Trim(), DbType.String);
                            IDBParam[1] = IObj.GetINParameter("@App_Id", dr["App_Id"].ToString(), DbType.String);
                            IDBParam[2] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                            DataTable dtbAppAcc1 = IObj.GetDataTable(SQL, IDBParam);
                            IDBParam = null;
                            if (dtbAppAcc1.Rows.Count <= 0)
                            {
                                SQL = "";
                                // Bit written into the access log; it stays '0' unless the granted
                                // branch sets it to '1'.
                                string strGrant = "0";
                                // Decision table: both flags non-null, Application_Access
                                // non-blank and New_Application_Access true gives 1/1 when
                                // Application_Access is true, else 0/0. Any null or other
                                // combination gives 0/0. For example, a group row of (1,1) gives
                                // the login 1/1 and log grant 1, while (1,0) gives 0/0.
                                if (!Information.IsDBNull(dr["Application_Access"]) & !Information.IsDBNull(dr["New_Application_Access"]))
                                {
                                    if (Strings.Trim(Conversions.ToString(dr["Application_Access"])) != "" & Conversions.ToBoolean(dr["New_Application_Access"]))
                                    {
                                        if (!(Conversions.ToBoolean(dr["Application_Access"]) || Conversions.ToBoolean(dr["New_Application_Access"])))
                                        {
                                            continue;
                                        }
                                        else if (Conversions.ToBoolean(dr["Application_Access"]))
                                        {
                                            IDBParam = new IDbDataParameter[5];
                                            // createdat and AuthorisedAt come from the database
                                            // clock GETDATE(); the acting LoginID is both creator
                                            // and authoriser.
                                            SQL = "insert into ApplicationAccess (U_Id,L_Id,App_Id,Application_Access,NEW_Application_Access,Createdby,createdat,Authorisedby,AuthorisedAt) VALUES(@GroupID,@UserID,@App_Id,1,1,@LoginID,GETDATE(),@LoginID,GETDATE()) ";
                                            strGrant = "1";
                                            IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                                            IDBParam[1] = IObj.GetINParameter("@GroupID", GroupID, DbType.String);
                                            IDBParam[2] = IObj.GetINParameter("@App_Id", dr["App_Id"].ToString(), DbType.String);
                                            IDBParam[3] = IObj.GetINParameter("@LoginID", LoginID, DbType.String);
                                            IDBParam[4] = IObj.GetINParameter("@ServerDate", Strings.Format(Conversions.ToDate(ServerDate), "dd-MMM-yyyy hh:mm:ss"), DbType.String);
                                        }
                                        else
                                        {
                                            IDBParam = new IDbDataParameter[5];
                                            SQL = "insert into ApplicationAccess (U_Id,L_Id,App_Id,Application_Access,NEW_Application_Access,Createdby,createdat,Authorisedby,AuthorisedAt) VALUES(@GroupID,@UserID,@App_Id,0,0,@LoginID,GETDATE(),@LoginID,GETDATE()) ";
                                            IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                                            IDBParam[1] = IObj.GetINParameter("@GroupID", GroupID, DbType.String);
                                            IDBParam[2] = IObj.GetINParameter("@App_Id", dr["App_Id"].ToString(), DbType.String);
                                            IDBParam[3] = IObj.GetINParameter("@LoginID", LoginID, DbType.String);
                                            IDBParam[4] = IObj.GetINParameter("@ServerDate", Strings.Format(Conversions.ToDate(ServerDate), "dd-MMM-yyyy hh:mm:ss"), DbType.String);
                                        }
                                    }
                                    else
                                    {
                                        // Reached when New_Application_Access is false or
                                        // Application_Access is blank; the login still gets a row,
                                        // with access off.
                                        IDBParam = new IDbDataParameter[5];
                                        SQL = "insert into ApplicationAccess (U_Id,L_Id,App_Id,Application_Access,NEW_Application_Access,Createdby,createdat,Authorisedby,AuthorisedAt) VALUES(@GroupID,@UserID,@App_Id,0,0,@LoginID,GETDATE(),@LoginID,GETDATE()) ";
                                        IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                                        IDBParam[1] = IObj.GetINParameter("@GroupID", GroupID, DbType.String);
                                        IDBParam[2] = IObj.GetINParameter("@App_Id", dr["App_Id"].ToString(), DbType.String);
                                        IDBParam[3] = IObj.GetINParameter("@LoginID", LoginID, DbType.String);
                                        IDBParam[4] = IObj.GetINParameter("@ServerDate", Strings.Format(Conversions.ToDate(ServerDate), "dd-MMM-yyyy hh:mm:ss"), DbType.String);
                                    }

                                }
                                else
                                {
                                    // Reached when either flag is null; a 0/0 row is still written
                                    // so the application is listed for the login.
                                    IDBParam = new IDbDataParameter[5];
                                    SQL = "insert into ApplicationAccess (U_Id,L_Id,App_Id,Application_Access,NEW_Application_Access,Createdby,createdat,Authorisedby,AuthorisedAt) VALUES(@GroupID,@UserID,@App_Id,0,0,@LoginID,GETDATE(),@LoginID,GETDATE()) ";
                                    IDBParam[0] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                                    IDBParam[1] = IObj.GetINParameter("@GroupID", GroupID, DbType.String);
                                    IDBParam[2] = IObj.GetINParameter("@App_Id", dr["App_Id"].ToString(), DbType.String);
                                    IDBParam[3] = IObj.GetINParameter("@LoginID", LoginID, DbType.String);
                                    IDBParam[4] = IObj.GetINParameter("@ServerDate", Strings.Format(Conversions.ToDate(ServerDate), "dd-MMM-yyyy hh:mm:ss"), DbType.String);
                                }

                                // Each successful access insert is followed by its own log row,
                                // using the same group, login and application values.
                                if (IObj.ExecuteSQL(SQL, IDBParam))
                                {
                                    IDBParam = null;
                                    // Audit id is MAX+1 in the same way as the map id: a highest
                                    // AuditId of 99 gives 100, and an empty log gives 1.
                                    string SQL1 = " SELECT ISNULL(MAX(AuditId),0) + 1 FROM ApplicationAccess_Log WITH(NOLOCK) ";
                                    strAuditId = Conversions.ToString(IObj.ExecuteScalar(SQL1, "1"));
                                    IDBParam = new IDbDataParameter[8];

                                    SQL = "INSERT INTO ApplicationAccess_Log (Entity_Id,AuditId,U_Id,L_Id,App_Id,Application_Access";
                                    SQL += ",IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,";
                                    SQL += "AuditMisc5,AuditIp,Old_New_Flag,SequenceId,New_Application_Access,Createdby,Createdat,Authorisedby,Authorisedat)";
                                    SQL += " VALUES (@EntityId,@strAuditId";
                                    IDBParam[0] = IObj.GetINParameter("@EntityId", EntityId, DbType.String);
                                    IDBParam[1] = IObj.GetINParameter("@strAuditId", strAuditId, DbType.String);

                                    // strGrant is spliced in as a literal, so the log's
                                    // Application_Access and New_Application_Access both equal the
                                    // value granted above.
                                    SQL += ",@GroupID,@UserID,@App_Id," + strGrant + ",";
                                    IDBParam[2] = IObj.GetINParameter("@GroupID", GroupID, DbType.String);
                                    IDBParam[3] = IObj.GetINParameter("@UserID", UserID, DbType.String);
                                    IDBParam[4] = IObj.GetINParameter("@App_Id", dr["App_Id"].ToString(), DbType.String);
                                    SQL += "'I',@LoginID,@ServerDate,'','','','','',@g_SS_IP";
                                    IDBParam[5] = IObj.GetINParameter("@LoginID", LoginID, DbType.String);
                                    // Formatted with 24-hour HH, so a ServerDate of 2:05:07 PM is
                                    // logged with the time 14:05:07.
                                    IDBParam[6] = IObj.GetINParameter("@ServerDate", Strings.Format(Conversions.ToDate(ServerDate), "dd-MMM-yyyy HH:mm:ss"), DbType.String);
                                    // AuditIp keeps at most the first 16 characters of g_SS_IP;
                                    // Strings.Left returns shorter input whole.
                                    IDBParam[7] = IObj.GetINParameter("@g_SS_IP", Strings.Left(g_SS_IP, 16), DbType.String);
                                    // Old_New_Flag 'N ' and SequenceId '1' are fixed; the same
                                    // LoginID and ServerDate fill the created and authorised
                                    // columns.
                                    SQL += ",'N ','1','" + strGrant + "',@LoginID,@ServerDate,@LoginID,@ServerDate)";
                                    // A failed log insert rolls back everything done so far,
                                    // including the Login and Users inserts, and reports false
                                    // instead of throwing.
                                    if (!IObj.ExecuteSQL(SQL, IDBParam))
                                    {
                                        IObj.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // A failed access insert rolls back and throws a message
                                    // naming the application and the login; the catch below
                                    // rethrows it to the caller.
                                    IObj.RollBackTransaction(true);
                                    throw new Exception("Application access for " + dr["App_Id"].ToString() + " is not granted successfully to " + UserID + " ");
                                }
                            }
                        }
                    }
                }
                // Both the existing-login path and the promotion path end here and commit
                // together.
                IObj.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                // Null-conditional because the factory call can throw before IObj is assigned.
                IObj?.RollBackTransaction(true);
                throw;
            }
            finally
            {
                IObj = null;
            }
        }
        /// <summary>
        /// Returns who inserted the given login for group Uid and when, taken from NewLogin_Log
        /// insert audits. Rows are ordered newest first by Auditid, so row 0 is the latest
        /// creation, and an empty table means no insert audit exists. Runs without a transaction on
        /// its own accessor.
        /// </summary>
        public DataTable DB_GetCreateddetails(string LoginId, string Uid)
        {
            IFINIQDBAccess iObj = null;
            IDbDataParameter[] IDBInput = new IDbDataParameter[3];

            try
            {
                iObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string strSQL = " SELECT AuditActionBy,AuditActionAt FROM NewLogin_Log " + DB_Com_Methods.WNLC() + "  ";
                strSQL += " WHERE L_Id =@LoginId and U_Id =@Uid and IUDType='I' ORDER BY Auditid DESC ";

                // LoginId here is the login being looked up (L_Id), not the caller.
                IDBInput[0] = iObj.GetINParameter("@LoginId", LoginId, DbType.String);
                IDBInput[1] = iObj.GetINParameter("@Uid", Uid, DbType.String);


                DataTable DtblDetails = iObj.GetDataTable(strSQL, IDBInput);

                var recordcount = DtblDetails.Rows.Count;

                return DtblDetails;
            }
            catch
            {

                throw;
            }
            finally
            {
                iObj = null;
            }
        }

        /// <summary>
        /// Returns the login's L_Status and Active with its group's Role, aliased UserRole, by
        /// joining Login to Users on U_Id. Both ids are trimmed first, so ' abc ' matches 'abc'.
        /// Zero rows means the pair is not in Login or the group is not in Users.
        /// </summary>
        public DataTable GetCurrentStatus_User(string U_Id, string LoginId)
        {
            IFINIQDBAccess Iobj = null;

            try
            {
                Iobj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder sbr = new StringBuilder();
                IDbDataParameter[] IDBInput = new IDbDataParameter[3];
                sbr.AppendLine("Select L.L_Status,L.Active,U.Role as UserRole from login L " + DB_Com_Methods.WNLC() + ",users U " + DB_Com_Methods.WNLC() + " where U.U_Id=L.U_Id ");
                sbr.AppendLine("and  L.L_Id = @LoginId and L.U_Id=@U_Id ");
                IDBInput[0] = Iobj.GetINParameter("@U_Id", Strings.Trim(U_Id), DbType.String);
                IDBInput[1] = Iobj.GetINParameter("@LoginId", Strings.Trim(LoginId), DbType.String);
                return Iobj.GetDataTable(sbr.ToString(), IDBInput);

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Iobj = null;
            }
        }

        /// <summary>
        /// Looks up Searched_LoginID twice: first in live Login, into OldUser, then in pending
        /// NewLogin, into NewUser. Each lookup is limited by the caller's role. SysAdm sees logins
        /// whose group has an admin or authoriser role, EntAdm sees EntAdm/EntAut/Application
        /// groups in its own entity, and SupAdm sees Application groups in entities mapped to it as
        /// 'SELA'. Any other role runs no query and leaves both fields as PelroRioGroupID
        /// initialises them.
        /// </summary>
        public PelroRioGroupID GetGroupID_V2(string Searched_LoginID, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID)
        {
            IFINIQDBAccess iObj = null;

            try
            {
                //BELOW GETTING OLD USER FROM LOGIN TABLE
                StringBuilder sbr = new StringBuilder();
                DataTable dt;
                DataTable dt1;

                // Each field gets at most the first matching row from its table; a miss sets the
                // field to null.
                PelroRioGroupID UserRights = new PelroRioGroupID();

                iObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The false argument selects binary, case-sensitive comparison, so 'sysadm'
                // matches none of the role branches.
                if (Operators.CompareString(LoggedInUserRole, "SysAdm", false) == 0)
                {
                    //!!! Validations by Logged In User Role
                    //If LoggedIn Role SysAdm then
                    //Allow selection of  "SysAdm","SysAut","EntAdm","EntAut","SysReg","SupAdm","SupAut"
                    //No Restrictions on the Entities Selected for the alreadly active LoginID

                    IDbDataParameter[] IDBInput = new IDbDataParameter[2];

                    sbr.AppendLine("SELECT L.L_Id,L.U_Id FROM LOGIN L with (nolock)");
                    sbr.AppendLine("INNER JOIN Users U with (nolock) ON L.U_Id = U.U_Id");
                    // The role filter sits in the inner join condition, so it drops rows just as a
                    // WHERE clause would.
                    sbr.AppendLine("AND U.[Role] IN ('SysAdm','SysAut','EntAdm','EntAut','SysReg','SupAdm','SupAut')");
                    sbr.AppendLine("WHERE L.L_ID = @Searched_LoginID");

                    IDBInput[0] = iObj.GetINParameter("@Searched_LoginID", Searched_LoginID, DbType.String);

                    dt = iObj.GetDataTable(sbr.ToString(), IDBInput);

                    if (dt.Rows.Count > 0)
                    {
                        // Maps the result rows to PelroRioUsers through the ToList extension and
                        // keeps only the first.
                        UserRights.OldUser = dt.ToList<PelroRioUsers>().ToArray()[0];
                    }
                    else
                    {
                        UserRights.OldUser = null;
                    }
                }
                else if (Operators.CompareString(LoggedInUserRole, "EntAdm", false) == 0)
                {
                    //!!! Validations by Logged In User Role
                    //If Logged In Role EntAdmin then
                    //Allow selection of  "EntAdm","EntAut","Application"
                    //Filter by Logged In User Entity and by the Searched LoginID

                    IDbDataParameter[] IDBInput = new IDbDataParameter[3];

                    sbr.AppendLine("SELECT L.L_Id,L.U_Id FROM LOGIN L with (nolock)");
                    sbr.AppendLine("INNER JOIN Users U with (nolock) ON L.U_Id = U.U_Id");
                    sbr.AppendLine("AND U.[Role] IN ('EntAdm','EntAut','Application')");
                    // Limits results to groups whose Users_Entity_Id equals the caller's entity.
                    sbr.AppendLine("AND U.Users_Entity_Id = @LoggedInUsersEntityID");
                    sbr.AppendLine("AND L.L_Id = @Searched_LoginID");

                    IDBInput[0] = iObj.GetINParameter("@Searched_LoginID", Searched_LoginID, DbType.String);
                    IDBInput[1] = iObj.GetINParameter("@LoggedInUsersEntityID", LoggedInUsersEntityID, DbType.String);

                    dt = iObj.GetDataTable(sbr.ToString(), IDBInput);

                    if (dt.Rows.Count > 0)
                    {
                        UserRights.OldUser = dt.ToList<PelroRioUsers>().ToArray()[0];
                    }
                    else
                    {
                        UserRights.OldUser = null;
                    }
                }
                else if (Operators.CompareString(LoggedInUserRole, "SupAdm", false) == 0)
                {
                    //!!! Validations by Logged In User Role
                    //If LoggedIn Role SupAdmin then Allow selection of Role Type "Application" and
                    //Validate by the entities mapped to the Logged In User in Entity_Member_Map
                    //with Member_Type being 'SELA'

                    IDbDataParameter[] IDBInput = new IDbDataParameter[3];

                    sbr.AppendLine("SELECT L.L_Id,L.U_Id FROM LOGIN L with (nolock)");
                    sbr.AppendLine("INNER JOIN Users U with (nolock) ON L.U_Id = U.U_Id");
                    sbr.AppendLine("AND U.[Role] IN ('Application')");
                    // Entities come from the caller's own Entity_Member_Map rows of type 'SELA'; a
                    // caller with no such rows finds nothing.
                    sbr.AppendLine("AND U.Users_Entity_Id IN (SELECT EM.Entity_ID FROM Entity_Member_Map EM with (nolock) WHERE EM.Member_Id = @LoggedInUserID AND EM.Member_Type = 'SELA')");
                    sbr.AppendLine("AND L.L_Id = @Searched_LoginID");

                    IDBInput[0] = iObj.GetINParameter("@Searched_LoginID", Searched_LoginID, DbType.String);
                    IDBInput[1] = iObj.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String);

                    dt = iObj.GetDataTable(sbr.ToString(), IDBInput);

                    if (dt.Rows.Count > 0)
                    {
                        UserRights.OldUser = dt.ToList<PelroRioUsers>().ToArray()[0];
                    }
                    else
                    {
                        UserRights.OldUser = null;
                    }
                }

                //BELOW GETTING NEW USER FROM NEW LOGIN TABLE
                sbr = new StringBuilder();
                // A new accessor and an empty builder for the NewLogin pass, so the Login query
                // text is not carried over.
                iObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (Operators.CompareString(LoggedInUserRole, "SysAdm", false) == 0)
                {
                    //!!! Validations by Logged In User Role
                    //If LoggedIn Role SysAdm then
                    //Allow selection of  "SysAdm","SysAut","EntAdm","EntAut","SysReg","SupAdm","SupAut"
                    //No Restrictions on the Entities Selected for the alreadly active LoginID

                    IDbDataParameter[] IDBInput = new IDbDataParameter[2];

                    // Pending logins are joined to Users, not NewUser, so a pending login whose
                    // group is itself still pending in NewUser is not found.
                    sbr.AppendLine("SELECT NL.L_Id,NL.U_Id FROM NewLogin NL with (nolock)");
                    sbr.AppendLine("INNER JOIN Users U with (nolock) ON NL.U_Id = U.U_Id");
                    sbr.AppendLine("AND U.[Role] IN ('SysAdm','SysAut','EntAdm','EntAut','SysReg','SupAdm','SupAut')");
                    sbr.AppendLine("WHERE NL.L_ID = @Searched_LoginID");

                    IDBInput[0] = iObj.GetINParameter("@Searched_LoginID", Searched_LoginID, DbType.String);

                    dt1 = iObj.GetDataTable(sbr.ToString(), IDBInput);

                    if (dt1.Rows.Count > 0)
                    {
                        UserRights.NewUser = dt1.ToList<PelroRioUsers>().ToArray()[0];
                    }
                    else
                    {
                        UserRights.NewUser = null;
                    }
                }
                else if (Operators.CompareString(LoggedInUserRole, "EntAdm", false) == 0)
                {
                    //!!! Validations by Logged In User Role
                    //If Logged In Role EntAdmin then
                    //Allow selection of  "EntAdm","EntAut","Application"
                    //Filter by Logged In User Entity and by the Searched LoginID

                    IDbDataParameter[] IDBInput = new IDbDataParameter[3];

                    sbr.AppendLine("SELECT NL.L_Id,NL.U_Id FROM NewLogin NL with (nolock)");
                    sbr.AppendLine("INNER JOIN Users U with (nolock) ON NL.U_Id = U.U_Id");
                    sbr.AppendLine("AND U.[Role] IN ('EntAdm','EntAut','Application')");
                    // Same entity restriction as the Login pass, applied to pending logins.
                    sbr.AppendLine("AND U.Users_Entity_Id = @LoggedInUsersEntityID");
                    sbr.AppendLine("AND NL.L_Id = @Searched_LoginID");

                    IDBInput[0] = iObj.GetINParameter("@Searched_LoginID", Searched_LoginID, DbType.String);
                    IDBInput[1] = iObj.GetINParameter("@LoggedInUsersEntityID", LoggedInUsersEntityID, DbType.String);

                    dt1 = iObj.GetDataTable(sbr.ToString(), IDBInput);

                    if (dt1.Rows.Count > 0)
                    {
                        UserRights.NewUser = dt1.ToList<PelroRioUsers>().ToArray()[0];
                    }
                    else
                    {
                        UserRights.NewUser = null;
                    }
                }
                else if (Operators.CompareString(LoggedInUserRole, "SupAdm", false) == 0)
                {
                    //!!! Validations by Logged In User Role
                    //If LoggedIn Role SupAdmin then Allow selection of Role Type "Application" and
                    //Validate by the entities mapped to the Logged In User in Entity_Member_Map
                    //with Member_Type being 'SELA'

                    IDbDataParameter[] IDBInput = new IDbDataParameter[3];

                    sbr.AppendLine("SELECT NL.L_Id,NL.U_Id FROM NewLogin NL with (nolock)");
                    sbr.AppendLine("INNER JOIN Users U with (nolock) ON NL.U_Id = U.U_Id");
                    sbr.AppendLine("AND U.[Role] IN ('Application')");
                    // Same 'SELA' entity scope as the Login pass, applied to NewLogin.
                    sbr.AppendLine("AND U.Users_Entity_Id IN (SELECT EM.Entity_ID FROM Entity_Member_Map EM with (nolock) WHERE EM.Member_Id = @LoggedInUserID AND EM.Member_Type = 'SELA')");
                    sbr.AppendLine("AND NL.L_Id = @Searched_LoginID");

                    IDBInput[0] = iObj.GetINParameter("@Searched_LoginID", Searched_LoginID, DbType.String);
                    IDBInput[1] = iObj.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String);

                    dt1 = iObj.GetDataTable(sbr.ToString(), IDBInput);

                    if (dt1.Rows.Count > 0)
                    {
                        UserRights.NewUser = dt1.ToList<PelroRioUsers>().ToArray()[0];
                    }
                    else
                    {
                        UserRights.NewUser = null;
                    }
                }

                // Either half may be null: a null OldUser with a non-null NewUser means the login
                // exists only as pending within the caller's scope.
                return UserRights;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                iObj = null;
            }
        }

        #endregion
    }
}

/*
 * Reads and rewrites per-login mapping data (Login_RM_Map, Login_Book_Map, PersonalSettings,
 * Entity_Member_Map and ApplicationAccess rows) held across several databases whose names come
 * from PELRORIO_DBN. Each read method builds its SELECT in a StringBuilder, binds the login id as
 * @LoginID through the accessor, and returns the DataTable from GetDataTable. db_insertdata picks
 * a branch by table name and, when asked, first calls the matching del_* method to clear the
 * login's existing rows. It then hands an XML payload to that table's stored procedure. The
 * accessor and parameter array are instance fields that every method reassigns and nulls in its
 * finally block, so calls on one instance must not overlap.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.LoginMapping_Valdanix.DB_Provider
{
    internal class DB_LoginMapping
    {
        #region Declarations

        /// <summary>
        /// Accessor for the current call. Each method fetches a new one from the factory and sets
        /// this to null in finally, so no value carries from one call to the next.
        /// </summary>
        IFINIQDBAccess oCon;
        /// <summary>
        /// Parameter array shared by every method. db_insertdata depends on building it only after
        /// any del_* call returns, because each del_* method's finally block sets this field to
        /// null.
        /// </summary>
        IDbDataParameter[] param;

        /// <summary>
        /// Returns the L_Id and U_Id pairs of active logins (Active=1), sorted by L_Id. No
        /// parameter is bound here.
        /// </summary>
        public DataTable db_getLogins()
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT applies to the whole (L_Id, U_Id) pair despite the parentheses, so an
                // L_Id with two different U_Id values yields two rows. The ".." leaves the schema
                // part empty, so the table resolves under the default schema of the database named
                // by CommonDBName.
                sb.Append("select distinct(L_Id),U_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Login with(nolock) where Active=1 order by L_Id ");
                dt = oCon.GetDataTable(sb.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Returns every Login_RM_Map row whose LoginID equals the given id. The table comes back
        /// empty when no row matches.
        /// </summary>
        public DataTable db_getLoginRMMap(string LoginID)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                // The selected column names are the property names of DC_LoginRMMap, so renaming a
                // column here means renaming the property too.
                sb.Append("SELECT  LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key,LRM_Id,MainRM_YN,RM_GS_Type ,RM_ID FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map with(nolock) where LoginID =@LoginID ");

                // The login id goes in as a typed string parameter rather than being spliced into
                // the text. Quotes or other SQL characters in the id therefore cannot change the
                // statement.
                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                dt = oCon.GetDataTable(sb.ToString(), param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Returns the login's Login_Book_Map rows with the book name and entity name filled in
        /// from two other databases. Both are inner joins, so a mapping row whose book id or entity
        /// id finds no match is left out of the result.
        /// </summary>
        public DataTable db_getLoginBookMap(string LoginID)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                // One statement spans three databases: the map in DefinitionDBName, entity_master
                // in CommonDBName and BookDetails in DCDDBName. All three names must resolve on
                // the same server connection.
                sb.Append(" SELECT LBM_ID ,LBM_LoginID,bd.BookName,em.entity_name,lbm.Misc1,lbm.Misc2,lbm.Misc3 FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName)
                    .Append(" ..Login_Book_Map lbm with(nolock) join ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..entity_master em with(nolock) on lbm.LBM_Entity_Id = em.entity_id JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..BookDetails bd WITH (NOLOCK) on bd.bookId = lbm.lbm_bookId where LBM_LoginID =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                dt = oCon.GetDataTable(sb.ToString(), param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Returns PersonalSettings rows whose LoginName equals the given login id, each with the
        /// name of its entity. The inner join drops any settings row whose PS_Entity_ID has no
        /// entity_master entry.
        /// </summary>
        public DataTable db_getPersonalSettings(string LoginID)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                // Seven FieldCode/TextSetting pairs plus CustomerId, Show_Spot_Rate and
                // entity_name give the twenty columns that DC_PersonalSettings mirrors in the same
                // order.
                sb.Append("SELECT  PSId,ObjectName,LoginName,FieldCode1,TextSetting1,FieldCode2,TextSetting2,FieldCode3,TextSetting3 ")
                    .Append(",FieldCode4,TextSetting4,FieldCode5,TextSetting5 ")
                    .Append(",FieldCode6,TextSetting6,FieldCode7,TextSetting7,CustomerId,Show_Spot_Rate ")
                    .Append(",em.entity_name").Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append(" ..PersonalSettings  ps with(nolock) join ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..entity_master em with(nolock) on ps.PS_Entity_ID = em.entity_id where LoginName =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                dt = oCon.GetDataTable(sb.ToString(), param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Returns Entity_Member_Map rows whose Member_Id is the login id, with the entity name
        /// joined in. The same inner-join rule drops rows whose Entity_ID has no entity_master
        /// match.
        /// </summary>
        public DataTable db_getEntityMemberMap(string LoginID)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                sb.Append("SELECT  Entity_MemberMap_Id,em.entity_name,Member_Id,Member_Type,emm.Misc1,emm.Misc2,emm.Misc3,emm.Misc4,emm.Misc5")
                    .Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Entity_Member_Map emm  with(nolock) join ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..entity_master em with(nolock) on emm.Entity_ID = em.entity_id where Member_Id =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                dt = oCon.GetDataTable(sb.ToString(), param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Returns the ApplicationAccess rows for the login. The WHERE clause filters on L_Id, so
        /// every App_Id row for that login comes back.
        /// </summary>
        public DataTable db_getAppAccess(string LoginID, string UserID)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[2];
                sb.Append("SELECT U_Id,L_Id,App_Id,Application_Access,Createdby,Createdat,AuthorisedBy,AuthorisedAt,New_Application_Access,Revokedby,RevokeAutby from  ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append(" ..ApplicationAccess with(nolock) where L_Id =@LoginID  ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                param[1] = oCon.GetINParameter("@UserID", UserID, DbType.String);
                dt = oCon.GetDataTable(sb.ToString(), param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                sb = null; param = null; oCon = null;
            }
        }


        public void db_insertdata(string xml, string tableNmae, string mapAction,string LoginID )
        {
            try
            {
                if (tableNmae == "EntityMemberMap")
                {
                    if (mapAction == "delete")
                    {
                        // delete existing record (if not found ,previosly insertion failed)
                        del_EMMData(LoginID);
                    }

                    // insert  
                    param = new IDbDataParameter[1];
                    // param and oCon are both set only after del_EMMData returns, because that
                    // call's finally block nulls the shared fields. Building them before the
                    // delete would leave them null here.
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // The payload is bound as an XML-typed parameter. Its element layout is
                    // whatever the stored procedure reads, not anything checked in this class.
                    param[0] = oCon.GetINParameter("@InputXML", xml, DbType.Xml);
                    oCon.ExecuteStoredProc("usp_MapEMMData", param);
                }
                else if (tableNmae == "Login_RM_Map")
                {
                    if (mapAction == "delete")
                    {
                        // delete existing record (if not found ,previosly insertion failed)
                        del_LRMData(LoginID);
                    }

                    // insert  
                    param = new IDbDataParameter[1];
                    // The Login_RM_Map and Login_Book_Map procedures run through a
                    // DefinitionDBName accessor, matching the database their tables are read from.
                    // The other three branches use CommonDBName.
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                    param[0] = oCon.GetINParameter("@InputXML", xml, DbType.Xml);
                    oCon.ExecuteStoredProc("usp_MapLRMData", param);
                }
                else if (tableNmae == "Login_Book_Map")
                {
                    if (mapAction == "delete")
                    {
                        // delete existing record (if not found ,previosly insertion failed)
                        del_LBMData(LoginID);
                    }

                    // insert  
                    param = new IDbDataParameter[1];
                    // The shared fields are again assigned only after del_LBMData has returned and
                    // nulled them.
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                    param[0] = oCon.GetINParameter("@InputXML", xml, DbType.Xml);
                    oCon.ExecuteStoredProc("usp_MapLBMData", param);
                }
                else if (tableNmae == "PersonalSettings")
                {
                    if (mapAction == "delete")
                    {
                        // delete existing record (if not found ,previosly insertion failed)
                        del_PSData(LoginID);
                    }

                    // insert  
                    param = new IDbDataParameter[1];
                    // Same order as the other branches: delete if requested, then rebuild param
                    // and oCon, then call the procedure.
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    param[0] = oCon.GetINParameter("@InputXML", xml, DbType.Xml);
                    oCon.ExecuteStoredProc("usp_MapPersonalSettingsData", param);
                }
                else if (tableNmae == "ApplicationAccess")
                {
                    if (mapAction == "delete")
                    {
                        // delete existing record (if not found ,previosly insertion failed)
                        del_AppAccessData(LoginID);
                    }

                    // insert  
                    param = new IDbDataParameter[1];
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    param[0] = oCon.GetINParameter("@InputXML", xml, DbType.Xml);
                    oCon.ExecuteStoredProc("usp_MapAppAccessData", param);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                param = null; oCon = null;
            }
        }

        /// <summary>
        /// Deletes every Entity_Member_Map row whose Member_Id is the login id and returns the
        /// boolean from ExecuteSQL unchanged. The if/else only passes that value through.
        /// </summary>
        public bool del_EMMData(string LoginID)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                sb.Append("delete   FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Entity_Member_Map  where Member_Id =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                // param.ToArray() is LINQ's Enumerable.ToArray, which passes a new one-element
                // array holding the same parameter object.
                if (oCon.ExecuteSQL(sb.ToString(), param.ToArray()))
                {
                    return true;
                }
                else { return false; }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Deletes every Login_RM_Map row for the login from the table in DefinitionDBName, keyed
        /// on the LoginID column, the same column db_getLoginRMMap filters on.
        /// </summary>
        public bool del_LRMData(string LoginID)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                sb.Append("delete   FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map where LoginID =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                if (oCon.ExecuteSQL(sb.ToString(), param.ToArray()))
                {
                    return true;
                }
                else { return false; }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Deletes the login's Login_Book_Map rows, keyed on LBM_LoginID. Only the map table is
        /// touched; entity_master and BookDetails rows stay.
        /// </summary>
        public bool del_LBMData(string LoginID)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                sb.Append(" delete FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_Book_Map  where LBM_LoginID =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                if (oCon.ExecuteSQL(sb.ToString(), param.ToArray()))
                {
                    return true;
                }
                else { return false; }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Deletes PersonalSettings rows whose LoginName matches, the same key
        /// db_getPersonalSettings reads by. Every object's settings for that login are removed
        /// together.
        /// </summary>
        public bool del_PSData(string LoginID)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                sb.Append("delete FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..PersonalSettings where LoginName =@LoginID ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                if (oCon.ExecuteSQL(sb.ToString(), param.ToArray()))
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null; param = null; oCon = null;
            }
        }

        /// <summary>
        /// Deletes every ApplicationAccess row with this L_Id, whatever its U_Id or App_Id. After
        /// this, the whole access set comes from the XML sent to usp_MapAppAccessData.
        /// </summary>
        public bool del_AppAccessData(string LoginID)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                sb.Append("delete from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..ApplicationAccess where L_Id =@LoginID  ");

                param[0] = oCon.GetINParameter("@LoginID", LoginID, DbType.String);
                if (oCon.ExecuteSQL(sb.ToString(), param.ToArray()))
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null; param = null; oCon = null;
            }
        }
        #endregion
    }
}

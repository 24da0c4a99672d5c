/*
 * Reads and writes reference data in the common database through an IFINIQDBAccess accessor that
 * each method gets anew from PELRORIO_DB_FACTORY for DBN.CommonDBName. Most methods build SQL text
 * that names a table as CommonDBName..Table, bind the caller's values as named parameters and
 * return the resulting DataTable. One method reads personal settings through a stored procedure,
 * and saveDeptName writes a table-valued parameter inside a transaction. No state is kept between
 * calls, so the methods need no particular calling order.
 */
namespace PelroRio.Services.ELNRFQ.DB_Provider
{
    using System;
    using System.Text;
    using System.Data;
    using PelroRio.SVCLib.Core.DB;
    using System.ServiceModel;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    internal class DBELNRFQCommonFunction
    {
        /// <summary>
        /// Get the Common Data details
        /// </summary>
        /// <param name="Data_Type"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Common_Data(string Data_Type)
        {
            try
            {
                IFINIQDBAccess oFINIQDBAccess = default(IFINIQDBAccess);
                DataTable oDataTable = default(DataTable);
                StringBuilder oStringBuilder = default(StringBuilder);
                IDbDataParameter[] oIDataParameter = { };
                // oDataTable was just set to its default of null, so this test always passes and
                // the builder is always created.
                if (ReferenceEquals(oDataTable, null))
                {
                    oStringBuilder = new StringBuilder();
                }
                // The accessor is likewise null at this point, so a new one is always fetched for
                // the common database.
                if (ReferenceEquals(oFINIQDBAccess, null))
                {
                    oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // One slot, for @Data_Type; the array given to GetDataTable must match the
                // placeholders used in the SQL text.
                oIDataParameter = new IDbDataParameter[1];
                // The database name is spliced into the text because SQL parameters can only stand
                // for values, not object names; whatever DB_Com_Methods.WNLC() returns is placed
                // right after the table name.
                oStringBuilder.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " ");
                // Data_Type is bound rather than concatenated, and rows come back sorted by Misc1,
                // so callers get their display order from that column.
                oStringBuilder.AppendLine(" WHERE Data_Type = @Data_Type Order by Misc1");
                IDataParameter[] oIDataParameterTemp = new IDataParameter[3];
                oIDataParameter[0] = oFINIQDBAccess.GetINParameter("@Data_Type", Data_Type, DbType.String);
                oDataTable = oFINIQDBAccess.GetDataTable(oStringBuilder.ToString(), oIDataParameter);
                return oDataTable;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception as the same object, with no wrapping or logging
                // here.
                throw ex;
            }
        }

        /// <summary>
        /// DB_Get_Common_Data_Reason
        /// </summary>
        /// <param name="Data_Type"></param>
        /// <param name="Entity_ID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Common_Data_Reason(string Data_Type, string Entity_ID)
        {
            try
            {
                IFINIQDBAccess oFINIQDBAccess = default(IFINIQDBAccess);
                DataTable oDataTable = default(DataTable);
                StringBuilder oStringBuilder = default(StringBuilder);
                IDbDataParameter[] oIDataParameter = { };
                if (ReferenceEquals(oDataTable, null))
                {
                    oStringBuilder = new StringBuilder();
                }
                if (ReferenceEquals(oFINIQDBAccess, null))
                {
                    oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Two slots, filled in the order @Data_Type then @Entity_ID.
                oIDataParameter = new IDbDataParameter[2];
                oStringBuilder.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " ");
                // The same Common_Data lookup as the one-argument overload, narrowed to a single
                // entity; a row must match both filters.
                oStringBuilder.AppendLine(" WHERE Data_Type = @Data_Type AND Entity_ID = @Entity_ID Order by Misc1");
                oIDataParameter[0] = oFINIQDBAccess.GetINParameter("@Data_Type", Data_Type, DbType.String);
                oIDataParameter[1] = oFINIQDBAccess.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oDataTable = oFINIQDBAccess.GetDataTable(oStringBuilder.ToString(), oIDataParameter);
                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retrieves the user login ID based on the given GUID
        /// </summary>
        /// <param name="strGUID">
        /// The GUID value
        /// </param>
        /// <returns>
        /// Returns the user login ID
        /// </returns>
        internal string DB_GetLoginByGUID(string strGUID)
        {
            // Declared outside the try so it is the only state visible across the whole method; it
            // is still local and not shared between calls.
            IFINIQDBAccess oFINIQDBAccess = null;
            try
            {
                IDbDataParameter[] oIDataParameter = new IDbDataParameter[1];
                // The named table built here is replaced by whatever GetDataTable returns.
                DataTable oDataTable = new DataTable("LoginDetails");
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDataParameter[] oIDataParameterTemp = new IDataParameter[2];
                oIDataParameter[0] = oFINIQDBAccess.GetINParameter("@strGUID", strGUID, System.Data.DbType.String);
                // COALESCE turns a NULL UserId into '' inside the database, so a returned row
                // never carries NULL in LoginId.
                oDataTable = oFINIQDBAccess.GetDataTable("SELECT COALESCE(UserId,'') AS LoginId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Service_Session " + DB_Com_Methods.WNLC() + " WHERE SessionId = @strGUID", oIDataParameter);
                // An unknown session id gives zero rows, and the method then returns an empty
                // string rather than null.
                if ((oDataTable.Rows.Count > 0))
                {
                    // Only the first row is read, so if several Service_Session rows share the id,
                    // the rest are ignored. For example, a session whose UserId is NULL yields ""
                    // through the COALESCE, the same result as an unknown GUID.
                    return Convert.ToString((ReferenceEquals(oDataTable.Rows[0]["LoginId"], null) ? "" : oDataTable.Rows[0]["LoginId"].ToString()));
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get default personal setting info
        /// </summary>
        /// <param name="Entity_Id"></param>
        /// <param name="Login_Id"></param>
        /// <param name="Application_ID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_DefaultPersonalSettingsInfo(long Entity_Id, string Login_Id, string Application_ID)
        {
            DataTable oDataTable = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oIDataParameter = new IDbDataParameter[3];
                // The numeric entity id is turned into text and bound as a string; for example, 42
                // becomes "42".
                oIDataParameter[0] = oDBAccess.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);
                oIDataParameter[1] = oDBAccess.GetINParameter("@Application_ID", Application_ID, DbType.String);
                oIDataParameter[2] = oDBAccess.GetINParameter("@Login_Id", Login_Id, DbType.String);
                // Parameter names must match those declared by usp_getPersonalSettings, since they
                // are passed by name and not by position.
                oDataTable = oDBAccess.GetDataTableFromStProc("usp_getPersonalSettings", oIDataParameter);
                return oDataTable;
            }
            catch (Exception ex)
            {
                // Wraps the failure with the method name in the message and keeps the original as
                // InnerException.
                throw new Exception("Error occurred at DB_Get_DefaultPersonalSettingsInfo : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets User Login  Entity 
        /// </summary>
        ///<param name="LoginId"></param>
        /// <returns></returns>
        internal DataTable DB_Get_LoginEntity(string LoginId)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder oStrBld = null;
            DataTable oDataTable = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oStrBld = new StringBuilder();
                // Reads entity–login mappings from the VW_Entity_Mapped_To_Login view, keeping the
                // rows whose Member_Id equals the given login, sorted by entity name.
                oStrBld.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Entity_Mapped_To_Login " + DB_Com_Methods.WNLC() + " ");
                oStrBld.AppendLine(" WHERE Member_Id = @LoginId ");
                oStrBld.AppendLine(" ORDER BY entity_name");
                System.Data.IDbDataParameter[] oParam = new System.Data.IDbDataParameter[2];
                oParam[0] = oDBAccess.GetINParameter("@LoginId", LoginId, System.Data.DbType.String);
                oDataTable = oDBAccess.GetDataTable(oStrBld.ToString(), oParam);
                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the local reference whether the query succeeded or threw.
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Get User Entity List
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_All_Entities_for_Adm()
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder oStrBld = null;
            DataTable oDataTable = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oStrBld = new StringBuilder();
                // Lists each entity name and id once and adds a constant empty member_id column to
                // every row.
                oStrBld.AppendLine("Select distinct entity_name, entity_id,'' as member_id from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master " + DB_Com_Methods.WNLC() + " ");
                // The entities named SysAdm and SysAut are left out of this list.
                oStrBld.AppendLine(" WHERE entity_name not in ('SysAdm','SysAut') ");
                oStrBld.AppendLine(" ORDER BY entity_name");
                // Uses the parameterless GetDataTable overload because the query binds no values.
                oDataTable = oDBAccess.GetDataTable(oStrBld.ToString());
                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDBAccess = null;
            }
        }
        /// <summary>
        /// Chooses a fixed query by role and returns the matching Entity_Master rows, or null when
        /// the role is not one of the three it knows.
        /// </summary>
        internal DataTable DB_EntitiesOnRoleBasis(string sRole, string EntityID)
        {
            StringBuilder oStringBuilder = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oIDataParameter = new IDbDataParameter[1];
                oStringBuilder = new StringBuilder();
                // The role is matched after upper-casing and trimming, so " entadm " takes the
                // ENTADM branch; a null sRole throws inside the try and is rethrown.
                switch (sRole.ToUpper().Trim())
                {

                    // Returns the entities whose code is in a fixed list of seven system codes;
                    // EntityID is not used, and the single parameter slot stays null.
                    case "SYSADM":
                        oStringBuilder.Append("SELECT * FROM ");
                        oStringBuilder.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ");
                        oStringBuilder.AppendLine("WHERE ");
                        oStringBuilder.AppendLine("   entity_code IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut') ");
                        oStringBuilder.AppendLine(" ORDER By Entity_Name ASC ");


                        break;
                    // An entity qualifies if some EntAdm user in Users or NewUser points at it and
                    // it also equals EntityID, so at most the caller's own entity comes back.
                    case "ENTADM":
                        oStringBuilder.Append("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE entity_id  IN (  ");
                        oStringBuilder.AppendLine(" SELECT Users_Entity_Id FROM Users WHERE Role = 'EntAdm' ");
                        oStringBuilder.AppendLine("   UNION ALL ");
                        oStringBuilder.AppendLine("    SELECT NU_Entity_Id FROM NewUser WHERE Role = 'EntAdm') ");
                        oStringBuilder.AppendLine(" AND Entity_ID = @strentity ");
                        oStringBuilder.AppendLine("   ORDER By entity_name ASC ");
                        // This is the only branch that fills the parameter slot, because it is the
                        // only one that uses @strentity.
                        oIDataParameter[0] = oDBAccess.GetINParameter("@strentity", EntityID, DbType.String);
                        break;
                    // Returns the entities of users with role 'Application' whose entity is also
                    // mapped in Entity_Member_Map with Member_Type 'SELA'; EntityID is not used.
                    case "SUPADM":
                        oStringBuilder.AppendLine(" SELECT *  ");
                        oStringBuilder.AppendLine("  FROM Entity_Master ");
                        oStringBuilder.AppendLine("  WHERE entity_id IN ( ");
                        oStringBuilder.AppendLine("  \tSELECT users_entity_id ");
                        oStringBuilder.AppendLine("  \tFROM Users With(NOLOCK) ");
                        oStringBuilder.AppendLine("  \tWHERE [Role] = 'Application' ");
                        oStringBuilder.AppendLine("   \tAND Users_Entity_Id IN ( ");
                        oStringBuilder.AppendLine("   \t\tSELECT Entity_Id  ");
                        oStringBuilder.AppendLine("   \t\tFROM Entity_Member_Map With(NOLOCK)");
                        oStringBuilder.AppendLine("   \t\tWHERE Member_Type = 'SELA' ");
                        oStringBuilder.AppendLine("   \t) ");
                        oStringBuilder.AppendLine("  ) ");
                        break;
                    // Any other role leaves the builder empty, which the check below turns into a
                    // null result.
                    default:
                        break;
                }
                // Callers must expect null, not an empty table; for example, the role "Trader"
                // returns null without running a query.
                if (string.IsNullOrEmpty(oStringBuilder.ToString().Trim())) return null;



                return oDBAccess.GetDataTable(oStringBuilder.ToString(), oIDataParameter);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oDBAccess = null;
            }
        }
        internal DataTable GetAllDeptName(string EntityID)
        {
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Data.IDbDataParameter[] oParam = new System.Data.IDbDataParameter[1];
                // Builds a SqlParameter directly instead of calling GetINParameter; its type is
                // inferred from the string value.
                oParam[0] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityID);
                // Returns only the Data_Value column for active EQC_RM_DeptName rows of the given
                // entity, sorted alphabetically.
                return oDBAccess.GetDataTable(" select Data_Value from  " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) where Data_Type = 'EQC_RM_DeptName' AND Misc2='Active' AND entity_id=@EntityId ORDER BY Data_Value ", oParam);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetAllDeptName : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the whole department array to USP_InsertDeptName in one call and reports whether
        /// the procedure succeeded.
        /// </summary>
        internal bool saveDeptName(DeptNameDetails[] DeptNameDetails, string EntityID)
        {
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The first two entries are placeholders that are replaced below; the third is an
                // output parameter of size 20 for @ErrorMessages.
                System.Data.IDataParameter[] oDbParam = new System.Data.IDataParameter[3] {
                    new System.Data.SqlClient.SqlParameter("@udtDeptName", System.Data.SqlDbType.Structured),
                    new System.Data.SqlClient.SqlParameter("@EntityId", System.Data.SqlDbType.VarChar),
                    oDBAccess.GetOUTParameter("@ErrorMessages", 20, System.Data.DbType.String)
                };

                System.Data.DataTable oTable = new System.Data.DataTable();
                // Each DeptNameDetails item becomes one row, and the columns it produces must
                // match the table type the procedure expects for @udtDeptName.
                oTable = NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<DeptNameDetails>(DeptNameDetails);

                // Passing a DataTable as the value gives the parameter the Structured type, which
                // sends it as a table-valued parameter.
                oDbParam[0] = new System.Data.SqlClient.SqlParameter("@udtDeptName", oTable);
                oDbParam[1] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityID);
                // The transaction is opened before the call so that the procedure's writes are
                // committed or rolled back as one unit, depending on its boolean result.
                oDBAccess.BeginTransaction();
                // The @ErrorMessages output value is not read back here; callers only get true or
                // false.
                if (oDBAccess.ExecuteStoredProc("USP_InsertDeptName", oDbParam))
                {
                    oDBAccess.CommitTransaction();
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure with the method name in the message and keeps the original as
                // InnerException.
                throw new Exception("Error occurred at saveDeptName : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Get the Common Data details
        /// </summary>
        /// <param name="Data_Type"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="Misc3"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Common_Data(string Data_Type, string Entity_ID, string Misc3)
        {
            IFINIQDBAccess oFINIQDBAccess = null;
            DataTable oDataTable = null;
            StringBuilder oStringBuilder = null;
            try
            {
                IDbDataParameter[] oIDataParameter = new IDbDataParameter[3];
                oStringBuilder = new StringBuilder();
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oStringBuilder.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " ");
                // All three filters must match; this overload also requires Misc3 equality on top
                // of the one-argument lookup.
                oStringBuilder.AppendLine(" WHERE Data_Type = @Data_Type AND entity_id = @entity_id AND MISC3 = @MISC3 Order by Misc1");
                IDataParameter[] oIDataParameterTemp = new IDataParameter[3];
                // Slots are filled in the same order as the placeholders: @Data_Type, @entity_id,
                // @MISC3.
                oIDataParameter[0] = oFINIQDBAccess.GetINParameter("@Data_Type", Data_Type, DbType.String);
                oIDataParameter[1] = oFINIQDBAccess.GetINParameter("@entity_id", Entity_ID, DbType.String);
                oIDataParameter[2] = oFINIQDBAccess.GetINParameter("@MISC3", Misc3, DbType.String);
                oDataTable = oFINIQDBAccess.GetDataTable(oStringBuilder.ToString(), oIDataParameter);
                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

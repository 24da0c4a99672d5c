/*
 * Runs SQL against the common database for three jobs: listing application-role users and user
 * groups, reading which data types a login or user group can access, and replacing a login's or
 * group's data-type mappings in login_DataType_Map. Each method gets its own accessor from the DB
 * factory, builds its query text in a StringBuilder and names tables as CommonDBName..Table. The
 * mapping methods first delete the existing rows for the login or group. Then, when the caller
 * supplies row-source SQL, they insert the new rows from it. DB_GetUsers, DB_Read_All_UserGroups
 * and DB_Read_Group_Mapped_logins return null on any exception, while the other methods wrap the
 * exception and rethrow it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static;

namespace PelroRio.Services.Static.User_Datatype_Mapping.DB_Provider
{
    /// <summary>
    /// The class has no fields, so each call is independent and builds its accessor and SQL from
    /// scratch.
    /// </summary>
    internal class UserDatatypeMapping
    {
        #region DB_GetUsers
        internal DataTable DB_GetUsers(string entityname)
        {
            IFINIQDBAccess objAccess;
            IDbDataParameter[] prm = new IDbDataParameter[1];
            StringBuilder str = new StringBuilder();
            try
            {
                objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Login and Users are joined by the L.U_Id = U.U_Id condition added below. Only
                // active logins of users whose role upper-cases to APPLICATION are kept.
                str.AppendLine("SELECT L_Id AS [Users] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + "");
                str.AppendLine(" where Active = 1 AND Upper(Role) ='APPLICATION'");
                str.AppendLine(" AND L.U_Id = U.U_Id");
                // A null entityname skips the entity filter and lists users of every entity. An
                // empty string is not null, so it still filters on Login_Entity_Id equal to an
                // empty value.
                if (entityname != null)
                {
                    str.AppendLine(" AND Login_Entity_Id=@strentityname");
                    prm[0] = objAccess.GetINParameter("@strentityname", entityname, DbType.String);
                    // ORDER BY is appended in each branch after the optional filter, because it
                    // has to follow every WHERE condition.
                    str.AppendLine(" ORDER BY L_Id");
                    return objAccess.GetDataTable(str.ToString(), prm);
                }
                else
                {
                    str.AppendLine(" ORDER BY L_Id");
                    return objAccess.GetDataTable(str.ToString());

                }

            }
            catch (Exception error)
            {

                // Any failure, including one from GetAccessor, is returned to the caller as null
                // instead of as the exception.
                return null;
            }
            finally
            {
                objAccess = null;
                str = null;
            }
        }
        #endregion

        #region DB_UserDatatypeMapUnmap
        /// <summary>
        /// Replaces the data types mapped to one login: rows for LoginId are deleted first, then
        /// sMappingSQL supplies the new rows. An empty sMappingSQL leaves the login with no
        /// mappings and returns true.
        /// </summary>
        internal bool DB_UserDatatypeMapUnmap(string sMappingSQL, string LoginId)
        {
            IDbDataParameter[] prm = new IDbDataParameter[1];
            StringBuilder objSQL = new StringBuilder();
            IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                objSQL.AppendLine("DELETE FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..login_DataType_Map WHERE LoginId in ( @strLoginId )");

                // The login id is trimmed and bound as a single parameter, so the IN list matches
                // exactly one LoginId value.
                prm[0] = objAccess.GetINParameter("@strLoginId", LoginId.Trim(), System.Data.DbType.String);

                // The delete runs inside a transaction opened here. If the delete fails, the
                // transaction is rolled back and the method returns false.
                objAccess.BeginTransaction(OnErrorAction.RollBack);
                if (objAccess.ExecuteSQL(objSQL.ToString(), prm))
                {
                    objAccess.CommitTransaction(OnErrorAction.RollBack, true);

                    if (sMappingSQL != string.Empty)
                    {
                        objSQL = new StringBuilder();
                        objSQL.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..login_DataType_Map (LoginId,DataType,Audit_Action_By ");
                        // U_ID and GSType are added to the column list only when ColumnExists
                        // reports them in login_DataType_Map, so the list has three, four or five
                        // columns. With both present it is LoginId, DataType, Audit_Action_By,
                        // U_ID, GSType, and sMappingSQL must yield that many values per row.
                        if (objAccess.ColumnExists("login_DataType_Map", "U_ID"))
                        {
                            objSQL.AppendLine(",U_ID");
                        }
                        if (objAccess.ColumnExists("login_DataType_Map", "GSType"))
                        {
                            objSQL.AppendLine(",GSType ");
                        }
                        objSQL.AppendLine(")");
                        // sMappingSQL is appended as given, directly after the column list. It
                        // must therefore be the row source itself, such as a SELECT or a VALUES
                        // clause.
                        objSQL.AppendLine(sMappingSQL);
                        if (objAccess.ExecuteSQL(objSQL.ToString()))
                        {
                            objAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            objAccess.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                        return true;

                }
                else
                {
                    objAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception er)
            {
                // On an exception the transaction is rolled back and a new exception is thrown.
                // Its message carries the base exception's message, and the original is kept as
                // the inner exception.
                objAccess.RollBackTransaction(true);
                throw new Exception("Exception in DB_UserDatatypeMapUnmap : " + er.GetBaseException().Message, er);

            }
            finally
            {
                objAccess = null;
                objSQL = null;
            }
        }


        #endregion

        #region DB_UserDatatypeMapUnmap_UserGroup
        /// <summary>
        /// Follows the same delete-then-insert flow as DB_UserDatatypeMapUnmap, but is keyed on the
        /// user group id in U_Id instead of a login id.
        /// </summary>
        internal bool DB_UserDatatypeMapUnmap_UserGroup(string sMappingSQL, string U_Id)
        {
            IDbDataParameter[] prm = new IDbDataParameter[1];
            StringBuilder objSQL = new StringBuilder();
            IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // U_Id is bound as a parameter without trimming, unlike the login id in the login
                // variant.
                objSQL.AppendLine("DELETE FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..login_DataType_Map WHERE U_Id =@U_Id ");

                prm[0] = objAccess.GetINParameter("@U_Id", U_Id, System.Data.DbType.String);

                objAccess.BeginTransaction(OnErrorAction.RollBack);
                if (objAccess.ExecuteSQL(objSQL.ToString(), prm))
                {
                    objAccess.CommitTransaction(OnErrorAction.RollBack, true);

                    if (sMappingSQL != string.Empty)
                    {
                        objSQL = new StringBuilder();
                        // The column list always names all five columns, with no ColumnExists
                        // checks. So sMappingSQL must always produce five values per row, and the
                        // table must have U_ID and GSType.
                        objSQL.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..login_DataType_Map (LoginId,DataType,Audit_Action_By,U_ID,GSType) ");
                        objSQL.AppendLine(sMappingSQL);
                        if (objAccess.ExecuteSQL(objSQL.ToString()))
                        {
                            objAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            objAccess.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                        return true;

                }
                else
                {
                    objAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception er)
            {
                objAccess.RollBackTransaction(true);
                throw new Exception("Exception in DB_UserDatatypeMapUnmap : " + er.GetBaseException().Message, er);

            }
            finally
            {
                objAccess = null;
                objSQL = null;
            }
        }


        #endregion

        #region DB_Getaccessibledatatypes
        /// <summary>
        /// Returns one DataType row for each mapping whose LoginId is in strUser.
        /// </summary>
        internal DataTable DB_Getaccessibledatatypes(string strUser)
        {
            StringBuilder objSQL = new StringBuilder();
            IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // strUser is written into the IN ( ) list exactly as given, so it must already be
                // SQL list text, such as one or more quoted ids separated by commas.
                objSQL.AppendLine("Select DataType " +
                               " From " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map " + DB_Com_Methods.WNLC() + " Where LoginId in (" + strUser + ") ");
                return objAccess.GetDataTable(objSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Getaccessibledatatypes() : " + ex.Message, ex);
            }
            finally
            {
                objAccess = null;
                objSQL = null;
            }
        }

        #endregion

        #region DB_Getaccessibledatatypes_UserGroup
        /// <summary>
        /// Group counterpart of DB_Getaccessibledatatypes: it runs the same select filtered on
        /// U_ID, and U_ID is likewise written into the IN list as given.
        /// </summary>
        internal DataTable DB_Getaccessibledatatypes_UserGroup(string U_ID)
        {

            StringBuilder objSQL = new StringBuilder();
            IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                objSQL.AppendLine("Select DataType " +
                               " From " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map " + DB_Com_Methods.WNLC() + " Where U_ID in (" + U_ID + ") ");
                return objAccess.GetDataTable(objSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Getaccessibledatatypes_UserGroup() : " + ex.Message, ex);
            }
            finally
            {
                objAccess = null;
                objSQL = null;
            }
        }

        #endregion DB_Getaccessibledatatypes_UserGroup

        #region DB_Read_All_UserGroups
        /// <summary>
        /// Lists application-role users with their contact details and entity name, reading from
        /// Users and Entity_Master.
        /// </summary>
        internal DataTable DB_Read_All_UserGroups(string I_EntityName)
        {
            StringBuilder objSQL = new StringBuilder();
            IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                objSQL.AppendLine(" SELECT  U.U_ID As[LoginUsers], U.U_Status, U.Name, U.[Group], U.Address, U.Mobile, U.Phone, U.Fax, U.Email, U.Role, U.Users_Entity_ID, EM.Entity_Name ");
                objSQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + "");
                objSQL.AppendLine(" WHERE  Upper(Role) ='APPLICATION'");
                // Only an empty string skips the entity_name filter. A null value is not equal to
                // the empty string, so it takes the filtered branch and is bound as the parameter.
                if (I_EntityName != "")
                {
                    IDbDataParameter[] prm = new IDbDataParameter[1];
                    objSQL.AppendLine(" and entity_name=@I_EntityName ");
                    prm[0] = objAccess.GetINParameter("@I_EntityName", I_EntityName, System.Data.DbType.String);

                    objSQL.AppendLine("ORDER  BY U_id ");
                    return objAccess.GetDataTable(objSQL.ToString(), prm);
                    

                }
                else
                {
                    objSQL.AppendLine("ORDER  BY U_id ");
                    return objAccess.GetDataTable(objSQL.ToString());
                }
            }
            catch (Exception error)
            {
                return null;
            }
        }

        #endregion

        #region DB_Read_Group_Mapped_logins
        /// <summary>
        /// Looks up the active application-role login whose L.U_Id equals L_Id, optionally limited
        /// to one entity.
        /// </summary>
        internal DataTable DB_Read_Group_Mapped_logins(string L_Id, int I_EntityId)
        {
            StringBuilder objSQL = new StringBuilder();
            IFINIQDBAccess objAccess = null;

            try
            {
                objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prm = new IDbDataParameter[1];
                objSQL.AppendLine("SELECT L_Id AS [Users] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + "");
                objSQL.AppendLine(" WHERE Active = 1 AND Upper(Role) ='APPLICATION'");
                objSQL.AppendLine(" AND L.U_Id = U.U_Id");
                objSQL.AppendLine(" AND L.U_Id = @I_L_Id ");
                // Zero means no entity filter. Any other id adds a Login_Entity_Id condition,
                // bound as the string form of the id.
                if (I_EntityId != 0)
                {
                    // The parameter array is replaced with a two-slot array before prm[0] is
                    // filled, because a value put in prm[0] earlier would be lost with the old
                    // array. Example: entity 7 gives prm[0] for @I_L_Id and prm[1] for
                    // @Login_Entity_Id.
                    prm = new IDbDataParameter[2];
                    objSQL.AppendLine(" AND Login_Entity_Id=@Login_Entity_Id");
                    prm[1] = objAccess.GetINParameter("@Login_Entity_Id", I_EntityId.ToString(), System.Data.DbType.String);
                }
                objSQL.AppendLine(" ORDER BY L_Id");

                prm[0] = objAccess.GetINParameter("@I_L_Id", L_Id, System.Data.DbType.String);
                return objAccess.GetDataTable(objSQL.ToString(), prm);

            }
            catch (Exception error)
            {
                // Failures, including a failure to create the accessor, come back as null rather
                // than as an exception.
                return null;
            }
        }
        #endregion


    }

}

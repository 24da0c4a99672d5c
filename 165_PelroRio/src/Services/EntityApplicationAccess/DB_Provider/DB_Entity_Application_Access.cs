/*
 * Data access for the mapping between entities and registered applications. Three read methods
 * list entities for a picker, list the access rows joined to entity and application names, and
 * list registered applications; each one uses a local accessor and a local builder. Insert or
 * update (chosen by an `AppMode` value) and delete-by-id-list use the `oDBAccess` and `strSQL`
 * fields, create the accessor on demand, and clear it in `finally`. The read methods rethrow
 * errors as `Exception` with the method name in the message. The write methods catch every
 * exception and return their current success flag. Every row that is written gets its own
 * transaction.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.EntityApplicationAccess;

namespace PelroRio.Services.EntityApplicationAccess.DB_Provider
{
    /// <summary>
    /// No constructor is declared, so both fields start as null.
    /// </summary>
    class DB_Entity_Application_Access
    {
        /// <summary>
        /// Used only by the two write methods; the read methods declare locals with the same name,
        /// which hide this field.
        /// </summary>
        IFINIQDBAccess oDBAccess;
        /// <summary>
        /// Also written only by the write methods; the read methods build into a local of the same
        /// name.
        /// </summary>
        StringBuilder strSQL;


        /// <summary>
        /// When `entityName` matches "sysadm" ignoring case, returns every entity; otherwise it
        /// returns only the ids in the comma-separated `mappedEntities`, which ParmsToList turns
        /// into rows. Both branches skip names containing "sys", "aut" or "reg", and both add a row
        /// (0, 'All'). "Order by 1" sorts by id, so that row comes before any positive id.
        /// </summary>
        internal DataTable Entity_Data(string entityName , string mappedEntities )
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();

                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string entityname = "sysadm";

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // The parameter is bound in both branches, even though the "sysadm" query does not
                // reference it.
                oParams[0] = oDBAccess.GetINParameter("@mappedEntities", mappedEntities.ToString(), DbType.String);

                // Comparing upper-cased strings lets "SysAdm" or "SYSADM" take the unfiltered
                // branch.
                if (entityName.ToUpper() == entityname.ToUpper())
                {
                    strSQL.AppendLine("Select ENTITY_ID,ENTITY_NAME from ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine("where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%'  Union All Select 0,'All' Order by 1");
                }
                else
                {
                    strSQL.AppendLine("Select ENTITY_ID,ENTITY_NAME from ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine("where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' And Entity_Id in (" +
                        "  SELECT Value FROM [dbo].[ParmsToList]( @mappedEntities,','))" +
                         " Union All Select 0,'All' Order by 1");
                }

                return oDBAccess.GetDataTable(strSQL.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : Entity_Data : " + ex.Message);
            }
        }


        /// <summary>
        /// Lists access rows joined through the WHERE clause to their entity and application. An
        /// entity id of 0 means all entities, which matches the (0, 'All') row from Entity_Data.
        /// The search matches EAA_App_Id as a substring, not the application name.
        /// </summary>
        internal DataTable DB_Get_Entity_Application_Access_Data(long I_Entity_Id, string I_strSearch)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();

                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                oParams[0] = oDBAccess.GetINParameter("@EntityID", I_Entity_Id.ToString(), DbType.String);
                // Null becomes "" so the parameter has a value even when the search filter below
                // is not added.
                oParams[1] = oDBAccess.GetINParameter("@Search", I_strSearch ?? "", DbType.String);

                strSQL.AppendLine(" SELECT EAA_Entity_Id,EM.Entity_Name, EAA_ID, EAA_Active_YN,EAA_App_Id ,Reg.App_Name ," +
                                  "EAA_Created_At ,EAA_Created_By ,EAA_Updated_At , EAA_Updated_By from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Application_Access AC, ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration Reg, ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ");
                strSQL.AppendLine(" WHERE AC.EAA_App_Id = Reg.App_Id AND AC.EAA_Entity_Id = EM.Entity_Id ");

                if (I_Entity_Id != 0)
                {
                    strSQL.AppendLine(" And EAA_Entity_Id = @EntityID ");
                }
                if (!String.IsNullOrEmpty(I_strSearch))
                {
                    // The wildcards are added inside SQL, so the search text stays a parameter;
                    // any % or _ the user types still acts as a LIKE wildcard.
                    strSQL.AppendLine(" And EAA_App_Id like '%' + @Search + '%'");
                }
                strSQL.AppendLine(" ORDER BY EAA_ID ");

                return oDBAccess.GetDataTable(strSQL.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Entity_Application_Access_Data : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns every registered application ordered by App_Id, or only the one whose App_Id
        /// equals the trimmed `appId` when `appId` is not empty.
        /// </summary>
        internal DataTable Registeration(string appId)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@appId", appId.ToString().Trim(), DbType.String);

                strSQL.AppendLine(" SELECT App_Id,App_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration " + DB_Com_Methods.WNLC() + " ");

                if (!String.IsNullOrEmpty(appId))
                {
                    strSQL.AppendLine("where App_Id = @appId ");
                }

                strSQL.AppendLine("order by App_Id");

                return oDBAccess.GetDataTable(strSQL.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : Registeration : " + ex.Message);
            }
        }

        /// <summary>
        /// With `I_AppMode` 0, inserts one access row built only from element 0 of the array. With
        /// 1, updates each element by its eaa_id. Any other value runs nothing and returns false.
        /// Exceptions inside the try are swallowed, and the flag is returned as it stood.
        /// </summary>
        internal bool DB_InsertUpdate_Entity_Application_Access(AppMode I_AppMode, Application_Access[] I_udtEntity_Application_Access)
        {
            long ID = 0;
            int zIntCount = 0;
            bool zblnSetData = false;
            #region Insert/Update
            // This runs before the try, so a failure in the factory reaches the caller instead of
            // becoming false.
            if (oDBAccess == null)
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            Int32 AppMode = Convert.ToInt16(I_AppMode);
            try
            {
                switch (AppMode)
                {
                    case 0:

                        oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                        strSQL = new StringBuilder();
                        // The next id is read inside the transaction. It is written only when
                        // eaa_id is not an identity column; otherwise the database generates it.
                        ID = DB_Com_Methods.GetNextValue(oDBAccess, "entity_application_access", "eaa_id");
                        strSQL.Append("Insert Into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_application_access ");
                        strSQL.Append("(");
                        // The identity check is made twice, once for the column list and once for
                        // the values list, and both results must agree so that column and value
                        // counts match.
                        if (!oDBAccess.IsIdentitySet("entity_application_access", "eaa_id"))
                            strSQL.Append("eaa_id,");
                        strSQL.Append("eaa_entity_id,eaa_app_id,eaa_active_yn,eaa_created_at,eaa_created_by) Values ( ");
                        if (!oDBAccess.IsIdentitySet("entity_application_access", "eaa_id"))
                            strSQL.Append(ID + ",");
                        strSQL.Append("@eaa_entity_id").Append(",")
                            .Append("@eaa_app_id").Append(",")
                            .Append("@eaa_active_yn").Append(",")
                            .Append("getDate()").Append(",")
                            .Append("@eaa_created_by").Append(")");

                        IDbDataParameter[] oParams = new IDbDataParameter[4];
                        oParams[0] = oDBAccess.GetINParameter("@eaa_entity_id", I_udtEntity_Application_Access[0].eaa_entity_id, DbType.String);
                        oParams[1] = oDBAccess.GetINParameter("@eaa_app_id", I_udtEntity_Application_Access[0].eaa_app_id, DbType.String);
                        oParams[2] = oDBAccess.GetINParameter("@eaa_active_yn", I_udtEntity_Application_Access[0].eaa_active_yn, DbType.String);
                        oParams[3] = oDBAccess.GetINParameter("@eaa_created_by", I_udtEntity_Application_Access[0].eaa_created_by, DbType.String);

                        zblnSetData = oDBAccess.ExecuteSQL(strSQL.ToString(), oParams);

                        if (zblnSetData == true)
                        {
                            // The insert is committed only when the accessor reports success;
                            // otherwise it is rolled back below and false is returned.
                            oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            //Rollback the data
                            oDBAccess.RollBackTransaction(true);
                            return false;
                        }

                        break;

                    case 1:
                        // Each row gets its own transaction; a row that fails ends the method.
                        for (zIntCount = 0; zIntCount <= I_udtEntity_Application_Access.Length - 1; zIntCount++)
                        {
                            // Rows committed in earlier iterations stay committed when a later row
                            // fails and the method returns false.
                            oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                            strSQL = new StringBuilder();

                            strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_application_access" + " Set ");
                            strSQL.AppendLine("EAA_Entity_Id = @eaa_entity_id, ");
                            strSQL.AppendLine("EAA_App_Id = @eaa_app_id, ");
                            strSQL.AppendLine("EAA_Active_YN = @eaa_active_yn, ");
                            strSQL.AppendLine("EAA_Updated_At =getDate(), ");
                            strSQL.AppendLine("EAA_Updated_By = @eaa_updated_by ");
                            strSQL.AppendLine("Where EAA_Id=@eaa_id");

                            IDbDataParameter[] onParams = new IDbDataParameter[5];
                            // Only the update trims the entity id; the insert passes it as
                            // received.
                            onParams[0] = oDBAccess.GetINParameter("@eaa_entity_id", I_udtEntity_Application_Access[zIntCount].eaa_entity_id.Trim(), DbType.String);
                            onParams[1] = oDBAccess.GetINParameter("@eaa_app_id", I_udtEntity_Application_Access[zIntCount].eaa_app_id, DbType.String);
                            onParams[2] = oDBAccess.GetINParameter("@eaa_active_yn", I_udtEntity_Application_Access[zIntCount].eaa_active_yn, DbType.String);
                            onParams[3] = oDBAccess.GetINParameter("@eaa_updated_by", I_udtEntity_Application_Access[zIntCount].eaa_updated_by, DbType.String);
                            onParams[4] = oDBAccess.GetINParameter("@eaa_id", I_udtEntity_Application_Access[zIntCount].eaa_id, DbType.String);

                            zblnSetData = oDBAccess.ExecuteSQL(strSQL.ToString(), onParams);
                            if (zblnSetData == true)
                            {
                                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                //Rollback the data
                                oDBAccess.RollBackTransaction(true);
                                return false;
                            }
                        }
                        break;
                }
                // For mode 1 with an empty array the loop never runs, so false is returned.
                return zblnSetData;
            }
            catch (Exception)
            {
                // The caller cannot tell an exception from a plain failure; only the flag is
                // returned.
                return zblnSetData;
            }
            finally
            {
                // Because the field is cleared, the next write call obtains a new accessor.
                oDBAccess = null;
            }
            #endregion
        }

        /// <summary>
        /// Deletes each access row whose id is in the comma-separated `I_EAA_Id`; for example
        /// "12,15" runs two deletes, each in its own transaction. The ids are passed untrimmed as
        /// string parameters.
        /// </summary>
        internal bool DB_Delete_Entity_Application_Access_Data(string I_EAA_Id)
        {
            string[] strArray = new string[I_EAA_Id.Split().Length];
            int zIntCount = 0;
            bool zblnSetData = false;
            try
            {
                // Splits on commas only; an empty string yields a single empty id and one delete
                // attempt.
                strArray = I_EAA_Id.Split(new Char[] { ',' });
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                for (zIntCount = 0; zIntCount <= strArray.Length - 1; zIntCount++)
                {
                    oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                    strSQL = new StringBuilder();
                    strSQL.Append("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..entity_application_access where EAA_Id = @delArray ");

                    IDbDataParameter[] oParams = new IDbDataParameter[1];
                    oParams[0] = oDBAccess.GetINParameter("@delArray", strArray[zIntCount], DbType.String);

                    zblnSetData = oDBAccess.ExecuteSQL(strSQL.ToString(), oParams);

                    if (zblnSetData == true)
                    {
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        //Rollback the data
                        oDBAccess.RollBackTransaction(true);
                        // Deletes committed for earlier ids are kept; the ids after the failing
                        // one are not attempted.
                        return false;
                    }
                }
                return zblnSetData;
            }
            catch (Exception)
            {
                // Exceptions are swallowed here as well; the return value is the flag from the
                // last completed delete, or false if none completed.
                return zblnSetData;
            }
            finally
            {
                oDBAccess = null;
            }
        }
    }
}

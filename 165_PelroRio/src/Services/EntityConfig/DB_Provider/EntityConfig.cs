/*
 * Maintains per-entity configuration values in Entity_Config and records each change in
 * Entity_Config_Log. Writes go through DB_InsertUpdate_Entity_Config and
 * DB_Delete_Entity_Config_Data, which open a transaction per record and call
 * Get_Audit_Trail_Entity_Config in a fixed order around the write: old values ("UO", "D") are
 * logged before it and new values ("I", "UN") after it. The audit method copies the row as it
 * currently stands in Entity_Config rather than taking values from the caller, which is why that
 * order matters. The other methods are read queries for lookup lists, settings and duplicate
 * checks, each using a fresh accessor from PELRORIO_DB_FACTORY.
 */
using PelroRio.DataContracts.EntityMaster;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Services.EntityConfig.DB_Provider
{
    /// <summary>
    /// The provider which executes the queries on the database server and reterives or alters
    /// the data from the database 
    /// </summary>
    /// 
    internal class EntityConfig
    {
        /// <summary>
        /// Writes the audit trail entry of the entity config
        /// </summary>
        /// <param name="I_strOperation">I, UO, UN or D</param>
        /// <returns></returns>
        internal bool Get_Audit_Trail_Entity_Config(string I_strOperation, string I_Entity_Id, string I_Setting_Id, string User_ID, string IP_Address)
        {
            // Insert into the audit log

            IDbDataParameter[] objIDataParameters = new IDbDataParameter[6];
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();

            try
            {
                // Maps the trimmed operation code, ignoring case, to an IUD type and an old/new
                // flag: "I" gives I/N, "UO" gives U/O, "UN" gives U/N and "D" gives D/O. Any other
                // code leaves both flags empty, and the log row is still inserted.
                string strIUDFlag = "";
                string strOldNewFlag = "";

                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                    default:
                        break;
                }


                // "UN" has its own branch because its Sequence_Id reuses the current maximum for
                // the entity and setting instead of adding one, so a "UO"/"UN" pair share a
                // number. For example, if the latest log row for entity 5 and setting 12 has
                // Sequence_Id 3, "UO" writes 4, and the following "UN" finds a maximum of 4 and
                // also writes 4. With no log rows for the pair, it writes '1'.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    // INSERT ... SELECT copies the matching Entity_Config row as it stands now, so
                    // the logged values depend on whether this runs before or after the caller's
                    // write. If no row matches the entity and setting, no log row is inserted. The
                    // text returned by DB_Com_Methods.WRLC() follows the table name.
                    objQuery.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WRLC());
                    objQuery.AppendLine(" (Audit_Id,");
                    objQuery.AppendLine("Entity_Id,Setting_Id,Config_Value,Misc1,Misc2,Misc3,Created_At,Created_By,Config_Help,Valid_From,Valid_To, ");
                    objQuery.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    objQuery.AppendLine(" SELECT");
                    // Audit_Id is the highest Audit_Id in the whole log plus one, or 1 when the
                    // log is empty; for example, a highest Audit_Id of 41 gives 42. The value is
                    // read under NOLOCK inside the same INSERT.
                    objQuery.AppendLine(" (SELECT CASE WHEN MAX(Audit_Id) IS NULL THEN 1 ELSE MAX(Audit_Id) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log with (nolock) ) Audit_Id,");
                    objQuery.AppendLine("Entity_Id,Setting_Id,Config_Value,Misc1,Misc2,Misc3,Created_At,Created_By,Config_Help,Valid_From,Valid_To, ");
                    objQuery.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");
                    objQuery.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_Id) IS NULL THEN '1' ELSE MAX(Sequence_Id) END");
                    objQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log with (nolock) Where Entity_Id In (@I_Entity_Id) And Setting_Id In (@I_Setting_Id)  )  , ");
                    objQuery.AppendLine(" @IP_Address  ");
                    objQuery.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config with (nolock) Where Entity_Id In (@I_Entity_Id) And Setting_Id In (@I_Setting_Id)  ");
                }
                else
                {
                    objQuery.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log with (rowlock)");
                    objQuery.AppendLine(" (Audit_Id,");
                    objQuery.AppendLine("Entity_Id,Setting_Id,Config_Value,Misc1,Misc2,Misc3,Created_At,Created_By,Config_Help,Valid_From,Valid_To, ");
                    objQuery.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    objQuery.AppendLine(" SELECT");
                    objQuery.AppendLine(" (SELECT CASE WHEN MAX(Audit_Id) IS NULL THEN 1 ELSE MAX(Audit_Id) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log with (nolock)) Audit_Id,");
                    objQuery.AppendLine("Entity_Id,Setting_Id,Config_Value,Misc1,Misc2,Misc3,Created_At,Created_By,Config_Help,Valid_From,Valid_To, ");
                    objQuery.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");

                    // An insert always starts the entity/setting sequence at 1.
                    if ((strIUDFlag == "I") && (strOldNewFlag == "N"))
                    {
                        objQuery.AppendLine("1,");
                    }
                    else
                    {
                        // "UO" and "D" take the Sequence_Id of the most recent log row for the
                        // pair, ordered by Audit_Action_At, plus one. If the pair has no earlier
                        // row, the subquery yields NULL.
                        objQuery.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_Id + 1 ");
                        objQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log with (nolock) Where Entity_Id In (@I_Entity_Id) And Setting_Id In (@I_Setting_Id) Order By Audit_Action_At Desc )  , ");
                    }
                    objQuery.AppendLine(" @IP_Address  ");
                    objQuery.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config with (nolock) Where Entity_Id In (@I_Entity_Id) And Setting_Id In (@I_Setting_Id)  ");
                }

                objIDataParameters[0] = objDb.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                objIDataParameters[1] = objDb.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                objIDataParameters[2] = objDb.GetINParameter("@UserID", User_ID, DbType.String);
                // Entity and setting ids are single values here; "In (@I_Entity_Id)" compares
                // against one bound string, not a list.
                objIDataParameters[3] = objDb.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                objIDataParameters[4] = objDb.GetINParameter("@I_Setting_Id", I_Setting_Id, DbType.String);
                objIDataParameters[5] = objDb.GetINParameter("@IP_Address", IP_Address, DbType.String);
                // LoadConfigs on the PELRORIO_ENTITY_CONFIG instance runs on every audit call,
                // before the log insert executes; the service class calls it again after each
                // write.
                PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
                return objDb.ExecuteSQL(objQuery.ToString(), objIDataParameters);
            }
            catch (Exception e)
            {
                throw new Exception("Error while : Get_Audit_Trail_Rateset_Master : " + e.Message);
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }
        /// <summary>
        /// Deletes entity/setting pairs given as two comma-separated lists and pairs the items by
        /// position, so "3,4" with "10,11" deletes (3,10) and (4,11). Each pair runs in its own
        /// transaction: the "D" audit call comes first so the log captures the row before it is
        /// removed, then the delete runs, and the commit happens only if both succeed. The return
        /// value reflects only the last pair, and earlier pairs stay committed. A setting list
        /// shorter than the entity list makes indexing throw, and that exception is wrapped with
        /// the method name.
        /// </summary>
        internal bool DB_Delete_Entity_Config_Data(string I_Entity_Id, string I_Setting_Id, string User_ID, string IP_Address)
        {
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string[] vDelEntityId = new string[I_Entity_Id.Split(',').Length];
            string[] vDelSettingId = new string[I_Setting_Id.Split(',').Length];

            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();
            IDbDataParameter[] objIDataParameters;
            bool blnReturn = false;

            try
            {
                vDelEntityId = I_Entity_Id.Split(',');
                vDelSettingId = I_Setting_Id.Split(',');
                for (int intLoop = 0; intLoop <= vDelEntityId.Length - 1; intLoop++)
                {
                    objDb.BeginTransaction(OnErrorAction.RollBack);
                    objIDataParameters = new IDbDataParameter[2];
                    objIDataParameters[0] = objDb.GetINParameter("@EntityID", vDelEntityId[intLoop], DbType.String);
                    objIDataParameters[1] = objDb.GetINParameter("@SettingID", vDelSettingId[intLoop], DbType.String);
                    // The text returned by DB_Com_Methods.WRLC() is placed between the table name
                    // and the Where clause.
                    objQuery.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config" + DB_Com_Methods.WRLC() + "Where Entity_Id = @EntityID And Setting_Id = @SettingID");

                    if (Get_Audit_Trail_Entity_Config("D", vDelEntityId[intLoop], vDelSettingId[intLoop], User_ID, IP_Address) == true)
                    {
                        if (objDb.ExecuteSQL(objQuery.ToString(), objIDataParameters))
                        {
                            objDb.CommitTransaction(OnErrorAction.RollBack, true);
                            blnReturn = true;
                        }
                        else
                        {
                            objDb.RollBackTransaction(true);
                            blnReturn = false;
                        }
                    }
                    else
                    {
                        objDb.RollBackTransaction(true);
                        blnReturn = false;
                    }
                }
                return blnReturn;
            }
            catch (Exception e)
            {
                throw new Exception("Error while : DB_Delete_Entity_Config_Data : " + e.Message);
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }

        /// <summary>
        /// Returns entity name, setting name, value, section and both ids for ENTITY-level settings
        /// by joining entity_master, config_settings and entity_config, sorted by entity name and
        /// then setting name. I_Entity_Id "0" means all entities: SYSADM, compared in upper case,
        /// sees every entity, while any other name sees only the ids in CSV_MappedEntities. Any
        /// other I_Entity_Id limits the result to that one entity.
        /// </summary>
        internal DataTable DB_Get_Entity_Config_Data(string I_Entity_Id, string I_Criteria, string CSV_MappedEntities, string EntityName)
        {
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();
            IDbDataParameter[] objIDataParameters = new IDbDataParameter[1];
            try
            {
                objQuery.AppendLine("select a.entity_name,b.setting_name,c.config_value,b.setting_section,a.entity_id,b.setting_id ");
                objQuery.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master a with (nolock), " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings b with (nolock), " + PELRORIO_DBN.Instance().CommonDBName + "..entity_config c with (nolock) ");
                objQuery.AppendLine("where a.entity_id=c.entity_id and b.setting_id=c.setting_id ");
                if (I_Entity_Id == "0")
                {
                    if (EntityName.ToUpper() == "SYSADM")
                    {
                        objQuery.AppendLine("and b.setting_level='ENTITY'  ");
                    }
                    else
                    {
                        // The mapped-entity list is bound as one string and expanded by
                        // ParmsToList with ',' as the separator.
                        objQuery.AppendLine("and b.setting_level='ENTITY' AND a.Entity_ID in (SELECT Value FROM [dbo].[ParmsToList](@Entity_ID,',') ) ");
                        objIDataParameters[0] = objDb.GetINParameter("@Entity_ID", CSV_MappedEntities, DbType.String);
                    }
                }
                else
                {
                    objQuery.AppendLine("and b.setting_level='ENTITY' AND a.Entity_ID in (@Entity_ID ) ");
                    objIDataParameters[0] = objDb.GetINParameter("@Entity_ID", I_Entity_Id, DbType.String);
                }
                // A non-empty criterion adds a contains match on setting_name. The parameter array
                // grows to two slots so @Criteria follows @Entity_ID. I_Criteria must not be null.
                if (I_Criteria.ToString() != "")
                {
                    objQuery.AppendLine("and b.setting_name like '%' + @Criteria + '%' ");
                    Array.Resize(ref objIDataParameters, 2);
                    objIDataParameters[1] = objDb.GetINParameter("@Criteria", I_Criteria.Trim(), DbType.String);
                }
                objQuery.AppendLine("order by a.entity_name,b.setting_name ");
                return objDb.GetDataTable(objQuery.ToString(), objIDataParameters);
            }
            catch (Exception e)
            {
                throw new Exception("Error while : DB_Get_Entity_Config_Data : " + e.Message);
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }
        /// <summary>
        /// Returns true when Entity_Config already holds a row for the given entity and setting,
        /// and false otherwise.
        /// </summary>
        internal bool DB_Check_Duplicate(string I_Entity_Id, string I_Setting_Id)
        {
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable objDt = new DataTable("I_dsData");
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();
            IDbDataParameter[] objIDataParameters = new IDbDataParameter[2];
            try
            {
                objQuery.AppendLine("select Setting_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config with (nolock) where Setting_Id=@I_Setting_Id And Entity_Id=@I_Entity_Id");
                objIDataParameters[0] = objDb.GetINParameter("@I_Setting_Id", I_Setting_Id, DbType.String);
                objIDataParameters[1] = objDb.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                objDt = objDb.GetDataTable(objQuery.ToString(), objIDataParameters);
                if (objDt.Rows.Count != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error while : DB_Check_Duplicate : " + e.Message);
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }


        /// <summary>
        /// Builds an entity list that leaves out names containing sys, aut or reg. EntityName must
        /// equal "SYSADM" exactly, case included, to get every entity plus a synthetic 0/'All' row.
        /// Any other name gets only the ids in CSV_MappedEntities, without the All row. Order by 1
        /// sorts on ENTITY_ID.
        /// </summary>
        internal DataTable DB_Get_Entity(string EntityName, string CSV_MappedEntities)
        {
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();
            IDbDataParameter[] objIDataParameters = new IDbDataParameter[1];
            try
            {
                if (EntityName.ToString() == "SYSADM")
                {
                    objQuery.AppendLine("select ENTITY_ID,ENTITY_NAME from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with (nolock) where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
                    objQuery.AppendLine(" Union All Select 0,'All' Order by 1 ");
                }
                else
                {
                    objQuery.AppendLine("select ENTITY_ID, ENTITY_NAME from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with (nolock) where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
                    objQuery.AppendLine("And Entity_Id in (SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) Order by 1 ");
                    objIDataParameters[0] = objDb.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
                }
                return objDb.GetDataTable(objQuery.ToString(), objIDataParameters);
            }
            catch (Exception exp)
            {
                // Rethrows with only the original message and no method-name prefix.
                throw new Exception(exp.Message);
            }
            finally
            {
                objQuery = null;
                objDb = null;
            }
        }

        /// <summary>
        /// Fetch Entity Configuration Settings
        /// </summary>
        /// <param name="I_strSearch"></param>
        /// <param name="I_strLevel"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Entity_Config_Settings_Data(string I_strSearch, string I_strLevel)
        {
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // Parameters are collected in a list so that only the filters actually used are bound.
            List<IDbDataParameter> objIDataParameters = new List<IDbDataParameter>();
            try
            {
                // Returns every Config_Settings column, optionally filtered by a contains match on
                // Setting_Name and by Setting_Level, sorted by name. An empty string turns off its
                // filter; neither argument may be null, because Trim is called on non-empty values
                // and both are compared to "".
                objQuery.AppendLine("SELECT * ");
                objQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings WITH(NOLOCK)");
                if (I_strSearch != "")
                {
                    objQuery.AppendLine("Where Setting_Name Like '%' + @Search + '%' ");
                    objIDataParameters.Add(objDb.GetINParameter("@Search", I_strSearch.Trim(), DbType.String));
                }
                else
                {
                    // "where 1=1" gives the optional level filter a WHERE clause to follow with
                    // And when no search text was given.
                    objQuery.AppendLine(" where 1=1");
                }
                if (I_strLevel != "")
                {
                    // Level is compared with LIKE and no added wildcards, so a plain value matches
                    // exactly and a caller may pass its own % pattern.
                    objQuery.AppendLine("And Setting_Level Like @Level ");
                    objIDataParameters.Add(objDb.GetINParameter("@Level", I_strLevel.Trim(), DbType.String));
                }

                objQuery.AppendLine("Order By Setting_Name ");
                return objDb.GetDataTable(objQuery.ToString(), objIDataParameters.ToArray());
            }
            catch (Exception e)
            {
                throw new Exception("Error while : DB_Get_Entity_Config_Settings_Data : " + e.Message);
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }

        /// <summary>
        /// Chooses between insert and update by looking up the first element's entity and setting;
        /// the incoming I_AppMode is overwritten by that result.
        /// </summary>
        internal bool DB_InsertUpdate_Entity_Config(AppMode I_AppMode, PelroRio.DataContracts.EntityConfig.Entity_Config[] I_udtEntity_Config, string UserID, string IP_Address)
        {
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();
            DataTable objDT = new DataTable("dt");
            IDbDataParameter[] objIDataParameters = new IDbDataParameter[2];
            bool blnReturn = false;
            try
            {
                objQuery.AppendLine(" select  *  from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_config with (nolock) ");
                objQuery.AppendLine("Where entity_id=@Entity_Id");
                objQuery.AppendLine("And setting_id=@Setting_Id");
                objIDataParameters[0] = objDb.GetINParameter("@Entity_Id", I_udtEntity_Config[0].ENTITY_ID.Trim(), DbType.String);
                objIDataParameters[1] = objDb.GetINParameter("@Setting_Id", I_udtEntity_Config[0].Setting_Id.Trim(), DbType.String);
                objDT = objDb.GetDataTable(objQuery.ToString(), objIDataParameters);

                // An existing row forces Update and a missing row forces Insert, so a caller
                // cannot insert over an existing pair.
                if (objDT.Rows.Count > 0)
                {
                    I_AppMode = AppMode.Update;
                }
                else
                {
                    I_AppMode = AppMode.Insert;
                }

                switch (I_AppMode)
                {
                    // Insert handles only element 0. Inside a transaction it inserts the value
                    // with getDate() and UserID, then writes the "I" audit, which must follow the
                    // insert because the log copies the row from Entity_Config. The commit happens
                    // only when both succeed, and this branch returns directly.
                    case AppMode.Insert:
                        objDb.BeginTransaction(OnErrorAction.RollBack);
                        objQuery = new System.Text.StringBuilder();
                        objQuery.AppendLine("Insert InTo " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config with (rowlock) ");
                        objQuery.AppendLine("(entity_id, setting_id,config_value,created_at,created_by) ");
                        objQuery.AppendLine(" Values (");
                        objQuery.AppendLine("@Entity_Id,");
                        objQuery.AppendLine("@Setting_Id,");
                        objQuery.AppendLine("@Default_Value,");
                        objQuery.AppendLine("getDate(),");
                        objQuery.AppendLine("@UserID)");
                        objIDataParameters = new IDbDataParameter[4];
                        objIDataParameters[0] = objDb.GetINParameter("@Entity_Id", I_udtEntity_Config[0].ENTITY_ID.Trim(), DbType.String);
                        objIDataParameters[1] = objDb.GetINParameter("@Setting_Id", I_udtEntity_Config[0].Setting_Id.Trim(), DbType.String);
                        objIDataParameters[2] = objDb.GetINParameter("@Default_Value", I_udtEntity_Config[0].Default_Value.Trim(), DbType.String);
                        objIDataParameters[3] = objDb.GetINParameter("@UserID", UserID, DbType.String);
                        if (objDb.ExecuteSQL(objQuery.ToString(), objIDataParameters))
                        {
                            if (Get_Audit_Trail_Entity_Config("I", I_udtEntity_Config[0].ENTITY_ID, I_udtEntity_Config[0].Setting_Id, UserID, IP_Address) == true)
                            {
                                objDb.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                objDb.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            objDb.RollBackTransaction(true);
                            return false;
                        }

                    case AppMode.Update:
                        // Update processes every element, each in its own transaction: the "UO"
                        // audit logs the old value, config_value is set, and the "UN" audit logs
                        // the new value; the commit happens only if all three succeed. Only
                        // element 0 decided the mode, so later elements are processed whether or
                        // not their rows exist. blnReturn holds the last element's outcome, and
                        // earlier commits are kept.
                        for (int k = 0; k <= I_udtEntity_Config.Length - 1; k++)
                        {
                            objDb.BeginTransaction(OnErrorAction.RollBack);
                            objQuery = new System.Text.StringBuilder();
                            objQuery.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_config with (rowlock) set ");
                            objQuery.AppendLine("config_value=@Default_Value ");
                            objQuery.AppendLine("Where entity_id=@Entity_Id");
                            objQuery.AppendLine("And setting_id=@Setting_Id");
                            objIDataParameters = new IDbDataParameter[3];
                            objIDataParameters[0] = objDb.GetINParameter("@Default_Value", I_udtEntity_Config[k].Default_Value.Trim(), DbType.String);
                            objIDataParameters[1] = objDb.GetINParameter("@Entity_Id", I_udtEntity_Config[k].ENTITY_ID.Trim(), DbType.String);
                            objIDataParameters[2] = objDb.GetINParameter("@Setting_Id", I_udtEntity_Config[k].Setting_Id.Trim(), DbType.String);
                            if (Get_Audit_Trail_Entity_Config("UO", I_udtEntity_Config[k].ENTITY_ID, I_udtEntity_Config[k].Setting_Id, UserID, IP_Address) == true)
                            {
                                if (objDb.ExecuteSQL(objQuery.ToString(), objIDataParameters))
                                {
                                    if (Get_Audit_Trail_Entity_Config("UN", I_udtEntity_Config[k].ENTITY_ID, I_udtEntity_Config[k].Setting_Id, UserID, IP_Address) == true)
                                    {
                                        objDb.CommitTransaction(OnErrorAction.RollBack, true);
                                        blnReturn = true;
                                    }
                                    else
                                    {
                                        objDb.RollBackTransaction(true);
                                        blnReturn = false;
                                    }
                                }
                                else
                                {
                                    objDb.RollBackTransaction(true);
                                    blnReturn = false;
                                }
                            }
                            else
                            {
                                objDb.RollBackTransaction(true);
                                blnReturn = false;
                            }
                        }
                        break;
                }
                return blnReturn;
            }
            catch (Exception e)
            {
                // Any exception rolls back the open transaction and then rethrows the original
                // exception to the service class.
                objDb.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }
    }
}

/*
 * Reads and maintains entity master data in the common database. Lookups for rate sets, vol sets,
 * currencies, parent entities and entity rows return DataTables, while insert, update, delete and
 * activate/deactivate write Entity_Master rows. Each write runs inside a transaction on the lazily
 * created accessor held in objDBAccessor and is paired with Get_Audit_Trail_Entity_Master. That
 * method copies the entity's live row into Entity_Master_Log, so it is called before a change to
 * record old values and after it to record new ones. Lookups turn errors into null, the delete and
 * toggle methods into false, and the insert/update and duplicate checks rethrow.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.DataContracts;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using PelroRio.DataContracts.EntityMasterMainContract;

namespace PelroRio.Services.EntityMaster.DB_Provider
{
    /// <summary>
    /// Every method except the tax duplicate check reads or writes at least one of the two fields
    /// below, so calls on one instance share them.
    /// </summary>
    internal class PelroRio_DB_EntityMaster
    {
        #region "Variables"

        /// <summary>
        /// Methods assign a new builder here before composing their statement; the audit method
        /// uses its own local builder instead.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Created lazily from the factory for the common database and set back to null in the
        /// finally blocks of most methods, so each call normally starts with a new accessor. The
        /// transaction begun on it is the one Get_Audit_Trail_Entity_Master joins.
        /// </summary>
        IFINIQDBAccess objDBAccessor;

        #endregion

        #region "DB Methods"

        /// <summary>
        /// Returns active rate sets (name and id) sorted by name, or null if opening the accessor
        /// or running the query throws.
        /// </summary>
        internal DataTable DB_Get_Rateset()
        {
            
            try
            {

                // An accessor still set on the field is reused, for example after
                // DBCheckDuplicateEntityMaster, which leaves it in place.
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                // The database name is concatenated into a three-part name so the query addresses
                // the common database explicitly; only rows flagged activeyn = 'Y' are returned.
                strSQL.Append("select rateset_name,rateset_id from " + PELRORIO_DBN.Instance().CommonDBName + "..rateset_master  with (nolock) where activeyn='Y'  ");
                strSQL.Append(" Order By rateset_name ");
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Clearing the field makes the next call on this instance build a new accessor.
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Same pattern as DB_Get_Rateset for vol sets: active rows only, name and id, sorted by
        /// name, null on any exception.
        /// </summary>
        internal DataTable DB_Get_Volset()
        {

            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                // AppendLine puts a line break between the two parts, which SQL treats as ordinary
                // whitespace.
                strSQL.AppendLine("SELECT volset_name,volset_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..volset_master with (nolock)");
                strSQL.AppendLine("  WHERE activeyn='Y' ORDER BY volset_name");
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
            }
        }


        /// <summary>
        /// Returns the asset codes of types FX, F and C from AssetDef in ascending code order, as a
        /// one-column table; null on failure.
        /// </summary>
        internal DataTable DB_Get_CCY()
        {
            
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                // The accessor is opened for the common database, but the three-part name points
                // this query at the definition database.
                strSQL.Append("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  with (nolock) ");
                strSQL.Append("WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC");
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Lists candidate parent entities: rows that are both active and verified, minus the three
        /// listed entity names, sorted by name.
        /// </summary>
        internal DataTable DB_Get_Parent_Entity()
        {
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.Append("select entity_name,entity_id from "+ PELRORIO_DBN.Instance().CommonDBName + "..entity_master  with (nolock) ");
                strSQL.Append(" Where  ");
                strSQL.Append(" activeYN='Y' and VerifyYN='Y'  ");
                // These are exact name matches, unlike the substring filter in
                // DB_Get_Entity_Master_Data.
                strSQL.Append(" AND entity_name NOT IN ('SysAdm','SysAut','SysReg') ");
                strSQL.Append("  order by entity_name ");
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
            }
        }


        /// <summary>
        /// Returns the full entity grid, optionally narrowed by code and/or name; an empty or null
        /// argument means that condition is not appended. Example: I_Code "E01" with I_Name "" adds
        /// only the Entity_Code condition.
        /// </summary>
        internal DataTable DB_Get_Entity_Master_Data(string I_Code = "", string I_Name = "")
        {
            
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.Append("Select entity_code,entity_name,Rateset_name,entity_home_ccy,entity_alias,map_type,parent_entity, ");
                strSQL.Append(" ActiveYN as 'Active', VerifyYN as 'Verified', entity_id, createdby,createdat,verifiedby,verifiedat, ");
                strSQL.Append(" deactivatedby,deactivatedat, Misc11, Misc12,Misc13,volset_name from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master  with (nolock) ");
                // The substring patterns drop any entity whose name contains sys, aut or reg
                // anywhere, not only the three names excluded in DB_Get_Parent_Entity.
                strSQL.Append(" Where entity_name not like '%sys%' AND ");
                strSQL.Append(" entity_name not like '%aut%' and entity_name not like '%reg%' ");
                
                if (!String.IsNullOrEmpty(I_Code)) strSQL.Append(" And Entity_Code=@I_Code");
                if (!String.IsNullOrEmpty(I_Name)) strSQL.Append(" And Entity_Name=@I_Name");
                strSQL.Append(" order by entity_name ");

                // Both parameters are always supplied, even when their condition was not appended;
                // the statement text references only those that were.
                return objDBAccessor.GetDataTable(strSQL.ToString(), new IDbDataParameter[] {
                        objDBAccessor.GetINParameter("@I_Code", I_Code, DbType.String), objDBAccessor.GetINParameter("@I_Name", I_Name, DbType.String) });
                      
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Writes entity rows according to I_AppMode: value 0 inserts, value 1 updates each
        /// element, and any other value returns the initial false. Returns true only if the last
        /// attempted row and its audit entries were committed. Exceptions are rethrown after the
        /// finally block clears the accessor.
        /// </summary>
        internal bool DB_InsertUpdate_Entity_Master(AppMode I_AppMode, string CurrentHostIPAddress, string UserID, PelroRio.DataContracts.EntityMasterMainContract.Entity_Master[] I_udtEntity_Master)
        {
            long lngNextID = 0;
            int intLoopCounter = 0;

            bool chkOk = false;
            int AppActionMode;
            
            try
            {
                // The enum is converted to a number so the switch can match 0 and 1.
                AppActionMode = Convert.ToInt16(I_AppMode);
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                switch (AppActionMode)
                {
                    
                    // Only the element at index 0 is inserted here, since intLoopCounter stays 0
                    // in this branch.
                    case 0:  //INEW
                      
                            // The id lookup, the insert and the audit all run in this one
                            // transaction, so a failed audit undoes the insert.
                            objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                            // Next Entity_Id value, computed inside the transaction; it is used
                            // for the explicit id column and as the key for the audit copy.
                            lngNextID = DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master", "Entity_Id");
                            strSQL = new StringBuilder();
                            strSQL.Append("Insert InTo " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (rowlock) (");
                            // When Entity_Id is an identity column the database assigns it, so
                            // both the column name and its value are omitted. The two identity
                            // checks must agree or the column list and value list would differ in
                            // length.
                            if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master", "Entity_Id"))
                            {
                                strSQL.Append(" entity_id, ");
                            }
                            strSQL.Append("entity_code,entity_name,Rateset_name,entity_home_ccy,entity_alias,map_type,");
                            strSQL.Append("parent_entity, ActiveYN , VerifyYN, createdby,createdat");
                            strSQL.Append(",Misc11,Misc12,Misc13,Volset_Name) Values (");
                            if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master", "Entity_Id"))
                            {
                                strSQL.Append(lngNextID.ToString() + ",");
                            }
                            strSQL.Append("@Code,");
                            strSQL.Append("@Name,");
                            strSQL.Append("@Rateset,");
                            strSQL.Append("@CCY,");
                            strSQL.Append("@Alias,");
                            strSQL.Append("@MapType,");
                            strSQL.Append("@ParentKey,");
                            // ActiveYN and VerifyYN both take the caller's Verified value through
                            // the same parameter.
                            strSQL.Append("@Verified,");
                            strSQL.Append("@Verified,");
                            strSQL.Append("@UserID,");
                            strSQL.Append("getdate()");
                            strSQL.Append(",@Misc11,");
                            strSQL.Append("@Misc12,");
                            strSQL.Append("@Misc13,");
                            strSQL.Append("@Volset_Name");
                            strSQL.Append(")");
                            // Every field is trimmed, so a null member throws
                            // NullReferenceException, which reaches the catch and is rethrown.
                            if (objDBAccessor.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] {
                                objDBAccessor.GetINParameter("@Code", I_udtEntity_Master[intLoopCounter].Code.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Name", I_udtEntity_Master[intLoopCounter].Name.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Rateset", I_udtEntity_Master[intLoopCounter].Rateset.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@CCY", I_udtEntity_Master[intLoopCounter].CCY.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Alias", I_udtEntity_Master[intLoopCounter].Alias.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@MapType", I_udtEntity_Master[intLoopCounter].MapType.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@ParentKey", I_udtEntity_Master[intLoopCounter].ParentKey.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Verified", I_udtEntity_Master[intLoopCounter].Verified.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Misc11", I_udtEntity_Master[intLoopCounter].Misc11.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Misc12", I_udtEntity_Master[intLoopCounter].Misc12.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Misc13", I_udtEntity_Master[intLoopCounter].Misc13.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@UserID", UserID.Trim(), DbType.String),
                                objDBAccessor.GetINParameter("@Volset_Name", I_udtEntity_Master[intLoopCounter].Volset_Name.Trim(), DbType.String) }))
                            {
                                // The audit runs after the insert because it copies the stored
                                // row; "I" writes IUDType I, Old_New_Flag N and SequenceId 1.
                                chkOk = Get_Audit_Trail_Entity_Master("I", Convert.ToString(lngNextID), CurrentHostIPAddress, UserID);
                                if (chkOk)
                                {
                                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    chkOk = true;
                                }
                                else
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                    chkOk = false;
                                }
                            }
                            else
                            {
                                chkOk = false;
                                objDBAccessor.RollBackTransaction(true);
                            }
                        
                        break;

                    // Each element gets its own transaction, so earlier rows stay committed even
                    // if a later one is rolled back; chkOk reflects only the last element.
                    // Example: three rows where the second fails give two committed rows and a
                    // true result. An empty array skips the loop and returns false.
                    case 1: //IUpdate
                        
                        intLoopCounter = 0;
                        while (intLoopCounter <= I_udtEntity_Master.Length - 1)
                        {
                            objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                            strSQL = new StringBuilder();
                            // Creation, verification and active columns are not touched; only the
                            // descriptive fields change for the row matched by entity_id.
                            strSQL.Append("update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with (rowlock) set ");
                            strSQL.Append("entity_code=@Code, ");
                            strSQL.Append("entity_name=@Name, ");
                            strSQL.Append("entity_alias=@Alias, ");
                            strSQL.Append("map_type=@MapType, ");
                            strSQL.Append("parent_entity=@ParentKey, ");
                            strSQL.Append("rateset_name=@Rateset, ");
                            strSQL.Append("entity_home_ccy=@CCY");
                            strSQL.Append(",Misc11=@Misc11");
                            strSQL.Append(",Misc12=@Misc12,");
                            strSQL.Append("Misc13=@Misc13,");
                            strSQL.Append("volset_Name=@volset_Name");
                            strSQL.Append(" where entity_id=@Entity_ID");

                            // "UO" copies the row before the update, capturing its old values; a
                            // failed copy rolls back without updating.
                            chkOk = Get_Audit_Trail_Entity_Master("UO", I_udtEntity_Master[intLoopCounter].Entity_ID, CurrentHostIPAddress, UserID);
                            if (chkOk)
                            {
                                if (objDBAccessor.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] {
                                    objDBAccessor.GetINParameter("@Code", I_udtEntity_Master[intLoopCounter].Code.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Name", I_udtEntity_Master[intLoopCounter].Name.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Rateset", I_udtEntity_Master[intLoopCounter].Rateset.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@CCY", I_udtEntity_Master[intLoopCounter].CCY.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Alias", I_udtEntity_Master[intLoopCounter].Alias.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@MapType", I_udtEntity_Master[intLoopCounter].MapType.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@ParentKey", I_udtEntity_Master[intLoopCounter].ParentKey.Trim(), DbType.String),
                                    null,
                                    objDBAccessor.GetINParameter("@Misc11", I_udtEntity_Master[intLoopCounter].Misc11.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Misc12", I_udtEntity_Master[intLoopCounter].Misc12.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Misc13", I_udtEntity_Master[intLoopCounter].Misc13.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Entity_ID", I_udtEntity_Master[intLoopCounter].Entity_ID.Trim(), DbType.String),
                                    objDBAccessor.GetINParameter("@Volset_Name", I_udtEntity_Master[intLoopCounter].Volset_Name.Trim(), DbType.String) }))
                                {
                                    // "UN" copies the row after the update, so the old and new
                                    // images are logged under the same SequenceId; see
                                    // Get_Audit_Trail_Entity_Master.
                                    chkOk = Get_Audit_Trail_Entity_Master("UN", I_udtEntity_Master[intLoopCounter].Entity_ID, CurrentHostIPAddress, UserID);
                                    if (chkOk)
                                    {
                                        chkOk = true;
                                        objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    }
                                    else
                                    {
                                        chkOk = false;
                                        objDBAccessor.RollBackTransaction(true);
                                    }
                                }
                                else
                                {
                                    chkOk = false;
                                    objDBAccessor.RollBackTransaction(true);
                                }
                            }
                            else
                            {
                                chkOk = false;
                                objDBAccessor.RollBackTransaction(true);
                               
                            }

                            intLoopCounter = intLoopCounter + 1;
                        }

                        break;
                }
                // Result of the insert, or of the last update element; false for an unrecognised
                // mode.
                return chkOk;

            }
            catch (Exception ex)
            {
                chkOk = false;
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
           

        }

        /// <summary>
        /// Appends one audit row to Entity_Master_Log by copying the entity's current Entity_Master
        /// row with INSERT ... SELECT. It uses the field accessor as the caller left it and neither
        /// opens nor clears one, so it runs inside the caller's transaction. Returns the result of
        /// ExecuteSQL, or false on any exception.
        /// </summary>
        internal bool Get_Audit_Trail_Entity_Master(string I_strOperation, string I_Entity_Id, string CurrentHostIPAddress, string UserID)
        {
            
            try
            {
                string strIUDFlag;
                string strOldNewFlag;
                strIUDFlag = "";
                strOldNewFlag = "";
                StringBuilder s;
                s = new StringBuilder();

                IDbDataParameter[] para; para = new IDbDataParameter[5];

                switch (I_strOperation.Trim().ToUpper())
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
                }

                // The "UN" branch reuses the entity's highest SequenceId, pairing the new image
                // with the old image that "UO" logged just before.
                if (I_strOperation.Trim().ToUpper() == "UN")
                {
                    s.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master_Log with (rowlock) ");
                    s.AppendLine(" (AuditID,");
                    s.AppendLine("Entity_Id,entity_code,entity_name,Rateset_name,entity_home_ccy,entity_alias,map_type, ");
                    s.AppendLine("parent_entity, ActiveYN, VerifyYN, createdby,createdat,verifiedby, ");
                    s.AppendLine("verifiedat,deactivatedby, deactivatedat, ");
                    s.AppendLine("Misc11,Misc12,Misc13,");
                    s.AppendLine(" IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp) ");
                    s.AppendLine(" SELECT");
                    // AuditID is one more than the highest in the log, or 1 for an empty log,
                    // computed inside the statement itself.
                    s.AppendLine(" (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master_Log with (nolock) ) AuditID,");
                    s.AppendLine("Entity_Id,entity_code,entity_name,Rateset_name,entity_home_ccy,entity_alias,map_type, ");
                    s.AppendLine("parent_entity, ActiveYN, VerifyYN, createdby,createdat,verifiedby, ");
                    s.AppendLine("verifiedat,deactivatedby, deactivatedat, ");
                    s.AppendLine("Misc11,Misc12,Misc13,");                 
                    s.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");
                    // Example: if the entity's log holds SequenceIds 1 and 2, the new-image row
                    // also gets 2. An entity with no log rows gets '1'.
                    s.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(SequenceID) IS NULL THEN '1' ELSE MAX(SequenceID) END");
                    s.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master_Log  with (nolock) Where Entity_Id In (@I_Entity_Id) )  , ");
                    s.AppendLine(" @CurrentHostIPAddress ");
                    // The source is the live Entity_Master row, so an id with no matching row
                    // inserts nothing.
                    s.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master  with (nolock) Where Entity_Id In (@I_Entity_Id)  ");

                }
                else
                {
                    s.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master_Log with (rowlock) ");
                    s.AppendLine(" (AuditID,");
                    s.AppendLine("Entity_Id,entity_code,entity_name,Rateset_name,entity_home_ccy,entity_alias,map_type, ");
                    s.AppendLine("parent_entity, ActiveYN, VerifyYN, createdby,createdat,verifiedby, ");
                    s.AppendLine("verifiedat,deactivatedby, deactivatedat, ");
                    s.AppendLine("Misc11,Misc12,Misc13,");                 
                    s.AppendLine(" IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp) ");
                    s.AppendLine(" SELECT");
                    // Same AuditID rule as in the "UN" branch.
                    s.AppendLine(" (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master_Log) AuditID,");
                    s.AppendLine("Entity_Id,entity_code,entity_name,Rateset_name,entity_home_ccy,entity_alias,map_type, ");
                    s.AppendLine("parent_entity, ActiveYN, VerifyYN, createdby,createdat,verifiedby, ");
                    s.AppendLine("verifiedat,deactivatedby, deactivatedat, ");
                    s.AppendLine("Misc11,Misc12,Misc13,");                  
                    s.AppendLine("@strIUDFlag,@strOldNewFlag,@UserID, GetDate(),");

                    // An insert always starts the entity's sequence at 1.
                    if ((strIUDFlag == "I") & (strOldNewFlag == "N"))
                    {
                        s.AppendLine("1,");
                    }
                    else
                    {
                        // Other operations take the SequenceId of the entity's most recent log row
                        // by AuditActionAt and add 1. Example: the last row has SequenceId 2, so a
                        // "UO" before an update writes 3 and the following "UN" also writes 3.
                        // With no earlier log rows for the entity, the subquery yields NULL.
                        s.AppendLine(" (SELECT Top 1 SEQ_ID = SequenceID + 1 ");
                        s.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master_Log  with (nolock) Where Entity_Id  In (@I_Entity_Id) Order By AuditActionAt Desc )  , ");
                    }

                     s.AppendLine(" @CurrentHostIPAddress ");
                    s.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master  with (nolock) Where Entity_Id In (@I_Entity_Id)  ");

                }

                // All five values are bound as strings, including the entity id compared with
                // Entity_Id.
                para[0] = objDBAccessor.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                para[1] = objDBAccessor.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                para[2] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);
                para[3] = objDBAccessor.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String);
                para[4] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);

                return objDBAccessor.ExecuteSQL(s.ToString(), para);

            }
            catch (Exception)
            {

                return false;
                
            }
           

        }


        /// <summary>
        /// Deletes each id in the comma-separated I_Entity_Id, logging the row first, with each id
        /// in its own transaction. A failed audit rolls back and returns false at once, leaving
        /// earlier ids deleted. A failed delete is rolled back but the loop continues, and the
        /// result is that of the last id. Example: "5,9" deletes 5, then 9.
        /// </summary>
        internal bool DB_Delete_Entity_Master_Data(string CurrentHostIPAddress, string UserID, string I_Entity_Id)
        {
            
            string[] strArray;
            // This allocation is replaced by the comma split below.
            strArray = new string[I_Entity_Id.ToString().Split().Length];
            int intLoopCounter;
            IDbDataParameter[] para;
            para = new IDbDataParameter[1];

            bool chkOk = false;
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // No trimming is applied, so spaces after commas stay part of each id; an empty
                // string still splits into one empty element.
                strArray = I_Entity_Id.Split(',');
                intLoopCounter = 0;
                
                for (; intLoopCounter <= strArray.Length - 1; intLoopCounter++)
                {
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                    strSQL = new StringBuilder();
                    strSQL.Append("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (rowlock) Where Entity_Id = @myarray");
                    // The "D" audit must run before the delete because it copies the row that is
                    // about to disappear.
                    chkOk = Get_Audit_Trail_Entity_Master("D", strArray[intLoopCounter], CurrentHostIPAddress, UserID);
                    // The id is upper-cased before binding.
                    para[0] = objDBAccessor.GetINParameter("@myarray", strArray[intLoopCounter].ToString().ToUpper(), DbType.String);
                    if (chkOk)
                    {
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), para))
                        {
                            chkOk = true;
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            chkOk = false;
                            objDBAccessor.RollBackTransaction(true);
                        }
                    }
                    else
                    {
                        objDBAccessor.RollBackTransaction(true);
                        return false;
                    }
                }
                return chkOk;
                
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
            }
           
        }

        /// <summary>
        /// Toggles the active state of each id in the comma-separated I_Entity_Id, reading the same
        /// position in I_ActiveDeactivate as the current state: Y deactivates and N reactivates.
        /// Example: ids "5,9" with flags "Y,N" set entity 5 to N and entity 9 to Y. A flag list
        /// shorter than the id list makes the index throw, which the catch turns into false.
        /// </summary>
        internal bool DB_Activate_Deactivate(string I_Entity_Id, string I_ActiveDeactivate, string UserID, string CurrentHostIPAddress)
        {
          
            string[] strArray;
          // Replaced by the comma split below.
          strArray = new string[I_Entity_Id.ToString().Split().Length];
            string[] strArrayInner;
          // Replaced by the comma split below.
          strArrayInner = new string[I_ActiveDeactivate.ToString().Split().Length];
            int intLoopCounter;

            bool chkOk = false;
            IDbDataParameter[] para; para = new IDbDataParameter[2];

            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strArray = I_Entity_Id.Split(',');
                strArrayInner = I_ActiveDeactivate.Split(',');
                intLoopCounter = 0;

                for (; intLoopCounter <=strArray.Length - 1; intLoopCounter++)
                {

                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                    // Only Y and N build a new statement; the flag is compared after upper-casing.
                    if (strArrayInner[intLoopCounter].ToString().ToUpper() == "Y")
                {
                        strSQL = new StringBuilder();
                        strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with (rowlock) SET ActiveYN ='N', ");
                        strSQL.Append(" DeactivatedBy=@UserID,DeactivatedAt=getDate() WHERE entity_id =@myarray");
                }
                else if (strArrayInner[intLoopCounter].ToString().ToUpper() == "N")
                {
                        strSQL = new StringBuilder();
                        // Reactivation also writes DeactivatedBy and DeactivatedAt, recording who
                        // last changed the state and when.
                        strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with (rowlock) SET ActiveYN ='Y', ");
                        strSQL.Append(" DeactivatedBy=@UserID,DeactivatedAt=getDate() WHERE entity_id =@myarray");
                }

                    // The old image is logged before the update and the new image after it, as in
                    // the update path of DB_InsertUpdate_Entity_Master; both rows share one
                    // SequenceId.
                    chkOk = Get_Audit_Trail_Entity_Master("UO", strArray[intLoopCounter].ToString(), CurrentHostIPAddress, UserID);
                    para[0] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);
                    para[1] = objDBAccessor.GetINParameter("@myarray", strArray[intLoopCounter].ToString().ToUpper(), DbType.String);
                if (chkOk)
                {
                     if (objDBAccessor.ExecuteSQL(strSQL.ToString(),para))
                    {
                            chkOk = Get_Audit_Trail_Entity_Master("UN", strArray[intLoopCounter].ToString(), CurrentHostIPAddress, UserID);
                        if (chkOk)
                        {
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            chkOk = true;
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            chkOk = false;
                        }
                    }
                    else
                    {
                        // A failed update, or a failed audit before it, stops the loop and returns
                        // false. Only a failed after-image audit rolls back and continues with the
                        // next id.
                        objDBAccessor.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    objDBAccessor.RollBackTransaction(true);
                    return false;
                }
            }
                // True only if the last id completed. An empty I_Entity_Id still splits into one
                // element, so the loop runs once.
                return chkOk;
           
            }
            catch
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns true if Entity_master holds a row with exactly this code and name. If either
        /// argument is empty or whitespace, it instead returns true whenever the table has any row.
        /// Exceptions are wrapped with a fixed message and rethrown.
        /// </summary>
        internal bool DBCheckDuplicateEntityMaster(string entityCode,string entityName)
        {
          

            string strOrder = string.Empty;
            DataTable dtResult = new DataTable();

            // The accessor created here is replaced a few lines below, and the finally block does
            // not clear the field, so later methods on this instance reuse it.
            if(objDBAccessor == null)
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
          
            try
            {
                string strMandatory = "*";

                strMandatory = "entity_code,entity_name";
                strOrder = "entity_code";

                strSQL = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // dbo.Entity_master carries no database prefix, so it resolves in the accessor's
                // current database; the WNLC fragment is appended as returned.
                strSQL.Append("SELECT ").Append(strMandatory).Append
                            (" FROM dbo.Entity_master ").
                            AppendLine(DB_Com_Methods.WNLC());


                // Trim runs before the emptiness check, so a whitespace-only argument counts as
                // empty; a null argument throws and is wrapped.
                if (!String.IsNullOrEmpty(entityCode.Trim()) && !String.IsNullOrEmpty(entityName.Trim()))
                {
                    strSQL.Append("WHERE entity_code= @entity_code AND entity_name= @entity_name ORDER BY ").AppendLine(strOrder);
                    IDbDataParameter[] para;
                    para = new IDbDataParameter[2];
                    para[0] = objDBAccessor.GetINParameter("@entity_code", entityCode, DbType.String);
                    para[1] = objDBAccessor.GetINParameter("@entity_name", entityName, DbType.String);

                    dtResult = objDBAccessor.GetDataTable(strSQL.ToString(), para);
                }
                else
                {
                    strSQL.Append("ORDER BY ").AppendLine(strOrder);

                    dtResult = objDBAccessor.GetDataTable(strSQL.ToString());
                }

                if (dtResult.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                throw new Exception("Exception while executing DB_GetEventMasterDetails : " + ex.Message, ex);
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Checks Entity_Tax_Master for a row with the same entity name and tax type. With Flag
        /// UPDATE, the record's own TaxID is excluded so it does not match itself. INSERT and
        /// UPDATE both return true when any row remains, and any other flag returns false. If
        /// either name is blank, the whole table is read instead.
        /// </summary>
        internal bool DBCheckDuplicateTaxDefination(string Entity_Name, string Tax_type, string Flag,int EntityID,int TaxID)
        {
            // These locals shadow the class fields, so this method neither uses nor clears the
            // instance accessor.
            StringBuilder strSQL = null;
            IFINIQDBAccess objDBAccessor = null;

            string strOrder = string.Empty;
            DataTable dtResult = new DataTable();

            IDbDataParameter[] para; para = new IDbDataParameter[3];

            if (objDBAccessor == null)
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            try
            {
                string strMandatory = "*";

                strMandatory = "Entity_Name,Tax_type";
                strOrder = "entity_id";

                strSQL = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.Append("SELECT ").Append(strMandatory).Append
                       (" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master ").
                        AppendLine(DB_Com_Methods.WNLC());


                if (!String.IsNullOrEmpty(Entity_Name.Trim()) && !String.IsNullOrEmpty(Tax_type.Trim()))
                {
                    strSQL.Append("WHERE Entity_Name=@entity_name AND Tax_type=@Tax_type");

                    // Example: Flag "update" with TaxID 7 adds the exclusion and binds "7" as a
                    // string.
                    if (Flag.ToUpper() == "UPDATE")
                        strSQL.Append(" and TaxID != @TaxID");
                    para[0] = objDBAccessor.GetINParameter("@Tax_type", Tax_type, DbType.String);
                    para[1] = objDBAccessor.GetINParameter("@entity_name", Entity_Name, DbType.String);
                    // All three parameters are bound even when Flag is INSERT and @TaxID does not
                    // appear in the text.
                    para[2] = objDBAccessor.GetINParameter("@TaxID", TaxID.ToString(), DbType.String);

                    dtResult = objDBAccessor.GetDataTable(strSQL.ToString(), para);
                }
                else
                {
                    strSQL.Append("ORDER BY ").AppendLine(strOrder);

                    dtResult = objDBAccessor.GetDataTable(strSQL.ToString());
                }

                // Flag is compared after upper-casing, so "insert" and "Insert" both match.
                if (Flag.ToUpper() == "INSERT")
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Flag.ToUpper() == "UPDATE")
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Cleanup releases the locals and disposes the result table; the instance fields
                // are left untouched.
                strSQL = null;
                objDBAccessor = null;
                para = null;
                if (dtResult != null)
                    dtResult.Dispose();

            }
        }
        #endregion
    }
}

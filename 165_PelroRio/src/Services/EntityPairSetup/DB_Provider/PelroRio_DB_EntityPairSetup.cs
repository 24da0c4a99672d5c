/*
 * Reads and writes entity tradable pair setup rows in the common database and copies each change
 * into a log table. Lookup methods fill DataTables for entities, FX assets, FX cross pairs and
 * tradable products. The insert, update and delete methods wrap their statement and one or two log
 * inserts in a transaction on the shared accessor. The accessor and the SQL builder live in
 * instance fields: most methods create the accessor from the factory when the field is null and
 * clear it in finally, so each call starts from a fresh one. The log method never creates an
 * accessor itself and relies on its caller having set the field.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;

namespace PelroRio.Services.EntityPairSetup.DB_Provider
{
    internal class PelroRio_DB_EntityPairSetup
    {
        /// <summary>
        /// Every method except DB_Get_Product_Data uses this shared accessor. Because it is an
        /// instance field, two calls running at once on one object would overwrite each other's
        /// accessor. DB_GetSysAdminEntityID leaves it set, so Get_All_EntityPairSetup_Data keeps
        /// using the same accessor after calling it.
        /// </summary>
        IFINIQDBAccess objdbaccessor = null;
        /// <summary>
        /// Each method that uses this builder rebuilds it at its start, so text from an earlier
        /// call never leaks into the next query.
        /// </summary>
        StringBuilder sSQL = null;

        /// <summary>
        /// Returns entities for selection. When the caller is the SysAdm entity it returns every
        /// active and verified entity; otherwise it returns only the entities whose IDs appear in
        /// strMappedEntities. The superuser query returns entity_id and entity_name only, while the
        /// other query also returns Entity_Code as a middle column.
        /// </summary>
        public DataTable Get_Entity_Data(string strMappedEntities, string g_EntityName)
        {
            sSQL = new StringBuilder();
            IDbDataParameter[] arrParameters = new IDbDataParameter[2];

            if (objdbaccessor == null)
            {
                // The accessor is always opened for the common database name; queries reach other
                // databases by naming them in the SQL text.
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                // The comparison ignores case, so sysadm or SYSADM also take this branch; a null
                // g_EntityName throws here and the exception is rethrown.
                if(g_EntityName.ToUpper() == "SysAdm".ToUpper()) //All Entities for SuperUser
                {
                    sSQL.AppendLine("");
                    sSQL.AppendLine("select entity_id,entity_name from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with (nolock) where activeyn='y' and verifyyn='y' order by entity_name");
                }
                else //Prepated Entities for Others
                {
                    sSQL.AppendLine("");
                    sSQL.AppendLine("Select Entity_ID,Entity_Code,Entity_Name ");
                    sSQL.AppendLine(" FROM ");
                    sSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master");
                    sSQL.AppendLine(" WHERE ");
                    // Entity_ID is matched against the Value column that ParmsToList returns for
                    // the list and a comma separator, so a list such as "3,7,12" goes in as a
                    // single parameter rather than being spliced into the SQL text.
                    sSQL.AppendLine(" Entity_ID in (  SELECT Value FROM [dbo].[ParmsToList](@strMappedEntities,',') ) order by entity_name");
                }
               
                // The parameter is bound in both branches, although only the non-superuser query
                // refers to it.
                arrParameters[0] = objdbaccessor.GetINParameter("@strMappedEntities", strMappedEntities, DbType.String);  
                return objdbaccessor.GetDataTable(sSQL.ToString(),arrParameters);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Clearing the field makes the next call fetch a new accessor from the factory.
                objdbaccessor = null;
            }
        }
        
        /// <summary>
        /// Lists the codes of active FX assets (TypeMarket and TypeAsset both FX, ActivationFlag 1)
        /// from the definition database's AssetDef table, ordered by code.
        /// </summary>
        public DataTable Get_Asset_Data()
        {
            sSQL = new StringBuilder();
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                sSQL.AppendLine(" SELECT Code");
                // The database name plus '..' gives a three-part table name, which lets this query
                // read the definition database through an accessor opened for the common database.
                sSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with (nolock) ");
                sSQL.AppendLine(" Where TypeMarket = 'FX' AND TypeAsset = 'FX' AND ActivationFlag = 1 ORDER BY code");
                return objdbaccessor.GetDataTable(sSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objdbaccessor = null;
            }
        }
        
        /// <summary>
        /// Uses the same filter and ordering as Get_Asset_Data but reads the crossdef table, so it
        /// yields FX cross pair codes instead of single asset codes.
        /// </summary>
        public DataTable Get_Pair_Data()
        {
            sSQL = new StringBuilder();
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                sSQL.Append(" SELECT Code");
                sSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..crossdef with (nolock) ");
                sSQL.Append(" Where TypeMarket = 'FX' AND TypeAsset = 'FX' AND ActivationFlag = 1 ORDER BY code");
                return objdbaccessor.GetDataTable(sSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objdbaccessor = null;
            }
        }
         
        /// <summary>
        /// Looks up the entity_id whose entity_code is SYSADM in any letter case and returns it as
        /// a string. When no row matches, or the table comes back null, it returns "0". It has no
        /// finally block, so the shared accessor stays set after it returns.
        /// </summary>
        public string DB_GetSysAdminEntityID()
        {
            sSQL = new StringBuilder();
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                sSQL.AppendLine(" SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master ");
                sSQL.AppendLine(" where Upper(entity_code) = 'SYSADM' ");
                DataTable dtSysadminEntityID = objdbaccessor.GetDataTable(sSQL.ToString());
                if ((dtSysadminEntityID!=null) && (dtSysadminEntityID.Rows.Count > 0))
                {
                    // If several rows match, only the first row's first column is used.
                    return dtSysadminEntityID.Rows[0][0].ToString();
                }
                else
                {
                    // Sysad Not Available
                    return "0";
                }
              
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns pair setup rows joined to Product_Class, so pairs whose Product_Id has no
        /// Product_Class row are left out. The caller's value is compared with the system admin
        /// entity ID. A match returns every row for all entities and products; otherwise rows are
        /// restricted to that entity ID and the given product.
        /// </summary>
        public DataTable Get_All_EntityPairSetup_Data(string g_EntityName, string User_ID, string ProductId)
        {
            sSQL = new StringBuilder();
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                // This call reuses the accessor created above, because DB_GetSysAdminEntityID only
                // creates one when the field is null and does not clear it.
                string sysAdminId = DB_GetSysAdminEntityID();
                // For example, if the SYSADM entity has ID 1 and g_EntityName is "1", the
                // unfiltered branch runs; with "5" the filtered branch runs. If no SYSADM row
                // exists the ID is "0", so only a value of "0" gets all rows.
                if (g_EntityName.ToUpper().ToString().Equals(sysAdminId))
                {
                    sSQL = new StringBuilder();
                    sSQL.AppendLine(" SELECT ETP.entity_name,ETP.pair_type,ETP.cross_pair,ETP.reverse_yn,ETP.priority,ETP.allowed_yn, ETP.entity_tradable_pair_id,ETP.created_by,ETP.created_at ,ETP.Product_Id  ");
                    sSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_tradable_pair ETP with (nolock) join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC with (nolock) ");
                    sSQL.AppendLine(" On ETP.product_id = PC.Product_Id ");
                    sSQL.Append(" ORDER BY Entity_Name");

                    return objdbaccessor.GetDataTable(sSQL.ToString());
                }
                else
                {
                    sSQL = new StringBuilder();
                    sSQL.AppendLine(" SELECT ETP.entity_name,ETP.pair_type,ETP.cross_pair,ETP.reverse_yn,ETP.priority,ETP.allowed_yn, ETP.entity_tradable_pair_id,ETP.created_by,ETP.created_at ,ETP.Product_Id  ");
                    sSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_tradable_pair ETP with (nolock) join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC with (nolock) ");
                    sSQL.AppendLine(" On ETP.product_id = PC.Product_Id ");
                    // The IN list holds one parameter, so it matches a single entity ID equal to
                    // the whole g_EntityName string.
                    sSQL.AppendLine(" Where ETP.entity_id in (@g_EntityName)  ");
                    sSQL.AppendLine(" AND ETP.Product_Id = @ProductId ");
                    sSQL.AppendLine(" ORDER BY ENTITY_NAME ");

                    IDbDataParameter[] arrParameters = new IDbDataParameter[2];
                    arrParameters[0] = objdbaccessor.GetINParameter("@g_EntityName", g_EntityName, DbType.String);
                    arrParameters[1] = objdbaccessor.GetINParameter("@ProductId", ProductId, DbType.String);
                    return objdbaccessor.GetDataTable(sSQL.ToString(), arrParameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objdbaccessor = null;
            }
        }

        //27-Jul-2015  : Provide Product Combo
        internal DataTable DB_Get_Product_Data()
        {
            // This method uses a local builder and accessor rather than the shared fields, so it
            // neither depends on nor changes the state the other methods share.
            StringBuilder sSQL = new StringBuilder();
            IFINIQDBAccess obFIQDBAccessor = null;
            obFIQDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                sSQL.AppendLine("");
                sSQL.AppendLine("select Product_Id,Product_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..product_class  with (nolock)   ");
                // Only products whose Tradable_Product is 'Y' are returned, ordered by name.
                sSQL.AppendLine(" Where Tradable_Product='Y' ");
                sSQL.AppendLine(" order by product_name ");
                return obFIQDBAccessor.GetDataTable(sSQL.ToString());
            }
            catch (Exception ex)
            {
                // Wraps any failure with the method name and the innermost exception's message,
                // keeping the original exception as InnerException.
                throw new Exception("Error while : DB_Get_Product_Data : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                sSQL = null;
                obFIQDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns true when Entity_Tradable_Pair already holds a row with the same entity name,
        /// pair type, cross pair and product. In UPDATE mode the priority and allowed flag must
        /// also match, so an edit that only changes priority, say from 1 to 2, finds no row and is
        /// not reported as a duplicate. Any mode other than INSERT or UPDATE is treated like
        /// INSERT.
        /// </summary>
        public bool Is_Duplicate(string setMode, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _ProductId)
        {
            bool blnIsDuplicate = false;
            DataTable dt = null;
            sSQL = new StringBuilder();
            IDbDataParameter[] arrParameters1 = new IDbDataParameter[6];
            try
            {
                if (objdbaccessor == null)
                {
                    objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sSQL.Append("SELECT Entity_Name,Pair_Type,Cross_Pair,Priority,Allowed_YN ");
                sSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Tradable_Pair with (nolock) ");
                sSQL.Append(" WHERE ");
                sSQL.Append(" Entity_Name = @_EPS_Entity");
                sSQL.Append(" AND Pair_Type = @_EPS_Type").Append(" AND Cross_Pair = @_EPS_Pair");
                // AppendLine ends the shared WHERE clause, so the UPDATE conditions appended below
                // start on a new line.
                sSQL.AppendLine(" AND Product_Id = @_ProductId ");
                

                if (setMode.ToUpper() == "INSERT")
                {
                    sSQL.Append("");
                }
                else if(setMode.ToUpper() == "UPDATE")
                {
                    sSQL.Append(" AND Priority= @_EPS_Priority").Append(" AND Allowed_YN =@_EPS_Allow");
                }

                // Pass parameters.
                arrParameters1[0] = objdbaccessor.GetINParameter("@_EPS_Entity", _EPS_Entity, DbType.String);
                arrParameters1[1] = objdbaccessor.GetINParameter("@_EPS_Type", _EPS_Type, DbType.String);
                arrParameters1[2] = objdbaccessor.GetINParameter("@_EPS_Pair", _EPS_Pair, DbType.String);
                // Priority and allowed flag are bound in every mode; the INSERT query text simply
                // does not refer to them.
                arrParameters1[3] = objdbaccessor.GetINParameter("@_EPS_Priority", _EPS_Priority, DbType.String);
                arrParameters1[4] = objdbaccessor.GetINParameter("@_EPS_Allow", _EPS_Allow, DbType.String);
                arrParameters1[5] = objdbaccessor.GetINParameter("@_ProductId", _ProductId, DbType.String);

                dt = objdbaccessor.GetDataTable(sSQL.ToString(), arrParameters1);
                // A null table leaves the result false rather than throwing.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        blnIsDuplicate = true;
                    }
                    else
                    {
                        blnIsDuplicate = false;
                    }
                }

            }
            catch (Exception ex)
            {
                blnIsDuplicate = false;
                throw ex;
            }
            finally
            {
                objdbaccessor = null;
            }
            return blnIsDuplicate;
        }

        /// <summary>
        /// Insert Data : Entity Pair Setup
        /// </summary>
        public bool Insert_EntityPair_Data( string _EPS_ENTITY_ID, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _EPS_CreatedBy, string _EPS_CreatedAt, string _Product_id, string IP)
        {
            // Inserts one pair row and its audit row in one transaction and reports success as
            // true or false. Errors never escape: the catch rolls back and returns false, and that
            // includes an exception thrown by the audit method.
            sSQL = new StringBuilder();
            Int64 intETpair_Id = 0;

            bool blnIdentity = false;
            StringBuilder sInt = null;
            sInt = new StringBuilder();
            bool blnExecuteSQL = false;
            IDbDataParameter[] arrParameters = new IDbDataParameter[9];
            // Get dbaccessor
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                // The transaction is opened before the next ID is read, so reading the ID and
                // inserting the row both happen inside it.
                objdbaccessor.BeginTransaction();
                // Get app level Unique Number
                blnIdentity = objdbaccessor.IsIdentitySet("Entity_Tradable_Pair", "Entity_Tradable_Pair_ID");
                // When the ID column is an identity column, the database assigns the key and the
                // ID column and its value are left out of the statement; otherwise this value is
                // written explicitly. In both cases this value is what the audit step below uses
                // to find the new row.
                intETpair_Id = DB_Com_Methods.GetNextValue(objdbaccessor, "Entity_Tradable_Pair", "Entity_Tradable_Pair_ID");

                // Insert
                sSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair with (rowlock) (");
                if (!blnIdentity)
                {
                    sSQL.Append("Entity_Tradable_Pair_ID,");
                }
                sSQL.Append("Entity_Id,");
                sSQL.Append("Entity_Name,");
                sSQL.Append("Pair_Type,");
                sSQL.Append("Cross_Pair,");
                sSQL.Append("Priority,");
                sSQL.Append("ALLOWED_YN,");
                sSQL.Append("Created_At,");
                sSQL.Append("Created_By,");
                sSQL.Append("Product_Id)");
                sSQL.Append(" VALUES (");
                if (!blnIdentity)
                {
                    sSQL.Append("@intETpair_Id, ");
                }
                sSQL.Append("@_EPS_ENTITY_ID,");
                sSQL.Append("@_EPS_Entity,");
                sSQL.Append("@_EPS_Type ,");
                sSQL.Append("@_EPS_Pair,");
                sSQL.Append("@_EPS_Priority,");
                sSQL.Append("@_EPS_Allow ,");
                // Created_At comes from the server clock; the _EPS_CreatedAt argument is only
                // passed on to the audit call.
                sSQL.Append(" getdate(), ");
                sSQL.Append(" @_EPS_CreatedBy,");
                sSQL.Append(" @_Product_id)");

                // This parameter is bound even when the identity branch left @intETpair_Id out of
                // the SQL, and the ID goes in as a string.
                arrParameters[0] = objdbaccessor.GetINParameter("@intETpair_Id", intETpair_Id.ToString(), DbType.String);
                arrParameters[1] = objdbaccessor.GetINParameter("@_EPS_Entity", _EPS_Entity, DbType.String);
                arrParameters[2] = objdbaccessor.GetINParameter("@_EPS_Type", _EPS_Type, DbType.String); 
                arrParameters[3] = objdbaccessor.GetINParameter("@_EPS_Pair", _EPS_Pair, DbType.String);
                arrParameters[4] = objdbaccessor.GetINParameter("@_EPS_Priority", _EPS_Priority, DbType.String);
                arrParameters[5] = objdbaccessor.GetINParameter("@_EPS_Allow", _EPS_Allow, DbType.String);
                arrParameters[6] = objdbaccessor.GetINParameter("@_EPS_CreatedBy", _EPS_CreatedBy, DbType.String);
                arrParameters[7] = objdbaccessor.GetINParameter("@_Product_id", _Product_id, DbType.String);
                arrParameters[8] = objdbaccessor.GetINParameter("@_EPS_ENTITY_ID", _EPS_ENTITY_ID, DbType.String);
                //Execute Query
                if (objdbaccessor.ExecuteSQL(sSQL.ToString(), arrParameters))
                {
                    blnExecuteSQL = Get_Audit_Trail_EntityPair_Setup("I", Convert.ToString(intETpair_Id), _EPS_CreatedBy, _EPS_CreatedAt, IP, ref sInt);
                    if (blnExecuteSQL == true)
                    {
                        // The transaction is committed only when both the insert and its audit row
                        // succeed.
                        objdbaccessor.CommitTransaction();                        
                        return true;
                    }
                    else
                    {
                        objdbaccessor.RollBackTransaction();
                        return false;
                    }
                }
                else
                {
                    objdbaccessor.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception exc)
            {
                // A failure anywhere, including an exception from the audit step, ends here: the
                // work is rolled back and the exception itself is dropped.
                objdbaccessor.RollBackTransaction();
                return false;
            }
            finally
            {
                objdbaccessor = null;
            }
        }


        /// <summary>
        /// Updates the pair row with the given ID and logs the row before and after the change, all
        /// in one transaction. Entity_Id and Entity_Name are not in the SET list, so an update
        /// cannot move a pair to another entity. Created_At and Created_By are overwritten with the
        /// server time and the editing user.
        /// </summary>
        public bool Update_EntityPair_Data(string _EPS_Id, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _EPS_CreatedBy, string _EPS_CreatedAt, string _Product_id, string IP)
        {
            sSQL = new StringBuilder();
            StringBuilder sInt = null;
            sInt = new StringBuilder();
            bool blnExecuteSQL = false;
            IDbDataParameter[] arrParameters = new IDbDataParameter[7];
            // Get dbaccessor
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            }
            try
            {
                objdbaccessor.BeginTransaction();
                sSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Tradable_Pair with (rowlock) SET ");
                sSQL.Append("Pair_Type =@_EPS_Type,");
                sSQL.Append("Cross_Pair =@_EPS_Pair,");
                sSQL.Append("Priority = @_EPS_Priority,");
                sSQL.Append("ALLOWED_YN = @_EPS_Allow,");
                sSQL.Append("Created_At =  getdate() ,");
                sSQL.Append("Created_By = @_EPS_CreatedBy,");
                sSQL.Append(" Product_Id=@_Product_id");
                sSQL.Append(" WHERE Entity_Tradable_Pair_ID = @_EPS_Id");
                
                arrParameters[0] = objdbaccessor.GetINParameter("@_EPS_Type", _EPS_Type, DbType.String);
                arrParameters[1] = objdbaccessor.GetINParameter("@_EPS_Pair", _EPS_Pair, DbType.String);
                arrParameters[2] = objdbaccessor.GetINParameter("@_EPS_Priority", _EPS_Priority, DbType.String);
                arrParameters[3] = objdbaccessor.GetINParameter("@_EPS_Allow", _EPS_Allow, DbType.String);
                arrParameters[4] = objdbaccessor.GetINParameter("@_EPS_CreatedBy", _EPS_CreatedBy, DbType.String);
                arrParameters[5] = objdbaccessor.GetINParameter("@_EPS_Id",_EPS_Id, DbType.String);
                arrParameters[6] = objdbaccessor.GetINParameter("@_Product_id", _Product_id, DbType.String);
                // The audit method replaces this builder with its own, so after the call sInt
                // holds the last audit SQL.
                sInt.AppendLine("");
                // The old image (U, O) must be written before the UPDATE runs, otherwise the log
                // would copy the already changed values. Its Sequence_Id is the latest log row's
                // Sequence_Id plus one, so 1 after the insert gives 2.
                blnExecuteSQL = Get_Audit_Trail_EntityPair_Setup("UO", _EPS_Id, _EPS_CreatedBy, _EPS_CreatedAt, IP, ref sInt);

                if (blnExecuteSQL == true)
                {
                    if (objdbaccessor.ExecuteSQL(sSQL.ToString(), arrParameters))
                    {
                        // The new image (U, N) takes MAX(Sequence_Id) for this pair, which is the
                        // 2 just written, so both halves of one update share a sequence number.
                        blnExecuteSQL = Get_Audit_Trail_EntityPair_Setup("UN", _EPS_Id, _EPS_CreatedBy, _EPS_CreatedAt, IP, ref sInt);
                        if (blnExecuteSQL == true)
                        {
                            objdbaccessor.CommitTransaction();
                            return true;
                        }
                        else
                        {
                            objdbaccessor.RollBackTransaction();
                            return false;
                        }
                    }
                    else
                    {
                        objdbaccessor.RollBackTransaction();
                        return false;
                    }
                }
                else
                {
                    objdbaccessor.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Any exception rolls back the update and both audit rows and returns false.
                objdbaccessor.RollBackTransaction();
                return false;
            }
            finally
            {
                objdbaccessor = null;
            }
        }

        /// <summary>
        /// Deletes one pair row by ID after logging its last state with flags D and O. Both steps
        /// share one transaction, and any failure returns false after a rollback.
        /// </summary>
        public bool Delete_EntityPair_Data(string _EPS_Id, string _EPS_CreatedBy, string _EPS_CreatedAt, string IP)
        {
            sSQL = new StringBuilder();
            StringBuilder sInt = null;
            sInt = new StringBuilder();
            IDbDataParameter[] arrParameters = new IDbDataParameter[1];
            bool blnExecuteSQL = false;
            // Get dbaccessor
            if (objdbaccessor == null)
            {
                objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                objdbaccessor.BeginTransaction();
                sSQL.Append(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Tradable_Pair with (rowlock) ");
                sSQL.Append(" WHERE Entity_Tradable_Pair_ID = @_EPS_Id");
                arrParameters[0] = objdbaccessor.GetINParameter("@_EPS_Id", _EPS_Id, DbType.String);
                
                // The audit must come first: once the row is deleted, the log's SELECT from
                // Entity_Tradable_Pair would find nothing to copy.
                blnExecuteSQL = Get_Audit_Trail_EntityPair_Setup("D", _EPS_Id, _EPS_CreatedBy, _EPS_CreatedAt, IP, ref sInt);

                if (blnExecuteSQL == true)
                {
                    if (objdbaccessor.ExecuteSQL(sSQL.ToString(), arrParameters))
                    {
                        objdbaccessor.CommitTransaction();
                        return true;
                    }
                    else
                    {
                        objdbaccessor.RollBackTransaction();
                        return false;
                    }
                }
                else
                {
                    objdbaccessor.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception exc)
            {
                objdbaccessor.RollBackTransaction();
                return false;
            }
            finally
            {
                objdbaccessor = null;
            }
        }

        /// <summary>
        /// Copies the current Entity_Tradable_Pair row with the given ID into
        /// Entity_Tradable_Pair_Log, adding the operation flag, old/new flag, acting user, server
        /// time, a sequence number and the client IP. It uses the objdbaccessor field without
        /// creating it, so it must be called while a caller has the accessor set, as the insert,
        /// update and delete methods do. The built SQL is handed back through o_strSQLAudit.
        /// </summary>
        public bool Get_Audit_Trail_EntityPair_Setup(string I_strOperation,string intETpair_Id, string _EPS_CreatedBy, string _EPS_CreatedAt, string IP, ref StringBuilder o_strSQLAudit)
        {
            bool blnExecute = false;
            try
            {
                string strIUDType = null;
                string strOldNewValue = null;
                o_strSQLAudit = new StringBuilder();
                strOldNewValue = "";
                strIUDType = "";

                IDbDataParameter[] arrParameters = new IDbDataParameter[6];
                switch (I_strOperation.Trim().ToUpper())
                {
                    case "I":
                        strIUDType = "I";
                        strOldNewValue = "N";
                        break;
                    case "UO":
                        strIUDType = "U";
                        strOldNewValue = "O";
                        break;
                    case "D":
                        strIUDType = "D";
                        strOldNewValue = "O";
                        break;
                    case "UN":
                        strIUDType = "U";
                        strOldNewValue = "N";
                        break;
                }

                if (I_strOperation.Trim().ToUpper() == "UN")
                {
                    o_strSQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair_Log with (rowlock) ");
                    o_strSQLAudit.AppendLine(" (Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_Tradable_Pair_ID,Entity_Name,Pair_Type,Cross_Pair,Priority,ALLOWED_YN,Created_At,Created_By,");
                    o_strSQLAudit.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    o_strSQLAudit.AppendLine(" SELECT");
                    // Audit_ID is the log's current maximum plus one, or 1 when the log is empty;
                    // for example, a maximum of 41 gives 42. The value is read when the statement
                    // runs, not reserved in advance.
                    o_strSQLAudit.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair_Log with (nolock) ) Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_Tradable_Pair_ID,Entity_Name,Pair_Type,Cross_Pair,Priority,ALLOWED_YN,Created_At,Created_By,");
                    o_strSQLAudit.AppendLine(" @strIUDFlag, @strOldNewFlag ,@_EPS_CreatedBy ,getdate(),");
                    // The UN branch reuses the highest Sequence_Id already logged for this pair
                    // instead of adding one, so it pairs with the UO row written just before it;
                    // with no earlier log rows it falls back to 1.
                    o_strSQLAudit.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    o_strSQLAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair_Log  with (nolock) Where Entity_Tradable_Pair_ID In (@intETpair_Id ) )  , ");
                    o_strSQLAudit.AppendLine("@IP ");
                    o_strSQLAudit.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair  with (nolock) Where Entity_Tradable_Pair_ID In (@intETpair_Id)  ");
                }
                else
                {
                    o_strSQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair_Log With (rowlock) ");
                    o_strSQLAudit.AppendLine(" (Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_Tradable_Pair_ID,Entity_Name,Pair_Type,Cross_Pair,Priority,ALLOWED_YN,Created_At,Created_By,");
                    o_strSQLAudit.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    o_strSQLAudit.AppendLine(" SELECT");
                    o_strSQLAudit.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair_Log with (nolock) ) Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_Tradable_Pair_ID,Entity_Name,Pair_Type,Cross_Pair,Priority, ALLOWED_YN, Created_At, Created_By,");
                    o_strSQLAudit.AppendLine("@strIUDFlag, @strOldNewFlag, @_EPS_CreatedBy,getdate(),");
                    // An insert starts the sequence at 1. U/O and D/O take the Sequence_Id of this
                    // pair's log row with the latest Audit_Action_At and add one; if the pair has
                    // no log rows yet, that subquery yields no value and Sequence_Id is NULL.
                    if (strIUDType == "I" & strOldNewValue == "N")
                    {
                        o_strSQLAudit.AppendLine("1,");
                    }
                    else
                    {
                        o_strSQLAudit.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        o_strSQLAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair_Log  with (nolock) Where Entity_Tradable_Pair_ID  In (@intETpair_Id ) Order By Audit_Action_At Desc )  , ");
                    }
                    o_strSQLAudit.AppendLine(" @IP");
                    o_strSQLAudit.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair  with (nolock) Where Entity_Tradable_Pair_ID In (@intETpair_Id )");
                }
                
                arrParameters[0] = objdbaccessor.GetINParameter("@strIUDFlag", strIUDType, DbType.String);
                arrParameters[1] = objdbaccessor.GetINParameter("@strOldNewFlag", strOldNewValue, DbType.String);
                arrParameters[2] = objdbaccessor.GetINParameter("@_EPS_CreatedBy", _EPS_CreatedBy, DbType.String);
                // The passed creation time is bound here, yet the statement text takes the action
                // time from getdate().
                arrParameters[3] = objdbaccessor.GetINParameter("@_EPS_CreatedAt", _EPS_CreatedAt, DbType.String);
                arrParameters[4] = objdbaccessor.GetINParameter("@intETpair_Id", (intETpair_Id), DbType.String);
                arrParameters[5] = objdbaccessor.GetINParameter("@IP", IP, DbType.String);
                // This runs on the same accessor the caller used to begin its transaction, and the
                // ExecuteSQL result is returned unchanged.
                blnExecute = objdbaccessor.ExecuteSQL(o_strSQLAudit.ToString(), arrParameters);
                return blnExecute;
            }
            catch (Exception exc)
            {
                blnExecute = false;
                // Only the message is kept; the original exception is not attached as
                // InnerException, so its stack trace does not travel with the new one.
                throw new Exception("Error while : Get_Audit_Trail_Entity_Pair_Setup : " + exc.Message);
            }
        }

        //End Of Class.
    }
} // End Of NameSpace

/*
 * Reads and writes entity currency basis rows in Entity_CCY_Basis and records each insert, update
 * and delete as a row in entity_ccy_basis_log. Each method creates a database accessor into the
 * objDBAccessor field when it is null and clears that field and the strSQL builder in its finally
 * block, so every call obtains a fresh accessor from the factory. The ID lookup fills ENTITY_ID
 * and CCY_ID on the ECB elements in place, and the duplicate check and save methods then read
 * those fields. The save and delete methods wrap their writes in transactions on objDBAccessor and
 * call the audit method, which copies the current stored row into the log. The read methods return
 * DataTables whose columns differ by query path.
 */
using PelroRio.DataContracts.EntityCCYBasis;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.EntityCCYBasis.DB_Provider
{
    internal class clsDB_EntityCCyBasis
    {
        /// <summary>
        /// Set from the UserName argument by both read methods and compared with SysAdm to choose
        /// the query. It keeps the last caller's value after the call returns.
        /// </summary>
        public string g_EntityName = "";
        /// <summary>
        /// SQL text builder reassigned by each method and set back to null in every finally block.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor created on first use inside a call and discarded in finally, so nothing carries
        /// over between calls.
        /// </summary>
        IFINIQDBAccess objDBAccessor;

        // Get EntityName,CCy and their corresponding Ids
        internal ECB[] Get_Entity_CCY_IDs(ECB[] ecb_struct_array)
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Each element is updated in place, and the same array is returned, so the
                // caller's own array also holds the resolved IDs afterwards.
                for (int i = 0; i <= ecb_struct_array.Length - 1; i++)
                {
                    strSQL = new StringBuilder();
                    // The entity is matched on its exact name through a parameter in Entity_Master
                    // of the common database.
                    strSQL.Append("SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + " WHERE entity_name = @entity_name");
                    IDbDataParameter[] arrParms = { objDBAccessor.GetINParameter("@entity_name", ecb_struct_array[i].ENTITY, DbType.String) };
                    ecb_struct_array[i].ENTITY_ID = objDBAccessor.ExecuteIntegerScalar(strSQL.ToString(), arrParms);

                    // 'Select CCY Id
                    strSQL = new StringBuilder();
                    // The currency code is looked up in AssetDef in the definition database,
                    // though the accessor was opened for the common database, so the query names
                    // the database explicitly.
                    strSQL.Append("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " WHERE Code = @Code");
                    IDbDataParameter[] arrParms1 = { objDBAccessor.GetINParameter("@Code", ecb_struct_array[i].CCY, DbType.String) };
                    ecb_struct_array[i].CCY_ID = objDBAccessor.ExecuteIntegerScalar(strSQL.ToString(), arrParms1);
                }
                return ecb_struct_array;
            }
            catch (Exception ex)
            {
                // The method name is prefixed to the message and the original exception is kept as
                // InnerException.
                throw new Exception("Exception During Get_Entity_CCY_Ids: " + ex.Message, ex);
            }
            finally
            {
                // Clearing the field makes the next call fetch a new accessor from the factory.
                objDBAccessor = null;
                strSQL = null;
            }
        }

        // Get Entity Currency Basis Data
        internal DataTable GetEntityCurrencyBasisData(string UserName, string UserId, string entityid, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility)
        {
            DataTable dtable = new DataTable("EntityCurrencyBasisData");
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                g_EntityName = UserName;
                // The comparison is exact and case-sensitive, so only "Y" selects the older
                // queries; "y", "N" or an empty string take the current query.
                if (strCcyBasisenablebackwardcompatibility.strCcyBasisenablebackwardcompatibility != "Y")
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" SELECT EM.Entity_Name,AD.Code, ECB.Basis,ECB.Leapyear_Basis,ECB.EntCCy_Id From " + PELRORIO_DBN.Instance().CommonDBName);
                    strSQL.AppendLine("..Entity_CCy_Basis ECB " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + ",");
                    // The joins keep only AssetDef rows whose TypeMarket equals TypeAsset and
                    // equals 'FX', so only FX currencies appear.
                    strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD" + DB_Com_Methods.WNLC() + " WHERE ECB.Entity_Id = EM.Entity_Id and ECB.CCY_Id = AD.ID and AD.TypeMarket = Ad.TypeAsset and Ad.TypeMarket = 'FX'");
                    // "all" in any case and with surrounding spaces returns every entity; any
                    // other value filters by @entityid. A null entityid throws here, and the catch
                    // below rewraps that exception.
                    if (entityid.Trim().ToUpper() != "ALL")
                    {
                        strSQL.AppendLine(" AND EM.entity_id=@entityid");
                    }

                    // AppendLine ended the previous line, so ORDER BY starts on a new line and
                    // needs no leading space.
                    strSQL.AppendLine("order by EM.entity_name asc");
                }
                else
                {
                    // Both sides are upper-cased, so the SysAdm match ignores case. That user sees
                    // rows for every entity, while others see only entities mapped to their member
                    // ID in Entity_Member_Map with Member_Type 'L'.
                    if (g_EntityName.ToUpper() == "SysAdm".ToUpper())
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append("select a.entity_name, b.code,c.basis ,c.Leapyear_Basis, a.entity_id,c.ccy_id,c.entccy_id ");
                        strSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master a WITH (NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef b WITH (NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis c  WITH (NOLOCK) ");
                        strSQL.Append("where a.entity_id=c.entity_id and b.id = c.CCY_ID order by a.entity_name");
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append("select a.entity_name, b.code,c.basis ,c.Leapyear_Basis,a.entity_id,c.ccy_id,c.entccy_id ");
                        strSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master a WITH (NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef b WITH (NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis c WITH (NOLOCK)");
                        strSQL.Append("where a.entity_id=c.entity_id and b.id = c.CCY_ID and ");
                        strSQL.Append("a.Entity_ID in ");
                        strSQL.Append("(select Entity_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map WITH (NOLOCK) WHERE Member_ID = @UserId AND Member_Type = 'L') order by a.entity_name");
                    }
                }
                // Both parameters are always supplied even when the chosen query uses one or
                // neither. A null entityid is sent as an empty string.
                IDbDataParameter[] arrParms2 = { objDBAccessor.GetINParameter("@UserId", UserId, DbType.String), objDBAccessor.GetINParameter("@entityid", entityid ?? "", DbType.String) };
                return objDBAccessor.GetDataTable(strSQL.ToString(), arrParms2);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During GetEntityCurrencyBasisData(): " + ex.Message, ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        // Get Combo data for ccy_id
        internal DataTable GetComboCollectionForCCY()
        {
            strSQL = new StringBuilder();
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Returns distinct codes of assets that are FX on both type columns, for the
                // currency list.
                strSQL.Append("SELECT DISTINCT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " WHERE Typeasset = 'FX' and TypeMarket = 'FX'");
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During GetComboCollectionForCCY(): " + ex.Message, ex);
            }
            finally
            {
                strSQL = null;
                objDBAccessor = null;
            }
        }

        // Get Combo data for Entity
        internal DataTable GetComboCollectionForEntity(string UserName, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility, string CSV_MappedEntities)
        {
            strSQL = new StringBuilder();
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                g_EntityName = UserName;
                // The current path returns active entities only, excludes the codes SysAdm, SysAut
                // and SysReg, and limits the result to IDs in CSV_MappedEntities, which
                // ParmsToList splits on commas. For example, "3,7" allows entities 3 and 7.
                if (strCcyBasisenablebackwardcompatibility.strCcyBasisenablebackwardcompatibility != "Y")
                {
                    strSQL.Append("SELECT Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE ActiveYN = 'Y' and entity_code not in ('SysAdm','SysAut','SysReg') And Entity_Id In ( SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) ORDER BY Entity_Name ASC");
                }
                else
                {
                    // In the older path SysAdm gets every active and verified entity, while other
                    // users get their mapped entities without an active check. The returned
                    // columns differ per path: Entity_Name only, entity_id and entity_name, or
                    // Entity_ID, Entity_Code and Entity_Name.
                    if (g_EntityName.ToUpper() == "SysAdm".ToUpper())
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append("select entity_id,entity_name from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master WITH (NOLOCK) where activeyn='y' and verifyyn='y' order by entity_name");
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append("Select Entity_ID,Entity_Code,Entity_Name ");
                        strSQL.AppendLine(" FROM ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK)");
                        strSQL.AppendLine(" WHERE ");
                        strSQL.AppendLine(" Entity_ID in ( SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) order by entity_name");
                    }
                }
                // The CSV parameter is bound even for the SysAdm query, which has no placeholder
                // for it.
                IDbDataParameter[] arrParms3 = { objDBAccessor.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String) };
                return objDBAccessor.GetDataTable(strSQL.ToString(), arrParms3);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During GetComboCollectionForEntity(): " + ex.Message, ex);
            }
            finally
            {
                strSQL = null;
                objDBAccessor = null;
            }
        }

        // Check_Duplicate_ECBRecord 
        internal bool Check_Duplicate_ECBRecord(ECB[] ecb_struct_array, Mode mode)
        {
            strSQL = new StringBuilder();
            int intCount;
            int i;
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (i = 0; i <= ecb_struct_array.Length - 1; i++)
                {
                    strSQL.Append(" SELECT Count(EntCCY_Id) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE Entity_Id =@ENTITY_ID AND CCY_Id = @CCY_ID");
                    // In Edit mode, Basis is added to the match, so a row counts as a duplicate
                    // only when entity, currency and basis all match. In Add mode, entity and
                    // currency alone decide.
                    if (Mode.Edit == mode)
                        strSQL.AppendLine("  AND Basis =@BASIS");
                    // IDs and basis are sent as strings, and @BASIS is bound even when the
                    // Add-mode query does not reference it.
                    IDbDataParameter[] arrParms4 = { objDBAccessor.GetINParameter("@ENTITY_ID", ecb_struct_array[i].ENTITY_ID.ToString(), DbType.String), objDBAccessor.GetINParameter("@CCY_ID", ecb_struct_array[i].CCY_ID.ToString(), DbType.String), objDBAccessor.GetINParameter("@BASIS", ecb_struct_array[i].BASIS.ToString(), DbType.String) };
                    intCount = objDBAccessor.ExecuteIntegerScalar(strSQL.ToString(), arrParms4);
                    if (intCount > 0)
                    {
                        return true; // Duplicate Record Found.
                    }
                    else
                    {
                        return false; // No Duplicate Record Found.
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Check_Duplicate_ECBRecord(): " + ex.Message, ex);
            }
            finally
            {
                i = 0;
                strSQL = null;
                objDBAccessor = null;
            }

        }

        // Save_Row_ECB
        internal bool Save_Row_ECB(Mode Mode_AddEdit, string UserID, string IP, ECB[] objAarray_ECB, Config_CalculateSplitInterestWihtSpecialLeapyearBasis strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis)
        {
            strSQL = new StringBuilder();
            int i = 0;
            bool blnCount = false;
            int Entccy_Id = 0;
            bool blnSucess = false;
            IDbDataParameter[] arrParms5 = new IDbDataParameter[5];
            // The accessor is obtained before the try block, so a factory failure reaches the
            // caller as an exception instead of becoming a false return.
            if ((objDBAccessor == null))
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                // Save data into database
                if (Mode_AddEdit == Mode.Add)
                {
                    // Add mode writes only element 0 of the array.
                    arrParms5[0] = objDBAccessor.GetINParameter("@ENTITY_ID", objAarray_ECB[0].ENTITY_ID.ToString(), DbType.String);
                    arrParms5[1] = objDBAccessor.GetINParameter("@CCY_ID", objAarray_ECB[0].CCY_ID.ToString(), DbType.String);
                    arrParms5[2] = objDBAccessor.GetINParameter("@BASIS", objAarray_ECB[0].BASIS.ToString(), DbType.String);
                    arrParms5[3] = objDBAccessor.GetINParameter("@LEAPYEAR_BASIS", objAarray_ECB[0].LEAPYEAR_BASIS.ToString(), DbType.String);
                    arrParms5[4] = objDBAccessor.GetINParameter("@EntCcy_Id", objAarray_ECB[i].EntCcy_Id.ToString(), DbType.String);


                    // check to Identity Column in database
                    blnCount = objDBAccessor.IsIdentitySet("Entity_CCY_Basis", "EntCCY_Id");
                    // SKM2 : Start Transaction.
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                    // rowlock is requested on the insert, and the column list is assembled piece
                    // by piece so that it matches the VALUES list built below.
                    strSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis with (rowlock) (");
                    // check to Identity Column in database
                    if (!(blnCount))
                    {
                        strSQL.Append("EntCCY_Id,");
                    }

                    strSQL.Append("Entity_Id,CCY_Id,Basis");
                    // Leapyear_Basis is written only when the configuration value is "YES" in any
                    // case. Otherwise the column is left out of both the column list and the value
                    // list, so these two checks must stay in step.
                    if ((strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis.strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis.ToUpper() == "YES"))
                    {
                        strSQL.Append(",Leapyear_Basis");
                    }

                    strSQL.Append(") VALUES(");
                    if (!(blnCount))
                    {
                        // When EntCCY_Id is not an identity column, the next ID comes from
                        // GetNextValue and is placed into the SQL as literal text. When it is an
                        // identity, the database assigns it.
                        strSQL.Append(DB_Com_Methods.GetNextValue(objDBAccessor, "Entity_CCY_Basis", "EntCCY_Id")).Append(",");
                    }

                    strSQL.Append("@ENTITY_ID,@CCY_ID,@BASIS");
                    if ((strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis.strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis.ToUpper() == "YES"))
                    {
                        strSQL.Append(",@LEAPYEAR_BASIS");
                    }

                    strSQL.Append(")");
                    // execute SQL statment
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString(), arrParms5))
                    {
                        IDbDataParameter[] arrParms6 = { objDBAccessor.GetINParameter("@ENTITY_ID", objAarray_ECB[0].ENTITY_ID.ToString(), DbType.String), objDBAccessor.GetINParameter("@CCY_ID", objAarray_ECB[0].CCY_ID.ToString(), DbType.String), objDBAccessor.GetINParameter("@BASIS", objAarray_ECB[0].BASIS.ToString(), DbType.String) };
                        // The new EntCCY_Id is read back by matching entity, currency and basis,
                        // which works whether the ID was assigned by the database or supplied
                        // explicitly. The audit step needs this ID to find the stored row.
                        Entccy_Id = objDBAccessor.ExecuteIntegerScalar("SELECT EntCCY_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis " + DB_Com_Methods.WNLC() + " WHERE Entity_Id = @ENTITY_ID and CCY_Id = @CCY_ID and Basis = @BASIS", arrParms6);
                        //' begin audittrail
                        blnSucess = Get_Audit_Trail_EntityCCYBasis("I", Entccy_Id.ToString(), UserID, IP);
                        // The insert is committed only when the audit write reports success;
                        // otherwise it is rolled back and false is returned.
                        if (blnSucess)
                        {
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            blnSucess = true;
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                            blnSucess = false;
                        }
                    }
                }

                else if (Mode_AddEdit == Mode.Edit)
                {
                    // For each element, an 'UO' log entry holding the stored old values is written
                    // before the update, and an 'UN' entry holding the new values is written after
                    // it, both keyed by EntCcy_Id.
                    for (i = 0; i <= objAarray_ECB.Length - 1; i++)
                    {
                        Entccy_Id = 0;
                        strSQL = new StringBuilder();
                        // SKM2 : Start Transaction.
                        objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                        Entccy_Id = objAarray_ECB[i].EntCcy_Id;
                        blnSucess = Get_Audit_Trail_EntityCCYBasis("UO", Entccy_Id.ToString(), UserID, IP);
                        if (blnSucess)
                        {
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                        }
                        arrParms5 = new IDbDataParameter[5];
                        arrParms5[0] = objDBAccessor.GetINParameter("@ENTITY_ID", objAarray_ECB[i].ENTITY_ID.ToString(), DbType.String);
                        arrParms5[1] = objDBAccessor.GetINParameter("@CCY_ID", objAarray_ECB[i].CCY_ID.ToString(), DbType.String);
                        arrParms5[2] = objDBAccessor.GetINParameter("@BASIS", objAarray_ECB[i].BASIS.ToString(), DbType.String);
                        arrParms5[3] = objDBAccessor.GetINParameter("@LEAPYEAR_BASIS", objAarray_ECB[i].LEAPYEAR_BASIS.ToString(), DbType.String);
                        arrParms5[4] = objDBAccessor.GetINParameter("@EntCcy_Id", objAarray_ECB[i].EntCcy_Id.ToString(), DbType.String);

                        // The row is located by EntCcy_Id alone, so entity, currency and basis can
                        // all be changed by an edit.
                        strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Ccy_Basis with (rowlock) SET Entity_Id = @ENTITY_ID , CCY_Id = @CCY_ID, Basis = @BASIS");
                        if ((strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis.strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis.ToUpper() == "YES"))
                        {
                            strSQL.Append(",Leapyear_Basis = @LEAPYEAR_BASIS");
                        }

                        strSQL.Append(" WHERE EntCcy_Id = @EntCcy_Id");
                        //' execute SQL statment
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), arrParms5))
                        {
                            //' begin audittrail
                            blnSucess = Get_Audit_Trail_EntityCCYBasis("UN", Entccy_Id.ToString(), UserID, IP);
                            if (blnSucess)
                            {
                                objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                blnSucess = true;
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                                blnSucess = false;
                            }
                        }
                        objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                return blnSucess;
            }
            catch (Exception)
            {
                // Any exception rolls back the open transaction and is reported as false, so the
                // caller gets no error detail.
                objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                return false; // Save failed
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        // Delete_Row_ECB
        internal bool Delete_Row_ECB(string UserID, string IP, ECB[] objAarray_ECB)
        {
            int i;
            int Entccy_Id = 0;
            bool blnSucess = false;
            try
            {
                if (objDBAccessor == null)
                {
                    // Pass Database
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (i = 0; i <= objAarray_ECB.Length - 1; i++)
                {
                    strSQL = new StringBuilder();
                    Entccy_Id = objAarray_ECB[i].EntCcy_Id;

                    // Only EntCcy_Id is read from each element; rows are deleted by that ID alone.
                    strSQL.Append(" Delete FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis" + DB_Com_Methods.WRLC() + " WHERE EntCCY_Id = @Entity_CCY_Id");
                    // SKM2 : Start Transaction.
                    //' begin auditrail
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                    IDbDataParameter[] arrParms7 = { objDBAccessor.GetINParameter("@Entity_CCY_Id", Entccy_Id.ToString(), DbType.String) };

                    // The 'D' log entry is written before the delete because the audit query
                    // copies its values from the Entity_CCY_Basis row, which would no longer exist
                    // afterwards.
                    blnSucess = Get_Audit_Trail_EntityCCYBasis("D", Entccy_Id.ToString(), UserID, IP);
                    // If the audit write fails, the open transaction is rolled back and the loop
                    // stops there.
                    if (blnSucess)
                    {
                        // execute SQL statment
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), arrParms7))
                        {
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            blnSucess = true;
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                            blnSucess = false;
                            break;
                        }
                    }
                    else
                    {
                        objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                        break;
                    }
                }
                // The first failure stops the loop and is returned, so a later success does not
                // hide it; elements deleted before it stay committed.
                return blnSucess;
            }
            catch (Exception)
            {
                objDBAccessor.RollBackTransaction(true); // SKM2 : Rollback Trnasaction 
                return false; // Save failed
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// audittrail- Entity_CCY_Basis
        /// </summary>
        internal bool Get_Audit_Trail_EntityCCYBasis(string I_strOperation, string I_EntCCY_Id, string UserID, string IP)
        {
            string strIUDFlag = null;
            string strOldNewFlag = null;
            string strSQL_Audit = null;
            IFINIQDBAccess ODB_Secured;
            IDbDataParameter[] arrParms8 = new IDbDataParameter[5];
            try
            {
                //  Insert into Entity_Ccy_Basis_Log Table 
                ODB_Secured = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // *****For Audit Trail 
                strSQL_Audit = "";
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        {
                            strIUDFlag = "I";
                            strOldNewFlag = "N";
                            break;
                        }

                    case "UO":
                        {
                            strIUDFlag = "U";
                            strOldNewFlag = "O";
                            break;
                        }

                    case "D":
                        {
                            strIUDFlag = "D";
                            strOldNewFlag = "O";
                            break;
                        }

                    case "UN":
                        {
                            strIUDFlag = "U";
                            strOldNewFlag = "N";
                            break;
                        }
                }

                // The 'UN' form sets Sequence_Id to the current maximum for this EntCCY_Id, or '1'
                // when there is none. The new-values entry therefore shares the number of the 'UO'
                // entry written just before it; for example, after an insert logged as 1, an edit
                // logs UO as 2 and UN as 2.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    //' Inserting into Audit Log table
                    strSQL_Audit = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis_log with (rowlock) ";
                    strSQL_Audit += " (Audit_ID,";
                    strSQL_Audit += " EntCCY_Id,Entity_Id,CCY_Id,basis,Leapyear_Basis,";
                    strSQL_Audit += " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strSQL_Audit += " SELECT";
                    //'Generating Max for Audit Log Table
                    strSQL_Audit += " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis_log) Audit_ID,";
                    strSQL_Audit += " EntCCY_Id,Entity_Id,CCY_Id,basis,Leapyear_Basis,";
                    strSQL_Audit += " @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),";
                    strSQL_Audit += " (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END";
                    strSQL_Audit += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis_log with (nolock) Where EntCCY_Id In (@I_EntCCY_Id)  )  , ";
                    strSQL_Audit += " @IP";
                    // The SELECT copies from entity_ccy_basis, so if no row has this EntCCY_Id,
                    // nothing is logged.
                    strSQL_Audit += " From " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis with (nolock) Where EntCCY_Id In (@I_EntCCY_Id)   ";
                }
                else
                {
                    //   ' Inserting into Audit Log table
                    strSQL_Audit = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis_log with (rowlock) ";
                    strSQL_Audit += " (Audit_ID,";
                    strSQL_Audit += " EntCCY_Id,Entity_Id,CCY_Id,basis,Leapyear_Basis,";
                    strSQL_Audit += " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strSQL_Audit += " SELECT";
                    //'Generating Max for Audit Log Table
                    strSQL_Audit += " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis_log with (nolock) ) Audit_ID,";
                    strSQL_Audit += " EntCCY_Id,Entity_Id,CCY_Id,basis,Leapyear_Basis,";
                    strSQL_Audit += " @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),";
                    // An insert always starts the row's sequence at 1. 'UO' and 'D' take the
                    // sequence of this row's most recent log entry by Audit_Action_At plus one;
                    // for example, entries 1 and then 2 make a following delete log 3.
                    if (strIUDFlag == "I" & strOldNewFlag == "N")
                    {
                        strSQL_Audit += "1,";
                    }
                    else
                    {
                        strSQL_Audit += " (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ";
                        strSQL_Audit += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis_log with (nolock) Where EntCCY_Id In (@I_EntCCY_Id)  Order By Audit_Action_At Desc )  , ";
                    }

                    strSQL_Audit += " @IP";
                    strSQL_Audit += " From " + PELRORIO_DBN.Instance().CommonDBName + "..entity_ccy_basis with (nolock) Where EntCCY_Id In (@I_EntCCY_Id)  ";
                }
                // The same five parameters are bound for both query forms.
                arrParms8[0] = ODB_Secured.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                arrParms8[1] = ODB_Secured.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                arrParms8[2] = ODB_Secured.GetINParameter("@UserID", UserID, DbType.String);
                arrParms8[3] = ODB_Secured.GetINParameter("@IP", IP, DbType.String);
                arrParms8[4] = ODB_Secured.GetINParameter("@I_EntCCY_Id", I_EntCCY_Id, DbType.String);
                // This runs on its own accessor rather than objDBAccessor. Any exception,
                // including one from a null operation string, is turned into a false return
                // instead of being thrown.
                return ODB_Secured.ExecuteSQL(strSQL_Audit.ToString(), arrParms8);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

}

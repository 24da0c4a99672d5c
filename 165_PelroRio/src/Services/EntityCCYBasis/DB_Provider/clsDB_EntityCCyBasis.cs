/*
 * Reads and maintains per-entity currency-pair rounding and basis settings in the EntityCCyBasis
 * table of the common database, and supplies the lookup lists that such settings need. Each method
 * gets its own accessor from PELRORIO_DB_FACTORY, so the instance holds no connection or
 * transaction state between calls. Reads return a DataTable or a mapped ECB array. Writes return a
 * bool, and failures are wrapped in an Exception whose message names the method. Save_Row_ECB and
 * Delete_Row_ECB place calls to Get_Audit_Trail_EntityCCyBasis around every write and commit only
 * when the write and those audit calls report success.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.EntityCCYBasis;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Text;


namespace PelroRio.Services.EntityCCYBasis.DB_Provider
{
    /// <summary>
    /// The provider which executes the queries and stored procedures on the database server and reterives or alters
    /// the data from the database 
    /// </summary>
    internal class clsDB_EntityCCyBasis
    {
        /// <summary>
        /// Fetches currency data through the GetCCYForCalculateDynamicCurrencyParametersData
        /// procedure for the user named in the first array element; no other element is read. The
        /// array needs at least one element with a non-null User_Name, or the indexing or the Trim
        /// call throws before any query runs.
        /// </summary>
        internal ECB[] Get_Entity_CCY_IDs(PelroRio.DataContracts.EntityCCYBasis.ECB[] ecb_struct_array)
        {
            IFINIQDBAccess objiDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder objStrBuilder = new StringBuilder();
            IDbDataParameter[] objIDataParameters;
            // The parameter names written in this command text must match the names given to the
            // parameters created below.
            objStrBuilder.AppendLine("Execute GetCCYForCalculateDynamicCurrencyParametersData @UserName, @Workflow_Id");
            objIDataParameters = new IDbDataParameter[2];
            // Only the trimmed user name filters the call; Workflow_Id is always sent as DBNull.
            objIDataParameters[0] = objiDb.GetINParameter("@UserName", ecb_struct_array[0].User_Name.Trim(), System.Data.DbType.String);
            objIDataParameters[1] = objiDb.GetINParameter("@Workflow_Id", System.DBNull.Value, System.Data.DbType.String);


            DataTable resultDt;

            try
            {
                resultDt = objiDb.GetDataTable(objStrBuilder.ToString(), objIDataParameters);
                // LoadMapResult turns each result row into an ECB using the mapping text as given;
                // an empty table is passed to it unchanged.
                return clsCommonFuncs.LoadMapResult<ECB>(resultDt, @"Round_To Rounding_Required, ");
            }
            catch (Exception e)
            {
                // Rethrows the caught exception without adding context; the service class converts
                // it into a FaultException.
                throw e;
            }
        }

        /// <summary>
        /// Runs the GetEntityCurrencyBasisData procedure with the user name, user id and entity id
        /// as string parameters and returns its rows as they come back.
        /// </summary>
        internal DataTable GetEntityCurrencyBasisData(string UserName, string UserId, string entityid, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility)
        {
            string strQuery;
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strQuery = "";
                strQuery = strQuery + "Execute GetEntityCurrencyBasisData @Username " + ", @UserId";
                strQuery = strQuery + ",@entityid";
                IDbDataParameter[] objIDataParameters = new IDbDataParameter[3];
                objIDataParameters[0] = objDb.GetINParameter("@Username", UserName, DbType.String);
                objIDataParameters[1] = objDb.GetINParameter("@UserId", UserId, DbType.String);
                objIDataParameters[2] = objDb.GetINParameter("@entityid", entityid, DbType.String);
                return objDb.GetDataTable(strQuery, objIDataParameters);
            }
            catch (Exception e)
            {
                // Wraps the failure in a new Exception that carries the method name and the
                // original message, so callers can see which query failed.
                throw new Exception("Error  while : GetEntityCurrencyBasisData : " + e.Message);
            }
            finally
            {
                objDb = null;
            }
        }

        /// <summary>
        /// Lists id and name for each currency that appears as the first currency (CCY1_ID) of at
        /// least one EntityCCyBasis row. DISTINCT keeps each currency once, however many entity
        /// rows use it. No parameters are needed.
        /// </summary>
        internal DataTable GetComboCollectionForCCY()
        {
            IFINIQDBAccess objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder objQuery = new StringBuilder();
            try
            {
                // The database name comes from PELRORIO_DBN each time the method runs. WITH
                // (NOLOCK) reads without shared locks, so the list can include rows that other
                // transactions have not yet committed.
                objQuery.AppendLine(" SELECT CCY_ID,CCY_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Currency With (Nolock) WHERE  CCY_ID IN(SELECT DISTINCT CCY1_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis With (Nolock))");
                return objDB.GetDataTable(objQuery.ToString());
            }
            catch (Exception exp)
            {
                throw new Exception("Error while : GetComboCollectionForCCY : " + exp.Message);
            }
            finally
            {
                objDB = null;
                // Emptying the builder in finally clears it on both the success path and the
                // failure path.
                objQuery.Length = 0;
            }

        }

        /// <summary>
        /// Builds an entity list for a selection box. It holds entities not marked DELETED whose
        /// name does not contain "sys", plus a synthetic row with id '00' and name 'ALL', sorted by
        /// name. A user named sysadm, compared without regard to case, sees every such entity; any
        /// other user sees only the ids listed in CSV_MappedEntities. UserName must not be null,
        /// because ToLower is called on it.
        /// </summary>
        internal DataTable GetComboCollectionForEntity(string UserName, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility, string CSV_MappedEntities)
        {
            IFINIQDBAccess objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder objQuery = new StringBuilder();
            try
            {
                if (UserName.ToLower() == "sysadm")
                {
                    if (strCcyBasisenablebackwardcompatibility == CcyBasisenablebackwardcompatibility.Yes)
                    {
                        // UNION ALL adds the '00'/'ALL' row to whatever entities qualify, so even
                        // an empty selection returns one row. ORDER BY Entity_Name places that row
                        // among the others by its name.
                        objQuery.AppendLine("SELECT Entity_Id, Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master With (NOLOCK) WHERE Entity_Name NOT LIKE '%sys%' And Entity_Status <>'DELETED' UNION ALL SELECT '00', 'ALL' Order By Entity_Name");
                    }
                    else
                    {
                        objQuery.AppendLine("SELECT Entity_Id, Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master With (NOLOCK) WHERE Entity_Name NOT LIKE '%sys%' And Entity_Status <>'DELETED'  UNION ALL SELECT '00', 'ALL' Order By Entity_Name");
                    }
                }
                else
                {
                    if (strCcyBasisenablebackwardcompatibility == CcyBasisenablebackwardcompatibility.Yes)
                    {
                        // Restricts Entity_Id to the values that ParmsToList returns for the
                        // comma-separated CSV_MappedEntities parameter, with ',' passed as the
                        // separator.
                        objQuery.AppendLine("SELECT Entity_Id, Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master With (NOLOCK)  WHERE Entity_Name NOT LIKE '%sys%' And Entity_Id in (SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) And Entity_Status <>'DELETED' UNION ALL SELECT '00', 'ALL' Order By Entity_Name");
                    }
                    else
                    {
                        objQuery.AppendLine("SELECT Entity_Id, Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master With (NOLOCK) WHERE Entity_Name NOT LIKE '%sys%' And Entity_Id in (SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) And Entity_Status <>'DELETED' UNION ALL SELECT '00', 'ALL' Order By Entity_Name");
                    }
                }
                // Repeats the sysadm test so the parameter is attached only to the query text that
                // references @CSV_MappedEntities; the sysadm query takes no parameters. For
                // example, UserName "SysAdm" runs the unfiltered query with no arguments.
                if (UserName.ToLower() == "sysadm")
                {
                    return objDB.GetDataTable(objQuery.ToString());
                }
                else
                {
                    IDbDataParameter param = objDB.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
                    return objDB.GetDataTable(objQuery.ToString(), param);
                }

            }
            catch (Exception exp)
            {
                throw new Exception("Error while : GetComboCollectionForEntity : " + exp.Message);
            }
            finally
            {
                objDB = null;
                objQuery.Length = 0;
            }
        }

        /// <summary>
        /// Reports whether a row already exists for the first array element's CCY1_Id, CCY2_Id,
        /// Rounding_Required, Basis_Id and Entity_id, with FinOption matched against
        /// Financial_Year. It returns true when the SELECT finds any row and false when it finds
        /// none. Only element 0 is read.
        /// </summary>
        internal bool Check_Duplicate_ECBRecord(ECB[] ecb_struct_array, Mode mode)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] objParams = null;
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder objSql = new StringBuilder();
                objSql.AppendLine("SELECT Entity_id From " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis with (Nolock) Where CCY1_Id = @Workflow_Id1 And CCY2_Id = @Workflow_Id2 and Rounding_Required=@Rounding_Required and Basis_Id=@Basis_Id and Entity_id=@Entity_id And Financial_Year=@FinOption");
                objParams = new IDbDataParameter[7];
                // Every value is trimmed before binding, so "USD " and "USD" compare as equal
                // here. Save_Row_ECB trims the same way, which keeps this check consistent with
                // what is stored.
                objParams[0] = objDB.GetINParameter("@Workflow_Id1", ecb_struct_array[0].CCY1_Id.Trim(), System.Data.DbType.String);
                objParams[1] = objDB.GetINParameter("@Workflow_Id2", ecb_struct_array[0].CCY2_Id.Trim(), System.Data.DbType.String);
                objParams[2] = objDB.GetINParameter("@Rounding_Required", ecb_struct_array[0].Rounding_Required.ToString().Trim(), System.Data.DbType.String);
                objParams[3] = objDB.GetINParameter("@Basis_Id", ecb_struct_array[0].Basis_Id.ToString().Trim(), System.Data.DbType.String);
                objParams[4] = objDB.GetINParameter("@Entity_id", ecb_struct_array[0].Entity_id.ToString().Trim(), System.Data.DbType.String);
                objParams[5] = objDB.GetINParameter("@FinOption", ecb_struct_array[0].FinOption.Trim(), System.Data.DbType.String);
                objParams[6] = objDB.GetINParameter("@Qry_Mode", "Yes", System.Data.DbType.String);
                DataTable objrdTable = objDB.GetDataTable(objSql.ToString(), objParams);
                if (objrdTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                throw new Exception("Error while : Check_Duplicate_ECBRecord : " + Exp.Message);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Adds or edits one EntityCCyBasis row taken from the first array element and returns true
        /// only when the write and its audit calls all succeed. Add mode refuses a row whose six
        /// key columns already exist. Edit mode refuses a change that would collide with another
        /// row. In both modes a refusal or a failed step returns false rather than throwing;
        /// database exceptions are wrapped with the method name.
        /// </summary>
        internal bool Save_Row_ECB(Mode Mode_AddEdit, string UserID, string IP, ECB[] objAarray_ECB, Config_CalculateSplitInterestWihtSpecialLeapyearBasis strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis)
        {
            bool boolvalue = false;
            IFINIQDBAccess objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            StringBuilder objSQL = new StringBuilder();
            IDbDataParameter[] objParams = null;
            try
            {
                int CalculateSplitInterestWihtSpecialLeapyearBasis = 0;
                // Converts the configuration enum into the 0 or 1 integer stored in
                // CalculateSplitInterestWihtSpecialLeapyearBasis; any value other than Yes stores
                // 0. The audit calls receive the record's own field of the same name instead of
                // this value.
                if (strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis == Config_CalculateSplitInterestWihtSpecialLeapyearBasis.Yes)
                {
                    CalculateSplitInterestWihtSpecialLeapyearBasis = 1;
                }
                // Any Mode other than Add takes the edit path below.
                if (Mode_AddEdit == Mode.Add)
                {
                    boolvalue = false;
                    StringBuilder objSQL1 = new StringBuilder();
                    // Uses the same six-column key as Check_Duplicate_ECBRecord. A match makes the
                    // add return false without writing anything.
                    objSQL1.AppendLine("SELECT * From " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis Where CCY1_Id = @Workflow_Id1 And CCY2_Id = @Workflow_Id2 and Rounding_Required=@Rounding_Required and Basis_Id=@Basis_Id and Entity_id=@Entity_id And Financial_Year=@FinOption");

                    objParams = new IDbDataParameter[6];
                    objParams[0] = objDB.GetINParameter("@Workflow_Id1", objAarray_ECB[0].CCY1_Id.Trim(), System.Data.DbType.String);
                    objParams[1] = objDB.GetINParameter("@Workflow_Id2", objAarray_ECB[0].CCY2_Id.Trim(), System.Data.DbType.String);
                    objParams[2] = objDB.GetINParameter("@Rounding_Required", objAarray_ECB[0].Rounding_Required.ToString().Trim(), System.Data.DbType.String);
                    objParams[3] = objDB.GetINParameter("@Basis_Id", objAarray_ECB[0].Basis_Id.ToString().Trim(), System.Data.DbType.String);
                    objParams[4] = objDB.GetINParameter("@Entity_id", objAarray_ECB[0].Entity_id.ToString().Trim(), System.Data.DbType.String);
                    objParams[5] = objDB.GetINParameter("@FinOption", objAarray_ECB[0].FinOption.Trim(), System.Data.DbType.String);
                    // This existence check runs outside any transaction and before the first audit
                    // call.
                    DataTable objDs = objDB.GetDataTable(objSQL1.ToString(), objParams);
                    if (objDs.Rows.Count > 0)
                    {
                        boolvalue = false;
                    }
                    else
                    {
                        StringBuilder objSQL2 = new StringBuilder();
                        // CreateDate and UpdateDate both come from the server's getdate(), and on
                        // insert CreatedBy and UpdatedBy both receive UserID.
                        objSQL2.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis (Entity_id,CCY1_Id,CCY2_Id,Rounding_Required,Rounding_Rule,Round_To,Basis_Id,CreatedBy,CreateDate, UpdatedBy, UpdateDate,BasisRounding_Rule,CCYRounding_Rule,Cash_Rounding_Rule,Cash_Round_To,Cash_Basis_Rounding_Rule,Cash_Ccy_Rounding_Rule,Financial_Year, CalculateSplitInterestWihtSpecialLeapyearBasis) Values (@Entity_id,@CCY1_Id,@CCY2_Id,@Rounding_Required,@Rounding_Rule,@Round_To,@Basis_Id, @CreatedBy,getdate(), @UpdatedBy , getdate(),@BasisRounding_Rule,@CCYRounding_Rule,@Cash_Rounding_Rule,@Cash_Round_To,@Cash_Basis_Rounding_Rule,@Cash_Ccy_Rounding_Rule,@FinOption, @CalculateSplitInterestWihtSpecialLeapyearBasis)");

                        objParams = new IDbDataParameter[17];
                        objParams[0] = objDB.GetINParameter("@Entity_id", objAarray_ECB[0].Entity_id.Trim(), System.Data.DbType.String);
                        objParams[1] = objDB.GetINParameter("@CCY1_Id", objAarray_ECB[0].CCY1_Id.Trim(), System.Data.DbType.String);
                        objParams[2] = objDB.GetINParameter("@CCY2_Id", objAarray_ECB[0].CCY2_Id.Trim(), System.Data.DbType.String);
                        objParams[3] = objDB.GetINParameter("@Rounding_Required", objAarray_ECB[0].Rounding_Required.Trim(), System.Data.DbType.String);
                        objParams[4] = objDB.GetINParameter("@Rounding_Rule", objAarray_ECB[0].Rounding_Rule.Trim(), System.Data.DbType.String);
                        // Round_To is bound without Trim, unlike the other string fields.
                        objParams[5] = objDB.GetINParameter("@Round_To", objAarray_ECB[0].Round_To, System.Data.DbType.String);
                        objParams[6] = objDB.GetINParameter("@Basis_Id", objAarray_ECB[0].Basis_Id.Trim(), System.Data.DbType.String);
                        objParams[7] = objDB.GetINParameter("@CreatedBy", UserID, System.Data.DbType.String);
                        objParams[8] = objDB.GetINParameter("@UpdatedBy", UserID, System.Data.DbType.String);
                        // The BasisRounding_Rule and CCYRounding_Rule columns are filled from the
                        // record's BasisRound_To and CCYRound_To fields; the edit path maps them
                        // the same way.
                        objParams[9] = objDB.GetINParameter("@BasisRounding_Rule", objAarray_ECB[0].BasisRound_To.Trim(), System.Data.DbType.String);
                        objParams[10] = objDB.GetINParameter("@CCYRounding_Rule", objAarray_ECB[0].CCYRound_To.Trim(), System.Data.DbType.String);
                        objParams[11] = objDB.GetINParameter("@Cash_Rounding_Rule", objAarray_ECB[0].Cash_Rounding_Rule.Trim(), System.Data.DbType.String);
                        objParams[12] = objDB.GetINParameter("@Cash_Round_To", objAarray_ECB[0].Cash_Round_To.Trim(), System.Data.DbType.String);
                        objParams[13] = objDB.GetINParameter("@Cash_Basis_Rounding_Rule", objAarray_ECB[0].Cash_Basis_Rounding_Rule.Trim(), System.Data.DbType.String);
                        objParams[14] = objDB.GetINParameter("@Cash_Ccy_Rounding_Rule", objAarray_ECB[0].Cash_Ccy_Rounding_Rule.Trim(), System.Data.DbType.String);
                        objParams[15] = objDB.GetINParameter("@FinOption", objAarray_ECB[0].FinOption.Trim(), System.Data.DbType.String);
                        // Bound as Int32 from the converted configuration enum, not from the
                        // record's own split field.
                        objParams[16] = objDB.GetINParameter("@CalculateSplitInterestWihtSpecialLeapyearBasis", CalculateSplitInterestWihtSpecialLeapyearBasis, System.Data.DbType.Int32);
                        // Check for add mode
                        if (Get_Audit_Trail_EntityCCyBasis("I", objAarray_ECB[0].Entity_id, objAarray_ECB[0].CCY1_Id, objAarray_ECB[0].CCY2_Id, objAarray_ECB[0].Basis_Id, objAarray_ECB[0].Rounding_Required, UserID, IP, objAarray_ECB[0].FinOption.Trim(), objAarray_ECB[0].CalculateSplitInterestWihtSpecialLeapyearBasis) == true)
                        {
                            // The transaction opens only after the first "I" audit call returns
                            // true; if that call returns false, nothing is written and the method
                            // returns false. The insert then runs inside the transaction, followed
                            // by a second "I" audit call. The commit happens only when both
                            // succeed, and either failure rolls back. Each audit call gets its own
                            // accessor from the factory.
                            objDB.BeginTransaction(OnErrorAction.RollBack);
                            if (objDB.ExecuteSQL(objSQL2.ToString(), objParams))
                            {
                                if (Get_Audit_Trail_EntityCCyBasis("I", objAarray_ECB[0].Entity_id, objAarray_ECB[0].CCY1_Id, objAarray_ECB[0].CCY2_Id, objAarray_ECB[0].Basis_Id, objAarray_ECB[0].Rounding_Required, UserID, IP, objAarray_ECB[0].FinOption.Trim(), objAarray_ECB[0].CalculateSplitInterestWihtSpecialLeapyearBasis) == true)
                                {
                                    objDB.CommitTransaction(OnErrorAction.RollBack, true);
                                    boolvalue = true;
                                }
                                else
                                {
                                    objDB.RollBackTransaction(true);
                                    boolvalue = false;
                                }
                            }
                            else
                            {
                                objDB.RollBackTransaction(true);
                                boolvalue = false;
                            }
                        }
                    }
                }
                else
                {
                    // The edit path finds the row by currency pair, entity and financial year
                    // together with the old rounding flag and the old basis id. This lets an edit
                    // change Rounding_Required and Basis_Id and still find the original row. Each
                    // edit also resets CreateDate to getdate() and CreatedBy to UserID.
                    objSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis SET ");
                    objSQL.AppendLine("Entity_id= @Entity_id,");
                    objSQL.AppendLine("CCY1_Id=@CCY1_Id,");
                    objSQL.AppendLine("CCY2_Id=@CCY2_Id,");
                    objSQL.AppendLine("Rounding_Required=@Rounding_Required,");
                    objSQL.AppendLine("Rounding_Rule=@Rounding_Rule,");
                    objSQL.AppendLine("Round_To=@Round_To,");
                    objSQL.AppendLine("Basis_Id=@Basis_Id,");
                    objSQL.AppendLine("CreatedBy=@CreatedBy,");
                    objSQL.AppendLine("CreateDate=getdate(),");
                    objSQL.AppendLine("UpdatedBy=@UpdatedBy,");
                    objSQL.AppendLine("UpdateDate= getdate(),");
                    objSQL.AppendLine("BasisRounding_Rule=@BasisRounding_Rule,");
                    objSQL.AppendLine("CCYRounding_Rule=@CCYRounding_Rule,");
                    objSQL.AppendLine("Cash_Rounding_Rule=@Cash_Rounding_Rule,");
                    objSQL.AppendLine("Cash_Round_To=@Cash_Round_To,");
                    objSQL.AppendLine("Cash_Basis_Rounding_Rule=@Cash_Basis_Rounding_Rule,");
                    objSQL.AppendLine("Cash_Ccy_Rounding_Rule=@Cash_Ccy_Rounding_Rule,");
                    objSQL.AppendLine("CalculateSplitInterestWihtSpecialLeapyearBasis=@CalculateSplitInterestWihtSpecialLeapyearBasis");
                    objSQL.AppendLine("Where CCY1_Id = @Data_Id1 And CCY2_Id = @Data_Id2 and Rounding_Required=@old_Rounding_Required and Basis_Id=@old_Basis_Id and Entity_id=@DataEntity_Id And Financial_Year=@DataFinOption;");
                    objParams = new IDbDataParameter[23];
                    objParams[0] = objDB.GetINParameter("@Entity_id", objAarray_ECB[0].Entity_id.Trim(), System.Data.DbType.String);
                    objParams[1] = objDB.GetINParameter("@CCY1_Id", objAarray_ECB[0].CCY1_Id.Trim(), System.Data.DbType.String);
                    objParams[2] = objDB.GetINParameter("@CCY2_Id", objAarray_ECB[0].CCY2_Id.Trim(), System.Data.DbType.String);
                    objParams[3] = objDB.GetINParameter("@Rounding_Required", objAarray_ECB[0].Rounding_Required.Trim(), System.Data.DbType.String);
                    objParams[4] = objDB.GetINParameter("@Rounding_Rule", objAarray_ECB[0].Rounding_Rule.Trim(), System.Data.DbType.String);
                    objParams[5] = objDB.GetINParameter("@Round_To", objAarray_ECB[0].Round_To, System.Data.DbType.String);
                    objParams[6] = objDB.GetINParameter("@Basis_Id", objAarray_ECB[0].Basis_Id.Trim(), System.Data.DbType.String);
                    objParams[7] = objDB.GetINParameter("@CreatedBy", UserID, System.Data.DbType.String);
                    objParams[8] = objDB.GetINParameter("@UpdatedBy", UserID, System.Data.DbType.String);

                    objParams[9] = objDB.GetINParameter("@BasisRounding_Rule", objAarray_ECB[0].BasisRound_To.Trim(), System.Data.DbType.String);
                    objParams[10] = objDB.GetINParameter("@CCYRounding_Rule", objAarray_ECB[0].CCYRound_To.Trim(), System.Data.DbType.String);
                    objParams[11] = objDB.GetINParameter("@Cash_Rounding_Rule", objAarray_ECB[0].Cash_Rounding_Rule.Trim(), System.Data.DbType.String);
                    objParams[12] = objDB.GetINParameter("@Cash_Round_To", objAarray_ECB[0].Cash_Round_To.Trim(), System.Data.DbType.String);
                    objParams[13] = objDB.GetINParameter("@Cash_Basis_Rounding_Rule", objAarray_ECB[0].Cash_Basis_Rounding_Rule.Trim(), System.Data.DbType.String);
                    objParams[14] = objDB.GetINParameter("@Cash_Ccy_Rounding_Rule", objAarray_ECB[0].Cash_Ccy_Rounding_Rule.Trim(), System.Data.DbType.String);

                    // @Data_Id1, @Data_Id2 and @DataEntity_Id are bound from the same fields as
                    // the new values, so the currency pair and the entity act only as keys. The
                    // SET clause writes those same values back.
                    objParams[15] = objDB.GetINParameter("@Data_Id1", objAarray_ECB[0].CCY1_Id.Trim(), System.Data.DbType.String);
                    objParams[16] = objDB.GetINParameter("@Data_Id2", objAarray_ECB[0].CCY2_Id.Trim(), System.Data.DbType.String);
                    objParams[17] = objDB.GetINParameter("@old_Rounding_Required", objAarray_ECB[0].Old_Rounding_Required.Trim(), System.Data.DbType.String);
                    objParams[18] = objDB.GetINParameter("@old_Basis_Id", objAarray_ECB[0].old_Basis_Id.Trim(), System.Data.DbType.String);
                    objParams[19] = objDB.GetINParameter("@DataEntity_Id", objAarray_ECB[0].Entity_id.Trim(), System.Data.DbType.String);
                    objParams[20] = objDB.GetINParameter("@DataFinOption", objAarray_ECB[0].FinOption.Trim(), System.Data.DbType.String);
                    objParams[21] = objDB.GetINParameter("@CalculateSplitInterestWihtSpecialLeapyearBasis", CalculateSplitInterestWihtSpecialLeapyearBasis, System.Data.DbType.Int32);
                    objParams[22] = objDB.GetINParameter("@Qry_Mode", "Yes", System.Data.DbType.String);

                    // Checks for a collision before updating. It looks for another row that has
                    // the new currency pair, entity, rounding flag and basis in the same financial
                    // year, and excludes the row being edited through NOT(old rounding and old
                    // basis). For example, changing basis "1" to "2" with rounding "Y" fails when
                    // a row with basis "2" and rounding "Y" already exists. Saving again with the
                    // rounding and basis unchanged never matches itself.
                    DataTable objDAR = objDB.GetDataTable("SELECT Entity_id From " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis with (Nolock) Where CCY1_Id = @CCY1_Id And CCY2_Id = @CCY2_Id and Rounding_Required=@Rounding_Required and Basis_Id=@Basis_Id and Entity_id=@Entity_id And Financial_Year=@DataFinOption And Not (Rounding_Required=@old_Rounding_Required and Basis_Id=@old_Basis_Id)", objParams);

                    // A collision returns false before any audit call or write.
                    if (objDAR.Rows.Count > 0)
                    {
                        boolvalue = false;
                    }
                    else
                    {
                        // The "UO" audit call records the old basis, old rounding flag and old
                        // split flag before the transaction starts. The update then runs, and a
                        // "UN" audit call with the new values must also succeed before the commit;
                        // otherwise the transaction is rolled back and false is returned.
                        if (Get_Audit_Trail_EntityCCyBasis("UO", objAarray_ECB[0].Entity_id, objAarray_ECB[0].CCY1_Id, objAarray_ECB[0].CCY2_Id, objAarray_ECB[0].old_Basis_Id, objAarray_ECB[0].Old_Rounding_Required, UserID, IP, objAarray_ECB[0].FinOption.Trim(), objAarray_ECB[0].CalculateSplitInterestWihtSpecialLeapyearBasisOld) == true)
                        {
                            objDB.BeginTransaction(OnErrorAction.RollBack);
                            if (objDB.ExecuteSQL(objSQL.ToString(), objParams))
                            {
                                if (Get_Audit_Trail_EntityCCyBasis("UN", objAarray_ECB[0].Entity_id, objAarray_ECB[0].CCY1_Id, objAarray_ECB[0].CCY2_Id, objAarray_ECB[0].Basis_Id, objAarray_ECB[0].Rounding_Required, UserID, IP, objAarray_ECB[0].FinOption.Trim(), objAarray_ECB[0].CalculateSplitInterestWihtSpecialLeapyearBasis) == true)
                                {
                                    objDB.CommitTransaction(OnErrorAction.RollBack, true);
                                    boolvalue = true;
                                }
                                else
                                {
                                    objDB.RollBackTransaction(true);
                                    boolvalue = false;
                                }
                            }
                            else
                            {

                                objDB.RollBackTransaction(true);
                                boolvalue = false;
                            }
                        }

                    }
                }
                // boolvalue stays false on every refusal path, including a pre-transaction audit
                // call that returns false.
                return boolvalue;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : Save_Row_ECB : " + ex.Message);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }
        /// <summary>
        /// Deletes every row described by the array inside one transaction and returns true only if
        /// each row's "D" audit call and delete succeed. The first failure rolls everything back
        /// and stops the loop. An empty array runs no iteration, opens no transaction and returns
        /// false.
        /// </summary>
        internal bool Delete_Row_ECB(string UserID, string IP, ECB[] objAarray_ECB)
        {
            IFINIQDBAccess objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            bool boolvalue = false;
            IDbDataParameter[] objParams = null;
            StringBuilder objSQL = new StringBuilder();
            int i = 0;
            try
            {
                for (i = 0; i <= objAarray_ECB.Length - 1; i++)
                {
                    // The "D" audit call for each row runs before that row's delete statement.
                    if (Get_Audit_Trail_EntityCCyBasis("D", objAarray_ECB[i].Entity_id, objAarray_ECB[i].CCY1_Id, objAarray_ECB[0].CCY2_Id, objAarray_ECB[i].Basis_Id, objAarray_ECB[i].Rounding_Required, UserID, IP, objAarray_ECB[0].FinOption.Trim(), objAarray_ECB[0].CalculateSplitInterestWihtSpecialLeapyearBasis) == true)
                    {
                        objSQL.Length = 0;
                        // The builder is emptied and refilled on each iteration, so each
                        // ExecuteSQL call sends a single DELETE.
                        objSQL.Append("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..EntityCCyBasis Where CCY1_Id=@Data_Id1 And CCY2_Id=@Data_Id2 And Rounding_Required=@Rounding_Required And Basis_Id=@Basis_Id And Entity_Id=@Entity_Id And Financial_Year=@FinOption;");
                        // Begins the single transaction on the first iteration only. Later
                        // iterations run inside it, and the commit after the loop closes it.
                        if (i == 0) objDB.BeginTransaction(OnErrorAction.RollBack);
                        objParams = new IDbDataParameter[6];
                        objParams[0] = objDB.GetINParameter("@Data_Id1", objAarray_ECB[i].CCY1_Id.Trim(), System.Data.DbType.String);
                        objParams[1] = objDB.GetINParameter("@Data_Id2", objAarray_ECB[i].CCY2_Id.Trim(), System.Data.DbType.String);
                        objParams[2] = objDB.GetINParameter("@Rounding_Required", objAarray_ECB[i].Rounding_Required.Trim(), System.Data.DbType.String);
                        objParams[3] = objDB.GetINParameter("@Basis_Id", objAarray_ECB[i].Basis_Id.Trim(), System.Data.DbType.String);
                        objParams[4] = objDB.GetINParameter("@Entity_Id", objAarray_ECB[i].Entity_id.Trim(), System.Data.DbType.String);
                        // The financial year always comes from element 0, so every row in one call
                        // is deleted within that element's financial year.
                        objParams[5] = objDB.GetINParameter("@FinOption", objAarray_ECB[0].FinOption.Trim(), System.Data.DbType.String);

                        if (objDB.ExecuteSQL(objSQL.ToString(), objParams))
                        {
                            boolvalue = true;
                        }
                        else
                        {
                            // The rollback undoes every row already deleted in this call, and
                            // break skips the commit below.
                            boolvalue = false;
                            objDB.RollBackTransaction(true);
                            break;
                        }
                    }
                    else
                    {
                        boolvalue = false;
                        objDB.RollBackTransaction(true);
                        break;
                    }
                }
                // The commit runs only when the last iteration left boolvalue true. Because any
                // failure rolls back and breaks out, reaching this point with true means every row
                // succeeded.
                if (boolvalue == true)
                {
                    objDB.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return boolvalue;
            }
            catch (Exception exp)
            {
                throw new Exception("Error while : Delete_Row_ECB : " + exp.Message);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Writes one audit entry by executing the pr_Basis_CCY_Audit procedure and returns the
        /// bool from ExecuteSQL. It passes the operation code ("I", "UO", "UN" or "D" in this
        /// class), the record's key values, the user, the IP address, the financial year and the
        /// split flag. Save_Row_ECB and Delete_Row_ECB treat false as a reason to abort; errors are
        /// wrapped with this method's name.
        /// </summary>
        internal bool Get_Audit_Trail_EntityCCyBasis(string I_strOperation, string strEntityid, string CCY_1, string CCY_2, string Basis, string Rounding, string User_ID, string IP_Address, string FinOption, int CalculateSplitInterestWihtSpecialLeapyearBasis)
        {
            // Insert into the audit log

            IDbDataParameter[] objIDataParameters = new IDbDataParameter[14];
            IFINIQDBAccess objDb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Text.StringBuilder objQuery = new System.Text.StringBuilder();

            try
            {
                // The ten parameter names in this command must match the parameters created below.
                objQuery.AppendLine("Execute pr_Basis_CCY_Audit @I_strOperation, @strEntityid, @CCY_1, @CCY_2, @Basis, @Rounding, @UserID, @IP_Address, @FinOption, @CalculateSplitInterestWihtSpecialLeapyearBasis");

                objIDataParameters = new IDbDataParameter[14];
                objIDataParameters[0] = objDb.GetINParameter("@I_strOperation", I_strOperation, DbType.String);
                objIDataParameters[1] = objDb.GetINParameter("@strEntityid", strEntityid, DbType.String);
                objIDataParameters[2] = objDb.GetINParameter("@CCY_1", CCY_1, DbType.String);
                objIDataParameters[3] = objDb.GetINParameter("@CCY_2", CCY_2, DbType.String);
                objIDataParameters[4] = objDb.GetINParameter("@Basis", Basis, DbType.String);
                objIDataParameters[5] = objDb.GetINParameter("@Rounding", Rounding, DbType.String);
                objIDataParameters[6] = objDb.GetINParameter("@UserID", User_ID, DbType.String);
                objIDataParameters[7] = objDb.GetINParameter("@IP_Address", IP_Address, DbType.String);
                objIDataParameters[8] = objDb.GetINParameter("@FinOption", FinOption, DbType.String);
                // The split flag is bound as Int32, the same type Save_Row_ECB uses when writing
                // it to the table.
                objIDataParameters[9] = objDb.GetINParameter("@CalculateSplitInterestWihtSpecialLeapyearBasis", CalculateSplitInterestWihtSpecialLeapyearBasis, DbType.Int32);

                // Returns whatever ExecuteSQL reports; callers treat false as a failed audit.
                return objDb.ExecuteSQL(objQuery.ToString(), objIDataParameters);
            }
            catch (Exception e)
            {
                throw new Exception("Error while : Get_Audit_Trail_EntityCCyBasis : " + e.Message);
            }
            finally
            {
                objDb = null;
                objQuery = null;
            }
        }
    }
}

/*
 * Reads and writes account type definitions (ACTypeDefinition rows) for one entity through
 * accessors obtained from PELRORIO_DB_FACTORY, optionally joined to the product category master.
 * Each method builds its SQL in a StringBuilder, qualifies table names with database names from
 * PELRORIO_DBN, binds values through GetINParameter and runs the statement on an accessor it
 * fetched itself, so nothing is shared between calls. Before changing a code, deactivating or
 * deleting a type, the save and delete paths look in the deals tables for rows that still use the
 * type's code and leave such types untouched. Failures are rethrown as a new Exception whose
 * message names the method and whose InnerException is the original.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.EntityAccountDef.DB_Provider
{
	/// <summary>
	/// Holds no fields; every value a method needs arrives through its parameters.
	/// </summary>
	internal class clsDB_EntityACDef
	{
		#region Constructor
		public clsDB_EntityACDef()
		{

		} 
		#endregion

		#region Entity Account Data
		/// <summary>
		/// Returns every ACTypeDefinition column for the entity, ordered by AC_Type_ID. When
		/// strConfig_EnableACCategoryInACCDEF is YES or Y, in any case and with surrounding spaces,
		/// the result also carries PCM_Id and PCM_Name of the matching category. A null
		/// configuration string throws NullReferenceException at the first check, and the catch
		/// wraps it.
		/// </summary>
		internal System.Data.DataTable Get_Entity_Account_Data(long lngEntityID, string strConfig_EnableACCategoryInACCDEF, string strConfig_SaveAccountCategoryCodeFromACCDEF)
		{
            System.Text.StringBuilder SQL = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objMasterData = null;
            System.Data.IDbDataParameter[] objParams = new System.Data.IDbDataParameter[1];


            PelroRio.SVCLib.Core.DB.IFINIQDBAccess odbMasterData = null;

            try
            {
                objMasterData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                // The entity id is bound as a string-typed parameter, as in every method of this
                // class.
                objParams[0] = objMasterData.GetINParameter("@lngEntityID", lngEntityID.ToString(), System.Data.DbType.String);

                SQL.AppendLine(" SELECT ACD.* ");

                // The category columns are selected under the same test that adds the PCM join
                // below. The two tests must stay identical, or the query would name PCM without
                // joining it.
                if (strConfig_EnableACCategoryInACCDEF.ToUpper().Trim() == "YES" || strConfig_EnableACCategoryInACCDEF.ToUpper().Trim() == "Y")
                {                                   
                    SQL.AppendLine(", PCM.PCM_Id, PCM.PCM_Name ");                  
                }

                SQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ACD " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());

                if (strConfig_EnableACCategoryInACCDEF.ToUpper().Trim() == "YES" || strConfig_EnableACCategoryInACCDEF.ToUpper().Trim() == "Y")
                {                  
                    // A LEFT OUTER JOIN keeps account types whose category is empty or has no
                    // match. For those rows PCM_Id and PCM_Name come back as DBNull.
                    SQL.AppendLine(" LEFT OUTER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Master PCM ");

                    SQL.AppendLine(" ON ");

                    // Unlike the enable flag, this flag is compared exactly: only "Y" joins on the
                    // category id. "YES", "y" or null fall through and join on the category name.
                    if (strConfig_SaveAccountCategoryCodeFromACCDEF == "Y")
                    {
                        SQL.AppendLine(" ACD.AC_Category = PCM.PCM_Id ");
                    }
                    else
                    {
                        SQL.AppendLine(" ACD.AC_Category = PCM.PCM_Name ");
                    }

                    // Matching on the entity as well stops categories of other entities with the
                    // same id or name from joining.
                    SQL.AppendLine(" AND ACD.Entity_Id = PCM.PCM_Entity_Id ");
                }

                SQL.AppendLine(" WHERE ACD.Entity_ID = @lngEntityID ");

                SQL.AppendLine(" ORDER BY ACD.AC_Type_ID ");

                // objMasterData is used only to create the parameter. The query runs on this
                // second accessor for the same database, which is still null here, so a new one is
                // fetched.
                if (odbMasterData == null)
                {
                    odbMasterData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }

                return odbMasterData.GetDataTable(SQL.ToString(), objParams);

            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Get_Entity_Account_Data(): " + ex.Message, ex);
            }
	        finally
	        {
                odbMasterData = null;
                SQL=null;                
	        }

			
		} 
		#endregion

		#region

		/// <summary>
		/// Lists the active categories (PCM_Active_YN = 'Y') of one entity as PCM_Id and PCM_Name,
		/// sorted by name, from the common database. These are the rows the category join in
		/// Get_Entity_Account_Data matches against.
		/// </summary>
		internal System.Data.DataTable Get_AC_Category(long lngEntityID)
		{
            System.Text.StringBuilder odsSettlementEGEntityRelationship = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objMasterData = null;
            System.Data.IDbDataParameter[] objParams = new System.Data.IDbDataParameter[1];


            try
            {
                if (objMasterData == null)
                {
                    objMasterData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                odsSettlementEGEntityRelationship = new System.Text.StringBuilder();

                odsSettlementEGEntityRelationship.AppendLine("SELECT PCM_Id, PCM_Name FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Master PCM ");
                odsSettlementEGEntityRelationship.AppendLine("" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " WHERE PCM.PCM_Active_YN = 'Y' AND PCM.PCM_Entity_Id = @lngEntityID  ORDER BY PCM_Name");

                objParams[0] = objMasterData.GetINParameter("@lngEntityID", lngEntityID.ToString(), System.Data.DbType.String);

                return objMasterData.GetDataTable(odsSettlementEGEntityRelationship.ToString(), objParams);

            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Get_AC_Category(): " + ex.Message, ex);
            }
	        finally
	        {
                odsSettlementEGEntityRelationship=null;
                objMasterData = null;
               
	        }
		}

		#endregion

		#region Check For Duplicate Entity AcType
		/// <summary>
		/// Returns true when another row of the same entity already uses strAC_Type_Code. The row
		/// whose AC_Type_Id equals ACTypeID is excluded, so an edited row does not clash with
		/// itself. For example, if entity 5 holds code CASH at id 7, checking CASH with id 7 counts
		/// 0 and returns false. Checking it with an id no row has, as for a row not yet saved,
		/// counts 1 and returns true.
		/// </summary>
		internal bool Check_Duplicate_Entity_ACType(string strAC_Type_Code, int Entity_ID, int ACTypeID)
		{
            System.Text.StringBuilder SQL = null;
            int intResult = 0;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objMasterData = null;
            try
            {
                SQL = new System.Text.StringBuilder();

                intResult = 0;

                if (objMasterData == null)
                {
                    objMasterData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }



                // The accessor is opened on the common database, but the table name is qualified
                // with the definition database name, so the count reads ACTypeDefinition there.
                SQL.AppendLine(" SELECT Count(AC_Type_Id) FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Entity_Id = @Entity_ID AND AC_Type_Code = @strAC_Type_Code AND AC_Type_Id <> @ACTypeID ");

                System.Data.IDbDataParameter[] paramses = new System.Data.IDbDataParameter[3];

                paramses[0] = objMasterData.GetINParameter("@strAC_Type_Code", strAC_Type_Code, System.Data.DbType.String);
                paramses[1] = objMasterData.GetINParameter("@Entity_ID", Entity_ID.ToString(), System.Data.DbType.String);
                paramses[2] = objMasterData.GetINParameter("@ACTypeID", ACTypeID.ToString(), System.Data.DbType.String);

                // The scalar is converted to int, and any count above zero is reported as a
                // duplicate.
                intResult = Convert.ToInt32(objMasterData.ExecuteIntegerScalar(SQL.ToString(), paramses));

                if (intResult > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Check_Duplicate_Entity_ACType(): " + ex.Message, ex);
            }
	        finally
	        {
                SQL = null;               
                objMasterData = null;
                intResult = 0;
               
	        }

		
		} 
		#endregion

		#region Save Row Entity Account DEF
		/// <summary>
		/// Saves account type definitions in one of two modes. Insert writes a single new row built
		/// from the first array element only; Update walks every element and rewrites each row by
		/// its AC_Type_ID. Returns true when no exception occurs, including when some rows were
		/// skipped because deals still use their code. On failure it rolls back the open
		/// transaction and rethrows.
		/// </summary>
		internal bool Save_Row_EntityACDef(PelroRio.DataContracts.EntityMaster.AppMode I_AppMode, 
		    PelroRio.DataContracts.EntityMapping.FX.EntityAccount_Delete_Row_Entity_Account[] objArray_Entity_Account, string strUserID, 
		    PelroRio.DataContracts.EntityMapping.FX.EntityAccDef objAccDef)
		{
            // Sized in Update mode to one entry per input row. An entry holds the AC_Type_ID of a
            // row skipped by the deals check, and 0 otherwise.
            long[] udtAC_Type_ID;

            bool lngReturn = false;
            System.Text.StringBuilder SQL = null;
            int intCount = 0;
            bool blnIsIdentity = false;
            long intAC_Type_ID = 0;
            string strAC_Type_Code = null;

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objMasterData = null;
            // The insert binds its values by fixed slot. Slots 15 and 16 are filled only when the
            // category and visibility columns are enabled.
            System.Data.IDbDataParameter[] objParams = new System.Data.IDbDataParameter[21];

            string strconfig_Show_Thick_Thin_Client_Visibilty = "";
            bool blnStatus = false;
            System.Data.DataTable odtRefIntegrity = new System.Data.DataTable("odt_RefIntegrity");
            System.Data.DataTable odtCheckRecAvailable = new System.Data.DataTable("odt_CheckRecAvailable");
            string SJ_strAC_Category_name = "";

            udtAC_Type_ID = null;

            if (objMasterData == null)
            {
                objMasterData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            }

            try
            {
                // Both configuration strings come from objAccDef and decide which optional columns
                // the statements write.
                strconfig_Show_Thick_Thin_Client_Visibilty = objAccDef.strConfig_Show_Thick_Thin_Client_Visibilty;
                SJ_strAC_Category_name = objAccDef.strConfig_EnableACCategoryInACCDEF;
               
                if (I_AppMode == PelroRio.DataContracts.EntityMaster.AppMode.Insert)
                {
                    // When AC_Type_ID is an identity column, the database assigns it and the
                    // column is left out of the insert. Otherwise the next value comes from
                    // DB_Com_Methods.GetNextValue and is written into the SQL as a literal.
                    blnIsIdentity = objMasterData.IsIdentitySet("ACTypeDefinition", "AC_Type_ID");

                    // The transaction is begun before the statement is built, so GetNextValue
                    // below reads the next id through this accessor while the transaction is open.
                    objMasterData.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

                    SQL = new System.Text.StringBuilder();

                    SQL.AppendLine(" INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC()).Append(" (");

                    // This must match the check in the VALUES list below, so column and value
                    // counts line up.
                    if (!blnIsIdentity)
                    {
                        SQL.AppendLine("AC_Type_ID,");
                    }

                    SQL.AppendLine(" Entity_ID, AC_Type_Code, AC_Type_Desc, ");
                    SQL.AppendLine(" Our_Code, Our_SubCode, Export_Code, Visibility_Map, ");
                    SQL.AppendLine(" AC_No_BasedYN, Tenor_BasedYN, ");
                    SQL.AppendLine(" AC_No_RequiredYN, Tenor_RequiredYN, Early_Uplift_RequiredYN, Residual_RelatedYN, ActiveYN, ");
                    SQL.AppendLine(" Created_By, Created_At, Updated_By, Updated_At, Misc1,Misc2 ");

                    if (SJ_strAC_Category_name == "YES")
                    {                      
                        SQL.AppendLine(" , AC_Category");
                    }

                    if (strconfig_Show_Thick_Thin_Client_Visibilty == "YES")
                    {
                        SQL.AppendLine(" , Thick_Thin_Visibility");
                    }

                    SQL.AppendLine(" ) ");

                    SQL.AppendLine(" VALUES (");

                    if (!blnIsIdentity)
                    {
                        SQL.AppendLine("" + DB_Com_Methods.GetNextValue(objMasterData, "ACTypeDefinition", "AC_Type_ID") + ",");
                    }

                    SQL.AppendLine("@entity_id,@AC_Type_Code ,@AC_Type_Desc, ");
                    SQL.AppendLine("@Our_Code ,@Our_SubCode,@Export_Code ,@Visibility_Map, ");
                    SQL.AppendLine("@AC_No_BasedYN ,@Tenor_BasedYN , ");
                    SQL.AppendLine("@AC_No_RequiredYN ,@Tenor_RequiredYN ,@Early_Uplift_RequiredYN ,@Residual_RelatedYN ,@ActiveYN , ");
                    // Created_At and Updated_At both take the server time from getDate(), and
                    // strUserID fills both Created_By and Updated_By.
                    SQL.AppendLine("@strUserID ,getDate(),@strUserID,getDate(),@Misc1,@Misc2 ");

                    // Optional values are appended in the same order as the optional columns
                    // above: category first, then visibility.
                    if (SJ_strAC_Category_name.ToUpper().Trim() == "YES" || SJ_strAC_Category_name.ToUpper().Trim() == "Y")
                    {
                        SQL.AppendLine(", @AC_Category ");

                        objParams[15] = objMasterData.GetINParameter("@AC_Category", objArray_Entity_Account[0].ACCategory_Name, System.Data.DbType.String);
                    }

                    if (strconfig_Show_Thick_Thin_Client_Visibilty.ToUpper().Trim() == "YES" || strconfig_Show_Thick_Thin_Client_Visibilty.ToUpper().Trim() == "Y")
                    {
                        SQL.AppendLine(",@Thick_Thin_Visibility ");

                        objParams[16] = objMasterData.GetINParameter("@Thick_Thin_Visibility", objArray_Entity_Account[0].ThickThin_Visibility, System.Data.DbType.String);
                    }
                  
                    SQL.AppendLine(")");
                
                    objParams[0] = objMasterData.GetINParameter("@strUserID", strUserID, System.Data.DbType.String);
                    objParams[1] = objMasterData.GetINParameter("@entity_id", objArray_Entity_Account[0].Entity_Id.ToString(), System.Data.DbType.String);
                    objParams[2] = objMasterData.GetINParameter("@AC_Type_Code", objArray_Entity_Account[0].Ac_Type_Code, System.Data.DbType.String);
                    objParams[3] = objMasterData.GetINParameter("@AC_Type_Desc", objArray_Entity_Account[0].AC_Type_Desc, System.Data.DbType.String);
                    objParams[4] = objMasterData.GetINParameter("@Our_Code", objArray_Entity_Account[0].Our_Code, System.Data.DbType.String);
                    objParams[5] = objMasterData.GetINParameter("@Our_SubCode", objArray_Entity_Account[0].Our_SubCode, System.Data.DbType.String);
                    objParams[6] = objMasterData.GetINParameter("@Export_Code", objArray_Entity_Account[0].Export_Code, System.Data.DbType.String);
                    objParams[7] = objMasterData.GetINParameter("@Visibility_Map", objArray_Entity_Account[0].Visibility_Map, System.Data.DbType.String);
                    objParams[8] = objMasterData.GetINParameter("@AC_No_BasedYN", objArray_Entity_Account[0].AC_NoBasedYN, System.Data.DbType.String);
                    objParams[9] = objMasterData.GetINParameter("@Tenor_BasedYN", objArray_Entity_Account[0].Tenor_BasedYN, System.Data.DbType.String);
                    objParams[10] = objMasterData.GetINParameter("@AC_No_RequiredYN", objArray_Entity_Account[0].AC_No_RequiredYN, System.Data.DbType.String);
                    objParams[11] = objMasterData.GetINParameter("@Tenor_RequiredYN", objArray_Entity_Account[0].Tenor_RequierdYN, System.Data.DbType.String);
                    objParams[12] = objMasterData.GetINParameter("@Early_Uplift_RequiredYN", objArray_Entity_Account[0].Early_Uplift_RequierdYN, System.Data.DbType.String);
                    objParams[13] = objMasterData.GetINParameter("@Residual_RelatedYN", objArray_Entity_Account[0].Residual_RelatedYN, System.Data.DbType.String);
                    objParams[14] = objMasterData.GetINParameter("@ActiveYN", objArray_Entity_Account[0].ActiveYN, System.Data.DbType.String);
                    objParams[17] = objMasterData.GetINParameter("@AC_Type_ID", objArray_Entity_Account[0].AC_Type_ID.ToString(), System.Data.DbType.String);
                    objParams[18] = objMasterData.GetINParameter("@Updated_By", strUserID, System.Data.DbType.String);
                    objParams[19] = objMasterData.GetINParameter("@Misc1", objArray_Entity_Account[0].Misc1, System.Data.DbType.String);
                    objParams[20] = objMasterData.GetINParameter("@Misc2", objArray_Entity_Account[0].Misc2, System.Data.DbType.String);
                   
                    if (objMasterData.ExecuteSQL(SQL.ToString(), objParams))
                    {
                        objMasterData.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                    }
                    else
                    {

                        objMasterData.RollBackTransaction(true);
                    }


                    objMasterData.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                }
                else if (I_AppMode == PelroRio.DataContracts.EntityMaster.AppMode.Update)
                {
                    // Array.Resize on a null array allocates a new one, so udtAC_Type_ID gets one
                    // zeroed slot per input row.
                    Array.Resize(ref udtAC_Type_ID, objArray_Entity_Account.Length);
                                      
                    for (intCount = 0; intCount <= (objArray_Entity_Account.Length - 1); intCount++)
                    {
                        intAC_Type_ID = 0;

                        intAC_Type_ID = objArray_Entity_Account[intCount].AC_Type_ID;

                        SQL = new System.Text.StringBuilder();

                        SQL.AppendLine("SELECT AC_Type_Code FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                        // AC_Type_ID is a long, so it is concatenated into the SQL text here
                        // rather than bound as a parameter.
                        SQL.AppendLine(" WHERE AC_Type_ID =" + objArray_Entity_Account[intCount].AC_Type_ID.ToString() + "");

                        strAC_Type_Code = ((object)objMasterData.ExecuteScalar(SQL.ToString(),"")).ToString();

                        // Each row starts out as updatable; only a deals check that finds rows
                        // clears blnStatus.
                        blnStatus = true;
                        udtAC_Type_ID[intCount] = 0;

                        // The deals check runs only when the code changes or the row is being set
                        // inactive. The non-short-circuit | evaluates both sides but gives the
                        // same result as ||. For example, renaming CASH to CSH, or keeping CASH
                        // with ActiveYN "N", triggers the check; keeping CASH active skips it. The
                        // "N" comparison is case-sensitive.
                        if (objArray_Entity_Account[intCount].Ac_Type_Code != strAC_Type_Code | objArray_Entity_Account[intCount].ActiveYN == "N")
                        {
                            SQL = new System.Text.StringBuilder();

                            // Looks for deals of this entity (DealsMisc.Profit_Centre) whose
                            // DealsAccounts.External_AC_Type equals the code currently stored for
                            // this AC_Type_ID. Any such row blocks the change, so existing deals
                            // keep pointing at a code that still exists and is active.
                            SQL.AppendLine("SELECT DA.* FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA ");
                            SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " , " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc DM ");
                            SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " , " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ACD ");
                            SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + "WHERE DA.Deal_No = DM.OptionID AND DM.Profit_Centre = @entity_id  ");
                            SQL.AppendLine(" AND DA.External_AC_Type = ACD.AC_Type_Code  AND ACD.AC_Type_ID = @AC_Type_ID ");

                            System.Data.IDbDataParameter[] objParams1 = new System.Data.IDbDataParameter[2];

                            objParams1[0] = objMasterData.GetINParameter("@entity_id", objArray_Entity_Account[intCount].Entity_Id.ToString(), System.Data.DbType.String);
                            objParams1[1] = objMasterData.GetINParameter("@AC_Type_ID", objArray_Entity_Account[intCount].AC_Type_ID.ToString(), System.Data.DbType.String);

                            odtRefIntegrity = objMasterData.GetDataTable(SQL.ToString(), objParams1);

                            // A blocked row is not updated, and its id is kept in udtAC_Type_ID.
                            if (odtRefIntegrity.Rows.Count > 0)
                            {
                                blnStatus = false;
                                udtAC_Type_ID[intCount] = intAC_Type_ID; // Ref integity Error
                            }
                            else
                            {
                                blnStatus = true;
                                udtAC_Type_ID[intCount] = 0; // No Ref Inetgrity Error
                            }
                        }

                        // Each row gets its own transaction, committed before the next row is
                        // read. Rows updated earlier therefore stay saved if a later row throws,
                        // and the catch rolls back only the current transaction.
                        if (blnStatus)
                        {
                            SQL = new System.Text.StringBuilder();

                            objMasterData.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

                            // Parameters use fixed slots. Slot 11 stays empty when categories are
                            // disabled, while slot 12 is set in both branches because
                            // Thick_Thin_Visibility is always written.
                            System.Data.IDbDataParameter[] objParams1 = new System.Data.IDbDataParameter[19];


                            SQL.AppendLine(" UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());

                            SQL.AppendLine(" SET AC_Type_Code = @AC_Type_Code , AC_Type_Desc = @AC_Type_Desc , Our_Code = @Our_Code , Our_SubCode = @Our_SubCode , ");
                            SQL.AppendLine(" Export_Code = @Export_Code , AC_No_BasedYN = @AC_No_BasedYN ,Tenor_BasedYN = @Tenor_BasedYN , Visibility_Map = @Visibility_Map , ");
                            SQL.AppendLine(" AC_No_RequiredYN = @AC_No_RequiredYN , Tenor_RequiredYN = @Tenor_RequiredYN , Early_Uplift_RequiredYN = @Early_Uplift_RequiredYN , ");
                            SQL.AppendLine(" Residual_RelatedYN =@Residual_RelatedYN , ActiveYN = @ActiveYN , Updated_By = @Updated_By , Updated_At = getDate(),Misc1 = @Misc1 ");
                           
                            // The category column is written only under the same YES/Y test,
                            // case-insensitive and trimmed, that the read query uses.
                            if (objAccDef.strConfig_EnableACCategoryInACCDEF.ToUpper().Trim() == "YES" || objAccDef.strConfig_EnableACCategoryInACCDEF.ToUpper().Trim() == "Y")
                            {
                                SQL.AppendLine(", AC_Category = @AC_Category  ");

                                objParams1[11] = objMasterData.GetINParameter("@AC_Category", objArray_Entity_Account[intCount].ACCategory_Name, System.Data.DbType.String);
                            }

                            if (objAccDef.strConfig_Show_Thick_Thin_Client_Visibilty.ToUpper().Trim() == "YES" || objAccDef.strConfig_Show_Thick_Thin_Client_Visibilty.ToUpper().Trim() == "Y")
                            {                              
                                SQL.AppendLine(", Thick_Thin_Visibility = @Thick_Thin_Visibility ");

                                objParams1[12] = objMasterData.GetINParameter("@Thick_Thin_Visibility", objArray_Entity_Account[intCount].ThickThin_Visibility, System.Data.DbType.String);
                            }
                            else
                            {                                
                                // With visibility disabled, the column is cleared to an empty
                                // string rather than left as stored.
                                SQL.AppendLine(", Thick_Thin_Visibility = @Thick_Thin_Visibility ");

                                objParams1[12] = objMasterData.GetINParameter("@Thick_Thin_Visibility", "", System.Data.DbType.String);
                            }

                            SQL.AppendLine(" ,Misc2 = @Misc2 ");

                            SQL.AppendLine(" WHERE AC_Type_ID = @AC_Type_ID ");
                           
                            objParams1[0] = objMasterData.GetINParameter("@AC_Type_Code", objArray_Entity_Account[intCount].Ac_Type_Code, System.Data.DbType.String);
                            objParams1[1] = objMasterData.GetINParameter("@Our_SubCode", objArray_Entity_Account[intCount].Our_SubCode, System.Data.DbType.String);
                            objParams1[2] = objMasterData.GetINParameter("@Export_Code", objArray_Entity_Account[intCount].Export_Code, System.Data.DbType.String);
                            objParams1[3] = objMasterData.GetINParameter("@AC_No_BasedYN", objArray_Entity_Account[intCount].AC_NoBasedYN, System.Data.DbType.String);
                            objParams1[4] = objMasterData.GetINParameter("@Tenor_BasedYN", objArray_Entity_Account[intCount].Tenor_BasedYN, System.Data.DbType.String);
                            objParams1[5] = objMasterData.GetINParameter("@Early_Uplift_RequiredYN", objArray_Entity_Account[intCount].Early_Uplift_RequierdYN, System.Data.DbType.String);
                            objParams1[6] = objMasterData.GetINParameter("@Residual_RelatedYN", objArray_Entity_Account[intCount].Residual_RelatedYN, System.Data.DbType.String);
                            objParams1[7] = objMasterData.GetINParameter("@ActiveYN", objArray_Entity_Account[intCount].ActiveYN, System.Data.DbType.String);
                            objParams1[8] = objMasterData.GetINParameter("@Updated_By", strUserID, System.Data.DbType.String);
                            objParams1[9] = objMasterData.GetINParameter("@Misc1", objArray_Entity_Account[intCount].Misc1, System.Data.DbType.String);
                            objParams1[10] = objMasterData.GetINParameter("@AC_Type_ID", objArray_Entity_Account[intCount].AC_Type_ID.ToString(), System.Data.DbType.String);
                            objParams1[13] = objMasterData.GetINParameter("@AC_Type_Desc", objArray_Entity_Account[intCount].AC_Type_Desc, System.Data.DbType.String);
                            objParams1[14] = objMasterData.GetINParameter("@Our_Code", objArray_Entity_Account[intCount].Our_Code, System.Data.DbType.String);
                            objParams1[15] = objMasterData.GetINParameter("@Visibility_Map", objArray_Entity_Account[intCount].Visibility_Map, System.Data.DbType.String);
                            objParams1[16] = objMasterData.GetINParameter("@AC_No_RequiredYN", objArray_Entity_Account[intCount].AC_No_RequiredYN, System.Data.DbType.String);
                            objParams1[17] = objMasterData.GetINParameter("@Misc2", objArray_Entity_Account[intCount].Misc2, System.Data.DbType.String);
                            objParams1[18] = objMasterData.GetINParameter("@Tenor_RequiredYN", objArray_Entity_Account[intCount].Tenor_RequierdYN, System.Data.DbType.String);
                                 
                            objMasterData.ExecuteSQL(SQL.ToString(), objParams1);

                            objMasterData.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                        }
                    }
                }

                // Reached after either mode finishes. An AppMode other than Insert or Update
                // writes nothing and also returns true.
                lngReturn = true;
                return lngReturn;
            }
            catch (Exception ex)
            {
                // Rolls back whatever transaction is open on this accessor before the error is
                // wrapped.
                objMasterData.RollBackTransaction(true);

                lngReturn = false;
                throw new Exception("Exception During Save_Row_EntityACDef() : " + ex.Message, ex);
            }
	        finally
	        {
                objMasterData = null;
                SQL=null;
                intCount=0;            
                odtCheckRecAvailable = null;
                odtRefIntegrity = null;
                      
	        }

        } 
		#endregion

        #region Delete Row Entity Account
        /// <summary>
        /// Deletes each listed account type that no deal uses and returns an array of the same
        /// length. An entry is 0 where the row was deleted, and its AC_Type_ID where deals still
        /// reference it. For example, ids 12 and 15 with only 15 in use return [0, 15]. Each
        /// deletion runs in its own transaction, so earlier deletions stay if a later row fails.
        /// </summary>
        internal long[] Delete_Row_Entity_Account(PelroRio.DataContracts.EntityMapping.FX.EntityAccount_Delete_Row_Entity_Account[] objArray_Entity_Account)
        {
            System.Text.StringBuilder SQL = null;

		    int intCount = 0;
            long intAC_Type_ID = 0;
            long[] return_AC_Type_ID = new long[objArray_Entity_Account.Length];

            bool blnStatus = false;

            System.Data.DataTable odtRefIntegrity = new System.Data.DataTable("odt_RefIntegrity");

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objMasterData = null;
            System.Data.IDbDataParameter[] objParams = new System.Data.IDbDataParameter[2];

            if (objMasterData == null)
            {
                // The accessor is opened on the deals database; the statements name each table
                // with its database prefix.
                objMasterData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
            }

	        try
	        {
                for (intCount = 0; intCount <= (objArray_Entity_Account.Length - 1); intCount++)
				{
                    // blnStatus is reset on each pass, so a blocked row does not affect the next
                    // one.
                    blnStatus = false;

                    intAC_Type_ID = objArray_Entity_Account[intCount].AC_Type_ID;

                    SQL = new System.Text.StringBuilder();

                    // This is the same reference check as in Save_Row_EntityACDef's Update branch:
                    // deals of the entity's profit centre whose external account type equals this
                    // id's code.
                    SQL.AppendLine("SELECT DA.* FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA ");
                    SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " , " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc DM ");
                    SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " , " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ACD ");
                    SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + "WHERE DA.Deal_No = DM.OptionID AND DM.Profit_Centre = @entity_id");
                    SQL.AppendLine(" AND DA.External_AC_Type = ACD.AC_Type_Code AND ACD.AC_Type_ID = @AC_Type_ID");

                    objParams[0] = objMasterData.GetINParameter("@entity_id", objArray_Entity_Account[intCount].Entity_Id.ToString(), System.Data.DbType.String);
                    objParams[1] = objMasterData.GetINParameter("@AC_Type_ID", objArray_Entity_Account[intCount].AC_Type_ID.ToString(), System.Data.DbType.String);

                    odtRefIntegrity = objMasterData.GetDataTable(SQL.ToString(), objParams);

                    if (odtRefIntegrity.Rows.Count > 0)
                    {
                        blnStatus = false;
                        return_AC_Type_ID[intCount] = intAC_Type_ID; // Ref integity Error
                    }
                    else
                    {
                        blnStatus = true;
                        return_AC_Type_ID[intCount] = 0; // No Ref Inetgrity Error
                    }

                    if (blnStatus)
                    {
                        SQL.AppendLine(" Delete FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC()).Append(" WHERE AC_Type_ID =@AC_Type_ID ");

                        objMasterData.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

                        objParams = new System.Data.IDbDataParameter[2];

                        objParams[0] = objMasterData.GetINParameter("@entity_id", objArray_Entity_Account[intCount].Entity_Id.ToString(), System.Data.DbType.String);
                        objParams[1] = objMasterData.GetINParameter("@AC_Type_ID", objArray_Entity_Account[intCount].AC_Type_ID.ToString(), System.Data.DbType.String);

                        objMasterData.ExecuteSQL(SQL.ToString(), objParams);

                        objMasterData.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                    }
                }

                return return_AC_Type_ID;
            }
            catch (Exception ex)
            {
                objMasterData.RollBackTransaction(true);

                throw new Exception("Exception During Delete_Row_Entity_Account(): " + ex.Message, ex);
            }
	        finally
	        {
                objMasterData=null;
                SQL = null;
		        intCount=0;
	            intAC_Type_ID = 0;

        
	        }
        } 
        #endregion
    }
}

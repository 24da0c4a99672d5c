/*
 * Reads and writes the meta-data setup tables: entity lists from Entity_Master, customer
 * definition master rows with their per-entity local rows, and account holder definition master
 * rows with their per-entity detail rows. Every method builds SQL text in a StringBuilder, binds
 * values through an accessor from PELRORIO_DB_FACTORY, and either returns a DataTable or reports
 * success as a bool, with counts passed back through the Column_Count, Record_Count and Entity_Id
 * objects the caller supplies. DB_Get_No_Of_Entity fills the shared strEntity_Criteria field,
 * which the SYSADM branch of DB_Get_Customer_Definition_Local_Data splices into its query, so that
 * call must come first on the same instance. Customer local writes run in a transaction on
 * objDBAccessor together with audit-log inserts that reuse that same accessor, while the account
 * holder detail writes run one statement with no transaction or audit row.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel;

using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.MetaDataSetup;


namespace PelroRio.Services.Static.MetaDataSetup
{
    namespace DB_Provider
    {

        /// <summary>
        /// Meta_Data_Setup is to Support Meta Data Setup Functionality provided to the User in PelroRio
        /// </summary>
        internal class Meta_Data_Setup
        {
            /// <summary>
            /// Shared statement builder reassigned by most methods. The two audit methods declare a
            /// local of the same name, so the insert or update text a caller has built here
            /// survives their calls and is still intact when the caller executes it afterwards.
            /// </summary>
            StringBuilder strSQL;
            /// <summary>
            /// Accessor shared by the entity, customer and master-screen methods, and read by both
            /// audit methods, which never obtain one themselves; the caller must set it before
            /// calling them. Most methods set it fresh and clear it when done, so it holds no
            /// connection between calls unless an exception path leaves it set.
            /// </summary>
            public IFINIQDBAccess objDBAccessor;
            /// <summary>
            /// Second accessor, used by the account holder detail methods on the common database.
            /// Those methods create it only when it is null, so a value left by an earlier call on
            /// the same instance is reused.
            /// </summary>
            public IFINIQDBAccess Obj_DBAccessor;
            /// <summary>
            /// Comma-separated entity ids with no trailing comma, for example "3,7,12", rebuilt by
            /// DB_Get_No_Of_Entity whenever it finds rows. DB_Get_Customer_Definition_Local_Data
            /// inserts this text directly into an IN list for SYSADM, so it must hold at least one
            /// id by then.
            /// </summary>
            public string strEntity_Criteria = "";
            //Common dtTable
            internal DataTable DB_Get_No_Of_Entity(string strEntityName, string strCSV_MappedEntities, Column_Count objcolcount, Entity_Id objentityid)
            {
                //Variable declaration.
                DataTable dtTable = new DataTable("I_recECData");
                // Lists entity ids and names from Entity_Master, ordered by name, skipping any
                // name that contains the three excluded substrings. SYSADM gets all remaining
                // entities; any other name gets only those whose id is in strCSV_MappedEntities.
                // When rows come back, the count goes into objcolcount, the id array into
                // objentityid, and strEntity_Criteria is rebuilt; when none come back those
                // outputs and the field keep whatever they held before. Any failure reaches the
                // caller as a plain System.Exception carrying only the original message.
                int intCounter = 0;
                string strEntityNames = "";
                string[] strEntity_Criteria_Details = new string[(strEntityNames.ToString()).Split().Length];

                try
                {
                    // Always opens a new accessor on the common database, replacing whatever the
                    // shared field held; the success path clears it again before returning.
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // The name is upper-cased and trimmed before the test, so " sysadm " selects
                    // this branch too. A null name throws inside the try and reaches the caller as
                    // the rethrown Exception.
                    if (strEntityName.ToUpper().Trim() == "SYSADM")
                    {
                        //To find out SYSADM Count.
                        strSQL = new StringBuilder();
                        // Each LIKE pattern has wildcards on both sides, so a name is dropped if
                        // the substring appears anywhere in it; whether upper-case names are
                        // matched depends on the database collation.
                        strSQL.AppendLine(" select ENTITY_ID,ENTITY_NAME from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
                        strSQL.AppendLine(" order by Entity_name");
                    }
                    else
                    {
                        //To find out Entities Count Except SYS,AUT and REG.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("select ENTITY_ID, ENTITY_NAME from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
                        // The whole CSV string is bound as one string parameter and each id is matched within it.
                        strSQL.AppendLine(" And ',' + REPLACE(@strCSV_MappedEntities, ' ', '') + ',' like '%,' + CONVERT(varchar(20), Entity_Id) + ',%' order by Entity_name");
                    }

                    IDbDataParameter[] inparams = new IDbDataParameter[1];
                    // Worked example for the non-SYSADM match: "3, 7,12" becomes ",3,7,12," after
                    // spaces are removed; id 7 builds "%,7,%" and matches, while id 1 builds
                    // "%,1,%" and does not, because the commas around each id stop it matching
                    // inside 12.
                    inparams[0] = objDBAccessor.GetINParameter("@strCSV_MappedEntities", strCSV_MappedEntities, System.Data.DbType.String);
                    
                    dtTable = objDBAccessor.GetDataTable(strSQL.ToString(), inparams);

                    if (dtTable.Rows.Count > 0)
                    {
                        // The count written back is the number of entity rows, which the caller
                        // reads as the number of entity columns.
                        objcolcount.intCOLUMN_COUNT = dtTable.Rows.Count;
                        // Reset before the loop so ids from an earlier call on this instance do
                        // not pile up in the field.
                        strEntity_Criteria = "";

                        // Each pass appends one id and one name, each followed by a comma; rows
                        // with ids 3, 7 and 12 give "3,7,12," at the end of the loop.
                        for (intCounter = 0; intCounter <= dtTable.Rows.Count - 1; intCounter++)
                        {
                            strEntity_Criteria = strEntity_Criteria + dtTable.Rows[intCounter]["Entity_Id"].ToString() + ",";
                            strEntityNames = strEntityNames + dtTable.Rows[intCounter]["Entity_Name"].ToString() + ",";
                        }
                        string[] strEntity_Criteria_Details1 = strEntityNames.Split(',');
                        // Splitting on the trailing comma leaves an empty last element: "3,7,12,"
                        // gives {"3","7","12",""}, so intEntity_Id always has one more element
                        // than there are rows.
                        objentityid.intEntity_Id = strEntity_Criteria.Split(',');
                        // Drops the last character, the trailing comma: "3,7,12," becomes
                        // "3,7,12". This only runs when at least one row was read, so the string
                        // is never empty here.
                        strEntity_Criteria = strEntity_Criteria.Trim().Substring(0, strEntity_Criteria.Length - 1);
                    }
                    // Cleared only on the success path; when the catch runs the field keeps the
                    // accessor.
                    objDBAccessor = null;
                    return dtTable;
                   
                }
                catch (Exception ex)
                {
                    // Only the message of the caught exception is carried into the new one; its
                    // type and inner exception are not kept.
                    throw new System.Exception(ex.Message);
                }

            }

            //Common dtTable
            internal DataTable DB_Get_Customer_Definition_Master_Data(string I_strCriteria, Record_Count objrecnt)
            {
                // Returns two columns from Customer_Definition_Master: Id, and FieldName built as
                // the database field name followed by the default label in parentheses, for
                // example "CUST_NAME ( Name )". ORDER BY 1 sorts by Id. objrecnt receives the row
                // count only when at least one row is found.
                DataTable dtTable = new DataTable("I_dtData");
                try
                {
                    // Always opens a new accessor on the customer database, overwriting the shared
                    // field.
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    strSQL = new StringBuilder();
                    IDbDataParameter[] inparams = new IDbDataParameter[1];
                    strSQL.AppendLine(" Select CDM.CDM_Id AS Id, CDM.CDM_DB_Field_Name  + ' ( ' + CDM.CDM_Default_Screen_Label  + ' )' As 'FieldName' ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master CDM ");

                    // With an empty criteria no WHERE clause is added and every master row is
                    // returned.
                    if (!string.IsNullOrEmpty(I_strCriteria))
                    {
                        strSQL.AppendLine(" Where upper(CDM.CDM_DB_Field_Name ) like @I_strCriteria  ");
                    }
                    strSQL.AppendLine(" ORDER BY 1 ");

                    // The criteria is upper-cased and wrapped in wildcards, so "nam" becomes
                    // "%NAM%" and matches any field name containing it. The parameter is built
                    // even without a WHERE clause, so a null criteria throws here; pass an empty
                    // string to list all rows.
                    inparams[0] = objDBAccessor.GetINParameter("@I_strCriteria", "%" + I_strCriteria.ToString().ToUpper() + "%", System.Data.DbType.String);

                    dtTable = objDBAccessor.GetDataTable(strSQL.ToString(), inparams);

                    // On an empty result intRecord_Count is not written, so it keeps whatever
                    // value the caller set.
                    if (dtTable.Rows.Count > 0)
                   {
                       objrecnt.intRecord_Count = dtTable.Rows.Count;
                   }

                   // Cleared on the success path only; the catch path leaves the accessor in the
                   // field.
                   objDBAccessor = null;
                   return dtTable;
                }
                catch (Exception ex)
                {
                    throw new System.Exception(ex.Message);
                }
            }

            //Common dtTable
            internal DataTable DB_Get_Customer_Definition_Local_Data(string strEntityName, string strCSV_MappedEntities, string I_strCriteria)
            {

                // Returns the per-entity values of each customer definition field, joining
                // Entity_Master to Customer_Definition_Local and then to
                // Customer_Definition_Master with left outer joins. Without a criteria, every
                // selected entity appears at least once, with null local columns when it has no
                // local row. A criteria filter sits in the WHERE clause on a master column, so
                // rows with no master match are then removed. Ordering by master id, master
                // description and entity name keeps all entity values of one field together.
                DataTable dtMeta_Data = new DataTable();
                DataTable dtDescription = new DataTable("I_dtData");
                try
                {
                    #region DataSelect

                    // Reuses whatever accessor the field already holds and opens one on the
                    // customer database only when it is null; the finally block clears it in every
                    // case.
                    if (objDBAccessor == null)
                    {
                        objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    }

                    strSQL = new StringBuilder();

                    if (strEntityName.ToUpper().Trim() == "SYSADM")
                    {
                        // The SYSADM result carries only the six value columns and no master id
                        // column, unlike the other branch below.
                        strSQL.AppendLine(" Select CDL.CDL_Screen_Label as Screen_Label,CONVERT(varchar(10),CDL.CDL_Field_Length_On_Screen) as Field_Length, ");
                        strSQL.AppendLine(" CDL_Format as Format,CDL_Bitmap as Bitmap,CDL_Misc5 as Misc5,CDL_Misc4 as Misc4 ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM ");
                        strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local CDL ON EM.entity_Id = CDL.CDL_Entity_Id ");
                        strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master CDM ON CDM.CDM_Id = CDL.CDL_CDM_Id ");
                        // The entity list comes from the shared strEntity_Criteria filled by
                        // DB_Get_No_Of_Entity. An empty field produces "in ()", which SQL Server
                        // rejects, so that method must have found rows on this instance before
                        // this call.
                        strSQL.AppendLine(" WHERE EM.Entity_Id in (" + strEntity_Criteria + ") ");
                        if (!string.IsNullOrEmpty(I_strCriteria))
                        {
                            strSQL.AppendLine(" And upper(CDM.CDM_DB_Field_Name) like @I_strCriteria ");
                        }
                        // Sorts first by master id, then by the same "field ( label )" text the
                        // master lookup returns, then by entity name.
                        strSQL.AppendLine(" Order By CDM.CDM_Id ,CDM.CDM_DB_Field_Name + ' ( ' + CDM.CDM_Default_Screen_Label  + ' )' , ");
                        strSQL.AppendLine(" EM.Entity_Name ");
                    }
                    else
                    {
                        // This branch also returns the master id, aliased CAM_ID, ahead of the six
                        // value columns; it is null for entities without a local row.
                        strSQL.AppendLine(" Select CDM.CDM_ID as CAM_ID ,CDL.CDL_Screen_Label as Screen_Label,CONVERT(varchar(10),CDL.CDL_Field_Length_On_Screen) as Field_Length ,CDL_Format as Format,CDL_Bitmap as Bitmap,CDL_Misc5 as Misc5,CDL_Misc4 as Misc4  ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM ");
                        strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local CDL ON EM.entity_Id = CDL.CDL_Entity_Id ");
                        strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master CDM ON CDM.CDM_Id = CDL.CDL_CDM_Id ");
                        // Same comma-wrapped match as in DB_Get_No_Of_Entity: ",3,7,12," LIKE
                        // "%,7,%" keeps entity 7 but not entity 1.
                        strSQL.AppendLine(" Where  ',' + REPLACE(@strCSV_MappedEntities, ' ', '') + ',' like '%,' + CONVERT(varchar(20), EM.Entity_Id) + ',%' ");
                        if (!string.IsNullOrEmpty(I_strCriteria))
                        {
                            strSQL.AppendLine("And upper(CDM.CDM_DB_Field_Name) like @I_strCriteria ");
                        }
                        strSQL.AppendLine(" Order By CDM.CDM_Id ,CDM.CDM_DB_Field_Name + ' ( ' + CDM.CDM_Default_Screen_Label  + ' )' , ");
                        strSQL.AppendLine(" EM.Entity_Name ");
                    }
                    
                    IDbDataParameter[] inparams = new IDbDataParameter[2];
                    inparams[0] = objDBAccessor.GetINParameter("@strCSV_MappedEntities", strCSV_MappedEntities, System.Data.DbType.String);
                    // Both parameters are bound on either branch. The criteria is trimmed as well
                    // as upper-cased, so " nam " becomes "%NAM%"; a null criteria throws here.
                    inparams[1] = objDBAccessor.GetINParameter("@I_strCriteria", "%" + I_strCriteria.ToUpper().Trim() + "%", System.Data.DbType.String);

                    return objDBAccessor.GetDataTable(strSQL.ToString(),inparams);

                    #endregion
                }
                catch (Exception ex)
                {
                    throw new System.Exception(ex.Message);
                }
                finally
                {
                    // Runs on success and on failure, so no accessor outlives this call.
                    objDBAccessor = null;
                }
            }

            //Common bool
            internal bool DB_Insert_Update(string I_Value, int I_CDM_Id, int I_Col, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
            {
                // Sets one column of the Customer_Definition_Local row for a master id and entity,
                // choosing the column by I_Col: 0 Bitmap, 1 Screen_Label, 2
                // Field_Length_On_Screen, 3 Format, 4 Misc5, 5 Misc4. With no existing row it
                // inserts one holding only that column plus the two ids; otherwise it updates that
                // column alone. The write and its audit-log rows run in one transaction, and only
                // a commit that follows successful audit inserts leads to the success returns.
                DataTable dtTable = new DataTable();
                string strDetail = "";
                int Id = 0;
                IDbDataParameter[] param = new IDbDataParameter[2];
                bool blnTrans = false;
                try
                {

                    #region DataSelect
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    strSQL = new StringBuilder();
                    // Looks for an existing local row for this master id and entity; the ids are
                    // bound as strings.
                    strSQL.AppendLine(" Select CDL_CDM_Id as CDM_Id,CDL_Id as Id From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local with (NOLOCK) ");
                    strSQL.AppendLine(" Where CDL_CDM_Id =@I_CDM_Id And CDL_Entity_Id=@I_Entity_Id ");
                    param[0] = objDBAccessor.GetINParameter("@I_CDM_Id", I_CDM_Id.ToString(), System.Data.DbType.String);
                    param[1] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);

                    dtTable = objDBAccessor.GetDataTable(strSQL.ToString(), param);
                    #endregion

                    // No match means an insert; otherwise the first matching row's Id is the one
                    // updated and audited.
                    if (dtTable.Rows.Count == 0)
                    {
                        strDetail = "New";
                        #region New_InsertNew
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("Insert Into " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local ");
                        // When CDL_Id is not an identity column, its name opens the column list
                        // and a generated id is put in the value list further down. The same check
                        // is made again before the values are written, and both must give the same
                        // answer for columns and values to line up.
                        if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local", "CDL_Id"))
                        {
                            strSQL.AppendLine("( CDL_Id ,");
                        }
                        // Any I_Col outside 0 to 5 adds no column here and, in the matching switch
                        // below, no value, so the insert then carries only the master and entity
                        // ids.
                        switch (I_Col)
                        {
                            case 1:
                                strSQL.AppendLine("CDL_Screen_Label,"); ;
                                break;
                            case 2:
                                strSQL.AppendLine("CDL_Field_Length_On_Screen,");
                                break;
                            case 3:
                                strSQL.AppendLine("CDL_Format,");
                                break;
                            case 0:
                                strSQL.AppendLine("CDL_Bitmap,");
                                break;
                            case 4:
                                strSQL.AppendLine("CDL_Misc5,");
                                break;
                            case 5:
                                strSQL.AppendLine("CDL_Misc4,");
                                break;
                        }
                        strSQL.AppendLine("CDL_CDM_Id, CDL_Entity_Id ) Values (");
                        if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local", "CDL_Id"))
                        {
                            // The next id comes from DB_Com_Methods.GetNextValue, converted
                            // through its trimmed string form into an int, and is written into the
                            // statement as a literal. The same Id is later passed to the audit
                            // method so the log copies this row.
                            Id = Convert.ToInt32(DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local", "CDL_Id").ToString().Trim());
                            strSQL.AppendLine(Id.ToString() + ",");
                        }
                        // Every case emits the same placeholder; this switch only decides whether
                        // a value is written, so it must cover the same I_Col values as the column
                        // switch above.
                        switch (I_Col)
                        {
                            case 1:
                                strSQL.AppendLine("@I_Value,"); ;
                                break;
                            case 2:
                                strSQL.AppendLine("@I_Value,");
                                break;
                            case 3:
                                strSQL.AppendLine("@I_Value,");
                                break;
                            case 0:
                                strSQL.AppendLine("@I_Value,");
                                break;
                            case 4:
                                strSQL.AppendLine("@I_Value,");
                                break;
                            case 5:
                                strSQL.AppendLine("@I_Value,");
                                break;
                        }
                        strSQL.AppendLine("@I_CDM_Id, ");
                        strSQL.AppendLine("@I_Entity_Id )");
                        #endregion
                    }
                    else
                    {
                        // The existing row's Id identifies both the update target and the row the
                        // audit inserts copy.
                        Id = Convert.ToInt32(dtTable.Rows[0]["Id"]);
                        strDetail = "Update";
                        #region Update
                        strSQL = new StringBuilder();
                        // Only the one chosen column is set; the other local columns keep their
                        // stored values.
                        strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local With (ROWLOCK) Set  ");
                        switch (I_Col)
                        {
                            case 1:
                                // A value that is empty after trimming writes NULL rather than an
                                // empty string, so "   " clears the column. Otherwise the trimmed
                                // value is bound below, so "  abc " is stored as "abc". The same
                                // rule holds for each case below.
                                if (I_Value.Trim() == "")
                                {
                                    strSQL.AppendLine("CDL_Screen_label=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine("CDL_Screen_label=@I_Value ");
                                }
                                break;
                            case 2:
                                if (I_Value.Trim() == "")
                                {
                                    strSQL.AppendLine("CDL_Field_Length_On_Screen=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine("CDL_Field_Length_On_Screen=@I_Value ");
                                }
                                break;
                            case 3:
                                if (I_Value.Trim() == "")
                                {
                                    strSQL.AppendLine("CDL_Format=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine("CDL_Format=@I_Value ");
                                }
                                break;
                            case 0:
                                if (I_Value.Trim() == "")
                                {
                                    strSQL.AppendLine("CDL_Bitmap=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine("CDL_Bitmap=@I_Value ");
                                }

                                break;

                            case 4:
                                if (I_Value.Trim() == "")
                                {
                                    strSQL.AppendLine("CDL_Misc5=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine("CDL_Misc5=@I_Value ");
                                }
                                break;
                            case 5:
                                if (I_Value.Trim() == "")
                                {
                                    strSQL.AppendLine("CDL_Misc4=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine("CDL_Misc4=@I_Value ");
                                }
                                break;
                        }
                        // Id is the integer read from the lookup, written into the text as a
                        // number.
                        strSQL.AppendLine(" Where CDL_Id=" + Id);
                        #endregion
                    }

                    IDbDataParameter[] inparams = new IDbDataParameter[3];
                    // All three parameters are bound whichever statement was built; the value is
                    // trimmed here, and a null I_Value throws at this Trim.
                    inparams[0] = objDBAccessor.GetINParameter("@I_Value", I_Value.Trim(), System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@I_CDM_Id", I_CDM_Id.ToString(), System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);
                    // The lookup table is released before the transaction starts; only the SQL
                    // text and parameters are needed from here on.
                    dtTable.Dispose();
                    dtTable = null;

                    // Opens the transaction on objDBAccessor. The audit methods run their inserts
                    // through this same field, so their log rows commit or roll back together with
                    // the insert or update.
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                    if (strDetail == "New")
                    {
                        // The "I" audit row is written after the insert runs, and this path
                        // returns true only when both succeed.
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
                        {
                            blnTrans = Customer_Definition_Audit_Trail_SQL("I", Id.ToString(), CurrentHostIPAddress, UserID);
                            if (blnTrans == true)
                            {
                                objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                            }
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                        }
                        return blnTrans;
                    }
                    else if (strDetail == "Update")
                    {
                        // On the update path the "UO" audit row is written first, copying the row
                        // as it stands before the change. Then the update runs, then "UN" copies
                        // the changed row, and each failing step rolls back the whole transaction.
                        blnTrans = Customer_Definition_Audit_Trail_SQL("UO", Id.ToString(), CurrentHostIPAddress, UserID);
                        if (blnTrans == true)
                        {
                            #region ExecutingSQL

                            if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
                            {
                                blnTrans = Customer_Definition_Audit_Trail_SQL("UN", Id.ToString(), CurrentHostIPAddress, UserID);
                                if (blnTrans == true)
                                {
                                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    // This is the update path's only return after a commit.
                                    return blnTrans;
                                }
                                else
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                }
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                            }
                            #endregion
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                        }
                    }
                    return blnTrans;
                }
                catch (Exception ex)
                {
                    // Rolls back through the shared accessor, clears the field and rethrows the
                    // caught exception.
                    objDBAccessor.RollBackTransaction(true);
                    objDBAccessor = null;
                    throw ex;
                }
            }
            //Common bool
            internal bool Customer_Definition_Audit_Trail_SQL(string i_strOperation, string I_CDL_Id, string CurrentHostIPAddress, string UserID)
            {
                StringBuilder strSQL = new StringBuilder();
                string IUD_FLAG = "";
                string OLD_NEW_FLAG = "";
                IDbDataParameter[] inparams = new IDbDataParameter[5];

                try
                {
                    // The code is trimmed and upper-cased first, so "uo" or " UO " select the same
                    // flags.
                    switch (i_strOperation.Trim().ToUpper())
                    {
                        case "I":
                            IUD_FLAG = "I";
                            OLD_NEW_FLAG = "N";
                            break;
                        case "UO":
                            IUD_FLAG = "U";
                            OLD_NEW_FLAG = "O";
                            break;
                        case "D":
                            IUD_FLAG = "D";
                            OLD_NEW_FLAG = "O";
                            break;
                        case "UN":
                            IUD_FLAG = "U";
                            OLD_NEW_FLAG = "N";
                            break;
                    }
                    // The two branches differ only in how Sequence_Id is derived for this CDL id.
                    if (i_strOperation.Trim().ToUpper() == "UN")
                    {
                        strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (ROWLOCK)");
                        strSQL.AppendLine(" (Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                        strSQL.AppendLine(" SELECT");
                        // Audit_ID is computed inside the INSERT as MAX plus 1 across all log
                        // rows, read with NOLOCK; with the largest at 41, the new row gets 42.
                        strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK)) Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");
                        // For UN the current largest Sequence_Id for this CDL id is reused without
                        // adding 1, so the UO and UN rows of one update share a number; with
                        // earlier rows at 1 and 2, UO writes 3 and the following UN writes 3
                        // again.
                        strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK) Where CDL_Id=@I_CDL_Id )  , ");
                        strSQL.AppendLine(" @CurrentHostIPAddress ");
                        // The values are taken from the live row at the moment the statement runs.
                        // This is why callers log "I" after the insert, "UO" before the update and
                        // "UN" after it. If no row has that id, the SELECT gives nothing to
                        // insert.
                        strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local with (NOLOCK) Where CDL_Id=@I_CDL_Id ");
                    }
                    else
                    {
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (ROWLOCK)");
                        strSQL.AppendLine(" (Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                        strSQL.AppendLine(" SELECT");
                        strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK)) Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");
                        // Every code other than UN takes the next number for this CDL id: 1 when
                        // it has no log rows, otherwise the largest plus 1.
                        strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) + 1 END");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK) Where CDL_Id=@I_CDL_Id )  , ");
                        strSQL.AppendLine(" @CurrentHostIPAddress ");
                        strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local with (NOLOCK) Where CDL_Id=@I_CDL_Id ");
                    }
                    inparams[0] = objDBAccessor.GetINParameter("@strIUDFlag", IUD_FLAG, System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@strOldNewFlag", OLD_NEW_FLAG, System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@UserID", UserID, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@I_CDL_Id", I_CDL_Id, System.Data.DbType.String);
                    // The method returns what ExecuteSQL reports; callers use it to decide between
                    // commit and rollback.
                    return objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams);
                }
                catch (Exception ex)
                {
                    // Rethrows the caught exception to the caller, whose own catch then rolls
                    // back.
                    throw ex;
                }
            }

            //Common dtTable
            internal DataTable DB_Get_Account_Holder_Definition_MasterData(string I_strCriteria, Record_Count objrecnt)
            {
                //Local Varibale Declaration
                DataTable dtTable = new DataTable("I_dtData");

                // Returns Id and FieldName ("field ( label )") from
                // Account_Holder_Definition_Master on the common database, sorted by Id and read
                // with NOLOCK. An optional criteria filters field names as "%CRITERIA%". objrecnt
                // gets the row count only when rows are found.
                try
                {
                    // Reuses an accessor left in the field by an earlier call and opens one only
                    // when it is null.
                    if (Obj_DBAccessor == null)
                    {
                        Obj_DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    StringBuilder strGetsql;
                    //Get IDbDataParameters
                    IDbDataParameter[] inparams = new IDbDataParameter[1];

                    strGetsql = new StringBuilder();
                    strGetsql.AppendLine("Select ADM.CAM_Id as Id, ADM.CAM_DB_Field_Name + ' ( ' + ADM.CAM_Default_Screen_Label  + ' )' As 'FieldName'  ");
                    strGetsql.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master ADM with (NOLOCK) ");
                    if (!string.IsNullOrEmpty(I_strCriteria))
                    {
                        strGetsql.AppendLine(" Where upper(ADM.CAM_DB_Field_Name) like @I_strCriteria ");
                    }
                    strGetsql.AppendLine(" ORDER BY 1 ");

                    // The parameter is built even when no WHERE clause was added, so a null
                    // criteria throws here, while an empty one lists every row.
                    inparams[0] = Obj_DBAccessor.GetINParameter("@I_strCriteria", "%" + I_strCriteria.ToString().ToUpper() + "%", System.Data.DbType.String);

                    dtTable = Obj_DBAccessor.GetDataTable(strGetsql.ToString(), inparams);

                    // Left unchanged on an empty result, so the caller's prior value remains.
                    if (dtTable.Rows.Count > 0)
                    {
                        objrecnt.intRecord_Count = dtTable.Rows.Count;
                    }
                    return dtTable;
                }
                catch (Exception ex)
                {
                    throw new System.Exception(ex.Message);
                }
                finally
                {
                    // Clears the field on success and on failure, so the next call opens a new
                    // accessor.
                    Obj_DBAccessor = null;
                }
            }

            //Common dtTable
            internal DataTable DB_Get_Account_Holder_Definition_Details(string strEntityName, string strCSV_MappedEntities, string I_strCriteria)
            {
                // Returns account holder detail values per entity, joining Entity_Master to
                // Account_Holder_Definition_Details and then to Account_Holder_Definition_Master
                // with left outer joins. Both branches take their entities from
                // strCSV_MappedEntities, and rows are ordered by master id, master description and
                // entity name.
                DataTable dtDescription = new DataTable("I_dtData");
                DataTable dtMeta_Data = new DataTable();
                try
                {
                    #region DataSelect
                    if (Obj_DBAccessor == null)
                    {
                        Obj_DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    StringBuilder strGetsql = new StringBuilder();
                    if (strEntityName.ToUpper().Trim() == "SYSADM")
                    {
                        // The SYSADM shape has five columns: no master id, no Misc5, and the Misc4
                        // column keeps its own name CAD_Misc4, so a caller reading both shapes
                        // must expect different column sets.
                        strGetsql.AppendLine(" Select ADL.CAD_Screen_Label as Screen_Label,CONVERT(varchar(10),ADL.CAD_Field_Length_On_Screen) as Field_Length,ADL.CAD_Format as Format ,ADL.CAD_Bitmap as Bitmap,ADL.CAD_Misc4  ");
                        strGetsql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM with (NOLOCK)");
                        strGetsql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details ADL ON EM.entity_Id = ADL.CAD_Entity_Id ");
                        strGetsql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master ADM ON ADM.CAM_Id = ADL.CAD_CAM_Id");
                        // Both branches match each id within the CSV string parameter. Unlike the
                        // customer query, SYSADM here does not use strEntity_Criteria.
                        strGetsql.AppendLine(" WHERE ',' + REPLACE(@strCSV_MappedEntities, ' ', '') + ',' like '%,' + CONVERT(varchar(20), EM.Entity_Id) + ',%' ");
                        if (!string.IsNullOrEmpty(I_strCriteria))
                        {
                            strGetsql.AppendLine("And upper(ADM.CAM_DB_Field_Name) like @I_strCriteria ");
                        }
                        strGetsql.AppendLine("Order By ADM.CAM_Id,ADM.CAM_DB_Field_Name + ' ( ' + ADM.CAM_Default_Screen_Label  + ' )' , ");
                        strGetsql.AppendLine("EM.Entity_Name ");
                    }
                    else
                    {
                        // The other shape has seven columns, starting with the details row's
                        // master id aliased CAM_ID, which is null for an entity with no details
                        // row.
                        strGetsql.AppendLine(" Select ADL.CAD_CAM_ID as CAM_ID, ADL.CAD_Screen_Label as Screen_Label ,CONVERT(varchar(10),ADL.CAD_Field_Length_On_Screen) as Field_Length , ");
                        strGetsql.AppendLine(" ADL.CAD_Format as Format ,ADL.CAD_Bitmap as Bitmap,ADL.CAD_Misc5 as Misc5,ADL.CAD_Misc4 as Misc4 ");
                        strGetsql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM with (NOLOCK) ");
                        strGetsql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details ADL ON EM.entity_Id = ADL.CAD_Entity_Id ");
                        strGetsql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master ADM ON ADM.CAM_Id = ADL.CAD_CAM_Id ");
                        strGetsql.AppendLine(" WHERE ',' + REPLACE(@strCSV_MappedEntities, ' ', '') + ',' like '%,' + CONVERT(varchar(20), EM.Entity_Id) + ',%' ");
                        if (!string.IsNullOrEmpty(I_strCriteria))
                        {
                            strGetsql.AppendLine(" And upper(ADM.CAM_DB_Field_Name) like @I_strCriteria ");
                        }
                        strGetsql.AppendLine(" Order By ADM.CAM_Id,ADM.CAM_DB_Field_Name + ' ( ' + ADM.CAM_Default_Screen_Label  + ' )' , ");
                        strGetsql.AppendLine(" EM.Entity_Name ");
                    }

                    IDbDataParameter[] inparams = new IDbDataParameter[2];
                    inparams[0] = Obj_DBAccessor.GetINParameter("@strCSV_MappedEntities", strCSV_MappedEntities, System.Data.DbType.String);
                    // Both parameters are bound for either branch; the criteria is trimmed and
                    // upper-cased, so " acc " becomes "%ACC%", and a null criteria throws here.
                    inparams[1] = Obj_DBAccessor.GetINParameter("@I_strCriteria", "%" + I_strCriteria.ToUpper().Trim() + "%", System.Data.DbType.String);
                    return Obj_DBAccessor.GetDataTable(strGetsql.ToString(), inparams);
                    #endregion
                }
                catch (Exception ex)
                {
                    throw new System.Exception(ex.Message);
                }
                finally
                {
                    // Clears the field after both success and failure.
                    Obj_DBAccessor = null;
                }
            }

            //Common bool
            internal bool DB_Insert_Update_Customer_Definition(string I_Value, int I_Int_masterid, int I_Col, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
            {
                // Sets one column of the Account_Holder_Definition_Details row for master id
                // I_Int_masterid and entity I_Entity_Id on the common database, using the same
                // I_Col mapping as DB_Insert_Update (0 Bitmap, 1 Screen_Label, 2
                // Field_Length_On_Screen, 3 Format, 4 Misc5, 5 Misc4). It inserts when no row
                // exists and updates otherwise, running one statement with no transaction and no
                // audit row. The result is what ExecuteSQL reports.
                DataTable dtTable = new DataTable();
                int intId = 0;
                StringBuilder strsql;
                //get the INparameters
                IDbDataParameter[] inparams_INSERTUPDATE = new IDbDataParameter[2];

                try
                {
                    // Created only when null and not cleared on the success path, so later calls
                    // on the same instance reuse this accessor.
                    if (Obj_DBAccessor == null)
                    {
                        Obj_DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    strsql = new StringBuilder();
                    strsql.AppendLine("Select CAD_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details with (NOLOCK)");
                    strsql.AppendLine(" WHERE CAD_CAM_ID=@I_Int_masterid  and CAD_Entity_Id=@I_Entity_Id ");
                    inparams_INSERTUPDATE[0] = Obj_DBAccessor.GetINParameter("@I_Int_masterid", I_Int_masterid.ToString(), System.Data.DbType.String);
                    inparams_INSERTUPDATE[1] = Obj_DBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);
                    // The lookup is read with NOLOCK and filtered by master id and entity, both
                    // bound as strings.
                    dtTable = Obj_DBAccessor.GetDataTable(strsql.ToString(), inparams_INSERTUPDATE);

                    if (dtTable.Rows.Count == 0)
                    {
                        strsql = new StringBuilder();
                        strsql.AppendLine("Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details with (ROWLOCK) ");
                        // When CAD_Id is not an identity column, it opens the column list and a
                        // generated id is written into the values below; the second check must
                        // agree with this one for the lists to line up.
                        if (!Obj_DBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details", "CAD_ID"))
                        {
                            strsql.AppendLine("( CAD_Id,");
                        }
                        // An I_Col outside 0 to 5 adds neither a column here nor a value in the
                        // matching switch below.
                        switch (I_Col)
                        {
                            case 1:
                                strsql.AppendLine("CAD_Screen_Label,"); ;
                                break;
                            case 2:
                                strsql.AppendLine("CAD_Field_Length_On_Screen,");
                                break;
                            case 3:
                                strsql.AppendLine("CAD_Format,");
                                break;
                            case 0:
                                strsql.AppendLine("CAD_Bitmap,");
                                break;

                            case 4:
                                strsql.AppendLine("CAD_Misc5,"); ;
                                break;
                            case 5:
                                strsql.AppendLine("CAD_Misc4,");
                                break;
                        }
                        strsql.AppendLine("CAD_CAM_Id, CAD_Entity_Id ) Values (");

                        if (!Obj_DBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details", "CAD_Id"))
                        {
                            // The generated id from DB_Com_Methods.GetNextValue is written into
                            // the statement as a literal.
                            intId = Convert.ToInt32(DB_Com_Methods.GetNextValue(Obj_DBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details", "CAD_Id"));
                            strsql.AppendLine(intId.ToString() + ",");
                        }
                        switch (I_Col)
                        {
                            case 1:
                                strsql.AppendLine("@I_Value ,"); ;
                                break;
                            case 2:
                                strsql.AppendLine("@I_Value ,");
                                break;
                            case 3:
                                strsql.AppendLine("@I_Value ,");
                                break;
                            case 0:
                                strsql.AppendLine("@I_Value ,");
                                break;
                            case 4:
                                strsql.AppendLine("@I_Value ,"); ;
                                break;
                            case 5:
                                strsql.AppendLine("@I_Value ,");
                                break;
                        }
                        strsql.AppendLine("@I_Int_masterid , ");
                        strsql.AppendLine("@I_Entity_Id ) ");
                    }
                    else
                    {
                        // DataTable column lookup by name falls back to a case-insensitive match,
                        // so "CAD_ID" finds the selected CAD_Id column.
                        intId = Convert.ToInt32(dtTable.Rows[0]["CAD_ID"]);
                        strsql = new StringBuilder();
                        strsql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details With (ROWLOCK) Set  ");
                        switch (I_Col)
                        {
                            case 1:
                                // A value that is empty after trimming writes NULL; otherwise the
                                // trimmed value is bound, so " 20 " is stored as "20". Each case
                                // below follows the same rule.
                                if (I_Value.Trim() == "")
                                {
                                    strsql.AppendLine("CAD_Screen_label=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine("CAD_Screen_label=@I_Value ");
                                }
                                break;
                            case 2:
                                if (I_Value.Trim() == "")
                                {
                                    strsql.AppendLine("CAD_Field_Length_On_Screen=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine("CAD_Field_Length_On_Screen=@I_Value ");
                                }
                                break;
                            case 3:
                                if (I_Value.Trim() == "")
                                {
                                    strsql.AppendLine("CAD_Format=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine("CAD_Format=@I_Value ");
                                }
                                break;
                            case 0:
                                if (I_Value.Trim() == "")
                                {
                                    strsql.AppendLine("CAD_Bitmap=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine("CAD_Bitmap=@I_Value ");
                                }
                                break;
                            case 4:
                                if (I_Value.Trim() == "")
                                {
                                    strsql.AppendLine("CAD_Misc5=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine("CAD_Misc5=@I_Value ");
                                }
                                break;
                            case 5:
                                if (I_Value.Trim() == "")
                                {
                                    strsql.AppendLine("CAD_Misc4=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine("CAD_Misc4=@I_Value ");
                                }
                                break;
                        }
                        strsql.AppendLine(" Where CAD_Id=" + intId);
                    }

                    IDbDataParameter[] inparams = new IDbDataParameter[3];
                    // Three parameters are bound for either statement; a null I_Value throws at
                    // this Trim.
                    inparams[0] = Obj_DBAccessor.GetINParameter("@I_Value", I_Value.Trim(), System.Data.DbType.String);
                    inparams[1] = Obj_DBAccessor.GetINParameter("@I_Int_masterid", I_Int_masterid.ToString(), System.Data.DbType.String);
                    inparams[2] = Obj_DBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);
                    dtTable.Dispose();
                    dtTable = null;

                    // The bool from ExecuteSQL is passed straight back to the caller.
                    if (Obj_DBAccessor.ExecuteSQL(strsql.ToString(), inparams))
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
                    // Clears the field after the rollback call, so the next call on this instance
                    // opens a new accessor.
                    Obj_DBAccessor.RollBackTransaction(true);
                    Obj_DBAccessor = null;
                    throw ex;
                }
            }


            #region Account_Holder_Definition_Master Screen methods
            /// <summary>
            /// to get Account ID
            /// </summary>

            int Get_AccountID()
            {
                // Gets the next CAM_Id for Account_Holder_Definition_Master from
                // DB_Com_Methods.GetNextValue. The value returned comes from a second call in both
                // branches: when the first call reports 0, the second call's result plus 1 is
                // returned, so 0 followed by 0 gives 1; otherwise the second call's result is
                // returned as is. Errors become a FaultException carrying the innermost
                // exception's message, and the finally block clears both shared fields.
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    if (DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master", "CAM_Id") == 0)
                    {
                        return (DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master", "CAM_Id") + 1);
                    }
                    return (DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master", "CAM_Id"));
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    strSQL = null;
                    objDBAccessor = null;
                }
            }
            /// <summary>
            /// to Insert master record
            /// </summary>
            internal bool Insert_Account_Holder_Definition_Master_Details(string Field_Name, string Default_Screen_Label, string Misc1, string Misc2, string Misc3, string Misc4, string Misc5)
            {
                IDbDataParameter[] inparams;
                try
                {
                    int ID = 0;
                    // Runs before the accessor below is opened because Get_AccountID clears
                    // objDBAccessor in its finally block; calling it afterwards would leave this
                    // method with a null accessor.
                    ID = Get_AccountID();
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    inparams = new IDbDataParameter[8];
                    inparams[0] = objDBAccessor.GetINParameter("@fieldName", Field_Name, System.Data.DbType.String);
                    // Null or empty optional values become empty strings, so their columns receive
                    // '' rather than NULL; Field_Name is passed as given.
                    inparams[1] = objDBAccessor.GetINParameter("@DefaultScreenLabel", string.IsNullOrEmpty(Default_Screen_Label) ? string.Empty : Default_Screen_Label, System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@Misc1", string.IsNullOrEmpty(Misc1) ? string.Empty : Misc1, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@Misc2", string.IsNullOrEmpty(Misc2) ? string.Empty : Misc2, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@Misc3", string.IsNullOrEmpty(Misc3) ? string.Empty : Misc3, System.Data.DbType.String);
                    inparams[5] = objDBAccessor.GetINParameter("@Misc4", string.IsNullOrEmpty(Misc4) ? string.Empty : Misc4, System.Data.DbType.String);
                    inparams[6] = objDBAccessor.GetINParameter("@Misc5", string.IsNullOrEmpty(Misc5) ? string.Empty : Misc5, System.Data.DbType.String);
                    inparams[7] = objDBAccessor.GetINParameter("@ACCountID", ID.ToString(), System.Data.DbType.String);
                    // The insert text is built only for a non-zero id, with that id bound as
                    // @ACCountID.
                    if (ID != 0)
                    {
                        strSQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master(CAM_Id,CAM_DB_Field_Name,");
                        strSQL.AppendLine("CAM_Default_Screen_Label,CAM_Misc1,CAM_Misc2,CAM_Misc3,CAM_Misc4,CAM_Misc5) Values(@ACCountID,@fieldName,@DefaultScreenLabel,");
                        strSQL.AppendLine("@Misc1,@Misc2,@Misc3,@Misc4,@Misc5)");
                    }
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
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
                    // Errors reach the service caller as a FaultException carrying the innermost
                    // exception's message.
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    // Clears the shared builder and accessor on every exit, so nothing carries
                    // into the next call.
                    objDBAccessor = null;
                    strSQL = null;
                    inparams = null;
                }
            }

            /// <summary>
            /// Overwrites all seven descriptive columns of the master row whose CAM_Id equals ID.
            /// Null or empty optional values are stored as empty strings, and the result is what
            /// ExecuteSQL reports. Errors become a FaultException with the innermost message.
            /// </summary>
            internal bool Update_Account_Holder_Definition_Master_Details(string Field_Name, string Default_Screen_Label, string Misc1, string Misc2, string Misc3, string Misc4, string Misc5, long ID)
            {
                IDbDataParameter[] inparams;
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    inparams = new IDbDataParameter[8];
                    inparams[0] = objDBAccessor.GetINParameter("@fieldName", Field_Name, System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@DefaultScreenLabel", string.IsNullOrEmpty(Default_Screen_Label) ? string.Empty : Default_Screen_Label, System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@Misc1", string.IsNullOrEmpty(Misc1) ? string.Empty : Misc1, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@Misc2", string.IsNullOrEmpty(Misc2) ? string.Empty : Misc2, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@Misc3", string.IsNullOrEmpty(Misc3) ? string.Empty : Misc3, System.Data.DbType.String);
                    inparams[5] = objDBAccessor.GetINParameter("@Misc4", string.IsNullOrEmpty(Misc4) ? string.Empty : Misc4, System.Data.DbType.String);
                    inparams[6] = objDBAccessor.GetINParameter("@Misc5", string.IsNullOrEmpty(Misc5) ? string.Empty : Misc5, System.Data.DbType.String);
                    inparams[7] = objDBAccessor.GetINParameter("@ID", ID.ToString(), System.Data.DbType.String);

                    // Every column is set on each call, so the caller must send the full record; a
                    // value left out becomes ''.
                    strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master set CAM_DB_Field_Name = @fieldName,");
                    strSQL.AppendLine("CAM_Default_Screen_Label=@DefaultScreenLabel,CAM_Misc1 = @Misc1,CAM_Misc2 = @Misc2,CAM_Misc3 = @Misc3,");
                    strSQL.AppendLine("CAM_Misc4 = @Misc4,CAM_Misc5 = @Misc5 where CAM_Id=@ID");
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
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
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    objDBAccessor = null;
                    strSQL = null;
                    inparams = null;
                }

            }

            /// <summary>
            /// to get Account holder definition details
            /// </summary>
            internal DataTable Get_Account_Holder_Definition_Master_Details()
            {
                // Returns every Account_Holder_Definition_Master row with all eight columns, read
                // with NOLOCK and in no stated order.
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL.AppendLine("Select CAM_Id,CAM_DB_Field_Name,CAM_Default_Screen_Label,CAM_Misc1,CAM_Misc2,CAM_Misc3,CAM_Misc4,CAM_Misc5 from ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Master with(NOLOCK)");
                    return objDBAccessor.GetDataTable(strSQL.ToString());
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    objDBAccessor = null;
                    strSQL = null;
                }
            }

            /// <summary>
            /// to delete master record
            /// </summary>
            internal bool Delete_Account_Holder_Definition_Master_Data(long IDs)
            {

                // Deletes the master row with CAM_Id equal to IDs; with a single bound value the
                // IN list acts as an equality test. This method has no finally block, so the
                // accessor stays in the field afterwards.
                IDbDataParameter[] inparams = null;
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    inparams = new IDbDataParameter[1];

                    inparams[0] = objDBAccessor.GetINParameter("@ID", IDs.ToString(), System.Data.DbType.String);
                    strSQL.AppendLine(" delete from " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder_Definition_Master where  CAM_Id in (@ID)");
                    return objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams);
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }
            #endregion

            #region  Customer_Definition_Master Screen methods

            /// <summary>
            /// Gets the next CDM_Id for Customer_Definition_Master on the customer database in the
            /// same way Get_AccountID does: the result comes from a second GetNextValue call, plus
            /// 1 when the first call reported 0. It clears both shared fields in its finally block.
            /// </summary>
            int Get_CustomerID()
            {
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    if (DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master", "CDM_Id") == 0)
                    {
                        return (DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master", "CDM_Id") + 1);
                    }
                    return (DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master", "CDM_Id"));
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    strSQL = null;
                    objDBAccessor = null;
                }
            }

            /// <summary>
            /// Returns every Customer_Definition_Master row with all eight columns, read with
            /// NOLOCK and in no stated order; errors become a FaultException with the innermost
            /// message.
            /// </summary>
            internal DataTable Get_Customer_Definition_Master_Details()
            {
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    strSQL.AppendLine("Select CDM_Id,CDM_DB_Field_Name ,CDM_Default_Screen_Label,CDM_Misc1,CDM_Misc2,CDM_Misc3 ,CDM_Misc4,CDM_Misc5  from ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + " ..Customer_Definition_Master with(NOLOCK)");
                    return objDBAccessor.GetDataTable(strSQL.ToString());
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    objDBAccessor = null;
                    strSQL = null;
                }

            }

            /// <summary>
            /// Adds a Customer_Definition_Master row under an id from Get_CustomerID, storing null
            /// or empty optional values as empty strings. The result is what ExecuteSQL reports.
            /// </summary>
            internal bool Insert_Customer_Master_Definition_Details(string Field_Name, string Default_Screen_Label, string Misc1, string Misc2, string Misc3, string Misc4, string Misc5)
            {
                IDbDataParameter[] inparams;
                int ID = 0;
                try
                {
                    // Runs before the accessor is opened below because Get_CustomerID clears
                    // objDBAccessor in its finally block.
                    ID = Get_CustomerID();
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    inparams = new IDbDataParameter[8];
                    inparams[0] = objDBAccessor.GetINParameter("@fieldName", Field_Name, System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@DefaultScreenLabel", string.IsNullOrEmpty(Default_Screen_Label) ? string.Empty : Default_Screen_Label, System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@Misc1", string.IsNullOrEmpty(Misc1) ? string.Empty : Misc1, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@Misc2", string.IsNullOrEmpty(Misc2) ? string.Empty : Misc2, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@Misc3", string.IsNullOrEmpty(Misc3) ? string.Empty : Misc3, System.Data.DbType.String);
                    inparams[5] = objDBAccessor.GetINParameter("@Misc4", string.IsNullOrEmpty(Misc4) ? string.Empty : Misc4, System.Data.DbType.String);
                    inparams[6] = objDBAccessor.GetINParameter("@Misc5", string.IsNullOrEmpty(Misc5) ? string.Empty : Misc5, System.Data.DbType.String);
                    inparams[7] = objDBAccessor.GetINParameter("@ID", ID.ToString(), System.Data.DbType.String);

                    // The insert text is built only for a non-zero id.
                    if (ID != 0)
                    {
                        strSQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master(CDM_Id,CDM_DB_Field_Name,");
                        strSQL.AppendLine("CDM_Default_Screen_Label,CDM_Misc1,cdm_Misc2,CDM_Misc3,CDM_Misc4,CDM_Misc5) Values(@ID,@fieldName,@DefaultScreenLabel,");
                        strSQL.AppendLine("@Misc1,@Misc2,@Misc3,@Misc4,@Misc5)");
                    }
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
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
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    strSQL = null;
                    objDBAccessor = null;
                    inparams = null;
                }
            }

            /// <summary>
            /// Overwrites all seven descriptive columns of the Customer_Definition_Master row whose
            /// CDM_Id equals ID; null or empty optional values become ''. Errors become a
            /// FaultException with the innermost message.
            /// </summary>
            internal bool Update_Customer_Master_Definition_Details(string Field_Name, string Default_Screen_Label, string Misc1, string Misc2, string Misc3, string Misc4, string Misc5, long ID)
            {
                IDbDataParameter[] inparams;
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    inparams = new IDbDataParameter[8];
                    inparams[0] = objDBAccessor.GetINParameter("@fieldName", Field_Name, System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@DefaultScreenLabel", string.IsNullOrEmpty(Default_Screen_Label) ? string.Empty : Default_Screen_Label, System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@Misc1", string.IsNullOrEmpty(Misc1) ? string.Empty : Misc1, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@Misc2", string.IsNullOrEmpty(Misc2) ? string.Empty : Misc2, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@Misc3", string.IsNullOrEmpty(Misc3) ? string.Empty : Misc3, System.Data.DbType.String);
                    inparams[5] = objDBAccessor.GetINParameter("@Misc4", string.IsNullOrEmpty(Misc4) ? string.Empty : Misc4, System.Data.DbType.String);
                    inparams[6] = objDBAccessor.GetINParameter("@Misc5", string.IsNullOrEmpty(Misc5) ? string.Empty : Misc5, System.Data.DbType.String);
                    inparams[7] = objDBAccessor.GetINParameter("@ID", ID.ToString(), System.Data.DbType.String);

                    strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Master set CDM_DB_Field_Name = @fieldName,");
                    strSQL.AppendLine("CDM_Default_Screen_Label=@DefaultScreenLabel,CDM_Misc1 = @Misc1,CDM_Misc2 = @Misc2,CDM_Misc3 = @Misc3,");
                    strSQL.AppendLine("CDM_Misc4 = @Misc4,CDM_Misc5 = @Misc5 where CDM_Id=@ID");
                    if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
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
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    objDBAccessor = null;
                    strSQL = null;
                    inparams = null;
                }
            }

            /// <summary>
            /// Deletes the Customer_Definition_Master row with CDM_Id equal to IDS; the accessor
            /// stays in the field afterwards because there is no finally block.
            /// </summary>
            internal bool Delete_Customer_Definition_Master_Data(long IDS)
            {

                IDbDataParameter[] inparams = null;
                try
                {
                    strSQL = new StringBuilder();
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    inparams = new IDbDataParameter[1];
                    inparams[0] = objDBAccessor.GetINParameter("@ID", IDS.ToString(), System.Data.DbType.String);
                    strSQL.AppendLine(" delete from " + PELRORIO_DBN.Instance().CustomerDbName + " ..Customer_Definition_Master where  CDM_Id in (@ID)");
                    return objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams);
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }

            #endregion

            //New
            internal bool DB_Insert_Update_New(Account_Details_Parameters[] oAccount_Details_Parameters, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
            {
                // Sets all six local columns of a Customer_Definition_Local row at once from the
                // first element of the array, inserting when no row exists for its master id and
                // the entity, updating otherwise. Later array elements are not read, and an empty
                // array throws at the first index. The write and its audit rows, written through
                // Customer_Definition_Audit_Trail_SQL_New, share one transaction as in
                // DB_Insert_Update.
                DataTable dtTable = new DataTable();
                string strDetail = "";
                int Id = 0;
                IDbDataParameter[] param = new IDbDataParameter[2];
                bool blnTrans = false;
                try
                {

                    #region DataSelect
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" Select CDL_CDM_Id as CDM_Id,CDL_Id as Id From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local with (NOLOCK) ");
                    strSQL.AppendLine(" Where CDL_CDM_Id =@I_CDM_Id And CDL_Entity_Id=@I_Entity_Id ");
                    // Only element 0 supplies the master id; the lookup is read with NOLOCK.
                    param[0] = objDBAccessor.GetINParameter("@I_CDM_Id", oAccount_Details_Parameters[0].I_CDM_Id.ToString(), System.Data.DbType.String);
                    param[1] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);

                    dtTable = objDBAccessor.GetDataTable(strSQL.ToString(), param);
                    #endregion
                    // Eight parameters are bound for either statement. Values are not trimmed
                    // here, unlike DB_Insert_Update, so " x " keeps its spaces; Misk4 and Misk5
                    // feed @CDL_Misc4 and @CDL_Misc5.
                    IDbDataParameter[] inparams = new IDbDataParameter[8];
                    inparams[0] = objDBAccessor.GetINParameter("@I_CDM_Id", oAccount_Details_Parameters[0].I_CDM_Id.ToString(), System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@CDL_Screen_Label", oAccount_Details_Parameters[0].CDL_Screen_Label, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@CDL_Field_Length_On_Screen", oAccount_Details_Parameters[0].CDL_Field_Length_On_Screen, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@CDL_Format", oAccount_Details_Parameters[0].CDL_Format, System.Data.DbType.String);
                    inparams[5] = objDBAccessor.GetINParameter("@CDL_Bitmap", oAccount_Details_Parameters[0].CDL_Bitmap, System.Data.DbType.String);
                    inparams[6] = objDBAccessor.GetINParameter("@CDL_Misc4", oAccount_Details_Parameters[0].Misk4, System.Data.DbType.String);
                    inparams[7] = objDBAccessor.GetINParameter("@CDL_Misc5", oAccount_Details_Parameters[0].Misk5, System.Data.DbType.String);

                    if (dtTable.Rows.Count == 0)
                    {
                        strDetail = "New";
                        #region New_InsertNew
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("Insert Into " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local ");
                        // When CDL_Id is not an identity column it opens the column list, and the
                        // same check before the values adds the generated id so both lists stay
                        // aligned.
                        if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local", "CDL_Id"))
                        {
                            strSQL.AppendLine("( CDL_Id ,");
                        }
                      
                        
                         // The column order, with Misc5 before Misc4, must match the placeholder
                         // order in the value list below.
                         strSQL.AppendLine("CDL_Screen_Label,"); 
                                strSQL.AppendLine("CDL_Field_Length_On_Screen,");
                                strSQL.AppendLine("CDL_Format,");
                                strSQL.AppendLine("CDL_Bitmap,");
                                strSQL.AppendLine("CDL_Misc5,");
                                strSQL.AppendLine("CDL_Misc4,");
                        
                        strSQL.AppendLine("CDL_CDM_Id, CDL_Entity_Id ) Values (");
                        if (!objDBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local", "CDL_Id"))
                        {
                            // The generated id is written as a literal and later passed to the
                            // audit method so the log copies this row.
                            Id = Convert.ToInt32(DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local", "CDL_Id").ToString().Trim());
                            strSQL.AppendLine(Id.ToString() + ",");
                        }
                        
                            // Insert values are written as given, with no blank-to-NULL
                            // conversion, so an empty string is stored as ''.
                            strSQL.AppendLine("@CDL_Screen_Label,"); 
                                strSQL.AppendLine("@CDL_Field_Length_On_Screen,");
                                strSQL.AppendLine("@CDL_Format,");
                                strSQL.AppendLine("@CDL_Bitmap,");
                                strSQL.AppendLine("@CDL_Misc5,");
                                strSQL.AppendLine("@CDL_Misc4,");
                           
                        strSQL.AppendLine("@I_CDM_Id, ");
                        strSQL.AppendLine("@I_Entity_Id )");
                        #endregion
                    }
                    else
                    {
                        // The existing row's Id is the update target and the row the audit inserts
                        // copy.
                        Id = Convert.ToInt32(dtTable.Rows[0]["Id"]);
                        strDetail = "Update";
                        #region Update
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local With (ROWLOCK) Set  ");
                        
                            // The first assignment has no leading comma and every later one has,
                            // so Screen_label must stay first in the SET list. A value that is
                            // blank after trimming writes NULL; a null property throws at Trim.
                            if (oAccount_Details_Parameters[0].CDL_Screen_Label.Trim() == "")
                            {
                                strSQL.AppendLine("CDL_Screen_label=NULL ");
                            }
                            else
                            {
                                strSQL.AppendLine("CDL_Screen_label=@CDL_Screen_Label ");
                            }
                              if (oAccount_Details_Parameters[0].CDL_Field_Length_On_Screen.Trim() == "")
                                {
                                    strSQL.AppendLine(",CDL_Field_Length_On_Screen=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine(",CDL_Field_Length_On_Screen=@CDL_Field_Length_On_Screen ");
                                }
                            if (oAccount_Details_Parameters[0].CDL_Format.Trim() == "")
                                {
                                    strSQL.AppendLine(",CDL_Format=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine(",CDL_Format=@CDL_Format ");
                                }
                                    if (oAccount_Details_Parameters[0].CDL_Bitmap.Trim() == "")
                                {
                                    strSQL.AppendLine(",CDL_Bitmap=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine(",CDL_Bitmap=@CDL_Bitmap ");
                                }

                         
                                    if (oAccount_Details_Parameters[0].Misk5.Trim() == "")
                                {
                                    strSQL.AppendLine(",CDL_Misc5=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine(",CDL_Misc5=@CDL_Misc5 ");
                                }
                                
                                    if (oAccount_Details_Parameters[0].Misk4.Trim() == "")
                                {
                                    strSQL.AppendLine(",CDL_Misc4=NULL ");
                                }
                                else
                                {
                                    strSQL.AppendLine(",CDL_Misc4=@CDL_Misc4 ");
                                }
                        
                        // Id is the integer read from the lookup, written into the text as a
                        // number.
                        strSQL.AppendLine(" Where CDL_Id=" + Id);
                        #endregion
                    }

                    
                    
                    dtTable.Dispose();
                    dtTable = null;

                    // The audit method runs on this same objDBAccessor, so its log rows join this
                    // transaction.
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                    if (strDetail == "New")
                    {
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
                        {
                            // The "I" log row is written after the insert so it copies the new
                            // values; commit happens only when both succeed.
                            blnTrans = Customer_Definition_Audit_Trail_SQL_New("I", Id.ToString(), CurrentHostIPAddress, UserID);
                            if (blnTrans == true)
                            {
                                objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                            }
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                        }
                        return blnTrans;
                    }
                    else if (strDetail == "Update")
                    {
                        // As in DB_Insert_Update: "UO" logs the old row, the update runs, then
                        // "UN" logs the new row, and any failing step rolls back all of it.
                        blnTrans = Customer_Definition_Audit_Trail_SQL_New("UO", Id.ToString(), CurrentHostIPAddress, UserID);
                        if (blnTrans == true)
                        {
                            #region ExecutingSQL

                            if (objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams))
                            {
                                blnTrans = Customer_Definition_Audit_Trail_SQL_New("UN", Id.ToString(), CurrentHostIPAddress, UserID);
                                if (blnTrans == true)
                                {
                                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    // This is the update path's only return after a commit.
                                    return blnTrans;
                                }
                                else
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                }
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                            }
                            #endregion
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                        }
                    }
                    return blnTrans;
                }
                catch (Exception ex)
                {
                    // Rolls back through the shared accessor, clears the field and rethrows.
                    objDBAccessor.RollBackTransaction(true);
                    objDBAccessor = null;
                    throw ex;
                }
            }
            //Common bool
            internal bool Customer_Definition_Audit_Trail_SQL_New(string i_strOperation, string I_CDL_Id, string CurrentHostIPAddress, string UserID)
            {
                // Builds the same log insert as Customer_Definition_Audit_Trail_SQL for
                // DB_Insert_Update_New: it copies the live Customer_Definition_Local row into the
                // log, using the flag pairs I/N, UO as U/O, D/O and UN as U/N. Audit_ID is the
                // log-wide maximum plus 1. It runs on objDBAccessor, which the caller must have
                // set and in whose transaction the row is written.
                StringBuilder strSQL = new StringBuilder();
                string IUD_FLAG = "";
                string OLD_NEW_FLAG = "";
                IDbDataParameter[] inparams = new IDbDataParameter[5];

                try
                {
                    // Codes are trimmed and upper-cased; an unknown code leaves both flags empty
                    // but still inserts a log row.
                    switch (i_strOperation.Trim().ToUpper())
                    {
                        case "I":
                            IUD_FLAG = "I";
                            OLD_NEW_FLAG = "N";
                            break;
                        case "UO":
                            IUD_FLAG = "U";
                            OLD_NEW_FLAG = "O";
                            break;
                        case "D":
                            IUD_FLAG = "D";
                            OLD_NEW_FLAG = "O";
                            break;
                        case "UN":
                            IUD_FLAG = "U";
                            OLD_NEW_FLAG = "N";
                            break;
                    }
                    if (i_strOperation.Trim().ToUpper() == "UN")
                    {
                        strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (ROWLOCK)");
                        strSQL.AppendLine(" (Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                        strSQL.AppendLine(" SELECT");
                        strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK)) Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");
                        // UN reuses the current largest Sequence_Id for this CDL id, so an
                        // update's old and new rows carry the same number, for example 3 and 3.
                        strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK) Where CDL_Id=@I_CDL_Id )  , ");
                        strSQL.AppendLine(" @CurrentHostIPAddress ");
                        strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local with (NOLOCK) Where CDL_Id=@I_CDL_Id ");
                    }
                    else
                    {
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (ROWLOCK)");
                        strSQL.AppendLine(" (Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                        strSQL.AppendLine(" SELECT");
                        strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK)) Audit_ID,");
                        strSQL.AppendLine(" CDL_Id, CDL_CDM_Id, CDL_Screen_Label, CDL_Field_Length_On_Screen,CDL_Format,CDL_Bitmap,CDL_Misc5,CDL_Entity_Id,CDL_Misc4, ");
                        strSQL.AppendLine(" @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),");
                        // Other codes take the next number for this CDL id: 1 with no log rows,
                        // otherwise the largest plus 1.
                        strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) + 1 END");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local_Log with (NOLOCK) Where CDL_Id=@I_CDL_Id )  , ");
                        strSQL.AppendLine(" @CurrentHostIPAddress ");
                        strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Definition_Local with (NOLOCK) Where CDL_Id=@I_CDL_Id ");
                    }
                    inparams[0] = objDBAccessor.GetINParameter("@strIUDFlag", IUD_FLAG, System.Data.DbType.String);
                    inparams[1] = objDBAccessor.GetINParameter("@strOldNewFlag", OLD_NEW_FLAG, System.Data.DbType.String);
                    inparams[2] = objDBAccessor.GetINParameter("@UserID", UserID, System.Data.DbType.String);
                    inparams[3] = objDBAccessor.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, System.Data.DbType.String);
                    inparams[4] = objDBAccessor.GetINParameter("@I_CDL_Id", I_CDL_Id, System.Data.DbType.String);
                    // The returned bool decides whether the caller commits or rolls back.
                    return objDBAccessor.ExecuteSQL(strSQL.ToString(), inparams);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            //New
            internal bool DB_Insert_Update_Customer_Definition_New(Account_Details_Parameters[] oAccount_Details_Parameters, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
            {
                // Sets all six columns of the Account_Holder_Definition_Details row for the master
                // id in element 0 (its I_CDM_Id) and the entity, inserting when none exists and
                // updating otherwise. Other array elements are not read, and there is no
                // transaction or audit row; the result is what ExecuteSQL reports.
                DataTable dtTable = new DataTable();
                int intId = 0;
                StringBuilder strsql;
                //get the INparameters
                IDbDataParameter[] inparams_INSERTUPDATE = new IDbDataParameter[2];

                try
                {
                    // Reuses an accessor left by an earlier call; it is not cleared on the success
                    // path.
                    if (Obj_DBAccessor == null)
                    {
                        Obj_DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    strsql = new StringBuilder();
                    strsql.AppendLine("Select CAD_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details with (NOLOCK)");
                    strsql.AppendLine(" WHERE CAD_CAM_ID=@I_Int_masterid  and CAD_Entity_Id=@I_Entity_Id ");
                    inparams_INSERTUPDATE[0] = Obj_DBAccessor.GetINParameter("@I_Int_masterid", oAccount_Details_Parameters[0].I_CDM_Id.ToString(), System.Data.DbType.String);
                    inparams_INSERTUPDATE[1] = Obj_DBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);
                    dtTable = Obj_DBAccessor.GetDataTable(strsql.ToString(), inparams_INSERTUPDATE);
                    // The placeholder names mix prefixes, @CDL_ for four values and
                    // @CAD_Misc4/@CAD_Misc5 for the last two, and the SQL text below must use
                    // exactly these names. Values are bound untrimmed.
                    IDbDataParameter[] inparams = new IDbDataParameter[8];
                    inparams[0] = Obj_DBAccessor.GetINParameter("@I_CDM_Id", oAccount_Details_Parameters[0].I_CDM_Id.ToString(), System.Data.DbType.String);
                    inparams[1] = Obj_DBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), System.Data.DbType.String);
                    inparams[2] = Obj_DBAccessor.GetINParameter("@CDL_Screen_Label", oAccount_Details_Parameters[0].CDL_Screen_Label, System.Data.DbType.String);
                    inparams[3] = Obj_DBAccessor.GetINParameter("@CDL_Field_Length_On_Screen", oAccount_Details_Parameters[0].CDL_Field_Length_On_Screen, System.Data.DbType.String);
                    inparams[4] = Obj_DBAccessor.GetINParameter("@CDL_Format", oAccount_Details_Parameters[0].CDL_Format, System.Data.DbType.String);
                    inparams[5] = Obj_DBAccessor.GetINParameter("@CDL_Bitmap", oAccount_Details_Parameters[0].CDL_Bitmap, System.Data.DbType.String);
                    inparams[6] = Obj_DBAccessor.GetINParameter("@CAD_Misc4", oAccount_Details_Parameters[0].Misk4, System.Data.DbType.String);
                    inparams[7] = Obj_DBAccessor.GetINParameter("@CAD_Misc5", oAccount_Details_Parameters[0].Misk5, System.Data.DbType.String);

                    if (dtTable.Rows.Count == 0)
                    {
                        strsql = new StringBuilder();
                        strsql.AppendLine("Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details with (ROWLOCK) ");
                        // When CAD_Id is not an identity column it opens the column list, and the
                        // matching check below adds the generated id to the values.
                        if (!Obj_DBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details", "CAD_ID"))
                        {
                            strsql.AppendLine("( CAD_Id,");
                        }
                        // Misc5 comes before Misc4 here and in the placeholder list, and the two
                        // orders must stay the same.
                        strsql.AppendLine("CAD_Screen_Label,");
                                strsql.AppendLine("CAD_Field_Length_On_Screen,");
                                strsql.AppendLine("CAD_Format,");
                                strsql.AppendLine("CAD_Bitmap,");
                                strsql.AppendLine("CAD_Misc5,");
                                strsql.AppendLine("CAD_Misc4,");
                        strsql.AppendLine("CAD_CAM_Id, CAD_Entity_Id ) Values (");

                        if (!Obj_DBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details", "CAD_Id"))
                        {
                            intId = Convert.ToInt32(DB_Com_Methods.GetNextValue(Obj_DBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details", "CAD_Id"));
                            strsql.AppendLine(intId.ToString() + ",");
                        }
                        
                            // Insert values are written as given, so an empty string is stored as
                            // '' rather than NULL.
                            strsql.AppendLine("@CDL_Screen_Label ,"); 
                                strsql.AppendLine("@CDL_Field_Length_On_Screen ,");
                                strsql.AppendLine("@CDL_Format ,");
                                strsql.AppendLine("@CDL_Bitmap ,");
                                strsql.AppendLine("@CAD_Misc5 ,");
                                strsql.AppendLine("@CAD_Misc4 ,");
                        
                       
                        strsql.AppendLine("@I_CDM_Id , ");
                        strsql.AppendLine("@I_Entity_Id ) ");
                    }
                    else
                    {
                        // DataTable column lookup falls back to a case-insensitive match, so
                        // "CAD_ID" finds the selected CAD_Id.
                        intId = Convert.ToInt32(dtTable.Rows[0]["CAD_ID"]);
                        strsql = new StringBuilder();
                        strsql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Definition_Details With (ROWLOCK) Set  ");
                        
                            // Screen_label must stay first because only the later assignments
                            // start with a comma. A value blank after trimming writes NULL, and a
                            // null property throws at Trim.
                            if (oAccount_Details_Parameters[0].CDL_Screen_Label.Trim() == "")
                            {
                                strsql.AppendLine("CAD_Screen_label=NULL ");
                            }
                            else
                            {
                                strsql.AppendLine("CAD_Screen_label=@CDL_Screen_Label ");
                            }
                              if (oAccount_Details_Parameters[0].CDL_Field_Length_On_Screen.Trim() == "")
                                {
                                    strsql.AppendLine(",CAD_Field_Length_On_Screen=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine(",CAD_Field_Length_On_Screen=@CDL_Field_Length_On_Screen ");
                                }
                            if (oAccount_Details_Parameters[0].CDL_Format.Trim() == "")
                                {
                                    strsql.AppendLine(",CAD_Format=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine(",CAD_Format=@CDL_Format ");
                                }
                                    if (oAccount_Details_Parameters[0].CDL_Bitmap.Trim() == "")
                                {
                                    strsql.AppendLine(",CAD_Bitmap=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine(",CAD_Bitmap=@CDL_Bitmap ");
                                }

                         
                                    if (oAccount_Details_Parameters[0].Misk5.Trim() == "")
                                {
                                    strsql.AppendLine(",CAD_Misc5=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine(",CAD_Misc5=@CAD_Misc5 ");
                                }
                                
                                    if (oAccount_Details_Parameters[0].Misk4.Trim() == "")
                                {
                                    strsql.AppendLine(",CAD_Misc4=NULL ");
                                }
                                else
                                {
                                    strsql.AppendLine(",CAD_Misc4=@CAD_Misc4 ");
                                }
                       
                    
                        // intId is the integer read from the lookup, written into the text as a
                        // number.
                        strsql.AppendLine(" Where CAD_Id=" + intId);
                    }

                    
                    dtTable.Dispose();
                    dtTable = null;

                    // The bool from ExecuteSQL is passed straight back to the caller.
                    if (Obj_DBAccessor.ExecuteSQL(strsql.ToString(), inparams))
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
                    // Clears the field after the rollback call, so the next call opens a new
                    // accessor.
                    Obj_DBAccessor.RollBackTransaction(true);
                    Obj_DBAccessor = null;
                    throw ex;
                }
            }
        }
    }
}

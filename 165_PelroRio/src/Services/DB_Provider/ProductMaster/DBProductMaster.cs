/*
 * Reads and writes product master rows and entity-to-product mappings in the common database by
 * building SQL text and running it through an accessor from PELRORIO_DB_FACTORY. Every database
 * method fetches a fresh accessor into the shared oConn field and nulls it in its finally block.
 * DB_IU_EPM_Log nulls that field in the middle of a caller's work, which is why
 * DB_Insert_Entity_Product fetches it again after each log call. Quoted string values such as
 * names, flags, user ids and addresses pass through SqlText or SqlTextList, which double single
 * quotes. Product_Class writes change shape depending on whether the Product_Document_Type column
 * exists and whether Product_Id is an identity column.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.ProductMaster;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DB_Provider.ProductMaster
{
    /// <summary>
    /// Contact with the DB and get the properties from Product tables.
    /// </summary>
    class DBProductMaster
    {

        /// <summary>
        /// Shared builder used by methods that do not declare a local SQL of their own.
        /// DB_IU_EPM_Log reassigns it, so a caller must not rely on its contents after that call.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Shared accessor field. Each database method overwrites it on entry and sets it to null
        /// in its finally block, so a nested call leaves the caller holding null.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Set only by DB_InsertUpdate_Product_Class from a live column check, and then read in the
        /// same call to decide whether Product_Document_Type is written.
        /// </summary>
        bool Col_Product_Document_Type_Exists;

        /// <summary>
        /// Makes a value safe to place inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Escaped text</returns>
        private static string SqlText(object value)
        {
            // Null becomes an empty string, and each single quote is doubled so the text stays
            // inside one SQL literal; for example O'Neil becomes O''Neil.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma separated list of values into a list of quoted SQL string literals.
        /// </summary>
        /// <param name="values">Comma separated values</param>
        /// <returns>Quoted list</returns>
        private static string SqlTextList(string values)
        {
            // Splits on commas, trims spaces and any surrounding single quotes, escapes each piece
            // and wraps it in quotes. For example "1, 'A',B" becomes '1','A','B'. Null or empty
            // input yields one empty quoted literal.
            return string.Join(",", (values ?? "").Split(',').Select(v => "'" + SqlText(v.Trim().Trim('\'')) + "'"));
        }

        /// <summary>
        /// Get the Active Product Informations from the Product Master Table
        /// </summary>
        /// <returns>DataTable</returns>
        internal DataTable DB_GetActive_Products()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The query has no WHERE clause, so every Product_Class row is returned, with only
                // its id and name; the table is qualified in the database..table form.
                SQL.AppendLine("SELECT Product_Id, Product_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the shared field keeps a later method from reusing this accessor by
                // accident.
                oConn = null;
            }
        }

        /// <summary>
        /// Get the Entity informations from the Entity Master and Entity Member Mapping
        /// </summary>
        /// <param name="I_strLoginId">Login UserId</param>
        /// <returns>Datatable</returns>
        internal DataTable DB_Get_Entity_Details(string I_strLoginId)
        {
            DataTable dtbEntity = null;
            try
            {
                dtbEntity = new DataTable("Dummy");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder("");

                SQL.AppendLine("SELECT EMM.Member_ID,EMM.Entity_ID,EM.Entity_Name, EM.Entity_Code,EM.Rateset_Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM" + DB_Com_Methods.WNLC());
                // Only mappings whose member type is 'L' and whose member id equals the escaped
                // login id are matched.
                SQL.AppendLine(" WHERE EMM.Member_Type = 'L' AND EMM.Member_ID = '" + SqlText(I_strLoginId) + "'");
                // The comma join is narrowed to the matching entity, and entities not flagged
                // ActiveYN='Y' are dropped.
                SQL.AppendLine(" AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y'");
                // Rows come back sorted by entity name for display order.
                SQL.AppendLine(" ORDER BY EM.Entity_Name");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Select the Entity Informations
        /// </summary>
        /// <param name="I_SelectedEntity">Selected Entity</param>
        /// <returns>EntityProductInfo</returns>
        internal DataTable DB_Select_Entity_Product(string I_SelectedEntity)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT EM.Entity_Name As [Entity_Name], PC.Product_Name As [Product_Name], EPM_AutoSubscribeYN As [Auto_Subscribe_YN], ");
                SQL.AppendLine(" EPM_ActiveYN As [Active_YN], EPM.EPM_ProductId, EPM.EPM_ID");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Mapping EPM " + DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                // The entity id is escaped and quoted. No ActiveYN filter is applied, so inactive
                // mappings are listed as well, with their flag in the Active_YN column.
                SQL.AppendLine(" WHERE EPM_EntityId = '" + SqlText(I_SelectedEntity) + "'");
                SQL.AppendLine(" AND EPM.EPM_EntityId = EM.Entity_Id ");
                SQL.AppendLine(" AND EPM.EPM_ProductId= PC.Product_Id ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Insert / Update the Entity Product Informations to the Entity Product Mapping 
        /// Insert by calling internal function - DB_IU_EPM_Log() 
        /// </summary>
        /// <param name="I_udtEntityProduct">EntityProductInfo</param>
        /// <param name="ip_address">Ip Address</param>
        /// <param name="strUserID">User ID</param>
        /// <param name="I_SelectedEId">Selected Entity</param>
        /// <param name="I_UpdateId">Update ID</param>
        /// <param name="I_ProductTag">Product Tag</param>
        /// <returns>Bool</returns>
        internal bool DB_Insert_Entity_Product(Entity_Product_Map[] I_udtEntityProduct, string ip_address, string strUserID, string I_SelectedEId = "", string I_UpdateId = "", string I_ProductTag = "")
        {
            bool functionReturnValue = false;
            int i = 0;
            DataTable dtbUpdate = null;
            string strSQL = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is opened on this accessor, and the commit or rollback at the
                // end of the method is issued on whatever oConn holds at that point.
                oConn.BeginTransaction();

                for (i = 1; i <= I_udtEntityProduct.Length - 1; i++)
                {
                    strSQL = "SELECT EPM_Id,EPM_ProductId FROM Entity_Product_Mapping ";

                    // Product and entity ids are appended unquoted, as numbers, to look for an
                    // existing mapping row for this pair.
                    strSQL = strSQL + " WHERE EPM_ProductId =" + I_udtEntityProduct[i].EPM_ProductId.ToString();
                    strSQL = strSQL + " AND EPM_EntityId=" + I_udtEntityProduct[i].EPM_EntityId.ToString();

                    dtbUpdate = oConn.GetDataTable(strSQL);

                    //---- Note: Condition to check if for update
                    if (dtbUpdate.Rows.Count > 0)
                    {
                        // The existing EPM_ID is copied into the array element because
                        // DB_IU_EPM_Log reads it from there to find and log the current row.
                        // Convert.ToInt16 throws for ids above 32767.
                        I_udtEntityProduct[i].EPM_ID = Convert.ToInt16(DB_Com_Methods.Get_Record_Value(dtbUpdate.Rows[0], "EPM_ID"));

                        strSQL = "UPDATE Entity_Product_Mapping SET ";
                        strSQL = strSQL + " EPM_AutoSubscribeYN ='" + SqlText(I_udtEntityProduct[i].EPM_AutoSubscribeYN) + "'";
                        strSQL = strSQL + " ,EPM_ActiveYN ='" + SqlText(I_udtEntityProduct[i].EPM_ActiveYN) + "'";
                        strSQL = strSQL + " WHERE EPM_ProductId =" + I_udtEntityProduct[i].EPM_ProductId.ToString();
                        strSQL = strSQL + " AND EPM_EntityId='" + I_udtEntityProduct[i].EPM_EntityId.ToString() + "'";

                        // The log is written before the UPDATE on purpose, because its 'U' branch
                        // copies the current mapping row as the old ('O') image; after the update
                        // it would copy the new values. When logging returns false, the UPDATE is
                        // skipped and the result flag is left unchanged.
                        if (DB_IU_EPM_Log(I_udtEntityProduct, ip_address, strUserID, "U", i, "", oConn))
                        {
                            // DB_IU_EPM_Log replaced oConn with its own accessor and then set it
                            // to null, so a new accessor is needed before the statement can run.
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            // The flag is overwritten on every processed element, so the final
                            // commit or rollback follows the outcome of the last element that
                            // reached ExecuteSQL.
                            if (oConn.ExecuteSQL(strSQL.ToString()))
                            {
                                functionReturnValue = true;
                            }
                            else
                            {
                                functionReturnValue = false;
                            }
                        }
                    }
                    else
                    {
                        // An insert is attempted only when the product id renders as non-empty
                        // text.
                        if (!string.IsNullOrEmpty(I_udtEntityProduct[i].EPM_ProductId.ToString()))
                        {
                            strSQL = "INSERT INTO Entity_Product_Mapping(EPM_ID,EPM_EntityID,EPM_ProductID,EPM_AutoSubscribeYN,EPM_ActiveYN)";
                            // The new EPM_ID is taken from DB_Com_Methods.GetNextValue on the
                            // mapping table, through the accessor that is current before logging
                            // replaces it.
                            strSQL = strSQL + " VALUES (" + DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping", "EPM_ID").ToString() + ",";
                            strSQL = strSQL + " " + I_udtEntityProduct[i].EPM_EntityId.ToString() + " , " + I_udtEntityProduct[i].EPM_ProductId.ToString();
                            strSQL = strSQL + " ,'" + SqlText(I_udtEntityProduct[i].EPM_AutoSubscribeYN) + "','" + SqlText(I_udtEntityProduct[i].EPM_ActiveYN) + "')";

                            // The insert log row is written first; the mapping row is inserted
                            // only if logging succeeded.
                            if (DB_IU_EPM_Log(I_udtEntityProduct, ip_address, strUserID, "I", i, "", oConn))
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                                if (oConn.ExecuteSQL(strSQL))
                                {
                                    functionReturnValue = true;
                                }
                                else
                                {
                                    functionReturnValue = false;
                                }
                            }
                        }
                    }
                }

                // When no element reaches ExecuteSQL, the flag keeps its initial false and the
                // transaction is rolled back.
                if (functionReturnValue)
                {
                    oConn.CommitTransaction();
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back and is rethrown wrapped, with the method name prefixed
                // to the message and the original kept as the inner exception.
                oConn.RollBackTransaction();
                throw new Exception("Error occurred at DB_Insert_Entity_Product : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        ///  For logs: while Insert / Update the Entity Product Informations
        /// </summary>
        /// <param name="I_EPM_Data">EntityProductInfo</param>
        /// <param name="ip_address">Ip Address</param>
        /// <param name="strUserID">User ID</param>
        /// <param name="strIUDType">Type</param>
        /// <param name="i">Index</param>
        /// <param name="I_BandMode">Band Mode</param>
        /// <param name="I_dbConn">DB Object</param>
        /// <returns>Bool</returns>
        internal bool DB_IU_EPM_Log(Entity_Product_Map[] I_EPM_Data, string ip_address, string strUserID, string strIUDType, int i, string I_BandMode, IFINIQDBAccess I_dbConn)
        {
            // Writes audit rows to Entity_Product_Mapping_Log for element i of the array.
            // strIUDType selects the row shape, and k becomes the SequenceId shared by the rows of
            // one change. I_dbConn is used only to decide whether this method commits or rolls
            // back itself: when it is null, the method does so on its own accessor.
            DataTable rsExRate = new DataTable("Dummy");
            int k = 0;

            bool bValid = false;
            string strSQL = "";

            try
            {
                // This replaces the shared oConn, including one the caller may be using, and the
                // finally block below sets the field to null.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // When the log table does not exist, logging is treated as optional and the method
                // reports success, so callers go on with their own write.
                if (oConn.IsTableExists("Entity_Product_Mapping_Log") == false)
                {
                    if (I_dbConn == null)
                    {
                        oConn.CommitTransaction();
                    }

                    return true;
                }

                if (oConn == null)
                {
                    oConn.BeginTransaction();
                }

                // An insert always starts a new sequence at 1.
                if (strIUDType.Trim() == "I")
                {
                    k = 1;
                    bValid = true;
                }
                else if (strIUDType.Trim() == "U" | strIUDType.Trim() == "D")
                {
                    bValid = true;

                    // For updates and deletes, the next SequenceId continues from the highest one
                    // already logged for this EPM_ID.
                    strSQL = "SELECT MAX(SequenceId) AS 'Cnt' FROM Entity_Product_Mapping_Log WHERE EPM_ID='" + I_EPM_Data[i].EPM_ID.ToString() + "'";
                    rsExRate = oConn.GetDataTable(strSQL);

                    if (rsExRate.Rows.Count > 0)
                    {
                        // A NULL or zero maximum starts the sequence at 1; otherwise it is max
                        // plus one, so a maximum of 3 gives k = 4. Convert.ToInt16 throws above
                        // 32767.
                        if (rsExRate.Rows[0]["Cnt"] == DBNull.Value || Convert.ToInt16(rsExRate.Rows[0]["Cnt"].ToString()) == 0)
                        {
                            k = 1;
                        }
                        else
                        {
                            k = Convert.ToInt16(rsExRate.Rows[0]["Cnt"].ToString()) + 1;
                        }
                    }
                }

                if (bValid)
                {
                    SQL = new StringBuilder("");

                    if (strIUDType.Trim() == "I")
                    {
                        // Insert log row with the new values, flagged 'N'. Its EPM_ID and Audit_Id
                        // both come from GetNextValue on the log table, not from the mapping row.
                        Entity_Product_Map EPM_Log = I_EPM_Data[i];
                        SQL.AppendLine("INSERT INTO Entity_Product_Mapping_Log (");
                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN");
                        SQL.AppendLine(" ,Audit_Id,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,  Old_New_Flag, SequenceId, AuditIp )");
                        SQL.AppendLine(" VALUES(");
                        SQL.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "EPM_ID").ToString() + ",");
                        SQL.AppendLine("'" + EPM_Log.EPM_EntityId.ToString() + "',");
                        SQL.AppendLine("'" + EPM_Log.EPM_ProductId.ToString() + "',");
                        SQL.AppendLine("'" + SqlText(EPM_Log.EPM_AutoSubscribeYN) + "',");
                        SQL.AppendLine("'" + SqlText(EPM_Log.EPM_ActiveYN) + "',");
                        SQL.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "Audit_ID").ToString() + "',");
                        SQL.AppendLine("'I','" + SqlText(strUserID) + "',CONVERT(DateTime, GetDate()),'','','','','',");
                        SQL.AppendLine(" 'N','" + k.ToString() + "','" + SqlText(ip_address) + "'");
                        SQL.AppendLine(" )");
                    }
                    else if (strIUDType.Trim() == "U")
                    {
                        // For an update, the first log row is built with INSERT ... SELECT from
                        // the live mapping row, so it records the values before the change,
                        // flagged 'O'.
                        Entity_Product_Map EPM_Log = I_EPM_Data[i];
                        SQL.AppendLine("INSERT INTO Entity_Product_Mapping_Log (");
                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN,");
                        SQL.AppendLine("Audit_ID");
                        SQL.AppendLine(" ,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");
                        SQL.AppendLine(" ,Old_New_Flag,SequenceId,AuditIp");
                        SQL.AppendLine(" )( ");
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN,");
                        SQL.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "Audit_ID").ToString() + ",");
                        SQL.AppendLine(" 'U' As IUDType, '" + SqlText(strUserID) + "' As AuditActionBy,");
                        SQL.AppendLine(" CONVERT(DATETIME,Getdate()) As AuditActionAt, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5, 'O' As Old_New_Flag,  '" + k.ToString() + "' As SequenceId, '" + SqlText(ip_address) + " '  As AuditIp ");
                        SQL.AppendLine(" FROM Entity_Product_Mapping WHERE ");
                        SQL.AppendLine(" EPM_ID='" + EPM_Log.EPM_ID.ToString() + "')");

                        // The result of this old-image insert is not checked; success is decided
                        // by the new-image insert executed below.
                        oConn.ExecuteSQL(SQL.ToString());

                        // The second row records the new values from the array, flagged 'N', with
                        // the same SequenceId k and the EPM_ID the caller copied into the element.
                        Entity_Product_Map EPM_Update = I_EPM_Data[i];
                        SQL = new StringBuilder();

                        SQL.AppendLine("INSERT INTO Entity_Product_Mapping_Log (");
                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN");
                        SQL.AppendLine(",Audit_Id,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,  Old_New_Flag, SequenceId, AuditIp");
                        SQL.AppendLine(")");
                        SQL.AppendLine(" VALUES(");
                        SQL.AppendLine(EPM_Update.EPM_ID.ToString() + ",");
                        SQL.AppendLine("'" + EPM_Update.EPM_EntityId.ToString() + "',");
                        SQL.AppendLine("'" + EPM_Update.EPM_ProductId.ToString() + "',");
                        SQL.AppendLine("'" + SqlText(EPM_Update.EPM_AutoSubscribeYN) + "',");
                        SQL.AppendLine("'" + SqlText(EPM_Update.EPM_ActiveYN) + "',");
                        SQL.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "Audit_ID").ToString() + "',");
                        SQL.AppendLine("'U','" + SqlText(strUserID) + "',CONVERT(DateTime, GetDate()),'','','','','',");
                        SQL.AppendLine(" 'N','" + k.ToString() + "','" + SqlText(ip_address) + "'");
                        SQL.AppendLine(" )");
                    }

                    // Both the insert and the update path end here with their 'N' row. The commit
                    // or rollback happens here only when no caller connection was passed.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        if (I_dbConn == null)
                        {
                            oConn.CommitTransaction();
                        }

                        return true;
                    }
                    else
                    {
                        if (I_dbConn == null)
                        {
                            oConn.RollBackTransaction();
                        }

                        return false;
                    }
                }
                else
                {
                    // Any type other than I, U or D leaves bValid false and returns false.
                    if (I_dbConn == null)
                    {
                        oConn.RollBackTransaction();
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // On an exception, a rollback is issued on this method's accessor, and the error
                // is rethrown with the method name prefixed.
                oConn.RollBackTransaction();
                throw new Exception("Error occurred at DB_IU_EPM_Log : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Get the Product Information from the Product Master Table
        /// </summary>
        /// <param name="flag">Bool</param>
        /// <returns>DataTable</returns>
        internal DataTable DB_GetProduct_Informations(bool flag)
        {
            // The local SQL hides the shared field, so this method does not disturb it.
            StringBuilder SQL = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                // Customer_Include_Exclude 'I' is shown as INCLUDE; any other value, including
                // NULL, is shown as EXCLUDE.
                SQL.AppendLine("SELECT Product_Id as [ProductId], Product_Code as [ProductCode], Product_Name as [ProductName], Internal_Product_Class as [InternalProductClass], (CASE WHEN Customer_Include_Exclude = 'I' THEN 'INCLUDE' ELSE 'EXCLUDE' END) AS CustomerExcludeInclude");
                // Pass true only when Product_Class has Product_Document_Type (see
                // ProductDocumentType_Column_Exist), because the select names that column.
                if (flag)
                {
                    SQL.AppendLine(",Product_Document_Type as [ProductDocumentType]");
                }
                // Results are ordered by product code.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " ORDER BY Product_Code");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetProduct_Informations : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Check the Product Document Type Column exist or not in the product master table
        /// </summary>
        /// <returns>Bool</returns>
        internal bool ProductDocumentType_Column_Exist()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Asks the accessor for the schema of Product_Class and returns its answer as is.
                if (oConn.ColumnExists("Product_Class", "Product_Document_Type"))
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
                // Failures are raised as a WCF FaultException that carries only the innermost
                // exception's message.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Get the Internal Product Class information from the Common Data
        /// </summary>
        /// <returns>DataTable</returns>
        internal DataTable DB_GetInternalProductClass()
        {
            DataTable dtbProductCode = null;
            StringBuilder SQL = null;
            try
            {
                dtbProductCode = new DataTable("Dummy");
                SQL = new StringBuilder("");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Reads the allowed internal product class values from Common_Data. The table is
                // not database-qualified, so it resolves against the accessor's database.
                SQL.AppendLine("SELECT Data_Value FROM Common_Data WHERE Data_Type = 'Internal_Product_Class'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetInternalProductClass() : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Delete the Product Informations from Product Master Table
        /// </summary>
        /// <param name="sProductIds">Product Ids</param>
        /// <returns>Bool</returns>
        internal bool DB_DeleteProduct_Informations(string sProductIds)
        {
            StringBuilder SQL = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder("");

                // The comma separated ids become quoted literals for the IN list; for example
                // "3,7" deletes where Product_Id IN ('3','7').
                SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WHERE Product_Id IN (" + SqlTextList(sProductIds) + ")");

                // The method returns the accessor's own success flag; exceptions are wrapped and
                // rethrown instead.
                if (oConn.ExecuteSQL(SQL.ToString()))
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
                throw new Exception("Error occurred at DB_DeleteProduct_Informations() : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Insert / Update the Product Informations to the Product Master Table
        /// </summary>
        /// <param name="I_UdtProduct_Class"></param>
        /// <param name="strUserID">User ID</param>
        /// <returns>Bool</returns>
        internal bool DB_InsertUpdate_Product_Class(ProductMasters[] I_UdtProduct_Class, string strUserID)
        {

            DataTable dtbProductCode = null;
            int i = 0;
            bool bNoRecordExit = false;
            bool bIdentitySet = false;
            StringBuilder SQL = null;

            try
            {
                SQL = new StringBuilder("");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The column check runs once per call, before the loop, and its result is kept in
                // the field for the per-row branches.
                if (oConn.ColumnExists("Product_Class", "Product_Document_Type"))
                {
                    Col_Product_Document_Type_Exists = true;
                }
                else
                {
                    Col_Product_Document_Type_Exists = false;
                }

                for (i = 0; i <= I_UdtProduct_Class.Length - 1; i++)
                {
                    // Despite its name, bNoRecordExit becomes true when a row with this Product_Id
                    // already exists, which selects the UPDATE branch.
                    bNoRecordExit = false;

                    SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class");
                    // The existing-row check matches on Product_Id only, not on code or name.
                    SQL.AppendLine(" WHERE Product_Id = '" + I_UdtProduct_Class[i].ProductId.ToString() + "'");

                    dtbProductCode = oConn.GetDataTable(SQL.ToString());

                    if (dtbProductCode.Rows.Count > 0)
                    {
                        bNoRecordExit = true;
                    }

                    if (bNoRecordExit)
                    {
                        // An update rewrites name, include/exclude flag and internal class from
                        // the element, all escaped.
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class SET Product_Name='" + SqlText(I_UdtProduct_Class[i].ProductName) + "',Customer_Include_Exclude='" + SqlText(I_UdtProduct_Class[i].CustomerExcludeInclude) + "',Internal_Product_Class='" + SqlText(I_UdtProduct_Class[i].InternalProductClass) + "'");

                        if (Col_Product_Document_Type_Exists)
                        {
                            SQL.AppendLine(" ,Product_Document_Type = '" + SqlText(I_UdtProduct_Class[i].ProductDocumentType) + "'");
                        }

                        // Created_By and Created_At are overwritten with the current user and
                        // server time on every update.
                        SQL.AppendLine(",Created_By='" + SqlText(strUserID) + "', Created_At= getdate() WHERE Product_Id='" + I_UdtProduct_Class[i].ProductId.ToString() + "'");

                    }
                    else
                    {
                        // When Product_Id is an identity column, it is left out of the column list
                        // so the database assigns it.
                        if (oConn.IsIdentitySet("Product_Class", "Product_Id"))
                        {
                            bIdentitySet = true;
                        }
                        else
                        {
                            bIdentitySet = false;
                        }

                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class (" + (bIdentitySet ? "" : "Product_Id, ") + "PRODUCT_CODE, PRODUCT_NAME, INTERNAL_PRODUCT_CLASS, CUSTOMER_INCLUDE_EXCLUDE, CREATED_BY, CREATED_AT");

                        if (Col_Product_Document_Type_Exists)
                        {
                            SQL.AppendLine(" ,Product_Document_Type");
                        }

                        SQL.AppendLine(" ) VALUES (");

                        if (!bIdentitySet)
                        {
                            // Without an identity, the next id comes from GetNextValue and is
                            // written back into the caller's array element, so the caller can see
                            // the assigned id.
                            I_UdtProduct_Class[i].ProductId = DB_Com_Methods.GetNextValue(oConn, "Product_Class", "PRODUCT_ID");
                            SQL.AppendLine(I_UdtProduct_Class[i].ProductId.ToString() + ",");
                        }
                        SQL.AppendLine("'" + SqlText(I_UdtProduct_Class[i].ProductCode) + "','" + SqlText(I_UdtProduct_Class[i].ProductName) + "','" + SqlText(I_UdtProduct_Class[i].InternalProductClass) + "', '" + SqlText(I_UdtProduct_Class[i].CustomerExcludeInclude) + "','" + SqlText(strUserID) + "',getdate()");

                        if (Col_Product_Document_Type_Exists)
                        {
                            SQL.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[i].ProductDocumentType) + "'");
                        }

                        SQL.AppendLine(" )");
                    }

                    if (oConn.ExecuteSQL(SQL.ToString()))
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
                // Any exception, including a database error, is reported only as a false return
                // and is not rethrown.
                return false;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Check the Duplicate Product Informations
        /// </summary>
        /// <param name="sProductId">Product ID</param>
        /// <param name="sProductName">Product Name</param>
        /// <param name="sProductCode">Product Code</param>
        /// <returns>Datatable</returns>
        internal DataTable DB_CheckDuplicate(string sProductId, string sProductName, string sProductCode)
        {
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder("");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Counts products that match both name and code; the single row's Total column is
                // what callers read.
                SQL.AppendLine("SELECT COUNT(Product_Id) AS Total FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Product_Name = '" + SqlText(sProductName) + "' AND Product_Code = '" + SqlText(sProductCode) + "'");

                // When an id is given, that product is excluded, so editing product 5 without
                // changing its name and code gives Total 0 instead of matching itself.
                if (!string.IsNullOrEmpty(sProductId))
                {
                    SQL.AppendLine(" AND Product_Id <> '" + SqlText(sProductId) + "'");
                }

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_CheckDuplicate() : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

    }
}

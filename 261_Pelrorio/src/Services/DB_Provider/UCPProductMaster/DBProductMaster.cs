/*
 * Builds SQL text for product and entity-to-product tables in the common database and runs it
 * through an accessor obtained from PELRORIO_DB_FACTORY. Each method puts a fresh accessor into
 * the shared oConn field, builds its query in a StringBuilder, runs it, and sets oConn back to
 * null in finally. Values placed inside quoted literals pass through SqlText, and comma-separated
 * id lists pass through SqlIdList. DB_Insert_Entity_Product opens a transaction and, for each
 * array element, looks up the existing mapping row. It writes audit rows through DB_IU_EPM_Log,
 * then runs an UPDATE or INSERT and commits or rolls back. Because oConn and SQL are instance
 * fields, calls on one instance overwrite each other's accessor and query text.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.UCPProductMaster;
namespace PelroRio.Services.DB_Provider.UCPProductMaster
{
    /// <summary>
    /// Internal data-access class for product master and entity-product mapping data. Every query
    /// targets the database named by CommonDBName.
    /// </summary>
    class DBProductMaster
    {
        /// <summary>
        /// Both fields are reused by every method. oConn holds an accessor only while a call runs,
        /// because each method assigns it at the start and clears it in finally. Several methods
        /// declare a local SQL that hides this field.
        /// </summary>
        StringBuilder SQL; IFINIQDBAccess oConn = null;
        /// <summary>
        /// Set at the start of each DB_InsertUpdate_Product_Class call from a schema check. It
        /// decides whether Product_Document_Type is written by that method's UPDATE and INSERT.
        /// </summary>
        bool Col_Product_Document_Type_Exists = false;

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string. Each single quote is doubled, so O'Neil becomes
            // O''Neil and the value stays inside one quoted literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma separated id list into a list of quoted, escaped SQL literals
        /// </summary>
        private static string SqlIdList(string ids)
        {
            // Null or empty input is returned unchanged, without quoting.
            if (string.IsNullOrEmpty(ids)) return ids;
            string[] parts = ids.Split(',');
            for (int n = 0; n < parts.Length; n++)
            {
                // Each part is trimmed of spaces, then of surrounding single quotes, escaped and
                // re-quoted. For example, "12, '34'" splits into "12" and " '34'", which become
                // '12' and '34'. An empty part such as the middle of "1,,2" becomes ''.
                parts[n] = "'" + SqlText(parts[n].Trim().Trim('\'')) + "'";
            }
            // The quoted parts are joined with commas and no spaces, giving '12','34', which is
            // ready for an IN (...) list.
            return string.Join(",", parts);
        }

        #region Assign Entities feature methods

        /// <summary>
        /// This function will get active products List
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetActive_Products()
        {
            try
            {
                // Returns the id and name of every Product_Class row, with no filter. The
                // db..table form resolves the table in the common database's default schema.
                SQL = new StringBuilder(); oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Product_Id, Product_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; }
        }

        /// <summary>
        /// This function will get entitiy details
        /// </summary>
        /// <param name="I_strLoginId"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Entity_Details(string I_strLoginId)
        {
            // This placeholder table is replaced by the query result.
            DataTable dt = new DataTable("Dummy");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder("");

                // Returns the entities linked to one login. Entity_Member_Map is joined to
                // Entity_Master on Entity_Id, keeping only member type 'L' rows for this login and
                // entities with ActiveYN 'Y'. Rows are ordered by entity name.
                SQL.AppendLine("SELECT EMM.Member_ID,EMM.Entity_ID,EM.Entity_Name, EM.Entity_Code,EM.Rateset_Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE EMM.Member_Type = 'L' AND EMM.Member_ID = '" + SqlText(I_strLoginId) + "'");
                SQL.AppendLine(" AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y'");
                SQL.AppendLine(" ORDER BY EM.Entity_Name");

                dt = oConn.GetDataTable(SQL.ToString());
                return dt;
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; }
        }

        /// <summary>
        /// This function will select Entity_Product
        /// </summary>
        /// <param name="I_SelectedEntity"></param>
        /// <returns></returns>
        internal DataTable DB_Select_Entity_Product(string I_SelectedEntity)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // Lists every product mapped to one entity, with its entity and product names, the
                // auto-subscribe and active flags, and the mapping ids. There is no ActiveYN
                // filter, so inactive mappings are returned too.
                SQL.AppendLine(" SELECT EM.Entity_Name As [Entity_Name], PC.Product_Name As [Product_Name], EPM_AutoSubscribeYN As [Auto_Subscribe_YN], ");
                SQL.AppendLine(" EPM_ActiveYN As [Active_YN], EPM.EPM_ProductId, EPM.EPM_ID");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Mapping EPM " + DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                // The entity id is compared as a quoted, escaped literal.
                SQL.AppendLine(" WHERE EPM_EntityId = '" + SqlText(I_SelectedEntity) + "'");
                SQL.AppendLine(" AND EPM.EPM_EntityId = EM.Entity_Id ");
                SQL.AppendLine(" AND EPM.EPM_ProductId= PC.Product_Id ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; }
        }

        /// <summary>
        /// This function will insert or update the Entity_Product_Mapping rows
        /// </summary>
        /// <param name="I_udtEntityProduct"></param>
        /// <param name="ip_address"></param>
        /// <param name="strUserID"></param>
        /// <param name="I_SelectedEId"></param>
        /// <param name="I_UpdateId"></param>
        /// <param name="I_ProductTag"></param>
        /// <returns></returns>
        internal bool DB_Insert_Entity_Product(Entity_Product_Map[] I_udtEntityProduct, string ip_address, string strUserID, string I_SelectedEId = "", string I_UpdateId = "", string I_ProductTag = "")
        {
            // Is_Resultvalue holds only the outcome of the most recent statement run in the loop.
            // The commit decision after the loop reads this value.
            bool Is_Resultvalue = false; int intRowCnt = 0;
            DataTable dtNew = null; string strSQL = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A single transaction is begun before the loop on the accessor fetched just
                // above.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Indexes run from 1 to Length - 1, so the element at index 0 is never read. With
                // fewer than two elements the body never runs, Is_Resultvalue stays false, and the
                // method rolls back and returns false.
                for (intRowCnt = 1; intRowCnt <= I_udtEntityProduct.Length-1; intRowCnt++)
                {                    
                    strSQL = "SELECT EPM_Id,EPM_ProductId FROM Entity_Product_Mapping WITH (NOLOCK)  ";
                    strSQL = strSQL + " WHERE EPM_ProductId =" + I_udtEntityProduct[intRowCnt].EPM_ProductId.ToString();
                    strSQL = strSQL + " AND EPM_EntityId=" + I_udtEntityProduct[intRowCnt].EPM_EntityId.ToString();
                    // Whether a mapping row already exists for this product and entity pair
                    // decides between the UPDATE branch and the INSERT branch.
                    dtNew = oConn.GetDataTable(strSQL);

                    if (dtNew.Rows.Count > 0)
                    {

                        // The existing row's id is stored into the array element so that
                        // DB_IU_EPM_Log can find the current row by EPM_ID for its old-value copy.
                        // Convert.ToInt16 throws an OverflowException for ids above 32767.
                        I_udtEntityProduct[intRowCnt].EPM_ID = (Convert.ToInt16(DB_Com_Methods.Get_Record_Value(dtNew.Rows[0], "EPM_ID")));
                        //Update Statement
                        strSQL = "UPDATE Entity_Product_Mapping WITH (ROWLOCK)  SET ";
                        strSQL = strSQL + " EPM_AutoSubscribeYN ='" + SqlText(I_udtEntityProduct[intRowCnt].EPM_AutoSubscribeYN) + "'";
                        strSQL = strSQL + " ,EPM_ActiveYN ='" + SqlText(I_udtEntityProduct[intRowCnt].EPM_ActiveYN) + "'";
                        strSQL = strSQL + " WHERE EPM_ProductId =" + I_udtEntityProduct[intRowCnt].EPM_ProductId.ToString();
                        strSQL = strSQL + " AND EPM_EntityId='" + I_udtEntityProduct[intRowCnt].EPM_EntityId.ToString() + "'";


                        // The audit is written before the UPDATE runs, so the 'O' log row copies
                        // the row's values from before the change. If the log call returns false,
                        // the UPDATE is not run and Is_Resultvalue keeps its previous value.
                        if (DB_IU_EPM_Log(I_udtEntityProduct, ip_address, strUserID, "U", intRowCnt, "", oConn))
                        {
                            // DB_IU_EPM_Log assigns oConn its own accessor and sets it to null in
                            // its finally. A new accessor must therefore be fetched here before
                            // the statement can run.
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            if (oConn.ExecuteSQL(strSQL.ToString()))
                            {
                                Is_Resultvalue = true;

                            }
                            else
                            {
                                Is_Resultvalue = false;

                            }
                        }

                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(I_udtEntityProduct[intRowCnt].EPM_ProductId.ToString()))
                        {

                            strSQL = "INSERT INTO Entity_Product_Mapping WITH (ROWLOCK) (EPM_ID,EPM_EntityID,EPM_ProductID,EPM_AutoSubscribeYN,EPM_ActiveYN)";
                            strSQL = strSQL + " VALUES (" + DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping", "EPM_ID").ToString() + ",";
                            strSQL = strSQL + " " + I_udtEntityProduct[intRowCnt].EPM_EntityId.ToString() + " , " + I_udtEntityProduct[intRowCnt].EPM_ProductId.ToString();
                            strSQL = strSQL + " ,'" + SqlText(I_udtEntityProduct[intRowCnt].EPM_AutoSubscribeYN) + "','" + SqlText(I_udtEntityProduct[intRowCnt].EPM_ActiveYN) + "')";



                            // For inserts the audit row is built from the array values with type
                            // "I", because the mapping row does not exist yet. The INSERT itself
                            // runs only if logging succeeds.
                            if (DB_IU_EPM_Log(I_udtEntityProduct, ip_address, strUserID, "I", intRowCnt, "", oConn))
                            {
                                // As in the update branch, oConn was cleared by DB_IU_EPM_Log and
                                // has to be fetched again.
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                if (oConn.ExecuteSQL(strSQL))
                                {
                                    Is_Resultvalue = true;

                                }
                                else
                                {
                                    Is_Resultvalue = false;

                                }
                            }
                        }
                    }

                }
                // The result of the last statement run decides whether to commit or roll back. If
                // no statement ran, the value is still false and the method rolls back.
                if (Is_Resultvalue)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }

            catch (Exception ex) { oConn.RollBackTransaction(true); throw new Exception("Error occurred at DB_Insert_Entity_Product : " + ex.Message, ex); }
            finally { oConn = null; }

        }

        /// <summary>
        /// This function will insert the Entity_Product_Map in to log for Audit Trail
        /// </summary>
        /// <param name="I_EPM_Data"></param>
        /// <param name="ip_address"></param>
        /// <param name="strUserID"></param>
        /// <param name="strIUDType"></param>
        /// <param name="i"></param>
        /// <param name="I_BandMode"></param>
        /// <param name="I_dbConn"></param>
        /// <returns></returns>
        internal bool DB_IU_EPM_Log(Entity_Product_Map[] I_EPM_Data, string ip_address, string strUserID, string strIUDType, int i, string I_BandMode, IFINIQDBAccess I_dbConn)
        {
            //'I': Inserting--> it will do direct Insert. 
            //'U'-Updating --> First SELECT Statement for AUDIT TRAIL and Then it will do inserting

            DataTable dt = new DataTable("Dummy");
            // Numbers the audit entries for one EPM_ID. Both rows written for one update share
            // this value.
            int Ll_iSequenceID = 0;
            bool Lb_DoInserting = false;
            string strSQL = "";

            try
            {
                // The method opens its own accessor. I_dbConn is only checked for null, which
                // decides whether this method commits or rolls back itself or leaves that to the
                // caller.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // If Log Table Not exists then Commit and Return 
                if (!oConn.IsTableExists("Entity_Product_Mapping_Log"))
                {
                    // A missing log table counts as success, so the caller goes on with its main
                    // write. The method commits only when no caller connection was passed.
                    if (I_dbConn == null)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                if (oConn==null)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);                    
                }
                

                // 1. Getting Sequence ID
                if (strIUDType.Trim()=="I")
                {
                    // An insert always starts its sequence at 1.
                    Ll_iSequenceID = 1;
                    Lb_DoInserting = true;
                }
                else if (strIUDType.Trim() == "U" | strIUDType.Trim() == "D")
                {
                    Lb_DoInserting = true;
                    // For an update or delete, the next sequence is the highest SequenceId already
                    // logged for this EPM_ID, plus one. MAX over no rows still returns one row,
                    // with NULL.
                    strSQL = "SELECT MAX(SequenceId) AS 'Cnt' FROM Entity_Product_Mapping_Log WHERE EPM_ID='" + I_EPM_Data[i].EPM_ID.ToString() + "'";
                    dt = oConn.GetDataTable(strSQL);
                    if (dt.Rows.Count > 0)
                    {
                        // A NULL or 0 maximum gives 1. A maximum of 3 gives 4, as shown below.
                        if (dt.Rows[0]["Cnt"] == DBNull.Value || (Convert.ToInt16(dt.Rows[0]["Cnt"].ToString()) == 0))
                        {
                            Ll_iSequenceID = 1;
                        }
                        else
                        {
                            Ll_iSequenceID = Convert.ToInt16(dt.Rows[0]["Cnt"].ToString()) + (1);
                        }
                    }
                }

                // 2. Inserting AUDIT TRAIL
                if (Lb_DoInserting)
                {
                    SQL = new StringBuilder("");

                    if (strIUDType.Trim()=="I")
                    {
                        // The insert branch writes a single 'N' row holding the incoming values.
                        Entity_Product_Map dr = I_EPM_Data[i];

                        SQL.AppendLine("INSERT INTO Entity_Product_Mapping_Log WITH (ROWLOCK) (");

                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN");

                        SQL.AppendLine(" ,Audit_Id,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,  Old_New_Flag, SequenceId, AuditIp )");
                        SQL.AppendLine(" VALUES(");

                        
                        SQL.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "EPM_ID").ToString() + ",");
                        SQL.AppendLine("'" + dr.EPM_EntityId.ToString() + "',");
                        SQL.AppendLine("'" + dr.EPM_ProductId.ToString() + "',");                       
                        SQL.AppendLine("'" + SqlText(dr.EPM_AutoSubscribeYN) + "',");
                        SQL.AppendLine("'" + SqlText(dr.EPM_ActiveYN) + "',");
                        // Audit_ID is taken from the log table's next value for that column.
                        SQL.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "Audit_ID").ToString() + "',");
                        SQL.AppendLine("'I','" + SqlText(strUserID) + "',CONVERT(DateTime, GetDate()),'','','','','',");
                        // 'N' marks the row as holding new values. The sequence number and IP
                        // address are written as quoted literals.
                        SQL.AppendLine(" 'N','" + (Ll_iSequenceID) + "','" + SqlText(ip_address) + "'");

                        SQL.AppendLine(" )");

                    }
                    else if (strIUDType.Trim() == "U")
                    {
                        // The update branch writes two log rows with the same SequenceId. First
                        // comes an 'O' copy of the current mapping row, made with INSERT ...
                        // SELECT and run at once below. Second comes an 'N' row with the incoming
                        // values, run at the end of the method.
                        Entity_Product_Map dr = I_EPM_Data[i];
                                               
                       SQL.AppendLine("INSERT INTO Entity_Product_Mapping_Log WITH (ROWLOCK)  (");

                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN,");

                        SQL.AppendLine("Audit_ID");
                        SQL.AppendLine(" ,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");

                        SQL.AppendLine(" ,Old_New_Flag,SequenceId,AuditIp");
                        SQL.AppendLine(" )( ");
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN,");                        
                        // The Audit_ID is computed once in C# and embedded as a constant in the
                        // SELECT list.
                        SQL.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "Audit_ID").ToString() + ",");
                        SQL.AppendLine(" 'U' As IUDType, '" + SqlText(strUserID) + "' As AuditActionBy,");
                        SQL.AppendLine(" CONVERT(DATETIME,Getdate()) As AuditActionAt, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5, 'O' As Old_New_Flag,  '" + (Ll_iSequenceID) + "' As SequenceId, '" + SqlText(ip_address) + " '  As AuditIp ");
                        SQL.AppendLine(" FROM Entity_Product_Mapping WHERE ");                        
                        // The row is matched by the EPM_ID that DB_Insert_Entity_Product stored in
                        // the element before calling this method.
                        SQL.AppendLine(" EPM_ID='" + dr.EPM_ID.ToString() + "')");
                        // Only the second insert's result decides this method's return value.
                        oConn.ExecuteSQL(SQL.ToString());

                        // 2) Insert new entry if it is updation call
                        Entity_Product_Map dr1 = I_EPM_Data[i];
                        SQL = new StringBuilder();

                        SQL.AppendLine("INSERT INTO Entity_Product_Mapping_Log WITH (ROWLOCK)  (");
                        SQL.AppendLine("EPM_ID,EPM_EntityId,EPM_ProductId,EPM_AutoSubscribeYN,EPM_ActiveYN");
                        SQL.AppendLine(",Audit_Id,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,  Old_New_Flag, SequenceId, AuditIp");

                        SQL.AppendLine(")");
                        SQL.AppendLine(" VALUES(");
                        SQL.AppendLine(dr1.EPM_ID.ToString() + ",");
                        SQL.AppendLine("'" + dr1.EPM_EntityId.ToString() + "',");
                        SQL.AppendLine("'" + dr1.EPM_ProductId.ToString() + "',");
                        SQL.AppendLine("'" + SqlText(dr1.EPM_AutoSubscribeYN) + "',");
                        SQL.AppendLine("'" + SqlText(dr1.EPM_ActiveYN) + "',");
                        // The new-values row fetches its own Audit_ID, separate from the one used
                        // for the old-values row.
                        SQL.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "Entity_Product_Mapping_Log", "Audit_ID").ToString() + "',");
                        SQL.AppendLine("'U','" + SqlText(strUserID) + "',CONVERT(DateTime, GetDate()),'','','','','',");
                        SQL.AppendLine(" 'N','" + (Ll_iSequenceID) + "','" + SqlText(ip_address) + "'");
                        SQL.AppendLine(" )");

                    }

                    // Runs the "I" statement or the second "U" statement. On success, the method
                    // commits only when it controls the transaction.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        if (I_dbConn == null)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        return true;
                    }
                    else
                    {
                        if (I_dbConn == null)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        return false;
                    }
                }
                else
                {
                    // Reached when strIUDType is not "I", "U" or "D". No audit row is written and
                    // false is returned, so DB_Insert_Entity_Product skips its statement.
                    if (I_dbConn == null)
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return false;
                }

            }
            catch (Exception ex)
            {
                // The error is rethrown with the method name prefixed and the original exception
                // kept as inner exception.
                oConn.RollBackTransaction(true); throw new Exception("Error occurred at DB_IU_EPM_Log : " + ex.Message, ex);
            }
            finally { oConn = null; }
        }
        #endregion

        #region Product Informations Module

        /// <summary>
        /// This function will get information related to the Product Class
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetProduct_Informations(bool flag)
        {
            // This local builder hides the SQL field.
            StringBuilder SQL = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                // The CASE expression maps 'I' to 'Include' and every other value, including NULL,
                // to 'Exclude'.
                SQL.AppendLine("SELECT Product_Id as [ProductId], Product_Code as [ProductCode], Product_Name as [ProductName], Internal_Product_Class as [InternalProductClass], (CASE WHEN Customer_Include_Exclude = 'I' THEN 'Include' ELSE 'Exclude' END) AS CustomerExcludeInclude");

                // Pass true only when the column exists, for example the result of
                // ProductDocumentType_Column_Exist. SQL Server rejects a query that names an
                // absent column.
                if (flag)
                {
                    SQL.AppendLine(",Product_Document_Type as [ProductDocumentType]");
                }

                SQL.AppendLine(" ,Tradable_Product as [TradableProduct], External_Product_Class as [ExternalProductClass], VisibilityBitMap, MappedUserGroups, Product_Rating, Sell_Product_Rating, product_group as [ProductGroup] ");

                // All products are returned, ordered by Product_Code.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " ORDER BY Product_Code");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex) { throw new Exception("Error occurred at DB_GetProduct_Informations : " + ex.Message, ex); }
            finally { oConn = null; }
        }

        /// <summary>
        /// Returns whether Product_Class has a Product_Document_Type column.
        /// </summary>
        internal bool ProductDocumentType_Column_Exist()
        {
            try
            {
                // Any failure is rethrown as a FaultException carrying the innermost exception's
                // message, which WCF passes to the client.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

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
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// This function will get Internal product Class
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetInternalProductClass()
        {
            StringBuilder SQL = null;
            try
            {
                DataTable dt = new DataTable("Dummy");
                SQL = new StringBuilder("");


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns the Data_Value lookup rows of Common_Data whose Data_Type is
                // 'Internal_Product_Class'.
                SQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) WHERE Data_Type = 'Internal_Product_Class'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex) { throw new Exception("Error occurred at DB_GetInternalProductClass() : " + ex.Message, ex); }
            finally { oConn = null; }
        }

        /// <summary>
        /// This function will delete the Product Information
        /// </summary>
        /// <param name="sProductIds"></param>
        /// <returns></returns>
        internal bool DB_DeleteProduct_Informations(string sProductIds)
        {
            StringBuilder SQL = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder("");
                // The ids pass through SqlIdList, so "5,7" becomes IN ('5','7'). The quoted values
                // are compared with Product_Id under SQL Server's type conversion rules.
                SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (ROWLOCK)  WHERE Product_Id IN (" + SqlIdList(sProductIds) + ")");

                // Returns the accessor's ExecuteSQL result as is.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {                    
                        return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex) { throw new Exception("Error occurred at DB_DeleteProduct_Informations() : " + ex.Message, ex); }
            finally { oConn = null; }

        }

        /// <summary>
        /// This function will Insert/Update Product_Class
        /// </summary>
        /// <param name="I_UdtProduct_Class"></param>
        /// <param name="strUserID"></param>
        /// <returns></returns>
        internal bool DB_InsertUpdate_Product_Class(ProductMasters[] I_UdtProduct_Class, string strUserID)
        {            
            int intCount = 0;
            bool blnRecordExists = false, blnGetIdentityIdFromSeedValue = false;
            StringBuilder sStrQuery = null;
            try
            {
                sStrQuery = new StringBuilder("");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The column check runs once per call, and its result is stored in
                // Col_Product_Document_Type_Exists for the statements built below.
                if (oConn.ColumnExists("Product_Class", "Product_Document_Type"))
                {
                    Col_Product_Document_Type_Exists = true;
                }
                else 
                {
                    Col_Product_Document_Type_Exists = false;
                }

                for (intCount = 0; intCount <= I_UdtProduct_Class.Length - 1; intCount++)
                {
                    blnRecordExists = false;
                    sStrQuery.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (NOLOCK) ");
                    sStrQuery.AppendLine(" WHERE Product_Id = '" + I_UdtProduct_Class[intCount].ProductId.ToString() + "'");
                    if (oConn.GetDataTable(sStrQuery.ToString()).Rows.Count > 0)
                    {
                        blnRecordExists = true;
                    }

                    // An existing product is updated field by field. Created_By and Created_At are
                    // overwritten with the current user and time.
                    if (blnRecordExists) //product exists in the table
                    {                        
                       
                        //Update query                        
                        sStrQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (ROWLOCK) SET Product_Name='" + SqlText(I_UdtProduct_Class[intCount].ProductName) + "',Customer_Include_Exclude='" + SqlText(I_UdtProduct_Class[intCount].CustomerExcludeInclude) + "',Internal_Product_Class='" + SqlText(I_UdtProduct_Class[intCount].InternalProductClass) + "'");

                        // Product_Document_Type is set only when the column exists. Otherwise the
                        // statement leaves it out completely.
                        if (Col_Product_Document_Type_Exists)
                        {                            
                            sStrQuery.AppendLine(" ,Product_Document_Type = '" + SqlText(I_UdtProduct_Class[intCount].ProductDocumentType) + "'");
                        }                        
                        
                        sStrQuery.AppendLine(" ,Tradable_Product= '" + SqlText(I_UdtProduct_Class[intCount].TradableProduct) + "'");
                        sStrQuery.AppendLine(" ,External_Product_Class= '" + SqlText(I_UdtProduct_Class[intCount].ExternalProductClass) + "'");
                        sStrQuery.AppendLine(" ,VisibilityBitMap= '" + SqlText(I_UdtProduct_Class[intCount].VisibilityBitMap) + "'");

                        sStrQuery.AppendLine(" ,MappedUserGroups= '" + SqlText(I_UdtProduct_Class[intCount].MappedUserGroups) + "'");


                        sStrQuery.AppendLine(" ,Product_Rating= '" + SqlText(I_UdtProduct_Class[intCount].Product_Rating) + "'");
                        sStrQuery.AppendLine(" ,Sell_Product_Rating= '" + SqlText(I_UdtProduct_Class[intCount].Sell_Product_Rating) + "'");
                        sStrQuery.AppendLine(" ,product_group= '" + SqlText(I_UdtProduct_Class[intCount].ProductGroup) + "'");
                        sStrQuery.AppendLine(",Created_By='" + SqlText(strUserID) + "', Created_At= getdate() WHERE Product_Id='" + I_UdtProduct_Class[intCount].ProductId.ToString() + "'");

                       

                    }
                    else // new product so creating new records in the table
                    {
                        // When Product_Id is an identity column, it is left out of both the column
                        // list and the values, so the database assigns it. Otherwise an id is
                        // taken from GetNextValue.
                        if (oConn.IsIdentitySet("Product_Class", "Product_Id"))
                        {
                            blnGetIdentityIdFromSeedValue = true;
                        }
                        else
                        {
                            blnGetIdentityIdFromSeedValue = false;
                        }

                        // insert query
                        sStrQuery.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (ROWLOCK)  (" + (blnGetIdentityIdFromSeedValue ? "" : "Product_Id, ") + "PRODUCT_CODE, PRODUCT_NAME, INTERNAL_PRODUCT_CLASS, CUSTOMER_INCLUDE_EXCLUDE, CREATED_BY, CREATED_AT");

                        if (Col_Product_Document_Type_Exists)
                        {                            
                            sStrQuery.AppendLine(" ,Product_Document_Type");
                        }                        
                    
                        sStrQuery.AppendLine(" , Tradable_Product, External_Product_Class,VisibilityBitMap,MappedUserGroups,Product_Rating,Sell_Product_Rating, product_group ");

                        sStrQuery.AppendLine(" ) VALUES (");
                        if (!blnGetIdentityIdFromSeedValue)
                        {
                            // The generated id is written back into the array element, so the
                            // caller can read the new product's id.
                            I_UdtProduct_Class[intCount].ProductId = DB_Com_Methods.GetNextValue(oConn, "Product_Class", "PRODUCT_ID");                   
                        
                           sStrQuery.AppendLine(I_UdtProduct_Class[intCount].ProductId.ToString() + ",");
                        }
                    
                      sStrQuery.AppendLine("'" + SqlText(I_UdtProduct_Class[intCount].ProductCode) + "','" + SqlText(I_UdtProduct_Class[intCount].ProductName) + "','" + SqlText(I_UdtProduct_Class[intCount].InternalProductClass) + "', '" + SqlText(I_UdtProduct_Class[intCount].CustomerExcludeInclude) + "','" + SqlText(strUserID) + "',getdate()");

                        // The value is added only when the column was added to the column list
                        // above, which keeps the column and value counts equal.
                        if (Col_Product_Document_Type_Exists)
                        {
                             sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].ProductDocumentType) + "'");
                        }

                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].TradableProduct) + "' ");
                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].ExternalProductClass) + "' ");
                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].VisibilityBitMap) + "' ");
                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].MappedUserGroups) + "' ");
                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].Product_Rating) + "' ");
                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].Sell_Product_Rating) + "' ");
                        sStrQuery.AppendLine(" ,'" + SqlText(I_UdtProduct_Class[intCount].ProductGroup) + "' ");
                        sStrQuery.AppendLine(" )");


                    }

                    if (oConn.ExecuteSQL(sStrQuery.ToString()))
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
            catch (Exception)
            {
                // Every exception is caught and reported as false, so callers receive no error
                // text from this method.
                return false;
            }
            finally { oConn = null; }
        }

        /// <summary>
        /// This function will check duplicates information. 
        /// </summary>
        /// <param name="sProductId"></param>
        /// <param name="sProductName"></param>
        /// <param name="sProductCode"></param>
        /// <returns></returns>
        internal DataTable DB_CheckDuplicate(string sProductId, string sProductName, string sProductCode)
        {
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder("");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT COUNT(Product_Id) AS Total FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());
                // Counts the products that match both the name and the code.
                SQL.AppendLine(" WHERE Product_Name = '" + SqlText(sProductName) + "' AND Product_Code = '" + SqlText(sProductCode) + "'");

                // When an id is given, that product is excluded, so editing product 5 with its own
                // name and code counts 0. With no id, every matching product is counted.
                if (!string.IsNullOrEmpty(sProductId))
                {
                    SQL.AppendLine(" AND Product_Id <> '" + SqlText(sProductId) + "'");
                }
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex) { throw new Exception("Error occurred at DB_CheckDuplicate() : " + ex.Message, ex); }
            finally { oConn = null; }
        }

        internal DataTable DB_GetApplicationUserGroups()
        {
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder("");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns the ids of users whose Role is 'Application', aliased to Data_Value to
                // match the column name returned by DB_GetInternalProductClass.
                SQL.AppendLine("select U_Id as Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..users WITH (NOLOCK) where Role='Application'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex) { throw new Exception("Error occurred at DB_GetApplicationUserGroups() : " + ex.Message, ex); }
            finally { oConn = null; }
        }
        #endregion
    }
}

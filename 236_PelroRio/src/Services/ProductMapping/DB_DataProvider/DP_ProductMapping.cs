/*
 * Reads and changes the links between customers and products in the common database, and writes an
 * audit row for each change. Read methods build one SELECT, run it on a fresh accessor and return
 * the DataTable. Write methods follow a fixed order: DB_Get_Audit_Trail_SQL builds an INSERT that
 * copies the current Customer_Product_Map row as an "O" (old) image, the change runs, and a second
 * INSERT records the "N" (new) image. DB_Process_Mapping also fills the AccountNote and AliasCode
 * columns of CustomerDetails and logs that change through CustomerManager. Every public method
 * turns any exception into a FaultException that carries the base exception's message.
 */
using System;
using System.Linq;
using System.Data;
using System.ServiceModel;
using System.Text;
using System.Net;

using PelroRio.Services.ProductMapping.DataContract;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.Services.Static.CustomerAccount.DB_Provider;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.ProductMapping.DB_DataProvider
{
    /// <summary>
    /// Instances keep per-call state in fields, so each public method sets that state at its start
    /// and resets it when it returns.
    /// </summary>
    public class DP_ProductMapping
    {
        /// <summary>
        /// strSQL and Con are set at the start of each public method and set to null in its finally
        /// block, so they hold values only while one call runs. DB_Get_Audit_Trail_SQL takes its
        /// own Con parameter instead of using this field.
        /// </summary>
        StringBuilder strSQL;
        IFINIQDBAccess Con;

        /// <summary>
        /// Used by DB_Process_Mapping to write the customer audit trail on the same accessor and
        /// transaction before CustomerDetails is updated.
        /// </summary>
        CustomerManager DBcon;
        //Added for Logging IP
        string myIP = "";
        /// <summary>
        /// Both fields are refilled from DNS at the start of DB_Get_Audit_Trail_SQL and
        /// DB_Process_Mapping. myIP holds the host name, and that value is what goes into AuditIp
        /// and into the customer audit trail.
        /// </summary>
        string sMachineIP = "";

        /// <summary>
        /// Creates the CustomerManager once per instance; every DB_Process_Mapping call on this
        /// instance reuses it.
        /// </summary>
        public DP_ProductMapping()
        {
            DBcon = new CustomerManager();

        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is placed
        /// in, e.g. O'Neil becomes O''Neil. A null value becomes an empty string, because
        /// Convert.ToString(object) returns String.Empty for null.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns the customer's name together with the Id and Name of the entity it belongs to.
        /// It joins CustomerDetails in the customer database to Entity_Master in the common
        /// database on Customer_Entity_Id. An unknown customer Id yields an empty table.
        /// </summary>
        public DataTable DB_Get_CustomerNameAndEntity(string I_sCustomerId)
        {
            try
            {
                strSQL = new StringBuilder();
                // The accessor is opened on the common database, but the query names each table
                // with its database prefix, so both databases can be read through it.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append(" SELECT CD.CustomerName,EM.Entity_Id,EM.Entity_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                strSQL.Append(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC());
                strSQL.Append(" WHERE CD.CustomerID = '" + SqlValue(I_sCustomerId) + "'");
                strSQL.Append(" AND CD.Customer_Entity_Id = EM.Entity_Id ");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Callers receive a FaultException that carries only the innermost exception's
                // message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clears the shared fields even when the query throws, so the next call starts
                // with fresh state.
                Con = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Stores I_strAgreementDate in CP_Misc2 of the customer's row for one product. Three
        /// statements run in order: the old-image audit insert, the UPDATE, and the new-image audit
        /// insert. It returns true only when all three report success. Once the first audit insert
        /// has run, a later failure returns false.
        /// </summary>
        public bool DB_Update_Agreement_Date(string I_strCustomerId, string I_strAgreementDate,string  I_strProductId,string UserID, bool bCP_Active_YN)
        {
            string strMsg = "";
            bool retValue = false;

            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Audit Trail
                strMsg = DB_Get_Audit_Trail_SQL(I_strCustomerId, I_strProductId, "U", "O", "", bCP_Active_YN, UserID, Con);
                // The audit SQL must run before the UPDATE so that the log row it writes holds the
                // value CP_Misc2 had before the change.
                strSQL.Append(strMsg);
                // A false result from ExecuteSQL skips every later step, and retValue is still
                // false at the return.
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    strSQL = new StringBuilder();
                    strSQL.Append(" ");

                    // ROWLOCK limits the lock to the rows that match the customer and product Ids.
                    strSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map with (ROWLOCK) ");
                    strSQL.Append(" SET CP_Misc2='" + SqlValue(I_strAgreementDate) + "'");
                    strSQL.Append(" WHERE CP_Product_Id = '" + SqlValue(I_strProductId) + "'");
                    strSQL.Append(" AND CP_Customer_Id ='" + SqlValue(I_strCustomerId) + "'");

                    if (Con.ExecuteSQL(strSQL.ToString()))
                    {
                        // Built again after the UPDATE so that this audit row copies the row with
                        // the new CP_Misc2. The "N" call reuses the sequence number the "O" row
                        // just took, which pairs the two log rows.
                        strSQL = new StringBuilder();
                        //Audit Trail
                        strMsg = DB_Get_Audit_Trail_SQL(I_strCustomerId, I_strProductId, "U", "N", "", bCP_Active_YN, UserID, Con);
                        strSQL.Append(strMsg);
                        if (Con.ExecuteSQL(strSQL.ToString()))
                        {
                            return retValue = true;
                        }
                        else
                        {
                            retValue = false;
                        }
                    }
                    else
                    {
                        retValue = false;
                    }
                }
                return retValue;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Checks whether the given table has a CP_Active_YN column. The bCP_Active_YN flags taken
        /// by the other methods add that column to their SQL.
        /// </summary>
        public bool DB_Is_Column_Exists(string I_sTableName)
        {
            bool retValue = false;
            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                if (Con.ColumnExists(I_sTableName, "CP_Active_YN"))
                {
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }
                return retValue;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists the products that the entity has set to be subscribed automatically and that are
        /// active, joining Entity_Product_mapping to Product_Class on the product Id.
        /// </summary>
        public DataTable DB_Get_EntityProducts(DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only the exact string "Y" matches here. DB_Get_CustomerProduct also accepts
                // "YES" and any letter case.
                if (I_DC_Get_EntityProductsIN.AllowDynamicCustomerProductMapping.ToString() == "Y")
                {
                    strSQL.Append(" SELECT DISTINCT(Internal_Product_Class),Product_Name,EPM_ProductId [Product_Id]" + Environment.NewLine);
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_mapping EPM WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK)" + Environment.NewLine);
                    strSQL.Append(" Where PC.Product_Id = EPM.EPM_productId " + Environment.NewLine);
                    strSQL.Append(" AND EPM_AutoSubscribeYN = 'Y'" + Environment.NewLine);
                    strSQL.Append(" AND EPM_EntityId = '" + SqlValue(I_DC_Get_EntityProductsIN.EntityId) + "' ");
                    strSQL.Append(" AND EPM_ActiveYN = 'Y'");
                }

                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the product list for one customer in one of three query forms, chosen by the
        /// multi-entity and dynamic-mapping flags. If the query returns no rows, a second query is
        /// run so the caller still gets the customer's name and entity. CP_Misc2 is returned as
        /// CP_Agreement_Date, with an empty string where no mapping row exists.
        /// </summary>
        public DataTable DB_Get_CustomerProduct(DC_Get_EntityProductsIN I_Get_EntityProductsIN)
        {
            DataTable dt1 = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Matches "Y" or "YES" in any letter case. A null flag makes ToUpper throw, and
                // that surfaces as a FaultException.
                if (I_Get_EntityProductsIN.IsMultiEntityEnabled.ToUpper() == "Y" || I_Get_EntityProductsIN.IsMultiEntityEnabled.ToUpper() == "YES")
                {
                    if (I_Get_EntityProductsIN.AllowDynamicCustomerProductMapping.ToUpper() == "Y" || I_Get_EntityProductsIN.AllowDynamicCustomerProductMapping.ToUpper() == "YES")
                    {
                        // Dynamic multi-entity case: T1 lists the entity's products whose
                        // EPM_AutoSubscribeYN is 'N'. Left joins keep every such product whether
                        // or not this customer has a mapping row for it.
                        strSQL.Append(" SELECT DISTINCT(PC.Internal_Product_Class),PC.Product_Name,PC.Product_Id ");
                        strSQL.Append(" ,COALESCE(CP_Misc2,'') as CP_Agreement_Date ");
                        // CP_Active_YN is selected only when the caller reports that the column
                        // exists, so the SELECT matches the table.
                        if (I_Get_EntityProductsIN.bCP_Active_YN)
                        {
                            strSQL.Append(" ,CP_Active_YN ");
                        }
                        strSQL.Append(" FROM (SELECT DISTINCT(Internal_Product_Class),Product_Name,EPM_ProductId [Product_Id]  ");
                        strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_mapping EPM WITH(NOLOCK), ");
                        strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                        strSQL.Append(" Where PC.Product_Id = EPM.EPM_productId AND EPM_AutoSubscribeYN = 'N' ");
                        strSQL.Append(" AND EPM.EPM_EntityId = '" + SqlValue(I_Get_EntityProductsIN.EntityId) + "')T1 ");
                        strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_product_map CP WITH(NOLOCK) ");
                        strSQL.Append(" ON T1.Product_Id = CP_product_Id AND CP_Customer_Id = '" + SqlValue(I_Get_EntityProductsIN.CustomerId) + "'");
                        strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC WITH(NOLOCK)");
                        strSQL.Append(" ON T1.Product_Id = PC.Product_Id ");
                    }
                    else
                    {
                        // Multi-entity without dynamic mapping: the right join returns every
                        // product in product_class. Mapping columns are filled only where this
                        // customer has a row for that product.
                        strSQL.Append(" SELECT DISTINCT(Internal_Product_Class),Product_Name ");
                        strSQL.Append(" ,Product_Id,COALESCE(CP_Misc2,'') as CP_Agreement_Date ");
                        if (I_Get_EntityProductsIN.bCP_Active_YN)
                        {
                            strSQL.Append(",CP_Active_YN");
                        }
                        strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_product_map CP WITH(NOLOCK)");
                        strSQL.Append(" RIGHT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC WITH(NOLOCK) ");
                        strSQL.Append(" ON CP_product_Id = PC.Product_Id ");
                        strSQL.Append(" AND CP_Customer_Id = '" + SqlValue(I_Get_EntityProductsIN.CustomerId) + "'");
                    }
                }
                else
                {
                    // Single-entity case: every product class appears, with CP_Customer_Id filled
                    // only for products mapped to this customer. CP_Active_YN is never selected in
                    // this form.
                    strSQL.Append(" SELECT DISTINCT(Internal_Product_Class),Product_Name,CP_Customer_Id [CustomerId],Product_Id,PRODUCTS.CustomerName");
                    strSQL.Append(" ,COALESCE(CP_Misc2,'') as CP_Agreement_Date FROM " + PELRORIO_DBN.Instance().CommonDBName);
                    strSQL.Append("..Customer_product_map CP " + DB_Com_Methods.WNLC());
                    strSQL.Append(" RIGHT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC  " + DB_Com_Methods.WNLC());
                    strSQL.Append(" ON CP_product_Id = PC.Product_Id  ");
                    strSQL.Append(" AND CP_Customer_Id = '" + SqlValue(I_Get_EntityProductsIN.CustomerId) + "'");
                }
                dt1 = Con.GetDataTable(strSQL.ToString());

                // Fallback when no product rows were found: one row per customer and entity match,
                // with the product columns and CP_Agreement_Date set to empty strings.
                if (dt1.Rows.Count <= 0)
                {
                    // Clear reuses the builder, so the second query does not carry text from the
                    // first.
                    strSQL.Clear();
                    strSQL.Append(" SELECT CustomerID,CustomerName,Entity_Name,'' as Product_Id, '' as Product_Name,Customer_Entity_Id ");
                    strSQL.Append(",'' as CP_Agreement_Date");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK),");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK)");
                    strSQL.Append(" WHERE EM.Entity_Id = CD.Customer_Entity_Id ");
                    strSQL.Append(" AND CustomerID = '" + SqlValue(I_Get_EntityProductsIN.CustomerId) + "'");
                    dt1 = Con.GetDataTable(strSQL.ToString());
                }
                return dt1;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns, without running it, an INSERT … SELECT that copies the customer's current
        /// Customer_Product_Map row into Customer_Product_Map_Log. The copy is tagged with IUDType,
        /// OldNewType, UserID, the current time, the host name and a sequence number. The given Con
        /// is used only for reads: the sequence lookup and GetNextValue for AuditId. The caller
        /// must execute the returned SQL. If no mapping row matches, the INSERT copies nothing.
        /// </summary>
        public string DB_Get_Audit_Trail_SQL(string CustomerId, string ProductId, string IUDType, string OldNewType, string SequenceId, bool bCP_Active_YN, string UserID, IFINIQDBAccess Con)
        {
            StringBuilder SqlCntSeq = new StringBuilder();
            StringBuilder TmpSQL = new StringBuilder();
            DataTable dt1 = new DataTable();
            try
            {
                myIP = Dns.GetHostName();
                // Takes the second address that DNS returns for this host (none where it resolves
                // to only one). The audit row stores the host name in myIP, not this address.
                sMachineIP = Dns.GetHostAddresses(myIP).ElementAtOrDefault(1)?.ToString();

                // An empty SequenceId asks the method to compute one from the log. Any other value
                // is written as given.
                if (SequenceId == "")
                {
                    // For a new image "N", it takes the current highest SequenceId for this
                    // customer and product, so the row pairs with the "O" row already written.
                    // Example: the log's maximum is 4, so the "O" call returns 5, that row is
                    // inserted with 5, and the later "N" call reads 5 again.
                    if (OldNewType == "N")
                    {
                        SqlCntSeq.Append(" SELECT  ISNULL(MAX(SequenceId), 0)  AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map_Log " + DB_Com_Methods.WNLC());
                        SqlCntSeq.Append(" WHERE CP_Customer_Id = '" + SqlValue(CustomerId.Trim()) + "' AND CP_Product_Id = '" + SqlValue(ProductId) + "'");
                        SequenceId = Con.ExecuteStringScalar(SqlCntSeq.ToString(), "");
                        // An empty log gives 0, which becomes 1, so an "N" row written with no
                        // earlier "O" row still starts at 1.
                        if (Convert.ToInt32(SequenceId) == 0)
                        {
                            SequenceId = "1";
                        }

                    }
                    else
                    {
                        // For an old image "O", it takes the highest SequenceId plus one, which
                        // starts a new pair. An empty log yields 1.
                        SqlCntSeq.Append(" SELECT  ISNULL(MAX(SequenceId), 0) + 1 AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map_Log " + DB_Com_Methods.WNLC());
                        SqlCntSeq.Append(" WHERE CP_Customer_Id = '" + SqlValue(CustomerId.Trim()) + "' AND CP_Product_Id = '" + SqlValue(ProductId) + "'");
                        SequenceId = Con.ExecuteStringScalar(SqlCntSeq.ToString(), "");
                    }
                }
                // The column list and the SELECT list below must stay in the same order.
                // CP_Active_YN is added to both or to neither.
                TmpSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + " ..Customer_Product_Map_Log( ");
                TmpSQL.Append(" AuditId,CP_Customer_Id,CP_Product_Id,CP_Include_Exclude,Created_By, ");
                TmpSQL.Append(" Created_At,CP_Misc1,CP_Misc2,CP_Misc3,CP_Misc4,CP_Misc5, ");
                TmpSQL.Append(" IUDType,Old_New_Flag,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,");
                TmpSQL.Append(" AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,SequenceId ");
                if (bCP_Active_YN)
                {
                    TmpSQL.Append(" ,CP_Active_YN ");
                }
                TmpSQL.Append(" ) ");

                // The AuditId value comes from DB_Com_Methods.GetNextValue when the SQL is built,
                // so it is fixed as a literal in the returned text.
                TmpSQL.Append(" SELECT " + DB_Com_Methods.GetNextValue(Con, "Customer_product_map_Log", "AuditId", PELRORIO_DBN.Instance().CommonDBName).ToString() + " AS AuditId,");
                TmpSQL.Append(" CP_Customer_Id,CP_Product_Id,CP_Include_Exclude,Created_By, ");
                TmpSQL.Append(" Created_At,CP_Misc1,CP_Misc2,CP_Misc3,CP_Misc4,CP_Misc5, ");
                // Only these values come from the caller. All CP_ columns are copied from the live
                // mapping row as it stands when the SQL executes.
                TmpSQL.Append(" '" + SqlValue(IUDType) + "','" + SqlValue(OldNewType) + "','" + SqlValue(UserID) + "',GetDate(),'' as AuditMisc1,'' as AuditMisc2, ");
                TmpSQL.Append(" '' as AuditMisc3,'' as AuditMisc4,'' as AuditMisc5,'" + SqlValue(myIP) + "' as AuditIp,'" + SqlValue(SequenceId) + " '");
                if (bCP_Active_YN)
                {
                    TmpSQL.Append(" ,CP_Active_YN ");
                }
                // NOLOCK lets the copy read the row without waiting on locks held by other
                // transactions.
                TmpSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_product_Map with (nolock) ");

                TmpSQL.Append(" WHERE CP_Customer_ID ='" + SqlValue(CustomerId) + "' AND CP_Product_Id ='" + SqlValue(ProductId) + "' ");

                return TmpSQL.ToString();

            }
            catch (Exception ex)
            {

                // The sequence lookup or GetNextValue failing makes the caller receive a
                // FaultException instead of SQL.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SqlCntSeq = null;

            }
        }

        /// <summary>
        /// First applies removals from udtMapDeleteProduct_Info, then additions or reactivations
        /// from udtMapProduct_Info. Each phase ends in its own commit or rollback. When both arrays
        /// are given, the returned value reflects the second phase only. When both are null it
        /// returns false. CustomerDetails AccountNote and AliasCode are cleared or set by product
        /// class, and custmgrdata is changed to match before the customer audit trail is written.
        /// </summary>
        public bool DB_Process_Mapping(DC_PelroRio_Product_Info[] udtMapProduct_Info, DC_PelroRio_Product_Info[] udtMapDeleteProduct_Info, DC_Process_Mapping_Arg I_Process_Mapping_Arg, PelroRio.DataContracts.Static.CustomerAccount.CustomerManagerData custmgrdata)
        {
            bool retValue = false;
            string strMsg = "";
            bool bUpdate = false;
            string strAccNote = "";
            string strAliasCode = "";

            StringBuilder SqlAccNote = new StringBuilder();
            StringBuilder SqlAliasCode = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            StringBuilder SqlCustomerDetails = new StringBuilder();
            // Separate from DBcon. This instance is used only to queue the "PRODUCTMAPPING" notice
            // for the verifier.
            CustomerManager customerMgr = new CustomerManager();

            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                myIP = Dns.GetHostName();
                sMachineIP = Dns.GetHostAddresses(myIP).ElementAtOrDefault(1)?.ToString();
                // With both arrays null, no SQL runs and retValue stays false.
                if (udtMapProduct_Info != null || udtMapDeleteProduct_Info != null)
                {

                    if (udtMapDeleteProduct_Info != null)
                    {
                        for (int i = 0; i < udtMapDeleteProduct_Info.Length; i++)
                        {

                            // Process_Config "Y" removes the mapping row. Any other value keeps
                            // the row and marks it inactive. The IUDType of the old image, "D" or
                            // "U", records which of the two happened.
                            if (I_Process_Mapping_Arg.Process_Config.ToUpper() == "Y")
                            {                                
                                //Audit Trail
                                strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapDeleteProduct_Info[i].Product_Id, "D", "O", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                            }
                            else
                            {
                                //Audit Trail
                                strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapDeleteProduct_Info[i].Product_Id, "U", "O", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                            }

                            // The old-image SQL is built before the transaction starts, so its
                            // sequence and AuditId lookups run outside the transaction.
                            Con.BeginTransaction(OnErrorAction.RollBack);
                            if (I_Process_Mapping_Arg.Process_Config.ToUpper() == "Y")
                            {
                                // In delete mode the old image must be written before the DELETE,
                                // because after it the INSERT … SELECT would find no row to copy.
                                if (Con.ExecuteSQL(strMsg))
                                {
                                    SqlAccNote.Clear();
                                    SqlAccNote.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map");
                                    SqlAccNote.Append(" WHERE CP_Customer_Id = '" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "'");
                                    SqlAccNote.Append(" AND CP_Product_Id = '" + SqlValue(udtMapDeleteProduct_Info[i].Product_Id) + "'");
                                }
                                else
                                {
                                    bUpdate = false;
                                    break;
                                }

                            }
                            else
                            {
                                // Soft removal keeps the row but sets CP_Active_YN to 'N' and
                                // CP_Include_Exclude to 'E'.
                                SqlAccNote.Clear();
                                SqlAccNote.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map with (ROWLOCK) ");
                                SqlAccNote.Append(" SET CP_Active_YN = 'N' ");
                                SqlAccNote.Append(" ,CP_Include_Exclude = 'E' ");
                                SqlAccNote.Append(" WHERE CP_Customer_Id = '" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "'");
                                SqlAccNote.Append(" AND CP_Product_Id = '" + SqlValue(udtMapDeleteProduct_Info[i].Product_Id) + "'");
                            }



                            // Builds one SET clause for CustomerDetails across the whole loop. ELN
                            // and TRANCHE products blank AccountNote, and DCD products blank
                            // AliasCode. The IndexOf checks keep a column from being added twice
                            // when several products of one class are removed.
                            if (udtMapDeleteProduct_Info[i].Product_Class == "ELN" || udtMapDeleteProduct_Info[i].Product_Class == "TRANCHE")
                            {
                                // custmgrdata.AccountNote is cleared only when the clause is still
                                // empty at this point. The same holds for AliasCode in the DCD
                                // branch below.
                                if (SqlCustomerDetails.ToString().Trim().Length < 1)
                                {
                                    custmgrdata.AccountNote = "";
                                    if (SqlCustomerDetails.ToString().IndexOf("AccountNote") < 1)
                                    {
                                        SqlCustomerDetails.Append(" AccountNote =''");
                                    }

                                }
                                else if (SqlCustomerDetails.ToString().IndexOf("AccountNote") < 1)
                                {
                                    SqlCustomerDetails.Append(" ,AccountNote=''");
                                }
                            }
                            else if (udtMapDeleteProduct_Info[i].Product_Class == "DCD")
                            {
                                if (SqlCustomerDetails.ToString().Trim().Length < 1)
                                {
                                    custmgrdata.AliasCode = "";
                                    if (SqlCustomerDetails.ToString().IndexOf("AliasCode") < 1)
                                    {
                                        SqlCustomerDetails.Append("AliasCode=''");
                                    }

                                }
                                else if (SqlCustomerDetails.ToString().IndexOf("AliasCode") < 1)
                                {
                                    SqlCustomerDetails.Append(" ,AliasCode=''");
                                }
                            }

                            // Delete mode: the old image has already run, so here the DELETE runs
                            // and then the new image. The new image finds no row and copies
                            // nothing.
                            if (I_Process_Mapping_Arg.Process_Config.ToUpper() == "Y")
                            {
                                if (Con.ExecuteSQL(SqlAccNote.ToString()))
                                {
                                    strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapDeleteProduct_Info[i].Product_Id, "U", "N", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                                    if (Con.ExecuteSQL(strMsg))
                                    {
                                        // When the entity has this config flag switched on, the
                                        // customer is queued as changed by "PRODUCTMAPPING".
                                        // Customer_Entity_Id must convert to an int, or the whole
                                        // call faults.
                                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("HighlightCustomerChangesToVerifierOnVerification", Convert.ToInt32(custmgrdata.Customer_Entity_Id), ""))
                                        {
                                            customerMgr.DB_Q_Insert_InfoChanged_Customer(I_Process_Mapping_Arg.CustomerID, "PRODUCTMAPPING");
                                        }
                                        bUpdate = true;
                                    }
                                    else
                                    {
                                        bUpdate = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Soft mode runs all three steps here in order: old image, UPDATE,
                                // then new image. A failure in any step breaks the loop with
                                // bUpdate false.
                                if (Con.ExecuteSQL(strMsg))
                                {
                                    if (Con.ExecuteSQL(SqlAccNote.ToString()))
                                    {
                                        strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapDeleteProduct_Info[i].Product_Id, "U", "N", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                                        if (Con.ExecuteSQL(strMsg))
                                        {
                                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("HighlightCustomerChangesToVerifierOnVerification", Convert.ToInt32(custmgrdata.Customer_Entity_Id), ""))
                                            {
                                                customerMgr.DB_Q_Insert_InfoChanged_Customer(I_Process_Mapping_Arg.CustomerID, "PRODUCTMAPPING");
                                            }
                                            bUpdate = true;
                                        }
                                        else
                                        {
                                            bUpdate = false;
                                            break;
                                        }
                                    }

                                }
                            }



                        }
                        // bUpdate holds the result of the last product that was handled, and any
                        // failure breaks the loop with it set to false. The CustomerDetails update
                        // runs only if that result is true and some column was queued.
                        if (bUpdate)
                        {
                            if (SqlCustomerDetails.Length > 0)
                            {
                                sb.Append(" UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..Customerdetails with (ROWLOCK) SET " + SqlCustomerDetails.ToString());
                                sb.Append(" WHERE CustomerId = '" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "'");
                                if (sb.Length > 0)
                                {
                                    // The customer audit trail is written on the same Con before
                                    // CustomerDetails changes. If it fails, the UPDATE is skipped
                                    // and the phase rolls back.
                                    if (DBcon.DB_Insert_Update_CustomerAuditTrail(custmgrdata, "U", true, true, I_Process_Mapping_Arg.UserID, I_Process_Mapping_Arg.GlobalServerDate, myIP, Con))
                                    {
                                        if (Con.ExecuteSQL(sb.ToString()))
                                        {
                                            bUpdate = true;
                                        }
                                        else
                                        {
                                            bUpdate = false;
                                        }
                                    }
                                    else
                                    {
                                        bUpdate = false;
                                    }
                                }
                            }

                        }
                        // One commit or rollback closes the delete phase for every product handled
                        // in the loop.
                        if (bUpdate)
                        {
                            Con.CommitTransaction(OnErrorAction.RollBack, true);
                            retValue = true;
                        }
                        else
                        {
                            Con.RollBackTransaction(true);
                            retValue = false;
                        }

                    }
                    // For each product to map, it checks whether a mapping row already exists. A
                    // missing row is inserted as included and active at once. An existing row is
                    // reactivated only when bCP_Active_YN is set, and that UPDATE runs later
                    // between its audit images. An existing row with the flag off is left as it
                    // is.
                    if (udtMapProduct_Info != null)
                    {
                        bool boolMapProYn = false;
                        DataTable dt = new DataTable();
                        for (int i = 0; i < udtMapProduct_Info.Length; i++)
                        {
                            boolMapProYn = false;
                            // A transaction is begun for every product. Commit or rollback is
                            // called once, after the loop.
                            Con.BeginTransaction(OnErrorAction.RollBack);
                            strSQL.Clear();
                            strSQL.Append(" SELECT CP_Product_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map with (NOLOCK) ");
                            strSQL.Append(" WHERE CP_Customer_Id='" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "' AND CP_Product_Id='" + SqlValue(udtMapProduct_Info[i].Product_Id) + "'");

                            dt = Con.GetDataTable(strSQL.ToString());
                            // Any existing row for this customer and product means an UPDATE is
                            // needed rather than an INSERT.
                            if (dt.Rows.Count > 0)
                            {
                                if (I_Process_Mapping_Arg.bCP_Active_YN)
                                {
                                    boolMapProYn = true;
                                    strSQL.Clear();
                                    strSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map with (ROWLOCK) ");
                                    strSQL.Append(" SET CP_Active_YN ='Y' ");
                                    strSQL.Append(" ,CP_Include_Exclude = 'I' ");
                                    // A null or empty converted agreement date falls back to
                                    // Core_Date.PelroRioCurrentDate, so a reactivated row always
                                    // gets a CP_Misc2 value.
                                    if (Core_Date.PelroRioDate(udtMapProduct_Info[i].CP_Agreement_Date) == null || Core_Date.PelroRioDate(udtMapProduct_Info[i].CP_Agreement_Date) == "")
                                    {
                                        strSQL.Append(" ,CP_Misc2= '" + Core_Date.PelroRioCurrentDate() + "'");
                                    }
                                    else
                                    {
                                        strSQL.Append(" ,CP_Misc2= '" + SqlValue(Core_Date.PelroRioDate(udtMapProduct_Info[i].CP_Agreement_Date)) + "'");
                                    }
                                    strSQL.Append(" WHERE CP_Customer_Id ='" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "'");
                                    strSQL.Append(" AND CP_Product_Id='" + SqlValue(udtMapProduct_Info[i].Product_Id) + "'");
                                }
                            }
                            else
                            {
                                // New rows always take the current date in CP_Misc2, not the
                                // agreement date the caller supplied.
                                strSQL.Clear();
                                strSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + " ..Customer_Product_Map ");
                                strSQL.Append(" (CP_Customer_Id,CP_Product_Id,CP_Include_Exclude,Created_By,Created_At,CP_Misc2 ");
                                if (I_Process_Mapping_Arg.bCP_Active_YN)
                                {
                                    strSQL.Append(" ,CP_Active_YN ");
                                }
                                strSQL.Append(" ) ");
                                strSQL.Append(" VALUES ");
                                strSQL.Append(" ('" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "','" + SqlValue(udtMapProduct_Info[i].Product_Id) + "','I','" + SqlValue(I_Process_Mapping_Arg.UserID) + "',GETDATE(),'" + Core_Date.PelroRioCurrentDate() + "'");
                                if (I_Process_Mapping_Arg.bCP_Active_YN)
                                {
                                    strSQL.Append(" ,'Y' ");
                                }
                                strSQL.Append(" ) ");
                                if (strSQL.ToString() != "")
                                {
                                    if (Con.ExecuteSQL(strSQL.ToString()))
                                    {
                                        // boolMapProYn is reset to false at the top of each pass
                                        // and set to true only in the existing-row branch, so here
                                        // it is always false. The new row is therefore logged with
                                        // "I","N", and the verifier notice is not queued.
                                        if (boolMapProYn)
                                        {
                                            strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapProduct_Info[i].Product_Id, "U", "N", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                                        }
                                        else
                                        {
                                            strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapProduct_Info[i].Product_Id, "I", "N", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                                        }
                                        if (Con.ExecuteSQL(strMsg))
                                        {
                                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("HighlightCustomerChangesToVerifierOnVerification", Convert.ToInt32(custmgrdata.Customer_Entity_Id), ""))
                                            {
                                                if (boolMapProYn)
                                                {
                                                    customerMgr.DB_Q_Insert_InfoChanged_Customer(I_Process_Mapping_Arg.CustomerID, "PRODUCTMAPPING");
                                                }
                                            }
                                            bUpdate = true;
                                        }
                                        else
                                        {
                                            bUpdate = false;
                                        }
                                    }
                                    else
                                    {
                                        bUpdate = false;
                                        break;
                                    }
                                }
                            }

                            // AccountNote and AliasCode values are rebuilt on every pass, so the
                            // last ELN or TRANCHE product and the last DCD product in the array
                            // decide the values written after the loop.
                            if (udtMapProduct_Info[i].Product_Class == "ELN" || udtMapProduct_Info[i].Product_Class == "TRANCHE")
                            {
                                strAccNote = "";
                                // Left-pads the Id with zeros to six characters, using the trimmed
                                // length but the untrimmed Id. Example: "123" becomes "000123",
                                // then "N000123C" for a non-individual customer or "N000123I"
                                // otherwise. An Id longer than six characters gives a negative
                                // count, which throws and surfaces as a FaultException.
                                strAccNote = new string('0', 6 - I_Process_Mapping_Arg.CustomerID.Trim().Length) + I_Process_Mapping_Arg.CustomerID;
                                if (custmgrdata.CustomerType == "NON-INDIVIDUAL")
                                {
                                    strAccNote = "N" + strAccNote + "C";
                                }
                                else
                                {
                                    strAccNote = "N" + strAccNote + "I";
                                }
                            }

                            else if (udtMapProduct_Info[i].Product_Class == "DCD")
                            {
                                strAliasCode = "";
                                // Same padding as AccountNote, but with a "C" prefix. Example:
                                // "123" for an individual customer becomes "C000123I".
                                strAliasCode = new string('0', 6 - I_Process_Mapping_Arg.CustomerID.Trim().Length) + I_Process_Mapping_Arg.CustomerID;
                                if (custmgrdata.CustomerType == "NON-INDIVIDUAL")
                                {
                                    strAliasCode = "C" + strAliasCode + "C";
                                }
                                else
                                {
                                    strAliasCode = "C" + strAliasCode + "I";
                                }
                            }

                            // The reactivation UPDATE built earlier runs here, between an "O" and
                            // an "N" audit image of the same row, so the log records both the
                            // state before it and the state after it.
                            if (boolMapProYn)
                            {

                                //Audit Trail
                                strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapProduct_Info[i].Product_Id, "U", "O", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);

                                 if (Con.ExecuteSQL(strMsg.ToString()))
                                {
                                if (strSQL.ToString() != "")
                                    {
                                        if (Con.ExecuteSQL(strSQL.ToString()))
                                        {
                                            if (boolMapProYn)
                                            {
                                                strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapProduct_Info[i].Product_Id, "U", "N", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                                            }
                                            else
                                            {
                                                strMsg = DB_Get_Audit_Trail_SQL(I_Process_Mapping_Arg.CustomerID, udtMapProduct_Info[i].Product_Id, "I", "N", "", I_Process_Mapping_Arg.bCP_Active_YN, I_Process_Mapping_Arg.UserID, Con);
                                            }
                                            if (Con.ExecuteSQL(strMsg))
                                            {
                                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("HighlightCustomerChangesToVerifierOnVerification", Convert.ToInt32(custmgrdata.Customer_Entity_Id), ""))
                                                {
                                                    if (boolMapProYn)
                                                    {
                                                        customerMgr.DB_Q_Insert_InfoChanged_Customer(I_Process_Mapping_Arg.CustomerID, "PRODUCTMAPPING");
                                                    }
                                                }
                                                bUpdate = true;
                                            }
                                            else
                                            {
                                                bUpdate = false;
                                            }
                                        }
                                        else
                                        {
                                            bUpdate = false;
                                            break;
                                        }
                                    }

                                }
                                else
                                {
                                    bUpdate = false;
                                    break;
                                }
                            }

                        }
                        // A failure rolls back at once, but the code below still runs and decides
                        // the final commit or rollback.
                        if (!bUpdate)
                        {
                            Con.RollBackTransaction(true);
                            retValue = false;
                        }
                        // The SET clause gets AccountNote, AliasCode, both, or neither, depending
                        // on which product classes were mapped. With neither, the builder is
                        // emptied and no customer update or audit trail runs.
                        SqlAliasCode.Append(" UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails SET ");
                        if (strAccNote.Trim().Length > 0)
                        {
                            // custmgrdata is changed before it is passed to
                            // DB_Insert_Update_CustomerAuditTrail, so that call receives the new
                            // values.
                            custmgrdata.AccountNote = strAccNote;
                            if (SqlAliasCode.ToString().IndexOf("AccountNote") < 1)
                            {
                                SqlAliasCode.Append(" AccountNote ='" + SqlValue(strAccNote) + "'");
                            }
                            if (strAliasCode.ToString().Trim().Length > 0)
                            {
                                if (SqlAliasCode.ToString().IndexOf("AliasCode") < 1)
                                {
                                    SqlAliasCode.Append(" ,AliasCode ='" + SqlValue(strAliasCode) + "'");
                                }
                                custmgrdata.AliasCode = strAliasCode;
                            }
                        }
                        else if (strAliasCode.Trim().Length > 0)
                        {
                            if (SqlAliasCode.ToString().IndexOf("AliasCode") < 1)
                            {
                                SqlAliasCode.Append(" AliasCode ='" + SqlValue(strAliasCode) + "'");
                            }
                            custmgrdata.AliasCode = strAliasCode;
                        }
                        else
                        {
                            // Emptying the builder here is what the two length checks below test
                            // to skip the WHERE clause and the UPDATE.
                            SqlAliasCode.Clear();
                        }
                        if (SqlAliasCode.ToString().Length > 0)
                        {
                            SqlAliasCode.Append("WHERE CustomerId = '" + SqlValue(I_Process_Mapping_Arg.CustomerID) + "'");
                        }
                        if (SqlAliasCode.ToString().Length > 0)
                        {
                            // As in the delete phase, the customer audit trail must succeed before
                            // CustomerDetails is written. If the audit call returns false, bUpdate
                            // keeps its value from the loop.
                            if (DBcon.DB_Insert_Update_CustomerAuditTrail(custmgrdata, "U", true, true, I_Process_Mapping_Arg.UserID, I_Process_Mapping_Arg.GlobalServerDate, myIP, Con))
                            {
                                if (Con.ExecuteSQL(SqlAliasCode.ToString()))
                                {
                                    bUpdate = true;
                                }
                                else
                                {
                                    bUpdate = false;
                                }
                            }
                        }
                        // A single commit or rollback covers every product in this phase and the
                        // CustomerDetails update.
                        if (bUpdate)
                        {
                            Con.CommitTransaction(OnErrorAction.RollBack, true);
                            retValue = true;
                        }
                        else
                        {
                            Con.RollBackTransaction(true);
                            retValue = false;
                        }
                    }

                }

                // retValue holds the outcome of the last phase that ran.
                return retValue;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
            }
        }
    }
}

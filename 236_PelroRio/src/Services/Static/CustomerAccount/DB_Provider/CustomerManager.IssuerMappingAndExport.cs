/*
 * Writes a customer's optional identity fields, keeps the customer-to-issuer map in step with a
 * submitted issuer list, runs a stored procedure for product mapping, and reads language, product
 * and external code-mapping lookups. Most methods open an accessor into the shared oConn member
 * only when it is null. Some clear oConn again in finally, while the lookup methods near the end
 * leave it cached for the next call. The writers that change several rows commit only after every
 * statement reports success and roll back otherwise, unless a caller supplied the connection and
 * so owns the transaction. SQL text is assembled on each call. Values placed straight into it pass
 * through SqlLiteral or Core_String.gFixSQLString first.
 */
using System;
using PelroRio.NDLib.Core.Com;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    partial class CustomerManager
    {
        #region Customer Optional Fields
        /// <summary>
        /// Replaces the customer's optional-fields row: it deletes any row for the customer, then
        /// inserts one built from the first array element, with both steps inside one transaction.
        /// Only AdditionalFields[0] is read. An empty array throws once the transaction is open,
        /// which rolls back and surfaces as PelroRioServiceException. Returns true only when both
        /// the delete and the insert succeed.
        /// </summary>
        internal bool DB_InsertUpdate_Customer_Optional_Fields(AhAdditionalFields[] AdditionalFields, string IUType )
        {
            bool blnResult = false;
            StringBuilder sbSQL = null;
            try
            {
                sbSQL = new StringBuilder();

                // Reuses an accessor already held in oConn. The finally below clears it, so the
                // next call that checks oConn opens a fresh one.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] arrParams = new IDbDataParameter[1];

                // The transaction begins before the delete, so the delete and the insert commit or
                // roll back together and a failed insert does not leave the customer without a
                // row.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Because the delete is keyed on CustomerId, the insert below replaces the
                // customer's row instead of adding a second one.
                sbSQL.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CUSTOMER_OPTIONAL_FIELDS WHERE CustomerId=@CustomerId");
                //Has to use a uniue identifier. so used Customer Id. 
                arrParams[0] = oConn.GetINParameter("@CustomerId", AdditionalFields[0].AH_ID, DbType.String);

                // A failed delete skips the insert, rolls back and returns false.
                if (oConn.ExecuteSQL(sbSQL.ToString(), arrParams))
                {
                    // A new builder is used so the insert text is not appended after the delete
                    // text.
                    sbSQL = new StringBuilder();
                    sbSQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CUSTOMER_OPTIONAL_FIELDS WITH(ROWLOCK) ");
                    sbSQL.AppendLine("(CustomerID,AH_Doc_Type ,AH_Doc_ID , AH_Registration_Date,AH_Tax_ID,AH_Alt_Tax_ID,AH_Country_Registration,AH_Tax_3,AH_Customer_Type,AH_Involved_Party_Type,AH_Business_Type)");
                    sbSQL.AppendLine(" VALUES( @CustomerId ,@AH_Doc_Type ,@AH_Doc_ID ,@AH_Registration_Date,@AH_Tax_ID,@AH_Alt_Tax_ID,@AH_Country_Registration,@AH_Tax_3,@AH_Customer_Type ");
                    sbSQL.AppendLine("  ,@AH_Involved_Party_Type,@AH_Business_Type  ) ");

                    // Array.Resize keeps the earlier slot, whose CustomerId parameter is replaced
                    // right below by a new one created for the insert.
                    Array.Resize(ref arrParams, 12);

                    arrParams[0] = oConn.GetINParameter("@CustomerId", AdditionalFields[0].AH_ID, DbType.String);
                    arrParams[1] = oConn.GetINParameter("@AH_Doc_Type", AdditionalFields[0].AH_Doc_Type, DbType.String);
                    arrParams[2] = oConn.GetINParameter("@AH_Doc_ID", AdditionalFields[0].AH_Doc_ID, DbType.String);
                    // The registration date goes through Convert.ToDateTime and is then formatted
                    // by Core_Date.PelroRioDateTime, and the result is bound as a string. A value
                    // that cannot be converted throws, and the catch rolls the delete back.
                    arrParams[3] = oConn.GetINParameter("@AH_Registration_Date", Core_Date.PelroRioDateTime(Convert.ToDateTime(AdditionalFields[0].AH_Registration_Date)), DbType.String);
                    arrParams[4] = oConn.GetINParameter("@AH_Tax_ID", AdditionalFields[0].AH_Tax_ID, DbType.String);
                    arrParams[5] = oConn.GetINParameter("@AH_Alt_Tax_ID", AdditionalFields[0].AH_Alt_Tax_ID, DbType.String);
                    arrParams[6] = oConn.GetINParameter("@AH_Country_Registration", AdditionalFields[0].AH_Country_Registration, DbType.String);
                    arrParams[7] = oConn.GetINParameter("@AH_Tax_3", AdditionalFields[0].AH_Tax_3, DbType.String);
                    arrParams[8] = oConn.GetINParameter("@AH_Customer_Type", AdditionalFields[0].AH_Customer_Type, DbType.String);
                    arrParams[9] = oConn.GetINParameter("@AH_Involved_Party_Type", AdditionalFields[0].AH_Involved_Party_Type, DbType.String);
                    arrParams[10] = oConn.GetINParameter("@AH_Business_Type", AdditionalFields[0].AH_Business_Type, DbType.String);

                    // The commit happens only after the insert succeeds. The false branch rolls
                    // back the earlier delete as well.
                    if (oConn.ExecuteSQL(sbSQL.ToString(), arrParams))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        blnResult = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnResult = false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    blnResult = false;
                }

            }
            catch (Exception ex)
            {
                // Rolls back and rethrows as PelroRioServiceException so that callers see a single
                // exception type.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing oConn on every exit, success or failure, means no accessor from this
                // call is left for the next method that tests oConn.
                oConn = null;
                sbSQL = null;
            }
            return blnResult;
        }
        #endregion
        #region Language Master


        /// <summary>
        /// Returns Entity_Id, Language_Id and Language_Name for each language mapped to one entity,
        /// joining Language_Master to Entity_Language_Map on Language_Id.
        /// </summary>
        internal DataTable DB_Read_Language_For_Entity(long Entity_Id)
        {
            try
            {
                // Opens against DBN.CommonDBName only when oConn is null. An accessor left in
                // oConn by an earlier lookup is reused as it stands.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] arrParams = new IDbDataParameter[1];

                // Builds into the class-level SQL member, which the finally clears.
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT Entity_Id,LM.Language_Id,Language_Name ");
                // DB_Com_Methods.WNLC() is appended after each table alias in the FROM list.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Language_Master LM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Language_Map ELM ").Append(DB_Com_Methods.WNLC());
                // The join is written in the WHERE clause: the comma-separated tables are matched
                // on Language_Id and then filtered to one entity.
                SQL.AppendLine(" WHERE Entity_Id =@Entity_Id AND LM.Language_Id = ELM.Language_Id ");

                // The long id is bound as a string parameter, so 42 is sent as "42".
                arrParams[0] = oConn.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region CustomerIssuerMapping
        /// <summary>
        /// Insert/Update Record on the Customer_Issuer_Map Table
        /// </summary>
        /// <param name="I_oCustomer"></param>
        /// <returns></returns>
        public bool DB_Insert_Update_Issuer_Mapping(CustomerManagerData I_oCustomer, PelroRio.SVCLib.Core.DB.IFINIQDBAccess I_objDBConn = null)
        {
            // Makes the customer's Customer_Issuer_Map rows match I_oCustomer.oIssuer. If the
            // customer has no rows yet, each item is inserted. Otherwise each item updates the row
            // with the same Issuer_Id or inserts a new one, and afterwards rows whose Issuer_Id
            // was not submitted are deleted. Example: with A and B stored and B and C submitted, B
            // is updated, C is inserted and A is deleted. The first failed statement stops
            // processing, and the method returns false.
            bool IsTransactionStart = false;
            bool IsQueryPass = false;
            string strCustomerIssuerMapInsert = null;
            bool blnResult = false;
            DataTable dt_Customer_Issuer_Rows = null;
            string CustomerIssuerUpdateSQL = null;
            string strIssuerList = null;
            string strCustIssuerQuery = null;


            try
            {
                // A null issuer list counts as nothing to change and reports success without
                // opening a connection.
                if (I_oCustomer.oIssuer == null)
                {
                    return true;
                }

                // A caller-supplied connection means the caller owns the transaction, and this
                // method then never begins, commits or rolls back. Only when it opens its own
                // Common DB accessor does it manage one.
                if (I_objDBConn == null)
                {
                    I_objDBConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    IsTransactionStart = true;
                }
                else
                {
                    IsTransactionStart = false;
                }

                if (IsTransactionStart == true)
                    I_objDBConn.BeginTransaction(OnErrorAction.RollBack);



                strIssuerList = "";

                // Loads the customer's existing map rows once. They decide between the reconcile
                // path and the fresh-insert path and, for each issuer, between UPDATE and INSERT.
                strCustIssuerQuery = " SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map ";
                strCustIssuerQuery += " WHERE CustomerId = @CustomerId";
                IDbDataParameter[] arrCustomerParams = new IDbDataParameter[1];
                arrCustomerParams[0] = I_objDBConn.GetINParameter("@CustomerId", Convert.ToString(I_oCustomer.CustomerID), DbType.String);
                dt_Customer_Issuer_Rows = I_objDBConn.GetDataTable(strCustIssuerQuery, arrCustomerParams);
                // Set true after the read so that a list with only null items, or an empty list,
                // still ends in success.
                IsQueryPass = true;

                strCustomerIssuerMapInsert = "";
                // Shared INSERT prefix. Each insert appends eight quoted or NULL values in the
                // listed column order and a closing parenthesis.
                strCustomerIssuerMapInsert = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WITH(ROWLOCK) ";
                strCustomerIssuerMapInsert += " (CustomerId,AccountNote,Issuer_Id,Agreement_Date,SCA_Agreement_Date,SCA_Active_YN,Active_YN,EntityID)";
                strCustomerIssuerMapInsert += " VALUES (";


                // Any existing row for the customer selects the reconcile path. A null or empty
                // table selects plain inserts with no delete step.
                if (dt_Customer_Issuer_Rows != null && dt_Customer_Issuer_Rows.Rows.Count > 0)
                {
                    //Updating
                    foreach (Customer_Issuer_Map oIssuerItems in I_oCustomer.oIssuer)
                    {
                        if (oIssuerItems != null)
                        {
                            //Inline Update to Account Note - For all Updates
                            oIssuerItems.AccountNote = I_oCustomer.AccountNote;

                            // Collects each non-null item's Issuer_Id into a quoted,
                            // comma-separated list for the NOT IN delete, for example 'B','C'. Ids
                            // are added before the CustomerID check below.
                            if (strIssuerList.Length > 0)
                            {
                                strIssuerList = strIssuerList + ",'" + SqlLiteral(oIssuerItems.Issuer_Id) + "'";
                            }
                            else
                            {
                                strIssuerList = "'" + SqlLiteral(oIssuerItems.Issuer_Id) + "'";
                            }

                            if (I_oCustomer.CustomerID != null)
                            {

                                // DataTable.Select with a filter string tells whether this issuer
                                // already has a row. Doubled quotes from SqlLiteral are also how a
                                // filter literal escapes a quote.
                                if (dt_Customer_Issuer_Rows.Select("Issuer_Id ='" + SqlLiteral(oIssuerItems.Issuer_Id) + "'").Length > 0)
                                {
                                    //Update Existing Data
                                    CustomerIssuerUpdateSQL = "";
                                    CustomerIssuerUpdateSQL = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WITH(ROWLOCK) ";

                                    CustomerIssuerUpdateSQL += " SET ";

                                    // A null or empty agreement date is written as SQL NULL.
                                    // DB_Insert_Update_Issuer_Details_SCA_Aggrement tests for null
                                    // only, so an empty string is stored there as ''.
                                    if (!string.IsNullOrEmpty(oIssuerItems.Agreement_Date))
                                        CustomerIssuerUpdateSQL += "Agreement_Date ='" + SqlLiteral(oIssuerItems.Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "Agreement_Date = NULL,";


                                    if (!string.IsNullOrEmpty(oIssuerItems.SCA_Agreement_Date))
                                        CustomerIssuerUpdateSQL += "SCA_Agreement_Date='" + SqlLiteral(oIssuerItems.SCA_Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "SCA_Agreement_Date = NULL,";


                                    // The flag columns are tested only for null, so an empty value
                                    // is written as '' rather than NULL.
                                    if (oIssuerItems.SCA_Active_YN != null)
                                        CustomerIssuerUpdateSQL += "SCA_Active_YN='" + SqlLiteral(oIssuerItems.SCA_Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "SCA_Active_YN = NULL,";

                                    if (oIssuerItems.Active_YN != null)
                                        CustomerIssuerUpdateSQL += "Active_YN='" + SqlLiteral(oIssuerItems.Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "Active_YN = NULL,";

                                    //Inline Update to Account Note - For all Updates
                                    CustomerIssuerUpdateSQL += "AccountNote='" + SqlLiteral(I_oCustomer.AccountNote) + "' ";

                                    // Limits the update to this customer and this issuer, so the
                                    // customer's other issuer rows keep their values.
                                    CustomerIssuerUpdateSQL += " WHERE CustomerId = '" + SqlLiteral(I_oCustomer.CustomerID) + "' AND Issuer_Id ='" + SqlLiteral(oIssuerItems.Issuer_Id) + "'";
                                }
                                else
                                {
                                    //Insert new set of values for the given customer.               
                                    CustomerIssuerUpdateSQL = "";
                                    // Builds an INSERT for an issuer the customer does not have
                                    // yet, using the same value rules as the fresh-insert branch.
                                    CustomerIssuerUpdateSQL = strCustomerIssuerMapInsert + "'" + SqlLiteral(I_oCustomer.CustomerID) + "',";
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(I_oCustomer.AccountNote) + "',";
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Issuer_Id) + "',";

                                    if (!string.IsNullOrEmpty(oIssuerItems.Agreement_Date))
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";


                                    if (!string.IsNullOrEmpty(oIssuerItems.SCA_Agreement_Date))
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";


                                    if (oIssuerItems.SCA_Active_YN != null)
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";

                                    if (oIssuerItems.Active_YN != null)
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";


                                    // Entity_ID closes the value list. SqlLiteral turns a null
                                    // into an empty string, so this column gets '' rather than
                                    // NULL.
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Entity_ID) + "')";
                                }

                                // The first statement that fails stops the loop and leaves
                                // IsQueryPass false. That skips the delete and leads to a rollback
                                // when this method owns the transaction.
                                if (!I_objDBConn.ExecuteSQL(CustomerIssuerUpdateSQL))
                                {
                                    IsQueryPass = false;
                                    break;
                                }
                                else
                                {
                                    IsQueryPass = true;
                                }

                            }
                            else
                            {
                                // Without a CustomerID no statement is built for the item, and it
                                // counts as passed.
                                IsQueryPass = true;
                            }
                        }

                    }

                    //Delete Record which are not in the list of the issuer.
                    if ((IsQueryPass) && (strIssuerList.Length > 0))
                    {
                        // Runs only when every statement passed and at least one issuer id was
                        // collected. It removes the customer's rows for issuers that were not
                        // submitted, with CustomerId bound as a parameter and the id list embedded
                        // in the text.
                        arrCustomerParams = new IDbDataParameter[1];
                        arrCustomerParams[0] = I_objDBConn.GetINParameter("@CustomerId", Convert.ToString(I_oCustomer.CustomerID), DbType.String);
                        if (!I_objDBConn.ExecuteSQL("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WHERE CustomerId = @CustomerId"
                            + " AND Issuer_Id NOT IN(" + strIssuerList + ")", arrCustomerParams))
                        {
                            // A failed delete turns the whole call into a failure and a rollback
                            // of the updates and inserts above.
                            blnResult = false;
                            IsQueryPass = false;
                        }
                    }
                }
                else
                {
                    //Doing Fresh Insert
                    foreach (Customer_Issuer_Map oIssuerItems in I_oCustomer.oIssuer)
                    {
                        // Null items are skipped in the fresh-insert branch as well.
                        if (oIssuerItems != null)
                        {
                            if (I_oCustomer.CustomerID != null)
                            {

                                CustomerIssuerUpdateSQL = "";
                                CustomerIssuerUpdateSQL = strCustomerIssuerMapInsert + "'" + SqlLiteral(I_oCustomer.CustomerID) + "',";
                                CustomerIssuerUpdateSQL += "'" + SqlLiteral(I_oCustomer.AccountNote) + "',";
                                CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Issuer_Id) + "',";

                                if (!string.IsNullOrEmpty(oIssuerItems.Agreement_Date))
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Agreement_Date) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                if (!string.IsNullOrEmpty(oIssuerItems.SCA_Agreement_Date))
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Agreement_Date) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                if (oIssuerItems.SCA_Active_YN != null)
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Active_YN) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                if (oIssuerItems.Active_YN != null)
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Active_YN) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Entity_ID) + "')";
                            }

                            // Each item's INSERT runs in turn. A failure stops the loop, and the
                            // method then rolls back its own transaction if it has one.
                            if (I_objDBConn.ExecuteSQL(CustomerIssuerUpdateSQL))
                                IsQueryPass = true;
                            else
                            {
                                IsQueryPass = false;
                                break;
                            }
                        }
                    }
                }

                dt_Customer_Issuer_Rows = null;

                // The commit is made here, after all updates, inserts and the delete have
                // succeeded.
                if (IsQueryPass)
                {
                    blnResult = true;

                    if (IsTransactionStart == true)
                        I_objDBConn.CommitTransaction(OnErrorAction.RollBack, true);

                }
                else
                {
                    blnResult = false;
                    if (IsTransactionStart == true)
                        I_objDBConn.RollBackTransaction(true);
                }
                // A caller that supplied the connection must act on a false result itself, because
                // no rollback happened here.
                return blnResult;

            }
            catch (Exception ex)
            {
                // Exceptions roll back only a transaction this method began and are then rethrown
                // to the caller.
                if (IsTransactionStart == true)
                    I_objDBConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // Nulling the parameter drops only the local reference. The caller's accessor is
                // not affected.
                I_objDBConn = null;
                strCustIssuerQuery = null;
            }
        }

        #endregion
        /// <summary>
        /// To auto select the product-offered on customer master and post to mapping-master
        /// </summary>
        /// <returns></returns>
        #region Auto Customer Product Mapping
        internal bool DB_AutoCustomerProductMapping(CustomerManagerData I_oCustomer, PelroRio.SVCLib.Core.DB.IFINIQDBAccess I_objDBConn = null)
        {
            // Runs usp_AutoCustomerProductMapping for one customer on a newly opened Common DB
            // accessor and returns whether ExecuteStoredProc reported success. CustomerMisc4 is
            // passed as @Created_By. The flag named IsTransactionStart only carries that result,
            // and no transaction is begun here.
            bool IsTransactionStart = false;
            IFINIQDBAccess oConn_QC;
            try
            {
                SQL = new StringBuilder();

                // A separate accessor is opened on each call rather than using oConn, so this
                // method leaves the shared member untouched.
                oConn_QC = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDataParameter[] dbParams = new IDataParameter[2];
                dbParams[0] = oConn_QC.GetINParameter("@CustomerId", I_oCustomer.CustomerID.ToString(), DbType.String);
                dbParams[1] = oConn_QC.GetINParameter("@Created_By", I_oCustomer.CustomerMisc4, DbType.String);

                if (oConn_QC.ExecuteStoredProc("usp_AutoCustomerProductMapping", dbParams))
                    IsTransactionStart = true;
                else
                    IsTransactionStart = false;

                return IsTransactionStart;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn_QC = null;
            }
        }
        #endregion
        #region Product Export
        /// <summary>
        /// Returns PRODUCT_CODE and PRODUCT_NAME only for PRODUCT_CLASS rows whose
        /// Internal_Product_Class is 'FX'.
        /// </summary>
        internal DataTable DB_Read_Product_Name()
        {
            try
            {
                // This builder is local to the try block. The SQL = null in finally refers to the
                // class-level member, because the local is out of scope there.
                StringBuilder SQL = new StringBuilder();

                // Reuses any accessor already in oConn. The finally clears it afterwards.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" SELECT PRODUCT_CODE ,PRODUCT_NAME FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PRODUCT_CLASS ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Internal_Product_Class = 'FX' ");


                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region GetProductdetals

        /// <summary>
        /// Returns every PRODUCT_CLASS row ordered by Product_Name with a fixed column list, so
        /// callers see the same columns whether or not the database has External_Product_Class.
        /// </summary>
        internal DataTable DB_GetProductDetails()
        {
            try
            {
                StringBuilder SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Product_ID,Product_Code,Product_Name,Internal_Product_Class ");
                // ColumnExists is checked on each call. When the column is absent, an empty-string
                // column under the same name is selected instead, so every row reads
                // External_Product_Class = ''.
                if (oConn.ColumnExists("PRODUCT_CLASS", "External_Product_Class"))
                {
                    SQL.AppendLine(" , External_Product_Class ");
                }
                else
                {
                    //Send as empty records
                    SQL.AppendLine(" , '' as External_Product_Class ");
                }
                // The remaining columns follow the optional one, so the column order is the same
                // in both cases.
                SQL.AppendLine(" ,Tradable_Product,Customer_Include_Exclude,Product_Document_Type FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PRODUCT_CLASS ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ORDER BY Product_Name ");


                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region Customer Master Export

        /// <summary>
        /// Performs the same reconciliation as DB_Insert_Update_Issuer_Mapping, with items taken
        /// from I_oCustomer.oIssuer. It differs in four ways: it always opens its own Common DB
        /// accessor and transaction, reads existing rows WITH(NOLOCK), tests dates only for null,
        /// and wraps any exception in PelroRioServiceException.
        /// </summary>
        public bool DB_Insert_Update_Issuer_Details_SCA_Aggrement(CustomerManagerData I_oCustomer, Customer_Issuer_Map[] oCusIssuer)
        {

            bool TransactionStart = false;
            bool QueryPass = false;
            string CustomerIssuerMapInsert = null;
            bool blnResult = false;
            DataTable dt_Customer_Issuer_Rows = null;
            string CustomerIssuerUpdateSQL = null;
            string strIssuerList = null;
            string strCustIssuerQuery = null;
            IFINIQDBAccess objDBConn = null;
            try
            {
                // Returns success without opening a connection when there is no issuer list.
                if (I_oCustomer.oIssuer == null)
                {
                    return true;
                }

                // objDBConn was declared null just above, so this branch always runs. The method
                // therefore owns its transaction on every call.
                if (objDBConn == null)
                {
                    objDBConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    TransactionStart = true;
                }
                else
                {
                    TransactionStart = false;
                }

                if (TransactionStart == true)
                    objDBConn.BeginTransaction(OnErrorAction.RollBack);

                strIssuerList = "";

                // WITH(NOLOCK) reads the existing rows without taking shared locks. These rows
                // choose between UPDATE and INSERT for each issuer.
                strCustIssuerQuery = " SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WITH(NOLOCK) ";
                strCustIssuerQuery += " WHERE CustomerId = @CustomerId";
                IDbDataParameter[] arrCustomerParams = new IDbDataParameter[1];
                arrCustomerParams[0] = objDBConn.GetINParameter("@CustomerId", Convert.ToString(I_oCustomer.CustomerID), DbType.String);
                dt_Customer_Issuer_Rows = objDBConn.GetDataTable(strCustIssuerQuery, arrCustomerParams);
                // Marked passed after the read so that a list with no usable items still commits.
                QueryPass = true;

                CustomerIssuerMapInsert = "";
                CustomerIssuerMapInsert = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WITH(ROWLOCK) ";
                CustomerIssuerMapInsert += " (CustomerId,AccountNote,Issuer_Id,Agreement_Date,SCA_Agreement_Date,SCA_Active_YN,Active_YN,EntityID)";
                CustomerIssuerMapInsert += " VALUES (";

                if (dt_Customer_Issuer_Rows != null && dt_Customer_Issuer_Rows.Rows.Count > 0)
                {
                    //Updating
                    foreach (Customer_Issuer_Map oIssuerItems in I_oCustomer.oIssuer)
                    {
                        if (oIssuerItems != null)
                        {
                            // Copies the customer's AccountNote onto each submitted item, which
                            // changes the caller's objects as well as the stored rows.
                            oIssuerItems.AccountNote = I_oCustomer.AccountNote;
                            // Builds the quoted issuer list for the delete step, for example
                            // 'B','C', including items skipped for a null CustomerID.
                            if (strIssuerList.Length > 0)
                            {
                                strIssuerList = strIssuerList + ",'" + SqlLiteral(oIssuerItems.Issuer_Id) + "'";
                            }
                            else
                            {
                                strIssuerList = "'" + SqlLiteral(oIssuerItems.Issuer_Id) + "'";
                            }

                            if (I_oCustomer.CustomerID != null)
                            {

                                // Filter-expression lookup into the rows read above. A match means
                                // UPDATE and no match means INSERT.
                                if (dt_Customer_Issuer_Rows.Select("Issuer_Id ='" + SqlLiteral(oIssuerItems.Issuer_Id) + "'").Length > 0)
                                {
                                    //Update Existing Data
                                    CustomerIssuerUpdateSQL = "";
                                    CustomerIssuerUpdateSQL = "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WITH(ROWLOCK) ";

                                    CustomerIssuerUpdateSQL += " SET ";

                                    // Only a null date becomes SQL NULL here. An empty string is
                                    // written as ''.
                                    if (oIssuerItems.Agreement_Date != null)
                                        CustomerIssuerUpdateSQL += "Agreement_Date ='" + SqlLiteral(oIssuerItems.Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "Agreement_Date = NULL,";

                                    if (oIssuerItems.SCA_Agreement_Date != null)
                                        CustomerIssuerUpdateSQL += "SCA_Agreement_Date='" + SqlLiteral(oIssuerItems.SCA_Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "SCA_Agreement_Date = NULL,";

                                    if (oIssuerItems.SCA_Active_YN != null)
                                        CustomerIssuerUpdateSQL += "SCA_Active_YN='" + SqlLiteral(oIssuerItems.SCA_Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "SCA_Active_YN = NULL,";

                                    if (oIssuerItems.Active_YN != null)
                                        CustomerIssuerUpdateSQL += "Active_YN='" + SqlLiteral(oIssuerItems.Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "Active_YN = NULL,";

                                    //Inline Update to Account Note - For all Updates
                                    CustomerIssuerUpdateSQL += "AccountNote='" + SqlLiteral(I_oCustomer.AccountNote) + "' ";

                                    // Limits the update to this customer and this issuer.
                                    CustomerIssuerUpdateSQL += " WHERE CustomerId = '" + SqlLiteral(I_oCustomer.CustomerID) + "' AND Issuer_Id ='" + SqlLiteral(oIssuerItems.Issuer_Id) + "'";
                                }
                                else
                                {
                                    //Insert new set of values for the given customer.               
                                    CustomerIssuerUpdateSQL = "";
                                    // INSERT for an issuer not yet mapped, using the same value
                                    // rules as this method's fresh-insert branch.
                                    CustomerIssuerUpdateSQL = CustomerIssuerMapInsert + "'" + SqlLiteral(I_oCustomer.CustomerID) + "',";
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(I_oCustomer.AccountNote) + "',";
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Issuer_Id) + "',";

                                    if (oIssuerItems.Agreement_Date != null)
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";

                                    if (oIssuerItems.SCA_Agreement_Date != null)
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Agreement_Date) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";

                                    if (oIssuerItems.SCA_Active_YN != null)
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";

                                    if (oIssuerItems.Active_YN != null)
                                        CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Active_YN) + "',";
                                    else
                                        CustomerIssuerUpdateSQL += "NULL,";

                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Entity_ID) + "')";
                                }

                                // The first failing statement ends the loop with QueryPass false,
                                // which skips the delete and leads to a rollback.
                                if (!objDBConn.ExecuteSQL(CustomerIssuerUpdateSQL))
                                {
                                    QueryPass = false;
                                    break;
                                }
                                else
                                {
                                    QueryPass = true;
                                }

                            }
                            else
                            {
                                // With no CustomerID nothing is executed for this item, and it
                                // counts as passed.
                                QueryPass = true;
                            }
                        }

                    }

                    //Delete Record which are not in the list of the issuer.
                    if ((QueryPass) && (strIssuerList.Length > 0))
                    {
                        // Removes the customer's rows for issuer ids that were not submitted. It
                        // runs only after every earlier statement passed and only when the list is
                        // not empty.
                        arrCustomerParams = new IDbDataParameter[1];
                        arrCustomerParams[0] = objDBConn.GetINParameter("@CustomerId", Convert.ToString(I_oCustomer.CustomerID), DbType.String);
                        if (!objDBConn.ExecuteSQL("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Issuer_Map WHERE CustomerId = @CustomerId"
                            + " AND Issuer_Id NOT IN(" + strIssuerList + ")", arrCustomerParams))
                        {
                            blnResult = false;
                            QueryPass = false;
                        }
                    }
                }
                else
                {
                    //Doing Fresh Insert
                    foreach (Customer_Issuer_Map oIssuerItems in I_oCustomer.oIssuer)
                    {
                        if (oIssuerItems != null)
                        {

                            //Insert new set of values for the given customer.  

                            if (I_oCustomer.CustomerID != null)
                            {

                                CustomerIssuerUpdateSQL = "";
                                CustomerIssuerUpdateSQL = CustomerIssuerMapInsert + "'" + SqlLiteral(I_oCustomer.CustomerID) + "',";
                                CustomerIssuerUpdateSQL += "'" + SqlLiteral(I_oCustomer.AccountNote) + "',";
                                CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Issuer_Id) + "',";

                                if (oIssuerItems.Agreement_Date != null)
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Agreement_Date) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                if (oIssuerItems.SCA_Agreement_Date != null)
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Agreement_Date) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                if (oIssuerItems.SCA_Active_YN != null)
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.SCA_Active_YN) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                if (oIssuerItems.Active_YN != null)
                                    CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Active_YN) + "',";
                                else
                                    CustomerIssuerUpdateSQL += "NULL,";

                                CustomerIssuerUpdateSQL += "'" + SqlLiteral(oIssuerItems.Entity_ID) + "')";
                            }

                            // Fresh inserts run one per non-null item and stop at the first
                            // failure.
                            if (objDBConn.ExecuteSQL(CustomerIssuerUpdateSQL))
                                QueryPass = true;
                            else
                            {
                                QueryPass = false;
                                break;
                            }
                        }
                    }
                }

                dt_Customer_Issuer_Rows = null;

                // Commit only after all statements succeeded. Any failure above leads to the
                // rollback below instead.
                if (QueryPass)
                {
                    blnResult = true;

                    if (TransactionStart == true)
                        objDBConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    blnResult = false;
                    if (TransactionStart == true)
                        objDBConn.RollBackTransaction(true);
                }

                return blnResult;

            }
            catch (Exception ex)
            {
                // Rolls back and wraps the error in PelroRioServiceException, so callers receive
                // that type rather than the original exception.
                if (TransactionStart == true)
                    objDBConn.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBConn = null;
                strCustIssuerQuery = null;
            }

        }

        public bool DB_Insert_Update_Issuer_Details_SCAAgg(CustomerManagerData I_oCustomer, Customer_Issuer_Map[] oCusIssuer)
        {
            bool blnResult = false;
            DataSet dsCusIssuer = new DataSet("DUMMY");



            return blnResult;
        }
        #endregion

        #region Get LOv Types
        /// <summary>
        /// SIBS_PersonalCus
        /// To Get mapping Values from the External Code Mapping MASTER
        /// </summary>
        /// <param name="strDataType"></param>
        /// <param name="strMisc1"></param>
        /// <returns></returns>
        internal DataTable DB_Get_LOV_Mapping(string strDataType, string strMisc1)
        {
            // Looks up Misc1 in External_Code_Mapping_Master for a Code_Type and Our_Code pair.
            // The strMisc1 argument is compared with Our_Code, and both values are bound as
            // parameters.
            try
            {
                // There is no finally here, so an accessor opened into oConn stays there for later
                // calls.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                StringBuilder SQL = new StringBuilder();
                string sqlquery = null;
                sqlquery = "";
                // This maps our code to the external value held in Misc1 for one Code_Type.
                // DB_Get_PelroRio_Mapping does the reverse lookup.
                sqlquery = sqlquery + " select Misc1 from " + PELRORIO_DBN.Instance().CommonDBName + "..External_Code_Mapping_Master";
                sqlquery += " where Code_Type=@strDataType ";
                sqlquery += " AND Our_Code=@strMisc1 ";
                arrParams[0] = oConn.GetINParameter("@strDataType", strDataType, DbType.String);
                arrParams[1] = oConn.GetINParameter("@strMisc1", strMisc1, DbType.String);

                return oConn.GetDataTable(sqlquery, arrParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// SIBS_PersonalCus
        /// To Get Customer and Bank PelroRio mapping Values from the Identity_Document_Types table
        /// </summary>
        /// <param name="I_DocType"></param>
        /// <param name="strEntityId"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Cust_Type(string I_DocType, string strEntityId)
        {
            // Reads Misc1 from Identity_Document_Types for a document type within one entity. The
            // argument is trimmed and upper-cased and the column is compared through Upper(), so "
            // passport " and "PASSPORT" match the same row. A null I_DocType throws at Trim before
            // any query runs.
            try
            {
                // oConn is left set after the call, because this method has no finally.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                StringBuilder SQL = new StringBuilder();
                string strsqlquery = null;
                strsqlquery = "";
                strsqlquery = "Select Misc1 From " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types With (nolock) Where Upper(Id_Doc_Type) = @I_DocType And Entity_Id= @strEntityId ";

                arrParams[0] = oConn.GetINParameter("@I_DocType", I_DocType.Trim().ToUpper(), DbType.String);
                arrParams[1] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                return oConn.GetDataTable(strsqlquery, arrParams);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Get Our Code Mapping Values
        /// </summary>
        /// <param name="strDataType"></param>
        /// <param name="strMisc1"></param>
        /// <returns></returns>
        internal DataTable DB_Get_PelroRio_Mapping(string strDataType, string strMisc1)
        {
            // Returns the Our_Code values whose Code_Type and Misc1 match the arguments. Several
            // matching rows come back as several rows.
            try
            {
                // Like the other lookups here, this leaves oConn set for the next call.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] arrParams = new IDbDataParameter[2];
                StringBuilder SQL = new StringBuilder();
                string sqlquery = null;
                sqlquery = "";
                sqlquery = sqlquery + " select Our_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..External_Code_Mapping_Master";
                sqlquery += " where Code_Type= @strDataType ";
                sqlquery += " AND Misc1= @strMisc1 ";

                arrParams[0] = oConn.GetINParameter("@strDataType", strDataType, DbType.String);
                arrParams[1] = oConn.GetINParameter("@strMisc1", strMisc1, DbType.String);
                return oConn.GetDataTable(sqlquery, arrParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// SIBS_Personal_Cus
        /// To Update Response Data on Online_CIF_Tracking Table.
        /// </summary>
        /// <param name="strValuesString"></param>
        /// <returns></returns>
        public bool DB_Insert_SIBS_Online_CIF_Tracking_Response(string strValuesString, string I_strResponse_String, string I_strSysTrcAudNo, string I_strRetrivalRefNo)
        {
            // Inserts one Online_CIF_Tracking row holding the trace audit number, the retrieval
            // reference number, direction 'I' and the response string without its first three
            // characters. Returns ExecuteSQL's result. Any exception is rethrown as a plain
            // Exception carrying the method name and the original message, which drops the
            // original exception object.
            try
            {
                // No finally clears oConn, so the accessor opened here stays cached.
                if (oConn == null)
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] arrParams = new IDbDataParameter[1];
                StringBuilder SQL = new StringBuilder();

                string stSQL = null;
                stSQL = "";
                stSQL = stSQL + " Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Online_CIF_Tracking" + Environment.NewLine;
                stSQL = stSQL + " (" + Environment.NewLine;
                stSQL = stSQL + " OCT_System_Trace_Audit_No," + Environment.NewLine;
                stSQL = stSQL + " OCT_Retrieval_Reference_No," + Environment.NewLine;
                stSQL = stSQL + " OCT_Message_Direction," + Environment.NewLine;
                stSQL = stSQL + " OCT_Request_Response_String)" + Environment.NewLine;
                stSQL = stSQL + " Values" + Environment.NewLine;
                stSQL = stSQL + " (" + Environment.NewLine;
                // Values are embedded in the text after Core_String.gFixSQLString. Substring(3)
                // drops a three-character prefix, so "XYZABC" is stored as "ABC", while a response
                // shorter than three characters throws ArgumentOutOfRangeException.
                stSQL = stSQL + " '" + Core_String.gFixSQLString(I_strSysTrcAudNo) + "','" + Core_String.gFixSQLString(I_strRetrivalRefNo) + "','I', '" + Core_String.gFixSQLString(I_strResponse_String.Substring(3)) + "')";

                if (oConn.ExecuteSQL(stSQL))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("DB_Insert_SIBS_Online_CIF_Tracking_Response Exception : " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal or DataTable filter literal by doubling
        /// each single quote, so O'Neil becomes O''Neil. A null gives an empty string, so a null
        /// written through it is stored as '' rather than NULL.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}

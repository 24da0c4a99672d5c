/*
 * Reads and writes equity RFQ, order, retail order-capture and entity-membership records in the
 * common database. Every method gets an accessor from PELRORIO_DB_FACTORY for DBN.CommonDBName,
 * builds its parameters, and then calls either a stored procedure or inline SQL. The inline SQL
 * prefixes its table names with PELRORIO_DBN.Instance().CommonDBName. The writes that open a
 * transaction on the accessor commit only after the execute call reports success. Reads hand back
 * the DataTable produced by the accessor. The two bulk RFQ inserts share the static
 * MutexRFQGenerator_YN setting, which is loaded on first use; it decides whether a starting RFQ
 * number is reserved before the table-valued insert runs.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;





namespace PelroRio.Services.ELNRFQ
{
    internal partial class DB_ELNRFQ
    {
        /// <summary>
        /// To Insert XmlDefault Settings
        /// </summary>
        /// <param name="o_strXMLNote_DefaultValues"></param>
        /// <returns></returns>
        internal bool DB_Insert_EQO_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            // The accessor and parameter array are declared outside the try so that finally can
            // clear them whether the insert succeeds, fails or throws.
            IFINIQDBAccess fs_db = null;
            IDbDataParameter[] fs_dbparams;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_dbparams = new IDbDataParameter[6];
                // Calling ToString on a string returns the same text, but it throws
                // NullReferenceException when o_strXMLNote_DefaultValues is null, so a null
                // payload fails before any database work is done.
                fs_dbparams[0] = fs_db.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                fs_dbparams[1] = fs_db.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                fs_dbparams[2] = fs_db.GetINParameter("@Login_Id", Login_Id, DbType.String);
                fs_dbparams[3] = fs_db.GetINParameter("@Application_ID", Application_ID, DbType.String);
                fs_dbparams[4] = fs_db.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                fs_dbparams[5] = fs_db.GetINParameter("@Created_By", Created_By, DbType.String);
                // The transaction is opened on the same accessor that runs the procedure, so the
                // commit or rollback below covers exactly this insert.
                fs_db.BeginTransaction();
                // The '..' prefix has no database name in front of it, so SQL Server resolves the
                // procedure in the connection's current database under the default schema.
                if (fs_db.ExecuteStoredProc("..usp_Insert_EQO_DefaultSettings", fs_dbparams))
                {
                    fs_db.CommitTransaction();
                    return true;
                }
                else
                {
                    // A false result from ExecuteStoredProc is rolled back and reported as false
                    // rather than thrown, so callers must check the return value.
                    fs_db.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building parameters or executing the procedure propagates to
                // the caller, and this catch issues no rollback of its own.
                throw ex;

            }
            finally
            {
                // Setting the locals to null only drops the references; the accessor is not closed
                // or disposed here.
                fs_db = null;
                fs_dbparams = null;
            }
        }

        /// <summary>
        /// to Check Server is Up or Down
        /// </summary>
        /// <param name="BCEntityID"></param>
        /// <param name="Product"></param>
        /// <returns></returns>
        public DataTable Db_Chk_ServerUPDOWN(string BCEntityID,string Product)
        {
            
            DataTable datatable = null;
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess Fin_DB = null;

            try
            {
                dbParams = new IDbDataParameter[3];
                Fin_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the entity and product are bound; the procedure decides what the returned
                // rows say about server availability.
                dbParams[0] = Fin_DB.GetINParameter("@BCEntityID", BCEntityID, DbType.String);
                dbParams[1] = Fin_DB.GetINParameter("@Product", Product, DbType.String);
                // The table from CheckServerUpDownOnTime is returned as is, with no rows checked
                // or reshaped in this method.
                datatable = Fin_DB.GetDataTableFromStProc("CheckServerUpDownOnTime", dbParams);
                return datatable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Fin_DB = null;
                dbParams = null;
                // finally runs after the return value has been captured, so the table the caller
                // receives is the same object on which Dispose is called here.
                if (datatable != null)
                    datatable.Dispose();
            }
        }

        // Function to get ELN RFQ details based on RFQID
        public DataTable DB_Get_RFQ_CommonRFQID(string CommonRFQID)
        {

            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess db_FinIQDBAccessor = null;

            try
            {
                dbParams = new IDbDataParameter[1];
                db_FinIQDBAccessor = db_FinIQDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The common RFQ id is bound as @RFQID, and the ELN grid procedure chooses which
                // rows match.
                dbParams[0] = db_FinIQDBAccessor.GetINParameter("@RFQID", CommonRFQID, DbType.String);


                // No transaction is opened for this read, and the table is returned without a
                // Dispose call in finally, unlike the submit-order readers further down.
                return db_FinIQDBAccessor.GetDataTableFromStProc("usp_Get_ELN_RFQGrid_With_CommonRFQID", dbParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db_FinIQDBAccessor = null;
                dbParams = null;
            }
        }

        // Function to get DRAFCN RFQ details based on RFQID
        public DataTable DB_Get_RFQDRAFCN_CommonRFQID(string CommonRFQID)
        {

            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess db_FinIQDBAccessor = null;

            try
            {
                dbParams = new IDbDataParameter[1];
                db_FinIQDBAccessor = db_FinIQDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This has the same shape as the ELN lookup above; only the procedure differs,
                // reading the DRAFCN grid.
                dbParams[0] = db_FinIQDBAccessor.GetINParameter("@RFQID", CommonRFQID, DbType.String);


                return db_FinIQDBAccessor.GetDataTableFromStProc("usp_Get_DRAFCN_RFQGrid_With_CommonRFQID", dbParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db_FinIQDBAccessor = null;
                dbParams = null;
            }
        }

        /// <summary>
        /// Function to get Accum Decum RFQ details based on RFQID
        /// </summary>
        /// <param name="CommonRFQID"></param>
        /// <returns></returns>
        public DataTable DB_Get_RFQACCDECC_CommonRFQID(string CommonRFQID)
        {

            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess db_FinIQDBAccessor = null;

            try
            {
                dbParams = new IDbDataParameter[1];
                db_FinIQDBAccessor = db_FinIQDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = db_FinIQDBAccessor.GetINParameter("@RFQID", CommonRFQID, DbType.String);


                // This is the accumulator/decumulator variant of the common-RFQID lookup, with the
                // same single @RFQID parameter and the table returned unchanged.
                return db_FinIQDBAccessor.GetDataTableFromStProc("usp_Get_AccumDecum_RFQGrid_With_CommonRFQID", dbParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db_FinIQDBAccessor = null;
                dbParams = null;
            }
        }

        public DataTable DB_GetOptions_RFQ_CommonRFQID(string CommonRFQID)
        {
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess db_FinIQDBAccessor = null;
            try
            {
                dbParams = new IDbDataParameter[1];
                db_FinIQDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = db_FinIQDBAccessor.GetINParameter("@RFQID", CommonRFQID, DbType.String);

                return db_FinIQDBAccessor.GetDataTableFromStProc("usp_Get_EQO_RFQGrid_With_CommonRFQID", dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db_FinIQDBAccessor = null;
                dbParams = null;
            }
        }

        /// <summary>
        /// Lists the active limit deals of one customer, reading the facility description and LD_ID
        /// columns from Limit_Deals with inline SQL.
        /// </summary>
        internal DataTable Db_ELIPortfolio(string CustomerId)
        {
            IFINIQDBAccess fs_db;
            StringBuilder fs_strQry;
            IDbDataParameter[] fs_params;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new IDbDataParameter[2];
                fs_strQry = new StringBuilder();
                fs_params[0] = fs_db.GetINParameter("@CustomeriD", CustomerId, DbType.String);

                // The table is qualified with the configured common database name, so the query
                // reaches Limit_Deals whatever database the connection defaults to. The text
                // returned by DB_Com_Methods.WNLC() is appended directly after the table name.
                fs_strQry.Append("select FacDesc,LD_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Limit_Deals").AppendLine(DB_Com_Methods.WNLC());
                // Only rows whose Active_YN_Flag is 'Y' and whose Customer_ID equals the bound
                // @CustomeriD are returned. The customer id travels as a parameter and is never
                // concatenated into the text.
                fs_strQry.Append(" Where Active_YN_Flag='Y' AND Customer_ID=@CustomeriD ");

                // GetDataTable runs inline SQL text, whereas the other readers call
                // GetDataTableFromStProc with a procedure name.
                return fs_db.GetDataTable(fs_strQry.ToString(), fs_params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                fs_strQry = null;
                fs_params = null;
            }
        }

        internal DataTable Db_ELISSI_Portfolio(string Facility_Description, string SICurrency, string CustomerId)
        {
            IFINIQDBAccess fs_db;
            StringBuilder fs_strQry;
            IDbDataParameter[] fs_params;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new IDbDataParameter[3];
                fs_strQry = new StringBuilder();
                // The facility description, settlement currency and customer id are forwarded as
                // @Portfolio, @I_strCcy and @I_strCustId, and usp_Get_ELI_Portfolio applies them.
                fs_params[0] = fs_db.GetINParameter("@Portfolio", Facility_Description, DbType.String);
                fs_params[1] = fs_db.GetINParameter("@I_strCcy", SICurrency, DbType.String);
                fs_params[2] = fs_db.GetINParameter("@I_strCustId", CustomerId, DbType.String);

                return fs_db.GetDataTableFromStProc("usp_Get_ELI_Portfolio", fs_params);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                fs_strQry = null;
                fs_params = null;
            }
        }
        /// <summary>
        /// To get the ELN RFQ submit order details
        /// </summary>
        /// <param name="RFQID"></param>
        /// <returns></returns>
        internal DataTable Db_Get_ELN_Submit_Order_Details(string RFQID)
        {
            IDbDataParameter[] Dbparams = null;
            DataTable datasubmit = null;

            IFINIQDBAccess fs_db = null;
            try
            {
                Dbparams = new IDbDataParameter[1];
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Dbparams[0] = fs_db.GetINParameter("@RFQID", RFQID, DbType.String);
                // The procedure name must match the database object exactly as written, including
                // its spelling.
                datasubmit = fs_db.GetDataTableFromStProc("USP_Get_ELN_SubmirOrder_Details", Dbparams);

                return datasubmit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                Dbparams = null;
                // Dispose is called on the table after it has been captured as the return value,
                // so the caller receives the disposed instance.
                if(datasubmit != null)
                {
                    datasubmit.Dispose();
                }
            }
        }



        /// <summary>
        /// To Get Dra Submit Order Details
        /// </summary>
        /// <param name="RFQID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_DRAFCN_Submit_Order_Details(string RFQID)
        {
            IDbDataParameter[] Dbparams = null;
            DataTable datasubmit = null;

            IFINIQDBAccess fs_db = null;
            try
            {
                Dbparams = new IDbDataParameter[1];
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Dbparams[0] = fs_db.GetINParameter("@RFQID", RFQID, DbType.String);
                // This mirrors the ELN submit-order read, but calls the DRAFCN procedure with the
                // same @RFQID binding.
                datasubmit = fs_db.GetDataTableFromStProc("USP_Get_DRAFCN_SubmirOrder_Details", Dbparams);

                return datasubmit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                Dbparams = null;
                if(datasubmit!=null)
                {
                    datasubmit.Dispose();
                }
                
            }
        }



        /// <summary>
        /// To Get Acc Dac Submit Order Details
        /// </summary>
        /// <param name="Order_ID"></param>
        /// <returns></returns>
        public DataTable DB_Get_AccDac_Submit_Order_Details(string Order_ID)
        {

            DataTable datatable = null;
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess Fin_DB = null;

            try
            {
                dbParams = new IDbDataParameter[2];

                Fin_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Order_ID is bound to @RFQID, so callers pass the RFQ key even though the
                // parameter is named as an order id.
                dbParams[0] = Fin_DB.GetINParameter("@RFQID", Order_ID, DbType.String);                
                datatable = Fin_DB.GetDataTableFromStProc("USP_Get_AccDac_SubmitOrder_Details", dbParams);

                return datatable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Fin_DB = null;
                dbParams = null;
                if (datatable != null)
                datatable.Dispose();
            }
        }

        /// <summary>
        /// To Get EQO Submit Order Details
        /// </summary>
        /// <param name="Order_ID"></param>
        /// <returns></returns>
        public DataTable DB_Get_EQO_Submit_Order_Details(string Order_ID)
        {

            DataTable datatable = null;
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess Fin_DB = null;

            try
            {
                dbParams = new IDbDataParameter[2];

                Fin_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = Fin_DB.GetINParameter("@RFQID", Order_ID, DbType.String);                
                // As in the AccDac reader, Order_ID is bound to @RFQID; only the procedure
                // differs, reading EQO submit-order details.
                datatable = Fin_DB.GetDataTableFromStProc("USP_Get_EQO_SubmitOrder_Details", dbParams);

                return datatable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Fin_DB = null;
                dbParams = null;
                if (datatable != null)
                    datatable.Dispose();
            }
        }

        /// <summary>
        /// Description: to validate rfq price
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <returns></returns>
        public string DB_ValidateRFQPrice(string strRFQID, string product)
        {
            IDbDataParameter[] Dbparams = null;
            DataTable datasubmit = null;
            // An empty string is the result when the procedure returns no rows, so callers cannot
            // tell "no row" apart from an empty PriceResponse.
            string flag = string.Empty;

            IFINIQDBAccess fs_db = null;
            try
            {
                Dbparams = new IDbDataParameter[2];
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Dbparams[0] = fs_db.GetINParameter("@RFQID", strRFQID, DbType.String);
                // The product type is sent with the RFQ id, so the same procedure can validate
                // prices for different products.
                Dbparams[1] = fs_db.GetINParameter("@ProductType", product, DbType.String);
                datasubmit = fs_db.GetDataTableFromStProc("usp_ValidateRfqPriceOnOrder", Dbparams);
                // Only the first row is consulted; if the procedure returns two rows, for example
                // with responses A and B, the method returns A.
                if (datasubmit.Rows.Count > 0)
                {
                    // A DBNull in PriceResponse becomes an empty string through ToString. If the
                    // column is absent, the DataRow indexer throws ArgumentException, and this
                    // catch rethrows it.
                    flag = datasubmit.Rows[0]["PriceResponse"].ToString();
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                Dbparams = null;
                if (datasubmit != null)
                {
                    datasubmit.Dispose();
                }
            }
        }

        /// <summary>
        /// To Insert new BEN RFQ 
        /// </summary>
        /// <param name="dtRFQData"></param>
        /// <returns></returns>
        public string DB_Insert_dt_BENRFQ(BENRFQDC[] dtRFQData)
        {
            string AddedRFQIds = string.Empty;
            DataTable ls_RFQData = null;
            IDataParameter[] fs_dbparams = null;
            IFINIQDBAccess fs_db = null;
            try
            {
                // The contract array is converted into a DataTable that becomes the table-valued
                // parameter, and its row count is the number of RFQs in the batch.
                ls_RFQData = dtRFQData.ToDataTable<BENRFQDC>();
                fs_dbparams = new IDataParameter[3];
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Zero is sent as @lastRFQId when no number is reserved in advance.
                Int64 lastRFQId = 0;

                // The static setting is fetched through GetConfigValueService on a new DB_ELNRFQ
                // instance only while it is still null; later calls reuse the cached text for the
                // rest of the process.
                if (DB_ELNRFQ.MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objELNRFQ = new DB_ELNRFQ();
                    DB_ELNRFQ.MutexRFQGenerator_YN = objELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }
                // Upper-casing makes the test ignore case, so 'yes', 'Y' and 'YES' all enable
                // reservation. Any other value, such as 'NO', leaves lastRFQId at 0.
                if (DB_ELNRFQ.MutexRFQGenerator_YN.ToUpper() == "YES" || DB_ELNRFQ.MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    // The batch size is passed to GetLatestRFQNumber; for example, a three-row
                    // batch asks for three numbers, and the returned value is sent as @lastRFQId.
                    lastRFQId = MutexRFQGenerator.GetLatestRFQNumber(ls_RFQData.Rows.Count);
                }


                // SqlParameter is built directly here instead of through the accessor. A DataTable
                // value makes SqlClient send it as a structured, table-valued parameter, which
                // ties this call to SQL Server.
                fs_dbparams[0] = new SqlParameter("@udtRFQData", ls_RFQData);
                fs_dbparams[1] = new SqlParameter("@lastRFQId", lastRFQId);
                // The output parameter, sized at 500 characters, receives the created RFQ ids as
                // text written by the procedure.
                fs_dbparams[2] = fs_db.GetOUTParameter("@CSVRFQIds", 500, DbType.String);
                fs_db.BeginTransaction();

                if (fs_db.ExecuteStoredProc("usp_Insert_dt_BENRFQ", fs_dbparams))
                {
                    // A database NULL output arrives as DBNull.Value, which passes this check and
                    // converts to an empty string. If the output is a plain null after a
                    // successful call, the method falls through to the empty return with neither
                    // commit nor rollback.
                    if (fs_dbparams[2].Value != null)
                    {
                        AddedRFQIds = Convert.ToString(fs_dbparams[2].Value);
                        fs_db.CommitTransaction();
                        return AddedRFQIds;
                    }
                }
                else
                {
                    // A false result from the procedure rolls back the batch, and the caller then
                    // receives an empty string.
                    fs_db.RollBackTransaction();
                }

                // Callers read an empty string as "no RFQs added", whether the procedure failed or
                // produced no id list.
                return "";




            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                fs_db = null;
                fs_dbparams = null;
                // The DataTable built from the input array is owned by this method, so it is
                // disposed here once the insert has finished or failed.
                if (ls_RFQData != null)
                    ls_RFQData.Dispose();
            }
        }

        /// <summary>
        /// To Get List of Product Based BEN RFQ
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ProductBased_BEN_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll, string branch_entity)
        {
            IFINIQDBAccess fs_db = null;
            DataTable datatable = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // All ten filters, including the trade date and row count, are sent as strings.
                // Note that strLoginName fills @LoginHostName and strExpandAll fills @LoadAllRFQS.
                dbParams = new IDbDataParameter[10];
                dbParams[0] = fs_db.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                dbParams[1] = fs_db.GetINParameter("@CreatedBy", strUserName, DbType.String);
                dbParams[2] = fs_db.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                dbParams[3] = fs_db.GetINParameter("@Count", strRowCount, DbType.String);
                dbParams[4] = fs_db.GetINParameter("@FilterMode", strMode, DbType.String);
                dbParams[5] = fs_db.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                dbParams[6] = fs_db.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                dbParams[7] = fs_db.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                dbParams[8] = fs_db.GetINParameter("@RFQID", strRFQId, DbType.String);
                dbParams[9] = fs_db.GetINParameter("@branch_entity", branch_entity, DbType.String);
                // The assignment keeps a reference for finally, so the returned grid table is the
                // instance on which Dispose is called there.
                return datatable = fs_db.GetDataTableFromStProc("usp_Get_BEN_RFQGrid_Details", dbParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                dbParams = null;
                if (datatable != null)
                {
                    datatable.Dispose();
                }
            }
        }


        /// <summary>
        /// To Insert new PHX RFQ 
        /// </summary>
        /// <param name="dtRFQData"></param>
        /// <returns></returns>
        public string DB_Insert_dt_PHXRFQ(PHXRFQDC[] dtRFQData)
        {
            string AddedRFQIds = string.Empty;
            DataTable ls_RFQData = null;
            IDataParameter[] fs_dbparams = null;
            IFINIQDBAccess fs_db = null;
            try
            {
                // This follows the BEN insert step for step: the contracts become the table-valued
                // parameter, and the row count sizes any reserved RFQ number range.
                ls_RFQData = dtRFQData.ToDataTable<PHXRFQDC>();
                fs_dbparams = new IDataParameter[3];
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Int64 lastRFQId = 0;

                // This shares the same static MutexRFQGenerator_YN cache as the BEN insert, so
                // whichever insert runs first loads the setting for both.
                if (DB_ELNRFQ.MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objELNRFQ = new DB_ELNRFQ();
                    DB_ELNRFQ.MutexRFQGenerator_YN = objELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }
                // The same rule applies here: only 'Y' or 'YES', in any case, triggers a
                // reservation, and otherwise lastRFQId stays 0.
                if (DB_ELNRFQ.MutexRFQGenerator_YN.ToUpper() == "YES" || DB_ELNRFQ.MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    lastRFQId = MutexRFQGenerator.GetLatestRFQNumber(ls_RFQData.Rows.Count);
                }


                // Binding the DataTable through SqlParameter sends it as a structured parameter to
                // usp_Insert_dt_PHXRFQ.
                fs_dbparams[0] = new SqlParameter("@udtRFQData", ls_RFQData);
                fs_dbparams[1] = new SqlParameter("@lastRFQId", lastRFQId);
                fs_dbparams[2] = fs_db.GetOUTParameter("@CSVRFQIds", 500, DbType.String);
                fs_db.BeginTransaction();

                if (fs_db.ExecuteStoredProc("usp_Insert_dt_PHXRFQ", fs_dbparams))
                {
                    // As in the BEN insert, a null output after success returns an empty string
                    // without commit or rollback, while DBNull.Value converts to an empty string
                    // and is committed.
                    if (fs_dbparams[2].Value != null)
                    {
                        AddedRFQIds = Convert.ToString(fs_dbparams[2].Value);
                        fs_db.CommitTransaction();
                        return AddedRFQIds;
                    }
                }
                else
                {
                    fs_db.RollBackTransaction();
                }

                return "";




            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                fs_db = null;
                fs_dbparams = null;
                if (ls_RFQData != null)
                    ls_RFQData.Dispose();
            }
        }

        /// <summary>
        /// To Get List of Product Based PHX RFQ
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ProductBased_PHX_RFQ(string branch_entity,string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, 
                                                     string strExpandAll, string strLoginHostName, string strRFQID)
        {
            IFINIQDBAccess fs_db = null;
            DataTable datatable = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Unlike the BEN grid reader, branch_entity comes first in the signature; it is
                // still bound last, as @branch_entity.
                dbParams = new IDbDataParameter[10];
                dbParams[0] = fs_db.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                dbParams[1] = fs_db.GetINParameter("@CreatedBy", strUserName, DbType.String);
                dbParams[2] = fs_db.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                dbParams[3] = fs_db.GetINParameter("@Count", strRowCount, DbType.String);
                dbParams[4] = fs_db.GetINParameter("@FilterMode", strMode, DbType.String);
                dbParams[5] = fs_db.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                dbParams[6] = fs_db.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                dbParams[7] = fs_db.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                // strRFQID narrows the grid to one RFQ when the procedure applies it, and
                // strLoginHostName fills @LoginHostName.
                dbParams[8] = fs_db.GetINParameter("@RFQID", strRFQID, DbType.String);
                dbParams[9] = fs_db.GetINParameter("@branch_entity", branch_entity, DbType.String);

                return datatable = fs_db.GetDataTableFromStProc("usp_Get_PHX_RFQGrid_Details", dbParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_db = null;
                dbParams = null;
                if (datatable != null)
                {
                    datatable.Dispose();
                }
            }
        }


        /// <summary>
        /// To  Insert Retail OC
        /// </summary>
        /// <param name="strRelID"></param>
        /// <param name="strCustomerName"></param>
        /// <param name="strRMName"></param>
        /// <param name="strPWID"></param>
        /// <param name="strSegment"></param>
        /// <param name="strTSO"></param>
        /// <param name="strDebiting"></param>
        /// <param name="strISA"></param>
        /// <param name="strStraussSXA"></param>
        /// <param name="strPhone"></param>
        /// <param name="strNotAI"></param>
        /// <returns></returns>
        public bool DB_InsertRetailOC(string strRelID, string strCustomerName, string strRMName, string strPWID, 
                                      string strSegment, string strTSO, string strDebiting, string strISA, 
                                      string strStraussSXA, string strPhone,string strNotAI)
        {
            IFINIQDBAccess fs_db = null;
            StringBuilder fs_strQry;
            IDbDataParameter[] fs_params;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new IDbDataParameter[12];
                fs_strQry = new StringBuilder();
                fs_params[0] = fs_db.GetINParameter("@RelID", strRelID, DbType.String);
                fs_params[1] = fs_db.GetINParameter("@CustomerName", strCustomerName, DbType.String);
                fs_params[2] = fs_db.GetINParameter("@RMName", strRMName, DbType.String);
                fs_params[4] = fs_db.GetINParameter("@PWID", strPWID, DbType.String);
                fs_params[5] = fs_db.GetINParameter("@Segment", strSegment, DbType.String);
                fs_params[6] = fs_db.GetINParameter("@TSO", strTSO, DbType.String);
                fs_params[7] = fs_db.GetINParameter("@Debiting", strDebiting, DbType.String);
                fs_params[8] = fs_db.GetINParameter("@ISA", strISA, DbType.String);
                fs_params[9] = fs_db.GetINParameter("@StraussSXA", strStraussSXA, DbType.String);
                fs_params[10] = fs_db.GetINParameter("@Phone", strPhone, DbType.String);
                fs_params[11] = fs_db.GetINParameter("@NotAI", strNotAI, DbType.String);
                // The thirteen EPOF_ columns get empty strings, and the ten TSO columns take the
                // bound values. The column list and the VALUES list pair up by position, so a new
                // field has to be added to both in the same place.
                fs_strQry.Append("insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Pool_Order_Filling([EPOF_OrderPoolId],[EPOF_Created_At] ,[EPOF_Created_By] ,[EPOF_CashOrderQuantity],[EPOF_OrderInfo],[EPOF_Active_Deal_YN] ,[EPOF_Allocation_RM]  ,[EPOF_AllocateOrPoolFill]     ,[EPOF_Updated_By]      ,[EPOF_Updated_At]      ,[EPOF_PostAlloNotional]      ,[EPOF_CustPortfolio]      ,[EPOF_CustSettleAcount]  ,Rel_Id_TSO  ,Customer_Name_TSO  ,RM_Name_TSO  ,TSO_PWID_TSO  ,Segment_TSO  ,Debiting_Account_TSO  ,ISA_TSO  ,Strauss_SXA_TSO  ,Phone_TSO  ,not_ai_tso) values ('','','','','','','','','','','','','',@RelID,@CustomerName,@RMName,@PWID,@Segment,@Debiting,@ISA,@StraussSXA,@Phone,@NotAI)");

                fs_db.BeginTransaction();
                // ExecuteSQL runs the insert inside the transaction opened above, which is
                // committed only when the call reports success.
                if (fs_db.ExecuteSQL(fs_strQry.ToString(), fs_params))
                {
                    fs_db.CommitTransaction();
                    return true;
                }
                else
                {
                    // A failed insert is rolled back and reported as false instead of being
                    // thrown.
                    fs_db.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                fs_db = null;
                fs_params = null;
                fs_strQry = null;
            }
        }

        /// <summary>
        /// To get Retail Segddl Load
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_RetailSegddl()
        {
            IFINIQDBAccess fs_db = null;
            IDbDataParameter[] fs_params = null;
            StringBuilder fs_strQry = null;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new IDbDataParameter[9];
                fs_strQry = new StringBuilder();
            
                // Returns data_value for every Common_Data row whose Data_Type contains 'Retail'
                // anywhere in it. The LIKE pattern is fixed text because this method takes no
                // input.
                fs_strQry.Append("select data_value from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data where Data_Type like '%Retail%'");
                // The parameterless GetDataTable overload is used, since the query binds no
                // values.
                return fs_db.GetDataTable(fs_strQry.ToString());
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                fs_db = null;
                fs_params = null;
                fs_strQry = null;               
            }
        }

        /// <summary>
        /// To Call Stored Procedure to  Insert Retail OC Xml Value
        /// </summary>
        /// <param name="xmlParam"></param>
        /// <returns></returns>
        public bool DB_InsertRetailXml(string xmlParam)
        {

            IDbDataParameter[] dbParams = null;
            Object lockObj;
            IFINIQDBAccess db_FinIQDBAccessor = null;            
            try
            {
                dbParams = new IDbDataParameter[5];
                lockObj = new Object();
                db_FinIQDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lock (lockObj)
                {
                    // The whole retail order-capture payload is passed as one XML string, and
                    // usp_RMWUpdate_RetailOrderCapture is left to unpack it.
                    dbParams[0] = db_FinIQDBAccessor.GetINParameter("@xmlParams", xmlParam, DbType.String);
                    dbParams[1] = db_FinIQDBAccessor.GetOUTParameter("@O_errOut", 500, DbType.String);                 
                    
                    // No transaction is opened here, so atomicity rests with the procedure, and
                    // the method returns only ExecuteStoredProc's boolean.
                    return  db_FinIQDBAccessor.ExecuteStoredProc("usp_RMWUpdate_RetailOrderCapture", dbParams);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db_FinIQDBAccessor = null;
                dbParams = null;
                lockObj = null;
            }
        }



        /// <summary>
        /// Adds a login to an entity's member map unless such a mapping already exists; any
        /// exception is turned into a false result.
        /// </summary>
        public bool DB_InsertEntityMember(string L_id,string E_id)
        {
            IFINIQDBAccess fs_db = null;
            IDbDataParameter[] fs_params = null;
            StringBuilder fs_strQry = null;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new IDbDataParameter[2];
                fs_strQry = new StringBuilder();
                // The member is resolved by matching @M_Id against either Login.External_Id or
                // Login.L_Id and taking the first match, so callers may pass either kind of id.
                fs_strQry.Append(" IF NOT EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Entity_Member_Map WITH (NOLOCK) WHERE Entity_Id = @E_Id AND Member_Id = (");
                fs_strQry.Append(" Select TOP 1 L_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login LL WITH (NOLOCK) Where LL.External_Id = @M_Id or LL.L_Id = @M_Id)) ");
                fs_strQry.Append(" BEGIN ");
                fs_strQry.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Entity_Member_Map (Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type) VALUES ");
                // The new map id is the current maximum plus one; for example, a highest
                // Entity_MemberMap_Id of 41 gives 42. On an empty table MAX yields NULL, so the
                // inserted id is NULL.
                fs_strQry.Append(" ((Select Max(Entity_MemberMap_Id) + 1 from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Entity_Member_Map),@E_Id, ");
                // The same login lookup is repeated for the inserted Member_Id, and the fixed 'L'
                // is stored as Member_Type.
                fs_strQry.Append(" (Select TOP 1 L_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login LL WITH (NOLOCK) Where LL.External_Id = @M_Id or LL.L_Id = @M_Id),'L') ");
                fs_strQry.Append(" END ");
                fs_params[0] = fs_db.GetINParameter("@E_Id", E_id, DbType.String);
                // The arguments bind crosswise to their names: E_id becomes @E_Id, and L_id
                // becomes @M_Id.
                fs_params[1] = fs_db.GetINParameter("@M_Id", L_id, DbType.String);

                // The result of ExecuteSQL is ignored, so true is returned whenever nothing
                // throws, including when the mapping already existed and nothing was inserted.
                fs_db.ExecuteSQL(fs_strQry.ToString(), fs_params);
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a connection or SQL error, is swallowed and reported only
                // as false.
                return false;

            }
            finally
            {
                fs_db = null;
                fs_params = null;
                fs_strQry = null;                
            }
        }


        /// <summary>
        /// Removes a login's entity mappings except those for the listed entities and for the
        /// login's own entity, and turns any exception into false.
        /// </summary>
        public bool DB_DeleteEntityMember(string L_id, string E_id)
        {
            IFINIQDBAccess fs_db = null;
            IDbDataParameter[] fs_params = null;
            StringBuilder fs_strQry = null;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new IDbDataParameter[2];
                fs_strQry = new StringBuilder();
                // Member_Id is compared directly with @M_Id, so this delete expects the L_Id
                // itself, with no lookup by External_Id as in the insert above.
                fs_strQry.Append(" Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Entity_Member_Map Where Member_Id = @M_Id and Entity_Id Not in ( ");
                // Entity ids returned in the [Values] column of dbo.Tolist(@E_Id, ',') are kept.
                // For example, if that yields E1 and E3, and the mappings are E1 to E4 with login
                // entity E2, only the E4 row is deleted.
                fs_strQry.Append(" Select [Values] from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Tolist(@E_Id,',')) and entity_id Not in (Select Login_Entity_Id from ");
                // The login's own Login_Entity_Id is always kept, even when it is missing from the
                // @E_Id list.
                fs_strQry.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login WITH (NOLOCK) Where L_id = @M_Id) ");
                fs_params[0] = fs_db.GetINParameter("@E_Id", E_id, DbType.String);
                fs_params[1] = fs_db.GetINParameter("@M_Id", L_id, DbType.String);

                // The affected row count and the ExecuteSQL result are not checked, so true means
                // only that no exception occurred.
                fs_db.ExecuteSQL(fs_strQry.ToString(), fs_params);
                return true;
            }
            catch (Exception)
            {
                // Errors are swallowed and reported as false, matching the insert method.
                return false;

            }
            finally
            {
                fs_db = null;
                fs_params = null;
                fs_strQry = null;
            }
        }

        /// <summary>
        /// Reads the cross-border RM list for one entity, login and branch through
        /// USP_GetRmListCrossBorder.
        /// </summary>
        internal DataTable DB_Get_RMListCrossBorder(string strEntityID, string strLoginID, string strBranch)
        {
            IFINIQDBAccess fs_db;
            List<IDbDataParameter> fs_params;
            try
            {
                fs_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                fs_params = new List<IDbDataParameter>();
                // Trim is called on each argument, so surrounding spaces are removed, and a null
                // entity, login or branch throws NullReferenceException, which the catch rethrows.
                fs_params.Add(fs_db.GetINParameter("@EntityId", strEntityID.Trim(), DbType.String));
                fs_params.Add(fs_db.GetINParameter("@LoginId", strLoginID.Trim(), DbType.String));
                fs_params.Add(fs_db.GetINParameter("@Branch", strBranch.Trim(), DbType.String));

                // The list is copied to an array because GetDataTableFromStProc takes parameters
                // as an array, and the table is returned without being disposed.
                return fs_db.GetDataTableFromStProc("USP_GetRmListCrossBorder", fs_params.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs_params = null;
                fs_db = null;
            }
        }

    }
}

/*
 * Builds a customer account statement by reading customer, transaction, holding and balance data
 * from several databases and rendering it through a local RDLC report to a PDF or Excel file.
 * GenerateCustomerStatement is the entry point: it settles the folders and the date range, loads
 * the customer's SSI account rows, and hands them to SetReportParam. SetReportParam loads the
 * transactions, has SetBalTable attach opening, closing, ledger and running balances, and then
 * binds holdings, other deals, header rows and common-data parameters to the report viewer before
 * rendering. Most DB_ methods take a fresh accessor from the factory into the shared I_dbConn
 * field and clear it in finally, so the field only holds an accessor while a call runs, and all
 * calls on one instance share it.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Timezone;
using PelroRio.Services.CustomerStatement.DataContract;
using Microsoft.Reporting.WebForms;
using System.ServiceModel.Web;

namespace PelroRio.Services.CustomerStatement.DB_Provider
{
    /// <summary>
    /// Combines the query methods with the report assembly; the logging members dereference oLogger
    /// without a null check, so instances that run them need a logger.
    /// </summary>
    class DB_CustomerStatemnet
    {
        /// <summary>
        /// Set at the start of each DB_ method and, in most of them, reset to null in finally; it
        /// never carries a connection from one call to the next.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        /// <summary>
        /// Stays null when the constructor gets no argument; only GenerateCustomerStatement,
        /// SetReportParam, SetBalTable and DB_GetCommonData write to it.
        /// </summary>
        Logger oLogger = null;

        /// <summary>
        /// The logger is optional because SetReportParam builds an instance without one and calls
        /// only DB_GetConfigValue and DB_GetCustomerName on it, and neither of those logs.
        /// </summary>
        public DB_CustomerStatemnet(Logger ologger1 = null)
        {
            oLogger = ologger1;
        }
        /// <summary>
        /// Returns one row per distinct combination of customer, SSI account and currency for the
        /// given IDs. Each SSI instruction must be active, or must have been deactivated within the
        /// date range. The ID argument may be a comma-separated list, and every element becomes its
        /// own bound parameter.
        /// </summary>
        public DataTable DB_Cust_Details(string I_CustomerID, string strDateFromm, string strDateToo)
        {

            IDbDataParameter[] iDBParams = new IDbDataParameter[6];
            DataTable I_dtData = new DataTable();

            try
            {
                StringBuilder sbquery = new StringBuilder();
                I_dtData = new DataTable("I_dtData");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // A null argument becomes an empty string; Split then yields a single empty
                // element, so the query runs with one parameter whose value is empty.
                string[] custIds = (I_CustomerID ?? string.Empty).Split(',');
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                List<string> lstParamNames = new List<string>();
                for (int n = 0; n < custIds.Length; n++)
                {
                    lstParamNames.Add("@CustomerID" + n);
                    // Surrounding spaces come off first and then single quotes. For example, the
                    // input "'C1', C2" binds @CustomerID0 = C1 and @CustomerID1 = C2.
                    lstParams.Add(I_dbConn.GetINParameter("@CustomerID" + n, custIds[n].Trim().Trim('\''), DbType.String));
                }
                // The dates are bound as strings, and the server compares them against
                // convert(date, Deactivated_At) in the BETWEEN clause below.
                lstParams.Add(I_dbConn.GetINParameter("@DateFrom", strDateFromm, DbType.String));
                lstParams.Add(I_dbConn.GetINParameter("@DateTo", strDateToo, DbType.String));

                sbquery.AppendLine("");
                // CustomerName is AccountNo followed by PrintName_Line2 when that line is
                // non-empty, and AccountNo alone otherwise. DISTINCT drops the duplicates that the
                // three-way join would otherwise produce.
                sbquery.AppendLine(" SELECT DISTINCT  CD.CustomerID,case when CD.PrintName_Line2 <>'' AND CD.PrintName_Line2 is not null then CD.AccountNo + ' ' + CD.PrintName_Line2 else CD.AccountNo END  AS CustomerName   ,CD.EmailId ,CDM.CDM_External_Id_1,CDM.CDM_External_Id_2,CDM.CDM_External_Id_3,SSI.AccountNo,CD.Address ,CD.Building ,CD.Street,CD.City,CD.ZipCode ,CD.State  , SSI.Facility_Type,SSI.SICurrency ");
                // The database names come from the configuration singleton and are joined into the
                // SQL text. The three tables use comma joins, and their join conditions sit in the
                // WHERE clause.
                sbquery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_misc CDM WITH(NOLOCK), ");
                sbquery.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD WITH(NOLOCK),");
                sbquery.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH(NOLOCK)");
                sbquery.AppendLine(" WHERE");
                sbquery.AppendLine(" CD.CustomerID = CDM.CDM_Customer_ID");
                sbquery.AppendLine(" AND CD.CustomerID = SSI.CustomerId");
                // Only SSI rows that have an account number, a currency and a facility description
                // are kept. These three values are what the statement later matches transactions
                // and balances on.
                sbquery.AppendLine(" AND SSI.AccountNo <> '' AND SSI.AccountNo is not null AND SSI.SICurrency <>'' AND SSI.SICurrency is not null AND SSI.Facility_Description  <>'' AND SSI.Facility_Description  is not null ");
                // The IN list is built from the generated parameter names such as @CustomerID0 and
                // @CustomerID1, never from the ID values themselves.
                sbquery.AppendLine(" AND  CD.CustomerID IN (" + string.Join(",", lstParamNames) + ") ");
                // Interbank customers are excluded. A deactivated instruction (flag 0) still
                // appears when its deactivation date lies between the two dates, with both ends
                // inclusive.
                sbquery.AppendLine(" AND CD.CustomerType <> 'Interbank' AND ((SSI.ActivationFlag = 1) or (SSI.ActivationFlag = 0 and convert(date,SSI.Deactivated_At) between @DateFrom and @DateTo)) ");
                sbquery.AppendLine(" Order by CustomerName asc ");

                return I_dbConn.GetDataTable(sbquery.ToString(), lstParams.ToArray());
            }
            catch (Exception ex)
            {
                // The new exception carries only the concatenated message; the caught exception is
                // not attached as an inner exception.
                throw new Exception("Exception in DB_Cust_Details" + ex.Message);
            }
            finally
            {
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Runs the transaction procedure, which returns transactions and accounts as two result
        /// sets. It then gives every account in SMFACCNoTable that has no transaction a "--No
        /// Transaction--" placeholder row in both sets, so each account still shows on the
        /// statement. The result returns both lists inside one contract object.
        /// </summary>
        public PelroRio.Services.CustomerStatement.DataContract.DC_Tran_Details_Acc_details DB_Tran_Details(string _CustID, string dateFrom, string dateTO, DC_Cust_Details[] SMFACCNoTable)
        {

            IDbDataParameter[] iDBParams = new IDbDataParameter[6];
            DataTable I_dtData = new DataTable();
            DataTable dt_Tran_details = new DataTable();
            DataTable DtTran = new DataTable();

            try
            {
                
                DtTran = new DataTable("DtTran");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt_Tran_details = new DataTable("dt_TranDetails");   
                System.Data.DataSet ds = new DataSet();
                ds.Tables.Add("temprec");

                iDBParams = new IDbDataParameter[3];
                // These parameters are SqlParameter objects built directly instead of through
                // GetINParameter, so their database types are inferred from the string values.
                iDBParams[0] = new SqlParameter("@CustomerID", _CustID);
                iDBParams[1] = new SqlParameter("@FromDate", dateFrom);
                iDBParams[2] = new SqlParameter("@ToDate", dateTO);

                IDbCommand objSqlCommand = new System.Data.SqlClient.SqlCommand();
                // The command gets its own connection from a second accessor. FillDataSet on
                // I_dbConn then runs it with the parameters and fills the data set.
                objSqlCommand.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                objSqlCommand.CommandText = "Get_Transaction_Data_ForClientStatement_45";
                objSqlCommand.CommandType = CommandType.StoredProcedure;
                I_dbConn.FillDataSet(ds, objSqlCommand, iDBParams, "temprec");
                // The code relies on the data set holding at least two tables after the fill; if
                // it does not, the Tables[1] access throws and the catch below wraps the
                // exception.
                ds.Tables[0].TableName = "temprec";
                ds.Tables[1].TableName = "temprec1";
                dt_Tran_details = ds.Tables[0];
                DtTran = ds.Tables[1];

                DataTable Distinct = new DataTable("Distinct");
                DataTable DTPaymentTyperow = new DataTable("DTPaymentTyperow");

                Distinct = new DataTable("dist");
                DataTable dtxx = new DataTable("dtxx");

                // Turns the customer-detail array from DB_Cust_Details into a table so that its
                // AccountNo and SICurrency columns can be filtered with Select.
                dtxx = SMFACCNoTable.ToDataTable<DC_Cust_Details>();
                // With an empty array, Distinct stays a table without columns or rows, so the
                // placeholder loop below runs zero times.
                if (dtxx.Rows.Count > 0)
                {
                    // Keeps one row per account number. For example, AccountNo values A, A, B give
                    // the two rows A and B.
                    Distinct = dtxx.DefaultView.ToTable(true, "AccountNo");
                }


                for (int i = 0; i <= Distinct.Rows.Count - 1; i++)
                {
                    // A placeholder is added only for an account that has no transaction row at
                    // all. For example, with accounts A and B and transactions only for A, only B
                    // gets a placeholder.
                    if (dt_Tran_details.Select("[Customer_Cash_AC_Number] = '" + Distinct.Rows[i][0].ToString() + "' ").ToArray().Length == 0)
                    {
                    StringBuilder strq = new StringBuilder();    
                    string FACC_Nmaee = string.Empty;
                    

                    // Looks up the display name of facility code SMF; the query runs again for
                    // every account that needs a placeholder.
                    strq.AppendLine(" select top 1 Facility_Name from " + PELRORIO_DBN.Instance().CollateralDBName + "..Facility_Master WITH(NOLOCK) where facility_code='SMF' ");
                    // The empty string is passed as the fallback value, which becomes the facility
                    // name when the lookup returns nothing.
                    FACC_Nmaee = I_dbConn.ExecuteStringScalar(strq.ToString(), string.Empty);
                       
                    // A blank row goes into each of the two tables at the same time. Each new row
                    // is the last one, which is why the assignments below index Rows.Count - 1.
                    dt_Tran_details.Rows.Add();
                    DtTran.Rows.Add();

                    // Because Distinct is taken from dtxx itself, this match normally finds the
                    // account's rows; the currency assignments below read result[0] without
                    // checking its length.
                    System.Data.DataRow[] result = dtxx.Select(" [AccountNo] = '" + Distinct.Rows[i][0].ToString() + "' ");
                    if (result.Length > 0)
                    {
                        // The account number is written into both tables so that SetBalTable can
                        // later match balance rows to this placeholder by customer and account.
                        dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["Customer_Cash_AC_Number"] = (Distinct.Rows[i][0].ToString()); //for completing account deatails in statement.
                    }
                    DtTran.Rows[DtTran.Rows.Count - 1]["Customer_Cash_AC_Number"] = (Distinct.Rows[i][0].ToString()); //for completing account deatails in statement.

                    dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["Facility_Code"] = "SMF";
                    dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["Facility_Name"] = FACC_Nmaee;
                    dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["CustomerID"] = _CustID;
                    DtTran.Rows[DtTran.Rows.Count - 1]["CustomerID"] = _CustID;
                    // The zero amount lets SetBalTable's running balance for this account equal
                    // the opening balance, and the product text marks the row as having no
                    // activity.
                    dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["Note_product_Name"] = "--No Transaction--";
                    dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["Amount_in_A_C_ccy"] = 0;

                    // The SSI currency becomes Ccy1 on the account row; DB_BalDetails passes it as
                    // the currency parameter of the balance procedure.
                    DtTran.Rows[DtTran.Rows.Count - 1]["Ccy1"] = (result[0]["SICurrency"].ToString());
                    dt_Tran_details.Rows[dt_Tran_details.Rows.Count - 1]["Ccy1"] = (result[0]["SICurrency"].ToString());
                    }
                 }

                DC_Tran_Details[] oDC_Tran_Details;
                DCAccounts[] oDCAccounts;

                // ToList maps the table columns onto the contract types; the placeholder rows
                // travel with the real ones in the order they were added.
                oDC_Tran_Details = dt_Tran_details.ToList<DC_Tran_Details>().ToArray();
                 oDCAccounts = DtTran.ToList<DCAccounts>().ToArray();
                 DC_Tran_Details_Acc_details oDC_Tran_Details_Acc_details = new DC_Tran_Details_Acc_details();
                 oDC_Tran_Details_Acc_details.oDC_Tran_Details = oDC_Tran_Details;
                 oDC_Tran_Details_Acc_details.oDCAccounts = oDCAccounts;
                 return oDC_Tran_Details_Acc_details;
            }
            catch (Exception ex)
            {
                // Unlike the other DB_ methods, this wrapper keeps the original exception as its
                // inner exception.
                throw new Exception("Error occurred at Cust_Details : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches the customer's current holdings through a stored procedure that takes only the
        /// customer ID; there is no date filter.
        /// </summary>
        public DataTable DB_Holding_Details(string _CustID)
        {

            IDbDataParameter[] iDBParams = new IDbDataParameter[6];
            
            try
            {

                DataTable dtholdingDetails=new DataTable("dt_holding");          
                
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                iDBParams = new IDbDataParameter[2];
                // Only the first slot of the two-element parameter array is filled before the
                // array goes to the procedure call.
                iDBParams[0] = I_dbConn.GetINParameter("@CustomerID", _CustID, DbType.String);
                return I_dbConn.GetDataTableFromStProc("Get_ClientStatement_HoldingV45", iDBParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in DB_Holding_Details" + ex.Message);
            }
            finally
            {
                I_dbConn = null;
            }

        }


        /// <summary>
        /// Calls the balance procedure once for each account in AccNOTable, using that account's
        /// number, its currency and the start date. From the three result sets (opening rows,
        /// closing balance, ledger balance) it builds one merged table. The result holds every
        /// opening row for the account, with the closing and ledger balance set on the first of
        /// them, or a single synthetic row when the account has no opening rows.
        /// </summary>
        public DataTable DB_BalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo, DCAccounts[] AccNOTable)
        {

            IDbDataParameter[] iDBParams = new IDbDataParameter[6];
            
            DataTable dt_BalDetails = new DataTable();
            IDbCommand objSqlCommand = new System.Data.SqlClient.SqlCommand();


            try
            {
                StringBuilder sbquery = new StringBuilder();
                dt_BalDetails = new DataTable("dt_BalDetails");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt = new DataTable();
                DataTable dt1 = new DataTable();

                sbquery.AppendLine("");
                
                    // Adding both columns before the loop means the result keeps them even when
                    // AccNOTable is empty. The first Merge then brings in the procedure's own
                    // columns.
                    if (!dt_BalDetails.Columns.Contains("Closing_Balance")) dt_BalDetails.Columns.Add("Closing_Balance");
                    if (!dt_BalDetails.Columns.Contains("Ledger_Balance")) dt_BalDetails.Columns.Add("Ledger_Balance");
                for (int i = 0; i <= AccNOTable.Length - 1; i++)
                {

                    DataTable dt2 = new DataTable();
                    iDBParams = new IDbDataParameter[3];
                    // The account and currency come from the account rows that DB_Tran_Details
                    // produced, including any placeholder accounts.
                    iDBParams[0] = new SqlParameter("@CEHDCS_Account_No", AccNOTable[i].Customer_Cash_AC_Number);
                    iDBParams[1] = new SqlParameter("@CEHDCS_Currency", AccNOTable[i].Ccy1);
                    iDBParams[2] = new SqlParameter("@dateFrom", dateFrom);

                   objSqlCommand = new System.Data.SqlClient.SqlCommand();
                   // A new command, with a new connection, is built on every pass through the
                   // loop.
                   objSqlCommand.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                   objSqlCommand.CommandText = "USP_GetBalances";
                   objSqlCommand.CommandType = CommandType.StoredProcedure;
                   System.Data.DataSet ds = new DataSet();
                    ds.Tables.Add("temprec");
                    I_dbConn.FillDataSet(ds, objSqlCommand, iDBParams, "temprec");

                    // The procedure must return three result sets, otherwise indexing Tables[2]
                    // throws.
                    ds.Tables[0].TableName = "temprec";
                    ds.Tables[1].TableName = "temprec1";
                    ds.Tables[2].TableName = "temprec2";
                    dt2 = ds.Tables[0];
                    dt = ds.Tables[1];
                    dt1 = ds.Tables[2];
                    DataTable MergeTable = new DataTable("MergerTable");


                    if (dt2.Rows.Count > 0)
                    {
                        // The columns are added to dt2 before Clone so that MergeTable's schema
                        // already contains the closing and ledger balance columns.
                        if (!dt2.Columns.Contains("Closing_Balance")) dt2.Columns.Add("Closing_Balance");
                        if (!dt2.Columns.Contains("Ledger_Balance")) dt2.Columns.Add("Ledger_Balance");

                        MergeTable = dt2.Clone();
                        // Only the returned rows whose CEHDC_Account_No equals this account are
                        // copied; rows for any other account are dropped.
                        foreach (DataRow row in dt2.Select("  CEHDC_Account_No = '" + AccNOTable[i].Customer_Cash_AC_Number + "' "))
                        {
                                MergeTable.ImportRow(row);
                        }
                        if (dt2.Rows.Count != 0)
                        {
                            // Row 0 of MergeTable is the first copied row, so at least one
                            // returned row must carry this account number. Each balance is the
                            // first cell of its result set and is stored as text.
                            MergeTable.Rows[0]["Opening_Balance"] = dt2.Rows[0][0].ToString();
                        }
                        else
                        {
                            MergeTable.Rows[0]["Opening_Balance"] = 0d;
                        }

                        if (dt.Rows.Count != 0)
                        {
                            // The closing balance is the first cell of the second result set, or 0
                            // when that set is empty.
                            MergeTable.Rows[0]["Closing_Balance"] = dt.Rows[0][0].ToString();
                        }
                        else
                        {
                            MergeTable.Rows[0]["Closing_Balance"] = 0d;
                        }

                        if (dt1.Rows.Count != 0)
                        {
                            // The ledger balance is the first cell of the third result set, or 0
                            // when that set is empty.
                            MergeTable.Rows[0]["Ledger_Balance"] = dt1.Rows[0][0].ToString();
                        }
                        else
                        {
                            MergeTable.Rows[0]["Ledger_Balance"] = 0d;
                        }
                        // The tables have no primary key, so Merge appends MergeTable's rows
                        // instead of matching them against existing ones.
                        dt_BalDetails.Merge(MergeTable);
                    }
                    else if (dt2.Rows.Count == 0)
                    {
                        // When there are no opening rows, a single synthetic row is built instead,
                        // so every account still produces a balance row.
                        if (!dt2.Columns.Contains("Closing_Balance")) dt2.Columns.Add("Closing_Balance");
                        if (!dt2.Columns.Contains("Ledger_Balance")) dt2.Columns.Add("Ledger_Balance");
                        MergeTable = dt2.Clone();
                        MergeTable.Rows.Add();
                       
                            // Customer_ID and CEHDC_Account_No are the two keys that SetBalTable
                            // uses to match this row to transaction rows.
                            MergeTable.Rows[MergeTable.Rows.Count - 1]["CEHDC_Account_No"] = AccNOTable[i].Customer_Cash_AC_Number;
                            MergeTable.Rows[MergeTable.Rows.Count - 1]["Customer_ID"] = AccNOTable[i].CustomerID;
                            if (dt2.Rows.Count != 0)
                            {
                                MergeTable.Rows[0]["Opening_Balance"] = dt2.Rows[0][0].ToString();
                            }
                            else
                            {
                                // Here dt2 is empty, so the opening balance becomes 0 while
                                // closing and ledger still come from their result sets.
                                MergeTable.Rows[0]["Opening_Balance"] = 0d;
                            }

                            if (dt.Rows.Count != 0)
                            {
                                MergeTable.Rows[0]["Closing_Balance"] = dt.Rows[0][0].ToString();
                            }
                            else
                            {
                                MergeTable.Rows[0]["Closing_Balance"] = 0d;
                            }

                            if (dt1.Rows.Count != 0)
                            {
                                MergeTable.Rows[0]["Ledger_Balance"] = dt1.Rows[0][0].ToString();
                            }
                            else
                            {
                                MergeTable.Rows[0]["Ledger_Balance"] = 0d;
                            }
                            dt_BalDetails.Merge(MergeTable);
                        
                    }
                }

                // Example: for accounts A and B, where the procedure returns two opening rows for
                // A and none for B, the result has three rows, two for A and one synthetic row for
                // B.
                return dt_BalDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in DB_BalDetails" + ex.Message);
            }
            finally
            {
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Used when the customer has no transactions. It picks at most one margin account (SSI
        /// rule MA, facility type containing SMF) that has an active cash snapshot dated before the
        /// start date, choosing the highest InstructionID. It then reads that account's balances
        /// with the same procedure as DB_BalDetails.
        /// </summary>
        public DataTable DB_ZeroBalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo)
        {

            IDbDataParameter[] iDBParams = new IDbDataParameter[6];
            
            DataTable AccNOTable, dt_BalDetails;
            IDbCommand objSqlCommand = new System.Data.SqlClient.SqlCommand();


            try
            {
                StringBuilder sbquery = new StringBuilder();
                AccNOTable = new DataTable("AccNOTable");
                dt_BalDetails = new DataTable("dt_BalDetails");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt = new DataTable();

                int i = 0;

                sbquery.AppendLine("");
                // TOP 1 leaves AccNOTable with zero rows or one, so the loop below runs at most
                // once and i is always 0 inside it.
                sbquery.AppendLine(" select top 1 SSI.AccountNo,SICurrency from " + PELRORIO_DBN.Instance().CommonDBName + ".. EQCash_Holding_Details_Cash_Snapshot EC WITH (NOLOCK) ," + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK)");
                sbquery.AppendLine(" where EC.CEHDCS_Customer_ID = SSI.CustomerId ");
                sbquery.AppendLine(" and EC.CEHDCS_Account_Type = SSI.SIRule ");
                sbquery.AppendLine(" and EC.CEHDCS_Account_No = SSI.AccountNo ");
                sbquery.AppendLine(" and EC.CEHDCS_Facility_Type = SSI.Facility_Description ");
                sbquery.AppendLine(" and SSI.SIRule = 'MA' ");
                sbquery.AppendLine(" and EC.CEHDCS_Facility_Type like '%SMF%' ");
                sbquery.AppendLine(" and CustomerId = @CustomerId   ");
                // The snapshot date must fall strictly before @DateFrom; a snapshot on the start
                // date itself does not count.
                sbquery.AppendLine(" and EC.CEHDCS_Record_Date < @DateFrom"); 
                sbquery.AppendLine(" AND EC.CEHDCS_Active_YN_Flag = 'Y'");
                sbquery.AppendLine(" order by SSI.InstructionID desc");
                iDBParams = new IDbDataParameter[2];
                iDBParams[0] = I_dbConn.GetINParameter("@CustomerId", _CustID, DbType.String);
                iDBParams[1] = I_dbConn.GetINParameter("@DateFrom", dateFrom, DbType.String);
                AccNOTable = I_dbConn.GetDataTable(sbquery.ToString(), iDBParams);

                // These columns exist before any merge, so on the first pass dt_BalDetails has no
                // Opening_Balance column unless a merge adds one.
                if (!dt_BalDetails.Columns.Contains("Closing_Balance")) dt_BalDetails.Columns.Add("Closing_Balance");
                if (!dt_BalDetails.Columns.Contains("Ledger_Balance")) dt_BalDetails.Columns.Add("Ledger_Balance");
                
                for (i = 0; i <= AccNOTable.Rows.Count - 1; i++)
                {
                    DataTable dt2 = new DataTable();
                    iDBParams = new IDbDataParameter[3];
                    iDBParams[0] = new SqlParameter("@CEHDCS_Account_No", AccNOTable.Rows[i]["AccountNo"].ToString());
                    iDBParams[1] = new SqlParameter("@CEHDCS_Currency", AccNOTable.Rows[i]["SICurrency"].ToString());
                    iDBParams[2] = new SqlParameter("@dateFrom", dateFrom);

                    objSqlCommand = new System.Data.SqlClient.SqlCommand();
                    objSqlCommand.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                    objSqlCommand.CommandText = "USP_GetBalances";
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    System.Data.DataSet ds = new DataSet();
                    ds.Tables.Add("temprec");
                    I_dbConn.FillDataSet(ds, objSqlCommand, iDBParams, "temprec");

                    ds.Tables[0].TableName = "temprec";
                    ds.Tables[1].TableName = "temprec1";
                    ds.Tables[2].TableName = "temprec2";
                    dt2 = ds.Tables[0];
                    dt = ds.Tables[1];
                    DataTable dt1 = ds.Tables[2];

                    // All opening rows are merged as returned; unlike DB_BalDetails, they are not
                    // filtered by account number.
                    if (dt2.Rows.Count > 0)
                    {
                        dt_BalDetails.Merge(dt2);
                    }
                    else if (dt_BalDetails.Columns.Contains("Opening_Balance"))
                    {
                        dt_BalDetails.Rows.Add();
                        dt_BalDetails.Rows[0]["Opening_Balance"] = 0d;
                    }
                    else
                    {
                        dt_BalDetails.Columns.Add("Opening_Balance");
                    }


                    if (dt.Rows.Count != 0)
                    {
                        // The raw cell value is stored here without conversion to text, and it
                        // goes into row i, which is row 0 given the single pass.
                        dt_BalDetails.Rows[i]["Closing_Balance"] = dt.Rows[0][0];
                    }
                    else
                    {
                        dt_BalDetails.Rows[i]["Closing_Balance"] = 0d;
                    }

                    if (dt1.Rows.Count != 0)
                    {
                        dt_BalDetails.Rows[i]["Ledger_Balance"] = dt1.Rows[0][0];
                    }
                    else
                    {
                        dt_BalDetails.Rows[i]["Ledger_Balance"] = 0d;
                    }


                }


                

                // Returns zero rows or one row per opening row of the single account, with closing
                // and ledger balances set on row 0.
                return dt_BalDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in DB_ZeroBalDetails" + ex.Message);
            }
            finally
            {
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Lists every deal of the customer between the two dates through a stored procedure.
        /// SetReportParam binds that list as the "OtherTransaction" data source.
        /// </summary>
        public DataTable DB_TransactiondDetails(string CustID, string FromDate, string ToDate)
        {

            IDbDataParameter[] iDBParams = new IDbDataParameter[6];
            
            try
            {

                DataTable dtOtherTransaction = new DataTable("dt_holding");

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                iDBParams = new IDbDataParameter[3];
                // The procedure names its customer parameter @ClientID, not @CustomerID as the
                // other procedures do.
                iDBParams[0] = I_dbConn.GetINParameter("@ClientID", CustID, DbType.String);
                iDBParams[1] = I_dbConn.GetINParameter("@FromDate", FromDate, DbType.String);
                iDBParams[2] = I_dbConn.GetINParameter("@ToDate", ToDate, DbType.String);
                return I_dbConn.GetDataTableFromStProc("Customerwise_All_Deals_List", iDBParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in DB_Holding_Details" + ex.Message);
            }
            finally
            {
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Reads one configuration value through the common database's scalar function. The empty
        /// string is the fallback, and callers treat an empty result as a missing setting.
        /// </summary>
        internal string DB_GetConfigValue(string configName)
        {
            IDbDataParameter[] oSqlParams;
            StringBuilder sbquery;

            try
            {
                sbquery = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oSqlParams = new IDbDataParameter[1];
                sbquery.AppendLine(" SELECT " + PELRORIO_DBN.Instance().CommonDBName + @".dbo.Get_Configvalue(@configName) ");
                oSqlParams[0] = I_dbConn.GetINParameter("@configName", configName, DbType.String);

                return I_dbConn.ExecuteStringScalar(sbquery.ToString(), oSqlParams, string.Empty);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack, and the finally block still
                // clears the fields.
                throw;
            }
            finally
            {
                sbquery = null;
                I_dbConn = null;
                oSqlParams = null;
            }
        }

        /// <summary>
        /// Resolves the customer's display name through a scalar function; SetReportParam uses the
        /// result for the CustomerName report parameter.
        /// </summary>
        internal string DB_GetCustomerName(string sCustomerId)
        {
            IDbDataParameter[] oSqlParams;
            StringBuilder sbquery;

            try
            {
                oSqlParams = new IDbDataParameter[1];
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbquery = new StringBuilder();

                oSqlParams[0] = I_dbConn.GetINParameter("@CustomerId", sCustomerId, DbType.String);
                sbquery.AppendLine("SELECT [dbo].[GetCustomerNameFromId] (@CustomerId) GO ");
                return I_dbConn.ExecuteStringScalar(sbquery.ToString(), oSqlParams, string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oSqlParams = null;
                I_dbConn = null;
                sbquery = null;
            }
        }

        /// <summary>
        /// Produces the statement file and returns a read stream on it, or returns null when the
        /// report template is missing. It writes the content type and the attachment header to
        /// WebOperationContext.Current, so it must run inside a web operation. The returned stream
        /// is not disposed here, and the file stays on disk after the call.
        /// </summary>
        internal Stream GenerateCustomerStatement(string sCustomerId, string sFromDate, string sToDate, string sEntityId, string sUserId,
                                                  string sFormat)
        {
            string sRPTFilePath = null;
            string sExcelPath = null;
            string Outputexcel;
            DataTable dtdataStement;
            DataRow[] foundRow;
            DC_Cust_Details[] SMF_ACCNO_TABLE;
            ReportViewer rptViewer;
            string sPrintDate = string.Empty;
            string DataTime = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The template folder comes from configuration, with a built-in folder as
                // fallback. A missing folder is created, so the first run on a new machine does
                // not fail at this point.
                sRPTFilePath = DB_GetConfigValue("CombinedReportRDLCPath");

                if (string.IsNullOrEmpty(sRPTFilePath))
                {
                    sRPTFilePath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                }

                if (Directory.Exists(sRPTFilePath) == false)
                {
                    Directory.CreateDirectory(sRPTFilePath);
                }

                // The output folder is resolved the same way; every rendered file is saved here
                // before it is streamed back.
                sExcelPath = DB_GetConfigValue("CombinedReportPath");

                if (string.IsNullOrEmpty(sExcelPath))
                {
                    sExcelPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                }

                if (Directory.Exists(sExcelPath) == false)
                {
                    Directory.CreateDirectory(sExcelPath);
                }

                // Both dates may be empty, but Trim throws on null, and the catch block wraps that
                // exception like any other failure.
                sFromDate = sFromDate.Trim();
                sToDate = sToDate.Trim();

                // The business date of the entity becomes the print date, which is also the
                // default range; sEntityId must parse as an integer.
                sPrintDate = Core_Date.PelroRioDate(new PelroRioTimeZoneService().GetBusinessDate(Convert.ToInt32(sEntityId)).BusinessDate);

                //To set date range to current month date view by default if no dates are passed 
                if (string.IsNullOrEmpty(sToDate))
                {
                    sToDate = sPrintDate;
                }

                if (string.IsNullOrEmpty(sFromDate))
                {
                    // An empty start date becomes the first day of the print date's month. For
                    // example, a business date on the 17th gives the 1st of that month.
                    sFromDate = Core_Date.PelroRioDate(new DateTime(Convert.ToDateTime(sPrintDate).Year, Convert.ToDateTime(sPrintDate).Month, 1));
                }

                oLogger.LogInformationMessage("From date : " + sFromDate);
                oLogger.LogInformationMessage("To date : " + sToDate);

                CustomerStatement CSTS = new CustomerStatement();

                SMF_ACCNO_TABLE = CSTS.Cust_Details(sCustomerId, sFromDate, sToDate);
                // When no accounts come back, a one-column table stands in, so the CustomerID
                // filter below still has a column to test.
                if (SMF_ACCNO_TABLE.Length > 0)
                {
                    dtdataStement = SMF_ACCNO_TABLE.ToDataTable<DC_Cust_Details>();
                }
                else
                {
                    dtdataStement = new DataTable("dt_GetData");
                    dtdataStement.Columns.Add("CustomerID");
                }

                // Only rows whose CustomerID equals the whole argument remain. If a comma list
                // such as "C1,C2" is passed, no row matches and the header table ends up empty.
                foundRow = dtdataStement.Select("CustomerID = '" + sCustomerId + "'");
                if (foundRow.Length > 0)
                {
                    dtdataStement = foundRow.CopyToDataTable<DataRow>();
                }
                else
                {
                    // Clear removes the rows but keeps the columns, so the header data source
                    // still has its schema when it is empty.
                    dtdataStement.Rows.Clear();
                }

                // Without the template file, no report is built; the method logs a warning and
                // returns null.
                if (File.Exists(Path.Combine(sRPTFilePath, "Account Statement.rdlc")) == true)
                {
                    rptViewer = new ReportViewer();
                    rptViewer.LocalReport.ReportPath = Path.Combine(sRPTFilePath, "Account Statement.rdlc");
                    rptViewer.ProcessingMode = ProcessingMode.Local;
                    rptViewer.LocalReport.DataSources.Clear();

                    // The data sources and parameters must all be attached before Render, because
                    // the local report reads them only when it renders.
                    SetReportParam(dtdataStement, sCustomerId, sFromDate, sToDate, SMF_ACCNO_TABLE, sPrintDate, rptViewer);

                    if (dtdataStement.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("No data found for selected customer.");
                    }

                    //Provides downloading of report in the exact format specified.
                    string deviceInfo = "<DeviceInfo>" +
                        "<OutputFormat>PDF</OutputFormat>" +
                        "<PageWidth>13.15in</PageWidth>" +
                        "<PageHeight>9in</PageHeight>" +
                        "<MarginTop>0.5in</MarginTop>" +
                        "<MarginLeft>0.1in</MarginLeft>" +
                        "<MarginRight>0.1in</MarginRight>" +
                        "<MarginBottom>0.5in</MarginBottom>" +
                        "</DeviceInfo>";

                    // The format check ignores case; any value other than EXCEL produces a PDF,
                    // and only the PDF render uses the page settings in deviceInfo.
                    if (sFormat.ToUpper() == "EXCEL")
                    {
                        byte[] bytes = rptViewer.LocalReport.Render("Excel", null, out _, out _, out _, out _, out _);
                        WebOperationContext.Current.OutgoingResponse.ContentType = "application/ms-excel";
                        // The name joins the customer ID, a fixed suffix and the current date and
                        // time, with colons and spaces turned into underscores (10:15:30 becomes
                        // 10_15_30). GetFileName keeps only the part after any path separator.
                        Outputexcel = Path.Combine(sExcelPath, Path.GetFileName(sCustomerId + "_AccountStatementReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".xls"));
                        oLogger.LogInformationMessage(Outputexcel);
                        // FileMode.Create overwrites an existing file, so two requests for one
                        // customer within the same second share a single file.
                        using (FileStream fs = new FileStream(Outputexcel, System.IO.FileMode.Create))
                        {
                            fs.Write(bytes, 0, bytes.Length);
                            fs.Close();
                        }

                        WebOperationContext.Current.OutgoingResponse.Headers["Content-Disposition"] = "attachment; filename=" + Path.GetFileName(Outputexcel);
                        // The caller receives an open read stream on the saved file, together with
                        // an attachment header that carries its file name.
                        return File.OpenRead(Outputexcel);
                    }

                    // This is the PDF path, which uses the page size and margins from deviceInfo.
                    byte[] bytestest = rptViewer.LocalReport.Render("PDF", deviceInfo, out _, out _, out _, out _, out _);
                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/pdf";
                    Outputexcel = Path.Combine(sExcelPath, Path.GetFileName(sCustomerId + "_AccountStatementReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf"));
                    oLogger.LogInformationMessage(Outputexcel);
                    using (FileStream fs = new FileStream(Outputexcel, System.IO.FileMode.Create))
                    {
                        fs.Write(bytestest, 0, bytestest.Length);
                        fs.Close();
                    }

                    WebOperationContext.Current.OutgoingResponse.Headers["Content-Disposition"] = "attachment; filename=" + Path.GetFileName(Outputexcel);
                    return File.OpenRead(Outputexcel);
                }
                else
                {
                    oLogger.LogWarningMessage("Account Statement.rdlc not present at " + sRPTFilePath);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The base and inner messages are logged before the exception is wrapped in the
                // service exception type for the caller.
                oLogger.LogErrorMessage("Failed to generate Account Statement Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // The finally block logs the end marker on success, on the null return and on
                // failure alike.
                sRPTFilePath = null;
                sExcelPath = null;
                Outputexcel = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Attaches the four data sources the template expects: transactions with balances, other
        /// deals, holdings and the customer header. It also sets the report parameters. The data
        /// source names must match the dataset names inside the RDLC file.
        /// </summary>
        internal void SetReportParam(DataTable dtData, string _CustID, string dtFrom, string dtTo, DC_Cust_Details[] dc_CustDetails,
                                     string pBusiness_Date, ReportViewer rptViewer)
        {
            DataRow[] foundRow;
            DataTable dt, dt_Holding, dt_OtherTransactions;
            DataRow[] dtresult;
            DC_Tran_Details_Acc_details oDC_Tran_Details_Acc_details;
            ReportDataSource rpdsTransactiondetails, rpdsOtherTransactions, rpdsHoldingdetails, rpdsHeaderdetails;
            string LogoPath = string.Empty;
            string CompanyAddress = string.Empty;
            string LicenSTatemetnt = string.Empty;
            List<ReportParameter> lrptParam;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                CustomerStatement CSTS = new CustomerStatement();

                // The transaction rows include the placeholder rows for accounts without activity;
                // SetBalTable then adds the opening, closing, ledger and running balances to them.
                oDC_Tran_Details_Acc_details = CSTS.Tran_Details(_CustID, dtFrom, dtTo, dc_CustDetails);
                dt = oDC_Tran_Details_Acc_details.oDC_Tran_Details.ToDataTable<DC_Tran_Details>();

                dt = SetBalTable(dt, dtFrom, dtTo, _CustID, oDC_Tran_Details_Acc_details.oDCAccounts);

                // If no row belongs to this customer, a single blank row with the same columns is
                // bound instead, so the section still renders.
                foundRow = dt.Select("CustomerID = '" + _CustID + "'");
                if (foundRow.Length > 0)
                {
                    dt = foundRow.CopyToDataTable<DataRow>();
                }
                else
                {
                    dt = dt.Clone();
                    dt.Rows.Add();
                }

                rpdsTransactiondetails = new ReportDataSource();
                rpdsTransactiondetails.Name = "ACCSTM_DataSet_Rpt_TrasactionsDetails";
                rpdsTransactiondetails.Value = dt;
                rptViewer.LocalReport.DataSources.Add(rpdsTransactiondetails);

                dt_Holding = (CSTS.Holding_Details(_CustID)).ToDataTable<DC_Holding_Details>();
                dt_Holding.TableName = "dthold";

                // This second instance has no logger, which is fine because only the two lookup
                // methods that never log are called on it.
                DB_CustomerStatemnet DBCSTS = new DB_CustomerStatemnet();

                // The values read here fill the Notice and NewsHighlight columns of the holding
                // rows. Both variables are reset further down before they become report
                // parameters.
                LogoPath = DBCSTS.DB_GetConfigValue("Important_NoticeForClientStatement");
                CompanyAddress = DBCSTS.DB_GetConfigValue("Important_NoticeForClientStatement");

                dt_OtherTransactions = (CSTS.TransactiondDetails(_CustID, dtFrom, dtTo)).ToDataTable<DC_TranctionDetails>();
                for (int i=0; i < dt_OtherTransactions.Rows.Count; i++)
                {
                    // Each Trade_Date is replaced with its text as reformatted by the date helper,
                    // so the report shows the same date format as the other dates.
                    dt_OtherTransactions.Rows[i].SetField("Trade_Date", Core_Date.PelroRioDate(dt_OtherTransactions.Rows[i]["Trade_Date"].ToString()));

                }
                rpdsOtherTransactions = new ReportDataSource();
                rpdsOtherTransactions.Name = "OtherTransaction";
                rpdsOtherTransactions.Value = dt_OtherTransactions;
                rptViewer.LocalReport.DataSources.Add(rpdsOtherTransactions);

                if (!dt_Holding.Columns.Contains("Notice"))
                    dt_Holding.Columns.Add("Notice");

                if (!dt_Holding.Columns.Contains("NewsHighlight"))
                    dt_Holding.Columns.Add("NewsHighlight");

                for (int i = 0; i < dt_Holding.Rows.Count; i++)
                {
                    dt_Holding.Rows[i].SetField("Notice", LogoPath);
                    dt_Holding.Rows[i].SetField("NewsHighlight", CompanyAddress);
                }

                // A customer without holdings still gets one row carrying the ID and the notice
                // texts, so the notices print anyway.
                if (dt_Holding.Rows.Count == 0)
                {
                    dt_Holding.Rows.Add();
                    dt_Holding.Rows[0].SetField("CustomerID", _CustID);
                    dt_Holding.Rows[0].SetField("Notice", LogoPath);
                    dt_Holding.Rows[0].SetField("NewsHighlight", CompanyAddress);
                }

                string CustName = DBCSTS.DB_GetCustomerName(_CustID);
                
                // dt is reused here and now holds the holding rows for this customer; its row
                // count guards the parameter lookup below.
                foundRow = dt_Holding.Select("CustomerID = '" + _CustID + "'");
                if (foundRow.Length > 0)
                {
                    dt = foundRow.CopyToDataTable<DataRow>();
                }
                else
                {
                    dt = dt_Holding.Clone();
                    dt.Rows.Add();
                }

                rpdsHoldingdetails = new ReportDataSource();
                rpdsHoldingdetails.Name = "ACCSTM_DataSet_Rpt_HoldingDetails";
                rpdsHoldingdetails.Value = dt;
                rptViewer.LocalReport.DataSources.Add(rpdsHoldingdetails);

                rpdsHeaderdetails = new ReportDataSource();
                rpdsHeaderdetails.Name = "ACCSTM_DataSet_Rpt_CustDetails";
                // The header rows come from GenerateCustomerStatement, already filtered to this
                // customer, and may be empty.
                rpdsHeaderdetails.Value = dtData;
                rptViewer.LocalReport.DataSources.Add(rpdsHeaderdetails);

               // DB_GetCommonData returns null after a logged failure, and the check below then
               // leaves all three values empty.
               DataTable pm = DB_GetCommonData("AccountStatementParams");

                 LogoPath = string.Empty;
                 CompanyAddress = string.Empty;
                 LicenSTatemetnt = string.Empty;

                // dt always has at least one row at this point, because both holding branches
                // above end with one or more rows, so only the null check on pm decides.
                if (pm != null && dt.Rows.Count > 0)
                {
                    // Data_Value is compared in upper case, the first matching row supplies Misc1,
                    // and a missing key leaves the parameter empty.
                    dtresult =(from i in pm.AsEnumerable()
                               where i["Data_Value"].ToString().ToUpper() == "LOGOPATH"
                               select i).ToArray<DataRow>();

                    if (dtresult.Length != 0)
                    {
                        LogoPath = dtresult[0]["Misc1"].ToString();
                    }

                    dtresult =   (from i in pm.AsEnumerable()
                               where i["Data_Value"].ToString().ToUpper() == "COMPANYADDRESS"
                               select i).ToArray<DataRow>();
                    if (dtresult.Length != 0)
                    {
                        CompanyAddress = dtresult[0]["Misc1"].ToString();
                    }

                    dtresult = (from i in pm.AsEnumerable()
                               where i["Data_Value"].ToString().ToUpper() == "LICENCESTATEMENT"
                               select i).ToArray<DataRow>();
                    if (dtresult.Length != 0)
                    {
                        LicenSTatemetnt = dtresult[0]["Misc1"].ToString();
                    }
                }

                lrptParam = new List<ReportParameter>();
                lrptParam.Add(new ReportParameter("From", dtFrom));
                lrptParam.Add(new ReportParameter("To", dtTo));
                // The business date is joined with the server's local clock time in 12-hour format
                // with AM/PM.
                lrptParam.Add(new ReportParameter("Printed_On", pBusiness_Date + " " + DateTime.Now.ToString("hh:mm:ss tt")));
                //Defect :0001881: When no transactions present dont retrieve any holding details in customer statement
                lrptParam.Add(new ReportParameter("Closing_Balance", ""));
                // The balances reach the report through the CloseBalance, OpeningBalance and
                // Ledger_Balance columns that SetBalTable adds to the transaction data source.
                lrptParam.Add(new ReportParameter("Opening_Balance", ""));
                lrptParam.Add(new ReportParameter("Ledger_Balance", ""));

                lrptParam.Add(new ReportParameter("CustomerName", CustName));
                lrptParam.Add(new ReportParameter("LogoPath", LogoPath));
                lrptParam.Add(new ReportParameter("CompanyAddress", CompanyAddress));
                lrptParam.Add(new ReportParameter("LicenceStatement", LicenSTatemetnt));

                // External images are switched on so the report can load the image referenced by
                // the LogoPath parameter from outside the report file.
                rptViewer.LocalReport.EnableExternalImages = true;
                // Each parameter name passed here must be declared in the RDLC file.
                rptViewer.LocalReport.SetParameters(lrptParam);
                rptViewer.LocalReport.Refresh();

                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                lrptParam = null;
                rpdsHeaderdetails = null;
                rpdsHoldingdetails = null;
                rpdsOtherTransactions = null;
                dt_OtherTransactions = null;
                oDC_Tran_Details_Acc_details = null;
                dt = null;
                dt_Holding = null;
                foundRow = null;
                rpdsTransactiondetails = null;
            }

        }

        /// <summary>
        /// Adds CloseBalance, OpeningBalance, Ledger_Balance and Running_Balance to the transaction
        /// table. The balances come from BalDetails when there are transaction rows, placeholders
        /// included, and from ZeroBalDetails when there are none. For each account, the first
        /// transaction row carries the balances and every row carries a running balance; with no
        /// transactions, a single summary row is created.
        /// </summary>
        internal DataTable SetBalTable(DataTable dtTran, string dtFrom, string dtTo, string CustomerId, DCAccounts[] objDCAccounts)
        {
            DataTable dt_BalDetails;
            DataRow[] foundDetails, foundTran;
            CustomerStatement dbStatement = null;
            double CloseBalance = 0;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dbStatement = new CustomerStatement();

                if (dtTran.Rows.Count > 0)
                {
                    dt_BalDetails = (dbStatement.BalDetails(dtFrom, dtTo, string.Empty, CustomerId, string.Empty, objDCAccounts)).ToDataTable<DC_BalDetails>();
                }
                else
                {
                    dt_BalDetails = (dbStatement.ZeroBalDetails(dtFrom, dtTo, string.Empty, CustomerId, string.Empty)).ToDataTable<DC_BalDetails>();
                }

                // Columns.Add throws when a column with the same name already exists, so each
                // table can pass through this method only once.
                dtTran.Columns.Add("CloseBalance");
                dtTran.Columns.Add("OpeningBalance");
                dtTran.Columns.Add("Ledger_Balance");
                dtTran.Columns.Add("Running_Balance");


                for (int i = 0; i <= dt_BalDetails.Rows.Count - 1; i++)
                {
                    if (dtTran.Rows.Count > 0)
                    {
                        // foundDetails gathers all balance rows for the same customer and account,
                        // and foundTran gathers the matching transaction rows, placeholders
                        // included.
                        foundDetails = dt_BalDetails.Select("Customer_ID = '" + dt_BalDetails.Rows[i]["Customer_ID"].ToString() + "' AND CEHDC_Account_No ='" + dt_BalDetails.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                        foundTran = dtTran.Select("CustomerID='" + dt_BalDetails.Rows[i]["Customer_ID"].ToString() + "' AND Customer_Cash_AC_Number ='" + dt_BalDetails.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                    }
                    else
                    {
                        foundDetails = dt_BalDetails.Select("Customer_ID = '" + dt_BalDetails.Rows[i]["Customer_ID"].ToString() + "' AND CEHDC_Account_No ='" + dt_BalDetails.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                        foundTran = dtTran.Select("CustomerID='" + dt_BalDetails.Rows[i]["Customer_ID"].ToString() + "' AND Customer_Cash_AC_Number ='" + dt_BalDetails.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                    }

                    if (foundDetails.Length > 0)
                    {
                        if (foundTran.Length > 0)
                        {
                            // GetLowerBound(0) is 0 for these arrays, so the first matching
                            // transaction row gets the closing and ledger balances from the first
                            // balance row, and the opening balance from the last one.
                            foundTran[foundTran.GetLowerBound(0)]["CloseBalance"] = foundDetails[0]["Closing_Balance"].ToString();
                            foundTran[foundTran.GetLowerBound(0)]["OpeningBalance"] = foundDetails[foundDetails.Length - 1]["Opening_Balance"].ToString();
                            foundTran[foundTran.GetLowerBound(0)]["Ledger_Balance"] = foundDetails[0]["Ledger_Balance"].ToString();

                            // The running balance adds each amount in the order Select returns the
                            // rows. For example, an opening of 100 followed by amounts 20 and -5
                            // gives 120 and then 115.
                            for (int k = 0; k <= foundTran.Length - 1; k++)
                            {
                                if (k == 0)
                                {
                                    // CloseBalance is reset at k == 0, so a running total never
                                    // carries over from one account to the next.
                                    CloseBalance = 0;
                                    foundTran[k]["Running_Balance"] = Convert.ToDouble((foundDetails[foundDetails.Length - 1]["Opening_Balance"].ToString()))
                                        + Convert.ToDouble(foundTran[k]["Amount_in_A_C_ccy"].ToString());
                                    CloseBalance = Convert.ToDouble((foundDetails[foundDetails.Length - 1]["Opening_Balance"].ToString()))
                                        + Convert.ToDouble(foundTran[k]["Amount_in_A_C_ccy"].ToString());
                                }
                                else
                                {
                                    foundTran[k]["Running_Balance"] = CloseBalance + Convert.ToDouble(foundTran[k]["Amount_in_A_C_ccy"].ToString());
                                    CloseBalance = CloseBalance + Convert.ToDouble(foundTran[k]["Amount_in_A_C_ccy"].ToString());
                                }
                            }
                        }
                        else if (dtTran.Rows.Count == 0)
                        {
                            // This branch runs only while dtTran is empty, so at most one summary
                            // row is ever created, labeled as the SMF facility with no
                            // transactions.
                            dtTran.Rows.Add();
                            // The row takes the customer argument as its CustomerID, so the
                            // CustomerID filter in SetReportParam keeps it.
                            dtTran.Rows[0]["CustomerID"] = CustomerId;
                            dtTran.Rows[0]["CloseBalance"] = foundDetails[0]["Closing_Balance"].ToString();
                            dtTran.Rows[0]["Ledger_Balance"] = foundDetails[foundDetails.Length - 1]["Ledger_Balance"].ToString();
                            dtTran.Rows[0]["OpeningBalance"] = foundDetails[foundDetails.Length - 1]["Opening_Balance"].ToString();
                            dtTran.Rows[0]["Facility_Name"] = "Share Margin Facility";
                            dtTran.Rows[0]["Facility_Code"] = "SMF";
                            dtTran.Rows[0]["Customer_Cash_AC_Number"] = dt_BalDetails.Rows[i]["CEHDC_Account_No"].ToString();
                            dtTran.Rows[0]["Note_product_Name"] = "--No Transaction--";
                        }
                    }
                }

                for (int i = 0; i <= dtTran.Rows.Count - 1; i++)
                {
                    // In C#, | binds tighter than &&, so deleted rows are skipped, and a value
                    // counts as missing when it is DBNull or has empty text. Missing values become
                    // 0.
                    if (dtTran.Rows[i].RowState != DataRowState.Deleted && dtTran.Rows[i]["OpeningBalance"] == DBNull.Value | dtTran.Rows[i]["OpeningBalance"].ToString().Equals(""))
                    {
                        dtTran.Rows[i]["OpeningBalance"] = 0;
                    }
                }

                for (int i = 0; i <= dtTran.Rows.Count - 1; i++)
                {
                    // The same rule gives rows without a matched balance a closing balance of 0.
                    if (dtTran.Rows[i].RowState != DataRowState.Deleted && dtTran.Rows[i]["CloseBalance"] == DBNull.Value | dtTran.Rows[i]["CloseBalance"].ToString().Equals(""))
                    {
                        dtTran.Rows[i]["CloseBalance"] = 0;
                    }
                }

                for (int i = 0; i <= dtTran.Rows.Count - 1; i++)
                {
                    // The same rule gives rows without a matched balance a ledger balance of 0.
                    if (dtTran.Rows[i].RowState != DataRowState.Deleted && dtTran.Rows[i]["Ledger_Balance"] == DBNull.Value | dtTran.Rows[i]["Ledger_Balance"].ToString().Equals(""))
                    {
                        dtTran.Rows[i]["Ledger_Balance"] = 0;
                    }
                }

                return dtTran;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block logs the end marker and drops the local references whether the
                // method returned or threw.
                oLogger.WriteMethodEndDebugSymbol();
                foundDetails = null;
                foundTran = null;
                dt_BalDetails = null;
            }
        }

        /// <summary>
        /// Returns every column of the Common_Data rows whose DATA_TYPE matches the argument. On
        /// any failure it logs the error and inner message and returns null instead of throwing, so
        /// callers must check for null.
        /// </summary>
        internal DataTable DB_GetCommonData(string DataType)
        {
            StringBuilder sbquery;
            IDbDataParameter[] iDBParams;

            try
            {
                sbquery = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iDBParams = new IDbDataParameter[1];

                // Only the type value is bound as a parameter; the database name is joined in from
                // configuration like the other queries.
                sbquery.AppendLine(" SELECT * from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                sbquery.AppendLine(" WHERE DATA_TYPE = @DataType ");
                iDBParams[0] = I_dbConn.GetINParameter("@DataType", DataType, DbType.String);
               
                return I_dbConn.GetDataTable(sbquery.ToString(), iDBParams);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in DB_GetCommonData function.");
                oLogger.LogErrorMessage(exp.Message);
                if (exp.InnerException != null)
                    oLogger.LogErrorMessage(exp.InnerException.Message);
                return null;
            }
        }

    }
}

/*
 * Defines the data contracts for the product schedule service and the data access class that reads
 * and writes schedule rows for it. Each Database method gets an accessor for the common database
 * and binds its inputs as parameters. It then runs either inline SQL or a stored procedure in that
 * database and hands back a DataTable or a success flag. Filtering, counting and paging for the
 * schedule grid happen inside stored procedures; this code only turns optional inputs into fixed
 * values such as ALL, Y/N and wide date bounds. Errors are logged through the logger given at
 * construction and then rethrown to the service layer.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Service.Product_Schedule
{
    /// <summary>
    /// Row shape returned for the schedule grid. The four dates are carried as strings rather than
    /// DateTime, and Order fixes the sequence of members in the serialized contract.
    /// </summary>
    [DataContract]
    public class TableColumns
    {
        [DataMember(Order = 1)]
        public long PS_Id { get; set; }

        [DataMember(Order = 2)]
        public long PS_NM_Id { get; set; }

        [DataMember(Order = 3)]
        public string Template_Name { get; set; }

        [DataMember(Order = 4)]
        public string PS_TSM_Code { get; set; }

        [DataMember(Order = 5)]
        public string PS_Fixing_Date { get; set; }

        [DataMember(Order = 6)]
        public string PS_Settlement_Date { get; set; }

        [DataMember(Order = 7)]
        public string PS_Accrual_StartDate { get; set; }

        [DataMember(Order = 8)]
        public string PS_Accrual_EndDate { get; set; }

        [DataMember(Order = 9)]
        public string PS_Active_YN { get; set; }

        [DataMember(Order = 10)]
        public string PS_Status { get; set; }
    }

    /// <summary>
    /// Single-column row holding a template name. It is used both for the full template drop-down
    /// and for the template of one product.
    /// </summary>
    [DataContract]
    public class DropDownTemplateName
    {
        [DataMember(Order = 1)]
        public string Template_Name { get; set; }
    }

    /// <summary>
    /// Single-column row holding one rule code for the rule code drop-down.
    /// </summary>
    [DataContract]
    public class DropDownRuleCode
    {
        [DataMember(Order = 1)]
        public string PS_TSM_Code { get; set; }
    }

    /// <summary>
    /// Trade and maturity dates of a note, filled from the note master query in getDate.
    /// </summary>
    [DataContract]
    public class GetDate
    {
        [DataMember(Order = 1)]
        public DateTime Trade_Date { get; set; }

        [DataMember(Order = 2)]
        public DateTime Maturity_Date { get; set; }
    }

    /// <summary>
    /// Row of an imported schedule. An array of these is converted by ToDataTable and passed as the
    /// table parameter of the insert procedure in insertUsingDatatable.
    /// </summary>
    [DataContract]
    public class UDT_Schema
    {
        [DataMember(Order = 1)]
        public long PS_TSM_Id { get; set; }

        [DataMember(Order = 2)]
        public long PS_NM_Id { get; set; }

        [DataMember(Order = 3)]
        public DateTime PS_Fixing_Date { get; set; }

        [DataMember(Order = 4)]
        public DateTime PS_Settlement_Date { get; set; }

        [DataMember(Order = 5)]
        public string PS_Status { get; set; }

        [DataMember(Order = 6)]
        public string PS_Active_YN { get; set; }

        [DataMember(Order = 7)]
        public DateTime PS_Accrual_StartDate { get; set; }

        [DataMember(Order = 8)]
        public DateTime PS_Accrual_EndDate { get; set; }

        [DataMember(Order = 9)]
        public string PS_Message_Format { get; set; }

        [DataMember(Order = 10)]
        public DateTime PS_Created_AT { get; set; }

        [DataMember(Order = 11)]
        public string PS_Created_By { get; set; }

        [DataMember(Order = 12)]
        public DateTime PS_Updated_AT { get; set; }

        [DataMember(Order = 13)]
        public string PS_Updated_By { get; set; }

        [DataMember(Order = 14)]
        public string PS_Remark { get; set; }

        [DataMember(Order = 15)]
        public string PS_Misc1 { get; set; }

        [DataMember(Order = 16)]
        public string PS_Misc2 { get; set; }

        [DataMember(Order = 17)]
        public string PS_Misc3 { get; set; }

        [DataMember(Order = 18)]
        public string PS_TSM_Code { get; set; }

        [DataMember(Order = 19)]
        public long PS_Id { get; set; }
    }

    /// <summary>
    /// Data access for the schedule, template and note tables. Every statement and procedure name
    /// is prefixed with the common database name taken from the database name settings.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Each method assigns this before use and sets it to null in its finally block, so it
        /// holds an accessor only while a call runs. No method relies on a value left by another.
        /// </summary>
        private IFINIQDBAccess dbConn;

        private Logger oLogger;

        /// <summary>
        /// Keeps the logger used for every error and import message below. The service constructor
        /// builds it before creating this object.
        /// </summary>
        internal Database(Logger pLogger)
        {
            oLogger = pLogger;
        }

        //to fill Template name from note_master table according to product ID
        public DataTable fillTemplateName(int productID)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            string strSQLStmt = string.Empty;

            try
            {
                // Joins template master to note master on the template id. A product id with no
                // note row, or a note whose template id matches no template, gives an empty table.
                strSQLStmt += " Select tm.Template_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master as tm with (NOLOCK), ";
                strSQLStmt += PELRORIO_DBN.Instance().CommonDBName + "..Note_Master as nm with (NOLOCK)";
                strSQLStmt += " where nm.Template_ID = tm.Template_Id and nm.Note_Master_Id = @productID";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = dbConn.GetINParameter("@productID", productID.ToString(), DbType.Int32);
                dt = dbConn.GetDataTable(strSQLStmt.ToString(), parameters);

                if (dt.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }

                return dt;
            }
            catch (Exception excep)
            {
                // Only the inner exception is appended to the log text, and the rethrown exception
                // keeps just the message. Callers therefore see a plain Exception without the
                // original type. The other read methods below follow the same pattern.
                oLogger.LogErrorMessage("Error in function 'fillTemplateName' in Database.cs" + excep.InnerException);
                throw new Exception(excep.Message);
            }
            finally
            {
                //	Release Data Connection.
                dbConn = null;
                strSQLStmt = string.Empty;
            }
        }

        //to fill Template name drop down
        public DataTable dropDownFillTemplateName()
        {
            DataTable dt = new DataTable();
            string strSQLStmt = string.Empty;

            try
            {
                // distinct plus order by lists each template name once, alphabetically, across all
                // templates regardless of product.
                strSQLStmt = " select distinct(Template_Name) from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with (NOLOCK) order by Template_Name ";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = dbConn.GetDataTable(strSQLStmt.ToString());

                if (dt.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }

                return dt;
            }
            catch (Exception excep)
            {
                oLogger.LogErrorMessage("Error in function 'dropDownFillTemplateName' in Database.cs" + excep.InnerException);
                throw new Exception(excep.Message);
            }
            finally
            {
                //	Release Data Connection.
                dbConn = null;
                strSQLStmt = string.Empty;
            }
        }

        //to fill Rule Code drop down according to product ID
        public DataTable dropDownRuleCode(int productID)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            string strSQLStmt = string.Empty;

            try
            {
                strSQLStmt = " select distinct(PS_TSM_Code) from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Schedule with (NOLOCK) ";

                // A product id of 0 drops the filter and returns every rule code in the schedule
                // table; any other id returns only the codes scheduled for that note.
                if (productID != 0)
                {
                    strSQLStmt += " where PS_NM_Id = @productID";
                }
                strSQLStmt += " order by PS_TSM_Code";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The parameter is bound even when the where clause is left out; the statement
                // then simply does not reference it.
                parameters[0] = dbConn.GetINParameter("@productID", productID.ToString(), DbType.Int32);
                dt = dbConn.GetDataTable(strSQLStmt.ToString(), parameters);

                if (dt.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }

                return dt;
            }
            catch (Exception excep)
            {
                oLogger.LogErrorMessage("Error in function 'dropDownRuleCode' in Database.cs" + excep.InnerException);
                throw new Exception(excep.Message);
            }
            finally
            {
                //	Release Data Connection.
                dbConn = null;
                strSQLStmt = string.Empty;
            }
        }

        //to get total count of records
        public DataTable getCount(string fromDateFixing, string toDateFixing, string fromDateSettlement, string toDateSettlement, string ruleCode, int NMID, bool deactivated, bool processed)
        {
            string strSQLStmt = string.Empty;
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[8];

            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The int note id is sent as its string form, typed Int64 for the procedure.
                parameters[0] = dbConn.GetINParameter("@NMID", NMID.ToString(), DbType.Int64);
                parameters[1] = dbConn.GetINParameter("@fromDateFixing", fromDateFixing, DbType.String);
                parameters[2] = dbConn.GetINParameter("@toDateFixing", toDateFixing, DbType.String);
                parameters[3] = dbConn.GetINParameter("@fromDateSettlement", fromDateSettlement, DbType.String);
                parameters[4] = dbConn.GetINParameter("@toDateSettlement", toDateSettlement, DbType.String);
                // A null or empty rule code is replaced by the literal ALL before reaching the
                // count procedure.
                if (string.IsNullOrEmpty(ruleCode))
                {
                    parameters[5] = dbConn.GetINParameter("@ruleCode", "ALL", DbType.String);
                }
                else
                {
                    parameters[5] = dbConn.GetINParameter("@ruleCode", ruleCode, DbType.String);
                }
                // Both checkbox flags reach the procedure as the strings Y or N, not as booleans.
                if (deactivated == true)
                {
                    parameters[6] = dbConn.GetINParameter("@ifIncludeDeactivated", "Y", DbType.String);
                }
                else
                {
                    parameters[6] = dbConn.GetINParameter("@ifIncludeDeactivated", "N", DbType.String);
                }
                if (processed == true)
                {
                    parameters[7] = dbConn.GetINParameter("@ifInlcudeProcessed", "Y", DbType.String);
                }
                else
                {
                    parameters[7] = dbConn.GetINParameter("@ifInlcudeProcessed", "N", DbType.String);
                }

                // These overwrite the slots set above only when both ends of a range are empty. If
                // just one end is empty, the empty string is sent unchanged as that bound.
                if (string.IsNullOrEmpty(fromDateFixing) && string.IsNullOrEmpty(toDateFixing))
                {
                    parameters[1] = dbConn.GetINParameter("@fromDateFixing", "01-Jan-1800", DbType.String);
                    parameters[2] = dbConn.GetINParameter("@toDateFixing", "31-Dec-9999", DbType.String);
                }
                if (string.IsNullOrEmpty(fromDateSettlement) && string.IsNullOrEmpty(toDateSettlement))
                {
                    parameters[3] = dbConn.GetINParameter("@fromDateSettlement", "01-Jan-1800", DbType.String);
                    parameters[4] = dbConn.GetINParameter("@toDateSettlement", "31-Dec-9999", DbType.String);
                }

                // The procedure's result is returned as is. getCountOfRecords reads the count
                // column of its first row.
                dt = dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_Get_Total_Count_Product_Schedule", parameters);

                if (dt.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }

                return dt;
            }
            catch (Exception excep)
            {
                oLogger.LogErrorMessage("Error in function 'getCount' in Database.cs" + excep.InnerException);
                throw new Exception(excep.Message);
            }
            finally
            {
                //	Release Data Connection.
                dbConn = null;
                strSQLStmt = string.Empty;
            }
        }

        //to get the table as per the check marks and the where condition
        public DataTable tableFill(string fromDateFixing, string toDateFixing, string fromDateSettlement, string toDateSettlement, string templateName, string ruleCode, int NMID, bool deactivated, bool processed, int rowsPerPage, int pageNumber)
        {
            DataTable dt = new DataTable();
            string strSQLStmt = string.Empty;
            IDbDataParameter[] parameters = new IDbDataParameter[11];

            // Pages are numbered from 1. With 25 rows per page, page 1 gives offset 0 and page 3
            // gives 25 * 2 = 50, so the page starts after the first 50 rows. Page 0 would give
            // -25.
            int offset = rowsPerPage * (pageNumber - 1);

            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Slots are filled out of order, but all eleven are set before the call: slot 6
                // holds the rule code and slots 9 and 10 the checkbox flags.
                parameters[0] = dbConn.GetINParameter("@NMID", NMID.ToString(), DbType.Int64);
                parameters[1] = dbConn.GetINParameter("@fromDateFixing", fromDateFixing, DbType.String);
                parameters[2] = dbConn.GetINParameter("@toDateFixing", toDateFixing, DbType.String);
                parameters[3] = dbConn.GetINParameter("@fromDateSettlement", fromDateSettlement, DbType.String);
                parameters[4] = dbConn.GetINParameter("@toDateSettlement", toDateSettlement, DbType.String);
                // The template name is passed as given; unlike the rule code, it gets no default
                // for null or empty.
                parameters[5] = dbConn.GetINParameter("@templateName", templateName, DbType.String);
                parameters[7] = dbConn.GetINParameter("@rowsPerPage", rowsPerPage.ToString(), DbType.Int64);
                parameters[8] = dbConn.GetINParameter("@Offset", offset.ToString(), DbType.Int64);
                if (string.IsNullOrEmpty(ruleCode))
                {
                    parameters[6] = dbConn.GetINParameter("@ruleCode", "ALL", DbType.String);
                }
                else
                {
                    parameters[6] = dbConn.GetINParameter("@ruleCode", ruleCode, DbType.String);
                }
                if (deactivated == true)
                {
                    parameters[9] = dbConn.GetINParameter("@ifIncludeDeactivated", "Y", DbType.String);
                }
                else
                {
                    parameters[9] = dbConn.GetINParameter("@ifIncludeDeactivated", "N", DbType.String);
                }
                if (processed == true)
                {
                    parameters[10] = dbConn.GetINParameter("@ifInlcudeProcessed", "Y", DbType.String);
                }
                else
                {
                    parameters[10] = dbConn.GetINParameter("@ifInlcudeProcessed", "N", DbType.String);
                }

                // Same both-ends-empty rule for date ranges as in getCount.
                if (string.IsNullOrEmpty(fromDateFixing) && string.IsNullOrEmpty(toDateFixing))
                {
                    parameters[1] = dbConn.GetINParameter("@fromDateFixing", "01-Jan-1800", DbType.String);
                    parameters[2] = dbConn.GetINParameter("@toDateFixing", "31-Dec-9999", DbType.String);
                }
                if (string.IsNullOrEmpty(fromDateSettlement) && string.IsNullOrEmpty(toDateSettlement))
                {
                    parameters[3] = dbConn.GetINParameter("@fromDateSettlement", "01-Jan-1800", DbType.String);
                    parameters[4] = dbConn.GetINParameter("@toDateSettlement", "31-Dec-9999", DbType.String);
                }
                // The table comes back without a row check, so an empty result is possible;
                // getTable turns it into null.
                return dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_Fetch_Product_Schedule", parameters);
            }
            catch (Exception excep)
            {
                oLogger.LogErrorMessage("Error in function 'tableFill' in Database.cs" + excep.InnerException);
                throw new Exception(excep.Message);
            }
            finally
            {
                //	Release Data Connection.
                dbConn = null;
                strSQLStmt = string.Empty;
            }
        }

        //to delete a row from product schedule table
        public bool deleteRowFromTable(int PS_ID)
        {
            string strSQLStmt = string.Empty;
            IDbDataParameter[] parameters = new IDbDataParameter[1];

            try
            {
                // Removes the rows whose PS_Id equals the given id. rowlock is a SQL Server table
                // hint asking for row-level locks.
                strSQLStmt = " Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Schedule with (rowlock) ";
                strSQLStmt += " Where PS_Id = @PS_ID";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = dbConn.GetINParameter("@PS_ID", PS_ID.ToString(), DbType.Int32);

                // The returned value is the success flag reported by ExecuteSQL.
                if (dbConn.ExecuteSQL(strSQLStmt.ToString(), parameters))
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
                oLogger.LogErrorMessage("Error in function 'deleteRowFromTable' in Database.cs" + ex.InnerException);
                // Unlike the read methods, this rethrows the caught exception object itself after
                // logging.
                throw ex;
            }
            finally
            {
                strSQLStmt = null;
                dbConn = null;
            }
        }

        //to update a row from product schedule table
        public bool updateRowInTable(int PS_ID, string ruleCode, string fixingDate, string settlementDate,
            string accrualStartDate, string accrualEndDate, string ifActive)
        {
            string strSQLStmt = string.Empty;
            IDbDataParameter[] parameters = new IDbDataParameter[7];

            try
            {
                // Every SET fragment before PS_Active_YN ends in a comma and that one does not, so
                // PS_Active_YN must stay last. A column added after it needs a comma before it.
                strSQLStmt = " Update " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Schedule with (rowlock) ";
                strSQLStmt += " Set PS_TSM_Code = @ruleCode,";
                strSQLStmt += "     PS_Fixing_Date = @fixingDate, ";
                strSQLStmt += "     PS_Settlement_Date = @settlementDate, ";

                // When both accrual dates are empty, both columns are set to NULL instead of
                // binding empty strings. If only one is empty, both parameters are used and the
                // empty one is sent as an empty string.
                if (string.IsNullOrEmpty(accrualStartDate) && string.IsNullOrEmpty(accrualEndDate))
                {
                    strSQLStmt += "     PS_Accrual_StartDate = null ,";
                    strSQLStmt += "     PS_Accrual_EndDate = null ,";
                }
                else
                {
                    strSQLStmt += "     PS_Accrual_StartDate = @accrualStartDate , ";
                    strSQLStmt += "     PS_Accrual_EndDate = @accrualEndDate , ";
                }

                strSQLStmt += "     PS_Active_YN = @ifActive ";
                strSQLStmt += " Where PS_Id = @PS_ID";

                //Creating a IFINIQDBAccess object
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Creating the parameters
                parameters[0] = dbConn.GetINParameter("@PS_ID", PS_ID.ToString(), DbType.Int32);
                parameters[1] = dbConn.GetINParameter("@ruleCode", ruleCode, DbType.String);
                parameters[2] = dbConn.GetINParameter("@fixingDate", fixingDate, DbType.String);
                parameters[3] = dbConn.GetINParameter("@settlementDate", settlementDate, DbType.String);
                // Both accrual parameters are bound even when the NULL branch leaves them out of
                // the statement.
                parameters[4] = dbConn.GetINParameter("@accrualStartDate", accrualStartDate, DbType.String);
                parameters[5] = dbConn.GetINParameter("@accrualEndDate", accrualEndDate, DbType.String);
                parameters[6] = dbConn.GetINParameter("@ifActive", ifActive, DbType.String);

                // The result is the success flag ExecuteSQL reports.
                if (dbConn.ExecuteSQL(strSQLStmt.ToString(), parameters))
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
                oLogger.LogErrorMessage("Error in function 'updateRowInTable' in Database.cs" + ex.InnerException);
                throw ex;
            }
            finally
            {
                strSQLStmt = null;
                dbConn = null;
            }
        }

        //to insert Product Schedule
        public bool insertUsingDatatable(string AppUser, UDT_Schema[] ds, int productID)
        {
            string strSQLStmt = string.Empty;
            IDataParameter[] parameters = new IDataParameter[4];

            try
            {

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oLogger.LogInformationMessage("Import Started");
                DataTable dt2 = new DataTable();
                DataTable dataTable1 = new DataTable();
                // An empty input array gives a table with no rows. The method then returns false
                // without starting a transaction or calling the procedure.
                dataTable1 = DataExtendedMethods.ToDataTable<UDT_Schema>(ds);
                if (dataTable1.Rows.Count > 0)
                {
                    // These two are built as SqlParameter directly. A DataTable value makes
                    // SqlClient send the second one as a structured, table-valued parameter.
                    parameters[0] = new SqlParameter("@NoteMasterID", productID);
                    parameters[1] = new SqlParameter("@UDT_RuleScehdule", dataTable1);
                    parameters[2] = dbConn.GetINParameter("@CreatedBy", AppUser, DbType.String);
                    parameters[3] = dbConn.GetINParameter("@InsertUpdateMode", "SCHAMD", DbType.String);

                    // The transaction brackets only the procedure call. A true result commits and
                    // returns true; a false result rolls back, logs the failure and returns false.
                    dbConn.BeginTransaction(OnErrorAction.RollBack);

                    if (dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..UCP_InsertProductSchedule_CSharpRuleEngine", parameters))
                    {
                        dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        oLogger.LogInformationMessage("Import Completed Successfully");
                        return true;
                    }
                    else
                    {
                        dbConn.RollBackTransaction(true);
                        oLogger.LogInformationMessage("Failed to Import records");
                        return false;
                    }
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                // Logs and rethrows the same exception object. The service layer then wraps it.
                oLogger.LogErrorMessage("Error in function 'insertUsingDatatable' in Database.cs" + ex.InnerException);
                throw ex;
            }
            finally
            {
                dbConn = null;
            }
        }

        public DataTable getDate(int productID)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            string strSQLStmt = string.Empty;

            try
            {

                strSQLStmt = " select Trade_Date, Maturity_Date from ";
                strSQLStmt += PELRORIO_DBN.Instance().CommonDBName + "..note_master with (NOLOCK)";
                // With product id 0 there is no where clause, so the table holds the trade and
                // maturity dates of every note.
                if (productID != 0)
                {
                    strSQLStmt += " where Note_Master_Id = @productID";
                }

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = dbConn.GetINParameter("@productID", productID.ToString(), DbType.Int32);
                dt = dbConn.GetDataTable(strSQLStmt.ToString(), parameters);

                if (dt.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }

                return dt;
            }
            catch (Exception excep)
            {
                oLogger.LogErrorMessage("Error in function 'getDate' in Database.cs" + excep.InnerException);
                throw new Exception(excep.Message);
            }
            finally
            {
                //	Release Data Connection.
                dbConn = null;
                strSQLStmt = string.Empty;
            }
        }
    }
}

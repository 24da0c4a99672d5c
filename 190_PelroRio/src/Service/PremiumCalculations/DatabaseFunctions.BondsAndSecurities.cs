/*
 * Reads bond cash-flow schedules, security price histories, benchmark closes, template prefixes,
 * field defaults, portfolio holdings, outstanding bond amounts and security name matches from the
 * common and definition databases. Results come back as DataTables, a double or a string array.
 * Most methods run two parameterized queries in turn: first a count of matching rows, then the
 * detail select, but only when that count is nonzero. When the count is zero, the single-row count
 * table itself is returned. Most methods write to the shared instance fields param and tbl rather
 * than to locals, so overlapping calls on one instance overwrite each other's values.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.Data.Odbc;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {
        /// <summary>
        /// Returns the principal repayment, coupon payment and schedule date of each schedule row
        /// due on or after settlmentDate, for every rule of one note master. It first counts the
        /// Rule_Master rows for the note. With a nonzero count it runs the schedule query;
        /// otherwise the count table is returned.
        /// </summary>
        public DataTable retrieveBondsCashFlows(string noteMasterID, DateTime settlmentDate)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;

            int res = 0;

            param = new IDbDataParameter[1];
            try
            {
                sbSqlCmd.Append("select count(RM_Note_Master_ID) as rCount ");
                // The result of WNLC() is appended directly after the table name, with no space
                // added here.
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                sbSqlCmd.Append(" where RM_Note_Master_ID in (");
                sbSqlCmd.Append("@noteMasterID");
                sbSqlCmd.Append(")");
                // The note ID is bound as a parameter rather than concatenated into the SQL text.
                param[0] = new SqlParameter("@noteMasterID", noteMasterID);

                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl != null || tbl.Rows.Count !=0)
                {
                    // res stays 0 when the table has no rows or rCount is DBNull, and a 0 skips
                    // the detail query.
                    if (tbl != null && tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }

                param = null;
                // A new two-slot array is needed because the schedule query binds both the note ID
                // and the settlement date.
                param = new IDbDataParameter[2];

                if (res != 0)
                {
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("SELECT  RS_Principle_Repayment, RS_Schedule_PreDate, RS_Coupon_Payment  ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule with (nolock)");
                    // Both sides are cast to date, so time parts are ignored: a schedule row
                    // timestamped late on the settlement day still qualifies. The subquery gathers
                    // every rule ID for the note, so schedules from several rules are merged into
                    // one result.
                    sbSqlCmd.Append(" where Convert(date, RS_Schedule_PreDate) >= Convert(date, @settlementDate) AND RS_RM_ID in (select rm_id from rule_master  with (nolock) where rm_note_master_id = @notemasterid)");
                    // Ascending order hands rows to the caller earliest payment first.
                    sbSqlCmd.Append(" ORDER BY RS_Schedule_PreDate ASC ");


                    param[0] = new SqlParameter("@noteMasterID", noteMasterID);
                    param[1] = new SqlParameter("@settlementDate", settlmentDate);
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);                   
                }
                // When res is 0, this is still the one-row count table from the first query, not a
                // schedule.
                return tbl;
            }
            catch (Exception e)
            {
                // Logs the exception text and rethrows it, so the caller still sees a failure from
                // either query or from the count conversion.
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Every name is checked in the existence count, so the detail query runs whenever any
        /// name matches a long name or an ISIN.
        /// </summary>
        public DataTable retrieveSecuritiesData(string[] shareName, string date1, string date2)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;

            int res = 0;

            param = new IDbDataParameter[1];
            try
            {
                sbSqlCmd.Append("select count(SA_ID) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                // Each name gets one placeholder, @shareName0, @shareName1 and so on, and a null
                // name is bound as an empty string. For {"X","Y"} the filter reads SA_Long_Name in
                // (@shareName0,@shareName1) OR SA_ISIN in ( @shareName0,@shareName1), with each
                // parameter reused in both lists.
                param = new IDbDataParameter[shareName.Length];
                string[] cnt = new string[shareName.Length];
                for (int i = 0; i < shareName.Length; i++)
                {
                    cnt[i] = "@shareName" + i;
                    param[i] = new SqlParameter(cnt[i], shareName[i] ?? string.Empty);
                }
                sbSqlCmd.Append(" where SA_Long_Name in (");
                sbSqlCmd.Append(String.Join(",", cnt) + ") OR SA_ISIN in ( " + String.Join(",", cnt));
                sbSqlCmd.Append(")");

                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }

                // The count ignores dates, so a nonzero count can still lead to an empty detail
                // result when no row falls between date1 and date2.
                param = null;
                // The detail query rebinds the same name placeholders. @date1 and @date2 take the
                // last two slots, at indices shareName.Length and shareName.Length + 1.
                param = new IDbDataParameter[shareName.Length + 2];
                string[] sha = new string[shareName.Length];
                string shaName ="";
                for (int i =0; i< shareName.Length;i++)
                {
                    shaName = "@shareName" + i;
                    sha[i] = shaName;
                    param[i] = new SqlParameter(shaName, shareName[i] ?? string.Empty);
                }
                param[shareName.Length] = new SqlParameter("@date1", date1 ?? string.Empty);
                param[shareName.Length + 1] = new SqlParameter("@date2", date2 ?? string.Empty);
                

                if (res != 0)
                {
                   
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("SELECT  SA_Long_Name, SA_ISIN, SA_Date, SA_Close ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC() + "where ");
                    sbSqlCmd.Append(" SA_Long_Name in (");
                    sbSqlCmd.Append(String.Join(",", sha));
                    sbSqlCmd.Append(") ");
                    // Both date bounds are inclusive and are bound as strings, with null becoming
                    // an empty string.
                    sbSqlCmd.Append(" and SA_date >= @date1");
                    sbSqlCmd.Append(" and SA_date <= @date2");
                    // UNION merges the long-name match with the ISIN match and drops duplicate
                    // rows, so a row whose long name and ISIN are both in the list appears once.
                    sbSqlCmd.Append(" UNION ");
                    sbSqlCmd.Append("SELECT  SA_Long_Name, SA_ISIN, SA_Date, SA_Close ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC() + "where ");
                    sbSqlCmd.Append(" SA_ISIN in (");
                    sbSqlCmd.Append(String.Join(",", sha));
                    sbSqlCmd.Append(") ");
                    sbSqlCmd.Append(" and SA_date >= @date1");
                    sbSqlCmd.Append(" and SA_date <= @date2");
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                // With a zero count, this is the one-row count table.
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// The existence count and the detail query are both limited to the date range, so only
        /// the benchmark rows within the range are returned.
        /// </summary>
        public DataTable retrieveBenchmarkData(string benchmark, string date1, string date2)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;

            int res = 0;

            param = new IDbDataParameter[3];
            try
            {
                sbSqlCmd.Append("select count(SA_ID) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                sbSqlCmd.Append(" where SA_Long_Name in (");
                sbSqlCmd.Append("@benchmark");
                sbSqlCmd.Append(")");
                sbSqlCmd.Append(" and SA_date >= @date1");
                sbSqlCmd.Append(" and SA_date <= @date2");
                // benchmark is bound as given, while a null date becomes an empty string.
                param[0] = new SqlParameter("@benchmark", benchmark);
                param[1] = new SqlParameter("@date1", date1 ?? string.Empty);
                param[2] = new SqlParameter("@date2", date2 ?? string.Empty);

                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {
                        // A DBNull or missing count row leaves res at 0, so the count table is
                        // returned.
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }

                param = null;
                param = new IDbDataParameter[2];

                if (res != 0)
                {
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    // Only date and close are selected; the benchmark name is not repeated in each
                    // row.
                    sbSqlCmd.Append("SELECT  SA_Date, SA_Close ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                    // @benchmark and both dates are bound for this query.
                    sbSqlCmd.Append(" where SA_Long_Name in (@benchmark) ");
                    sbSqlCmd.Append(" and SA_date >= @date1");
                    sbSqlCmd.Append(" and SA_date <= @date2");
                    // A fresh three-slot array replaces the two-slot one created after the count,
                    // so the benchmark and both dates line up with their placeholders.
                    param = new IDbDataParameter[3];
                    param[0] = new SqlParameter("@benchmark", benchmark);
                    param[1] = new SqlParameter("@date1", date1 ?? string.Empty);
                    param[2] = new SqlParameter("@date2", date2 ?? string.Empty);
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                // When no benchmark row lies in the range, this is the count table.
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the what_if_prefix values of the Template_Master rows whose Template_ID equals
        /// templateID. The count and the detail query share the same filter. Because
        /// COUNT(what_if_prefix) skips NULLs, a template whose rows all have a null prefix gets the
        /// count table back instead of its rows.
        /// </summary>
        public DataTable getColumnsFromTemplateMaster(string templateID)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;

            int res = 0;

            param = new IDbDataParameter[1];
            try
            {
                sbSqlCmd.Append("select count(what_if_prefix) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                sbSqlCmd.Append(" where Template_ID in (");
                sbSqlCmd.Append("@templateID");
                sbSqlCmd.Append(")");
                param[0] = new SqlParameter("@templateID", templateID);

                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            // Any positive count enables the detail query; its exact value is not
                            // used.
                            res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }

                param = null;
                param = new IDbDataParameter[3];

                if (res != 0)
                {
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("select what_if_prefix ");
                    sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                    sbSqlCmd.Append(" where Template_ID in (");
                    sbSqlCmd.Append("@templateID");
                    sbSqlCmd.Append(")");

                    param[0] = new SqlParameter("@templateID", templateID);
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the field names and default values stored in UDF_META_DATA for one template,
        /// limited to the requested column names. The count checks only the template, so the column
        /// filter applies to the detail query alone.
        /// </summary>
        public DataTable getPathPayoffFromMetaData(string[] columns, int templateID)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;

            int res = 0;

            param = new IDbDataParameter[2];
            try
            {
                sbSqlCmd.Append("select count(Sr_no) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA " + DB_Com_Methods.WNLC());
                sbSqlCmd.Append(" where Template_ID = ");
                sbSqlCmd.Append("@templateID");
                param[0] = new SqlParameter("@templateID", templateID);

                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }

                param = null;
                // Slot 0 holds the template ID and each column takes slot i + 1, so the array is
                // one longer than columns.
                param = new IDbDataParameter[columns.Length + 1];

                if (res != 0)
                {
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("select field_name, Field_Default_Value ");
                    sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA " + DB_Com_Methods.WNLC());
                    sbSqlCmd.Append(" where Template_ID = ");
                    sbSqlCmd.Append("@templateID");

                    param[0] = new SqlParameter("@templateID", templateID);
                    // The loop opens the IN list at the first column, adds ", @columnN" for middle
                    // ones and closes it at the last. Three columns yield " and Field_Name in
                    // (@column0 , @column1 , @column2)". A single column opens and closes at i =
                    // 0. An empty columns array adds no Field_Name filter, so every field of the
                    // template comes back.
                    for (int i = 0; i < columns.Length; i++)
                    {
                        if (i == 0)
                        {
                            sbSqlCmd.Append(" and Field_Name in (");
                            sbSqlCmd.Append("@column" + i);
                            if (columns.Length == 1)
                            {
                                sbSqlCmd.Append(")");
                            }
                            // A null column name is bound as an empty string.
                            param[i + 1] = new SqlParameter("@column" + i, columns[i] ?? string.Empty);
                        }
                        else if (i != 0 && i != columns.Length - 1)
                        {
                            sbSqlCmd.Append(" , ");
                            sbSqlCmd.Append("@column" + i);
                            param[i + 1] = new SqlParameter("@column" + i, columns[i] ?? string.Empty);
                        }
                        else
                        {
                            sbSqlCmd.Append(" , ");
                            sbSqlCmd.Append("@column" + i);
                            sbSqlCmd.Append(")");
                            param[i + 1] = new SqlParameter("@column" + i, columns[i] ?? string.Empty);
                        }
                    }
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Lists each stock code held by one customer under one facility, with a single total
        /// quantity. The count first checks that the customer and facility pair has at least one
        /// holding row with a non-null stock code before the sum query runs.
        /// </summary>
        public DataTable getPortfolioHoldings(string customerID, string facilityCode)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;

            int res = 0;

            param = new IDbDataParameter[2];
            try
            {
                sbSqlCmd.Append("select count(CEHDF_Stock_Code) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility " + DB_Com_Methods.WNLC());
                sbSqlCmd.Append(" where CEHDF_Customer_ID in (");
                sbSqlCmd.Append("@customerID");
                sbSqlCmd.Append(")");
                sbSqlCmd.Append(" and CEHDF_Facility_Code in (");
                sbSqlCmd.Append("@facilityCode");
                sbSqlCmd.Append(")");
                param[0] = new SqlParameter("@customerID", customerID);
                param[1] = new SqlParameter("@facilityCode", facilityCode);


                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null && tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }

                param = null;
                param = new IDbDataParameter[3];

                if (res != 0)
                {
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    // Each of the five quantity columns defaults to 0 when NULL, is cast to REAL
                    // and is added to the others. The total is aliased back as
                    // CEHDF_Available_Qty, so a caller reading that name gets the sum, not the raw
                    // available quantity. Example: pending receive 10, available 100, pending pay
                    // null, earmark 5 and pledged out null give 115. REAL is single precision.
                    // There is no grouping, so each holding row is a result row.
                    sbSqlCmd.Append("SELECT  CEHDF_Stock_Code, CAST(ISNULL(CEHDF_Pending_receive_Qty,0) AS REAL) + CAST(ISNULL(CEHDF_Available_Qty,0) AS REAL) + CAST(ISNULL(CEHDF_Pending_pay_Qty,0) AS REAL) + CAST(ISNULL(CEHDF_Earmark_Qty,0) AS REAL) + CAST(ISNULL(CEHDF_PledgedOut_Qty,0) AS REAL) AS CEHDF_Available_Qty ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility " + DB_Com_Methods.WNLC());
                    sbSqlCmd.Append(" where CEHDF_Customer_ID in (");
                    sbSqlCmd.Append("@customerID");
                    sbSqlCmd.Append(")");
                    sbSqlCmd.Append(" and CEHDF_Facility_Code in (");
                    sbSqlCmd.Append("@facilityCode");
                    sbSqlCmd.Append(")");

                    param[0] = new SqlParameter("@customerID", customerID);
                    param[1] = new SqlParameter("@facilityCode", facilityCode);
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }
        /// <summary>
        /// Looks up amt_Outstanding for the bond linked to a note master by joining note_master to
        /// the bonds table on Template_Sr_No = Sr_No, and returns it as a double. Only the first
        /// row's first column is read, and 0 is returned when the table is null or the join yields
        /// no row.
        /// </summary>
        public double getBondAmtOutstanding(string note_master_ID)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();

            param = new IDbDataParameter[1];
            try
            {
                sbSqlCmd.Append("select amt_Outstanding from  " + PELRORIO_DBN.Instance().CommonDBName + ".finiqapp.bonds  AppB with(nolock) ");
                sbSqlCmd.Append(" join  " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm on Nm.Template_Sr_No = AppB.Sr_No and Nm.Note_master_ID =@note_master_ID ");
                param[0] = new SqlParameter("@note_master_ID", note_master_ID);

                IFINIQDBAccess oConn_CommonDB;
                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                if(tbl != null && tbl.Rows.Count > 0)
                {
                    return Convert.ToDouble(tbl.Rows[0][0].ToString());
                }
                
                return 0;
            }   
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the distinct SA_Date values in Security_Analytics between date1 and date2
        /// inclusive, earliest first. Unlike the other methods, it queries through the shared oConn
        /// field and keeps its results in the local dt rather than in tbl.
        /// </summary>
        public DataTable retrieveDates(string date1, string date2)
        {
            // This accessor is obtained before the try block, so a failure here is not logged by
            // the catch below.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable _tbl = new DataTable();
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;
            DataTable dt = null;
            int res = 0;

            param = new IDbDataParameter[1];
            try
            {
                sbSqlCmd.Append("select count(SA_ID) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                param[0] = new SqlParameter();

                // The count has no WHERE clause and binds no parameters. It only checks that
                // Security_Analytics has any row at all, so an empty date range still runs the
                // detail query and returns an empty table.
                dt = oConn.GetDataTable(sbSqlCmd.ToString());

                if (dt != null || dt.Rows.Count != 0)
                {
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = Convert.ToInt32(dt.Rows[0]["rCount"]);
                        }
                    }
                }

                param = null;
                param = new IDbDataParameter[2];

                if (res != 0)
                {

                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("SELECT  SA_Date ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                    sbSqlCmd.Append(" where SA_date >= @date1");
                    sbSqlCmd.Append(" and SA_date <= @date2");
                    // GROUP BY collapses the many securities priced on one day into one row per
                    // date.
                    sbSqlCmd.Append(" group by SA_Date order by SA_Date ASC");
                    param[0] = new SqlParameter("@date1", date1 ?? string.Empty);
                    param[1] = new SqlParameter("@date2", date2 ?? string.Empty);
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    dt = oConn.GetDataTable(sbSqlCmd.ToString(), param);
                }
                // When Security_Analytics is empty, this is the one-row count table.
                return dt;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Every code, after trimming, is checked in the count. The detail query then
        /// matches every code against both Code and LongName.
        /// </summary>
        public DataTable retrieveSecurityNames(string[] stockCode)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_DefinitionDB;

            int res = 0;

            param = new IDbDataParameter[1];
            try
            {
                // Codes are looked up in the definition database's AssetDef table, through an
                // accessor for DefinitionDBName rather than the common database.
                sbSqlCmd.Append("select count(LongName) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                param = new IDbDataParameter[stockCode.Length];
                string[] cnt = new string[stockCode.Length];
                sbSqlCmd.Append(" where TRIM(Code) in (");
                for (int i = 0; i < stockCode.Length; i++)
                {
                    cnt[i] = "@stockCode" + i;
                    // Each code is trimmed before binding and both columns are trimmed in SQL, so
                    // surrounding spaces on either side do not prevent a match. A null code throws
                    // here, and the catch logs and rethrows the exception.
                    param[i] = new SqlParameter(cnt[i], stockCode[i].Trim());
                }
                sbSqlCmd.Append(String.Join(",", cnt) + ") OR TRIM(LongName) in ( " + String.Join(",", cnt));
                sbSqlCmd.Append(")");

                oConn_DefinitionDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                tbl = oConn_DefinitionDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl == null && tbl.Rows.Count == 0)
                {
                    res = 0;
                }
                else if (tbl != null && tbl.Rows.Count > 0)
                {
                    // An rCount of 0 or a missing count row leaves res at 0, and the count table
                    // is then returned instead of names.
                    if (tbl.Rows[0]["rCount"].Equals(0))
                    {
                        res = 0;
                    }
                    else
                    {
                        res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                    }
                }

                param = null;
                param = new IDbDataParameter[stockCode.Length];
                // The placeholder names @stockCode0, @stockCode1 and so on are rebuilt here; their
                // parameters are created inside the detail loop.
                string[] stkCode = new string[stockCode.Length];
                string stkName = "";
                for (int i = 0; i < stockCode.Length; i++)
                {
                    stkName = "@stockCode" + i;
                    stkCode[i] = stkName;
                    stkCode[i] = stkCode[i].Trim();
                }

                if (res != 0)
                {
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("SELECT  LongName, Code ");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + "where ");
                    // Each code adds its own Code and LongName test, joined with OR, which selects
                    // the same rows as the count filter. For two codes: " TRIM(Code) in
                    // (@stockCode0) OR TRIM(LongName) in (@stockCode0) OR  TRIM(Code) in
                    // (@stockCode1) OR TRIM(LongName) in (@stockCode1)". The last code is handled
                    // separately so no trailing OR is left.
                    for (int i = 0; i < stockCode.Length; i++)
                    {
                        if (i != stockCode.Length - 1)
                        {
                            sbSqlCmd.Append(" TRIM(Code) in (");
                            sbSqlCmd.Append(stkCode[i]);
                            sbSqlCmd.Append(") OR TRIM(LongName) in (");
                            sbSqlCmd.Append(stkCode[i]);
                            sbSqlCmd.Append(") OR ");
                            param[i] = new SqlParameter(stkCode[i], stockCode[i].Trim());
                        }
                        else
                        {
                            sbSqlCmd.Append(" TRIM(Code) in (");
                            sbSqlCmd.Append(stkCode[i]);
                            sbSqlCmd.Append(") OR TRIM(LongName) in (");
                            sbSqlCmd.Append(stkCode[i]);
                            sbSqlCmd.Append(")");
                            param[i] = new SqlParameter(stkCode[i], stockCode[i].Trim());
                        }
                    }
                    oConn_DefinitionDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    tbl = oConn_DefinitionDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the distinct long-name and ISIN pairs in Security_Analytics whose trimmed long
        /// name or trimmed ISIN equals any trimmed secName value. Each value is tested against both
        /// columns, so a caller may mix names and ISINs in one array.
        /// </summary>
        public DataTable retrieveISINs(string[] secName)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;
            int count = secName.Length;
            int res = 0;

            param = new IDbDataParameter[1];
            try
            {
                sbSqlCmd.Append("select count(SA_ID) as rCount ");
                sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                sbSqlCmd.Append(" where TRIM(SA_Long_Name) in (");
                param = new IDbDataParameter[secName.Length];
                string[] cnt = new string[secName.Length];
                for (int i = 0; i < secName.Length; i++)
                {
                    cnt[i] = "@secName" + i;
                    // Trimming a null entry throws, and the catch logs and rethrows it.
                    param[i] = new SqlParameter(cnt[i], secName[i].Trim());
                }
                sbSqlCmd.Append(String.Join(",", cnt) + ") OR TRIM(SA_ISIN) in ( " + String.Join(",", cnt));
                sbSqlCmd.Append(")");

                oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                if (tbl == null && tbl.Rows.Count == 0)
                {
                    res = 0;
                }
                else if (tbl != null && tbl.Rows.Count > 0)
                {
                    if (tbl.Rows[0]["rCount"].Equals(0))
                    {
                        res = 0;
                    }
                    else
                    {
                        res = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                    }
                }

                param = null;
                param = new IDbDataParameter[secName.Length];
                string[] stkCode = new string[secName.Length];
                string stkName = "";
                for (int i = 0; i < secName.Length; i++)
                {
                    stkName = "@secName" + i;
                    stkCode[i] = stkName;
                    // The trimmed value is written back into secName, so the caller's array holds
                    // trimmed strings after this call.
                    secName[i] = secName[i].Trim();
                    param[i] = new SqlParameter(stkName, secName[i]);
                }

                if (res != 0)
                {
                    sbSqlCmd = null;
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("SELECT SA_Long_Name, SA_ISIN");
                    sbSqlCmd.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC() + "where ");
                    // GROUP BY returns each long-name and ISIN pair once, however many dated rows
                    // exist for it.
                    sbSqlCmd.Append(" TRIM(SA_Long_Name) IN (" + String.Join(",", stkCode) + ") OR TRIM(SA_ISIN) IN (" + String.Join(",", stkCode) + ") GROUP BY SA_Long_Name, SA_ISIN");
                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);
                }
                // With a zero count, this is the one-row count table.
                return tbl;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }
        }
        /// <summary>
        /// Reports, in input order, whether Security_Analytics has a row whose trimmed long name or
        /// ISIN equals each trimmed name: "hit" when found, "miss" when not. It runs one count
        /// query per name. An empty input returns an empty array without querying.
        /// </summary>
        public string[] GetSource1(string[] secName)
        {
            StringBuilder sbSqlCmd = null;
            sbSqlCmd = new StringBuilder();
            IFINIQDBAccess oConn_CommonDB;
            string[] res = new string[secName.Count()];
            param = new IDbDataParameter[1];
            try
            {
                for (int i = 0; i < secName.Count(); i++)
                {
                    string tempsecName = secName[i];
                    sbSqlCmd = new StringBuilder();
                    sbSqlCmd.Append("select count(*) as rCount ");
                    sbSqlCmd.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics" + DB_Com_Methods.WNLC());
                    sbSqlCmd.Append(" where TRIM(SA_Long_Name) in (");
                    // One @tempsecName parameter fills both IN lists, so a single bound value is
                    // tested against both columns.
                    sbSqlCmd.Append("@tempsecName) OR TRIM(SA_ISIN) in ( @tempsecName");
                    sbSqlCmd.Append(")");
                    // param is reused across iterations, and each pass overwrites slot 0 with the
                    // next trimmed name.
                    param[0] = new SqlParameter("@tempsecName", tempsecName.Trim());

                    oConn_CommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    tbl = oConn_CommonDB.GetDataTable(sbSqlCmd.ToString(), param);

                    if (tbl == null && tbl.Rows.Count == 0)
                    {
                        res[i] = "miss";
                    }
                    else if (tbl != null && tbl.Rows.Count > 0)
                    {
                        // COUNT(*) without grouping returns one row, so the usual outcome is "hit"
                        // or "miss". "Could not identify" is set only when a table comes back with
                        // no rows.
                        if (tbl.Rows[0]["rCount"].Equals(0))
                        {
                            res[i] = "miss";
                        }
                        else
                        {
                            res[i] = "hit";
                        }
                    }
                    else
                    {
                        res[i] = "Could not identify";
                    }
                    // tbl is cleared after each name, so after a non-empty run the shared field is
                    // null when the method returns.
                    tbl = null;
                }


                return res;
            }
            catch (Exception e)
            {
                this.oLogger.LogInformationMessage("Error Message " + e);
                throw e;
            }

        }
    }
}

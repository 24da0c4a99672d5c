/*
 * Reads holiday calendar rows and pair-holiday-volatility rules from the definition database, and
 * deletes holiday calendar rows after logging them, by building T-SQL text in StringBuilders and
 * running it through a database accessor. The two calendar readers and the two volatility readers
 * share the instance field oConn. The calendar readers create it only when it is null, while the
 * volatility readers replace it on every call. The delete works on its own accessor inside a
 * transaction, copies the doomed rows into HolidayCalendar_Log first, and clears oConn when it
 * finishes, so the next calendar read gets a new accessor. Each paging reader repeats its plain
 * query, adds a total-count column and slices the result with OFFSET/FETCH. Read failures return
 * null, and a failed delete returns false.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Timezone;



namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    [Serializable()]
    internal partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Shared query text buffer. Each calendar read and the delete reassign it to a new builder
        /// before appending, so text from an earlier call never carries over.
        /// </summary>
        StringBuilder sql;
        private static DB_PelroRioCalenderFunction _Instance;
        /// <summary>
        /// Creates a new instance and stores it in _Instance on every call before returning it.
        /// Callers holding an earlier instance therefore do not share its oConn or sql state with
        /// the new one.
        /// </summary>
        internal static DB_PelroRioCalenderFunction GetInstance()
        {
            try
            {
                _Instance = new DB_PelroRioCalenderFunction();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return _Instance;

        }



        #region HOLIDAYCALENDAR
        /// <summary>
        /// Returns HolidayCalendar rows whose date falls in the inclusive range
        /// strFromdate..strTodate, ordered by HolidayDate. strweekend chooses the type filter
        /// ("Only", "Exclude" or "Include", compared case-insensitively), and blnchkstate adds a
        /// currency filter on strcurrency. Any other strweekend value appends no text at all.
        /// </summary>
        internal DataTable DB_ReadHolidayCalendar(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency)
        {
            try
            {
                IDbDataParameter[] arr = new IDbDataParameter[3];

                DataTable dt = new DataTable("ReadHolidayCalendar");
                sql = new StringBuilder();

                // Creates the accessor lazily and keeps it on the instance.
                // DB_DeleteHolidayCalendar resets oConn to null, which makes this check open a
                // fresh one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);//--- Get the DB Configured for the Time      
                }

                // "Only" keeps weekend rows, HolidayType = 'Weekend'. Both sides are upper-cased,
                // so "only" and "ONLY" also match. A null strweekend throws here, and the catch
                // turns that into a null result.
                if (strweekend.ToUpper() == "Only".ToUpper())
                {
                    // With blnchkstate set, rows are limited to HolidayCcy equal to @strcurrency,
                    // which is bound further down.
                    if (blnchkstate == true)
                    {
                        sql.Append(" Select Holidayccy as Currency,HolidayType,HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC());
                        sql.Append("where HolidayCcy=@strcurrency and HolidayType='Weekend'");
                        sql.Append(" AND ");
                        // Converting with style 106 into nvarchar(11) keeps only the day, month
                        // and year. A HolidayDate carrying a time of day therefore still matches a
                        // range that ends on that same day. BETWEEN includes both ends.
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        // The range bounds pass through Core_Date.PelroRioDate and are embedded as
                        // quoted literals. A string it cannot handle ends in the catch, which
                        // returns null.
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate");
                    }
                    else
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate");

                    }
                }
                // "Exclude" returns every holiday type except 'Weekend', with the same optional
                // currency filter and date range.
                if (strweekend.ToUpper() == "Exclude".ToUpper())
                {
                    if (blnchkstate == true)
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=@strcurrency and HolidayType !='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate");

                    }
                    else
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType !='Weekend'");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate");

                    }
                }
                // "Include" applies no HolidayType filter, so weekend and non-weekend rows come
                // back together.
                if (strweekend.ToUpper() == "Include".ToUpper())
                {
                    if (blnchkstate == true)
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=@strcurrency");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate");

                    }
                    else
                    {
                        // Without a currency filter, the WHERE clause opens directly with the
                        // date-range condition.
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate ,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate");
                    }
                }

                // The three parameters are built for every branch, whether or not that branch's
                // text uses @strcurrency.
                arr[0] = oConn.GetINParameter("@strcurrency", strcurrency, DbType.String);
                arr[1] = oConn.GetINParameter("@strFromdate", strFromdate, DbType.String);
                arr[2] = oConn.GetINParameter("@strTodate", strTodate, DbType.String);

                // The table returned by the accessor replaces the empty placeholder created above.
                dt = oConn.GetDataTable(sql.ToString(), arr);
                int rowCount = dt.Rows.Count;
                return dt;


            }
            catch (Exception ex)
            {

                // Any exception, from null arguments to database errors, yields null instead of a
                // table, so callers must check for null before reading Rows.
                return null;
            }
        }
        /// <summary>
        /// Paged version of DB_ReadHolidayCalendar. It applies the same strweekend and blnchkstate
        /// filters and the same date range, adds a RowCount column, and returns only the rows of
        /// page PageNumber. Pages are 1-based and hold RowsPerPage rows each.
        /// </summary>
        internal DataTable DB_ReadHolidayCalendarPeging(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency, int RowsPerPage, int PageNumber)
        {
            try
            {
                IDbDataParameter[] arr = new IDbDataParameter[3];

                DataTable dt = new DataTable("ReadHolidayCalendar");
                sql = new StringBuilder();

                if (oConn == null)
                {
                    // Same lazy creation of the shared accessor as in the non-paged reader.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);//--- Get the DB Configured for the Time      
                }

                if (strweekend.ToUpper() == "Only".ToUpper())
                {
                    if (blnchkstate == true)
                    {
                        // COUNT(1) OVER() is evaluated before OFFSET/FETCH trims the result. Every
                        // row of the page therefore carries the total number of matching rows,
                        // which a caller can divide by RowsPerPage to get the page count.
                        sql.Append(" Select Holidayccy as Currency,HolidayType,HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC());
                        sql.Append(" where HolidayCcy=@strcurrency and HolidayType='Weekend'");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        // T-SQL requires an ORDER BY before OFFSET/FETCH. Sorting on HolidayDate
                        // also keeps page boundaries stable between calls.
                        sql.Append(" Order by HolidayDate ASC");
                        // Worked example: PageNumber 3 with RowsPerPage 20 gives OFFSET ((3- 1) *
                        // 20) = 40 rows and then FETCH NEXT 20, which returns matches 41 to 60.
                        // PageNumber 1 gives offset 0. A PageNumber of 0 produces a negative
                        // offset, and RowsPerPage 0 a zero fetch, both of which SQL Server
                        // rejects. The catch then returns null.
                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }
                    else
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }
                }
                // "Exclude" branch. All types other than 'Weekend', paged the same way.
                if (strweekend.ToUpper() == "Exclude".ToUpper())
                {
                    if (blnchkstate == true)
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=@strcurrency and HolidayType !='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");

                    }
                    else
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType !='Weekend'");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate ASC ");
                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");

                    }
                }
                // "Include" branch. No type filter, paged the same way.
                if (strweekend.ToUpper() == "Include".ToUpper())
                {
                    if (blnchkstate == true)
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=@strcurrency");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");

                    }
                    else
                    {
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate ,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strFromdate) + "',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'" + Core_Date.PelroRioDate(strTodate) + "',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }
                }

                arr[0] = oConn.GetINParameter("@strcurrency", strcurrency, DbType.String);
                arr[1] = oConn.GetINParameter("@strFromdate", strFromdate, DbType.String);
                arr[2] = oConn.GetINParameter("@strTodate", strTodate, DbType.String);

                // The result holds at most RowsPerPage rows. Callers read the overall total from
                // the RowCount column of any row, and an empty page has no rows to read it from.
                dt = oConn.GetDataTable(sql.ToString(), arr);
                int rowCount = dt.Rows.Count;
                return dt;


            }
            catch (Exception ex)
            {

                // Failures are reported as null, as in the non-paged reader.
                return null;
            }
        }

        #endregion
        #region Delete Function
        /// <summary>
        /// Deletes the HolidayCalendar rows identified by calendarIDs inside one transaction. First
        /// it copies their current values into HolidayCalendar_Log as a 'D' audit record, stamped
        /// with Global_Server_Date, userID and CurrentHostIPAddress. It returns true only when the
        /// delete statement reports success and the transaction is committed. Otherwise it rolls
        /// back and returns false.
        /// </summary>
        internal bool DB_DeleteHolidayCalendar(string Global_Server_Date, string userID, string CurrentHostIPAddress, string calendarIDs, int EntityID)
        {
            // Declared outside the try so the catch block can roll back on whatever accessor was
            // obtained.
            IFINIQDBAccess dbAccess = null;
            try
            {
                string AuditId, Next_Value;

                StringBuilder delsql = new StringBuilder();
                StringBuilder sql1 = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                sql = new StringBuilder();
                String phyDate = string.Empty;

                // Uses its own accessor rather than the shared oConn, so the transaction, the
                // sequence lookup, the log insert and the delete all run on one connection.
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Fills phyDate, by reference, with the business date for EntityID.
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref phyDate);

                Next_Value = "";
                // With OnErrorAction.RollBack, the log insert and the delete either both persist
                // or neither does.
                dbAccess.BeginTransaction(OnErrorAction.RollBack);//---transaction is started

                // Finds the highest existing log sequence number for these calendar IDs, so that
                // the new audit rows get the next one.
                sql1.Append(" SELECT MAX(sequenceID) as 'cnt' from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCal_ID in (" + "@calendarIDs".Trim() + " )");
                parameters.Add(dbAccess.GetINParameter("@calendarIDs", calendarIDs, DbType.String));

                DataTable dtsequncnt = dbAccess.GetDataTable(sql1.ToString(), parameters.ToArray());

                // Worked example: a MAX of 4 sets Next_Value to "5". A NULL MAX, meaning no
                // earlier log rows, or a MAX of 0 both give "1".
                if (dtsequncnt.Rows.Count != 0)
                {
                    if (Microsoft.VisualBasic.Information.IsDBNull(dtsequncnt.Rows[0]["cnt"]) == false)
                    {
                        if (Convert.ToInt64(dtsequncnt.Rows[0]["cnt"]) == 0)
                        {
                            Next_Value = "1";
                        }
                        else
                        {
                            Next_Value = (Convert.ToInt64(dtsequncnt.Rows[0]["cnt"]) + 1).ToString();
                        }
                    }
                    else
                    {
                        Next_Value = "1";
                    }

                }

                // The AuditID is fetched through the same accessor, so it is read inside the open
                // transaction.
                AuditId = DB_Com_Methods.GetNextValue(dbAccess, "HolidayCalendar_Log", "AuditID").ToString();

                sql.Append("");
                // INSERT ... SELECT copies the rows as they are now. It must run before the delete
                // below, or there would be nothing left to copy into the log.
                sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WRLC()).Append(" (AuditID,HolidayCal_ID, ");
                sql.Append(" HolidayCcy, HolidayDate, HolidayName, Misc, ");
                sql.Append(" HolidayType,IUDType , ");

                sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                sql.Append(" AuditIp, Old_New_Flag, SequenceId");
                sql.Append(" )  ");

                sql.Append(" Select  ");
                sql.Append(" '" + AuditId + "', " + "@calendarIDs" + ", ");
                sql.Append(" HolidayCCy,Holidaydate, HolidayName , Misc,");
                // 'D' is written to IUDType for a deletion, and further down 'O' goes to
                // Old_New_Flag, with Next_Value as SequenceId.
                sql.Append(" HolidayType,'D', ");
                // Global_Server_Date is parsed with Convert.ToDateTime under the current culture.
                // An unparseable value throws FormatException, which rolls the transaction back
                // and returns false.
                DateTime tempdate = Convert.ToDateTime(Global_Server_Date);
                string datetime = tempdate.ToString("yyyy-MM-dd");
                string time = tempdate.ToString("HH:mm:ss.fff");
                // AuditActionAt is embedded as a literal in yyyy-MM-dd HH:mm:ss.fff form,
                // millisecond precision, and the five AuditMisc columns are filled with empty
                // strings.
                sql.Append(" @userID, " + "'" + datetime + " " + time + "'" + " ,'','','','','', ");
                sql.Append(" @CurrentHostIPAddress,'O','" + Next_Value + "'");
                sql.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + " ..holidaycalendar " + DB_Com_Methods.WRLC() + "  WHERE Id in (" + "@calendarIDs" + ")");
                // Each statement gets a new parameter list holding only the names its text uses. A
                // null userID or IP address is stored as an empty string.
                parameters = new List<IDbDataParameter>();
                parameters.Add(dbAccess.GetINParameter("@calendarIDs", calendarIDs, DbType.String));
                parameters.Add(dbAccess.GetINParameter("@userID", userID ?? string.Empty, DbType.String));
                parameters.Add(dbAccess.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress ?? string.Empty, DbType.String));
                dbAccess.ExecuteSQL(sql.ToString(), parameters.ToArray());
                delsql.Append("");
                parameters = new List<IDbDataParameter>();
                delsql.Append("Delete from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append("where id IN (" + "@calendarIDs" + ")");
                parameters.Add(dbAccess.GetINParameter("@calendarIDs", calendarIDs, DbType.String));

                // Commit happens only when the delete reports success. A false result rolls back
                // the log insert as well.
                if (dbAccess.ExecuteSQL(delsql.ToString(), parameters.ToArray()) == true)
                {
                    dbAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    dbAccess.RollBackTransaction(true);
                    return false;
                }


            }
            catch (Exception ex)
            {

                // On an exception, the transaction is rolled back if an accessor was obtained
                // before the failure.
                if (dbAccess != null)
                {
                    dbAccess.RollBackTransaction(true);
                }
                return false;
            }
            finally
            {
                // Clearing the shared accessor makes the next DB_ReadHolidayCalendar or paged read
                // create a new one through its null check.
                oConn = null;
            }

        }

        #endregion
        /// <summary>
        /// Returns PairHolidayVolatility rows with display-friendly column names. They can be
        /// filtered by holiday type, by a single holiday date when blnHolidayDate is set, and to
        /// active rows when chkLoadActive is set. The rows are ordered by formatted date and then
        /// by day and definition type.
        /// </summary>
        internal DataTable DB_LoadPairHolidayVolatility(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive)
        {
            try
            {

                DataTable objDataTreeView = new DataTable("PairHolVol");
                StringBuilder sb = new StringBuilder();
                // A fresh parameter list is used because the optional date filter adds a parameter
                // only when it applies.
                parameters = new List<IDbDataParameter>();
                String checkQry = "";

                //----Create DB Object
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // strHolidayType is compared upper-cased. "OTHER" filters to 'Other' and "WEEKEND"
                // to 'Weekend'. Any other value leaves checkQry empty, so no type filter is added.
                // A null strHolidayType throws, and the catch returns null.
                if (strHolidayType.ToUpper() == "OTHER")
                {
                    checkQry = "AND Holiday_Type = 'Other'";
                }
                else if (strHolidayType.ToUpper() == "WEEKEND")
                {
                    checkQry = " AND Holiday_Type = 'Weekend'";
                }
                sb.Append(" SELECT");
                sb.Append("  ID as [ID]"); //b 0
                sb.Append(" ,Holiday_Type as [HolidayType]"); //b 1
                sb.Append(" ,Holiday_Day as [HolidayDay]");//b 2
                // Style 106 yields a day-month-year string with spaces. Replacing those spaces
                // with '-' gives a hyphenated form, for example "dd mon yyyy" becomes
                // "dd-mon-yyyy".
                sb.Append(" ,Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-')  as [HolidayDate]");//b 3
                sb.Append(" ,Selection_Priority as [SelectionPriority]");//b 4
                sb.Append(" ,Definition_Type as [DefinitionType]");//b 5
                sb.Append(" ,Negate_YN as [NegateYN]");//b 6
                // Both wildcard pair spellings, '%%% - %%%' and '*** - ***', are shown as 'ANY -
                // ANY'. Any other pair passes through unchanged. Reverse_Pair is treated the same
                // way below.
                sb.Append(" ,case Holiday_Pair when '%%% - %%%' then 'ANY - ANY' ");
                sb.Append(" when '*** - ***' then 'ANY - ANY'");
                sb.Append(" else Holiday_Pair end as [HolidayPair] ");
                sb.Append(" ,Reverse_YN as [ReverseYN]");
                sb.Append(" ,Case Reverse_Pair WHEN '%%% - %%%' THEN 'ANY - ANY' ");
                sb.Append(" WHEN '*** - ***' THEN 'ANY - ANY' ");
                sb.Append(" ELSE Reverse_Pair END [ReversePair]");
                sb.Append(" ,Value_Holiday_YN as [ValueHolidayYN]");
                sb.Append(" ,Fixing_Holiday_YN as [FixingHolidayYN]");
                sb.Append(" ,Holiday_Volatility_YN as [HolidayVolatilityYN]");
                sb.Append(" ,Active_YN as [ActiveYN]");
                sb.Append(" ,Updated_By as [UpdatedBy]");
                sb.Append(" ,Updated_At as [UpdatedAt]");
                sb.Append(" ,Misc1 as [Misc1]");
                sb.Append(" ,Misc2 as [Misc2]");
                // The constant 'false' Selection column gives every returned row an initial
                // unselected flag.
                sb.Append(" ,Misc3 as [Misc3],'false' as Selection");
                sb.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility ").Append(DB_Com_Methods.WNLC());
                // WHERE 1=1 lets each optional filter be appended starting with AND, whether or
                // not an earlier filter was added.
                sb.Append(" WHERE 1=1");
                // The date filter and its @strHoliday parameter are added together, only when
                // blnHolidayDate is true.
                if (blnHolidayDate == true)
                {
                    sb.Append("AND convert(datetime,Holiday_Date) = '" + Core_Date.PelroRioDate("@strHoliday") + "'");
                    parameters.Add(oConn.GetINParameter("@strHoliday", strHoliday, DbType.String));
                }
                else
                {
                    sb.Append("");
                }

                // chkLoadActive limits the result to rows with Active_YN = 'Y'. When it is false,
                // inactive rows are included.
                sb.Append(chkLoadActive == true ? " AND Active_YN = 'Y'" : "");
                if (checkQry != "")
                {
                    sb.Append(checkQry);
                }
                // The ordinals 3 and 6 are 1-based positions in the select list, HolidayDay and
                // DefinitionType, while the inline "b" notes count columns from 0.
                sb.Append(" ORDER BY Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-') ,3,6");
                // The accessor's table replaces the empty placeholder created at the start.
                objDataTreeView = oConn.GetDataTable(sb.ToString(), parameters.ToArray());
                int count = objDataTreeView.Rows.Count;
                return objDataTreeView;


            }
            catch (Exception ex)
            {

                // Any failure returns null, so callers must check before binding the result.
                return null;
            }

        }
        /// <summary>
        /// Paged version of DB_LoadPairHolidayVolatility. The filters and ordering are the same,
        /// plus a RowCount total and an OFFSET/FETCH slice. For example, PageNumber 2 with
        /// RowsPerPage 50 skips 50 rows and returns rows 51 to 100.
        /// </summary>
        internal DataTable DB_LoadPairHolidayVolatilityPaging(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, int RowsPerPage, int PageNumber)
        {
            try
            {

                DataTable objDataTreeView = new DataTable("PairHolVol");
                StringBuilder sb = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                String checkQry = "";

                //----Create DB Object
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Same holiday-type mapping as the non-paged reader. Unrecognised values apply no
                // type filter.
                if (strHolidayType.ToUpper() == "OTHER")
                {
                    checkQry = "AND Holiday_Type = 'Other'";
                }
                else if (strHolidayType.ToUpper() == "WEEKEND")
                {
                    checkQry = " AND Holiday_Type = 'Weekend'";
                }
                sb.Append(" SELECT");
                sb.Append("  ID as [ID]"); //b 0
                sb.Append(" ,Holiday_Type as [HolidayType]"); //b 1
                sb.Append(" ,Holiday_Day as [HolidayDay]");//b 2
                sb.Append(" ,Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-')  as [HolidayDate]");//b 3
                sb.Append(" ,Selection_Priority as [SelectionPriority]");//b 4
                sb.Append(" ,Definition_Type as [DefinitionType]");//b 5
                sb.Append(" ,Negate_YN as [NegateYN]");//b 6
                sb.Append(" ,case Holiday_Pair when '%%% - %%%' then 'ANY - ANY' ");
                sb.Append(" when '*** - ***' then 'ANY - ANY'");
                sb.Append(" else Holiday_Pair end as [HolidayPair] ");
                sb.Append(" ,Reverse_YN as [ReverseYN]");
                sb.Append(" ,Case Reverse_Pair WHEN '%%% - %%%' THEN 'ANY - ANY' ");
                sb.Append(" WHEN '*** - ***' THEN 'ANY - ANY' ");
                sb.Append(" ELSE Reverse_Pair END [ReversePair]");
                sb.Append(" ,Value_Holiday_YN as [ValueHolidayYN]");
                sb.Append(" ,Fixing_Holiday_YN as [FixingHolidayYN]");
                sb.Append(" ,Holiday_Volatility_YN as [HolidayVolatilityYN]");
                sb.Append(" ,Active_YN as [ActiveYN]");
                sb.Append(" ,Updated_By as [UpdatedBy]");
                sb.Append(" ,Updated_At as [UpdatedAt]");
                sb.Append(" ,Misc1 as [Misc1]");
                sb.Append(" ,Misc2 as [Misc2]");
                // COUNT(1) OVER() repeats the total number of matching rows, counted before
                // paging, on every returned row.
                sb.Append(" ,Misc3 as [Misc3],'false' as Selection,COUNT(1) OVER() [RowCount] ");
                sb.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility ").Append(DB_Com_Methods.WNLC());
                sb.Append(" WHERE 1=1");
                // As in the non-paged reader, the date filter and its parameter are added only
                // when blnHolidayDate is true.
                if (blnHolidayDate == true)
                {
                    sb.Append("AND convert(datetime,Holiday_Date) = '" + Core_Date.PelroRioDate("@strHoliday") + "'");
                    parameters.Add(oConn.GetINParameter("@strHoliday", strHoliday, DbType.String));
                }
                else
                {
                    sb.Append("");
                }

                sb.Append(chkLoadActive == true ? " AND Active_YN = 'Y'" : "");
                if (checkQry != "")
                {
                    sb.Append(checkQry);
                }
                // The ORDER BY is required for the OFFSET/FETCH that follows, and it keeps page
                // contents consistent between calls.
                sb.Append(" ORDER BY Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-') ,3,6");
                // Page numbers are 1-based. PageNumber 1 gives offset 0, while PageNumber 0 or
                // RowsPerPage 0 make SQL Server reject the statement, and the method returns null.
                sb.Append("OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS");
                sb.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY;");
                objDataTreeView = oConn.GetDataTable(sb.ToString(), parameters.ToArray());
                int count = objDataTreeView.Rows.Count;
                return objDataTreeView;


            }
            catch (Exception ex)
            {

                // Errors, including rejected paging values, are reported as null.
                return null;
            }

        }
    }
}

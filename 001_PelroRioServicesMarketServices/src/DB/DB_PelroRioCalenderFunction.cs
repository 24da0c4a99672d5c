/*
 * Reads and deletes rows in the holiday calendar and reads special pair-holiday date tables, by
 * building SQL Server query text and running it through an IFINIQDBAccess accessor from
 * PELRORIO_DB_FACTORY. The two holiday-calendar readers build one of six WHERE clauses from a
 * weekend mode and a currency flag. Their paging twins add a total row count and an OFFSET/FETCH
 * window. The delete writes an audit copy of each row into HolidayCalendar_Log, then deletes the
 * rows in the same transaction, and after commit marks several cache keys as updated. The readers
 * return null on any exception rather than throwing, so callers must tell null apart from an empty
 * table.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using System.Text;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.LASTUPDATE;
using Microsoft.VisualBasic;







using System.ServiceModel;


namespace PelroRio.Services.MarketServices.DB
{
    [Serializable()]
    internal partial class DB_PelroRioCalenderFunction
    {
	    /// <summary>
	    /// Parameter list shared by the methods that rebuild it per statement (the delete and the
	    /// paged pair-holiday reader); the other readers declare a local array that hides this
	    /// field.
	    /// </summary>
	    private List<IDbDataParameter> parameters;
        /// <summary>
        /// Accessor shared across calls on one instance: the two holiday-calendar readers create it
        /// only when it is null, while the delete and both pair-holiday readers always replace it,
        /// and the delete sets it back to null when it finishes.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Query text builder shared by the holiday-calendar readers and the delete, each of which
        /// assigns a new StringBuilder before appending, so text from an earlier call never leaks
        /// into the next.
        /// </summary>
        private StringBuilder sql;
        /// <summary>
        /// Holds the instance most recently made by GetInstance; it is overwritten on every call.
        /// </summary>
        private static DB_PelroRioCalenderFunction _Instance;

        private DataTable _dtHolidayCcyPairsDetails;
        /// <summary>
        /// Creates a new instance on each call and stores it in _Instance before returning it, so
        /// two callers never share the accessor or builder fields through this method.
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

        /// <summary>
        /// Returns HolidayCalendar rows whose HolidayDate falls between the two dates, inclusive,
        /// ordered by date. strweekend picks the type filter case-insensitively: "Only" keeps
        /// Weekend rows, "Exclude" drops them, and "Include" keeps every type. When blnchkstate is
        /// true, the rows are also limited to HolidayCcy equal to strcurrency.
        /// </summary>
        internal DataTable DB_ReadHolidayCalendar(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency)
        {
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[3];

                DataTable dtHolidayCalendar=new DataTable("ReadHolidayCalendar"); 

                sql = new StringBuilder();


                // Reuses the accessor left by an earlier call on this instance; one is created
                // only on first use or after the delete has cleared it.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }


                // The three mode checks are separate ifs, not else-ifs, but the values are
                // distinct, so at most one branch appends text; a mode matching none of them
                // leaves the builder empty.
                if (strweekend.ToUpper() == "Only".ToUpper())
                {
                    // True adds the currency filter through the @strcurrency parameter bound
                    // below; false searches every currency.
                    if (blnchkstate == true)
                    {

                        sql.Append(" Select Holidayccy as Currency,HolidayType,HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ")
                        .Append(DB_Com_Methods.WNLC());
                        sql.Append("where HolidayCcy=").Append("@strcurrency").Append(" and HolidayType='Weekend'");
                        sql.Append(" AND ");
                        // Converting HolidayDate to an 11-character text form and back to
                        // smalldatetime drops its time of day, so a holiday stored with a time
                        // still matches on its calendar day.
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        // The bounds go into the SQL as quoted text returned by
                        // Core_Date.PelroRioDate, and go through the same text round trip so both
                        // sides compare as whole days.
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        // Ascending date order is what callers receive; nothing is sorted after
                        // the query.
                        sql.Append(" Order by HolidayDate");


                    }

                    else
                    {

                        // Same weekend filter without the currency condition, so weekend rows for
                        // all currencies in the range come back.
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate");
                    }



                }

                // Keeps every holiday type other than Weekend; with blnchkstate true the rows are
                // also limited to the one currency.
                if (strweekend.ToUpper() == "Exclude".ToUpper())
                {
                    if (blnchkstate == true)
                    {

                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=").Append("@strcurrency").Append(" and HolidayType !='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate");

                    }
                    else
                    {

                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType !='Weekend'");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate");

                    }


                }


                // No HolidayType condition at all, so weekends and other holidays come back
                // together.
                if (strweekend.ToUpper() == "Include".ToUpper())
                {
                    if (blnchkstate == true)
                    {

                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=").Append("@strcurrency").Append(" ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate");

                    }
                    else
                    {

                        // With neither a type nor a currency filter, the date range is the whole
                        // WHERE clause, which is why it follows "where" directly with no leading
                        // AND.
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate ,HolidayName,Misc,ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate");

                    }


                }

                // All three parameters are bound whichever branch ran; only @strcurrency appears
                // in the text, and only in the branches with blnchkstate true.
                parameters[0] = oConn.GetINParameter("@strcurrency", strcurrency, System.Data.DbType.String);
                parameters[1] = oConn.GetINParameter("@strFromdate", strFromdate, System.Data.DbType.String);
                parameters[2] = oConn.GetINParameter("@strTodate", strTodate, System.Data.DbType.String);

                // The query runs with the parameters and the resulting table is returned as is; an
                // empty result gives a table with zero rows, not null.
                dtHolidayCalendar = oConn.GetDataTable(sql.ToString(), parameters);
                int i = dtHolidayCalendar.Rows.Count;

                return dtHolidayCalendar;

            }
            catch (Exception ex)
            {

                // Any failure, including a null strweekend or an unparsable date, is swallowed
                // here and reported as null.
                return null;
            }
        }

        /// <summary>
        /// Paged form of DB_ReadHolidayCalendar with the same six filters. Each row also carries
        /// RowCount, the total number of matching rows, so a caller can work out the page count
        /// from any one page.
        /// </summary>
        internal DataTable DB_ReadHolidayCalendarPeging(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency,int RowsPerPage,int PageNumber)
        {
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[3];

                DataTable dtHolidayCalendar = new DataTable("ReadHolidayCalendar");

                sql = new StringBuilder();


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }


                if (strweekend.ToUpper() == "Only".ToUpper())
                {
                    if (blnchkstate == true)
                    {

                        // COUNT(1) OVER() is evaluated before OFFSET/FETCH, so every returned row
                        // holds the full match count, not the page size.
                        sql.Append(" Select Holidayccy as Currency,HolidayType,HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ")
                        .Append(DB_Com_Methods.WNLC());
                        sql.Append(" where HolidayCcy=").Append("@strcurrency").Append(" and HolidayType='Weekend'");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        // SQL Server allows OFFSET/FETCH only after an ORDER BY. Example:
                        // PageNumber 3 and RowsPerPage 20 give OFFSET ((3 - 1) * 20) = 40 rows,
                        // then FETCH NEXT 20, so the page holds matches 41 to 60.
                        sql.Append(" Order by HolidayDate ASC");
                        //get only those pages in which the row index is between the starting index and ending index we have calculated.
                        //fetches only those data which is reuired to display

                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }

                    else
                    {
                        // All-currency weekend branch; apart from RowCount and the paging window,
                        // it matches the unpaged query.
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        // PageNumber 1 gives an offset of zero, so the first page starts at the
                        // earliest matching date.
                        sql.Append(" Order by HolidayDate ASC");
                        //get only those pages in which the row index is between the starting index and ending index we have calculated.
                        //fetches only those data which is reuired to display

                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }



                }

                if (strweekend.ToUpper() == "Exclude".ToUpper())
                {
                    if (blnchkstate == true)
                    {

                        // Non-weekend holidays for one currency, with the window applied after
                        // ordering by date.
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=").Append("@strcurrency").Append(" and HolidayType !='Weekend' ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        //get only those pages in which the row index is between the starting index and ending index we have calculated.
                        //fetches only those data which is reuired to display

                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");

                    }
                    else
                    {

                        // Non-weekend holidays for every currency within the date range.
                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" Where HolidayType !='Weekend'");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate ASC ");
                        //get only those pages in which the row index is between the starting index and ending index we have calculated.
                        //fetches only those data which is reuired to display

                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");

                    }


                }


                // Include mode with currency: every holiday type for strcurrency, paged.
                if (strweekend.ToUpper() == "Include".ToUpper())
                {
                    if (blnchkstate == true)
                    {

                        sql.Append("Select Holidayccy As Currency,HolidayType, HolidayDate,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCcy=").Append("@strcurrency").Append(" ");
                        sql.Append(" AND ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        //get only those pages in which the row index is between the starting index and ending index we have calculated.
                        //fetches only those data which is reuired to display

                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }

                    else
                    {

                        // Widest query: all types and all currencies, limited only by the date
                        // range and the page window.
                        sql.Append("Select Holidayccy As Currency,HolidayType,HolidayDate ,HolidayName,Misc,ID,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" where ");
                        sql.Append(" convert(smalldatetime,CONVERT(nvarchar(11),HolidayDate,106))");
                        sql.Append(" Between");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strFromdate)).Append("',106))");
                        sql.Append(" AND");
                        sql.Append(" CONVERT(Datetime,CONVERT(nvarchar(11),'").Append(Core_Date.PelroRioDate(strTodate)).Append("',106))");
                        sql.Append(" Order by HolidayDate ASC");
                        //get only those pages in which the row index is between the starting index and ending index we have calculated.
                        //fetches only those data which is reuired to display

                        sql.Append(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS ");
                        sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY; ");
                    }


                }

                // Paging values are not bound here; they are written into the SQL text as numbers.
                parameters[0] = oConn.GetINParameter("@strcurrency", strcurrency, System.Data.DbType.String);
                parameters[1] = oConn.GetINParameter("@strFromdate", strFromdate, System.Data.DbType.String);
                parameters[2] = oConn.GetINParameter("@strTodate", strTodate, System.Data.DbType.String);

                // A page past the last match gives an empty table, so RowCount cannot be read from
                // it.
                dtHolidayCalendar = oConn.GetDataTable(sql.ToString(), parameters);
                int i = dtHolidayCalendar.Rows.Count;

                return dtHolidayCalendar;

            }
            catch (Exception ex)
            {

                // Exceptions, such as a null strweekend, return null instead of an empty page.
                return null;
            }
        }

        /// <summary>
        /// Deletes the HolidayCalendar rows named by calendarIDs. Before the delete, it copies each
        /// row into HolidayCalendar_Log with action 'D', and both statements run in one
        /// transaction. Returns true only when the delete statement reports success and the commit
        /// has run; every other path rolls back and returns false.
        /// </summary>
        internal bool DB_DeleteHolidayCalendar(string Global_Server_Date, string userID, string CurrentHostIPAddress, string calendarIDs, int EntityID)
        {
            try
            {
                StringBuilder sqlcount = new StringBuilder();
                StringBuilder sqlhistory = new StringBuilder();
                parameters = new List<System.Data.IDbDataParameter>();
                sql = new StringBuilder();
                string strOutput = string.Empty;
                // A new accessor is always taken here, so the transaction below never runs on a
                // connection left by an earlier reader call.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref strOutput);

                string maxcnt = "";
                // The transaction starts before the sequence lookup, so reading the log, inserting
                // into it and deleting all share one unit of work.
                oConn.BeginTransaction(OnErrorAction.RollBack);


                // Finds the highest SequenceId already logged for these calendar IDs, so the new
                // audit rows can take the next number.
                sqlhistory.Append(" SELECT MAX(sequenceID) as 'cnt' from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ")
                .Append(DB_Com_Methods.WNLC()).Append(" where HolidayCal_ID in (").Append("@calendarIDs".Trim()).Append(" )");

                parameters.Add(oConn.GetINParameter("@calendarIDs", calendarIDs, System.Data.DbType.String));

                DataTable dtcnt = oConn.GetDataTable(sqlhistory.ToString(), parameters.ToArray());
                // The next sequence is 1 when the maximum is NULL (no earlier log rows) or 0, and
                // the maximum plus one otherwise; if the table came back with no rows at all,
                // maxcnt stays an empty string.
                if (dtcnt.Rows.Count != 0)
                {
                    if (!Information.IsDBNull(dtcnt.Rows[0]["cnt"]))
                    {
                        // Example: an earlier maximum of 4 gives maxcnt "5", and a NULL maximum
                        // gives "1".
                        if (Convert.ToInt64(dtcnt.Rows[0]["cnt"]) == 0)
                        {
                            maxcnt = "1";
                        }
                        else
                        {
                            maxcnt = (Convert.ToInt64(dtcnt.Rows[0]["cnt"]) + 1).ToString();
                        }
                    }
                    else
                    {
                        maxcnt = "1";
                    }
                }

                // One AuditID is taken for the whole call, so every row logged by this delete
                // shares it.
                string strAuditid = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID").ToString();
                sql.Append("");
                // INSERT ... SELECT copies the rows as they exist now, which is why it must run
                // before the DELETE below; reversed, there would be nothing left to log.
                sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WRLC()).Append(" (AuditID,HolidayCal_ID, ");
                sql.Append(" HolidayCcy, HolidayDate, HolidayName, Misc, ");
                sql.Append(" HolidayType,IUDType , ");
                sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                sql.Append(" AuditIp, Old_New_Flag, SequenceId");
                sql.Append(" )  ");
                sql.Append(" Select  ");
                // AuditID is written as a quoted literal and the calendar ID comes from the
                // @calendarIDs parameter, while the holiday columns come from the selected rows.
                sql.Append(" '").Append(strAuditid).Append("', ").Append("@calendarIDs").Append(", ");
                sql.Append(" HolidayCCy,Holidaydate, HolidayName , Misc,");
                sql.Append(" HolidayType,'D', ");
                // Global_Server_Date is parsed and re-printed as yyyy-MM-dd HH:mm:ss.fff for the
                // AuditActionAt literal; an unparsable value throws, which the catch turns into a
                // rollback and false.
                DateTime dt = Convert.ToDateTime(Global_Server_Date);
                string strdt = dt.ToString("yyyy-MM-dd");
                string strtm = dt.ToString("HH:mm:ss.fff");



                sql.Append(" ").Append("@userID").Append(", '").Append(strdt).Append(" ").Append(strtm).Append("' ,'','','','','', ");
                // 'O' goes into Old_New_Flag for every copied row, followed by the sequence number
                // worked out above; the five AuditMisc columns were filled with empty strings just
                // before.
                sql.Append(" ").Append("@CurrentHostIPAddress").Append(",'O','").Append(maxcnt).Append("'");

                // The source rows are the calendar rows whose Id is in the list, the same set the
                // delete removes.
                sql.Append(" FROM  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..holidaycalendar ").Append(DB_Com_Methods.WRLC()).Append("  WHERE Id in (").Append("@calendarIDs").Append(")");

                // A fresh list is built because this statement needs three parameters, not the one
                // used by the lookup.
                parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@calendarIDs", calendarIDs, System.Data.DbType.String));
                parameters.Add(oConn.GetINParameter("@userID", userID ?? string.Empty, System.Data.DbType.String));
                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress ?? string.Empty, System.Data.DbType.String));

                // The log insert runs inside the open transaction, so a later failure undoes it
                // together with the delete.
                oConn.ExecuteSQL(sql.ToString(), parameters.ToArray());

                sqlcount.Append("");
                parameters = new List<System.Data.IDbDataParameter>();
                // The delete targets the same ID list that was just logged.
                sqlcount.Append("Delete from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append("where id IN (").Append("@calendarIDs").Append(")");

                parameters.Add(oConn.GetINParameter("@calendarIDs", calendarIDs, System.Data.DbType.String));


                // Commit happens only when ExecuteSQL reports success for the delete; a false
                // result rolls back the log insert as well.
                if (oConn.ExecuteSQL(sqlcount.ToString(), parameters.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // The cache keys are updated only after a successful commit, so readers are
                    // never told of a change that was rolled back.
                    LASTUPDATE_CACHE.UPD_LASTUPDATE_CACHE("HolidayCalendar");
                    LASTUPDATE_CACHE.UPD_LASTUPDATE_CACHE("Culture");
                    LASTUPDATE_CACHE.UPD_LASTUPDATE_CACHE("CalculationFunction");
                    LASTUPDATE_CACHE.UPD_LASTUPDATE_CACHE("DealManagement");
                    LASTUPDATE_CACHE.UPD_LASTUPDATE_CACHE("AdminCustomization");
                    return true;
                }
                else
                {
                    // Undoes the audit insert when the delete did not succeed.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the sequence lookup to the commit, rolls back the whole
                // transaction and is reported as false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                // Clearing the accessor makes the next holiday-calendar reader on this instance
                // create a fresh one instead of reusing this transaction's connection.
                oConn = null;
            }
        }

        /// <summary>
        /// Reads Special_Dates_Trader rows with their columns renamed for display, filtered by
        /// optional holiday type, optional inclusive date range and optional active flag, and
        /// ordered by date. Returns null on any failure.
        /// </summary>
        internal DataTable DB_LoadPairHolidayVolatility(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive,string strHolidayTo)
        {
            // Two slots, filled only when the date range is requested; otherwise both stay null.
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                DataTable dtPairHolVol = new DataTable("PairHolVol");
                StringBuilder sql = new StringBuilder();
                String strHolidayTypeSql = "";
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The type is matched case-insensitively against OTHER and WEEKEND; any other
                // value, including an empty one, adds no type filter.
                if (strHolidayType.ToUpper() == "OTHER")
                {
                    strHolidayTypeSql = "AND Holiday_Type = 'Other'";
                }
                else if(strHolidayType.ToUpper()== "WEEKEND")
                {
                    strHolidayTypeSql = " AND Holiday_Type = 'Weekend'";
                }

                sql.Append(" SELECT");
                sql.Append("  ID as [ID]");
                sql.Append(" ,Holiday_Type as [HolidayType]");
                sql.Append(" ,Holiday_Day as [HolidayDay]");
                // Holiday_Date comes back as day, month-name and year text with its spaces
                // replaced by hyphens, so the HolidayDate column is a string, not a date.
                sql.Append(" ,Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-')  as [HolidayDate]");
                sql.Append(" ,Selection_Priority as [SelectionPriority]");
                sql.Append(" ,Definition_Type as [DefinitionType]");
                sql.Append(" ,Negate_YN as [NegateYN]");
                // Both stored wildcard pair forms, '%%% - %%%' and '*** - ***', are shown as 'ANY
                // - ANY'; any other pair passes through unchanged. Reverse_Pair is mapped the same
                // way below.
                sql.Append(" ,case Holiday_Pair when '%%% - %%%' then 'ANY - ANY' ");
                sql.Append(" when '*** - ***' then 'ANY - ANY'");
                sql.Append(" else Holiday_Pair end as [HolidayPair] ");
                sql.Append(" ,Reverse_YN as [ReverseYN]");
                sql.Append(" ,Case Reverse_Pair WHEN '%%% - %%%' THEN 'ANY - ANY' ");
                sql.Append(" WHEN '*** - ***' THEN 'ANY - ANY' ");
                sql.Append(" ELSE Reverse_Pair END [ReversePair]");
                sql.Append(" ,Value_Holiday_YN as [ValueHolidayYN]");
                sql.Append(" ,Fixing_Holiday_YN as [FixingHolidayYN]");
                sql.Append(" ,Holiday_Volatility_YN as [HolidayVolatilityYN]");
                sql.Append(" ,Active_YN as [ActiveYN]");
                sql.Append(" ,Updated_By as [UpdatedBy]");
                sql.Append(" ,Updated_At as [UpdatedAt]");
                sql.Append(" ,Misc1 as [Misc1]");
                sql.Append(" ,Misc2 as [Misc2]");
                // Selection is a constant text 'false' on every row, not a stored column.
                sql.Append(" ,Misc3 as [Misc3],'false' as Selection");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Special_Dates_Trader ").Append(DB_Com_Methods.WNLC());
                // WHERE 1=1 lets each optional filter below start with AND whether or not an
                // earlier one was added.
                sql.Append(" WHERE 1=1");

                // The range is inclusive at both ends, and both bounds are bound as parameters and
                // converted to smalldatetime on the server.
                if (blnHolidayDate == true)
                {
                    sql.Append(" AND Holiday_Date");
                    sql.Append(" BETWEEN Convert(smalldatetime, " +" @strHoliday " + ") ");
                    sql.Append(" AND Convert(smalldatetime, " + " @strHolidayTo " + ") ");
                    parameters[0] = oConn.GetINParameter("@strHoliday", strHoliday, System.Data.DbType.String);
                    parameters[1] = oConn.GetINParameter("@strHolidayTo", strHolidayTo, System.Data.DbType.String);
                }
                else
                {
                    sql.Append("");
                }

                // chkLoadActive true keeps only rows whose Active_YN is 'Y'; false returns active
                // and inactive rows alike.
                sql.Append((chkLoadActive == true) ? " AND Active_YN = 'Y'" : "");
                if (strHolidayTypeSql !="")
                {
                    sql.Append(strHolidayTypeSql);
                }

                // Ordering uses the stored date converted to datetime, not the hyphenated text, so
                // rows come back in calendar order.
                sql.Append(" ORDER BY convert(DATETIME, Holiday_Date) ");

                dtPairHolVol = oConn.GetDataTable(sql.ToString(),parameters);
                int intRowCount = dtPairHolVol.Rows.Count;
                return dtPairHolVol;

            }
            catch (Exception ex)
            {

                // Errors, such as a null strHolidayType, return null instead of throwing.
                return null;
            }
        }

        /// <summary>
        /// Paged reader over PairHolidayVolatility with the same display columns as
        /// DB_LoadPairHolidayVolatility, plus RowCount holding the total match count. A date filter
        /// here matches one exact date instead of a range.
        /// </summary>
        internal DataTable DB_LoadPairHolidayVolatilityPaging(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, int RowsPerPage, int PageNumber)
        {
            try
            {
                DataTable dtPairHolVol = new DataTable("PairHolVol");
                StringBuilder sql = new StringBuilder();
                String strHolidayTypeSql = "";
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Rebuilds the shared parameter list so that a parameter from an earlier call is
                // never carried into this query.
                parameters = new List<IDbDataParameter>();
                if (strHolidayType.ToUpper() == "OTHER")
                {
                    strHolidayTypeSql = "AND Holiday_Type = 'Other'";
                }
                else if (strHolidayType.ToUpper() == "WEEKEND")
                {
                    strHolidayTypeSql = " AND Holiday_Type = 'Weekend'";
                }

                sql.Append(" SELECT");
                sql.Append("  ID as [ID]");
                sql.Append(" ,Holiday_Type as [HolidayType]");
                sql.Append(" ,Holiday_Day as [HolidayDay]");
                sql.Append(" ,Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-')  as [HolidayDate]");
                sql.Append(" ,Selection_Priority as [SelectionPriority]");
                sql.Append(" ,Definition_Type as [DefinitionType]");
                sql.Append(" ,Negate_YN as [NegateYN]");
                sql.Append(" ,case Holiday_Pair when '%%% - %%%' then 'ANY - ANY' ");
                sql.Append(" when '*** - ***' then 'ANY - ANY'");
                sql.Append(" else Holiday_Pair end as [HolidayPair] ");
                sql.Append(" ,Reverse_YN as [ReverseYN]");
                sql.Append(" ,Case Reverse_Pair WHEN '%%% - %%%' THEN 'ANY - ANY' ");
                sql.Append(" WHEN '*** - ***' THEN 'ANY - ANY' ");
                sql.Append(" ELSE Reverse_Pair END [ReversePair]");
                sql.Append(" ,Value_Holiday_YN as [ValueHolidayYN]");
                sql.Append(" ,Fixing_Holiday_YN as [FixingHolidayYN]");
                sql.Append(" ,Holiday_Volatility_YN as [HolidayVolatilityYN]");
                sql.Append(" ,Active_YN as [ActiveYN]");
                sql.Append(" ,Updated_By as [UpdatedBy]");
                sql.Append(" ,Updated_At as [UpdatedAt]");
                sql.Append(" ,Misc1 as [Misc1]");
                sql.Append(" ,Misc2 as [Misc2]");
                // COUNT(1) OVER() is taken before OFFSET/FETCH, so each row reports the full count
                // of matches, not the page size.
                sql.Append(" ,Misc3 as [Misc3],'false' as Selection,COUNT(1) OVER() [RowCount] ");
                // This reads PairHolidayVolatility, while the unpaged reader reads
                // Special_Dates_Trader.
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility ").Append(DB_Com_Methods.WNLC());
                sql.Append(" WHERE 1=1");

                if (blnHolidayDate == true)
                {
                    // The date is compared for equality after converting Holiday_Date to datetime,
                    // against text from Core_Date.PelroRioDate written straight into the SQL.
                    sql.Append("AND convert(datetime,Holiday_Date) = '" + Core_Date.PelroRioDate(strHoliday) + "'");
                    parameters.Add(oConn.GetINParameter("@strHoliday", strHoliday, System.Data.DbType.String));
                }
                else
                {
                    sql.Append("");
                }

                // Same active filter as the unpaged reader: only Active_YN 'Y' when chkLoadActive
                // is true.
                sql.Append((chkLoadActive == true) ? " AND Active_YN = 'Y'" : "");
                if (strHolidayTypeSql != "")
                {
                    sql.Append(strHolidayTypeSql);
                }

                // Orders by the hyphenated date text, then by select-list positions 3 and 6, which
                // are HolidayDay and DefinitionType; reordering the select list changes this sort.
                sql.Append(" ORDER BY Replace(convert(varchar(11),convert(datetime,Holiday_Date),106),' ','-') ,3,6");
                //get only those pages in which the row index is between the starting index and ending index we have calculated.
                //fetches only those data which is reuired to display

                sql.Append("OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS");

                // Example: PageNumber 2 and RowsPerPage 50 skip (2 - 1) * 50 = 50 rows and return
                // matches 51 to 100.
                sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY;");

                // Runs with whatever parameters were added; without the date filter the list is
                // empty.
                dtPairHolVol = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                int intRowCount = dtPairHolVol.Rows.Count;
                return dtPairHolVol;
            }
            catch (Exception ex)
            {
                // Any exception yields null, the same as the other readers.
                return null;
            }
        }

       

    }


}

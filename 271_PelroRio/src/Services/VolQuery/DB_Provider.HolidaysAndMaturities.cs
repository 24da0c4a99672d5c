/*
 * Fetches special holidays, currency-pair ordering and maturity day counts from SQL Server for the
 * volatility query service, as part of the partial DB_Provider class. Each method gets an accessor
 * from PELRORIO_DB_FACTORY and builds a T-SQL string. User values go in as SqlParameter objects,
 * while database, table and date-part names are concatenated into the text. It then reads the
 * returned DataTable. The two holiday methods write their rows into the shared SHd array from
 * index 0 and report counts through ref parameters, so callers read SHd only up to the returned
 * recSHCount. The pair methods use CROSSDEF to put a pair into its stored order, and the day-count
 * methods leave the calendar arithmetic to the server against GETDATE().
 */
using PelroRio.DataContracts.VolQuery;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        /// <summary>
        /// Loads upcoming special dates for a pair into SHd, then overlays decay days taken from a
        /// second query on the trader table. recSHCount receives the first query's row count and
        /// DecayCount the second's, and SHDays is only read, as the look-ahead limit in days. A
        /// null table from either query returns PS_UNSUCCESSFUL with the ref outputs left as
        /// passed. A thrown exception is logged and rethrown.
        /// </summary>
        public ProcessStatus PELRORIO_HOLIDAYS_SPECIAL_DAYS(string TSDFlag, string CcyPair, double ExpiryDays, ref int recSHCount, ref int SHDays, ref int DecayCount)
        {
            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            oTable = new DataTable();
            StringBuilder oStmtBuilder = new StringBuilder();
            // SHDays travels as a string parameter and is compared with an integer day difference
            // in SQL, so the server converts it back; e.g. SHDays 30 keeps holidays at most 30
            // days ahead.
            String strSHDays = Convert.ToString(SHDays);


            ProcessStatus retStatus = ProcessStatus.PS_SUCCESSFUL;
            IDbDataParameter[] parameters = new IDbDataParameter[2];

            bool isSavedConnectionUsed = false;

            isSavedConnectionUsed = true;

            try
            {


                // The CASE relabels wildcard rows with the requested pair: for "EUR - USD", rows
                // stored as '%%% - %%%', 'EUR - %%%' or '%%% - USD' all come back as "EUR - USD",
                // while an exact row keeps its own Holiday_Pair. Period_Volatility and the two
                // timestamp columns are constant placeholders.
                oStmtBuilder.Append(" SELECT distinct Case Holiday_Pair when '%%% - %%%' then "
                + "@CcyPair" + " when Left(" + "@CcyPair" + ",3) + ' - %%%' then " + "@CcyPair" + " when '%%% - ' + Right(" + "@CcyPair" + ",3) then " + "@CcyPair" + " Else Holiday_Pair" + " "
                + " End" + "  as CcyPair, Definition_Type, Active_YN "
                + " , DateDiff(d, GetDate(), Holiday_Date) as Expiary_Days"
                + " , Holiday_Date As Expiary_Date"
                + " , UPPER(Holiday_Type) As Holiday_Type"
                + " , DATENAME(dw,Holiday_Date) as Expiary_WeekDay"
                + " , convert(float,0.00) Period_Volatility"
                + " , Daily_Volatility"
                + " , 'H' as Point_Type"
                + " , ISNULL(Misc1,'0') as Decay_Days"
                + " , CONVERT(NVARCHAR(20), NULL) as Manual_Vol_Saved_At"
                + " , CONVERT(NVARCHAR(20), NULL) as Daily_VolStored_At"
                + " , Definition_Type FROM ");
                oStmtBuilder.Append(PELRORIO_DBN.Instance().DefinitionDBName);
                // SALES and DCD both read Special_Dates_Sales, and any other flag, null included,
                // reads Special_Dates_Trader; the comparison ignores case. The same choice is
                // repeated for the inner table below, so outer and inner always read one table.
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As OuterTab " + DB_Com_Methods.WNLC());
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As OuterTab " + DB_Com_Methods.WNLC());
                else
                    oStmtBuilder.Append("..Special_Dates_Trader As OuterTab " + DB_Com_Methods.WNLC());


                oStmtBuilder.Append(" WHERE ");


                oStmtBuilder.Append("Holiday_Pair IN (");
                // The IN list holds the exact pair plus its three wildcard forms, matching the
                // CASE above; for "EUR - USD" it is ('EUR - USD', 'EUR - %%%', '%%% - USD', '%%% -
                // %%%'). Left and Right take three characters each, so the pair must be in the
                // "AAA - BBB" layout to match wildcard rows.
                oStmtBuilder.Append("@CcyPair" + ", Left(" + "@CcyPair" + ",3) + ' - %%%', '%%% - ' + " + "Right(" + "@CcyPair" + ",3), '%%% - %%%') AND");

                // Only dates after the current minute qualify, so a holiday stored at midnight
                // today is not returned.
                oStmtBuilder.Append("  CONVERT(SMALLDATETIME, Holiday_Date) > CONVERT(SMALLDATETIME, GetDate()) AND");


                oStmtBuilder.Append("  UPPER(Active_YN)='Y' AND");

                // The correlated subquery keeps, for each Holiday_Date, only rows whose
                // Selection_Priority equals the highest among active matching rows on that date,
                // so a specific-pair entry outranks a wildcard entry when its priority is higher.
                oStmtBuilder.Append("  CONVERT(int, DateDiff(d, GetDate(), Holiday_Date)) <= " + "@inttostr" + "  AND Selection_Priority = (" + "  SELECT MAX(Selection_Priority) FROM ");

                oStmtBuilder.Append(PELRORIO_DBN.Instance().DefinitionDBName);
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As InnerTab " + DB_Com_Methods.WNLC());
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As InnerTab " + DB_Com_Methods.WNLC());
                else
                    oStmtBuilder.Append("..Special_Dates_Trader As InnerTab " + DB_Com_Methods.WNLC());


                oStmtBuilder.Append(" WHERE Holiday_Pair IN (");
                oStmtBuilder.Append("@CcyPair" + ", Left(" + "@CcyPair" + ",3) + ' - %%%', '%%% - ' + " + "Right(" + "@CcyPair" + ",3), '%%% - %%%') AND");



                // The unqualified Active_YN here binds to InnerTab, the nearest scope. Ordering by
                // Expiary_Days fills SHd in ascending date order, nearest holiday first.
                oStmtBuilder.Append("  OuterTab.Holiday_Date = InnerTab.Holiday_Date AND Active_YN='Y')" + "  order by Expiary_Days");


                parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                parameters[1] = new SqlParameter("@inttostr", strSHDays);


                int SpecialHolidayCount = 0, DecayCount1 = 0;
                oTable = oDBAccess.GetDataTable(oStmtBuilder.ToString(), parameters);
                if ((oTable == null))
                {
                    if (Debug_ini)
                        this.oLogger.LogInformationMessage("Failed to execute  PELRORIO_HOLIDAYS_SPECIAL_DAYS query");
                    return ProcessStatus.PS_UNSUCCESSFUL;

                }
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    // One SHd slot per row from index 0; SHd must already have room for every row
                    // or the assignment throws. Slots past the row count are left untouched.
                    for (; SpecialHolidayCount < oTable.Rows.Count; SpecialHolidayCount++)
                    {
                        SHd[SpecialHolidayCount] = new DBStructForSpecialDays();

                        // The expiry date is kept as text from Convert.ToString, and the decay
                        // overlay below matches entries on this same text.
                        SHd[SpecialHolidayCount].SD_ExpiryDate = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Expiary_Date"]);
                        SHd[SpecialHolidayCount].SD_DailyVol = Convert.ToDouble(oTable.Rows[SpecialHolidayCount]["Daily_Volatility"]);
                        // Decay_Days is Misc1, or '0' when Misc1 is null, until the second query
                        // overwrites it.
                        SHd[SpecialHolidayCount].SD_DecayDays = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Decay_Days"]);
                        SHd[SpecialHolidayCount].SD_HolidayType = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Holiday_Type"]);
                        SHd[SpecialHolidayCount].SD_ExpiryDays = Convert.ToInt32(oTable.Rows[SpecialHolidayCount]["Expiary_Days"]);


                    }
                }


                parameters = null;
                oStmtBuilder = null;

                //Only for decay days

                oStmtBuilder = new StringBuilder();
                // The second query reads Special_Dates_Trader whatever TSDFlag is, and selects raw
                // Misc1 as Decay_Days without the ISNULL default.
                parameters = new IDbDataParameter[2];


                oStmtBuilder.Append(" SELECT distinct Case Holiday_Pair when '%%% - %%%' then "
                + "@CcyPair" + " when Left(" + "@CcyPair" + ",3) + ' - %%%' then " + "@CcyPair" + " when '%%% - ' + Right(" + "@CcyPair" + ",3) then " + "@CcyPair" + " Else Holiday_Pair" + " "
                + " End" + "  as CcyPair "
                + " , UPPER(Holiday_Type) As Holiday_Type"
                + " , Misc1 as Decay_Days"
                + " , Holiday_Date As Expiary_Date");
                oStmtBuilder.Append("  FROM ");
                oStmtBuilder.Append(PELRORIO_DBN.Instance().DefinitionDBName);
                oStmtBuilder.Append("..Special_Dates_Trader As OuterTab " + DB_Com_Methods.WNLC());

                oStmtBuilder.Append(" WHERE ");


                oStmtBuilder.Append("Holiday_Pair IN (");
                oStmtBuilder.Append("@CcyPair" + " , Left(" + "@CcyPair" + " ,3) + ' - %%%', '%%% - ' + "
                + "Right( " + "@CcyPair" + ",3), '%%% - %%%') AND");


                oStmtBuilder.Append("  CONVERT(SMALLDATETIME, Holiday_Date) > CONVERT(SMALLDATETIME, GetDate()) AND");


                oStmtBuilder.Append("  UPPER(Active_YN)='Y' AND");

                oStmtBuilder.Append("  CONVERT(int, DateDiff(d, GetDate(), Holiday_Date)) <= " + "@inttostr" + "  AND Selection_Priority = (" + "  SELECT MAX(Selection_Priority) FROM ");

                oStmtBuilder.Append(PELRORIO_DBN.Instance().DefinitionDBName);
                oStmtBuilder.Append("..Special_Dates_Trader As InnerTab " + DB_Com_Methods.WNLC());

                oStmtBuilder.Append(" WHERE Holiday_Pair IN ( ");
                oStmtBuilder.Append("@CcyPair" + " , Left( " + "@CcyPair" + " ,3) + ' - %%%', '%%% - ' + "
                + "Right(" + "@CcyPair" + " ,3), '%%% - %%%') AND");



                // The HOLIDAY_TYPE and Misc1 filters sit inside the subquery, so an outer row
                // survives only when its date has an active OTHER row with positive Misc1 among
                // the matching pairs and its own Selection_Priority equals the highest of those;
                // the outer row itself need not be of type OTHER.
                oStmtBuilder.Append(" OuterTab.Holiday_Date = InnerTab.Holiday_Date AND Active_YN='Y' AND HOLIDAY_TYPE = 'OTHER' AND Isnull(MISC1,0) > 0 )");


                parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                parameters[1] = new SqlParameter("@inttostr", strSHDays);


                oTable = oDBAccess.GetDataTable(oStmtBuilder.ToString(), parameters);
                if ((oTable == null))
                {
                    if (Debug_ini)
                        this.oLogger.LogInformationMessage("Failed to execute  PELRORIO_HOLIDAYS_SPECIAL_DAYS query");
                    return ProcessStatus.PS_UNSUCCESSFUL;

                }
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    // Each decay row overwrites SD_DecayDays on every SHd entry with the same
                    // expiry-date text; e.g. a decay row dated like SHd[2] replaces that entry's
                    // "0" with its Misc1. DecayCount1 ends as the decay query's row count, whether
                    // or not any entry matched.
                    for (; DecayCount1 < oTable.Rows.Count; DecayCount1++)
                    {
                        for (int HolidayIndex = 0; HolidayIndex < SpecialHolidayCount; HolidayIndex++)
                        {
                            if (SHd[HolidayIndex].SD_ExpiryDate == Convert.ToString(oTable.Rows[DecayCount1]["Expiary_Date"]))
                                SHd[HolidayIndex].SD_DecayDays = Convert.ToString(oTable.Rows[DecayCount1]["Decay_Days"]);
                        }
                    }
                }








                if (isSavedConnectionUsed)
                    oDBAccess = null;

                // The ref outputs are written only here, so every earlier return leaves them as
                // the caller passed them.
                recSHCount = SpecialHolidayCount;
                DecayCount = DecayCount1;


                return retStatus;
            }
            catch (System.Exception Ex)
            {
                // Only the innermost exception's message is logged before the exception goes back
                // to the caller.
                oLogger.LogInformationMessage(Ex.GetBaseException().Message);
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                oStmtBuilder = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Like the method above, but in one query it also reads the volatility definition, daily
        /// or period flag and an optional weightage, and counts decay holidays itself. A null or
        /// empty result returns PS_SUCCESSFUL with recSHCount 0, and any exception is logged and
        /// returned as PS_UNSUCCESSFUL rather than thrown.
        /// </summary>
        public ProcessStatus PELRORIO_HOLIDAYS_SPECIAL_DAYS_V1(string TSDFlag, string CcyPair, double ExpiryDays, ref int recSHCount, ref int SHDays, ref int DecayCount, ref string interpolationMethod, string LogFile)
        {
            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            oTable = new DataTable();
            StringBuilder oStmtBuilder = new StringBuilder();
            String strSHDays = Convert.ToString(SHDays);


            ProcessStatus retStatus = ProcessStatus.PS_SUCCESSFUL;
            IDbDataParameter[] parameters = new IDbDataParameter[2];

            bool isSavedConnectionUsed = false;

            isSavedConnectionUsed = true;

            try
            {

                // The probe batch switches to the definition database and asks sys.columns whether
                // the chosen special-dates table has a daily_volatility_percentage column,
                // selecting 1 if so and -1 otherwise.
                oStmtBuilder.AppendLine("USE " + PELRORIO_DBN.Instance().DefinitionDBName);

                oStmtBuilder.AppendLine("IF EXISTS(SELECT 1 FROM sys.columns  ");
                oStmtBuilder.AppendLine("WHERE Name IN( N'daily_volatility_percentage' ) ");
                if (TSDFlag == "DCD" || TSDFlag == "SALES")
                {
                    oStmtBuilder.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Sales')) ");

                }
                else
                {
                    oStmtBuilder.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader')) ");

                }
                oStmtBuilder.AppendLine("BEGIN");
                oStmtBuilder.AppendLine("select 1");
                oStmtBuilder.AppendLine("END");
                oStmtBuilder.AppendLine("ELSE");
                oStmtBuilder.AppendLine("BEGIN");
                oStmtBuilder.AppendLine("Select -1");
                oStmtBuilder.AppendLine("END");

                // columnFlag is 1 only when that column exists; it decides both whether Weightage
                // is selected and whether it is read per row.
                int columnFlag = Convert.ToInt32(oDBAccess.ExecuteStringScalar(oStmtBuilder.ToString(), "0"));

                oStmtBuilder = null;


                oStmtBuilder = new StringBuilder();

                oStmtBuilder = new StringBuilder();
                oStmtBuilder.Append(" SELECT Case Holiday_Pair when '%%% - %%%' then "
                + "@CcyPair" + " when Left(" + "@CcyPair" + ",3) + ' - %%%' then " + "@CcyPair" + " when '%%% - ' + Right(" + "@CcyPair" + ",3) then " + "@CcyPair" + " Else Holiday_Pair" + " "
                + " End" + "  as CcyPair,ISNULL(Misc2,'ABS') as Misc2 ,Misc3, Definition_Type, Active_YN "
                + " , DateDiff(d, GetDate(), Holiday_Date) as Expiary_Days"
                + " , Holiday_Date As Expiary_Date"
                + " , UPPER(Holiday_Type) As Holiday_Type"
                + " , DATENAME(dw,Holiday_Date) as Expiary_WeekDay"
                + " , convert(float,0.00) Period_Volatility"
                + " , ISNULL(Daily_Volatility,'0') as Daily_Volatility"
                + " , 'H' as Point_Type"
                + " , ISNULL(Misc1,'0') as Decay_Days"
                + " , CONVERT(NVARCHAR(20), NULL) as Manual_Vol_Saved_At"
                + " , CONVERT(NVARCHAR(20), NULL) as Daily_VolStored_At");
                // Weightage is selected only when the column exists; reading "Weightage" without
                // it would throw, which is why the same flag guards the read below.
                if (columnFlag == 1)
                    oStmtBuilder.Append(" ,  ISNULL(daily_volatility_percentage,'0') as Weightage");
                oStmtBuilder.Append(" , Definition_Type FROM ");
                oStmtBuilder.Append(PELRORIO_DBN.Instance().DefinitionDBName);
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As OuterTab with (nolock)");
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As OuterTab with (nolock)");
                else
                    oStmtBuilder.Append("..Special_Dates_Trader As OuterTab with (nolock)");


                oStmtBuilder.Append(" WHERE ");


                oStmtBuilder.Append("Holiday_Pair IN (");
                oStmtBuilder.Append("@CcyPair" + ", Left(" + "@CcyPair" + ",3) + ' - %%%', '%%% - ' + " + "Right(" + "@CcyPair" + ",3), '%%% - %%%') AND");

                oStmtBuilder.Append("  CONVERT(SMALLDATETIME, Holiday_Date) > CONVERT(SMALLDATETIME, GetDate()) AND");


                oStmtBuilder.Append("  UPPER(Active_YN)='Y' AND");

                oStmtBuilder.Append("  CONVERT(int, DateDiff(d, GetDate(), Holiday_Date)) <= " + "@inttostr" + "  AND Selection_Priority = (" + "  SELECT MAX(Selection_Priority) FROM ");

                oStmtBuilder.Append(PELRORIO_DBN.Instance().DefinitionDBName);
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As InnerTab with (nolock)");
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                    oStmtBuilder.Append("..Special_Dates_Sales As InnerTab with (nolock)");
                else
                    oStmtBuilder.Append("..Special_Dates_Trader As InnerTab with (nolock)");




                oStmtBuilder.Append(" WHERE Holiday_Pair IN (");
                oStmtBuilder.Append("@CcyPair" + ", Left(" + "@CcyPair" + ",3) + ' - %%%', '%%% - ' + " + "Right(" + "@CcyPair" + ",3), '%%% - %%%') AND");



                oStmtBuilder.Append("  OuterTab.Holiday_Date = InnerTab.Holiday_Date AND Active_YN='Y')" + "  order by Expiary_Days");


                parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                parameters[1] = new SqlParameter("@inttostr", strSHDays);


                int SpecialHolidayCount = 0, DecayCount1 = 0;
                oTable = oDBAccess.GetDataTable(oStmtBuilder.ToString(), parameters);
                // A null or empty table is logged only when Debug_ini is set, SHd is left
                // untouched, and execution continues to a successful return.
                if ((oTable == null) || (oTable.Rows.Count == 0))
                {
                    if (Debug_ini)
                        this.oLogger.LogInformationMessage("Failed to execute  PELRORIO_HOLIDAYS_SPECIAL_DAYS_V1 query");
                }
                else if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    for (; SpecialHolidayCount < oTable.Rows.Count; SpecialHolidayCount++)
                    {
                        SHd[SpecialHolidayCount] = new DBStructForSpecialDays();

                        SHd[SpecialHolidayCount].SD_ExpiryDate = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Expiary_Date"]);
                        SHd[SpecialHolidayCount].SD_DailyVol = Convert.ToDouble(oTable.Rows[SpecialHolidayCount]["Daily_Volatility"]);
                        SHd[SpecialHolidayCount].SD_DecayDays = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Decay_Days"]);
                        SHd[SpecialHolidayCount].SD_HolidayType = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Holiday_Type"]);
                        SHd[SpecialHolidayCount].SD_ExpiryDays = Convert.ToInt32(oTable.Rows[SpecialHolidayCount]["Expiary_Days"]);
                        // SD_VolDef comes from Misc2 and SD_Daily_Period from Misc3, which becomes
                        // an empty string when NULL because Convert.ToString gives "" for DBNull.
                        SHd[SpecialHolidayCount].SD_VolDef = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Misc2"]);
                        SHd[SpecialHolidayCount].SD_Daily_Period = Convert.ToString(oTable.Rows[SpecialHolidayCount]["Misc3"]);
                        if (columnFlag == 1)
                        {
                            // Absolute definitions (ABS, ABSOLUTE or A, in any case) keep the
                            // stored weightage; any other definition treats it as a percentage, so
                            // 25 becomes 0.25.
                            if (Convert.ToString(oTable.Rows[SpecialHolidayCount]["Misc2"]).ToUpper() == "ABS" || Convert.ToString(oTable.Rows[SpecialHolidayCount]["Misc2"]).ToUpper() == "ABSOLUTE" || Convert.ToString(oTable.Rows[SpecialHolidayCount]["Misc2"]).ToUpper() == "A")
                                SHd[SpecialHolidayCount].SD_VolWeightage = Convert.ToDouble(oTable.Rows[SpecialHolidayCount]["Weightage"]);
                            else
                                SHd[SpecialHolidayCount].SD_VolWeightage = Convert.ToDouble(oTable.Rows[SpecialHolidayCount]["Weightage"]) / 100;
                        }
                        else
                        {
                            // Without the column every entry gets weightage 0.
                            SHd[SpecialHolidayCount].SD_VolWeightage = 0;
                        }
                        //Below Code to check decay on other holiday type
                        if (String.Compare(SHd[SpecialHolidayCount].SD_HolidayType, "OTHER", true) == 0 && Convert.ToInt32(SHd[SpecialHolidayCount].SD_DecayDays) > 1)
                            DecayCount1++;
                    }
                }

                if (isSavedConnectionUsed)
                    oDBAccess = null;

                recSHCount = SpecialHolidayCount;
                // The decay count is reported only for CUBICSPLINEWSDDECAY, compared ignoring
                // case; any other method, null included, gets 0.
                if (String.Compare(interpolationMethod, "CUBICSPLINEWSDDECAY", true) == 0)
                    DecayCount = DecayCount1;
                else
                    DecayCount = 0;


                return retStatus;
            }
            catch (System.Exception Ex)
            {
                // The full exception text is logged, or an empty string if the exception is null.
                oLogger.LogErrorMessage(Ex?.ToString() ?? "");
                return ProcessStatus.PS_UNSUCCESSFUL;
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                oStmtBuilder = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Looks the pair up in CROSSDEF and returns it in stored order through goodOrderPair,
        /// retrying once with the two codes swapped when the pair is not listed. Returns false
        /// after both lookups fail, leaving goodOrderPair as passed. Exceptions, including a pair
        /// with no hyphen, are wrapped in PelroRioServiceException.
        /// </summary>
        public Boolean makeGoodOrderPair(string ccyPair, ref string goodOrderPair, Boolean Recursive = false)
        {
            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            StringBuilder oStmtBuilder;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            Boolean retVal;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oTable = new DataTable();
                oStmtBuilder = new StringBuilder();
                // When ASSETORDER is 'REVERSE' the codes are swapped, so "USD - EUR" comes back as
                // "EUR - USD"; any other ASSETORDER returns the pair as given. Only the first row
                // is used.
                oStmtBuilder.Append("SELECT CASE ASSETORDER WHEN 'REVERSE' THEN RIGHT(" + "@CcyPair" + ",3)  + ' - ' +  LEFT(" + "@CcyPair " + ",3)"
                + " ELSE " + "@CcyPair" + " END AS CurrencyPair FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + " with (nolock)"
                                                                  + "  WHERE CODE  = " + "@CcyPair");

                parameters[0] = new SqlParameter("@CcyPair", ccyPair);
                oTable = oDBAccess.GetDataTable(oStmtBuilder.ToString(), parameters);
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    goodOrderPair = Convert.ToString(oTable.Rows[0]["CurrencyPair"]);
                    retVal = true;
                }
                else if (Recursive)
                {
                    this.oLogger.LogInformationMessage("No data in CrossDef Table for Currency Pair Bid Ask calculation methods" + ccyPair);
                    retVal = false;
                }
                else
                {
                    // Splitting on '-' and trimming gives the two codes, so "USD - EUR" is retried
                    // as "EUR - USD". A pair with no hyphen makes index 1 fail.
                    String s = ccyPair.Split('-')[0].Trim();
                    String b = ccyPair.Split('-')[1].Trim();
                    retVal = makeGoodOrderPair(b + " - " + s, ref goodOrderPair, true);
                }
                return retVal;
            }
            catch (System.Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                oStmtBuilder = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Reads stored maturities and their soft labels for ccyPair in ascending maturity order,
        /// then hands them with the caller's softMaturities to FetchHardMaturities, which fills
        /// hardMaturities. Returns -1 when that helper does and 1 otherwise; query failures are
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public double GetHardMaturities(string[] softMaturities, int arraySize, ref double[] hardMaturities, string ccyPair, string TSDFlag)
        {
            int i = 0;
            string sGetVolatilitySurfaceTableName = GetVolatilitySurfaceTableName(TSDFlag);
            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            StringBuilder sbStmt;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                oTable = new DataTable();
                sbStmt = null;
                sbStmt = new StringBuilder();
                sbStmt.Append(" select Maturity,SoftMaturity from " + PELRORIO_DBN.Instance().RatesDBName + "..");
                sbStmt.Append(sGetVolatilitySurfaceTableName);
                sbStmt.Append(" With (nolock)");
                sbStmt.Append(" WHERE Pair = " + "@CcyPair" + " order by Maturity asc");
                parameters[0] = new SqlParameter("@CcyPair", ccyPair);
                // Fixed buffers of 1000 entries; sArr becomes the row count so the helper sees
                // only filled slots, and more than 1000 rows throws an index error that is
                // wrapped. When no rows come back sArr stays 1000.
                int sArr = 1000;
                string[] SoftMaturity = new string[sArr];
                double[] Maturities = new double[sArr];
                oTable = oDBAccess.GetDataTable(sbStmt.ToString(), parameters);
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    for (i = 0; i < oTable.Rows.Count; i++)
                    {
                        Maturities[i] = Convert.ToDouble(oTable.Rows[i]["Maturity"]);
                        SoftMaturity[i] = Convert.ToString(oTable.Rows[i]["SoftMaturity"]);
                    }

                    sArr = i;

                }
                else if (Debug_ini)
                {
                    this.oLogger.LogInformationMessage("Failed at GetHardMaturities Query");
                }
                double returnValue;
                if ((returnValue = FetchHardMaturities(SoftMaturity, Maturities, sArr, softMaturities, ref hardMaturities, arraySize)) == -1)
                    return returnValue;

                sbStmt = null;
                Maturities = null;
                return 1;
            }
            catch (System.Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                sbStmt = null;

            }
        }

        /// <summary>
        /// Computes a day window around a tenor: maxDays runs from today minus tolerance to today
        /// plus the tenor, and minDays from today plus tolerance to the same date. Always returns
        /// 1, and minDays and maxDays keep their passed values when no row comes back.
        /// </summary>
        public double GetMinMaxDays(ref double minDays, ref double maxDays, string tenorInTermsOf, double tenor, double tolerance)
        {
            double returnValue = 0;
            string sBarriersLower = "";
            string sBarriersUpper = "";
            string sTenor = "";
            string sDatePart = "";

            // The tolerance is negated for the lower bound, and all three numbers are formatted
            // with two decimals, e.g. tolerance 2 gives "-2.00" and "2.00".
            sDatePart = ConvertTenorInTermsOfToSQLDatePartFormat(tenorInTermsOf); sBarriersLower = string.Format("{0:f}", tolerance * -1); sBarriersUpper = string.Format("{0:f}", tolerance);
            sTenor = string.Format("{0:f}", tenor);

            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            StringBuilder sbStmt;
            IDbDataParameter[] parameters = new IDbDataParameter[6];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oTable = new DataTable();
                sbStmt = new StringBuilder();
                // Example with a month date part, tenor 1, tolerance 2 and a 30-day month ahead:
                // maxDays = 30 + 2 = 32 and minDays = 30 - 2 = 28. The date part is concatenated
                // because DATEADD takes it as a keyword, not a value.
                sbStmt.Append("select cast(DATEDIFF(day, dateadd(day," + "@lower" + ",getdate()),");
                sbStmt.Append("dateadd(" + sDatePart + "," + "@tenorStr" + ",getdate())) as float) as maxDays");
                sbStmt.Append(",cast(DATEDIFF(day, dateadd(day," + "@upper" + ",getdate()),");
                sbStmt.Append("dateadd(" + sDatePart + "," + "@tenorStr" + ",getdate())) as float) as minDays");

                parameters[0] = new SqlParameter("@lower", sBarriersLower);
                parameters[1] = new SqlParameter("@datePart", sDatePart);
                parameters[2] = new SqlParameter("@tenorStr", sTenor);
                parameters[3] = new SqlParameter("@upper", sBarriersUpper);
                oTable = oDBAccess.GetDataTable(sbStmt.ToString(), parameters);
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    minDays = Convert.ToDouble(oTable.Rows[0]["minDays"]);
                    maxDays = Convert.ToDouble(oTable.Rows[0]["maxDays"]);
                }
                else if (Debug_ini)
                {
                    this.oLogger.LogInformationMessage("Failed at GetHardMaturities Query");
                }
                sBarriersLower = null;
                sBarriersUpper = null;
                sTenor = null;
                sbStmt = null;
                returnValue = 1;
                return returnValue;
            }
            catch (System.Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                sbStmt = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Returns, through maturityDays, the days from now to the date reached by adding the
        /// tenor, moved forward to Monday when it lands on a weekend. Always returns 1;
        /// maturityDays keeps its passed value when no row comes back, and failures are wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public double GetDefaultMaturityDays(ref double maturityDays, double tenor, string tenorInTermsOf)
        {
            string sDatePart = "";
            string sTenor = "";
            sDatePart = ConvertTenorInTermsOfToSQLDatePartFormat(tenorInTermsOf); sTenor = string.Format("{0:f}", tenor);

            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            StringBuilder sbStmt;
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oTable = new DataTable();
                sbStmt = new StringBuilder();
                // Start:Changed to Include Sat/Sun Handling in maturity dates
                // Query Starts with date addition which could be either Sat or Sun.If Sat makes it Monday or if Sun makes it Monday
                sbStmt.Append("DECLARE @DateAfterAddition AS DATE\n");
                // @DateAfterAddition is a DATE, so the time of day is dropped and the DATEDIFF
                // below counts day boundaries from now to that date.
                sbStmt.Append("SET @DateAfterAddition = dateadd(" + sDatePart + "," + "@tenorStr" + ",getdate())");

                // now if the addition falls on Sunday then make it Monday

                sbStmt.Append("IF DATENAME(dw, @DateAfterAddition) = 'Sunday'\n");
                // DATENAME returns names in the session language, so these English literals match
                // only under an English setting.
                sbStmt.Append("\tSET @DateAfterAddition = dateadd(day, 1, @DateAfterAddition)\n");

                // if it falls on Saturday then make it Monday
                sbStmt.Append("ELSE IF DATENAME(dw, @DateAfterAddition) = 'Saturday'\n");
                // A tenor landing on Saturday moves two days to Monday, adding 2 to maturityDays;
                // Sunday adds 1.
                sbStmt.Append("\tSET @DateAfterAddition = dateadd(day, 2, @DateAfterAddition)\n");
                // End:Changed to Include Sat/Sun Handling in maturity dates
                sbStmt.Append("SELECT cast(DATEDIFF(day, getdate(), @DateAfterAddition) AS FLOAT) AS maturityDays");
                parameters[0] = new SqlParameter("@datePart", sDatePart);
                parameters[1] = new SqlParameter("@tenorStr", sTenor);
                oTable = oDBAccess.GetDataTable(sbStmt.ToString(), parameters);
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    maturityDays = Convert.ToDouble(oTable.Rows[0]["maturityDays"]);
                }
                else if (Debug_ini)
                {
                    this.oLogger.LogInformationMessage("Failed at GetDefaultMaturityDays Query");
                }
                sTenor = null;
                sbStmt = null;
                return 1;
            }
            catch (System.Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                sbStmt = null;
                parameters = null;
            }
        }

        // STP-17525 - To check for pair is reverse ccy order or not -START
        public ProcessStatus PELRORIO_CHECK_FOR_REVERSE_PAIR(ref string CcyPair, string LogFile)
        {
            // Rewrites CcyPair in place to its CROSSDEF order using the same CASE as
            // makeGoodOrderPair, without the swapped retry. A missing row yields PS_UNSUCCESSFUL
            // only when Debug_ini is set and otherwise leaves the pair unchanged with success.
            // Exceptions are logged and returned as PS_UNSUCCESSFUL instead of being thrown.
            IFINIQDBAccess oDBAccess;
            DataTable oTable;
            StringBuilder oStmtBuilder;
            ProcessStatus retStatus = ProcessStatus.PS_SUCCESSFUL;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oTable = new DataTable();
                oStmtBuilder = null;
                oStmtBuilder = new StringBuilder();

                // LOGIC: SELECT CASE ASSETORDER WHEN 'REVERSE' THEN RIGHT(CCYAPIR, 3) + ' - ' + LEFT(CCYPAIR, 3)
                //		ELSE CCYPAIR END AS CurrencyPair FROM Databasename..CROSSDEF WHERE CODE=CCYPAIR
                oStmtBuilder.Append("SELECT CASE ASSETORDER WHEN 'REVERSE' THEN RIGHT(" + "@CcyPair" + ",3) + ' - ' + LEFT(" + "@CcyPair" + ",3)"
                    + " ELSE " + "@CcyPair" + " END AS CurrencyPair FROM "
                    + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + " with (nolock) WHERE CODE = " + "@CcyPair" + "");

                parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                oTable = oDBAccess.GetDataTable(oStmtBuilder.ToString(), parameters);
                if ((oTable != null) && oTable.Rows.Count > 0)
                {
                    // Only the first matching row sets the pair; e.g. a 'REVERSE' entry for "USD -
                    // EUR" turns it into "EUR - USD".
                    CcyPair = Convert.ToString(oTable.Rows[0]["CurrencyPair"]);
                }
                else if (Debug_ini)
                {
                    oLogger.LogInformationMessage("Failed at CHECK_FOR_REVERSE_PAIR Query");
                    retStatus = ProcessStatus.PS_UNSUCCESSFUL;
                }
            }
            catch (System.Exception Ex)
            {
                oLogger.LogInformationMessage(Ex.GetBaseException().Message);
                retStatus = ProcessStatus.PS_UNSUCCESSFUL;
            }
            finally
            {
                oDBAccess = null;
                oTable = null;
                oStmtBuilder = null;
                parameters = null;
            }
            return retStatus;
        }
        // STP-17525 - To check for pair is reverse ccy order or not -END
    }
}

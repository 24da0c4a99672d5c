/*
 * Records the control figures for a batch run in the common database. There is one daily summary
 * row per active flag, creator, report type and frequency, plus detail rows for failed records and
 * per-field breakdown rows. The failed and breakdown writers find their header by looking up the
 * summary row that has active flag 'Y', today's server date, and the creator, report type and
 * frequency they are given. The summary for that day must therefore be written first. Two helpers
 * read template field values for a note and set a flag on a note. Each method builds its SQL in
 * the class's shared SQLData field, runs it through an accessor for DBN.UCP, and rethrows any
 * failure.
 */
using System;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using System.Linq;

namespace PelroRio.Services.UCPCTLREST
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Adds one day's batch counts to the control summary row keyed by active flag, creator,
        /// report type and frequency. The first call for a reporting date inserts the row and later
        /// calls for that date add to it, so repeated batches accumulate instead of creating duplicate
        /// rows.
        /// </summary>
        public bool DB_Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO)
        {
            // There are ten slots because p[0] to p[9] are each filled below, one per named
            // parameter in the SQL.
            System.Data.IDbDataParameter[] p = new IDbDataParameter[10];
            IFINIQDBAccess DBAccessor = null;

            try
            {
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCP);
                // SQLData is a field of the partial class, not a local, so each call replaces
                // whatever text an earlier call left in it.
                SQLData = new StringBuilder();
                // The existence test and the UPDATE's WHERE clause use the same five predicates,
                // so the row whose absence triggers the INSERT is the same row the ELSE branch
                // adds to.
                SQLData.AppendLine("  IF NOT EXISTS ( ");
                SQLData.AppendLine("  SELECT TOP 1 UMCS_ID ");
                SQLData.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary WITH(NOLOCK)  ");
                SQLData.AppendLine("  WHERE  ");
                SQLData.AppendLine("  UMCS_Active_YN = @UMCS_Active_YN ");
                // The match uses the @UMCS_Reporting_Date parameter, the same value written on
                // insert, so later calls for that reporting date land on the inserted row.
                SQLData.AppendLine("  AND convert(date, UMCS_Reporting_Date ,106) = convert(date, @UMCS_Reporting_Date ,106)  ");
                SQLData.AppendLine("  AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine("  AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine("  AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");
                SQLData.AppendLine("  ) ");
                SQLData.AppendLine("  BEGIN ");
                SQLData.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary ( ");
                SQLData.AppendLine("  UMCS_Report_Type ");
                SQLData.AppendLine(" ,UMCS_Reporting_Date ");
                SQLData.AppendLine(" ,UMCS_Reporting_Frequency ");
                SQLData.AppendLine(" ,UMCS_Total_Records ");
                SQLData.AppendLine(" ,UMCS_Processed_Records ");
                SQLData.AppendLine(" ,UMCS_Failed_Records ");
                SQLData.AppendLine(" ,UMCS_Successful_Records ");
                SQLData.AppendLine(" ,UMCS_Ineligible_Records ");
                SQLData.AppendLine(" ,UMCS_Active_YN ");
                SQLData.AppendLine(" ,UMCS_Created_At ");
                SQLData.AppendLine(" ,UMCS_Created_by ");
                SQLData.AppendLine(" ) ");
                SQLData.AppendLine(" VALUES ( ");
                SQLData.AppendLine("  @UMCS_Report_Type ");
                SQLData.AppendLine(" ,@UMCS_Reporting_Date ");
                SQLData.AppendLine(" ,@UMCS_Reporting_Frequency ");
                SQLData.AppendLine(" ,@UMCS_Total_Records ");
                SQLData.AppendLine(" ,@UMCS_Processed_Records ");
                SQLData.AppendLine(" ,@UMCS_Failed_Records ");
                SQLData.AppendLine(" ,@UMCS_Successful_Records ");
                SQLData.AppendLine(" ,@UMCS_Ineligible_Records ");
                SQLData.AppendLine(" ,@UMCS_Active_YN ");
                // The creation time comes from the database server's clock, not from the DTO.
                SQLData.AppendLine(" ,GETDATE() ");
                SQLData.AppendLine(" ,@UMCS_Created_by ");
                SQLData.AppendLine(" ) ");
                SQLData.AppendLine(" END ");
                SQLData.AppendLine(" ELSE ");
                SQLData.AppendLine(" BEGIN ");

                // The increments below are written into the SQL text as literal numbers rather
                // than bound parameters, so the final statement differs with each call's counts.
                SQLData.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary  ");
                SQLData.AppendLine("  SET ");
                // The total is always added, even when it is zero or negative. Example: a stored
                // total of 100 and a call carrying 20 leaves 120.
                SQLData.AppendLine("  UMCS_Total_Records = UMCS_Total_Records + " + UMCSDTO.UMCS_Total_Records.ToString());
                // Each of the four outcome counters is only added when it is above zero, so a zero
                // or negative count leaves that column unchanged. Example: a stored processed
                // count of 80, a call with processed 0 and failed 5 leaves processed at 80 and
                // raises failed by 5.
                if (UMCSDTO.UMCS_Processed_Records > 0)
                {
                    SQLData.AppendLine(" ,UMCS_Processed_Records = UMCS_Processed_Records + " + UMCSDTO.UMCS_Processed_Records.ToString());
                }
                if (UMCSDTO.UMCS_Failed_Records > 0)
                {
                    SQLData.AppendLine(" ,UMCS_Failed_Records = UMCS_Failed_Records + " + UMCSDTO.UMCS_Failed_Records.ToString());
                }
                if (UMCSDTO.UMCS_Successful_Records > 0)
                {
                    SQLData.AppendLine(" ,UMCS_Successful_Records = UMCS_Successful_Records + " + UMCSDTO.UMCS_Successful_Records.ToString());
                }
                if (UMCSDTO.UMCS_Ineligible_Records > 0)
                {
                    SQLData.AppendLine(" ,UMCS_Ineligible_Records = UMCS_Ineligible_Records + " + UMCSDTO.UMCS_Ineligible_Records.ToString());
                }
                SQLData.AppendLine(" WHERE 	 ");
                SQLData.AppendLine(" UMCS_Active_YN = @UMCS_Active_YN ");
                SQLData.AppendLine(" AND convert(date, UMCS_Reporting_Date ,106) = convert(date, @UMCS_Reporting_Date ,106)  ");
                SQLData.AppendLine(" AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine(" AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine(" AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");
                SQLData.AppendLine(" END ");
                // The key parameters are used by both branches; the five count parameters are only
                // read by the INSERT branch.
                p[0] = DBAccessor.GetINParameter("@UMCS_Report_Type", UMCSDTO.UMCS_Report_Type, DbType.String);
                // The reporting date is bound as a date parameter. The SQL compares only its
                // calendar day with the stored value, because both sides are converted to date.
                p[1] = DBAccessor.GetDateParameter("@UMCS_Reporting_Date", UMCSDTO.UMCS_Reporting_Date);
                p[2] = DBAccessor.GetINParameter("@UMCS_Reporting_Frequency", UMCSDTO.UMCS_Reporting_Frequency, DbType.String);
                p[3] = DBAccessor.GetINParameter("@UMCS_Total_Records", UMCSDTO.UMCS_Total_Records.ToString(), DbType.Int64);
                p[4] = DBAccessor.GetINParameter("@UMCS_Processed_Records", UMCSDTO.UMCS_Processed_Records.ToString(), DbType.Int64);
                p[5] = DBAccessor.GetINParameter("@UMCS_Failed_Records", UMCSDTO.UMCS_Failed_Records.ToString(), DbType.Int64);
                p[6] = DBAccessor.GetINParameter("@UMCS_Successful_Records", UMCSDTO.UMCS_Successful_Records.ToString(), DbType.Int64);
                p[7] = DBAccessor.GetINParameter("@UMCS_Ineligible_Records", UMCSDTO.UMCS_Ineligible_Records.ToString(), DbType.Int64);
                // The failed and breakdown writers only look for summary rows with 'Y', so a row
                // stored here with any other flag cannot act as their header.
                p[8] = DBAccessor.GetINParameter("@UMCS_Active_YN", UMCSDTO.UMCS_Active_YN.ToString(), DbType.String);
                p[9] = DBAccessor.GetINParameter("@UMCS_Created_by", UMCSDTO.UMCS_Created_by, DbType.String);


                // The method returns the accessor's result for the whole IF/ELSE batch, which runs
                // as a single statement.
                return DBAccessor.ExecuteSQL(SQLData.ToString(), p);
            }
            catch (Exception ex)
            {
                // Exceptions are passed straight back to the caller; nothing is logged or rolled
                // back here.
                throw ex;
            }

        }
        /// <summary>
        /// Inserts one failed-record detail row, with six keys and five extra values, under today's
        /// active summary row. That summary row is found using the creator, report type and
        /// frequency passed as separate arguments, not taken from the DTO. A new row is inserted on
        /// every call, so calling twice with the same keys stores two rows.
        /// </summary>
        public bool DB_Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            // There are seventeen slots because p[0] to p[16] are all filled below.
            System.Data.IDbDataParameter[] p = new IDbDataParameter[17];
            IFINIQDBAccess DBAccessor = null;
            try
            {
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCP);


                SQLData = new StringBuilder();
                SQLData.AppendLine(" INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_Failed_Summary ( ");
                SQLData.AppendLine("  UMFC_Header_ID ");
                SQLData.AppendLine(" ,UMFC_Key1 ");
                SQLData.AppendLine(" ,UMFC_Key2 ");
                SQLData.AppendLine(" ,UMFC_Key3 ");
                SQLData.AppendLine(" ,UMFC_Key4 ");
                SQLData.AppendLine(" ,UMFC_Key5 ");
                SQLData.AppendLine(" ,UMFC_Key6 ");
                SQLData.AppendLine(" ,UMFC_Active_YN ");
                SQLData.AppendLine(" ,UMFC_Created_At ");
                SQLData.AppendLine(" ,UMFC_Created_by ");
                SQLData.AppendLine(" ,UMFC_Misc1");
                SQLData.AppendLine(" ,UMFC_Misc2 ");
                SQLData.AppendLine(" ,UMFC_Misc3 ");
                SQLData.AppendLine(" ,UMFC_Misc4 ");
                SQLData.AppendLine(" ,UMFC_Misc5 ");
                SQLData.AppendLine(" ) ");
                SQLData.AppendLine(" VALUES ( ");
                // The header ID column gets its value from this subquery. If no summary row
                // matches, the subquery yields NULL for that column.
                SQLData.AppendLine("  ( ");
                SQLData.AppendLine("  SELECT TOP 1 UMCS_ID ");
                SQLData.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary WITH(NOLOCK)  ");
                SQLData.AppendLine("  WHERE  ");
                SQLData.AppendLine("  UMCS_Active_YN = 'Y' ");
                // The match uses today's server date, not any reporting date. A summary written by
                // DB_Insert_MGR_control_Summary with a different reporting date, or with a flag
                // other than 'Y', is not found.
                SQLData.AppendLine("  AND convert(date, UMCS_Reporting_Date ,106) = convert(date, Getdate() ,106)  ");
                SQLData.AppendLine("  AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine("  AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine("  AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");
                SQLData.AppendLine("  ) ");
                SQLData.AppendLine(" ,@UMFC_Key1 ");
                SQLData.AppendLine(" ,@UMFC_Key2 ");
                SQLData.AppendLine(" ,@UMFC_Key3 ");
                SQLData.AppendLine(" ,@UMFC_Key4 ");
                SQLData.AppendLine(" ,@UMFC_Key5 ");
                SQLData.AppendLine(" ,@UMFC_Key6 ");
                SQLData.AppendLine(" ,@UMFC_Active_YN ");
                SQLData.AppendLine(" ,GETDATE() ");
                SQLData.AppendLine(" ,@UMFC_Created_by ");
                SQLData.AppendLine(" ,@UMFC_Misc1");
                SQLData.AppendLine(" ,@UMFC_Misc2 ");
                SQLData.AppendLine(" ,@UMFC_Misc3 ");
                SQLData.AppendLine(" ,@UMFC_Misc4 ");
                SQLData.AppendLine(" ,@UMFC_Misc5 ");
                SQLData.AppendLine(" ) ");

                p[0] = DBAccessor.GetINParameter("@UMFC_Header_ID", UMFCDTO.UMFC_Header_ID.ToString(), DbType.Int64);
                p[1] = DBAccessor.GetINParameter("@UMFC_Key1", UMFCDTO.UMFC_Key1, DbType.String);
                p[2] = DBAccessor.GetINParameter("@UMFC_Key2", UMFCDTO.UMFC_Key2, DbType.String);
                p[3] = DBAccessor.GetINParameter("@UMFC_Key3", UMFCDTO.UMFC_Key3, DbType.String);
                p[4] = DBAccessor.GetINParameter("@UMFC_Key4", UMFCDTO.UMFC_Key4, DbType.String);
                p[5] = DBAccessor.GetINParameter("@UMFC_Key5", UMFCDTO.UMFC_Key5, DbType.String);
                p[6] = DBAccessor.GetINParameter("@UMFC_Active_YN", UMFCDTO.UMFC_Active_YN.ToString(), DbType.String);
                p[7] = DBAccessor.GetINParameter("@UMFC_Created_by", UMFCDTO.UMFC_Created_by, DbType.String);
                // Key6 and the five Misc values are sent as an empty string when they are null,
                // empty or whitespace only. Key1 to Key5 are passed through as given.
                if (!string.IsNullOrEmpty(UMFCDTO.UMFC_Key6) && !string.IsNullOrWhiteSpace(UMFCDTO.UMFC_Key6))
                {
                    p[8] = DBAccessor.GetINParameter("@UMFC_Key6", UMFCDTO.UMFC_Key6, DbType.String);
                }
                else
                {
                    p[8] = DBAccessor.GetINParameter("@UMFC_Key6", "", DbType.String);
                }
                if (!string.IsNullOrEmpty(UMFCDTO.UMFC_Misc1) && !string.IsNullOrWhiteSpace(UMFCDTO.UMFC_Misc1))
                {
                    p[9] = DBAccessor.GetINParameter("@UMFC_Misc1", UMFCDTO.UMFC_Misc1, DbType.String);
                }
                else
                {
                    p[9] = DBAccessor.GetINParameter("@UMFC_Misc1", "", DbType.String);
                }
                if (!string.IsNullOrEmpty(UMFCDTO.UMFC_Misc2) && !string.IsNullOrWhiteSpace(UMFCDTO.UMFC_Misc2))
                {
                    p[10] = DBAccessor.GetINParameter("@UMFC_Misc2", UMFCDTO.UMFC_Misc2, DbType.String);
                }
                else
                {
                    p[10] = DBAccessor.GetINParameter("@UMFC_Misc2", "", DbType.String);
                }
                if (!string.IsNullOrEmpty(UMFCDTO.UMFC_Misc3) && !string.IsNullOrWhiteSpace(UMFCDTO.UMFC_Misc3))
                {
                    p[11] = DBAccessor.GetINParameter("@UMFC_Misc3", UMFCDTO.UMFC_Misc3, DbType.String);
                }
                else
                {
                    p[11] = DBAccessor.GetINParameter("@UMFC_Misc3", "", DbType.String);
                }
                if (!string.IsNullOrEmpty(UMFCDTO.UMFC_Misc4) && !string.IsNullOrWhiteSpace(UMFCDTO.UMFC_Misc4))
                {
                    p[12] = DBAccessor.GetINParameter("@UMFC_Misc4", UMFCDTO.UMFC_Misc4, DbType.String);
                }
                else
                {
                    p[12] = DBAccessor.GetINParameter("@UMFC_Misc4", "", DbType.String);
                }if (!string.IsNullOrEmpty(UMFCDTO.UMFC_Misc5) && !string.IsNullOrWhiteSpace(UMFCDTO.UMFC_Misc5))
                {
                    p[13] = DBAccessor.GetINParameter("@UMFC_Misc5", UMFCDTO.UMFC_Misc5, DbType.String);
                }
                else
                {
                    p[13] = DBAccessor.GetINParameter("@UMFC_Misc5", "", DbType.String);
                }
                // A null creator, report type or frequency becomes an empty string. The subquery
                // then only matches summary rows that store empty strings in those columns.
                p[14] = DBAccessor.GetINParameter("@UMCS_Created_by", UMCS_Created_by ?? "", DbType.String);
                p[15] = DBAccessor.GetINParameter("@UMCS_Report_Type", UMCS_Report_Type ?? "", DbType.String);
                p[16] = DBAccessor.GetINParameter("@UMCS_Reporting_Frequency", UMCS_Reporting_Frequency ?? "", DbType.String);

                // The method returns the accessor's result for the single INSERT statement.
                return DBAccessor.ExecuteSQL(SQLData.ToString(), p);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds one field's values to that field's breakdown row under today's active summary row.
        /// It inserts the breakdown row on the first call of the day for that header, field type
        /// and creator, and adds to it on later calls. The header is found from the creator, report
        /// type and frequency arguments, as in the failed-record insert.
        /// </summary>
        public bool DB_Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            System.Data.IDbDataParameter[] p = new IDbDataParameter[13];
            IFINIQDBAccess DBAccessor = null;
            try
            {
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCP);


                SQLData = new StringBuilder();

                // @UMCS_ID holds the summary row's ID so that both the existence test and both
                // branches use the same header.
                SQLData.AppendLine(" DECLARE @UMCS_ID BIGINT ");
                // If no summary row matches, @UMCS_ID stays NULL. If several rows match, T-SQL
                // assigns the value from one of them.
                SQLData.AppendLine(" SELECT @UMCS_ID = UMCS_ID ");
                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_control_Summary WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE UMCS_Active_YN = 'Y' ");
                SQLData.AppendLine(" 	AND convert(DATE, UMCS_Reporting_Date, 106) = convert(DATE, Getdate(), 106) ");
                SQLData.AppendLine(" 	AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine(" 	AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine(" 	AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");

                // When @UMCS_ID is NULL, the equality test below matches no row, so the call takes
                // the INSERT branch and stores a row with a NULL header.
                SQLData.AppendLine(" IF NOT EXISTS ( ");
                SQLData.AppendLine(" 		SELECT UMCSB_Header_ID ");
                SQLData.AppendLine(" 		FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_Breakdown  WITH (NOLOCK) ");
                SQLData.AppendLine(" 	    WHERE UMCSB_Header_ID = @UMCS_ID ");
                SQLData.AppendLine(" 		AND UMCSB_Field_Type = @UMCSB_Field_Type ");
                SQLData.AppendLine(" 		AND UMCSB_Active_YN = 'Y' ");
                // Matching on the creation day, not a reporting date, means a new breakdown row is
                // started each server day, even under an unchanged header.
                SQLData.AppendLine(" 		AND convert(DATE, UMCSB_Created_At, 106) = convert(DATE, Getdate(), 106) ");
                SQLData.AppendLine(" 		AND UMCSB_Created_by = @UMCSB_Created_by ");
                SQLData.AppendLine(" 		) ");
                SQLData.AppendLine(" BEGIN ");
                SQLData.AppendLine(" 	INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_Breakdown ( ");
                SQLData.AppendLine(" 		UMCSB_Header_ID ");
                SQLData.AppendLine(" 		,UMCSB_Field_Type ");
                SQLData.AppendLine(" 		,UMCSB_Total_Value ");
                SQLData.AppendLine(" 		,UMCSB_Processed_Value ");
                SQLData.AppendLine(" 		,UMCSB_Failed_Value ");
                SQLData.AppendLine(" 		,UMCSB_Successful_Value ");
                SQLData.AppendLine(" 		,UMCSB_Ineligible_Value ");
                SQLData.AppendLine(" 		,UMCSB_Active_YN ");
                SQLData.AppendLine(" 		,UMCSB_Created_At ");
                SQLData.AppendLine(" 		,UMCSB_Created_by ");
                SQLData.AppendLine(" 		) ");
                SQLData.AppendLine(" 	VALUES ( ");
                // The header comes from the looked-up @UMCS_ID variable, not from the DTO's header
                // ID.
                SQLData.AppendLine(" 		  @UMCS_ID ");
                SQLData.AppendLine("         ,@UMCSB_Field_Type ");
                SQLData.AppendLine("         ,@UMCSB_Total_Value ");
                SQLData.AppendLine("         ,@UMCSB_Processed_Value ");
                SQLData.AppendLine("         ,@UMCSB_Failed_Value ");
                SQLData.AppendLine("         ,@UMCSB_Successful_Value ");
                SQLData.AppendLine("         ,@UMCSB_Ineligible_Value ");
                SQLData.AppendLine("         ,@UMCSB_Active_YN ");
                SQLData.AppendLine("         ,Getdate() ");
                SQLData.AppendLine("         ,@UMCSB_Created_by ");
                SQLData.AppendLine(" 		) ");
                SQLData.AppendLine(" END ");
                SQLData.AppendLine(" ELSE ");
                SQLData.AppendLine(" BEGIN ");

                // All five values are added on every update, including zero or negative ones; this
                // differs from the control summary, which skips non-positive counters. Example: a
                // stored total value of 10.5 and a call carrying 2 gives 12.5.
                SQLData.AppendLine(" 	UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_breakdown  WITH (ROWLOCK) ");
                SQLData.AppendLine(" 	SET UMCSB_Total_Value = UMCSB_Total_Value +  " + UMCSBDTO.UMCSB_Total_Value.ToString());
                SQLData.AppendLine(" ,UMCSB_Processed_Value = UMCSB_Processed_Value +  " + UMCSBDTO.UMCSB_Processed_Value.ToString());
                SQLData.AppendLine(" ,UMCSB_Failed_Value = UMCSB_Failed_Value +  " + UMCSBDTO.UMCSB_Failed_Value.ToString());
                SQLData.AppendLine(" ,UMCSB_Successful_Value = UMCSB_Successful_Value +  " + UMCSBDTO.UMCSB_Successful_Value.ToString());
                SQLData.AppendLine(" ,UMCSB_Ineligible_Value = UMCSB_Ineligible_Value +  " + UMCSBDTO.UMCSB_Ineligible_Value.ToString());
                // This WHERE clause repeats the existence test's predicates so the update hits the
                // row that test found.
                SQLData.AppendLine(" 	 WHERE UMCSB_Header_ID = @UMCS_ID ");
                SQLData.AppendLine(" 		AND UMCSB_Field_Type = @UMCSB_Field_Type ");
                SQLData.AppendLine(" 		AND UMCSB_Active_YN = 'Y' ");
                SQLData.AppendLine(" 		AND convert(DATE, UMCSB_Created_At, 106) = convert(DATE, Getdate(), 106) ");
                SQLData.AppendLine(" 		AND UMCSB_Created_by = @UMCSB_Created_by ");

                SQLData.AppendLine(" END ");

                p[0] = DBAccessor.GetINParameter("@UMCSB_Header_ID", UMCSBDTO.UMCSB_Header_ID.ToString(), DbType.Int64);
                p[1] = DBAccessor.GetINParameter("@UMCSB_Field_Type", UMCSBDTO.UMCSB_Field_Type, DbType.String);
                p[2] = DBAccessor.GetINParameter("@UMCSB_Total_Value", UMCSBDTO.UMCSB_Total_Value.ToString(), DbType.Decimal);
                p[3] = DBAccessor.GetINParameter("@UMCSB_Processed_Value", UMCSBDTO.UMCSB_Processed_Value.ToString(), DbType.Decimal);
                p[4] = DBAccessor.GetINParameter("@UMCSB_Failed_Value", UMCSBDTO.UMCSB_Failed_Value.ToString(), DbType.Decimal);
                p[5] = DBAccessor.GetINParameter("@UMCSB_Successful_Value", UMCSBDTO.UMCSB_Successful_Value.ToString(), DbType.Decimal);
                p[6] = DBAccessor.GetINParameter("@UMCSB_Ineligible_Value", UMCSBDTO.UMCSB_Ineligible_Value.ToString(), DbType.Decimal);
                // The DTO's flag is only written on insert. The lookups above require 'Y', so a
                // row stored with another flag is never added to, and the next call inserts again.
                p[7] = DBAccessor.GetINParameter("@UMCSB_Active_YN", UMCSBDTO.UMCSB_Active_YN.ToString(), DbType.String);
                p[8] = DBAccessor.GetDateParameter("@UMCSB_Created_At", UMCSBDTO.UMCSB_Created_At);
                p[9] = DBAccessor.GetINParameter("@UMCSB_Created_by", UMCSBDTO.UMCSB_Created_by, DbType.String);
                // These three arguments are coalesced to empty strings. They select the summary
                // header and are not stored in the breakdown row.
                p[10] = DBAccessor.GetINParameter("@UMCS_Created_by", UMCS_Created_by ?? "", DbType.String);
                p[11] = DBAccessor.GetINParameter("@UMCS_Report_Type", UMCS_Report_Type ?? "", DbType.String);
                p[12] = DBAccessor.GetINParameter("@UMCS_Reporting_Frequency", UMCS_Reporting_Frequency ?? "", DbType.String);


                return DBAccessor.ExecuteSQL(SQLData.ToString(), p);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the Common_Data rows configured for a template, with each row's Field_Value read
        /// from the note. Each row's Misc1 names a column. Those columns are read from Note_Master
        /// when the note's hedging type is PRODUCT, and from Note_Deals when it is DYNAMIC. The
        /// method throws when the template has no rows or when the column query returns nothing.
        /// </summary>
        public Common_Data[] DB_Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID)
        {

            IFINIQDBAccess DBAccessor = null;
            DataTable dt = null;
            Common_Data[] Common_Data_Output = null;
            try
            {
                SQLData = new StringBuilder();

                SQLData.AppendLine(" SELECT Data_Type ");
                SQLData.AppendLine(" ,Data_Value ");
                SQLData.AppendLine(" ,Misc1 ");
                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                SQLData.AppendLine(" LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master " + DB_Com_Methods.WNLC() + " ON Data_Type = TELVODEX_Template_Code ");
                // The WHERE clause tests a column of the joined template table, so only
                // Common_Data rows whose Data_Type equals an existing template code are returned.
                // Single quotes in the code are doubled before it is placed in the literal.
                SQLData.AppendLine(" WHERE TELVODEX_Template_Code = '" + (TELVODEX_Template_Code ?? "").Replace("'", "''") + "' ");

                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCP);
                dt = DBAccessor.GetDataTable(SQLData.ToString());

                // Setting Length to 0 empties the shared builder so the next query starts from
                // blank text.
                SQLData.Length = 0;

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // An empty Field_Value column is added before the conversion, so each
                        // Common_Data row has a Field_Value to fill later.
                        dt.Columns.Add("Field_Value");
                        Common_Data_Output = dt.ToList<Common_Data>().ToArray();
                        string Misc1 = "";
                        // This builds a quoted, comma-separated list of the column names. Example:
                        // Misc1 values A and B give 'A','B', before the trailing comma is removed.
                        foreach (Common_Data CD in Common_Data_Output)
                        {
                            Misc1 += "'" + CD.Misc1 + "',";
                        }
                        // The rows count is known to be above zero here, so the list ends with a
                        // comma and dropping the last character leaves 'A','B'.
                        Misc1 = Misc1.Substring(0, Misc1.Length - 1);
                        string hedgingType;
                        // The note ID is quoted, with any single quotes doubled, and the same
                        // literal is reused by both column queries.
                        string noteMasterIDValue = "'" + (NoteMasterID ?? "").Replace("'", "''") + "'";
                        SQLData.Length = 0;
                        SQLData.AppendLine(" 		SELECT Hedging_Type ");
                        SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" 		WHERE Note_Master_Id = " + noteMasterIDValue);
                        hedgingType = DBAccessor.ExecuteScalar(SQLData.ToString(), "").ToString();
                        SQLData.Length = 0;

                        // The hedging type comparison ignores case because of ToUpper, so Product
                        // and PRODUCT both take this branch.
                        if (!string.IsNullOrEmpty(hedgingType) && hedgingType.ToUpper() == "PRODUCT")
                        {
                            // The SELECT below only runs when every listed name is a column of
                            // Note_Master. Example: three rows but only two matching columns gives
                            // a count of 2, not 3, so nothing is selected and the method throws
                            // below. Two rows with the same Misc1 count once, so they also fail
                            // this check.
                            SQLData.AppendLine(" 	IF ( ");
                            SQLData.AppendLine(" 			( ");
                            SQLData.AppendLine(" 				SELECT count(*) AS [Column_Exist_Count] ");
                            SQLData.AppendLine(" 				FROM SYS.COLUMNS ");
                            SQLData.AppendLine(" 				WHERE NAME IN ( " + Misc1 + " ) ");
                            SQLData.AppendLine(" 					AND OBJECT_ID = OBJECT_ID('[Note_Master]') ");
                            SQLData.AppendLine(" 				) = " + (Common_Data_Output.GetUpperBound(0) + 1) + " ");
                            SQLData.AppendLine(" 			) ");
                            SQLData.AppendLine(" 	BEGIN ");
                            // With the quotes removed, the list becomes the SELECT's column list,
                            // for example A,B.
                            SQLData.AppendLine(" 		SELECT  " + Misc1.Replace("'", "") + "   ");
                            SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + DB_Com_Methods.WNLC());
                            SQLData.AppendLine(" 		WHERE Note_Master_ID = " + noteMasterIDValue);
                            SQLData.AppendLine(" 	END ");
                        }
                        else if (!string.IsNullOrEmpty(hedgingType) && hedgingType.ToUpper() == "DYNAMIC")
                        {
                            // The DYNAMIC branch runs the same all-columns-exist check, but
                            // against Note_Deals.
                            SQLData.AppendLine(" 	IF ( ");
                            SQLData.AppendLine(" 			( ");
                            SQLData.AppendLine(" 				SELECT count(*) AS [Column_Exist_Count] ");
                            SQLData.AppendLine(" 				FROM SYS.COLUMNS ");
                            SQLData.AppendLine(" 				WHERE NAME IN ( " + Misc1 + " ) ");
                            SQLData.AppendLine(" 					AND OBJECT_ID = OBJECT_ID('[Note_Deals]') ");
                            SQLData.AppendLine(" 				) = " + (Common_Data_Output.GetUpperBound(0) + 1) + " ");
                            SQLData.AppendLine(" 			) ");
                            SQLData.AppendLine(" 	BEGIN ");
                            SQLData.AppendLine(" 		SELECT  " + Misc1.Replace("'", "") + "   ");
                            SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals " + DB_Com_Methods.WNLC());
                            SQLData.AppendLine(" 		WHERE Note_Master_ID = " + noteMasterIDValue);
                            SQLData.AppendLine(" 	END ");
                        }

                        // For any hedging type other than PRODUCT or DYNAMIC, SQLData is still
                        // empty when this query runs.
                        dt = DBAccessor.GetDataTable(SQLData.ToString());
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                // Values are taken from the first returned row only. A database
                                // NULL is a DBNull, which passes the null test, and its ToString
                                // gives an empty string.
                                foreach (Common_Data CD in Common_Data_Output)
                                {
                                    CD.Field_Value = dt.Rows[0][CD.Misc1] != null ? dt.Rows[0][CD.Misc1].ToString() : "";
                                }
                            }
                            else
                            {
                                // An empty result here means either the column check failed or the
                                // note has no matching row.
                                throw new Exception(" Columns specified in Common Data does not exist in Note_Master for given template " + TELVODEX_Template_Code);
                            }
                        }
                        else
                        {
                            throw new Exception(" Columns specified in Common Data does not exist in Note_Master for given template " + TELVODEX_Template_Code);

                        }

                    }
                    else
                    {
                        // A template with no configured Common_Data rows is reported as an error,
                        // not returned as an empty array.
                        throw new Exception(" No Common Data found for given template " + TELVODEX_Template_Code);
                    }

                }
                else
                {
                    throw new Exception(" No Common Data found for given template " + TELVODEX_Template_Code);

                }
                return Common_Data_Output;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // The shared SQLData field is set to null on every exit, including when an
                // exception is thrown.
                DBAccessor = null;
                SQLData = null;

            }

        }
        /// <summary>
        /// Sets NORM_IF on one Note_Master row when the import and refresh modes call for it, and
        /// returns true without touching the database otherwise. A null or empty flag is replaced
        /// by Q.
        /// </summary>
        public bool DB_Update_NORMFlag_In_NoteMaster(string NoteMasterID, string Import_Mode, string Refresh_Mode, string strNORMIF)
        {
            System.Data.IDbDataParameter[] p = new IDbDataParameter[2];
            IFINIQDBAccess DBAccessor = null;
            string ParamValue = null;
            try
            {
                if (string.IsNullOrEmpty(strNORMIF))
                {
                    strNORMIF = "Q";
                }
                // The three accepted cases are INSERT with FULLREFRESH, INSERT with DELTA, and
                // UPDATE with any refresh mode, and all of them write the same flag. The
                // comparisons are case-sensitive, so insert in lower case takes the early return,
                // as does INSERT with any other refresh mode.
                if (Import_Mode == "INSERT" && Refresh_Mode == "FULLREFRESH")
                {
                    ParamValue = strNORMIF;

                }
                else if (Import_Mode == "INSERT" && Refresh_Mode == "DELTA")
                {

                    ParamValue = strNORMIF;
                }
                else if (Import_Mode == "UPDATE")
                {

                    ParamValue = strNORMIF;
                }
                //If Not importing a tape Don't need to alter anything
                else return true;


                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCP);


                SQLData = new StringBuilder();
                // Only the NORM_IF column changes, and only on rows whose Note_master_ID equals
                // the bound note ID.
                SQLData.AppendLine(" Update   " + PELRORIO_DBN.Instance().CommonDBName + " ..Note_Master " + DB_Com_Methods.WRLC());
                SQLData.AppendLine(" SET  NORM_IF = @FlagValue ");
                SQLData.AppendLine(" WHERE Note_master_ID = @NoteMasterID ");

                p[0] = DBAccessor.GetINParameter("@FlagValue", ParamValue, DbType.String);
                p[1] = DBAccessor.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);


                // The result is the accessor's return value for the UPDATE; a note ID that matches
                // no row is not checked here.
                return DBAccessor.ExecuteSQL(SQLData.ToString(), p);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

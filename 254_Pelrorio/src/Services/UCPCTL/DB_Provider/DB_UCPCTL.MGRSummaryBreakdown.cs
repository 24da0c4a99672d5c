/*
 * Data-access methods on the DB_UCPCTL partial class that work against the common database. They
 * record failed-item keys and per-field running totals under today's control-summary header, and
 * fill template-driven field values for a note from Note_Master or Note_Deals. They also set a
 * note's NORM_IF flag, run token and deal-truncation procedures, and read simulation, audit,
 * template, share and migration rows. Each method gets an accessor from PELRORIO_DB_FACTORY and
 * either builds SQL in a StringBuilder or names a stored procedure. Several methods reuse the
 * class-level SQLData and oConn fields and set them to null when they finish, so two calls on one
 * instance must not run at once.
 */
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        #region Vars
        #endregion Vars
        #region [DB_Insert_MGR_Failed_Summary]
        /// <summary>
        /// Insert records passed to method into [UCP_MGR_Failed_Summary]
        /// </summary>
        /// <param name="UMFCDTO"></param>
        /// <returns></returns>
        public bool DB_Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            // The array size must equal the number of GetINParameter calls below (indices 0 to
            // 10). An extra call would throw IndexOutOfRangeException, and an unfilled slot stays
            // null.
            IDbDataParameter[] arrParam = new IDbDataParameter[11];
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // The header id is not taken from the DTO. The VALUES subquery looks up the active
                // control-summary row for today that matches creator, report type and frequency.
                // If no such row exists, the subquery yields NULL for UMFC_Header_ID, so the
                // summary row has to be written earlier on the same server day.
                SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_Failed_Summary WITH (ROWLOCK)( ");
                SQLData.AppendLine("  UMFC_Header_ID ");
                SQLData.AppendLine(" ,UMFC_Key1 ");
                SQLData.AppendLine(" ,UMFC_Key2 ");
                SQLData.AppendLine(" ,UMFC_Key3 ");
                SQLData.AppendLine(" ,UMFC_Key4 ");
                SQLData.AppendLine(" ,UMFC_Key5 ");
                SQLData.AppendLine(" ,UMFC_Active_YN ");
                SQLData.AppendLine(" ,UMFC_Created_At ");
                SQLData.AppendLine(" ,UMFC_Created_by ");
                SQLData.AppendLine(" ) ");
                SQLData.AppendLine(" VALUES ( ");
                SQLData.AppendLine("  ( ");
                // When several headers match, TOP 1 without ORDER BY gives no defined choice
                // between them.
                SQLData.AppendLine("  SELECT TOP 1 UMCS_ID ");
                SQLData.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary WITH(NOLOCK) ");
                SQLData.AppendLine("  WHERE ");
                SQLData.AppendLine("  UMCS_Active_YN = 'Y' ");
                // Both sides are cut to a date, so a header created at any time earlier today on
                // the server clock matches.
                SQLData.AppendLine("  AND convert(date, UMCS_Reporting_Date ,106) = convert(date, Getdate() ,106) ");
                SQLData.AppendLine("  AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine("  AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine("  AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");
                SQLData.AppendLine("  ) ");
                SQLData.AppendLine(" ,@UMFC_Key1 ");
                SQLData.AppendLine(" ,@UMFC_Key2 ");
                SQLData.AppendLine(" ,@UMFC_Key3 ");
                SQLData.AppendLine(" ,@UMFC_Key4 ");
                SQLData.AppendLine(" ,@UMFC_Key5 ");
                SQLData.AppendLine(" ,@UMFC_Active_YN ");
                // The creation time comes from the database server's GETDATE(), not from the
                // application clock or the DTO.
                SQLData.AppendLine(" ,GETDATE() ");
                SQLData.AppendLine(" ,@UMFC_Created_by ");
                SQLData.AppendLine(" ) ");
                arrParam[0] = oConn.GetINParameter("@UMFC_Header_ID", UMFCDTO.UMFC_Header_ID.ToString(), DbType.Int64);
                arrParam[1] = oConn.GetINParameter("@UMFC_Key1", UMFCDTO.UMFC_Key1, DbType.String);
                arrParam[2] = oConn.GetINParameter("@UMFC_Key2", UMFCDTO.UMFC_Key2, DbType.String);
                arrParam[3] = oConn.GetINParameter("@UMFC_Key3", UMFCDTO.UMFC_Key3, DbType.String);
                arrParam[4] = oConn.GetINParameter("@UMFC_Key4", UMFCDTO.UMFC_Key4, DbType.String);
                arrParam[5] = oConn.GetINParameter("@UMFC_Key5", UMFCDTO.UMFC_Key5, DbType.String);
                arrParam[6] = oConn.GetINParameter("@UMFC_Active_YN", UMFCDTO.UMFC_Active_YN.ToString(), DbType.String);
                arrParam[7] = oConn.GetINParameter("@UMFC_Created_by", UMFCDTO.UMFC_Created_by, DbType.String);
                // A null argument becomes an empty string, so the parameter always has a value. An
                // empty value then matches only headers whose column holds an empty string.
                arrParam[8] = oConn.GetINParameter("@UMCS_Created_by", UMCS_Created_by ?? "", DbType.String);
                arrParam[9] = oConn.GetINParameter("@UMCS_Report_Type", UMCS_Report_Type ?? "", DbType.String);
                arrParam[10] = oConn.GetINParameter("@UMCS_Reporting_Frequency", UMCS_Reporting_Frequency ?? "", DbType.String);
                // The result is whatever the accessor's ExecuteSQL reports. Any exception is
                // caught and thrown again to the caller.
                return oConn.ExecuteSQL(SQLData.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion [DB_Insert_MGR_Failed_Summary]
        #region [DB_Insert_MGR_Control_Summary_breakdown]
        /// <summary>
        /// Insert records passed to method into [UCP_MGR_Control_Summary_breakdown]
        /// </summary>
        /// <param name="UMCSBDTO"></param>
        /// <returns></returns>
        public bool DB_Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            // Thirteen slots, indices 0 to 12, one per GetINParameter or GetDateParameter call
            // below.
            IDbDataParameter[] arrParam = new IDbDataParameter[13];
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                // The header id is looked up once into @UMCS_ID and reused by the existence check,
                // the insert and the update. If no header matches, @UMCS_ID stays NULL, and
                // "UMCSB_Header_ID = NULL" is never true. The NOT EXISTS test then succeeds and a
                // row is inserted with a NULL header. With several matches, SELECT @var = keeps a
                // value from one of them.
                SQLData.AppendLine(" DECLARE @UMCS_ID BIGINT ");
                SQLData.AppendLine(" SELECT @UMCS_ID = UMCS_ID ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_control_Summary WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE UMCS_Active_YN = 'Y' ");
                SQLData.AppendLine(" 	AND convert(DATE, UMCS_Reporting_Date, 106) = convert(DATE, Getdate(), 106) ");
                SQLData.AppendLine(" 	AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine(" 	AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine(" 	AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");

                // This keeps one breakdown row per header, field type, creator and calendar day.
                // The first call of the day inserts the values as given, and later calls add to
                // that row. Example: Total_Value 10, then 5 on a second call the same day, gives a
                // stored total of 15.
                SQLData.AppendLine(" IF NOT EXISTS ( ");
                SQLData.AppendLine(" 		SELECT UMCSB_Header_ID ");
                SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_Breakdown  WITH (NOLOCK) ");
                SQLData.AppendLine(" 	    WHERE UMCSB_Header_ID = @UMCS_ID ");
                SQLData.AppendLine(" 		AND UMCSB_Field_Type = @UMCSB_Field_Type ");
                SQLData.AppendLine(" 		AND UMCSB_Active_YN = 'Y' ");
                SQLData.AppendLine(" 		AND convert(DATE, UMCSB_Created_At, 106) = convert(DATE, Getdate(), 106) ");
                SQLData.AppendLine(" 		AND UMCSB_Created_by = @UMCSB_Created_by ");
                SQLData.AppendLine(" 		) ");
                SQLData.AppendLine(" BEGIN ");
                SQLData.AppendLine(" 	INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_Breakdown WITH (ROWLOCK)( ");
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
                SQLData.AppendLine(" 	UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_breakdown  WITH (ROWLOCK) ");
                // The total is always added, even when the DTO value is zero. The SET clauses
                // after it begin with a comma, so this clause must stay first.
                SQLData.AppendLine(" 	SET UMCSB_Total_Value = UMCSB_Total_Value + @UMCSB_Total_Value ");
                // The other counters are added only when their DTO value is above zero, so zero or
                // negative values leave those columns unchanged on update. The insert branch
                // stores every value exactly as passed, including negatives.
                if (UMCSBDTO.UMCSB_Processed_Value > 0)
                {
                    SQLData.AppendLine(" ,UMCSB_Processed_Value = UMCSB_Processed_Value + @UMCSB_Processed_Value ");
                }
                // Failed and successful are exclusive on update: a positive failed value
                // suppresses the successful clause. Example: Failed_Value 1 and Successful_Value 3
                // adds 1 to the failed column and leaves the successful column unchanged.
                if (UMCSBDTO.UMCSB_Failed_Value > 0)
                {
                    SQLData.AppendLine(" ,UMCSB_Failed_Value = UMCSB_Failed_Value + @UMCSB_Failed_Value ");
                }
                else if (UMCSBDTO.UMCSB_Successful_Value > 0)
                {
                    SQLData.AppendLine(" ,UMCSB_Successful_Value = UMCSB_Successful_Value + @UMCSB_Successful_Value ");
                }
                if (UMCSBDTO.UMCSB_Ineligible_Value > 0)
                {
                    SQLData.AppendLine(" ,UMCSB_Ineligible_Value = UMCSB_Ineligible_Value + @UMCSB_Ineligible_Value ");
                }
                // The WHERE repeats the existence check's key, so the update targets the row that
                // check found.
                SQLData.AppendLine(" 	 WHERE UMCSB_Header_ID = @UMCS_ID ");
                SQLData.AppendLine(" 		AND UMCSB_Field_Type = @UMCSB_Field_Type ");
                SQLData.AppendLine(" 		AND UMCSB_Active_YN = 'Y' ");
                SQLData.AppendLine(" 		AND convert(DATE, UMCSB_Created_At, 106) = convert(DATE, Getdate(), 106) ");
                SQLData.AppendLine(" 		AND UMCSB_Created_by = @UMCSB_Created_by ");
                SQLData.AppendLine(" END ");
                // A parameter for every counter is supplied whether or not its SET clause was
                // appended, so the parameter list does not depend on the branches above. The
                // numbers are passed as their ToString text and tagged DbType.Decimal.
                arrParam[0] = oConn.GetINParameter("@UMCSB_Header_ID", UMCSBDTO.UMCSB_Header_ID.ToString(), DbType.Int64);
                arrParam[1] = oConn.GetINParameter("@UMCSB_Field_Type", UMCSBDTO.UMCSB_Field_Type, DbType.String);
                arrParam[2] = oConn.GetINParameter("@UMCSB_Total_Value", UMCSBDTO.UMCSB_Total_Value.ToString(), DbType.Decimal);
                arrParam[3] = oConn.GetINParameter("@UMCSB_Processed_Value", UMCSBDTO.UMCSB_Processed_Value.ToString(), DbType.Decimal);
                arrParam[4] = oConn.GetINParameter("@UMCSB_Failed_Value", UMCSBDTO.UMCSB_Failed_Value.ToString(), DbType.Decimal);
                arrParam[5] = oConn.GetINParameter("@UMCSB_Successful_Value", UMCSBDTO.UMCSB_Successful_Value.ToString(), DbType.Decimal);
                arrParam[6] = oConn.GetINParameter("@UMCSB_Ineligible_Value", UMCSBDTO.UMCSB_Ineligible_Value.ToString(), DbType.Decimal);
                arrParam[7] = oConn.GetINParameter("@UMCSB_Active_YN", UMCSBDTO.UMCSB_Active_YN.ToString(), DbType.String);
                arrParam[8] = oConn.GetDateParameter("@UMCSB_Created_At", UMCSBDTO.UMCSB_Created_At);
                arrParam[9] = oConn.GetINParameter("@UMCSB_Created_by", UMCSBDTO.UMCSB_Created_by, DbType.String);
                arrParam[10] = oConn.GetINParameter("@UMCS_Created_by", UMCS_Created_by ?? "", DbType.String);
                arrParam[11] = oConn.GetINParameter("@UMCS_Report_Type", UMCS_Report_Type ?? "", DbType.String);
                arrParam[12] = oConn.GetINParameter("@UMCS_Reporting_Frequency", UMCS_Reporting_Frequency ?? "", DbType.String);
                return oConn.ExecuteSQL(SQLData.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion DB_Insert_MGR_Control_Summary_breakdown

        #region [DB_Get_CommonData_For_ControlSummaryBreakdown]
        /// <summary>
        /// DB_Get_CommonData_For_ControlSummaryBreakdown
        /// </summary>
        /// <param name="TELVODEX_Template_Code"></param>
        /// <param name="NoteMasterID"></param>
        /// <returns></returns>
        public Common_Data[] DB_Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID)
        {
            IFINIQDBAccess oConn = null;
            DataTable dt = null;
            Common_Data[] Return_arrCommonData = null;
            // Quotes are doubled because the template code and note id are placed straight into
            // the SQL text inside single quotes. A null argument becomes an empty string.
            string strSafeTemplateCode = (TELVODEX_Template_Code ?? "").Replace("'", "''");
            string strSafeNoteMasterID = (NoteMasterID ?? "").Replace("'", "''");
            try
            {
                SQLData = new StringBuilder();
                // For each Common_Data row, Misc1 holds the name of a column to read from the
                // note's table. Data_Type and Data_Value are returned unchanged.
                SQLData.AppendLine(" SELECT Data_Type ");
                SQLData.AppendLine(" ,Data_Value ");
                SQLData.AppendLine(" ,Misc1 ");
                // The join matches Data_Type to TELVODEX_Template_Code, so only rows whose Data_Type
                // equals the template code are returned.
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                SQLData.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master " + DB_Com_Methods.WNLC() + " ON Data_Type = TELVODEX_Template_Code ");
                // Because the filter is on the joined table's column, rows of Common_Data without
                // a template match are dropped.
                SQLData.AppendLine(" WHERE TELVODEX_Template_Code = '" + strSafeTemplateCode + "' ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(SQLData.ToString());
                // Setting Length to 0 empties the shared builder so the next query starts from
                // blank text.
                SQLData.Length = 0;
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Field_Value is added as an empty column before conversion and is filled
                        // in only after the note's own row has been read.
                        dt.Columns.Add("Field_Value");
                        Return_arrCommonData = dt.ToList<Common_Data>().ToArray();

                        // Builds a quoted, comma-separated list of the Misc1 names. Example: Misc1
                        // values Coupon and Tenor give 'Coupon','Tenor', after the trailing comma
                        // is removed. The quoted form feeds the sys.columns check, and the same
                        // text with quotes stripped becomes the SELECT column list.
                        String strColumnNames = "";
                        foreach (Common_Data objCommonData in Return_arrCommonData)
                        {
                            strColumnNames = strColumnNames + "'" + objCommonData.Misc1 + "',";
                        }

                        // At least one row exists at this point, so the string ends in a comma,
                        // and this removes it.
                        strColumnNames = strColumnNames.Substring(0, strColumnNames.Length - 1);
                        SQLData.Length = 0;
                        SQLData.AppendLine(" 		SELECT Hedging_Type ");
                        SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" 		WHERE Note_Master_Id = '" + strSafeNoteMasterID + "'");
                        // The note's Hedging_Type chooses the source table: PRODUCT reads
                        // Note_Master and DYNAMIC reads Note_Deals. The comparison is
                        // case-insensitive through ToUpper.
                        string strHedgingType = oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
                        SQLData.Length = 0;

                        if (!string.IsNullOrEmpty(strHedgingType) && strHedgingType.ToUpper() == "PRODUCT")
                        {

                            // The SELECT runs only when the number of matching columns in
                            // sys.columns equals the array length (GetUpperBound(0) + 1). Example:
                            // three Misc1 names with only two existing columns gives 2 ≠ 3, so no
                            // result set is returned. Two entries sharing the same Misc1 also fail
                            // this check, because IN counts each column once.
                            SQLData.AppendLine(" 	IF ( ");
                            SQLData.AppendLine(" 			( ");
                            SQLData.AppendLine(" 				SELECT count(*) AS [Column_Exist_Count] ");
                            SQLData.AppendLine(" 				FROM SYS.COLUMNS ");
                            SQLData.AppendLine(" 				WHERE NAME IN ( " + strColumnNames + " ) ");
                            SQLData.AppendLine(" 					AND OBJECT_ID = OBJECT_ID('[Note_Master]') ");
                            SQLData.AppendLine(" 				) = " + (Return_arrCommonData.GetUpperBound(0) + 1) + " ");
                            SQLData.AppendLine(" 			) ");
                            SQLData.AppendLine(" 	BEGIN ");
                            SQLData.AppendLine(" 		SELECT " + strColumnNames.Replace("'", "") + "   ");
                            SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + DB_Com_Methods.WNLC());
                            SQLData.AppendLine(" 		WHERE Note_Master_ID = '" + strSafeNoteMasterID + "'");
                            SQLData.AppendLine(" 	END ");
                        }
                        else if (!string.IsNullOrEmpty(strHedgingType) && strHedgingType.ToUpper() == "DYNAMIC")
                        {
                            // The same column check and read, run against Note_Deals. A note can
                            // have several deal rows, and only the first one returned is used
                            // below.
                            SQLData.AppendLine(" 	IF ( ");
                            SQLData.AppendLine(" 			( ");
                            SQLData.AppendLine(" 				SELECT count(*) AS [Column_Exist_Count] ");
                            SQLData.AppendLine(" 				FROM SYS.COLUMNS ");
                            SQLData.AppendLine(" 				WHERE NAME IN ( " + strColumnNames + " ) ");
                            SQLData.AppendLine(" 					AND OBJECT_ID = OBJECT_ID('[Note_Deals]') ");
                            SQLData.AppendLine(" 				) = " + (Return_arrCommonData.GetUpperBound(0) + 1) + " ");
                            SQLData.AppendLine(" 			) ");
                            SQLData.AppendLine(" 	BEGIN ");
                            SQLData.AppendLine(" 		SELECT " + strColumnNames.Replace("'", "") + "   ");
                            SQLData.AppendLine(" 		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals " + DB_Com_Methods.WNLC());
                            SQLData.AppendLine(" 		WHERE Note_Master_ID = '" + strSafeNoteMasterID + "'");
                            SQLData.AppendLine(" 	END ");
                        }

                        // A null or empty table means the column check failed or the note has no
                        // row, and both cases end in the exceptions below.
                        dt = oConn.GetDataTable(SQLData.ToString());

                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                foreach (Common_Data objCommonData in Return_arrCommonData)
                                {
                                    // Only the first row is read. Each entry takes the value of
                                    // the column its Misc1 names, and a database NULL arrives as
                                    // DBNull, whose ToString is also "". Example: Misc1 Coupon
                                    // holding 5.25 sets Field_Value to "5.25".
                                    objCommonData.Field_Value = dt.Rows[0][objCommonData.Misc1] != null ? dt.Rows[0][objCommonData.Misc1].ToString() : "";
                                }
                            }
                            else
                            {
                                // The same message is raised whether the columns are missing or
                                // the note has no row, and for either source table.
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
                        // The template code has no Common_Data rows, so there are no fields to
                        // fill.
                        throw new Exception(" No Common Data found for given template " + TELVODEX_Template_Code);
                    }
                }
                else
                {
                    throw new Exception(" No Common Data found for given template " + TELVODEX_Template_Code);
                }
                return Return_arrCommonData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both fields are cleared even on failure, so any later method that uses SQLData
                // must create a new builder first.
                oConn = null;
                SQLData = null;
            }
        }
        #endregion [DB_Get_CommonData_For_ControlSummaryBreakdown]

        #region [DB_Update_NORMFlag_In_NoteMaster]
        /// <summary>
        /// Update NORM_IF flag for particular product
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <param name="Import_Mode"></param>
        /// <param name="Refresh_Mode"></param>
        /// <returns></returns>
        public bool DB_Update_NORMFlag_In_NoteMaster(string NoteMasterID, string Import_Mode, string Refresh_Mode)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            IFINIQDBAccess oConn = null;
            string FlagValue = null;
            try
            {
                // Modes map to the flag as follows: INSERT with FULLREFRESH gives A, and UPDATE
                // with any refresh mode gives P. Any other pair returns true without touching the
                // database; for example, INSERT with another refresh mode is a no-op. The
                // comparisons are case-sensitive.
                if (Import_Mode == "INSERT" && Refresh_Mode == "FULLREFRESH")
                {
                    FlagValue = "A";
                }
                else if (Import_Mode == "UPDATE")
                {
                    FlagValue = "P";
                }
                else
                {
                    return true;
                }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // Only NORM_IF of the note whose Note_master_ID matches is changed. An unknown id
                // changes no rows.
                SQLData.AppendLine(" Update  " + PELRORIO_DBN.Instance().CommonDBName + " ..Note_Master " + DB_Com_Methods.WRLC());
                SQLData.AppendLine(" SET  NORM_IF = @FlagValue ");
                SQLData.AppendLine(" WHERE Note_master_ID = @NoteMasterID ");

                arrParam[0] = oConn.GetINParameter("@FlagValue", FlagValue, DbType.String);
                arrParam[1] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                return oConn.ExecuteSQL(SQLData.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion [DB_Update_NORMFlag_In_NoteMaster]

        #region [DB_InsertToken_UPDATE]
        /// <summary>
        /// Runs three steps in order: the product token procedure, the deals token procedure, then
        /// marking all of the note's note_Deals rows active. Each step runs only when the previous
        /// one returned true. Any false result returns false without undoing the earlier steps,
        /// since no transaction is opened here.
        /// </summary>
        internal bool DB_InsertToken_UPDATE(int iNoteMasterId, string sUserID)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            // This uses the class-level oConn and SQLData, which are replaced here and set to null
            // in finally.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                arrParam[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                arrParam[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                // ARITHABORT is switched on through the same accessor before the procedures run.
                oConn.ExecuteSQL("SET ARITHABORT ON");
                if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_Product_UPDATE", arrParam))
                {
                    // A new parameter array with the same two values is built for the second
                    // procedure instead of passing arrParam again.
                    IDbDataParameter[] arrParam2 = new IDbDataParameter[2];
                    arrParam2[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                    arrParam2[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                    if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_DEALS_UPDATE", arrParam2))
                    {
                        SQLData.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals WITH(ROWLOCK)");
                        SQLData.AppendLine(" set Active_YNFlag='Y'");
                        // The integer id is written into the SQL text, so it appears there as
                        // plain digits.
                        SQLData.AppendLine(" where Note_Master_Id=" + iNoteMasterId.ToString());
                        if (oConn.ExecuteSQL(SQLData.ToString()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrParam = null;
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

     
        #region [TruncateDealData]
        /// <summary>
        /// TruncateDealData
        /// </summary>
        /// <returns></returns>
        public bool TruncateDealData()
        {
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The truncation procedure runs inside a transaction. It commits only when the
                // procedure reports success, and rolls back when the procedure returns false or
                // throws, before the exception is passed on.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSP("UCP_Truncate_Deal_Data"))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }
        #endregion [TruncateDealData]
        #region [DB_Get_Simulation_Data]
        /// <summary>
        /// Retrieve SimulationData
        /// </summary>
        /// <param name="iNoteMasterId">NoteMasterId</param>
        /// <returns>Return SimulationData</returns>
        public DataTable DB_Get_Simulation_Data(int iNoteMasterId)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The note id is sent as an integer parameter, and the procedure's result table is
                // returned unchanged.
                arrParam[0] = oConn.GetIntParameter("@NoteMasterId", iNoteMasterId);
                return oConn.GetDataTableFromStProc("UCP_Payoff_Simulation", arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion [DB_Get_Simulation_Data]
        #region [DB_GetAmendedUnverifiedData]
        /// <summary>
        /// Retrieve Amended unverifiedData
        /// </summary>
        /// <param name="iNoteMasterId">NoteMasterId</param>
        /// <returns>Return unverified audit rows</returns>
        public DataTable DB_GetAmendedUnverifiedData(int iNoteMasterId)
        {
            StringBuilder SQLData = null;
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT *   ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Audit_AppTable WITH(NOLOCK)");
                // Returns every column of the note's audit rows that are still marked unverified
                // ('N'). Verified rows and other flag values are excluded.
                SQLData.AppendLine(" WHERE  UAAT_NmId=" + iNoteMasterId.ToString() + " and UAAT_VerifiedYN='N'");

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion [DB_GetAmendedUnverifiedData]
        #region[DB_GetDealEntryControlSequence]
        /// <summary>
        /// Returns DealEntryControlSequence for an active template. ISNULL counts a NULL flag as
        /// active, and an empty string is returned when no row matches. With several matches the
        /// first row wins, and a NULL value in that row comes back as "".
        /// </summary>
        public string DB_GetDealEntryControlSequence(int TemplateId)
        {
            StringBuilder SQLData = null;
            DataTable dtResult = null;
            try
            {

                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT DealEntryControlSequence   ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK)");
                SQLData.AppendLine(" where Template_Id ='" + TemplateId.ToString() + "' ");
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dtResult = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion [DB_GetDealEntryControlSequence]
        #region[CheckIfValidShare]
        /// <summary>
        /// Checks whether the share code exists as an equity asset
        /// </summary>
        /// <returns>true if the share code is valid</returns> 
        internal bool CheckIfValidShare(string sShareName)
        {
            // True when at least one AssetDef row has TypeMarket and TypeAsset both 'EQ' and a
            // Code equal to the name. The table is named with the definition database prefix,
            // although the accessor is opened for the common database. A null name becomes an
            // empty string.
            DataTable dt = new DataTable();
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT Code ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  WITH (NOLOCK)");
                SQLData.AppendLine("where TypeMarket='EQ' and TypeAsset='EQ' ");
                SQLData.AppendLine("and  Code='" + (sShareName ?? "").Replace("'", "''") + "'");
                dt = oConn.GetDataTable(SQLData.ToString());
                if (dt.Rows.Count > 0)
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
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        #endregion

        #region DB_CheckMigration
        /// <summary>
        /// Checks the migration state of an order for a group
        /// </summary>
        /// <param name="sOrderLogRef">Order log reference</param>
        /// <param name="groupId">Group id</param>
        /// <returns>Returns the migration check result <see cref="DataTable"/></returns>
        internal DataTable DB_CheckMigration(string sOrderLogRef,string groupId)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = oConn.GetINParameter("@OrderLogRef", sOrderLogRef, DbType.String);
                arrParam[1] = oConn.GetINParameter("@GroupId", groupId, DbType.String);
                // ARITHABORT is set on the accessor before the procedure is called. The
                // class-level oConn keeps this accessor after return, since only arrParam is
                // cleared.
                oConn.ExecuteSQL("SET ARITHABORT ON");
                return oConn.GetDataTableFromStProc("UCP_CheckEQCMigration", arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrParam = null;
            }
        }
        #endregion

        #region DB_GetTemplateAll
        /// <summary>
        /// Get all templates
        /// </summary>
        /// <returns>list of all templates</returns>
        internal DataTable DB_GetTemplateAll(string StrUserID, string StrMode,string sGetLogInFvtsTemplate,string sUserGroup)
        {
            // Lists templates with Misc5 'Y' and an active or NULL flag, ordered by name. When
            // sGetLogInFvtsTemplate is "Y" and StrMode is "UCPQEN", a join to Login_Favourites
            // keeps only templates the user has saved as favourites. The & operator evaluates both
            // comparisons, with the same result as &&.
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
              
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name ");
                // AppendLine puts its newline after its own text, so each following Append
                // continues the same line. Leading spaces and closing brackets keep tokens apart.
                SQLData.AppendLine(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM With(NOLOCK)");
                if (sGetLogInFvtsTemplate == "Y" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites LF ").Append(DB_Com_Methods.WNLC()).Append(" on LF.LF_Filter_Value=TM.template_Id");
                }
                // The condition must match the one above. These lines extend the ON clause of the
                // join, and without the join the text would not form a valid query.
                if (sGetLogInFvtsTemplate == "Y" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine(" and LF_Filter_Type='Template'");
                    // The login id goes into the SQL text with its single quotes doubled, and a
                    // null id becomes an empty string.
                    SQLData.Append("and lf_loginID='").Append((StrUserID ?? "").Replace("'", "''")).Append("'");
                }
                SQLData.AppendLine(" where TM.Misc5='Y'");
                SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                SQLData.AppendLine(" Order by Template_Name ");
              

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        #endregion DB_GetTemplateAll



        }

        #region[Get Template name and Data]
        /// <summary>
        /// Gets the template data for a template code
        /// </summary>
        /// <returns>template data</returns> 
        internal DataTable DB_GetTemplatenameData(string Template_Code)
        {
            DataTable dt = new DataTable();
            List<IDbDataParameter> arrParam = null;
            IFINIQDBAccess oConn = null;
            try
            {
                // oConn was just set to null, so a new accessor is always created here.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam = new List<IDbDataParameter>();
                // The template code is passed as a string parameter, and USP_GetExcelData's result
                // table is returned unchanged.
                arrParam.Add(oConn.GetINParameter("@Template_Code", Template_Code, DbType.String));
                return oConn.GetDataTableFromStProc("USP_GetExcelData", arrParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}

/*
 * Writes workflow timestamps for a deal's Processing_Status row, and inserts or verifies rows of
 * Overdraft_Collateral_Master. Each statement is built as a SQL string and run through an accessor
 * obtained from the database factory. The status update reads the table's column names once and
 * passes them to Is_Column_Exist, so optional "_By" and "StatusUpdated" columns are written only
 * when the table has them. Every caller-supplied string spliced into SQL first goes through
 * Get_SQL_Safe_Value. The overdraft methods return a Database_Transaction_Response and store the
 * result of DB_Get_ODPCI_Audit_Trail_SQL in the shared member blnAuditSQL, which decides their
 * outcome.
 */
#region Custom Reference
using System;
using System.Collections.Generic;
using System.Text;

using PelroRio.SVCLib.Core.DB;
#endregion

#region Business Specific Reference
using PelroRio.Services.AttachAccounts.DataContract;
#endregion

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {

        /// <summary>
        /// Stamps the current server time into each Processing_Status "_At" column whose flag is
        /// true in I_Udt_PS_Dates, and writes the user into the matching "_By" column when that
        /// column exists, for the row with I_Deal_Num and I_Deal_Type. It returns PS_Successful
        /// only when ExecuteSQL reports true; a false result or any exception inside the try gives
        /// PS_Unsuccessful.
        /// </summary>
        public ProcessStatus DB_Update_Processing_Status(Int64 I_Deal_Num, Processing_Status_Dates I_Udt_PS_Dates, String I_Deal_Type, String I_User)
        {
            // The accessor is created before the try block, so a failure in the factory reaches
            // the caller instead of becoming PS_Unsuccessful.
            IFINIQDBAccess l_DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
            List<string> lstColumnNames;
            StringBuilder l_sb_Update_Value;
            StringBuilder l_sb_Update_SQL;
            try
            {
                // Column names are fetched once per call and reused by every Is_Column_Exist check
                // below, so the same code runs against tables with or without the optional audit
                // columns.
                lstColumnNames = l_DBAccess.GetColumnNames(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status");

                // An empty deal type falls back to "D" for the WHERE clause. A null type is not
                // caught here: Get_SQL_Safe_Value returns null, concatenation turns it into an
                // empty string, and the clause becomes Deal_Type=''.
                if (I_Deal_Type == "")
                { I_Deal_Type = "D"; }

                l_sb_Update_SQL = new StringBuilder();
                // The statement uses two builders. This one holds the UPDATE header and later
                // receives the SET list and the WHERE clause, while l_sb_Update_Value collects
                // only the comma-separated assignments.
                l_sb_Update_SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status SET ");

                l_sb_Update_Value = new StringBuilder();


                // Every flag block follows the same pattern: add a separator if the list already
                // has content, add the timestamp assignment, then add the user assignment only if
                // that "_By" column exists. Example: with only Entered_At and Confirmed_At true
                // and both "_By" columns present, the list reads Entered_At = ..., Entered_By =
                // 'u' , Confirmed_At = ..., Confirmed_By = 'u'.
                if (I_Udt_PS_Dates.Entered_At)
                {
                    // The length test runs after Trim, so a list holding only whitespace counts as
                    // empty. The first assignment therefore gets no leading comma and each later
                    // one does.
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    // GetDate is evaluated on the database server, and CONVERT to smalldatetime
                    // rounds it to the nearest minute, so two calls in the same minute store the
                    // same value.
                    l_sb_Update_Value.AppendLine(" Entered_At = CONVERT(smalldatetime, GetDate())");

                    // The "_By" assignment carries its own leading comma because it always follows
                    // the "_At" assignment appended just before it.
                    if (Is_Column_Exist("Entered_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Entered_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Completed_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Completed_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Completed_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Completed_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Amended_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Amended_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Amended_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Amended_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.PreConfirmed_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  PreConfirmed_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("PreConfirmed_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,PreConfirmed_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Confirmed_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Confirmed_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Confirmed_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Confirmed_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.CashIn_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  CashIn_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("CashIn_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,CashIn_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.CashOut_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  CashOut_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("CashOut_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,CashOut_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.KnockedIn_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  KnockedIn_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("KnockedIn_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,KnockedIn_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.KnockedOut_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  KnockedOut_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("KnockedOut_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,KnockedOut_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.PreMatured_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  PreMatured_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("PreMatured_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,PreMatured_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }


                if (I_Udt_PS_Dates.RateFixed_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  RateFixed_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("RateFixed_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,RateFixed_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.FixingConfirmed_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  FixingConfirmed_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("FixingConfirmed_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,FixingConfirmed_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Deleted_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Deleted_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Deleted_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Deleted_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                // The blocks are independent: any combination of flags may be true in one call,
                // and each true flag adds its own assignment pair to the same UPDATE.
                if (I_Udt_PS_Dates.MTMGen_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  MTMGen_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("MTMGen_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,MTMGen_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.B2BGen_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  B2BGen_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("B2BGen_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,B2BGen_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Rollover_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Rollover_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Rollover_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Rollover_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.MM_Accrual_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  MM_Accrual_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("MM_Accrual_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,MM_Accrual_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.MM_MTM_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  MM_MTM_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("MM_MTM_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,MM_MTM_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Option_Accrual_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Option_Accrual_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Option_Accrual_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Option_Accrual_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.Option_MTM_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Option_MTM_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Option_MTM_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Option_MTM_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.FOSIAttached_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  FOSIAttached_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("FOSIAttached_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,FOSIAttached_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.BOSIAttached_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  BOSIAttached_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("BOSIAttached_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,BOSIAttached_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                // The ExtKey blocks add no new logic. Their order only fixes where their
                // assignments appear in the SET list, which does not change what is written.
                if (I_Udt_PS_Dates.ExtKey_MM_WithCustomer_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  ExtKey_MM_WithCustomer_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("ExtKey_MM_WithCustomer_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,ExtKey_MM_WithCustomer_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }
                if (I_Udt_PS_Dates.ExtKey_OPT_WithCustomer_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  ExtKey_OPT_WithCustomer_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("ExtKey_OPT_WithCustomer_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,ExtKey_OPT_WithCustomer_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.ExtKey_MM_WithInternal_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  ExtKey_MM_WithInternal_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("ExtKey_MM_WithInternal_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,ExtKey_MM_WithInternal_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.ExtKey_PREM_WithInternal_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  ExtKey_PREM_WithInternal_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("ExtKey_PREM_WithInternal_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,ExtKey_PREM_WithInternal_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.ExtKey_OPT_WithInternal_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  ExtKey_OPT_WithInternal_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("ExtKey_OPT_WithInternal_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,ExtKey_OPT_WithInternal_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }
                if (I_Udt_PS_Dates.ExtKey_RCF_WithCustomer_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  ExtKey_RCF_WithCustomer_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("ExtKey_RCF_WithCustomer_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,ExtKey_RCF_WithCustomer_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }
                if (I_Udt_PS_Dates.Fixing_Advice_Generated_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Fixing_Advice_Generated_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Fixing_Advice_Generated_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Fixing_Advice_Generated_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }
                if (I_Udt_PS_Dates.Cancellation_Advice_Generated_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Cancellation_Advice_Generated_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Cancellation_Advice_Generated_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Cancellation_Advice_Generated_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }
                if (I_Udt_PS_Dates.Internal_Termsheet_Generated_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  Internal_Termsheet_Generated_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("Internal_Termsheet_Generated_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,Internal_Termsheet_Generated_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                if (I_Udt_PS_Dates.CRSIAttached_At)
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  CRSIAttached_At = CONVERT(smalldatetime, GetDate())");

                    if (Is_Column_Exist("CRSIAttached_By", lstColumnNames))
                    { l_sb_Update_Value.AppendLine(" ,CRSIAttached_By = '" + Get_SQL_Safe_Value(I_User) + "'"); }
                }

                // StatusUpdated_At and StatusUpdated_By are written whenever the table has those
                // columns, whichever flags were set.
                if (Is_Column_Exist("StatusUpdated_At", lstColumnNames))
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  StatusUpdated_At = CONVERT(smalldatetime, GetDate())");
                }

                // The separator check is still needed here: if no flag was set and
                // StatusUpdated_At does not exist, this can be the first assignment in the list.
                if (Is_Column_Exist("StatusUpdated_By", lstColumnNames))
                {
                    if (l_sb_Update_Value.ToString().Trim().Length > 0)
                    { l_sb_Update_Value.AppendLine(" ,"); }

                    l_sb_Update_Value.AppendLine("  StatusUpdated_By = '" + Get_SQL_Safe_Value(I_User) + "'");
                }

                // The collected assignments go after the SET header, and the WHERE clause then
                // limits the update to one deal number and type.
                l_sb_Update_SQL = l_sb_Update_SQL.AppendLine(l_sb_Update_Value.ToString());
                // Deal_Num is numeric and is inserted with ToString and no quotes, while the deal
                // type is quoted and escaped. Example: deal 1024 with an empty type gives WHERE
                // Deal_Num= 1024 AND Deal_Type='D'.
                l_sb_Update_SQL = l_sb_Update_SQL.AppendLine(" WHERE Deal_Num= " + I_Deal_Num.ToString() + " AND Deal_Type='" + Get_SQL_Safe_Value(I_Deal_Type) + "'");

                // ExecuteSQL's boolean result maps directly onto the returned status; this method
                // does not look at how many rows were affected.
                if (l_DBAccess.ExecuteSQL(l_sb_Update_SQL.ToString()))
                {
                    return ProcessStatus.PS_Successful;
                }
                else
                { return ProcessStatus.PS_Unsuccessful; }
            }
            catch (Exception)
            {

                // Any exception, including one raised while reading column names, is swallowed and
                // reported as PS_Unsuccessful with no details.
                return ProcessStatus.PS_Unsuccessful;
            }
            finally
            {
                // Clearing the locals only drops references; no Close or Dispose is called on the
                // accessor here.
                l_DBAccess = null;
                lstColumnNames = null;
                l_sb_Update_Value = null;
                l_sb_Update_SQL = null;
            }
        }

        /// <summary>
        /// Returns true when I_strColumnName matches any entry of IA_strColumnNames, ignoring case,
        /// by comparing upper-cased forms. An empty list gives false. A null list, a null name with
        /// a non-empty list, or a null entry reached in the loop throws NullReferenceException.
        /// </summary>
        public bool Is_Column_Exist(string I_strColumnName, List<string> IA_strColumnNames)
        {
            bool l_blnReturn = false;

            foreach (string l_strColumnName in IA_strColumnNames)
            {
                // Example: "entered_by" and "Entered_By" both upper-case to "ENTERED_BY" and
                // match. ToUpper without arguments uses the current culture.
                if (I_strColumnName.ToUpper() == l_strColumnName.ToUpper())
                {
                    l_blnReturn = true;
                    // Breaking on the first match keeps the result true; without the break, a
                    // later non-matching entry would reset the flag to false.
                    break;
                }
                else
                {
                    l_blnReturn = false;
                }
            }

            return l_blnReturn;
        }

        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL literal by doubling each single
        /// quote, so it's becomes it''s. Null stays null, and string concatenation then turns it
        /// into an empty literal ''.
        /// </summary>
        private static string Get_SQL_Safe_Value(string I_strValue)
        {
            return I_strValue == null ? null : I_strValue.Replace("'", "''");
        }

        #region Overdraft

        /// <summary>
        /// Inserts one Overdraft_Collateral_Master row built from P_OD_Collateral_Master, then
        /// requests an audit entry through DB_Get_ODPCI_Audit_Trail_SQL. The insert runs in a
        /// transaction begun here, which is committed only when the insert succeeds and the audit
        /// call returns true. In that case the method returns RES_OK; on any other path, including
        /// an exception, it returns RES_ERROR.
        /// </summary>
        public Database_Transaction_Response DB_Insert_OD_Collateral_Master(Overdraft_Collateral_Master P_OD_Collateral_Master, string OPERATION, bool blnUseNewTransaction, string I_User, string machineIP)
        {
            // As in the status update, the accessor is created before the try, so a factory
            // failure propagates rather than returning RES_ERROR.
            IFINIQDBAccess l_DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
            try
            {
                StringBuilder l_sb_Insert_SQL = new StringBuilder();
              
                // blnAuditSQL is a member shared with the other methods. It is reset here and set
                // again after the insert from the audit call's result.
                blnAuditSQL = false;
                blnUseNewTransaction = true;
                // BeginTransaction is given OnErrorAction.DoNothing, and each failure path below
                // rolls back explicitly before returning.
                if (blnUseNewTransaction)
                { l_DBAccess.BeginTransaction(OnErrorAction.DoNothing); }

                // Unless the caller asks to keep its own link number, a new one comes from
                // DB_Get_Next_LinkNo and is converted with Convert.ToInt32. If that conversion
                // throws, the catch rolls back and returns RES_ERROR.
                if (P_OD_Collateral_Master.blnSkip_Link_No == false)
                {
                    P_OD_Collateral_Master.lngOCM_Link_No = Convert.ToInt32(DB_Get_Next_LinkNo(P_OD_Product_Mode));
                }

                // The column list and the SELECT list below are matched by position, so each value
                // line must stay in the same order as these column names or values land in the
                // wrong columns.
                l_sb_Insert_SQL.AppendLine(" INSERT INTO ");
                l_sb_Insert_SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Master  ");
                l_sb_Insert_SQL.AppendLine(" ( ");

                l_sb_Insert_SQL.AppendLine(" OCM_ID, OCM_Link_No, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Collateral_Type, OCM_OD_Account_No, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Reference_No, OCM_Parent_Ref_Type, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Parent_Ref_ID, OCM_Action, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Start_Date, OCM_End_Date, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Product_Type, OCM_External_Ac_Type, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Remark1, OCM_Remark2, OCM_Entity_ID, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Created_By, OCM_Created_At, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Updated_By, OCM_Updated_At, ");

                l_sb_Insert_SQL.AppendLine(" OCM_Deleted_By, OCM_Deleted_At, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Released_By, OCM_Released_At, ");

                l_sb_Insert_SQL.AppendLine(" OCM_Link_Verified_YN, OCM_Link_Verified_By, OCM_Link_Verified_At, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Delink_Verified_YN, OCM_Delink_Verified_By, OCM_Delink_Verified_At, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Source, ");

                l_sb_Insert_SQL.AppendLine(" OCM_Hogan_Lien_Exported_YN, OCM_Hogan_Lien_Exported_By, OCM_Hogan_Lien_Exported_At, ");
                l_sb_Insert_SQL.AppendLine(" OCM_Hogan_Maturity_Exported_YN, OCM_Hogan_Maturity_Exported_By, OCM_Hogan_Maturity_Exported_At, ");

                l_sb_Insert_SQL.AppendLine(" OCM_Misc1, OCM_Misc2, OCM_Misc3, OCM_Misc4, OCM_Misc5 ");

                l_sb_Insert_SQL.AppendLine(" ) ");

                l_sb_Insert_SQL.AppendLine(" SELECT ");
                // OCM_ID is computed as MAX + 1 inside the same statement. An empty table gives 1,
                // and a highest id of 41 gives 42. The UPDLOCK and HOLDLOCK hints keep the range
                // locked until the transaction ends, so concurrent inserts wait their turn.
                l_sb_Insert_SQL.AppendLine(" (SELECT CASE WHEN MAX(OCM_ID) IS NULL THEN 1 ELSE MAX(OCM_ID) + 1 END FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Master WITH (UPDLOCK, HOLDLOCK) ),  ");
                // The link number and the entity id are numeric and are written without quotes.
                l_sb_Insert_SQL.AppendLine(" " + P_OD_Collateral_Master.lngOCM_Link_No.ToString() + ", ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Collateral_Type) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_OD_Account_No) + "', ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Reference_No) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Parent_Ref_Type) + "', ");
                
                    // An empty parent reference id is stored as SQL NULL. A null id is not equal
                    // to "", so it takes the else branch and is written as the empty literal ''.
                    if(P_OD_Collateral_Master.strOCM_Parent_Ref_ID=="")
                    l_sb_Insert_SQL.AppendLine(" NULL, ");
                    else
                    l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Parent_Ref_ID) + "', ");
                    
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Action) + "', ");
                // Start and end dates are written as quoted text exactly as supplied; this method
                // does no date conversion.
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Start_Date) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_End_Date) + "', ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Product_Type) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_External_Ac_Type) + "', ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Remark1) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Remark2) + "', ");
                l_sb_Insert_SQL.AppendLine(" " + P_OD_Collateral_Master.lngOCM_Entity_ID.ToString() + ", ");
                // Only the created timestamp uses the server clock. The updated, deleted,
                // released, verified and exported timestamps are all inserted as NULL, while their
                // "_By" and "_YN" values come from the input object.
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Created_By) + "', GetDate(), ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Updated_By) + "', NULL, ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Deleted_By) + "', NULL, ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Released_By) + "', NULL, ");

                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Link_Verified_YN) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Link_Verified_By) + "', NULL, ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Delink_Verified_YN) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Delink_Verified_By) + "', NULL, ");

                // A blank or whitespace-only source is stored as 'MANUAL'. A null source throws on
                // Trim, so the call ends in the catch with RES_ERROR.
                if(P_OD_Collateral_Master.strOCM_Source.Trim()!="")
                 l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Source) + "', ");
               else
                l_sb_Insert_SQL.AppendLine(" 'MANUAL', ");
                    

                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Hogan_Lien_Exported_YN) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Hogan_Lien_Exported_By) + "', NULL, ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Hogan_Maturity_Exported_YN) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Hogan_Maturity_Exported_By) + "', NULL, ");


                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Misc1) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Misc2) + "', ");
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Misc3) + "', '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Misc4) + "', ");
                // The last value has no trailing comma because it closes the SELECT list; a new
                // column added after it needs a comma added here.
                l_sb_Insert_SQL.AppendLine(" '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Misc5) + "'");

                // If ExecuteSQL reports false, the transaction is rolled back and the audit step
                // is never reached.
                if (!l_DBAccess.ExecuteSQL(l_sb_Insert_SQL.ToString()))
                {
                    if (blnUseNewTransaction)
                    { l_DBAccess.RollBackTransaction(true); }

                    return Database_Transaction_Response.RES_ERROR;
                }

                // The audit step runs only after the insert succeeded, and its boolean result,
                // kept in blnAuditSQL, decides between commit and rollback.
                blnAuditSQL = DB_Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_LINK, P_OD_Collateral_Master.strOCM_Reference_No, I_User, machineIP);

                if (blnAuditSQL)
                {
                    // The commit's outcome is not checked: once this line runs without throwing,
                    // the method returns RES_OK.
                    if (blnUseNewTransaction)
                    { l_DBAccess.CommitTransaction(OnErrorAction.DoNothing, true); }

                    return Database_Transaction_Response.RES_OK;
                }
                else
                {
                    if (blnUseNewTransaction)
                    { l_DBAccess.RollBackTransaction(true); }

                    return Database_Transaction_Response.RES_ERROR;
                }
            }
            catch (Exception)
            {
                // The rollback in the catch is wrapped in its own try, so a failure while rolling
                // back cannot replace the RES_ERROR result with a new exception.
                if (blnUseNewTransaction)
                {
                    try { l_DBAccess.RollBackTransaction(true); }
                    catch (Exception) { }
                }
                return Database_Transaction_Response.RES_ERROR;
            }
            finally
            {
                l_DBAccess = null;
            }
        }

        /// <summary>
        /// Marks the link or the delink of collateral rows as verified, depending on
        /// I_OD_AC_OPERATION_VF_LINK_DELINK, for the rows matching the given collateral type and
        /// reference number. The audit entry is requested before the UPDATE runs. The method
        /// returns RES_OK only when the audit call returned true and ExecuteSQL reported success.
        /// </summary>
        public Database_Transaction_Response DB_Verify_Linked_Delinked_OD(SI_Config_Settings_Struct g_udt_SI_Conf, Overdraft_Collateral_Master P_OD_Collateral_Master, string I_OD_AC_OPERATION_VF_LINK_DELINK, bool blnUseNewTransaction, string I_User, string machineIP, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
        {
            IFINIQDBAccess l_DBAccess = null;

            try
            {
                // Here the accessor is created inside the try, so a factory failure also ends as
                // RES_ERROR.
                l_DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
                StringBuilder l_sb_SQL = new StringBuilder();


                l_sb_SQL.AppendLine(" Update ");
                // The rowlock hint asks SQL Server to take row-level locks for this update rather
                // than page or table locks.
                l_sb_SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Master with(rowlock)");
                l_sb_SQL.AppendLine(" SET");

                // Leading and trailing spaces are removed and the argument is upper-cased before
                // it is compared with the operation constants.
                switch (I_OD_AC_OPERATION_VF_LINK_DELINK.Trim().ToUpper())
                {
                    // Each case writes a complete SET list of three assignments, the last without
                    // a trailing comma, and stores the audit call's result in blnAuditSQL.
                    case OD_AC_OPERATION_VFLINKED:
                        l_sb_SQL.AppendLine(" OCM_Link_Verified_YN = 'Y',");
                        l_sb_SQL.AppendLine(" OCM_Link_Verified_By = '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Link_Verified_By) + "',");
                        l_sb_SQL.AppendLine(" OCM_Link_Verified_At = getdate()");

                        // The audit call is made before the UPDATE executes; its result is looked
                        // at only after the update has succeeded.
                        blnAuditSQL = DB_Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_VFLINKED, P_OD_Collateral_Master.strOCM_Reference_No,  I_User, machineIP);
                        break;
                    case OD_AC_OPERATION_VFDELINKED:
                        l_sb_SQL.AppendLine(" OCM_DeLink_Verified_YN = 'Y',");
                        l_sb_SQL.AppendLine(" OCM_DeLink_Verified_By = '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Delink_Verified_By) + "',");
                        l_sb_SQL.AppendLine(" OCM_DeLink_Verified_At = getdate()");

                        blnAuditSQL = DB_Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_VFDELINKED, P_OD_Collateral_Master.strOCM_Reference_No, I_User, machineIP);
                        break;
                }

                // Rows are selected by collateral type and reference number together, and every
                // row matching both is updated.
                l_sb_SQL.AppendLine(" WHERE");
                l_sb_SQL.AppendLine(" OCM_Collateral_Type = '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Collateral_Type) + "'");
                l_sb_SQL.AppendLine(" AND OCM_Reference_No = '" + Get_SQL_Safe_Value(P_OD_Collateral_Master.strOCM_Reference_No) + "'");

                if (l_DBAccess.ExecuteSQL(l_sb_SQL.ToString()))
                {
                    // Even when the update executed, a false audit result makes the method return
                    // RES_ERROR.
                    if (blnAuditSQL)
                    {
                        return Database_Transaction_Response.RES_OK;
                    }
                    else
                    {
                        if (blnUseNewTransaction)
                        { l_DBAccess.RollBackTransaction(true); }

                        return Database_Transaction_Response.RES_ERROR;
                    }
                }
                else
                {
                    if (blnUseNewTransaction)
                    { l_DBAccess.RollBackTransaction(true); }

                    return Database_Transaction_Response.RES_ERROR;
                }
            }
            catch (Exception)
            {
                // Any exception raised in the try is reported as RES_ERROR with no further detail.
                return Database_Transaction_Response.RES_ERROR;
            }
            finally
            {
                l_DBAccess = null;
            }
        }

        #endregion

    }
}

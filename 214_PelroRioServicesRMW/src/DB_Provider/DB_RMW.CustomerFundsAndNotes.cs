/*
 * Reads and writes fund, note, rollover, call-history and saved-filter data through a database
 * accessor obtained from PELRORIO_DB_FACTORY. Most methods follow one pattern: put an accessor for
 * the common or customer database into the shared I_dbConn field, build SQL with table names
 * qualified by PELRORIO_DBN database names, bind inputs as parameters, run a table, scalar,
 * statement or stored-procedure call, and rethrow any exception. Most methods clear I_dbConn in
 * finally, so the next call starts without an accessor. DB_Update_Notes_Remarks writes
 * Call_History rows, and DB_Check_Notes_Present_For_Customer and DB_GetCellNoFromCallHistoy read
 * them back through CH_Misc1 and CH_Misc2. DB_Check_Duplicate_Filters and DB_Delete_Saved_Filters
 * both work on Get_Filters by filter name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.RMW.DB_Provider
{
    partial class DB_RMW
    {
        /// <summary>
        /// Returns the Data_Value of the Common_Data row whose Data_Type is 'timeout', converted to
        /// a string.
        /// </summary>
        internal string DB_GetCutOffTimeFromCommonData()
        {
            // This local strSQL shadows the class-level builder, so the shared one is not touched
            // here.
            StringBuilder strSQL = null;
            try
            {
                // The accessor is stored in the shared field, and this method's finally does not
                // clear it, so it stays set after the call returns.
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                strSQL = new System.Text.StringBuilder();
                // The filter value is a literal in the SQL text, so this query binds no
                // parameters.
                strSQL.AppendLine(" SELECT Data_Value From " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Common_Data" + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " Where Data_Type='timeout' ");
                       
                // Only the first row's first column is used. If no 'timeout' row exists, Rows[0]
                // throws IndexOutOfRangeException.
                return I_dbConn.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();


            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
               
            }
        }

        /// <summary>
        /// The result is a one-row table with two text columns. Cash balance is looked up by
        /// currency and account, and holding is looked up by fund and facility.
        /// </summary>
        internal DataTable DB_GetFundBalanceAndHolding(string strCurrency, string I_strAccountNo, string I_strFacilityCode, string strFundCode)
        {
            // These are locals as well. Neither the shared strSQL nor a shared parameter list is
            // involved.
            StringBuilder strSQL = null;
            List<IDbDataParameter> l_arrMasterParams = null;
            List<IDbDataParameter> l_arrMasterParams1 = null;
            try
            {               
                DataTable dt = new DataTable("dt");
                // Both values start empty and are then replaced by the two scalar results. The
                // table is built only after both queries have succeeded.
                string strCashBal = "";
                string strCurrentHolding = "";

                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                strSQL = new System.Text.StringBuilder();
                l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                l_arrMasterParams1 = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // The first query calls get_cash_balance with currency and account, and reads only
                // the single value it returns.
                strSQL.AppendLine(" select " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + ".dbo.get_cash_balance(@currency,@AccountNumber) as Cash_Bal ");

                // All four inputs are trimmed, so any null argument throws NullReferenceException.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@AccountNumber", I_strAccountNo.Trim(), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@currency", strCurrency.Trim(), System.Data.DbType.String));

                strCashBal = (I_dbConn.ExecuteStringScalar(strSQL.ToString(), l_arrMasterParams.ToArray(), ""));

                // A fresh builder and a separate parameter list keep the second query from
                // carrying the first query's text or parameters.
                strSQL = new System.Text.StringBuilder();

                // This query also aliases its result as Cash_Bal, but the value is stored under
                // Current_Holdings below.
                strSQL.AppendLine(" select " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + ".dbo.Get_Cash_Balance_Qty(@FundCode,@FacilityCode) as Cash_Bal ");

                l_arrMasterParams1.Add(I_dbConn.GetINParameter("@FacilityCode", I_strFacilityCode.Trim(), System.Data.DbType.String));
                l_arrMasterParams1.Add(I_dbConn.GetINParameter("@FundCode", strFundCode.Trim(), System.Data.DbType.String));
         
                strCurrentHolding = (I_dbConn.ExecuteStringScalar(strSQL.ToString(), l_arrMasterParams1.ToArray(), ""));

                // Columns added by name alone are of type string, which is why both values are
                // kept as text.
                dt.Columns.Add("Cash_Bal");
                dt.Columns.Add("Current_Holdings");
                dt.AcceptChanges();

                // Rows.Add() with no values appends one empty row. The two assignments below then
                // fill it by column name.
                dt.Rows.Add();

                dt.Rows[0]["Cash_Bal"] = strCashBal;
                dt.Rows[0]["Current_Holdings"] = strCurrentHolding;

                // The second AcceptChanges leaves the added row in the Unchanged state, so callers
                // see no pending changes.
                dt.AcceptChanges();

                return dt;

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // As in DB_GetCutOffTimeFromCommonData, I_dbConn is left set after this method
                // returns.
                strSQL = null;
                l_arrMasterParams = null;
                l_arrMasterParams1 = null;
            }
        }

        /// <summary>
        /// Reads from the customer database rather than the common one. It returns every AccountNo
        /// recorded for the trimmed customer id, and a null id throws on Trim.
        /// </summary>
        internal DataTable DB_GetCustomerAccountDetails(string I_strCustomerId)
        {
            try
            {
                // From here on, methods use the class-level strSQL and reset it to null in
                // finally.
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CustomerDbName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                DataTable dt = new DataTable();

                // The result can hold several accounts for one customer, one per row.
                strSQL.AppendLine(" Select AccountNo from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName) + "..CustomerDetails " + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " ");
                strSQL.AppendLine(" Where CustomerId=@I_strCustomerId ");

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@I_strCustomerId", (I_strCustomerId.Trim()), System.Data.DbType.String));
                // The earlier empty tables are discarded, because dt is replaced by the table
                // GetDataTable returns.
                dt = new DataTable();

                dt = I_dbConn.GetDataTable(strSQL.ToString(), l_arrMasterParams.ToArray());
                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Sets NAV, transaction type and units on the Funds_Trade_Setup template row of a note,
        /// and returns whatever ExecuteSQL reports. All four inputs are trimmed, so a null argument
        /// throws before the update.
        /// </summary>
        internal bool DB_UpdateNAV(string strNAV, string TranType, string strSRNO, string strUnits)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine(" update " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Funds_Trade_Setup " + (SVCLib.Core.DB.DB_Com_Methods.WRLC()) + " ");
                // The row to update is found through Note_Master.Template_Sr_No for the given
                // note. Investment_Type is recomputed from each matched row's own
                // Investment_Account.
                strSQL.AppendLine(" set NAV=@NAV, Transaction_Type=@TranType,UnitsToFill=@Units, Investment_Type="+ (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + ".dbo.UCP_Get_Investment_type(Investment_Account) where sr_no=(select Template_Sr_No from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_Master where Note_Master_Id= @sr_no )");

                // NAV is bound as text, exactly as passed after trimming. Only the units value has
                // its separators removed.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NAV", (strNAV.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@TranType", (TranType.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@sr_no", (strSRNO.Trim()), System.Data.DbType.String));
                // Thousands separators are removed before binding, so "1,250.50" is sent as
                // "1250.50".
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@Units", (strUnits.Trim().Replace(",", "")), System.Data.DbType.String));
                bool success = I_dbConn.ExecuteSQL(strSQL.ToString(), l_arrMasterParams.ToArray());
                if (success == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception unchanged. Callers get the database
                // error rather than a false result.
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the template code of the note's template, prefixed with 'KO' in the barrier
        /// case. The id is bound untrimmed.
        /// </summary>
        internal String DB_GetTemplateName(string strNoteMasterId)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // The 'KO' prefix is added only for ELN templates whose note has a non-zero
                // barrier. For example, Template_Code 'ELN' with C_Note_Barrier_PC 80 returns
                // 'KOELN'. A null or 0 barrier returns the plain code.
                strSQL.AppendLine(" SELECT (CASE WHEN ISNULL(Convert(FLOAT, C_Note_Barrier_PC), 0) <> 0 AND LTRIM(RTRIM(ISNULL(TM.Template_Code, ''))) = 'ELN' THEN 'KO' + TM.Template_Code ");
                strSQL.AppendLine(" ELSE TM.Template_Code END) Template FROM " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Template_Master TM WITH (NOLOCK) ");
                strSQL.AppendLine(" INNER JOIN " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_Master NM WITH (NOLOCK) ON TM.Template_Id = NM.Template_Id ");
                strSQL.AppendLine(" where NM.Note_Master_Id = @NoteMasterId ");

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NoteMasterId", (strNoteMasterId), System.Data.DbType.String));
                
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), l_arrMasterParams.ToArray(), "");
            }
            catch (Exception e)
            {

                throw e;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns a table with the Remarks column of the matching note. The table is empty when no
        /// note has that id.
        /// </summary>
        internal DataTable DB_GetProductRemark(string strNoteMasterId)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine(" Select Remarks from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_Master WITH (NOLOCK) ");
                strSQL.AppendLine(" Where Note_Master_Id=@NoteMasterId ");

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NoteMasterId", (strNoteMasterId), System.Data.DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), l_arrMasterParams.ToArray());

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// The "Dummy" table is only a placeholder: the stored procedure's table replaces it. On an
        /// exception the method rethrows, so the placeholder is never returned.
        /// </summary>
        public DataTable DB_GetNoteMasterDetails(string strNoteMasterId)
        {
            DataTable dt = new DataTable("Dummy");         
            try
            {
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NoteMasterId", (strNoteMasterId.Trim()), System.Data.DbType.String));
                // Note master and deal details for rollover come from stored procedures, so the
                // returned columns are defined by those procedures.
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_NOteMasterDataForRollover_RMW", l_arrMasterParams.ToArray());
                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Same pattern as DB_GetNoteMasterDetails, keyed by the trimmed workflow note deal id. The
        /// columns come from USP_Get_DealDetailsForRollover_RMW.
        /// </summary>
        public DataTable DB_GetWflNoteDealDetails(string strNoteDealId)
        {
            DataTable dt = new DataTable("Dummy");       
            try
            {
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@WflNoteDealId", (strNoteDealId.Trim()), System.Data.DbType.String));
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_DealDetailsForRollover_RMW", l_arrMasterParams.ToArray());
                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the bool that ExecuteStoredProc reports for USP_UpdateRolloverFlag_RMW.
        /// </summary>
        public bool DB_UpdateRolloverflag(string strRolloveredDealId)
        {
            DataTable dt = new DataTable("Dummy");
          
            try
            {
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                IDbDataParameter[] l_arrMasterParams = new IDbDataParameter[1];
                // This parameter is built directly as a SqlParameter instead of through
                // GetINParameter. A null id throws on Trim first.
                l_arrMasterParams[0] = new SqlParameter("@RolloveredDealId", strRolloveredDealId.Trim());

                if (I_dbConn.ExecuteStoredProc("USP_UpdateRolloverFlag_RMW",l_arrMasterParams))
                {
                    return true;
                }
                else                {                 
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        public DataTable DB_GetDealRolloverFlag(string strRolloverDealId)
        {
            DataTable dt = new DataTable("Dummy");   
            try
            {
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@RolloveredDealId", (strRolloverDealId.Trim()), System.Data.DbType.String));
                dt = I_dbConn.GetDataTableFromStProc("USP_Get_DealRolloverFlag_RMW", l_arrMasterParams.ToArray());
                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the procedure's field rows with two extra empty string columns. If the procedure
        /// ever returned a column named TargetFieldValue or ImageFieldValue, Columns.Add would
        /// throw DuplicateNameException.
        /// </summary>
        public DataTable DB_GetRMWMetadataFields(string strTemplateId)
        {
            try
            {
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@TemplateId", (strTemplateId.Trim()), System.Data.DbType.String));                
                DataTable dt = I_dbConn.GetDataTableFromStProc("USP_GetRMWMetadataFields", l_arrMasterParams.ToArray());
                // These two columns arrive empty and are left for callers to fill per field.
                dt.Columns.Add("TargetFieldValue");
                dt.Columns.Add("ImageFieldValue");               
                return dt;
            }
            catch (Exception e)
            {
                throw e;
               
            }
            finally
            {                
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the matching call-history rows, so an empty table means no call has been logged
        /// for this customer and note.
        /// </summary>
        internal DataTable DB_Check_Notes_Present_For_Customer(string CustID, string strNoteMasterID)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // The rows match on CH_Misc1 as customer id and CH_Misc2 as note master id, the
                // columns DB_Update_Notes_Remarks writes them to.
                strSQL.AppendLine(" Select CH_Misc1,CH_Misc2 from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Call_History WITH (NOLOCK) ");
                strSQL.AppendLine(" Where CH_Misc1=@CustID and CH_Misc2=@strNoteMasterID ");

                // The ids are bound as given, without trimming, so stray spaces will not match the
                // trimmed values stored by the insert.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@CustID", (CustID), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@strNoteMasterID", (strNoteMasterID), System.Data.DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), l_arrMasterParams.ToArray());

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Every string argument is trimmed before binding, so any null argument throws
        /// NullReferenceException before the insert runs.
        /// </summary>
        internal bool DB_Update_Notes_Remarks(string I_strNoteMasterID, string I_Notes_Remarks, string I_Customer_Name, string I_LoginID, string I_strCallDuration, string FollowUp, string CallPriority, string CallDirection, string I_strPhoneNumber,string I_CustID,string I_CallDirection)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // Values pair with the listed columns by position. CH_RM_Name receives the login
                // id and CH_Call_Notes the notes text, so any added column needs its value in the
                // same position.
                strSQL.AppendLine(" Insert into " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Call_History " + (SVCLib.Core.DB.DB_Com_Methods.WRLC()) + " ");
                strSQL.AppendLine(" (CH_ID,CH_Client_Name,CH_RM_Name,CH_Call_Direction,CH_Call_Notes,CH_Remark,CH_Priority,CH_Call_Duration,");
				// CH_SuccessfulYN is always written as 'Y'.
				strSQL.AppendLine(" CH_SuccessfulYN,CH_Phone_Number,CH_Call_Date,CH_Call_Time,CH_Misc1,CH_Misc2 ,CH_Misc5 )");
                // CH_ID comes from the table's current highest CH_ID plus one, inside the same
                // insert; for example, if the highest is 41, the new row gets 42.
                strSQL.AppendLine("values((select isnull(max(ch_id), 0) + 1 from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Call_History with (updlock, holdlock)),@Customer_Name,@strLoginID,@I_CallDirection,@Notes_Remarks,@FollowUp,@CallPriority,@I_strCallDuration,'Y',@I_strPhoneNumber,");
                // The date and time both come from the database server clock, not the caller's.
                // CONVERT(TIME(0)) keeps whole seconds only.
                strSQL.AppendLine("GETDATE(),CONVERT(TIME(0), GETDATE()) ,@I_CustID,@NOTE_MASTER_ID_FOR_Update_Remarks ,@CallDirection)");
                

                // The parameter names do not line up with their columns. The note master id goes
                // to CH_Misc2 and I_CustID goes to CH_Misc1. DB_Check_Notes_Present_For_Customer
                // and DB_GetCellNoFromCallHistoy look rows up by these two columns.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NOTE_MASTER_ID_FOR_Update_Remarks", (I_strNoteMasterID.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@Notes_Remarks", (I_Notes_Remarks.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@Customer_Name", (I_Customer_Name.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@strLoginID", (I_LoginID.Trim()), System.Data.DbType.String));
                // FollowUp is stored in CH_Remark, not in a follow-up column.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@FollowUp", (FollowUp.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@CallPriority", (CallPriority.Trim()), System.Data.DbType.String));
                // CallDirection is stored in CH_Misc5, while I_CallDirection fills
                // CH_Call_Direction. Swapping the two arguments changes which column each value
                // lands in.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@CallDirection", (CallDirection.Trim()), System.Data.DbType.String));

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@I_strCallDuration", (I_strCallDuration.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@I_strPhoneNumber", (I_strPhoneNumber.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@I_CustID", (I_CustID.Trim()), System.Data.DbType.String));
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@I_CallDirection", (I_CallDirection.Trim()), System.Data.DbType.String));

                // The updlock and holdlock hints on the max(ch_id) subquery hold update range
                // locks until the insert's transaction ends, so a concurrent insert reading the
                // maximum waits for this one.
                bool success = I_dbConn.ExecuteSQL(strSQL.ToString(), l_arrMasterParams.ToArray());
                if (success == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        
        /// <summary>
        /// Returns one CH_Phone_Number for the customer, with CustID bound untrimmed. The query has
        /// no ORDER BY, so when several rows match, the query does not determine which row supplies
        /// the value.
        /// </summary>
        internal string DB_GetCellNoFromCallHistoy(string CustID)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine(" Select CH_Phone_Number from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Call_History WITH (NOLOCK) ");
                // A customer can have many call rows. Only a single value is returned here.
                strSQL.AppendLine(" Where CH_Misc1=@CustID");

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@CustID", (CustID), System.Data.DbType.String));

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), l_arrMasterParams.ToArray(), "");

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns true when at least one Get_Filters row has the trimmed name. A null name throws
        /// on Trim.
        /// </summary>
        internal bool DB_Check_Duplicate_Filters(string I_strFileName)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                DataTable dt = new DataTable();
               
                // The name is trimmed before matching. Any existing row with that name returns
                // true.
                strSQL.AppendLine(" Select GF_ID from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Get_Filters " + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " where GF_Filter_Name=@FileName ");


                l_arrMasterParams.Add(I_dbConn.GetINParameter("@FileName", (I_strFileName.Trim()), System.Data.DbType.String));

                // Only the row count is used. The GF_ID values themselves are not read.
                dt = I_dbConn.GetDataTable(strSQL.ToString(), l_arrMasterParams.ToArray());

                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns whatever ExecuteSQL reports for the delete statement.
        /// </summary>
        internal bool DB_Delete_Saved_Filters(string I_strFilterName)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine(" delete from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Get_Filters ");
                strSQL.AppendLine(" where GF_Filter_Name = @FileName ");

                // The name is matched exactly as given, without trimming, unlike
                // DB_Check_Duplicate_Filters. The delete removes every row with that name.
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@FileName", (I_strFilterName), System.Data.DbType.String));

                bool success = I_dbConn.ExecuteSQL(strSQL.ToString(), l_arrMasterParams.ToArray());
                if (success == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns one row of minimum and maximum yields, prices, strike, coupon, risk score and
        /// LTV values over notes that are active, have an MTM price row, and have not yet matured.
        /// </summary>
        internal DataTable DB_Get_Max_Values()
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                DataTable dt = new DataTable();

                // An aggregate without GROUP BY always returns exactly one row. When no note
                // qualifies, every column in it is null.
                strSQL.AppendLine(" Select Min(NM.Customer_Yield) as Min_Customer_Yield, Max(NM.Customer_Yield) as Max_Customer_Yield, Min(NMP.NMP_Ask_Yield) as Min_Ask_Yield, Max(NMP.NMP_Ask_Yield) as Max_Ask_Yield, ");
                strSQL.AppendLine(" Min(NMP.NMP_Bid_Yield) as Min_bid_Yield, Max(NMP.NMP_Bid_Yield) as Max_Bid_Yield,Min(NMP.NMP_Ask_Price) as Min_Ask_Price, Max(NMP.NMP_Ask_Price) as Max_Ask_Price, ");
                strSQL.AppendLine(" Min(NMP.NMP_Bid_Price) as Min_bid_Price, Max(NMP.NMP_Bid_Price) as Max_Bid_Price, Min(NM.Strike_Price_Percentage) as Min_Strike_Percentage , ");
                strSQL.AppendLine(" Max(NM.Strike_Price_Percentage) as Max_Strike_Percentage, Min(NM.Customer_Price) as Min_Customer_Price, Max(NM.Customer_Price) as Max_Customer_Price,  ");
                strSQL.AppendLine(" Min(NM.Target_Coupon) as Min_Target_Coupon, Max(NM.Target_Coupon) as Max_Target_Coupon, Min(NM.Note_Product_Rating) as Min_Risk_Score,  ");
                strSQL.AppendLine(" Max(NM.Note_Product_Rating) as Max_Risk_Score, MAX(NM.NM_Bonds_LTV) as Max_LTV , MIN(NM.NM_Bonds_LTV) Min_LTV ");
                strSQL.AppendLine(" , MAX(NM.NM_Bonds_LTV2) as Max_LTV2 , MIN(NM.NM_Bonds_LTV2) Min_LTV2 ");
                strSQL.AppendLine("from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_Master NM " + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " ");
                strSQL.AppendLine(" , " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_MTM_Price NMP " + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " ");
                strSQL.AppendLine(" , " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Product_Catalogue_Master PCM " + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " ");
                // PCM has no condition linking it to NM or NMP, so it acts only as a gate. With no
                // active Product_Catalogue_Master row, every result is null. With several active
                // rows, the repeated combinations leave the minima and maxima unchanged.
                strSQL.AppendLine(" Where NM.Note_Master_ID = NMP.NMP_Note_Master_Id and PCM.PCM_Active_YN ='Y' ");
                // Maturity is compared by date only, so a note maturing today is still included.
                strSQL.AppendLine(" and  CONVERT(DATE,nm.Maturity_Date) >= CONVERT(DATE, GETDATE()) and nm.Active_YN_Flag = 'Y' ");


                dt = I_dbConn.GetDataTable(strSQL.ToString());
                return dt;

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns Rating_Code and Rating_Rank rows for the trimmed agency code, optionally limited
        /// to a list of ranks. A null rating combination throws on Trim.
        /// </summary>
        internal DataTable DB_GetRatingCodes(string I_strRatingCombination, string I_strAgencyCode)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                DataTable dt = new DataTable();


                strSQL.AppendLine(" Select Rating_Code, Rating_Rank from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Bond_Rating_Master " + (SVCLib.Core.DB.DB_Com_Methods.WNLC()) + " ");               
                strSQL.AppendLine(" WHERE Agency_Code=@AgencyCode ");
                l_arrMasterParams.Add(I_dbConn.GetINParameter("@AgencyCode", (I_strAgencyCode.Trim()), System.Data.DbType.String));
                // "ALL" in any letter case skips the rank filter, so every rating for the agency
                // is returned.
                if (I_strRatingCombination.Trim().ToUpper() != "ALL")
                {
                    // Each comma-separated rank gets its own parameter, after surrounding spaces
                    // and single quotes are stripped. For example, "'1', '3'" binds @Rank0='1' and
                    // @Rank1='3' and appends IN (@Rank0,@Rank1).
                    string[] l_arrRanks = I_strRatingCombination.Trim().Split(',');
                    List<string> l_arrRankParams = new List<string>();
                    for (int i = 0; i < l_arrRanks.Length; i++)
                    {
                        l_arrRankParams.Add("@Rank" + i);
                        l_arrMasterParams.Add(I_dbConn.GetINParameter("@Rank" + i, l_arrRanks[i].Trim().Trim('\''), System.Data.DbType.String));
                    }
                    // Only the generated parameter names go into the SQL text; the rank values
                    // stay bound. A trailing comma, as in "1,3,", adds @Rank2 bound to an empty
                    // value.
                    strSQL.AppendLine(" AND Rating_Rank IN (" + string.Join(",", l_arrRankParams) + ") ");
                }

                dt = I_dbConn.GetDataTable(strSQL.ToString(), l_arrMasterParams.ToArray());
                return dt;

            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the note's Settlement_Amount as a double, read as a string scalar and then
        /// converted.
        /// </summary>
        internal double DB_GetMinimumHoldingCriteria(string NoteMasterID)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // ISNULL turns a null Settlement_Amount into 0, so a note that exists but has no
                // amount yields 0.0.
                strSQL.AppendLine(" Select ISNULL(Settlement_Amount,0) AS Settlement_Amount from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_Master WITH (NOLOCK) ");
                strSQL.AppendLine(" Where Note_Master_ID=@NoteMasterID");

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NoteMasterID", (NoteMasterID.Trim()), System.Data.DbType.String));

                return Convert.ToDouble(I_dbConn.ExecuteStringScalar(strSQL.ToString(), l_arrMasterParams.ToArray(), ""));
            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Lists fund name, code and currency for funds whose names contain the input and that also
        /// have matching active asset and cross definitions and at least one note. Results are
        /// sorted by fund code.
        /// </summary>
        internal System.Data.DataTable DB_GetFundsDetails(string inputFundName, string templatecode = "Fund_Setup")
        {
            IDbDataParameter[] l_objParam = null;
           
            try
            {
                strSQL = new System.Text.StringBuilder();
                // An existing accessor is reused if one is set, but the finally block clears it,
                // so the next call creates a fresh one.
                if (I_dbConn == null)
                {
                    I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                }
                DataTable dt = new DataTable();
                // A one-element array is enough, because the query binds only @inputFundName.
                l_objParam = new IDbDataParameter[1];
               

                // templatecode is placed directly into the query as a table name and cannot be
                // bound as a parameter. It defaults to Fund_Setup.
                strSQL.AppendLine(" SELECT FPM.FundName as fundName, FPM.FundCode as fundCode, FPM.Fund_Currency as fundCcy FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + ".." + templatecode + " FPM WITH (NOLOCK) ");
                // The fund must also have an active AssetDef row whose Code is the fund code and
                // whose QuotedAgainst is the fund currency.
                strSQL.AppendLine(" INNER JOIN " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName) + "..AssetDef AD WITH (NOLOCK) ON FPM.FundCode = AD.Code AND fpm.Fund_Currency = AD.QuotedAgainst and ad.ActivationFlag='1' ");
                strSQL.AppendLine(" INNER JOIN " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName) + "..CrossDef CD ");
                // A fund is listed only if its active cross is coded as fund code, " - ",
                // currency. For example, fund "ABC" in "USD" must match CrossDef code "ABC - USD".
                strSQL.AppendLine(" WITH (NOLOCK) ON fpm.FundCode + ' - ' + FPM.Fund_Currency = CD.Code and cd.ActivationFlag='1' ");
                // The inner join to NOTE_MASTER drops funds that have no note built on this
                // template row.
                strSQL.AppendLine(" INNER JOIN " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..NOTE_MASTER NM ").Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).Append(" ON NM.TEMPLATE_SR_NO = FPM.SR_NO AND NM.TEMPLATE_ID = FPM.TEMPLATE_ID ");
                // The name is matched anywhere in FundName, so "Gro" also finds "Global Growth".
                strSQL.AppendLine(" WHERE FPM.FundName like '%'+@inputFundName+'%'");              
                strSQL.AppendLine(" ORDER BY fundCode ASC ");

                

                // The name is bound untrimmed and concatenated into the LIKE pattern, so any % or
                // _ it contains acts as a wildcard.
                l_objParam[0] = I_dbConn.GetINParameter("@inputFundName", inputFundName, System.Data.DbType.String);

                dt = I_dbConn.GetDataTable(strSQL.ToString(), l_objParam);


                return dt;
            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }


        /// <summary>
        /// Returns the note's four minimum-amount fields under their alias names, in one row per
        /// matching note. The id is trimmed, so a null id throws first.
        /// </summary>
        internal DataTable DB_GetAmountValidationFields(string NoteMasterID)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                I_dbConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> l_arrMasterParams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // The aliases rename the stored columns, for example Minimum_Tolerence_Amount
                // becomes MinimumSIPInstallment. Callers read the alias names.
                strSQL.AppendLine(" Select Minimum_Tolerence_Amount AS MinimumSIPInstallment, Minimum_Redemption AS MinimumSWPInstallment, Minimum_Investment_Amount AS MinimumInitialInvestment, Minimum_Subsequent_Amount AS MinimumSubsequentInvestment from " + (SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName) + "..Note_Master WITH (NOLOCK) ");
                strSQL.AppendLine(" Where Note_Master_ID=@NoteMasterID");

                l_arrMasterParams.Add(I_dbConn.GetINParameter("@NoteMasterID", (NoteMasterID.Trim()), System.Data.DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), l_arrMasterParams.ToArray());
            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
    }
}

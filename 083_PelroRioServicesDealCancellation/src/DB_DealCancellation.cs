/*
 * Cancels DCD deals in SQL Server and records the side effects of each cancellation; it also
 * provides lookups for deal details, deletion reasons, event offsets, holidays, penalty options
 * and year bases. ProcessDCDDL drives the work for each attached deal. It flags the deal,
 * deactivates its FX option row, and for split or multi-entry reasons rebuilds one consolidated FX
 * row from the legs still active. It then stamps reasons, processing status and rollover links,
 * and optionally sends an interface request and queues an email. Most writer helpers follow one
 * ownership rule: when handed an accessor they work inside the caller's transaction, and when
 * handed null they open, commit or roll back their own. The fields strSQL and oConn are shared
 * scratch state that most methods replace, so calls overlapping on one instance would overwrite
 * each other's builder and accessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.OleDb;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.InterfaceCaller.DataContracts;
using PelroRio.Services.InterfaceCaller;


namespace PelroRio.Services.DealCancellation
{
    /// <summary>
    /// Holds no connection between calls. Methods obtain an accessor from PELRORIO_DB_FACTORY for
    /// the DCD database name, and table names carry database prefixes read from PELRORIO_DBN, so
    /// one accessor can reach tables in the Common, Definition and DCD databases through three-part
    /// names.
    /// </summary>
    class DB_DealCancellation
    {

        /// <summary>
        /// Shared statement builder. Every method that builds SQL assigns a fresh instance before
        /// appending, so a helper that used it in the middle of another statement's construction
        /// would replace that statement. In this class, nested helper calls happen only after the
        /// owner's statement has run, and Get_Next_FX_DealNo builds into a local builder instead.
        /// </summary>
        StringBuilder strSQL = null;
        /// <summary>
        /// Shared accessor. The lookup methods set it on entry and clear it in finally.
        /// ProcessDCDDL sets it and keeps it for its whole loop. SetDealsFXData reads it for
        /// ColumnExists checks, so on a given instance that method needs an earlier assignment, as
        /// ProcessDCDDL provides. Helpers that take a parameter named oConn hide this field and use
        /// the argument instead.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Receives the error messages written by the catch blocks; it is set once by the
        /// constructor and not replaced afterwards.
        /// </summary>
        NDLib.Core.Com.Logger oLogger = null;


        /// <summary>
        /// Only stores the logger; no database work happens until a method is called. A null logger
        /// goes unnoticed until a catch block tries to log through it and throws a
        /// NullReferenceException from inside the handler.
        /// </summary>
        public DB_DealCancellation(NDLib.Core.Com.Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Runs stored procedure usp_DealDetails with five filter values, all bound as strings, so
        /// the date filters reach the procedure as text in whatever form the caller supplied. The
        /// call sits between BeginTransaction and CommitTransaction on a new accessor. The table
        /// from GetDataTableFromStProc is returned as is. Any failure is logged and rethrown
        /// wrapped in PelroRioServiceException, and finally clears the shared fields whatever the
        /// outcome.
        /// </summary>
        public DataTable DB_Get_DealDetails(String DealNo,String Deal_Type,String Entity_ID,String FromDate,String ToDate)
        {
            // Each call obtains a new accessor from the factory; none is cached between calls, and
            // this assignment replaces whatever accessor the shared field held before.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            strSQL = new StringBuilder();
            DataTable dtDealDetails = new DataTable();          
            try
            {
                // The array is created as SqlParameter[] but typed through IDbDataParameter, the
                // interface that the accessor's query methods accept.
                IDbDataParameter[] ParamArray = new SqlParameter[5];
                ParamArray[0] = new SqlParameter("@DealNo", DealNo);
                ParamArray[1] = new SqlParameter("@Deal_Type", Deal_Type);
                ParamArray[2] = new SqlParameter("@Entity_ID", Entity_ID);
                ParamArray[3] = new SqlParameter("@FromDate", FromDate);
                ParamArray[4] = new SqlParameter("@ToDate", ToDate);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                dtDealDetails = oConn.GetDataTableFromStProc("usp_DealDetails", ParamArray);
                oConn.CommitTransaction(OnErrorAction.RollBack,true);
                int RecordCount = dtDealDetails.Rows.Count;
                return dtDealDetails;
            }
            catch (Exception ex)
            {
                // Only the exception message goes to the log; the full exception, with its stack,
                // travels to the caller inside the PelroRioServiceException built next.
                oLogger.LogErrorMessage("Error in function 'DB_Get_DealDetails' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Because the shared accessor is cleared here, any later method on this instance
                // that reads the field oConn rather than a parameter must assign it first.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the short-term year basis stored for a currency code in the Definition
        /// database's AssetDef table, as text for the caller to parse. When no row matches, Rows[0]
        /// throws. Like any other failure, that is logged and rethrown wrapped in
        /// PelroRioServiceException. When several rows share a code, only the first returned is
        /// read.
        /// </summary>
        public string DB_Get_Days_ForDepoCcy(string I_strDepCcy)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            strSQL = new StringBuilder();
            DataTable dtGetDays = new DataTable();
            IDbDataParameter[] ParamArray = new IDbDataParameter[1];
            try
            {
                // NOLOCK lets the read proceed without waiting for writers' locks, so it can also
                // see changes that have not yet been committed.
                strSQL.AppendLine("Select YearBasisShortTerm FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK)  WHERE Code=@I_strDepCcy ");
                ParamArray[0] = oConn.GetINParameter("@I_strDepCcy", I_strDepCcy, System.Data.DbType.String);
                dtGetDays = oConn.GetDataTable(strSQL.ToString(), ParamArray);
                // DBNull converts to an empty string through ToString, so a NULL
                // YearBasisShortTerm comes back as "" rather than causing an exception.
                return dtGetDays.Rows[0]["YearBasisShortTerm"].ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Days_ForDepoCcy' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists active FXO deletion reasons from the Common database, narrowing by entity, product
        /// and reason code only for fields that are non-empty. Each row pairs FXO_Reason_ID with
        /// display text that joins the external code and long name with a pipe: code R1 with name
        /// Duplicate becomes "R1|Duplicate". No transaction is used, and failures are logged and
        /// rethrown wrapped.
        /// </summary>
        public DataTable DB_Get_FXO_Deletion_Reason( DC_DeletionReasonParam oDC_DeletionReasonParam)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            strSQL = new StringBuilder();
            DataTable dtReason = new DataTable();            
            try
            {
                // DISTINCT applies to the pair of ID and display text, so two rows with the same
                // ID but different codes or names both appear in the result.
                strSQL.AppendLine("SELECT DISTINCT FXO_Reason_ID,FXO_External_Reason_Code + '|' + FXO_Reason_Long_Name AS FXO_Reason_Long_Name FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName+"..FXO_Deletion_Reason WITH(NOLOCK)");
                strSQL.AppendLine(" where FXO_Reason_Active_YN = 'Y'");
                // An empty EntityID adds no entity clause, so reasons for every entity are
                // returned. The same rule, empty meaning no filter, applies to the product and
                // reason fields below.
                if (oDC_DeletionReasonParam.EntityID != "")
                {
                    strSQL.AppendLine(" AND  Entity_Id = @Entity_Id ");                   
                }
                if (oDC_DeletionReasonParam.Product_Code != "")
                {
                    // Product_Code is mapped to Product_ID through a scalar subquery on
                    // Product_Class. If that subquery returns more than one row, SQL Server raises
                    // an error, which is logged and rethrown. If it returns none, the comparison
                    // is NULL and no reasons match.
                    strSQL.AppendLine(" AND (Product_ID = ( select Product_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class where Product_Code =@Product_Code))");                   
                }
                if (oDC_DeletionReasonParam.Reason != "")
                {
                    strSQL.AppendLine(" and FXO_Reason_Code = @str_ReasonCode");                    
                }
                // All three parameters are bound every time, even when their clauses were skipped;
                // the statement simply does not reference the ones it does not need.
                IDbDataParameter[] ParamArray = new SqlParameter[3];
                ParamArray[0] = new SqlParameter("@str_ReasonCode", oDC_DeletionReasonParam.Reason);
                ParamArray[1] = new SqlParameter("@Product_Code", oDC_DeletionReasonParam.Product_Code);
                ParamArray[2] = new SqlParameter("@Entity_Id", oDC_DeletionReasonParam.EntityID);
                dtReason = oConn.GetDataTable(strSQL.ToString(), ParamArray);
                int RecordCount = dtReason.Rows.Count;
                return dtReason;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_FXO_Deletion_Reason' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads from/to event offset settings for one transaction type from the Common database's
        /// Event_Offset_DaySetting table. An empty transaction mode leaves the result unfiltered by
        /// mode. The entity filter applies only when UseEntityBasedMetaData is exactly "Y"; the
        /// test is case-sensitive, so "y" leaves it off. The ORDER BY is on the column already
        /// fixed by the WHERE clause, so the server decides the order among the returned rows.
        /// </summary>
        public DataTable DB_Read_Meta_Config_EventOffset_DaySetting(string Transaction_Type, string TRANSACTION_Mode, string strEntityId, string UseEntityBasedMetaData)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                strSQL.AppendLine("SELECT From_Event,From_Event_Offset,To_Event,To_Event_Offset");
                strSQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Offset_DaySetting WITH (NOLOCK)");
                strSQL.AppendLine("where Transaction_Type = @Transaction_Type");
                if (TRANSACTION_Mode != "")
                {
                    strSQL.AppendLine(" and Transaction_Mode =@TRANSACTION_Mode");                  
                }
                // Only the literal "Y" switches on entity-based metadata; any other value,
                // including "YES", returns rows for all entities of that type.
                if (UseEntityBasedMetaData == "Y")
                {
                    strSQL.AppendLine(" and Entity_Id =@strEntityId ");           
                }
                strSQL.AppendLine(" order by Transaction_Type ");
                IDbDataParameter[] ParamArray = new SqlParameter[3];
                ParamArray[0] = new SqlParameter("@Transaction_Type", Transaction_Type);
                ParamArray[1] = new SqlParameter("@TRANSACTION_Mode", TRANSACTION_Mode);
                ParamArray[2] = new SqlParameter("@strEntityId", strEntityId);
                dt = oConn.GetDataTable(strSQL.ToString(), ParamArray);
                int RecordCount = dt.Rows.Count;
                return dt;
            }
           
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Read_Meta_Config_EventOffset_DaySetting' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns holiday currency and date pairs from the Common database's HolidayCalendar,
        /// excluding rows typed 'Weekend' in every branch. The WHERE clause is assembled in up to
        /// three pieces, in the order currency list, date window, weekend exclusion. Whichever
        /// piece comes first must open with Where and the later ones with AND. With every argument
        /// at its default, only the weekend exclusion applies.
        /// </summary>
        public DataTable DB_GetHolidayCcyPairs(String strCondition = "", String strFromDate = "", int intTenorDays = 0)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                strSQL.AppendLine("select HolidayCcy,HolidayDate from " + PELRORIO_DBN.Instance().CommonDBName + "..HolidayCalendar With(NOLOCK)");
                // A non-empty strCondition is sent whole as one parameter and expanded into rows
                // by the ParmsToList function in the DCD database; HolidayCcy must be one of those
                // rows.
                if (strCondition != "")
                {
                    strSQL.AppendLine(" Where  HolidayCcy IN (select * From "+PELRORIO_DBN.Instance().DCDDBName+".[dbo].[ParmsToList](@strCondition))");                    
                }
                // The date window needs both a non-blank from date and a non-zero tenor, so a zero
                // tenor switches the window off rather than meaning a single day. With a currency
                // filter present, the window joins with AND; otherwise the else branch opens the
                // WHERE clause itself.
                if (strCondition.Trim() != "" && strFromDate.Trim() != "" && intTenorDays != 0)
                {
                    // BETWEEN includes both ends: a tenor of 30 returns holidays from the from
                    // date through the day 30 days later. SQL Server converts the text parameter
                    // implicitly when it is used inside DATEADD.
                    strSQL.AppendLine(" AND CONVERT(SMALLDATETIME, HolidayDate) BETWEEN CONVERT(SMALLDATETIME, @strFromDate) AND DATEADD(day, @intTenorDays , @strFromDate)");                  
                }
                else if (strFromDate.Trim() != "" && intTenorDays != 0)
                {
                    strSQL.AppendLine(" Where CONVERT(SMALLDATETIME, HolidayDate) BETWEEN CONVERT(SMALLDATETIME, @strFromDate) AND DATEADD(day, @intTenorDays, @strFromDate)");                    
                }
                // This repeats the earlier tests to learn whether a WHERE has already been
                // written. If either filter was added, the weekend exclusion joins with AND;
                // otherwise it starts the clause with Where.
                if (strCondition != "" || (strFromDate.Trim() != "" && intTenorDays != 0))
                {
                    strSQL.AppendLine(" AND Holidaytype <> 'Weekend'");
                }
                else
                {
                    strSQL.AppendLine(" Where Holidaytype <> 'Weekend' ");
                }

                // All three parameters are bound in every case, so the tenor is sent as an int
                // even when no date clause refers to it.
                IDbDataParameter[] ParamArray = new SqlParameter[3];
                ParamArray[0] = new SqlParameter("@strCondition", strCondition);
                ParamArray[1] = new SqlParameter("@strFromDate", strFromDate);
                ParamArray[2] = new SqlParameter("@intTenorDays", intTenorDays);

                dt = oConn.GetDataTable(strSQL.ToString(), ParamArray);               
                int RecordCount = dt.Rows.Count;
                return dt;

            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetHolidayCcyPairs' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// For each supplied contract, queries DealsAccounts for the distinct deal number where
        /// Data_Type is 'D' and Action_Code is 'VE', reusing one parameter slot and reassigning dt
        /// on every pass. An empty array skips the loop and returns the empty table created first.
        /// A null array throws inside the try, and that is logged and rethrown wrapped. Unlike the
        /// lookups above, there is no finally clearing the shared fields.
        /// </summary>
        public DataTable DB_Read_Attached_AC_Details_DLA(ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] ParamArray = new SqlParameter[1];
            try
            {
                // The accessor is obtained once, inside the try, and reused for every query in the
                // loop.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                for (int i = 0; i <= ReadAttachedACDetailsDLADataContract.Length - 1; i++)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("select DISTINCT Deal_No FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts WITH(NOLOCK) ");
                    strSQL.AppendLine(" WHERE Deal_No =@Deal_No AND Data_Type ='D' AND Action_Code = 'VE' ");                   
                    ParamArray[0] = new SqlParameter("@Deal_No", ReadAttachedACDetailsDLADataContract[i].Deal_No);
                    dt = oConn.GetDataTable(strSQL.ToString(), ParamArray);
                    int RecordCount = dt.Rows.Count;
                }
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Read_Attached_AC_Details_DLA' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Cancels each attached deal in turn and returns true once at least one deal has finished
        /// the whole chain and been committed. Every element with a non-empty Deal_No goes through
        /// the steps in a fixed order, each gating the next. The chain flags the deal and resolves
        /// its link number, deactivates the FX row and consolidates split legs, records reasons,
        /// stamps status, clears rollover links, then runs the optional side effects. A failed step
        /// rolls back and moves to the next deal, a failed link lookup returns false at once, and
        /// exceptions are logged and rethrown.
        /// </summary>
        public bool ProcessDCDDL(ParameterForDeleteDataContract oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract, ConfigsDataContract oConfigsDataContract)
        {
            long I_lngOptionID = 0;
            string I_strOptionLinkNo_Out = string.Empty;
            string strCode = string.Empty;
            string Email_Subject = string.Empty;
            string EmailSender_AppID = string.Empty;

            bool blnReturnValue = false;
            bool blnIsSuccess = false;

            // Filled through ref by Read_MurexInfo_From_Database with the aggregated leg data that
            // SetDealsFXData maps into a new DealsFX row.
            DataTable Murex_RecData = new DataTable();
            // Receives the status out-value of DB_Get_Option_Link_Number: "Y" when a Deals_Info
            // row was found and "N" when none was.
            string strSpotDate = "";

            IDbDataParameter[] ParamArray = new SqlParameter[4];
            try
            {
                // This assigns the shared field, not a local. Helpers receive the accessor
                // explicitly as an argument, but SetDealsFXData reads the field directly, so this
                // assignment must happen before consolidation.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
               
                // Becomes true once DealsFX is deactivated for the deal, and false again only if a
                // required consolidation insert fails. It gates the reason, status and rollover
                // updates that follow.
                bool IsDealCancelled = false;
                for (int i = 0; i <= ReadAttachedACDetailsDLADataContract.Length - 1; i++)
                {
                    // Elements with an empty Deal_No are skipped without a rollback, a log entry
                    // or any effect on the return value.
                    if (ReadAttachedACDetailsDLADataContract[i].Deal_No != "")
                    {
                        strSQL = new StringBuilder();
                        // Setting OptionActivationFlag to '1' takes this deal out of later steps.
                        // The consolidation query aggregates only legs whose flag is not '1', and
                        // the relink moves only legs whose flag is '0'.
                        strSQL.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().DCDDBName + "..Deals WITH(ROWLOCK) ");
                        strSQL.Append(" Set OptionActivationFlag = '1' WHERE OptionID = @Deal_No");
                        ParamArray[0] = new SqlParameter("@Deal_No", ReadAttachedACDetailsDLADataContract[i].Deal_No);

                        // If flagging the deal fails, nothing else is attempted for it: the
                        // matching else at the end of the chain rolls back and the loop continues.
                        if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                        {
                            // With AutogenOptionExportDetails set to "Y", the FX row is located
                            // through the deal's Option_Link_No in Deals_Info; with any other
                            // value, the deal number itself is used.
                            if (oConfigsDataContract.AutogenOptionExportDetails == "Y")
                            {
                                if (DB_Get_Option_Link_Number(ReadAttachedACDetailsDLADataContract[i].Deal_No, oConn, ref I_strOptionLinkNo_Out,ref strSpotDate))
                                {
                                    // The link number is used only when a Deals_Info row was found
                                    // and the value is not blank. Convert.ToInt64 accepts
                                    // surrounding spaces, but it throws on other non-numeric text,
                                    // which reaches the outer catch and is rethrown.
                                    if (strSpotDate == "Y" && I_strOptionLinkNo_Out.Trim().Length > 0)
                                    {
                                        I_lngOptionID = Convert.ToInt64(I_strOptionLinkNo_Out);
                                    }
                                }
                                else
                                {
                                    // DB_Get_Option_Link_Number returns false only when its query
                                    // threw. That ends the whole run at once with false, so deals
                                    // later in the array are not processed.
                                    return false;
                                }
                            }
                            else
                            {
                                I_lngOptionID = Convert.ToInt32(ReadAttachedACDetailsDLADataContract[i].Deal_No);
                            }
                            // DB_Update_DealsFX receives the shared accessor, so it neither
                            // commits nor rolls back. Its changes are kept or discarded by this
                            // method's later CommitTransaction or RollBackTransaction.
                            if (DB_Update_DealsFX(Convert.ToString(I_lngOptionID), ReadAttachedACDetailsDLADataContract[i].Reason,oParameterForDeleteDataContract.UserID,oParameterForDeleteDataContract, oConfigsDataContract,oConn))
                            {
                                IsDealCancelled = true;
                                // strCode holds the part of the reason before the first hyphen, or
                                // the first 20 characters when a hyphenated reason is longer than
                                // 20. For example, "Split-Leg2" gives "Split", which passes the
                                // SPLIT test below once upper-cased.
                                if (ReadAttachedACDetailsDLADataContract[i].Reason.ToString().Contains("-") && ReadAttachedACDetailsDLADataContract[i].Reason.Length > 20)
                                {
                                    strCode = ReadAttachedACDetailsDLADataContract[i].Reason.ToString().Substring(0, 20);
                                }
                                else if (ReadAttachedACDetailsDLADataContract[i].Reason.ToString().Contains("-"))
                                {
                                    strCode = ReadAttachedACDetailsDLADataContract[i].Reason.ToString().Substring(0, ReadAttachedACDetailsDLADataContract[i].Reason.IndexOf("-", 0));
                                }
                                // Only these four comparisons trigger consolidation, where the
                                // remaining active legs under the same link are summed into a
                                // replacement FX option row. Each side is upper-cased first, so
                                // "Split" and "SPLIT" behave alike.
                                if ((ReadAttachedACDetailsDLADataContract[i].Reason.ToUpper() == "SPLIT") || (ReadAttachedACDetailsDLADataContract[i].Reason.ToUpper() == "MULTIENTRY") || (strCode.ToUpper() == "SPLIT") || (strCode.ToUpper() == "MULTIENTRY") )
                                {
                                    // Passed as I_blnIsMultiEntry, so the existence check in
                                    // Read_MurexInfo_From_Database looks the number up as an
                                    // Option_Link_No rather than as an OptionId.
                                    blnIsSuccess = true;
                                    // When no remaining legs are found, this returns false and
                                    // consolidation is skipped. IsDealCancelled stays true, so
                                    // cancelling the deal itself still goes ahead.
                                    if (Read_MurexInfo_From_Database(Convert.ToString(I_lngOptionID), blnIsSuccess, ref Murex_RecData, oConfigsDataContract))
                                    {
                                       
                                        // A new contract is created for each consolidation. It is
                                        // filled by reference, and after the insert it holds the
                                        // newly issued FX deal number.
                                        OutputSaveDealDataDataContract oOutputSaveDealDataDataContract = new OutputSaveDealDataDataContract();
                                        // SetDealsFXData fills the contract and also reads the
                                        // oConn field assigned above for its ColumnExists checks.
                                        // Any mapping error it raises is rethrown and ends the run
                                        // through the outer catch.
                                        SetDealsFXData(Murex_RecData, oParameterForDeleteDataContract, oConfigsDataContract, ref oOutputSaveDealDataDataContract);
                                        // The insert issues a new FX deal number and moves the
                                        // surviving legs onto it. If it fails, IsDealCancelled is
                                        // cleared, so this deal's cancellation is rolled back
                                        // below.
                                        if (DB_Insert_DealsFX_Table(I_lngOptionID, oOutputSaveDealDataDataContract, oConn))
                                        {
                                            IsDealCancelled = true;
                                        }
                                        else
                                        {
                                            IsDealCancelled = false;
                                        }
                                    }
                                }
                                // Reached with IsDealCancelled false only when a consolidation
                                // insert failed; that path rolls back everything done for this
                                // deal.
                                if (IsDealCancelled)
                                {
                                    // Writes the reason, unwinding cost, P/L figures, penalty flag
                                    // and source screen to Deals_Info, keyed by the original deal
                                    // number rather than the link number.
                                    if (DB_Update_Old_Deal_Reason(Convert.ToInt64(ReadAttachedACDetailsDLADataContract[i].Deal_No), oParameterForDeleteDataContract,oConn))
                                    {
                                        // A new accessor from the factory replaces the shared
                                        // field here. It is used for the DealsMisc update and for
                                        // every remaining step, commit and rollback for this deal.
                                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                                        strSQL = new StringBuilder();
                                        IDbDataParameter[] ParamArrayOne = new SqlParameter[5];
                                        // Misc5 receives the request-level Reason rather than the
                                        // per-deal reason, Misc2 receives the user, and
                                        // Deletion_ID receives the SubReason.
                                        strSQL.Append("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc WITH(ROWLOCK) Set Misc5 = @Reason,Misc2=@UserID,Deletion_ID= @DeletionID  WHERE OptionID = @Deal_No");
                                        ParamArrayOne[1] = new SqlParameter("@Deal_No", ReadAttachedACDetailsDLADataContract[i].Deal_No.ToString());
                                        ParamArrayOne[2] = new SqlParameter("@Reason", oParameterForDeleteDataContract.Reason);
                                        ParamArrayOne[3] = new SqlParameter("@UserID", oParameterForDeleteDataContract.UserID);
                                        ParamArrayOne[4] = new SqlParameter("@DeletionID", oParameterForDeleteDataContract.SubReason);
                                        if (oConn.ExecuteSQL(strSQL.ToString(), ParamArrayOne))
                                        {
                                            ProcessingStatusDatesDataContract oProcessingStatusDatesDataContract = new ProcessingStatusDatesDataContract();
                                            // Only the deletion and completion stamps are
                                            // requested. DB_Update_Processing_Status adds the
                                            // matching _By columns and any columns it stamps on
                                            // every call.
                                            oProcessingStatusDatesDataContract.Deleted_At = true;
                                            oProcessingStatusDatesDataContract.Completed_At = true;
                                            // DealType is passed empty and defaults to "D" inside.
                                            // Because an accessor is passed, that method leaves
                                            // the transaction to this one. Unlike most helpers it
                                            // rethrows on error, and the outer catch here logs and
                                            // rethrows again.
                                            if (DB_Update_Processing_Status(Convert.ToInt64(ReadAttachedACDetailsDLADataContract[i].Deal_No),oProcessingStatusDatesDataContract, oParameterForDeleteDataContract.UserID,"", oConn))
                                            {
                                                // Clears Rollover_At and Child_Deal_Num for the
                                                // deal's parent, or for the deal itself when it has
                                                // no parent. A deal with no DealsMisc row makes this
                                                // return false, and the deal is rolled back.
                                                if (DB_Undo_Rollover_Parent(Convert.ToInt64(ReadAttachedACDetailsDLADataContract[i].Deal_No), "", oConn))
                                                {

                                                    // The entity ID must parse as an int here. The
                                                    // interface call is made only when the entity's
                                                    // CallInterfaceAfterDealSave_KPLUS setting is true.
                                                    if (SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CallInterfaceAfterDealSave_KPLUS", Convert.ToInt32(oParameterForDeleteDataContract.EntityID), ""))
                                                    {
                                                        // The empty catch after this try swallows any
                                                        // interface failure after CallInterface has logged
                                                        // it, so a downstream failure does not stop this
                                                        // deal from being committed.
                                                        try
                                                        {
                                                            String sTemplateCode = "";
                                                            // The template is UNWIND_TRADE only for that reason
                                                            // code, compared case-insensitively. Every other
                                                            // reason code, including an empty one, sends
                                                            // CANCEL_TRADE.
                                                            if (oParameterForDeleteDataContract.ReasonCode.ToUpper() == "UNWIND_TRADE")
                                                            { sTemplateCode = "UNWIND_TRADE"; }
                                                            else
                                                            { sTemplateCode = "CANCEL_TRADE"; }
                                                            // The entity ID goes in as both the entity and the
                                                            // CSV-mapped entity. The event code is empty, and
                                                            // the business date is the server clock formatted as
                                                            // default DateTime text for the current culture.
                                                            CallInterface(ReadAttachedACDetailsDLADataContract[i].Deal_No, oParameterForDeleteDataContract.EntityID, oParameterForDeleteDataContract.UserID
                                                                , ReadAttachedACDetailsDLADataContract[i].ProductCode, oParameterForDeleteDataContract.EntityID, "", sTemplateCode, System.DateTime.Now.ToString());

                                                        }
                                                        catch (Exception) { }

                                                    }

                                                    //// Email RAISE
                                                                                                    
                                                    if (oConfigsDataContract.EmailDealDeletionAction == "Y")
                                                    {
                                                        // For deal 1001 deleted for Duplicate by user U1,
                                                        // the subject reads "Deal No  1001 is deleted due to
                                                        // Duplicate by  U1", keeping the double spaces
                                                        // written in the literals.
                                                        Email_Subject = "Deal No  " + ReadAttachedACDetailsDLADataContract[i].Deal_No + " is deleted due to " + oParameterForDeleteDataContract.Reason + " by  " + oParameterForDeleteDataContract.UserID;
                                                        // Builds a "||"-separated record of deal, action,
                                                        // reason, user and server time. Each space in the
                                                        // formatted time becomes " ~", so "A B" would read
                                                        // "A ~B".
                                                        EmailSender_AppID = ReadAttachedACDetailsDLADataContract[i].Deal_No + "||Deleted||" + oParameterForDeleteDataContract.Reason + "||" + oParameterForDeleteDataContract.UserID + "||" + NDLib.Core.Com.Core_Date.PelroRioDateTime(oParameterForDeleteDataContract.GlobalServerDate).Replace(" ", " ~");
                                                        // By parameter order, the "||" record becomes the
                                                        // email body, "1" the priority and "DELETION" the
                                                        // sender app ID. The insert joins the current
                                                        // transaction, but its result does not decide the
                                                        // return value, because the following line sets it
                                                        // to true either way.
                                                        if (DB_Insert_Email_Outbox_Table(oConfigsDataContract, Email_Subject, EmailSender_AppID, "1", "DELETION",oParameterForDeleteDataContract, oConn))
                                                        {
                                                            blnReturnValue = true;
                                                        }
                                                    }


                                                    blnReturnValue = true;
                                                    // This commit covers every write made on this
                                                    // accessor for the deal, including writes by helpers
                                                    // that were handed the accessor instead of opening
                                                    // their own.
                                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                                                }
                                                else
                                                {
                                                    // Each else branch in this chain rolls back through
                                                    // the accessor oConn holds at that point, and the
                                                    // loop moves on to the next element without changing
                                                    // the return value.
                                                    oConn.RollBackTransaction(true);
                                                }
                                            }
                                            else
                                            {
                                                oConn.RollBackTransaction(true);

                                            }
                                        }
                                        else
                                        {
                                            oConn.RollBackTransaction(true);

                                        }
                                    }
                                    else
                                    {
                                        oConn.RollBackTransaction(true);
                                    }
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                }
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                        }
                    }
                }
                // True when any deal finished the full chain, and false for an empty array or when
                // every deal stopped at some step.
                return blnReturnValue;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ProcessDCDDL' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads Option_Link_No from Deals_Info for one deal and reports through status whether a
        /// row existed. "Y" means the link number was copied out; "N" means the out value is left
        /// as passed in. Both return true. When several rows match, the last row read wins. An
        /// exception is logged and returns false without touching status, so callers can tell a
        /// failed read from a missing row.
        /// </summary>
        public bool DB_Get_Option_Link_Number(string I_strDealNo, IFINIQDBAccess oConn, ref string O_strOptionLinkNo,ref string status)
        {
            DataTable dt = new DataTable();
            bool blnReturnValue = false;
            IDbDataParameter[] ParamArray = new SqlParameter[1];
            try
            {
                strSQL = new StringBuilder();
                // A null accessor is replaced by a new one. No transaction is begun, because the
                // method only reads.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                strSQL.AppendLine("SELECT Option_Link_No FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE OptionId =@I_strDealNo");              
                ParamArray[0] = new SqlParameter("@I_strDealNo", I_strDealNo);
                dt = oConn.GetDataTable(strSQL.ToString(), ParamArray);
                if (dt.Rows.Count > 0)
                {
                    blnReturnValue = true;
                    foreach (DataRow r in dt.Rows)
                    {
                        O_strOptionLinkNo = DB_Com_Methods.Get_Record_Value(r, "Option_Link_No");
                    }
                    status = "Y";
                }
                else if (dt.Rows.Count == 0)
                {
                    blnReturnValue = true;
                    status = "N";
                }
                else
                {
                    blnReturnValue = false;
                    status = "E";
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Option_Link_Number' " + ex.Message);
                return blnReturnValue = false;
                
            }
        }

        public bool DB_Update_DealsFX(string I_strDealNo,string strReason,string AppUser,ParameterForDeleteDataContract oParameterForDeleteDataContract,ConfigsDataContract oConfigsDataContract,IFINIQDBAccess oConn)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            IDbDataParameter[] ParamArray = new SqlParameter[17];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    // blnHook records ownership: the method begins, commits and rolls back a
                    // transaction only on an accessor it created itself. A caller that passes its
                    // own accessor keeps control of the unit of work and any rollback.
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }

                strSQL.Append("UPDATE  " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK) SET ActiveYN_Flag = 'N',FXO_Deletion_ID = @SubReason  , ");
                // Deleted_At is written as text built from getDate styles 106 and 108, with the
                // spaces in the date replaced by hyphens, giving the form dd-mon-yyyy hh:mi:ss.
                // Misc_Short2 keeps only the hh:mi:ss part. Both use the database server's clock.
                strSQL.Append(" Deal_Status =  @Deal_Status , Deleted_At = (SELECT replace(convert(nvarchar(20),getDate(), 106), ' ', '-') + ' ' + convert(nvarchar(20),getDate(), 108))");
                strSQL.Append(" ,Misc_Short2 =(SELECT convert(nvarchar(20),getDate(), 108)),Deletion_Reason = @ReasonCode");
                strSQL.Append(" ,Deleted_By = @AppUser");
                // The unwind block is added when the setting reads Y or YES in any letter case. It
                // also recasts both currency amounts to Decimal(15,6) in place, so an amount with
                // more than nine integer digits would overflow and fail the whole statement. It
                // stores the request Reason as Reason_Code, next to Deletion_Reason.
                if (oConfigsDataContract.DCDDEL_EnableBackwardCompatibility.ToUpper() == "Y" || oConfigsDataContract.DCDDEL_EnableBackwardCompatibility.ToUpper() == "YES")
                {
                    strSQL.AppendLine(" ,UW_buy_back_Opt = @BBOpt");
                    strSQL.AppendLine(" ,UW_Accrued_Interest = @AccInt");
                    strSQL.AppendLine(" ,UW_Opt_Penalty  = @OptPen");
                    strSQL.AppendLine(" ,UW_Depo_Penalty = @DepoPen");
                    strSQL.AppendLine(" ,UW_Repayment  = @Repay");
                    strSQL.AppendLine(" ,UW_Termination_dt = @DtTerm");
                    strSQL.AppendLine(" ,UW_Payment_dt = @DtPmt");
                    strSQL.AppendLine(" ,Unwinded_By = @AppUser");
                    strSQL.AppendLine(" ,Unwinded_At = @DtSer");
                    strSQL.AppendLine(" ,Ccy1_Amt = Cast(Ccy1_Amt as Decimal(15,6)) ");
                    strSQL.AppendLine(" ,Ccy2_Amt = Cast(Ccy2_Amt as Decimal(15,6)) ");
                    strSQL.AppendLine(",Reason_Code = @Reason");
                }
                // Time-zone columns get the business date and offset date formatted by
                // Core_Date.PelroRioDate. Their parameters are bound below even when this block is
                // skipped.
                if (oConfigsDataContract.EnableTimeZone == "Y")
                {
                    strSQL.Append(", FX_Local_Business_Date_On_Deletion=@GlobalBusinessDate");
                    strSQL.Append(", FX_Local_Business_DateTime_On_Deletion=@strDateOffSet");
                }

                // Misc_Long4 carries the link or deal number that ProcessDCDDL supplies, so every
                // DealsFX row holding that value is deactivated by this one statement.
                strSQL.Append(" WHERE Misc_Long4 =@I_strDealNo");

                // The parameters are bound in every case; those whose optional clauses were not
                // appended are simply not referenced by the final statement.
                ParamArray[0] = new SqlParameter("@SubReason ", oParameterForDeleteDataContract.SubReason);
                ParamArray[1] = new SqlParameter("@Deal_Status", oParameterForDeleteDataContract.Deal_Status);
                ParamArray[2] = new SqlParameter("@AppUser", AppUser);
                ParamArray[3] = new SqlParameter("@I_strDealNo", I_strDealNo);
                // Dates are passed through Core_Date.PelroRioDate before binding, so they reach
                // the database as text in that helper's format rather than as DateTime values.
                ParamArray[4] = new SqlParameter("@GlobalBusinessDate", Core_Date.PelroRioDate(oParameterForDeleteDataContract.GlobalBusinessDate));
                ParamArray[5] = new SqlParameter("@strDateOffSet", Core_Date.PelroRioDate(oParameterForDeleteDataContract.strDateOffSet));
                ParamArray[6] = new SqlParameter("@BBOpt", oParameterForDeleteDataContract.buybackOpt);
                ParamArray[7] = new SqlParameter("@AccInt", oParameterForDeleteDataContract.AccruedInterest);
                ParamArray[8] = new SqlParameter("@OptPen", oParameterForDeleteDataContract.OptPenalty);
                ParamArray[9] = new SqlParameter("@DepoPen", oParameterForDeleteDataContract.DepoPenalty);
                ParamArray[10] = new SqlParameter("@Repay", oParameterForDeleteDataContract.Repayment);
                ParamArray[11] = new SqlParameter("@DtTerm", Core_Date.PelroRioDate(oParameterForDeleteDataContract.Terminationdt));
                ParamArray[12] = new SqlParameter("@DtPmt", Core_Date.PelroRioDate(oParameterForDeleteDataContract.Paymentdt));
                ParamArray[13] = new SqlParameter("@ReasonCode", oParameterForDeleteDataContract.ReasonCode);
                // @DtSer uses the date-time formatter on GlobalBusinessDate, unlike the date-only
                // values bound above.
                ParamArray[14] = new SqlParameter("@DtSer", Core_Date.PelroRioDateTime(oParameterForDeleteDataContract.GlobalBusinessDate));
                ParamArray[15] = new SqlParameter("@Reason", oParameterForDeleteDataContract.Reason);
                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {
                    blnReturnValue = true;
                    // The DealsFX_Misc update shares the accessor, and its result is not checked,
                    // so a failure there leaves this method's return value true.
                    DB_Update_Dealsfx_Misc(I_strDealNo, oConfigsDataContract, oConn);
                    if (blnHook)
                    {
                        // Commits only when this method opened the accessor itself; otherwise the
                        // caller's later commit or rollback decides the fate of both updates.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else
                {


                    blnReturnValue = false;
                    if (blnHook)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }


                return blnReturnValue;
            }
            catch (Exception ex)
            {
                blnReturnValue = false;
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Update_DealsFX' " + ex.Message);
                return blnReturnValue;               
            }
        }

        /// <summary>
        /// Sets the cancellation export-ready flag from configuration on the deal's DealsFX_Misc
        /// row. It sets the DHU export flag to 'Y' only when DFM_FXOB2B_DealImportedYN is 'N' or
        /// NULL. Returns false on failure or error, logging any exception, and follows the same
        /// accessor ownership rule as DB_Update_DealsFX.
        /// </summary>
        public bool DB_Update_Dealsfx_Misc(string I_strDealNo,ConfigsDataContract oConfigsDataContract,IFINIQDBAccess oConn)
        {
            DataTable dt = new DataTable();
            bool blnReturnValue = false;
            bool blnHook = false;
            IDbDataParameter[] ParamArray = new SqlParameter[2];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                strSQL.Append("UPDATE  " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc ");
                strSQL.Append(" SET DFM_CT_Export_Ready_YN =@AutoExportReadyCancelledDeals,");
                // The CASE has no ELSE, so when the imported flag holds anything other than 'N' or
                // NULL, DFM_DHU_Export_Ready_YN is set to NULL instead of being left unchanged.
                strSQL.Append(" DFM_DHU_Export_Ready_YN = CASE WHEN (ISNULL( DFM_FXOB2B_DealImportedYN,'N') ='N') then");
                strSQL.Append(" 'Y' End WHERE DFM_Deal_No =@I_strDealNo ");
                // The value comes straight from configuration and is written whatever flag the row
                // held before.
                ParamArray[0] = new SqlParameter("@AutoExportReadyCancelledDeals", oConfigsDataContract.AutoExportReadyCancelledDeals);
                ParamArray[1] = new SqlParameter("@I_strDealNo ", I_strDealNo);
                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {
                    if (blnHook)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    blnReturnValue = true;
                }
                else
                {
                    if (blnHook)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Update_Dealsfx_Misc' " + ex.Message);
                return blnReturnValue = false;
            }
        }
     
        /// <summary>
        /// First confirms that the number exists, then builds aggregated rows from the split or
        /// multi-entry legs still active under that link. The aggregate has one row per link,
        /// maturity date, currency pair and base-currency precision. Amounts are summed as floats
        /// and descriptive fields take MIN. It returns true only when the aggregate has rows. On
        /// error it logs and returns false, leaving the ref table as it was. It reads through an
        /// accessor of its own, not the caller's.
        /// </summary>
        public bool Read_MurexInfo_From_Database(string OptionId_BlockNumber, bool I_blnIsMultiEntry, ref DataTable Return_Murex_RecData,ConfigsDataContract oConfigsDataContract)
        {
            IFINIQDBAccess oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
             bool blnIsSuccess = false;
             IDbDataParameter[] ParamArray = new SqlParameter[2];
            try
            {
                strSQL = new StringBuilder();
                oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dtMxInfo = new DataTable();
                // In multi-entry mode the number is a link number shared by several legs in
                // Deals_Info; otherwise it must be one deal's OptionId in Deals.
                if (I_blnIsMultiEntry)
                {
                    strSQL.Append("SELECT OptionId FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info WITH (NOLOCK) WHERE Option_Link_No= @OptionId_BlockNumber ");
                }
                else
                {
                    strSQL.Append("SELECT OptionId FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals WITH (NOLOCK) WHERE OptionId=@OptionId_BlockNumber ");
                }
               
                ParamArray[0] = new SqlParameter("@OptionId_BlockNumber", OptionId_BlockNumber);
                // The same two parameters serve both queries. @BankBaseCcy selects the AssetDef
                // row whose DecimalAmount is returned with the aggregate and used as a grouping
                // column.
                ParamArray[1] = new SqlParameter("@BankBaseCcy", oConfigsDataContract.BankBaseCcy);
                dtMxInfo = oConn1.GetDataTable(strSQL.ToString(), ParamArray);
                // An unknown number ends the read early with false, and Return_Murex_RecData stays
                // untouched.
                if (dtMxInfo.Rows.Count > 0)
                {
                    blnIsSuccess = true;
                }
                else
                {
                    blnIsSuccess = false;
                    return blnIsSuccess;
                }


                strSQL = new StringBuilder();

                strSQL.Append(" Select ");
                strSQL.Append("  min(D.OptionId) OptionId, ");
                strSQL.Append(" min(D.DT_Trade_Date) DT_Trade_Date,min(D.DT_Value_Date) DT_Value_Date,min(D.CustomerId) CustomerId,");
                strSQL.Append(" min(D.Customer) Customer,D.DT_Maturity_Date,");
                strSQL.Append(" min(D.DepositCurrency) DepositCurrency,");
                strSQL.Append(" min(D.AlternateCurrency) AlternateCurrency,");
                // Summed amounts are converted to float first, so text-stored amounts must be
                // numeric. Legs of 600,000 and 400,000, for example, give a notional of 1,000,000.
                strSQL.Append(" sum(convert(float, D.OptionNotional)) OptionNotional,");
                strSQL.Append(" min(D.MktYield) MktYield,");
                strSQL.Append(" min(D.MktPremium) MktPremium,");
                strSQL.Append(" min(D.MaturityDays) MaturityDays,");
                strSQL.Append(" min(D.MMSpread) MMSpread,");
                strSQL.Append(" min(D.OptionEnhancedYield) OptionEnhancedYield,");
                strSQL.Append(" min(DM.GoodOrderSpotRate) GoodOrderSpotRate,");
                strSQL.Append(" min(DM.DT_Fixing_Date) DT_Fixing_Date,");
                strSQL.Append(" min(DM.GoodOrderStrikeRate) GoodOrderStrikeRate,");
                strSQL.Append(" min(DM.GoodOrderLabel) GoodOrderLabel,");
                strSQL.Append(" sum(convert(float,DM.Repayment1)) Repayment1,");
                strSQL.Append(" sum(convert(float,DM.InterestAtMat)) InterestAtMat,");
                strSQL.Append(" min(DM.OriginalVol) OriginalVol,");
                // PremAmount is total interest at maturity minus total money-market interest. Legs
                // with 6,000 and 4,000 InterestAtMat and 5,000 and 3,500 MMInterestAmount1 give
                // 10,000 − 8,500 = 1,500.
                strSQL.Append(" sum(CONVERT(float, DM.InterestAtMat)) - sum(CONVERT(float, DM.MMInterestAmount1)) AS PremAmount,");
                strSQL.Append(" min(DM.Business_Unit) Business_Unit,");
                strSQL.Append(" min(DM.Reference_Number) Reference_Number,");
                strSQL.Append(" min(DM.Remarks) as Remarks,");
                strSQL.Append(" min(DM.Misc1) Misc1,");
                strSQL.Append(" min(DM.Misc3) Misc3,");
                strSQL.Append(" sum(convert(float,DM.Misc4)) Misc4,");
                strSQL.Append(" min(DM.Misc5) Misc5,");
                strSQL.Append(" min(DealerName) DealerName,");
                strSQL.Append(" sum(CONVERT(float, OptionPremiumAmount1)) OptionPremiumAmount1,");
                strSQL.Append(" sum(CONVERT(float, TotalMarginAmount)) TotalMarginAmount,");
                strSQL.Append(" min(GoodOrderYN) GoodOrderYN,");
                strSQL.Append(" MIN(Parent_Deal_Num) Parent_Deal_Num,");
                strSQL.Append(" sum(convert(float,DM.Repayment2)) Repayment2,");

                strSQL.Append(" MIN(DM.OptionType) AS OptionType,");
                strSQL.Append(" sum(convert(float, DM.OptionPremiumAmount2)) AS OptionPremiumAmount2,");

                strSQL.Append(" min(EnteredDelta) as EnteredDelta,");
                strSQL.Append(" min(OriginalMktYield) as OriginalMktYield,");
                strSQL.Append(" min(OriginalMktYieldCcy2) as OriginalMktYieldCcy2,");
                strSQL.Append(" min(OriginalSpotRate) as OriginalSpotRate,"); 
                strSQL.Append(" min(AnnualPremium) as AnnualPremium,");
                strSQL.Append(" min(OptionEnhancedYield) as EnhancedYield,"); 
                strSQL.Append(" min(DM.Spot_Date) as Spot_Date,");
                strSQL.Append(" min(OriginalDelta) as OriginalDelta,"); 
                strSQL.Append(" min(Profit_Centre) as Profit_Centre,"); 
                strSQL.Append(" min(PremSpread) as PremSpread,"); 
                strSQL.Append(" min(UnderlyingPair) As UnderlyingPair,");
                strSQL.Append(" MIN(OptionTime) As OptionTime,");
                strSQL.Append(" MIN(OptionEnhancedYield) As Customer_Yield,");
                strSQL.Append(" MIN(RoundingFactor) As Margin_Per_Annum,");
                strSQL.Append(" MIN(D.CustomerId) As Customer_PAN,");
                strSQL.Append(" MIN(D.DealerId) As DRM_Id,");
                strSQL.Append(" MIN(D.BookId) As Book_Id,");
                strSQL.Append(" MIN(DD.DealerId) As MRM_Id,");
                strSQL.Append(" SUM(CONVERT(Float,DM.TaxAmount)) As TaxAmount,");
                strSQL.Append(" MIN(DF.Opt_Export_Ready_YN) As Opt_Export_Ready_YN ,MIN(DF.Opt_MX_Export_YN) As Opt_MX_Export_YN,");
                strSQL.Append(" MIN(Price_Provider_Id) as Price_Provider_Id,");
                // AD.DecimalAmount appears unaggregated, which is why it is also one of the GROUP
                // BY columns below.
                strSQL.Append(" AD.DecimalAmount");

                // The tables are joined through WHERE conditions. A leg with no DealerDetails row
                // whose DealerName matches its Business_Unit, or no DealsFX row for the link,
                // drops out of the aggregate.
                strSQL.Append(" From " + PELRORIO_DBN.Instance().DCDDBName + "..Dealsmisc DM WITH(NOLOCK), " + PELRORIO_DBN.Instance().DCDDBName + "..Deals D WITH(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK)");
                strSQL.Append(" , " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info DI WITH(NOLOCK), " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH(NOLOCK), " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DF WITH(NOLOCK)");

                strSQL.Append(" where DI.Option_Link_No =@OptionId_BlockNumber AND");
                // Only legs marked 'Split' or 'MULTIENTRY' in Misc5 are aggregated, matching the
                // reasons that trigger consolidation in ProcessDCDDL. Whether the match ignores
                // letter case depends on the column's collation.
                strSQL.Append(" (DM.Misc5 = 'Split' OR DM.MISC5 = 'MULTIENTRY') AND");
                strSQL.Append(" D.OptionId = DM.OptionId AND");
                strSQL.Append(" DI.OptionId = DM.OptionId and");
                // The leg that ProcessDCDDL has just flagged '1' is excluded here. Under NOLOCK,
                // that flag is visible even before the caller commits.
                strSQL.Append(" D.OptionActivationFlag <> '1'");
                strSQL.Append(" AND AD.Code=@BankBaseCcy ");
                strSQL.Append(" AND DD.DealerName = DM.Business_Unit");
                strSQL.Append(" AND DF.Deal_No = DI.Option_Link_No");
                // Because of this grouping, legs with different maturities or currency pairs
                // produce separate rows, and SetDealsFXData reads only the first.
                strSQL.Append(" group by DI.Option_Link_No");
                strSQL.Append(" ,D.DT_Maturity_Date");
                strSQL.Append(" ,D.CurrencyPairMnemonic");
                strSQL.Append(" ,AD.DecimalAmount");

                Return_Murex_RecData = oConn1.GetDataTable(strSQL.ToString(),ParamArray);
                if (Return_Murex_RecData.Rows.Count > 0)
                {
                    blnIsSuccess = true;
                }
                else
                {
                    blnIsSuccess = false;
                }
                return blnIsSuccess;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Read_MurexInfo_From_Database' " + ex.Message);
                return blnIsSuccess = false;
                
            }
        }

        /// <summary>
        /// Maps the first aggregated row into the contract for a new DealsFX option row. It mixes
        /// fixed values, such as class OP, direction B, status Open, active Y, source DCD and link
        /// type MANUAL, with copied columns and a few derived amounts. Currency amounts and rates
        /// are swapped according to GoodOrderYN. Premiums come from total interest at maturity
        /// minus freshly computed ordinary interest. A missing column, a bad number or a short
        /// string throws, and the error is logged and rethrown.
        /// </summary>
        private OutputSaveDealDataDataContract SetDealsFXData(DataTable dtMxInfo, ParameterForDeleteDataContract oParameterForDeleteDataContract,ConfigsDataContract oConfigsDataContract, ref OutputSaveDealDataDataContract oOutputSaveDealDataDataContract)
        {

            try
            {
                // deal base info
                oOutputSaveDealDataDataContract.Deal_Class = "OP";
                // The product is EC1 for a CALL and EP1 for any other value, including an empty
                // type. With class OP and direction B, the type code becomes OPEC1B or OPEP1B.
                if (dtMxInfo.Rows[0]["OptionType"].ToString() == "CALL")
                {
                    oOutputSaveDealDataDataContract.Deal_Product = "EC1";
                }
                else
                {
                    oOutputSaveDealDataDataContract.Deal_Product = "EP1";
                }
                // keep it as buy always
                oOutputSaveDealDataDataContract.Deal_Dir = "B";
                oOutputSaveDealDataDataContract.Deal_Type_Code = oOutputSaveDealDataDataContract.Deal_Class + oOutputSaveDealDataDataContract.Deal_Product + oOutputSaveDealDataDataContract.Deal_Dir;

                oOutputSaveDealDataDataContract.Deal_Type = dtMxInfo.Rows[0]["OptionType"].ToString();

                // Deal_No starts as the lowest OptionId among the remaining legs.
                // DB_Insert_DealsFX_Table replaces it with a newly issued FX number before
                // inserting.
                oOutputSaveDealDataDataContract.Deal_No = dtMxInfo.Rows[0]["OptionID"].ToString();
                oOutputSaveDealDataDataContract.Deal_Pair = dtMxInfo.Rows[0]["GoodOrderLabel"].ToString();

                // When GoodOrderYN is Y, Ccy1 takes Repayment1 and Ccy2 takes Repayment2; any
                // other value swaps them.
                if (dtMxInfo.Rows[0]["GoodOrderYN"].ToString() == "Y")
                {
                    oOutputSaveDealDataDataContract.Ccy1_Amt = dtMxInfo.Rows[0]["Repayment1"].ToString();
                    oOutputSaveDealDataDataContract.Ccy2_Amt = dtMxInfo.Rows[0]["Repayment2"].ToString();
                }
                else
                {
                    oOutputSaveDealDataDataContract.Ccy1_Amt = dtMxInfo.Rows[0]["Repayment2"].ToString();
                    oOutputSaveDealDataDataContract.Ccy2_Amt = dtMxInfo.Rows[0]["Repayment1"].ToString();
                }

                oOutputSaveDealDataDataContract.Deal_Rate = dtMxInfo.Rows[0]["GoodOrderStrikeRate"].ToString();

                oOutputSaveDealDataDataContract.Prem_Pts = "";
                oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = dtMxInfo.Rows[0]["OptionPremiumAmount2"].ToString();

                oOutputSaveDealDataDataContract.Value_Date = dtMxInfo.Rows[0]["DT_Value_Date"].ToString();

                oOutputSaveDealDataDataContract.Option_Days = dtMxInfo.Rows[0]["MaturityDays"].ToString();
                // status info
                oOutputSaveDealDataDataContract.Fixing_Date = dtMxInfo.Rows[0]["DT_Fixing_Date"].ToString();
                oOutputSaveDealDataDataContract.Maturity_Date = dtMxInfo.Rows[0]["DT_Maturity_Date"].ToString();
                //market info
                oOutputSaveDealDataDataContract.Mkt_Spot = dtMxInfo.Rows[0]["GoodOrderSpotRate"].ToString();
                oOutputSaveDealDataDataContract.Mkt_Pts = "";
                oOutputSaveDealDataDataContract.Mkt_Fwd = "";
                oOutputSaveDealDataDataContract.Mkt_Prem = dtMxInfo.Rows[0]["MktPremium"].ToString();
                oOutputSaveDealDataDataContract.Delta_Amt = dtMxInfo.Rows[0]["EnteredDelta"].ToString();
                oOutputSaveDealDataDataContract.Deal_Vol = dtMxInfo.Rows[0]["OriginalVol"].ToString();
                oOutputSaveDealDataDataContract.Ccy1_IR = dtMxInfo.Rows[0]["OriginalMktYield"].ToString();
                oOutputSaveDealDataDataContract.Ccy2_IR = dtMxInfo.Rows[0]["OriginalMktYieldCcy2"].ToString();
                //remarks and status
                if (dtMxInfo.Rows[0]["Misc5"].ToString() == "Split")
                {
                    // Only Misc5 spelled exactly 'Split' maps to Consolidation. Any other value,
                    // including 'SPLIT' or 'MULTIENTRY', is copied through unchanged as the reason
                    // code.
                    oOutputSaveDealDataDataContract.Reason_Code = "Consolidation";
                }
                else
                {
                    oOutputSaveDealDataDataContract.Reason_Code = dtMxInfo.Rows[0]["Misc5"].ToString();
                }
                oOutputSaveDealDataDataContract.Parent_Ref = "";
                oOutputSaveDealDataDataContract.Source_System = "DCD";
                //common field
                oOutputSaveDealDataDataContract.Misc_long4 = dtMxInfo.Rows[0]["Parent_Deal_Num"].ToString();
                oOutputSaveDealDataDataContract.Misc_Short1 = dtMxInfo.Rows[0]["OptionTime"].ToString();
                oOutputSaveDealDataDataContract.Margin_per_annum = dtMxInfo.Rows[0]["Margin_per_annum"].ToString();
                oOutputSaveDealDataDataContract.Customer_yield = dtMxInfo.Rows[0]["Customer_yield"].ToString();
                oOutputSaveDealDataDataContract.Entered_At = "";
                oOutputSaveDealDataDataContract.Entered_By = Core_String.gFixSQLString(oParameterForDeleteDataContract.UserID);
                oOutputSaveDealDataDataContract.Option_Type = "E";
                oOutputSaveDealDataDataContract.Exercise_Type = "N";
                oOutputSaveDealDataDataContract.Cust_PAN = dtMxInfo.Rows[0]["Customer_PAN"].ToString();
                oOutputSaveDealDataDataContract.DRM_ID = dtMxInfo.Rows[0]["DRM_ID"].ToString();
                oOutputSaveDealDataDataContract.Book_ID = dtMxInfo.Rows[0]["Book_ID"].ToString();
                oOutputSaveDealDataDataContract.MRM_ID = dtMxInfo.Rows[0]["MRM_ID"].ToString();
                oOutputSaveDealDataDataContract.ActiveYN_Flag = "Y";
                oOutputSaveDealDataDataContract.Deal_Status = "Open";
                oOutputSaveDealDataDataContract.Deleted_At = "";
                oOutputSaveDealDataDataContract.Deleted_By = "";
                oOutputSaveDealDataDataContract.Lower_Barrier = "";
                oOutputSaveDealDataDataContract.Upper_Barrier = "";
                oOutputSaveDealDataDataContract.Board_rate = dtMxInfo.Rows[0]["MktYield"].ToString();
                oOutputSaveDealDataDataContract.Premium_per_annum = dtMxInfo.Rows[0]["AnnualPremium"].ToString();
                oOutputSaveDealDataDataContract.Enhanced_yield = dtMxInfo.Rows[0]["OptionEnhancedYield"].ToString();
                oOutputSaveDealDataDataContract.Margin_in_USD = dtMxInfo.Rows[0]["Misc4"].ToString();
                oOutputSaveDealDataDataContract.Product_Type = "OPTIONS";
                oOutputSaveDealDataDataContract.Spot_Date = dtMxInfo.Rows[0]["Spot_Date"].ToString();
                oOutputSaveDealDataDataContract.TypeAsset = "FX";
                oOutputSaveDealDataDataContract.Current_Spot = dtMxInfo.Rows[0]["GoodOrderSpotRate"].ToString();
                oOutputSaveDealDataDataContract.Current_Mkt_Spot = dtMxInfo.Rows[0]["GoodOrderSpotRate"].ToString();

                // The same GoodOrderYN rule as for the amounts decides which original yield
                // becomes the first and which the second current rate.
                if (dtMxInfo.Rows[0]["GoodOrderYN"].ToString() == "Y")
                {
                    oOutputSaveDealDataDataContract.Current_IR1 = dtMxInfo.Rows[0]["OriginalMktYield"].ToString();
                    oOutputSaveDealDataDataContract.Current_IR2 = dtMxInfo.Rows[0]["OriginalMktYieldCcy2"].ToString();
                }
                else
                {
                    oOutputSaveDealDataDataContract.Current_IR1 = dtMxInfo.Rows[0]["OriginalMktYieldCcy2"].ToString();
                    oOutputSaveDealDataDataContract.Current_IR2 = dtMxInfo.Rows[0]["OriginalMktYield"].ToString();
                }
                // Ccy2_IR, set from OriginalMktYieldCcy2 above, is overwritten here with
                // Current_IR1, so its final value also depends on GoodOrderYN.
                oOutputSaveDealDataDataContract.Ccy2_IR = oOutputSaveDealDataDataContract.Current_IR1;
                oOutputSaveDealDataDataContract.Current_IR2 = oOutputSaveDealDataDataContract.Current_IR2;
                oOutputSaveDealDataDataContract.Current_Vol = dtMxInfo.Rows[0]["OriginalVol"].ToString();
                oOutputSaveDealDataDataContract.Current_Prem = dtMxInfo.Rows[0]["MktPremium"].ToString();
                oOutputSaveDealDataDataContract.Current_Prem_Amt = dtMxInfo.Rows[0]["OptionPremiumAmount1"].ToString();
                oOutputSaveDealDataDataContract.Current_Delta = dtMxInfo.Rows[0]["OriginalDelta"].ToString();
                oOutputSaveDealDataDataContract.Mark_To_MarketDoneAt = "";
                oOutputSaveDealDataDataContract.Net_USD_Delta_Amt = "";
                oOutputSaveDealDataDataContract.Template_ID = "";
                // The entity comes from the legs' Profit_Centre column, not from the EntityID in
                // the cancellation request.
                oOutputSaveDealDataDataContract.Entity_ID = dtMxInfo.Rows[0]["Profit_Centre"].ToString();
                oOutputSaveDealDataDataContract.Mkt_Prem_Amt = dtMxInfo.Rows[0]["OptionPremiumAmount1"].ToString();
                oOutputSaveDealDataDataContract.Customer_Prem_USD = "";
                oOutputSaveDealDataDataContract.Prem_Spread_Percentgae = dtMxInfo.Rows[0]["PremSpread"].ToString();
                oOutputSaveDealDataDataContract.Prem_Spread_Amt = "";
                oOutputSaveDealDataDataContract.Prem_Ccy = dtMxInfo.Rows[0]["DepositCurrency"].ToString();
                oOutputSaveDealDataDataContract.Link_Type = "MANUAL";
                oOutputSaveDealDataDataContract.Mkt_Prem_Amt_USD = "";
                oOutputSaveDealDataDataContract.DigitalYN = "N";
                oOutputSaveDealDataDataContract.Margin_IN_SGD = "";
                // The deposit and alternate currencies are cut from fixed positions of
                // GoodOrderLabel, characters 0–2 and 7–9. A label shorter than 10 characters
                // throws ArgumentOutOfRangeException, which ends the mapping.
                oOutputSaveDealDataDataContract.Deposit_Ccy = dtMxInfo.Rows[0]["GoodOrderLabel"].ToString().Substring(0, 3);
                oOutputSaveDealDataDataContract.Alternate_Ccy = dtMxInfo.Rows[0]["GoodOrderLabel"].ToString().Substring(7, 3);
                oOutputSaveDealDataDataContract.Option_Cut = dtMxInfo.Rows[0]["Misc3"].ToString();
                oOutputSaveDealDataDataContract.Knocked_In_At = "";
                oOutputSaveDealDataDataContract.Knocked_Out_At = "";
                oOutputSaveDealDataDataContract.Underlying_Info = dtMxInfo.Rows[0]["UnderlyingPair"].ToString();
                oOutputSaveDealDataDataContract.TSMRM_ID = "";
                oOutputSaveDealDataDataContract.Trade_Date = Core_Date.PelroRioDate(dtMxInfo.Rows[0]["DT_Trade_Date"].ToString());
                oOutputSaveDealDataDataContract.Opt_Export_Ready_YN = dtMxInfo.Rows[0]["Opt_Export_Ready_YN"].ToString();
                oOutputSaveDealDataDataContract.Opt_MX_Export_YN = dtMxInfo.Rows[0]["Opt_MX_Export_YN"].ToString();

                string Interest_Amount = string.Empty;
                oOutputSaveDealDataDataContract.Premium_Receivable = dtMxInfo.Rows[0]["OptionPremiumAmount1"].ToString();
                // Ordinary interest reads its year basis, rounding decimals and leap-year basis
                // from fixed positions in UnderlyingPair: characters 26–28, 23–24 and 30–32. That
                // text must therefore be at least 33 characters long and numeric at those
                // positions. For example, board rate 5, notional 1,000,000, 90 days and basis 360
                // give 12,500 before rounding.
                Interest_Amount = Convert.ToString(Calculate_Ordinary_Interest_Amount(oConfigsDataContract,oParameterForDeleteDataContract,Convert.ToDouble(dtMxInfo.Rows[0]["MktYield"]), Convert.ToDouble(dtMxInfo.Rows[0]["OptionNotional"]), Convert.ToInt32(dtMxInfo.Rows[0]["MaturityDays"]), Convert.ToInt32(dtMxInfo.Rows[0]["UnderlyingPair"].ToString().Substring(26, 3)), Convert.ToInt32(dtMxInfo.Rows[0]["UnderlyingPair"].ToString().Substring(23, 2)), oParameterForDeleteDataContract.udtRounding_Method, oConfigsDataContract.CalculateSplitInterestWithSpecialLeapYearBasis, dtMxInfo.Rows[0]["UnderlyingPair"].ToString().Substring(30, 3), dtMxInfo.Rows[0]["DT_Value_Date"].ToString(), dtMxInfo.Rows[0]["DT_Maturity_Date"].ToString()));

                // tax forex amount calc
                if (oConfigsDataContract.AllowTaxRateDefinition == "Y")
                {
                    // Premium payable is total interest at maturity minus ordinary interest, with
                    // commas stripped before parsing. With tax definition enabled, the customer
                    // premium amount keeps the pre-tax figure and the payable adds TaxAmount. For
                    // example, 20,000 − 12,500 gives 7,500 as the customer amount and 7,500 + 750
                    // tax = 8,250 payable.
                    oOutputSaveDealDataDataContract.Premium_Payable = Convert.ToString(Calculate_Premium_Payable_Amount(Convert.ToDouble(dtMxInfo.Rows[0]["InterestAtMat"].ToString().Replace(",", "")), Convert.ToDouble(Interest_Amount.ToString().Replace(",", ""))));
                    oOutputSaveDealDataDataContract.Customer_Prem_Amt = oOutputSaveDealDataDataContract.Premium_Payable;
                    oOutputSaveDealDataDataContract.Premium_Payable = Convert.ToString(Calculate_Premium_Payable_Amount(Convert.ToDouble(dtMxInfo.Rows[0]["InterestAtMat"].ToString().Replace(",", "")), Convert.ToDouble(Interest_Amount.ToString().Replace(",", ""))) + Convert.ToDouble(dtMxInfo.Rows[0]["TaxAmount"].ToString().Replace(",", "")));
                }
                else
                {
                    oOutputSaveDealDataDataContract.Premium_Payable = Convert.ToString(Calculate_Premium_Payable_Amount(Convert.ToDouble(dtMxInfo.Rows[0]["InterestAtMat"].ToString().Replace(",", "")), Convert.ToDouble(Interest_Amount.ToString().Replace(",", ""))));
                    oOutputSaveDealDataDataContract.Customer_Prem_Amt = oOutputSaveDealDataDataContract.Premium_Payable;
                }

                //premium and repay percentage
                if (oConfigsDataContract.OptionExportCustomerPremiumValue.Trim().ToUpper() == "NET")
                {
                    // NET bases the premium percentage on the pre-tax customer amount, and any
                    // other setting uses the payable, which may include tax. Both divide by
                    // Repayment1 through Calculate_Option_Prem_Percentage.
                    oOutputSaveDealDataDataContract.Customer_Prem = Convert.ToString(Calculate_Option_Prem_Percentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Customer_Prem_Amt.ToString().Replace(",", "")), Convert.ToDouble(dtMxInfo.Rows[0]["Repayment1"].ToString().Replace(",", ""))));
                }
                else
                {
                    oOutputSaveDealDataDataContract.Customer_Prem = Convert.ToString(Calculate_Option_Prem_Percentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Payable.ToString().Replace(",", "")), Convert.ToDouble(dtMxInfo.Rows[0]["Repayment1"].ToString().Replace(",", ""))));
                }

                oOutputSaveDealDataDataContract.Pricing_Ref1 = dtMxInfo.Rows[0]["Price_Provider_Id"].ToString();
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_Notional_Amt"))
                {
                    oOutputSaveDealDataDataContract.FX_Notional_Amt = dtMxInfo.Rows[0]["OptionNotional"].ToString();
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_MM_Spread"))
                {
                    oOutputSaveDealDataDataContract.FX_MM_Spread = dtMxInfo.Rows[0]["MMSpread"].ToString();
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_MM_Spread_AMT"))
                {
                    // Spread amount = |notional × spread% × days / year basis|, with the basis
                    // taken from characters 26–28 of UnderlyingPair. For example, 1,000,000 ×
                    // 0.5/100 × 90/360 = 1,250.
                    oOutputSaveDealDataDataContract.FX_MM_Spread_Amt = Convert.ToString(System.Math.Abs(
                                                                       Convert.ToDouble(dtMxInfo.Rows[0]["OptionNotional"].ToString()) * Convert.ToDouble(oOutputSaveDealDataDataContract.FX_MM_Spread) / 100 * (Convert.ToDouble(dtMxInfo.Rows[0]["MaturityDays"].ToString())) / (Convert.ToDouble(dtMxInfo.Rows[0]["UnderlyingPair"].ToString().Substring(26, 3)))));
                }

                // Creation business dates are set only with time zones enabled. Otherwise they
                // stay null and are sent as DBNull by the insert.
                if (oConfigsDataContract.EnableTimeZone == "Y")
                {
                    oOutputSaveDealDataDataContract.FX_Local_Business_Date_On_Creation = Core_Date.PelroRioDate(oParameterForDeleteDataContract.GlobalBusinessDate);
                    oOutputSaveDealDataDataContract.FX_Local_Business_DateTime_On_Creation = Core_Date.PelroRioDate(oParameterForDeleteDataContract.strDateOffSet);
                }

                return oOutputSaveDealDataDataContract;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SetDealsFXData' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Inserts one DealsFX row from the prepared contract under a newly issued FX deal number,
        /// then moves the still-active legs linked to I_lngOptionID onto that number. The column
        /// and VALUES lists are written in matching order, and each optional FX column goes into
        /// both or neither, so the counts stay aligned. Returns true only when both the insert and
        /// the relink succeed. Exceptions are logged and return false, and transactions follow the
        /// null-accessor ownership rule.
        /// </summary>
        public bool DB_Insert_DealsFX_Table(long I_lngOptionID, OutputSaveDealDataDataContract oOutputSaveDealDataDataContract, IFINIQDBAccess oConn)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            // One slot per bound parameter. The optional FX parameters are bound even when their
            // columns are left out of the INSERT, and the statement ignores them.
            IDbDataParameter[] ParamArray = new SqlParameter[96];
            try
            {
                strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }

                ParamArray[0] = new SqlParameter("@Deal_Class", oOutputSaveDealDataDataContract.Deal_Class);
                ParamArray[1] = new SqlParameter("@Deal_Product", oOutputSaveDealDataDataContract.Deal_Product);
                ParamArray[2] = new SqlParameter("@Deal_Dir", oOutputSaveDealDataDataContract.Deal_Dir);
                ParamArray[3] = new SqlParameter("@Deal_Type_Code", oOutputSaveDealDataDataContract.Deal_Type_Code);
                ParamArray[4] = new SqlParameter("@Deal_Type", oOutputSaveDealDataDataContract.Deal_Type);
                ParamArray[5] = new SqlParameter("@Deal_No", oOutputSaveDealDataDataContract.Deal_No);
                ParamArray[6] = new SqlParameter("@Deal_Pair", oOutputSaveDealDataDataContract.Deal_Pair);
                ParamArray[7] = new SqlParameter("@Ccy1_Amt", oOutputSaveDealDataDataContract.Ccy1_Amt);
                ParamArray[8] = new SqlParameter("@Deal_Rate", oOutputSaveDealDataDataContract.Deal_Rate);
                ParamArray[9] = new SqlParameter("@Ccy2_Amt", oOutputSaveDealDataDataContract.Ccy2_Amt);
                ParamArray[10] = new SqlParameter("@Prem_Pts", oOutputSaveDealDataDataContract.Prem_Pts);
                ParamArray[11] = new SqlParameter("@Prem_Ccy2_Amt", oOutputSaveDealDataDataContract.Prem_Ccy2_Amt);
                ParamArray[12] = new SqlParameter("@Option_Days", oOutputSaveDealDataDataContract.Option_Days);
                ParamArray[13] = new SqlParameter("@Fwd_Days", oOutputSaveDealDataDataContract.Fwd_Days);
                ParamArray[14] = new SqlParameter("@Mkt_Spot", oOutputSaveDealDataDataContract.Mkt_Spot);
                ParamArray[15] = new SqlParameter("@Mkt_Pts ", oOutputSaveDealDataDataContract.Mkt_Pts);
                ParamArray[16] = new SqlParameter("@Mkt_Fwd", oOutputSaveDealDataDataContract.Mkt_Fwd);
                ParamArray[17] = new SqlParameter("@Mkt_Prem ", oOutputSaveDealDataDataContract.Mkt_Prem);
                ParamArray[18] = new SqlParameter("@Delta_Amt", oOutputSaveDealDataDataContract.Delta_Amt);
                ParamArray[19] = new SqlParameter("@Deal_Vol", oOutputSaveDealDataDataContract.Deal_Vol);
                // Date fields go through Core_Date.PelroRioDate, so they are sent as that helper's
                // text form and converted by SQL Server when stored.
                ParamArray[20] = new SqlParameter("@Value_Date", Core_Date.PelroRioDate(oOutputSaveDealDataDataContract.Value_Date));
                ParamArray[21] = new SqlParameter("@Fixing_Date", Core_Date.PelroRioDate(oOutputSaveDealDataDataContract.Fixing_Date));
                ParamArray[22] = new SqlParameter("@Maturity_Date", Core_Date.PelroRioDate(oOutputSaveDealDataDataContract.Maturity_Date));
                ParamArray[23] = new SqlParameter("@Ccy1_IR", oOutputSaveDealDataDataContract.Ccy1_IR);
                ParamArray[24] = new SqlParameter("@Ccy2_IR", oOutputSaveDealDataDataContract.Ccy2_IR);
                ParamArray[25] = new SqlParameter("@Reason_Code", oOutputSaveDealDataDataContract.Reason_Code);
                ParamArray[26] = new SqlParameter("@Parent_Ref", oOutputSaveDealDataDataContract.Parent_Ref);
                ParamArray[27] = new SqlParameter("@Child_Ref", oOutputSaveDealDataDataContract.Child_Ref);
                ParamArray[28] = new SqlParameter("@Entered_By", oOutputSaveDealDataDataContract.Entered_By);
                ParamArray[29] = new SqlParameter("@Option_Type", oOutputSaveDealDataDataContract.Option_Type);
                ParamArray[30] = new SqlParameter("@Exercise_Type", oOutputSaveDealDataDataContract.Exercise_Type);
                ParamArray[31] = new SqlParameter("@Cust_PAN", oOutputSaveDealDataDataContract.Cust_PAN);
                ParamArray[32] = new SqlParameter("@ActiveYN_Flag", oOutputSaveDealDataDataContract.ActiveYN_Flag);
                ParamArray[33] = new SqlParameter("@Deal_Status", oOutputSaveDealDataDataContract.Deal_Status);
                ParamArray[34] = new SqlParameter("@Current_Mkt_Spot", oOutputSaveDealDataDataContract.Current_Mkt_Spot);
                ParamArray[35] = new SqlParameter("@Lower_Barrier", oOutputSaveDealDataDataContract.Lower_Barrier);
                ParamArray[36] = new SqlParameter("@Upper_Barrier", oOutputSaveDealDataDataContract.Upper_Barrier);
                ParamArray[37] = new SqlParameter("@Board_rate", oOutputSaveDealDataDataContract.Board_rate);
                ParamArray[38] = new SqlParameter("@Premium_per_annum", oOutputSaveDealDataDataContract.Premium_per_annum);
                ParamArray[39] = new SqlParameter("@Enhanced_yield", oOutputSaveDealDataDataContract.Enhanced_yield);
                ParamArray[40] = new SqlParameter("@Margin_per_annum ", oOutputSaveDealDataDataContract.Margin_per_annum);
                ParamArray[41] = new SqlParameter("@Customer_yield", oOutputSaveDealDataDataContract.Customer_yield);
                ParamArray[42] = new SqlParameter("@Margin_in_USD", oOutputSaveDealDataDataContract.Margin_in_USD);
                ParamArray[43] = new SqlParameter("@Product_Type", oOutputSaveDealDataDataContract.Product_Type);
                ParamArray[44] = new SqlParameter("@Spot_Date", Core_Date.PelroRioDate(oOutputSaveDealDataDataContract.Spot_Date));
                ParamArray[45] = new SqlParameter("@Book_ID", oOutputSaveDealDataDataContract.Book_ID);
                ParamArray[46] = new SqlParameter("@TypeAsset", oOutputSaveDealDataDataContract.TypeAsset);
                ParamArray[47] = new SqlParameter("@Current_Spot", oOutputSaveDealDataDataContract.Current_Spot);
                ParamArray[48] = new SqlParameter("@Current_IR1", oOutputSaveDealDataDataContract.Current_IR1);
                ParamArray[49] = new SqlParameter("@Current_IR2", oOutputSaveDealDataDataContract.Current_IR2);
                ParamArray[50] = new SqlParameter("@Current_Vol", oOutputSaveDealDataDataContract.Current_Vol);
                ParamArray[51] = new SqlParameter("@Current_Prem", oOutputSaveDealDataDataContract.Current_Prem);
                ParamArray[52] = new SqlParameter("@Current_Prem_Amt", oOutputSaveDealDataDataContract.Current_Prem_Amt);
                ParamArray[53] = new SqlParameter("@Current_Delta", oOutputSaveDealDataDataContract.Current_Delta);
                ParamArray[54] = new SqlParameter("@Current_Delta_Amt ", oOutputSaveDealDataDataContract.Current_Delta_Amt);
                ParamArray[55] = new SqlParameter("@Remainig_Maturity", oOutputSaveDealDataDataContract.Remainig_Maturity);
                ParamArray[56] = new SqlParameter("@Mark_To_MarketDoneAt ", oOutputSaveDealDataDataContract.Mark_To_MarketDoneAt);
                ParamArray[57] = new SqlParameter("@Net_USD_Delta_Amt", oOutputSaveDealDataDataContract.Net_USD_Delta_Amt);
                ParamArray[58] = new SqlParameter("@Template_ID", oOutputSaveDealDataDataContract.Template_ID);
                ParamArray[59] = new SqlParameter("@Entity_ID", oOutputSaveDealDataDataContract.Entity_ID);
                ParamArray[60] = new SqlParameter("@Mkt_Prem_Amt", oOutputSaveDealDataDataContract.Mkt_Prem_Amt);
                ParamArray[61] = new SqlParameter("@Customer_Prem", oOutputSaveDealDataDataContract.Customer_Prem);
                ParamArray[62] = new SqlParameter("@Customer_Prem_Amt", oOutputSaveDealDataDataContract.Customer_Prem_Amt);
                ParamArray[63] = new SqlParameter("@Customer_Prem_USD", oOutputSaveDealDataDataContract.Customer_Prem_USD);
                ParamArray[64] = new SqlParameter("@Prem_Spread_Percentgae ", oOutputSaveDealDataDataContract.Prem_Spread_Percentgae);
                ParamArray[65] = new SqlParameter("@Prem_Spread_Amt", oOutputSaveDealDataDataContract.Prem_Spread_Amt);
                ParamArray[66] = new SqlParameter("@Prem_Ccy ", oOutputSaveDealDataDataContract.Prem_Ccy);
                ParamArray[67] = new SqlParameter("@Link_Type", oOutputSaveDealDataDataContract.Link_Type);
                ParamArray[68] = new SqlParameter("@Mkt_Prem_Amt_USD", oOutputSaveDealDataDataContract.Mkt_Prem_Amt_USD);
                ParamArray[69] = new SqlParameter("@DigitalYN", oOutputSaveDealDataDataContract.DigitalYN);
                ParamArray[70] = new SqlParameter("@Margin_IN_SGD", oOutputSaveDealDataDataContract.Margin_IN_SGD);
                ParamArray[71] = new SqlParameter("@Deposit_Ccy", oOutputSaveDealDataDataContract.Deposit_Ccy);
                ParamArray[72] = new SqlParameter("@Alternate_Ccy", oOutputSaveDealDataDataContract.Alternate_Ccy);
                ParamArray[73] = new SqlParameter("@Option_Cut", oOutputSaveDealDataDataContract.Option_Cut);
                ParamArray[74] = new SqlParameter("@Knocked_In_At  ", oOutputSaveDealDataDataContract.Knocked_In_At);
                ParamArray[75] = new SqlParameter("@Knocked_Out_At", oOutputSaveDealDataDataContract.Knocked_Out_At);
                ParamArray[76] = new SqlParameter("@Underlying_Info ", oOutputSaveDealDataDataContract.Underlying_Info);
                ParamArray[77] = new SqlParameter("@DRM_ID ", oOutputSaveDealDataDataContract.DRM_ID);
                ParamArray[78] = new SqlParameter("@MRM_ID", oOutputSaveDealDataDataContract.MRM_ID);
                ParamArray[79] = new SqlParameter("@Trade_Date", Core_Date.PelroRioDate(oOutputSaveDealDataDataContract.Trade_Date));
                ParamArray[80] = new SqlParameter("@TSMRM_ID", oOutputSaveDealDataDataContract.TSMRM_ID);
                ParamArray[81] = new SqlParameter("@Delta_Amount1", oOutputSaveDealDataDataContract.Delta_Amount1);
                ParamArray[82] = new SqlParameter("@Delta_Amount2", oOutputSaveDealDataDataContract.Delta_Amount2);
                ParamArray[83] = new SqlParameter("@Source_System ", oOutputSaveDealDataDataContract.Source_System);
                ParamArray[84] = new SqlParameter("@Misc_long4  ", oOutputSaveDealDataDataContract.Misc_long4);
                ParamArray[85] = new SqlParameter("@Opt_Export_Ready_YN", oOutputSaveDealDataDataContract.Opt_Export_Ready_YN);
                ParamArray[86] = new SqlParameter("@Opt_MX_Export_YN ", oOutputSaveDealDataDataContract.Opt_MX_Export_YN);
                ParamArray[87] = new SqlParameter("@Premium_Receivable ", oOutputSaveDealDataDataContract.Premium_Receivable);
                ParamArray[88] = new SqlParameter("@Premium_Payable", oOutputSaveDealDataDataContract.Premium_Payable);
                ParamArray[89] = new SqlParameter("@Pricing_Ref1", oOutputSaveDealDataDataContract.Pricing_Ref1);
                ParamArray[90] = new SqlParameter("@FX_MM_Spread ", oOutputSaveDealDataDataContract.FX_MM_Spread);
                ParamArray[91] = new SqlParameter("@FX_MM_Spread_Amt  ", oOutputSaveDealDataDataContract.FX_MM_Spread_Amt);
                ParamArray[92] = new SqlParameter("@FX_Notional_Amt", oOutputSaveDealDataDataContract.FX_Notional_Amt);
                ParamArray[93] = new SqlParameter("@FX_Local_Business_Date_On_Creation", oOutputSaveDealDataDataContract.FX_Local_Business_Date_On_Creation);
                ParamArray[94] = new SqlParameter("@FX_Local_Business_DateTime_On_Creation ", oOutputSaveDealDataDataContract.FX_Local_Business_DateTime_On_Creation);
                ParamArray[95] = new SqlParameter("@Misc_Short1", oOutputSaveDealDataDataContract.Misc_Short1);
                // SqlClient treats a parameter whose Value is null as not supplied, so every null
                // contract field is switched to DBNull to store SQL NULL instead.
                foreach (IDbDataParameter oParam in ParamArray)
                {
                    if (oParam.Value == null) { oParam.Value = DBNull.Value; }
                }

                strSQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX (");

                strSQL.Append("Deal_Class");
                strSQL.Append(",Deal_Product");
                strSQL.Append(",Deal_Dir");
                strSQL.Append(",Deal_Type_Code");
                strSQL.Append(",Deal_Type");
                strSQL.Append(",Deal_No");
                strSQL.Append(",Deal_Pair");
                strSQL.Append(",Ccy1_Amt");
                strSQL.Append(",Deal_Rate");
                strSQL.Append(",Ccy2_Amt");
                strSQL.Append(",Prem_Pts");
                strSQL.Append(",Prem_Ccy2_Amt");
                strSQL.Append(",Value_Date");
                strSQL.Append(",Option_Days");
                strSQL.Append(",Fixing_Date");
                strSQL.Append(",Fwd_Days");
                strSQL.Append(",Maturity_Date");
                strSQL.Append(",Mkt_Spot");
                strSQL.Append(",Mkt_Pts");
                strSQL.Append(",Mkt_Fwd");
                strSQL.Append(",Mkt_Prem");
                strSQL.Append(",Delta_Amt");
                strSQL.Append(",Deal_Vol");
                strSQL.Append(",Ccy1_IR");
                strSQL.Append(",Ccy2_IR");
                strSQL.Append(",Reason_Code");
                strSQL.Append(",Parent_Ref");
                strSQL.Append(",Child_Ref");
                strSQL.Append(",Entered_At");
                strSQL.Append(",Entered_By");
                strSQL.Append(",Option_Type");
                strSQL.Append(",Exercise_Type");
                strSQL.Append(",Cust_PAN");
                strSQL.Append(",ActiveYN_Flag");
                strSQL.Append(",Deal_Status");
                strSQL.Append(",Deleted_At");
                strSQL.Append(",Deleted_By");
                strSQL.Append(",Current_Mkt_Spot");
                strSQL.Append(",Lower_Barrier");
                strSQL.Append(",Upper_Barrier");
                strSQL.Append(",Board_rate");
                strSQL.Append(",Premium_per_annum");
                strSQL.Append(",Enhanced_yield");
                strSQL.Append(",Margin_per_annum");
                strSQL.Append(",Customer_yield");
                strSQL.Append(",Margin_in_USD");
                strSQL.Append(",Product_type");
                strSQL.Append(",Spot_Date");
                strSQL.Append(",Book_ID");
                strSQL.Append(",TypeAsset");
                strSQL.Append(",Current_Spot");
                strSQL.Append(",Current_IR1");
                strSQL.Append(",Current_IR2");
                strSQL.Append(",Current_Vol");
                strSQL.Append(",Current_Prem");
                strSQL.Append(",Current_Prem_Amt");
                strSQL.Append(",Current_Delta");
                strSQL.Append(",Current_Delta_Amt");
                strSQL.Append(",Remainig_Maturity");
                strSQL.Append(",Mark_To_MarketDoneAt");
                strSQL.Append(",Net_USD_Delta_Amt");
                strSQL.Append(",Template_ID");
                strSQL.Append(",Entity_ID");
                strSQL.Append(",Mkt_Prem_Amt");
                strSQL.Append(",Customer_Prem");
                strSQL.Append(",Customer_Prem_Amt");
                strSQL.Append(",Customer_Prem_USD");
                strSQL.Append(",Prem_Spread_Percentgae");
                strSQL.Append(",Prem_Spread_Amt");
                strSQL.Append(",Prem_Ccy");
                strSQL.Append(",Link_Type");
                strSQL.Append(",Mkt_Prem_Amt_USD");
                strSQL.Append(",DigitalYN");
                strSQL.Append(",Margin_IN_SGD");
                strSQL.Append(",Deposit_Ccy");
                strSQL.Append(",Alternate_Ccy");
                strSQL.Append(",Option_Cut");
                strSQL.Append(",Knocked_In_At");
                strSQL.Append(",Knocked_Out_At");
                strSQL.Append(",Underlying_Info");
                strSQL.Append(",DRM_ID");
                strSQL.Append(",MRM_ID");
                strSQL.Append(",TSMRM_ID");
                strSQL.Append(",Trade_Date");
                strSQL.Append(",Delta_Amount1");
                strSQL.Append(",Delta_Amount2");
                strSQL.Append(",Source_System");
                strSQL.Append(",Misc_Long4");
                strSQL.Append(",Misc_Short1");
                strSQL.Append(",Opt_Export_Ready_YN");
                strSQL.Append(",Opt_MX_Export_YN");
                strSQL.Append(",Premium_Receivable");
                strSQL.Append(",Premium_Payable");
                strSQL.Append(",Pricing_Ref1");
                // ColumnExists is asked again for each optional column here and in the VALUES
                // list; both answers must agree for the column and value counts to match.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_MM_Spread"))
                {
                    strSQL.Append(",FX_MM_Spread");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_MM_Spread_AMT"))
                {
                    strSQL.Append(",FX_MM_Spread_Amt");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_Notional_Amt"))
                {
                    strSQL.Append(",FX_Notional_Amt");
                }
                strSQL.Append(",FX_Local_Business_Date_On_Creation");
                strSQL.Append(",FX_Local_Business_DateTime_On_Creation");
                strSQL.Append(") VALUES ( ");

                strSQL.Append("@Deal_Class ");
                strSQL.Append(", @Deal_Product ");
                strSQL.Append(",@Deal_Dir ");
                strSQL.Append(",@Deal_Type_Code ");
                strSQL.Append(",@Deal_Type ");

                // Get_Next_FX_DealNo overwrites the contract's Deal_No, and the new value is
                // patched into slot 5 after the DBNull pass, so the caller's contract also ends up
                // holding the new number. A returned 0 would be inserted as the deal number.
                oOutputSaveDealDataDataContract.Deal_No = Get_Next_FX_DealNo().ToString();
                ParamArray[5].Value = oOutputSaveDealDataDataContract.Deal_No;
                strSQL.Append(",@Deal_No ");
                strSQL.Append(",@Deal_Pair ");
                strSQL.Append(",@Ccy1_Amt ");
                strSQL.Append(",@Deal_Rate ");
                strSQL.Append(",@Ccy2_Amt ");
                strSQL.Append(",@Prem_Pts ");
                strSQL.Append(",@Prem_Ccy2_Amt");
                strSQL.Append(",@Value_Date ");
                strSQL.Append(",@Option_Days");
                strSQL.Append(",@Fixing_Date");
                strSQL.Append(",@Fwd_Days");
                strSQL.Append(",@Maturity_Date");
                strSQL.Append(",@Mkt_Spot ");
                strSQL.Append(",@Mkt_Pts");
                strSQL.Append(",@Mkt_Fwd");
                strSQL.Append(",@Mkt_Prem ");
                strSQL.Append(",@Delta_Amt");
                strSQL.Append(",@Deal_Vol");
                strSQL.Append(",@Ccy1_IR ");
                strSQL.Append(",@Ccy2_IR ");
                strSQL.Append(",@Reason_Code ");
                strSQL.Append(",@Parent_Ref");
                strSQL.Append(",@Child_Ref ");
                // Entered_At is stamped from the server clock in the same dd-mon-yyyy hh:mi:ss
                // text form that DB_Update_DealsFX uses for Deleted_At. Deleted_At and Deleted_By
                // are inserted as NULL.
                strSQL.Append(",REPLACE(CONVERT(NVARCHAR(20),getDate(), 106), ' ', '-') + ' ' + CONVERT(NVARCHAR(20),getDate(), 108)");
                strSQL.Append(",@Entered_By");
                strSQL.Append(",@Option_Type");
                strSQL.Append(",@Exercise_Type");
                strSQL.Append(",@Cust_PAN ");
                strSQL.Append(",@ActiveYN_Flag ");
                strSQL.Append(",@Deal_Status ");
                strSQL.Append(",NULL ");
                strSQL.Append(",NULL ");
                strSQL.Append(",@Current_Mkt_Spot ");
                strSQL.Append(", @Lower_Barrier ");
                strSQL.Append(", @Upper_Barrier ");
                strSQL.Append(",@Board_rate ");
                strSQL.Append(",@Premium_per_annum ");
                strSQL.Append(", @Enhanced_yield ");
                strSQL.Append(",@Margin_per_annum ");
                strSQL.Append(", @Customer_yield ");
                strSQL.Append(",@Margin_in_USD");
                strSQL.Append(", @Product_Type ");
                strSQL.Append(",@Spot_Date");
                strSQL.Append(",  @Book_ID");
                strSQL.Append(",  @TypeAsset ");
                strSQL.Append(",  @Current_Spot");
                strSQL.Append(", @Current_IR1");
                strSQL.Append(",  @Current_IR2 ");
                strSQL.Append(",  @Current_Vol");
                strSQL.Append(",  @Current_Prem ");
                strSQL.Append(", @Current_Prem_Amt ");
                strSQL.Append(", @Current_Delta ");
                strSQL.Append(", @Current_Delta_Amt");
                strSQL.Append(", @Remainig_Maturity ");
                strSQL.Append(",  @Mark_To_MarketDoneAt");
                strSQL.Append(", @Net_USD_Delta_Amt ");
                strSQL.Append(", @Template_ID ");
                strSQL.Append(", @Entity_ID ");
                strSQL.Append(",@Mkt_Prem_Amt ");
                strSQL.Append(", @Customer_Prem");
                strSQL.Append(", @Customer_Prem_Amt ");
                strSQL.Append(",@Customer_Prem_USD ");
                strSQL.Append(", @Prem_Spread_Percentgae");
                strSQL.Append(", @Prem_Spread_Amt ");
                strSQL.Append(", @Prem_Ccy ");
                strSQL.Append(", @Link_Type");
                strSQL.Append(", @Mkt_Prem_Amt_USD");
                strSQL.Append(", @DigitalYN");
                strSQL.Append(", @Margin_IN_SGD");
                strSQL.Append(", @Deposit_Ccy ");
                strSQL.Append(", @Alternate_Ccy ");
                strSQL.Append(",@Option_Cut ");
                strSQL.Append(",@Knocked_In_At ");
                strSQL.Append(", @Knocked_Out_At ");
                strSQL.Append(", @Underlying_Info ");
                strSQL.Append(", @DRM_ID ");
                strSQL.Append(", @MRM_ID ");
                strSQL.Append(", @TSMRM_ID ");
                strSQL.Append(",@Trade_Date");
                strSQL.Append(", @Delta_Amount1 ");
                strSQL.Append(", @Delta_Amount2 ");
                strSQL.Append(",@Source_System ");
                strSQL.Append(",@Misc_long4");
                strSQL.Append(",@Misc_Short1");
                strSQL.Append(",@Opt_Export_Ready_YN ");
                strSQL.Append(",@Opt_MX_Export_YN ");
                strSQL.Append(",@Premium_Receivable ");
                strSQL.Append(",@Premium_Payable");
                strSQL.Append(",@Pricing_Ref1 ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_MM_Spread"))
                {
                    strSQL.Append(",@FX_MM_Spread ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_MM_Spread_AMT"))
                {
                    strSQL.Append(",@FX_MM_Spread_Amt");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "DealsFX", "FX_Notional_Amt"))
                {
                    strSQL.Append(",@FX_Notional_Amt");
                }
                strSQL.Append(",@FX_Local_Business_Date_On_Creation");
                strSQL.Append(",@FX_Local_Business_DateTime_On_Creation");
                strSQL.Append(")");
                // If the insert fails, the relink is not attempted and false is returned.
                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {

                    // The relink uses the old link number and moves only legs whose activation
                    // flag is '0', so the cancelled leg, flagged '1', keeps the old link.
                    if (DB_Update_Option_Link_No(I_lngOptionID.ToString(), oOutputSaveDealDataDataContract.Deal_No, oConn))
                    {
                        if (blnHook)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        blnReturnValue = true;
                    }
                    else
                    {
                        if (blnHook)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        blnReturnValue = false;
                    }
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Insert_DealsFX_Table' " + ex.Message);
                return blnReturnValue = false;
                
            }
        }

        /// <summary>
        /// Records on the original deal's Deals_Info row the cancellation reason, unwinding cost,
        /// P/L amount and currency, penalty flag and source screen. Returns true when the statement
        /// runs and false when it fails or throws. Errors are logged, not rethrown, so the caller
        /// sees only the boolean.
        /// </summary>
        public bool DB_Update_Old_Deal_Reason(long I_lngDealNum, ParameterForDeleteDataContract oParameterForDeleteDataContract,IFINIQDBAccess oConn)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            IDbDataParameter[] ParamArray = new SqlParameter[7];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                strSQL.AppendLine("Update  " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info WITH(ROWLOCK)");
                strSQL.AppendLine(" Set Misc10 = @Reason ");
                strSQL.AppendLine(" , Unwinding_Cost =  @Cost_Percent ");
                strSQL.AppendLine(" , source_screen =  @sourcescreen ");
                strSQL.AppendLine(" , Unwinding_PL_Amount =@PL_Amount");
                strSQL.AppendLine(" , Unwinding_PL_Currency = @PL_Currency ");
                strSQL.AppendLine(" , DI_PENALTY_APPLICABLE = @DI_Penalty_Applicable ");
                strSQL.AppendLine(" Where OptionID = @I_lngDealNum");

                ParamArray[0] = new SqlParameter("@Reason", oParameterForDeleteDataContract.Reason);
                ParamArray[1] = new SqlParameter("@Cost_Percent", oParameterForDeleteDataContract.Cost_Percent);
                ParamArray[2] = new SqlParameter("@PL_Amount ", oParameterForDeleteDataContract.PL_Amount);
                ParamArray[3] = new SqlParameter("@PL_Currency", oParameterForDeleteDataContract.PL_Currency);
                ParamArray[4] = new SqlParameter("@I_lngDealNum", I_lngDealNum);
                ParamArray[5] = new SqlParameter("@DI_Penalty_Applicable", oParameterForDeleteDataContract.DI_Penalty_Applicable);
                ParamArray[6] = new SqlParameter("@sourcescreen", oParameterForDeleteDataContract.sourcescreen);
                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {
                    blnReturnValue = true;
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                }
                else
                {
                    blnReturnValue = false;
                    oConn.RollBackTransaction(true);
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                blnReturnValue = false;
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Update_Old_Deal_Reason' " + ex.Message);
                return blnReturnValue;
            }
        }

        /// <summary>
        /// Builds the SET list of a Processing_Status update from whichever flags are true. Each
        /// flag adds its _At column set to the current smalldatetime and, when the table has it,
        /// the matching _By column set to the user. StatusUpdated and the Exercise_Status printed
        /// and reprinted columns are stamped on every call when present. The row is chosen by deal
        /// number and deal type, which defaults to "D". Unlike the other writers here, errors are
        /// logged and rethrown.
        /// </summary>
        public bool DB_Update_Processing_Status(long I_Deal_Num, ProcessingStatusDatesDataContract oProcessingStatusDatesDataContract, string UserID, string DealType ="", IFINIQDBAccess oConn = null)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            IDbDataParameter[] ParamArray = new SqlParameter[3];
            StringBuilder strCommon = new StringBuilder();
            try
            {
                // Parameters are bound before the SET list is known, so @UserID is bound even when
                // no _By column ends up in the statement.
                ParamArray[0] = new SqlParameter("@UserID", UserID);
                ParamArray[1] = new SqlParameter("@I_Deal_Num ", I_Deal_Num);
                if (DealType == "")
                {
                    DealType = "D";
                }
                ParamArray[2] = new SqlParameter("@DealType ", DealType);
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                strSQL = new StringBuilder();
                strSQL.Append("Update  " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status WITH(ROWLOCK) SET ");
               


                // Each block puts a comma first only when strCommon already holds text, so the
                // first true flag starts the list without one. With Deleted_At and Completed_At
                // both set, the list reads Completed_At, Completed_By, Deleted_At, Deleted_By,
                // following code order.
                if (oProcessingStatusDatesDataContract.Entered_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Entered_At = CONVERT(smalldatetime, GetDate())");
                    // ColumnExists is checked for each column on every call, so the statement
                    // adapts to schemas that lack some _By columns.
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Entered_By"))
                    {
                        strCommon.Append(",Entered_By = @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.Completed_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Completed_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Completed_By"))
                    {
                        strCommon.Append(",Completed_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.Amended_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Amended_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Amended_By"))
                    {
                        strCommon.Append(",Amended_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.PreConfirmed_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("PreConfirmed_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "PreConfirmed_By"))
                    {
                        strCommon.Append(",PreConfirmed_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.Confirmed_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Confirmed_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Confirmed_By"))
                    {
                        strCommon.Append(",Confirmed_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.CashIn_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("CashIn_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "CashIn_By"))
                    {
                        strCommon.Append(",CashIn_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.CashOut_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("CashOut_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "CashOut_By"))
                    {
                        strCommon.Append(",CashOut_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.KnockedIn_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("KnockedIn_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "KnockedIn_By"))
                    {
                        strCommon.Append(",KnockedIn_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.KnockedOut_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("KnockedOut_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "KnockedOut_By"))
                    {
                        strCommon.Append(",KnockedOut_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.PreMatured_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("PreMatured_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "PreMatured_By"))
                    {
                        strCommon.Append(",PreMatured_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.RateFixed_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("RateFixed_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "RateFixed_By"))
                    {
                        strCommon.Append(",RateFixed_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.FixingConfirmed_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("FixingConfirmed_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "FixingConfirmed_By"))
                    {
                        strCommon.Append(",FixingConfirmed_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.Deleted_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Deleted_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Deleted_By"))
                    {
                        strCommon.Append(",Deleted_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.MTMGen_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("MTMGen_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "MTMGen_By"))
                    {
                        strCommon.Append(",MTMGen_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.B2BGen_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("B2BGen_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "B2BGen_By"))
                    {
                        strCommon.Append(",B2BGen_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.Rollover_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Rollover_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Rollover_By"))
                    {
                        strCommon.Append(",Rollover_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.MM_Accrual_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("MM_Accrual_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "MM_Accrual_By"))
                    {
                        strCommon.Append(",MM_Accrual_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.MM_MTM_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("MM_MTM_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "MM_MTM_By"))
                    {
                        strCommon.Append(",MM_MTM_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.Option_Accrual_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Option_Accrual_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Option_Accrual_By"))
                    {
                        strCommon.Append(",Option_Accrual_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.Option_MTM_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Option_MTM_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Option_MTM_By"))
                    {
                        strCommon.Append(",Option_MTM_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.FOSIAttached_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("FOSIAttached_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "FOSIAttached_By"))
                    {
                        strCommon.Append(",FOSIAttached_By =  @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.BOSIAttached_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("BOSIAttached_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "BOSIAttached_By"))
                    {
                        strCommon.Append(",BOSIAttached_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.ExtKey_MM_WithCustomer_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_MM_WithCustomer_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_MM_WithCustomer_By"))
                    {
                        strCommon.Append(",ExtKey_MM_WithCustomer_By =  @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.ExtKey_OPT_WithCustomer_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_OPT_WithCustomer_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_OPT_WithCustomer_By"))
                    {
                        strCommon.Append(",ExtKey_OPT_WithCustomer_By = @UserID ");
                    }
                }
                if (oProcessingStatusDatesDataContract.ExtKey_MM_WithInternal_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_MM_WithInternal_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_MM_WithInternal_By"))
                    {
                        strCommon.Append(",ExtKey_MM_WithInternal_By = @UserID");
                    }
                }

                if (oProcessingStatusDatesDataContract.ExtKey_PREM_WithInternal_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_PREM_WithInternal_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_PREM_WithInternal_By"))
                    {
                        strCommon.Append(",ExtKey_PREM_WithInternal_By = @UserID ");
                    }
                }
                

                if (oProcessingStatusDatesDataContract.ExtKey_OPT_WithInternal_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_OPT_WithInternal_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_OPT_WithInternal_By"))
                    {
                        strCommon.Append(",ExtKey_OPT_WithInternal_By = @UserID ");
                    }
                }

                if (oProcessingStatusDatesDataContract.ExtKey_RCF_WithCustomer_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_RCF_WithCustomer_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_RCF_WithCustomer_By"))
                    {
                        strCommon.Append(",ExtKey_RCF_WithCustomer_By = @UserID ");
                    }
                }
                if (oProcessingStatusDatesDataContract.ExtKey_MCF_WithCustomer_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("ExtKey_MCF_WithCustomer_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "ExtKey_MCF_WithCustomer_By"))
                    {
                        strCommon.Append(",ExtKey_MCF_WithCustomer_By =@UserID ");
                    }
                }
              

                if (oProcessingStatusDatesDataContract.Fixing_Advice_Generated_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Fixing_Advice_Generated_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Fixing_Advice_Generated_By"))
                    {
                        strCommon.Append(",Fixing_Advice_Generated_By = @UserID");
                    }
                }
                if (oProcessingStatusDatesDataContract.Cancellation_Advice_Generated_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Cancellation_Advice_Generated_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Cancellation_Advice_Generated_By"))
                    {
                        strCommon.Append(",Cancellation_Advice_Generated_By = @UserID ");
                    }
                }

                if (oProcessingStatusDatesDataContract.Internal_Termsheet_Generated_At)
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Internal_Termsheet_Generated_At = CONVERT(smalldatetime, GetDate())");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Internal_Termsheet_Generated_By"))
                    {
                        strCommon.Append(",Internal_Termsheet_Generated_By = @UserID ");
                    }
                }
                // CRSIAttached differs from the blocks above: its _At column is also checked. On a
                // table without that column, only CRSIAttached_By is written, and only if it
                // exists.
                if (oProcessingStatusDatesDataContract.CRSIAttached_At)
                {
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "CRSIAttached_At"))
                    {
                        if (strCommon.ToString().Trim().Length > 0)
                        {
                            strCommon.Append(",");
                        }
                        strCommon.Append("CRSIAttached_At = CONVERT(smalldatetime, GetDate())");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "CRSIAttached_By"))
                    {
                        if (strCommon.ToString().Trim().Length > 0)
                        {
                            strCommon.Append(",");
                        }
                        strCommon.Append("CRSIAttached_By = @UserID ");
                    }
                }
                // These stamps do not depend on any flag. If no flag is true and none of these
                // columns exist, the SET list is empty and the statement is invalid; the resulting
                // exception is logged and rethrown.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "StatusUpdated_At"))
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("StatusUpdated_At = CONVERT(smalldatetime, GetDate())");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "StatusUpdated_By"))
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("StatusUpdated_By = @UserID ");
                }

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Exercise_Status_Printed_At"))
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Exercise_Status_Printed_At = CONVERT(smalldatetime, GetDate())");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Exercise_Status_Printed_By"))
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Exercise_Status_Printed_By =@UserID ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Exercise_Status_RePrinted_At"))
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Exercise_Status_RePrinted_At = CONVERT(smalldatetime, GetDate())");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Processing_Status", "Exercise_Status_RePrinted_By"))
                {
                    if (strCommon.ToString().Trim().Length > 0)
                    {
                        strCommon.Append(",");
                    }
                    strCommon.Append("Exercise_Status_RePrinted_By = @UserID ");
                }



                strSQL.Append(strCommon);
                // Both the deal number and the deal type must match for the row to be updated.
                strSQL.Append(" Where Deal_Num = @I_Deal_Num AND Deal_Type=@DealType");

                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {
                    blnReturnValue = true;
                    if (blnHook)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else
                {
                    blnReturnValue = false;
                    if (blnHook)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                blnReturnValue = false;
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Update_Processing_Status' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Undoes a rollover link for a cancelled deal. It reads the deal's Parent_Deal_Num from
        /// DealsMisc, then clears Rollover_At in Processing_Status and Child_Deal_Num in DealsMisc
        /// for that parent, or for the deal itself when the parent is blank. Both updates must
        /// succeed for true. A deal with no DealsMisc row returns false, and errors are logged and
        /// return false.
        /// </summary>
        public bool DB_Undo_Rollover_Parent(long I_lngDeal_Num, String I_Deal_Type = "", IFINIQDBAccess oConn = null)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            DataTable dt = new DataTable();
            IDbDataParameter[] ParamArray = new SqlParameter[1];
            IDbDataParameter[] ParamArrayOne = new SqlParameter[1];
            IDbDataParameter[] ParamArrayTwo = new SqlParameter[1];
            Int64 intDeal_Num = 0;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                if (I_Deal_Type == "")
                {
                    I_Deal_Type = "D";
                }
                strSQL = new StringBuilder();
                ParamArray[0] = new SqlParameter("@I_lngDeal_Num ", I_lngDeal_Num);
                dt = oConn.GetDataTable("SELECT Parent_Deal_Num FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc WITH(NOLOCK) WHERE CONVERT(BIGINT,OptionId) = @I_lngDeal_Num", ParamArray);
                if (dt.Rows.Count > 0)
                {
                    // A NULL parent also reads as empty text here. For example, deal 2002 with
                    // parent 1001 clears 1001's rollover stamp and child link, while a deal with
                    // no parent clears its own.
                    if (dt.Rows[0]["Parent_Deal_Num"].ToString().Trim() == "")
                    {
                        intDeal_Num = Convert.ToInt64(I_lngDeal_Num);
                    }
                    else
                    {
                        intDeal_Num = Convert.ToInt64(dt.Rows[0]["Parent_Deal_Num"]);
                    }
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("Update  " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status WITH(ROWLOCK)");
                    strSQL.AppendLine(" Set Rollover_At = NULL ");
                    strSQL.AppendLine(" Where CONVERT(BIGINT,Deal_Num) = @lngDeal_Num ");
                   ParamArrayOne[0] = new SqlParameter("@lngDeal_Num  ", intDeal_Num);
                    // The rollover stamp is cleared first, and the child link is cleared only if
                    // that succeeds. A failure at either step returns false.
                    if (oConn.ExecuteSQL(strSQL.ToString(), ParamArrayOne))
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("Update  " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc WITH(ROWLOCK)");
                        // Child_Deal_Num is cleared to an empty string, not to NULL.
                        strSQL.AppendLine(" Set Child_Deal_Num = '' ");
                        strSQL.AppendLine(" Where CONVERT(BIGINT,OptionId) = @lngDeal_Num");
                        ParamArrayTwo[0] = new SqlParameter("@lngDeal_Num  ", intDeal_Num);
                        if (oConn.ExecuteSQL(strSQL.ToString(), ParamArrayTwo))
                        {
                            blnReturnValue = true;
                            if (blnHook)
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                        }
                        
                        else
                        {
                            blnReturnValue = false;
                            if (blnHook)
                            {
                                oConn.RollBackTransaction(true);
                            }
                        }
                    }
                    else
                    {
                        blnReturnValue = false;
                        if (blnHook)
                        {
                            oConn.RollBackTransaction(true);
                        }
                    }

                }
                else
                {
                    blnReturnValue = false;
                    if (blnHook)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }

                return blnReturnValue;
            }

            catch (Exception ex)
            {
                blnReturnValue = false;
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Undo_Rollover_Parent' " + ex.Message);
                return blnReturnValue;
                
            }
        }

        /// <summary>
        /// Queues an email by inserting an Email_Outbox row. The sender IP column gets the
        /// configured mail host name, the sender name gets the user, the sender and recipient
        /// addresses come from configuration, and the created time comes from the request's global
        /// server date. Sending happens elsewhere; this only writes the row. Returns false on
        /// failure or error, with errors logged.
        /// </summary>
        public bool DB_Insert_Email_Outbox_Table(ConfigsDataContract oConfigsDataContract, string EmailSubject, string EmailMessage, string Email_Priority, string EmailSender_AppID,ParameterForDeleteDataContract oParameterForDeleteDataContract, IFINIQDBAccess oConn)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            IDbDataParameter[] ParamArray = new SqlParameter[9];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                // Email_Outbox sits in the Common database, not the DCD database that the rest of
                // the cancellation updates.
                strSQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Outbox (");
                strSQL.Append("EO_SenderIP");
                strSQL.Append(",EO_Product_Name");
                strSQL.Append(",EO_SenderName");
                strSQL.Append(",EO_SenderAddress");
                strSQL.Append(",EO_ToAddressList");
                strSQL.Append(",EO_CCAddressList");
                strSQL.Append(",EO_BCCAddressList");
                strSQL.Append(",EO_Subject");
                strSQL.Append(",EO_Body");
                strSQL.Append(",EO_CreatedAt");
                strSQL.Append(",EO_ReplyAddress");
                strSQL.Append(",EO_SenderAppID");
                strSQL.Append(",EO_Priority");
                strSQL.Append(") VALUES ( ");
                strSQL.Append("@DefaultMailHostName");
                // EO_Product_Name is fixed to 'DCD', and the CC, BCC and reply addresses are
                // inserted as empty strings.
                strSQL.Append(",'DCD'");
                strSQL.Append(",@UserID");
                strSQL.Append(",@SendMail_Sender_Mail");
                strSQL.Append(",@SendMail_To_Mail");
                strSQL.Append(",''");
                strSQL.Append(",''");
                strSQL.Append(",@EmailSubject");
                strSQL.Append(",@EmailMessage");
                strSQL.Append(",@GlobalServerDate");
                strSQL.Append(",''");
                strSQL.Append(",@EmailSender_AppID");
                strSQL.Append(",@Email_Priority");
                strSQL.Append(")");
                ParamArray[0] = new SqlParameter("@DefaultMailHostName", oConfigsDataContract.DefaultMailHostName);
                ParamArray[1] = new SqlParameter("@UserID", oParameterForDeleteDataContract.UserID);
                ParamArray[2] = new SqlParameter("@SendMail_Sender_Mail", oConfigsDataContract.SendMail_Sender_Mail);
                ParamArray[3] = new SqlParameter("@SendMail_To_Mail", oConfigsDataContract.SendMail_To_Mail);
                ParamArray[4] = new SqlParameter("@EmailSubject", EmailSubject);
                ParamArray[5] = new SqlParameter("@EmailMessage", EmailMessage);
                // EO_CreatedAt takes the request's global server date formatted by
                // Core_Date.PelroRioDateTime, not the database clock.
                ParamArray[6] = new SqlParameter("@GlobalServerDate", Core_Date.PelroRioDateTime(oParameterForDeleteDataContract.GlobalServerDate));
                ParamArray[7] = new SqlParameter("@EmailSender_AppID", EmailSender_AppID);
                ParamArray[8] = new SqlParameter("@Email_Priority", Email_Priority);
                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {
                    blnReturnValue = true;
                    if (blnHook)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else
                {
                    blnReturnValue = false;
                    if (blnHook)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Email_Outbox_Table' " + ex.Message);
                return blnReturnValue = false;
            }
        }

        /// <summary>
        /// Computes simple interest on the notional. When
        /// CalculateSplitInterestWithSpecialLeapYearBasis is Y, it splits across a year boundary
        /// using leap-year bases; otherwise it uses rate/100 × notional × days/basis. The result is
        /// rounded by the chosen method, then formatted with N to the requested decimals and parsed
        /// back. For example, 5, 1,000,000, 90 days and basis 360 give 12,500, formatted as
        /// "12,500.00" and parsed to 12500. Errors are logged and yield 0.
        /// </summary>
        private double Calculate_Ordinary_Interest_Amount(
                                                                                ConfigsDataContract oConfigsDataContract 
                                                                                , ParameterForDeleteDataContract oParameterForDeleteDataContract 
                                                                                , double I_dblBoardRatePct
                                                                                , double I_dblNotional
                                                                                , int I_intDepositMaturityDays
                                                                                , double I_dblDepositCcyYearBasis
                                                                                , int I_intRoundingDecimals
                                                                                , string I_strRoundingMethod
                                                                                , string I_strCalculateInterestWithLeapYearHandling
                                                                                , string I_strDepositCurrencyLeapYearBasis
                                                                                , string I_strValueDate
                                                                                        , string I_strMaturityDate)
        {
            double dblInterestAmount = 0;
           
            try
            {
                // In the leap-year branch, the deposit currency's leap-year basis arrives as text
                // and must parse as a whole number; otherwise the conversion throws and 0 is
                // returned.
                if (oConfigsDataContract.CalculateSplitInterestWithSpecialLeapYearBasis == "Y")
                {
                    dblInterestAmount = Calc_Interest_Amount_With_LeapYear_Handling(Convert.ToDouble(I_dblNotional), Convert.ToDouble(I_dblBoardRatePct), Convert.ToInt32(I_intDepositMaturityDays), Convert.ToInt64(I_dblDepositCcyYearBasis), Convert.ToInt64(I_strDepositCurrencyLeapYearBasis), I_strValueDate, I_strMaturityDate,oConfigsDataContract,oParameterForDeleteDataContract); 
                }
                else
                {
                    // Division by a zero year basis gives infinity or NaN here, not an exception.
                    dblInterestAmount = ((I_dblBoardRatePct / 100) * (I_dblNotional) * ((I_intDepositMaturityDays)/(I_dblDepositCcyYearBasis)));
                }
                Format_Amount_With_Rounding_Method(ref dblInterestAmount, I_intRoundingDecimals, I_strRoundingMethod);
                // Formatting with N and parsing back fixes the value to the requested decimals;
                // the parse accepts the group separators that N inserts, since both use the
                // current culture.
                dblInterestAmount = Convert.ToDouble((dblInterestAmount).ToString("N" + (I_intRoundingDecimals)));
                return dblInterestAmount;

            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Calculate_Ordinary_Interest_Amount' " + ex.Message);
                return  0;
            }
            
        }

        /// <summary>
        /// Subtracts ordinary interest from total interest. For example, 20,000 − 12,500 = 7,500,
        /// which SetDealsFXData uses as the premium payable before any tax.
        /// </summary>
        public double Calculate_Premium_Payable_Amount(double I_dblTotalInterestAmount, double I_dblOrdinaryInterestAmount)
        {
            try
            {
                return I_dblTotalInterestAmount - I_dblOrdinaryInterestAmount;
            }
            catch (Exception ex)
            {
               
                double dblReturnValue = 0;
                oLogger.LogErrorMessage("Error in function 'Calculate_Premium_Payable_Amount' " + ex.Message);
                return dblReturnValue;
            }
        }

        /// <summary>
        /// Divides the premium by the repayment and then by 100 again. For example, 7,500 / 100,000
        /// / 100 = 0.00075. The result is formatted with seven decimals, parsed back, and returned.
        /// </summary>
        public double Calculate_Option_Prem_Percentage(double I_dblPremiumAmt, double I_dblRepayment)
        {
            double Result;

            try
            {
                Result = I_dblPremiumAmt / I_dblRepayment / 100;
                // The round trip through a seven-decimal string leaves the result rounded to seven
                // places, using the current culture for both steps.
                Result = Convert.ToDouble(Result.ToString("0.0000000"));
            }
            catch (Exception ex)
            {
                double dblReturnValue = 0;
                oLogger.LogErrorMessage("Error in function 'Calculate_Option_Prem_Percentage' " + ex.Message);
                Result = dblReturnValue;
            }
            return Result;
        }

        /// <summary>
        /// Issues the next FX option deal number from the LatestDealsFXNumber counter row for
        /// product type 'FXO'. The counter is incremented first and then read back, so the number
        /// returned already includes this call's increment. When the read finds no counter row, a
        /// row with value 1 is inserted and 1 is returned. Returns 0 when the increment or that
        /// insert reports failure. Exceptions are logged and rethrown. It uses an accessor of its
        /// own, not the caller's.
        /// </summary>
        public long Get_Next_FX_DealNo()
        {
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            long lngNextDealFXNo = 0;
            System.Data.DataTable Dt_DealNo = new DataTable();
            try
            {
                // A local builder, so the shared strSQL field that DB_Insert_DealsFX_Table is
                // filling when it calls here is left intact.
                StringBuilder strSQL = new StringBuilder();
                strSQL.AppendLine("Update  " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealsFXNumber With (rowlock) ");
                strSQL.AppendLine(" Set dealnumber = dealnumber + 1 ");
                strSQL.AppendLine(" where producttype = 'FXO'");
                // ROWLOCK keeps the increment's lock to the counter row. The update runs before
                // the read so that the value read back is the one this call wrote.
                if (oConn.ExecuteSQL(strSQL.ToString()))
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("Select DealNumber from  " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealsFXNumber " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" where producttype = 'FXO'");
                    Dt_DealNo = oConn.GetDataTable(strSQL.ToString());
                    if (Dt_DealNo.Rows.Count > 0)
                    {
                        lngNextDealFXNo = Convert.ToInt64(Dt_DealNo.Rows[0]["DealNumber"]);
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealsFXNumber(ProductType,DealNUmber) ");
                        strSQL.AppendLine(" Values ('FXO',1)");
                        if (oConn.ExecuteSQL(strSQL.ToString()))
                        {
                            lngNextDealFXNo = 1;
                        }
                        else
                        {
                            lngNextDealFXNo = 0;
                        }
                    }
                }

                return lngNextDealFXNo;

            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Next_FX_DealNo' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Computes interest so that days in the value-date year use that year's basis and days in
        /// the maturity year use the maturity year's basis, picking the leap-year basis for leap
        /// years. Within one calendar year it is principal × yield/100 × days/basis. Across a year
        /// end it splits at 1 January of the maturity year. For example, 1,000,000 at 5 with 17
        /// days before and 45 after, on bases 365 and 366, gives about 2,328.77 + 6,147.54 =
        /// 8,476.31. Errors are logged and return 0.
        /// </summary>
        public double Calc_Interest_Amount_With_LeapYear_Handling(double I_dblAmount, double I_dblYield, int I_lngDepositDays, long I_lngNonLeapYearBasis, long I_lngLeapYearBasis, string I_strValueDate, string I_strMaturityDate,ConfigsDataContract oConfigsDataContract,ParameterForDeleteDataContract oParameterForDeleteDataContract)
        {
            double dblReturnValue = 0;
            long lngFirstPartDays = 0;
            long lngSecondPartDays = 0;
            double dblFirstAmount = 0;
            long lngBasis = 0;
            long lngSecondBasis = 0;

            try
            {

                if (IsLeapYear(Convert.ToInt32(Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strValueDate).Year)))))
                {
                    lngBasis = I_lngLeapYearBasis;
                }
                else
                {
                    lngBasis = I_lngNonLeapYearBasis;
                }
                if (IsLeapYear(Convert.ToInt32(Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strMaturityDate).Year)))))
                {
                    lngSecondBasis = I_lngLeapYearBasis;
                }
                else
                {
                    lngSecondBasis = I_lngNonLeapYearBasis;
                }
                // Only the calendar years are compared. A term entirely inside one year uses the
                // passed day count with the value-date year's basis.
                if (Convert.ToDateTime(I_strValueDate.Trim()).Year == Convert.ToDateTime(I_strMaturityDate.Trim()).Year)
                {
                    dblReturnValue = Calc_Enhanced_Yield_Amount(Convert.ToDouble(I_dblAmount), Convert.ToDouble(I_dblYield), Convert.ToInt32(I_lngDepositDays), Convert.ToInt32(lngBasis));
                }
                else
                {
                    //Deal spans two years
                    string strCurrentYear = Convert.ToDateTime(oParameterForDeleteDataContract.GlobalServerDate).Year.ToString();

                    // calculate the days deal is in first year
                    TimeSpan oTimeSpan = ((Convert.ToDateTime("01-Jan-" + Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strMaturityDate).Year)))) - Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(I_strValueDate))));
                    // The first span ends just before 1 January of the maturity year and the
                    // second starts there, so together they cover the full term from value date to
                    // maturity.
                    lngFirstPartDays = oTimeSpan.Days;

                    // calculate the days dela is in second year
                    TimeSpan oSecondTimeSpan = (Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(I_strMaturityDate))) - Convert.ToDateTime("01-Jan-" + Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strMaturityDate).Year))));
                    lngSecondPartDays = oSecondTimeSpan.Days;

                    double dFirstYieldAmount = (I_dblAmount) * (I_dblYield) / 100 * lngFirstPartDays / (lngBasis);
                    dblFirstAmount = (I_dblAmount) * (I_dblYield) / 100 * (lngSecondPartDays) / (lngSecondBasis);

                    dblReturnValue = dFirstYieldAmount + dblFirstAmount;
                }
                return dblReturnValue;
            }
            catch (Exception ex)
            {
                dblReturnValue = 0;
                oLogger.LogErrorMessage("Error in function 'Calc_Interest_Amount_With_LeapYear_Handling' " + ex.Message);
                return dblReturnValue;
            }
        }

        /// <summary>
        /// Returns principal × yield/100 × days/basis. For example, 1,000,000 × 5/100 × 90/365 ≈
        /// 12,328.77. Evaluation runs left to right in double, so no integer division occurs, and a
        /// zero basis gives infinity rather than an exception.
        /// </summary>
        private double Calc_Enhanced_Yield_Amount(double dblPrinciple, double dblEnhancedYield, int intDepoDays, int intDepoBasis)
        {
            try
            {
                return dblPrinciple * dblEnhancedYield / 100 * (intDepoDays) / (intDepoBasis);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Calc_Enhanced_Yield_Amount' " + ex.Message);
                return 0;
                
            }
        }

        /// <summary>
        /// Applies the Gregorian rule, the same one as DateTime.IsLeapYear: a year divisible by 400
        /// is a leap year, a year divisible by 100 but not by 400 is not, and otherwise
        /// divisibility by 4 decides.
        /// </summary>
        private bool IsLeapYear(int intYear)
        {
            try
            {
                bool blnIsLeapYearReturn;
                blnIsLeapYearReturn = false;
                if (intYear % 4 == 0)
                {
                    if (intYear % 100 == 0)
                    {
                        if (intYear % 400 == 0)
                        {
                            blnIsLeapYearReturn = true;
                        }
                    }
                    else
                    {
                        blnIsLeapYearReturn = true;
                    }
                }
                return blnIsLeapYearReturn;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'IsLeapYear' " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Applies the rounding code to the amount in place, after trimming and upper-casing the
        /// code. R and any unrecognised code use Math.Round, which by default rounds halves to
        /// even, so 2.125 to two decimals becomes 2.12. U uses RoundUp, D uses RoundDown and T uses
        /// TruncateAmount. Errors, including a null code, are logged and leave the amount as it
        /// was.
        /// </summary>
        public void Format_Amount_With_Rounding_Method(ref double IO_dblAmount, int I_intDecimal, string I_strRoundingMethod)
        {
           
            try
            {
                switch (I_strRoundingMethod.Trim().ToUpper())
                {
                    case "R":
                        {
                            IO_dblAmount = System.Math.Round(IO_dblAmount, I_intDecimal);
                            break;
                        }
                    case "U":
                        {
                            IO_dblAmount = RoundUp(Convert.ToString(IO_dblAmount), Convert.ToDouble(I_intDecimal));
                            break;
                        }
                    case "D":
                        {
                            IO_dblAmount = RoundDown(Convert.ToString(IO_dblAmount), I_intDecimal);
                            break;
                        }
                    case "T":
                        {
                            IO_dblAmount = TruncateAmount(Convert.ToString(IO_dblAmount), I_intDecimal);
                            break;
                        }
                    default:
                        {
                            IO_dblAmount = System.Math.Round(IO_dblAmount, I_intDecimal);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Format_Amount_With_Rounding_Method' " + ex.Message);
            }
        }

        /// <summary>
        /// Works on the amount's text. If there is a point and more digits after it than requested,
        /// it keeps a prefix whose length is the point index plus the requested count, then adds
        /// one unit of 10 to the minus decimals. Otherwise it returns the parsed amount unchanged.
        /// Parse errors are logged and return whatever had been parsed so far.
        /// </summary>
        public double RoundUp(string I_strAmount, double I_dblDecimal)
        {
            Double dblNoOfDecimals = 0;
            int intPointsAtIndex = 0;
            int intNoOfDecimalAvailable = 0;
            double dReturnValue = 0;

            try
            {
                dReturnValue = Convert.ToDouble(I_strAmount);
                // IndexOf returns −1 when there is no point; a point at index 0 is treated the
                // same as no point.
                intPointsAtIndex = I_strAmount.IndexOf(".");
                if (intPointsAtIndex > 0)
                {
                    // Digits after the point equal the length minus one minus the point index;
                    // "12.3456" has 4.
                    intNoOfDecimalAvailable = (I_strAmount.Length - 1) - (I_strAmount.IndexOf("."));
                }
                if (intPointsAtIndex > 0 & intNoOfDecimalAvailable > 0)
                {
                    if (I_dblDecimal >= intNoOfDecimalAvailable)
                    {
                        dReturnValue = Convert.ToDouble(I_strAmount);
                    }
                    else if (I_dblDecimal < intNoOfDecimalAvailable)
                    {
                        dblNoOfDecimals = System.Math.Pow(10, I_dblDecimal);
                        // Math.Pow(10, decimals) gives the divisor for the unit that is added, so
                        // the unit is 0.01 for two decimals.
                        dReturnValue = Convert.ToDouble(I_strAmount.Substring(0, Convert.ToInt32(intPointsAtIndex) + Convert.ToInt32(I_dblDecimal))) + (double)1 / dblNoOfDecimals;
                    }
                }
                return dReturnValue;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'RoundUp' " + ex.Message);
                return dReturnValue;
            }
        }

        /// <summary>
        /// Cuts the amount's text to the point index plus the requested decimal count and parses
        /// that prefix. Text with no point, or a point at index 0, is returned as parsed. A count
        /// longer than the text allows throws inside Substring, and that is logged and returns the
        /// parsed amount unchanged.
        /// </summary>
        public double RoundDown(string I_strAmount, double I_dblDecimal)
        {
            double dReturnValue = 0;
            int intPointsAtIndex = 0;
            try
            {
                dReturnValue = Convert.ToDouble(I_strAmount);
                intPointsAtIndex = I_strAmount.IndexOf(".");
                if (intPointsAtIndex > 0)
                {
                    dReturnValue = Convert.ToDouble(I_strAmount.Substring(0, Convert.ToInt32(intPointsAtIndex) + Convert.ToInt32(I_dblDecimal)));
                }
                return dReturnValue;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'RoundDown' " + ex.Message);
                return dReturnValue;
            }
        }

        /// <summary>
        /// Reformats the amount with N20 and then works on that text. The parse and format at the
        /// top sit outside the try block, so an unparsable amount string throws to the caller
        /// instead of returning 0. Any failure inside the try is logged and returns 0.
        /// </summary>
        public double TruncateAmount(string I_strAmount, long I_lngTruncatePlaces)
        {
            
            double dReturnValue;           
            int intIndex = 0;
            int intPointsAt = 0;
            int Places = 20;
            double Amount = Convert.ToDouble(I_strAmount);
            // N20 adds group separators and 20 decimal places; with comma grouping and a point
            // decimal, 1234.5 becomes "1,234.50000000000000000000".
            I_strAmount = Amount.ToString("N" + Places.ToString());                 
            try
            {
                if (Convert.ToInt32(I_strAmount) != 0)
                {
                    intPointsAt = I_strAmount.IndexOf(".");
                    if (intPointsAt != 0)
                    {
                        intIndex = (I_strAmount.Length - 1) - (I_strAmount.IndexOf("."));
                        if (intIndex > I_lngTruncatePlaces)
                        {
                            I_strAmount = I_strAmount.Substring(0, Convert.ToInt32(intPointsAt) + Convert.ToInt32(I_lngTruncatePlaces));
                        }
                        else if (intIndex.ToString().Length != 2)
                        {                            
                            Amount = Convert.ToDouble(I_strAmount);
                            I_strAmount = Amount.ToString("####,0000,00.00");
                        }
                    }
                }
                dReturnValue = Convert.ToDouble(I_strAmount);
                return dReturnValue;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'TruncateAmount' " + ex.Message);
                dReturnValue = 0;
                return dReturnValue;
            }
        }

        /// <summary>
        /// Moves every Deals_Info row linked to I_strParentDealNo whose deal is still active onto
        /// the new link number I_strOLN, using an UPDATE…FROM join with Deals. Returns false on
        /// failure or error, logging the error. Transaction ownership follows the null-accessor
        /// rule shared by the other writers.
        /// </summary>
        public bool DB_Update_Option_Link_No(string I_strParentDealNo, string I_strOLN, IFINIQDBAccess oConn)
        {
            bool blnReturnValue = false;
            bool blnHook = false;
            IDbDataParameter[] ParamArray = new SqlParameter[2];
            try
            {
                ParamArray[0] = new SqlParameter("@I_strOLN", I_strOLN);
                ParamArray[1] = new SqlParameter("@I_strParentDealNo", I_strParentDealNo);
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnHook = true;
                }
                if (blnHook) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                strSQL.AppendLine("Update  DI");
                strSQL.AppendLine(" Set Option_Link_No = @I_strOLN");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals D WITH(ROWLOCK)");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info DI WITH(ROWLOCK)");
                // Requiring OptionActivationFlag = '0' limits the move to active legs, so legs
                // flagged '1' stay on the old link.
                strSQL.AppendLine(" Where DI.OptionID = D.OptionID AND DI.Option_Link_No = @I_strParentDealNo AND D.OPtionActivationFlag = '0'");
                if (oConn.ExecuteSQL(strSQL.ToString(), ParamArray))
                {
                    blnReturnValue = true;
                    if (blnHook)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else
                {
                    blnReturnValue = false;
                    if (blnHook)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return blnReturnValue;
            }
            catch (Exception ex)
            {
                blnReturnValue = false;
                if (blnHook)
                {
                    oConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Update_Option_Link_No' " + ex.Message);
                return blnReturnValue;
                
            }
        }

        /// <summary>
        /// Returns the Penalty_Applicable entries from Common_Data, aliased as DisplayMember and
        /// ValueMember. Common_Data has no database prefix, so it resolves in the accessor's own
        /// database, unlike the prefixed tables elsewhere. Errors are logged and rethrown, and
        /// finally clears the shared fields.
        /// </summary>
        public DataTable DB_Get_Penalty_Applicable()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            strSQL = new StringBuilder();
            DataTable dtGetPenaltyApp = new DataTable();
            try
            {
                // The aliases DisplayMember and ValueMember name the columns the caller binds to;
                // Data_Type is returned as well.
                strSQL.AppendLine("SELECT Misc1 [DisplayMember], Data_Value [ValueMember], Data_Type FROM Common_Data WHERE Data_Type='Penalty_Applicable'");
              
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Penalty_Applicable' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Sends one deal to ICaller.SendDealsForFileGeneration as a single-element deal list,
        /// together with entity, mapped entity, business date, login, product and template.
        /// EvenCode is set empty. Failures are logged and rethrown, and the call site in
        /// ProcessDCDDL swallows them.
        /// </summary>
        private void CallInterface(string DealNo, string EntityID, string UserID, string ProductCode
                , string CSVMappedEntityID, string EventCode, string TemplateCode, string BusinessDate)
        {
            RequestParameteres oRequestParameteres = null;
            List<string> oDealnos = null;
            try
            {
                // A new ICaller is created on every call, and the send goes through the IICaller
                // interface cast.
                ICaller oICaller = new ICaller();
                oRequestParameteres = new RequestParameteres();

                oDealnos = new List<string>();
                oDealnos.Add(DealNo);
                oRequestParameteres.DealNos = oDealnos.ToArray();
                // The entity ID must parse as an int. A non-numeric value throws here, before
                // anything is sent, and is rethrown wrapped.
                oRequestParameteres.EntityId = Convert.ToInt32(EntityID);
                oRequestParameteres.CSVMappedEntity = CSVMappedEntityID;
                oRequestParameteres.BusinessDate = BusinessDate;
                oRequestParameteres.LoginId = UserID;
                oRequestParameteres.Product_Code = ProductCode;
                oRequestParameteres.TemplateCode = TemplateCode;
                oRequestParameteres.EvenCode = "";

                ((IICaller)oICaller).SendDealsForFileGeneration(oRequestParameteres);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CallInterface' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

    }
}

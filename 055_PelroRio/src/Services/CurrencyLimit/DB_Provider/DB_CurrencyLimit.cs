/*
 * Reads and writes currency-limit rows for the limit service. The grid and archive queries build
 * their text in the SQL field and run it on an accessor held in oConn. The save, delete, verify
 * and reject methods instead call stored procedures with values from the first element of the
 * passed array, and treat a positive returned count as success. The duplicate and base-currency
 * lookups run scalar queries, and the audit report runs a procedure through a text command. Each
 * method's finally block clears oConn and SQL, so neither the query text nor the accessor carries
 * over from one call to the next.
 */
namespace PelroRio.Services.CurrencyLimit.DB_Provider
{
    #region using directives
    using Finiqsvc = PelroRio.Services;
    using PELRORIO = PelroRio.Services;
    using PelroRio.Services.Common;
    using dc = PelroRio.Services.CurrencyLimit;
    using dccommon = PelroRio.Services.Common;
    using dcLib = PelroRio.Services.CurrencyLimit;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using System.Data.SqlClient;
    using System.Data;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.SecurityInfo;
    using System.Text;
    using PelroRio.DataContracts.CurrencyLimit;
    using System;
    using System.Linq;
    using PelroRio.Services.CurrencyLimit;
    #endregion using directives
    #region Class: DB_CurrencyLimit
    internal class DB_CurrencyLimit
    {
        /// <summary>
        /// Holds the query text for the grid and archive queries. It is rebuilt at the start of
        /// each of them and set back to null on exit.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Because each method's finally block sets this back to null, the null checks in the grid
        /// and archive methods find it empty and take a new accessor from the factory on each call.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        
        /// <summary>
        /// Returns the live limit rows for one entity and mode. Columns are renamed to display
        /// headings, and the created and modified timestamps are preformatted as text.
        /// </summary>
        internal DataTable DisplayGridData(string EntityId, string Mode)
        {
            try
            {
                
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    PELRORIO_DB_FACTORY oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = oFactory.GetAccessor(DBN.FX_CURRENCY_LIMIT);
                }
                // EntityId and Mode are bound as parameters, so neither enters the SQL text. Only
                // the database name from PELRORIO_DBN is spliced into the string.
                IDbDataParameter[] arParams = new IDbDataParameter[2];
                arParams[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                arParams[1] = oConn.GetINParameter("@Mode", Mode, DbType.String);


                SQL.AppendLine("   select [ID], CurrencyId [Currency Code],ShortName [Currency Name] , [ActiveYN] [Active Flag] 	") ;
                SQL.AppendLine("  ,[HardLimit] [Hard Limit],[SoftLimit] [Soft Limit],[HardDailyLimit] [Hard Daily Limit]	,[SoftDailyLimit] [Soft Daily Limit] ");
                SQL.AppendLine("  ,EmailNotification [Email Notification] ,[AlertNotifcation] [Alert Notifcation],CreatedBy[Created By], " );
                // The date is built in two parts. First, CONVERT style 13 is cut to 11 characters
                // to keep day, month abbreviation and year, and its spaces become hyphens. Then
                // style 109 is cut twice, once for its hh:mi:ss part and once for its AM/PM
                // ending. The result reads like dd-Mon-yyyy hh:mi:ss PM.
                SQL.AppendLine("   [CreatedOn]= Replace(CONVERT(Varchar(11) ,[CreatedOn],13),' ', '-') + ' ' + ");
                SQL.AppendLine("    Left(Right(CONVERT(nVarchar ,[CreatedOn],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[CreatedOn],109),8),2), ");
                SQL.AppendLine("   [ModifiedBy] [Modified By] ");
                SQL.AppendLine("   , [ModifiedOn] = Replace(CONVERT(Varchar(11) ,[ModifiedOn],13),' ', '-') + ' ' + ");
                SQL.AppendLine("   Left(Right(CONVERT(nVarchar ,[ModifiedOn],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[ModifiedOn],109),8),2) ");
                // The (Nolock) hint reads without taking shared locks, so the grid can include
                // rows from transactions that have not yet committed.
                SQL.AppendLine("  from " + PELRORIO_DBN.Instance().RatesDBName + " ..[FX_Currency_Limit] (Nolock) Where EntityId = @EntityId   and Mode =@Mode ");


                return oConn.GetDataTable(SQL.ToString(), arParams);
            }
            catch (Exception)
            {
                // A bare throw keeps the original exception and its stack, so the service layer's
                // GetBaseException still reaches the root error.
                throw;
            }
            finally
            {
                // Clearing both fields here runs on success and on failure alike, which is what
                // forces the next grid query to fetch a new accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns archived rows for one entity, ignoring mode. Compared with the live grid, it
        /// adds a Mode column and uses UpdatedBy and UpdatedOn where the live grid has ModifiedBy
        /// and ModifiedOn. The ID column is aliased "# ID".
        /// </summary>
        internal DataTable DisplayGridData_Archive(string EntityId)
        {
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    PELRORIO_DB_FACTORY oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = oFactory.GetAccessor(DBN.FX_CURRENCY_LIMIT);
                }
                IDbDataParameter[] arParams = new IDbDataParameter[1];
                arParams[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);


                
                SQL.AppendLine("  select id [# ID], [CurrencyId] [Currency Code], [ShortName] [Currency Name],[ActiveYN] [Active Flag],[HardLimit] [Hard Limit] ");
                SQL.AppendLine("  ,[SoftLimit] [Soft Limit],[HardDailyLimit] [Hard Daily Limit],SoftDailyLimit [Soft Daily Limit],EmailNotification [Email Notification] ");
                SQL.AppendLine("  ,AlertNotifcation [Alert Notifcation],[Mode],CreatedBy[Created By],[CreatedOn]= Replace(CONVERT(Varchar(11) ,[CreatedOn],13),' ', '-') + ' ' + ");
                SQL.AppendLine("  Left(Right(CONVERT(nVarchar ,[CreatedOn],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[CreatedOn],109),8),2) ");
                SQL.AppendLine("  , UpdatedBy [Updated By] , [UpdatedOn]= Replace(CONVERT(Varchar(11) ,[UpdatedOn],13),' ', '-') + ' ' + ");
                SQL.AppendLine("  Left(Right(CONVERT(nVarchar ,[UpdatedOn],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[UpdatedOn],109),8),2) ");
                // Sorting by id descending puts the most recently archived rows first, assuming
                // ids grow with each insert.
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().RatesDBName + " ..[FX_Currency_Limit_Archive](Nolock)  Where EntityId = @EntityId   order by id desc ");
               


                return oConn.GetDataTable(SQL.ToString(), arParams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves one limit row through FX_InsUpd_FXCurrencyLimit. The C# code does not branch
        /// between insert and update: both go through this same call, with the first element's ID
        /// and ModificationType passed along for the procedure to use.
        /// </summary>
        internal bool InsertUpdateCurrencylimit(string ip_address, CurrencyLimitSave[] strAddQueue)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            int RowsEffected = 0;
            
            try
            {
             
            // The array size has to match the slots filled below. Slots 0 to 15 are all assigned
            // before the call.
            IDbDataParameter[] parameters = new IDbDataParameter[16];
            oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FX_CURRENCY_LIMIT);
            sSQL = "FX_InsUpd_FXCurrencyLimit";
                             
            // Only strAddQueue[0] is read and any later elements are ignored. A null or empty
            // array throws here, before any database call is made.
            parameters[0] = oFactory.GetINParameter("@ID", strAddQueue[0].ID, DbType.Int32);
            // Currency is bound as Int32 here, while CheckDuplicate binds the same CurrencyID
            // column as a string.
            parameters[1] = oFactory.GetINParameter("@CurrencyID", strAddQueue[0].Currency, DbType.Int32);
            parameters[2] = oFactory.GetINParameter("@ActiveYN", strAddQueue[0].Active, DbType.String);
            parameters[3] = oFactory.GetINParameter("@HardLimit", strAddQueue[0].Hard_Limit, DbType.String);
            parameters[4] = oFactory.GetINParameter("@SoftLimit", strAddQueue[0].Soft_Limit, DbType.String);
            parameters[5] = oFactory.GetINParameter("@HardDailyLimit", strAddQueue[0].Hard_Daily_Limit, DbType.String);
            parameters[6] = oFactory.GetINParameter("@SoftDailyLimit", strAddQueue[0].Soft_Daily_Limit, DbType.String);
            parameters[7] = oFactory.GetINParameter("@EmailNotification", strAddQueue[0].Email_Notification, DbType.String);
            parameters[8] = oFactory.GetINParameter("@AlertNotifcation", strAddQueue[0].Alert_Notifcation, DbType.String);
            parameters[9] = oFactory.GetINParameter("@CreatedBy", strAddQueue[0].CreatedBy, DbType.String);
            parameters[10] = oFactory.GetINParameter("@CreatedOn", strAddQueue[0].CreatedOn, DbType.String);
            parameters[11] = oFactory.GetINParameter("@ModifiedBy", strAddQueue[0].ModifiedBy, DbType.String);
            parameters[12] = oFactory.GetINParameter("@ModifiedOn", strAddQueue[0].ModifiedOn, DbType.String);
            parameters[13] = oFactory.GetINParameter("@EntityId", strAddQueue[0].EntityID, DbType.String);
            parameters[14] = oFactory.GetINParameter("@NeedApproval", strAddQueue[0].NeedApproval, DbType.String);
            parameters[15] = oFactory.GetINParameter("@ModificationType", strAddQueue[0].ModificationType, DbType.String);

            // The returned integer decides the result. For example, 1 gives true, while 0 or any
            // negative value gives false.
            RowsEffected=oFactory.ExecuteStoreProcedure(sSQL,parameters);

            
                if (RowsEffected >0)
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
                // This method works on its own local accessor, so resetting the fields here only
                // affects the state used by the grid queries.
                oConn = null;
                SQL = null;
            }
        }

        internal bool DeleteCurrencyLimit(string ip_address, CurrencyLimitSave[] strAddQueue)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            int RowsEffected = 0;

            try
            {

                IDbDataParameter[] parameters = new IDbDataParameter[15];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FX_CURRENCY_LIMIT);
                sSQL = "FX_Delete_FXCurrencyLimit";

                parameters[0] = oFactory.GetINParameter("@ID", strAddQueue[0].ID, DbType.Int32);
                parameters[1] = oFactory.GetINParameter("@CurrencyID", strAddQueue[0].Currency, DbType.Int32);
                parameters[2] = oFactory.GetINParameter("@ActiveYN", strAddQueue[0].Active, DbType.String);
                parameters[3] = oFactory.GetINParameter("@HardLimit", strAddQueue[0].Hard_Limit, DbType.String);
                parameters[4] = oFactory.GetINParameter("@SoftLimit", strAddQueue[0].Soft_Limit, DbType.String);
                parameters[5] = oFactory.GetINParameter("@HardDailyLimit", strAddQueue[0].Hard_Daily_Limit, DbType.String);
                parameters[6] = oFactory.GetINParameter("@SoftDailyLimit", strAddQueue[0].Soft_Daily_Limit, DbType.String);
                parameters[7] = oFactory.GetINParameter("@EmailNotification", strAddQueue[0].Email_Notification, DbType.String);
                parameters[8] = oFactory.GetINParameter("@AlertNotifcation", strAddQueue[0].Alert_Notifcation, DbType.String);              
                parameters[9] = oFactory.GetINParameter("@UpdatedBy", strAddQueue[0].UpdatedBy, DbType.String);
                parameters[10] = oFactory.GetINParameter("@UpdatedOn", strAddQueue[0].UpdatedOn, DbType.String);
                parameters[11] = oFactory.GetINParameter("@EntityId", strAddQueue[0].EntityID, DbType.String);
                parameters[12] = oFactory.GetINParameter("@NeedApproval", strAddQueue[0].NeedApproval, DbType.String);
                parameters[13] = oFactory.GetINParameter("@ModificationType", strAddQueue[0].ModificationType, DbType.String);
                parameters[14] = oFactory.GetINParameter("@RowStatus", strAddQueue[0].Status, DbType.String);
                RowsEffected = oFactory.ExecuteStoreProcedure(sSQL, parameters);


                if (RowsEffected > 0)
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
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Looks up the code of the base currency for the entity that the given login currently has
        /// selected.
        /// </summary>
        internal string DB_GetBankBaseCurrency(string UserID)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            try
            {

                IDbDataParameter[] parameters = new IDbDataParameter[1];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FXTIER_COMMON);
                // The CTE matches the login whose SA_Email equals @UserID; rows with a blank
                // SA_Email are excluded. The left join keeps the login's row but yields a null id
                // when its current entity is missing or not marked 'Y' as active.
                sSQL = ";WITH CTE AS (select Ent.Ent_BaseCurrencyID as BaseCurrencyID from "+ PELRORIO_DBN.Instance().CommonDBName+"..SecurityAccess SA \n ";
                sSQL += " LEFT JOIN "+ PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master  Ent WITH(NOLOCK)  ON Ent.ent_EntityID =SA.SA_Current_Entity and Ent.Ent_Active_YN='Y'  \n ";
                sSQL += " LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..[Entity_Info] Info WITH(NOLOCK) ON Info.[EntityID] =SA.SA_Current_Entity  \n ";
                sSQL += " where sa.SA_Email <> '' and sa.SA_Email = @UserID) ";
                // The scalar subquery needs the CTE to return at most one row. A login that
                // matches several SecurityAccess rows makes SQL Server raise an error, which
                // reaches the caller as a fault. A null id matches no Currency row.
                sSQL += " Select [Code] from " + PELRORIO_DBN.Instance().RatesDBName + "..[Currency] WITH(NOLOCK)  Where [id]=(Select BaseCurrencyID  from CTE) ";

                parameters[0] = oFactory.GetINParameter("@UserID", UserID, DbType.String);
                return oFactory.ExecuteScalar(sSQL, parameters,DBN.FXTIER_COMMON).ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when FX_Currency_Limit already holds another row for the given currency.
        /// </summary>
        internal bool CheckDuplicate(string Currency, string ID)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
          
            try
            {
             
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FX_CURRENCY_LIMIT);
                // When @ID is empty, every row with the currency is counted. Otherwise the row
                // with that ID is left out, so a record is not flagged against itself. Example: if
                // rows 7 and 9 both have currency 3, then Currency 3 with ID "7" still counts row
                // 9 and returns true. If only row 7 had currency 3, the count would be 0 and the
                // result false.
                sSQL = "Select Count(*) from " + PELRORIO_DBN.Instance().RatesDBName + "..[FX_Currency_Limit] (NoLock) Where CurrencyID=@CurrencyID and (@ID='' or ID <> @ID)";

                parameters[0] = oFactory.GetINParameter("@CurrencyID", Currency, DbType.String);
                parameters[1] = oFactory.GetINParameter("@ID", ID, DbType.String);
                
                var  dRows=oFactory.ExecuteScalar(sSQL, parameters);

                // Convert.ToInt32 turns the scalar count into an int, and any count above zero
                // means a duplicate.
                if (Convert.ToInt32(dRows) > 0)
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
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Fetches audit-trail rows for one entity and login from FX_CurrencyLimit_Audit_Trail_Rpt,
        /// filtered by date range and by the kinds of change selected.
        /// </summary>
        internal DataTable DB_Currencylimit_Rpt(long lngEntity, string strLogin, string From_Date, string To_Date, bool blnDateFlag, bool blnInsertFlag, bool blnDeleteFlag, bool blnUpdateOldFlag, bool blnUpdateNewFlag)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            try
            {

                // An empty date is sent as the literal text "Blank". A null date is not equal to
                // "" and is passed on unchanged.
                if (From_Date == "")
                {
                    From_Date = "Blank";
                }


                if (To_Date == "")
                {
                    To_Date = "Blank";
                }

                IDbDataParameter[] parameters = new IDbDataParameter[8];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FX_CURRENCY_LIMIT);

                // Arguments are passed to the procedure by position in the order insert,
                // update-old, delete, update-new. The procedure's own parameter order must follow
                // this list, not the order of the C# method's flags.
                sSQL = " exec FX_CurrencyLimit_Audit_Trail_Rpt @EntityId,@Login,@From_Date,@To_Date,@Log_InsertFlag,@Log_UpdateOldFlag,@Log_DeleteFlag,@Log_UpdateNewFlag ";

                parameters[0] = oFactory.GetINParameter("@EntityId", lngEntity, DbType.Int64);
                parameters[1] = oFactory.GetINParameter("@Login", strLogin, DbType.String);
                parameters[2] = oFactory.GetINParameter("@From_Date", From_Date, DbType.String);
                parameters[3] = oFactory.GetINParameter("@To_Date", To_Date, DbType.String);
                parameters[4] = oFactory.GetINParameter("@Log_InsertFlag", blnInsertFlag, DbType.String);
                parameters[5] = oFactory.GetINParameter("@Log_UpdateOldFlag", blnUpdateOldFlag, DbType.String);
                parameters[6] = oFactory.GetINParameter("@Log_DeleteFlag", blnDeleteFlag, DbType.String);
                parameters[7] = oFactory.GetINParameter("@Log_UpdateNewFlag", blnUpdateNewFlag, DbType.String);             

                DataTable tb= oFactory.GetDataTable(sSQL, parameters);

                return tb;
                
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal bool DB_verify_Data(CurrencyLimitSave[] strAddQueue)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            int RowsEffected = 0;
            try
            {

                IDbDataParameter[] parameters = new IDbDataParameter[10];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FX_CURRENCY_LIMIT);
                sSQL = "FX_FXVerify_CurrencyLimit";
                parameters[0] = oFactory.GetINParameter("@Id", strAddQueue[0].ID, DbType.Int32);
                parameters[1] = oFactory.GetINParameter("@Active", strAddQueue[0].Active, DbType.String);              
                parameters[2] = oFactory.GetINParameter("@Hard_Limit", strAddQueue[0].Hard_Limit, DbType.String);
                parameters[3] = oFactory.GetINParameter("@Soft_Limit", strAddQueue[0].Soft_Limit, DbType.String);
                parameters[4] = oFactory.GetINParameter("@Hard_Daily_Limit", strAddQueue[0].Hard_Daily_Limit, DbType.String);
                parameters[5] = oFactory.GetINParameter("@Soft_Daily_Limit", strAddQueue[0].Soft_Daily_Limit, DbType.String);
                parameters[6] = oFactory.GetINParameter("@Email_Notification", strAddQueue[0].Email_Notification, DbType.String);
                parameters[7] = oFactory.GetINParameter("@Alert_Notifcation", strAddQueue[0].Alert_Notifcation, DbType.String);
                parameters[8] = oFactory.GetINParameter("@EntityId", strAddQueue[0].EntityID, DbType.String);
                parameters[9] = oFactory.GetINParameter("@NeedApproval", strAddQueue[0].NeedApproval, DbType.String);              

                RowsEffected = oFactory.ExecuteStoreProcedure(sSQL, parameters);


                // As with the save, a positive count from the procedure is reported as true and
                // anything else as false.
                if (RowsEffected > 0)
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
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Sends the first element to FX_FXReject_CurrencyLimit with the same sixteen parameter
        /// names, types and order that InsertUpdateCurrencylimit uses.
        /// </summary>
        internal bool DB_Reject_Data(CurrencyLimitSave[] strAddQueue)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            int RowsEffected = 0;
            try
            {

                IDbDataParameter[] parameters = new IDbDataParameter[16];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FX_CURRENCY_LIMIT);
                sSQL = "FX_FXReject_CurrencyLimit";
               
                parameters[0] = oFactory.GetINParameter("@ID", strAddQueue[0].ID, DbType.Int32);
                parameters[1] = oFactory.GetINParameter("@CurrencyID", strAddQueue[0].Currency, DbType.Int32);
                parameters[2] = oFactory.GetINParameter("@ActiveYN", strAddQueue[0].Active, DbType.String);
                parameters[3] = oFactory.GetINParameter("@HardLimit", strAddQueue[0].Hard_Limit, DbType.String);
                parameters[4] = oFactory.GetINParameter("@SoftLimit", strAddQueue[0].Soft_Limit, DbType.String);
                parameters[5] = oFactory.GetINParameter("@HardDailyLimit", strAddQueue[0].Hard_Daily_Limit, DbType.String);
                parameters[6] = oFactory.GetINParameter("@SoftDailyLimit", strAddQueue[0].Soft_Daily_Limit, DbType.String);
                parameters[7] = oFactory.GetINParameter("@EmailNotification", strAddQueue[0].Email_Notification, DbType.String);
                parameters[8] = oFactory.GetINParameter("@AlertNotifcation", strAddQueue[0].Alert_Notifcation, DbType.String);
                parameters[9] = oFactory.GetINParameter("@CreatedBy", strAddQueue[0].CreatedBy, DbType.String);
                parameters[10] = oFactory.GetINParameter("@CreatedOn", strAddQueue[0].CreatedOn, DbType.String);
                parameters[11] = oFactory.GetINParameter("@ModifiedBy", strAddQueue[0].ModifiedBy, DbType.String);
                parameters[12] = oFactory.GetINParameter("@ModifiedOn", strAddQueue[0].ModifiedOn, DbType.String);
                parameters[13] = oFactory.GetINParameter("@EntityId", strAddQueue[0].EntityID, DbType.String);
                parameters[14] = oFactory.GetINParameter("@NeedApproval", strAddQueue[0].NeedApproval, DbType.String);
                parameters[15] = oFactory.GetINParameter("@ModificationType", strAddQueue[0].ModificationType, DbType.String);

                RowsEffected = oFactory.ExecuteStoreProcedure(sSQL, parameters);


                // True only when the procedure reports a positive count. A caller that gets false
                // cannot tell "no matching row" apart from any other zero result.
                if (RowsEffected > 0)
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
                oConn = null;
                SQL = null;
            }
        }
    }
    #endregion Class: DB_CurrencyLimit
}

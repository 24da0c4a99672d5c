/*
 * Data-access methods for DB_ELNRFQ that each get an accessor for the common database from
 * PELRORIO_DB_FACTORY and run one stored procedure or parameterized SQL statement. The two bulk
 * RFQ inserts and DB_PerformReprice share the class member MutexRFQGenerator_YN, which is loaded
 * once from configuration. When it says yes, RFQ numbers are reserved through MutexRFQGenerator
 * before the procedure runs. DB_GetBusinessTradeDate combines the earliest exchange cut-off time
 * with repeated DB_CheckHoliday calls to push a date past cut-off, weekends and holidays.
 * DB_GenerateNotemasterAndMoveToken follows a reprice by creating a new note master and moving the
 * token onto it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.ELNRFQ
{
    partial class DB_ELNRFQ
    {
        #region DB_Methods

        public DataTable DB_Insert_dt_BENRFQ_Bulk(DataTable dtRFQData, string strAllPPID)
        {
            IDbDataParameter[] param = new IDbDataParameter[3];
            DataTable _dataTable = new DataTable();

            // The accessor is obtained before the try, so a factory failure reaches the caller
            // without the method-name prefix added in the catch.
            IFINIQDBAccess _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                long latestRFQNumber = 0;
                #region Static Variables

                // A null member means the setting has not been loaded yet. A throwaway DB_ELNRFQ
                // fetches it once, and every later call on any path reuses the stored value
                // without refreshing it.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objELNRFQ = null;
                    objELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = objELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                #endregion Static Variables
                string[] arrPPID;
                // The number of reserved RFQ numbers is the piece count minus one. "P1|P2|P3|"
                // splits into four pieces, the last one empty, so 3 numbers are requested.
                // "P1|P2|P3" gives only 2, and an empty string gives 0. A null string throws here
                // and is wrapped below.
                arrPPID = strAllPPID.Split('|');
                // The check ignores case, so "yes", "Y" and "y" all turn on reservation. Any other
                // text, including the loaded default, leaves latestRFQNumber at 0.
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    latestRFQNumber = MutexRFQGenerator.GetLatestRFQNumber(arrPPID.Length - 1);
                }
                // SqlClient infers a structured, table-valued parameter from a DataTable value.
                // The table's columns must therefore match the procedure's table type in order and
                // type.
                param[0] = new SqlParameter("@udtRFQData", dtRFQData);
                param[1] = new SqlParameter("@lastRFQId", latestRFQNumber);
                param[2] = new SqlParameter("@strAllPPID", strAllPPID);


                _dataTable = _DBAccessor.GetDataTableFromStProc("usp_Insert_dt_BENRFQ_Bulk_Insertion", param);


                return _dataTable;
            }
            catch (Exception _exception)
            {
                // The wrapper keeps the original exception as InnerException and adds the method
                // name to the message.
                throw new Exception("Error occurred at DB_Insert_dt_BENRFQ_Bulk : " + _exception.Message, _exception);
            }
            finally
            {
                _DBAccessor = null;
            }
        }

        /// <summary>
        /// Same flow as DB_Insert_dt_BENRFQ_Bulk, differing only in the procedure called and the
        /// error text. Any change to the numbering logic has to be repeated there and in the mutex
        /// branch of DB_PerformReprice.
        /// </summary>
        public DataTable DB_Insert_dt_PHXRFQ_Bulk(DataTable dtRFQData, string strAllPPID)
        {
            IDbDataParameter[] param = new IDbDataParameter[3];
            DataTable _dataTable = new DataTable();

            IFINIQDBAccess _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                long latestRFQNumber = 0;
                #region Static Variables

                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objELNRFQ = null;
                    objELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = objELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                #endregion Static Variables
                string[] arrPPID;
                arrPPID = strAllPPID.Split('|');
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    latestRFQNumber = MutexRFQGenerator.GetLatestRFQNumber(arrPPID.Length - 1);
                }
                param[0] = new SqlParameter("@udtRFQData", dtRFQData);
                param[1] = new SqlParameter("@lastRFQId", latestRFQNumber);
                param[2] = new SqlParameter("@strAllPPID", strAllPPID);


                _dataTable = _DBAccessor.GetDataTableFromStProc("usp_Insert_dt_PHXRFQ_Bulk_Insertion", param);


                return _dataTable;
            }
            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_Insert_dt_PHXRFQ_Bulk : " + _exception.Message, _exception);
            }
            finally
            {
                _DBAccessor = null;
            }
        }

        /// <summary>
        /// Records a suitability request for the RFQ, note master and user through
        /// usp_Insert_Suitability_Request. It returns the accessor's success flag unchanged.
        /// </summary>
        public bool DB_SendAvaLoqRequest(string RfqID, string NoteMasterID, string UserID)
        {
            IFINIQDBAccess _DBAccessor;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[4];

                param[0] = _DBAccessor.GetINParameter("@RfqID", RfqID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                param[2] = _DBAccessor.GetINParameter("@UserID", UserID, DbType.String);
                

                // Prefixing the common database name with ".." makes the procedure resolve in that
                // database under its default schema, whatever database the connection starts in.
                return _DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_Suitability_Request", param);
            }

            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_SendAvaLoqRequest : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }

        /// <summary>
        /// Returns a holiday-checked date as the text DB_CheckHoliday produces. When the exchanges
        /// have a cut-off time and the submission moment (now plus GapTime minutes) falls after it,
        /// the date is pushed to a later business day. With no cut-off found, only the holiday
        /// check on Input_Date is applied.
        /// </summary>
        public string DB_GetBusinessTradeDate(string exchange, string Trade_Date, string Input_Date, Int16 GapTime, string Base_Ccy, string Quanto_ccy, string BankLocalCcy, string DateMode, string EnableDynamicWeekendCheck, string Home_LocalCcy, string EntityId, string CheckHomeLocalCcyHoliday, string Tenor_Code, string EnableMonthEndConcept)
        {
            IDbDataParameter[] param = null;
            DataTable _dataTable = null;
            StringBuilder _sb = null;
            IFINIQDBAccess _DBAccessor;
            string strGreaterCutOFFTime = "";
            // Trade_Date must be in dd-MMM-yyyy form with month names from the current culture,
            // because the provider is null. This parse sits outside the try, so a bad value throws
            // FormatException straight to the caller.
            DateTime _dt = System.DateTime.ParseExact(Trade_Date, "dd-MMM-yyyy", null);
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _sb = new StringBuilder();
                param = new IDbDataParameter[1];
                // exchange is a comma-separated list split by ParmstoList. MIN keeps the earliest
                // cut-off among those exchanges, so exchanges closing at 15:00 and 16:30 give
                // 15:00.
                _sb.AppendLine(" SELECT MIN(Cut_off_time) from").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange WHERE ");
                _sb.AppendLine(" Exchange_Name in (SELECT * from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.ParmstoList(@Exchange,','))");
                param[0] = _DBAccessor.GetINParameter("@Exchange", exchange, System.Data.DbType.String);
                // The scalar result is turned into text. An empty string here means no cut-off
                // applies and takes the else branch at the end.
                strGreaterCutOFFTime = _DBAccessor.ExecuteScalar(_sb.ToString(), param, strGreaterCutOFFTime).ToString();

                // Time after adding GapTime minutes to the current clock, measured from today's
                // midnight; a negative GapTime moves it back. It does not wrap, so 23:50 with
                // GapTime 20 gives 24:10, which compares as past the cut-off.
                DateTime _dtNow = DateTime.Now;
                TimeSpan Time = _dtNow.AddMinutes(GapTime) - _dtNow.Date;                                
                string strDate = "";
                // Input_Date must also parse as dd-MMM-yyyy here, or a FormatException ends the
                // call.
                DateTime _dt2 = System.DateTime.ParseExact(Input_Date, "dd-MMM-yyyy", null);
                // This first check passes an empty exchange and uses Trade_Date for both dates,
                // giving the business date for the trade date itself. Core_Date.PelroRioDate must
                // return dd-MMM-yyyy text for the ParseExact below to succeed.
                strDate = Core_Date.PelroRioDate(DB_CheckHoliday("", Trade_Date, Trade_Date, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EnableDynamicWeekendCheck, Home_LocalCcy, EntityId, CheckHomeLocalCcyHoliday, Tenor_Code, EnableMonthEndConcept));
                DateTime _dtTradeBusinessDate = System.DateTime.ParseExact(strDate, "dd-MMM-yyyy", null);
                // _dt2 is the submission moment placed on the trade business date. If that date is
                // a Monday and Time is 15:40, it becomes that Monday at 15:40.
                _dt2 = _dtTradeBusinessDate.Add(Time);

                if (strGreaterCutOFFTime != "")
                {
                    // The cut-off text must parse as a TimeSpan, for example "15:30:00". Any other
                    // text throws.
                    TimeSpan _tspan = TimeSpan.Parse(strGreaterCutOFFTime);
                    DateTime _dtCutOffTime;
                    // Example: at 15:10 with GapTime 30, Time is 15:40. Against a 15:30 cut-off
                    // that is late, so the trade date moves one day forward.
                    if (Time > _tspan)
                    {
                        _dt = _dt.AddDays(1);
                        // Only weekends are skipped at this point: Saturday moves 2 days and
                        // Sunday 1, both landing on Monday. A Friday trade date past cut-off
                        // therefore becomes Monday. Holidays are left to the DB_CheckHoliday call
                        // below.
                        if (_dt.DayOfWeek == DayOfWeek.Saturday)
                        { _dt = _dt.AddDays(2); }
                        else if (_dt.DayOfWeek == DayOfWeek.Sunday)
                        { _dt = _dt.AddDays(1); }
                        // Input_Date only ever moves forward. If it already lies after the rolled
                        // trade date, it is kept.
                        if (_dt >= System.DateTime.ParseExact(Input_Date, "dd-MMM-yyyy", null)) Input_Date = _dt.ToString("dd-MMM-yyyy");
                    }
                    string strDate2 = "";
                    DateTime _dt3 = System.DateTime.ParseExact(Input_Date, "dd-MMM-yyyy", null);
                    // The second check includes the exchange and the possibly moved Input_Date.
                    // Its result is returned as-is unless the cut-off comparison below rolls it
                    // again.
                    strDate2 = Core_Date.PelroRioDate(DB_CheckHoliday(exchange, Trade_Date, Input_Date, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EnableDynamicWeekendCheck, Home_LocalCcy, EntityId, CheckHomeLocalCcyHoliday, Tenor_Code, EnableMonthEndConcept));
                    _dt = System.DateTime.ParseExact(strDate2, "dd-MMM-yyyy", null);
                    // This is the cut-off moment on the adjusted business date, for example that
                    // date at 15:30.
                    _dtCutOffTime = _dt.Add(_tspan);


                    // This test is true when the adjusted date is no later than the trade business
                    // date and the submission moment is past the cut-off. One more day is then
                    // added from the cut-off date and holidays are checked again. If Input_Date
                    // was already moved forward, its cut-off falls on a later day and this branch
                    // is skipped.
                    if (_dtCutOffTime < _dt2)
                    {
                        _dt = _dtCutOffTime.AddDays(1);
                        Input_Date = _dt.ToString("dd-MMM-yyyy");
                        return DB_CheckHoliday(exchange, Trade_Date, Input_Date, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EnableDynamicWeekendCheck, Home_LocalCcy, EntityId, CheckHomeLocalCcyHoliday, Tenor_Code, EnableMonthEndConcept);
                    }
                    // Both returns pass back the raw DB_CheckHoliday text, not the PelroRioDate
                    // form used for parsing inside this method.
                    return strDate2;
                }
                else
                {
                    return DB_CheckHoliday(exchange, Trade_Date, Input_Date, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EnableDynamicWeekendCheck, Home_LocalCcy, EntityId, CheckHomeLocalCcyHoliday, Tenor_Code, EnableMonthEndConcept);
                }
            }
            catch
                (Exception _exception)
            {
                // The exception is rethrown as is, without the method-name prefix the
                // stored-procedure methods add.
                throw _exception;
            }
            finally
            {
                _sb = null;
                _DBAccessor = null;
                param = null;
                if (_dataTable != null)
                    _dataTable.Dispose();
            }
        }

        /// <summary>
        /// Evaluates the holiday SQL function and returns the first cell of the result as text, or
        /// "" when there is no row. Callers parse the result with Core_Date.PelroRioDate.
        /// </summary>
        public string DB_CheckHoliday(string exchange, string Trade_Date, string Input_Date, string Base_Ccy, string Quanto_ccy, string BankLocalCcy, string DateMode, string EnableDynamicWeekendCheck, string Home_LocalCcy, string EntityId, string CheckHomeLocalCcyHoliday, string Tenor_Code, string EnableMonthEndConcept)
        {
            IDbDataParameter[] param = null;
            DataTable _dataTable = null;
            StringBuilder _sb = null;
            IFINIQDBAccess _DBAccessor;
            try
            {
                param = new IDbDataParameter[15];

                _sb = new StringBuilder();

                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The scalar function is called through a SELECT. Values bind by parameter name
                // inside this text, not by their position in the array.
                _sb.AppendLine(" select ").AppendLine("[dbo].[func_Holiday_Checking_EQC] ");
                _sb.AppendLine(" ( @Input_Date, @Trade_Date, @Base_Ccy, @Quanto_ccy, @BankLocalCcy, @DateMode,@EnableDynamicWeekendCheck,@Home_LocalCcy ,@EntityId ,@CheckHomeLocalCcyHoliday ,@Tenor_Code  ,@EnableMonthEndConcept ,@ProductID ,@Exchange)");

                param[0] = _DBAccessor.GetINParameter("@Input_Date", Input_Date, System.Data.DbType.String);
                param[1] = _DBAccessor.GetINParameter("@Trade_Date", Trade_Date, System.Data.DbType.String);
                param[2] = _DBAccessor.GetINParameter("@Base_Ccy", Base_Ccy, System.Data.DbType.String);
                param[3] = _DBAccessor.GetINParameter("@Quanto_ccy", Quanto_ccy, System.Data.DbType.String);
                param[4] = _DBAccessor.GetINParameter("@BankLocalCcy", BankLocalCcy, System.Data.DbType.String);
                param[5] = _DBAccessor.GetINParameter("@DateMode", DateMode, System.Data.DbType.String);
                param[6] = _DBAccessor.GetINParameter("@EnableDynamicWeekendCheck", EnableDynamicWeekendCheck, System.Data.DbType.String);
                param[7] = _DBAccessor.GetINParameter("@Home_LocalCcy", Home_LocalCcy, System.Data.DbType.String);
                param[8] = _DBAccessor.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                param[9] = _DBAccessor.GetINParameter("@CheckHomeLocalCcyHoliday", CheckHomeLocalCcyHoliday, System.Data.DbType.String);
                param[10] = _DBAccessor.GetINParameter("@Tenor_Code", Tenor_Code, System.Data.DbType.String);
                param[11] = _DBAccessor.GetINParameter("@EnableMonthEndConcept", EnableMonthEndConcept, System.Data.DbType.String);
                // @ProductID is always sent as an empty string from this method.
                param[12] = _DBAccessor.GetINParameter("@ProductID", "", System.Data.DbType.String);
                param[13] = _DBAccessor.GetINParameter("@Exchange", exchange, System.Data.DbType.String);

                _dataTable = _DBAccessor.GetDataTable(_sb.ToString(), param);
                // A null table and a table with no rows both give "". A SQL NULL in the first cell
                // also gives "", because DBNull converts to empty text.
                if (_dataTable != null)
                {
                    if (_dataTable.Rows.Count > 0)
                    {
                        return _dataTable.Rows[0][0].ToString();
                    }
                }
                return "";
            }
            catch
                (Exception _exception)
            {
                throw _exception;
            }
            finally
            {
                _sb = null;
                _DBAccessor = null;
                param = null;
                if (_dataTable != null)
                    _dataTable.Dispose();
            }
        }

        /// <summary>
        /// Finds the newest token instance linked to the note master, then queues an email
        /// notification for the deal through usp_Insert_Email_Notifications. The row is queued with
        /// status "due" and active flag "Y". It returns whether the procedure reported success.
        /// </summary>
        public bool DB_InsertIntoEmailNotification(string rfqid, string notemasterID, string EmailSubject, string EmailType, string LoginID)
        {
            IDbDataParameter[] param = null;
            DataTable _dataTable = null;
            StringBuilder _sb = null;
            IFINIQDBAccess _DBAccessor;
            string tokenid = "";
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _sb = new StringBuilder();
                param = new IDbDataParameter[1];
                _sb.AppendLine(" select TOP 1 TI_ID from").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..tokeninstance WHERE ");
                // ORDER BY 1 DESC sorts on the first selected column, TI_ID, so TOP 1 picks the
                // highest token instance id for that note master.
                _sb.AppendLine(" TI_Linked_Trade_ID = @notemasterID ORDER BY 1 DESC ");
                param[0] = _DBAccessor.GetINParameter("@notemasterID", notemasterID, System.Data.DbType.String);
                tokenid = _DBAccessor.ExecuteScalar(_sb.ToString(), param, tokenid).ToString();
                // A new parameter array replaces the lookup's array. The token id found above goes
                // in as text, whatever value the lookup returned.
                param = new IDbDataParameter[7];

                param[0] = _DBAccessor.GetINParameter("@ENS_Action_Name", EmailSubject, System.Data.DbType.String);
                param[1] = _DBAccessor.GetINParameter("@ENS_Deal_Ref", notemasterID, System.Data.DbType.String);
                param[2] = _DBAccessor.GetINParameter("@ENS_DealType", EmailType, System.Data.DbType.String);
                param[3] = _DBAccessor.GetINParameter("@ENS_Action_Done_by", LoginID, System.Data.DbType.String);
                param[4] = _DBAccessor.GetINParameter("@ENS_Email_Status", "due", System.Data.DbType.String);
                param[5] = _DBAccessor.GetINParameter("@ENS_Active_YN", "Y", System.Data.DbType.String);
                param[6] = _DBAccessor.GetINParameter("@tokenid",tokenid , System.Data.DbType.String);
                if (_DBAccessor.ExecuteStoredProc("usp_Insert_Email_Notifications", param)) return true;
                return false;
            }
            catch
                (Exception _exception)
            {
                throw _exception;
            }
            finally
            {
                _sb = null;
                _DBAccessor = null;
                param = null;
                if (_dataTable != null)
                    _dataTable.Dispose();
            }
        }

        public bool DB_NewOrderSingleResponseToAvaloq(string RfqID)
        {
            IFINIQDBAccess _DBAccessor;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                param[0] = _DBAccessor.GetINParameter("@RFQ_ID", RfqID, DbType.String);
                param[1] = _DBAccessor.GetOUTParameter("@QuoteValidityStatus", 50, DbType.String);
                

                return _DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_New_Order_Single_Response_To_Avaloq", param);
            }

            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_SendAvaLoqRequest : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }

        /// <summary>
        /// Creates a repriced copy of an RFQ and returns the new RFQ id as text, or "" when none
        /// results. The mutex setting chooses between two paths. In one, the id is computed here
        /// from a reserved number. In the other, the procedure assigns it and hands it back through
        /// an output parameter.
        /// </summary>
        public string DB_PerformReprice(string RfqID, string noteMasterID, string createdBy)
        {

            IFINIQDBAccess _DBAccessor;

            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                #region Static Variables

                // Shares the lazily loaded setting with the bulk insert methods, so whichever runs
                // first loads it for all of them.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objELNRFQ = null;
                    objELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = objELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                #endregion Static Variables
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    long latestRFQNumber2 = 0;
                    long repricedRFQId = 0;
                    IDbDataParameter[] param2 = new IDbDataParameter[3];
                    // One number is reserved and the new id is one above the returned value. If
                    // GetLatestRFQNumber(1) returns 1000, RFQ 1001 is passed to the procedure and
                    // returned when the procedure succeeds.
                    latestRFQNumber2 = MutexRFQGenerator.GetLatestRFQNumber(1);
                    repricedRFQId = latestRFQNumber2 + 1;
                    param2[0] = _DBAccessor.GetINParameter("@RFQID", RfqID, DbType.String);
                    param2[1] = _DBAccessor.GetINParameter("@NoteMasterID", noteMasterID, DbType.String);
                    param2[2] = _DBAccessor.GetINParameter("@RepricedRFQID", repricedRFQId.ToString(), DbType.String);
                    if (_DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_RFQ_For_Reprice_MutexRFQGenerator", param2))
                    {
                        return repricedRFQId.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }

                IDbDataParameter[] param = new IDbDataParameter[3];

                param[0] = _DBAccessor.GetINParameter("@RFQID", RfqID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@NoteMasterID", noteMasterID, DbType.String);
                param[2] = _DBAccessor.GetOUTParameter("@RepricedRFQID", 50, DbType.Int32);
                // On this path the procedure's success flag is not used. The result depends only
                // on the @RepricedRFQID output value.
                _DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_RFQ_For_Reprice", param);

                if (param[2].Value.ToString() != null)
                {
                    string RepriceRFQ = param[2].Value.ToString();
                    // An output that converts to empty text, as DBNull does, yields "" rather than
                    // an id.
                    if (!string.IsNullOrEmpty(RepriceRFQ))
                    {
                        return RepriceRFQ;
                    }
                    else
                    { return ""; }

                }
                else
                { return ""; }
            }

            catch (Exception _exception)
            {
                // Failures from either path are wrapped with the method name, with the original
                // kept as InnerException.
                throw new Exception("Error occurred at DB_PerformReprice : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }
        
        public bool DB_SendTradeDetailsToAvaloq(string RfqID)
        {
            IFINIQDBAccess _DBAccessor;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                param[0] = _DBAccessor.GetINParameter("@RFQ_ID", RfqID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@MessageType", "TRADE", DbType.String);

                return _DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_Avaloq_Execution_Status", param);
            }

            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_SendTradeDetailsToAvaloq : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }

        public bool DB_SendRestateDetailsToAvaloq(string RfqID)
        {
            IFINIQDBAccess _DBAccessor;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                param[0] = _DBAccessor.GetINParameter("@RFQ_ID", RfqID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@MessageType", "RESTATE", DbType.String);

                return _DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_Avaloq_Execution_Status", param);
            }

            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_SendRestateDetailsToAvaloq : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }
        
        /// <summary>
        /// Inserts the product schedule for the RFQ and note master. The procedure name has no
        /// database prefix, so it resolves in whatever database the accessor's connection uses.
        /// </summary>
        public bool DB_InsertSchedule(string RfqID, string NoteMasterID)
        {
            IFINIQDBAccess _DBAccessor;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                param[0] = _DBAccessor.GetINParameter("@RFQId", RfqID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
      
                return _DBAccessor.ExecuteStoredProc("USP_Insert_Product_Schedule_FIX", param);
            }

            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_InsertSchedule : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }

        public string DB_getColumnNameToHide(GetHideCoumnNameDC objCoumnNameDC)
        {
            String hideColumnName = "";
            IDataParameter[] param = new IDataParameter[4];
            IFINIQDBAccess _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // These parameters are built with SqlParameter directly, not through
                // GetINParameter, so their database types are inferred from the contract's
                // property values.
                param[0] = new SqlParameter("@EntityID", objCoumnNameDC.EntityID);
                param[1] = new SqlParameter("@ProductName", objCoumnNameDC.ProductName);
                param[2] = new SqlParameter("@Mode", objCoumnNameDC.Mode);
                param[3] = _DBAccessor.GetOUTParameter("@HideColumnName", 500, DbType.String);

                if (_DBAccessor.ExecuteStoredProc("usp_getColumnNameToHide", param))
                {

                    if (param[3].Value.ToString() != null)
                    {
                        return hideColumnName = param[3].Value.ToString();
                    }
                    else
                    {
                        return hideColumnName = "";
                    }
                }
                return hideColumnName;
            }
            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_getColumnNameToHide : " + _exception.Message, _exception);
            }
            finally
            {
                _DBAccessor = null;
            }
        }

        public bool DB_PerformOrderRelease(string  TokenID, string LoginID, string ButtonName ,string ButtonID)
        {
            IFINIQDBAccess _DBAccessor;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[6];

                param[0] = _DBAccessor.GetINParameter("@tokenid", TokenID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@login_ID", LoginID, DbType.String);
                param[2] = _DBAccessor.GetINParameter("@button_name", ButtonName, DbType.String);
                param[3] = _DBAccessor.GetINParameter("@button_id", ButtonID, DbType.String);
                param[4] = _DBAccessor.GetINParameter("@Remark", "Order Release via WCF service", DbType.String);
                param[5] = _DBAccessor.GetOUTParameter("@return_queue_name", 100, DbType.String);

                if (_DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_PUSH_NEXT_WITH_FourEye_Check_Release_Order", param))
                {
                    if (param[5].Value.ToString().ToUpper().Contains("ORDER PLACED"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                { return false; }

            }
            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_PerformOrderRelease : " + _exception.Message, _exception);
            }
            finally
            {
                _DBAccessor = null;
            }
        }        

        /// <summary>
        /// Returns the first cell of the first row from usp_Get_EntityID_from_RFQID, parsed as a
        /// long. No rows, or a value that is not a number, throws, and the error is wrapped with
        /// the method name.
        /// </summary>
        public long DB_GetEntityIDFromRFQID(string RFQID)
        {
            IFINIQDBAccess _DBAccessor;
            DataTable _dataTable=null;
            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];


                param[0] = _DBAccessor.GetINParameter("@RFQID", RFQID, DbType.String);

                

                _dataTable = _DBAccessor.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_EntityID_from_RFQID", param);

                return long.Parse(_dataTable.Rows[0][0].ToString());
            }

            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_GetEntityIDFromRFQID : " + _exception.Message, _exception);
            }
            finally
            {

                _DBAccessor = null;
            }
        }

        /// <summary>
        /// Stores the suitability flag and reason for the RFQ through USP_UpdateSuitabilityFlag and
        /// returns the procedure's success flag.
        /// </summary>
        public bool DB_UpdateSuitabilityFlag(string strRFQID, string Flag, string Reason)
        {
            IFINIQDBAccess _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder _sb = new StringBuilder();
                IDataParameter[] param = new IDataParameter[4];


                param[0] = new SqlParameter("@RFQID", strRFQID);
                param[1] = new SqlParameter("@Flag", Flag);
                param[2] = new SqlParameter("@Reason", Reason);
              
                if (_DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_UpdateSuitabilityFlag", param))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception _exception)
            {
                throw new Exception("Error occurred at DB_UpdateSuitabilityFlag : " + _exception.Message, _exception);
            }
            finally
            {
                _DBAccessor = null;
            }
        }
        #endregion DB_Methods
        /// <summary>
        /// Runs after a reprice. It looks up the old note master and creator for the new RFQ,
        /// builds a new note master through UCP_UCPCTL.SaveGenericUCPFromRFQ, then moves the token
        /// from the old note master to the new one. The steps must run in this order, because the
        /// move needs both ids and the creator's login.
        /// </summary>
        internal bool DB_GenerateNotemasterAndMoveToken(string newRfqID)
        {
            IFINIQDBAccess _DBAccessor;
            IDbDataParameter[] param = null;
            string oldNoteMasterID = string.Empty;
            DataTable _dataTable = null;
            string newNoteMasterID = string.Empty;
            string loginID = string.Empty;

            try
            {
                _DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];

                param[0] = _DBAccessor.GetINParameter("@RFQID", newRfqID, DbType.String);

                _dataTable = _DBAccessor.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Repriced_Old_Note_Master_Details", param);

                // A null table returns false. A table with no rows instead throws when row 0 is
                // read, and that error is wrapped below.
                if (_dataTable == null)
                {
                    return false;
                }
                oldNoteMasterID = _dataTable.Rows[0]["oldnoteMasterID"].ToString();
                loginID = _dataTable.Rows[0]["createdBy"].ToString();

                //To call the UCP_CTLs to generate the Note Master

                objUCPCTL = new PelroRio.Services.UCPCTL.UCP_UCPCTL();
                objResponse = new PelroRio.DataContracts.UCPCTL.ProductDetailsResponse[1];

                Int32 var_newRFQNumber;

                try
                {
                    // newRfqID must convert to Int32. "1001" works, while non-numeric text or a
                    // value above 2147483647 throws and is reported as a note master generation
                    // failure.
                    var_newRFQNumber = Convert.ToInt32(newRfqID);
                    objResponse = objUCPCTL.SaveGenericUCPFromRFQ(var_newRFQNumber, loginID);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error in function 'DB_GenerateNotemasterAndMoveToken - SaveGenericUCPFromRFQ()'. Note Master generation failed. " + ex.ToString());
                }
            

                // A zero NoteMasterID throws. An empty response array skips the check, so an empty
                // newNoteMasterID is passed to the move procedure.
                if (objResponse.Length != 0)
                {
                    if (objResponse[0].NoteMasterID != 0)
                    {
                        newNoteMasterID = objResponse[0].NoteMasterID.ToString();
                    }
                    else
                    {
                        throw new Exception("Error in function 'DB_GenerateNotemasterAndMoveToken'. Note Master generation failed. ");
                    }
                }
                param = new IDbDataParameter[3];

                param[0] = _DBAccessor.GetINParameter("@newNoteMasterId", newNoteMasterID, DbType.String);
                param[1] = _DBAccessor.GetINParameter("@newRFQID", newRfqID, DbType.String);
                param[2] = _DBAccessor.GetINParameter("@oldNoteMasterId", oldNoteMasterID, DbType.String);

                if (_DBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Repriced_RFQ_Move_token_Avaloq", param))
                {
                    return true;
                }
                return false;
            }
            catch (Exception _exception)
            {
                // Errors are rewrapped with only their text, including the inner error already
                // wrapped above. No InnerException object is attached.
                throw new Exception("Error in function 'DB_GenerateNotemasterAndMoveToken' " + _exception.ToString());
            }
            finally
            {

                _DBAccessor = null;
            }

        }
    }
}

/*
 * Data-access methods behind the attach-accounts work on deals. They manage the 'ATTAC' rows in
 * LockStatus that lock a deal or screen to a login, check whether a login may see a deal, and read
 * deal, deal-account and reference data such as currencies, barrier names and bank SWIFT details.
 * They also walk back to the previous local business day and check whether a deal qualifies for
 * export. Each method gets an accessor from PELRORIO_DB_FACTORY and builds parameterised SQL with
 * database names from PELRORIO_DBN. It logs any exception through oLogger and returns a failure
 * value instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {
        /// <summary>
        /// Threshold constant kept at class level; being const, it is fixed at twenty.
        /// </summary>
        private const Int32 PREALLOCATION_WARNING_THRESHOLD = 20;
        /// <summary>
        /// Set once by the constructor and used by every catch block below to record the exception
        /// text before the failure value is returned.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;

        #region " Variable Declarations "

        //Getting SI_AC_Lookup Values fromD atabase
        bool blnAC_Lookup_Data_Initialized;

        /// <summary>
        /// Lookup arrays of DC_SI_AC_Lookup_Struct, one per kind of lookup. Being instance fields,
        /// they live as long as the object.
        /// </summary>
        PelroRio.Services.AttachAccounts.DataContract.DC_SI_AC_Lookup_Struct[] udt_SI_EMTEACLookup;
        PelroRio.Services.AttachAccounts.DataContract.DC_SI_AC_Lookup_Struct[] udt_SI_DRVEACLookup;
        PelroRio.Services.AttachAccounts.DataContract.DC_SI_AC_Lookup_Struct[] udt_SI_NFVEACLookup;
        PelroRio.Services.AttachAccounts.DataContract.DC_SI_AC_Lookup_Struct[] udt_SI_CRMOACLookup;
        PelroRio.Services.AttachAccounts.DataContract.DC_SI_AC_Lookup_Struct[] udt_SI_CRMAACLookup;
        PelroRio.Services.AttachAccounts.DataContract.DC_SI_AC_Lookup_Struct[] udt_SI_CRMIACLookup;

        /// <summary>
        /// Instance-level flags; because they are fields rather than locals, their values carry
        /// over between calls on the same object.
        /// </summary>
        bool blnDebitSIDiscarded;
        bool blnFDSIDiscarded;
        bool blnCreditSIDiscarded;

        /// <summary>
        /// Working fields held on the instance, so every call on the same object shares them;
        /// nWeight always has exactly ten slots.
        /// </summary>
        private int i;
        private int sum;
        private int[] nWeight = new int[10];
        private int CheckDigitResult;
        /// <summary>
        /// Operation and product codes kept as constants: link and delink, their verify steps, the
        /// OD mode and the DCD product type.
        /// </summary>
        private const string OD_AC_OPERATION_DELINK = "DELINK";
        private const string OD_AC_OPERATION_LINK = "LINK";
        private const string P_OD_Product_Mode = "OD";
        private const string OD_AC_OPERATION_VFLINKED = "LINK_VERIFY";
        private const string OD_AC_OPERATION_VFDELINKED = "DELINK_VERIFY";
        private const string OD_Product_Type_DCD = "DCD";

        /// <summary>
        /// Instance flag; like the other fields, it starts false and keeps its value between calls.
        /// </summary>
        private bool blnAuditSQL;

        #endregion

        /// <summary>
        /// DB_AttachAccounts constructor
        /// </summary>
        /// <param name="oLogger1">ndlogger instance</param>
        public DB_AttachAccounts(PelroRio.NDLib.Core.Com.Logger oLogger1)
        {
            // The logger must not be null: every catch block calls LogErrorMessage on it, so a
            // null logger would throw from inside the catch.
            oLogger = oLogger1;
        }

        /// <summary>
        /// To Check the AttachAccount Page Lock By User
        /// </summary>
        /// <param name="LoginId"></param>
        /// <returns>Database_Transaction_Response</returns>
        public PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_CheckATTACCLockByUser(string LoginId)
        {
            // Reports whether the given login currently holds any 'ATTAC' lock row. It returns
            // DataAvailable if at least one exists, NodataFound if none and FunctionFailed on a
            // null table or an exception.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase;
            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            string strSQL = "";
                        
            try
            {
                // The accessor targets the common database, but the table name below is qualified
                // with the DCD database name, so the query reads DCD's LockStatus through it.
                oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // The filter is on LockedBy rather than ObjectId, so any deal locked by this login
                // counts.
                strSQL = "SELECT LockedBy, ID FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus LS" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL += "WHERE LS.LockedBy = @LoginId AND LS.ObjectCode = 'ATTAC'";

                oPrm[0] = oDatabase.GetINParameter("@LoginId", LoginId, DbType.String);
                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);
                               
                // A null table is treated as a failed query and kept apart from an empty result.
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DataAvailable;
                    else
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.NodataFound;

                }
                else
                {
                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_CheckATTACCLockByUser' " + ex.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
            }
            finally
            {
                // Disposing here releases the table on every exit path, including the early
                // returns and the catch.
                if (oDataTable != null)
                    oDataTable.Dispose();
                oDatabase = null;
                strSQL = null;
                oPrm = null;
            }
        }

        /// <summary>
        /// Returns the given date if it is a working day; otherwise it steps back to the nearest
        /// earlier day that is neither a weekend nor a holiday for the given currency. The input
        /// must be in dd-MMM-yyyy form (invariant culture) or the parse throws and the method
        /// returns an empty string. The result is produced by DateTime.ToString(), so it uses the
        /// current culture's format and includes the midnight time part, not the input format.
        /// </summary>
        public string DB_GetPreviousLocalBusinessDay(string DateToCheck, string bankLocalCurrency)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase;
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            string strSQL = "";
            bool nextDayIsHoliday;
            DataTable oDataTable = new DataTable();
            DataRow[] Row;
            try
            {
                // Holidays live in the definition database, so this accessor targets it rather
                // than the common one.
                oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                //convert string to date (to remove time from DateTime value)
                DateTime LocalBusinessDate = System.DateTime.ParseExact(DateToCheck, "dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // From here on DateToCheck holds the parsed date in DateTime.ToString() form; this
                // same string is sent as @Date and is what the method finally returns if no step
                // back happens.
                DateToCheck = LocalBusinessDate.ToString();
                // Starts true only as a default; the loop body decides the real value on each
                // pass.
                nextDayIsHoliday = true;
                strSQL = "SELECT HolidayCcy, HolidayDate";
                strSQL = strSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL += "WHERE HolidayCcy = @Currency";
                // All holidays for the currency up to and including the start date are fetched
                // once. Because the loop only moves backward, later holidays are never needed, and
                // no further queries run inside the loop.
                strSQL += " AND CONVERT(SMALLDATETIME, HolidayDate) <= CONVERT(SMALLDATETIME, @Date)";

                oPrm[0] = oDatabase.GetINParameter("@Currency", bankLocalCurrency, DbType.String);
                // The date goes to the query as a string and is converted to SMALLDATETIME on the
                // server side.
                oPrm[1] = oDatabase.GetINParameter("@Date", DateToCheck, DbType.String);
                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                // Example: the input falls on a Sunday and the Friday before it is a holiday.
                // Sunday and Saturday both fall through to the step-back at the bottom. Friday
                // matches a holiday row and steps back again. Thursday matches nothing, so the
                // flag goes false and Thursday is returned.
                do
                {
                    if (LocalBusinessDate.DayOfWeek != DayOfWeek.Saturday)                //check if not Saturday
                    {
                        if (LocalBusinessDate.DayOfWeek != DayOfWeek.Sunday)              //check if not Sunday
                        {
                            Row = null;
                            // The in-memory filter compares HolidayDate with the
                            // DateTime.ToString() form of the current candidate day, so both sides
                            // are built from the same formatting.
                            Row = oDataTable.Select("HolidayDate = '" + LocalBusinessDate.ToString() + "'");        //Check if current day is holiday

                            // A match means the candidate is a holiday: step back one day and set
                            // the flag so the earlier day is checked too.
                            if (oDataTable != null && Row.Length > 0)                   //Checking if atleast one holiday found
                            {
                                nextDayIsHoliday = true;                                //make it true so that next day would also be checked if it is holiday
                                LocalBusinessDate = LocalBusinessDate.AddDays(-1);
                                DateToCheck = LocalBusinessDate.ToString();
                                // In a do-while, continue jumps straight to the while condition,
                                // so the shared step-back lines below are skipped for weekday
                                // cases.
                                continue;
                            }
                            else
                            {
                                // A weekday with no holiday row is the answer; clearing the flag
                                // ends the loop with DateToCheck already holding this day.
                                nextDayIsHoliday = false;                               //make it false so that loop would end here
                                continue;
                            }
                        }
                    }
                    // Only Saturdays and Sundays reach this point; they are never answers, so the
                    // date steps back one day and the loop runs again.
                    nextDayIsHoliday = true;
                    LocalBusinessDate = LocalBusinessDate.AddDays(-1);
                    DateToCheck = LocalBusinessDate.ToString();
                }
                while (nextDayIsHoliday);

                return DateToCheck;

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetPreviousLocalBusinessDay' " + ex.ToString());
                // An empty string signals a parse or database failure; callers must treat it as
                // "no date".
                return "";
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
                Row = null;
            }
        }

        /// <summary>
        /// Returns the Misc1 text stored for the login in Login_Misc, using only the first row if
        /// several match.
        /// </summary>
        public string DB_GetDocHistoryDetails(string LoginId)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase;
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            DataTable oDataTable = new DataTable();
            string strSQL = "";

            try
            {
                oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                strSQL = "SELECT Misc1";
                strSQL = strSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Login_Misc" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL += "WHERE L_ID = @LoginId";

                oPrm[0] = oDatabase.GetINParameter("@LoginId", LoginId, DbType.String);

                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                if (oDataTable != null && oDataTable.Rows.Count > 0)
                {
                    // A database NULL in Misc1 comes back as DBNull, whose ToString() is an empty
                    // string, so a NULL value and an empty value look the same to the caller.
                    return (oDataTable.Rows[0]["Misc1"] != null ? oDataTable.Rows[0]["Misc1"].ToString() : "");
                }
                else
                {
                    // With no row the method returns the enum name text "NodataFound", which keeps
                    // "no record" apart from an error; an error returns an empty string.
                    return Database_Transaction_Response.NodataFound.ToString();
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetDocHistoryDetails' " + ex.ToString());
                return "";
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Runs the usp_GetDealDetails_ATTACC stored procedure for one deal and passes the
        /// attach-accounts configuration flags with it. It returns the procedure's table, or null
        /// if anything throws.
        /// </summary>
        public DataTable DB_GetDealDetails(string DealNo, PelroRio.Services.AttachAccounts.DataContract.DC_AttachAccounts_Config configs)
        {
            // This DCD accessor is replaced inside the try before any call is made, so all work
            // goes through the common-database accessor.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[15];

            try
            {
                oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // The deal number comes first, then the thirteen config values, each sent as a
                // string parameter whose name mirrors the config property it comes from.
                oPrm[0] = oDatabase.GetINParameter("@DealNo", DealNo, DbType.String);
                oPrm[1] = oDatabase.GetINParameter("@Config_SaveDCFSIFromATTACC", configs.SaveDCFSIFromATTACC, DbType.String);
                oPrm[2] = oDatabase.GetINParameter("@Config_SaveTWXSIFromATTACC", configs.SaveTWXSIFromATTACC, DbType.String);
                oPrm[3] = oDatabase.GetINParameter("@Config_AddConfoTypeDetailsFromATTACC", configs.AddConfoTypeDetailsFromATTACC, DbType.String);
                oPrm[4] = oDatabase.GetINParameter("@Config_CrAccInstSameAsDeAccInst", configs.CrAccInstSameAsDeAccInst, DbType.String);
                oPrm[5] = oDatabase.GetINParameter("@Config_SaveTCDSIFromATTACC", configs.SaveTCDSIFromATTACC, DbType.String);
                oPrm[6] = oDatabase.GetINParameter("@Config_EnableCustomerAccHolderLookup", configs.EnableCustomerAccHolderLookup, DbType.String);
                oPrm[7] = oDatabase.GetINParameter("@Config_AllowManualRolloverLinkInATTACC", configs.AllowManualRolloverLinkInATTACC, DbType.String);
                oPrm[8] = oDatabase.GetINParameter("@Config_GenSrcOfFundATTACC", configs.GenSrcOfFundATTACC, DbType.String);
                oPrm[9] = oDatabase.GetINParameter("@Config_AllowCustSuitATTACC", configs.AllowCustSuitATTACC, DbType.String);
                oPrm[10] = oDatabase.GetINParameter("@Config_ShowBranchCodeDDATTACC", configs.ShowBranchCodeDDATTACC, DbType.String);
                oPrm[11] = oDatabase.GetINParameter("@Config_DCDMODCapturePledgeInfo", configs.DCDMODCapturePledgeInfo, DbType.String);
                oPrm[12] = oDatabase.GetINParameter("@Config_IgnoreProductClassATTACC", configs.IgnoreProductClassATTACC, DbType.String);
                
                oDataTable = oDatabase.GetDataTableFromStProc("usp_GetDealDetails_ATTACC", oPrm);

                return oDataTable;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_ReadSPMSData' " + ex.ToString());
                // A null return is the only failure signal here, so callers must check for null
                // before reading rows.
                return null;
            }
            finally
            {
                oDatabase = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Takes or renews the 'ATTAC' lock on a deal for a login. It returns Success after a
        /// committed insert or update, NodataFound when another login already holds the lock, and
        /// FunctionFailed when the write fails or anything throws.
        /// </summary>
        public Database_Transaction_Response DB_LockDeals(string DealNo, string LoginID, string MachineIP)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[1];
            string strSQL;

            try
            {
                // As elsewhere, the DCD accessor from the declaration is swapped for the common
                // one before use. The table names are qualified with the DCD database name, so
                // they resolve the same way.
                oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // The lookup ignores LockedBy, so it finds the deal's lock no matter who owns it.
                // Only the first row returned is examined.
                strSQL = "SELECT ID, LockedBy FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus LS WITH (NOLOCK)";
                strSQL += " WHERE LS.ObjectId = @DealNo AND LS.ObjectCode = 'ATTAC'";

                oPrm[0] = oDatabase.GetINParameter("@DealNo", DealNo, DbType.String);
                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                if (oDataTable != null && oDataTable.Rows.Count > 0)
                {
                    // The comparison is case-insensitive because both names are upper-cased; a
                    // null LoginID throws here and ends in FunctionFailed through the catch.
                    if (oDataTable.Rows[0]["LockedBy"].ToString().ToUpper() == LoginID.ToUpper())
                    {
                        // The same login already holds the lock, so the row is kept and only its
                        // timestamp and IP are refreshed. This lets the owner re-enter without a
                        // second lock row.
                        oPrm = new IDbDataParameter[2];
                        strSQL = "UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus " +
                            "SET LockedAt = getDate(), LockedIP = @MachineIP WHERE ID = @ID";
                        
                        oPrm[0] = oDatabase.GetINParameter("@MachineIP", MachineIP, DbType.String);
                        oPrm[1] = oDatabase.GetINParameter("@ID", oDataTable.Rows[0]["ID"].ToString(), DbType.String);

                        // ExecuteSQL's boolean decides the outcome: on true the work is committed,
                        // on false it is rolled back and reported as a failure.
                        if (oDatabase.ExecuteSQL(strSQL, oPrm))
                        {
                            oDatabase.CommitTransaction(OnErrorAction.DoNothing, true);
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Success;
                        }
                        else
                        {
                            oDatabase.RollBackTransaction(true);
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
                        }
                    }
                    else
                    {
                        // Here NodataFound does not mean no row exists; it signals that the lock
                        // belongs to a different login, so the caller must not take it.
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.NodataFound;
                    }
                }
                else
                {
                    Boolean blnIdentitySetting;
                    // Checks whether LockStatus.ID is an identity column. If it is, the database
                    // assigns the ID; if not, this code must supply one itself.
                    blnIdentitySetting = oDatabase.IsIdentitySet("LockStatus", "ID");

                    strSQL = "";

                    if (blnIdentitySetting)
                    {
                        strSQL = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus (ObjectType, ObjectCode, ObjectID, LockedAt, LockedBy, LockedIP, LockType)";
                    }
                    else
                    {
                        strSQL = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus (ID, ObjectType, ObjectCode, ObjectID, LockedAt, LockedBy, LockedIP, LockType)";
                    }

                    strSQL += " VALUES ";
                    
                    // Four slots are allocated, but the fourth is only filled in the branch where
                    // this code supplies the ID.
                    oPrm = new IDbDataParameter[4];                        

                    oPrm[0] = oDatabase.GetINParameter("@ObjectID", DealNo, DbType.String);                        
                    oPrm[1] = oDatabase.GetINParameter("@LockedBy", LoginID, DbType.String);
                    oPrm[2] = oDatabase.GetINParameter("@LockedIP", MachineIP, DbType.String);                       

                    if (blnIdentitySetting)
                    {
                        strSQL += "('APP', 'ATTAC', @ObjectID, getDate(), @LockedBy, @LockedIP, 'X')";
                    }
                    else
                    {
                        // The next ID value for LockStatus.ID comes from GetNextValue through the
                        // same accessor, then is sent as a string parameter.
                        Int32 NextId = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oDatabase, "LockStatus", "ID");
                        strSQL += "(@ID, 'APP', 'ATTAC', @ObjectID, getDate(), @LockedBy, @LockedIP, 'X')";
                        oPrm[3] = oDatabase.GetINParameter("@ID", NextId.ToString(), DbType.String);
                    }                        

                    // Commit on success and roll back on failure, following the same pattern as
                    // the update path above.
                    if (oDatabase.ExecuteSQL(strSQL, oPrm))
                    {
                        oDatabase.CommitTransaction(OnErrorAction.DoNothing, true);
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Success;
                    }
                    else
                    {
                        oDatabase.RollBackTransaction(true);
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
                    }
                    
                }

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_LockDeals' " + ex.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }        
                

        /// <summary>
        /// Checks that a deal exists and that its profit centre is a 'Book' entity mapped to the
        /// login as member type 'L'. It returns a three-slot status array. On a match, slot 0 holds
        /// the caller's DealEntityId and slot 1 holds the Success or RecordLocked text. Without a
        /// match, slot 0 holds NodataFound, or FunctionFailed on a null table or an exception.
        /// </summary>
        public string[] DB_Check_Deal_Access(string DealNo, string LoginId, string DealEntityId)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            string strSQL = "";
            // Slot 2 is never written, so it stays null in every outcome.
            string[] myResultSet = new string[3];
            
            try
            {
                strSQL = "SELECT D.OptionID, D.OptionActivationFlag, DM.Profit_Centre";
                strSQL = strSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..Deals D" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL = strSQL + " ," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc DM" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL += "WHERE D.OptionID = DM.OptionID";
                strSQL += " AND D.OptionID = @DealNo";
                // The sub-select limits results to deals whose profit centre is an entity of map
                // type 'Book' that the login belongs to. A deal outside the login's books
                // therefore looks the same as a missing deal.
                strSQL += " AND DM.Profit_Centre IN (";
                strSQL += " SELECT EM.Entity_ID";
                strSQL = strSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL = strSQL + " ," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMP" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL += "WHERE EM.Entity_ID = EMP.Entity_ID";
                strSQL += " AND EMP.Member_ID = @LoginId";
                strSQL += " AND EMP.Member_Type = 'L'";
                strSQL += " AND EM.Map_Type = 'Book')";

                oPrm[0] = oDatabase.GetINParameter("@DealNo", DealNo, DbType.String);
                oPrm[1] = oDatabase.GetINParameter("@LoginId", LoginId, DbType.String);

                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                if (oDataTable != null)
                { 
                    if (oDataTable.Rows.Count > 0) 
                    {
                        // Assigning to DealEntityId below changes only the local copy of the
                        // parameter. Slot 1 briefly holds the deal's Profit_Centre, but the
                        // activation check overwrites it with status text.
                        myResultSet[0] = DealEntityId;
                        DealEntityId = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oDataTable.Rows[0], "Profit_Centre");
                        myResultSet[1] = DealEntityId;

                        // Only the exact text "0" counts as Success. Any other flag value,
                        // including a NULL (which ToString() turns into an empty string), gives
                        // RecordLocked.
                        if (oDataTable.Rows[0]["OptionActivationFlag"].ToString() == "0")
                        {
                            myResultSet[1] = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Success.ToString();     // '1'
                        }
                        else
                        {
                            myResultSet[1] = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.RecordLocked.ToString(); //2
                        }                        
                    }
                    else
                    {
                        // Slots 1 and 2 stay null here, so callers should read slot 0 first and
                        // only look further when it is not a failure code.
                        myResultSet[0] = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.NodataFound.ToString();     //'3'
                    }
                }
                else
                {
                    myResultSet[0] = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed.ToString();  //'0'
                }
                return myResultSet;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_CheckATTACCLockByUser' " + ex.ToString());
                // Slots written before the exception are left as they were; only slot 0 is forced
                // to FunctionFailed.
                myResultSet[0] = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed.ToString();
                return myResultSet;
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Releases the caller's own 'ATTAC' lock on a deal. It returns NodataFound when no lock
        /// stands in the caller's way: either none existed or the caller's own lock was just
        /// deleted. It returns DataAvailable when another login holds the lock, and FunctionFailed
        /// on a null table or an exception.
        /// </summary>
        public PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_CheckDealLock(string DealNo, string LoginId)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            string strSQL = "";

            try
            {
                // Only the first lock row for the deal is examined, whoever owns it.
                strSQL = "SELECT LockedBy, ID FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus LS" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                strSQL += "WHERE LS.ObjectId = @DealNo AND LS.ObjectCode = 'ATTAC'";

                oPrm[0] = oDatabase.GetINParameter("@DealNo", DealNo, DbType.String);
                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        // Same case-insensitive owner check as in DB_LockDeals; a null LoginId
                        // throws and ends in FunctionFailed.
                        if (oDataTable.Rows[0]["LockedBy"].ToString().ToUpper() == LoginId.ToUpper())
                        {
                            strSQL = "DELETE FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..LockStatus WHERE ID = @ID";

                            oPrm = new IDbDataParameter[1];
                            oPrm[0] = oDatabase.GetINParameter("@ID", oDataTable.Rows[0]["ID"].ToString(), DbType.String);
                            // Deleting the row by its ID frees the deal. Note that NodataFound
                            // means "free" here, whereas in DB_LockDeals it means "held by someone
                            // else".
                            oDatabase.ExecuteSQL(strSQL, oPrm);
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.NodataFound;
                        }
                        else
                        {
                            // Another login's lock is left alone and reported as DataAvailable, so
                            // the caller can treat the deal as busy.
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DataAvailable;
                        }
                    }
                    else
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.NodataFound;
                }
                else
                {
                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_CheckDealLock' " + ex.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.FunctionFailed;
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Returns every DealsAccounts row for a deal, with the full column set, or null if the
        /// query throws.
        /// </summary>
        public DataTable DB_GetDealsAccountsDetails(string DealNo)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[1];
            string strSQL = "";

            try
            {
                oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                strSQL = "SELECT [Deal_No],[Data_Type],[Action_No],[Action_Code],[AC_Type],[AC_No],[FD_No],[Entry_Ccy]";
                strSQL += ",[Entry_Amount],[Updated_By],[Updated_At],[Checked_By],[Checked_At],[EarMarked_By],[Earmarked_At]";
                strSQL += ",[Released_By],[Released_At],[Remark1],[Remark2],[External_Key],[Entry_Key],[Misc1],[Misc2],[Misc3]";
                strSQL += ",[Product_Type],[External_AC_Type],[AC_Tenor],[Bank_Name],[Swift_Code],[Bank_City]";
                strSQL = strSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts D" + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC();
                // Rows with a blank or NULL Product_Type are treated like 'DCD' rows and included.
                // Rows tagged with any other product type are left out.
                strSQL += " WHERE D.Deal_No = @DealNo AND (D.Product_Type IN ('DCD', '') OR D.Product_Type IS NULL)";
                // Sorting by Action_Code, then Data_Type, then Action_No keeps related entries
                // together. Sorting by Deal_No has no effect here because a single deal number is
                // selected.
                strSQL += " ORDER BY Deal_No Desc, Action_Code, Data_Type, Action_No";

                oPrm[0] = oDatabase.GetINParameter("@DealNo", DealNo, DbType.String);

                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                return oDataTable;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetDealsAccountsDetails' " + ex.ToString());
                return null;
            }
            finally
            {
                oDatabase = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Returns the codes of active assets from ASSETDEF plus one empty entry, sorted ascending;
        /// for example, active EUR and USD give "", "EUR", "USD".
        /// </summary>
        public string[] DB_GetCurrency()
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            DataTable oDataTable = new DataTable();

            // Starts as an empty array so that an exception thrown before resizing still returns a
            // non-null array.
            string[] CcyCode = new string[0];
            string strSQL = "";

            try
            {
                strSQL = " SELECT Code FROM  " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..ASSETDEF WITH (NOLOCK)";
                strSQL += " WHERE ActivationFlag=1 ";
                // UNION ALL always adds exactly one empty code row, so a successful query yields
                // at least one element. Under ascending order the empty string sorts first.
                strSQL += "UNION ALL Select '' as Code";
                strSQL += " Order By Code asc  ";

                oDataTable = oDatabase.GetDataTable(strSQL);

                // The array is sized to the row count before it is filled, so each row maps to the
                // same index.
                CcyCode = new string[oDataTable.Rows.Count];
                if ((oDataTable != null) && (oDataTable.Rows.Count > 0))
                {
                    for (int i = 0; i < oDataTable.Rows.Count; ++i)
                    {
                        CcyCode[i] = oDataTable.Rows[i]["Code"].ToString();
                    }
                }

                return CcyCode;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetCurrency' " + ex.ToString());
                // On failure the caller gets whatever array existed at that moment: the empty
                // starting array, or a sized one if the failure came during filling.
                return CcyCode;
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Maps a short exotic or barrier name to its Exotic_LongName from the first matching row.
        /// It returns null when there is no match and an empty string when the query throws, so the
        /// two cases can be told apart.
        /// </summary>
        public string DB_GetBarrier_type(string shortBarrierType)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            DataTable oDataTable = new DataTable();

            string result;

            IDbDataParameter[] param = new IDbDataParameter[2];

            string strSQL = "";

            try
            {
                strSQL = " SELECT Exotic_LongName from   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..Exotic_Types WITH (NOLOCK)";
                strSQL = strSQL + " WHERE Exotic_ShortName = @shortBarrierType";

                param[0] = oDatabase.GetINParameter("@shortBarrierType", shortBarrierType, DbType.String);

                oDataTable = oDatabase.GetDataTable(strSQL, param);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        result = oDataTable.Rows[0]["Exotic_LongName"].ToString();
                    }
                    else
                    {
                        result = null;
                    }

                }
                else {
                    result = null;
                }

                return result;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetBarrier_type' " + ex.ToString());
                return "";
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                param = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }

        /// <summary>
        /// Looks up the bank name, city and SWIFT code for a currency in Entity_Swift and returns
        /// them in slots 0, 1 and 2. Only the first matching row is used.
        /// </summary>
        public string[] DB_Get_Entity_Swift_Code(string strCcyCode)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            DataTable oDataTable = new DataTable();
            IDbDataParameter[] oPrm = new IDbDataParameter[1];
            
            string strSQL = "";
            string strResult_Bank;
            string strResult_City;
            string strResult_swift_code;
                        
            string[] strBankDetailsList = new string[3];

            try
            {
                strSQL = " SELECT Bank, City, Swift_Code FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..Entity_Swift WITH (NOLOCK) ";
                strSQL = strSQL + "WHERE Ccy_Code = @strCcyCode ";

                oPrm[0] = oDatabase.GetINParameter("@strCcyCode", strCcyCode, DbType.String);

                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                if (oDataTable != null)
                {
                    // With no matching row (or a null table) all three slots stay null rather than
                    // empty.
                    if (oDataTable.Rows.Count > 0)
                    {
                        if (!DBNull.Value.Equals(oDataTable.Rows[0].Equals("Bank")))
                        {
                            strResult_Bank = oDataTable.Rows[0]["Bank"].ToString();
                            strBankDetailsList[0] = strResult_Bank;
                        }
                        else
                        {
                            strBankDetailsList[0] = "";
                        }

                        if (!DBNull.Value.Equals(oDataTable.Rows[0].Equals("City")))
                        {
                            strResult_City = oDataTable.Rows[0]["City"].ToString();
                            strBankDetailsList[1] = strResult_City;
                        }
                        else
                        {
                            strBankDetailsList[1] = "";
                        }

                        if (!DBNull.Value.Equals(oDataTable.Rows[0].Equals("Swift_Code")))
                        {
                            strResult_swift_code = oDataTable.Rows[0]["Swift_Code"].ToString();
                            strBankDetailsList[2] = strResult_swift_code;
                        }
                        else
                        {
                            strBankDetailsList[2] = "";
                        }
                    }
                }

                return strBankDetailsList;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_Swift_Code' " + ex.ToString());
                // The array is returned on error as well, so a failed lookup looks like a missing
                // one to the caller.
                return strBankDetailsList;
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }
                
        /// <summary>
        /// Returns the deal's OptionID when it has an active debit-instruction settlement record
        /// with action 'VE'. That record must have been created on the deal's option date, and the
        /// option date must be today by the database server's clock. Otherwise it returns an empty
        /// string.
        /// </summary>
        public string DB_Check_Deal_For_Hogan_Export(string strDealNo)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDatabase = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            DataTable oDataTable = new DataTable();
            string strSQL = "";

            string result = "";

            try
            {
                strSQL = " SELECT D.OptionID";
                strSQL = strSQL + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..SettlementMonitor SM WITH (NOLOCK), " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..Deals D WITH (NOLOCK) ";
                strSQL += "Where SM.Deal_No = D.OptionID";
                strSQL += " AND SM.Action_Code = 'VE' ";
                strSQL += " AND SM.Record_Type = 'DBTINS' ";
                strSQL += " AND SM.ActiveYN='Y' ";
                // CONVERT with style 106 formats only the day, month and year, so converting back
                // to SMALLDATETIME drops the time of day and compares calendar dates only.
                strSQL += " AND CONVERT(SMALLDATETIME, CONVERT(NVARCHAR(11), SM.Created_At, 106)) = CONVERT(SMALLDATETIME, D.OptionDate) ";
                // getDate() is the database server's current time, so "today" follows the server's
                // clock rather than the application's.
                strSQL += "AND CONVERT(SMALLDATETIME, D.OptionDate) = CONVERT(SMALLDATETIME, CONVERT(NVARCHAR(11), getDate(), 106))";
                strSQL = strSQL + " AND SM.Deal_No = @strDealNo";

                oPrm[0] = oDatabase.GetINParameter("@strDealNo", strDealNo, DbType.String);

                oDataTable = oDatabase.GetDataTable(strSQL, oPrm);

                if ((oDataTable != null) && (oDataTable.Rows.Count > 0))
                {
                    result = oDataTable.Rows[0]["OptionID"].ToString();
                }

                // An empty string covers both "not eligible" and a database error, which is also
                // logged.
                return result;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetDocHistoryDetails' " + ex.ToString());
                return "";
            }
            finally
            {
                oDatabase = null;
                strSQL = null;
                oPrm = null;
                if (oDataTable != null)
                    oDataTable.Dispose();
            }
        }
    }
}

/*
 * Reads, writes and audits dealer records kept in the DealerDetails and DealerMisc tables, and
 * checks whether a dealer is still referenced by note deals, orders or accounts before it may be
 * removed. Dealer inserts, updates and deletes open a transaction on the shared oConn field and
 * pass that same connection to DB_Insert_Update_DealerAuditTrail, so the audit row is written
 * inside that transaction. SQL is built as text, with string values passed through SqlText or
 * Core_String.gFixSQLString so that single quotes are doubled. The SQL and oConn fields are shared
 * by every method here, and each method reassigns them before use, so calls on one instance should
 * not run at the same time.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {

        #region Common Routines

        //Check whether DealerName Exists in External Transaction Tables
        public bool IS_Dealer_Reference_In_Tranche_Tables(string I_strDealerName, string I_strDealerID, string O_strMsg)
        {
            // Returns true when the dealer is still referenced and so must not be deleted or
            // disabled, and false when it is free. The result comes from the message text: an
            // active deal sets the first message, any order or account row sets the second, and an
            // empty message means false.
            DataTable DT_NoteDeals = null;
            DataTable DT_Product = null;
            DataTable DT_Customer = null;
            DataTable DT_RM = null;
            DataTable DT_NoteAccounts = null;
            bool boolDealerActive = false;
            // Null input becomes empty, and each single quote is doubled because the values go
            // inside quoted SQL literals, e.g. O'Hara becomes O''Hara.
            string strDealerName = (I_strDealerName ?? "").Replace("'", "''");
            string strDealerID = (I_strDealerID ?? "").Replace("'", "''");

            try
            {
                SQL = new StringBuilder();
                // All five reads below run on the same accessor, whatever the earlier ones return.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Note_Deals
                SQL.AppendLine("SELECT RM_Name as [RM] ,Maturity_Date");
                // Note_Deals is read with no date filter, and its Maturity_Date is checked in C#
                // below, while the three order tables filter by date in SQL.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND");
                SQL.AppendLine(" WHERE ND.RM_Name ='" + strDealerName + "'");
                DT_NoteDeals = oConn.GetDataTable(SQL.ToString());

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT RM_Name as [RM] ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR ");
                SQL.AppendLine(" WHERE NOR.RM_Name ='" + strDealerName + "'");
                // Style 106 formats today's date with no time part, so converting it back gives
                // today at midnight, and only orders maturing after that instant are returned.
                SQL.AppendLine(" AND convert(datetime,Maturity_Date) > convert(datetime,convert(nvarchar,GetDate(),106))");
                DT_RM = oConn.GetDataTable(SQL.ToString());

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT RM_Name as [RM] ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Customer NOC ");
                SQL.AppendLine(" WHERE NOC.RM_Name ='" + strDealerName + "'");
                SQL.AppendLine(" AND convert(datetime,Maturity_Date) > convert(datetime,convert(nvarchar,GetDate(),106))");
                DT_Customer = oConn.GetDataTable(SQL.ToString());

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT RM_Name as [RM] ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Product NOP ");
                SQL.AppendLine(" WHERE NOP.RM_Name ='" + strDealerName + "'");
                SQL.AppendLine(" AND convert(datetime,Maturity_Date) > convert(datetime,convert(nvarchar,GetDate(),106))");
                DT_Product = oConn.GetDataTable(SQL.ToString());

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT NA_RM_ID as [RM] ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA ");
                // Note_Accounts is matched on the dealer ID, not the name, and any row counts,
                // with no date check.
                SQL.AppendLine(" WHERE NA_RM_ID ='" + strDealerID + "'");
                DT_NoteAccounts = oConn.GetDataTable(SQL.ToString());

                // The loop stops at the first deal whose maturity date, after both sides go
                // through Core_Date.PelroRioDate, is later than the server's current date. For
                // example, a deal maturing tomorrow makes the dealer active. If no deal passes,
                // boolDealerActive ends false.
                if (DT_NoteDeals.Rows.Count > 0)
                {
                    foreach (DataRow DR in DT_NoteDeals.Rows)
                    {
                        if (DR["Maturity_Date"] != null)
                        {
                            if (Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(DR["Maturity_Date"]))) > Convert.ToDateTime(Core_Date.PelroRioDate(oConn.GetServerDateTime())))
                            {
                                boolDealerActive = true;
                                break;
                            }
                            else
                            {
                                boolDealerActive = false;
                            }
                        }
                    }
                }

                // An active deal takes precedence over order rows, so only one message is set even
                // when both apply.
                if (boolDealerActive)
                {
                    O_strMsg = "Active deals for Dealer/RM exists, can not delete/disable Dealer/RM";
                }
                else if (DT_RM.Rows.Count > 0 || DT_Product.Rows.Count > 0 || DT_Customer.Rows.Count > 0 || DT_NoteAccounts.Rows.Count > 0)
                {
                    O_strMsg = "Orders exists for Dealer/RM, can not delete/disable Dealer/RM";
                }
                else
                {
                    O_strMsg = "";
                }

                // An empty message means that no deal or order reference was found.
                if (O_strMsg.Length < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        #endregion Common Routines

        #region Dealer Setup

        /// <summary>
        /// Deletes the dealer identified by oDealerData[0].DealerId and writes a delete audit row
        /// on the same connection. Any false result rolls back and returns false. Only the first
        /// array element is used.
        /// </summary>
        public bool DB_Delete_Dealer(DealerData[] oDealerData, int I_EntityId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine("DELETE FROM DealerDetails WHERE DealerId = '" + oDealerData[0].DealerId.ToString() + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    SQL.AppendLine("DELETE FROM DealerMisc WHERE DealerId = '" + oDealerData[0].DealerId.ToString() + "'");

                    // The audit is written after the DealerDetails row is gone, which is why the
                    // delete branch of the audit method builds its row from the caller's data.
                    if (DB_Insert_Update_DealerAuditTrail(oDealerData, oDealerData[0].DealerId.ToString(), "D", oConn, I_EntityId) == true)
                    {
                        if (oConn.ExecuteSQL(SQL.ToString()))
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
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Inserts or updates one dealer across DealerDetails and DealerMisc, using only
        /// oDealerData[0]. Both statements are built first. Then the transaction opens, the audit
        /// row is written and the two statements run in order. Any false step rolls back and
        /// returns false.
        /// </summary>
        public bool DB_Insert_Update_Dealer(UpdateInsert I_Option, DealerData[] oDealerData, int I_EntityId, string I_strLicensee)
        {
            string I_DealerId = "";
            bool Boo_DealerLog = false;
            StringBuilder SQL1 = new StringBuilder();
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                switch (I_Option)
                {
                    case UpdateInsert.Insert:
                        // On insert, the ID fetched here is the one passed to the audit call.
                        I_DealerId = DB_Com_Methods.GetNextValueString(oConn, "DealerDetails", "DealerId");
                        SQL.AppendLine("INSERT INTO DealerDetails (DealerId,DealerName,PhoneNumber,DealerActivationFlag");
                        // An int's ToString always has at least one character, so in effect the
                        // entity column is added only for a non-zero I_EntityId. The value list
                        // below applies the same check, so the column and value counts match.
                        if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                        {
                            SQL.AppendLine(",Dealer_Entity_Id");
                        }
                        SQL.AppendLine(") VALUES ('" + SqlText(oDealerData[0].DealerId.ToString()) + "','" + SqlText(oDealerData[0].DealerName) + "','" + SqlText(oDealerData[0].PhoneNumber) + "','" + SqlText(oDealerData[0].DealerActivationFlag) + "'");
                        if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                        {
                            SQL.AppendLine("," + oDealerData[0].Dealer_Entity_Id.ToString());
                        }
                        SQL.AppendLine(")");
                        SQL1 = new StringBuilder();
                        SQL1.AppendLine(" INSERT INTO DealerMisc (DealerId,DealerName,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6 ");
                        // Misc7 is included only for this exact licensee value, compared
                        // case-sensitively. The value list repeats the check so that columns and
                        // values stay paired.
                        if (I_strLicensee == "CALDANO")
                        {
                            SQL1.AppendLine(",Misc7");
                        }
                        SQL1.AppendLine(") VALUES ('" + SqlText(oDealerData[0].DealerId.ToString()) + "','" + SqlText(oDealerData[0].DealerName) + "','" + SqlText(oDealerData[0].DealerType) + "','" + SqlText(oDealerData[0].Misc1) + "','" + SqlText(oDealerData[0].Misc2) + "','" + SqlText(oDealerData[0].Misc3) + "','" + SqlText(oDealerData[0].Misc4) + "','" + SqlText(oDealerData[0].Misc5) + "','" + SqlText(oDealerData[0].Misc6) + "'");
                        if (I_strLicensee == "CALDANO")
                        {
                            SQL1.AppendLine(",'" + SqlText(oDealerData[0].Misc7) + "'");
                        }
                        SQL1.AppendLine(")");
                        break;
                    case UpdateInsert.Update:
                        // Updates find the dealer by DealerName, not DealerId, so the name itself
                        // is never changed here and every row with that name is updated.
                        SQL.AppendLine("UPDATE DealerDetails SET PhoneNumber = '" + SqlText(oDealerData[0].PhoneNumber) + "',DealerActivationFlag = '" + SqlText(oDealerData[0].DealerActivationFlag) + "' WHERE DealerName = '" + SqlText(oDealerData[0].DealerName) + "'");

                        SQL1 = new StringBuilder();
                        SQL1.AppendLine("UPDATE DealerMisc SET DealerType = '" + SqlText(oDealerData[0].DealerType) + "',Misc1 = '" + SqlText(oDealerData[0].Misc1) + "', Misc2 = '" + SqlText(oDealerData[0].Misc2) + "',Misc3 = '" + SqlText(oDealerData[0].Misc3) + "', Misc4 = '" + SqlText(oDealerData[0].Misc4) + "',Misc5 = '" + SqlText(oDealerData[0].Misc5) + "',Misc6 = '" + SqlText(oDealerData[0].Misc6) + "'");
                        if (I_strLicensee == "CALDANO")
                        {
                            SQL1.AppendLine(",Misc7 = '" + SqlText(oDealerData[0].Misc7) + "'");
                        }
                        SQL1.AppendLine(" WHERE DealerName = '" + SqlText(oDealerData[0].DealerName) + "'");
                        break;
                }

                // The transaction starts only after both statements are built, so an exception
                // while building them leaves no transaction open.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (I_Option == UpdateInsert.Insert)
                {
                    // The audit runs before the dealer rows change, so for an update it can still
                    // read the stored values.
                    Boo_DealerLog = DB_Insert_Update_DealerAuditTrail(oDealerData, I_DealerId, "I", oConn, I_EntityId);
                }
                else
                {
                    Boo_DealerLog = DB_Insert_Update_DealerAuditTrail(oDealerData, oDealerData[0].DealerId.ToString(), "U", oConn, I_EntityId);
                }
                if (Boo_DealerLog == true)
                {
                    // DealerDetails is written before DealerMisc. If the second write fails, the
                    // rollback also undoes the first.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        if (oConn.ExecuteSQL(SQL1.ToString()))
                        {
                            if (Boo_DealerLog == true)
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
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Lists active dealers, meaning those with DealerActivationFlag '0', joined with their
        /// DealerMisc row and sorted by name. A null or empty book name and a zero entity ID each
        /// drop their filter; e.g. ("", 0) returns every active dealer.
        /// </summary>
        public DataTable DB_Read_All_DealerNames(string I_BookName, long I_blnEntityId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT DD.DealerId,DD.DealerName,Misc3 FROM DealerDetails DD,DealerMisc DM WHERE DealerActivationFlag= '0' AND DM.DealerId=DD.DealerId");
                if (I_BookName != null && I_BookName.Length > 0)
                {
                    SQL.AppendLine(" AND BookName='" + I_BookName.Replace("'", "''") + "'");
                }

                if (I_blnEntityId != 0)
                {
                    SQL.AppendLine(" AND Dealer_Entity_Id =" + I_blnEntityId.ToString());
                }
                SQL.AppendLine(" order by DD.DealerName");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                // The wrapper keeps the original exception as InnerException and adds the method
                // name to the message.
                throw new Exception("Error occurred at DB_Read_All_DealerNames() : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes one DealerDetails_Log row for the action in I_IUDType and ends the transaction on
        /// oConn itself, committing when the insert succeeds and rolling back otherwise. A null
        /// connection is replaced with a new accessor.
        /// </summary>
        public bool DB_Insert_Update_DealerAuditTrail(DealerData[] oDealerData, string I_DealerId, string I_IUDType, IFINIQDBAccess oConn, int I_EntityId)
        {
            DataTable DT_Detl = null;
            int I_AuditId = 0; bool Boo_LogIUD = false;
            StringBuilder SQL2;
            string loginUserIPAddress = "";
            SQL = new StringBuilder();
            try
            {
                loginUserIPAddress = "";
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                DT_Detl = new DataTable();
                // Without the log table the method returns false without touching the transaction,
                // and callers treat that as an audit failure.
                if (!oConn.IsTableExists("DealerDetails_Log"))
                {
                    return false;
                }

                // SequenceId counts audit rows per dealer. An insert always starts at 1, while an
                // update or delete takes the highest SequenceId logged for that dealer plus one.
                // Any other type leaves Boo_LogIUD false and leads to a rollback.
                if (I_IUDType.Trim() == "I")
                {
                    I_AuditId = 1; Boo_LogIUD = true;
                }
                else if ((I_IUDType.Trim() == "U") | (I_IUDType.Trim() == "D"))
                {
                    Boo_LogIUD = true;
                    SQL2 = new StringBuilder();
                    // I_DealerId is placed unquoted, so it must be numeric text for this query to
                    // run.
                    SQL2.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM DealerDetails_Log WHERE DealerId=" + I_DealerId);
                    DT_Detl = oConn.GetDataTable(SQL2.ToString());
                    if (DT_Detl.Rows.Count > 0)
                    {
                        // MAX over no rows yields NULL, so a dealer with no log rows gets DBNull
                        // here and starts at 1. For example, a maximum of 4 gives 5, and a maximum
                        // of 0 also gives 1.
                        if (DT_Detl.Rows[0]["Cnt"] == DBNull.Value || Convert.ToInt32(DT_Detl.Rows[0]["Cnt"]) == 0)
                        {
                            I_AuditId = 1;
                        }
                        else
                        {
                            I_AuditId = Convert.ToInt32(DT_Detl.Rows[0]["Cnt"].ToString()) + 1;
                        }
                    }
                }
                if (Boo_LogIUD == true)
                {
                    DateTime dt = oConn.GetServerDateTime();

                    // The column list is shared by every branch. Each branch must supply values in
                    // exactly this order, with the entity value last when the entity column is
                    // added.
                    SQL.AppendLine("INSERT INTO DealerDetails_Log (AuditId,DealerId,DealerName,PhoneNumber,DealerActivationFlag,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,BookName,Misc6,iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,auditmisc5,auditIp,old_new_flag,SequenceId");

                    if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                    {
                        SQL.AppendLine(",Dealer_Entity_Id");
                    }
                    SQL.AppendLine(")");

                    if (I_IUDType == "I")
                    {
                        // AuditId takes the next value from DB_Com_Methods.GetNextValue on the log
                        // table, separate from SequenceId, which receives I_AuditId. The insert
                        // row is marked 'N' in old_new_flag.
                        SQL.AppendLine(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "DealerDetails_Log", "AuditId") + ",'" + SqlText(I_DealerId) + "','" + SqlText(oDealerData[0].DealerName) + "','" + SqlText(oDealerData[0].PhoneNumber));
                        SQL.AppendLine("','" + SqlText(oDealerData[0].DealerActivationFlag) + "','" + SqlText(oDealerData[0].DealerType) + "','" + SqlText(oDealerData[0].Misc1) + "','" + SqlText(oDealerData[0].Misc2) + "','" + SqlText(oDealerData[0].Misc3));
                        SQL.AppendLine("','" + SqlText(oDealerData[0].Misc4) + "','" + SqlText(oDealerData[0].Misc5) + "','" + SqlText(oDealerData[0].Misc6) + "','" + SqlText(oDealerData[0].iudtype) + "','I','" + SqlText(oDealerData[0].UserID));
                        SQL.AppendLine("','" + Core_Date.PelroRioDateTime(oConn.GetServerDateTime()) + "','','','','','','" + loginUserIPAddress + "','N','" + I_AuditId.ToString() + "'");
                        if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                        {
                            SQL.AppendLine("," + I_EntityId.ToString());
                        }

                        SQL.AppendLine(")");
                    }
                    else if (I_IUDType == "U")
                    {
                        // For an update the stored values are read back first, so the log row
                        // records the dealer as it was before the change, marked 'O'.
                        StringBuilder SQL2_N = new StringBuilder();
                        SQL2_N.AppendLine("SELECT DD.DealerId,DD.DealerName,PhoneNumber,DealerActivationFlag,BookName,DealerType,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6");
                        if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                        {
                            SQL2_N.AppendLine(",Dealer_Entity_Id");
                        }
                        SQL2_N.AppendLine(" FROM Dealerdetails DD,dealermisc DM WHERE DD.DealerId= " + oDealerData[0].DealerId + " AND DM.DealerId=DD.DealerId");

                        DT_Detl = oConn.GetDataTable(SQL2_N.ToString());
                        if (DT_Detl.Rows.Count > 0)
                        {
                            // Stored nulls become empty strings through Check_DBNull before their
                            // quotes are doubled.
                            SQL.AppendLine(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "Dealerdetails_Log", "AuditId") + "," + oDealerData[0].DealerId + ",'" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["DealerName"])));
                            SQL.AppendLine("','" + SqlText(Check_DBNull(DT_Detl.Rows[0]["PhoneNumber"])) + "','" + SqlText(DT_Detl.Rows[0]["DealerActivationFlag"]) + "','" + SqlText(DT_Detl.Rows[0]["DealerType"]) + "','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["Misc1"])));
                            SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["Misc2"])) + "','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["Misc3"])));
                            SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["Misc4"])) + "','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["Misc5"])));
                            SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["BookName"])) + "','" + Core_String.gFixSQLString(Check_DBNull(DT_Detl.Rows[0]["Misc6"])) + "','U','" + SqlText(oDealerData[0].UserID) + "','" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "','','','','','','" + loginUserIPAddress + "','O','" + I_AuditId.ToString() + "'");
                            if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                            {
                                SQL.AppendLine("," + DT_Detl.Rows[0]["Dealer_Entity_Id"].ToString());
                            }
                            SQL.AppendLine(")");
                        }
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            SQL.AppendLine(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "Dealerdetails_Log", "AuditId") + "," + oDealerData[0].DealerId + ",'" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].DealerName)));
                            SQL.AppendLine("','" + SqlText(Check_DBNull(oDealerData[0].PhoneNumber)) + "','" + SqlText(oDealerData[0].DealerActivationFlag) + "','" + SqlText(oDealerData[0].DealerType) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc1)));
                            SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc2)) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc3)));
                            SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc4)) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc5)));
                            SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].BookName)) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc6)) + "','U','" + SqlText(oDealerData[0].UserID) + "','" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "','','','','','','" + loginUserIPAddress + "','O','" + I_AuditId.ToString() + "'");
                            if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                            {
                                SQL.AppendLine("," + oDealerData[0].Dealer_Entity_Id.ToString());
                            }
                            SQL.AppendLine(")");
                        }
                    }
                    else if (I_IUDType == "D")
                    {
                        // For a delete the log row is built from the caller's data, not read from
                        // the tables.
                        SQL.AppendLine(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "Dealerdetails_Log", "AuditId") + "," + oDealerData[0].DealerId + ",'" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].DealerName)));
                        SQL.AppendLine("','" + SqlText(Check_DBNull(oDealerData[0].PhoneNumber)) + "','" + SqlText(oDealerData[0].DealerActivationFlag) + "','" + SqlText(oDealerData[0].DealerType) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc1)));
                        SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc2)) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc3)));
                        SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc4)) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc5)));
                        SQL.AppendLine("','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].BookName)) + "','" + Core_String.gFixSQLString(Check_DBNull(oDealerData[0].Misc6)) + "','U','" + SqlText(oDealerData[0].UserID) + "','" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "','','','','','','" + loginUserIPAddress + "','O','" + I_AuditId.ToString() + "'");
                        if (I_EntityId != 0 && I_EntityId.ToString().Length > 0)
                        {
                            SQL.AppendLine("," + oDealerData[0].Dealer_Entity_Id.ToString());
                        }
                        SQL.AppendLine(")");
                    }
                    // The result of this insert decides whether the transaction the caller started
                    // is committed or rolled back.
                    if (oConn.ExecuteSQL(SQL.ToString()))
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
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The rollback runs before the exception is rethrown, and the wrapped exception
                // keeps the original as InnerException.
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_Insert_Update_DealerAuditTrail() : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Turns a database null into an empty string so that values can be joined into SQL text.
        /// Any other value uses its own ToString, e.g. 42 gives "42".
        /// </summary>
        public string Check_DBNull(object value)
        {
            try
            {
                if (value == DBNull.Value)
                {
                    return "";
                }
                else
                {
                    return value.ToString();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, e.g. it's becomes it''s.
        /// Convert.ToString turns null into an empty string, so a null input gives an empty
        /// literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #endregion Dealer Setup

        #region Customer Setup

        /// <summary>
        /// Reports whether ColumnName exists in TableName, using the accessor chosen from DB_Bame.
        /// The name is matched case-insensitively, so "dcd" and "DCD" take the same branch.
        /// </summary>
        public bool DB_Check_ColumnExist(string DB_Bame, string TableName, string ColumnName)
        {
            try
            {
                switch (DB_Bame.ToUpper())
                {
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    default:
                        break;
                }
                // An unrecognised DB_Bame leaves oConn as an earlier call set it.
                if (oConn.ColumnExists(TableName, ColumnName) == true)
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
        }

        /// <summary>
        /// Builds one CustomerGroup_Maker insert per entry, each recording action 'D' against the
        /// single group name I_CustomerGroup. The loop stops one short of the array end, e.g. three
        /// entries write indexes 0 and 1. oCustomer1 is read at the same indexes, so it must be at
        /// least that long.
        /// </summary>
        public bool DB_Delete_From_CustomerGroup_Maker(CustomerGroupData[] oCustomer, string I_CustomerGroup, CustomerGroupData[] oCustomer1)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                for (int cusGrpCntr = 0; cusGrpCntr <= oCustomer.Length - 2; cusGrpCntr++)
                {
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Maker ");
                    SQL.AppendLine("( ");
                    SQL.AppendLine(" CustomerId ,CustomerName ,CustomerGroup ,Action_Type ,Deleted_At,Deleted_By,Created_At ,Created_By ");
                    SQL.AppendLine(",PrimaryPool_YN");
                    SQL.AppendLine(" )");
                    SQL.AppendLine(" VALUES");
                    SQL.AppendLine(" ( ");
                    SQL.AppendLine(" '" + SqlText(oCustomer[cusGrpCntr].CustomerId.ToString()) + "',");
                    SQL.AppendLine(" '" + Core_String.gFixSQLString(oCustomer[cusGrpCntr].CustomerName) + "' ,");
                    SQL.AppendLine(" '" + (I_CustomerGroup ?? "").Replace("'", "''") + "',");
                    SQL.AppendLine(" 'D','" + oCustomer[cusGrpCntr].Deleted_At.ToString() + "',");
                    SQL.AppendLine(" '" + SqlText(oCustomer[cusGrpCntr].Deleted_By) + "',");
                    SQL.AppendLine(" '" + oCustomer[cusGrpCntr].Created_At.ToString() + "',");
                    SQL.AppendLine(" '" + SqlText(oCustomer[cusGrpCntr].Created_By) + "'");
                    SQL.AppendLine(" ,'" + SqlText(oCustomer1[cusGrpCntr].PrimaryPool_YN) + "'");
                    SQL.AppendLine(" ) ");
                }
                // All the built inserts run in one ExecuteSQL call, and no transaction is opened
                // here, so the returned flag covers the batch as a whole.
                if (oConn.ExecuteSQL(SQL.ToString()))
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
        }

        /// <summary>
        /// Returns the customers of one mass-market group with their TLT ID, external RM ID,
        /// allocation code and name. It joins the group table to the customer misc table on
        /// customer ID and to Account_Holder on customer name. The NOLOCK hints read without
        /// waiting on locks, so rows that are being changed can appear.
        /// </summary>
        public DataTable DB_Get_Group_Customer_Mass_Market_RMIdandTLTId(CustomerGroup_Customer_Search_RMnTLTEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID)
        {
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT CG.Customerid [BCFX_ID],CDM.CDM_TLT_Id [TLT_ID],CDM.CDM_External_Id_1 [RM_ID],AH.AH_Allocation_Code [Allocation_Code],CG.CustomerName [Name] ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket CG WITH (NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..Customerdetails_Misc CDM WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK) ");
                // These are inner joins, so a customer with no misc row or no Account_Holder match
                // on name is left out, and a name matching several holders gives one row per
                // match.
                SQL.AppendLine(" WHERE CG.Customerid = CDM.CDM_Customer_ID AND CG.CustomerName = AH.AH_Name AND CG.CustomerGroup='" + (I_GroupName ?? "").Replace("'", "''") + "'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Customer Setup
    }
}

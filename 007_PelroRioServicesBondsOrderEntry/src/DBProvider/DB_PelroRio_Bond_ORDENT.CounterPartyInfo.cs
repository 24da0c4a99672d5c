/*
 * Counterparty, customer, rate, dealer-lock and loan-order data access for bond order entry, each
 * method opening an accessor from PELRORIO_DB_FACTORY for one named database, building
 * parameterised SQL and returning a table, scalar or success flag. The methods share the instance
 * fields oConn and SQL: each method reassigns them on entry and sets them to null in its finally
 * block, so one instance cannot serve two of these calls at the same time. Most failures are
 * rethrown as FaultException carrying only the base exception message. The counterparty save runs
 * inside a transaction and writes an audit trail through DB_Insert_Update_CountepartyAuditTrail.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Bonds.OrderEntry.DataContract;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {
        /// <summary>
        /// To Validate Customer status CustomerActivationflag and DisabledFlag.
        /// </summary>
        /// <param name="CustomerId"></param>
        /// <returns></returns>
        public DataTable DB_ValidateCustomerStatus(string CustomerId)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                // The accessor targets the common database, and the table name is unqualified, so
                // CustomerDetails resolves there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DisabledFlag is converted to NVARCHAR(10) so callers read both flags as text; an
                // unknown CustomerId yields an empty table rather than an error.
                SQL.AppendLine("  SELECT CustomerActivationFlag, CONVERT(NVARCHAR(10), DisabledFlag) DisabledFlag");
                // The with (nolock) hint reads without taking shared locks, so a row that is being
                // changed can be returned uncommitted.
                SQL.AppendLine("  FROM CustomerDetails with (nolock) ");
                SQL.AppendLine("  WHERE CustomerId = @CustomerId ");
                params_list[0] = oConn.GetINParameter("@CustomerId",
                    CustomerId, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), params_list);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// function to get CustomerTaxStatus
        /// </summary>
        /// <param name="I_CustomerId"></param>
        /// <returns></returns>
        public string DB_Get_CustomerTaxStatus(string I_CustomerId)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  SELECT CustomerStatus FROM CustomerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerID = @I_CustomerId ");
                // The id first goes through Core_String.gFixSQLString and is then bound as a
                // parameter.
                params_list[0] = oConn.GetINParameter("@I_CustomerId", Core_String.gFixSQLString(I_CustomerId), DbType.String);
                DataTable dtTaxStatus = oConn.GetDataTable(SQL.ToString(), params_list);
                // An empty result means no customer row was found, and the method returns an empty
                // string for it.
                if (dtTaxStatus.Rows.Count > 0)
                {
                    // A SQL NULL comes back as DBNull.Value, not null, so it passes this check and
                    // its ToString gives an empty string; every no-data case therefore returns "".
                    if (dtTaxStatus.Rows[0]["CustomerStatus"] != null)
                    {
                        return dtTaxStatus.Rows[0]["CustomerStatus"].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// function to get Spot ASK Rate
        /// </summary>
        /// <returns></returns>
        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[5];
            try
            {
                // Both spot-rate methods call the same stored procedure with identical parameters
                // and differ only in which output slot they read: slot 3 for bid and slot 4 for
                // ask.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                params_list[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair,
                    DbType.String);
                // The procedure also receives the definition and rates database names from
                // PELRORIO_DBN.
                params_list[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName,
                    DbType.String);
                params_list[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName,
                    DbType.String);
                // The output parameters are strings of size 30, so the rate comes back as text and
                // is parsed below.
                params_list[3] = oConn.GetOUTParameter("@Bid_Rate", 30,
                       DbType.String);
                params_list[4] = oConn.GetOUTParameter("@Ask_Rate", 30,
                       DbType.String);
                oConn.ExecuteStoredProc("Get_Bid_Ask_Rate", params_list);
                // A NULL output arrives as DBNull, whose ToString is empty, so a blank or missing
                // ask rate returns 0 instead of throwing.
                if (params_list[4].Value.ToString().Trim() != "")
                {
                    // double.Parse uses the current culture; with a period as the decimal
                    // separator, the text "1.2345" becomes 1.2345.
                    return double.Parse(params_list[4].Value.ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// function to get Spot BID Rate
        /// </summary>
        /// <returns></returns>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                params_list[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair,
                    DbType.String);
                params_list[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName,
                    DbType.String);
                params_list[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName,
                    DbType.String);
                params_list[3] = oConn.GetOUTParameter("@Bid_Rate", 30,
                       DbType.String);
                params_list[4] = oConn.GetOUTParameter("@Ask_Rate", 30,
                       DbType.String);
                oConn.ExecuteStoredProc("Get_Bid_Ask_Rate", params_list);
                // The same blank or DBNull test as the ask method applies here, and 0 is returned
                // when no bid rate is produced.
                if (params_list[3].Value.ToString().Trim() != "")
                {
                    return double.Parse(params_list[3].Value.ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// function to Get Dealers
        /// </summary>
        /// <param name="L_ID"></param>
        /// <param name="TokenID"></param>
        /// <returns></returns>
        public DataTable DB_Get_Dealers(string L_ID,string TokenID)
        {
            // Two parameter arrays are needed because the method runs two statements: first it
            // looks up the lock holder, then it lists dealers.
            IDbDataParameter[] params_list = new IDbDataParameter[2];
            IDbDataParameter[] locked_params_list = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("Select  LockedBy from ");
                // The table is qualified with the DCD database name, so it is read there even
                // though the accessor was opened on the common database.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..lockstatus " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine("  where  ObjectID = @TokenID");
                locked_params_list[0] = oConn.GetINParameter("@TokenID", TokenID,
                    DbType.String);
                // The current LockedBy value for the token feeds the second query, which excludes
                // it from the list.
                string lockedby = oConn.ExecuteScalar(SQL.ToString(), locked_params_list, "").ToString();

                SQL = new StringBuilder();
                // The query returns every L_ID that shares the U_ID of the given L_ID, other than
                // the current lock holder, in ascending order; if the given L_ID itself is not the
                // holder, it appears in its own list.
                SQL.AppendLine("  SELECT L_ID as Dealers from " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC() + "where U_ID = ");
                SQL.AppendLine("(select U_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC());
                // If more than one Login row matches L_ID, the scalar subquery returns several
                // values and SQL Server raises an error, which reaches the caller through the
                // catch below.
                SQL.AppendLine("  WHERE L_ID = @L_ID )  and L_Id <> @lockedby order by L_ID asc");
                params_list[0] = oConn.GetINParameter("@L_ID", L_ID,
                    DbType.String);
                params_list[1] = oConn.GetINParameter("@lockedby",lockedby,
                    DbType.String);
                return oConn.GetDataTable(SQL.ToString(), params_list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// function to reassign dealer
        /// </summary>
        /// <param name="TokenID"></param>
        /// <param name="Dealer"></param>
        /// <returns></returns>
        public bool DB_Reassign_Order(string TokenID,string Dealer)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                // The accessor and the qualified table both point at the DCD database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("Update  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..lockstatus " + DB_Com_Methods.WRLC() + "");
                // Every lockstatus row for the token gets the new dealer as LockedBy; after this,
                // DB_CheckDealer for that dealer returns false.
                SQL.AppendLine(" set  LockedBy = @Dealer where  ObjectID = @TokenID");
                params_list[0] = oConn.GetINParameter("@TokenID", TokenID,
                    DbType.String);
                params_list[1] = oConn.GetINParameter("@Dealer", Dealer,
                    DbType.String);
                // The result comes straight from the accessor's ExecuteSQL flag, and the method
                // adds no row-count check of its own.
                if (oConn.ExecuteSQL(SQL.ToString(), params_list))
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
                // Only the base exception message crosses the service boundary, as a
                // FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                params_list = null;
            }
        }

        /// <summary>
        /// DB_Insert_CounterParty_Info : Function to Insert or Update counter party Info
        /// </summary>
        /// <param name="I_udtCPTY"></param>
        /// <param name="sUser"></param>
        /// <returns>true: if saved and audited in DB</returns>
        internal bool DB_Insert_CounterParty_Info(CounterParty_Master I_udtCPTY, string sUser)
        {
            // The accessor and builder are created before the try, so a failure here propagates
            // unchanged, with no rollback and no FaultException wrapping.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            string countersystememployee = "";
            string strMode = string.Empty;
            // Fifteen slots cover the widest insert; the update path fills only some of them, and
            // the rest stay null.
            IDbDataParameter[] params_list = new IDbDataParameter[15];
            try
            {
                // All statements below run inside this transaction until a commit or rollback.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The entity-level setting decides whether the portfolio sales and trader columns
                // are written; only the normalised value "Y" enables them.
                countersystememployee = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
                "capturesalesandtraderportfolioatcounterpartysetup", I_udtCPTY.CM_Entity_Id, "");
                // A null config value is left null, so it never equals "Y" and the portfolio
                // columns are skipped.
                if (countersystememployee != null)
                {
                    if (countersystememployee == "")
                    {
                        countersystememployee = "N";
                    }
                    else
                    {
                        // Only the second character is kept and upper-cased; for example, a value
                        // of "xy" becomes "Y" and turns the portfolio columns on.
                        countersystememployee = countersystememployee.Substring(1, 1).ToUpper();
                    }
                }
                // CM_ID of 0 marks a new counterparty and leads to the insert path; any other
                // value updates the row with that id.
                if (I_udtCPTY.CM_ID == 0)
                {
                    // This mutates the caller's object, so the audit-trail call after the insert
                    // sees "New" as well.
                    I_udtCPTY.Verification_Status = "New";
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master ");
                    SQL.AppendLine(" (CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN,CM_Entity_ID");
                    SQL.AppendLine(" ,Created_At,Created_By,Misc1,Misc5");
                    if (countersystememployee == "Y")
                    {
                        SQL.AppendLine(" ,CM_Portfolio_Sales, CM_Portfolio_Trader ");
                    }
                    // Each optional column is added only if it exists in the table; the VALUES
                    // list further down repeats the same checks in the same order, Bloomberg_Code,
                    // l_id, Verification_Status, CM_Currency, CM_Location, and both lists must
                    // stay aligned.
                    if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code"))
                    {
                        SQL.AppendLine(",Bloomberg_Code ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "l_id"))
                    {
                        SQL.AppendLine(",l_id ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Verification_Status"))
                    {
                        SQL.AppendLine(",Verification_Status ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Currency"))
                    {
                        SQL.AppendLine(",CM_Currency ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Location"))
                    {
                        SQL.AppendLine(",CM_Location ");
                    }
                    SQL.AppendLine(" )");
                    // The new CM_ID is not bound as a parameter: the value from
                    // DB_Com_Methods.GetNextValue is embedded in the SQL text as a quoted literal,
                    // using the same connection and transaction.
                    SQL.AppendLine(" VALUES ('" + DB_Com_Methods.GetNextValue(oConn, "Counterparty_Master", "CM_ID").ToString() + "',@CM_Code,@CM_Name");
                    SQL.AppendLine(" , @CM_Behaviour , @Active_YN_Flag , @CM_Entity_ID ");
                    // GetDate() stamps Created_At on the server.
                    SQL.AppendLine(" , GetDate() , @Created_By , @Misc1, @Misc5 ");
                    if (countersystememployee == "Y")
                    {
                        SQL.AppendLine(" , @CM_Portfolio_Sales, @CM_Portfolio_Trader ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code"))
                    {
                        SQL.AppendLine(",@Bloomberg_Code ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "l_id"))
                    {
                        SQL.AppendLine(",@l_id ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Verification_Status"))
                    {
                        SQL.AppendLine(",@Verification_Status ");
                    }
                    // Nulls in the optional fields are replaced with empty strings on the caller's
                    // object, so these parameters always carry a string; this happens only on the
                    // insert path.
                    if (I_udtCPTY.Bloomberg_Code == null)
                    { I_udtCPTY.Bloomberg_Code = ""; }
                    if (I_udtCPTY.L_Id == null)
                    {
                        I_udtCPTY.L_Id = "";
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Currency"))
                    {
                        SQL.AppendLine(",@CM_Currency ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Location"))
                    {
                        SQL.AppendLine(",@CM_Location ");
                    }
                    if (I_udtCPTY.CM_Currency == null)
                    {
                        I_udtCPTY.CM_Currency = "";
                    }
                    if (I_udtCPTY.CM_Location == null)
                    {
                        I_udtCPTY.CM_Location = "";
                    }
                    SQL.AppendLine(" )");
                    params_list[0] = oConn.GetINParameter("@CM_Code", I_udtCPTY.CM_Code,
                         DbType.String);
                    params_list[1] = oConn.GetINParameter("@CM_Name", I_udtCPTY.CM_Name,
                         DbType.String);
                    params_list[2] = oConn.GetINParameter("@CM_Behaviour", I_udtCPTY.CM_Behaviour,
                         DbType.String);
                    params_list[3] = oConn.GetINParameter("@Active_YN_Flag", I_udtCPTY.CM_Active_YN,
                         DbType.String);
                    params_list[4] = oConn.GetIntParameter("@CM_Entity_Id", I_udtCPTY.CM_Entity_Id);
                    params_list[5] = oConn.GetINParameter("@Created_By", sUser,
                         DbType.String);
                    params_list[6] = oConn.GetINParameter("@Misc1", I_udtCPTY.Misc1,
                         DbType.String);
                    params_list[7] = oConn.GetINParameter("@Misc5", I_udtCPTY.Misc5,
                     DbType.String);
                    // Parameters 8 to 12 are always created, even when the matching column was not
                    // found and its placeholder is missing from the SQL.
                    params_list[8] = oConn.GetINParameter("@Bloomberg_Code", I_udtCPTY.Bloomberg_Code,
                         DbType.String);
                    params_list[9] = oConn.GetINParameter("@l_id", I_udtCPTY.L_Id,
                         DbType.String);
                    params_list[10] = oConn.GetINParameter("@Verification_Status", I_udtCPTY.Verification_Status,
                         DbType.String);
                    params_list[11] = oConn.GetINParameter("@CM_Currency", I_udtCPTY.CM_Currency,
                          DbType.String);
                    params_list[12] = oConn.GetINParameter("@CM_Location", I_udtCPTY.CM_Location,
                         DbType.String);
                    // Slots 13 and 14 are filled only when the portfolio columns were added,
                    // matching the conditional column and value lists.
                    if (countersystememployee == "Y")
                    {
                        params_list[13] = oConn.GetINParameter("@CM_Portfolio_Sales", I_udtCPTY.CM_Portfolio_Sales,
                             DbType.String);
                        params_list[14] = oConn.GetINParameter("@CM_Portfolio_Trader", I_udtCPTY.CM_Portfolio_Trader,
                           DbType.String);
                    }
                    strMode = "I";
                }
                else
                {
                    strMode = "U";
                    // The update leaves CM_Code, CM_Name, CM_Active_YN and the optional columns as
                    // they are, and changes only behaviour, verification status, Misc1, Misc5, the
                    // audit stamps and, when enabled, the portfolio fields.
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master SET");
                    SQL.AppendLine(" CM_Behaviour = @CM_Behaviour ");
                    SQL.AppendLine(" ,Verification_Status = @Verification_Status ");
                    SQL.AppendLine(" ,Misc1 = @Misc1 ,Updated_At = GetDate(),Updated_By= @Created_By, Last_updated_At=GetDate(), Last_Updated_By=@Created_By ");
                    SQL.AppendLine(" ,Misc5 = @Misc5 ");
                    if (countersystememployee == "Y")
                    {
                        SQL.AppendLine(" ,CM_Portfolio_Sales = @CM_Portfolio_Sales ");
                        SQL.AppendLine(" ,CM_Portfolio_Trader = @CM_Portfolio_Trader ");
                    }
                    SQL.AppendLine("  WHERE CM_ID = @CM_ID ");
                    params_list[0] = oConn.GetINParameter("@CM_Behaviour", I_udtCPTY.CM_Behaviour,
                         DbType.String);
                    params_list[1] = oConn.GetINParameter("@Created_By", sUser,
                         DbType.String);
                    params_list[2] = oConn.GetINParameter("@Misc1", I_udtCPTY.Misc1,
                         DbType.String);
                    params_list[3] = oConn.GetINParameter("@Misc5", I_udtCPTY.Misc5,
                   DbType.String);
                    // CM_ID is bound as its string form, for example 42 becomes "42".
                    params_list[4] = oConn.GetINParameter("@CM_ID", I_udtCPTY.CM_ID.ToString(),
                         DbType.String);
                    // When the portfolio setting is not "Y", slots 5 and 6 stay null in the array
                    // passed to ExecuteSQL.
                    if (countersystememployee == "Y")
                    {
                        params_list[5] = oConn.GetINParameter("@CM_Portfolio_Sales", I_udtCPTY.CM_Portfolio_Sales,
                             DbType.String);
                        params_list[6] = oConn.GetINParameter("@CM_Portfolio_Trader", I_udtCPTY.CM_Portfolio_Trader,
                          DbType.String);
                    }
                    // Unlike the insert path, the update does not default this field, so the
                    // caller must supply Verification_Status; a null value throws here and goes to
                    // the catch.
                    params_list[7] = oConn.GetINParameter("@Verification_Status", I_udtCPTY.Verification_Status.ToString(),
                          DbType.String);
                    strMode = "U";
                }
                // The two modes order their work differently: an insert executes, commits and then
                // audits, while an update audits before executing and again after the commit.
                if (strMode == "I")
                {
                    if (oConn.ExecuteSQL(SQL.ToString(), params_list))
                    {
                        // The commit happens before the audit trail is written, so the audit call
                        // runs after the new row is committed.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        SQL.Clear();

                        if (DB_Insert_Update_CountepartyAuditTrail(I_udtCPTY, strMode, sUser, "", null))
                        { return true; }
                        else
                        {
                            // This rollback runs after the commit above and only when the audit
                            // write fails; the method then returns false.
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
                    // The first audit call runs before the UPDATE, inside the open transaction,
                    // with the object's new values and mode "U"; if it fails, nothing is updated
                    // and the transaction is rolled back.
                    if (DB_Insert_Update_CountepartyAuditTrail(I_udtCPTY, strMode, sUser, "", null))
                    {
                        if (oConn.ExecuteSQL(SQL.ToString(), params_list))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            SQL.Clear();
                            // A second audit call with the same object and mode follows the
                            // commit, so a successful update produces two calls to the audit
                            // method.
                            if (DB_Insert_Update_CountepartyAuditTrail(I_udtCPTY, strMode, sUser, "", null))
                            { return true; }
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

            }
            catch (Exception ex)
            {
                // Any exception triggers a rollback, and the caller receives only the base message
                // as a FaultException.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// function to get Loan Details for that Order
        /// </summary>
        /// <param name="strOrderNO"></param>
        public DataTable DB_Get_Loan_Order_Details(string strOrderNO)
        {
            // This method uses a local accessor instead of the shared oConn field, but it still
            // resets the shared SQL builder.
            IFINIQDBAccess oConnection = null;
            IDbDataParameter[] params_list = null;

            DataTable dtOrderDetails = null;

            try
            {
                SQL = new StringBuilder();
                oConnection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                params_list = new IDbDataParameter[1];
                params_list[0] = oConnection.GetINParameter("@ParentRef", strOrderNO, DbType.String);

                // GetFundLoanDetails is queried as a table-valued function with the order number
                // as the parent reference, and all of its columns are returned unchanged.
                SQL.Append("SELECT * FROM [dbo].[GetFundLoanDetails]  (@ParentRef) ");

                dtOrderDetails = oConnection.GetDataTable(SQL.ToString(), params_list);
                return dtOrderDetails;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConnection = null;
                params_list = null;
                SQL = null;
            }
        }

        /// <summary>
        /// function to Update Norm_LoanID
        /// </summary>
        public bool DB_Update_NORM_LoanID(string Loan_ID, string RO_ID)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("Update  ");
                // The target table is qualified with the common database name, although the
                // accessor was opened on the DCD database.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_ORDER_RM " + DB_Com_Methods.WRLC() + "");
                // The loan id is stored in the PREM_PAYABLE_PC column of every Note_ORDER_RM row
                // with the given RO_ID.
                SQL.AppendLine(" set  PREM_PAYABLE_PC = @Loan_ID where  RO_ID = @RO_ID");
                params_list[0] = oConn.GetINParameter("@Loan_ID", Loan_ID,
                    DbType.String);
                params_list[1] = oConn.GetINParameter("@RO_ID", RO_ID,   DbType.String);
                // The result depends only on ExecuteSQL's flag; a RO_ID that matches no rows is
                // not distinguished from a successful update here.
                if (oConn.ExecuteSQL(SQL.ToString(), params_list))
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                params_list = null;
            }
        }

        /// <summary>
        /// function to check whether the order is locked by another dealer
        /// </summary>
        /// <param name="TokenID"></param>
        /// <param name="Dealer"></param>
        /// <returns></returns>
        public bool DB_CheckDealer(string TokenID, string Dealer)
        {
            IDbDataParameter[] params_list = new IDbDataParameter[1];
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("Select  LockedBy from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..lockstatus " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine("  where  ObjectID = @TokenID");
                params_list[0] = oConn.GetINParameter("@TokenID", TokenID,
                    DbType.String);
                // The lock holder's text is read the same way as in DB_Get_Dealers, from the DCD
                // lockstatus table by token.
                string lockedby = oConn.ExecuteScalar(SQL.ToString(), params_list, "").ToString();

                // The comparison is an exact, case-sensitive string match: true means the order is
                // held by someone other than Dealer. For example, a holder of "dealerA" and a
                // Dealer of "DealerA" give true, and false is returned only on an exact match.
                if (lockedby != Dealer)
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
                // As in the other lock methods, a database error reaches the caller as a
                // FaultException with the base message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                params_list = null;
            }
        }
    }
}

/*
 * Data-access methods on the partial DB_MultiBlotterHedgeEntry class that read and update order
 * rows (Note_Order_RM), linked deals, lock status and note master records for hedge entry. Each
 * method gets an accessor from PELRORIO_DB_FACTORY into the shared ObjCon field. It binds its
 * inputs as string parameters, then runs either a named stored procedure or SQL text built in the
 * shared strSQL builder. Table names carry the PELRORIO_DBN.Instance().CommonDBName prefix, so the
 * text reaches the common database even when the accessor is opened on the DCD database. Several
 * methods pair up: the confirm update with its check, the assignee update with the assigned
 * queries, and the launch update with its check. Most failures are rethrown wrapped in
 * PelroRioServiceException, but the lock call returns false and the buy/sell lookup returns null.
 */
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Text;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    partial class DB_MultiBlotterHedgeEntry
    {
        /// <summary>
        /// Fetches the aggregated order table for one note master by running the
        /// Get_Aggregated_Orders stored procedure with five string inputs passed through unchanged.
        /// The rows and their shape come entirely from that procedure, and any error from binding
        /// or execution reaches the caller as PelroRioServiceException.
        /// </summary>
        public DataTable DB_Get_Aggregated_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID)
        {
            // The accessor is kept in the shared ObjCon field, so it is assigned here and set back
            // to null in finally, leaving no accessor attached to the instance once the call
            // returns or throws.
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[5];
            DataTable ODataTable1 = new DataTable();
            try
            {
                ODataParam[0] = ObjCon.GetINParameter("@NoteMasterID", noteMasterID, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@BSDirection", BuySellDirection, DbType.String);
                ODataParam[2] = ObjCon.GetINParameter("@EntityID", EntityID, DbType.String);
                ODataParam[3] = ObjCon.GetINParameter("@LoginID", LoginID, DbType.String);
                ODataParam[4] = ObjCon.GetINParameter("@ROID", RO_ID, DbType.String);
                // The parameters are passed to the procedure by name (@NoteMasterID, @BSDirection,
                // @EntityID, @LoginID, @ROID), all typed as strings regardless of what the
                // procedure does with them.
                return ObjCon.GetDataTableFromStProc("Get_Aggregated_Orders", ODataParam);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                // strSQL is cleared here even though this method builds no SQL text, matching the
                // cleanup of the text-building methods in this class.
                strSQL = null;
            }
        }

        /// <summary>
        /// Same inputs, binding and error handling as DB_Get_Aggregated_Orders; only the procedure
        /// name differs, here Get_Aggregated_Counter_Orders.
        /// </summary>
        public DataTable DB_Get_Aggregated_Counter_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[5];
            DataTable ODataTable1 = new DataTable();
            try
            {
                ODataParam[0] = ObjCon.GetINParameter("@NoteMasterID", noteMasterID, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@BSDirection", BuySellDirection, DbType.String);
                ODataParam[2] = ObjCon.GetINParameter("@EntityID", EntityID, DbType.String);
                ODataParam[3] = ObjCon.GetINParameter("@LoginID", LoginID, DbType.String);
                ODataParam[4] = ObjCon.GetINParameter("@ROID", RO_ID, DbType.String);
                return ObjCon.GetDataTableFromStProc("Get_Aggregated_Counter_Orders", ODataParam);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same binding again, but the procedure invoked is Get_Aggregated_Mapped_Other_Orders,
        /// whose name differs from this method's name.
        /// </summary>
        public DataTable DB_Get_Aggregated_Other_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[5];
            DataTable ODataTable1 = new DataTable();
            try
            {
                ODataParam[0] = ObjCon.GetINParameter("@NoteMasterID", noteMasterID, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@BSDirection", BuySellDirection, DbType.String);
                ODataParam[2] = ObjCon.GetINParameter("@EntityID", EntityID, DbType.String);
                ODataParam[3] = ObjCon.GetINParameter("@LoginID", LoginID, DbType.String);
                ODataParam[4] = ObjCon.GetINParameter("@ROID", RO_ID, DbType.String);
                return ObjCon.GetDataTableFromStProc("Get_Aggregated_Mapped_Other_Orders", ODataParam);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Runs usp_TokenMovement_And_Locking_Of_Orders_TSOX for one login and deal number and
        /// returns the success flag that ExecuteStoredProc reports, so a false result covers both
        /// an unsuccessful execution and any exception.
        /// </summary>
        public bool DB_Assign_And_Lock_Orders(string loginID,string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[2];
            try
            {

                ODataParam[0] = ObjCon.GetINParameter("@LoginID", loginID, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);

                return ObjCon.ExecuteStoredProc("usp_TokenMovement_And_Locking_Of_Orders_TSOX", ODataParam);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is reported as false instead of being
                // rethrown as PelroRioServiceException.
                return false;
            }
            finally
            {
                // Only ObjCon is reset because this method builds no SQL text.
                ObjCon = null;
            }
        }

        /// <summary>
        /// Looks up BS_Direction for one order id in NOTE_ORDER_RM and returns it as text. If no
        /// row matches, Rows[0] throws and the catch turns that into null, as it does for any other
        /// failure, so null means either not found or not read.
        /// </summary>
        public string DB_Get_BSDirection(string OrderNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT BS_Direction ");
                strSQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM  WITH (NOLOCK) ");
                strSQL.AppendLine("WHERE  RM.RO_Id = @ROID");

                ODataParam[1] = ObjCon.GetINParameter("@ROID", OrderNo, DbType.String);
                // Only the first row is read; if RO_Id matched several rows the rest are ignored.
                // A NULL BS_Direction comes back as an empty string through DBNull's ToString, not
                // as null.
                return ObjCon.GetDataTable(strSQL.ToString(), ODataParam).Rows[0]["BS_Direction"].ToString();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Records assignee details on one order: in "Approve" mode it writes the user, date and
        /// investment code into Funding_Verified_By, Funding_Verified_At and Campaign_Code of the
        /// matching Note_Order_RM row. These are three of the four markers that
        /// DB_Update_OrderDetails_After_Assigned and DB_Get_POID_GrdFill_Details_Assigned test to
        /// treat an order as assigned. The Mode comparison is case-sensitive.
        /// </summary>
        public bool DB_Update_OrderDetailsByAssignee(string Mode, string Order_No, string ConfirmedDate, string UserId, string InvestmentCode)
        {
            // The accessor opens on the DCD database while the UPDATE names Note_Order_RM through
            // the common database prefix.
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[5];
            try
            {
                strSQL = new StringBuilder();

                if (Mode == "Approve")
                {
                    strSQL.Append("  UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM SET ");
                    strSQL.Append(" Funding_Verified_By=@UserId,Funding_Verified_At=@ConfirmedDate,Campaign_Code=@InvestmentCode WHERE RO_Id =@Order_No");
                }


                // ConfirmedDate is bound as a string, so any conversion to the column's type is
                // left to the database.
                ODataParam[0] = ObjCon.GetINParameter("@UserId", UserId, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@ConfirmedDate", ConfirmedDate, DbType.String);
                ODataParam[2] = ObjCon.GetINParameter("@InvestmentCode", InvestmentCode, DbType.String);
                ODataParam[3] = ObjCon.GetINParameter("@Order_No", Order_No, DbType.String);

                // The bool from ExecuteSQL is passed back as is; an exception is wrapped and
                // rethrown rather than turned into false.
                if (ObjCon.ExecuteSQL(strSQL.ToString(), ODataParam))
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }

        /// <summary>
        /// Reads, does not write: it totals Nominal_Amount per Campaign_Code for one note master
        /// over active, fully filled BUY orders that carry at least one assignment marker. Example:
        /// qualifying orders with codes A 100, A 50 and B 30 give rows (A, 150) and (B, 30); orders
        /// with a NULL Campaign_Code that qualify through another marker are summed together in one
        /// row whose code is NULL.
        /// </summary>
        public DataTable DB_Update_OrderDetails_After_Assigned(string Note_Master_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] ODataParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" SELECT RM.Campaign_Code as Sub_Investment_Code ");
                strSQL.Append(" ,sum(RM.Nominal_Amount) AS Total_Assigned_Amount ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM WITH (NOLOCK) ");
                // The LEFT OUTER JOIN keeps orders that have no deal; ND.Note_Deal_Id is then NULL
                // and only matters inside the OR group below.
                strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Deals ND with (Nolock) ON ND.Parent_RO_Id = RM.RO_Id ");
                strSQL.Append(" WHERE RM.Note_Master_Id =@Note_Master_Id");
                strSQL.Append(" AND RM.ACTIVE_YNFLAG = 'Y' ");
                // SUBSTRING(...,1,6) = 'YYYYYY' keeps rows whose first six flag characters are all
                // Y; later characters are not examined, so 'YYYYYYYNNNNNNNNN' still passes.
                strSQL.Append(" AND SUBSTRING(RM.ORDER_STATUS_FLAG, 1, 6) = 'YYYYYY' ");
                strSQL.Append(" AND RM.BS_Direction = 'BUY' ");
                strSQL.Append(" AND RM.Filled_Status = 'FULL' ");
                // The four tests are joined by OR inside the brackets, so one non-null funding or
                // campaign field, or a linked deal row, is enough for the order to count as
                // assigned.
                strSQL.Append(" AND (RM.Funding_Verified_At is not null ");
                strSQL.Append(" or RM.Funding_Verified_By is not null ");
                strSQL.Append(" or RM.Campaign_Code is not null ");
                strSQL.Append(" or ND.Note_Deal_Id is not null) ");
                strSQL.Append(" group by RM.Campaign_Code");

                ODataParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), ODataParam);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }

        /// <summary>
        ///  Method to fill grid based on the search query
        /// </summary>
        /// <param name="I_strNoteMasterID"> NoteMasterID of the orders</param>
        /// <param name="Mode"> Mode selecting filled or open orders</param>
        /// <param name="UserMode"> Role of the user</param>
        /// <returns>Data table based on the select query</returns>
        public DataTable DB_Get_POID_GrdFill_Details_Assigned(string I_strNoteMasterID, string Mode, string UserMode)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParams = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                //Query to fetch the Grid data
                strSQL.AppendLine("  SELECT RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],RM.Customer_Name AS [Customer_Name],RM.Issue_Price AS [Price],RM.Filled_Status AS [Order_Status],RM.Strike_Price_Per,RM.Created_At,ND.Note_Deal_Id AS Hedge_Ref ,left(RM.Misc15,1) as Discretionary_YN,RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ,RM.Order_Confirmed_By As [Confirmed_By], RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling");
                // Funding_Verified_At/By and Campaign_Code are renamed Assigned_At, Assigned_by
                // and Sub_Investment_Code, the same fields DB_Update_OrderDetailsByAssignee
                // writes. The fragment from DB_Com_Methods.WNLC() is inserted right after the RM
                // alias.
                strSQL.AppendLine(" ,Funding_Verified_At as Assigned_At, Funding_Verified_By as Assigned_by,Campaign_Code as Sub_Investment_Code,RM.Approved_At,RM.Approved_By ,RM.Customer_Price_NR FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NOTE_Deals ND with (NOlock)  ");
                strSQL.AppendLine(" On ND.Parent_RO_Id = RM.RO_Id  Where RM.Note_Master_Id=@I_strNoteMasterID  AND  RM.ACTIVE_YNFLAG = 'Y' AND  SUBSTRING(RM.ORDER_STATUS_FLAG,1,6) = 'YYYYYY'");
                strSQL.AppendLine(" AND RM.BS_Direction = 'BUY' ");
                strSQL.AppendLine(" and ( RM.Funding_Verified_At is Not null ");
                strSQL.AppendLine(" OR RM.Funding_Verified_By is Not null ");
                strSQL.AppendLine(" OR RM.Campaign_Code is Not null ");
                strSQL.AppendLine(" OR ND.Note_Deal_Id is not  null) ");
                // ToUpper makes this test case-insensitive; a null UserMode throws here and
                // reaches the caller as PelroRioServiceException.
                if (UserMode.ToUpper() == "OPSCHK")
                {
                    strSQL.AppendLine(" AND (RM.Order_Confirmed_At is not  null ");
                    strSQL.AppendLine(" OR RM.Order_Confirmed_By is not  null) ");
                    // Because this requires ND.Note_Deal_Id to be NULL, an OPSCHK user sees only
                    // confirmed orders that qualify through the funding or campaign fields, never
                    // through a linked deal.
                    strSQL.AppendLine(" AND ND.Note_Deal_Id is   null ");
                }
                // Mode is compared case-sensitively: "OPSRSPSI" selects fully filled orders and
                // any other value, null included, selects OPEN or PART ones.
                if (Mode == "OPSRSPSI")
                {
                    strSQL.AppendLine(" AND  RM.Filled_Status = 'FULL' ");
                }
                else
                {
                    strSQL.AppendLine(" AND  (RM.Filled_Status = 'OPEN' Or RM.Filled_Status = 'PART') ");
                }

                // RO_Id breaks ties between orders created at the same moment, giving the grid a
                // repeatable row order.
                strSQL.AppendLine(" order by RM.Created_At ASC, RM.RO_Id ASC ");

                //*** SQL Parameter ***
                ODataParams[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), ODataParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            { ObjCon = null; strSQL = null; }
        }

        /// <summary>
        /// Fills the sell-side grid with active SELL orders of one note master whose status prefix
        /// is 'YYYYYY' and that still have a pending amount, using the same Mode split between FULL
        /// and OPEN/PART as the assigned grid. It has no UserMode filter and no assignment test;
        /// each row also carries the TSOX fields and the Lockedby value from LockStatus.
        /// </summary>
        public DataTable DB_Get_POID_GrdFill_Details_SELL(string I_strNoteMasterID, string Mode)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParams = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                //Query to fetch the Grid data
                strSQL.AppendLine("  SELECT RM.TSOX_Partial_YN,RM.Currency,RM.BS_Direction,RM.TSOX_Leaves_Amount As [TSOX_Leaves_Amount], RM.TSOX_Filled_Amount As [TSOX_Filled_Amount] ,RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],RM.Customer_Name AS [Customer_Name],RM.Issue_Price AS [Price],RM.Filled_Status AS [Order_Status],RM.Strike_Price_Per,RM.Created_At,ND.Note_Deal_Id AS Hedge_Ref ,left(RM.Misc15,1) as Discretionary_YN,RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ,RM.Order_Confirmed_By As [Confirmed_By], RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling,RM.Customer_Price_NR,LS.Lockedby");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NOTE_Deals ND  ");
                // LockStatus comes from the DCD database and is joined on ObjectID = RO_Id, so an
                // order with no lock row still appears with Lockedby NULL, and one with several
                // lock rows appears once per row.
                strSQL.AppendLine(" On ND.Parent_RO_Id = RM.RO_Id  LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus LS  WITH (NOLOCK) ON RM.RO_Id = LS.ObjectID ");
                strSQL.AppendLine(" Where RM.Note_Master_Id=@I_strNoteMasterID AND  RM.ACTIVE_YNFLAG = 'Y' AND  SUBSTRING(RM.ORDER_STATUS_FLAG,1,6) = 'YYYYYY'");
                strSQL.AppendLine(" AND RM.BS_Direction = 'SELL' ");
                strSQL.AppendLine(" AND RM.NominalAmt_Pending is not null ");
                // NULL <> 0 is unknown in SQL and already drops such rows, so together these lines
                // leave out any order whose NominalAmt_Pending is NULL or 0.
                strSQL.AppendLine(" AND RM.NominalAmt_Pending <> 0 ");
                if (Mode == "OPSRSPSI")
                {
                    strSQL.AppendLine(" AND  RM.Filled_Status = 'FULL' ");
                }
                else
                {
                    strSQL.AppendLine(" AND  (RM.Filled_Status = 'OPEN' Or RM.Filled_Status = 'PART') ");
                }

                strSQL.AppendLine(" order by RM.Created_At ASC, RM.RO_Id ASC ");

                //*** SQL Parameter ***
                ODataParams[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), ODataParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            { ObjCon = null; strSQL = null; }
        }

        /// <summary>
        /// Returns Series_No as Investment_Code from note_master rows where either Series_No or
        /// Reference_Number equals the given code, so the input may be either kind of number.
        /// "order by 1" sorts on the first selected column, and a code matching several rows yields
        /// several entries.
        /// </summary>
        public DataTable DB_Get_ddlSubInvestmentCodeDetails(string NH_Investment_Code)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] ODataParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append("  select Series_No as Investment_Code ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master " + DB_Com_Methods.WNLC() + " where (Series_No =@NH_Investment_Code or Reference_Number = @NH_Investment_Code)  order by 1 asc ");

                ODataParam[0] = ObjCon.GetINParameter("@NH_Investment_Code", NH_Investment_Code, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), ODataParam);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }

        }

        /// <summary>
        /// Sets or clears the confirmation stamp of one order: "Approve" writes the given date and
        /// user into Order_Confirmed_At and Order_Confirmed_By, and "Reject" sets both to NULL. The
        /// Mode comparison is case-sensitive.
        /// </summary>
        public bool DB_Update_OrderDetails(string Mode, string Order_No, string ConfirmedDate, string UserId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();

                if (Mode == "Approve")
                {
                    strSQL.Append("  UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM SET Order_Confirmed_At =@ConfirmedDate ");
                    strSQL.Append(" ,Order_Confirmed_By =@UserId WHERE RO_Id =@Order_No");
                }
                else if (Mode == "Reject")
                {
                    strSQL.Append("  UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM SET Order_Confirmed_At =NULL ");
                    strSQL.Append(" ,Order_Confirmed_By =NULL WHERE RO_Id =@Order_No");
                }

                // All three parameters are bound in either mode; in "Reject" the statement refers
                // only to @Order_No, so the user and date values go unused.
                ODataParam[0] = ObjCon.GetINParameter("@UserId", UserId, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@Order_No", Order_No, DbType.String);
                ODataParam[2] = ObjCon.GetINParameter("@ConfirmedDate", ConfirmedDate, DbType.String);
                if (ObjCon.ExecuteSQL(strSQL.ToString(), ODataParam))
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }

        /// <summary>
        /// Reports whether an order is confirmed: true only when a row exists for the order number
        /// and both Order_Confirmed_At and Order_Confirmed_By are non-empty, the pair that
        /// DB_Update_OrderDetails sets on "Approve" and clears on "Reject".
        /// </summary>
        public bool DB_Check_ConfirmAt_By(string Order_No, string ServerDateTime, string UserId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[1];
            DataTable tbl = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select Order_Confirmed_At, Order_Confirmed_By ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM " + DB_Com_Methods.WNLC() + " where  RO_Id =@Order_No");
                ODataParam[0] = ObjCon.GetINParameter("@Order_No", Order_No, DbType.String);
                tbl = ObjCon.GetDataTable(strSQL.ToString(), ODataParam);
                if (tbl.Rows.Count > 0)
                {
                    // DBNull.ToString() yields an empty string, so a NULL column counts as empty,
                    // and the non-short-circuit | evaluates both tests. Example: a set
                    // Order_Confirmed_At with a NULL Order_Confirmed_By makes the second test
                    // true, so the method returns false; after "Reject" both are NULL and the
                    // result is also false.
                    if (string.IsNullOrEmpty(tbl.Rows[0]["Order_Confirmed_At"].ToString()) | string.IsNullOrEmpty(tbl.Rows[0]["Order_Confirmed_By"].ToString()))
                        return false;
                    else
                        return true;
                }
                else
                {
                    // An order number with no row is reported the same as an unconfirmed order.
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }


        /// <summary>
        /// Lapses every order and order product of one note master. Note_Order_RM rows get
        /// Order_Status_Flag 'YYYYYYYNNNNNNNNN' and Filled_Status 'LAPSED', and Note_Order_Product
        /// rows get Filled_Status 'LAPSED'. The new flag still starts with six Y characters, so
        /// these rows pass the 'YYYYYY' prefix test of the grid queries, but 'LAPSED' matches
        /// neither FULL nor OPEN/PART, so the filled-status filters leave them out.
        /// </summary>
        public bool DB_Update_NoteOrderRMData(string Note_Master_Id, string UserId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                StringBuilder strSQL1 = new StringBuilder();

                strSQL.Append(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM " + DB_Com_Methods.WRLC());
                strSQL.Append(" set Order_Status_Flag ='YYYYYYYNNNNNNNNN', Filled_Status = 'LAPSED' where  Note_Master_ID =@Note_Master_Id");

                strSQL1.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Product  ");
                strSQL1.Append(DB_Com_Methods.WRLC() + " SET  Filled_Status ='LAPSED' ");
                strSQL1.AppendLine("where  Note_Master_ID =@Note_Master_Id");



                // A single parameter array is built and handed to both statements, which both
                // refer to @Note_Master_Id.
                ODataParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                if (ObjCon.ExecuteSQL(strSQL.ToString(), ODataParam))
                {
                    // The product update runs only after the order update reports success, and
                    // true is returned whatever this second call reports, so the result reflects
                    // the first statement alone.
                    ObjCon.ExecuteSQL(strSQL1.ToString(), ODataParam);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }

        /// <summary>
        /// Tells whether a note master has been launched: true only when its Note_Master row exists
        /// and both Launched_By and Launch_Date are non-empty, the pair written by
        /// DB_Update_LaunchedByAt. A missing row, or either value NULL (which DBNull turns into an
        /// empty string), gives false.
        /// </summary>
        public bool Chk_DB_LaunchedByAt(string Note_Master_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[1];
            DataTable tbl = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select Launched_By,Launch_Date ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC() + " where  Note_Master_Id =@Note_Master_Id");
                ODataParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                tbl = ObjCon.GetDataTable(strSQL.ToString(), ODataParam);
                if (tbl.Rows.Count > 0)
                {
                    if (string.IsNullOrEmpty(tbl.Rows[0]["Launched_By"].ToString()) | string.IsNullOrEmpty(tbl.Rows[0]["Launch_Date"].ToString()))
                        return false;
                    else
                        return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }

        /// <summary>
        /// Stamps the launching user and time on one Note_Master row and returns ExecuteSQL's flag.
        /// The statement overwrites any existing stamp without checking it, so Chk_DB_LaunchedByAt
        /// is the way to see whether one is already set. ServerDateTime is bound as a string,
        /// leaving its conversion to the database.
        /// </summary>
        public bool DB_Update_LaunchedByAt(string Note_Master_Id, string ServerDateTime, string UserId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] ODataParam = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();

                strSQL.AppendLine(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WRLC() + " set  Launched_By=@UserId  ,Launch_Date=@ServerDateTime Where Note_Master_Id=@Note_Master_Id ");
                ODataParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                ODataParam[1] = ObjCon.GetINParameter("@UserId", UserId, DbType.String);
                ODataParam[2] = ObjCon.GetINParameter("@ServerDateTime", ServerDateTime, DbType.String);

                if (ObjCon.ExecuteSQL(strSQL.ToString(), ODataParam))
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null; strSQL = null;
            }
        }

    }
}

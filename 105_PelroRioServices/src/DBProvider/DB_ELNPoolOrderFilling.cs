/*
 * Reads and writes order-pool data in the common database and sends HTML notification mails when a
 * pool is created, updated or opened. Read methods pass filters to stored procedures, or run
 * inline parameterized SQL, and return a DataTable or fill ref arguments. Write methods begin a
 * transaction on the shared accessor, run one stored procedure or UPDATE, then commit or roll back
 * depending on the Boolean result. Several writes then hand a one-row DataTable to
 * EmailForOrderPool, which builds the mail body and, for a created pool, also queues an "about to
 * expire" notice. Each public method creates the accessor if the field is null and clears it in
 * its finally block, so each call starts with a new accessor.
 */
namespace PelroRio.Services.DBProvider
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.Text;

    using PelroRio.SVCLib.Core.DB;
    using PelroRio.Services.ELNRFQ.DB_Provider;
    using PelroRio.Services.ELNRFQ;
    /// <summary>
    /// Stateful helper whose two fields are shared across calls, so one instance should not run two
    /// methods at the same time.
    /// </summary>
    public class DB_ELNPoolOrderFilling
    {
        /// <summary>
        /// Database accessor shared by the methods. Each method creates it on demand from the DB
        /// factory for the common database and sets it back to null in its finally block.
        /// EmailForOrderPool, called from inside another method's try block, reuses the caller's
        /// accessor because the field is not cleared until that caller's finally runs.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Builder for the inline SQL text. Each query method replaces it with a new builder before
        /// appending, so no earlier query text carries over.
        /// </summary>
        StringBuilder strSQL;

        // Remarks: To support record lock maintenance
        public void DB_SetLockMaintenance(string sObjectType, string sObjectCode, string sObjectID, string sLockedBy,
            string sLockedIP, string sLockOperation, ref string sLockStatus, ref string sCurrentLockBy)
        {
            try
            {
                // Lazy creation: the field is null at the start of every normal call because each
                // method's finally block resets it.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Six inputs followed by two outputs. The stored procedure fills the output slots
                // with the lock result and the current lock holder.
                IDbDataParameter[] param = new IDbDataParameter[8];

                param[0] = oConn.GetINParameter("@ObjectType", sObjectType, DbType.String);
                param[1] = oConn.GetINParameter("@ObjectCode", sObjectCode, DbType.String);
                param[2] = oConn.GetINParameter("@ObjectID", sObjectID, DbType.String);
                param[3] = oConn.GetINParameter("@User", sLockedBy, DbType.String);
                param[4] = oConn.GetINParameter("@LockedIP", sLockedIP, DbType.String);
                param[5] = oConn.GetINParameter("@LockOperation", sLockOperation, DbType.String);
                // Output parameters are sized at 500 characters, so a longer value from the
                // procedure would not fit in the buffer.
                param[6] = oConn.GetOUTParameter("@LockStatus", 500, DbType.String);
                param[7] = oConn.GetOUTParameter("@CurrentLockBy", 500, DbType.String);

                // The lock procedure runs in its own transaction, so a lock change is committed or
                // rolled back as one unit.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // A ".." prefix names the procedure by its default schema in the accessor's
                // current database. The insert and update methods further down prefix the common
                // database name explicitly instead.
                if (oConn.ExecuteStoredProc("..usp_Lock_Maintenance", param))
                {
                    // Outputs are read before the commit. ToString on the parameter Value turns a
                    // database null into an empty string, so the caller gets empty text rather
                    // than null.
                    sLockStatus = param[6].Value.ToString();
                    sCurrentLockBy = param[7].Value.ToString();
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    // If the procedure reports failure, the ref outputs keep the values the caller
                    // passed in.
                    oConn.RollBackTransaction(true);
                }
            }
            catch (Exception)
            {
                // Unlike most methods here, the original exception is rethrown unchanged rather
                // than wrapped in a FaultException, so callers see the underlying exception type.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                // Dropping the accessor here forces the next call on this instance to request a
                // new one from the factory.
                oConn = null;
            }
        }

        // Remarks: To support ViewELNPool
        public DataTable DB_Get_All_Pool(string strEopType, string strCreatedBy,
            string strFilterMode, string strFromDate, string strToDate, string strDateMode)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Five text filters plus a date mode, all passed as strings. The procedure
                // interprets the dates and modes, so callers must use whatever formats it expects.
                IDbDataParameter[] param = new IDbDataParameter[6];

                param[0] = oConn.GetINParameter("@EOP_Description", strEopType, DbType.String);
                param[1] = oConn.GetINParameter("@CreatedBy", strCreatedBy, DbType.String);
                param[2] = oConn.GetINParameter("@FilterMode", strFilterMode, DbType.String);
                param[3] = oConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                param[4] = oConn.GetINParameter("@TODate", strToDate, DbType.String);
                param[5] = oConn.GetINParameter("@DateMode", strDateMode, DbType.String);

                // Returns the procedure's result set as is, with no filtering or shaping in this
                // layer.
                return oConn.GetDataTableFromStProc("..usp_Get_AllPrd_Order_Pool_Details", param);
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is sent to the client as a
                // FaultException, and the original stack trace and type are not carried over.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        // Remarks: To support ViewOrderPoolOrderDetails
        public void DB_Check_OrderPool_Status(string orderPoolID, ref string poolStatus, 
            ref string manualHedgeStatus, ref string hedgeStatus, ref string PoolExpiryDateTime)
        {
            try
            {
                // This empty table is replaced by the query result below, so the instance created
                // here is never read.
                DataTable dtPoolDetails = new DataTable();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Inline query that reads only the pool-level flags and end date for one pool id.
                // The id goes in as a parameter and is not concatenated into the SQL.
                strSQL = new StringBuilder("");
                strSQL.Append(" SELECT EOP_PoolOpenClose_YN AS EOP_PoolOpen_YN ,EOP_ManualHedgeYN,EOP_HedgeYN");
                strSQL.Append(",EOP_Pool_EndDate");
                // The database name comes from the configuration instance and is joined into the
                // text. NOLOCK lets the read see uncommitted changes made by other transactions.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Order_Pool WITH(NOLOCK)");
                strSQL.AppendLine(" WHERE EOP_OrderPoolId = @orderPoolID ");

                IDbDataParameter[] paramSelect = new IDbDataParameter[1];
                paramSelect[0] = oConn.GetINParameter("@orderPoolID", orderPoolID, DbType.String);

                // GetDataTable runs the inline SQL with the single @orderPoolID parameter.
                dtPoolDetails = oConn.GetDataTable(strSQL.ToString(), paramSelect);

                // Any row found fills all four outputs, and only the first row is used if several
                // share the id.
                if (dtPoolDetails.Rows.Count > 0)
                {
                    // Upper-casing normalizes flags, so a stored "y" comes back as "Y" and callers
                    // can compare against upper-case literals.
                    poolStatus = dtPoolDetails.Rows[0]["EOP_PoolOpen_YN"].ToString().ToUpper();
                    manualHedgeStatus = dtPoolDetails.Rows[0]["EOP_ManualHedgeYN"].ToString().ToUpper();
                    hedgeStatus = dtPoolDetails.Rows[0]["EOP_HedgeYN"].ToString().ToUpper();
                    // The end date is returned as text. Upper-casing affects only letters in its
                    // string form, such as an am/pm marker.
                    PoolExpiryDateTime = dtPoolDetails.Rows[0]["EOP_Pool_EndDate"].ToString().ToUpper();
                }
                else
                {
                    // An unknown pool id gives four empty strings, which callers can use to tell
                    // "no such pool" apart from a real flag value.
                    poolStatus = string.Empty;
                    manualHedgeStatus = string.Empty;
                    hedgeStatus = string.Empty;
                    PoolExpiryDateTime = string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        // Remarks: To support ViewOrderPoolOrderDetails
        public void DB_get_OrderPool_Limits(string orderPoolID, ref double minLength, ref double maxLength, ref double incrementAmt, 
            ref double orderPoolSize, ref int orderCount, ref double totalOrderAmount)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // First query: totals the pool-fill orders for one pool. Grouping by pool id
                // yields either one row or none.
                strSQL = new StringBuilder();
                strSQL.Append(" SELECT SUM(EOPF.EPOF_CashOrderQuantity) as TotalOrderAmount, ");
                strSQL.Append(" COUNT(EOPF.EPOF_OrderPoolId) as TotalOrderCount, ");
                // The LEFT OUTER JOIN to the pool table adds no columns to the SELECT, so the
                // totals depend only on the filling rows that match the filters.
                strSQL.Append(" EOPF.EPOF_OrderPoolId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Pool_Order_Filling EOPF WITH(NOLOCK)");
                strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Order_Pool EOP  WITH(NOLOCK)");
                strSQL.Append(" ON EOP.EOP_OrderPoolId  = EOPF.EPOF_OrderPoolId ");
                strSQL.Append(" WHERE EOPF.EPOF_OrderPoolId  = @orderPoolID  ");
                // Only pool-fill rows count. A NULL allocate-or-fill marker is treated as "P" and
                // is included, while rows marked as allocations are excluded.
                strSQL.Append(" AND Upper(Coalesce(EOPF.EPOF_AllocateOrPoolFill,'P')) = 'P' ");
                // Rows deactivated by DB_DeactivatePoolOrder (flag "N") are left out. Rows with a
                // NULL flag count as active.
                strSQL.Append(" AND Upper(COALESCE(EPOF_Active_Deal_YN,'Y' ))  = 'Y' ");
                strSQL.Append(" GROUP BY EOPF.EPOF_OrderPoolId ");

                DataTable dtPoolOrders = new DataTable();
                IDbDataParameter[] paramSelect = new IDbDataParameter[1];
                paramSelect[0] = oConn.GetINParameter("@orderPoolID", orderPoolID, DbType.String);

                // The same parameter array is reused for the second query further down.
                dtPoolOrders = oConn.GetDataTable(strSQL.ToString(), paramSelect);
                                
                // With no qualifying orders the query returns no rows, so orderCount and
                // totalOrderAmount keep whatever values the caller passed in.
                if (dtPoolOrders.Rows.Count > 0)
                {
                    // Example: two active pool-fill orders of 100000 and 50000 give orderCount 2
                    // and totalOrderAmount 150000.
                    orderCount = Convert.ToInt32(dtPoolOrders.Rows[0]["TotalOrderCount"].ToString());
                    totalOrderAmount = Convert.ToDouble(dtPoolOrders.Rows[0]["TotalOrderAmount"].ToString());
                }

                // Second query: reads the pool's size limits. This does not depend on the first
                // query finding any orders.
                strSQL = new StringBuilder("");
                strSQL.Append(" SELECT EOP_Min_Increment_Size,EOP_Max_Pool_Size,EOP_Min_Order_Size ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Order_Pool WITH(NOLOCK)");
                strSQL.Append(" WHERE EOP_OrderPoolId = @orderPoolID ");

                DataTable dtOrderPoolDetails = new DataTable();
                // Rebuilds the parameter in the reused array slot before running the second query.
                paramSelect[0] = oConn.GetINParameter("@orderPoolID", orderPoolID, DbType.String);
                dtOrderPoolDetails = oConn.GetDataTable(strSQL.ToString(), paramSelect);

                if (dtOrderPoolDetails.Rows.Count > 0)
                {
                    // Size columns are mapped to the outputs: min order size goes to minLength,
                    // max pool size to maxLength, and min increment to incrementAmt.
                    minLength = Convert.ToDouble(dtOrderPoolDetails.Rows[0]["EOP_Min_Order_Size"].ToString());
                    maxLength = Convert.ToDouble(dtOrderPoolDetails.Rows[0]["EOP_Max_Pool_Size"].ToString());
                    incrementAmt = Convert.ToDouble(dtOrderPoolDetails.Rows[0]["EOP_Min_Increment_Size"].ToString());                    
                }
                else
                {
                    // A missing pool resets all three limits to zero. This differs from the order
                    // totals above, which are left untouched when nothing is found.
                    minLength = 0;
                    maxLength = 0;
                    incrementAmt = 0;                    
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a conversion error on a NULL size column, reaches the
                // caller as a FaultException carrying the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        // Remarks: To support ACC/DEC(Get RFQ details)
        public DataTable DB_Get_ACCDCC_Pool_RFQ_Details(string RFQ_ID)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@RFQ_ID", RFQ_ID, DbType.String);


                // Returns the RFQ details the procedure holds for the given RFQ id, used when
                // building an ACC/DEC pool.
                return oConn.GetDataTableFromStProc("..USP_Get_ACCDCC_Pool_RFQ_Details", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        // Remarks: To support ViewManualHedge
        public bool DB_ManualHedge_ELN_Order_Pool(string strShare1ExecPrc, string strShare2ExecPrc, string strShare3ExecPrc,
            string PoolID, string sHedgeBy)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The parameter array order does not follow the method's argument order. The
                // stored procedure binds by parameter name, so only the names must match.
                IDbDataParameter[] param = new IDbDataParameter[5];
                param[0] = oConn.GetINParameter("@Share1ExecPrice", strShare1ExecPrc, DbType.String);
                param[1] = oConn.GetINParameter("@PoolID", PoolID, DbType.String);
                param[2] = oConn.GetINParameter("@HedgeBy", sHedgeBy, DbType.String);

                param[3] = oConn.GetINParameter("@Share2ExecPrice", strShare2ExecPrc, DbType.String);
                param[4] = oConn.GetINParameter("@Share3ExecPrice", strShare3ExecPrc, DbType.String);

                // The hedge update runs in a transaction, so all three execution prices and the
                // hedge marker are saved together or not at all.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // True means the procedure ran and the transaction was committed, and false means
                // it was rolled back.
                if (oConn.ExecuteStoredProc("..usp_PoolManualHedging", param))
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
            catch (Exception)
            {
                // Exceptions are swallowed here: the caller only gets false and cannot tell a
                // database error apart from a procedure that reported failure.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
            }
        }

        // Remarks: To support Get Pool Order Filling Details
        public DataTable DB_Get_Pool_OrderFilledDetails(string PoolId)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@Pool_Id", PoolId, DbType.String);


                // Returns the filled orders stored for one pool, as produced by the procedure.
                return oConn.GetDataTableFromStProc("..USP_Get_ELN_Order_Pool_Filling_From_Pool_ID", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support Insert ELN ACC/DEC Pool
        public void DB_Insert_ACCDEC_Order_Pool(string strXMLNote_RFQ, ref string PoolID, DataTable CollectDataAtble)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // One input holding the pool definition as XML and one output that receives the
                // new pool id.
                IDbDataParameter[] param = new IDbDataParameter[2];

                // ToString on a string returns the same text, and a null XML argument makes this
                // line throw, which ends in the catch below.
                param[0] = oConn.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                param[1] = oConn.GetOUTParameter("@PoolID", 500, DbType.String);

                // The insert runs in a transaction, and the mail is sent only after the commit.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_ACCDEC_Pool_Details", param))
                {

                    // The commit comes before the id is read and the mail is sent, so the new pool
                    // stays saved even if the mail step later fails.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    // The new pool id produced by the procedure is returned to the caller through
                    // the ref argument.
                    PoolID = param[1].Value.ToString();
                    // The id is written into the first row of the caller's table because
                    // EmailForOrderPool reads "poolID" from that row when it queues the expiry
                    // notice.
                    CollectDataAtble.Rows[0]["poolID"] = PoolID;
                    // Sends the "Pool Created" mail in ACC/DEC layout. An exception from the mail
                    // step lands in the catch below and reaches the caller as a FaultException
                    // even though the insert is already committed.
                    this.EmailForOrderPool(CollectDataAtble, "ACCDECPOOL","Created");
                }
                else
                {
                    // On a reported failure PoolID is left unchanged and no mail is sent.
                    oConn.RollBackTransaction(true);
                }

            }
            catch(Exception ex)
            {
                // The rollback is attempted on every exception, including one raised after the
                // commit by the mail step.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support ViewELNpool
        public bool EmailForOrderPool(DataTable CollectDataAtble, string strHide, String opration)
        {
            // Stays false unless a mail is sent and, for a created pool, the expiry notice is
            // stored.
            bool bEmailStatus = false;
            StringBuilder MessageTable = new StringBuilder();

            try
            {
                // Only the first row of the table is used. It must contain every column read below
                // for the chosen layout, or the indexer throws and the call ends in a
                // FaultException.
                DataRow dtEmailNotify = CollectDataAtble.Rows[0];
                // Inline style strings are used because the body goes out as an HTML mail. Label
                // cells, value cells and right-aligned value cells each get their own style.
                String Width_PropertyName = "padding:2px;background-color:#dbe5f1;width:150!important;padding-left:5px!important";
                String Width_PropertyValue = "padding:2px;width:100px;border:solid 1px #F7F7F7;padding:2px;";
                String Widt_WithAlignment = "padding:2px;width:100px;border:solid 1px #F7F7F7;padding:2px; text-align: right;";

                String Width_Seperate = "width:20px !important";
                String headerStyle = "background-color:#5D7B9D; padding:5px;color:white";

                // The body is a two-pair-per-row table: label and value, a spacer cell, then a
                // second label and value.
                MessageTable.Append("<html><body>");

                MessageTable.Append("<DIV style='border:solid 1px #ccc; padding:4px;width:600px'>");

                MessageTable.Append("<table style='width:600px'>");

                // The header reads "Pool " followed by the operation text. The expiry notice
                // further down relies on this exact text, for example "Pool Created".
                MessageTable.Append("<tr><td style ='" + headerStyle + "' colspan='5'>Pool " + opration + "</td></tr>");
                // Every database value is HTML-encoded before it is inserted, so characters such
                // as < or & in pool data show as text and do not change the markup.
                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Pool Name</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["PoolName"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                MessageTable.Append("<td></td><td></td></tr>");
                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Issuer </td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Issure"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                MessageTable.Append("<td style ='" + Width_PropertyName + "'>Underlying</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Underlying"].ToString())).Append("</td></tr>");
                // strHide picks the layout. ACC/DEC pools leave the IB Price cell empty, and every
                // other layout shows it.
                if (strHide == "ACCDECPOOL")
                {
                    MessageTable.Append("<tr><td></td><td></td><td style ='" + Width_Seperate + "'></td>");
                }
                else { MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>IB Price(%)</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["IBPrice"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>"); }

                // Note Ccy appears on the same row as IB Price and follows the same rule, so
                // ACC/DEC pools show two blank cells there.
                if (strHide != "ACCDECPOOL")
                { MessageTable.Append("<td style ='" + Width_PropertyName + "'> Note Ccy </td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["NoteCcy"].ToString())).Append("</td></tr>"); }
                else { MessageTable.Append("<td></td><td></td></tr>"); }

                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Strike(%)</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Strike"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                MessageTable.Append("<td style ='" + Width_PropertyName + "'>Tenor</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Tenor"].ToString())).Append("</td></tr>");
                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>KO Level(%)</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["KOLevel"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                // Both ELN and ACC/DEC pools leave the KI Level cell blank, so only the DRA/FCN
                // layout shows it.
                if (strHide == "ELNPOOL" | strHide == "ACCDECPOOL") { MessageTable.Append("<td></td><td></td></tr>"); }
                else { MessageTable.Append("<td style ='" + Width_PropertyName + "'>KI Level(%)</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["KILevel"].ToString())).Append("</td></tr>"); }

                // KO Type and KI Type form an extra row that appears only for DRA/FCN pools.
                if (strHide == "DRAFCNPOOL")
                {
                    MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>KO Type</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["KOType"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                    MessageTable.Append("<td style ='" + Width_PropertyName + "'>KI Type</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["KIType"].ToString())).Append("</td></tr>");
                }

                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Upfront(%)</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Upfront"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                // The second cell on the Upfront row depends on the layout: ELN shows Client
                // Yield, DRA/FCN shows Coupon, and ACC/DEC shows nothing.
                if (strHide == "ELNPOOL") { MessageTable.Append("<td style ='" + Width_PropertyName + "'>Client Yield(%)p.a</td><td style='" + Widt_WithAlignment +
                        "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["ClientYield"].ToString())).Append("</td></tr>"); }
                else if (strHide == "DRAFCNPOOL") { MessageTable.Append("<td style ='" + Width_PropertyName + "'>Coupon (%)p.a</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Coupon"].ToString())).Append("</td></tr>"); }
                else { MessageTable.Append("<td></td><td></td></tr>"); }

                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Product </td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["OrderType"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                // In the DRA/FCN layout, Guarantee is shown unless OrderType is exactly "FCN". For
                // example, a "DRA" order shows it and an "FCN" order gets blank cells. ACC/DEC
                // always shows Guarantee, and ELN never does.
                if (strHide == "DRAFCNPOOL") { if (dtEmailNotify["OrderType"].ToString() != "FCN") { MessageTable.Append("<td style ='" + Width_PropertyName + "'>Guarantee </td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Guarantee"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td></tr>"); } else { MessageTable.Append("<td></td><td></td></tr>"); } }
                else if (strHide == "ACCDECPOOL") { MessageTable.Append("<td style ='" + Width_PropertyName + "'>Guarantee </td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["Guarantee"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td></tr>"); }
                else { MessageTable.Append("<td></td><td></td></tr>"); }

                // Leverage and frequency form a row that appears only for ACC/DEC pools, read from
                // the lower-case "leverage" and "frequency" columns.
                if (strHide == "ACCDECPOOL")
                {
                    MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>leverage</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["leverage"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                    MessageTable.Append("<td style ='" + Width_PropertyName + "'>Frequency</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["frequency"].ToString())).Append("</td></tr>");
                }

                // Pool size limits, order sizes and the activation and expiry dates appear in
                // every layout, so these columns must always be present.
                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Pool Minimum</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["PoolMin"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                MessageTable.Append("<td style ='" + Width_PropertyName + "'>Pool Maximum</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["PoolMax"].ToString())).Append("</td></tr>");
                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Min. Order Size</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["OrderSize"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                MessageTable.Append("<td style ='" + Width_PropertyName + "'>Min. Increment Size</td><td style='" + Widt_WithAlignment + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["IncrementSize"].ToString())).Append("</td></tr>");
                MessageTable.Append("<tr><td style ='" + Width_PropertyName + "'>Pool Activation Date</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["PoolActivationDate"].ToString())).Append("</td><td style ='" + Width_Seperate + "'></td>");
                MessageTable.Append("<td style ='" + Width_PropertyName + "'>Pool Expiry At</td><td style='" + Width_PropertyValue + "'>").Append(WebUtility.HtmlEncode(dtEmailNotify["PoolExpairyDate"].ToString())).Append("</td></tr>");

                // The markup is closed and the body is done. The subject and recipients come from
                // columns in the same row.
                MessageTable.Append("</DIV>");
                MessageTable.Append("</body></html>");

                // Subject text is taken from the row as is, with no encoding, because it is not
                // HTML.
                string strMessageSubject = dtEmailNotify["StrNotifySubject"].ToString();
                string strMessageBody = "";
                strMessageBody = MessageTable.ToString();
                string to_ids = "";

                // Recipients come from the group mail column. An empty value skips sending
                // altogether and leaves the result false.
                to_ids = dtEmailNotify["TO_GroupMailID"].ToString();

                // New, empty error details object passed to the mail service.
                ErrorDetailsDC error_data_information = new ErrorDetailsDC();

                //General Email
                if (!string.IsNullOrEmpty(dtEmailNotify["TO_GroupMailID"].ToString()))
                {
                    // Sends the HTML mail to the group address with the CC list from the row,
                    // using the row's entity id. Its Boolean result decides whether the rest runs.
                    if (new PelroRio_eMail_Service().SendeMail(error_data_information,
                        dtEmailNotify["EOP_Entity_ID"].ToString(), to_ids, strMessageSubject, strMessageBody,
                        true, "", dtEmailNotify["CC_MailID"].ToString(), "", false, ""))
                    {                        
                        // The operation text is compared without regard to case. Only a created
                        // pool queues the later "about to expire" notice, while opened and updated
                        // pools stop after the first mail.
                        if (opration.ToUpper() == "CREATED")
                        {
                            // Reuses the created-pool body and only swaps the header text. This
                            // works because callers pass "Created" with that exact casing, so the
                            // header reads "Pool Created".
                            string strAboutToExpireEmailBody = strMessageBody.Replace("Pool Created", "Pool about to expire");
                            IDbDataParameter[] param = new IDbDataParameter[7];
                            // When called from an insert method, the field still holds that
                            // method's accessor, since its finally has not run yet, so the same
                            // accessor is reused.
                            if (oConn == null)
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            strSQL = new StringBuilder();
                            param[0] = oConn.GetINParameter("@EN_Email_Receivers", to_ids, DbType.String);
                            param[1] = oConn.GetINParameter("@EN_Subject", dtEmailNotify["aboutToExpireSubject"].ToString(), DbType.String);
                            // Single quotes in the stored body are doubled before the value is
                            // bound to the parameter.
                            param[2] = oConn.GetINParameter("@EN_Email_Body", strAboutToExpireEmailBody.Replace("'", "''"), DbType.String);
                            // The time the notice should fire comes as text from the row's
                            // "aboutToExpireTime" column, and the record id is the pool id filled
                            // in by the caller.
                            param[3] = oConn.GetINParameter("@EN_Email_Trigered_At", dtEmailNotify["aboutToExpireTime"].ToString(), DbType.String);
                            param[4] = oConn.GetINParameter("@EN_Record_Id", dtEmailNotify["poolID"].ToString(), DbType.String);
                            param[5] = oConn.GetINParameter("@EN_Copy_EmailReceivers", dtEmailNotify["CC_MailID"].ToString(), DbType.String);

                            oConn.BeginTransaction(OnErrorAction.RollBack);

                            // Stores the delayed notice in its own transaction. With no database
                            // prefix, the procedure is resolved in the accessor's current
                            // database.
                            if (oConn.ExecuteStoredProc("usp_insertEmail_NotificationsDetails", param))
                            {
                                bEmailStatus = true;
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                bEmailStatus = false;
                                oConn.RollBackTransaction(true);
                            }
                        }
                        else
                        {
                            // For opened or updated pools, a sent mail alone counts as success.
                            bEmailStatus= true;
                        }
                    }
                    else
                    {
                        // The mail service reported failure, so nothing is queued.
                        bEmailStatus = false;
                    }
                }
                
            }
            catch(Exception ex)
            {
                // Any failure, such as a missing column in the row or a database error, comes back
                // as a FaultException with the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only the local builder is cleared. The oConn field is left as it is, so the
                // calling method's finally block still resets it.
                MessageTable = null;
            }
            // Reached only when no exception occurred. An empty recipient column returns false
            // here.
            return bEmailStatus;
        }


        

        // Remarks: To support ViewELNpool
        public DataTable DB_Get_OrderPoolData_ACCDEC(string strEOPType, string strCreatedBy, string strFromDate, string strToDate)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[5];

                param[0] = oConn.GetINParameter("@EOP_Description", strEOPType, DbType.String);
                param[1] = oConn.GetINParameter("@CreatedBy", strCreatedBy, DbType.String);
                // The pool type filter is always sent as an empty string. The method has no
                // argument for it.
                param[2] = oConn.GetINParameter("@PoolType", "", DbType.String);
                param[3] = oConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                param[4] = oConn.GetINParameter("@TODate", strToDate, DbType.String);

                // Returns the ACC/DEC pool list filtered by description, creator and date range.
                return oConn.GetDataTableFromStProc("..usp_Get_ACCDEC_Order_Pool_Details", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support ViewOpenCloseOrderPool
        public bool DB_Update_Order_Pool_OpenClose(string strPoolAction, string strPoolID, string sLoginId, DataTable CollectDataAtble)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[3];

                // The flag is passed as given. The open-mail step below runs only when it is "Y"
                // in any case.
                param[0] = oConn.GetINParameter("@Flag_YN", strPoolAction, DbType.String);
                param[1] = oConn.GetINParameter("@Pool_ID", strPoolID, DbType.String);
                param[2] = oConn.GetINParameter("@User", sLoginId, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Updates the pool's open/close flag and user in one transaction.
                if (oConn.ExecuteStoredProc("..USP_Update_Order_Pool_OpenClose_Flag", param))
                {

                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // Example: "y" or "Y" commits and then sends an "opened" mail, while "N"
                    // commits and sends nothing.
                    if (strPoolAction.ToUpper()=="Y")
                    {
                        // The caller's table is read only when opening, so a closing call may pass
                        // a table with no rows.
                        DataRow dtEmailNotify = CollectDataAtble.Rows[0];

                        // Matching is case-sensitive and runs in order. "ELN" is tested first,
                        // then "DRA" or "FCN", then "Acc" or "Dec", and an order type that matches
                        // none sends no mail.
                        if (dtEmailNotify["OrderType"].ToString().Contains("ELN"))
                        {
                            EmailForOrderPool(CollectDataAtble, "ELNPOOL","opened");
                        }
                        else if (dtEmailNotify["OrderType"].ToString().Contains("DRA") | dtEmailNotify["OrderType"].ToString().Contains("FCN"))
                        {
                            // DRA and FCN share the DRA/FCN layout. The Guarantee cell is hidden
                            // for an order type of exactly "FCN".
                            EmailForOrderPool(CollectDataAtble, "DRAFCNPOOL", "opened");
                        }
                        else if (dtEmailNotify["OrderType"].ToString().Contains("Acc") | dtEmailNotify["OrderType"].ToString().Contains("Dec"))
                        {
                            // The ACC/DEC layout is used for order types containing the mixed-case
                            // "Acc" or "Dec".
                            EmailForOrderPool(CollectDataAtble, "ACCDECPOOL", "opened");
                        }
                    }
                    // True reflects only the committed flag update, and a false result from the
                    // mail step does not change it.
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        
        // Remarks: To support ViewOrderPoolOrderDetails
        public int DB_get_OrderCount(string orderPoolID)
        {
            // Default result when no qualifying orders exist.
            int orderCount = 0;

            try
            {               
                DataTable dtPoolOrders = new DataTable();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Same totals query as DB_get_OrderPool_Limits but without the active-deal filter,
                // so deactivated orders are still counted here.
                strSQL = new StringBuilder("");
                strSQL.Append(" SELECT SUM(EOPF.EPOF_CashOrderQuantity) as TotalOrderAmount, ");
                strSQL.AppendLine(" COUNT(EOPF.EPOF_OrderPoolId) as TotalOrderCount, ");
                strSQL.AppendLine(" EOPF.EPOF_OrderPoolId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Pool_Order_Filling EOPF WITH(NOLOCK)");
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Order_Pool EOP  WITH(NOLOCK)");
                strSQL.AppendLine(" ON EOP.EOP_OrderPoolId  = EOPF.EPOF_OrderPoolId ");
                strSQL.AppendLine(" WHERE EOPF.EPOF_OrderPoolId  = @orderPoolID  ");
                // A NULL marker is treated as a pool fill. Orders marked as allocations are not
                // counted.
                strSQL.AppendLine(" AND Upper(Coalesce(EOPF.EPOF_AllocateOrPoolFill,'P')) = 'P' ");
                strSQL.AppendLine(" GROUP BY EOPF.EPOF_OrderPoolId ");

                IDbDataParameter[] paramSelect = new IDbDataParameter[1];
                paramSelect[0] = oConn.GetINParameter("@orderPoolID", orderPoolID, DbType.String);

                dtPoolOrders = oConn.GetDataTable(strSQL.ToString(), paramSelect);
                               

                // Grouping by pool id gives either one row or none.
                if (dtPoolOrders.Rows.Count > 0)
                {
                    // Example: one active and one deactivated pool-fill order give 2 here, while
                    // DB_get_OrderTotal sums only the active one.
                    orderCount = Convert.ToInt32(dtPoolOrders.Rows[0]["TotalOrderCount"]);
                    
                }
                else
                {
                    // Pools with no pool-fill orders return 0.
                    orderCount = 0;                   
                }

                return orderCount;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support Edit ACC/DEC Pool
        public bool DB_Update_ACCDEC_Pool(string strXMLNote_RFQ, string PoolID, DataTable CollectDataAtble)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                // Unlike the insert, the pool id is an input that tells the procedure which pool
                // to update.
                param[0] = oConn.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@PoolID", PoolID, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // The update procedure is addressed with the common database name as its prefix.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_ACCDEC_Pool_Details", param))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // The "Pool Updated" mail is sent after the commit, so a mail failure raises a
                    // FaultException even though the update is saved.
                    EmailForOrderPool(CollectDataAtble, "ACCDECPOOL","Updated");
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support RFQ redirect from Routeing
        public DataTable DB_Fill_ELNORDER_LOG_Redirected(string scheme_name, string From_TradeDate, string To_TradeDate,
            string username, string RMName, string strMode)
        {
            try
            {

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[6];
                // Six filters are passed by name. The creator goes to @CreatedBy and the filter
                // mode to @FilterMode.
                param[0] = oConn.GetINParameter("@Scheme_Name", scheme_name, DbType.String);
                param[1] = oConn.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                param[2] = oConn.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                param[3] = oConn.GetINParameter("@RMName", RMName, DbType.String);
                param[4] = oConn.GetINParameter("@CreatedBy", username, DbType.String);
                param[5] = oConn.GetINParameter("@FilterMode", strMode, DbType.String);

                // Returns redirected equity order rows for the given scheme, trade-date range, RM
                // and mode.
                return oConn.GetDataTableFromStProc("..usp_Get_EQ_order_Details_Redirected", param);
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
            }
        }


        // Remarks: To Deactivate Pool Order
        public bool DB_DeactivatePoolOrder(int  iPoolOrderId, string sUserId)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder("");
                IDbDataParameter[] param = new IDbDataParameter[2];
                // The integer id is sent as text, and the database converts it when comparing with
                // EPOF_OrderId.
                param[0] = oConn.GetINParameter("@PoolOrderId", iPoolOrderId.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@UserId", sUserId, DbType.String);

                // The transaction starts before the SQL text is built. Building the text does not
                // touch the database.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Soft delete: the row is kept and its active flag is set to "N". The sum queries
                // in this class then leave it out of the totals.
                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Pool_Order_Filling WITH(ROWLOCK) ");
                strSQL.AppendLine("SET EPOF_Active_Deal_YN = 'N' ");
                strSQL.AppendLine(", EPOF_Updated_At = GETDATE() ");
                strSQL.AppendLine(", EPOF_Updated_By = @UserId ");
                // All filling rows with this order id are updated. The updated-at time comes from
                // the database clock.
                strSQL.AppendLine("WHERE EPOF_OrderId =  @PoolOrderId");

                // The commit or rollback depends on ExecuteSQL's Boolean result.
                if (oConn.ExecuteSQL(strSQL.ToString(), param))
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
            catch (Exception)
            {                
                // Exceptions are swallowed and reported only as false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support ViewOrderPoolOrderDetails
        public double DB_get_OrderTotal(string orderPoolID)
        {
            // Stays 0 when the pool has no active pool-fill orders.
            double totalOrderAmount = 0;

            try
            {
                DataTable dtPoolOrders = new DataTable();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                // The parameter is built before the SQL text. The order does not matter because
                // binding is by name.
                IDbDataParameter[] paramSelect = new IDbDataParameter[1];
                paramSelect[0] = oConn.GetINParameter("@orderPoolID", orderPoolID, DbType.String);

                strSQL = new StringBuilder("");
                strSQL.AppendLine(" SELECT SUM(EOPF.EPOF_CashOrderQuantity) as TotalOrderAmount, ");
                strSQL.AppendLine(" EOPF.EPOF_OrderPoolId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Pool_Order_Filling EOPF WITH(NOLOCK)");
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Order_Pool EOP  WITH(NOLOCK)");
                strSQL.AppendLine(" ON EOP.EOP_OrderPoolId  = EOPF.EPOF_OrderPoolId ");
                strSQL.AppendLine(" WHERE EOPF.EPOF_OrderPoolId  = @orderPoolID  ");
                // Only pool fills count, and a NULL marker counts as one.
                strSQL.AppendLine(" AND Upper(Coalesce(EOPF.EPOF_AllocateOrPoolFill,'P')) = 'P'  ");                
                // Deactivated orders are excluded. Example: active orders of 100000 and 25000 plus
                // a deactivated 50000 give a total of 125000.
                strSQL.AppendLine("   AND Upper(Coalesce(EOPF.EPOF_Active_Deal_YN,'Y')) = 'Y'  ");
                strSQL.AppendLine(" GROUP BY EOPF.EPOF_OrderPoolId ");
                dtPoolOrders = oConn.GetDataTable(strSQL.ToString(), paramSelect);


                // With no active rows the query returns no rows and the method returns 0.
                if (dtPoolOrders.Rows.Count > 0)
                {
                    // The sum is converted directly from the cell value, without going through a
                    // string.
                    totalOrderAmount = Convert.ToDouble(dtPoolOrders.Rows[0]["TotalOrderAmount"]);

                }

                return totalOrderAmount;
            }
            catch (Exception ex)
            {
                // This method opens no transaction, but the catch still calls the rollback before
                // wrapping the error.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }




        // Remarks: To support PPL & Structured Notes 
        public DataTable DB_Get_ELN_Pool_RFQ_Details(string RFQ_ID)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@RFQ_ID", RFQ_ID, DbType.String);


                // Returns the RFQ details used to build an ELN pool.
                return oConn.GetDataTableFromStProc("..USP_Get_ELN_Pool_RFQ_Details", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support the pool creation for DRA/FCN
        public DataTable DB_Get_DRAFCN_Pool_RFQ_Details(string RFQ_ID)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@RFQ_ID", RFQ_ID, DbType.String);


                // Returns the RFQ details used to build a DRA/FCN pool.
                return oConn.GetDataTableFromStProc("..USP_Get_DRAFCN_Pool_RFQ_Details", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support ViewELNpool
        public DataTable DB_Get_ELN_Pool(string strEopType, string strCreatedBy,
            string strFilterMode, string strFromDate, string strToDate)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[5];

                // Five filters, unlike DB_Get_All_Pool, which also takes a date mode.
                param[0] = oConn.GetINParameter("@EOP_Description", strEopType, DbType.String);
                param[1] = oConn.GetINParameter("@CreatedBy", strCreatedBy, DbType.String);
                param[2] = oConn.GetINParameter("@FilterMode", strFilterMode, DbType.String);
                param[3] = oConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                param[4] = oConn.GetINParameter("@TODate", strToDate, DbType.String);

                // Returns the ELN pool list from the procedure.
                return oConn.GetDataTableFromStProc("..usp_Get_ELN_Order_Pool_Details", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support PPL & Structured Notes 
        public void DB_Insert_ELN_Order_Pool(string strXMLNote_RFQ, ref string PoolID, DataTable CollectDataAtble)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                // Same shape as the ACC/DEC insert: pool XML in, new pool id out.
                param[0] = oConn.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                param[1] = oConn.GetOUTParameter("@PoolID", 500, DbType.String);

                // The insert transaction is committed before the id is read and the mail is sent.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // The insert procedure is addressed with the common database prefix.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_Pool_Details", param))
                {

                    // After this commit the pool exists, whatever happens in the mail step.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // The new id is returned to the caller and also written into the mail row for
                    // the expiry notice.
                    PoolID = param[1].Value.ToString();
                    CollectDataAtble.Rows[0]["poolID"] = PoolID;
                    // Sends the created mail in ELN layout and queues the expiry notice for the
                    // new pool id.
                    EmailForOrderPool(CollectDataAtble, "ELNPOOL", "Created");
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support PPL & Structured Notes 
        public bool DB_Update_ELN_Order_Pool(string strXMLNote_RFQ, string PoolID, DataTable CollectDataAtble)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                // Pool XML and the existing pool id, both as inputs.
                param[0] = oConn.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@PoolID", PoolID, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Runs the ELN update procedure inside the transaction opened above.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_Pool_Details", param))
                {
                    // Here the mail is sent before the commit, while the update transaction is
                    // still open on the same accessor that EmailForOrderPool reuses.
                    EmailForOrderPool(CollectDataAtble, "ELNPOOL","Updated");
                    // The commit runs only if the mail step did not throw. An exception from the
                    // mail goes to the catch, which rolls back.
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support pool creation for DRFCN 
        public void DB_Insert_DRAFCN_Order_Pool(string strXMLNote_RFQ, ref string PoolID, DataTable CollectDatatable)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                // Same shape as the other inserts: pool XML in, new pool id out.
                param[0] = oConn.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                param[1] = oConn.GetOUTParameter("@PoolID", 500, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // The DRA/FCN insert procedure is addressed with the common database prefix.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_DRAFCN_Pool_Details", param))
                {

                    // The commit comes before the pool id is read and the mail is sent.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    PoolID = param[1].Value.ToString();
                    CollectDatatable.Rows[0]["poolID"] = PoolID;
                    // Sends the created mail in DRA/FCN layout and queues the expiry notice using
                    // the new id from the row.
                    EmailForOrderPool(CollectDatatable, "DRAFCNPOOL", "Created");
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support DRAFCN
        public bool DB_Update_DRAFCN_Pool(string strXMLNote_RFQ, string PoolID, DataTable CollectDataAtble)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];

                // Pool XML and the id of the pool to update.
                param[0] = oConn.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@PoolID", PoolID, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Runs the DRA/FCN update procedure in the transaction opened above.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_DRFCN_Pool_Details", param))
                {
                    // Commits before mailing, as the ACC/DEC update does and unlike the ELN
                    // update.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // Sends the "Pool Updated" mail in DRA/FCN layout, and its result does not
                    // change the returned true.
                    EmailForOrderPool(CollectDataAtble, "DRAFCNPOOL", "Updated");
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }


        // Remarks: To support ViewELNpool
        public DataTable DB_Get_OrderPoolData_DRAFCN(string strEopType, string strCreatedBy, string strFromDate, string strToDate)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Parameters are filled in by name below, with the pool type always sent empty.
                IDbDataParameter[] param = new IDbDataParameter[6];

                param[0] = oConn.GetINParameter("@EOP_Description", strEopType, DbType.String);
                param[1] = oConn.GetINParameter("@CreatedBy", strCreatedBy, DbType.String);
                // No pool type argument exists, so an empty string is always sent.
                param[2] = oConn.GetINParameter("@PoolType", "", DbType.String);
                param[3] = oConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                param[4] = oConn.GetINParameter("@TODate", strToDate, DbType.String);

                // Returns the DRA/FCN pool list filtered by description, creator and date range.
                return oConn.GetDataTableFromStProc("..usp_Get_DRAFCN_Order_Pool_Details", param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }
    }
}

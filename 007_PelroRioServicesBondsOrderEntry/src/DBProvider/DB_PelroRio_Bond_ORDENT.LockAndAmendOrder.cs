/*
 * Handles database access for bond order entry: checking and releasing record locks, resolving a
 * customer's portfolios, settlement accounts and currencies, reading order figures and spreads,
 * and running the amend stored procedures. Each method gets an accessor from PELRORIO_DB_FACTORY
 * and then either builds inline SQL with database-qualified table names or fills a
 * stored-procedure parameter array. Any exception is turned into a FaultException that carries
 * only the innermost error message. Methods that use the class-level SQL and oConn fields set them
 * on entry and null them in their finally block, so those fields hold nothing between calls. The
 * amend methods run their procedures inside a transaction and treat a non-empty @O_errOut output
 * as failure, rolling back before reporting it.
 */
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    partial class DB_PelroRio_Bond_ORDENT
    {
        #region Bonds_OrderEntry

        /// <summary>
        /// Check Whether Lock or Not
        /// </summary>
        /// <param name="RO_Id"></param>
        /// <param name="ObjCode"></param>
        /// <param name="I_strIP"></param>
        /// <returns></returns>
        public bool Chk_DB_LockProduct(string RO_Id, string ObjCode, string I_strIP)
        {
            // Resets the class-level SQL builder for this call; the finally block nulls it again,
            // so no query text carries over from one method to the next.
            SQL = new StringBuilder();
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            string strLogin = string.Empty;
            DataTable oDT = new DataTable("DUMMY");
            try
            {
                // Initialize the variables..
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Looks up lock rows in the LockStatus table of the common database for one
                // object, identified by both its object code and its ID (here the order's RO_Id).
                SQL.AppendLine(" select LockedBy ,ObjectType, ObjectCode, ObjectID, LockedAt, LockedBy, LockedIP, LockType, Misc1, Misc2, Misc3 FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..LockStatus " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ObjectCode=@ObjectCode  And ObjectID=@ObjectID ");
                oPara[0] = oConn.GetINParameter("@ObjectCode", ObjCode, DbType.String);
                oPara[1] = oConn.GetINParameter("@ObjectID", RO_Id, DbType.String);
                oDT = oConn.GetDataTable(SQL.ToString(), oPara);

                // Any matching row means the object is locked, whoever holds the lock: a row left
                // by another user for the same ObjectCode and RO_Id gives true, and no row gives
                // false.
                if (oDT.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception oExp)
            {
                // GetBaseException unwraps to the innermost exception, so the fault message is the
                // underlying error text without any outer wrapper messages.
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                // Runs on both return paths and after the fault is thrown, so the shared
                // connection and builder fields never keep a reference past this call.
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }

        /// <summary>
        /// Display Alert in Json
        /// </summary>
        /// <returns></returns>
        public string DB_Order_Alert_JSON()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT RO_Id  from ");
                // The order number is read as a single string value through the scalar call, so
                // the caller gets one RO_Id rather than a table.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Get_top_orderNumber_For_Bonds " + DB_Com_Methods.WNLC());

                return oConn.ExecuteStringScalar(SQL.ToString(), "").ToString();
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Cust_Portfolio
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="SICurrency"></param>
        /// <returns></returns>
        public DataTable DB_Cust_Portfolio(string customerId, string SICurrency = null)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            IDbDataParameter[] oPara1 = new IDbDataParameter[2];
            string Port_Based = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Reads the customer's portfolio-mapping flag. ISNULL turns a NULL column into
                // 'N', so a customer whose flag is unset follows the ssidefinition branch below.
                SQL.AppendLine("select  Isnull(CDM_PortFolioAccMap,'N') from " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails_misc " + DB_Com_Methods.WNLC() + " where cdm_customer_id = @CustomerId ");
                oPara[0] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                Port_Based = oConn.ExecuteStringScalar(SQL.ToString(), oPara, "");
                SQL.Clear();

                // The comparison is exact and case-sensitive. Only the string "N" selects the join
                // over ssidefinition; any other returned value, such as "Y" or a lower-case "n",
                // falls through to the limit_deals-only branch.
                if (Port_Based == "N")
                {
                    // DISTINCT applies to the whole selected row, so the result has one row per
                    // pair of portfolio name and facility description, not one per portfolio name.
                    SQL.AppendLine(" select  distinct(LD.PortfolioName) as portfolio ,SSD.Facility_Description  from ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals LD " + DB_Com_Methods.WNLC() + "  inner join  ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition SSD  " + DB_Com_Methods.WNLC());
                    // The join matches the facility description case-insensitively by applying the
                    // SQL_Latin1_General_CP1_CI_AS collation to the ssidefinition side, and keeps
                    // only active limit deals (active_YN_flag 'Y').
                    SQL.AppendLine(" on ssd.Facility_Description collate SQL_Latin1_General_CP1_CI_AS = LD.FacDesc and LD.active_YN_flag='Y'  ");
                    // The flag query used oPara, while this query fills its own oPara1, so the two
                    // parameter sets stay separate even though both carry @CustomerId in slot 0.
                    oPara1[0] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                    // With a currency, only settlement definitions in that currency are joined:
                    // SICurrency "USD" limits the list to portfolios with a USD ssidefinition row,
                    // while null lists portfolios in every currency. Blank facility descriptions
                    // and portfolio names are excluded in both cases.
                    if (SICurrency != null)
                    {
                        SQL.AppendLine(" WHERE  ssd.CustomerId=@CustomerId and ssd.SICurrency=@SICurrency  and ssd.Facility_Description <> '' and LD.PortfolioName <> '' order by LD.PortfolioName asc ");
                        oPara1[1] = oConn.GetINParameter("@SICurrency", SICurrency, DbType.String);
                    }
                    else
                    {
                        SQL.AppendLine(" WHERE  ssd.CustomerId=@CustomerId and ssd.Facility_Description <> '' and LD.PortfolioName <> '' order by LD.PortfolioName asc ");
                    }
                }
                else
                {
                    // In this branch the portfolios come straight from the customer's active limit
                    // deals and the SICurrency argument plays no part. The columns come back in
                    // the order Facility_Description, portfolio, the reverse of the other branch,
                    // so callers should read them by name.
                    SQL.AppendLine(" select FacDesc as Facility_Description,PortfolioName as portfolio  from ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals LD " + DB_Com_Methods.WNLC() + "  where customer_id = @CustomerId  and LD.active_YN_flag='Y'  order by LD.PortfolioName asc ");
                    oPara1[0] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                }

                return oConn.GetDataTable(SQL.ToString(), oPara1);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
                oPara1 = null;
            }
        }

        /// <summary>
        /// Cust_Portfolio_AccountNumbers
        /// </summary>
        /// <param name="Portfolio"></param>
        /// <param name="customerId"></param>
        /// <param name="SICurrency"></param>
        /// <returns></returns>
        public DataTable DB_Cust_Portfolio_AccountNumbers(string Portfolio, string customerId, string SICurrency)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[4];
            IDbDataParameter[] oPara1 = new IDbDataParameter[4];
            string Port_Based = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Same portfolio-mapping flag lookup as in DB_Cust_Portfolio; a NULL flag reads as
                // 'N'.
                SQL.AppendLine("select  Isnull(CDM_PortFolioAccMap,'N') from " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails_misc " + DB_Com_Methods.WNLC() + " where cdm_customer_id = @CustomerId ");
                oPara[0] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                Port_Based = oConn.ExecuteStringScalar(SQL.ToString(), oPara, "");
                SQL.Clear();

                // Only exactly "N" selects ssidefinition; any other value reads from
                // portfolio_account_mapping.
                if (Port_Based == "N")
                {
                    SQL.AppendLine(" SELECT AccountNo from ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition " + DB_Com_Methods.WNLC());
                    // Here the Portfolio argument is matched against Facility_Description, and
                    // only active settlement definitions (ActivationFlag = 1) in the requested
                    // currency are returned.
                    SQL.AppendLine(" WHERE  Facility_Description=@Portfolio and customerId=@CustomerId  and ActivationFlag = 1  ");
                    SQL.AppendLine(" and SICurrency=@SICurrency  order by AccountNo asc ");

                    // Slot 0 of oPara is overwritten: it held @CustomerId for the flag query and
                    // now holds @Portfolio, with the customer moved to slot 1.
                    oPara[0] = oConn.GetINParameter("@Portfolio", Portfolio, DbType.String);
                    oPara[1] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                    oPara[2] = oConn.GetINParameter("@SICurrency", SICurrency, DbType.String);
                    oDT = oConn.GetDataTable(SQL.ToString(), oPara);
                }
                else
                {
                    SQL.AppendLine(" SELECT AccountNo from ");
                    // In the mapping branch the accounts come from portfolio_account_mapping in
                    // the common database, filtered on its portfolio, customerId and Currency
                    // columns, with no activation filter.
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..portfolio_account_mapping " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE  portfolio=@Portfolio and customerId=@CustomerId   ");
                    SQL.AppendLine(" and Currency=@SICurrency  order by AccountNo asc ");

                    oPara1[0] = oConn.GetINParameter("@Portfolio", Portfolio, DbType.String);
                    oPara1[1] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                    oPara1[2] = oConn.GetINParameter("@SICurrency", SICurrency, DbType.String);
                    oDT = oConn.GetDataTable(SQL.ToString(), oPara1);
                }

                // Both branches return a single AccountNo column sorted ascending, so callers see
                // the same shape whichever table supplied it.
                return oDT;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
                oPara1 = null;
            }
        }

        /// <summary>
        /// DB_Cust_Portfolio_DefaultAccountNumbers
        /// </summary>
        /// <param name="Portfolio"></param>
        /// <param name="customerId"></param>
        /// <param name="SICurrency"></param>
        /// <returns></returns>
        public DataTable DB_Cust_Portfolio_DefaultAccountNumbers(string Portfolio, string customerId, string SICurrency)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[4];

            try
            {
                // Unlike the two lookups above, this method requests an accessor for the DCD
                // database and does not read the portfolio-mapping flag, so the default account
                // always comes from ssidefinition.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" SELECT AccountNo from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE  Facility_Description=@Portfolio and customerId=@CustomerId  and ActivationFlag = 1  ");
                // SIDefault='Y' narrows the active accounts for the portfolio, customer and
                // currency to those flagged as default; every such row is returned, and an empty
                // table results when none is flagged.
                SQL.AppendLine(" and SICurrency=@SICurrency  and SIDefault='Y' ");

                oPara[0] = oConn.GetINParameter("@Portfolio", Portfolio, DbType.String);
                oPara[1] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                oPara[2] = oConn.GetINParameter("@SICurrency", SICurrency, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }

        /// <summary>
        /// DB_Cust_Portfolio_AccountNumber_ccy
        /// </summary>
        /// <param name="Portfolio"></param>
        /// <param name="customerId"></param>
        /// <param name="AccountNo"></param>
        /// <returns></returns>
        public DataTable DB_Cust_Portfolio_AccountNumber_ccy(string Portfolio, string customerId, string AccountNo)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[4];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT SICurrency from ");
                // Reads currencies from Get_Customers_SSI_By_Portfolio, where the Portfolio
                // argument is compared with Facility_link_No rather than a facility description;
                // each matching row carries only SICurrency.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Customers_SSI_By_Portfolio " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE  Facility_link_No=@Portfolio and customerId=@CustomerId ");
                SQL.AppendLine(" and AccountNo=@AccountNo  ");

                oPara[0] = oConn.GetINParameter("@Portfolio", Portfolio, DbType.String);
                oPara[1] = oConn.GetINParameter("@CustomerId", customerId, DbType.String);
                oPara[2] = oConn.GetINParameter("@AccountNo", AccountNo, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }

        /// <summary>
        /// Submit order
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="sMode"></param>
        /// <param name="strIP"></param>
        /// <param name="strTemplateID"></param>
        /// <param name="strTemplate_SR_No"></param>
        /// <param name="Order_Entered_By"></param>
        /// <param name="strOrderNo"></param>
        /// <returns></returns>
        public bool DB_Submit_To_Ammend_Order(PelroRio_Bonds_Save_Order strXML, string sMode, string strIP, string strTemplateID, string strTemplate_SR_No, string Order_Entered_By, string strOrderNo, string buttonId)
        {
            IDbDataParameter[] oPara = new IDbDataParameter[12];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string xmlNOTE_REMARKS = string.Empty;

                // The order object is serialized by Get_Order_Save_XML whatever its order type,
                // while DB_Submit_To_Ammend_Cancel_Order_Direct switches to the IPO serializer for
                // primary orders.
                xmlNOTE_REMARKS = Get_Order_Save_XML(strXML);

                oPara[0] = oConn.GetINParameter("@OrderCreationMode", sMode, DbType.String);
                oPara[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNOTE_REMARKS, DbType.String);
                // The procedure receives the common, DCD and rates database names as parameters,
                // so the names it addresses come from the same PELRORIO_DBN settings as the inline
                // queries.
                oPara[2] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                oPara[3] = oConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                oPara[4] = oConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                oPara[5] = oConn.GetINParameter("@IP", strIP, DbType.String);
                oPara[6] = oConn.GetINParameter("@Template_ID", strTemplateID, DbType.String);
                oPara[7] = oConn.GetINParameter("@Template_SR_No", strTemplate_SR_No, DbType.String);
                oPara[8] = oConn.GetINParameter("@Order_Entry_By", Order_Entered_By, DbType.String);
                // The order number here and the button id below are trimmed. A null value for
                // either throws before the transaction starts and reaches the caller as a
                // FaultException.
                oPara[9] = oConn.GetINParameter("@RO_ID", strOrderNo.Trim(), DbType.String);
                // @O_errOut is an output of up to 500 characters. The procedure reports a business
                // error by filling it, and the code below treats that as failure even when the
                // call itself returns true.
                oPara[10] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                oPara[11] = oConn.GetINParameter("@ButtonId", buttonId.Trim(), DbType.String);


                // The transaction opens only after serialization and all parameters are ready, so
                // an exception in that setup leaves nothing to roll back.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteStoredProc("USP_OrderSubmitToAmend", oPara))
                {
                    // Non-empty error text E triggers a rollback and a throw. The catch turns it
                    // into a FaultException with the message " Error in USP_OrderSubmitToAmend "
                    // followed by E, because a plain Exception with no inner exception is its own
                    // base exception.
                    if (oPara[10].Value.ToString() != "")
                    {
                        oConn.RollBackTransaction(true);
                        throw new Exception(" Error in USP_OrderSubmitToAmend " + oPara[10].Value.ToString());
                    }

                    // The commit is reached only when the call returned true and the error output
                    // came back empty.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // A false result from the accessor is rolled back and reported as false rather
                    // than as a fault.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                oPara = null;
            }

        }

        /// <summary>
        /// /Amend Order
        /// </summary>
        /// <param name="strCreationMode"></param>
        /// <param name="strXML"></param>
        /// <param name="Login_ID"></param>
        /// <param name="Ro_ID"></param>
        /// <param name="Reference_Note"></param>
        /// <param name="HoldFundExpiryDate"></param>
        /// <param name="Verify_At"></param>
        /// <param name="buttonId"></param>
        /// <returns></returns>
        public bool DB_Ammend_Order(string strCreationMode, PelroRio_Bonds_Save_Order strXML, string Login_ID, string Ro_ID,
            string Reference_Note, string HoldFundExpiryDate, string Verify_At, string buttonId)
        {
            IDbDataParameter[] oPara = new IDbDataParameter[8];
            try
            {
                string xmlNOTE_REMARKS = string.Empty;

                // Here the XML is built before the accessor is requested, so a serialization error
                // fails the call before any connection work.
                xmlNOTE_REMARKS = Get_Order_Save_XML(strXML);

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPara[0] = oConn.GetINParameter("@OrderCreationMode", strCreationMode, DbType.String);
                oPara[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNOTE_REMARKS, DbType.String);
                oPara[2] = oConn.GetINParameter("@Order_Entry_By", Login_ID, DbType.String);
                // Only the order number is trimmed in this method; buttonId is passed as given.
                oPara[3] = oConn.GetINParameter("@RO_ID", Ro_ID.Trim(), DbType.String);
                oPara[4] = oConn.GetINParameter("@Reference_Note", Reference_Note, DbType.String);
                oPara[5] = oConn.GetINParameter("@HoldFundExpiryDate", HoldFundExpiryDate, DbType.String);
                // The error output sits in slot 6 of this eight-slot array, which is why the check
                // below reads oPara[6].
                oPara[6] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                oPara[7] = oConn.GetINParameter("@ButtonId", buttonId, DbType.String);


                // USP_OrderAmendAccept runs inside its own transaction, committed only when the
                // procedure returns true and leaves @O_errOut empty.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteStoredProc("USP_OrderAmendAccept", oPara))
                {
                    if (oPara[6].Value.ToString() != "")
                    {
                        oConn.RollBackTransaction(true);
                        throw new Exception(" Error in USP_OrderAmendAccept " + oPara[6].Value.ToString());
                    }
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception oExp)
            {
                // Every exception from the try block reaches this rollback, including the one
                // thrown after the error-output check, and is then rethrown as a FaultException
                // with the innermost message.
                oConn.RollBackTransaction(true);
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                oPara = null;
            }

        }

        /// <summary>
        /// Push Token
        /// </summary>
        /// <param name="strButtonId"></param>
        /// <param name="strTokenId"></param>
        /// <param name="sQueuePushSPName"></param>
        /// <param name="intNoteMasterID"></param>
        /// <param name="UserID"></param>
        /// <param name="strRemark"></param>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public bool pushToken(string strButtonId, string strTokenId, string sQueuePushSPName, string intNoteMasterID, string UserID, string strRemark, string strMessage)
        {
            IDbDataParameter[] oPara = new IDbDataParameter[5];
            try
            {

                // A null or empty procedure name falls back to USP_PUSH_NEXT, so callers can pass
                // nothing to use the default push procedure.
                sQueuePushSPName = string.IsNullOrEmpty(sQueuePushSPName) ? "USP_PUSH_NEXT" : sQueuePushSPName;

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oPara[0] = oConn.GetINParameter("@tokenid", strTokenId, DbType.String);
                oPara[1] = oConn.GetINParameter("@button_id", strButtonId, DbType.String);
                oPara[2] = oConn.GetINParameter("@Remark", strRemark, DbType.String);
                oPara[3] = oConn.GetINParameter("@login_ID", UserID, DbType.String);
                // The procedure returns a queue name through this output of up to 100 characters,
                // and the message text below quotes it.
                oPara[4] = oConn.GetOUTParameter("@return_queue_name", 100, DbType.String);

                // No transaction is opened here; the boolean from the push procedure is returned
                // as the result.
                if (oConn.ExecuteStoredProc(sQueuePushSPName, oPara))
                {
                    strMessage = "Request sent to - " + oPara[4].Value.ToString() + ".";
                    return true;
                }
                else
                {
                    strMessage = "Request failed for order " + oPara[4].Value.ToString() + ".";
                    return false;
                }
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                oPara = null;
            }

        }

        /// <summary>
        /// Get request orderDetails
        /// </summary>
        /// <param name="OrderNO"></param>
        /// <returns></returns>
        public DataTable DB_Get_Request_Order_Details(string OrderNO)
        {
            // Uses local variables instead of the shared oConn field, so this method neither reads
            // nor clears the class-level connection.
            IFINIQDBAccess _oConn;
            IDbDataParameter[] _oPara;

            try
            {
                _oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _oPara = new IDbDataParameter[1];
                _oPara[0] = _oConn.GetINParameter("@OrderNO", OrderNO, DbType.String);

                // Passes only the order number and returns the procedure's result table unchanged,
                // so its columns are whatever usp_Get_Request_Order_Details selects.
                return _oConn.GetDataTableFromStProc("usp_Get_Request_Order_Details", _oPara);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                _oConn = null;
                _oPara = null;
            }
        }

        /// <summary>
        /// Submit For to Cancel Directly
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="sMode"></param>
        /// <param name="strIP"></param>
        /// <param name="strTemplateID"></param>
        /// <param name="strTemplate_SR_No"></param>
        /// <param name="Order_Entered_By"></param>
        /// <param name="strOrderNo"></param>
        /// <param name="Reference_Note"></param>
        /// <param name="HoldFundExpiryDate"></param>
        /// <param name="Verify_At"></param>
        /// <param name="sModeDirect"></param>
        /// <param name="strButtonId"></param>
        /// <param name="strTokenId"></param>
        /// <param name="sQueuePushSPName"></param>
        /// <param name="intNoteMasterID"></param>
        /// <param name="strRemark"></param>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public bool DB_Submit_To_Ammend_Cancel_Order_Direct(PelroRio_Bonds_Save_Order strXML, string sMode, string strIP, string strTemplateID, string strTemplate_SR_No, string Order_Entered_By, string strOrderNo, string Reference_Note,
            string HoldFundExpiryDate, string Verify_At, string sModeDirect, string strButtonId, string strTokenId, string sQueuePushSPName, string intNoteMasterID, string strRemark, string strMessage)
        {

            IDbDataParameter[] oPara = new IDbDataParameter[12];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string xmlNOTE_REMARKS = string.Empty;
                // Primary orders use the IPO serializer. The type is trimmed and upper-cased
                // first, so " primary " also matches, and every other type uses the standard
                // serializer. A null Order_Type throws here and surfaces as a FaultException.
                if (strXML.Order_Type.Trim().ToUpper() == "PRIMARY")
                {
                    xmlNOTE_REMARKS = Get_Order_Save_XML_IPO(strXML);
                }
                else
                {
                    xmlNOTE_REMARKS = Get_Order_Save_XML(strXML);
                }

                // For slots 0 to 10 this parameter set matches the one in
                // DB_Submit_To_Ammend_Order, and no @ButtonId is supplied to
                // USP_OrderSubmitToAmend in this method.
                oPara[0] = oConn.GetINParameter("@OrderCreationMode", sMode, DbType.String);
                oPara[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNOTE_REMARKS, DbType.String);
                oPara[2] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                oPara[3] = oConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                oPara[4] = oConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                oPara[5] = oConn.GetINParameter("@IP", strIP, DbType.String);
                oPara[6] = oConn.GetINParameter("@Template_ID", strTemplateID, DbType.String);
                oPara[7] = oConn.GetINParameter("@Template_SR_No", strTemplate_SR_No, DbType.String);
                oPara[8] = oConn.GetINParameter("@Order_Entry_By", Order_Entered_By, DbType.String);
                oPara[9] = oConn.GetINParameter("@RO_ID", strOrderNo.Trim(), DbType.String);
                oPara[10] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);

                // Both procedure calls below run on this one transaction, and the commit happens
                // only after both have succeeded.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteStoredProc("USP_OrderSubmitToAmend", oPara))
                {
                    if (oPara[10].Value.ToString() != "")
                    {
                        oConn.RollBackTransaction(true);
                        throw new Exception(" Error in USP_OrderSubmitToAmend " + oPara[10].Value.ToString());
                    }

                    // The array is rebuilt for the second procedure on the same connection and
                    // transaction. The XML and order number are reused, and the creation mode
                    // switches from sMode to sModeDirect.
                    oPara = null;
                    oPara = new IDbDataParameter[9];
                    oPara[0] = oConn.GetINParameter("@OrderCreationMode", sModeDirect, DbType.String);
                    oPara[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNOTE_REMARKS, DbType.String);
                    oPara[2] = oConn.GetINParameter("@Order_Entry_By", Order_Entered_By, DbType.String);
                    oPara[3] = oConn.GetINParameter("@RO_ID", strOrderNo.Trim(), DbType.String);
                    oPara[4] = oConn.GetINParameter("@Reference_Note", Reference_Note, DbType.String);
                    oPara[5] = oConn.GetINParameter("@HoldFundExpiryDate", HoldFundExpiryDate, DbType.String);
                    // In this array the error output is slot 6, matching the check below, whereas
                    // the first call's error output was slot 10.
                    oPara[6] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                    oPara[7] = oConn.GetINParameter("@ButtonId", strButtonId.Trim(), DbType.String);

                    if (oConn.ExecuteStoredProc("USP_OrderAmendAccept", oPara))
                    {
                        if (oPara[6].Value.ToString() != "")
                        {
                            oConn.RollBackTransaction(true);
                            throw new Exception(" Error in USP_OrderAmendAccept " + oPara[6].Value.ToString());
                        }
                        // Reached only when both procedures returned true and both error outputs
                        // were empty, so the submit and accept steps commit together.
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
                    return false;
                }
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                oPara = null;
            }

        }

        /// <summary>
        /// DB_Get_Min_MaxSpread
        /// </summary>
        /// <param name="strLoginID"></param>
        /// <returns></returns>
        public DataTable DB_Get_Min_MaxSpread(string strLoginID)
        {
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[1];

            try
            {
                // Initialize the variables..
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Passes the login as @LoginName to usp_GetTierBasedSpread and returns the
                // procedure's result table unchanged.
                oPara[0] = oConn.GetINParameter("@LoginName", strLoginID, DbType.String);

                return oConn.GetDataTableFromStProc("usp_GetTierBasedSpread", oPara);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }

        /// <summary>
        /// Getting FilledAmt_LeavesQty from DB
        /// </summary>
        /// <param name="Ro_Id"></param>
        /// <returns></returns>
        public DataTable DB_Get_FilledAmt_LeavesQty(string Ro_Id)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {
                // Initialize the variables..
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Reads the filled and leaves amounts together with exotic type, expiry date and
                // limit price from note_order_rm; every row matching the order number is returned.
                SQL.AppendLine(" select TSOX_Filled_Amount,Exotic_Type,TSOX_Expiry_date,NORM_Limit_price,TSOX_Leaves_Amount from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm " + DB_Com_Methods.WNLC() + " Where RO_id=@Ro_Id ");

                oPara[0] = oConn.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }

        /// <summary>
        /// //Check the Order is in Lock status..
        /// </summary>
        /// <param name="Ro_Id"></param>
        /// <param name="ObjCode"></param>
        /// <param name="strLogin"></param>
        /// <returns></returns>
        public string DB_Unlock_Orders(string Ro_Id, string ObjCode, string strLogin)
        {
            SQL = new StringBuilder();
            string strPass = "";
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];
            try
            {
                // Initialize the variables..
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Reads the whole lock row so that LockedBy and LockedAt are available for the
                // message built when another user holds the lock.
                SQL.AppendLine(" Select * from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..LockStatus " + DB_Com_Methods.WNLC() + " Where ObjectCode= @ObjCode ");
                SQL.AppendLine(" AND ObjectID = @Ro_Id ");

                oPara[0] = oConn.GetINParameter("@ObjCode", ObjCode, DbType.String);
                oPara[1] = oConn.GetINParameter("@Ro_Id", Ro_Id, DbType.String);
                oDT = oConn.GetDataTable(SQL.ToString(), oPara);

                // With no lock row nothing below runs, and the method returns strPass unchanged as
                // an empty string.
                if (oDT.Rows.Count > 0 && oDT.Rows[0]["LockedBy"].ToString() != null)
                {
                    // Only the lock holder may release the lock. Both sides are upper-cased, so a
                    // lock held by "usr1" is released for login "USR1". A null strLogin throws
                    // here and becomes a FaultException.
                    if (oDT.Rows[0]["LockedBy"].ToString().ToUpper() == strLogin.ToUpper())
                    {
                        SQL.Clear();
                        oPara = null;
                        oPara = new IDbDataParameter[2];

                        // The delete removes every lock row for this object code and order, not
                        // just the first row that was checked.
                        SQL.AppendLine("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..LockStatus ");
                        SQL.AppendLine("Where ObjectCode = @ObjCode And ObjectID = @Ro_Id ");

                        oPara[0] = oConn.GetINParameter("@ObjCode", ObjCode, DbType.String);
                        oPara[1] = oConn.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                        // strPass reports the delete outcome as the text "True" or "False", so
                        // callers compare strings rather than receive a bool.
                        if (oConn.ExecuteSQL(SQL.ToString(), oPara))
                        {
                            strPass = "True";
                        }
                        else
                        {
                            strPass = "False";
                        }
                    }
                    else
                    {
                        // When another user holds the lock nothing is deleted. The returned text
                        // names that user and the LockedAt value of the first lock row, for
                        // example "Order is Locked for different operation by user USR2 At "
                        // followed by that value.
                        strPass = "Order is Locked for different operation by user " + oDT.Rows[0]["LockedBy"].ToString() + " At " + oDT.Rows[0]["LockedAt"].ToString();
                    }
                }
                return strPass;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }

        /// <summary>
        /// To Get ObjectCode and ObjectID for Lock
        /// </summary>
        /// <param name="Ro_Id"></param>
        /// <param name="ObjCode"></param>
        /// <returns></returns>
        public DataTable DB_Get_LockProduct_Details(string Ro_Id, string ObjCode)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] oPara = new IDbDataParameter[2];

            try
            {
                // Initialize the variables..
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" select * from ");
                // Reads LockStatus under the DCD database name with an accessor for that database,
                // whereas Chk_DB_LockProduct and DB_Unlock_Orders read LockStatus under the common
                // database name.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus  " + DB_Com_Methods.WNLC() + " Where ObjectID =@Ro_Id  and ObjectCode=@ObjectCode");

                oPara[0] = oConn.GetINParameter("@Ro_Id", Ro_Id, DbType.String);
                oPara[1] = oConn.GetINParameter("@ObjectCode", ObjCode, DbType.String);
                // Returns every column of each matching lock row, or an empty table when the order
                // has no lock row.
                return oConn.GetDataTable(SQL.ToString(), oPara);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oPara = null;
            }
        }
        #endregion
    }
}

/*
 * Database access for the FX service. It reads note and deal rows, reserves sequential deal and
 * RFQ numbers, and saves deals, price logs, compliance rows and package pricer data. It also moves
 * trades through cancel, exercise, knock-out and unwind states and moves their token instances
 * between queues. Most methods take a fresh accessor from PELRORIO_DB_FACTORY, keep it and a SQL
 * builder in shared instance fields, and clear both in finally, so calls on one instance must not
 * overlap. Multi-step saves reserve a number, run a stored procedure, patch note_Master, then hand
 * their open connection to DB_InsertToken before committing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Linq;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    /// <summary>
    /// Groups the save, update and lookup calls that span the common, DCD, customer and definition
    /// databases. Each public or internal method is self-contained: it opens its own accessor, runs
    /// one or more statements and returns a plain value, a DataTable or a result object. The two
    /// fields oConn and SQL are working storage shared by all methods, not state that carries
    /// meaning between calls.
    /// </summary>
    public class PelroRio_DB_Save
    {
        /// <summary>
        /// Accessor for the method now running. It is assigned near the start of each method and
        /// set to null in most finally blocks. GetStringParms builds its parameters through
        /// whatever accessor is held here, so it must only be called after this field points at the
        /// connection that will run the statement.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Builder reused by most methods to assemble a statement. It is replaced with a new
        /// instance before each statement and nulled in finally, so no text carries over between
        /// calls.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Receives the error text written from catch blocks before the exception is rethrown.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;

        /// <summary>
        /// The logger is the only state supplied from outside. No connection is opened here; each
        /// method opens its own.
        /// </summary>
        public PelroRio_DB_Save(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Turns a flat list of alternating names and values into string input parameters on the
        /// current accessor. Pairs are read two at a time, so an odd trailing name has no value and
        /// is dropped by the integer division.
        /// </summary>
        private IDbDataParameter[] GetStringParms(params string[] NamesAndValues)
        {
            // Example: ("@A","1","@B",null) has length 4, giving 2 parameters, @A = "1" and @B =
            // "".
            IDbDataParameter[] parm = new IDbDataParameter[NamesAndValues.Length / 2];
            for (int i = 0; i < parm.Length; i++)
            {
                // A null value is sent as an empty string rather than as a database null, so a
                // query that compares against the parameter sees '' and not NULL.
                parm[i] = oConn.GetINParameter(NamesAndValues[i * 2], NamesAndValues[i * 2 + 1] ?? "", DbType.String);
            }
            return parm;
        }

        /// <summary>
        /// Reserves the next RFQ number from the Latest_DCD_RFQ_Number counter row whose
        /// producttype is 'DCDRFQ'. The method increments the counter first and reads it back
        /// afterwards, inside one transaction on the common database. It returns the new value, or
        /// -1 when the increment fails or the row is missing.
        /// </summary>
        public Int64 GetLatestRFQDealNo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The increment and the read run in one transaction. The row lock taken by the
                // update is held until commit, so a concurrent caller's increment waits and cannot
                // hand out the same number.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" Update Latest_DCD_RFQ_Number With (rowlock) ");
                SQL.AppendLine(" Set dealnumber = dealnumber + 1 ");
                SQL.AppendLine(" where producttype = 'DCDRFQ' ");
                // Worked example: the stored DealNumber is 500. The update sets it to 501, the
                // select reads 501, and 501 is returned to the caller.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Select DealNumber from Latest_DCD_RFQ_Number with(NOLOCK) where ProductType = 'DCDRFQ' ");
                    if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    {
                        // Commits before the value is returned; the number is read from a fresh
                        // select on the same accessor and parsed as Int64.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return Int64.Parse(oConn.GetDataTable(SQL.ToString()).Rows[0]["DealNumber"].ToString());
                    }
                    else
                    {
                        // A result of -1 means no counter row exists. DB_Save_PriceLog checks for
                        // -1 and stops.
                        return -1;
                    }
                }
                else
                {
                    // When the update reports failure, the transaction is rolled back and -1
                    // signals to the caller that no number was reserved.
                    oConn.RollBackTransaction(true);
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back the increment, logs the inner exception text and
                // rethrows a new Exception that carries only the original message.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'GetLatestRFQDealNo' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                // Clearing the shared fields means a caller that reuses oConn afterwards must open
                // its own accessor, as DB_Save_PriceLog does.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the header and deal columns for one note as a single result set. note_master is
        /// joined to note_deals on Note_Master_Id, and product_class is added when one matches.
        /// Many generic Misc columns are renamed with aliases in the select list.
        /// </summary>
        internal DataTable DB_Get_Note_Data(string Note_master_id)
        {
            try
            {
                 SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  SELECT nm.Note_Master_Id,Nominal_Amount,nd.Strike_Price,Current_spot,nm.NM_Sn_Code_All,Currency,nm.Dealer_Price,nm.Base_Equivalent_Margin, ");
                SQL.AppendLine("  nm.Dealer_Price,nm.Customer_Price,nm.Base_Equivalent_Margin,Exotic_Type, ");
                SQL.AppendLine(" Remarks,Entity_Id,convert(date,nm.Trade_Date) as Trade_Date ,convert(date,Valuation_Date) as Valuation_Date,convert(date,nm.Maturity_Date) as Maturity_Date,nm.Base_Equivalent_Margin,convert(date,C_Fixing_Date) as C_Fixing_Date,Tenor,nm.denomination_Ccy ");
                SQL.AppendLine("  , Customer_Name, Customer_Id,ccy2_Notional,BS_Direction, nm.Option_cut, nm.Counterparty, isnull(pc.Product_Code, '') as  Type, PC.Internal_Product_Class as Internal_Product_Class, nd.Base_Ccy_Profit, nd.Note_Ccy_Profit, nm.Base_Equivalent_Amount, nm.Misc1 as ProductStatus, nm.Misc2 as Strategy, nm.Misc2 as LastMarketOperation, nd.nd_cai_id as CAI_ID, nd.ND_PC_Product_ID as  Product_Id , nd.fee1_ccy as PremiumCcy");
                SQL.AppendLine(" , nm.Template_ID, nm.NM_STP_TradeID1, nd.Misc1 as Prem_Ccy2_Amt, nd.Misc11 as NDFFlagYN , nd.Misc12 as BarrierType, nd.Misc13 as UpperBarrier, nd.Misc14 as LowerBarrier, nd.Misc15 as PremiumPerc, nd.Misc16 as OptionType, nd.Misc17 as ExoticTypeCode, nd.misc18 as BarrierStyle, nm.NM_STP_TradeID1 as ExternalTradeRef, nd.Misc4 as IBPremDir, nd.Misc5 as ClientPremDir, nm.NM_STP_PackageID as PackageID, nm.Exotic_Remark as Exotic_Remark  ");
                // Tables are named with three-part names built from PELRORIO_DBN, so the query
                // resolves against the configured common database whatever database the accessor
                // opened.
                SQL.AppendLine(" FROM "+PELRORIO_DBN.Instance().CommonDBName+"..note_master nm  WITH (NOLOCK) join "+PELRORIO_DBN.Instance().CommonDBName+"..note_deals nd WITH (NOLOCK) on nm.note_master_id = nd.Note_Master_Id ");
                // The left outer join keeps a note whose product id has no product_class row. For
                // such a note, Type comes back as '' through isnull and Internal_Product_Class
                // comes back as null.
                SQL.AppendLine(" left outer  join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class pc WITH (NOLOCK)  on nd.ND_PC_Product_ID = pc.product_id ");
                // The id is bound as a string parameter. A note with several note_deals rows
                // yields one result row per deal.
                SQL.Append("  WHERE nm.note_master_ID =  @Note_Master_ID");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@Note_Master_ID", Note_master_id, DbType.String);
                

                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                // Rethrows without logging; the caller decides how to report the error.
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Saves an RFQ price-log XML under a newly reserved RFQ number. The number comes from
        /// GetLatestRFQDealNo, and the XML and that number go to usp_RFQ_XML in a separate
        /// transaction. It returns the RFQ number on success and -1 otherwise.
        /// </summary>
        public Int64 DB_Save_PriceLog(string XMlString, string I_ProductCode, string I_Mode)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[2];
                // GetLatestRFQDealNo commits its own transaction and nulls oConn in its finally
                // block. The reservation therefore stands even if the save below fails, and a new
                // accessor must be taken afterwards.
                Int64 PriceLogid = GetLatestRFQDealNo(I_ProductCode, I_Mode);
                if (PriceLogid != -1)
                {
                    // The accessor is opened only after a number was reserved, so no connection is
                    // taken when the counter step returns -1.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    // The XML is passed as one string parameter, and the RFQ id is sent as text
                    // even though it is an Int64.
                    parm[0] = oConn.GetINParameter("@xmlDeals", XMlString.ToString(), DbType.String);
                    parm[1] = oConn.GetINParameter("@RFQID", PriceLogid.ToString(), DbType.String);
                    if (oConn.ExecuteStoredProc("usp_RFQ_XML", parm))
                    {
                        // Example: a reserved number 501 and a successful procedure give a commit
                        // and a return value of 501.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return PriceLogid;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        // A failed procedure rolls back only the save; number 501 stays consumed
                        // and is not handed out again.
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Save_PriceLog' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Asks usp_CheckLPDuplicateOrderOnTrade whether the DCD RFQ is already traded for the
        /// entity. The answer comes back in two output parameters, a flag and a message, which are
        /// turned into a DC_CheckDuplicateDeal result.
        /// </summary>
        public DC_CheckDuplicateDeal PELRORIO_CLSFUN_CheckDuplicateDeal(string EntityID, string LoginID, string DCD_RFQ_ID)
        {
            IDbDataParameter[] parm = new IDbDataParameter[5];

            DC_CheckDuplicateDeal oCheckDuplicateDeal = new DC_CheckDuplicateDeal();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@DCDRFQID", DCD_RFQ_ID, DbType.String);
                parm[1] = oConn.GetINParameter("@EntityId", EntityID, DbType.String);
                // The flag output is declared with size 1 and the message output with size 2500,
                // so longer text from the procedure is cut to those sizes.
                parm[2] = oConn.GetOUTParameter("@isDuplicate", 1, DbType.String);
                parm[3] = oConn.GetOUTParameter("@message", 2500, DbType.String);

                if (oConn.ExecuteStoredProc("usp_CheckLPDuplicateOrderOnTrade", parm))
                {
                    // The flag is read only when both outputs are non-empty; an empty flag or an
                    // empty message counts as not duplicate.
                    if (parm[2].Value.ToString() != "" && parm[3].Value.ToString() != "")
                    {
                        // Only the first character is tested. "Y" or "YES" means duplicate, and in
                        // that case the message is copied into ReturnMessage.
                        if (parm[2].Value.ToString().Substring(0, 1) == "Y")
                        {
                            oCheckDuplicateDeal.isDuplicateDeal = true;
                            oCheckDuplicateDeal.ReturnMessage = parm[3].Value.ToString();
                        }
                        else
                        {
                            // Any other first character, such as "N", marks the deal as not
                            // duplicate and leaves ReturnMessage unset.
                            oCheckDuplicateDeal.isDuplicateDeal = false;
                        }
                    }
                    else
                    {
                        oCheckDuplicateDeal.isDuplicateDeal = false;
                    }

                }
                // When the procedure itself reports failure, the result object is returned exactly
                // as it was constructed, without either branch setting it.
                return oCheckDuplicateDeal;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'PELRORIO_CLSFUN_CheckDuplicateDeal' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Stamps the parent deal's Processing_Status row with the rollover time, taken from the
        /// server clock, and the user. It returns the result of the update. The statement runs
        /// without an explicit transaction.
        /// </summary>
        public bool DB_RollOver_Update_ParentDeal(string iParentDealId, string UserID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" UPDATE Processing_Status  With (rowlock)");
                SQL.AppendLine(" SET RollOver_At = GETDATE(),");
                SQL.AppendLine(" RollOver_By = @UserID");
                SQL.AppendLine("  WHERE Deal_Num = @iParentDealId");

                IDbDataParameter[] parm = new IDbDataParameter[3];
                parm[0] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                parm[1] = oConn.GetINParameter("@iParentDealId", iParentDealId, DbType.String);

                // The user and deal ids are bound as parameters; GETDATE() makes RollOver_At use
                // the database server's time rather than the service's.
                if (oConn.ExecuteSQL(SQL.ToString(), parm))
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
                oLogger.LogErrorMessage("Error in function 'DB_RollOver_Update_ParentDeal' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Books an FX option deal. The method reserves a deal number and saves the deals and leg
        /// XML through usp_FXO_MultiLeg_Deals_XML. It then writes the resulting numbers and
        /// references back to note_Master and either inserts tokens or, for an AMEND, records the
        /// post-trade action. Everything after the number reservation shares one transaction on one
        /// accessor, and the outcome is reported through retVal, DealNo, FXDealNo and ErrorMsg.
        /// </summary>
        internal DC_SaveDeal DB_Save_Deals_V2(string sDealsXSD, string sDealsFXXSD, string LegCount, string AutoGenOptionExportDetailsYN, string SaveAdditionalFields, string OptionExportCustomerPremiumValue, string EntityID, string UserID, string sReferenceNoPrefix, int iNoteMasterId, bool ISDeal, String  strRemarks)
        {
            DC_SaveDeal oSaveDeals = new DC_SaveDeal();
            string PostTradeReason = "";
            try
            {
                oSaveDeals = new DC_SaveDeal();
                string query = string.Empty;
                string Param_UseTokenNumberAsDealNumber = "YES";
                string sDealNo = "1";
                string sExternalRFQID;
                if ((Param_UseTokenNumberAsDealNumber.ToUpper() == "YES".ToUpper()) | (Param_UseTokenNumberAsDealNumber.ToUpper() == "Y".ToUpper()))
                {
                    // DB_Get_FXODealNumber increments the DCD counter in its own committed
                    // transaction and returns the new value through sDealNo. It also clears oConn,
                    // which is why a new accessor is opened just after.
                    if (DB_Get_FXODealNumber(UserID, ref sDealNo))
                    {
                        query = string.Empty;

                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        bool isDeals_FXMisc_Exists = false;
                        // Whether DealsFx_Misc exists is checked at run time and passed to the
                        // procedure as the text "True" or "False".
                        isDeals_FXMisc_Exists = oConn.IsTableExists("DealsFx_Misc");

                        IDbDataParameter[] parm = new IDbDataParameter[14];
                        parm[0] = oConn.GetINParameter("@xmlDeals", sDealsXSD, DbType.String);
                        parm[1] = oConn.GetINParameter("@xmlDealsFX", sDealsFXXSD, DbType.String);
                        parm[2] = oConn.GetINParameter("@LegCount", LegCount, DbType.String);
                        parm[3] = oConn.GetINParameter("@AutoGenOptionExportDetailsYN", AutoGenOptionExportDetailsYN, DbType.String);
                        parm[4] = oConn.GetINParameter("@SaveAdditionalFields", SaveAdditionalFields, DbType.String);
                        parm[5] = oConn.GetINParameter("@OptionExportCustomerPremiumValue", OptionExportCustomerPremiumValue, DbType.String);
                        // The deal number reserved above is sent explicitly in @DealNo, and
                        // @UseTokenNumberAsDealNumber is sent as "N".
                        parm[6] = oConn.GetINParameter("@UseTokenNumberAsDealNumber", "N", DbType.String);
                        parm[7] = oConn.GetINParameter("@DealsFxMisc_TableExists", Convert.ToString(isDeals_FXMisc_Exists), DbType.String);
                        // sDealNo holds the counter value as text and must parse as Int32; a
                        // non-numeric value throws here, before the transaction starts.
                        parm[8] = oConn.GetIntParameter("@DealNo", Convert.ToInt32(sDealNo));
                        parm[9] = oConn.GetINParameter("@ReferenceNoPreFix", sReferenceNoPrefix, DbType.String);
                        // The boolean ISDeal is converted to "Y" or "N" for the procedure.
                        parm[10] = oConn.GetINParameter("@ISDeal", Convert.ToString(ISDeal ? "Y" : "N"), DbType.String);
                        parm[11] = oConn.GetOUTParameter("@DealsFXNo", 100, DbType.Int32);
                        parm[12] = oConn.GetOUTParameter("@Deal_RFQNO", 100, DbType.Int32);

                        // The transaction opens only after all parameters are built. It covers the
                        // procedure, the note_Master update and the token insert or post-trade
                        // action, so one rollback undoes all of them.
                        oConn.BeginTransaction(OnErrorAction.RollBack);

                        if (oConn.ExecuteStoredProc("usp_FXO_MultiLeg_Deals_XML", parm))
                        {
                            // Picks the booked deal number. When @Deal_RFQNO comes back null or
                            // empty, the number comes from @DealNo, which here still carries the
                            // reserved sDealNo. Example: sDealNo "1051" with an empty @Deal_RFQNO
                            // gives DealNo "1051"; @Deal_RFQNO 2040 gives DealNo "2040".
                            if (parm[12].Value == null || Convert.ToString(parm[12].Value) == "")
                            {
                                oSaveDeals.DealNo = Convert.ToString(parm[8].Value);
                            }
                            else
                            {
                                oSaveDeals.DealNo = Convert.ToString(parm[12].Value);
                            }
                            oSaveDeals.FXDealNo = Convert.ToString(parm[11].Value);


                            DataSet dsDeal = new DataSet();
                            // The deals XML is read back into a DataSet to get header values.
                            // Setting XmlResolver to null stops the reader from fetching external
                            // DTDs or entities.
                            XmlTextReader reader = new XmlTextReader(new StringReader(sDealsXSD));
                            reader.XmlResolver = null;
                            dsDeal.ReadXml(reader);

                            DataTable dt = dsDeal.Tables[0];
                            // All header values come from the first row of the first table. An XML
                            // without those columns throws, and the catch rolls back the whole
                            // booking.
                            PostTradeReason = dt.Rows[0]["PostTradeActionReason"].ToString();
                            sExternalRFQID = dt.Rows[0]["Parent_Deal_Num"].ToString();

                            string sDCDRFQId;
                            query = "";
                            query = query + " UPDATE   " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH (ROWLOCK) ";
                            query = query + " SET PelroRioTradeNo =" + oSaveDeals.DealNo;
                            query = query + ",ExternalTradeNo =@ExternalTradeNo";
                            // When DI_YN is "R" (in any case), DCDRFQId is taken from ParentRFQID;
                            // otherwise it is taken from RFQ_No. Both branches write the same
                            // column.
                            if (dt.Rows[0]["DI_YN"].ToString().ToUpper() == "R")
                            {
                                query = query + ",DCDRFQId=@DCDRFQId";
                                sDCDRFQId = dt.Rows[0]["ParentRFQID"].ToString();
                            }
                            else
                            {
                                query = query + ",DCDRFQId=@DCDRFQId";
                                sDCDRFQId = dt.Rows[0]["RFQ_No"].ToString();
                            }
                            query = query + ",ExternalRFQId=@ExternalRFQId";
                            query = query + ",Remarks=@Remarks";
                            // DealNo and iNoteMasterId are numeric text concatenated into the
                            // statement. Example: DealNo "1051" and note 77 give "SET
                            // PelroRioTradeNo =1051 ... where Note_Master_Id=77". The other four
                            // values go in as string parameters.
                            query = query + " where Note_Master_Id=" + iNoteMasterId.ToString();
                            if (oConn.ExecuteSQL(query, GetStringParms("@ExternalTradeNo", dt.Rows[0]["External_Ref_No"].ToString(), "@DCDRFQId", sDCDRFQId, "@ExternalRFQId", dt.Rows[0]["Pricing_Ref2"].ToString(), "@Remarks", strRemarks)))
                            {
                                // A booking that is not an AMEND gets its workflow tokens before
                                // commit; an AMEND instead records the post-trade action.
                                if (PostTradeReason != "AMEND")
                                {
                                    // The open accessor is passed in, so the token procedures run
                                    // inside this transaction. DB_InsertToken's finally nulls only
                                    // its own parameter, so this method's oConn stays usable for
                                    // the commit or rollback.
                                    if (DB_InsertToken(iNoteMasterId, UserID, oConn))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        oSaveDeals.ErrorMsg = "";
                                        oSaveDeals.retVal = true;
                                    }
                                    else
                                    {
                                        oConn.RollBackTransaction(true);
                                        oSaveDeals.retVal = false;
                                    }
                                }
                                else
                                {

                                    // For an AMEND, DealPostTradeAction links the old deal to the
                                    // new one. The old deal number is the XML's Parent_Deal_Num
                                    // and the new one is the reserved sDealNo; the action code and
                                    // id are sent empty.
                                    IDbDataParameter[] parmAMD = new IDbDataParameter[7];
                                    parmAMD[0] = oConn.GetINParameter("@OldDealNO", sExternalRFQID, DbType.String);
                                    parmAMD[1] = oConn.GetINParameter("@PostTradeActionReason", PostTradeReason.ToUpper(), DbType.String);
                                    parmAMD[2] = oConn.GetINParameter("@PostTradeActionCode", "", DbType.String);
                                    parmAMD[3] = oConn.GetINParameter("@PostTradeActionId", "", DbType.String);
                                    parmAMD[4] = oConn.GetINParameter("@ActionDoneBy", UserID, DbType.String);
                                    parmAMD[5] = oConn.GetINParameter("@NewDealNo", sDealNo, DbType.String);
                                    parmAMD[6] = oConn.GetOUTParameter("@OutVal", 100, DbType.Int32);
                                    if (oConn.ExecuteStoredProc("DealPostTradeAction", parmAMD))
                                    {
                                        // The procedure signals success by setting @OutVal to 1;
                                        // only then is the whole booking committed.
                                        if (Convert.ToString(parmAMD[6].Value) == "1")
                                        {
                                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                            oSaveDeals.ErrorMsg = "";
                                            oSaveDeals.retVal = true;
                                        }
                                        else
                                        {
                                            oConn.RollBackTransaction(true);
                                            oSaveDeals.retVal = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                oSaveDeals.retVal = false;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            oSaveDeals.retVal = false;
                        }
                    }
                    else
                    {
                        // The number reservation failed, so no accessor or transaction was opened
                        // and nothing needs rolling back.
                        oSaveDeals.ErrorMsg = "Error occured while getting Latest Deal Number";
                        oSaveDeals.retVal = false;
                    }
                }
                else
                {
                    // This path lets usp_Deals_XML_FX_Web allocate the deal and FX deal numbers
                    // itself and return them as outputs, instead of reserving them first.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    IDbDataParameter[] parm = new IDbDataParameter[11];
                    parm[0] = oConn.GetINParameter("@xmlDeals", sDealsXSD, DbType.String);
                    parm[1] = oConn.GetINParameter("@AutoGenOptionExportDetailsYN", AutoGenOptionExportDetailsYN, DbType.String);
                    parm[2] = oConn.GetINParameter("@SaveAdditionalFields", SaveAdditionalFields, DbType.String);
                    parm[3] = oConn.GetINParameter("@OptionExportCustomerPremiumValue", OptionExportCustomerPremiumValue, DbType.String);
                    parm[4] = oConn.GetOUTParameter("@DealNo", 100, DbType.Int32);
                    parm[5] = oConn.GetOUTParameter("@DealsFXNo", 100, DbType.Int32);

                    oConn.BeginTransaction(OnErrorAction.RollBack);

                    if (oConn.ExecuteStoredProc("usp_Deals_XML_FX_Web", parm))
                    {
                        oSaveDeals.DealNo = Convert.ToString(parm[4].Value);
                        oSaveDeals.FXDealNo = Convert.ToString(parm[5].Value);


                        DataSet dsDeal = new DataSet();
                        XmlTextReader reader = new XmlTextReader(new StringReader(sDealsXSD));
                        reader.XmlResolver = null;
                        dsDeal.ReadXml(reader);

                        DataTable dt = dsDeal.Tables[0];

                        query = "";
                        query = query + " UPDATE   " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH (ROWLOCK) ";
                        query = query + " SET PelroRioTradeNo =" + oSaveDeals.DealNo;
                        query = query + ",ExternalTradeNo =@ExternalTradeNo";
                        query = query + ",DCDRFQId=@DCDRFQId";
                        query = query + ",ExternalRFQId=@ExternalRFQId";
                        query = query + ",Remarks=@Remarks";
                        query = query + " where Note_Master_Id=" + iNoteMasterId.ToString();
                        // This path always takes DCDRFQId from RFQ_No; it does not check DI_YN.
                        if (oConn.ExecuteSQL(query, GetStringParms("@ExternalTradeNo", dt.Rows[0]["External_Ref_No"].ToString(), "@DCDRFQId", dt.Rows[0]["RFQ_No"].ToString(), "@ExternalRFQId", dt.Rows[0]["Pricing_Ref2"].ToString(), "@Remarks", strRemarks)))
                        {
                            if (PostTradeReason != "AMEND")
                            {
                                if (DB_InsertToken(iNoteMasterId, UserID, oConn))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    oSaveDeals.ErrorMsg = "";
                                    oSaveDeals.retVal = true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    oSaveDeals.retVal = false;
                                }
                            }
                            else
                            {
                                // On this path an AMEND commits without inserting tokens.
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                oSaveDeals.ErrorMsg = "";
                                oSaveDeals.retVal = true;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            oSaveDeals.retVal = false;
                        }

                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        oSaveDeals.retVal = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        oSaveDeals.retVal = false;
                    }
                }
                // Every non-exception path returns the result object; callers must check retVal
                // rather than rely on an exception.
                return oSaveDeals;
            }
            catch (Exception ex)
            {
                // An exception at any step rolls back the open transaction, logs the inner
                // exception and rethrows with only the message.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Save_Deals_V2' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns every note_master column for one note id, bound as a string parameter; the table
        /// is empty when no note matches.
        /// </summary>
        internal DataTable DB_Get_Note_Master_Data(string Note_master_id)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  SELECT * FROM "+PELRORIO_DBN.Instance().CommonDBName+"..note_master WITH (NOLOCK) ");
                SQL.Append("  WHERE note_master_ID =  @Note_Master_ID");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@Note_Master_ID", Note_master_id, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Cancels every FX leg tied to an external trade reference. Legs are marked with
        /// Exercise_Type 'D', and the linked trade tokens move to the 'Cancelled Trade' queue. The
        /// method returns the internal deal number (Misc_Long4) on success and "" when no leg
        /// matches or an update fails.
        /// </summary>
        internal string DB_Cancel_Trade(string ExternalTradeRef, string product)
        {
            try
            {
                DataTable SQLReturn = new DataTable("DUMMY");
                IDbDataParameter[] parm = new IDbDataParameter[2];
                string DealCount = "0";
                SQL = new StringBuilder();
                string DealNo = "";
                // An accessor already held in the shared field is reused; otherwise one is opened
                // on the DCD database.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // The reference may sit in either Misc_Long1 or Misc_Long2. Only the first
                // matching row's Misc_Long4 is kept as the deal number returned at the end.
                SQL.AppendLine("SELECT Misc_Long4 from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX " + DB_Com_Methods.WNLC() + " where Misc_Long1 = @ExternalTradeRef or Misc_Long2 = @ExternalTradeRef");
                SQLReturn = new DataTable("DUMMY");
                SQLReturn = oConn.GetDataTable(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                if (SQLReturn.Rows.Count > 0)
                {
                    DealCount = "1";
                    DealNo = SQLReturn.Rows[0][0].ToString();
                }
                //Cancellation will not work if no deals available
                if (DealCount == "0")
                {
                    // No matching leg means nothing to cancel, and "" tells the caller so.
                    return "";
                }
                // Cancel the deal corresponding to Misc_long1
                SQL = new StringBuilder();
                // Every leg whose deal number is shared with a row carrying the reference in
                // Misc_Long1 is marked 'D', so a multi-leg deal is cancelled as a whole.
                SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                SQL.AppendLine(" set Exercise_Type='D'");
                SQL.AppendLine(" where Misc_Long4 in (select Misc_Long4 from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX ");
                SQL.AppendLine(" where Misc_Long1 = @ExternalTradeRef)");
                if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef)))
                {
                    SQL = new StringBuilder();
                    // The same cancellation is repeated for deals found through Misc_Long2.
                    SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                    SQL.AppendLine(" set Exercise_Type='D'");
                    SQL.AppendLine(" where Misc_Long4 in (select Misc_Long4 from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX ");
                    SQL.AppendLine(" where Misc_Long2 = @ExternalTradeRef)");
                }
                if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef)))
                {
                    SQL = new StringBuilder();
                    // Moves the TRADE workflow tokens of notes whose Finiqtradeno equals the
                    // cancelled deal number into the queue named 'Cancelled Trade'. The QM_ID of
                    // that queue is looked up by name inside the statement.
                    SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                    SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Cancelled Trade') ");
                    // Ti_linked_trade_id and Note_master_id are both converted to NVARCHAR(30) so
                    // that the two ids compare as text.
                    SQL.AppendLine(" WHERE convert(NVARCHAR(30), Ti_linked_trade_id) IN ( SELECT convert(NVARCHAR(30), Note_master_id) from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master where Finiqtradeno in( ");
                    SQL.AppendLine(" select Cast(Misc_Long4 As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long1 = @ExternalTradeRef))");
                    SQL.AppendLine(" AND Ti_workflow_type = 'TRADE'");
                    if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef)))
                        return DealNo;
                }

                // "" is returned when the token move reports failure, even though the leg updates
                // above have already run.
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Applies an external lifecycle event to the FX legs found by an external trade reference.
        /// The events handled are OPTIONEXERCISE, TERMINATION and OPTIONEVENT_KNOCKIN, matched in
        /// any case. The legs' Exercise_Type and knock timestamps are set first, then the matching
        /// tokens move between queues. The result carries the internal deal number and Response,
        /// which is true only when the final token step succeeds or no token step applies.
        /// </summary>
        internal DC_Exercise_Trade DB_Exercise_Trade(string ExternalTradeRef, string Event, string product, string dir)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[2];
                DC_Exercise_Trade obj = new DC_Exercise_Trade();
                SQL = new StringBuilder();
                string KnockOut = "";
                DataTable SQLReturn = new DataTable("DUMMY");
                DataTable SQLReturn1 = new DataTable("DUMMY");
                string dealno1 = "";

                string DealCount = "0";
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // Counts matching legs per deal number. Example: a reference matching two legs of
                // deal 900 gives one row (2, 900), so DealCount "2" and dealno "900".
                SQL.AppendLine("SELECT count(Misc_Long4),Misc_Long4 from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX " + DB_Com_Methods.WNLC() + " where Misc_Long1 = @ExternalTradeRef or Misc_Long2 = @ExternalTradeRef group by Misc_Long4 ");
                SQLReturn = new DataTable("DUMMY");
                SQLReturn = oConn.GetDataTable(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                if (SQLReturn.Rows.Count > 0)
                {
                    DealCount = SQLReturn.Rows[0][0].ToString();
                    obj.dealno = SQLReturn.Rows[0][1].ToString();
                }
                // No leg matches the reference in either column, so Response is false and nothing
                // is changed.
                if (DealCount == "0")
                {
                    obj.Response = false;
                    return obj;
                }
                SQL = new StringBuilder();
                // Leg details are first looked up by Misc_Long1; the Misc_Long2 lookup runs only
                // when this finds nothing.
                SQL.AppendLine("SELECT Deal_Type,Product_Id FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX " + DB_Com_Methods.WNLC() + " where Misc_Long1 = @ExternalTradeRef");
                SQLReturn = new DataTable("DUMMY");
                SQLReturn = oConn.GetDataTable(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                if (SQLReturn.Rows.Count > 0)
                {
                    // Legs whose Product_Id is not 3, 4 or 5 go through the event-specific updates
                    // below. Product ids 3, 4 and 5 use the simpler Exercise_Type marking in the
                    // else branch.
                    if (SQLReturn.Rows[0]["Product_Id"].ToString().ToUpper() != "3" && SQLReturn.Rows[0]["Product_Id"].ToString().ToUpper() != "4" && SQLReturn.Rows[0]["Product_Id"].ToString().ToUpper() != "5")
                    {

                        SQL = new StringBuilder();
                        // Finds the other leg of the same deal that fixes on the same date as this
                        // one; its Misc_long1 becomes dealno1, the linked trade reference. When
                        // there is none, dealno1 stays "" and statements using @LinkedTradeRef
                        // match nothing.
                        SQL.AppendLine("  select misc_long1 from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(Nolock)");
                        SQL.AppendLine(" where Misc_long1 != @ExternalTradeRef");
                        SQL.AppendLine(" and Misc_long4 = @DealNo");
                        SQL.AppendLine(" and Fixing_Date = (select Fixing_Date from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long1 = @ExternalTradeRef and misc_long4 = @DealNo)");
                        SQLReturn1 = oConn.GetDataTable(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef, "@DealNo", obj.dealno));
                        if (SQLReturn1.Rows.Count > 0)
                        {
                            dealno1 = SQLReturn1.Rows[0][0].ToString();
                        }

                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                        // Exercise sends two updates in one batch: this leg gets 'Y' and the
                        // linked same-date leg gets 'N'.
                        if (Event.ToUpper() == "OPTIONEXERCISE")
                        {
                            SQL.AppendLine(" set Exercise_Type='Y' ");
                            SQL.AppendLine(" where Misc_long1 = @ExternalTradeRef");

                            SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                            SQL.AppendLine(" set Exercise_Type='N' ");
                            SQL.AppendLine(" where Misc_long1 = @LinkedTradeRef");
                        }
                        else if (Event.ToUpper() == "TERMINATION")
                        {
                            // Termination marks every leg of the deal that has no Exercise_Type
                            // yet as 'N' and stamps Knocked_Out_At. Legs already exercised or
                            // cancelled keep their value.
                            SQL.AppendLine(" set Exercise_Type='N', Knocked_Out_At = getdate() ");
                            SQL.AppendLine(" where Misc_Long4 in (select Misc_Long4 from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX ");
                            SQL.AppendLine(" where Misc_Long1 = @ExternalTradeRef)");
                            SQL.AppendLine(" and Exercise_Type is null ");
                        }
                        else if (Event.ToUpper() == "OPTIONEVENT_KNOCKIN")
                        {
                            // A knock-in only stamps Knocked_In_At on this leg; its Exercise_Type
                            // is left as it was.
                            SQL.AppendLine(" set   Knocked_In_At = getdate() ");
                            SQL.AppendLine(" where Misc_long1 = @ExternalTradeRef");

                        }
                        // Both references are always bound; a batch that does not use
                        // @LinkedTradeRef simply ignores it. The result of the update is not
                        // checked.
                        oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef, "@LinkedTradeRef", dealno1));
                        KnockOut = "1";
                    }
                    else
                    {
                        // For product ids 3, 4 and 5, the Misc_long1 leg is first set to 'N'. On
                        // exercise, the leg is then set to 'Y' if its Deal_Type is CALL.
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                        SQL.AppendLine(" set Exercise_Type='N' ");
                        SQL.AppendLine(" where Misc_long1 = @ExternalTradeRef");
                        oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                        if (Event.ToUpper() == "OPTIONEXERCISE")
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                            SQL.AppendLine(" set Exercise_Type='Y' ");
                            // Example: a CALL leg ends as 'Y' and a PUT leg stays 'N', because the
                            // second update filters on Deal_Type.
                            SQL.AppendLine(" where Misc_long1 = @ExternalTradeRef and UPPER(Deal_Type) = 'CALL'");
                        }
                        oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                        KnockOut = "1";
                    }
                }
                else
                {
                    // The reference matches only through Misc_Long2. These legs are set to 'N',
                    // and on exercise the PUT leg is set to 'Y', mirroring the CALL rule used for
                    // Misc_Long1.
                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT Deal_Type,Product_Id FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX " + DB_Com_Methods.WNLC() + " where Misc_Long2 = @ExternalTradeRef");
                    SQLReturn = new DataTable("DUMMY");
                    SQLReturn = oConn.GetDataTable(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                    if (SQLReturn.Rows.Count > 0)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                        SQL.AppendLine(" set Exercise_Type='N' ");
                        SQL.AppendLine(" where Misc_long2 = @ExternalTradeRef");
                        oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                        if (Event.ToUpper() == "OPTIONEXERCISE")
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                            SQL.AppendLine(" set Exercise_Type='Y' ");
                            SQL.AppendLine(" where Misc_long2 = @ExternalTradeRef and UPPER(Deal_Type) = 'PUT'");
                        }
                        oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                        // KnockOut "2" records that the legs were found through Misc_Long2; only
                        // exercise has a token step for this case.
                        KnockOut = "2";

                    }
                }
                // updating token status

                if (KnockOut == "1")
                {
                    // Termination and knock-in both move the deal's tokens from 'KI-KO Review
                    // Inbox' to 'KI-KO Processed'. Only tokens currently in the review inbox move.
                    if (Event.ToUpper() == "TERMINATION" || Event.ToUpper() == "OPTIONEVENT_KNOCKIN")
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                        // Each queue id is resolved by QM_Name inside the statement, so the queue
                        // names here must match QueueMaster rows exactly.
                        SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'KI-KO Processed') ");
                        SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long4 in (select Misc_Long4 from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where Misc_Long1 = @ExternalTradeRef))");
                        SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'KI-KO Review Inbox') ");
                        oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef));
                    }
                    // Termination also moves the deal's tokens from 'Fixing Inbox' to 'Fixing
                    // Processed', and success ends the call with Response true.
                    if (Event.ToUpper() == "TERMINATION")
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                        SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Processed') ");
                        SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long4 in (select Misc_Long4 from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where Misc_Long1 = @ExternalTradeRef))");
                        SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Inbox') ");
                        if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef)))
                        {
                            obj.Response = true;
                            return obj;
                        }
                    }
                    // A knock-in leaves the tokens in 'Fixing Inbox' but sets TI_COPY to '0' on
                    // them.
                    if (Event.ToUpper() == "OPTIONEVENT_KNOCKIN")
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                        SQL.AppendLine(" set TI_COPY = '0' ");
                        SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long4 in (select Misc_Long4 from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where Misc_Long1 = @ExternalTradeRef))");
                        SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Inbox') ");
                        if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef)))
                        {
                            obj.Response = true;
                            return obj;
                        }
                    }
                    // Exercise moves to 'Fixing Processed' the fixing tokens of both this leg and
                    // the linked same-date leg found earlier.
                    if (Event.ToUpper() == "OPTIONEXERCISE")
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                        SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Processed') ");
                        SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long1 in (@ExternalTradeRef,@LinkedTradeRef))");
                        SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Inbox') ");
                        if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef, "@LinkedTradeRef", dealno1)))
                        {
                            obj.Response = true;
                            return obj;
                        }
                    }
                    else
                    {
                        // An event other than OPTIONEXERCISE that reaches this point finishes with
                        // Response true.
                        obj.Response = true;
                        return obj;
                    }
                }
                else if (KnockOut == "2" && Event.ToUpper() == "OPTIONEXERCISE")
                {
                    // For legs found through Misc_Long2, only exercise moves tokens from 'Fixing
                    // Inbox' to 'Fixing Processed', and only for those legs.
                    SQL = new StringBuilder();
                    SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                    SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Processed') ");
                    SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long2 = @ExternalTradeRef)");
                    SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Inbox') ");
                    if (oConn.ExecuteSQL(SQL.ToString(), GetStringParms("@ExternalTradeRef", ExternalTradeRef)))
                    {
                        obj.Response = true;
                        return obj;
                    }
                }
                // Reached when no token step succeeded and no earlier branch returned; the leg
                // updates already made are kept.
                obj.Response = false;
                return obj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns every note_Deals row for one note id, bound as a string parameter; a multi-leg
        /// note gives several rows.
        /// </summary>
        internal DataTable DB_Get_Note_Deals_Data(string Note_master_id)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  SELECT * FROM "+PELRORIO_DBN.Instance().CommonDBName+"..note_Deals WITH (NOLOCK) ");
                SQL.Append("  WHERE note_master_ID =  @Note_Master_ID");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@Note_Master_ID", Note_master_id, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Creates workflow tokens for a note and activates its deal rows.
        /// USP_TokenInsertion_UCP_Product runs first, then USP_TokenInsertion_UCP_DEALS, and
        /// finally note_Deals.Active_YNFlag is set to 'Y'. Returns true only if all three steps
        /// succeed. It neither begins nor ends a transaction, so it joins whatever transaction the
        /// passed accessor has open.
        /// </summary>
        internal bool DB_InsertToken(int iNoteMasterId, string sUserID, IFINIQDBAccess oConn)
        {
            IDbDataParameter[] parm = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                // The parameter shadows the oConn field. With no accessor passed, a new one on the
                // common database is used, and each step then runs on its own.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                parm[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                parm[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                // ARITHABORT is switched on for the session before the procedures run, since it
                // stays in effect for the rest of that connection.
                oConn.ExecuteSQL("SET ARITHABORT ON");
                // The procedure name is qualified with the common database name, so it resolves
                // there whichever database the accessor opened.
                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName+"..USP_TokenInsertion_UCP_Product", parm))
                {
                    IDbDataParameter[] parm1 = new IDbDataParameter[2];
                    parm1[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                    parm1[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                    // New parameter objects are built for the second procedure rather than reusing
                    // those already passed to the first.
                    if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName+"..USP_TokenInsertion_UCP_DEALS", parm1))
                    {
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals WITH(ROWLOCK)");
                        SQL.AppendLine(" set Active_YNFlag='Y'");
                        // The note id is an int concatenated into the statement. Example: 77 gives
                        // "where Note_Master_Id=77".
                        SQL.AppendLine(" where Note_Master_Id=" + iNoteMasterId.ToString());
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            return true;
                        }
                    }
                }
                // Any step returning false yields false. Earlier steps are not undone here; the
                // caller's rollback handles that.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Nulling oConn here clears only the parameter; the caller's field and its open
                // transaction are untouched. SQL, by contrast, is the shared field and is cleared.
                parm = null;
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reserves the next deal number from the 'DCD' row of LatestDealNumber in the DCD database
        /// and returns it through sDealNo. The counter row is created on first use. Runs in its own
        /// transaction, commits before returning true, and rolls back and sets sDealNo to "0" when
        /// the write fails.
        /// </summary>
        private bool DB_Get_FXODealNumber(string UserID, ref string sDealNo)
        {
            DataTable dtDealNo = null;
            IDbDataParameter[] parm = new IDbDataParameter[4];
            int i = 0;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The read, the increment and the re-read share one transaction. The update's row
                // lock then holds back a concurrent increment until this call commits.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine("SELECT DealNumber FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestDealNumber " + DB_Com_Methods.WNLC() + " WHERE ProductType = 'DCD'");
                dtDealNo = new DataTable("DealNo");
                dtDealNo = oConn.GetDataTable(SQL.ToString());

                // An existing row is incremented; a missing row leads to the insert branch, which
                // starts the counter at 1.
                if (dtDealNo.Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestDealNumber " + DB_Com_Methods.WRLC());
                    // COALESCE treats a null counter as 0. Example: stored 41 becomes 42 and null
                    // becomes 1. UpdatedAt and UpdatedBy record the server time and the user.
                    SQL.AppendLine(" SET DealNumber = COALESCE(DealNumber,0) + 1, UpdatedAt=GETDATE(), UpdatedBy=@UserID ");
                    SQL.AppendLine(" WHERE ProductType = 'DCD'");
                    parm[i] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                    i++;

                    if (oConn.ExecuteSQL(SQL.ToString(), parm))
                    {
                        dtDealNo = null; dtDealNo = new DataTable("DealNo");

                        SQL = new StringBuilder();
                        SQL.AppendLine("SELECT DealNumber FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestDealNumber " + DB_Com_Methods.WNLC() + " WHERE ProductType = 'DCD'");
                        dtDealNo = new DataTable("DealNo");
                        dtDealNo = oConn.GetDataTable(SQL.ToString());
                        if (dtDealNo.Rows.Count > 0)
                        {
                            // The value read back after the update is the number handed out; it
                            // becomes the caller's sDealNo.
                            sDealNo = dtDealNo.Rows[0]["DealNumber"].ToString();
                        }
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        sDealNo = "0";
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // The first deal number ever issued is 1, written together with the user who
                    // triggered it.
                    SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestDealNumber " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" (ProductType, DealNumber, UpdatedAt, UpdatedBy) ");
                    SQL.AppendLine(" VALUES ");
                    SQL.AppendLine(" ('DCD', 1, GETDATE(),@UserID ) ");
                    parm[i] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                    i++;
                    if (oConn.ExecuteSQL(SQL.ToString(), parm))
                    {
                        sDealNo = "1";
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        sDealNo = "0";
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception rolls back the counter change, so no number is consumed when the
                // method fails.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Get_FXODealNumber' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Sets the DCD_RFQ row's status and linked deal number for one RFQ id. All three values
        /// are bound as string parameters, and it returns the update result.
        /// </summary>
        internal bool DB_Update_DCDRFQ_STATUS(string NewRFQStatus, string DCDRFQId, string DealNum)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parm = new IDbDataParameter[3];
                parm[0] = oConn.GetINParameter("@NewRFQStatus", NewRFQStatus, DbType.String);
                parm[1] = oConn.GetINParameter("@DCDRFQId", DCDRFQId, DbType.String);
                parm[2] = oConn.GetINParameter("@DealNum", DealNum, DbType.String);


                SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DCD_RFQ " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET RFQ_Status=@NewRFQStatus ");
                SQL.AppendLine(" ,DealNum =@DealNum ");
                SQL.AppendLine(" WHERE RFQ_ID =@DCDRFQId ");
                if (oConn.ExecuteSQL(SQL.ToString(), parm))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Update_DCDRFQ_STATUS' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Creates or updates the Compliance_Update row for an RFQ or a deal. When ComplianceUpdFor
        /// is ROUTETODEALER (any case), the key is RFQ_ID and the profile 'NDDC'; otherwise the key
        /// is Deal_No and the profile 'DDC'. An existing row gets its profile and updater
        /// refreshed, and a new row is inserted with order timestamps taken from DCD_RFQ. One final
        /// statement is built in SQL and parm and executed at the end.
        /// </summary>
        internal bool DB_Set_ComplianceDetails(string ComplianceUpdFor, string RFQIDorDEALNO, string LoginID, string EntityID)
        {
            try
            {
                string O_RFQ_Quoted_At = "";
                string O_Deal_Entered_At = "";
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parm = new IDbDataParameter[5];
                DataTable dt = new DataTable("dtRFQDoneAt");
                IDbDataParameter[] comparms = new IDbDataParameter[2];
                CultureInfo culture = new CultureInfo("en-US");
                if (ComplianceUpdFor.ToUpper() == "ROUTETODEALER")
                {
                    DataTable res = new DataTable("dtres");
                    IDbDataParameter[] parmss = new IDbDataParameter[2];
                    // Looks for an existing compliance row by RFQ id to choose between update and
                    // insert.
                    SQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Compliance_Update " + DB_Com_Methods.WNLC() + " where RFQ_ID = @RFQ_ID");
                    parmss[0] = oConn.GetINParameter("@RFQ_ID", RFQIDorDEALNO, DbType.String);
                    DataTable resdtcompliance = oConn.GetDataTable(SQL.ToString(), parmss);
                    SQL = new StringBuilder();
                    // A second accessor is opened after the lookup and runs the final statement
                    // built below.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    if (resdtcompliance.Rows.Count > 0)
                    {
                        // Only parm slots 0 and 2 are filled for the update. The statement names
                        // only @RFQId and @LoginID, and a null login is sent as "".
                        parm[0] = oConn.GetINParameter("@RFQId", RFQIDorDEALNO, DbType.String);
                        parm[2] = oConn.GetINParameter("@LoginID", LoginID ?? "", DbType.String);
                        SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Compliance_Update " + DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET Dealer_profile = 'NDDC' ");
                        SQL.AppendLine(" , Updated_At = GETDATE() ");
                        SQL.AppendLine(" , Updated_By = @LoginID ");
                        SQL.AppendLine(" WHERE RFQ_ID =@RFQId ");
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("select Quoted_At from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DCD_RFQ " + DB_Com_Methods.WNLC() + " where RFQ_ID = @RFQ_ID");
                        comparms[0] = oConn.GetINParameter("@RFQ_ID", RFQIDorDEALNO, DbType.String);
                        dt = oConn.GetDataTable(SQL.ToString(), comparms);
                        // Order_Received comes from the RFQ's Quoted_At when that value is
                        // present. It is formatted through Core_Date.PelroRioDateTime; with no
                        // quote time it stays "".
                        if (dt.Rows.Count > 0 && dt.Rows[0]["Quoted_At"] != null && dt.Rows[0]["Quoted_At"].ToString() != "")
                        {
                            O_RFQ_Quoted_At = Core_Date.PelroRioDateTime(dt.Rows[0]["Quoted_At"].ToString());
                        }
                        SQL = new StringBuilder();
                        parm[0] = oConn.GetINParameter("@RFQId", RFQIDorDEALNO, DbType.String);
                        parm[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                        parm[2] = oConn.GetINParameter("@LoginID", LoginID ?? "", DbType.String);
                        parm[3] = oConn.GetINParameter("@OrderReceived", O_RFQ_Quoted_At ?? "", DbType.String);

                        // The new row's profile is 'NDDC' and Created_At is the server time.
                        SQL.AppendLine("insert into ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Compliance_Update (RFQ_ID,Dealer_profile,Entity_Id,Order_Received,Created_At,Created_By) values (@RFQId,'NDDC',@EntityID,@OrderReceived,GETDATE(),@LoginID )");
                    }
                }
                else
                {
                    SQL = new StringBuilder();
                    // For a deal, the quote and entry times come from the DCD_RFQ row whose
                    // DealNum matches, joined to its Processing_Status row. Only RFQs with
                    // RFQ_Status 'D' qualify.
                    SQL.AppendLine("select Quoted_At,Entered_At from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DCD_RFQ " + DB_Com_Methods.WNLC() + " , ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Processing_Status PS " + DB_Com_Methods.WNLC() + " where DealNum=@Deal_No and RFQ_Status='D' and DealNum = Deal_Num");
                    comparms[0] = oConn.GetINParameter("@Deal_No", RFQIDorDEALNO, DbType.String);
                    dt = oConn.GetDataTable(SQL.ToString(), comparms);
                    if (dt.Rows.Count > 0 && dt.Rows[0]["Quoted_At"] != null && dt.Rows[0]["Quoted_At"].ToString() != "")
                    {
                        // Entered_At is converted only when Quoted_At is present. With no quote
                        // time, both Order_Received and Order_Confirmed are inserted as "".
                        O_RFQ_Quoted_At = Core_Date.PelroRioDateTime(dt.Rows[0]["Quoted_At"].ToString());
                        O_Deal_Entered_At = Core_Date.PelroRioDateTime(dt.Rows[0]["Entered_At"].ToString());
                    }
                    DataTable res = new DataTable("dtres");
                    IDbDataParameter[] parmss = new IDbDataParameter[2];
                    SQL = new StringBuilder();
                    // Looks for an existing compliance row by deal number to choose between update
                    // and insert.
                    SQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Compliance_Update " + DB_Com_Methods.WNLC() + " where Deal_No = @Deal_No");
                    parmss[0] = oConn.GetINParameter("@Deal_No", RFQIDorDEALNO, DbType.String);
                    DataTable resdtcompliance = oConn.GetDataTable(SQL.ToString(), parmss);
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    if (resdtcompliance.Rows.Count > 0)
                    {
                        parm[0] = oConn.GetINParameter("@Deal_No", RFQIDorDEALNO, DbType.String);
                        parm[2] = oConn.GetINParameter("@LoginID", LoginID ?? "", DbType.String);
                        SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Compliance_Update " + DB_Com_Methods.WRLC());
                        // An existing deal row gets profile 'DDC' and a fresh updater and time;
                        // its order timestamps are left unchanged.
                        SQL.AppendLine(" SET Dealer_profile = 'DDC' ");
                        SQL.AppendLine(" , Updated_At = GETDATE() ");
                        SQL.AppendLine(" , Updated_By = @LoginID ");
                        SQL.AppendLine(" WHERE Deal_No =@Deal_No ");
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        parm[0] = oConn.GetINParameter("@Deal_No", RFQIDorDEALNO, DbType.String);
                        parm[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                        parm[2] = oConn.GetINParameter("@LoginID", LoginID ?? "", DbType.String);
                        parm[3] = oConn.GetINParameter("@OrderReceived", O_RFQ_Quoted_At ?? "", DbType.String);
                        parm[4] = oConn.GetINParameter("@OrderConfirmed", O_Deal_Entered_At ?? "", DbType.String);
                        // A new deal row gets both order timestamps, unlike the RFQ insert, which
                        // has no Order_Confirmed.
                        SQL.AppendLine("insert into ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Compliance_Update (Deal_No,Dealer_profile,Entity_Id,Order_Received,Order_Confirmed,Created_At,Created_By) values (@Deal_No,'DDC',@EntityID,@OrderReceived,@OrderConfirmed,GETDATE(),@LoginID)");
                    }
                }
                // Runs whichever statement one of the four branches built; the bool from
                // ExecuteSQL is returned as is.
                if (oConn.ExecuteSQL(SQL.ToString(), parm))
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
                oLogger.LogErrorMessage("Error in function 'DB_Set_ComplianceDetails' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the leg rows that USP_Get_DealsLeg_Details gives for the pair of DCD and FXO RFQ
        /// ids; both are sent as strings.
        /// </summary>
        public DataTable DB_Get_Leg_Details(string DCDRFQID, string FXORFQID)
        {
            try
            {
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parm = new IDbDataParameter[3];
                parm[0] = oConn.GetINParameter("@DCDRFQID", DCDRFQID, DbType.String);
                parm[1] = oConn.GetINParameter("@FXORFQID", FXORFQID, DbType.String);
                return oConn.GetDataTableFromStProc("USP_Get_DealsLeg_Details", parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Leg_Details' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Maps an FMID to customer records on the customer database. CustomerDetails_Misc is
        /// joined to Customer_Additional_Information on customer id, and each match returns its
        /// first external id as CIF along with the CustomerID.
        /// </summary>
        public DataTable DB_Get_Customer_Details(string FMID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  Select cdm_external_id_1 as CIF, CAI_Customer_ID as CustomerID from "+PELRORIO_DBN.Instance().CustomerDbName+"..customerdetails_misc with (NOLOCK) ");
                SQL.Append("  inner join "+PELRORIO_DBN.Instance().CustomerDbName+"..Customer_Additional_Information with (NOLOCK) on CAI_Customer_ID = CDM_Customer_ID where CAI_FMID = @FMID ");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@FMID", FMID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Customer_Details' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Marks an RFQ as trade-recommended, links the RFQ to the note, and creates the note's
        /// tokens, all in one transaction on the common database. It returns true only after
        /// commit; any failed step rolls back and returns false. It has no finally block, so oConn
        /// stays assigned after the call.
        /// </summary>
        public bool DB_Save_TradeRecommendation(string RFQID, int NoteMasterID, string UserID)
        {

            try
            {
                string query = string.Empty;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                query += " UPDATE DCD_RFQ with(ROWLOCK)  ";
                query += " SET TradeRecommendationYN ='Y'";
                query = query + " where RFQ_Id= @RFQID";
                // DCD_RFQ is named without a database prefix, so it resolves in the database the
                // accessor opened on, the common database.
                if (oConn.ExecuteSQL(query, GetStringParms("@RFQID", RFQID)))
                {
                    query = string.Empty;
                    query = query + " UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master with(ROWLOCK) ";
                    query = query + " SET DCDRFQId=@RFQID";
                    query = query + " where Note_Master_Id=" + NoteMasterID.ToString();
                    // The RFQ id is bound as a parameter; the note id is an int written into the
                    // text.
                    if (oConn.ExecuteSQL(query, GetStringParms("@RFQID", RFQID)))
                    {
                        // Passing the open accessor makes the token inserts part of this
                        // transaction, so a token failure also undoes both updates.
                        if (DB_InsertToken(NoteMasterID, UserID, oConn))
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
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Save_TradeRecommendation' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Saves a multi-RFQ price log and then links the new RFQ number to its note and its parent
        /// RFQ. RFQID 0 means a number is reserved first. The XML's first row decides which links
        /// are made, through UnlockRFQ, NoteMaster_ID, Login_Id, ParentRFQNumber and
        /// DIfromTradeIdea. The RFQ number is returned on every non-exception path, whether or not
        /// the link updates succeeded.
        /// </summary>
        public Int64 DB_Save_PriceLog_WithNoteMastrID(string strXML,Int64 RFQID)
        {
            string query = string.Empty;
            bool isQueryExecutionStarted = false;
            bool saveDataSuccessfulFlag = true;
            try
            {
                // A zero id is replaced by the next value from Get_Latest_DCDRFQID. If that
                // procedure fails, the id stays 0 and the save goes ahead with 0.
                if (RFQID == 0)
                {
                    DB_GetLatestRFQDealNumber(ref RFQID);
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Read Xml data to get Note_Master_ID and UnlockRFQ values
                DataSet dsDeals = new DataSet();
                // The header row is read from the same XML sent to the procedure. Setting
                // XmlResolver to null keeps the reader from resolving external entities.
                XmlTextReader reader = new XmlTextReader(new StringReader(strXML));
                reader.XmlResolver = null;
                dsDeals.ReadXml(reader);

                DataTable dt = dsDeals.Tables[0];

                // isQueryExecutionStarted records that a transaction was begun, so the catch rolls
                // back only in that case.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                isQueryExecutionStarted = true;

                IDbDataParameter[] parm = new IDbDataParameter[3];
                    parm[0] = oConn.GetINParameter("@xmlDeals", strXML, DbType.String);
                    parm[1] = oConn.GetINParameter("@RFQID", RFQID.ToString(), DbType.String);
                    // The procedure's work is committed immediately; the link updates after this
                    // point run separately.
                    if (oConn.ExecuteStoredProc("usp_RFQ_XML_Multi", parm))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                        saveDataSuccessfulFlag = true;
                    }
                    else
                    {
                        saveDataSuccessfulFlag = false;
                    }


                if (saveDataSuccessfulFlag)
                {
                    query = "";
                    // When UnlockRFQ starts with Y, the user's DI lock on the note is released
                    // first. That call opens and nulls oConn itself, so each branch below opens a
                    // fresh accessor.
                    if (dt.Rows[0]["UnlockRFQ"].ToString().StartsWith("Y"))
                    {
                        DB_UnLockNoteMasterIDForDI(dt.Rows[0]["NoteMaster_ID"].ToString(), dt.Rows[0]["Login_Id"].ToString());
                    }
                    query = "";
                    // Three cases. With no parent RFQ, the note gets DCDRFQId = RFQID. With a
                    // parent and DIfromTradeIdea = "Y", the note is updated and the new RFQ
                    // records itself as its own parent. With any other parent case, the new RFQ's
                    // ParentRFQNumber is set to the parent.
                    if (dt.Rows[0]["ParentRFQNumber"].ToString() == "")
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        query += " UPDATE note_Master with(ROWLOCK) ";
                        // RFQID is numeric and written into the text; the note id is bound later
                        // as @NoteMasterID.
                        query = query + " SET DCDRFQId=" + RFQID.ToString();
                        query = query + " where Note_Master_Id=@NoteMasterID";
                    }
                    else if (dt.Rows[0]["ParentRFQNumber"].ToString() != "" && dt.Rows[0]["DIfromTradeIdea"].ToString() == "Y")
                    {
                        // Trade-idea case: the note is updated here first, and the query is then
                        // replaced with the DCD_RFQ update that the shared ExecuteSQL below runs.
                        // Example: RFQID 7001 sets ParentRFQNumber and RFQ_Misc2 of RFQ 7001 to
                        // 7001.
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        query += " UPDATE note_Master with(ROWLOCK) ";
                        query = query + " SET DCDRFQId=" + RFQID.ToString();
                        query = query + " where Note_Master_Id=@NoteMasterID";
                        if (oConn.ExecuteSQL(query, GetStringParms("@NoteMasterID", dt.Rows[0]["NoteMaster_ID"].ToString())))
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            query = "";
                            query += " UPDATE DCD_RFQ with(ROWLOCK)  ";
                            query = query + " SET ParentRFQNumber =" + RFQID.ToString();
                            query = query + " ,RFQ_Misc2 = " + RFQID.ToString();
                            query = query + " where RFQ_Id=" + RFQID.ToString();
                        }
                    }
                    else
                    {
                        // Example: parent "6990" and new RFQID 7001 give RFQ 7001 ParentRFQNumber
                        // 6990.
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        query += " UPDATE DCD_RFQ with(ROWLOCK)  ";
                        query = query + " SET ParentRFQNumber =@ParentRFQNumber";
                        query = query + " where RFQ_Id=" + RFQID.ToString();
                    }

                    // Both values are always bound; each query uses only the ones it names.
                    if (oConn.ExecuteSQL(query, GetStringParms("@NoteMasterID", dt.Rows[0]["NoteMaster_ID"].ToString(), "@ParentRFQNumber", dt.Rows[0]["ParentRFQNumber"].ToString())))
                    {
                        // With a parent, RFQ_Misc2 = RFQID is written to the new RFQ in the
                        // trade-idea case and to the parent RFQ otherwise. The note then records
                        // the new RFQ in New_RFQ_NO.
                        if (dt.Rows[0]["ParentRFQNumber"].ToString() != "")
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            query = "";
                            query += " UPDATE DCD_RFQ with(ROWLOCK)  ";
                            query = query + " SET RFQ_Misc2=" + RFQID.ToString();
                            if (dt.Rows[0]["DIfromTradeIdea"].ToString() == "Y")
                            {
                                query = query + " where RFQ_Id=" + RFQID.ToString();
                            }
                            else
                            {
                                query = query + " where RFQ_Id=@ParentRFQNumber";
                            }
                            if (oConn.ExecuteSQL(query, GetStringParms("@ParentRFQNumber", dt.Rows[0]["ParentRFQNumber"].ToString())))
                            {
                                query = "";
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                query += " UPDATE note_Master with(ROWLOCK) ";
                                // Example: RFQID 7001 sets New_RFQ_NO to 7001 on the note from the
                                // XML.
                                query = query + " SET New_RFQ_NO =" + RFQID.ToString();
                                query = query + "where Note_Master_Id=@NoteMasterID";
                                if (oConn.ExecuteSQL(query, GetStringParms("@NoteMasterID", dt.Rows[0]["NoteMaster_ID"].ToString())))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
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
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        // The RFQ number goes back to the caller however the link updates ended.
                        return RFQID;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return RFQID;
                    }

                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return RFQID;
                }

            }
            catch (Exception ex)
            {
                // A rollback is attempted only when an accessor exists and the transaction was
                // begun; an exception before that point is just logged and rethrown.
                if (oConn != null)
                {
                    if (isQueryExecutionStarted)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                oLogger.LogErrorMessage("Error in function 'DB_Save_PriceLog_WithNoteMastrID' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        

        /// <summary>
        /// Reserves one RFQ id of product type DCDRFQ through Get_Latest_DCDRFQID on the DCD
        /// database and writes it into the ref argument. A failed call or a null or blank output
        /// yields 0 instead of an error.
        /// </summary>
        public void DB_GetLatestRFQDealNumber(ref Int64 O_LatestRFQDealNumber)
        {

            IDbDataParameter[] parm = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                parm[0] = oConn.GetINParameter("@PRODUCTTYPE", "DCDRFQ", DbType.String);
                parm[1] = oConn.GetINParameter("@CountOfRFQs", "1", DbType.String);
                // The new id comes back as a string output of size 100 and is parsed as Int64
                // below.
                parm[2] = oConn.GetOUTParameter("@LastRFQId", 100, DbType.String);

                if ((oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + "..Get_Latest_DCDRFQID", parm)))
                {
                    // DBNull and whitespace-only output are both treated as no id. Example: " "
                    // gives 0 and "7001" gives 7001.
                    if (Convert.IsDBNull(parm[2].Value) || parm[2].Value.ToString().Trim() == "")
                    {
                        O_LatestRFQDealNumber = 0;
                    }
                    else
                    {
                        O_LatestRFQDealNumber = Convert.ToInt64(parm[2].Value.ToString());
                    }
                }
                else
                {
                    O_LatestRFQDealNumber = 0;
                }
                return;
            }
            catch (Exception ex)
            {
                // The ref argument is set to 0 before the exception is rethrown, so a caller that
                // catches the exception sees 0 rather than a stale id.
                O_LatestRFQDealNumber = 0;
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves a route-to-dealer lifecycle XML through usp_DealLifeCycle_XML and commits. When
        /// the procedure reports TransactionStatus 1, the note's tokens are then inserted. The
        /// result is true only if both steps succeed.
        /// </summary>
        public bool DB_Save_RouteToDealerRFQ(string sDealLifeCycleXSD, string DCDRFQID, string Note_Master_ID,string UserID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[5];
                parm[0] = oConn.GetINParameter("@xmlData", sDealLifeCycleXSD, DbType.String);
                parm[1] = oConn.GetINParameter("@DCDRFQID", DCDRFQID, DbType.String);
                parm[2] = oConn.GetOUTParameter("@TransactionStatus", 100, DbType.Int32);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The commit happens before the status is checked, so the lifecycle data stays
                // saved even when the token step is skipped or fails.
                if (oConn.ExecuteStoredProc("usp_DealLifeCycle_XML", parm))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // An empty status, or any value other than "1", returns false without creating
                    // tokens.
                    if (parm[2].Value == null || Convert.ToString(parm[2].Value) == "")
                    {
                        return false;
                    }
                    else if (Convert.ToString(parm[2].Value) == "1")
                    {
                        // Note_Master_ID must parse as Int32. The token inserts run on the same
                        // accessor after the commit, so each of them commits on its own.
                        if (DB_InsertToken(Convert.ToInt32(Note_Master_ID), UserID, oConn))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Save_RouteToDealerRFQ' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
            }

        }

        /// <summary>
        /// Asks the common database function dbo.enableRePriceButton whether the reprice button
        /// applies to a note. It returns true only when the function's value, read as text, is
        /// exactly "True".
        /// </summary>
        public bool DB_GetPriceButtonProperty(string sNoteMasterId)
        {
            string query = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                query = "";
                // The function is called through a one-column select, aliased ButtonDetail.
                query = query + "select dbo.enableRePriceButton(@NoteMasterId) as ButtonDetail ";
                dt = new DataTable("RepriceButton");
                dt = oConn.GetDataTable(query.ToString(), GetStringParms("@NoteMasterId", sNoteMasterId));
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (dt.Rows.Count > 0)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    // A bit result arrives as a .NET bool and converts to "True" or "False". Any
                    // other type or text, or null, gives false.
                    if (Convert.ToString(dt.Rows[0]["ButtonDetail"]) == "True")
                    {
                        return true;
                    }
                    else
                    {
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
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_GetPriceButtonProperty' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Saves CSC deal details through uspCSCSaveDealDetails and returns the token id the
        /// procedure outputs. KYCTokenID is "0" when the procedure fails or the output is empty.
        /// </summary>
        public DC_Resp_KYCTokenID DB_GetKYCTokenID(DC_Req_SaveKYCTokenDetails oReq)
        {
            DC_Resp_KYCTokenID obj = new DC_Resp_KYCTokenID();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oConn.GetINParameter("@xmlDeals", oReq.CSCSaveDetailsXML, DbType.String);
                parm[1] = oConn.GetOUTParameter("@TokenID", 100, DbType.Int32);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteStoredProc("uspCSCSaveDealDetails", parm))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // The commit has already happened, so a "0" token id does not mean the data
                    // was rolled back.
                    if (parm[1].Value == null || Convert.ToString(parm[1].Value) == "")
                    {
                        obj.KYCTokenID = "0";
                    }
                    else
                    {
                        obj.KYCTokenID = Convert.ToString(parm[1].Value);
                        return obj;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    obj.KYCTokenID = "0";
                    return obj;
                }
                obj.KYCTokenID = "0";
                return obj;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Save_CSC_DealsDetails' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Saves a package pricer header and its legs as XML through usp_Save_Package_Pricer_XML.
        /// PQR_ID identifies the package to save, and the id it was saved under comes back as an
        /// output parameter. The result carries that id with retVal true, or -1 with retVal false.
        /// </summary>
        public DC_PackagePricerSave DB_Save_PackagePricer(string XMLSettings, string XMLPackageLegs, Int64 PQR_ID, Int64 legCount, string PQR_Caption, DateTime CreatedAt, string CreatedBy)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DC_PackagePricerSave xResult = new DC_PackagePricerSave();
                IDbDataParameter[] parm = new IDbDataParameter[8];
                // Numbers and the date are handed over as text with DbType Int64 or DateTime, so
                // the provider converts them back.
                parm[0] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.Int64);
                parm[1] = oConn.GetINParameter("@XMLSettings", XMLSettings.ToString(), DbType.String);
                parm[2] = oConn.GetINParameter("@legCount", legCount.ToString(), DbType.Int64);
                parm[3] = oConn.GetINParameter("@PQR_Caption", PQR_Caption.ToString(), DbType.String);
                parm[4] = oConn.GetINParameter("@CreatedBy", CreatedBy.ToString(), DbType.String);
                parm[5] = oConn.GetINParameter("@CreatedAt", CreatedAt.ToString(), DbType.DateTime);
                parm[6] = oConn.GetINParameter("@XMLPackageLegs", XMLPackageLegs.ToString(), DbType.String);
                parm[7] = oConn.GetOUTParameter("@OUTPUT_PQR_ID", 500, DbType.Int64);
                if (oConn.ExecuteStoredProc("usp_Save_Package_Pricer_XML", parm))
                {
                    // An empty output id counts as failure even when the procedure call succeeded;
                    // otherwise the text must parse as Int64.
                    if (parm[7].Value.ToString() == "")
                    {
                        xResult.PQR_ID = -1;
                        xResult.retVal = false;
                    }
                    else { xResult.PQR_ID = Int64.Parse(parm[7].Value.ToString()); xResult.retVal = true; }
                }
                else
                {
                    xResult.PQR_ID = -1;
                    xResult.retVal = false;
                }
                return xResult;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Save_PackagePricer' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Lists saved packages for a login, an optional PQR id and a date range, with a flag to
        /// ignore the dates. All filters go to usp_Get_Package_Pricer_Master_Data as strings.
        /// </summary>
        public DC_PackagePricerMaster[] DB_Get_PackagePricer_master(string CreatedBy, string PQR_ID, string FromDate, string ToDate, string IgnoreDateFlag)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[5];
                parm[0] = oConn.GetINParameter("@Login_ID", CreatedBy.ToString(), DbType.String);
                parm[1] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.String);
                parm[2] = oConn.GetINParameter("@FromDate", FromDate.ToString(), DbType.String);
                parm[3] = oConn.GetINParameter("@ToDate", ToDate.ToString(), DbType.String);
                parm[4] = oConn.GetINParameter("@IgnoreDateFlag", IgnoreDateFlag.ToString(), DbType.String);
                // The ToList extension maps each returned row to DC_PackagePricerMaster before the
                // list is turned into an array.
                return oConn.GetDataTableFromStProc("usp_Get_Package_Pricer_Master_Data", parm).ToList<DC_PackagePricerMaster>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PackagePricer_master' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the stored settings rows of one package, mapped to DC_PackagePricerSettings.
        /// </summary>
        public DC_PackagePricerSettings[] DB_Get_PackagePricer_Settings(string PQR_ID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_Package_Pricer_Settings_Data", parm).ToList<DC_PackagePricerSettings>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PackagePricer_Settings' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the legs of one package, mapped to DC_PackagePricerLegs.
        /// </summary>
        public DC_PackagePricerLegs[] DB_Get_PackagePricer_Legs(string PQR_ID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_Package_Pricer_Legs_Data", parm).ToList<DC_PackagePricerLegs>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PackagePricer_Legs' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Updates the premiums of a package's legs by passing all leg rows at once to
        /// usp_Update_Package_Premium.
        /// </summary>
        public bool DB_UpdatePackagePremium(string PQR_ID, DataTable dtPackage_Pricer)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.String);
                // A SqlParameter holding a DataTable is sent as a table-valued parameter. The
                // table's columns must line up with the procedure's table type, and
                // DB_GetUDTSchema can supply an empty table shaped that way.
                parm[1] = new SqlParameter("@dtPackage_Pricer_legs", dtPackage_Pricer);
                return oConn.ExecuteStoredProc("usp_Update_Package_Premium", parm);
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_UpdatePackagePremium' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }

        }
       

        /// <summary>
        /// Returns an empty DataTable with the columns of a user-defined table type by declaring a
        /// variable of that type and selecting from it. The same table is written to o_dt and
        /// returned.
        /// </summary>
        public DataTable DB_GetUDTSchema(string I_sUDTName, ref DataTable o_dt)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // The type name is written straight into the text, so it must be a valid type name
                // in the common database. Example: "dbo.SomeLegType" gives "DECLARE @udt AS
                // dbo.SomeLegType".
                strSQL.AppendLine("DECLARE @udt AS " + I_sUDTName);
                strSQL.AppendLine(" SELECT * FROM  @udt");
                o_dt = oConn.GetDataTable(strSQL.ToString());
                return o_dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUDTSchema' " + ex.InnerException.ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Same contract as DB_Save_PackagePricer, except the legs are passed as a table-valued
        /// parameter to usp_Save_Package_Pricer_UDT. The method also sets a success or failure
        /// message in ErrorMsg.
        /// </summary>
        internal DC_PackagePricerSave DB_Save_PackagePricer_UDT(string XMLSettings, DataTable dtPackage_Pricer, Int64 PQR_ID, Int64 legCount, string PQR_Caption, DateTime CreatedAt, string CreatedBy)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DC_PackagePricerSave xResult = new DC_PackagePricerSave();
                IDbDataParameter[] parm = new IDbDataParameter[8];
                parm[0] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.Int64);
                parm[1] = oConn.GetINParameter("@XMLSettings", XMLSettings.ToString(), DbType.String);
                parm[2] = oConn.GetINParameter("@legCount", legCount.ToString(), DbType.Int64);
                parm[3] = oConn.GetINParameter("@PQR_Caption", PQR_Caption.ToString(), DbType.String);
                parm[4] = oConn.GetINParameter("@CreatedBy", CreatedBy.ToString(), DbType.String);
                parm[5] = oConn.GetINParameter("@CreatedAt", CreatedAt.ToString(), DbType.DateTime);
                // dtPackage_Pricer should have the columns of the procedure's table type, for
                // example a table obtained from DB_GetUDTSchema and then filled.
                parm[6] = new SqlParameter("@dtPackage_Pricer_legs", dtPackage_Pricer);
                parm[7] = oConn.GetOUTParameter("@OUTPUT_PQR_ID", 500, DbType.Int64);
                if (oConn.ExecuteStoredProc("usp_Save_Package_Pricer_UDT", parm))
                {                    
                    // As in the XML variant, an empty output id means failure with PQR_ID -1.
                    if (parm[7].Value.ToString() == "")
                    {
                        xResult.PQR_ID = -1;
                        xResult.retVal = false;
                        xResult.ErrorMsg = "Error while saving package";

                    }
                    else
                    {
                        xResult.PQR_ID = Int64.Parse(parm[7].Value.ToString());
                        xResult.retVal = true;
                        xResult.ErrorMsg = "Package saved successfully";

                    }
                }
                else
                {
                    xResult.PQR_ID = -1;
                    xResult.retVal = false;
                    xResult.ErrorMsg = "Error while saving package";

                }
                return xResult;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Save_PackagePricer_UDT' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Stores everything needed to book a counterparty trade through
        /// usp_Insert_Counterparty_Trade_Capture, in one call. The data covers the RFQ, order and
        /// provider ids, entity and user, the package and leg XML, and the booking options. It
        /// returns the procedure's success flag.
        /// </summary>
        public bool SaveRequiredInfoForTradeBooking(DC_SaveInfoRequiredForTradeBooking ObjReq)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[17];
                parm[0] = oConn.GetINParameter("@RFQ_ID", ObjReq.RFQID, DbType.String);
                parm[1] = oConn.GetINParameter("@DCD_RFQ_ID", ObjReq.DCDRFQID, DbType.String);
                parm[2] = oConn.GetINParameter("@Order_ID", ObjReq.OrderID, DbType.String);
                parm[3] = oConn.GetINParameter("@PP_ID", ObjReq.PIID, DbType.String);
                // EntityID and LegCount are declared as Int64 while the other values are strings.
                parm[4] = oConn.GetINParameter("@EntityID", ObjReq.EntityID, DbType.Int64);
                parm[5] = oConn.GetINParameter("@UserID", ObjReq.LoginID, DbType.String);
                parm[6] = oConn.GetINParameter("@xmlDeals", ObjReq.PackageDealXML, DbType.String);
                parm[7] = oConn.GetINParameter("@xmlDealsFX", ObjReq.LegDealXML, DbType.String);
                parm[8] = oConn.GetINParameter("@LegCount", ObjReq.LegCount, DbType.Int64);
                parm[9] = oConn.GetINParameter("@AutoGenOptionExportDetailsYN", ObjReq.AutoGenOptionExportDetailsYN, DbType.String);
                parm[10] = oConn.GetINParameter("@SaveAdditionalFields", ObjReq.SaveAdditionalFields, DbType.String);
                parm[11] = oConn.GetINParameter("@OptionExportCustomerPremiumValue", ObjReq.OptionExportCustomerPremiumValue, DbType.String);
                // Token numbering is sent as "N" and @ISDeal as "Y", the same values
                // DB_Save_Deals_V2 passes for a deal.
                parm[12] = oConn.GetINParameter("@UseTokenNumberAsDealNumber", "N", DbType.String);
                parm[13] = oConn.GetINParameter("@ReferenceNoPreFix", ObjReq.sReferenceNoPrefix, DbType.String);
                parm[14] = oConn.GetINParameter("@ISDeal", "Y", DbType.String);
                parm[15] = oConn.GetINParameter("@Note_Master_ID", ObjReq.NoteMasterID, DbType.String);
                parm[16] = oConn.GetINParameter("@Remark", ObjReq.Remarks, DbType.String);

                if (oConn.ExecuteStoredProc("usp_Insert_Counterparty_Trade_Capture", parm))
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
                oLogger.LogErrorMessage("Error in function 'SaveInfoRequiredForTradeBooking' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the text summary of one option leg computed by the scalar function
        /// dbo.MLTPRC_getlegsummary. The function takes direction, currency pair, currency-2 option
        /// type, investment currency, notional, option type and call or put, all bound as string
        /// parameters.
        /// </summary>
        public string DB_GetLegSummary(string BSdirection, string ccypair, string Ccy2OptionType, string Invccy, string Notional, string OptionType, string CallPut)
        {
            try
            {
                string strFuncForLegSummary = "MLTPRC_getlegsummary";
                string strDesForLegSummaryParams = "@BSdirection,@ccypair,@Ccy2OptionType,@Invccy,@Notional,@OptionType,@CallPut";
                IDbDataParameter[] pFunctionForLegSummary_Parms = new IDbDataParameter[7];
                string strLegSummaryResult = "";
                SQL = new StringBuilder();
                // Builds "select dbo.MLTPRC_getlegsummary(@BSdirection,@ccypair,...,@CallPut)";
                // the order of the placeholder names fixes which argument each value fills.
                SQL.AppendLine("select dbo." + strFuncForLegSummary + "(" + strDesForLegSummaryParams + ")");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                pFunctionForLegSummary_Parms[0] = oConn.GetINParameter("@BSdirection", BSdirection, DbType.String);
                pFunctionForLegSummary_Parms[1] = oConn.GetINParameter("@ccypair", ccypair, DbType.String);
                pFunctionForLegSummary_Parms[2] = oConn.GetINParameter("@Ccy2OptionType", Ccy2OptionType, DbType.String);
                pFunctionForLegSummary_Parms[3] = oConn.GetINParameter("@Invccy", Invccy, DbType.String);
                pFunctionForLegSummary_Parms[4] = oConn.GetINParameter("@Notional", Notional, DbType.String);
                pFunctionForLegSummary_Parms[5] = oConn.GetINParameter("@OptionType", OptionType, DbType.String);
                pFunctionForLegSummary_Parms[6] = oConn.GetINParameter("@CallPut", CallPut, DbType.String);

                
                // ExecuteScalar is given the empty strLegSummaryResult as its third argument, and
                // its result is converted to a string.
                strLegSummaryResult = oConn.ExecuteScalar(SQL.ToString(), pFunctionForLegSummary_Parms, strLegSummaryResult).ToString();
                return strLegSummaryResult;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetLegSummary' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the package pricer default settings; usp_Get_Package_Pricer_Default_Settings
        /// takes no parameters, so null is passed.
        /// </summary>
        public DC_PackagePricerSettings[] DB_Get_PackagePricer_DefaultSettings()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTableFromStProc("usp_Get_Package_Pricer_Default_Settings", null).ToList<DC_PackagePricerSettings>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PackagePricer_DefaultSettings' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Saves the package pricer defaults. It sends the thirteen setting properties, each
        /// converted with ToString, to usp_Update_Package_Pricer_Default_Settings and returns the
        /// procedure's success flag.
        /// </summary>
        public bool DB_UpdatePackagePricerDefaultSettings(DC_PackagePricerSettings oPackageDefaultSettings)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[13];
                parm[0] = oConn.GetINParameter("@DatesCompute_YN", oPackageDefaultSettings.DatesCompute_YN.ToString(), DbType.String);
                parm[1] = oConn.GetINParameter("@DatesDisplay_YN", oPackageDefaultSettings.DatesDisplay_YN.ToString(), DbType.String);
                parm[2] = oConn.GetINParameter("@ForwardCompute_YN", oPackageDefaultSettings.ForwardCompute_YN.ToString(), DbType.String);
                parm[3] = oConn.GetINParameter("@ForwardDisplay_YN", oPackageDefaultSettings.ForwardDisplay_YN.ToString(), DbType.String);
                parm[4] = oConn.GetINParameter("@GreeksCompute_YN", oPackageDefaultSettings.GreeksCompute_YN.ToString(), DbType.String);
                parm[5] = oConn.GetINParameter("@GreeksDisplay_YN", oPackageDefaultSettings.GreeksDisplay_YN.ToString(), DbType.String);
                parm[6] = oConn.GetINParameter("@SmartFormula_YN", oPackageDefaultSettings.SmartFormula_YN.ToString(), DbType.String);
                parm[7] = oConn.GetINParameter("@TwoWay_YN", oPackageDefaultSettings.TwoWay_YN.ToString(), DbType.String);
                parm[8] = oConn.GetINParameter("@LegSummary_YN", oPackageDefaultSettings.LegSummary_YN.ToString(), DbType.String);
                parm[9] = oConn.GetINParameter("@InputSpread", oPackageDefaultSettings.InputSpread.ToString(), DbType.String);
                parm[10] = oConn.GetINParameter("@PricingSource", oPackageDefaultSettings.PricingSource.ToString(), DbType.String);
                parm[11] = oConn.GetINParameter("@SaveEachRFQ_YN", oPackageDefaultSettings.SaveEachRFQ_YN.ToString(), DbType.String);
                parm[12] = oConn.GetINParameter("@AdditionalFields_YN", oPackageDefaultSettings.AdditionalFields_YN.ToString(), DbType.String);

                return oConn.ExecuteStoredProc("usp_Update_Package_Pricer_Default_Settings", parm);
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_UpdatePackagePricerDefaultSettings' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }

        }
        /// <summary>
        /// Deletes one package by PQR id through usp_Delete_Package_Pricer and returns its success
        /// flag.
        /// </summary>
        public bool DB_DeletePackage(Int64 PQR_ID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oConn.GetINParameter("@PQR_ID", PQR_ID.ToString(), DbType.Int64);
                return oConn.ExecuteStoredProc("usp_Delete_Package_Pricer", parm);
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_DeletePackage' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// Returns the CAI_ClientType of the customer that matches both the FMID and the CIF; ""
        /// when nothing matches.
        /// </summary>
        public string DB_GetClientType(string StrCIF, string StrFMID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  select CAI_ClientType from "+PELRORIO_DBN.Instance().CustomerDbName+"..Customer_Additional_Information(NOLOCK) ");
                SQL.Append("  WHERE CAI_FMID = @CAI_FMID  ");
                // The CIF is resolved to a customer id by a subquery compared with "=". More than
                // one CustomerDetails_Misc row with that external id makes SQL Server raise an
                // error.
                SQL.Append(" and CAI_Customer_ID = (select CDM_Customer_ID from "+PELRORIO_DBN.Instance().CustomerDbName+"..CustomerDetails_Misc where CDM_External_ID_1 = @CDM_External_ID) ");

                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oConn.GetINParameter("@CAI_FMID", StrFMID, DbType.String);
                parm[1] = oConn.GetINParameter("@CDM_External_ID", StrCIF, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetClientType' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Tells whether a package caption is already in use, comparing upper-cased captions so
        /// that "Eur Pack" and "EUR PACK" clash.
        /// </summary>
        public bool DB_CheckIsPackageExists(string PQR_Caption)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@PQR_Caption", PQR_Caption.ToString().ToUpper(), DbType.String);

                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT COUNT(*) AS PackageCount FROM ");
                SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Option_Package_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE UPPER(PQR_Caption) = @PQR_Caption");
                dt = oConn.GetDataTable(SQL.ToString(), parm);

                // Only a count of exactly 0 returns false; a null or empty result falls through to
                // true.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // COUNT(*) returns an int, so the cell is cast directly to int.
                    if ((int)dt.Rows[0]["PackageCount"] == 0)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DeletePackage' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Releases DI locks of type DCDRFQ held by one login by deleting rows from LOCKSTATUS, and
        /// returns the delete result.
        /// </summary>
        public bool DB_UnLockNoteMasterIDForDI(string NoteMasterID, string LoginID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parm[1] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                SQL = new StringBuilder();
                SQL.AppendLine(" DELETE FROM LOCKSTATUS ");
                SQL.AppendLine(" where ObjectType ='DCDRFQ' and ObjectCode='DI' ");
                SQL.AppendLine(" and LockedBy = @LoginID");
                // With an empty NoteMasterID, no ObjectID filter is added, so every DI lock of
                // that login is removed, not just one note's.
                if (NoteMasterID != "")
                {
                    SQL.AppendLine(" and ObjectID = @NoteMasterID ");
                }
                

                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UnLockNoteMasterIDForDI' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Maps an entity code to its Entity_Id from Entity_Master; "" when the code is unknown.
        /// </summary>
        public string DB_GetEntityID(string StrEntityCode)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  select Entity_Id from "+PELRORIO_DBN.Instance().CommonDBName+"..Entity_Master(NOLOCK) ");
                SQL.Append("  WHERE Entity_Code = @Entity_Code  ");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@Entity_Code", StrEntityCode, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    return (dt.Rows[0][0].ToString());
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetEntityID' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        public string DB_GetCurrentSpotRate(string StrCcy, string StrCcy2)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[3];
                DataTable dt = new DataTable();
                SQL = new StringBuilder();
                // StrCcy fills both currency arguments of the function, and '1' is written as a
                // literal in the text.
                SQL.AppendLine("select dbo.Pelrorio_USDEqvNotional(@Ccy,@Ccy,'1')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@DealNotional", StrCcy, DbType.String);
                parm[1] = oConn.GetINParameter("@ValidationCcy", StrCcy2, DbType.String);
                parm[2] = oConn.GetINParameter("@DealNotional", "1", DbType.String);
                // Only the @Ccy parameter built by GetStringParms is sent with the query.
                dt = oConn.GetDataTable(SQL.ToString(), GetStringParms("@Ccy", StrCcy));
                if (dt.Rows.Count > 0)
                {
                    return (dt.Rows[0][0].ToString());
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCurrentSpotRate' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Writes the premium direction fields and the exotic remark of a note onto all DealsFX
        /// legs of one deal, selected by Misc_Long4. It returns the update result.
        /// </summary>
        public bool DB_SaveFXDAdditionalFields(DC_Note_Master oReq, string DealNo)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[4];
                SQL = new StringBuilder();
                // DealsFX is named with the DCD database prefix, so the update resolves there even
                // though the accessor opens on the common database.
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                SQL.AppendLine(" SET IBPremDir = @IBPremDir");
                SQL.AppendLine(" , ClientPremDir = @ClientPremDir");
                SQL.AppendLine(" , opt_Export_ready_yn = @ExoticRemark");
                SQL.AppendLine(" WHERE Misc_Long4 = @DealNo");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@IBPremDir", oReq.IBPremDir, DbType.String);
                parm[1] = oConn.GetINParameter("@ClientPremDir", oReq.ClientPremDir, DbType.String);
                parm[2] = oConn.GetINParameter("@ExoticRemark", oReq.Exotic_Remark, DbType.String);
                parm[3] = oConn.GetINParameter("@DealNo", DealNo, DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_SaveFXDAdditionalFields' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Replaces the Remarks of one Note_Master row; the remark text and the note id are both
        /// bound as parameters.
        /// </summary>
        public bool DB_SaveRemark(String remark, string NMID)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[2];
                SQL = new StringBuilder();
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(ROWLOCK)");
                SQL.AppendLine(" SET Remarks = @remark");
                SQL.AppendLine(" WHERE Note_Master_Id = @NMID");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@remark", remark, DbType.String);
                parm[1] = oConn.GetINParameter("@NMID", NMID, DbType.String);
               
                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_SaveRemark' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Logs one imported trade message with its external and internal message ids and
        /// references and any error. The event name is stored in STIT_Misc1, which
        /// DB_UpdateBrarariaTrade_ImportTracking later uses as part of its key.
        /// </summary>
        public bool DB_SaveBrarariaTrade_ImportTracking(string ExtMsgId, string ExtRefNumber,string MMMsgId, string MMRefNumber, string ErrorMessage,string ErrorCode,string Event)
        {
            // Every value is bound as a parameter and STIT_CreatedAt takes the server's GETDATE(),
            // so the row's time is the database's.
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[7];
                SQL = new StringBuilder();

                SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Brararia_Trade_Import_Tracker " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" (STIT_ExtMsgId, STIT_ExtRefNumber, STIT_CreatedAt, STIT_MMMsgId, STIT_MMRefNumber,STIT_ErrorCode,STIT_ErrorMessage, STIT_Misc1 ) ");
                SQL.AppendLine(" VALUES ");
                SQL.AppendLine(" (@ExtMsgId, @ExtRefNumber, GETDATE(),@MMMsgId, @MMRefNumber, @ErrorCode, @ErrorMessage, @STIT_Misc1 ) ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@ExtMsgId", ExtMsgId, DbType.String);
                parm[1] = oConn.GetINParameter("@ExtRefNumber", ExtRefNumber, DbType.String);
                parm[2] = oConn.GetINParameter("@MMMsgId", MMMsgId, DbType.String);
                parm[3] = oConn.GetINParameter("@MMRefNumber", MMRefNumber, DbType.String);
                parm[4] = oConn.GetINParameter("@STIT_Misc1", Event, DbType.String);
                parm[5] = oConn.GetINParameter("@ErrorCode", ErrorCode, DbType.String);
                parm[6] = oConn.GetINParameter("@ErrorMessage", ErrorMessage, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_SaveBrarariaTrade_ImportTracking' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Updates the tracker rows that match an external reference and event. It overwrites their
        /// internal reference, error code and error message, and every matching row is changed.
        /// </summary>
        public bool DB_UpdateBrarariaTrade_ImportTracking(string MMRefNumber, string ErrorCode, string ErrorMessage, string ExtRefNumber, string Event)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[5];
                SQL = new StringBuilder();
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Brararia_Trade_Import_Tracker WITH(ROWLOCK)");
                SQL.AppendLine(" SET STIT_MMRefNumber = @MMRefNumber");
                SQL.AppendLine(" , STIT_ErrorCode = @ErrorCode");
                SQL.AppendLine(" , STIT_ErrorMessage = @ErrorMessage");
                // The event is matched against STIT_Misc1, the column
                // DB_SaveBrarariaTrade_ImportTracking fills from its Event argument.
                SQL.AppendLine(" WHERE STIT_ExtRefNumber = @ExtRefNumber and STIT_Misc1 = @Event");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@MMRefNumber", MMRefNumber, DbType.String);
                parm[1] = oConn.GetINParameter("@ErrorCode", ErrorCode, DbType.String);
                parm[2] = oConn.GetINParameter("@ExtRefNumber", ExtRefNumber, DbType.String);
                parm[3] = oConn.GetINParameter("@ErrorMessage", ErrorMessage, DbType.String);
                parm[4] = oConn.GetINParameter("@Event", Event, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateBrarariaTrade_ImportTracking' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Maps a value stored in DealerMisc.Misc5 to its DealerId; "" when no dealer matches.
        /// </summary>
        public string DB_DealerID(string PSID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  select DealerId from " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc(NOLOCK) ");
                SQL.Append("  WHERE Misc5 = @PSID  ");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@PSID", PSID, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    return (dt.Rows[0][0].ToString());
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DealerID' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Sets the exercise type on the legs of both the new unwind deal and the original deal.
        /// The original is found through the old note's PelroRioTradeNo. For types A and O, the
        /// TRADE tokens then move to a close-out queue.
        /// </summary>
        public bool DB_UpdateExerciseType_Unwinde(string oldNotemaster, string newDealNo, string strExerciseType)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parm = new IDbDataParameter[3];
                parm[0] = oConn.GetINParameter("@NoteMaster", oldNotemaster, DbType.String);
                parm[1] = oConn.GetINParameter("@NewDealNumber", newDealNo, DbType.String);
                parm[2] = oConn.GetINParameter("@Exercise_Type", strExerciseType, DbType.String);
                SQL = null;
                SQL = new StringBuilder();
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                SQL.AppendLine(" SET exercise_type = @Exercise_Type");
                // Example: new deal 1200 and an old note whose PelroRioTradeNo is 1051 update legs
                // where Misc_Long4 is 1200 or 1051.
                SQL.AppendLine(" where Misc_Long4 in (@NewDealNumber,(select PelroRioTradeNo From "+PELRORIO_DBN.Instance().CommonDBName+"..note_master with (NOLOCK) where note_master_id = @NoteMaster))");
                if (oConn.ExecuteSQL(SQL.ToString(), parm))
                {
                    // Type "A", after trimming and upper-casing (so " a " counts), moves the
                    // tokens of the old note and of the new deal's note to 'Alive for Close-out
                    // Trade'.
                    if (strExerciseType.Trim().ToUpper().Equals("A"))
                    {
                        SQL = null;
                        SQL = new StringBuilder();
                        IDbDataParameter[] val1 = new IDbDataParameter[2];
                        val1[0] = oConn.GetINParameter("@NoteMaster", oldNotemaster, DbType.String);
                        val1[1] = oConn.GetINParameter("@NewDealNumber", newDealNo, DbType.String);
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH (ROWLOCK) ");
                        SQL.AppendLine(" SET QI_ID_Current = (SELECT qm_id FROM "+PELRORIO_DBN.Instance().CommonDBName+"..QueueMaster WITH (NOLOCK) WHERE QM_Name = 'Alive for Close-out Trade') ");
                        SQL.AppendLine(" WHERE convert(NVARCHAR(30), Ti_linked_trade_id) IN (convert(NVARCHAR(30), @NoteMaster),(SELECT convert(NVARCHAR(30), Note_master_id) FROM "+PELRORIO_DBN.Instance().CommonDBName+"..Note_master WITH (NOLOCK) WHERE Finiqtradeno in (@NewDealNumber)))");
                        SQL.AppendLine(" AND Ti_workflow_type = 'TRADE'");
                        return oConn.ExecuteSQL(SQL.ToString(), val1);
                    }
                    else if (strExerciseType.Trim().ToUpper().Equals("O"))
                    {
                        // Type "O" moves to 'Close-out Trade' only the tokens of the old note
                        // whose original deal legs now have Exercise_Type 'O'. The new deal's
                        // tokens are not moved.
                        SQL = null;
                        SQL = new StringBuilder();
                        IDbDataParameter[] val1 = new IDbDataParameter[2];
                        val1[0] = oConn.GetINParameter("@NoteMaster", oldNotemaster, DbType.String);
                        val1[1] = oConn.GetINParameter("@NewDealNumber", newDealNo, DbType.String);
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH (ROWLOCK) ");
                        SQL.AppendLine(" SET QI_ID_Current = (SELECT qm_id FROM "+PELRORIO_DBN.Instance().CommonDBName+"..QueueMaster WITH (NOLOCK) WHERE QM_Name = 'Close-out Trade') ");
                        SQL.AppendLine(" WHERE convert(NVARCHAR(30), Ti_linked_trade_id) IN (SELECT convert(NVARCHAR(30), Note_master_id) ");
                        SQL.AppendLine(" FROM "+PELRORIO_DBN.Instance().CommonDBName+"..Note_master NM WITH(NOLOCK) ");
                        SQL.AppendLine(" inner JOIN "+PELRORIO_DBN.Instance().DCDDBName+"..DealsFX DF WITH(NOLOCK) ");
                        SQL.AppendLine(" on DF.Misc_long4 = NM.Finiqtradeno  where NM.Note_Master_Id = @NoteMaster");
                        SQL.AppendLine(" AND DF.Exercise_Type = 'O') ");
                        SQL.AppendLine(" AND Ti_workflow_type = 'TRADE'");
                        return oConn.ExecuteSQL(SQL.ToString(), val1);
                    }
                    else
                    {
                        // Any other exercise type stops after the leg update and reports success
                        // without moving tokens.
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateExerciseType_Unwinde' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Tags one note with Misc5 = 'Unwind Booking'.
        /// </summary>
        public bool DB_UpdateNoteMasterForUwind(string Note_Master_ID)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master WITH(ROWLOCK)");
                SQL.AppendLine(" SET Misc5 = 'Unwind Booking'");
                SQL.AppendLine(" WHERE Note_Master_ID = @Note_Master_ID ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateNoteMasterForUwind' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns AssetDef.Misc1 for a currency code from the definition database; "" when the
        /// code is not defined.
        /// </summary>
        public string DB_GetMetalNonMetal(string CCyCode)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  select Misc1 from "+PELRORIO_DBN.Instance().DefinitionDBName+"..AssetDef(NOLOCK) ");
                SQL.Append("  WHERE code = @CCyCode  ");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@CCyCode", CCyCode, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    return (dt.Rows[0][0].ToString());
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetMetalNonMetal' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Maps a price provider name to its PP_ID; "" when the name is unknown.
        /// </summary>
        public string DB_GetPP_ID(string PP_Name)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  Select PP_ID from "+PELRORIO_DBN.Instance().CommonDBName+"..Price_Provider (NOLOCK) ");
                SQL.Append("  WHERE PP_Name = @PP_Name  ");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@PP_Name", PP_Name, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    return (dt.Rows[0][0].ToString());
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPP_ID' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the PointShift of a currency pair from CrossDef in the definition database; ""
        /// when the pair is not defined.
        /// </summary>
        public string DB_GetPointShift(string CcyPair)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  Select PointShift from "+PELRORIO_DBN.Instance().DefinitionDBName+"..CrossDef (NOLOCK) ");
                SQL.Append("  WHERE Code = @CcyPair  ");

                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@CcyPair", CcyPair, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    return (dt.Rows[0][0].ToString());
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPointShift' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Decides whether a decision-maker check applies. It returns true when the dealer's
        /// ADVISORY_CENTRE is LON, UAE or JSY. Otherwise the entity's Booking_Center decides, and
        /// LON or JSY gives true. Any other value, or no row, gives false.
        /// </summary>
        public bool DB_checkCustomerEntityForDecisionMaker(string CustomerID, string DealerName, string entityID)
        {
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[2];
                IDbDataParameter[] pa = new IDbDataParameter[1];
                DataTable dt = new DataTable();
                DataTable dt1 = new DataTable();
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                parm[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parm[1] = oConn.GetINParameter("@DealerName", DealerName, DbType.String);
                // The first query ends the method early only on 'Y'; a dealer outside the list
                // still goes on to the booking-center check.
                SQL.AppendLine(" select Case  when ADVISORY_CENTRE in ('LON','UAE','JSY')  Then 'Y' ");
                SQL.AppendLine(" Else 'N' End As CustomerEntityCheck ");
                SQL.AppendLine(" from "+PELRORIO_DBN.Instance().DCDDBName+"..DealerDetails  with(NOLOCK) where Dealername = @DealerName");
                dt = oConn.GetDataTable(SQL.ToString(), parm);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0][0].ToString().Equals("Y"))
                    {
                        return true;
                    }
                }
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A separate accessor on the common database reads the entity's booking center,
                // since entity_master lives there.
                SQL.AppendLine(" select Case when Booking_Center in ('LON','JSY') then 'Y' Else 'N' End As BCCheck ");
                SQL.AppendLine(" From "+PELRORIO_DBN.Instance().CommonDBName+"..entity_master with(nolock) where entity_id = @EntityID ");
                pa[0] = oConn.GetINParameter("@EntityID", entityID, DbType.String);
                dt1 = oConn.GetDataTable(SQL.ToString(), pa);
                if (dt1.Rows.Count > 0)
                {
                    return( dt1.Rows[0][0].ToString().Equals("Y"));
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_checkCustomerEntityForDecisionMaker' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the raw Booking_Center of an entity; "" when the entity id is unknown.
        /// </summary>
        public string DB_getBookingCenter(string entityID)
        {
            try
            {
                IDbDataParameter[] pa = new IDbDataParameter[1];
                DataTable dt1 = new DataTable();
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Booking_Center ");
                SQL.AppendLine(" From "+PELRORIO_DBN.Instance().CommonDBName+"..entity_master with(nolock) where entity_id = @EntityID ");
                pa[0] = oConn.GetINParameter("@EntityID", entityID, DbType.String);
                dt1 = oConn.GetDataTable(SQL.ToString(), pa);
                if (dt1.Rows.Count > 0)
                {
                    return dt1.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getBookingCenter' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the first external id (the CIF) of a customer id. COALESCE turns a null column
        /// into '', and ExecuteScalar is given "" as its default.
        /// </summary>
        public string GetCustomerCIFbyCustID(string CustomerID)
        {
            IDbDataParameter[] parm = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT COALESCE(CDM_External_Id_1, '') FROM "+PELRORIO_DBN.Instance().CustomerDbName+"..CustomerDetails_Misc WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE CDM_Customer_ID = @CustomerID");
                parm[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                return (oConn.ExecuteScalar(SQL.ToString(), parm, "")).ToString();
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
        /// Returns the PelroRioTradeNo of the note whose NM_STP_TradeID3 equals the given id, using
        /// ExecuteScalar with "" as the default.
        /// </summary>
        public string DB_checkSabreTradeID(string SabreID)
        {
            try
            {
                IDbDataParameter[] pa = new IDbDataParameter[1];
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pa[0] = oConn.GetINParameter("@SabreID", SabreID, DbType.String);
                SQL.AppendLine(" select PelroRioTradeNo ");
                SQL.AppendLine(" from "+PELRORIO_DBN.Instance().CommonDBName+"..Note_master  with(NOLOCK) where NM_STP_TradeID3 = @SabreID ");
                return (oConn.ExecuteScalar(SQL.ToString(), pa, "")).ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_checkSabreTradeID' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Stores an external trade id against an existing internal trade. The note's
        /// NM_STP_TradeID3 and the deal legs' Misc_long1 are set to it. It returns the trade number
        /// when both updates succeed, "" when either fails, and "NOT PRESENT" when no note has that
        /// trade number.
        /// </summary>
        public string DB_checkTradeID(string FiniqtradeNo, string SabreID)
        {
            try
            {
                IDbDataParameter[] pa = new IDbDataParameter[1];
                IDbDataParameter[] parms = new IDbDataParameter[2];
                IDbDataParameter[] par = new IDbDataParameter[2];
                DataTable dt = new DataTable();
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pa[0] = oConn.GetINParameter("@FiniqtradeNo", FiniqtradeNo, DbType.String);
                SQL.AppendLine(" select PelroRioTradeNo ");
                SQL.AppendLine(" from "+PELRORIO_DBN.Instance().CommonDBName+"..Note_master  with(NOLOCK) where PelroRioTradeNo = @FiniqtradeNo ");
                // Existence is checked on Note_master by PelroRioTradeNo before anything is
                // written.
                if (oConn.GetDataTable(SQL.ToString(), pa).Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master WITH(ROWLOCK)");
                    SQL.AppendLine(" SET NM_STP_TradeID3 = @SabreID");
                    SQL.AppendLine(" where PelroRioTradeNo = @FiniqtradeNo ");
                    parms[0] = oConn.GetINParameter("@FiniqtradeNo", FiniqtradeNo, DbType.String);
                    parms[1] = oConn.GetINParameter("@SabreID", SabreID, DbType.String);

                    // The two updates run without a transaction; each one stands on its own when
                    // the other fails.
                    if (oConn.ExecuteSQL(SQL.ToString(), parms))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFx WITH(ROWLOCK)");
                        SQL.AppendLine(" SET Misc_long1 = @SabreID");
                        SQL.AppendLine(" where Misc_long4 = @FiniqtradeNo ");
                        par[0] = oConn.GetINParameter("@FiniqtradeNo", FiniqtradeNo, DbType.String);
                        par[1] = oConn.GetINParameter("@SabreID", SabreID, DbType.String);
                        if (oConn.ExecuteSQL(SQL.ToString(), par))
                        {
                            return FiniqtradeNo;
                        }
                        else { return ""; }
                    }
                    else { return ""; }
                }
                else { return "NOT PRESENT"; }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_checkSabreTradeID' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }


        /// <summary>
        /// Knocks out the deal matched by an external id stored in NM_STP_TradeID3. Only legs whose
        /// fixing date is still in the future and that have no exercise type are marked, and their
        /// tokens are moved on. dealno carries the internal trade number and Response the outcome.
        /// </summary>
        public DC_Exercise_Trade DB_BrarariaKnockOut(string ExternalTradeRef)
        {
            try
            {
                IDbDataParameter[] pa = new IDbDataParameter[1];
                IDbDataParameter[] parm = new IDbDataParameter[1];
                IDbDataParameter[] par = new IDbDataParameter[1];

                DataTable dt = new DataTable();
                DC_Exercise_Trade obj = new DC_Exercise_Trade();
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pa[0] = oConn.GetINParameter("@ExternalTradeRef", ExternalTradeRef, DbType.String);
                SQL.AppendLine(" select PelroRioTradeNo ");
                SQL.AppendLine(" from "+PELRORIO_DBN.Instance().CommonDBName+"..Note_master  with(NOLOCK) where NM_STP_TradeID3 = @ExternalTradeRef ");
                dt = oConn.GetDataTable(SQL.ToString(), pa);
                if (dt.Rows.Count > 0)
                {
                    obj.dealno = dt.Rows[0][0].ToString();
                    SQL = new StringBuilder();
                    SQL.AppendLine("  update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK)");
                    SQL.AppendLine(" set Exercise_Type='N', Knocked_Out_At = getdate()  ");
                    // fixing_date > getdate() restricts the knock-out to legs not yet fixed, so
                    // legs already fixed keep their state.
                    SQL.AppendLine(" where Misc_Long4 = @FiniqtradeNo  and fixing_date > getdate() ");
                    SQL.AppendLine(" and Exercise_Type is null ");

                    parm[0] = oConn.GetINParameter("@FiniqtradeNo", dt.Rows[0][0].ToString(), DbType.String);
                    if (oConn.ExecuteSQL(SQL.ToString(), parm))
                    {
                        // A single batch runs two token moves for the same future-fixing legs:
                        // 'KI-KO Review Inbox' to 'KI-KO Processed', and 'Fixing Inbox' to 'Fixing
                        // Processed'.
                        SQL = new StringBuilder();
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                        SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'KI-KO Processed') ");
                        SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long4 = @FiniqtradeNo and fixing_date > getdate() )");
                        SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'KI-KO Review Inbox') ");
                        SQL.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance WITH(ROWLOCK) ");
                        SQL.AppendLine(" set QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Processed') ");
                        SQL.AppendLine(" where TI_DealNo in (select Cast(Deal_No As NVARCHAR) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where misc_long4 = @FiniqtradeNo and fixing_date > getdate() )");
                        SQL.AppendLine(" and QI_ID_Current = (select QM_ID as strFixingTokannumber  from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster where QM_Name =" + "'Fixing Inbox') ");

                        par[0] = oConn.GetINParameter("@FiniqtradeNo", dt.Rows[0][0].ToString(), DbType.String);
                        // The token batch's result is not checked; Response is true once the leg
                        // update has succeeded.
                        oConn.ExecuteSQL(SQL.ToString(), par);
                        obj.Response = true;
                        return obj;
                    }
                    else
                    {
                        obj.Response = false;
                        return obj;
                    }

                }
                else
                {
                    // An unknown external id gives Response false and an empty dealno.
                    obj.Response = false;
                    obj.dealno = "";
                    return obj;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_BrarariaKnockOut' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Reads an entity configuration value by name through PELRORIO_ENTITY_CONFIG, passing 0
        /// and "" as the other two arguments; no database accessor is opened here.
        /// </summary>
        public string DB_GetConfigValue(string ConfigName)
        {
            try
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(ConfigName, 0, "");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetConfigValue' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

    }
}

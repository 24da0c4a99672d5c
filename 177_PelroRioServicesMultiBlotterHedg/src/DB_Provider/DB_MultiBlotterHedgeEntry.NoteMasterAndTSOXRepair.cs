/*
 * Reads and updates note, deal and hedge records in the common database for the hedge-entry
 * service, and repairs TSOX-linked customer and counterparty deals. Each method takes an accessor
 * for the common database into the shared ObjCon field, and most of them set it to null in a
 * finally block. A method that calls another of these methods must therefore fetch a fresh
 * accessor before it issues more SQL. Queries are built as text, with the database name prefixed
 * to each table and values bound as named parameters. Failures are rethrown wrapped in
 * PelroRioServiceException.
 */
namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;
    using System;
    using System.Data;
    using System.Text;

    internal partial class DB_MultiBlotterHedgeEntry
    {
        #region Method to Update Note-Deals
        /// <summary>
        /// Cancels the note's active deals and then its active hedges, stamping the deals with the
        /// given deletion time and user. True means only that the Note_Deals update succeeded,
        /// because the Note_Hedge update runs afterwards and its result is ignored. If the first
        /// update reports failure, the hedges are left alone and false is returned.
        /// </summary>
        public bool DB_Update_NoteDealsByNoteMasterId(string Note_Master_Id, string CreatedAt, string CreatedBy)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[3];
            // Typed dynamic, so Append and ToString on this builder bind at run time.
            dynamic strSQLOne = new StringBuilder();
            try
            {
                
                strSQL = new StringBuilder();
                strSQL.Append(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals  " + DB_Com_Methods.WRLC());                      
                // Only rows still flagged Active_YNFlag='Y' are touched, so a repeat call leaves
                // already-cancelled deals, and their first Deleted_At and Deleted_By, unchanged.
                strSQL.Append(" set Deleted_At =@CreatedAt , Deleted_By =@CreatedBy , Active_YNFlag='N' , Deletion_Reason='LAPSED', misc12='CANCEL',misc13='CANCEL'  where  Note_Master_ID =@Note_Master_Id  And  Active_YNFlag='Y' ");

                strSQLOne.Append(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge  " + DB_Com_Methods.WNLC());
                // NH_Cancelled_At takes the same @CreatedAt value as the deals' Deleted_At. No
                // user column is written for hedges.
                strSQLOne.Append(" set NH_Misc2='CANCEL',NH_Active_YN='N',NH_Reason_Code='LAPSED' , NH_Cancelled_At=@CreatedAt  WHERE  NH_Active_YN='Y' And NH_Note_Master_ID=@Note_Master_Id");
                objParam[0] = ObjCon.GetINParameter("@CreatedAt", CreatedAt, DbType.String);
                objParam[1] = ObjCon.GetINParameter("@CreatedBy", CreatedBy, DbType.String);
                objParam[2] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);                

                if (ObjCon.ExecuteSQL(strSQL.ToString(), objParam))
                {
                    // The hedge statement uses only @CreatedAt and @Note_Master_Id, so the array
                    // is cut to two slots and refilled with new parameter objects rather than
                    // reusing the ones already executed.
                    Array.Resize(ref objParam, 2);
                    objParam[0] = ObjCon.GetINParameter("@CreatedAt", CreatedAt, DbType.String);
                    objParam[1] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                    ObjCon.ExecuteSQL(strSQLOne.ToString(), objParam);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
            
        }
        #endregion

        #region function to Get the Record of Note_Master based on Note_Master_Id
        /// <summary>
        /// Returns the note_Master row for the ID, with Note_Issuer_Date_Offset and Maturity_Date
        /// as the leading columns, followed by every column from the star. An empty table means the
        /// ID was not found.
        /// </summary>
        public DataTable DB_Get_Note_Issuer_Date_Offset(string Note_Master_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select Note_Issuer_Date_Offset,Maturity_Date, *  ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master  " + DB_Com_Methods.WNLC() + " where  note_master_id  =@Note_Master_Id");         
                objParam[0] = ObjCon.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), objParam);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        #endregion
        #region function to Get the Record of Note_Master based on Note_Master_Id
        /// <summary>
        /// Returns bond notes with their issuer name and price provider. The three tables are
        /// joined through WHERE conditions, so a note with no Issuer_Master row or no
        /// Note_MTM_Price row is left out.
        /// </summary>
        public DataTable DB_Get_Note_Master_Data(string I_strNoteMasterID)
        {
            strSQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            try
            {
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" Select NM.*, IM.Issuer_Name,NMP.NMP_Price_Provider from ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());   
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price NMP " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM " + DB_Com_Methods.WNLC());
                // Type must match the alias of an active scheme whose product class name contains
                // BOND.
                strSQL.AppendLine(" Where Type IN ");
                strSQL.AppendLine("(SELECT SC.Scheme_Alias FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes AS SC " + DB_Com_Methods.WNLC() + " INNER JOIN ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + " ..Product_Class AS PC " + DB_Com_Methods.WNLC() + "  ON SC.Misc2 = PC.Product_Id ");
                strSQL.AppendLine(" WHERE PC.Product_Name LIKE '%BOND%' AND SC.Active_YN = 'Y') ");
                // An empty ID adds no filter, so every bond note that meets the join conditions is
                // returned, and the parameter slots stay unfilled.
                if (I_strNoteMasterID != "")
                {
                    strSQL.AppendLine(" AND Note_Master_ID =@I_strNoteMasterID ");
                    objParam[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                }
                // Each of these join conditions begins with AND, so the text stays valid whether
                // or not the ID filter was appended above.
                strSQL.AppendLine(" AND NM.issuer=IM.issuer_id");
                strSQL.AppendLine(" AND NM.Note_Master_Id=NMP.NMP_Note_master_id");

                return ObjCon.GetDataTable(strSQL.ToString(), objParam);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        #endregion
        

        #region function to Get the Price Provider Id
        /// <summary>
        /// Returns the PP_ID of the first Price_provider row whose PP_Code contains SGX, or an
        /// empty string when none matches. There is no ORDER BY, so when several rows match, the
        /// database decides which comes first.
        /// </summary>
        public string DB_Get_PP_ID_Details()
        {
            DataTable dtbl = new DataTable();
            string PP_ID = string.Empty;
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select PP_ID  ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_provider  " + DB_Com_Methods.WNLC() + " WHERE PP_Code like '%SGX%'");

                // No values are bound, so the overload without a parameter array is used.
                dtbl = ObjCon.GetDataTable(strSQL.ToString());

                if (dtbl.Rows.Count > 0)
                {
                    return PP_ID = dtbl.Rows[0]["PP_ID"].ToString();
                }

                return PP_ID;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        #endregion

        /// <summary>
        /// Reads one order's bond fields from Note_Order_RM by RO_Id and renames columns such as
        /// NOR_Entity_ID, Note_Master_ID, Exotic_Type and Dealer_Price to the names the caller
        /// reads.
        /// </summary>
        internal DataTable DB_GetBondDetails(string RO_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            // This local builder hides the shared strSQL field, so the finally block clears only
            // the local and the field keeps whatever it held.
            StringBuilder strSQL = new StringBuilder();            
            DataTable dtbl = new DataTable();
            try
            {
                strSQL.AppendLine(" SELECT NOR_Entity_ID as Entity_ID");
                strSQL.AppendLine(",Template_ID");
                strSQL.AppendLine(",Note_Master_ID as Product_ID");
                // Style 106 gives day, abbreviated month and year separated by spaces. Replacing
                // the spaces with hyphens yields dd-Mon-yyyy text rather than a date value.
                strSQL.AppendLine(",replace(CONVERT(VARCHAR(12), Start_Date, 106),' ','-') as Settlement_Date");
                strSQL.AppendLine(",Exotic_Type as OrderType");
                strSQL.AppendLine(",Currency");
                strSQL.AppendLine(",BS_Direction");
                strSQL.AppendLine(",Dealer_Price As Price");
                strSQL.AppendLine(",replace(CONVERT(VARCHAR(12), Trade_Date, 106),' ','-') As Trade_Date");
                strSQL.AppendLine(",TSOX_Time_in_Force");
                // The NOLOCK hint is written inline here instead of coming from
                // DB_Com_Methods.WNLC().
                strSQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_RM WITH (NOLOCK)");
                strSQL.AppendLine("WHERE RO_Id = @RO_ID");

                objParam[0] = ObjCon.GetINParameter("@RO_ID", RO_Id, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), objParam);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }        
        internal string DB_Save_RFQ_Details(string strXML)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[7];
            string strErrOut = string.Empty;

            try
            {
                objParam[0] = ObjCon.GetINParameter("@xmlRFQDetails", strXML, DbType.String);
                objParam[1] = ObjCon.GetOUTParameter("@O_strRFQID", 10, DbType.Int64);
                objParam[2] = ObjCon.GetOUTParameter("@O_errOut", 500, DbType.Int64);
                ObjCon.ExecuteStoredProc("usp_Insert_BOND_RFQ_Details", objParam);

                return objParam[1].Value.ToString();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the Note_Deal_Id of the first unverified deal under the parent order on the
        /// trade date, or "" when none exists. A NULL Verified_YN counts as 'N', so deals that were
        /// never verified are included.
        /// </summary>
        internal string DB_CheckClientDeal(string RO_ID, string TradeDate)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            StringBuilder strSQL = new StringBuilder();
            DataTable dtbl = new DataTable();

            try
            {
                strSQL.AppendLine("Select Note_Deal_Id from  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals");
                strSQL.AppendLine("WHERE Parent_RO_ID = @RO_ID ");
                strSQL.AppendLine("And ISNULL(Verified_YN,'N') <> 'Y' ");
                // Both sides are converted to date, which drops the time, so a deal stamped at any
                // time of day on the trade date matches.
                strSQL.AppendLine("And CONVERT(date, Trade_Date) = CONVERT(date,  @TradeDate)");

                objParam[0] = ObjCon.GetINParameter("@RO_ID", RO_ID.ToString(), DbType.String);
                objParam[1] = ObjCon.GetINParameter("@TradeDate", TradeDate, DbType.String);

                dtbl = ObjCon.GetDataTable(strSQL.ToString(), objParam);

                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.Rows[0]["Note_Deal_Id"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Gathers the filled_by names of active, unverified deals on the trade date that sit under
        /// the TSOX orders mapped to RO_ID. It then writes them as one comma-joined string into
        /// Filled_By on the matching deals whose Parent_RO_ID is RO_ID itself, and returns what
        /// ExecuteSQL reports.
        /// </summary>
        internal bool DB_TSOXRepairReinitializeCustomerDeal(string RO_ID, string TradeDate)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[3];
            StringBuilder strSQL = new StringBuilder();
            DataTable dtbl = new DataTable();

            try
            {
                strSQL.AppendLine("Select filled_by from  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals with (nolock) ");
                // The lookup goes through tsox_order_mapping, so it finds deals whose parent is a
                // tsox_id mapped to this RO_ID, not deals parented by RO_ID directly.
                strSQL.AppendLine(" WHERE Parent_RO_ID in (Select tsox_id from " + PELRORIO_DBN.Instance().CommonDBName + "..tsox_order_mapping with (nolock) where RO_ID =  @RO_ID) ");
                strSQL.AppendLine(" And ISNULL(Verified_YN,'N') <> 'Y' ");
                strSQL.AppendLine(" And Active_YNFlag = 'Y' ");
                strSQL.AppendLine(" And CONVERT(date, Trade_Date) = CONVERT(date,  @TradeDate) ");

                objParam[0] = ObjCon.GetINParameter("@RO_ID", RO_ID.ToString(), DbType.String);
                objParam[1] = ObjCon.GetINParameter("@TradeDate", TradeDate, DbType.String);

                DataTable dtblTemp = ObjCon.GetDataTable(strSQL.ToString(), objParam);
                string DealerName = "";
                // Names are joined in row order, with commas between them and duplicates kept, so
                // rows A, B, A give "A,B,A". An empty first value leaves the string empty, so the
                // next name starts it without a comma: rows "", B give "B", while rows A, "" give
                // "A,".
                foreach (DataRow dr in dtblTemp.Rows)
                {
                   
                    if (DealerName == "")
                    {
                        DealerName += dr["filled_by"].ToString();
                    }
                    else
                    {   
                       DealerName = DealerName + "," + dr["filled_by"].ToString();
                    }
                }

                // A new builder replaces the lookup text, and the parameter array is refilled,
                // with @FilledBy taking the third slot that the lookup left empty.
                strSQL = new StringBuilder();
                strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ");
                // If the lookup found no mapped deals, Filled_By is set to an empty string on the
                // matching deals.
                strSQL.AppendLine("SET Filled_By = @FilledBy ");
                strSQL.AppendLine(" WHERE Parent_RO_ID = @RO_ID ");
                strSQL.AppendLine(" And ISNULL(Verified_YN,'N') <> 'Y' ");
                strSQL.AppendLine(" And Active_YNFlag = 'Y' ");
                strSQL.AppendLine(" And CONVERT(date, Trade_Date) = CONVERT(date,  @TradeDate) ");

                objParam[0] = ObjCon.GetINParameter("@RO_ID", RO_ID.ToString(), DbType.String);
                objParam[1] = ObjCon.GetINParameter("@TradeDate", TradeDate, DbType.String);
                objParam[2] = ObjCon.GetINParameter("@FilledBy", DealerName, DbType.String);

                return ObjCon.ExecuteSQL(strSQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        internal DataContract.DCCounterparty_Details DB_CreateManualCounterpartyDeal(double Amount, string OrderNo, string I_strLogin, string Counterparty,
                                    double AccIntrst, double SettleAMt, string External_Order_Id, string ExecutionTime, string YTM, string FXRate, string M_D, double SettlAmtInAltCcy,
                                    string SettlementDate, string TradeDate, string Units, string Price, bool i_floatingVariable, string strLadder, string strRO_ID_CSV, string strUserID, string strAllRO_IDinLadder,string DealerPortfolio)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataContract.DCCounterparty_Details CounterParty_Details = new DataContract.DCCounterparty_Details();
            IDbDataParameter[] objParam = new IDbDataParameter[7];
            string strXMLOne = string.Empty;
            string strErrOut = string.Empty;
            
            try
            {
                objParam[0] = ObjCon.GetINParameter("@RO_ID", OrderNo, DbType.String);
                objParam[1] = ObjCon.GetINParameter("@filled_By", I_strLogin, DbType.String);
                // The order, amounts, dates, rates, counterparty and portfolio are packed into one
                // XML string by CreateCounterpartyXML. The double values go in through ToString,
                // which formats them with the current culture.
                objParam[2] = ObjCon.GetINParameter("@xmlOrderResponse", CreateCounterpartyXML(OrderNo, Amount.ToString(), AccIntrst.ToString(),
                        SettleAMt.ToString(), External_Order_Id, ExecutionTime, YTM, FXRate, SettlAmtInAltCcy.ToString(), SettlementDate, TradeDate, Units, M_D, Price, Counterparty, DealerPortfolio), DbType.String);
                objParam[3] = ObjCon.GetOUTParameter("@O_errOut", 500, DbType.String);
                oLogger.LogDebugMessage("Done with CreateCounterpartyXML and before USP_TSOX_Generate_CounterParty_Deal_DORVIMEX");
                if (ObjCon.ExecuteStoredProc("USP_TSOX_Generate_CounterParty_Deal_DORVIMEX", objParam))
                {
                    oLogger.LogDebugMessage("Done with CreateCounterpartyXML and after USP_TSOX_Generate_CounterParty_Deal_DORVIMEX");
                    // Removing "Deal" and trimming turns an output such as "Deal 123" into "123",
                    // and this becomes the parent order ID passed to the allocation step.
                    string strParentROID = objParam[3].Value.ToString().Replace("Deal", "").Trim();
                    oLogger.LogDebugMessage("Before usp_TSOX_Insert_Bond_Order_Allocation_Details");
                    // strLadder is passed by ref, so whatever value it holds after this call
                    // becomes LadderID.
                    if (DB_Insert_Bond_Order_Allocation_Details(strRO_ID_CSV, strParentROID, TradeDate, ref strLadder, strUserID, ""))
                    {
                        oLogger.LogDebugMessage("After usp_TSOX_Insert_Bond_Order_Allocation_Details");
                        CounterParty_Details.LadderID = strLadder;
                        oLogger.LogDebugMessage("Before UpdateCustomerDeal");
                        // strAllRO_IDinLadder is passed through with two empty trailing arguments,
                        // and the returned value alone decides the success flag.
                        if (UpdateCustomerDeal(OrderNo, Amount.ToString(), AccIntrst.ToString(), I_strLogin, Counterparty, SettlementDate, TradeDate, ExecutionTime, i_floatingVariable, M_D, strAllRO_IDinLadder, string.Empty, string.Empty))
                        {
                            CounterParty_Details.blnDealCreationSuccessfull = true;
                        }
                        else
                        {
                            CounterParty_Details.blnDealCreationSuccessfull = false;
                        }
                        oLogger.LogDebugMessage("After UpdateCustomerDeal");
                    }
                    else
                    {
                        // When allocation fails, the customer deal is not updated and LadderID is
                        // set to "0".
                        CounterParty_Details.blnDealCreationSuccessfull = false;
                        CounterParty_Details.LadderID = "0";
                    }
                    // CPTYDealID keeps the raw output, including any "Deal" text, unlike the
                    // trimmed value used for the allocation.
                    CounterParty_Details.CPTYDealID = objParam[3].Value.ToString();
                }
                else
                {
                    // When the procedure reports failure, only CPTYDealID is set here, and
                    // LadderID and the success flag keep the values the new object started with.
                    CounterParty_Details.CPTYDealID = objParam[3].Value.ToString();
                }

                return CounterParty_Details;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        internal string DB_TSOXRepairCounterpartyDeal(bool is_New, double Amount, string OrderNo, string I_strLogin, string Counterparty,
                                    double AccIntrst, double SettleAMt, string External_Order_Id, string ExecutionTime, string YTM, string FXRate, string M_D, double SettlAmtInAltCcy,
                                    string SettlementDate, string TradeDate, string Units, string Price, string Filled_Status, bool i_floatingVariable, string DealerPortfolio)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[7];
            string strXMLOne = string.Empty;
            string strErrOut = string.Empty;
            string strCheckNew = string.Empty;
            DataTable CurrentTable = new DataTable();

            try
            {
                if (is_New)
                {
                    objParam[0] = ObjCon.GetINParameter("@RO_ID", OrderNo, DbType.String);
                    objParam[1] = ObjCon.GetINParameter("@filled_By", I_strLogin, DbType.String);
                    objParam[2] = ObjCon.GetINParameter("@xmlOrderResponse", CreateCounterpartyXML(OrderNo, Amount.ToString(), AccIntrst.ToString(),
                            SettleAMt.ToString(), External_Order_Id, ExecutionTime, YTM, FXRate, SettlAmtInAltCcy.ToString(), SettlementDate, TradeDate, Units, M_D, Price, Counterparty, DealerPortfolio), DbType.String);
                    objParam[3] = ObjCon.GetOUTParameter("@DEAL_ID_Final", 50, DbType.String);
                    if (ObjCon.ExecuteStoredProc("USP_TSOX_Generate_CounterParty_Deal", objParam))
                    {
                        
                        return objParam[3].Value.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    // Uses the same inputs as the new-deal branch but no output parameter, so the
                    // order number itself serves as the result.
                    objParam[0] = ObjCon.GetINParameter("@RO_ID", OrderNo, DbType.String);
                    objParam[1] = ObjCon.GetINParameter("@filled_By", I_strLogin, DbType.String);
                    objParam[2] = ObjCon.GetINParameter("@xmlOrderResponse", CreateCounterpartyXML(OrderNo, Amount.ToString(), AccIntrst.ToString(),
                            SettleAMt.ToString(), External_Order_Id, ExecutionTime, YTM, FXRate, SettlAmtInAltCcy.ToString(), SettlementDate, TradeDate, Units, M_D, Price, Counterparty, DealerPortfolio), DbType.String);

                    if (ObjCon.ExecuteStoredProc("USP_TSOXRepair_Update_CounterParty_Deal", objParam))
                    {
                        return OrderNo;
                    }
                    else
                    {
                        return "";
                    }
                }

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Walks the unverified deals under OrderNo and handles each row's trade date in one of two
        /// ways. If a TSOX-mapped deal exists on that date, it updates customer deal MO_ID from the
        /// row and reinitializes Filled_By. If none exists, it deactivates the order's active,
        /// unverified deals for that date. Returns true unless an exception is thrown, and the
        /// result of UpdateCustomerDeal is not checked.
        /// </summary>
        internal bool DB_TSOXRepairOutstandingCustomerDeal(string OrderNo, string MO_ID, string USerID, bool i_FloatingVariable)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" Select note_deal_id,Nominal_Amt, Interest_Amount,Filled_By, Settlement_Date, GETDATE() AS ExecutionTime, ISNULL(Ind_Fx_Rate_MD,'M') As Ind_Fx_Rate_MD, trade_date from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals");
                strSQL.Append(" where  ISNULL(Verified_YN,'N') <> 'Y' ANd Parent_RO_Id = @Ro_ID");
                objParam[0] = ObjCon.GetINParameter("@Ro_ID", OrderNo, DbType.String);
                DataTable dtTemp = ObjCon.GetDataTable(strSQL.ToString(), objParam);

                // A trade date shared by several deal rows is handled once per row, and each pass
                // updates the customer deal with that row's amounts.
                foreach (DataRow dr in dtTemp.Rows)
                {
                    // A fresh accessor is taken on each pass because
                    // DB_TSOXRepairReinitializeCustomerDeal, called below, sets the shared ObjCon
                    // to null in its finally block.
                    ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL = new StringBuilder();
                    strSQL.Append(" Select note_deal_id,Nominal_Amt, Interest_Amount,Filled_By, Settlement_Date, GETDATE() AS ExecutionTime, ISNULL(Ind_Fx_Rate_MD,'M') As Ind_Fx_Rate_MD, trade_date from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals");
                    strSQL.Append(" where Convert(date,trade_date) = Convert(DAte, @TradeDate) And ISNULL(Verified_YN,'N') <> 'Y' ANd Parent_RO_Id in (Select tsox_id from " + PELRORIO_DBN.Instance().CommonDBName + "..tsox_order_mapping with (nolock) where RO_ID =  @RO_ID)");

                    objParam[0] = ObjCon.GetINParameter("@TradeDate", dr["trade_date"].ToString(), DbType.String);
                    objParam[1] = ObjCon.GetINParameter("@Ro_ID", OrderNo, DbType.String);
                    DataTable dtbl_Temp = ObjCon.GetDataTable(strSQL.ToString(), objParam);
                    if(dtbl_Temp.Rows.Count > 0)
                    {
                    // Amount and interest come from the outer deal row, but the settlement date
                    // comes from the first TSOX-mapped deal on the same date. Both dates are
                    // parsed with Convert.ToDateTime and reformatted as dd-MMM-yyyy, and the
                    // counterparty is passed as empty.
                    UpdateCustomerDeal(MO_ID, dr["Nominal_Amt"].ToString(), dr["Interest_Amount"].ToString(), USerID, "",
                                         Convert.ToDateTime(dtbl_Temp.Rows[0]["Settlement_Date"].ToString()).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["trade_date"].ToString()).ToString("dd-MMM-yyyy"),
                                         dr["ExecutionTime"].ToString(), i_FloatingVariable, dr["Ind_Fx_Rate_MD"].ToString(), string.Empty, string.Empty, string.Empty);

                    DB_TSOXRepairReinitializeCustomerDeal(OrderNo, dr["trade_date"].ToString());
                    }
                    else
                    {
                        // Reached when no unverified TSOX-mapped deal exists for this trade date.
                        // The order's own active, unverified deals on that date are marked
                        // inactive, and the ExecuteSQL result is not checked.
                        ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ");
                        strSQL.AppendLine("SET Active_YNFlag = 'N' ");
                        strSQL.AppendLine(" WHERE Parent_RO_ID = @RO_ID ");
                        strSQL.AppendLine(" And ISNULL(Verified_YN,'N') <> 'Y' ");
                        strSQL.AppendLine(" And Active_YNFlag = 'Y' ");
                        strSQL.AppendLine(" And CONVERT(date, Trade_Date) = CONVERT(date, @TradeDate) ");
                    objParam[0] = ObjCon.GetINParameter("@RO_ID", OrderNo.ToString(), DbType.String);
                    objParam[1] = ObjCon.GetINParameter("@TradeDate", dr["trade_date"].ToString(), DbType.String);
                    ObjCon.ExecuteSQL(strSQL.ToString(), objParam);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

       }
    }
}

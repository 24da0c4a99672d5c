/*
 * Runs the database work behind forward-contract takeups. It reads schedules, deal details, takeup
 * history, outstanding contracts, purpose codes and template or scheme lookups, and it calls
 * stored procedures that save a takeup, release credit and regulatory limits and update a swap
 * flag. Each method gets a fresh accessor from the factory for either the DCD or the Common
 * database name, builds its SQL in a StringBuilder with named parameters, and returns a DataTable,
 * a scalar or a bool. The two instance fields are overwritten at the start of every call, and most
 * methods null them again in a finally block, so no state carries from one call to the next. Calls
 * on one instance must not overlap, because they share these fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.TakeUp.DataContract;

namespace PelroRio.Services.Takeup.DB_Provider
{
    internal class Takeup
    {
        /// <summary>
        /// SQL text being built for the current call; reassigned at the start of each query method
        /// and set back to null in most finally blocks.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call, taken from the factory for whichever database the method
        /// targets; every method replaces it before use, so a value left by an earlier call is
        /// never relied on.
        /// </summary>
        PelroRio.SVCLib.Core.DB.IFINIQDBAccess ObjCon;

        /// <summary>
        /// Returns the takeup window schedule rows from the entry-schedule view, filtered to one
        /// deal when DealNo is given; with a null DealNo there is no WHERE clause and every
        /// schedule row in the view comes back.
        /// </summary>
        internal DataTable GetSingleTakeupSchedule(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine("SELECT DISTINCT [Period],[Window_Start],");
                SQL.AppendLine("[Window_End],[Days], [All_in_Points],");
                // WNLC() is appended straight after the view name and before any WHERE, so
                // whatever it returns must be valid at that point in the FROM clause.
                SQL.AppendLine("  [Points],[TT_Rate] ,[SB_Rate] ,[DFD_Customer_TT_Start_Rate] ,[DFD_Customer_TT_End_Rate] ,[DFD_Customer_SB_Start_Rate] ,[DFD_Customer_SB_End_Rate] FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..VW_FX_TakeUp_Entry_Schedule ").Append(DB_Com_Methods.WNLC());
                if (DealNo != null)
                {
                    SQL.AppendLine(" WHERE DFD_Deal_No=@DealNo");
                }
                // The @DealNo parameter is bound even when the WHERE clause was skipped, so the
                // parameter array always has one entry, whether the filter is present or not.
                sqlParam[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                // Rethrowing as a plain Exception keeps only the message; callers lose the
                // original exception type and inner stack, so they cannot catch provider-specific
                // exception types from here.
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Returns the deal header used to start a takeup (currencies, amounts, dates, available
        /// and remaining amounts, book, limit, purpose code and takeup cost figures) from the
        /// entry-details view, filtered by Deal_No when DealNo is non-null.
        /// </summary>
        internal DataTable GetDealDetailsForTakeup(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            // Two slots are allocated but only the first is filled; the second stays null when
            // passed to GetDataTable.
            IDbDataParameter[] sqlParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT DISTINCT Misc_short1, DF_Buy_Ccy, DF_Sell_Ccy, Deposit_Ccy, Alternate_Ccy, Ccy1_Amt, Ccy2_Amt, Maturity_Date, Trade_Date, ");
                SQL.AppendLine("  Value_Date, Deal_No, Entered_By, D_Entity_Name, Cust_Name, Transaction_type, DFD_Method, Deal_Rate, DFM_UserGroup, ");
                SQL.AppendLine(" BCFX_Deal_ID ,Product_Acronym ,QM_Name,FWD_Contract_No,fwd_days, FX_Product_Code, AvailableAmtCCY1, AvailableAmtCCY2,RemainingAmtCCY1 ,RemainingAmtCCY2 ,Book_Name ,  limit_id , Cust_Pan , Entity_Id, purpose_code, OrgAmtCCY1, OrgAmtCCY2,TakeUp_Maturity_Amount_Difference,TakeUp_No_Of_Days, TakeUp_THB_Interest_Rate, TakeUp_Interest, TakeUp_Swap_Cost ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..VW_FX_TakeUp_Entry_Details ").Append(DB_Com_Methods.WNLC());
                if (DealNo != null)
                {
                    SQL.AppendLine("  WHERE Deal_No=@DealNo");
                }
                sqlParam[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }
               

        /// <summary>
        /// Saves a takeup by passing the request fields to usp_Save_FXFlexiFWDTakeup. The result is
        /// whatever ExecuteStoredProc reports, and any exception during parameter building or
        /// execution is turned into false rather than propagated.
        /// </summary>
        internal bool DB_Save_FXFlexiFWDTakeup(PelroRio.Services.TakeUp.DataContract.UpdateTakeUpReq TakeupUpdateDetailsReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            // Fourteen parameters are filled (indexes 0 to 13); index 14 is left null in the array
            // handed to the stored procedure call.
            IDbDataParameter[] SqlParameterRec = new IDbDataParameter[15];
            try
            {
                // Every value, amounts and dates included, is sent as DbType.String, so the stored
                // procedure receives text and does any conversion itself.
                SqlParameterRec[0] = ObjCon.GetINParameter("@Deal_No", TakeupUpdateDetailsReq.DealNo, DbType.String);
                SqlParameterRec[1] = ObjCon.GetINParameter("@Sub_Deal_No", TakeupUpdateDetailsReq.SubDealNo, DbType.String);
                SqlParameterRec[2] = ObjCon.GetINParameter("@Takeup_Amount", TakeupUpdateDetailsReq.TakeUpAmt, DbType.String);
                SqlParameterRec[3] = ObjCon.GetINParameter("@Takeup_Cost", TakeupUpdateDetailsReq.TakeUpCost, DbType.String);
                SqlParameterRec[4] = ObjCon.GetINParameter("@Takeup_Date", TakeupUpdateDetailsReq.TakeUpDate, DbType.String);
                SqlParameterRec[5] = ObjCon.GetINParameter("@Transaction_Amt2", TakeupUpdateDetailsReq.Transaction_Amt2, DbType.String);
                SqlParameterRec[6] = ObjCon.GetINParameter("@Takeup_Value_Date", TakeupUpdateDetailsReq.TakeUpValueDate, DbType.String);
                SqlParameterRec[7] = ObjCon.GetINParameter("@Rate_Used", TakeupUpdateDetailsReq.RateUsed, DbType.String);
                SqlParameterRec[8] = ObjCon.GetINParameter("@Takeup_At", TakeupUpdateDetailsReq.TakeUpAt, DbType.String);
                SqlParameterRec[9] = ObjCon.GetINParameter("@Takeup_By", TakeupUpdateDetailsReq.TakeUpBy, DbType.String);
                SqlParameterRec[10] = ObjCon.GetINParameter("@AvailAmount1", TakeupUpdateDetailsReq.AvailAmount1, DbType.String);
                SqlParameterRec[11] = ObjCon.GetINParameter("@AvailAmount2", TakeupUpdateDetailsReq.AvailAmount2, DbType.String);
                // @NewDeal_No and @Mode come from the request as given; their meaning is decided
                // inside the stored procedure.
                SqlParameterRec[12] = ObjCon.GetINParameter("@NewDeal_No", TakeupUpdateDetailsReq.strNewDealNo, DbType.String);
                SqlParameterRec[13] = ObjCon.GetINParameter("@Mode", TakeupUpdateDetailsReq.Mode, DbType.String);
                if (ObjCon.ExecuteStoredProc("usp_Save_FXFlexiFWDTakeup", SqlParameterRec))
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

                // The caught exception is discarded, so a false result does not tell the caller
                // whether the procedure reported failure or an exception occurred.
                return false;
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Lists the child takeup deals of a parent deal in the TRADE workflow, joining the deal
        /// tables with token-instance and queue rows, and numbers them in order of BCFX_Deal_ID.
        /// </summary>
        internal DataTable GetSingleTakeupHistory(string DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                // ROW_NUMBER is computed before DISTINCT is applied, so each output row keeps its
                // own number. For example, three child deals with BCFX_Deal_ID 501, 502 and 503
                // get TakeupNo 1, 2 and 3.
                SQL.AppendLine("SELECT DISTINCT ROW_NUMBER() OVER(ORDER BY BCFX_Deal_ID ASC) AS TakeupNo, BCFX_Deal_ID As Take_up, QM_NAME, Trade_Date , ");
                SQL.AppendLine(" Value_Date ,");
                SQL.AppendLine(" Transaction_Type AS SB_TT, Misc_short1 , Deposit_Ccy, OrgAmtCCY1 As Takeup_Amount, ");
                SQL.AppendLine(" Deal_Rate as Takeup_Rate, Misc_short1 As Misc_short11, Alternate_Ccy, OrgAmtCCY2 As Amount,");
                // Several columns are selected twice under different aliases (Misc_short1 as
                // Misc_short11, OrgAmtCCY1 as Takeup_Amount), so callers can read the same value
                // by either column name.
                SQL.AppendLine(" parent_outstanding As outstanding, Takeup_Cost, data_input, df_buy_ccy, df_sell_ccy, temp_id, temp_id2 , Tm_Sr_No, Tm_Sr_No2,ActiveYN_Flag ,External_Ref_No, Misc_Long2, BO_Verified_YN, BO_Rejected_YN ,T.TI_ID ,Q.QM_Workflow_Type_ID, Product_Acronym, Purpose_Code ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").Append(DB_Com_Methods.WNLC()).Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON Deal_No = DFM_Deal_No");

                // Although this is a LEFT OUTER JOIN, the inner JOIN to QUEUEMASTER on
                // T.QI_ID_CURRENT and the WHERE on T.TI_SUPERWORKFLOWTYPE drop every deal without
                // a matching token instance.
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Tokeninstance T WITH (NOLOCK) ON T.TI_LInked_trade_id = convert(NVARCHAR, Deal_No)");
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QUEUEMASTER Q WITH (NOLOCK) ON T.QI_ID_CURRENT = Q.QM_ID");
                SQL.AppendLine(" WHERE T.TI_SUPERWORKFLOWTYPE = @WFL ");
                // This step leaves out rows whose Deletion_Reason is 'SYSTEM GENERATED TAKEUP',
                // rows whose misc2 is 'COPY' in any letter case, and the parent row itself
                // (deal_no equal to Parent_Ref_DealsFX). ISNULL makes NULL columns compare as
                // empty strings instead of dropping the row.
                SQL.AppendLine(" AND ISnull(Deletion_Reason,'') <> 'SYSTEM GENERATED TAKEUP' and ISNULL(upper(misc2),'') <> 'COPY' AND TI_Workflow_type =@WFL AND deal_no <> Parent_Ref_DealsFX ");
                SQL.AppendLine("");
                // With a null DealNo, no parent or Reason_Code filter is added, and every
                // TRADE-workflow child takeup across all parents is returned.
                if (DealNo != null)
                {
                    SQL.AppendLine(" AND Parent_Ref_DealsFX=@DealNo AND Reason_Code Like '%TAKEUP%'");

                }
                sqlParam[0] = ObjCon.GetINParameter("@DealNo", DealNo, DbType.String);
                // @WFL is bound to the fixed value "TRADE" and is used twice in the SQL, for the
                // super workflow type and for TI_Workflow_type.
                sqlParam[1] = ObjCon.GetINParameter("@WFL", "TRADE", DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Releases credit limit for a takeup through USP_Release_Credit_Limit on the Common
        /// database. Deal_no and TakeupAmt arrive as strings but are declared Int64 and Double, so
        /// a value that cannot convert raises an exception, which becomes false. Mode defaults to
        /// an empty string.
        /// </summary>
        internal bool DB_Release_Credit_Limit(string Deal_no, string TakeupAmt, string L_ID, string Mode = "")
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] SqlParameterRec = new IDbDataParameter[5];
            try
            {
                SqlParameterRec[0] = ObjCon.GetINParameter("@TransactionId", Deal_no, DbType.Int64);
                SqlParameterRec[1] = ObjCon.GetINParameter("@Notional", TakeupAmt, DbType.Double);
                SqlParameterRec[2] = ObjCon.GetINParameter("@Login_Id", L_ID, DbType.String);
                SqlParameterRec[3] = ObjCon.GetINParameter("@Mode", Mode, DbType.String);

                if (ObjCon.ExecuteStoredProc("USP_Release_Credit_Limit", SqlParameterRec))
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

                // As in the save method, any exception is swallowed and reported as false, whereas
                // the regulatory-limit release below rethrows.
                return false;
            }
            finally
            {
                ObjCon = null; SQL = null;
            }

        }

        /// <summary>
        /// Returns purpose codes joined to the template whose name matches the code's Misc2, with a
        /// CodeDesc column built as the code, three spaces and the description (for example 101 and
        /// "Import" give "101   Import"), plus the template id.
        /// </summary>
        internal DataTable DB_GetTkupPurposeBy_DealDirOrPurposeCode(string Purpose_Code,string Deal_Dir)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT Purpose_Code, Description , PC.misc2,Convert(Varchar,Purpose_Code) + '   ' + Description [CodeDesc],TM.Template_id [TemplateID] FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.purpose_code PC ").Append(DB_Com_Methods.WNLC());
                // "WHERE 1=1" lets each optional filter below start with AND, whichever filters
                // are present.
                SQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Template_Master TM ").Append(DB_Com_Methods.WNLC()).Append(" ON TM.Template_Name =PC.Misc2  WHERE 1=1  ");

                // The ORDER BY placement depends on the inputs. With a Purpose_Code and an empty
                // Deal_Dir, the order comes from this line. With Deal_Dir "B" or "S", the lines
                // below add the order. Any other non-empty Deal_Dir leaves the result unordered.
                if (Purpose_Code != string.Empty)
                    SQL.AppendLine("  AND PC.Purpose_Code = @Purpose_Code" + (Deal_Dir == string.Empty ? " order by Purpose_Code" : " "));
                // A purpose with Buy_sell_Purpose 'BS' matches both directions, so it appears for
                // a buy or a sell filter.
                if (Deal_Dir != string.Empty)
                    SQL.AppendLine("  AND  PC.Buy_sell_Purpose IN (@Deal_Dir ,'BS') ");
                if (Deal_Dir == "B")
                    SQL.AppendLine("order by Buy_sell_Purpose ,Purpose_code");
                // For sells, the descending order on Buy_sell_Purpose puts 'S' rows before 'BS'
                // rows, the reverse of the buy ordering above.
                if (Deal_Dir == "S")
                    SQL.AppendLine(" order by Buy_sell_Purpose DESC ,Purpose_code ");

                sqlParam[0] = ObjCon.GetINParameter("@Purpose_Code", Purpose_Code, DbType.String);
                sqlParam[1] = ObjCon.GetINParameter("@Deal_Dir", Deal_Dir, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                // This method and the next two have no finally block, so ObjCon and SQL stay set
                // after they return until the next call replaces them.
                throw ex;
            }
        }
        /// <summary>
        /// Returns the purpose codes a user may pick, through the channel-product mapping matched
        /// by login id or by user group, optionally limited to one deal direction plus 'BS'.
        /// </summary>
        internal DataTable DB_GetTakeuppurposeBydealDirAndUser(string DealDir, string LoginID, string UserGroup)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT Distinct PC.Purpose_Code,PC.Description,misc2,Convert(VARCHAR, PC.Purpose_Code) + '   ' + PC.Description [CodeDesc],Buy_sell_Purpose ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" .dbo.purpose_code PC ").Append(DB_Com_Methods.WNLC());
                // The join compares only the first character of Buy_sell_Purpose and CPRL.Side. A
                // 'BS' purpose matches any side starting with 'B'.
                SQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" .dbo.Channel_Product_Rel CPRL  ").Append(DB_Com_Methods.WNLC()).Append(" ON  Left(PC.Buy_sell_Purpose,1)  =Left(CPRL.Side,1) ");
                SQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" .dbo.Login_ChannelProduct_Map LCHP  ").Append(DB_Com_Methods.WNLC()).Append(" ON   CPRCode = Code ");
                SQL.AppendLine(" Where  CPRL.Active_y_n = 'Y' ");
                if (DealDir != string.Empty)
                    SQL.AppendLine("  AND Buy_sell_Purpose IN (@Deal_Dir,'BS')");
                // A mapping row matches when either the login id or the user group equals the
                // given value, so a user also sees the purposes granted to the group.
                SQL.AppendLine("And (LCHP.LoginID =@LoginID OR LCHP.U_Id=@UserGroup)");
                SQL.AppendLine(" ORDER BY Buy_sell_Purpose ASC,PC.Purpose_code");

                sqlParam[0] = ObjCon.GetINParameter("@LoginID", LoginID, DbType.String);
                sqlParam[1] = ObjCon.GetINParameter("@Deal_Dir", DealDir, DbType.String);
                sqlParam[2] = ObjCon.GetINParameter("@UserGroup", UserGroup, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Get sub deal no.
        /// </summary>
        internal string DB_Get_SubDealNo(string TkupDate, string DFD_DealNo)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] SqlParameterRec = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine(" SELECT DFD_Sub_Deal_No from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_drawdown WITH (NOLOCK) WHERE dfd_deal_no=@DFD_DealNo and  @TkupDate between dfd_windowStartDate and dfd_windowEndDate ");

                SqlParameterRec[0] = ObjCon.GetINParameter("@DFD_DealNo", DFD_DealNo, DbType.String);
                SqlParameterRec[1] = ObjCon.GetINParameter("@TkupDate", TkupDate, DbType.String);

                // ExecuteStringScalar returns the first column of the first row; when several
                // windows contain the date, which sub-deal comes back depends on the database's
                // row order, since the query has no ORDER BY.
                return ObjCon.ExecuteStringScalar(SQL.ToString(), SqlParameterRec, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Searches the multi-takeup view of outstanding forward contracts. A deal number alone
        /// decides the filter; otherwise a contract-number substring search, or customer,
        /// currency-pair and direction filters, are used.
        /// </summary>
        internal DataTable DB_GetOutstandingForwardContracts(PelroRio.Services.TakeUp.DataContract.OutstandingForwardContractsReq OutstandingForwardContractsReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[5];

            string CCy;
            // The pair string joins the two currency codes with " - ", so "EUR" and "USD" give
            // "EUR - USD", which is compared with the view's Deal_Pair column.
            CCy = OutstandingForwardContractsReq.CCy1 + " - " + OutstandingForwardContractsReq.CCy2;

            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine(" select * from " + PELRORIO_DBN.Instance().DCDDBName + " .dbo.VW_OutstandingFwContractsForMultiTakeup ").Append(DB_Com_Methods.WNLC()).Append("Where 1=1");
                // When DealNo is present, no other filter and no ORDER BY are added, even if the
                // other request fields are filled.
                if (OutstandingForwardContractsReq.DealNo != null && OutstandingForwardContractsReq.DealNo != string.Empty)
                {
                    SQL.AppendLine(" And Deal_No = @DealNo ");
                }
                else
                {
                    // The customer, pair and direction filters apply only when no contract number
                    // is given; a contract number switches to a LIKE search and ignores those
                    // fields.
                    if (OutstandingForwardContractsReq.FWDContractNo == string.Empty || OutstandingForwardContractsReq.FWDContractNo == null)
                    {
                        if (OutstandingForwardContractsReq.strCustID != string.Empty && OutstandingForwardContractsReq.strCustID != null)
                            SQL.AppendLine(" And Cust_PAN = @strCustID ");
                        // The pair filter needs both currencies non-null and non-empty; with only
                        // one currency present, no pair filter is applied.
                        if (OutstandingForwardContractsReq.CCy1 != string.Empty && OutstandingForwardContractsReq.CCy2 != string.Empty && OutstandingForwardContractsReq.CCy1 != null && OutstandingForwardContractsReq.CCy2 != null)
                            SQL.AppendLine(" AND Deal_Pair = @Ccy ");
                        if (OutstandingForwardContractsReq.BS != string.Empty && OutstandingForwardContractsReq.BS != null)
                            SQL.AppendLine(" AND Deal_Dir=@BS  ");
                    }
                    else if (OutstandingForwardContractsReq.FWDContractNo != string.Empty && OutstandingForwardContractsReq.FWDContractNo != null)
                        SQL.AppendLine(" AND fwd_contract_no like '%' + @FWDContractNo + '%'");
                    SQL.AppendLine(" order by deal_no desc ");
                }
                sqlParam[0] = ObjCon.GetINParameter("@CCy", CCy, DbType.String);
                sqlParam[1] = ObjCon.GetINParameter("@strCustID", OutstandingForwardContractsReq.strCustID, DbType.String);
                sqlParam[2] = ObjCon.GetINParameter("@BS", OutstandingForwardContractsReq.BS, DbType.String);
                sqlParam[3] = ObjCon.GetINParameter("@DealNo", OutstandingForwardContractsReq.DealNo, DbType.String);
                // All five parameters are bound whatever filters were chosen, and a null contract
                // number is sent as an empty string.
                sqlParam[4] = ObjCon.GetINParameter("@FWDContractNo", OutstandingForwardContractsReq.FWDContractNo ?? string.Empty, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Returns rows from the single-takeup outstanding-contract view, filtered by customer PAN
        /// when strCustID is not empty. Currency and direction in the request are not applied by
        /// this query.
        /// </summary>
        internal DataTable DB_GetOutstandingForwardContracts_ForSingleTakeup(PelroRio.Services.TakeUp.DataContract.OutstandingForwardContractsReq OutstandingForwardContractsReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            
                        
            IDbDataParameter[] sqlParam = new IDbDataParameter[4];
            string CCy;
            CCy = OutstandingForwardContractsReq.CCy1 + " - " + OutstandingForwardContractsReq.CCy2;

            try
            {
                SQL = new StringBuilder();
                
                SQL.AppendLine(" select * from " + PELRORIO_DBN.Instance().DCDDBName + " .dbo.VW_OutstandingFwContractsForSingleTakeup With (NoLock) ");

                if (OutstandingForwardContractsReq.strCustID != string.Empty)
                {
                    SQL.AppendLine("WHERE cust_pan= @cust_pan");
                    // Only slot 1 of the four-slot array is filled, and only when the customer
                    // filter is added; the rest stay null.
                    sqlParam[1] = ObjCon.GetINParameter("@cust_pan", OutstandingForwardContractsReq.strCustID, DbType.String);
                }
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Returns one page of the viewer's outstanding contracts together with the total number of
        /// matching rows, applying each filter only when its request field is not empty.
        /// </summary>
        internal DataTable DB_GetOutstandingForwardContracts_Viewer(PelroRio.Services.TakeUp.DataContract.OutstandingForwardContractsReq OutstandingForwardContractsReq, int PageSize, int PageNumber)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[4];

            string CCy;
            CCy = OutstandingForwardContractsReq.CCy1 + " - " + OutstandingForwardContractsReq.CCy2;
            try
            {
                SQL = new StringBuilder();
                // COUNT(1) OVER () is computed over all filtered rows before OFFSET and FETCH cut
                // the page, so DEAL_COUNT on every row holds the full match count, for example 137
                // even when only 20 rows are returned.
                SQL.AppendLine(" select COUNT(1) OVER () [DEAL_COUNT],* from " + PELRORIO_DBN.Instance().DCDDBName + " .dbo.VW_OutstandingFwContractsForMultiTakeup_Viewer ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where 1=1 ");
                if (OutstandingForwardContractsReq.BS != string.Empty)
                {
                    SQL.AppendLine(" AND Deal_Dir= @Deal_Dir ");
                    sqlParam[0] = ObjCon.GetINParameter("@Deal_Dir", OutstandingForwardContractsReq.BS, DbType.String);
                }
                if (OutstandingForwardContractsReq.strCustID != string.Empty)
                {
                    SQL.AppendLine(" AND cust_pan= @cust_pan ");
                    sqlParam[1] = ObjCon.GetINParameter("@cust_pan", OutstandingForwardContractsReq.strCustID, DbType.String);
                }
                if (OutstandingForwardContractsReq.CCy1 != string.Empty && OutstandingForwardContractsReq.CCy2 != string.Empty)
                {
                    SQL.AppendLine(" AND Deal_Pair= @Deal_Pair ");
                    // Each filter fills its own fixed slot (0 direction, 1 customer, 2 pair, 3
                    // contract number), so a skipped filter leaves its slot null.
                    sqlParam[2] = ObjCon.GetINParameter("@Deal_Pair", OutstandingForwardContractsReq.CCy1 + " - " + OutstandingForwardContractsReq.CCy2, DbType.String);
                }
                if (OutstandingForwardContractsReq.FWDContractNo != string.Empty)
                {
                    SQL.AppendLine(" AND fwd_contract_no like '%' + @FWDContractNo + '%'");
                    sqlParam[3] = ObjCon.GetINParameter("@FWDContractNo", OutstandingForwardContractsReq.FWDContractNo ?? string.Empty, DbType.String);
                }

                SQL.AppendLine(" order by deal_no desc");
                // Paging applies only when both values are non-zero; if either is zero, every
                // matching row is returned.
                if (PageNumber != 0 && PageSize != 0)
                {
                    // The page start is computed by the database as (PageNumber - 1) * PageSize.
                    // PageNumber 3 with PageSize 20 skips 40 rows and the next line fetches rows
                    // 41 to 60. OFFSET needs the ORDER BY added just above.
                    SQL.AppendLine(" OFFSET((" + PageNumber.ToString() + "- 1) *" + PageSize.ToString() + ") ROWS");
                    SQL.AppendLine(" FETCH NEXT " + PageSize.ToString() + " ROWS ONLY");
                }
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }       

        /// <summary>
        /// Counts the child takeup deals of a parent whose Deletion_Reason is NULL. COUNT always
        /// yields one row, so the 0 fallback is reached only if the table comes back empty.
        /// </summary>
        internal int DB_GetTakeupCount(string dealno)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[1];
            DataTable dt = null;

            try
            {
                SQL = new StringBuilder("");
                SQL.AppendLine("SELECT Count(Deal_no) [Takeup#] from  " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx with (NOLOCK) ");
                SQL.AppendLine(" Where Parent_Ref_DealsFX = @dealno AND Deletion_Reason is null");
                sqlParam[0] = ObjCon.GetINParameter("@dealno", dealno, DbType.String);
                dt = ObjCon.GetDataTable(SQL.ToString(), sqlParam);
                if (dt.Rows.Count > 0)
                {
                    // The column is read by its alias Takeup#, which must match the bracketed name
                    // in the SELECT.
                    return Convert.ToInt32(dt.Rows[0]["Takeup#"]);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Looks up the scheme code for a template id as a string. ExecuteScalar's result is
        /// converted with ToString, so its behaviour when no row matches depends on what the
        /// accessor returns for the "" default.
        /// </summary>
        internal string DB_Get_SchemaID(string TemplateID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            string Scheme_ID = "";
            IDbDataParameter[] sqlParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder("");
                SQL.AppendLine("SELECT ST_Scheme_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template (NOLOCK)");
                SQL.AppendLine("WHERE ST_Template_ID = @TemplateID ");
                sqlParam[0] = ObjCon.GetINParameter("@TemplateID", TemplateID, DbType.String);
                Scheme_ID = ObjCon.ExecuteScalar(SQL.ToString(), sqlParam, "").ToString();
                return Scheme_ID;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Runs USP_generateDuplicateSr_No for a template and serial number and returns its result
        /// set. The third slot of the array is left null.
        /// </summary>
        internal DataTable DB_GetNewSrNo(string TemplateID, string sr_no)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] sqlParam = new IDbDataParameter[3];
            try
            {
                sqlParam[0] = ObjCon.GetINParameter("@template_id", TemplateID, DbType.String);
                sqlParam[1] = ObjCon.GetINParameter("@sr_no", sr_no, DbType.String);
                return ObjCon.GetDataTableFromStProc("USP_generateDuplicateSr_No", sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Returns the book names for an entity. The accessor targets the Common database, but
        /// BookDetails is qualified with the DCD database name, so the query relies on both
        /// databases being reachable from one connection.
        /// </summary>
        internal DataTable GetBookDetailsfromEntityID(long EntityID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] sqlParam = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder("");

                SQL.AppendLine("SELECT BD.BookName FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM").Append(DB_Com_Methods.WNLC()).Append(" ON BD.Book_Entity_Id = EM.entity_id");
                SQL.AppendLine(" WHERE BD.Book_Entity_Id = @EntityID ");
                // The numeric entity id is converted to text and bound as a string parameter.
                sqlParam[0] = ObjCon.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Returns the active scheme codes and names for a product code, linking scheme_codes to
        /// product_class through Misc2 = product_id.
        /// </summary>
        internal DataTable DB_Get_UDFSchemeName(string productCode)
        {

            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] sqlParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder("");
                // Append followed by AppendLine(WNLC()) puts a line break after the hint, so the
                // INNER JOIN starts on a new line; the later joins do the same.
                SQL.Append("SELECT Scheme_Code, Scheme_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..scheme_codes").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..product_class").Append(DB_Com_Methods.WNLC()).AppendLine("ON Misc2= product_id");
                SQL.AppendLine("WHERE product_Code=@productCode");
                SQL.AppendLine(" AND Active_YN = 'Y' ");
                sqlParam[0] = ObjCon.GetINParameter("@productCode", productCode, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Walks from a scheme code through product_class and scheme_template to Template_Master,
        /// returning each template id and name linked to that scheme.
        /// </summary>
        internal DataTable DB_Get_UDFTemplates(string Scheme_Code)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] sqlParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder("");
                SQL.Append("SELECT st_Template_id, template_name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..scheme_codes SC ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ").Append(DB_Com_Methods.WNLC()).AppendLine("ON sc.Misc2= product_id");
                SQL.Append("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..scheme_template ").Append(DB_Com_Methods.WNLC()).AppendLine("ON sc.scheme_code=st_scheme_code");
                SQL.Append("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ").Append(DB_Com_Methods.WNLC()).AppendLine("ON st_template_id=tm.template_id");
                SQL.AppendLine("WHERE SC.Scheme_Code=@Scheme_Code");
                sqlParam[0] = ObjCon.GetINParameter("@Scheme_Code", Scheme_Code, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }

        }

        /// <summary>
        /// Calls the UCP_Get_Workflow_Template table-valued function with a scheme code and login
        /// id; null inputs are sent as empty strings, and whatever filtering that gives is decided
        /// inside the function.
        /// </summary>
        internal DataTable DB_Get_UDFTemplatesForWorkflow(string Scheme_Code, string LoginID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] sqlParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder("");
                SQL.AppendLine("SELECT * FROM dbo.UCP_Get_Workflow_Template (@Scheme_Code, @LoginID)");
                sqlParam[0] = ObjCon.GetINParameter("@Scheme_Code", Scheme_Code ?? string.Empty, DbType.String);
                sqlParam[1] = ObjCon.GetINParameter("@LoginID", LoginID ?? string.Empty, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }

        }

        /// <summary>
        /// Releases Regulatory Limit
        /// </summary>
        /// <param name="ReleaseRegulatoryLimit_Req">PelroRio.Services.TakeUp.DataContract.ReleaseRegulatoryLimit_Req</param>
        /// <returns>Boolean</returns>
        internal bool DB_Release_Regulatory_Limit(PelroRio.Services.TakeUp.DataContract.ReleaseRegulatoryLimit_Req ReleaseRegulatoryLimit_Req)
        {
            // Unlike the credit-limit release, any exception here is rethrown, so callers see
            // failures as exceptions, and false only when ExecuteStoredProc reports it.
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] SqlParameterRec = new IDbDataParameter[8];

            try
            {
                SqlParameterRec[0] = ObjCon.GetINParameter("@TransactionID", ReleaseRegulatoryLimit_Req.TransactionID, DbType.Int64);
                // LoginID, Order_YN, BizDate, UpdateYN and Mode are each converted with ToString,
                // so they must be non-null or a NullReferenceException is raised and rethrown as a
                // plain Exception.
                SqlParameterRec[1] = ObjCon.GetINParameter("@Login_Id", ReleaseRegulatoryLimit_Req.LoginID.ToString(), DbType.String);
                SqlParameterRec[2] = ObjCon.GetINParameter("@Order_YN", ReleaseRegulatoryLimit_Req.Order_YN.ToString(), DbType.String);
                SqlParameterRec[3] = ObjCon.GetINParameter("@BizDate", ReleaseRegulatoryLimit_Req.BizDate.ToString(), DbType.String);
                SqlParameterRec[4] = ObjCon.GetINParameter("@Update_YN", ReleaseRegulatoryLimit_Req.UpdateYN.ToString(), DbType.String);
                // @Current_Deal_Usage is registered as an output parameter of size 100, so the
                // procedure can write the usage back into SqlParameterRec[5].
                SqlParameterRec[5] = ObjCon.GetOUTParameter("@Current_Deal_Usage", 100, DbType.Double);
                SqlParameterRec[6] = ObjCon.GetINParameter("@Mode", ReleaseRegulatoryLimit_Req.Mode.ToString(), DbType.String);
                // The notional goes through GetDoubleParameter, not GetINParameter with a DbType.
                SqlParameterRec[7] = ObjCon.GetDoubleParameter("@Notional", ReleaseRegulatoryLimit_Req.NotionalCcy);

                if (ObjCon.ExecuteStoredProc("USP_Release_Regulatory_Limit", SqlParameterRec))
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
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        /// <summary>
        /// Asks USP_Update_SwapFlag for a swap flag given the pair, business date, maturity date
        /// and swap type, and returns it upper-cased in the response.
        /// </summary>
        internal PelroRio.Services.TakeUp.DataContract.UpdateSwapFlagResp DB_USP_Update_SwapFlag(PelroRio.Services.TakeUp.DataContract.UpdateSwapFlagReq UpdateSwapFlagReq)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] SqlParameterRec = new IDbDataParameter[5];

            try
            {
                PelroRio.Services.TakeUp.DataContract.UpdateSwapFlagResp resp = new PelroRio.Services.TakeUp.DataContract.UpdateSwapFlagResp();
                SqlParameterRec[0] = ObjCon.GetINParameter("@Pair", UpdateSwapFlagReq.Deal_Pair.ToString(), DbType.String);
                // The two dates are declared DbType.Date, unlike the string dates used elsewhere
                // in this class.
                SqlParameterRec[1] = ObjCon.GetINParameter("@BizDate", UpdateSwapFlagReq.BizDate, DbType.Date);
                SqlParameterRec[2] = ObjCon.GetINParameter("@Maturity_Date", UpdateSwapFlagReq.Maturity_Date, DbType.Date);
                SqlParameterRec[3] = ObjCon.GetINParameter("@swap_type", UpdateSwapFlagReq.swap_type.ToString(), DbType.String);
                SqlParameterRec[4] = ObjCon.GetOUTParameter("@Flag", 100, DbType.String);
                // The output flag is read the same way whether the procedure reports success or
                // not, so a flag written before a reported failure still reaches the caller.
                if (ObjCon.ExecuteStoredProc("USP_Update_SwapFlag", SqlParameterRec))
                {
                    // When the output is null or DBNull, resp.Flag keeps the response's default
                    // value. Otherwise a value such as "y" becomes "Y".
                    if (!IsNullEmptyNothing(SqlParameterRec[4].Value))
                    {
                        resp.Flag = SqlParameterRec[4].Value.ToString().ToUpper();
                    }
                }
                else
                {
                    if (!IsNullEmptyNothing(SqlParameterRec[4].Value))
                    {
                        resp.Flag = SqlParameterRec[4].Value.ToString().ToUpper();
                    }
                }

                return resp;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null; SQL = null;
            }
        }

        #region "Common Functions"

        //This function to check null or DBNull
        public bool IsNullEmptyNothing(object o)
        {
            try
            {
                if (o == null)
                {
                    return true;
                }
                else if (o == System.DBNull.Value)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


    }

    

}

/*
 * Runs the database reads and writes behind FX deal entry: O/N plus T/N swap points from the rates
 * database, RFQ dealer responses, a user's default personal settings, rate-set and holiday
 * lookups, deal cost resets, payment-token generation and past-due cost, plus one pure helper that
 * turns shorthand notional text into a number. Nearly every method follows one pattern: build SQL
 * into the class-level SQL builder, get an accessor from the database factory into oConn, bind
 * typed IN parameters, execute, and null both members in a finally block. Because SQL and oConn
 * are members shared by all these methods, two calls that overlap on one instance would overwrite
 * each other's builder and accessor. DB_UpdateDealNumberForRFQResponse writes the Deal_No that
 * DB_GetRFQDealerResponseData can later filter on in its deal-number mode.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Linq;
using PelroRio.DataContracts.DealEntry.FX;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    internal partial class DealEntry
    {
        /// <summary>
        /// Returns the O/N and T/N swap points for a currency pair, added together, with each
        /// tenor's raw points scaled by its own point shift. BUY reads the ask points and SELL
        /// reads the bid points. A direction that is neither leaves every value at zero and returns
        /// 0, and an empty result set also returns 0.
        /// </summary>
        internal double DB_Get_ON_TN_Swap_Points(string Direction, string Pair, long EntityID)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            DataTable dtPoints = null;
            long ONPointShift = 0;
            double ONSwapPoints = 0;
            long TNPointShift = 0;
            double TNSwapPoints = 0;
            try
            {
                SQL = new StringBuilder();
                // The entity can configure its own swap-points code. An empty or missing setting
                // falls back to "CoverPlain", which the BUY query then binds.
                string swapPointsCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Market_CoverPlainSwapPointCode", EntityID, "");
                if (string.IsNullOrEmpty(swapPointsCode))
                {
                    swapPointsCode = "CoverPlain";
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                // The ToUpper call makes the direction match regardless of case, so "buy" and
                // "Buy" both take this branch.
                if (Direction.ToUpper() == "BUY")
                {
                    // The array is enlarged to two slots because the BUY query binds the
                    // swap-points code as a second parameter.
                    parm = new System.Data.IDbDataParameter[2];
                    SQL.AppendLine(" select RSP_Pointshift,RSP_Ask_Points,RSP_TenorCode  from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSwapPoints ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" where RSP_Ccy_Pair = @Pair and RSP_SwapPointsCode = @SwapPointsCode AND RSP_TenorCode in ('O/N','T/N') ");
                    // Sorting by tenor code puts 'O/N' before 'T/N', so the code below reads row 0
                    // as overnight and row 1 as tom-next.
                    SQL.Append("order by RSP_TenorCode  ");
                    parm[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                    parm[1] = oConn.GetINParameter("@SwapPointsCode", swapPointsCode, DbType.String);
                    dtPoints = oConn.GetDataTable(SQL.ToString(), parm);
                    if (dtPoints.Rows.Count > 0)
                    {
                        ONSwapPoints = Convert.ToDouble(dtPoints.Rows[0]["RSP_Ask_Points"]);
                        TNSwapPoints = Convert.ToDouble(dtPoints.Rows[1]["RSP_Ask_Points"]);
                        ONPointShift = Convert.ToInt64(dtPoints.Rows[0]["RSP_Pointshift"]);
                        TNPointShift = Convert.ToInt64(dtPoints.Rows[1]["RSP_Pointshift"]);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if (Direction.ToUpper() == "SELL")
                {
                    // Only the BUY query binds the configured code. This query carries its
                    // swap-points code as a literal in the SQL text, so the single parameter slot
                    // from the start of the method is enough.
                    SQL.AppendLine(" select RSP_Pointshift,RSP_Bid_Points,RSP_TenorCode  from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSwapPoints ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" where RSP_Ccy_Pair = @Pair and RSP_SwapPointsCode = 'Cover Plain' and RSP_TenorCode in ('O/N','T/N') ");
                    SQL.Append("order by RSP_TenorCode   ");
                    parm[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                    dtPoints = oConn.GetDataTable(SQL.ToString(), parm);
                    if (dtPoints.Rows.Count > 0)
                    {
                        ONSwapPoints = Convert.ToDouble(dtPoints.Rows[0]["RSP_Bid_Points"]);
                        TNSwapPoints = Convert.ToDouble(dtPoints.Rows[1]["RSP_Bid_Points"]);
                        ONPointShift = Convert.ToInt64(dtPoints.Rows[0]["RSP_Pointshift"]);
                        TNPointShift = Convert.ToInt64(dtPoints.Rows[1]["RSP_Pointshift"]);
                    }
                    else
                    {
                        return 0;
                    }
                }
                // Each tenor's points are scaled by 10 raised to minus its point shift before the
                // two are added. For example, O/N 12.5 with shift 4 gives 0.00125, and T/N 3 with
                // shift 4 gives 0.0003, for a total of 0.00155.
                return (ONSwapPoints * (Math.Pow(10, -ONPointShift))) + (TNSwapPoints * Math.Pow(10, -TNPointShift));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Clearing the shared members here runs on both the normal path and the rethrow
                // path, so the next method starts from a fresh builder and accessor.
                SQL = null;
                oConn = null;
            }
        }

        # region DB_For_Dealer_Response_Session

        /// <summary>
        /// Returns every FX_RFQ_Dealer_Response row whose RFQ id, or deal number, appears in a
        /// comma-separated list. The whole list travels as one string parameter, and the
        /// ParmsToList call inside the SQL turns it into rows. For example, "101,102" matches rows
        /// whose key is 101 or 102.
        /// </summary>
        internal DataTable DB_GetRFQDealerResponseData(string RFQIDCSV,string ByRFQOrDealNo = "RFQ")
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT * FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[FX_RFQ_Dealer_Response] ").AppendLine(DB_Com_Methods.WNLC()); 
                // The value "RFQ", in any case, filters on FX_RFQ_ID, and that is the default. Any
                // other value filters on Deal_No, the column that
                // DB_UpdateDealNumberForRFQResponse fills in.
                if(ByRFQOrDealNo.ToUpper() == "RFQ") 
                    SQL.AppendLine(" WHERE FX_RFQ_ID IN (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@RFQID,','))");
                else
                    SQL.AppendLine(" WHERE Deal_No IN (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@RFQID,','))");
                parm[0] = oConn.GetINParameter("@RFQID", RFQIDCSV.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Marks every dealer-response row of one RFQ by setting FX_RFQ_Misc2 to 'TIME ELAPSED'. It
        /// returns the accessor's ExecuteSQL result.
        /// </summary>
        internal bool DB_Update_FX_RFQ_Dealer_Response(long RFQID)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RFQ_Dealer_Response ").AppendLine(DB_Com_Methods.WRLC());
                SQL.Append(" Set FX_RFQ_Misc2 = 'TIME ELAPSED' where FX_RFQ_ID = @RFQID ");
                // The long id is bound as text with DbType.String, and the database compares that
                // text with FX_RFQ_ID.
                parm[0] = oConn.GetINParameter("@RFQID", RFQID.ToString(), DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Stamps a booked deal number onto all dealer-response rows of an RFQ. After this, those
        /// rows can also be fetched by deal number through DB_GetRFQDealerResponseData.
        /// </summary>
        internal bool DB_UpdateDealNumberForRFQResponse(long RFQID,long Deal_No )
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.FX_RFQ_Dealer_Response ").AppendLine(DB_Com_Methods.WRLC()).Append(" SET Deal_No = @DealNo WHERE FX_RFQ_ID = @RFQID ");
                parm[0] = oConn.GetINParameter("@DealNo", Deal_No.ToString(), DbType.String);
                parm[1] = oConn.GetINParameter("@RFQID", RFQID.ToString(), DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), parm);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        # endregion

        # region DB_For_Personal_Settings

        /// <summary>
        /// Builds a PersonalSettingsResp from up to three queries. The first reads the user's saved
        /// settings for one object. When a row exists, the customer id drives a lookup of the main
        /// RM, and the dealing-RM name drives a lookup of its dealer id. Fields no query fills keep
        /// the defaults of a new PersonalSettingsResp.
        /// </summary>
        internal PersonalSettingsResp GetAllDefaultPersonalSettingsInfo(string LoginID, ObjectType ObjectName)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[2];
            PersonalSettingsResp ResponseRow = new PersonalSettingsResp();
            DataTable dtResult = null;
            DataTable dtResult2 = null;
            string Pan = "";
            string DealingRM = "";

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ISNULL turns unset text settings into empty strings and a missing CustomerId
                // into 0, so the ToString and Convert calls below get a value for those columns.
                SQL.Append(" SELECT ISNULL(TextSetting1,'') [DepoCcy], ISNULL(TextSetting2,'') [AltCcy], ISNULL(TextSetting3,'') [Tenor], ");
                SQL.AppendLine(" ISNULL(TextSetting4,'') [Notional], ISNULL(TextSetting5,'') [CustomerName], ");
                SQL.AppendLine(" ISNULL(CustomerId,0) [Pan],");
                SQL.AppendLine(" ISNULL(TextSetting6,'')[DealingRM], ISNULL(TextSetting7,'') [Book] ,DD.DealerID,BD.BookID, PS.Product ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PersonalSettings PS ").AppendLine(DB_Com_Methods.WNLC()); 
                // Dealer and book ids are found by matching the stored names in TextSetting6 and
                // TextSetting7 against DealerDetails and BookDetails. Because these are left
                // joins, the settings row is still returned when no name matches.
                SQL.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DEalerDetails DD  ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("  ON PS.TextSetting6 = DD.DealerName ");
                SQL.AppendLine("  LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BookDetails BD ").AppendLine(DB_Com_Methods.WNLC()); 
                SQL.Append(" ON PS.TextSetting7 = BD.BookName ");
                SQL.AppendLine(" WHERE LoginName = @LoginID ");
                SQL.AppendLine(" AND ObjectName = @ObjectName ");

                parm[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parm[1] = oConn.GetINParameter("@ObjectName", ObjectName.ToString(), DbType.String);

                // Only the first returned row is read, so if several settings rows match the login
                // and object name, the rest are ignored.
                dtResult = oConn.GetDataTable(SQL.ToString(), parm);  //noscan
                //each session col values into Object variables

                if (dtResult.Rows.Count > 0)
                {
                    ResponseRow.DepoCcy = dtResult.Rows[0]["DepoCcy"].ToString();
                    ResponseRow.AltCcy = dtResult.Rows[0]["AltCcy"].ToString();
                    ResponseRow.Tenor = dtResult.Rows[0]["Tenor"].ToString();
                    ResponseRow.Notional = dtResult.Rows[0]["Notional"].ToString();
                    ResponseRow.CustomerName = dtResult.Rows[0]["CustomerName"].ToString();
                    ResponseRow.Pan = Convert.ToInt64(dtResult.Rows[0]["Pan"]);
                    ResponseRow.DealingRM = dtResult.Rows[0]["DealingRM"].ToString();
                    ResponseRow.Book = dtResult.Rows[0]["Book"].ToString();
                    ResponseRow.DealerID = Convert.ToInt64(dtResult.Rows[0]["DealerID"]);
                    ResponseRow.BookID = Convert.ToInt64(dtResult.Rows[0]["BookID"]);
                    ResponseRow.Product = dtResult.Rows[0]["Product"].ToString();
                    // Pan comes from a long, so its text is "0" when the customer id was null, and
                    // the customer lookup below then runs for id 0.
                    Pan = ResponseRow.Pan.ToString();
                    DealingRM = ResponseRow.DealingRM;
                    // to get rest of the needed column data
                    if (Pan != "")
                    {
                        // The same builder is emptied and reused, and a new parameter array
                        // replaces the old one, so no text or binding from the first query carries
                        // over.
                        SQL.Remove(0, SQL.Length);
                        parm = new System.Data.IDbDataParameter[2];
                        SQL.Append(" SELECT ISNULL(CD.RelManager,'') MainRM, ISNULL(CD.BranchNo,'') CustGroup, ");
                        // IsMassMarket, IsRMMapped and CustGroup are selected but not read. Only
                        // MainRM and MainRMId are copied into the response.
                        SQL.AppendLine(" (CASE WHEN ISNULL(CS.Misc3,'0') = '0' THEN 'N' ELSE 'Y' END) IsMassMarket,");
                        SQL.AppendLine(" (CASE WHEN ISNULL(LRM.LoginId, '') = '' THEN 'N' ELSE 'Y' END) IsRMMapped, ");
                        SQL.AppendLine(" DD.DealerId [MainRMId] ");
                        SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC()); 
                        SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Segment CS ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.Append(" ON CD.BranchNo = CS.Group_Name");
                        SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").AppendLine(DB_Com_Methods.WNLC()); 
                        SQL.Append(" ON ISNULL(CD.RelManager,'') = LRM.Rel_Manager_Name");
                        SQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.Append(" ON CD.RelManager = DD.DealerName ");
                        // The customer and login filters sit in the inner join's ON clause, so a
                        // row comes back only when the customer's RelManager names a dealer. That
                        // RM must also be mapped to this login through Login_RM_Map.
                        SQL.AppendLine(" AND CD.CustomerId = @sCustomerID ");
                        SQL.AppendLine(" AND LRM.LoginId = @LoginID ");
                        parm[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                        parm[1] = oConn.GetINParameter("@sCustomerID", Pan, DbType.String);
                        dtResult2 = oConn.GetDataTable(SQL.ToString(), parm); //noscan

                        if (dtResult2.Rows.Count > 0)
                        {
                            ResponseRow.MainRM = dtResult2.Rows[0]["MainRM"].ToString();
                            ResponseRow.MainRMId = Convert.ToInt64(dtResult2.Rows[0]["MainRMId"]);
                        }
                        else
                        {
                            // With no matching customer, RM mapping or dealer, the main RM fields
                            // are set explicitly to an empty name and id 0.
                            ResponseRow.MainRM = "";
                            ResponseRow.MainRMId = 0;
                        }
                    }
                    // DealingRM is empty when TextSetting6 was null, and in that case DealingRMId
                    // is not looked up and keeps its default.
                    if (DealingRM != "")
                    {
                        SQL.Remove(0, SQL.Length);
                        parm = new System.Data.IDbDataParameter[1];
                        SQL.Append(" SELECT DealerId [DealingRMId] ");
                        SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE DealerName = @sDealingRM ");
                        parm[0] = oConn.GetINParameter("@sDealingRM", DealingRM, DbType.String);
                        dtResult2 = oConn.GetDataTable(SQL.ToString(), parm);//noscan

                        if (dtResult2.Rows.Count > 0)
                        {
                            ResponseRow.DealingRMId = Convert.ToInt64(dtResult2.Rows[0]["DealingRMId"]);
                        }
                        else
                        {
                            ResponseRow.DealingRMId = 0;
                        }
                    }
                }

                // When no settings row matched, this is a freshly constructed response with none
                // of the fields above assigned.
                return ResponseRow;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        # endregion For_Personal_Settings

        # region DB_For_Misc

        /// <summary>
        /// Converts notional text to a number. Plain positive numbers pass through unchanged.
        /// Shorthand ending in K, M, B, T, L or P, in any case, is scaled by that suffix. Text
        /// containing a hyphen, an unknown suffix, or a part before the suffix that does not parse
        /// gives 0.
        /// </summary>
        internal double FormatNotional(string Amount,string errMsg)
        {
            string Post = "";
            double Constant = 0;
            double Conv_Amt = 0;
            try
            {
                // Any hyphen anywhere in the text, not only a leading minus sign, makes the result
                // 0.
                if (Amount.Contains("-"))
                {
                    return 0;
                }

                decimal tryParseOut;
                // A number that parses and is greater than zero is returned as is. Zero falls
                // through to the suffix logic: "0" leaves an empty part before the suffix, that
                // part fails to parse, and the method returns 0.
                if(System.Decimal.TryParse(Amount, out tryParseOut))
                    if (Convert.ToDouble(Amount) > 0)
                        return Convert.ToDouble(Amount); 

                // A leading dot gets a zero in front, so ".5K" becomes "0.5K" before it is split.
                if (Amount.Substring(0, 1) == ".")
                {
                    Amount = "0" + Amount;
                }

                // The last character is taken as the unit suffix and everything before it as the
                // number. For example, "1.5M" splits into "1.5" and "M".
                string TmpAmount = Amount.Substring(0, Amount.Length - 1);
                Post = Amount.Substring(Amount.Length - 1, 1);
                
                if (System.Decimal.TryParse(TmpAmount, out tryParseOut))
                {
                    Constant = Convert.ToDouble(Amount.Substring(0, Amount.Length - 1));

                    // The K, M, B and T suffixes multiply by a thousand, a million, a billion and
                    // a trillion. For example, "1.5M" gives 1,500,000.
                    if (Post.ToUpper() == "K")
                    {
                        Conv_Amt = Constant * 1000;
                    }
                    else if (Post.ToUpper() == "M")
                    {
                        Conv_Amt = Constant * 1000000;
                    }
                    else if (Post.ToUpper() == "B")
                    {
                        Conv_Amt = Constant * 1000000000;
                    }
                    else if (Post.ToUpper() == "T")
                    {
                        Conv_Amt = Constant * 1000000000000;
                    }
                    else if (Post.ToUpper() == "L")
                    {
                        // L scales by one hundred thousand, so "2L" gives 200,000.
                        Conv_Amt = Constant * 100000;
                    }
                    else if (Post.ToUpper() == "P")
                    {
                        // P divides instead of multiplying, so "250P" gives 2.5.
                        Conv_Amt = Constant / 100; // Percentage->Dollar
                    }
                    else
                    {
                        // A suffix outside the list returns 0 at once. For example, "12X" gives 0.
                        return 0;
                    }
                }
                else
                {           
                    // When the part before the suffix does not parse, Conv_Amt stays 0, and that
                    // is what the method returns.
                    errMsg = "Please enter valid amount, as '1K, '1M' or '3B'";
                }

                return Conv_Amt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Clears every settlement, cost, USD/THB-equivalent, applied-reason and spot/swap cost
        /// column of a deal in DealsFX_Misc, and stores the notes in a column chosen by mode. Only
        /// when that succeeds does it write the remark to DealsFX.Deal_Remark1. It returns false
        /// when the first update fails, and otherwise the result of the second update.
        /// </summary>
        internal bool DB_Update_Cost_Reason_Reject(RemarksANDNotes oDealsRemarks)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ").AppendLine(DB_Com_Methods.WRLC());
                SQL.Append(" SET Customer_SettlementCcy = NULL ,  Cover_SettlementCcy = NULL , Standard_SettlementCcy = NULL , Customer_SettlementDate = NULL, ");
                SQL.AppendLine(" Cover_SettlementDate = NULL ,  Standard_SettlementDate = NULL , Customer_SettlementCost = NULL ,Cover_SettlementCost = NULL, Standard_SettlementCost = NULL, ");
                SQL.AppendLine(" Customer_USDEqv = NULL ,  Cover_USDEqv = NULL , Standard_USDEqv = NULL ,Customer_THBEqv = NULL, Cover_THBEqv = NULL, ");
                SQL.AppendLine(" Standard_THBEqv = NULL ,  Customer_Cost = NULL , Cover_Cost = NULL ,Standard_Cost = NULL,Cost_Currency = NULL, ");
                SQL.AppendLine(" Applied_Reason = NULL ,Applied_Reason_Others = NULL,Standard_SpotCost = NULL,Standard_SwapCost = NULL,Customer_SpotCost = NULL,Customer_SwapCost = NULL,Cover_SpotCost = NULL,Cover_SwapCost = NULL ");
                // APPROVECANCEL writes CancelNotes and APPROVEUNWIND writes UnwindNotes. Every
                // other mode, amendments included, writes AmendNotes.
                if (oDealsRemarks.Mode.ToString().ToUpper() == "APPROVECANCEL")
                {
                    SQL.AppendLine(" ,CancelNotes = @Notes");
                }
                else if (oDealsRemarks.Mode.ToString().ToUpper() == "APPROVEUNWIND")
                {
                    SQL.AppendLine(" ,UnwindNotes = @Notes");
                }
                else
                {
                    SQL.AppendLine(" ,AmendNotes = @Notes");
                }
                SQL.AppendLine(" WHERE DFM_Deal_No = @DealID ");
               
                parm[0] = oConn.GetINParameter("@Notes", oDealsRemarks.Notes.ToString(), DbType.String);
                // The deal number is bound with DbType.Int64, so DealNo's text must be a valid
                // integer.
                parm[1] = oConn.GetINParameter("@DealID", oDealsRemarks.DealNo.ToString(), DbType.Int64);

                // The two updates run as separate statements. The remark update is built and
                // executed only when the misc update reports success.
                if (oConn.ExecuteSQL(SQL.ToString(), parm))
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").AppendLine(DB_Com_Methods.WRLC());
                    SQL.Append(" SET Deal_Remark1 = @Remarks");
                    SQL.AppendLine(" WHERE Deal_No = @DealID ");                    
                    // Both parameter slots are overwritten with new parameters for the second
                    // statement, so the array from the first statement is reused safely.
                    parm[0] = oConn.GetINParameter("@Remarks", oDealsRemarks.Remarks.ToString(), DbType.String);
                    parm[1] = oConn.GetINParameter("@DealID", oDealsRemarks.DealNo.ToString(), DbType.Int64);
                    return oConn.ExecuteSQL(SQL.ToString(), parm);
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
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the Underlying_YN flag stored for one purpose code in Purpose_Code, as text.
        /// </summary>
        internal string DB_Get_UnderlyingYN(string Purpose_code)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select Underlying_YN from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Purpose_Code ").AppendLine(DB_Com_Methods.WNLC()); 
                SQL.Append(" where Purpose_Code = @Purpose_code ");
                parm[0] = oConn.GetINParameter("@Purpose_code", Purpose_code, DbType.String);
                // string.Empty is passed as the third argument of ExecuteStringScalar, the same
                // way DB_GetOverDueCost passes its empty initial value.
                return oConn.ExecuteStringScalar(SQL.ToString(), parm, string.Empty).ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns a deal's BO_Verified_At value from DealsFX as text. Unlike most of these
        /// methods, it gets the accessor for the DCD database.
        /// </summary>
        internal string DB_Get_Verified_At(string Deal_No)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine(" Select BO_Verified_At from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").AppendLine(DB_Com_Methods.WNLC()); 
                SQL.Append(" where Deal_No = @Deal_No ");
                parm[0] = oConn.GetINParameter("@Deal_No", Deal_No, DbType.String);
                return oConn.ExecuteStringScalar(SQL.ToString(), parm, string.Empty).ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the display name, name and effective parent name of the rate set with the given
        /// id.
        /// </summary>
        internal DataTable DB_Get_Rate_Set_Data( long Rate_SetID )
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // A blank or NULL parent, or the parent 'DEFAULT', resolves to the set's own name.
                // For example, a set "Retail" with no parent reports "Retail", while one whose
                // parent is "Corp" reports "Corp".
                SQL.AppendLine(" Select FXRateSet_DisplayName,FXRateSet_Name,CASE LTRIM(RTRIM(COALESCE(ParentRatesetName, ''))) WHEN '' THEN FXRateSet_Name WHEN 'DEFAULT' THEN FXRateSet_Name ELSE ParentRatesetName END [ParentRatesetName] from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RateSet_Master ").AppendLine(DB_Com_Methods.WNLC()); 
                SQL.Append(" where FXRateSet_Id = @Rate_SetID ");
                parm[0] = oConn.GetINParameter("@Rate_SetID",Rate_SetID.ToString(), DbType.String);
               
                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        #region DB_For_COMMON
        /// <summary>
        /// Returns the holiday rows that fall on the value date for either currency of the pair,
        /// and also for USD when USD is not one of them. An empty table means none of those
        /// currencies has a holiday that day.
        /// </summary>
        internal DataTable GetHoildaysForPairOnValueDate(string LeftCurrency, string RightCurrency, DateTime Value_Date)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[3];
            DataTable dtHoliDay = null;
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //USD to be included when either Lhs or Rhs is not USD.

                SQL = new StringBuilder();
                SQL.AppendLine("Select HolidayCcy,	HolidayDate, HolidayName, HolidayType From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar").AppendLine(DB_Com_Methods.WNLC()); 
                // EUR/JPY checks EUR, JPY and USD. USD/JPY checks only USD and JPY, because USD is
                // already one of the two bound currencies.
                if (LeftCurrency == "USD" || RightCurrency == "USD")
                {
                    SQL.Append("Where HolidayCcy IN ( @Ccy1,@Ccy2) and HolidayDate = @Value_Date");
                }
                else
                {
                    SQL.Append("Where HolidayCcy IN ( @Ccy1,@Ccy2,'USD') and HolidayDate = @Value_Date");
                }

                parm[0] = oConn.GetINParameter("@Ccy1", LeftCurrency, DbType.String);
                parm[1] = oConn.GetINParameter("@Ccy2", RightCurrency, DbType.String);
                parm[2] = oConn.GetINParameter("@Value_Date", Value_Date.ToString(), DbType.String);

                dtHoliDay = oConn.GetDataTable(SQL.ToString(), parm);

                // The method's local variable only holds the table until it is returned, and
                // nothing else reads it.
                return dtHoliDay;
            }
            catch (Exception e1)
            {
                throw e1;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Runs the stored procedure USP_GeneratePaymentTokens for one login, action type and deal
        /// number, and returns the accessor's result. No SQL text is built here.
        /// </summary>
        internal bool DB_Generate_Payment_Tokens(GeneratePaymentTokensRequest GeneratePaymentTokensReq)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm[0] = oConn.GetINParameter("@LOGINID", GeneratePaymentTokensReq.LOGINID, DbType.String);
                parm[1] = oConn.GetINParameter("@ACTIONTYPE", GeneratePaymentTokensReq.ACTIONTYPE, DbType.String);
                parm[2] = oConn.GetINParameter("@DEALNO", GeneratePaymentTokensReq.DEALNO.ToString(), DbType.Int64);
                // The deal number is bound as DbType.Int64 from its string form, while the login
                // id and action type are bound as strings.
                return oConn.ExecuteStoredProc("USP_GeneratePaymentTokens", parm);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        #region RateSet_Data
        /// <summary>
        /// Looks up a rate set by its internal name and returns its id, display name and RateType.
        /// This is the opposite direction from DB_Get_Rate_Set_Data, which starts from the id.
        /// </summary>
        internal DataTable DB_GetRateSetDataFromRateSetName(string RateSetName)
        {
            System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" Select FXRateSet_Id,FXRateSet_DisplayName,RateType from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RateSet_Master ").AppendLine(DB_Com_Methods.WNLC()); 
                SQL.Append(" where FXRateSet_Name = @RateSetName ");
                parm[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), parm);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        #region Get Past Due Cost
        /// <summary>
        /// Computes the past-due charge for a pair as Amount times the stored daily rate times the
        /// number of days. A missing or non-numeric rate gives 0. Unlike the other methods, it has
        /// no finally block, so SQL and oConn stay assigned after it returns.
        /// </summary>
        internal double DB_GetOverDueCost(string PairCode, double Amount, long NumberOfDays)
        {
            string OverDueCost = string.Empty;
            double value = 0.0;

            try
            {
                SQL = new StringBuilder();
                // The table name is not qualified with a database name, so it is resolved in the
                // database of the CommonDBName accessor. The LIKE pattern matches any Data_Type
                // that contains Past_Due_Charges.
                SQL.Append("SELECT Data_Value [OverDueCost] FROM dbo.Common_Data ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("WHERE Data_Type like '%Past_Due_Charges%' AND Misc1 = @PairCode");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Data.IDbDataParameter[] parm = new System.Data.IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@PairCode", PairCode.Trim(), DbType.String);
                OverDueCost = oConn.ExecuteStringScalar(SQL.ToString(), parm, OverDueCost);

                // OverDueCost starts as an empty string, is passed to ExecuteStringScalar, and is
                // trimmed before parsing. A value that does not parse as a double sets the result
                // to 0.
                if (double.TryParse(OverDueCost.Trim(), out value))
                {
                    // For example, Amount 1,000,000 with rate 0.0001 over 5 days gives 1,000,000 ×
                    // 0.0005 = 500.
                    value = Amount * (value * NumberOfDays);
                }
                else
                {
                    value = 0.0;
                }

                return value;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}

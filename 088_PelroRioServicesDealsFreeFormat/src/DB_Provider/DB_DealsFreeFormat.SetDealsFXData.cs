/*
 * Fills one option record (the DealsFX-style fields of the output contract) for a single leg of a
 * deal and returns it, and it can also read earlier DealsFX, dealer and consolidated rows from the
 * database. In the amend and copy modes it first looks up the DealsFX rows already saved for the
 * deal, and later uses them for Parent_Ref, Deal_Facing_Type and Misc_Short5. For "Split" deals,
 * and for "MultiEntry" deals when consolidated capture is on, most values come from one row of
 * consolidated data looked up by the old parent deal number. All other deals take those values
 * from the incoming deal contract. The four knock-in option types yield two records: record 1 buys
 * and carries the premium, and record 2 sells, with its premium fields zeroed. The shared output
 * object ends with Process_Status true on success; a failed lookup returns it early with false,
 * and any exception also sets it false before being rethrown as a FaultException.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DealsFreeFormat.DataContract;
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Linq;
using System.Text;
using System.ServiceModel;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// Builds the option record for leg intRecordNo (1 or 2) of deal I_lngDealNo under the new
        /// option number I_lngNewOptionID. The ref output object is filled in place, and the same
        /// object is returned, so the caller's variable and the return value always match. oConn
        /// may be null. Callers must read Process_Status: on the two "details not found" failure
        /// paths the object comes back with false and only a few fields set.
        /// </summary>
        private OutputSaveDealDataDataContract SetDealsFXData(long I_lngDealNo, long I_lngNewOptionID, int intRecordNo, SaveDealDataDataContract oSaveDealDataDataContract, ParameterForDealDataContract oParameterForDealDataContract, ConfigsDataContract oConfigsDataContract, ref OutputSaveDealDataDataContract oOutputSaveDealDataDataContract, IFINIQDBAccess oConn)
        {
            // Every step, including the database reads and the numeric conversions, runs inside
            // this try, so any exception ends in the catch at the bottom, which marks the output
            // as failed.
            try
            {
                // A caller may pass its own accessor so these reads share its connection. Without
                // one, the method opens the default (CommonDBName) accessor.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // SQL is a class member, not a local, so it is reset here before any query text is
                // built. Each query branch below also builds a fresh builder before appending.
                SQL = new StringBuilder();
                // Starts true and is cleared only when a lookup actually runs and comes back
                // empty. When no lookup runs (other modes, or record 2 of a plain option), it
                // stays true even though dtOptionInformation is then an empty table.
                bool blnIsExitsDFXDetails = true;
                // When true, record 2 of a knock-in deal also gets its earlier DealsFX rows looked
                // up, and the record-1 Deal_Type becomes one of the mapped categories in the
                // switch below instead of the raw option type.
                bool blnSaveSecondaryLeg = false;
                // Holds the earlier DealsFX rows for this deal. Parent_Ref, Deal_Facing_Type and
                // Misc_Short5 are read from it later, by row position.
                DataTable dtOptionInformation = new DataTable();
                DataTable dtConslidatedOptionInformation = new DataTable();
                // Rows of the consolidated table whose Parent_Deal_Num matches the old parent deal
                // number. Every consolidated branch below reads only element [0].
                DataRow[] drConslidatedOptionInformation = null;
                // One parameter array is reused by every query in this method. A slot filled for
                // one query stays filled for the later queries that receive the same array.
                IDbDataParameter[] oParam = new IDbDataParameter[7];

                string strOptionCategory;
                string strFlyFlag;
                // The flag is copied once from the configuration so that the lookup branch and the
                // option-category switch both work from the same value.
                blnSaveSecondaryLeg = oConfigsDataContract.DCDDEN_SaveSecondaryLeg;
                // Only the three amend/copy modes read earlier data from the database. Any other
                // mode, for example "DCDFFI", goes straight to field mapping with an empty
                // dtOptionInformation.
                if ((oConfigsDataContract.strMode == "DCDAMD") || (oConfigsDataContract.strMode == "DCXAMD") || (oConfigsDataContract.strMode == "DCDCPY"))
                {
                    // Leg 1 always looks up earlier DealsFX rows in these modes. Leg 2 does so
                    // only for knock-in types, and only when the secondary leg is saved.
                    if (intRecordNo == 1)
                    {
                        // Consolidated deals are matched on the old parent deal number, not the
                        // current deal number, because their DealsFX rows were stored under that
                        // parent.
                        if ((oSaveDealDataDataContract.DealsMisc_Misc5 == "Split") || ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry") && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo))
                        {
                            SQL = new StringBuilder();
                            // Groups by Misc_Long4, facing type and Misc_Short5 and keeps the
                            // highest Deal_No in each group. For example, saved rows 501 and 502
                            // that share all three values collapse into one row with Deal_No 502.
                            SQL.Append(" SELECT MAX(Deal_No) AS Deal_No,Misc_Long4, Deal_Facing_Type, Misc_Short5 FROM ");
                            SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX WITH (NOLOCK) WHERE Misc_Long4 =@DealsMisc_Old_Deals_Parent_Deal_Num");
                            SQL.Append(" GROUP BY Misc_Long4 , Deal_Facing_Type, Misc_Short5 ");
                        }
                        else
                        {
                            SQL = new StringBuilder();
                            SQL.Append(" SELECT Deal_No,Parent_Ref,Child_Ref,Misc_Long4, Deal_Facing_Type, Misc_Short5 FROM ");
                            // For ordinary deals every DealsFX row whose Misc_Long4 equals the
                            // current deal number is returned, each with its own Deal_No. Later
                            // code picks the first or the last of these rows.
                            SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX WITH (NOLOCK) WHERE Misc_Long4 =@p_lngDealNo");
                        }
                        // Both parameters are bound as strings, whichever query was built. Each
                        // query text names only one of them.
                        oParam[0] = oConn.GetINParameter("@p_lngDealNo", oSaveDealDataDataContract.p_lngDealNo.ToString(), DbType.String);
                        oParam[1] = oConn.GetINParameter("@DealsMisc_Old_Deals_Parent_Deal_Num", oSaveDealDataDataContract.DealsMisc_Old_Deals_Parent_Deal_Num.ToString(), DbType.String);
                        dtOptionInformation = oConn.GetDataTable(SQL.ToString(), oParam);
                        // With no earlier rows, "DCDAMD" continues but only records a message
                        // asking for manual handling. "DCDCPY" continues without any message.
                        // "DCXAMD" stops here and returns a failed result.
                        if (dtOptionInformation.Rows.Count <= 0)
                        {
                            blnIsExitsDFXDetails = false;
                            if ((oConfigsDataContract.strMode == "DCDCPY") || (oConfigsDataContract.strMode == "DCDAMD"))
                            {
                                if ((oConfigsDataContract.strMode == "DCDAMD"))
                                {
                                    // Writes into the first row of the class-level dtReturnDataAMD
                                    // table. That table must already hold a row, or this index
                                    // throws and the catch turns it into a FaultException.
                                    dtReturnDataAMD.Rows[0]["strMessage"] = "Option details not found!!! Any interface action due to cancellation/amendment of deal " + oSaveDealDataDataContract.p_lngDealNo.ToString() + " should be handled manually.";
                                }
                            }
                            else
                            {
                                ////Show Alert as Option not avaliable to amend the deal
                                dtReturnDataAMD.Rows[0]["strMessage"] = "Option details not found!!!";
                                ///Return Output as Fail
                                oOutputSaveDealDataDataContract.Process_Status = false;
                                // This early return leaves most output fields as the caller passed
                                // them. Only Process_Status is set to false.
                                return oOutputSaveDealDataDataContract;
                            }
                        }
                    }
                    else
                    {
                        // The exact strings "KIOC", "KIOP", "RKIOC" and "RKIOP" mark knock-in
                        // types. The comparison is case-sensitive here and in every repeated check
                        // below.
                        if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                        {
                            // Without the secondary-leg setting, record 2 of a knock-in deal does
                            // no lookup, so dtOptionInformation stays empty and
                            // blnIsExitsDFXDetails stays true.
                            if (blnSaveSecondaryLeg == true)
                            {
                                // Same query as the ordinary leg-1 lookup. It returns all rows
                                // under the current deal number so that leg 2 can take the last
                                // one as its parent.
                                SQL = new StringBuilder();
                                SQL.Append(" SELECT Deal_No,Parent_Ref,Child_Ref,Misc_Long4, Deal_Facing_Type, Misc_Short5 FROM ");
                                SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX WITH (NOLOCK) WHERE Misc_Long4 =@p_lngDealNo");
                                oParam[0] = oConn.GetINParameter("@p_lngDealNo", oSaveDealDataDataContract.p_lngDealNo.ToString(), DbType.String);
                                dtOptionInformation = oConn.GetDataTable(SQL.ToString(), oParam);
                                // Same outcome table as for leg 1: "DCDAMD" records a message and
                                // continues, "DCDCPY" continues silently, and "DCXAMD" returns a
                                // failed result.
                                if (dtOptionInformation.Rows.Count <= 0)
                                {
                                    blnIsExitsDFXDetails = false;
                                    if ((oConfigsDataContract.strMode == "DCDCPY") || (oConfigsDataContract.strMode == "DCDAMD"))
                                    {
                                        if ((oConfigsDataContract.strMode == "DCDAMD"))
                                        {
                                            dtReturnDataAMD.Rows[0]["strMessage"] = "Option details not found!!! Any interface action due to cancellation/amendment of deal " + oSaveDealDataDataContract.p_lngDealNo.ToString() + " should be handled manually.";
                                        }
                                    }
                                    else
                                    {
                                        ////Show Alert as Option not avaliable to amend the deal
                                        dtReturnDataAMD.Rows[0]["strMessage"] = "Option details not found!!!";
                                        ///Return Output as Fail
                                        oOutputSaveDealDataDataContract.Process_Status = false;
                                        return oOutputSaveDealDataDataContract;
                                    }
                                }
                            }
                        }
                    }
                    // The same "Split" or ("MultiEntry" with consolidated capture) test appears
                    // several times below. Each time it picks consolidated-row values over
                    // deal-contract values, so all of these places must change together.
                    if ((oSaveDealDataDataContract.DealsMisc_Misc5 == "Split") || ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry") && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo))
                    {
                        // Only leg 1 of a "Split" deal looks up a dealer. The MRM_ID found here is
                        // kept, because the general MRM_ID assignment further down is skipped for
                        // exactly this case.
                        if ((oSaveDealDataDataContract.DealsMisc_Misc5 == "Split") && (intRecordNo == 1))

                        {
                            DataTable dtDealerInformation = new DataTable();
                            SQL = new StringBuilder();
                            // Joins DealerDetails to DealsMisc on dealer name equals business
                            // unit, for the option whose ID is the old parent deal number, and
                            // keeps dealers whose activation flag is '0'.
                            SQL.Append(" SELECT DISTINCT DD.DealerID FROM ");
                            SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD WITH (NOLOCK) ");
                            SQL.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc DM WITH (NOLOCK) ");
                            SQL.Append(" WHERE DM.OptionID =@DealsMisc_Old_Deals_Parent_Deal_Num");
                            SQL.Append(" AND DD.DealerName = DM.Business_Unit AND DD.DealerActivationFlag = '0' ");
                            // Slot 1 is set again with the same value as before. Slot 0 still
                            // holds the deal-number parameter from the earlier lookup.
                            oParam[1] = oConn.GetINParameter("@DealsMisc_Old_Deals_Parent_Deal_Num", oSaveDealDataDataContract.DealsMisc_Old_Deals_Parent_Deal_Num.ToString(), DbType.String);
                            dtDealerInformation = oConn.GetDataTable(SQL.ToString(), oParam);
                            // With several matching dealers, the first row returned is used. With
                            // none, MRM_ID keeps whatever value the output already had.
                            if (dtDealerInformation.Rows.Count > 0)
                            {
                                oOutputSaveDealDataDataContract.MRM_ID = dtDealerInformation.Rows[0]["DealerId"].ToString();
                            }
                        }
                        dtConslidatedOptionInformation = new DataTable();
                        // The whole consolidated table is fetched for the old parent deal number
                        // and then narrowed in memory by the Select filter on the next line.
                        dtConslidatedOptionInformation = DB_Get_Murex_Info_From_DealsTable(oSaveDealDataDataContract.DealsMisc_Old_Deals_Parent_Deal_Num, oConfigsDataContract, oConn);
                        // The filter is built by concatenating the number into a DataTable
                        // expression, for example "Parent_Deal_Num ='12345'". Every later
                        // consolidated read uses element [0] of this result.
                        drConslidatedOptionInformation = dtConslidatedOptionInformation.Select("Parent_Deal_Num ='" + oSaveDealDataDataContract.DealsMisc_Old_Deals_Parent_Deal_Num + "'");

                        // An empty consolidated table fails the whole record without writing a
                        // message into dtReturnDataAMD. The check looks at the unfiltered table,
                        // not at the filtered row array.
                        if (dtConslidatedOptionInformation.Rows.Count <= 0)
                        {
                            oOutputSaveDealDataDataContract.Process_Status = false;
                            return oOutputSaveDealDataDataContract;
                        }
                    }
                }
                // Both values stay empty for every option type except the four knock-in types,
                // which are handled in the switch below.
                strOptionCategory = string.Empty;
                strFlyFlag = string.Empty;
                if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                {
                    // Maps each knock-in type to a record-1 category and a record-2 type. For
                    // example, "KIOP" with the secondary leg saved gives strOptionCategory "DAOP"
                    // and strFlyFlag "DKOP". Without that setting the category is the raw type
                    // "KIOP".
                    switch (oSaveDealDataDataContract.DealsMisc_OptionType.Trim().ToUpper())
                    {
                        // "KIOC" and "RKIOC" both use "DKOC" for the second leg, and they differ
                        // only in the mapped category ("UAOC" against "DAOC").
                        case "KIOC":
                            if (blnSaveSecondaryLeg == true)
                            {
                                strOptionCategory = "UAOC";
                            }
                            else
                            {
                                strOptionCategory = oSaveDealDataDataContract.DealsMisc_OptionType.ToString();
                            }
                            strFlyFlag = "DKOC";
                            break;
                        // "KIOP" and "RKIOP" share "DKOP" for the second leg, with categories
                        // "DAOP" and "UAOP" respectively.
                        case "KIOP":
                            if (blnSaveSecondaryLeg == true)
                            {
                                strOptionCategory = "DAOP";
                            }
                            else
                            {
                                strOptionCategory = oSaveDealDataDataContract.DealsMisc_OptionType.ToString();
                            }
                            strFlyFlag = "DKOP";
                            break;
                        case "RKIOC":
                            if (blnSaveSecondaryLeg == true)
                            {
                                strOptionCategory = "DAOC";
                            }
                            else
                            {
                                strOptionCategory = oSaveDealDataDataContract.DealsMisc_OptionType.ToString();
                            }
                            strFlyFlag = "DKOC";
                            break;
                        case "RKIOP":
                            if (blnSaveSecondaryLeg == true)
                            {
                                strOptionCategory = "UAOP";
                            }
                            else
                            {
                                strOptionCategory = oSaveDealDataDataContract.DealsMisc_OptionType.ToString();
                            }
                            strFlyFlag = "DKOP";
                            break;
                        default:
                            strOptionCategory = oSaveDealDataDataContract.DealsMisc_OptionType;
                            strFlyFlag = ("");
                            break;
                    }
                }
                // Deal_Class, Deal_Product and Deal_Dir are set first because Deal_Type_Code below
                // is built by concatenating them.
                oOutputSaveDealDataDataContract.Deal_Class = "OP";
                // Only the exact string "CALL" gives "EC1". Every other type, including the
                // knock-in types, "call" in lower case and a null type, gives "EP1".
                if (oSaveDealDataDataContract.DealsMisc_OptionType == "CALL")
                {
                    oOutputSaveDealDataDataContract.Deal_Product = "EC1";
                }
                else
                {
                    oOutputSaveDealDataDataContract.Deal_Product = "EP1";
                }
                if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                {
                    // For knock-in deals, record 1 is the buy side with the mapped category. Any
                    // record number other than 1 is treated as the sell side with the fly-flag
                    // type.
                    if (intRecordNo == 1)
                    {
                        oOutputSaveDealDataDataContract.Deal_Type = strOptionCategory;
                        oOutputSaveDealDataDataContract.Deal_Dir = "B";
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Deal_Type = strFlyFlag;
                        oOutputSaveDealDataDataContract.Deal_Dir = "S";
                    }
                }
                else
                {
                    // A null option type becomes an empty Deal_Type. Every non-knock-in record is
                    // a buy.
                    oOutputSaveDealDataDataContract.Deal_Type = oSaveDealDataDataContract.DealsMisc_OptionType != null ? oSaveDealDataDataContract.DealsMisc_OptionType : "";
                    oOutputSaveDealDataDataContract.Deal_Dir = "B";
                }
                // For example, a "CALL" deal gives "OP"+"EC1"+"B" = "OPEC1B", and record 2 of a
                // "KIOP" deal gives "OP"+"EP1"+"S" = "OPEP1S".
                oOutputSaveDealDataDataContract.Deal_Type_Code = oOutputSaveDealDataDataContract.Deal_Class + oOutputSaveDealDataDataContract.Deal_Product + oOutputSaveDealDataDataContract.Deal_Dir;
                // The record is stored under the new option ID. The original deal number goes into
                // Misc_Long4 further down for ordinary deals.
                oOutputSaveDealDataDataContract.Deal_No = I_lngNewOptionID.ToString();

                if (oSaveDealDataDataContract.DealsMisc_Misc5 == "Split" || ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry") && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo))
                {
                    // This block relies on drConslidatedOptionInformation holding at least one
                    // row. It is filled only in the amend/copy modes, so in other modes a "Split"
                    // deal reaches this index with no array.
                    oOutputSaveDealDataDataContract.Deal_Pair = drConslidatedOptionInformation[0]["GoodOrderLabel"].ToString();
                    // When GoodOrderYN is "Y", the repayments map straight across: Repayment1 to
                    // Ccy1_Amt and Repayment2 to Ccy2_Amt. Any other value, including null, swaps
                    // them. The same swap rule is used for the interest rates further down.
                    if (oSaveDealDataDataContract.DealsMisc_GoodOrderYN == "Y")
                    {
                        oOutputSaveDealDataDataContract.Ccy1_Amt = drConslidatedOptionInformation[0]["Repayment1"].ToString();
                        oOutputSaveDealDataDataContract.Ccy2_Amt = drConslidatedOptionInformation[0]["Repayment2"].ToString();
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Ccy1_Amt = drConslidatedOptionInformation[0]["Repayment2"].ToString();
                        oOutputSaveDealDataDataContract.Ccy2_Amt = drConslidatedOptionInformation[0]["Repayment1"].ToString();
                    }
                    oOutputSaveDealDataDataContract.Deal_Rate = drConslidatedOptionInformation[0]["GoodOrderStrikeRate"].ToString();
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        // Record 2 of a knock-in deal carries no premium, so its premium and
                        // market-premium fields are forced to "0".
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = drConslidatedOptionInformation[0]["OptionPremiumAmount2"].ToString();
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = drConslidatedOptionInformation[0]["OptionPremiumAmount2"].ToString();
                    }
                    oOutputSaveDealDataDataContract.Value_Date = drConslidatedOptionInformation[0]["OptionValueDate"].ToString();

                    oOutputSaveDealDataDataContract.Option_Days = drConslidatedOptionInformation[0]["MaturityDays"].ToString();
                    oOutputSaveDealDataDataContract.Fixing_Date = drConslidatedOptionInformation[0]["OptionFixingDate"].ToString();
                    oOutputSaveDealDataDataContract.Maturity_Date = drConslidatedOptionInformation[0]["OptionMaturity"].ToString();
                    oOutputSaveDealDataDataContract.Mkt_Spot = drConslidatedOptionInformation[0]["GoodOrderSpotRate"].ToString();
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Mkt_Prem = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Mkt_Prem = drConslidatedOptionInformation[0]["MktPremium"].ToString();
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Mkt_Prem = drConslidatedOptionInformation[0]["MktPremium"].ToString();
                    }
                    oOutputSaveDealDataDataContract.Delta_Amt = drConslidatedOptionInformation[0]["EnteredDelta"].ToString();
                    oOutputSaveDealDataDataContract.Deal_Vol = drConslidatedOptionInformation[0]["OriginalVol"].ToString();
                }
                else
                {
                    // Each nullable contract value is turned into an empty string rather than
                    // null, so later string operations on these fields never see null.
                    oOutputSaveDealDataDataContract.Deal_Pair = oSaveDealDataDataContract.DealsMisc_GoodOrderLabel != null ? oSaveDealDataDataContract.DealsMisc_GoodOrderLabel.ToString() : "";
                    if (oSaveDealDataDataContract.DealsMisc_GoodOrderYN == "Y")
                    {
                        oOutputSaveDealDataDataContract.Ccy1_Amt = oSaveDealDataDataContract.DealsMisc_Repayment1.ToString();
                        oOutputSaveDealDataDataContract.Ccy2_Amt = oSaveDealDataDataContract.DealsMisc_Repayment2.ToString();
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Ccy1_Amt = oSaveDealDataDataContract.DealsMisc_Repayment2.ToString();
                        oOutputSaveDealDataDataContract.Ccy2_Amt = oSaveDealDataDataContract.DealsMisc_Repayment1.ToString();
                    }
                    // Non-nullable numeric fields are written with ToString, so they use the
                    // current culture's default number format.
                    oOutputSaveDealDataDataContract.Deal_Rate = oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate.ToString();
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount2.ToString();
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Prem_Ccy2_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount2.ToString();
                    }
                    // Dates are copied as strings in whatever form the contract holds them. Only
                    // Remaining_Maturity further down parses dates.
                    oOutputSaveDealDataDataContract.Value_Date = oSaveDealDataDataContract.Deals_OptionValueDate != null ? oSaveDealDataDataContract.Deals_OptionValueDate.ToString() : "";

                    oOutputSaveDealDataDataContract.Option_Days = oSaveDealDataDataContract.Deals_MaturityDays != null ? oSaveDealDataDataContract.Deals_MaturityDays.ToString() : "";
                    oOutputSaveDealDataDataContract.Fixing_Date = oSaveDealDataDataContract.DealsMisc_OptionFixingDate != null ? oSaveDealDataDataContract.DealsMisc_OptionFixingDate.ToString() : "";
                    oOutputSaveDealDataDataContract.Maturity_Date = oSaveDealDataDataContract.Deals_OptionMaturity != null ? oSaveDealDataDataContract.Deals_OptionMaturity.ToString() : "";
                    oOutputSaveDealDataDataContract.Mkt_Spot = oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate != null ? oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate.ToString() : "";
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Mkt_Prem = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Mkt_Prem = oSaveDealDataDataContract.Deals_MktPremium.ToString();
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Mkt_Prem = oSaveDealDataDataContract.Deals_MktPremium.ToString();
                    }
                    oOutputSaveDealDataDataContract.Delta_Amt = oSaveDealDataDataContract.DealsMisc_EnteredDelta.ToString();
                    // Volatility is formatted with six decimals and group separators, for example
                    // 12.5 becomes "12.500000".
                    oOutputSaveDealDataDataContract.Deal_Vol = oSaveDealDataDataContract.DealsMisc_OriginalVol.ToString("N6") == null ? "" : oSaveDealDataDataContract.DealsMisc_OriginalVol.ToString("N6");
                }

                // These fields are always blank or come from ForwardDays, whatever the deal
                // source.
                oOutputSaveDealDataDataContract.Prem_Pts = "";
                oOutputSaveDealDataDataContract.Fwd_Days = oSaveDealDataDataContract.ForwardDays.ToString();
                oOutputSaveDealDataDataContract.Mkt_Pts = "";
                oOutputSaveDealDataDataContract.Mkt_Fwd = "";
                // "Split" is exported as "Consolidation". "MultiEntry" and every other value copy
                // Misc5 as it stands, with null becoming an empty string.
                switch (oSaveDealDataDataContract.DealsMisc_Misc5)
                {
                    case "Split":
                        oOutputSaveDealDataDataContract.Reason_Code = "Consolidation";
                        break;
                    case "MultiEntry":
                        if (oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo)
                            oOutputSaveDealDataDataContract.Reason_Code = "MultiEntry";
                        else
                            oOutputSaveDealDataDataContract.Reason_Code = oSaveDealDataDataContract.DealsMisc_Misc5 != null ? oSaveDealDataDataContract.DealsMisc_Misc5 : "";
                        break;
                    default:
                        oOutputSaveDealDataDataContract.Reason_Code = oSaveDealDataDataContract.DealsMisc_Misc5 != null ? oSaveDealDataDataContract.DealsMisc_Misc5 : "";
                        break;
                }
                // Parent_Ref links the new record to an earlier DealsFX row. Only the amend mode,
                // and DCX deals in the other modes, fill it. Every other case writes an empty
                // string.
                if (oConfigsDataContract.strMode == "DCDAMD")
                {
                    if (intRecordNo == 1)
                    {
                        // Leg 1 takes the first lookup row. For the grouped consolidated query
                        // that row holds the highest Deal_No in its group.
                        if (blnIsExitsDFXDetails)
                        {
                            oOutputSaveDealDataDataContract.Parent_Ref = dtOptionInformation.Rows[0]["Deal_No"].ToString();
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Parent_Ref = "";
                        }
                    }
                    else
                    {
                        // In amend mode, leg 2 is linked only for DCX knock-in deals.
                        if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX")
                        {
                            if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                            {
                                if (blnIsExitsDFXDetails)
                                {
                                    // Leg 2 takes the last row returned. For example, if the
                                    // lookup returned deals 501 and 502 in that order, leg 1 links
                                    // to 501 and leg 2 links to 502. The query has no ORDER BY, so
                                    // the order is whatever the database returns.
                                    oOutputSaveDealDataDataContract.Parent_Ref = dtOptionInformation.Rows[dtOptionInformation.Rows.Count - 1]["Deal_No"].ToString();
                                }
                                else
                                {
                                    oOutputSaveDealDataDataContract.Parent_Ref = "";
                                }
                            }
                            else
                            {
                                oOutputSaveDealDataDataContract.Parent_Ref = "";
                            }
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Parent_Ref = "";
                        }
                    }
                }
                else
                {
                    // In the other modes, only DCX deals with looked-up details are linked. The
                    // inner check repeats the outer condition, so its else branch is never
                    // reached.
                    if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX" && blnIsExitsDFXDetails != false)
                    {
                        if (blnIsExitsDFXDetails)
                        {
                            if (intRecordNo == 1)
                            {
                                oOutputSaveDealDataDataContract.Parent_Ref = dtOptionInformation.Rows[0]["Deal_No"].ToString();
                            }
                            else
                            {
                                oOutputSaveDealDataDataContract.Parent_Ref = dtOptionInformation.Rows[dtOptionInformation.Rows.Count - 1]["Deal_No"].ToString();
                            }
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Parent_Ref = "";
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Parent_Ref = "";
                    }
                }
                // In amend mode the facing type and Misc_Short5 are carried over from the first
                // earlier row, so an amendment keeps the stored values. With no earlier row they
                // default to "CUSTOMER" and "N".
                if (oConfigsDataContract.strMode == "DCDAMD")
                {
                    if (blnIsExitsDFXDetails)
                    {
                        oOutputSaveDealDataDataContract.Deal_Facing_Type = dtOptionInformation.Rows[0]["Deal_Facing_Type"].ToString();
                        oOutputSaveDealDataDataContract.Misc_Short5 = dtOptionInformation.Rows[0]["Misc_Short5"].ToString();
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Deal_Facing_Type = "CUSTOMER";
                        oOutputSaveDealDataDataContract.Misc_Short5 = "N";
                    }
                }
                else if (oConfigsDataContract.strMode == "DCDFFI")
                {
                    oOutputSaveDealDataDataContract.Deal_Facing_Type = "CUSTOMER";
                    oOutputSaveDealDataDataContract.Misc_Short5 = "N";
                }
                else
                {
                    oOutputSaveDealDataDataContract.Deal_Facing_Type = "";
                    oOutputSaveDealDataDataContract.Misc_Short5 = "";
                }
                // Creation and lifecycle fields start the same for every record: an open, active
                // record of option type "E", entered by the configured user.
                oOutputSaveDealDataDataContract.Child_Ref = "";
                oOutputSaveDealDataDataContract.Entered_At = "";
                oOutputSaveDealDataDataContract.Entered_By = oConfigsDataContract.UserID;
                oOutputSaveDealDataDataContract.Option_Type = "E";
                oOutputSaveDealDataDataContract.Exercise_Type = "";
                oOutputSaveDealDataDataContract.Cust_PAN = oSaveDealDataDataContract.Deals_CustomerId;
                oOutputSaveDealDataDataContract.ActiveYN_Flag = "Y";
                oOutputSaveDealDataDataContract.Deal_Status = "Open";
                oOutputSaveDealDataDataContract.Deleted_At = "";
                oOutputSaveDealDataDataContract.Deleted_By = "";
                // The barrier values are copied from the deal contract in every mode, even for
                // consolidated deals.
                oOutputSaveDealDataDataContract.Lower_Barrier = oSaveDealDataDataContract.Deals_OptionLowerBarrier.ToString();
                oOutputSaveDealDataDataContract.Upper_Barrier = oSaveDealDataDataContract.Deals_OptionUpperBarrier.ToString();

                // This block reads the consolidated row for the market, yield and premium fields.
                // The else branch reads the same fields from the deal contract, with some extra
                // formatting and derived values.
                if (oSaveDealDataDataContract.DealsMisc_Misc5 == "Split" || ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry") && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo))
                {
                    oOutputSaveDealDataDataContract.Current_Mkt_Spot = drConslidatedOptionInformation[0]["GoodOrderSpotRate"].ToString();
                    oOutputSaveDealDataDataContract.Board_rate = drConslidatedOptionInformation[0]["MktYield"].ToString();
                    oOutputSaveDealDataDataContract.Premium_per_annum = drConslidatedOptionInformation[0]["AnnualPremium"].ToString();
                    oOutputSaveDealDataDataContract.Enhanced_yield = drConslidatedOptionInformation[0]["TotalYield"].ToString();
                    // Column-to-field mapping here is not name-for-name: Margin_per_annum comes
                    // from RoundingFactor, Customer_yield from EnhancedYield and Margin_in_USD
                    // from Misc4. The deal-contract branch follows the same pairing.
                    oOutputSaveDealDataDataContract.Margin_per_annum = drConslidatedOptionInformation[0]["RoundingFactor"].ToString();
                    oOutputSaveDealDataDataContract.Customer_yield = drConslidatedOptionInformation[0]["EnhancedYield"].ToString();
                    oOutputSaveDealDataDataContract.Margin_in_USD = drConslidatedOptionInformation[0]["Misc4"].ToString();
                    oOutputSaveDealDataDataContract.Spot_Date = drConslidatedOptionInformation[0]["Spot_Date"].ToString();
                    oOutputSaveDealDataDataContract.Current_Spot = drConslidatedOptionInformation[0]["GoodOrderSpotRate"].ToString();
                    // Uses the same GoodOrderYN swap as the amounts: "Y" keeps the order of the
                    // two market yields, and any other value reverses them.
                    if (oSaveDealDataDataContract.DealsMisc_GoodOrderYN == "Y")
                    {
                        oOutputSaveDealDataDataContract.Current_IR1 = drConslidatedOptionInformation[0]["OriginalMktYield"].ToString();
                        oOutputSaveDealDataDataContract.Current_IR2 = drConslidatedOptionInformation[0]["OriginalMktYieldCcy2"].ToString();
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Current_IR1 = drConslidatedOptionInformation[0]["OriginalMktYieldCcy2"].ToString();
                        oOutputSaveDealDataDataContract.Current_IR2 = drConslidatedOptionInformation[0]["OriginalMktYield"].ToString();
                    }
                    oOutputSaveDealDataDataContract.Current_Vol = drConslidatedOptionInformation[0]["OriginalVol"].ToString();
                    oOutputSaveDealDataDataContract.Current_Prem = drConslidatedOptionInformation[0]["MktPremium"].ToString();
                    oOutputSaveDealDataDataContract.Current_Prem_Amt = drConslidatedOptionInformation[0]["OptionPremiumAmount1"].ToString();
                    oOutputSaveDealDataDataContract.Current_Delta = drConslidatedOptionInformation[0]["OriginalDelta"].ToString();
                    oOutputSaveDealDataDataContract.Mkt_Prem_Amt = drConslidatedOptionInformation[0]["OptionPremiumAmount1"].ToString();
                    oOutputSaveDealDataDataContract.Prem_Spread_Percentgae = drConslidatedOptionInformation[0]["PremSpread"].ToString();
                    // In the consolidated path Deposit_Ccy and Alternate_Ccy both receive the full
                    // GoodOrderLabel. The contract path instead splits the label with
                    // GetDepositCcy and GetAlternateCcy.
                    oOutputSaveDealDataDataContract.Prem_Ccy = drConslidatedOptionInformation[0]["DepositCurrency"].ToString();
                    oOutputSaveDealDataDataContract.Deposit_Ccy = drConslidatedOptionInformation[0]["GoodOrderLabel"].ToString();
                    oOutputSaveDealDataDataContract.Alternate_Ccy = drConslidatedOptionInformation[0]["GoodOrderLabel"].ToString();
                    oOutputSaveDealDataDataContract.Underlying_Info = drConslidatedOptionInformation[0]["UnderlyingPair"].ToString();
                    oOutputSaveDealDataDataContract.Trade_Date = drConslidatedOptionInformation[0]["OptionDate"].ToString();
                    oOutputSaveDealDataDataContract.Delta_Amount1 = drConslidatedOptionInformation[0]["Delta_Amount1"].ToString();
                    oOutputSaveDealDataDataContract.Delta_Amount2 = drConslidatedOptionInformation[0]["Delta_Amount2"].ToString();
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        // Knock-in leg 2 has zero receivable and payable premium, so the premium
                        // calculation runs only for leg 1 and for plain options.
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Premium_Receivable = "0";
                            oOutputSaveDealDataDataContract.Premium_Payable = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Premium_Receivable = drConslidatedOptionInformation[0]["OptionPremiumAmount1"].ToString();
                            double dblCustomerPREM_PAY = 0;
                            // The payable premium is computed from the consolidated row's interest
                            // at maturity, market yield, money-market spread, notional, maturity
                            // days and year basis, together with the receivable premium just set
                            // and the contract's total margin. Any of these columns that is DBNull
                            // or not numeric makes the Convert calls throw.
                            dblCustomerPREM_PAY = Calculate_Premium_Payable
                                           (Convert.ToDouble(drConslidatedOptionInformation[0]["InterestAtMat"])
                                           , Convert.ToDouble(drConslidatedOptionInformation[0]["MktYield"])
                                           , Convert.ToDouble(drConslidatedOptionInformation[0]["MMSpread"])
                                           , Convert.ToDouble(drConslidatedOptionInformation[0]["OptionNotional"])
                                           , Convert.ToInt32(drConslidatedOptionInformation[0]["MaturityDays"])
                                           , Convert.ToInt64(drConslidatedOptionInformation[0]["DepoYearBasis"])
                                           , Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Receivable)
                                           , oSaveDealDataDataContract.DealsMisc_TotalMarginAmount
                                           , oConfigsDataContract
                                           , oSaveDealDataDataContract
                                  );
                            // The result is rounded to the deposit currency's decimal places using
                            // rounding mode "R". It is then formatted with "N" and parsed back, so
                            // the stored value has exactly that many decimals. For example,
                            // 1234.5678 with 2 decimals becomes "1,234.57" and then 1234.57.
                            Format_Amount_With_Rounding_Method(ref dblCustomerPREM_PAY, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), "R");
                            dblCustomerPREM_PAY = Convert.ToDouble(dblCustomerPREM_PAY.ToString("N" + Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo).ToString()));
                            oOutputSaveDealDataDataContract.Premium_Payable = dblCustomerPREM_PAY.ToString();
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Premium_Receivable = drConslidatedOptionInformation[0]["OptionPremiumAmount1"].ToString();
                        double dblCustomerPREM_PAY = 0;
                        dblCustomerPREM_PAY = Calculate_Premium_Payable
                                       (Convert.ToDouble(drConslidatedOptionInformation[0]["InterestAtMat"])
                                       , Convert.ToDouble(drConslidatedOptionInformation[0]["MktYield"])
                                       , Convert.ToDouble(drConslidatedOptionInformation[0]["MMSpread"])
                                       , Convert.ToDouble(drConslidatedOptionInformation[0]["OptionNotional"])
                                       , Convert.ToInt32(drConslidatedOptionInformation[0]["MaturityDays"])
                                       , Convert.ToInt64(drConslidatedOptionInformation[0]["DepoYearBasis"])
                                       , Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Receivable)
                                       , oSaveDealDataDataContract.DealsMisc_TotalMarginAmount
                                       , oConfigsDataContract
                                       , oSaveDealDataDataContract
                               );
                        Format_Amount_With_Rounding_Method(ref dblCustomerPREM_PAY, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), "R");
                        dblCustomerPREM_PAY = Convert.ToDouble(dblCustomerPREM_PAY.ToString("N" + Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo).ToString()));
                        oOutputSaveDealDataDataContract.Premium_Payable = dblCustomerPREM_PAY.ToString();
                    }
                    // The computed premium is saved as the customer premium before any tax
                    // adjustment, so that tax can change Premium_Payable alone.
                    oOutputSaveDealDataDataContract.Customer_Prem_Amt = oOutputSaveDealDataDataContract.Premium_Payable;
                    // When the consolidated row has a positive tax amount, Premium_Payable is
                    // replaced by that tax amount, while Customer_Prem_Amt keeps the computed
                    // premium.
                    if (Convert.ToInt32(drConslidatedOptionInformation[0]["TaxAmount"]) > Convert.ToInt32(0))
                    {
                        oOutputSaveDealDataDataContract.Premium_Payable = drConslidatedOptionInformation[0]["TaxAmount"].ToString();

                    }
                    // With the "NET" setting the customer premium percentage is based on the
                    // pre-tax customer amount, and otherwise on Premium_Payable. Either way it is
                    // taken against Repayment1 with commas stripped, and written with seven
                    // decimals, for example "0.0125000".
                    if (oConfigsDataContract.OptionExportCustomerPremiumValue == "NET")
                    {
                        oOutputSaveDealDataDataContract.Customer_Prem = (CalOptionPremPercentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Customer_Prem_Amt.Replace(",", "")), Convert.ToDouble(drConslidatedOptionInformation[0]["Repayment1"].ToString().Replace(",", "")))).ToString("0.0000000");
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Customer_Prem = (CalOptionPremPercentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Payable.Replace(",", "")), Convert.ToDouble(drConslidatedOptionInformation[0]["Repayment1"].ToString().Replace(",", "")))).ToString("0.0000000");
                    }
                    // These optional fields are written only when the matching flag is set, and
                    // otherwise keep their existing values.
                    if (oParameterForDealDataContract.p_IsFXNotionalAmtColumnExist)
                    {
                        oOutputSaveDealDataDataContract.FX_Notional_Amt = drConslidatedOptionInformation[0]["OptionNotional"].ToString();
                    }
                    if (oParameterForDealDataContract.p_IsExistsFXMMSpread)
                    {
                        // A zero spread in the consolidated row falls back to the spread on the
                        // deal contract.
                        if ((Convert.ToInt32(drConslidatedOptionInformation[0]["MMSpread"])) != Convert.ToInt32(0))
                        {
                            oOutputSaveDealDataDataContract.FX_MM_Spread = drConslidatedOptionInformation[0]["MMSpread"].ToString();
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.FX_MM_Spread = oSaveDealDataDataContract.Deals_MMSpread.ToString();
                        }
                    }
                    if (oParameterForDealDataContract.p_IsExistsFXMMSpreadAmt)
                    {
                        // Spread amount = |notional × spread / 100 × maturity days / year basis|.
                        // For example, 1,000,000 × 0.5 / 100 × 90 / 360 = 1250. It is then
                        // formatted to the deposit decimal places with commas removed.
                        oOutputSaveDealDataDataContract.FX_MM_Spread_Amt = (Math.Abs(Convert.ToDouble(drConslidatedOptionInformation[0]["OptionNotional"]) * Convert.ToDouble(oOutputSaveDealDataDataContract.FX_MM_Spread) / 100 * Convert.ToDouble(drConslidatedOptionInformation[0]["MaturityDays"]) / Convert.ToDouble(oSaveDealDataDataContract.DepoCcyYearBasis))).ToString();
                        oOutputSaveDealDataDataContract.FX_MM_Spread_Amt = (FormatAmountUsingAssetDecimalAmount(oOutputSaveDealDataDataContract.FX_MM_Spread_Amt, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo))).Replace(",", "");
                    }
                }
                else
                {
                    // From here on, the values come from the deal contract because there is no
                    // consolidated row.
                    oOutputSaveDealDataDataContract.Current_Mkt_Spot = oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate != null ? oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate : "";

                    oOutputSaveDealDataDataContract.Board_rate = oSaveDealDataDataContract.Deals_MktYield.ToString();
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        // Knock-in leg 2 zeros its premium and margin fields. Later lines in this
                        // branch assign Current_Prem, Current_Prem_Amt and Mkt_Prem_Amt again for
                        // every leg.
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Premium_per_annum = "0";
                            oOutputSaveDealDataDataContract.Margin_per_annum = "0";
                            oOutputSaveDealDataDataContract.Margin_in_USD = "0";
                            oOutputSaveDealDataDataContract.Current_Prem = "0";
                            oOutputSaveDealDataDataContract.Current_Prem_Amt = "0";
                            oOutputSaveDealDataDataContract.Mkt_Prem_Amt = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Premium_per_annum = oSaveDealDataDataContract.Deals_AnnualPremium.ToString();
                            oOutputSaveDealDataDataContract.Margin_per_annum = oSaveDealDataDataContract.Deals_RoundingFactor.ToString();
                            oOutputSaveDealDataDataContract.Margin_in_USD = oSaveDealDataDataContract.DealsMisc_Misc4.ToString();
                            oOutputSaveDealDataDataContract.Current_Prem = oSaveDealDataDataContract.Deals_MktPremium.ToString();
                            oOutputSaveDealDataDataContract.Current_Prem_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                            oOutputSaveDealDataDataContract.Mkt_Prem_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Premium_per_annum = oSaveDealDataDataContract.Deals_AnnualPremium.ToString();
                        oOutputSaveDealDataDataContract.Margin_per_annum = oSaveDealDataDataContract.Deals_RoundingFactor.ToString();
                        oOutputSaveDealDataDataContract.Margin_in_USD = oSaveDealDataDataContract.DealsMisc_Misc4.ToString();
                        oOutputSaveDealDataDataContract.Current_Prem = oSaveDealDataDataContract.Deals_MktPremium.ToString();
                        oOutputSaveDealDataDataContract.Current_Prem_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                        oOutputSaveDealDataDataContract.Mkt_Prem_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                    }
                    oOutputSaveDealDataDataContract.Enhanced_yield = oSaveDealDataDataContract.Deals_TotalYield.ToString();
                    oOutputSaveDealDataDataContract.Customer_yield = oSaveDealDataDataContract.Deals_OptionEnhancedYield.ToString();
                    oOutputSaveDealDataDataContract.Spot_Date = oSaveDealDataDataContract.DealsMisc_Spot_Date.ToString();
                    // dtCrossDef is a class member. The number of rate decimals for the good-order
                    // currency pair is read from it and used to format Current_Spot.
                    int intdecimalRate = Convert.ToInt32(CrossDefDecimalRate(dtCrossDef, oSaveDealDataDataContract.strGoodOrderCcyPair));
                    // When enabled, the spot rate is divided by the spot factor before formatting.
                    // For example, a spot of 135 with a factor of 100 gives 1.35. ZeroCheck wraps
                    // the divisor in this division.
                    if (oConfigsDataContract.DCDAMD_CaptureSpotFactorBaseNumbersInCustomerFacingFields)
                    {
                        oOutputSaveDealDataDataContract.Current_Spot = (FormatRateUsingAssetDecimalRate(Convert.ToString((Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate.ToString()) / PelroRio.NDLib.Core.Com.Core_Number.ZeroCheck(oSaveDealDataDataContract.p_dblSpotFactor))), intdecimalRate)).Replace(",", "");
                    }
                    else
                    {
                        // Without the spot-factor setting, the raw spot string is formatted to the
                        // pair's rate decimals, and group commas are removed.
                        oOutputSaveDealDataDataContract.Current_Spot = (FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate.ToString(), intdecimalRate)).Replace(",", "");
                    }
                    if (oSaveDealDataDataContract.DealsMisc_GoodOrderYN == "Y")
                    {
                        oOutputSaveDealDataDataContract.Current_IR1 = oSaveDealDataDataContract.DealsMisc_OriginalMktYield.ToString();
                        oOutputSaveDealDataDataContract.Current_IR2 = oSaveDealDataDataContract.DealsMisc_OriginalMktYieldCcy2.ToString();
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Current_IR1 = oSaveDealDataDataContract.DealsMisc_OriginalMktYieldCcy2.ToString();
                        oOutputSaveDealDataDataContract.Current_IR2 = oSaveDealDataDataContract.DealsMisc_OriginalMktYield.ToString();
                    }
                    oOutputSaveDealDataDataContract.Current_Vol = oSaveDealDataDataContract.DealsMisc_OriginalVol.ToString();
                    oOutputSaveDealDataDataContract.Current_Prem = oSaveDealDataDataContract.Deals_MktPremium.ToString();
                    oOutputSaveDealDataDataContract.Current_Prem_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                    oOutputSaveDealDataDataContract.Current_Delta = oSaveDealDataDataContract.DealsMisc_OriginalDelta.ToString();
                    oOutputSaveDealDataDataContract.Mkt_Prem_Amt = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                    oOutputSaveDealDataDataContract.Prem_Spread_Percentgae = oSaveDealDataDataContract.Deals_PremSpread.ToString();
                    oOutputSaveDealDataDataContract.Prem_Ccy = oSaveDealDataDataContract.Deals_DepositCurrency != null ? oSaveDealDataDataContract.Deals_DepositCurrency.ToString() : "";
                    //setcurrency
                    oOutputSaveDealDataDataContract.Deposit_Ccy = GetDepositCcy(oSaveDealDataDataContract.DealsMisc_GoodOrderLabel.ToString());
                    oOutputSaveDealDataDataContract.Alternate_Ccy = GetAlternateCcy(oSaveDealDataDataContract.DealsMisc_GoodOrderLabel.ToString());
                    oOutputSaveDealDataDataContract.Underlying_Info = oSaveDealDataDataContract.DealsMisc_UnderlyingPair != null ? oSaveDealDataDataContract.DealsMisc_UnderlyingPair.ToString() : "";
                    oOutputSaveDealDataDataContract.Trade_Date = oSaveDealDataDataContract.Deals_OptionDate != null ? oSaveDealDataDataContract.Deals_OptionDate.ToString() : "";
                    // Delta amounts are copied as they stand. The high-precision setting assigns
                    // the same two values again.
                    oOutputSaveDealDataDataContract.Delta_Amount1 = oSaveDealDataDataContract.DealsInfo_Delta_Amount1.ToString();
                    oOutputSaveDealDataDataContract.Delta_Amount2 = oSaveDealDataDataContract.DealsInfo_Delta_Amount2.ToString();
                    if (oConfigsDataContract.DCDDEN_CaptureHighPrecisionDeltaAmount)
                    {
                        oOutputSaveDealDataDataContract.Delta_Amount1 = oSaveDealDataDataContract.DealsInfo_Delta_Amount1.ToString();
                        oOutputSaveDealDataDataContract.Delta_Amount2 = oSaveDealDataDataContract.DealsInfo_Delta_Amount2.ToString();
                    }
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        // Knock-in leg 2 carries no premium. Every other leg takes the receivable
                        // from premium amount 1 and the payable from the contract's stored value,
                        // with null becoming an empty string.
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Premium_Receivable = "0";
                            oOutputSaveDealDataDataContract.Premium_Payable = "0";
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Premium_Receivable = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                            oOutputSaveDealDataDataContract.Premium_Payable = oSaveDealDataDataContract.DealsFX_Premium_Payable != null ? oSaveDealDataDataContract.DealsFX_Premium_Payable.ToString() : "";
                        }
                    }
                    else
                    {
                        oOutputSaveDealDataDataContract.Premium_Receivable = oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString();
                        oOutputSaveDealDataDataContract.Premium_Payable = oSaveDealDataDataContract.DealsFX_Premium_Payable != null ? oSaveDealDataDataContract.DealsFX_Premium_Payable.ToString() : "";
                    }

                    // Tax is added to the payable premium for every leg except knock-in leg 2, and
                    // only when the tax is positive. For example, "1500" plus tax 105 gives
                    // "1605". A payable that does not parse counts as 0, so only the tax remains.
                    if (!((oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP") && intRecordNo == 2) && oSaveDealDataDataContract.DealsMisc_TaxAmount > 0)
                    {
                        double dblPremiumPayable = 0;
                        double.TryParse(oOutputSaveDealDataDataContract.Premium_Payable, out dblPremiumPayable);
                        oOutputSaveDealDataDataContract.Premium_Payable = (dblPremiumPayable + oSaveDealDataDataContract.DealsMisc_TaxAmount).ToString();
                    }
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Customer_Prem_Amt = "0";
                        }
                        else
                        {
                            Double dblCustomerPREM_PAY = 0;
                            // The customer premium is recalculated from contract values, with
                            // commas stripped first so that strings like "1,000,000" convert.
                            dblCustomerPREM_PAY = Calculate_Premium_Payable(Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_InterestAtMat.ToString().Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.Deals_MktYield.ToString().Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.Deals_MMSpread.ToString().Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.Deals_OptionNotional.ToString().Replace(",", "")), Convert.ToInt32(oSaveDealDataDataContract.Deals_MaturityDays), Convert.ToInt64(oSaveDealDataDataContract.DepoCcyYearBasis), Convert.ToDouble(oSaveDealDataDataContract.DealsInfo_Premium_Receivable), Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_TotalMarginAmount), oConfigsDataContract, oSaveDealDataDataContract);
                            oOutputSaveDealDataDataContract.Customer_Prem_Amt = dblCustomerPREM_PAY.ToString();

                            Double PREM = 0;
                            PREM = Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Payable);
                            Format_Amount_With_Rounding_Method(ref PREM, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), "R");
                            oOutputSaveDealDataDataContract.Premium_Payable = PREM.ToString();

                            Double CPREM = 0;
                            CPREM = Convert.ToDouble(oOutputSaveDealDataDataContract.Customer_Prem_Amt);
                            oOutputSaveDealDataDataContract.Customer_Prem_Amt = CPREM.ToString();
                            Format_Amount_With_Rounding_Method(ref CPREM, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), "R");

                        }
                    }
                    else
                    {
                        // Plain options follow the same calculation as knock-in leg 1: the
                        // customer premium is computed, and Premium_Payable is rounded to the
                        // deposit decimals.
                        Double dblCustomerPREM_PAY = 0;
                        dblCustomerPREM_PAY = Calculate_Premium_Payable(Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_InterestAtMat.ToString().Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.Deals_MktYield.ToString().Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.Deals_MMSpread.ToString().Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.Deals_OptionNotional.ToString().Replace(",", "")), Convert.ToInt32(oSaveDealDataDataContract.Deals_MaturityDays), Convert.ToInt64(oSaveDealDataDataContract.DepoCcyYearBasis), Convert.ToDouble(oSaveDealDataDataContract.DealsInfo_Premium_Receivable), Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_TotalMarginAmount), oConfigsDataContract, oSaveDealDataDataContract);
                        oOutputSaveDealDataDataContract.Customer_Prem_Amt = dblCustomerPREM_PAY.ToString();

                        Double PREM = 0;
                        PREM = Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Payable);
                        Format_Amount_With_Rounding_Method(ref PREM, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), "R");
                        oOutputSaveDealDataDataContract.Premium_Payable = PREM.ToString();

                        Double CPREM = 0;
                        CPREM = Convert.ToDouble(oOutputSaveDealDataDataContract.Customer_Prem_Amt);
                        oOutputSaveDealDataDataContract.Customer_Prem_Amt = CPREM.ToString();
                        Format_Amount_With_Rounding_Method(ref CPREM, Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), "R");
                    }

                    // The customer premium percentage follows the same "NET" rule as the
                    // consolidated branch, but uses the contract's Repayment1. Knock-in leg 2 gets
                    // "0".
                    if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                    {
                        if (intRecordNo == 2)
                        {
                            oOutputSaveDealDataDataContract.Customer_Prem = "0";
                        }
                        else
                        {
                            if (oConfigsDataContract.OptionExportCustomerPremiumValue == "NET")
                            {
                                oOutputSaveDealDataDataContract.Customer_Prem = (CalOptionPremPercentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Customer_Prem_Amt.Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_Repayment1.ToString().Replace(",", "")))).ToString("0.0000000");
                            }
                            else
                            {
                                oOutputSaveDealDataDataContract.Customer_Prem = (CalOptionPremPercentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Payable.Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_Repayment1.ToString().Replace(",", "")))).ToString("0.0000000");
                            }
                        }
                    }
                    else
                    {
                        if (oConfigsDataContract.OptionExportCustomerPremiumValue == "NET")
                        {
                            oOutputSaveDealDataDataContract.Customer_Prem = (CalOptionPremPercentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Customer_Prem_Amt.Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_Repayment1.ToString().Replace(",", "")))).ToString("0.0000000");
                        }
                        else
                        {
                            oOutputSaveDealDataDataContract.Customer_Prem = (CalOptionPremPercentage(Convert.ToDouble(oOutputSaveDealDataDataContract.Premium_Payable.Replace(",", "")), Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_Repayment1.ToString().Replace(",", "")))).ToString("0.0000000");
                        }
                    }

                    if (oParameterForDealDataContract.p_IsFXNotionalAmtColumnExist)
                    {
                        oOutputSaveDealDataDataContract.FX_Notional_Amt = oSaveDealDataDataContract.Deals_OptionNotional != null ? oSaveDealDataDataContract.Deals_OptionNotional.ToString() : "";
                    }
                    if (oParameterForDealDataContract.p_IsFXNotionalAmtColumnExist)
                    {
                        oOutputSaveDealDataDataContract.FX_Notional_Amt = oSaveDealDataDataContract.Deals_OptionNotional != null ? oSaveDealDataDataContract.Deals_OptionNotional.ToString() : "";
                    }
                    // The spread is copied from the contract without a zero check. The amount
                    // below uses this value, or whatever FX_MM_Spread already held if this flag is
                    // off.
                    if (oParameterForDealDataContract.p_IsExistsFXMMSpread)
                    {
                        oOutputSaveDealDataDataContract.FX_MM_Spread = oSaveDealDataDataContract.Deals_MMSpread.ToString();
                    }
                    if (oParameterForDealDataContract.p_IsExistsFXMMSpreadAmt)
                    {
                        // Same spread-amount formula as the consolidated path, using contract
                        // notional and maturity days. The result is formatted to the deposit
                        // decimals with commas removed.
                        oOutputSaveDealDataDataContract.FX_MM_Spread_Amt = (Math.Abs(Convert.ToDouble(oSaveDealDataDataContract.Deals_OptionNotional) * Convert.ToDouble(oOutputSaveDealDataDataContract.FX_MM_Spread) / 100 * Convert.ToDouble(oSaveDealDataDataContract.Deals_MaturityDays) / Convert.ToDouble(oSaveDealDataDataContract.DepoCcyYearBasis))).ToString();
                        oOutputSaveDealDataDataContract.FX_MM_Spread_Amt = (FormatAmountUsingAssetDecimalAmount(oOutputSaveDealDataDataContract.FX_MM_Spread_Amt.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo))).Replace(",", "");
                    }
                }

                // Product, book and asset type are set the same way for every record, and the
                // interest rates are copied from the Current_IR values chosen above.
                oOutputSaveDealDataDataContract.Product_Type = "OPTIONS";
                oOutputSaveDealDataDataContract.Book_ID = oSaveDealDataDataContract.Deals_BookId.ToString();
                oOutputSaveDealDataDataContract.TypeAsset = "FX";
                oOutputSaveDealDataDataContract.Ccy1_IR = oOutputSaveDealDataDataContract.Current_IR1.ToString();
                oOutputSaveDealDataDataContract.Ccy2_IR = oOutputSaveDealDataDataContract.Current_IR2.ToString();
                // Maturity date minus server date, each converted by Core_Date.PelroRioDate and
                // then parsed. For example, a maturity 30 days after the server date gives "30". A
                // date with a time part can give a fractional result, and a maturity already past
                // gives a negative one.
                oOutputSaveDealDataDataContract.Remainig_Maturity = ((DateTime.Parse(Core_Date.PelroRioDate(oSaveDealDataDataContract.Deals_OptionMaturity))) - (DateTime.Parse(Core_Date.PelroRioDate(oConfigsDataContract.Global_Server_Date)))).TotalDays.ToString();

                oOutputSaveDealDataDataContract.Mark_To_MarketDoneAt = "";
                oOutputSaveDealDataDataContract.Net_USD_Delta_Amt = "";
                oOutputSaveDealDataDataContract.Template_ID = "";
                oOutputSaveDealDataDataContract.Entity_ID = oSaveDealDataDataContract.DealsMisc_Profit_Centre != null ? oSaveDealDataDataContract.DealsMisc_Profit_Centre : "";
                oOutputSaveDealDataDataContract.Customer_Prem_USD = "";
                oOutputSaveDealDataDataContract.Prem_Spread_Amt = oSaveDealDataDataContract.DealsMisc_DC_Prem_Spread_Amt != null ? oSaveDealDataDataContract.DealsMisc_DC_Prem_Spread_Amt : "";
                oOutputSaveDealDataDataContract.Link_Type = "MANUAL";
                oOutputSaveDealDataDataContract.Mkt_Prem_Amt_USD = "";
                oOutputSaveDealDataDataContract.DigitalYN = "N";
                oOutputSaveDealDataDataContract.Margin_IN_SGD = "";
                oOutputSaveDealDataDataContract.Option_Cut = oSaveDealDataDataContract.DealsMisc_Misc3 != null ? oSaveDealDataDataContract.DealsMisc_Misc3.ToString() : "";
                oOutputSaveDealDataDataContract.Knocked_In_At = "";
                oOutputSaveDealDataDataContract.Knocked_Out_At = "";
                oOutputSaveDealDataDataContract.DRM_ID = oSaveDealDataDataContract.Deals_DealerId.ToString();
                // The contract's RM_ID is used for every record except leg 1 of a "Split" deal,
                // which keeps the dealer ID found in the consolidated lookup, or the output's
                // existing value if no dealer was found.
                if (!((oSaveDealDataDataContract.DealsMisc_Misc5 == "Split") && (intRecordNo == 1)))
                {
                    oOutputSaveDealDataDataContract.MRM_ID = oSaveDealDataDataContract.RM_ID.ToString();
                }
                oOutputSaveDealDataDataContract.TSMRM_ID = "";
                oOutputSaveDealDataDataContract.Source_System = "DCD";
                // Consolidated records point Misc_Long4 at a parent deal number. Leg 1 of changed
                // data uses the old parent, and all other legs use the current parent. Ordinary
                // records store the deal number, which is the key the amend lookups above search
                // on.
                if (oSaveDealDataDataContract.DealsMisc_Misc5 == "Split" || ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry") && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo))
                {
                    if (oParameterForDealDataContract.p_blnIsDataChanged && intRecordNo == 1)
                        oOutputSaveDealDataDataContract.Misc_Long4 = oSaveDealDataDataContract.DealsMisc_Old_Deals_Parent_Deal_Num.ToString();
                    else
                        oOutputSaveDealDataDataContract.Misc_Long4 = oSaveDealDataDataContract.DealsMisc_Parent_Deal_Num.ToString();
                }
                else
                {
                    oOutputSaveDealDataDataContract.Misc_Long4 = I_lngDealNo.ToString();
                }
                oOutputSaveDealDataDataContract.Opt_NT_Exported_YPN = "N";
                // Only the first character of the configured value is stored, for example "Yes"
                // becomes "Y". An empty configured string would make Substring throw. Modes other
                // than "DCDAMD" and "DCDFFI" leave the field unchanged.
                if (oConfigsDataContract.strMode == "DCDAMD")
                    oOutputSaveDealDataDataContract.Opt_Export_Ready_YN = oConfigsDataContract.AutoExportReadyAmendedDeal.ToString().Substring(0, 1);
                else if (oConfigsDataContract.strMode == "DCDFFI")
                {
                    oOutputSaveDealDataDataContract.Opt_Export_Ready_YN = "N";
                }
                // Both amend modes take the first character of the configured auto-generate value,
                // "DCDFFI" forces "N", and other modes leave the field as it was.
                if (oConfigsDataContract.strMode == "DCDAMD" || oConfigsDataContract.strMode == "DCXAMD")
                    oOutputSaveDealDataDataContract.Opt_MX_Export_YN = oConfigsDataContract.AutogenOptionExportDetails.ToString().Substring(0, 1);
                else if (oConfigsDataContract.strMode == "DCDFFI")
                {
                    oOutputSaveDealDataDataContract.Opt_MX_Export_YN = "N";
                }
                oOutputSaveDealDataDataContract.Pricing_Ref1 = oSaveDealDataDataContract.DealsInfo_PriceProvider_ID.ToString();
                // The local business date and time are exported only when time zones are enabled,
                // and otherwise keep their existing values.
                if (oConfigsDataContract.EnableTimeZone)
                {
                    oOutputSaveDealDataDataContract.FX_Local_Business_Date_On_Creation = oSaveDealDataDataContract.Global_Business_Date != null ? oSaveDealDataDataContract.Global_Business_Date.ToString() : "";
                    oOutputSaveDealDataDataContract.FX_Local_Business_DateTime_On_Creation = oSaveDealDataDataContract.Global_Server_Date_PostOffSet != null ? oSaveDealDataDataContract.Global_Server_Date_PostOffSet.ToString() : "";
                }
                // Principal Protection
                if (oConfigsDataContract.EnablePrincipalProtection == "Y")
                {
                    oOutputSaveDealDataDataContract.FX_Product_Type = oSaveDealDataDataContract.Product_Type != null ? oSaveDealDataDataContract.Product_Type.ToString() : "";
                    oOutputSaveDealDataDataContract.FX_Far_Strike_Flag_YN = oSaveDealDataDataContract.Deals_PrincipalProtected_YN != null ? oSaveDealDataDataContract.Deals_PrincipalProtected_YN.ToString() : "";
                    oOutputSaveDealDataDataContract.FX_Far_Strike = oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_FS != null ? oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_FS.ToString() : "";
                    oOutputSaveDealDataDataContract.Ccy3_Amt = oSaveDealDataDataContract.DealsMisc_RepaymentFS != null ? oSaveDealDataDataContract.DealsMisc_RepaymentFS.ToString() : "";

                }
                // Each of these flags gates one optional field. When a flag is off, that field is
                // not assigned here.
                if (oParameterForDealDataContract.p_blnIsExistDealsFX_FX_Internal_Product_Type)
                {
                    oOutputSaveDealDataDataContract.FX_Internal_Product_Type = oSaveDealDataDataContract.Product_Type != null ? oSaveDealDataDataContract.Product_Type.ToString() : "";
                }
                if (oParameterForDealDataContract.p_blnIsExistDealsFX_ProductId)
                {
                    oOutputSaveDealDataDataContract.Product_Id = oSaveDealDataDataContract.DealsInfo_Product_ID != null ? oSaveDealDataDataContract.DealsInfo_Product_ID.ToString() : "";
                }
                if (oConfigsDataContract.CaptureExternalOptionPositionSystemStaticField1 == "Y")
                {
                    oOutputSaveDealDataDataContract.Static_Field1 = oSaveDealDataDataContract.Deals_Static_Field1 != null ? oSaveDealDataDataContract.Deals_Static_Field1.ToString() : "";
                }
                // The DFM export flags, directions and counterparty name are copied for every
                // record. Null becomes an empty string.
                oOutputSaveDealDataDataContract.DFM_DHI_Export_Ready_YN = oSaveDealDataDataContract.DealsInfo_DI_DHI_Export_Ready_YN != null ? oSaveDealDataDataContract.DealsInfo_DI_DHI_Export_Ready_YN.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_DHU_Exported_YN = oSaveDealDataDataContract.DealsInfo_DI_DHU_Exported_YN != null ? oSaveDealDataDataContract.DealsInfo_DI_DHU_Exported_YN.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_DHU_Ccy2_Amount = oSaveDealDataDataContract.DealsInfo_DI_DHU_Ccy2_Amount != null ? oSaveDealDataDataContract.DealsInfo_DI_DHU_Ccy2_Amount.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_OPB2B_Deal_Dir = oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Deal_Dir != null ? oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Deal_Dir.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_OPB2B_Prem_Ccy = oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Prem_Ccy != null ? oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Prem_Ccy.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_DHISPT_Deal_Dir = oSaveDealDataDataContract.DealsInfo_DI_DHISPT_Deal_Dir != null ? oSaveDealDataDataContract.DealsInfo_DI_DHISPT_Deal_Dir.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_DHUSPT_Deal_Dir = oSaveDealDataDataContract.DealsInfo_DI_DHUSPT_Deal_Dir != null ? oSaveDealDataDataContract.DealsInfo_DI_DHUSPT_Deal_Dir.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_B2C_CounterpartyName = oSaveDealDataDataContract.DealsInfo_DI_B2C_CounterpartyName != null ? oSaveDealDataDataContract.DealsInfo_DI_B2C_CounterpartyName.ToString() : "";
                ///Greek values
                oOutputSaveDealDataDataContract.DF_Vega_Value = oSaveDealDataDataContract.Deals_Vega_Value != null ? oSaveDealDataDataContract.Deals_Vega_Value.ToString() : "";
                oOutputSaveDealDataDataContract.DF_Gamma_Value = oSaveDealDataDataContract.Deals_Gamma_Value != null ? oSaveDealDataDataContract.Deals_Gamma_Value.ToString() : "";
                oOutputSaveDealDataDataContract.DF_Theta_Value = oSaveDealDataDataContract.Deals_Theta_Value != null ? oSaveDealDataDataContract.Deals_Theta_Value.ToString() : "";
                oOutputSaveDealDataDataContract.DF_Rho_Value = oSaveDealDataDataContract.Deals_Rho_Value != null ? oSaveDealDataDataContract.Deals_Rho_Value.ToString() : "";
                oOutputSaveDealDataDataContract.FX_Product_Code = oSaveDealDataDataContract.Product_Type != null ? oSaveDealDataDataContract.Product_Type.ToString() : "";
                oOutputSaveDealDataDataContract.CounterParty = oSaveDealDataDataContract.DealsFX_CounterParty != null ? oSaveDealDataDataContract.DealsFX_CounterParty.ToString() : "";
                // The margin uses the contract's total margin amount, the same value passed into
                // the premium calculations above.
                oOutputSaveDealDataDataContract.Margin_In_DepoCcy = oSaveDealDataDataContract.DealsMisc_TotalMarginAmount.ToString();
                oOutputSaveDealDataDataContract.RM_Name = oSaveDealDataDataContract.DealsMisc_Business_Unit != null ? oSaveDealDataDataContract.DealsMisc_Business_Unit.ToString() : "";
                // Profit-sharing fields are exported only when a sharing percentage is configured,
                // meaning a non-empty string.
                if (!string.IsNullOrEmpty(oConfigsDataContract.DCDDEN_SalesProfitSharingPercentage))
                {
                    oOutputSaveDealDataDataContract.DFM_Profit_Sharing_Pct = oSaveDealDataDataContract.DealsInfo_Profit_Sharing_Pct != null ? oSaveDealDataDataContract.DealsInfo_Profit_Sharing_Pct.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Profit_Sharing1_Amt = oSaveDealDataDataContract.DealsInfo_Profit_Sharing1_Amt != null ? oSaveDealDataDataContract.DealsInfo_Profit_Sharing1_Amt.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Profit_Sharing2_Amt = oSaveDealDataDataContract.DealsInfo_Profit_Sharing2_Amt != null ? oSaveDealDataDataContract.DealsInfo_Profit_Sharing2_Amt.ToString() : "";
                }
                oOutputSaveDealDataDataContract.DFM_GoodOrderSpotRate_SF = oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate_SF != null ? oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate_SF.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_GoodOrderStrikeRate_SF = oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_SF != null ? oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_SF.ToString() : "";
                oOutputSaveDealDataDataContract.DFM_SpotFactor = oSaveDealDataDataContract.DealsMisc_Spot_Factor != null ? oSaveDealDataDataContract.DealsMisc_Spot_Factor.ToString() : "";

                if (oParameterForDealDataContract.p_blnIsExistDealsFX_Cust_Interest_Amount)
                    oOutputSaveDealDataDataContract.Cust_Interest_Amount = oSaveDealDataDataContract.DealsMisc_InterestAtMat.ToString();

                // The pre-spread spot fields are written only when the pricer uses the pre-spread
                // spot. Each one also needs its own flag from the parameter contract.
                if (oConfigsDataContract.Use_Prespread_Spot_In_Pricer)
                {
                    if (oParameterForDealDataContract.p_IsDFX_Spot_Spread_ColumnExists)
                        oOutputSaveDealDataDataContract.Spot_Spread = oSaveDealDataDataContract.DealsMisc_Spot_Spread != null ? oSaveDealDataDataContract.DealsMisc_Spot_Spread.ToString() : "";
                    if (oParameterForDealDataContract.p_IsDFX_PRS_Current_Mkt_Spot_ColumnExists)
                        oOutputSaveDealDataDataContract.PRS_Current_Mkt_Spot = oSaveDealDataDataContract.DealsMisc_PRS_Mkt_Spot != null ? oSaveDealDataDataContract.DealsMisc_PRS_Mkt_Spot.ToString() : "";
                    if (oParameterForDealDataContract.p_IsDFX_PRS_Deal_Vol_ColumnExists)
                        oOutputSaveDealDataDataContract.Spot_Spread = oSaveDealDataDataContract.DealsMisc_PRS_Deal_Vol != null ? oSaveDealDataDataContract.DealsMisc_PRS_Deal_Vol.ToString() : "";
                    if (oParameterForDealDataContract.p_IsDFX_PRS_Mkt_Prem_ColumnExists)
                        oOutputSaveDealDataDataContract.Spot_Spread = oSaveDealDataDataContract.DealsMisc_PRS_Mkt_Prem != null ? oSaveDealDataDataContract.DealsMisc_PRS_Mkt_Prem.ToString() : "";
                    if (oParameterForDealDataContract.p_IsDFX_PRS_Premium_Receivable_ColumnExists)
                        oOutputSaveDealDataDataContract.Spot_Spread = oSaveDealDataDataContract.DealsMisc_PRS_Premium_Receivable != null ? oSaveDealDataDataContract.DealsMisc_PRS_Premium_Receivable.ToString() : "";
                }

                ////MultiTowers
                oOutputSaveDealDataDataContract.DFM_TotalRanges = oSaveDealDataDataContract.DealsMisc_TotalRanges != null ? oSaveDealDataDataContract.DealsMisc_TotalRanges.ToString() : "";


                // Tower and range fields are exported only for "TWX" products when multi-product
                // functionality is on. Null values become empty strings.
                if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                {
                    oOutputSaveDealDataDataContract.DFM_Minimum_Yield = oSaveDealDataDataContract.DealsMisc_Minimum_Yield != null ? oSaveDealDataDataContract.DealsMisc_Minimum_Yield.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Funding_Percentage = oSaveDealDataDataContract.DealsMisc_Funding_Percentage != null ? oSaveDealDataDataContract.DealsMisc_Funding_Percentage.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Premium = oSaveDealDataDataContract.DealsMisc_Tower_Premium != null ? oSaveDealDataDataContract.DealsMisc_Tower_Premium.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Range_Type = oSaveDealDataDataContract.DealsMisc_Range_Type != null ? oSaveDealDataDataContract.DealsMisc_Range_Type.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_ATM_Vol = oSaveDealDataDataContract.DealsMisc_Tower_ATM_Vol != null ? oSaveDealDataDataContract.DealsMisc_Tower_ATM_Vol.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Payout = oSaveDealDataDataContract.DealsMisc_Tower_Payout != null ? oSaveDealDataDataContract.DealsMisc_Tower_Payout.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Minimum_Repay = oSaveDealDataDataContract.DealsMisc_Minimum_Repay != null ? oSaveDealDataDataContract.DealsMisc_Minimum_Repay.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_TotalRanges = oSaveDealDataDataContract.DealsMisc_TotalRanges != null ? oSaveDealDataDataContract.DealsMisc_TotalRanges.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_FundingPerRange = oSaveDealDataDataContract.DealsMisc_FundingPerRange != null ? oSaveDealDataDataContract.DealsMisc_FundingPerRange.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Premium_Range_2 = oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_2 != null ? oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_2.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Premium_Range_3 = oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_3 != null ? oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_3.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Premium_Range_4 = oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_4 != null ? oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_4.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Payout_Range_2 = oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_2 != null ? oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_2.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Payout_Range_3 = oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_3 != null ? oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_3.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Tower_Payout_Range_4 = oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_4 != null ? oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_4.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Repayment_Range_2 = oSaveDealDataDataContract.DealsMisc_Repayment_Range_2 != null ? oSaveDealDataDataContract.DealsMisc_Repayment_Range_2.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Repayment_Range_3 = oSaveDealDataDataContract.DealsMisc_Repayment_Range_3 != null ? oSaveDealDataDataContract.DealsMisc_Repayment_Range_3.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Repayment_Range_4 = oSaveDealDataDataContract.DealsMisc_Repayment_Range_4 != null ? oSaveDealDataDataContract.DealsMisc_Repayment_Range_4.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Yield_Range = oSaveDealDataDataContract.DealsMisc_Yield_Range != null ? oSaveDealDataDataContract.DealsMisc_Yield_Range.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Yield_Range_2 = oSaveDealDataDataContract.DealsMisc_Yield_Range_2 != null ? oSaveDealDataDataContract.DealsMisc_Yield_Range_2.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Yield_Range_3 = oSaveDealDataDataContract.DealsMisc_Yield_Range_3 != null ? oSaveDealDataDataContract.DealsMisc_Yield_Range_3.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Yield_Range_4 = oSaveDealDataDataContract.DealsMisc_Yield_Range_4 != null ? oSaveDealDataDataContract.DealsMisc_Yield_Range_4.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_MaximumRepayment = oSaveDealDataDataContract.DealsMisc_MaximumRepayment != null ? oSaveDealDataDataContract.DealsMisc_MaximumRepayment.ToString() : "";
                }

                /////TwoColorBackReverseConvertible
                if (oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                {
                    oOutputSaveDealDataDataContract.DFM_Pair2_CurrencyPair = oSaveDealDataDataContract.Pair2_CurrencyPair != null ? oSaveDealDataDataContract.Pair2_CurrencyPair.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_Strike = oSaveDealDataDataContract.Pair2_Strike != null ? oSaveDealDataDataContract.Pair2_Strike.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_GoodOrderYN = oSaveDealDataDataContract.Pair2_GoodOrderYN != null ? oSaveDealDataDataContract.Pair2_GoodOrderYN.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_Spot = oSaveDealDataDataContract.Pair2_Spot != null ? oSaveDealDataDataContract.Pair2_Spot.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_GoodOrderLabel = oSaveDealDataDataContract.Pair2_GoodOrderLabel != null ? oSaveDealDataDataContract.Pair2_GoodOrderLabel.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_CallPut = oSaveDealDataDataContract.Pair2_CallPut != null ? oSaveDealDataDataContract.Pair2_CallPut.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_Ccy2_IR = oSaveDealDataDataContract.Pair2_Ccy2_IR != null ? oSaveDealDataDataContract.Pair2_Ccy2_IR.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_Volatility = oSaveDealDataDataContract.Pair2_Volatility != null ? oSaveDealDataDataContract.Pair2_Volatility.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair12_CrossVolatility = oSaveDealDataDataContract.Pair12_CrossVolatility != null ? oSaveDealDataDataContract.Pair12_CrossVolatility.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair12_Corelation = oSaveDealDataDataContract.Pair12_Corelation != null ? oSaveDealDataDataContract.Pair12_Corelation.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_Repayment2 = oSaveDealDataDataContract.Pair2_Repayment2 != null ? oSaveDealDataDataContract.Pair2_Repayment2.ToString() : "";
                    oOutputSaveDealDataDataContract.DFM_Pair2_UnderlyingPair = oSaveDealDataDataContract.DealsMisc_Pair2_UnderlyingPair != null ? oSaveDealDataDataContract.DealsMisc_Pair2_UnderlyingPair.ToString() : "";
                }
                // Success is marked only after every field has been assigned. Any exception before
                // this point leaves the status to the catch below.
                oOutputSaveDealDataDataContract.Process_Status = true;
                return oOutputSaveDealDataDataContract;
            }
            catch (Exception ex)
            {
                // The shared output object is marked as failed before the error is rethrown. The
                // fault carries the innermost exception's message, so the caller sees the root
                // error text.
                oOutputSaveDealDataDataContract.Process_Status = false;
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}

/*
 * Turns one currency-pair request into a single parameterized SQL statement against the checker
 * table and runs it. The work happens in a fixed order. It obtains the shared oConn accessor if
 * needed, reads a proposed next CrossDef ID, and binds every request field into a fixed-index
 * parameter array. It then probes the schema for optional columns and builds either an INSERT or
 * an UPDATE whose optional parts depend on those probes and on the caller's Y/YES flags. The oConn
 * accessor and the column-presence flags are class-level fields, so this method both depends on
 * and changes state that other calls on the same instance see.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PairCrosses
    {
        /// <summary>
        /// Writes one currency-pair definition into CrossDef_Checker, the pending-approval copy of
        /// CrossDef. I_InsertUpdateType "I" inserts; any other non-empty value updates, so "U" and
        /// lowercase "i" both update. The string flag arguments are dereferenced with ToString, so
        /// a null flag throws, and the catch block turns that into a wrapped exception. Returns
        /// whatever ExecuteSQL reports.
        /// </summary>
        public bool DB_InsertUpdateCrossDefDetails_Checker(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis
    , string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, PelroRio.Services.MarketServices.DataContract.DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            // Both branches below assign this variable with "=" before appending anything, so the
            // empty initial value never reaches the database.
            string strSQLStatment = "";
            // Holds only the text of the max-ID query; the statement that is finally executed is
            // built in strSQLStatment.
            string strMaxIDSql = "";
            // oConn belongs to the class, not to this call. It is created here only when it is
            // null, for example on the first call or after the catch block below has cleared it.
            if (oConn == null)
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            // Everything from the ID read to ExecuteSQL is inside this one try. A failure while
            // binding, probing the schema, building the text or executing therefore takes the same
            // rollback-and-rethrow path.
            try
            {
                // The empty table created here is replaced at once by the query result. Its first
                // row is read again later, in the insert branch, when the request ID is 0.
                DataTable drdMaxCrossDefId = new DataTable();
                // Proposes the next CrossDef ID as one more than the current maximum, e.g. a
                // largest ID of 41 gives 42. The read uses nolock and the insert does not reserve
                // the value, so two concurrent inserts can propose the same ID. On an empty
                // CrossDef table the proposed ID is 1.
                strMaxIDSql = "SELECT ISNULL(max(ID), 0) + 1 AS ID FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock)";
                // An aggregate query with no GROUP BY returns exactly one row, even on an empty
                // table. So Rows[0] is present whenever this query succeeds.
                drdMaxCrossDefId = oConn.GetDataTable(strMaxIDSql);
                IDbDataParameter[] MaxIDPara = new IDbDataParameter[] { oConn.GetINParameter("@strMaxID", drdMaxCrossDefId.Rows[0]["ID"].ToString(), DbType.String) };
                // Each parameter sits at a fixed index and the array is passed to ExecuteSQL
                // whole, so slots that are never set stay null. Slot 1 is filled only on the
                // insert path where Checker_Id is not an identity column. Every parameter is bound
                // as a string, and the database converts it to the column's type.
                IDbDataParameter[] Para = new IDbDataParameter[100];
                // The same parameter array serves both INSERT and UPDATE. The UPDATE uses @ID and
                // @Code only in its WHERE clause, and never references @IsVerify, @IsPending or
                // @IsRejected.
                Para[0] = oConn.GetINParameter("@ID", IUdt_CrossDef.ID.ToString(), DbType.String);
                // Text fields go through unchanged apart from null becoming an empty string.
                Para[2] = oConn.GetINParameter("@Code", IUdt_CrossDef.Code == null ? "" : IUdt_CrossDef.Code.ToString(), DbType.String);
                Para[3] = oConn.GetINParameter("@LongName", IUdt_CrossDef.LongName == null ? "" : IUdt_CrossDef.LongName.ToString(), DbType.String);
                Para[4] = oConn.GetINParameter("@Asset1", IUdt_CrossDef.Asset1 == null ? "" : IUdt_CrossDef.Asset1.ToString(), DbType.String);
                Para[5] = oConn.GetINParameter("@Asset2", IUdt_CrossDef.Asset2 == null ? "" : IUdt_CrossDef.Asset2.ToString(), DbType.String);
                // From here, numeric and flag-like fields are converted with ToString alone,
                // without the null guard used for the text fields. The text the database receives
                // is whatever that conversion produces.
                Para[6] = oConn.GetINParameter("@Asset1ID", IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
                Para[7] = oConn.GetINParameter("@Asset2ID", IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
                Para[8] = oConn.GetINParameter("@DecimalAmount", IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
                Para[9] = oConn.GetINParameter("@DecimalRate", IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
                Para[10] = oConn.GetINParameter("@PointShift", IUdt_CrossDef.PointShift.ToString(), DbType.String);
                Para[11] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
                Para[12] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
                Para[13] = oConn.GetINParameter("@AssetCross", IUdt_CrossDef.AssetCross == null ? "" : IUdt_CrossDef.AssetCross.ToString(), DbType.String);
                Para[14] = oConn.GetINParameter("@AssetOrder", IUdt_CrossDef.AssetOrder == null ? "" : IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
                Para[15] = oConn.GetINParameter("@GeoCity", IUdt_CrossDef.GeoCity == null ? "" : IUdt_CrossDef.GeoCity.ToString(), DbType.String);
                Para[16] = oConn.GetINParameter("@GeoCountry", IUdt_CrossDef.GeoCountry == null ? "" : IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
                Para[17] = oConn.GetINParameter("@GeoRegion", IUdt_CrossDef.GeoRegion == null ? "" : IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
                Para[18] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
                Para[19] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
                Para[20] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
                Para[21] = oConn.GetINParameter("@SettlementCutoff", IUdt_CrossDef.SettlementCutoff == null ? "" : IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
                Para[22] = oConn.GetINParameter("@SettlementMode", IUdt_CrossDef.SettlementMode == null ? "" : IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
                Para[23] = oConn.GetINParameter("@SettlementRealTime", IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
                Para[24] = oConn.GetINParameter("@Misc1", IUdt_CrossDef.Misc1 == null ? "" : IUdt_CrossDef.Misc1.ToString(), DbType.String);
                Para[25] = oConn.GetINParameter("@Misc2", IUdt_CrossDef.Misc2 == null ? "" : IUdt_CrossDef.Misc2.ToString(), DbType.String);
                Para[26] = oConn.GetINParameter("@Misc3", IUdt_CrossDef.Misc3 == null ? "" : IUdt_CrossDef.Misc3.ToString(), DbType.String);
                Para[27] = oConn.GetINParameter("@Remark", IUdt_CrossDef.Remark == null ? "" : IUdt_CrossDef.Remark.ToString(), DbType.String);
                Para[28] = oConn.GetINParameter("@DisplayPriority", IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
                Para[29] = oConn.GetINParameter("@DisplayColor", IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
                // The explicit if/else gives the same result as the inline null tests around it. A
                // null alias is bound as an empty string, and any other value is bound through
                // ToString.
                if (IUdt_CrossDef.AlternateIdentifierAlias == null)
                {
                    Para[30] = oConn.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);
                }
                else
                {
                    Para[30] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
                }

                // AlternateIdentifierAmount is null-guarded like a text field, while
                // AlternateIdentifierNumeric on the next line is converted directly.
                Para[31] = oConn.GetINParameter("@AlternateIdentifierAmount", IUdt_CrossDef.AlternateIdentifierAmount == null ? "" : IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
                Para[32] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                Para[33] = oConn.GetINParameter("@TypeMarket", IUdt_CrossDef.TypeMarket == null ? "" : IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
                Para[34] = oConn.GetINParameter("@TypeAsset", IUdt_CrossDef.TypeAsset == null ? "" : IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
                Para[35] = oConn.GetINParameter("@CategoryRisk", IUdt_CrossDef.CategoryRisk == null ? "" : IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
                Para[36] = oConn.GetINParameter("@CategoryGroup", IUdt_CrossDef.CategoryGroup == null ? "" : IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
                Para[37] = oConn.GetINParameter("@RiskIRVol", IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
                Para[38] = oConn.GetINParameter("@RiskFXVol", IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
                Para[39] = oConn.GetINParameter("@ActivationFlag", IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
                Para[40] = oConn.GetINParameter("@LotSize", IUdt_CrossDef.LotSize.ToString(), DbType.String);
                Para[41] = oConn.GetINParameter("@Unit", IUdt_CrossDef.Unit.ToString(), DbType.String);
                // RateSave becomes "1" for "Y" in any case, "0" for any other non-null text, and
                // an empty string when null.
                Para[42] = oConn.GetINParameter("@RateSave", IUdt_CrossDef.RateSave == null ? "" : (Strings.UCase(IUdt_CrossDef.RateSave) == "Y" ? 1 : 0).ToString(), DbType.String);
                Para[43] = oConn.GetINParameter("@QuoteType", IUdt_CrossDef.QuoteType == null ? "" : IUdt_CrossDef.QuoteType.ToString(), DbType.String);
                Para[44] = oConn.GetINParameter("@TRDS_YN", IUdt_CrossDef.TRDS_YN == null ? "" : IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
                // Bid and Ask method values are always bound. The statement references them only
                // when the matching calculation-method column was found by the probes below.
                Para[45] = oConn.GetINParameter("@Bid_Calc_Method", IUdt_CrossDef.Bid_Calc_Method == null ? "" : IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
                Para[46] = oConn.GetINParameter("@Ask_Calc_Method", IUdt_CrossDef.Ask_Calc_Method == null ? "" : IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
                // The two USD-pair values are always bound. They appear in the statement only when
                // the two-way-quote condition below holds, in both the insert and the update
                // branch.
                Para[47] = oConn.GetINParameter("@Left_USD_Pair", IUdt_CrossDef.Left_USD_Pair == null ? "" : IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
                Para[48] = oConn.GetINParameter("@Right_USD_Pair", IUdt_CrossDef.Right_USD_Pair == null ? "" : IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
                Para[49] = oConn.GetINParameter("@Delta_Reference_Ccy", IUdt_CrossDef.Delta_Reference_Ccy == null ? "" : IUdt_CrossDef.Delta_Reference_Ccy.ToString(), DbType.String);
                // The request's NDF value is stored in the CD_NDF_YN column, and only when
                // strUseNDFField is Y or YES.
                Para[50] = oConn.GetINParameter("@NDF", IUdt_CrossDef.NDF == null ? "" : IUdt_CrossDef.NDF.ToString(), DbType.String);
                // These two codes fill CDF_Ccy1_Basis_Ext_Code and CDF_Ccy2_Basis_Ext_Code. The
                // year-basis flag adds both columns together or neither.
                Para[51] = oConn.GetINParameter("@CCY1BasisExtCode", IUdt_CrossDef.CCY1BasisExtCode == null ? "" : IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
                Para[52] = oConn.GetINParameter("@CCY2BasisExtCode", IUdt_CrossDef.CCY2BasisExtCode == null ? "" : IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
                // The value comes from the request property, while the method argument with the
                // similar name only decides whether the Delta_Hedge_Spot_Spread column is written.
                Para[53] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null ? "" : IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
                // This value fills OPPOS_STATICFIELD1, gated by
                // strCaptureExternalOptionPositionSystemStaticField1.
                Para[54] = oConn.GetINParameter("@ExternalOptionPositionSystemStaticField1Value", IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null ? "" : IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
                // Bound as @Asset_group. The column it fills is written as Asset_Group, and
                // whether it appears depends on the asset-type tests below.
                Para[55] = oConn.GetINParameter("@Asset_group", IUdt_CrossDef.Asset_group == null ? "" : IUdt_CrossDef.Asset_group.ToString(), DbType.String);
                // The start and end trade times are bound as a pair and are only ever written
                // together.
                Para[56] = oConn.GetINParameter("@Trade_Time_Start", IUdt_CrossDef.Trade_Time_Start == null ? "" : IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
                Para[57] = oConn.GetINParameter("@Trade_Time_End", IUdt_CrossDef.Trade_Time_End == null ? "" : IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);
                // Spot_Factor is written unconditionally in both branches, unlike the reval-rate
                // variant that follows.
                Para[58] = oConn.GetINParameter("@Spot_Factor", IUdt_CrossDef.Spot_Factor == null ? "" : IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
                // The request property and the class field share the name Spot_Factor_RevalRate.
                // The qualified IUdt_CrossDef form supplies the value; the bare field later holds
                // the column-presence flag.
                Para[59] = oConn.GetINParameter("@Spot_Factor_RevalRate", IUdt_CrossDef.Spot_Factor_RevalRate == null ? "" : IUdt_CrossDef.Spot_Factor_RevalRate.ToString(), DbType.String);
                // As with the reval rate, the request value is qualified, while the bare
                // Ext_Ref_location field set below is the flag for the CD_Ext_Ref_Location column.
                Para[60] = oConn.GetINParameter("@Ext_Ref_location", IUdt_CrossDef.Ext_Ref_location == null ? "" : IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);
                // The three Source_ values are written unconditionally in both the INSERT and the
                // UPDATE.
                Para[61] = oConn.GetINParameter("@Source_Delta_Type_Term", IUdt_CrossDef.Source_Delta_Type_Term == null ? "" : IUdt_CrossDef.Source_Delta_Type_Term.ToString(), DbType.String);
                Para[62] = oConn.GetINParameter("@Source_Smile_Input_Term", IUdt_CrossDef.Source_Smile_Input_Term == null ? "" : IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
                Para[63] = oConn.GetINParameter("@Source_ATM_Type", IUdt_CrossDef.Source_ATM_Type == null ? "" : IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);
                // Each of these four FX values has a class field of the same name that decides,
                // further down, whether its column is written.
                Para[64] = oConn.GetINParameter("@FX_Spot_DecimalRate", IUdt_CrossDef.FX_Spot_DecimalRate == null ? "" : IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
                Para[65] = oConn.GetINParameter("@FX_Swap_DecimalRate", IUdt_CrossDef.FX_Swap_DecimalRate == null ? "" : IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
                Para[66] = oConn.GetINParameter("@FX_Spot_Factor", IUdt_CrossDef.FX_Spot_Factor == null ? "" : IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
                Para[67] = oConn.GetINParameter("@FX_Swap_Factor", IUdt_CrossDef.FX_Swap_Factor == null ? "" : IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);
                // IsVerify and IsPending are referenced only by the INSERT text, so an update
                // leaves the stored approval state as it was.
                Para[68] = oConn.GetINParameter("@IsVerify", IUdt_CrossDef.IsVerify == null ? "" : IUdt_CrossDef.IsVerify.ToString(), DbType.String);
                Para[69] = oConn.GetINParameter("@IsPending", IUdt_CrossDef.IsPending == null ? "" : IUdt_CrossDef.IsPending.ToString(), DbType.String);
                // The parameter is named @IsRejected, but the column it fills is Rejected_YN.
                Para[70] = oConn.GetINParameter("@IsRejected", IUdt_CrossDef.Rejected_YN == null ? "" : IUdt_CrossDef.Rejected_YN.ToString(), DbType.String);
                // These two locals are set fresh on every call. Besides gating their own columns,
                // they must both be true before the USD-pair columns can be written.
                bool blnBid_Calc = false, blnAsk_Calc = false;

                // Bid and Ask calculation columns are probed only on CrossDef. The later FX and
                // reval columns must exist on both CrossDef and its log table to be written.
                if (oConn.ColumnExists("CrossDef", "Bid_Calculation_Method"))
                {
                    blnBid_Calc = true;
                }
                // An empty or null operation type defaults to insert.
                if (string.IsNullOrEmpty(I_InsertUpdateType))
                {
                    I_InsertUpdateType = "I";
                }
                // The Ask probe is independent of the Bid probe. If only one of the columns
                // exists, only that column is written, and the USD-pair columns are left out
                // because they need both.
                if (oConn.ColumnExists("CrossDef", "Ask_Calculation_Method"))
                {
                    blnAsk_Calc = true;
                }
                // The single & evaluates both ColumnExists calls every time. The column is written
                // only when CrossDef and the log table both have it.
                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    // These flags are fields of the class, not locals, so each call overwrites the
                    // values left by the previous call.
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    // Setting false explicitly stops a database without this column from
                    // inheriting a true left by an earlier call on the same instance.
                    Spot_Factor_RevalRate = false;
                }
                // The database column is CD_Ext_Ref_Location, while the flag, the request property
                // and the parameter all use the shorter Ext_Ref_location.
                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }
                // The four FX probes follow the same pattern. Each field set here is read three
                // more times: by the INSERT column list, by the VALUES list and by the UPDATE SET
                // list.
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;
                }
                if (oConn == null)
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                // This stays false on the update path and is only consulted inside the insert
                // branch.
                bool IsChecker_IsTempCheckerIDSet = false;
                // In the insert branch, the column list and the VALUES list are built by two
                // parallel sequences of conditions. Any column added, removed or reordered in one
                // must be matched in the other, or values land in the wrong columns or the counts
                // differ.
                if (I_InsertUpdateType == "I")
                {
                    // When Checker_Id is an identity column, the database assigns it and the
                    // statement leaves it out. Otherwise the code computes the value itself and
                    // lists Checker_Id first.
                    IsChecker_IsTempCheckerIDSet = oConn.IsIdentitySet("CrossDef_checker", "Checker_Id");
                    // The answer picks between two statement heads here and again before VALUES,
                    // so the two tests must agree for the placeholder count to match the column
                    // count.
                    if (IsChecker_IsTempCheckerIDSet)
                    {
                        // The target is qualified with the definition database name in the two-dot
                        // form, so the database's default schema is used. The result of WRLC() is
                        // placed between the table name and the column list.
                        strSQLStatment = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (" + '\r';
                        strSQLStatment = strSQLStatment + " ID" + '\r';
                        strSQLStatment = strSQLStatment + " ,Code" + '\r';
                    }
                    else
                    {
                        strSQLStatment = "INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (" + '\r';
                        // Checker_Id leads the column list so that it lines up with @lngID, which
                        // leads the VALUES list in the same branch.
                        strSQLStatment = strSQLStatment + " Checker_Id" + '\r';
                        strSQLStatment = strSQLStatment + " ,ID" + '\r';
                        strSQLStatment = strSQLStatment + ", Code" + '\r';
                    }
                    // From here, both heads share the same fixed columns. The VALUES list repeats
                    // them in the same order, starting at @LongName.
                    strSQLStatment = strSQLStatment + ", LongName" + '\r';
                    strSQLStatment = strSQLStatment + ", Asset1" + '\r';
                    strSQLStatment = strSQLStatment + ", Asset2" + '\r';
                    strSQLStatment = strSQLStatment + ", Asset1ID" + '\r';
                    strSQLStatment = strSQLStatment + ", Asset2ID" + '\r';
                    strSQLStatment = strSQLStatment + ", DecimalAmount" + '\r';
                    strSQLStatment = strSQLStatment + ", DecimalRate" + '\r';
                    strSQLStatment = strSQLStatment + ", PointShift" + '\r';
                    strSQLStatment = strSQLStatment + ", YearBasisShortTerm" + '\r';
                    strSQLStatment = strSQLStatment + ", YearBasisLongTerm" + '\r';
                    strSQLStatment = strSQLStatment + ", AssetCross" + '\r';
                    strSQLStatment = strSQLStatment + ", AssetOrder" + '\r';
                    strSQLStatment = strSQLStatment + ", GeoCity" + '\r';
                    strSQLStatment = strSQLStatment + ", GeoCountry" + '\r';
                    strSQLStatment = strSQLStatment + ", GeoRegion" + '\r';
                    strSQLStatment = strSQLStatment + ", FixedHolidayFriday" + '\r';
                    strSQLStatment = strSQLStatment + ", FixedHolidaySaturday" + '\r';
                    strSQLStatment = strSQLStatment + ", FixedHolidaySunday" + '\r';
                    strSQLStatment = strSQLStatment + ", SettlementCutoff" + '\r';
                    strSQLStatment = strSQLStatment + ", SettlementMode" + '\r';
                    strSQLStatment = strSQLStatment + ", SettlementRealTime" + '\r';
                    strSQLStatment = strSQLStatment + ", Misc1" + '\r';
                    strSQLStatment = strSQLStatment + ", Misc2" + '\r';
                    strSQLStatment = strSQLStatment + ", Misc3" + '\r';
                    strSQLStatment = strSQLStatment + ", Remark" + '\r';
                    strSQLStatment = strSQLStatment + ", DisplayPriority" + '\r';
                    strSQLStatment = strSQLStatment + ", DisplayColor" + '\r';
                    strSQLStatment = strSQLStatment + ", AlternateIdentifierAlias" + '\r';
                    strSQLStatment = strSQLStatment + ", AlternateIdentifierAmount" + '\r';
                    strSQLStatment = strSQLStatment + ", AlternateIdentifierNumeric" + '\r';
                    strSQLStatment = strSQLStatment + ", TypeMarket" + '\r';
                    strSQLStatment = strSQLStatment + ", TypeAsset" + '\r';
                    strSQLStatment = strSQLStatment + ", CategoryRisk" + '\r';
                    strSQLStatment = strSQLStatment + ", CategoryGroup" + '\r';
                    strSQLStatment = strSQLStatment + ", RiskIRVol" + '\r';
                    strSQLStatment = strSQLStatment + ", RiskFXVol" + '\r';
                    strSQLStatment = strSQLStatment + ", ActivationFlag" + '\r';
                    strSQLStatment = strSQLStatment + ", LotSize" + '\r';
                    strSQLStatment = strSQLStatment + ", Unit" + '\r';
                    strSQLStatment = strSQLStatment + ", RateSave" + '\r';
                    strSQLStatment = strSQLStatment + ", QuoteType" + '\r';
                    // The ExternalRate_YN column is filled from @TRDS_YN in both INSERT and
                    // UPDATE.
                    strSQLStatment = strSQLStatment + ", ExternalRate_YN" + '\r';
                    // This column is added only when the earlier probe found it on CrossDef. The
                    // placeholder list below repeats the same test.
                    if (blnBid_Calc)
                    {
                        strSQLStatment = strSQLStatment + ", Bid_Calculation_Method" + '\r';
                    }
                    if (blnAsk_Calc)
                    {
                        strSQLStatment = strSQLStatment + ", Ask_Calculation_Method" + '\r';
                    }
                    // Left and Right USD pair columns are written only when both
                    // calculation-method columns exist and UseSpotTwoWayQuote starts with Y after
                    // trimming, so "y", "Yes" and "YES" all qualify. Strings.Trim treats null as
                    // empty, so a null value does not throw here.
                    if ((blnBid_Calc & blnAsk_Calc) && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                    {
                        // This fragment has no trailing carriage return. The next fragment
                        // supplies its own leading comma, so the SQL still parses.
                        strSQLStatment = strSQLStatment + ",Left_USD_Pair,Right_USD_Pair";
                    }
                    // Delta_Reference_Ccy is always written, so it acts as a fixed anchor between
                    // the optional pair columns and the optional flag columns.
                    strSQLStatment = strSQLStatment + ", Delta_Reference_Ccy" + '\r';
                    // The NDF and year-basis flags are upper-cased, so "y" and "yes" count. The
                    // delta-hedge and static-field flags just below are compared as given, so only
                    // exact "Y" or "YES" matches.
                    if (strUseNDFField.ToString().ToUpper() == "Y" || strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        // strUseNDFField is dereferenced with ToString on every path, so a null
                        // value throws here and ends in the catch block.
                        strSQLStatment = strSQLStatment + ", CD_NDF_YN" + '\r';
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" || strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {
                        // One fragment adds both basis-code columns, and the VALUES list answers
                        // it with two placeholders.
                        strSQLStatment = strSQLStatment + ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code " + '\r';
                    }
                    // An exact, case-sensitive compare is used here. A null or lowercase flag
                    // simply leaves the column out without throwing.
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" || strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        strSQLStatment = strSQLStatment + ", Delta_Hedge_Spot_Spread";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" || strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        // Like the delta-hedge fragment, this ends without a carriage return;
                        // every later fragment starts with its own comma.
                        strSQLStatment = strSQLStatment + ", OPPOS_STATICFIELD1";
                    }
                    // On insert, Asset_Group is included only when neither TypeMarket nor
                    // TypeAsset equals "FX" exactly, case-sensitive and untrimmed. The update
                    // branch uses a different test.
                    if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" || strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {
                        // Because of the &&, the EQ flag is read only after the type test passes.
                        // A null flag therefore throws only when both types differ from "FX".
                        strSQLStatment = strSQLStatment + ",Asset_Group " + '\r';
                    }
                    // Trade times are written only for pairs where both TypeMarket and TypeAsset
                    // are exactly "FX" and the cut-off flag is Y or YES.
                    if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" || strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES"))
                    {
                        // The cut-off flag is read only when both types are exactly "FX". For
                        // example, TypeMarket "FX" with TypeAsset "fx" fails the exact test, and
                        // the trade times are left out.
                        strSQLStatment = strSQLStatment + ",Trade_Time_Start " + '\r';
                        strSQLStatment = strSQLStatment + ",Trade_Time_End " + '\r';
                    }
                    // Spot_Factor is unconditional, so its position is fixed relative to the
                    // optional reval-rate and external-reference columns that follow.
                    strSQLStatment = strSQLStatment + ", Spot_Factor" + '\r';
                    // This reads the class field set by the probe earlier in this same call. The
                    // VALUES and SET lists read it again, so all three stay in step.
                    if (Spot_Factor_RevalRate == true)
                    {
                        strSQLStatment = strSQLStatment + ", spot_factor_revalrate" + '\r';
                    }
                    if (Ext_Ref_location == true)
                    {
                        strSQLStatment = strSQLStatment + " , CD_Ext_Ref_Location" + '\r';
                    }
                    // The three Source_ columns are always present, matched by three fixed
                    // placeholders below.
                    strSQLStatment = strSQLStatment + " , Source_Delta_Type_Term " + '\r';
                    strSQLStatment = strSQLStatment + " , Source_Smile_Input_Term " + '\r';
                    strSQLStatment = strSQLStatment + " , Source_Atm_Type " + '\r';
                    if (FX_Spot_DecimalRate == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Spot_DecimalRate " + '\r';
                    }
                    if (FX_Swap_DecimalRate == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Swap_DecimalRate " + '\r';
                    }
                    if (FX_Spot_Factor == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Spot_Factor " + '\r';
                    }
                    if (FX_Swap_Factor == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Swap_Factor " + '\r';
                    }
                    // The approval-state columns come last, matching @IsVerify, @IsPending and
                    // @IsRejected at the end of the VALUES list.
                    strSQLStatment = strSQLStatment + ", IsVerify" + '\r';
                    strSQLStatment = strSQLStatment + ", IsPending" + '\r';
                    strSQLStatment = strSQLStatment + ", Rejected_YN" + '\r';
                    // This closes the column list before any VALUES text is added, whichever head
                    // was used.
                    strSQLStatment = strSQLStatment + ")" + '\r';

                    // This counter stays 0 on the identity path and is assigned only when the code
                    // has to supply Checker_Id itself.
                    int intCount = 0;
                    // This repeats the identity test made for the column head, so the first value
                    // slots line up with ID/Code or with Checker_Id/ID/Code.
                    if (IsChecker_IsTempCheckerIDSet)
                    {
                        strSQLStatment = strSQLStatment + " VALUES (" + '\r';
                        // An ID of 0 marks a new pair. In that case the precomputed max+1 value is
                        // written into the SQL as a literal instead of being bound through @ID.
                        if (IUdt_CrossDef.ID == 0)
                        {
                            // For example, a current largest ID of 41 puts the literal 42 straight
                            // into the statement text, without binding it.
                            strSQLStatment = strSQLStatment + drdMaxCrossDefId.Rows[0]["ID"].ToString() + '\r';
                        }
                        else
                        {
                            // A non-zero ID, such as an existing pair 17 sent back for approval,
                            // is bound through @ID as the text "17".
                            strSQLStatment = strSQLStatment + "@ID " + '\r';
                        }
                        // Code follows ID here, just as in the identity column head.
                        strSQLStatment = strSQLStatment + ", @Code" + '\r';
                    }
                    else
                    {
                        // lngCDId is a by-value parameter, so assigning it here is not visible to
                        // the caller.
                        intCount = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "CrossDef_Checker", "Checker_ID");
                        lngCDId = intCount;
                        // This sets the only use of slot 1. It must happen before ExecuteSQL,
                        // because the statement references @lngID.
                        Para[1] = oConn.GetINParameter("@lngID", intCount.ToString(), DbType.String);
                        strSQLStatment = strSQLStatment + " VALUES (" + '\r';
                        // @lngID is the first value, matching Checker_Id at the head of the column
                        // list.
                        strSQLStatment = strSQLStatment + "@lngID" + '\r';
                        if (IUdt_CrossDef.ID == 0)
                        {
                            // With a request ID of 0 and a computed next ID of 42, this appends
                            // ",42" as a literal after @lngID.
                            strSQLStatment = strSQLStatment + "," + drdMaxCrossDefId.Rows[0]["ID"].ToString() + '\r';
                        }
                        else
                        {
                            strSQLStatment = strSQLStatment + ",@ID " + '\r';
                        }
                        strSQLStatment = strSQLStatment + ", @Code" + '\r';
                    }

                    // These fixed placeholders follow the same order as the fixed columns above.
                    // Inserting a line in only one of the two lists shifts every later value into
                    // the wrong column.
                    strSQLStatment = strSQLStatment + ", @LongName" + '\r';
                    strSQLStatment = strSQLStatment + ", @Asset1 " + '\r';
                    strSQLStatment = strSQLStatment + ", @Asset2 " + '\r';
                    strSQLStatment = strSQLStatment + ", @Asset1ID" + '\r';
                    strSQLStatment = strSQLStatment + ", @Asset2ID" + '\r';
                    strSQLStatment = strSQLStatment + ", @DecimalAmount" + '\r';
                    strSQLStatment = strSQLStatment + ", @DecimalRate" + '\r';
                    strSQLStatment = strSQLStatment + ", @PointShift" + '\r';
                    strSQLStatment = strSQLStatment + ", @YearBasisShortTerm" + '\r';
                    strSQLStatment = strSQLStatment + ", @YearBasisLongTerm" + '\r';
                    strSQLStatment = strSQLStatment + ", @AssetCross" + '\r';
                    strSQLStatment = strSQLStatment + ", @AssetOrder" + '\r';
                    strSQLStatment = strSQLStatment + ", @GeoCity" + '\r';
                    strSQLStatment = strSQLStatment + ", @GeoCountry" + '\r';
                    strSQLStatment = strSQLStatment + ", @GeoRegion" + '\r';
                    strSQLStatment = strSQLStatment + ", @FixedHolidayFriday" + '\r';
                    strSQLStatment = strSQLStatment + ", @FixedHolidaySaturday" + '\r';
                    strSQLStatment = strSQLStatment + ", @FixedHolidaySunday" + '\r';
                    strSQLStatment = strSQLStatment + ", @SettlementCutoff" + '\r';
                    strSQLStatment = strSQLStatment + ", @SettlementMode" + '\r';
                    strSQLStatment = strSQLStatment + ", @SettlementRealTime" + '\r';
                    strSQLStatment = strSQLStatment + ", @Misc1" + '\r';
                    strSQLStatment = strSQLStatment + ", @Misc2" + '\r';
                    strSQLStatment = strSQLStatment + ", @Misc3" + '\r';
                    strSQLStatment = strSQLStatment + ", @Remark" + '\r';
                    strSQLStatment = strSQLStatment + ", @DisplayPriority" + '\r';
                    strSQLStatment = strSQLStatment + ", @DisplayColor" + '\r';
                    strSQLStatment = strSQLStatment + ", @AlternateIdentifierAlias" + '\r';
                    strSQLStatment = strSQLStatment + ", @AlternateIdentifierAmount" + '\r';
                    strSQLStatment = strSQLStatment + ", @AlternateIdentifierNumeric" + '\r';
                    strSQLStatment = strSQLStatment + ", @TypeMarket" + '\r';
                    strSQLStatment = strSQLStatment + ", @TypeAsset" + '\r';
                    strSQLStatment = strSQLStatment + ", @CategoryRisk" + '\r';
                    strSQLStatment = strSQLStatment + ", @CategoryGroup" + '\r';
                    strSQLStatment = strSQLStatment + ", @RiskIRVol" + '\r';
                    strSQLStatment = strSQLStatment + ", @RiskFXVol" + '\r';
                    strSQLStatment = strSQLStatment + ", @ActivationFlag" + '\r';
                    strSQLStatment = strSQLStatment + ", @LotSize" + '\r';
                    strSQLStatment = strSQLStatment + ", @Unit" + '\r';
                    strSQLStatment = strSQLStatment + ", @RateSave" + '\r';
                    strSQLStatment = strSQLStatment + ", @QuoteType" + '\r';
                    // @TRDS_YN sits where ExternalRate_YN sits in the column list.
                    strSQLStatment = strSQLStatment + ", @TRDS_YN" + '\r';
                    // This uses the same local flag as the column list, so the Bid column and its
                    // placeholder appear together.
                    if (blnBid_Calc)
                    {
                        strSQLStatment = strSQLStatment + ", @Bid_Calc_Method" + '\r';
                    }
                    if (blnAsk_Calc)
                    {
                        strSQLStatment = strSQLStatment + ", @Ask_Calc_Method" + '\r';
                    }
                    // This must stay identical to the column-list test. Here the fragment adds two
                    // placeholders to match the two pair columns.
                    if ((blnBid_Calc & blnAsk_Calc) && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                    {
                        strSQLStatment = strSQLStatment + ",@Left_USD_Pair, @Right_USD_Pair";
                    }
                    // This matches the unconditional Delta_Reference_Ccy column.
                    strSQLStatment = strSQLStatment + ",@Delta_Reference_Ccy " + '\r';
                    // This is the same case-insensitive NDF test used for the column list, so
                    // CD_NDF_YN and @NDF appear together.
                    if (strUseNDFField.ToString().ToUpper() == "Y" || strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        strSQLStatment = strSQLStatment + ",@NDF" + '\r';
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" || strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {
                        // The two basis placeholders match the single two-column fragment in the
                        // column list.
                        strSQLStatment = strSQLStatment + ",@CCY1BasisExtCode" + '\r';
                        strSQLStatment = strSQLStatment + ",@CCY2BasisExtCode " + '\r';
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" || strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        // This uses the same exact-match test as the column list, so a lowercase
                        // flag drops both the column and the placeholder.
                        strSQLStatment = strSQLStatment + ", @UsePairLevelDeltaHedgeSpotSpread ";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" || strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        // This pairs with OPPOS_STATICFIELD1 in the column list under the same
                        // exact comparison.
                        strSQLStatment = strSQLStatment + ", @ExternalOptionPositionSystemStaticField1Value ";
                    }
                    // This is the exact-match Asset_Group test from the column list, repeated word
                    // for word.
                    if ((IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" || strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {
                        strSQLStatment = strSQLStatment + ", @Asset_group " + '\r';
                    }
                    // This is the same exact "FX" test as the column list, so both trade-time
                    // placeholders are added only alongside their columns.
                    if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" || strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES"))
                    {
                        strSQLStatment = strSQLStatment + ", @Trade_Time_Start " + '\r';
                        strSQLStatment = strSQLStatment + ", @Trade_Time_End " + '\r';
                    }
                    // This is the unconditional Spot_Factor placeholder, and it is followed by the
                    // flag-driven ones in the column-list order.
                    strSQLStatment = strSQLStatment + ",@Spot_Factor " + '\r';
                    if (Spot_Factor_RevalRate == true)
                    {
                        // This uses the same class field as the column list, so
                        // spot_factor_revalrate and its placeholder appear together.
                        strSQLStatment = strSQLStatment + ",@Spot_Factor_RevalRate " + '\r';
                    }
                    if (Ext_Ref_location == true)
                    {
                        strSQLStatment = strSQLStatment + ",@Ext_Ref_location " + '\r';
                    }
                    // These are the three fixed Source_ placeholders matching the fixed columns.
                    strSQLStatment = strSQLStatment + ",@Source_Delta_Type_Term " + '\r';
                    strSQLStatment = strSQLStatment + ",@Source_Smile_Input_Term " + '\r';
                    strSQLStatment = strSQLStatment + ",@Source_ATM_Type " + '\r';
                    // The four FX placeholders follow the same field tests and the same order as
                    // their columns.
                    if (FX_Spot_DecimalRate == true)
                    {
                        strSQLStatment = strSQLStatment + ",@FX_Spot_DecimalRate " + '\r';
                    }
                    if (FX_Swap_DecimalRate == true)
                    {
                        strSQLStatment = strSQLStatment + ",@FX_Swap_DecimalRate " + '\r';
                    }
                    if (FX_Spot_Factor == true)
                    {
                        strSQLStatment = strSQLStatment + ",@FX_Spot_Factor " + '\r';
                    }
                    if (FX_Swap_Factor == true)
                    {
                        strSQLStatment = strSQLStatment + ",@FX_Swap_Factor " + '\r';
                    }
                    // These approval-state placeholders close the list, matching the last three
                    // columns.
                    strSQLStatment = strSQLStatment + ", @IsVerify " + '\r';
                    strSQLStatment = strSQLStatment + ", @IsPending " + '\r';
                    strSQLStatment = strSQLStatment + ", @IsRejected " + '\r';
                    // The VALUES list closes without a carriage return, matching the column list
                    // closed above.
                    strSQLStatment = strSQLStatment + ")";
                }
                else
                {
                    // The update never changes Code, IsVerify, IsPending or Rejected_YN. It
                    // locates the row by ID and Code, so a changed Code matches no row.
                    strSQLStatment = "UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + '\r';
                    // The first assignment has no leading comma. Every later SET fragment starts
                    // with one, so optional fragments can be skipped without leaving a stray
                    // comma.
                    strSQLStatment = strSQLStatment + " SET LongName=@LongName " + '\r';
                    strSQLStatment = strSQLStatment + ", Asset1=@Asset1 " + '\r';
                    strSQLStatment = strSQLStatment + ", Asset2=@Asset2 " + '\r';
                    strSQLStatment = strSQLStatment + ", Asset1ID=@Asset1ID " + '\r';
                    strSQLStatment = strSQLStatment + ", Asset2ID=@Asset2ID " + '\r';
                    strSQLStatment = strSQLStatment + ", DecimalAmount=@DecimalAmount " + '\r';
                    strSQLStatment = strSQLStatment + ", DecimalRate=@DecimalRate " + '\r';
                    strSQLStatment = strSQLStatment + ", PointShift=@PointShift " + '\r';
                    strSQLStatment = strSQLStatment + ", YearBasisShortTerm=@YearBasisShortTerm " + '\r';
                    strSQLStatment = strSQLStatment + ", YearBasisLongTerm=@YearBasisLongTerm " + '\r';
                    strSQLStatment = strSQLStatment + ", AssetCross=@AssetCross " + '\r';
                    strSQLStatment = strSQLStatment + ", AssetOrder=@AssetOrder " + '\r';
                    strSQLStatment = strSQLStatment + ", GeoCity=@GeoCity " + '\r';
                    strSQLStatment = strSQLStatment + ", GeoCountry=@GeoCountry " + '\r';
                    strSQLStatment = strSQLStatment + ", GeoRegion=@GeoRegion " + '\r';
                    strSQLStatment = strSQLStatment + ", FixedHolidayFriday=@FixedHolidayFriday " + '\r';
                    strSQLStatment = strSQLStatment + ", FixedHolidaySaturday=@FixedHolidaySaturday  " + '\r';
                    strSQLStatment = strSQLStatment + ", FixedHolidaySunday=@FixedHolidaySunday " + '\r';
                    strSQLStatment = strSQLStatment + ", SettlementCutoff=@SettlementCutoff " + '\r';
                    strSQLStatment = strSQLStatment + ", SettlementMode=@SettlementMode " + '\r';
                    strSQLStatment = strSQLStatment + ", SettlementRealTime=@SettlementRealTime " + '\r';
                    strSQLStatment = strSQLStatment + ", Misc1=@Misc1 " + '\r';
                    strSQLStatment = strSQLStatment + ", Misc2=@Misc2 " + '\r';
                    strSQLStatment = strSQLStatment + ", Misc3=@Misc3 " + '\r';
                    strSQLStatment = strSQLStatment + ", Remark=@Remark" + '\r';
                    // DisplayPriority is still bound as a parameter, unlike DisplayColor on the
                    // next line.
                    strSQLStatment = strSQLStatment + ", DisplayPriority=@DisplayPriority " + '\r';
                    // DisplayColor is converted with Convert.ToInt32 and concatenated directly
                    // into the statement text, unlike the neighbouring fields, which are bound as
                    // parameters.
                    strSQLStatment = strSQLStatment + ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor) + '\r';
                    // The remaining assignments return to bound parameters that were filled in the
                    // shared array above.
                    strSQLStatment = strSQLStatment + ", AlternateIdentifierAlias=@AlternateIdentifierAlias " + '\r';
                    strSQLStatment = strSQLStatment + ", AlternateIdentifierAmount=@AlternateIdentifierAmount " + '\r';
                    strSQLStatment = strSQLStatment + ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric " + '\r';
                    strSQLStatment = strSQLStatment + ", TypeMarket=@TypeMarket " + '\r';
                    strSQLStatment = strSQLStatment + ", TypeAsset=@TypeAsset " + '\r';
                    strSQLStatment = strSQLStatment + ", CategoryRisk=@CategoryRisk " + '\r';
                    strSQLStatment = strSQLStatment + ", CategoryGroup=@CategoryGroup " + '\r';
                    strSQLStatment = strSQLStatment + ", RiskIRVol=@RiskIRVol " + '\r';
                    strSQLStatment = strSQLStatment + ", RiskFXVol=@RiskFXVol " + '\r';
                    strSQLStatment = strSQLStatment + ", ActivationFlag=@ActivationFlag " + '\r';
                    strSQLStatment = strSQLStatment + ", LotSize=@LotSize " + '\r';
                    strSQLStatment = strSQLStatment + ", Unit = @Unit " + '\r';
                    strSQLStatment = strSQLStatment + ", RateSave = @RateSave" + '\r';
                    strSQLStatment = strSQLStatment + ", QuoteType = @QuoteType " + '\r';
                    // ExternalRate_YN takes @TRDS_YN, just as on the insert path.
                    strSQLStatment = strSQLStatment + ", ExternalRate_YN = @TRDS_YN " + '\r';
                    if (blnBid_Calc)
                    {
                        strSQLStatment = strSQLStatment + ", Bid_Calculation_Method = @Bid_Calc_Method " + '\r';
                    }
                    if (blnAsk_Calc)
                    {
                        strSQLStatment = strSQLStatment + ", Ask_Calculation_Method = @Ask_Calc_Method " + '\r';
                    }
                    // The update uses the same two-way-quote test as the insert, so the USD-pair
                    // columns change only when both method columns exist and the flag starts with
                    // Y.
                    if ((blnBid_Calc & blnAsk_Calc) && Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                    {
                        strSQLStatment = strSQLStatment + ", Left_USD_Pair = @Left_USD_Pair" + '\r';
                        strSQLStatment = strSQLStatment + ", Right_USD_Pair = @Right_USD_Pair" + '\r';
                    }
                    // Delta_Reference_Ccy is always set, as on insert.
                    strSQLStatment = strSQLStatment + ", Delta_Reference_Ccy = @Delta_Reference_Ccy" + '\r';
                    // This is the same NDF test as on insert; strUseNDFField is again dereferenced
                    // here.
                    if (strUseNDFField.ToString().ToUpper() == "Y" || strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        strSQLStatment = strSQLStatment + ", CD_NDF_YN = @NDF" + '\r';
                    }
                    // The order of "YES" and "Y" is swapped compared with the insert branch, but
                    // the accepted values are the same.
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" || strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                    {
                        strSQLStatment = strSQLStatment + ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode" + '\r';
                        strSQLStatment = strSQLStatment + ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode" + '\r';
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" || strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        // This fragment has no trailing carriage return, and every later fragment
                        // starts with a comma, so the SET list stays well formed.
                        strSQLStatment = strSQLStatment + " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" || strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        // This uses the exact-match static-field test, as on insert.
                        strSQLStatment = strSQLStatment + ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";
                    }
                    // On update, Asset_Group is written when either field, trimmed and
                    // upper-cased, is not "FX". That is broader than the insert test, which
                    // requires both fields to differ from "FX" exactly.
                    if ((Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Strings.UCase(Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX") && (strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" || strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y"))
                    {
                        // Worked case: TypeMarket "FX" with TypeAsset "EQ" and the EQ flag Y. The
                        // insert test fails because "FX" equals "FX", but this test passes because
                        // "EQ" differs from "FX", so only an update writes Asset_Group.
                        strSQLStatment = strSQLStatment + ",Asset_Group = @Asset_group" + '\r';
                    }
                    // Unlike the Asset_Group test above, the trade-time test is the same exact,
                    // untrimmed comparison used on insert.
                    if ((IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX") && (strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" || strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES"))
                    {
                        strSQLStatment = strSQLStatment + ",Trade_Time_Start = @Trade_Time_Start " + '\r';
                        strSQLStatment = strSQLStatment + ",Trade_Time_End = @Trade_Time_End " + '\r';
                    }
                    // Spot_Factor is always set, followed by the same flag-driven columns and in
                    // the same order as the insert.
                    strSQLStatment = strSQLStatment + ",Spot_Factor = @Spot_Factor" + '\r';
                    if (Spot_Factor_RevalRate == true)
                    {
                        // This reads the class field set by this call's probe, the same value the
                        // insert path would have used.
                        strSQLStatment = strSQLStatment + ",spot_factor_revalrate = @Spot_Factor_RevalRate" + '\r';
                    }
                    if (Ext_Ref_location == true)
                    {
                        strSQLStatment = strSQLStatment + ",CD_Ext_Ref_Location = @Ext_Ref_location" + '\r';
                    }
                    // These three Source_ columns are always updated.
                    strSQLStatment = strSQLStatment + ",Source_Delta_Type_Term = @Source_Delta_Type_Term" + '\r';
                    strSQLStatment = strSQLStatment + ",Source_Smile_Input_Term = @Source_Smile_Input_Term" + '\r';
                    strSQLStatment = strSQLStatment + ",Source_Atm_Type = @Source_ATM_Type" + '\r';
                    if (FX_Spot_DecimalRate == true)
                    {
                        // Each FX assignment is present only when its column was found on both
                        // CrossDef and its log table.
                        strSQLStatment = strSQLStatment + ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate" + '\r';
                    }
                    if (FX_Swap_DecimalRate == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate" + '\r';
                    }
                    if (FX_Spot_Factor == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Spot_Factor = @FX_Spot_Factor" + '\r';
                    }
                    if (FX_Swap_Factor == true)
                    {
                        strSQLStatment = strSQLStatment + ",FX_Swap_Factor = @FX_Swap_Factor" + '\r';
                    }
                    // Filtering on both ID and Code means a mismatched pair matches no row.
                    // Whether zero affected rows counts as failure depends on ExecuteSQL.
                    strSQLStatment = strSQLStatment + " WHERE ID = @ID" + '\r';
                    // @Code holds the request's Code, or an empty string when it is null. A null
                    // Code therefore matches only rows whose stored Code is empty.
                    strSQLStatment = strSQLStatment + " AND Code = @Code";
                }
                // The insert and update paths share this single execution and its boolean result.
                if (oConn.ExecuteSQL(strSQLStatment, Para))
                {
                    // The method returns true only when ExecuteSQL reports success; a false result
                    // is passed straight back to the caller.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception exp)
            {
                // Any failure rolls back the connection's transaction and clears oConn, so the
                // next call obtains a fresh accessor. The original exception is kept as the inner
                // exception, and the message names DB_InsertUpdate_CrossDef rather than this
                // method.
                oConn.RollBackTransaction(true); oConn = null; throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + exp.Message, exp);
            }
        }
    }
}
